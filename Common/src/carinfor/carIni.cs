/*
 * Turns a carInidata object into the INI file the test program reads at start-up, with one key per
 * field across five sections. writeCarIni first makes sure the data folder and the file's own
 * folder exist, then calls w once per key. Each call goes through INIIO.WritePrivateProfileString,
 * which reads and rewrites the whole file, so new keys are added in call order and an existing key
 * keeps its place. The helpers d and b turn numbers and flags into text so the file reads the same
 * on every machine.
 */
using System;
using System.Globalization;

namespace carinfor
{
    /// <summary>
    /// 写待检车辆信息文件carinfo.ini，检测程序启动后读取：
    /// [车辆信息] [限值] [补偿系数] [环境限值] [检测设置] 各节，键为carInidata的字段名，bool写Y/N，日期写yyyy-MM-dd
    /// </summary>
    public class carIni
    {
        /// <summary>
        /// 建立检测数据文件夹dir，把车辆信息写入file
        /// </summary>
        public void writeCarIni(carInidata data, string file, string dir)
        {
            // Backslashes become forward slashes before the folder is created. createDir catches
            // any failure and returns false, so a folder problem surfaces only as an exception
            // from the first write below.
            ini.INIIO.createDir(dir.Replace('\\', '/'));
            // GetDirectoryName gives the folder part of the file path; a bare file name yields an
            // empty string, which createDir reports as false.
            ini.INIIO.createDir(System.IO.Path.GetDirectoryName(file.Replace('\\', '/')));
            w(file, "车辆信息", "CarID", data.CarID);
            w(file, "车辆信息", "CarPH", data.CarPH);
            w(file, "车辆信息", "CPYS", data.CPYS);
            w(file, "车辆信息", "CarJzzl", d(data.CarJzzl));
            // CarZzl is an int, so plain ToString is used instead of the invariant-culture
            // helpers.
            w(file, "车辆信息", "CarZzl", data.CarZzl.ToString());
            w(file, "车辆信息", "CarRlzl", data.CarRlzl);
            w(file, "车辆信息", "CarEdgl", d(data.CarEdgl));
            w(file, "车辆信息", "CarEdzs", d(data.CarEdzs));
            w(file, "车辆信息", "CarBsxlx", data.CarBsxlx);
            w(file, "车辆信息", "CarLxcc", data.CarLxcc.ToString());
            w(file, "车辆信息", "CarLjcc", data.CarLjcc.ToString());
            // The fixed format writes year-month-day only, and the time of day is dropped.
            w(file, "车辆信息", "scrq", data.scrq.ToString("yyyy-MM-dd"));
            w(file, "车辆信息", "CarNdz", d(data.CarNdz));
            w(file, "车辆信息", "CarCc", data.CarCc);
            w(file, "车辆信息", "jqfs", data.jqfs);
            w(file, "车辆信息", "OBD", data.OBD);
            w(file, "车辆信息", "NEUSOFT_JQFS", data.NEUSOFT_JQFS);
            w(file, "车辆信息", "NEUSOFT_RLZL", data.NEUSOFT_RLZL);
            w(file, "车辆信息", "PCIP", data.PCIP);
            w(file, "车辆信息", "EISID", data.EISID);
            // Bool fields are written as Y or N through b, the same form the string field OBD
            // already holds.
            w(file, "车辆信息", "ISMOTO", b(data.ISMOTO));
            w(file, "车辆信息", "ISZYJZ", b(data.ISZYJZ));

            w(file, "限值", "Xz1", d(data.Xz1));
            w(file, "限值", "Xz2", d(data.Xz2));
            w(file, "限值", "Xz3", d(data.Xz3));
            w(file, "限值", "Xz4", d(data.Xz4));
            w(file, "限值", "Xz5", d(data.Xz5));
            w(file, "限值", "Xz6", d(data.Xz6));

            w(file, "补偿系数", "ISUSE", b(data.ISUSE));
            w(file, "补偿系数", "ASM_CO", d(data.ASM_CO));
            w(file, "补偿系数", "ASM_HC", d(data.ASM_HC));
            w(file, "补偿系数", "ASM_NO", d(data.ASM_NO));
            w(file, "补偿系数", "VMAS_CO", d(data.VMAS_CO));
            w(file, "补偿系数", "VMAS_HC", d(data.VMAS_HC));
            w(file, "补偿系数", "VMAS_NO", d(data.VMAS_NO));
            w(file, "补偿系数", "SDS_CO", d(data.SDS_CO));
            w(file, "补偿系数", "SDS_HC", d(data.SDS_HC));
            w(file, "补偿系数", "ZYJS_K", d(data.ZYJS_K));
            w(file, "补偿系数", "JZJS_K", d(data.JZJS_K));
            w(file, "补偿系数", "JZJS_GL", d(data.JZJS_GL));
            w(file, "补偿系数", "JZJS_NO", d(data.JZJS_NO));

            w(file, "环境限值", "AmbientCO2Up", d(data.AmbientCO2Up));
            w(file, "环境限值", "AmbientCOUp", d(data.AmbientCOUp));
            w(file, "环境限值", "AmbientHCUp", d(data.AmbientHCUp));
            w(file, "环境限值", "AmbientNOUp", d(data.AmbientNOUp));
            w(file, "环境限值", "BackgroundCO2Up", d(data.BackgroundCO2Up));
            w(file, "环境限值", "BackgroundCOUp", d(data.BackgroundCOUp));
            w(file, "环境限值", "BackgroundHCUp", d(data.BackgroundHCUp));
            w(file, "环境限值", "BackgroundNOUp", d(data.BackgroundNOUp));
            w(file, "环境限值", "ResidualHCUp", d(data.ResidualHCUp));

            w(file, "检测设置", "OBD监控", b(data.OBD监控));
            w(file, "检测设置", "judgeHC", b(data.judgeHC));
            w(file, "检测设置", "浓度监控", b(data.浓度监控));
        }

        /// <summary>
        /// A null string field is written as an empty value, so the key still appears in the file
        /// with nothing after the equals sign.
        /// </summary>
        private static void w(string file, string section, string key, string value)
        {
            ini.INIIO.WritePrivateProfileString(section, key, value ?? "", file);
        }

        private static string d(double value)
        {
            // Invariant culture keeps the decimal point a dot whatever the system locale, so 0.95
            // is never written as 0,95.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A separate float overload stops the value being widened to double first; widening 0.1f
        /// would print a long run of extra digits instead of 0.1.
        /// </summary>
        private static string d(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static string b(bool value)
        {
            return value ? "Y" : "N";
        }
    }
}
