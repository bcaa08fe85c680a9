/*
 * Drives an OBD reader through the native LRDLL library. Each XML query builds a small request
 * with a cmd element and wraps it in a ZDEPS length frame. It passes that to
 * LRDLL.RequestByXMLString, unwraps the reply and loads it into a DataSet, whose response table
 * holds code and whose data table holds the values. startTest opens the port with CommInit, checks
 * the VCI state and starts a worker thread that sends StartTest, then collects VIN, calibration
 * IDs, trouble codes, readiness, IUPR and lamp state into a gasoline or diesel result. The worker
 * shares isWaiting, isReceivedResult, recievefailmsg and the result fields with callers, who poll
 * getTestState until it returns true and then read getGasTestResult or getDieselTestResult.
 * startGetGasData or startGetDieselData, allowed only after a successful startTest, run a loop
 * that reads a real-time sample every 500 ms plus request time until endGetData.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using System.Net.Sockets;
using EvdeDex;
using System.Threading;
using System.Windows.Forms;
namespace EvdeDex
{
    /// <summary>
    /// The flag and result fields below are written by the waitanser worker and the real-time loop
    /// and read from the caller's thread with no locking. Their write order is what makes a
    /// finished result visible before the test is reported done.
    /// </summary>
    public class OBD_lrwire : OBD_parent
    {
        /// <summary>
        /// Takes a port name such as "COM3". Lowercasing turns "COM3" and "com3" into "com3", and
        /// removing "com" leaves "3", stored as comid 3. A remainder that is not a number from 0 to
        /// 255 makes byte.Parse throw, so the object is not built. This constructor then calls
        /// initServer from the base class.
        /// </summary>
        public OBD_lrwire(string com)
        {
            com = com.ToLower();
            comid = byte.Parse(com.Replace("com", ""));
            initServer();
        }
        /// <summary>
        /// Test-mode constructor: parses the port the same way but does not call initServer.
        /// Setting textbox_Msg makes every framed request and raw reply be echoed to that box, and
        /// isOBDTest stops waitanser from logging a fuel type mismatch.
        /// </summary>
        public OBD_lrwire(string com, TextBox txb)
        {
            com = com.ToLower();
            comid = byte.Parse(com.Replace("com", ""));
            textbox_Msg = txb;
            isOBDTest = true;
        }
        #region 变量
        private Socket acceptedSocket;//客户端连接socket【可以有多个】
        /// <summary>
        /// Port number parsed in the constructor and passed to LRDLL.CommInit by startTest each
        /// time a test starts.
        /// </summary>
        private byte comid;//连接端口
        /// <summary>
        /// Holds the last unframed StartTest reply that waitanser received. It is set before
        /// parsing, so it also keeps replies that then fail to parse.
        /// </summary>
        private string ReceivedFile;
        /// <summary>
        /// gas_result and diesel_result are published by waitanser and handed out by the result
        /// getters only while isReceivedResult is true.
        /// </summary>
        obd_gas_result gas_result;
        obd_diesel_result diesel_result;
        bool flag = true;//初始化标志位，避免弹出窗体时不显示
        /// <summary>
        /// Non-null only in test mode. It is written through Invoke from whichever thread sends or
        /// receives, so the append runs on the box's UI thread.
        /// </summary>
        TextBox textbox_Msg = null;//测试消息窗口
        private bool isOBDTest = false;
        private bool receivedFlag = false;
        Thread thread = null;
        /// <summary>
        /// Set only by startTest from the CommInit return. startGetGasData and startGetDieselData
        /// refuse to start until it is true.
        /// </summary>
        private bool initequipsuccess = false;//初始化设备是否成功标记
        /// <summary>
        /// Holds the waitanser worker. startTest aborts any previous one before replacing it, and
        /// endTest and stopService abort it.
        /// </summary>
        public Thread th_wait = null;//接收线程
        //接收结果判断标志
        private bool isWaiting = false;//是否等待标记
        /// <summary>
        /// isWaiting and isReceivedResult together form the test state. They are true/false while
        /// the worker runs and false/true after a built result. After a failure, after endTest or
        /// before any test they are false/false.
        /// </summary>
        private bool isReceivedResult = false;//是否获取到结果
        /// <summary>
        /// Written by waitanser and endTest. It is also passed as the out msg of every sub-query
        /// inside waitanser, so each of those calls overwrites it, even with "" on success.
        /// </summary>
        private string recievefailmsg = "";//接收结果不成功原因信息
        /// <summary>
        /// Loop condition of the real-time threads, checked only at the top of each pass.
        /// </summary>
        private bool isReading = false;
        /// <summary>
        /// Thread running whichever real-time loop was started last. startTest, the next startGet
        /// call and endGetData abort it.
        /// </summary>
        private Thread m_tSend = null;

        #endregion
        #region 方法
        
        /// <summary>
        /// Calls LRDLL.OBDDiagnosisInit and shows the outcome on the connection LED. An exception
        /// from the native call or the LED update returns false with its message and turns the LED
        /// off. startService returns this result. The port itself is opened later, by CommInit in
        /// startTest.
        /// </summary>
        public bool init_equipment(out string msg)
        {
            msg = "";
            try
            {
                
                LRDLL.OBDDiagnosisInit();
                // The LED is changed through Invoke so the update runs on its UI thread. The inner
                // null check reads the field again when the delegate actually runs.
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = true;
                    }));
                return true;
            }
            catch (Exception e)
            {
                msg=e.Message;
                LogWrite.WriteError("初始化连接失败:" + e.Message);
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    }));
                return false;
            }
        }
        /// <summary>
        /// Lights the data LED once a second in an endless loop with no exit of its own. A thread
        /// running it stops only when aborted or when Invoke throws.
        /// </summary>
        private void testdelegate()
        {
            while (true)
            {
                if(myLED_OBD_data!=null)
                    myLED_OBD_data.Invoke(new Action(delegate
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                obdGasrealdata data;//得到汽油OBD实时数据

                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Lights the connection LED and logs success. The only work inside the try is the LED
        /// update, so false comes back only when that Invoke throws, after which it tries to turn
        /// the LED off.
        /// </summary>
        private bool reconnect()
        {

            try
            {
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = true;
                    }));
                LogWrite.WriteInfo("重新连接成功");
                return true;
            }
            catch (Exception)
            {
                LogWrite.WriteError("重新连接失败");
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    }));
                return false;
            }

        }
        /// <summary>
        /// Serializes a request document and frames it for the reader. Indented text is written to
        /// memory and line breaks are removed so the XML is one line. The result is "ZDEPS", a
        /// six-digit length, the XML and a closing "#". Every XML request here passes through this
        /// method, and in test mode the frame is echoed to textbox_Msg.
        /// </summary>
        private string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in the
            // declaration. The replace further down adds encoding="UTF-8" to that declaration.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Rewinds the stream, which sits at its end after the save. Without this, ReadToEnd
            // would return an empty string.
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();


            // Indented output puts CRLF between elements. Removing them gives a one-line body, so
            // the length below counts only the characters actually sent.
            string newstring = xmlString.Replace("\r\n", "");
            //对XML协议进行重新封装
            newstring = newstring.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"UTF-8\"");
            byte[] bytes = Encoding.UTF8.GetBytes(newstring);
            // The length is in UTF-8 bytes and covers the whole frame: 5 for "ZDEPS", 6 for the
            // digits and 1 for "#". For a 100-byte body len is 112, so the frame begins
            // "ZDEPS000112". At 1,000,000 or more the number no longer fits in six digits.
            int len = bytes.Length + 12;
            newstring = "ZDEPS" + len.ToString("000000") + newstring + "#";
            LogWrite.WriteInfo("SEND:\r\n"+newstring);
            if (textbox_Msg != null)
                textbox_Msg.Invoke(new Action(delegate { textbox_Msg.AppendText("发送：\r\n" + newstring + "\r\n"); }));
            return newstring;
        }
        /// <summary>
        /// 解析接收数据，返回根据协议解析的XML字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string ConverReceiveString(string s)
        {
            // The raw reply is logged and echoed before any check, so malformed replies are still
            // recorded. A null reply makes the Trim below throw, and that exception reaches the
            // caller.
            LogWrite.WriteInfo("RECEIVE:\r\n" + s);

            if (textbox_Msg != null)
                textbox_Msg.Invoke(new Action(delegate { textbox_Msg.AppendText("接收：\r\n" + s + "\r\n"); }));
            string result;
            // A reply counts as valid only if it ends with "#" once surrounding whitespace is
            // ignored. Anything else returns "", which every caller treats as a failed exchange.
            bool iscorrect = s.Trim().EndsWith("#");
            if (iscorrect)
            {
                LogWrite.WriteInfo("内容正确");
                // Drops the 11-character header ("ZDEPS" plus six length digits) and the final
                // character. The length digits are not compared with the body. For
                // "ZDEPS000020<a>1</a>#", which is 20 characters, it takes 8 characters from index
                // 11 and gives "<a>1</a>".
                result = s.Substring(11, s.Length - 12);
                // Replaces each 0x1E byte with a space (0x20) at the UTF-8 byte level. UTF-8
                // multi-byte sequences use only bytes of 0x80 and above, so this cannot split a
                // non-ASCII character.
                byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(result);
                for (int i = 0; i < bytes.Count(); i++)
                {
                    if (bytes[i] == 0x1e)
                    {
                        bytes[i] = 0x20;
                    }
                }
                result = Encoding.UTF8.GetString(bytes, 0, bytes.Count());
                LogWrite.WriteInfo("RECEIVE XML:\r\n" + result);
                return result;
            }
            else
            {
                LogWrite.WriteInfo("内容错误");
                return "";
            }
        }
        /// <summary>
        /// Parses a string with no resolver, so no external DTD or entity is fetched, and returns
        /// it re-indented with the encoding attribute. Unlike ConvertXmlToString it adds no frame
        /// and does not log. Malformed input makes LoadXml throw to the caller.
        /// </summary>
        private string ConvertStringToXmlString(string xmlString)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Normalize();
            xmlDoc.LoadXml(xmlString);
            return ConvertXmlToString2(xmlDoc);
        }
        /// <summary>
        /// Same serialization as ConvertXmlToString, except line breaks are kept and no ZDEPS frame
        /// or length is added.
        /// </summary>
        private string ConvertXmlToString2(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();


            string newstring = xmlString.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"UTF-8\"");
            return newstring;
        }
        /// <summary>
        /// 获取VCI连接状态
        /// </summary>
        /// <param name="code">0为未发生错误</param>
        /// <param name="msg">非0的提示信息</param>
        /// <returns></returns>
        public bool getVCIState(out string code, out string msg)
        {
            // Builds <request><cmd>GetVCIState</cmd></request>, the shape every query here shares,
            // sends it, and reads code and msg from the response table. code is returned as the
            // reader sent it, but a nonzero code replaces the reader's msg with a fixed text.
            // startTest calls this right after CommInit and stops when it returns false.
            code = "0";
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            // SelectSingleNode returns the root that was just appended, so cmd becomes its child.
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetVCIState";
            cmdnode.AppendChild(cmd);
            try
            {
                IntPtr ptr;
                // StringToHGlobalAuto copies the frame to unmanaged memory, and the returned
                // pointer is read back with the same Auto rule.
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    // DataSet.ReadXml infers one table for each element that has child elements.
                    // So the reply's response element and its nested data element become the
                    // tables named response and data, and their first row holds the values.
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    // Both code and msg columns must exist. A reply missing either throws from the
                    // row indexer and ends in the catch below.
                    code = dt.Rows[0]["code"].ToString();
                    msg = dt.Rows[0]["msg"].ToString();
                    if (code == "0")
                        return true;
                    else
                    {
                        msg = "获取VCI连接状态-失败";
                        return false;
                    }


                }
                // Reached when the reply failed the frame check in ConverReceiveString.
                msg = "接收数据失败";
                return false;
            }
            catch (Exception e)
            {
                msg = "接收数据异常:" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Worker body started by startTest with the framed StartTest string. It does one exchange
        /// with the reader. For a good reply on an emission or new-car OBD test it then runs
        /// further queries that fill a gasoline or diesel result. Every branch returns, so the
        /// while body runs once per start. Unless aborted, every exit clears isWaiting, and
        /// isReceivedResult becomes true only when a result was built.
        /// </summary>
        private void waitanser(object para)
        {
            try
            {
            while (true)
            {
                string request = (string)para;
                byte[] buffer = new byte[1024 * 10]; //定义数据缓冲区
                IntPtr ptr;
                // The unmanaged copy of the request is freed in finally, even when the native call
                // throws.
                IntPtr req = Marshal.StringToHGlobalAuto(request);
                try { ptr = LRDLL.RequestByXMLString(req); }
                finally { Marshal.FreeHGlobal(req); }
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);//对协议中的X1E替换为空格，并去掉协议前后无用字段
                if (recevie2 != "")
                {
                    ReceivedFile = recevie2;
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    // The response table must carry both a code and a cmd column. A missing one
                    // throws, and the catch at the end of this method records the reason and
                    // clears isWaiting.
                    string errorcode = dt.Rows[0]["code"].ToString();//解析，0为正常
                    string cmd = dt.Rows[0]["cmd"].ToString();

                    if (errorcode == "0")//收到的结果正确
                    {
                        dt = ds.Tables["data"];//得到data节
                        try
                        {
                            // FuelType from the reply is only compared with rllx_intest from
                            // startTest (0 gasoline, 1 diesel). A mismatch is logged and does not
                            // change which result is built. A missing data table or an unparsable
                            // value is caught right here and only logged, so the run goes on.
                            int ty = int.Parse(dt.Rows[0]["FuelType"].ToString());
                            if (rllx_intest != ty && !isOBDTest)
                            {
                                LogWrite.WriteInfo("OBD识别燃料类型与实车不符,实车=" + rllx_intest+",OBD识别=" + ty);
                            } 
                        }
                        catch (Exception e)
                        {
                            LogWrite.WriteInfo("设置诊断类型发生异常："+e.Message);
                        }
                        VCIisConnected = true; //VCI仍在连接状态
                        //得到诊断所得结果信息
                        if (itemNow == ENUM_STARTTEST_ITEM.STARTTEST_EMISSION || itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)//选择储存结果信息
                        {
                            //处理收到的结果
                            if (rllx_intest == 0)//汽油
                            {
                                // Gasoline path. Each sub-query below sends its own request and
                                // only logs a failure. Its out fields keep the defaults it set
                                // (empty strings, zeros or zeroed IUPR entries), and the verdict
                                // is computed from whatever came back. A sub-query that throws
                                // without its own try ends the whole run through the outer catch.
                                bool jg = true;
                                obd_gas_result gasresult = new obd_gas_result();
                                //得到基本信息
                                if (!getECUInf(out gasresult.VIN, out gasresult.OBD要求, out gasresult.ODO, out recievefailmsg))
                                    LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                                //得到CALID信息
                                if (!getOBDInf(out gasresult.发动机CVN, out gasresult.发动机CALID, out gasresult.后处理控制单元CVN, out gasresult.后处理控制单元CALID, out gasresult.其他控件单元CVN, out gasresult.其他控件单元CALID, out recievefailmsg))
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                //得到故障码信息
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getDTCInf(out gasresult.OBD故障代码个数, out gasresult.OBD故障代码, out gasresult.MIL点亮后行驶里程, out recievefailmsg))
                                        LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }
                                else
                                {
                                    // New-car tests skip the trouble-code query and record zero
                                    // codes, so the code count cannot fail a new-car test.
                                    gasresult.OBD故障代码个数 = "0";
                                    gasresult.OBD故障代码 = "";
                                    gasresult.MIL点亮后行驶里程 = "";
                                }
                                //就绪状态未完成
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getGasReadyInf(out gasresult.催化器, out gasresult.氧传感器, out gasresult.氧传感器加热器, out gasresult.废气再循环, out recievefailmsg))
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                }
                                else
                                {
                                    // New-car tests also skip readiness and mark all four monitors
                                    // complete. That sets 就绪状态未完成项目 to 1 below and cannot trigger
                                    // the readiness failure.
                                    gasresult.催化器 = 1;
                                    gasresult.氧传感器 = 1;
                                    gasresult.废气再循环 = 1;
                                    gasresult.氧传感器加热器 = 1;

                                }
                                //得到IUPR
                                if (!getGasIUPR(out gasresult.催化器组1, out gasresult.催化器组2, out gasresult.氧传感器组1, out gasresult.氧传感器组2, out gasresult.EVAP, out gasresult.EGR和VVT, out gasresult.GPF组1, out gasresult.GPF组2, out gasresult.二次空气喷射系统, out recievefailmsg))
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                // getLampStateInf gives 1 when the reader reports LampState "0"
                                // and 0 otherwise. It also leaves 0 when the request fails.
                                if (!getLampStateInf(out gasresult.OBD故障指示器点亮, out recievefailmsg))
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                //==根据协议说明，若得到故障个数为0，则指示灯亮状态为0
                                if (gasresult.OBD故障指示器点亮 == 1)
                                {
                                    // A lamp value of 1 clears the code list and count. A value of
                                    // 0 is raised to 1 when no code text came back. Worked cases:
                                    // lamp 0 with codes "D1:" stays 0 and fails below. Lamp 0 with
                                    // an empty list becomes 1. A failed lamp query leaves 0, so
                                    // with an empty list it also becomes 1.
                                    gasresult.OBD故障代码 = "";
                                    gasresult.OBD故障代码个数 = "0";
                                }
                                else
                                {      
                                    if(gasresult.OBD故障代码=="")
                                         gasresult.OBD故障指示器点亮 = 1;
                                }
                                    //==
                                gasresult.OBD故障指示器 = 1;
                                // OBD故障指示器, OBD通讯情况 and OBD通讯失败原因 get these same fixed values on
                                // every built result, whatever the sub-queries returned.
                                gasresult.OBD通讯情况 = 1;
                                gasresult.OBD通讯失败原因 = 0;
                                //检测结果
                                if (gasresult.OBD故障指示器点亮 == 0)
                                    jg = false;

                                // Readiness flags are 1 for complete or not reported and 0 for
                                // incomplete. 就绪状态未完成项目 is 1 only when all four are 1. The test
                                // fails on readiness only when the sum is below 2: flags 1,1,0,0
                                // sum to 2 and pass, while 1,0,0,0 sum to 1 and fail.
                                gasresult.就绪状态未完成项目 = (gasresult.催化器 + gasresult.氧传感器 + gasresult.氧传感器加热器 + gasresult.废气再循环) < 4 ? 0 : 1;
                                if ((gasresult.催化器 + gasresult.氧传感器 + gasresult.氧传感器加热器 + gasresult.废气再循环) < 2)//就绪状态未完成项目大于两个，不通过
                                {
                                    jg = false;
                                    gasresult.OBD不合格原因 += "就绪状态未完成|";
                                }
                                // Any count other than the string "0" fails. That includes the
                                // empty count left when the DTC query fails before reading
                                // Current.
                                if (gasresult.OBD故障代码个数 != "0")
                                {
                                    jg = false;
                                    gasresult.OBD不合格原因 += "有未处理故障码|";
                                }
                                gasresult.OBD检测结果 = jg ? 1 : 0;
                                // The result is stored first, then isReceivedResult, and isWaiting
                                // is cleared last. A caller that sees getTestState turn true
                                // therefore already finds the finished result.
                                gas_result = gasresult;
                                isReceivedResult = true;
                                isWaiting = false;

                                return;
                            }
                            else//柴油
                            {
                                // Diesel path. It runs the same query sequence as gasoline, with
                                // getDieselReadyInf's five monitors and getDieselIUPR's seven
                                // entries.
                                bool jg = true;
                                obd_diesel_result dresult = new obd_diesel_result();
                                //得到基本信息
                                if (!getECUInf(out dresult.VIN, out dresult.OBD要求, out dresult.ODO, out recievefailmsg))
                                    LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                                //得到CALID信息
                                if (!getOBDInf(out dresult.发动机CVN, out dresult.发动机CALID, out dresult.后处理控制单元CVN, out dresult.后处理控制单元CALID, out dresult.其他控件单元CVN, out dresult.其他控件单元CALID, out recievefailmsg))
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                //得到故障码信息
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getDTCInf(out dresult.OBD故障代码个数, out dresult.OBD故障代码, out dresult.MIL点亮后行驶里程, out recievefailmsg))
                                        LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }
                                else
                                {
                                    dresult.OBD故障代码个数 = "0";
                                    dresult.OBD故障代码 = "";
                                    dresult.MIL点亮后行驶里程 = "";
                                }
                                //就绪状态未完成
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getDieselReadyInf(out dresult.SCR, out dresult.POC, out dresult.DOC, out dresult.DPF, out dresult.废气再循环, out recievefailmsg))
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                }
                                else
                                {
                                    // New-car tests mark all five diesel monitors complete, so
                                    // dresult_abl stays 0 and readiness cannot fail the test.
                                    dresult.SCR = 1;
                                    dresult.POC = 1;
                                    dresult.DOC = 1;
                                    dresult.DPF = 1;
                                    dresult.废气再循环 = 1;
                                }
                                //得到IUPR
                                if (!getDieselIUPR(out dresult.NMHC催化器监测, out dresult.NOx催化器监测, out dresult.NOx吸附器监测, out dresult.PM捕集器监测, out dresult.废气传感器监测, out dresult.EGR和VVT监测, out dresult.增压压力监测, out recievefailmsg))
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                // Same lamp rule as the gasoline path. A value of 1 clears the
                                // code list, 0 with an empty list becomes 1, and a 0 left after
                                // that fails the test.
                                if (!getLampStateInf(out dresult.OBD故障指示器点亮, out recievefailmsg))
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                //==根据协议说明，若得到故障个数为0，则指示灯亮状态为0
                                if (dresult.OBD故障指示器点亮 == 1)
                                {
                                    dresult.OBD故障代码 = "";
                                    dresult.OBD故障代码个数 = "0";
                                }
                                else
                                {
                                    if (dresult.OBD故障代码 == "")
                                        dresult.OBD故障指示器点亮 = 1;
                                }
                                //==
                                dresult.OBD故障指示器 = 1;
                                dresult.OBD通讯情况 = 1;
                                dresult.OBD通讯失败原因 = 0;
                                //检测结果
                                if (dresult.OBD故障指示器点亮 == 0)
                                    jg = false;
                                // Counts monitors whose flag is exactly 0. The value 2, which
                                // getDieselReadyInf gives from a DPF list, counts as complete.
                                // 就绪状态未完成项目 is 1 when at least one counts, but the test fails only
                                // from three up. SCR 0, POC 0 and the rest 1 give 2 and pass,
                                // while three zeros fail.
                                int dresult_abl = 0;
                                if (dresult.SCR == 0)
                                    dresult_abl++;
                                if (dresult.POC == 0)
                                    dresult_abl++;
                                if (dresult.DOC == 0)
                                    dresult_abl++;
                                if (dresult.DPF == 0)
                                    dresult_abl++;
                                if (dresult.废气再循环 == 0)
                                    dresult_abl++;
                                dresult.就绪状态未完成项目 = dresult_abl > 0 ? 1 : 0;
                                if (dresult_abl >= 3)
                                {
                                    jg = false;
                                    dresult.OBD不合格原因 += "就绪状态未完成|";
                                }
                                if (dresult.OBD故障代码个数 != "0")
                                {
                                    jg = false;
                                    dresult.OBD不合格原因 += "有未处理故障码|";
                                }
                                dresult.OBD检测结果 = jg ? 1 : 0;
                                // Published in the same order as the gasoline branch, so isWaiting
                                // is cleared last.
                                diesel_result = dresult;
                                isReceivedResult = true;
                                isWaiting = false;
                                return;
                            }
                        }
                        else
                        {
                            // Tests other than emission and new-car OBD end here with no result.
                            // getTestState turns true, and the result getters return false with
                            // whatever recievefailmsg already held.
                            isReceivedResult = false;
                            isWaiting = false;
                            return;

                        }
                    }
                    else
                    {
                        // A nonzero code on the StartTest reply marks the VCI link down for
                        // getVCIState and ends the run with no result.
                        VCIisConnected = false;
                        recievefailmsg = "连接ECU通讯不成功";
                        isReceivedResult = false;
                        isWaiting = false;
                        return;
                    }

                }
                else
                {
                    // A StartTest reply that failed the frame check ends the run with no result.
                    recievefailmsg = "接收结果错误";
                    isWaiting = false;
                    isReceivedResult = false;
                    return;
                }
            }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                LogWrite.WriteError("解析检测结果异常:" + e.Message);
                recievefailmsg = "解析检测结果异常:" + e.Message;
                isReceivedResult = false;
                isWaiting = false;
            }
        }
        /// <summary>
        /// Sends a numeric command through LRDLL.RequestByCmdType and passes the reply through
        /// ConverReceiveString, which logs it and echoes it in test mode. The converted text is not
        /// returned, and msg always comes back empty. Exceptions are logged at info level.
        /// </summary>
        public void requestByCmdType(uint cmdtype, out string msg)
        {
            msg = "";
            try
            {
                IntPtr ptr;
                ptr = LRDLL.RequestByCmdType(cmdtype);
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
            }
            catch (Exception e)
            {

                LogWrite.WriteInfo(e.Message);
            }
        }
        /// <summary>
        /// Sends GetLampState and maps the reply's LampState. Unlike most queries here it has no
        /// try, so a missing table or column throws to the caller. In waitanser that ends the run
        /// through its outer catch.
        /// </summary>
        public bool getLampStateInf(out int 故障灯是否点亮, out string msg)
        {
            故障灯是否点亮 = 0;
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetLampState";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    dt = ds.Tables["data"];//得到data节
                    故障灯是否点亮 = dt.Rows[0]["LampState"].ToString() == "0" ? 1 : 0;
                    return true;
                }
                else
                {
                    msg = "获取故障灯是否点亮信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取故障灯是否点亮信息失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetIUPR and only logs and echoes the reply. It returns true whenever no exception
        /// is thrown, whatever the reply says. getGasIUPR and getDieselIUPR parse that same
        /// command.
        /// </summary>
        public bool getIUPR(out string msg)//此方法暂时无用
        {
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetIUPR";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            return true;
        }
        /// <summary>
        /// Reads nine gasoline IUPR entries from one GetIUPR reply. OMCEC must be present as an
        /// integer, and it is passed to getIUPRRate with each monitor's FinishTimesInCondition. It
        /// returns false on a failed exchange, a nonzero code, a missing or non-integer OMCEC, or a
        /// missing monitor column. Entries filled before the failure keep their values, and the
        /// rest stay at zero.
        /// </summary>
        public bool getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2, out IUPR_Data EVAP, out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2, out IUPR_Data 二次空气喷射系统, out string msg)
        {
            催化器组1 = new IUPR_Data(0, 0, 0);
            催化器组2 = new IUPR_Data(0, 0, 0);
            氧传感器组1 = new IUPR_Data(0, 0, 0);
            氧传感器组2 = new IUPR_Data(0, 0, 0);
            EVAP = new IUPR_Data(0, 0, 0);
            EGR和VVT = new IUPR_Data(0, 0, 0);
            GPF组1 = new IUPR_Data(0, 0, 0);
            GPF组2 = new IUPR_Data(0, 0, 0);
            二次空气喷射系统 = new IUPR_Data(0, 0, 0);
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetIUPR";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    double tmpd = 0;
                    dt = ds.Tables["data"];//得到data节
                    //1.得到OMCEC
                    #region 得到OMCEC
                    int OMCEC = 0;
                    // The OMCEC checks sit outside the try below. A reply with no data table
                    // therefore throws to the caller instead of returning false.
                    if (!dt.Columns.Contains("OMCEC"))
                    {
                        msg = "获取ECU信息失败,未找到OMCEC";
                        return false;
                    }
                    if (!int.TryParse(dt.Rows[0]["OMCEC"].ToString(), out OMCEC))
                    {
                        msg = "获取ECU信息失败,OMCEC=" + dt.Rows[0]["OMCEC"].ToString();
                        return false;
                    }
                    #endregion
                    try
                    {//2.根据OMCEC解析出其他信息
                        #region 解析其他
                        //催化器组1
                        催化器组1.FinishTimes = double.TryParse(dt.Rows[0]["CMCCB1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        // Each count is parsed as a double and stored back as that double's
                        // string, or "0" when it does not parse: "12" stays "12" and "n/a" becomes
                        // "0". The double.Parse on the next line reads back that same string, so
                        // it cannot fail on format. A missing column does throw from the row
                        // indexer and is caught below.
                        催化器组1.FinishTimesInCondition = double.TryParse(dt.Rows[0]["CMCECB1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        催化器组1.IUPRRate = getIUPRRate(double.Parse(催化器组1.FinishTimesInCondition), OMCEC);

                        //催化器组2
                        催化器组2.FinishTimes = double.TryParse(dt.Rows[0]["CMCCB2"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        催化器组2.FinishTimesInCondition = double.TryParse(dt.Rows[0]["CMCECB2"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        催化器组2.IUPRRate = getIUPRRate(double.Parse(催化器组2.FinishTimesInCondition), OMCEC);

                        //氧传感器组1
                        氧传感器组1.FinishTimes = double.TryParse(dt.Rows[0]["O2SMCCB1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        氧传感器组1.FinishTimesInCondition = double.TryParse(dt.Rows[0]["O2SMCECB1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        氧传感器组1.IUPRRate = getIUPRRate(double.Parse(氧传感器组1.FinishTimesInCondition), OMCEC);

                        //氧传感器组2
                        氧传感器组2.FinishTimes = double.TryParse(dt.Rows[0]["O2SMCCB2"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        氧传感器组2.FinishTimesInCondition = double.TryParse(dt.Rows[0]["O2SMCECB2"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        氧传感器组2.IUPRRate = getIUPRRate(double.Parse(氧传感器组2.FinishTimesInCondition), OMCEC);

                        //EVAP
                        EVAP.FinishTimes = double.TryParse(dt.Rows[0]["EVAPC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EVAP.FinishTimesInCondition = double.TryParse(dt.Rows[0]["EVAPEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EVAP.IUPRRate = getIUPRRate(double.Parse(EVAP.FinishTimesInCondition), OMCEC);

                        //EGR和VVT
                        EGR和VVT.FinishTimes = double.TryParse(dt.Rows[0]["EGRC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EGR和VVT.FinishTimesInCondition = double.TryParse(dt.Rows[0]["EGREC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EGR和VVT.IUPRRate = getIUPRRate(double.Parse(EGR和VVT.FinishTimesInCondition), OMCEC);

                        //GPF组1
                        GPF组1.FinishTimes = double.TryParse(dt.Rows[0]["GPFC1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        GPF组1.FinishTimesInCondition = double.TryParse(dt.Rows[0]["GPFEC1"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        GPF组1.IUPRRate = getIUPRRate(double.Parse(GPF组1.FinishTimesInCondition), OMCEC);

                        //GPF组2
                        GPF组2.FinishTimes = "0";
                        // The second GPF bank is not read from the reply. All three of its values
                        // are fixed at "0".
                        GPF组2.FinishTimesInCondition = "0";
                        GPF组2.IUPRRate = "0";

                        //二次空气喷射系统
                        二次空气喷射系统.FinishTimes = double.TryParse(dt.Rows[0]["AMCCC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        二次空气喷射系统.FinishTimesInCondition = double.TryParse(dt.Rows[0]["AMCEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        二次空气喷射系统.IUPRRate = getIUPRRate(double.Parse(二次空气喷射系统.FinishTimesInCondition), OMCEC);
                        #endregion
                        return true;
                    }
                    catch (Exception e)
                    {
                        msg = "解析IUPR信息异常:" + e.Message;
                        return false;
                    }

                }
                else
                {
                    msg = "获取IUPR信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取IUPR信息失败";
                return false;
            }
        }
        /// <summary>
        /// Diesel counterpart of getGasIUPR, with seven monitors from the same GetIUPR reply. Here
        /// the OMCEC check is inside the try, so a missing data table returns false with a logged
        /// message instead of throwing. The failure texts name ECU information.
        /// </summary>
        public bool getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测, out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测, out string msg)
        {
            #region 初始化
            NMHC催化器监测 = new IUPR_Data();
            NOx催化器监测 = new IUPR_Data();
            NOx吸附器监测 = new IUPR_Data();
            PM捕集器监测 = new IUPR_Data();
            废气传感器监测 = new IUPR_Data();
            EGR和VVT监测 = new IUPR_Data();
            增压压力监测 = new IUPR_Data();
            msg = "";
            #endregion
            #region 1.请求IUPR信息
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetIUPR";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            #endregion
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    #region 解析所得字段
                    double tmpd = 0;
                    try
                    {
                        dt = ds.Tables["data"];//得到data节
                        //1.得到OMCEC
                        #region 得到OMCEC
                        int OMCEC = 0;
                        if (!dt.Columns.Contains("OMCEC"))
                        {
                            msg = "获取ECU信息失败,未找到OMCEC";
                            return false;
                        }
                        if (!int.TryParse(dt.Rows[0]["OMCEC"].ToString(), out OMCEC))
                        {
                            msg = "获取ECU信息失败,OMCEC=" + dt.Rows[0]["OMCEC"].ToString();
                            return false;
                        }
                        #endregion
                        //2.根据OMCEC解析出其他信息
                        #region 解析其他
                        //NMHC催化器监测
                        NMHC催化器监测.FinishTimes = double.TryParse(dt.Rows[0]["NMHCC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        // Same parse-and-store rule as getGasIUPR: unparsable counts become "0",
                        // and only a missing column throws.
                        NMHC催化器监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["NMHCEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        NMHC催化器监测.IUPRRate = getIUPRRate(double.Parse(NMHC催化器监测.FinishTimesInCondition), OMCEC);

                        //NOx催化器监测
                        NOx催化器监测.FinishTimes = double.TryParse(dt.Rows[0]["NOXCC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        NOx催化器监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["NOXCEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        NOx催化器监测.IUPRRate = getIUPRRate(double.Parse(NOx催化器监测.FinishTimesInCondition), OMCEC);

                        //NOx吸附器监测
                        NOx吸附器监测.FinishTimes = double.TryParse(dt.Rows[0]["NOXAC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        NOx吸附器监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["NOXAEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        NOx吸附器监测.IUPRRate = getIUPRRate(double.Parse(NOx吸附器监测.FinishTimesInCondition), OMCEC);

                        //PM捕集器监测
                        PM捕集器监测.FinishTimes = double.TryParse(dt.Rows[0]["PMC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        PM捕集器监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["PMEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        PM捕集器监测.IUPRRate = getIUPRRate(double.Parse(PM捕集器监测.FinishTimesInCondition), OMCEC);

                        //废气传感器监测
                        废气传感器监测.FinishTimes = double.TryParse(dt.Rows[0]["WSC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        废气传感器监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["WSEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        废气传感器监测.IUPRRate = getIUPRRate(double.Parse(废气传感器监测.FinishTimesInCondition), OMCEC);

                        //EGR和VVT监测
                        EGR和VVT监测.FinishTimes = double.TryParse(dt.Rows[0]["EGRC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EGR和VVT监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["EGREC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        EGR和VVT监测.IUPRRate = getIUPRRate(double.Parse(EGR和VVT监测.FinishTimesInCondition), OMCEC);

                        //增压压力监测
                        增压压力监测.FinishTimes = double.TryParse(dt.Rows[0]["PPC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        增压压力监测.FinishTimesInCondition = double.TryParse(dt.Rows[0]["PPEC"].ToString(), out tmpd) ? tmpd.ToString() : "0";
                        增压压力监测.IUPRRate = getIUPRRate(double.Parse(增压压力监测.FinishTimesInCondition), OMCEC);
                        #endregion
                        return true;
                    }
                    catch (Exception e)
                    {
                        msg = "获取柴油IUPR信息出现异常：" + e.Message;
                        LogWrite.WriteError(msg);
                        return false;
                    }
                    #endregion

                }
                else
                {
                    msg = "获取ECU信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取ECU信息失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetCarInfo and returns VIN, OBDType and ODO exactly as the reader sent them. All
        /// three columns must be present. A missing one throws and returns false with the exception
        /// text, and the fields read before it are already set.
        /// </summary>
        public bool getECUInf(out string VIN, out string OBDtype, out string ljxslc, out string msg)
        {
            VIN = "";
            msg = "";
            OBDtype = "";
            ljxslc = "";
            try
            {
                //发送
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetCarInfo";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code == "0")
                    {
                        dt = ds.Tables["data"];//得到data节
                        VIN = dt.Rows[0]["VIN"].ToString();
                        OBDtype = dt.Rows[0]["OBDType"].ToString();
                        ljxslc = dt.Rows[0]["ODO"].ToString();
                        return true;
                    }
                    else
                    {
                        msg = "获取ECU信息失败";
                        return false;
                    }
                }
                else
                {
                    msg = "获取ECU信息失败";
                    return false;
                }
            }
            catch (Exception e)
            {
                msg = "获取ECU信息异常：" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// 设置OBD诊断的燃料类型
        /// </summary>
        /// <param name="fuelType">燃料类型 0-汽油，1-柴油</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SetOBDFuelType(int fuelType,out string msg)
        {
            msg = "";
            try
            {    
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
               
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                // 0 selects OBD_FuelType0, and every other value, not only 1, selects
                // OBD_FuelType1. Success depends only on the reply code being "0".
                cmd.InnerText = fuelType==0?"OBD_FuelType0":"OBD_FuelType1";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code=="0")
                    {
                         return true;
                    }
                    else
                    {
                        msg = "设置诊断信息不成功";
                        return false;
                    }
                }
                else
                {
                    msg = "设置诊断信息不成功";
                    return false;
                }
            }
            catch (Exception e)
            {
                msg = "设置诊断信息异常：" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Sends GetOBDInfo and returns the engine, post-processing and other-unit CALID and CVN
        /// strings unchanged. All six columns must exist. A missing one throws, is caught and
        /// returns false, with the fields read before it already set.
        /// </summary>
        public bool getOBDInf(out string CVN, out string CALID, out string HCLCVN, out string HCLCALID, out string OTHERCVN, out string OTHERCALID, out string msg)
        {
            CVN = "";
            CALID = "";
            HCLCALID = "";
            HCLCVN = "";
            OTHERCALID = "";
            OTHERCVN = "";
            msg = "";
            try
            {
                //发送
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetOBDInfo";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code == "0")
                    {
                        
                         dt = ds.Tables["data"];
                        CALID = dt.Rows[0]["EngineCALID"].ToString();
                        CVN = dt.Rows[0]["EngineCVN"].ToString();
                        HCLCALID = dt.Rows[0]["Post_ProcCALID"].ToString();
                        HCLCVN = dt.Rows[0]["Post_ProcCVN"].ToString();
                        OTHERCALID = dt.Rows[0]["OtherCALID"].ToString();
                        OTHERCVN = dt.Rows[0]["OtherCVN"].ToString();
                        return true;
                    }
                    else
                    {
                        msg = "解析ECU信息失败";
                        return false;
                    }
                }
                else
                {
                    msg = "解析ECU信息失败";
                    return false;
                }
            }
            catch (Exception e)
            {

                msg ="解析ECU信息异常:"+ e.Message;
                return false;
            }
        }
        /// <summary>
        /// Sends GetDTCInfo and returns the mileage, the count from the Current column and a list
        /// shaped "CurDTC1:CurDetail1;CurDTC2:CurDetail2". Mileage is required. With no Current
        /// column the count is "0" and the list is empty.
        /// </summary>
        public bool getDTCInf(out string count, out string content, out string mileage, out string msg)//得到的count为故障码个数，content
        {
            count = "";
            content = "";
            mileage = "";
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetDTCInfo";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    try
                    {
                        dt = ds.Tables["data"];//得到data节
                        mileage = dt.Rows[0]["Mileage"].ToString();//行驶里程
                        //dt中是当前检测到的故障码
                        if (dt.Columns.Contains("Current"))
                        {
                            count = dt.Rows[0]["Current"].ToString();
                            // Current must be an integer. A non-number throws and returns false,
                            // with count already holding that text. For Current=2, CurDTC1=D1 with
                            // no CurDetail1, and CurDTC2=D2 with CurDetail2=x, the list is
                            // "D1:;D2:x". Current=0 gives an empty list. A missing CurDTCn leaves
                            // count set and the list partial, and waitanser still fails the test
                            // on that count.
                            int tmpcount = int.Parse(count);
                            for (int i = 0; i < tmpcount; i++)
                            {
                                content += dt.Rows[0]["CurDTC" + (i + 1)].ToString()+":"+(dt.Columns.Contains("CurDetail" + (i + 1)) ? dt.Rows[0]["CurDetail" + (i + 1)].ToString() : "");
                                //不是最后一条，加分号
                                if (i < tmpcount - 1)
                                    content += ";";
                            }
                        
                       }
                        else
                        {
                            count = "0";
                            content = "";
                        }
                        return true;
                    }
                    catch (Exception e)
                    {
                        LogWrite.WriteError("解析故障信息异常：" + e.Message);
                        msg = "获取故障信息失败";
                        return false;
                    }
                }
                else
                {
                    msg = "获取故障信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取故障信息失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetSystemCheckState and returns true whenever no exception occurs, without reading
        /// the reply. getGasReadyInf and getDieselReadyInf send the same command and parse it.
        /// </summary>
        public bool getReadyInf(out string msg)  //此方法已经无用了
        {
            msg = "";
            //发送
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetSystemCheckState";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                return true;
            }
            catch (Exception e)
            {
                msg = "获取就绪信息异常：" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Reads four gasoline readiness flags from GetSystemCheckState. A flag is 0 only when its
        /// column exists and holds exactly "2"; a missing column or any other value gives 1. So
        /// CC="2" gives 0, OS="0" gives 1, and no OSH column gives 1. Failure paths, including a
        /// reply with no data table, leave all four at 0.
        /// </summary>
        public bool getGasReadyInf(out int 催化器, out int 氧传感器, out int 氧传感器加热器, out int 废气再循环, out string msg)
        {
            催化器 = 0;
            氧传感器 = 0;
            氧传感器加热器 = 0;
            废气再循环 = 0;
            msg = "";
            //发送
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetSystemCheckState";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code == "0")
                    {

                        dt = ds.Tables["data"];
                        催化器 = dt.Columns.Contains("CC")?( dt.Rows[0]["CC"].ToString() == "2" ? 0 : 1):1;
                        氧传感器 = dt.Columns.Contains("OS") ? (dt.Rows[0]["OS"].ToString() == "2" ? 0 : 1) : 1;//未驱动，则看作是成功
                        氧传感器加热器 = dt.Columns.Contains("OSH") ? (dt.Rows[0]["OSH"].ToString() == "2" ? 0 : 1) : 1;
                        废气再循环 =dt.Columns.Contains("EGR")? (dt.Rows[0]["EGR"].ToString() == "2" ? 0 : 1):1;
                        return true;
                    }
                    else
                    {
                        msg = "获取就绪信息失败";
                        return false;
                    }
                }
                else
                {
                    msg = "获取就绪信息失败";
                    return false;
                }
            }
            catch (Exception e)
            {
                msg = "获取就绪信息异常：" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Reads five diesel readiness flags, either from GetSystemCheckState or from the DPF
        /// string that startTest stored. A reply with code "0" is required either way.
        /// </summary>
        public bool getDieselReadyInf(out int SCR, out int POC, out int DOC, out int DPF, out int 废气再循环, out string msg)
        {
            SCR = 0;
            POC = 0;
            DOC = 0;
            DPF = 0;
            废气再循环 = 0;
            msg = "";
            //发送
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetSystemCheckState";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code == "0")
                    {
                        dt = ds.Tables["data"];
                        //其中有一个+则其他同时存在
                        if (this.DPF.Contains("+"))
                        {
                            // When the stored string contains "+", each monitor is 1 if its name
                            // appears in it and 2 otherwise, and the reply's data table is not
                            // read. "SCR+DPF" gives SCR 1, POC 2, DOC 2, DPF 1 and 废气再循环 2.
                            // Matching is by substring. A null DPF throws here and returns false
                            // through the catch.
                            if (!this.DPF.Contains("SCR"))
                                SCR = 2;
                            else
                                SCR = 1;
                            if (!this.DPF.Contains("POC"))
                                POC = 2;
                            else
                                POC = 1;
                            if (!this.DPF.Contains("DOC"))
                                DOC = 2;
                            else
                                DOC = 1;
                            if (!this.DPF.Contains("DPF"))
                                DPF = 2;
                            else
                                DPF = 1;
                            if (!this.DPF.Contains("废气再循环"))
                                废气再循环 = 2;
                            else
                                废气再循环 = 1;
                        }
                        else
                        {
                            // Without "+", flags come from the reply by the gasoline rule: "2"
                            // gives 0, and a missing column or any other value gives 1.
                            SCR = dt.Columns.Contains("SCR") ? (dt.Rows[0]["SCR"].ToString() == "2" ? 0 : 1):1;//发动机未驱动，设置为成功
                            POC = dt.Columns.Contains("POC") ? (dt.Rows[0]["POC"].ToString() == "2" ? 0 : 1) : 1;
                            DOC = dt.Columns.Contains("DOC") ? (dt.Rows[0]["DOC"].ToString() == "2" ? 0 : 1) : 1;
                            DPF = dt.Columns.Contains("DPF") ? (dt.Rows[0]["DPF"].ToString() == "2" ? 0 : 1) : 1;
                            废气再循环 = dt.Columns.Contains("EGR") ? (dt.Rows[0]["EGR"].ToString() == "2" ? 0 : 1) : 1;
                        }
                        return true;
                    }
                    else
                    {
                        msg = "获取就绪信息失败";
                        return false;
                    }
                }
                else
                {
                    msg = "获取就绪信息失败";
                    return false;
                }
            }
            catch (Exception e)
            {
                msg = "获取就绪信息异常：" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Sends GetAllData and returns whether the reply code is "0". The result is a new default
        /// object with nothing copied from the reply, and the local msg is not returned. There is
        /// no try, so a malformed reply throws to the caller.
        /// </summary>
        public bool getGasAllInf(out obd_gas_result result)
        {
            result = new obd_gas_result();
            string msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetAllData";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    //得到数据并解析
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                msg = "接收数据失败";
                return false;
            }
        }
        /// <summary>
        /// Diesel counterpart of getGasAllInf, with the same GetAllData exchange and the same
        /// default result.
        /// </summary>
        public bool getDieselAllInf(out obd_diesel_result result)
        {
            result = new obd_diesel_result();
            string msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetAllData";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
            {
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(recevie2);
                XmlTextReader reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                DataTable dt = ds.Tables["response"];
                string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                if (code == "0")
                {
                    //得到数据并解析
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                msg = "接收数据失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetRTData, freeing the unmanaged request copy in finally. It returns true whenever
        /// no exception occurs; the reply is only logged and echoed.
        /// </summary>
        public bool getRealData()
        {
            string msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetRTData";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            try
            {
                IntPtr req = Marshal.StringToHGlobalAuto(ConvertXmlToString(xmldoc));
                try { ptr = LRDLL.RequestByXMLString(req); }//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                finally { Marshal.FreeHGlobal(req); }
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                return true;
            }
            catch (Exception e)
            {
                LogWrite.WriteError("获取实时数据发生异常:"+e.Message);
                msg = "接收数据失败";
                return false;
            }
        }
        /// <summary>
        /// Reads one real-time sample. The reply must have code "0" and echo cmd GetRTData, which
        /// rejects a reply to another command, and it must carry a data table. Each field uses 0
        /// when its column is missing or does not parse as a double, so one bad column does not
        /// fail the sample. Exceptions are logged and give false.
        /// </summary>
        public bool getGasRealData(out obdGasrealdata gasdata)
        {
            gasdata = new obdGasrealdata();
            string msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetRTData";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            try
            {
                IntPtr req = Marshal.StringToHGlobalAuto(ConvertXmlToString(xmldoc));
                try { ptr = LRDLL.RequestByXMLString(req); }//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                finally { Marshal.FreeHGlobal(req); }
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    string cmd1 = dt.Rows[0]["cmd"].ToString();
                    if (code == "0" && cmd1 == "GetRTData")
                    {
                        dt = ds.Tables["data"];
                        if (dt == null)
                            return false;
                        // framehead, length, frameend and cs are fixed values set on each
                        // successful sample, not read from the reply.
                        gasdata.framehead = 2;
                        gasdata.length = 100;
                        double tmpd;
                        gasdata.jqmjdkd = !dt.Columns.Contains("SolarTermDoorPosition")?0: (double.TryParse(dt.Rows[0]["SolarTermDoorPosition"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.jsfhz = !dt.Columns.Contains("CalculationLoad") ? 0 : (double.TryParse(dt.Rows[0]["CalculationLoad"].ToString(), out tmpd) ? tmpd : 0);
                        // qycgqxh and lambda are both read from AirCoefficient by the same rule,
                        // so they always hold the same value.
                        gasdata.qycgqxh = !dt.Columns.Contains("AirCoefficient") ? 0 : (double.TryParse(dt.Rows[0]["AirCoefficient"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.lambda = !dt.Columns.Contains("AirCoefficient") ? 0 : (double.TryParse(dt.Rows[0]["AirCoefficient"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.speed = !dt.Columns.Contains("Velocity") ? 0 : (double.TryParse(dt.Rows[0]["Velocity"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.rotatespeed = !dt.Columns.Contains("EngineRev") ? 0 : (double.TryParse(dt.Rows[0]["EngineRev"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.jql = !dt.Columns.Contains("MAF") ? 0 : (double.TryParse(dt.Rows[0]["MAF"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.jqyl = !dt.Columns.Contains("ChargeAirPressure") ? 0 : (double.TryParse(dt.Rows[0]["ChargeAirPressure"].ToString(), out tmpd) ? tmpd : 0);
                        gasdata.nqywd = !dt.Columns.Contains("CoolantTemp") ? 0 : (double.TryParse(dt.Rows[0]["CoolantTemp"].ToString(), out tmpd) ? tmpd : 0);
                        // yw copies the coolant temperature read just above.
                        gasdata.yw = gasdata.nqywd;
                        gasdata.cs = 0;
                        gasdata.frameend = 3;
                        
                        return true;
                    }
                    else
                        return false;

                }
                msg = "接收数据失败";
                return false;
            }
            catch (Exception e)
            {
                LogWrite.WriteError("获取实时数据发生异常:" + e.Message);
                msg = "接收数据失败";
                return false;
            }
        }
        /// <summary>
        /// Diesel real-time sample with the same code and cmd checks as getGasRealData. Only MAF
        /// and CoolantTemp may be absent. Every other column read below must exist, or the row
        /// indexer throws and the sample is logged and returns false. Present but unparsable values
        /// become 0.
        /// </summary>
        public bool getDieselRealData(out obdDesrealdata diedata)
        {
            diedata = new obdDesrealdata();
            string msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);
            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "GetRTData";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            try
            {
                IntPtr req = Marshal.StringToHGlobalAuto(ConvertXmlToString(xmldoc));
                try { ptr = LRDLL.RequestByXMLString(req); }//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                finally { Marshal.FreeHGlobal(req); }
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    string code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    string cmd1 = dt.Rows[0]["cmd"].ToString();
                    if (code == "0" && cmd1 == "GetRTData")
                    {
                        dt = ds.Tables["data"];
                        if (dt == null)
                            return false;
                        // framehead, length, frameend and cs are fixed on each successful diesel
                        // sample. The framehead and length values differ from the gasoline ones.
                        diedata.framehead = 1;
                        diedata.length = 140;
                        double tmpd;
                        diedata.ymkd = double.TryParse(dt.Rows[0]["ThrottlePosition"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.speed = double.TryParse(dt.Rows[0]["Velocity"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.power = double.TryParse(dt.Rows[0]["EngineOutputPower"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.rotatespeed = double.TryParse(dt.Rows[0]["EngineRev"].ToString(), out tmpd) ? tmpd : 0;
                        if(dt.Columns.Contains("MAF"))
                        diedata.jql = double.TryParse(dt.Rows[0]["MAF"].ToString(), out tmpd) ? tmpd : 0;
                        else
                        diedata.jql = 0;
                        diedata.zyyl = double.TryParse(dt.Rows[0]["ChargeAirPressure"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.hyl = double.TryParse(dt.Rows[0]["FuelConsumption"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.nond = double.TryParse(dt.Rows[0]["NOXConcentration"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.nspsl = double.TryParse(dt.Rows[0]["UreaInjectionVolume"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.wd = double.TryParse(dt.Rows[0]["EGT"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.klbjqyc = double.TryParse(dt.Rows[0]["DPFDifferentialPressure"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.EGRkd = double.TryParse(dt.Rows[0]["EGRPosition"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.rypsyl = double.TryParse(dt.Rows[0]["FuelDeliveryPressure"].ToString(), out tmpd) ? tmpd : 0;
                        diedata.nqywd = !dt.Columns.Contains("CoolantTemp") ? 0 : (double.TryParse(dt.Rows[0]["CoolantTemp"].ToString(), out tmpd) ? tmpd : 0);
                        diedata.yw = diedata.nqywd;
                        diedata.cs = 0;
                        diedata.frameend = 3;

                        return true;
                    }
                    else
                        return false;

                }
                msg = "接收数据失败";
                return false;
            }
            catch (Exception e)
            {
                LogWrite.WriteError("获取实时数据发生异常:" + e.Message);
                msg = "接收数据失败";
                return false;
            }
        }
        #endregion
        /// <summary>
        /// 开始发送汽油实时数据
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {
            // Runs on m_tSend until isReading turns false or the thread is aborted. Each pass
            // lights the data LED and reads a sample. On success it passes
            // Struct_Transform.StructToBytes(data) to SendMessage on a new thread and the sample
            // to OnUploadGasRT. A failed read is skipped without logging here, and index does not
            // advance.
            while (isReading)
            {
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action(delegate
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                obdGasrealdata data = new obdGasrealdata();
                if (getGasRealData(out data))
                {//解析
                    Thread thread1 = new Thread(SendMessage);
                    // SendMessage runs on its own thread for each sample, so this loop does not
                    // wait for it. index is set to 1 by startTest and advances only on success, so
                    // the first uploaded sample is numbered "1".
                    thread1.Start(Struct_Transform.StructToBytes(data));
                    //实时数据发送
                    OnUploadGasRT((index++).ToString(), vin, data);
                }
                // The LED stays lit 200 ms and dark 300 ms, so one pass takes about 500 ms plus
                // the request time.
                Thread.Sleep(200);
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action(delegate
                    {
                        myLED_OBD_data.IsLightLed = false;
                    }));
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 开始发送柴油实时数据
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            // Diesel counterpart of the gasoline loop. It uses getDieselRealData and
            // OnUploadDiesRT with the same LED timing and index numbering.
            while (isReading)
            {
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action(delegate
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                obdDesrealdata data = new obdDesrealdata();
                if (getDieselRealData(out data))
                {//解析
                    Thread thread1 = new Thread(SendMessage);
                    thread1.Start(Struct_Transform.StructToBytes(data));
                    //实时数据发送
                    OnUploadDiesRT((index++).ToString(), vin, data);
                }
                Thread.Sleep(200);
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action(delegate
                    {
                        myLED_OBD_data.IsLightLed = false;
                    }));
                Thread.Sleep(300);
            }
        }

        #region 重载方法
        /// <summary>
        /// Only runs init_equipment. The port is opened later, by startTest.
        /// </summary>
        public override bool startService(out string msg)
        {
            LogWrite.WriteInfo("接口[开启服务]");
            if (init_equipment(out msg))
            {
                return true;
            }
            else
            {                
                return false;
            }

        }
        /// <summary>
        /// Aborts the result worker if one exists. The real-time thread m_tSend is not touched and
        /// the test flags are not reset, so getTestState keeps reporting whatever state they held.
        /// </summary>
        public override bool stopService(out string msg)
        {
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                if (th_wait != null)
                    th_wait.Abort();
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Starts one OBD test and returns before it finishes. It records the item, vehicle data
        /// and DPF list, and stops any real-time loop. It then opens the port with CommInit, where
        /// 0 means success, checks the VCI state and launches waitanser with a framed StartTest
        /// request. Progress is read through getTestState and the result getters.
        /// </summary>
        public override bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "")
        {
            this.itemNow = item;
            this.index = 1;
            this.vin = vin;
            this.DPF = DPF;  
            LogWrite.WriteInfo("接口[开始检测]");
            // Only the exact text "柴油" selects diesel (1). Any other text, including empty, is
            // treated as gasoline (0). FuelType in the request uses the same test, so the two
            // always agree.
            if (rllx == "柴油")
                this.rllx_intest = 1;
            else
                this.rllx_intest = 0;
            msg = "";
            string request = "";


            // Any running real-time loop is aborted before the port is reopened. Exceptions from
            // Abort are ignored.
            try
            {
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
            }
            catch
            {
            }
            // A nonzero return fails the start with msg left empty and initequipsuccess false,
            // which also blocks startGetGasData and startGetDieselData. The return code appears
            // only in the log.
            int comzt = LRDLL.CommInit(comid);
            if (comzt == 0)
            {
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = true;
                    }));
                LogWrite.WriteInfo("初始化连接成功");
                initequipsuccess = true;
            }
            else
            {
                LogWrite.WriteError("初始化连接失败,comzt=" + comzt);
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(delegate
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    }));
                initequipsuccess = false;
                return false;
            }
            // getVCIState's code lands in the local request. A false result returns with that
            // method's msg and leaves the test flags untouched.
            if (!getVCIState(out request, out msg))
                return false;
            else
            {
                //发送
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "StartTest";
                XmlElement data = xmldoc.CreateElement("data");
                XmlElement PlateNumber = xmldoc.CreateElement("PlateNumber");
                XmlElement VIN = xmldoc.CreateElement("VIN");
                XmlElement Model = xmldoc.CreateElement("Model");
                XmlElement FuelType = xmldoc.CreateElement("FuelType");
                XmlElement Protocol = xmldoc.CreateElement("Protocol");
                XmlElement Colour = xmldoc.CreateElement("Colour");
                XmlElement VehicleType = xmldoc.CreateElement("VehicleType");

                PlateNumber.InnerText = hp;
                VIN.InnerText = vin;
                Model.InnerText = ppxh;
                FuelType.InnerText = rllx == "柴油" ? "1" : "0";
                Protocol.InnerText = "0";
                Colour.InnerText = "";
                VehicleType.InnerText = "";

                // Only PlateNumber, VIN and FuelType are appended under data, so the frame carries
                // those three. The data element follows cmd inside request.
                data.AppendChild(PlateNumber);
                data.AppendChild(VIN);
                data.AppendChild(FuelType);
                cmdnode.AppendChild(cmd);
                cmdnode.AppendChild(data);

                string s = ConvertXmlToString(xmldoc);
                // The flags are set before the worker starts. A getTestState call right after this
                // returns already reports the test as running, and the result getters cannot
                // return an earlier run's result.
                isReceivedResult = false;
                isWaiting = true;
                wait_process = 1;
                try {
                    // Abort on a thread that is inside the native call takes effect only when that
                    // call returns to managed code. Exceptions from Abort are ignored.
                    if (th_wait != null)
                        th_wait.Abort(); 
                } catch{
                }
                // ParameterizedThreadStart passes the frame s to waitanser as its object argument.
                th_wait = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(waitanser));
                th_wait.Start(s);
                return true;
            }
        }
        /// <summary>
        /// Sends StopTest to the reader, then clears both flags and wait_process and aborts the
        /// worker. When the reply passes the frame check, recievefailmsg becomes the stop text that
        /// the result getters report. The StopTest exchange has no try, so a failure there throws
        /// before the flags are cleared.
        /// </summary>
        public override bool endTest(out string msg)
        {
            LogWrite.WriteInfo("接口[结束检测]");
            msg = "";
            //发送
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
            xmldoc.AppendChild(xmlroot);

            XmlNode cmdnode = xmldoc.SelectSingleNode("request");
            XmlElement cmd = xmldoc.CreateElement("cmd");
            cmd.InnerText = "StopTest";
            cmdnode.AppendChild(cmd);

            IntPtr ptr;
            ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
            string recevie2 = Marshal.PtrToStringAuto(ptr);
            recevie2 = ConverReceiveString(recevie2);
            if (recevie2 != "")
                recievefailmsg = "检测被中止";
            isReceivedResult = false;
            isWaiting = false;
            wait_process = 0;
            try {
                if (th_wait != null)
                    th_wait.Abort();
                return true;
            } catch (Exception e) {
                msg = e.Message;
                LogWrite.WriteError("结束等待时发生异常：" + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Requires initequipsuccess from the last startTest. isReading is set before the old
        /// thread is aborted and the new one started, so the new loop passes its first check. An
        /// exception from Abort or Start returns false with its message.
        /// </summary>
        public override bool startGetGasData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            if (!initequipsuccess)
            {
                msg = "OBD未初始化成功，无法发送数据";
                return false;
            }
            else
            {
                try {
                    isReading = true;
                    if (m_tSend != null)
                    {
                        m_tSend.Abort();
                    }
                    m_tSend = new Thread(m_tSend_Gas_Elapsed);
                    m_tSend.Start();
                } catch (Exception e) {
                    msg = e.Message;
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Diesel counterpart of startGetGasData. Both share m_tSend, so the last start call
        /// decides which loop runs.
        /// </summary>
        public override bool startGetDieselData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取柴油数据]");
            msg = "";
            if (!initequipsuccess)
            {
                msg = "OBD未初始化成功，无法发送数据";
                return false;
            }
            else
            {
                try
                {
                    isReading = true;
                    if (m_tSend != null)
                    {
                        m_tSend.Abort();
                    }
                    m_tSend = new Thread(m_tSend_Diesel_Elapsed);
                    m_tSend.Start();
                }
                catch (Exception e)
                {
                    msg = e.Message;
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Clears isReading, then waits one second, longer than the 500 ms of sleeps in a loop
        /// pass. This gives a loop time to reach its isReading check before Abort is called.
        /// </summary>
        public override bool endGetData(out string msg)
        {
            LogWrite.WriteInfo("接口[停止获取实时数据]");
            msg = "";
            isReading = false;
            Thread.Sleep(1000);
            try
            {
                if (m_tSend != null)
                    m_tSend.Abort();
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// 得到OBD检测状态，True检测结束，false检测中
        /// </summary>
        /// <returns></returns>
        public override bool getTestState()
        {
            // Returns true whenever isWaiting is false, which covers finished, failed, stopped and
            // never-started tests alike. The result getters tell them apart through
            // isReceivedResult.
            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            if (isWaiting)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Reports VCIisConnected as waitanser last wrote it: true after a StartTest reply with
        /// code "0", false after a nonzero code. No request is sent.
        /// </summary>
        public override bool getVCIState()
        {
            if (VCIisConnected)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns gas_result when the last run built a result, otherwise a new default result and
        /// recievefailmsg. isReceivedResult is shared by both fuel paths, so only the getter that
        /// matches the fuel type given to startTest returns that run's data.
        /// </summary>
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取汽油检测结果]");
            result = new obd_gas_result();
            msg = "";
            if (isReceivedResult)
            {
                result = gas_result;
                return true;
            }
            else
            {
                msg = recievefailmsg;
                return false;
            }
        }
        /// <summary>
        /// Diesel counterpart of getGasTestResult; it reads diesel_result under the same shared
        /// isReceivedResult flag.
        /// </summary>
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取柴油检测结果]");
            result = new obd_diesel_result();
            msg = "";
            if (isReceivedResult)
            {
                result = diesel_result;
                return true;
            }
            else
            {
                msg = recievefailmsg;
                return false;
            }
        }
        /// <summary>
        /// Sends GetSoftwareVersion and returns the reply code as code and the SoftwareVersion
        /// column, or "" when that column is absent. A nonzero code or a reply that fails the frame
        /// check returns false with msg empty. Only an exception fills msg.
        /// </summary>
        public override bool getVersion(out string versionnumber, out string code, out string msg)
        {
            code = "";
            versionnumber = "";
            msg = "";
            //发送
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("", "request", "");
                xmldoc.AppendChild(xmlroot);
                XmlNode cmdnode = xmldoc.SelectSingleNode("request");
                XmlElement cmd = xmldoc.CreateElement("cmd");
                cmd.InnerText = "GetSoftwareVersion";
                cmdnode.AppendChild(cmd);

                IntPtr ptr;
                ptr = LRDLL.RequestByXMLString(Marshal.StringToHGlobalAuto((ConvertXmlToString(xmldoc))));//发觉使用Unicode会出现问题，改为vb的auto可以产生正确结果
                string recevie2 = Marshal.PtrToStringAuto(ptr);
                recevie2 = ConverReceiveString(recevie2);
                if (recevie2 != "")
                {
                    DataSet ds = new DataSet();
                    StringReader sr = new StringReader(recevie2);
                    XmlTextReader reader = new XmlTextReader(sr);
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    DataTable dt = ds.Tables["response"];
                    code = dt.Rows[0]["code"].ToString();//解析，0为正常
                    if (code == "0")
                    {
                        dt = ds.Tables["data"];
                        versionnumber = dt.Columns.Contains("SoftwareVersion") ? dt.Rows[0]["SoftwareVersion"].ToString()
                            : "";
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception e)
            {
                msg ="获取版本信息异常："+ e.Message;
                return false;
            }
        }
        #endregion
    }
}
