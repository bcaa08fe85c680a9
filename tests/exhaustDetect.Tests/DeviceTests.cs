/*
 * Drives two device drivers against their stubs: Dynamometer.ZENRANIA over a pseudo-terminal pair
 * that acts as a serial port, and OBDInter.JBTinter over UDP on loopback. Both tests poll with
 * EvdeDexTests.Wait.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Stubs.Devices;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 001 Dynamometer.ZENRANIA（串口）与 008 OBDInter.JBTinter（UDP）对其设备替身
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public void ZenraniaOpensFromTheSettingsStringSendsWithChecksumAndEndByteAndReadsTheTemperature()
        {
            // The check comes first, so a missing preload fails with its message rather than
            // inside Init_Comm.
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptyserial.so"), "the serial tests need LD_PRELOAD=stubs/native/bin/libptyserial.so (scripts/native.sh, .ci/run)");
            using (PtyPair pty = new PtyPair())
            using (ZenraniaController controller = new ZenraniaController(pty))
            {
                controller.EndByte = 0x0D;
                controller.Temperature = -3.5;
                Dynamometer.ZENRANIA dyno = new Dynamometer.ZENRANIA("IGBT");
                // The settings string gives baud rate, parity, data bits and stop bits. "9600,N"
                // lacks fields, so a fresh instance throws ApplicationException.
                Assert.True(dyno.Init_Comm(pty.ProgramPort, "9600,E,8,2"));
                Assert.Throws<ApplicationException>(() => new Dynamometer.ZENRANIA("IGBT").Init_Comm(pty.ProgramPort, "9600,N"));
                dyno.SendData(new byte[] { 0x01, 0x02, 0xFF });
                // The driver appends the low byte of the byte sum and the end byte: 0x01+0x02+0xFF
                // = 0x102 gives 0x02, then 0x0D.
                Assert.Equal(new byte[] { 0x01, 0x02, 0xFF, 0x02, 0x0D }, dyno.Send_Buffer);
                Assert.True(EvdeDexTests.Wait(() => controller.Commands.Count > 0, 2000));
                // The stub marked the first command it received as valid.
                Assert.True(controller.Commands[0].Value);
                Assert.True(EvdeDexTests.Wait(() => dyno.iseffective, 2000));
                // -3.5 is returned as sign plus the value times 100 in five digits: -350 becomes
                // "-00350".
                Assert.Equal("-00350", dyno.tmcontent);
                dyno.closeIgbt();
                // UseMK is static, so this value stays in effect for later code in the same
                // process.
                Dynamometer.ZENRANIA.UseMK = "BNTD";
            }
        }

        [Fact]
        public void JbtInterSendsTheVehicleAndBothLiveDataRequests()
        {
            using (JbtUdpTester tester = new JbtUdpTester())
            {
                int localPort;
                // A UDP socket bound to port 0 gets a free port; it is closed before JBTinter
                // binds that port itself.
                using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    localPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                OBDInter.JBTinter jbt = new OBDInter.JBTinter();
                Assert.True(jbt.InitOBD("127.0.0.1", localPort, "127.0.0.1", tester.Port));
                Assert.True(jbt.startOBDTest("浙A12345", "大众"));
                Assert.True(EvdeDexTests.Wait(() => tester.PlateNum == "浙A12345", 2000));
                Assert.Equal("大众", tester.VehicleType);
                Assert.True(jbt.getGasRealData());
                Assert.True(EvdeDexTests.Wait(() => tester.Answered == 1, 2000));
                Assert.True(jbt.getDieselRealData());
                Assert.True(EvdeDexTests.Wait(() => tester.Answered == 2, 2000));
                Assert.True(tester.Received.TrueForAll(d => d.Value));
                // The third frame the stub received: command 0x03, whole length 6, payload FF 02,
                // and checksum 0x0A, the low byte of 3+0+6+255+2 = 266.
                Assert.Equal(new byte[] { 0x03, 0x00, 0x06, 0xFF, 0x02, 0x0A }, tester.Received[2].Key);
                Assert.True(jbt.CloseOBD());
            }
        }
    }
}
