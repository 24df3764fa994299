using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that copies a file, or a folder tree, to dst, overwriting. With
	/// stopPin an existing pinfo.txt at the destination is kept; with stopPoi existing files
	/// under a POI folder at the destination are kept. Closes itself when the copy ends.
	/// </summary>
	public partial class CopyForm : Form
	{
		private string m_src = "";
		private string m_dst = "";
		private bool m_stopPin = false;
		private bool m_stopPoi = false;

		private bool m_result = false;
		private bool m_alignRightToLeft = false;
		private volatile bool m_isFinish = true;
		private int m_totalCount = 0;
		private int m_copiedCount = 0;
		private DateTime m_startCopyTime;

		public CopyForm(string src, string dst, bool stopPin, bool stopPoi)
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
			m_src = (src ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_dst = (dst ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_stopPin = stopPin;
			m_stopPoi = stopPoi;

			InitializeComponent();
		}

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		/// <summary>True when everything was copied (kept destination files count as done).</summary>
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
			this.progressBar_copy = new System.Windows.Forms.ProgressBar();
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
			// progressBar_copy
			// 
			this.progressBar_copy.Location = new System.Drawing.Point(19, 73);
			this.progressBar_copy.Name = "progressBar_copy";
			this.progressBar_copy.Size = new System.Drawing.Size(698, 35);
			this.progressBar_copy.TabIndex = 1;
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
			// CopyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 334);
			this.Controls.Add(this.label_status);
			this.Controls.Add(this.progressBar_copy);
			this.Controls.Add(this.label_file);
			this.Controls.Add(this.label_elapsedTime);
			this.Name = "CopyForm";
			this.ShowInTaskbar = false;
			this.Text = "Copy";
			this.Load += new System.EventHandler(this.CopyForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_status;
		private System.Windows.Forms.ProgressBar progressBar_copy;
		private System.Windows.Forms.Label label_file;
		private System.Windows.Forms.Label label_elapsedTime;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disables the close button; the form closes itself when the copy ends.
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

		private void CopyForm_Load(object sender, EventArgs e)
		{
			if (this.Owner == null)
			{
				this.CenterToScreen();
			}

			progressBar_copy.Style = ProgressBarStyle.Blocks;
			progressBar_copy.Value = 0;
			label_file.Text = "";
			string s = Tr.Instance.text("TR_CopyLabel");
			label_status.Text = s.Equals("TR_CopyLabel") ? "Copying ..." : s;

			m_isFinish = false;
			m_startCopyTime = DateTime.Now;
			timer1.Enabled = true;
			ThreadPool.QueueUserWorkItem(new WaitCallback(startThreadFunc));
		}

		private void startThreadFunc(object o)
		{
			bool ok = true;
			try
			{
				if (File.Exists(m_src))
				{
					m_totalCount = 1;
					copyOneFile(m_src, m_dst);
				}
				else if (Directory.Exists(m_src))
				{
					DirectoryInfo srcInfo = new DirectoryInfo(m_src);
					m_totalCount = srcInfo.GetFiles("*", SearchOption.AllDirectories).Length;
					copyTree(srcInfo, m_dst);
				}
				else
				{
					throw new FileNotFoundException("Source not found: " + m_src);
				}
			}
			catch (Exception ex)
			{
				ok = false;
				Log.Instance().writeLog("CopyForm: " + m_src + " -> " + m_dst + " failed: " + ex.Message, Log_Status.Fail);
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

		private void copyTree(DirectoryInfo src, string dst)
		{
			Directory.CreateDirectory(dst);
			foreach (FileInfo f in src.GetFiles())
			{
				copyOneFile(f.FullName, Path.Combine(dst, f.Name));
			}
			foreach (DirectoryInfo d in src.GetDirectories())
			{
				copyTree(d, Path.Combine(dst, d.Name));
			}
		}

		private void copyOneFile(string srcFile, string dstFile)
		{
			Action show = () => { label_file.Text = srcFile; };
			try { this.BeginInvoke((Delegate)show); }
			catch { }

			if (!keepDestination(dstFile))
			{
				string dir = Path.GetDirectoryName(dstFile);
				if (!string.IsNullOrEmpty(dir))
				{
					Directory.CreateDirectory(dir);
				}
				if (File.Exists(dstFile))
				{
					File.SetAttributes(dstFile, FileAttributes.Normal);
				}
				File.Copy(srcFile, dstFile, true);
			}

			int done = Interlocked.Increment(ref m_copiedCount);
			Action act = () => {
				progressBar_copy.Maximum = Math.Max(m_totalCount, 1);
				progressBar_copy.Value = Math.Min(done, progressBar_copy.Maximum);
			};
			try { this.BeginInvoke((Delegate)act); }
			catch { }
		}

		/// <summary>
		/// An existing destination file is kept when it is the unit's pinfo.txt (stopPin) or lies
		/// under a folder named POI (stopPoi).
		/// </summary>
		private bool keepDestination(string dstFile)
		{
			if (!File.Exists(dstFile))
			{
				return false;
			}
			string[] parts = dstFile.Split('\\', '/');
			if (m_stopPin && parts[parts.Length - 1].Equals("pinfo.txt", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (m_stopPoi)
			{
				for (int i = 0; i < parts.Length - 1; i++)
				{
					if (parts[i].Equals("POI", StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			return false;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (!m_isFinish)
			{
				label_status.Visible = !label_status.Visible;
			}
			TimeSpan ts = DateTime.Now.Subtract(m_startCopyTime);
			int x = (int)ts.TotalSeconds;
			label_elapsedTime.Text = (x / 3600).ToString("00") + ":" + ((x % 3600) / 60).ToString("00") + ":" + (x % 60).ToString("00");
		}
	}
}
