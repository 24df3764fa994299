/*
 * Appends timestamped lines to one log file per run, kept in a Log folder beside the executable.
 * The first Instance call sets up that folder, prunes old files in it through createLogFileEnv and
 * fixes the file name. It also enables debug entries if debug.txt exists beside the executable.
 * All state is static, so every caller shares one file, one debug flag and one mutex.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;

namespace IxlaDex
{
    class Log
    {
        // Singleton pattern
        private static volatile Log m_singletonLog = null;
        private const int mc_logMaxCount = 30;  // Log最多存30筆

        // Thread鎖定的物件
        private static object m_threadLock = new object();

        // 檔案路徑
        private static String m_logDirPath = "";
        private static String m_logFileName = "";
        private static Boolean m_debug = false;

        /// <summary>
        /// Unnamed, so it orders writeLog calls only between threads of this process; each wait and
        /// release happen on the same thread, as a Mutex requires.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        public static Log Instance()
        {
            if (m_singletonLog == null)
            {
                lock (m_threadLock)
                {
                    // Another thread may have built it while this one waited.
                    if (m_singletonLog != null)
                        return m_singletonLog;
                    try
                    {
                        m_logDirPath = Application.StartupPath + "\\Log";
                        // Log檔案環境
                        createLogFileEnv();
                        // The name has one-second resolution and is set once, so every entry of a
                        // run lands in the same file.
                        m_logFileName = m_logDirPath + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
                        if (File.Exists(Application.StartupPath + "\\debug.txt"))
                        {
                            m_debug = true;
                        }
                    }
                    catch ( Exception ex )
                    {
                        // The error is shown, not rethrown, so the instance is still created; if
                        // this happens before the file name is set, every later write fails
                        // quietly inside writeLog.
                        MessageBox.Show("Log() --> " + ex.ToString());
                    }
                    // Published only once its file name is set.
                    m_singletonLog = new Log();
                }
            }
            return m_singletonLog;
        }

        private Log()
        {
            
        }

        // 建立最新的30個Log檔
        private static void createLogFileEnv()
        {
            try
            {
                if (!Directory.Exists(m_logDirPath))
                {
                    Directory.CreateDirectory(m_logDirPath);
                    Thread.Sleep(50);
                }
                else
                {
                    string[] allLogFiles = Directory.GetFiles(m_logDirPath);
                    // Deletes indices 0 through Length-30 inclusive, leaving 29 so the new file
                    // makes 30. With 35 files, logCount is 5 and six are deleted; with 10,
                    // logCount is -20 and none are. Which files go depends on the order GetFiles
                    // returns.
                    for (int i = 0, logCount = allLogFiles.Length - mc_logMaxCount; i <= logCount; ++i)
                    {
                        File.Delete(allLogFiles[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log --> createLogFileEnv() " + ex.ToString());
            }
        }

        public void writeLog(String content, Log_Status status = Log_Status.Info)
        {
            // 非開發者模式，且是debug訊息，不記錄
            if (!m_debug && Log_Status.Debug == status)
            {
                // This happens before the mutex is taken, so nothing needs releasing.
                return;
            }
            m_mutex.WaitOne();
            try
            {
                String sLog = "";

                if (Log_Status.Info == status)
                {
                    sLog = "[ " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " _ 系統訊息 ] : ";
                }

                else if (Log_Status.Fail == status)
                {
                    sLog = "[ " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " _ **錯誤** ] : ";
                }
                else
                {
                    sLog = "[ " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " _ **DBG** ] : ";
                }

                // UTF-16 text in the same file for every entry; the file is closed even when the
                // write fails.
                using (FileStream fs = new FileStream(m_logFileName, FileMode.Append, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                {
                    sw.WriteLine(sLog + content);
                }
            }
            catch (Exception)
            {

            }
            // The catch takes every write error, so this release is always reached.
            m_mutex.ReleaseMutex();
        }

    }
}
