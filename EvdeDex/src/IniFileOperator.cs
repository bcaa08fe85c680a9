/*
 * Reads and writes string values in a Default.ini file in the process's current working directory,
 * using the Win32 private-profile API. Callers get the shared instance from GetInstance, then call
 * Read or Write with a section and key. Both build the same path on every call and pass it to the
 * private helpers, which wrap the native calls. A missing file or missing key reads as an empty
 * string, and Write reports whether the native call succeeded as a bool.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EvdeDex
{
    /// <summary>
    /// INI文件操作类
    /// </summary>
    class IniFileOperator
    {
        /// <summary>
        /// WritePrivateProfileString returns nonzero on success and zero on failure; WriteIniData
        /// turns that result into its bool.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);
        /// <summary>
        /// GetPrivateProfileString copies the value, or the default when the key is absent, into
        /// retVal, truncated to size characters, and returns the number of characters it copied.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal,
            int size, string filePath);

        /// <summary>
        /// Both the constructor and GetInstance set this, so only the first GetInstance call
        /// creates an object.
        /// </summary>
        private static IniFileOperator s_Instance = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private IniFileOperator()
        {
            s_Instance = this;
        }
        /// <summary>
        /// 获取单实例
        /// </summary>
        /// <returns></returns>
        public static IniFileOperator GetInstance(string username)
        {
            // Every call after the first returns the object that the first call created.
            if (s_Instance == null)
            {
                s_Instance = new IniFileOperator();
            }
            return s_Instance;
        }
        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="Section">目录名称</param>
        /// <param name="Key">键名</param>
        /// <returns></returns>
        public string Read(string Section, string Key)
        {
            // Environment.CurrentDirectory is the working directory, which can differ from the
            // executable's folder, so which file is read depends on how the process was started.
            string iniFileDir = string.Format(@"{0}\Default.ini",Environment.CurrentDirectory);
            return ReadIniData(Section, Key, "", iniFileDir);
        }
        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public bool Write(string Section, string Key, string Value)
        {
            string iniFileDir = string.Format(@"{0}\Default.ini", Environment.CurrentDirectory);
            return WriteIniData(Section, Key, Value, iniFileDir);
        }

        /// <summary>
        /// 私有方法，用于读取值
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="NoText"></param>
        /// <param name="iniFilePath"></param>
        /// <returns></returns>
        private string ReadIniData(string Section, string Key, string NoText, string iniFilePath)
        {
            // A missing file gives an empty string without calling the native API.
            if (File.Exists(iniFilePath))
            {
                StringBuilder temp = new StringBuilder(1024);
                // Read passes an empty default, so an absent key makes the call return 0 and this
                // method return string.Empty. Values longer than the 1024-character buffer come
                // back truncated.
                if (GetPrivateProfileString(Section, Key, NoText, temp, 1024, iniFilePath) != 0)
                {
                    return temp.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 私有方法，用于写入值
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <param name="iniFilePath"></param>
        /// <returns></returns>
        private bool WriteIniData(string Section, string Key, string Value, string iniFilePath)
        {
            // Unlike ReadIniData there is no existence check here; the native call creates the
            // file when it is missing.
            long OpStation = WritePrivateProfileString(Section, Key, Value, iniFilePath);
            if (OpStation == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
