/*
 * Runs the tool's page flow on the main form. The welcome-page start click checks free space on
 * the USB drive and C:, then runs a background pass that logs in when configured, validates the
 * USB key file, uploads device details and loads the model's data into Device_Info. It then
 * marshals back to the UI thread to open the my-map page or check the SD map status. Each tab
 * switch rebuilds the chosen page, filling banners, colours, right-to-left layout and the map list
 * views from Device_Info and m_sd. Other helpers download and validate the server Config.ini,
 * launch the external updater at most once per minute, and append rescue records to recover.txt.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Security.Cryptography;
using Ionic.Zip;
using System.Timers;
using System.Threading;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxlaDex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fetches Config.ini from the tool server into webConfig.ini and, if its first line looks
        /// valid, copies it over Config\Config.ini. A failed download returns false with no
        /// message; a bad format returns false and shows a warning.
        /// </summary>
        private bool downloadConfig()
        {
            bool ans = false;
            // The presence of this marker file skips the download and reports success, leaving the
            // local Config.ini in use.
            if (File.Exists(Application.StartupPath + @"\nodownloadconfig.txt") == true)
            {
                return true;
            }
            string configFile = Application.StartupPath + @"\webConfig.ini";
            ans = m_web.DownloadConfig(Utility.Instance.GetToolServer(m_server) + "/Config.ini", configFile, ref m_errorNo);
            if (ans)
            {
                string l1 = "";
                try
                {
                    using (StreamReader sr = new StreamReader(configFile))
                    {
                        // A read failure or an empty file leaves l1 as "", which fails the format
                        // check below.
                        l1 = sr.ReadLine() ?? "";
                    }
                }
                catch (Exception)
                {
                }
                // Needs "SYSTEM" at index 1 or later. For example, a first line of "[SYSTEM]" has
                // it at index 1 and passes, while a line starting with "SYSTEM" returns 0 and is
                // rejected.
                if (l1.IndexOf("SYSTEM") > 0)
                {
                    // The copy overwrites any existing Config\Config.ini.
                    File.Copy(configFile, Application.StartupPath + @"\Config\Config.ini", true);
                    Log.Instance().writeLog("Download Config.ini done", Log_Status.Info);
                }
                else
                {
                    ans = false;
                    Log.Instance().writeLog("Download Config.ini done, but format error", Log_Status.Info);
                    MessageBox.Show("The format of downloading [Config.ini] is incorrect !", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return ans;
        }

        /// <summary>
        /// Runs on a worker thread started by welcomePage_start_Click. Every UI change goes through
        /// BeginInvoke, and the final outcome is applied on the UI thread by the gt delegate. Each
        /// failing step sets ans false and puts the user-facing text in err, so later steps are
        /// skipped.
        /// </summary>
        private void welcomeStartThreadFunc(string loadingText)
        {
            bool ans = true;
            string err = "";

            // Shows or hides the login fields to match the config before any server call is made.
            Action wx = delegate
            {
                setLoginVisible(Utility.Instance.GetConfigNeedLogin());
            };
            this.BeginInvoke(wx);

            // Stays 0 when login is not required, so the device steps below still run.
            m_accountId = 0;
            if (ans)
            {
                if (Utility.Instance.GetConfigNeedLogin())
                {
                    string email = textBox_email.Text;
                    string passwd = textBox_passwd.Text;
                    // A negative result is a failure code; any value of 0 or more is treated as
                    // the account id.
                    m_accountId = m_web.MtxLogin(m_server, email, passwd, ref m_errorNo);
                    if (m_accountId < 0)
                    {
                        err = Tr.Instance.text("TR_LoginFailed");
                        // Only the two known codes add a specific line; any other negative code
                        // shows the generic login-failed text alone.
                        switch (m_accountId)
                        {
                            case (int)PSERROR.userid_error:
                                err += Environment.NewLine + Tr.Instance.text("TR_EmailError");
                                break;
                            case (int)PSERROR.password_error:
                                err += Environment.NewLine + Tr.Instance.text("TR_PasswdError");
                                break;
                        }
                        ans = false;
                    }
                }
            }
            if (ans)
            {
                if (m_accountId >= 0)
                {
                    string model = Utility.Instance.Model;
                    string uuid = Utility.Instance.UUID;
                    string deviceId = Utility.Instance.DeviceId;
                    string scFile = Utility.Instance.GetUsbKeyFile();
                    // The key file must hold a line signed for this device before the device info
                    // is uploaded.
                    ans = validKeyFile(scFile, ref err);
                    if (ans)
                    {
                        string latestFud = Utility.Instance.GetUsbFud();
                        if (m_web.UploadDevInfo(m_server, m_accountId, model, uuid, deviceId, latestFud, ref m_errorNo) == false)
                        {
                            ans = false;
                            // This replaces any earlier err text, because this branch is reached
                            // only when the previous steps succeeded.
                            err = "Unable to upload device info Model: " + model + ", UUID: " + uuid + Environment.NewLine + "Please contact support team";
                        }
                    }
                    if (ans)
                    {
                        // On failure, err describes an unknown model. The price and warranty
                        // fields are still read on the next lines.
                        if (!Device_Info.Load(m_server, model, uuid))
                        {
                            ans = false;
                            err = "Unknown Model: " + model + Environment.NewLine + "Please contact support team";
                            Log.Instance().writeLog("model(1):" + model + " is not defined in LSA", Log_Status.Info);
                        }
                        // Sets the initial state of the buy-online button. init_tabPage_sc may
                        // recompute it from m_map.price.
                        m_canBuyOnline = Device_Info.Price.NT > 0;
                        m_outWarranty = Device_Info.Warranty.Expired;
                    }
                }
            }

            // This mode forces Keep_History off, so the branch below always goes to
            // CheckSdMapStatus instead of the my-map page.
            if (m_valrovanMode)
                Device_Info.Model_Info.Keep_History = false;
            // Sets a one-second pause before the result is handed to the UI thread.
            Thread.Sleep(1000);
            // Runs on the UI thread. Because welcomePage_start_Click joins this worker thread, it
            // runs only after that handler returns.
            Action gt = delegate
            {
                if (ans)
                {
                    // The email is stored in the LOGIN cookie only after the whole sequence
                    // succeeds.
                    Utility.Instance.SetCookie("LOGIN", textBox_email.Text);
                    // Models that keep history without separate map downloads go straight to the
                    // my-map page; every other case goes through CheckSdMapStatus.
                    if (Device_Info.Model_Info.Keep_History && !Device_Info.Model_Info.Separated_Map_Download)
                    {
                        tabControl_main.SelectedIndex = (int)Page.MYMAP_PAGE;
                        return;
                    }
                    CheckSdMapStatus();
                }
                else
                {
                    MsgDialog dlg = new MsgDialog("Warning", err, MsgType.WARNING);
                    dlg.Owner = this;
                    dlg.ShowDialog();
                    // Undoes what welcomePage_start_Click did before starting: it restores the
                    // cursor, re-enables the start button and restarts SD-card detection.
                    this.Cursor = Cursors.Default;
                    setButtonEnable(welcomePage_startBtn, true);
                    timer_detectPolnavSD.Enabled = true;
                }
            };
            this.BeginInvoke(gt);
        }

        /// <summary>
        /// Returns the first line of the file as a timestamp string. If the file is missing, empty
        /// or unreadable, it returns the fixed default, which restartLess treats as long ago.
        /// </summary>
        private string readUpdateTime(string file)
        {
            string d = "2015-01-01 00:00:00";
            try
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    string aRow;
                    while ((aRow = sr.ReadLine()) != null)
                    {
                        d = aRow;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return d;
        }

        /// <summary>
        /// Marks the unit's map as old: the card's package.lst gets the "long ago" date.
        /// </summary>
        private void makeOldMapDate()
        {
            string pkgFile = m_sd.GetPkgFileName();
            // If the card has no package file, nothing changes. Only the file's last-write time is
            // altered, never its contents.
            if (File.Exists(pkgFile))
            {
                File.SetLastWriteTime(pkgFile, Convert.ToDateTime("2015-01-01 00:00:00"));
            }
        }

        /// <summary>
        /// Overwrites the file with a single line, creating the file if needed.
        /// </summary>
        private void writeUpdateTime(string file, string data)
        {
            using (StreamWriter sw = new StreamWriter(file))
            {
                sw.WriteLine(data);
            }
        }


        /// <summary>
        /// Reports whether the previous call came less than secs seconds ago. Each call also
        /// records the current time, so the file always holds the latest attempt. The path is
        /// relative, so it resolves against the current working directory. For example, if the
        /// stored time is 30 seconds old and secs is 60, the difference is 30, which is less than
        /// 60, so it returns true. On a first run the default timestamp gives a large difference
        /// and returns false.
        /// </summary>
        private bool restartLess(int secs)
        {
            string updateTimeFile = "auto_update.txt";
            string updateTimeStr = readUpdateTime(updateTimeFile);
            DateTime updateTime = Convert.ToDateTime(updateTimeStr);
            DateTime now = DateTime.Now;
            // Writes now.ToString() in the current culture's format, which Convert.ToDateTime
            // reads back on the next call under the same culture.
            writeUpdateTime(updateTimeFile, now.ToString());
            int secDifference = (int)((now.Subtract(updateTime)).TotalSeconds);
            return (secDifference < secs);
        }


        /// <summary>
        /// Starts auto_update.exe from the startup folder and ends this process so the updater can
        /// run alone.
        /// </summary>
        private void startUpdateApp()
        {
            // If a launch was attempted within the last 60 seconds, this returns without starting
            // the updater, which prevents an update-and-restart loop.
            if (restartLess(60) == true)
            {
                return;
            }
            string f = Application.StartupPath + @"\auto_update.exe";
            if (!File.Exists(f))
            {
                MessageBox.Show("File not found: " + f);
                return;
            }
            Log.Instance().writeLog("Start Update APP: " + f, Log_Status.Info);
            this.Hide();
            Process.Start(f);
            // A short pause lets the process start and the log line be written before
            // Environment.Exit ends every thread.
            Thread.Sleep(50);
            Log.Instance().writeLog("Close Myself", Log_Status.Info);
            Environment.Exit(Environment.ExitCode);
        }

        /// <summary>
        /// Returns true if any line of the key file has the form "uuid+signature" where the
        /// signature equals GetMapDigest(uuid, this device's id). For example, the line "U1+S1"
        /// splits into ["U1","S1"] and passes only when GetMapDigest("U1", DeviceId) returns "S1".
        /// </summary>
        private bool validKeyFile(string file, ref string err)
        {
            bool ans = true;
            if (!File.Exists(file))
            {
                // A missing file sets the key-not-found message and skips the read.
                err = Tr.Instance.text("TR_KeyNotFound");
                ans = false;
            }
            if (ans == true)
            {
                try
                {
                    // Starts as false so that a file with no matching line, or an exception while
                    // reading, returns false.
                    ans = false;
                    StreamReader sr = new StreamReader(file);
                    while (!sr.EndOfStream)
                    {
                        String line = sr.ReadLine();
                        String[] values = line.Split('+');
                        // Lines without a '+' are skipped. Any fields after the second are
                        // ignored.
                        if (values.Length > 1)
                        {
                            String realUUID = values[0];
                            String thisDeviceId = Utility.Instance.DeviceId;
                            String sign = values[1];
                            if (sign.Equals(Utility.Instance.GetMapDigest(realUUID, thisDeviceId)))
                            {
                                ans = true;
                                // The first matching line is enough; the rest of the file is not
                                // read.
                                break;
                            }
                        }
                    }
                    sr.Close();
                    if (ans == false)
                    {
                        // Set only after a full read without a match. When an exception occurs,
                        // this line is not reached, so err keeps its earlier value.
                        err = Tr.Instance.text("TR_KeyFormatError");
                    }
                }
                catch (Exception)
                {
                }
            }
            return ans;
        }

        /// <summary>
        /// Calls the resumable map download and decompressMap with fixed inputs. errorNo is local
        /// here, so any error code stays out of m_errorNo.
        /// </summary>
        private void test()
        {
            String url = "http://map-update.example/update/MG-AS23-AR-GCC-update_NAVTEQ.011430_221117.zip";
            int errorNo = 0;
            m_web.DownloadMapWithResume(url, "test", ref errorNo);

            string package = @"C:\papaya_pkg\Download\HA-IR01.zip";
            string targetDir = @"D:\temp10\HA-IR01";
            decompressMap(package, targetDir);
        }

        /// <summary>
        /// The name must match DriveInfo.Name exactly, including the trailing backslash, as in
        /// @"C:\". A drive that is missing or not ready returns 0, so callers treat it as having no
        /// space.
        /// </summary>
        private long GetTotalFreeSpace(string driveName)
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.Name == driveName)
                {
                    return drive.TotalFreeSpace;
                }
            }
            return 0;
        }

        /// <summary>
        /// The USB drive is checked first against MinFreeSpaceUSB, then C: against
        /// MinFreeSpaceDriveC. The first shortfall shows its own message and stops.
        /// </summary>
        private bool checkFreeSpaceEnough()
        {
            // If the USB drive is absent or not ready, the free space is 0, so this check fails
            // and shows the USB message.
            long freeSpace = GetTotalFreeSpace(Utility.Instance.ExtDrive);
            if (freeSpace < MinFreeSpaceUSB)
            {
                MsgDialog dlg = new MsgDialog("Warning", Tr.Instance.text("TR_USB_Insufficient_Space"), MsgType.WARNING);
                dlg.Owner = this;
                dlg.ShowDialog();
                return false;
            }

            freeSpace = GetTotalFreeSpace(@"C:\");
            if (freeSpace < MinFreeSpaceDriveC)
            {
                MsgDialog dlg = new MsgDialog("Warning", Tr.Instance.text("TR_DriveC_Insufficient_Space"), MsgType.WARNING);
                dlg.Owner = this;
                dlg.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Entry point of the start flow. The free-space check must pass before any state is reset
        /// or any server call is made.
        /// </summary>
        private void welcomePage_start_Click(object sender, EventArgs e)
        {
            if (!checkFreeSpaceEnough()) return;

            // Clears values left by an earlier run so the new pass starts empty.
            m_downloadMapVersion = "";
            m_pkgFirstLine = "";

            this.Cursor = Cursors.WaitCursor;
            setButtonEnable(welcomePage_startBtn, false);
            // Stops SD-card detection while the check runs. The failure path in
            // welcomeStartThreadFunc, or init_tabPage_welcome, turns it back on.
            timer_detectPolnavSD.Enabled = false;

            if (m_activationMode)
            {
                // Activation mode skips the login and server pass entirely.
                tabControl_main.SelectedIndex = (int)Page.ACTIVATION_PAGE;
            }
            else
            {
                Thread t = new Thread(() => welcomeStartThreadFunc("Checking server status in progress ..."));
                t.Start();
                // Join blocks the UI thread until the worker finishes. The worker's BeginInvoke
                // callbacks are queued and run only after this handler returns, so the
                // network-error dialog below can appear before the result dialog or page change.
                t.Join();
                // A negative m_errorNo from any web call in the worker shows the generic network
                // warning, in addition to the worker's own message.
                if (m_errorNo < 0)
                {
                    MsgDialog dlg = new MsgDialog("Warning", Tr.Instance.text("TR_NetworkError"), MsgType.WARNING);
                    dlg.Owner = this;
                    dlg.ShowDialog();
                }
                this.Cursor = Cursors.Default;
            }
        }

        private void keyPage_getKeyNext_Click(object sender, EventArgs e)
        {
            tabControl_main.SelectedIndex = (int)Page.FINISH_PAGE;
        }

        /// <summary>
        /// Every switch rebuilds the page from current state. The Flash page and the my-map page
        /// share one setup.
        /// </summary>
        private void tabControl_main_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clears any wait cursor left by the start flow whenever the page changes.
            this.Cursor = Cursors.Default;
            switch (tabControl_main.SelectedIndex)
            {
                case (int)Page.WELCOME_PAGE:
                    init_tabPage_welcome();
                    break;
                case (int)Page.MAPSTATUS_PAGE:
                    init_tabPage_mapStatus();
                    break;
                case (int)Page.SCRATCH_CARD_PAGE:
                    init_tabPage_sc();
                    break;
                case (int)Page.FINISH_PAGE:
                    init_tabPage_finish();
                    break;
                case (int)Page.FAILED_PAGE:
                    init_tabPage_failed();
                    break;
                case (int)Page.ACTIVATION_PAGE:
                    init_tabPage_activation();
                    break;
                case (int)Page.MODEL_MAP_PAGE:
                    init_tabPage_modelMap();
                    break;
                case (int)Page.FLASHPAGE:
                case (int)Page.MYMAP_PAGE:
                    init_tabPage_myMap();
                    break;
                case (int)Page.UNZIP_PAGE:
                    init_tabPage_unzip();
                    break;
            }
        }


        /// <summary>
        /// Puts the welcome page back into its idle state: the start button is enabled and SD-card
        /// detection runs again.
        /// </summary>
        private void init_tabPage_welcome()
        {
            Color color = Utility.Instance.GetTextColorByModel();
            welcomePage_FaeMailLink.LinkColor = color;
            setButtonEnable(welcomePage_startBtn, true);
            timer_detectPolnavSD.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the free/owned map list from Device_Info.FreeMapList, numbering rows from 1. A
        /// null list leaves only the headers.
        /// </summary>
        private void showFreeMapListView()
        {
            listView_myMap_freeMap.Clear();
            listView_myMap_freeMap.View = View.Details;
            listView_myMap_freeMap.GridLines = false;
            listView_myMap_freeMap.FullRowSelect = true;
            listView_myMap_freeMap.HideSelection = true;
            listView_myMap_freeMap.MultiSelect = false;
            // When login is required, the list is owner-drawn, so its rows are painted by the draw
            // event handlers instead of the default renderer.
            listView_myMap_freeMap.OwnerDraw = Utility.Instance.GetConfigNeedLogin();

            int rowHeight = 56;
            ImageList imgList = new ImageList();
            // A 1-pixel-wide image with a height of rowHeight is the usual way to force taller
            // rows in details view, giving room for the two-line version text.
            imgList.ImageSize = new System.Drawing.Size(1, rowHeight);    //set item height
            listView_myMap_freeMap.SmallImageList = imgList;

            listView_myMap_freeMap.Columns.Add("", 40, HorizontalAlignment.Center);
            listView_myMap_freeMap.Columns.Add(Tr.Instance.text("TR_MapRegion"), 160, HorizontalAlignment.Center);
            listView_myMap_freeMap.Columns.Add(Tr.Instance.text("TR_MapVersion"), 180, HorizontalAlignment.Center);
            listView_myMap_freeMap.Columns.Add(Tr.Instance.text("TR_MapModel"), 200, HorizontalAlignment.Center);
            listView_myMap_freeMap.Columns.Add(Tr.Instance.text("TR_PurchasedDate"), 160, HorizontalAlignment.Center);
            listView_myMap_freeMap.Columns.Add(Tr.Instance.text("TR_OrderNumber"), 200, HorizontalAlignment.Center);

            ArrayList mapList = Device_Info.FreeMapList;
            if (mapList == null) return;

            int i = 1;
            foreach (Map m in mapList)
            {
                string[] items = new string[6];
                items[0] = "" + i++;
                items[1] = m.map_name;
                // Shows the raw version string and, on a second line, its year/quarter form from
                // Version2YearQuarter.
                items[2] = m.map_version + Environment.NewLine + "(" + Utility.Instance.Version2YearQuarter(m.map_version) + ")";
                items[3] = m.model;
                items[4] = m.purchase_date;
                items[5] = m.order_no;
                // A map with no purchase date is shown as "Free" in both the date and order-number
                // columns.
                if (m.purchase_date.Length == 0)
                {
                    items[4] = "Free";
                    items[5] = "Free";
                }
                ListViewItem item = new ListViewItem(items);
                listView_myMap_freeMap.Items.Add(item);
            }

            int cnt = 0;
            foreach (ListViewItem item in listView_myMap_freeMap.Items)
            {
                // Shades every other row, starting with the first (indices 0, 2, 4 …).
                if (cnt++ % 2 == 0)
                {
                    item.BackColor = Color.FromArgb(249, 249, 249);
                }
            }
        }

        /// <summary>
        /// Builds the purchasable map list from Device_Info.NeedBuyMapList, using the same layout
        /// as the free list but with a price column instead of date and order number.
        /// </summary>
        private void showNewMapListView()
        {
            listView_myMap_newMap.Clear();
            listView_myMap_newMap.View = View.Details;
            listView_myMap_newMap.GridLines = false;
            listView_myMap_newMap.FullRowSelect = true;
            listView_myMap_newMap.HideSelection = true;
            listView_myMap_newMap.MultiSelect = false;
            listView_myMap_newMap.OwnerDraw = Utility.Instance.GetConfigNeedLogin();

            int rowHeight = 56;
            ImageList imgList = new ImageList();
            imgList.ImageSize = new System.Drawing.Size(1, rowHeight);    //set item height
            listView_myMap_newMap.SmallImageList = imgList;

            listView_myMap_newMap.Columns.Add("", 40, HorizontalAlignment.Center);
            listView_myMap_newMap.Columns.Add(Tr.Instance.text("TR_MapRegion"), 160, HorizontalAlignment.Center);
            listView_myMap_newMap.Columns.Add(Tr.Instance.text("TR_MapVersion"), 180, HorizontalAlignment.Center);
            listView_myMap_newMap.Columns.Add(Tr.Instance.text("TR_MapModel"), 200, HorizontalAlignment.Center);
            listView_myMap_newMap.Columns.Add(Tr.Instance.text("TR_Price"), 300, HorizontalAlignment.Center);

            ArrayList mapList = Device_Info.NeedBuyMapList;
            if (mapList == null) return;

            int i = 1;
            foreach (Map m in mapList)
            {
                string[] items = new string[5];
                items[0] = "" + i++;
                items[1] = m.map_name;
                items[2] = m.map_version + Environment.NewLine + "(" + Utility.Instance.Version2YearQuarter(m.map_version) + ")";
                items[3] = m.model;
                // Shows the TWD price, with the other-currency price on a second line.
                items[4] = "TWD " + m.price + Environment.NewLine + m.other_price;
                ListViewItem item = new ListViewItem(items);
                listView_myMap_newMap.Items.Add(item);
            }

            int cnt = 0;
            foreach (ListViewItem item in listView_myMap_newMap.Items)
            {
                if (cnt++ % 2 == 0)
                {
                    item.BackColor = Color.FromArgb(249, 249, 249);
                }
            }
        }

        /// <summary>
        /// Fills the model's separate map list. The price and size columns depend on the SD card's
        /// map state and on the file_size text of each map.
        /// </summary>
        private void showModelMapListView()
        {
            listView_modelMap.Clear();
            listView_modelMap.View = View.Details;
            listView_modelMap.GridLines = false;
            listView_modelMap.FullRowSelect = true;
            listView_modelMap.HideSelection = true;
            listView_modelMap.MultiSelect = false;
            listView_modelMap.OwnerDraw = false;

            int rowHeight = 56;
            ImageList imgList = new ImageList();
            imgList.ImageSize = new System.Drawing.Size(1, rowHeight);    //set item height
            listView_modelMap.SmallImageList = imgList;

            listView_modelMap.Columns.Add("", 40, HorizontalAlignment.Center);
            listView_modelMap.Columns.Add(Tr.Instance.text("TR_MapRegion"), 200, HorizontalAlignment.Center);
            listView_modelMap.Columns.Add(Tr.Instance.text("TR_MapVersion"), 120, HorizontalAlignment.Center);
            listView_modelMap.Columns.Add(Tr.Instance.text("TR_MapModel"), 180, HorizontalAlignment.Center);
            listView_modelMap.Columns.Add(Tr.Instance.text("TR_Price"), 200, HorizontalAlignment.Center);
            listView_modelMap.Columns.Add(Tr.Instance.text("TR_FileSize"), 120, HorizontalAlignment.Center);


            ArrayList mapList = Device_Info.ModelSeparatedMapList;
            if (mapList == null) return;

            int i = 1;
            foreach (Map m in mapList)
            {
                string[] items = new string[6];
                items[0] = "" + i++;
                items[1] = m.map_name;
                items[2] = m.map_version;
                items[3] = m.model;
                string price = "";
                // When the card needs activation, a map with a price above 0 shows it, and a price
                // of 0 leaves the cell blank. Any other state shows "free".
                if (m_sd.MapState == SD.MAP_STATE.NEED_ACTIVATE)
                {
                    if (m.price > 0)
                    {
                        price = "TWD " + m.price + Environment.NewLine + m.other_price;
                    }
                }
                else
                {
                    price = "free";
                }
                items[4] = price;
                string dispSize = "";
                try
                {
                    // file_size is parsed as a double, then converted to whole megabytes using
                    // 1,000,000 bytes per MB. For example, "1500000000" becomes 1500 MB. If the
                    // value cannot be parsed, the size cell stays empty.
                    long bytes = (long)Convert.ToDouble(m.file_size);
                    long megaBytes = bytes / 1000000;
                    // A quotient of 0, meaning any value under 1,000,000, takes the "> 2GB" label.
                    if (megaBytes == 0)
                    {
                        dispSize = "> 2GB";
                    }
                    else
                    {
                        dispSize = megaBytes + " MB";
                    }
                }
                catch (Exception)
                {
                }
                items[5] = dispSize;
                ListViewItem item = new ListViewItem(items);
                listView_modelMap.Items.Add(item);
            }

            int cnt = 0;
            foreach (ListViewItem item in listView_modelMap.Items)
            {
                if (cnt++ % 2 == 0)
                {
                    item.BackColor = Color.FromArgb(249, 249, 249);
                }
            }
        }



        /// <summary>
        /// Sets up the map-selection page. The wording switches between purchase and download,
        /// depending on whether the card needs activation.
        /// </summary>
        private void init_tabPage_modelMap()
        {
            string banner = Application.StartupPath + @"\Images\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(banner))
            {
                // The old banner image is disposed before the new one is loaded. Image.FromFile
                // keeps its file open until the image is disposed.
                if (pb_modelMap_banner.Image != null)
                    pb_modelMap_banner.Image.Dispose();
                pb_modelMap_banner.Image = Image.FromFile(banner);
            }
            // Making the label a child of the picture box lets its transparent background show the
            // banner behind it instead of the form.
            label_modelMap_banner.Parent = pb_modelMap_banner;
            label_modelMap_banner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_modelMap_banner.BackColor = Color.Transparent;
            pb_modelMap_banner.Controls.Add(label_modelMap_banner);
            if (m_sd.MapState == SD.MAP_STATE.NEED_ACTIVATE)
            {
                label_modelMap_banner.Text = Tr.Instance.text("TR_SelectOneMapToPurchase");
                button_modelMap_next.Text = Tr.Instance.text("TR_Purchase");
            }
            else
            {
                label_modelMap_banner.Text = Tr.Instance.text("TR_SelectOneMapToDownload");
                button_modelMap_next.Text = Tr.Instance.text("TR_Download");
            }

            if (Utility.Instance.AlignTextRightToLeft)
            {
                label_modelMap_banner.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                label_modelMap_banner.RightToLeft = RightToLeft.No;
            }

            Color btnColor = Utility.Instance.GetButtonColorByModel(true);
            button_modelMap_next.BackColor = btnColor;
            showModelMapListView();
        }

        /// <summary>
        /// Shared setup for the Flash and my-map pages. It fills the banner, the two custom tab
        /// labels, the device and warranty details, and both map lists.
        /// </summary>
        private void init_tabPage_myMap()
        {
            adjustTabControlMyMapWidth();
            tabControl_myMap.Appearance = TabAppearance.FlatButtons;
            // Together with FlatButtons and Fixed size mode, a height of 1 collapses the tab
            // strip, so the built-in tab headers are effectively hidden.
            tabControl_myMap.ItemSize = new Size(0, 1);
            tabControl_myMap.SizeMode = TabSizeMode.Fixed;

            string banner = Application.StartupPath + @"\Images\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(banner))
            {
                if (pb_myMap_banner.Image != null)
                    pb_myMap_banner.Image.Dispose();
                pb_myMap_banner.Image = Image.FromFile(banner);
            }
            label_myMap_banner.Parent = pb_myMap_banner;
            label_myMap_banner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_myMap_banner.BackColor = Color.Transparent;
            pb_myMap_banner.Controls.Add(label_myMap_banner);

            label_myMapTab1.Text = Tr.Instance.text("TR_MyMaps");
            label_myMapTab2.Text = Tr.Instance.text("TR_NewMaps");
            label_myMapTab1.Parent = pb_myMapTab1;
            label_myMapTab1.BackColor = Color.Transparent;
            pb_myMapTab1.Controls.Add(label_myMapTab1);
            label_myMapTab2.Parent = pb_myMapTab2;
            label_myMapTab2.BackColor = Color.Transparent;
            pb_myMapTab2.Controls.Add(label_myMapTab2);

            // Both buttons start disabled each time the page is shown.
            setButtonEnable(button_myMap_download, false);
            setButtonEnable(button_myMap_refresh, false);
            button_myMap_refresh.Text = Tr.Instance.text("TR_Refresh");
            button_myMap_download.Text = Tr.Instance.text("TR_Download");

            label_myMap_banner.Text = Tr.Instance.text("TR_SelectOneMapToDownload");
            string warrantyPeriod = Device_Info.Warranty.Period;
            string modelByCar = Utility.Instance.GetConfigModelByCar();
            // With a configured car name, the model shows as "car (model)". Without one, it falls
            // back to the bare model, so the model row is hidden only when that is empty too.
            if (modelByCar.Length > 0)
            {
                modelByCar = modelByCar + " (" + Utility.Instance.Model + ")";
            }
            else
            {
                modelByCar = Utility.Instance.Model;
            }
            string currentMapVersion = Utility.Instance.Version2YearQuarter(Utility.Instance.GetUsbMapVersion(null));
            label_map2_warrantyPeriodVal.Text = warrantyPeriod;
            label_map2_UUIDval.Text = Utility.Instance.UUID;
            label_map2_deviceIdVal.Text = Utility.Instance.DeviceId;
            label_map2_currentMapVal.Text = Utility.Instance.GetUsbMapVersion(null) + " (" + currentMapVersion + ")";
            label_map2_modelVal.Text = modelByCar;
            label_map2_modelVal.Visible = modelByCar.Length > 0;
            label_map2_model.Visible = modelByCar.Length > 0;

            Color color = Utility.Instance.GetTextColorByModel();
            label_map2_warrantyPeriodVal.ForeColor = color;
            label_map2_UUIDval.ForeColor = color;
            label_map2_deviceIdVal.ForeColor = color;
            label_map2_currentMapVal.ForeColor = color;
            label_map2_modelVal.ForeColor = color;

            // The tab captions are blanked because the labels on the picture boxes above serve as
            // the visible tab titles.
            tabControl_myMap.TabPages[0].Text = "";
            tabControl_myMap.TabPages[1].Text = "";

            if (Utility.Instance.AlignTextRightToLeft)
            {
                label_myMap_banner.RightToLeft = RightToLeft.Yes;
                label_myMapTab1.RightToLeft = RightToLeft.Yes;
                label_myMapTab2.RightToLeft = RightToLeft.Yes;
                button_myMap_refresh.RightToLeft = RightToLeft.Yes;
                button_myMap_download.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                label_myMap_banner.RightToLeft = RightToLeft.No;
                label_myMapTab1.RightToLeft = RightToLeft.No;
                label_myMapTab2.RightToLeft = RightToLeft.No;
                button_myMap_refresh.RightToLeft = RightToLeft.No;
                button_myMap_download.RightToLeft = RightToLeft.No;
            }

            showFreeMapListView();
            showNewMapListView();
        }

        /// <summary>
        /// Fills the status page from the SD card and warranty data. Next is enabled only for map
        /// states that have a following step.
        /// </summary>
        private void init_tabPage_mapStatus()
        {
            if (Utility.Instance.AlignTextRightToLeft)
            {
                checkPage_checkPanelGroup.RightToLeft = RightToLeft.Yes;
                checkPage_inforGroup.RightToLeft = RightToLeft.Yes;
                checkPage_warrantyGroup.RightToLeft = RightToLeft.Yes;
                checkPage_nextBtn.RightToLeft = RightToLeft.Yes;
            }
            checkPage_nextBtn.Text = Tr.Instance.text("TR_Next").Trim();
            checkPage_checkPanelGroup.Text = Tr.Instance.text("TR_MapStatus").Trim();
            checkPage_unknownSdLabel.Text = Tr.Instance.text("TR_UnknownSDCard").Trim();
            checkPage_noUpdateLabel.Text = Tr.Instance.text("TR_NoNeedUpgrade").Trim();
            checkPage_mapUpdateLabel.Text = Tr.Instance.text("TR_MapOutOfDate").Trim();
            checkPage_keyUpdateLabel.Text = Tr.Instance.text("TR_KeyExpired").Trim();
            checkPage_warrantyGroup.Text = Tr.Instance.text("TR_WarrantyPeriod").Trim();

            string banner = Application.StartupPath + @"\Images\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(banner))
            {
                if (pb_checkBanner.Image != null)
                    pb_checkBanner.Image.Dispose();
                pb_checkBanner.Image = Image.FromFile(banner);
            }

            checkPage_textBoxModel.Text = m_sd.getModel();
            checkPage_textBoxDeviceID.Text = m_sd.getDeviceId();
            checkPage_textBoxWarranty.Text = Device_Info.Warranty.Period;

            Color color = Utility.Instance.GetTextColorByModel();
            checkPage_textBoxModel.ForeColor = color;
            checkPage_textBoxDeviceID.ForeColor = color;
            checkPage_textBoxWarranty.ForeColor = color;

            setButtonEnable(checkPage_nextBtn, false);
            // Only the backed-up, updated-without-car-info and needs-activation states enable
            // Next. Every other state leaves it disabled.
            switch (m_sd.MapState)
            {
                case SD.MAP_STATE.BACKUPED_BEFORE_UPDATE:
                case SD.MAP_STATE.UPDATED_MODEL_NOT_CARINFO:
                case SD.MAP_STATE.NEED_ACTIVATE:
                    setButtonEnable(checkPage_nextBtn, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Prepares the secret-code page: the banner tip, the code fields and the visibility of the
        /// buy-online button.
        /// </summary>
        private void init_tabPage_sc()
        {
            string banner = Application.StartupPath + @"\Images\" + Utility.Instance.GetBannerByModel();
            if (File.Exists(banner))
            {
                if (pb_keyBanner.Image != null)
                    pb_keyBanner.Image.Dispose();
                pb_keyBanner.Image = Image.FromFile(banner);
            }
            label_keyBanner.Parent = pb_keyBanner;
            label_keyBanner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_keyBanner.BackColor = Color.Transparent;
            label_keyBanner.Location = new Point(20, 20);
            pb_keyBanner.Controls.Add(label_keyBanner);

            if (Utility.Instance.AlignTextRightToLeft)
            {
                label_keyBanner.RightToLeft = RightToLeft.Yes;
                btn_buyOnline.RightToLeft = RightToLeft.Yes;
                keyPage_getKeyBtn.RightToLeft = RightToLeft.Yes;
                keyPage_SCIDGroup.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                label_keyBanner.RightToLeft = RightToLeft.No;
            }

            // In this mode, the fourth and fifth code boxes and the Pot3 and Pot4 boxes are
            // hidden, so fewer fields are shown.
            if (m_extScMode)
            {
                keyPage_textBoxSC4.Visible = false;
                keyPage_textBoxSC5.Visible = false;
                keyPage_textBoxPot3.Visible = false;
                keyPage_textBoxPot4.Visible = false;
            }

            keyPage_textBoxSC1.TextAlign = HorizontalAlignment.Center;
            keyPage_textBoxSC2.TextAlign = HorizontalAlignment.Center;
            keyPage_textBoxSC3.TextAlign = HorizontalAlignment.Center;
            keyPage_textBoxSC4.TextAlign = HorizontalAlignment.Center;
            keyPage_textBoxSC5.TextAlign = HorizontalAlignment.Center;

            // For per-map models, the choice depends on the selected map's price. Otherwise, the
            // value set from Device_Info.Price.NT in welcomeStartThreadFunc is kept.
            if (Device_Info.Model_Info.Keep_History || Device_Info.Model_Info.Separated_Map_Download)
            {
                m_canBuyOnline = m_map.price > 0;
            }

            Color btnColor = Utility.Instance.GetButtonColorByModel(true);
            btn_buyOnline.BackColor = btnColor;
            keyPage_getKeyBtn.BackColor = btnColor;

            Color color = Utility.Instance.GetTextColorByModel();
            keyPage_textBoxSC1.ForeColor = color;
            keyPage_textBoxSC2.ForeColor = color;
            keyPage_textBoxSC3.ForeColor = color;
            keyPage_textBoxSC4.ForeColor = color;
            keyPage_textBoxSC5.ForeColor = color;
            keyPage_textBoxModel.ForeColor = color;
            keyPage_textBoxDeviceID.ForeColor = color;

            btn_buyOnline.Text = Tr.Instance.text("TR_BuyOnline");
            keyPage_SCIDGroup.Text = Tr.Instance.text("TR_InputSC");
            keyPage_secretCodeLabel.Text = Tr.Instance.text("TR_SecretCode");
            keyPage_getKeyBtn.Text = Tr.Instance.text("TR_Next");

            if (m_canBuyOnline)
            {
                label_keyBanner.Text = Tr.Instance.text("TR_KeyPageTip2").Trim();
                btn_buyOnline.Visible = true;
            }
            else
            {
                label_keyBanner.Text = Tr.Instance.text("TR_KeyPageTip1").Trim();
                // Without the buy-online button, the tip is widened to match the code group.
                label_keyBanner.Width = keyPage_SCIDGroup.Width;
                btn_buyOnline.Visible = false;
            }

            keyPage_textBoxDeviceID.Text = m_sd.getDeviceId();
            keyPage_textBoxModel.Text = m_sd.getModel();
        }

        /// <summary>
        /// Appends one record to recover.txt in the startup folder: a bracketed timestamp line, the
        /// model and device-id line, and then the given content. The file is created if it does not
        /// exist.
        /// </summary>
        public void writeRescue(string content)
        {
            string rescueFile = Application.StartupPath + @"\recover.txt";
            try
            {
                FileStream fs = new FileStream(rescueFile, FileMode.Append, FileAccess.Write);
                StreamWriter m_sw = new StreamWriter(fs);
                string nowTime;
                nowTime = nowTime = "[ " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " ]";
                m_sw.WriteLine(nowTime);
                m_sw.WriteLine("Device Information: model=" + m_sd.getModel() + ", device_id=" + m_sd.getDeviceId());
                m_sw.WriteLine(content);
                m_sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Any I/O error is shown in a message box instead of being thrown to the caller.
                MessageBox.Show("writeRescue(), " + ex.ToString());
            }
        }
    }
}
