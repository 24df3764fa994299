using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that unpacks a .zip (DotNetZip) or .rar (Unrar) archive into a
	/// folder on a worker thread, overwriting. With AlwaysUncompress every archive goes to the
	/// RAR extractor. Closes itself when done.
	/// </summary>
	public partial class DecompressForm : Form
	{
		private string m_rarFile = "";
		private string m_dstFolder = "";
		private bool m_always = false;
		private bool m_result = false;
		private bool m_alignRightToLeft = false;
		private volatile bool m_isFinish = true;
		private DateTime m_startTime;

		public DecompressForm(string rarFile, string dstFolder)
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

			// Callers build Windows paths with backslashes; they become the platform separator
			// here, so the paths also hold where a backslash is no folder separator.
			m_rarFile = (rarFile ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_dstFolder = (dstFolder ?? "").Replace('\\', Path.DirectorySeparatorChar);

			InitializeComponent();
		}

		/// <summary>Force the RAR extractor whatever the extension (config always_rar=1).</summary>
		public bool AlwaysUncompress
		{
			get { return m_always; }
			set { m_always = value; }
		}

		/// <summary>True when every entry was extracted.</summary>
		public bool Result
		{
			get { return m_result; }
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
			this.progressBar_unpack = new System.Windows.Forms.ProgressBar();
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
			// progressBar_unpack
			// 
			this.progressBar_unpack.Location = new System.Drawing.Point(19, 73);
			this.progressBar_unpack.Name = "progressBar_unpack";
			this.progressBar_unpack.Size = new System.Drawing.Size(698, 35);
			this.progressBar_unpack.TabIndex = 1;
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
			// DecompressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 334);
			this.Controls.Add(this.label_status);
			this.Controls.Add(this.progressBar_unpack);
			this.Controls.Add(this.label_file);
			this.Controls.Add(this.label_elapsedTime);
			this.Name = "DecompressForm";
			this.ShowInTaskbar = false;
			this.Text = "Uncompress";
			this.Load += new System.EventHandler(this.DecompressForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_status;
		private System.Windows.Forms.ProgressBar progressBar_unpack;
		private System.Windows.Forms.Label label_file;
		private System.Windows.Forms.Label label_elapsedTime;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disables the close button; the form closes itself when the extraction ends.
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

		private void DecompressForm_Load(object sender, EventArgs e)
		{
			if (this.Owner == null)
			{
				this.CenterToScreen();
			}

			progressBar_unpack.Style = ProgressBarStyle.Blocks;
			progressBar_unpack.Maximum = 100;
			progressBar_unpack.Value = 0;
			label_file.Text = "";
			string s = Tr.Instance.text("TR_UnzipLabel");
			label_status.Text = s.Equals("TR_UnzipLabel") ? "Uncompressing ..." : s;

			m_isFinish = false;
			m_startTime = DateTime.Now;
			timer1.Enabled = true;
			ThreadPool.QueueUserWorkItem(new WaitCallback(startThreadFunc));
		}

		private void startThreadFunc(object o)
		{
			bool ok = false;
			try
			{
				Directory.CreateDirectory(m_dstFolder);
				string ext = Path.GetExtension(m_rarFile).ToLowerInvariant();
				if (m_always || ext == ".rar")
				{
					Unrar unrar = new Unrar { DestinationPath = m_dstFolder };
					unrar.NewFile += (sender, e) => showProgress(e.FileName, -1);
					unrar.ExtractionProgress += (sender, e) => showProgress(null, (int)e.PercentComplete);
					unrar.Extract(m_rarFile);
					ok = true;
				}
				else if (ext == ".zip")
				{
					using (ZipFile zip = ZipFile.Read(m_rarFile))
					{
						int total = zip.Count;
						int done = 0;
						foreach (ZipEntry entry in zip)
						{
							showProgress(entry.FileName, -1);
							entry.Extract(m_dstFolder, ExtractExistingFileAction.OverwriteSilently);
							done++;
							showProgress(null, total == 0 ? 100 : done * 100 / total);
						}
					}
					ok = true;
				}
				else
				{
					Log.Instance().writeLog("DecompressForm: unknown archive type: " + m_rarFile, Log_Status.Fail);
				}
			}
			catch (Exception ex)
			{
				ok = false;
				Log.Instance().writeLog("DecompressForm: " + m_rarFile + " -> " + m_dstFolder + " failed: " + ex.Message, Log_Status.Fail);
			}

			m_result = ok;
			m_isFinish = true;
			Action act = () => {
				timer1.Enabled = false;
				this.Close();
			};
			try { this.BeginInvoke((Delegate)act); }
			catch { }
		}

		/// <summary>Shows the current entry (when not null) and the percent done (when 0..100).</summary>
		private void showProgress(string fileName, int percent)
		{
			Action act = () => {
				if (fileName != null)
				{
					label_file.Text = fileName;
				}
				if (percent >= 0)
				{
					progressBar_unpack.Value = Math.Min(percent, 100);
				}
			};
			try { this.BeginInvoke((Delegate)act); }
			catch { }
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (!m_isFinish)
			{
				label_status.Visible = !label_status.Visible;
			}
			TimeSpan ts = DateTime.Now.Subtract(m_startTime);
			int x = (int)ts.TotalSeconds;
			label_elapsedTime.Text = (x / 3600).ToString("00") + ":" + ((x % 3600) / 60).ToString("00") + ":" + (x % 60).ToString("00");
		}
	}
}
