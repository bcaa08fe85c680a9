/*
 * Runs a TCP server that reassembles framed messages from each client, saves file transfers into
 * the work folder and answers with status frames, while also sending a heartbeat to every client
 * every three seconds. Each read passes from ZaldetorTcpServer_DataReceived to FrameDecrod.
 * FrameDecrod splits or buffers bytes in the client's state (DataContent holds a partial frame and
 * DataLength its expected size) until whole frames can go to DataDecrod. DataDecrod switches on
 * the command byte and hands file frames to DataFileDecord. The heartbeat timer and its running
 * flag are static, so all instances share them, and the connect and close events start and stop
 * the heartbeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Timers;
using System.Runtime.InteropServices;

namespace EvdeDex
{
    /// <summary>
    /// A frame is the three-byte header, a command byte, a four-byte big-endian payload length, the
    /// payload and a trailing 0x23, so its total size is the payload length plus 9.
    /// </summary>
    public class ZaldetorTcpServer : AsyncSocketTCPServer, IDisposable
    {

        /// <summary>
        /// 用于建立的连接的初始化。 
        /// </summary>
        /// <param name="listenPort">监听的端口</param>
        public ZaldetorTcpServer(int listenPort)
            : this(IPAddress.Any, listenPort, 1024) { }
        /// <summary>
        /// 用于建立的连接的初始化。 
        /// </summary>
        /// <param name="localEP">本地地址描述</param>
        public ZaldetorTcpServer(IPEndPoint localEP)
            : this(localEP.Address, localEP.Port, 1024) { }

        /// <summary>
        /// Tcp服务器类
        /// </summary>
        /// <param name="localIPAddress">本机IP</param>
        /// <param name="listenPort">监听端口</param>
        /// <param name="maxClient">最大客户连接数</param>
        public ZaldetorTcpServer(IPAddress localIPAddress, int listenPort, int maxClient)
            : base(localIPAddress, listenPort, maxClient)
        {
            // The handlers are attached in the constructor, so the instance reacts to the base
            // class's receive, connect and close events from creation on.
            this.DataReceived += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpServer_DataReceived);//消息处理
            this.ClientConnected += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpServer_ClientConnected);//新连接接入处理
            this.ClientClose += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpServer_ClientClose);//连接被关闭处理
        }

        /// <summary>
        /// Nine bytes laid out by the frame format: the standard header, command 0, a zero payload
        /// length and the 0x23 trailer.
        /// </summary>
        byte[] m_baHeartBeat = new byte[] { 0x4A, 0x42, 0x54, 0x00, 0x00, 0x00, 0x00, 0x00, 0x23 };//心跳数据

        /// <summary>
        /// Keeps HeartBeatStart from starting the timer again while it runs. Because it is static,
        /// one flag covers all instances.
        /// </summary>
        static bool m_bHartIsRuning = false;

        /// <summary>
        /// Created on the first start, then only stopped and restarted in this class. Its Elapsed
        /// event fires on a thread-pool thread, not on the thread that receives data.
        /// </summary>
        static System.Timers.Timer m_tHart = null;

        /// <summary>
        /// 启动心跳发送
        /// </summary>
        void HeartBeatStart()
        {
            if (m_tHart == null)
            {
                // 3 * 1000 milliseconds gives a three-second interval, and AutoReset keeps the
                // timer firing until Stop. Setting Enabled already starts it; the Start call below
                // then changes nothing.
                m_tHart = new System.Timers.Timer(3 * 1000);
                m_tHart.AutoReset = true;
                m_tHart.Enabled = true;
                m_tHart.Elapsed += new ElapsedEventHandler(m_tHart_Elapsed);
            }
            // On later calls the flag prevents a second start, and the call only logs.
            if (m_bHartIsRuning)
            {
                OutInfo("心跳线程已经在执行了");
                return;
            }
            m_tHart.Start();
            m_bHartIsRuning = true;
            OutInfo("启动心跳线程");
            
        }
        /// <summary>
        /// 停止心跳
        /// </summary>
        void HeartBeatStop()
        {
            // Does nothing if the timer was never created. Clearing the flag lets the next
            // HeartBeatStart run it again.
            if (m_tHart != null)
            {
                m_tHart.Stop();
                m_bHartIsRuning = false;
                OutInfo("停止心跳线程");
            }
        }

        void m_tHart_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no clients left, the timer stops itself, and the next connection starts it
            // again.
            if (this._clients.Count == 0)
            {
                OutInfo("连接数为0，停止心跳线程");
                HeartBeatStop();
                return;
            }
            else
            {
                try
                {
                    foreach (AsyncSocketState client in this._clients)
                    {
                        // The per-client try means a failed send to one client is logged and the
                        // loop goes on to the others.
                        try
                        {
                           
                            Send(client, m_baHeartBeat);
                            OutInfo(string.Format("发送心跳包：{0}",client.ClientSocket.RemoteEndPoint));
                        }
                        catch (Exception se)
                        {
                            OutError("发送心跳包出错了！");
                            OutError(se.Message);
                            OutError(se.StackTrace);
                        }

                    
                    }
                }
                catch (Exception se)
                {
                    // This outer handler catches exceptions raised by enumerating the client
                    // collection itself rather than by a single send.
                    OutError("发送心跳包循环出错了！");
                    OutError(se.Message);
                    OutError(se.StackTrace);
                }
            }
        }


        void ZaldetorTcpServer_ClientClose(object sender, AsyncSocketEventArgs e)
        {

            OutInfo(string.Format("当前连接个数：{0}", this._clients.Count));
            // The count is read when the event fires. The heartbeat stops once fewer than two
            // connections are counted, and ClientConnected starts it again.
            if (this._clients.Count < 2)
            {
                HeartBeatStop();
                OutInfo("停止心跳线程");
            }
           
        }

        void ZaldetorTcpServer_ClientConnected(object sender, AsyncSocketEventArgs e)
        {
            
            OutInfo(string.Format("当前连接个数：{0}", this._clients.Count));
            // Any open connection starts the heartbeat; repeated starts are absorbed by
            // m_bHartIsRuning.
            if (this._clients.Count > 0)
            {
                HeartBeatStart();
                OutInfo("启动心跳线程");
            }
           
        }


        /// <summary>
        /// 获取报文头
        /// </summary>
        /// <returns></returns>
        protected byte[] GetDataHeader()
        {
            // These three bytes open every valid frame. FrameDecrod checks for them, and
            // GetResultData and the heartbeat frame begin with them.
            byte[] result = new byte[] { 0x4a, 0x42, 0x54 };
            return result;
        }

        /// <summary>
        /// 生成反馈报文
        /// </summary>
        /// <param name="code">反馈代码</param>
        /// <param name="msg">反馈信息</param>
        /// <returns></returns>
        private byte[] GetResultData( byte code,string msg)
        {
            // The frame is header, command 0x02, big-endian length, code byte, UTF-8 message and
            // the 0x23 trailer. The length counts the code byte plus the message bytes: "文件接收成功"
            // is 18 UTF-8 bytes, so the length is 19. Codes sent in this class are 0 success, 1
            // server exception, 2 illegal frame, 3 unknown command and 4 file error.
            byte[] bMsg = System.Text.Encoding.UTF8.GetBytes(msg);
            byte[] bDataLen = CommonOperator.ConvertInt2BigEndian(bMsg.Length+1);
            List<byte> result = new List<byte>();
            result.AddRange(GetDataHeader());
            result.Add(0x02);
            result.AddRange(bDataLen);
            result.Add(code);
            result.AddRange(bMsg);
            result.Add(0x23);

            return result.ToArray();
        }


        /// <summary>
        /// 收到数据处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ZaldetorTcpServer_DataReceived(object sender, AsyncSocketEventArgs e)
        {

            // Only the first RecvDataLength bytes of the receive buffer belong to this read, so
            // they are copied out before parsing, which may buffer or recurse on the copy.
            int dataLen = e.State.RecvDataLength;
            byte[] data = new byte[dataLen];
            Array.Copy(e.State.RecvDataBuffer, 0, data, 0, dataLen);
            // Hex logging is governed by the base class's static IsOutHexData switch.
            if (AsyncSocketTCPServer.IsOutHexData) OutInfo(string.Format("收到的数据：{0}", CommonOperator.ConvertBit2Hex(data)));
            FrameDecrod(e, data);
        }

        /// <summary>
        /// 文件传输解析
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        private void DataFileDecord(AsyncSocketEventArgs e, byte[] data)
        {
            OutInfo("文件传输解析方法");
            try
            {
                // The payload starts at index 8, after header, command and length. Example:
                // directory length 3 at index 8 puts the name at 9–11; a file-name length of 5 at
                // 12 puts the name at 13–17; the four-byte big-endian file length is at 18–21 and
                // the contents start at 22.
                int startIndex = 8;
                int dirLen = data[startIndex];
                string strDir = System.Text.Encoding.UTF8.GetString(data, startIndex + 1, dirLen);
                OutInfo(string.Format("解析出来的目录名：{0}", strDir));

                startIndex += (dirLen + 1);
                int fileNameLen = data[startIndex];
                string strFileName = System.Text.Encoding.UTF8.GetString(data, startIndex + 1, fileNameLen);
                OutInfo(string.Format("解析出来的文件名：{0}", strFileName));

                startIndex += (fileNameLen + 1);
                byte[] bFileLen = new byte[4];
                Array.Copy(data, startIndex, bFileLen, 0, 4);
                int iFileLen = CommonOperator.ConvertBigEndian2Int(bFileLen);
                OutInfo(string.Format("文件长度HEX：{0}", CommonOperator.ConvertBit2Hex(bFileLen)));
                OutInfo(string.Format("解析出来的文件长度：{0}", iFileLen));
                startIndex += 4;


                // Names are joined with backslashes, so they can contain subfolders or ".."
                // segments. IsInsideFolder checks the directory against the work folder and the
                // file against that directory after normalization, and a failure throws into the
                // catch below, which answers with code 4.
                string strSaveDir = string.Format(@"{0}\{1}", AsyncSocketTCPServer.WorkFolder, strDir);
                string strFilePath = string.Format(@"{0}\{1}", strSaveDir, strFileName);

                if (!IsInsideFolder(string.Format(@"{0}\", AsyncSocketTCPServer.WorkFolder), strSaveDir)
                    || !IsInsideFolder(string.Format(@"{0}\", strSaveDir), strFilePath))
                {
                    throw new IOException(string.Format("文件保存位置不在工作目录内：{0}", strFilePath));
                }

                if (!Directory.Exists(strSaveDir))
                {
                    // The directory is created only after both checks pass.
                    Directory.CreateDirectory(strSaveDir);

                }

                OutInfo(string.Format("文件保存位置：{0}", strFilePath));
                // FileMode.Create overwrites a file of the same name. iFileLen bytes are written
                // from the contents' start, so a length reaching past the end of the frame throws
                // and is answered with code 4.
                using (FileStream fsWrite = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
                {

                    fsWrite.Write(data, startIndex, iFileLen);

                }



                // The success answer, code 0, goes only to the client that sent the file.
                Send(e.State, GetResultData(0, "文件接收成功"));//反馈成功报文
                OutInfo("文件保存完成");

            }
            catch (Exception se)
            {
                OutError(se.Message);
                OutError(se.StackTrace);
                Send(e.State, GetResultData(4, "文件接收异常"));
            }
        }

        /// <summary>
        /// 解析报文为帧
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        void DataDecrod(AsyncSocketEventArgs e, byte[] data)
        {
            OutInfo("数据报文解析方法"); 
            // Byte 3 is the command. Commands 0, 1, 2 and 8 are only logged, 4 is saved as a file,
            // and any other value is answered with code 3.
            int cmd = (int)data[3];
            switch (cmd)
            { 
                case 0://心跳
                    OutInfo("收到心跳报文，未处理");
                    break;
                case 1://远程控制
                    OutInfo("收到远程控制报文，未处理");
                    break;
                case 2://反馈结果
                    OutInfo("收到反馈结果报文，未处理");
                    break;
             
                case 4://文件传输
                    DataFileDecord(e, data);
           
                    break;
                case 8://XML传输
                    OutInfo("收到XML报文，未处理");
                    break; 
                default:
                    OutInfo("收到意外报文，未处理");

                    Send(e.State, GetResultData(3, "报文格式错误"));//反馈报文格式有误！
                    break; 
                
             }//for switch (cmd)

        }//end Decord(byte[] data) 


        /// <summary>
        /// 解析收到的数据流 拆分帧
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        void FrameDecrod(AsyncSocketEventArgs e, byte[] data)
        {
            OutInfo("帧数据解析方法调用");
            try
            {

                //判断报文头是否为jbt
                if (data[0] == 0x4A && data[1] == 0x42 && data[2] == 0x54)//以JBT开头的数据
                {
                    OutInfo("以JBT开头的报文");
                    //读取报文长度
                    byte[] dataLen = new byte[4];
                    // A read that starts with the header but is shorter than 8 bytes makes this
                    // copy throw, and the catch then answers with code 1.
                    Array.Copy(data, 4, dataLen, 0, 4);
                    int iDataLen = CommonOperator.ConvertBigEndian2Int(dataLen);//4-7的长度为报文长度
                    OutInfo(string.Format("报文长度HEX：{0}", CommonOperator.ConvertBit2Hex(dataLen)));
                    OutInfo(string.Format("解析出来的报文长度：{0}", iDataLen));
                    // The 9 extra bytes are 3 header, 1 command, 4 length and 1 trailer bytes; a
                    // payload length of 10 gives a 19-byte frame.
                    int iFrameLen = iDataLen + 9; //计算一帧长度

                    // A read longer than one frame is split: the first frame is handled as a
                    // read of its own, then the rest is parsed again as a new read.
                    if (data.Length > iFrameLen)//收到的字节数大于一帧
                    { OutInfo("当前收到的数据大于一帧数据，需要分开处理");
                        // Example: with a 19-byte frame and a 25-byte read, bytes 0–18 are handled
                        // as one frame and the last 6 are parsed again, so several frames in one
                        // read are handled in order.
                        byte[] d1 = new byte[iFrameLen];
                        Array.Copy(data, 0, d1, 0, iFrameLen);
                        FrameDecrod(e, d1);
                        byte[] d2 = new byte[data.Length - iFrameLen];
                        Array.Copy(data, iFrameLen, d2, 0, d2.Length);
                        FrameDecrod(e, d2);
                    }
                    else if (data.Length == iFrameLen)//收到数据长度刚好是帧长度
                    {
                        OutInfo("正好一帧数据");
                        DataDecrod(e,data);//直接处理  
                        // After a complete frame, any bytes still held for this client are either
                        // decoded as a whole frame or logged and discarded, with buffer and
                        // expected length reset.
                        if (e.State.DataContent.Count > 0)//处理缓存数据
                        {

                            OutInfo("处理缓存数据");
                            if (e.State.DataContent.Count == e.State.DataLength)//刚好是整一帧
                            {
                                DataDecrod(e,e.State.DataContent.ToArray());
                            }
                            else if (e.State.DataContent.Count < e.State.DataLength)//不够一帧
                            {//丢弃
                                OutError("缓存的数据不完整，丢弃");
                                OutError(CommonOperator.ConvertBit2Hex(e.State.DataContent.ToArray()));//丢弃前打印缓存日志
                                e.State.DataLength = 0;
                                e.State.DataContent.Clear();
                            }
                            else if (e.State.DataContent.Count > e.State.DataLength)//超过一帧数据
                            {//丢弃
                                OutError("缓存的数据多于一帧，大问题");
                                OutError(CommonOperator.ConvertBit2Hex(e.State.DataContent.ToArray()));//丢弃前打印缓存日志
                                e.State.DataLength = 0;
                                e.State.DataContent.Clear();
                            }
                        }

                    }
                    else//不是正好一帧，数据缓冲区存起来吧
                    {
                        OutInfo("不够一帧数据，放到缓冲区等待处理");
                        // The full frame size is stored so that later reads, which will not start
                        // with the header, can be appended until it is reached.
                        e.State.DataContent.AddRange(data);
                        e.State.DataLength = iFrameLen;

                    }

                }
                else//非jbt开头的数据
                {
                    //判断缓存的数据是否为空
                    if (e.State.DataContent.Count == 0)
                    {
                        // With no partial frame waiting, data without the header cannot be placed,
                        // so it is answered with code 2.
                        OutError("非法帧数据，丢弃");
                        OutError(CommonOperator.ConvertBit2Hex(data));//丢弃前打印错误日志
                        Send(e.State, GetResultData(2, "非法报文"));//按照错误处理
                    }
                    else//不为空，判断是否可以johin
                    {
                        OutInfo("不够一帧的合法数据");
                        OutInfo(string.Format("缓存数据长度：{0}", e.State.DataContent.Count));
                        OutInfo(string.Format("本次数据长度：{0}", data.Length));
                        OutInfo(string.Format("完整数据长度：{0}", e.State.DataLength));
                        // Example: 19 expected, 10 buffered and 15 arriving. d1 takes 9 bytes to
                        // complete the frame, which is decoded, the buffer is cleared, and the
                        // remaining 6 bytes are parsed again as a new read.
                        if (e.State.DataContent.Count + data.Length > e.State.DataLength)//现数据和缓冲区数据总和大于一帧，需要截断处理
                        {
                            OutInfo("现数据和缓冲区数据大于一帧，需要截断处理");
                            byte[] d1 = new byte[e.State.DataLength - e.State.DataContent.Count];//用于拼接成一帧的数据
                            Array.Copy(data, 0, d1, 0, d1.Length);
                            e.State.DataContent.AddRange(d1);//拼接正好一帧的数据
                            DataDecrod(e, e.State.DataContent.ToArray()); //处理拼接好的数据帧
                            e.State.DataContent.Clear();//清空缓冲区
                            e.State.DataLength = 0;
                            //截断丢弃已拼接的部分，处理剩下部分
                            byte[] d2 = new byte[data.Length - d1.Length];
                            Array.Copy(data, d1.Length, d2, 0, d2.Length);
                            FrameDecrod(e, d2);
                        }
                        else if (e.State.DataContent.Count + data.Length == e.State.DataLength)//现数据和缓冲区数据加起来正好一帧
                        {
                            OutInfo("正好一帧数据，处理");
                            // The buffer now holds exactly one frame, so it is decoded, then
                            // cleared along with DataLength for the next frame.
                            e.State.DataContent.AddRange(data);
                            DataDecrod(e, e.State.DataContent.ToArray());//开始处理数据
                            e.State.DataContent.Clear();//处理完，清空
                            e.State.DataLength = 0;

                        }
                        else//现数据和缓冲区数据加起来小于一帧
                        {
                            OutInfo("数据小于一帧，存缓冲区");
                            // Still short of a frame: the bytes are appended and DataLength keeps
                            // the value set when the header arrived.
                            e.State.DataContent.AddRange(data);//先存起来

                        }



                    }//end if缓存数据为空

                }//end if本次收到数据合法性

            }
            catch (Exception se)
            {
                // Any exception from splitting or handling is logged, and the client receives code
                // 1.
                OutError(se.Message);
                OutError(se.StackTrace);
                Send(e.State, GetResultData(1, "服务器意外情况，请通知开发人员"));//服务器出现异常，反馈错误信息
            }



        }//end FrameDecrod          

        void IDisposable.Dispose()
        {
            // Stops the base server before suppressing finalization.
            this.Stop();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            // GetFullPath resolves "." and ".." segments, and the added separator keeps a sibling
            // such as C:\Work2 from matching C:\Work. The comparison ignores case. Example: base
            // C:\Work\ and path C:\Work\..\x.txt becomes C:\x.txt, so the result is false.
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

    }//end class ZaldetorServer

    /// <summary>
    /// Sequential layout with Pack = 1 fixes field order and removes padding when the struct is
    /// marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IUPR_Data
    {
        public string FinishTimes;//完成次数
        public string FinishTimesInCondition;//工况内完成次数
        public string IUPRRate;//IUPR检测率
        /// <summary>
        /// Each count is stored as its decimal text: new IUPR_Data(3, 5, 60) holds "3", "5" and
        /// "60".
        /// </summary>
        public IUPR_Data(int a,int b,int c)
        {
            FinishTimes = a.ToString();
            FinishTimesInCondition = b.ToString();
            IUPRRate = c.ToString();
        }
    }
}
