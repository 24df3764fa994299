using System;
using System.IO;
using System.Threading;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that copies a file, or a folder tree, to dst, overwriting. With
	/// stopPin an existing pinfo.txt at the destination is kept; with stopPoi existing files
	/// under a POI folder at the destination are kept. Closes itself when the copy ends.
	/// </summary>
	public class CopyForm : ProgressForm
	{
		private string m_src = "";
		private string m_dst = "";
		private bool m_stopPin = false;
		private bool m_stopPoi = false;

		private bool m_result = false;
		private int m_totalCount = 0;
		private int m_copiedCount = 0;

		public CopyForm(string src, string dst, bool stopPin, bool stopPoi)
			: base("Copy", "TR_CopyLabel")
		{
			// Callers build Windows paths with backslashes; they become the platform separator
			// here, so the paths also hold where a backslash is no folder separator.
			m_src = (src ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_dst = (dst ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_stopPin = stopPin;
			m_stopPoi = stopPoi;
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

		protected override void doWork()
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
			finish(null);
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
			showProgress(srcFile, -1);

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
			showProgress(null, done * 100 / Math.Max(m_totalCount, 1));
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
	}
}
