/*
 * Finishes the map and key update in Form1 and fills the activation, finish and failed tabs. The
 * main path is copyMapKeyToSD. For removable media it backs up the card with backupSD, removes
 * outdated junction-view files and copies the package through CopyForm dialogs. It then calls
 * compensateKey, which registers the map, downloads the key through m_web and merges or copies it
 * to the target drive. Most steps read and overwrite the shared fields m_result and m_errorNo, and
 * their mode switches are m_activationMode, m_valrovanMode and m_useSC. Most modal child forms
 * report back through their Result or DownloadFile property once ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace IxlaDex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the finish banner and status label for either outcome and logs the result. Only on
        /// success does it also send an update log through m_web.SaveMapUpdateLog with the model,
        /// device id, first package line and a type of "key" or "map".
        /// </summary>
        private void showCopyMapResult(bool success)
        {
            // The banner font is set on every call, so the success and failure texts both use the
            // same 32-point size.
            label_finishBanner.Font = new Font("Arial", 32, FontStyle.Regular, GraphicsUnit.Point, 0);
            if (success)
            {
                // Activation mode shows only the install-key text, so the copy-map text and the
                // delete-download offer below are skipped.
                if (m_activationMode == true)
                {
                    label_finishPage_status.Text = Tr.Instance.text("TR_InstallKeyOK");
                }
                else
                {
                    label_finishPage_status.Text = Tr.Instance.text("TR_CopyMapOK");

                    // Valrovan mode replaces the copy-map text set just above and makes the home
                    // button visible even when deletion is not requested.
                    if (m_valrovanMode == true)
                    {
                        label_finishPage_status.Text = Tr.Instance.text("TR_InstallKeyOK");
                        button_finishPage_home.Visible = true;
                    }

                    // When the download is to be deleted, the size of the package root is appended
                    // to the status text. Example: 2,500,000 bytes / 1000000 gives 2 by integer
                    // division, so anything under 1,000,000 bytes shows as 0MB. The home button is
                    // relabelled at the same time.
                    if (m_delDownloadWhenComplete == true)
                    {
                        DirectoryInfo di = new DirectoryInfo(Utility.Instance.GetConfigPackageRoot());
                        long size = Utility.Instance.DirSize(di);
                        size = size / 1000000; //Bytes -> MB
                        label_finishPage_status.Text += Tr.Instance.text("TR_DelDownload") + " (file size: " + size + "MB)";
                        button_finishPage_home.Text = Tr.Instance.text("TR_Button_DeleteFiles");
                        button_finishPage_home.Visible = true;
                    }
                }
                label_finishBanner.Text = Tr.Instance.text("TR_FINISH");
                // The type defaults to "key" and drops to "map" only when keyPage_textBoxSC5 is
                // empty. Activation mode forces "key" again further down.
                String _type = "key";
                if (keyPage_textBoxSC5.Text.Length == 0)
                {
                    _type = "map";
                }

                string model = Utility.Instance.Model;
                string deviceId = Utility.Instance.DeviceId;

                if (m_activationMode == true)
                {
                    // Only the side effect of getMapVersion matters here: it stores the first line
                    // of the drive's package.lst in m_pkgFirstLine.
                    string packageLst = Utility.Instance.ExtDrive + Utility.Instance.CarInfoPath + "\\package.lst";
                    getMapVersion(packageLst);
                    _type = "key";
                }
                // If no package line was read, m_downloadMapVersion is sent in its place, so the
                // log never carries an empty version when that field is set.
                if (m_pkgFirstLine.Length == 0)
                {
                    m_pkgFirstLine = m_downloadMapVersion;
                }
                // m_errorNo is passed by ref and may be overwritten by this call. It is not
                // checked afterwards in this method.
                m_web.SaveMapUpdateLog(m_server, Utility.Instance.GetConfigAppName(), model, deviceId, m_pkgFirstLine, _type, ref m_errorNo);
            }
            else
            {
                label_finishBanner.Text = Tr.Instance.text("TR_FAILED");
                label_finishBanner.ForeColor = Color.Red;
                // For removable media the failure template gets two format arguments, the package
                // folder for the card's model and the card's backup path. The same text is also
                // passed to writeRescue.
                if (Utility.Instance.Removable == true)
                {
                    string failedMsg_SD_Template = Tr.Instance.text("TR_CopyMapFail_SD");
                    string failedMsg_SD = String.Format(failedMsg_SD_Template, Utility.Instance.GetConfigPackageRoot() + m_sd.getModel(), m_sd.getBackupPath());
                    label_finishPage_status.Text = failedMsg_SD;
                    writeRescue(failedMsg_SD);
                }
                else
                {
                    label_finishPage_status.Text = Tr.Instance.text("TR_CopyMapFail");
                }
            }
            // Logged for both outcomes, after the labels are set.
            Log.Instance().writeLog("Final result: " + success, Log_Status.Info);
        }

        /// <summary>
        /// Prepares the activation tab: texts, model, device id and UUID, the banner, colours and
        /// text direction. It then runs the warranty check on a worker thread. Next and the step-2
        /// group start disabled, and only that check can enable them.
        /// </summary>
        private void init_tabPage_activation()
        {
            label_activation_code.Text = Tr.Instance.text("TR_Activation_Code");
            label_activationBanner.Text = Tr.Instance.text("TR_Activation_Hint1");
            groupBox_activation_1.Text = Tr.Instance.text("TR_Activation_Step1");
            groupBox_activation_2.Text = Tr.Instance.text("TR_Activation_Step2");
            button_activation_first.Text = Tr.Instance.text("TR_Activation_First");
            button_activation_next.Text = Tr.Instance.text("TR_Activation_Next");
            textBox_activation_model.Text = Utility.Instance.Model;
            textBox_activation_deviceId.Text = Utility.Instance.DeviceId;
            textBox_activation_UUID.Text = Utility.Instance.UUID;
            // Both stay disabled until activationWarrantyThreadFunc enables them through
            // BeginInvoke, depending on the server reply.
            button_activation_next.Enabled = false;
            groupBox_activation_2.Enabled = false;

            // The banner image is chosen by model. The old image is disposed before the new one is
            // assigned, so repeated initialisation does not pile up open images, which
            // Image.FromFile keeps tied to their files.
            string filename = Application.StartupPath + "\\Images\\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(filename) == true)
            {
                if (pb_activationBanner.Image != null)
                    pb_activationBanner.Image.Dispose();
                pb_activationBanner.Image = Image.FromFile(filename);
            }
            // The label is reparented onto the picture box so that its transparent back colour
            // shows the banner image rather than the tab behind it.
            label_activationBanner.Parent = pb_activationBanner;
            label_activationBanner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_activationBanner.BackColor = Color.Transparent;
            pb_activationBanner.Controls.Add(label_activationBanner);
            button_activation_first.BackColor = Utility.Instance.GetButtonColorByModel(true);
            button_activation_next.BackColor = Utility.Instance.GetButtonColorByModel(true);

            // Only the right-to-left branch touches the banner label; the else branch leaves its
            // RightToLeft value as it was.
            if (Utility.Instance.AlignTextRightToLeft == true)
            {
                label_activationBanner.RightToLeft = RightToLeft.Yes;
                groupBox_activation_1.RightToLeft = RightToLeft.Yes;
                groupBox_activation_2.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                groupBox_activation_1.RightToLeft = RightToLeft.No;
                groupBox_activation_2.RightToLeft = RightToLeft.No;
            }

            textBox_activation_code1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBox_activation_code2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBox_activation_code3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBox_activation_code4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBox_activation_code5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.Cursor = Cursors.WaitCursor;
            // The thread is joined at once, so the UI thread blocks until the network call
            // returns. The BeginInvoke calls queued by the worker run only after this method
            // returns and the message loop resumes. A blocking Invoke in the worker would deadlock
            // against this Join.
            Thread threadAct = new Thread(() =>
            {
                activationWarrantyThreadFunc();
            });
            threadAct.Start();
            threadAct.Join();
            // A negative m_errorNo, set by the worker, means the query failed. In that case the
            // worker changed no controls, so only this dialog reports it.
            if (m_errorNo < 0)
            {
                new MsgDialog("Network Error @activationWarrantyThreadFunc() ", Tr.Instance.text("TR_NetworkError"), MsgType.ERROR) { Owner = this }.ShowDialog();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a worker thread. It asks the server through ValrovanHasScTransaction whether
        /// this model, UUID and device id have a transaction, then maps the reply onto the
        /// activation controls. Every control change goes through BeginInvoke because this code is
        /// not on the UI thread.
        /// </summary>
        private void activationWarrantyThreadFunc()
        {
            // Reset first so that a true value left over from an earlier check does not survive a
            // different reply.
            m_outWarranty = false;
            int h = m_web.ValrovanHasScTransaction(m_server, Utility.Instance.Model, Utility.Instance.UUID, Utility.Instance.DeviceId, ref m_errorNo);
            // On a network error no UI state is changed; init_tabPage_activation shows the error
            // after the Join.
            if (m_errorNo < 0)
            {
                return;
            }
            bool enableButtonNext = false;
            switch (h)
            {
                // Out-of-warranty replies still allow Next, and m_outWarranty records the case for
                // later steps.
                case (int)PSERROR.out_warranty:
                    enableButtonNext = true;
                    m_outWarranty = true;
                    break;
                case Web.SUCCESS:
                    enableButtonNext = true;
                    break;
                // No transaction enables the step-2 group for entering a code but leaves Next
                // disabled.
                case Web.NO_TRANSACTION:
                    Action act0 = () =>
                    {
                        groupBox_activation_2.Enabled = true;
                    };
                    this.BeginInvoke(act0);
                    break;
                // Any other code shows its number in a dialog and returns before the Next button
                // can be enabled.
                default:
                    Action act2 = () =>
                    {
                        new MsgDialog("Unknow Error Code", "activationWarrantyThreadFunc(), error code: " + h, MsgType.ERROR) { Owner = this }.ShowDialog();
                    };
                    this.BeginInvoke(act2);
                    return;
            }
            if (enableButtonNext == true)
            {
                Action act1 = () =>
                {
                    button_activation_next.Enabled = true;
                };
                this.BeginInvoke(act1);
            }
        }

        /// <summary>
        /// Builds the finish tab: the banner with a centred label and a flag in the top-left
        /// corner, button colours and texts, then the success texts through
        /// showCopyMapResult(true).
        /// </summary>
        private void init_tabPage_finish()
        {
            string filename = Application.StartupPath + "\\Images\\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(filename) == true)
            {
                if (pb_finishBanner.Image != null)
                    pb_finishBanner.Image.Dispose();
                pb_finishBanner.Image = Image.FromFile(filename);
            }
            label_finishBanner.Parent = pb_finishBanner;
            label_finishBanner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_finishBanner.BackColor = Color.Transparent;
            // Centring uses the label's current width. Example: a 600-pixel picture box and a
            // 200-pixel label give x = 200.
            int x = (pb_finishBanner.Width - label_finishBanner.Width) / 2;
            label_finishBanner.Location = new Point(x, 10);
            pb_finishBanner.Controls.Add(label_finishBanner);
            pb_finishFlag.Parent = pb_finishBanner;
            pb_finishFlag.BackColor = Color.Transparent;
            pb_finishFlag.Location = new Point(10, 10);
            pb_finishBanner.Controls.Add(pb_finishFlag);
            button_finishPage_close.BackColor = Utility.Instance.GetButtonColorByModel(true);
            button_finishPage_close.Text = Tr.Instance.text("TR_Close");
            button_finishPage_home.BackColor = Utility.Instance.GetButtonColorByModel(true);
            button_finishPage_home.Text = Tr.Instance.text("TR_Home");

            // The home button is hidden here outside activation mode. The showCopyMapResult call
            // that follows may show it again in valrovan or delete-download cases, so it must stay
            // after this block.
            if (m_activationMode == true)
            {
                button_finishPage_home.Visible = true;
            }
            else
            {
                button_finishPage_home.Visible = false;
            }
            showCopyMapResult(true);
            // The else branch resets only the status label; the banner and buttons keep their
            // previous direction.
            if (Utility.Instance.AlignTextRightToLeft == true)
            {
                label_finishPage_status.RightToLeft = RightToLeft.Yes;
                label_finishBanner.RightToLeft = RightToLeft.Yes;
                button_finishPage_close.RightToLeft = RightToLeft.Yes;
                button_finishPage_home.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                label_finishPage_status.RightToLeft = RightToLeft.No;
            }
        }

        /// <summary>
        /// Builds the failed tab with the same banner layout as the finish tab. It then fills its
        /// own banner, buttons and status text.
        /// </summary>
        private void init_tabPage_failed()
        {
            string filename = Application.StartupPath + "\\Images\\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(filename) == true)
            {
                if (pb_failBanner.Image != null)
                    pb_failBanner.Image.Dispose();
                pb_failBanner.Image = Image.FromFile(filename);
            }
            label_failBanner.Parent = pb_failBanner;
            label_failBanner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_failBanner.BackColor = Color.Transparent;
            int x = (pb_failBanner.Width - label_failBanner.Width) / 2;
            label_failBanner.Location = new Point(x, 10);
            pb_failBanner.Controls.Add(label_failBanner);
            pb_failFlag.Parent = pb_failBanner;
            pb_failFlag.BackColor = Color.Transparent;
            pb_failFlag.Location = new Point(10, 10);
            pb_failBanner.Controls.Add(pb_failFlag);

            // This sets the finish-tab banner and status to failure, logs the result and writes
            // the rescue message for removable media. The failed tab's own labels are set after
            // it.
            showCopyMapResult(false);
            button_failedPage_close.BackColor = Utility.Instance.GetButtonColorByModel(true);
            button_failedPage_tryAgain.BackColor = Utility.Instance.GetButtonColorByModel(true);
            button_failedPage_close.Text = Tr.Instance.text("TR_Close");
            button_failedPage_tryAgain.Text = Tr.Instance.text("TR_TryAgain");
            label_failBanner.Text = Tr.Instance.text("TR_FAILED");

            // The status uses the same two format arguments as the removable-media message:
            // package folder plus card model, and backup path.
            string failedMsgTemp = Tr.Instance.text("TR_CopyMapFail");
            string failedMsg = String.Format(failedMsgTemp, Utility.Instance.GetConfigPackageRoot() + m_sd.getModel(), m_sd.getBackupPath());
            label_failedPage_status.Text = failedMsg;

            if (Utility.Instance.AlignTextRightToLeft == true)
            {
                label_failedPage_status.RightToLeft = RightToLeft.Yes;
                label_failBanner.RightToLeft = RightToLeft.Yes;
                button_failedPage_tryAgain.RightToLeft = RightToLeft.Yes;
                button_failedPage_close.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                label_failedPage_status.RightToLeft = RightToLeft.No;
            }
        }

        /// <summary>
        /// Scans every line of package.lst and returns the largest six-character field that follows
        /// the first '@', or "" when there is none or the file cannot be opened. Fixed-width digit
        /// fields make the string order match the numeric order.
        /// </summary>
        string getEndH(string packageLst)
        {
            string h = "";
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(packageLst);
                while (sr.EndOfStream == false)
                {
                    string _file = sr.ReadLine();
                    // Lines without '@' split into one element and are skipped. For the sample in
                    // the comment, hinfo[1] is "002011".
                    string[] hinfo = _file.Split('@');
                    if (hinfo.Length > 1)//H@002011@M008MW@002008~
                    {
                        string h6 = hinfo[1].Substring(0, 6);
                        // Starting from "", any non-empty field compares greater. Later,
                        // "002011".CompareTo("002008") > 0, so "002011" replaces "002008". A field
                        // shorter than six characters throws in Substring; the catch then returns
                        // the largest value found so far.
                        if (h6.CompareTo(h) > 0)
                        {
                            h = h6;//last H
                        }
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
                if (sr != null)
                    sr.Close();
            }
            return h;
        }

        /// <summary>
        /// Builds a comma-terminated list of the text before the first '+' on each line after the
        /// first line of package.lst. Example: lines "A+x" and "B+y" give "A,B,". A missing file
        /// gives "".
        /// </summary>
        string getOneH(string packageLst)
        {
            string h = "";
            try
            {
                StreamReader sr = new StreamReader(packageLst);
                // The first line is read only to skip it; the loop overwrites _file before using
                // it.
                string _file = sr.ReadLine();
                while (sr.EndOfStream == false)
                {
                    _file = sr.ReadLine();
                    string[] hinfo = _file.Split('+');
                    if (hinfo.Length > 1)
                    {
                        if (h.Length == 0)
                        {
                            h = hinfo[0] + ",";
                        }
                        else
                        {
                            h = h + hinfo[0] + ",";
                        }
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            return h;
        }

        /// <summary>
        /// Registers the chosen map for the account when there is one, downloads the device key and
        /// places it on the target. Returns true on success. Any exception sets m_errorNo to -9999
        /// and returns false.
        /// </summary>
        private bool compensateKey(string packageLst)
        {
            bool ans = true;
            try
            {
                // Reset so that skipping the registration, with no account or no map, counts as
                // success for the checks below.
                m_errorNo = 0;
                if ((m_accountId > 0) && (m_map != null))
                {
                    m_errorNo = 0;
                    m_web.MtxAddDownloadableMap(m_server, m_accountId, Utility.Instance.Model, Utility.Instance.UUID, m_map.map_name, m_map.map_file, m_map.map_version, ref m_errorNo);
                }

                if (m_errorNo == 0)
                {
                    if (m_activationMode == false)
                    {
                        // Outside activation mode a missing package.lst is handled by mode.
                        // Valrovan mode fails with a dialog. Otherwise the model's package folder
                        // is searched recursively, and the hit is used only when exactly one
                        // package.lst exists. Otherwise the missing path stays, and getOneH
                        // returns "" for it.
                        if (System.IO.File.Exists(packageLst) == false)
                        {
                            if (m_valrovanMode == true)
                            {
                                new MsgDialog("Error@compensateKey()", "file not found: " + packageLst, MsgType.ERROR) { Owner = this }.ShowDialog();
                                return false;
                            }
                            String[] files = System.IO.Directory.GetFiles(Utility.Instance.GetConfigPackageRoot() + Utility.Instance.Model, "package.lst", System.IO.SearchOption.AllDirectories);
                            if (files.Length == 1)
                            {
                                packageLst = files[0];
                            }
                        }
                    }

                    string h = getOneH(packageLst);
                    string uuid = Utility.Instance.UUID;
                    string deviceId = Utility.Instance.DeviceId;
                    m_errorNo = 0;
                    // The key request carries the list from getOneH. A false result returns at
                    // once without any dialog from this method.
                    ans = m_web.DownloadKey(m_server, m_accountId, Utility.Instance.Model, uuid, deviceId, h, ref m_errorNo, m_useSC);
                    if (ans == false)
                    {
                        return (ans);
                    }
                }
                // Checked again so that a registration error and a key-download error both lead to
                // the network warning below.
                if (m_errorNo == 0)
                {
                    //Merge to key to sdcard
                    String keyfile = Application.StartupPath + "\\key\\" + Utility.Instance.DeviceId + ".key";
                    if (System.IO.File.Exists(keyfile) == false)
                    {
                        Log.Instance().writeLog("Error at compensateKey(), key file not found: " + keyfile, Log_Status.Fail);
                        MessageBox.Show("key file not found: " + keyfile + Environment.NewLine + "Please contact support team", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ans = false;
                    }
                    else
                    {
                        // Removable media get the key merged into the USB key file. Fixed drives
                        // get a copy in ExtDrive\key\, but only when the CarInfoPath folder
                        // exists; without it nothing is copied and ans stays true.
                        if (Utility.Instance.Removable == true)
                        {
                            ans = Utility.Instance.merge(keyfile, Utility.Instance.GetUsbKeyFile());
                        }
                        else
                        {
                            if (System.IO.Directory.Exists(Utility.Instance.ExtDrive + Utility.Instance.CarInfoPath) == true)
                            {
                                // Outside valrovan mode the key folder is emptied first so only
                                // this device's key remains there.
                                if (m_valrovanMode == false)
                                {
                                    Utility.Instance.delFolder(Utility.Instance.ExtDrive + "\\key\\");
                                    // Waits 100 ms after deleting the folder before it is created
                                    // again.
                                    System.Threading.Thread.Sleep(100);
                                }
                                System.IO.Directory.CreateDirectory(Utility.Instance.ExtDrive + "\\key\\");
                                // Overwrite is true, so an existing key with the same device id is
                                // replaced.
                                System.IO.File.Copy(keyfile, Utility.Instance.ExtDrive + "\\key\\" + Utility.Instance.DeviceId + ".key", true);
                            }
                        }
                    }
                }
                else
                {
                    // BeginInvoke queues the warning. Any exception from it, for example when the
                    // form has no window handle yet, is swallowed so that the method still returns
                    // false.
                    ans = false;
                    Action act0 = () =>
                    {
                        new MsgDialog("Warning", Tr.Instance.text("TR_NetworkError"), MsgType.WARNING) { Owner = this }.ShowDialog();
                    };
                    try
                    {
                        this.BeginInvoke(act0);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, logs it and marks m_errorNo with -9999 so callers
                // can tell this case from server error codes.
                new MsgDialog("Error@compensateKey() ", ex.ToString(), MsgType.ERROR) { Owner = this }.ShowDialog();
                Log.Instance().writeLog("error@compensateKey()::" + ex.ToString(), Log_Status.Fail);
                m_errorNo = -9999;
                ans = false;
            }
            return ans;
        }

        /// <summary>
        /// An enabled message gets the model's button colour with white text; a disabled one gets
        /// light grey with slate-grey text.
        /// </summary>
        private void selectCheckPageMsgColor(Panel panelName, Label labelName, bool isEnable)
        {
            Color bgColor = Color.LightGray;
            Color fontColor = Color.SlateGray;

            if (isEnable == true)
            {
                bgColor = Utility.Instance.GetButtonColorByModel(true);
                fontColor = Color.White;
            }

            panelName.BackColor = bgColor;
            labelName.ForeColor = fontColor;
        }

        /// <summary>
        /// All four panels are greyed first, then only the one for item 0 to 3 is coloured. Any
        /// other value leaves all four grey.
        /// </summary>
        private void setCheckPageHighlight(int item)
        {
            selectCheckPageMsgColor(checkPage_unknownSdPanel, checkPage_unknownSdLabel, false);
            selectCheckPageMsgColor(checkPage_noUpdatePanel, checkPage_noUpdateLabel, false);
            selectCheckPageMsgColor(checkPage_mapUpdatePanel, checkPage_mapUpdateLabel, false);
            selectCheckPageMsgColor(checkPage_keyUpdatePanel, checkPage_keyUpdateLabel, false);

            switch (item)
            {
                case 0:
                    selectCheckPageMsgColor(checkPage_unknownSdPanel, checkPage_unknownSdLabel, true);
                    break;
                case 1:
                    selectCheckPageMsgColor(checkPage_noUpdatePanel, checkPage_noUpdateLabel, true);
                    break;
                case 2:
                    selectCheckPageMsgColor(checkPage_mapUpdatePanel, checkPage_mapUpdateLabel, true);
                    break;
                case 3:
                    selectCheckPageMsgColor(checkPage_keyUpdatePanel, checkPage_keyUpdateLabel, true);
                    break;
            }
        }

        /// <summary>
        /// Shows the modal download dialog for the given uri and model and returns its DownloadFile
        /// string. m_result is set to false here and not changed again by this method.
        /// </summary>
        private string downloadMap(string uri, string model)
        {
            m_result = false;
            DownloadMapForm dlMap = new DownloadMapForm(uri, model);
            dlMap.Owner = this;

            dlMap.AlignTextRightToLeft = Utility.Instance.AlignTextRightToLeft;
            dlMap.ShowDialog();
            return dlMap.DownloadFile;
        }

        /// <summary>
        /// Shows the modal decompress dialog and stores its Result in m_result as well as returning
        /// it.
        /// </summary>
        private bool decompressMap(string rarFile, string dstFolder)
        {
            m_result = false;
            DecompressForm decompForm = new DecompressForm(rarFile, dstFolder);
            decompForm.Owner = this;

            // Always-uncompress is on only when the config value equals exactly "1".
            decompForm.AlwaysUncompress = Utility.Instance.GetConfigAlwaysRar().Equals("1");

            decompForm.AlignTextRightToLeft = Utility.Instance.AlignTextRightToLeft;
            decompForm.ShowDialog();

            m_result = decompForm.Result;

            return m_result;
        }

        /// <summary>
        /// Shows the modal delete dialog for src and returns m_result. That field is set to false
        /// here and read again after the dialog closes, so true comes back only if m_result is
        /// changed while the dialog is open.
        /// </summary>
        private bool delFileWithForm(string title, string src)
        {
            Log.Instance().writeLog("delFileWithForm(" + title + ") src = " + src, Log_Status.Info);
            m_result = false;
            DelForm delForm = new DelForm(src);
            delForm.Owner = this;
            delForm.Title = title;
            delForm.ShowDialog();
            Log.Instance().writeLog("delFileWithForm(done) result = " + m_result, Log_Status.Info);
            return m_result;
        }

        private bool deleteOldJvOfSD()
        {
            bool result = true;

            List<string> myJvList = new List<string>();
            try
            {
                string myPath = Utility.Instance.GetConfigPackageRoot() + Utility.Instance.Model + Utility.Instance.JaltevelHeaderOfServer + "\\Map\\JunctionView";
                if (System.IO.Directory.Exists(myPath) == false)
                {
                    return false;
                }
                string[] myJvs = System.IO.Directory.GetFiles(myPath);
                Log.Instance().writeLog("number of  " + myPath + " ==> " + myJvs.Length, Log_Status.Info);
                for (int i = 0; i < myJvs.Length; i++)
                {
                    string fileName = System.IO.Path.GetFileName(myJvs[i]);
                    string[] fileNameinfo = fileName.Split('@');
                    Log.Instance().writeLog("JV " + i + ":" + myJvs[i] + " ==>" + fileName, Log_Status.Info);
                    // Split always returns at least one element, so every file adds a prefix. A
                    // name without '@' adds the whole name plus "@".
                    if (fileNameinfo.Length > 0)
                    {
                        myJvList.Add(fileNameinfo[0] + "@");
                        Log.Instance().writeLog("    Add to my jv list: " + fileNameinfo[0] + "@", Log_Status.Info);
                    }
                }

                string path = Utility.Instance.ExtDrive + Utility.Instance.JaltevelHeader + "\\Map\\JunctionView";
                myJvs = System.IO.Directory.GetFiles(path);
                Log.Instance().writeLog("    Number of  " + path + " ==> " + myJvs.Length, Log_Status.Info);
                for (int i = 0; i < myJvs.Length; i++)
                {
                    string _jvfile = myJvs[i];
                    foreach (string _myJvPrefix in myJvList)
                    {
                        // The prefix is matched anywhere in the full path after its first
                        // character. If a second prefix matches an already deleted file,
                        // File.Delete on a missing file does not throw.
                        if (_jvfile.IndexOf(_myJvPrefix) > 0)
                        {
                            Log.Instance().writeLog("    Delete AVN (old) jv=" + _jvfile, Log_Status.Info);
                            System.IO.File.Delete(_jvfile);
                        }
                    }
                }
            }
            catch (IOException)
            {
                result = false;
            }
            myJvList.Clear();
            return result;
        }

        /// <summary>
        /// Copies the package to the target drive and then places the key. Removable media get a
        /// backup, junction-view cleanup, a copy of each top-level file and then the header folder.
        /// Fixed drives copy top-level files and every subfolder unless valrovan mode is on. The
        /// key step runs only when m_result is true after copying, and its result becomes the
        /// return value.
        /// </summary>
        private bool copyMapKeyToSD()
        {
            //Copy to Removable(SD or USB)
            //Copy to notRemovable(PND)
            string src = Utility.Instance.GetConfigPackageRoot() + Utility.Instance.Model;
            if (Utility.Instance.Removable == true)
            {//Removable+root=Polnav6
                // newBackup runs before backupSD, which takes its destination from
                // m_sd.getBackupPath.
                m_sd.newBackup();
                backupSD();
                String src_Mypackage_lst_file = Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader + "\\package.lst.bk";
                String packageLst = Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader + "\\package.lst";
                // With separated map download, the card's package.lst is saved as package.lst.bk
                // and restored after the folder copy, so the card keeps its own list instead of
                // the package's one.
                if (Device_Info.Model_Info.Separated_Map_Download == true)
                {
                    System.IO.File.Copy(packageLst, src_Mypackage_lst_file, true);
                }

                deleteOldJvOfSD();
                string srcFile = "";
                string dstFile = "";
                bool bStopPin = false;
                bool bStopPoi = false;
                DirectoryInfo srcInfo = new DirectoryInfo(src);
                FileInfo[] files = srcInfo.GetFiles();
                foreach (FileInfo f in files)
                {
                    srcFile = src + "\\" + f;
                    dstFile = Utility.Instance.ExtDrive + f;
                    bStopPoi = false;
                    bStopPin = false;
                    // The results of these per-file copies are not read, so only the folder copy
                    // below decides m_result.
                    CopyForm copyForm1 = new CopyForm(srcFile, dstFile, bStopPoi, bStopPin);
                    copyForm1.ShowDialog();
                    Log.Instance().writeLog("copy " + srcFile + " to " + dstFile, Log_Status.Info);
                }

                src = Utility.Instance.GetConfigPackageRoot() + Utility.Instance.Model + "\\" + Utility.Instance.JaltevelHeaderOfServer;
                string dst = Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader;
                Log.Instance().writeLog("copyMapKeyToSD(overwrite SD\\Polnav6) src=" + src + ", dst=" + dst, Log_Status.Info);
                // Both stop flags are true for the header-folder copy, so their argument order
                // does not change the call.
                bStopPoi = true;
                bStopPin = true;
                CopyForm copyForm = new CopyForm(src, dst, bStopPin, bStopPoi);
                copyForm.Owner = this;
                copyForm.Title = "Copy Map to SD/USB";

                copyForm.AlignTextRightToLeft = Utility.Instance.AlignTextRightToLeft;
                copyForm.ShowDialog();

                // The header-folder copy is the only result kept on the removable path.
                m_result = copyForm.Result;

                if (Device_Info.Model_Info.Separated_Map_Download == true)
                {
                    System.IO.File.Copy(src_Mypackage_lst_file, packageLst, true);
                }
            }
            else
            {
                if (m_valrovanMode == false)
                {
                    try
                    {
                        DirectoryInfo srcInfo = new DirectoryInfo(src);
                        FileInfo[] files = srcInfo.GetFiles();
                        foreach (FileInfo f in files)
                        {
                            string srcFile = src + "\\" + f;
                            string dstFile = Utility.Instance.ExtDrive + f;
                            bool bStopPoi = false;
                            bool bStopPin = false;
                            CopyForm copyForm1 = new CopyForm(srcFile, dstFile, bStopPoi, bStopPin);
                            copyForm1.ShowDialog();
                            Log.Instance().writeLog("copy " + srcFile + " to " + dstFile, Log_Status.Info);
                        }

                        DirectoryInfo srcDirInfo = new DirectoryInfo(src);
                        DirectoryInfo[] Dirs = srcDirInfo.GetDirectories();
                        foreach (DirectoryInfo Dir in Dirs)
                        {
                            string srcFolder = src + "\\" + Dir.Name;
                            string dstFolder = Utility.Instance.ExtDrive + Dir.Name;
                            Log.Instance().writeLog("copyMapKeyToSD(start) src=" + srcFolder + ", dst=" + dstFolder, Log_Status.Info);
                            bool bStopPoi = false;
                            bool bStopPin = true;
                            CopyForm copyForm = new CopyForm(srcFolder, dstFolder, bStopPin, bStopPoi);
                            copyForm.Owner = this;
                            copyForm.Title = "Copy Map to SD/USB";

                            copyForm.AlignTextRightToLeft = Utility.Instance.AlignTextRightToLeft;
                            copyForm.ShowDialog();

                            m_result = copyForm.Result;
                            // Copying stops at the first subfolder that fails, and m_result stays
                            // false for it.
                            if (copyForm.Result == false)
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        String errMsg = "File not found : " + src + Environment.NewLine + "Please contact support team";
                        new MsgDialog("Warning", errMsg, MsgType.WARNING) { Owner = this }.ShowDialog();
                        m_result = false;
                        Log.Instance().writeLog(errMsg, Log_Status.Info);
                    }
                }
                else
                {
                    // Nothing is copied in this mode, so the key step below runs on every try.
                    m_result = true;
                }

                // makeOldMapDate runs only on the fixed-drive path, and it runs whatever the copy
                // result was.
                if (m_useSC == true)
                {
                    makeOldMapDate();
                }
            }
            Log.Instance().writeLog("copyMapKeyToSD(done) result = " + m_result, Log_Status.Info);
            if (m_result == true)
            {
                // By default the package list is taken from the package root. Valrovan mode uses
                // the drive's Polnav6 list instead, falling back to Polnav6OBUIV when that file is
                // missing.
                string packageLst = Utility.Instance.GetConfigPackageRoot() + Utility.Instance.Model + "\\" + Utility.Instance.JaltevelHeader + "\\package.lst";
                if (m_valrovanMode == true)
                {
                    packageLst = Utility.Instance.ExtDrive + "\\Polnav6\\package.lst";

                    if (System.IO.File.Exists(packageLst) == false)
                    {
                        packageLst = Utility.Instance.ExtDrive + "\\Polnav6OBUIV\\package.lst";
                    }
                }
                m_result = compensateKey(packageLst);

                if (Device_Info.Model_Info.Separated_Map_Download == true)
                {
                    string platform = "";
                    string uuid = "";
                    string app = "";
                    Utility.Instance.GetDeviceInfo(ref platform, ref uuid, ref app);
                    // When the model differs from the platform reported by GetDeviceInfo, an empty
                    // add_map.txt is created in the header folder, but only if none exists yet.
                    if (Utility.Instance.Model != platform)
                    {
                        string add_map = Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader + "\\add_map.txt";
                        if (System.IO.File.Exists(add_map) == false)
                        {
                            Utility.Instance.writeFile(add_map, "");
                        }
                    }
                }

                if (Utility.Instance.RemovableAndroid5 == true)
                {
                    removePinfoFromRemovableAndroid5();
                }
            }
            return m_result;
        }

        /// <summary>
        /// Opens the modal purchase dialog with the device data and the e-mail typed on the form,
        /// then returns and stores its Result.
        /// </summary>
        private bool buyOnline(string server, string model, string deviceId, string mapVersion, int tw_price, string other_price)
        {
            m_result = false;
            BuyOnlineForm frmBuyOnline = new BuyOnlineForm(server, model, deviceId, mapVersion, tw_price, other_price, textBox_email.Text);
            frmBuyOnline.Owner = this;
            frmBuyOnline.Title = "Purchase secret code online";
            frmBuyOnline.ShowDialog();
            m_result = frmBuyOnline.Result;
            return m_result;
        }

        /// <summary>
        /// Backs up the card before it is overwritten. With full backup on, the whole root is
        /// copied. Otherwise only the device key, the Config folder and each configured restore
        /// folder are copied.
        /// </summary>
        private void backupSD()
        {
            if (Utility.Instance.GetConfigFullSdBackup() == true)
            {
                bool bStopPoi = true;
                bool bStopPin = false;

                string src = m_sd.getPolnavRoot();
                string dst = m_sd.getBackupPath();

                CopyForm copyForm1 = new CopyForm(src, dst, bStopPoi, bStopPin);
                copyForm1.Owner = this;
                copyForm1.Title = "Backup SD ...";

                copyForm1.AlignTextRightToLeft = Utility.Instance.AlignTextRightToLeft;
                copyForm1.ShowDialog();
                Log.Instance().writeLog("backupSD(full), src:" + src + ", dst=" + dst + " (done)", Log_Status.Info);
            }
            else
            {
                Log.Instance().writeLog("backupSD(mydata) (start)", Log_Status.Info);
                try
                {
                    // File.Copy here does not overwrite, so an existing key at the destination
                    // throws and ends in the catch below.
                    string srcKey = m_sd.getPolnavRoot() + "\\Map\\" + m_sd.getDeviceId() + ".key";
                    string dstKey = m_sd.getBackupPath() + "\\" + m_sd.getPolnavHeader() + "\\Map\\" + m_sd.getDeviceId() + ".key";
                    if (System.IO.Directory.Exists(m_sd.getBackupPath() + "\\" + m_sd.getPolnavHeader() + "\\Map\\") == false)
                    {
                        System.IO.Directory.CreateDirectory(m_sd.getBackupPath() + "\\" + m_sd.getPolnavHeader() + "\\Map\\");
                    }
                    if (System.IO.File.Exists(srcKey) == true)
                    {
                        System.IO.File.Copy(srcKey, dstKey);
                    }

                    string restoreFolders = Utility.Instance.GetConfigRestoreFolders();
                    // The list is comma separated and empty entries are skipped. Example: "A,,B"
                    // copies A and B only, and each only if its folder exists on the card.
                    string[] restoreFoldersInfo = restoreFolders.Split(',');

                    MyCopy myCopy = new MyCopy();

                    string srcPath = m_sd.getPolnavRoot() + "\\Config";
                    string dstPath = m_sd.getBackupPath() + "\\" + m_sd.getPolnavHeader() + "\\Config";
                    if (System.IO.Directory.Exists(srcPath) == true)
                    {
                        myCopy.copyFolder(srcPath, dstPath);
                    }

                    for (int i = 0; i < restoreFoldersInfo.Length; i++)
                    {
                        if (restoreFoldersInfo[i].Length != 0)
                        {
                            srcPath = m_sd.getPolnavRoot() + "\\" + restoreFoldersInfo[i];
                            dstPath = m_sd.getBackupPath() + "\\" + m_sd.getPolnavHeader() + "\\" + restoreFoldersInfo[i];
                            if (System.IO.Directory.Exists(srcPath) == true)
                            {
                                myCopy.copyFolder(srcPath, dstPath);
                            }
                        }
                    }
                    Log.Instance().writeLog("backupSD(mydata) (done)", Log_Status.Info);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error at backup SD !" + Environment.NewLine + "It seems that the Map folder of SD is corrupted.");
                    Log.Instance().writeLog("backupSD(mydata) (failed), msg=" + ex.ToString(), Log_Status.Fail);
                }
            }
        }

        /// <summary>
        /// Reads only the first line of package.lst and stores it in m_pkgFirstLine. When that line
        /// splits into exactly three comma-separated fields the third is returned, as "a,b,c" gives
        /// "c". Any other line, an empty file or a missing file gives "". An empty file leaves
        /// m_pkgFirstLine as it was.
        /// </summary>
        string getMapVersion(string packageLst)
        {
            string v = "";
            try
            {
                StreamReader sr = new StreamReader(packageLst);
                while (sr.EndOfStream == false)
                {
                    string _file = sr.ReadLine();
                    m_pkgFirstLine = _file;
                    string[] vinfo = _file.Split(',');
                    if (vinfo.Length != 3)
                    {
                        break;
                    }
                    v = vinfo[2];
                    break;
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            return v;
        }
    }
}
