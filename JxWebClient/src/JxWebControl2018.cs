/*
 * Wraps an infoUpload web service proxy for an inspection station, turning calls into XML requests
 * and XML replies into true/false results. The constructor stores a station ID, a line ID and an
 * auth code, and each request sends the auth code with one of the two IDs, which one depending on
 * the service method called. Most upload methods build a root element holding one vehispara
 * element whose children come from a Hashtable's key/value pairs, serialize it with getXmlString,
 * log it, send it, log the reply and hand it to ReadXmlStr. ReadXmlStr reads the head table's
 * success, error and rownum values and any vehispara rows, writing the reason into the shared
 * error_info field that ErrorInfo exposes. Exceptions are caught and logged in each public method,
 * which then returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using JxWebClient.jxInterface2018;
using ini;
using System.Xml;
using System.IO;

namespace JxWebClient
{
    public class JxWebControl2018
    {
        /// <summary>
        /// The reason the last failed call gave; reading it leaves it as it is.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                // Returns the field as it stands; a successful parse in ReadXmlStr also overwrites
                // it, with an empty text if the reply gave no error.
                string ret = error_info;
                return ret;
            }
        }
        /// <summary>
        /// Starts empty; ReadXmlStr resets and refills it on every parsed reply, the unknown-kind
        /// branches of the upload switches set it, and SendStartOrEnd copies an exception message
        /// into it.
        /// </summary>
        private string error_info = "";

        /// <summary>
        /// Created once in the constructor and reused by every call, so all requests go to the same
        /// Url.
        /// </summary>
        infoUpload jxinterface2018 = null;

        /// <summary>
        /// These three values are fixed at construction and sent with requests; station-level calls
        /// use stationID, most line-level calls use lineID, and all use authCode.
        /// </summary>
        string stationID = "";
        string lineID = "";
        string authCode = "";

        public JxWebControl2018(string url, string stationID, string lineID, string authCode)
        {
            this.stationID = stationID;
            this.lineID = lineID;
            this.authCode = authCode;

            jxinterface2018 = new infoUpload();
            // An empty url keeps the proxy's own default address; a null url is not equal to ""
            // and so is assigned to Url.
            if (url != "")
                jxinterface2018.Url = url;
        }

        /// <summary>
        /// 获取检测线信息（stationID，站编号；laneInfo，通道信息wsdm:stationID+通道号）
        /// </summary>
        public bool GetTestLineInfo(out DataTable dt_TestLineInfo)
        {
            dt_TestLineInfo = null;

            try
            {
                // Line information is requested per station, using stationID rather than lineID.
                string returnStr = jxinterface2018.DownloadLineInfo(stationID, authCode);
                INIIO.saveSocketLogInf("获取检测线信息返回：\r\n" + returnStr);

                int rownum = 0;
                // Success needs the reply's success flag to be true and at least one vehispara
                // row; rownum is not consulted here.
                if (ReadXmlStr(returnStr, out error_info, out rownum, out dt_TestLineInfo) && dt_TestLineInfo != null && dt_TestLineInfo.Rows.Count > 0)
                {
                    
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018获取检测线信息出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 上报员工信息
        /// </summary>
        public bool UploadStaffInfo(Hashtable ht_staff_info)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                // Each key becomes an element name and its value's ToString becomes the text, so a
                // key that is not a valid XML name or a null value throws and ends in the catch
                // below; Hashtable order is not fixed, so element order may vary between calls.
                foreach(string key in ht_staff_info.Keys)
                {
                    XmlElement item_xml_xmlElement = XmlDoc.CreateElement(key);
                    item_xml_xmlElement.InnerText = ht_staff_info[key].ToString();

                    vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);
                }
                // The vehispara element is attached only after all its children are added.
                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf("上报检测人员信息Send:\r\n" + send_xml);

                string returnStr = jxinterface2018.UploadStaffInfo( this.stationID, this.authCode,send_xml );
                INIIO.saveSocketLogInf("上报检测人员信息Received\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                // Only the success flag decides the result here; rownum is ignored, unlike
                // UploadSoftVersion.
                if (ReadXmlStr(returnStr, out error_info, out rownum,out dt ))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018上报检测人员信息出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 上报检测软件版本
        /// </summary>
        public bool UploadSoftVersion(string soft_version)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点

                // The request carries exactly two fields, versionNumber from the argument and
                // testLineNo from the stored lineID.
                XmlElement item_xml_xmlElement = XmlDoc.CreateElement("versionNumber");
                item_xml_xmlElement.InnerText = soft_version;
                vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);

                item_xml_xmlElement = XmlDoc.CreateElement("testLineNo");
                item_xml_xmlElement.InnerText = this.lineID;
                vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);

                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf("上报检测软件版本信息Send:\r\n" + send_xml);

                string returnStr = jxinterface2018.UpLoadIndustrialControlSoftwareData(this.stationID, this.authCode, send_xml);
                INIIO.saveSocketLogInf("上报检测软件版本信息Received\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                if (ReadXmlStr(returnStr, out error_info, out rownum, out dt))
                {
                    // A reply with success true but rownum 0 or missing still counts as failure.
                    return rownum > 0;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018上报检测软件版本信息出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 同步系统时间
        /// </summary>
        public bool GetSystemTime(out DateTime systime)
        {
            // systime is preset to the local clock, so on any failure the caller gets the current
            // local time rather than a default date.
            systime = DateTime.Now;
            try
            {
                INIIO.saveSocketLogInf("Send:开始查询平台时间");
                // Time sync is requested per line, passing lineID.
                string returnStr = jxinterface2018.SyncServerTime(this.lineID, this.authCode);
                INIIO.saveSocketLogInf("同步系统时间查询返回：\r\n" + returnStr);
                int rownum = 0;
                DataTable dt = null;
                // A non-null table with no rows, or without a time column, throws on the next line
                // and ends in the catch.
                if (ReadXmlStr(returnStr,out error_info,out rownum,out dt ) && dt != null)
                {
                    // Only the first row is read, and DateTime.Parse uses the current culture, so
                    // a value such as "yyyy-MM-dd HH:mm:ss" must parse under that culture.
                    systime = DateTime.Parse(dt.Rows[0]["time"].ToString());
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018同步系统时间出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检测站待检车辆列表查询
        /// </summary>
        public bool GetWaitCarInfo(string clhp,string vin,out DataTable dt_WaitCarInfo)
        {
            dt_WaitCarInfo = null;

            try
            {
                // The query passes plate and VIN as given; either may be empty depending on what
                // the service accepts.
                INIIO.saveSocketLogInf("Send:查询待检车辆(stationID:" + this.stationID + "|clhp:" + clhp + "|vin" + vin + ")信息");
                string returnStr = jxinterface2018.QueryWaitVehicleListData(this.stationID, this.authCode, clhp, vin );
                INIIO.saveSocketLogInf("查询待检车辆信息返回：\r\n" + returnStr);

                int rownum = 0;
                // ReadXmlStr may still have filled dt_WaitCarInfo when it returns false, so
                // callers must trust the bool result, not a non-null table.
                if (! ReadXmlStr(returnStr, out error_info, out rownum, out dt_WaitCarInfo)||dt_WaitCarInfo == null || dt_WaitCarInfo.Rows.Count <1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018待检车辆信息查询出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 查询检测站人员信息
        /// </summary>
        public bool GetUserInfo(out DataTable dt_UserInfo)
        {
            dt_UserInfo = null;

            try
            {
                INIIO.saveSocketLogInf("Send:检测站人员信息");
                string returnStr = jxinterface2018.QueryStaffNoListData(this.stationID, this.authCode);
                INIIO.saveSocketLogInf("查询检测站人员信息返回：\r\n" + returnStr);

                int rownum = 0;
                // Same rule as the waiting-vehicle query: false whenever parsing fails or no staff
                // row comes back, though the table may be set.
                if (! ReadXmlStr(returnStr, out error_info, out rownum, out dt_UserInfo)||dt_UserInfo==null||dt_UserInfo.Rows.Count <1 )
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018检测站人员信息查询出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 报告单信息下载接口
        /// </summary>
        public bool GetBgdInfo(string jylsh, out DataTable dt_BgdInfo)
        {
            dt_BgdInfo = null;

            try
            {
                INIIO.saveSocketLogInf("Send:开始下载报告单信息");
                // The report is requested by jylsh for this station.
                string returnStr = jxinterface2018.DownloadTestNoData(this.stationID, this.authCode, jylsh);
                INIIO.saveSocketLogInf("下载检测报告单信息返回：\r\n" + returnStr);

                int rownum = 0;
                // Requires success true and at least one row; the table may be non-null even when
                // false is returned.
                if (ReadXmlStr(returnStr,out error_info, out rownum,out dt_BgdInfo) && dt_BgdInfo!=null &&dt_BgdInfo.Rows.Count>0)
                {
                   
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018下载检测报告单信息出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 申请单信息状态上传（对车辆进场、检测开始、检测结束、检测完成、车辆离场 5 个节点状态的报备）
        /// </summary>
        public bool SendStartOrEnd(string jylsh, bool is_start)
        {
            try
            {
                INIIO.saveSocketLogInf("LineID:" + this.lineID + "|" + (is_start ? "Send:发送开始" : "Send:发送结束"));
                // The timestamp is the local clock formatted as yyyy-MM-dd HH:mm:ss, and the
                // signal text is "start" when is_start is true, otherwise "end"; only these two
                // values are ever sent.
                string returnStr = jxinterface2018.UploadInspectionSignal(
                    this.lineID, this.authCode,
                    jylsh,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    is_start ? "start" : "end"
                    );
                INIIO.saveSocketLogInf((is_start ? "发送开始Received:\r\n" : "发送结束Received:\r\n" )+ returnStr);

                int rownum = 0;
                DataTable dt = null;
                // Both a true success flag and rownum above 0 are needed.
                if (ReadXmlStr(returnStr,out error_info, out rownum,out dt ) && rownum > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018发送" + jylsh + (is_start ? "检测开始出错：" : "检测结束出错：")
                                + ex.Message);
                // This is the only catch block in the class that writes the exception message into
                // error_info.
                error_info = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 检测结果上报
        /// </summary>
        public bool UploadTestResult(string DataKind, Hashtable ht_result)
        {

            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                // The XML is built and logged before DataKind is checked, so an unknown kind still
                // produces a Send log entry before returning false.
                foreach(string key in ht_result.Keys)
                {
                    XmlElement item_xml_xmlElement = XmlDoc.CreateElement(key);
                    item_xml_xmlElement.InnerText = ht_result[key].ToString();

                    vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);
                }
                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf(DataKind + "_ResultData_Send:\r\n" + send_xml);

                string returnStr = "";
                // The kind is upper-cased, so "vmas" matches "VMAS"; WJ and OBD results go with
                // stationID, while SDS, VMAS, JZJS and ZYJS go with lineID.
                switch (DataKind.ToUpper())
                {
                    case "WJ"://外检结果数据上传

                    #region "外检结果数据上传"

                        returnStr = jxinterface2018.UpLoadVisualVehicleData(
                            this.stationID, this.authCode,
                            send_xml
                            );

                        #endregion

                        break;
                    case "OBD"://OBD检测结果数据上传

                        #region "OBD检测结果数据上传结构体"

                        returnStr = jxinterface2018.UploadOBDInspectData(
                            this.stationID, this.authCode,
                            send_xml
                            );
                        #endregion

                        break;
                    case "SDS"://TSI检测结果数据上传
                        #region "TSI检测结果数据上传"

                        returnStr = jxinterface2018.UploadTSIData(
                            this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "VMAS"://VMAS检测结果数据上传
                        #region "VMAS检测结果数据上传"

                        returnStr = jxinterface2018.UploadVMASData(
                            this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "JZJS"://加载减速度检测结果数据上传
                        #region "加载减速度检测结果数据上传"
                        returnStr = jxinterface2018.UploadLDData(
                            this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "ZYJS"://自由加速结果数据上传
                        #region "自由加速结果数据上传"
                        returnStr = jxinterface2018.UploadSNAPData(
                            this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    default:
                        // No request is made for an unknown kind; the message names the kind as
                        // passed, before upper-casing.
                        error_info = "结果数据类型（" + DataKind + "）未知";
                        return false;
                }
                INIIO.saveSocketLogInf("Received:\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                // A result upload succeeds only with a true flag and rownum above 0.
                if (ReadXmlStr(returnStr, out error_info, out rownum, out dt) &&rownum>0)
                {
             
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018发送" + DataKind + "检测结果出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 过程数据上报
        /// </summary>
        public bool UploadTestProcess(string DataKind, List<Hashtable> ht_porocess_data_list)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);
                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");

                // Each Hashtable in the list becomes its own vehispara element under root, in list
                // order; an empty list sends a root with no children.
                for (int i = 0; i < ht_porocess_data_list.Count; i++)
                {
                    XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                    foreach (string key in ht_porocess_data_list[i].Keys)
                    {
                        XmlElement item_xml_xmlElement = XmlDoc.CreateElement(key);
                        item_xml_xmlElement.InnerText = ht_porocess_data_list[i][key].ToString();

                        vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);
                    }

                    vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);
                }

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf(DataKind + "_ProcessData_Send:\r\n" + send_xml);

                string returnStr = "";
                // Unlike UploadTestResult there is no WJ case, so "WJ" falls to default here; OBD
                // uses stationID and the other four use lineID.
                switch (DataKind.ToUpper())
                {
                    case "OBD":
                        #region "OBD检测过程数据上传"
                        returnStr = jxinterface2018.UploadOBDProcessData(this.stationID, this.authCode, send_xml);
                        #endregion
                        break;
                    case "SDS":
                        #region "TSI检测过程数据上传"
                        returnStr = jxinterface2018.UploadTSIProcessData(this.lineID, this.authCode, send_xml);
                        #endregion
                        break;
                    case "VMAS":
                        #region "VMAS检测过程数据上传"
                        returnStr = jxinterface2018.UploadVMASProcessData(this.lineID, this.authCode, send_xml);
                        #endregion
                        break;
                    case "JZJS":
                        #region "加载减速检测过程数据上传"
                        returnStr = jxinterface2018.UploadLDProcessData(this.lineID, this.authCode, send_xml);
                        #endregion
                        break;
                    case "ZYJS":
                        #region "自由加速检测过程数据上传"
                        returnStr = jxinterface2018.UploadSNAPProcessData(this.lineID, this.authCode, send_xml);
                        #endregion
                        break;

                    default:
                        error_info = "过程数据类型(" + DataKind + ")未知";
                        return false;
                }
                INIIO.saveSocketLogInf("Received:\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                // Process uploads need only the success flag; rownum is not checked.
                if (ReadXmlStr(returnStr,out error_info,out rownum,out dt ))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018发送" + DataKind + "检测过程数据出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 设备校准系统校准信息上传
        /// </summary>
        public bool UploadSelfCheckData(string DataKind, Hashtable ht_result)
        {

            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                foreach (string key in ht_result.Keys)
                {
 
                    XmlElement item_xml_xmlElement = XmlDoc.CreateElement(key);
                    item_xml_xmlElement.InnerText = ht_result[key].ToString();

                    vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);
                }
                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf(DataKind + "_SelfCheckData_Send:\r\n" + send_xml);

                string returnStr = "";
                // Every self-check kind is sent with lineID; the kind is upper-cased first, so
                // "qy_jzhx" matches "QY_JZHX".
                switch (DataKind.ToUpper())
                {
                    case "JZHX"://底盘式测功机加载滑行系数自检
                        #region "底盘式测功机加载滑行系数自检"

                        returnStr = jxinterface2018.UploadDynamometerSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion

                        break;
                    case "JSGL"://稳态工况法（ASM）附加功率损失自检

                        #region "稳态工况法（ASM）附加功率损失自检"
                        returnStr = jxinterface2018.UploadParasiticPowerSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "FXY"://气体分析仪自检

                        #region  "气体分析仪自检"

                        returnStr = jxinterface2018.UploadAnalyserSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "FXYXL"://汽油车用气体分析仪效零检查

                        #region  "汽油车用气体分析仪效零检查"

                        returnStr = jxinterface2018.UploadGasAnalyzerSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "FQYCG"://柴油车用气体样品采集装置采样管路漏气检查

                        #region "柴油车用气体样品采集装置采样管路漏气检查"
                        returnStr = jxinterface2018.UploadTSIGasAnalyzerSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion

                        break;
                    case "FXYYLC"://氧传感器法气体分析仪响应时间自检

                        #region "氧传感器法气体分析仪响应时间自检"

                        returnStr = jxinterface2018.UploadOxygenAnalyserSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion

                        break;
                    case "FXYDLC"://不分光红外及热催化低浓度气体分析仪自检(新增加）
                        #region "不分光红外及热催化低浓度气体分析仪自检"
                        returnStr = jxinterface2018.UploadLowConcAnalyserSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "YDJ"://不透光烟度计自检

                        #region "不透光烟度计自检"
                        returnStr = jxinterface2018.UploadLightProofSmokeSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "LLJ"://气体流量计自检

                        #region "气体流量计自检"

                        returnStr = jxinterface2018.UploadFlowSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "ZSJ"://发动机转速传感器自检

                        #region "发动机转速传感器自检"

                        returnStr = jxinterface2018.UploadSpeedMeterSelfCheck(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "QY_JZHX":
                        #region "汽油车底盘测功机加载滑行校准"

                        returnStr = jxinterface2018.UploadDynamometerRunAdjust(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "QY_JSGL":
                        #region "汽油车底盘测功机附加功率损失校准"

                        returnStr = jxinterface2018.UploadDynamometerLossAdjust(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "CY_JZHX":
                        #region "底盘测功机控制装置基准车检测结果"

                        returnStr = jxinterface2018.UpLoadVerifyJzhxDesile(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "CY_JSGL":
                        #region "发功机输出功率控制装置基准车检测结果"

                        returnStr = jxinterface2018.UpLoadVerifyFjglssDiesel(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    default:
                        error_info = "自检数据类型(" + DataKind + ")未知";
                        return false;
                }
                INIIO.saveSocketLogInf("Received:\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                // Self-check uploads need a true flag and rownum above 0.
                if (ReadXmlStr(returnStr, out error_info, out rownum, out dt ) && rownum > 0 )
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018自检结果数据上传出错：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends calibration data the same way as UploadSelfCheckData, with three kinds: FXY, YDJ
        /// and LLJ, each sent with lineID.
        /// </summary>
        public bool UploadDemarcateData(string DataKind, Hashtable ht_result)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                foreach (string key in ht_result.Keys)
                {

                    XmlElement item_xml_xmlElement = XmlDoc.CreateElement(key);
                    item_xml_xmlElement.InnerText = ht_result[key].ToString();

                    vehispara_root_XmlElement.AppendChild(item_xml_xmlElement);
                }
                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf(DataKind + "_Demarcate_Send:\r\n" + send_xml);

                string returnStr = "";
                // Any other kind sets error_info and returns false without a request.
                switch (DataKind.ToUpper())
                {
                    case "FXY"://气体分析仪标定

                        #region  "气体分析仪标定"

                        returnStr = jxinterface2018.UploadAnalyserAdjust(this.lineID, this.authCode,
                            send_xml
                            );

                        #endregion
                        break;
                    case "YDJ"://烟度计标定

                        #region "烟度计标定"
                        returnStr = jxinterface2018.UpLoadSmokeMeterAdjust(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    case "LLJ"://气体流量计标定

                        #region "气体流量计标定"

                        returnStr = jxinterface2018.UpLoadFlowAdjust(this.lineID, this.authCode,
                            send_xml
                            );
                        #endregion
                        break;
                    default:
                        error_info = "标定数据类型(" + DataKind + ")未知";
                        return false;
                }
                INIIO.saveSocketLogInf("Received:\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                // As with self-checks, rownum must be above 0 for success.
                if (ReadXmlStr(returnStr, out error_info, out rownum, out dt) && rownum > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018标定结果数据上传出错：" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 视频和图片上报
        /// </summary>
        public bool UploadPhoto(string jylsh, string pic_name, string pic_type, string picture)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlElement root_xml = XmlDoc.CreateElement("", "root", "");
                XmlDoc.AppendChild(root_xml);

                XmlNode vehispara_root_XmlNode = XmlDoc.SelectSingleNode("root");
                XmlElement vehispara_root_XmlElement = XmlDoc.CreateElement("vehispara");//创建根节点
                // The elements are added in a fixed order, serialNo first and fileContent last.
                XmlElement xml_item = XmlDoc.CreateElement("serialNo");//检验流水号
                xml_item.InnerText = jylsh;
                vehispara_root_XmlElement.AppendChild(xml_item);

                xml_item = XmlDoc.CreateElement("fileModelType");
                // fileModelType and fileType are fixed values in every call, whatever pic_type
                // says.
                xml_item.InnerText = "2";
                vehispara_root_XmlElement.AppendChild(xml_item);

                xml_item = XmlDoc.CreateElement("fileType");//1为图片，2为视频
                xml_item.InnerText = "1";
                vehispara_root_XmlElement.AppendChild(xml_item);

                xml_item = XmlDoc.CreateElement("fileName");//文件名
                xml_item.InnerText = pic_name;
                vehispara_root_XmlElement.AppendChild(xml_item);

                // remoteUrl is always sent as an empty element.
                xml_item = XmlDoc.CreateElement("remoteUrl");
                vehispara_root_XmlElement.AppendChild(xml_item);

                xml_item = XmlDoc.CreateElement("imgType");//1为OBD，2为吸收功率
                xml_item.InnerText = pic_type;
                vehispara_root_XmlElement.AppendChild(xml_item);

                xml_item = XmlDoc.CreateElement("fileContent");//文件内容
                // picture goes in as text, changed only by XML escaping, so its encoding is up to
                // the caller.
                xml_item.InnerText = picture;
                vehispara_root_XmlElement.AppendChild(xml_item);

                vehispara_root_XmlNode.AppendChild(vehispara_root_XmlElement);

                string send_xml = getXmlString(XmlDoc);
                INIIO.saveSocketLogInf(  "Video_Send:\r\n" + send_xml);

                string returnStr = "";

                // File uploads are sent with lineID.
                returnStr = jxinterface2018.UploadFileData(
                    this.lineID, this.authCode,
                    send_xml
                    );

                INIIO.saveSocketLogInf("Received:\r\n" + returnStr);

                int rownum = 0;
                DataTable dt = null;
                if (ReadXmlStr(returnStr,out error_info, out rownum,out dt ) && rownum > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("江西联网2018发送视频信息出错：" + ex.Message);
                return false;
            }
        }


        #region "XML处理"

        /// <summary>
        /// 生成字符串格式的XML
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        private string getXmlString(XmlDocument xmldoc)
        {
            try
            {
                // XmlTextWriter with a null encoding writes UTF-8; the reader below reads the same
                // bytes back as UTF-8.
                MemoryStream ms = new MemoryStream();
                XmlTextWriter xtw = new XmlTextWriter(ms, null);
                xtw.Formatting = Formatting.Indented;
                xmldoc.Save(xtw);
                StreamReader sr = new StreamReader(ms, Encoding.UTF8);
                // Position must go back to 0 after Save, or ReadToEnd would start at the end and
                // return empty text.
                ms.Position = 0;
                string sRet = sr.ReadToEnd();
                sr.Close();
                ms.Close();

                // If the written declaration is exactly version 1.0 with no encoding, it is
                // rewritten to declare utf-8; any other text is returned unchanged.
                return sRet.Replace("<?xml version=\"1.0\"?>", "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            }
            catch (Exception ex)
            {
                // On failure this message is returned in place of XML, and callers log and send it
                // as their payload.
                return "生成字符串格式xml数据出错：" + ex.Message;
            }
        }

        /// <summary>
        /// 读取返回的xml数据
        /// </summary>
        /// <param name="xmlStr">返回的xml数据</param>
        /// <param name="error_inf">执行失败的原因，若执行失败会出现error项写入具体原因</param>
        /// <param name="rownum">返回的数据条数（执行不成功时，数据条数为“0”）</param>
        /// <param name="vehispara">车辆检测信息</param>
        /// <returns>读取成功或失败</returns>
        public bool ReadXmlStr(string xmlStr,out string error_inf, out int rownum, out DataTable vehispara)
        {
            // The outputs are reset first, so a null or empty reply returns false with an empty
            // error text, rownum 0 and no table, clearing ErrorInfo.
            error_inf = "";
            rownum = 0;
            vehispara = null;
            if (xmlStr != null && xmlStr != "")
            {
                StringReader str = null;
                XmlTextReader xmlr = null;
                try
                {
                    DataSet vehidataSet = new DataSet();
                    str = new StringReader(xmlStr);
                    xmlr = new XmlTextReader(str);
                    // With no resolver, external DTDs and entities referenced by the reply are not
                    // fetched.
                    xmlr.XmlResolver = null;

                    // DataSet inference turns elements with child elements into tables, so a head
                    // element holding success, error and rownum becomes table head with those
                    // columns.
                    vehidataSet.ReadXml(xmlr);

                    // Both a head table and its success column must exist; without them the reply
                    // counts as malformed.
                    if (vehidataSet.Tables.Contains("head") &&
                        vehidataSet.Tables["head"].Columns.Contains("success"))
                    {
                        if (vehidataSet.Tables["head"].Columns.Contains("error"))
                            error_inf = vehidataSet.Tables["head"].Rows[0]["error"].ToString();

                        if (vehidataSet.Tables["head"].Columns.Contains("rownum"))
                            int.TryParse(vehidataSet.Tables["head"].Rows[0]["rownum"].ToString(), out rownum);

                        // The vehispara table is returned whenever present, even if success is
                        // false.
                        if (vehidataSet.Tables.Contains("vehispara"))
                            vehispara = vehidataSet.Tables["vehispara"];

                        // The comparison ignores case, so "true", "True" and "TRUE" all succeed,
                        // while "1" or "yes" fail.
                        if (vehidataSet.Tables["head"].Rows[0]["success"].ToString().ToUpper() == "TRUE")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        error_inf = "返回消息不包含head/success节点数据";
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Malformed XML or a missing first head row lands here, with the parser
                    // message prefixed.
                    error_inf = "解析XML文档出错：" + ex.Message;
                    return false;
                }
                finally
                {
                    // Both readers are closed only when the XmlTextReader was created.
                    if (xmlr != null)
                    {
                        xmlr.Close();
                        str.Close();
                        str.Dispose();
                    }
                }
            }

            // Reached only for a null or empty reply.
            return false;
        }

        
        #endregion
    }
}
