/*
 * Connects a vehicle emissions test line to a remote data exchange service over an XML message
 * protocol. Each public method fills a Hashtable with request fields and turns it into an XML
 * string, either a QueryCondition body for the 19Q queries or a vehispara body, sometimes with a
 * numbered row group, for the 19W uploads. It sends the string through DataSwap with a request
 * code and then parses the reply's head element for a code and message, where "1" counts as
 * success. Queries and deleteVehicle identify the station by the institution code given to the
 * constructor, while the other uploads send the line id as jcxdh. Static code tables, filled by
 * the first constructor call, turn test-method names and fuel names into the codes the service
 * expects. Every outgoing and incoming XML text is written to the socket log through
 * INIIO.saveSocketLogInf.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SYS.Model;
using System.Data;
using System.Xml;
using WFInter;
using ini;
using SYS_MODEL;

namespace WfWebClient
{
    /// <summary>
    /// Each instance has its own DataSwap endpoint and station codes, but all instances share the
    /// static code tables below.
    /// </summary>
    public class wfInterface
    {
        /// <summary>
        /// Created in the constructor from the url; queries go through QueryObjectOut and uploads
        /// through WriteObjectOut, and both return the raw reply text that getACK parses.
        /// </summary>
        DataSwap dataswap;
        /// <summary>
        /// Maps a test-method name, as held in CARATWAIT.JCFF or passed as jyffdh, to the numeric
        /// code sent in the jyffdh field, e.g. "JZJS" becomes "16". The values are powers of two
        /// from 1 to 32. A name that is not in the table makes the indexer throw
        /// KeyNotFoundException before any request is built, and none of the sending methods catch
        /// it.
        /// </summary>
        public static Dictionary<string, string> dic_jcff = new Dictionary<string, string>();//模拟送検項目
        /// <summary>
        /// Reverse of dic_jcff: numeric code to test-method name, e.g. "32" to "ASM".
        /// </summary>
        public static Dictionary<string, string> dic_jcffdh = new Dictionary<string, string>();
        /// <summary>
        /// Maps a fuel name in Chinese to its letter code; sendWJ uses it to turn CARINF.RLZL into
        /// the rlzl field, so the fuel name must match one of the twelve keys exactly.
        /// </summary>
        public static Dictionary<string, string> dic_rlzl = new Dictionary<string, string>();//燃料
        /// <summary>
        /// Plate colour code ("1" to "8") to its Chinese description.
        /// </summary>
        public static Dictionary<string, string> dic_hpysdh = new Dictionary<string, string>();
        /// <summary>
        /// Fuel letter code to fuel name; it holds the same twelve pairs as dic_rlzl in the other
        /// direction, so the two tables have to be edited together.
        /// </summary>
        public static Dictionary<string, string> dic_rlzldh = new Dictionary<string, string>();
        /// <summary>
        /// Intake type code ("1" to "3") to its Chinese description.
        /// </summary>
        public static Dictionary<string, string> dic_jqfsdh = new Dictionary<string, string>();//进气方式
        /// <summary>
        /// Fuel supply type code ("1" to "5") to its Chinese description.
        /// </summary>
        public static Dictionary<string, string> dic_gyfsdh = new Dictionary<string, string>();
        /// <summary>
        /// Gearbox type code ("1" to "3") to its Chinese description.
        /// </summary>
        public static Dictionary<string, string> dic_bsxdh = new Dictionary<string, string>();
        /// <summary>
        /// Drive type code ("1" to "4") to its Chinese description.
        /// </summary>
        public static Dictionary<string, string> dic_qdxsdh = new Dictionary<string, string>();
        /// <summary>
        /// Use type letter code to its Chinese description; "Z" is the catch-all entry.
        /// </summary>
        public static Dictionary<string, string> dic_syxzdh = new Dictionary<string, string>();

        /// <summary>
        /// Institution code; sent as jyjgbh in every query and in deleteVehicle.
        /// </summary>
        string jyjgbh = "";//検査機構コード
        /// <summary>
        /// Test line code; sent as jcxdh in every upload except deleteVehicle.
        /// </summary>
        string lineid = "";//検査ラインコード
        /// <summary>
        /// Only dic_jcff is checked, but all tables are filled in the same block, so one Count test
        /// stands for all of them. Without it a second instance would call Add with existing keys
        /// and get an ArgumentException.
        /// </summary>
        public wfInterface(string url,string jyjgbh,string lineid)
        {
            // The dictionaries are static and filled with Add by the first instance only; later
            // instances share these tables.
            if (dic_jcff.Count == 0)
            {
            // The numeric codes here must stay unique, because dic_jcffdh holds the same pairs the
            // other way round.
            dic_jcff.Add("VMAS", "1");
            dic_jcff.Add("SDS", "2");
            dic_jcff.Add("LZ", "4");
            dic_jcff.Add("ZYJS", "8");
            dic_jcff.Add("JZJS", "16");
            dic_jcff.Add("ASM", "32");
            //燃料种类代号 
            dic_rlzldh.Add("A", "汽油");
            dic_rlzldh.Add("B", "柴油");
            dic_rlzldh.Add("C", "电");
            dic_rlzldh.Add("D", "混合油");
            dic_rlzldh.Add("E", "天然气");
            dic_rlzldh.Add("F", "液化石油气");
            dic_rlzldh.Add("L", "甲醇");
            dic_rlzldh.Add("M", "乙醇");
            dic_rlzldh.Add("N", "太阳能");
            dic_rlzldh.Add("O", "混合动力");
            dic_rlzldh.Add("Y", "无");
            dic_rlzldh.Add("Z", "其他");
            // Same pairs as dic_rlzldh with key and value swapped, e.g. "柴油" maps to "B".
            dic_rlzl.Add("汽油", "A");
            dic_rlzl.Add("柴油", "B");
            dic_rlzl.Add("电", "C");
            dic_rlzl.Add("混合油", "D");
            dic_rlzl.Add("天然气", "E");
            dic_rlzl.Add("液化石油气", "F");
            dic_rlzl.Add("甲醇", "L");
            dic_rlzl.Add("乙醇", "M");
            dic_rlzl.Add("太阳能", "N");
            dic_rlzl.Add("混合动力", "O");
            dic_rlzl.Add("无", "Y");
            dic_rlzl.Add("其他", "Z");
            // 检测方法代号 
            dic_jcffdh.Add("1", "VMAS");
            dic_jcffdh.Add("2", "SDS");
            dic_jcffdh.Add("4", "LZ");
            dic_jcffdh.Add("8", "ZYJS");
            dic_jcffdh.Add("16", "JZJS");
            dic_jcffdh.Add("32", "ASM");

            // 号牌颜色代号 
            dic_hpysdh.Add("1", "蓝牌");
            // Plate colour codes continue from "1"; the keys are numeric strings, not integers.
            dic_hpysdh.Add("2", "黄牌");
            dic_hpysdh.Add("3", "白牌");
            dic_hpysdh.Add("4", "黑牌");
            dic_hpysdh.Add("5", "绿牌");
            dic_hpysdh.Add("6", "小型黄色车牌");
            dic_hpysdh.Add("7", "小型绿色车牌");
            dic_hpysdh.Add("8", "小型蓝色车牌");

            // Intake, fuel supply, gearbox and drive tables all use numeric string keys starting
            // at "1".
            dic_jqfsdh.Add("1", "自然吸气");
            dic_jqfsdh.Add("2", "机械增压");
            dic_jqfsdh.Add("3", "涡轮增压");

            dic_gyfsdh.Add("1", "化油器");
            dic_gyfsdh.Add("2", "化油器改造");
            dic_gyfsdh.Add("3", "开环电喷");
            dic_gyfsdh.Add("4", "闭环电喷");
            dic_gyfsdh.Add("5", "直喷");

            dic_bsxdh.Add("1", "手动");
            dic_bsxdh.Add("2", "自动");
            dic_bsxdh.Add("3", "手自一体");

            dic_qdxsdh.Add("1", "前驱");
            dic_qdxsdh.Add("2", "后驱");
            dic_qdxsdh.Add("3", "全时四驱");
            dic_qdxsdh.Add("4", "分时四驱");

            // Use type keys are letters A to M plus "Z".
            dic_syxzdh.Add("A", "非营运");
            dic_syxzdh.Add("B", "公路客运");
            dic_syxzdh.Add("C", "公交客运");
            dic_syxzdh.Add("D", "出租客运");
            dic_syxzdh.Add("E", "旅游客运");
            dic_syxzdh.Add("F", "货运");
            dic_syxzdh.Add("G", "租赁");
            dic_syxzdh.Add("H", "警用");
            dic_syxzdh.Add("I", "消防");
            dic_syxzdh.Add("J", "救护");
            dic_syxzdh.Add("K", "工程抢险");
            dic_syxzdh.Add("L", "营转非");
            dic_syxzdh.Add("M", "出租转非");
            dic_syxzdh.Add("Z", "其他");
            }

            // Saved per instance, unlike the tables, so several instances can serve different
            // stations or lines against one shared set of tables.
            this.jyjgbh = jyjgbh;
            this.lineid = lineid;
            // The DataSwap client is bound to this url for the lifetime of the instance; every
            // request method depends on it.
            dataswap = new DataSwap(url);
        }

        #region 方法
        /// <summary>
        /// xmldocument转string
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        string ConvertXmlToString(XmlDocument xmlDoc)
        {
            // Serialises the document into memory, logs it as the outgoing message and returns it
            // as a string; createXML and createXML_Query both end here.
            MemoryStream stream = new MemoryStream();
            // With a null encoding the writer emits UTF-8 and leaves the encoding attribute out of
            // the XML declaration, which is why the Replace below adds it back.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            // The reader decodes the buffer as UTF-8 to match what the writer produced.
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The stream is rewound after Save; without this ReadToEnd would start at the end of
            // the written data and return an empty string.
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            // Turns the declaration into one that names utf-8 by inserting the encoding attribute
            // after the version text, e.g. <?xml version="1.0"?> becomes <?xml version="1.0"
            // encoding="utf-8"?>.
            string xmlStringnew= xmlString.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"utf-8\"");//要处理，否则解析会出现问题
            // Logged before the string goes back to the caller, so the request shows up in the log
            // even if the send that follows fails.
            INIIO.saveSocketLogInf("SEND:\r\n" + xmlStringnew);
            return xmlStringnew;
        }
        /// <summary>
        /// 创建XML
        /// </summary>
        /// <param name="ht"></param>
        /// <param name="htlist"></param>
        /// <param name="rowname"></param>
        /// <returns></returns>
        string createXML(Hashtable ht, List<Hashtable> htlist = null, string rowname = "")
        {
            // Builds <root><vehispara>...</vehispara></root> with one child element per entry in
            // ht. When htlist is given, a group element named rowname is added inside vehispara,
            // with a rownum attribute and one <row id="n"> per Hashtable. For example, ht
            // {jcxdh:"01"} plus two rows under "jzxx" gives vehispara containing <jcxdh>01</jcxdh>
            // and <jzxx rownum="2"><row id="0">...</row><row id="1">...</row></jzxx>.
            XmlDocument xml = new XmlDocument();
            //添加根节点
            XmlElement root = xml.CreateElement("", "root", "");
            xml.AppendChild(root);
            // Gets back the root element just appended; all content hangs below it.
            XmlNode node = xml.SelectSingleNode("root");

            XmlElement vehispara = xml.CreateElement("vehispara");

            // A Hashtable does not keep insertion order, so the order of the child elements does
            // not follow the order of the Add calls in the callers and can differ from one message
            // to the next.
            IDictionaryEnumerator idtor1 = ht.GetEnumerator();
            while (idtor1.MoveNext())
            {
                // Keys must be strings that are valid XML element names, or CreateElement throws.
                // Values pass through a (String) cast, so every top-level value the callers add
                // must be a string or null; a number or other type throws InvalidCastException
                // here.
                XmlElement xe = xml.CreateElement((String)idtor1.Key);//创建节点
                // Setting InnerText escapes markup characters, so values containing < or & stay
                // text; a null value gives an empty element.
                xe.InnerText = (String)idtor1.Value;              //节点赋值
                vehispara.AppendChild(xe);                         //添加子节点                       
            }

            // With htlist null no row group is written; that is how every single-record upload and
            // createXML's default arguments behave.
            if (htlist != null)
            {
                // rowname must be non-empty whenever htlist is given, since CreateElement rejects
                // an empty name.
                XmlElement xerows = xml.CreateElement(rowname);
                // rownum is the number of rows and the row ids run from 0 to rownum - 1, e.g.
                // three calibration points give rownum "3" and ids 0, 1, 2.
                xerows.SetAttribute("rownum", htlist.Count.ToString());
                for (int i = 0; i < htlist.Count; i++)
                {
                    XmlElement x1 = xml.CreateElement("row");
                    x1.SetAttribute("id", i.ToString());

                    IDictionaryEnumerator idtor2 = htlist[i].GetEnumerator();
                    while (idtor2.MoveNext())
                    {
                        XmlElement xe = xml.CreateElement((String)idtor2.Key);//创建节点
                        // Row values go through Convert.ToString instead of a cast, so row tables
                        // may hold numbers or other types; null becomes an empty string.
                        xe.InnerText = Convert.ToString(idtor2.Value);   //节点赋值
                        x1.AppendChild(xe);                         //添加子节点                       
                    }
                    xerows.AppendChild(x1);
                }
                vehispara.AppendChild(xerows);
            }
            // vehispara is attached only after all its children and rows are built, as the last
            // child of root.
            node.AppendChild(vehispara);

            // The result is the logged, declaration-adjusted string that the callers pass to
            // DataSwap.
            return ConvertXmlToString(xml);
        }

        /// <summary>
        /// Same layout as createXML but with the fields under a QueryCondition element and no row
        /// group; used by all the 19Q queries. The same (String) cast applies to every value.
        /// </summary>
        string createXML_Query(Hashtable ht)
        {
            XmlDocument xml = new XmlDocument();
            //添加根节点
            XmlElement root = xml.CreateElement("", "root", "");
            xml.AppendChild(root);
            XmlNode node = xml.SelectSingleNode("root");

            XmlElement queryCondition = xml.CreateElement("QueryCondition");

            IDictionaryEnumerator idtor1 = ht.GetEnumerator();
            while (idtor1.MoveNext())
            {
                // Keys must be valid XML names and values strings or null, as in createXML.
                XmlElement xe = xml.CreateElement((String)idtor1.Key);//创建节点
                xe.InnerText = (String)idtor1.Value;              //节点赋值
                queryCondition.AppendChild(xe);                         //添加子节点                       
            }

            // The query body ends up as <root><QueryCondition>...</QueryCondition></root>.
            node.AppendChild(queryCondition);

            return ConvertXmlToString(xml);
        }
        /// <summary>
        /// 解析ACK报文
        /// </summary>
        /// <param name="ack"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        bool getACK(string ack, out string code, out string msg, out DataTable dt)
        {
            // code starts as "1" but is always replaced, either by the reply's head code or by
            // "-1" in the catch block.
            code = "1";
            msg = "";
            dt = null;
            try
            {
                // The raw reply is logged before parsing, so replies that fail to parse are still
                // recorded.
                INIIO.saveSocketLogInf("RECEIVE:\r\n" + ack);
                DataSet ds = new DataSet();
                StringReader stream = new StringReader(ack);
                XmlTextReader reader = new XmlTextReader(stream);
                // A null resolver keeps the reader from loading external resources that the reply
                // refers to.
                reader.XmlResolver = null;
                // ReadXml builds one DataTable per element type it finds; the reply is expected to
                // hold a head element with code and message children, and for queries vehispara
                // elements with the data.
                ds.ReadXml(reader); //将xml    文件读到Dataset中
                DataTable dtHead = null;
                // If the reply has no head element the table is null, the next line throws, and
                // the catch block turns that into code "-1".
                dtHead = ds.Tables["head"];
                // Only the first head row is read; a reply with no head rows throws and is handled
                // by the catch block.
                code = dtHead.Rows[0]["code"].ToString();
                msg = dtHead.Rows[0]["message"].ToString();
                // The data table is handed out only on success; on any other code dt stays null
                // even if the reply carried data, and on success it is also null when the reply
                // has no vehispara element.
                if (code == "1")
                    dt = ds.Tables["vehispara"];
                // Returns true whenever the reply could be parsed, even when the service reported
                // a code other than "1", so query callers have to check code themselves.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a null or empty ack, invalid XML or missing columns, ends
                // here with code "-1" and the exception text added to the message.
                code = "-1";
                msg = "解析过程发生错误" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Overload used by the uploads: same parsing, no data table, and the return value is the
        /// success flag itself.
        /// </summary>
        bool getACK(string ack, out string code, out string msg)
        {
            code = "1";
            msg = "";
            try
            {
                INIIO.saveSocketLogInf("RECEIVE:\r\n" + ack);
                DataSet ds = new DataSet();
                StringReader stream = new StringReader(ack);
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                ds.ReadXml(reader); //将xml    文件读到Dataset中
                DataTable dtHead = null;
                dtHead = ds.Tables["head"];
                code = dtHead.Rows[0]["code"].ToString();
                msg = dtHead.Rows[0]["message"].ToString();
                // Unlike the query overload, this returns false when the service answers with any
                // code other than "1".
                return code == "1";
            }
            catch (Exception ex)
            {
                // Parse failures give code "-1" and false, the same as a rejected reply, and msg
                // tells the two apart.
                code = "-1";
                msg = "解析过程发生错误" + ex.Message;
                return false;
            }
        }
        #endregion
        #region 数据查询
        /// <summary>
        /// 获取                                                        交换平台的同步时间
        /// </summary>
        /// <returns></returns>

        public bool GetSynTime(out string code, out string msg, out DataTable dt)
        {
            // The query body carries only the institution code; the result table, if any, comes
            // from the reply's vehispara element.
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            // "19Q01" is the request code for this query; each query method uses its own code and
            // otherwise follows the same build, send and parse path.
            string ack = dataswap.QueryObjectOut("19Q01", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Sends only the institution code, under request code 19Q02.
        /// </summary>
        public bool GetVehicleList(out string code, out string msg, out DataTable dt)//获取待检车辆
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            string ack = dataswap.QueryObjectOut("19Q02", createXML_Query(ht));
            dt = null;
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Looks a vehicle up by plate number and identification code together with the institution
        /// code.
        /// </summary>
        public bool GetVehicleInfo(string hphm, string clsbdh, out string code, out string msg, out DataTable dt)//查询车辆信息
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            ht.Add("hphm", hphm);
            ht.Add("clsbdh", clsbdh);
            string ack = dataswap.QueryObjectOut("19Q03", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Brand and model are sent as given; empty strings go out as empty elements.
        /// </summary>
        public bool GetOBDInfo(string pinpai, string pinpaixinghao, out string code, out string msg, out DataTable dt)//校外OBD车辆车型信息
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            ht.Add("pinpai", pinpai);
            ht.Add("pinpaixinghao", pinpaixinghao);
            string ack = dataswap.QueryObjectOut("19Q08", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// jyffdh here is a test-method name such as "ASM", which the lookup below turns into "32"
        /// before sending.
        /// </summary>
        public bool GetVehicleLimit(string jylsh, string hphm, string clsbdh, string jyffdh, out string code, out string msg, out DataTable dt)//获取车辆送检通知
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            ht.Add("jylsh", jylsh);
            ht.Add("hphm", hphm);
            ht.Add("clsbdh", clsbdh);
            // An unknown method name throws KeyNotFoundException here, before any request is sent.
            ht.Add("jyffdh", dic_jcff[jyffdh]);
            string ack = dataswap.QueryObjectOut("19Q04", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Institution-code-only query under request code 19Q05.
        /// </summary>
        public bool GetVehicleStatus(out string code, out string msg, out DataTable dt)//获取车辆送检历史
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            string ack = dataswap.QueryObjectOut("19Q05", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Institution-code-only query under request code 19Q06.
        /// </summary>
        public bool GetOutlookList(out string code, out string msg, out DataTable dt)//获取外观项目清单
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            string ack = dataswap.QueryObjectOut("19Q06", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        /// <summary>
        /// Institution-code-only query under request code 19Q07.
        /// </summary>
        public bool GetOBDList(out string code, out string msg, out DataTable dt)//获取OBD车型清单
        {
            Hashtable ht = new Hashtable();
            ht.Add("jyjgbh", jyjgbh);
            string ack = dataswap.QueryObjectOut("19Q07", createXML_Query(ht));
            return getACK(ack, out code, out msg, out dt);
        }

        #endregion

        #region 上传数据



        /// <summary>
        /// 删除待检接口
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool deleteVehicle(CARATWAIT carbj, out string code, out string msg)
        {
            // The vehicle is identified by serial number, plate, identification code and method
            // code taken from the waiting-vehicle record.
            Hashtable ht = new Hashtable();
            // Unlike the other uploads, this one carries the institution code instead of the line
            // id.
            ht.Add("jyjgbh", jyjgbh);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            // carbj.JCFF must be one of the six names in dic_jcff, or the lookup throws.
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // Uploads go through WriteObjectOut with a vehispara body and no row group.
            string ack = dataswap.WriteObjectOut("19W01", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// 车检开始
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：</param>
        /// <param name="kssj">开始检测时间</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool startTest(CARATWAIT carbj, out string code, out string msg)
        {
            Hashtable ht = new Hashtable();
            // From here on uploads identify the sender by line id under jcxdh.
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // The start time is the local clock at the moment of the call, in 24-hour form, e.g.
            // "2024-03-05 14:07:09"; calling late shifts the reported start.
            ht.Add("kssj", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string ack = dataswap.WriteObjectOut("19W02", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }

        /// <summary>
        /// 完成检测
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：</param>
        /// <param name="jssj">检测结束时间</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool finshTest(CARATWAIT carbj, out string code, out string msg)
        {

            // Same fields as startTest, with the end time under jssj instead of kssj.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // The end time is likewise taken from the local clock when the method runs.
            ht.Add("jssj", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string ack = dataswap.WriteObjectOut("19W03", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// 检测终止
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：</param>
        /// <param name="sbxx">终止检测说明</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool abortTest(CARATWAIT carbj, out string code, out string msg)
        {
            // Same vehicle fields as startTest, plus a fixed reason text.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // The termination reason is always this fixed text; callers cannot pass their own.
            ht.Add("sbxx", "主动终止");
            string ack = dataswap.WriteObjectOut("19W04", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }

        /// <summary>
        /// 怠速工况 原始
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">		车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：VMAS</param>
        /// <param name="cs">实时车速</param>
        /// <param name="clll">实时车辆流量</param>
        /// <param name="fdjzs">发动机转速</param>
        /// <param name="pqwd">尾气温度</param>
        /// <param name="pqll">尾气排放流量</param>
        /// <param name="jql">进气流量</param>
        /// <param name="hc">HC实时测试值</param>
        /// <param name="co">CO实时测试值</param>
        /// <param name="co2">CO2实时测试值</param>
        /// <param name="nox">NOx实时测试值</param>
        /// <param name="o2">O2实时测试值</param>
        /// <param name="glkqxs">过量空气系数</param>
        /// <param name="jyd">检验段</param>
        /// <param name="czy">操作员</param>
        /// <param name="ycy">引车员</param>
        /// <param name="vspeed">VSpeed</param>
        /// <param name="hpsd">惯性扳手速度</param>
        /// <param name="yclxb">阻尼力系数b</param>
        /// <param name="ycglfxc">阻尼功率f系数c</param>
        /// <param name="wd">环境温度</param>
        /// <param name="sd">相对湿度</param>
        /// <param name="dqy">大气压力</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendVMASprocessData(CARATWAIT carbj, DataTable dt, out string code, out string msg)
        {

            // Row 0 is skipped, and of the rows from index 1 only those classed as type "2" are
            // sent, each as its own 19W05 request, numbered from 1 by sjxh.
            if (dt != null)
            {
                string ack = "";
                // totalcount is the index of the last row, used to find the final 195 rows.
                int totalcount = dt.Rows.Count - 1;
                int sjxh = 1;
                // Starting at 1 leaves out the first row of the table on every path.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string sjlx = "0";//0瞬时，1预检，2检测
                    // Rows 1 and 2 are type 0, rows up to totalcount - 195 are type 1, and the
                    // rest are type 2. With 300 rows, totalcount is 299: rows 3 to 104 are type 1
                    // and rows 105 to 299 are the 195 rows sent. With 100 rows the threshold is
                    // -96, so every row from 3 to 99 is type 2 and all 97 are sent.
                    if (i <= 2)
                        sjlx = "0";
                    else if (i <= totalcount - 195)
                        sjlx = "1";
                    else
                        sjlx = "2";
                    // Only type 2 rows are uploaded, so sjlx is always "2" in the messages this
                    // method sends.
                    if (sjlx != "2")
                        continue;


                    Hashtable ht = new Hashtable();
                    ht.Add("jcxdh", lineid);
                    ht.Add("jylsh", carbj.JYLSH);
                    ht.Add("hphm", carbj.CLHP);
                    ht.Add("clsbdh", carbj.VIN);
                    ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
                    ht.Add("sjlx", sjlx);
                    // sjxh counts only the rows actually sent, so the first sent row is "1"
                    // whatever its index in the table.
                    ht.Add("sjxh", sjxh.ToString());
                    // Each named column must exist in dt; a missing column makes the DataRow
                    // indexer throw an exception that is not caught here.
                    ht.Add("jznl", dr["扭矩"].ToString());
                    ht.Add("clsd", dr["实时车速"].ToString());
                    ht.Add("zsgl", dr["指示功率"].ToString());
                    ht.Add("jsgl", dr["寄生功率"].ToString());
                    ht.Add("xsgl", dr["加载功率"].ToString());
                    ht.Add("hjwd", dr["环境温度"].ToString());
                    ht.Add("hjsd", dr["相对湿度"].ToString());
                    ht.Add("hjdqy", dr["大气压力"].ToString());
                    ht.Add("hc", dr["HC实时值"].ToString());
                    ht.Add("co", dr["CO实时值"].ToString());
                    ht.Add("co2", dr["CO2实时值"].ToString());
                    ht.Add("o2", dr["分析仪O2实时值"].ToString());
                    ht.Add("no", dr["NO实时值"].ToString());
                    ht.Add("sjll", dr["实际体积流量"].ToString());
                    ht.Add("bzll", dr["标准体积流量"].ToString());
                    ht.Add("pqll", dr["尾气实际排放流量"].ToString());
                    ht.Add("lljwd", dr["流量计温度"].ToString());
                    ht.Add("lljqy", dr["流量计压力"].ToString());
                    ht.Add("sdxzxs", dr["湿度修正系数"].ToString());
                    ht.Add("xsxzxs", dr["稀释修正系数"].ToString());
                    ht.Add("xso2", dr["流量计O2实时值"].ToString());
                    ht.Add("xsb", dr["稀释比"].ToString());
                    ht.Add("hczl", dr["HC排放质量"].ToString());
                    ht.Add("cozl", dr["CO排放质量"].ToString());
                    ht.Add("nozl", dr["NO排放质量"].ToString());
                    ht.Add("glkqxs", dr["lambda"].ToString());
                    ht.Add("yw", dr["油温"].ToString());
                    ht.Add("fdjzs", dr["发动机转速"].ToString());

                    // The whole request and reply cycle runs once per row; a long table means one
                    // network call per qualifying row.
                    ack = dataswap.WriteObjectOut("19W05", createXML(ht, null, ""));
                    // A rejected row does not stop the loop; code and msg are overwritten by each
                    // reply and the returned result depends only on the last one.
                    getACK(ack, out code, out msg);
                    sjxh++;
                }
                // Parses the last reply again to produce the result, so it appears twice in the
                // log. If no row qualified, ack is still empty, parsing fails and the method
                // returns false with code "-1".
                return getACK(ack, out code, out msg);
            }
            else
            {
                // A null table is reported through code and msg and nothing is sent.
                code = "-1";
                msg = "过程数据为null";
                return false;
            }
        }
        /// <summary>
        /// 怠轉数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendVMAS(CARATWAIT carbj, VMAS data, out string code, out string msg)
        {
            // Sends the final VMAS result as one record; these model fields go through createXML's
            // (String) cast, so each must be a string or null.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            // The method code comes from the vehicle record, so a vehicle whose JCFF is missing
            // from dic_jcff cannot be uploaded.
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // The operator and driver come from the waiting-vehicle record (CZY and JSY), not from
            // the result model.
            ht.Add("czy", carbj.CZY);
            ht.Add("ycy", carbj.JSY);
            ht.Add("hjwd", data.WD);
            ht.Add("hjsd", data.SD);
            ht.Add("hjdqy", data.DQY);
            ht.Add("hc", data.HCZL);
            ht.Add("co", data.COZL);
            ht.Add("no", data.NOXZL);
            ht.Add("clxsjl", data.XSLC);
            ht.Add("glkqxs", data.LAMBDA);
            ht.Add("ljcccs", data.LJCCCS);
            ht.Add("ljccsj", data.CSLJCCSJ);
            // Request code 19W06 carries the VMAS result summary.
            string ack = dataswap.WriteObjectOut("19W06", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }

        #region 汽油SDS数据交換
        /// <summary>
        /// 快怠速及怠速工况 原始
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：SDS</param>
        /// <param name="sjlx">工况类型：1快急 2怠速</param>
        /// <param name="sjxh">数据行号，排序</param>
        /// <param name="fdjzs">发动机转速 r/min</param>
        /// <param name="yw">油温 ℃</param>
        /// <param name="hjwd">环境温度 ℃</param>
        /// <param name="hjsd">环境湿度 %</param>
        /// <param name="hjdqy">环境大气压 kPa</param>
        /// <param name="hc">HC实时测试值 10-6(*10-6)</param>
        /// <param name="co">CO实时测试值 %(*10-2)</param>
        /// <param name="co2">CO2实时测试值 %(*10-2)</param>
        /// <param name="o2">O2实时测试值 %(*10-2)</param>
        /// <param name="glkqxs">过量空气系数</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>

        public bool sendSDSprocessData(CARATWAIT carbj, DataTable dt, out string code, out string msg)
        {

            // Sends every row from index 1 as its own 19W07 request; the type field is copied
            // straight from the 时序类别 column with no filtering or mapping.
            if (dt != null)
            {
                string ack = "";
                int totalcount = dt.Rows.Count - 1;
                int sjxh = 1;
                // As in the other process-data uploads, the first row of the table is never sent.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // The column value is sent as-is, so whatever codes the table holds reach the
                    // service unchanged.
                    string sjlx = dr["时序类别"].ToString();

                    Hashtable ht = new Hashtable();
                    ht.Add("jcxdh", lineid);
                    ht.Add("jylsh", carbj.JYLSH);
                    ht.Add("hphm", carbj.CLHP);
                    ht.Add("clsbdh", carbj.VIN);
                    ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
                    ht.Add("sjlx", sjlx);
                    ht.Add("sjxh", sjxh.ToString());
                    ht.Add("fdjzs", dr["转速"].ToString());
                    ht.Add("yw", dr["油温"].ToString());
                    ht.Add("hjwd", dr["环境温度"].ToString());
                    ht.Add("hjsd", dr["相对湿度"].ToString());
                    ht.Add("hjdqy", dr["大气压力"].ToString());
                    ht.Add("hc", dr["HC"].ToString());
                    ht.Add("co", dr["CO"].ToString());
                    ht.Add("co2", dr["CO2"].ToString());
                    ht.Add("o2", dr["O2"].ToString());
                    ht.Add("glkqxs", dr["过量空气系数"].ToString());

                    // One request per row; only the last reply decides the returned result, as in
                    // sendVMASprocessData.
                    ack = dataswap.WriteObjectOut("19W07", createXML(ht, null, ""));
                    getACK(ack, out code, out msg);
                    sjxh++;
                }
                // An empty table (one row or none) leaves ack empty, which parses as a failure
                // with code "-1".
                return getACK(ack, out code, out msg);
            }
            else
            {
                code = "-1";
                msg = "过程数据为null";
                return false;
            }
        }
        /// <summary>
        /// 发送怠轉數據
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendSDS(CARATWAIT carbj, SDS data, out string code, out string msg)
        {
            // Sends the final two-speed idle result as one record under 19W08.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            ht.Add("czy", carbj.CZY);
            ht.Add("ycy", carbj.JSY);
            ht.Add("hjwd", data.WD);
            ht.Add("hjsd", data.SD);
            ht.Add("hjdqy", data.DQY);
            // The excess air coefficient sent is the high-idle measured value.
            ht.Add("glkqxs", data.LAMDAHIGHCLZ);
            ht.Add("gdszs", data.ZSHIGH);
            ht.Add("gdshc", data.HCHIGHCLZ);
            ht.Add("gdsco", data.COHIGHCLZ);
            ht.Add("dszs", data.ZSLOW);
            ht.Add("dshc", data.HCLOWCLZ);
            ht.Add("dsco", data.COLOWCLZ);
            // dsjybj is always sent as "1".
            ht.Add("dsjybj", "1");
            string ack = dataswap.WriteObjectOut("19W08", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        #endregion
        #region 油检数据交换
        /// <summary>
        /// 怠速烟度工况
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：BTG</param>
        /// <param name="sjlx">工况类型：1快急 2怠速</param>
        /// <param name="sjxh">数据行号，排序</param>
        /// <param name="fdjzs">发动机转速 r/min</param>
        /// <param name="yw">油温 ℃</param>
        /// <param name="hjwd">环境温度 ℃</param>
        /// <param name="hjsd">环境湿度 %</param>
        /// <param name="hjdqy">环境大气压 kPa</param>
        /// <param name="ydz">烟度值读数 %(*10-2)</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendBTGprocessData(CARATWAIT carbj, DataTable dt, out string code, out string msg)
        {

            // Same per-row upload as sendSDSprocessData, with the smoke reading under ydz and
            // request code 19W09.
            if (dt != null)
            {
                string ack = "";
                int totalcount = dt.Rows.Count - 1;
                int sjxh = 1;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // The type is taken straight from the 时序类别 column.
                    string sjlx = dr["时序类别"].ToString();

                    Hashtable ht = new Hashtable();
                    ht.Add("jcxdh", lineid);
                    ht.Add("jylsh", carbj.JYLSH);
                    ht.Add("hphm", carbj.CLHP);
                    ht.Add("clsbdh", carbj.VIN);
                    ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
                    ht.Add("sjlx", sjlx);
                    ht.Add("sjxh", sjxh.ToString());
                    ht.Add("fdjzs", dr["转速"].ToString());
                    ht.Add("yw", dr["油温"].ToString());
                    ht.Add("hjwd", dr["环境温度"].ToString());
                    ht.Add("hjsd", dr["相对湿度"].ToString());
                    ht.Add("hjdqy", dr["大气压力"].ToString());
                    // The smoke column name must match the table exactly, or the indexer throws.
                    ht.Add("ydz", dr["烟度值读数"].ToString());
                    // Each row is a separate request; rejections of earlier rows are not reported
                    // separately.
                    ack = dataswap.WriteObjectOut("19W09", createXML(ht, null, ""));
                    getACK(ack, out code, out msg);
                    sjxh++;
                }
                return getACK(ack, out code, out msg);
            }
            else
            {
                code = "-1";
                msg = "过程数据为null";
                return false;
            }
        }
        /// <summary>
        /// 发送BTG数据
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：BTG</param>
        /// <param name="czy">操作员</param>
        /// <param name="ycy">引车员 </param>
        /// <param name="wd">环境温度</param>
        /// <param name="sd">环境湿度</param>
        /// <param name="dqy">环境大气压</param>
        /// <param name="ydz1">烟度值第一次检测 %(*10-2)</param>
        /// <param name="ydz2">烟度值第二次检测 %(*10-2)</param>
        /// <param name="ydz3">烟度值第三次检测 %(*10-2)</param>
        /// <param name="dszs">怠速转速 (r/min的10-1) </param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendBTG(CARATWAIT carbj, Zyjs_Btg data, out string code, out string msg)
        {
            // Sends the three smoke readings and the idle speed as one 19W10 record.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            ht.Add("czy", carbj.CZY);
            ht.Add("ycy", carbj.JSY);
            ht.Add("hjwd", data.WD);
            ht.Add("hjsd", data.SD);
            ht.Add("hjdqy", data.DQY);
            // The first, second and third readings go to ydz1, ydz2 and ydz3 in that order.
            ht.Add("ydz1", data.FIRSTDATA);
            ht.Add("ydz2", data.SECONDDATA);
            ht.Add("ydz3", data.THIRDDATA);
            ht.Add("dszs", data.DSZS);
            // Result comes from the single reply of this request.
            string ack = dataswap.WriteObjectOut("19W10", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        #endregion 油检数据交换

        #region 加载减速工况



        /// <summary> 
        /// 发送加載減速工况
        /// 加载减速工况 原始
        /// </summary>
        ///  <param name="jylsh">必填，交易流水号</param>  
        /// <param name="hphm">    号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。      </param>  
        ///  <param name="clsbdh"> 车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>  
        /// <param name="jyffdh">  检测方式代号 : 8，16，32      </param>
        /// <param name="sjlx">    工况类型:        0瞬时，1加载减速中，2加载减速平均     </param>
        /// <param name="sjxh">    数据行号，排序 </param>
        /// <param name="jznl">    扭矩 N.m(*10-2)</param>
        /// <param name="clsd">		车速 km/h(*10-1)</param>
        /// <param name="zsgl">	指示功率 kW(*10-2)</param>
        /// <param name="jsgl">	寄生功率 kW(*10-2) </param>
        /// <param name="jzgl">	加载功率 kW(*10-2) </param>
        /// <param name="glxzxs">功率修正系数</param>
        /// <param name="fdjzs">发动机转速 r/min</param>
        /// <param name="hjwd">	环境温度 ℃  </param>
        /// <param name="hjsd">相对湿度 %</param>
        /// <param name="hjdqy">大气压力 kPa</param>
        /// <param name="k">光吸收系数K m-1(*10-1)</param>
        /// <param name="co2">	CO2(*10-2) %</param>
        /// <param name="no">	NOx(*10-6) %</param>
        /// <param name="yw">油温 ℃</param> 
        /// <param name="code">反馈代码</param>     
        /// <param name="msg">反馈信息</param> 
        /// <returns></returns>
        public bool sendJZJSprocessData(CARATWAIT carbj, DataTable dt, out string code, out string msg)
        {
            // Translates the table's 时序类别 value into the service's sjlx and sends each matching
            // row from index 1 as a 19W11 request.
            if (dt != null)
            {
                string ack = "";
                int totalcount = dt.Rows.Count - 1;
                int sjxh = 1;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string sjlx = dr["时序类别"].ToString();
                    string jczt = dr["检测状态"].ToString();
                    // Type mapping: "1" becomes "0", "2" becomes "1", "3" and "4" become "2", "7"
                    // and "8" become "4", and "9" becomes "5". Any other value, e.g. "5" or "6",
                    // falls to the final else and the row is skipped.
                    if (sjlx == "1")
                    {
                        sjlx = "0";
                        jczt = "0";
                    }
                    else if (sjlx == "2")
                    {
                        sjlx = "1";
                        jczt = "0";
                    }
                    else if (sjlx == "3")
                    {
                        sjlx = "2";
                    }
                    else if (sjlx == "4")
                    {
                        sjlx = "2";
                        jczt = "2";
                    }
                    else if (sjlx == "7")
                    {
                        sjlx = "4";
                    }
                    else if (sjlx == "8")
                    {
                        sjlx = "4";
                        jczt = "2";
                    }
                    else if (sjlx == "9")
                    {
                        sjlx = "5";
                        jczt = "0";
                    }
                    else
                        continue;
                    // Only rows whose type matched one of the cases get here.
                    Hashtable ht = new Hashtable();
                    ht.Add("jcxdh", lineid);
                    ht.Add("jylsh", carbj.JYLSH);
                    ht.Add("hphm", carbj.CLHP);
                    ht.Add("clsbdh", carbj.VIN);
                    ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
                    ht.Add("sjlx", sjlx);
                    // sjxh is taken before it is incremented, so numbering starts at 1 and counts
                    // only sent rows.
                    ht.Add("sjxh", sjxh.ToString());
                    ht.Add("jznl", dr["扭矩"].ToString());
                    ht.Add("clsd", dr["车速"].ToString());
                    ht.Add("zsgl", dr["指示功率"].ToString());
                    ht.Add("jsgl", dr["寄生功率"].ToString());
                    ht.Add("jzgl", dr["功率"].ToString());
                    ht.Add("glxzxs", dr["DCF"].ToString());
                    ht.Add("fdjzs", dr["转速"].ToString());
                    ht.Add("hjwd", dr["环境温度"].ToString());
                    ht.Add("hjsd", dr["相对湿度"].ToString());
                    ht.Add("hjdqy", dr["大气压力"].ToString());
                    ht.Add("k", dr["光吸收系数K"].ToString());
                    ht.Add("co2", dr["CO2"].ToString());
                    ht.Add("no", dr["NOx"].ToString());
                    ht.Add("yw", dr["油温"].ToString());
                    // The increment comes after the value is stored in ht, so moving it above the
                    // Add would shift the numbering to start at 2.
                    sjxh++;
                    // One request per sent row; earlier rejections are overwritten by later
                    // replies.
                    ack = dataswap.WriteObjectOut("19W11", createXML(ht, null, ""));
                    getACK(ack, out code, out msg);
                    continue;
                }
                return getACK(ack, out code, out msg);
            }
            else
            {
                code = "-1";
                msg = "过程数据为null";
                return false;
            }
        }
        /// <summary>
        /// 发送加载减速数据值
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendJZJS(CARATWAIT carbj, JZJS data, out string code, out string msg)
        {
            // Sends the final lug-down result as one 19W12 record.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            ht.Add("czy", carbj.CZY);
            ht.Add("ycy", carbj.JSY);
            ht.Add("hjwd", data.WD);
            ht.Add("hjsd", data.SD);
            ht.Add("hjdqy", data.DQY);
            // The K values at 100% and 80% points and NO at 80% come from HK, EK and ENO.
            ht.Add("k100", data.HK);
            ht.Add("k80", data.EK);
            ht.Add("no80", data.ENO);
            ht.Add("zdlbgl", data.MAXLBGL);
            ht.Add("zdlbglzs", data.MAXLBZS);
            // Result comes from this single reply.
            string ack = dataswap.WriteObjectOut("19W12", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        #endregion
        #region 外检
        /// <summary>
        /// 外观检查
        /// 外观检查项目 原始
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyy">检验员</param>
        /// <param name="jyjg">检验项目中有一项不合格则整车为不合格1合格，2不合格</param>
        /// <param name="jyxm">检验项目，由检验项目编码及是否合格组成，格式：项目编码| 是否合格(Y/N),项目之间用‘|’分割，项目清单见下表。
        /// </param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendWJ(CARATWAIT carbj, CARINF model, OutLookCheckDataModel data, out string code, out string msg)
        {
            // Vehicles whose method is JZJS or ZYJS are treated as recheck vehicles for the visual
            // inspection.
            bool iscs = false;
            if (carbj.JCFF == "JZJS" || carbj.JCFF == "ZYJS")//外检时认为是重审车
            {
                iscs = true;
            }
            else
            {
                iscs = false;
            }
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            // The fuel name from CARINF must be a key of dic_rlzl, e.g. "汽油" is sent as "A"; any
            // other name throws before the request is built.
            ht.Add("rlzl", dic_rlzl[model.RLZL]);
            ht.Add("jyy", data.JYR);
            // Each check item is "1" when the model field is exactly "Y" and "0" otherwise,
            // including null or lowercase values.
            ht.Add("jx01", (data.Data1 == "Y" ? "1" : "0"));//车体是否有烧焦痕迹
            ht.Add("jx02", (data.Data2 == "Y" ? "1" : "0"));//车辆牌照是否符合要求
            ht.Add("jx03", (data.Data4 == "Y" ? "1" : "0"));//车辆类型是否合格
            // For recheck vehicles items jx04 and jx05 are sent as "2" regardless of the
            // inspection data.
            ht.Add("jx04", (iscs == true ? "2" : (data.Data6 == "Y" ? "1" : "0")));//排污系统是否正常
            ht.Add("jx05", (iscs == true ? "2" : (data.Data7 == "Y" ? "1" : "0")));//燃油系统是否正常
            ht.Add("jx06", (data.Data9 == "Y" ? "1" : "0"));//进气软管/管路是否正常
            ht.Add("jx07", (data.Data10 == "Y" ? "1" : "0"));//电器线路和真空软管是否正常
            ht.Add("jx08", (data.Data11 == "Y" ? "1" : "0"));//是否无损坏控制系统部件
            ht.Add("jx09", (data.Data12 == "Y" ? "1" : "0"));//防侧滑保护功能是否有效
            ht.Add("jx10", (data.Data13 == "Y" ? "1" : "0"));//燃料类型是否匹配
            ht.Add("jx11", (data.Data14 == "Y" ? "1" : "0"));//车载诊断系统(OBD)
            ht.Add("jx12", (data.Data15 == "Y" ? "1" : "0"));//是否安装多余尾气管
            ht.Add("jx13", (data.Data16 == "Y" ? "1" : "0"));//进气量控制系统是否正常
            ht.Add("jx14", (data.Data17 == "Y" ? "1" : "0"));//催化器等排放控制部件是否完好
            ht.Add("jx15", (data.Data18 == "Y" ? "1" : "0"));//是否装有怠速提升装置
            ht.Add("jx16", (data.Data19 == "Y" ? "1" : "0"));//管路是否泄漏
            // jx17 is "1" for recheck vehicles and "2" for the others.
            ht.Add("jx17", (iscs == true ? "1" : "2"));//车辆外观重审检查
            // The start time is two minutes before CheckTime, e.g. a check at 10:05:00 is reported
            // as running from 10:03:00 to 10:05:00.
            ht.Add("kssj", data.CheckTime.AddMinutes(-2).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("jssj", data.CheckTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // The overall result is "1" only when CheckResult is exactly "Y", otherwise "2".
            ht.Add("jyjg", (data.CheckResult == "Y" ? "1" : "2"));
            // This upload carries no method code; the vehicle is identified by serial number,
            // plate and identification code only.
            string ack = dataswap.WriteObjectOut("19W15", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        #endregion

        #region OBD数据交换



        /// <summary>
        /// OBD系统行驶记录检测  过程数据
        /// 加载减速	原始
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="sjxh">数据行号</param>
        /// <param name="jqmjdkd">节气门绝对开度</param>
        /// <param name="jsfhz">净输负荷值</param>
        /// <param name="qycgqxh">氧传感器信号</param>
        /// <param name="glkqxs">过量空气系数</param>
        /// <param name="cs">车速</param>
        /// <param name="fdjzs">发动机转速</param>
        /// <param name="jql">进气流量</param>
        /// <param name="jqyl">进气压力</param>
        /// <param name="ymkd">油门开度</param>
        /// <param name="fdjscgl">发动机输出功率</param>
        /// <param name="zyyl">制动压力</param>
        /// <param name="hyl">轮边扭矩</param>
        /// <param name="dycgqnd">电池储能装置剩余电量</param>
        /// <param name="nspsl">尿素液剩余量</param>
        /// <param name="pqwd">尾气排放温度</param>
        /// <param name="klpjqyc">颗粒捕集器温度</param>
        /// <param name="egrkd">EGR阀开度</param>
        /// <param name="rypsyl">柴油机油水分离器的水箱液位</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendOBDprocessData(CARATWAIT carbj, DataTable dt, out string code, out string msg)
        {
            if (dt != null)
            {
                string ack = "";
                // JZJS and ZYJS vehicles fill one set of OBD columns and leave the others empty;
                // every other method does the reverse. Both branches send the same keys, so the
                // message layout is the same.
                if (carbj.JCFF == "JZJS" || carbj.JCFF == "ZYJS")
                {
                    // Row 0 is skipped here as well.
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        Hashtable ht = new Hashtable();
                        ht.Add("jcxdh", lineid);
                        ht.Add("jylsh", carbj.JYLSH);
                        ht.Add("hphm", carbj.CLHP);
                        ht.Add("clsbdh", carbj.VIN);
                        // sjxh is the row index itself, so numbering starts at 1 and matches the
                        // table position rather than a separate counter.
                        ht.Add("sjxh", i.ToString());
                        // Fields that do not apply to this branch are sent as empty elements.
                        ht.Add("jqmjdkd", "");
                        ht.Add("jsfhz", "");
                        ht.Add("qycgqxh", "");
                        ht.Add("glkqxs", "");
                        ht.Add("cs", dr["obdspeed"].ToString());
                        ht.Add("fdjzs", dr["obdrotatespeed"].ToString());
                        ht.Add("jql", dr["obdjql"].ToString());
                        ht.Add("jqyl", "");
                        ht.Add("ymkd", dr["obdymkd"].ToString());
                        ht.Add("fdjscgl", dr["obdpower"].ToString());
                        ht.Add("zyyl", dr["obdzyyl"].ToString());
                        ht.Add("hyl", dr["obdhyl"].ToString());
                        ht.Add("dycgqnd", dr["obdnond"].ToString());
                        ht.Add("nspsl", dr["obdnspsl"].ToString());
                        ht.Add("pqwd", dr["obdwd"].ToString());
                        ht.Add("klpjqyc", dr["obdklbjqyc"].ToString());
                        ht.Add("egrkd", dr["obdEGRkd"].ToString());
                        ht.Add("rypsyl", dr["obdrypsyl"].ToString());
                        ack = dataswap.WriteObjectOut("19W16", createXML(ht, null, ""));
                        getACK(ack, out code, out msg);
                    }
                }
                else
                {
                    // Non-JZJS/ZYJS vehicles send throttle, load, oxygen sensor, lambda and intake
                    // pressure from their own columns.
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        Hashtable ht = new Hashtable();
                        ht.Add("jcxdh", lineid);
                        ht.Add("jylsh", carbj.JYLSH);
                        ht.Add("hphm", carbj.CLHP);
                        ht.Add("clsbdh", carbj.VIN);
                        ht.Add("sjxh", i.ToString());
                        // Column names differ between branches, so the table must hold the set
                        // that matches the vehicle's method.
                        ht.Add("jqmjdkd", dr["obdjqmjdkd"].ToString());
                        ht.Add("jsfhz", dr["obdjsfhz"].ToString());
                        ht.Add("qycgqxh", dr["obdqycgqxh"].ToString());
                        ht.Add("glkqxs", dr["obdlambda"].ToString());
                        ht.Add("cs", dr["obdspeed"].ToString());
                        ht.Add("fdjzs", dr["obdrotatespeed"].ToString());
                        ht.Add("jql", dr["obdjql"].ToString());
                        ht.Add("jqyl", dr["obdjqyl"].ToString());
                        // These fields are sent empty for this branch.
                        ht.Add("ymkd", "");
                        ht.Add("fdjscgl", "");
                        ht.Add("zyyl", "");
                        ht.Add("hyl", "");
                        ht.Add("dycgqnd", "");
                        ht.Add("nspsl", "");
                        ht.Add("pqwd", "");
                        ht.Add("klpjqyc", "");
                        ht.Add("egrkd", "");
                        ht.Add("rypsyl", "");
                        ack = dataswap.WriteObjectOut("19W16", createXML(ht, null, ""));
                        getACK(ack, out code, out msg);
                    }
                }
                // Only the last reply decides the result; an empty table leaves ack empty and
                // returns false with code "-1".
                return getACK(ack, out code, out msg);
            }
            else
            {
                code = "-1";
                msg = "过程数据为null";
                return false;
            }
        }
        /// <summary>
        /// 发送OBD检测数据
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。
        /// </param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyy">检验员</param>
        /// <param name="jyjg">检验结果</param>
        /// <param name="kssj">开始检测时间</param>
        /// <param name="jssj">结束检测时间</param>
        /// <param name="obdscqy">OBD设备生产企业</param>
        /// <param name="obdxh">OBD设备型号</param>
        /// <param name="obdxy">OBD协议</param>
        /// <param name="obdclsbdh">实际车辆识别代码</param>
        /// <param name="xshzyq">行驶记录仪要求</param>
        /// <param name="gzzsq">故障指示器（MIL）状态</param>
        /// <param name="txqk">通讯情况</param>
        /// <param name="txqkyy">未通过项目中文说明</param>
        /// <param name="gzbj">MIL故障标记</param>
        /// <param name="gzxx">故障代码</param>
        /// <param name="jxxm">检测结果</param>
        /// <param name="jxxmmx">未通过项目英文编码明细</param>
        /// <param name="ljxslc">累计行驶里程</param>
        /// <param name="gzxslc">MIL故障行驶里程</param>
        /// <param name="fdjcalid">发动机系统标定识别码</param>
        /// <param name="fdjcvn">发身体系统标定检验码</param>
        /// <param name="hclcalid">后处理系统标定识别码</param>
        /// <param name="hclcvn">后处理系统标定检验码</param>
        /// <param name="qtcalid">其他电控单元标定识别码</param>
        /// <param name="qtcvn">其他电控单元标定检验码</param>
        /// <param name="iuprlist">IUPR比数据值列表，格式(序号,完成次数/监测时间,分母值,IUPR比率)项目之间用‘|’分割</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendOBD(CARATWAIT carbj, equipmentModel equip, OBD data, out string code, out string msg)
        {
            // jxxm collects item codes from ZDJXZT, a '/'-separated status string in which a field
            // equal to "0" adds the item code tied to that position.
            string jxxm = "";//检测项目

            // SDS, ASM and VMAS vehicles check positions 3, 5, 6 and 8; every other method checks
            // positions 8, 11, 12, 13 and 14.
            if (carbj.JCFF == "SDS" || carbj.JCFF == "ASM" || carbj.JCFF == "VMAS")
            {
                List<string> jxlist = new List<string>();
                // ZDJXZT must have at least 9 fields on this path, or the index throws
                // IndexOutOfRangeException. For example, if positions 3 and 8 are "0" and 5 and 6
                // are not, jxxm becomes "1,4".
                if (data.ZDJXZT.Split('/')[3] == "0")
                    jxlist.Add("1");
                if (data.ZDJXZT.Split('/')[5] == "0")
                    jxlist.Add("2");
                if (data.ZDJXZT.Split('/')[6] == "0")
                    jxlist.Add("3");
                if (data.ZDJXZT.Split('/')[8] == "0")
                    jxlist.Add("4");
                // With no "0" at the checked positions the field is sent empty.
                if (jxlist.Count > 0)
                    jxxm = string.Join(",", jxlist);
                else
                    jxxm = "";
                /*
                　　1：MIL及相关线路检测
                　　2：故障码检测
                　　3：重要控制系统监测
                　　4：加载减速工况浓度监测
                　　5：催化转化器监测
                　　6：失火监测
                　　7：蒸发系统监测
                　　8：除EGR外的其他废气再循环系统监测
                　　9：二次空气喷射系统监测
                    */
            }
            else
            {
                // This path needs at least 15 fields in ZDJXZT.
                List<string> jxlist = new List<string>();

                // Position 8 gives item "4" on both paths.
                if (data.ZDJXZT.Split('/')[8] == "0")
                    jxlist.Add("4");
                if (data.ZDJXZT.Split('/')[11] == "0")
                    jxlist.Add("5");
                if (data.ZDJXZT.Split('/')[12] == "0")
                    jxlist.Add("6");
                if (data.ZDJXZT.Split('/')[13] == "0")
                    jxlist.Add("7");
                if (data.ZDJXZT.Split('/')[14] == "0")
                    jxlist.Add("8");
                if (jxlist.Count > 0)
                    jxxm = string.Join(",", jxlist);
                else
                    jxxm = "";
            }
            // Summary fields come from the OBD result, the equipment record and the vehicle
            // record; the IUPR rows are attached as a row group below.
            Hashtable ht = new Hashtable();
            //标准值，1-7，项目编码
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyy", data.BY1);
            // The result is "1" only when PDJG is "1", otherwise "2".
            ht.Add("jyjg", data.PDJG == "1" ? "1" : "2");
            ht.Add("kssj", data.StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("jssj", data.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("obdscqy", equip.OBDZZC);
            ht.Add("obdxh", equip.OBDXH);
            // The protocol field is always sent as "00".
            ht.Add("obdxy", "00");
            ht.Add("obdclsbdh", data.VIN);
            ht.Add("xshzyq", data.XSJYYQ);
            // MIL status "1" stays "1"; anything else is sent as "2".
            ht.Add("gzzsq", data.XSMILZT == "1" ? "1" : "2");
            ht.Add("txqk", data.TX);
            // The failure reason is sent only when communication did not report "1".
            ht.Add("txqkyy", data.TX == "1" ? "" : data.TXSBYY);
            // The fault flag is inverted: SCMILZT "1" is sent as "0" and anything else as "1".
            ht.Add("gzbj", data.SCMILZT == "1" ? "0" : "1");
            ht.Add("gzxx", data.GZDM);
            // Field 0 of ZDJXZT decides the overall item result: "1" there is sent as "0",
            // anything else as "1".
            ht.Add("jxxm", data.ZDJXZT.Split('/')[0] == "1" ? "0" : "1");
            ht.Add("jxxmmx", jxxm);
            ht.Add("ljxslc", data.XSLC);
            ht.Add("gzxslc", data.MILXSLC);
            // CALID and CVN are split on '_' and only parts 0, 2 and 4 are used, so each needs at
            // least five parts, e.g. "A_x_B_y_C" gives A, B and C for the engine, after-treatment
            // and other units.
            ht.Add("fdjcalid", data.CALID.Split('_')[0]);
            ht.Add("fdjcvn", data.CVN.Split('_')[0]);
            ht.Add("hclcalid", data.CALID.Split('_')[2]);
            ht.Add("hclcvn", data.CVN.Split('_')[2]);
            ht.Add("qtcalid", data.CALID.Split('_')[4]);
            ht.Add("qtcvn", data.CVN.Split('_')[4]);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            // SDS, ASM and VMAS vehicles send nine IUPR rows with xmmc 8 to 11 and 14 to 18; other
            // methods send seven rows with xmmc 1 to 7.
            if (carbj.JCFF == "SDS" || carbj.JCFF == "ASM" || carbj.JCFF == "VMAS")
            {
                ht2 = new Hashtable();
                ht2.Add("xmmc", "8");
                // Each IUPR string is split on '_' and parts 0, 2 and 4 go to wccs, fhcs and
                // iuprl, so each needs at least five parts.
                ht2.Add("wccs", data.IUPR1.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR1.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR1.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "9");
                ht2.Add("wccs", data.IUPR2.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR2.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR2.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "10");
                ht2.Add("wccs", data.IUPR3.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR3.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR3.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "11");
                ht2.Add("wccs", data.IUPR4.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR4.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR4.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "14");
                ht2.Add("wccs", data.IUPR5.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR5.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR5.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "15");
                ht2.Add("wccs", data.IUPR6.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR6.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR6.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "16");
                ht2.Add("wccs", data.IUPR7.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR7.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR7.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "17");
                ht2.Add("wccs", data.IUPR8.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR8.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR8.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "18");
                ht2.Add("wccs", data.IUPR9.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR9.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR9.Split('_')[4]);
                lt.Add(ht2);
            }
            else
            {
                // IUPR1 to IUPR7 map in order to xmmc 1 to 7; IUPR8 and IUPR9 are not sent on this
                // path.
                ht2 = new Hashtable();
                ht2.Add("xmmc", "1");//1EVAP系统监测
                ht2.Add("wccs", data.IUPR1.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR1.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR1.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "2");//2EGR&VVT系统监测
                ht2.Add("wccs", data.IUPR2.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR2.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR2.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "3");//3PF管系统监测
                ht2.Add("wccs", data.IUPR3.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR3.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR3.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "4");//4AI系统监测
                ht2.Add("wccs", data.IUPR4.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR4.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR4.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "5");//5催化转化器监测
                ht2.Add("wccs", data.IUPR5.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR5.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR5.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "6");//6失火监测
                ht2.Add("wccs", data.IUPR6.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR6.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR6.Split('_')[4]);
                lt.Add(ht2);
                ht2 = new Hashtable();
                ht2.Add("xmmc", "7");//7加载减速工况浓度监测
                ht2.Add("wccs", data.IUPR7.Split('_')[0]);
                ht2.Add("fhcs", data.IUPR7.Split('_')[2]);
                ht2.Add("iuprl", data.IUPR7.Split('_')[4]);
                lt.Add(ht2);
            }
            // The IUPR rows go under an "iupr" element with rownum set to their count.
            string ack = dataswap.WriteObjectOut("19W17", createXML(ht, lt, "iupr"));
            return getACK(ack, out code, out msg);
        }

        /// <summary>
        /// OBD系统行驶记录仪数据抓拍完毕
        /// </summary>
        /// <param name="jylsh">必填，交易流水号</param>
        /// <param name="hphm">号牌号码，请填写车辆登记本里的车牌号，由地区简称、汉字、阿拉伯数字、英文字母组成。</param>
        /// <param name="clsbdh">车辆识别代号，请填写车辆登记本里的车架号或VIN码，必须为17位。</param>
        /// <param name="jyffdh">检测方式代号：</param>
        /// <param name="jssj">抓取图片对应检测时点</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool capturePic(CARATWAIT carbj, out string code, out string msg)
        {

            // Marks the capture moment for the OBD record, identified like the other vehicle
            // uploads.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("jylsh", carbj.JYLSH);
            ht.Add("hphm", carbj.CLHP);
            ht.Add("clsbdh", carbj.VIN);
            ht.Add("jyffdh", dic_jcff[carbj.JCFF]);
            // The capture time is the local clock when the method runs.
            ht.Add("pssj", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string ack = dataswap.WriteObjectOut("19W18", createXML(ht, null, ""));
            return getACK(ack, out code, out msg);
        }
        #endregion
        #region 设备状态文件接口
        
       
        /// <summary>
        /// 发送八大设备状态文件
        /// </summary>
        /// <param name="czy">操作员，当前的操作人员</param>
        /// <param name="equip">设备类</param>
        /// <param name="data">设备状态类</param>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        public bool sendSpeedCali(string czy, equipmentModel equip, BDSdData data, out string code, out string msg)
        {
            // Uploads a speed calibration with three points as a jzxx row group under 19W19; the
            // device number is the dynamometer number from the equipment record.
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.CGJBH);
            ht.Add("jzr", czy);
            ht.Add("czy", czy);
            // The result is "1" when BDJG is "1" or "合格", otherwise "2".
            ht.Add("jzjg", (data.BDJG == "1" || data.BDJG == "合格") ? "1" : "2");
            // StartTime is parsed with the current culture; a string it cannot read throws
            // FormatException, which is not caught.
            ht.Add("jzsj", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            // Each point is a row with set value, measured value, absolute error and relative
            // error, taken in order from the 1, 2 and 3 fields.
            ht2 = new Hashtable();
            ht2.Add("sdsdz",data.BZZ1);
            ht2.Add("sdscz", data.SCZ1);
            ht2.Add("jdwc", data.JDWC1);
            ht2.Add("xdwc", data.XDWC1);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("sdsdz", data.BZZ2);
            ht2.Add("sdscz", data.SCZ2);
            ht2.Add("jdwc", data.JDWC2);
            ht2.Add("xdwc", data.XDWC2);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("sdsdz", data.BZZ3);
            ht2.Add("sdscz", data.SCZ3);
            ht2.Add("jdwc", data.JDWC3);
            ht2.Add("xdwc", data.XDWC3);
            lt.Add(ht2);
            // Rows are numbered 0 to 2 by createXML.
            string ack = dataswap.WriteObjectOut("19W19", createXML(ht, lt, "jzxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Same layout as sendSpeedCali with five force points and nlsdz/nlscz keys, under 19W20.
        /// code and msg are ref here, so callers must assign them before the call; getACK
        /// overwrites both.
        /// </summary>
        public bool sendForceCali(string czy, equipmentModel equip, BDNlData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.CGJBH);
            ht.Add("jzr", czy);
            ht.Add("czy", czy);
            // Same pass rule as the other calibrations: "1" or "合格" gives "1".
            ht.Add("jzjg", (data.BDJG == "1" || data.BDJG == "合格") ? "1" : "2");
            ht.Add("jzsj", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2 = new Hashtable();
            ht2.Add("nlsdz", data.BZZ1);
            ht2.Add("nlscz", data.SCZ1);
            ht2.Add("jdwc", data.JDWC1);
            ht2.Add("xdwc", data.XDWC1);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("nlsdz", data.BZZ2);
            ht2.Add("nlscz", data.SCZ2);
            ht2.Add("jdwc", data.JDWC2);
            ht2.Add("xdwc", data.XDWC2);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("nlsdz", data.BZZ3);
            ht2.Add("nlscz", data.SCZ3);
            ht2.Add("jdwc", data.JDWC3);
            ht2.Add("xdwc", data.XDWC3);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("nlsdz", data.BZZ4);
            ht2.Add("nlscz", data.SCZ4);
            ht2.Add("jdwc", data.JDWC4);
            ht2.Add("xdwc", data.XDWC4);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("nlsdz", data.BZZ5);
            ht2.Add("nlscz", data.SCZ5);
            ht2.Add("jdwc", data.JDWC5);
            ht2.Add("xdwc", data.XDWC5);
            lt.Add(ht2);
            // Five rows, numbered 0 to 4, under jzxx.
            string ack = dataswap.WriteObjectOut("19W20", createXML(ht, lt, "jzxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a gas analyser calibration as one jzxx row holding HC, CO, CO2 and NO standard,
        /// measured and error values, under 19W21; the device number is the analyser number.
        /// </summary>
        public bool sendFxyCali(string czy, equipmentModel equip, BDFqyData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.FXYBH);
            ht.Add("jzr", czy);
            ht.Add("czy", czy);
            ht.Add("jzjg", (data.Bdjg == "1" || data.Bdjg == "合格") ? "1" : "2");
            ht.Add("jzsj", DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"));
            // The pef value goes at the top level, not in the row.
            ht.Add("pef", data.Pef);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            // The table is new and already empty, so Clear does not change what is sent.
            ht2.Clear();
            ht2.Add("c3h8", data.C3H8);
            ht2.Add("hcscz", data.Hcclz);
            ht2.Add("hcjdwc", data.Hcabswc);
            ht2.Add("hcxdwc", data.Hcpc);
            ht2.Add("cobzz", data.Cobz);
            ht2.Add("coscz", data.Coclz);
            ht2.Add("cojdwc", data.Coabswc);
            ht2.Add("coxdwc", data.Copc);
            ht2.Add("co2bzz", data.Co2bz);
            ht2.Add("co2scz", data.Co2clz);
            ht2.Add("co2jdwc", data.Co2abswc);
            ht2.Add("co2xdwc", data.Co2pc);
            ht2.Add("nobzz", data.Nobz);
            ht2.Add("noscz", data.Noclz);
            ht2.Add("nojdwc", data.Noabswc);
            ht2.Add("noxdwc", data.Nopc);
            lt.Add(ht2);
            // A single row is sent with rownum "1".
            string ack = dataswap.WriteObjectOut("19W21", createXML(ht, lt, "jzxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a smoke meter calibration as four jzxx rows under 19W22: the zero point and the
        /// 50, 70 and 90 points, all formatted to two decimals.
        /// </summary>
        public bool sendYdjCali(string czy, equipmentModel equip, ZjYdjData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.YDJBH);
            ht.Add("jzr", czy);
            ht.Add("czy", czy);
            ht.Add("jzjg", (data.CheckResult1 == "1" || data.CheckResult1 == "合格") ? "1" : "2");
            ht.Add("jzsj", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2 = new Hashtable();
            // At the zero point the set value is "0", so the error equals the reading and NZero is
            // sent for both fields.
            ht2.Add("btgydsdz", "0");
            ht2.Add("btgydscz", data.NZero.ToString("0.00"));
            ht2.Add("gtgjdwc", data.NZero.ToString("0.00"));
            lt.Add(ht2);
            ht2 = new Hashtable();
            // Set, measured and error values come from LabelValueN50, N501 and Error501, e.g.
            // 49.876 is sent as "49.88".
            ht2.Add("btgydsdz", data.LabelValueN50.ToString("0.00"));
            ht2.Add("btgydscz", data.N501.ToString("0.00"));
            ht2.Add("gtgjdwc", data.Error501.ToString("0.00"));
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("btgydsdz", data.LabelValueN70.ToString("0.00"));
            ht2.Add("btgydscz", data.N701.ToString("0.00"));
            ht2.Add("gtgjdwc", data.Error701.ToString("0.00"));
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("btgydsdz", data.LabelValueN90.ToString("0.00"));
            ht2.Add("btgydscz", data.N901.ToString("0.00"));
            ht2.Add("gtgjdwc", data.Error901.ToString("0.00"));
            lt.Add(ht2);
            // Rows are numbered 0 to 3 in the order zero, 50, 70, 90.
            string ack = dataswap.WriteObjectOut("19W22", createXML(ht, lt, "jzxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a coast-down check from ZjJzhxData as two jcxx rows, high range then low range,
        /// under 19W23.
        /// </summary>
        public bool sendJzhxCheck(string cgjlx, string czy, equipmentModel equip, SYS_MODEL.ZjJzhxData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.CGJBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.ChecckResult == "1" || data.ChecckResult == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("cgjlx", cgjlx);
            ht.Add("jbgl", data.Gxdl);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2 = new Hashtable();
            // Cs1 and Cs2 hold "start,end" speeds; fewer than two comma parts make the index
            // throw.
            ht2.Add("kssd", data.Cs1.Split(',')[0]);
            ht2.Add("jssd", data.Cs1.Split(',')[1]);
            // The mean speed is the average of start and end to one decimal, e.g. "50,30" gives
            // "40.0"; both parts are parsed with the current culture and must be numbers.
            ht2.Add("mysd",(( double.Parse(data.Cs1.Split(',')[0])+double.Parse(data.Cs1.Split(',')[1]) )*0.5).ToString("0.0") );
            // High and low rows use Hpower/Hrealtime/Hvitualtime and Lpower/Lrealtime/Lvitualtime
            // respectively.
            ht2.Add("sdjzgl", data.Hpower.ToString());
            ht2.Add("jsgl", data.Jsgl1);
            ht2.Add("sjhxsj", data.Hrealtime.ToString());
            ht2.Add("llhxsj", data.Hvitualtime.ToString());
            ht2.Add("xdwc", data.Pc1);
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.Cs2.Split(',')[0]);
            ht2.Add("jssd", data.Cs2.Split(',')[1]);
            ht2.Add("mysd", ((double.Parse(data.Cs2.Split(',')[0]) + double.Parse(data.Cs2.Split(',')[1])) * 0.5).ToString("0.0"));
            ht2.Add("sdjzgl", data.Lpower.ToString());
            ht2.Add("jsgl", data.Jsgl2);
            ht2.Add("sjhxsj", data.Lrealtime.ToString());
            ht2.Add("llhxsj", data.Lvitualtime.ToString());
            ht2.Add("xdwc", data.Pc2);
            lt.Add(ht2);
            // Same request code as the BDJzhxData overload; only the source of the values differs.
            string ack = dataswap.WriteObjectOut("19W23", createXML(ht, lt, "jcxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Overload for BDJzhxData: the values come from comma-separated lists, and entries 0 and 2
        /// fill the two jcxx rows.
        /// </summary>
        public bool sendJzhxCheck(string cgjlx, string czy, equipmentModel equip, BDJzhxData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.CGJBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.BDJG == "1" || data.BDJG == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("cgjlx", cgjlx);
            // The base inertia is DIW formatted to one decimal.
            ht.Add("jbgl", data.DIW.ToString("0.0"));
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2 = new Hashtable();
            // Each HXQJ entry is "start-end", e.g. "50-30,...,35-15" gives 50 and 30 for the first
            // row and 35 and 15 for the second; entry 1 is not used.
            ht2.Add("kssd", data.HXQJ.Split(',')[0].Split('-')[0]);
            ht2.Add("jssd", data.HXQJ.Split(',')[0].Split('-')[1]);
            // MYSD, IHP, PLHP, ACDT, CCDT and WC each need at least three comma parts, since entry
            // 2 is read.
            ht2.Add("mysd", data.MYSD.Split(',')[0]);
            ht2.Add("sdjzgl", data.IHP.Split(',')[0]);
            ht2.Add("jsgl", data.PLHP.Split(',')[0]);
            ht2.Add("sjhxsj", data.ACDT.Split(',')[0]);
            ht2.Add("llhxsj", data.CCDT.Split(',')[0]);
            ht2.Add("xdwc", data.WC.Split(',')[0]);
            lt.Add(ht2);
            ht2 = new Hashtable();
            // The second row reads entry 2 of every list, matching the high/low order of the first
            // overload.
            ht2.Add("kssd", data.HXQJ.Split(',')[2].Split('-')[0]);
            ht2.Add("jssd", data.HXQJ.Split(',')[2].Split('-')[1]);
            ht2.Add("mysd", data.MYSD.Split(',')[2]);
            ht2.Add("sdjzgl", data.IHP.Split(',')[2]);
            ht2.Add("jsgl", data.PLHP.Split(',')[2]);
            ht2.Add("sjhxsj", data.ACDT.Split(',')[2]);
            ht2.Add("llhxsj", data.CCDT.Split(',')[2]);
            ht2.Add("xdwc", data.WC.Split(',')[2]);
            lt.Add(ht2);
            // Sent under 19W23, like the ZjJzhxData overload.
            string ack = dataswap.WriteObjectOut("19W23", createXML(ht, lt, "jcxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a parasitic loss check as six jcxx rows under 19W24, one per speed range.
        /// </summary>
        public bool sendJsglCheck(string cgjlx, string czy, equipmentModel equip, ZjJsglData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.CGJBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.ChecckResult == "1" || data.ChecckResult == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("cgjlx", cgjlx);
            ht.Add("jbgl", data.Diw);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2 = new Hashtable();
            // SpeedQJn holds "start~end", e.g. "96~80" gives kssd 96 and jssd 80; a missing '~'
            // makes the index throw.
            ht2.Add("kssd", data.SpeedQJ1.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ1.Split('~')[1]);
            // The nominal speed is formatted to one decimal.
            ht2.Add("mysd", data.NameSpeed1.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj1);
            ht2.Add("jsgl", data.Plhp1.ToString());
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.SpeedQJ2.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ2.Split('~')[1]);
            ht2.Add("mysd", data.NameSpeed2.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj2);
            ht2.Add("jsgl", data.Plhp2.ToString());
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.SpeedQJ3.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ3.Split('~')[1]);
            ht2.Add("mysd", data.NameSpeed3.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj3);
            ht2.Add("jsgl", data.Plhp3.ToString());
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.SpeedQJ4.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ4.Split('~')[1]);
            ht2.Add("mysd", data.NameSpeed4.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj4);
            ht2.Add("jsgl", data.Plhp4.ToString());
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.SpeedQJ5.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ5.Split('~')[1]);
            ht2.Add("mysd", data.NameSpeed5.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj5);
            ht2.Add("jsgl", data.Plhp5.ToString());
            lt.Add(ht2);
            ht2 = new Hashtable();
            ht2.Add("kssd", data.SpeedQJ6.Split('~')[0]);
            ht2.Add("jssd", data.SpeedQJ6.Split('~')[1]);
            ht2.Add("mysd", data.NameSpeed6.ToString("0.0"));
            ht2.Add("hxsj", data.Hxsj6);
            ht2.Add("jsgl", data.Plhp6.ToString());
            lt.Add(ht2);
            // Six rows, numbered 0 to 5.
            string ack = dataswap.WriteObjectOut("19W24", createXML(ht, lt, "jcxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a gas analyser check under 19W25; the check type is a top-level field and the
        /// standard gas type is inside the single jcxx row.
        /// </summary>
        public bool sendFxyCheck(string czy, equipmentModel equip, ZjFqyDlcData data, string jclx, string bzqlx, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.FXYBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.Bdjg == "1" || data.Bdjg == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"));
            // jclx and bzqlx are passed in by the caller and sent unchanged.
            ht.Add("jclx", jclx);
            ht.Add("pef", data.Pef);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2.Clear();
            // The row also carries the same HC, CO, CO2 and NO standard, measured and error fields
            // as the calibration upload.
            ht2.Add("bzqlx", bzqlx);
            ht2.Add("c3h8", data.C3H8);
            ht2.Add("hcscz", data.Hcclz);
            ht2.Add("hcjdwc", data.Hcabswc);
            ht2.Add("hcxdwc", data.Hcpc);
            ht2.Add("cobzz", data.Cobz);
            ht2.Add("coscz", data.Coclz);
            ht2.Add("cojdwc", data.Coabswc);
            ht2.Add("coxdwc", data.Copc);
            ht2.Add("co2bzz", data.Co2bz);
            ht2.Add("co2scz", data.Co2clz);
            ht2.Add("co2jdwc", data.Co2abswc);
            ht2.Add("co2xdwc", data.Co2pc);
            ht2.Add("nobzz", data.Nobz);
            ht2.Add("noscz", data.Noclz);
            ht2.Add("nojdwc", data.Noabswc);
            ht2.Add("noxdwc", data.Nopc);
            lt.Add(ht2);
            // Shares request code 19W25 with sendNoFxyCheck.
            string ack = dataswap.WriteObjectOut("19W25", createXML(ht, lt, "jcxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// NOx analyser variant of sendFxyCheck: same request code 19W25, but the device number is
        /// the NOx analyser number and the row carries CO2, NO and NO2 values.
        /// </summary>
        public bool sendNoFxyCheck(string czy, equipmentModel equip, ZjNOxDlcData data, string jclx, string bzqlx, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            // The NOx analyser number is used here instead of the gas analyser number.
            ht.Add("sbbh", equip.NOXFXYBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.Bdjg == "1" || data.Bdjg == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("jclx", jclx);
            Hashtable ht2 = new Hashtable();
            List<Hashtable> lt = new List<Hashtable>();
            ht2.Add("bzqlx", bzqlx);
            ht2.Add("co2bzz", data.Co2Bz.ToString());
            ht2.Add("co2scz", data.Co2Clz.ToString());
            ht2.Add("co2xdwc", data.Co2Relwc);
            ht2.Add("nobzz", data.NoBz.ToString());
            ht2.Add("noscz", data.NoClz.ToString());
            ht2.Add("noxdwc", data.NoRelwc);
            ht2.Add("no2bzz", data.No2Bz.ToString());
            ht2.Add("no2scz", data.No2Clz.ToString());
            ht2.Add("no2xdwc", data.No2Pc);
            lt.Add(ht2);
            // One row under jcxx, with rownum "1".
            string ack = dataswap.WriteObjectOut("19W25", createXML(ht, lt, "jcxx"));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a leak check result under 19W26 with no row group; code and msg are out
        /// parameters here, unlike the neighbouring ref methods.
        /// </summary>
        public bool sendFxyLeakCheck(string czy, equipmentModel equip, ZjFqyCgData data, out string code, out string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.FXYBH);
            ht.Add("czy", czy);
            // The result is "1" when TightnessResult is "1" or "合格".
            ht.Add("jcjg", (data.TightnessResult == "1" || data.TightnessResult == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse( data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            // The two-argument call uses createXML's defaults, so no row element is written.
            string ack = dataswap.WriteObjectOut("19W26", createXML(ht, null));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Same request code 19W26 for the NOx analyser, identified by its own device number.
        /// </summary>
        public bool sendNoFxyLeakCheck(string czy, equipmentModel equip, leakcheck data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.NOXFXYBH);
            ht.Add("czy", czy);
            ht.Add("jcjg", (data.TightnessResult == "1" || data.TightnessResult == "合格") ? "1" : "2");
            // starttime is formatted directly here; the other checks parse a string first.
            ht.Add("jcsj", data.starttime.ToString("yyyy-MM-dd HH:mm:ss"));
            string ack = dataswap.WriteObjectOut("19W26", createXML(ht, null));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads an ambient oxygen check under 19W27 against a fixed standard of 20.8.
        /// </summary>
        public bool sendFxyO2Check(string czy, equipmentModel equip, ZjFqyCgData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid);
            ht.Add("sbbh", equip.FXYBH);
            ht.Add("czy", czy);
            // The standard value is always "20.8".
            ht.Add("o2lcbzz", "20.8");
            ht.Add("o2lcscz", data.Yqyq);
            // The error is reading minus 20.8 to one decimal, e.g. "21.0" gives "0.2" and "20.5"
            // gives "-0.3"; Yqyq must parse as a number under the current culture.
            ht.Add("o2lcwc", (double.Parse(data.Yqyq)-20.8).ToString("0.0"));
            // The pass flag comes from YqO2pd, separate from the leak result.
            ht.Add("jcjg", (data.YqO2pd == "1" || data.YqO2pd == "合格") ? "1" : "2");
            ht.Add("jcsj", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            string ack = dataswap.WriteObjectOut("19W27", createXML(ht, null));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a flow meter oxygen check under 19W28 with high and low point standard, measured
        /// and error values, each formatted to one decimal.
        /// </summary>
        public bool sendLljO2Check(string czy, equipmentModel equip, BDLljData data, out string code, out string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid );
            ht.Add("sbbh", equip.LLJBH);
            ht.Add("czy", czy);
            // High-point values come from the O2glc fields and low-point values from the O2dlc
            // fields.
            ht.Add("o2glcbzz", data.O2glcbz.ToString("0.0"));
            ht.Add("o2glcscz", data.O2glcclz.ToString("0.0"));
            ht.Add("o2glcwc", data.O2glcwc.ToString("0.0"));
            ht.Add("o2dlcbzz", data.O2dlcbz.ToString("0.0"));
            ht.Add("o2dlcscz", data.O2dlcclz.ToString("0.0"));
            ht.Add("o2dlcwc", data.O2dlcwc.ToString("0.0"));
            ht.Add("jcjg", ((data.Bdjg == "1" || data.Bdjg == "合格") ? "1" : "2"));
            ht.Add("jcsj", DateTime.Parse( data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            // No row group: all values are top-level fields.
            string ack = dataswap.WriteObjectOut("19W28", createXML(ht, null));
            return getACK(ack, out code, out msg);
        }
        /// <summary>
        /// Uploads a weather station check under 19W29, comparing reference readings with the
        /// instrument's temperature, humidity and pressure, each to one decimal.
        /// </summary>
        public bool sendQxzCheck(string czy, equipmentModel equip, ZjQxzData data, ref string code, ref string msg)
        {
            Hashtable ht = new Hashtable();
            ht.Add("jcxdh", lineid );
            ht.Add("sbbh", equip.QXZBH);
            ht.Add("czy", czy);
            // The Actual fields go to hjwd/hjsd/hjdqy and the instrument's own readings go to
            // yqwd/yqsd/yqdqy.
            ht.Add("hjwd", data.ActualTemperature.ToString("0.0"));
            ht.Add("hjsd", data.ActualHumidity.ToString("0.0"));
            ht.Add("hjdqy", data.ActualAirPressure.ToString("0.0"));
            ht.Add("yqwd", data.Temperature.ToString("0.0"));
            ht.Add("yqsd", data.Humidity.ToString("0.0"));
            ht.Add("yqdqy", data.AirPressure.ToString("0.0"));
            ht.Add("jcjg", ((data.Zjjg == "1" || data.Zjjg == "合格") ? "1" : "2"));
            ht.Add("jcsj", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            // Single record with no row group; the result follows the shared "1" or "合格" rule
            // through Zjjg.
            string ack = dataswap.WriteObjectOut("19W29", createXML(ht, null));
            return getACK(ack, out code, out msg);
        }
        #endregion
        #endregion
    }
}
