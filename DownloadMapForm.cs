using System;
using System.Windows.Forms;

namespace IxlaDex
{
	/// <summary>
	/// Modal progress dialog that downloads a map with Web.DownloadMapWithResume on a worker
	/// thread. On failure the error number is shown before the form closes itself.
	/// </summary>
	public class DownloadMapForm : ProgressForm
	{
		private string m_uri = "";
		private string m_model = "";
		private volatile Web m_web = null;
		private string m_downloadFile = "";

		public DownloadMapForm(string uri, string model)
			: base("DownloadMap", "TR_DownloadLabel")
		{
			m_uri = uri;
			m_model = model;
		}

		/// <summary>The downloaded archive (Web.DLFileName) on success, "" otherwise.</summary>
		public string DownloadFile
		{
			get { return m_downloadFile; }
		}

		protected override void doWork()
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

			finish(() => {
				if (!ok)
				{
					new MsgDialog("Download Map", "Download failed, error number: " + errorNo, MsgType.ERROR) { Owner = this }.ShowDialog();
				}
			});
		}

		/// <summary>Shows the downloaded and total size from the download's counters.</summary>
		protected override void onTick()
		{
			if (m_web == null)
			{
				return;
			}
			long total = m_web.DLTotalLength;
			long current = m_web.DLCurrentLength;
			if (total > 0)
			{
				showProgress((current / 1048576.0).ToString("0.0") + " MB / " + (total / 1048576.0).ToString("0.0") + " MB",
					(int)Math.Max(0, Math.Min(100, current * 100 / total)));
			}
			else if (current > 0)
			{
				showProgress((current / 1048576.0).ToString("0.0") + " MB", -1);
			}
		}
	}
}
