// Stand-in for the JBT OBD tester as 008 OBDInter.JBTinter talks to it over UDP on 127.0.0.1. It takes
// the vehicle (0x07, 4-byte big-endian length, UTF-16 JSON [{"plateNum","vehicleType"}], byte-sum
// checksum) and live-data requests (03 00 06 FF xx cs; xx is the fuel byte of the data asked for),
// records every datagram with its checksum check, and answers a live-data request to its sender with
// a multi-stream frame 0x06 (4-byte length, fuel byte, records id n ASCII-value, checksum).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Stubs.Devices
{
    public class JbtUdpTester : IDisposable
    {
        public ObdVehicle Vehicle = new ObdVehicle();
        public readonly int Port;
        /// <summary>datagrams received: the bytes, and whether the checksum was right</summary>
        public readonly List<KeyValuePair<byte[], bool>> Received = new List<KeyValuePair<byte[], bool>>();
        public string PlateNum = "";
        public string VehicleType = "";
        /// <summary>number of live-data frames sent</summary>
        public int Answered = 0;
        private readonly UdpClient udp;

        public JbtUdpTester()
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] d;
                try { d = udp.Receive(ref remote); }
                catch (Exception) { return; }
                bool ok = JbtTester.ChecksumOk(d);
                lock (Received) Received.Add(new KeyValuePair<byte[], bool>(d, ok));
                if (!ok) continue;
                if (d[0] == 0x07 && d.Length > 6)
                {
                    int len = (d[1] << 24) | (d[2] << 16) | (d[3] << 8) | d[4];
                    if (len != d.Length) continue;
                    JArray list = JArray.Parse(Encoding.Unicode.GetString(d, 5, d.Length - 6));
                    PlateNum = (string)list[0]["plateNum"];
                    VehicleType = (string)list[0]["vehicleType"];
                }
                else if (d[0] == 0x03 && d.Length == 6 && d[3] == 0xFF)
                {
                    byte[] payload = JbtTester.LivePayload(Vehicle, d[4]);
                    int len = payload.Length + 6;
                    List<byte> frame = new List<byte> { 0x06, (byte)(len >> 24), (byte)(len >> 16), (byte)(len >> 8), (byte)len };
                    frame.AddRange(payload);
                    byte cs = 0;
                    foreach (byte b in frame) cs += b;
                    frame.Add(cs);
                    udp.Send(frame.ToArray(), frame.Count, remote);
                    Answered++;
                }
            }
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
