/*
 * Sends emission-test lifecycle events for vehicles to a remote SOAP platform: test start and
 * stop, OBD data, and self-check start and stop. Each upload method builds or receives a JSON
 * payload and calls the single generic `DataInterface.Common` operation with a method name and the
 * stored credentials. The reply text goes through `GetReceivedMsg`, and an upload counts as
 * successful only if the reply parses and its Success flag is true. `EndjsonParam` builds the
 * jsonParam text that `TestProjectStop` expects, using the same plate-colour and test-method codes
 * as `TestProjectStart`. A separate private path opens a TCP connection to `jk_ip` and runs a
 * background send loop until `CloseTcpSend` stops it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ini;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Net.Sockets;
using System.Text;

namespace JjWebClient
{
    /// <summary>
    /// Holds the platform credentials and line number, given once at construction, and reuses them
    /// in every `Common` call. Every upload method catches all exceptions and reports failure
    /// through its bool result and message text, so callers never see an exception from an upload.
    /// </summary>
    public class JJWebClient
    {

        /// <summary>
        /// Host used only by `BeginJK` for the TCP connection on port 9002; the SOAP calls use the
        /// URL given to the constructor instead.
        /// </summary>
        private string jk_ip;
        private string username;
        private string pwd;
        /// <summary>
        /// Sent as LineNo by `TestProjectStart`; the self-check methods take their own `line_id`
        /// argument and do not use this field.
        /// </summary>
        private string line_id;

        private string test_status = "";
        public string TestStatus
        {
            get
            {
                return test_status;
            }
            set
            {
                test_status = value;
            }
        }

        /// <summary>
        /// `SendThread` runs `sendThread` and keeps going while `_send_continue` is true; `BeginJK`
        /// sets the flag and `CloseTcpSend` clears it.
        /// </summary>
        Thread SendThread = null;
        private bool _send_continue = false;

        Thread ListenThread = null;
        private bool _listen_continue = false;

        /// <summary>
        /// Socket shared by `BeginJK`, `sendThread` and `CloseTcpSend`; the send loop reads its
        /// stream once at start-up.
        /// </summary>
        private TcpClient m_tcpclient = null;
        private DataInterface jjwebcontrol = null;

        /// <summary>
        /// `url` is the SOAP endpoint address, passed straight to the `DataInterface` proxy; the
        /// other values are only stored here and read later by the upload and TCP methods.
        /// </summary>
        public JJWebClient(string url, string jk_ip, string username, string pwd, string line_id)
        {
            this.jk_ip = jk_ip;
            this.username = username;
            this.pwd = pwd;
            this.line_id = line_id;
            jjwebcontrol = new DataInterface(url);
        }

        /// <summary>
        /// 上传项目开始信息及开启视频录制
        /// </summary>
        /// <param name="clhp">机动车号牌号码</param>
        /// <param name="hpys">号牌颜色</param>
        /// <param name="hpzl">号牌种类名称</param>
        /// <param name="jcff">具体检测方法，如VMAS，JZJS，ZYJS，SDS</param>
        /// <param name="vin">VIN号</param>
        /// <param name="upload_msg">上传返回信息</param>
        /// <returns>上传是否成功 true or false</returns>
        public bool TestProjectStart( string clhp, string hpys, 
                string hpzl, string jcff, string vin, out string upload_msg)
        {
            upload_msg = "";
            try
            {
                // Written before any validation, so the log shows the attempt even when the checks
                // below reject the input.
                INIIO.saveLogInf(clhp+"|"+hpys+"|"+hpzl+"|"+jcff+"|"+vin+"，平台联网发送项目开始");
                Hashtable htable = new Hashtable();
                htable.Add("LineNo", this.line_id);
                htable.Add("License", clhp);

                // "黄绿" must be tested before "黄" and "绿" because both of those single characters
                // also occur in it; for example "黄绿色" gives 6, while "黄色" falls through to 2. Any
                // colour that matches none of these ends the call before the request is sent.
                if (hpys.Contains("黄绿"))
                {
                    htable.Add("LicenseType", 6);
                }
                else if (hpys.Contains("蓝"))
                {
                    htable.Add("LicenseType", 1);
                }
                else if (hpys.Contains("黄"))
                {
                    htable.Add("LicenseType", 2);
                }
                else if (hpys.Contains("白"))
                {
                    htable.Add("LicenseType", 3);
                }
                else if (hpys.Contains("黑"))
                {
                    htable.Add("LicenseType", 4);
                }
                else if (hpys.Contains("绿"))
                {
                    htable.Add("LicenseType", 5);
                }
                else
                {
                    upload_msg = "传入车牌颜色(" + hpys + ")不符合平台要求，无法发送项目开始";
                    return false;
                }

                 // The plate-type name is mapped to a code by `DataChange.getHpzlCode`; an empty
                 // result is treated as "no code", and the method returns false without calling
                 // the platform.
                 string cldlcode = DataChange.getHpzlCode(hpzl);
                if(cldlcode != "")
                    htable.Add("LicenseCode", cldlcode);
                else
                {
                    upload_msg = "传入号牌种类(" + hpzl + ")无法转换为代码，无法发送项目开始，请确认号牌种类是否在协议规定的项目中";
                     return false;
                }

                // Maps the method name to the platform's numeric TestType: SDS→1, VMAS→3, JZJS→4,
                // ZYJS→5. The match is exact and case-sensitive, so "vmas" is rejected.
                switch (jcff)
                {
                    case "VMAS":
                        htable.Add("TestType", 3);
                        break;
                    case "JZJS":
                        htable.Add("TestType", 4);
                        break;
                    case "ZYJS":
                        htable.Add("TestType", 5);
                        break;
                    case "SDS":
                        htable.Add("TestType", 1);
                        break;
                    default:
                        upload_msg = "传入检测方法(" + jcff + ")不符合平台要求，无法发送项目开始";
                        return false;
                }

                htable.Add("VIN", vin);

                // The platform takes jsonParam as a JSON array, so the single record is wrapped in
                // a list and serialized as [{...}]. Hashtable does not keep insertion order, so
                // the order of keys in the JSON is not fixed.
                List<Hashtable> list = new List<Hashtable>();
                list.Add(htable);
                string sjson = JsonConvert.SerializeObject(list);
                INIIO.saveSocketLogInf("---SEND-Test---:(MethodName:BeginRecord|UserName:" + this.username + "|Password:***)\r\n" +
                    "---jsonParam---:\r\n" + sjson + "\r\n");
                // A synchronous SOAP call. Only jsonParam is filled for BeginRecord, and the four
                // data slots are passed as empty strings.
                string back_msg = jjwebcontrol.Common("BeginRecord", sjson, "", "", "", "",
                    this.username, this.pwd);
                INIIO.saveSocketLogInf("----RECEIVED---:\r\n" + back_msg + "\r\n\r\n");
                bool success = false;
                string tmp = "";
                // Both conditions are needed: the reply must parse and its Success must be true. A
                // reply that parses but reports failure still leaves the platform's Message in
                // `upload_msg` for the caller.
                if (GetReceivedMsg(back_msg, out success, out upload_msg, out tmp) && success)
                {
                    return true;
                }
                INIIO.saveLogInf("\r\n上传检测开始及录像失败，返回失败信息如下：\r\nMessage:" + upload_msg +
                    "\r\nData:" + tmp);
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including a network failure inside `Common`, ends here with a
                // fixed message that replaces anything already in `upload_msg`.
                INIIO.saveLogInf("平台联网项目开始发送出错，错误信息：\r\n" + ex.Message);
                upload_msg = "上传检测开始及录像出错";
                return false;
            }
        }

        /// <summary>
        /// 上传项目结束包及结果包
        /// </summary>
        /// <param name="jsonParam">项目包</param>
        /// <param name="resultData">检测结果包</param>
        /// <param name="sourceData">驱动工况数据包</param>
        /// <param name="sourceDataMS">轴功率数据包</param>
        /// <param name="OBDsourceData">OBD原始数据包</param>
        /// <param name="upload_msg">上传返回消息</param>
        /// <returns>上传是否成功 true or false</returns>
        public bool TestProjectStop( string jsonParam, string resultData, 
                 string sourceData, 
                 string sourceDataMS, 
                 string OBDsourceData, out string upload_msg)
            {
            upload_msg = "";
            try
            {
                // `jsonParam` is passed through unchanged, so the caller must supply the array
                // text that `EndjsonParam` builds. The other four packets fill the SOAP data slots
                // in order.
                string back_msg = jjwebcontrol.Common("EndRecordAndUpload", jsonParam,
                    resultData, sourceData, sourceDataMS, OBDsourceData,
                    this.username, this.pwd);
                // The request and reply are logged together only after the call returns, so if
                // `Common` throws, nothing is written to the socket log and only the catch block
                // logs.
                INIIO.saveSocketLogInf("---SEND-Test---:\r\n" +
                    "JsonParam:\r\n" + jsonParam + "\r\nResultData:\r\n" + resultData + "\r\nSourceData:\r\n" +
                    sourceData + "\r\nSourceDataMS:\r\n" + sourceDataMS + "\r\nOBDsourceData:\r\n" + OBDsourceData +
                    "\r\n---RECEIVED---:\r\n" + back_msg + "\r\n\r\n");
               bool success = false;
                string tmp = "";
                if (GetReceivedMsg(back_msg, out success, out upload_msg, out tmp) && success)
                {
                    return true;
                }
                INIIO.saveLogInf("上传检测结束及结果数据失败，返回失败信息如下：\r\nMessage:" + upload_msg +
                    "\r\nData:" + tmp);
                return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("平台联网项目结束发送出错，错误信息：\r\n" + ex.Message);
                upload_msg = "上传检测结束及结果数据出错";
                return false;
            }
        }

        /// <summary>
        /// 上传OBD数据
        /// </summary>
        /// <param name="jsonParam">jsonParam数据</param>
        /// <param name="resultData">OBD数据</param>
        /// <param name="upload_msg">上传返回消息</param>
        /// <returns>返回上传是否成功 true or false</returns>
        public bool UploadOBDResult(string jsonParam, string resultData, out string upload_msg)
        {
            upload_msg = "";
            try
            {
                // The OBD upload uses only the first data slot (ResultData); SourceData,
                // SourceDataMS and OBDSourceData are sent empty.
                string back_msg = jjwebcontrol.Common("UploadOBD", jsonParam, resultData, "", "","",
                                        this.username, this.pwd);
                INIIO.saveSocketLogInf("---SEND-OBD---:\r\nJsonParam:\r\n" + jsonParam + "\r\nResultData:\r\n" + resultData +
                    "\r\n---RECEIVED---:\r\n" + back_msg + "\r\n\r\n");
                bool success = false;
                string tmp = "";
                if (GetReceivedMsg(back_msg, out success, out upload_msg, out tmp) && success)
                {
                    return true;
                }
                INIIO.saveLogInf("上传OBD结果数据，返回失败信息如下：\r\nMessage:" + upload_msg +
                    "\r\nData:" + tmp);
                return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("平台联网上传OBD结果数据出错，错误信息：\r\n" + ex.Message);
                upload_msg = "上传OBD结果数据出错";
                return false;
            }
        }

        /// <summary>
        /// 上传自检开始信息及开启视频录制
        /// </summary>
        /// <param name="line_id">线号</param>
        /// <param name="zjlx">自检类型</param>
        /// <param name="upload_msg">上传返回信息</param>
        /// <returns>上传是否成功 true or false</returns>
        public bool SelfCheckProjectStart(string line_id, string zjlx, ref string upload_msg)
        {
            // Although `upload_msg` is passed by ref, it is cleared here, so the caller's incoming
            // value is never read.
            upload_msg = "";
            try
            {
                Hashtable htable = new Hashtable();
                // Uses the `line_id` argument rather than the field set at construction, and sends
                // `zjlx` as text without mapping it to a code.
                htable.Add("LineNo", line_id);
                htable.Add("TestType", zjlx);

                List<Hashtable> list = new List<Hashtable>();
                list.Add(htable);
                string sjson = JsonConvert.SerializeObject(list);
                INIIO.saveSocketLogInf("---SEND-SelfCheck-Begin---:(MethodName | BeginSelfTestRecord)\r\n" +
                    "jsonParam:\r\n" + sjson + "\r\n");
                string back_msg = jjwebcontrol.Common("BeginSelfTestRecord", sjson, "",
                    "", "", "", this.username, this.pwd);
                INIIO.saveSocketLogInf("---Received---:" + back_msg + "\r\n\r\n");
                bool success = false;
                string tmp = "";
                if (GetReceivedMsg(back_msg, out success, out upload_msg, out tmp) && success)
                {
                    return true;
                }
                INIIO.saveLogInf("上传自检开始及录像失败，返回失败信息如下：\r\nMessage:" + upload_msg +
                    "\r\nData:" + tmp);
                return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("平台联网自检开始发送出错，错误信息：\r\n" + ex.Message);
                upload_msg = "上传自检开始及录像出错";
                return false;
            }
        }

        /// <summary>
        /// 上传自检结束
        /// </summary>
        /// <param name="line_id">线号</param>
        /// <param name="zjlx">自检类型 与开始的zjlx对应</param>
        /// <param name="zjjg">自检结果 </param>
        /// <param name="resultData">自检数据包</param>
        /// <param name="sourceData">自检过程数据包</param>
        /// <param name="upload_msg">上传返回信息</param>
        /// <returns>上传是否成功 true or false</returns>
        public bool SelfCheckProjectStop(string line_id, string zjlx, string zjjg, 
            string resultData, string sourceData, ref string upload_msg)
        {
            upload_msg = "";
            try
            {
                Hashtable htable = new Hashtable();
                htable.Add("LineNo", line_id);
                htable.Add("TestType", zjlx);
                // Only "1" or "合格" count as pass and become "1"; any other value, including null
                // or "通过", becomes "0".
                htable.Add("Judge", (zjjg == "1"||zjjg== "合格")?"1":"0");

                List<Hashtable> list = new List<Hashtable>();
                list.Add(htable);
                string sjson = JsonConvert.SerializeObject(list);
                INIIO.saveSocketLogInf("---SEND-SelfCheck-End---:(MethodName|EndSelfTestRecordAndUpload)\r\n" +
                    "jsonParam: \r\n" + sjson + "\r\nresultData: \r\n" + resultData + "\r\nsourceData: \r\n" + sourceData + "\r\n");
                // `resultData` and `sourceData` go into the first two data slots; the last two
                // slots are sent empty.
                string back_msg = jjwebcontrol.Common("EndSelfTestRecordAndUpload", sjson,
                     resultData, sourceData,"","", this.username, this.pwd);
                INIIO.saveSocketLogInf("---RECEIVED---:" + back_msg + "\r\n\r\n");
                bool success = false;
                string tmp = "";
                if (GetReceivedMsg(back_msg, out success, out upload_msg, out tmp) && success)
                {
                    return true;
                }
                INIIO.saveLogInf("上传检测结束及停止录像，返回失败信息如下：\r\nMessage:" + upload_msg +
                    "\r\nData:" + tmp);
                return false;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("平台联网项目结束发送出错，错误信息：\r\n" + ex.Message);
                upload_msg = "上传检测结束及停止录像出错";
                return false;
            }
        }
        
        /// <summary>
        /// Pulls the JSON object out of the raw reply and reads its Success, Message and Data
        /// fields. It returns true only if all three can be read; the outputs start empty so that
        /// callers have defined values on failure.
        /// </summary>
        private bool GetReceivedMsg(string back_msg, out bool IsUploadSuccess, 
                                            out string UploadMsg, out string DataStr)
        {
            IsUploadSuccess = false;
            UploadMsg = "";
            DataStr = "";
            try
            {
                // Takes the text from the first "{" to the last "}" so that any wrapper around the
                // JSON is dropped; for example, from `x{"Success":true}y` it keeps
                // `{"Success":true}`. If there is no "{", `head` is -1 and `Substring` throws,
                // which leads to the catch block.
                int head = back_msg.IndexOf("{");
                int end = back_msg.LastIndexOf("}");
                string back_Json = back_msg.Substring(head, end - head + 1);
                JObject JsonObject = (JObject)JsonConvert.DeserializeObject(back_Json);
                // A JSON boolean true turns into "True" and the string "true" into "true", so both
                // pass after upper-casing; any other value counts as failure.
                IsUploadSuccess = (JsonObject["Success"].ToString().ToUpper() == "TRUE") ? true : false;
                UploadMsg = JsonObject["Message"].ToString();
                // A missing Success, Message or Data key makes the indexer return null, and
                // `ToString` then throws. `IsUploadSuccess` may already be true at that point, but
                // the method returns false, so callers that check both values still treat the
                // reply as a failure.
                DataStr = JsonObject["Data"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("解析返回信息出错，错误原因：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tears down any earlier send thread and socket before connecting, so a second call
        /// replaces the old connection instead of adding another. It returns false if the connect
        /// or the thread start throws.
        /// </summary>
        private bool BeginJK()
        {
            try
            {
                if (SendThread != null && SendThread.IsAlive)
                    SendThread.Abort();
                if (SendThread != null)
                {
                    SendThread = null;
                }
                if (m_tcpclient != null && m_tcpclient.Connected)
                    m_tcpclient.Close();
                if (m_tcpclient != null)
                    m_tcpclient = null;
                m_tcpclient = new TcpClient();
                // A blocking connect to port 9002; it must succeed before the thread starts,
                // because `sendThread` takes the stream from this client.
                m_tcpclient.Connect(jk_ip, 9002);
                SendThread = new Thread(new ThreadStart(sendThread));
                // Set before `Start` so that the new thread's loop condition is already true when
                // it first runs.
                _send_continue = true;
                SendThread.Start();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        private void sendThread()
        {
            System.Net.Sockets.NetworkStream TcpStream=null;

            // The stream is taken once; if `CloseTcpSend` later closes the client, the writes
            // below throw and those exceptions are swallowed.
            TcpStream = m_tcpclient.GetStream();

            // Each pass writes the UTF-8 bytes of `sendstr` and then sleeps 40 ms, so the loop
            // runs about 25 times a second until `_send_continue` is cleared. Write errors do not
            // end the loop.
            while (_send_continue)
            {
                try
                {
                    string sendstr = "";


                    Byte[] writebyte = System.Text.Encoding.UTF8.GetBytes(sendstr);
                    TcpStream.Write(writebyte, 0, writebyte.Length);
                }
                catch (Exception)
                {
                }
                Thread.Sleep(40);
            }
        }
        private bool CloseTcpSend()
        {
            // Clearing the flag first lets the loop end on its next check before the socket is
            // closed and the thread aborted.
            _send_continue = false;
            try
            {
                if (m_tcpclient != null && m_tcpclient.Connected)
                    m_tcpclient.Close();
                if (m_tcpclient != null)
                    m_tcpclient = null;
                if (SendThread != null && SendThread.IsAlive)
                    SendThread.Abort();
                if (SendThread != null)
                {
                    SendThread = null;
                }
                return true;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

    }

    /// <summary>
    /// Builds the jsonParam array text for the end-of-test upload. Because a constructor cannot
    /// return a status, success is shown only by `have_get_jsonparam`.
    /// </summary>
    public class EndjsonParam
    {
        public string jsonParam;
        /// <summary>
        /// Becomes true only after serialization succeeds. On any early return, `jsonParam` stays
        /// null; after an exception it is "". Callers should check this flag before using
        /// `jsonParam`.
        /// </summary>
        public bool have_get_jsonparam = false;

        /// <summary>
        /// `start_time` and `end_time` are formatted here, and `pdjg` is reduced to "1" or "0".
        /// Most other arguments are stored as given; `hpzl`, `hpys` and `jcff` are mapped to codes
        /// and abort the build if unknown.
        /// </summary>
        public EndjsonParam(string line_id,string clhp,string hpzl,string vin,
            string hpys,string jylb,string jcff,string jycs,string jyy,
            DateTime start_time,DateTime end_time,string pdjg,string ycy,string xysj)
        {
            try
            {
                Hashtable htable = new Hashtable();
                htable.Add("LineNo", line_id);

                htable.Add("License", clhp);
                #region 获取HzlCode

                // Uses the same plate-type lookup as `TestProjectStart`, but failure is only
                // logged, and the constructor leaves the object without a payload.
                string cldlcode = DataChange.getHpzlCode(hpzl);
                if (cldlcode != "")
                    htable.Add("LicenseCode", cldlcode);
                else
                {
                    INIIO.saveLogInf("平台联网JsonParam数据格式化失败，号牌种类名称（" + hpzl +
                        "）对应代码在协议中不存在");
                    return;
                }
                #endregion
                htable.Add("VIN",  vin);
                #region 获取号牌颜色
                // Same colour mapping as `TestProjectStart`, with "黄绿" checked before "黄" and "绿"
                // for the same reason; an unknown colour logs and returns.
                if (hpys.Contains("黄绿"))
                {
                    htable.Add("LicenseType", 6);
                }
                else if (hpys.Contains("蓝"))
                {
                    htable.Add("LicenseType", 1);
                }
                else if (hpys.Contains("黄"))
                {
                    htable.Add("LicenseType", 2);
                }
                else if (hpys.Contains("白"))
                {
                    htable.Add("LicenseType", 3);
                }
                else if (hpys.Contains("黑"))
                {
                    htable.Add("LicenseType", 4);
                }
                else if (hpys.Contains("绿"))
                {
                    htable.Add("LicenseType", 5);
                }
                else
                {
                    INIIO.saveLogInf("平台联网JsonParam数据格式化失败，号牌颜色（" + hpys +
                        "）不存在");
                    return;
                }
                #endregion
                // `jylb` is sent as TestMethod exactly as given, and the numeric TestType comes
                // from `jcff` below.
                htable.Add("TestMethod", jylb);
                #region 获取检测方法
                switch (jcff)
                {
                    case "VMAS":
                        htable.Add("TestType", 3);
                        break;
                    case "JZJS":
                        htable.Add("TestType", 4);
                        break;
                    case "ZYJS":
                        htable.Add("TestType", 5);
                        break;
                    case "SDS":
                        htable.Add("TestType", 1);
                        break;
                    default :
                        INIIO.saveLogInf("平台联网JsonParam数据格式化失败，转换检测方法（"+jcff+"）为上传代码出错");
                        return;
                }
                #endregion
                htable.Add("TestTimes", jycs);
                htable.Add("TestPerson", jyy);
                // 24-hour format with a fixed width, for example 2:05:09 pm on the first day of a
                // month becomes "...-01 14:05:09".
                htable.Add("TsBeginTime", start_time.ToString("yyyy-MM-dd HH:mm:ss"));
                htable.Add("TsEndTime", end_time.ToString("yyyy-MM-dd HH:mm:ss"));
                // Unlike the self-check result, "通过" counts as pass here as well as "1" and "合格";
                // everything else becomes "0".
                htable.Add("Judge", (pdjg == "1" || pdjg == "通过" || pdjg == "合格")?"1":"0");
                htable.Add("DrivePerson", ycy);
                htable.Add("ResponseTime", xysj);


                // Wrapped in a one-element list so that the text is a JSON array, matching the
                // jsonParam built for BeginRecord.
                List<Hashtable> list = new List<Hashtable>();
                list.Add(htable);
                jsonParam = JsonConvert.SerializeObject(list);
                have_get_jsonparam = true;
                
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("平台联网JsonParam数据格式化失败，错误信息：" + ex.Message);
                // Set to empty rather than null so that a caught failure is different from an
                // early validation return, and `have_get_jsonparam` stays false in both cases.
                jsonParam = "";
            }
        }
    }


}
