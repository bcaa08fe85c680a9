/*
 * Reads and writes INI files in managed code and appends daily log files, all under one
 * process-wide lock. Every INI call reads the whole file, and a write then rewrites it, so callers
 * that set many keys pay one full rewrite per key. Files are read as UTF-8 and written as UTF-8
 * without a byte-order mark. The lock is shared by every file and by the logs, so it keeps threads
 * of this process apart but has no effect on other processes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ini
{
    /// <summary>
    /// 配置文件(ini)读写与日志记录，托管实现(不调用kernel32)
    /// </summary>
    public static class INIIO
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// 读取ini中某节某键的值，找不到时返回默认值；返回写入retVal的字符数
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string value = def ?? "";
            lock (fileLock)
            {
                if (File.Exists(filePath))
                {
                    string current = null;
                    foreach (string raw in File.ReadAllLines(filePath, Encoding.UTF8))
                    {
                        string line = raw.Trim();
                        // A section is any trimmed line in square brackets, and the key lines
                        // after it belong to it until the next header. Names are compared
                        // case-sensitively.
                        if (line.StartsWith("[") && line.EndsWith("]"))
                            current = line.Substring(1, line.Length - 2).Trim();
                        else if (current == section && line.IndexOf('=') > 0 && line.Substring(0, line.IndexOf('=')).Trim() == key)
                        {
                            value = line.Substring(line.IndexOf('=') + 1).Trim();
                            break;
                        }
                    }
                }
            }
            // This mimics a fixed-size buffer: size 256 keeps at most 255 characters, and a size
            // of 0 or less keeps the whole value.
            if (size > 0 && value.Length > size - 1)
                value = value.Substring(0, size - 1);
            retVal.Clear();
            retVal.Append(value);
            return value.Length;
        }

        /// <summary>
        /// 写入ini中某节某键的值，节或键不存在时新建
        /// </summary>
        public static long WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            lock (fileLock)
            {
                List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath, Encoding.UTF8)) : new List<string>();
                int sectionLine = -1, end = lines.Count;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // The next header ends the target section, and end then marks where a new
                        // key will go.
                        if (sectionLine >= 0) { end = i; break; }
                        if (line.Substring(1, line.Length - 2).Trim() == section) sectionLine = i;
                    }
                    else if (sectionLine >= 0 && line.IndexOf('=') > 0 && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    {
                        // An existing key is replaced in place, and the line is rewritten as
                        // key=val, dropping any spaces around the equals sign. A null val writes
                        // an empty value.
                        lines[i] = key + "=" + val;
                        File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
                        return 1;
                    }
                }
                // A missing section is appended as a new header at the end of the file.
                if (sectionLine < 0)
                {
                    lines.Add("[" + section + "]");
                    end = lines.Count;
                }
                // A new key goes to the end of its section, before the next header: writing y=2
                // into A turns [A] x=1 [B] into [A] x=1 y=2 [B]. Both paths return 1, and file
                // errors such as a missing folder throw to the caller.
                lines.Insert(end, key + "=" + val);
                File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
                return 1;
            }
        }

        /// <summary>
        /// 按日期记录运行日志
        /// </summary>
        public static void saveLogInf(string inf)
        {
            writeLog("log", inf);
        }

        /// <summary>
        /// 按日期记录联网通讯日志
        /// </summary>
        public static void saveSocketLogInf(string inf)
        {
            writeLog("socketlog", inf);
        }

        private static void writeLog(string folder, string inf)
        {
            // Any failure is swallowed, so logging cannot throw, and the entry is simply lost.
            try
            {
                lock (fileLock)
                {
                    // The folder path is relative, so logs land under the current working
                    // directory, one file per day named by date.
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + inf + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 文件夹不存在时新建
        /// </summary>
        public static bool createDir(string path)
        {
            try
            {
                // CreateDirectory also succeeds when the folder already exists, so true means the
                // folder is there now.
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除文件夹下的全部文件，文件夹保留
        /// </summary>
        public static bool deleteDir(string path)
        {
            try
            {
                string dir = path.Replace('\\', '/');
                // Only files are removed; subfolders and their contents stay.
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir))
                        File.Delete(file);
                // Mono把 C:\dir\name 这样的路径建成当前目录下的同名文件
                string prefix = path.TrimEnd('\\') + "\\";
                // For the path C:\jcdatatxt the prefix is C:\jcdatatxt\, so a file in the working
                // directory named, for example, C:\jcdatatxt\carinfo.ini is deleted too. Any error
                // stops the deletion part way and returns false.
                foreach (string file in Directory.GetFiles("."))
                    if (Path.GetFileName(file).StartsWith(prefix))
                        File.Delete(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 取字典中键对应的值，键不存在时返回默认值
        /// </summary>
        public static string TryGetDictValue(Dictionary<string, string> dict, string key, string def)
        {
            string value;
            // A null dictionary or key returns def instead of throwing.
            if (dict != null && key != null && dict.TryGetValue(key, out value))
                return value;
            return def;
        }
    }
}
