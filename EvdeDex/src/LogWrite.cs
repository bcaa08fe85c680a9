/*
 * Appends timestamped lines to hourly text files in a per-day folder under a root log folder,
 * where the root is taken from ZaldetorXmlHandler.GetSaveFolder plus an OBD_Log subfolder. Both
 * methods work out and create that root on first use and keep it in a shared static field, then
 * build the folder and file names from the current time. The path pattern is
 * root\OBD_Log\yyyyMMdd\yyyyMMdd_HH_Info.txt or _Error.txt, so every message in one clock hour of
 * a kind goes to one file. Writes take a shared lock.
 */
using System;
using System.Text;
using System.IO;

namespace EvdeDex
{
    public class LogWrite
    {
        /// <summary>
        /// Log文件夹存放路径
        /// </summary>
        private static string s_strWorkFolder = null;

        /// <summary>
        /// 写日志锁
        /// </summary>
        private static object mutex = new object(); 

        /// <summary>
        /// 写入信息日志
        /// </summary>
        public static void WriteInfo(string msg)
        {
            // The root is set up once; after that the field already ends in \OBD_Log, so later
            // calls skip this block and do no directory checks at this level.
            if (string.IsNullOrEmpty(s_strWorkFolder))
            {
                s_strWorkFolder = ZaldetorXmlHandler.GetSaveFolder();
                if (!Directory.Exists(s_strWorkFolder))
                {
                    Directory.CreateDirectory(s_strWorkFolder);
                }
                // The subfolder is appended only after its parent exists, so both levels get
                // created in order.
                s_strWorkFolder += "\\OBD_Log";
                if (!Directory.Exists(s_strWorkFolder))
                {
                    Directory.CreateDirectory(s_strWorkFolder);
                }
            }

            string pathDirectory = string.Format("{0}\\{1}", s_strWorkFolder, DateTime.Now.ToString("yyyyMMdd"));

            string filepath = string.Format("{0}\\{1}_Info.txt", pathDirectory, DateTime.Now.ToString("yyyyMMdd_HH"));

            if (!Directory.Exists(pathDirectory))
            {
                Directory.CreateDirectory(pathDirectory);
            }

            lock (mutex)
            {
                // A new file is opened with OpenOrCreate; an existing one with Append, which puts
                // the writer at the end so earlier lines are kept rather than overwritten from
                // position 0.
                FileMode fmode = FileMode.OpenOrCreate;
                if (File.Exists(filepath))
                    fmode = FileMode.Append;

                using (FileStream fs = new FileStream(filepath, fmode))
                {
                    using (BufferedStream bs = new BufferedStream(fs))
                    {
                        // The writer uses the system default code page, and disposing it flushes
                        // the line before the file closes.
                        using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default))
                        {
                            sw.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")} Info:{msg}");
                        }
                    }
                }
            }
        }

         /// <summary>
        /// 写入错误日志
        /// </summary>
        public static void WriteError(string msg)
        {
            // Same one-time root setup as WriteInfo; whichever method runs first fills the shared
            // field for both.
            if (string.IsNullOrEmpty(s_strWorkFolder))
            {
                s_strWorkFolder = ZaldetorXmlHandler.GetSaveFolder();
                if (!Directory.Exists(s_strWorkFolder))
                {
                    Directory.CreateDirectory(s_strWorkFolder);
                }
                s_strWorkFolder += "\\OBD_Log";
                if (!Directory.Exists(s_strWorkFolder))
                {
                    Directory.CreateDirectory(s_strWorkFolder);
                }
            }

            string pathDirectory = string.Format("{0}\\{1}", s_strWorkFolder, DateTime.Now.ToString("yyyyMMdd"));

            // The _Error suffix keeps errors apart from info lines of the same hour, in the same
            // day folder.
            string filepath = string.Format("{0}\\{1}_Error.txt", pathDirectory, DateTime.Now.ToString("yyyyMMdd_HH"));

            if (!Directory.Exists(pathDirectory))
            {
                Directory.CreateDirectory(pathDirectory);
            }

            // Uses the same lock object as WriteInfo, so info and error writes wait on each other
            // too.
            lock (mutex)
            {
                FileMode fmode = FileMode.OpenOrCreate;
                if (File.Exists(filepath))
                    fmode = FileMode.Append;

                using (FileStream fs = new FileStream(filepath, fmode))
                {
                    using (BufferedStream bs = new BufferedStream(fs))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default))
                        {
                            sw.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")} Error:{msg}");
                        }
                    }
                }
            }
        }         
    }
}
