/*
 * Sends queries to the xcPDAService client and reads the XML replies. Each call passes a query
 * code and an XML payload string, logs the raw response, loads it into a DataSet and reads Code
 * and Message from the first row of its Response table. Test sends XC33 with an empty payload.
 * CheckCarIsInList builds a Query document with CLHP and HPYS elements and sends XC34. Any
 * exception in either method is caught and turned into a false result.
 */
using System;
using System.Text;
using System.Web.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Xml;
using System.IO;

namespace EvdeDex
{
    /// <summary>
    /// 接口服务信息
    /// </summary>
    public class kmService
    {
        private renleVex.xcPDAService obdserver;
        /// <summary>
        /// The URL goes to the client constructor; one client object is kept and reused by every
        /// call on this instance.
        /// </summary>
        public kmService(string url)
        {
            obdserver = new renleVex.xcPDAService(url);
        }

        /// <summary>
        /// Turns the document into indented text through a memory stream. The writer gets a null
        /// encoding and the reader decodes as UTF-8.
        /// </summary>
        private string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();

            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = System.Xml.Formatting.Indented;
            xmlDoc.Save(writer);

            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Saving leaves the stream at its end, so it is moved back to 0 before reading;
            // without this ReadToEnd would return an empty string.
            stream.Position = 0;
            string strXmlReturn = sr.ReadToEnd();
            sr.Close();
            stream.Close();

            return strXmlReturn;
        }

        /// <summary>
        /// 测试连通性
        /// </summary>
        /// <param name="msg">返回信息</param>
        /// <returns>true=连接通畅 false=连接断开</returns>
        public bool Test(out string msg)
        {
            string resCode = "";
            msg = "";

            try
            {
                string result = obdserver.Query("XC33", "");
                LogWrite.WriteInfo("[Response]:\r\n" + result);

                DataSet ds = new DataSet();
                StringReader stream = new StringReader(result);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // With no resolver, the reader does not fetch external references while the
                // response is parsed.
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);

                DataTable tableFacility = null;
                // If the reply has no Response element this is null, and the row access below
                // throws into the catch.
                tableFacility = ds.Tables["Response"];

                resCode = tableFacility.Rows[0]["Code"].ToString();
                msg = tableFacility.Rows[0]["Message"].ToString();
                // True means a response with a readable Response row came back, whatever its Code;
                // the server's Message is passed back through msg.
                return true;
            }
            catch (Exception ex)
            {
                // On failure msg holds the exception text instead of a server message.
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 校验车辆信息是否存在于运输清单中
        /// </summary>
        /// <param name="clhp">车辆号牌</param>
        /// <param name="hpys">号牌颜色 (蓝、黄、绿、白)</param>
        /// <returns></returns>
        public bool CheckCarIsInList(string clhp, string hpys)
        {
            string resCode = "";
            string resMsg = "";

            try
            {
                var strRequest = "";
                var doc = new XmlDocument();
                // For plate A123 and colour 蓝 the payload is
                // <Query><CLHP>A123</CLHP><HPYS>蓝</HPYS></Query>, written out indented.
                XmlElement root = doc.CreateElement("Query");
                doc.AppendChild(root);
                // Returns the root element appended just above.
                XmlNode node = doc.SelectSingleNode("Query");
                XmlElement c0 = doc.CreateElement("CLHP");
                XmlElement c1 = doc.CreateElement("HPYS");
                c0.InnerText = clhp;
                c1.InnerText = hpys;
                node.AppendChild(c0);
                node.AppendChild(c1);

                string result = obdserver.Query("XC34", ConvertXmlToString(doc));

                LogWrite.WriteInfo("[Response]:\r\n" + result);


                DataSet ds = new DataSet();
                StringReader stream = new StringReader(result);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);

                DataTable tableFacility = null;
                tableFacility = ds.Tables["Response"];
           
                resCode = tableFacility.Rows[0]["Code"].ToString();
                resMsg = tableFacility.Rows[0]["Message"].ToString();


                //判断是否一致
                if (resCode == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through WriteInfo, and the false return here looks the same
                // to a caller as a vehicle not found in the list.
                LogWrite.WriteInfo("校验车辆信息异常:" + ex.Message);
                return false;
            }
        }
    }
}
