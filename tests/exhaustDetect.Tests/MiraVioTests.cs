/*
 * Exercises the networked client that mainPanel builds from a configuration file, against an
 * in-process platform double (LyPlatform) that records each request it receives. For each test the
 * constructor writes a config naming the double's query and write addresses and the account, loads
 * it, and builds the client from it. Each test then calls one client method and checks the last
 * recorded call's path, jkid, form fields or JSON body. The double is disposed after each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using exhaustDetect;
using MiraVio;
using Stubs.Platforms;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 龙游联网：mainPanel 创建的 LanvoRaControl2018 与平台替身之间的上传与查询
    /// </summary>
    [Collection("workdir")]
    public class MiraVioTests : IDisposable
    {
        /// <summary>
        /// Station code written into the config and into every check record, so the records and the
        /// client's settings agree.
        /// </summary>
        private const string Station = "3601000001";
        /// <summary>
        /// Created before the constructor body runs, so its QueryUrl and WriteUrl can be written
        /// into the config file.
        /// </summary>
        private readonly LyPlatform platform = new LyPlatform("lyjk", "lyjk123", Station);
        private readonly LanvoRaControl2018 client;

        public MiraVioTests()
        {
            // A fresh config and client are built for every test; the workdir collection keeps
            // this class from running alongside other classes that share the working directory and
            // mainPanel's static state.
            TestDir.Enter();
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=" + Station + "\n检测线编号=01\n[联网信息]\n是否联网=Y\n联网模式=龙游联网\n"
                + "[龙游联网]\n接口用户=lyjk\n接口密码=lyjk123\n查询地址=" + platform.QueryUrl + "\n上传地址=" + platform.WriteUrl + "\n");
            // Order matters: createNetClient reads the settings that loadSettings just took from
            // the file, and lanvora_control is only read after the client exists.
            mainPanel.loadSettings();
            mainPanel.createNetClient();
            client = mainPanel.lanvora_control;
        }

        public void Dispose()
        {
            platform.Dispose();
        }

        /// <summary>
        /// One self-check record; extnum tells the points of a multi-point upload apart, and exti04
        /// is an int so the test can see that a numeric value arrives as a number.
        /// </summary>
        private static Hashtable Check(string extnum)
        {
            return new Hashtable { { "typecode", "1" }, { "stationcode", Station }, { "testline", "01" }, { "testdevicename", "底盘测功机" },
                { "result", "1" }, { "extnum", extnum }, { "exti04", 4 } };
        }

        private LyCall Last
        {
            // Last() throws on an empty sequence, so a test that made no request fails here.
            get { return platform.Calls.Last(); }
        }

        [Fact]
        public void SelfCheckIsPostedAsW60ToTheWriteAddressWithTheAccount()
        {
            string msg = "";
            // The single-record overload reports success through its return value and the reason
            // through ref msg.
            Assert.True(client.UploadSelfCheckData(Check("1"), ref msg), msg);
            Assert.EndsWith("/write", Last.Path);
            Assert.Equal("lyjk", Last.Fields["jkuser"]);
            Assert.Equal("W60", Last.Jkid);
            Assert.Equal("底盘测功机", (string)Last.Body[0]["testdevicename"]);
            Assert.Equal(4, (int)Last.Body[0]["exti04"]);
        }

        [Fact]
        public void FivePointCheckIsPostedInOneRequest()
        {
            // Five records with extnum "1" to "5"; the body order checked below shows they all
            // went in one request.
            List<Hashtable> points = Enumerable.Range(1, 5).Select(i => Check(i.ToString())).ToList();
            string code = "", msg = "";
            Assert.True(client.UploadSelfCheckData(points, ref code, ref msg));
            // code carries the platform's reply code, which is "1" on acceptance.
            Assert.Equal("1", code);
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Last.Body.Select(p => (string)p["extnum"]));
        }

        [Fact]
        public void RefusedSelfCheckGivesThePlatformReason()
        {
            Hashtable ht = Check("1");
            // Without result the double refuses, and its reason reaches msg unchanged.
            ht.Remove("result");
            string msg = "";
            Assert.False(client.UploadSelfCheckData(ht, ref msg));
            Assert.Equal("设备检查信息缺少检查类型或结果", msg);
            string code = "";
            Assert.False(client.UploadSelfCheckData(new List<Hashtable> { ht }, ref code, ref msg));
            // The list overload fails the same way and reports code "0".
            Assert.Equal("0", code);
        }

        [Fact]
        public void DropTestRequestGoesToTheWriteAddress()
        {
            string error;
            Assert.True(client.ApplyDropTest("JY0001", "赣A12345", "02", "LSVAM4187C2184847", "张三", "李四", "王五", "车辆故障", out error), error);
            Assert.Equal("W09", Last.Jkid);
            Assert.EndsWith("/write", Last.Path);
            Assert.Equal("车辆故障", (string)Last.Body[0]["reason"]);
        }

        [Fact]
        public void LugDownProcessDataCarriesTheFuelInjectionPressureAsRead()
        {
            // Builds a process-data table with every column the upload reads, all set to "1"
            // except the time and the fuel injection pressure.
            System.Data.DataTable dt = new System.Data.DataTable();
            foreach (string c in "CO2,DCF,NOx,obdEGRkd,obdhyl,obdjql,obdklbjqyc,obdnond,obdnspsl,obdpower,obdrotatespeed,obdrypsyl,obdspeed,obdwd,obdymkd,obdzyyl,不透光度,光吸收系数K,全程时序,功率,大气压力,寄生功率,扭力,指示功率,时序类别,油温,环境温度,相对湿度,车速,转速".Split(','))
                dt.Columns.Add(c, typeof(string));
            for (int i = 0; i < 2; i++)
            {
                System.Data.DataRow row = dt.Rows.Add();
                foreach (System.Data.DataColumn c in dt.Columns)
                    row[c] = "1";
                // Two rows one second apart: i=0 gives ":00", i=1 gives ":01".
                row["全程时序"] = "2026-12-15 09:00:0" + i;
                row["obdrypsyl"] = "12.5";
            }
            string code, error;
            Assert.True(client.UploadTestProcessData("JY0003", "01", "赣A12345", "02", "LSVAM4187C2184847", "01", DateTime.Now, "1", "1000", "", "150", "JZJS", dt, out code, out error), error);
            // OBD过程数据（W22）中的喷油压力是读到的值，即使超出0～10
            Assert.Equal("W22", Last.Jkid);
            // 12.5 is sent as "12.50", formatted to two decimals and not limited to the 0 to 10
            // range.
            Assert.Equal("12.50", (string)Last.Body[0]["fipressure"]);
        }

        [Fact]
        public void RegisteredVehicleIsFoundAgainByPlateAndVin()
        {
            WaitCarInfo car = new WaitCarInfo { inspseq = "JY0002", plateno = "赣A54321", plateclass = "02", vin = "LSVAM4187C2184848", inspstationcode = Station, testmethod = "VMAS" };
            string code, error;
            Assert.True(client.UploadWaitCarInfo(car, out code, out error), error);
            Assert.Equal("W01", Last.Jkid);
            // The W01 body has exactly 47 JSON properties, so adding or dropping a field breaks
            // this count.
            Assert.Equal(47, ((Newtonsoft.Json.Linq.JObject)Last.Body[0]).Count);
            string msg;
            // The R11 query finds the record the double stored from the W01 upload.
            Hashtable found = client.getCarInfo("赣A54321", "02", "LSVAM4187C2184848", out msg);
            Assert.Equal("R11", Last.Jkid);
            Assert.Equal("VMAS", found["testmethod"]);
            // An unknown plate gives null, not an empty table.
            Assert.Null(client.getCarInfo("赣A00000", "02", "", out msg));
        }

        [Fact]
        public void ReplyWithoutTheKeysOrUnreachablePlatformIsAFailure()
        {
            string code, msg;
            // "Send_Error" lacks the expected keys, so parsing fails with the incomplete-message
            // text.
            Assert.False(client.AnalysisJsonStrWrite("Send_Error", out code, out msg));
            Assert.Equal("接口返回消息不全", msg);
            // A well-formed reply with code "0" still parses: the return value reports parsing,
            // and code reports acceptance.
            Assert.True(client.AnalysisJsonStrWrite("{\"jkid\":\"W60\",\"reponseTime\":\"20260101120000\",\"code\":\"0\",\"message\":\"重复\"}", out code, out msg));
            Assert.Equal("0", code);
            // Nothing listens on port 1 of the loopback address, so the request fails and the
            // error carries the parse-failure prefix.
            LanvoRaControl2018 down = new LanvoRaControl2018("lyjk", "lyjk123", "http://127.0.0.1:1/query", "http://127.0.0.1:1/write", Station);
            string error = "";
            Assert.False(down.UploadSelfCheckData(Check("1"), ref error));
            Assert.Equal("返回消息解析失败：接口返回消息不全", error);
        }
    }
}
