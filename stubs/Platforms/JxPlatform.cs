// Stand-in for the 江西上饶联网 platform's infoUpload web service (SOAP 1.1 over HTTP, document/literal),
// the server that JxWebClient.JxWebControl2018 talks to through its infoUpload proxy. It takes each
// operation, records it, and answers with the root/head{success,error,rownum}/vehispara text the
// client reads: staff and vehicles it was sent can be queried back, uploads are counted in rownum, and
// a request without a known station/line, the authorisation code or readable data gets an error head.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.Platforms
{
    public class JxCall
    {
        public string Operation;
        public Dictionary<string, string> Args = new Dictionary<string, string>();
        public List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();
    }

    public class JxPlatform : IDisposable
    {
        public readonly PlatformServer Server;
        public readonly List<JxCall> Calls = new List<JxCall>();
        private readonly string stationId, lineId, authCode;
        private readonly List<Dictionary<string, string>> staff = new List<Dictionary<string, string>>();
        private readonly List<Dictionary<string, string>> vehicles = new List<Dictionary<string, string>>();

        /// <summary>
        /// A platform that knows one station (tsNo) with one line (testLineNo) and one authorisation code.
        /// </summary>
        public JxPlatform(string stationId, string lineId, string authCode)
        {
            this.stationId = stationId;
            this.lineId = lineId;
            this.authCode = authCode;
            Server = new PlatformServer(Answer, "text/xml; charset=utf-8");
        }

        public string Url
        {
            get { return Server.Url + "ws/infoUpload"; }
        }

        private string Answer(PlatformRequest request)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(request.Body);
            XmlElement op = (XmlElement)envelope.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            JxCall call = new JxCall { Operation = op.LocalName };
            foreach (XmlElement arg in op.ChildNodes.OfType<XmlElement>())
                call.Args[arg.LocalName] = arg.InnerText;
            string reply;
            lock (Calls)
            {
                reply = Reply(call);
                Calls.Add(call);
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + new XElement(XName.Get(op.LocalName + "Response", op.NamespaceURI), new XElement("return", reply)).ToString(SaveOptions.DisableFormatting)
                + "</soap:Body></soap:Envelope>";
        }

        private static string Arg(JxCall call, string name)
        {
            string value;
            return call.Args.TryGetValue(name, out value) ? value : "";
        }

        private string Reply(JxCall call)
        {
            if (Arg(call, "authCode") == "" || Arg(call, "authCode") != authCode)
                return Head(false, "授权码错误", null);
            if (call.Args.ContainsKey("tsNo") && call.Args["tsNo"] != stationId)
                return Head(false, "检测站编号(" + call.Args["tsNo"] + ")不存在", null);
            if (call.Args.ContainsKey("testLineNo") && call.Args["testLineNo"] != lineId)
                return Head(false, "检测线编号(" + call.Args["testLineNo"] + ")不存在", null);
            if (call.Args.ContainsKey("body"))
            {
                try
                {
                    foreach (XElement row in XDocument.Parse(call.Args["body"]).Root.Elements("vehispara"))
                        call.Rows.Add(row.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value));
                }
                catch (Exception ex)
                {
                    return Head(false, "上报数据不是有效的XML：" + ex.Message, null);
                }
                if (call.Rows.Count == 0 || call.Rows.Any(r => r.Count == 0))
                    return Head(false, "上报数据为空", null);
                foreach (Dictionary<string, string> row in call.Rows)
                {
                    if (row.ContainsKey("tsNo") && row["tsNo"] != stationId || row.ContainsKey("testLineNo") && row["testLineNo"] != lineId)
                        return Head(false, "上报数据中的检测站/检测线编号与接口参数不符", null);
                }
            }
            switch (call.Operation)
            {
                case "SyncServerTime":
                    return Head(true, "", new[] { new Dictionary<string, string> { { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } } });
                case "DownloadLineInfo":
                    return Head(true, "", new[] { new Dictionary<string, string> { { "tsNo", stationId }, { "testLineNo", lineId } } });
                case "QueryStaffNoListData":
                    return Head(true, "", staff);
                case "QueryWaitVehicleListData":
                    return Head(true, "", vehicles.Where(v => (Arg(call, "license") == "" || v.ContainsKey("license") && v["license"] == Arg(call, "license"))
                        && (Arg(call, "vin") == "" || v.ContainsKey("vin") && v["vin"] == Arg(call, "vin"))).ToList());
                case "UploadStaffInfo":
                    staff.AddRange(call.Rows);
                    break;
                case "UpLoadVehicleData":
                    vehicles.AddRange(call.Rows);
                    break;
                case "UploadInspectionSignal":
                    if (Arg(call, "serialNo") == "" || Arg(call, "time") == "" || Arg(call, "signalType") != "start" && Arg(call, "signalType") != "end")
                        return Head(false, "检验流水号、时间或信号类型不正确", null);
                    return Head(true, "", new[] { new Dictionary<string, string> { { "serialNo", Arg(call, "serialNo") } } });
                case "UploadFileData":
                    foreach (string key in new[] { "serialNo", "fileName", "fileContent" })
                    {
                        if (!call.Rows[0].ContainsKey(key) || call.Rows[0][key] == "")
                            return Head(false, "缺少" + key, null);
                    }
                    break;
                default:
                    if (!call.Operation.StartsWith("Upload", StringComparison.OrdinalIgnoreCase))
                        return Head(false, "不支持的接口：" + call.Operation, null);
                    break;
            }
            return Head(true, "", null, call.Rows.Count);
        }

        private static string Head(bool success, string error, IList<Dictionary<string, string>> rows, int rownum = -1)
        {
            XElement root = new XElement("root", new XElement("head",
                new XElement("success", success ? "true" : "false"),
                new XElement("error", error),
                new XElement("rownum", rownum >= 0 ? rownum : rows == null ? 0 : rows.Count)));
            if (rows != null)
            {
                foreach (Dictionary<string, string> row in rows)
                    root.Add(new XElement("vehispara", row.Select(kv => new XElement(kv.Key, kv.Value))));
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + root.ToString(SaveOptions.DisableFormatting);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
