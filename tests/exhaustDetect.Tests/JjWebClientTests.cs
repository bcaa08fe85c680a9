/*
 * Tests the Jiujiang network client as mainPanel creates it from an ini file, using a local
 * JjPlatform that records each call: method, password, JSON head, result XML, source XML and
 * success. The constructor writes the config and then runs loadSettings and createNetClient, in
 * that order, so mainPanel.jjinterface points at this platform. Later tests build result and
 * process payloads straight from the models and check their XML or JSON. The workdir collection
 * keeps these tests from running alongside others that share the working directory and mainPanel's
 * static state.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using exhaustDetect;
using JjWebClient;
using Newtonsoft.Json.Linq;
using Stubs.Platforms;
using SYS.Model;
using SYS_MODEL;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 九江联网：客户端按mainPanel的方式创建，对平台替身上传；以及客户端由模型生成的XML/JSON
    /// </summary>
    [Collection("workdir")]
    public class JjWebClientTests : IDisposable
    {
        /// <summary>
        /// The user name and password must match username and pwd in the config, since the test
        /// reads PassWord back from the recorded call.
        /// </summary>
        private readonly JjPlatform platform = new JjPlatform("jjjk", "jjjk123");
        private const string Line = "360100000101";

        public JjWebClientTests()
        {
            TestDir.Enter();
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=3601000001\n检测线编号=01\n[联网信息]\n是否联网=Y\n联网模式=九江联网\n"
                + "[九江联网]\nurl=" + platform.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            // createNetClient needs the settings already loaded, because the client is built from
            // the [九江联网] section and the station and line numbers.
            mainPanel.loadSettings();
            mainPanel.createNetClient();
        }

        public void Dispose()
        {
            // xUnit builds a new instance for each test, so every test starts with a fresh
            // platform whose Calls list is empty.
            platform.Dispose();
        }

        private static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        /// <summary>
        /// Returns the text of the first node matching path. A missing node makes SelectSingleNode
        /// return null and the call throw.
        /// </summary>
        private static string Node(string xml, string path)
        {
            return Xml(xml).SelectSingleNode(path).InnerText;
        }

        [Fact]
        public void SelfCheckStartAndStopUploadTheResultToThePlatform()
        {
            string msg = "";
            Assert.True(mainPanel.jjinterface.SelfCheckProjectStart(mainPanel.stationid + mainPanel.lineid, "81", ref msg));
            // The rotation speed 1500 gives REVRANGE 1300~1700 in the result, a band of ±200.
            SelfCheckDataModel2019 model = new SelfCheckDataModel2019("", "", "", "10", DateTime.Parse("2026-12-15 08:00:00"), DateTime.Parse("2026-12-15 08:01:30"), "1500", "", "张三", "合格");
            JjSelfCheckResultData result = new JjSelfCheckResultData("ZSJ", model);
            JjSelfCheckProcessData process = new JjSelfCheckProcessData("ZSJ", null);
            Assert.True(mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, result.zjlx_code, result.zjjg, result.result_data, process.process_data, ref msg));
            Assert.Equal("操作成功", msg);

            JjCall begin = platform.Calls[0], end = platform.Calls[1];
            Assert.Equal("BeginSelfTestRecord", begin.MethodName);
            Assert.Equal("jjjk123", begin.PassWord);
            Assert.Equal(Line, (string)JArray.Parse(begin.JsonParam)[0]["LineNo"]);
            Assert.Equal("EndSelfTestRecordAndUpload", end.MethodName);
            JObject head = (JObject)JArray.Parse(end.JsonParam)[0];
            Assert.Equal("81", (string)head["TestType"]);
            // A 合格 judgement is sent as Judge 1. The process data built from a null model still
            // has a Source_Data root.
            Assert.Equal("1", (string)head["Judge"]);
            Assert.Equal("1300~1700", Node(end.ResultData, "Result_Data/REVRANGE"));
            Assert.Equal("Source_Data", Xml(end.SourceData).DocumentElement.Name);
        }

        [Fact]
        public void SelfCheckStopThePlatformRefusesReturnsFalseWithItsMessage()
        {
            string msg = "";
            // 没有发送自检开始，平台拒绝结束包
            JjSelfCheckResultData result = new JjSelfCheckResultData("FQYYLC", new[] { "2026-12-15", "2026-12-15 08:00:00", "20.8", "20.7", "0.1", "1", "张三" });
            // Without an earlier start call, the platform rejects the stop. The client returns
            // false and passes on the platform's message. Only this one unsuccessful call is
            // recorded.
            Assert.False(mainPanel.jjinterface.SelfCheckProjectStop(Line, result.zjlx_code, result.zjjg, result.result_data, new JjSelfCheckProcessData("FQYYLC", null).process_data, ref msg));
            Assert.Equal("没有自检项目（45）的开始记录", msg);
            Assert.False(platform.Calls.Single().Success);
        }

        [Fact]
        public void TestStartSendsTheMappedCodes()
        {
            string msg;
            Assert.True(mainPanel.jjinterface.TestProjectStart("赣A12345", "黄绿", "小型汽车", "VMAS", "LSVAM4187C2184847", out msg));
            JObject head = (JObject)JArray.Parse(platform.Calls.Single().JsonParam)[0];
            // 黄绿 maps to LicenseType 6, 小型汽车 to LicenseCode 02, and VMAS to TestType 3.
            Assert.Equal(6, (int)head["LicenseType"]);
            Assert.Equal("02", (string)head["LicenseCode"]);
            Assert.Equal(3, (int)head["TestType"]);
            Assert.Equal(Line, (string)head["LineNo"]);
            // 号牌种类不在协议中时不发送
            Assert.False(mainPanel.jjinterface.TestProjectStart("赣A12345", "蓝", "小车", "VMAS", "LSVAM4187C2184847", out msg));
            // An unknown plate type fails inside the client, with msg naming it. Nothing is sent,
            // so Calls still holds only the first start.
            Assert.Contains("小车", msg);
            Assert.Single(platform.Calls);
        }

        [Fact]
        public void TestStopUploadsResultAndProcessDataAndOBDResultIsUploaded()
        {
            string msg;
            Assert.True(mainPanel.jjinterface.TestProjectStart("赣A12345", "蓝", "小型汽车", "SDS", "LSVAM4187C2184847", out msg));
            EndjsonParam param = new EndjsonParam(Line, "赣A12345", "小型汽车", "LSVAM4187C2184847", "蓝", "初检", "SDS", "1", "李四",
                new DateTime(2026, 12, 15, 14, 5, 9), new DateTime(2026, 12, 15, 14, 9, 0), "合格", "王五", "3");
            // The SDS result maps HCHIGHPD 不合格 to HSHCJudge 0. TsBeginTime is written as
            // yyyy-MM-dd HH:mm:ss.
            JjTestResultData result = new JjTestResultData("SDS", new SDS { WD = "20", COLOWPD = "合格", HCHIGHPD = "不合格" });
            JjTestProcessData process = new JjTestProcessData("SDS", "OBD01", SdsTable());
            // Each builder sets its have_get flag only when its payload was produced.
            Assert.True(param.have_get_jsonparam && result.have_get_result_data && process.have_get_process_data);
            Assert.True(mainPanel.jjinterface.TestProjectStop(param.jsonParam, result.result_data, process.process_data, process.process_data_ms, process.obd_process_data, out msg));
            JjCall end = platform.Calls[1];
            Assert.Equal("EndRecordAndUpload", end.MethodName);
            Assert.Equal("2026-12-15 14:05:09", (string)JArray.Parse(end.JsonParam)[0]["TsBeginTime"]);
            Assert.Equal("0", Node(end.ResultData, "Result_Data/HSHCJudge"));

            JjOBDResultData obd = new JjOBDResultData(Line, "赣A12345", "蓝", "小型汽车", "双怠速", "1", "李四", "2026-12-15 14:05:09", "2026-12-15 14:09:00",
                "LSVAM4187C2184847", new Hashtable { { "OBDJG", "1" } });
            // The OBD upload carries Type 1 in its JSON head, and the hashtable keys become the
            // JSON of ResultData.
            Assert.True(mainPanel.jjinterface.UploadOBDResult(obd.jsonParam, obd.resultData, out msg));
            Assert.Equal("UploadOBD", platform.Calls[2].MethodName);
            Assert.Equal(1, (int)JArray.Parse(platform.Calls[2].JsonParam)[0]["Type"]);
            Assert.Equal("1", (string)JObject.Parse(platform.Calls[2].ResultData)["OBDJG"]);

            // 已结束的检测再次上传结束包：平台拒绝，客户端返回false及平台的原因
            Assert.False(mainPanel.jjinterface.TestProjectStop(param.jsonParam, result.result_data, process.process_data, process.process_data_ms, process.obd_process_data, out msg));
            // The successful stop closed the record on the platform, so a second stop is refused
            // with the platform's reason.
            Assert.Equal("没有该车（赣A12345）的检测开始记录", msg);
        }

        /// <summary>
        /// Builds three SDS process rows with every column set to "1", times of the form
        /// 14:05:0i.5, and HC values 100 to 102.
        /// </summary>
        private static DataTable SdsTable()
        {
            DataTable dt = new DataTable();
            foreach (string col in new[] { "全程时序", "时序类别", "HC", "CO", "O2", "CO2", "过量空气系数", "转速", "油温", "obdjqmjdkd", "obdjsfhz", "obdlambda", "obdspeed", "obdrotatespeed", "obdjql", "obdjqyl", "obdqycgqxh" })
                dt.Columns.Add(col);
            for (int i = 0; i < 3; i++)
            {
                DataRow row = dt.NewRow();
                foreach (DataColumn c in dt.Columns)
                    row[c] = "1";
                row["全程时序"] = "2026-12-15 14:05:0" + i + ".5";
                row["HC"] = (100 + i).ToString();
                dt.Rows.Add(row);
            }
            return dt;
        }

        [Fact]
        public void TestResultXmlMapsJudgementsAndSplitsTheSpeedRange()
        {
            // 合格 becomes 1 and 不合格 becomes 0, while a value already "1" stays 1. Measured values
            // such as COZL are copied into CO unchanged.
            JjTestResultData vmas = new JjTestResultData("vmas", new VMAS { COPD = "合格", HCPD = "不合格", NOXPD = "1", COZL = "0.52" });
            XmlDocument doc = Xml(vmas.result_data);
            Assert.Equal(new[] { "1", "0", "1" }, new[] { "COJudge", "HCJudge", "NOxJudge" }.Select(n => doc.SelectSingleNode("Result_Data/" + n).InnerText));
            Assert.Equal("0.52", doc.SelectSingleNode("Result_Data/CO").InnerText);
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", vmas.result_data);

            // ZSXZ is split at the tilde: 2000 goes to SpeedUp and 3000 to SpeedDown. ZHPD 合格
            // becomes Result 1.
            JjTestResultData jzjs = new JjTestResultData("JZJS", new JZJS { ZSXZ = "2000~3000", ZHPD = "合格" });
            Assert.Equal("2000", Node(jzjs.result_data, "Result_Data/SpeedUp"));
            Assert.Equal("3000", Node(jzjs.result_data, "Result_Data/SpeedDown"));
            Assert.Equal("1", Node(jzjs.result_data, "Result_Data/Result"));

            // Without a tilde the split fails: the flag stays false and result_data is empty.
            JjTestResultData bad = new JjTestResultData("JZJS", new JZJS { ZSXZ = "2500" });
            Assert.False(bad.have_get_result_data);
            Assert.Equal("", bad.result_data);
        }

        [Fact]
        public void SelfCheckXmlSplitsBandsAndJudgesTheWeatherStation()
        {
            // Comma-separated values hold one entry per band. The first ACDT value goes to
            // SLIDE5030 and the second to SLIDE3515. The second PLHP value goes to LOSS25, and PD
            // 合格,不合格 gives the judgements 1 and 0.
            DemarcateDataModel2019 jzhx = new DemarcateDataModel2019("", "", "", "5", "张三", new BDJzhxData
            {
                StartTime = "2026-12-15 14:05:09", EndTime = "2026-12-15 14:10:00", PLHP = "1.2,0.8", IHP = "5.1,4.2", ACDT = "10.5,11.2",
                CCDT = "10.0,11.0", WC = "5,2", PD = "合格,不合格", DIW = 907, BDJG = "合格"
            });
            JjSelfCheckResultData q = new JjSelfCheckResultData("Q_JZHX", jzhx);
            Assert.Equal("31", q.zjlx_code);
            Assert.Equal("1", q.zjjg);
            XmlDocument doc = Xml(q.result_data);
            Assert.Equal("10.5", doc.SelectSingleNode("Result_Data/SLIDE5030").InnerText);
            Assert.Equal("11.2", doc.SelectSingleNode("Result_Data/SLIDE3515").InnerText);
            Assert.Equal("0.8", doc.SelectSingleNode("Result_Data/LOSS25").InnerText);
            Assert.Equal("1", doc.SelectSingleNode("Result_Data/SLIDE5030JUDGE").InnerText);
            Assert.Equal("0", doc.SelectSingleNode("Result_Data/SLIDE3515JUDGE").InnerText);
            Assert.Equal("2026-12-15 14:05:09", doc.SelectSingleNode("Result_Data/BEGINTIME").InnerText);

            // 温度、湿度误差在限内，气压误差4.0%超过3%，判为不合格
            ZjQxzData qxz = new ZjQxzData
            {
                CheckTimeStart = "2026-12-15 08:00:00", CheckTimeEnd = "2026-12-15 08:05:00", Temperature = 26, ActualTemperature = 25,
                Humidity = 52, ActualHumidity = 50, AirPressure = 104, ActualAirPressure = 100, CZY = "张三"
            };
            // With AirPressure 104 against 100, the error is 4.0%, over the 3% limit, so zjjg is
            // 0.
            JjSelfCheckResultData w = new JjSelfCheckResultData("QXZ", qxz);
            Assert.Equal("4.0", Node(w.result_data, "Result_Data/TEMPERATUREERRORRANGE"));
            Assert.Equal("0", w.zjjg);
            // At 102 against 100 the error is 2%, within 3%, so the self-check passes with zjjg 1.
            qxz.AirPressure = 102;
            Assert.Equal("1", new JjSelfCheckResultData("QXZ", qxz).zjjg);

            // 模型类型与自检类型不符：结果包为空
            JjSelfCheckResultData wrong = new JjSelfCheckResultData("LLJ", qxz);
            // The LLJ type paired with a weather-station model produces no result package.
            Assert.Equal("", wrong.result_data);
        }

        [Fact]
        public void VmasProcessDataGroupsRowsAndNumbersEachRowOfAGroup()
        {
            string[] cols = { "全程时序", "时序类别", "CO2实时值", "CO实时值", "CO排放质量", "HC实时值", "HC排放质量", "NO实时值", "NO排放质量", "lambda",
                "obdjql", "obdjqmjdkd", "obdjqyl", "obdjsfhz", "obdlambda", "obdqycgqxh", "obdrotatespeed", "obdspeed", "分析仪O2实时值", "分析仪管路压力",
                "加载功率", "发动机转速", "大气压力", "实时车速", "实际体积流量", "尾气实际排放流量", "扭矩", "标准体积流量", "标准时速", "流量计O2实时值",
                "流量计压力", "流量计温度", "湿度修正系数", "环境O2浓度", "环境温度", "相对湿度", "稀释修正系数", "稀释比" };
            DataTable dt = new DataTable();
            foreach (string c in cols)
                dt.Columns.Add(c);
            // Row 0 has category 0, row 1 category 3, and rows 2–4 category 2. Only the category-3
            // row gets speed 30.
            string[] types = { "0", "3", "2", "2", "2" };
            for (int i = 0; i < types.Length; i++)
            {
                DataRow row = dt.NewRow();
                foreach (string c in cols)
                    row[c] = "1";
                row["全程时序"] = "2026-12-15 14:05:0" + i + ".4";
                row["时序类别"] = types[i];
                row["HC实时值"] = "120";
                row["稀释修正系数"] = "1.25";
                row["实时车速"] = i == 1 ? "30" : "1";
                dt.Rows.Add(row);
            }
            JjTestProcessData p = new JjTestProcessData("VMAS", "OBD01", dt);
            Assert.True(p.have_get_process_data);
            XmlNodeList rows = Xml(p.process_data).SelectNodes("Source_Data/Data");
            // 第一行不上传；类别2的三行在前（WORKTYPE 1），类别3的一行在后（WORKTYPE 2）
            Assert.Equal(4, rows.Count);
            Assert.Equal(new[] { "1", "1", "1", "2" }, rows.Cast<XmlNode>().Select(r => r["WORKTYPE"].InnerText));
            // Sample numbers restart at 1 in each group. The three category-2 rows are numbered
            // 1–3 under WORKTYPE 1, and the category-3 row is numbered 1 under WORKTYPE 2.
            Assert.Equal(new[] { "1", "2", "3", "1" }, rows.Cast<XmlNode>().Select(r => r["SAMPLESEQUENCE"].InnerText));
            // ALLSEQUENCE drops the fractional .4 seconds of the source time.
            Assert.Equal("2026-12-15 14:05:02", rows[0]["ALLSEQUENCE"].InnerText);
            // HCREALXX is the HC reading times the dilution correction, to two decimals: 120 ×
            // 1.25 = 150.00.
            Assert.Equal("150.00", rows[0]["HCREALXX"].InnerText);
            Assert.Equal(new[] { "0", "1" }, new[] { rows[0], rows[3] }.Select(r => r["DATASIGN"].InnerText));

            XmlNodeList ms = Xml(p.process_data_ms).SelectNodes("Source_Data/Data");
            // Each of the 4 uploaded rows expands into 10 tenth-second samples of 9 items, giving
            // 360 entries.
            Assert.Equal(4 * 10 * 9, ms.Count);
            XmlNode second = ms.Cast<XmlNode>().First(d => d["ALLSEQUENCE"].InnerText == "2026-12-15 14:05:03.333");
            Assert.Equal("14", second["SAMPLESEQUENCE"].InnerText);
            // 每个十分之一秒项带它自己的读数
            Assert.All(ms.Cast<XmlNode>().Where(d => d["ITEM"].InnerText == "HCREAL"), d => Assert.Equal("120", d["VALUE"].InnerText));

            JArray obd = JArray.Parse(p.obd_process_data);
            // The OBD JSON has one entry per uploaded row, each carrying the device id passed to
            // the builder.
            Assert.Equal(4, obd.Count);
            Assert.Equal("OBD01", (string)obd[0]["OBDDEVICEID"]);
        }
    }
}
