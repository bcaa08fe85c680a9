using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using System.Data;
using System.Xml;
using System.Runtime.InteropServices;
namespace EvdeDex
{
/// <summary>
/// Several threads share this state through plain fields: callers of the public overrides, th_wait
/// running waitanser, and m_tSend running a real-time loop. isWaiting, isReceivedResult,
/// recievefailmsg and the two stored results belong to a test, isReading to the loop, and the
/// inherited VCIisConnected, itemNow, rllx_intest, vin and index are read and written across them.
/// </summary>
public class OBD_tcwire : OBD_parent
{
    /// <summary>
    /// 侦听对象
    /// </summary>
    private Socket acceptedSocket;
    /// <summary>
    /// 客户端与设备通信的端口（编号）
    /// </summary>
    private Byte comid;
    /// <summary>
    /// 接收的文件
    /// </summary>
    private string ReceivedFile;

    /// <summary>
    /// 接收的结果,分汽柴油
    /// </summary>
    private obd_gas_result gas_result;

    /// <summary>
    /// waitanser fills this only on the diesel branch (rllx_intest not 0), and getDieselTestResult
    /// hands it out while isReceivedResult is true. One test run refreshes either this or
    /// gas_result, not both.
    /// </summary>
    private obd_diesel_result diesel_result;

    /// <summary>
    /// 是否标定写入
    /// </summary>
    private bool flag = true;
    /// <summary>
    /// 是否已经接收到
    /// </summary>
    private bool receivedFlag = false;
    /// <summary>
    /// 标准数据 线程
    /// </summary>
    private Thread thread = null;
    /// <summary>
    /// 是否初始化设备成功
    /// </summary>
    private bool initequipsuccess = false;
    /// <summary>
    /// 等待返回结果的线程
    /// </summary>
    public Thread th_wait = null;

    /// <summary>
    /// 是否正在等待
    /// </summary>
    private bool isWaiting = false;
    /// <summary>
    /// 是否接受到了结果
    /// </summary>
    private bool isReceivedResult = false;

    /// <summary>
    /// 如果未收到结果，显示原因
    /// </summary>
    private string recievefailmsg = "";

    /// <summary>
    /// This is the loop condition of m_tSend_Gas_Elapsed and m_tSend_Diesel_Elapsed.
    /// startGetGasData and startGetDieselData set it to true before starting the loop thread, and
    /// endGetData clears it; the loop then leaves at its next top-of-loop check.
    /// </summary>
    private bool isReading = false;

    /// <summary>
    /// 实时数据线程
    /// </summary>
    private Thread m_tSend = null;


    public OBD_tcwire(string com)
    {

        // A port name such as "COM3" is lower-cased and "com" is removed, so Byte.Parse sees "3"
        // and comid becomes 3, which startTest later passes to TCDLL.CommInit. Text that is not a
        // whole number from 0 to 255 after the removal makes Byte.Parse throw, so construction
        // fails before initServer runs.
        com = com.ToLower();
        this.comid = Byte.Parse(com.Replace("com", ""));

        this.initServer();
    }

    /// <summary>
    /// 初始化设备
    /// </summary>
    /// <returns></returns>
    public bool init_equipment(out string msg)
    {
        msg = "";
        try
        {
            // Only TCDLL.OBDDiagnosisInit is called here; the port itself is opened later, in
            // startTest, by CommInit. Success means only that no exception was thrown. On an
            // exception, its message goes to msg and the log, the connected LED is switched off
            // and false is returned.
            TCDLL.OBDDiagnosisInit();
            // The LED is updated through the control's Invoke so the property is set on the thread
            // that owns it. The null check is repeated inside the delegate because the delegate
            // runs later on that thread and reads the field again.
            if (myLED_OBD_connected != null)
                myLED_OBD_connected.Invoke(new Action(() => {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = true;
                }));
            return true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            LogWrite.WriteError("初始化连接失败:" + ex.Message);
            if (myLED_OBD_connected != null)
                myLED_OBD_connected.Invoke(new Action(() => {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = false;
                }));
            return false;
        }
    }

    /// <summary>
    /// 重新连接
    /// </summary>
    /// <returns></returns>
    private bool reconnect()
    {
        // No device call is made here. The method only lights the connected LED and logs success,
        // so it returns false only when the LED update itself throws.
        try
        {
            if (myLED_OBD_connected != null)
                myLED_OBD_connected.Invoke(new Action(() => {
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
                myLED_OBD_connected.Invoke(new Action(() => {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = false;
                }));
            return false;
        }
    }

    /// <summary>
    /// 将XML对象转换成字符串
    /// </summary>
    /// <param name="xmlDoc"></param>
    /// <returns></returns>
    private static string ConvertXmlToString(XmlDocument xmlDoc)
    {
        // The document is written into memory as indented XML and then read back as UTF-8 text, so
        // that the frame can be measured in bytes and given its header and trailer.
        MemoryStream stream = new MemoryStream();
        XmlTextWriter writer = new XmlTextWriter(stream, null);
        writer.Formatting = System.Xml.Formatting.Indented;
        xmlDoc.Save(writer);
        StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
        // After Save, the stream position sits at the end of the written data. Rewinding it to 0
        // is required, otherwise ReadToEnd would return an empty string.
        stream.Position = 0;
        string xmlString = sr.ReadToEnd();
        sr.Close();
        stream.Close();
        // CRLF line breaks from the indented output are removed so the frame travels as a single
        // line; the indentation spaces between elements stay.
        xmlString = xmlString.Replace("\r\n", "");
        // When the text carries a version 1.0 declaration, an encoding attribute naming UTF-8 is
        // inserted into it; without such a declaration this replace leaves the text unchanged.
        xmlString = xmlString.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"UTF-8\"");
        //计算长度
        Byte[] ByteArry = System.Text.Encoding.UTF8.GetBytes(xmlString);
        // The length field counts the UTF-8 bytes of the XML plus 12: five characters for "ZDEPS",
        // six length digits and the closing "#". Example: 88 bytes of XML give 100, written as
        // "000100", so the frame is "ZDEPS000100" + xml + "#". A length above 999999 would be
        // printed with more than six digits.
        int len = ByteArry.Length + 12;
        xmlString = "ZDEPS" + len.ToString("000000") + xmlString + "#";
        LogWrite.WriteInfo("SEND:\r\n" + xmlString);
        return xmlString;
    }

    /// <summary>
    /// 解析接收的字符
    /// </summary>
    /// <param name="s">返回的要码</param>
    private static string ConverReceiveString(string s)
    {
        // This reverses ConvertXmlToString's framing. A reply is accepted only when, after
        // trimming, it ends with "#". The first 11 characters (the marker and the six-digit
        // length) and the last character are then dropped, and the length digits are not compared
        // with the body. Every caller treats the "" returned for any other reply as a failed
        // receive.
        LogWrite.WriteInfo("RECEIVE:\r\n" + s);
        string s1;
        bool result = s.Trim().EndsWith("#");
        if (result == true)
        {
            LogWrite.WriteInfo("内容正确");
            // Example: "ZDEPS000100<response>…</response>#" has 11 characters of header and one of
            // trailer, so Substring(11, Length - 12) yields "<response>…</response>".
            s1 = s.Substring(11, s.Length - 12);
            return s1;
        }
        else
        {
            LogWrite.WriteInfo("内容错误");
            return "";
        }
    }

    /// <summary>
    /// 设备状态
    /// </summary>
    /// <param name="code"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    public bool getVCIState(out string code,out string msg)
    {
        // This sends GetVCIState and reports success only when the reply's response code is "0";
        // startTest uses it as a gate before starting a test. The out parameter code carries the
        // raw reply code. On a non-zero code, msg is replaced by a fixed failure text and the
        // device's own msg is dropped.
        code = "0";
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        // SelectSingleNode returns the root element just appended, and cmd is added under it,
        // giving <request><cmd>GetVCIState</cmd></request>. Every request in this class is built
        // the same way, with only the cmd text changing.
        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetVCIState";
        rootNode1.AppendChild(bookISBN);
        // The whole exchange, parsing included, sits inside try here. A thrown exception, such as
        // a missing response table or code column, becomes false with the exception text in msg.
        try
        {
            IntPtr bytafile;

            bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
            string s = Marshal.PtrToStringAuto(bytafile);
            s = ConverReceiveString(s); //解析返回结果 
            if (s != "")
            {
                DataSet pszDataSource = new DataSet();
                StringReader sr = new StringReader(s);
                XmlTextReader xtr = new XmlTextReader(sr);
                // With XmlResolver set to null, the reader does not fetch external resources named
                // in the reply while the DataSet loads it.
                xtr.XmlResolver = null;
                // ReadXml infers its tables from element names. The code expects a table named
                // response whose first row has code and msg columns; indexing a missing table, row
                // or column throws.
                pszDataSource.ReadXml(xtr);
                DataTable dtpa = pszDataSource.Tables["response"];//解析
                code = dtpa.Rows[0]["code"].ToString();
                msg = dtpa.Rows[0]["msg"].ToString();
                if (code == "0")
                    return true;
                else
                {
                    msg = "获取VCI连接状态-失败";
                    return false;
                }
            }

            else
            {
                msg = "接收数据失败";
                return false;
            }
        }
        catch (Exception ex)
        {
            msg = "接收数据异常:" + ex.Message;
            return false;
        }

    }

    /// <summary>
    /// This worker runs on th_wait with the StartTest frame that startTest built. The request call
    /// blocks until the device answers, which is why it runs off the caller's thread. Every path
    /// through the loop body ends in return, so the body runs once per thread start. All outcomes
    /// set isWaiting to false. isReceivedResult becomes true only when the reply code is "0",
    /// itemNow is one of the two OBD test items, and gas_result or diesel_result has been filled.
    /// </summary>
    private void waitanser(object para)
    {

        while (true)
        {
            string xmlcmd = (string)para;
            IntPtr bytafile;
            bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(xmlcmd));

            string s = Marshal.PtrToStringAuto(bytafile);
            s = ConverReceiveString(s);
            if (s != "")
            {
                // The unwrapped StartTest reply is kept in ReceivedFile before it is parsed.
                ReceivedFile = s;
                DataSet pszDataSource = new DataSet();
                StringReader sr = new StringReader(s);
                XmlTextReader xtr = new XmlTextReader(sr);
                xtr.XmlResolver = null;
                pszDataSource.ReadXml(xtr);
                DataTable dtpa = pszDataSource.Tables["response"];//解析 
                string retCode = dtpa.Rows[0]["code"].ToString();
                string retCmd = dtpa.Rows[0]["cmd"].ToString();
                if (retCode == "0")
                {
                    // VCIisConnected is set only here and at the non-zero branch below, from the
                    // StartTest reply code. The parameterless getVCIState override simply returns
                    // it.
                    VCIisConnected = true;
                    // Only the two OBD test items produce a result. For any other itemNow, the
                    // method reports no result and leaves recievefailmsg as it was.
                    if (itemNow == ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST || itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                    {
                        // rllx_intest is 0 unless startTest received rllx "柴油". The readers run in
                        // a fixed order, each sending its own command. A failing reader is only
                        // logged and leaves the defaults its out parameters were given, so a
                        // partial result is still produced. Each reader also receives
                        // recievefailmsg as an out parameter, so the field ends up holding the
                        // last reader's message.
                        if (rllx_intest == 0)//汽油
                        {
                            bool s_ret = true;

                            obd_gas_result result = new obd_gas_result();
                            //1.车辆信息
                            if (!getECUInf(out result.VIN, out result.OBD要求, out result.ODO, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                            }
                            //2.OBD信息
                            if (!getOBDInf(out result.发动机CVN, out result.发动机CALID, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                            }
                            //3.故障信息
                            if (!getDTCInf(out result.OBD故障代码个数, out result.OBD故障代码, out result.MIL点亮后行驶里程, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                            }
                            //4.就绪状态
                            if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                            {
                                if (!getGasReadyInf(out result.催化器, out result.氧传感器, out result.氧传感器加热器, out result.废气再循环, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                }
                            }
                            else
                            {
                                result.催化器 = 1;
                                result.氧传感器 = 1;
                                result.氧传感器加热器 = 1;
                                result.废气再循环 = 1;
                            }
                            //5.IUPR
                            if (!getGasIUPR(out result.催化器组1, out result.催化器组2, out result.氧传感器组1, out result.氧传感器组2, out result.EVAP, out result.EGR和VVT, out result.GPF组1, out result.GPF组2, out result.二次空气喷射系统, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                            }
                            //故障灯
                            if (!getLampStateInf(out result.OBD故障指示器点亮, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                            }
                            // A lamp value of 1 (LampState "0") clears the fault code text and
                            // sets the count to "0". With a value of 0, an empty fault text still
                            // turns it into 1; this also covers a failed lamp read, which leaves
                            // 0. The lamp check below therefore fails only when LampState was not
                            // "0" or could not be read, and fault text exists.
                            if (result.OBD故障指示器点亮 == 1)
                            {
                                result.OBD故障代码 = "";
                                result.OBD故障代码个数 = "0";
                            }
                            else
                            {
                                if (result.OBD故障代码 == "")
                                {
                                    result.OBD故障指示器点亮 = 1;
                                }
                            }
                            // These fields are fixed whenever this branch is reached: no
                            // aftertreatment or other-unit CALID/CVN is read, the indicator and
                            // communication fields are 1, and the communication failure reason is
                            // 0.
                            result.后处理控制单元CALID = "";
                            result.后处理控制单元CVN = "";
                            result.其他控件单元CALID = "";
                            result.其他控件单元CVN = "";
                            result.OBD故障指示器 = 1;
                            result.OBD通讯情况 = 1;
                            result.OBD通讯失败原因 = 0;
                            //判断就绪状态是否完成
                            result.就绪状态未完成项目 = result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 < 4 ? 0 : 1;
                            //结果判定
                            if (result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 < 2)
                                s_ret = false;
                            if (result.OBD故障指示器点亮 == 0)
                                s_ret = false;
                            result.OBD检测结果 = s_ret == true ? 1 : 0;
                            // The result is stored before isReceivedResult and isWaiting change. A
                            // caller that sees getTestState return true and then finds
                            // isReceivedResult set reads this result through getGasTestResult.
                            gas_result = result;
                            isReceivedResult = true;
                            isWaiting = false;
                            return;

                        }
                        else//柴油
                        {
                            // This branch repeats the gas sequence, using the five diesel
                            // readiness monitors and seven diesel IUPR groups, and adds a final
                            // recount of the lamp value.
                            bool s_ret = true;
                            obd_diesel_result result = new obd_diesel_result();
                            //1.车辆信息
                            if (!getECUInf(out result.VIN, out result.OBD要求, out result.ODO, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                            }
                            //2.OBD信息
                            if (!getOBDInf(out result.发动机CVN, out result.发动机CALID, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                            }

                            //3.故障信息
                            if (!getDTCInf(out result.OBD故障代码个数, out result.OBD故障代码, out result.MIL点亮后行驶里程, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                            }

                            //4.就绪状态
                            if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                            {
                                if (!getDieselReadyInf(out result.SCR, out result.POC, out result.DOC, out result.DPF, out result.废气再循环, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                }
                            }
                            else
                            {
                                // For a new-car test, the five diesel monitors are forced to 1.
                                // Their sum of 5 then passes both readiness rules below.
                                result.SCR = 1;
                                result.POC = 1;
                                result.DOC = 1;
                                result.DPF = 1;
                                result.废气再循环 = 1;
                            }
                            //5.IUPR
                            if (!getDieselIUPR(out result.NMHC催化器监测, out result.NOx催化器监测, out result.NOx吸附器监测, out result.PM捕集器监测, out result.废气传感器监测, out result.EGR和VVT监测, out result.增压压力监测, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                            }
                            //故障灯
                            if (!getLampStateInf(out result.OBD故障指示器点亮, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                            }
                            // This applies the same lamp and fault-text adjustment as the gas
                            // branch, before the recount a few lines below replaces the lamp
                            // value.
                            if (result.OBD故障指示器点亮 == 1)
                            {
                                result.OBD故障代码 = "";
                                result.OBD故障代码个数 = "0";
                            }
                            else
                            {
                                if (result.OBD故障代码 == "")
                                {
                                    result.OBD故障指示器点亮 = 1;
                                }
                            }
                            result.后处理控制单元CALID = "";
                            result.后处理控制单元CVN = "";
                            result.其他控件单元CALID = "";
                            result.其他控件单元CVN = "";
                            result.OBD故障指示器 = 1;
                            result.OBD通讯情况 = 1;
                            result.OBD通讯失败原因 = 0;
                            // The lamp value is recomputed from the fault count alone: a count of
                            // "0" gives 1 and any other text gives 0, replacing the result of the
                            // step above. Example: LampState "1" with count "2" gives 0 here and
                            // fails the verdict. A failed fault read leaves count "", which also
                            // gives 0.
                            result.OBD故障指示器点亮 = result.OBD故障代码个数 == "0" ? 1 : 0;

                            //判断就绪状态是否完成
                            result.就绪状态未完成项目 = result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 < 5 ? 0 : 1;

                            //结果判定
                            if (result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 < 3)
                                s_ret = false;
                            if (result.OBD故障指示器点亮 == 0)
                                s_ret = false;
                            result.OBD检测结果 = s_ret == true ? 1 : 0;

                            diesel_result = result;

                            isReceivedResult = true;
                            isWaiting = false;
                            return;
                        }
                    }
                    else
                    {
                        isReceivedResult = false;
                        isWaiting = false;
                        return;
                    }
                }
                else
                {
                    // A non-zero StartTest code marks the VCI as disconnected. The reason text is
                    // left for the result getters to return in msg.
                    VCIisConnected = false;
                    recievefailmsg = "连接ECU通讯不成功";
                    isReceivedResult = false;
                    isWaiting = false;
                    return;
                }
            }
            else
            {
                // An unframed or empty reply leaves VCIisConnected unchanged and only records the
                // reason.
                recievefailmsg = "接收结果错误";
                isWaiting = false;
                isReceivedResult = false;
                return;
            }
        }
    }

    /// <summary>
    /// 获取IUPR数据 汽油
    /// </summary>
    /// <returns></returns>
    private bool getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2, out IUPR_Data EVAP, out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2, out IUPR_Data 二次空气喷射系统, out string msg)
    {
        // All nine groups start as IUPR_Data(0, 0, 0), so the caller receives initialised values
        // even when the method returns false early.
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
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetIUPR";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                double value = 0.0;
                // The counters come from the first row of the data table. OMCEC must exist and
                // parse as an integer because getIUPRRate receives it for every group; otherwise
                // the method stops, and msg names the missing column or the bad value.
                dtpa = pszDataSource.Tables["data"];
                int OMCEC = 0;
                if (!dtpa.Columns.Contains("OMCEC"))
                {
                    msg = "获取ECU信息失败,未找到OMCEC";
                    return false;
                }
                if (!int.TryParse(dtpa.Rows[0]["OMCEC"].ToString(), out OMCEC))
                {
                    msg = "获取ECU信息失败,OMCEC=" + dtpa.Rows[0]["OMCEC"].ToString();
                    return false;
                }

                // Each group takes a completion count column and a count-in-condition column, and
                // text that does not parse as a double becomes "0". The stored string is either
                // the parsed value's ToString() or "0", so the double.Parse two lines later always
                // succeeds. Example: CMCCB1 "abc" and CMCECB1 "12" give FinishTimes "0",
                // FinishTimesInCondition "12" and getIUPRRate(12, OMCEC).
                催化器组1.FinishTimes = double.TryParse(dtpa.Rows[0]["CMCCB1"].ToString(), out value) ? value.ToString() : "0";
                催化器组1.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["CMCECB1"].ToString(), out value) ? value.ToString() : "0";
                催化器组1.IUPRRate = getIUPRRate(double.Parse(催化器组1.FinishTimesInCondition), OMCEC);
                催化器组2.FinishTimes = double.TryParse(dtpa.Rows[0]["CMCCB2"].ToString(), out value) ? value.ToString() : "0";
                催化器组2.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["CMCECB2"].ToString(), out value) ? value.ToString() : "0";
                催化器组2.IUPRRate = getIUPRRate(double.Parse(催化器组2.FinishTimesInCondition), OMCEC);
                氧传感器组1.FinishTimes = double.TryParse(dtpa.Rows[0]["O2SMCCB1"].ToString(), out value) ? value.ToString() : "0";
                氧传感器组1.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["O2SMCECB1"].ToString(), out value) ? value.ToString() : "0";
                氧传感器组1.IUPRRate = getIUPRRate(double.Parse(氧传感器组1.FinishTimesInCondition), OMCEC);
                氧传感器组2.FinishTimes = double.TryParse(dtpa.Rows[0]["O2SMCCB2"].ToString(), out value) ? value.ToString() : "0";
                氧传感器组2.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["O2SMCECB2"].ToString(), out value) ? value.ToString() : "0";
                氧传感器组2.IUPRRate = getIUPRRate(double.Parse(氧传感器组2.FinishTimesInCondition), OMCEC);
                EVAP.FinishTimes = double.TryParse(dtpa.Rows[0]["EVAPC"].ToString(), out value) ? value.ToString() : "0";
                EVAP.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["EVAPEC"].ToString(), out value) ? value.ToString() : "0";
                EVAP.IUPRRate = getIUPRRate(double.Parse(EVAP.FinishTimesInCondition), OMCEC);
                EGR和VVT.FinishTimes = double.TryParse(dtpa.Rows[0]["EGRC"].ToString(), out value) ? value.ToString() : "0";
                EGR和VVT.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["EGREC"].ToString(), out value) ? value.ToString() : "0";
                EGR和VVT.IUPRRate = getIUPRRate(double.Parse(EGR和VVT.FinishTimesInCondition), OMCEC);
                GPF组1.FinishTimes = double.TryParse(dtpa.Rows[0]["GPFC1"].ToString(), out value) ? value.ToString() : "0";
                GPF组1.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["GPFEC1"].ToString(), out value) ? value.ToString() : "0";
                GPF组1.IUPRRate = getIUPRRate(double.Parse(GPF组1.FinishTimesInCondition), OMCEC);
                GPF组2.FinishTimes = double.TryParse(dtpa.Rows[0]["GPFC2"].ToString(), out value) ? value.ToString() : "0";
                GPF组2.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["GPFEC2"].ToString(), out value) ? value.ToString() : "0";
                GPF组2.IUPRRate = getIUPRRate(double.Parse(GPF组2.FinishTimesInCondition), OMCEC);
                二次空气喷射系统.FinishTimes = double.TryParse(dtpa.Rows[0]["AMCCC"].ToString(), out value) ? value.ToString() : "0";
                二次空气喷射系统.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["AMCEC"].ToString(), out value) ? value.ToString() : "0";
                二次空气喷射系统.IUPRRate = getIUPRRate(double.Parse(二次空气喷射系统.FinishTimesInCondition), OMCEC);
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

    #region 函数

    /// <summary>
    /// 获取故障灯是否点亮
    /// </summary>
    /// <param name="故障灯是否点亮"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    private bool getLampStateInf(out int 故障灯是否点亮, out string msg)
    {
        // If the request or its code fails, the out value stays 0.
        故障灯是否点亮 = 0;
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetLampState";
        rootNode1.AppendChild(bookISBN);
        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];//解析
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                // The device value is inverted here: LampState "0" gives 1, and any other text,
                // including an empty one, gives 0. waitanser treats 0 as a failed lamp check
                // unless no fault text was read.
                故障灯是否点亮 = dtpa.Rows[0]["LampState"].ToString() == "0" ? 1 : 0;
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
    /// 获取IUPR数据 柴油
    /// </summary>
    /// <returns></returns>
    private bool getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测, out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测, out string msg)
    {
        // Unlike the gas version, these groups start from IUPR_Data's parameterless constructor.
        // The request is the same GetIUPR command; only the data columns read differ.
        NMHC催化器监测 = new IUPR_Data();
        NOx催化器监测 = new IUPR_Data();
        NOx吸附器监测 = new IUPR_Data();
        PM捕集器监测 = new IUPR_Data();
        废气传感器监测 = new IUPR_Data();
        EGR和VVT监测 = new IUPR_Data();
        增压压力监测 = new IUPR_Data();
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetIUPR";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                double value = 0.0;
                dtpa = pszDataSource.Tables["data"];

                // OMCEC follows the same rule as in getGasIUPR: it must be present and parse as an
                // integer before any group is filled.
                int OMCEC = 0;
                if (!dtpa.Columns.Contains("OMCEC"))
                {
                    msg = "获取ECU信息失败,未找到OMCEC";
                    return false;
                }
                if (!int.TryParse(dtpa.Rows[0]["OMCEC"].ToString(), out OMCEC))
                {
                    msg = "获取ECU信息失败,OMCEC=" + dtpa.Rows[0]["OMCEC"].ToString();
                    return false;
                }



                // The same parse-or-"0" pattern applies to the seven diesel groups. EGRC and EGREC
                // are the same columns the gas version reads for its EGR和VVT group.
                NMHC催化器监测.FinishTimes = double.TryParse(dtpa.Rows[0]["NMHCC"].ToString(), out value) ? value.ToString() : "0";
                NMHC催化器监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["NMHCEC"].ToString(), out value) ? value.ToString() : "0";
                NMHC催化器监测.IUPRRate = getIUPRRate(double.Parse(NMHC催化器监测.FinishTimesInCondition), OMCEC);
                NOx催化器监测.FinishTimes = double.TryParse(dtpa.Rows[0]["NOXCC"].ToString(), out value) ? value.ToString() : "0";
                NOx催化器监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["NOXCEC"].ToString(), out value) ? value.ToString() : "0";
                NOx催化器监测.IUPRRate = getIUPRRate(double.Parse(NOx催化器监测.FinishTimesInCondition), OMCEC);
                NOx吸附器监测.FinishTimes = double.TryParse(dtpa.Rows[0]["NOXAC"].ToString(), out value) ? value.ToString() : "0";
                NOx吸附器监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["NOXAEC"].ToString(), out value) ? value.ToString() : "0";
                NOx吸附器监测.IUPRRate = getIUPRRate(double.Parse(NOx吸附器监测.FinishTimesInCondition), OMCEC);
                PM捕集器监测.FinishTimes = double.TryParse(dtpa.Rows[0]["PMC"].ToString(), out value) ? value.ToString() : "0";
                PM捕集器监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["PMEC"].ToString(), out value) ? value.ToString() : "0";
                PM捕集器监测.IUPRRate = getIUPRRate(double.Parse(PM捕集器监测.FinishTimesInCondition), OMCEC);
                废气传感器监测.FinishTimes = double.TryParse(dtpa.Rows[0]["WSC"].ToString(), out value) ? value.ToString() : "0";
                废气传感器监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["WSEC"].ToString(), out value) ? value.ToString() : "0";
                废气传感器监测.IUPRRate = getIUPRRate(double.Parse(废气传感器监测.FinishTimesInCondition), OMCEC);
                EGR和VVT监测.FinishTimes = double.TryParse(dtpa.Rows[0]["EGRC"].ToString(), out value) ? value.ToString() : "0";
                EGR和VVT监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["EGREC"].ToString(), out value) ? value.ToString() : "0";
                EGR和VVT监测.IUPRRate = getIUPRRate(double.Parse(EGR和VVT监测.FinishTimesInCondition), OMCEC);
                增压压力监测.FinishTimes = double.TryParse(dtpa.Rows[0]["PPC"].ToString(), out value) ? value.ToString() : "0";
                增压压力监测.FinishTimesInCondition = double.TryParse(dtpa.Rows[0]["PPEC"].ToString(), out value) ? value.ToString() : "0";
                增压压力监测.IUPRRate = getIUPRRate(double.Parse(增压压力监测.FinishTimesInCondition), OMCEC);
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

    /// <summary>
    /// 获取基本信息 包括VIN、OBD类型、里程
    /// </summary>
    /// <returns></returns>
    private bool getECUInf(out string VIN, out string OBDtype, out string ljxslc, out string msg)
    {
        // This sends GetCarInfo and copies VIN, OBDType and ODO from the first data row as text,
        // without checking them. When the request or its code fails, all three stay empty.
        VIN = "";
        msg = "";
        OBDtype = "";
        ljxslc = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetCarInfo";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                VIN = dtpa.Rows[0]["VIN"].ToString();
                OBDtype = dtpa.Rows[0]["OBDType"].ToString();
                ljxslc = dtpa.Rows[0]["ODO"].ToString();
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

    /// <summary>
    /// 获取OBD信息-CVN-CALID
    /// </summary>
    /// <param name="CVN"></param>
    /// <param name="CALID"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    private bool getOBDInf(out string CVN, out string CALID, out string msg)
    {
        CVN = "";
        // The out order is CVN first, then CALID, and waitanser passes 发动机CVN and 发动机CALID in that
        // order. The values are read from the EngineCALID and EngineCVN columns.
        CALID = ""; msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetOBDInfo";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                CALID = dtpa.Rows[0]["EngineCALID"].ToString();
                CVN = dtpa.Rows[0]["EngineCVN"].ToString();
                return true;
            }
            else
            {
                msg = "获取OBD信息失败";
                return false;
            }
        }
        else
        {
            msg = "获取OBD信息失败";
            return false;
        }
    }

    /// <summary>
    /// 获取OBD故障信息
    /// </summary>
    /// <returns></returns>
    private bool getDTCInf(out string count, out string content, out string mileage, out string msg)
    {



        // count and mileage are copied as text. count is then parsed with int.Parse, so
        // non-numeric text throws here instead of returning false.
        count = "";
        content = "";
        mileage = "";
        msg = "";

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetDTCInfo";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                count = dtpa.Rows[0]["Current"].ToString();
                mileage = dtpa.Rows[0]["Mileage"].ToString();
                int num = int.Parse(count);
                // This builds "code:detail" pairs from CurDTC1/CurDetail1 upward, joined by ";"
                // with no trailing separator. Example: count "2" with CurDTC1 "A", CurDetail1 "a",
                // CurDTC2 "B" and CurDetail2 "b" gives "A:a;B:b". Count "0" leaves content empty,
                // which waitanser reads as no fault text.
                for (int i = 0; i < num; i++)
                {
                    content += dtpa.Rows[0]["CurDTC" + (i + 1).ToString()].ToString() + ":" + dtpa.Rows[0]["CurDetail" + (i + 1).ToString()].ToString();
                    if (i < num - 1)
                        content += ";";

                }
                return true;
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
    /// 获取OBD就绪状态
    /// </summary>
    /// <param name="催化器"></param>
    /// <param name="氧传感器"></param>
    /// <param name="氧传感器加热器"></param>
    /// <param name="废气再循环"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    private bool getGasReadyInf(out int 催化器, out int 氧传感器, out int 氧传感器加热器, out int 废气再循环, out string msg)
    {
        // This sends GetSystemCheckState. Each of the four monitors becomes 0 when its column
        // reads exactly "2" and 1 for any other text. getDieselReadyInf uses the same command but
        // reads other columns.
        催化器 = 0;
        氧传感器 = 0;
        氧传感器加热器 = 0;
        废气再循环 = 0;
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetSystemCheckState";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                催化器 = dtpa.Rows[0]["CC"].ToString() == "2" ? 0 : 1;
                氧传感器 = dtpa.Rows[0]["OS"].ToString() == "2" ? 0 : 1;
                氧传感器加热器 = dtpa.Rows[0]["OSH"].ToString() == "2" ? 0 : 1;
                废气再循环 = dtpa.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;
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

    /// <summary>
    /// 获取柴油OBD就绪状态
    /// </summary>
    /// <param name="SCR"></param>
    /// <param name="POC"></param>
    /// <param name="DOC"></param>
    /// <param name="DPF"></param>
    /// <param name="废气再循环"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    private bool getDieselReadyInf(out int SCR, out int POC, out int DOC, out int DPF, out int 废气再循环, out string msg)
    {
        // The same "2" maps to 0 rule applies over the SCR, POC, DOC, DPF and EGR columns. On
        // failure all five stay 0, which in waitanser gives a readiness sum of 0 and a failed
        // verdict.
        SCR = 0;
        POC = 0;
        DOC = 0;
        DPF = 0;
        废气再循环 = 0;
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetSystemCheckState";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {
                dtpa = pszDataSource.Tables["data"];
                SCR = dtpa.Rows[0]["SCR"].ToString() == "2" ? 0 : 1;
                POC = dtpa.Rows[0]["POC"].ToString() == "2" ? 0 : 1;
                DOC = dtpa.Rows[0]["DOC"].ToString() == "2" ? 0 : 1;
                DPF = dtpa.Rows[0]["DPF"].ToString() == "2" ? 0 : 1;
                废气再循环 = dtpa.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;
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


    /// <summary>
    /// 上传所有信息-汽油
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    private bool getGasAllInf(out obd_gas_result result)
    {
        // This sends GetAllData and returns true only for reply code "0". result is returned as a
        // newly constructed obd_gas_result whatever the reply holds, and msg is local, so a caller
        // learns only the bool.
        result = new obd_gas_result();
        string msg = "";

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetAllData";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {

                return true;
            }
            else
                return false;
        }
        else
        {
            msg = "接收数据失败";
            return false;
        }
    }

    /// <summary>
    /// 上传所有信息-柴油
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    private bool getDieselAllInf(out obd_diesel_result result)
    {
        // This is the diesel counterpart of getGasAllInf: the same GetAllData exchange, with
        // result always a newly constructed obd_diesel_result.
        result = new obd_diesel_result();
        string msg = "";

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetAllData";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            if (ret == "0")
            {

                return true;
            }
            else
                return false;
        }
        else
        {
            msg = "接收数据失败";
            return false;
        }
    }
    #endregion

    #region 外部调用


    private bool getGasRealData(out obdGasrealdata gasdata)
    {
        // This is polled by m_tSend_Gas_Elapsed. A reply counts only when its code is "0" and its
        // cmd echoes "GetRTData". The first data row then fills the frame, and any number that
        // does not parse becomes 0.0.
        gasdata = new obdGasrealdata();
        string msg = "";

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetRTData";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        IntPtr req = Marshal.StringToHGlobalAuto(ConvertXmlToString(doc));
        // The unmanaged request buffer is freed in finally as soon as RequestByXMLString returns
        // or throws.
        try { bytafile = TCDLL.RequestByXMLString(req); }
        finally { Marshal.FreeHGlobal(req); }
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        if (s != "")
        {
            DataSet pszDataSource = new DataSet();
            StringReader sr = new StringReader(s);
            XmlTextReader xtr = new XmlTextReader(sr);
            xtr.XmlResolver = null;
            pszDataSource.ReadXml(xtr);
            DataTable dtpa = pszDataSource.Tables["response"];
            string ret = dtpa.Rows[0]["code"].ToString();
            string retCmd = dtpa.Rows[0]["cmd"].ToString();
            if (ret == "0" && retCmd == "GetRTData")
            {

                dtpa = pszDataSource.Tables["data"];
                //数据
                gasdata.framehead = 2;
                gasdata.length = 100;
                double pszDataSou;
                gasdata.jqmjdkd = double.TryParse(dtpa.Rows[0]["SolarTermDoorPosition"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//节气门绝对开度
                gasdata.jsfhz = double.TryParse(dtpa.Rows[0]["CalculationLoad"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//计算负荷值
                // The front oxygen sensor signal and lambda both come from the AirCoefficient
                // column, just as jql and jqyl both come from MAF, so each pair always holds equal
                // values.
                gasdata.qycgqxh = double.TryParse(dtpa.Rows[0]["AirCoefficient"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//前氧传感器信号
                gasdata.lambda = double.TryParse(dtpa.Rows[0]["AirCoefficient"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//空气过量系数lambda
                gasdata.speed = double.TryParse(dtpa.Rows[0]["Velocity"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//车速
                gasdata.rotatespeed = double.TryParse(dtpa.Rows[0]["EngineRev"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//发动机转速               
                gasdata.jql = double.TryParse(dtpa.Rows[0]["MAF"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//进气流量
                gasdata.jqyl = double.TryParse(dtpa.Rows[0]["MAF"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//进气流量 用于耗气量计算
                gasdata.nqywd = double.TryParse(dtpa.Rows[0]["CoolantTemp"].ToString(), out pszDataSou) ? pszDataSou : 0.0;//冷却液温度
                // yw copies the coolant temperature, and cs is fixed at 0 for every frame.
                gasdata.yw = gasdata.nqywd;
                gasdata.cs = 0;
                gasdata.frameend = 3;

                return true;
            }
            else
                return false;
        }
        else
        {
            msg = "接收数据失败";
            return false;
        }
    }

    private bool getDieselRealData(out obdDesrealdata diedata)
    {
        // The exchange is the same as in getGasRealData, but parsing sits inside try/catch. Any
        // exception while reading the reply is logged and returns false, so the diesel loop simply
        // skips that frame.
        diedata = new obdDesrealdata();
        string msg = "";

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "GetRTData";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        IntPtr req = Marshal.StringToHGlobalAuto(ConvertXmlToString(doc));
        try { bytafile = TCDLL.RequestByXMLString(req); }
        finally { Marshal.FreeHGlobal(req); }
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果
        if (s != "")
        {
            try
            {
                DataSet pszDataSource = new DataSet();
                StringReader sr = new StringReader(s);
                XmlTextReader xtr = new XmlTextReader(sr);
                xtr.XmlResolver = null;
                pszDataSource.ReadXml(xtr);
                DataTable dtpa = pszDataSource.Tables["response"];
                string ret = dtpa.Rows[0]["code"].ToString();
                string retCmd = dtpa.Rows[0]["cmd"].ToString();
                if (ret == "0" && retCmd == "GetRTData")
                {

                    dtpa = pszDataSource.Tables["data"];
                    //数据
                    diedata.framehead = 1;
                    diedata.length = 140;
                    double value;

                    diedata.ymkd = double.TryParse(dtpa.Rows[0]["ThrottlePosition"].ToString(), out value) ? value : 0.0;//油门开度

                    diedata.speed = double.TryParse(dtpa.Rows[0]["Velocity"].ToString(), out value) ? value : 0.0;//车速
                    diedata.power = double.TryParse(dtpa.Rows[0]["EngineOutputPower"].ToString(), out value) ? value : 0.0;//发动机输出功率
                    diedata.rotatespeed = double.TryParse(dtpa.Rows[0]["EngineRev"].ToString(), out value) ? value : 0.0;//发动机转速
                    // MAF is optional in the diesel reply, and a missing column gives 0.0. Every
                    // other column is indexed directly, so a missing one throws into the catch
                    // below.
                    if (dtpa.Columns.Contains("MAF"))
                        diedata.jql = double.TryParse(dtpa.Rows[0]["MAF"].ToString(), out value) ? value : 0.0;//进气量
                    else
                        diedata.jql = 0.0;//进气量
                    diedata.zyyl = double.TryParse(dtpa.Rows[0]["ChargeAirPressure"].ToString(), out value) ? value : 0.0;//增压压力
                    diedata.hyl = double.TryParse(dtpa.Rows[0]["FuelConsumption"].ToString(), out value) ? value : 0.0;//耗油量

                    diedata.nond = double.TryParse(dtpa.Rows[0]["NOXConcentration"].ToString(), out value) ? value : 0.0;//NOX浓度
                    diedata.nspsl = double.TryParse(dtpa.Rows[0]["UreaInjectionVolume"].ToString(), out value) ? value : 0.0;//尿素喷射量
                    diedata.wd = double.TryParse(dtpa.Rows[0]["EGT"].ToString(), out value) ? value : 0.0;//温度
                    diedata.klbjqyc = double.TryParse(dtpa.Rows[0]["DPFDifferentialPressure"].ToString(), out value) ? value : 0.0;//颗粒捕集器压差
                    diedata.EGRkd = double.TryParse(dtpa.Rows[0]["EGRPosition"].ToString(), out value) ? value : 0.0;//EGR开度
                    diedata.rypsyl = double.TryParse(dtpa.Rows[0]["FuelDeliveryPressure"].ToString(), out value) ? value : 0.0;//燃油喷射压力

                    diedata.nqywd = double.TryParse(dtpa.Rows[0]["CoolantTemp"].ToString(), out value) ? value : 0.0;//冷却液温度
                    diedata.yw = diedata.nqywd;
                    diedata.cs = 0;
                    diedata.frameend = 3;
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                msg = "接收解析异常：" + ex.Message;
                LogWrite.WriteError(msg);
                return false;
            }
        }
        else
        {
            msg = "接收数据失败";
            return false;
        }
    }


    private void m_tSend_Gas_Elapsed()
    {
        while (isReading)
        {
            // Each pass lights the data LED and polls once. On success it starts a new thread that
            // runs SendMessage with the frame's bytes, and raises OnUploadGasRT with the current
            // index (then incremented) and vin. The LED stays on for 200 ms and off for 300 ms, so
            // a pass takes about 500 ms plus the device call. isReading is checked only at the top
            // of each pass.
            if (myLED_OBD_data != null)
                myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = true;
                }));
            obdGasrealdata gasdata;
            if (getGasRealData(out gasdata))
            {
                // Each frame gets its own thread, so the call to SendMessage does not delay the
                // next poll.
                Thread thread = new Thread(new ParameterizedThreadStart(this.SendMessage));
                thread.Start(Struct_Transform.StructToBytes(gasdata));
                OnUploadGasRT((index++).ToString(), vin, gasdata);
            }

            Thread.Sleep(200);
            if (myLED_OBD_data != null)
                myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = false;
                }));
            Thread.Sleep(300);


        }
    }

    private void m_tSend_Diesel_Elapsed()
    {
        // This follows the same cadence with getDieselRealData and OnUploadDiesRT. Both loops
        // share index, which startTest resets to 1, so uploads are numbered 1, 2, 3 and so on.
        while (isReading)
        {
            if (myLED_OBD_data != null)
                myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = true;
                }));
            
            obdDesrealdata desdata;
            if (getDieselRealData(out desdata))
            {
                Thread thread = new Thread(new ParameterizedThreadStart(this.SendMessage));
                thread.Start(Struct_Transform.StructToBytes(desdata));
                OnUploadDiesRT((index++).ToString(), vin, desdata);
            }

            Thread.Sleep(200);
            if (myLED_OBD_data != null)
                myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = false;
                }));
            Thread.Sleep(300);


        }
    }

    /// <summary>
    /// 启动服务
    /// </summary>
    /// <param name="msg">提示消息</param>
    /// <returns></returns>
    public override bool startService(out string msg)
    {
        // Starting the service only runs init_equipment; the device port is opened later, by
        // startTest.
        LogWrite.WriteInfo("接口[开启服务]");
        if (this.init_equipment(out msg))
        {

            return true;

        }
        else
            return false;
    }

    /// <summary>
    /// 停止服务
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool stopService(out string msg)
    {
        // Only the wait thread th_wait is aborted here; the real-time loop on m_tSend is left to
        // endGetData. If Abort throws, the method returns false with the exception message.
        LogWrite.WriteInfo("接口[结束服务]");
        msg = "";
        try
        {
            if (th_wait != null)
                th_wait.Abort();

            return true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// 赋值全局变量并开始检测
    /// </summary>
    /// <param name="item"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool startTest(OBD_parent.ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "")
    {
        // The vin and index set here feed the real-time upload events, while itemNow and
        // rllx_intest decide what waitanser does. rllx "柴油" selects the diesel path, and any other
        // text the gas path.
        this.vin = vin;
        this.index = 1;
        itemNow = item;
        LogWrite.WriteInfo("接口[开始检测]");

        if (rllx == "柴油")
            rllx_intest = 1;
        else
            rllx_intest = 0;
        msg = "";
        string code = "";
        try
        {
            // A real-time loop left from a previous run is aborted first. Any exception from the
            // abort is swallowed so the test can still start.
            if (m_tSend != null)
            {
                m_tSend.Abort();
            }
        }
        catch
        {

        }

        // CommInit opens the device on comid, and 0 means success. Success sets initequipsuccess,
        // which startGetGasData and startGetDieselData require. Any other value is logged, the LED
        // goes off, and startTest returns false with msg still empty. After this, getVCIState must
        // report code "0", or startTest returns false with that method's message.
        int comzt = TCDLL.CommInit((Byte)comid);
        if (comzt == 0)
        {
            if (myLED_OBD_connected != null)
                myLED_OBD_connected.Invoke(new Action(() => {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = true;
                }));
            LogWrite.WriteInfo("初始化连接成功");
            initequipsuccess = true;
        }
        else
        {
            LogWrite.WriteError("初始化连接失败,comzt=" + comzt.ToString());
            if (myLED_OBD_connected != null)
                myLED_OBD_connected.Invoke(new Action(() => {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = false;
                }));
            initequipsuccess = false;

            return false;
        }

        //检查设备是否可以通信
        if (!getVCIState(out code, out msg))
            return false;

        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //cmd
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "StartTest";

        //data
        XmlElement bookdata = doc.CreateElement("data");
        XmlElement bookhp = doc.CreateElement("PlateNumber");
        XmlElement bookvin = doc.CreateElement("VIN");
        XmlElement bookppxh = doc.CreateElement("Model");
        XmlElement bookrllx = doc.CreateElement("FuelType");
        XmlElement bookprotocol = doc.CreateElement("Protocol");
        XmlElement bookcolor = doc.CreateElement("Colour");
        XmlElement bookcartype = doc.CreateElement("VehicleType");
        bookhp.InnerText = hp;
        bookvin.InnerText = vin;
        bookppxh.InnerText = ppxh;
        // The data element carries FuelType, "1" for 柴油 and "0" otherwise, together with Protocol
        // "0".
        bookrllx.InnerText = rllx == "柴油" ? "1" : "0";
        bookprotocol.InnerText = "0";
        bookcolor.InnerText = "";
        bookcartype.InnerText = "";
        bookdata.AppendChild(bookrllx);
        bookdata.AppendChild(bookprotocol);

        rootNode1.AppendChild(bookISBN);
        rootNode1.AppendChild(bookdata);
        string xmlcmd =
        ConvertXmlToString(doc);

        // The flags are reset before the thread starts, so getTestState reports busy at once and a
        // result from an earlier test is not handed out. A previous wait thread is aborted before
        // th_wait is replaced.
        isReceivedResult = false;
        isWaiting = true;
        wait_process = 1;
        try
        {
            if (th_wait != null)
                th_wait.Abort();
        }
        catch { }

        th_wait = new Thread(waitanser);
        th_wait.Start(xmlcmd);
        // This returns at once. The outcome arrives later through getTestState and the result
        // getters, once waitanser finishes.
        return true;
    }

    /// <summary>
    /// 停止检测
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool endTest(out string msg)
    {
        LogWrite.WriteInfo("接口[结束检测]");
        msg = "";
        XmlDocument doc = new XmlDocument();
        //创建request节点。   
        XmlElement rootNode = doc.CreateElement("", "request", "");
        doc.AppendChild(rootNode);

        XmlNode rootNode1 = doc.SelectSingleNode("request");
        //创建cmd子节点，并赋值。   
        XmlElement bookISBN = doc.CreateElement("cmd");
        bookISBN.InnerText = "StopTest";
        rootNode1.AppendChild(bookISBN);

        IntPtr bytafile;
        // StopTest is sent synchronously, on the caller's thread.
        bytafile = TCDLL.RequestByXMLString(Marshal.StringToHGlobalAuto(ConvertXmlToString(doc)));
        string s = Marshal.PtrToStringAuto(bytafile);
        s = ConverReceiveString(s); //解析返回结果 
        // A non-empty reply sets recievefailmsg to "检测被中止", which the result getters then report.
        // The flags below are cleared whatever the reply was, so getTestState reports done and no
        // result is available.
        if (s != "")
            recievefailmsg = "检测被中止";
        isReceivedResult = false;
        isWaiting = false;
        wait_process = 0;
        try
        {
            if (th_wait != null)
                th_wait.Abort();
            return true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            LogWrite.WriteError("结束等待时发生异常：" + ex.Message);
            return false;

        }
    }

     

    /// <summary>
    /// 开始获取实时数据
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool startGetGasData(out string msg)
    {
        LogWrite.WriteInfo("接口[开始获取汽油数据]");
        msg = "";
        // Data polling is refused until CommInit in startTest has succeeded. isReading is set
        // before any old loop is aborted and the new one started, so the new loop's first check
        // passes.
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

                m_tSend = new Thread(m_tSend_Gas_Elapsed);
                m_tSend.Start();
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 开始获取实时数据
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool startGetDieselData(out string msg)
    {
        LogWrite.WriteInfo("接口[开始获取柴油数据]");
        msg = "";
        // The gas and diesel loops share m_tSend, so starting one aborts and replaces the other.
        // Both loops read the same isReading flag.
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
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 结束获取实时数据
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public override bool endGetData(out string msg)
    {
        LogWrite.WriteInfo("接口[停止获取实时数据]");
        msg = "";
        // Clearing isReading lets the loop leave at its next top-of-loop check. The 1000 ms wait
        // is longer than the 500 ms of sleeps in one pass, and Abort then ends the thread if it is
        // still running.
        isReading = false;
        Thread.Sleep(1000);

        try
        {
            if(m_tSend!=null)
            m_tSend.Abort();
            return true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            return false;
        }
    }
     

    /// <summary>
    /// 获取检测状态
    /// </summary>
    /// <returns></returns>
    public override bool getTestState()
    {
        LogWrite.WriteInfo("接口[获取OBD检测状态]");
        // A return of true only means nothing is pending. It is also true before any test has
        // started and after a failed or stopped test, so callers must check what the result getter
        // returns.
        if (isWaiting)
            return false;
        else
            return true;
    }

    /// <summary>
    /// 查询设备状态
    /// </summary>
    /// <returns></returns>
    public override bool getVCIState()
    {
        // This returns the flag that waitanser last set from a StartTest reply code; it does not
        // contact the device.
        if (VCIisConnected)
            return true;
        else
            return false;
    }


    /// <summary>
    /// 获取结果 汽油
    /// </summary>
    /// <returns></returns>
    public override bool getGasTestResult(out  obd_gas_result result, out string msg)
    {
        LogWrite.WriteInfo("接口[获取汽油检测结果]");

        // result starts as a new obd_gas_result and is replaced by gas_result only when
        // isReceivedResult is set. Otherwise msg carries recievefailmsg, for example "连接ECU通讯不成功"
        // after a non-zero StartTest code. The flag is shared with the diesel getter, so after a
        // diesel test this returns whatever gas_result last held.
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
    /// 获取结果 柴油 
    /// </summary>
    /// <returns></returns>
    public override bool getDieselTestResult(out  obd_diesel_result result, out string msg)
    {
        LogWrite.WriteInfo("接口[获取柴油检测结果]");

        // This mirrors getGasTestResult: diesel_result is returned only while isReceivedResult is
        // set, and otherwise msg carries recievefailmsg.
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


    #endregion

}
}
