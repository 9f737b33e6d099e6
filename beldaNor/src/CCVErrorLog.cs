using System;
using System.Threading;
using System.IO;

namespace beldaNor
{
    /// <summary>
    /// Appends one CSV row per error to the vision box's error log, opt\VG\ErrorLog.csv beside
    /// the install folder (Misc\AppPath).
    /// </summary>
    public class CCVErrorLog
    {
        static private bool m_init = false;
        static private Mutex m_logFileMutex = null;

        static public void AddEntry(int spelErrCode, int eilErrCode, string function, string msg)
        {
            string line;

            // The mutex is created on first use. It is unnamed, so it serialises writers in this
            // process only.
            if (!m_init)
            {
                m_logFileMutex = new System.Threading.Mutex();
                m_init = true;
            }

            m_logFileMutex.WaitOne();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                StreamWriter strm = new StreamWriter(LogFilePath, true);
                // Without a message the row has four fields instead of five, so readers must
                // accept either width.
                if (String.IsNullOrEmpty(msg))
                {
                    // Timestamp puts a colon, not a dot, before the milliseconds.
                    line = String.Format("{0},{1},{2},{3}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), spelErrCode, eilErrCode, function);
                }
                else
                {
                    line = String.Format("{0},{1},{2},{3},{4}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), spelErrCode, eilErrCode, function, msg);
                }

                strm.WriteLine(line);
                strm.Close();
            }
            finally
            {
                // Released in finally so a failed write does not leave the mutex held for later
                // entries.
                m_logFileMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The opt folder lies in the install folder's parent, as D:\MivolixRC70 gives
        /// D:\opt\VG\ErrorLog.csv; without the setting the install folder is the one above the
        /// program's own, as erc70 takes it.
        /// </summary>
        static private string LogFilePath
        {
            get
            {
                string appPath = Utils.GetMachineRegistryValue("Misc", "AppPath", "").TrimEnd('\\', '/');
                if (appPath.Length == 0)
                    appPath = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'));
                return Path.Combine(Path.GetDirectoryName(appPath) ?? appPath, "opt", "VG", "ErrorLog.csv");
            }
        }

        static private void Initialize()
        {
            m_logFileMutex = new System.Threading.Mutex();
            m_init = true;
        }
    }
}
