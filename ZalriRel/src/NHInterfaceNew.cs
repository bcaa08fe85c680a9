/*
 * Talks to a remote vehicle-inspection service by building one XML request per call, sending it
 * through a single WebService object and turning the reply back into out or ref values, a
 * DataTable or a WaitCarInfo. The constructor runs first: it fills public code-to-label Hashtables
 * for callers and fixes the station, line and url that later requests reuse. The sending methods
 * follow one path: a fresh XmlDocument, ConvertXmlToString, the socket log, one sendRequest, then
 * a copy of the reply code and message. No per-call state is kept between methods. Test-scoped
 * calls carry a serial number on the root, the one UploadWaitCarInfo hands back in jylsh, and
 * SendTestData does the heaviest work by turning a process DataTable into method-specific Row
 * elements.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Data;
using System.Text;

namespace ZalriRel
{
    /// <summary>
    /// Client for the regulator service. Every request is an NHMessage root carrying StationNumber
    /// and LineNumber, with one Request child whose Name attribute selects the operation. It is
    /// serialized by ConvertXmlToString, logged, and sent through WebService.sendRequest. Most
    /// methods return true when the exchange completed and report the service result in error_code,
    /// where 0 means success. A few noted below return the service result directly.
    /// </summary>
    public class NhInterfaceNew
    {
        #region 变量
        /// <summary>
        /// stationID and lineID are fixed by the constructor and stamped on every message.
        /// SendTestData refuses to send when either is empty.
        /// </summary>
        private string stationID = "";//区域编码
        private string lineID = "";//线体编号
        /// <summary>
        /// A single WebService instance, built from the constructor url, serves every request of
        /// this object.
        /// </summary>
        private WebService outlineservice = null;

        /// <summary>
        /// Code-to-name tables filled in the constructor: each key is the code, each value the
        /// Chinese label. Hashtable keys are case-sensitive, so "a" will not find "A".
        /// </summary>
        public Hashtable ht_hpys = new Hashtable();
        /// <summary>
        /// ht_jcff keys are the strings "1" to "9". Hashtable compares keys with object equality,
        /// so looking up the int 1 finds nothing while the string "1" finds the first entry.
        /// Callers holding numeric codes must call ToString before the lookup.
        /// </summary>
        public Hashtable ht_jcff = new Hashtable();
        public Hashtable ht_syxz = new Hashtable();
        /// <summary>
        /// ht_gyfs runs from "1" to "10". Enumerating a Hashtable follows neither numeric nor
        /// insertion order, so a caller listing these for display has to sort. A plain string sort
        /// puts "10" straight after "1", ahead of "2".
        /// </summary>
        public Hashtable ht_gyfs = new Hashtable();
        public Hashtable ht_jqfs = new Hashtable();
        /// <summary>
        /// ht_rylb letter codes are not contiguous: they jump from "F" to "L" and from "Q" to "Y".
        /// A lookup for a missing code such as "G" returns null from the Hashtable indexer rather
        /// than throwing, so callers must test for null before using the label.
        /// </summary>
        public Hashtable ht_rylb = new Hashtable();
        public Hashtable ht_bsqxs = new Hashtable();
        public Hashtable ht_qdfs = new Hashtable();
        /// <summary>
        /// ht_bzlx has only three keys, "0", "1" and "9". Any other code, for example "2", yields
        /// null on lookup.
        /// </summary>
        public Hashtable ht_bzlx = new Hashtable();
        /// <summary>
        /// ht_pfbz covers "0" to "6" plus "9", eight entries in all. Codes "7" and "8" are absent
        /// and give null.
        /// </summary>
        public Hashtable ht_pfbz = new Hashtable();
        public Hashtable ht_rybxs = new Hashtable();
        public Hashtable ht_hcllx = new Hashtable();
        public Hashtable ht_chzz = new Hashtable();
        public Hashtable ht_jcxz = new Hashtable();
        /// <summary>
        /// ht_clzt skips "F" and jumps from "O" to "Z", so those gaps return null like any other
        /// unknown key.
        /// </summary>
        public Hashtable ht_clzt = new Hashtable();

        /// <summary>
        /// Reverse of ht_hpys: label to code. Both are filled by hand in the constructor and must
        /// be changed together, or a round trip from code to name and back will fail.
        /// </summary>
        public Hashtable ht_hpys_code = new Hashtable();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NhInterfaceNew(string station_id, string line_id, string url)
        {
            // Hashtable.Add throws ArgumentException on a repeated key, so adding a duplicate code
            // to any table below makes the constructor throw.
            ht_hpys.Add("1", "蓝牌");
            // Every key and value across these tables is a string, so a caller must use string
            // keys for every lookup. Table contents are fixed once the constructor returns,
            // although the fields stay public and a caller can still add to them.
            ht_hpys.Add("2", "黄牌");
            ht_hpys.Add("3", "白牌");
            ht_hpys.Add("4", "黑牌");
            ht_hpys.Add("5", "其他");
            // ht_jcff holds nine numbered test-method labels. SendTestData does not use this
            // table; it selects the operation from its own jcff text such as "ASM".
            ht_jcff.Add("1", "稳态工况法");
            ht_jcff.Add("2", "简易瞬态工况法");
            ht_jcff.Add("3", "加载减速法");
            ht_jcff.Add("4", "双怠速法");
            ht_jcff.Add("5", "不透光烟度法");
            ht_jcff.Add("6", "滤纸式烟度法");
            ht_jcff.Add("7", "农用车自由加速");
            ht_jcff.Add("8", "摩托车怠速");
            ht_jcff.Add("9", "摩托车双怠速");
            // ht_syxz has nineteen consecutive letter codes, "A" through "S", with no gaps, so any
            // letter from that range resolves to a label.
            ht_syxz.Add("A", "非营运");
            ht_syxz.Add("B", "公路客运");
            ht_syxz.Add("C", "公交客运");
            ht_syxz.Add("D", "出租客运");
            ht_syxz.Add("E", "旅游客运");
            ht_syxz.Add("F", "货运");
            ht_syxz.Add("G", "租赁");
            ht_syxz.Add("H", "警用");
            ht_syxz.Add("I", "消防");
            ht_syxz.Add("J", "救护");
            ht_syxz.Add("K", "工程抢险");
            ht_syxz.Add("L", "营转非");
            ht_syxz.Add("M", "出租转非");
            ht_syxz.Add("N", "教练");
            ht_syxz.Add("O", "幼儿校车");
            ht_syxz.Add("P", "小学生校车");
            ht_syxz.Add("Q", "初中生校车");
            ht_syxz.Add("R", "危险品运输");
            ht_syxz.Add("S", "中小学生校车");
            // ht_gyfs and ht_jqfs both end with a catch-all label for "other". In ht_gyfs it sits
            // at "10" and in ht_jqfs at "5".
            ht_gyfs.Add("1", "化油器");
            ht_gyfs.Add("2", "化油器改造");
            ht_gyfs.Add("3", "开环电喷");
            ht_gyfs.Add("4", "闭环电喷");
            ht_gyfs.Add("5", "高压共轨");
            ht_gyfs.Add("6", "泵油嘴");
            ht_gyfs.Add("7", "单体泵");
            ht_gyfs.Add("8", "直列泵");
            ht_gyfs.Add("9", "机械泵");
            ht_gyfs.Add("10", "其它");
            ht_jqfs.Add("1", "自然吸气");
            ht_jqfs.Add("2", "简机械增压");
            ht_jqfs.Add("3", "涡轮增压");
            ht_jqfs.Add("4", "涡轮增加中冷");
            ht_jqfs.Add("5", "其它");
            // ht_rylb has fourteen entries keyed by single upper-case letters.
            ht_rylb.Add("A", "汽油");
            ht_rylb.Add("B", "柴油");
            ht_rylb.Add("C", "电");
            ht_rylb.Add("D", "混合油");
            ht_rylb.Add("E", "天然气");
            ht_rylb.Add("F", "液化石油气");
            ht_rylb.Add("L", "甲醇");
            ht_rylb.Add("M", "乙醇");
            ht_rylb.Add("N", "太阳能");
            ht_rylb.Add("O", "混合动力");
            ht_rylb.Add("P", "氢");
            ht_rylb.Add("Q", "生物燃料");
            ht_rylb.Add("Y", "无(仅限全挂车等无动力的)");
            ht_rylb.Add("Z", "其它");
            // ht_bsqxs and ht_qdfs use the small codes "1" to "4". The same text, such as "1",
            // means different things in each table, so a code is only meaningful together with the
            // table it came from.
            ht_bsqxs.Add("1", "手动");
            ht_bsqxs.Add("2", "自动");
            ht_bsqxs.Add("3", "手自一体化");
            ht_bsqxs.Add("4", "其它");
            ht_qdfs.Add("1", "前驱");
            ht_qdfs.Add("2", "后驱");
            ht_qdfs.Add("3", "四驱");
            ht_qdfs.Add("4", "全时四驱");
            // ht_bzlx, ht_pfbz and ht_rybxs use "9" for their last category, leaving the codes
            // between the last real entry and "9" unassigned.
            ht_bzlx.Add("0", "绿标");
            ht_bzlx.Add("1", "黄标");
            ht_bzlx.Add("9", "其它");
            ht_pfbz.Add("0", "国 0");
            ht_pfbz.Add("1", "国Ⅰ");
            ht_pfbz.Add("2", "国Ⅱ");
            ht_pfbz.Add("3", "国Ⅲ");
            ht_pfbz.Add("4", "国Ⅳ");
            ht_pfbz.Add("5", "国Ⅴ");
            ht_pfbz.Add("6", "国Ⅵ");
            ht_pfbz.Add("9", "新能源");
            ht_rybxs.Add("1", "机械");
            ht_rybxs.Add("2", "电子控制");
            ht_rybxs.Add("9", "其它");
            // ht_hcllx numbers six after-treatment labels, "1" to "6". The labels are kept exactly
            // as written, including upper-case abbreviations.
            ht_hcllx.Add("1", "三元催化");
            ht_hcllx.Add("2", "DPF");
            ht_hcllx.Add("3", "SCE");
            ht_hcllx.Add("4", "DOC");
            ht_hcllx.Add("5", "POC");
            ht_hcllx.Add("6", "其它");
            // ht_chzz has three codes, and code "1" carries the label for none.
            ht_chzz.Add("1", "无");
            ht_chzz.Add("2", "可摘除");
            ht_chzz.Add("3", "不可摘除");
            // ht_jcxz numbers six inspection kinds, "1" to "6".
            ht_jcxz.Add("1", "定期检验");
            ht_jcxz.Add("2", "注册登记检验");
            ht_jcxz.Add("3", "实验比对");
            ht_jcxz.Add("4", "转入检验");
            ht_jcxz.Add("5", "委托检验");
            ht_jcxz.Add("6", "黄改绿检验");
            // ht_clzt is the largest table: fifteen letter codes with gaps, as noted on the field.
            ht_clzt.Add("A", "正常");
            ht_clzt.Add("B", "转出");
            ht_clzt.Add("C", "被盗抢");
            ht_clzt.Add("D", "停驶");
            ht_clzt.Add("E", "注销");
            ht_clzt.Add("G", "违法未处理");
            ht_clzt.Add("H", "海关监管");
            ht_clzt.Add("I", "事故未处理");
            ht_clzt.Add("J", "嫌疑车");
            ht_clzt.Add("K", "查封");
            ht_clzt.Add("L", "暂扣");
            ht_clzt.Add("M", "强制注销");
            ht_clzt.Add("N", "事故逃逸");
            ht_clzt.Add("O", "锁定");
            ht_clzt.Add("Z", "其他");

            // Each label here must match the ht_hpys value exactly, character for character, for
            // lookups by name to work.
            ht_hpys_code.Add("蓝牌", "1");
            // Each Add here reverses one ht_hpys entry. Five labels map back to "1" through "5",
            // so ht_hpys_code[ht_hpys["3"]] returns "3".
            ht_hpys_code.Add("黄牌", "2");
            ht_hpys_code.Add("白牌", "3");
            ht_hpys_code.Add("黑牌", "4");
            ht_hpys_code.Add("其他", "5");
            // The station and line set here are used unchanged for the life of the object; there
            // is no setter.
            stationID = station_id;
            // lineID ends up in the LineNumber attribute and stationID in StationNumber. Neither
            // value is checked here. Empty values are carried into the root attributes as empty
            // strings and are only refused by SendTestData.
            lineID = line_id;
            // Only the url is handed to WebService. Sending uses it later; nothing in this
            // constructor contacts the service.
            outlineservice = new WebService(url);
        }
        #endregion

        #region 基础方法
        /// <summary>
        /// 同步系统时间
        /// </summary>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <param name="sys_time">当前系统时间</param>
        /// <returns>是否同步成功，仅标识方法完成，通过error_code判断同步</returns>
        public bool GetSystemTime(out int error_code, out string error_info, out DateTime sys_time)
        {
            // error_code starts at 1 so that any exception before the reply arrives leaves a
            // non-zero code. Every method in this class uses the same starting value.
            error_code = 1;
            error_info = "";
            // sys_time starts as local time. It keeps that value whenever the service fails or the
            // reply cannot be parsed, so it is server time only when error_code is 0.
            sys_time = DateTime.Now;
            try
            {
                #region 创建XML
                // A new XmlDocument is built on every call and nothing is cached. A request built
                // in one call cannot leak elements into the next, and only outlineservice is
                // shared between calls.
                XmlDocument doc = new XmlDocument();

                // The root is created with an empty namespace, so NHMessage serializes without an
                // xmlns attribute.
                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                // SetAttribute writes the attribute even for an empty string. An empty stationID
                // therefore still serializes as StationNumber="", it does not drop the attribute.
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                // This lookup returns the root just appended, the same node as element_message.
                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                // CreateElement gives a node owned by doc but not yet in the tree. It becomes part
                // of the message only through the AppendChild on the root further down.
                XmlElement element_request = doc.CreateElement("Request");
                // GetTime needs no child elements: the operation name and the root attributes make
                // up the whole request.
                element_request.SetAttribute("Name", "GetTime");



                // Appending to node_nhmessage rather than element_message gives the same result,
                // because both refer to the one root element.
                node_nhmessage.AppendChild(element_request);

                // The document is turned into text before logging, so the log records exactly the
                // string passed to sendRequest, declaration included.
                string str = ConvertXmlToString(doc);

                // The request is logged before the network call. A send that throws therefore
                // still leaves the outgoing text in the socket log.
                ini.INIIO.saveSocketLogInf("发送(同步时间):\r\n" + str);
                #endregion
                // Exceptions from sendRequest are not caught separately. They reach the outer
                // catch, which returns false with error_code 1.
                ResponeMessage Rm = outlineservice.sendRequest(str);
                // Rm.errorCode is read here, so a null Rm would throw NullReferenceException at
                // this point and end in the outer catch. A null errorMessage or value is harmless:
                // string concatenation treats null as empty.
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // The reply code and message are copied before any parsing. The parse step can
                // then only change them to -1 and append a note, not lose the service text.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                if (error_code == 0)
                {
                    // The DataSet is only built for code 0. For any other code Rm.value is never
                    // read and sys_time keeps the local clock value.
                    DataSet ds = new DataSet();
                    // StringReader rejects a null string with ArgumentNullException. That happens
                    // outside the inner try, so a null Rm.value reaches the outer catch and the
                    // method returns false.
                    System.IO.StringReader sr = new System.IO.StringReader(Rm.value);
                    // XmlTextReader is created over the whole reply text. ReadXml below consumes
                    // it to the end.
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(sr);
                    // With XmlResolver set to null, the reader does not fetch external DTDs or
                    // entities referenced by the reply text.
                    reader.XmlResolver = null;
                    // ReadXml with no schema infers tables from element names: each repeated or
                    // nested element becomes a table named after it, and inferred columns hold
                    // strings. The rest of the method depends on the table name being exactly as
                    // the service writes it.
                    ds.ReadXml(reader);
                    // The inner try covers only the table lookup and the date parse. Malformed XML
                    // fails in ReadXml above and goes to the outer catch, returning false. A
                    // well-formed reply with the wrong shape stays here and returns true with -1.
                    try
                    {
                        DataTable dt = ds.Tables["Respond"];
                        // The time comes from the first row of the Respond table. A missing table,
                        // missing column or unparsable text lands in the catch below.
                        // DateTime.Parse uses the current culture.
                        sys_time = DateTime.Parse(dt.Rows[0]["SysTime"].ToString());
                    }
                    catch (Exception ex)
                    {
                        // -1 marks a reply that the service reported as successful but that could
                        // not be read. error_info keeps the service message and adds the parse
                        // error.
                        error_code = -1;
                        // The note is appended after the service message with a line break, so
                        // both texts reach the caller.
                        error_info += "\r\n解析返回数据出错：" + ex.Message;
                    }
                }
                #endregion
                // true means only that the exchange finished without an exception. A service error
                // or parse failure still returns true, so the result must be read from error_code.
                return true;
            }
            catch (Exception ex)
            {
                // Here error_code keeps its starting value 1, and any service message already
                // received is replaced by the exception text.
                error_info = "同步系统时间出错：" + ex.Message;
                // The prefix names the operation, so a caller logging error_info can tell which
                // request failed without knowing the call site.
                return false;
            }
        }
        /// <summary>
        /// 获取待检车辆列表
        /// </summary>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <param name="wait_car_list">待检列表表，表头为{number,series,hphm,hpys,vin,jcff}，无数据返回空表，调用方确定删除或是其他操作</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool GetWaitCarList(out int error_code, out string error_info, out DataTable wait_car_list)
        {
            // The starting values mirror GetSystemTime. A caller that gets false with error_code 1
            // knows the failure happened locally or during the send.
            error_code = 1;
            error_info = "";
            // wait_car_list is never null: it starts as an empty table and is replaced only by a
            // table with at least one row. The outer catch leaves it empty.
            wait_car_list = new DataTable();
            try
            {
                #region 创建XML
                // As in every request builder here, the document starts empty. The root is the
                // first node appended, so it becomes the document element.
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                // The bare XPath "NHMessage" matches because the root was created with an empty
                // namespace. A namespaced root would need an XmlNamespaceManager for this lookup
                // to succeed.
                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // GetVehicleList carries no filter elements, so the Request element stays empty
                // apart from its Name attribute.
                element_request.SetAttribute("Name", "GetVehicleList");

                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                // The log prefix names the operation, which lets the socket log be searched per
                // request type.
                ini.INIIO.saveSocketLogInf("发送(获取待检列表):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                // Rows are only read for code 0. Any other code leaves wait_car_list as the empty
                // table created above.
                if (error_code == 0)
                {
                    DataSet ds = new DataSet();
                    System.IO.StringReader sr = new System.IO.StringReader(Rm.value);
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(sr);
                    reader.XmlResolver = null;
                    // Schema inference names tables after elements. For example, a reply whose
                    // root holds two Row elements gives ds.Tables["Row"] with two DataRows and one
                    // column per child element name.
                    ds.ReadXml(reader);
                    try
                    {
                        // ds.Tables["Row"] is null when the reply has no Row element, so Contains
                        // is tested first. An empty result keeps error_code 0 and only appends a
                        // note to error_info. Callers must check the row count, not error_code, to
                        // tell that no vehicle is waiting.
                        if (ds.Tables.Contains("Row") && ds.Tables["Row"] != null && ds.Tables["Row"].Rows.Count > 0)
                        {
                            // The returned table is the one inferred by ReadXml. Its columns are
                            // whatever elements each Row held, all typed as string. Nested
                            // elements can add generated key columns.
                            wait_car_list = ds.Tables["Row"];
                        }
                        else
                        {
                            // The note follows the service message after a line break, so
                            // error_info reads as the service text and then this line.
                            error_info += "\r\n查询完成但未查到待检车辆";
                        }
                    }
                    catch (Exception ex)
                    {
                        // -1 marks a reply that arrived with code 0 but could not be turned into a
                        // table.
                        error_code = -1;
                        error_info += "\r\n解析返回数据出错：" + ex.Message;
                    }
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // wait_car_list keeps the empty table from the start, so a caller can bind or
                // count it without a null check even when the method returns false.
                error_info = "获取待检列表出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 获取待检车辆信息
        /// </summary>
        /// <param name="hphm">车牌号码</param>
        /// <param name="hpys">号牌颜色，与交换区域，例如蓝牌代码A；</param>
        /// <param name="vin">车辆识别代号</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <param name="wait_car_info">待检车辆信息</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool GetWaitCarInfo(string hphm, string hpys, string vin, out int error_code, out string error_info, out WaitCarInfo wait_car_info)
        {
            // Setting every out parameter first lets the method leave from any point below without
            // a compiler error and with defined values.
            error_code = 1;
            error_info = "";
            // A new WaitCarInfo is created before the request. A parse failure therefore returns
            // an object, possibly partly filled, and only the outer catch replaces it with null.
            wait_car_info = new WaitCarInfo();
            try
            {
                #region 创建XML

                // The request body is PlateNumber, PlateType and VIN inside VehicleInfo. The
                // caller supplies all three as plain strings.
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // GetVehicleInfo expects a VehicleInfo child, unlike GetVehicleList, which sends
                // none.
                element_request.SetAttribute("Name", "GetVehicleInfo");

                XmlElement element_vehicleinfo = doc.CreateElement("VehicleInfo");

                XmlElement element_platenumber = doc.CreateElement("PlateNumber");
                // hphm is put in as text. InnerText escapes characters such as & and < when the
                // document is saved, so plate text cannot break the XML structure.
                element_platenumber.InnerText = hphm;
                XmlElement element_platetype = doc.CreateElement("PlateType");
                // hpys is sent as given, with no lookup in ht_hpys or ht_hpys_code. The caller
                // must pass the code form the service expects.
                element_platetype.InnerText = hpys;
                XmlElement element_vin = doc.CreateElement("VIN");
                // VIN is copied unchanged, with no trimming or case conversion, so the service
                // receives exactly what the caller passed.
                element_vin.InnerText = vin;

                // Append order decides serialization order, so the body always reads PlateNumber,
                // PlateType, VIN.
                element_vehicleinfo.AppendChild(element_platenumber);
                element_vehicleinfo.AppendChild(element_platetype);
                element_vehicleinfo.AppendChild(element_vin);

                element_request.AppendChild(element_vehicleinfo);
                // VehicleInfo is placed in Request before Request is placed in the root. Both
                // steps finish before serialization, so the order of these two appends does not
                // change the output.
                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                // The outgoing log includes plate number and VIN in clear text, as part of the
                // full XML.
                ini.INIIO.saveSocketLogInf("发送(获取待检车辆信息):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // As before, the service code and message are kept even if parsing later changes
                // the code to -1.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                if (error_code == 0)
                {
                    DataSet ds = new DataSet();
                    System.IO.StringReader sr = new System.IO.StringReader(Rm.value);
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(sr);
                    reader.XmlResolver = null;
                    // ReadXml runs outside the inner try. Malformed reply text throws XmlException
                    // into the outer catch, which returns false and nulls wait_car_info.
                    ds.ReadXml(reader);
                    try
                    {
                        // Every column named below must be present in the reply. A missing
                        // VehicleInfo table leaves dt null, and a missing column makes the indexer
                        // throw ArgumentException. Both land in the inner catch with error_code
                        // -1. Fields assigned before the failure stay filled, so the caller may
                        // get a partly filled object.
                        DataTable dt = ds.Tables["VehicleInfo"];
                        // Only the first row is read. If the reply carried several VehicleInfo
                        // elements, the rest are ignored, and a table with no rows throws
                        // IndexOutOfRangeException into the inner catch.
                        wait_car_info.PlateNumber = dt.Rows[0]["PlateNumber"].ToString();
                        wait_car_info.PlateType = dt.Rows[0]["PlateType"].ToString();
                        // DateTime.Parse uses the current culture. An empty or unparsable
                        // RegistrationDate throws FormatException and stops reading at this field.
                        wait_car_info.RegistrationDate = DateTime.Parse(dt.Rows[0]["RegistrationDate"].ToString());
                        // An element present but empty in the reply gives DBNull or an empty
                        // string in the cell. DBNull.ToString() returns an empty string, so such
                        // fields come out as "" rather than throwing.
                        wait_car_info.Owner = dt.Rows[0]["Owner"].ToString();
                        wait_car_info.Phone = dt.Rows[0]["Phone"].ToString();
                        wait_car_info.Address = dt.Rows[0]["Address"].ToString();
                        // UseCharacter is stored as the raw code. Turning it into a label would
                        // need a lookup in ht_syxz, which this method does not do.
                        wait_car_info.UseCharacter = dt.Rows[0]["UseCharacter"].ToString();
                        wait_car_info.Manufacturer = dt.Rows[0]["Manufacturer"].ToString();
                        wait_car_info.Brand = dt.Rows[0]["Brand"].ToString();
                        wait_car_info.Model = dt.Rows[0]["Model"].ToString();
                        // ProductionDate is parsed the same way. A bad value leaves every field
                        // after it at its default.
                        wait_car_info.ProductionDate = DateTime.Parse(dt.Rows[0]["ProductionDate"].ToString());
                        wait_car_info.VIN = dt.Rows[0]["VIN"].ToString();
                        wait_car_info.ChassisModel = dt.Rows[0]["ChassisModel"].ToString();
                        wait_car_info.VehicleType = dt.Rows[0]["VehicleType"].ToString();
                        // Masses, capacities and distances stay strings, with no numeric check, so
                        // units and number formatting are whatever the service sent.
                        wait_car_info.MaximumTotalMass = dt.Rows[0]["MaximumTotalMass"].ToString();
                        wait_car_info.UnladenMass = dt.Rows[0]["UnladenMass"].ToString();
                        wait_car_info.AxleMass = dt.Rows[0]["AxleMass"].ToString();
                        wait_car_info.RatedLoadingMass = dt.Rows[0]["RatedLoadingMass"].ToString();
                        wait_car_info.RatedPassengerCapacity = dt.Rows[0]["RatedPassengerCapacity"].ToString();
                        wait_car_info.TyrePressure = dt.Rows[0]["TyrePressure"].ToString();
                        wait_car_info.TravelledDistance = dt.Rows[0]["TravelledDistance"].ToString();
                        // The engine fields are read in the same row and are subject to the same
                        // missing-column rule as everything above.
                        wait_car_info.EngineManufacturer = dt.Rows[0]["EngineManufacturer"].ToString();
                        wait_car_info.EngineModel = dt.Rows[0]["EngineModel"].ToString();
                        wait_car_info.EngineNumber = dt.Rows[0]["EngineNumber"].ToString();
                        wait_car_info.EngineStroke = dt.Rows[0]["EngineStroke"].ToString();
                        wait_car_info.Displacement = dt.Rows[0]["Displacement"].ToString();
                        wait_car_info.CylinderNumber = dt.Rows[0]["CylinderNumber"].ToString();
                        // OilSupplyMode and AirIntakeMode stay raw codes; ht_gyfs and ht_jqfs hold
                        // their labels for callers who need them.
                        wait_car_info.OilSupplyMode = dt.Rows[0]["OilSupplyMode"].ToString();
                        wait_car_info.AirIntakeMode = dt.Rows[0]["AirIntakeMode"].ToString();
                        // HasCatalyticConverter is copied as text and not turned into a bool, so
                        // the caller sees the service's own representation.
                        wait_car_info.HasCatalyticConverter = dt.Rows[0]["HasCatalyticConverter"].ToString();
                        // FuelType is a raw code; ht_rylb maps its letters to labels.
                        wait_car_info.FuelType = dt.Rows[0]["FuelType"].ToString();
                        wait_car_info.FuelMark = dt.Rows[0]["FuelMark"].ToString();
                        wait_car_info.DoubleFuel = dt.Rows[0]["DoubleFuel"].ToString();
                        wait_car_info.FuelType2 = dt.Rows[0]["FuelType2"].ToString();
                        wait_car_info.FuelMark2 = dt.Rows[0]["FuelMark2"].ToString();
                        wait_car_info.RatedRev = dt.Rows[0]["RatedRev"].ToString();
                        wait_car_info.RatedPower = dt.Rows[0]["RatedPower"].ToString();
                        wait_car_info.MaximumNetPower = dt.Rows[0]["MaximumNetPower"].ToString();
                        // GearBoxType and DriveType are raw codes, matching the keys of ht_bsqxs
                        // and ht_qdfs.
                        wait_car_info.GearBoxType = dt.Rows[0]["GearBoxType"].ToString();
                        wait_car_info.GearNumber = dt.Rows[0]["GearNumber"].ToString();
                        wait_car_info.DriveType = dt.Rows[0]["DriveType"].ToString();
                        wait_car_info.EPSign = dt.Rows[0]["EPSign"].ToString();
                        wait_car_info.CertificateNumber = dt.Rows[0]["CertificateNumber"].ToString();
                        wait_car_info.ExhaustPipeNumber = dt.Rows[0]["ExhaustPipeNumber"].ToString();
                        wait_car_info.TCS = dt.Rows[0]["TCS"].ToString();
                        wait_car_info.FuelPumpMode = dt.Rows[0]["FuelPumpMode"].ToString();
                        wait_car_info.IsPassengerVehicle = dt.Rows[0]["IsPassengerVehicle"].ToString();
                        // EmissionStandard is a raw code, the same form as the keys of ht_pfbz.
                        wait_car_info.EmissionStandard = dt.Rows[0]["EmissionStandard"].ToString();
                        wait_car_info.EndTime = dt.Rows[0]["EndTime"].ToString();
                        wait_car_info.VerifyStatus = dt.Rows[0]["VerifyStatus"].ToString();
                        // Judge is the last column read. Reaching it means every column above was
                        // present and both dates parsed.
                        wait_car_info.Judge = dt.Rows[0]["Judge"].ToString();

                    }
                    catch (Exception ex)
                    {
                        // The parse error replaces the service code but keeps the object. Fields
                        // read before the failure remain set.
                        error_code = -1;
                        error_info += "\r\n解析返回数据出错：" + ex.Message;
                    }
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // Only a failure outside the reply parsing nulls the result. A reply that could
                // not be read still returns a non-null, possibly partial object with error_code
                // -1.
                wait_car_info = null;
                // The prefix is followed by the exception text; the service message, if one
                // arrived, is overwritten here.
                error_info = "获取待检车辆信息出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 上报待检车辆信息（报检）
        /// </summary>
        /// <param name="model">UploadCarInfo类型变量，存储了车辆报检信息</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <param name="jylsh">若error_code=0，返回交易流水号，否则返回空</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool UploadWaitCarInfo(UploadCarInfo model, out int error_code, out string error_info, out string jylsh)
        {
            // jylsh starts empty. It stays empty when the method fails before the reply arrives.
            error_code = 1;
            error_info = "";
            jylsh = "";
            try
            {
                #region 创建XML
                // The inspection record is the largest request in the class, built here as one
                // flat list of child elements.
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);

                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // The operation name VehicleInspection is also the name of the child element
                // created next.
                element_request.SetAttribute("Name", "VehicleInspection");

                // The variable element_vehicleinfo serializes under the tag VehicleInspection; the
                // string passed to CreateElement decides the tag.
                XmlElement element_vehicleinfo = doc.CreateElement("VehicleInspection");

                // Every element is created up front and filled later. An optional field left empty
                // still has its element ready for the append section.
                XmlElement element_itemtype = doc.CreateElement("ItemType");
                XmlElement element_testsn = doc.CreateElement("TestSN");
                XmlElement element_itemobd = doc.CreateElement("ItemOBD");
                XmlElement element_itemeecs = doc.CreateElement("ItemEecs");
                XmlElement element_testtype = doc.CreateElement("TestType");
                XmlElement element_testcharacter = doc.CreateElement("TestCharacter");
                XmlElement element_entryclerk = doc.CreateElement("EntryClerk");
                XmlElement element_firsttestdate = doc.CreateElement("FirstTestDate");
                XmlElement element_testperiod = doc.CreateElement("TestPeriod");
                XmlElement element_entrytime = doc.CreateElement("EntryTime");
                XmlElement element_entrypcip = doc.CreateElement("EntryPCIP");
                XmlElement element_platenumber = doc.CreateElement("PlateNumber");
                XmlElement element_platetype = doc.CreateElement("PlateType");
                XmlElement element_platespecies = doc.CreateElement("PlateSpecies");
                XmlElement element_registrationdate = doc.CreateElement("RegistrationDate");
                XmlElement element_owner = doc.CreateElement("Owner");
                XmlElement element_phone = doc.CreateElement("Phone");
                XmlElement element_address = doc.CreateElement("Address");
                XmlElement element_usecharacter = doc.CreateElement("UseCharacter");
                XmlElement element_manufacturer = doc.CreateElement("Manufacturer");
                XmlElement element_brand = doc.CreateElement("Brand");
                XmlElement element_model = doc.CreateElement("Model");
                XmlElement element_productiondate = doc.CreateElement("ProductionDate");
                XmlElement element_VIN = doc.CreateElement("VIN");
                XmlElement element_chassismodel = doc.CreateElement("ChassisModel");
                XmlElement element_chassismanufacturer = doc.CreateElement("ChassisManufacturer");
                XmlElement element_vehicletype = doc.CreateElement("VehicleType");
                XmlElement element_maximumtotalmass = doc.CreateElement("MaximumTotalMass");
                XmlElement element_benchmarkmass = doc.CreateElement("BenchmarkMass");
                XmlElement element_unladenmass = doc.CreateElement("UnladenMass");
                XmlElement element_axlemass = doc.CreateElement("AxleMass");
                XmlElement element_ratedloadingmass = doc.CreateElement("RatedLoadingMass");
                XmlElement element_ratedpassengercapacity = doc.CreateElement("RatedPassengerCapacity");
                XmlElement element_tyrepressure = doc.CreateElement("TyrePressure");
                XmlElement element_travelleddistance = doc.CreateElement("TravelledDistance");
                XmlElement element_enginemanufacturer = doc.CreateElement("EngineManufacturer");
                XmlElement element_enginemodel = doc.CreateElement("EngineModel");
                XmlElement element_enginenumber = doc.CreateElement("EngineNumber");
                XmlElement element_enginestroke = doc.CreateElement("EngineStroke");
                XmlElement element_displacement = doc.CreateElement("Displacement");
                XmlElement element_cylindernumber = doc.CreateElement("CylinderNumber");
                XmlElement element_oilsupplymode = doc.CreateElement("OilSupplyMode");
                XmlElement element_airintakemode = doc.CreateElement("AirIntakeMode");
                XmlElement element_hascatalyticconverter = doc.CreateElement("HasCatalyticConverter");
                XmlElement element_catalyticconvertermodel = doc.CreateElement("CatalyticConverterModel");
                XmlElement element_fueltype = doc.CreateElement("FuelType");
                XmlElement element_fuelmark = doc.CreateElement("FuelMark");
                XmlElement element_doublefuel = doc.CreateElement("DoubleFuel");
                XmlElement element_fueltype2 = doc.CreateElement("FuelType2");
                XmlElement element_fuelmark2 = doc.CreateElement("FuelMark2");
                XmlElement element_ratedrev = doc.CreateElement("RatedRev");
                XmlElement element_ratedpower = doc.CreateElement("RatedPower");
                XmlElement element_maximumnetpower = doc.CreateElement("MaximumNetPower");
                XmlElement element_gearboxtype = doc.CreateElement("GearBoxType");
                XmlElement element_gearnumber = doc.CreateElement("GearNumber");
                XmlElement element_drivetype = doc.CreateElement("DriveType");
                XmlElement element_epsign = doc.CreateElement("EPSign");
                XmlElement element_certificatenumber = doc.CreateElement("CertificateNumber");
                XmlElement element_exhaustpipenumber = doc.CreateElement("ExhaustPipeNumber");
                XmlElement element_tcs = doc.CreateElement("TCS");
                XmlElement element_fuelpumpmode = doc.CreateElement("FuelPumpMode");
                XmlElement element_ispassengervehicle = doc.CreateElement("IsPassengerVehicle");
                XmlElement element_emissionstandard = doc.CreateElement("EmissionStandard");
                XmlElement element_bde = doc.CreateElement("BDE");
                XmlElement element_hcltype = doc.CreateElement("HCLType");
                XmlElement element_hasobd = doc.CreateElement("HasOBD");
                XmlElement element_motormodel = doc.CreateElement("MotorModel");
                XmlElement element_energystoragedevicemodel = doc.CreateElement("EnergyStorageDeviceModel");
                XmlElement element_batterycapacity = doc.CreateElement("BatteryCapacity");
                XmlElement element_hasdpf = doc.CreateElement("HasDPF");
                XmlElement element_dpfmodel = doc.CreateElement("DPFModel");
                XmlElement element_hasscr = doc.CreateElement("HasSCR");
                XmlElement element_scrmodel = doc.CreateElement("SCRModel");
                XmlElement element_isegr = doc.CreateElement("IsEGR");
                XmlElement element_ispc = doc.CreateElement("IsPC");
                XmlElement element_isfe = doc.CreateElement("IsFE");
                XmlElement element_hasremoteobd = doc.CreateElement("HasRemoteOBD");
                XmlElement element_vehiclestatus = doc.CreateElement("VehicleStatus");
                XmlElement element_vehiclenumber = doc.CreateElement("VehicleNumber");

                // The first read of model throws NullReferenceException when model is null. That
                // ends in the outer catch with error_code 1 and nothing sent.
                element_itemtype.InnerText = model.ItemType;
                element_testsn.InnerText = model.TestSN;
                element_itemobd.InnerText = model.ItemOBD;
                element_itemeecs.InnerText = model.ItemEecs;
                element_testtype.InnerText = model.TestType;
                element_testcharacter.InnerText = model.TestCharacter;
                // Text fields from the model go in as given; InnerText escapes XML special
                // characters on save.
                element_entryclerk.InnerText = model.EntryClerk;
                // FirstTestDate and EntryTime are sent with date and time, while RegistrationDate
                // and ProductionDate below carry the date only.
                element_firsttestdate.InnerText = model.FirstTestDate.ToString("yyyy-MM-dd HH:mm:ss");
                element_testperiod.InnerText = model.TestPeriod;
                // In a custom format the ':' character stands for the current culture's time
                // separator. With the usual ':' separator, 25 October 2014 at 15:29:06 prints as
                // 2014-10-25 15:29:06.
                element_entrytime.InnerText = model.EntryTime.ToString("yyyy-MM-dd HH:mm:ss");
                element_entrypcip.InnerText = model.EntryPCIP;
                element_platenumber.InnerText = model.PlateNumber;
                element_platetype.InnerText = model.PlateType;
                element_platespecies.InnerText = model.PlateSpecies;
                // The time of day is dropped: a RegistrationDate of 2010-03-05 14:00 goes out as
                // 2010-03-05.
                element_registrationdate.InnerText = model.RegistrationDate.ToString("yyyy-MM-dd");
                element_owner.InnerText = model.Owner;
                element_phone.InnerText = model.Phone;
                element_address.InnerText = model.Address;
                element_usecharacter.InnerText = model.UseCharacter;
                element_manufacturer.InnerText = model.Manufacturer;
                element_brand.InnerText = model.Brand;
                element_model.InnerText = model.Model;
                element_productiondate.InnerText = model.ProductionDate.ToString("yyyy-MM-dd");
                // VIN is a required field here, copied without an empty check.
                element_VIN.InnerText = model.VIN;
                // Optional fields get text only when non-null and non-empty. Their elements are
                // still appended below, so the service always receives every element, possibly
                // empty, and never a missing one.
                if (model.ChassisModel != null && model.ChassisModel != "")
                    element_chassismodel.InnerText = model.ChassisModel;
                if (model.ChassisManufacturer != null && model.ChassisManufacturer != "")
                    element_chassismanufacturer.InnerText = model.ChassisManufacturer;
                // VehicleType, MaximumTotalMass and BenchmarkMass are copied without a check; an
                // empty string among them yields an empty element, the same shape as an unset
                // optional.
                element_vehicletype.InnerText = model.VehicleType;
                element_maximumtotalmass.InnerText = model.MaximumTotalMass;
                element_benchmarkmass.InnerText = model.BenchmarkMass;
                if (model.UnladenMass != null && model.UnladenMass != "")
                    element_unladenmass.InnerText = model.UnladenMass;
                if (model.AxleMass != null && model.AxleMass != "")
                    element_axlemass.InnerText = model.AxleMass;
                if (model.RatedLoadingMass != null && model.RatedLoadingMass != "")
                    element_ratedloadingmass.InnerText = model.RatedLoadingMass;
                // Passenger capacity, tyre pressure, distance and engine identity are copied as
                // plain strings, with no numeric validation.
                element_ratedpassengercapacity.InnerText = model.RatedPassengerCapacity;
                element_tyrepressure.InnerText = model.TyrePressure;
                element_travelleddistance.InnerText = model.TravelledDistance;
                element_enginemanufacturer.InnerText = model.EngineManufacturer;
                element_enginemodel.InnerText = model.EngineModel;
                element_enginenumber.InnerText = model.EngineNumber;
                if (model.EngineStroke != null && model.EngineStroke != "")
                    element_enginestroke.InnerText = model.EngineStroke;
                // Displacement and CylinderNumber are copied directly, while EngineStroke just
                // above is optional.
                element_displacement.InnerText = model.Displacement;
                element_cylindernumber.InnerText = model.CylinderNumber;
                element_oilsupplymode.InnerText = model.OilSupplyMode;
                element_airintakemode.InnerText = model.AirIntakeMode;
                // HasCatalyticConverter is copied directly, while the model of the converter right
                // after it is optional.
                element_hascatalyticconverter.InnerText = model.HasCatalyticConverter;
                if (model.CatalyticConverterModel != null && model.CatalyticConverterModel != "")
                    element_catalyticconvertermodel.InnerText = model.CatalyticConverterModel;
                // FuelType is copied directly, but FuelMark and the second-fuel fields are
                // optional. A single-fuel vehicle can leave DoubleFuel, FuelType2 and FuelMark2
                // empty and still get those elements, without text.
                element_fueltype.InnerText = model.FuelType;
                if (model.FuelMark != null && model.FuelMark != "")
                    element_fuelmark.InnerText = model.FuelMark;
                if (model.DoubleFuel != null && model.DoubleFuel != "")
                    element_doublefuel.InnerText = model.DoubleFuel;
                if (model.FuelType2 != null && model.FuelType2 != "")
                    element_fueltype2.InnerText = model.FuelType2;
                if (model.FuelMark2 != null && model.FuelMark2 != "")
                    element_fuelmark2.InnerText = model.FuelMark2;
                if (model.RatedRev != null && model.RatedRev != "")
                    element_ratedrev.InnerText = model.RatedRev;
                // RatedPower is copied directly; MaximumNetPower next to it is optional.
                element_ratedpower.InnerText = model.RatedPower;
                if (model.MaximumNetPower != null && model.MaximumNetPower != "")
                    element_maximumnetpower.InnerText = model.MaximumNetPower;
                // Gearbox type, gear count and drive type are copied without checks.
                element_gearboxtype.InnerText = model.GearBoxType;
                element_gearnumber.InnerText = model.GearNumber;
                element_drivetype.InnerText = model.DriveType;
                if (model.EPSign != null && model.EPSign != "")
                    element_epsign.InnerText = model.EPSign;
                if (model.CertificateNumber != null && model.CertificateNumber != "")
                    element_certificatenumber.InnerText = model.CertificateNumber;
                if (model.ExhaustPipeNumber != null && model.ExhaustPipeNumber != "")
                    element_exhaustpipenumber.InnerText = model.ExhaustPipeNumber;
                if (model.TCS != null && model.TCS != "")
                    element_tcs.InnerText = model.TCS;
                if (model.FuelPumpMode != null && model.FuelPumpMode != "")
                    element_fuelpumpmode.InnerText = model.FuelPumpMode;
                // IsPassengerVehicle, EmissionStandard and BDE are copied without checks, while
                // HCLType after them is optional.
                element_ispassengervehicle.InnerText = model.IsPassengerVehicle;
                element_emissionstandard.InnerText = model.EmissionStandard;
                element_bde.InnerText = model.BDE;
                if (model.HCLType != null && model.HCLType != "")
                    element_hcltype.InnerText = model.HCLType;
                // HasOBD is copied directly; the motor, storage, DPF, SCR and related fields that
                // follow are optional.
                element_hasobd.InnerText = model.HasOBD;
                if (model.MotorModel != null && model.MotorModel != "")
                    element_motormodel.InnerText = model.MotorModel;
                if (model.EnergyStorageDeviceModel != null && model.EnergyStorageDeviceModel != "")
                    element_energystoragedevicemodel.InnerText = model.EnergyStorageDeviceModel;
                if (model.BatteryCapacity != null && model.BatteryCapacity != "")
                    element_batterycapacity.InnerText = model.BatteryCapacity;
                if (model.HasDPF != null && model.HasDPF != "")
                    element_hasdpf.InnerText = model.HasDPF;
                if (model.DPFModel != null && model.DPFModel != "")
                    element_dpfmodel.InnerText = model.DPFModel;
                if (model.HasSCR != null && model.HasSCR != "")
                    element_hasscr.InnerText = model.HasSCR;
                if (model.SCRModel != null && model.SCRModel != "")
                    element_scrmodel.InnerText = model.SCRModel;
                if (model.IsEGR != null && model.IsEGR != "")
                    element_isegr.InnerText = model.IsEGR;
                if (model.IsPC != null && model.IsPC != "")
                    element_ispc.InnerText = model.IsPC;
                if (model.IsFE != null && model.IsFE != "")
                    element_isfe.InnerText = model.IsFE;
                if (model.HasRemoteOBD != null && model.HasRemoteOBD != "")
                    element_hasremoteobd.InnerText = model.HasRemoteOBD;
                if (model.VehicleStatus != null && model.VehicleStatus != "")
                    element_vehiclestatus.InnerText = model.VehicleStatus;
                if (model.VehicleNumber != null && model.VehicleNumber != "")
                    element_vehiclenumber.InnerText = model.VehicleNumber;

                // Children serialize in this append order, which fixes the element order of the
                // VehicleInspection message. Reordering these lines reorders the XML sent.
                element_vehicleinfo.AppendChild(element_itemtype);
                element_vehicleinfo.AppendChild(element_testsn);
                element_vehicleinfo.AppendChild(element_itemobd);
                element_vehicleinfo.AppendChild(element_itemeecs);
                element_vehicleinfo.AppendChild(element_testtype);
                element_vehicleinfo.AppendChild(element_testcharacter);
                element_vehicleinfo.AppendChild(element_entryclerk);
                element_vehicleinfo.AppendChild(element_firsttestdate);
                element_vehicleinfo.AppendChild(element_testperiod);
                element_vehicleinfo.AppendChild(element_entrytime);
                element_vehicleinfo.AppendChild(element_entrypcip);
                element_vehicleinfo.AppendChild(element_platenumber);
                element_vehicleinfo.AppendChild(element_platetype);
                element_vehicleinfo.AppendChild(element_platespecies);
                element_vehicleinfo.AppendChild(element_registrationdate);
                element_vehicleinfo.AppendChild(element_owner);
                element_vehicleinfo.AppendChild(element_phone);
                element_vehicleinfo.AppendChild(element_address);
                element_vehicleinfo.AppendChild(element_usecharacter);
                element_vehicleinfo.AppendChild(element_manufacturer);
                element_vehicleinfo.AppendChild(element_brand);
                element_vehicleinfo.AppendChild(element_model);
                element_vehicleinfo.AppendChild(element_productiondate);
                // VIN, ChassisModel and ChassisManufacturer go out in that order, whether or not
                // the chassis fields carry text.
                element_vehicleinfo.AppendChild(element_VIN);
                element_vehicleinfo.AppendChild(element_chassismodel);
                element_vehicleinfo.AppendChild(element_chassismanufacturer);
                element_vehicleinfo.AppendChild(element_vehicletype);
                element_vehicleinfo.AppendChild(element_maximumtotalmass);
                element_vehicleinfo.AppendChild(element_benchmarkmass);
                element_vehicleinfo.AppendChild(element_unladenmass);
                element_vehicleinfo.AppendChild(element_axlemass);
                element_vehicleinfo.AppendChild(element_ratedloadingmass);
                element_vehicleinfo.AppendChild(element_ratedpassengercapacity);
                element_vehicleinfo.AppendChild(element_tyrepressure);
                element_vehicleinfo.AppendChild(element_travelleddistance);
                element_vehicleinfo.AppendChild(element_enginemanufacturer);
                element_vehicleinfo.AppendChild(element_enginemodel);
                element_vehicleinfo.AppendChild(element_enginenumber);
                element_vehicleinfo.AppendChild(element_enginestroke);
                element_vehicleinfo.AppendChild(element_displacement);
                element_vehicleinfo.AppendChild(element_cylindernumber);
                element_vehicleinfo.AppendChild(element_oilsupplymode);
                element_vehicleinfo.AppendChild(element_airintakemode);
                element_vehicleinfo.AppendChild(element_hascatalyticconverter);
                element_vehicleinfo.AppendChild(element_catalyticconvertermodel);
                element_vehicleinfo.AppendChild(element_fueltype);
                element_vehicleinfo.AppendChild(element_fuelmark);
                element_vehicleinfo.AppendChild(element_doublefuel);
                element_vehicleinfo.AppendChild(element_fueltype2);
                element_vehicleinfo.AppendChild(element_fuelmark2);
                element_vehicleinfo.AppendChild(element_ratedrev);
                element_vehicleinfo.AppendChild(element_ratedpower);
                element_vehicleinfo.AppendChild(element_maximumnetpower);
                element_vehicleinfo.AppendChild(element_gearboxtype);
                element_vehicleinfo.AppendChild(element_gearnumber);
                element_vehicleinfo.AppendChild(element_drivetype);
                element_vehicleinfo.AppendChild(element_epsign);
                element_vehicleinfo.AppendChild(element_certificatenumber);
                element_vehicleinfo.AppendChild(element_exhaustpipenumber);
                element_vehicleinfo.AppendChild(element_tcs);
                element_vehicleinfo.AppendChild(element_fuelpumpmode);
                element_vehicleinfo.AppendChild(element_ispassengervehicle);
                element_vehicleinfo.AppendChild(element_emissionstandard);
                element_vehicleinfo.AppendChild(element_bde);
                element_vehicleinfo.AppendChild(element_hcltype);
                element_vehicleinfo.AppendChild(element_hasobd);
                element_vehicleinfo.AppendChild(element_motormodel);
                element_vehicleinfo.AppendChild(element_energystoragedevicemodel);
                element_vehicleinfo.AppendChild(element_batterycapacity);
                element_vehicleinfo.AppendChild(element_hasdpf);
                element_vehicleinfo.AppendChild(element_dpfmodel);
                element_vehicleinfo.AppendChild(element_hasscr);
                element_vehicleinfo.AppendChild(element_scrmodel);
                element_vehicleinfo.AppendChild(element_isegr);
                element_vehicleinfo.AppendChild(element_ispc);
                element_vehicleinfo.AppendChild(element_isfe);
                element_vehicleinfo.AppendChild(element_hasremoteobd);
                element_vehicleinfo.AppendChild(element_vehiclestatus);
                // VehicleNumber closes the list. The appends mirror the creation list one for one,
                // so a new field needs a CreateElement, an assignment and an AppendChild placed at
                // the position the service expects.
                element_vehicleinfo.AppendChild(element_vehiclenumber);

                // The filled VehicleInspection element goes into Request, and Request into the
                // root.
                element_request.AppendChild(element_vehicleinfo);
                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                // The full record, owner and phone included, is written to the socket log before
                // sending.
                ini.INIIO.saveSocketLogInf("发送(上报车辆信息):\r\n" + str);
                #endregion
                // A single call carries the whole record; there is no retry here.
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                // jylsh takes the reply value whatever error_code is, so it is meaningful only
                // when error_code is 0.
                jylsh = Rm.value;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                error_info = "上报待检车辆信息出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 取消车辆报检
        /// </summary>
        /// <param name="jylsh">交易流水号（待检车辆信息上报成功返回的那个）</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool UploadCancelWaitCar(string jylsh, out int error_code, out string error_info)
        {
            // Only error_code and error_info are returned; there is no payload in either direction
            // apart from the serial number.
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // The serial number travels as the TestRunningNumber attribute of the root, not
                // inside Request. No check for an empty jylsh is made here; the service gets
                // whatever is passed.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // VehicleInspectionCancel needs no child elements, so the serial number on the
                // root is the only request data.
                element_request.SetAttribute("Name", "VehicleInspectionCancel");



                // Request is attached empty, apart from its Name attribute.
                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                ini.INIIO.saveSocketLogInf("发送(取消车辆报检):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // No reply value is read. Success shows only as error_code 0, and the return value
                // stays true for any code.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // The prefix is followed by the exception text; error_code remains 1.
                error_info = "取消车辆报检出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 上传检测线状态
        /// </summary>
        /// <param name="line_status">线体状态代码：1启动；2停止；3维护；4故障；5离线；6下线</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool UploadLineStatus(int line_status, ref int error_code, ref string error_info)
        {
            // error_code and error_info are ref parameters but are overwritten here at once, so
            // whatever the caller passed in is discarded.
            error_code = 1;
            error_info = "";

            // Only codes 1 to 6 are accepted. Anything else returns false with error_code 1 before
            // any XML is built or sent.
            if (line_status > 6 || line_status < 1)
            {
                // The message quotes the rejected value, so a call with 7 reports 7 inside the
                // parentheses.
                error_info = "传入状态代码(" + line_status.ToString() + ")不符合要求";
                return false;
            }

            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                element_request.SetAttribute("Name", "UploadLineStatus");

                // Status is the only child of Request for this operation.
                XmlElement element_status = doc.CreateElement("Status");

                // The status goes out as its decimal digits, for example 3 becomes "3".
                element_status.InnerText = line_status.ToString();
                // Status goes under Request before Request goes under the root.
                element_request.AppendChild(element_status);
                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                ini.INIIO.saveSocketLogInf("发送(上传检测线状态):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // The return value is true for any reply code; callers must read error_code to
                // know whether the service took the status.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                error_info = "上传检测线状态出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 发送开始检测
        /// </summary>
        /// <param name="jylsh">交易流水号，调用其他的联网函数成功时返回的那个</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool SendStartTest(string jylsh, out int error_code, out string error_info)
        {
            // SendStartTest, SendStopTest and UploadCancelWaitCar build the same shape of message
            // and differ only in the Name attribute and the log text.
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // As for cancellation, the serial number is an attribute of the root, and an empty
                // value is sent without a check.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // StartTest carries no body, so the serial number attribute is the only data
                // besides station and line.
                element_request.SetAttribute("Name", "StartTest");



                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                ini.INIIO.saveSocketLogInf("发送(开始检测):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // As in the other bodiless requests, only the code and message come back; Rm.value
                // is logged but not returned.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from building or sending end here with error_code 1.
                error_info = "发送开始检测出错：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 发送终止检
        /// </summary>
        /// <param name="jylsh">交易流水号，调用其他的联网函数成功时返回的那个</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool SendStopTest(string jylsh, out int error_code, out string error_info)
        {
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // Stopping uses the same root attribute for the serial number, with no empty
                // check.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // StopTest uses the same empty Request body as StartTest.
                element_request.SetAttribute("Name", "StopTest");



                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                ini.INIIO.saveSocketLogInf("发送(终止检测):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                // The stop call's outcome is reported only through error_code, the return value
                // being true for any reply.
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // The prefix is followed by the exception text for the caller.
                error_info = "发送终止检测出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 检测数据方法
        /// <summary>
        /// 发送检测数据；
        /// </summary>
        /// <param name="jylsh">交易流水号，调用其他的联网函数成功时返回的那个</param>
        /// <param name="jcff">检测方法，ASM、VMAS、JZJS(加载减速法)、SDS、ZYJS(自由加速烟度法)、SDSM(摩托车双怠速法)LZ</param>
        /// <param name="ht_result">结果数据，对应结果表，表头名即为Hashtable的Key，值即为value</param>
        /// <param name="dt_process">过程数据，对应过程表，表头名即为DataRow的键</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool SendTestData(string jylsh, string jcff, Hashtable ht_result, DataTable dt_process, out int error_code, out string error_info)
        {
            // error_code starts at 1 so that every early return below leaves a non-zero code.
            error_code = 1;
            error_info = "";

            // The request is refused when station, line or serial number is empty. It returns
            // false with error_code 1 and error_info empty, and the reason is written only to the
            // general log. A null jylsh is not caught by this comparison.
            if (stationID == "" || lineID == "" || jylsh == "")
            {
                ini.INIIO.saveLogInf("上传数据不全：stationID：" + stationID + "|lineID：" + lineID + "|jylsh：" + jylsh);
                return false;
            }
            try
            {
                // ReturnProcess is true only for ASM, VMAS, JZJS, SDS and ZYJS. For LZ and SDSM
                // the ProcessData element is still appended but stays empty, and dt_process is
                // never read, so it may be null for them.
                bool ReturnProcess = false;//如果检测方法不对是不用返回Process的
                #region 创建XML
                // The document is built only after the input check passes, so refused calls create
                // no XML.
                XmlDocument doc = new XmlDocument();
                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // jylsh is known to be non-empty here, having passed the check above.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // ToUpper makes the method name case-insensitive, so "asm" and "Asm" behave like
                // "ASM". A null jcff throws NullReferenceException here, which the outer catch
                // reports with error_code 1.
                switch (jcff.ToUpper())
                {
                    case "ASM":
                        // Each case sets only the operation name and whether process rows follow.
                        // The method text decides both.
                        element_request.SetAttribute("Name", "UploadASMData");
                        ReturnProcess = true;
                        break;
                    case "VMAS":
                        element_request.SetAttribute("Name", "UploadVMASData");
                        ReturnProcess = true;
                        break;
                    case "JZJS":
                        element_request.SetAttribute("Name", "UploadLUGDOWNData");
                        ReturnProcess = true;
                        break;
                    case "SDS":
                        element_request.SetAttribute("Name", "UploadDISData");
                        ReturnProcess = true;
                        break;
                    case "ZYJS":
                        element_request.SetAttribute("Name", "UploadFAOPAData");
                        ReturnProcess = true;
                        break;
                    case "LZ":
                        // LZ sends UploadFASMOData with results only.
                        element_request.SetAttribute("Name", "UploadFASMOData");
                        break;
                    case "SDSM":
                        // SDSM sends UploadMDISData with results only, like LZ.
                        element_request.SetAttribute("Name", "UploadMDISData");
                        break;
                    // Any name outside the seven listed returns false with error_code 1 before any
                    // data is read or sent.
                    default:
                        error_info = "上传项目不属于联网要求项目";
                        return false;
                }
                // error_info serves as a progress trail while the message is built. If a later
                // step throws, the catch appends to it, so the final text shows the last stage
                // reached. The early returns below replace the trail with a single message.
                error_info += "XML文件节点属性已设置\r\n";
                // ResultData collects one child element per entry of ht_result.
                XmlElement element_resultdata = doc.CreateElement("ResultData");
                // A null ht_result throws at Count and ends in the outer catch. An empty one
                // returns false before anything is sent.
                if (ht_result.Count > 0)
                {
                    // Hashtable enumerates keys in no fixed order, so the order of the result
                    // elements can change between calls with the same data.
                    foreach (string key in ht_result.Keys)
                    {
                        // Each key becomes an element name and must be a valid XML name. A key
                        // with a space or starting with a digit makes CreateElement throw
                        // XmlException and fails the upload.
                        XmlElement element_temp = doc.CreateElement(key);
                        // A null value in ht_result throws NullReferenceException at ToString,
                        // which fails the whole upload through the outer catch.
                        element_temp.InnerText = ht_result[key].ToString();
                        // The key is both the element name and the lookup key. For example,
                        // ht_result["CO"] = "0.52" becomes <CO>0.52</CO> under ResultData.
                        element_resultdata.AppendChild(element_temp);
                    }
                    // ResultData joins Request as soon as it is filled; the later append before
                    // ProcessData moves it to its final position with its children intact.
                    element_request.AppendChild(element_resultdata);
                }
                else
                {
                    // Assigning instead of appending drops the progress line written above, so the
                    // caller sees only this message.
                    error_info = "待上传结果数据为空";
                    return false;
                }
                // The second progress line marks that results were built; if the process step
                // throws, this line is still in error_info.
                error_info += "结果数据已准备好\r\n";
                // ProcessData is always created and attached below. For methods without process
                // data it goes out as an empty element.
                XmlElement element_processdata = doc.CreateElement("ProcessData");

                if (ReturnProcess)
                {
                    #region 将dt_process转换为XML数据
                    // Both a null table and a table with no rows take the else branch below,
                    // before any Row element is created.
                    if (dt_process != null && dt_process.Rows.Count > 0)
                    {
                        // i is the number of rows actually walked, because row 0 is skipped. A
                        // table of 221 rows gives i = 220 and sends rows 1 to 220. The same i goes
                        // into SamplingPoints of every ASM, JZJS, SDS and ZYJS row, so every row
                        // in one upload carries the same SamplingPoints. VMAS rows carry no
                        // SamplingPoints at all.
                        int i = dt_process.Rows.Count - 1;

                        // The method name is upper-cased again for this second switch. Only the
                        // five names that set ReturnProcess can reach it.
                        switch (jcff.ToUpper())
                        {
                            case "ASM":
                                // These four locals live for the whole ASM loop and feed the
                                // EANS5025 and EANS2540 attributes written after it.
                                bool tk5 = true;
                                bool tk25 = true;
                                string timenumber25 = "";
                                string timenumber40 = "";//5025需要单独处理

                                // Row 0 of dt_process is never sent, because every process loop
                                // starts at index 1. TimeNumber takes the table index, so the
                                // first row sent is numbered 1, and the numbers line up with
                                // dt_process row positions.
                                for (int rownum = 1; rownum < dt_process.Rows.Count; rownum++)
                                {
                                    //<Row>
                                    //<TimeNumber>1</TimeNumber> 
                                    //<SamplingPoints>220</SamplingPoints> 
                                    //<SamplingTime>2014-10-25 15:29:06</SamplingTime> 
                                    //<Velocity>0</Velocity> 
                                    //<Rev>796</Rev>
                                    //<Power>0.00</Power> 
                                    //<Force>0</Force> 
                                    //<HC>4</HC>
                                    //<HC>4</HC>
                                    //<NO>3727</NO>
                                    //<O2>9.17</O2>
                                    //<Lambda>99.99</Lambda>
                                    //<DilutionCorrectionFactor>1.00</DilutionCorrectionFactor> 
                                    //<HumidityCorrectionFactor>1.000</HumidityCorrectionFactor>
                                    //<OilTemperature>89.0</OilTemperature> 
                                    //<EnvironmentalTemperature>22.0</EnvironmentalTemperature> 
                                    //<AtmosphericPressure>101.0</AtmosphericPressure> 
                                    //<RelativeHumidity>61.0</RelativeHumidity>
                                    //<PLHP>0.31</PLHP>
                                    //<IHP>4.88</IHP>
                                    //<FullTimeSequence>2014-10-25 15:29:08</FullTimeSequence> 
                                    //<MCDPL>0.0</MCDPL>
                                    //<ConditionType>0</ConditionType>
                                    //<OBD_Velocity>0</OBD_Velocity> 
                                    //<OBD_CoolantTemp>0</OBD_CoolantTemp> 
                                    //<OBD_EngineRev>793</OBD_EngineRev> 
                                    //<OBD_SolarTermDoorPosition>9</OBD_SolarTermDoorPosition>
                                    //<OBD_CalculationLoad>3</OBD_CalculationLoad> 
                                    //<OBD_AirCoefficient>3.770</OBD_AirCoefficient>
                                    //<OBD_MAF>0</OBD_MAF>
                                    //</Row>
                                    #region node
                                    XmlElement element_row = doc.CreateElement("Row");

                                    // A new set of elements is created for each row because an
                                    // XmlElement has only one parent. Reusing one set would move
                                    // it into the latest row and leave earlier rows empty.
                                    XmlElement element_timenumber = doc.CreateElement("TimeNumber");
                                    XmlElement element_samplingpoints = doc.CreateElement("SamplingPoints");
                                    XmlElement element_samplingtime = doc.CreateElement("SamplingTime");
                                    XmlElement element_velocity = doc.CreateElement("Velocity");
                                    XmlElement element_rev = doc.CreateElement("Rev");
                                    XmlElement element_power = doc.CreateElement("Power");
                                    XmlElement element_force = doc.CreateElement("Force");
                                    XmlElement element_co = doc.CreateElement("CO");
                                    XmlElement element_co2 = doc.CreateElement("CO2");
                                    XmlElement element_hc = doc.CreateElement("HC");
                                    XmlElement element_no = doc.CreateElement("NO");
                                    XmlElement element_o2 = doc.CreateElement("O2");
                                    XmlElement element_lambda = doc.CreateElement("Lambda");
                                    XmlElement element_dcf = doc.CreateElement("DilutionCorrectionFactor");
                                    XmlElement element_hcf = doc.CreateElement("HumidityCorrectionFactor");
                                    XmlElement element_oiltemperature = doc.CreateElement("OilTemperature");
                                    XmlElement element_ambienttemperature = doc.CreateElement("EnvironmentalTemperature");
                                    XmlElement element_atmosphericpressure = doc.CreateElement("AtmosphericPressure");
                                    XmlElement element_relativehumidity = doc.CreateElement("RelativeHumidity");
                                    XmlElement element_plhp = doc.CreateElement("PLHP");
                                    XmlElement element_ihp = doc.CreateElement("IHP");
                                    XmlElement element_fulltimesequence = doc.CreateElement("FullTimeSequence");
                                    XmlElement element_mcdpl = doc.CreateElement("MCDPL");
                                    XmlElement element_conditiontype = doc.CreateElement("ConditionType");

                                    XmlElement element_obd_velocity = doc.CreateElement("OBD_Velocity");
                                    XmlElement element_obd_coolanttemp = doc.CreateElement("OBD_CoolantTemp");
                                    XmlElement element_obd_enginerev = doc.CreateElement("OBD_EngineRev");
                                    XmlElement element_obd_solartermdoorposition = doc.CreateElement("OBD_SolarTermDoorPosition");
                                    XmlElement element_obd_calculationload = doc.CreateElement("OBD_CalculationLoad");
                                    XmlElement element_obd_aircoefficient = doc.CreateElement("OBD_AirCoefficient");
                                    XmlElement element_obd_maf = doc.CreateElement("OBD_MAF");
                                    #endregion
                                    #region clear
                                    // dr is the source row; every column looked up below must
                                    // exist in dt_process, or the DataRow indexer throws
                                    // ArgumentException and the upload fails.
                                    DataRow dr = dt_process.Rows[rownum];
                                    element_timenumber.InnerText = rownum.ToString();
                                    // SamplingPoints is the walked-row count from above, identical
                                    // in every row of this upload.
                                    element_samplingpoints.InnerText = i.ToString();
                                    // SamplingTime and FullTimeSequence are both built from the
                                    // 全程时序 column, so they always carry the same timestamp.
                                    // DateTime.Parse follows the current culture, and an
                                    // unparsable cell throws and fails the upload.
                                    element_samplingtime.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // ASM reads vehicle speed from 实时车速 and engine speed from 转速.
                                    // VMAS and JZJS use other column names, so the process table
                                    // must match the method passed in jcff.
                                    element_velocity.InnerText = dr["实时车速"].ToString();
                                    element_rev.InnerText = dr["转速"].ToString();
                                    element_power.InnerText = dr["加载功率"].ToString();
                                    // Force comes from 扭力 in ASM, while VMAS reads 扭矩.
                                    element_force.InnerText = dr["扭力"].ToString();
                                    // Gas readings are copied as stored text, with no unit
                                    // conversion or rounding.
                                    element_co.InnerText = dr["CO实时值"].ToString();
                                    element_co2.InnerText = dr["CO2实时值"].ToString();
                                    element_hc.InnerText = dr["HC实时值"].ToString();
                                    element_no.InnerText = dr["NO实时值"].ToString();
                                    element_o2.InnerText = dr["O2实时值"].ToString();
                                    element_lambda.InnerText = dr["lambda"].ToString();
                                    element_dcf.InnerText = dr["稀释修正系数"].ToString();
                                    element_hcf.InnerText = dr["湿度修正系数"].ToString();
                                    // Oil, ambient, pressure and humidity values come straight
                                    // from their columns as text.
                                    element_oiltemperature.InnerText = dr["油温"].ToString();
                                    element_ambienttemperature.InnerText = dr["环境温度"].ToString();
                                    element_atmosphericpressure.InnerText = dr["大气压力"].ToString();
                                    element_relativehumidity.InnerText = dr["相对湿度"].ToString();
                                    // PLHP takes 寄生功率 and IHP takes 指示功率, the same columns VMAS
                                    // and JZJS use for these elements.
                                    element_plhp.InnerText = dr["寄生功率"].ToString();
                                    element_ihp.InnerText = dr["指示功率"].ToString();
                                    element_fulltimesequence.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // MCDPL is filled from the same 加载功率 column as Power, so the
                                    // two elements always carry the same value.
                                    element_mcdpl.InnerText = dr["加载功率"].ToString();

                                    // ConditionType mapping for ASM: 时序类别 "0" always sends 0, and
                                    // "3" always sends 5, whatever 检测状态 holds. These two fixed
                                    // values come before the general case below.
                                    if (dr["时序类别"].ToString() == "0")
                                    {
                                        //国标5025怠速检查时序
                                        element_conditiontype.InnerText = "0";
                                    }
                                    else if (dr["时序类别"].ToString() == "3")
                                    {
                                        //国标2540怠速检查时序
                                        element_conditiontype.InnerText = "5";
                                    }
                                    else
                                    {
                                        // Every 时序类别 other than "0" and "3" takes ConditionType
                                        // straight from the 检测状态 column, unchanged. That column
                                        // therefore drives the EANS5025 and EANS2540 markers set
                                        // just below.
                                        element_conditiontype.InnerText = dr["检测状态"].ToString();
                                    }
                                    // Only the first row whose mapped ConditionType is "2" is
                                    // recorded, and tk5 then turns off so later rows cannot move
                                    // the mark. The test uses the mapped value, not 时序类别, so a row
                                    // whose 时序类别 is 0 or 3 can never set it. Example: if rows 1 to
                                    // 30 map to 0 or 1 and row 31 is the first to map to 2,
                                    // EANS5025 becomes "31".
                                    if (tk5 && element_conditiontype.InnerText == "2")
                                    {
                                        timenumber25 = rownum.ToString();
                                        tk5 = false;
                                    }

                                    // Same rule for the second marker: the first row whose mapped
                                    // ConditionType is "4" fixes EANS2540, and tk25 keeps later
                                    // rows from overwriting it.
                                    if (tk25 && element_conditiontype.InnerText == "4")
                                    {
                                        timenumber40 = rownum.ToString();
                                        tk25 = false;
                                    }
                                    // OBD_Velocity is copied as text, not truncated like the
                                    // engine-speed and load fields that follow.
                                    element_obd_velocity.InnerText = dr["obdspeed"].ToString();
                                    // OBD_CoolantTemp is a fixed "0" in ASM and VMAS rows. JZJS,
                                    // SDS and ZYJS send it with empty text instead.
                                    element_obd_coolanttemp.InnerText = "0";
                                    // The value is parsed as double and then cast, which truncates
                                    // toward zero. "793.7" goes out as 793, and "-0.4" goes out as
                                    // 0. double.Parse follows the current culture, so the decimal
                                    // separator in the cell must match it. An empty or non-numeric
                                    // OBD cell throws FormatException here. That aborts the whole
                                    // upload in the outer catch with nothing sent.
                                    element_obd_enginerev.InnerText = ((int)(double.Parse(dr["obdrotatespeed"].ToString()))).ToString();
                                    // The same parse and truncation apply here: an obdjqmjdkd cell
                                    // holding "34.9" goes out as 34.
                                    element_obd_solartermdoorposition.InnerText = ((int)(double.Parse(dr["obdjqmjdkd"].ToString()))).ToString();
                                    element_obd_calculationload.InnerText = ((int)(double.Parse(dr["obdjsfhz"].ToString()))).ToString();
                                    // OBD_AirCoefficient keeps its decimals because it is copied
                                    // without a cast; a cell of 3.770 stays 3.770.
                                    element_obd_aircoefficient.InnerText = dr["obdqycgqxh"].ToString();
                                    // OBD_MAF is truncated as well; "0.8" becomes 0.
                                    element_obd_maf.InnerText = ((int)(double.Parse(dr["obdjql"].ToString()))).ToString();

                                    // Append order fixes the element order inside each Row. It
                                    // follows the sample block at the top of the loop.
                                    element_row.AppendChild(element_timenumber);
                                    element_row.AppendChild(element_samplingpoints);
                                    element_row.AppendChild(element_samplingtime);
                                    element_row.AppendChild(element_velocity);
                                    element_row.AppendChild(element_rev);
                                    element_row.AppendChild(element_power);
                                    element_row.AppendChild(element_force);
                                    element_row.AppendChild(element_co);
                                    element_row.AppendChild(element_co2);
                                    element_row.AppendChild(element_hc);
                                    element_row.AppendChild(element_hc);
                                    element_row.AppendChild(element_no);
                                    element_row.AppendChild(element_o2);
                                    element_row.AppendChild(element_lambda);
                                    element_row.AppendChild(element_dcf);
                                    element_row.AppendChild(element_hcf);
                                    element_row.AppendChild(element_oiltemperature);
                                    element_row.AppendChild(element_ambienttemperature);
                                    element_row.AppendChild(element_atmosphericpressure);
                                    element_row.AppendChild(element_relativehumidity);
                                    element_row.AppendChild(element_plhp);
                                    element_row.AppendChild(element_ihp);
                                    element_row.AppendChild(element_fulltimesequence);
                                    element_row.AppendChild(element_mcdpl);
                                    element_row.AppendChild(element_conditiontype);
                                    element_row.AppendChild(element_obd_velocity);
                                    element_row.AppendChild(element_obd_coolanttemp);
                                    element_row.AppendChild(element_obd_enginerev);
                                    element_row.AppendChild(element_obd_solartermdoorposition);
                                    element_row.AppendChild(element_obd_calculationload);
                                    element_row.AppendChild(element_obd_aircoefficient);
                                    element_row.AppendChild(element_obd_maf);

                                    // The finished Row joins ProcessData. Rows appear in table
                                    // order, starting at index 1.
                                    element_processdata.AppendChild(element_row);
                                    #endregion
                                }
                                // EANS5025 is always written, as an empty string when no row
                                // reached ConditionType 2. EANS2540 is written only when some row
                                // reached 4, so the attribute is absent otherwise rather than
                                // empty.
                                element_processdata.SetAttribute("EANS5025", timenumber25);
                                if (timenumber40 != "")
                                    element_processdata.SetAttribute("EANS2540", timenumber40);
                                // The EANS attributes are set on ProcessData itself, not on any
                                // Row.
                                break;
                            case "VMAS":
                                for (int rownum = 1; rownum < dt_process.Rows.Count; rownum++)
                                {
                                    //<Row>
                                    //<TimeNumber>2</TimeNumber>
                                    //<SamplingTime>2014-10-25 15:28:43</SamplingTime>
                                    //<Velocity>24.9</Velocity>
                                    //<VelocitySTD>25.0</VelocitySTD>
                                    //<Rev>1996</Rev>
                                    //<Power>0.00</Power>
                                    //<Force>0</Force>
                                    //<CO>0.000</CO>
                                    //<CO2>1.216</CO2>
                                    //<HC>0</HC>
                                    //<NO>2</NO>
                                    //<NO2>0</NO2>
                                    //<O2>18.345</O2>
                                    //<COm>0.0000</COm>
                                    //<CO2m>0.4644</CO2m>
                                    //<HCm>0</HCm>
                                    //<NOm>0.0007</NOm>
                                    //<NO2m>0.0000</NO2m>
                                    //<O2m>1.38345</O2m>
                                    //<Lambda>99.99</Lambda>
                                    //<DilutionCorrectionFactor>1.0210</DilutionCorrectionFactor>
                                    //<HumidityCorrectionFactor>0.974</HumidityCorrectionFactor>
                                    //<EnvironmentalTemperature>22.0</EnvironmentalTemperature>
                                    //<AtmosphericPressure>101.0</AtmosphericPressure>
                                    //<RelativeHumidity>61</RelativeHumidity>
                                    //<FlowmeterO2>18.45</FlowmeterO2>
                                    //<EnvironmentO2>18.6</EnvironmentO2>
                                    //<FlowmeterPressure>0.68</FlowmeterPressure>
                                    //<FlowmeterTemperature>57.1</FlowmeterTemperature>
                                    //<DR>0.1718</DR>
                                    //<ActualGasFlux>9.1</ActualGasFlux>
                                    //<StandardGasFlux>53.2</StandardGasFlux>
                                    //<ExhaustFlux>93.1</ExhaustFlux>
                                    //<OilTemperature>89.0</OilTemperature>
                                    //<PLHP>0.31</PLHP>
                                    //<IHP>4.88</IHP>
                                    //<FullTimeSequence>2014-10-25 15:28:45</FullTimeSequence>
                                    //<PipePressure><0</PipePressure>
                                    //<ConditionType>1</ConditionType>
                                    //<OBD_Velocity>0</OBD_Velocity>
                                    //<OBD_CoolantTemp>0</OBD_CoolantTemp>
                                    //<OBD_EngineRev>2001</OBD_EngineRev>
                                    //<OBD_SolarTermDoorPosition>9</OBD_SolarTermDoorPosition>
                                    //<OBD_CalculationLoad>7</OBD_CalculationLoad>
                                    //<OBD_AirCoefficient>3.815</OBD_AirCoefficient>
                                    //<OBD_MAF>0</OBD_MAF>
                                    //</Row>
                                    #region node
                                    XmlElement element_row = doc.CreateElement("Row");

                                    XmlElement element_timenumber = doc.CreateElement("TimeNumber");
                                    XmlElement element_samplingtime = doc.CreateElement("SamplingTime");
                                    XmlElement element_velocity = doc.CreateElement("Velocity");
                                    // VelocitySTD holds the 标准时速 column beside the measured speed;
                                    // the element exists only in VMAS rows.
                                    XmlElement element_velocitySTD = doc.CreateElement("VelocitySTD");
                                    XmlElement element_rev = doc.CreateElement("Rev");
                                    XmlElement element_power = doc.CreateElement("Power");
                                    XmlElement element_force = doc.CreateElement("Force");
                                    XmlElement element_co = doc.CreateElement("CO");
                                    XmlElement element_co2 = doc.CreateElement("CO2");
                                    XmlElement element_hc = doc.CreateElement("HC");
                                    XmlElement element_no = doc.CreateElement("NO");
                                    XmlElement element_no2 = doc.CreateElement("NO2");
                                    XmlElement element_o2 = doc.CreateElement("O2");

                                    // The six mass elements, COm to O2m, come from the 排放质量
                                    // columns and appear only in VMAS rows.
                                    XmlElement element_com = doc.CreateElement("COm");
                                    XmlElement element_co2m = doc.CreateElement("CO2m");
                                    XmlElement element_hcm = doc.CreateElement("HCm");
                                    XmlElement element_nom = doc.CreateElement("NOm");
                                    XmlElement element_no2m = doc.CreateElement("NO2m");
                                    XmlElement element_o2m = doc.CreateElement("O2m");

                                    XmlElement element_lambda = doc.CreateElement("Lambda");
                                    XmlElement element_dcf = doc.CreateElement("DilutionCorrectionFactor");
                                    XmlElement element_hcf = doc.CreateElement("HumidityCorrectionFactor");
                                    XmlElement element_Environmenttemperature = doc.CreateElement("EnvironmentalTemperature");
                                    XmlElement element_Atmosphericpressure = doc.CreateElement("AtmosphericPressure");
                                    XmlElement element_relativehumidity = doc.CreateElement("RelativeHumidity");
                                    XmlElement element_FlowmeterO2 = doc.CreateElement("FlowmeterO2");
                                    XmlElement element_EnvironmentO2 = doc.CreateElement("EnvironmentO2");
                                    XmlElement element_FlowmeterPressure = doc.CreateElement("FlowmeterPressure");
                                    XmlElement element_FlowmeterTemperature = doc.CreateElement("FlowmeterTemperature");
                                    XmlElement element_latent = doc.CreateElement("DR");
                                    XmlElement element_actualFlowrate = doc.CreateElement("ActualGasFlux");
                                    XmlElement element_standardFlowrate = doc.CreateElement("StandardGasFlux");
                                    XmlElement element_exhaustemissionvolume = doc.CreateElement("ExhaustFlux");
                                    XmlElement element_Oilmperature = doc.CreateElement("OilTemperature");
                                    XmlElement element_plph = doc.CreateElement("PLHP");
                                    XmlElement element_ihp = doc.CreateElement("IHP");
                                    XmlElement element_fulltimesequence = doc.CreateElement("FullTimeSequence");
                                    XmlElement element_PipePressure = doc.CreateElement("PipePressure");
                                    XmlElement element_conditiontype = doc.CreateElement("ConditionType");
                                    XmlElement element_obd_velocity = doc.CreateElement("OBD_Velocity");
                                    XmlElement element_obd_coolanttemp = doc.CreateElement("OBD_CoolantTemp");
                                    XmlElement element_obd_EngineRev = doc.CreateElement("OBD_EngineRev");
                                    XmlElement element_obd_solartermdoorposition = doc.CreateElement("OBD_SolarTermDoorPosition");
                                    XmlElement element_obd_calculationload = doc.CreateElement("OBD_CalculationLoad");
                                    XmlElement element_obd_aircoefficient = doc.CreateElement("OBD_AirCoefficient");
                                    XmlElement element_obd_maf = doc.CreateElement("OBD_MAF");
                                    #endregion
                                    // The row is fetched before classification because the 时序类别
                                    // test below needs it.
                                    DataRow dr = dt_process.Rows[rownum];
                                    // VMAS sends only rows whose 时序类别 is 0 to 3. 0 and 1 both
                                    // become ConditionType 0, 2 becomes 1, and 3 becomes 2. Any
                                    // other row is skipped by continue after its elements were
                                    // created, and those elements are never attached. Because
                                    // TimeNumber is the table index, skipped rows leave gaps in
                                    // the sent numbering; for example, sent rows 1, 2, 5 if rows 3
                                    // and 4 were skipped.
                                    if (dr["时序类别"].ToString() == "0" || dr["时序类别"].ToString() == "1")
                                        element_conditiontype.InnerText = "0";
                                    else if (dr["时序类别"].ToString() == "2")
                                        element_conditiontype.InnerText = "1";
                                    else if (dr["时序类别"].ToString() == "3")
                                        element_conditiontype.InnerText = "2";
                                    else
                                        continue;
                                    #region clear
                                    element_timenumber.InnerText = rownum.ToString();
                                    // SamplingTime and FullTimeSequence both parse 全程时序, as in
                                    // ASM, so one bad cell stops the upload.
                                    element_samplingtime.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    element_velocity.InnerText = dr["实时车速"].ToString();
                                    element_velocitySTD.InnerText = dr["标准时速"].ToString();
                                    // Rev reads 发动机转速 here, whereas ASM reads 转速.
                                    element_rev.InnerText = dr["发动机转速"].ToString();
                                    element_power.InnerText = dr["加载功率"].ToString();
                                    element_force.InnerText = dr["扭矩"].ToString();
                                    element_co.InnerText = dr["CO实时值"].ToString();
                                    element_co2.InnerText = dr["CO2实时值"].ToString();
                                    element_hc.InnerText = dr["HC实时值"].ToString();
                                    element_no.InnerText = dr["NO实时值"].ToString();
                                    element_no2.InnerText = dr["NO2实时值"].ToString();
                                    // O2 comes from 分析仪O2实时值, a different column from the 流量计O2实时值
                                    // used for FlowmeterO2 further down.
                                    element_o2.InnerText = dr["分析仪O2实时值"].ToString();
                                    element_com.InnerText = dr["CO排放质量"].ToString();
                                    element_co2m.InnerText = dr["CO2排放质量"].ToString();
                                    element_hcm.InnerText = dr["HC排放质量"].ToString();
                                    element_nom.InnerText = dr["NO排放质量"].ToString();
                                    element_no2m.InnerText = dr["NO2排放质量"].ToString();
                                    element_o2m.InnerText = dr["O2排放质量"].ToString();
                                    element_lambda.InnerText = dr["lambda"].ToString();
                                    element_dcf.InnerText = dr["稀释修正系数"].ToString();
                                    element_hcf.InnerText = dr["湿度修正系数"].ToString();
                                    element_Environmenttemperature.InnerText = dr["环境温度"].ToString();
                                    element_Atmosphericpressure.InnerText = dr["大气压力"].ToString();
                                    element_relativehumidity.InnerText = dr["相对湿度"].ToString();
                                    element_FlowmeterO2.InnerText = dr["流量计O2实时值"].ToString();
                                    element_EnvironmentO2.InnerText = dr["环境O2浓度"].ToString();
                                    element_FlowmeterPressure.InnerText = dr["流量计压力"].ToString();
                                    element_FlowmeterTemperature.InnerText = dr["流量计温度"].ToString();
                                    // DR takes its value from the 稀释比 column. The element string,
                                    // not the variable name, decides the tag.
                                    element_latent.InnerText = dr["稀释比"].ToString();
                                    element_actualFlowrate.InnerText = dr["实际体积流量"].ToString();
                                    element_standardFlowrate.InnerText = dr["标准体积流量"].ToString();
                                    element_exhaustemissionvolume.InnerText = dr["尾气实际排放流量"].ToString();
                                    element_Oilmperature.InnerText = dr["油温"].ToString();
                                    element_plph.InnerText = dr["寄生功率"].ToString();
                                    element_ihp.InnerText = dr["指示功率"].ToString();
                                    element_fulltimesequence.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // PipePressure is copied as text. The sample shows a value
                                    // such as <0, which InnerText escapes to &lt;0 when saved, so
                                    // the XML stays well formed.
                                    element_PipePressure.InnerText = dr["分析仪管路压力"].ToString();
                                    element_obd_velocity.InnerText = dr["obdspeed"].ToString();
                                    // OBD_CoolantTemp is the fixed "0", as in ASM, and is not read
                                    // from the table.
                                    element_obd_coolanttemp.InnerText = "0";
                                    // VMAS sends the OBD cells exactly as stored, with no parse or
                                    // int cast. A non-numeric or empty OBD cell therefore does not
                                    // fail a VMAS upload, unlike ASM, JZJS, SDS and ZYJS.
                                    element_obd_EngineRev.InnerText = dr["obdrotatespeed"].ToString();
                                    element_obd_solartermdoorposition.InnerText = dr["obdjqmjdkd"].ToString();
                                    element_obd_calculationload.InnerText = dr["obdjsfhz"].ToString();
                                    element_obd_aircoefficient.InnerText = dr["obdqycgqxh"].ToString();
                                    element_obd_maf.InnerText = dr["obdjql"].ToString();

                                    // Element order in VMAS rows follows the sample block above,
                                    // with ConditionType placed after PipePressure.
                                    element_row.AppendChild(element_timenumber);
                                    element_row.AppendChild(element_samplingtime);
                                    element_row.AppendChild(element_velocity);
                                    element_row.AppendChild(element_velocitySTD);
                                    element_row.AppendChild(element_rev);
                                    element_row.AppendChild(element_power);
                                    element_row.AppendChild(element_force);
                                    element_row.AppendChild(element_co);
                                    element_row.AppendChild(element_co2);
                                    element_row.AppendChild(element_hc);
                                    element_row.AppendChild(element_no);
                                    element_row.AppendChild(element_no2);
                                    element_row.AppendChild(element_o2);
                                    element_row.AppendChild(element_com);
                                    element_row.AppendChild(element_co2m);
                                    element_row.AppendChild(element_hcm);
                                    element_row.AppendChild(element_nom);
                                    element_row.AppendChild(element_no2m);
                                    element_row.AppendChild(element_o2m);
                                    element_row.AppendChild(element_lambda);
                                    element_row.AppendChild(element_dcf);
                                    element_row.AppendChild(element_hcf);
                                    element_row.AppendChild(element_Environmenttemperature);
                                    element_row.AppendChild(element_Atmosphericpressure);
                                    element_row.AppendChild(element_relativehumidity);
                                    element_row.AppendChild(element_FlowmeterO2);
                                    element_row.AppendChild(element_EnvironmentO2);
                                    element_row.AppendChild(element_FlowmeterPressure);
                                    element_row.AppendChild(element_FlowmeterTemperature);
                                    element_row.AppendChild(element_latent);
                                    element_row.AppendChild(element_actualFlowrate);
                                    element_row.AppendChild(element_standardFlowrate);
                                    element_row.AppendChild(element_exhaustemissionvolume);
                                    element_row.AppendChild(element_Oilmperature);
                                    element_row.AppendChild(element_plph);
                                    element_row.AppendChild(element_ihp);
                                    element_row.AppendChild(element_fulltimesequence);
                                    element_row.AppendChild(element_PipePressure);
                                    element_row.AppendChild(element_conditiontype);
                                    element_row.AppendChild(element_obd_velocity);
                                    element_row.AppendChild(element_obd_coolanttemp);
                                    element_row.AppendChild(element_obd_EngineRev);
                                    element_row.AppendChild(element_obd_solartermdoorposition);
                                    element_row.AppendChild(element_obd_calculationload);
                                    element_row.AppendChild(element_obd_aircoefficient);
                                    element_row.AppendChild(element_obd_maf);

                                    // Only rows that passed the 时序类别 filter reach this append.
                                    element_processdata.AppendChild(element_row);
                                    #endregion
                                }
                                break;
                            case "JZJS":
                                for (int rownum = 1; rownum < dt_process.Rows.Count; rownum++)
                                {
                                    //<Row>
                                    //<TimeNumber>1</TimeNumber>
                                    //<SamplingPoints>2</SamplingPoints>
                                    //<SamplingTime>2014-10-25 15:27:13</SamplingTime>
                                    //<Velocity>0</Velocity>
                                    //<Rev>903.6</Rev>
                                    //<Power>0.00</Power>
                                    //<Force>0</Force>
                                    //<K>0.88</K>
                                    //<OilTemperature>20.8</OilTemperature>
                                    //<EnvironmentalTemperature>22.0</EnvironmentalTemperature>
                                    //<AtmosphericPressure>101.0</AtmosphericPressure>
                                    //<RelativeHumidity>61.0</RelativeHumidity>
                                    //<PowerCorrectionFactor>0.990</PowerCorrectionFactor>
                                    //<IHP>2.95</IHP>
                                    //<PLHP>0.31</PLHP>
                                    //<N>0</N>
                                    //<FullTimeSequence>2014-10-25 15:27:13</FullTimeSequence>
                                    //<ConditionType>0</ConditionType>
                                    //<NO>15.11</NO>
                                    //<NO2>0.15</NO2>
                                    //<CO2>9.28</CO2>
                                    //<HumidityCorrectionFactor>1.000</HumidityCorrectionFactor>
                                    //<OBD_Velocity>0</OBD_Velocity>
                                    //<OBD_CoolantTemp>0</OBD_CoolantTemp>
                                    //<OBD_EngineRev>860</OBD_EngineRev>
                                    //<OBD_SolarTermDoorPosition>0</OBD_SolarTermDoorPosition>
                                    //<OBD_MAF>1</OBD_MAF>
                                    //<OBD_EngineOutputPower>3</OBD_EngineOutputPower>
                                    //<OBD_ChargeAirPressure>102.2</OBD_ChargeAirPressure>
                                    //<OBD_FuelConsumption>0</OBD_FuelConsumption>
                                    //<OBD_NOXConcentration>1</OBD_NOXConcentration>
                                    //<OBD_UreaInjectionVolume>0</OBD_UreaInjectionVolume>
                                    //<OBD_EGT>0</OBD_EGT>
                                    //<OBD_DPFDifferentialPressure>100</OBD_DPFDifferentialPressure>
                                    //<OBD_EGRPosition>0</OBD_EGRPosition>
                                    //<OBD_FuelDeliveryPressure>434</OBD_FuelDeliveryPressure>
                                    //</Row>
                                    #region node
                                    XmlElement element_row = doc.CreateElement("Row");

                                    // JZJS rows carry SamplingPoints like ASM, plus the longer OBD
                                    // list also used by ZYJS.
                                    XmlElement element_timenumber = doc.CreateElement("TimeNumber");
                                    XmlElement element_samplingpoints = doc.CreateElement("SamplingPoints");
                                    XmlElement element_samplingtime = doc.CreateElement("SamplingTime");
                                    XmlElement element_velocity = doc.CreateElement("Velocity");
                                    XmlElement element_rev = doc.CreateElement("Rev");
                                    XmlElement element_power = doc.CreateElement("Power");
                                    XmlElement element_force = doc.CreateElement("Force");
                                    XmlElement element_k = doc.CreateElement("K");
                                    XmlElement element_oiltemperature = doc.CreateElement("OilTemperature");
                                    XmlElement element_environmentaltemperature = doc.CreateElement("EnvironmentalTemperature");
                                    XmlElement element_atmosphericpressure = doc.CreateElement("AtmosphericPressure");
                                    XmlElement element_relativehumidity = doc.CreateElement("RelativeHumidity");
                                    XmlElement element_powercorrectionfactor = doc.CreateElement("PowerCorrectionFactor");
                                    XmlElement element_ihp = doc.CreateElement("IHP");
                                    XmlElement element_plhp = doc.CreateElement("PLHP");
                                    XmlElement element_n = doc.CreateElement("N");
                                    XmlElement element_fulltimesequence = doc.CreateElement("FullTimeSequence");
                                    XmlElement element_conditiontype = doc.CreateElement("ConditionType");
                                    XmlElement element_no = doc.CreateElement("NO");
                                    XmlElement element_no2 = doc.CreateElement("NO2");
                                    XmlElement element_co2 = doc.CreateElement("CO2");
                                    XmlElement element_humiditycorrectionfactor = doc.CreateElement("HumidityCorrectionFactor");

                                    XmlElement element_obd_velocity = doc.CreateElement("OBD_Velocity");
                                    XmlElement element_obd_coolanttemp = doc.CreateElement("OBD_CoolantTemp");
                                    XmlElement element_obd_enginerev = doc.CreateElement("OBD_EngineRev");
                                    XmlElement element_obd_solartermdoorposition = doc.CreateElement("OBD_SolarTermDoorPosition");
                                    XmlElement element_obd_maf = doc.CreateElement("OBD_MAF");
                                    XmlElement element_obd_engineoutputpower = doc.CreateElement("OBD_EngineOutputPower");
                                    XmlElement element_obd_chargeairpressure = doc.CreateElement("OBD_ChargeAirPressure");
                                    XmlElement element_obd_fuelconsumption = doc.CreateElement("OBD_FuelConsumption");
                                    XmlElement element_obd_noxconcentration = doc.CreateElement("OBD_NOXConcentration");
                                    XmlElement element_obd_ureainjectionvolume = doc.CreateElement("OBD_UreaInjectionVolume");
                                    XmlElement element_obd_egt = doc.CreateElement("OBD_EGT");
                                    XmlElement element_obd_dpfdifferentialpressure = doc.CreateElement("OBD_DPFDifferentialPressure");
                                    XmlElement element_obd_egrposition = doc.CreateElement("OBD_EGRPosition");
                                    XmlElement element_obd_fueldeliverypressure = doc.CreateElement("OBD_FuelDeliveryPressure");
                                    #endregion
                                    // The row is read before mapping because 时序类别 decides whether
                                    // it is sent at all.
                                    DataRow dr = dt_process.Rows[rownum];
                                    // JZJS mapping of 时序类别 to ConditionType: 1 to 0, 2 to 1, 3 and
                                    // 4 to 2, 7 and 8 to 4, 9 to 5. Rows with any other value,
                                    // such as 0, 5 or 6, are skipped with continue. They still
                                    // count toward i, so SamplingPoints can exceed the number of
                                    // Row elements sent, and TimeNumber shows gaps.
                                    if (dr["时序类别"].ToString() == "1")
                                        element_conditiontype.InnerText = "0";
                                    else if (dr["时序类别"].ToString() == "2")
                                        element_conditiontype.InnerText = "1";
                                    else if (dr["时序类别"].ToString() == "3" || dr["时序类别"].ToString() == "4")
                                        element_conditiontype.InnerText = "2";
                                    else if (dr["时序类别"].ToString() == "7" || dr["时序类别"].ToString() == "8")
                                        element_conditiontype.InnerText = "4";
                                    else if (dr["时序类别"].ToString() == "9")
                                        element_conditiontype.InnerText = "5";
                                    else
                                        continue;
                                    #region clear
                                    element_timenumber.InnerText = rownum.ToString();
                                    // JZJS also repeats the walked-row count in every row,
                                    // including the rows counted in i that were skipped.
                                    element_samplingpoints.InnerText = i.ToString();
                                    element_samplingtime.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // JZJS speed and power come from 车速 and 功率, not from ASM's
                                    // 实时车速 and 加载功率.
                                    element_velocity.InnerText = dr["车速"].ToString();
                                    element_rev.InnerText = dr["转速"].ToString();
                                    element_power.InnerText = dr["功率"].ToString();
                                    element_force.InnerText = dr["扭力"].ToString();
                                    // K takes the 光吸收系数K column and N the 不透光度 column, both copied
                                    // as text.
                                    element_k.InnerText = dr["光吸收系数K"].ToString();
                                    element_oiltemperature.InnerText = dr["油温"].ToString();
                                    element_environmentaltemperature.InnerText = dr["环境温度"].ToString();
                                    element_atmosphericpressure.InnerText = dr["大气压力"].ToString();
                                    element_relativehumidity.InnerText = dr["相对湿度"].ToString();
                                    // PowerCorrectionFactor is read from the DCF column of the
                                    // process table.
                                    element_powercorrectionfactor.InnerText = dr["DCF"].ToString();
                                    element_ihp.InnerText = dr["指示功率"].ToString();
                                    element_plhp.InnerText = dr["寄生功率"].ToString();
                                    element_n.InnerText = dr["不透光度"].ToString();
                                    element_fulltimesequence.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // NO, NO2 and CO2 read bare column names in JZJS, unlike ASM's
                                    // 实时值 columns.
                                    element_no.InnerText = dr["NO"].ToString();
                                    element_no2.InnerText = dr["NO2"].ToString();
                                    element_co2.InnerText = dr["CO2"].ToString();
                                    // HumidityCorrectionFactor sits after the gas values in JZJS
                                    // rows, while ASM places it before the temperatures.
                                    element_humiditycorrectionfactor.InnerText = dr["湿度修正系数"].ToString();
                                    element_obd_velocity.InnerText = dr["obdspeed"].ToString();
                                    // OBD_CoolantTemp and OBD_SolarTermDoorPosition are sent with
                                    // empty text in JZJS rows; no process column feeds them.
                                    element_obd_coolanttemp.InnerText = "";
                                    // OBD_EngineRev is parsed and truncated; "860.9" goes out as
                                    // 860.
                                    element_obd_enginerev.InnerText = ((int)(double.Parse(dr["obdrotatespeed"].ToString()))).ToString();
                                    element_obd_solartermdoorposition.InnerText = "";
                                    element_obd_maf.InnerText = ((int)(double.Parse(dr["obdjql"].ToString()))).ToString();
                                    // OBD_EngineOutputPower through OBD_UreaInjectionVolume are
                                    // parsed and truncated alike; a cell "102.2" in obdzyyl goes
                                    // out as 102.
                                    element_obd_engineoutputpower.InnerText = ((int)(double.Parse(dr["obdpower"].ToString()))).ToString();
                                    element_obd_chargeairpressure.InnerText = ((int)(double.Parse(dr["obdzyyl"].ToString()))).ToString();
                                    element_obd_fuelconsumption.InnerText = ((int)(double.Parse(dr["obdhyl"].ToString()))).ToString();
                                    element_obd_noxconcentration.InnerText = ((int)(double.Parse(dr["obdnond"].ToString()))).ToString();
                                    element_obd_ureainjectionvolume.InnerText = ((int)(double.Parse(dr["obdnspsl"].ToString()))).ToString();
                                    // OBD_EGT is copied as text, while the neighbouring OBD fields
                                    // are parsed and truncated to int. A fractional temperature
                                    // keeps its decimals, and an empty cell here does not throw.
                                    element_obd_egt.InnerText = dr["obdwd"].ToString();
                                    element_obd_dpfdifferentialpressure.InnerText = ((int)(double.Parse(dr["obdklbjqyc"].ToString()))).ToString();
                                    // OBD_EGRPosition and OBD_FuelDeliveryPressure follow the same
                                    // parse and truncation, so an empty cell in either throws
                                    // FormatException.
                                    element_obd_egrposition.InnerText = ((int)(double.Parse(dr["obdEGRkd"].ToString()))).ToString();
                                    element_obd_fueldeliverypressure.InnerText = ((int)(double.Parse(dr["obdrypsyl"].ToString()))).ToString();

                                    // The appends set JZJS element order, matching the sample
                                    // block at the top of the loop.
                                    element_row.AppendChild(element_timenumber);
                                    element_row.AppendChild(element_samplingpoints);
                                    element_row.AppendChild(element_samplingtime);
                                    element_row.AppendChild(element_velocity);
                                    element_row.AppendChild(element_rev);
                                    element_row.AppendChild(element_power);
                                    element_row.AppendChild(element_force);
                                    element_row.AppendChild(element_k);
                                    element_row.AppendChild(element_oiltemperature);
                                    element_row.AppendChild(element_environmentaltemperature);
                                    element_row.AppendChild(element_atmosphericpressure);
                                    element_row.AppendChild(element_relativehumidity);
                                    element_row.AppendChild(element_powercorrectionfactor);
                                    element_row.AppendChild(element_ihp);
                                    element_row.AppendChild(element_plhp);
                                    element_row.AppendChild(element_n);
                                    element_row.AppendChild(element_fulltimesequence);
                                    element_row.AppendChild(element_conditiontype);
                                    element_row.AppendChild(element_no);
                                    element_row.AppendChild(element_no2);
                                    element_row.AppendChild(element_co2);
                                    element_row.AppendChild(element_humiditycorrectionfactor);
                                    element_row.AppendChild(element_obd_velocity);
                                    element_row.AppendChild(element_obd_coolanttemp);
                                    element_row.AppendChild(element_obd_enginerev);
                                    element_row.AppendChild(element_obd_solartermdoorposition);
                                    element_row.AppendChild(element_obd_maf);
                                    element_row.AppendChild(element_obd_engineoutputpower);
                                    element_row.AppendChild(element_obd_chargeairpressure);
                                    element_row.AppendChild(element_obd_fuelconsumption);
                                    element_row.AppendChild(element_obd_noxconcentration);
                                    element_row.AppendChild(element_obd_ureainjectionvolume);
                                    element_row.AppendChild(element_obd_egt);
                                    element_row.AppendChild(element_obd_dpfdifferentialpressure);
                                    element_row.AppendChild(element_obd_egrposition);
                                    element_row.AppendChild(element_obd_fueldeliverypressure);



                                    // Skipped rows never reach this append, so ProcessData holds
                                    // only mapped rows.
                                    element_processdata.AppendChild(element_row);
                                    #endregion
                                }
                                break;
                            case "SDS":
                                // SDS has no row filter, so the number of Row elements sent equals
                                // i, the walked-row count.
                                for (int rownum = 1; rownum < dt_process.Rows.Count; rownum++)
                                {
                                    //<Row>
                                    //<TimeNumber>6</TimeNumber>
                                    //<SamplingPoints>12</SamplingPoints>
                                    //<SamplingTime>2014-10-25 15:29:10</SamplingTime>
                                    //<Rev>1099</Rev>
                                    //<CO>0.000%</CO>
                                    //<HC>0 ppm</HC>
                                    //<NO>3735</NO>
                                    //<CO2>15.020%</CO2>
                                    //<O2>0.000%</O2>
                                    //<Lambda>99.99</Lambda>
                                    //<OilTemperature>110</OilTemperature>
                                    //<EnvironmentalTemperature>22.0</EnvironmentalTemperature>
                                    //<AtmosphericPressure>101.0</AtmosphericPressure>
                                    //<RelativeHumidity>61</RelativeHumidity>
                                    //<FullTimeSequence>2014-10-25 15:29:20</FullTimeSequence>
                                    //<ConditionType>1</ConditionType>
                                    //<OBD_Velocity>0</OBD_Velocity>
                                    //<OBD_CoolantTemp>0</OBD_CoolantTemp>
                                    //<OBD_EngineRev>2267</OBD_EngineRev>
                                    //<OBD_SolarTermDoorPosition>8</OBD_SolarTermDoorPosition>
                                    //<OBD_CalculationLoad>13</OBD_CalculationLoad>
                                    //<OBD_AirCoefficient>7.875</OBD_AirCoefficient>
                                    //<OBD_MAF>0</OBD_MAF>
                                    //</Row>
                                    #region node
                                    XmlElement element_row = doc.CreateElement("Row");

                                    // SDS rows omit speed, power and force; the list covers engine
                                    // speed, gases, ambient values and the short OBD set.
                                    XmlElement element_timenumber = doc.CreateElement("TimeNumber");
                                    XmlElement element_samplingpoints = doc.CreateElement("SamplingPoints");
                                    XmlElement element_samplingtime = doc.CreateElement("SamplingTime");
                                    XmlElement element_rev = doc.CreateElement("Rev");
                                    XmlElement element_co = doc.CreateElement("CO");
                                    XmlElement element_hc = doc.CreateElement("HC");
                                    XmlElement element_no = doc.CreateElement("NO");
                                    XmlElement element_co2 = doc.CreateElement("CO2");
                                    XmlElement element_o2 = doc.CreateElement("O2");
                                    XmlElement element_lambda = doc.CreateElement("Lambda");
                                    XmlElement element_oiltemperature = doc.CreateElement("OilTemperature");
                                    XmlElement element_environmentaltemperature = doc.CreateElement("EnvironmentalTemperature");
                                    XmlElement element_atmosphericpressure = doc.CreateElement("AtmosphericPressure");
                                    XmlElement element_relativehumidity = doc.CreateElement("RelativeHumidity");
                                    XmlElement element_fulltimesequence = doc.CreateElement("FullTimeSequence");
                                    XmlElement element_conditiontype = doc.CreateElement("ConditionType");

                                    XmlElement element_obd_velocity = doc.CreateElement("OBD_Velocity");
                                    XmlElement element_obd_coolanttemp = doc.CreateElement("OBD_CoolantTemp");
                                    XmlElement element_obd_enginerev = doc.CreateElement("OBD_EngineRev");
                                    XmlElement element_obd_solartermdoorposition = doc.CreateElement("OBD_SolarTermDoorPosition");
                                    XmlElement element_obd_calculationload = doc.CreateElement("OBD_CalculationLoad");
                                    XmlElement element_obd_aircoefficient = doc.CreateElement("OBD_AirCoefficient");
                                    XmlElement element_obd_maf = doc.CreateElement("OBD_MAF");
                                    #endregion
                                    DataRow dr = dt_process.Rows[rownum];
                                    #region clear
                                    // TimeNumber matches the table index, so SDS numbering runs 1,
                                    // 2, 3 without gaps.
                                    element_timenumber.InnerText = rownum.ToString();
                                    element_samplingpoints.InnerText = i.ToString();
                                    element_samplingtime.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    element_rev.InnerText = dr["转速"].ToString();
                                    // Gas values are read from bare column names and copied as
                                    // stored. The sample shows text with units such as 0.000%,
                                    // which passes through unchanged.
                                    element_co.InnerText = dr["CO"].ToString();
                                    element_hc.InnerText = dr["HC"].ToString();
                                    element_no.InnerText = dr["NO"].ToString();
                                    element_co2.InnerText = dr["CO2"].ToString();
                                    element_o2.InnerText = dr["O2"].ToString();
                                    // Lambda reads the 过量空气系数 column, not lambda as in ASM and
                                    // VMAS.
                                    element_lambda.InnerText = dr["过量空气系数"].ToString();
                                    element_oiltemperature.InnerText = dr["油温"].ToString();
                                    element_environmentaltemperature.InnerText = dr["环境温度"].ToString();
                                    element_atmosphericpressure.InnerText = dr["大气压力"].ToString();
                                    element_relativehumidity.InnerText = dr["相对湿度"].ToString();
                                    element_fulltimesequence.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // SDS passes 时序类别 through unchanged as ConditionType and never
                                    // skips a row. Every row from index 1 on is sent.
                                    element_conditiontype.InnerText = dr["时序类别"].ToString();
                                    element_obd_velocity.InnerText = dr["obdspeed"].ToString();
                                    element_obd_coolanttemp.InnerText = "";
                                    element_obd_enginerev.InnerText = ((int)(double.Parse(dr["obdrotatespeed"].ToString()))).ToString();
                                    // SDS, unlike JZJS and ZYJS, fills OBD_SolarTermDoorPosition
                                    // from obdjqmjdkd, with truncation.
                                    element_obd_solartermdoorposition.InnerText = ((int)(double.Parse(dr["obdjqmjdkd"].ToString()))).ToString();
                                    element_obd_calculationload.InnerText = ((int)(double.Parse(dr["obdjsfhz"].ToString()))).ToString();
                                    element_obd_aircoefficient.InnerText = dr["obdqycgqxh"].ToString();
                                    element_obd_maf.InnerText = ((int)(double.Parse(dr["obdjql"].ToString()))).ToString();

                                    // SDS element order follows the sample block, closing with the
                                    // seven OBD fields.
                                    element_row.AppendChild(element_timenumber);
                                    element_row.AppendChild(element_samplingpoints);
                                    element_row.AppendChild(element_samplingtime);
                                    element_row.AppendChild(element_rev);
                                    element_row.AppendChild(element_co);
                                    element_row.AppendChild(element_hc);
                                    element_row.AppendChild(element_no);
                                    element_row.AppendChild(element_co2);
                                    element_row.AppendChild(element_o2);
                                    element_row.AppendChild(element_lambda);
                                    element_row.AppendChild(element_oiltemperature);
                                    element_row.AppendChild(element_environmentaltemperature);
                                    element_row.AppendChild(element_atmosphericpressure);
                                    element_row.AppendChild(element_relativehumidity);
                                    element_row.AppendChild(element_fulltimesequence);
                                    element_row.AppendChild(element_conditiontype);
                                    element_row.AppendChild(element_obd_velocity);
                                    element_row.AppendChild(element_obd_coolanttemp);
                                    element_row.AppendChild(element_obd_enginerev);
                                    element_row.AppendChild(element_obd_solartermdoorposition);
                                    element_row.AppendChild(element_obd_calculationload);
                                    element_row.AppendChild(element_obd_aircoefficient);
                                    element_row.AppendChild(element_obd_maf);

                                    element_processdata.AppendChild(element_row);
                                    #endregion
                                }
                                break;
                            case "ZYJS":
                                // ZYJS walks every row from index 1 without a filter, like SDS, so
                                // the Row count equals i.
                                for (int rownum = 1; rownum < dt_process.Rows.Count; rownum++)
                                {
                                    #region node
                                    XmlElement element_row = doc.CreateElement("Row");

                                    XmlElement element_timenumber = doc.CreateElement("TimeNumber");
                                    XmlElement element_samplingpoints = doc.CreateElement("SamplingPoints");
                                    XmlElement element_samplingtime = doc.CreateElement("SamplingTime");
                                    XmlElement element_k = doc.CreateElement("K");
                                    XmlElement element_n = doc.CreateElement("N");
                                    // EngineRev is a separate element from OBD_EngineRev: the
                                    // first takes 发动机转速 as text, the second takes obdrotatespeed
                                    // truncated to an int.
                                    XmlElement element_enginerev = doc.CreateElement("EngineRev");
                                    XmlElement element_oiltemperature = doc.CreateElement("OilTemperature");
                                    XmlElement element_fulltimesequence = doc.CreateElement("FullTimeSequence");
                                    XmlElement element_conditiontype = doc.CreateElement("ConditionType");


                                    XmlElement element_obd_velocity = doc.CreateElement("OBD_Velocity");
                                    XmlElement element_obd_coolanttemp = doc.CreateElement("OBD_CoolantTemp");
                                    XmlElement element_obd_enginerev = doc.CreateElement("OBD_EngineRev");
                                    XmlElement element_obd_solartermdoorposition = doc.CreateElement("OBD_SolarTermDoorPosition");
                                    XmlElement element_obd_maf = doc.CreateElement("OBD_MAF");
                                    XmlElement element_obd_engineoutputpower = doc.CreateElement("OBD_EngineOutputPower");
                                    XmlElement element_obd_chargeairpressure = doc.CreateElement("OBD_ChargeAirPressure");
                                    XmlElement element_obd_fuelconsumption = doc.CreateElement("OBD_FuelConsumption");
                                    XmlElement element_obd_noxconcentration = doc.CreateElement("OBD_NOXConcentration");
                                    XmlElement element_obd_ureainjectionvolume = doc.CreateElement("OBD_UreaInjectionVolume");
                                    XmlElement element_obd_egt = doc.CreateElement("OBD_EGT");
                                    XmlElement element_obd_dpfdifferentialpressure = doc.CreateElement("OBD_DPFDifferentialPressure");
                                    XmlElement element_obd_egrposition = doc.CreateElement("OBD_EGRPosition");
                                    XmlElement element_obd_fueldeliverypressure = doc.CreateElement("OBD_FuelDeliveryPressure");
                                    #endregion
                                    DataRow dr = dt_process.Rows[rownum];
                                    #region clear
                                    // TimeNumber follows the table index here too, so numbering
                                    // has no gaps.
                                    element_timenumber.InnerText = rownum.ToString();
                                    element_samplingpoints.InnerText = i.ToString();
                                    element_samplingtime.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // K comes from 烟度值读数 and N from SFN. The column names must
                                    // exist in dt_process, or the DataRow indexer throws and fails
                                    // the upload.
                                    element_k.InnerText = dr["烟度值读数"].ToString();
                                    element_n.InnerText = dr["SFN"].ToString();
                                    element_enginerev.InnerText = dr["发动机转速"].ToString();
                                    element_oiltemperature.InnerText = dr["油温"].ToString();
                                    element_fulltimesequence.InnerText = DateTime.Parse(dr["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                    // ZYJS also sends 时序类别 unchanged as ConditionType, and every
                                    // row from index 1 on is sent.
                                    element_conditiontype.InnerText = dr["时序类别"].ToString();
                                    element_obd_velocity.InnerText = dr["obdspeed"].ToString();
                                    element_obd_coolanttemp.InnerText = "";
                                    element_obd_enginerev.InnerText = ((int)(double.Parse(dr["obdrotatespeed"].ToString()))).ToString();
                                    // OBD_SolarTermDoorPosition is sent empty for ZYJS, as for
                                    // JZJS.
                                    element_obd_solartermdoorposition.InnerText = "";
                                    element_obd_maf.InnerText = ((int)(double.Parse(dr["obdjql"].ToString()))).ToString();
                                    element_obd_engineoutputpower.InnerText = ((int)(double.Parse(dr["obdpower"].ToString()))).ToString();
                                    element_obd_chargeairpressure.InnerText = ((int)(double.Parse(dr["obdzyyl"].ToString()))).ToString();
                                    element_obd_fuelconsumption.InnerText = ((int)(double.Parse(dr["obdhyl"].ToString()))).ToString();
                                    element_obd_noxconcentration.InnerText = ((int)(double.Parse(dr["obdnond"].ToString()))).ToString();
                                    element_obd_ureainjectionvolume.InnerText = ((int)(double.Parse(dr["obdnspsl"].ToString()))).ToString();
                                    // OBD_EGT is copied untruncated, as in JZJS, so it keeps any
                                    // decimals.
                                    element_obd_egt.InnerText = dr["obdwd"].ToString();
                                    element_obd_dpfdifferentialpressure.InnerText = ((int)(double.Parse(dr["obdklbjqyc"].ToString()))).ToString();
                                    element_obd_egrposition.InnerText = ((int)(double.Parse(dr["obdEGRkd"].ToString()))).ToString();
                                    element_obd_fueldeliverypressure.InnerText = ((int)(double.Parse(dr["obdrypsyl"].ToString()))).ToString();

                                    // ZYJS element order places the smoke values K and N right
                                    // after SamplingTime.
                                    element_row.AppendChild(element_timenumber);
                                    element_row.AppendChild(element_samplingpoints);
                                    element_row.AppendChild(element_samplingtime);
                                    element_row.AppendChild(element_k);
                                    element_row.AppendChild(element_n);
                                    element_row.AppendChild(element_enginerev);
                                    element_row.AppendChild(element_oiltemperature);
                                    element_row.AppendChild(element_fulltimesequence);
                                    element_row.AppendChild(element_conditiontype);
                                    element_row.AppendChild(element_obd_velocity);
                                    element_row.AppendChild(element_obd_coolanttemp);
                                    element_row.AppendChild(element_obd_enginerev);
                                    element_row.AppendChild(element_obd_solartermdoorposition);
                                    element_row.AppendChild(element_obd_maf);
                                    element_row.AppendChild(element_obd_engineoutputpower);
                                    element_row.AppendChild(element_obd_chargeairpressure);
                                    element_row.AppendChild(element_obd_fuelconsumption);
                                    element_row.AppendChild(element_obd_noxconcentration);
                                    element_row.AppendChild(element_obd_ureainjectionvolume);
                                    element_row.AppendChild(element_obd_egt);
                                    element_row.AppendChild(element_obd_dpfdifferentialpressure);
                                    element_row.AppendChild(element_obd_egrposition);
                                    element_row.AppendChild(element_obd_fueldeliverypressure);

                                    // Each ZYJS row joins ProcessData in table order.
                                    element_processdata.AppendChild(element_row);
                                    #endregion
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // For the five methods that carry process data, a null or empty dt_process
                        // stops the upload before anything is sent. A table holding only row 0
                        // passes this check but yields an empty ProcessData, because row 0 is
                        // never sent.
                        error_info = "待上传过程数据为空";
                        return false;
                    }
                    #endregion
                }
                // The third progress line marks that process data was built, or skipped for LZ and
                // SDSM.
                error_info += "过程数据已准备好\r\n";
                // ResultData was already attached to Request when the result loop finished.
                // Appending a node that already has a parent moves it instead of copying it. So
                // the message carries a single ResultData, and because this append runs first,
                // ProcessData always comes after it.
                element_request.AppendChild(element_resultdata);
                element_request.AppendChild(element_processdata);
                // Request joins the root only after both data sections are in place, so the
                // subtree is complete before serialization.
                node_nhmessage.AppendChild(element_request);

                // Serialization covers results and all process rows in one string. A long test
                // yields a single large message.
                string str = ConvertXmlToString(doc);

                // The log names jcff as passed, before upper-casing, so a call with "asm" shows in
                // lower case.
                ini.INIIO.saveSocketLogInf("发送(" + jcff + ")检测数据\r\n" + str);
                #endregion
                // One call sends results and process data together; there is no separate process
                // upload.
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                error_code = Rm.errorCode;
                // On a reply, the progress trail is replaced by the service message, so on success
                // error_info holds only what the service returned.
                error_info = Rm.errorMessage;
                #endregion
                // The return value is true for any reply code; success on the service side shows
                // only in error_code.
                return true;
            }
            catch (Exception ex)
            {
                // The text is appended so the progress trail written earlier stays in front of the
                // exception message.
                error_info += "检测数据上传出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 报检时取消删除已选车辆
        /// <summary>
        /// 删除选择车辆
        /// </summary>
        /// <param name="hphm">车牌号</param>
        /// <param name="hpys">车牌颜色</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        /// <returns>方法是否成功完成，并不表示联网成功，联网是否成功以error_code为准</returns>
        public bool UploadDeleteWaitCar(string hphm, string hpys, out int error_code, out string error_info)
        {
            // error_code starts at 1 so that the exception path returns false with a non-zero
            // code.
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // VehicleRevoke identifies the vehicle by plate number and plate type only,
                // without serial number or VIN.
                element_request.SetAttribute("Name", "VehicleRevoke");

                XmlElement element_VehicleInfo = doc.CreateElement("VehicleInfo");
                {
                    // Creating and appending before setting the text lets the index-based access
                    // below find the new node.
                    element_VehicleInfo.AppendChild(doc.CreateElement("PlateNumber"));
                    // ChildNodes indexes rely on the append order just above: PlateNumber is child
                    // 0 and PlateType is child 1. Appending anything before them would put the
                    // plate text into the wrong element.
                    element_VehicleInfo.ChildNodes[0].InnerText = hphm;
                    element_VehicleInfo.AppendChild(doc.CreateElement("PlateType"));
                    // hpys goes out as given; no ht_hpys or ht_hpys_code lookup is made.
                    element_VehicleInfo.ChildNodes[1].InnerText = hpys;
                }
                // VehicleInfo joins Request, which then joins the root.
                element_request.AppendChild(element_VehicleInfo);
                node_nhmessage.AppendChild(element_request);

                string str = ConvertXmlToString(doc);

                // The full request, plate included, is logged before sending.
                ini.INIIO.saveSocketLogInf("发送(待检车辆退办):\r\n" + str);
                #endregion
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                // Unlike the basic methods, the return value here mirrors error_code: true only
                // when the service answers 0.
                if (error_code == 0)
                    return true;
                else
                    return false;
                #endregion

            }
            catch (Exception ex)
            {
                // The prefix is followed by the exception text, and error_code stays 1.
                error_info = "退办待检车辆：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 上传照片

        /// <summary>
        /// Uploads one photo under a test serial number: photo_code becomes PhotoNumber and zp
        /// becomes PhotoData. error_code and error_info are ref parameters, but both are reset at
        /// entry, so incoming values are not used.
        /// </summary>
        public bool SendPhoto(string jylsh, string photo_code, string zp, ref int error_code, ref string error_info)
        {
            // Starting at 1 means a failure while building the XML leaves a non-zero code.
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // The serial number ties the photo to a test, as with the other test-scoped
                // requests.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                element_request.SetAttribute("Name", "UploadPhoto");
                // PhotoNumber carries photo_code unchanged.
                XmlElement element_photocode = doc.CreateElement("PhotoNumber");
                element_photocode.InnerText = photo_code;
                XmlElement element_photodata = doc.CreateElement("PhotoData");
                // zp becomes the PhotoData text exactly as passed, with XML escaping applied on
                // save. Whatever encoding the service expects for the image must already be
                // applied by the caller.
                element_photodata.InnerText = zp;
                // PhotoNumber precedes PhotoData in the sent XML because of this append order.
                element_request.AppendChild(element_photocode);
                element_request.AppendChild(element_photodata);

                node_nhmessage.AppendChild(element_request);

                // The whole photo text is serialized into one string, so a large image makes a
                // large message.
                string str = ConvertXmlToString(doc);

                // The log line carries only PhotoNumber; the PhotoData text is not written to the
                // socket log, unlike every other request, which logs the full XML.
                ini.INIIO.saveSocketLogInf("发送(上传照片):\r\nPhotoNumber:" + photo_code + "|PhotoData:暂时不存");
                #endregion
                // The network call has its own catch so that a failed send does not reach the
                // outer catch. A send failure sets error_code to -1 but still returns true with
                // error_info empty, and the exception text goes only to the general log. Callers
                // must test error_code, not the return value.
                try
                {
                    // The send sits in its own try, separate from XML building.
                    ResponeMessage Rm = outlineservice.sendRequest(str);
                    ini.INIIO.saveSocketLogInf("照片上传接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                    #region 处理返回结果
                    // On a reply, code and message are copied as in the other methods.
                    error_code = Rm.errorCode;
                    error_info = Rm.errorMessage;
                    #endregion
                }
                catch (Exception ex)
                {
                    error_code = -1;
                    ini.INIIO.saveLogInf("照片发送过程出错：" + ex.Message);
                }

                return true;
            }
            catch (Exception ex)
            {
                // This catch sees only failures while building the XML, because the send has its
                // own catch above. error_code stays 1 here.
                error_info = "上传照片出错：" + ex.Message;
                // error_code stays 1 for failures while building the XML.
                return false;
            }
        }
        #endregion

        #region 上传自检结果
        /// <summary>
        /// 上传自检结果
        /// </summary>
        /// <param name="item_name">项目序号，1：动态扭矩，2：人工分析仪，3：NOx分析仪，4：不透光烟度计，5：流量计，6：温度计，7：电控电子环境参数检查</param>
        /// <param name="ht_zj_reuslt">可为空hashtable类型的结果，</param>
        public bool SendSelfCheckResutl(int item_name, Hashtable ht_zj_reuslt, ref int error_code, ref string error_info)
        {
            // The ref parameters are reset at entry, so values passed in are discarded.
            error_code = 1;
            error_info = "";

            try
            {
                #region 创建XML

                // request_name starts empty and is set by the switch; the default case returns
                // before the empty value could be used.
                string request_name = "";
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // item_name picks the request name. Any value outside 1 to 7 returns false with
                // error_code 1 before the message is built further or sent.
                switch (item_name)
                {
                    case 1:
                        // The item numbers map one to one onto seven operation names, from 1,
                        // UploadSelfTestDynData, to 7, UploadSelfTestEleEnvData.
                        request_name = "UploadSelfTestDynData";
                        break;
                    case 2:
                        request_name = "UploadSelfTestAnaData";
                        break;
                    case 3:
                        request_name = "UploadSelfTestNoxAnaData";
                        break;
                    case 4:
                        request_name = "UploadSelfTestOpaData";
                        break;
                    case 5:
                        request_name = "UploadSelfTestFloData";
                        break;
                    case 6:
                        request_name = "UploadSelfTestTacData";
                        break;
                    case 7:
                        request_name = "UploadSelfTestEleEnvData";
                        break;
                    default:
                        error_info = "上传项目不属于联网要求项目";
                        return false;
                }
                // The chosen name goes on Request once the switch has accepted item_name.
                element_request.SetAttribute("Name", request_name);
                // Self-check values go under a SelfTestLog element, one child per Hashtable entry.
                XmlElement element_selftestlog = doc.CreateElement("SelfTestLog");

                // A null table throws at Count and is reported through the catch. An empty table
                // returns false without calling the service. Key order follows Hashtable
                // enumeration, which is not fixed, so SelfTestLog children may come out in any
                // order.
                if (ht_zj_reuslt.Count > 0)
                {
                    foreach (string key in ht_zj_reuslt.Keys)
                    {
                        // Keys become element names. A key such as "Zero Point" containing a space
                        // makes CreateElement throw XmlException, and the catch returns false.
                        XmlElement element_temp = doc.CreateElement(key);
                        // Values are written through ToString, so a boxed double 0.5 follows the
                        // current culture's decimal separator. A null value throws here and ends
                        // in the catch.
                        element_temp.InnerText = ht_zj_reuslt[key].ToString();
                        element_selftestlog.AppendChild(element_temp);
                    }
                    // Request joins the root only in this non-empty branch.
                    element_request.AppendChild(element_selftestlog);
                    node_nhmessage.AppendChild(element_request);

                    // Serialization and sending sit inside the non-empty branch, so an empty table
                    // never reaches the service.
                    string str = ConvertXmlToString(doc);

                    ini.INIIO.saveSocketLogInf("发送(自检项目:" + request_name + "):\r\n" + str);
                    #endregion
                    // One call sends the whole self-check record.
                    ResponeMessage Rm = outlineservice.sendRequest(str);
                    ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                    #region 处理返回结果
                    error_code = Rm.errorCode;
                    // For self-check results the return value mirrors error_code: true only when
                    // the service answers 0. error_info is copied from the reply only on failure,
                    // so it stays empty on success.
                    if (error_code == 0)
                    {
                        return true;
                    }
                    else
                    {
                        error_info = Rm.errorMessage;
                        return false;
                    }
                    #endregion
                }
                else
                {
                    error_info = "待上传结果数据为空";
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Build or send failures end here with error_code 1.
                error_info = "上传自检结果出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 上传标定结果
        /// <summary>
        /// 上传标定结果
        /// </summary>
        /// <param name="item_name">项目序号，1：稳态下转矩值，有负载 汽油df，2：稳态下转矩值，有负载 柴油df，3：发动机功率 汽油 ，4：发动机功率 柴油，5：扭矩台标定，6：扭矩台校验，7：分析仪标定，8：分析校准，9：分析校验，10：烟度计标定，11：分析仪NOx、CO2、HC+O2、NO标定，12：分析仪NOx、CO2、HC+O2、NO校验，13：分析仪管路、泄露标定，14：烟度计校准，15：流量计校验</param>
        /// <param name="ht_bd_resutl">可为空hashtable类型的结果，</param>
        public bool SendDermacateResult(int item_name, Hashtable ht_bd_resutl, ref int error_code, ref string error_info)
        {
            // The ref parameters are reset at entry, as in the self-check method.
            error_code = 1;
            error_info = "";

            try
            {
                #region 创建XML

                // request_name is set by the switch below; the default returns before it is used.
                string request_name = "";
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");
                // item_name picks the request name. Values outside 1 to 15 return false with
                // error_code 1 before anything is sent, with the same message as an unknown test
                // method.
                switch (item_name)
                {
                    case 1:
                        // Items 1 to 4 choose among constant-load and parasitic-loss operations
                        // for the two fuel families.
                        request_name = "UploadDynConstLoadGasData";
                        break;
                    case 2:
                        request_name = "UploadDynConstLoadDieselData";
                        break;
                    case 3:
                        request_name = "UploadDynPLHPGasData";
                        break;
                    case 4:
                        request_name = "UploadDynPLHPDieselData";
                        break;
                    case 5:
                        // Items 5 and 6 choose the force calibration and force check operations.
                        request_name = "UploadDynForceCalData";
                        break;
                    case 6:
                        request_name = "UploadDynForceChkData";
                        break;
                    case 7:
                        // Items 7 to 9 choose the gas analyser calibration and check operations.
                        request_name = "UploadAnaGasCalData";
                        break;
                    case 8:
                        request_name = "UploadAnaGasChkData";
                        break;
                    case 9:
                        request_name = "UploadAnaGas5ChkData";
                        break;
                    case 10:
                        request_name = "UploadOpaChkData";
                        break;
                    case 11:
                        request_name = "UploadNOxAnaGasCalData";
                        break;
                    case 12:
                        request_name = "UploadNOxAnaGasChkData";
                        break;
                    case 13:
                        request_name = "UploadNOxAnaGasChkData";
                        break;
                    case 14:
                        request_name = "UploadSmoChkData";
                        break;
                    case 15:
                        request_name = "UploadFloFluxChkData";
                        break;
                    default:
                        error_info = "上传项目不属于联网要求项目";
                        return false;
                }
                // The chosen name goes on Request once the switch has accepted item_name.
                element_request.SetAttribute("Name", request_name);
                // Calibration values go under a DemarcationData element. Each Hashtable key
                // becomes a child element name, so keys must be valid XML names or CreateElement
                // throws XmlException, and the method returns false through the catch.
                XmlElement element_selftestlog = doc.CreateElement("DemarcationData");

                // A null table throws at Count and ends in the catch. An empty table returns false
                // without contacting the service. Either way nothing is sent.
                if (ht_bd_resutl.Count > 0)
                {
                    // Hashtable enumeration order decides the order of the DemarcationData
                    // children and is not fixed.
                    foreach (string key in ht_bd_resutl.Keys)
                    {
                        XmlElement element_temp = doc.CreateElement(key);
                        // Values go through ToString, so numbers follow the current culture, and a
                        // null value throws into the catch.
                        element_temp.InnerText = ht_bd_resutl[key].ToString();
                        element_selftestlog.AppendChild(element_temp);
                    }
                    // DemarcationData joins Request, and Request joins the root, only in the
                    // non-empty branch.
                    element_request.AppendChild(element_selftestlog);
                    node_nhmessage.AppendChild(element_request);

                    string str = ConvertXmlToString(doc);

                    ini.INIIO.saveSocketLogInf("发送(标定项目:" + request_name + "):\r\n" + str);
                    #endregion
                    // One call sends the calibration record; there is no retry.
                    ResponeMessage Rm = outlineservice.sendRequest(str);
                    ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                    #region 处理返回结果

                    // Unlike the self-check method, the code is compared on Rm rather than on
                    // error_code, though both hold the same value at this point.
                    error_code = Rm.errorCode;
                    // error_info is filled only when the service reports a non-zero code.
                    if (Rm.errorCode == 0)
                    {
                        return true;
                    }
                    else
                    {
                        error_info = Rm.errorMessage;
                        return false;
                    }
                    #endregion
                }
                else
                {
                    // An empty table returns false with error_code 1 and this message, without
                    // sending.
                    error_info = "待上传结果数据为空";
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions end here with error_code 1 and the prefixed text.
                error_info = "上传标定结果出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 发送燃油蒸发测试数据
        /// <summary>
        /// 发送燃油蒸发测试数据
        /// </summary>
        /// <param name="jylsh">交易流水号，调用其他的联网函数成功时返回的那个</param>
        /// <param name="ht_ryzf_result">结构数据，对应结果表，表头名即为Hashtable的Key，值即为value</param>
        /// <param name="error_code">错误代码，无错误返回0</param>
        /// <param name="error_info">错误信息，无错误返回空字符串</param>
        public bool SendRYZFResult(string jylsh, Hashtable ht_ryzf_result, out int error_code, out string error_info)
        {
            error_code = 1;
            error_info = "";

            try
            {
                //燃油蒸发系统暂未设计


                ResponeMessage Rm = new ResponeMessage();
                if (Rm.errorCode == 0)
                {
                    return true;
                }
                else
                {
                    error_info = Rm.errorMessage;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "发送燃油蒸发测试结果出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 发送外检结果
        public bool SendOutLookCheckResult(string jylsh, Hashtable ht_outlook_check_result, out int error_code, out string error_info)
        {
            error_code = 1;
            error_info = "";

            try
            {
                //发送外检结果可能不需要


                ResponeMessage Rm = new ResponeMessage();
                if (Rm.errorCode == 0)
                {
                    return true;
                }
                else
                {
                    error_info = Rm.errorMessage;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "发送外检结果出错：" + ex.Message;
                return false;
            }
        }
        #endregion

        #region 发送OBD结果
        /// <summary>
        /// 发送OBD检测结果
        /// </summary>
        public bool SendOBDResult(string jylsh, Hashtable ht_obd_result, out int error_code, out string error_info)
        {
            // Both outs start in their failure state, so an early return leaves error_code 1.
            error_code = 1;
            error_info = "";
            try
            {
                #region 创建XML
                XmlDocument doc = new XmlDocument();

                XmlElement element_message = doc.CreateElement("", "NHMessage", "");
                element_message.SetAttribute("StationNumber", stationID);
                element_message.SetAttribute("LineNumber", lineID);
                // OBD results are tied to a test by the TestRunningNumber attribute on the root,
                // like the other test-scoped requests.
                element_message.SetAttribute("TestRunningNumber", jylsh);
                doc.AppendChild(element_message);

                XmlNode node_nhmessage = doc.SelectSingleNode("NHMessage");

                XmlElement element_request = doc.CreateElement("Request");

                // UploadOBDData carries its values under ResultData, the same element name
                // SendTestData uses for results.
                element_request.SetAttribute("Name", "UploadOBDData");

                // ResultData gets one child per entry of ht_obd_result.
                XmlElement element_resultdata = doc.CreateElement("ResultData");
                // A null table throws at Count and ends in the catch. An empty one returns false
                // without sending. Each key becomes an element name under ResultData, so keys must
                // be valid XML names.
                if (ht_obd_result.Count > 0)
                {
                    foreach (string key in ht_obd_result.Keys)
                    {
                        // A key that is not a valid XML name throws here and ends in the catch.
                        XmlElement element_temp = doc.CreateElement(key);
                        element_temp.InnerText = ht_obd_result[key].ToString();
                        element_resultdata.AppendChild(element_temp);
                    }
                    // ResultData joins Request as soon as it is filled.
                    element_request.AppendChild(element_resultdata);
                }
                else
                {
                    error_info = "待上传结果数据为空";
                    return false;
                }
                // Request joins the root after the non-empty check, so an empty table leaves
                // nothing to serialize.
                node_nhmessage.AppendChild(element_request);

                // The whole OBD record is serialized and logged before the send.
                string str = ConvertXmlToString(doc);

                ini.INIIO.saveSocketLogInf("发送OBD检测结果:\r\n" + str);
                #endregion
                // A single call sends the record.
                ResponeMessage Rm = outlineservice.sendRequest(str);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + Rm.errorCode.ToString() + "\r\nmsg:" + Rm.errorMessage + "\r\nvalue:" + Rm.value);
                #region 处理返回结果
                error_code = Rm.errorCode;
                error_info = Rm.errorMessage;
                // Unlike the methods in the basic region, this one returns false whenever the
                // service answers with a non-zero code. error_code and error_info are both copied
                // before the test, so they are filled on either path.
                if (Rm.errorCode == 0)
                    return true;
                else
                {
                    error_info = Rm.errorMessage;
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions end here with error_code 1 and the prefixed text.
                error_info = "发送OBD结果出错：" + ex.Message;
                return false;
            }
        }
        #endregion
        #region XML转换
        /// <summary>
        /// 将xmldoc转换为字符串
        /// </summary>
        private static string ConvertXmlToString(XmlDocument xmlDoc)
        {

            // The serialized bytes wait in this MemoryStream until read back. A large message such
            // as a photo is held at once as the document, the byte buffer and the final string.
            MemoryStream memStream = new MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8 bytes. That is why the reader below
            // decodes with Encoding.UTF8.
            XmlTextWriter xmltw = new XmlTextWriter(memStream, null);
            // Indented output puts line breaks and spaces between elements but never inside
            // element text. The values sent stay as set, and the logged messages stay readable.
            xmltw.Formatting = System.Xml.Formatting.Indented;
            // The document is written through the indented writer in one pass, declaration first.
            xmlDoc.Save(xmltw);
            // StreamReader skips a UTF-8 byte order mark if the writer produced one, so the
            // returned text starts at the declaration.
            StreamReader srd = new StreamReader(memStream, Encoding.UTF8);
            // The writer left the stream position at the end, so it is reset to 0 before reading.
            // Without the reset, ReadToEnd would return an empty string. The StreamReader was
            // created before the reset, but it reads nothing until ReadToEnd.
            memStream.Position = 0;
            // ReadToEnd decodes the whole buffer into one string.
            string strXmlText = srd.ReadToEnd();
            // Closing the StreamReader also closes memStream, because the reader owns the stream
            // it was given; the text has already been read by then.
            srd.Close();
            memStream.Close();

            // XmlDocument.Save writes a declaration with no encoding attribute when the writer was
            // given a null encoding. This Replace inserts encoding="utf-8" after the version so
            // the text states its encoding. It matches only the exact text xml version="1.0"; any
            // other declaration form would pass through unchanged.
            string XmlWithEncoding = strXmlText.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"utf-8\"");
            // The caller logs and sends this string unchanged, so the service receives the
            // declaration with the encoding attribute.
            return XmlWithEncoding;


        }
        #endregion
    }
}
