/*
 * Runs the EvdeDex OBD adapters end to end against local testers that answer over TCP, serial
 * pseudo-terminals or the JBT frame protocol. It also checks the Zaldetor servers' framing and
 * checksum, and the kmService transport-list query. The shared Run helper sets the call order
 * every adapter must accept: startService, a retried startTest, polling getTestState, reading the
 * petrol or diesel result, live data until two frames arrive, then endGetData, endTest and
 * stopService. Wait is how each asynchronous step is awaited. Tests that point vendor libraries at
 * a tester set environment variables before the adapter is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvdeDex;
using Stubs.Devices;
using Stubs.Platforms;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 011 EvdeDex：各OBD适配器对其设备替身的检测流程、金奔腾服务器、运输清单查询，及其帧格式与校验
    /// </summary>
    public class EvdeDexTests
    {
        /// <summary>
        /// Polls done every 20 ms until it returns true, and returns false once the deadline has
        /// passed. For ms = 3000 that is roughly 150 polls. done is evaluated before the deadline
        /// check, so a condition that turns true on the last poll still counts. done may have side
        /// effects, which is how startTest is retried.
        /// </summary>
        public static bool Wait(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Builds a vehicle with the tester's default fields, which the tests read back as VIN
        /// LSVAU2180N2183456. The readiness monitors named in incomplete are marked as not
        /// complete. For example, Petrol("OSH") gives 氧传感器加热器 0 while 催化器 stays 1, and Petrol("CC")
        /// gives 催化器 0.
        /// </summary>
        public static ObdVehicle Petrol(params string[] incomplete)
        {
            ObdVehicle v = new ObdVehicle();
            v.Incomplete.AddRange(incomplete);
            return v;
        }

        /// <summary>
        /// Builds a fixed diesel vehicle with the MIL on and the single fault code P0401. The tests
        /// expect it to fail OBD (检测结果 0). Depending on the adapter, the code comes back as
        /// "P0401:EGR流量不足" or as "P0401" alone.
        /// </summary>
        public static ObdVehicle Diesel()
        {
            ObdVehicle v = new ObdVehicle();
            v.VIN = "LZZ5CLSB9MA512345";
            v.Diesel = true;
            v.EngineCALID = "CAL-DZ-0042";
            v.MilOn = true;
            v.Dtcs.Add(new[] { "P0401", "EGR流量不足" });
            return v;
        }

        /// <summary>
        /// startService, startTest (retried while the tester connects), wait for the result, read
        /// it and two live-data frames, endGetData, endTest, stopService.
        /// </summary>
        internal static void Run(OBD_parent obd, OBD_parent.ENUM_STARTTEST_ITEM item, bool diesel, out obd_gas_result gas, out obd_diesel_result dies, out List<double> revs)
        {
            string msg;
            gas = default(obd_gas_result);
            dies = default(obd_diesel_result);
            // The list is written by the adapter's event handlers and read by the caller. revs
            // refers to the same list, so frames that arrive after Run returns are still visible
            // through it.
            List<double> frames = new List<double>();
            revs = frames;
            // The handlers are attached before startService so no live frame is missed. Each frame
            // contributes only its rotatespeed, which is why the tests compare revs against 800
            // and 900.
            obd.UploadGasRealData += (i, vin, d) => { lock (frames) frames.Add(d.rotatespeed); };
            obd.UploadDiesRealData += (i, vin, d) => { lock (frames) frames.Add(d.rotatespeed); };
            Assert.True(obd.startService(out msg), msg);
            // startTest is called again every 20 ms for up to 3 s because the tester may not have
            // connected yet right after startService. msg keeps the text of the last failed
            // attempt. The VIN and the fuel text (柴油/汽油) follow the diesel flag.
            Assert.True(Wait(() => obd.startTest(item, "浙A12345", "02", diesel ? "LZZ5CLSB9MA512345" : "LSVAU2180N2183456", "示例", diesel ? "柴油" : "汽油", out msg), 3000), msg);
            // getTestState itself is the condition: the test is finished once it returns true,
            // allowing up to 15 s.
            Assert.True(Wait(obd.getTestState, 15000));
            // Only the result for the requested fuel is read. The other out parameter keeps its
            // default value.
            if (diesel) Assert.True(obd.getDieselTestResult(out dies, out msg), msg);
            else Assert.True(obd.getGasTestResult(out gas, out msg), msg);
            Assert.True(diesel ? obd.startGetDieselData(out msg) : obd.startGetGasData(out msg), msg);
            // Live data is judged complete after two frames. The 5 s limit covers adapters that
            // push frames on their own timer.
            Assert.True(Wait(() => frames.Count >= 2, 5000));
            // The closing calls run in the reverse order of the opening ones: live data, then the
            // test, then the service.
            Assert.True(obd.endGetData(out msg), msg);
            Assert.True(obd.endTest(out msg), msg);
            Assert.True(obd.stopService(out msg), msg);
        }

        [Fact]
        public void TcTestsPetrolVehicleOverTcpAndSendsLiveFrames()
        {
            // The UDP client is bound to loopback port 0 so the system picks a free port. Its
            // address becomes RealDataEndPoint, where OBD_tc forwards display frames.
            using (XmlObdTester tester = new XmlObdTester())
            using (UdpClient display = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                tester.Vehicle = Petrol("OSH");
                OBD_tc obd = new OBD_tc("127.0.0.1", tester.Port.ToString());
                obd.RealDataEndPoint = (IPEndPoint)display.Client.LocalEndPoint;
                display.Client.ReceiveTimeout = 5000;
                obd_gas_result r; obd_diesel_result d; List<double> revs;
                Run(obd, OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_CAROBD, false, out r, out d, out revs);
                Assert.Equal("LSVAU2180N2183456", r.VIN);
                Assert.Equal("JMB*36761500", r.发动机CALID);
                // With "OSH" incomplete, only the oxygen-sensor heater is reported as 0. The
                // overall OBD result is still 1, and 就绪状态未完成项目 is 0.
                Assert.Equal(0, r.氧传感器加热器);
                Assert.Equal(1, r.催化器);
                Assert.Equal(0, r.就绪状态未完成项目);
                Assert.Equal(1, r.OBD检测结果);
                Assert.Equal(new double[] { 800, 900 }, revs.Take(2));
                // tester.Requests pairs each command name with its XML body. For petrol, StartTest
                // carries FuelType 0 (the diesel NH test expects 2) and the VIN passed to
                // startTest.
                string start = tester.Requests.First(q => q.Key == "StartTest").Value;
                Assert.Contains("<FuelType>0</FuelType>", start);
                Assert.Contains("<VIN>LSVAU2180N2183456</VIN>", start);
                IPEndPoint from = null;
                // Each display datagram is 100 bytes, starting with 0x02 and ending with 0x03.
                byte[] frame = display.Receive(ref from);
                Assert.Equal(100, frame.Length);
                Assert.Equal(2, frame[0]);
                Assert.Equal(3, frame[99]);
            }
        }

        [Fact]
        public void NhTestsDieselVehicleAndFailsItOnFaultCode()
        {
            using (XmlObdTester tester = new XmlObdTester())
            {
                tester.Vehicle = Diesel();
                obd_gas_result g; obd_diesel_result r; List<double> revs;
                Run(new OBD_nh("127.0.0.1", tester.Port.ToString()), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_ALL, true, out g, out r, out revs);
                Assert.Equal("LZZ5CLSB9MA512345", r.VIN);
                // NH joins the fault code and its text with a colon. Because of that fault the
                // diesel OBD result is 0.
                Assert.Equal("P0401:EGR流量不足", r.OBD故障代码);
                Assert.Equal(0, r.OBD故障指示器点亮);
                Assert.Equal(0, r.OBD检测结果);
                Assert.Contains("<FuelType>2</FuelType>", tester.Requests.First(q => q.Key == "StartTest").Value);
            }
        }

        [Fact]
        public void TcwireAndLrwireTestThroughTheVendorLibraries()
        {
            using (XmlObdTester tester = new XmlObdTester())
            {
                // OBD_tcwire and OBD_lrwire reach the tester through vendor libraries, which take
                // the tester's address from OBDDIAGNOSIS_TESTER. That variable is set before
                // either adapter is built. The COM names are only passed to the constructors.
                Environment.SetEnvironmentVariable("OBDDIAGNOSIS_TESTER", "127.0.0.1:" + tester.Port);
                tester.Vehicle = Petrol("CC");
                obd_gas_result r; obd_diesel_result d; List<double> revs;
                Run(new OBD_tcwire("COM3"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, false, out r, out d, out revs);
                Assert.Equal("LSVAU2180N2183456", r.VIN);
                Assert.Equal(0, r.催化器);
                // tester.Commands() lists the commands received. GetCarInfo must be among them for
                // the wired adapter.
                Assert.Contains("GetCarInfo", tester.Commands());

                // The same tester is reused: changing Vehicle switches what the next run sees,
                // here for lrwire with a diesel result.
                tester.Vehicle = Diesel();
                OBD_lrwire lr = new OBD_lrwire("COM4");
                Run(lr, OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_EMISSION, true, out r, out d, out revs);
                Assert.Equal("CAL-DZ-0042", d.发动机CALID);
                Assert.Equal("P0401:EGR流量不足", d.OBD故障代码);
                Assert.Equal(0, d.OBD检测结果);
                // GetAllData answered with code 0 returns (it called itself for ever before)
                Assert.True(lr.getDieselAllInf(out d));
            }
        }

        [Fact]
        public void ZywireTestsThroughProjectObdAndReadsPetrolReadinessOutsideTheNewCarTest()
        {
            // OBD_zywire is given no tester address. The monitors reported as incomplete come from
            // OBDSIM_INCOMPLETE, which is set before either run.
            Environment.SetEnvironmentVariable("OBDSIM_INCOMPLETE", "0A");
            obd_gas_result r; obd_diesel_result d; List<double> revs;
            Run(new OBD_zywire(), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_AUTOTEST, false, out r, out d, out revs);
            Assert.Equal("LSVAU2180N2183456", r.VIN);
            Assert.Equal(0, r.氧传感器加热器);
            Assert.Equal(1, r.催化器);
            // A second adapter instance with diesel = true reads the diesel result. The fault code
            // keeps the code:text form.
            Run(new OBD_zywire(), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_AUTOTEST, true, out r, out d, out revs);
            Assert.Equal("P0401:EGR流量不足", d.OBD故障代码);
            // The variable is cleared so later tests start without it.
            Environment.SetEnvironmentVariable("OBDSIM_INCOMPLETE", null);
        }

        [Fact]
        public void ZaldetorTakesVehicleRequestLiveDataAndResultFromTheJbtTester()
        {
            OBD_zaldetor obd = new OBD_zaldetor();
            JbtTester tester = null;
            try
            {
                string msg;
                Assert.True(obd.startService(out msg));
                tester = new JbtTester("127.0.0.1", 60100);
                tester.Vehicle = Diesel();
                obd_gas_result g; obd_diesel_result r; List<double> revs;
                Run(obd, OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, true, out g, out r, out revs);
                // The plate number given to startTest reaches the tester in the vehicle request
                // the adapter pushes.
                Assert.Equal("浙A12345", tester.PlateNum);
                Assert.Equal("LZZ5CLSB9MA512345", r.VIN);
                Assert.Equal("P0401", r.OBD故障代码);
                Assert.Equal("0.30", r.NOx催化器监测.IUPRRate);
                Assert.Equal(0, r.OBD检测结果);
                Assert.Equal(new double[] { 800, 900 }, revs.Take(2));
                Assert.True(tester.Received.TrueForAll(f => f.Value));
                // JBT frames are: a command byte, a two-byte big-endian total length, the payload,
                // and a checksum. The checksum is the low byte of the sum of all preceding bytes.
                // For example, 03 00 06 FF 01 sums to 265, so the checksum is 0x09.
                Assert.Contains(tester.Received, f => f.Key.SequenceEqual(new byte[] { 0x03, 0x00, 0x06, 0xFF, 0x01, 0x09 }));
                // This is the acknowledgement frame: 0A 00 06 01 00 sums to 17, giving the
                // checksum 0x11.
                Assert.Contains(tester.Received, f => f.Key.SequenceEqual(new byte[] { 0x0A, 0x00, 0x06, 0x01, 0x00, 0x11 }));
            }
            finally
            {
                if (tester != null) tester.Dispose();
            }
        }

        [Fact]
        public void TwoServerParsesAResultFrameThatArrivesInTwoPieces()
        {
            {
                // The server is started on a port found by FreePort. The client writes the result
                // frame in two pieces, 10 bytes and then the rest, 200 ms apart. The server must
                // therefore buffer the partial frame rather than parse it on the first read.
                int port = FreePort();
                using (ZaldetorTcpTwoServer s2 = new ZaldetorTcpTwoServer(IPAddress.Loopback, port, 4))
                {
                    s2.Start();
                    using (TcpClient client = new TcpClient("127.0.0.1", port))
                    {
                        byte[] frame = s2.DataEncoce(0x09, System.Text.Encoding.UTF8.GetBytes("{\"vin\":\"LSVAU2180N2183456\",\"jcjg\":\"合格\"}"));
                        client.GetStream().Write(frame, 0, 10);
                        Thread.Sleep(200);
                        client.GetStream().Write(frame, 10, frame.Length - 10);
                        // isReceivedJson turns true only after the whole frame is decoded, and
                        // resultJsonData holds the payload text.
                        Assert.True(Wait(() => s2.isReceivedJson, 3000));
                        Assert.Equal("{\"vin\":\"LSVAU2180N2183456\",\"jcjg\":\"合格\"}", s2.resultJsonData);
                        byte[] ack = new byte[6];
                        client.ReceiveTimeout = 3000;
                        Assert.Equal(6, client.GetStream().Read(ack, 0, 6));
                        Assert.Equal(new byte[] { 0x0A, 0x00, 0x06, 0x01, 0x00, 0x11 }, ack);
                    }
                    s2.Stop();
                }
            }
        }

        [Fact]
        public void ServerSplitsAReadThatHoldsTwoFrames()
        {
            // The server receives both 9-byte frames in one 18-byte write and must split them into
            // two messages.
            int port = FreePort();
            using (ZaldetorTcpServer server = new ZaldetorTcpServer(IPAddress.Loopback, port, 4))
            {
                server.Start();
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // 两个未知命令帧在一次写入中到达：每帧各得一个“报文格式错误”（代码3）的回复
                    byte[] frame = { 0x4A, 0x42, 0x54, 0x07, 0x00, 0x00, 0x00, 0x00, 0x23 };
                    client.GetStream().Write(frame.Concat(frame).ToArray(), 0, 18);
                    // Each reply is 28 bytes, so two replies make 56. The error code sits at
                    // offset 8 of each, which is index 8 and 28 + 8 = 36. The loop is needed
                    // because a single Read may return only part of the data.
                    byte[] reply = new byte[56];
                    client.ReceiveTimeout = 3000;
                    for (int read = 0; read < reply.Length; )
                        read += client.GetStream().Read(reply, read, reply.Length - read);
                    Assert.Equal(new byte[] { 3, 3 }, new[] { reply[8], reply[36] });
                }
                server.Stop();
            }
        }

        [Fact]
        public void JbtFramesCarryWholeLengthAndByteSum()
        {
            // The server is never started; only its encoding methods are used, so port 0 is
            // enough.
            ZaldetorTcpTwoServer server = new ZaldetorTcpTwoServer(IPAddress.Loopback, 0, 1);
            Assert.Equal(new byte[] { 0x03, 0x00, 0x06, 0xFF, 0x02, 0x0A }, server.DataEncoce(3, CommonOperator.ConvertHex2Bit("FF02")));
            // In the vehicle frame, byte 0 is command 0x07 and bytes 1–2 are the total length. The
            // JSON array lies between byte 3 and the final checksum byte, hence the GetString(v,
            // 3, v.Length - 4) slice.
            byte[] v = server.DataEncoceVehicle("浙A12345", "02");
            Assert.Equal(0x07, v[0]);
            Assert.Equal(v.Length, v[1] * 256 + v[2]);
            Assert.True(JbtTester.ChecksumOk(v));
            Newtonsoft.Json.Linq.JArray list = Newtonsoft.Json.Linq.JArray.Parse(System.Text.Encoding.UTF8.GetString(v, 3, v.Length - 4));
            Assert.Equal("浙A12345", (string)list[0]["plateNum"]);
            // ConvertBit2Hex writes uppercase hex pairs separated by spaces. The next assertion
            // checks that the big-endian conversions round-trip.
            Assert.Equal("0A 00 06", CommonOperator.ConvertBit2Hex(new byte[] { 0x0A, 0x00, 0x06 }));
            Assert.Equal(0x01020304, CommonOperator.ConvertBigEndian2Int(CommonOperator.ConvertInt2BigEndian(0x01020304)));
        }

        [Fact]
        public void KmServiceTestsTheLinkAndChecksTheTransportList()
        {
            using (TransportListServer server = new TransportListServer())
            {
                server.Vehicles.Add(new[] { "浙A12345", "蓝" });
                // kmService talks to the local server's URL. Test is expected to report 连接正常 when
                // the server answers.
                kmService km = new kmService(server.Url);
                string msg;
                Assert.True(km.Test(out msg));
                Assert.Equal("连接正常", msg);
                Assert.True(km.CheckCarIsInList("浙A12345", "蓝"));
                Assert.False(km.CheckCarIsInList("浙B99999", "黄"));
                // Requests[0] comes from Test, so Requests[1] is the first CheckCarIsInList query.
                // Its body is HTML-encoded XML and is decoded before searching for CLHP. The
                // SOAPAction header value includes the quotes.
                Assert.Contains("<CLHP>浙A12345</CLHP>", System.Net.WebUtility.HtmlDecode(server.Server.Requests[1].Body));
                Assert.Equal("\"http://tempuri.org/Query\"", server.Server.Requests[1].SoapAction);
            }
        }

        [Fact]
        public void ZyAndZy16TestOverTheSerialPort()
        {
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptyserial.so"), "the serial tests need LD_PRELOAD=stubs/native/bin/libptyserial.so (scripts/native.sh, .ci/run)");
            // PtyPair gives OBD_zy one end of a pseudo-terminal as its serial port; ZyObdTester
            // serves the other end.
            using (PtyPair pty = new PtyPair())
            using (ZyObdTester tester = new ZyObdTester(pty))
            {
                tester.Vehicle = Petrol("OS");
                obd_gas_result r; obd_diesel_result d; List<double> revs;
                Run(new OBD_zy(pty.ProgramPort, "115200,N,8,1"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, false, out r, out d, out revs);
                Assert.Equal("LSVAU2180N2183456", r.VIN);
                Assert.Equal("A1B2C3D4", r.发动机CVN);
                // With "OS" incomplete, 氧传感器 is 0 under STARTTEST_OBDTEST. The same vehicle under
                // STARTTEST_NEWCAROBDTEST gives 1, as checked below.
                Assert.Equal(0, r.氧传感器);
                Assert.Equal(new double[] { 800, 900 }, revs.Take(2));
                // Commands pairs each received command with a flag; every flag must be true.
                Assert.True(tester.Commands.TrueForAll(c => c.Value));
            }
            using (PtyPair pty = new PtyPair())
            using (ZyObdTester tester = new ZyObdTester(pty))
            {
                // 新车OBD检查也出结果，就绪状态不检查
                tester.Vehicle = Petrol("OS");
                obd_gas_result r; obd_diesel_result d; List<double> revs;
                Run(new OBD_zy(pty.ProgramPort, "115200,N,8,1"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST, false, out r, out d, out revs);
                Assert.Equal(1, r.氧传感器);
            }
            using (PtyPair pty = new PtyPair())
            using (ZyObdTester tester = new ZyObdTester(pty))
            {
                tester.Vehicle = Diesel();
                // Layout16 switches the tester to the layout that OBD_zy16 reads. This adapter
                // reports the fault code without its text.
                tester.Layout16 = true;
                obd_gas_result r; obd_diesel_result d; List<double> revs;
                Run(new OBD_zy16(pty.ProgramPort, "115200,N,8,1"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, true, out r, out d, out revs);
                Assert.Equal("LZZ5CLSB9MA512345", d.VIN);
                Assert.Equal("P0401", d.OBD故障代码);
            }
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free loopback port. The port is read and the
        /// listener is released, so the caller can bind it next.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
