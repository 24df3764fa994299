using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that downloads a map with Web.DownloadMapWithResume on a worker
	/// thread. On failure the error number is shown before the form closes itself.
	/// </summary>
	public partial class DownloadMapForm : Form
	{
		private string m_uri = "";
		private string m_model = "";
		private volatile Web m_web = null;
		private string m_downloadFile = "";
		private bool m_alignRightToLeft = false;
		private volatile bool m_isFinish = true;
		private DateTime m_startTime;

		public DownloadMapForm(string uri, string model)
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

			m_uri = uri;
			m_model = model;

			InitializeComponent();
		}

		/// <summary>The downloaded archive (Web.DLFileName) on success, "" otherwise.</summary>
		public string DownloadFile
		{
			get { return m_downloadFile; }
		}

		public bool AlignTextRightToLeft
		{
			get { return m_alignRightToLeft; }
			set
			{
				m_alignRightToLeft = value;
				RightToLeft r = value ? RightToLeft.Yes : RightToLeft.No;
				label_status.RightToLeft = r;
				label_process.RightToLeft = r;
				label_elapsedTime.RightToLeft = r;
			}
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
			this.components = new System.ComponentModel.Container();
			this.label_status = new System.Windows.Forms.Label();
			this.progressBar_download = new System.Windows.Forms.ProgressBar();
			this.label_process = new System.Windows.Forms.Label();
			this.label_elapsedTime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// label_status
			// 
			this.label_status.AutoSize = true;
			this.label_status.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_status.Location = new System.Drawing.Point(19, 23);
			this.label_status.Name = "label_status";
			this.label_status.TabIndex = 0;
			this.label_status.Text = "label_status";
			// 
			// progressBar_download
			// 
			this.progressBar_download.Location = new System.Drawing.Point(19, 73);
			this.progressBar_download.Name = "progressBar_download";
			this.progressBar_download.Size = new System.Drawing.Size(698, 35);
			this.progressBar_download.TabIndex = 1;
			// 
			// label_process
			// 
			this.label_process.AutoSize = true;
			this.label_process.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_process.Location = new System.Drawing.Point(19, 132);
			this.label_process.Name = "label_process";
			this.label_process.TabIndex = 2;
			this.label_process.Text = "";
			// 
			// label_elapsedTime
			// 
			this.label_elapsedTime.AutoSize = true;
			this.label_elapsedTime.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_elapsedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label_elapsedTime.Location = new System.Drawing.Point(19, 282);
			this.label_elapsedTime.Name = "label_elapsedTime";
			this.label_elapsedTime.TabIndex = 3;
			this.label_elapsedTime.Text = "00:00:00";
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// DownloadMapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 334);
			this.Controls.Add(this.label_status);
			this.Controls.Add(this.progressBar_download);
			this.Controls.Add(this.label_process);
			this.Controls.Add(this.label_elapsedTime);
			this.Name = "DownloadMapForm";
			this.ShowInTaskbar = false;
			this.Text = "DownloadMap";
			this.Load += new System.EventHandler(this.DownloadMapForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_status;
		private System.Windows.Forms.ProgressBar progressBar_download;
		private System.Windows.Forms.Label label_process;
		private System.Windows.Forms.Label label_elapsedTime;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disables the close button; the form closes itself when the download ends.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassStyle |= 0x200;
				return cp;
			}
		}

		private void DownloadMapForm_Load(object sender, EventArgs e)
		{
			if (this.Owner == null)
			{
				this.CenterToScreen();
			}

			progressBar_download.Style = ProgressBarStyle.Blocks;
			progressBar_download.Maximum = 100;
			progressBar_download.Value = 0;
			label_process.Text = "";
			string s = Tr.Instance.text("TR_DownloadLabel");
			label_status.Text = s.Equals("TR_DownloadLabel") ? "Downloading ..." : s;

			m_isFinish = false;
			m_startTime = DateTime.Now;
			timer1.Enabled = true;
			ThreadPool.QueueUserWorkItem(new WaitCallback(startThreadFunc));
		}

		private void startThreadFunc(object o)
		{
			int errorNo = 0;
			bool ok = false;
			try
			{
				Web web = new Web();
				m_web = web;
				ok = web.DownloadMapWithResume(m_uri, m_model, ref errorNo);
			}
			catch (Exception ex)
			{
				ok = false;
				if (errorNo == 0)
				{
					errorNo = -1;
				}
				Log.Instance().writeLog("DownloadMapForm: " + m_uri + " failed: " + ex.Message, Log_Status.Fail);
			}
			m_downloadFile = (ok && m_web != null) ? m_web.DLFileName : "";
			m_isFinish = true;

			Action act = () => {
				timer1.Enabled = false;
				updateProgress();
				if (!ok)
				{
					new MsgDialog("Download Map", "Download failed, error number: " + errorNo, (int)MsgType.ERROR) { Owner = this }.ShowDialog();
				}
				this.Close();
			};
			try { this.BeginInvoke((Delegate)act); }
			catch { }
		}

		private void updateProgress()
		{
			if (m_web == null)
			{
				return;
			}
			long total = m_web.DLTotalLength;
			long current = m_web.DLCurrentLength;
			if (total > 0)
			{
				progressBar_download.Value = (int)Math.Max(0, Math.Min(100, current * 100 / total));
				label_process.Text = (current / 1048576.0).ToString("0.0") + " MB / " + (total / 1048576.0).ToString("0.0") + " MB";
			}
			else if (current > 0)
			{
				label_process.Text = (current / 1048576.0).ToString("0.0") + " MB";
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (!m_isFinish)
			{
				label_status.Visible = !label_status.Visible;
			}
			updateProgress();
			TimeSpan ts = DateTime.Now.Subtract(m_startTime);
			int x = (int)ts.TotalSeconds;
			label_elapsedTime.Text = (x / 3600).ToString("00") + ":" + ((x % 3600) / 60).ToString("00") + ":" + (x % 60).ToString("00");
		}
	}
}
