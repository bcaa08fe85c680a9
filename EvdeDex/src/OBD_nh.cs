/*
 * Drives a remote OBD diagnostic server over TCP. Commands go out as XML framed as "ZDEPS", a
 * six-digit total length, the XML and a trailing "#", and replies are read back through DataSet.
 * startTest connects, checks the VCI, sends StartTest and starts waitanser on a thread; that
 * thread waits for the reply and then runs query commands to build a gasoline or diesel result,
 * which callers fetch once getTestState turns true. startGetGasData or startGetDieselData start a
 * loop that polls real-time data until endGetData. All exchanges use the static socket, so every
 * instance and thread shares one connection.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
namespace EvdeDex
{
    #region "定义OBD，废气仪使用的结构体"
    /// <summary>
    /// Implements the OBD_parent interface for this server. The public overrides are the entry
    /// points, and the private methods below are the request/reply plumbing behind them. Results
    /// and state flags live in instance fields that the worker threads write and the getters read.
    /// </summary>
    public class OBD_nh : OBD_parent
    {
        #region "外部未接触成员"
        /// <summary>
        /// Rebuilt from HostIP and HostPort by init_equipment and reconnect, so an address change
        /// takes effect only at the next of those calls.
        /// </summary>
        private IPEndPoint point;            //服务器IP，端口对象

        /// <summary>
        /// Static, so every OBD_nh instance reads and replaces the same socket; reconnect closes
        /// whatever socket is stored here before it creates a new one.
        /// </summary>
        private static Socket socket;        //通讯套接字

        private Socket acceptedSocket;       //连接后获取到的套接字

        /// <summary>
        /// Body of the last StartTest reply that waitanser received, with the frame header and the
        /// trailing "#" already stripped by RecvData.
        /// </summary>
        private string ReceivedFile;
        /// <summary>
        /// Filled by waitanser on the gasoline path and handed out by getGasTestResult only while
        /// isReceivedResult is true.
        /// </summary>
        private obd_gas_result gas_result;
        /// <summary>
        /// Filled by waitanser on the diesel path and handed out by getDieselTestResult only while
        /// isReceivedResult is true.
        /// </summary>
        private obd_diesel_result diesel_result;

        #endregion


        /// <summary>
        /// Default server address. The two-argument constructor and initSocket overwrite it, and
        /// IPAddress.Parse throws FormatException if the configured text is not an address.
        /// </summary>
        private IPAddress HostIP = IPAddress.Parse(readConfig("OBD设置", "OBD服务器地址", "127.0.0.1"));   //服务器IP
        /// <summary>
        /// Default port, replaced by the constructor or initSocket arguments.
        /// </summary>
        private int HostPort = 5464;   //服务器端口

        private bool flag = true;                   //客户端结束标志

        private String receivedString = "";          //获取到的主机消息

        private bool receivedFlag = false;           //判断是否已经接收到过主机消息

        private Thread thread = null;                //工作线程
        private bool receivedflag = false;           //标志是否获取数据

        /// <summary>
        /// Thread running waitanser for the current test; startTest, endTest and stopService abort
        /// it before replacing it or ending the test.
        /// </summary>
        public Thread th_wait = null;              //无限等待线程
        /// <summary>
        /// True from a successful StartTest send until waitanser finishes or endTest runs;
        /// getTestState reports false while it is set.
        /// </summary>
        private bool isWaiting=false;
        /// <summary>
        /// Set by waitanser only after a complete result has been stored. While it is false, the
        /// result getters return recievefailmsg instead of data.
        /// </summary>
        private bool isReceivedResult = false;
        /// <summary>
        /// Reason reported by the result getters when no result is available. waitanser also passes
        /// it as the out message of every query, so after a completed test it holds whatever the
        /// last query left there.
        /// </summary>
        private string recievefailmsg = "";
        /// <summary>
        /// Loop condition for the real-time threads; endGetData clears it so the running loop
        /// leaves after its current round.
        /// </summary>
        private bool isReading = false;

        /// <summary>
        /// Real-time data thread running either the gasoline or the diesel loop; only one is kept,
        /// and starting another aborts the old one.
        /// </summary>
        Thread m_tSend = null;

        /// <summary>
        /// Write-ready wait per Poll in SendData. Poll takes microseconds, so 10 × 1000 = 10,000 µs
        /// = 10 ms.
        /// </summary>
        private static int sendOutTime = 10;
        /// <summary>
        /// Used twice in RecvData: as the wait per Poll (250 × 1000 µs = 250 ms) and as the number
        /// of empty polls allowed. A silent server is therefore given about 250 × (250 ms + 100 ms
        /// sleep) ≈ 87.5 s before the read gives up.
        /// </summary>
        private static int receiveOutTime = 250;

        /// <summary>
        /// Parses the address and port before initServer runs; malformed text makes IPAddress.Parse
        /// or int.Parse throw, so the object is not constructed.
        /// </summary>
        public OBD_nh(string ip,string port)
        {
            HostIP = IPAddress.Parse(ip);
            HostPort = int.Parse(port);
            initServer();
        }

        /// <summary>
        /// Keeps the configured address and the default port 5464.
        /// </summary>
        public OBD_nh()
        {
            initServer();
        }
        /// <summary>
        /// Only updates the address fields. The current socket stays pointed at the old server
        /// until init_equipment or reconnect builds a new endpoint.
        /// </summary>
        public void initSocket(string ip,string port)
        {
            HostIP = IPAddress.Parse(ip);
            HostPort = int.Parse(port);
        }
        #region "tcp通讯机制"
        /// <summary>
        /// Creates a fresh TCP socket for the endpoint but does not connect it; the first SendData,
        /// or reconnect in startTest, makes the connection. Returns false with the exception text
        /// only if building the endpoint or the socket throws.
        /// </summary>
        public bool init_equipment(out string msg)
        {
            msg = "";
            try
            {
                point = new IPEndPoint(HostIP, HostPort);
                // Assigning the static field here replaces the socket for every instance.
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The LED update is marshalled to the control's UI thread with Invoke. The null
                // check is repeated inside the delegate because it runs later on that thread. The
                // LED is lit here even though Connect has not been called yet.
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action((() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = true;
                    })));

                LogWrite.WriteInfo("初始化socket成功");
                return true;
            }
            catch (Exception ce)
            {
                msg = ce.Message;
                LogWrite.WriteError("初始化socket失败");
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action((() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    })));
                return false;
            }
        }

        /// <summary>
        /// Closes any existing socket, then builds and connects a new one, so each call starts a
        /// new TCP session. Connect blocks until it succeeds or throws, and any exception becomes
        /// false with the LED switched off. startTest calls it for every test; SendData calls it
        /// only when the socket is null or not connected.
        /// </summary>
        private bool reconnect()
        {
            try
            {
                // Closing first releases the old connection before the static field is
                // overwritten.
                if (socket != null)
                    socket.Close();
                point = new IPEndPoint(HostIP, HostPort);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(point);
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action((() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = true;
                    })));        
                LogWrite.WriteInfo("重新连接成功");
                return true;
            }
            catch (Exception e)
            {
                LogWrite.WriteError("重新连接失败");
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action((() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    })));
                return false;
            }
        }

        /// <summary>
        /// Writes the whole buffer to the shared socket, reconnecting first if the socket is null
        /// or disconnected. Each round polls up to 10 ms for writability, then sends the bytes
        /// still pending from offset, so a partial send resumes where it stopped. Example: a
        /// 300-byte frame sent as 200 then 100 bytes returns true on the second round.
        /// </summary>
        public bool SendData(byte[] buffer, out string msg)
        {
            msg = "";
           
            // Socket.Connected reflects the outcome of the last operation, so a connection the
            // peer has closed can still pass this check until a send fails.
            if (socket == null || !socket.Connected)
            {
                LogWrite.WriteError("参数socket为null，或者未连接到远程计算机");
                if (!reconnect())
                {
                    msg = "OBD未连接";
                    return false;
                }
            }
            // Checked after the reconnect attempt, so an empty buffer can still trigger a
            // reconnect before it is refused.
            if (buffer == null || buffer.Length == 0)
            {
                LogWrite.WriteError("发送数据失败，参数buffer为null ,或者长度为 0");
                msg = "发送数据失败，参数buffer为null ,或者长度为 0";
                return false;
            }
            int send_error = 0;
            try
            {
                int bytesSend = buffer.Length;
                int sended = 0;
                int offset = 0;
                while (true)
                {
                    // 检测 socket 是否可写
                    bool isSendSuccessful =  socket.Poll(sendOutTime*1000, SelectMode.SelectWrite);    
                    if (isSendSuccessful)
                    {
                        //成功发送指定内容
                        sended = socket.Send(buffer, offset, bytesSend, SocketFlags.None);
                        bytesSend -= sended;
                        offset += sended;

                        // No pending bytes left means the whole frame has been written.
                        if (bytesSend == 0)
                        {
                            send_error = 0;
                            msg = "发送成功";
                            return true;
                        }
                        else if (sended > 0)
                        {
                            // Some bytes went out but not all; loop back to poll and send the
                            // remainder.
                            continue;
                        }
                        else
                        {
                            // Send returned 0 while bytes were still pending, which is treated as
                            // a write error.
                            send_error = -2;
                            msg = "发送数据发生错误";
                            return false;
                        }
                    }
                    else { send_error = -1; msg = "发送数据超时"; return false; }
                }

            }
            catch (Exception e)
            {
                // Socket errors, including sending on a socket that another call has closed, end
                // here as false with the exception text in msg.
                LogWrite.WriteError("发送数据过程发生异常：" + e.Message);
                msg = "发送数据过程发生异常：" + e.Message;
                return false;
            }
            
        }

        /// <summary>
        /// Encodes the text with Encoding.Default, the system code page rather than UTF-8, and
        /// forwards it to the byte overload, which writes to the shared static socket.
        /// </summary>
        public bool SendData(Socket socket, string buffer, out string msg)
        {
            byte[] cli_synSendMsg;
            cli_synSendMsg = Encoding.Default.GetBytes(buffer);
            return SendData(cli_synSendMsg, out msg);
        }

        /// <summary>
        /// Reads one framed reply into a 10,240-byte buffer. It returns 1 and sets receivedMessage
        /// to the body once the text ends in "#". It returns 0 for an incomplete reply or a closed
        /// connection, -1 after too many empty polls, and -3 on socket or disposal errors. Callers
        /// test only for a result above 0.
        /// </summary>
        public int RecvData(Socket socket, out string receivedMessage)
        {
            var buffer = new byte[10240];
            receivedMessage = "";
            
            // Unlike SendData, no reconnect is attempted here; a missing or disconnected socket
            // simply returns 0.
            if (socket == null || !socket.Connected)
            {
                LogWrite.WriteError("socket为null，或者未连接到远程计算机");
                return 0;
            }
            buffer.Initialize();
            // bytesLeft is the free space after the data read so far; each Receive writes at
            // totalBytesRead and is limited to that space.
            int bytesLeft = buffer.Length;

            //已成功读取的字节数
            int bytesRead = 0, totalBytesRead = 0;
            int result = 0; int receive_error = 0;
            // Counts empty polls. It is never reset when data arrives, so the limit applies to the
            // whole call.
            int count = 0;
            try
            {
                while (true)
                {
                    // Poll reports readable both when data is waiting and when the peer has closed
                    // the connection; in the second case Receive returns 0 and the reply ends as
                    // incomplete.
                    bool isReceSek = socket.Poll(receiveOutTime*1000, SelectMode.SelectRead);
                    if (isReceSek)
                    {
                        bytesRead = socket.Receive(buffer, totalBytesRead, bytesLeft, SocketFlags.None);
                        bytesLeft -= bytesRead;
                        totalBytesRead += bytesRead;
                        // The whole received prefix is decoded again each round, so a multi-byte
                        // UTF-8 character split across two reads decodes correctly once its last
                        // byte arrives.
                        String str = Encoding.UTF8.GetString(buffer, 0, totalBytesRead);
                        LogWrite.WriteInfo("接收到数据：" + str);
                        // A reply counts as complete only when the text received so far ends in
                        // "#". A read that stops short of it keeps reading while data arrives and
                        // buffer space remains; otherwise it returns 0, and every caller treats 0
                        // as failure.
                        if (str.Trim().EndsWith("#"))
                        {
                            LogWrite.WriteInfo("内容正确");
                            // Drops the 11-character header ("ZDEPS" plus six digits) and the
                            // final "#". Example: "ZDEPS000016<r/>#" is 16 characters, and
                            // Substring(11, 4) gives "<r/>". The length digits are not checked;
                            // only the trailing "#" decides completeness. Text shorter than 12
                            // characters makes Substring throw ArgumentOutOfRangeException, which
                            // the catch clauses below do not cover.
                            receivedMessage = str.Substring(11, str.Length - 12);//前面多12个字节，后面多1各字节
                            receive_error = 0;
                            return 1;
                        }
                        else if (bytesRead > 0 && bytesLeft > 0)
                        {
                            continue;
                        }
                        else
                        {
                            LogWrite.WriteInfo("内容错误");
                            receive_error = 0;
                            return 0;
                        }
                    }
                    else
                    {
                        // Nothing was readable within 250 ms, so wait another 100 ms and count the
                        // miss.
                        Thread.Sleep(100);
                        count++;
                        if (count >= receiveOutTime)
                        {
                            LogWrite.WriteInfo("接收数据超时");
                            receive_error = -1;
                            // After 250 misses the loop ends and -1 is returned.
                            break;
                        }
                    }
                }
            }
            catch(SocketException ee)
            {
                // Socket failures and use of a closed socket both map to -3, which callers treat
                // like any other failure.
                receive_error = -3;
            }
            catch(ObjectDisposedException ode)
            {
                receive_error = -3;
            }
            return receive_error;
        }

        /// <summary>
        /// 将XML文档转换为协议字段
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        static byte[] ConvertXmlToString(XmlDocument xmlDoc)
        {
            // Serializes the document, flattens it onto one line and wraps it in the wire frame:
            // "ZDEPS", the total frame length in UTF-8 bytes as six digits, the XML, then "#".
            MemoryStream stream = new MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
            // of the XML declaration; the Replace below puts that attribute back.
            XmlTextWriter writer = new XmlTextWriter(stream, null);

            writer.Formatting = Formatting.Indented;

            xmlDoc.Save(writer);

            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);

            // The writer leaves the stream positioned at its end; without rewinding, ReadToEnd
            // would return nothing.
            stream.Position = 0;

            string xmlString1 = sr.ReadToEnd();

            sr.Close();
            stream.Close();

            // Removes the line breaks added by indented formatting; the indentation spaces between
            // elements remain.
            string xmlString2 = xmlString1.Replace("\r\n", "");
            //去掉传输时多余的字符串
            xmlString2 = xmlString2.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"UTF-8\"");

            // Counted in UTF-8 bytes, not characters, so a CJK character such as one in a plate
            // number adds three to the length.
            byte[] length = Encoding.UTF8.GetBytes(xmlString2);

            // Adds 12 for the 5-character prefix, the 6-digit length and the 1-character
            // terminator, so the field holds the whole frame size. Example: a 100-byte body gives
            // "ZDEPS000112…#", 112 bytes in total. A frame over 999,999 bytes would print more
            // than six digits.
            xmlString2 = "ZDEPS" + (length.Length + 12).ToString("000000") + xmlString2 + "#";//首尾一共多余的为12个字节

            LogWrite.WriteInfo("SEND:\r\n" + xmlString2);

            byte[] buffer = Encoding.UTF8.GetBytes(xmlString2);


            return buffer;
        }

        /// <summary>
        /// Sends GetVCIState and returns the server's code and msg fields. It returns true whenever
        /// a reply arrives and parses, whatever the code, so the retries in startTest only cover
        /// failed exchanges.
        /// </summary>
        public bool getVCIState(out string code,out string msg)
        {
            code = "0";
            msg = "";

            #region "构造发送的协议"
            // Every command is a document whose root is request with one cmd child naming the
            // operation; ConvertXmlToString frames it for sending.
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetVCIState";

            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            // Short pause before reading; RecvData also waits for data on its own, polling up to
            // 250 ms at a time.
            Thread.Sleep(100);
            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            // RecvData returns 1 only for a complete "#"-terminated reply; 0, -1 and -3 all fall
            // to the else branch.
            if (RecvData(socket, out msgrece) > 0)
            {
                // ReadXml infers tables from the reply. The code expects a table named "response"
                // whose first row holds code and msg; a missing table or column throws, and
                // nothing in this method catches it.
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                // A null resolver stops the reader from fetching external DTDs or entities named
                // in the reply.
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                code = table2.Rows[0]["code"].ToString();
                msg = table2.Rows[0]["msg"].ToString();
                return true;
            }
            else
            {
                msg = "接收数据失败";
                return false;
            }
        }

        /// <summary>
        /// 等待ECU结果
        /// </summary>
        private void waitanser()
        {
            // Runs on th_wait after StartTest is sent. Every branch returns, so the body runs
            // once. It waits for the StartTest reply, which RecvData gives up on after about 87.5
            // s of silence. For a full or new-car OBD test it then queries the server item by item
            // and stores the result. Every exit clears isWaiting, which is the flag getTestState
            // watches.
            while (true) {
                //等待服务端的回复
                byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
                string msgrece = "";
                // This reply answers StartTest; the queries below are sent only after it arrives
                // with code "0".
                if (RecvData(socket, out msgrece) > 0)
                {
                    ReceivedFile = msgrece;
                    DataSet ds = new DataSet();
                    StringReader a = new StringReader(msgrece);
                    XmlTextReader readdoc = new XmlTextReader(a);
                    readdoc.XmlResolver = null;
                    ds.ReadXml(readdoc);
                    DataTable table2 = ds.Tables["response"];
                    string code = table2.Rows[0]["code"].ToString();
                    string cmd = table2.Rows[0]["cmd"].ToString();
                    // Code "0" means the server reached the vehicle ECU; any other code is
                    // reported as an ECU communication failure.
                    if (code == "0")
                    {
                        // Read back by getVCIState().
                        VCIisConnected = true;
                        #region "获取结果"
                        // Only these two test items gather OBD data; any other item ends without a
                        // result.
                        if(itemNow==ENUM_STARTTEST_ITEM.STARTTEST_ALL || itemNow==ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                        {
                            
                            // rllx_intest is 1 when startTest received the fuel type "柴油" and 0
                            // for anything else, so every non-diesel fuel takes the gasoline path.
                            if (rllx_intest == 0)
                            {
                                #region 汽油
                                // sus starts true and is cleared by the readiness and lamp checks
                                // below; it becomes OBD检测结果.
                                bool sus = true;
                                obd_gas_result res = new obd_gas_result();

                                #region "obd要求"

                                // Each query is a separate request and reply on the shared socket,
                                // made strictly in this order. A failure is only logged, and the
                                // field keeps whatever the query had assigned before failing,
                                // usually its initial empty or zero value.
                                if (!getOBDTypeInf(out res.OBD要求, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getOBDTypeInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "VIN"
                                // The VIN field is filled from the FreezeData column of a
                                // GetFreezeData reply, which is what getVINInf reads.
                                if (!getVINInf(out res.VIN, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getVINInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "ODO"
                                if (!getMileageInf(out res.ODO, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getMileageInf失败:" + recievefailmsg);
                                }
                                #endregion


                                #region "MIL“
                                if (!getDTCMileageInf(out res.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getDTCMileageInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "CALID"
                                // Fills the engine and post-processing CVN/CALID pairs, but the
                                // post-processing pair is overwritten with empty strings further
                                // down.
                                if (!getECUInf( out res.发动机CVN,out res.发动机CALID, out res.后处理控制单元CVN,out res.后处理控制单元CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                }
                                #endregion
                                #region "故障代码"

                                // A failed read leaves the code text empty, and the lamp step
                                // below then turns a lamp value of 0 into 1.
                                if (!getDTCInf(out res.OBD故障代码个数, out res.OBD故障代码, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }
                                #endregion
                                #region "就绪状态"

                                // A new-car OBD test skips the readiness query and marks all four
                                // monitors as 1, so the readiness checks below pass.
                                if (!(itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST))
                                {
                                    if (!getGasReadyInf(out res.催化器, out res.氧传感器, out res.氧传感器加热器, out res.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    res.催化器 = 1;
                                    res.氧传感器 = 1;
                                    res.氧传感器加热器 =1;
                                    res.废气再循环 = 1;
                                }

                                #endregion
                                #region "IUPR"

                                // The GPF groups always come back as zeros from getGasIUPR.
                                if (!getGasIUPR(out res.催化器组1, out res.催化器组2, out res.氧传感器组1, out res.氧传感器组2, out res.EVAP, out res.EGR和VVT, out res.GPF组1, out res.GPF组2, out res.二次空气喷射系统, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }
                                #endregion



                                #region "故障灯"
                                // getLampStateInf yields 1 when the server's LampState is "0" and
                                // 0 otherwise, including after a failed query.
                                if (!getLampStateInf(out res.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }
                                // Worked cases: a lamp value of 1 clears the codes and sets the
                                // count to "0". A lamp value of 0 with no codes becomes 1. A lamp
                                // value of 0 with codes such as "P0300:x" stays 0 and fails the
                                // test below.
                                if (res.OBD故障指示器点亮 == 1)
                                {
                                    res.OBD故障代码 = "";
                                    res.OBD故障代码个数 = "0";
                                }
                                else if (res.OBD故障代码 == "") //如果故障代码为空，但是故障等点亮，故障灯改为1
                                {
                                    res.OBD故障指示器点亮 = 1;
                                }
                                #endregion

                                #region "其他参数设置"
                                // Fixed values set after all queries: the post-processing
                                // CALID/CVN read by getECUInf are blanked, and the indicator,
                                // communication and failure-reason fields get constants.
                                res.后处理控制单元CALID = "";
                                res.后处理控制单元CVN = "";
                                res.其他控件单元CALID = "";
                                res.其他控件单元CVN = "";
                                res.OBD故障指示器 = 1; //无数据
                                res.OBD通讯情况 = 1;
                                res.OBD通讯失败原因 = 0;
                                // Each readiness value is 1 unless the server sent "2", so the sum
                                // reaches 4 only when no monitor reported "2". A sum of 4 gives 1
                                // and any lower sum gives 0. Example: CC is "2" and the rest are
                                // not, so the sum is 3 and the field is 0.
                                res.就绪状态未完成项目 = ((res.催化器 + res.氧传感器 + res.氧传感器加热器 + res.废气再循环) < 4 ? 0 : 1);

                                // The test fails if fewer than two monitors are 1 or the lamp
                                // value is 0. Example: a sum of 1 fails; a sum of 2 with lamp
                                // value 1 passes.
                                if (res.催化器 + res.氧传感器 + res.氧传感器加热器 + res.废气再循环 < 2) sus = false;
                                if (res.OBD故障指示器点亮 == 0) sus = false;
                                res.OBD检测结果 = (sus ? 1 : 0);

                                #endregion
                                // The result is stored before isReceivedResult and isWaiting
                                // change, in program order, so the getters read this object once
                                // the flags show completion.
                                gas_result = res;
                                isReceivedResult = true;
                                isWaiting = false;
                                return ;
                                #endregion
                            }
                            else
                            {
                                #region 柴油
                                // Diesel path: the same order of queries, using the diesel
                                // readiness and IUPR sets.
                                bool sus = true;
                                obd_diesel_result res = new obd_diesel_result();

                                #region "OBD要求"

                                if (!getOBDTypeInf(out res.OBD要求, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getOBDTypeInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "VIN
                                if (!getVINInf(out res.VIN, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getVINInf失败:" + recievefailmsg);
                                }                                
                                #endregion

                                #region "ODO"
                                if (!getMileageInf(out res.ODO, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getMileageInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "MIL"
                                if (!getDTCMileageInf(out res.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("getDTCMileageInf失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "CALID"
                                if (!getECUInf(out res.发动机CVN, out res.发动机CALID, out res.后处理控制单元CVN, out res.后处理控制单元CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取CALID失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "故障代码"

                                if (!getDTCInf(out res.OBD故障代码个数, out res.OBD故障代码, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "就绪状态"

                                if (!(itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST))
                                {
                                    // Diesel readiness covers five monitors, SCR, POC, DOC, DPF
                                    // and EGR, each 1 unless the server sent "2".
                                    if (!getDieselReadyInf(out res.SCR, out res.POC, out res.DOC, out res.DPF, out res.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    res.SCR = 1;
                                    res.POC = 1;
                                    res.DOC = 1;
                                    res.DPF = 1;
                                    res.废气再循环 = 1;
                                }
                                #endregion

                                #region "IUPR"

                                if (!getDieselIUPR(out res.NMHC催化器监测,out res.NOx催化器监测,out res.NOx吸附器监测,out res.PM捕集器监测,out res.废气传感器监测,out res.EGR和VVT监测,out res.增压压力监测, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }
                                #endregion

                                #region "故障灯"
                                if (!getLampStateInf(out res.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }
                                if (res.OBD故障指示器点亮 == 1)
                                {
                                    res.OBD故障代码 = "";
                                    res.OBD故障代码个数 = "0";
                                }
                                else if (res.OBD故障代码 == "") //如果故障代码为空，但是故障等点亮，故障灯改为1
                                {
                                    res.OBD故障指示器点亮 = 1;
                                }
                                #endregion

                                #region "其他参数设置"
                                res.后处理控制单元CALID = "";
                                res.后处理控制单元CVN = "";
                                res.其他控件单元CALID = "";
                                res.其他控件单元CVN = "";
                                res.OBD故障指示器 = 1; //服务器端无数据
                                res.OBD通讯情况 = 1;
                                res.OBD通讯失败原因 = 0;
                                // There are five monitors here: a sum of 5 gives 1 and anything
                                // lower gives 0, and the test fails below 3 or with lamp value 0.
                                // Example: SCR and DPF report "2", so the sum is 3 and 就绪状态未完成项目
                                // is 0, yet the test still passes if the lamp value is 1.
                                res.就绪状态未完成项目 = ((res.SCR + res.POC + res.DOC + res.DPF + res.废气再循环) < 5 ? 0 : 1);
                                if (res.SCR + res.POC + res.DOC + res.DPF + res.废气再循环 <3) sus = false;
                                if (res.OBD故障指示器点亮 == 0) sus = false;
                                res.OBD检测结果 = (sus ? 1 : 0);

                                #endregion

                                diesel_result = res;
                                isReceivedResult = true;
                                isWaiting = false;
                                return ;
                                #endregion
                            }
                        }
                        else
                        {
                            // Other test items get no OBD result; the result getters will return
                            // false with the current recievefailmsg.
                            isReceivedResult = false;
                            isWaiting = false;
                            return ;
                        }

                        #endregion
                    }
                    else
                    {
                        // The StartTest reply carried a nonzero code, so getVCIState() now reports
                        // false.
                        VCIisConnected = false;
                        recievefailmsg = "连接ECU通讯不成功";
                        isReceivedResult = false;
                        isWaiting = false;
                        return ;
                    }
                }
                else
                {
                    // No complete reply arrived within RecvData's limits, or the connection closed
                    // or failed.
                    recievefailmsg = "接收结果错误";
                    isWaiting = false;
                    isReceivedResult = false;
                    return;
                }
            }
        }

        /// <summary>
        /// 获取汽油的IUPR值
        /// </summary>
        /// <param name="催化器组1"></param>
        /// <param name="催化器组2"></param>
        /// <param name="氧传感器组1"></param>
        /// <param name="氧传感器组2"></param>
        /// <param name="EVAP"></param>
        /// <param name="EGR和VVT"></param>
        /// <param name="GPF组1"></param>
        /// <param name="GPF组2"></param>
        /// <param name="二次空气喷射系统"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2, out IUPR_Data EVAP, out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2, out IUPR_Data 二次空气喷射系统, out string msg)
        {
            // Every output starts at zeros, so a failed exchange still returns usable objects. The
            // reply must carry an integer OMCEC in the data table. Each monitor then takes a
            // completion count and a condition count, storing any non-numeric value as "0", and
            // gets its rate from getIUPRRate applied to the condition count and OMCEC.
            催化器组1 = new IUPR_Data(0,0,0);
            催化器组2 = new IUPR_Data(0, 0, 0);
            氧传感器组1 = new IUPR_Data(0, 0, 0);
            氧传感器组2 = new IUPR_Data(0, 0, 0);
            EVAP = new IUPR_Data(0, 0, 0);
            EGR和VVT = new IUPR_Data(0, 0, 0);
            GPF组1 = new IUPR_Data(0, 0, 0);
            GPF组2 = new IUPR_Data(0, 0, 0);
            二次空气喷射系统 = new IUPR_Data(0, 0, 0);
            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetIUPR";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    double value;
                    table2 = ds.Tables["data"];
                    int OMCEC;
                    
                    // OMCEC must parse as an integer or the whole IUPR read fails, and the monitor
                    // outputs keep their zero defaults.
                    if (!int.TryParse(table2.Rows[0]["OMCEC"].ToString(), out OMCEC))
                    {
                        msg = "获取ECU信息失败,OMCEC=" + table2.Rows[0]["OMCEC"].ToString();
                        return false;
                    }
                    
                    // Round-tripping through double normalizes the text, so "012" becomes "12".
                    // Because ToString and double.Parse use the same culture, the Parse on the
                    // following line reads that text back without failing.
                    催化器组1.FinishTimes = double.TryParse(table2.Rows[0]["CMCCB1"].ToString(), out value) ?value.ToString():"0";
                    催化器组1.FinishTimesInCondition = double.TryParse(table2.Rows[0]["CMCECB1"].ToString(), out value) ? value.ToString() : "0";
                    催化器组1.IUPRRate = getIUPRRate(double.Parse(催化器组1.FinishTimesInCondition), OMCEC);

                    催化器组2.FinishTimes = double.TryParse(table2.Rows[0]["CMCCB2"].ToString(), out value) ? value.ToString() : "0";
                    催化器组2.FinishTimesInCondition = double.TryParse(table2.Rows[0]["CMCECB2"].ToString(), out value) ? value.ToString() : "0";
                    催化器组2.IUPRRate = getIUPRRate(double.Parse(催化器组2.FinishTimesInCondition), OMCEC);

                    氧传感器组1.FinishTimes = double.TryParse(table2.Rows[0]["O2SMCCB1"].ToString(), out value) ? value.ToString() : "0";
                    氧传感器组1.FinishTimesInCondition = double.TryParse(table2.Rows[0]["O2SMCECB1"].ToString(), out value) ? value.ToString() : "0";
                    氧传感器组1.IUPRRate = getIUPRRate(double.Parse(氧传感器组1.FinishTimesInCondition), OMCEC);

                    氧传感器组2.FinishTimes = double.TryParse(table2.Rows[0]["O2SMCCB2"].ToString(), out value) ? value.ToString() : "0";
                    氧传感器组2.FinishTimesInCondition = double.TryParse(table2.Rows[0]["O2SMCECB2"].ToString(), out value) ? value.ToString() : "0";
                    氧传感器组2.IUPRRate = getIUPRRate(double.Parse(氧传感器组2.FinishTimesInCondition), OMCEC);

                    EVAP.FinishTimes = double.TryParse(table2.Rows[0]["EVAPC"].ToString(), out value) ? value.ToString() : "0";
                    EVAP.FinishTimesInCondition = double.TryParse(table2.Rows[0]["EVAPEC"].ToString(), out value) ? value.ToString() : "0";
                    EVAP.IUPRRate = getIUPRRate(double.Parse(EVAP.FinishTimesInCondition), OMCEC);

                    EGR和VVT.FinishTimes = double.TryParse(table2.Rows[0]["EGRC"].ToString(), out value) ? value.ToString() : "0";
                    EGR和VVT.FinishTimesInCondition = double.TryParse(table2.Rows[0]["EGREC"].ToString(), out value) ? value.ToString() : "0";
                    EGR和VVT.IUPRRate = getIUPRRate(double.Parse(EGR和VVT.FinishTimesInCondition), OMCEC);

                    // The GPF groups are fixed at zero; no GPF columns are read from the reply.
                    GPF组1.FinishTimes = "0";
                    GPF组1.FinishTimesInCondition = "0";
                    GPF组1.IUPRRate = "0";


                    GPF组2.FinishTimes = "0";
                    GPF组2.FinishTimesInCondition = "0";
                    GPF组2.IUPRRate = "0";

                    // Secondary air injection uses the AMCCC and AMCEC columns.
                    二次空气喷射系统.FinishTimes = double.TryParse(table2.Rows[0]["AMCCC"].ToString(), out value) ? value.ToString() : "0";
                    二次空气喷射系统.FinishTimesInCondition = double.TryParse(table2.Rows[0]["AMCEC"].ToString(), out value) ? value.ToString() : "0";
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

        /// <summary>
        /// 获取柴油的IUPR值
        /// </summary>
        /// <param name="NMHC催化器监测"></param>
        /// <param name="NOx催化器监测"></param>
        /// <param name="NOx吸附器监测"></param>
        /// <param name="PM捕集器监测"></param>
        /// <param name="废气传感器监测"></param>
        /// <param name="EGR和VVT监测"></param>
        /// <param name="增压压力监测"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测,  out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测, out string msg)
        {

            // Same exchange as getGasIUPR, but the outputs start from the parameterless IUPR_Data
            // constructor, and seven diesel monitors are read, each from a pair of columns such as
            // NMHCC and NMHCEC.
            NMHC催化器监测 = new IUPR_Data();
            NOx催化器监测 = new IUPR_Data();
            NOx吸附器监测 = new IUPR_Data();
            PM捕集器监测 = new IUPR_Data();
            废气传感器监测 = new IUPR_Data();
            EGR和VVT监测 = new IUPR_Data();
            增压压力监测 = new IUPR_Data();
            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetIUPR";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";
            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    double value;
                    table2 = ds.Tables["data"];
                    int OMCEC;

                    // A non-integer OMCEC fails the read, with its raw text placed in msg.
                    if (!int.TryParse(table2.Rows[0]["OMCEC"].ToString(), out OMCEC))
                    {
                        msg = "获取ECU信息失败,OMCEC=" + table2.Rows[0]["OMCEC"].ToString();
                        return false;
                    }

                    NMHC催化器监测.FinishTimes = double.TryParse(table2.Rows[0]["NMHCC"].ToString(), out value) ? value.ToString() : "0";
                    NMHC催化器监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["NMHCEC"].ToString(), out value) ? value.ToString() : "0";
                    NMHC催化器监测.IUPRRate = getIUPRRate(double.Parse(NMHC催化器监测.FinishTimesInCondition), OMCEC);

                    NOx催化器监测.FinishTimes = double.TryParse(table2.Rows[0]["NOXCC"].ToString(), out value) ? value.ToString() : "0";
                    NOx催化器监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["NOXCEC"].ToString(), out value) ? value.ToString() : "0";
                    NOx催化器监测.IUPRRate = getIUPRRate(double.Parse(NOx催化器监测.FinishTimesInCondition), OMCEC);

                    NOx吸附器监测.FinishTimes = double.TryParse(table2.Rows[0]["NOXAC"].ToString(), out value) ? value.ToString() : "0";
                    NOx吸附器监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["NOXAEC"].ToString(), out value) ? value.ToString() : "0";
                    NOx吸附器监测.IUPRRate = getIUPRRate(double.Parse(NOx吸附器监测.FinishTimesInCondition), OMCEC);

                    PM捕集器监测.FinishTimes = double.TryParse(table2.Rows[0]["PMC"].ToString(), out value) ? value.ToString() : "0";
                    PM捕集器监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["PMEC"].ToString(), out value) ? value.ToString() : "0";
                    PM捕集器监测.IUPRRate = getIUPRRate(double.Parse(PM捕集器监测.FinishTimesInCondition), OMCEC);

                    废气传感器监测.FinishTimes = double.TryParse(table2.Rows[0]["WSC"].ToString(), out value) ? value.ToString() : "0";
                    废气传感器监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["WSEC"].ToString(), out value) ? value.ToString() : "0";
                    废气传感器监测.IUPRRate = getIUPRRate(double.Parse(废气传感器监测.FinishTimesInCondition), OMCEC);

                    EGR和VVT监测.FinishTimes = double.TryParse(table2.Rows[0]["EGRC"].ToString(), out value) ? value.ToString() : "0";
                    EGR和VVT监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["EGREC"].ToString(), out value) ? value.ToString() : "0";
                    EGR和VVT监测.IUPRRate = getIUPRRate(double.Parse(EGR和VVT监测.FinishTimesInCondition), OMCEC);

                    增压压力监测.FinishTimes = double.TryParse(table2.Rows[0]["PPC"].ToString(), out value) ? value.ToString() : "0";
                    增压压力监测.FinishTimesInCondition = double.TryParse(table2.Rows[0]["PPEC"].ToString(), out value) ? value.ToString() : "0";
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
        /// Sends GetOBDType and returns the Tpye column of the data table. Like the other
        /// single-value queries, it returns false with a fixed message when the exchange fails or
        /// the code is not "0". Parse errors and missing tables or columns throw to the caller.
        /// </summary>
        bool getOBDTypeInf(out string OBDtype, out string msg)
        {
            msg = "";
            OBDtype = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetOBDType";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    table2 = ds.Tables["data"];
                    OBDtype = table2.Rows[0]["Tpye"].ToString();
                    return true;

                  
                }
                else
                {
                    msg = "获取OBDType信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取OBDType信息失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetFreezeData and returns the FreezeData column through the out parameter named
        /// OBDtype; waitanser stores that value in the VIN field.
        /// </summary>
        bool getVINInf(out string OBDtype, out string msg)
        {
            msg = "";
            OBDtype = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetFreezeData";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    table2 = ds.Tables["data"];
                    OBDtype = table2.Rows[0]["FreezeData"].ToString();
                    return true;


                }
                else
                {
                    msg = "获取FreezeData信息失败";
                    return false;
                }
            }
            else
            {
                msg = "获取FreezeData信息失败";
                return false;
            }
        }

        /// <summary>
        /// Sends GetDTCMileage and returns the Mileage column; waitanser stores it in MIL点亮后行驶里程.
        /// </summary>
        bool getDTCMileageInf(out string OBDtype, out string msg)
        {
            msg = "";
            OBDtype = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetDTCMileage";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    table2 = ds.Tables["data"];
                    OBDtype = table2.Rows[0]["Mileage"].ToString();
                    return true;


                }
                else
                {
                    msg = "获取DTCMileage信息失败";
                    return false;
                }

            }
            else
            {
                msg = "获取OBDType信息失败";
                return false;
            }
        }
        
        /// <summary>
        /// Sends GetMileage and reads the same Mileage column name as getDTCMileageInf, differing
        /// only in the command; waitanser stores the value as ODO.
        /// </summary>
        bool getMileageInf(out string OBDtype, out string msg)
        {
            msg = "";
            OBDtype = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetMileage";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    table2 = ds.Tables["data"];
                    OBDtype = table2.Rows[0]["Mileage"].ToString();
                    return true;


                }
                else
                {
                    msg = "获取DTCMileage信息失败";
                    return false;
                }

            }
            else
            {
                msg = "获取OBDType信息失败";
                return false;
            }
        }
        /// <summary>
        /// Sends GetECUInfo and returns four columns. The out order is engine CVN, engine CALID,
        /// post-processing CVN, post-processing CALID, and callers must pass their fields in that
        /// order.
        /// </summary>
        bool getECUInf(out string CVN,out string CALID, out string HCLCVN, out string HCLCALID, out string msg)
        {
            CVN = "";
            CALID = "";
            HCLCVN = "";
            HCLCALID = "";

            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetECUInfo";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    table2 = ds.Tables["data"];
                    CALID = table2.Rows[0]["EngineCALID"].ToString();
                    CVN = table2.Rows[0]["EngineCVN"].ToString();
                    HCLCALID = table2.Rows[0]["PostProcessingCALID"].ToString();
                    HCLCVN = table2.Rows[0]["PostProcessingCVN"].ToString();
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
        /// 获取故障灯状态 0=灭，1=亮
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool getLampStateInf(out int 故障灯是否点亮, out string msg)
        {
            // Starts at 0, so a failed send or receive leaves the lamp value at 0.
            故障灯是否点亮 = 0;
            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetLampState";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                {
                    // Only the exact text "0" gives 1; "1", an empty cell or any other text gives
                    // 0.
                    table2 = ds.Tables["data"];
                    故障灯是否点亮 = table2.Rows[0]["LampState"].ToString() == "0"?1:0;  //电压值等于0的时候等于亮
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
        /// Sends GetDTC and builds content from numbered columns, passing count through as text.
        /// Example: Count "2" with DTC1 P0300, Detail1 a, DTC2 P0420, Detail2 b gives
        /// "P0300:a;P0420:b". A count of "0" or a negative count gives empty content. A non-numeric
        /// count or a missing numbered column is caught, clears both outputs and returns false.
        /// </summary>
        bool getDTCInf(out string count,out string content, out string msg)
        {
            count = "";
            content = "";
            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetDTC";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                if (code == "0")
                { 
                    try
                    {
                    table2 = ds.Tables["data"];
                    count = table2.Rows[0]["Count"].ToString();
                    int Count = int.Parse(count);
                    for (int i=0;i<Count;++i)
                    {
                        content += table2.Rows[0]["DTC" + (i + 1).ToString()].ToString() + ":" +
                                   table2.Rows[0]["Detail" + (i + 1).ToString()].ToString();
                        // The separator goes only between entries, never after the last one.
                        if(i<Count-1)
                           content+=";";
                    }
                    return true;
                    }
                    catch (Exception e)
                    {
                        count = "";
                        content = "";
                        msg = "获取故障信息异常:" + e.Message;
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
        /// Sends GetSystemCheckState and maps each of CC, OS, OSH and EGR to 0 when the value is
        /// "2" and to 1 for any other text. The whole exchange sits inside try, so parse errors
        /// return false, but outputs assigned before the error keep their values.
        /// </summary>
        bool getGasReadyInf(out int 催化器, out int 氧传感器, out int 氧传感器加热器, out int 废气再循环, out string msg)
        {
            催化器 = 0;
            氧传感器 = 0;
            氧传感器加热器 = 0;
            废气再循环 = 0;
            msg = "";

            try
            {
                #region "构造发送的协议"
                XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

                XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

                xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

                XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

                XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
                cmd.InnerText = "GetSystemCheckState";


                root.AppendChild(cmd);//添加元素的子节点
                #endregion



                if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                    return false;

                //等待服务端的回复
                byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
                string msgrece = "";

                if (RecvData(socket, out msgrece) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader a = new StringReader(msgrece);
                    XmlTextReader readdoc = new XmlTextReader(a);
                    readdoc.XmlResolver = null;
                    ds.ReadXml(readdoc);
                    DataTable table2 = ds.Tables["response"];
                    string code = table2.Rows[0]["code"].ToString();
                    if (code == "0")
                    {
                        table2 = ds.Tables["data"];
                        催化器 = table2.Rows[0]["CC"].ToString() == "2" ? 0 : 1;
                        氧传感器 = table2.Rows[0]["OS"].ToString() == "2" ? 0 : 1;
                        氧传感器加热器 = table2.Rows[0]["OSH"].ToString() == "2" ? 0 : 1;
                        废气再循环 = table2.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;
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
            catch(Exception e)
            {
                msg = "获取就绪信息异常:" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Same command and mapping as getGasReadyInf, applied to the diesel columns SCR, POC, DOC,
        /// DPF and EGR.
        /// </summary>
        bool getDieselReadyInf(out int SCR, out int POC, out int DOC, out int DPF, out int 废气再循环, out string msg)
        {
            SCR = 0;
            POC = 0;
            DOC = 0;
            DPF = 0;
            废气再循环 = 0;
            msg = "";

            try
            {
                #region "构造发送的协议"
                XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

                XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

                xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

                XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

                XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
                cmd.InnerText = "GetSystemCheckState";


                root.AppendChild(cmd);//添加元素的子节点
                #endregion

                if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                    return false;

                //等待服务端的回复
                byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
                string msgrece = "";

                if (RecvData(socket, out msgrece) > 0)
                {
                    DataSet ds = new DataSet();
                    StringReader a = new StringReader(msgrece);
                    XmlTextReader readdoc = new XmlTextReader(a);
                    readdoc.XmlResolver = null;
                    ds.ReadXml(readdoc);
                    DataTable table2 = ds.Tables["response"];
                    string code = table2.Rows[0]["code"].ToString();
                    if (code == "0")
                    {
                        table2 = ds.Tables["data"];
                       
                        SCR = table2.Rows[0]["SCR"].ToString() == "2" ? 0 : 1;
                        POC = table2.Rows[0]["POC"].ToString() == "2" ? 0 : 1;
                        DOC = table2.Rows[0]["DOC"].ToString() == "2" ? 0 : 1;
                        DPF = table2.Rows[0]["DPF"].ToString() == "2" ? 0 : 1;
                        废气再循环 = table2.Rows[0]["EGR"].ToString() == "2" ? 0 : 1;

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
            catch(Exception e)
            {
                msg = "获取就绪信息异常:"+e.Message;
                return false;
            }
        }


        /// <summary>
        /// Sends GetRTData and fills a gasoline real-time structure; any numeric column that fails
        /// to parse becomes 0. framehead 2, length 100, cs 0 and frameend 3 are fixed values
        /// written into the structure, which the sender loop turns into bytes.
        /// </summary>
        bool getGasRealData(out obdGasrealdata gasdata)
        {
            gasdata = new obdGasrealdata();
            string msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetRTData";
            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                try
                {
                    DataSet ds = new DataSet();
                    StringReader a = new StringReader(msgrece);
                    XmlTextReader readdoc = new XmlTextReader(a);
                    readdoc.XmlResolver = null;
                    ds.ReadXml(readdoc);
                    DataTable table2 = ds.Tables["response"];
                    string code = table2.Rows[0]["code"].ToString();
                    string cmd_rece = table2.Rows[0]["cmd"].ToString();
                    // Rejects a reply whose code is not "0" or whose echoed cmd is not GetRTData.
                    if (code == "0" && cmd_rece == "GetRTData")
                    {
                       
                        table2 = ds.Tables["data"];
                        gasdata.framehead = 2;
                        gasdata.length = 100;
                        double value;
                        gasdata.jqmjdkd = double.TryParse(table2.Rows[0]["SolarTermDoorPosition"].ToString(), out value)?value:0;
                        gasdata.jsfhz = double.TryParse(table2.Rows[0]["CalculationLoad"].ToString(), out value) ? value : 0;
                        gasdata.qycgqxh = double.TryParse(table2.Rows[0]["AirCoefficient"].ToString(), out value) ? value : 0;
                        // AirCoefficient feeds both qycgqxh and lambda.
                        gasdata.lambda = double.TryParse(table2.Rows[0]["AirCoefficient"].ToString(), out value) ? value: 0; 
                        gasdata.speed = double.TryParse(table2.Rows[0]["Velocity"].ToString(), out value) ? value: 0; ;
                        gasdata.rotatespeed = double.TryParse(table2.Rows[0]["EngineRev"].ToString(), out value) ? value : 0;
                        gasdata.jql = double.TryParse(table2.Rows[0]["MAF"].ToString(), out value) ? value : 0;
                        gasdata.jqyl = double.TryParse(table2.Rows[0]["MAP"].ToString(), out value) ? value : 0;
                        gasdata.nqywd = double.TryParse(table2.Rows[0]["CoolantTemp"].ToString(), out value) ? value : 0;
                        // yw is set to the same value just read into nqywd.
                        gasdata.yw = gasdata.nqywd;

                        //校验字
                        gasdata.cs = 0;
                        gasdata.frameend = 3;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                catch (Exception ce)
                {
                    // Parse errors are logged and reported as a missed sample, and the loop tries
                    // again on its next round.
                    LogWrite.WriteInfo("解析异常:" + ce.Message);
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
        /// Diesel counterpart of getGasRealData: framehead 1, length 140, and fourteen numeric
        /// columns. Parsing is not wrapped in try here, so an exception from a malformed reply
        /// leaves the method and reaches the diesel sender loop.
        /// </summary>
        bool getDieselRealData(out obdDesrealdata diedata)
        {
            diedata = new obdDesrealdata();
            string msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "GetRTData";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;

            //等待服务端的回复
            byte[] buffer_rece = new byte[10240];//客户端少了一个字节对于服务器
            string msgrece = "";

            if (RecvData(socket, out msgrece) > 0)
            {
                DataSet ds = new DataSet();
                StringReader a = new StringReader(msgrece);
                XmlTextReader readdoc = new XmlTextReader(a);
                readdoc.XmlResolver = null;
                ds.ReadXml(readdoc);
                DataTable table2 = ds.Tables["response"];
                string code = table2.Rows[0]["code"].ToString();
                string cmd_rece = table2.Rows[0]["cmd"].ToString();
                if (code == "0" && cmd_rece == "GetRTData")
                {

                    table2 = ds.Tables["data"];
                    diedata.framehead = 1;
                    diedata.length = 140;
                    double value;
                    diedata.ymkd = double.TryParse(table2.Rows[0]["ThrottlePosition"].ToString(), out value) ? value : 0;
                    diedata.speed = double.TryParse(table2.Rows[0]["Velocity"].ToString(), out value) ? value : 0;
                    diedata.power = double.TryParse(table2.Rows[0]["EngineOutputPower"].ToString(), out value) ? value : 0;
                    diedata.rotatespeed = double.TryParse(table2.Rows[0]["EngineRev"].ToString(), out value) ? value : 0;
                    diedata.jql = double.TryParse(table2.Rows[0]["MAF"].ToString(), out value) ? value : 0;
                    diedata.zyyl = double.TryParse(table2.Rows[0]["ChargeAirPressure"].ToString(), out value) ? value : 0;
                    diedata.hyl = double.TryParse(table2.Rows[0]["FuelConsumption"].ToString(), out value) ? value : 0;
                    diedata.nond = double.TryParse(table2.Rows[0]["NOXConcentration"].ToString(), out value) ? value : 0;
                    diedata.nspsl = double.TryParse(table2.Rows[0]["UreaInjectionVolume"].ToString(), out value) ? value : 0;
                    diedata.wd = double.TryParse(table2.Rows[0]["EGT"].ToString(), out value) ? value : 0;
                    diedata.klbjqyc = double.TryParse(table2.Rows[0]["DPFDifferentialPressure"].ToString(), out value) ? value : 0;
                    diedata.EGRkd = double.TryParse(table2.Rows[0]["EGRPosition"].ToString(), out value) ? value : 0;
                    diedata.rypsyl = double.TryParse(table2.Rows[0]["FuelDeliveryPressure"].ToString(), out value) ? value : 0;
                    diedata.nqywd = double.TryParse(table2.Rows[0]["CoolantTemp"].ToString(), out value) ? value : 0;
                    diedata.yw = diedata.nqywd;

                    //校验字
                    diedata.cs = 0;
                    diedata.frameend = 3;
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
        #region "发送实时数据的线程"
        /// <summary>
        /// Loop body for m_tSend, repeated while isReading is true. Each round lights the data LED
        /// and queries one gasoline sample. A sample that arrives goes to SendMessage on a new
        /// thread and is raised through OnUploadGasRT with the running index and VIN. Each round
        /// sleeps 200 ms with the LED on and 300 ms off, so samples arrive at most about every half
        /// second plus query time.
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {
            // isReading is checked only at the top, so after it is cleared the current round,
            // including both sleeps, still runs to its end.
            while (isReading)
            {
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action((() =>
                    {
                        myLED_OBD_data.IsLightLed = true;
                    })));

                obdGasrealdata data = new obdGasrealdata();
                if(getGasRealData(out data))
                {
                    // SendMessage receives the bytes from Struct_Transform.StructToBytes on its
                    // own thread, so this loop does not wait for it.
                    Thread th_send = new Thread(new ParameterizedThreadStart(SendMessage));
                    th_send.Start(Struct_Transform.StructToBytes(data));
                    // index is post-incremented, so after startTest sets it to 1 the first sample
                    // is reported as "1"; failed samples do not use up a number.
                    OnUploadGasRT((index++).ToString(), vin,data);
                }
                Thread.Sleep(200);//200ms检测一次ECU通讯，设置的太低，会导致超时时间增加，在føtest测试时不能连续检测
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action((() =>
                    {
                        myLED_OBD_data.IsLightLed = false;
                    })));
                Thread.Sleep(300);
            }
            
        }
        /// <summary>
        /// Same loop for diesel samples, raising OnUploadDiesRT instead.
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            while (isReading)
            {
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action((() =>
                    {
                        myLED_OBD_data.IsLightLed = true;
                    })));
                obdDesrealdata data = new obdDesrealdata();
                if (getDieselRealData(out data))
                {
                    Thread th_send = new Thread(new ParameterizedThreadStart(SendMessage));
                    th_send.Start(Struct_Transform.StructToBytes(data));
                    OnUploadDiesRT((index++).ToString(), vin, data);//扩展上传外部使用
                }
                Thread.Sleep(200);//200ms检测一次ECU通讯，设置的太低，会导致超时时间增加，在føtest测试时不能连续检测
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action((() =>
                    {
                        myLED_OBD_data.IsLightLed = false;
                    })));
                Thread.Sleep(300);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 伪继承接口统一
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        #region "通讯接口统一继承"
        public override bool startService(out string msg)
        {
            // Only creates the socket; the TCP connection is made by startTest's reconnect or by
            // the first SendData.
            LogWrite.WriteInfo("接口[开启服务]");
            if (init_equipment(out msg))
                return true;
            return false;
        }

        public override bool stopService(out string msg)
        {
            // Closes the shared socket and aborts the result thread; the real-time thread m_tSend
            // is left for endGetData to stop. An exception from Close or Abort comes back as false
            // with its message.
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                if (socket != null)
                    socket.Close();
                if (th_wait != null)
                    th_wait.Abort();
                return true;
            }
            catch(Exception e)
            {
                msg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 开始OBD检测
        /// </summary>
        /// <returns></returns>
        public override bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg,string DPF="")
        {
            // Records the VIN, restarts the sample index at 1 and keeps the test item, since
            // waitanser reads itemNow and rllx_intest on its own thread.
            this.vin = vin;
            index = 1;
            itemNow = item;
            LogWrite.WriteInfo("接口[开始检测]");
            if (rllx == "柴油") rllx_intest = 1; else rllx_intest = 0; 
            msg = "";
            string code = "";
            #region "重连"

            try
            {
                // Any running real-time loop is aborted before reconnecting, because reconnect
                // closes the socket that loop uses; errors from Abort are ignored.
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
            }
            catch
            {

            }

            try
            {
                // Every test starts on a new connection.
                if (!reconnect())
                {
                    msg = "连接南华服务器失败";
                    return false;
                }
            }
            catch
            {
                msg = "连接南华服务器失败";
                return false;
            }
            #endregion

            // Up to three attempts, 500 ms apart. Only a failed exchange counts as a failure,
            // since getVCIState returns true for any reply that parses.
            if(!getVCIState(out code,out msg))
            {
                Thread.Sleep(500);
                if (!getVCIState(out code, out msg))
                {
                    Thread.Sleep(500);
                    if (!getVCIState(out code, out msg))
                    {
                        msg = "VCI连接失败";
                        return false;
                    }
                }
            }

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "StartTest";


            root.AppendChild(cmd);//添加元素的子节点

            // The data element carries PlateNumber, VIN and FuelType, which is "2" for "柴油" and
            // "1" for anything else.
            XmlElement data= xmlDoc.CreateElement("data");//创建data元素节点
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
            FuelType.InnerText = rllx=="柴油"?"2":"1";
            Protocol.InnerText = "00";
            Colour.InnerText = "";
            VehicleType.InnerText = "";
            data.AppendChild(PlateNumber);
            data.AppendChild(VIN);
            data.AppendChild(FuelType);
            // cmd is already a child, so appending it again moves it to the end, and the request
            // ends up as cmd followed by data.
            root.AppendChild(cmd);//添加元素的子节点
            root.AppendChild(data);
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;
            else
            {
                // The flags are set before the thread starts, so getTestState reports a test in
                // progress as soon as this returns true; the result arrives later through
                // waitanser.
                isReceivedResult = false;//开始清除上次检测结果
                isWaiting = true;//设置等待标志
                wait_process = 1;
                try
                {
                    // Any exception from aborting the previous waiter is ignored so the new one
                    // still starts.
                    if (th_wait != null)
                        th_wait.Abort();    //结束上一个等待线程
                }
                catch { }
                th_wait = new Thread(waitanser);
                th_wait.Start();
                return true;
            }

        }

        /// <summary>
        /// Sends StopTest and, once it has been written, marks the test as ended. The result
        /// getters then report "检测被中止", and the waiting thread is aborted.
        /// </summary>
        public override bool endTest(out string msg)
        {
            LogWrite.WriteInfo("接口[结束检测]");
            msg = "";

            #region "构造发送的协议"
            XmlDocument xmlDoc = new XmlDocument();//在内存中创建XML文档

            XmlElement node = xmlDoc.CreateElement("", "request", ""); //创建request元素节点

            xmlDoc.AppendChild(node);//将元素节点添加到这个xml文档内

            XmlNode root = xmlDoc.SelectSingleNode("request");//查找作为根节点存在的request元素

            XmlElement cmd = xmlDoc.CreateElement("cmd");//创建cmd子元素节点
            cmd.InnerText = "StopTest";


            root.AppendChild(cmd);//添加元素的子节点
            #endregion

            if (!SendData(ConvertXmlToString(xmlDoc), out msg))
                return false;
            else
            {
                recievefailmsg = "检测被中止";
                isReceivedResult = false;
                isWaiting = false;
                wait_process = 0;
                try
                {
                    if (th_wait != null)
                        th_wait.Abort();    //结束等待线程
                    return true;
                }
                catch (Exception e)
                {
                    msg = e.Message;
                    LogWrite.WriteError("结束等待时发生异常：" + e.Message);
                    return false;
                }
            }

        }

        /// <summary>
        /// Requires a socket object, created by startService or startTest, but not a live
        /// connection, because SendData reconnects when needed. Any previous real-time thread is
        /// aborted before the gasoline loop starts.
        /// </summary>
        public override bool startGetGasData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            if (socket == null)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }
            try
            {
                // Set before the new thread starts, so its loop condition is already true when it
                // runs.
                isReading = true;
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
                m_tSend = new Thread(m_tSend_Gas_Elapsed);
                m_tSend.Start();
            }
            catch(Exception e)
            {
                msg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Diesel counterpart of startGetGasData, running m_tSend_Diesel_Elapsed.
        /// </summary>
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

        /// <summary>
        /// Clears isReading, then waits 1 s so the loop, whose sleeps add up to 500 ms a round, can
        /// finish its current round. Whatever is still running after that is aborted.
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
            catch(Exception e)
            {
                msg = e.Message;
                return false;
            }

        }

        /// <summary>
        /// True when no result wait is pending, which is also the state before any test has
        /// started; callers still need the result getters to learn whether the test succeeded.
        /// </summary>
        public override bool getTestState()
        {
            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            if (isWaiting)
                return false;   //仍在等待检测结果
            return true;    //测试已经返回
        }

        /// <summary>
        /// 获取VCI连接状态
        /// </summary>
        /// <returns></returns>
        public override bool getVCIState()
        {
            // Reflects the last StartTest reply handled by waitanser: true for code "0", false
            // otherwise.
            if (VCIisConnected) return true;
            return false;
        }

        /// <summary>
        /// Returns the stored gasoline result whenever isReceivedResult is set. That flag is shared
        /// with diesel tests, so the caller must use the getter that matches the fuel type passed
        /// to startTest. Otherwise result is a new default object and msg holds recievefailmsg.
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
        /// Diesel counterpart, returning diesel_result under the same shared flag.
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

        #endregion

    }
    #endregion
}
