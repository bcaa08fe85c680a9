// Stand-in for the 龙游联网 platform, the HTTP server that MiraVio.LanvoRaControl2018 posts to:
// multipart/form-data with the fields jkuser, jkpasswd and jsondata {jkid, requestTime, body[]}, queries
// (R..) to the query address and writes (W..) to the write address. It records each request and
// answers {jkid, reponseTime, code, message, body} as the client parses it: code "1" on success, "0"
// with the reason when the account, the address, the station (on rows that carry one) or the data the
// interface needs is wrong.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Platforms
{
    public class LyCall
    {
        public string Path;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string Jkid;
        public JArray Body = new JArray();
    }

    public class LyPlatform : IDisposable
    {
        public readonly PlatformServer Server;
        public readonly List<LyCall> Calls = new List<LyCall>();
        private readonly string user, password, stationId;
        private readonly List<JObject> vehicles = new List<JObject>();

        public LyPlatform(string user, string password, string stationId)
        {
            this.user = user;
            this.password = password;
            this.stationId = stationId;
            Server = new PlatformServer(Answer, "application/json; charset=utf-8");
        }

        public string QueryUrl
        {
            get { return Server.Url + "query"; }
        }

        public string WriteUrl
        {
            get { return Server.Url + "write"; }
        }

        private string Answer(PlatformRequest request)
        {
            LyCall call = new LyCall { Path = request.Path };
            string boundary = Regex.Match(request.ContentType ?? "", "boundary=(.+)$").Groups[1].Value;
            if (boundary != "")
            {
                foreach (string part in request.Body.Split(new[] { "--" + boundary }, StringSplitOptions.None))
                {
                    Match m = Regex.Match(part, "^\r\nContent-Disposition: form-data; name=\"([^\"]+)\"[^\r]*\r\n(?:[^\r]+\r\n)*\r\n(.*)\r\n$", RegexOptions.Singleline);
                    if (m.Success)
                        call.Fields[m.Groups[1].Value] = m.Groups[2].Value;
                }
            }
            JObject reply;
            lock (Calls)
            {
                reply = Reply(call);
                Calls.Add(call);
            }
            return reply.ToString();
        }

        private JObject Reply(LyCall call)
        {
            string value;
            if (!call.Fields.TryGetValue("jkuser", out value) || value != user || !call.Fields.TryGetValue("jkpasswd", out value) || value != password)
                return Ack(call, "0", "接口账号或密码错误", null);
            try
            {
                JObject json = JObject.Parse(call.Fields["jsondata"]);
                call.Jkid = (string)json["jkid"];
                call.Body = (JArray)json["body"];
                if (!Regex.IsMatch((string)json["requestTime"] ?? "", "^\\d{14}$"))
                    return Ack(call, "0", "请求时间格式错误", null);
            }
            catch (Exception ex)
            {
                return Ack(call, "0", "jsondata解析失败：" + ex.Message, null);
            }
            if (call.Jkid == null || !call.Path.EndsWith(call.Jkid.StartsWith("R") ? "/query" : "/write"))
                return Ack(call, "0", "接口ID(" + call.Jkid + ")与访问地址不符", null);
            if (call.Body == null || call.Body.Count == 0)
                return Ack(call, "0", "请求数据为空", null);
            foreach (JObject row in call.Body)
            {
                string station = (string)(row["inspstationcode"] ?? row["stationcode"]);
                if (station != null && station != stationId)
                    return Ack(call, "0", "检测站编号(" + station + ")不存在", null);
                if (call.Jkid == "W60" && (string.IsNullOrEmpty((string)row["typecode"]) || string.IsNullOrEmpty((string)row["result"])))
                    return Ack(call, "0", "设备检查信息缺少检查类型或结果", null);
            }
            if (call.Jkid == "R10")
                return Ack(call, "1", "查询成功", new JArray(new JObject(new JProperty("hbservertime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")))));
            if (call.Jkid.StartsWith("R"))
            {
                JObject query = (JObject)call.Body[0];
                string[] keys = { "inspseq", "plateno", "vin" };
                JArray found = new JArray(vehicles.Where(v => keys.All(k => string.IsNullOrEmpty((string)query[k]) || (string)query[k] == (string)v[k])));
                return found.Count == 0 ? Ack(call, "0", "未查询到数据", null) : Ack(call, "1", "查询成功", found);
            }
            if (call.Jkid == "W01")
                vehicles.AddRange(call.Body.Cast<JObject>());
            return Ack(call, "1", "上传成功，" + call.Body.Count + "条", null);
        }

        private static JObject Ack(LyCall call, string code, string message, JArray body)
        {
            return new JObject(new JProperty("jkid", call.Jkid ?? ""), new JProperty("reponseTime", DateTime.Now.ToString("yyyyMMddHHmmss")),
                new JProperty("code", code), new JProperty("message", message), new JProperty("body", body ?? new JArray()));
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
