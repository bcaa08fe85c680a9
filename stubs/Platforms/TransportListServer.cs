// Stand-in for the transport-list web service behind EvdeDex.kmService (SOAP 1.1, operation Query(code,
// xml) in namespace http://tempuri.org/). XC33 is the link test; XC34 <Query><CLHP/><HPYS/></Query>
// asks whether a vehicle is on the transport list. Every answer is the text of a
// <Response><Code/><Message/></Response>: Code 1 = yes / link up, 0 = not on the list, -1 = refused
// (unknown code, or a query without a plate).
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Stubs.Platforms
{
    public class TransportListServer : IDisposable
    {
        /// <summary>vehicles on the list: plate and plate colour</summary>
        public readonly List<string[]> Vehicles = new List<string[]>();
        public readonly PlatformServer Server;

        public TransportListServer()
        {
            Server = new PlatformServer(Answer, "text/xml; charset=utf-8");
        }

        public string Url { get { return Server.Url + "xcPDAService.asmx"; } }

        private string Answer(PlatformRequest request)
        {
            string code = "", xml = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(request.Body);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("t", "http://tempuri.org/");
                XmlNode q = doc.SelectSingleNode("//t:Query", ns);
                code = q.SelectSingleNode("t:code", ns)?.InnerText ?? "";
                xml = q.SelectSingleNode("t:xml", ns)?.InnerText ?? "";
            }
            catch (Exception)
            {
                return Envelope(Response("-1", "请求格式错误"));
            }
            string result;
            switch (code)
            {
                case "XC33":
                    result = Response("1", "连接正常");
                    break;
                case "XC34":
                    string clhp = "", hpys = "";
                    try
                    {
                        XmlDocument query = new XmlDocument();
                        query.XmlResolver = null;
                        query.LoadXml(xml);
                        clhp = query.SelectSingleNode("/Query/CLHP")?.InnerText ?? "";
                        hpys = query.SelectSingleNode("/Query/HPYS")?.InnerText ?? "";
                    }
                    catch (Exception) { }
                    if (clhp == "")
                        result = Response("-1", "缺少号牌号码");
                    else
                    {
                        // Only what the test code put into Vehicles is searched, and that list
                        // starts empty, so every plate gets Code 0 until entries are added, unlike
                        // the real service, which answers from its own transport list.
                        bool found = false;
                        lock (Vehicles)
                            foreach (string[] v in Vehicles)
                                if (v[0] == clhp && (hpys == "" || v[1] == hpys)) found = true;
                        result = found ? Response("1", "车辆在运输清单中") : Response("0", "车辆不在运输清单中");
                    }
                    break;
                default:
                    result = Response("-1", "不支持的接口代码:" + code);
                    break;
            }
            return Envelope(result);
        }

        private static string Response(string code, string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><Response><Code>" + code + "</Code><Message>" + SecurityElement.Escape(message) + "</Message></Response>";
        }

        private static string Envelope(string result)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<QueryResponse xmlns=\"http://tempuri.org/\"><QueryResult>" + SecurityElement.Escape(result) + "</QueryResult></QueryResponse></soap:Body></soap:Envelope>";
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
