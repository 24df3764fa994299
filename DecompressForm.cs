using System;
using System.IO;
using Ionic.Zip;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that unpacks a .zip (DotNetZip) or .rar (Unrar) archive into a
	/// folder on a worker thread, overwriting. With AlwaysUncompress every archive goes to the
	/// RAR extractor. Closes itself when done.
	/// </summary>
	public class DecompressForm : ProgressForm
	{
		private string m_rarFile = "";
		private string m_dstFolder = "";
		private bool m_always = false;
		private bool m_result = false;

		public DecompressForm(string rarFile, string dstFolder)
			: base("Uncompress", "TR_UnzipLabel")
		{
			// Callers build Windows paths with backslashes; they become the platform separator
			// here, so the paths also hold where a backslash is no folder separator.
			m_rarFile = (rarFile ?? "").Replace('\\', Path.DirectorySeparatorChar);
			m_dstFolder = (dstFolder ?? "").Replace('\\', Path.DirectorySeparatorChar);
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

		protected override void doWork()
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
			finish(null);
		}
	}
}
