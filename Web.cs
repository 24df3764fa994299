/*
 * Wraps the HTTP calls that a map and key update tool makes to its servers: simple queries, log
 * uploads, key retrieval, package lists and map archive downloads. Nearly every public method
 * builds a query URI and passes it, with a private parse method, to getWeb. It then reads back
 * whatever that parser stored in an instance field such as m_quota, m_keyResult or m_modelTool, so
 * results travel through shared fields rather than return values. getWeb keeps the open response
 * and its stream in m_response and m_webReader, hands the stream to the parser, and then releases
 * everything through Close. DownloadMapWithResume manages its own requests and resumes a partial
 * archive from a temp file. An instance therefore holds only the outcome of its most recent call
 * of each kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.Windows.Forms;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Threading;

namespace IxlaDex
{
	public class Web
    {
        /// <summary>
        /// Integer copies of PSERROR values, the same int type that GetKeysBySC and the Valrovan
        /// methods return, so callers can compare results without casts.
        /// </summary>
        public const int SUCCESS = (int)PSERROR.ok;
        public const int NO_TRANSACTION = (int)PSERROR.db_no_transaction;
        public const int SC_INCORRECT = (int)PSERROR.sc_incorrect;
        public const int SC_InUSED = (int)PSERROR.sc_used;
        public const int SC_WRONG_TYPE = (int)PSERROR.sc_wrong_type;
        public const int EXT_SC_INCORRECT = (int)PSERROR.ext_card_not_found;
        public const int EXT_SC_InUSED = (int)PSERROR.ext_card_is_used;

        /// <summary>
        /// Parser signature used by getWeb: it receives the open response stream, and its return
        /// value becomes getWeb's result. Parsers store their data in fields and must not keep the
        /// stream, because getWeb closes it right after the call.
        /// </summary>
        private delegate bool My_CallBack(Stream strm);
        /// <summary>
        /// Shared with Close, which releases whatever is open. m_webWriter is only set while a map
        /// download writes its temp file.
        /// </summary>
        private HttpWebResponse m_response;
        private FileStream m_webWriter = null;
        private Stream m_webReader = null;

        private int m_quota = 0;
        private string m_deviceId = "";
        private string m_model = "";

        /// <summary>
        /// Set by parseQueryKey from Utility.ParseKey and by parseErrorCode from the server's first
        /// line. QueryKeyBySC and GetKeysBySC preset it to -999, so a request that fails before
        /// parsing returns that value.
        /// </summary>
        private int m_keyResult = 0;

        private string m_mapUri = "";
        /// <summary>
        /// Copied from ContentLength of the latest response; HttpWebResponse reports -1 when the
        /// server sends no length. Together with m_downloadedLength it is exposed as DLTotalLength
        /// and DLCurrentLength for progress.
        /// </summary>
        private long m_totalLength = 0;
        private long m_downloadedLength = 0;

        int m_tool_version = 0;
        private int m_accountId = 0;

        /// <summary>
        /// Replaced in the constructor by the configured package root plus "Download".
        /// </summary>
        private string m_downloadPath = "C:\\papaya_pkg";
        private string m_downloadFile = "";

        private string m_keyFile = "";
        private string m_mapVersion = "";
        /// <summary>
        /// Holds the same path that DlPkgFileName returns, so GetMapCodesFromPkg reads what
        /// parseDlPkglst writes.
        /// </summary>
        private string m_newPackageLstFile = "";

        private string m_modelPrice = "";
        private string m_dlConfigFile = "";

        private string m_pkglstUri = "";
        private string m_toolUri = "";

        private string m_modelTool = "";

        public string DeviceInfo = "";

        public Web()
        {
            // The root is concatenated without a separator. A root ending in a backslash yields a
            // Download subfolder; without one, Download is appended to the last folder name.
            setDownloadPath(Utility.Instance.GetConfigPackageRoot() + "Download"); 
            m_newPackageLstFile = Application.StartupPath + "\\webPackage.lst";
        }

        void setDownloadPath(string path)
        {
            m_downloadPath = path;
        }

        private void setProxy(ref HttpWebRequest request)
        {
            // Uses the system default proxy and sends the current user's default credentials to
            // both the server and the proxy.
            request.Proxy = WebRequest.DefaultWebProxy;
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Matches the RemoteCertificateValidationCallback signature and accepts a certificate only
        /// when the SSL policy check reported no errors at all.
        /// </summary>
        private bool checkValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;

        }

        string https(string url)
        {
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) )
            {
                return url;
            }
            return "https://" + url;
        }

        /// <summary>
        /// Masks the passwd query value before URIs are logged. Because the match stops at the next
        /// ampersand, "a=1&amp;passwd=xyz&amp;b=2" is written as "a=1&amp;passwd=***&amp;b=2".
        /// </summary>
        private string logUri(string uri)
        {
            return System.Text.RegularExpressions.Regex.Replace(uri, "passwd=[^&]*", "passwd=***");
        }

        /// <summary>
        /// Runs one request and hands the response stream to callback. When an exception occurs,
        /// errorNo becomes -1 and the result is false. A false result with errorNo 0 means the
        /// request worked but the parser rejected the body. The finally block closes the response,
        /// the reader and any writer the parser opened, whatever happened.
        /// </summary>
        bool getWeb(string uri, string webMethod, My_CallBack callback, ref int errorNo)
        {
            errorNo = 0;

            bool result = false;
            string exceptionMsg = "";

            HttpWebRequest request = null;

            Log.Instance().writeLog("URI=" + logUri(uri), Log_Status.Debug);
            try
            {
                // This is a process-wide ServicePointManager setting, so it also applies to every
                // later HTTP request the process makes. TLS 1.0 and older are not offered.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                if (webMethod.Equals("GET"))
                {
                    request = (HttpWebRequest)WebRequest.Create(uri);
                    setProxy(ref request);
                    request.Method = "GET";
                    // Limits getting the response to 30 seconds. Reading the body afterwards falls
                    // under ReadWriteTimeout instead, which this path leaves at its default.
                    request.Timeout = 30000;
                    request.AllowAutoRedirect = true; 
                    m_response = (HttpWebResponse)request.GetResponse();
                }
                else if (webMethod.Equals("POST"))
                {
                    int index = uri.LastIndexOf('?');
                    string url = uri.Substring(0, index);
                    string param = uri.Substring(index);
                    byte[] data = Encoding.ASCII.GetBytes(param);

                    request = (HttpWebRequest)WebRequest.Create(uri);
                    setProxy(ref request);

                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = data.Length;
                    request.Timeout = 30000;
                    request.AllowAutoRedirect = true;
                    // Turns off the Expect: 100-continue handshake, so the form body goes out with
                    // the headers instead of waiting for the server's interim reply.
                    request.ServicePoint.Expect100Continue = false;

                    // The request stream must be closed before GetResponse is called, and the
                    // using block ensures this.
                    using (Stream PostData = request.GetRequestStream())
                    {
                        PostData.Write(data, 0, data.Length);
                    }
                    m_response = (HttpWebResponse)request.GetResponse();
                }
                else
                {
                    MessageBox.Show("wrong web method: " + webMethod);
                    return false;
                }
                // Recorded before parsing, so parseDownloadMap can compare the size of an existing
                // archive with it.
                m_totalLength = m_response.ContentLength;

                m_webReader = m_response.GetResponseStream();
                // The stream is kept in a field so that Close releases it even if the callback
                // throws.
                result = callback(m_webReader);
            }
            catch (System.Net.WebException wEx) 
            {
                errorNo = -1;
                // Only protocol errors carry a response. For timeouts and connection failures
                // wEx.Response is null, hence the null checks below.
                HttpWebResponse response = (HttpWebResponse)wEx.Response;
                if (wEx.Status == WebExceptionStatus.Timeout)
                {
                    exceptionMsg = "Timeout";
                }
                else if (response != null && response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    exceptionMsg = "ServiceUnavailable";
                }
                else if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    exceptionMsg = "HttpStatusCode.NotFound";
                    MessageBox.Show("URI: " + uri + Environment.NewLine + "   ==> " + "HttpStatusCode.NotFound" + Environment.NewLine + Environment.NewLine + "   ==> Please contact support team");
                }
                else
                {
                    exceptionMsg = "unknown error, msg=" + wEx.ToString();
                }

            }
            catch (Exception e1)
            {
                errorNo = -1;
                exceptionMsg = "exception1=" + e1.ToString();
                MessageBox.Show("URI:" + uri + Environment.NewLine + "exception1:" + e1.ToString());
            }
            finally
            {
                Close();
            }

            // Failures are logged at Fail level, while successes and parser rejections are logged
            // at Debug. The wrong-method branch has already returned and is not logged here.
            if (exceptionMsg.Length > 0)
            {
                Log.Instance().writeLog("URI=" + logUri(uri) + " ==> " + exceptionMsg, Log_Status.Fail);
            }
            else
            {
                
                Log.Instance().writeLog("URI=" + logUri(uri) + " ==> " + result, Log_Status.Debug);
            }
                
            return result;
        }
        /// <summary>
        /// Succeeds as soon as one line can be read, whatever that line says; an empty body gives
        /// false.
        /// </summary>
        private bool parsePing(Stream strm)
        {
            bool result = false;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    result = true;
                    break;
                }
                reader.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("parseLogin()" + e.ToString());
                result = false;
            }
            return result;
        }
        public bool Ping(string server, string user, string passwd, ref int errorNo)
        {
            // Sent by POST, so getWeb puts "?api=hello" into the form body.
            string uri = https(server) + "/WEBAPI/KAP6?api=hello";
            bool result = getWeb(uri, "POST", this.parsePing, ref errorNo);

            Log.Instance().writeLog("Ping():" + server + ", result=" + result, Log_Status.Info);

            return result;
        }

        /// <summary>
        /// Takes the first line that parses as an Int32. Non-numeric lines each raise a message box
        /// and are skipped. The method still returns true when no line parsed, leaving m_quota at
        /// 0. A digit string too large for Int32 throws OverflowException, which the outer catch
        /// turns into false.
        /// </summary>
        private bool parseQueryQuota(Stream strm)
        {
            bool result = false;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);
                m_quota = 0;
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    try
                    {
                        m_quota = Convert.ToInt32(str);
                        break;
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("quota is not a sequence of digits.");
                    }
                }
                result = true;
                reader.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("parseQueryQuota()" + e.ToString());
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns only the quota, so 0 stands alike for no quota, an unparsable body and a failed
        /// request. errorNo is -1 only in the last case.
        /// </summary>
        public int QueryQuota(string server, string customer, string profile, ref int errorNo)
        {
            m_quota = 0;
            string uri = https(server) + "/WEBAPI/KAP6?api=get_quota&customer=" + customer + "&map_code=" + profile;
            bool result = getWeb(uri, "GET", this.parseQueryQuota, ref errorNo);

            Log.Instance().writeLog("QueryQuota():" + server + ", result=" + result + ", quota=" + m_quota, Log_Status.Info);
            return m_quota;
        }

        private bool parseSaveLog(Stream strm)
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// Always returns true; only errorNo shows whether the request failed.
        /// </summary>
        public bool SaveLog(string server, string user, string msg, ref int errorNo)
        {
            string uri = https(server) + "/WEBAPI/KAP6?api=savelog&name=" + user  + "&log=" + msg; 
            getWeb(uri, "POST", this.parseSaveLog, ref errorNo);
            return true;
        }

        public string DlPkgFileName
        {
            get
            {
                return Application.StartupPath + "\\webPackage.lst";
            }
        }

        /// <summary>
        /// Returns the map codes from the package list written by DownloadPkglst, each followed by
        /// a comma, or an empty string when the file is missing. A line after the first that has no
        /// '+' makes Substring throw, and the catch then returns the codes collected before that
        /// line.
        /// </summary>
        public string GetMapCodesFromPkg()
        {
            string downloads = "";
            System.IO.StreamReader file = null;
            try
            {
                file = new System.IO.StreamReader(DlPkgFileName);
                int lineNo = 1;
                while (!file.EndOfStream)
                {
                    string line = file.ReadLine();
                    if (lineNo++ == 1)  // 第1行為版本號
                    {
                        continue;
                    }
                    // For the sample line the first '+' is at index 3, so "231" is taken and the
                    // result grows by "231,".
                    int pos = line.IndexOf("+");      // 231+2+1109150=HERE_AU_4.0_205+1109151=HERE_Belu_3.0_260
                    downloads += line.Substring(0, pos) + ",";
                }
                file.Close();
            }
            catch (Exception)
            {
                if (file != null)
                    file.Close();
            }
            return downloads;
        }

        /// <summary>
        /// Copies the body line by line into the package list file, replacing any earlier file, and
        /// keeps the first line as MapVersion. An empty body creates an empty file and leaves
        /// MapVersion unchanged. A failure partway through can leave a partial file and returns
        /// false.
        /// </summary>
        private bool parseDlPkglst(Stream strm)
        {
            bool result = true;
            StreamWriter writer = null;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);
                System.IO.FileStream fs = new System.IO.FileStream(m_newPackageLstFile,
                                             System.IO.FileMode.Create,
                                             System.IO.FileAccess.Write);
                writer = new StreamWriter(fs);
                int i = 0;
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    if (i++ == 0)
                    {
                        m_mapVersion = str;
                    }
                    writer.WriteLine(str);
                }
                writer.Close();
                fs.Close();
                reader.Close();
            }
            catch (Exception e)
            {
                if (writer != null)
                    writer.Close();
                MessageBox.Show("parseDlPkglst()" + e.ToString());
                result = false;
            }
            return result;
        }
        
        public string MapVersion
        {
            get
            {
                return m_mapVersion;
            }
        }
        public bool DownloadPkglst(string server, string model, ref int errorNo)
        {
            // Deleted first, so a failed download leaves no list from an earlier request for
            // GetMapCodesFromPkg to read.
            if (System.IO.File.Exists(m_newPackageLstFile))
            {
                System.IO.File.Delete(m_newPackageLstFile);
            }

            string uri = https(server) + "/" + model + ".pkg";
            bool result = getWeb(uri, "GET", this.parseDlPkglst, ref errorNo);
            Log.Instance().writeLog("DownloadPkglst():" + server + ", result=" + result, Log_Status.Info);

            return result;
        }

        public long DLTotalLength
        {
            get
            {
                return m_totalLength;
            }
        }
        public long DLCurrentLength
        {
            get
            {
                return m_downloadedLength;
            }
        }
        /// <summary>
        /// Path of the archive chosen by the latest DownloadMap or DownloadMapWithResume call.
        /// </summary>
        public string DLFileName
        {
            get
            {
                return m_downloadFile;
            }
        }

        /// <summary>
        /// Writes the body to a .DownloadMap temp file next to the archive. Only after the whole
        /// body is read does it move that file over m_downloadFile, so an interrupted download
        /// never replaces the archive. The file name uses m_model as last set by
        /// DownloadMapWithResume or QueryKeyBySC, because DownloadMap does not set it.
        /// </summary>
        private bool parseDownloadMap(Stream dataStream)
        {
            string tempFile = m_downloadPath + "\\" + m_model + ".DownloadMap";
            // An archive of exactly the announced length counts as already downloaded, and the
            // body is not read. When no Content-Length is sent the total is -1, which never
            // matches.
            if (System.IO.File.Exists(m_downloadFile))
            {
                System.IO.FileInfo tempInfo = new System.IO.FileInfo(m_downloadFile);
                if (tempInfo.Length == m_totalLength)
                {
                    return true;
                }
            }

            if (!System.IO.Directory.Exists(m_downloadPath))
            {
                System.IO.Directory.CreateDirectory(m_downloadPath);
            }
            if (System.IO.File.Exists(tempFile))
            {
                System.IO.File.Delete(tempFile);
            }

            // Reads 40 KB at a time. A read may return fewer bytes, and 0 marks the end of the
            // body.
            byte[] buffer = new byte[40 * 1024];
            // Kept in m_webWriter, so getWeb's Close also closes it when a read throws.
            m_webWriter = System.IO.File.OpenWrite(tempFile);
            int freadSize = 0;
            m_downloadedLength = 0;
            do
            {
                freadSize = dataStream.Read(buffer, 0, buffer.Length);
                m_downloadedLength += freadSize;

                // Free space is measured on the drive of the download folder. A chunk that does
                // not fit ends the download as a failure, and the archive is not replaced.
                System.IO.DriveInfo di1 = new System.IO.DriveInfo(m_downloadPath);
                double ffree =  di1.AvailableFreeSpace;
                if (freadSize > ffree)
                {
                    throw new System.IO.IOException("Not enough free space in " + m_downloadPath);
                }
                if (freadSize > 0)
                {
                    m_webWriter.Write(buffer, 0, freadSize);
                }
                // Gives up the thread for at least one millisecond between chunks.
                Thread.Sleep(1);

            } while (freadSize > 0);
            // Closed before the move, because an open handle on the temp file would make File.Move
            // fail.
            m_webWriter.Close();

            // File.Move throws when the destination exists, so the old archive is deleted first.
            if (System.IO.File.Exists(m_downloadFile))
            {
                System.IO.File.Delete(m_downloadFile);
            }
            System.IO.File.Move(tempFile, m_downloadFile);

            return true;
        }

        /// <summary>
        /// Picks .rar or .zip for the final name from the URI ending, ignoring case: ".../x.RAR"
        /// gives &lt;model&gt;.rar, and anything else gives &lt;model&gt;.zip. This method neither
        /// resumes a download nor sets m_model.
        /// </summary>
        public bool DownloadMap(string uri, ref int errorNo)
        {
            Log.Instance().writeLog("DownloadMap(): " + uri, Log_Status.Info);
            if (uri.ToLower().EndsWith(".rar"))
            {
                m_downloadFile = m_downloadPath + "\\" + m_model + ".rar";
            }
            else
            {
                m_downloadFile = m_downloadPath + "\\" + m_model + ".zip";
            }
            bool result = getWeb(uri, "GET", this.parseDownloadMap, ref errorNo);
            Log.Instance().writeLog("DownloadMap(): " + uri + ", result=" + result, Log_Status.Info);
            return result;
        }

#region 下載地圖(中斷續傳)
        /// <summary>
        /// Downloads an archive across interruptions. A &lt;model&gt;.txt file next to it records
        /// the URI that the temp file belongs to, and bytes already in &lt;model&gt;.DownloadMap
        /// are kept only when that URI matches. Unlike getWeb, it returns distinct errorNo values:
        /// -999 for a timeout, -503 for service unavailable, -404 for not found, -1 otherwise, and
        /// 0 on success.
        /// </summary>
        public bool DownloadMapWithResume(string uri, string model, ref int errorNo)
        {
            errorNo = 0;
            bool result = true;
            string exceptionMsg = "";
            HttpWebRequest request = null;

            m_model = model;
            string tempFile = m_downloadPath + "\\" + m_model + ".DownloadMap";
            if (uri.ToLower().EndsWith(".rar"))
            {
                m_downloadFile = m_downloadPath + "\\" + m_model + ".rar";
            }
            else
            {
                m_downloadFile = m_downloadPath + "\\" + m_model + ".zip";
            }

            if (!System.IO.Directory.Exists(m_downloadPath))
            {
                System.IO.Directory.CreateDirectory(m_downloadPath);
            }
            // The first line of this file is compared with uri. A different URI deletes both the
            // archive and the temp file, so bytes of another download are never continued, and
            // then the new URI is recorded.
            String pname = m_downloadPath + "\\" + m_model + ".txt";
            try
            {
                System.IO.StreamReader f = new System.IO.StreamReader(pname);
                String s = f.ReadLine();
                bool chk = uri.Equals(s);
                f.Close();
                if (!chk)
                {
                    if (System.IO.File.Exists(m_downloadFile))
                    {
                        System.IO.File.Delete(m_downloadFile);
                    }
                    string tempfile = m_downloadPath + "\\" + m_model + ".DownloadMap";
                    if (System.IO.File.Exists(tempfile))
                    {
                        System.IO.File.Delete(tempfile);
                    }
                    using (StreamWriter sw1 = new StreamWriter(pname))
                    {
                        sw1.WriteLine(uri);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                using (StreamWriter sw1 = new StreamWriter(pname))
                {
                    sw1.WriteLine(uri);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("DownloadMapWithResume ex:" + e1.ToString());
            }

            Log.Instance().writeLog("DownloadMapWithResume(): " + uri, Log_Status.Info);
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                request = (HttpWebRequest)WebRequest.Create(uri);

                setProxy(ref request);

                request.Method = "GET";
                request.Timeout = 30000;
                request.ReadWriteTimeout = 30000;
                request.AllowAutoRedirect = true;                
                // This first request learns the full length. It stays in m_totalLength even after
                // the ranged request below, so progress is reported against the whole file.
                m_response = (HttpWebResponse)request.GetResponse();
                m_totalLength = m_response.ContentLength;

                Log.Instance().writeLog("ContentLength=" + m_response.ContentLength + ", ContentType= " + m_response.ContentType, Log_Status.Info);
                if (System.IO.File.Exists(m_downloadFile))
                {
                    System.IO.FileInfo tempInfo = new System.IO.FileInfo(m_downloadFile);
                    // A final archive of the announced size counts as done, and no bytes are
                    // fetched.
                    if (tempInfo.Length == m_response.ContentLength)
                    {
                        Close();
                        return true;
                    }
                }

                if (!System.IO.Directory.Exists(m_downloadPath))
                {
                    System.IO.Directory.CreateDirectory(m_downloadPath);
                }

                // OpenOrCreate keeps any existing bytes, and the file's length becomes the resume
                // offset.
                m_webWriter = new System.IO.FileStream(tempFile,
                                             System.IO.FileMode.OpenOrCreate,
                                             System.IO.FileAccess.Write);
                long downloadedLength = m_webWriter.Length;
                // The file was just opened with OpenOrCreate, so this branch always runs, and for
                // a new file the range starts at 0. Example: with a 100 MB total and 40 MB already
                // in the temp file, it requests bytes from offset 40 MB on, writes from that
                // position, and progress starts at 40 of 100 MB.
                if (System.IO.File.Exists(tempFile))
                {
                    // The first response is closed so that it does not stay open alongside the
                    // ranged request.
                    m_response.Close();
                    request = (HttpWebRequest)WebRequest.Create(uri);
                    request.Timeout = 30000;
                    // AddRange(n) asks for the bytes from n to the end; a server that honours it
                    // answers with 206 PartialContent.
                    request.AddRange(downloadedLength);
                    m_webWriter.Seek(downloadedLength, System.IO.SeekOrigin.Begin);
                    m_response = (HttpWebResponse)request.GetResponse();
                    // A server that ignores the range sends the whole file again: start over.
                    if (m_response.StatusCode != HttpStatusCode.PartialContent)
                    {
                        downloadedLength = 0;
                        m_webWriter.SetLength(0);
                    }
                }

                // Progress includes the bytes already on disk.
                m_downloadedLength = downloadedLength;
                m_webReader = m_response.GetResponseStream();
                byte[] buffer = new byte[1024 * 8];
                int freadSize = 0;
                do
                {
                    freadSize = m_webReader.Read(buffer, 0, buffer.Length);
                    m_downloadedLength += freadSize;

                    // Free space is measured on the drive of the download folder. A chunk that
                    // does not fit ends the download as a failure; the temp file is kept for a
                    // later resume.
                    System.IO.DriveInfo di1 = new System.IO.DriveInfo(m_downloadPath);
                    double fVolumeSize = di1.AvailableFreeSpace;
                    if (freadSize > fVolumeSize)
                    {
                        throw new System.IO.IOException("Not enough free space in " + m_downloadPath);
                    }
                    if (freadSize > 0)
                    {
                        m_webWriter.Write(buffer, 0, freadSize);
                    }
                    Thread.Sleep(1);

                } while (freadSize > 0);
                // Close releases the writer on the temp file before the move, since File.Move
                // fails on an open file. The final archive is deleted first because File.Move
                // throws when the target exists.
                Close();

                if (System.IO.File.Exists(m_downloadFile))
                {
                    System.IO.File.Delete(m_downloadFile);
                }
                System.IO.File.Move(tempFile, m_downloadFile);
            }
            catch (System.Net.WebException wEx)
            {
                result = false;
                errorNo = -1;
                HttpWebResponse response = (HttpWebResponse)wEx.Response;

                if (wEx.Status == WebExceptionStatus.Timeout)
                {
                    errorNo = -999;
                    exceptionMsg = "Timeout";
                }
                else if (response != null && response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    errorNo = -503;
                    exceptionMsg = "ServiceUnavailable";
                }
                else if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    errorNo = -404;
                    exceptionMsg = "HttpStatusCode.NotFound";
                    MessageBox.Show("URI:" + uri + Environment.NewLine + "   ==> " + "HttpStatusCode.NotFound" + Environment.NewLine + "   ==> Please contact support team");
                }
                else
                {
                    exceptionMsg = "unknown error, msg=" + wEx.ToString();
                }
            }
            catch (Exception e1)
            {
                result = false;
                errorNo = -1;
                exceptionMsg = "exception2=" + e1.ToString();
            }
            finally
            {
                Close();
            }


            if (exceptionMsg.Length > 0)
            {
                Log.Instance().writeLog("URI=" + uri + " ==> " + exceptionMsg, Log_Status.Fail);
            }
            else
            {
                Log.Instance().writeLog("DownloadMapWithResume(): result=" + result, Log_Status.Debug);
            }
            
            return result;
        }
#endregion

        /// <summary>
        /// Releases the response, writer and reader and sets each field to null, so calling it
        /// again, or after only part of the setup, does nothing further.
        /// </summary>
        public void Close()
        {
            if (m_response != null)
            {
                m_response.Close();
                m_response = null;
            }
            if (m_webWriter != null)
            {
                m_webWriter.Close();
                m_webWriter = null;
            }
            if (m_webReader != null)
            {
                m_webReader.Close();
                m_webReader = null;
            }
        }

        /// <summary>
        /// Path of the .key file from the latest key parse. QueryKeyBySC empties it before its
        /// request.
        /// </summary>
        public string KeyFile
        {
            get
            {
                return m_keyFile;
            }
        }


        public int KeyResult
        {
            get
            {
                return m_keyResult;
            }
        }
        /// <summary>
        /// Writes the body to key\&lt;device id&gt;.xml, replacing any earlier file, then has
        /// Utility.ParseKey turn it into &lt;device id&gt;.key and stores the return value in
        /// m_keyResult. ParseKey runs even if copying failed, so the result depends on what reached
        /// the xml file, and success means a positive value. The calling method must set m_deviceId
        /// first, as QueryKeyBySC, DownloadKey and ActivationCodeKeys do.
        /// </summary>
        private bool parseQueryKey(Stream strm)
        {
            string rootPath = Application.StartupPath + "\\key\\";
            if (!System.IO.Directory.Exists(rootPath))
            {
                System.IO.Directory.CreateDirectory(rootPath);
            }
            string srcFile = rootPath + m_deviceId + ".xml";
            StreamWriter writer = null;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);
                System.IO.FileStream fs = new System.IO.FileStream(srcFile,
                                             System.IO.FileMode.Create,
                                             System.IO.FileAccess.Write);
                writer = new StreamWriter(fs);
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    writer.WriteLine(str);
                }
                writer.Close();
                fs.Close();
                reader.Close();
            }
            catch (Exception e)
            {
                if (writer != null)
                    writer.Close();
                MessageBox.Show("parseQueryKey()" + e.ToString());
            }

            m_keyFile = rootPath + "\\" + m_deviceId + ".key";
            m_keyResult = Utility.Instance.ParseKey(srcFile, m_keyFile);

            return m_keyResult > 0;
        }
        /// <summary>
        /// Returns m_keyResult rather than getWeb's flag: -999 when the request failed before
        /// parsing, otherwise ParseKey's value. The oneh parameter is added only when it is not
        /// empty.
        /// </summary>
        public int QueryKeyBySC(string server, string model, string deviceId, string sc_id, string oneh, ref int errorNo)
        {
            m_keyResult = -999;

            m_model = model;
            m_deviceId = deviceId;
            m_keyFile = "";

            string uri = https(server) + "/SC_Key_Service/SC_Key_Gen?device_id=" + deviceId + "&sc_id=" + sc_id + "&model=" + model + "&check_sc=Y";
            if (oneh.Length > 0)
            {
                uri = uri + "&oneh=" + oneh;
            }
            bool result = getWeb(uri, "GET", this.parseQueryKey, ref errorNo);
            Log.Instance().writeLog("QueryKeyBySC):" + "device_id=" + deviceId + "&sc_id=" + sc_id + "&model=" + model + ", result=" + m_keyResult, Log_Status.Info);

            return m_keyResult;
        }

        public string ModelPrice
        {
            get
            {
                return m_modelPrice;
            }
        }
        /// <summary>
        /// Reads UTF-8 and joins the lines with no separator. Any read error is swallowed, keeping
        /// the text read so far, and true means some text arrived.
        /// </summary>
        private bool parseCanBuyOnline(Stream strm)
        {
            m_modelPrice = "";
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.UTF8);
                while (!reader.EndOfStream)
                {
                    m_modelPrice += reader.ReadLine();
                }
                reader.Close();
            }
            catch (Exception )
            {
            }

            return m_modelPrice.Length > 0;
        }
        public bool CanBuyOnline(string server, string model, ref int errorNo)
        {
            string uri = https(server) + "/WEBAPI/KAP6?api=model_price&model=" + model;
            bool result = getWeb(uri, "GET", this.parseCanBuyOnline, ref errorNo);

            Log.Instance().writeLog("CanBuyOnline():" + "model=" + model + ", result=" + m_keyResult, Log_Status.Info);

            return result;
        }


        /// <summary>
        /// Looks for the first line starting with tool_version and takes the text after the first
        /// '=', so "tool_version=12" gives 12. A line with no '=' makes arr[1] throw, and a value
        /// outside the Int16 range overflows; both end in the catch with false and version 0. When
        /// no such line exists the result is also false.
        /// </summary>
        private bool parseToolVersion(Stream strm)
        {
            bool result = false;
            m_tool_version = 0;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    if (str.StartsWith("tool_version"))
                    {
                        string[] arr = str.Split('=');
                        if (arr[1] != null)
                        {
                            m_tool_version = Convert.ToInt16(arr[1]);
                        }
                        result = true;
                        break;
                    }
                }
                reader.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("parseToolVersion()" + e.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// url is a full address, and https only adds a scheme when it is missing. Returns 0
        /// whenever no version was parsed.
        /// </summary>
        public int GetToolVersion(string url, ref int errorNo)
        {
            string uri = https(url);
            bool result = getWeb(uri, "GET", this.parseToolVersion, ref errorNo);

            Log.Instance().writeLog("GetToolVersion(): result=" + m_tool_version, Log_Status.Info);
            return m_tool_version;
        }

        /// <summary>
        /// Copies the body into m_dlConfigFile, which DownloadConfig sets just before the request;
        /// an existing file is overwritten.
        /// </summary>
        private bool parseDownloadConfig(Stream strm)
        {
            bool result = true;
            StreamWriter writer = null;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);
                System.IO.FileStream fs = new System.IO.FileStream(m_dlConfigFile,
                                             System.IO.FileMode.Create,
                                             System.IO.FileAccess.Write);
                writer = new StreamWriter(fs);
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    writer.WriteLine(str);
                }
                writer.Close();
                fs.Close();
                reader.Close();
            }
            catch (Exception e)
            {
                if (writer != null)
                    writer.Close();
                MessageBox.Show("parseDownloadConfig()" + e.ToString());
                result = false;
            }
            return result;
        }
        public bool DownloadConfig(string url, string dl_file, ref int errorNo)
        {
            m_dlConfigFile = dl_file;
            string uri = https( url);
            bool result = getWeb(uri, "GET", this.parseDownloadConfig, ref errorNo);
            Log.Instance().writeLog("DownloadConfig(): " + dl_file + ", result=" + result, Log_Status.Info);

            return result;
        }
        private bool parseSaveMapUpdateLog(Stream strm)
        {
            return true;
        }
        /// <summary>
        /// The parser accepts any body and nothing is returned, so only errorNo reveals a failed
        /// request.
        /// </summary>
        public void SaveMapUpdateLog(string server,  string toolName, string model, string deviceId, string map_version, string status, ref int errorNo)
        {
            string uri = https(server) + "/WEBAPI/KAP6?api=save_map_update_log&model=" + model +                
                "&tool=" + toolName + 
                "&device_id="+ deviceId + 
                "&map=" + Utility.Here2Navteq (map_version) + "&status=" + status;

            getWeb(uri, "GET", this.parseSaveMapUpdateLog, ref errorNo);

        }

        /// <summary>
        /// Joins all lines without separators, so a multi-line body becomes one string. A read
        /// failure keeps the part already read and returns false.
        /// </summary>
        private bool parsePkglstServer(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                m_pkglstUri = "";
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    m_pkglstUri += str;
                }
                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the joined body, or an empty string when the request failed before parsing.
        /// </summary>
        public string QueryPkglstServer(string server, ref int errorNo)
        {
            m_pkglstUri = "";
            string uri = https(server) + "/WEBAPI/KAP6?api=pkgserver";
            getWeb(uri, "GET", this.parsePkglstServer, ref errorNo);

            Log.Instance().writeLog("QueryPkglstServer(): result=" + m_pkglstUri, Log_Status.Info);

            return m_pkglstUri;
        }


        /// <summary>
        /// Same joining rule as parsePkglstServer, applied to m_toolUri.
        /// </summary>
        private bool parseToolServer(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                m_toolUri = "";
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    m_toolUri += str;
                }
                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public string QueryToolServer(string server, ref int errorNo)
        {
            m_toolUri = "";
            string uri = https(server) + "/WEBAPI/KAP6?api=toolserver";
            getWeb(uri, "GET", this.parseToolServer, ref errorNo);

            Log.Instance().writeLog("QueryToolServer(): result=" + m_toolUri, Log_Status.Info);

            return m_toolUri;
        }

        /// <summary>
        /// Same joining rule as parsePkglstServer, applied to m_modelTool.
        /// </summary>
        private bool parseModelTool(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                m_modelTool = "";
                while (!reader.EndOfStream)
                {
                    m_modelTool += reader.ReadLine();
                }
                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public string QueryModelTool(string server, string model, ref int errorNo)
        {
            m_modelTool = "";
            string uri = https(server) + "/WEBAPI/KAP6?api=modeltool&model=" + model;
            getWeb(uri, "GET", this.parseModelTool, ref errorNo);

            Log.Instance().writeLog("QueryModelTool(): model=" + model + ", result=" + m_modelTool, Log_Status.Info);

            return m_modelTool;
        }

        private bool parseReportError(Stream strm)
        {
            bool result = true;
            return result;
        }

        public void ReportError(string server, string toolName, string msg, ref int errorNo)
        {
            // Replaces '=' and '&' in msg with ':' so the text cannot split into extra query
            // parameters: "code=5&x" is sent as "code:5:x".
            string uri = https(server) + "/WEBAPI/KAP6?api=error_report&tool=" + toolName + "&msg=" + msg.Replace("=", ":").Replace("&", ":");


            getWeb(uri, "GET", this.parseReportError, ref errorNo);
        }


        /// <summary>
        /// Uses only the first line, trimmed, as the account id. A non-numeric line throws into the
        /// catch and leaves m_accountId at the 0 that MtxLogin preset.
        /// </summary>
        private bool parseMtxLogin(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    m_accountId = int.Parse(str.Trim());
                    break;
                }
                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        public int MtxLogin(string server, string email, string passwd, ref int errorNo)
        {
            m_accountId = 0;            
            // The email and password are percent-escaped here, and logUri hides the password in
            // getWeb's log lines. The log line below still contains the email.
            string uri = https(server) + "/WEBAPI/MTX?api=login&email=" + Uri.EscapeDataString(email) + "&passwd=" + Uri.EscapeDataString(passwd);

            getWeb(uri, "GET", this.parseMtxLogin, ref errorNo);

            Log.Instance().writeLog("MtxLogin(): email=" + email + ", result=" + m_accountId, Log_Status.Info);

            return m_accountId;
        }        

        /// <summary>
        /// Returns true unless the first line, trimmed, is something other than "1". An empty body
        /// also yields true, because the loop never runs.
        /// </summary>
        private bool parseUploadDevInfo(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.ASCII);

                while (!reader.EndOfStream)
                {
                    if (!reader.ReadLine().Trim().Equals("1"))
                    {
                        result = false;
                    }
                    break;
                }

                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool UploadDevInfo(string server, int account_id, string model, string uuid, string device_id, string fud, ref int errorNo)
        {
            // The checksum is taken over uuid and device_id concatenated; DownloadKey computes it
            // the same way.
            string sum = Utility.Instance.checkSum1013(uuid + device_id);

            string argvs = "&account_id=" + account_id + "&model=" + model + "&uuid=" + uuid + "&device_id=" + device_id + "&fud=" + fud + "&sum=" + sum;
            string uri = server + "/WEBAPI/MTX?api=ul_devinfo" + argvs;

            // Applying https to the whole URI has the same effect as applying it to server first.
            uri = https(uri);
            bool result = getWeb(uri, "GET", this.parseUploadDevInfo, ref errorNo);

            Log.Instance().writeLog("UploadDevInfo(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return result;
        }

        /// <summary>
        /// Same handling as parseQueryKey: the key files are named from m_deviceId, which
        /// DownloadKey sets before the request.
        /// </summary>
        private bool parseDownloadKey(Stream strm)
        {
            return parseQueryKey(strm);
        }

        public bool DownloadKey(string server, int account_id, string model, string uuid, string device_id, string oneh, ref int errorNo, bool useSC)
        {
            string sum = Utility.Instance.checkSum1013(uuid + device_id);

            m_deviceId = device_id;
            string argvs = "&model=" + model + "&uuid=" + uuid + "&device_id=" + device_id + "&oneh=" + oneh + "&sum=" + sum;
            string uri = https(server) + "/WEBAPI/MTX?api=get_keys" + argvs;
            // useSC selects order_no=sc; otherwise order_no=in_warranty is sent.
            if (useSC)
            {
                uri += "&order_no=sc";
            }
            else
            {
                uri += "&order_no=in_warranty";
            }
            bool result = getWeb(uri, "GET", this.parseDownloadKey, ref errorNo);

            Log.Instance().writeLog("DownloadKey(): argvs=" + argvs + ", result=" + result, Log_Status.Info);
            return result;
        }
        /// <summary>
        /// Returns getWeb's flag, which is true when ParseKey gave a positive value. The value
        /// itself is in KeyResult, which this method does not preset.
        /// </summary>
        public bool ActivationCodeKeys(string server, string model, string sc_id, string device_id, ref int errorNo)
        {
            m_deviceId = device_id;
            string argvs = "&model=" + model + "&sc_id=" + sc_id + "&device_id=" + device_id;
            string uri = https(server) + "/WEBAPI/KAP6?api=fa_sc" + argvs;
            bool result = getWeb(uri, "GET", this.parseQueryKey, ref errorNo);

            Log.Instance().writeLog("ActivationCodeKeys(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return result;
        }

        private bool parseMtxAddDownloadableMap(Stream strm)
        {
            bool result = true;
            return result;
        }

        public bool MtxAddDownloadableMap(string server, int account_id, string model, string uuid, string map_name, string map_file, string map_version, ref int errorNo)
        {
            string argvs = "&account_id=" + account_id + "&model=" + model + "&uuid=" + uuid + "&map_name=" + map_name + "&map_file=" + map_file + "&map_version=" + Utility.Here2Navteq (map_version);
            string uri = https(server) + "/WEBAPI/MTX?api=add_downloadable_map" + argvs;

            bool result = getWeb(uri, "GET", this.parseMtxAddDownloadableMap, ref errorNo);
            Log.Instance().writeLog("MtxAddDownloadableMap(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return result;
        }

        /// <summary>
        /// Resets m_keyResult to 0, then parses the first line of the UTF-8 body as an int. An
        /// empty body or a non-integer line leaves 0 and returns false.
        /// </summary>
        private bool parseErrorCode(Stream strm)
        {
            bool result = false;
            m_keyResult = 0;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.UTF8);

                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    m_keyResult = int.Parse(str);
                    result = true;
                    break;
                }
                reader.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Presets -999, so the return value separates a request that failed before parsing (-999),
        /// an unparsable answer (0) and the server's own code.
        /// </summary>
        public int GetKeysBySC(string server, int account_id, string model, string map_version, string uuid, string device_id, string sc_id, bool ext_sc, ref int errorNo)
        {
            m_keyResult = -999;

            string argvs = "&account_id=" + account_id +  "&model=" + model +  "&map_version=" + Utility.Here2Navteq (map_version) + "&uuid=" + uuid + "&device_id=" + device_id + "&sc_id=" + sc_id ;
            if (ext_sc)
            {
                argvs += "&ext_sc=y";
            }

            string uri = https(server) + "/WEBAPI/MTX?api=buy_online_by_sc" + argvs;

            bool result = getWeb(uri, "GET", this.parseErrorCode, ref errorNo);

            Log.Instance().writeLog("GetKeysBySC(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return m_keyResult;
        }

        /// <summary>
        /// Stores the whole UTF-8 body in the public DeviceInfo field.
        /// </summary>
        private bool parseDeviceInfo(Stream strm)
        {
            bool result = true;
            try
            {
                StreamReader reader = new StreamReader(strm, Encoding.UTF8);

                DeviceInfo = reader.ReadToEnd();

                reader.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("parseDeviceInfo()" + e.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Clears DeviceInfo first, so a failed request returns an empty string.
        /// </summary>
        public string QueryDeviceInfo(string server, string model, string uuid, ref int errorNo)
        {
            DeviceInfo = "";
            string uri = https(server) + "/WEBAPI/KAP6?api=device_info&model=" + model + "&uuid=" + uuid;
            bool result = getWeb(uri, "GET", this.parseDeviceInfo, ref errorNo);

            Log.Instance().writeLog("parseDeviceInfo(): url=" + uri + ", result=" + result, Log_Status.Info);

            return DeviceInfo;

        }

        /// <summary>
        /// m_keyResult is not preset here. If the request fails before parseErrorCode runs, the
        /// value left by an earlier call is returned, with errorNo set to -1.
        /// </summary>
        public int ValrovanHasScTransaction(string server, string model, string uuid, string device_id, ref int errorNo)
        {
            string argvs = "&uuid=" + uuid + "&model=" + model + "&device_id=" + device_id;
            string uri = https(server) + "/WEBAPI/VALROVAN?api=transaction" + argvs;


            bool result = getWeb(uri, "GET", this.parseErrorCode, ref errorNo);

            Log.Instance().writeLog("ValrovanHasScTransaction(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return m_keyResult;
        }

        /// <summary>
        /// Like ValrovanHasScTransaction, this returns m_keyResult without presetting it, so
        /// errorNo must be checked to tell a failed request from a server code.
        /// </summary>
        public int ValrovanActivationSC(string server, string model, string uuid, string device_id, string sc_id, ref int errorNo)
        {
            m_deviceId = device_id;
            string argvs =  "&model=" + model + "&uuid=" + uuid + "&sc_id=" + sc_id +"&device_id=" + device_id;
            string uri = https(server) + "/WEBAPI/VALROVAN?api=activate_by_sc" + argvs;

            bool result = getWeb(uri, "GET", this.parseErrorCode, ref errorNo);

            Log.Instance().writeLog("ActivationCodeKeys(): argvs=" + argvs + ", result=" + result, Log_Status.Info);

            return m_keyResult;
        }
    }
}
