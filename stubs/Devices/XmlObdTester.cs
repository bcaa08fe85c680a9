// Stand-in for the OBD tester that takes XML requests over TCP (the device of OBD_tc and OBD_nh, and the
// device behind the vendor libraries TC/OBDDiagnosis.dll and LR/OBDDiagnosis.dll, whose stand-ins in
// stubs/native forward the same frames to it). Frame: "ZDEPS" + six-digit total length in UTF-8
// bytes + <request><cmd>..</cmd>[<data>..</data>]</request> + "#"; the answer has the same framing
// around <response><code/><msg/><cmd/>[<data>..</data>]</response>. It reads the vehicle from Vehicle,
// records every request, answers StartTest when the vehicle's data are ready, and does not answer
// StopTest (the adapters never read a reply to it).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs.Devices
{
    public class XmlObdTester : IDisposable
    {
        public ObdVehicle Vehicle = new ObdVehicle();
        public readonly int Port;
        /// <summary>every request as cmd and its XML</summary>
        public readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();
        /// <summary>why a connection was dropped (a frame it could not take)</summary>
        public readonly List<string> Errors = new List<string>();
        private readonly TcpListener listener;

        public XmlObdTester(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public List<string> Commands()
        {
            List<string> cmds = new List<string>();
            lock (Requests) foreach (KeyValuePair<string, string> r in Requests) cmds.Add(r.Key);
            return cmds;
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            try
            {
                while (true)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0) break;
                    for (int i = 0; i < n; i++) pending.Add(buffer[i]);
                    string frame;
                    while ((frame = TakeFrame(pending)) != null)
                    {
                        string reply = Answer(frame);
                        if (reply == null) continue;
                        byte[] bytes = Encoding.UTF8.GetBytes(Frame(reply));
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception ex) { lock (Errors) Errors.Add(ex.Message); }
            client.Close();
        }

        /// <summary>
        /// Takes one whole "ZDEPS…#" frame off the front of pending and returns its XML, or null
        /// while the frame is not complete.
        /// </summary>
        public static string TakeFrame(List<byte> pending)
        {
            if (pending.Count < 12) return null;
            string head = Encoding.ASCII.GetString(pending.GetRange(0, 11).ToArray());
            int len;
            if (!head.StartsWith("ZDEPS") || !int.TryParse(head.Substring(5), out len) || len < 12)
                throw new InvalidOperationException("not a ZDEPS frame: " + head);
            if (pending.Count < len) return null;
            if (pending[len - 1] != (byte)'#')
                throw new InvalidOperationException("frame does not end in #");
            string xml = Encoding.UTF8.GetString(pending.GetRange(11, len - 12).ToArray());
            pending.RemoveRange(0, len);
            return xml;
        }

        public static string Frame(string xml)
        {
            return "ZDEPS" + (Encoding.UTF8.GetByteCount(xml) + 12).ToString("000000") + xml + "#";
        }

        /// <summary>
        /// The answer (XML) to one request, or null for a request that gets no answer.
        /// </summary>
        public string Answer(string requestXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(requestXml);
            XmlNode cmdNode = doc.SelectSingleNode("/request/cmd");
            string cmd = cmdNode == null ? "" : cmdNode.InnerText;
            lock (Requests) Requests.Add(new KeyValuePair<string, string>(cmd, requestXml));
            ObdVehicle v = Vehicle;
            List<KeyValuePair<string, string>> data = new List<KeyValuePair<string, string>>();
            Action<string, object> add = (k, val) => data.Add(new KeyValuePair<string, string>(k, Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture)));
            switch (cmd)
            {
                case "GetVCIState":
                    add("FuelType", v.Diesel ? 1 : 0);
                    break;
                case "StartTest":
                    if (doc.SelectSingleNode("/request/data/FuelType") == null)
                        return Response(cmd, "1", "缺少FuelType", null);
                    Thread.Sleep(100);
                    add("VIN", v.VIN);
                    add("FuelType", v.Diesel ? 1 : 0);
                    break;
                case "StopTest":
                    return null;
                case "OBD_FuelType0":
                case "OBD_FuelType1":
                    break;
                case "GetSoftwareVersion":
                    add("SoftwareVersion", "OBDSIM 1.0");
                    break;
                case "GetECUInfo":
                case "GetCarInfo":
                    add("VIN", v.VIN);
                    add("OBDType", v.OBDType);
                    add("ODO", v.ODO);
                    add("EngineCALID", v.EngineCALID);
                    add("EngineCVN", v.EngineCVN);
                    add("PostProcessingCALID", v.PostCALID);
                    add("PostProcessingCVN", v.PostCVN);
                    break;
                case "GetOBDInfo":
                    add("EGCALID", v.EngineCALID);
                    add("EGCVN", v.EngineCVN);
                    add("EngineCALID", v.EngineCALID);
                    add("EngineCVN", v.EngineCVN);
                    add("Post_ProcCALID", v.PostCALID);
                    add("Post_ProcCVN", v.PostCVN);
                    add("OtherCALID", "");
                    add("OtherCVN", "");
                    break;
                case "GetOBDType":
                    add("Tpye", v.OBDType);
                    break;
                case "GetFreezeData":
                    // OBD_nh takes the VIN from this answer
                    add("FreezeData", v.VIN);
                    break;
                case "GetDTCMileage":
                    add("Mileage", v.MilDistance);
                    break;
                case "GetMileage":
                    add("Mileage", v.ODO);
                    break;
                case "GetLampState":
                    add("LampState", v.MilOn ? 1 : 0);
                    break;
                case "GetDTCInfo":
                case "GetDTC":
                    add("Current", v.Dtcs.Count);
                    add("Count", v.Dtcs.Count);
                    add("Mileage", v.MilDistance);
                    for (int i = 0; i < v.Dtcs.Count; i++)
                    {
                        foreach (string p in new[] { "CDTC", "CurDTC", "DTC" }) add(p + (i + 1), v.Dtcs[i][0]);
                        foreach (string p in new[] { "CDetail", "CurDetail", "Detail" }) add(p + (i + 1), v.Dtcs[i][1]);
                    }
                    break;
                case "GetSystemCheckState":
                    foreach (string m in v.Diesel ? new[] { "SCR", "POC", "DOC", "DPF", "EGR" } : new[] { "CC", "OS", "OSH", "EGR" })
                        add(m, v.Readiness(m));
                    break;
                case "GetIUPR":
                    add("OMCEC", v.OMCEC);
                    string[] pairs = v.Diesel
                        ? new[] { "NMHCC", "NMHCEC", "NOXCC", "NOXCEC", "NOXAC", "NOXAEC", "PMC", "PMEC", "WSC", "WSEC", "EGRC", "EGREC", "PPC", "PPEC" }
                        : new[] { "CMCCB1", "CMCECB1", "CMCCB2", "CMCECB2", "O2SMCCB1", "O2SMCECB1", "O2SMCCB2", "O2SMCECB2", "EVAPC", "EVAPEC", "EGRC", "EGREC", "GPFC1", "GPFEC1", "GPFC2", "GPFEC2", "AMCCC", "AMCEC" };
                    for (int i = 0; i < pairs.Length; i += 2)
                    {
                        add(pairs[i], v.IuprCompletions);
                        add(pairs[i + 1], v.IuprConditions);
                    }
                    break;
                case "GetRTData":
                    foreach (KeyValuePair<string, double> kv in v.NextLive()) add(kv.Key, kv.Value);
                    break;
                case "GetAllData":
                    add("VIN", v.VIN);
                    break;
                default:
                    return Response(cmd, "1", "不支持的命令", null);
            }
            return Response(cmd, "0", "成功", data);
        }

        private static string Response(string cmd, string code, string msg, List<KeyValuePair<string, string>> data)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response>");
            sb.Append("<code>").Append(code).Append("</code><msg>").Append(SecurityElement.Escape(msg)).Append("</msg><cmd>").Append(SecurityElement.Escape(cmd)).Append("</cmd>");
            if (data != null && data.Count > 0)
            {
                sb.Append("<data>");
                foreach (KeyValuePair<string, string> kv in data)
                    sb.Append('<').Append(kv.Key).Append('>').Append(SecurityElement.Escape(kv.Value)).Append("</").Append(kv.Key).Append('>');
                sb.Append("</data>");
            }
            sb.Append("</response>");
            return sb.ToString();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
