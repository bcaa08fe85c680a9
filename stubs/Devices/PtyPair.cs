// Stand-in for a serial cable: a pty pair made by socat (Debian package socat). The program opens
// ProgramPort as its COM port; the device stand-in opens DevicePort.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Stubs.Devices
{
    public class PtyPair : IDisposable
    {
        public readonly string ProgramPort;
        public readonly string DevicePort;
        private readonly Process socat;
        private readonly string dir;

        public PtyPair()
        {
            dir = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            ProgramPort = Path.Combine(dir, "ttyS0");
            DevicePort = Path.Combine(dir, "ttyS1");
            ProcessStartInfo psi = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + DevicePort);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            socat = Process.Start(psi);
            for (int i = 0; i < 100 && !(File.Exists(ProgramPort) && File.Exists(DevicePort)); i++)
                Thread.Sleep(20);
            if (!File.Exists(DevicePort))
                throw new InvalidOperationException("socat made no pty pair");
        }

        /// <summary>
        /// Opens the device end for reading and writing.
        /// </summary>
        public FileStream OpenDevice()
        {
            return new FileStream(DevicePort, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Dispose()
        {
            try { if (!socat.HasExited) socat.Kill(); socat.WaitForExit(2000); }
            catch (Exception) { }
            try { Directory.Delete(dir, true); }
            catch (Exception) { }
        }
    }
}
