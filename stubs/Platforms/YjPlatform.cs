// Stand-in for the 云景联网 platform: a TCP server on 127.0.0.1 taking the client's GB2312 frames
// (type code, station, line, time, GUID, "@@@", JSON body, "tek", two-digit XOR checksum, "####";
// registration "LJZC" + time + "@@@" + line id). It records each frame, checks the checksum and what
// the body must carry, and answers with a frame type+time+GUID+"@@@"+answer+"tek"+checksum+"####"
// whose answer the client parses:
// "1,message" or "0,reason"; HJ02 and HJ03 a JSON array; HJ26 "1,time".
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs.Platforms
{
    public class YjFrame
    {
        public string Type;
        public string Body;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string Answer;
    }

    public class YjPlatform : IDisposable
    {
        private static readonly Encoding gb2312 = Encoding.GetEncoding("gb2312");
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly int Port;
        public readonly List<YjFrame> Frames = new List<YjFrame>();
        /// <summary>
        /// 平台人员（HJ02应答）
        /// </summary>
        public readonly List<string> Staff = new List<string>();
        /// <summary>
        /// 平台待检车辆，每项为一个JSON对象（HJ03应答）
        /// </summary>
        public readonly List<string> Vehicles = new List<string>();

        public YjPlatform()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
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
            List<byte> received = new List<byte>();
            byte[] buffer = new byte[8192];
            using (NetworkStream stream = client.GetStream())
            {
                while (true)
                {
                    int n;
                    try { n = stream.Read(buffer, 0, buffer.Length); }
                    catch (Exception) { n = 0; }
                    if (n <= 0)
                        break;
                    for (int i = 0; i < n; i++)
                        received.Add(buffer[i]);
                    string text = gb2312.GetString(received.ToArray());
                    int end;
                    while ((end = text.IndexOf("####", StringComparison.Ordinal)) >= 0)
                    {
                        string frame = text.Substring(0, end);
                        received.RemoveRange(0, gb2312.GetByteCount(text.Substring(0, end + 4)));
                        text = gb2312.GetString(received.ToArray());
                        byte[] reply = gb2312.GetBytes(Handle(frame));
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
            client.Close();
        }

        private static string Checksum(string text)
        {
            byte check = 0;
            foreach (byte b in gb2312.GetBytes(text))
                check ^= b;
            return check.ToString("x2");
        }

        private string Handle(string frame)
        {
            YjFrame record = new YjFrame();
            record.Type = frame.Length >= 4 ? frame.Substring(0, 4) : frame;
            int at = frame.LastIndexOf("@@@", StringComparison.Ordinal);
            int tek = frame.LastIndexOf("tek", StringComparison.Ordinal);
            string answer;
            if (at < 0 || tek < at + 3 || frame.Length != tek + 5)
                answer = "0,报文格式错误";
            else if (Checksum(frame.Substring(0, tek + 3)) != frame.Substring(tek + 3))
                answer = "0,校验码错误";
            else
            {
                record.Body = frame.Substring(at + 3, tek - at - 3);
                foreach (Match m in Regex.Matches(record.Body, "\"(\\w+)\":(?:\"((?:[^\"\\\\]|\\\\.)*)\"|([^,}]*))"))
                    record.Fields[m.Groups[1].Value] = m.Groups[2].Success ? Regex.Unescape(m.Groups[2].Value) : m.Groups[3].Value;
                answer = Answer(record);
            }
            record.Answer = answer;
            lock (Frames) Frames.Add(record);
            string head = record.Type + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Guid.NewGuid().ToString("N") + "@@@" + answer + "tek";
            return head + Checksum(head) + "####";
        }

        /// <summary>
        /// 注册须带检测线编号；JSON报文须带检测站编号，所带的检验员、检测编号不得为空
        /// </summary>
        private string Answer(YjFrame frame)
        {
            if (frame.Type == "LJZC")
                return frame.Body == "" ? "0,缺少检测线编号" : "1,注册成功";
            if (frame.Type == "HJ02")
            {
                List<string> persons = new List<string>();
                foreach (string name in Staff)
                    persons.Add("{\"Name\":\"" + name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}");
                return "[" + string.Join(",", persons) + "]";
            }
            if (frame.Type == "HJ26")
                return "1," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string value;
            if (!frame.Fields.TryGetValue("StationCode", out value) || value == "")
                return "0,缺少StationCode";
            foreach (string key in new[] { "Checker", "CheckPerson", "InspectionNum" })
                if (frame.Fields.TryGetValue(key, out value) && value == "")
                    return "0,缺少" + key;
            if (frame.Type == "HJ03")
                return "[" + string.Join(",", Vehicles) + "]";
            return "1,上传成功";
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
