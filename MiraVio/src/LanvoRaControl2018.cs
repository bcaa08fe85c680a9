/*
 * Sends requests to a remote platform and turns its JSON replies into results the caller can use.
 * Every public operation builds one or more Hashtables of named fields, wraps them in a list and
 * hands them to PostMsg with an interface ID. Lookups use R-prefixed IDs against query_url, and
 * uploads use W-prefixed IDs against write_url. PostMsg sends each request as multipart form data
 * carrying the two stored credentials and a JSON envelope, and returns the raw reply text or
 * "Send_Error". AnalysisJsonStrQuery or AnalysisJsonStrWrite then pulls out code, message and, for
 * lookups, the body rows. A reply counts as success only when code reads "1".
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using ini;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;

namespace MiraVio
{
    /// <summary>
    /// 排放检验联网平台接口客户端
    /// </summary>
    public class LanvoRaControl2018
    {
        /// <summary>
        /// Target of every R10–R32 lookup. Also used for nothing else: every W interface, including
        /// the W09 drop request, goes to write_url instead.
        /// </summary>
        private string query_url = null;
        /// <summary>
        /// Target of every W-prefixed upload, from vehicle registration (W01) through the
        /// self-check data (W60).
        /// </summary>
        private string write_url = null;
        /// <summary>
        /// Sent verbatim as the "jkuser" form field of every request PostMsg builds, whatever the
        /// interface ID.
        /// </summary>
        private string jkUser = null;
        /// <summary>
        /// Sent verbatim as the "jkpasswd" form field of every request, right after jkuser.
        /// </summary>
        private string jkPwd = null;
        /// <summary>
        /// Filled into "inspstationcode" by each method that builds its own request table. The
        /// model-based uploads (W01, W11, W21, W30) take the station code from their model instead.
        /// </summary>
        private string stationID = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="jk_user">更新加密并登陆后获取到的令牌</param>
        /// <param name="jk_pwd">配置文件中获取的授权码</param>
        /// <param name="query_url">查询接口地址</param>
        /// <param name="write_url">数据上传接口地址</param>
        /// <param name="station_id">站点ID</param>
        public LanvoRaControl2018(string jk_user, string jk_pwd, string query_url, string write_url, string station_id)
        {
            // Values are stored as given and not checked. A null or malformed URL only surfaces
            // later: WebRequest.Create throws inside PostMsg, which turns it into "Send_Error",
            // and the caller then reports a parse failure.
            this.query_url = query_url;
            this.write_url = write_url;
            jkUser = jk_user;
            jkPwd = jk_pwd;
            stationID = station_id;
        }

        /// <summary>
        /// 获取平台时间
        /// </summary>
        /// <param name="SysTime">返回的平台时间</param>
        /// <param name="receiveMsg">返回的接口消息</param>
        /// <returns></returns>
        public bool getSystemTime(out System.DateTime SysTime, out string receiveMsg)
        {
            // Both out values are assigned up front, so every return path, including the catch,
            // leaves them defined.
            receiveMsg = "";
            // Failure marker for the paths that never reach TryParse. On the path where TryParse
            // runs and fails, the out parameter is reset to DateTime.MinValue instead, so callers
            // can see either value on a false return.
            SysTime = System.DateTime.Parse("1111-11-11");

            try
            {
                // R10 carries only the station code. The platform time is read from the first body
                // row under the "hbservertime" key.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // PostMsg catches its own exceptions and returns "Send_Error" on any transport
                // failure. That text lacks the required keys, so the parse below returns false
                // rather than throwing.
                string Recsult = PostMsg(query_url, "R10", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                // A true result only means the envelope parsed. The platform's verdict is the
                // separate code value checked next.
                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    receiveMsg = "获取平台时间返回信息解析完成";
                    // code is the string form of the JSON "code" value. This makes a numeric 1 and
                    // a string "1" both match.
                    if (code == "1")
                    {
                        string timeStr = "";
                        // An empty body list makes the [0] index throw. The catch then replaces
                        // receiveMsg with the exception text and returns false.
                        if (haskTable[0].Contains("hbservertime") && haskTable[0]["hbservertime"] != null)
                        {
                            timeStr = haskTable[0]["hbservertime"].ToString();
                            // TryParse follows the current culture's date rules. For example,
                            // "2020-01-02 03:04:05" parses and the method returns true with that
                            // value.
                            if (System.DateTime.TryParse(timeStr, out SysTime))
                            {
                                receiveMsg += "格式化平台返回时间成功，当前时间：" + timeStr;
                                return true;
                            }
                            else
                            {
                                receiveMsg += "格式化平台返回时间失败，当前时间：" + timeStr;
                                return false;
                            }
                        }
                        else
                        {
                            receiveMsg += "解析平台返回时间失败，当前时间节点为空";
                            return false;
                        }
                    }
                    else
                    {
                        // The success prefix set above is kept, and the platform's own message is
                        // appended after a line break.
                        receiveMsg += "平台返回消息解析完成，但返回了失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    // receiveMsg is still empty on this branch. message holds either "接口返回消息不全"
                    // from the key check, or whatever code/message were read before a later parse
                    // step threw.
                    receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Any earlier progress text is discarded. Only the exception message is reported.
                receiveMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 向机动车信息中心查询机动车相关信息
        /// </summary>
        /// <param name="hphm">号牌号码，号牌号码中的“挂”、“试” “警”统一替换为“_”</param>
        /// <param name="hpzl">号牌种类，遵循GA24.8-2005</param>
        /// <param name="vin">车辆唯一识别代号（VIN）</param>
        /// <param name="receiveMsg">错误信息</param>
        /// <returns></returns>
        public Hashtable getCarInfo(string hphm, string hpzl, string vin, out string receiveMsg)
        {
            receiveMsg = "";

            try
            {
                // All four arguments go out unchanged. Unlike the later lookups, plateclass is not
                // trimmed at '_' here, so the caller must pass the bare code.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // R11 lookup. The first body row is returned as-is, so its keys are whatever the
                // platform sends.
                string Recsult = PostMsg(query_url, "R11", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    receiveMsg = "获取机动车基本信息解析完成";
                    // Only code "1" yields a row. Every other outcome returns null with the reason
                    // in receiveMsg.
                    if (code == "1")
                    {
                        receiveMsg += "," + message;
                        // An empty body throws on [0], and the catch returns null carrying the
                        // exception text.
                        return haskTable[0];
                    }
                    else
                    {
                        receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return null;
                    }
                }
                else
                {
                    receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                    return null;
                }
            }
            catch (System.Exception e)
            {
                receiveMsg = e.Message;
                return null;
            }
        }

        /// <summary>
        /// 从机动车信息中心获取预警信息
        /// </summary>
        /// <param name="hphm"></param>
        /// <param name="hpzl"></param>
        /// <param name="vin"></param>
        /// <param name="jclb"></param>
        /// <param name="receiveMsg"></param>
        /// <returns>是否存在预警信息</returns>
        public bool getYjInfo(string hphm, string hpzl, string vin, string jclb, out string receiveMsg)
        {
            receiveMsg = "";

            try
            {
                // Builds the R12 warning query. plateclass and insptype are both cut to the text
                // before the first '_'.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("plateno", hphm);
                // Trimming example: a caller value "02_xyz" is sent as "02". A value without '_'
                // is sent unchanged.
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                // Split always yields at least one element, so "A_B" sends "A" and "A" sends "A".
                // A null jclb throws and is caught below.
                ht.Add("insptype", jclb.Split('_')[0]);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                string Recsult = PostMsg(query_url, "R12", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    receiveMsg = "获取预警信息解析完成";
                    if (code == "1")
                    {
                        // Returns true only when both keys are present. code "1" without them
                        // means the query worked but there is no warning, reported as false.
                        if (haskTable[0].Contains("warningcode") && haskTable[0].Contains("message"))
                        {
                            // Overwrites the earlier progress text, so on success receiveMsg holds
                            // only the warning code and its message.
                            receiveMsg = "预警代码：" + haskTable[0]["warningcode"].ToString() + "(预警提示信息：" + haskTable[0]["message"].ToString() + ")";
                            return true;
                        }
                        else
                        {
                            receiveMsg = "解析返回信息完成，返回信息中无预警相关信息";
                            return false;
                        }
                    }
                    else
                    {
                        receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    // On a parse failure the full raw reply, possibly "Send_Error", is included to
                    // help diagnosis.
                    receiveMsg = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                receiveMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取报告单编号
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="bgdbh">返回- 报告单编号</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool getBGDBH(string jylsh, string hphm, string hpzl, string vin, out string bgdbh, out string error_info)
        {
            bgdbh = "";
            error_info = "";

            try
            {
                // Builds the R31 report-number query. plateclass is trimmed at '_' the same way as
                // in the other lookups.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // The report number is read from "testno" in the first body row.
                string Recsult = PostMsg(query_url, "R31", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    if (code == "1")
                    {
                        // An absent key and an empty string both count as not found. The platform
                        // message is then passed back in error_info.
                        if (haskTable[0].Contains("testno") && haskTable[0]["testno"].ToString() != "")
                        {
                            bgdbh = haskTable[0]["testno"].ToString();
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，到未查到报告单编号，返回的信息：" + message;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    // Reached when the reply is missing one of the four envelope keys or is not a
                    // JSON object.
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Exceptions, including an empty body indexed at [0], are reported with this fixed
                // prefix.
                error_info = "获取报告单编号出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 向机动车信息中心上传申请退办
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="czy">操作员</param>
        /// <param name="shy">审核人</param>
        /// <param name="sqr">申请人</param>
        /// <param name="reason">申请原因</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool ApplyDropTest(string jylsh, string hphm, string hpzl, string vin, string czy, string shy, string sqr, string reason,
            out string error_info)
        {
            error_info = "";

            try
            {
                // The first five fields match the lookup interfaces. The four after them carry
                // operator, checker, applicant and reason for the W09 drop request.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                ht.Add("operator", czy);
                ht.Add("checker", shy);
                ht.Add("applicant", sqr);
                ht.Add("reason", reason);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // W09 is posted to write_url but parsed with the query parser. The reply must
                // therefore also carry a "body" that converts to a list of objects, or the method
                // reports a parse failure.
                string Recsult = PostMsg(write_url, "W09", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    // Only code "1" counts as accepted. error_info is set only on the parse and
                    // exception paths.
                    if (code == "1")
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
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "申请退办出错：" + e.Message;
                return false;
            }
        }


        /// <summary>
        /// 获取检测方法
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="jcff">返回检测方法</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool getJCFF(string jylsh, string hphm, string hpzl, string vin, out string jcff, out string error_info)
        {
            jcff = "";
            error_info = "";

            try
            {
                // Same five-field identity block as R31, sent to the R21 test-method query.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // The method name is read from "testmethod". The station name from the same row is
                // returned through error_info.
                string Recsult = PostMsg(query_url, "R21", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    if (code == "1")
                    {
                        // An empty or missing "testmethod" is a failure, even when code is "1".
                        if (haskTable[0].Contains("testmethod") && haskTable[0]["testmethod"].ToString() != "")
                        {
                            jcff = haskTable[0]["testmethod"].ToString();
                            // On success error_info carries "inspstationname" instead of an error.
                            // A row lacking that key throws, and the catch reports it as a query
                            // error.
                            error_info = haskTable[0]["inspstationname"].ToString();
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，检测方法为空，返回的信息：" + message;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "检测方法查询出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 检测是否需要视频上传
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="need_upload">返回true if需要，else false</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool IsNeedUploadVideo(string jylsh, string hphm, string hpzl, string vin, out bool need_upload, out string error_info)
        {
            need_upload = false;
            error_info = "";

            try
            {
                // Builds the R22 query that asks whether this inspection needs a video upload.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // The answer is read from "uploadsignal" in the first body row.
                string Recsult = PostMsg(query_url, "R22", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    if (code == "1")
                    {
                        // The method's return value means the signal could be read. need_upload
                        // carries the actual answer.
                        if (haskTable[0].Contains("uploadsignal") && haskTable[0]["uploadsignal"].ToString() != "")
                        {
                            // Only the exact string "1" sets need_upload. Any other non-empty
                            // value, such as "0", leaves it false while the method still returns
                            // true.
                            if (haskTable[0]["uploadsignal"].ToString() == "1")
                                need_upload = true;
                            // The platform's explanatory text is passed back through error_info on
                            // success.
                            error_info = haskTable[0]["message"].ToString();
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，检测是否需要为空，返回的信息：" + message;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "视频上传需求确认查询出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取审核不通过信息
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="reasons">审核不通过的原因</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool getFailedReason(string jylsh, string hphm, string hpzl, string vin, out Hashtable reasons, out string error_info)
        {
            reasons = null;
            error_info = "";

            try
            {
                // Builds the R32 query that fetches the reasons a review was rejected.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // The whole first body row is handed back, so the caller reads the reason keys
                // itself.
                string Recsult = PostMsg(query_url, "R32", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    if (code == "1")
                    {
                        // This is the only lookup that checks for an empty body before indexing.
                        // An empty list here is a reported failure rather than an exception.
                        if (haskTable != null && haskTable.Count > 0)
                        {
                            reasons = haskTable[0];
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，审核不通过信息为空，返回的信息：" + message;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "审核不通过信息查询出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取OBD通讯情况，查询前需要开始年检
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpzl">号牌种类</param>
        /// <param name="vin">车辆唯一识别代码</param>
        /// <param name="have_successful_log">返回- 是否有成功的OBD通讯记录</param>
        /// <param name="error_info">返回- 错误消息</param>
        /// <returns></returns>
        public bool getObdTx(string jylsh, string hphm, string hpzl, string vin, out bool have_successful_log, out string error_info)
        {
            have_successful_log = false;
            error_info = "";

            try
            {
                // Builds the R23 query for the OBD communication state of this inspection.
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // The verdict is read from "obdcommresult", with optional detail in "obdcomm1",
                // "obdcomm2" and "message".
                string Recsult = PostMsg(query_url, "R23", l_ht, "", "");

                string code = "";
                string message = "";
                List<Hashtable> haskTable = null;

                if (AnalysisJsonStrQuery(Recsult, out code, out message, out haskTable))
                {
                    if (code == "1")
                    {
                        if (haskTable[0].Contains("obdcommresult") && haskTable[0]["obdcommresult"].ToString() != "")
                        {
                            // Only "1" sets have_successful_log. Other non-empty values still
                            // return true with the flag left false.
                            if (haskTable[0]["obdcommresult"].ToString() == "1")
                                have_successful_log = true;
                            // Builds one summary string. Each missing key contributes an empty
                            // segment, so a row with only obdcommresult gives "本车记录:|同型号车记录:|说明:".
                            error_info = "本车记录:" + (haskTable[0].Contains("obdcomm1") ? haskTable[0]["obdcomm1"].ToString() : "") +
                                "|同型号车记录:" + (haskTable[0].Contains("obdcomm2") ? haskTable[0]["obdcomm2"].ToString() : "") +
                                "|说明:" + (haskTable[0].Contains("message") ? haskTable[0]["message"].ToString() : "");
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，查询OBD通讯情况信息为空，返回的信息：" + message;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + message;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + Recsult;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "OBD通讯情况查询出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传登陆车辆信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadWaitCarInfo(WaitCarInfo model, out string code, out string error_info)
        {
            // code starts at "0" so the caller sees a non-success value if the method exits before
            // the platform answers.
            code = "0";
            error_info = "";

            try
            {
                // Copies each model property into a key of the same spelling. Hashtable.Add throws
                // on a repeated key, so any key added here must stay unique. Null property values
                // are allowed and are serialized as JSON null.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);
                ht.Add("gaxh", model.gaxh);
                ht.Add("plateno", model.plateno);
                ht.Add("plateclass", model.plateclass);
                ht.Add("vin", model.vin);
                ht.Add("gavtype", model.gavtype);
                ht.Add("model", model.model);
                ht.Add("fueltype", model.fueltype);
                ht.Add("gausec", model.gausec);
                ht.Add("curdistrict", model.curdistrict);
                ht.Add("firstregdate", model.firstregdate);
                ht.Add("exfactorydate", model.exfactorydate);
                ht.Add("brand", model.brand);
                ht.Add("saletype", model.saletype);
                ht.Add("manufcountry", model.manufcountry);
                ht.Add("manufname", model.manufname);
                ht.Add("engineno", model.engineno);
                ht.Add("enginemodel", model.enginemodel);
                ht.Add("displacement", model.displacement);
                ht.Add("ratedpower", model.ratedpower);
                ht.Add("grossweight", model.grossweight);
                ht.Add("curbweight", model.curbweight);
                ht.Add("passcap", model.passcap);
                ht.Add("insplastdate", model.insplastdate);
                ht.Add("inspvaliddate", model.inspvaliddate);
                ht.Add("scraplimitdate", model.scraplimitdate);
                ht.Add("gastatus", model.gastatus);
                ht.Add("tyresize", model.tyresize);
                ht.Add("epstandards", model.epstandards);
                ht.Add("ownername", model.ownername);
                ht.Add("inspstationcode", model.inspstationcode);
                ht.Add("insplinecode", model.insplinecode);
                ht.Add("insptype", model.insptype);
                ht.Add("testmethod", model.testmethod);
                ht.Add("initial", model.initial);
                ht.Add("insptimes", model.insptimes);
                ht.Add("items", model.items);
                ht.Add("regusername", model.regusername);
                ht.Add("reguserid", model.reguserid);
                ht.Add("regtime", model.regtime);
                ht.Add("regtimehb", model.regtimehb);
                ht.Add("providername", model.providername);
                ht.Add("providercontact", model.providercontact);
                ht.Add("providerid", model.providerid);
                ht.Add("maintain", model.maintain);
                ht.Add("reserve", model.reserve);
                ht.Add("reservetime", model.reservetime);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // W01 registration upload. The write parser only needs code and message, not a
                // body.
                string Recsult = PostMsg(write_url, "W01", l_ht, "", "");

                // When parsing succeeds, code and error_info hold the platform's code and message
                // whatever the outcome, so the message is available on both success and failure.
                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Replaces whatever the parser left in error_info, including "接口返回消息不全" for a
                    // "Send_Error" reply.
                    error_info = "上传登陆车辆信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传登陆车辆信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传外观检查结果
        /// </summary>
        /// <param name="model"></param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadOutlookCheckResult(OutlookCheckResult model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                // Field-by-field copy of the appearance check model for W11. The same
                // duplicate-key rule applies as in UploadWaitCarInfo.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);
                ht.Add("inspstationcode", model.inspstationcode);
                ht.Add("insplinecode", model.insplinecode);
                ht.Add("insptimes", model.insptimes);
                ht.Add("inspvehicletype", model.inspvehicletype);
                ht.Add("inspector", model.inspector);
                ht.Add("inspectorid", model.inspectorid);
                ht.Add("result", model.result);
                ht.Add("description", model.description);
                ht.Add("plateno", model.plateno);
                ht.Add("plateclass", model.plateclass);
                ht.Add("platecolor", model.platecolor);
                ht.Add("vin", model.vin);
                ht.Add("gavtype", model.gavtype);
                ht.Add("fueltype", model.fueltype);
                ht.Add("regtime", model.regtime);
                ht.Add("inspectstime", model.inspectstime);
                ht.Add("inspectstimehb", model.inspectstimehb);
                ht.Add("inspectetime", model.inspectetime);
                ht.Add("inspectetimehb", model.inspectetimehb);
                ht.Add("travelmiles", model.travelmiles);
                ht.Add("obdmil1", model.obdmil1);
                ht.Add("obdmil2", model.obdmil2);
                ht.Add("obdcomm", model.obdcomm);
                ht.Add("gearboxtype", model.gearboxtype);
                ht.Add("airsuction", model.airsuction);
                ht.Add("drivemode", model.drivemode);
                ht.Add("clindyernum", model.clindyernum);
                ht.Add("fuelway", model.fuelway);
                ht.Add("pipenum", model.pipenum);
                ht.Add("platenounique", model.platenounique);
                ht.Add("vinunique", model.vinunique);
                ht.Add("enginenounique", model.enginenounique);
                ht.Add("gavtypeunique", model.gavtypeunique);
                ht.Add("isobd", model.isobd);
                ht.Add("watertemperature", model.watertemperature);
                ht.Add("mechcondition", model.mechcondition);
                ht.Add("ecdevice", model.ecdevice);
                ht.Add("blacksmoke", model.blacksmoke);
                ht.Add("dashindicator", model.dashindicator);
                ht.Add("mechfailure", model.mechfailure);
                ht.Add("airleak", model.airleak);
                ht.Add("liquidleak", model.liquidleak);
                ht.Add("tirepressure", model.tirepressure);
                ht.Add("tireclean", model.tireclean);
                ht.Add("turnoffac", model.turnoffac);
                ht.Add("turnoffesp", model.turnoffesp);
                ht.Add("oilquality", model.oilquality);
                ht.Add("vmaslugdown", model.vmaslugdown);
                ht.Add("hev", model.hev);
                ht.Add("onlyfuelmode", model.onlyfuelmode);
                ht.Add("emotor", model.emotor);
                ht.Add("esdevice", model.esdevice);
                ht.Add("bcapacity", model.bcapacity);
                ht.Add("emotorpower", model.emotorpower);
                ht.Add("bvoltage", model.bvoltage);
                ht.Add("twc", model.twc);
                ht.Add("twcmodel", model.twcmodel);
                ht.Add("evapdevice", model.evapdevice);
                ht.Add("crankcasevent", model.crankcasevent);
                ht.Add("canister", model.canister);
                ht.Add("evapsystem", model.evapsystem);
                ht.Add("fuelcap", model.fuelcap);
                ht.Add("ratedpower", model.ratedpower);
                ht.Add("ratedspeed", model.ratedspeed);
                ht.Add("dpf", model.dpf);
                ht.Add("dpfmodel", model.dpfmodel);
                ht.Add("scr", model.scr);
                ht.Add("scrmodel", model.scrmodel);
                ht.Add("doc", model.doc);
                ht.Add("docmodel", model.docmodel);
                ht.Add("poc", model.poc);
                ht.Add("pocmodel", model.pocmodel);
                ht.Add("ecpump", model.ecpump);
                ht.Add("veidno", model.veidno);
                ht.Add("veidpublish", model.veidpublish);
                ht.Add("veiddevicereview", model.veiddevicereview);
                ht.Add("emission", model.emission);
                ht.Add("ecu", model.ecu);
                ht.Add("iupr", model.iupr);
                ht.Add("egr", model.egr);
                ht.Add("supercharger", model.supercharger);
                ht.Add("muffler", model.muffler);
                ht.Add("gearnum", model.gearnum);
                ht.Add("oxygensensor", model.oxygensensor);
                ht.Add("crancasedevice", model.crancasedevice);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // W11 appearance upload. Success again means the platform returned code "1".
                string Recsult = PostMsg(write_url, "W11", l_ht, "", "");

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传登陆车辆信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传登陆车辆信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传OBD结果数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadOBDResult(OBD_Result model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                // Field-by-field copy of the OBD result model for W21, including calibration IDs
                // and CVNs for each control unit.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);
                ht.Add("inspstationcode", model.inspstationcode);
                ht.Add("insplinecode", model.insplinecode);
                ht.Add("plateno", model.plateno);
                ht.Add("plateclass", model.plateclass);
                ht.Add("vin", model.vin);
                ht.Add("inspvehicletype", model.inspvehicletype);
                ht.Add("regtime", model.regtime);
                ht.Add("insptimes", model.insptimes);
                ht.Add("travelmiles", model.travelmiles);
                ht.Add("inspectstime", model.inspectstime);
                ht.Add("inspectstimehb", model.inspectstimehb);
                ht.Add("inspectetime", model.inspectetime);
                ht.Add("inspectetimehb", model.inspectetimehb);
                ht.Add("obdinspector", model.obdinspector);
                ht.Add("obdinspectorid", model.obdinspectorid);
                ht.Add("obdscantool", model.obdscantool);
                ht.Add("scantoolmanuf", model.scantoolmanuf);
                ht.Add("approvaldate", model.approvaldate);
                ht.Add("obdmil1", model.obdmil1);
                ht.Add("obdmil2", model.obdmil2);
                ht.Add("isobd", model.isobd);
                ht.Add("obdtype", model.obdtype);
                ht.Add("obdposition", model.obdposition);
                ht.Add("obdcomm", model.obdcomm);
                ht.Add("commfailtimes", model.commfailtimes);
                ht.Add("obdcomm1", model.obdcomm1);
                ht.Add("obdcomm2", model.obdcomm2);
                ht.Add("commfailreason", model.commfailreason);
                ht.Add("mistatus", model.mistatus);
                ht.Add("nocompletenum", model.nocompletenum);
                ht.Add("nocompleteitem", model.nocompleteitem);
                ht.Add("mitravelmiles", model.mitravelmiles);
                ht.Add("troublecode", model.troublecode);
                ht.Add("ecucalid", model.ecucalid);
                ht.Add("ecucvn", model.ecucvn);
                ht.Add("atcucalid", model.atcucalid);
                ht.Add("atcucvn", model.atcucvn);
                ht.Add("ocucalid", model.ocucalid);
                ht.Add("ocucvn", model.ocucvn);
                ht.Add("result", model.result);
                ht.Add("description", model.description);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // W21 OBD result upload, parsed with the write parser.
                string Recsult = PostMsg(write_url, "W21", l_ht, "", "");

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传OBD结果数据时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传OBD结果数据出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传检测结果
        /// </summary>
        /// <param name="jcff">检测方法</param>
        /// <param name="ht_result">检测结果</param>
        /// <param name="code">code为1表示上传成功，2失败</param>
        /// <param name="error_info">错误消息</param>
        /// <returns></returns>
        public bool UploadTestResult(string jcff, Hashtable ht_result, out string code, out string error_info)
        {
            // process_tips stays empty until the switch picks a method. An exception thrown before
            // that point, such as a null jcff, yields a message with an empty label.
            code = "0";
            error_info = "";

            string process_tips = "";

            try
            {
                string jkid = "";
                // The match is case-insensitive through ToUpper, so "vmas" and "Vmas" both select
                // W31.
                switch (jcff.ToUpper())
                {
                    case "VMAS":
                        jkid = "W31";
                        process_tips = "Vmas结果数据";
                        break;
                    case "SDS":
                        jkid = "W32";
                        process_tips = "Sds结果数据";
                        break;
                    case "JZJS":
                        jkid = "W33";
                        process_tips = "Jzjs结果数据";
                        break;
                    case "ZYJS":
                        jkid = "W34";
                        process_tips = "Zyjs结果数据";
                        break;
                    // An unknown method is rejected before anything is sent. code stays "0".
                    default:
                        process_tips = "未知检测结果数据上传";
                        error_info = "待上传检测结果(" + jcff + ")数据不属于上传项目";
                        return false;
                }

                // The caller's table is sent as it is, with no fields added or trimmed. The caller
                // must supply every key the chosen W31–W34 interface expects.
                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht_result);

                string Recsult = PostMsg(write_url, jkid, l_ht, "", "");

                // Same success rule as the other uploads: parse succeeds and code is "1".
                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传" + process_tips + "时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传" + process_tips + "出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传检测过程数据
        /// </summary>
        /// <param name="jylsh"></param>
        /// <param name="lineid">检验线编号(同检测线编号)</param>
        /// <param name="clhp">车辆信息中的车辆号牌</param>
        /// <param name="hpzl">车辆信息中的车辆号牌种类</param>
        /// <param name="vin">车辆信息中的车辆VIN码</param>
        /// <param name="jylb">检验类别1-定期检验，2-注册登记</param>
        /// <param name="dlsj">登陆时间</param>
        /// <param name="jccs">检测次数，默认1</param>
        /// <param name="xslc">行驶里程(km)</param>
        /// <param name="jcms">运行模式，VMAS底盘测功机双怠速法取2</param>
        /// <param name="ed_data">额定功率扭矩或额定转速</param>
        /// <param name="jcff">检测方法</param>
        /// <param name="dt_process">过程数据</param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadTestProcessData(string jylsh, string lineid, string clhp, string hpzl, string vin, string jylb, System.DateTime dlsj, string jccs, string xslc, string jcms,
            string ed_data, string jcff, DataTable dt_process, out string code, out string error_info)
        {
            // Builds two parallel lists from the same rows of dt_process: emission process rows
            // for W36–W39 and OBD process rows for W22. They are posted one after the other.
            code = "0";
            error_info = "";

            // Collects progress markers. On an exception, the catch appends them to error_info to
            // show how far the upload got.
            string process_tips = "过程数据发送开始，";

            try
            {
                string jkid = "";

                // l_ht and obd_ht always grow together, one entry each per accepted row. Index i
                // in both lists refers to the same sample.
                List<Hashtable> l_ht = new List<Hashtable>();
                List<Hashtable> obd_ht = new List<Hashtable>();

                // Example: "02_xyz" becomes "02". Both lists use the trimmed value.
                hpzl = hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl;
                // Reduces the category to "2" when the part before '_' contains "12", and to "1"
                // otherwise. For example, "12_x" gives "2" and "01_x" gives "1", matching the two
                // values the parameter doc lists.
                jylb = jylb.Split('_')[0].Contains("12") ? "2" : "1";

                // indexNum is the 1-based serial number of the next accepted row. word_num becomes
                // the count of accepted rows, written into every totalnum.
                int word_num = 0;
                int indexNum = 0;

                switch (jcff.ToUpper())
                {
                    // The VMAS path keeps only rows whose 时序类别 is "3". Each kept row gets an
                    // operating step (opno) and a stage (opcode) from its serial number.
                    case "VMAS":
                        jkid = "W36";
                        indexNum = 1;

                        // Starts at row 1, so row 0 of dt_process is never sent in any branch.
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            System.Data.DataRow row = dt_process.Rows[i];
                            // Rows in any other 时序类别 are skipped without consuming a serial
                            // number, so serials stay contiguous from 1.
                            if (row["时序类别"].ToString() == "3")
                            {
                                Hashtable ht = new Hashtable();
                                Hashtable obd_ht_t = new Hashtable();

                                ht.Add("inspseq", jylsh);
                                ht.Add("plateno", clhp);
                                ht.Add("plateclass", hpzl);
                                ht.Add("vin", vin);
                                ht.Add("insptimes", jccs);
                                ht.Add("testmode", 1);
                                // 195 is only a placeholder. The loop after the rows replaces it
                                // with the real count.
                                ht.Add("totalnum", 195);
                                ht.Add("serialno", indexNum);
                                // Maps the serial to fixed ranges. For example, serial 12 falls
                                // past 11 and within 15, giving opno 2 and opcode 2. Serial 27
                                // passes 25 but not 28, giving opno 5 and opcode 4. Anything above
                                // 188 gets opno 25 and opcode 15.
                                if (indexNum <= 11)
                                {
                                    ht.Add("opno", 1);
                                    ht.Add("opcode", 1);
                                }
                                else if (indexNum <= 15)
                                {
                                    ht.Add("opno", 2);
                                    ht.Add("opcode", 2);
                                }
                                else if (indexNum <= 23)
                                {
                                    ht.Add("opno", 3);
                                    ht.Add("opcode", 3);
                                }
                                else if (indexNum <= 25)
                                {
                                    ht.Add("opno", 4);
                                    ht.Add("opcode", 4);
                                }
                                else if (indexNum <= 28)
                                {
                                    ht.Add("opno", 5);
                                    ht.Add("opcode", 4);
                                }
                                else if (indexNum <= 49)
                                {
                                    ht.Add("opno", 6);
                                    ht.Add("opcode", 5);
                                }
                                else if (indexNum <= 54)
                                {
                                    ht.Add("opno", 7);
                                    ht.Add("opcode", 6);
                                }
                                else if (indexNum <= 56)
                                {
                                    ht.Add("opno", 8);
                                    ht.Add("opcode", 6);
                                }
                                else if (indexNum <= 61)
                                {
                                    ht.Add("opno", 9);
                                    ht.Add("opcode", 6);
                                }
                                else if (indexNum <= 85)
                                {
                                    ht.Add("opno", 10);
                                    ht.Add("opcode", 7);
                                }
                                else if (indexNum <= 93)
                                {
                                    ht.Add("opno", 11);
                                    ht.Add("opcode", 8);
                                }
                                else if (indexNum <= 96)
                                {
                                    ht.Add("opno", 12);
                                    ht.Add("opcode", 8);
                                }
                                else if (indexNum <= 117)
                                {
                                    ht.Add("opno", 13);
                                    ht.Add("opcode", 9);
                                }
                                else if (indexNum <= 122)
                                {
                                    ht.Add("opno", 14);
                                    ht.Add("opcode", 10);
                                }
                                else if (indexNum <= 124)
                                {
                                    ht.Add("opno", 15);
                                    ht.Add("opcode", 10);
                                }
                                else if (indexNum <= 133)
                                {
                                    ht.Add("opno", 16);
                                    ht.Add("opcode", 10);
                                }
                                else if (indexNum < 135)
                                {
                                    ht.Add("opno", 17);
                                    ht.Add("opcode", 10);
                                }
                                else if (indexNum <= 143)
                                {
                                    ht.Add("opno", 18);
                                    ht.Add("opcode", 10);
                                }
                                else if (indexNum <= 155)
                                {
                                    ht.Add("opno", 19);
                                    ht.Add("opcode", 11);
                                }
                                else if (indexNum <= 163)
                                {
                                    ht.Add("opno", 20);
                                    ht.Add("opcode", 12);
                                }
                                else if (indexNum <= 176)
                                {
                                    ht.Add("opno", 21);
                                    ht.Add("opcode", 13);
                                }
                                else if (indexNum <= 178)
                                {
                                    ht.Add("opno", 22);
                                    ht.Add("opcode", 14);
                                }
                                else if (indexNum <= 185)
                                {
                                    ht.Add("opno", 23);
                                    ht.Add("opcode", 14);
                                }
                                else if (indexNum <= 188)
                                {
                                    ht.Add("opno", 24);
                                    ht.Add("opcode", 14);
                                }
                                else
                                {
                                    ht.Add("opno", 25);
                                    ht.Add("opcode", 15);
                                }

                                // Re-parses the stored timestamp and writes it as "yyyy-MM-dd
                                // HH:mm:ss". An unparsable value throws and aborts the whole
                                // upload through the catch.
                                ht.Add("optime", System.DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                                ht.Add("vehiclespeed", row["实时车速"].ToString());
                                ht.Add("standardspeed", row["标准时速"].ToString());
                                ht.Add("enginespeed", row["发动机转速"].ToString());
                                // The stored mileage is multiplied by 1000 and given one decimal,
                                // so 0.0123 becomes "12.3". A non-numeric cell throws here.
                                ht.Add("drivemiles", (double.Parse(row["实际行驶里程"].ToString()) * 1000.0).ToString("0.0"));
                                ht.Add("volco", row["CO实时值"].ToString());
                                ht.Add("volhc", row["HC实时值"].ToString());
                                ht.Add("volnox", row["NO实时值"].ToString());
                                ht.Add("volco2", row["CO2实时值"].ToString());
                                ht.Add("volo2raw", row["分析仪O2实时值"].ToString());
                                ht.Add("volo2dil", row["流量计O2实时值"].ToString());
                                ht.Add("volo2amb", row["环境O2浓度"].ToString());
                                ht.Add("flowactual", row["实际体积流量"].ToString());
                                ht.Add("flowexhaust", row["尾气实际排放流量"].ToString());
                                ht.Add("flowstd", row["标准体积流量"].ToString());
                                ht.Add("temperature", row["环境温度"].ToString());
                                ht.Add("humidity", row["相对湿度"].ToString());
                                ht.Add("pressure", row["大气压力"].ToString());
                                ht.Add("flowmetert", row["流量计温度"].ToString());
                                ht.Add("flowmeterp", row["流量计压力"].ToString());
                                ht.Add("dynpa", row["加载功率"].ToString());
                                ht.Add("dynplhp", row["寄生功率"].ToString());
                                ht.Add("dynihp", row["指示功率"].ToString());
                                ht.Add("dynn", row["扭矩"].ToString());
                                ht.Add("dcf", row["稀释修正系数"].ToString());
                                ht.Add("kh", row["湿度修正系数"].ToString());
                                ht.Add("dr", row["稀释比"].ToString());
                                ht.Add("massco", row["CO排放质量"].ToString());
                                ht.Add("massco2", row["CO2排放质量"].ToString());
                                ht.Add("masshc", row["HC排放质量"].ToString());
                                ht.Add("massnox", row["NO排放质量"].ToString());
                                ht.Add("lambda", row["lambda"].ToString());
                                ht.Add("oiltemperature", row["油温"].ToString());

                                // The OBD entry repeats the identity fields and adds station,
                                // line, category and registration time, which the process entry
                                // does not carry.
                                obd_ht_t.Add("inspseq", jylsh);
                                obd_ht_t.Add("inspstationcode", stationID);
                                obd_ht_t.Add("insplinecode", lineid);
                                obd_ht_t.Add("plateno", clhp);
                                obd_ht_t.Add("plateclass", hpzl);
                                obd_ht_t.Add("vin", vin);
                                obd_ht_t.Add("inspvehicletype", jylb);
                                obd_ht_t.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                                obd_ht_t.Add("insptimes", jccs);
                                obd_ht_t.Add("travelmiles", xslc);
                                obd_ht_t.Add("totalnum", 195);
                                obd_ht_t.Add("serialno", indexNum);
                                // Reuses the formatted time from the process entry, so both
                                // entries of a sample share one timestamp.
                                obd_ht_t.Add("optime", ht["optime"].ToString());
                                obd_ht_t.Add("speed", row["obdspeed"].ToString());
                                obd_ht_t.Add("enginespeed", row["obdrotatespeed"].ToString());
                                obd_ht_t.Add("airinput", row["obdjql"].ToString());
                                obd_ht_t.Add("throttleopen", row["obdjqmjdkd"].ToString());
                                obd_ht_t.Add("calcloading", row["obdjsfhz"].ToString());
                                obd_ht_t.Add("fossignal", row["obdqycgqxh"].ToString());
                                obd_ht_t.Add("lambda", row["obdlambda"].ToString());
                                obd_ht_t.Add("intakepressure", row["obdjqyl"].ToString());

                                // Both entries are added only after every field has been read, so
                                // a row that throws never leaves the lists out of step.
                                l_ht.Add(ht);
                                obd_ht.Add(obd_ht_t);
                                indexNum++;
                            }
                        }
                        // indexNum is one past the last serial, so subtracting 1 gives the count.
                        // For example, 190 kept rows leave indexNum at 191 and word_num at 190.
                        word_num = indexNum - 1;
                        // Overwrites the placeholder totalnum in every entry of both lists with
                        // the actual count.
                        for (int i = 0; i < obd_ht.Count; i++)
                        {
                            obd_ht[i]["totalnum"] = word_num;
                            l_ht[i]["totalnum"] = word_num;
                        }
                        break;
                    // The SDS path sends every row from index 1 on, with no filter.
                    case "SDS":
                        jkid = "W37";
                        indexNum = 1;

                        // Each row produces one process entry and one OBD entry, with serials 1,
                        // 2, 3 in row order.
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            System.Data.DataRow row = dt_process.Rows[i];

                            Hashtable ht = new Hashtable();
                            Hashtable obd_ht_t = new Hashtable();

                            ht.Add("inspseq", jylsh);
                            ht.Add("plateno", clhp);
                            ht.Add("plateclass", hpzl);
                            ht.Add("vin", vin);
                            ht.Add("insptimes", jccs);
                            ht.Add("testmode", 1);
                            ht.Add("totalnum", 120);
                            ht.Add("serialno", indexNum);
                            // opcode is the raw 时序类别 text, with no remapping on this path.
                            ht.Add("opcode", row["时序类别"].ToString());

                            ht.Add("optime", System.DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("enginespeed", row["转速"].ToString());
                            ht.Add("volco", row["CO"].ToString());
                            ht.Add("volhc", row["HC"].ToString());
                            ht.Add("volco2", row["CO2"].ToString());
                            ht.Add("volo2", row["O2"].ToString());
                            ht.Add("temperature", row["环境温度"].ToString());
                            ht.Add("humidity", row["相对湿度"].ToString());
                            ht.Add("pressure", row["大气压力"].ToString());
                            ht.Add("lambda", row["过量空气系数"].ToString());
                            ht.Add("oiltemperature", row["油温"].ToString());

                            obd_ht_t.Add("inspseq", jylsh);
                            obd_ht_t.Add("inspstationcode", stationID);
                            obd_ht_t.Add("insplinecode", lineid);
                            obd_ht_t.Add("plateno", clhp);
                            obd_ht_t.Add("plateclass", hpzl);
                            obd_ht_t.Add("vin", vin);
                            obd_ht_t.Add("inspvehicletype", jylb);
                            obd_ht_t.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                            obd_ht_t.Add("insptimes", jccs);
                            obd_ht_t.Add("travelmiles", xslc);
                            obd_ht_t.Add("totalnum", 120);
                            obd_ht_t.Add("serialno", indexNum);
                            obd_ht_t.Add("optime", ht["optime"].ToString());
                            obd_ht_t.Add("speed", row["obdspeed"].ToString());
                            obd_ht_t.Add("enginespeed", row["obdrotatespeed"].ToString());
                            obd_ht_t.Add("airinput", row["obdjql"].ToString());
                            obd_ht_t.Add("throttleopen", row["obdjqmjdkd"].ToString());
                            obd_ht_t.Add("calcloading", row["obdjsfhz"].ToString());
                            obd_ht_t.Add("fossignal", row["obdqycgqxh"].ToString());
                            obd_ht_t.Add("lambda", row["obdlambda"].ToString());
                            obd_ht_t.Add("intakepressure", row["obdjqyl"].ToString());

                            l_ht.Add(ht);
                            obd_ht.Add(obd_ht_t);
                            indexNum++;
                        }
                        word_num = indexNum - 1;
                        for (int i = 0; i < obd_ht.Count; i++)
                        {
                            obd_ht[i]["totalnum"] = word_num;
                            l_ht[i]["totalnum"] = word_num;
                        }
                        break;
                    // The JZJS path maps 时序类别 to an opcode and skips rows whose category has no
                    // mapping.
                    case "JZJS":
                        jkid = "W38";
                        indexNum = 1;
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            Hashtable ht = new Hashtable();
                            Hashtable obd_ht_t = new Hashtable();

                            System.Data.DataRow row = dt_process.Rows[i];

                            // Mapping: 1→0, 2 or 3→1, 4→2, 7→3, 8→4, 9→5. Any other category hits
                            // continue before indexNum grows, so skipped rows leave no gap in the
                            // serials.
                            if (row["时序类别"].ToString() == "1")
                                ht.Add("opcode", 0);
                            else if (row["时序类别"].ToString() == "2" || row["时序类别"].ToString() == "3")
                                ht.Add("opcode", 1);
                            else if (row["时序类别"].ToString() == "4")
                                ht.Add("opcode", 2);
                            else if (row["时序类别"].ToString() == "7")
                                ht.Add("opcode", 3);
                            else if (row["时序类别"].ToString() == "8")
                                ht.Add("opcode", 4);
                            else if (row["时序类别"].ToString() == "9")
                                ht.Add("opcode", 5);
                            else
                                continue;

                            // No totalnum is added here. The loop after the rows creates the key
                            // in both lists through the indexer.
                            ht.Add("inspseq", jylsh);
                            ht.Add("plateno", clhp);
                            ht.Add("plateclass", hpzl);
                            ht.Add("vin", vin);
                            ht.Add("insptimes", jccs);
                            ht.Add("testmode", 1);
                            ht.Add("serialno", indexNum);

                            ht.Add("optime", System.DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("vehiclespeed", row["车速"].ToString());
                            ht.Add("enginespeed", row["转速"].ToString());
                            // The caller's ed_data goes into every row as ratedpower. On the ZYJS
                            // path the same argument is sent as ratedspeed.
                            ht.Add("ratedpower", ed_data);
                            ht.Add("sfk", row["光吸收系数K"].ToString());
                            ht.Add("sfn", row["不透光度"].ToString());
                            ht.Add("nox", row["NOx"].ToString());
                            ht.Add("co2", row["CO2"].ToString());
                            ht.Add("temperature", row["环境温度"].ToString());
                            ht.Add("humidity", row["相对湿度"].ToString());
                            ht.Add("pressure", row["大气压力"].ToString());
                            ht.Add("dynpa", row["功率"].ToString());
                            ht.Add("dynplhp", row["寄生功率"].ToString());
                            ht.Add("dynihp", row["指示功率"].ToString());
                            ht.Add("dynn", row["扭力"].ToString());
                            ht.Add("actualhp", row["功率"].ToString());
                            // The JZJS power value is read once but sent twice, as dynpa and
                            // actualhp, and the DCF column goes out under the key "pcf".
                            ht.Add("pcf", row["DCF"].ToString());
                            ht.Add("oiltemperature", row["油温"].ToString());

                            obd_ht_t.Add("inspseq", jylsh);
                            obd_ht_t.Add("inspstationcode", stationID);
                            obd_ht_t.Add("insplinecode", lineid);
                            obd_ht_t.Add("plateno", clhp);
                            obd_ht_t.Add("plateclass", hpzl);
                            obd_ht_t.Add("vin", vin);
                            obd_ht_t.Add("inspvehicletype", jylb);
                            obd_ht_t.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                            obd_ht_t.Add("insptimes", jccs);
                            obd_ht_t.Add("travelmiles", xslc);
                            obd_ht_t.Add("serialno", indexNum);
                            obd_ht_t.Add("optime", ht["optime"].ToString());
                            obd_ht_t.Add("speed", row["obdspeed"].ToString());
                            obd_ht_t.Add("enginespeed", row["obdrotatespeed"].ToString());
                            obd_ht_t.Add("airinput", row["obdjql"].ToString());
                            obd_ht_t.Add("gaspedalopen", row["obdymkd"].ToString());
                            obd_ht_t.Add("outputpower", row["obdpower"].ToString());
                            obd_ht_t.Add("boostpressure", row["obdzyyl"].ToString());
                            obd_ht_t.Add("oilconsumption", row["obdhyl"].ToString());
                            obd_ht_t.Add("nox", row["obdnond"].ToString());
                            obd_ht_t.Add("ureainject", row["obdnspsl"].ToString());
                            obd_ht_t.Add("exhausttemp", row["obdwd"].ToString());
                            obd_ht_t.Add("pfdp", row["obdklbjqyc"].ToString());
                            obd_ht_t.Add("egropen", row["obdEGRkd"].ToString());
                            // The fuel injection pressure is parsed as a number and rounded to two
                            // decimals, so 12.345 becomes "12.35". A non-numeric cell throws here.
                            double fipressure = double.Parse(row["obdrypsyl"].ToString());
                            obd_ht_t.Add("fipressure", fipressure.ToString("0.00"));

                            l_ht.Add(ht);
                            obd_ht.Add(obd_ht_t);
                            indexNum++;
                        }
                        // Same count rule as VMAS: the last serial number equals the number of
                        // kept rows.
                        word_num = indexNum - 1;
                        for (int i = 0; i < obd_ht.Count; i++)
                        {
                            obd_ht[i]["totalnum"] = word_num;
                            l_ht[i]["totalnum"] = word_num;
                        }
                        break;
                    // The ZYJS path sends every row from index 1. It then keeps at most the last
                    // 120, renumbers them and remaps opcodes.
                    case "ZYJS":
                        jkid = "W39";
                        indexNum = 1;

                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            Hashtable ht = new Hashtable();
                            Hashtable obd_ht_t = new Hashtable();

                            System.Data.DataRow row = dt_process.Rows[i];

                            ht.Add("inspseq", jylsh);
                            ht.Add("plateno", clhp);
                            ht.Add("plateclass", hpzl);
                            ht.Add("vin", vin);
                            ht.Add("insptimes", jccs);
                            ht.Add("testmode", 1);
                            // Provisional total counting all rows after the first. It is corrected
                            // below once any trimming is done.
                            ht.Add("totalnum", dt_process.Rows.Count - 1);
                            ht.Add("serialno", indexNum);
                            ht.Add("opcode", row["时序类别"].ToString());

                            ht.Add("optime", System.DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("enginespeed", row["发动机转速"].ToString());
                            // The same ed_data value goes into every process entry under
                            // "ratedspeed".
                            ht.Add("ratedspeed", ed_data);
                            ht.Add("sfk", row["烟度值读数"].ToString());
                            ht.Add("sfn", row["SFN"].ToString());
                            ht.Add("temperature", row["环境温度"].ToString());
                            ht.Add("humidity", row["相对湿度"].ToString());
                            ht.Add("pressure", row["大气压力"].ToString());
                            ht.Add("oiltemperature", row["油温"].ToString());

                            obd_ht_t.Add("inspseq", jylsh);
                            obd_ht_t.Add("inspstationcode", stationID);
                            obd_ht_t.Add("insplinecode", lineid);
                            obd_ht_t.Add("plateno", clhp);
                            obd_ht_t.Add("plateclass", hpzl);
                            obd_ht_t.Add("vin", vin);
                            obd_ht_t.Add("inspvehicletype", jylb);
                            obd_ht_t.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                            obd_ht_t.Add("insptimes", jccs);
                            obd_ht_t.Add("travelmiles", xslc);
                            obd_ht_t.Add("totalnum", dt_process.Rows.Count - 1);
                            obd_ht_t.Add("serialno", indexNum);
                            obd_ht_t.Add("optime", ht["optime"].ToString());
                            obd_ht_t.Add("speed", row["obdspeed"].ToString());
                            obd_ht_t.Add("enginespeed", row["obdrotatespeed"].ToString());
                            obd_ht_t.Add("airinput", row["obdjql"].ToString());
                            obd_ht_t.Add("gaspedalopen", row["obdymkd"].ToString());
                            obd_ht_t.Add("outputpower", row["obdpower"].ToString());
                            obd_ht_t.Add("boostpressure", row["obdzyyl"].ToString());
                            obd_ht_t.Add("oilconsumption", row["obdhyl"].ToString());
                            obd_ht_t.Add("nox", row["obdnond"].ToString());
                            obd_ht_t.Add("ureainject", row["obdnspsl"].ToString());
                            obd_ht_t.Add("exhausttemp", row["obdwd"].ToString());
                            obd_ht_t.Add("pfdp", row["obdklbjqyc"].ToString());
                            obd_ht_t.Add("egropen", row["obdEGRkd"].ToString());
                            double fipressure = double.Parse(row["obdrypsyl"].ToString());
                            obd_ht_t.Add("fipressure", fipressure.ToString("0.00"));

                            l_ht.Add(ht);
                            obd_ht.Add(obd_ht_t);
                            indexNum++;
                        }

                        // Turns indexNum into the number of collected entries.
                        indexNum = indexNum - 1;
                        // Drops the oldest entries from the front of both lists. For example, 150
                        // entries lose the first 30, leaving 120 with word_num = 120.
                        if (indexNum > 120)
                        {
                            l_ht.RemoveRange(0, indexNum - 120);
                            obd_ht.RemoveRange(0, indexNum - 120);
                            word_num = 120;
                        }
                        else
                            word_num = indexNum;
                        // Renumbers serials from 1 after trimming, so the first kept entry is
                        // always serial 1 and totalnum matches the list length.
                        for (int i = 0; i < word_num; i++)
                        {
                            l_ht[i]["serialno"] = i + 1;
                            obd_ht[i]["serialno"] = i + 1;

                            l_ht[i]["totalnum"] = word_num;
                            obd_ht[i]["totalnum"] = word_num;

                            // Shifts the stored categories down by one: "1"→0, "2"→1, "3"→2,
                            // "4"→3. Other values keep their original text.
                            if (l_ht[i]["opcode"].ToString() == "1")
                                l_ht[i]["opcode"] = 0;
                            else if (l_ht[i]["opcode"].ToString() == "2")
                                l_ht[i]["opcode"] = 1;
                            else if (l_ht[i]["opcode"].ToString() == "3")
                                l_ht[i]["opcode"] = 2;
                            else if (l_ht[i]["opcode"].ToString() == "4")
                                l_ht[i]["opcode"] = 3;
                        }
                        break;
                    // An unknown method returns before any request is sent. Neither list is
                    // posted.
                    default:
                        process_tips = "未知检测过程数据上传";
                        error_info = "待上传检测过程(" + jcff + ")数据不属于上传项目";
                        return false;
                }

                // c1 tracks the process upload and c2 tracks the OBD upload. Both must stay true
                // for an overall success.
                bool c1 = true;
                bool c2 = true;

                // The process rows go first, in one request holding all entries.
                string Recsult = PostMsg(write_url, jkid, l_ht, "", "");
                process_tips += "排放过程数据已发送，";
                // A transport failure stops here, so the OBD rows are not sent at all.
                if (Recsult == "Send_Error")
                {
                    error_info = "上传排放过程数据失败";
                    return false;
                }

                // Parsing sets code and error_info from the platform's reply before the branches
                // below inspect them.
                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    process_tips += "排放过程数据解析完成，";
                    if (code == "1")
                        process_tips += "排放过程数据发送成功，";
                    else
                    {
                        // A reply saying the data was already reported (已上报) is not treated as a
                        // failure. This keeps a repeated upload from failing the method.
                        if (error_info.Contains("已上报"))
                            process_tips += error_info;
                        else
                        {
                            process_tips += "排放过程数据发送失败";
                            error_info = "上传" + jcff + "排放过程数据失败：" + error_info;
                            c1 = false;
                        }
                    }
                }
                else
                {
                    process_tips += "排放过程数据解析失败";
                    error_info = "上传" + jcff + "排放过程数据时，解析平台返回消息失败：" + error_info;
                    c1 = false;
                }

                // The OBD rows are sent even if the process upload was rejected. Only a transport
                // error on the first request prevents this.
                Recsult = PostMsg(write_url, "W22", obd_ht, "", "");
                process_tips += "OBD过程数据已发送，";
                if (Recsult == "Send_Error")
                {
                    error_info = "上传OBD过程数据失败";
                    return false;
                }

                // code and error_info are overwritten by this parse, so after the call they
                // reflect the OBD reply whenever this step is reached.
                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    process_tips += "OBD过程数据解析完成";
                    if (code == "1")
                        process_tips += "OBD过程数据发送成功，";
                    else
                    {
                        if (error_info.Contains("已上报"))
                            process_tips += error_info;
                        else
                        {
                            error_info = "上传" + jcff + " OBD过程数据失败：" + error_info;
                            c2 = false;
                        }
                    }
                }
                else
                {
                    process_tips += "OBD过程数据解析失败";
                    error_info = "上传" + jcff + " OBD过程数据时，解析平台返回消息失败";
                    c2 = false;
                }

                // True only when neither upload was rejected. An "already reported" reply counts
                // as accepted for both.
                return (c1 && c2);
            }
            catch (System.Exception e)
            {
                // Adds the collected progress markers, showing which steps finished before the
                // exception.
                error_info = "上传" + jcff + "排放过程数据及OBD过程数据过程出错：" + e.Message + "\r\n当前已执行过程：" + process_tips;
                return false;
            }
        }

        /// <summary>
        /// 上传综合判定结果
        /// </summary>
        /// <param name="model"></param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadZhpdResult(ZHPDResult model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                // Field-by-field copy of the combined verdict model, including up to three line
                // codes and the separate appearance, OBD, test and evaporation results.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);
                ht.Add("inspstationcode", model.inspstationcode);
                ht.Add("insplinecode1", model.insplinecode1);
                ht.Add("insplinecode2", model.insplinecode2);
                ht.Add("insplinecode3", model.insplinecode3);
                ht.Add("plateno", model.plateno);
                ht.Add("plateclass", model.plateclass);
                ht.Add("vin", model.vin);
                ht.Add("inspvehicletype", model.inspvehicletype);
                ht.Add("insptimes", model.insptimes);
                ht.Add("travelmiles", model.travelmiles);
                ht.Add("regtime", model.regtime);
                ht.Add("insptype", model.insptype);
                ht.Add("regusername", model.regusername);
                ht.Add("reguserid", model.reguserid);
                ht.Add("items", model.items);
                ht.Add("testmode", model.testmode);
                ht.Add("inspector", model.inspector);
                ht.Add("inspectorid", model.inspectorid);
                ht.Add("obdinspector", model.obdinspector);
                ht.Add("obdinspectorid", model.obdinspectorid);
                ht.Add("drivername", model.drivername);
                ht.Add("driverid", model.driverid);
                ht.Add("operatorname", model.operatorname);
                ht.Add("operatorid", model.operatorid);
                ht.Add("asistorname", model.asistorname);
                ht.Add("asistorid", model.asistorid);
                ht.Add("inspstime", model.inspstime);
                ht.Add("inspetime", model.inspetime);
                ht.Add("eiresult", model.eiresult);
                ht.Add("obdresult", model.obdresult);
                ht.Add("testresult", model.testresult);
                ht.Add("changemethod", model.changemethod);
                ht.Add("changer", model.changer);
                ht.Add("changerid", model.changerid);
                ht.Add("changedesc", model.changedesc);
                ht.Add("evapresult", model.evapresult);
                ht.Add("result", model.result);
                ht.Add("signator", model.signator);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // W30 upload of the combined verdict, with the same success rule as the other
                // uploads.
                string Recsult = PostMsg(write_url, "W30", l_ht, "", "");

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传综合判定结果信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传综合判定结果信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="jylsh"></param>
        /// <param name="jcxdh"></param>
        /// <param name="hphm"></param>
        /// <param name="hpzl"></param>
        /// <param name="vin"></param>
        /// <param name="jylb"></param>
        /// <param name="dlsj"></param>
        /// <param name="jccs"></param>
        /// <param name="pzsj"></param>
        /// <param name="zp_code"></param>
        /// <param name="zp">图片路径</param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadPhoto(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, System.DateTime dlsj, string jccs, System.DateTime pzsj, string zp_code, string zp,
            out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();

                // The photo entry is built from arguments rather than a model. Station code comes
                // from the instance and plateclass is trimmed at '_'.
                ht.Add("inspseq", jylsh);
                ht.Add("inspstationcode", stationID);
                ht.Add("insplinecode", jcxdh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                ht.Add("inspvehicletype", jylb);
                ht.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("insptimes", jccs);
                // The file name is the photo code followed by the serial number. For example, code
                // "P1" and serial "S9" give "P1S9".
                ht.Add("filename", zp_code + jylsh);
                ht.Add("filesuffix", "jpg");
                ht.Add("createtime", pzsj.ToString("yyyy-MM-dd HH:mm:ss"));
                // filesize is always sent as an empty string.
                ht.Add("filesize", "");
                ht.Add("filecode", zp_code);
                // zp is placed in the JSON as a plain string value. Nothing is read from disk for
                // photos.
                ht.Add("photofile", zp);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // Empty video name and path keep PostMsg from adding a file part, so W51 is a
                // plain form post.
                string Recsult = PostMsg(write_url, "W51", l_ht, "", "");

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传检验照片信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传检验照片信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 上传视频
        /// </summary>
        /// <param name="jylsh"></param>
        /// <param name="jcxdh"></param>
        /// <param name="hphm"></param>
        /// <param name="hpzl"></param>
        /// <param name="vin"></param>
        /// <param name="jylb"></param>
        /// <param name="dlsj"></param>
        /// <param name="jccs"></param>
        /// <param name="lxsj"></param>
        /// <param name="lx_code"></param>
        /// <param name="vedio_name"></param>
        /// <param name="vedio_path"></param>
        /// <param name="code"></param>
        /// <param name="error_info"></param>
        /// <returns></returns>
        public bool UploadVedio(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, System.DateTime dlsj, string jccs, System.DateTime lxsj, string lx_code,
            string vedio_name, string vedio_path, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();

                ht.Add("inspseq", jylsh);
                ht.Add("inspstationcode", stationID);
                ht.Add("insplinecode", jcxdh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                ht.Add("inspvehicletype", jylb);
                ht.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("insptimes", jccs);
                // Named like the photo upload, from the recording code plus the serial number,
                // with the suffix "mp4".
                ht.Add("filename", lx_code + jylsh);
                ht.Add("filesuffix", "mp4");
                ht.Add("createtime", lxsj.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("filesize", "");
                ht.Add("filecode", lx_code);

                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht);

                // Passing a non-empty name and path makes PostMsg attach the file's bytes as a
                // multipart "file" part after the JSON.
                string Recsult = PostMsg(write_url, "W52", l_ht, vedio_name, vedio_path);

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传检验视频信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传检验视频信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 设备当日检查结果上传
        /// </summary>
        /// <param name="ht_selfcheck">设备检查信息</param>
        /// <param name="error_info">错误消息</param>
        /// <returns></returns>
        public bool UploadSelfCheckData(Hashtable ht_selfcheck, ref string error_info)
        {
            // error_info is a ref parameter but is cleared before use, so a caller's value does
            // not survive the call.
            error_info = "";

            try
            {
                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht_selfcheck);

                // Wraps the single table in a one-entry list and sends it to W60.
                string Recsult = PostMsg(write_url, "W60", l_ht, "", "");

                string code = "";

                // code is local here, so the caller only sees the boolean and error_info.
                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Keeps the parser's reason, such as "接口返回消息不全", after the fixed prefix.
                    error_info = "返回消息解析失败：" + error_info;
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传设备日常检查信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 设备当日检查结果上传
        /// </summary>
        /// <param name="l_ht_selfcheck">设备检查信息</param>
        /// <param name="code"></param>
        /// <param name="error_info">错误消息</param>
        /// <returns></returns>
        public bool UploadSelfCheckData(List<Hashtable> l_ht_selfcheck, ref string code, ref string error_info)
        {
            // Both ref parameters are reset first. On return they carry the platform's code and
            // message when parsing succeeded.
            code = "0";
            error_info = "";

            try
            {
                // The whole list goes out in a single W60 request, so one reply covers every
                // entry.
                string Recsult = PostMsg(write_url, "W60", l_ht_selfcheck, "", "");

                if (AnalysisJsonStrWrite(Recsult, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传设备日常检查信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                error_info = "上传设备日常检查信息出错：" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// 提交post请求
        /// </summary>
        /// <param name="urlStr">访问地址</param>
        /// <param name="jkid">接口ID，查询接口用R，上传接口用W</param>
        /// <param name="body">发送的账号密码及请求数据</param>
        /// <param name="vedio_name"></param>
        /// <param name="vedio_path"></param>
        /// <returns></returns>
        public string PostMsg(string urlStr, string jkid, List<Hashtable> body, string vedio_name, string vedio_path)
        {
            string flag = "";

            try
            {
                #region 准备分隔符及数据流
                // The body is assembled in memory and sent in one write, so its total length can
                // be set before the request stream opens.
                flag = "begin";
                // Basing the boundary on the current tick count makes it differ between calls.
                string boundary = "----" + System.DateTime.Now.Ticks.ToString("x");
                byte[] beginboundary = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
                // The closing delimiter adds "--" after the boundary. Without it the receiver
                // would not see the end of the last part.
                byte[] endboundary = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");

                //准备待上传数据
                MemoryStream reqStream = new MemoryStream();
                #endregion

                flag += "|init_interface";
                //为请求准备请求头
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(urlStr);
                myReq.Method = "POST";
                // Timeout is in milliseconds, so 60 * 1000 allows 60 seconds for the response.
                // Exceeding it throws, which the catch turns into "Send_Error".
                myReq.Timeout = 60 * 1000;
                // The boundary in the header must equal the one written between parts, or the
                // server cannot split the fields.
                myReq.ContentType = "multipart/form-data; boundary=" + boundary;

                flag += "|add_jkuser";
                // Template for a text field: delimiter line, disposition header, blank line, value
                // and CRLF. {0} is the field name and {1} the value.
                string headstr = "--" + boundary + "\r\n" + "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                // jkuser is always the first field, followed by jkpasswd and jsondata in that
                // order.
                string formdata = string.Format(headstr, "jkuser", jkUser);
                byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formdata);
                reqStream.Write(formitembytes, 0, formitembytes.Length);

                flag += "|add_jkpwd";
                formdata = string.Format(headstr, "jkpasswd", jkPwd);
                formitembytes = System.Text.Encoding.UTF8.GetBytes(formdata);
                reqStream.Write(formitembytes, 0, formitembytes.Length);

                flag += "|init_jkjsondata";
                // The envelope holds the interface ID, a yyyyMMddHHmmss request time and the body
                // list.
                SendMsgModel smm = new SendMsgModel();
                smm.jkid = jkid;
                smm.requestTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                smm.body.AddRange(body);
                // Serialized with indentation, and sent as the "jsondata" field in UTF-8.
                string str_json = JsonConvert.SerializeObject(smm, Formatting.Indented);

                flag += "|add_jkjsondata";
                formdata = string.Format(headstr, "jsondata", str_json);
                formitembytes = System.Text.Encoding.UTF8.GetBytes(formdata);
                reqStream.Write(formitembytes, 0, formitembytes.Length);

                // Both a name and a path are required. If either is empty, no file part is added
                // and the request holds only the three text fields.
                if (vedio_name != "" && vedio_path != "")
                {
                    flag += "|ready_video";
                    // The file part header names the field "file", gives the client file name and
                    // declares the content as application/octet-stream.
                    headstr = "--" + boundary + "\r\n" + "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                    formdata = string.Format(headstr, "file", vedio_name);
                    formitembytes = System.Text.Encoding.UTF8.GetBytes(formdata);
                    reqStream.Write(formitembytes, 0, formitembytes.Length);

                    flag += "|add_videodata";
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;
                    // Copies the file into the buffer in 1024-byte chunks until Read returns 0. A
                    // missing file throws and yields "Send_Error".
                    FileStream fileStream = new FileStream(vedio_path, FileMode.Open, FileAccess.Read);
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        reqStream.Write(buffer, 0, bytesRead);
                    }
                    fileStream.Close();

                    // A CRLF must end the file data before the closing delimiter begins.
                    byte[] endstr = System.Text.Encoding.ASCII.GetBytes("\r\n");
                    reqStream.Write(endstr, 0, endstr.Length);
                }

                // Written once after all parts, whether or not a file was attached.
                reqStream.Write(endboundary, 0, endboundary.Length);

                flag += "|data_ready";
                // Copies the whole buffer into a byte array after rewinding to the start.
                long length = reqStream.Length;
                reqStream.Position = 0;
                byte[] requestBytes = new byte[length];
                reqStream.Read(requestBytes, 0, requestBytes.Length);
                reqStream.Close();

                //数据准备就绪
                flag += "|data_send";
                // ContentLength must match the bytes written next, or the request fails.
                myReq.ContentLength = length;
                Stream stream = myReq.GetRequestStream();
                stream.Write(requestBytes, 0, requestBytes.Length);
                stream.Close();

                // Only the URL and the JSON envelope are passed to INIIO.saveSocketLogInf.
                // Credentials and file bytes are not part of this text.
                INIIO.saveSocketLogInf(urlStr + "\r\nSend:\r\n" + str_json);

                //处理返回数据
                flag += "|received_data";
                string content = "";
                // The reply is decoded as UTF-8 text. A non-success HTTP status makes GetResponse
                // throw, which ends in "Send_Error".
                using (var myRsp = (HttpWebResponse)myReq.GetResponse())
                {
                    using (var stream1 = new StreamReader(myRsp.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                    {
                        content = stream1.ReadToEnd();
                    }
                    myRsp.Close();
                }
                // Abort runs after the response has been fully read and closed.
                myReq.Abort();

                flag += "|send_finish";
                // The raw reply is passed to the same INIIO call as the request before it is
                // returned.
                INIIO.saveSocketLogInf("\r\nReceived:\r\n" + content);

                return content;
            }
            catch (System.Exception e)
            {
                // Any failure, from a bad URL to a timeout, is reduced to the fixed text
                // "Send_Error". The exception message goes to INIIO.saveLogInf.
                INIIO.saveLogInf("Post出错，原因：\r\n" + e.Message);

                return "Send_Error";
            }
        }

        /// <summary>
        /// 解析Json
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="ht_list"></param>
        /// <returns></returns>
        public bool AnalysisJsonStrQuery(string jsonStr, out string code, out string msg, out List<Hashtable> ht_list)
        {
            // ht_list starts as an empty list, not null, so callers that test its Count see 0 on
            // the early-return path.
            code = "";
            msg = "";
            ht_list = new List<Hashtable>();

            // A plain substring check on the whole text, keys spelled as the platform sends them.
            // A key name appearing anywhere passes. "Send_Error" fails here and returns false with
            // msg "接口返回消息不全".
            if (!jsonStr.Contains("jkid") || !jsonStr.Contains("reponseTime") || !jsonStr.Contains("code") || !jsonStr.Contains("message"))
            {
                msg = "接口返回消息不全";
                return false;
            }

            try
            {
                // A top-level JSON array or a non-JSON string makes this cast or parse throw,
                // which is reported as false.
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(jsonStr);
                // ToString on a JValue gives the bare value, so code 1 and "1" both read as "1".
                // These are assigned before body is read, so a later failure can leave them filled
                // on a false return.
                code = jsonObject["code"].ToString();
                msg = jsonObject["message"].ToString();
                // A missing "body" property gives null and throws. A body that is not an array of
                // objects fails to convert. Both end in false.
                ht_list = JsonConvert.DeserializeObject<List<Hashtable>>(jsonObject["body"].ToString());

                return true;
            }
            catch (System.Exception)
            {
                // The exception is swallowed. Callers only see false and whatever code and msg
                // were set before it.
                return false;
            }
        }

        /// <summary>
        /// 解析Json
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool AnalysisJsonStrWrite(string jsonStr, out string code, out string msg)
        {
            // Same envelope check as the query parser, but the body is ignored, so write replies
            // need no "body" property.
            code = "";
            msg = "";

            // The same four substrings are required. A "Send_Error" reply fails here with msg
            // "接口返回消息不全".
            if (!jsonStr.Contains("jkid") || !jsonStr.Contains("reponseTime") || !jsonStr.Contains("code") || !jsonStr.Contains("message"))
            {
                msg = "接口返回消息不全";
                return false;
            }

            try
            {
                // The reply must be a JSON object. Arrays or invalid text throw and return false.
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(jsonStr);
                code = jsonObject["code"].ToString();
                msg = jsonObject["message"].ToString();

                return true;
            }
            catch (System.Exception)
            {
                // A missing "code" or "message" property throws on ToString and lands here. msg
                // then holds "" or the code-only state reached before the failure.
                return false;
            }
        }
    }
}
