// Stand-in for the 潍坊联网 platform's data-exchange web service (SOAP 1.1 on HTTP: QueryObjectOut and
// WriteObjectOut, each with an interface id jkid and an XML message). It takes each call, records it,
// checks that the message carries what the platform needs and answers with the reply XML the client
// parses: root/head{code,message}, code "1" for success, and for queries root/vehispara rows.
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Stubs.Platforms
{
    public class WfMessage
    {
        public string Method;
        public string Jkid;
        public XmlDocument Xml;
        public string Code;
        public string Message;

        /// <summary>
        /// 报文 vehispara（查询为 QueryCondition）下某一元素的值，没有时为 null
        /// </summary>
        public string Field(string name)
        {
            XmlNode node = Xml == null ? null : Xml.SelectSingleNode("/root/*/" + name);
            return node == null ? null : node.InnerText;
        }
    }

    public class WfPlatform : IDisposable
    {
        private readonly PlatformServer server;
        public readonly List<WfMessage> Messages = new List<WfMessage>();

        public WfPlatform()
        {
            server = new PlatformServer(Answer, "text/xml; charset=utf-8");
        }

        public string Url { get { return server.Url + "DataSwap.asmx"; } }

        public List<PlatformRequest> Requests { get { return server.Requests; } }

        private string Answer(PlatformRequest request)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(request.Body);
            XmlNode call = envelope.DocumentElement.SelectSingleNode("*[local-name()='Body']/*");
            WfMessage message = new WfMessage();
            message.Method = call.LocalName;
            message.Jkid = Child(call, "jkid");
            string rows = "";
            try
            {
                message.Xml = new XmlDocument();
                message.Xml.LoadXml(Child(call, "xmlDoc"));
                string missing = Missing(message);
                if (missing != null)
                {
                    message.Code = "0";
                    message.Message = "报文缺少" + missing;
                }
                else
                {
                    message.Code = "1";
                    message.Message = message.Method == "QueryObjectOut" ? "查询成功" : "写入成功";
                    if (message.Jkid == "19Q01")
                        rows = "<vehispara><sj>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</sj></vehispara>";
                }
            }
            catch (XmlException ex)
            {
                message.Code = "-1";
                message.Message = "报文不是XML：" + ex.Message;
            }
            lock (Messages) Messages.Add(message);
            string reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><head><code>" + message.Code + "</code><message>"
                + SecurityElement.Escape(message.Message) + "</message></head>" + rows + "</root>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + call.NamespaceURI + "\"><" + call.LocalName + "Result>"
                + SecurityElement.Escape(reply) + "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>";
        }

        private static string Child(XmlNode call, string name)
        {
            XmlNode node = call.SelectSingleNode("*[local-name()='" + name + "']");
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// 平台要求的元素：查询带检验机构编号；删除待检带机构编号和流水号；车检报文带检测线代号和流水号；
        /// 设备标定/检查报文带检测线代号、设备编号、操作员，且带数据行的要有数据行。返回第一个缺少或为空的元素名。
        /// </summary>
        private static string Missing(WfMessage message)
        {
            List<string> need = new List<string>();
            int number;
            if (message.Jkid.Length != 5 || !int.TryParse(message.Jkid.Substring(3), out number))
                return "接口编号";
            if (message.Method == "QueryObjectOut")
            {
                if (message.Jkid[2] != 'Q' || message.Xml.SelectSingleNode("/root/QueryCondition") == null)
                    return "QueryCondition";
                need.Add("jyjgbh");
            }
            else
            {
                if (message.Jkid[2] != 'W' || message.Xml.SelectSingleNode("/root/vehispara") == null)
                    return "vehispara";
                if (number == 1)
                    need.AddRange(new[] { "jyjgbh", "jylsh" });
                else if (number <= 18)
                    need.AddRange(new[] { "jcxdh", "jylsh" });
                else
                    need.AddRange(new[] { "jcxdh", "sbbh", "czy" });
                if (number >= 19 && number <= 25 && message.Xml.SelectNodes("/root/vehispara/*/row").Count == 0)
                    return "数据行";
            }
            foreach (string name in need)
                if (string.IsNullOrEmpty(message.Field(name)))
                    return name;
            return null;
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
