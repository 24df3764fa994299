/*
 * Shows a dialog for buying a map update. It also sends the user to an online purchase page. The
 * constructor stores the server, device and price details. The Load handler then styles the form
 * from Utility settings, fills its texts from Tr and builds the price text from those stored
 * values. The Buy Online button checks the e-mail typed into the box, builds a query for the
 * purchase page and starts the default browser with it. It records the outcome in the owning
 * Form1's m_result flag before the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;

namespace IxlaDex
{
	/// <summary>
	/// Dialog for buying a map update online.
	/// </summary>
	public class BuyOnlineForm : Form
	{
		//the required designer variables
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Whole-number price, written after "TWD " in the price label.
        /// </summary>
        private int m_tw_price;
        /// <summary>
        /// Joined directly to "/buy_online/diana.jsp", so it must hold the scheme and host without
        /// a trailing slash.
        /// </summary>
        private string m_server = "";
        private string m_model = "";
        private string m_deviceId = "";
        private string m_mapVersion = "";
        /// <summary>
        /// Extra price text added after the TWD amount when it is not empty.
        /// </summary>
        private string m_other_price = "";
        /// <summary>
        /// Starting value of the e-mail box. The address actually sent is whatever the box holds
        /// when Buy Online is clicked.
        /// </summary>
        private string m_email = "";
        private bool m_result = true;

		//the set of controls and variables used in this particular box
        private System.Windows.Forms.Label label_banner;
        private System.Windows.Forms.GroupBox groupBox_email;
        private System.Windows.Forms.TextBox input_mailTextBox;
        private System.Windows.Forms.Button closeDialogBtn;
        private System.Windows.Forms.Button openBuyBtn;
        private System.Windows.Forms.GroupBox groupBox_price;
        private System.Windows.Forms.Label label_buyOnline_price;
        private System.Windows.Forms.PictureBox pb_banner;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuyOnlineForm));
            this.label_banner = new System.Windows.Forms.Label();
            this.groupBox_email = new System.Windows.Forms.GroupBox();
            this.input_mailTextBox = new System.Windows.Forms.TextBox();
            this.closeDialogBtn = new System.Windows.Forms.Button();
            this.openBuyBtn = new System.Windows.Forms.Button();
            this.groupBox_price = new System.Windows.Forms.GroupBox();
            this.label_buyOnline_price = new System.Windows.Forms.Label();
            this.pb_banner = new System.Windows.Forms.PictureBox();

            this.groupBox_email.SuspendLayout();
            this.groupBox_price.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_banner)).BeginInit();
            this.SuspendLayout();
            // 
            // label_banner
            // 
            this.label_banner.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_banner.ForeColor = System.Drawing.Color.Black;
            this.label_banner.Location = new System.Drawing.Point(14, 16);
            this.label_banner.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_banner.Name = "label_banner";
            this.label_banner.Size = new System.Drawing.Size(639, 187);
            this.label_banner.TabIndex = 0;
            this.label_banner.Text = "1. Please fill in your email address.\r\n\r\n2. System will automatically send you" +
    " a purchase\r\n    confirmation letter to your mailbox \r\n    after clicking \"B" +
    "uy Online\".";
            // 
            // groupBox_email
            // 
            this.groupBox_email.Controls.Add(this.input_mailTextBox);
            this.groupBox_email.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox_email.ForeColor = System.Drawing.Color.Black;
            this.groupBox_email.Location = new System.Drawing.Point(28, 392);
            this.groupBox_email.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_email.Name = "groupBox_email";
            this.groupBox_email.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_email.Size = new System.Drawing.Size(624, 89);
            this.groupBox_email.TabIndex = 11;
            this.groupBox_email.TabStop = false;
            this.groupBox_email.Text = "Please input your email";
            // 
            // input_mailTextBox
            // 
            this.input_mailTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.input_mailTextBox.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.input_mailTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.input_mailTextBox.Location = new System.Drawing.Point(22, 36);
            this.input_mailTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.input_mailTextBox.Name = "input_mailTextBox";
            this.input_mailTextBox.Size = new System.Drawing.Size(580, 34);
            this.input_mailTextBox.TabIndex = 4;
            this.input_mailTextBox.Text = "dfgdfg";
            // 
            // closeDialogBtn
            // 
            this.closeDialogBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
            this.closeDialogBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeDialogBtn.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeDialogBtn.ForeColor = System.Drawing.Color.White;
            this.closeDialogBtn.Location = new System.Drawing.Point(480, 492);
            this.closeDialogBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeDialogBtn.Name = "closeDialogBtn";
            this.closeDialogBtn.Size = new System.Drawing.Size(172, 53);
            this.closeDialogBtn.TabIndex = 9;
            this.closeDialogBtn.Text = "Close";
            this.closeDialogBtn.UseVisualStyleBackColor = false;
            this.closeDialogBtn.Click += new System.EventHandler(this.closeDialogBtn_Click);
            // 
            // openBuyBtn
            // 
            this.openBuyBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(70)))), ((int)(((byte)(155)))));
            this.openBuyBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openBuyBtn.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openBuyBtn.ForeColor = System.Drawing.Color.White;
            this.openBuyBtn.Location = new System.Drawing.Point(28, 492);
            this.openBuyBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.openBuyBtn.Name = "openBuyBtn";
            this.openBuyBtn.Size = new System.Drawing.Size(172, 53);
            this.openBuyBtn.TabIndex = 8;
            this.openBuyBtn.Text = "Buy Online";
            this.openBuyBtn.UseVisualStyleBackColor = false;
            this.openBuyBtn.Click += new System.EventHandler(this.openBrowserBtn_Click);
            // 
            // groupBox_price
            // 
            this.groupBox_price.Controls.Add(this.label_buyOnline_price);
            this.groupBox_price.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox_price.Location = new System.Drawing.Point(28, 241);
            this.groupBox_price.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_price.Name = "groupBox_price";
            this.groupBox_price.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_price.Size = new System.Drawing.Size(624, 141);
            this.groupBox_price.TabIndex = 12;
            this.groupBox_price.TabStop = false;
            this.groupBox_price.Text = "Price";
            this.groupBox_price.Enter += new System.EventHandler(this.groupBox_price_Enter);
            // 
            // label_buyOnline_price
            // 
            this.label_buyOnline_price.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_buyOnline_price.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label_buyOnline_price.Location = new System.Drawing.Point(18, 33);
            this.label_buyOnline_price.Name = "label_buyOnline_price";
            this.label_buyOnline_price.Size = new System.Drawing.Size(584, 88);
            this.label_buyOnline_price.TabIndex = 0;
            this.label_buyOnline_price.Text = "TWD 960";
            // 
            // pb_banner
            // 
            this.pb_banner.Image = ((System.Drawing.Image)(resources.GetObject("pb_banner.Image")));
            this.pb_banner.Location = new System.Drawing.Point(-10, -6);
            this.pb_banner.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pb_banner.Name = "pb_banner";
            this.pb_banner.Size = new System.Drawing.Size(695, 228);
            this.pb_banner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_banner.TabIndex = 14;
            this.pb_banner.TabStop = false;
            // 
            // BuyOnlineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 559);
            this.Controls.Add(this.label_banner);
            this.Controls.Add(this.pb_banner);
            this.Controls.Add(this.groupBox_price);
            this.Controls.Add(this.groupBox_email);
            this.Controls.Add(this.closeDialogBtn);
            this.Controls.Add(this.openBuyBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "BuyOnlineForm";
            this.Text = "Buy Online";
            this.Load += new System.EventHandler(this.BuyOnlineForm_Load);
            this.groupBox_email.ResumeLayout(false);
            this.groupBox_email.PerformLayout();
            this.groupBox_price.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_banner)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


        #region Constructor
        /// <summary>
        /// The arguments are only stored here and read later by the Load handler and the Buy Online
        /// handler. Load runs when the form is first shown, so all values must be final by then.
        /// The window settings are set before InitializeComponent, which leaves them unchanged.
        /// </summary>
        public BuyOnlineForm(string server, string model, string deviceId, string mapVersion, int tw_price, string other_price, string email)
		{
            //these are winforms properties we need to set
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            m_server = server;
            m_model = model;
            // A null device id or map version becomes an empty string. Model, other price and
            // e-mail are kept as given.
            if (deviceId != null)
            {
                m_deviceId = deviceId;
            }
            if (mapVersion != null)
            {
                m_mapVersion = mapVersion;
            }
            m_tw_price = tw_price;
            // This must not be null, because Load reads its Length. An empty string means only the
            // TWD price is shown.
            m_other_price = other_price;
            m_email = email;

			//all we need to do is create the components required for the dialog
			InitializeComponent();
        }
        #endregion


        #region Public Methods
		
        /// <summary>
        /// Reads and writes the window caption. InitializeComponent sets it to "Buy Online", and
        /// Load never changes it, so a value set before showing the dialog stays.
        /// </summary>
        public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Read-only. The Buy Online handler writes its outcome to the owner's m_result, not to
		/// this field.
		/// </summary>
		public bool Result
		{
			get
			{
				return m_result;
			}
		}
        #endregion

        #region Private Method
        private void BuyOnlineForm_Load(object sender, EventArgs e)
        {
            // The banner file name depends on the model and is looked up in the Images folder
            // beside the executable.
            String filePath = Application.StartupPath + "\\Images\\" + Utility.Instance.GetBannerByModel();
            // Without the file, the banner image built into the form's resources stays.
            // Image.FromFile keeps the file open while the image is in use.
            if(System.IO.File.Exists(filePath))
            {
                pb_banner.Image = Image.FromFile(filePath);
            }

            // Making the picture box the label's parent lets the transparent back colour show the
            // banner image instead of the form. The location then counts from the picture box's
            // corner.
            label_banner.Parent = pb_banner;
            label_banner.ForeColor = Utility.Instance.GetBannerTextColorByModel();
            label_banner.BackColor = Color.Transparent;
            label_banner.Location = new Point(10, 10);

            pb_banner.Controls.Add(label_banner);

            // Both branches set the same six controls, so each one gets an explicit direction
            // whatever the flag is.
            if (Utility.Instance.AlignTextRightToLeft)
            {
                label_banner.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                openBuyBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                closeDialogBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                groupBox_price.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                label_buyOnline_price.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                groupBox_email.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            else
            {
                label_banner.RightToLeft = System.Windows.Forms.RightToLeft.No;
                openBuyBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
                closeDialogBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
                groupBox_price.RightToLeft = System.Windows.Forms.RightToLeft.No;
                label_buyOnline_price.RightToLeft = System.Windows.Forms.RightToLeft.No;
                groupBox_email.RightToLeft = System.Windows.Forms.RightToLeft.No;
            }

            // If the icon file is missing, the icon loaded from the form's resources stays.
            string iconFile = Utility.Instance.getToolIconFile();
            if (File.Exists(iconFile))
            {
                this.Icon = new System.Drawing.Icon(iconFile);
            }

            // Both buttons share one colour, so they always match.
            Color color = Utility.Instance.GetButtonColorByModel(true);
            openBuyBtn.BackColor = color;
            closeDialogBtn.BackColor = color;

            Color textColor = Utility.Instance.GetTextColorByModel();
            input_mailTextBox.ForeColor = textColor;
            label_buyOnline_price.ForeColor = textColor;

            // These translated texts replace the English texts set by InitializeComponent.
            label_banner.Text = Tr.Instance.text("TR_BuyOnlineTip");
            groupBox_price.Text = Tr.Instance.text("TR_BuyOnlinePrice");
            groupBox_email.Text = Tr.Instance.text("TR_InputEmail");
            openBuyBtn.Text = Tr.Instance.text("TR_BuyOnline");
            closeDialogBtn.Text = Tr.Instance.text("TR_Close");

            // This replaces the placeholder text set in InitializeComponent.
            input_mailTextBox.Text = m_email;

            // The stored version is turned into a year-quarter label before it is shown, and an
            // empty version is passed as an empty string.
            String mapVersion = Utility.Instance.Version2YearQuarter(m_mapVersion);
            String s2 = Tr.Instance.text("TR_BuyOnlineMapVersion");
            if (m_other_price.Length == 0)
            {
                // For a price of 960 this gives "<version label>: <year-quarter>", a new line,
                // then "<price label>: TWD 960".
                label_buyOnline_price.Text = s2 + ": " + mapVersion + Environment.NewLine + Tr.Instance.text("TR_BuyOnlinePrice")
                + ": TWD " + m_tw_price;
            }
            else
            {
                // The other price is appended after a space, e.g. "TWD 960 USD 30".
                label_buyOnline_price.Text = s2 + ": " + mapVersion + Environment.NewLine + Tr.Instance.text("TR_BuyOnlinePrice")
                + ": TWD " + m_tw_price + " " + m_other_price;
            }
        }

        /// <summary>
        /// Only closes the dialog and leaves the owner's flag untouched.
        /// </summary>
        private void closeDialogBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openBrowserBtn_Click(object sender, EventArgs e)
        {
            // The dialog must be shown with a Form1 as its Owner. Any other owner makes this cast
            // throw, and no owner leaves parent null. The parent's flag is set to true before the
            // e-mail check, so a rejected address still leaves it true.
            Form1 parent = (Form1)this.Owner;
            parent.m_result = true;

            // The typed text is checked, not m_email, so the user's edits take effect.
            string email = input_mailTextBox.Text;
            if (!Utility.Instance.checkMailFormat(email))
            {
                MessageBox.Show(Tr.Instance.text("TR_badEmail"), "Warning",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // An address that fails the check keeps the dialog open so the user can correct
                // it.
                return;
            }
            try
            {
                // The e-mail is escaped so characters such as '&' or '+' in it cannot split or
                // alter the query string.
                String s =  m_server + "/buy_online/diana.jsp?email=" + Uri.EscapeDataString(email) + "&device_id=" + m_deviceId + "&model=" + m_model;
                string browser = Utility.Instance.GetDefaultBrowserPath();
                // The query is passed as an argument to the browser executable instead of being
                // opened through the shell.
                Process.Start(browser, s);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // When this code matches, the dialog stays open with the parent flag false. Any
                // other Win32Exception falls through to Close with the flag still true.
                if (ex.ErrorCode == -2147467259)
                {
                    parent.m_result = false;
                    return;
                }
            }
            catch (System.Exception)
            {
                // Other failures mark the parent flag false, yet the dialog still closes below.
                parent.m_result = false;
            }
            // This point is reached after a successful start, after a Win32Exception with a
            // different code, or after any other exception.
            this.Close();
        }

        /// <summary>
        /// Wired to the price group's Enter event in InitializeComponent, and entering the group
        /// has no effect.
        /// </summary>
        private void groupBox_price_Enter(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
