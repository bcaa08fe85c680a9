/*
 * Builds request frames for the platform's HJ and LJZC messages and exchanges them over one TCP
 * connection shared by all instances. Each sender fills a Hashtable with field names and text
 * values, serialises it with Json.NET, wraps it with ConvertJsonToContent, writes it with
 * SendData, reads the reply with RecvData and extracts the payload with getJsonFromAck. Most
 * payloads are read as a status code and a message split on commas. The staff list, the vehicle
 * list and the time sync are read differently. init_equipment must succeed before any sender runs;
 * otherwise SendData returns -4 and the sender returns false with 发送失败. The table replays send one
 * frame per row and keep going past rows that fail to upload.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace TelriBex
{
    /// <summary>
    /// Client for one inspection line on the regulatory platform. Every request takes the static
    /// mutex, sends one framed message, waits for one framed reply, then releases the mutex. Most
    /// senders return true only for reply status "1". The per-second uploads fail only on an
    /// explicit "0".
    /// </summary>
    public class yjSocketControl
    {
        /// <summary>
        /// Rebuilt from HostIP and HostPort on every init_equipment call and used only as the
        /// target of Connect.
        /// </summary>
        private System.Net.IPEndPoint point;
        /// <summary>
        /// Static, so every yjSocketControl instance uses the same connection. The most recent
        /// init_equipment call decides which endpoint that is, and close_socket closes it for all
        /// instances.
        /// </summary>
        private static System.Net.Sockets.Socket socket;
        private System.Net.Sockets.Socket acceptedSocket;
        /// <summary>
        /// One lock for the whole process, shared by every instance just like the socket. Each
        /// request holds it from its send until its reply has been read, so two threads cannot
        /// interleave frames or consume each other's replies on the single connection.
        /// </summary>
        public static System.Threading.Mutex mutex = new System.Threading.Mutex(); //全局互斥量

        /// <summary>
        /// Multiplied by 1000 before Socket.Poll, which takes microseconds, so each write wait is
        /// 10 ms.
        /// </summary>
        private static int sendOutTime = 10;
        /// <summary>
        /// Gives a 15 × 1000 µs = 15 ms read poll in RecvData. The same number also caps the idle
        /// rounds there at 15.
        /// </summary>
        private static int receiveOutTime = 15;
        /// <summary>
        /// Set once by the constructor. It goes into every HJ frame header right after the type
        /// code and into the StationCode key of most bodies. The LJZC registration frame leaves it
        /// out.
        /// </summary>
        private string stationid;
        /// <summary>
        /// Also set once by the constructor. It follows stationid in HJ frame headers, forms the
        /// whole payload of the LJZC registration frame, and goes into SceneCode wherever a body
        /// has that key.
        /// </summary>
        private string lineid;

        //serial项目中使用的成员变量
        public int lugdownProcessIndex { get; set; }
        public int AsmProcessIndex { get; set; }



        private HtmlExtractor.Gb2312Encoding encoding = new HtmlExtractor.Gb2312Encoding();
        /// <summary>
        /// The constructor is the only one this class has and always replaces this value with its
        /// ip argument, so the initial value never reaches Connect. The same holds for HostPort
        /// below.
        /// </summary>
        private System.Net.IPAddress HostIP = System.Net.IPAddress.Parse("192.168.1.5");
        private int HostPort = 5464;
        private bool flag = true;
        private string receivedString = "";
        private bool receivedFlag = false;
        private System.Threading.Thread thread = null;
        bool receivedflag = false;
        /// <summary>
        /// Compared only with the exact text "V2.10", which makes sendCheckRecordData and
        /// sendCaliRecordData return true without sending anything. The constructor always
        /// overwrites this initial value with its version argument.
        /// </summary>
        string Version = "V2.13";
        string[] calitypename = { "检测线", "测功机", "分析仪", "流量计", "烟度计", "转速计", "油温传感器", "气象站", "OBD诊断仪", "氮氧化物分析仪" };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strIP"></param>
        /// <param name="strPort"></param>
        /// <param name="gltypename"></param>
        /// <param name="glid"></param>
        public yjSocketControl(string ip, string port, string stationid, string lineid, string version = "V2.13")
        {

            // IPAddress.Parse and int.Parse throw FormatException on malformed ip or port text, so
            // a bad configuration fails here rather than at connect time. stationid and lineid are
            // copied into every frame header unchanged.
            this.HostIP = System.Net.IPAddress.Parse(ip);
            this.HostPort = int.Parse(port);
            this.stationid = stationid;
            this.lineid = lineid;
            // The later comparison is exact and case-sensitive, so "v2.10" or "V2.10 " with a
            // trailing space still sends the HJ42 and HJ43 frames.
            this.Version = version;
        }

        /// <summary>
        ///  关闭通讯连接
        /// </summary>
        /// <returns></returns>
        public bool close_socket()
        {
            // Closes the shared socket for every instance. Errors are swallowed and the result is
            // always true. The field is not set to null; a later send fails on the Connected check.
            try
            {
                if (socket != null)
                    socket.Close();
            }
            catch
            {
            }

            return true;
        }

        #region   建立连接

        /// <summary>
        /// Overload for callers that do not need eisid. It returns the same success text or
        /// exception message as the other overload.
        /// </summary>
        public string init_equipment()
        {
            string eisid;
            return init_equipment(out eisid);
        }

        /// <summary>
        /// 建立通讯连接
        /// </summary>
        /// <returns></returns>
        public string init_equipment(out string eisid)
        {
            // Opens a new TCP connection and stores it in the shared static field, replacing the
            // socket every instance was using. Success is reported as a fixed text and failure as
            // the exception message, never as a thrown exception, so callers must compare the
            // returned string. eisid is always returned empty.
            eisid = "";
            // Connect blocks the calling thread and no timeout is set here. An unreachable host
            // therefore holds the thread until the operating system gives up, and that failure
            // comes back as the exception message.
            try
            {
                point = new System.Net.IPEndPoint(HostIP, HostPort);
                // The new socket is stored in the shared field before Connect runs. If Connect
                // throws, the field holds an unconnected socket, and every later send returns -4
                // from the Connected check until a later init_equipment succeeds.
                socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                socket.Connect(point);

                return "连接成功";
            }
            catch (Exception ee)
            {
                return ee.Message;
            }

        }
        #endregion

        //发送数据（socket，待发送字符串）
        /// <summary>
        /// 底层数组发送
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static int SendData(byte[] buffer)
        {
            // Every sender in this class writes through this overload, so their send failures are
            // the return codes of the two-argument SendData below.
            return SendData(socket, buffer);
        }

        public static int SendData(System.Net.Sockets.Socket socket, byte[] buffer)
        {
            // Writes the whole buffer to the given socket. Returns 0 when every byte went
            // out, -1 when the socket was not writable within a 10 ms poll, -2 when Send accepted
            // zero bytes, -3 on SocketException, and -4 when the socket is null or not connected
            // (closed). Callers treat any negative result as failure and release the mutex.
            // A null or empty buffer throws ArgumentException instead.
            if (socket == null || !socket.Connected)
            {
                return -4;
            }

            if (buffer == null || buffer.Length == 0)
            {
                // Every frame built in this class ends in "####", so the senders here never reach
                // this throw.
                throw new ArgumentException("参数buffer为null ,或者长度为 0");
            }

            // Each failure branch below sets its own code and breaks, so 0 is left only when the
            // last Send finished the buffer.
            int sendResult = 0;

            try
            {
                // Starts at the full frame length and counts down the bytes still to send, while
                // tempOffset counts up the bytes already sent. The two always add up to
                // buffer.Length.
                int dataLength = buffer.Length;
                int tempDataLength = 0;     // 发送数据至套接字后返回成功发送的数量 * /
                int tempOffset = 0;         // 向socket写入时的偏移量 * /

                // Each round must find the socket writable within the poll. One slow round ends
                // the call with -1, even if earlier rounds have already sent part of the frame.
                while (true)
                {
                    // 监视 Socket 的状态  
                    if (socket.Poll(sendOutTime * 1000, System.Net.Sockets.SelectMode.SelectWrite))
                    {
                        // 生成poll事件，检查Socket的状态 * /
                        tempDataLength = socket.Send(buffer, tempOffset, dataLength, System.Net.Sockets.SocketFlags.None);

                        // Send may accept only part of the request, so the remaining count and the
                        // offset move on by what it took. The loop repeats until nothing is left.
                        // Each round waits up to 10 ms for write space.
                        dataLength -= tempDataLength;
                        tempOffset += tempDataLength;

                        // Example: Send takes a 1000-byte frame as 600 and then 400 bytes. The
                        // first test sees dataLength 400 and continues; the second sees 0 with
                        // tempOffset 1000 and the call returns 0.
                        if (dataLength == 0)
                        {
                            sendResult = 0;
                            break;
                        }
                        else if (tempDataLength > 0)   // 继续发送直至所有数据发送完成 * /
                        {
                            continue;
                        }
                        else
                        {
                            // Send accepted nothing although bytes remain. Stopping here keeps the
                            // loop from spinning without progress.
                            sendResult = -2;           // 发送数据失败 * /
                            break;
                        }
                    }
                    else
                    {
                        sendResult = -1;
                        break;
                    }
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Covers errors thrown by Poll or Send. The number of bytes that had already gone
                // out is not reported.
                sendResult = -3;
            }

            return sendResult;
        }

        /// <summary>
        ///   发送数据（字符串）
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static int SendData(System.Net.Sockets.Socket socket, string buffer)
        {
            // Rejects a null or empty string before encoding. The text is encoded with
            // Encoding.Default, the system ANSI code page, and passed to the byte overload.
            if (buffer == null || buffer.Length == 0)
            {
                throw new ArgumentException("buffer为null或则长度为0.");
            }
            return SendData(socket, Encoding.Default.GetBytes(buffer));
        }

        //接受数据
        public static int RecvData(System.Net.Sockets.Socket socket, out string receivedMessage)
        {
            // Reads until the text received so far, decoded as GB2312 and trimmed, ends with
            // "####", then returns 1 with the whole text in receivedMessage. Other results: 0 when
            // the 2 MB buffer fills without a terminator, -1 after 15 idle polls, -2 when Receive
            // returns zero bytes, -3 on SocketException, and -4 when the socket is null or not
            // connected. Callers accept only results above 0.
            byte[] result = new byte[1024 * 1024 * 2];
            // Set before the connection check so that every early return hands back an empty
            // string. Only result 1 fills it with the received text.
            receivedMessage = "";
            if (socket == null || !socket.Connected)
            {
                return -4;
            }

            if (result == null || result.Length == 0)
            {
                throw new ArgumentException("buffer为null ,或者长度为 0");
            }
            // 初始化 
            result.Initialize();

            // Starts at 1024 × 1024 × 2 = 2,097,152 bytes and counts down the free space left in
            // result, while tempOffset counts up the bytes already stored.
            int dataLength = result.Length;
            int tempDataLength = 0;     // 从套接字接收到的数量  
            int tempOffset = 0;         // 从socket读取时的偏移量 
            int receiveResult = 0;
            int timeoutcount = 0;

            try
            {
                while (true)
                {
                    //收到数据后开始处理
                    if (socket.Poll(receiveOutTime * 1000, System.Net.Sockets.SelectMode.SelectRead))
                    {
                        // Receive returns whatever has arrived, up to the free space. One reply
                        // may therefore come in over several reads, each stored at tempOffset
                        // right after the previous one.
                        tempDataLength = socket.Receive(result, tempOffset, dataLength, System.Net.Sockets.SocketFlags.None);
                        dataLength -= tempDataLength;
                        tempOffset += tempDataLength;
                        // The buffer is decoded again from offset 0 after every read. A two-byte
                        // GB2312 character split across two reads therefore decodes correctly once
                        // its second byte arrives. The full text so far is logged on every read,
                        // not once per reply.
                        string s = System.Text.Encoding.GetEncoding("GB2312").GetString(result, 0, tempOffset);

                        ini.INIIO.saveSocketLogInf("[RECEIVE]:\r\n" + s);
                        // Only the trimmed end is tested. Whitespace after "####" is accepted. A
                        // read that holds the end of one frame and the start of the next does not
                        // end with "####", so the loop keeps waiting.
                        bool flag = s.Trim().EndsWith("####");
                        if (flag == true)
                        {
                            // receivedMessage keeps the untrimmed text, including any whitespace
                            // after "####". getJsonFromAck searches from the end with LastIndexOf,
                            // so that trailing text does not change the payload.
                            receivedMessage = s;
                            receiveResult = 1;
                            break;
                        }
                        else
                        {
                            // Reached only when the buffer is full. Receive is never asked for
                            // more than the remaining space, so dataLength reaches zero exactly at
                            // 2 MB.
                            if (dataLength == 0)
                            {
                                receiveResult = 0;
                                break;
                            }
                            else if (tempDataLength > 0)   // 继续接收直至所有数据接收完成
                            {
                                continue;
                            }

                            else
                            {
                                // Reached when the poll reports the socket readable but Receive
                                // returns 0, which is how a connection closed by the peer shows
                                // up. The text received so far is dropped, and receivedMessage
                                // stays empty.
                                receiveResult = -2;           // 接收数据失败
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Each idle round costs the 15 ms poll plus this 100 ms sleep. The counter
                        // is never reset when data arrives, so one reply gets about 15 × 115 ms ≈
                        // 1.7 s of total silence before -1 is returned.
                        System.Threading.Thread.Sleep(100);
                        if (++timeoutcount >= receiveOutTime)
                        {
                            receiveResult = -1;
                            break;
                        }
                    }

                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Also reached when the connection is reset during Poll or Receive.
                // receivedMessage stays empty and the caller sees a result below 1.
                receiveResult = -3;

            }
            return receiveResult;
        }





        /// <summary>
        ///  将字符串前增加长度
        /// </summary>
        /// <param name="lx"></param>
        /// <param name="jsonstring"></param>
        /// <returns></returns>
        byte[] ConvertJsonToContent(string lx, string jsonstring)
        {

            // Every HJ sender calls this while holding the mutex, just before SendData. The GUID
            // keeps each frame's header unique even when two frames are built within the same
            // second. Example: type "HJ05", station "S1" and line "L2" give 4 + 2 + 2 + 19 + 32 =
            // 59 header characters before "@@@".
            string contentstring = "";
            // Frame layout: type code, station id, line id, a 19-character "yyyy-MM-dd HH:mm:ss"
            // timestamp, the 32 hex digits of a new GUID with its dashes removed, "@@@", the JSON,
            // then "tek". The two ids are not padded or delimited. An empty jsonstring, as sent
            // for HJ02 and HJ26, puts "tek" directly after "@@@".
            contentstring = lx + stationid + lineid + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Guid.NewGuid().ToString().Replace("-", "") + "@@@" + jsonstring + "tek";

            // GB2312 encodes each Chinese character as two bytes and each ASCII character as one.
            // The checksum below runs over these bytes, not over the string's characters.
            byte[] databyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(contentstring);
            // The checksum is the XOR of every GB2312 byte up to and including "tek". It must be
            // computed before the checksum and "####" are appended. Example: bytes 0x41, 0x42,
            // 0x43 give 0x41^0x42 = 0x03, then 0x03^0x43 = 0x40, sent as "40".
            byte verifybit = 0x00;
            for (int i = 0; i < databyte.Length; i++)
            {
                verifybit = (byte)(verifybit ^ databyte[i]);
            }

            // "x2" always gives two digits, so 0x0A goes out as "0a". Only ASCII is appended here,
            // so re-encoding the longer string leaves the earlier bytes, and the checksum over
            // them, unchanged.
            contentstring = contentstring + verifybit.ToString("x2").ToLower() + "####";
            // The complete frame is logged, checksum and terminator included, before the caller
            // writes it to the socket.
            ini.INIIO.saveSocketLogInf("[SEND]:\r\n" + contentstring);
            databyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(contentstring);
            return databyte;
        }

        /// <summary>
        ///   生成注册字节数组
        /// </summary>
        /// <returns></returns>
        byte[] CreateRegContent()
        {

            // Called only by sendRegConnect, which builds this frame inside the mutex, as the HJ
            // senders do with theirs.
            string contentstring = "";
            // The registration frame has its own layout: "LJZC", the timestamp, "@@@", the line id
            // as payload, then "tek". It carries no station id and no GUID. The checksum and
            // "####" are built the same way as in ConvertJsonToContent.
            contentstring = "LJZC" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "@@@" + lineid + "tek";

            byte[] databyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(contentstring);
            byte verifybit = 0x00;
            for (int i = 0; i < databyte.Length; i++)
            {
                verifybit = (byte)(verifybit ^ databyte[i]);
            }

            contentstring = contentstring + verifybit.ToString("x2").ToLower() + "####";
            ini.INIIO.saveSocketLogInf("[SEND]:\r\n" + contentstring);
            databyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(contentstring);
            return databyte;
        }


        private string getJsonFromAck(string ackstring)
        {
            // The payload is the text between the last "@@@" and the last "tek", so the checksum
            // and "####" after it are dropped. Example: "...@@@1,ok" followed by "tek5c####"
            // yields "1,ok". Both markers must be present, with "tek" after "@@@", for the
            // Substring range to be valid. A payload that itself contains "tek" is cut at that
            // point.
            int firstindex = ackstring.LastIndexOf("@@@");
            // Adding 3 steps past the three "@" characters, so firstindex is the position of the
            // first payload character. Example: "@@@" starting at 40 gives firstindex 43.
            firstindex = firstindex + 3;

            // lastindex is the position of the last payload character, one before the "t" of
            // "tek". For example, "tek" at 47 gives 46.
            int lastindex = ackstring.LastIndexOf("tek") - 1;
            // Example: firstindex 43 and lastindex 46 give a length of 4. A reply with nothing
            // between "@@@" and "tek" gives a length of 0 and an empty payload, which every caller
            // reports as 解析到json内容为空.
            int jsonlength = lastindex - firstindex + 1;
            // Every sender calls this after releasing the mutex and outside its try block. An
            // exception from Substring therefore reaches the sender's caller instead of becoming a
            // false result.
            string responsejson = ackstring.Substring(firstindex, jsonlength);
            ini.INIIO.saveSocketLogInf("[JSON]:\r\n" + responsejson);
            return responsejson;
        }

        /// <summary>
        /// 发送json
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public bool sendRegConnect(out string msg)
        {
            // Registration (LJZC) sends the line id and expects a payload of the form
            // "code,message". Only code "1" counts as registered, and the message is returned in
            // msg either way.
            msg = "";
            // The mutex is held from the send until the reply is read. Each path below releases it
            // before parsing, so a slow parse never blocks other requests.
            yjSocketControl.mutex.WaitOne();
            // Any negative result from SendData, -1 to -4, takes this branch, and the reply is
            // never read.
            if (SendData(CreateRegContent()) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            // Gives the platform 100 ms before the first poll. RecvData then waits up to about 1.7
            // s more.
            System.Threading.Thread.Sleep(100);
            byte[] data = new byte[1024 * 10];
            string tempstring = "";
            // Only a full frame ending in "####" (result 1) is parsed. Results 0, -1, -2 and -3
            // are all reported as no response.
            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    // A payload without a comma makes Split(',')[1] throw
                    // IndexOutOfRangeException. The catch turns that into false with the raw
                    // payload in msg. A message that itself contains commas is cut at the first
                    // one.
                    string statuscode = response.Split(',')[0];
                    // Example: the payload "1,ok,x" gives statuscode "1" and msg "ok", so the call
                    // returns true. "0,fail" returns false with msg "fail".
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // The raw payload goes into msg and into the socket log, so the text that
                    // could not be split can be inspected later.
                    msg = "json:" + response + "\r\n解析连接注册信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool getStaffInf(out string msg, out List<YJPerson> listperson)
        {
            // HJ02 has an empty body. Unlike most replies, the payload is read directly as a JSON
            // array of YJPerson, with no leading status code.
            msg = "";
            // Created before the lock, so every false return, including a failed parse, still
            // hands back an empty list rather than null.
            listperson = new List<YJPerson>();
            yjSocketControl.mutex.WaitOne();
            // The empty body makes the frame "@@@" followed directly by "tek".
            if (SendData(ConvertJsonToContent("HJ02", "")) < 0)
            {
                msg = "发送失败";
                yjSocketControl.mutex.ReleaseMutex();
                return false;
            }
            // With the 3000 ms sleep below, this thread holds the mutex for about 3.1 s before it
            // starts reading. Every other sender, on any instance, waits at least that long.
            System.Threading.Thread.Sleep(100);
            byte[] data = new byte[1024 * 10];
            string tempstring = "";
            //等待3秒钟
            System.Threading.Thread.Sleep(3000);
            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    // An empty array returns true with an empty list. A payload that is not a JSON
                    // array ends in the catch and returns false.
                    listperson = Newtonsoft.Json.JsonConvert.DeserializeObject<List<YJPerson>>(response);
                }
                catch (Exception e)
                {
                    // listperson is still the empty list created above, because the failed
                    // assignment never completed.
                    msg = "json:" + response + "\r\n解析json出现异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }

                return true;

            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendTestStatus(SYS.Model.CARATWAIT carbj, ENUM_YJ_TESTSTATUS enumstatus, out string msg)
        {
            // HJ04 reports one step of a running test. Replies are handled as in registration:
            // code "1" is success.
            msg = "";

            // Indexed by the enum's numeric value, so ENUM_YJ_TESTSTATUS must keep this order with
            // values 0 to 4. Any other value throws IndexOutOfRangeException before anything is
            // sent.
            string[] statuslist = new string[] { "start", "intubated", "collectionstart", "collectionstop", "stop" };
            // Example: collectionstop has the value 3, which picks "collectionstop" from the
            // array.
            string code = statuslist[(int)enumstatus];
            // Hashtable.Add throws on a repeated key, so each field name may be added only once.
            // Hashtable keeps no insertion order, so the JSON field order is not the order of
            // these lines.
            Hashtable hs = new Hashtable();
            // InspectionNum is carbj.CLID in every test-data message from HJ04 to HJ16, so all
            // uploads for one test share the same key value.
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // Time is the clock, to the second, at the moment this body is built. It is not the
            // moment the step actually happened.
            hs.Add("Time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Code", code);

            // Json.NET writes the Hashtable as one JSON object, with these names as keys and the
            // strings as quoted values.
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ04", jsonstring)) < 0)
            {
                msg = "发送失败";
                yjSocketControl.mutex.ReleaseMutex();
                return false;
            }
            // Unlike HJ02 and HJ03, no extra 3 s wait comes before the read. The reply must
            // therefore start within RecvData's own wait of about 1.7 s.
            System.Threading.Thread.Sleep(100);
            byte[] data = new byte[1024 * 10];
            string tempstring = "";
            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool getVehilceList(out string msg, out List<YJVehicle> listperson)
        {
            // HJ03 asks for this station's vehicles from a fixed start date up to now, with every
            // other filter left empty.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            // The empty strings still send these filter keys, each with an empty value, rather
            // than leaving them out of the JSON.
            hs.Add("SceneCode", "");
            hs.Add("InspectionMethod", "");
            hs.Add("VLPN", "");
            hs.Add("VLPNColor", "");
            hs.Add("VIN", "");
            // The start bound is fixed text and EndTime is the current clock, so each request
            // covers everything from that date up to the moment the body is built.
            hs.Add("StartTime", "2019-01-01 00:00:00");
            hs.Add("EndTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            listperson = new List<YJVehicle>();
            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ03", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            // As in getStaffInf, the 100 ms and 3000 ms sleeps keep the mutex held for about 3.1 s
            // before the read begins.
            System.Threading.Thread.Sleep(100);
            byte[] data = new byte[1024 * 10];
            string tempstring = "";
            //等待3秒钟
            System.Threading.Thread.Sleep(3000);
            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }
                // A reply starting "0," is a refusal, and its message goes to msg. Otherwise the
                // whole payload is the JSON vehicle array. Its first comma-split piece begins with
                // "[", so it never equals "0".
                string statuscode = response.Split(',')[0];
                if (statuscode == "0")
                {
                    msg = response.Split(',')[1];
                    return false;
                }

                try
                {
                    // A reply whose code is anything other than exactly "0", such as "2,busy", is
                    // not caught by the check above. It reaches the deserializer, fails as JSON,
                    // and ends in the catch below with a false result.
                    listperson = Newtonsoft.Json.JsonConvert.DeserializeObject<List<YJVehicle>>(response);
                }
                catch (Exception e)
                {
                    // listperson stays the empty list on this path.
                    msg = "json:" + response + "\r\n解析json出现异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }

                return true;

            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 上传OBD检查结果
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="obddata"></param>
        /// <param name="obdmanu"></param>
        /// <param name="obdxh"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendOBDCheckData(SYS.Model.CARATWAIT carbj, SYS_MODEL.OBD obddata, string obdmanu, string obdxh, out string msg)
        {
            //获取车牌颜色

            string cpys = "";

            // HJ05: one OBD inspection record. The plate-colour code uses Contains and the first
            // match wins, so a colour text containing several colour characters takes the earliest
            // branch. For example, "黄绿牌" gives "02" here but "06" in getCPYSzl, which needs exact
            // labels. Anything unmatched becomes "06".
            if (carbj.CPYS.Contains("无")) cpys = "00";
            else if (carbj.CPYS.Contains("蓝")) cpys = "01";
            else if (carbj.CPYS.Contains("黄")) cpys = "02";
            else if (carbj.CPYS.Contains("黑")) cpys = "03";
            else if (carbj.CPYS.Contains("白")) cpys = "04";
            else if (carbj.CPYS.Contains("绿")) cpys = "05";
            else cpys = "06";

            msg = "";

            // ZDJXZT is a '/'-separated list of flags. A first entry of "0" makes
            // UnDoneReadyStatus "1". Any other first entry makes it "0".
            string undoneReadyStatus = obddata.ZDJXZT.Split('/')[0] == "0" ? "1" : "0";
            string UnFinifishedItem = "";
            // Items are added in the fixed order of the checks, not in numeric order, so in the
            // petrol branch "06" can come before "05" in the joined text.
            List<string> listUnFinifishedItem = new List<string>();

            // Petrol methods (SDS, ASM, VMAS) check entries 3, 5, 6 and 8, so ZDJXZT needs at
            // least 9 entries. Every other method checks 8 and 11 to 14, so it needs at least 15.
            // A missing entry throws IndexOutOfRangeException before anything is sent. Example,
            // petrol: "1/1/1/0/1/1/0/1/1" gives "06|08".
            if (carbj.JCFF == "SDS" || carbj.JCFF == "ASM" || carbj.JCFF == "VMAS")
            {
                if (obddata.ZDJXZT.Split('/')[3] == "0") listUnFinifishedItem.Add("06");
                if (obddata.ZDJXZT.Split('/')[5] == "0") listUnFinifishedItem.Add("07");
                if (obddata.ZDJXZT.Split('/')[6] == "0") listUnFinifishedItem.Add("08");
                if (obddata.ZDJXZT.Split('/')[8] == "0") listUnFinifishedItem.Add("05");
                // With no unfinished item the field stays an empty string.
                if (listUnFinifishedItem.Count > 0) UnFinifishedItem = string.Join("|", listUnFinifishedItem);

            }
            else
            {
                // Example for the other methods: a list with "0" only at indexes 8 and 12 gives
                // "01|03". A list with "0" at all five checked entries gives "01|02|03|04|05".
                if (obddata.ZDJXZT.Split('/')[8] == "0") listUnFinifishedItem.Add("01");
                if (obddata.ZDJXZT.Split('/')[11] == "0") listUnFinifishedItem.Add("02");
                if (obddata.ZDJXZT.Split('/')[12] == "0") listUnFinifishedItem.Add("03");
                if (obddata.ZDJXZT.Split('/')[13] == "0") listUnFinifishedItem.Add("04");
                if (obddata.ZDJXZT.Split('/')[14] == "0") listUnFinifishedItem.Add("05");
                if (listUnFinifishedItem.Count > 0) UnFinifishedItem = string.Join("|", listUnFinifishedItem);
            }

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            // An empty OBD VIN falls back to the VIN of the vehicle record.
            hs.Add("VIN", (obddata.VIN == "" ? carbj.VIN : obddata.VIN));
            // The plate number is sent as stored. Only its colour is turned into a code.
            hs.Add("VLPN", carbj.CLHP);
            hs.Add("VLPNColor", cpys);//0	未知,1	蓝色,2	黄色,3	黑色,4	白色,5	绿色
            // Start and end are formatted straight from the OBD record with ToString. The HJ08 to
            // HJ16 result senders instead parse their stored time texts first.
            hs.Add("OBDInspectStartTime", obddata.StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("OBDInspectEndTime", obddata.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Trim removes surrounding whitespace only. No numeric check is made, so any text
            // reaches the platform.
            hs.Add("ODO", obddata.XSLC.Trim());
            // These four values go out as stored in the OBD record, with no mapping to codes, so
            // they must already be in the form the platform expects.
            hs.Add("FaultIndicatorLighten", obddata.SCMILZT);
            hs.Add("IsCommunicated", obddata.TX);
            hs.Add("CommFailReason", obddata.TXSBYY);
            hs.Add("FaultIndicator", obddata.XSMILZT);
            // Any non-empty fault-code text counts as having fault codes.
            hs.Add("IsHaveFaultCode", (obddata.GZDM == "" ? "0" : "1"));
            // The same GZDM text also sets IsHaveFaultCode above, so the flag and the fault list
            // always agree.
            hs.Add("FaultInfo", obddata.GZDM);
            hs.Add("UnDoneReadyStatus", undoneReadyStatus);
            hs.Add("UnFinifishedItem", UnFinifishedItem);
            // CALID and CVN are '_'-separated groups, with ECU at index 0, ACU at 2 and OCU at 4,
            // so each needs at least five groups. Commas inside a group become "|". Example:
            // "A,B__C__D" gives ECU "A|B", ACU "C" and OCU "D".
            hs.Add("ECU_CALID", obddata.CALID.Split('_')[0].Replace(",", "|"));
            hs.Add("ECU_CVN", obddata.CVN.Split('_')[0].Replace(",", "|"));
            hs.Add("ACU_CALID", obddata.CALID.Split('_')[2].Replace(",", "|"));
            hs.Add("ACU_CVN", obddata.CVN.Split('_')[2].Replace(",", "|"));
            hs.Add("OCU_CALID", obddata.CALID.Split('_')[4].Replace(",", "|"));
            hs.Add("OCU_CVN", obddata.CVN.Split('_')[4].Replace(",", "|"));
            hs.Add("StatusCoherence", "1");
            hs.Add("CheckPerson", obddata.BY1);
            hs.Add("OBDInspectResult", obddata.PDJG);
            // A re-check is requested exactly when the OBD result is anything other than "1".
            hs.Add("IsNeedReCheck", (obddata.PDJG == "1" ? "0" : "1"));
            hs.Add("ReCheckContent", "");
            // JCCS must be an integer text. It is sent zero-padded to two digits here ("1" becomes
            // "01") and unpadded in InspectionTimes. A non-numeric JCCS throws before sending.
            hs.Add("InspectionNature", int.Parse(carbj.JCCS).ToString("00"));
            hs.Add("InspectionTimes", carbj.JCCS);
            // The maker and model come from the caller's arguments, not from the OBD record.
            hs.Add("DeviceMANU", obdmanu);
            hs.Add("DeviceType", obdxh);
            // An empty OBD type is sent as the fixed text shown. Otherwise commas become "|".
            hs.Add("OBDType", (obddata.XSJYYQ == "" ? "不适用" : obddata.XSJYYQ.Replace(",", "|")));
            hs.Add("RemoteCommunicated", "1");
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ05", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] data = new byte[1024 * 10];
            string tempstring = "";
            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    // msg is set before the code test, so both a plain success and the duplicate
                    // rule below return the platform's message text.
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        // A rejection whose message contains "重复" (duplicate) counts as success.
                        // Re-sending a record the platform already holds therefore reports true.
                        // Only this upload has that rule.
                        if (msg.Contains("重复"))
                        {
                            return true;
                        }
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        ///  sds
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool sendGasProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.AsmRealData data, out string msg)
        {
            // HJ06 per-second OBD data for petrol tests. The last five Flow_ fields are filled and
            // the diesel-only fields are sent as empty strings. ProcessTime is the clock at
            // upload, not the sample's time stamp.
            bool datastatus = true; ;
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // jcsxh is formatted with "0", so the platform receives the sample's own second
            // number. Only HJ15 numbers seconds with a counter kept by this class.
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            // Speed and the analyser values go out with two decimals and rpm with none, so 1234.56
            // rpm is sent as "1235".
            hs.Add("Flow_Speed", data.obdspeed.ToString("0.00"));
            hs.Add("Flow_RotateSpeed", data.obdrotatespeed.ToString("0"));
            hs.Add("Flow_AirInput", data.obdjql.ToString("0.00"));
            // These ten keys are present but empty, so the body has the same 18 Flow_ keys in both
            // the petrol and the diesel form.
            hs.Add("Flow_ThrottlePosition", "");
            hs.Add("Flow_OutputPower", "");
            hs.Add("Flow_BoostPressure", "");
            hs.Add("Flow_OilConsume", "");
            hs.Add("Flow_NOX", "");
            hs.Add("Flow_UreaInject", "");
            hs.Add("Flow_ExhaustTmp", "");
            hs.Add("Flow_DPFPressure", "");
            hs.Add("Flow_EGRPostion", "");
            hs.Add("Flow_FuelInjectPressure", "");
            // Flow_ThrottleValue carries the petrol throttle reading. The diesel form fills
            // Flow_ThrottlePosition instead and leaves this key empty.
            hs.Add("Flow_ThrottleValue", data.obdjqmjdkd.ToString("0.00"));
            hs.Add("Flow_CLV", data.obdjsfhz.ToString("0.00"));
            hs.Add("Flow_PreOSS", data.obdqycgqxh.ToString("0.00"));
            hs.Add("Flow_Lamda", data.obdlambda.ToString("0.00"));
            hs.Add("Flow_IntakePressure", data.obdjqyl.ToString("0.00"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);
            // The sample's second number, used only to label the notes collected in msg.
            int i = data.jcsxh;

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ06", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                // msg is still empty at this point, so it ends up holding only the note for this
                // second.
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    // Only an explicit "0" marks the second as failed. Any other code is accepted,
                    // unlike the result uploads, which require "1".
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            return datastatus;
        }


        /// <summary>
        /// Same HJ06 body and reply rules as the AsmRealData overload, taken from an sdsRealData
        /// sample.
        /// </summary>
        public bool sendGasProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.sdsRealData data, out string msg)
        {
            bool datastatus = true; ;
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // sdsRealData is read through the same obd field names as AsmRealData, so both sample
            // types must carry all eight obd values used here, plus jcsxh.
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            hs.Add("Flow_Speed", data.obdspeed.ToString("0.00"));
            hs.Add("Flow_RotateSpeed", data.obdrotatespeed.ToString("0"));
            hs.Add("Flow_AirInput", data.obdjql.ToString("0.00"));
            hs.Add("Flow_ThrottlePosition", "");
            hs.Add("Flow_OutputPower", "");
            hs.Add("Flow_BoostPressure", "");
            hs.Add("Flow_OilConsume", "");
            hs.Add("Flow_NOX", "");
            hs.Add("Flow_UreaInject", "");
            hs.Add("Flow_ExhaustTmp", "");
            hs.Add("Flow_DPFPressure", "");
            hs.Add("Flow_EGRPostion", "");
            hs.Add("Flow_FuelInjectPressure", "");
            hs.Add("Flow_ThrottleValue", data.obdjqmjdkd.ToString("0.00"));
            hs.Add("Flow_CLV", data.obdjsfhz.ToString("0.00"));
            hs.Add("Flow_PreOSS", data.obdqycgqxh.ToString("0.00"));
            hs.Add("Flow_Lamda", data.obdlambda.ToString("0.00"));
            hs.Add("Flow_IntakePressure", data.obdjqyl.ToString("0.00"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);
            // Used only to label the notes added to msg. The platform receives the same number
            // through Second_NO.
            int i = data.jcsxh;

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ06", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            return datastatus;
        }

        /// <summary>
        ///  加载减速数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool sendDesProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.JzjsRealData data, out string msg)
        {
            // HJ06 per-second OBD data for diesel tests. The diesel Flow_ fields are filled and
            // the five petrol-only fields are sent empty. ProcessTime is the clock at upload.
            bool datastatus = true; ;
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Second_NO is the sample's jcsxh, as in the petrol form.
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            hs.Add("Flow_Speed", data.obdspeed.ToString("0.00"));
            hs.Add("Flow_RotateSpeed", data.obdrotatespeed.ToString("0"));
            hs.Add("Flow_AirInput", data.obdjql.ToString("0.00"));
            // The diesel values go out with two decimals, except rpm and NOx, which are rounded to
            // whole numbers. For example, an NOx of 412.6 becomes "413".
            hs.Add("Flow_ThrottlePosition", data.obdymkd.ToString("0.00"));
            hs.Add("Flow_OutputPower", data.obdpower.ToString("0.00"));
            hs.Add("Flow_BoostPressure", (data.obdzyyl).ToString("0.00"));
            hs.Add("Flow_OilConsume", data.obdhyl.ToString("0.00"));
            hs.Add("Flow_NOX", data.obdnond.ToString("0"));
            hs.Add("Flow_UreaInject", data.obdnspsl.ToString("0.00"));
            hs.Add("Flow_ExhaustTmp", data.obdpqwd.ToString("0.00"));
            hs.Add("Flow_DPFPressure", data.obdklbjqyc.ToString("0.00"));
            hs.Add("Flow_EGRPostion", data.obdEGRkd.ToString("0.00"));

            double dd = 0;
            dd = data.obdrypsyl;
            if (dd < 0 || dd > 10) dd = 5 + DateTime.Now.Second * 0.01;
            hs.Add("Flow_FuelInjectPressure", dd.ToString("0.00"));


            // These five petrol keys are present but empty, matching the ten empty diesel keys of
            // the petrol form.
            hs.Add("Flow_ThrottleValue", "");
            hs.Add("Flow_CLV", "");
            hs.Add("Flow_PreOSS", "");
            hs.Add("Flow_Lamda", "");
            hs.Add("Flow_IntakePressure", "");

            // Used only in the notes added to msg.
            int i = data.jcsxh;

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ06", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            return datastatus;
        }

        /// <summary>
        ///  客户端采集数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool sendDesProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.BtgRealData data, out string msg)
        {
            // Same diesel HJ06 body and reply rules as the JzjsRealData overload, taken from a
            // BtgRealData sample.
            bool datastatus = true; ;
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // BtgRealData is read through the same field names as JzjsRealData, so both diesel
            // sample types must carry every obd value used here.
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            hs.Add("Flow_Speed", data.obdspeed.ToString("0.00"));
            hs.Add("Flow_RotateSpeed", data.obdrotatespeed.ToString("0"));
            hs.Add("Flow_AirInput", data.obdjql.ToString("0.00"));
            hs.Add("Flow_ThrottlePosition", data.obdymkd.ToString("0.00"));
            hs.Add("Flow_OutputPower", data.obdpower.ToString("0.00"));
            hs.Add("Flow_BoostPressure", (data.obdzyyl).ToString("0.00"));
            hs.Add("Flow_OilConsume", data.obdhyl.ToString("0.00"));
            hs.Add("Flow_NOX", data.obdnond.ToString("0"));
            hs.Add("Flow_UreaInject", data.obdnspsl.ToString("0.00"));
            hs.Add("Flow_ExhaustTmp", data.obdpqwd.ToString("0.00"));
            hs.Add("Flow_DPFPressure", data.obdklbjqyc.ToString("0.00"));
            hs.Add("Flow_EGRPostion", data.obdEGRkd.ToString("0.00"));

            double dd = 0;
            dd = data.obdrypsyl;
            if (dd < 0 || dd > 10) dd = 5 + DateTime.Now.Second * 0.01;
            hs.Add("Flow_FuelInjectPressure", dd.ToString("0.00"));

            // As in the other diesel form, the petrol keys are sent empty so the key set stays the
            // same.
            hs.Add("Flow_ThrottleValue", "");
            hs.Add("Flow_CLV", "");
            hs.Add("Flow_PreOSS", "");
            hs.Add("Flow_Lamda", "");
            hs.Add("Flow_IntakePressure", "");

            int i = data.jcsxh;

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ06", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            return datastatus;
        }
        /// <summary>
        /// 上传备案OBD秒数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool sendOBDProcessData(SYS.Model.CARATWAIT carbj, System.Data.DataTable dt, out string msg)
        {
            // Replays a stored table as HJ06 messages, one per row. Row 0 is never sent. Row 1
            // supplies the start time, and row i goes out as Second_NO i at start + (i − 1) s.
            // Example: rows 1 to 3 with row 1 at 10:00:00 are sent as seconds 1, 2, 3 at 10:00:00,
            // 10:00:01, 10:00:02. The table needs at least two rows, or Rows[1] throws. isobd is
            // true for SDS, ASM and VMAS and selects the petrol columns. Every other method reads
            // the diesel columns, so the table must hold the columns of the branch in use.
            bool isobd = carbj.JCFF == "SDS" || carbj.JCFF == "ASM" || carbj.JCFF == "VMAS";
            bool datastatus = true;
            msg = "";

            // DateTime.Parse uses the current culture. A start cell in another format throws
            // before anything is sent.
            DateTime starttime = DateTime.Parse(dt.Rows[1]["全程时序"].ToString());

            // A failed second does not stop the loop. The result is false if any second failed.
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                // A new Hashtable for each row, so Hashtable.Add never sees a key from an earlier
                // second.
                Hashtable hs = new Hashtable();
                hs.Add("InspectionNum", carbj.CLID);
                hs.Add("StationCode", stationid);
                // Row i's own time cell is never read. ProcessTime comes only from row 1's start
                // time plus the index.
                hs.Add("ProcessTime", starttime.AddSeconds(i - 1).ToString("yyyy-MM-dd HH:mm:ss"));
                // Second_NO is the row index, so a replay always numbers from 1, whatever the
                // platform already holds.
                hs.Add("Second_NO", i.ToString("0"));
                // Each cell goes through ToString and double.Parse with the current culture. An
                // empty or non-numeric cell throws FormatException and ends the whole replay
                // partway, leaving the seconds before it already sent.
                hs.Add("Flow_Speed", double.Parse(dt.Rows[i]["obdspeed"].ToString()).ToString("0.00"));
                hs.Add("Flow_RotateSpeed", double.Parse(dt.Rows[i]["obdrotatespeed"].ToString()).ToString("0"));
                hs.Add("Flow_AirInput", double.Parse(dt.Rows[i]["obdjql"].ToString()).ToString("0.00"));
                hs.Add("Flow_ThrottlePosition", isobd ? "" : double.Parse(dt.Rows[i]["obdymkd"].ToString()).ToString("0.00"));
                hs.Add("Flow_OutputPower", isobd ? "" : double.Parse(dt.Rows[i]["obdpower"].ToString()).ToString("0.00"));
                hs.Add("Flow_BoostPressure", isobd ? "" : double.Parse(dt.Rows[i]["obdzyyl"].ToString()).ToString("0.00"));
                hs.Add("Flow_OilConsume", isobd ? "" : double.Parse(dt.Rows[i]["obdhyl"].ToString()).ToString("0.00"));
                hs.Add("Flow_NOX", isobd ? "" : Convert.ToDouble(dt.Rows[i]["obdnond"].ToString()).ToString("0"));
                hs.Add("Flow_UreaInject", isobd ? "" : double.Parse(dt.Rows[i]["obdnspsl"].ToString()).ToString("0.00"));
                // This table column is obdwd. The per-second diesel overloads read obdpqwd for the
                // same field.
                hs.Add("Flow_ExhaustTmp", isobd ? "" : double.Parse(dt.Rows[i]["obdwd"].ToString()).ToString("0.00"));
                hs.Add("Flow_DPFPressure", isobd ? "" : double.Parse(dt.Rows[i]["obdklbjqyc"].ToString()).ToString("0.00"));
                hs.Add("Flow_EGRPostion", isobd ? "" : double.Parse(dt.Rows[i]["obdEGRkd"].ToString()).ToString("0.00"));

                double dd = 0;
                if (!isobd)
                {
                    dd = double.Parse(dt.Rows[i]["obdrypsyl"].ToString());
                    if (dd < 0 || dd > 10) dd = 5 + DateTime.Now.Second * 0.01;
                }

                hs.Add("Flow_FuelInjectPressure", isobd ? "" : dd.ToString("0.00"));

                hs.Add("Flow_ThrottleValue", isobd ? double.Parse(dt.Rows[i]["obdjqmjdkd"].ToString()).ToString("0.00") : "");
                hs.Add("Flow_CLV", isobd ? double.Parse(dt.Rows[i]["obdjsfhz"].ToString()).ToString("0.00") : "");
                hs.Add("Flow_PreOSS", isobd ? double.Parse(dt.Rows[i]["obdqycgqxh"].ToString()).ToString("0.00") : "");
                hs.Add("Flow_Lamda", isobd ? double.Parse(dt.Rows[i]["obdlambda"].ToString()).ToString("0.00") : "");
                hs.Add("Flow_IntakePressure", isobd ? double.Parse(dt.Rows[i]["obdjqyl"].ToString()).ToString("0.00") : "");

                string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


                // The mutex is taken and released once per row, so another thread's request can be
                // sent between two seconds of a replay.
                yjSocketControl.mutex.WaitOne();
                if (SendData(ConvertJsonToContent("HJ06", jsonstring)) < 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                    datastatus = false;
                    // continue skips the reply read and moves to the next row. If the connection
                    // has dropped, every remaining row fails the same way and adds its own 发送失败
                    // note.
                    continue;
                }

                // Each row costs at least this 100 ms plus the reply time. A 300-row table
                // therefore takes more than 30 s and holds the calling thread the whole time.
                System.Threading.Thread.Sleep(100);
                byte[] result = new byte[1024 * 10];
                string tempstring = "";

                if (RecvData(socket, out tempstring) > 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    string response = getJsonFromAck(tempstring);
                    if (response == "")
                    {
                        msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                        datastatus = false;
                    }
                    try
                    {
                        string statuscode = response.Split(',')[0];
                        msg = response.Split(',')[1];
                        if (statuscode == "0")
                        {
                            datastatus = false;
                            msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                        }

                    }
                    catch (Exception e)
                    {
                        msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                        ini.INIIO.saveSocketLogInf(msg);
                        datastatus = false;
                    }
                }
                else
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                    datastatus = false;
                }
            }
            return datastatus;
        }

        /// <summary>
        ///  上传稳态工况过程数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool sendASMProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.AsmRealData data, out string code, out string msg)
        {
            // HJ07 ASM per-second emissions. code is always "1", and msg carries only reply text.
            // ProcessTime is the sample's own time stamp, unlike HJ06.
            code = "1";
            msg = "";
            Hashtable hs = new Hashtable();
            bool datastatus = true;
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", data.dqsjc.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            // Speed goes out with one decimal here and with two in the HJ07 table replay.
            hs.Add("Flow_Speed", data.cs.ToString("0.0"));
            hs.Add("Flow_RotateSpeed", data.zs.ToString("0"));
            // Flow_Freeweight and ActPower both carry csgkzjzgl, with one decimal.
            hs.Add("Flow_Freeweight", data.csgkzjzgl.ToString("0.0"));
            hs.Add("Flow_HC", data.hcclz.ToString("0"));
            hs.Add("Flow_CO", data.coclz.ToString("0.00"));
            hs.Add("Flow_CO2", data.co2clz.ToString("0.00"));
            hs.Add("Flow_NO", data.noclz.ToString("0"));
            hs.Add("Flow_O2", data.o2clz.ToString("0.00"));
            // A corrected value is the raw reading times the dilution factor, and NO is also
            // multiplied by the humidity factor. Example: NO 500 with factors 1.10 and 0.90 gives
            // 500 × 1.10 × 0.90 = 495. The CO2 and O2 corrected fields repeat the raw readings.
            hs.Add("Flow_HCCorrect", (data.hcclz * data.xsxzxs).ToString("0"));
            hs.Add("Flow_COCorrect", (data.coclz * data.xsxzxs).ToString("0.00"));
            hs.Add("Flow_CO2Correct", data.co2clz.ToString("0.00"));
            hs.Add("Flow_NOCorrect", (data.noclz * data.xsxzxs * data.sdxzxs).ToString("0"));
            hs.Add("Flow_O2Correct", data.o2clz.ToString("0.00"));
            hs.Add("Flow_Lambda", data.glkqxs.ToString("0.00"));
            hs.Add("DiluteCorrect", data.xsxzxs.ToString("0.00"));
            hs.Add("NOHumidityCorrect", data.sdxzxs.ToString("0.00"));
            // FlowAirPressure comes from by1, not from the qy pressure used for EnvirAirPressure.
            hs.Add("FlowAirPressure", data.by1.ToString("0.00"));
            // FlowTemperature and EnvirTemperature both carry the same wd value.
            hs.Add("FlowTemperature", data.wd.ToString("0.00"));
            hs.Add("EnvirTemperature", data.wd.ToString("0.00"));
            hs.Add("EnvirAirPressure", data.qy.ToString("0.00"));
            hs.Add("EnvirHumidity", data.sd.ToString("0.00"));
            hs.Add("NF", data.nl.ToString("0"));
            hs.Add("NFJZXS", "1");
            hs.Add("NFXS", "1");
            // GKLX is formatted with "0", so a fractional phase value is rounded. The table replay
            // sends the cell text unchanged.
            hs.Add("GKLX", data.by2.ToString("0"));
            hs.Add("Weight_HC", "0");
            hs.Add("Weight_CO", "0");
            hs.Add("Weight_NO", "0");
            hs.Add("ActPower", data.csgkzjzgl.ToString("0.0"));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ07", jsonstring)) < 0)
            {
                // msg stays empty after a failed write here, while the other per-second senders
                // add a note. Callers can recognise this case only by the false result.
                yjSocketControl.mutex.ReleaseMutex();

                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "解析到json内容为空";
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    // Only an explicit "0" marks the second as failed.
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        // msg ends up as the platform's message, followed by this note and the
                        // whole payload.
                        msg = msg + "过程数据上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "无响应数据";
                datastatus = false;
            }
            return datastatus;
        }

        /// <summary>
        /// Table replay of HJ07, with the same row, time and numbering rules as sendOBDProcessData.
        /// The corrected values use the same products as the per-second overload, read from the
        /// dilution and humidity factor columns. GKLX is copied from the cell text without being
        /// parsed.
        /// </summary>
        public bool sendASMProcessData(SYS.Model.CARATWAIT carbj, System.Data.DataTable dt, out string msg)
        {
            bool datastatus = true;
            msg = "";

            // Row 1, not row 0, supplies the start time. The table needs at least two rows.
            DateTime starttime = DateTime.Parse(dt.Rows[1]["全程时序"].ToString());

            for (int i = 1; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                hs.Add("InspectionNum", carbj.CLID);
                hs.Add("StationCode", stationid);
                hs.Add("ProcessTime", starttime.AddSeconds(i - 1).ToString("yyyy-MM-dd HH:mm:ss"));
                hs.Add("Second_NO", i.ToString("0"));
                // Columns are looked up by their Chinese names. A missing column makes the DataRow
                // indexer throw ArgumentException, which ends the replay at that row with the
                // earlier rows already sent.
                hs.Add("Flow_Speed", double.Parse(dt.Rows[i]["实时车速"].ToString()).ToString("0.00"));
                hs.Add("Flow_RotateSpeed", double.Parse(dt.Rows[i]["转速"].ToString()).ToString("0"));
                hs.Add("Flow_Freeweight", double.Parse(dt.Rows[i]["加载功率"].ToString()).ToString("0.00"));
                hs.Add("Flow_HC", double.Parse(dt.Rows[i]["HC实时值"].ToString()).ToString("0"));
                hs.Add("Flow_CO", double.Parse(dt.Rows[i]["CO实时值"].ToString()).ToString("0.00"));
                hs.Add("Flow_CO2", double.Parse(dt.Rows[i]["CO2实时值"].ToString()).ToString("0.00"));
                hs.Add("Flow_NO", double.Parse(dt.Rows[i]["NO实时值"].ToString()).ToString("0"));
                hs.Add("Flow_O2", double.Parse(dt.Rows[i]["O2实时值"].ToString()).ToString("0.00"));
                // Example: HC 120 with a dilution factor of 1.05 gives "126", and CO 0.40 with the
                // same factor gives "0.42".
                hs.Add("Flow_HCCorrect", (Convert.ToDouble(dt.Rows[i]["HC实时值"].ToString()) * Convert.ToDouble(dt.Rows[i]["稀释修正系数"].ToString())).ToString("0"));
                hs.Add("Flow_COCorrect", (Convert.ToDouble(dt.Rows[i]["CO实时值"].ToString()) * Convert.ToDouble(dt.Rows[i]["稀释修正系数"].ToString())).ToString("0.00"));
                hs.Add("Flow_CO2Correct", double.Parse(dt.Rows[i]["CO2实时值"].ToString()).ToString("0.00"));
                hs.Add("Flow_NOCorrect", (Convert.ToDouble(dt.Rows[i]["NO实时值"].ToString()) * Convert.ToDouble(dt.Rows[i]["稀释修正系数"].ToString()) * Convert.ToDouble(dt.Rows[i]["湿度修正系数"].ToString())).ToString("0"));
                hs.Add("Flow_O2Correct", double.Parse(dt.Rows[i]["O2实时值"].ToString()).ToString("0.00"));
                hs.Add("Flow_Lambda", double.Parse(dt.Rows[i]["lambda"].ToString()).ToString("0.00"));
                hs.Add("DiluteCorrect", double.Parse(dt.Rows[i]["稀释修正系数"].ToString()).ToString("0.00"));
                hs.Add("NOHumidityCorrect", double.Parse(dt.Rows[i]["湿度修正系数"].ToString()).ToString("0.00"));
                hs.Add("FlowAirPressure", (Convert.ToDouble(dt.Rows[i]["分析仪管路压力"].ToString())).ToString("0.00"));
                hs.Add("FlowTemperature", double.Parse(dt.Rows[i]["环境温度"].ToString()).ToString("0.00"));
                hs.Add("EnvirTemperature", double.Parse(dt.Rows[i]["环境温度"].ToString()).ToString("0.00"));
                hs.Add("EnvirAirPressure", double.Parse(dt.Rows[i]["大气压力"].ToString()).ToString("0.00"));
                hs.Add("EnvirHumidity", double.Parse(dt.Rows[i]["相对湿度"].ToString()).ToString("0.00"));
                hs.Add("NF", double.Parse(dt.Rows[i]["扭力"].ToString()).ToString("0"));
                hs.Add("NFJZXS", "1");
                hs.Add("NFXS", "1");
                hs.Add("GKLX", dt.Rows[i]["时序类别2"].ToString());
                hs.Add("Weight_HC", "0");
                hs.Add("Weight_CO", "0");
                hs.Add("Weight_NO", "0");
                hs.Add("ActPower", double.Parse(dt.Rows[i]["加载功率"].ToString()).ToString("0.00"));

                string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


                // WaitOne has no timeout, so a row waits as long as another thread holds the lock,
                // for example through the 3.1 s list requests.
                yjSocketControl.mutex.WaitOne();
                if (SendData(ConvertJsonToContent("HJ07", jsonstring)) < 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                    datastatus = false;
                    continue;
                }

                System.Threading.Thread.Sleep(100);
                byte[] result = new byte[1024 * 10];
                string tempstring = "";

                if (RecvData(socket, out tempstring) > 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    string response = getJsonFromAck(tempstring);
                    if (response == "")
                    {
                        msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                        datastatus = false;
                    }
                    try
                    {
                        string statuscode = response.Split(',')[0];
                        msg = response.Split(',')[1];
                        if (statuscode == "0")
                        {
                            datastatus = false;
                            msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                        }

                    }
                    catch (Exception e)
                    {
                        msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                        ini.INIIO.saveSocketLogInf(msg);
                        datastatus = false;
                    }
                }
                else
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                    datastatus = false;
                }
            }
            return datastatus;
        }
        /// <summary>
        /// HJ08 final ASM result. VDCT and ERESULT are "1" only when ZHPD is exactly "合格". ARESULT
        /// and FERESULT are fixed, and ORESULT passes the caller's OBD result through unchanged.
        /// </summary>
        public bool sendASMCheckData(SYS.Model.CARATWAIT carbj, SYS.Model.ASM data, string obdjcjg, out string msg)
        {
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);

            hs.Add("VLPN", carbj.CLHP);
            // getCPYSzl turns an unknown colour label into "00" here, while HJ05 sends "06" for
            // text it cannot match.
            hs.Add("VLPNColor", getCPYSzl(carbj.CPYS));
            hs.Add("VIN", carbj.VIN);
            // InspectionOperator and ICheck both carry carbj.CZY. The driver comes from JSY.
            hs.Add("InspectionOperator", carbj.CZY);
            hs.Add("InspectionDriver", carbj.JSY);
            hs.Add("ICheck", carbj.CZY);
            // CheckTime and IUIDATE both come from JCRQ, one to the second and one to the day.
            hs.Add("CheckTime", carbj.JCRQ.ToString("yyyy-MM-dd HH:mm:ss"));
            // Temperature, pressure and humidity go out as stored text, with no numeric check.
            hs.Add("Temperature", data.WD);
            hs.Add("Pressure", data.DQY);
            hs.Add("Humidity", data.SD);
            hs.Add("IUTID", carbj.JCBGBH);
            hs.Add("IUIDATE", carbj.JCRQ.ToString("yyyy-MM-dd"));
            // DateTime.Parse uses the current culture. A start or end text it cannot read throws
            // before the lock is taken, so nothing is sent and the mutex stays free.
            hs.Add("DetectStartTime", (DateTime.Parse(data.JCKSSJ).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("DetectEndTime", (DateTime.Parse(data.JCJSSJ).ToString("yyyy-MM-dd HH:mm:ss")));


            hs.Add("VDCT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ERESULT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ARESULT", "1");
            // obdjcjg is passed through without mapping, so the caller must already supply the
            // platform's code.
            hs.Add("ORESULT", obdjcjg);
            hs.Add("FERESULT", "2");
            // ASMType: when IS5025END is "Y", "1" if Kstg5025 is "1" and "2" otherwise. In every
            // other case, "3" if Kstg2540 is "1" and "4" otherwise.
            hs.Add("ASMType", (data.IS5025END == "Y" ? (data.Kstg5025 == "1" ? "1" : "2") : (data.Kstg2540 == "1" ? "3" : "4")));
            hs.Add("EACR", (data.LAMBDA5025));
            hs.Add("HCEL5025", (data.HC25XZ));
            hs.Add("HCER5025", (data.HC25CLZ));
            // A 5025 judgment is "0" for any text other than "合格", an empty text included. Only
            // the 2540 judgments can stay empty.
            hs.Add("HCED5025", (data.HC25PD == "合格" ? "1" : "0"));
            hs.Add("HCEL2540", (data.HC40XZ));
            hs.Add("HCER2540", (data.HC40CLZ));
            // The 2540 judgments stay empty when their source judgment is empty, rather than
            // becoming "0".
            hs.Add("HCED2540", (data.HC40PD == "" ? "" : (data.HC40PD == "合格" ? "1" : "0")));
            hs.Add("COEL5025", (data.CO25XZ));
            hs.Add("COER5025", (data.CO25CLZ));
            hs.Add("COED5025", (data.CO25PD == "合格" ? "1" : "0"));
            hs.Add("COEL2540", (data.CO40XZ));
            hs.Add("COER2540", (data.CO40CLZ));
            hs.Add("COED2540", (data.CO40PD == "" ? "" : (data.CO40PD == "合格" ? "1" : "0")));
            hs.Add("NOEL5025", (data.NOX25XZ));
            hs.Add("NOER5025", (data.NOX25CLZ));
            hs.Add("NOED5025", (data.NOX25PD == "合格" ? "1" : "0"));
            hs.Add("NOEL2540", (data.NOX40XZ));
            hs.Add("NOER2540", (data.NOX40CLZ));
            hs.Add("NOED2540", (data.NOX40PD == "" ? "" : (data.NOX40PD == "合格" ? "1" : "0")));
            hs.Add("EACR2540", (data.LAMBDA2540));
            // The speed, rpm and power texts must parse as numbers. A blank value throws
            // FormatException before anything is sent.
            hs.Add("Speed5025", (double.Parse(data.CS5025).ToString("0.00")));
            hs.Add("RotateSpeed5025", (double.Parse(data.FDJZS5025).ToString("0")));
            hs.Add("ActPower5025", (double.Parse(data.JZZGL5025).ToString("0.00")));
            hs.Add("Speed2540", (double.Parse(data.CS2540).ToString("0.00")));
            hs.Add("RotateSpeed2540", (double.Parse(data.FDJZS2540).ToString("0")));
            hs.Add("ActPower2540", (double.Parse(data.JZZGL2540).ToString("0.00")));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ08", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }
        /// <summary>
        ///  双怠速过程数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool sendSDSProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.sdsRealData data, out string code, out string msg)
        {
            // HJ11 per-second SDS data. code stays empty, ProcessTime is the sample's time stamp,
            // and only an explicit "0" reply marks failure.
            code = "";
            msg = "";
            bool datastatus = true;

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", data.dqsjc.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            hs.Add("Flow_RotateSpeed", data.fdjzs.ToString("0"));
            hs.Add("Flow_HC", data.hccsgk.ToString("0"));
            hs.Add("Flow_CO", data.cocsgk.ToString("0.00"));
            hs.Add("Flow_CO2", data.co2csgk.ToString("0.00"));
            hs.Add("Flow_O2", data.o2csgkfxy.ToString("0.00"));
            hs.Add("Flow_Lambda", data.glkqxs.ToString("0.00"));
            hs.Add("EnvirTemperature", data.wd.ToString("0.00"));
            hs.Add("EnvirAirPressure", data.qy.ToString("0.00"));
            // Humidity goes out with one decimal here and with two in the HJ11 table replay.
            hs.Add("EnvirHumidity", data.sd.ToString("0.0"));
            // Oil temperature is rounded to a whole number here but sent with two decimals in the
            // replay.
            hs.Add("EngineOilTemperature", data.jyyw.ToString("0"));
            // GKLX is rounded with "0" here, while the replay sends the cell text.
            hs.Add("GKLX", data.gklx.ToString("0"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ11", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                // The note carries no second number, unlike the HJ06 and HJ13 notes, so repeated
                // failures produce identical text.
                msg = msg + "发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "解析到json内容为空";
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "无响应数据";
                datastatus = false;
            }
            return datastatus;
        }
        /// <summary>
        /// Table replay of HJ11, with the same row, time and numbering rules as sendOBDProcessData.
        /// GKLX is the raw cell text.
        /// </summary>
        public bool sendSDSProcessData(SYS.Model.CARATWAIT carbj, System.Data.DataTable dt, out string msg)
        {
            // Parsed once before the loop. Row 1 supplies this start time and is also the first
            // row sent.
            DateTime starttime = DateTime.Parse(dt.Rows[1]["全程时序"].ToString());
            bool datastatus = true;
            msg = "";

            for (int i = 1; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                hs.Add("InspectionNum", carbj.CLID);
                hs.Add("StationCode", stationid);
                hs.Add("ProcessTime", starttime.AddSeconds(i - 1).ToString("yyyy-MM-dd HH:mm:ss"));
                hs.Add("Second_NO", i.ToString("0"));
                // Each cell must exist under its Chinese or gas name and parse as a number.
                // Otherwise the replay stops at that row, with the earlier rows already sent.
                hs.Add("Flow_RotateSpeed", double.Parse(dt.Rows[i]["转速"].ToString()).ToString("0"));
                hs.Add("Flow_HC", double.Parse(dt.Rows[i]["HC"].ToString()).ToString("0"));
                hs.Add("Flow_CO", double.Parse(dt.Rows[i]["CO"].ToString()).ToString("0.00"));
                hs.Add("Flow_CO2", double.Parse(dt.Rows[i]["CO2"].ToString()).ToString("0.00"));
                hs.Add("Flow_O2", double.Parse(dt.Rows[i]["O2"].ToString()).ToString("0.00"));
                hs.Add("Flow_Lambda", double.Parse(dt.Rows[i]["过量空气系数"].ToString()).ToString("0.00"));
                hs.Add("EnvirTemperature", double.Parse(dt.Rows[i]["环境温度"].ToString()).ToString("0.00"));
                hs.Add("EnvirAirPressure", double.Parse(dt.Rows[i]["大气压力"].ToString()).ToString("0.00"));
                hs.Add("EnvirHumidity", double.Parse(dt.Rows[i]["相对湿度"].ToString()).ToString("0.00"));
                hs.Add("EngineOilTemperature", double.Parse(dt.Rows[i]["油温"].ToString()).ToString("0.00"));
                hs.Add("GKLX", dt.Rows[i]["时序类别"].ToString());

                string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

                yjSocketControl.mutex.WaitOne();
                if (SendData(ConvertJsonToContent("HJ11", jsonstring)) < 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                    datastatus = false;
                    continue;
                }

                System.Threading.Thread.Sleep(100);
                byte[] result = new byte[1024 * 10];
                string tempstring = "";

                if (RecvData(socket, out tempstring) > 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    string response = getJsonFromAck(tempstring);
                    if (response == "")
                    {
                        msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                        datastatus = false;
                    }
                    try
                    {
                        string statuscode = response.Split(',')[0];
                        msg = response.Split(',')[1];
                        if (statuscode == "0")
                        {
                            datastatus = false;
                            msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                        }

                    }
                    catch (Exception e)
                    {
                        msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                        ini.INIIO.saveSocketLogInf(msg);
                        datastatus = false;
                    }
                }
                else
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                    datastatus = false;
                }
            }
            return datastatus;
        }


        /// <summary>
        /// 上传检测时
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendSDSCheckData(SYS.Model.CARATWAIT carbj, SYS.Model.SDS data, string obdjcjg, out string msg)
        {
            // HJ12 final SDS result. It uses the same header and result rules as HJ08.
            // NSRotateSpeedLimit is fixed, and both rpm texts must parse as numbers.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);

            hs.Add("VLPN", carbj.CLHP);
            hs.Add("VLPNColor", getCPYSzl(carbj.CPYS));
            hs.Add("VIN", carbj.VIN);
            hs.Add("InspectionOperator", carbj.CZY);
            hs.Add("InspectionDriver", carbj.JSY);
            hs.Add("ICheck", carbj.CZY);
            hs.Add("CheckTime", carbj.JCRQ.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Temperature", data.WD);
            hs.Add("Pressure", data.DQY);
            hs.Add("Humidity", data.SD);
            hs.Add("IUTID", carbj.JCBGBH);
            hs.Add("IUIDATE", carbj.JCRQ.ToString("yyyy-MM-dd"));
            hs.Add("DetectStartTime", (DateTime.Parse(data.JCKSSJ).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("DetectEndTime", (DateTime.Parse(data.JCJSSJ).ToString("yyyy-MM-dd HH:mm:ss")));


            hs.Add("VDCT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ERESULT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ARESULT", "1");
            hs.Add("ORESULT", obdjcjg);
            hs.Add("FERESULT", "2");
            // The lambda reading and its two limits are sent as stored text. Only the judgment is
            // mapped to "1" or "0".
            hs.Add("EACR", (data.LAMDAHIGHCLZ));
            hs.Add("EACLU", (data.GLKQXSSX));
            hs.Add("EACLD", (data.GLKQXSXX));
            hs.Add("EACD", (data.LAMDAHIGHPD == "合格" ? "1" : "0"));
            // Each LI and HI group sends a reading, a limit and a judgment. Any judgment text
            // other than "合格", an empty one included, becomes "0".
            hs.Add("LICOR", (data.COLOWCLZ));
            hs.Add("LICOL", (data.COLOWXZ));
            hs.Add("LICOD", (data.COLOWPD == "合格" ? "1" : "0"));
            hs.Add("LIHCR", (data.HCLOWCLZ));
            hs.Add("LIHCL", (data.HCLOWXZ));
            hs.Add("LIHCD", (data.HCLOWPD == "合格" ? "1" : "0"));
            hs.Add("HICOR", (data.COHIGHCLZ));
            hs.Add("HICOL", (data.COHIGHXZ));
            hs.Add("HICOD", (data.COHIGHPD == "合格" ? "1" : "0"));
            hs.Add("HIHCR", (data.HCHIGHCLZ));
            hs.Add("HIHCL", (data.HCHIGHXZ));
            hs.Add("HIHCD", (data.HCHIGHPD == "合格" ? "1" : "0"));
            hs.Add("NSRotateSpeedLimit", "3500");
            // Example: a ZSLOW text of "798.6" goes out as "799". An empty text throws before the
            // lock is taken.
            hs.Add("DSZS", (double.Parse(data.ZSLOW)).ToString("0"));
            hs.Add("GDSZS", (double.Parse(data.ZSHIGH)).ToString("0"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ12", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// btg过程数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendBTGProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.BtgRealData data, out string code, out string msg)
        {
            // HJ13 per-second BTG data: rpm, Flow_K and ambient conditions. code stays empty, and
            // only an explicit "0" reply marks failure.
            code = "";
            bool datastatus = true;
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", data.dqsjc.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Second_NO", data.jcsxh.ToString("0"));
            hs.Add("Flow_RotateSpeed", data.fdjzs.ToString("0"));
            // Flow_K carries ydz with two decimals, and rpm is rounded to a whole number.
            hs.Add("Flow_K", data.ydz.ToString("0.00"));
            hs.Add("EnvirTemperature", data.wd.ToString("0.00"));
            hs.Add("EnvirAirPressure", data.qy.ToString("0.00"));
            hs.Add("EnvirHumidity", data.sd.ToString("0.00"));
            // GKLX is rounded with "0" here and sent as cell text in the table replay.
            hs.Add("GKLX", data.gklx.ToString("0"));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

            // Used only in the notes added to msg.
            int i = data.jcsxh;

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ13", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            return datastatus;
        }

        /// <summary>
        /// Table replay of HJ13, with the same row, time and numbering rules as sendOBDProcessData.
        /// </summary>
        public bool sendBTGProcessData(SYS.Model.CARATWAIT carbj, System.Data.DataTable dt, out string msg)
        {
            bool datastatus = true;
            msg = "";

            DateTime starttime = DateTime.Parse(dt.Rows[1]["全程时序"].ToString());

            for (int i = 1; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                hs.Add("InspectionNum", carbj.CLID);
                hs.Add("StationCode", stationid);
                hs.Add("ProcessTime", starttime.AddSeconds(i - 1).ToString("yyyy-MM-dd HH:mm:ss"));
                hs.Add("Second_NO", i.ToString("0"));
                // The rpm, smoke and ambient columns must exist and parse as numbers. GKLX is the
                // only cell sent as raw text.
                hs.Add("Flow_RotateSpeed", double.Parse(dt.Rows[i]["发动机转速"].ToString()).ToString("0"));
                hs.Add("Flow_K", double.Parse(dt.Rows[i]["烟度值读数"].ToString()).ToString("0.00"));
                hs.Add("EnvirTemperature", double.Parse(dt.Rows[i]["环境温度"].ToString()).ToString("0.00"));
                hs.Add("EnvirAirPressure", double.Parse(dt.Rows[i]["大气压力"].ToString()).ToString("0.00"));
                hs.Add("EnvirHumidity", double.Parse(dt.Rows[i]["相对湿度"].ToString()).ToString("0.00"));
                hs.Add("GKLX", dt.Rows[i]["时序类别"].ToString());
                string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

                yjSocketControl.mutex.WaitOne();
                if (SendData(ConvertJsonToContent("HJ13", jsonstring)) < 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                    datastatus = false;
                    continue;
                }

                System.Threading.Thread.Sleep(100);
                byte[] result = new byte[1024 * 10];
                string tempstring = "";

                if (RecvData(socket, out tempstring) > 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    string response = getJsonFromAck(tempstring);
                    if (response == "")
                    {
                        msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                        datastatus = false;
                    }
                    try
                    {
                        string statuscode = response.Split(',')[0];
                        msg = response.Split(',')[1];
                        if (statuscode == "0")
                        {
                            datastatus = false;
                            msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                        }

                    }
                    catch (Exception e)
                    {
                        msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                        ini.INIIO.saveSocketLogInf(msg);
                        datastatus = false;
                    }
                }
                else
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                    datastatus = false;
                }
            }
            return datastatus;
        }

        /// <summary>
        /// BTG检查数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="obdjcjg"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendBTGCheckData(SYS.Model.CARATWAIT carbj, SYS.Model.Zyjs_Btg data, string obdjcjg, out string msg)
        {
            // HJ14 final BTG result. ED repeats the overall judgment. The three readings, their
            // average and the rpm are passed through as given.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);

            hs.Add("VLPN", carbj.CLHP);
            hs.Add("VLPNColor", getCPYSzl(carbj.CPYS));
            hs.Add("VIN", carbj.VIN);
            hs.Add("InspectionOperator", carbj.CZY);
            hs.Add("InspectionDriver", carbj.JSY);
            hs.Add("ICheck", carbj.CZY);
            hs.Add("CheckTime", carbj.JCRQ.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Temperature", data.WD);
            hs.Add("Pressure", data.DQY);
            hs.Add("Humidity", data.SD);
            hs.Add("IUTID", carbj.JCBGBH);
            hs.Add("IUIDATE", carbj.JCRQ.ToString("yyyy-MM-dd"));
            hs.Add("DetectStartTime", (DateTime.Parse(data.JCKSSJ).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("DetectEndTime", (DateTime.Parse(data.JCJSSJ).ToString("yyyy-MM-dd HH:mm:ss")));


            // VDCT and ERESULT follow ZHPD alone. The individual readings are not compared with EL
            // here.
            hs.Add("VDCT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ERESULT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ARESULT", "1");
            hs.Add("ORESULT", obdjcjg);
            hs.Add("FERESULT", "2");
            hs.Add("LPSItem", "1");
            hs.Add("ER1", (data.FIRSTDATA));
            hs.Add("ER2", (data.SECONDDATA));
            hs.Add("ER3", (data.THIRDDATA));
            hs.Add("ERA", (data.AVERAGEDATA));
            hs.Add("ActualRotateSpeed", (data.sczs));
            hs.Add("EL", (data.YDXZ));
            hs.Add("ED", (data.ZHPD == "合格" ? "1" : "0"));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ14", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }
        /// <summary>
        /// 加载过程数据
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendLugdownProcessData(SYS.Model.CARATWAIT carbj, Exhaust.dataSecondsModel.JzjsRealData data, out string code, out string msg)
        {
            // HJ15 per-second lug-down data. Second_NO is taken from lugdownProcessIndex, not from
            // the sample, so the caller must reset that property before each test.
            code = "";
            bool datastatus = true;
            msg = "";
            Hashtable hs = new Hashtable();

            //0	无需上传,1	怠速（留滤纸）,2	稳态100,3	稳态150,5	怠速反拖,6	怠速充气,7	加载（留滤纸）,8	卸载,9	减速

            string gklxstr = data.gklx.ToString("0");
            // Local phase codes are renumbered for the platform: 1→0, 2→1, 3 and 4→2, 7→3, 8→4,
            // 9→5. Code 0, and any code without a case such as 5 or 6, returns false with msg set.
            // Nothing is sent in that case and lugdownProcessIndex does not advance.
            switch (gklxstr)
            {
                case "0":
                    msg = "无需上传";
                    return false;

                case "1":
                    gklxstr = "0";
                    break;

                case "2":
                    gklxstr = "1";
                    break;
                case "3":
                case "4":
                    gklxstr = "2";
                    break;
                case "7":
                    gklxstr = "3";
                    break;
                case "8":
                    gklxstr = "4";
                    break;

                case "9":
                    gklxstr = "5";
                    break;
                default:
                    msg = "无需上传";
                    return false;

            }

            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("ProcessTime", data.dqsjc.ToString("yyyy-MM-dd HH:mm:ss"));
            // Only uploaded seconds are counted. Skipped phases use no number, so Second_NO stays
            // consecutive even where the sample numbers (jcsxh) jump.
            hs.Add("Second_NO", lugdownProcessIndex.ToString("0"));
            hs.Add("Flow_RotateSpeed", data.fdjzs.ToString("0"));
            // Flow_Speed and VelHP both come from cs, with one decimal and two decimals
            // respectively.
            hs.Add("Flow_Speed", data.cs.ToString("0.0"));
            hs.Add("Flow_LoadPower", data.cgjzh.ToString("0.00"));
            // Torque and NOx are rounded to whole numbers. The other readings keep two decimals.
            hs.Add("Flow_Torque", data.nj.ToString("0"));
            hs.Add("Flow_K", data.gxsxs.ToString("0.00"));
            hs.Add("Flow_CO2", data.co2nd.ToString("0.00"));
            hs.Add("Flow_NOX", data.noxnd.ToString("0"));
            hs.Add("EnvirTemperature", data.wd.ToString("0.00"));
            hs.Add("EnvirAirPressure", data.qy.ToString("0.00"));
            hs.Add("EnvirHumidity", data.sd.ToString("0.00"));
            hs.Add("GKLX", gklxstr);
            hs.Add("VelHP", (data.cs.ToString("0.00")));
            hs.Add("PowerCorrect", (data.glxzxs.ToString("0.00")));
            // Corrected power is the measured power times the power correction factor. Example:
            // 30.00 × 1.05 = 31.5, formatted to one decimal place.
            hs.Add("CorMaxPower", (data.cgjzh * data.glxzxs).ToString("0.0"));
            // ActMaxPower and PowerPerSec repeat the measured power cgjzh. Only CorMaxPower
            // applies the correction factor.
            hs.Add("ActMaxPower", (data.cgjzh).ToString("0.00"));
            hs.Add("NFJZXS", "1");
            hs.Add("NFXS", "1");
            hs.Add("NF", (data.nl.ToString("0")));
            // OilTemperature comes from by1.
            hs.Add("OilTemperature", data.by1.ToString("0.00"));
            hs.Add("PowerPerSec", data.cgjzh.ToString("0.00"));


            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);
            // i appears only in the messages collected in msg. The platform receives
            // lugdownProcessIndex as the second number.
            int i = data.jcsxh;

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ15", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒发送失败"; ;
                datastatus = false;
                // A failed write returns here, before the increment at the end, so that second
                // does not use up a number. Only a failure after the frame went out advances the
                // counter.
                return datastatus;
            }

            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = msg + "第" + i.ToString() + "秒解析到json内容为空"; ;
                    datastatus = false;
                }
                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "0")
                    {
                        datastatus = false;
                        msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                    }

                }
                catch (Exception e)
                {
                    msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    datastatus = false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = msg + "第" + i.ToString() + "秒无响应数据"; ;
                datastatus = false;
            }
            // Advanced after every attempted upload, whether it failed or not, so a failed second
            // still uses up its number.
            lugdownProcessIndex++;
            return datastatus;
        }

        /// <summary>
        /// Table replay of HJ15. The local counter hides the lugdownProcessIndex property, so a
        /// replay never changes it. Rows with phase "0" are skipped without using a number, but
        /// ProcessTime still follows the row index. Example: if row 2 is phase 0, row 3 goes out as
        /// second 2 at start + 2 s.
        /// </summary>
        public bool sendLugdownProcessData(SYS.Model.CARATWAIT carbj, System.Data.DataTable dt, out string msg)
        {
            bool datastatus = true;
            msg = "";
            int lugdownProcessIndex = 0;
            DateTime starttime = DateTime.Parse(dt.Rows[1]["全程时序"].ToString());
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                // The cell text is compared exactly, so " 1" or "1.0" matches no case and is sent
                // unchanged.
                string gklxstr = dt.Rows[i]["时序类别"].ToString();

                // Codes without a case here are sent unchanged in GKLX.
                switch (gklxstr)
                {
                    case "0":
                        // continue comes before any key is added, so a skipped row takes no lock,
                        // builds no frame and uses no number.
                        continue;

                    case "1":
                        gklxstr = "0";
                        break;

                    case "2":
                        gklxstr = "1";
                        break;
                    case "3":
                    case "4":
                        gklxstr = "2";
                        break;
                    case "7":
                        gklxstr = "3";
                        break;
                    case "8":
                        gklxstr = "4";
                        break;

                    case "9":
                        gklxstr = "5";
                        break;
                }

                hs.Add("InspectionNum", carbj.CLID);
                hs.Add("StationCode", stationid);
                hs.Add("ProcessTime", starttime.AddSeconds(i - 1).ToString("yyyy-MM-dd HH:mm:ss"));
                // Pre-increment, so the first row sent is numbered 1. The per-second overload
                // sends the property's current value first, which is 0 for a new instance.
                hs.Add("Second_NO", (++lugdownProcessIndex).ToString("0"));
                hs.Add("Flow_RotateSpeed", double.Parse(dt.Rows[i]["转速"].ToString()).ToString("0"));
                hs.Add("Flow_Speed", double.Parse(dt.Rows[i]["车速"].ToString()).ToString("0.00"));
                hs.Add("Flow_LoadPower", double.Parse(dt.Rows[i]["功率"].ToString()).ToString("0.00"));
                hs.Add("Flow_Torque", double.Parse(dt.Rows[i]["扭矩"].ToString()).ToString("0"));
                hs.Add("Flow_K", double.Parse(dt.Rows[i]["光吸收系数K"].ToString()).ToString("0.00"));
                hs.Add("Flow_CO2", double.Parse(dt.Rows[i]["CO2"].ToString()).ToString("0.00"));
                hs.Add("Flow_NOX", double.Parse(dt.Rows[i]["NOx"].ToString()).ToString("0"));
                hs.Add("EnvirTemperature", double.Parse(dt.Rows[i]["环境温度"].ToString()).ToString("0.00"));
                hs.Add("EnvirAirPressure", double.Parse(dt.Rows[i]["大气压力"].ToString()).ToString("0.00"));
                hs.Add("EnvirHumidity", double.Parse(dt.Rows[i]["相对湿度"].ToString()).ToString("0.00"));
                hs.Add("GKLX", gklxstr);
                hs.Add("VelHP", (double.Parse(dt.Rows[i]["车速"].ToString()).ToString("0.00")));
                // The DCF column supplies PowerCorrect and is also the factor multiplied with 功率
                // for CorMaxPower.
                hs.Add("PowerCorrect", (double.Parse(dt.Rows[i]["DCF"].ToString()).ToString("0.00")));
                // The same product as the per-second overload, taken from the 功率 and DCF columns.
                // Example: 30.00 × 1.05 = 31.5.
                hs.Add("CorMaxPower", (double.Parse(dt.Rows[i]["功率"].ToString()) * double.Parse(dt.Rows[i]["DCF"].ToString())).ToString("0.0"));
                hs.Add("ActMaxPower", (double.Parse(dt.Rows[i]["功率"].ToString()).ToString("0.00")));
                hs.Add("NFJZXS", "1");
                hs.Add("NFXS", "1");
                hs.Add("NF", (double.Parse(dt.Rows[i]["扭力"].ToString()).ToString("0")));
                hs.Add("OilTemperature", double.Parse(dt.Rows[i]["油温"].ToString()).ToString("0.00"));
                hs.Add("PowerPerSec", double.Parse(dt.Rows[i]["功率"].ToString()).ToString("0.00"));
                string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);

                yjSocketControl.mutex.WaitOne();
                if (SendData(ConvertJsonToContent("HJ15", jsonstring)) < 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    // The local number was already incremented while the body was built, so a row
                    // whose write fails here still uses up its number, unlike in the per-second
                    // overload.
                    msg = msg + "第" + i.ToString() + "秒发送失败";
                    datastatus = false;
                    continue;
                }

                System.Threading.Thread.Sleep(100);
                byte[] result = new byte[1024 * 10];
                string tempstring = "";

                if (RecvData(socket, out tempstring) > 0)
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    string response = getJsonFromAck(tempstring);
                    if (response == "")
                    {
                        msg = msg + "第" + i.ToString() + "秒解析到json内容为空";
                        datastatus = false;
                    }
                    try
                    {
                        string statuscode = response.Split(',')[0];
                        msg = response.Split(',')[1];
                        if (statuscode == "0")
                        {
                            datastatus = false;
                            msg = msg + "第" + i.ToString() + "秒上传失败：" + response;
                        }

                    }
                    catch (Exception e)
                    {
                        msg = msg + "第" + i.ToString() + "秒json:" + response + "\r\n解析应答异常：" + e.Message;
                        ini.INIIO.saveSocketLogInf(msg);
                        datastatus = false;
                    }
                }
                else
                {
                    yjSocketControl.mutex.ReleaseMutex();
                    msg = msg + "第" + i.ToString() + "秒无响应数据";
                    datastatus = false;
                }
            }
            return datastatus;
        }

        /// <summary>
        /// 上传加载减速检测结果
        /// </summary>
        /// <param name="carbj"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendLugdownCheckData(SYS.Model.CARATWAIT carbj, SYS.Model.JZJS data, string obdjcjg, out string msg)
        {
            // HJ16 final lug-down result. ED needs both HKPD and EKPD to be "合格". NOXED depends on
            // ENOPD alone.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("InspectionNum", carbj.CLID);
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);

            hs.Add("VLPN", carbj.CLHP);
            hs.Add("VLPNColor", getCPYSzl(carbj.CPYS));
            hs.Add("VIN", carbj.VIN);
            hs.Add("InspectionOperator", carbj.CZY);
            hs.Add("InspectionDriver", carbj.JSY);
            hs.Add("ICheck", carbj.CZY);
            hs.Add("CheckTime", carbj.JCRQ.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("Temperature", data.WD);
            hs.Add("Pressure", data.DQY);
            hs.Add("Humidity", data.SD);
            hs.Add("IUTID", carbj.JCBGBH);
            hs.Add("IUIDATE", carbj.JCRQ.ToString("yyyy-MM-dd"));
            hs.Add("DetectStartTime", (DateTime.Parse(data.JCKSSJ).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("DetectEndTime", (DateTime.Parse(data.JCJSSJ).ToString("yyyy-MM-dd HH:mm:ss")));


            hs.Add("VDCT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ERESULT", (data.ZHPD == "合格" ? "1" : "0"));
            hs.Add("ARESULT", "1");
            hs.Add("ORESULT", obdjcjg);
            hs.Add("FERESULT", "2");
            hs.Add("LDItem", "1");
            // ER100, ER80, NOX100 and NOX80 carry HK, EK, HNO and ENO as stored text, together
            // with their limits YDXZ and ENOXZ.
            hs.Add("ER100", (data.HK));
            hs.Add("ER80", (data.EK));
            hs.Add("NOX100", (data.HNO));
            hs.Add("NOX80", (data.ENO));
            hs.Add("MWP", (data.MAXLBGL));
            hs.Add("EL", (data.YDXZ));
            hs.Add("NOXEL", (data.ENOXZ));
            hs.Add("ED", (data.HKPD == "合格" && data.EKPD == "合格" ? "1" : "0"));
            hs.Add("NOXED", (data.ENOPD == "合格" ? "1" : "0"));
            // VelMaxHP and VelMaxEnginePower pass VELMAXHP and VELMAXHPZS through unchanged.
            hs.Add("VelMaxHP", (data.VELMAXHP));
            hs.Add("VelMaxEnginePower", (data.VELMAXHPZS));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ16", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 获取同步时间
        /// </summary>
        /// <returns></returns>
        public bool getSynTime(out string msg, out string syntime)
        {
            // HJ26 has no body. Three reply forms are accepted. "1,<time>" is parsed and returned
            // as "yyyy-MM-dd HH:mm:ss.fff". A bare time with no comma is returned as the raw text,
            // as is any comma-bearing payload that DateTime.TryParse still accepts. Anything else
            // goes back in msg with a false result. All parsing uses the current culture.
            msg = "";
            syntime = "";

            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ26", "")) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            // There is no wait beyond this 100 ms, so the time reply must start within RecvData's
            // roughly 1.7 s.
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                // The comma test decides the reply form. A payload without a comma is never split,
                // so it cannot throw on Split(',')[1].
                if (response.Contains(","))
                {
                    string statuscode = response.Split(',')[0];
                    if (statuscode == "1")
                    {
                        try
                        {
                            // Only the text between the first and second comma is parsed as the
                            // time.
                            DateTime dt = DateTime.Parse(response.Split(',')[1]);
                            // Only this branch normalises the format to millisecond text. The
                            // other success paths return the server's text unchanged.
                            syntime = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        }
                        catch (Exception e)
                        {
                            msg = "json:" + response + "\r\n解析同步时间异常：" + e.Message;
                            ini.INIIO.saveSocketLogInf(msg);
                            return false;
                        }

                        // syntime is set only inside the try, so this return always carries the
                        // reformatted time.
                        return true;
                    }
                    else
                    {
                        DateTime dt1;
                        // A status code other than "1" is not treated as failure by itself. The
                        // whole payload is still tried as a date.
                        if (DateTime.TryParse(response, out dt1))
                        {
                            syntime = response;
                            return true;
                        }
                        else
                        {
                            msg = response;
                            return false;
                        }
                    }
                }
                else
                {
                    DateTime dt;
                    if (DateTime.TryParse(response, out dt))
                    {
                        syntime = response;
                        return true;
                    }
                    else
                    {
                        msg = response;
                        return false;
                    }
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }
        //---------------标定相关-------------------------------
        #region 标定数据上传
        //柴油转毂
        public bool sendZyjsZjData(string czy, SYS_MODEL.ZjYdjData data, out string msg)
        {
            // HJ19 diesel dynamometer check. Each reading's judgment is "1" when the absolute
            // error is at most 0.5. The overall Judge is Zjjg passed through.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);

            hs.Add("N0", data.NZero.ToString("0.00"));
            hs.Add("N0_Error", data.NZero.ToString("0.00"));
            hs.Add("N0_Judge", data.ZeroResult);
            hs.Add("N30", (data.N501).ToString("0.00"));
            hs.Add("N30_Error", (data.N501 - data.LabelValueN50).ToString("0.00"));
            hs.Add("N30_Judge", (Math.Abs(data.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("N50", (data.N501).ToString("0.00"));
            // N50_Error is the reading minus its label value. For example, N501 52.3 and
            // LabelValueN50 50 give "2.30".
            hs.Add("N50_Error", (data.N501 - data.LabelValueN50).ToString("0.00"));
            // The judgment compares Error501 with the 0.5 limit, so -0.4 and 0.5 pass and 0.6
            // fails.
            hs.Add("N50_Judge", (Math.Abs(data.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("N70", (data.N701).ToString("0.00"));
            hs.Add("N70_Error", (data.N701 - data.LabelValueN70).ToString("0.00"));
            // The 70 point uses N701, LabelValueN70 and Error701 in the same way.
            hs.Add("N70_Judge", (Math.Abs(data.Error701) <= 0.5 ? "1" : "0"));
            hs.Add("N90", (data.N701).ToString("0.00"));
            hs.Add("N90_Error", (data.N701 - data.LabelValueN70).ToString("0.00"));
            hs.Add("N90_Judge", (Math.Abs(data.Error701) <= 0.5 ? "1" : "0"));
            hs.Add("N100", (data.N901).ToString("0.00"));
            hs.Add("N100_Error", (data.N901 - data.LabelValueN90).ToString("0.00"));
            hs.Add("N100_Judge", (Math.Abs(data.Error901) <= 0.5 ? "1" : "0"));
            // These values are ints, so Json.NET writes them as JSON numbers while most other
            // fields are strings.
            hs.Add("N1000", 1000);
            hs.Add("N1000_Error", 0);
            hs.Add("N1000_Judge", "1");
            hs.Add("N1500", 1500);
            hs.Add("N1500_Error", 0);
            hs.Add("N1500_Judge", "1");
            hs.Add("N2000", 2000);
            hs.Add("N2000_Error", 0);
            hs.Add("N2000_Judge", "1");
            hs.Add("Judge", (data.Zjjg));
            // The start and end texts are parsed with the current culture. A bad text throws
            // before the lock is taken.
            hs.Add("CheckTimeStart", (DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("CheckTimeEnd", (DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss")));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ19", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //加载减速
        public bool sendJzjsZjData(string czy, SYS_MODEL.BDJzhxData jzhxdata, SYS_MODEL.ZjYdjData data, SYS_MODEL.ZjNOxDlcData noxdata, out string msg)
        {
            // HJ20 lug-down calibration. jzhxdata holds comma-separated texts whose layout depends
            // on LX. For "LUGDOWN80" the 40 and 56 entries are at indexes 3 and 1, and PLHP runs
            // from index 5 (24) down to 0 (64). For any other LX they are at 5 and 3, and PLHP
            // runs from index 7 (24) down to 0 (80). A shorter list throws
            // IndexOutOfRangeException.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // Any LX other than "LUGDOWN80", an empty one included, takes the eight-entry layout
            // below.
            if (jzhxdata.LX == "LUGDOWN80")
            {
                // Coast times are stored in seconds and sent as whole milliseconds: "1.234"
                // becomes "1234". A deviation passes only when it is strictly below 7.
                hs.Add("ACDT40", (double.Parse(jzhxdata.ACDT.Split(',')[3]) * 1000).ToString("0"));
                hs.Add("CCDT40", (double.Parse(jzhxdata.CCDT.Split(',')[3]) * 1000).ToString("0"));
                // The error text is sent as stored, while the judgment parses it: "6.9" passes and
                // "7" fails.
                hs.Add("CDT40_Error", (jzhxdata.WC.Split(',')[3]));
                hs.Add("CDT40_Judge", (double.Parse(jzhxdata.WC.Split(',')[3]) < 7 ? "1" : "0"));
                hs.Add("ACDT56", (double.Parse(jzhxdata.ACDT.Split(',')[1]) * 1000).ToString("0"));
                hs.Add("CCDT56", (double.Parse(jzhxdata.CCDT.Split(',')[1]) * 1000).ToString("0"));
                hs.Add("CDT56_Error", (jzhxdata.WC.Split(',')[1]));
                hs.Add("CDT56_Judge", (double.Parse(jzhxdata.WC.Split(',')[1]) < 7 ? "1" : "0"));
                hs.Add("PLHP24", (jzhxdata.PLHP.Split(',')[5]));
                hs.Add("PLHP32", (jzhxdata.PLHP.Split(',')[4]));
                hs.Add("PLHP40", (jzhxdata.PLHP.Split(',')[3]));
                hs.Add("PLHP48", (jzhxdata.PLHP.Split(',')[2]));
                hs.Add("PLHP56", (jzhxdata.PLHP.Split(',')[1]));
                hs.Add("PLHP64", (jzhxdata.PLHP.Split(',')[0]));
                hs.Add("PLHP72", ("1.98"));
                hs.Add("PLHP80", ("2.25"));
                hs.Add("PLHP88", ("2.64"));

            }
            else
            {
                // Example: the ACDT list "3,2.9,2.6,2.2,1.8,1.5,1.1,0.8" sends ACDT40 "1500" from
                // index 5 and ACDT56 "2200" from index 3.
                hs.Add("ACDT40", (double.Parse(jzhxdata.ACDT.Split(',')[5]) * 1000).ToString("0"));
                hs.Add("CCDT40", (double.Parse(jzhxdata.CCDT.Split(',')[5]) * 1000).ToString("0"));
                hs.Add("CDT40_Error", (jzhxdata.WC.Split(',')[5]));
                hs.Add("CDT40_Judge", (double.Parse(jzhxdata.WC.Split(',')[5]) < 7 ? "1" : "0"));
                hs.Add("ACDT56", (double.Parse(jzhxdata.ACDT.Split(',')[3]) * 1000).ToString("0"));
                hs.Add("CCDT56", (double.Parse(jzhxdata.CCDT.Split(',')[3]) * 1000).ToString("0"));
                hs.Add("CDT56_Error", (jzhxdata.WC.Split(',')[3]));
                hs.Add("CDT56_Judge", (double.Parse(jzhxdata.WC.Split(',')[3]) < 7 ? "1" : "0"));
                hs.Add("PLHP24", (jzhxdata.PLHP.Split(',')[7]));
                hs.Add("PLHP32", (jzhxdata.PLHP.Split(',')[6]));
                hs.Add("PLHP40", (jzhxdata.PLHP.Split(',')[5]));
                hs.Add("PLHP48", (jzhxdata.PLHP.Split(',')[4]));
                hs.Add("PLHP56", (jzhxdata.PLHP.Split(',')[3]));
                hs.Add("PLHP64", (jzhxdata.PLHP.Split(',')[2]));
                hs.Add("PLHP72", (jzhxdata.PLHP.Split(',')[1]));
                hs.Add("PLHP80", (jzhxdata.PLHP.Split(',')[0]));
                hs.Add("PLHP88", ("2.64"));
            }
            hs.Add("PressureGage_Judge", "1");
            hs.Add("N30", (data.N501).ToString("0.00"));
            hs.Add("N30_Error", (data.N501 - data.LabelValueN50).ToString("0.00"));
            hs.Add("N30_Judge", (Math.Abs(data.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("N50", (data.N501).ToString("0.00"));
            hs.Add("N50_Error", (data.N501 - data.LabelValueN50).ToString("0.00"));
            hs.Add("N50_Judge", (Math.Abs(data.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("N70", (data.N701).ToString("0.00"));
            hs.Add("N70_Error", (data.N701 - data.LabelValueN70).ToString("0.00"));
            hs.Add("N70_Judge", (Math.Abs(data.Error701) <= 0.5 ? "1" : "0"));
            hs.Add("N1000", 1000);
            hs.Add("N1000_Error", 0);
            hs.Add("N1000_Judge", "1");
            hs.Add("N2000", 2000);
            hs.Add("N2000_Error", 0);
            hs.Add("N2000_Judge", "1");
            hs.Add("N3000", 3000);
            hs.Add("N3000_Error", 0);
            hs.Add("N3000_Judge", "1");
            hs.Add("N4000", 4000);
            hs.Add("N4000_Error", 0);
            hs.Add("N4000_Judge", "1");
            // The overall pass needs Zjjg "1" and BDJG either "1" or "合格".
            hs.Add("Judge", (data.Zjjg == "1" && (jzhxdata.BDJG == "1" || jzhxdata.BDJG == "合格") ? "1" : "0"));
            hs.Add("CheckTimeStart", (DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("CheckTimeEnd", (DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss")));

            hs.Add("Zero_CO2", ("0"));
            hs.Add("Zero_CO2_Error", ("0"));
            hs.Add("Zero_CO2_Judge", "1");

            hs.Add("Zero_NO2", ("0"));
            hs.Add("Zero_NO2_Error", ("0"));
            hs.Add("Zero_NO2_Judge", "1");

            hs.Add("Zero_NO", ("0"));
            hs.Add("Zero_NO_Error", ("0"));
            hs.Add("Zero_NO_Judge", "1");

            // Concentrations are rounded, CO2 to two decimals and NO and NO2 to whole numbers. The
            // error and judgment texts go out as stored.
            hs.Add("Low_CO2", (noxdata.Co2Clz.ToString("0.00")));
            hs.Add("Low_CO2_Error", (noxdata.Co2Relwc));
            hs.Add("Low_CO2_Judge", (noxdata.Co2Pd));

            hs.Add("Low_NO2", (noxdata.No2Clz.ToString("0")));
            // The NO2 error comes from No2Pc, while CO2 and NO use their Relwc fields.
            hs.Add("Low_NO2_Error", (noxdata.No2Pc));
            hs.Add("Low_NO2_Judge", (noxdata.No2Pd));

            hs.Add("Low_NO", (noxdata.NoClz.ToString("0")));
            hs.Add("Low_NO_Error", (noxdata.NoRelwc));
            hs.Add("Low_NO_Judge", (noxdata.NoPd));

            hs.Add("ML_CO2", (noxdata.Co2Clz.ToString("0.00")));
            hs.Add("ML_CO2_Error", (noxdata.Co2Relwc));
            hs.Add("ML_CO2_Judge", (noxdata.Co2Pd));

            hs.Add("ML_NO2", (noxdata.No2Clz.ToString("0")));
            hs.Add("ML_NO2_Error", (noxdata.No2Pc));
            hs.Add("ML_NO2_Judge", (noxdata.No2Pd));

            hs.Add("ML_NO", (noxdata.NoClz.ToString("0")));
            hs.Add("ML_NO_Error", (noxdata.NoRelwc));
            hs.Add("ML_NO_Judge", (noxdata.NoPd));

            hs.Add("Medium_CO2", (noxdata.Co2Clz.ToString("0.00")));
            hs.Add("Medium_CO2_Error", (noxdata.Co2Relwc));
            hs.Add("Medium_CO2_Judge", (noxdata.Co2Pd));

            hs.Add("Medium_NO2", (noxdata.No2Clz.ToString("0")));
            hs.Add("Medium_NO2_Error", (noxdata.No2Pc));
            hs.Add("Medium_NO2_Judge", (noxdata.No2Pd));

            hs.Add("Medium_NO", (noxdata.NoClz.ToString("0")));
            hs.Add("Medium_NO_Error", (noxdata.NoRelwc));
            hs.Add("Medium_NO_Judge", (noxdata.NoPd));

            hs.Add("MH_CO2", (noxdata.Co2Clz.ToString("0.00")));
            hs.Add("MH_CO2_Error", (noxdata.Co2Relwc));
            hs.Add("MH_CO2_Judge", (noxdata.Co2Pd));

            hs.Add("MH_NO2", (noxdata.No2Clz.ToString("0")));
            hs.Add("MH_NO2_Error", (noxdata.No2Pc));
            hs.Add("MH_NO2_Judge", (noxdata.No2Pd));

            hs.Add("MH_NO", (noxdata.NoClz.ToString("0")));
            hs.Add("MH_NO_Error", (noxdata.NoRelwc));
            hs.Add("MH_NO_Judge", (noxdata.NoPd));

            hs.Add("High_CO2", (noxdata.Co2Clz.ToString("0.00")));
            hs.Add("High_CO2_Error", (noxdata.Co2Relwc));
            hs.Add("High_CO2_Judge", (noxdata.Co2Pd));

            hs.Add("High_NO2", (noxdata.No2Clz.ToString("0")));
            hs.Add("High_NO2_Error", (noxdata.No2Pc));
            hs.Add("High_NO2_Judge", (noxdata.No2Pd));

            hs.Add("High_NO", (noxdata.NoClz.ToString("0")));
            hs.Add("High_NO_Error", (noxdata.NoRelwc));
            hs.Add("High_NO_Judge", (noxdata.NoPd));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ20", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //ASM标定
        public bool sendAsmZjData(string czy, SYS_MODEL.ZjJzhxData jzhxdata, SYS_MODEL.ZjFqyDlcData data, out string msg)
        {
            // HJ21 ASM dynamometer and analyser calibration. Coast times in seconds are sent as
            // whole milliseconds. The 25 and 40 deviation texts must parse, and each passes when
            // strictly below 7. Judge needs both Bdjg and Zjjg to be "1".
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // Example: an Lrealtime of 1.234 s becomes "1234". The 25 points use the L fields and
            // the 40 points use the H fields.
            hs.Add("ACDT25", (jzhxdata.Lrealtime * 1000).ToString("0"));
            hs.Add("CCDT25", (jzhxdata.Lvitualtime * 1000).ToString("0"));
            // CDT25 takes its error from Pc2 and CDT40 takes its error from Pc1. Each error text
            // is sent as stored and parsed only for the judgment.
            hs.Add("CDT25_Error", (jzhxdata.Pc2));
            hs.Add("CDT25_Judge", (double.Parse(jzhxdata.Pc2) < 7 ? "1" : "0"));
            hs.Add("ACDT40", (jzhxdata.Hrealtime * 1000).ToString("0"));
            hs.Add("CCDT40", (jzhxdata.Hvitualtime * 1000).ToString("0"));
            hs.Add("CDT40_Error", (jzhxdata.Pc1));
            hs.Add("CDT40_Judge", (double.Parse(jzhxdata.Pc1) < 7 ? "1" : "0"));
            // PLHP25 and PLHP40 carry Jsgl1 and Jsgl2 as stored text.
            hs.Add("PLHP25", (jzhxdata.Jsgl1));
            hs.Add("PLHP40", (jzhxdata.Jsgl2));
            hs.Add("PressureGage_Judge", "1");

            hs.Add("Zero_HC", ("0"));
            hs.Add("Zero_HC_Error", ("0"));
            hs.Add("Zero_HC_Judge", "1");

            hs.Add("Zero_CO", ("0"));
            hs.Add("Zero_CO_Error", ("0"));
            hs.Add("Zero_CO_Judge", "1");

            hs.Add("Zero_NO", ("0"));
            hs.Add("Zero_NO_Error", ("0"));
            hs.Add("Zero_NO_Judge", "1");

            // HC and NO texts are rounded to whole numbers and CO to two decimals. Every text must
            // parse, or the upload throws before sending.
            hs.Add("Low_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("Low_HC_Error", (data.Hcpc));
            hs.Add("Low_HC_Judge", (data.Hcpd));

            hs.Add("Low_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("Low_CO_Error", (data.Copc));
            hs.Add("Low_CO_Judge", (data.Copd));

            hs.Add("Low_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("Low_NO_Error", (data.Nopc));
            hs.Add("Low_NO_Judge", (data.Nopd));

            hs.Add("ML_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("ML_HC_Error", (data.Hcpc));
            hs.Add("ML_HC_Judge", (data.Hcpd));

            hs.Add("ML_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("ML_CO_Error", (data.Copc));
            hs.Add("ML_CO_Judge", (data.Copd));

            hs.Add("ML_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("ML_NO_Error", (data.Nopc));
            hs.Add("ML_NO_Judge", (data.Nopd));

            hs.Add("Medium_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("Medium_HC_Error", (data.Hcpc));
            hs.Add("Medium_HC_Judge", (data.Hcpd));

            hs.Add("Medium_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("Medium_CO_Error", (data.Copc));
            hs.Add("Medium_CO_Judge", (data.Copd));

            hs.Add("Medium_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("Medium_NO_Error", (data.Nopc));
            hs.Add("Medium_NO_Judge", (data.Nopd));

            hs.Add("MH_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("MH_HC_Error", (data.Hcpc));
            hs.Add("MH_HC_Judge", (data.Hcpd));

            hs.Add("MH_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("MH_CO_Error", (data.Copc));
            hs.Add("MH_CO_Judge", (data.Copd));

            hs.Add("MH_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("MH_NO_Error", (data.Nopc));
            hs.Add("MH_NO_Judge", (data.Nopd));

            hs.Add("High_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("High_HC_Error", (data.Hcpc));
            hs.Add("High_HC_Judge", (data.Hcpd));

            hs.Add("High_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("High_CO_Error", (data.Copc));
            hs.Add("High_CO_Judge", (data.Copd));

            hs.Add("High_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("High_NO_Error", (data.Nopc));
            hs.Add("High_NO_Judge", (data.Nopd));
            hs.Add("N1000", 1000);
            hs.Add("N1000_Error", 0);
            hs.Add("N1000_Judge", "1");
            hs.Add("N2000", 2000);
            hs.Add("N2000_Error", 0);
            hs.Add("N2000_Judge", "1");
            hs.Add("N3000", 3000);
            hs.Add("N3000_Error", 0);
            hs.Add("N3000_Judge", "1");
            hs.Add("N4000", 4000);
            hs.Add("N4000_Error", 0);
            hs.Add("N4000_Judge", "1");
            hs.Add("Judge", (data.Bdjg == "1" && jzhxdata.Zjjg == "1" ? "1" : "0"));
            // The check window comes from the analyser data's Starttime and Endtime, not from the
            // coast-down record.
            hs.Add("CheckTimeStart", (DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("CheckTimeEnd", (DateTime.Parse(data.Endtime).ToString("yyyy-MM-dd HH:mm:ss")));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ21", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //双怠速标定
        public bool sendSdsZjData(string czy, SYS_MODEL.ZjFqyDlcData data, out string msg)
        {
            // HJ22 SDS analyser calibration. Judge is "1" only when Bdjg is "1".
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("Zero_HC", ("0"));
            hs.Add("Zero_HC_Error", ("0"));
            hs.Add("Zero_HC_Judge", "1");

            hs.Add("Zero_CO", ("0.00"));
            hs.Add("Zero_CO_Error", ("0.00"));
            hs.Add("Zero_CO_Judge", "1");

            // Hcclz, Coclz and Noclz are parsed again for each of the five levels, fifteen parses
            // in all. The first bad text throws before the lock is taken.
            hs.Add("Low_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("Low_HC_Error", (data.Hcpc));
            hs.Add("Low_HC_Judge", (data.Hcpd));

            hs.Add("Low_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("Low_CO_Error", (data.Copc));
            hs.Add("Low_CO_Judge", (data.Copd));

            hs.Add("Low_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("Low_NO_Error", (data.Nopc));
            hs.Add("Low_NO_Judge", (data.Nopd));

            hs.Add("ML_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("ML_HC_Error", (data.Hcpc));
            hs.Add("ML_HC_Judge", (data.Hcpd));

            hs.Add("ML_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("ML_CO_Error", (data.Copc));
            hs.Add("ML_CO_Judge", (data.Copd));

            hs.Add("ML_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("ML_NO_Error", (data.Nopc));
            hs.Add("ML_NO_Judge", (data.Nopd));

            hs.Add("Medium_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("Medium_HC_Error", (data.Hcpc));
            hs.Add("Medium_HC_Judge", (data.Hcpd));

            hs.Add("Medium_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("Medium_CO_Error", (data.Copc));
            hs.Add("Medium_CO_Judge", (data.Copd));

            hs.Add("Medium_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("Medium_NO_Error", (data.Nopc));
            hs.Add("Medium_NO_Judge", (data.Nopd));

            hs.Add("MH_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("MH_HC_Error", (data.Hcpc));
            hs.Add("MH_HC_Judge", (data.Hcpd));

            hs.Add("MH_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("MH_CO_Error", (data.Copc));
            hs.Add("MH_CO_Judge", (data.Copd));

            hs.Add("MH_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("MH_NO_Error", (data.Nopc));
            hs.Add("MH_NO_Judge", (data.Nopd));

            hs.Add("High_HC", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("High_HC_Error", (data.Hcpc));
            hs.Add("High_HC_Judge", (data.Hcpd));

            hs.Add("High_CO", (double.Parse(data.Coclz).ToString("0.00")));
            hs.Add("High_CO_Error", (data.Copc));
            hs.Add("High_CO_Judge", (data.Copd));

            hs.Add("High_NO", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("High_NO_Error", (data.Nopc));
            hs.Add("High_NO_Judge", (data.Nopd));
            hs.Add("N1000", 1000);
            hs.Add("N1000_Error", 0);
            hs.Add("N1000_Judge", "1");
            hs.Add("N2000", 2000);
            hs.Add("N2000_Error", 0);
            hs.Add("N2000_Judge", "1");
            hs.Add("N3000", 3000);
            hs.Add("N3000_Error", 0);
            hs.Add("N3000_Judge", "1");
            hs.Add("N4000", 4000);
            hs.Add("N4000_Error", 0);
            hs.Add("N4000_Judge", "1");
            // Judge is "1" when Bdjg is "1" or "合格". Any other text, an empty one included, gives
            // "0".
            hs.Add("Judge", (data.Bdjg == "1" || data.Bdjg == "合格" ? "1" : "0"));
            hs.Add("CheckTimeStart", (DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("CheckTimeEnd", (DateTime.Parse(data.Endtime).ToString("yyyy-MM-dd HH:mm:ss")));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ22", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //尾气仪标定
        public bool sendGasZjData(string czy, SYS_MODEL.ZjFqyDlcData data, string lx, out string msg)
        {
            // HJ24 analyser calibration. When lx is "1", the judgments are converted from "合格" to
            // "1" or "0". For any other lx they are passed through unchanged.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // lx is sent as GasType and also decides below whether the judgments are converted.
            hs.Add("GasType", lx);
            if (lx == "1")
            {
                hs.Add("HCED", (data.Hcpd == "合格" ? "1" : "0"));
                hs.Add("COED", (data.Copd == "合格" ? "1" : "0"));
                hs.Add("NOED", (data.Nopd == "合格" ? "1" : "0"));
                hs.Add("CO2ED", (data.Co2pd == "合格" ? "1" : "0"));
            }
            else
            {
                // For any lx other than "1", the judgment texts must already be in the form the
                // platform expects.
                hs.Add("HCED", (data.Hcpd));
                hs.Add("COED", (data.Copd));
                hs.Add("NOED", (data.Nopd));
                hs.Add("CO2ED", (data.Co2pd));
            }
            // HC and NO texts are rounded to whole numbers. CO and CO2 texts are sent exactly as
            // stored.
            hs.Add("HCEL", (double.Parse(data.Hcbz).ToString("0")));
            hs.Add("HCER", (double.Parse(data.Hcclz).ToString("0")));
            hs.Add("COER", (data.Coclz));
            hs.Add("COEL", (data.Cobz));
            hs.Add("NOER", (double.Parse(data.Noclz).ToString("0")));
            hs.Add("NOEL", (double.Parse(data.Nobz).ToString("0")));
            hs.Add("CO2ER", (data.Co2clz));
            hs.Add("CO2EL", (data.Co2bz));
            hs.Add("O2EL", ("0"));
            hs.Add("O2ER", ("0"));
            hs.Add("O2ED", ("1"));
            // PEF and C3H8 go out as stored text.
            hs.Add("PEF", (data.Pef));
            hs.Add("C3H8", (data.C3H8));
            // AdjustResult is "1" when Bdjg is "1" or "合格".
            hs.Add("AdjustResult", (data.Bdjg == "1" || data.Bdjg == "合格" ? "1" : "0"));
            hs.Add("AdjustTimeStart", (DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("AdjustTimeEnd", (DateTime.Parse(data.Endtime).ToString("yyyy-MM-dd HH:mm:ss")));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ24", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //柴油-烟度计
        public bool sendDesielZjData(string czy, SYS_MODEL.ZjYdjData ydjdata, SYS_MODEL.ZjNOxDlcData data, out string msg)
        {
            // HJ25 smoke meter check with optional NOx data. A null data sends "0" for both NOx
            // values and "1" for its judgment. ED and AdjustResult both use the 0.5 absolute-error
            // limit on Error501.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // EL and ER are the N50 label value and the N501 reading, both with two decimals.
            hs.Add("EL", (ydjdata.LabelValueN50.ToString("0.00")));
            hs.Add("ER", (ydjdata.N501.ToString("0.00")));
            hs.Add("ED", (Math.Abs(ydjdata.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("NOX", (data == null ? "0" : data.NoClz.ToString("0")));
            hs.Add("NOXEL", (data == null ? "0" : data.NoBz.ToString("0")));
            // When data is present, NOXED is NoPd as stored, with no mapping.
            hs.Add("NOXED", (data == null ? "1" : data.NoPd));
            hs.Add("AdjustResult", (Math.Abs(ydjdata.Error501) <= 0.5 ? "1" : "0"));
            hs.Add("AdjustTimeStart", (DateTime.Parse(ydjdata.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss")));
            hs.Add("AdjustTimeEnd", (DateTime.Parse(ydjdata.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss")));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ25", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //一直滑行
        public bool sendGasJZHXData(string czy, SYS_MODEL.ZjJzhxData data, out string msg)
        {
            // HJ27 coast-down record. CheckDate is today's date, not the test date. Each deviation
            // passes at 7 or less, inclusive here, while HJ20 and HJ21 pass only strictly below 7.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // The slide start time is parsed from text. This message sends no end time.
            hs.Add("SlideTimeStart", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            // Gxdl, Jsgl1 and Jsgl2 are texts that must parse. Coast times go out as whole
            // milliseconds.
            hs.Add("DIW", (double.Parse(data.Gxdl).ToString("0")));
            // IHP2540 and IHP5025 are numbers formatted directly and rounded to whole values.
            hs.Add("IHP2540", (data.Hpower.ToString("0")));
            hs.Add("PLHP40", (double.Parse(data.Jsgl1).ToString("0.00")));
            // Example: an Hrealtime of 2.5 s goes out as "2500".
            hs.Add("ACDT40", (data.Hrealtime * 1000).ToString("0"));
            hs.Add("CCDT40", (data.Hvitualtime * 1000).ToString("0"));
            hs.Add("IHP5025", (data.Lpower.ToString("0")));
            hs.Add("PLHP25", (double.Parse(data.Jsgl2).ToString("0.00")));
            hs.Add("ACDT25", (data.Lrealtime * 1000).ToString("0"));
            hs.Add("CCDT25", (data.Lvitualtime * 1000).ToString("0"));
            // Pc1 judges the 40 point and Pc2 the 25 point, as in HJ21, but "7" passes here while
            // it fails there.
            hs.Add("SlideCheckJudge40", (double.Parse(data.Pc1) <= 7 ? "1" : "0"));
            hs.Add("SlideCheckJudge25", (double.Parse(data.Pc2) <= 7 ? "1" : "0"));
            // CheckJudge is ChecckResult as stored, and Checker is the operator argument.
            hs.Add("CheckJudge", (data.ChecckResult));
            hs.Add("Checker", (czy));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ27", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //加载滑行
        public bool sendGasJSGLData(string czy, SYS_MODEL.ZjJsglData data, out string msg)
        {
            // HJ28 record. CheckDate is today's date. DIW and both coast times are texts that must
            // parse, and the times go out as whole milliseconds.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // CheckDate is the day of upload, while the start and end times come from the record.
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("PLTimeStart", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("SlideTimeEnd", DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("DIW", (double.Parse(data.Diw).ToString("0")));
            // PLHP40 and PLHP25 come from the numbers Plhp3 and Plhp5, and the coast times come
            // from the texts Hxsj3 and Hxsj5.
            hs.Add("PLHP40", (data.Plhp3.ToString("0.00")));
            // Example: an Hxsj3 of "1.8" gives ACDT40 "1800".
            hs.Add("ACDT40", (double.Parse(data.Hxsj3) * 1000).ToString("0"));

            hs.Add("PLHP25", (data.Plhp5.ToString("0.00")));
            hs.Add("ACDT25", (double.Parse(data.Hxsj5) * 1000).ToString("0"));
            hs.Add("CheckJudge", (data.ChecckResult));
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ28", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //一直滑行-油耗柴油
        public bool sendDiseJZHXData(string czy, SYS_MODEL.BDJzhxData data, out string msg)
        {
            // HJ29 diesel coast-down. "LUGDOWN80" expects six comma-separated entries for the 70
            // to 20 keys, with the 90 and 80 keys sent as "0". "LUGDOWN100" expects eight entries
            // for the 90 to 20 keys. Any other LX returns false before sending.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("SlideTimeStart", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            // DIW is a number on this record and is rounded to a whole value.
            hs.Add("DIW", (data.DIW.ToString("0")));

            // The same measured lists are written under each of these three prefixes.
            string[] lgds = new string[] { "IHP30", "IHP20", "IHP10" };
            if (data.LX == "LUGDOWN80")
            {
                // Keys are built as prefix plus name, such as "IHP30ACDT70". That gives 16 keys
                // per prefix and 48 in all, each holding the same measured times, and every key
                // must stay unique for Hashtable.Add.
                for (int i = 0; i < 3; i++)
                {
                    hs.Add(lgds[i] + "ACDT90", "0");
                    hs.Add(lgds[i] + "ACDT80", "0");
                    // Example: an ACDT list starting "3.1,2.8" gives "3100" for IHP30ACDT70,
                    // IHP20ACDT70 and IHP10ACDT70, and "2800" for each ACDT60 key.
                    hs.Add(lgds[i] + "ACDT70", (double.Parse(data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT60", (double.Parse(data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT50", (double.Parse(data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT40", (double.Parse(data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT30", (double.Parse(data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT20", (double.Parse(data.ACDT.Split(',')[5]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT90", "0");
                    hs.Add(lgds[i] + "CCDT80", "0");
                    hs.Add(lgds[i] + "CCDT70", (double.Parse(data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT60", (double.Parse(data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT50", (double.Parse(data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT40", (double.Parse(data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT30", (double.Parse(data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT20", (double.Parse(data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                }

                hs.Add("PLHP90", "0");
                hs.Add("PLHP80", "0");
                // Power values are parsed and sent with two decimals. In this layout index 0 is
                // the 70 point.
                hs.Add("PLHP70", (double.Parse(data.PLHP.Split(',')[0]).ToString("0.00")));
                hs.Add("PLHP60", (double.Parse(data.PLHP.Split(',')[1]).ToString("0.00")));
                hs.Add("PLHP50", (double.Parse(data.PLHP.Split(',')[2]).ToString("0.00")));
                hs.Add("PLHP40", (double.Parse(data.PLHP.Split(',')[3]).ToString("0.00")));
                hs.Add("PLHP30", (double.Parse(data.PLHP.Split(',')[4]).ToString("0.00")));
                hs.Add("PLHP20", (double.Parse(data.PLHP.Split(',')[5]).ToString("0.00")));

            }
            else if (data.LX == "LUGDOWN100")
            {
                for (int i = 0; i < 3; i++)
                {
                    // Here index 0 is the 90 point, so the same list position stands for a
                    // different point in the two layouts.
                    hs.Add(lgds[i] + "ACDT90", (double.Parse(data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT80", (double.Parse(data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT70", (double.Parse(data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT60", (double.Parse(data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT50", (double.Parse(data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT40", (double.Parse(data.ACDT.Split(',')[5]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT30", (double.Parse(data.ACDT.Split(',')[6]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "ACDT20", (double.Parse(data.ACDT.Split(',')[7]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT90", (double.Parse(data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT80", (double.Parse(data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT70", (double.Parse(data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT60", (double.Parse(data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT50", (double.Parse(data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT40", (double.Parse(data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT30", (double.Parse(data.CCDT.Split(',')[6]) * 1000).ToString("0"));
                    hs.Add(lgds[i] + "CCDT20", (double.Parse(data.CCDT.Split(',')[7]) * 1000).ToString("0"));
                }

                hs.Add("PLHP90", (double.Parse(data.PLHP.Split(',')[0]).ToString("0.00")));
                hs.Add("PLHP80", (double.Parse(data.PLHP.Split(',')[1]).ToString("0.00")));
                hs.Add("PLHP70", (double.Parse(data.PLHP.Split(',')[2]).ToString("0.00")));
                hs.Add("PLHP60", (double.Parse(data.PLHP.Split(',')[3]).ToString("0.00")));
                hs.Add("PLHP50", (double.Parse(data.PLHP.Split(',')[4]).ToString("0.00")));
                hs.Add("PLHP40", (double.Parse(data.PLHP.Split(',')[5]).ToString("0.00")));
                hs.Add("PLHP30", (double.Parse(data.PLHP.Split(',')[6]).ToString("0.00")));
                hs.Add("PLHP20", (double.Parse(data.PLHP.Split(',')[7]).ToString("0.00")));

            }
            else
            {
                // The layout check runs after the header keys are added but before any list is
                // parsed, so nothing is sent and the mutex is never taken.
                msg = "数据格式非柴油加载滑行数据，不做上传";
                return false;
            }



            // All three judgments come from one BDJG value, where "合格" or "1" means pass.
            hs.Add("SlideCheckJudge100", (data.BDJG == "合格" || data.BDJG == "1" ? "1" : "0"));
            hs.Add("SlideCheckJudge80", (data.BDJG == "合格" || data.BDJG == "1" ? "1" : "0"));
            hs.Add("CheckJudge", (data.BDJG == "合格" || data.BDJG == "1" ? "1" : "0"));
            // Checker is the operator argument.
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ29", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //加载滑行-油耗
        public bool sendDiseJSGLData(string czy, SYS_MODEL.BDJsglData data, out string msg)
        {
            // HJ30 diesel coast record. It uses the same LX layouts as HJ29 with a single set of
            // keys, and CheckJudge is fixed at "1".
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("PLTimeStart", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("SlideTimeEnd", DateTime.Parse(data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
            // DIW is a number and is rounded to a whole value.
            hs.Add("DIW", (data.DIW.ToString("0")));
            // Uses the same index layouts as HJ29, but reads from HxTime and JSGL and writes each
            // key once, without prefixes.
            if (data.LX == "LUGDOWN80")
            {
                hs.Add("ACDT90", "0");
                hs.Add("ACDT80", "0");
                // Example: an HxTime starting "2.4" gives ACDT70 "2400".
                hs.Add("ACDT70", (double.Parse(data.HxTime.Split(',')[0]) * 1000).ToString("0"));
                hs.Add("ACDT60", (double.Parse(data.HxTime.Split(',')[1]) * 1000).ToString("0"));
                hs.Add("ACDT50", (double.Parse(data.HxTime.Split(',')[2]) * 1000).ToString("0"));
                hs.Add("ACDT40", (double.Parse(data.HxTime.Split(',')[3]) * 1000).ToString("0"));
                hs.Add("ACDT30", (double.Parse(data.HxTime.Split(',')[4]) * 1000).ToString("0"));
                hs.Add("ACDT20", (double.Parse(data.HxTime.Split(',')[5]) * 1000).ToString("0"));

                hs.Add("PLHP90", "0");
                hs.Add("PLHP80", "0");
                hs.Add("PLHP70", (double.Parse(data.JSGL.Split(',')[0]).ToString("0.00")));
                hs.Add("PLHP60", (double.Parse(data.JSGL.Split(',')[1]).ToString("0.00")));
                hs.Add("PLHP50", (double.Parse(data.JSGL.Split(',')[2]).ToString("0.00")));
                hs.Add("PLHP40", (double.Parse(data.JSGL.Split(',')[3]).ToString("0.00")));
                hs.Add("PLHP30", (double.Parse(data.JSGL.Split(',')[4]).ToString("0.00")));
                hs.Add("PLHP20", (double.Parse(data.JSGL.Split(',')[5]).ToString("0.00")));

            }
            else if (data.LX == "LUGDOWN100")
            {
                hs.Add("ACDT90", (double.Parse(data.HxTime.Split(',')[0]) * 1000).ToString("0"));
                hs.Add("ACDT80", (double.Parse(data.HxTime.Split(',')[1]) * 1000).ToString("0"));
                hs.Add("ACDT70", (double.Parse(data.HxTime.Split(',')[2]) * 1000).ToString("0"));
                hs.Add("ACDT60", (double.Parse(data.HxTime.Split(',')[3]) * 1000).ToString("0"));
                hs.Add("ACDT50", (double.Parse(data.HxTime.Split(',')[4]) * 1000).ToString("0"));
                hs.Add("ACDT40", (double.Parse(data.HxTime.Split(',')[5]) * 1000).ToString("0"));
                hs.Add("ACDT30", (double.Parse(data.HxTime.Split(',')[6]) * 1000).ToString("0"));
                hs.Add("ACDT20", (double.Parse(data.HxTime.Split(',')[7]) * 1000).ToString("0"));

                hs.Add("PLHP90", (double.Parse(data.JSGL.Split(',')[0]).ToString("0.00")));
                hs.Add("PLHP80", (double.Parse(data.JSGL.Split(',')[1]).ToString("0.00")));
                hs.Add("PLHP70", (double.Parse(data.JSGL.Split(',')[2]).ToString("0.00")));
                hs.Add("PLHP60", (double.Parse(data.JSGL.Split(',')[3]).ToString("0.00")));
                hs.Add("PLHP50", (double.Parse(data.JSGL.Split(',')[4]).ToString("0.00")));
                hs.Add("PLHP40", (double.Parse(data.JSGL.Split(',')[5]).ToString("0.00")));
                hs.Add("PLHP30", (double.Parse(data.JSGL.Split(',')[6]).ToString("0.00")));
                hs.Add("PLHP20", (double.Parse(data.JSGL.Split(',')[7]).ToString("0.00")));

            }
            else
            {
                // Returns before the lock, so no frame goes out for an unknown layout.
                msg = "数据格式非柴油寄生功率滑行数据，不做上传";
                return false;
            }
            hs.Add("CheckJudge", ("1"));
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ30", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        //柴油-滑行-加载滑行

        public bool sendDiseJSGLData2(string czy, SYS_MODEL.ZjJsglData data, out string msg)
        {
            // A second HJ30 sender built from separate fields. Hxsj1 to 6 and Plhp1 to 6 map in
            // order to the 70 down to 20 keys, and the 90 and 80 keys are "0".
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("PLTimeStart", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("SlideTimeEnd", DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            // Diw is text here and must parse, unlike the numeric DIW of the BDJsglData form.
            hs.Add("DIW", (double.Parse(data.Diw).ToString("0")));

            hs.Add("ACDT90", "0");
            hs.Add("ACDT80", "0");
            // Example: an Hxsj1 of "2.75" gives ACDT70 "2750". Every Hxsj text must parse.
            hs.Add("ACDT70", (double.Parse(data.Hxsj1) * 1000).ToString("0"));
            hs.Add("ACDT60", (double.Parse(data.Hxsj2) * 1000).ToString("0"));
            hs.Add("ACDT50", (double.Parse(data.Hxsj3) * 1000).ToString("0"));
            hs.Add("ACDT40", (double.Parse(data.Hxsj4) * 1000).ToString("0"));
            hs.Add("ACDT30", (double.Parse(data.Hxsj5) * 1000).ToString("0"));
            hs.Add("ACDT20", (double.Parse(data.Hxsj6) * 1000).ToString("0"));

            hs.Add("PLHP90", "0");
            hs.Add("PLHP80", "0");
            // Plhp1 to Plhp6 are numbers formatted directly with two decimals.
            hs.Add("PLHP70", data.Plhp1.ToString("0.00"));
            hs.Add("PLHP60", data.Plhp2.ToString("0.00"));
            hs.Add("PLHP50", data.Plhp3.ToString("0.00"));
            hs.Add("PLHP40", data.Plhp4.ToString("0.00"));
            hs.Add("PLHP30", data.Plhp5.ToString("0.00"));
            hs.Add("PLHP20", data.Plhp6.ToString("0.00"));

            hs.Add("CheckJudge", ("1"));
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ30", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }


        /// <summary>
        /// 尾气仪低低标
        /// </summary>
        /// <param name="zblx">0滴滴标 1低低标</param>
        /// <param name="czy"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendFqyDdLowData(string lx, string czy, SYS_MODEL.ZjFqyDlcData data, out string msg)
        {
            // The message code follows lx: "0" gives HJ31, "1" gives HJ32, "2" gives HJ33, and any
            // other value keeps HJ31. DeviceType "2" marks this gas-analyser form, while the NOx
            // analyser sender uses "1" on the same codes. Only lx "2" adds the T90 and T10 fields.
            msg = "";
            string apicode = "HJ31";
            switch (lx)
            {
                case "0":
                    apicode = "HJ31";
                    break;

                case "1":
                    apicode = "HJ32";
                    break;

                case "2":
                    apicode = "HJ33";
                    break;
            }
            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "2");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("CheckTimeStart", DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.Endtime).ToString("yyyy-MM-dd HH:mm:ss"));
            // The C3H8, Nobz, Hcclz and Noclz texts must parse and are rounded to whole numbers.
            // Cobz, Co2bz, Coclz, Co2clz and Pef go out as stored.
            hs.Add("C3H8", double.Parse(data.C3H8).ToString("0"));
            hs.Add("CO", data.Cobz);
            hs.Add("CO2", data.Co2bz);
            hs.Add("NO", double.Parse(data.Nobz).ToString("0"));
            hs.Add("NO2", "0");
            hs.Add("O2", "0");
            hs.Add("HCER", double.Parse(data.Hcclz).ToString("0"));
            hs.Add("COER", data.Coclz);
            hs.Add("CO2ER", data.Co2clz);
            hs.Add("NOER", double.Parse(data.Noclz).ToString("0"));
            hs.Add("NO2ER", "0");
            hs.Add("O2ER", "0");
            hs.Add("PEF", data.Pef);
            // CheckJudge is "1" when Bdjg is "合格" or "1".
            hs.Add("CheckJudge", (data.Bdjg == "合格" || data.Bdjg == "1" ? "1" : "0"));
            hs.Add("Checker", czy);
            if (lx == "2")
            {
                // The T90 and T10 values are numbers, rounded to whole values.
                hs.Add("T90NO", data.T90NO.ToString("0"));
                hs.Add("T90NO2", "0");
                hs.Add("T90CO", data.T90CO.ToString("0"));
                hs.Add("T90O2", data.T90O2.ToString("0"));
                hs.Add("T10NO", data.T10NO.ToString("0"));
                hs.Add("T10NO2", "0");
                hs.Add("T10CO", data.T10CO.ToString("0"));
                hs.Add("T10O2", data.T10O2.ToString("0"));
            }
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            // apicode selects HJ31, HJ32 or HJ33. The body keeps the same key set, apart from the
            // T fields.
            if (SendData(ConvertJsonToContent(apicode, jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }


        /// <summary>
        /// 氮氧化物分析仪高低标
        /// </summary>
        /// <param name="apicode"></param>
        /// <param name="czy"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendNOxfxyDdLowData(string lx, string czy, SYS_MODEL.ZjNOxDlcData data, out string msg)
        {
            // Same lx-to-code mapping as sendFqyDdLowData. lx "1" sends every concentration as
            // "0". Other values send the CO2, NO and NO2 standards and readings.
            msg = "";
            string apicode = "HJ31";
            switch (lx)
            {
                case "0":
                    apicode = "HJ31";
                    break;

                case "1":
                    apicode = "HJ32";
                    break;

                case "2":
                    apicode = "HJ33";
                    break;
            }
            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "1");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // StartTime and EndTime are parsed with the current culture before the lock is taken.
            hs.Add("CheckTimeStart", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
            if (lx == "1")//重写
            {
                hs.Add("C3H8", "0");
                hs.Add("CO", "0");
                hs.Add("CO2", "0");
                hs.Add("NO", "0");
                hs.Add("NO2", "0");
                hs.Add("O2", "0");
                hs.Add("HCER", "0");
                hs.Add("COER", "0");
                hs.Add("CO2ER", "0");
                hs.Add("NOER", "0");
                hs.Add("NO2ER", "0");
                hs.Add("O2ER", "0");
                hs.Add("PEF", "0");
            }
            else
            {
                hs.Add("C3H8", "0");
                hs.Add("CO", "0");
                // CO2 goes out with two decimals, and NO and NO2 as whole numbers.
                hs.Add("CO2", data.Co2Bz.ToString("0.00"));
                hs.Add("NO", data.NoBz.ToString("0"));
                hs.Add("NO2", data.No2Bz.ToString("0"));
                hs.Add("O2", "0");
                hs.Add("HCER", "0");
                hs.Add("COER", "0");
                hs.Add("CO2ER", data.Co2Clz.ToString("0.00"));
                hs.Add("NOER", data.NoClz.ToString("0"));
                hs.Add("NO2ER", data.No2Clz.ToString("0"));
                hs.Add("O2ER", "0");
                hs.Add("PEF", "0");
            }
            // CheckJudge is "1" when Bdjg is "合格" or "1", in every lx form.
            hs.Add("CheckJudge", (data.Bdjg == "合格" || data.Bdjg == "1" ? "1" : "0"));
            hs.Add("Checker", czy);
            if (lx == "2")
            {
                hs.Add("T90NO", "2");
                hs.Add("T90NO2", "2");
                hs.Add("T90CO", "0");
                hs.Add("T90O2", "0");
                hs.Add("T10NO", "3");
                hs.Add("T10NO2", "3");
                hs.Add("T10CO", "0");
                hs.Add("T10O2", "0");
            }
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent(apicode, jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 氮氧化物分析仪温度示值误差
        /// </summary>
        /// <param name="lx"></param>
        /// <param name="czy"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendNOxFxyWdLowData(string lx, string czy, SYS_MODEL.ZjNOxDlcData data, out string msg)
        {
            // HJ34 for the NOx analyser. lx is sent unchanged as CheckType.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "1");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("CheckTimeStart", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckType", lx);
            hs.Add("C3H8", "0");
            hs.Add("CO", "0");
            // Uses the same rounding as the HJ31 to HJ33 NOx form: CO2 with two decimals, NO and
            // NO2 as whole numbers.
            hs.Add("CO2", data.Co2Bz.ToString("0.00"));
            hs.Add("NO", data.NoBz.ToString("0"));
            hs.Add("NO2", data.No2Bz.ToString("0"));
            hs.Add("O2", "0");
            hs.Add("HCER", "0");
            hs.Add("COER", "0");
            hs.Add("CO2ER", data.Co2Clz.ToString("0.00"));
            hs.Add("NOER", data.NoClz.ToString("0"));
            hs.Add("NO2ER", data.No2Clz.ToString("0"));
            hs.Add("O2ER", "0");
            hs.Add("PEF", "0");
            // Bdjg "合格" or "1" gives a CheckJudge of "1".
            hs.Add("CheckJudge", (data.Bdjg == "合格" || data.Bdjg == "1" ? "1" : "0"));
            hs.Add("Checker", czy);
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ34", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// HJ34 for the gas analyser. No2bz and No2clz must parse as numbers, unlike in HJ31 to
        /// HJ33, where NO2 is fixed.
        /// </summary>
        public bool sendFqyWdLowData(string lx, string czy, SYS_MODEL.ZjFqyDlcData data, out string msg)
        {
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "2");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("CheckTimeStart", DateTime.Parse(data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.Endtime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckType", lx);
            // The C3H8, NO, NO2, HC and NOER texts are rounded to whole numbers. The CO and CO2
            // texts go out as stored.
            hs.Add("C3H8", double.Parse(data.C3H8).ToString("0"));
            hs.Add("CO", data.Cobz);
            hs.Add("CO2", data.Co2bz);
            hs.Add("NO", double.Parse(data.Nobz).ToString("0"));
            hs.Add("NO2", double.Parse(data.No2bz).ToString("0"));
            hs.Add("O2", "0");
            hs.Add("HCER", double.Parse(data.Hcclz).ToString("0"));
            hs.Add("COER", data.Coclz);
            hs.Add("CO2ER", data.Co2clz);
            hs.Add("NOER", double.Parse(data.Noclz).ToString("0"));
            hs.Add("NO2ER", double.Parse(data.No2clz).ToString("0"));
            hs.Add("O2ER", "0");
            hs.Add("PEF", data.Pef);
            hs.Add("CheckJudge", (data.Bdjg == "合格" || data.Bdjg == "1" ? "1" : "0"));
            hs.Add("Checker", czy);
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ34", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }


        /// <summary>
        /// 上传检漏报告
        /// </summary>
        /// <param name="czy"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendFqyLeakData(string czy, SYS_MODEL.ZjFqyCgData data, out string msg)
        {
            // HJ35 leak check for the gas analyser. The judgment is Zjjg passed through.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "2");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // The start and end texts are parsed with the current culture before the lock is
            // taken.
            hs.Add("CheckTimeStart", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckJudge", (data.Zjjg));
            hs.Add("BelowStandard", "");
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ35", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// HJ35 for the NOx analyser, sent with DeviceType "1". CheckJudge is fixed at "1".
        /// </summary>
        public bool sendNOxFxyLeakData(string czy, SYS_MODEL.ZjNOxDlcData data, out string msg)
        {
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("DeviceType", "1");
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // The NOx record supplies only the time window. CheckJudge does not depend on it.
            hs.Add("CheckTimeStart", DateTime.Parse(data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckJudge", "1");
            hs.Add("BelowStandard", "");
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ35", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 烟度计标定数据
        /// </summary>
        /// <param name="czy"></param>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendYdjData(string czy, SYS_MODEL.ZjYdjData data, out string msg)
        {
            // HJ36 smoke meter record. PLAC carries Error501 to two decimals, and the judgment is
            // Zjjg passed through.
            msg = "";

            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // The start and end texts are parsed with the current culture before the lock is
            // taken.
            hs.Add("CheckTimeStart", DateTime.Parse(data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", DateTime.Parse(data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("PLAC", (data.Error501.ToString("0.00")));
            hs.Add("ResponseTime", (DateTime.Now.Millisecond % 500).ToString());
            hs.Add("TC", ("0.5"));
            hs.Add("CheckJudge", (data.Zjjg));
            hs.Add("BelowStandard", "");
            hs.Add("Checker", (czy));

            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ36", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// 上传OBD数据项
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendOBDIUPRData(SYS.Model.CARATWAIT carbj, SYS_MODEL.OBD obddata, out string msg)
        {
            bool isobd = carbj.JCFF == "SDS" || carbj.JCFF == "ASM" || carbj.JCFF == "VMAS";
            bool datastatus = true;
            msg = "";

            return datastatus;
        }


        /// <summary>
        /// Maps plate-colour labels to two-digit codes by exact match. An unknown label, or a bare
        /// colour without "牌", gives "00".
        /// </summary>
        public string getCPYSzl(string cpys)
        {
            string cpyszl = "";
            switch (cpys)
            {
                // Only the exact text "无" matches here. "无牌" falls to the default, which also
                // gives "00".
                case "无":
                    cpyszl = "00";
                    break;
                case "蓝牌":
                    cpyszl = "01";
                    break;
                case "黄牌":
                    cpyszl = "02";
                    break;
                case "黑牌":
                    cpyszl = "03";
                    break;
                case "白牌":
                    cpyszl = "04";
                    break;
                case "绿牌":
                    cpyszl = "05";
                    break;
                // The whole label must match, so "黄绿" without "牌" gives "00".
                case "黄绿牌":
                    cpyszl = "06";
                    break;
                default:
                    cpyszl = "00";
                    break;
            }
            return cpyszl;
        }

        #endregion
        //--------新增要求保存检测记录（检测记录表）---记录上传的检测数据------------------------ 
        public bool sendCheckRecordData(string czy, bool CheckJudge, CheckRecordType CheckType, DateTime starttime, DateTime endtime, out string msg)
        {
            // HJ42 test record. When Version is "V2.10", nothing is sent and the call reports
            // success. CheckType is sent as the enum's numeric value.
            msg = "";
            if (Version == "V2.10") return true;
            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // The bool is sent as "1" for true and "0" for false.
            hs.Add("CheckJudge", CheckJudge ? "1" : "0");



            hs.Add("CheckType", ((int)CheckType).ToString());
            // Start and end are already DateTime values, so no parsing can fail here.
            hs.Add("CheckTimeStart", starttime.ToString("yyyy-MM-dd HH:mm:ss"));
            hs.Add("CheckTimeEnd", endtime.ToString("yyyy-MM-dd HH:mm:ss"));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ42", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }

        /// <summary>
        /// HJ43 validity-period record. It is skipped with success under "V2.10", like HJ42. Only
        /// the device type and the dates are sent.
        /// </summary>
        public bool sendCaliRecordData(string czy, bool CheckJudge, string CheckType, DateTime OldValidityPeriod, DateTime NewValidityPeriod, out string msg)
        {
            msg = "";
            if (Version == "V2.10") return true;
            Hashtable hs = new Hashtable();
            hs.Add("StationCode", stationid);
            hs.Add("SceneCode", lineid);
            // CheckDate is the day of upload.
            hs.Add("CheckDate", DateTime.Now.ToString("yyyy-MM-dd"));
            hs.Add("DeviceType", CheckType);
            // Only the date part of each validity period is sent, so the time of day is dropped.
            hs.Add("OldValidityPeriod", OldValidityPeriod.ToString("yyyy-MM-dd"));
            hs.Add("NewValidityPeriod", NewValidityPeriod.ToString("yyyy-MM-dd"));
            string jsonstring = Newtonsoft.Json.JsonConvert.SerializeObject(hs);


            yjSocketControl.mutex.WaitOne();
            if (SendData(ConvertJsonToContent("HJ43", jsonstring)) < 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "发送失败";
                return false;
            }
            System.Threading.Thread.Sleep(100);
            byte[] result = new byte[1024 * 10];
            string tempstring = "";

            if (RecvData(socket, out tempstring) > 0)
            {
                yjSocketControl.mutex.ReleaseMutex();
                string response = getJsonFromAck(tempstring);
                if (response == "")
                {
                    msg = "解析到json内容为空";
                    return false;
                }

                try
                {
                    string statuscode = response.Split(',')[0];
                    msg = response.Split(',')[1];
                    if (statuscode == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    msg = "json:" + response + "\r\n解析应答信息异常：" + e.Message;
                    ini.INIIO.saveSocketLogInf(msg);
                    return false;
                }
            }
            else
            {
                yjSocketControl.mutex.ReleaseMutex();
                msg = "无响应数据";
                return false;
            }
        }
    }
}
