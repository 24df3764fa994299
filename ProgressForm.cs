using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog built like DelForm: a blinking status line, a progress bar, the
	/// current item and the elapsed time. The work runs on a worker thread started when the form
	/// loads, and the form closes itself when the work ends. CopyForm, DecompressForm and
	/// DownloadMapForm derive from it.
	/// </summary>
	public abstract class ProgressForm : Form
	{
		private bool m_alignRightToLeft = false;
		private volatile bool m_isFinish = true;
		private DateTime m_startTime;
		private string m_statusKey;

		public ProgressForm(string text, string statusKey)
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

			m_statusKey = statusKey;

			InitializeComponent();
			this.Text = text;
		}

		public bool AlignTextRightToLeft
		{
			get { return m_alignRightToLeft; }
			set
			{
				m_alignRightToLeft = value;
				RightToLeft r = value ? RightToLeft.Yes : RightToLeft.No;
				label_status.RightToLeft = r;
				label_file.RightToLeft = r;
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
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label_file = new System.Windows.Forms.Label();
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
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(19, 73);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(698, 35);
			this.progressBar.TabIndex = 1;
			// 
			// label_file
			// 
			this.label_file.AutoEllipsis = true;
			this.label_file.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_file.Location = new System.Drawing.Point(19, 132);
			this.label_file.Name = "label_file";
			this.label_file.Size = new System.Drawing.Size(698, 110);
			this.label_file.TabIndex = 2;
			this.label_file.Text = "";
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
			// ProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 334);
			this.Controls.Add(this.label_status);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.label_file);
			this.Controls.Add(this.label_elapsedTime);
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ProgressForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_status;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label_file;
		private System.Windows.Forms.Label label_elapsedTime;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disables the close button; the form closes itself when the work ends.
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

		private void ProgressForm_Load(object sender, EventArgs e)
		{
			if (this.Owner == null)
			{
				this.CenterToScreen();
			}

			progressBar.Style = ProgressBarStyle.Blocks;
			progressBar.Maximum = 100;
			progressBar.Value = 0;
			label_file.Text = "";
			label_status.Text = Tr.Instance.text(m_statusKey);

			m_isFinish = false;
			m_startTime = DateTime.Now;
			timer1.Enabled = true;
			ThreadPool.QueueUserWorkItem(o => doWork());
		}

		/// <summary>The work, run on the worker thread; it ends by calling finish.</summary>
		protected abstract void doWork();

		/// <summary>
		/// Called by the worker when the work ends: runs then (when not null) on the UI thread and
		/// closes the form.
		/// </summary>
		protected void finish(Action then)
		{
			m_isFinish = true;
			Action act = () => {
				timer1.Enabled = false;
				if (then != null)
				{
					then();
				}
				this.Close();
			};
			try { this.BeginInvoke(act); }
			catch { }
		}

		/// <summary>Shows the current item (when not null) and the percent done (when 0..100).</summary>
		protected void showProgress(string item, int percent)
		{
			Action act = () => {
				if (item != null)
				{
					label_file.Text = item;
				}
				if (percent >= 0)
				{
					progressBar.Value = Math.Min(percent, 100);
				}
			};
			try { this.BeginInvoke(act); }
			catch { }
		}

		/// <summary>Runs on the UI thread at every tick of the timer.</summary>
		protected virtual void onTick()
		{
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (!m_isFinish)
			{
				label_status.Visible = !label_status.Visible;
			}
			onTick();
			TimeSpan ts = DateTime.Now.Subtract(m_startTime);
			int x = (int)ts.TotalSeconds;
			label_elapsedTime.Text = (x / 3600).ToString("00") + ":" + ((x % 3600) / 60).ToString("00") + ":" + (x % 60).ToString("00");
		}
	}
}
