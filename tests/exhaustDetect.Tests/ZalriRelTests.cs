/*
 * Runs each business call of the client that mainPanel creates for its configured mode against a
 * web platform. The platform parses every request as XML and keeps the last one, the list of
 * waiting vehicles and the line status. Connect writes the config for a station, reloads the
 * static settings and creates the client. Register reports a waiting vehicle and returns its
 * serial number, which the cancel and revoke tests feed back. Table and Process build the
 * hashtables and process-data tables that the upload calls turn into ResultData and ProcessData.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using exhaustDetect;
using Stubs.Platforms;
using Xunit;
using ZalriRel;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 南华联网V301：mainPanel按配置创建的客户端与平台替身之间的各项联网业务
    /// </summary>
    [Collection("workdir")]
    public class ZalriRelTests : IDisposable
    {
        private readonly NhPlatform platform = new NhPlatform();
        /// <summary>
        /// Set once in the constructor; a later Connect call changes mainPanel's client but not
        /// this field.
        /// </summary>
        private NhInterfaceNew client;
        /// <summary>
        /// code and info receive each call's reply code and text; 0 means success.
        /// </summary>
        private int code;
        private string info;

        public ZalriRelTests()
        {
            TestDir.Enter();
            client = Connect("3601000001");
        }

        private NhInterfaceNew Connect(string station)
        {
            // An empty station id is written as is, which lets a test build a client that has no
            // station number.
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=" + station + "\n检测线编号=02\n[联网信息]\n是否联网=Y\n联网模式=南华联网V301\n[南华联网V301]\n服务地址=" + platform.Url + "\n");
            mainPanel.loadSettings();
            mainPanel.createNetClient();
            return mainPanel.nhinterface_new;
        }

        public void Dispose()
        {
            platform.Dispose();
        }

        private static UploadCarInfo Car(string hphm, string vin)
        {
            // The dates carry times so the tests can check how each is formatted: FirstTestDate
            // keeps its time, while RegistrationDate keeps only the date.
            return new UploadCarInfo { PlateNumber = hphm, PlateType = "1", VIN = vin, TestType = "1", Owner = "张三", EngineNumber = "E0731",
                FirstTestDate = new DateTime(2026, 12, 15, 8, 30, 5), EntryTime = new DateTime(2026, 12, 15, 9, 1, 2),
                RegistrationDate = new DateTime(2019, 3, 2), ProductionDate = new DateTime(2018, 11, 20) };
        }

        private string Register(string hphm, string vin)
        {
            string jylsh;
            Assert.True(client.UploadWaitCarInfo(Car(hphm, vin), out code, out info, out jylsh));
            Assert.Equal(0, code);
            return jylsh;
        }

        /// <summary>
        /// The Request element of the last message the platform received. A call refused before
        /// sending leaves it pointing at the earlier message.
        /// </summary>
        private XmlNode Request { get { return platform.Last.SelectSingleNode("NHMessage/Request"); } }

        private static Hashtable Table(params string[] pairs)
        {
            Hashtable ht = new Hashtable();
            // Arguments are read as key, value pairs; an odd count throws IndexOutOfRangeException
            // on the last key.
            for (int i = 0; i < pairs.Length; i += 2)
                ht[pairs[i]] = pairs[i + 1];
            return ht;
        }

        // 过程数据表：每列默认"1"，全程时序逐行递增，cells按行给出 列=值
        private static DataTable Process(string columns, params string[] cells)
        {
            DataTable dt = new DataTable();
            foreach (string col in columns.Split(' '))
                dt.Columns.Add(col);
            for (int i = 0; i < cells.Length; i++)
            {
                DataRow dr = dt.NewRow();
                foreach (DataColumn col in dt.Columns)
                    dr[col] = "1";
                // Every column list must include 全程时序, or the indexer throws. Rows are stamped one
                // second apart: 08:00:00, 08:00:01 and so on.
                dr["全程时序"] = "2026-12-15 08:00:" + i.ToString("00");
                foreach (string cell in cells[i].Split(';'))
                    dr[cell.Split('=')[0]] = cell.Split('=')[1];
                dt.Rows.Add(dr);
            }
            return dt;
        }

        [Fact]
        public void GetSystemTimeReadsThePlatformTime()
        {
            DateTime time;
            Assert.True(client.GetSystemTime(out code, out info, out time));
            Assert.Equal(0, code);
            // The platform answers with its current time, so a window of one minute either side of
            // now is allowed.
            Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            // The station and line numbers travel as attributes of the message root.
            Assert.Equal("3601000001", platform.Last.DocumentElement.GetAttribute("StationNumber"));
            Assert.Equal("02", platform.Last.DocumentElement.GetAttribute("LineNumber"));
        }

        [Fact]
        public void UploadWaitCarInfoSendsTheModelAndReturnsTheSerialNumber()
        {
            string jylsh = Register("赣A12345", "LSVAM4187C2184847");
            Assert.StartsWith("3601000001", jylsh);
            XmlNode car = Request.SelectSingleNode("VehicleInspection");
            Assert.Equal("VehicleInspection", Request.Attributes["Name"].Value);
            // The vehicle element is expected to carry 79 children in a fixed order starting with
            // ItemType. Unset strings such as ChassisModel are sent empty.
            Assert.Equal(79, car.ChildNodes.Count);
            Assert.Equal("ItemType", car.FirstChild.Name);
            Assert.Equal("2026-12-15 08:30:05", car["FirstTestDate"].InnerText);
            Assert.Equal("2019-03-02", car["RegistrationDate"].InnerText);
            Assert.Equal("", car["ChassisModel"].InnerText);
            Assert.Equal("赣A12345", car["PlateNumber"].InnerText);
        }

        [Fact]
        public void GetWaitCarListListsTheReportedVehicles()
        {
            string a = Register("赣A12345", "LSVAM4187C2184847"), b = Register("赣B54321", "LFV2A21K8C4012345");
            DataTable list;
            Assert.True(client.GetWaitCarList(out code, out info, out list));
            Assert.Equal(0, code);
            // The list keeps registration order, so the serial numbers come back as a and then b.
            Assert.Equal(new[] { a, b }, list.Rows.Cast<DataRow>().Select(r => r["series"].ToString()));
            Assert.Equal("赣B54321", list.Rows[1]["hphm"]);
        }

        [Fact]
        public void GetWaitCarInfoFillsTheVehicleFromTheReply()
        {
            Register("赣A12345", "LSVAM4187C2184847");
            WaitCarInfo car;
            Assert.True(client.GetWaitCarInfo("赣A12345", "1", "", out code, out info, out car));
            Assert.Equal(0, code);
            Assert.Equal("LSVAM4187C2184847", car.VIN);
            Assert.Equal(new DateTime(2019, 3, 2), car.RegistrationDate);
            Assert.Equal(new DateTime(2018, 11, 20), car.ProductionDate);
            Assert.Equal("E0731", car.EngineNumber);
            // An unknown plate still returns true; the miss is reported through code 1 and the
            // info text.
            Assert.True(client.GetWaitCarInfo("赣A99999", "1", "", out code, out info, out car));
            Assert.Equal(1, code);
            Assert.Equal("未查到待检车辆", info);
        }

        [Fact]
        public void CancelAndRevokeRemoveTheVehicleAndAnUnknownSerialIsAnswered()
        {
            string a = Register("赣A12345", "LSVAM4187C2184847");
            Register("赣B54321", "LFV2A21K8C4012345");
            Assert.True(client.UploadCancelWaitCar(a, out code, out info));
            Assert.Equal(0, code);
            // Cancel sends the serial number as a root attribute, while revoke sends the plate and
            // plate type in VehicleInfo.
            Assert.Equal(a, platform.Last.DocumentElement.GetAttribute("TestRunningNumber"));
            Assert.True(client.UploadDeleteWaitCar("赣B54321", "1", out code, out info));
            Assert.Equal("赣B54321", Request.SelectSingleNode("VehicleInfo/PlateNumber").InnerText);
            Assert.Empty(platform.Waiting);
            Assert.True(client.UploadCancelWaitCar(a, out code, out info));
            Assert.Equal(1, code);
            Assert.Equal("流水号不存在", info);
            // Revoking a vehicle already removed is expected to return false, unlike the repeated
            // cancel just above, which returns true with code 1.
            Assert.False(client.UploadDeleteWaitCar("赣B54321", "1", out code, out info));
        }

        [Fact]
        public void UploadLineStatusSendsTheStatusAndRefusesCodesOutsideOneToSix()
        {
            int c = 1;
            string e = "";
            Assert.True(client.UploadLineStatus(4, ref c, ref e));
            Assert.Equal(0, c);
            Assert.Equal("4", platform.LineStatus);
            // Status 0 is refused with code 1 before anything is sent, since the platform still
            // holds only the one message.
            Assert.False(client.UploadLineStatus(0, ref c, ref e));
            Assert.Equal(1, c);
            Assert.Single(platform.Messages);
        }

        [Fact]
        public void StartAndStopTestCarryTheSerialNumber()
        {
            Assert.True(client.SendStartTest("3601000001202612150001", out code, out info));
            Assert.Equal(0, code);
            Assert.Equal("StartTest", Request.Attributes["Name"].Value);
            // An empty serial number comes back with code 1 and a reason text, while the call
            // itself returns true.
            Assert.True(client.SendStopTest("", out code, out info));
            Assert.Equal(1, code);
            Assert.Equal("缺少检测流水号", info);
        }

        [Fact]
        public void SendTestDataSendsAsmResultAndProcessRows()
        {
            // The input has five rows with sequence types 0,0,1,3,1 and status 1,1,2,2,4. Four
            // rows are expected to be sent, numbered 1 to 4, with condition types 0,2,5,4 and
            // SamplingPoints 4 on each.
            DataTable dt = Process("全程时序 实时车速 转速 加载功率 扭力 CO实时值 CO2实时值 HC实时值 NO实时值 O2实时值 lambda 稀释修正系数 湿度修正系数 油温 环境温度 大气压力 相对湿度 寄生功率 指示功率 时序类别 检测状态 obdspeed obdrotatespeed obdjqmjdkd obdjsfhz obdqycgqxh obdjql",
                "时序类别=0", "时序类别=0", "时序类别=1;检测状态=2", "时序类别=3;检测状态=2", "时序类别=1;检测状态=4;obdrotatespeed=793.7");
            Assert.True(client.SendTestData("3601000001202612150001", "asm", Table("CO5025", "0.12", "ZHPD", "1"), dt, out code, out info));
            Assert.Equal(0, code);
            Assert.Equal("UploadASMData", Request.Attributes["Name"].Value);
            Assert.Equal("0.12", Request.SelectSingleNode("ResultData/CO5025").InnerText);
            XmlElement process = (XmlElement)Request.SelectSingleNode("ProcessData");
            XmlNodeList rows = process.SelectNodes("Row");
            Assert.Equal(new[] { "1", "2", "3", "4" }, rows.Cast<XmlNode>().Select(r => r["TimeNumber"].InnerText));
            Assert.Equal(new[] { "0", "2", "5", "4" }, rows.Cast<XmlNode>().Select(r => r["ConditionType"].InnerText));
            Assert.All(rows.Cast<XmlNode>(), r => Assert.Equal("4", r["SamplingPoints"].InnerText));
            Assert.Equal("2", process.GetAttribute("EANS5025"));
            Assert.Equal("4", process.GetAttribute("EANS2540"));
            // The OBD engine speed 793.7 from the fifth input row lands in the fourth sent row as
            // 793, cut off rather than rounded.
            Assert.Equal("793", rows[3]["OBD_EngineRev"].InnerText);
        }

        [Fact]
        public void VmasProcessKeepsOnlyRowsOfSequenceZeroToThree()
        {
            // Sequence types run 0,1,5,2,3, and the row with type 5 must not be sent. Three rows
            // are expected, with TimeNumber 1,3,4 and condition types 0,1,2.
            DataTable dt = Process("全程时序 实时车速 标准时速 发动机转速 加载功率 扭矩 CO实时值 CO2实时值 HC实时值 NO实时值 NO2实时值 分析仪O2实时值 CO排放质量 CO2排放质量 HC排放质量 NO排放质量 NO2排放质量 O2排放质量 lambda 稀释修正系数 湿度修正系数 环境温度 大气压力 相对湿度 流量计O2实时值 环境O2浓度 流量计压力 流量计温度 稀释比 实际体积流量 标准体积流量 尾气实际排放流量 油温 寄生功率 指示功率 分析仪管路压力 时序类别 obdspeed obdrotatespeed obdjqmjdkd obdjsfhz obdqycgqxh obdjql",
                "时序类别=0", "时序类别=1", "时序类别=5", "时序类别=2", "时序类别=3");
            Assert.True(client.SendTestData("3601000001202612150001", "VMAS", Table("COZL", "0.3"), dt, out code, out info));
            XmlNodeList rows = Request.SelectNodes("ProcessData/Row");
            Assert.Equal(new[] { "1", "3", "4" }, rows.Cast<XmlNode>().Select(r => r["TimeNumber"].InnerText));
            Assert.Equal(new[] { "0", "1", "2" }, rows.Cast<XmlNode>().Select(r => r["ConditionType"].InnerText));
        }

        [Fact]
        public void SendPhotoSendsNumberAndData()
        {
            int c = 1;
            string e = "";
            // The photo string is expected unchanged in PhotoData.
            Assert.True(client.SendPhoto("3601000001202612150001", "0322", "iVBORw0KGgo=", ref c, ref e));
            Assert.Equal(0, c);
            Assert.Equal("iVBORw0KGgo=", Request["PhotoData"].InnerText);
        }

        [Fact]
        public void SendSelfCheckResutlSendsTheLogOfTheItem()
        {
            int c = 1;
            string e = "";
            // Item 4 is expected to select the UploadSelfTestOpaData request, with the table's
            // entries as children of SelfTestLog.
            Assert.True(client.SendSelfCheckResutl(4, Table("CheckTime", "2026-12-15 08:00:00", "Judge", "1"), ref c, ref e));
            Assert.Equal(0, c);
            Assert.Equal("UploadSelfTestOpaData", Request.Attributes["Name"].Value);
            Assert.Equal("1", Request.SelectSingleNode("SelfTestLog/Judge").InnerText);
        }

        [Fact]
        public void SendDermacateResultSetsTheCodeOfTheReply()
        {
            int c = 1;
            string e = "";
            // Item 13 selects UploadNOxAnaGasChkData, and the entries go under DemarcationData.
            Assert.True(client.SendDermacateResult(13, Table("NOxStd", "300", "NOxMea", "302"), ref c, ref e));
            Assert.Equal(0, c);
            Assert.Equal("UploadNOxAnaGasChkData", Request.Attributes["Name"].Value);
            Assert.Equal("302", Request.SelectSingleNode("DemarcationData/NOxMea").InnerText);
            // A client made for an empty station id refuses before sending, with code 1 and the
            // reason that a number is missing. It also replaces mainPanel's client for the rest of
            // this test.
            Assert.False(Connect("").SendDermacateResult(5, Table("Force", "1200"), ref c, ref e));
            Assert.Equal(1, c);
            Assert.Equal("缺少检测站编号或检测线编号", e);
        }

        [Fact]
        public void SendOBDResultSendsTheResultOfTheTest()
        {
            Assert.True(client.SendOBDResult("3601000001202612150001", Table("OBDJudge", "1", "VIN", "LSVAM4187C2184847"), out code, out info));
            Assert.Equal(0, code);
            Assert.Equal("UploadOBDData", Request.Attributes["Name"].Value);
            // An empty serial number makes the OBD upload return false with code 1, unlike stop
            // test, which returns true.
            Assert.False(client.SendOBDResult("", Table("OBDJudge", "1"), out code, out info));
            Assert.Equal(1, code);
        }
    }
}
