namespace IxlaDex
{
	public partial class Form1
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl_main = new System.Windows.Forms.TabControl();
			this.tabPage_welcome = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel_L1 = new System.Windows.Forms.TableLayoutPanel();
			this.pb_welcomeBanner = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.welcome_label = new System.Windows.Forms.Label();
			this.comboBox_lang = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.welcome_label_insert_USB = new System.Windows.Forms.Label();
			this.label_usb_status = new System.Windows.Forms.Label();
			this.welcome_label_login = new System.Windows.Forms.Label();
			this.tableLayoutPanel_login = new System.Windows.Forms.TableLayoutPanel();
			this.label_email = new System.Windows.Forms.Label();
			this.textBox_email = new System.Windows.Forms.TextBox();
			this.label_passwd = new System.Windows.Forms.Label();
			this.textBox_passwd = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.welcomePage_eMail = new System.Windows.Forms.Label();
			this.welcomePage_FaeMailLink = new System.Windows.Forms.LinkLabel();
			this.welcomePage_startBtn = new System.Windows.Forms.Button();
			this.tabPage_Flash = new System.Windows.Forms.TabPage();
			this.FlashPage_SDGroup = new System.Windows.Forms.GroupBox();
			this.FlashPage_SDCard = new System.Windows.Forms.Label();
			this.FlashPage_SDSelect = new System.Windows.Forms.TextBox();
			this.FlashPage_SDBrowser = new System.Windows.Forms.Button();
			this.FlashPage_SDStatusGroup = new System.Windows.Forms.GroupBox();
			this.FlashPage_InforSDPanel = new System.Windows.Forms.Panel();
			this.FlashPage_InforSDLabel = new System.Windows.Forms.Label();
			this.FlashPage_SDStartGroup = new System.Windows.Forms.GroupBox();
			this.FlashPage_SDStart = new System.Windows.Forms.Button();
			this.FlashPage_NextGroup = new System.Windows.Forms.GroupBox();
			this.FlashPage_Next = new System.Windows.Forms.Button();
			this.tabPage_mapStatus = new System.Windows.Forms.TabPage();
			this.checkPage_inforGroup = new System.Windows.Forms.GroupBox();
			this.checkPage_modelLabel = new System.Windows.Forms.Label();
			this.checkPage_textBoxModel = new System.Windows.Forms.TextBox();
			this.checkPage_deviceIDLabel = new System.Windows.Forms.Label();
			this.checkPage_textBoxDeviceID = new System.Windows.Forms.TextBox();
			this.checkPage_warrantyGroup = new System.Windows.Forms.GroupBox();
			this.checkPage_textBoxWarranty = new System.Windows.Forms.TextBox();
			this.checkPage_checkPanelGroup = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.checkPage_unknownSdPanel = new System.Windows.Forms.Panel();
			this.checkPage_unknownSdLabel = new System.Windows.Forms.Label();
			this.checkPage_noUpdatePanel = new System.Windows.Forms.Panel();
			this.checkPage_noUpdateLabel = new System.Windows.Forms.Label();
			this.checkPage_mapUpdatePanel = new System.Windows.Forms.Panel();
			this.checkPage_mapUpdateLabel = new System.Windows.Forms.Label();
			this.checkPage_keyUpdatePanel = new System.Windows.Forms.Panel();
			this.checkPage_keyUpdateLabel = new System.Windows.Forms.Label();
			this.checkPage_nextGroup = new System.Windows.Forms.GroupBox();
			this.checkPage_nextBtn = new System.Windows.Forms.Button();
			this.pb_checkBanner = new System.Windows.Forms.PictureBox();
			this.tabPage_key = new System.Windows.Forms.TabPage();
			this.label_keyBanner = new System.Windows.Forms.Label();
			this.btn_buyOnline = new System.Windows.Forms.Button();
			this.pb_keyBanner = new System.Windows.Forms.PictureBox();
			this.keyPage_SCIDGroup = new System.Windows.Forms.GroupBox();
			this.keyPage_modelLabel = new System.Windows.Forms.Label();
			this.keyPage_textBoxModel = new System.Windows.Forms.TextBox();
			this.keyPage_deviceIDLabel = new System.Windows.Forms.Label();
			this.keyPage_textBoxDeviceID = new System.Windows.Forms.TextBox();
			this.keyPage_secretCodeLabel = new System.Windows.Forms.Label();
			this.panel_SC = new System.Windows.Forms.Panel();
			this.keyPage_textBoxSC1 = new System.Windows.Forms.TextBox();
			this.keyPage_textBoxPot1 = new System.Windows.Forms.Label();
			this.keyPage_textBoxSC2 = new System.Windows.Forms.TextBox();
			this.keyPage_textBoxPot2 = new System.Windows.Forms.Label();
			this.keyPage_textBoxSC3 = new System.Windows.Forms.TextBox();
			this.keyPage_textBoxPot3 = new System.Windows.Forms.Label();
			this.keyPage_textBoxSC4 = new System.Windows.Forms.TextBox();
			this.keyPage_textBoxPot4 = new System.Windows.Forms.Label();
			this.keyPage_textBoxSC5 = new System.Windows.Forms.TextBox();
			this.keyPage_getKeyBtn = new System.Windows.Forms.Button();
			this.tabPage_Finish = new System.Windows.Forms.TabPage();
			this.label_finishBanner = new System.Windows.Forms.Label();
			this.pb_finishFlag = new System.Windows.Forms.PictureBox();
			this.pb_finishBanner = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label_finishPage_status = new System.Windows.Forms.Label();
			this.button_finishPage_home = new System.Windows.Forms.Button();
			this.button_finishPage_close = new System.Windows.Forms.Button();
			this.tabPage_activation = new System.Windows.Forms.TabPage();
			this.label_activationBanner = new System.Windows.Forms.Label();
			this.pb_activationBanner = new System.Windows.Forms.PictureBox();
			this.groupBox_activation_1 = new System.Windows.Forms.GroupBox();
			this.label_activation_model = new System.Windows.Forms.Label();
			this.textBox_activation_model = new System.Windows.Forms.TextBox();
			this.label_activation_deviceId = new System.Windows.Forms.Label();
			this.textBox_activation_deviceId = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_activation_UUID = new System.Windows.Forms.TextBox();
			this.button_activation_next = new System.Windows.Forms.Button();
			this.groupBox_activation_2 = new System.Windows.Forms.GroupBox();
			this.label_activation_code = new System.Windows.Forms.Label();
			this.textBox_activation_code1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_activation_code2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_activation_code3 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_activation_code4 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_activation_code5 = new System.Windows.Forms.TextBox();
			this.button_activation_first = new System.Windows.Forms.Button();
			this.tabPage_modelMap = new System.Windows.Forms.TabPage();
			this.label_modelMap_banner = new System.Windows.Forms.Label();
			this.pb_modelMap_banner = new System.Windows.Forms.PictureBox();
			this.listView_modelMap = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button_modelMap_next = new System.Windows.Forms.Button();
			this.tabPage_myMap = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel_myMap_L1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel_map2Banner = new System.Windows.Forms.Panel();
			this.label_myMap_banner = new System.Windows.Forms.Label();
			this.pb_myMap_banner = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.label_map2_model = new System.Windows.Forms.Label();
			this.label_map2_modelVal = new System.Windows.Forms.Label();
			this.label_map2_currentMap = new System.Windows.Forms.Label();
			this.label_map2_currentMapVal = new System.Windows.Forms.Label();
			this.label_map2_deviceId = new System.Windows.Forms.Label();
			this.label_map2_deviceIdVal = new System.Windows.Forms.Label();
			this.label_map2_UUID = new System.Windows.Forms.Label();
			this.label_map2_UUIDval = new System.Windows.Forms.Label();
			this.label_map2_warrantyPeriod = new System.Windows.Forms.Label();
			this.label_map2_warrantyPeriodVal = new System.Windows.Forms.Label();
			this.panel_myTab = new System.Windows.Forms.Panel();
			this.tableLayoutPanel_myMap_Tab = new System.Windows.Forms.TableLayoutPanel();
			this.panel_myMapTab1 = new System.Windows.Forms.Panel();
			this.label_myMapTab1 = new System.Windows.Forms.Label();
			this.pb_myMapTab1 = new System.Windows.Forms.PictureBox();
			this.panel_myMapTab2 = new System.Windows.Forms.Panel();
			this.label_myMapTab2 = new System.Windows.Forms.Label();
			this.pb_myMapTab2 = new System.Windows.Forms.PictureBox();
			this.tabControl_myMap = new System.Windows.Forms.TabControl();
			this.tabPage_myMap_free = new System.Windows.Forms.TabPage();
			this.listView_myMap_freeMap = new System.Windows.Forms.ListView();
			this.tabPage_myMap_buy = new System.Windows.Forms.TabPage();
			this.listView_myMap_newMap = new System.Windows.Forms.ListView();
			this.button_myMap_refresh = new System.Windows.Forms.Button();
			this.button_myMap_download = new System.Windows.Forms.Button();
			this.tabPage_Failed = new System.Windows.Forms.TabPage();
			this.label_failBanner = new System.Windows.Forms.Label();
			this.pb_failFlag = new System.Windows.Forms.PictureBox();
			this.pb_failBanner = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label_failedPage_status = new System.Windows.Forms.Label();
			this.button_failedPage_tryAgain = new System.Windows.Forms.Button();
			this.button_failedPage_close = new System.Windows.Forms.Button();
			this.tabPage_unzip = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label_unzip_title = new System.Windows.Forms.Label();
			this.label_unzip_input = new System.Windows.Forms.Label();
			this.textBox_unzip_inputFile = new System.Windows.Forms.TextBox();
			this.btn_unzip_browse1 = new System.Windows.Forms.Button();
			this.label_unzip_output = new System.Windows.Forms.Label();
			this.textBox_unzip_output = new System.Windows.Forms.TextBox();
			this.button_unzip_start = new System.Windows.Forms.Button();
			this.label_unzip_Result = new System.Windows.Forms.Label();
			this.timer_detectPolnavSD = new System.Windows.Forms.Timer(this.components);
			this.tabControl_main.SuspendLayout();
			this.tabPage_welcome.SuspendLayout();
			this.tableLayoutPanel_L1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel_login.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tabPage_Flash.SuspendLayout();
			this.FlashPage_SDGroup.SuspendLayout();
			this.FlashPage_SDStatusGroup.SuspendLayout();
			this.FlashPage_InforSDPanel.SuspendLayout();
			this.FlashPage_SDStartGroup.SuspendLayout();
			this.FlashPage_NextGroup.SuspendLayout();
			this.tabPage_mapStatus.SuspendLayout();
			this.checkPage_inforGroup.SuspendLayout();
			this.checkPage_warrantyGroup.SuspendLayout();
			this.checkPage_checkPanelGroup.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.checkPage_unknownSdPanel.SuspendLayout();
			this.checkPage_noUpdatePanel.SuspendLayout();
			this.checkPage_mapUpdatePanel.SuspendLayout();
			this.checkPage_keyUpdatePanel.SuspendLayout();
			this.checkPage_nextGroup.SuspendLayout();
			this.tabPage_key.SuspendLayout();
			this.keyPage_SCIDGroup.SuspendLayout();
			this.panel_SC.SuspendLayout();
			this.tabPage_Finish.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage_activation.SuspendLayout();
			this.groupBox_activation_1.SuspendLayout();
			this.groupBox_activation_2.SuspendLayout();
			this.tabPage_modelMap.SuspendLayout();
			this.tabPage_myMap.SuspendLayout();
			this.tableLayoutPanel_myMap_L1.SuspendLayout();
			this.panel_map2Banner.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.panel_myTab.SuspendLayout();
			this.tableLayoutPanel_myMap_Tab.SuspendLayout();
			this.panel_myMapTab1.SuspendLayout();
			this.panel_myMapTab2.SuspendLayout();
			this.tabControl_myMap.SuspendLayout();
			this.tabPage_myMap_free.SuspendLayout();
			this.tabPage_myMap_buy.SuspendLayout();
			this.tabPage_Failed.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPage_unzip.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_welcomeBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_checkBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_keyBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_finishFlag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_finishBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_activationBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_modelMap_banner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMap_banner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMapTab1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMapTab2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_failFlag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_failBanner)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl_main
			// 
			this.tabControl_main.Controls.Add(this.tabPage_welcome);
			this.tabControl_main.Controls.Add(this.tabPage_Flash);
			this.tabControl_main.Controls.Add(this.tabPage_mapStatus);
			this.tabControl_main.Controls.Add(this.tabPage_key);
			this.tabControl_main.Controls.Add(this.tabPage_Finish);
			this.tabControl_main.Controls.Add(this.tabPage_activation);
			this.tabControl_main.Controls.Add(this.tabPage_modelMap);
			this.tabControl_main.Controls.Add(this.tabPage_myMap);
			this.tabControl_main.Controls.Add(this.tabPage_Failed);
			this.tabControl_main.Controls.Add(this.tabPage_unzip);
			this.tabControl_main.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl_main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_main.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tabControl_main.ItemSize = new System.Drawing.Size(0, 1);
			this.tabControl_main.Location = new System.Drawing.Point(0, 0);
			this.tabControl_main.Name = "tabControl_main";
			this.tabControl_main.SelectedIndex = 0;
			this.tabControl_main.Size = new System.Drawing.Size(900, 640);
			this.tabControl_main.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl_main.TabIndex = 0;
			this.tabControl_main.SelectedIndexChanged += new System.EventHandler(this.tabControl_main_SelectedIndexChanged);
			// 
			// tabPage_welcome
			// 
			this.tabPage_welcome.Controls.Add(this.tableLayoutPanel_L1);
			this.tabPage_welcome.Location = new System.Drawing.Point(4, 5);
			this.tabPage_welcome.Name = "tabPage_welcome";
			this.tabPage_welcome.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_welcome.Size = new System.Drawing.Size(892, 631);
			this.tabPage_welcome.Text = "Welcome";
			this.tabPage_welcome.UseVisualStyleBackColor = true;
			this.tabPage_welcome.Click += new System.EventHandler(this.tabPage_welcome_Click);
			// 
			// tableLayoutPanel_L1
			// 
			this.tableLayoutPanel_L1.ColumnCount = 1;
			this.tableLayoutPanel_L1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_L1.Controls.Add(this.pb_welcomeBanner, 0, 0);
			this.tableLayoutPanel_L1.Controls.Add(this.tableLayoutPanel1, 0, 1);
			this.tableLayoutPanel_L1.Controls.Add(this.tableLayoutPanel4, 0, 2);
			this.tableLayoutPanel_L1.Controls.Add(this.tableLayoutPanel6, 0, 3);
			this.tableLayoutPanel_L1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_L1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel_L1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel_L1.Name = "tableLayoutPanel_L1";
			this.tableLayoutPanel_L1.RowCount = 4;
			this.tableLayoutPanel_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tableLayoutPanel_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.tableLayoutPanel_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.tableLayoutPanel_L1.Size = new System.Drawing.Size(886, 625);
			this.tableLayoutPanel_L1.TabIndex = 0;
			// 
			// pb_welcomeBanner
			// 
			this.pb_welcomeBanner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_welcomeBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_welcomeBanner.Margin = new System.Windows.Forms.Padding(0);
			this.pb_welcomeBanner.Name = "pb_welcomeBanner";
			this.pb_welcomeBanner.Size = new System.Drawing.Size(886, 180);
			this.pb_welcomeBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_welcomeBanner.TabIndex = 0;
			this.pb_welcomeBanner.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
			this.tableLayoutPanel1.Controls.Add(this.welcome_label, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.comboBox_lang, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 183);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(880, 46);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// welcome_label
			// 
			this.welcome_label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.welcome_label.Font = new System.Drawing.Font("Microsoft JhengHei", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.welcome_label.Name = "welcome_label";
			this.welcome_label.Size = new System.Drawing.Size(100, 30);
			this.welcome_label.TabIndex = 0;
			this.welcome_label.Text = "Welcome";
			this.welcome_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBox_lang
			// 
			this.comboBox_lang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_lang.FormattingEnabled = true;
			this.comboBox_lang.Location = new System.Drawing.Point(673, 10);
			this.comboBox_lang.Name = "comboBox_lang";
			this.comboBox_lang.Size = new System.Drawing.Size(204, 25);
			this.comboBox_lang.TabIndex = 1;
			this.comboBox_lang.SelectedIndexChanged += new System.EventHandler(this.comboBox_lang_SelectedIndexChanged);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.welcome_label_insert_USB, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.label_usb_status, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.welcome_label_login, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel_login, 0, 3);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 235);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 5;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(880, 326);
			this.tableLayoutPanel4.TabIndex = 2;
			// 
			// welcome_label_insert_USB
			// 
			this.welcome_label_insert_USB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.welcome_label_insert_USB.Name = "welcome_label_insert_USB";
			this.welcome_label_insert_USB.Size = new System.Drawing.Size(100, 30);
			this.welcome_label_insert_USB.TabIndex = 0;
			this.welcome_label_insert_USB.Text = "Please insert the SD card / USB of your device";
			this.welcome_label_insert_USB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_usb_status
			// 
			this.label_usb_status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_usb_status.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_usb_status.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(80)))), ((int)(((byte)(0)))));
			this.label_usb_status.Name = "label_usb_status";
			this.label_usb_status.Size = new System.Drawing.Size(100, 30);
			this.label_usb_status.TabIndex = 1;
			this.label_usb_status.Text = "Device not connected";
			this.label_usb_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// welcome_label_login
			// 
			this.welcome_label_login.Dock = System.Windows.Forms.DockStyle.Fill;
			this.welcome_label_login.Name = "welcome_label_login";
			this.welcome_label_login.Size = new System.Drawing.Size(100, 30);
			this.welcome_label_login.TabIndex = 2;
			this.welcome_label_login.Text = "Login";
			this.welcome_label_login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel_login
			// 
			this.tableLayoutPanel_login.ColumnCount = 3;
			this.tableLayoutPanel_login.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel_login.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 360F));
			this.tableLayoutPanel_login.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_login.Controls.Add(this.label_email, 0, 0);
			this.tableLayoutPanel_login.Controls.Add(this.textBox_email, 1, 0);
			this.tableLayoutPanel_login.Controls.Add(this.label_passwd, 0, 1);
			this.tableLayoutPanel_login.Controls.Add(this.textBox_passwd, 1, 1);
			this.tableLayoutPanel_login.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_login.Location = new System.Drawing.Point(3, 147);
			this.tableLayoutPanel_login.Name = "tableLayoutPanel_login";
			this.tableLayoutPanel_login.RowCount = 2;
			this.tableLayoutPanel_login.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_login.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_login.Size = new System.Drawing.Size(874, 84);
			this.tableLayoutPanel_login.TabIndex = 3;
			// 
			// label_email
			// 
			this.label_email.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_email.Name = "label_email";
			this.label_email.Size = new System.Drawing.Size(100, 30);
			this.label_email.TabIndex = 0;
			this.label_email.Text = "E-mail";
			this.label_email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_email
			// 
			this.textBox_email.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_email.Location = new System.Drawing.Point(163, 8);
			this.textBox_email.Name = "textBox_email";
			this.textBox_email.Size = new System.Drawing.Size(354, 25);
			this.textBox_email.TabIndex = 1;
			// 
			// label_passwd
			// 
			this.label_passwd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_passwd.Name = "label_passwd";
			this.label_passwd.Size = new System.Drawing.Size(100, 30);
			this.label_passwd.TabIndex = 2;
			this.label_passwd.Text = "Password";
			this.label_passwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_passwd
			// 
			this.textBox_passwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_passwd.Location = new System.Drawing.Point(163, 50);
			this.textBox_passwd.Name = "textBox_passwd";
			this.textBox_passwd.PasswordChar = '*';
			this.textBox_passwd.Size = new System.Drawing.Size(354, 25);
			this.textBox_passwd.TabIndex = 3;
			this.textBox_passwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_passwd_KeyDown);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 3;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel6.Controls.Add(this.welcomePage_eMail, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.welcomePage_FaeMailLink, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.welcomePage_startBtn, 2, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 564);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(880, 58);
			this.tableLayoutPanel6.TabIndex = 3;
			// 
			// welcomePage_eMail
			// 
			this.welcomePage_eMail.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.welcomePage_eMail.AutoSize = true;
			this.welcomePage_eMail.Location = new System.Drawing.Point(3, 19);
			this.welcomePage_eMail.Name = "welcomePage_eMail";
			this.welcomePage_eMail.Size = new System.Drawing.Size(110, 20);
			this.welcomePage_eMail.TabIndex = 0;
			this.welcomePage_eMail.Text = "Support e-mail:";
			// 
			// welcomePage_FaeMailLink
			// 
			this.welcomePage_FaeMailLink.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.welcomePage_FaeMailLink.AutoSize = true;
			this.welcomePage_FaeMailLink.Location = new System.Drawing.Point(119, 19);
			this.welcomePage_FaeMailLink.Name = "welcomePage_FaeMailLink";
			this.welcomePage_FaeMailLink.Size = new System.Drawing.Size(190, 20);
			this.welcomePage_FaeMailLink.TabIndex = 1;
			this.welcomePage_FaeMailLink.TabStop = true;
			this.welcomePage_FaeMailLink.Text = "support@mapvendor.example";
			this.welcomePage_FaeMailLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.welcomePage_FaeMailLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.welcomePage_FaeMailLink_LinkClicked);
			// 
			// welcomePage_startBtn
			// 
			this.welcomePage_startBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.welcomePage_startBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.welcomePage_startBtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.welcomePage_startBtn.ForeColor = System.Drawing.Color.White;
			this.welcomePage_startBtn.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
			this.welcomePage_startBtn.Name = "welcomePage_startBtn";
			this.welcomePage_startBtn.Size = new System.Drawing.Size(160, 44);
			this.welcomePage_startBtn.TabIndex = 2;
			this.welcomePage_startBtn.Text = "Start";
			this.welcomePage_startBtn.UseVisualStyleBackColor = false;
			this.welcomePage_startBtn.Click += new System.EventHandler(this.welcomePage_start_Click);
			// 
			// tabPage_Flash
			// 
			this.tabPage_Flash.Controls.Add(this.FlashPage_SDGroup);
			this.tabPage_Flash.Controls.Add(this.FlashPage_SDStatusGroup);
			this.tabPage_Flash.Controls.Add(this.FlashPage_SDStartGroup);
			this.tabPage_Flash.Controls.Add(this.FlashPage_NextGroup);
			this.tabPage_Flash.Location = new System.Drawing.Point(4, 5);
			this.tabPage_Flash.Name = "tabPage_Flash";
			this.tabPage_Flash.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Flash.Size = new System.Drawing.Size(892, 631);
			this.tabPage_Flash.Text = "Flash";
			this.tabPage_Flash.UseVisualStyleBackColor = true;
			// 
			// FlashPage_SDGroup
			// 
			this.FlashPage_SDGroup.Controls.Add(this.FlashPage_SDCard);
			this.FlashPage_SDGroup.Controls.Add(this.FlashPage_SDSelect);
			this.FlashPage_SDGroup.Controls.Add(this.FlashPage_SDBrowser);
			this.FlashPage_SDGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_SDGroup.Location = new System.Drawing.Point(12, 12);
			this.FlashPage_SDGroup.Name = "FlashPage_SDGroup";
			this.FlashPage_SDGroup.Size = new System.Drawing.Size(868, 90);
			this.FlashPage_SDGroup.TabIndex = 0;
			this.FlashPage_SDGroup.TabStop = false;
			this.FlashPage_SDGroup.Text = "SD card / USB";
			// 
			// FlashPage_SDCard
			// 
			this.FlashPage_SDCard.Location = new System.Drawing.Point(16, 38);
			this.FlashPage_SDCard.Name = "FlashPage_SDCard";
			this.FlashPage_SDCard.Size = new System.Drawing.Size(140, 22);
			this.FlashPage_SDCard.TabIndex = 0;
			this.FlashPage_SDCard.Text = "SD card / USB";
			this.FlashPage_SDCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FlashPage_SDSelect
			// 
			this.FlashPage_SDSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_SDSelect.Location = new System.Drawing.Point(160, 36);
			this.FlashPage_SDSelect.Name = "FlashPage_SDSelect";
			this.FlashPage_SDSelect.Size = new System.Drawing.Size(560, 25);
			this.FlashPage_SDSelect.TabIndex = 1;
			this.FlashPage_SDSelect.TextChanged += new System.EventHandler(this.FlashPage_SDSelect_TextChanged);
			// 
			// FlashPage_SDBrowser
			// 
			this.FlashPage_SDBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_SDBrowser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.FlashPage_SDBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FlashPage_SDBrowser.ForeColor = System.Drawing.Color.White;
			this.FlashPage_SDBrowser.Location = new System.Drawing.Point(732, 30);
			this.FlashPage_SDBrowser.Name = "FlashPage_SDBrowser";
			this.FlashPage_SDBrowser.Size = new System.Drawing.Size(120, 38);
			this.FlashPage_SDBrowser.TabIndex = 2;
			this.FlashPage_SDBrowser.Text = "Browse...";
			this.FlashPage_SDBrowser.UseVisualStyleBackColor = false;
			// 
			// FlashPage_SDStatusGroup
			// 
			this.FlashPage_SDStatusGroup.Controls.Add(this.FlashPage_InforSDPanel);
			this.FlashPage_SDStatusGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_SDStatusGroup.Location = new System.Drawing.Point(12, 112);
			this.FlashPage_SDStatusGroup.Name = "FlashPage_SDStatusGroup";
			this.FlashPage_SDStatusGroup.Size = new System.Drawing.Size(868, 380);
			this.FlashPage_SDStatusGroup.TabIndex = 1;
			this.FlashPage_SDStatusGroup.TabStop = false;
			this.FlashPage_SDStatusGroup.Text = "SD card / USB status";
			// 
			// FlashPage_InforSDPanel
			// 
			this.FlashPage_InforSDPanel.Controls.Add(this.FlashPage_InforSDLabel);
			this.FlashPage_InforSDPanel.BackColor = System.Drawing.Color.White;
			this.FlashPage_InforSDPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FlashPage_InforSDPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlashPage_InforSDPanel.Location = new System.Drawing.Point(3, 21);
			this.FlashPage_InforSDPanel.Name = "FlashPage_InforSDPanel";
			this.FlashPage_InforSDPanel.Padding = new System.Windows.Forms.Padding(10);
			this.FlashPage_InforSDPanel.Size = new System.Drawing.Size(862, 356);
			this.FlashPage_InforSDPanel.TabIndex = 0;
			// 
			// FlashPage_InforSDLabel
			// 
			this.FlashPage_InforSDLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlashPage_InforSDLabel.Location = new System.Drawing.Point(10, 10);
			this.FlashPage_InforSDLabel.Name = "FlashPage_InforSDLabel";
			this.FlashPage_InforSDLabel.Size = new System.Drawing.Size(836, 330);
			this.FlashPage_InforSDLabel.TabIndex = 0;
			this.FlashPage_InforSDLabel.Text = "SD card / USB information";
			this.FlashPage_InforSDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FlashPage_SDStartGroup
			// 
			this.FlashPage_SDStartGroup.Controls.Add(this.FlashPage_SDStart);
			this.FlashPage_SDStartGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.FlashPage_SDStartGroup.Location = new System.Drawing.Point(12, 504);
			this.FlashPage_SDStartGroup.Name = "FlashPage_SDStartGroup";
			this.FlashPage_SDStartGroup.Size = new System.Drawing.Size(428, 90);
			this.FlashPage_SDStartGroup.TabIndex = 2;
			this.FlashPage_SDStartGroup.TabStop = false;
			this.FlashPage_SDStartGroup.Text = "";
			// 
			// FlashPage_SDStart
			// 
			this.FlashPage_SDStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_SDStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.FlashPage_SDStart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FlashPage_SDStart.ForeColor = System.Drawing.Color.White;
			this.FlashPage_SDStart.Location = new System.Drawing.Point(16, 30);
			this.FlashPage_SDStart.Name = "FlashPage_SDStart";
			this.FlashPage_SDStart.Size = new System.Drawing.Size(396, 44);
			this.FlashPage_SDStart.TabIndex = 0;
			this.FlashPage_SDStart.Text = "Start";
			this.FlashPage_SDStart.UseVisualStyleBackColor = false;
			// 
			// FlashPage_NextGroup
			// 
			this.FlashPage_NextGroup.Controls.Add(this.FlashPage_Next);
			this.FlashPage_NextGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_NextGroup.Location = new System.Drawing.Point(452, 504);
			this.FlashPage_NextGroup.Name = "FlashPage_NextGroup";
			this.FlashPage_NextGroup.Size = new System.Drawing.Size(428, 90);
			this.FlashPage_NextGroup.TabIndex = 3;
			this.FlashPage_NextGroup.TabStop = false;
			this.FlashPage_NextGroup.Text = "";
			// 
			// FlashPage_Next
			// 
			this.FlashPage_Next.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.FlashPage_Next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.FlashPage_Next.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FlashPage_Next.ForeColor = System.Drawing.Color.White;
			this.FlashPage_Next.Location = new System.Drawing.Point(16, 30);
			this.FlashPage_Next.Name = "FlashPage_Next";
			this.FlashPage_Next.Size = new System.Drawing.Size(396, 44);
			this.FlashPage_Next.TabIndex = 0;
			this.FlashPage_Next.Text = "Next";
			this.FlashPage_Next.UseVisualStyleBackColor = false;
			this.FlashPage_Next.Click += new System.EventHandler(this.FlashPage_Next_Click);
			// 
			// tabPage_mapStatus
			// 
			this.tabPage_mapStatus.Controls.Add(this.checkPage_inforGroup);
			this.tabPage_mapStatus.Controls.Add(this.checkPage_warrantyGroup);
			this.tabPage_mapStatus.Controls.Add(this.checkPage_checkPanelGroup);
			this.tabPage_mapStatus.Controls.Add(this.checkPage_nextGroup);
			this.tabPage_mapStatus.Controls.Add(this.pb_checkBanner);
			this.tabPage_mapStatus.Location = new System.Drawing.Point(4, 5);
			this.tabPage_mapStatus.Name = "tabPage_mapStatus";
			this.tabPage_mapStatus.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_mapStatus.Size = new System.Drawing.Size(892, 631);
			this.tabPage_mapStatus.Text = "Map status";
			this.tabPage_mapStatus.UseVisualStyleBackColor = true;
			// 
			// checkPage_inforGroup
			// 
			this.checkPage_inforGroup.Controls.Add(this.checkPage_modelLabel);
			this.checkPage_inforGroup.Controls.Add(this.checkPage_textBoxModel);
			this.checkPage_inforGroup.Controls.Add(this.checkPage_deviceIDLabel);
			this.checkPage_inforGroup.Controls.Add(this.checkPage_textBoxDeviceID);
			this.checkPage_inforGroup.Location = new System.Drawing.Point(12, 150);
			this.checkPage_inforGroup.Name = "checkPage_inforGroup";
			this.checkPage_inforGroup.Size = new System.Drawing.Size(430, 100);
			this.checkPage_inforGroup.TabIndex = 0;
			this.checkPage_inforGroup.TabStop = false;
			this.checkPage_inforGroup.Text = "Device";
			// 
			// checkPage_modelLabel
			// 
			this.checkPage_modelLabel.Location = new System.Drawing.Point(16, 32);
			this.checkPage_modelLabel.Name = "checkPage_modelLabel";
			this.checkPage_modelLabel.Size = new System.Drawing.Size(120, 22);
			this.checkPage_modelLabel.TabIndex = 0;
			this.checkPage_modelLabel.Text = "Model";
			// 
			// checkPage_textBoxModel
			// 
			this.checkPage_textBoxModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_textBoxModel.Location = new System.Drawing.Point(140, 30);
			this.checkPage_textBoxModel.Name = "checkPage_textBoxModel";
			this.checkPage_textBoxModel.ReadOnly = true;
			this.checkPage_textBoxModel.Size = new System.Drawing.Size(270, 25);
			this.checkPage_textBoxModel.TabIndex = 1;
			// 
			// checkPage_deviceIDLabel
			// 
			this.checkPage_deviceIDLabel.Location = new System.Drawing.Point(16, 66);
			this.checkPage_deviceIDLabel.Name = "checkPage_deviceIDLabel";
			this.checkPage_deviceIDLabel.Size = new System.Drawing.Size(120, 22);
			this.checkPage_deviceIDLabel.TabIndex = 2;
			this.checkPage_deviceIDLabel.Text = "Device ID";
			// 
			// checkPage_textBoxDeviceID
			// 
			this.checkPage_textBoxDeviceID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_textBoxDeviceID.Location = new System.Drawing.Point(140, 64);
			this.checkPage_textBoxDeviceID.Name = "checkPage_textBoxDeviceID";
			this.checkPage_textBoxDeviceID.ReadOnly = true;
			this.checkPage_textBoxDeviceID.Size = new System.Drawing.Size(270, 25);
			this.checkPage_textBoxDeviceID.TabIndex = 3;
			// 
			// checkPage_warrantyGroup
			// 
			this.checkPage_warrantyGroup.Controls.Add(this.checkPage_textBoxWarranty);
			this.checkPage_warrantyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_warrantyGroup.Location = new System.Drawing.Point(450, 150);
			this.checkPage_warrantyGroup.Name = "checkPage_warrantyGroup";
			this.checkPage_warrantyGroup.Size = new System.Drawing.Size(430, 100);
			this.checkPage_warrantyGroup.TabIndex = 1;
			this.checkPage_warrantyGroup.TabStop = false;
			this.checkPage_warrantyGroup.Text = "Warranty period";
			// 
			// checkPage_textBoxWarranty
			// 
			this.checkPage_textBoxWarranty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_textBoxWarranty.Location = new System.Drawing.Point(16, 46);
			this.checkPage_textBoxWarranty.Name = "checkPage_textBoxWarranty";
			this.checkPage_textBoxWarranty.ReadOnly = true;
			this.checkPage_textBoxWarranty.Size = new System.Drawing.Size(398, 25);
			this.checkPage_textBoxWarranty.TabIndex = 0;
			// 
			// checkPage_checkPanelGroup
			// 
			this.checkPage_checkPanelGroup.Controls.Add(this.tableLayoutPanel3);
			this.checkPage_checkPanelGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_checkPanelGroup.Location = new System.Drawing.Point(12, 260);
			this.checkPage_checkPanelGroup.Name = "checkPage_checkPanelGroup";
			this.checkPage_checkPanelGroup.Size = new System.Drawing.Size(868, 260);
			this.checkPage_checkPanelGroup.TabIndex = 2;
			this.checkPage_checkPanelGroup.TabStop = false;
			this.checkPage_checkPanelGroup.Text = "Map status";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.checkPage_unknownSdPanel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.checkPage_noUpdatePanel, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.checkPage_mapUpdatePanel, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.checkPage_keyUpdatePanel, 0, 3);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 21);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(862, 236);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// checkPage_unknownSdPanel
			// 
			this.checkPage_unknownSdPanel.Controls.Add(this.checkPage_unknownSdLabel);
			this.checkPage_unknownSdPanel.BackColor = System.Drawing.Color.LightGray;
			this.checkPage_unknownSdPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_unknownSdPanel.Location = new System.Drawing.Point(3, 3);
			this.checkPage_unknownSdPanel.Name = "checkPage_unknownSdPanel";
			this.checkPage_unknownSdPanel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_unknownSdPanel.TabIndex = 0;
			// 
			// checkPage_unknownSdLabel
			// 
			this.checkPage_unknownSdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_unknownSdLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.checkPage_unknownSdLabel.Location = new System.Drawing.Point(0, 0);
			this.checkPage_unknownSdLabel.Name = "checkPage_unknownSdLabel";
			this.checkPage_unknownSdLabel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_unknownSdLabel.TabIndex = 0;
			this.checkPage_unknownSdLabel.Text = "Unknown SD card / USB";
			this.checkPage_unknownSdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkPage_noUpdatePanel
			// 
			this.checkPage_noUpdatePanel.Controls.Add(this.checkPage_noUpdateLabel);
			this.checkPage_noUpdatePanel.BackColor = System.Drawing.Color.LightGray;
			this.checkPage_noUpdatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_noUpdatePanel.Location = new System.Drawing.Point(3, 61);
			this.checkPage_noUpdatePanel.Name = "checkPage_noUpdatePanel";
			this.checkPage_noUpdatePanel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_noUpdatePanel.TabIndex = 1;
			// 
			// checkPage_noUpdateLabel
			// 
			this.checkPage_noUpdateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_noUpdateLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.checkPage_noUpdateLabel.Location = new System.Drawing.Point(0, 0);
			this.checkPage_noUpdateLabel.Name = "checkPage_noUpdateLabel";
			this.checkPage_noUpdateLabel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_noUpdateLabel.TabIndex = 0;
			this.checkPage_noUpdateLabel.Text = "No need to upgrade";
			this.checkPage_noUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkPage_mapUpdatePanel
			// 
			this.checkPage_mapUpdatePanel.Controls.Add(this.checkPage_mapUpdateLabel);
			this.checkPage_mapUpdatePanel.BackColor = System.Drawing.Color.LightGray;
			this.checkPage_mapUpdatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_mapUpdatePanel.Location = new System.Drawing.Point(3, 119);
			this.checkPage_mapUpdatePanel.Name = "checkPage_mapUpdatePanel";
			this.checkPage_mapUpdatePanel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_mapUpdatePanel.TabIndex = 2;
			// 
			// checkPage_mapUpdateLabel
			// 
			this.checkPage_mapUpdateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_mapUpdateLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.checkPage_mapUpdateLabel.Location = new System.Drawing.Point(0, 0);
			this.checkPage_mapUpdateLabel.Name = "checkPage_mapUpdateLabel";
			this.checkPage_mapUpdateLabel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_mapUpdateLabel.TabIndex = 0;
			this.checkPage_mapUpdateLabel.Text = "Map is out of date";
			this.checkPage_mapUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkPage_keyUpdatePanel
			// 
			this.checkPage_keyUpdatePanel.Controls.Add(this.checkPage_keyUpdateLabel);
			this.checkPage_keyUpdatePanel.BackColor = System.Drawing.Color.LightGray;
			this.checkPage_keyUpdatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_keyUpdatePanel.Location = new System.Drawing.Point(3, 177);
			this.checkPage_keyUpdatePanel.Name = "checkPage_keyUpdatePanel";
			this.checkPage_keyUpdatePanel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_keyUpdatePanel.TabIndex = 3;
			// 
			// checkPage_keyUpdateLabel
			// 
			this.checkPage_keyUpdateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPage_keyUpdateLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.checkPage_keyUpdateLabel.Location = new System.Drawing.Point(0, 0);
			this.checkPage_keyUpdateLabel.Name = "checkPage_keyUpdateLabel";
			this.checkPage_keyUpdateLabel.Size = new System.Drawing.Size(850, 52);
			this.checkPage_keyUpdateLabel.TabIndex = 0;
			this.checkPage_keyUpdateLabel.Text = "Key expired";
			this.checkPage_keyUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkPage_nextGroup
			// 
			this.checkPage_nextGroup.Controls.Add(this.checkPage_nextBtn);
			this.checkPage_nextGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_nextGroup.Location = new System.Drawing.Point(12, 530);
			this.checkPage_nextGroup.Name = "checkPage_nextGroup";
			this.checkPage_nextGroup.Size = new System.Drawing.Size(868, 88);
			this.checkPage_nextGroup.TabIndex = 3;
			this.checkPage_nextGroup.TabStop = false;
			this.checkPage_nextGroup.Text = "";
			// 
			// checkPage_nextBtn
			// 
			this.checkPage_nextBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkPage_nextBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.checkPage_nextBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkPage_nextBtn.ForeColor = System.Drawing.Color.White;
			this.checkPage_nextBtn.Location = new System.Drawing.Point(680, 26);
			this.checkPage_nextBtn.Name = "checkPage_nextBtn";
			this.checkPage_nextBtn.Size = new System.Drawing.Size(172, 46);
			this.checkPage_nextBtn.TabIndex = 0;
			this.checkPage_nextBtn.Text = "Next";
			this.checkPage_nextBtn.UseVisualStyleBackColor = false;
			this.checkPage_nextBtn.Click += new System.EventHandler(this.checkPage_nextBtn_Click);
			// 
			// pb_checkBanner
			// 
			this.pb_checkBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_checkBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_checkBanner.Name = "pb_checkBanner";
			this.pb_checkBanner.Size = new System.Drawing.Size(892, 140);
			this.pb_checkBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_checkBanner.TabIndex = 4;
			this.pb_checkBanner.TabStop = false;
			// 
			// tabPage_key
			// 
			this.tabPage_key.Controls.Add(this.label_keyBanner);
			this.tabPage_key.Controls.Add(this.btn_buyOnline);
			this.tabPage_key.Controls.Add(this.pb_keyBanner);
			this.tabPage_key.Controls.Add(this.keyPage_SCIDGroup);
			this.tabPage_key.Location = new System.Drawing.Point(4, 5);
			this.tabPage_key.Name = "tabPage_key";
			this.tabPage_key.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_key.Size = new System.Drawing.Size(892, 631);
			this.tabPage_key.Text = "Key";
			this.tabPage_key.UseVisualStyleBackColor = true;
			// 
			// label_keyBanner
			// 
			this.label_keyBanner.BackColor = System.Drawing.Color.Transparent;
			this.label_keyBanner.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_keyBanner.Location = new System.Drawing.Point(20, 20);
			this.label_keyBanner.Name = "label_keyBanner";
			this.label_keyBanner.Size = new System.Drawing.Size(640, 110);
			this.label_keyBanner.TabIndex = 0;
			this.label_keyBanner.Text = "Please input the secret code";
			// 
			// btn_buyOnline
			// 
			this.btn_buyOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_buyOnline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.btn_buyOnline.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_buyOnline.ForeColor = System.Drawing.Color.White;
			this.btn_buyOnline.Location = new System.Drawing.Point(690, 48);
			this.btn_buyOnline.Name = "btn_buyOnline";
			this.btn_buyOnline.Size = new System.Drawing.Size(180, 50);
			this.btn_buyOnline.TabIndex = 1;
			this.btn_buyOnline.Text = "Buy online";
			this.btn_buyOnline.UseVisualStyleBackColor = false;
			this.btn_buyOnline.Click += new System.EventHandler(this.keyPage_buySCIDBtn_Click);
			// 
			// pb_keyBanner
			// 
			this.pb_keyBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_keyBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_keyBanner.Name = "pb_keyBanner";
			this.pb_keyBanner.Size = new System.Drawing.Size(892, 150);
			this.pb_keyBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_keyBanner.TabIndex = 2;
			this.pb_keyBanner.TabStop = false;
			// 
			// keyPage_SCIDGroup
			// 
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_modelLabel);
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_textBoxModel);
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_deviceIDLabel);
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_textBoxDeviceID);
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_secretCodeLabel);
			this.keyPage_SCIDGroup.Controls.Add(this.panel_SC);
			this.keyPage_SCIDGroup.Controls.Add(this.keyPage_getKeyBtn);
			this.keyPage_SCIDGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.keyPage_SCIDGroup.Location = new System.Drawing.Point(12, 162);
			this.keyPage_SCIDGroup.Name = "keyPage_SCIDGroup";
			this.keyPage_SCIDGroup.Size = new System.Drawing.Size(868, 316);
			this.keyPage_SCIDGroup.TabIndex = 3;
			this.keyPage_SCIDGroup.TabStop = false;
			this.keyPage_SCIDGroup.Text = "Please input the secret code";
			// 
			// keyPage_modelLabel
			// 
			this.keyPage_modelLabel.Location = new System.Drawing.Point(20, 36);
			this.keyPage_modelLabel.Name = "keyPage_modelLabel";
			this.keyPage_modelLabel.Size = new System.Drawing.Size(150, 22);
			this.keyPage_modelLabel.TabIndex = 0;
			this.keyPage_modelLabel.Text = "Model";
			// 
			// keyPage_textBoxModel
			// 
			this.keyPage_textBoxModel.Location = new System.Drawing.Point(180, 34);
			this.keyPage_textBoxModel.Name = "keyPage_textBoxModel";
			this.keyPage_textBoxModel.ReadOnly = true;
			this.keyPage_textBoxModel.Size = new System.Drawing.Size(300, 25);
			this.keyPage_textBoxModel.TabIndex = 1;
			// 
			// keyPage_deviceIDLabel
			// 
			this.keyPage_deviceIDLabel.Location = new System.Drawing.Point(20, 76);
			this.keyPage_deviceIDLabel.Name = "keyPage_deviceIDLabel";
			this.keyPage_deviceIDLabel.Size = new System.Drawing.Size(150, 22);
			this.keyPage_deviceIDLabel.TabIndex = 2;
			this.keyPage_deviceIDLabel.Text = "Device ID";
			// 
			// keyPage_textBoxDeviceID
			// 
			this.keyPage_textBoxDeviceID.Location = new System.Drawing.Point(180, 74);
			this.keyPage_textBoxDeviceID.Name = "keyPage_textBoxDeviceID";
			this.keyPage_textBoxDeviceID.ReadOnly = true;
			this.keyPage_textBoxDeviceID.Size = new System.Drawing.Size(300, 25);
			this.keyPage_textBoxDeviceID.TabIndex = 3;
			// 
			// keyPage_secretCodeLabel
			// 
			this.keyPage_secretCodeLabel.Location = new System.Drawing.Point(20, 124);
			this.keyPage_secretCodeLabel.Name = "keyPage_secretCodeLabel";
			this.keyPage_secretCodeLabel.Size = new System.Drawing.Size(600, 22);
			this.keyPage_secretCodeLabel.TabIndex = 4;
			this.keyPage_secretCodeLabel.Text = "Secret code";
			// 
			// panel_SC
			// 
			this.panel_SC.Controls.Add(this.keyPage_textBoxSC1);
			this.panel_SC.Controls.Add(this.keyPage_textBoxPot1);
			this.panel_SC.Controls.Add(this.keyPage_textBoxSC2);
			this.panel_SC.Controls.Add(this.keyPage_textBoxPot2);
			this.panel_SC.Controls.Add(this.keyPage_textBoxSC3);
			this.panel_SC.Controls.Add(this.keyPage_textBoxPot3);
			this.panel_SC.Controls.Add(this.keyPage_textBoxSC4);
			this.panel_SC.Controls.Add(this.keyPage_textBoxPot4);
			this.panel_SC.Controls.Add(this.keyPage_textBoxSC5);
			this.panel_SC.Location = new System.Drawing.Point(20, 152);
			this.panel_SC.Name = "panel_SC";
			this.panel_SC.Size = new System.Drawing.Size(620, 44);
			this.panel_SC.TabIndex = 5;
			// 
			// keyPage_textBoxSC1
			// 
			this.keyPage_textBoxSC1.Location = new System.Drawing.Point(0, 8);
			this.keyPage_textBoxSC1.MaxLength = 4;
			this.keyPage_textBoxSC1.Name = "keyPage_textBoxSC1";
			this.keyPage_textBoxSC1.Size = new System.Drawing.Size(100, 25);
			this.keyPage_textBoxSC1.TabIndex = 0;
			this.keyPage_textBoxSC1.TextChanged += new System.EventHandler(this.keyPage_textBoxSC1_TextChanged);
			// 
			// keyPage_textBoxPot1
			// 
			this.keyPage_textBoxPot1.Location = new System.Drawing.Point(102, 10);
			this.keyPage_textBoxPot1.Name = "keyPage_textBoxPot1";
			this.keyPage_textBoxPot1.Size = new System.Drawing.Size(24, 22);
			this.keyPage_textBoxPot1.TabIndex = 1;
			this.keyPage_textBoxPot1.Text = "-";
			this.keyPage_textBoxPot1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// keyPage_textBoxSC2
			// 
			this.keyPage_textBoxSC2.Location = new System.Drawing.Point(128, 8);
			this.keyPage_textBoxSC2.MaxLength = 4;
			this.keyPage_textBoxSC2.Name = "keyPage_textBoxSC2";
			this.keyPage_textBoxSC2.Size = new System.Drawing.Size(100, 25);
			this.keyPage_textBoxSC2.TabIndex = 2;
			this.keyPage_textBoxSC2.TextChanged += new System.EventHandler(this.keyPage_textBoxSC2_TextChanged);
			// 
			// keyPage_textBoxPot2
			// 
			this.keyPage_textBoxPot2.Location = new System.Drawing.Point(230, 10);
			this.keyPage_textBoxPot2.Name = "keyPage_textBoxPot2";
			this.keyPage_textBoxPot2.Size = new System.Drawing.Size(24, 22);
			this.keyPage_textBoxPot2.TabIndex = 3;
			this.keyPage_textBoxPot2.Text = "-";
			this.keyPage_textBoxPot2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// keyPage_textBoxSC3
			// 
			this.keyPage_textBoxSC3.Location = new System.Drawing.Point(256, 8);
			this.keyPage_textBoxSC3.MaxLength = 4;
			this.keyPage_textBoxSC3.Name = "keyPage_textBoxSC3";
			this.keyPage_textBoxSC3.Size = new System.Drawing.Size(100, 25);
			this.keyPage_textBoxSC3.TabIndex = 4;
			this.keyPage_textBoxSC3.TextChanged += new System.EventHandler(this.keyPage_textBoxSC3_TextChanged);
			// 
			// keyPage_textBoxPot3
			// 
			this.keyPage_textBoxPot3.Location = new System.Drawing.Point(358, 10);
			this.keyPage_textBoxPot3.Name = "keyPage_textBoxPot3";
			this.keyPage_textBoxPot3.Size = new System.Drawing.Size(24, 22);
			this.keyPage_textBoxPot3.TabIndex = 5;
			this.keyPage_textBoxPot3.Text = "-";
			this.keyPage_textBoxPot3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// keyPage_textBoxSC4
			// 
			this.keyPage_textBoxSC4.Location = new System.Drawing.Point(384, 8);
			this.keyPage_textBoxSC4.MaxLength = 4;
			this.keyPage_textBoxSC4.Name = "keyPage_textBoxSC4";
			this.keyPage_textBoxSC4.Size = new System.Drawing.Size(100, 25);
			this.keyPage_textBoxSC4.TabIndex = 6;
			this.keyPage_textBoxSC4.TextChanged += new System.EventHandler(this.keyPage_textBoxSC4_TextChanged);
			// 
			// keyPage_textBoxPot4
			// 
			this.keyPage_textBoxPot4.Location = new System.Drawing.Point(486, 10);
			this.keyPage_textBoxPot4.Name = "keyPage_textBoxPot4";
			this.keyPage_textBoxPot4.Size = new System.Drawing.Size(24, 22);
			this.keyPage_textBoxPot4.TabIndex = 7;
			this.keyPage_textBoxPot4.Text = "-";
			this.keyPage_textBoxPot4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// keyPage_textBoxSC5
			// 
			this.keyPage_textBoxSC5.Location = new System.Drawing.Point(512, 8);
			this.keyPage_textBoxSC5.MaxLength = 4;
			this.keyPage_textBoxSC5.Name = "keyPage_textBoxSC5";
			this.keyPage_textBoxSC5.Size = new System.Drawing.Size(100, 25);
			this.keyPage_textBoxSC5.TabIndex = 8;
			this.keyPage_textBoxSC5.TextChanged += new System.EventHandler(this.keyPage_textBoxSC5_TextChanged);
			// 
			// keyPage_getKeyBtn
			// 
			this.keyPage_getKeyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.keyPage_getKeyBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.keyPage_getKeyBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.keyPage_getKeyBtn.Enabled = false;
			this.keyPage_getKeyBtn.ForeColor = System.Drawing.Color.White;
			this.keyPage_getKeyBtn.Location = new System.Drawing.Point(676, 248);
			this.keyPage_getKeyBtn.Name = "keyPage_getKeyBtn";
			this.keyPage_getKeyBtn.Size = new System.Drawing.Size(172, 50);
			this.keyPage_getKeyBtn.TabIndex = 6;
			this.keyPage_getKeyBtn.Text = "Next";
			this.keyPage_getKeyBtn.UseVisualStyleBackColor = false;
			this.keyPage_getKeyBtn.Click += new System.EventHandler(this.keyPage_getKeyBtn_Click);
			// 
			// tabPage_Finish
			// 
			this.tabPage_Finish.Controls.Add(this.label_finishBanner);
			this.tabPage_Finish.Controls.Add(this.pb_finishFlag);
			this.tabPage_Finish.Controls.Add(this.pb_finishBanner);
			this.tabPage_Finish.Controls.Add(this.groupBox1);
			this.tabPage_Finish.Controls.Add(this.button_finishPage_home);
			this.tabPage_Finish.Controls.Add(this.button_finishPage_close);
			this.tabPage_Finish.Location = new System.Drawing.Point(4, 5);
			this.tabPage_Finish.Name = "tabPage_Finish";
			this.tabPage_Finish.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Finish.Size = new System.Drawing.Size(892, 631);
			this.tabPage_Finish.Text = "Finish";
			this.tabPage_Finish.UseVisualStyleBackColor = true;
			// 
			// label_finishBanner
			// 
			this.label_finishBanner.BackColor = System.Drawing.Color.Transparent;
			this.label_finishBanner.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_finishBanner.Location = new System.Drawing.Point(246, 10);
			this.label_finishBanner.Name = "label_finishBanner";
			this.label_finishBanner.Size = new System.Drawing.Size(400, 60);
			this.label_finishBanner.TabIndex = 0;
			this.label_finishBanner.Text = "FINISH";
			this.label_finishBanner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pb_finishFlag
			// 
			this.pb_finishFlag.BackColor = System.Drawing.Color.Transparent;
			this.pb_finishFlag.Location = new System.Drawing.Point(10, 10);
			this.pb_finishFlag.Name = "pb_finishFlag";
			this.pb_finishFlag.Size = new System.Drawing.Size(64, 64);
			this.pb_finishFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_finishFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_finishFlag.TabIndex = 1;
			this.pb_finishFlag.TabStop = false;
			// 
			// pb_finishBanner
			// 
			this.pb_finishBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_finishBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_finishBanner.Name = "pb_finishBanner";
			this.pb_finishBanner.Size = new System.Drawing.Size(892, 150);
			this.pb_finishBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_finishBanner.TabIndex = 2;
			this.pb_finishBanner.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label_finishPage_status);
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(12, 162);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(868, 360);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "";
			// 
			// label_finishPage_status
			// 
			this.label_finishPage_status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_finishPage_status.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_finishPage_status.Location = new System.Drawing.Point(3, 21);
			this.label_finishPage_status.Name = "label_finishPage_status";
			this.label_finishPage_status.Padding = new System.Windows.Forms.Padding(10);
			this.label_finishPage_status.Size = new System.Drawing.Size(862, 336);
			this.label_finishPage_status.TabIndex = 0;
			this.label_finishPage_status.Text = "Status";
			this.label_finishPage_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_finishPage_home
			// 
			this.button_finishPage_home.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_finishPage_home.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_finishPage_home.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_finishPage_home.ForeColor = System.Drawing.Color.White;
			this.button_finishPage_home.Location = new System.Drawing.Point(516, 540);
			this.button_finishPage_home.Name = "button_finishPage_home";
			this.button_finishPage_home.Size = new System.Drawing.Size(172, 50);
			this.button_finishPage_home.TabIndex = 4;
			this.button_finishPage_home.Text = "Home";
			this.button_finishPage_home.UseVisualStyleBackColor = false;
			this.button_finishPage_home.Click += new System.EventHandler(this.button_finishPage_home_Click);
			// 
			// button_finishPage_close
			// 
			this.button_finishPage_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_finishPage_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_finishPage_close.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_finishPage_close.ForeColor = System.Drawing.Color.White;
			this.button_finishPage_close.Location = new System.Drawing.Point(708, 540);
			this.button_finishPage_close.Name = "button_finishPage_close";
			this.button_finishPage_close.Size = new System.Drawing.Size(172, 50);
			this.button_finishPage_close.TabIndex = 5;
			this.button_finishPage_close.Text = "Close";
			this.button_finishPage_close.UseVisualStyleBackColor = false;
			this.button_finishPage_close.Click += new System.EventHandler(this.button_finishPage_close_Click);
			// 
			// tabPage_activation
			// 
			this.tabPage_activation.Controls.Add(this.label_activationBanner);
			this.tabPage_activation.Controls.Add(this.pb_activationBanner);
			this.tabPage_activation.Controls.Add(this.groupBox_activation_1);
			this.tabPage_activation.Controls.Add(this.groupBox_activation_2);
			this.tabPage_activation.Location = new System.Drawing.Point(4, 5);
			this.tabPage_activation.Name = "tabPage_activation";
			this.tabPage_activation.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_activation.Size = new System.Drawing.Size(892, 631);
			this.tabPage_activation.Text = "Activation";
			this.tabPage_activation.UseVisualStyleBackColor = true;
			// 
			// label_activationBanner
			// 
			this.label_activationBanner.BackColor = System.Drawing.Color.Transparent;
			this.label_activationBanner.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_activationBanner.Location = new System.Drawing.Point(20, 20);
			this.label_activationBanner.Name = "label_activationBanner";
			this.label_activationBanner.Size = new System.Drawing.Size(852, 110);
			this.label_activationBanner.TabIndex = 0;
			this.label_activationBanner.Text = "Activation";
			// 
			// pb_activationBanner
			// 
			this.pb_activationBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_activationBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_activationBanner.Name = "pb_activationBanner";
			this.pb_activationBanner.Size = new System.Drawing.Size(892, 150);
			this.pb_activationBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_activationBanner.TabIndex = 1;
			this.pb_activationBanner.TabStop = false;
			// 
			// groupBox_activation_1
			// 
			this.groupBox_activation_1.Controls.Add(this.label_activation_model);
			this.groupBox_activation_1.Controls.Add(this.textBox_activation_model);
			this.groupBox_activation_1.Controls.Add(this.label_activation_deviceId);
			this.groupBox_activation_1.Controls.Add(this.textBox_activation_deviceId);
			this.groupBox_activation_1.Controls.Add(this.label1);
			this.groupBox_activation_1.Controls.Add(this.textBox_activation_UUID);
			this.groupBox_activation_1.Controls.Add(this.button_activation_next);
			this.groupBox_activation_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_activation_1.Location = new System.Drawing.Point(12, 160);
			this.groupBox_activation_1.Name = "groupBox_activation_1";
			this.groupBox_activation_1.Size = new System.Drawing.Size(868, 190);
			this.groupBox_activation_1.TabIndex = 2;
			this.groupBox_activation_1.TabStop = false;
			this.groupBox_activation_1.Text = "Step 1";
			// 
			// label_activation_model
			// 
			this.label_activation_model.Location = new System.Drawing.Point(20, 36);
			this.label_activation_model.Name = "label_activation_model";
			this.label_activation_model.Size = new System.Drawing.Size(160, 22);
			this.label_activation_model.TabIndex = 0;
			this.label_activation_model.Text = "Model";
			// 
			// textBox_activation_model
			// 
			this.textBox_activation_model.Location = new System.Drawing.Point(190, 34);
			this.textBox_activation_model.Name = "textBox_activation_model";
			this.textBox_activation_model.ReadOnly = true;
			this.textBox_activation_model.Size = new System.Drawing.Size(360, 25);
			this.textBox_activation_model.TabIndex = 1;
			// 
			// label_activation_deviceId
			// 
			this.label_activation_deviceId.Location = new System.Drawing.Point(20, 74);
			this.label_activation_deviceId.Name = "label_activation_deviceId";
			this.label_activation_deviceId.Size = new System.Drawing.Size(160, 22);
			this.label_activation_deviceId.TabIndex = 2;
			this.label_activation_deviceId.Text = "Device ID";
			// 
			// textBox_activation_deviceId
			// 
			this.textBox_activation_deviceId.Location = new System.Drawing.Point(190, 72);
			this.textBox_activation_deviceId.Name = "textBox_activation_deviceId";
			this.textBox_activation_deviceId.Size = new System.Drawing.Size(360, 25);
			this.textBox_activation_deviceId.TabIndex = 3;
			this.textBox_activation_deviceId.TextChanged += new System.EventHandler(this.textBox_activation_deviceId_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 22);
			this.label1.TabIndex = 4;
			this.label1.Text = "UUID";
			// 
			// textBox_activation_UUID
			// 
			this.textBox_activation_UUID.Location = new System.Drawing.Point(190, 110);
			this.textBox_activation_UUID.Name = "textBox_activation_UUID";
			this.textBox_activation_UUID.ReadOnly = true;
			this.textBox_activation_UUID.Size = new System.Drawing.Size(360, 25);
			this.textBox_activation_UUID.TabIndex = 5;
			// 
			// button_activation_next
			// 
			this.button_activation_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_activation_next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_activation_next.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_activation_next.ForeColor = System.Drawing.Color.White;
			this.button_activation_next.Location = new System.Drawing.Point(676, 124);
			this.button_activation_next.Name = "button_activation_next";
			this.button_activation_next.Size = new System.Drawing.Size(172, 50);
			this.button_activation_next.TabIndex = 6;
			this.button_activation_next.Text = "Next";
			this.button_activation_next.UseVisualStyleBackColor = false;
			this.button_activation_next.Click += new System.EventHandler(this.Activation_button_next_Click);
			// 
			// groupBox_activation_2
			// 
			this.groupBox_activation_2.Controls.Add(this.label_activation_code);
			this.groupBox_activation_2.Controls.Add(this.textBox_activation_code1);
			this.groupBox_activation_2.Controls.Add(this.label3);
			this.groupBox_activation_2.Controls.Add(this.textBox_activation_code2);
			this.groupBox_activation_2.Controls.Add(this.label4);
			this.groupBox_activation_2.Controls.Add(this.textBox_activation_code3);
			this.groupBox_activation_2.Controls.Add(this.label5);
			this.groupBox_activation_2.Controls.Add(this.textBox_activation_code4);
			this.groupBox_activation_2.Controls.Add(this.label6);
			this.groupBox_activation_2.Controls.Add(this.textBox_activation_code5);
			this.groupBox_activation_2.Controls.Add(this.button_activation_first);
			this.groupBox_activation_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_activation_2.Location = new System.Drawing.Point(12, 360);
			this.groupBox_activation_2.Name = "groupBox_activation_2";
			this.groupBox_activation_2.Size = new System.Drawing.Size(868, 170);
			this.groupBox_activation_2.TabIndex = 3;
			this.groupBox_activation_2.TabStop = false;
			this.groupBox_activation_2.Text = "Step 2";
			// 
			// label_activation_code
			// 
			this.label_activation_code.Location = new System.Drawing.Point(20, 36);
			this.label_activation_code.Name = "label_activation_code";
			this.label_activation_code.Size = new System.Drawing.Size(600, 22);
			this.label_activation_code.TabIndex = 0;
			this.label_activation_code.Text = "Activation code";
			// 
			// textBox_activation_code1
			// 
			this.textBox_activation_code1.Location = new System.Drawing.Point(20, 72);
			this.textBox_activation_code1.MaxLength = 4;
			this.textBox_activation_code1.Name = "textBox_activation_code1";
			this.textBox_activation_code1.Size = new System.Drawing.Size(100, 25);
			this.textBox_activation_code1.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(122, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 22);
			this.label3.TabIndex = 2;
			this.label3.Text = "-";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_activation_code2
			// 
			this.textBox_activation_code2.Location = new System.Drawing.Point(148, 72);
			this.textBox_activation_code2.MaxLength = 4;
			this.textBox_activation_code2.Name = "textBox_activation_code2";
			this.textBox_activation_code2.Size = new System.Drawing.Size(100, 25);
			this.textBox_activation_code2.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(250, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 22);
			this.label4.TabIndex = 4;
			this.label4.Text = "-";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_activation_code3
			// 
			this.textBox_activation_code3.Location = new System.Drawing.Point(276, 72);
			this.textBox_activation_code3.MaxLength = 4;
			this.textBox_activation_code3.Name = "textBox_activation_code3";
			this.textBox_activation_code3.Size = new System.Drawing.Size(100, 25);
			this.textBox_activation_code3.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(378, 74);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 22);
			this.label5.TabIndex = 6;
			this.label5.Text = "-";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_activation_code4
			// 
			this.textBox_activation_code4.Location = new System.Drawing.Point(404, 72);
			this.textBox_activation_code4.MaxLength = 4;
			this.textBox_activation_code4.Name = "textBox_activation_code4";
			this.textBox_activation_code4.Size = new System.Drawing.Size(100, 25);
			this.textBox_activation_code4.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(506, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 22);
			this.label6.TabIndex = 8;
			this.label6.Text = "-";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_activation_code5
			// 
			this.textBox_activation_code5.Location = new System.Drawing.Point(532, 72);
			this.textBox_activation_code5.MaxLength = 4;
			this.textBox_activation_code5.Name = "textBox_activation_code5";
			this.textBox_activation_code5.Size = new System.Drawing.Size(100, 25);
			this.textBox_activation_code5.TabIndex = 9;
			// 
			// button_activation_first
			// 
			this.button_activation_first.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_activation_first.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_activation_first.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_activation_first.ForeColor = System.Drawing.Color.White;
			this.button_activation_first.Location = new System.Drawing.Point(676, 104);
			this.button_activation_first.Name = "button_activation_first";
			this.button_activation_first.Size = new System.Drawing.Size(172, 50);
			this.button_activation_first.TabIndex = 10;
			this.button_activation_first.Text = "Start";
			this.button_activation_first.UseVisualStyleBackColor = false;
			this.button_activation_first.Click += new System.EventHandler(this.Activation_button_Start_Click);
			// 
			// tabPage_modelMap
			// 
			this.tabPage_modelMap.Controls.Add(this.label_modelMap_banner);
			this.tabPage_modelMap.Controls.Add(this.pb_modelMap_banner);
			this.tabPage_modelMap.Controls.Add(this.listView_modelMap);
			this.tabPage_modelMap.Controls.Add(this.button_modelMap_next);
			this.tabPage_modelMap.Location = new System.Drawing.Point(4, 5);
			this.tabPage_modelMap.Name = "tabPage_modelMap";
			this.tabPage_modelMap.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_modelMap.Size = new System.Drawing.Size(892, 631);
			this.tabPage_modelMap.Text = "Model map";
			this.tabPage_modelMap.UseVisualStyleBackColor = true;
			// 
			// label_modelMap_banner
			// 
			this.label_modelMap_banner.BackColor = System.Drawing.Color.Transparent;
			this.label_modelMap_banner.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_modelMap_banner.Location = new System.Drawing.Point(20, 20);
			this.label_modelMap_banner.Name = "label_modelMap_banner";
			this.label_modelMap_banner.Size = new System.Drawing.Size(852, 110);
			this.label_modelMap_banner.TabIndex = 0;
			this.label_modelMap_banner.Text = "Select one map";
			// 
			// pb_modelMap_banner
			// 
			this.pb_modelMap_banner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_modelMap_banner.Location = new System.Drawing.Point(0, 0);
			this.pb_modelMap_banner.Name = "pb_modelMap_banner";
			this.pb_modelMap_banner.Size = new System.Drawing.Size(892, 150);
			this.pb_modelMap_banner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_modelMap_banner.TabIndex = 1;
			this.pb_modelMap_banner.TabStop = false;
			// 
			// listView_modelMap
			// 
			this.listView_modelMap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.listView_modelMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_modelMap.FullRowSelect = true;
			this.listView_modelMap.HideSelection = true;
			this.listView_modelMap.Location = new System.Drawing.Point(12, 162);
			this.listView_modelMap.MultiSelect = false;
			this.listView_modelMap.Name = "listView_modelMap";
			this.listView_modelMap.Size = new System.Drawing.Size(868, 390);
			this.listView_modelMap.TabIndex = 2;
			this.listView_modelMap.UseCompatibleStateImageBehavior = false;
			this.listView_modelMap.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "#";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Map";
			this.columnHeader2.Width = 200;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Version";
			this.columnHeader3.Width = 120;
			// 
			// button_modelMap_next
			// 
			this.button_modelMap_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_modelMap_next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_modelMap_next.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_modelMap_next.ForeColor = System.Drawing.Color.White;
			this.button_modelMap_next.Location = new System.Drawing.Point(708, 564);
			this.button_modelMap_next.Name = "button_modelMap_next";
			this.button_modelMap_next.Size = new System.Drawing.Size(172, 50);
			this.button_modelMap_next.TabIndex = 3;
			this.button_modelMap_next.Text = "Download";
			this.button_modelMap_next.UseVisualStyleBackColor = false;
			this.button_modelMap_next.Click += new System.EventHandler(this.button_modelMap_next_Click);
			// 
			// tabPage_myMap
			// 
			this.tabPage_myMap.Controls.Add(this.tableLayoutPanel_myMap_L1);
			this.tabPage_myMap.Location = new System.Drawing.Point(4, 5);
			this.tabPage_myMap.Name = "tabPage_myMap";
			this.tabPage_myMap.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_myMap.Size = new System.Drawing.Size(892, 631);
			this.tabPage_myMap.Text = "My map";
			this.tabPage_myMap.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel_myMap_L1
			// 
			this.tableLayoutPanel_myMap_L1.ColumnCount = 3;
			this.tableLayoutPanel_myMap_L1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_myMap_L1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
			this.tableLayoutPanel_myMap_L1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
			this.tableLayoutPanel_myMap_L1.Controls.Add(this.panel_map2Banner, 0, 0);
			this.tableLayoutPanel_myMap_L1.Controls.Add(this.panel_myTab, 0, 1);
			this.tableLayoutPanel_myMap_L1.Controls.Add(this.tabControl_myMap, 0, 2);
			this.tableLayoutPanel_myMap_L1.Controls.Add(this.button_myMap_refresh, 1, 3);
			this.tableLayoutPanel_myMap_L1.Controls.Add(this.button_myMap_download, 2, 3);
			this.tableLayoutPanel_myMap_L1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_myMap_L1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel_myMap_L1.Name = "tableLayoutPanel_myMap_L1";
			this.tableLayoutPanel_myMap_L1.RowCount = 4;
			this.tableLayoutPanel_myMap_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel_myMap_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanel_myMap_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_myMap_L1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.tableLayoutPanel_myMap_L1.Size = new System.Drawing.Size(886, 625);
			this.tableLayoutPanel_myMap_L1.TabIndex = 0;
			this.tableLayoutPanel_myMap_L1.SetColumnSpan(this.panel_map2Banner, 3);
			this.tableLayoutPanel_myMap_L1.SetColumnSpan(this.panel_myTab, 3);
			this.tableLayoutPanel_myMap_L1.SetColumnSpan(this.tabControl_myMap, 3);
			// 
			// panel_map2Banner
			// 
			this.panel_map2Banner.Controls.Add(this.label_myMap_banner);
			this.panel_map2Banner.Controls.Add(this.pb_myMap_banner);
			this.panel_map2Banner.Controls.Add(this.tableLayoutPanel9);
			this.panel_map2Banner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_map2Banner.Location = new System.Drawing.Point(0, 0);
			this.panel_map2Banner.Margin = new System.Windows.Forms.Padding(0);
			this.panel_map2Banner.Name = "panel_map2Banner";
			this.panel_map2Banner.Size = new System.Drawing.Size(886, 160);
			this.panel_map2Banner.TabIndex = 0;
			// 
			// label_myMap_banner
			// 
			this.label_myMap_banner.BackColor = System.Drawing.Color.Transparent;
			this.label_myMap_banner.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_myMap_banner.Location = new System.Drawing.Point(20, 20);
			this.label_myMap_banner.Name = "label_myMap_banner";
			this.label_myMap_banner.Size = new System.Drawing.Size(440, 110);
			this.label_myMap_banner.TabIndex = 0;
			this.label_myMap_banner.Text = "Select one map to download";
			// 
			// pb_myMap_banner
			// 
			this.pb_myMap_banner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_myMap_banner.Location = new System.Drawing.Point(0, 0);
			this.pb_myMap_banner.Name = "pb_myMap_banner";
			this.pb_myMap_banner.Size = new System.Drawing.Size(486, 160);
			this.pb_myMap_banner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_myMap_banner.TabIndex = 1;
			this.pb_myMap_banner.TabStop = false;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.Controls.Add(this.label_map2_model, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_modelVal, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_currentMap, 0, 1);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_currentMapVal, 1, 1);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_deviceId, 0, 2);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_deviceIdVal, 1, 2);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_UUID, 0, 3);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_UUIDval, 1, 3);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_warrantyPeriod, 0, 4);
			this.tableLayoutPanel9.Controls.Add(this.label_map2_warrantyPeriodVal, 1, 4);
			this.tableLayoutPanel9.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Right;
			this.tableLayoutPanel9.Location = new System.Drawing.Point(486, 0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 5;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel9.Size = new System.Drawing.Size(400, 160);
			this.tableLayoutPanel9.TabIndex = 2;
			// 
			// label_map2_model
			// 
			this.label_map2_model.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_model.Name = "label_map2_model";
			this.label_map2_model.Size = new System.Drawing.Size(100, 30);
			this.label_map2_model.TabIndex = 0;
			this.label_map2_model.Text = "Model";
			this.label_map2_model.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_modelVal
			// 
			this.label_map2_modelVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_modelVal.Name = "label_map2_modelVal";
			this.label_map2_modelVal.Size = new System.Drawing.Size(100, 30);
			this.label_map2_modelVal.TabIndex = 1;
			this.label_map2_modelVal.Text = "-";
			this.label_map2_modelVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_currentMap
			// 
			this.label_map2_currentMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_currentMap.Name = "label_map2_currentMap";
			this.label_map2_currentMap.Size = new System.Drawing.Size(100, 30);
			this.label_map2_currentMap.TabIndex = 2;
			this.label_map2_currentMap.Text = "Current map";
			this.label_map2_currentMap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_currentMapVal
			// 
			this.label_map2_currentMapVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_currentMapVal.Name = "label_map2_currentMapVal";
			this.label_map2_currentMapVal.Size = new System.Drawing.Size(100, 30);
			this.label_map2_currentMapVal.TabIndex = 3;
			this.label_map2_currentMapVal.Text = "-";
			this.label_map2_currentMapVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_deviceId
			// 
			this.label_map2_deviceId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_deviceId.Name = "label_map2_deviceId";
			this.label_map2_deviceId.Size = new System.Drawing.Size(100, 30);
			this.label_map2_deviceId.TabIndex = 4;
			this.label_map2_deviceId.Text = "Device ID";
			this.label_map2_deviceId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_deviceIdVal
			// 
			this.label_map2_deviceIdVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_deviceIdVal.Name = "label_map2_deviceIdVal";
			this.label_map2_deviceIdVal.Size = new System.Drawing.Size(100, 30);
			this.label_map2_deviceIdVal.TabIndex = 5;
			this.label_map2_deviceIdVal.Text = "-";
			this.label_map2_deviceIdVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_UUID
			// 
			this.label_map2_UUID.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_UUID.Name = "label_map2_UUID";
			this.label_map2_UUID.Size = new System.Drawing.Size(100, 30);
			this.label_map2_UUID.TabIndex = 6;
			this.label_map2_UUID.Text = "UUID";
			this.label_map2_UUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_UUIDval
			// 
			this.label_map2_UUIDval.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_UUIDval.Name = "label_map2_UUIDval";
			this.label_map2_UUIDval.Size = new System.Drawing.Size(100, 30);
			this.label_map2_UUIDval.TabIndex = 7;
			this.label_map2_UUIDval.Text = "-";
			this.label_map2_UUIDval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_warrantyPeriod
			// 
			this.label_map2_warrantyPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_warrantyPeriod.Name = "label_map2_warrantyPeriod";
			this.label_map2_warrantyPeriod.Size = new System.Drawing.Size(100, 30);
			this.label_map2_warrantyPeriod.TabIndex = 8;
			this.label_map2_warrantyPeriod.Text = "Warranty period";
			this.label_map2_warrantyPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_map2_warrantyPeriodVal
			// 
			this.label_map2_warrantyPeriodVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_map2_warrantyPeriodVal.Name = "label_map2_warrantyPeriodVal";
			this.label_map2_warrantyPeriodVal.Size = new System.Drawing.Size(100, 30);
			this.label_map2_warrantyPeriodVal.TabIndex = 9;
			this.label_map2_warrantyPeriodVal.Text = "-";
			this.label_map2_warrantyPeriodVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel_myTab
			// 
			this.panel_myTab.Controls.Add(this.tableLayoutPanel_myMap_Tab);
			this.panel_myTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_myTab.Location = new System.Drawing.Point(0, 160);
			this.panel_myTab.Margin = new System.Windows.Forms.Padding(0);
			this.panel_myTab.Name = "panel_myTab";
			this.panel_myTab.Size = new System.Drawing.Size(886, 48);
			this.panel_myTab.TabIndex = 1;
			// 
			// tableLayoutPanel_myMap_Tab
			// 
			this.tableLayoutPanel_myMap_Tab.ColumnCount = 3;
			this.tableLayoutPanel_myMap_Tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel_myMap_Tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel_myMap_Tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_myMap_Tab.Controls.Add(this.panel_myMapTab1, 0, 0);
			this.tableLayoutPanel_myMap_Tab.Controls.Add(this.panel_myMapTab2, 1, 0);
			this.tableLayoutPanel_myMap_Tab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_myMap_Tab.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel_myMap_Tab.Name = "tableLayoutPanel_myMap_Tab";
			this.tableLayoutPanel_myMap_Tab.RowCount = 1;
			this.tableLayoutPanel_myMap_Tab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_myMap_Tab.Size = new System.Drawing.Size(886, 48);
			this.tableLayoutPanel_myMap_Tab.TabIndex = 0;
			// 
			// panel_myMapTab1
			// 
			this.panel_myMapTab1.Controls.Add(this.label_myMapTab1);
			this.panel_myMapTab1.Controls.Add(this.pb_myMapTab1);
			this.panel_myMapTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_myMapTab1.Location = new System.Drawing.Point(3, 3);
			this.panel_myMapTab1.Name = "panel_myMapTab1";
			this.panel_myMapTab1.Size = new System.Drawing.Size(194, 42);
			this.panel_myMapTab1.TabIndex = 0;
			// 
			// label_myMapTab1
			// 
			this.label_myMapTab1.BackColor = System.Drawing.Color.Transparent;
			this.label_myMapTab1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_myMapTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_myMapTab1.Location = new System.Drawing.Point(0, 0);
			this.label_myMapTab1.Name = "label_myMapTab1";
			this.label_myMapTab1.Size = new System.Drawing.Size(194, 42);
			this.label_myMapTab1.TabIndex = 0;
			this.label_myMapTab1.Text = "My maps";
			this.label_myMapTab1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_myMapTab1.Click += new System.EventHandler(this.label_map2Tab1_Click);
			// 
			// pb_myMapTab1
			// 
			this.pb_myMapTab1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_myMapTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_myMapTab1.Location = new System.Drawing.Point(0, 0);
			this.pb_myMapTab1.Name = "pb_myMapTab1";
			this.pb_myMapTab1.Size = new System.Drawing.Size(194, 42);
			this.pb_myMapTab1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_myMapTab1.TabIndex = 1;
			this.pb_myMapTab1.TabStop = false;
			this.pb_myMapTab1.Click += new System.EventHandler(this.label_map2Tab1_Click);
			// 
			// panel_myMapTab2
			// 
			this.panel_myMapTab2.Controls.Add(this.label_myMapTab2);
			this.panel_myMapTab2.Controls.Add(this.pb_myMapTab2);
			this.panel_myMapTab2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_myMapTab2.Location = new System.Drawing.Point(203, 3);
			this.panel_myMapTab2.Name = "panel_myMapTab2";
			this.panel_myMapTab2.Size = new System.Drawing.Size(194, 42);
			this.panel_myMapTab2.TabIndex = 1;
			// 
			// label_myMapTab2
			// 
			this.label_myMapTab2.BackColor = System.Drawing.Color.Transparent;
			this.label_myMapTab2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_myMapTab2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_myMapTab2.Location = new System.Drawing.Point(0, 0);
			this.label_myMapTab2.Name = "label_myMapTab2";
			this.label_myMapTab2.Size = new System.Drawing.Size(194, 42);
			this.label_myMapTab2.TabIndex = 0;
			this.label_myMapTab2.Text = "New maps";
			this.label_myMapTab2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_myMapTab2.Click += new System.EventHandler(this.label_map2Tab2_Click);
			// 
			// pb_myMapTab2
			// 
			this.pb_myMapTab2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_myMapTab2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_myMapTab2.Location = new System.Drawing.Point(0, 0);
			this.pb_myMapTab2.Name = "pb_myMapTab2";
			this.pb_myMapTab2.Size = new System.Drawing.Size(194, 42);
			this.pb_myMapTab2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_myMapTab2.TabIndex = 1;
			this.pb_myMapTab2.TabStop = false;
			this.pb_myMapTab2.Click += new System.EventHandler(this.label_map2Tab2_Click);
			// 
			// tabControl_myMap
			// 
			this.tabControl_myMap.Controls.Add(this.tabPage_myMap_free);
			this.tabControl_myMap.Controls.Add(this.tabPage_myMap_buy);
			this.tabControl_myMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_myMap.Location = new System.Drawing.Point(3, 211);
			this.tabControl_myMap.Name = "tabControl_myMap";
			this.tabControl_myMap.SelectedIndex = 0;
			this.tabControl_myMap.Size = new System.Drawing.Size(880, 347);
			this.tabControl_myMap.TabIndex = 2;
			this.tabControl_myMap.SelectedIndexChanged += new System.EventHandler(this.tabControl_maps_SelectedIndexChanged);
			// 
			// tabPage_myMap_free
			// 
			this.tabPage_myMap_free.Controls.Add(this.listView_myMap_freeMap);
			this.tabPage_myMap_free.Location = new System.Drawing.Point(4, 22);
			this.tabPage_myMap_free.Name = "tabPage_myMap_free";
			this.tabPage_myMap_free.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_myMap_free.Size = new System.Drawing.Size(872, 337);
			this.tabPage_myMap_free.Text = "My maps";
			this.tabPage_myMap_free.UseVisualStyleBackColor = true;
			// 
			// listView_myMap_freeMap
			// 
			this.listView_myMap_freeMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_myMap_freeMap.FullRowSelect = true;
			this.listView_myMap_freeMap.HideSelection = true;
			this.listView_myMap_freeMap.Location = new System.Drawing.Point(3, 3);
			this.listView_myMap_freeMap.MultiSelect = false;
			this.listView_myMap_freeMap.Name = "listView_myMap_freeMap";
			this.listView_myMap_freeMap.Size = new System.Drawing.Size(866, 331);
			this.listView_myMap_freeMap.TabIndex = 0;
			this.listView_myMap_freeMap.UseCompatibleStateImageBehavior = false;
			this.listView_myMap_freeMap.View = System.Windows.Forms.View.Details;
			this.listView_myMap_freeMap.SelectedIndexChanged += new System.EventHandler(this.listView_freeMap_SelectedIndexChanged);
			this.listView_myMap_freeMap.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_freeMap_DrawColumnHeader);
			this.listView_myMap_freeMap.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_freeMap_DrawItem);
			this.listView_myMap_freeMap.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_freeMap_DrawSubItem);
			// 
			// tabPage_myMap_buy
			// 
			this.tabPage_myMap_buy.Controls.Add(this.listView_myMap_newMap);
			this.tabPage_myMap_buy.Location = new System.Drawing.Point(4, 22);
			this.tabPage_myMap_buy.Name = "tabPage_myMap_buy";
			this.tabPage_myMap_buy.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_myMap_buy.Size = new System.Drawing.Size(872, 337);
			this.tabPage_myMap_buy.Text = "New maps";
			this.tabPage_myMap_buy.UseVisualStyleBackColor = true;
			// 
			// listView_myMap_newMap
			// 
			this.listView_myMap_newMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_myMap_newMap.FullRowSelect = true;
			this.listView_myMap_newMap.HideSelection = true;
			this.listView_myMap_newMap.Location = new System.Drawing.Point(3, 3);
			this.listView_myMap_newMap.MultiSelect = false;
			this.listView_myMap_newMap.Name = "listView_myMap_newMap";
			this.listView_myMap_newMap.Size = new System.Drawing.Size(866, 331);
			this.listView_myMap_newMap.TabIndex = 0;
			this.listView_myMap_newMap.UseCompatibleStateImageBehavior = false;
			this.listView_myMap_newMap.View = System.Windows.Forms.View.Details;
			this.listView_myMap_newMap.Click += new System.EventHandler(this.listView_newMap_Click);
			this.listView_myMap_newMap.SelectedIndexChanged += new System.EventHandler(this.listView_newMap_SelectedIndexChanged);
			this.listView_myMap_newMap.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_freeMap_DrawColumnHeader);
			this.listView_myMap_newMap.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_freeMap_DrawItem);
			this.listView_myMap_newMap.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_freeMap_DrawSubItem);
			// 
			// button_myMap_refresh
			// 
			this.button_myMap_refresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_myMap_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_myMap_refresh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button_myMap_refresh.ForeColor = System.Drawing.Color.White;
			this.button_myMap_refresh.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
			this.button_myMap_refresh.Name = "button_myMap_refresh";
			this.button_myMap_refresh.Size = new System.Drawing.Size(160, 44);
			this.button_myMap_refresh.TabIndex = 3;
			this.button_myMap_refresh.Text = "Refresh";
			this.button_myMap_refresh.UseVisualStyleBackColor = false;
			// 
			// button_myMap_download
			// 
			this.button_myMap_download.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_myMap_download.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_myMap_download.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button_myMap_download.ForeColor = System.Drawing.Color.White;
			this.button_myMap_download.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
			this.button_myMap_download.Name = "button_myMap_download";
			this.button_myMap_download.Size = new System.Drawing.Size(160, 44);
			this.button_myMap_download.TabIndex = 4;
			this.button_myMap_download.Text = "Download";
			this.button_myMap_download.UseVisualStyleBackColor = false;
			this.button_myMap_download.Click += new System.EventHandler(this.button_maps_Click);
			// 
			// tabPage_Failed
			// 
			this.tabPage_Failed.Controls.Add(this.label_failBanner);
			this.tabPage_Failed.Controls.Add(this.pb_failFlag);
			this.tabPage_Failed.Controls.Add(this.pb_failBanner);
			this.tabPage_Failed.Controls.Add(this.groupBox2);
			this.tabPage_Failed.Controls.Add(this.button_failedPage_tryAgain);
			this.tabPage_Failed.Controls.Add(this.button_failedPage_close);
			this.tabPage_Failed.Location = new System.Drawing.Point(4, 5);
			this.tabPage_Failed.Name = "tabPage_Failed";
			this.tabPage_Failed.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Failed.Size = new System.Drawing.Size(892, 631);
			this.tabPage_Failed.Text = "Failed";
			this.tabPage_Failed.UseVisualStyleBackColor = true;
			// 
			// label_failBanner
			// 
			this.label_failBanner.BackColor = System.Drawing.Color.Transparent;
			this.label_failBanner.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_failBanner.Location = new System.Drawing.Point(246, 10);
			this.label_failBanner.Name = "label_failBanner";
			this.label_failBanner.Size = new System.Drawing.Size(400, 60);
			this.label_failBanner.TabIndex = 0;
			this.label_failBanner.Text = "FAILED";
			this.label_failBanner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pb_failFlag
			// 
			this.pb_failFlag.BackColor = System.Drawing.Color.Transparent;
			this.pb_failFlag.Location = new System.Drawing.Point(10, 10);
			this.pb_failFlag.Name = "pb_failFlag";
			this.pb_failFlag.Size = new System.Drawing.Size(64, 64);
			this.pb_failFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_failFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_failFlag.TabIndex = 1;
			this.pb_failFlag.TabStop = false;
			// 
			// pb_failBanner
			// 
			this.pb_failBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_failBanner.Location = new System.Drawing.Point(0, 0);
			this.pb_failBanner.Name = "pb_failBanner";
			this.pb_failBanner.Size = new System.Drawing.Size(892, 150);
			this.pb_failBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_failBanner.TabIndex = 2;
			this.pb_failBanner.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label_failedPage_status);
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Location = new System.Drawing.Point(12, 162);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(868, 360);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "";
			// 
			// label_failedPage_status
			// 
			this.label_failedPage_status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_failedPage_status.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_failedPage_status.Location = new System.Drawing.Point(3, 21);
			this.label_failedPage_status.Name = "label_failedPage_status";
			this.label_failedPage_status.Padding = new System.Windows.Forms.Padding(10);
			this.label_failedPage_status.Size = new System.Drawing.Size(862, 336);
			this.label_failedPage_status.TabIndex = 0;
			this.label_failedPage_status.Text = "Status";
			this.label_failedPage_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_failedPage_tryAgain
			// 
			this.button_failedPage_tryAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_failedPage_tryAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_failedPage_tryAgain.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_failedPage_tryAgain.ForeColor = System.Drawing.Color.White;
			this.button_failedPage_tryAgain.Location = new System.Drawing.Point(516, 540);
			this.button_failedPage_tryAgain.Name = "button_failedPage_tryAgain";
			this.button_failedPage_tryAgain.Size = new System.Drawing.Size(172, 50);
			this.button_failedPage_tryAgain.TabIndex = 4;
			this.button_failedPage_tryAgain.Text = "Try again";
			this.button_failedPage_tryAgain.UseVisualStyleBackColor = false;
			this.button_failedPage_tryAgain.Click += new System.EventHandler(this.button_failedPage_tryAgain_Click);
			// 
			// button_failedPage_close
			// 
			this.button_failedPage_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_failedPage_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_failedPage_close.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_failedPage_close.ForeColor = System.Drawing.Color.White;
			this.button_failedPage_close.Location = new System.Drawing.Point(708, 540);
			this.button_failedPage_close.Name = "button_failedPage_close";
			this.button_failedPage_close.Size = new System.Drawing.Size(172, 50);
			this.button_failedPage_close.TabIndex = 5;
			this.button_failedPage_close.Text = "Close";
			this.button_failedPage_close.UseVisualStyleBackColor = false;
			this.button_failedPage_close.Click += new System.EventHandler(this.button_failedPage_close_Click);
			// 
			// tabPage_unzip
			// 
			this.tabPage_unzip.Controls.Add(this.tableLayoutPanel2);
			this.tabPage_unzip.Location = new System.Drawing.Point(4, 5);
			this.tabPage_unzip.Name = "tabPage_unzip";
			this.tabPage_unzip.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_unzip.Size = new System.Drawing.Size(892, 631);
			this.tabPage_unzip.Text = "Unzip";
			this.tabPage_unzip.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel2.Controls.Add(this.label_unzip_title, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label_unzip_input, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.textBox_unzip_inputFile, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.btn_unzip_browse1, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.label_unzip_output, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.textBox_unzip_output, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.button_unzip_start, 2, 3);
			this.tableLayoutPanel2.Controls.Add(this.label_unzip_Result, 0, 4);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(886, 625);
			this.tableLayoutPanel2.TabIndex = 0;
			this.tableLayoutPanel2.SetColumnSpan(this.label_unzip_title, 3);
			this.tableLayoutPanel2.SetColumnSpan(this.label_unzip_Result, 3);
			// 
			// label_unzip_title
			// 
			this.label_unzip_title.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_unzip_title.Font = new System.Drawing.Font("Microsoft JhengHei", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label_unzip_title.Name = "label_unzip_title";
			this.label_unzip_title.Size = new System.Drawing.Size(100, 30);
			this.label_unzip_title.TabIndex = 0;
			this.label_unzip_title.Text = "Unzip";
			this.label_unzip_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_unzip_input
			// 
			this.label_unzip_input.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_unzip_input.Name = "label_unzip_input";
			this.label_unzip_input.Size = new System.Drawing.Size(100, 30);
			this.label_unzip_input.TabIndex = 1;
			this.label_unzip_input.Text = "Input file";
			this.label_unzip_input.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_unzip_inputFile
			// 
			this.textBox_unzip_inputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_unzip_inputFile.Location = new System.Drawing.Point(183, 82);
			this.textBox_unzip_inputFile.Name = "textBox_unzip_inputFile";
			this.textBox_unzip_inputFile.Size = new System.Drawing.Size(550, 25);
			this.textBox_unzip_inputFile.TabIndex = 2;
			// 
			// btn_unzip_browse1
			// 
			this.btn_unzip_browse1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.btn_unzip_browse1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_unzip_browse1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_unzip_browse1.ForeColor = System.Drawing.Color.White;
			this.btn_unzip_browse1.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
			this.btn_unzip_browse1.Name = "btn_unzip_browse1";
			this.btn_unzip_browse1.Size = new System.Drawing.Size(160, 44);
			this.btn_unzip_browse1.TabIndex = 3;
			this.btn_unzip_browse1.Text = "Browse...";
			this.btn_unzip_browse1.UseVisualStyleBackColor = false;
			this.btn_unzip_browse1.Click += new System.EventHandler(this.btn_unzip_browse1_Click);
			// 
			// label_unzip_output
			// 
			this.label_unzip_output.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_unzip_output.Name = "label_unzip_output";
			this.label_unzip_output.Size = new System.Drawing.Size(100, 30);
			this.label_unzip_output.TabIndex = 4;
			this.label_unzip_output.Text = "Output folder";
			this.label_unzip_output.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_unzip_output
			// 
			this.textBox_unzip_output.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_unzip_output.Location = new System.Drawing.Point(183, 132);
			this.textBox_unzip_output.Name = "textBox_unzip_output";
			this.textBox_unzip_output.Size = new System.Drawing.Size(550, 25);
			this.textBox_unzip_output.TabIndex = 5;
			// 
			// button_unzip_start
			// 
			this.button_unzip_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
			this.button_unzip_start.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_unzip_start.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button_unzip_start.ForeColor = System.Drawing.Color.White;
			this.button_unzip_start.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
			this.button_unzip_start.Name = "button_unzip_start";
			this.button_unzip_start.Size = new System.Drawing.Size(160, 44);
			this.button_unzip_start.TabIndex = 6;
			this.button_unzip_start.Text = "Start";
			this.button_unzip_start.UseVisualStyleBackColor = false;
			this.button_unzip_start.Click += new System.EventHandler(this.button_unzip_start_Click);
			// 
			// label_unzip_Result
			// 
			this.label_unzip_Result.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_unzip_Result.Name = "label_unzip_Result";
			this.label_unzip_Result.Size = new System.Drawing.Size(100, 30);
			this.label_unzip_Result.TabIndex = 7;
			this.label_unzip_Result.Text = "";
			this.label_unzip_Result.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// timer_detectPolnavSD
			// 
			this.timer_detectPolnavSD.Interval = 1000;
			this.timer_detectPolnavSD.Tick += new System.EventHandler(this.timer_detectPolnavSD_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(900, 640);
			this.Controls.Add(this.tabControl_main);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(760, 560);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IxlaDex";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.tabControl_main.ResumeLayout(false);
			this.tabPage_welcome.ResumeLayout(false);
			this.tabPage_welcome.PerformLayout();
			this.tableLayoutPanel_L1.ResumeLayout(false);
			this.tableLayoutPanel_L1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel_login.ResumeLayout(false);
			this.tableLayoutPanel_login.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tabPage_Flash.ResumeLayout(false);
			this.tabPage_Flash.PerformLayout();
			this.FlashPage_SDGroup.ResumeLayout(false);
			this.FlashPage_SDGroup.PerformLayout();
			this.FlashPage_SDStatusGroup.ResumeLayout(false);
			this.FlashPage_SDStatusGroup.PerformLayout();
			this.FlashPage_InforSDPanel.ResumeLayout(false);
			this.FlashPage_InforSDPanel.PerformLayout();
			this.FlashPage_SDStartGroup.ResumeLayout(false);
			this.FlashPage_SDStartGroup.PerformLayout();
			this.FlashPage_NextGroup.ResumeLayout(false);
			this.FlashPage_NextGroup.PerformLayout();
			this.tabPage_mapStatus.ResumeLayout(false);
			this.tabPage_mapStatus.PerformLayout();
			this.checkPage_inforGroup.ResumeLayout(false);
			this.checkPage_inforGroup.PerformLayout();
			this.checkPage_warrantyGroup.ResumeLayout(false);
			this.checkPage_warrantyGroup.PerformLayout();
			this.checkPage_checkPanelGroup.ResumeLayout(false);
			this.checkPage_checkPanelGroup.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.checkPage_unknownSdPanel.ResumeLayout(false);
			this.checkPage_unknownSdPanel.PerformLayout();
			this.checkPage_noUpdatePanel.ResumeLayout(false);
			this.checkPage_noUpdatePanel.PerformLayout();
			this.checkPage_mapUpdatePanel.ResumeLayout(false);
			this.checkPage_mapUpdatePanel.PerformLayout();
			this.checkPage_keyUpdatePanel.ResumeLayout(false);
			this.checkPage_keyUpdatePanel.PerformLayout();
			this.checkPage_nextGroup.ResumeLayout(false);
			this.checkPage_nextGroup.PerformLayout();
			this.tabPage_key.ResumeLayout(false);
			this.tabPage_key.PerformLayout();
			this.keyPage_SCIDGroup.ResumeLayout(false);
			this.keyPage_SCIDGroup.PerformLayout();
			this.panel_SC.ResumeLayout(false);
			this.panel_SC.PerformLayout();
			this.tabPage_Finish.ResumeLayout(false);
			this.tabPage_Finish.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage_activation.ResumeLayout(false);
			this.tabPage_activation.PerformLayout();
			this.groupBox_activation_1.ResumeLayout(false);
			this.groupBox_activation_1.PerformLayout();
			this.groupBox_activation_2.ResumeLayout(false);
			this.groupBox_activation_2.PerformLayout();
			this.tabPage_modelMap.ResumeLayout(false);
			this.tabPage_modelMap.PerformLayout();
			this.tabPage_myMap.ResumeLayout(false);
			this.tabPage_myMap.PerformLayout();
			this.tableLayoutPanel_myMap_L1.ResumeLayout(false);
			this.tableLayoutPanel_myMap_L1.PerformLayout();
			this.panel_map2Banner.ResumeLayout(false);
			this.panel_map2Banner.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.panel_myTab.ResumeLayout(false);
			this.panel_myTab.PerformLayout();
			this.tableLayoutPanel_myMap_Tab.ResumeLayout(false);
			this.tableLayoutPanel_myMap_Tab.PerformLayout();
			this.panel_myMapTab1.ResumeLayout(false);
			this.panel_myMapTab1.PerformLayout();
			this.panel_myMapTab2.ResumeLayout(false);
			this.panel_myMapTab2.PerformLayout();
			this.tabControl_myMap.ResumeLayout(false);
			this.tabPage_myMap_free.ResumeLayout(false);
			this.tabPage_myMap_free.PerformLayout();
			this.tabPage_myMap_buy.ResumeLayout(false);
			this.tabPage_myMap_buy.PerformLayout();
			this.tabPage_Failed.ResumeLayout(false);
			this.tabPage_Failed.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPage_unzip.ResumeLayout(false);
			this.tabPage_unzip.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_welcomeBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_checkBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_keyBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_finishFlag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_finishBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_activationBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_modelMap_banner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMap_banner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMapTab1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_myMapTab2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_failFlag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_failBanner)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
