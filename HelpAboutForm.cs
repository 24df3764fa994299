using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// About dialog: the tool name and version ("0.&lt;version&gt;", as in the main title) and
	/// an OK button.
	/// </summary>
	public partial class HelpAboutForm : Form
	{
		public HelpAboutForm()
		{
			string tf = Utility.Instance.getToolIconFile();
			if (File.Exists(tf))
			{
				this.Icon = new Icon(tf);
			}

			this.StartPosition = FormStartPosition.CenterParent;

			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label_appName = new System.Windows.Forms.Label();
			this.label_version = new System.Windows.Forms.Label();
			this.button_ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_appName
			// 
			this.label_appName.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_appName.Location = new System.Drawing.Point(16, 20);
			this.label_appName.Name = "label_appName";
			this.label_appName.Size = new System.Drawing.Size(388, 32);
			this.label_appName.TabIndex = 0;
			this.label_appName.Text = "label_appName";
			this.label_appName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_version
			// 
			this.label_version.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_version.Location = new System.Drawing.Point(16, 60);
			this.label_version.Name = "label_version";
			this.label_version.Size = new System.Drawing.Size(388, 28);
			this.label_version.TabIndex = 1;
			this.label_version.Text = "label_version";
			this.label_version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_ok
			// 
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_ok.Location = new System.Drawing.Point(160, 104);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(100, 36);
			this.button_ok.TabIndex = 2;
			this.button_ok.Text = "OK";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// HelpAboutForm
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_ok;
			this.ClientSize = new System.Drawing.Size(420, 156);
			this.Controls.Add(this.label_appName);
			this.Controls.Add(this.label_version);
			this.Controls.Add(this.button_ok);
			this.Name = "HelpAboutForm";
			this.ShowInTaskbar = false;
			this.Text = "About";
			this.Load += new System.EventHandler(this.HelpAboutForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_appName;
		private System.Windows.Forms.Label label_version;
		private System.Windows.Forms.Button button_ok;

		private void HelpAboutForm_Load(object sender, EventArgs e)
		{
			string appName = Utility.Instance.GetConfigAppName().Trim();
			string version = Utility.Instance.GetToolVersion().Trim();
			// Form1 shows the version as "0.<int>"; an empty value shows as "0.0".
			int v = 0;
			int.TryParse(version, out v);

			this.Text = "About " + appName;
			label_appName.Text = appName;
			label_version.Text = "Version 0." + v;
		}
	}
}
