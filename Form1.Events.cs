/*
 * Handles the wizard's UI events for fetching a map package, unpacking it, getting or activating a
 * license key and copying it to a detected SD card or USB device. Every page change is made by
 * setting tabControl_main.SelectedIndex, for example to the finish, failed, scratch-card or unzip
 * page. Shared form fields carry state between handlers: a map-list selection sets m_map and
 * m_downloadMapUri, dlAndUnzipForm sets m_downloadMapVersion for the key and purchase handlers,
 * and the detection timer fills Utility.Instance's drive and path properties. Activation handlers
 * start a worker thread, join it at once, and post page changes back with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;

namespace IxlaDex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Downloads the package at dl_url, unpacks it under the package root plus model, records
        /// the folder holding package.lst in JaltevelHeaderOfServer and reads the map version from
        /// that file. Returns true only when every step works; each failure is logged or shown to
        /// the user before returning false.
        /// </summary>
        bool dlAndUnzipForm(string dl_url,string model)
        {
            // In m_valrovanMode nothing is downloaded or unpacked and the caller is told it
            // worked, so m_downloadMapVersion keeps whatever value it already had.
            if (m_valrovanMode)
            {
                return true;
            }
            bool bSuccess = true;
            string pinfoFilePath = "";

            string unzipTargetPath = Utility.Instance.GetConfigPackageRoot() + model;
            // downloadMap signals failure with an empty path, which is why only the length is
            // tested below.
            string destfile = downloadMap(dl_url, model);
            if (destfile.Length > 0)
            {
                if (decompressMap(destfile, unzipTargetPath))
                {
                    try
                    {
                        // The search covers every subfolder, because the archive may wrap its
                        // files in one or more folders of its own.
                        string[] pkgFiles = System.IO.Directory.GetFiles(unzipTargetPath, "package.lst", System.IO.SearchOption.AllDirectories);
                        // Exactly one package.lst must exist; finding none or finding several both
                        // lead to the warning branch and a false result.
                        if (pkgFiles.Length == 1)
                        {
                            pinfoFilePath = pkgFiles[0];
                            //result like this :"unzipTargetPath\946\Polnav6\"
                            //sample :"Polnav6\" ; 
                            int size = pinfoFilePath.Length - unzipTargetPath.Length - "package.lst".Length;
                            string temp = "";
                            // When package.lst lies directly in the target folder, size is 1 and
                            // the substring is empty; the guard keeps Substring from getting a
                            // negative length.
                            if (size > 0)//when clear sd and install map
                                temp = pinfoFilePath.Substring(unzipTargetPath.Length, size-1);

                            Utility.Instance.JaltevelHeaderOfServer = temp;
                        }
                        else
                        {
                            string logMsg = "package.lst not found in: " + unzipTargetPath;
                            MsgDialog dlg = new MsgDialog("Warning", logMsg);
                            dlg.Owner = this;
                            dlg.ShowDialog();
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the folder search is shown to the user; bSuccess
                        // becomes false and the method carries on to the version step below, which
                        // is then skipped.
                        string logMsg = "ex@dlAndUnzipForm(1): " + ex.Message;
                        MsgDialog dlg = new MsgDialog("Warning", logMsg);
                        dlg.Owner = this;
                        dlg.ShowDialog();
                        bSuccess = false;
                    }
                }
                else
                {
                    Log.Instance().writeLog("Failed: decompress the downloaded file: " + destfile, Log_Status.Fail);
                    System.Windows.Forms.MessageBox.Show("Failed to decompress the downloaded file: " + destfile + System.Environment.NewLine
                        + "Please delete the file: " + destfile + System.Environment.NewLine
                        + "Then do it again !",
                        "Warning",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                    bSuccess = false;
                }
            }
            else
            {
                Log.Instance().writeLog("Failed to download file: " + m_downloadMapUri, Log_Status.Fail);
                bSuccess = false;
            }

            // The version is cleared first so that a failed run cannot leave the previous map's
            // version for GetKeysBySC or the purchase page to use.
            m_downloadMapVersion = "";
            if (bSuccess)
            {
                // pinfoFilePath is the package.lst path found above; on success it is never empty,
                // because the one-match branch is the only one that leaves bSuccess true.
                m_downloadMapVersion = getMapVersion(pinfoFilePath);
            }
            return bSuccess;
        }

        /// <summary>
        /// The button is disabled first so the user cannot start a second download while this one
        /// runs on the UI thread.
        /// </summary>
        private void checkPage_nextBtn_Click(object sender, EventArgs e)
        {
            setButtonEnable(checkPage_nextBtn, false);
            // Models whose maps are offered one by one go to the model-map page, where
            // button_modelMap_next_Click later calls startDownloadMap; other models download the
            // map URL already held in m_downloadMapUri straight away.
            if (Device_Info.Model_Info.Separated_Map_Download)
            {   // if true, show main page for customer to select one map for the model!
                tabControl_main.SelectedIndex = (int)Page.MODEL_MAP_PAGE;  // Select map;
            }
            else
            {
                startDownloadMap(m_downloadMapUri, Utility.Instance.Model);
            }
        }
        /// <summary>
        /// Chooses the install path from the SD card's map state. Any state not listed, including
        /// NOT_BACKUP_BEFORE_UPDATE, leaves the current page unchanged and downloads nothing.
        /// </summary>
        void startDownloadMap(string url, string model)
        {
            bool b = false;
            switch (m_sd.MapState)
            {
                case SD.MAP_STATE.NOT_BACKUP_BEFORE_UPDATE:
                    break;
                case SD.MAP_STATE.BACKUPED_BEFORE_UPDATE:
                // Both states already have a license on the card, so after the download the key is
                // copied straight away and no scratch card is asked for.
                case SD.MAP_STATE.UPDATED_MODEL_NOT_CARINFO:
                    {
                        b = dlAndUnzipForm(url, model);
                        if (b)
                        {
                            b = copyMapKeyToSD();
                        }
                        if (b)
                        {
                            tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;  // show success message
                        }
                        else
                        {
                            tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;  // show fail message
                        }
                    }
                    break;
                // The map is downloaded first, then the user is sent to the scratch-card page to
                // get a key for it; keyPage_getKeyBtn_Click finishes the job from there.
                case SD.MAP_STATE.NEED_ACTIVATE:
                    {
                        b = dlAndUnzipForm(url, model);
                        if (b)
                        {
                            tabControl_main.SelectedIndex = (int)Page.SCRATCH_CARD_PAGE;  // get key;
                        }
                        else
                        {
                            tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;  // show fail message
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// The five scratch-card boxes work as a chain: each trims its text and moves focus to the
        /// next box after 4 characters, and every change re-checks whether the Get Key button may
        /// be enabled.
        /// </summary>
        private void keyPage_textBoxSC1_TextChanged(object sender, EventArgs e)
        {
            keyPage_textBoxSC1.Text = keyPage_textBoxSC1.Text.Trim();
            // The test is "at least 4", so text pasted in one go also moves focus on; the longer
            // text stays in this box.
            if(keyPage_textBoxSC1.Text.Length>=4)
            {
                keyPage_textBoxSC2.Focus();
            }
            keyPage_enable();
        }
        private void keyPage_textBoxSC2_TextChanged(object sender, EventArgs e)
        {
            keyPage_textBoxSC2.Text = keyPage_textBoxSC2.Text.Trim();
            if(keyPage_textBoxSC2.Text.Length>=4)
            {
                keyPage_textBoxSC3.Focus();
            }
            keyPage_enable();
        }
        private void keyPage_textBoxSC3_TextChanged(object sender, EventArgs e)
        {
            keyPage_textBoxSC3.Text = keyPage_textBoxSC3.Text.Trim();
            if(keyPage_textBoxSC3.Text.Length>=4)
            {
                 keyPage_textBoxSC4.Focus();
            }
            keyPage_enable();
        }
        private void keyPage_textBoxSC4_TextChanged(object sender, EventArgs e)
        {
            keyPage_textBoxSC4.Text = keyPage_textBoxSC4.Text.Trim();
            if(keyPage_textBoxSC4.Text.Length>=4)
            {
                 keyPage_textBoxSC5.Focus();
            }
            keyPage_enable();
        }
        /// <summary>
        /// The last box has no next box, so it only trims and re-checks.
        /// </summary>
        private void keyPage_textBoxSC5_TextChanged(object sender, EventArgs e)
        {
            keyPage_textBoxSC5.Text = keyPage_textBoxSC5.Text.Trim();
            keyPage_enable();
        }
        /// <summary>
        /// Enables Get Key only when the total length is exactly right: in m_extScMode the first
        /// three boxes must add up to 10 (for example 4+4+2), otherwise all five boxes must add up
        /// to 20 (for example 4+4+4+4+4). Shorter or longer totals disable the button.
        /// </summary>
        private void keyPage_enable()
        {
            bool b = false;
            if (m_extScMode)
            {
                if (keyPage_textBoxSC1.Text.Length +
                    keyPage_textBoxSC2.Text.Length +
                    keyPage_textBoxSC3.Text.Length == 10)
                {
                    b = true;
                }
            }
            else
            {
                if (keyPage_textBoxSC1.Text.Length +
                    keyPage_textBoxSC2.Text.Length +
                    keyPage_textBoxSC3.Text.Length +
                    keyPage_textBoxSC4.Text.Length +
                    keyPage_textBoxSC5.Text.Length == 20)
                {
                    b = true;
                }
            }
            keyPage_getKeyBtn.Enabled = b;
        }
        /// <summary>
        /// Checks the device and the scratch-card code, then requests the key. The web call runs
        /// synchronously on the UI thread, so the form is blocked and shows the wait cursor until
        /// it returns.
        /// </summary>
        private void keyPage_getKeyBtn_Click(object sender, EventArgs e)
        {
            string errorMsg = "";
            // An empty model or device id from m_sd means the card or USB device cannot be read,
            // so the request stops before any network call.
            if (m_sd.getModel().Length == 0 || m_sd.getDeviceId().Length == 0)
            {
                errorMsg = "Unable to get model/device id from SD card/USB ! " + System.Environment.NewLine
                        + "It seems SD card/USB is removed, plase check it ! ";
                MsgDialog dlg = new MsgDialog("Warning", errorMsg);
                dlg.Owner = this;
                dlg.ShowDialog();
                return;
            }
            string sc = keyPage_textBoxSC1.Text.Trim()
                + keyPage_textBoxSC2.Text.Trim()
                + keyPage_textBoxSC3.Text.Trim()
                + keyPage_textBoxSC4.Text.Trim()
                + keyPage_textBoxSC5.Text.Trim();

            // In m_extScMode only the first three boxes form the code, matching the 10-character
            // total that keyPage_enable requires.
            if (m_extScMode)
            {
                sc = keyPage_textBoxSC1.Text.Trim()
                    + keyPage_textBoxSC2.Text.Trim()
                    + keyPage_textBoxSC3.Text.Trim();
            }
            if (sc.Length != 20 && m_extScMode && sc.Length != 10)
            {
                errorMsg = Tr.Instance.text("TR_ScIncomplete");
                MsgDialog dlg = new MsgDialog("Warning", errorMsg);
                dlg.Owner = this;
                dlg.ShowDialog();
                return;
            }
            // The code must be alphanumeric as judged by Utility.IsAlphaNumeric; other input is
            // rejected with the same message the server uses for a wrong code.
            if (!Utility.Instance.IsAlphaNumeric(sc))
            {
                errorMsg = Tr.Instance.text("TR_SC_Incorrect");
                MsgDialog dlg = new MsgDialog("Warning", errorMsg);
                dlg.Owner = this;
                dlg.ShowDialog();
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // m_useSC records that the key came from a scratch card.
            m_useSC = true;
            getKeyThreadFunc(sc);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Asks the server for the key that matches the scratch-card code, then copies the key to
        /// the SD card on success or shows a localized error. scNum is cast with "as", so a
        /// non-string argument gives a null code.
        /// </summary>
        void getKeyThreadFunc(object scNum)
        {
            String sc_id = scNum as String;
            Log.Instance().writeLog("getKeyThreadFunc(), model=" + m_sd.getModel() + ", device_id=" + m_sd.getDeviceId(), Log_Status.Info);

            string model = "";
            string version = "";
            string uuid = Utility.Instance.UUID;
            string device_id = Utility.Instance.DeviceId;
            // With Keep_History the model and version come from the map picked in the list
            // (m_map); otherwise they come from the card and from the version that dlAndUnzipForm
            // read.
            if (Device_Info.Model_Info.Keep_History)
            {
                model = m_map.model;
                version = m_map.map_version;
            }
            else
            {
                model = m_sd.getModel();
                version = m_downloadMapVersion;
            }

            m_errorNo = 0;
            // m_errorNo is cleared before the call and passed by ref, so afterwards it holds only
            // this request's error number.
            int rc = m_web.GetKeysBySC(m_server, m_accountId, model, version, uuid, device_id, sc_id, m_extScMode, ref m_errorNo);
            // Zero or any positive return code counts as success; only negative codes are errors.
            if (rc >= 0)
            {
                bool b = copyMapKeyToSD();
                if (b)
                {
                    tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;  // show success message
                }
                else
                {
                    tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;  // show fail message
                }
            }
            else
            {
                string errorMsg = "";
                switch (rc)
                {
                    case Web.NO_TRANSACTION: errorMsg = Tr.Instance.text("TR_NoTransaction"); break;
                    case Web.SC_INCORRECT: errorMsg = Tr.Instance.text("TR_SC_Incorrect"); break;
                    case Web.SC_InUSED: errorMsg = Tr.Instance.text("TR_SC_IsUsed"); break;
                    case Web.SC_WRONG_TYPE: errorMsg = Tr.Instance.text("TR_WrongSCType"); break;
                    case Web.EXT_SC_INCORRECT:
                        errorMsg = Tr.Instance.text("TR_SC_Incorrect");
                        // The extended-code messages replace the generic ones only when the
                        // current language name starts with "taiwan"; any other language keeps the
                        // generic text.
                        if (Tr.Instance.getLang().IndexOf("taiwan") == 0)
                        {
                            errorMsg = Tr.Instance.text("TR_EXT_SC_Incorrect");
                        }
                        break;
                    case Web.EXT_SC_InUSED:
                        errorMsg = Tr.Instance.text("TR_SC_IsUsed");
                        if (Tr.Instance.getLang().IndexOf("taiwan") == 0)
                        {
                            errorMsg = Tr.Instance.text("TR_EXT_SC_IsUsed");
                        }
                        break;
                    // An unknown negative code is treated as a network failure, and the raw code
                    // is shown to help with support.
                    default: errorMsg = "Failed to get license, error code =  " + rc + System.Environment.NewLine
                        + "It seems that the network is failed."; break;
                }
                MsgDialog dlg = new MsgDialog("License failed", errorMsg, MsgType.ERROR);
                dlg.Owner = this;
                dlg.ShowDialog();
            }
        }
        private void keyPage_getKeyNext_Click_1(object sender, EventArgs e)
        {
            tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;
        }
        private void button_finishPage_close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens the online purchase page for the current map. The version and prices come from the
        /// map picked in the list when the model keeps history or offers maps one by one, and
        /// otherwise from the downloaded version and the model's price record.
        /// </summary>
        private void keyPage_buySCIDBtn_Click(object sender, EventArgs e)
        {
            string model_version = "";
            int buy_price = 0;
            string buy_other_price = "";
            if (Device_Info.Model_Info.Keep_History || Device_Info.Model_Info.Separated_Map_Download)
            {
                model_version = m_map.map_version;
                buy_price = m_map.price;
                buy_other_price = m_map.other_price;
            }
            else
            {
                model_version = m_downloadMapVersion;
                buy_price = Device_Info.Price.NT;
                buy_other_price = Device_Info.Price.Other_Price;
            }
            buyOnline(m_server, Utility.Instance.Model, Utility.Instance.DeviceId,model_version,buy_price, buy_other_price);
        }
        private void keyPage_keyBtnGroup_Enter(object sender, EventArgs e)
        {

        }
        //----------------------------------------------------------------
        private void Activation_button_Start_Click(object sender, EventArgs e)
        {
            // Builds a 20-character activation code from five boxes and activates it on a worker
            // thread. The UI thread waits in Join, so results are posted with BeginInvoke and
            // appear only after this handler returns.
            string errorMsg = "";
            string activation_code = textBox_activation_code1.Text + textBox_activation_code2.Text
                + textBox_activation_code3.Text + textBox_activation_code4.Text + textBox_activation_code5.Text;
            string sc_id = "";
            char ch;

            // The loop below indexes these bytes by character position and treats each byte as one
            // character.
            byte[] byteArray = Encoding.Default.GetBytes(activation_code) ;

            for (int i = 0; i < activation_code.Length; i++)
            {
                // Only the bytes for '0'-'9' and uppercase 'A'-'F' are kept; dashes, spaces,
                // lowercase letters and all other characters are dropped. Example: "12AB-cd34"
                // becomes "12AB34".
                if (!((byteArray[i] >= 48 && byteArray[i] <= 57)  //0~9
                    || (byteArray[i] >= 65 && byteArray[i] <= 70)))  //A~F
                {
                    continue;
                }
                ch = (char)byteArray[i];
                sc_id += ch;
            }
            
            // The check runs after filtering, so input with extra separators still passes if it
            // holds exactly 20 of the kept characters.
            if (sc_id.Length != 20)
            {
                errorMsg = Tr.Instance.text("TR_Bad_Activation_Code");
                MsgDialog dlg = new MsgDialog("Warning", errorMsg);
                dlg.Owner = this;
                dlg.ShowDialog();
                return;
            }
            Cursor = Cursors.WaitCursor;
            // Join blocks the UI thread until the worker ends; the worker must therefore use
            // BeginInvoke, not Invoke, because Invoke would wait on this blocked thread for ever.
            Thread thread = new Thread(delegate() { activationKeyThreadFunc(sc_id); });
            thread.Start();
            thread.Join();
            // activationKeyThreadFunc sets m_errorNo through the web call, so a negative value
            // here means the request itself failed rather than the server turning the code down.
            if (m_errorNo < 0)
            {
                errorMsg = Tr.Instance.text("TR_NetworkError");
                MsgDialog dlg = new MsgDialog("Warning", errorMsg);
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Sends the activation code to the server and, on success, rebuilds the key through
        /// compensateKey with an empty path. Server rejections are turned into a warning dialog
        /// posted to the UI thread.
        /// </summary>
        void activationKeyThreadFunc(object p)
        {
            string activation_code = (string)p;
            m_errorNo = 0;
            string err = "";
            {
                int rc = m_web.ValrovanActivationSC(m_server, Utility.Instance.Model, Utility.Instance.UUID, Utility.Instance.DeviceId, activation_code, ref m_errorNo);
                // Return codes are read only when the request got through; a non-zero m_errorNo
                // skips the switch, and err stays empty.
                if (m_errorNo == 0)
                {
                    switch (rc)
                    {
                        case Web.SC_WRONG_TYPE: err = "Activation Code is not suitable for this model !" + System.Environment.NewLine
                                + "Please contact support team"; break;
                        case Web.SC_INCORRECT: err = Tr.Instance.text("TR_Bad_Activation_Code"); break;
                        case Web.SC_InUSED: err = Tr.Instance.text("TR_Activation_Code_Used"); break;
                        // Success returns straight after posting the page change, so the error
                        // dialog below is never posted for a good code.
                        case Web.SUCCESS:
                            {
                                bool b = compensateKey("");
                                Action a = () =>
                                {
                                    if (b)
                                    {
                                        tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;
                                    }
                                    else
                                    {
                                        tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;
                                    }
                                };
                                BeginInvoke(a);
                            }
                            return;
                        // For unknown codes the dialog shows m_web.KeyResult, not rc.
                        default: err = "Error code: " + m_web.KeyResult.ToString() 
                                + "Please contact support team"; break;
                    }
                }
                // A failed request (m_errorNo < 0) is shown by the caller after Join.
                if (err.Length > 0)
                {
                    Action act = () => {
                        MsgDialog dlg = new MsgDialog("Warning", err);
                        dlg.Owner = this;
                        dlg.ShowDialog();  };
                    BeginInvoke(act);
                }
            }
        }
        
        /// <summary>
        /// Rebuilds a key for a device that is already licensed, using the same
        /// worker-thread-then-Join pattern as the activation start button, and shows a network
        /// warning when m_errorNo is negative.
        /// </summary>
        private void Activation_button_next_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Thread thread = new Thread(delegate() { activationGetOldKeyThreadFunc(); });
            thread.Start();
            thread.Join();
            if (m_errorNo < 0)
            {
                MsgDialog dlg = new MsgDialog("Warning", Tr.Instance.text("TR_NetworkError"));
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Out-of-warranty devices pass the path of the package.lst in the card's car-info folder
        /// to compensateKey; all others pass an empty path. Runs on the worker thread, so the page
        /// change is posted back with BeginInvoke.
        /// </summary>
        void activationGetOldKeyThreadFunc()
        {
            string pinfoFilepath = "";
            if(m_outWarranty)
            {
                // ExtDrive and CarInfoPath are the values the detection timer set when it found
                // the device.
                pinfoFilepath = Utility.Instance.ExtDrive + Utility.Instance.CarInfoPath + "\\package.lst";
            }
            bool b = compensateKey(pinfoFilepath);
            Action a = () =>
            {
                if (b)
                {
                    tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;  // show success message
                }
                else
                {
                    tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;  // show fail message
                }
            };
            BeginInvoke(a);
        }
        private void FlashPage_SDSelect_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the purchase user manual in the default handler. A Win32Exception, raised when no
        /// program can open the target, is ignored; any other exception is shown with its full
        /// text.
        /// </summary>
        private void keyPage_buyUserManualBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string url = Utility.Instance.getBuyOnlineUserManual();
                // An empty URL means none is configured, so nothing is started.
                if (url.Length > 0)
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("keyPage_buyUserManualBtn_Click() " + ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as the manual button, but for the configured video link.
        /// </summary>
        private void Welcome_VideoBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string url = Utility.Instance.getVideoLink();
                if (url.Length > 0)
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Welcome_VideoBtn_Click() " + ex.ToString());
            }
        }

        private void tabPage_welcome_Click(object sender, EventArgs e)
        {

        }

        private void welcomePage_FaeMailLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When GetConfigIsSelmedor is true the link does nothing.
            if (Utility.Instance.GetConfigIsSelmedor())
            {
                return;
            }

            try
            {
                // Starts the default mail client; every exception is ignored, so a PC with no mail
                // client shows nothing.
                System.Diagnostics.Process.Start("mailto:support@mapvendor.example");
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Strips all spaces as they are typed or pasted. Setting Text moves the caret to the
        /// start, so it is put back at the end to let typing continue.
        /// </summary>
        private void textBox_activation_deviceId_TextChanged(object sender, EventArgs e)
        {
            textBox_activation_deviceId.Text = textBox_activation_deviceId.Text.Replace(" ", "");
            textBox_activation_deviceId.SelectionStart = textBox_activation_deviceId.Text.Length;
        }
        private void Activation_button_help_Click(object sender, EventArgs e)
        {
            HelpAboutForm aboutForm = new HelpAboutForm();
            aboutForm.Owner = this;
            aboutForm.ShowDialog();
        }
        /// <summary>
        /// Polls removable drives for a supported device and stores where its car-info files live.
        /// The first drive that matches wins; the probes run in a fixed order, and each match sets
        /// ExtDrive, Removable and CarInfoPath differently. The result enables the login panel and
        /// refreshes the welcome page.
        /// </summary>
        private void timer_detectPolnavSD_Tick(object sender, EventArgs e)
        {
            if (Utility.Instance.SysReady == false)
            {
                return;
            }
            // The timer is stopped during the scan and started again at the end, so the scan is
            // not run again while one is in progress.
            timer_detectPolnavSD.Enabled = false;
            bool b = false;
            string rootpath = "";

            // Cleared on every tick; it becomes true again only if a drive still holds the
            // app-data pinfo.txt checked below.
            Utility.Instance.RemovableAndroid5 = false;
            DriveInfo[] theDrives = DriveInfo.GetDrives();
            foreach (DriveInfo dri in theDrives)
            {
                if (dri.DriveType == DriveType.Removable)
                {
                    rootpath = dri.RootDirectory.ToString();

                    if (m_valrovanMode)
                    {
                        // In m_valrovanMode a drive counts only if it has either of the two map
                        // folders; other drives are skipped before any file checks.
                        if (!System.IO.Directory.Exists(rootpath + "\\Polnav6\\Map") 
                            && !System.IO.Directory.Exists(rootpath + "\\Polnav6OBUIV\\Map"))
                        {
                            continue;
                        }
                    }

                    // This marker file sends the wizard to the unzip page and returns without
                    // starting the timer again, so detection stops from here on.
                    if (File.Exists(rootpath + "\\verify_unzip.txt"))
                    {
                        //bulid error UI
                        tabControl_main.SelectedIndex = (int)Page.UNZIP_PAGE;  // build error
                        return;
                    }

                    // Car info in a "\carinfo" folder means a non-removable device layout:
                    // Removable is false and CarInfoPath is relative to the drive root.
                    if (File.Exists(rootpath + "\\carinfo\\pinfo.txt"))
                    {
                        b = true;
                        Utility.Instance.ExtDrive = rootpath;
                        Utility.Instance.Removable = false;
                        Utility.Instance.CarInfoPath = "\\carinfo";
                        m_activationMode = false;
                        // Activation mode needs both the install_key.txt marker on the card and a
                        // current model listed by ActivationCodeModels; otherwise it stays false.
                        if (File.Exists(rootpath + "\\install_key.txt"))
                        {
                            if (Utility.Instance.ActivationCodeModels(Utility.Instance.Model))
                            {
                                m_activationMode = true;
                            }
                        }

                        // Logging happens only when no device was connected on the previous tick,
                        // so a device that stays plugged in is logged once rather than on every
                        // tick.
                        if (m_usbConnected == false)
                        {
                            Log.Instance().writeLog("Found device at " + rootpath + Utility.Instance.CarInfoPath + "\\pinfo.txt, 安裝授權模式:" + m_activationMode,  Log_Status.Info);
                            Log.Instance().writeLog("Removable = false", Log_Status.Info);
                        }
                        break;
                    }
                    // Same handling as the carinfo case, but the car-info folder lies inside the
                    // first Android app-data path.
                    if (File.Exists(rootpath + "\\Android\\data\\com.selveza.polnav6\\files\\carinfo\\pinfo.txt"))  //Android5
                    {
                        b = true;
                        Utility.Instance.ExtDrive = rootpath;
                        Utility.Instance.Removable = false;
                        Utility.Instance.CarInfoPath = "\\Android\\data\\com.selveza.polnav6\\files\\carinfo";
                        m_activationMode = false;
                        if (File.Exists(rootpath + "\\install_key.txt"))
                        {
                            if (Utility.Instance.ActivationCodeModels(Utility.Instance.Model))
                            {
                                m_activationMode = true;
                            }
                        }

                        if (m_usbConnected == false)
                        {
                            Log.Instance().writeLog("Found device at " + rootpath + Utility.Instance.CarInfoPath + "\\pinfo.txt, 安裝授權模式:" + m_activationMode, Log_Status.Info);
                            Log.Instance().writeLog("Removable = false", Log_Status.Info);
                        }
                        break;
                    }
                    // The second Android app-data layout sets the same fields, but never turns on
                    // activation mode.
                    if (File.Exists(rootpath + "\\Android\\data\\com.selveza.mapupdater\\files\\carinfo\\pinfo.txt"))  //Android4.4
                    {
                        b = true;
                        Utility.Instance.ExtDrive = rootpath;
                        Utility.Instance.Removable = false;
                        Utility.Instance.CarInfoPath = "\\Android\\data\\com.selveza.mapupdater\\files\\carinfo";
                        m_activationMode = false;

                        if (m_usbConnected == false)
                        {
                            Log.Instance().writeLog("Found device at " + rootpath + Utility.Instance.CarInfoPath + "\\pinfo.txt", Log_Status.Info);
                            Log.Instance().writeLog("Removable = false", Log_Status.Info);
                        }
                        break;
                    }

     
                    //Special treatment for Removable = true. Android5 case
                    string validPinfo5 = rootpath + "\\Android\\data\\com.selveza.polnav6\\files\\Polnav6\\pinfo.txt";
                    string validFd5 = rootpath + "\\Android\\data\\com.selveza.polnav6\\files\\Polnav6\\f.d";
                   
                    // A pinfo.txt of 10 bytes or less is treated as not valid and skipped.
                    if (File.Exists(validPinfo5))
                    {
                        FileInfo fi = new FileInfo(validPinfo5);

                        if (fi.Length > 10)
                        {
                            Utility.Instance.RemovableAndroid5 = true;
                            string invalidPinfo5 = rootpath + "\\Polnav6\\pinfo.txt";

                            // Copies pinfo.txt and f.d from the app-data folder to the drive-root
                            // map folder so that the header search below can find pinfo.txt;
                            // existing copies are not overwritten, and any copy error is ignored.
                            // removePinfoFromRemovableAndroid5 deletes these copies again.
                            try
                            {
                                if (File.Exists(invalidPinfo5) == false)
                                {
                                    File.Copy(validPinfo5, invalidPinfo5, true);
                                }

                                //have to avoid the unconsistent of pinfo.txt and f.d (for that demo unit problem)
                                invalidPinfo5 = rootpath + "\\Polnav6\\User\\f.d";
                                // f.d is copied only when it exists, is over 10 bytes and has no
                                // copy yet, so the copied pinfo.txt and f.d come from the same
                                // device.
                                if (File.Exists(validFd5) && (new FileInfo(validFd5).Length > 10) && (File.Exists(invalidPinfo5) == false))
                                {
                                    File.Copy(validFd5, invalidPinfo5, true);
                                }

                            }
                            catch (Exception ) { }
                        }
                    }

                    // Removable layout: pinfo.txt sits in a header folder at the drive root. The
                    // first header in m_mapOnSdHeaderList that has one is stored as
                    // JaltevelHeader, and CarInfoPath is empty.
                    foreach (string carInfoHeader in m_mapOnSdHeaderList)
                    {
                        if (File.Exists(rootpath + "\\" + carInfoHeader + "\\pinfo.txt"))  
                        {
                            b = true;
                            Utility.Instance.ExtDrive = rootpath;
                            Utility.Instance.Removable = true;
                            Utility.Instance.CarInfoPath = "";
                            Utility.Instance.JaltevelHeader = carInfoHeader;   //\\Polnav6//937HD...

                            m_activationMode = false;

                            if (m_usbConnected == false)
                            {
                                Log.Instance().writeLog("Found device at " + rootpath + "\\" + carInfoHeader + "\\pinfo.txt", Log_Status.Info);
                                if (Utility.Instance.RemovableAndroid5)
                                {
                                    Log.Instance().writeLog("RemovableAndroid5 = true",  Log_Status.Info);
                                }
                                else
                                {
                                    Log.Instance().writeLog("Removable = true", Log_Status.Info);
                                }
                            }
                            break;
                        }
                    }
     
                    // A match on this drive ends the drive loop, so later drives are never looked
                    // at.
                    if (b)
                    {
                        break;
                    }
                }
            }
            //Enable/disable login info panel
            tableLayoutPanel_login.Enabled = b;
            // The new state is saved so the next tick can tell a newly inserted device from one
            // that was already there, which is what the logging checks above depend on.
            m_usbConnected = b;
            //updateUI_Welcome will be invoked while found device in welcome page.
            updateUI_Welcome();
            timer_detectPolnavSD.Enabled = true;
        }

        /// <summary>
        /// Deletes the pinfo.txt and f.d copies that the detection timer puts in the drive-root map
        /// folder. It uses ExtDrive, so it must run while ExtDrive still names that drive; errors
        /// are ignored, and files that are already gone are skipped.
        /// </summary>
        void removePinfoFromRemovableAndroid5()
        {
            string invalidPinfo5 = Utility.Instance.ExtDrive + "\\Polnav6\\pinfo.txt";
            try
            {
                if (File.Exists(invalidPinfo5))
                {
                    File.Delete(invalidPinfo5);
                }

                //have to avoid the unconsistent of pinfo.txt and f.d (for that demo unit problem)
                invalidPinfo5 = Utility.Instance.ExtDrive + "\\Polnav6\\User\\f.d";
                if (File.Exists(invalidPinfo5))
                {
                    File.Delete(invalidPinfo5);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Pressing Enter in the password box submits the login form, but only when an e-mail has
        /// been typed.
        /// </summary>
        private void textBox_passwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_email.Text.Length > 0)
                {
                    welcomePage_start_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Sets the model's colour for the state before the Enabled flag, so the button never shows
        /// one state's colour with the other state.
        /// </summary>
        void setButtonEnable(Button button,bool enable)
        {
            button.BackColor = Utility.Instance.GetButtonColorByModel(enable);
            button.Enabled = enable;
        }
        /// <summary>
        /// Resets the download button and updates the banner and button text for the chosen tab;
        /// any other tab index only disables the button.
        /// </summary>
        void tabControl_maps_selected(int tabIdx)
        {
            setButtonEnable(button_myMap_download,false);
            switch (tabIdx)
            {
                case (int)MapTab.FREE:
                    label_myMap_banner.Text = Tr.Instance.text("TR_SelectOneMapToDownload");
                    button_myMap_download.Text = Tr.Instance.text("TR_Download");
                    break;
                case (int)MapTab.PURCHASE:
                    label_myMap_banner.Text = Tr.Instance.text("TR_SelectOneMapToPurchase");
                    button_myMap_download.Text = Tr.Instance.text("TR_Purchase");
                    break;
            }
        }
        private void tabControl_maps_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabControl_maps_selected(tabControl_myMap.SelectedIndex);
        }
        /// <summary>
        /// Finds the clicked row's map in the purchase list and stores its file URI and details.
        /// The button is enabled first and disabled again only if no row is selected.
        /// </summary>
        private void listView_newMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            setButtonEnable(button_myMap_download, true);
            // The URI is cleared first, so a row with no matching map leaves it empty while m_map
            // keeps the earlier selection.
            m_downloadMapUri = "";
            if (listView_myMap_newMap.SelectedItems.Count == 0)
            {
                setButtonEnable(button_myMap_download, false);
                return;
            }
            string mapName = listView_myMap_newMap.SelectedItems[0].SubItems[1].Text;
            string mapVersion = listView_myMap_newMap.SelectedItems[0].SubItems[2].Text;
            if (Device_Info.NeedBuyMapList == null)
            {
                return;
            }
            foreach (Map map in Device_Info.NeedBuyMapList)
            {
                // The name must match exactly, but the version only needs to appear in the row
                // text; a row showing "2.1 (new)" matches map_version "2.1". The first match wins.
                if (map.map_name.Equals(mapName) && mapVersion.IndexOf(map.map_version) >= 0)
                {
                    m_downloadMapUri = map.map_file;
                    m_map = map;        // The current map information selected from UI
                    break;
                }
            }
        }
        /// <summary>
        /// Same lookup as the purchase list, but against the free map list.
        /// </summary>
        private void listView_freeMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            setButtonEnable(button_myMap_download, true);
            m_downloadMapUri = "";
            if (listView_myMap_freeMap.SelectedItems.Count == 0)
            {
                setButtonEnable(button_myMap_download, false);
                return;
            }
            string mapName = listView_myMap_freeMap.SelectedItems[0].SubItems[1].Text;
            string mapVersion = listView_myMap_freeMap.SelectedItems[0].SubItems[2].Text;
            if (Device_Info.FreeMapList == null)
            {
                return;
            }
            foreach (Map map in Device_Info.FreeMapList)
            {
                if (map.map_name.Equals(mapName) && mapVersion.IndexOf(map.map_version) >= 0)
                {
                    m_downloadMapUri = map.map_file;
                    m_map = map;        // The current map information selected from UI
                    break;
                }
            }
        }
        /// <summary>
        /// Downloads the selected map and either installs it with its key (free tab) or sends the
        /// user to the scratch-card page (purchase tab).
        /// </summary>
        private void button_maps_Click(object sender, EventArgs e)
        {
            setButtonEnable(button_myMap_download, false);
            Cursor.Current = Cursors.WaitCursor;
            // The picked map's model replaces the current model before the download, so the later
            // key and purchase calls that read Utility.Instance.Model use this model.
            Utility.Instance.Model = m_map.model;   // the picked map's model is the selected model
            bool b;
            switch (tabControl_myMap.SelectedIndex)
            {
                case (int)MapTab.FREE:
                    b = dlAndUnzipForm(m_downloadMapUri, m_map.model);
                    if (b)
                    {
                        b = copyMapKeyToSD();
                    }
                    if (b)
                    {
                        tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;  // show success message
                    }
                    else
                    {
                        tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;  // show fail message
                    }
                    break;
                // On the purchase tab a failed download changes no page, so the user stays on the
                // map list with the download button disabled.
                case (int)MapTab.PURCHASE:
                    b = dlAndUnzipForm(m_downloadMapUri, m_map.model);
                    if (b)
                    {
                        tabControl_main.SelectedIndex = (int)Page.SCRATCH_CARD_PAGE;  // get key;
                    }
                    break;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clicking a row that is already selected raises no selection change, so the click is
        /// passed on to refresh the button state as well.
        /// </summary>
        private void listView_newMap_Click(object sender, EventArgs e)
        {
            //this event is for mouse click where to unselect a selected row of the given table.
            listView_newMap_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Downloads the map picked on page 6, found in the model's map list the way the new-map
        /// list matches name and version. Nothing happens without a selected row.
        /// </summary>
        private void button_modelMap_next_Click(object sender, EventArgs e)
        {
            if (listView_modelMap.SelectedItems.Count == 0 || Device_Info.ModelSeparatedMapList == null)
            {
                return;
            }
            string mapName = listView_modelMap.SelectedItems[0].SubItems[1].Text;
            string mapVersion = listView_modelMap.SelectedItems[0].SubItems[2].Text;
            foreach (Map map in Device_Info.ModelSeparatedMapList)
            {
                // Uses the same name and version-containment rule as the map lists; when nothing
                // matches, m_downloadMapUri and m_map keep their earlier values and nothing is
                // downloaded.
                if (map.map_name.Equals(mapName) && mapVersion.IndexOf(map.map_version) >= 0)
                {
                    m_downloadMapUri = map.map_file;
                    m_map = map;
                    Utility.Instance.Model = m_map.model;   // the picked map's model is the selected model
                    startDownloadMap(m_downloadMapUri, m_map.model);
                    break;
                }
            }
        }

        private void button_finishPage_home_Click(object sender, EventArgs e)
        {
            // When m_delDownloadWhenComplete is set, the downloaded package root is removed
            // through delFileWithForm before returning to the welcome page.
            if (m_delDownloadWhenComplete)
            {
                delFileWithForm(button_finishPage_home.Text, Utility.Instance.GetConfigPackageRoot());
            }
            tabControl_main.SelectedIndex = (int)Page.WELCOME_PAGE;  //Goto Welcome page
        }

        /// <summary>
        /// Fills the unzip page with localized texts and clears the result from any earlier run.
        /// </summary>
        private void init_tabPage_unzip()
        {
            label_unzip_title.Text = Tr.Instance.text("TR_UnzipTitle");
            label_unzip_input.Text = Tr.Instance.text("TR_UnzipInput");
            label_unzip_output.Text = Tr.Instance.text("TR_UnzipOutput");
            btn_unzip_browse1.Text = Tr.Instance.text("TR_Browse");
            button_unzip_start.Text = Tr.Instance.text("TR_Start");
            label_unzip_Result.Text = "";
        }

        private void btn_unzip_browse1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Only .zip and .rar files are listed for picking.
            dlg.Filter = "zip, rar|*.zip;*.rar";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBox_unzip_inputFile.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Unpacks the chosen archive into the output folder typed by the user and shows a
        /// localized success or failure text; the result label is cleared first so an earlier
        /// result is never left on screen.
        /// </summary>
        private void button_unzip_start_Click(object sender, EventArgs e)
        {
            label_unzip_Result.Text = "";
            bool b = decompressMap(textBox_unzip_inputFile.Text, textBox_unzip_output.Text);
            label_unzip_Result.Text = Tr.Instance.text(b ? "TR_UnzipOK" : "TR_UnzipFail");
        }

        private void comboBox_lang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is saved as the "LANG" cookie so the choice is kept for later runs, then
            // the UI texts and the language file are reloaded in that order.
            Utility.Instance.SetCookie("LANG", comboBox_lang.SelectedIndex.ToString());
            reinitUIbyLang();
            Tr.Instance.initLangFile();
        }

        private void button_failedPage_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_failedPage_tryAgain_Click(object sender, EventArgs e)
        {
            tabControl_main.SelectedIndex = (int)Page.WELCOME_PAGE;  //Goto Welcome page
        }

        //We continue to support an unpublished feature of Shift+Tab, we use it for debugging.
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData holds the whole key combination, so only Shift+Tab on its own matches;
            // Ctrl+Shift+Tab does not.
            if (e.KeyData == (Keys.Shift | Keys.Tab))
            {
                MessageBox.Show("shift + tab pressed");
            }
        }
        void adjustTabControlMyMapWidth()
        {
        }
        /// <summary>
        /// The size is saved as cookies only after m_after_form_load is set; size changes before
        /// that are not stored.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            adjustTabControlMyMapWidth();
            if (m_after_form_load)
            {
                Utility.Instance.SetCookie("SIZE_WIDTH", this.Size.Width.ToString());
                Utility.Instance.SetCookie("SIZE_HEIGHT", this.Size.Height.ToString());
            }
        }

        /// <summary>
        /// Switches the map tabs to the purchase tab: swaps the tab images, updates the banner and
        /// button, and clears all row selections.
        /// </summary>
        private void label_map2Tab2_Click(object sender, EventArgs e)
        {
            //更新背景圖
            string image_path = Application.StartupPath + "\\Images\\tab_right_selected.png";
            if (File.Exists(image_path))
            {
                // The old image is disposed before it is replaced; Image.FromFile keeps its file
                // open for as long as the image exists. If a file is missing the current image
                // stays.
                if (pb_myMapTab2.Image != null)
                    pb_myMapTab2.Image.Dispose();
                pb_myMapTab2.Image = System.Drawing.Image.FromFile(image_path);
            }

            image_path = Application.StartupPath + "\\Images\\tab_no_selected.png";
            if (File.Exists(image_path))
            {
                if (pb_myMapTab1.Image != null)
                    pb_myMapTab1.Image.Dispose();
                pb_myMapTab1.Image = System.Drawing.Image.FromFile(image_path);
            }
            
            tabControl_maps_selected((int)MapTab.PURCHASE);
            tabControl_myMap.SelectedIndex = (int)MapTab.PURCHASE;

            //Unselected all selected map maps
            foreach (ListViewItem item in listView_myMap_freeMap.Items)
            {
                item.Selected = false;
            }
            foreach (ListViewItem item in listView_myMap_newMap.Items)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// Mirror of the purchase-tab handler for the free tab, with the left and right images
        /// swapped.
        /// </summary>
        private void label_map2Tab1_Click(object sender, EventArgs e)
        {
            //更新背景圖
            string image_path = Application.StartupPath + "\\Images\\tab_left_selected.png";
            if (File.Exists(image_path))
            {
                if (pb_myMapTab1.Image != null)
                    pb_myMapTab1.Image.Dispose();
                pb_myMapTab1.Image = System.Drawing.Image.FromFile(image_path);
            }

            image_path = Application.StartupPath + "\\Images\\tab_no_selected.png";
            if (File.Exists(image_path))
            {
                if (pb_myMapTab2.Image != null)
                    pb_myMapTab2.Image.Dispose();
                pb_myMapTab2.Image = System.Drawing.Image.FromFile(image_path);
            }

            tabControl_maps_selected((int)MapTab.FREE);
            tabControl_myMap.SelectedIndex = (int)MapTab.FREE;

            //Unselected all selected map maps
            foreach (ListViewItem item in listView_myMap_freeMap.Items)
            {
                item.Selected = false;
            }
            foreach (ListViewItem item in listView_myMap_newMap.Items)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// Draws the free-map list's column headers as a light-blue cell with a thin border and
        /// centred text.
        /// </summary>
        private void listView_freeMap_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = false;

            Rectangle rectg = e.Bounds;
            // DrawRectangle draws one pixel past the width and height, so the rectangle is shrunk
            // by one to keep the border inside the header. Example: bounds 100x20 give a 99x19
            // rectangle whose lines cover pixels 0-99 and 0-19.
            rectg.Width -= 1;
            rectg.Height -= 1;
            e.Graphics.DrawRectangle(SystemPens.InactiveBorder, rectg);
            // The fill starts one pixel in, so the border's top and left lines stay visible.
            e.Graphics.FillRectangle(Brushes.LightSkyBlue, e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 1, e.Bounds.Height);
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            e.DrawText(flags);
        }

        /// <summary>
        /// Selected rows are filled with the model's selection colour; all other rows use default
        /// drawing.
        /// </summary>
        private void listView_freeMap_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawBackground();  

            //for selected row
            if (e.Item.Selected)
            {
                using (SolidBrush brush = new SolidBrush(Utility.Instance.GetSelectedColorByModel()))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Draws each cell's text in white, left-aligned in the first column and centred in the
        /// rest, and always centred vertically.
        /// </summary>
        private void listView_freeMap_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat sf = new StringFormat();
            if(e.ColumnIndex == 0)
            {
                sf.Alignment = StringAlignment.Near;
            }
            else
            {
                sf.Alignment = StringAlignment.Center;
            }
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(e.SubItem.Text, listView_myMap_freeMap.Font, Brushes.White, e.Bounds, sf);
        }
    }
}
