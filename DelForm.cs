/*
 * Shows a small window that deletes one folder tree on a thread-pool thread, blinking a status
 * label and showing elapsed time while it works. On Load it resets the controls, queues a blink
 * loop and the deletion on the thread pool, and starts a one-second timer. The deletion thread
 * posts its label change and final close through BeginInvoke, sets m_isFinish to end the blink
 * loop, and passes m_result to the owning Form1 before closing. The folder is fixed at
 * construction, and the work begins only when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;

using System.Windows.Forms;
using System.Diagnostics;

namespace IxlaDex
{
	public partial class DelForm : Form
	{
		/// <summary>
		/// Folder deleted by startThreadFunc; it is set once by the constructor and read on the
		/// worker thread.
		/// </summary>
		private string m_srcFolder = "";

		private string m_dstFolder = "";

		/// <summary>
		/// Only stores the folder and styles the window; no work starts until the Load event fires.
		/// </summary>
		public DelForm(string srcFolder)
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

			m_srcFolder = srcFolder;

			InitializeComponent();
		}

        /// <summary>
        /// Reads and writes the window caption, which InitializeComponent first sets to
        /// "DownloadMap".
        /// </summary>
        public string Title {
            get { return this.Text; }
            set { this.Text = value; }
        }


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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DelForm));
			this.download_process = new System.Windows.Forms.Label();
			this.download_status = new System.Windows.Forms.Label();
			this.download_progressBar = new System.Windows.Forms.ProgressBar();
			this.label_elapsedTime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// download_process
			// 
			this.download_process.AutoSize = true;
			this.download_process.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.download_process.Location = new System.Drawing.Point(19, 132);
			this.download_process.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.download_process.Name = "download_process";
			this.download_process.Size = new System.Drawing.Size(189, 25);
			this.download_process.TabIndex = 5;
			this.download_process.Text = "download_process";
			// 
			// download_status
			// 
			this.download_status.AutoSize = true;
			this.download_status.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.download_status.Location = new System.Drawing.Point(19, 23);
			this.download_status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.download_status.Name = "download_status";
			this.download_status.Size = new System.Drawing.Size(172, 25);
			this.download_status.TabIndex = 4;
			this.download_status.Text = "download_status";
			this.download_status.Click += new System.EventHandler(this.download_status_Click);
			// 
			// download_progressBar
			// 
			this.download_progressBar.Location = new System.Drawing.Point(19, 73);
			this.download_progressBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.download_progressBar.Name = "download_progressBar";
			this.download_progressBar.Size = new System.Drawing.Size(698, 35);
			this.download_progressBar.TabIndex = 3;
			this.download_progressBar.Click += new System.EventHandler(this.download_progressBar_Click);
			// 
			// label_elapsedTime
			// 
			this.label_elapsedTime.AutoSize = true;
			this.label_elapsedTime.Font = new System.Drawing.Font("Microsoft JhengHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_elapsedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label_elapsedTime.Location = new System.Drawing.Point(19, 282);
			this.label_elapsedTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label_elapsedTime.Name = "label_elapsedTime";
			this.label_elapsedTime.Size = new System.Drawing.Size(94, 25);
			this.label_elapsedTime.TabIndex = 6;
			this.label_elapsedTime.Text = "00:00:00";
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// DelForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 334);
			this.Controls.Add(this.label_elapsedTime);
			this.Controls.Add(this.download_process);
			this.Controls.Add(this.download_status);
			this.Controls.Add(this.download_progressBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "DelForm";
			this.Text = "DownloadMap";
			this.Load += new System.EventHandler(this.DelForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label download_process;
		private System.Windows.Forms.Label download_status;
		private System.Windows.Forms.ProgressBar download_progressBar;
		private System.Windows.Forms.Label label_elapsedTime;
		private System.Windows.Forms.Timer timer1;

        private void DelForm_Load(object sender, EventArgs e)
        {
			// The icon is applied again here because InitializeComponent, which runs after the
			// constructor's assignment, replaces it with the resource icon.
			string tf = Utility.Instance.getToolIconFile();
			if (File.Exists(tf))
			{
				this.Icon = new Icon(tf);
			}

            download_progressBar.Style = ProgressBarStyle.Blocks;
            download_progressBar.Value = 0;
            download_process.Text = "";

            // This text stays on screen for a missing folder; delFolder replaces it with the
            // delete text only when the folder exists.
            download_status.Text = Tr.Instance.text("TR_CopyLabel");

            // Must be cleared before the blink thread is queued; its initial true would end that
            // loop at once.
            m_isFinish = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(showStatusThreadFunc));
            ThreadPool.QueueUserWorkItem(new WaitCallback(startThreadFunc), new object[] { });

            // Taken after both work items are queued, so the first timer tick, 1000 ms later,
            // measures from this moment.
            m_startCopyTime = DateTime.Now;

            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs on a pool thread and flips the status label's visibility every 400 ms until
        /// m_isFinish becomes true, so the label blinks while the deletion runs.
        /// </summary>
        private void showStatusThreadFunc(object o)
        {
            Stopwatch ws = new Stopwatch();
            Int32 timer = 0;
            ws.Reset();
            ws.Start();
            while (!m_isFinish) {
                Action act = () => {
                    download_status.Visible = !download_status.Visible;
                };
                // BeginInvoke runs the toggle on the UI thread; the catch drops the call if the
                // form's handle is already gone.
                try { this.BeginInvoke(act); }
                catch { }

                if (++timer % 5 == 0) {
                    ws.Stop();
                    Double elapsed = ws.Elapsed.TotalMilliseconds;
                    ws.Reset();
                    ws.Start();
                }
                Thread.Sleep(400);
            }
        }

        /// <summary>
        /// Runs the deletion off the UI thread so the window keeps repainting and the timer keeps
        /// ticking during a long delete.
        /// </summary>
        private void startThreadFunc(object o)
        {
            delFolder(m_srcFolder);

            // Set before closing so the blink loop exits on its next 400 ms pass.
            m_isFinish = true;
            Action act = () => {
                // The owner must be a Form1, so show this form with one as owner.
                Form1 f1 = (Form1)this.Owner;
                f1.m_result = m_result;
                this.Close();
            };
            try { this.BeginInvoke(act); }
            catch { }
        }

        /// <summary>
        /// Returns true only when the recursive delete finishes without throwing, and false when
        /// the folder is missing or the delete fails. It runs on the worker thread, so the label
        /// change goes through BeginInvoke and the warning box is shown from that thread.
        /// </summary>
        public bool delFolder(string src)
        {
            bool bResult = false;

            // A missing folder returns without touching m_result, which stays true.
            if (!Directory.Exists(src))
                return bResult;

            Action act = () => {
                download_status.Text = Tr.Instance.text("TR_DelLabel");
            };
            this.BeginInvoke(act);

            try
            {
                // Passing true removes all files and subfolders along with the folder itself;
                // without it a non-empty folder throws.
                Directory.Delete(src, true);
                bResult = true;
            }
            catch (Exception ex3)
            {
                MessageBox.Show("Failed to delete file: " + src + Environment.NewLine + "Error: " + ex3.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // This is the only place m_result becomes false.
                m_result = false;
            }

            return bResult;
        }

        /// <summary>
        /// 停用右上角的關閉按鈕
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adding this class style disables the window's close button, so the form closes
                // itself from startThreadFunc once the deletion ends.
                cp.ClassStyle |= 0x200;
                return cp;
            }
        }


        /// <summary>
        /// Reported to the owning Form1 just before the form closes.
        /// </summary>
        private Boolean m_result = true;
        private Boolean m_isFinish = true;
        public Int32 m_copyingCount;
        public Form m_form = null;
        public Control m_progress = null;
        public Control m_copyFile = null;
        public Int32 m_totalCount;
        public delegate void ProgressDlgt(int nowcount);
        private DateTime m_startCopyTime;

		private void download_status_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Runs on the UI thread once per second while the timer is enabled and shows the time
		/// since m_startCopyTime.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			DateTime now = DateTime.Now;
			TimeSpan ts = now.Subtract(m_startCopyTime);
			// Whole seconds only; hours do not wrap at 24. For example, 3725 s shows as 01:02:05.
			int x = (int)ts.TotalSeconds;
			int h = x / 3600;
			int m = (x % 3600) / 60;
			int s = x % 60;
			// The "00" format pads each part to two digits but does not cut longer values, so 100
			// hours shows as 100:00:00.
			label_elapsedTime.Text = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
		}

		private void download_progressBar_Click(object sender, EventArgs e) {

		}


	}
}
