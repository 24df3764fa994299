using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.Drawing;
using Microsoft.Win32;

namespace IxlaDex
{
    /// <summary>
    /// 工具的實用類別
    /// </summary>
    public partial class Utility
    {
        #region Singleton
        private static volatile Utility m_singletonUtility = null;
        private static Mutex ms_threadMutex = new Mutex();

        #region Utility工具實例，線程安全
        /// <summary>
        /// Utility工具實例，線程安全
        /// </summary>
        public static Utility Instance
        {
            get
            {
                if (m_singletonUtility == null)
                {
                    //加锁 
                    ms_threadMutex.WaitOne();
                    m_singletonUtility = new Utility();
                    ms_threadMutex.ReleaseMutex();
                }
                return m_singletonUtility;
            }
        }
        #endregion

        #endregion

        Form1 m_mainForm;
        bool m_ready;

        private Utility()
        {
            m_ready = false;
        }

        /// <summary>
        /// 系統是否就緒
        /// </summary>
        public bool SysReady
        {
            get { return m_ready; }
            set { m_ready = value; }
        }

        /// <summary>
        /// 主視窗
        /// </summary>
        public Form1 MainForm
        {
            get { return m_mainForm; }
            set { m_mainForm = value; }
        }

        #region SD的磁碟代號
        private string m_extDrive = String.Empty;

        /// <summary>
        /// SD的磁碟代號
        /// </summary>
        public string ExtDrive
        {
            get { return m_extDrive; }
            set 
            {
                resetVariables();
                m_extDrive = value; 
            }
        }
        #endregion


        bool m_rightToLeft = false;

        /// <summary>
        /// 預留給阿拉伯語系資訊，文字從右至左
        /// </summary>
        public bool AlignTextRightToLeft
        {
            get { return m_rightToLeft; }
            set { m_rightToLeft = value; }
        }

        string m_usbModel = String.Empty;

        #region SD的車種代號
        /// <summary>
        /// SD的車種代號
        /// </summary>
        public string Model
        {
            get { return getUsbModel(); }
            set { m_usbModel = value; }
        }
        #endregion

        #region SD的機身編號
        string m_usbDeviceId = String.Empty;

        /// <summary>
        /// 機身編號
        /// </summary>
        public string DeviceId
        {
            get { return getUsbDeviceId(); }
            set { m_usbDeviceId = value; }
        }
        #endregion

        string m_usbUUID = String.Empty;

        #region SD的車機UUID
        /// <summary>
        /// relay the car's uuid
        /// </summary>
        public string UUID
        {
            get
            { return getUsbUUID(); }
        }
        #endregion


        bool m_removable = false;
        /// <summary>
        /// SD是否為可插拔式，例如SDHC和USB，首次讀取時，會參採車子的pinfo.txt
        /// </summary>
        public bool Removable
        {
            get { return m_removable; }
            set { m_removable = value; }
        }

        string m_usbFud = String.Empty;

        string m_carinfoPath = String.Empty;

        /// <summary>
        /// 立道達的服飾(舊)根目錄
        /// </summary>
        public string CarInfoPath
        {
            get { return m_carinfoPath; }
            set { m_carinfoPath = value; }
        }



        string m_jaltevelHeader = String.Empty;

        /// <summary>
        /// 立道達的服飾(新)根目錄
        /// </summary>
        public string JaltevelHeader
        {
            get { return m_jaltevelHeader; }
            set { m_jaltevelHeader = value; }
        }


        string m_jaltevelHeaderOfServer = String.Empty;
        /// <summary>
        /// 立道達的服飾(新)根目錄，碓保從web下載地圖時，多份地圖可以存放在不同的目錄
        /// </summary>
        public string JaltevelHeaderOfServer
        {
            get { return m_jaltevelHeaderOfServer; }
            set { m_jaltevelHeaderOfServer = value; }
        }

        /// <summary>
        /// Usb Key File名稱，依據新的命名規則，fixture第8碼7、8需為0XX的數字，所以deviceid不合格，所以改採UUID
        /// </summary>
        /// <returns></returns>
        public string GetUsbKeyFile()
        {
            string keyfile = ExtDrive + CarInfoPath + "\\" + Instance.DeviceId + ".key";
            if (!File.Exists(keyfile))
            {
                keyfile = ExtDrive + CarInfoPath + "\\" + Instance.getUsbUUID() + ".key";
            }
            else
            {
                long filesize = (new FileInfo(keyfile)).Length;
                if (0 == filesize)
                {
                    keyfile = ExtDrive + CarInfoPath + "\\" + Instance.getUsbUUID() + ".key";
                }
            }

            if (Removable)
            {
                keyfile = ExtDrive + "\\" + JaltevelHeader + "\\Map\\" + Instance.DeviceId + ".key";
            }
            return keyfile;
        }

        #region 移除SD的參數
        private void resetVariables()
        {
            m_extDrive = String.Empty;
            m_usbModel = String.Empty;
            m_usbUUID = String.Empty;
            m_usbDeviceId = String.Empty;
            m_usbFud = String.Empty;
        }
        #endregion

        #region 當偵測到ExtSD磁碟代號被移除
        /// <summary>
        /// 當偵測到ExtSD磁碟代號被移除
        /// </summary>
        public void extSdRemove()
        {
            resetVariables();
        }
        #endregion

        #region 通過編碼的正確字串
        /// <summary>
        /// 通過編碼的正確字串
        /// </summary>
        /// <param name="did"></param>
        /// <returns></returns>
        public bool ValidateDeviceId(string did)
        {
            Byte[] chars = System.Text.Encoding.Default.GetBytes(did);

            int temp = 0;

            if (did.Length != 12) return false;

            for (int i = 0; i < 11; i++)
            {
                temp = temp + chars[i];
            }
            temp = temp % 26 + 65;

            if (chars[11] != temp)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 剖析xml檔案取得KeyFile
        /// <summary>
        /// 剖析xml檔案取得KeyFile，以網頁搜尋的為準
        /// </summary>
        /// <param name="xml_file">directory to file</param>
        /// <param name="key_file">file store first line</param>
        /// <returns>如果有多筆資料，依本次mapversion為優先</returns>
        public int ParseKey(string xml_file, string key_file)
        {
            int errorcode = 0;
            StreamReader sr = new StreamReader(xml_file);
            string keys = "";

            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                char[] tokens = { '<', '>', '=', '"' };
                string[] toks = line.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
                if (toks.Length > 2)
                {
                    if (toks[0].Equals("ret_code ret_message"))
                    {
                        if (toks[1].Equals("successful"))
                        {
                            continue;
                        }
                        else
                        {
                            errorcode = Convert.ToInt32(toks[2]);
                            Log.Instance().writeLog("Get key error=>" + line, Log_Status.Fail);
                            System.Windows.Forms.MessageBox.Show("Get key error=>" + line + Environment.NewLine + "Please contact support team", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                    }
                    else if (toks[0].Equals("license_key map_code"))
                    {
                        errorcode++;
                        keys += toks[1] + "+" + toks[2] + Environment.NewLine;
                    }
                }
            }

            if (errorcode > 0)
            {
                StreamWriter sw = new StreamWriter(key_file);
                sw.WriteLine(keys);
                sw.Close();
            }
            sr.Close();
            return errorcode;
        }
        #endregion

        #region 取得主要的網站
        /// <summary>
        /// 取得主要的網站
        /// </summary>
        /// <returns></returns>
        public string GetMasterServer()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\System.ini");

            string server = ini.IniReadValue("SERVER", "master_server").Trim();

            if (server.Length == 0)
            {
                server = "https://www.updates.example";
            }

            return server;
        }
        #endregion

        #region 取得次要的網站
        /// <summary>
        /// 取得次要的網站
        /// </summary>
        /// <returns></returns>
        public string GetSlaveServer()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\System.ini");

            string server = ini.IniReadValue("SERVER", "backup_server").Trim();

            if (server.Length == 0)
            {
                server = "http://www.updates.example";
            }


            return server;
        }
        #endregion

        #region 取得軟體安裝包相關的網站
        /// <summary>
        /// 取得軟體安裝包相關的網站
        /// </summary>
        /// <param name="server">主要或次要網址</param>
        /// <returns></returns>
        public string GetPkgServer(string server)
        {
            return "http://maptool.example/packagelst";
        }
        #endregion

        #region 取得工具相關的網站
        /// <summary>
        /// 取得工具相關的網站
        /// </summary>
        /// <param name="server">主要或次要網址</param>
        /// <returns></returns>
        public string GetToolServer(string server)
        {
            string url = "http://maptool.example/fixture/";
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string _loc = ini.IniReadValue("SYSTEM", "tool_location").Trim();
            url += _loc;
            if (_loc.Length == 0)
            {
                Log.Instance().writeLog("Lack of SYSTEM:tool_location in Config.ini", Log_Status.Fail);
                MsgDialog md = new MsgDialog("Error", "Lack of SYSTEM:tool_location in Config.ini", MsgType.ERROR);
                if (m_mainForm != null)
                {
                    md.Owner = m_mainForm;
                }
                md.ShowDialog();

                url = "";
            }

            if (url.Length > 0)
            {
                IniFile auto = new IniFile(Application.StartupPath + "\\Config\\Auto_Update.ini");
                auto.IniWriteValue("SYSTEM", "tool_server", url);
                auto.IniWriteValue("SYSTEM", "#auto-gen from tool_location of Config.ini", "");
            }

            return url;
        }
        #endregion

        #region 取得網購的網站
        /// <summary>
        /// 取得網購的網站
        /// </summary>
        /// <returns></returns>
        public string getBuyOnlineUserManual()
        {
            return "";
        }
        #endregion

        #region 地圖大小不敷的中文購物連結
        public string getVideoLink()
        {
            string link = "";
            return link;
        }
        #endregion

        #region 取得軟體中必要的設定
        /// <summary>
        /// 取得軟體中必要的設定PACKAGE_ROOT
        /// </summary>
        /// <returns></returns>
        public string GetConfigPackageRoot()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\System.ini");

            return ini.IniReadValue("PACKAGE", "root").Trim() + "\\";
        }
        /// <summary>
        /// 取得軟體中必要的設定BackupPath
        /// </summary>
        /// <returns></returns>
        public string GetConfigSdBackupPath()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            string path = ini.IniReadValue("WINCE_SD", "backup_sd").Trim();
            if (path.Length > 0)
            {
                path = path + "\\";
            }
            else
            {
                path = "c:\\sd_backup\\";
            }
            return path;
        }
        /// <summary>
        /// 取得軟體中必要的設定主程式app_name
        /// </summary>
        /// <returns></returns>
        public string GetConfigAppName()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "app_name").Trim();
        }
        /// <summary>
        /// 取得ICON檔
        /// </summary>
        /// <returns></returns>
        public string getToolIconFile()
        {
            string keyfile = Application.StartupPath + "\\Images\\PAPAYA.ico";
            if (Instance.GetConfigAppName().Equals("MapUpdater3"))
            {
                keyfile = Application.StartupPath + "\\Images\\MapUpdater3.ico";
            }
            if (Instance.GetConfigAppName().Equals("SelmedorUpdater"))
            {
                keyfile = Application.StartupPath + "\\Images\\selmedor.ico";
            }
            if (Instance.GetConfigAppName().Equals("ValnezaUpdater"))
            {
                keyfile = Application.StartupPath + "\\Images\\valneza.ico";
            }
            if (Instance.GetConfigAppName().Equals("ValrovanUrxUpdater"))
            {
                keyfile = Application.StartupPath + "\\Images\\valrovan.ico";
            }
            return keyfile;
        }
        /// <summary>
        /// 取得Header Name
        /// </summary>
        /// <returns></returns>
        public string GetConfigMapOnSdHeaderName()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("MAP_ON_SD", "Headers").Trim();
        }
        /// <summary>
        /// 取得Banner的Image
        /// </summary>
        /// <returns></returns>
        public string GetWelcomeBanner()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("BANNER", "welcome_banner").Trim();
        }
        /// <summary>
        /// A1234-XYZ-C的Banner
        /// </summary>
        /// <returns></returns>
        public string GetBannerByModel()
        {
            string model = GetDisplayModel();
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string banner = ini.IniReadValue("BANNER", model).Trim();
            if (banner.Length == 0 && model.Length > 2)
            {
                string subhead = model.Substring(0, 2) + "*";
                banner = ini.IniReadValue("BANNER", subhead).Trim();
            }
            if (banner.Length == 0)
            {
                banner = ini.IniReadValue("BANNER", "default").Trim();
            }
            return banner;

        }
        /// <summary>
        /// 取得Banner Text 顏色
        /// </summary>
        /// <returns></returns>
        public Color GetBannerTextColorByModel()
        {
            string model = GetDisplayModel();
            Color c = Color.White;
            string banner = GetBannerByModel();
            if (banner.Length > 0)
            {
                IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
                string textcolor = ini.IniReadValue("BANNER_TEXT_COLOR", banner).Trim();
                string[] colors = textcolor.Split(new char[] { ',' });
                try
                {
                    if (colors.Length == 3)
                    {
                        int R = int.Parse(colors[0]);
                        int G = int.Parse(colors[1]);
                        int B = int.Parse(colors[2]);
                        c = Color.FromArgb(R, G, B);
                    }
                }
                catch (Exception)
                {
                }
            }
            return c;
        }
        /// <summary>
        /// 取得Button 顏色
        /// </summary>
        /// <param name="enable">True:要enable Flase:Disable</param>
        /// <returns>color</returns>
        public Color GetButtonColorByModel(bool enable = true)
        {
            string banner = GetDisplayModel();
            Color c = Color.FromArgb(25, 70, 155);
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string buttonconfig = ini.IniReadValue("BUTTON_COLOR", banner).Trim();
            if (buttonconfig.Length == 0 && banner.Length > 2)
            {
                string subhead = banner.Substring(0, 2) + "*";
                buttonconfig = ini.IniReadValue("BUTTON_COLOR", subhead).Trim();
            }
            if (buttonconfig.Length == 0)
            {
                buttonconfig = ini.IniReadValue("BUTTON_COLOR", "default").Trim();
            }
            string[] bb = buttonconfig.Split(new char[] { '|' });
            if (bb.Length == 2)
            {
                string[] bcolor;
                if (enable)
                {
                    bcolor = bb[0].Split(new char[] { ',' });
                }
                else
                {
                    bcolor = bb[1].Split(new char[] { ',' });
                }
                try
                {
                    if (bcolor.Length == 3)
                    {
                        int R = int.Parse(bcolor[0]);
                        int G = int.Parse(bcolor[1]);
                        int B = int.Parse(bcolor[2]);
                        c = Color.FromArgb(R, G, B);
                    }
                }
                catch (Exception)
                {
                }
            }
            return c;
        }
        /// <summary>
        /// 依據Model來設定Text顏色
        /// </summary>
        /// <returns>color</returns>
        public Color GetTextColorByModel()
        {
            string banner = GetDisplayModel();
            Color c = Color.FromArgb(0, 0, 192);
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string bannerconfig = ini.IniReadValue("TEXT_COLOR", banner).Trim();
            if (bannerconfig.Length == 0 && banner.Length > 2)
            {
                string subhead = banner.Substring(0, 2) + "*";
                bannerconfig = ini.IniReadValue("TEXT_COLOR", subhead).Trim();
            }
            if (bannerconfig.Length == 0)
            {
                bannerconfig = ini.IniReadValue("TEXT_COLOR", "default").Trim();
            }
            try
            {
                string[] bannercolor = bannerconfig.Split(new char[] { ',' });
                if (bannercolor.Length == 3)
                {
                    int R = int.Parse(bannercolor[0]);
                    int G = int.Parse(bannercolor[1]);
                    int B = int.Parse(bannercolor[2]);
                    c = Color.FromArgb(R, G, B);
                }
            }
            catch (Exception)
            {
            }
            return c;
        }
        /// <summary>
        /// 依據Model來設定被選取的顏色
        /// </summary>
        /// <returns>color</returns>
        public Color GetSelectedColorByModel()
        {
            string banner = GetDisplayModel();
            Color c = Color.FromArgb(2, 3, 255);
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string bannerconfig = ini.IniReadValue("HIGHLIGHT_COLOR", banner).Trim();
            if (bannerconfig.Length == 0 && banner.Length > 2)
            {
                string subhead = banner.Substring(0, 2) + "*";
                bannerconfig = ini.IniReadValue("HIGHLIGHT_COLOR", subhead).Trim();
            }

            string[] bannercolor = bannerconfig.Split(new char[] { ',' });
            try
            {
                if (bannercolor.Length == 3)
                {
                    int R = int.Parse(bannercolor[0]);
                    int G = int.Parse(bannercolor[1]);
                    int B = int.Parse(bannercolor[2]);
                    c = Color.FromArgb(R, G, B);
                }
            }
            catch (Exception)
            {
            }
            return c;
        }
        /// <summary>
        /// 取得Model 2 Car
        /// </summary>
        /// <returns></returns>
        public string GetConfigModelByCar()
        {
            string model = GetDisplayModel();
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("MODEL2CAR", model).Trim();
        }
        /// <summary>
        /// 取得額外顯示的字串
        /// </summary>
        /// <returns></returns>
        public string GetConfigAppExtraLabel()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "extra_label").Trim();
        }
        /// <summary>
        /// 取得軟體中必要的設定工具版本
        /// </summary>
        /// <returns></returns>
        public string GetToolVersion()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\System.ini");

            return ini.IniReadValue("INFO", "tool_version").Trim();
        }
        /// <summary>
        /// 取得是否強制使用RAR軟體
        /// </summary>
        /// <returns></returns>
        public string GetConfigAlwaysRar()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "always_rar").Trim();
        }
        /// <summary>
        /// 取得軟體中必要的設定工具是否為Isuzu專屬
        /// </summary>
        /// <returns></returns>
        public Boolean GetConfigIsSelmedor()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            return ini.IniReadValue("SYSTEM", "selmedor").Trim().Equals("1");
        }
        /// <summary>
        /// 取得軟體中必要的設定工具是否為LuxgenUrx專屬
        /// </summary>
        /// <returns></returns>
        public Boolean GetConfigIsValrovan()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
            string islx = ini.IniReadValue("SYSTEM", "valrovan").Trim();
            return islx.Equals("1");
        }
        /// <summary>
        /// 取得軟體中必要的設定刪除下載的檔案
        /// </summary>
        /// <returns></returns>
        public string GetConfigDelDownload()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "del_download").Trim();
        }
        /// <summary>
        /// 取得軟體中必要的設定ActivationCodeInstall Only
        /// </summary>
        /// <returns></returns>
        public Boolean CanInstallLicenseOnly()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "install_license").Trim().Equals("1");
        }
        int m_keepHistoryMap = -1;
        /// <summary>
        /// 取得軟體中必要的設定保留歷史version
        /// </summary>
        /// <returns></returns>
        public Boolean GetKeepHistoryMapMode()
        {
            Boolean keep = false;

            if (m_keepHistoryMap < 0)
            {       // Instance just created, need to evaluate the flag
                IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");
                string phm = ini.IniReadValue("SYSTEM", "keep_history_map").Trim();

                // Expect value either 0 (and only 0) when to erase history, or any other when
                // to keep history versions.
                keep = !phm.Equals("0");

                if (keep)
                {
                    m_keepHistoryMap = 1; // Flag 1: keep
                }
                else
                {
                    m_keepHistoryMap = 0; // Flag 0: erase
                }
            }

            return (1 == m_keepHistoryMap); // Value computed and stored in singleton?
        }

        /// <summary>
        /// 取得軟體中必要的設定使用者需登入
        /// </summary>
        /// <returns></returns>
        public Boolean GetConfigNeedLogin()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            string nl = ini.IniReadValue("SYSTEM", "login").Trim();
            Boolean need = !nl.Equals("0");

            return need;
        }
        /// <summary>
        /// 取得軟體中必要的設定中斷續傳功能 ture or false
        /// </summary>
        /// <returns></returns>
        public string GetConfigResumeDownload()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("SYSTEM", "resume_download").Trim();
        }
        /// <summary>
        /// 取得軟體中必要的設定還原的檔案
        /// </summary>
        /// <returns></returns>
        public string GetConfigRestoreFolders()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("WINCE_SD", "restore_folders").Trim();
        }
        /// <summary>
        /// 取得是否備份整張SD卡的設定
        /// </summary>
        /// <returns></returns>
        public Boolean GetConfigFullSdBackup()
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            return ini.IniReadValue("WINCE_SD", "full_sd_backup").Trim().Equals("1");
        }
        #endregion

        #region 判斷是否為文數字
        /// <summary>
        /// 判斷是否為文數字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsAlphaNumeric(string str)
        {
            Regex chk = new Regex("^[A-Fa-f0-9]+$");

            if (!chk.IsMatch(str))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 判斷檢查email格式是否正確
        /// <summary>
        /// 判斷檢查email格式是否正確
        /// </summary>
        /// <param name="mail"></param>
        /// <returns></returns>
        public bool checkMailFormat(string mail)
        {
            string strRegex = @"^(([^<>()[\]\\.,;:\s@\""]+"
              + @"(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@"
              + @"((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"
              + @"\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+"
              + @"[a-zA-Z]{2,}))$";
            Regex re = new Regex(strRegex);
            if (!re.IsMatch(mail))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 判斷KEY拷貝是否正確
        /// <summary>
        /// 判斷KEY拷貝是否正確
        /// </summary>
        /// <param name="keyFile">KEY</param>
        /// <param name="packageLst">歸檔</param>
        /// <returns></returns>
        public bool CheckKeyValid(string keyFile, string packageLst)
        {
            bool ret = false;
            List<string> package = new List<string>();
            int i = 0;
            try
            {
                StreamReader sr = new StreamReader(packageLst);
                i = 0;
                while (!sr.EndOfStream)
                {
                    string mylicense = sr.ReadLine();
                    if (i++ == 0)
                    {
                        package.Add(mylicense);
                        continue;
                    }
                    string[] toks = mylicense.Split(new char[] { '+' });
                    if (toks.Length > 1)
                    {
                        package.Add(toks[0]);
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("CheckKeyValid(1)" + e.Message);
            }
            List<string> keyInfo = new List<string>();
            try
            {
                StreamReader sr = new StreamReader(keyFile);
                while (!sr.EndOfStream)
                {
                    string mylicense = sr.ReadLine();

                    string[] toks = mylicense.Split(new char[] { '+' });
                    if (toks.Length > 1)
                    {
                        keyInfo.Add(toks[0]);
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("CheckKeyValid(2)" + e.Message);
            }
            i = 0;
            foreach (string p in package)
            {
                if (i++ == 0)
                {
                    continue;
                }
                ret = false;
                foreach (string k in keyInfo)
                {
                    if (p.Equals(k))
                    {
                        ret = true;
                        break;
                    }
                }
                if (!ret)
                {
                    break;
                }
            }
            return ret;
        }
        #endregion

        #region 從Key封存檔中把下載的地區移除，由於新版的地圖web.lst已經把彰化和北部的車分開，所以以下函數只會影響已經買過高雄的車的機器
        /// <summary>
        /// 從Key封存檔中把下載的地區移除
        /// </summary>
        /// <param name="keyFile">Key</param>
        /// <param name="packageLst">歸檔</param>
        /// <returns></returns>
        public bool ReduceKeyTo1H(string keyFile, string packageLst)
        {
            bool ret = true;
            List<string> web = new List<string>();
            try
            {
                StreamReader sr = new StreamReader(packageLst);
                while (!sr.EndOfStream)
                {
                    string region = sr.ReadLine();
                    web.Add(region);
                }
                sr.Close();
            }
            catch (Exception)
            {
                return false;
            }
            List<string> key = new List<string>();
            try
            {
                StreamReader sr = new StreamReader(keyFile);
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    key.Add(line);
                }
                sr.Close();
            }
            catch (Exception)
            {
                return false;
            }
            try
            {//新的kay是遞減修改的
                FileStream fs = new FileStream(keyFile, FileMode.Truncate, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.ASCII);
                foreach (string k in key)
                {
                    if (k.IndexOf('@') > 0)
                    {
                        string[] toks = k.Split(new char[] { '+' });
                        bool find = false;
                        if (toks.Length == 2)
                        {
                            foreach (string l in web)
                            {
                                if (l.StartsWith(toks[0]))
                                {
                                    find = true;
                                    break;
                                }
                            }
                        }
                        if (find)
                        {
                            sw.WriteLine(k);
                        }
                    }
                    else
                    {
                        sw.WriteLine(k);
                    }
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 地圖需要更新
        /// <summary>
        /// 判斷檢查地圖是否需要下載
        /// </summary>
        /// <param name="sdPkg"></param>
        /// <param name="webPkg"></param>
        /// <returns>return false when different , true when same</returns>
        public bool IsMapOutOfDate(string sdPkg, string webPkg)
        {
            string sdver = "";
            string webpk = "";
            //////////////////////判斷檢查地圖是否需要下載
            StreamReader pkg = null;
            try
            {
                pkg = new StreamReader(sdPkg);
                sdver = pkg.ReadLine();
                pkg.Close();
                pkg = new StreamReader(webPkg);
                webpk = pkg.ReadLine();
                pkg.Close();
            }
            catch (Exception)
            {
            }

            return string.Equals(sdver, webpk);
        }
        #endregion

        #region 取得隨機變換的Seed
        /// <summary>
        /// 取得隨機變換的Seed
        /// </summary>
        /// <param name="device_id">機器編號</param>
        /// <param name="type">產生方式</param>
        /// <returns></returns>
        public string getSeed(string device_id, string type)
        {
            string key = "";
            char[] list = device_id.ToCharArray();
            int value = 0;//this determine dynamical length
            int i = 0;

            for (i = 0; i < device_id.Length; i++)
            {
                value = value + list[i];
            }
            value = value % 7 + 3;//random 3-9
            string seed = "";
            string up = "";
            //dynamical part
            if (device_id.Length > 7)
            {
                if (type.Equals("9"))
                {
                    up = list[1].ToString() + list[3].ToString() + list[5].ToString() + list[7].ToString();
                }
                else if (type.Equals("A"))
                {
                    up = list[2].ToString() + list[4].ToString() + list[6].ToString() + list[8].ToString();
                }
                else if (type.Equals("B"))
                {
                    up = list[1].ToString() + list[4].ToString() + list[5].ToString() + list[8].ToString();
                }
            }
            seed = device_id + value.ToString() + up;
            try
            {
                //substring
                string by = GetDigest(seed);
                char[] temp = by.ToCharArray();
                string down = "";
                for (int m = 0; m < (value * 2); m++)
                {
                    down = down + temp[m].ToString();
                }
                key = up + down;
            }
            catch (Exception)
            {
            }
            return key;
        }
        #endregion

        #region 產生MD5字串
        /// <summary>
        /// 產生MD5字串，PAPAYA使用這類字串做為資料的核對。
        /// </summary>
        /// <param name="map_code"></param>
        /// <param name="device_id"></param>
        /// <returns></returns>
        public string GetMapDigest(string map_code, string device_id)
        {
            string digest = "";
            try
            {
                string tmp = null;
                string me = device_id.Substring(9, 1);

                if (me.CompareTo("6") == 0)
                {
                    tmp = "SIX_STAR";
                }
                else if (me.CompareTo("7") == 0)
                {
                    tmp = "SEVEN_STAR";
                }
                else if (me.CompareTo("8") == 0)
                {
                    tmp = "EIGHT_STAR";
                }
                else if (me.CompareTo("9") == 0)
                {
                    tmp = getSeed(device_id, "9");
                }
                else if (me.CompareTo("A") == 0)
                {
                    tmp = getSeed(device_id, "A");
                }
                else if (me.CompareTo("B") == 0)
                {
                    tmp = getSeed(device_id, "B");
                }
                else
                {
                    tmp = "LITTLE_STAR";
                }
                string hash = "";
                hash = map_code + device_id + tmp;
                digest = GetDigest(hash);
                hash = digest + device_id;
                digest = GetDigest(hash);

                return digest.Substring(0, 16);
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetMapDigest()" + ex.Message);
            }
            return digest;
        }
        #endregion

        #region 1013核對碼
        /// <summary>
        /// 產生1013核對碼
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        public string checkSum1013(string sc)
        {
            string digest = "";
            try
            {
                string hash = "";
                hash = sc + "1013" + sc;
                digest = GetDigest(hash);
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetMapDigest()" + ex.Message);
            }
            return digest.Substring(0, 16);
        }
        #endregion

        #region MD5計算的機碼
        public string MD5(string sc)
        {
            string digest = "";
            try
            {
                digest = GetDigest(sc);
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetMapDigest()" + ex.Message);
            }
            return digest.Substring(0, 32);
        }
        #endregion

        #region 取得MD5編碼
        private static string GetDigest(string input)
        {
            return CreateMD5(input);
        }

        private static string CreateMD5(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
        #endregion

        #region 把Navteq經銷的軟體名稱轉化為HERE
        /// <summary>
        /// 把Navteq經銷的軟體名稱轉化為HERE
        /// </summary>
        /// <param name="mapVersion"></param>
        /// <returns></returns>
        public static string Navteq2Here(string mapVersion)
        {
            string p = mapVersion.Replace("NAVTEQ", "HERE");
            p = p.Replace("TA", "TomTom");
            return p;
        }
        /// <summary>
        /// 從HERE轉化NAVTEQ軟體名稱
        /// </summary>
        /// <param name="mapVersion"></param>
        /// <returns></returns>
        public static string Here2Navteq(string mapVersion)
        {
            string p = mapVersion.Replace("HERE", "NAVTEQ");
            p = p.Replace("TomTom", "TA");
            return p;
        }
        #endregion

        #region Activation Code使用此碼
        /// <summary>
        /// Activation Code使用此碼
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean ActivationCodeModels(string model)
        {

            IniFile ini = new IniFile(Application.StartupPath + "\\Config\\Config.ini");

            string cmds = ini.IniReadValue("ACTIVATION_CODE", "models").Trim();
            return (cmds.IndexOf(model) >= 0);
        }
        #endregion

        #region 從軟體清單中取出model
        /// <summary>
        /// 從軟體清單中取出model
        /// </summary>
        /// <param name="pkgFileName"></param>
        /// <returns></returns>
        public string GetModelFromPkg(string pkgFileName)
        {
            string modelName = "";
            try
            {
                StreamReader sr = new StreamReader(pkgFileName);
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    char[] tokens = { ',' };
                    string[] toks = line.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
                    if (3 != toks.Length)//make sure if it's new format
                    {
                        break;
                    }
                    modelName = toks[0];
                    m_usbModel = modelName;
                    break;
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            return modelName;
        }
        #endregion

        #region 地圖版本(SouthA-Navteq006-Gen6.1.2.0-1605D),先從.key Header取得Region和Map Version
        /// <summary>
        /// 地圖版本(SouthA-Navteq006-Gen6.1.2.0-1605D),先從.key Header取得Region和Map Version
        /// </summary>
        /// <param name="pkg">Package</param>
        /// <returns></returns>
        public string GetUsbMapVersion(string pkg = null)
        {
            string mapName = "";
            try
            {
                string filename = ExtDrive + CarInfoPath + "\\package.lst";
                if (Removable)
                {
                    filename = ExtDrive + "\\" + JaltevelHeader + "\\package.lst";
                }
                if (pkg != null)
                {
                    filename = pkg;
                }
                StreamReader keylog = new StreamReader(filename);
                while (!keylog.EndOfStream)
                {
                    string line = keylog.ReadLine();
                    char[] tokens = { ',' };
                    string[] toks = line.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
                    if (3 != toks.Length)//make sure if it's new format
                    {
                        break;
                    }
                    mapName = toks[2];
                    break;
                }
                keylog.Close();
            }
            catch (Exception)
            {
            }
            mapName = Navteq2Here(mapName);
            return mapName;
        }
        #endregion

        #region SetCookie
        /// <summary>
        /// SetCookie
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        public void SetCookie(string name, string value)
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\" + m_cookie);
            ini.IniWriteValue("COOKIE", name, value);
        }
        #endregion

        #region GetCookie
        string m_cookie = ".mycookie";
        /// <summary>
        /// GetCookie
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns></returns>
        public string GetCookie(string name)
        {
            IniFile ini = new IniFile(Application.StartupPath + "\\" + m_cookie);
            return ini.IniReadValue("COOKIE", name);
        }
        #endregion

        #region 把motrex的UUID轉換為motrex的DeviceID
        /// <summary>
        /// 把motrex的UUID轉換為motrex的DeviceID，機身號碼採用*R@R**的隨機數，@=UUID，*=UUID轉換成ASCII的Modular
        /// </summary>
        /// <param name="uuid">UUID</param>
        /// <returns></returns>
        public string quareriaUuid2DeviceId(string uuid)
        {
            int mod = 9;
            string macid = uuid.Substring(8, 8);
            string str = 'R' + macid + mod + 'R';
            Byte[] chars = System.Text.Encoding.Default.GetBytes(str);

            int temp = 0;
            for (int i = 0; i < 11; i++)
            {
                temp = temp + chars[i];
            }
            temp = temp % 26 + 65;
            str += (char)temp;
            return str;
        }
        #endregion

        #region SD/USB key中拿取FUD
        /// <summary>
        /// SD/USB key中拿取FUD
        /// </summary>
        /// <returns></returns>
        public string GetUsbFud()
        {
            if (m_usbFud.Length > 0)
            {
                return m_usbFud;
            }
            string UnitId = "";
            string chipId = "";
            string Fud = "";
            try
            {
                string filename = ExtDrive + CarInfoPath + "\\f.d";
                if (Removable)
                {
                    filename = ExtDrive + "\\" + JaltevelHeader + "\\User\\f.d";
                }
                StreamReader sr = new StreamReader(filename);
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine().Trim();
                    int a = line.IndexOf('@');
                    int b = line.IndexOf('+');
                    Fud = "abc";
                    if (a <= 0 || b <= 0)
                    {
                        break;
                    }
                    UnitId = line.Substring(0, a);
                    chipId = line.Substring(a + 1, b - a - 1);
                    Fud = line.Substring(b + 1);
                    break;
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            if (Fud.Length > 0)
            {
                string _data = UnitId + "FUD" + chipId;
                string _data2 = Instance.MD5(_data);
                if (Fud.Equals(_data2))
                {
                    m_usbFud = UnitId;
                }
                else
                {
                    MessageBox.Show("FUD format is incorrect !");
                }
            }
            return m_usbFud;
        }
        #endregion

        #region 到目前為止，遇到的相容性
        bool m_removableAndroid5 = false;
        /// <summary>
        /// 2.android5 的時期，內建C和外接SD，此時會有一些操作，直接用android做成android的檔案格式，導致此時WinCE裝置會偵測不到
        /// </summary>
        public bool RemovableAndroid5
        {
            get { return m_removableAndroid5; }
            set { m_removableAndroid5 = value; }
        }
        #endregion

        /// <summary>
        /// 顯示的機種
        /// </summary>
        /// <returns></returns>
        public string GetDisplayModel()
        {
            if (m_displayModel.Length > 0)
            {
                return m_displayModel;
            }
            string model = getModelFromKey();
            if (model.Length > 0)
            {
                m_displayModel = model;
            }
            else
            {
                m_displayModel = getUsbModel();
            }
            if (m_displayModel.Equals("K-ME-PROJ008"))
            {
                m_displayModel = "K-ME-UM";
            }
            return m_displayModel;
        }

        #region 使用Key內的Model取代pinfo.txt
        string m_displayModel = "";
        #endregion

        #region 由.key檔案中取得Model名稱
        private string getUsbModel()
        {
            if (m_usbModel.Length > 0)
            {
                return m_usbModel;
            }
            string uuid = "";
            string deviceid = "";
            GetDeviceInfo(ref m_usbModel, ref uuid, ref deviceid);
            return m_usbModel;
        }
        #endregion

        #region 取得UUID
        private string getUsbUUID()
        {
            if (m_usbUUID.Length > 0)
            {
                return m_usbUUID;
            }
            string model = "";
            string deviceid = "";
            GetDeviceInfo(ref model, ref m_usbUUID, ref deviceid);
            return m_usbUUID;
        }
        #endregion

        #region 取得DeviceId
        private string getUsbDeviceId()
        {
            if (m_usbDeviceId.Length > 0)
            {
                return m_usbDeviceId;
            }
            string model = "";
            string uuid = "";
            GetDeviceInfo(ref model, ref uuid, ref m_usbDeviceId);
            return m_usbDeviceId;
        }
        #endregion

        #region 取得Key中的model
        private string getModelFromKey()
        {
            string modelName = "";
            try
            {
                string filename = GetUsbKeyFile();

                StreamReader keylog = new StreamReader(filename);
                while (!keylog.EndOfStream)
                {
                    string line = keylog.ReadLine();
                    if (line.IndexOf("Model.") == 0)
                    {
                        int index = line.IndexOf("+");
                        modelName = line.Substring(6, index - 6);
                        break;
                    }
                }
                keylog.Close();
            }
            catch (Exception)
            {
            }
            return modelName;
        }
        #endregion

        #region 取得Car Info
        public bool GetDeviceInfo(ref string model, ref string uuid, ref string deviceId)
        {
            bool ret = true;

            try
            {
                string pinfo = ExtDrive + CarInfoPath + "\\pinfo.txt";
                if (Removable)
                {
                    pinfo = ExtDrive + "\\" + JaltevelHeader + "\\pinfo.txt";
                }
                StreamReader sr = new StreamReader(pinfo);
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    char[] tokens = { '=' };
                    string[] toks = line.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
                    if (2 == toks.Length)
                    {
                        if (toks[0].Equals("Model"))
                        {
                            model = toks[1];
                        }
                        if (toks[0].Equals("DeviceID"))
                        {
                            deviceId = toks[1];
                        }
                        if (toks[0].Equals("UUID"))
                        {
                            uuid = toks[1];
                        }
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
                ret = false;
            }
            if (uuid.Length == 0)
            {
                //for old quareria
                uuid = model + "@" + deviceId;
            }
            return ret;
        }
        #endregion

        #region DirSize
        public long DirSize(DirectoryInfo dir)
        {
            try
            {
                return dir.GetFiles().Sum(fi => fi.Length) +
                                   dir.GetDirectories().Sum(di => DirSize(di));
            }
            catch (Exception)
            {
                return 0;
            }

        }
        #endregion

        #region writeFile
        public bool writeFile(string file, string data)
        {
            bool result = true;
            try
            {
                StreamWriter wr = new StreamWriter(file);
                wr.WriteLine(data);
                wr.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region V2YQ
        /// <summary>
        /// 地圖版本 tt.11.2.8567 to 2021Q1
        /// </summary>
        /// <param name="version">version</param>
        /// <returns></returns>
        public string Version2YearQuarter(string version)
        {
            string ret = version;
            string[] vers = version.Split('.');
            if (vers.Length == 2)
            {
                string year = vers[1].Substring(2, 2);
                string season = vers[1].Substring(4, 1);
                ret = "20" + (int.Parse(year) + 8).ToString() + "Q" + season;
            }
            return ret;
        }
        #endregion

        #region 刪除資料夾
        /// <summary>
        /// 刪除資料夾
        /// </summary>
        /// <param name="dir">資料夾路徑</param>
        public void delFolder(string dir)
        {
            if (Directory.Exists(dir))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (IOException)
                {
                    Thread.Sleep(0);
                    Directory.Delete(dir, true);
                }
            }
        }
        #endregion

        #region 合併
        /// <summary>
        /// 合併
        /// </summary>
        /// <param name="src">f.k的來源檔</param>
        /// <param name="dest">f.k的存放路徑</param>
        /// <returns></returns>
        public bool merge(string src, string dest)
        {
            Log.Instance().writeLog("merge: " + src + " => " + dest, Log_Status.Info);
            bool ret = true;
            List<string> keyset = new List<string>();
            try
            {
                if (File.Exists(dest))
                {
                    StreamReader ksr = new StreamReader(dest);
                    string keyset_str;
                    while ((keyset_str = ksr.ReadLine()) != null)
                    {
                        keyset.Add(keyset_str);
                    }
                    if (ksr != null)
                    {
                        ksr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Instance().writeLog("Exception: merge 1 " + e.Message, Log_Status.Info);
            }
            try
            {
                FileStream fs = new FileStream(dest, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.ASCII);

                StreamReader sr = new StreamReader(src);
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    bool found = false;
                    foreach (string item in keyset)
                    {
                        if (item.Equals(str))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        sw.WriteLine(str);
                        Log.Instance().writeLog("merge key: [" + str + "]", Log_Status.Info);
                    }
                }
                sw.Close();
                fs.Close();
                sr.Close();
            }
            catch (Exception e)
            {
                Log.Instance().writeLog("Exception: merge 2 " + e.Message, Log_Status.Info);
                ret = false;
            }
            keyset.Clear();
            return ret;
        }
        #endregion

        #region CleanifyBrowserPath

        /// <summary>
        /// CleanifyBrowserPath
        /// </summary>
        private string CleanifyBrowserPath(string p)
        {

            string[] strs = p.Split(new char[] { '"' });

            string s = strs[1];

            return s;
        }
        #endregion

        #region 取得預設開啟瀏覽器的路徑
        /// <summary>
        /// 取得預設開啟瀏覽器的路徑
        /// </summary>
        /// <returns></returns>
        public string GetDefaultBrowserPath()
        {
            string UserChoiceLocation = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http";
            string shellOpenCmdLocation = @"$BROWSER$\shell\open\command";

            RegistryKey userChoiceKey = null;

            string browserPathKey = @"";

            try
            {
                //First try to look up for the browserName for the current user from the Registry.
                userChoiceKey = Registry.CurrentUser.OpenSubKey(UserChoiceLocation + @"\UserChoice", false);

                if (userChoiceKey == null)
                {
                    //If not there then look up the htm/html handler.
                    RegistryKey browserKey = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                    //If htm/html handler isn't there then look up http handler
                    if (browserKey == null)
                        browserKey = Registry.CurrentUser.OpenSubKey(UserChoiceLocation, false);

                    string path = CleanifyBrowserPath(browserKey.GetValue(null) as string);
                    browserKey.Close();
                    return path;
                }
                else
                {
                    string progId = (userChoiceKey.GetValue("ProgId").ToString());
                    userChoiceKey.Close();

                    string concreteBrowserKeyName = shellOpenCmdLocation.Replace("$BROWSER$", progId);

                    RegistryKey browserKey = Registry.ClassesRoot.OpenSubKey(concreteBrowserKeyName, false);

                    browserPathKey = CleanifyBrowserPath(browserKey.GetValue(null) as string);

                    browserKey.Close();

                    return browserPathKey;

                }

            }
            catch (Exception)
            {
                return "";
            }

        }
        #endregion
    }
}
