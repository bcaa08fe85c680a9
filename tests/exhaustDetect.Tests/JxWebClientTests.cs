/*
 * Tests the client that mainPanel builds when the config selects the 江西上饶联网 mode. Each test writes
 * an INI config that points at a local JxPlatform, has mainPanel load it and create its net
 * client, then calls one client method. It then checks the operation name, arguments and rows that
 * the platform recorded for that call. The station id, line id and auth code are shared constants,
 * so every recorded call can be compared against them. ReadXmlStr, which all replies pass through,
 * has its success rule pinned down separately at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using exhaustDetect;
using JxWebClient;
using Stubs.Platforms;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 江西上饶联网：mainPanel 创建的 JxWebControl2018 与平台替身之间的上报与查询
    /// </summary>
    [Collection("workdir")]
    public class JxWebClientTests : IDisposable
    {
        /// <summary>
        /// The line id is the station id followed by 01, while the config only says 检测线编号=01; tests
        /// expect the client to send this full form as testLineNo.
        /// </summary>
        private const string Station = "3601000001", Line = "360100000101";
        /// <summary>
        /// Field initializers run before the constructor body, so the platform already exists and
        /// its Url can be written into the config below.
        /// </summary>
        private readonly JxPlatform platform = new JxPlatform(Station, Line, "JX2018AUTH");
        private readonly JxWebControl2018 client;

        public JxWebClientTests()
        {
            // The workdir collection makes xUnit run these tests one after another, since they all
            // rewrite the same config file and mainPanel's static settings.
            TestDir.Enter();
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=" + Station + "\n检测线编号=01\n[联网信息]\n是否联网=Y\n联网模式=江西上饶联网\n"
                + "[江西上饶联网]\n接口地址=" + platform.Url + "\n授权码=JX2018AUTH\n");
            // Order matters: loadSettings reads the file just written, createNetClient builds the
            // client from those settings, and jxsr_web_control is only read after both.
            mainPanel.loadSettings();
            mainPanel.createNetClient();
            client = mainPanel.jxsr_web_control;
        }

        public void Dispose()
        {
            platform.Dispose();
        }

        /// <summary>
        /// Builds one self-check row with the shared station and line ids and a fixed remark; the
        /// self-check test passes "1" as checkResult and the refusal test "0".
        /// </summary>
        private static Hashtable Check(string result)
        {
            return new Hashtable { { "tsNo", Station }, { "testLineNo", Line }, { "checkResult", result }, { "remark", "滑行正常" } };
        }

        /// <summary>
        /// Most recent call the platform recorded, so each assertion made right after a client call
        /// inspects the request that call produced.
        /// </summary>
        private JxCall Last
        {
            get { return platform.Calls.Last(); }
        }

        [Fact]
        public void SelfChecksOfEachKindGoToTheirOperationWithTheLineId()
        {
            // Twelve self-check kind codes, each mapped to the operation name the platform must
            // record when UploadSelfCheckData is given that code.
            var kinds = new Dictionary<string, string>
            {
                { "JZHX", "UploadDynamometerSelfCheck" }, { "JSGL", "UploadParasiticPowerSelfCheck" }, { "FXY", "UploadAnalyserSelfCheck" },
                { "FQYCG", "UploadTSIGasAnalyzerSelfCheck" }, { "FXYYLC", "UploadOxygenAnalyserSelfCheck" }, { "FXYDLC", "UploadLowConcAnalyserSelfCheck" },
                { "YDJ", "UploadLightProofSmokeSelfCheck" }, { "ZSJ", "UploadSpeedMeterSelfCheck" }, { "QY_JZHX", "UploadDynamometerRunAdjust" },
                { "QY_JSGL", "UploadDynamometerLossAdjust" }, { "CY_JZHX", "UpLoadVerifyJzhxDesile" }, { "CY_JSGL", "UpLoadVerifyFjglssDiesel" },
            };
            foreach (var kind in kinds)
            {
                // The kind code is put in front of ErrorInfo in the failure message, so a failing
                // kind can be told apart from the others.
                Assert.True(client.UploadSelfCheckData(kind.Key, Check("1")), kind.Key + client.ErrorInfo);
                Assert.Equal(kind.Value, Last.Operation);
                // Whatever the operation, the full line id and the configured auth code go as
                // arguments, and the row's remark arrives unchanged.
                Assert.Equal(Line, Last.Args["testLineNo"]);
                Assert.Equal("JX2018AUTH", Last.Args["authCode"]);
                Assert.Equal("滑行正常", Last.Rows[0]["remark"]);
            }
        }

        [Fact]
        public void AnalyserCalibrationIsUploadedAsAnalyserAdjust()
        {
            Hashtable ht = new Hashtable { { "testLineNo", Line }, { "adjustResult", "1" }, { "coscz", "0.52" } };
            // Calibration goes through UploadDemarcateData instead; for FXY it becomes
            // UploadAnalyserAdjust, and coscz arrives as the same string "0.52".
            Assert.True(client.UploadDemarcateData("FXY", ht));
            Assert.Equal("UploadAnalyserAdjust", Last.Operation);
            Assert.Equal("0.52", Last.Rows[0]["coscz"]);
        }

        [Fact]
        public void PhotoIsSentWithTheLineIdAndItsContent()
        {
            Assert.True(client.UploadPhoto("JY0001", "JY0001_front.jpg", "1", "/9j/4AAQSkZJRg=="));
            Assert.Equal("UploadFileData", Last.Operation);
            Assert.Equal(Line, Last.Args["testLineNo"]);
            Assert.Equal("JY0001", Last.Rows[0]["serialNo"]);
            Assert.Equal("/9j/4AAQSkZJRg==", Last.Rows[0]["fileContent"]);
            // An empty photo content is refused: the call returns false and ErrorInfo names the
            // missing fileContent field.
            Assert.False(client.UploadPhoto("JY0001", "JY0001_back.jpg", "2", ""));
            Assert.Equal("缺少fileContent", client.ErrorInfo);
        }

        [Fact]
        public void StaffListOfTheStationComesBackAsRowsWithNameAndStaffNo()
        {
            DataTable dt;
            // Before any staff upload the query returns false, so an empty staff list counts as a
            // failure; after one upload the same query succeeds with that person in the first row.
            Assert.False(client.GetUserInfo(out dt));
            Assert.True(client.UploadStaffInfo(new Hashtable { { "name", "李明" }, { "staffNo", "07" } }));
            Assert.True(client.GetUserInfo(out dt));
            Assert.Equal("QueryStaffNoListData", Last.Operation);
            Assert.Equal(Station, Last.Args["tsNo"]);
            Assert.Equal("李明_07", dt.Rows[0]["name"] + "_" + dt.Rows[0]["staffNo"]);
        }

        [Fact]
        public void RefusedUploadKeepsThePlatformReasonForLogAndMessageBox()
        {
            Hashtable ht = Check("0");
            // The short "01" no longer matches the full line id the client sends as an argument,
            // so the platform refuses the row.
            ht["testLineNo"] = "01";
            Assert.False(client.UploadSelfCheckData("JZHX", ht));
            string log = client.ErrorInfo;
            Assert.Equal("上报数据中的检测站/检测线编号与接口参数不符", log);
            // ErrorInfo gives the same reason when read a second time, so it can be used for both
            // the log and a message box.
            Assert.Equal(log, client.ErrorInfo);
        }

        [Fact]
        public void LineInfoIsAskedForWithTheStationId()
        {
            DataTable dt;
            // The line query is sent with the station id, and the first returned row carries the
            // full line id.
            Assert.True(client.GetTestLineInfo(out dt), client.ErrorInfo);
            Assert.Equal(Station, Last.Args["tsNo"]);
            Assert.Equal(Line, dt.Rows[0]["testLineNo"]);
        }

        [Fact]
        public void TestStartResultAndEndAreReported()
        {
            // Start and end both go through SendStartOrEnd; true sends signalType start and false
            // sends end, each with the serial number.
            Assert.True(client.SendStartOrEnd("JY0002", true));
            Assert.Equal("start", Last.Args["signalType"]);
            // Test type vmas is uploaded as the operation UploadVMASData.
            Assert.True(client.UploadTestResult("vmas", new Hashtable { { "serialNo", "JY0002" }, { "coResult", "0.12" } }));
            Assert.Equal("UploadVMASData", Last.Operation);
            Assert.True(client.SendStartOrEnd("JY0002", false));
            Assert.Equal("end", Last.Args["signalType"]);
            Assert.Equal("JY0002", Last.Args["serialNo"]);
        }

        [Fact]
        public void ProcessDataSendsOneVehisparaPerSecondInOrder()
        {
            // Three per-second rows numbered 1 to 3; the platform must receive them as rows of one
            // UploadLDProcessData call in the same order.
            List<Hashtable> seconds = Enumerable.Range(1, 3).Select(i => new Hashtable { { "serialNo", "JY0003" }, { "seconds", i.ToString() } }).ToList();
            Assert.True(client.UploadTestProcess("JZJS", seconds));
            Assert.Equal("UploadLDProcessData", Last.Operation);
            Assert.Equal(new[] { "1", "2", "3" }, Last.Rows.Select(r => r["seconds"]));
            // An empty list is refused, and ErrorInfo says the upload data is empty.
            Assert.False(client.UploadTestProcess("JZJS", new List<Hashtable>()));
            Assert.Equal("上报数据为空", client.ErrorInfo);
        }

        [Fact]
        public void ReplyCountsAsSuccessOnlyWithHeadSuccessTrue()
        {
            string error;
            int rownum;
            DataTable rows;
            // Success needs head/success to hold the text True, and rownum is then parsed (2
            // here). A success of 1 fails and error takes the head/error text. A reply without
            // head/success fails with its own message.
            Assert.True(client.ReadXmlStr("<root><head><success>True</success><rownum>2</rownum></head><vehispara><a>1</a></vehispara></root>", out error, out rownum, out rows));
            Assert.Equal(2, rownum);
            Assert.False(client.ReadXmlStr("<root><head><success>1</success><error>x</error></head></root>", out error, out rownum, out rows));
            Assert.Equal("x", error);
            Assert.False(client.ReadXmlStr("<root><vehispara><a>1</a></vehispara></root>", out error, out rownum, out rows));
            Assert.Equal("返回消息不包含head/success节点数据", error);
        }
    }
}
