/*
 * Drives a multi-page Windows Forms wizard. On load the form reads settings and cleans its working
 * folders. A background thread then picks a reachable server, compares tool versions and downloads
 * configuration before setting Utility.Instance.SysReady. Code moves between pages by setting
 * tabControl_main.SelectedIndex to a Page value. Map checks run dlPkgMapInfo on a worker thread
 * for the model and device id held in m_sd, validateSd compares the downloaded list with the one
 * named by m_sd, and the result picks a highlight and the map status page. Worker threads and the
 * UI thread share m_server, m_errorNo and m_downloadMapUri; callers read m_errorNo only after
 * Join, and page changes are posted back with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Linq;

namespace IxlaDex
{
		public partial class Form1 : Form
		{	

				#region variable declaration 

				/// <summary>
				/// Free-space thresholds kept as long literals, since 4000000000 is beyond the
				/// range of int.
				/// </summary>
				private const long MinFreeSpaceUSB = 2000000000L;
				private const long MinFreeSpaceDriveC = 4000000000L;

				private SD m_sd = new SD();
	
				Web       m_web = new Web();
				/// <summary>
				/// Empty until checkServer picks the master or slave server; Form1_Load passes it
				/// to GetToolServer while it is still empty.
				/// </summary>
				String    m_server = "";
				/// <summary>
				/// Set by dlPkgMapInfo from Device_Info.Model_Info.Download_Url, and passed to
				/// dlAndUnzipForm by dlMapThreadFunc.
				/// </summary>
				String    m_downloadMapUri = "";


				/// <summary>
				/// Parsed from GetToolVersion in Form1_Load and left at 0 when that is blank;
				/// needUpdateNewVersion compares it with the server's version.
				/// </summary>
				int m_version;
				/// <summary>
				/// Filled by ref through m_web calls; each reader in this form treats a negative
				/// value as a network error.
				/// </summary>
				int m_errorNo;
				bool m_useSC;
				int m_accountId;
				bool m_usbConnected;
				bool m_activationMode = false;
				bool m_outWarranty = false;
				bool m_delDownloadWhenComplete = false;
				bool m_extScMode;
				Map m_map;
				bool m_after_form_load = false;
				/// <summary>
				/// Counts updateUI_Welcome calls made while no device is connected, which drives
				/// the blinking status label.
				/// </summary>
				int  m_toggle = 0;

				public  bool m_result = true;
				bool    m_canBuyOnline = true;
				/// <summary>
				/// Read once when the form is created; it forces validateSd to report the map as
				/// out of date and seeds m_extScMode.
				/// </summary>
				bool m_valrovanMode = Utility.Instance.GetConfigIsValrovan();

				List<MyLang> m_myLangList = new List<MyLang>();

				/// <summary>
				/// Starts with two names; initMapOnSdHeaderList appends configured names that are
				/// not already present.
				/// </summary>
				List<string> m_mapOnSdHeaderList = new List<string>(new string[] {"Polnav6", "MobileNavigator"});
				String m_downloadMapVersion = "";
				String m_pkgFirstLine = "";

				#endregion


				#region controls

				private IContainer components;
				private TabControl tabControl_main;
				private TabPage tabPage_welcome;
				private TabPage tabPage_Flash;
				private GroupBox FlashPage_SDGroup;
				private Button FlashPage_SDBrowser;
				private TextBox FlashPage_SDSelect;
				private Label FlashPage_SDCard;
				private GroupBox FlashPage_NextGroup;
				private Button FlashPage_Next;
				private GroupBox FlashPage_SDStatusGroup;
				private Panel FlashPage_InforSDPanel;
				private Label FlashPage_InforSDLabel;
				private GroupBox FlashPage_SDStartGroup;
				private Button FlashPage_SDStart;
				private TabPage tabPage_mapStatus;
				private GroupBox checkPage_inforGroup;
				private TextBox checkPage_textBoxDeviceID;
				private TextBox checkPage_textBoxModel;
				private Label checkPage_deviceIDLabel;
				private Label checkPage_modelLabel;
				private GroupBox checkPage_nextGroup;
				private Button checkPage_nextBtn;
				private GroupBox checkPage_checkPanelGroup;
				private Panel checkPage_unknownSdPanel;
				private Label checkPage_unknownSdLabel;
				private Panel checkPage_keyUpdatePanel;
				private Label checkPage_keyUpdateLabel;
				private Panel checkPage_mapUpdatePanel;
				private Label checkPage_mapUpdateLabel;
				private Panel checkPage_noUpdatePanel;
				private Label checkPage_noUpdateLabel;
				private TabPage tabPage_key;
				private Button btn_buyOnline;
				private GroupBox keyPage_SCIDGroup;
				internal TextBox keyPage_textBoxSC5;
				internal TextBox keyPage_textBoxSC4;
				private Label keyPage_textBoxPot4;
				internal TextBox keyPage_textBoxSC3;
				private Label keyPage_textBoxPot3;
				internal TextBox keyPage_textBoxSC2;
				private Label keyPage_textBoxPot2;
				internal TextBox keyPage_textBoxSC1;
				private Label keyPage_textBoxPot1;
				private Label keyPage_secretCodeLabel;
				private Button keyPage_getKeyBtn;
				private TextBox keyPage_textBoxDeviceID;
				private TextBox keyPage_textBoxModel;
				private Label keyPage_deviceIDLabel;
				private Label keyPage_modelLabel;
				private TabPage tabPage_Finish;
				private Button button_finishPage_close;
				private Label label_finishBanner;
				private Label label_finishPage_status;
				private GroupBox groupBox1;
				private Label label_keyBanner;
				private TabPage tabPage_activation;
				private GroupBox groupBox_activation_1;
				private Label label_activation_model;
				private Label label_activation_deviceId;
				private TextBox textBox_activation_deviceId;
				private GroupBox groupBox_activation_2;
				private Button button_activation_first;
				private TabPage tabPage_modelMap;
				private System.Windows.Forms.Timer timer_detectPolnavSD;
				private Button button_modelMap_next;
				private TabPage tabPage_myMap;
				private TabControl tabControl_myMap;
				private Label label_myMap_banner;
				private TabPage tabPage_myMap_buy;
				private ListView listView_myMap_newMap;
				private Button button_myMap_download;
				private TabPage tabPage_Failed;
				private Button button_myMap_refresh;
				private ComboBox comboBox_lang;
				private TableLayoutPanel tableLayoutPanel1;
				private TableLayoutPanel tableLayoutPanel_L1;
				private TableLayoutPanel tableLayoutPanel6;
				private TabPage tabPage_myMap_free;
				private ListView listView_myMap_freeMap;
				private PictureBox pb_welcomeBanner;
				private TableLayoutPanel tableLayoutPanel9;
				private Label label_map2_warrantyPeriodVal;
				private Label label_map2_warrantyPeriod;
				private Label label_map2_UUID;
				private Label label_map2_deviceId;
				private Label label_map2_currentMap;
				private Label label_map2_currentMapVal;
				private Label label_map2_deviceIdVal;
				private Label label_map2_UUIDval;
				private PictureBox pb_myMap_banner;
				private PictureBox pb_keyBanner;
				private Label label_failedPage_status;
				private Button button_failedPage_tryAgain;
				private Button button_failedPage_close;
				private PictureBox pb_failFlag;
				private Label label_failBanner;
				private PictureBox pb_failBanner;
				private GroupBox groupBox2;
				private PictureBox pb_finishBanner;
				private PictureBox pb_finishFlag;
				private Label label_map2_model;
				private Label label_map2_modelVal;
				private TableLayoutPanel tableLayoutPanel4;
				private Label welcome_label;
				private LinkLabel welcomePage_FaeMailLink;
				private Label welcomePage_eMail;
				private Label welcome_label_insert_USB;
				private Label label_usb_status;
				private Label welcome_label_login;
				private Label label_passwd;
				private Label label_email;
				private TextBox textBox_email;
				private TextBox textBox_passwd;
				private Button welcomePage_startBtn;
				private TableLayoutPanel tableLayoutPanel_myMap_L1;
				private ColumnHeader columnHeader1;
				private ColumnHeader columnHeader2;
				private ColumnHeader columnHeader3;
				private Panel panel_map2Banner;
				private ListView listView_modelMap;
				private GroupBox checkPage_warrantyGroup;
				private TextBox checkPage_textBoxWarranty;
				private TableLayoutPanel tableLayoutPanel3;
				private PictureBox pb_activationBanner;
				private TextBox textBox_activation_model;
				private Label label_activationBanner;
				private Label label_activation_code;
				private PictureBox pb_checkBanner;
				private PictureBox pb_modelMap_banner;
				private Label label_modelMap_banner;
				private TableLayoutPanel tableLayoutPanel_login;
				private Panel panel_myTab;
				private TableLayoutPanel tableLayoutPanel_myMap_Tab;
				private Panel panel_myMapTab2;
				private Label label_myMapTab2;
				private PictureBox pb_myMapTab2;
				private Panel panel_myMapTab1;
				private Label label_myMapTab1;
				private PictureBox pb_myMapTab1;
				private Label label1;
				private TextBox textBox_activation_UUID;
				private Button button_activation_next;
				internal TextBox textBox_activation_code5;
				internal TextBox textBox_activation_code4;
				private Label label3;
				internal TextBox textBox_activation_code3;
				private Label label4;
				internal TextBox textBox_activation_code2;
				private Label label5;
				internal TextBox textBox_activation_code1;
				private Label label6;
				private Button button_finishPage_home;
				private Panel panel_SC;
				private TabPage tabPage_unzip;
				private TableLayoutPanel tableLayoutPanel2;
				private Button btn_unzip_browse1;
				private Label label_unzip_input;
				private TextBox textBox_unzip_inputFile;
				private TextBox textBox_unzip_output;
				private Label label_unzip_output;
				private Label label_unzip_title;
				private Label label_unzip_Result;
				private Button button_unzip_start;

				#endregion


				#region UI
				public Form1()
				{
						this.InitializeComponent();
						// The ext SC mode follows valrovan mode from the start.
						this.m_extScMode = this.m_valrovanMode;
				}
						
				/// <summary>
				/// Fills the language combo in the same order as m_myLangList, so a combo index and
				/// a list index name the same entry. The LANG cookie stores that index as text and
				/// must parse to a value from 0 to 5; an empty cookie selects English.
				/// </summary>
				private void initLangList()
				{
						MyLang lang;

						lang = new MyLang("English", "english.dict", false);
						m_myLangList.Add(lang);

						// Persian and Arabic are the two entries flagged for right-to-left text,
						// which reinitUIbyLang applies.
						lang = new MyLang("فارسی", "persian.dict", true);
						m_myLangList.Add(lang);

						lang = new MyLang("العربية", "arabic.dict", true);
						m_myLangList.Add(lang);

						lang = new MyLang("Español", "espanol.dict", false);
						m_myLangList.Add(lang);

						lang = new MyLang("正體中文", "taiwan.dict", false);
						m_myLangList.Add(lang);

						lang = new MyLang("简体中文", "china.dict", false);
						m_myLangList.Add(lang);

						comboBox_lang.Items.Clear();
						foreach (MyLang item in m_myLangList)
						{
								comboBox_lang.Items.Add(item.name);
						}

						string configLang = Utility.Instance.GetCookie("LANG");
						if (configLang.Length == 0)
						{
								comboBox_lang.SelectedIndex = 0;
						}
						else
						{
								comboBox_lang.SelectedIndex = int.Parse(configLang);
						}
				}

				protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
				{		
						// These are the keys a TabControl uses to change pages. Returning true marks
						// them handled, so pages change only when code sets
						// tabControl_main.SelectedIndex.
						if (keyData == (Keys.Tab | Keys.Control) 
								|| keyData == (Keys.End | Keys.Control) 
								|| keyData == (Keys.PageDown | Keys.Control) 
								|| keyData == (Keys.PageUp | Keys.Control) 
								|| keyData == (Keys.Home | Keys.Control) 
								|| keyData == (Keys.Tab | Keys.Shift | Keys.Control))
						{
								return true;
						}

						return base.ProcessCmdKey(ref msg, keyData);
				}


				/// <summary>
				/// Refreshes the welcome page texts from Tr.Instance by key and sets the device
				/// status label from m_usbConnected; the keys ending in 2 are used when
				/// CanInstallLicenseOnly is true.
				/// </summary>
				private void updateUI_Welcome()
				{
						setLoginVisible(Utility.Instance.GetConfigNeedLogin());
						welcome_label.Text = Tr.Instance.text("TR_Welcome");
						welcomePage_startBtn.Text = Tr.Instance.text("TR_Start");
						welcomePage_eMail.Text = Tr.Instance.text("TR_SupportEmail");

						if (Utility.Instance.GetConfigIsSelmedor())
						{
								// In Selmedor mode the support e-mail text is replaced by a fixed
								// phone line.
								welcomePage_eMail.Text = Tr.Instance.text("");
								welcomePage_FaeMailLink.Text = "Technical support: 1300 555 0199";
						}

						if (Utility.Instance.CanInstallLicenseOnly() == true)
						{
								welcome_label_insert_USB.Text = Tr.Instance.text("TR_InsertUSB2");
						}
						else
						{
								welcome_label_insert_USB.Text = Tr.Instance.text("TR_InsertUSB");
						}

						welcome_label_login.Text = Tr.Instance.text("TR_Login");

						if (m_usbConnected)
						{
								if (Utility.Instance.CanInstallLicenseOnly() == true)
								{
										label_usb_status.Text = Tr.Instance.text("TR_DeviceConnected2");
								}
								else
								{
										label_usb_status.Text = Tr.Instance.text("TR_DeviceConnected");
								}

								label_usb_status.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
								label_usb_status.Visible = true;
						}
						else
						{
								if (Utility.Instance.CanInstallLicenseOnly() == true)
								{
										label_usb_status.Text = Tr.Instance.text("TR_DeviceNotConnected2");
								}
								else
								{
										label_usb_status.Text = Tr.Instance.text("TR_DeviceNotConnected");
								}

								label_usb_status.ForeColor = System.Drawing.Color.FromArgb(255, 80, 0);

								// Post-increment tests the count before it grows: calls with 0, 3
								// and 6 hide the label, while 1, 2, 4 and 5 show it, so repeated
								// calls make it blink.
								if (m_toggle++ % 3 == 0)
								{
										label_usb_status.Visible = false;
								}
								else
								{
										label_usb_status.Visible = true;
								}
						}
				}

				/// <summary>
				/// Shows or hides the five login controls together.
				/// </summary>
				private void setLoginVisible(bool flag)
				{
						welcome_label_login.Visible = flag;
						label_email.Visible = flag;
						textBox_email.Visible = flag;
						label_passwd.Visible = flag;
						textBox_passwd.Visible = flag;

				}

				/// <summary>
				/// Looks up the entry whose name matches the combo's displayed text.
				/// AlignTextRightToLeft is reset first, so text with no match falls back to
				/// left-to-right and Tr.Instance.setLang is not called. The welcome controls are
				/// then mirrored or restored and their text refreshed.
				/// </summary>
				private void reinitUIbyLang()
				{
						Utility.Instance.AlignTextRightToLeft = false;
						foreach (MyLang item in m_myLangList)
						{
								if (item.name == comboBox_lang.Text)
								{
										Utility.Instance.AlignTextRightToLeft = item.textRightToLeft;
										Tr.Instance.setLang(item.file);
										break;
								}
						}

						if (Utility.Instance.AlignTextRightToLeft)
						{
								welcome_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								welcome_label_insert_USB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								welcome_label_login.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								welcomePage_eMail.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								welcomePage_startBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								welcomePage_FaeMailLink.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
								label_email.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
								label_passwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
								textBox_email.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
								textBox_passwd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
						}
						else
						{
								welcome_label.RightToLeft = System.Windows.Forms.RightToLeft.No;
								welcome_label_insert_USB.RightToLeft = System.Windows.Forms.RightToLeft.No;
								welcome_label_login.RightToLeft = System.Windows.Forms.RightToLeft.No;
								welcomePage_eMail.RightToLeft = System.Windows.Forms.RightToLeft.No;
								welcomePage_startBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
								welcomePage_FaeMailLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
								label_email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
								label_passwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
								textBox_email.RightToLeft = System.Windows.Forms.RightToLeft.No;
								textBox_passwd.RightToLeft = System.Windows.Forms.RightToLeft.No;
						}

						updateUI_Welcome();
				}

				/// <summary>
				/// A configured welcome banner under Images replaces the Banner_Welcome.jpg that
				/// Form1_Load set just before. The e-mail box is prefilled from the LOGIN cookie
				/// only when login is required, and the language list is built last.
				/// </summary>
				private void initUI()
				{
						pb_welcomeBanner.SizeMode = PictureBoxSizeMode.StretchImage;
						String filename = Application.StartupPath + "\\Images\\" + Utility.Instance.GetWelcomeBanner();
						if (File.Exists(filename))
						{
								pb_welcomeBanner.Image = System.Drawing.Image.FromFile(filename);
						}

						if (Utility.Instance.GetConfigNeedLogin())
						{
								textBox_email.Text = Utility.Instance.GetCookie("LOGIN");
						}

						initLangList();
				}

				/// <summary>
				/// Deletes the three web files left by an earlier run, empties the key folder by
				/// deleting and recreating it, and trims the backup folders.
				/// </summary>
				private void initFS()
				{
						try 
						{
								string sysConf = Application.StartupPath + "\\webConfig.ini";
								if (File.Exists(sysConf))
								{
										File.Delete(sysConf);
								}

								sysConf = Application.StartupPath + "\\webSystem.ini";
								if (File.Exists(sysConf))
								{
										File.Delete(sysConf);
								}

								sysConf = Application.StartupPath + "\\webPackage.lst";
								if (File.Exists(sysConf))
								{
										File.Delete(sysConf);
								}

								string keyPath = Application.StartupPath + "\\key";
								if (Directory.Exists(keyPath))
								{
										try
										{
												// On IOException the delete is tried once more after
												// Thread.Sleep(0) gives up the rest of the time
												// slice. A second failure reaches the outer catch,
												// which shows the message and skips every later
												// step, backup trimming included.
												Directory.Delete(keyPath, true);
										}
										catch (System.IO.IOException)
										{
												Thread.Sleep(0);
												Directory.Delete(keyPath, true);
										} 
								}

								if (!Directory.Exists(keyPath))
								{
										Directory.CreateDirectory(keyPath);
								}
								

								// remove some backup
								string backupRoot = Utility.Instance.GetConfigSdBackupPath();
								if (Directory.Exists(backupRoot))
								{
										string[] backups = Directory.GetDirectories(backupRoot);
										int BACKUP_NUMBER = 7;
										// Keeps seven folders. With 10 backups the limit is 3, so
										// entries 0 to 2 are deleted in the order
										// Directory.GetDirectories returned them; with 7 or fewer
										// the limit is zero or negative and nothing is deleted.
										int limit = backups.Length - BACKUP_NUMBER;

										for (int index = 0; index < limit; index++)
										{
												try
												{
														Directory.Delete(backups[index], true);
												}
												catch (System.IO.IOException)
												{
														Thread.Sleep(0);
														Directory.Delete(backups[index], true);			
												}
										}
								}
						}
						catch (Exception exp)
						{
								MessageBox.Show("Exception at initFS()" + "\n" + "msg: " + exp.ToString());
						}
				}

				/// <summary>
				/// Merges the comma-separated configured names into m_mapOnSdHeaderList after
				/// trimming them, using case-sensitive Equals to skip duplicates; for example
				/// "Polnav6, Extra, Extra" adds only "Extra". An empty setting splits into one
				/// empty string, which is added as an entry.
				/// </summary>
				private void initMapOnSdHeaderList()
				{
						string hkName = Utility.Instance.GetConfigMapOnSdHeaderName();
						foreach (String item in hkName.Split(','))
						{
								string itemTrimmed = item.Trim();
								bool isSame = false;
								foreach (String item2 in m_mapOnSdHeaderList)
								{
										if (item2.Equals(itemTrimmed))
										{
												isSame = true;
												break;
										}
								}
								if (isSame == false)
								{
										m_mapOnSdHeaderList.Add(itemTrimmed);
								}
						}
				}

				/// <summary>
				/// Replaces the form icon with the configured icon file when it exists; otherwise
				/// the designer icon stays.
				/// </summary>
				private void initToolType()
				{			
						String fileStr = Utility.Instance.getToolIconFile();
						if (File.Exists(fileStr))
						{
								this.Icon = new System.Drawing.Icon(fileStr);					
						}
				}

				/// <summary>
				/// Restores a saved window size from the SIZE_WIDTH and SIZE_HEIGHT cookies, and a
				/// missing or non-numeric value becomes 0. The size is applied only when width
				/// exceeds 400 and height exceeds 200, so 800 by 600 is used while 800 by 150 keeps
				/// the designer size.
				/// </summary>
				private void resizeByConf()
				{
						int width = 0;
						int height = 0;

						if(!int.TryParse(Utility.Instance.GetCookie("SIZE_WIDTH"), out width))
						{
								width = 0;	
						}

						if (!int.TryParse(Utility.Instance.GetCookie("SIZE_HEIGHT"), out height))
						{
								height = 0;
						}

						const int WIDTH_BASE = 400;
						const int HEIGHT_BASE = 200;
						if (width > WIDTH_BASE && height > HEIGHT_BASE)
						{
								this.Size = new System.Drawing.Size(width, height);
						}
				}

				#endregion

				private void Form1_Load(object sender, EventArgs e)
				{
						Utility.Instance.MainForm = this;

						string bannerTest = Application.StartupPath + "\\Images\\Banner_Welcome.jpg";
						if (File.Exists(bannerTest))
						{
								pb_welcomeBanner.Image = System.Drawing.Image.FromFile(bannerTest);
						}

						initToolType();
						initUI();
						initFS();
						initMapOnSdHeaderList();
						resizeByConf();
						init_tabPage_welcome();
			
						if (Utility.Instance.GetToolVersion().Trim().Length > 0)
						{
								// Convert.ToInt32 throws on a non-numeric version string. With
								// version 12, app name "Tool" and extra label "X", the title
								// becomes "Tool-X (0.12)".
								this.m_version = Convert.ToInt32(Utility.Instance.GetToolVersion().Trim());
						}

						this.Text = Utility.Instance.GetConfigAppName().Trim();
						
						string appExtraLabel = Utility.Instance.GetConfigAppExtraLabel();
						if (appExtraLabel.Length > 0)
						{
								this.Text = this.Text + "-" + appExtraLabel;
						}

						this.Text = this.Text + " (0." + this.m_version + ")";

						// checkServer runs only on the thread started below, so m_server is still
						// empty here. A blank tool server closes the form before that thread or
						// the detection timer starts.
						if (Utility.Instance.GetToolServer(m_server).Length == 0)
						{
								Close();
								return;
						}

					
						// Server choice, version check and config download run off the UI thread;
						// the thread posts its UI work back with BeginInvoke.
						Thread thread = new Thread(() =>
						{
								checkUpdateMyselfThreadFunc("Checking newer version in progress ...");
						});

						thread.Start();
					

						this.timer_detectPolnavSD.Enabled = true;
						m_after_form_load = true;

						if (Utility.Instance.GetConfigIsSelmedor())
						{
								// In Selmedor mode the downloaded files are marked for deletion
								// once the process completes.
								m_delDownloadWhenComplete = true;
						}
				}	

				/// <summary>
				/// Runs Device_Info.Test and then forces Model_Info.Allow_No_Key to false.
				/// </summary>
				private void test_device_info_json()
				{
						Device_Info.Test();
						Device_Info.Model_Info.Allow_No_Key = false;
				}

				/// <summary>
				/// Compares the package list named by web_pkgLstFile with the one named by
				/// sd_pkgLstFile, then applies the valrovan and warranty rules. Read errors on
				/// either file are swallowed and count as no match.
				/// </summary>
				private MAP_STATUS validateSd(String sd_pkgLstFile, String web_pkgLstFile, String sd_key)
				{
						List<string> packageInfo = new List<string>();

						int lineCount = 0;
						try
						{
								StreamReader sr = new StreamReader(web_pkgLstFile);

								lineCount = 0;
								// The first line of the web list is kept whole. Every later line
								// is kept only if it contains '+', and then only the part before
								// the first '+'. For the lines "X1", "a+b" and "c", the list
								// becomes "X1", "a".
								while (!sr.EndOfStream)
								{
										string line = sr.ReadLine();
										if (lineCount++ == 0)
										{
												packageInfo.Add(line);
												continue;
										}

										string[] segment = line.Split(new char[]{'+'});
										if (segment.Length > 1)
										{
												packageInfo.Add(segment[0]);
										}
								}

								sr.Close();
						}
						catch (Exception)
						{
						}

						bool result = false;
						try
						{
								StreamReader sr = new StreamReader(sd_pkgLstFile);
								// Both loops break after their first pass, so only the first line
								// of the card's file is compared, and only with packageInfo[0]. An
								// empty or unreadable file on either side leaves result false.
								while (!sr.EndOfStream)
								{
										String line = sr.ReadLine();
										foreach (string item in packageInfo)
										{
												result = line.Equals(item);
												break;
										}
										break;
								}

								sr.Close();
						}
						catch (Exception)
						{
						}


						// In valrovan mode the map is never reported as up to date.
						if (m_valrovanMode)
						{
								// for valrovan device head unit
								result = false;
						}

						// Expiry is checked before result, so an expired warranty yields
						// KEY_EXPIRED even when the lists match.
						if (Device_Info.Warranty.Expired == true)
						{
								return MAP_STATUS.KEY_EXPIRED;
						}


						if (result == true)
						{
								return MAP_STATUS.MAP_IS_UPDATE;
						}

						return MAP_STATUS.MAP_OUT_DATE;
				}

				/// <summary>
				/// Disables the Next button, which this method does not re-enable, and blocks the
				/// UI thread in Join until the worker finishes. A negative m_errorNo then shows a
				/// network warning and moves to the failed page.
				/// </summary>
				private void CheckSdMapStatus()
				{

						FlashPage_Next.Enabled = false;
						Cursor = Cursors.WaitCursor;

						Thread thread = new Thread(() =>
						{
								sdMapStatusThreadFunc("Checking SD status in progress ...");
						});

						thread.Start();
						thread.Join();

						if (m_errorNo < 0)
						{
								new MsgDialog("Warning", Tr.Instance.text("TR_NetworkError"), MsgType.WARNING) { Owner = this }.ShowDialog();
								tabControl_main.SelectedIndex = (int)Page.FAILED_PAGE;
						}

						Cursor = Cursors.Default;
				}

				/// <summary>
				/// Worker-thread half of the map check. When dlPkgMapInfo succeeds, the status from
				/// validateSd is stored in m_sd.MapState and mapped to a highlight: 1 for up to
				/// date, 2 for out of date, 3 for key expired. The page change is posted with
				/// BeginInvoke, so it runs on the UI thread after the calling handler has returned
				/// from Join.
				/// </summary>
				private void sdMapStatusThreadFunc(String loadingText)
				{
						bool ans = dlPkgMapInfo();

						if (ans)
						{
								String sd_mapVersionfile = m_sd.GetPkgFileName();
								String web_mapVersionFile = m_web.DlPkgFileName;
								String sd_key = m_sd.getKeyFile();

								MAP_STATUS sdMapStatus = validateSd(sd_mapVersionfile, web_mapVersionFile, sd_key);
								m_sd.MapState = (int)sdMapStatus;

								switch (sdMapStatus)
								{
								case MAP_STATUS.MAP_IS_UPDATE:
										setCheckPageHighlight(1);
										break;

								case MAP_STATUS.MAP_OUT_DATE:
										setCheckPageHighlight(2);
										break;

								case MAP_STATUS.EMPTY:
										break;

								case MAP_STATUS.KEY_EXPIRED:
										setCheckPageHighlight(3);
										break;

								default:
										break;
								}
						}

						Thread.Sleep(10);
						this.BeginInvoke((Action)(() =>
						{							
								if (ans)
								{
										tabControl_main.SelectedIndex = (int)Page.MAPSTATUS_PAGE;
								}
								else
								{
										// Without a model or device id, highlight 0 is shown on
										// the map status page. Other failures leave the current
										// page as it is, and the caller reports a negative
										// m_errorNo.
										if (m_sd.getModel().Length == 0 || m_sd.getDeviceId().Length == 0)
										{
												setCheckPageHighlight(0);	
												tabControl_main.SelectedIndex = (int)Page.MAPSTATUS_PAGE;
										}
								}
						}));
				}



				/// <summary>
				/// Fetches map info and waits one second. On success it posts dlAndUnzipForm with
				/// m_downloadMapUri and the model to the UI thread, and the move to
				/// SCRATCH_CARD_PAGE follows whatever that call returns. On failure nothing is
				/// posted.
				/// </summary>
				private void dlMapThreadFunc()
				{	
						bool ans = dlPkgMapInfo();

						Thread.Sleep(1000);

						if (ans)
						{
								this.BeginInvoke((Action)(() =>
								{
										ans = dlAndUnzipForm(m_downloadMapUri, m_sd.getModel());
										tabControl_main.SelectedIndex = (int)Page.SCRATCH_CARD_PAGE;
								}));
						}
				}

				/// <summary>
				/// Returns false without any network call when the model or device id is empty.
				/// Otherwise it returns true only when DownloadPkglst succeeds and Download_Url,
				/// read afterwards, is non-empty. A negative m_errorNo returns at once with no
				/// dialog, leaving the message to the caller; other failures show a warning box,
				/// even when this runs on a worker thread.
				/// </summary>
				private bool dlPkgMapInfo()
				{
						if (m_sd.getModel().Length == 0 || m_sd.getDeviceId().Length == 0)
						{
								return false;
						}

						Log.Instance().writeLog("download package.lst, model=" + m_sd.getModel() + ", device id=" + m_sd.getDeviceId(), Log_Status.Info);

						// The package server is derived from m_server, so checkServer must have
						// run for the chosen server to be used.
						bool ans = m_web.DownloadPkglst(Utility.Instance.GetPkgServer(m_server), m_sd.getModel(),ref m_errorNo);
						if (m_errorNo < 0)
						{
								return ans;
						}
						else
						{
								if (!ans)
								{
										Log.Instance().writeLog("Unable to download package.lst of model: " + m_sd.getModel(), Log_Status.Fail);
										MessageBox.Show("Unable to download package.lst of model " + m_sd.getModel() 
												+ System.Environment.NewLine + "Please contact support team", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
						}


						// Read even when the download failed without a network error, so
						// m_downloadMapUri can change on a failed call.
						m_downloadMapUri = Device_Info.Model_Info.Download_Url;

						if (m_errorNo < 0)
						{
								return ans;
						}
						else
						{
								if (m_downloadMapUri.Length == 0)
								{
										ans = false;
										Log.Instance().writeLog("Unable to download map info of model " + m_sd.getModel(), Log_Status.Fail);
										MessageBox.Show("Unable to download map info of model [" + m_sd.getModel() + "]" 
												+ System.Environment.NewLine + "Please contact support team"
												, "Warning"
												, MessageBoxButtons.OK
												, MessageBoxIcon.Warning);
								}
						}

						return ans;
				}

				/// <summary>
				/// Runs the same worker and Join as CheckSdMapStatus. On a negative m_errorNo it
				/// only warns; it neither disables Next nor moves to the failed page.
				/// </summary>
				private void FlashPage_Next_Click(object sender, EventArgs e)
				{
						Cursor = Cursors.WaitCursor;
			
						Thread thread = new Thread(() =>
						{
								sdMapStatusThreadFunc("Checking SD status in progress ...");
						});

						thread.Start();
						thread.Join();

						if (m_errorNo < 0)
						{
								new MsgDialog("Warning", Tr.Instance.text("TR_NetworkError"), MsgType.WARNING) { Owner = this }.ShowDialog();
						}	

						Cursor = Cursors.Default;
				}

				/// <summary>
				/// Pings the master server, then the slave, and leaves m_server on whichever
				/// answered. When neither answers, m_server falls back to the master, so later URLs
				/// are built from it. m_errorNo keeps the result of the last ping.
				/// </summary>
				private bool checkServer()
				{
						m_server = Utility.Instance.GetMasterServer();
						bool ans = m_web.Ping(m_server, "", "", ref m_errorNo);
						if (ans == false)
						{
								m_server = Utility.Instance.GetSlaveServer();
								ans = m_web.Ping(m_server, "", "", ref m_errorNo);
						}

						if (ans == false)
						{
								m_server = Utility.Instance.GetMasterServer();
						}

						return ans;
				}


				/// <summary>
				/// Returns false without any request when nocheckupdate.txt is in the startup
				/// folder. Otherwise it reads the version from System.ini on the tool server; a
				/// local 12 against a server 13 or 11 gives true, and 12 gives false.
				/// </summary>
				private bool needUpdateNewVersion()
				{
						bool ret = false;
			
						if (!File.Exists(Application.StartupPath + "\\nocheckupdate.txt"))
						{
								int serverVersion = m_web.GetToolVersion(Utility.Instance.GetToolServer(m_server) + "/System.ini", ref m_errorNo);
								if (m_errorNo < 0)
								{
										Log.Instance().writeLog("Unable to connect to tool server: " + Utility.Instance.GetToolServer(m_server), Log_Status.Fail);
								}
								else
								{
										Log.Instance().writeLog("my ver: " + this.m_version + ", server ver: " + serverVersion, Log_Status.Info);
								}

								// Uses != rather than >, so a server version lower than the local
								// one also triggers an update; a failed request triggers none.
								ret = (m_errorNo >= 0 && this.m_version != serverVersion);

						}

						return ret;
				}

				/// <summary>
				/// First posts a modal Loading dialog to the UI thread. ShowDialog runs a nested
				/// message loop, so the second posted callback runs inside it, finds loadingDialog
				/// already set by the first, and closes it. This relies on posted callbacks running
				/// in the order they were posted.
				/// </summary>
				private void checkUpdateMyselfThreadFunc(String loadingText)
				{
						Loading loadingDialog = null;

						this.BeginInvoke((Action)(() =>
						{
								loadingDialog = new Loading(loadingText);
								loadingDialog.Owner = this;
								loadingDialog.ShowDialog();
						}));

						bool ans = checkServer();

						if (ans == false)
						{
								Log.Instance().writeLog("Unable to connect to the key server !", Log_Status.Fail);
						}
						else
						{
								Log.Instance().writeLog("check server: ok", Log_Status.Info);
						}

						Thread.Sleep(1000);

						this.BeginInvoke((Action)(() =>
						{				
								// needUpdateNewVersion is called before ans is tested, so its
								// version request is made even when no server answered, and it
								// runs on the UI thread.
								if (needUpdateNewVersion() == true && ans != false)
								{
										Log.Instance().writeLog("Need to update APP", Log_Status.Info);
										startUpdateApp();			
								}
								else
								{
										Log.Instance().writeLog("No need to update APP", Log_Status.Info);
								}

								
								// downloadConfig runs whether or not an update was started.
								downloadConfig();
				

								Thread.Sleep(1000);					
								loadingDialog.Close();

								Log.Instance().writeLog("Start Polnav SD/USB detection", Log_Status.Info);

								// SysReady is set only after the server check, the version check
								// and the config download have finished.
								Utility.Instance.SysReady = true;
						}));
						
				}




		}
}
