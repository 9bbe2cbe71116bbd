/*
 * Appends time-stamped lines to a text file, writing HeaderText first whenever the file does not
 * yet exist. Path, PrefixFileName and HeaderText set where and what Print writes, and Print joins
 * Path and PrefixFileName with no separator between them. A static mutex makes Print calls from
 * any instance wait for one another.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PelneMex
{
    class MonitoringLog
    {
        /// <summary>
        /// Static, so every instance shares it and writes to the same file never interleave.
        /// </summary>
        private static Mutex m_PrtMutex = new Mutex();

        // Ends with a separator, as Print needs, so the default log lands inside the startup folder.
        private String m_sPath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar;
        public String Path
        {
            get { return m_sPath; }
            set { m_sPath = value; }
        }

        private String m_sPrefixFName = "";
        public String PrefixFileName
        {
            get { return m_sPrefixFName; }
            set { m_sPrefixFName = value; }
        }

        private String m_headerText = "";
        public String HeaderText
        {
            get { return m_headerText; }
            set { m_headerText = value; }
        }

        public MonitoringLog()
        {
        }

        /// <summary>
        /// Like the default, this path must end with a separator.
        /// </summary>
        public MonitoringLog(String path)
        {
            m_sPath = path;
        }

        public void Print(String msg)
        {
            String sFilePath, sLogMsg, sTimeMark;

            DateTime now = System.DateTime.Now;
            // A time of 9:05:03.042 gives "[09:05:03:042] ". No date is written.
            sTimeMark = String.Format("[{0:D2}:{1:D2}:{2:D2}:{3:D3}] ", now.Hour, now.Minute, now.Second, now.Millisecond);

            // With Path "C:\logs\" and prefix "mon", this gives "C:\logs\mon.txt".
            sFilePath = m_sPath + m_sPrefixFName + ".txt";
            sLogMsg = sTimeMark + msg;

            m_PrtMutex.WaitOne();

            // Released in finally, so a failed write does not leave every later Print waiting.
            try
            {
                if (!Directory.Exists(m_sPath))
                {
                    Directory.CreateDirectory(m_sPath);
                }

                // The header is written only for a new file, so later runs append to the existing
                // file with no second header.
                if (!File.Exists(sFilePath))
                {
                    FileStream fs = new FileStream(sFilePath, FileMode.CreateNew);
                    fs.Close();

                    using (StreamWriter sw = new StreamWriter(sFilePath, true))
                    {
                        sw.WriteLine(m_headerText);
                    }

                }

                using (StreamWriter sw = new StreamWriter(sFilePath, true))
                {
                    sw.WriteLine(sLogMsg);
                }
            }
            finally
            {
                m_PrtMutex.ReleaseMutex();
            }

        }
    }
}
