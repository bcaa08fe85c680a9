// Stand-in for the JBT OBD tester that connects as a TCP client to the station's ZaldetorTcpTwoServer
// (OBD_zaldetor, port 60100). Frames both ways: type(1) lenH lenL payload cs, len = whole frame, cs =
// byte sum of all earlier bytes. It asks for the vehicle (0x08) when it connects, takes the vehicle
// (0x07, UTF-8 JSON [{"plateNum","vehicleType"}]), tests it and sends the result (0x09 JSON),
// answers a live-data request (0x03 FF02 petrol / FF01 diesel) with a multi-stream frame (0x06: fuel
// byte, then records id n ASCII-value, one separator byte between records), and records every frame
// it gets, with whether its checksum was right.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Stubs.Devices
{
    public class JbtTester : IDisposable
    {
        public ObdVehicle Vehicle = new ObdVehicle();
        /// <summary>frames received: the bytes, and whether the checksum was right</summary>
        public readonly List<KeyValuePair<byte[], bool>> Received = new List<KeyValuePair<byte[], bool>>();
        public string PlateNum = "";
        public string VehicleType = "";
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();

        public JbtTester(string host, int port)
        {
            client = new TcpClient(host, port);
            stream = client.GetStream();
            new Thread(Read) { IsBackground = true }.Start();
            Send(Encode(0x08, new byte[0]));
        }

        public static byte[] Encode(byte type, byte[] payload)
        {
            int len = payload.Length + 4;
            byte[] frame = new byte[len];
            frame[0] = type;
            frame[1] = (byte)(len >> 8);
            frame[2] = (byte)len;
            Array.Copy(payload, 0, frame, 3, payload.Length);
            byte cs = 0;
            for (int i = 0; i < len - 1; i++) cs += frame[i];
            frame[len - 1] = cs;
            return frame;
        }

        public static bool ChecksumOk(byte[] frame)
        {
            byte cs = 0;
            for (int i = 0; i < frame.Length - 1; i++) cs += frame[i];
            return frame.Length >= 4 && cs == frame[frame.Length - 1];
        }

        private void Send(byte[] frame)
        {
            lock (sendLock) stream.Write(frame, 0, frame.Length);
        }

        private void Read()
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            try
            {
                while (true)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0) return;
                    for (int i = 0; i < n; i++) pending.Add(buffer[i]);
                    while (pending.Count >= 3)
                    {
                        int len = pending[1] * 256 + pending[2];
                        if (len < 4 || pending.Count < len) break;
                        byte[] frame = pending.GetRange(0, len).ToArray();
                        pending.RemoveRange(0, len);
                        bool ok = ChecksumOk(frame);
                        lock (Received) Received.Add(new KeyValuePair<byte[], bool>(frame, ok));
                        if (ok) Handle(frame);
                    }
                }
            }
            catch (Exception) { }
        }

        private void Handle(byte[] frame)
        {
            switch (frame[0])
            {
                case 0x07:
                    JArray list = JArray.Parse(Encoding.UTF8.GetString(frame, 3, frame.Length - 4));
                    PlateNum = (string)list[0]["plateNum"];
                    VehicleType = (string)list[0]["vehicleType"];
                    new Thread(SendResult) { IsBackground = true }.Start();
                    break;
                case 0x03:
                    if (frame.Length == 6 && frame[3] == 0xFF)
                        Send(LiveData(frame[4]));
                    else
                        Send(Encode(0x04, new byte[] { frame[0] }));
                    break;
            }
        }

        /// <summary>
        /// A multi-stream frame of the vehicle's next sample; fuel 02 = petrol, 01 = diesel.
        /// </summary>
        private byte[] LiveData(byte fuel)
        {
            return Encode(0x06, LivePayload(Vehicle, fuel));
        }

        /// <summary>
        /// fuel byte, then records id n ASCII-value with one separator byte between records
        /// </summary>
        public static byte[] LivePayload(ObdVehicle vehicle, byte fuel)
        {
            Dictionary<string, double> d = vehicle.NextLive();
            string[] names = fuel == 0x02
                ? new[] { "SolarTermDoorPosition", "CalculationLoad", "AirCoefficient", "AirCoefficient", "Velocity", "EngineRev", "MAF", "MAP", null, "CoolantTemp" }
                : new[] { "ThrottlePosition", "Velocity", "EngineOutputPower", "EngineRev", "MAF", "ChargeAirPressure", "FuelConsumption", "NOXConcentration", "UreaInjectionVolume", "EGT", "DPFDifferentialPressure", "EGRPosition", "FuelDeliveryPressure", "CoolantTemp" };
            List<byte> payload = new List<byte> { fuel };
            for (int id = 0; id < names.Length; id++)
            {
                if (names[id] == null) continue;
                if (payload.Count > 1) payload.Add(0x00);
                byte[] text = Encoding.ASCII.GetBytes(d[names[id]].ToString(System.Globalization.CultureInfo.InvariantCulture));
                payload.Add((byte)id);
                payload.Add((byte)text.Length);
                payload.AddRange(text);
            }
            return payload.ToArray();
        }

        private void SendResult()
        {
            Thread.Sleep(200);
            ObdVehicle v = Vehicle;
            bool pass = !v.MilOn && v.Dtcs.Count == 0;
            List<string> codes = new List<string>();
            foreach (string[] dtc in v.Dtcs) codes.Add(dtc[0]);
            JObject r = new JObject();
            r["vin"] = v.VIN; r["obdxh"] = v.OBDType; r["ljxslc"] = v.ODO.ToString();
            r["fdjcalid"] = v.EngineCALID; r["fdjcalcvn"] = v.EngineCVN; r["hcccalid"] = v.PostCALID; r["hcccvn"] = v.PostCVN;
            r["qtcalid"] = ""; r["qtcvn"] = "";
            r["obdxtgzzsq"] = v.MilOn ? "不合格" : "合格"; r["txjg"] = "通讯成功"; r["txyy"] = "";
            r["obdxtgzzsqbj"] = v.MilOn ? "是" : "否"; r["gzdm"] = string.Join(";", codes);
            List<string> incomplete = new List<string>();
            Dictionary<string, string> names = new Dictionary<string, string> { { "CC", "催化器" }, { "OS", "氧传感器" }, { "OSH", "氧传感器加热器" }, { "EGR", v.Diesel ? "废气再循环(EGR)" : "废气再循环(EGR)/可变气门" }, { "SCR", "SCR" }, { "POC", "POC" }, { "DOC", "DOC" }, { "DPF", "DPF" } };
            foreach (string m in v.Incomplete) incomplete.Add(names[m]);
            r["jxwwcxm"] = string.Join(";", incomplete);
            r["milxslc"] = v.MilDistance.ToString();
            string rate = v.IuprConditions == 0 ? "0" : ((double)v.IuprCompletions / v.IuprConditions).ToString("0.00");
            foreach (string m in new[] { "chq1", "chq2", "qycq1", "qycq2", "evap", "egrvvt", "gpf1", "gpf2", "eckqpsxt", "nmhc", "nox", "noxxf", "pm", "fq", "zyyl" })
            {
                r[m + "wccs"] = v.IuprCompletions.ToString();
                r[m + "fhcs"] = v.IuprConditions.ToString();
                r[m + "iupr"] = rate;
            }
            r["jcjg"] = pass ? "合格" : "不合格";
            r["jcry"] = "JBT";
            Send(Encode(0x09, Encoding.UTF8.GetBytes(r.ToString(Newtonsoft.Json.Formatting.None))));
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}
