// Part of the sub-program stand-in (see Program.cs): the self-check sub-programs that FrmSelfCheck starts.
using System;
using System.Collections.Generic;
using System.Linq;
using static SubProgram.Readings;

namespace SubProgram
{
    /// <summary>
    /// The self-check sub-programs that FrmSelfCheck starts (预热, 设备自检, the analyser single-/five-point checks).
    /// Each writes, into C:\jcdatatxt\, the result files that FrmSelfCheck.waitTestFinished polls for.
    /// Readings: for 预热.exe the keys of its section go to Yure.ini [自检数据] as they are; for the other programs a
    /// reading "item.key=value" writes key into the result file of that item (an item is written only when the
    /// tester gives readings for it), and "item.过程=v1,v2,…;v1,v2,…" writes the item's per-second csv (rows
    /// separated by ';', values in the order of the item's csv columns). 设备自检.exe also answers the items
    /// 泄漏检查/氮氧泄漏检查 (keys 开始时间, 结束时间, 结果) and 自检状态 (key 项目, an enum_zjlx name) in
    /// C:\jcdatatxt\selfcheck.ini.
    /// </summary>
    static class SelfCheckPrograms
    {
        /// <summary>The sub-program names answered here.</summary>
        public static readonly string[] Names = { "预热.exe", "设备自检.exe", "废气仪单点检查.exe", "废气仪五点检查.exe", "氮氧分析仪单点检查.exe", "氮氧分析仪五点检查.exe" };

        const string SelfCheckIni = Dir + "selfcheck.ini";

        static readonly string[] Gas = { "Time", "TimeCount", "Status", "CO", "CO2", "HC", "NO", "NO2", "O2", "PEF" };
        static readonly string[] Smoke = { "Time", "TimeCount", "Status", "K", "N", "Ns" };

        /// <summary>One result of a sub-program: its ini file and section, and its per-second csv with the columns.</summary>
        class Item
        {
            public string Ini, Section = "自检数据", Csv;
            public string[] Columns;
            public Item(string ini, string csv = null, string[] columns = null) { Ini = ini; Csv = csv; Columns = columns; }
        }

        static readonly Dictionary<string, Dictionary<string, Item>> Programs = new Dictionary<string, Dictionary<string, Item>>
        {
            ["设备自检.exe"] = new Dictionary<string, Item>
            {
                ["加载滑行"] = new Item("CGJcheckdata.ini", "glidedata.csv", Dyn),
                ["加载滑行柴油"] = new Item("Glide.ini", "glidedataCY.csv", Dyn),
                ["寄生功率"] = new Item("cgjPLHPSelfcheck.ini", "plhpdata.csv", Dyn),
                ["寄生功率柴油"] = new Item("cgjPLHPSelfcheckCY.ini", "plhpdataCY.csv", Dyn),
                ["废气仪常规"] = new Item("wqfxySelfcheck.ini"),
                ["废气仪低量程"] = new Item("AnalysisMeter.ini", "fqylowcheckdata.csv", Gas),
                ["烟度计"] = new Item("ydjSelfcheck.ini", "ydjcheckdata.csv", Smoke),
                ["NOx低量程"] = new Item("noxCheck.ini", "noxfxylowcheckdata.csv", Nox),
                ["流量计"] = new Item("LLJcheckdata.ini"),
                ["气象站"] = new Item("hjcsgyqSelfcheck.ini"),
                ["转速计"] = new Item("fdjzsSelfcheck.ini"),
            },
            ["废气仪单点检查.exe"] = new Dictionary<string, Item>
            {
                ["零点"] = new Item("fxyzero.ini", "fqyddjcdataZ.csv", Gas),
                ["低点"] = new Item("fxylow.ini", "fqyddjcdata.csv", Gas),
                ["高点"] = new Item("fxyhigh.ini", "fqyddjcdataH.csv", Gas),
                ["转化率"] = new Item("fxyconversionrate.ini") { Section = "NO2转化率" },
            },
            ["废气仪五点检查.exe"] = new Dictionary<string, Item>
            {
                ["零点"] = new Item("fxyfivezero.ini", "fqywdjcdataZ.csv", Gas),
                ["低点"] = new Item("fxyfivelow.ini", "fqywdjcdataL.csv", Gas),
                ["中低点"] = new Item("fxyfivemidlow.ini", "fqywdjcdataML.csv", Gas),
                ["中高点"] = new Item("fxyfivemidhigh.ini", "fqywdjcdataMH.csv", Gas),
                ["高点"] = new Item("fxyfivehigh.ini", "fqywdjcdataH.csv", Gas),
            },
            ["氮氧分析仪单点检查.exe"] = new Dictionary<string, Item>
            {
                ["零点"] = new Item("noxzero.ini", "nofxyddjcdataZ.csv", Nox),
                ["低点"] = new Item("noxlow.ini", "nofxyddjcdataL.csv", Nox),
                ["高点"] = new Item("noxhigh.ini", "nofxyddjcdataH.csv", Nox),
                ["转化率"] = new Item("noxconversionrate.ini") { Section = "NO2转化率" },
            },
            ["氮氧分析仪五点检查.exe"] = new Dictionary<string, Item>
            {
                ["零点"] = new Item("noxfivezero.ini", "nofxywdjcdataZ.csv", Nox),
                ["低点"] = new Item("noxfivelow.ini", "nofxywdjcdataL.csv", Nox),
                ["中低点"] = new Item("noxfivemidlow.ini", "nofxywdjcdataML.csv", Nox),
                ["中高点"] = new Item("noxfivemidhigh.ini", "nofxywdjcdataMH.csv", Nox),
                ["高点"] = new Item("noxfivehigh.ini", "nofxywdjcdataH.csv", Nox),
            },
        };

        /// <summary>The sections of selfcheck.ini that 设备自检.exe writes for the leak checks.</summary>
        static readonly string[] LeakSections = { "泄漏检查", "氮氧泄漏检查" };

        /// <summary>Writes the result files of the sub-program exe from the readings; false when exe is not answered here.</summary>
        public static bool Run(string exe, Readings r)
        {
            if (exe == "预热.exe")
            {
                foreach (var kv in r) Readings.Write(Dir + "Yure.ini", "自检数据", kv.Key, kv.Value);
                return true;
            }
            Dictionary<string, Item> items;
            if (!Programs.TryGetValue(exe, out items)) return false;

            // The readings grouped by item ("item.key").
            var given = new Dictionary<string, List<KeyValuePair<string, string>>>();
            foreach (var kv in r)
            {
                int dot = kv.Key.IndexOf('.');
                if (dot <= 0) continue;
                string item = kv.Key.Substring(0, dot);
                if (!given.ContainsKey(item)) given[item] = new List<KeyValuePair<string, string>>();
                given[item].Add(new KeyValuePair<string, string>(kv.Key.Substring(dot + 1), kv.Value));
            }

            if (exe == "设备自检.exe")
            {
                List<KeyValuePair<string, string>> state;
                if (given.TryGetValue("自检状态", out state))
                {
                    foreach (var kv in state) Readings.Write(SelfCheckIni, "自检状态", kv.Key, kv.Value);
                    Readings.Write(SelfCheckIni, "自检状态", "时间", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    Readings.Write(SelfCheckIni, "自检状态", "开始", "1");
                }
                foreach (string section in LeakSections)
                {
                    List<KeyValuePair<string, string>> leak;
                    if (!given.TryGetValue(section, out leak)) continue;
                    // 结果 last: the form takes the section once 结果 is there.
                    foreach (var kv in leak.OrderBy(kv => kv.Key == "结果" ? 1 : 0)) Readings.Write(SelfCheckIni, section, kv.Key, kv.Value);
                }
            }

            var written = items.Where(it => given.ContainsKey(it.Key)).ToList();
            // The per-second files first: the form looks for an item's csv once its ini is there.
            foreach (var it in written)
            {
                string rows = given[it.Key].Where(kv => kv.Key == "过程").Select(kv => kv.Value).FirstOrDefault();
                if (rows == null || it.Value.Csv == null) continue;
                Readings.WriteCsv(it.Value.Csv, it.Value.Columns, rows);
            }
            foreach (var it in written)
                foreach (var kv in given[it.Key].Where(kv => kv.Key != "过程"))
                    Readings.Write(Dir + it.Value.Ini, it.Value.Section, kv.Key, kv.Value);
            return true;
        }
    }
}
