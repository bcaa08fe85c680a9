/*
 * Reads one section of a sub-program's result file through GetPrivateProfileString from ini.INIIO.
 * text and number are the building blocks. readJzhx and readNOxDlc map fixed key names onto result
 * objects. They keep most values as text and parse only selected fields as numbers. A missing key
 * gives empty text, and therefore 0 as a number.
 */
using SYS_MODEL;

namespace exhaustDetect
{
    /// <summary>
    /// 子程序结果文件中的一节：按键名读取文本，或读取数值（无法解析时为0）
    /// </summary>
    internal class iniSection
    {
        private readonly string filePath;
        private readonly string section;
        /// <summary>
        /// One buffer is reused by every read, so an instance should not be read from two threads
        /// at once. Values longer than 2047 characters are cut off, because the size passed
        /// includes the terminating null.
        /// </summary>
        private readonly System.Text.StringBuilder temp = new System.Text.StringBuilder(2048);

        public iniSection(string filePath, string section)
        {
            this.filePath = filePath;
            this.section = section;
        }

        public string text(string key)
        {
            // The empty default means a missing key or missing section returns "".
            ini.INIIO.GetPrivateProfileString(section, key, "", temp, 2048, filePath);
            return temp.ToString();
        }

        public double number(string key)
        {
            double value;
            // Example: " 12.5 " gives 12.5, while "abc" or "" gives 0. A stored 0 therefore cannot
            // be told apart from a missing or malformed value. Parsing uses the current culture.
            return double.TryParse(text(key).Trim(), out value) ? value : 0;
        }

        /// <summary>
        /// 加载滑行结果（柴油车自检、测功机标定共用，键名与BDJzhxData的成员同名）
        /// </summary>
        public BDJzhxData readJzhx()
        {
            BDJzhxData data = new BDJzhxData();
            data.BDJG = text("BDJG");
            data.StartTime = text("StartTime");
            data.HXQJ = text("HXQJ");
            data.MYSD = text("MYSD");
            data.IHP = text("IHP");
            data.PLHP = text("PLHP");
            data.ACDT = text("ACDT");
            data.CCDT = text("CCDT");
            data.WC = text("WC");
            data.LX = text("LX");
            // Only DIW and XZ are converted to numbers; every other coast-down field keeps the raw
            // text from the file.
            data.DIW = number("DIW");
            //结束时间
            data.EndTime = text("EndTime");
            //判定
            data.PD = text("PD");
            //限值
            data.XZ = number("XZ");
            return data;
        }

        /// <summary>
        /// 氮氧分析仪低量程、单点、五点检查及标定结果（自检、标定共用，键名与ZjNOxDlcData的成员同名）
        /// </summary>
        public ZjNOxDlcData readNOxDlc()
        {
            // The standard (Bz) and measured (Clz) gas values are parsed as numbers, while the
            // errors, limits and verdicts stay as text.
            ZjNOxDlcData data = new ZjNOxDlcData();
            data.Bdjg = text("Bdjg");
            data.StartTime = text("StartTime");
            data.EndTime = text("EndTime");
            data.Co2Relwc = text("Co2Relwc");
            data.NoRelwc = text("NoRelwc");
            data.No2Pc = text("No2Pc");
            data.Co2Pd = text("Co2Pd");
            data.NoPd = text("NoPd");
            data.No2Pd = text("No2Pd");
            data.Co2Bz = number("Co2Bz");
            data.NoBz = number("NoBz");
            data.No2Bz = number("No2Bz");
            data.Co2Clz = number("Co2Clz");
            data.NoClz = number("NoClz");
            data.No2Clz = number("No2Clz");
            //类型
            data.LX = text("LX");
            //标准气瓶编号
            data.BqNo = text("BqNo");
            //CO2绝对误差
            data.Co2Abswc = text("Co2Abswc");
            //CO2绝对误差限值
            data.Co2Absxz = text("Co2Absxz");
            //CO2相对误差限值
            data.Co2Relxz = text("Co2Relxz");
            //NO绝对误差
            data.NoAbswc = text("NoAbswc");
            //NO绝对误差限值
            data.NoAbsxz = text("NoAbsxz");
            //NO相对误差限值
            data.NoRelxz = text("NoRelxz");
            //NO2绝对误差
            data.No2Abswc = text("No2Abswc");
            //NO2绝对误差限值
            data.No2Absxz = text("No2Absxz");
            //NO2相对误差限值
            data.No2Relxz = text("No2Relxz");
            return data;
        }
    }
}
