// Part of the sub-program stand-in (see Program.cs): the calibration sub-programs that FrmDemarcate starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static SubProgram.Readings;

namespace SubProgram
{
    /// <summary>
    /// The calibration sub-programs that FrmDemarcate starts (设备标定, 废气仪标定, 烟度计标定, 流量计标定, 气象站校准,
    /// 氮氧分析仪标定). Each writes, into C:\jcdatatxt\, the result files that FrmDemarcate.waitTestFinished polls for,
    /// section [标定数据]. Readings: for 设备标定.exe a reading "item.key=value" writes key into the result file of
    /// that item, and only the items ticked in C:\jcdatatxt\cali.ini [数据] (a date given for the item's key) are
    /// written; 吸收功率 has no key there and is written whenever it has readings. For the other programs every
    /// "key=value" goes to the program's one result file. "过程=v1,v2,…;v1,v2,…" (or "item.过程=…") writes the
    /// per-second csv (rows separated by ';', values in the order of the csv columns) before the result file.
    /// </summary>
    static class CalibrationPrograms
    {
        /// <summary>The sub-program names answered here.</summary>
        public static readonly string[] Names = { "设备标定.exe", "废气仪标定.exe", "烟度计标定.exe", "流量计标定.exe", "气象站校准.exe", "氮氧分析仪标定.exe" };

        const string Section = "标定数据";

        /// <summary>One result of a calibration: the key ticking it in cali.ini, its ini file, its per-second csv with the columns.</summary>
        class Item
        {
            public string CaliKey, Ini, Csv;
            public string[] Columns;
            public Item(string caliKey, string ini, string csv = null, string[] columns = null) { CaliKey = caliKey; Ini = ini; Csv = csv; Columns = columns; }
        }

        /// <summary>The items of 设备标定.exe by reading prefix.</summary>
        static readonly Dictionary<string, Item> Dynamometer = new Dictionary<string, Item>
        {
            ["扭力"] = new Item("扭力标定", "TorqueCal.csv"),
            ["速度"] = new Item("速度标定", "SpeedCal.csv"),
            ["惯量"] = new Item("惯量测试", "Inertness.ini"),
            ["附加损耗"] = new Item("附加损耗测试", "Parasitic.ini", "Parasiticdata.csv", Dyn),
            ["加载滑行"] = new Item("加载滑行测试", "Glide.ini", "glidedata.csv", Dyn),
            ["变载荷"] = new Item("变载荷滑行测试", "BzGlide.ini", "BzGlidedata.csv", Dyn),
            ["响应时间"] = new Item("响应时间测试", "xysjData.ini", "Xysj.csv", Dyn),
            ["吸收功率"] = new Item(null, "xsgldata.ini"),
        };

        /// <summary>The one result of each device calibration program.</summary>
        static readonly Dictionary<string, Item> Devices = new Dictionary<string, Item>
        {
            ["废气仪标定.exe"] = new Item(null, "AnalysisMeterCali.ini"),
            ["烟度计标定.exe"] = new Item(null, "Smokemeter.ini"),
            ["流量计标定.exe"] = new Item(null, "Flowmeter.ini"),
            ["气象站校准.exe"] = new Item(null, "temperatureCal.ini"),
            ["氮氧分析仪标定.exe"] = new Item(null, "nofxycalibdata.ini", "nofxycalibdata.csv", Nox),
        };

        /// <summary>Writes the result files of the sub-program exe from the readings; false when exe is not answered here.</summary>
        public static bool Run(string exe, Readings r)
        {
            if (exe == "设备标定.exe")
            {
                foreach (KeyValuePair<string, Item> item in Dynamometer)
                {
                    Dictionary<string, string> values = r.Where(kv => kv.Key.StartsWith(item.Key + "."))
                        .ToDictionary(kv => kv.Key.Substring(item.Key.Length + 1), kv => kv.Value);
                    if (values.Count == 0) continue;
                    if (item.Value.CaliKey != null && Ticked(item.Value.CaliKey) == "") continue;
                    WriteItem(item.Value, values);
                }
                return true;
            }
            Item device;
            if (!Devices.TryGetValue(exe, out device)) return false;
            WriteItem(device, r);
            return true;
        }

        /// <summary>The date cali.ini gives for a dynamometer item; "" when it is not ticked.</summary>
        static string Ticked(string caliKey)
        {
            StringBuilder temp = new StringBuilder(256);
            ini.INIIO.GetPrivateProfileString("数据", caliKey, "", temp, 256, Dir + "cali.ini");
            return temp.ToString().Trim();
        }

        /// <summary>Writes the per-second csv (when given) and then the result ini of one item.</summary>
        static void WriteItem(Item item, Dictionary<string, string> values)
        {
            string process;
            if (item.Csv != null && values.TryGetValue("过程", out process))
                Readings.WriteCsv(item.Csv, item.Columns, process);
            string path = Dir + item.Ini;
            string temp = path + ".tmp";
            if (File.Exists(temp)) File.Delete(temp);
            foreach (KeyValuePair<string, string> kv in values)
                if (kv.Key != "过程") Readings.Write(temp, Section, kv.Key, kv.Value);
            // the form polls for the result file: it appears whole
            if (File.Exists(path)) File.Delete(path);
            File.Move(temp, path);
        }
    }
}
