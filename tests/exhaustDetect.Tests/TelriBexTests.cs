/*
 * Drives the diesel parasitic-loss upload through the socket client that mainPanel builds from
 * config. A TCP platform on the loopback address records each frame it receives. Each test writes
 * the config with the platform's port, reloads the static settings and creates the client. The
 * first frame the platform sees is the line registration, followed by the data frame. Dispose
 * closes the client socket before it disposes the platform.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using exhaustDetect;
using Stubs.Platforms;
using SYS_MODEL;
using TelriBex;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 云景联网：mainPanel 创建并连接的 yjSocketControl 与 TCP 平台替身之间的 GB2312 报文
    /// </summary>
    [Collection("workdir")]
    public class TelriBexTests : IDisposable
    {
        private readonly YjPlatform platform = new YjPlatform();
        private readonly yjSocketControl client;
        /// <summary>
        /// xUnit builds a new instance per test, so a test that edits this record does not affect
        /// the others. The coast times are in seconds and are expected to be sent in thousandths:
        /// 1.2 becomes 1200 and 4.25 becomes 4250.
        /// </summary>
        private readonly BDJsglData jsgl = new BDJsglData { DIW = 1360, StartTime = "2026-12-15 08:00:00", EndTime = "2026-12-15 08:06:00", LX = "LUGDOWN80",
            HxTime = "1.2,1.5,1.9,2.4,3.1,4.25", JSGL = "0.52,0.61,0.7,0.8,0.9,1" };

        public TelriBexTests()
        {
            TestDir.Enter();
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=5101000007\n检测线编号=03\n[联网信息]\n是否联网=Y\n联网模式=云景联网\n"
                + "[云景联网]\nIP=127.0.0.1\n端口=" + platform.Port + "\n");
            // Settings are static and shared across the collection, so they are reloaded from the
            // file just written before the client is created.
            mainPanel.loadSettings();
            mainPanel.createNetClient();
            client = mainPanel.yjcontrol;
        }

        public void Dispose()
        {
            client.close_socket();
            platform.Dispose();
        }

        [Fact]
        public void DieselParasiticLossIsSentAsHJ30AfterTheLineRegistered()
        {
            string msg;
            Assert.True(client.sendDiseJSGLData("张三", jsgl, out msg), msg);
            Assert.Equal("上传成功", msg);
            Assert.Equal("LJZC", platform.Frames[0].Type);
            Assert.Equal("03", platform.Frames[0].Body);
            YjFrame frame = platform.Frames.Last();
            Assert.Equal("HJ30", frame.Type);
            Assert.Equal("5101000007", frame.Fields["StationCode"]);
            Assert.Equal("张三", frame.Fields["Checker"]);
            Assert.Equal("1360", frame.Fields["DIW"]);
            Assert.Equal("1200", frame.Fields["ACDT70"]);
            Assert.Equal("4250", frame.Fields["ACDT20"]);
            // The last JSGL value, 1, is expected formatted to two decimals.
            Assert.Equal("1.00", frame.Fields["PLHP20"]);
            Assert.Equal("0", frame.Fields["PLHP90"]);
        }

        [Fact]
        public void PlatformRefusalIsReturnedWithItsReason()
        {
            string msg;
            Assert.False(client.sendDiseJSGLData("", jsgl, out msg));
            Assert.Equal("缺少Checker", msg);
        }

        [Fact]
        public void NonDieselCoastdownIsNotSent()
        {
            string msg;
            jsgl.LX = "ASM";
            Assert.False(client.sendDiseJSGLData("张三", jsgl, out msg));
            Assert.Equal("数据格式非柴油寄生功率滑行数据，不做上传", msg);
            Assert.DoesNotContain(platform.Frames, f => f.Type == "HJ30");
        }

        [Fact]
        public void SendAfterCloseFailsAndLeavesTheMutexFree()
        {
            string msg;
            client.close_socket();
            Assert.False(client.sendDiseJSGLData("张三", jsgl, out msg));
            Assert.Equal("发送失败", msg);
            bool free = false;
            // The mutex is probed from another thread because a thread that already owns a Mutex
            // can acquire it again, which would hide a leak. Releasing it after a successful probe
            // keeps later tests from blocking.
            Thread other = new Thread(() => { free = yjSocketControl.mutex.WaitOne(0); if (free) yjSocketControl.mutex.ReleaseMutex(); });
            other.Start();
            other.Join();
            Assert.True(free);
        }

        [Fact]
        public void StringSendGoesToTheSocketGiven()
        {
            client.close_socket();
            using (Socket own = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                own.Connect("127.0.0.1", platform.Port);
                int before = platform.Frames.Count;
                Assert.Equal(0, yjSocketControl.SendData(own, "HJ26@@@tek00####"));
                // Polls up to 50 times at 20 ms, about one second in all, for the platform to
                // record a frame beyond the count taken before sending.
                for (int i = 0; i < 50 && platform.Frames.Count <= before; i++)
                    Thread.Sleep(20);
                Assert.Equal("HJ26", platform.Frames.Last().Type);
            }
        }
    }
}
