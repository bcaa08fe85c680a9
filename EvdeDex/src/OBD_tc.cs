/*
 * Drives an OBD test device over a single TCP connection using a request and reply exchange. Each
 * request is a small XML document wrapped in a length-prefixed frame, and each reply is unwrapped
 * and read through a DataSet. startService opens the connection, and startTest checks the device
 * state, sends StartTest and hands the reply to a background thread (waitanser), which runs a
 * fixed series of queries and stores a gasoline or diesel result that callers poll with
 * getTestState and collect with getGasTestResult or getDieselTestResult. startGetGasData and
 * startGetDieselData start a thread that polls real-time data until endGetData clears isReading.
 * Caller and worker threads share state through plain fields such as isWaiting, isReceivedResult
 * and isReading.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using System.Data;
using System.Threading;
namespace EvdeDex
{
    /// <summary>
    /// OBD设备
    /// </summary>
    public class OBD_tc : OBD_parent
    {
        /// <summary>
        /// Built again from HostIP and HostPort on every connect or reconnect. Changing those
        /// fields, for example through initSocket, only takes effect the next time a connection is
        /// made.
        /// </summary>
        private IPEndPoint point;
        /// <summary>
        /// Static, so every OBD_tc instance shares this one connection. init_equipment and
        /// reconnect replace it, SendData always writes to it, and the query methods pass it to
        /// RecvData, so one instance reconnecting also changes the socket the others use.
        /// </summary>
        static Socket socket;
        Socket acceptedSocket;
        string ReceivedFile;
        /// <summary>
        /// Filled by waitanser when a gasoline test finishes and handed out by getGasTestResult. It
        /// keeps the last stored value until the next successful gasoline test overwrites it.
        /// </summary>
        obd_gas_result gas_result;
        /// <summary>
        /// Diesel counterpart of gas_result: written by waitanser when rllx_intest is not 0 and
        /// returned by getDieselTestResult.
        /// </summary>
        obd_diesel_result diesel_result;
        /// <summary>
        /// 设置发送超时10毫秒,超过指定时间还未发送完成就放弃发送
        /// </summary>
        static int sendOutTime = 10;
        /// <summary>
        /// 设置接收超时 250毫秒,超过指定时间还未收取到数据就放弃接收
        /// </summary>
        static int receiveOutTime = 250;
        /// <summary>
        /// Read from the configuration when the object is built, falling back to the loopback
        /// address. IPAddress.Parse throws a FormatException if the configured text is not an
        /// address, and that makes construction fail. The (ip, port) constructor and initSocket
        /// overwrite it.
        /// </summary>
        IPAddress HostIP = IPAddress.Parse(readConfig("OBD设置", "OBD服务器地址", "127.0.0.1"));
        /// <summary>
        /// Port used unless the (ip, port) constructor or initSocket supplies another one.
        /// </summary>
        int HostPort = 5464;
        Boolean flag = true;  //用于运行循环
        string receivedString = "";
        bool receivedFlag = false;

        Thread thread = null;
        bool receivedflag = false;
        /// <summary>
        /// 等待数据线程
        /// </summary>
        public Thread th_wait = null;
        /// <summary>
        /// 是否在等待返回数据
        /// </summary>
        bool isWaiting = false;
        /// <summary>
        /// 是否接收到数据
        /// </summary>
        bool isReceivedResult = false;
        /// <summary>
        /// Failure text that getGasTestResult and getDieselTestResult return when no result is
        /// ready. waitanser also passes it as the out message to each query helper, so each helper
        /// clears it and may rewrite it. The failure branches then set their own text last.
        /// </summary>
        string recievefailmsg = "";
        /// <summary>
        /// 是否正在实时读取数据
        /// </summary>
        bool isReading = false;
        /// <summary>
        /// Real-time polling thread started by startGetGasData or startGetDieselData. A new start
        /// aborts the old one first, and startTest and endGetData also abort it.
        /// </summary>
        Thread m_tSend = null;
  
        /// <summary>
        /// Both strings are parsed before initServer runs, so a malformed address or a non-numeric
        /// port throws and initServer is never reached. No connection is opened here; that happens
        /// in startService through init_equipment.
        /// </summary>
        public OBD_tc(string ip, string port)
        {
            this.HostIP = IPAddress.Parse(ip);
            this.HostPort = int.Parse(port);

            initServer();
        }

        /// <summary>
        /// Keeps the configured HostIP and the default HostPort, then runs the same initServer step
        /// as the other constructor.
        /// </summary>
        public OBD_tc() {
            initServer();
        }
        /// <summary>
        /// 初始化socket
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void initSocket(string ip, string port)
        {
            // Only stores the new endpoint and does not touch the current socket. The new address
            // is used at the next init_equipment, or at the next reconnect, which SendData
            // triggers only when the socket is missing or no longer connected.
            this.HostIP = IPAddress.Parse(ip);
            this.HostPort = int.Parse(port);
        }
        /// <summary>
        /// 初始化连接
        /// </summary>
        /// <returns></returns>
        public bool init_equipment(out string msg)
        {
            msg = "";
            try
            {
                // Each call builds a new socket and replaces the static one without closing the
                // previous socket. Connect blocks until the device accepts the connection or the
                // connect attempt fails.
                point = new IPEndPoint(HostIP, HostPort);

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(point);
                // The connected LED is switched through its Invoke method. The null check is
                // repeated inside the delegate because the delegate runs through Invoke rather
                // than inline.
                if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() => { if (myLED_OBD_connected != null) myLED_OBD_connected.IsLightLed = true; }));
                LogWrite.WriteInfo("初始化连接成功");
                return true;

            }
            catch (Exception ex)
            {
                // Any failure, such as a refused connection or an unreachable host, ends up here.
                // The exception text goes to the caller through msg and the LED is switched off.
                msg = ex.Message;
                LogWrite.WriteError("初始化连接失败");
                if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() => { if (myLED_OBD_connected != null) myLED_OBD_connected.IsLightLed = false; }));
                return false;
            }
        }
        /// <summary>
        /// 重连一次，如果不成功退出返回false，如果成功返回true
        /// </summary>
        /// <returns></returns>
        bool reconnect()
        {
            try
            {
                // The old socket is closed before a new one is built, so a failed reconnect leaves
                // the static field holding a closed socket. The next SendData sees Connected as
                // false and tries again.
                if (socket != null) socket.Close();
                point = new IPEndPoint(HostIP, HostPort);

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(point);
                if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() => { if (myLED_OBD_connected != null) myLED_OBD_connected.IsLightLed = true; }));
                LogWrite.WriteInfo("重新连接成功");
                return true;

            }
            catch (Exception ex)
            {
                LogWrite.WriteError("重新连接失败");
                if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() => { if (myLED_OBD_connected != null) myLED_OBD_connected.IsLightLed = false; }));
                return false;
            }
        }
        /// <summary>
        /// 发送数据给指定的客户端
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public Boolean SendData(Byte[] buffer,out string msg)
        {
            msg = "";
            // A missing or disconnected socket gets exactly one reconnect attempt. If that fails,
            // the call returns false with "OBD未连接" and nothing is sent.
            if (socket == null || socket.Connected == false)
            {
                LogWrite.WriteError("参数socket为null，或者未连接到远程计算机");
                if (!reconnect())
                {
                    msg = "OBD未连接";
                    return false;
                }
            }
            // This check comes after the connection check, so an empty or null buffer can still
            // trigger a reconnect before it is rejected.
            if (buffer == null || buffer.Length == 0)
            {
                LogWrite.WriteError("发送数据失败，参数buffer为null ,或者长度为 0");
                msg = "发送数据失败，参数buffer为null ,或者长度为 0";
                return false;
            }

            int flag = 0;

            try
            {
                // dataLength counts the bytes still unsent and bytesSendOffset marks where they
                // start. Each Send asks for all remaining bytes from that offset.
                int dataLength = buffer.Length;//数据总长度
                int bytesSent = 0;//实际发送成功的字节数量
                int bytesSendOffset = 0;//发送偏移量

                while (true)
                {
                    //每次执行发送动作如果超过发送超时值（10000微秒=10毫秒）
                    //那么当前的返回值为0
                    //如果未超时返回值 > 0
                    if (socket.Poll((sendOutTime * 1000), System.Net.Sockets.SelectMode.SelectWrite))
                    {
                        //发送数据
                        bytesSent = socket.Send(buffer, bytesSendOffset, dataLength, SocketFlags.None);
                        // Example: for a 300-byte frame, if the first Send writes 200 bytes,
                        // dataLength becomes 100 and the offset becomes 200. The next pass then
                        // sends bytes 200 to 299.
                        dataLength = dataLength - bytesSent;//计算剩余长度
                        bytesSendOffset = bytesSendOffset + bytesSent;//计算下次发送偏移量

                        //说明已经全部发送完成
                        if (dataLength == 0)
                        {
                            flag = 0;
                            msg = "发送成功";
                            return true;
                        }
                        else if (bytesSent > 0)//也有可能部分发送成功
                            continue;

                        //跳出循环，既不全部发送完成也有发送失败了，发送错误
                        flag = -2;
                        // Reached when a Send returns 0 bytes while data is still pending, so no
                        // progress was made and the call gives up rather than looping forever.
                        msg = "发送数据发生错误";
                        return false;

                    }
                    else//发送动作超时
                    {
                        // Poll waits sendOutTime × 1000 microseconds, which is 10 ms. If the
                        // socket is still not writable after that, the whole send is abandoned,
                        // even if earlier passes already wrote part of the frame.
                        flag = -1;
                        msg = "发送数据超时";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Socket errors during Poll or Send, and the ObjectDisposedException from a closed
                // socket, come here. They are reported as false with the exception text in msg.
                LogWrite.WriteError("发送数据过程发生异常：" + ex.Message);
                msg = "发送数据过程发生异常：" + ex.Message;
                return false;
            }
        }

        public Boolean SendData(Socket socket, string buffer, out string msg)
        {
            // The string is encoded with Encoding.Default, the process's default encoding, which
            // can differ from the UTF-8 that ConvertXmlToString uses for framed requests.
            return SendData(System.Text.Encoding.Default.GetBytes(buffer),out msg);
        }

        /// <summary>
        /// 循环接收数据
        /// </summary>
        /// <param name="socket"></param>
        /// <returns></returns>
        public int RecvData(Socket socket, out string receivedMessage)
        {
            // A single reply can use at most 10240 bytes. Once that space is used up, dataLength
            // reaches 0 and the loop stops unless the text already ends in "#".
            Byte[] buffer = new Byte[10240];
            receivedMessage = "";
            // Unlike SendData, no reconnect is tried here. A missing or disconnected socket simply
            // returns 0, which every caller treats as a failed receive.
            if (socket == null || socket.Connected == false)
            {
                LogWrite.WriteError("socket为null，或者未连接到远程计算机");
                return 0;
            }

            buffer.Initialize();//清空数据，重新装载
            int dataLength = buffer.Length;//获取长度
            int bytesLength = 0;//实际读取的长度
            int bytesReceivedOffset = 0;//接收偏移量
            // Return codes: 1 means a complete frame ending in "#" was read, 0 means not
            // connected, a closed connection or a frame without "#" once the buffer is full, -1
            // means the wait ran out, and -3 means a SocketException. Callers only test for a
            // value above 0.
            int flag = 0;//接收结果0为失败，1为成功
            // Counts empty polls. Each one costs up to 250 ms in Poll plus 100 ms of sleep, so 250
            // empty polls add up to roughly 87 seconds before the call returns -1.
            int count = 0;//数越秒的次数
            try
            {

                while (true)
                {
                    //如果超时返回false，不超时返回true
                    if (socket.Poll((receiveOutTime * 1000), System.Net.Sockets.SelectMode.SelectRead))
                    {
                        // Each read appends at bytesReceivedOffset and is limited to the space
                        // still free, so data from several reads builds up into one frame.
                        bytesLength = socket.Receive(buffer, bytesReceivedOffset, dataLength, SocketFlags.None);
                        
                        dataLength = dataLength - bytesLength;//计算剩余长度
                        bytesReceivedOffset = bytesReceivedOffset + bytesLength;//计算下次发送偏移量

                        // The whole prefix received so far is decoded again after every read. That
                        // way the "#" test sees a frame that arrived in pieces as a single string.
                        string str_receive = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesReceivedOffset);
                        LogWrite.WriteInfo("接收到数据："+str_receive);
                        // The call returns 1 once the text so far ends in "#". Otherwise it reads
                        // again while the last read got data and buffer room remains. A closed
                        // connection returns 0: Poll reports readable and Receive returns 0 bytes.
                        if (str_receive.Trim().EndsWith("#"))
                        {
                            LogWrite.WriteInfo("内容正确");
                            // Drops the first 11 characters and the last character. This expects
                            // the same layout ConvertXmlToString produces: a five-letter tag, a
                            // six-digit length, the XML and the closing "#". Trailing whitespace
                            // after "#" would make the last character removed something other than
                            // the "#".
                            receivedMessage = str_receive.Substring(11, str_receive.Length - 12);
                            flag = 1;
                            break;
                        }
                        if (bytesLength > 0 && dataLength > 0)
                            continue;
                        LogWrite.WriteInfo("内容错误");
                        flag = 0;

                        break;
                    }
                    else
                    {
                        Thread.Sleep(100);
                        // receiveOutTime is used both as the Poll wait in milliseconds and as the
                        // limit on empty polls, so changing it changes both the wait per poll and
                        // the number of polls.
                        if (++count >= receiveOutTime)
                        {
                            LogWrite.WriteInfo("接收数据超时");
                            flag = -1;
                            break;
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // A SocketException is turned into -3. Any other exception, such as one thrown by
                // Substring on a reply shorter than 12 characters, is not caught here and reaches
                // the caller.
                flag = -3;
            }

            return flag;
        }

      
        /// <summary>
        /// 将XML文件转换成字节流
        /// </summary>
        /// <param name="xmlDoc">XML文档实例</param>
        /// <returns></returns>
        static byte[] ConvertXmlToString(XmlDocument xmlDoc)
        {
            // Serializes the document into memory, rewinds the stream, reads it back as text, and
            // then turns that text into a framed UTF-8 byte array.
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
           
            // Indented output is flattened onto one line by removing CRLF pairs. The indentation
            // spaces stay between the elements.
            string newXmlString = xmlString.Replace("\r\n","");
            // Only has an effect if the saved text contains an XML declaration with version 1.0.
            // In that case an encoding attribute for UTF-8 is added to it.
            newXmlString = newXmlString.Replace("xml version=\"1.0\"","xml version=\"1.0\" encoding=\"UTF-8\"");

            byte[] temp = System.Text.Encoding.UTF8.GetBytes(newXmlString);
            // The length counts the UTF-8 bytes of the XML plus 11 header characters and the
            // 1-character "#". Because those are ASCII, it equals the byte size of the whole
            // frame. Example: 88 bytes of XML give 100, written as "000100".
            int length = temp.Length + 12;
            // The frame is the five-letter tag, the length padded to six digits, the XML, and a
            // closing "#". A length above 999999 would print seven digits and move the XML one
            // character later.
            newXmlString = "ZDEPS" + length.ToString("000000") + newXmlString + "#";

            // The full outgoing frame is written to the info log before it is encoded.
            LogWrite.WriteInfo("SEND:\r\n"+newXmlString);
            byte[] temp2 = System.Text.Encoding.UTF8.GetBytes(newXmlString);
            return temp2;
        }

        /// <summary>
        /// 获取VCIState
        /// </summary>
        /// <param name="state"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public Boolean getVCIState(out string code,out string msg)
        {
            // code starts as "0", so when the send itself fails the method returns false while
            // code still reads "0". Callers should rely on the return value, not on code alone.
            code = "0";
            msg = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetVCIState";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out msg))
            {
                //睡眠100毫秒
                Thread.Sleep(100);

                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                // The 100 ms pause before this call gives the device time to answer. RecvData then
                // waits on its own timeout, so the pause is not the only time allowed for a reply.
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    // With XmlResolver set to null, ReadXml does not fetch any external DTD or
                    // entity named in the reply.
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    code = table1.Rows[0]["code"].ToString();
                    msg = table1.Rows[0]["msg"].ToString();
                    // A device code other than "0" counts as a failure even though the exchange
                    // itself worked. The device's own message is returned in msg in both cases.
                    if (code != "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    msg = "接收数据失败";
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 等待接收结果
        /// </summary>
        void waitanser()
        {
            // Runs on th_wait after startTest has sent StartTest. It waits for that reply and, if
            // the device confirms, runs the query sequence for the current fuel type. Its outcome
            // is handed back only through gas_result or diesel_result, isReceivedResult,
            // isWaiting, VCIisConnected and recievefailmsg.
            try
            {
            // Every path through the loop body ends in a break or leaves through an exception, so
            // exactly one reply is handled per start.
            while (true)
            {
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    // The raw reply, with the frame header and terminator already removed, is kept
                    // in ReceivedFile.
                    this.ReceivedFile = receivedString;
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();
                    string cmd = table1.Rows[0]["cmd"].ToString();

                    // The reply must be a success code and must echo StartTest. Anything else,
                    // including a successful reply to another command, is treated as a failed ECU
                    // connection.
                    if (code == "0" && cmd == "StartTest")
                    {
                        // VCIisConnected is set as soon as the device confirms StartTest, before
                        // any of the data queries run, so getVCIState reports true even if those
                        // later queries fail.
                        this.VCIisConnected = true;
                        // Only the two OBD test items run the query sequence. Any other item
                        // confirmed by the device skips to the branch that marks no result
                        // received.
                        if (this.itemNow == ENUM_STARTTEST_ITEM.STARTTEST_CAROBD
                           ||this.itemNow==ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST )
                        {
                            // rllx_intest was set by startTest: 0 for any fuel other than "柴油",
                            // and 1 for "柴油".
                            if (rllx_intest == 0)//汽油
                            {

                                Boolean jieguo = true;
                                // Each query below fills part of the result and only logs a
                                // failure before moving on. A failed query leaves the default or
                                // placeholder values its method set, so a partly failed test still
                                // produces a result.
                                obd_gas_result result_gas = default(obd_gas_result);
                                //读取ECU信息
                                if (!getECUInf(out result_gas.VIN, out result_gas.OBD要求, out result_gas.ODO, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                                }

                                //读取CALID和CVN
                                if (!getOBDInf(out result_gas.发动机CVN, out result_gas.发动机CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                }

                                //读取故障码
                                if (!getDTCInf(out result_gas.OBD故障代码个数, out result_gas.OBD故障代码, out result_gas.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }

                                // The new-car test item skips the device readiness query and
                                // counts all four readiness monitors as 1.
                                if (this.itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    //读取就绪状态
                                    if (!getGasReadyInf(out result_gas.催化器, out result_gas.氧传感器,
                                        out result_gas.氧传感器加热器, out result_gas.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    result_gas.催化器 = 1;
                                    result_gas.氧传感器 = 1;
                                    result_gas.氧传感器加热器 = 1;
                                    result_gas.废气再循环 = 1;
                                }

                                //读取IUPR
                                if (!getGasIUPR(out result_gas.催化器组1, out result_gas.催化器组2, out result_gas.氧传感器组1,
                                    out result_gas.氧传感器组2,  out result_gas.EVAP,out result_gas.EGR和VVT, out result_gas.GPF组1, out result_gas.GPF组2,
                                    out result_gas.二次空气喷射系统,out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }

                                //读取故障灯状态
                                if (!getLampStateInf(out result_gas.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }

                                // getLampStateInf gives 1 when the device reports LampState "0".
                                // It gives 0 when that request fails, since its out value
                                // starts at 0. With 1 the fault code text is blanked and the count
                                // set to "0". With 0 and no fault code text, the value is forced
                                // to 1, so a 0 fails the test only when fault codes were read.
                                if (result_gas.OBD故障指示器点亮 == 1)
                                {
                                    result_gas.OBD故障代码 = "";
                                    result_gas.OBD故障代码个数 = "0";
                                }
                                else
                                {
                                    if (result_gas.OBD故障代码 == "")
                                    {
                                        result_gas.OBD故障指示器点亮 = 1;
                                    }
                                }

                                // The aftertreatment unit and other control unit CALID/CVN fields
                                // are always left empty; only the engine CALID and CVN come from
                                // the device.
                                result_gas.后处理控制单元CALID = "";
                                result_gas.后处理控制单元CVN = "";
                                result_gas.其他控件单元CALID = "";
                                result_gas.其他控件单元CVN = "";

                                // These fields are set to fixed values whatever the device
                                // replied.
                                result_gas.OBD故障指示器 = 1;
                                result_gas.OBD通讯情况 =1;
                                result_gas.OBD通讯失败原因 = 0;
                                // Set to 1 only when all four readiness flags are 1. Example:
                                // flags 1, 1, 0, 1 add up to 3, which is below 4, so the value is
                                // 0.
                                result_gas.就绪状态未完成项目 = (result_gas.催化器 + result_gas.氧传感器 + result_gas.氧传感器加热器 + result_gas.废气再循环) < 4 ? 0 : 1;
                                //判定检测是否通过  
                                if (result_gas.催化器 + result_gas.氧传感器 + result_gas.氧传感器加热器 + result_gas.废气再循环 < 2) jieguo = false;
                                // The test passes only if at least two readiness flags are 1 and
                                // the lamp value, after the adjustment above, is not 0. Example:
                                // flags summing to 1 fail, and flags summing to 2 with a lamp
                                // value of 1 pass.
                                if (result_gas.OBD故障指示器点亮 == 0) jieguo = false; 

                                result_gas.OBD检测结果 = jieguo ? 1 : 0; 
                                // The result is stored before isReceivedResult is set, and
                                // isWaiting is cleared last. A caller that waits for getTestState
                                // to report done and then reads the result therefore sees the
                                // stored struct.
                                this.gas_result = result_gas;  
                                this.isReceivedResult = true;
                                this.isWaiting = false;

                            }
                            else //柴油
                            {
                                // Diesel path. It follows the gasoline order of calls but uses
                                // five readiness monitors and the diesel IUPR set.
                                Boolean jieguo = true;
                                obd_diesel_result result_diesel = default(obd_diesel_result);
                                //读取ECU信息
                                if (!getECUInf(out result_diesel.VIN, out result_diesel.OBD要求, out result_diesel.ODO, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                                }

                                //读取CALID和CVN
                                if (!getOBDInf(out result_diesel.发动机CVN, out result_diesel.发动机CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                }

                                //读取故障码
                                if (!getDTCInf(out result_diesel.OBD故障代码个数, out result_diesel.OBD故障代码, out result_diesel.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }

                                // For the new-car test item, the diesel readiness query is skipped
                                // and all five monitors count as 1.
                                if (this.itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    //读取就绪状态
                                    if (!getDieselReadyInf(out result_diesel.SCR, out result_diesel.POC,
                                        out result_diesel.DOC, out result_diesel.DPF, out result_diesel.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    result_diesel.SCR = 1;
                                    result_diesel.POC = 1;
                                    result_diesel.DOC = 1;
                                    result_diesel.DPF = 1;
                                    result_diesel.废气再循环 = 1;
                                }

                                //读取IUPR
                                if (!getDieselIUPR(out result_diesel.NMHC催化器监测, out result_diesel.NOx催化器监测, out result_diesel.NOx吸附器监测,
                                    out result_diesel.PM捕集器监测, out result_diesel.废气传感器监测, out result_diesel.EGR和VVT监测, out result_diesel.增压压力监测, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }

                                //读取故障灯状态
                                if (!getLampStateInf(out result_diesel.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }

                                if (result_diesel.OBD故障指示器点亮 == 1)
                                {
                                    result_diesel.OBD故障代码 = "";
                                    result_diesel.OBD故障代码个数 = "0";
                                }
                                else
                                {
                                    if (result_diesel.OBD故障代码 == "")
                                    {
                                        result_diesel.OBD故障指示器点亮 = 1;
                                    }
                                }

                                result_diesel.后处理控制单元CALID = "";
                                result_diesel.后处理控制单元CVN = "";
                                result_diesel.其他控件单元CALID = "";
                                result_diesel.其他控件单元CVN = "";

                                result_diesel.OBD故障指示器 = 1;
                                result_diesel.OBD通讯情况 = 1;
                                result_diesel.OBD通讯失败原因 = 0;
                                // Set to 1 only when all five diesel readiness flags are 1.
                                // Example: SCR, POC, DOC and DPF at 1 with EGR at 0 add up to 4,
                                // giving 0.
                                result_diesel.就绪状态未完成项目 = (result_diesel.SCR + result_diesel.POC + result_diesel.DOC + result_diesel.DPF + result_diesel.废气再循环) < 5 ? 0 : 1;


                                //判定检测是否通过  
                                if (result_diesel.SCR + result_diesel.POC + result_diesel.DOC + result_diesel.DPF + result_diesel.废气再循环 < 3) jieguo = false;
                                // Passing needs at least three of the five readiness flags, and
                                // the lamp value after adjustment must not be 0. Example: a sum of
                                // 3 with a lamp value of 1 passes, while a sum of 2 fails.
                                if (result_diesel.OBD故障指示器点亮 == 0) jieguo = false;

                                result_diesel.OBD检测结果 = jieguo ? 1 : 0;

                                // The same ordering as on the gasoline path: the result first,
                                // then isReceivedResult, then isWaiting.
                                this.diesel_result = result_diesel;
                                this.isReceivedResult = true;
                                this.isWaiting = false;
                            }
                        }
                        else
                        {
                            // The device confirmed StartTest but the current item is not an OBD
                            // test, so the wait ends without a result and with no new failure
                            // text.
                            this.isReceivedResult = false;
                            this.isWaiting = false;
                        }

                        break;
                    }
                    else
                    {
                        // A failure code, or a reply for another command, marks the VCI as not
                        // connected and ends the wait with a failure message.
                        this.VCIisConnected = false;
                        this.recievefailmsg = "连接ECU通讯不成功";
                        this.isReceivedResult = false;
                        this.isWaiting = false;
                        break;
                    }

                }
                else
                {
                    // RecvData timed out, lost the connection, or got an incomplete frame. No
                    // result is stored and VCIisConnected is left as it was.
                    this.recievefailmsg = "接收结果错误";
                    this.isWaiting = false;
                    this.isReceivedResult = false;
                    break;
                }


            }
            }
            catch (ThreadAbortException)
            {
                // Rethrowing keeps an abort from startTest, endTest or stopService from being
                // logged and reported as a parse error by the handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Parse failures end here, including a missing "response" or "data" table, a
                // missing column, or a non-numeric DTC count thrown from the helpers that have no
                // try of their own. The test ends as not received.
                LogWrite.WriteError("解析结果异常:" + ex.Message);
                this.recievefailmsg = "接收结果错误";
                this.isReceivedResult = false;
                this.isWaiting = false;
            }

        }

        /// <summary>
        /// 获取汽油IUPR
        /// </summary>
        /// <param name="结果"></param>
        /// <returns></returns>
        Boolean getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1,
            out IUPR_Data 氧传感器组2, out IUPR_Data EVAP,out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2,
            out IUPR_Data 二次空气喷射系统,out string msg)
        {
            // Every output starts at zeros, so when the method fails early each monitor still
            // holds a zeroed value.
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


            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetIUPR";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out msg))
            {
                //Step 2 接收结果
                Byte[] buffer11 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        double result = 0;
                        table1 = ds.Tables["data"];

                        int OMCEC = 0;
                       
                        // OMCEC is the shared value passed to getIUPRRate for every monitor. If it
                        // is missing a number, the method returns false before any monitor is
                        // filled.
                        if (!int.TryParse(table1.Rows[0]["OMCEC"].ToString(), out OMCEC))
                        {
                            msg = "获取ECU信息失败,OMCEC=" + table1.Rows[0]["OMCEC"].ToString();
                            return false;
                        }

                        //催化器组1
                        催化器组1.FinishTimes = double.TryParse(table1.Rows[0]["CMCCB1"].ToString(), out result) ? result.ToString() : "0";
                        // Each count is parsed as a double and written back as text. A value that
                        // does not parse becomes "0". Example: "12" stays "12", and "" becomes
                        // "0".
                        催化器组1.FinishTimesInCondition = double.TryParse(table1.Rows[0]["CMCECB1"].ToString(), out result) ? result.ToString() : "0";
                        // The condition count is parsed again from the text just written. Both
                        // conversions use the current culture, so the value round-trips. It is
                        // passed with OMCEC to getIUPRRate to produce IUPRRate.
                        催化器组1.IUPRRate = getIUPRRate(double.Parse(催化器组1.FinishTimesInCondition), OMCEC);

                        //催化器组2
                        催化器组2.FinishTimes = double.TryParse(table1.Rows[0]["CMCCB2"].ToString(), out result) ? result.ToString() : "0";
                        催化器组2.FinishTimesInCondition = double.TryParse(table1.Rows[0]["CMCECB2"].ToString(), out result) ? result.ToString() : "0";
                        催化器组2.IUPRRate = getIUPRRate(double.Parse(催化器组2.FinishTimesInCondition), OMCEC);

                        //氧传感器组1
                        氧传感器组1.FinishTimes = double.TryParse(table1.Rows[0]["O2SMCCB1"].ToString(), out result) ? result.ToString() : "0";
                        氧传感器组1.FinishTimesInCondition = double.TryParse(table1.Rows[0]["O2SMCECB1"].ToString(), out result) ? result.ToString() : "0";
                        氧传感器组1.IUPRRate = getIUPRRate(double.Parse(氧传感器组1.FinishTimesInCondition), OMCEC);

                        //氧传感器组2
                        氧传感器组2.FinishTimes = double.TryParse(table1.Rows[0]["O2SMCCB2"].ToString(), out result) ? result.ToString() : "0";
                        氧传感器组2.FinishTimesInCondition = double.TryParse(table1.Rows[0]["O2SMCECB2"].ToString(), out result) ? result.ToString() : "0";
                        氧传感器组2.IUPRRate = getIUPRRate(double.Parse(氧传感器组2.FinishTimesInCondition), OMCEC);

                        //EVAP组
                        EVAP.FinishTimes = double.TryParse(table1.Rows[0]["EVAPC"].ToString(), out result) ? result.ToString() : "0";
                        EVAP.FinishTimesInCondition = double.TryParse(table1.Rows[0]["EVAPEC"].ToString(), out result) ? result.ToString() : "0";
                        EVAP.IUPRRate = getIUPRRate(double.Parse(EVAP.FinishTimesInCondition), OMCEC);

                        //EGR和VVT
                        EGR和VVT.FinishTimes = double.TryParse(table1.Rows[0]["EGRC"].ToString(), out result) ? result.ToString() : "0";
                        EGR和VVT.FinishTimesInCondition = double.TryParse(table1.Rows[0]["EGREC"].ToString(), out result) ? result.ToString() : "0";
                        EGR和VVT.IUPRRate = getIUPRRate(double.Parse(EGR和VVT.FinishTimesInCondition), OMCEC);

                        //GPF组1
                        GPF组1.FinishTimes = double.TryParse(table1.Rows[0]["GPFC1"].ToString(), out result) ? result.ToString() : "0";
                        GPF组1.FinishTimesInCondition = double.TryParse(table1.Rows[0]["GPFEC1"].ToString(), out result) ? result.ToString() : "0";
                        GPF组1.IUPRRate = getIUPRRate(double.Parse(GPF组1.FinishTimesInCondition), OMCEC);
                        //GPF组2
                        GPF组2.FinishTimes = double.TryParse(table1.Rows[0]["GPFC2"].ToString(), out result) ? result.ToString() : "0";
                        GPF组2.FinishTimesInCondition = double.TryParse(table1.Rows[0]["GPFEC2"].ToString(), out result) ? result.ToString() : "0";
                        GPF组2.IUPRRate = getIUPRRate(double.Parse(GPF组2.FinishTimesInCondition), OMCEC);

                        //二次空气喷射系统 AMCCC
                        二次空气喷射系统.FinishTimes = double.TryParse(table1.Rows[0]["AMCCC"].ToString(), out result) ? result.ToString() : "0";
                        二次空气喷射系统.FinishTimesInCondition = double.TryParse(table1.Rows[0]["AMCEC"].ToString(), out result) ? result.ToString() : "0";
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取柴油IUPR
        /// </summary>
        /// <param name="结果"></param>
        /// <returns></returns>
        Boolean getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测,
            out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测, out string msg)
        {
            // Unlike the gasoline version, the outputs start as default(IUPR_Data) rather than as
            // values built with zeros.
            NMHC催化器监测 = default(IUPR_Data);
            NOx催化器监测 = default(IUPR_Data);
            NOx吸附器监测 = default(IUPR_Data);
            PM捕集器监测 = default(IUPR_Data);
            废气传感器监测 = default(IUPR_Data);
            EGR和VVT监测 = default(IUPR_Data);
            增压压力监测 = default(IUPR_Data);
            msg = "";


            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetIUPR";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out msg))
            {
                //Step 2 接收结果
                Byte[] buffer11 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        double result = 0;
                        table1 = ds.Tables["data"];

                        int OMCEC = 0;

                        // As on the gasoline path, a non-integer OMCEC stops the whole read and no
                        // monitor is filled.
                        if (!int.TryParse(table1.Rows[0]["OMCEC"].ToString(), out OMCEC))
                        {
                            msg = "获取ECU信息失败,OMCEC=" + table1.Rows[0]["OMCEC"].ToString();
                            return false;
                        }

                        //NMHC催化器监测 NMHCC  NMHCEC
                        NMHC催化器监测.FinishTimes = double.TryParse(table1.Rows[0]["NMHCC"].ToString(), out result) ? result.ToString() : "0";
                        NMHC催化器监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["NMHCEC"].ToString(), out result) ? result.ToString() : "0";
                        NMHC催化器监测.IUPRRate = getIUPRRate(double.Parse(NMHC催化器监测.FinishTimesInCondition), OMCEC);

                        //NOx催化器监测  NOXCC  NOXCEC 
                        NOx催化器监测.FinishTimes = double.TryParse(table1.Rows[0]["NOXCC"].ToString(), out result) ? result.ToString() : "0";
                        NOx催化器监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["NOXCEC"].ToString(), out result) ? result.ToString() : "0";
                        NOx催化器监测.IUPRRate = getIUPRRate(double.Parse(NOx催化器监测.FinishTimesInCondition), OMCEC);

                        //NOx吸附器监测  NOXAC  NOXAEC
                        NOx吸附器监测.FinishTimes = double.TryParse(table1.Rows[0]["NOXAC"].ToString(), out result) ? result.ToString() : "0";
                        NOx吸附器监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["NOXAEC"].ToString(), out result) ? result.ToString() : "0";
                        NOx吸附器监测.IUPRRate = getIUPRRate(double.Parse(NOx吸附器监测.FinishTimesInCondition), OMCEC);

                        //PM捕集器监测,PMC,PMEC
                        PM捕集器监测.FinishTimes = double.TryParse(table1.Rows[0]["PMC"].ToString(), out result) ? result.ToString() : "0";
                        PM捕集器监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["PMEC"].ToString(), out result) ? result.ToString() : "0";
                        PM捕集器监测.IUPRRate = getIUPRRate(double.Parse(PM捕集器监测.FinishTimesInCondition), OMCEC);

                        //废气传感器监测,WSC,WSEC
                        废气传感器监测.FinishTimes = double.TryParse(table1.Rows[0]["WSC"].ToString(), out result) ? result.ToString() : "0";
                        废气传感器监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["WSEC"].ToString(), out result) ? result.ToString() : "0";
                        废气传感器监测.IUPRRate = getIUPRRate(double.Parse(废气传感器监测.FinishTimesInCondition), OMCEC);


                        //EGR和VVT监测,EGRC,EGREC
                        EGR和VVT监测.FinishTimes = double.TryParse(table1.Rows[0]["EGRC"].ToString(), out result) ? result.ToString() : "0";
                        EGR和VVT监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["EGREC"].ToString(), out result) ? result.ToString() : "0";
                        EGR和VVT监测.IUPRRate = getIUPRRate(double.Parse(EGR和VVT监测.FinishTimesInCondition), OMCEC);

                        //增压压力监测,PPC ,PPEC
                        增压压力监测.FinishTimes = double.TryParse(table1.Rows[0]["PPC"].ToString(), out result) ? result.ToString() : "0";
                        增压压力监测.FinishTimesInCondition = double.TryParse(table1.Rows[0]["PPEC"].ToString(), out result) ? result.ToString() : "0";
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
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取ECU信息
        /// </summary>
        /// <param name="VIN"></param>
        /// <param name="OBDtype"></param>
        /// <param name="ljxslc"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getECUInf(out string VIN, out string OBDtype, out string ljxslc, out string msg)
        {
            // All outputs start empty, so a caller that only logs the failure still gets empty
            // VIN, OBD type and mileage strings.
            VIN = "";
            msg = "";
            OBDtype = "";
            ljxslc = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetECUInfo";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {
                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        // Success replies carry the values in a nested data element, which ReadXml
                        // turns into a "data" table. The first row is read without checking that
                        // the columns exist, so a missing column throws an exception to the
                        // caller.
                        table1 = ds.Tables["data"];
                        VIN = table1.Rows[0]["VIN"].ToString();
                        OBDtype = table1.Rows[0]["OBDType"].ToString();
                        ljxslc = table1.Rows[0]["ODO"].ToString();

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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取OBDcvn和cid
        /// </summary>
        /// <param name="CVN"></param>
        /// <param name="CALID"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getOBDInf(out string CVN, out string CALID, out string msg)
        {
            CVN = "";
            CALID = "";
            msg = "";
            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetOBDInfo";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {
                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        table1 = ds.Tables["data"];
                        // Unlike the other queries, missing EGCALID or EGCVN columns are tolerated
                        // here and give empty strings instead of an exception.
                        CALID = table1.Columns.Contains("EGCALID") ? table1.Rows[0]["EGCALID"].ToString() : "";
                        CVN = table1.Columns.Contains("EGCVN") ? table1.Rows[0]["EGCVN"].ToString() : ""; 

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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取故障灯状态
        /// </summary>
        /// <param name="故障灯是否点亮"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getLampStateInf(out int 故障灯是否点亮, out string msg)
        {
            // The value starts at 0, so a failed request reports 0 to the caller.
            故障灯是否点亮 = 0;
            msg = "";
            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetLampState";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {
                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        table1 = ds.Tables["data"];
                        // Any LampState text other than "0", including an empty value, maps to 0.
                        故障灯是否点亮 = table1.Rows[0]["LampState"].ToString() == "0" ? 1 : 0;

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
            else
            {
               
                return false;
            }
        }

        /// <summary>
        /// 获取OBD故障信息
        /// </summary>
        /// <param name="count"></param>
        /// <param name="content"></param>
        /// <param name="mileage"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getDTCInf(out string count, out string content, out string mileage, out string msg)
        {
            // count stays the device's text, while a parsed copy drives the loop. A non-numeric
            // Current value makes int.Parse throw, and the exception goes to the caller.
            count = "";
            content = "";
            mileage = "";
            msg = "";
            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetDTCInfo";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {
                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        table1 = ds.Tables["data"];
                        count = table1.Rows[0]["Current"].ToString();
                        mileage = table1.Rows[0]["Mileage"].ToString();
                        int co = int.Parse(count);
                        for (int i = 0; i < co; i++)
                        {
                            // Codes are joined as code:detail pairs separated by semicolons, with
                            // no trailing separator. Example: a count of 2 gives "A:a;B:b" from
                            // CDTC1/CDetail1 and CDTC2/CDetail2. A count of 0 leaves content
                            // empty.
                            content = content + table1.Rows[0]["CDTC" + (i + 1)].ToString() + ":" + table1.Rows[0]["CDetail" + (i + 1)].ToString();
                            if (i < co - 1) content = content + ";";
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取汽油就绪信息
        /// </summary>
        /// <param name="催化器"></param>
        /// <param name="氧传感器"></param>
        /// <param name="氧传感器加热器"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getGasReadyInf(out int 催化器, out int 氧传感器, out int 氧传感器加热器,out int 废气再循环,out string msg)
        { 
            // The four flags start at 0 and the whole exchange is wrapped in a try, so unlike
            // getGasIUPR, a malformed reply returns false with the exception text and never
            // throws.
            催化器 = 0;
            氧传感器 = 0;
            氧传感器加热器 = 0;
            废气再循环 = 0;
            msg = "";

            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                DataTable dt = null;
                //添加应变变量
                XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
                xmlDoc.AppendChild(rootElem);
                XmlNode obdBase = xmlDoc.SelectSingleNode("request");

                XmlElement cmd = xmlDoc.CreateElement("cmd");
                cmd.InnerText = "GetSystemCheckState";
                obdBase.AppendChild(cmd);

                //step 1:发送
                if (SendData(ConvertXmlToString(xmlDoc), out  msg))
                {

                }
                else
                {
                    return false;
                }

                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        table1 = ds.Tables["data"];
                        // Only the value "2" counts as not ready (0). Any other value, including
                        // an empty one, counts as ready (1).
                        催化器 = table1.Rows[0]["CC"].ToString() == "2" ? 0 : 1;
                        氧传感器 = table1.Rows[0]["OS"].ToString() == "2" ? 0 : 1;
                        氧传感器加热器 = table1.Rows[0]["OSH"].ToString() == "2" ? 0 : 1;
                        废气再循环 = table1.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;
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
            catch (Exception ex)
            {
                msg = "获取就绪信息异常:" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取柴油就绪信息
        /// </summary>
        /// <param name="SCR"></param>
        /// <param name="POC"></param>
        /// <param name="DOC"></param>
        /// <param name="DPF"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        Boolean getDieselReadyInf(out int SCR,out int POC,out int DOC,out int DPF,out int 废气再循环,out string msg)
        {
            // Same GetSystemCheckState request as the gasoline version, but it reads the five
            // diesel monitor fields. It also catches its own exceptions and returns false.
            SCR = 0;
            POC = 0;
            DOC = 0;
            DPF = 0;
            废气再循环 = 0;
            msg = "";

            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                DataTable dt = null;
                //添加应变变量
                XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
                xmlDoc.AppendChild(rootElem);
                XmlNode obdBase = xmlDoc.SelectSingleNode("request");

                XmlElement cmd = xmlDoc.CreateElement("cmd");
                cmd.InnerText = "GetSystemCheckState";
                obdBase.AppendChild(cmd);

                //step 1:发送
                if (SendData(ConvertXmlToString(xmlDoc), out  msg))
                {

                }
                else
                {
                    return false;
                }

                //Step 2 接收结果
                Byte[] buffer1 = new Byte[10240];
                string receivedString = "";
                if (RecvData(socket, out receivedString) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();

                    if (code == "0") //接收成功
                    {
                        table1 = ds.Tables["data"];
                        SCR = table1.Rows[0]["SCR"].ToString() == "2" ? 0 : 1;
                        POC = table1.Rows[0]["POC"].ToString() == "2" ? 0 : 1;
                        DOC = table1.Rows[0]["DOC"].ToString() == "2" ? 0 : 1;
                        DPF = table1.Rows[0]["DPF"].ToString() == "2" ? 0 : 1;
                        废气再循环 = table1.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;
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
            catch (Exception ex)
            {
                msg = "获取就绪信息异常:" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取汽油全部数据
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        Boolean getGasAllInf(out obd_gas_result result)
        {

            // Sends GetAllData and reports only whether the device answered with code "0". The
            // result stays at its default value and the reply's data is not read.
            result = default(obd_gas_result);
            string msg = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetAllData";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {

            }
            else
            {
                return false;
            }

            //Step 2 接收结果
            Byte[] buffer1 = new Byte[10240];
            string receivedString = "";
            if (RecvData(socket, out receivedString) > 0)
            {
                DataSet ds = new DataSet();
                StringReader reader = new StringReader(receivedString);
                XmlTextReader xmlReader = new XmlTextReader(reader);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                DataTable table1 = ds.Tables["response"];

                //Step 3 分析报文信息
                string code = table1.Rows[0]["code"].ToString();

                if (code == "0")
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
                msg = "接收数据失败";
                return false;
            }
        }

        /// <summary>
        /// 获取柴油全部数据
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        Boolean getDieselAllInf(out obd_diesel_result result)
        {

            result = default(obd_diesel_result);
            string msg = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetAllData";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {

            }
            else
            {
                return false;
            }

            //Step 2 接收结果
            Byte[] buffer1 = new Byte[10240];
            string receivedString = "";
            if (RecvData(socket, out receivedString) > 0)
            {
                DataSet ds = new DataSet();
                StringReader reader = new StringReader(receivedString);
                XmlTextReader xmlReader = new XmlTextReader(reader);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                DataTable table1 = ds.Tables["response"];

                //Step 3 分析报文信息
                string code = table1.Rows[0]["code"].ToString();

                if (code == "0")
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
                msg = "接收数据失败";
                return false;
            }
        }


        /// <summary>
        /// 获取汽油实时数据
        /// </summary>
        /// <returns></returns>
        Boolean getGasRealData(out obdGasrealdata gasdata)
        {

            // Used by the gasoline polling thread once per cycle. A false return just skips that
            // cycle's upload.
            gasdata = default(obdGasrealdata);
            string msg = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetRTData";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {

            }
            else
            {

                return false;
            }

            //Step 2 接收结果
            Byte[] buffer1 = new Byte[10240];
            string receivedString = "";
            if (RecvData(socket, out receivedString) > 0)
            {
                try
                {
                    DataSet ds = new DataSet();
                    StringReader reader = new StringReader(receivedString);
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    xmlReader.XmlResolver = null;
                    ds.ReadXml(xmlReader);
                    DataTable table1 = ds.Tables["response"];

                    //Step 3 分析报文信息
                    string code = table1.Rows[0]["code"].ToString();
                    string cmd1 = table1.Rows[0]["cmd"].ToString();

                    // Checking the echoed cmd makes sure the reply that is parsed belongs to
                    // GetRTData and not to another request.
                    if (code == "0" && cmd1 == "GetRTData")
                    {
                        table1 = ds.Tables["data"];

                        // Fixed frame marker and length values for the gasoline struct that
                        // Struct_Transform.StructToBytes later turns into bytes.
                        gasdata.framehead = 2;   //汽油车帧头标志
                        gasdata.length = 100;   //数据长度
                        double re = 0;

                        gasdata.jqmjdkd = double.TryParse(table1.Rows[0]["SolarTermDoorPosition"].ToString(), out re) ? re : 0; //进气门节气门开度
                        gasdata.jsfhz = double.TryParse(table1.Rows[0]["CalculationLoad"].ToString(), out re) ? re : 0; //计算负荷值
                        // The front oxygen sensor value and lambda both come from the
                        // AirCoefficient field, and a field that does not parse becomes 0.
                        gasdata.qycgqxh = double.TryParse(table1.Rows[0]["AirCoefficient"].ToString(), out re) ? re : 0; //前氧传感器信号
                        gasdata.lambda = double.TryParse(table1.Rows[0]["AirCoefficient"].ToString(), out re) ? re : 0; //过量空气系数
                        gasdata.speed = double.TryParse(table1.Rows[0]["Velocity"].ToString(), out re) ? re : 0; //实际车速
                        gasdata.rotatespeed = double.TryParse(table1.Rows[0]["EngineRev"].ToString(), out re) ? re : 0; //发动机实际转速
                        // Intake amount and intake pressure both take the MAF field.
                        gasdata.jql = double.TryParse(table1.Rows[0]["MAF"].ToString(), out re) ? re : 0; //进气量
                        gasdata.jqyl = double.TryParse(table1.Rows[0]["MAF"].ToString(), out re) ? re : 0; //进气压力
                        gasdata.nqywd = double.TryParse(table1.Rows[0]["CoolantTemp"].ToString(), out re) ? re : 0; //冷却液温度
                        // The temperature field yw is copied from the coolant temperature, and the
                        // checksum field cs is left at 0.
                        gasdata.yw = gasdata.nqywd; //环境温度
                        gasdata.cs = 0; //校验和
                        gasdata.frameend = 3; //帧尾



                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    LogWrite.WriteInfo("解析异常:" + ex.Message);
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
        /// 获取柴油实时数据
        /// </summary>
        /// <returns></returns>
        Boolean getDieselRealData(out obdDesrealdata diedata)
        {

            // Diesel counterpart of getGasRealData. It checks the same code and cmd echo, and
            // parse exceptions are logged and turned into false.
            diedata = default(obdDesrealdata);
            string msg = "";

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "GetRTData";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {

            }
            else
            {
                return false;
            }

            //Step 2 接收结果
            Byte[] buffer1 = new Byte[10240];
            string receivedString = "";
            if (RecvData(socket, out receivedString) > 0)
            {
                try
                {
                DataSet ds = new DataSet();
                StringReader reader = new StringReader(receivedString);
                XmlTextReader xmlReader = new XmlTextReader(reader);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                DataTable table1 = ds.Tables["response"];

                //Step 3 分析报文信息
                string code = table1.Rows[0]["code"].ToString();
                string cmd1 = table1.Rows[0]["cmd"].ToString();

                if (code == "0" && cmd1 == "GetRTData")
                {
                    table1 = ds.Tables["data"];

                    // Fixed frame marker and length for the diesel struct. Each field that fails
                    // to parse becomes 0, and yw is copied from the coolant temperature.
                    diedata.framehead = 1;   //柴油车帧头标志
                    diedata.length = 140;   //数据长度
                    double re = 0;

                    diedata.ymkd = double.TryParse(table1.Rows[0]["ThrottlePosition"].ToString(), out re) ? re : 0;  //油门开度
                    diedata.speed = double.TryParse(table1.Rows[0]["Velocity"].ToString(), out re) ? re : 0;  //实际车速
                    diedata.power = double.TryParse(table1.Rows[0]["EngineOutputPower"].ToString(), out re) ? re : 0;  //发动机输出功率
                    diedata.rotatespeed = double.TryParse(table1.Rows[0]["EngineRev"].ToString(), out re) ? re : 0;  //发动机实际转速
                    diedata.jql = double.TryParse(table1.Rows[0]["MAF"].ToString(), out re) ? re : 0;  //进气量
                    diedata.zyyl = double.TryParse(table1.Rows[0]["ChargeAirPressure"].ToString(), out re) ? re : 0;  //增压压力
                    diedata.hyl = double.TryParse(table1.Rows[0]["FuelConsumption"].ToString(), out re) ? re : 0;  //耗油量
                    diedata.nond = double.TryParse(table1.Rows[0]["NOXConcentration"].ToString(), out re) ? re : 0;  //氮氧浓度
                    diedata.nspsl = double.TryParse(table1.Rows[0]["UreaInjectionVolume"].ToString(), out re) ? re : 0;  //尿素喷射量
                    diedata.wd = double.TryParse(table1.Rows[0]["EGT"].ToString(), out re) ? re : 0;  //尾气温度
                    diedata.klbjqyc = double.TryParse(table1.Rows[0]["DPFDifferentialPressure"].ToString(), out re) ? re : 0;  //空滤压差
                    diedata.EGRkd = double.TryParse(table1.Rows[0]["EGRPosition"].ToString(), out re) ? re : 0;  //EGR开度
                    diedata.rypsyl = double.TryParse(table1.Rows[0]["FuelDeliveryPressure"].ToString(), out re) ? re : 0;  //燃油喷射压力
                    diedata.nqywd = double.TryParse(table1.Rows[0]["CoolantTemp"].ToString(), out re) ? re : 0;  //冷却液温度
                    diedata.yw = diedata.nqywd;  //环境温度
                    diedata.cs = 0;  //校验和
                    diedata.frameend = 3;  //帧尾
                    return true;
                }
                else
                {
                    return false;
                }
                }
                catch (Exception ex)
                {
                    LogWrite.WriteInfo("解析异常:" + ex.Message);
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
        /// 处理汽油车实时数据的线程
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {

            // The loop runs until endGetData clears isReading. One cycle makes one GetRTData
            // request plus 500 ms of sleeps, so it uploads at most about two frames per second.
            while (isReading)
            {
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = true; }));
                obdGasrealdata gasdata = default(obdGasrealdata);
                if (getGasRealData(out gasdata))
                {
                    // Each successful sample is sent on a new short-lived thread that calls
                    // SendMessage with the struct's bytes, so the polling loop does not wait for
                    // that send.
                    Thread th1 = new Thread(new ParameterizedThreadStart(SendMessage));
                    th1.Start(Struct_Transform.StructToBytes(gasdata));
                    // index was reset to 1 by startTest and increases by one per uploaded sample.
                    // The sample is tagged with the vin stored by startTest.
                    OnUploadGasRT((index++).ToString(), this.vin, gasdata);
                }
               
                // The data LED stays on for 200 ms and then off for 300 ms. Unlike the connected
                // LED, the delegate here does not check for null again inside.
                Thread.Sleep(200);
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = false; }));
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 处理柴油车实时数据的线程
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            
            // Diesel counterpart of the gasoline polling loop, with the same timing, index use and
            // LED pattern.
            while (isReading)
            {
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = true;
                }));
                obdDesrealdata dgasdata = default(obdDesrealdata);
                if (getDieselRealData(out dgasdata))
                {
                    Thread th1 = new Thread(new ParameterizedThreadStart(SendMessage));
                    th1.Start(Struct_Transform.StructToBytes(dgasdata));
                    OnUploadDiesRT((index++).ToString(), this.vin, dgasdata);
                }

                Thread.Sleep(200);
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => {
                    myLED_OBD_data.IsLightLed = false;
                }));
                Thread.Sleep(300);
            }
        }

        #region 接口函数

        /// <summary>
        /// 接口函数：开启服务
        /// </summary>
        public override bool startService(out string msg)
        {
            LogWrite.WriteInfo("接口[开启服务]");
            // Starting the service only opens the TCP connection. The device itself is not queried
            // until startTest.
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
        /// 接口函数：结束服务
        /// </summary>
        public override bool stopService(out string msg)
        {
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                // Closes the shared socket and aborts a pending test wait. Any exception, such as
                // from Thread.Abort, is returned through msg.
                if (socket != null) socket.Close();
                if (th_wait != null) th_wait.Abort();
                return true;
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                return false;
            }
        }


        /// <summary>
        /// 接口函数：开始检测
        /// </summary>
        /// <param name="car_kind"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool startTest(ENUM_STARTTEST_ITEM item,string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "")
        {
            // vin, index and itemNow are stored first because waitanser and the polling threads
            // read them later.
            this.vin = vin;
            this.index = 1;
            this.itemNow = item;
            LogWrite.WriteInfo("接口[开始检测]");
            // Any fuel text other than "柴油" selects the gasoline path.
            if (rllx == "柴油") rllx_intest = 1; else rllx_intest = 0;//设置燃料类型
            msg = "";
            string rtnmsg = "";
            try
            {
                // A running real-time polling thread is aborted so that it does not compete with
                // the test requests on the shared socket. Errors from the abort are ignored.
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
            }
            catch { }

            // Up to three GetVCIState attempts are made. After the third failure, the method
            // returns false with that attempt's message in msg.
            if (!getVCIState(out rtnmsg, out msg))
            {
                if (!getVCIState(out rtnmsg, out msg))
                {
                    if (!getVCIState(out rtnmsg, out msg))

                        return false;
                }
            }

            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "StartTest";
            XmlElement data = xmlDoc.CreateElement("data");


            XmlElement PlateNumber = xmlDoc.CreateElement("PlateNumber");
            XmlElement VIN = xmlDoc.CreateElement("VIN");
            XmlElement Model = xmlDoc.CreateElement("Model");
            XmlElement FuelType = xmlDoc.CreateElement("FuelType");
            XmlElement Protocol = xmlDoc.CreateElement("Protocol");
            XmlElement Colour = xmlDoc.CreateElement("Colour");
            XmlElement VehicleType = xmlDoc.CreateElement("VehicleType");

            PlateNumber.InnerText = hp;
            VIN.InnerText = vin;
            Model.InnerText = ppxh;
            // FuelType in the request follows the same rule: "1" for "柴油" and "0" otherwise.
            FuelType.InnerText = rllx == "柴油" ? "1" : "0";
            Protocol.InnerText = "0";
            Colour.InnerText = "";
            VehicleType.InnerText = "";

            // The data element sent to the device carries PlateNumber, VIN and FuelType, in that
            // order.
            data.AppendChild(PlateNumber);
            data.AppendChild(VIN);
            data.AppendChild(FuelType);

            obdBase.AppendChild(cmd);
            obdBase.AppendChild(data);
            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
            {
                return false;
            }
            else
            {
                // The wait flags are set before the thread starts, so getTestState reports a test
                // in progress from the moment this method returns true.
                this.isReceivedResult = false;
                this.isWaiting = true;
                wait_process = 1;
                try
                {
                    // Any earlier wait thread is aborted so that only one thread reads the
                    // StartTest reply. Errors from the abort are ignored.
                    if (th_wait != null) th_wait.Abort();
                    
                }
                catch
                {

                }
                // The StartTest reply is read on th_wait, not here, so startTest returns as soon
                // as the request has been sent.
                th_wait = new Thread(waitanser);
                th_wait.Start();
                return true;
            }

        }

        /// <summary>
        /// 接口函数：结束检测
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool endTest(out string msg)
        {
            LogWrite.WriteInfo("接口[结束检测]");
            msg = "";
            XmlDocument xmlDoc = new XmlDocument();

            DataTable dt = null;
            //添加应变变量
            XmlElement rootElem = xmlDoc.CreateElement("", "request", "");
            xmlDoc.AppendChild(rootElem);
            XmlNode obdBase = xmlDoc.SelectSingleNode("request");

            XmlElement cmd = xmlDoc.CreateElement("cmd");
            cmd.InnerText = "StopTest";
            obdBase.AppendChild(cmd);

            //step 1:发送
            if (SendData(ConvertXmlToString(xmlDoc), out  msg))
            {
                // The state is reset only after StopTest was sent successfully. If the send fails,
                // the method returns false and the wait thread keeps running.
                this.recievefailmsg = "检测被中止";
                this.isReceivedResult = false;
                this.isWaiting = false;
                this.wait_process = 0;
                try
                {
                    if (th_wait != null) th_wait.Abort();
                    return true;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogWrite.WriteError("结束等待时发生异常：" + ex.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 接口函数：开启线程 开始获取汽油数据
        /// </summary>
        /// <param name="raldata"></param>
        /// <returns></returns>
        public override bool startGetGasData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            // Only checks that the static socket has been created, not that it is still connected.
            // SendData reconnects later if it is not.
            if (socket == null)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }

            try
            {
                // isReading is set before the thread starts so that its loop condition is already
                // true on the first check.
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

        /// <summary>
        /// 接口函数：开启线程 开始获取柴油数据
        /// </summary>
        /// <param name="raldata"></param>
        /// <returns></returns>
        public override bool startGetDieselData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取柴油数据]");
            msg = "";
            if (socket == null)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }

            try
            {
                // The same start sequence as for gasoline, but the new thread runs the diesel
                // polling loop.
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

        /// <summary>
        /// 接口函数： 结束获取实时数据
        /// </summary>
        /// <returns></returns>
        public override bool endGetData(out string msg)
        {
            LogWrite.WriteInfo("接口[停止获取实时数据]");
            msg = "";
            // Clearing isReading lets the polling loop end by itself after its current cycle.
            isReading = false;

            // One second covers the 500 ms of sleeps in a cycle. If the thread is still inside a
            // request after that, the Abort below ends it.
            Thread.Sleep(1000); //等待释放
            try
            {
                if (m_tSend != null) m_tSend.Abort();
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 接口函数：检测是否正在检测数据
        /// </summary>
        /// <returns></returns>
        public override bool getTestState()
        {
            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            // Returns true when no test is waiting, meaning "finished", whether the test succeeded
            // or failed. It is the reverse of isWaiting.
            if (this.isWaiting)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 接口：获取VCI连接状态
        /// </summary>
        /// <returns></returns>
        public override bool getVCIState()
        {
            // Reflects the last StartTest reply handled by waitanser.
            if (VCIisConnected)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 接口函数：获取汽油检测结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取汽油检测结果]");
            result = default(obd_gas_result);
            msg = "";
            // isReceivedResult is shared by the gasoline and diesel paths, so this returns
            // gas_result whenever the last test stored any result, even if that test was diesel.
            if (isReceivedResult)
            {
                result = this.gas_result;
                return true;
            }
            else
            {
                msg = this.recievefailmsg;
                return false;
            }

        }

        /// <summary>
        /// 接口函数： 柴油检测结果
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取柴油检测结果]");
            result = default(obd_diesel_result);
            msg = "";
            // The diesel getter is also gated by the shared isReceivedResult flag, so after a
            // gasoline test it returns whatever diesel_result last held.
            if (isReceivedResult)
            {
                result = this.diesel_result;
                return true;
            }
            else
            {
                msg = this.recievefailmsg;
                return false;
            }

        }
        #endregion
    }
}
