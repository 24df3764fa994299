using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Modal message box: title, message, OK button and the icon of the given MsgType.
	/// </summary>
	public partial class MsgDialog : Form
	{
		private string m_msg = "";
		private MsgType m_type;

		internal MsgDialog(string title, string msg, MsgType type = MsgType.WARNING)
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

			m_msg = (msg == null) ? "" : msg;
			m_type = type;

			InitializeComponent();

			this.Text = (title == null) ? "" : title;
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
			this.pictureBox_icon = new System.Windows.Forms.PictureBox();
			this.panel_msg = new System.Windows.Forms.Panel();
			this.label_msg = new System.Windows.Forms.Label();
			this.button_ok = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).BeginInit();
			this.panel_msg.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_icon
			// 
			this.pictureBox_icon.Location = new System.Drawing.Point(16, 16);
			this.pictureBox_icon.Name = "pictureBox_icon";
			this.pictureBox_icon.Size = new System.Drawing.Size(32, 32);
			this.pictureBox_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox_icon.TabIndex = 0;
			this.pictureBox_icon.TabStop = false;
			// 
			// panel_msg
			// 
			this.panel_msg.AutoScroll = true;
			this.panel_msg.Controls.Add(this.label_msg);
			this.panel_msg.Location = new System.Drawing.Point(64, 16);
			this.panel_msg.Name = "panel_msg";
			this.panel_msg.Size = new System.Drawing.Size(460, 60);
			this.panel_msg.TabIndex = 1;
			// 
			// label_msg
			// 
			this.label_msg.AutoSize = true;
			this.label_msg.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_msg.Location = new System.Drawing.Point(0, 6);
			this.label_msg.MaximumSize = new System.Drawing.Size(440, 0);
			this.label_msg.Name = "label_msg";
			this.label_msg.TabIndex = 0;
			this.label_msg.Text = "label_msg";
			// 
			// button_ok
			// 
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_ok.Location = new System.Drawing.Point(424, 88);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(100, 36);
			this.button_ok.TabIndex = 2;
			this.button_ok.Text = "OK";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// MsgDialog
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_ok;
			this.ClientSize = new System.Drawing.Size(540, 136);
			this.Controls.Add(this.pictureBox_icon);
			this.Controls.Add(this.panel_msg);
			this.Controls.Add(this.button_ok);
			this.Name = "MsgDialog";
			this.ShowInTaskbar = false;
			this.Text = "MsgDialog";
			this.Load += new System.EventHandler(this.MsgDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).EndInit();
			this.panel_msg.ResumeLayout(false);
			this.panel_msg.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox_icon;
		private System.Windows.Forms.Panel panel_msg;
		private System.Windows.Forms.Label label_msg;
		private System.Windows.Forms.Button button_ok;

		private void MsgDialog_Load(object sender, EventArgs e)
		{
			Icon icon = SystemIcons.Warning;
			if (m_type == MsgType.ERROR)
			{
				icon = SystemIcons.Error;
			}
			else if (m_type == MsgType.NOTIFY)
			{
				icon = SystemIcons.Information;
			}
			pictureBox_icon.Image = icon.ToBitmap();

			label_msg.Text = m_msg;

			// The message panel grows with the text up to 400 pixels and scrolls beyond that; the
			// OK button sits below it.
			int h = Math.Max(label_msg.PreferredSize.Height + 12, 40);
			panel_msg.Height = Math.Min(h, 400);
			button_ok.Top = panel_msg.Bottom + 12;
			this.ClientSize = new Size(this.ClientSize.Width, button_ok.Bottom + 12);

			if (this.Owner == null)
			{
				this.CenterToScreen();
			}
			button_ok.Focus();
		}
	}
}
