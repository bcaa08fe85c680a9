/*
 * Exchanges self-check state with a helper program through one shared INI file, used as a one-shot
 * mailbox. The helper raises a flag or leaves a result; getSelfCheckState and readLeak read it and
 * then clear just that flag or result, so each event is reported once. All access goes through
 * INIIO and readValue, and errors are logged and turned into a false return.
 */
using System;
using System.IO;
using System.Text;
using SYS_MODEL;

namespace carinfor
{
    /// <summary>
    /// 自检子程序与主程序之间的自检状态文件 C:\jcdatatxt\selfcheck.ini：
    /// [自检状态] 开始=1 项目=enum_zjlx的名称 时间=开始时间（子程序写，主程序读后清除开始标志）；
    /// [泄漏检查]、[氮氧泄漏检查] 开始时间 结束时间 结果（子程序写，主程序读后删除该节内容）；
    /// [温湿度] 温度 湿度 大气压（主程序写，供子程序使用）。
    /// </summary>
    public class selfCheckIni
    {
        public const string selfCheckIniPath = @"C:\jcdatatxt\selfcheck.ini";

        private static string readValue(string section, string key)
        {
            // The 256-character buffer caps a value at 255 characters. A missing file, section or
            // key comes back as an empty string after trimming.
            StringBuilder temp = new StringBuilder(256);
            ini.INIIO.GetPrivateProfileString(section, key, "", temp, 256, selfCheckIniPath);
            return temp.ToString().Trim();
        }

        /// <summary>
        /// 写入统配温湿度计的温度、湿度、大气压
        /// </summary>
        public void writeWSD(string wd, string sd, string dqy)
        {
            // Each call rewrites the whole file, and a null argument is written as an empty value.
            ini.INIIO.WritePrivateProfileString("温湿度", "温度", wd, selfCheckIniPath);
            ini.INIIO.WritePrivateProfileString("温湿度", "湿度", sd, selfCheckIniPath);
            ini.INIIO.WritePrivateProfileString("温湿度", "大气压", dqy, selfCheckIniPath);
        }

        /// <summary>
        /// 读取子程序写入的自检开始状态；有新开始的自检项目时返回true并清除开始标志
        /// </summary>
        public bool getSelfCheckState(ref enum_zjlx zjlx, ref DateTime starttime)
        {
            try
            {
                if (!File.Exists(selfCheckIniPath)) return false;
                // Any value other than 1, including an empty one, means no new start.
                if (readValue("自检状态", "开始") != "1") return false;
                string item = readValue("自检状态", "项目");
                enum_zjlx value;
                // The flag is cleared only after the item parses, so an unknown item name leaves
                // it at 1 and every later poll returns false again. Enum.TryParse also accepts a
                // plain number string.
                if (!Enum.TryParse(item, out value)) return false;
                zjlx = value;
                DateTime time;
                // An unreadable time leaves the caller's starttime as it was.
                if (DateTime.TryParse(readValue("自检状态", "时间"), out time)) starttime = time;
                // Clearing happens last, so a read that fails earlier is retried on the next poll.
                ini.INIIO.WritePrivateProfileString("自检状态", "开始", "0", selfCheckIniPath);
                return true;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取自检状态出错:" + er.Message);
                return false;
            }
        }

        /// <summary>
        /// 读取排气分析仪泄漏检查结果，有结果时返回true并清除该结果
        /// </summary>
        public bool getLeakTestResult(ref leakcheck data)
        {
            return readLeak("泄漏检查", ref data);
        }

        /// <summary>
        /// 读取氮氧分析仪泄漏检查结果，有结果时返回true并清除该结果
        /// </summary>
        public bool getNOxLeakTestResult(ref leakcheck data)
        {
            return readLeak("氮氧泄漏检查", ref data);
        }

        private bool readLeak(string section, ref leakcheck data)
        {
            try
            {
                if (!File.Exists(selfCheckIniPath)) return false;
                string result = readValue(section, "结果");
                if (result == "") return false;
                leakcheck leak = new leakcheck();
                DateTime time;
                // An unreadable start or end time falls back to the current time instead of
                // failing the read.
                leak.starttime = DateTime.TryParse(readValue(section, "开始时间"), out time) ? time : DateTime.Now;
                leak.endtime = DateTime.TryParse(readValue(section, "结束时间"), out time) ? time : DateTime.Now;
                leak.TightnessResult = result;
                // Only 结果 is blanked, and the times stay in the file until the next check
                // overwrites them. If this write throws, data is left untouched and the same
                // result is reported again next time.
                ini.INIIO.WritePrivateProfileString(section, "结果", "", selfCheckIniPath);
                data = leak;
                return true;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取" + section + "结果出错:" + er.Message);
                return false;
            }
        }
    }
}
