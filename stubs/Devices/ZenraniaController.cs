// Stand-in for the dynamometer controller that 001 Dynamometer.ZENRANIA talks to on a serial port
// (here the device end of a pty pair). It takes commands of the form content, byte-sum checksum,
// end byte (0x0D for IGBT, 0x43 for BNTD), records each with whether checksum and end byte were
// right, and sends its temperature every 100 ms as a line of sign and five digits in hundredths of a
// degree followed by CR LF (e.g. "+02530" for 25.30).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    public class ZenraniaController : IDisposable
    {
        public double Temperature = 25.3;
        /// <summary>end byte of a command: 0x0D (IGBT) or 0x43 (BNTD)</summary>
        public byte EndByte = 0x43;
        /// <summary>commands received (without checksum and end byte), and whether both were right</summary>
        public readonly List<KeyValuePair<byte[], bool>> Commands = new List<KeyValuePair<byte[], bool>>();
        private readonly FileStream port;
        private volatile bool running = true;

        public ZenraniaController(PtyPair pty)
        {
            port = pty.OpenDevice();
            new Thread(Read) { IsBackground = true }.Start();
            new Thread(Stream) { IsBackground = true }.Start();
        }

        public static string Line(double temperature)
        {
            int v = (int)Math.Round(temperature * 100);
            return (v < 0 ? "-" : "+") + Math.Abs(v).ToString("00000") + "\r\n";
        }

        private void Stream()
        {
            while (running)
            {
                byte[] line = Encoding.ASCII.GetBytes(Line(Temperature));
                try { port.Write(line, 0, line.Length); port.Flush(); }
                catch (Exception) { return; }
                Thread.Sleep(100);
            }
        }

        private void Read()
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[256];
            while (running)
            {
                int n;
                try { n = port.Read(buffer, 0, buffer.Length); }
                catch (Exception) { return; }
                if (n <= 0) return;
                for (int i = 0; i < n; i++)
                {
                    pending.Add(buffer[i]);
                    if (buffer[i] != EndByte || pending.Count < 2) continue;
                    byte[] content = pending.GetRange(0, pending.Count - 2).ToArray();
                    int sum = 0;
                    foreach (byte b in content) sum += b;
                    bool ok = (byte)(sum % 256) == pending[pending.Count - 2];
                    lock (Commands) Commands.Add(new KeyValuePair<byte[], bool>(content, ok));
                    pending.Clear();
                }
            }
        }

        public void Dispose()
        {
            running = false;
            try { port.Dispose(); }
            catch (Exception) { }
        }
    }
}
