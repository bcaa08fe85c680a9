/*
 * Runs each OBD adapter through one fixed sequence in RunAdapter and prints every return value and
 * message to the console. Main gives each adapter its own local tester object from Stubs.Devices,
 * reached over TCP, through an environment variable or over a serial pty pair. It passes
 * RunAdapter a setVehicle callback that puts each vehicle on that tester, then prints what the
 * tester received. The other Run methods exercise the transport-list SOAP service, the dynamometer
 * serial class, the UDP OBD interface and a TCP server adapter. Wait is the shared polling helper
 * every step uses to give asynchronous peers time to answer.
 */
using System;
using System.Threading;
using EvdeDex;
using Stubs.Devices;
using Stubs.Platforms;

namespace DeviceExample
{
    /// <summary>
    /// 设备库调用示例：对每个OBD适配器开启服务、对一辆汽油车和一辆柴油车开始检测、读取实时数据和检测结果、
    /// 结束检测并关闭服务；并演示运输清单查询、测功机串口和UDP OBD接口。设备均为stubs中的替身。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Diesel is left unset here, while Diesel() sets it true; RunAdapter chooses the petrol
        /// branch, plate and live-data stream from that flag.
        /// </summary>
        public static ObdVehicle Petrol()
        {
            ObdVehicle v = new ObdVehicle();
            v.VIN = "LSVAU2180N2183456";
            v.Incomplete.Add("OSH");
            return v;
        }

        public static ObdVehicle Diesel()
        {
            // This vehicle also carries an MIL that is on with a distance of 120 and one DTC given
            // as a code and text pair, so the diesel result has fault fields to show.
            ObdVehicle v = new ObdVehicle();
            v.VIN = "LZZ5CLSB9MA512345";
            v.Diesel = true;
            v.OBDType = "CN-OBD-6";
            v.EngineCALID = "CAL-DZ-0042";
            v.EngineCVN = "9F8E7D6C";
            v.MilOn = true;
            v.MilDistance = 120;
            v.Dtcs.Add(new[] { "P0401", "EGR流量不足" });
            return v;
        }

        /// <summary>
        /// Polls done every 50 ms until it returns true (result true) or the deadline has passed
        /// (result false). done is always called at least once, even with ms 0, and a check that
        /// succeeds after the deadline still counts. For example, with ms 3000 there are about 60
        /// polls before it gives up.
        /// </summary>
        public static bool Wait(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// One adapter's jobs: start the service, test a petrol and a diesel vehicle (result and live
        /// data), end each test and stop. setVehicle puts the vehicle on the stand-in's connector.
        /// </summary>
        public static void RunAdapter(string name, OBD_parent obd, OBD_parent.ENUM_STARTTEST_ITEM item, Action<ObdVehicle> setVehicle)
        {
            string msg;
            Console.WriteLine("== " + name);
            // C# evaluates the concatenation left to right, so msg is read after startService has
            // written it and shows that call's message.
            Console.WriteLine("startService: " + obd.startService(out msg) + " " + msg);
            // This counter is shared by both event handlers and reset for each vehicle; the
            // handlers may run on the adapter's own thread.
            int frames = 0;
            // The handlers are attached once per adapter, outside the vehicle loop, so they stay
            // attached for both vehicles.
            obd.UploadGasRealData += (i, vin, d) => { frames++; Console.WriteLine("  汽油实时数据 #" + i + " 转速=" + d.rotatespeed + " 车速=" + d.speed + " 节气门=" + d.jqmjdkd); };
            obd.UploadDiesRealData += (i, vin, d) => { frames++; Console.WriteLine("  柴油实时数据 #" + i + " 转速=" + d.rotatespeed + " 车速=" + d.speed + " NOx=" + d.nond); };
            foreach (ObdVehicle v in new[] { Petrol(), Diesel() })
            {
                setVehicle(v);
                string rllx = v.Diesel ? "柴油" : "汽油";
                // the tester may still be connecting: try again for up to 3 s
                bool started = false;
                // The assignment inside the lambda is also its value, so Wait stops at the first
                // successful startTest, and started holds the result of the last attempt.
                Wait(() => started = obd.startTest(item, v.Diesel ? "浙A5D321" : "浙A12345", "02", v.VIN, "示例车型", rllx, out msg), 3000);
                Console.WriteLine("startTest(" + rllx + ", " + v.VIN + "): " + started + " " + msg);
                // getTestState is polled for up to 15 s; getVCIState is evaluated only after that
                // wait has finished.
                Console.WriteLine("  getTestState: " + Wait(obd.getTestState, 15000) + ", getVCIState: " + obd.getVCIState());
                if (v.Diesel)
                {
                    obd_diesel_result r;
                    // The result and message are printed even when ok is false, so r must still be
                    // usable after a failed call.
                    bool ok = obd.getDieselTestResult(out r, out msg);
                    Console.WriteLine("  getDieselTestResult: " + ok + " " + msg + " VIN=" + r.VIN + " CALID=" + r.发动机CALID + " 故障码=" + r.OBD故障代码 + " 故障灯点亮=" + r.OBD故障指示器点亮 + " 就绪=" + r.就绪状态未完成项目 + " 结果=" + r.OBD检测结果);
                }
                else
                {
                    obd_gas_result r;
                    bool ok = obd.getGasTestResult(out r, out msg);
                    Console.WriteLine("  getGasTestResult: " + ok + " " + msg + " VIN=" + r.VIN + " CALID=" + r.发动机CALID + " 氧传感器加热器=" + r.氧传感器加热器 + " 就绪=" + r.就绪状态未完成项目 + " 催化器IUPR=" + r.催化器组1.IUPRRate + " 结果=" + r.OBD检测结果);
                }
                // Counting restarts here so that the two-frame check below only sees frames from
                // this vehicle's data stream.
                frames = 0;
                bool reading = v.Diesel ? obd.startGetDieselData(out msg) : obd.startGetGasData(out msg);
                Console.WriteLine("  startGet" + (v.Diesel ? "Diesel" : "Gas") + "Data: " + reading + " " + msg);
                Console.WriteLine("  两帧实时数据: " + Wait(() => frames >= 2, 5000));
                // Because evaluation is left to right, endGetData runs before endTest, and the
                // printed msg is the one endTest wrote.
                Console.WriteLine("  endGetData: " + obd.endGetData(out msg) + ", endTest: " + obd.endTest(out msg) + " " + msg);
            }
            // The service stays up for both vehicles and is stopped once, after the loop.
            Console.WriteLine("stopService: " + obd.stopService(out msg) + " " + msg);
        }

        public static int Main(string[] args)
        {
            // Each adapter gets a fresh tester, which is disposed when its block ends, so command
            // lists never mix between adapters.
            using (XmlObdTester tester = new XmlObdTester())
            {
                RunAdapter("OBD_tc (XML over TCP, 127.0.0.1:" + tester.Port + ")", new OBD_tc("127.0.0.1", tester.Port.ToString()),
                    OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_CAROBD, v => tester.Vehicle = v);
                Console.WriteLine("  tester got: " + string.Join(",", tester.Commands()));
            }
            using (XmlObdTester tester = new XmlObdTester())
            {
                RunAdapter("OBD_nh (XML over TCP, 127.0.0.1:" + tester.Port + ")", new OBD_nh("127.0.0.1", tester.Port.ToString()),
                    OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_ALL, v => tester.Vehicle = v);
                Console.WriteLine("  tester got: " + string.Join(",", tester.Commands()));
            }
            // TC and LR each get their own tester, and the address variable is set before the
            // adapter is constructed.
            foreach (string lib in new[] { "TC", "LR" })
                using (XmlObdTester tester = new XmlObdTester())
                {
                    // the stand-in of the vendor library reaches the tester at this address
                    Environment.SetEnvironmentVariable("OBDDIAGNOSIS_TESTER", "127.0.0.1:" + tester.Port);
                    if (lib == "TC")
                        RunAdapter("OBD_tcwire (TC/OBDDiagnosis.dll, COM3)", new OBD_tcwire("COM3"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, v => tester.Vehicle = v);
                    else
                        RunAdapter("OBD_lrwire (LR/OBDDiagnosis.dll, COM4)", new OBD_lrwire("COM4"), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_EMISSION, v => tester.Vehicle = v);
                    Console.WriteLine("  tester got: " + string.Join(",", tester.Commands()));
                }
            // No tester is attached, so setVehicle does nothing here.
            RunAdapter("OBD_zywire (ProjectObd.dll)", new OBD_zywire(), OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_AUTOTEST, v => { });
            RunZaldetor();
            RunKmService();
            RunJbtInter();
            RunZenrania();
            foreach (bool v16 in new[] { false, true })
                using (PtyPair pty = new PtyPair())
                using (ZyObdTester tester = new ZyObdTester(pty))
                {
                    // The layout is set before the adapter is created and opens the port.
                    tester.Layout16 = v16;
                    // The cast gives the conditional operator a common type, since OBD_zy16 and
                    // OBD_zy are different classes.
                    OBD_parent obd = v16 ? (OBD_parent)new OBD_zy16(pty.ProgramPort, "115200,N,8,1") : new OBD_zy(pty.ProgramPort, "115200,N,8,1");
                    RunAdapter((v16 ? "OBD_zy16" : "OBD_zy") + " (serial tester on " + pty.ProgramPort + ")", obd, OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, v => tester.Vehicle = v);
                    // TrueForAll returns true on an empty list, so read this together with the
                    // command count.
                    Console.WriteLine("  tester got " + tester.Commands.Count + " commands, checksums right: " + tester.Commands.TrueForAll(c => c.Value));
                }
            // Always returns 0; failures only show up in the printed output.
            return 0;
        }

        /// <summary>
        /// OBD_zaldetor listens on port 60100 (ZaldetorTcpTwoServer); the JBT tester stand-in connects
        /// to it, asks for the vehicle, sends the result and answers live-data requests.
        /// </summary>
        public static void RunZaldetor()
        {
            OBD_zaldetor obd = new OBD_zaldetor();
            JbtTester tester = null;
            // RunAdapter calls setVehicle after startService, so the tester is created and
            // connects only once the adapter is listening. The same connection is then reused for
            // the diesel vehicle.
            RunAdapter("OBD_zaldetor (JBT tester over TCP to port 60100)", obd, OBD_parent.ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST, v =>
            {
                if (tester == null) tester = new JbtTester("127.0.0.1", 60100);
                tester.Vehicle = v;
            });
            // RunAdapter always calls setVehicle, so tester is set by this point.
            Console.WriteLine("  tester got vehicle " + tester.PlateNum + "/" + tester.VehicleType + ", " + tester.Received.Count + " frames, checksums right: " + tester.Received.TrueForAll(f => f.Value));
            tester.Dispose();
        }

        /// <summary>
        /// kmService against the transport-list service stand-in: link test and two vehicle queries.
        /// </summary>
        public static void RunKmService()
        {
            Console.WriteLine("== kmService (transport list, SOAP)");
            using (TransportListServer server = new TransportListServer())
            {
                server.Vehicles.Add(new[] { "浙A12345", "蓝" });
                kmService km = new kmService(server.Url);
                string msg;
                // Test runs first, so Requests[0] below is the request it sent.
                Console.WriteLine("Test: " + km.Test(out msg) + " " + msg);
                Console.WriteLine("CheckCarIsInList(浙A12345,蓝): " + km.CheckCarIsInList("浙A12345", "蓝"));
                // This plate and colour pair was not registered, unlike the one above.
                Console.WriteLine("CheckCarIsInList(浙B99999,黄): " + km.CheckCarIsInList("浙B99999", "黄"));
                Console.WriteLine("  service got " + server.Server.Requests.Count + " requests, SOAPAction " + server.Server.Requests[0].SoapAction);
            }
        }

        /// <summary>
        /// 001 ZENRANIA: open the serial port from a settings string, send a command (checksum and end
        /// byte added by the library) and read the temperature line the controller sends.
        /// </summary>
        public static void RunZenrania()
        {
            Console.WriteLine("== Dynamometer.ZENRANIA (serial, pty pair)");
            using (PtyPair pty = new PtyPair())
            using (ZenraniaController controller = new ZenraniaController(pty))
            {
                // The temperature is set before the port is opened, so the first line the
                // controller sends already carries it.
                controller.Temperature = 36.75;
                Dynamometer.ZENRANIA dyno = new Dynamometer.ZENRANIA("BNTD");
                Console.WriteLine("Init_Comm(" + pty.ProgramPort + ", 9600,N,8,1): " + dyno.Init_Comm(pty.ProgramPort, "9600,N,8,1"));
                // Three bytes are passed in; Send_Buffer, printed below, shows the frame that was
                // actually sent with the added bytes.
                dyno.SendData(new byte[] { 0x01, 0x02, 0xFF });
                Wait(() => controller.Commands.Count > 0, 2000);
                // Commands[0] assumes the wait above saw at least one command.
                Console.WriteLine("  controller got: " + BitConverter.ToString(controller.Commands[0].Key) + ", checksum and end byte right: " + controller.Commands[0].Value + "; sent " + BitConverter.ToString(dyno.Send_Buffer));
                Console.WriteLine("  temperature line: " + Wait(() => dyno.iseffective, 2000) + " " + dyno.tmcontent);
                // This is called inside the using block, so it runs before the controller and pty
                // pair are disposed.
                dyno.closeIgbt();
            }
        }

        /// <summary>
        /// 008 JBTinter over UDP: open, start a test, ask for petrol and diesel live data, close.
        /// </summary>
        public static void RunJbtInter()
        {
            Console.WriteLine("== OBDInter.JBTinter (UDP)");
            using (JbtUdpTester tester = new JbtUdpTester())
            {
                int localPort;
                // Binding to port 0 makes the OS pick a free loopback port; disposing the probe
                // releases it so InitOBD can bind the same number.
                using (System.Net.Sockets.UdpClient probe = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
                    localPort = ((System.Net.IPEndPoint)probe.Client.LocalEndPoint).Port;
                OBDInter.JBTinter jbt = new OBDInter.JBTinter();
                // The arguments are the local address and port first, then the tester's address
                // and port.
                Console.WriteLine("InitOBD: " + jbt.InitOBD("127.0.0.1", localPort, "127.0.0.1", tester.Port));
                Console.WriteLine("startOBDTest(浙A12345, 示例车型): " + jbt.startOBDTest("浙A12345", "示例车型"));
                // PlateNum becomes non-empty once the tester has handled the start request, so
                // live-data requests follow only after that.
                Wait(() => tester.PlateNum != "", 2000);
                Console.WriteLine("getGasRealData: " + jbt.getGasRealData());
                Wait(() => tester.Answered >= 1, 2000);
                Console.WriteLine("getDieselRealData: " + jbt.getDieselRealData());
                // Answered counts the live-data replies, so two means both the petrol and the
                // diesel request were answered.
                Wait(() => tester.Answered >= 2, 2000);
                Console.WriteLine("  tester got vehicle " + tester.PlateNum + "/" + tester.VehicleType + ", " + tester.Received.Count + " datagrams, checksums right: " + tester.Received.TrueForAll(f => f.Value) + ", live-data frames sent: " + tester.Answered);
                Console.WriteLine("CloseOBD: " + jbt.CloseOBD());
            }
        }
    }
}
