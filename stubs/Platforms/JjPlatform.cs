// Stand-in for the 九江联网 platform's DataInterface web service (SOAP 1.1 over HTTP, document/literal,
// namespace http://tempuri.org/), the server that JjWebClient.JJWebClient talks to through its
// DataInterface proxy. It takes each Common(methodName, jsonParam, ResultData, SourceData,
// SourceDataMS, OBDSourceData, userName, passWord) call, records it, and answers in CommonResult with
// the JSON {Success,Message,Data} the client reads. A begin opens a record (test: line + plate,
// self-check: line + item) that the matching end closes; a call with wrong credentials, an unknown
// method, a missing jsonParam key, data that is not the expected XML/JSON, or an end without its begin
// gets Success false with the reason in Message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Platforms
{
    public class JjCall
    {
        public string MethodName, JsonParam, ResultData, SourceData, SourceDataMS, OBDSourceData, UserName, PassWord;
        public bool Success;
        public string Message;
    }

    public class JjPlatform : IDisposable
    {
        private const string Tempuri = "http://tempuri.org/";

        public readonly PlatformServer Server;
        public readonly List<JjCall> Calls = new List<JjCall>();
        private readonly string userName, passWord;
        private readonly HashSet<string> openRecords = new HashSet<string>();
        private int recordNo = 0;

        private static readonly Dictionary<string, string[]> requiredKeys = new Dictionary<string, string[]>
        {
            { "BeginRecord", new[] { "LineNo", "License", "LicenseType", "LicenseCode", "TestType", "VIN" } },
            { "EndRecordAndUpload", new[] { "LineNo", "License", "LicenseType", "LicenseCode", "VIN", "TestMethod", "TestType",
                "TestTimes", "TestPerson", "TsBeginTime", "TsEndTime", "Judge", "DrivePerson", "ResponseTime" } },
            { "UploadOBD", new[] { "LineNo", "License", "LicenseType", "LicenseCode", "Type", "TestTimes", "TestPerson",
                "TsBeginTime", "TsEndTime", "VIN" } },
            { "BeginSelfTestRecord", new[] { "LineNo", "TestType" } },
            { "EndSelfTestRecordAndUpload", new[] { "LineNo", "TestType", "Judge" } },
        };

        /// <summary>
        /// A platform that accepts one interface account.
        /// </summary>
        public JjPlatform(string userName, string passWord)
        {
            this.userName = userName;
            this.passWord = passWord;
            Server = new PlatformServer(Answer, "text/xml; charset=utf-8");
        }

        public string Url
        {
            get { return Server.Url + "Interface/DataInterface.asmx"; }
        }

        private string Answer(PlatformRequest request)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(request.Body);
            XmlElement op = (XmlElement)envelope.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            if (op.LocalName != "Common" || op.NamespaceURI != Tempuri)
                return Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>不支持的操作：" + op.LocalName + "</faultstring></soap:Fault>");
            Func<string, string> arg = name => op.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).Select(e => e.InnerText).FirstOrDefault();
            JjCall call = new JjCall
            {
                MethodName = arg("methodName"), JsonParam = arg("jsonParam"), ResultData = arg("ResultData"),
                SourceData = arg("SourceData"), SourceDataMS = arg("SourceDataMS"), OBDSourceData = arg("OBDSourceData"),
                UserName = arg("userName"), PassWord = arg("passWord")
            };
            string data = "";
            lock (Calls)
            {
                call.Message = Check(call, ref data);
                call.Success = call.Message == "";
                if (call.Success)
                    call.Message = "操作成功";
                Calls.Add(call);
            }
            string json = JsonConvert.SerializeObject(new { Success = call.Success, Message = call.Message, Data = data });
            return Envelope(new XElement(XName.Get("CommonResponse", Tempuri), new XElement(XName.Get("CommonResult", Tempuri), json))
                .ToString(SaveOptions.DisableFormatting));
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// Returns "" when the call is accepted, else the reason; data gets the record number.
        /// </summary>
        private string Check(JjCall call, ref string data)
        {
            if (call.UserName != userName || call.PassWord != passWord)
                return "用户名或密码错误";
            string[] keys;
            if (call.MethodName == null || !requiredKeys.TryGetValue(call.MethodName, out keys))
                return "不支持的方法：" + call.MethodName;
            JObject head;
            try
            {
                JArray list = JArray.Parse(call.JsonParam);
                if (list.Count != 1)
                    return "jsonParam应为只含一条记录的数组";
                head = (JObject)list[0];
            }
            catch (Exception)
            {
                return "jsonParam不是JSON数组";
            }
            foreach (string key in keys)
                if (head[key] == null || head[key].Type == JTokenType.Null || head[key].ToString() == "")
                    return "jsonParam缺少" + key;

            string testKey = "T|" + head["LineNo"] + "|" + head["License"];
            string selfKey = "S|" + head["LineNo"] + "|" + head["TestType"];
            switch (call.MethodName)
            {
                case "BeginRecord":
                    openRecords.Add(testKey);
                    data = (++recordNo).ToString();
                    return "";
                case "EndRecordAndUpload":
                    string bad = XmlRoot(call.ResultData, "Result_Data", "ResultData") + XmlRoot(call.SourceData, "Source_Data", "SourceData")
                        + XmlRoot(call.SourceDataMS, "Source_Data", "SourceDataMS") + JsonOf(call.OBDSourceData, JTokenType.Array, "OBDSourceData");
                    if (bad != "")
                        return bad;
                    if (!openRecords.Remove(testKey))
                        return "没有该车（" + head["License"] + "）的检测开始记录";
                    return "";
                case "UploadOBD":
                    return JsonOf(call.ResultData, JTokenType.Object, "ResultData");
                case "BeginSelfTestRecord":
                    openRecords.Add(selfKey);
                    data = (++recordNo).ToString();
                    return "";
                default: // EndSelfTestRecordAndUpload
                    bad = XmlRoot(call.ResultData, "Result_Data", "ResultData") + XmlRoot(call.SourceData, "Source_Data", "SourceData");
                    if (bad != "")
                        return bad;
                    if (!openRecords.Remove(selfKey))
                        return "没有自检项目（" + head["TestType"] + "）的开始记录";
                    return "";
            }
        }

        private static string XmlRoot(string text, string root, string slot)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(text);
                return doc.DocumentElement.Name == root ? "" : slot + "根节点应为" + root;
            }
            catch (Exception)
            {
                return slot + "不是XML";
            }
        }

        private static string JsonOf(string text, JTokenType type, string slot)
        {
            try
            {
                return JToken.Parse(text).Type == type ? "" : slot + "格式不符";
            }
            catch (Exception)
            {
                return slot + "不是JSON";
            }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
