using System;
using System.IO;
using System.Windows.Forms;

namespace PelneMex
{
    static class SystemLog
    {
        /* Error log in the Log folder beside the program; Path ends with a separator */
        private static MonitoringLog m_errLog = new MonitoringLog(
            Path.Combine(Application.StartupPath, "Log") + Path.DirectorySeparatorChar)
        {
            PrefixFileName = "ErrorLog"
        };

        public static void ERROUT(String msg)
        {
            m_errLog.Print(msg);
        }
    }
}
