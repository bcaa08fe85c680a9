// Stand-in for ZKYT.Core.xmlanalysis, the client of the 中科宇图联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Xml;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class xmlanalysis
    {
        /// <summary>The reply every 中科宇图 stand-in gives: code 1, the platform's success.</summary>
        private const string Ack = "<root><code>1</code><message>成功</message></root>";

        /// <summary>Logs a call of a 中科宇图 stand-in and gives its reply.</summary>
        internal static string Answer(string what, params object[] args)
        {
            StandInLog.Call(what, args);
            return Ack;
        }

        public void ReadACKString(string ack, ref string result, ref string msg)
        {
            StandInLog.Call("xmlanalysis.ReadACKString", ack);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ack);
            result = doc.SelectSingleNode("/root/code").InnerText;
            msg = doc.SelectSingleNode("/root/message").InnerText;
        }
    }
}
