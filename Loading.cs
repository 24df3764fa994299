using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Small modal "please wait" dialog: the text and a marquee progress bar, no buttons. It has
	/// no way to close itself; its owner closes it with Close().
	/// </summary>
	public partial class Loading : Form
	{
		private string m_text = "";

		public Loading(string text)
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

			m_text = (text == null) ? "" : text;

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
			this.label_text = new System.Windows.Forms.Label();
			this.progressBar_loading = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// label_text
			// 
			this.label_text.AutoEllipsis = true;
			this.label_text.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_text.Location = new System.Drawing.Point(16, 14);
			this.label_text.Name = "label_text";
			this.label_text.Size = new System.Drawing.Size(388, 28);
			this.label_text.TabIndex = 0;
			this.label_text.Text = "label_text";
			// 
			// progressBar_loading
			// 
			this.progressBar_loading.Location = new System.Drawing.Point(16, 50);
			this.progressBar_loading.MarqueeAnimationSpeed = 30;
			this.progressBar_loading.Name = "progressBar_loading";
			this.progressBar_loading.Size = new System.Drawing.Size(388, 24);
			this.progressBar_loading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar_loading.TabIndex = 1;
			// 
			// Loading
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 90);
			this.ControlBox = false;
			this.Controls.Add(this.label_text);
			this.Controls.Add(this.progressBar_loading);
			this.Name = "Loading";
			this.ShowInTaskbar = false;
			this.Text = "";
			this.Load += new System.EventHandler(this.Loading_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_text;
		private System.Windows.Forms.ProgressBar progressBar_loading;

		private void Loading_Load(object sender, EventArgs e)
		{
			label_text.Text = m_text;
			if (this.Owner == null)
			{
				this.CenterToScreen();
			}
		}
	}
}
