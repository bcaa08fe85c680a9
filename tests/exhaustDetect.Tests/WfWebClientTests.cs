/*
 * Exercises the upload of equipment self-checks and calibrations from the client that mainPanel
 * creates for the mode in config. A web platform records each call as an XML message. Each test
 * sends one record. Sent then checks the last message's method, interface id and line number, and
 * that the reply code was 1. Row reads one field of a numbered row under vehispara. The assertions
 * trace how model fields become message fields and rows, including unit and format conversions.
 */
using System;
using System.IO;
using System.Linq;
using exhaustDetect;
using Stubs.Platforms;
using SYS_MODEL;
using WfWebClient;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 潍坊联网：mainPanel 创建的 wfInterface 经 DataSwap 向平台替身上传自检、标定结果
    /// </summary>
    [Collection("workdir")]
    public class WfWebClientTests : IDisposable
    {
        private readonly WfPlatform platform = new WfPlatform();
        private readonly wfInterface client;
        private readonly equipmentModel equip = new equipmentModel { CGJBH = "CGJ01", FXYBH = "FXY01", NOXFXYBH = "NOX01", YDJBH = "YDJ01", QXZBH = "QXZ01" };
        /// <summary>
        /// Both are passed by ref to every send and hold the platform's reply code and message
        /// afterwards; code 1 means accepted.
        /// </summary>
        private string code = "", msg = "";

        public WfWebClientTests()
        {
            TestDir.Enter();
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=3707000001\n检测线编号=02\n[联网信息]\n是否联网=Y\n联网模式=潍坊联网\n"
                + "[潍坊联网]\n服务地址=" + platform.Url + "\n");
            mainPanel.loadSettings();
            mainPanel.createNetClient();
            client = mainPanel.wfinterface;
        }

        public void Dispose()
        {
            platform.Dispose();
        }

        private WfMessage Sent(string jkid)
        {
            WfMessage m = platform.Messages.Last();
            Assert.Equal("WriteObjectOut", m.Method);
            Assert.Equal(jkid, m.Jkid);
            // The line number field is the station id followed by the line id: 3707000001 plus 02.
            Assert.Equal("370700000102", m.Field("jcxdh"));
            Assert.Equal("1", code);
            return m;
        }

        private static string Row(WfMessage m, int row, string name)
        {
            // Row ids are zero-based, and the wildcard matches whatever group element holds the
            // rows. A missing node makes InnerText throw NullReferenceException, which fails the
            // test.
            return m.Xml.SelectSingleNode("/root/vehispara/*/row[@id='" + row + "']/" + name).InnerText;
        }

        [Fact]
        public void DynamometerCoastdownCheckIsSentAs19W23WithBothSpeedRanges()
        {
            // Cs1 48,32 gives a nominal speed of (48+32)/2 = 40, expected as 40.0. The high range
            // fills row 0 and the low range fills row 1.
            ZjJzhxData data = new ZjJzhxData { ChecckResult = "合格", CheckTimeStart = "2026-12-15 08:01:02", Gxdl = "907", Cs1 = "48,32", Cs2 = "32,16",
                Hpower = 11.5, Lpower = 8.2, Hrealtime = 12.31, Hvitualtime = 12.5, Lrealtime = 20.1, Lvitualtime = 20.4, Jsgl1 = "0.8", Jsgl2 = "0.6", Pc1 = "1.5", Pc2 = "1.4" };
            Assert.True(client.sendJzhxCheck("1", "张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W23");
            Assert.Equal("CGJ01", m.Field("sbbh"));
            // The result text 合格 is expected to be sent as code 1.
            Assert.Equal("1", m.Field("jcjg"));
            Assert.Equal("2026-12-15 08:01:02", m.Field("jcsj"));
            Assert.Equal("40.0", Row(m, 0, "mysd"));
            Assert.Equal("11.5", Row(m, 0, "sdjzgl"));
            Assert.Equal("12.31", Row(m, 0, "sjhxsj"));
            Assert.Equal("20.4", Row(m, 1, "llhxsj"));
        }

        [Fact]
        public void DieselCoastdownCheckSendsTheFirstAndThirdRange()
        {
            BDJzhxData data = new BDJzhxData { BDJG = "1", StartTime = "2026-12-15 08:00:00", DIW = 1360, HXQJ = "48-32,40-24,32-16", MYSD = "40,32,24",
                IHP = "10,9,8", PLHP = "1.1,1.0,0.9", ACDT = "5.1,6.1,7.1", CCDT = "5.0,6.0,7.0", WC = "2,3,4" };
            // Mode 2 takes the diesel data type. Of the three ranges only the first and third are
            // sent, so row 1 carries the 32-16 range and the third ACDT value, 7.1.
            Assert.True(client.sendJzhxCheck("2", "张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W23");
            // The integer DIW 1360 is expected with one decimal.
            Assert.Equal("1360.0", m.Field("jbgl"));
            Assert.Equal("32", Row(m, 1, "kssd"));
            Assert.Equal("7.1", Row(m, 1, "sjhxsj"));
        }

        [Fact]
        public void ParasiticLossCheckIsSentAs19W24WithSixRows()
        {
            ZjJsglData data = new ZjJsglData { ChecckResult = "1", CheckTimeStart = "2026-12-15 08:10:00", Diw = "907" };
            for (int i = 1; i <= 6; i++)
            {
                // The numbered fields are set by reflection, which finds them only if they are
                // public fields. For i = 6 the range is 32~16, the loss is 0.5 + 0.6 = 1.1 and the
                // speed is 64 − 48 = 16.
                typeof(ZjJsglData).GetField("SpeedQJ" + i).SetValue(data, (80 - 8 * i) + "~" + (64 - 8 * i));
                typeof(ZjJsglData).GetField("Hxsj" + i).SetValue(data, (10 + i).ToString());
                typeof(ZjJsglData).GetField("Plhp" + i).SetValue(data, 0.5 + i / 10.0);
                typeof(ZjJsglData).GetField("NameSpeed" + i).SetValue(data, 64.0 - 8 * i);
            }
            Assert.True(client.sendJsglCheck("3", "张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W24");
            Assert.Equal(6, m.Xml.SelectNodes("/root/vehispara/jcxx/row").Count);
            Assert.Equal("1.1", Row(m, 5, "jsgl"));
            Assert.Equal("16.0", Row(m, 5, "mysd"));
        }

        [Fact]
        public void AnalyserCheckCarriesTheCheckAndGasTypesTheFormPasses()
        {
            ZjFqyDlcData data = new ZjFqyDlcData { Bdjg = "合格", Starttime = "2026-12-15 08:20:00", Pef = "0.52", C3H8 = "200", Hcclz = "104", Cobz = "0.5", Coclz = "0.51" };
            // The check type 6 and gas type 5 pass straight through from the caller into jclx and
            // the first row's bzqlx.
            Assert.True(client.sendFxyCheck("张三", equip, data, "6", "5", ref code, ref msg), msg);
            WfMessage m = Sent("19W25");
            Assert.Equal("FXY01", m.Field("sbbh"));
            Assert.Equal("6", m.Field("jclx"));
            Assert.Equal("5", Row(m, 0, "bzqlx"));
            Assert.Equal("0.51", Row(m, 0, "coscz"));
        }

        [Fact]
        public void NoxAnalyserCheckIsSentAs19W25WithTheNoxAnalyser()
        {
            ZjNOxDlcData data = new ZjNOxDlcData { Bdjg = "1", StartTime = "2026-12-15 08:30:00", Co2Bz = 12, Co2Clz = 12.1, Co2Relwc = "0.8", NoBz = 300, NoClz = 304, NoRelwc = "1.3", No2Bz = 100, No2Clz = 97, No2Pc = "-3" };
            Assert.True(client.sendNoFxyCheck("张三", equip, data, "6", "2", ref code, ref msg), msg);
            WfMessage m = Sent("19W25");
            // The NOx check goes to the same 19W25 interface as the gas analyser and is told apart
            // by the NOx analyser's number in sbbh.
            Assert.Equal("NOX01", m.Field("sbbh"));
            Assert.Equal("2", Row(m, 0, "bzqlx"));
            Assert.Equal("304", Row(m, 0, "noscz"));
            Assert.Equal("-3", Row(m, 0, "no2xdwc"));
        }

        [Fact]
        public void NoxAnalyserLeakCheckIsSentAs19W26()
        {
            leakcheck data = new leakcheck { starttime = new DateTime(2026, 12, 15, 8, 40, 0), TightnessResult = "不合格" };
            Assert.True(client.sendNoFxyLeakCheck("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W26");
            Assert.Equal("NOX01", m.Field("sbbh"));
            // The result 不合格 is expected as code 2, and the DateTime start time is formatted as
            // yyyy-MM-dd HH:mm:ss.
            Assert.Equal("2", m.Field("jcjg"));
            Assert.Equal("2026-12-15 08:40:00", m.Field("jcsj"));
        }

        [Fact]
        public void OxygenRangeCheckSendsTheErrorAgainst20point8()
        {
            ZjFqyCgData data = new ZjFqyCgData { CheckTimeStart = "2026-12-15 08:50:00", Yqyq = "20.6", YqO2pd = "1" };
            Assert.True(client.sendFxyO2Check("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W27");
            // The error is the reading minus 20.8: 20.6 − 20.8 = −0.2.
            Assert.Equal("-0.2", m.Field("o2lcwc"));
        }

        [Fact]
        public void AnalyserCalibrationIsSentAs19W21()
        {
            BDFqyData data = new BDFqyData { Bdjg = "1", Starttime = "2026-12-15 09:00:00", Pef = "0.53", Hcclz = "198" };
            Assert.True(client.sendFxyCali("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W21");
            Assert.Equal("张三", m.Field("jzr"));
            Assert.Equal("198", Row(m, 0, "hcscz"));
        }

        [Fact]
        public void ForceCalibrationIsSentAs19W20WithFivePoints()
        {
            BDNlData data = new BDNlData { BDJG = "合格", StartTime = "2026-12-15 09:10:00", BZZ5 = 2000, SCZ5 = 1996 };
            Assert.True(client.sendForceCali("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W20");
            // Five rows are expected even though only the fifth standard value and reading are
            // set; the other rows keep their defaults.
            Assert.Equal(5, m.Xml.SelectNodes("/root/vehispara/jzxx/row").Count);
            Assert.Equal("1996", Row(m, 4, "nlscz"));
        }

        [Fact]
        public void SmokeMeterCheckIsSentAs19W22()
        {
            ZjYdjData data = new ZjYdjData { CheckResult1 = "1", CheckTimeStart = "2026-12-15 09:20:00", NZero = 0.1, LabelValueN50 = 50, N501 = 50.3, Error501 = 0.3 };
            Assert.True(client.sendYdjCali("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W22");
            Assert.Equal("YDJ01", m.Field("sbbh"));
            // The 50% reading 50.3 is expected with two decimals in row 1.
            Assert.Equal("50.30", Row(m, 1, "btgydscz"));
        }

        [Fact]
        public void WeatherStationCheckIsSentAs19W29()
        {
            ZjQxzData data = new ZjQxzData { CheckTimeStart = "2026-12-15 09:30:00", Zjjg = "1", Temperature = 21.04, ActualTemperature = 21.3, AirPressure = 101.2 };
            Assert.True(client.sendQxzCheck("张三", equip, data, ref code, ref msg), msg);
            WfMessage m = Sent("19W29");
            // The instrument temperature 21.04 is expected with one decimal, as 21.0, while the
            // ambient value 21.3 is sent as is.
            Assert.Equal("21.0", m.Field("yqwd"));
            Assert.Equal("21.3", m.Field("hjwd"));
        }

        [Fact]
        public void PlatformRefusalWithoutOperatorIsReturnedAsFailure()
        {
            ZjFqyCgData data = new ZjFqyCgData { CheckTimeStart = "2026-12-15 08:50:00", Yqyq = "20.8", YqO2pd = "1" };
            Assert.False(client.sendFxyO2Check("", equip, data, ref code, ref msg));
            // A refused message returns false, with reply code 0 and the platform's reason in msg.
            Assert.Equal("0", code);
            Assert.Equal("报文缺少czy", msg);
        }

        [Fact]
        public void ASecondClientCanBeCreatedAndKeepsTheCodeTables()
        {
            // Creating a second client replaces the mainPanel field with a new object, while the
            // static code tables stay filled; for example ASM maps to 32 and 柴油 to B.
            mainPanel.createNetClient();
            Assert.NotSame(client, mainPanel.wfinterface);
            Assert.Equal("32", wfInterface.dic_jcff["ASM"]);
            Assert.Equal("B", wfInterface.dic_rlzl["柴油"]);
        }
    }
}
