/*
 * Runs a TCP server for a device protocol whose frames start with a type byte and a big-endian
 * length, and exposes what it decodes through public fields and flags. Each read goes through
 * ZaldetorTcpTwo_DataReceived to DataDecode. DataDecode either completes a partly received result
 * or file frame kept in the client's DataContent and DataLength, or switches on the type byte.
 * Live-data frames fill gasdata or diedata, result frames fill resultJsonData, file frames are
 * saved under a dated folder, and a request frame is answered with the vehicle held in clhp and
 * ppxh. DataEncoce and DataEncoceVehicle build outgoing frames with a one-byte additive checksum,
 * and nothing in this class sets the flags back to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Timers;
using Newtonsoft.Json;

namespace EvdeDex
{
    /// <summary>
    /// For frames with a two-byte length, that length counts the whole frame: type byte, two length
    /// bytes, payload and checksum.
    /// </summary>
    public class ZaldetorTcpTwoServer : AsyncSocketTCPServer, IDisposable
    {
        /// <summary>
        /// 汽油气体数据实体类
        /// </summary>
        public obdGasrealdata gasdata;
        /// <summary>
        /// 柴油气体数据实体类
        /// </summary>
        public obdDesrealdata diedata;

        /// <summary>
        /// 接收到的文件数据
        /// </summary>
        public bool isReceivedFile = false;

        /// <summary>
        /// 接收到的Json数据
        /// </summary>
        public bool isReceivedJson = false;

        /// <summary>
        /// 接收到的Gas数据
        /// </summary>
        public bool isReceivedGasData = false;

        /// <summary>
        /// 接收到的Die数据
        /// </summary>
        public bool isReceivedDieData = false;


        /// <summary>
        /// 号牌号码
        /// </summary>
        public string clhp = "";
        /// <summary>
        /// 品牌型号
        /// </summary>
        public string ppxh = "";
        /// <summary>
        /// 文件目录名
        /// </summary>
        public string fileDir = "";
        /// <summary>
        /// 返回结果的json
        /// </summary>
        public string resultJsonData = "";

        /// <summary>
        /// 用于建立的连接的初始化。 
        /// </summary>
        /// <param name="listenPort">监听的端口</param>
        public ZaldetorTcpTwoServer(int listenPort)
            : this(IPAddress.Any, listenPort, 1024)
        {
        }
        /// <summary>
        /// 用于建立的连接的初始化。 
        /// </summary>
        /// <param name="localEP">本地地址描述</param>
        public ZaldetorTcpTwoServer(IPEndPoint localEP)
            : this(localEP.Address, localEP.Port, 1024)
        {
        }

        /// <summary>
        /// Tcp服务器类
        /// </summary>
        /// <param name="localIPAddress">本机IP</param>
        /// <param name="listenPort">监听端口</param>
        /// <param name="maxClient">最大客户连接数</param>
        public ZaldetorTcpTwoServer(IPAddress localIPAddress, int listenPort, int maxClient)
            : base(localIPAddress, listenPort, maxClient)
        {
            // The handlers are attached here; the connect and close handlers only log the
            // connection count.
            this.DataReceived += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpTwo_DataReceived);//消息处理
            this.ClientConnected += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpTwo_ClientConnected);//新连接接入处理
            this.ClientClose += new EventHandler<AsyncSocketEventArgs>(ZaldetorTcpTwo_ClientClose);//连接被关闭处理
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="data"></param>
        public void SendCmd(byte[] data)
        {
            // Sends the same bytes to every connected client, not only to the sender of the last
            // frame, so with several clients each reply made through this method reaches all of
            // them.
            foreach (AsyncSocketState client in this._clients)
            {
                Send(client, data);
                OutError(string.Format("连接：[{0}]请求报文发送成功", client.ClientSocket.RemoteEndPoint));
            }
        }


        /// <summary>
        /// 检查下载文件是否结束
        /// </summary>
        /// <returns></returns>
        public bool CheckTransferFile()
        {
            // Returns true while any client has a partly received frame (DataLength above 0), so
            // true means a transfer is still under way.
            foreach (AsyncSocketState client in this._clients)
            {
                if (client.DataLength > 0)
                    return true;
            }
            return false;
        }

        void ZaldetorTcpTwo_ClientClose(object sender, AsyncSocketEventArgs e)
        {
            OutInfo(string.Format("客户端连接断开事件，当前连接个数：{0}", this._clients.Count));
        }

        void ZaldetorTcpTwo_ClientConnected(object sender, AsyncSocketEventArgs e)
        {

            OutInfo(string.Format("新连接接入事件，当前连接个数：{0}", this._clients.Count));
        }


        /// <summary>
        /// 收到数据处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ZaldetorTcpTwo_DataReceived(object sender, AsyncSocketEventArgs e)
        {
            // Only the first RecvDataLength bytes of the shared receive buffer belong to this
            // read, so they are copied out before decoding.
            int dataLen = e.State.RecvDataLength;
            byte[] data = new byte[dataLen];
            Array.Copy(e.State.RecvDataBuffer, 0, data, 0, dataLen);
            OutInfo(string.Format("收到数据，长度：{0}", data.Length));
            DataDecode(e, data);
        }

        /// <summary>
        /// 解析所有的数据包
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        private void DataDecode(AsyncSocketEventArgs e, byte[] data)
        {
            OutInfo("解码方法调用");
            if (AsyncSocketTCPServer.IsOutHexData)
            {
                // Frames over 3000 bytes are not written as hex even when hex logging is on.
                if (data.Length>3000)
                {
                    OutInfo("数据过长，显示影响性能，所以不显示了");
                }
                else
                  OutInfo(string.Format("数据内容：{0}", CommonOperator.ConvertBit2Hex(data)));
            }

            // While a frame is partly received, each new read is appended without checking its
            // first byte. Once Count reaches DataLength, the whole buffer is parsed by the parser
            // of its type: a result frame (0x09) as result data, a file frame as a file.
            if (e.State.DataLength > 0)//如果数据长度大于0，那么认为数据帧收到一半
            {
                OutInfo("文件帧收到未完成，优先处理收到的数据");
                e.State.DataContent.AddRange(data);//把数据追加
                // Example: a 500-byte result frame arriving as reads of 300 and 200. Case 0x09
                // stores the first with DataLength 500, and the second is appended here, bringing
                // Count to 500.
                if (e.State.DataContent.Count < e.State.DataLength)
                {
                    OutInfo("收取不完整，继续等");
                    return;
                }

                //数据已收取完全
                OutInfo("文件帧数据收取完成，开始保存");
                // A completed result frame is followed by the same fixed command that case 0x09
                // sends, and resuldDataDecord sets isReceivedJson itself. Any other buffered frame
                // is saved as a file.
                if (e.State.DataContent[0] == 0x09) { resuldDataDecord(e.State.DataContent.ToArray()); SendCmd(CommonOperator.ConvertHex2Bit("0A0006010011")); }
                else
                FileDecord(e.State.DataContent.ToArray());
                e.State.DataContent.Clear();
                e.State.DataLength = 0;
                return;
            }
            // Byte 0 is the frame type. 0x04 and 0x05 are only logged, and 0x07 and unknown types
            // are dropped.
            switch (data[0])
            {
                case 0x04://错误帧
                    OutInfo("收到错误帧");
                    break;
                case 0x05://单条数据流
                    OutInfo("收到单条数据流响应帧");
                    break;
                case 0x08:
                    OutInfo("收到诊断仪请求待检车辆信息");
                    // The vehicle request is answered only once clhp holds a plate; otherwise
                    // nothing is sent.
                    if (clhp != "")
                    {
                        byte[] xx = null;
                        xx = DataEncoceVehicle(clhp, ppxh);
                        SendCmd(xx);
                    }
                    break;
                case 0x06://多条数据流
                    OutInfo("收到多条数据流响应模式帧");
                    byte[] bLen = new byte[2];
                    Array.Copy(data, 1, bLen, 0, 2);
                    // Bytes 1–2 give the length, high byte first: 0x01 0x2C gives 300. A length
                    // larger than this read stops handling of the frame without buffering it.
                    int iLen = bLen[0] * 256 + bLen[1];
                    OutInfo(string.Format("解析出来的长度：{0}", iLen));
                    if (iLen > data.Length)
                    {
                        OutInfo("数据长度有误");
                        break;
                    }
                    OutInfo("数据长度正常");
                    //检查是汽油还是柴油
                    if (data[3] == 0x02)//气油
                    {
                        OutInfo("该帧为汽油数据");
                        double[] dData = new double[18];
                        int headidx = 3;
                        int id;
                        int bytenum;
                        // Records are walked from index 3: id at headidx+1, value length at
                        // headidx+2 and value text from headidx+3, and the next headidx lands on a
                        // byte that is not read. Example: id 0 at 4, length 3 at 5, "1.5" at 6–8,
                        // next headidx 9, next id at 10. The walk ends once headidx reaches iLen -
                        // 1.
                        while (headidx < iLen - 1)
                        {
                            id = data[headidx + 1];
                            bytenum = data[headidx + 2];
                            double num = 0;
                            if (id < 11)
                            {
                                // Text is decoded with Encoding.Default and parsed with
                                // double.TryParse under the current culture. Unparsable text
                                // stores 0, and ids 11 and above are skipped, leaving unfilled
                                // slots at 0.
                                dData[id] = double.TryParse(System.Text.Encoding.Default.GetString(data, headidx + 3, bytenum), out num) ? num : 0;
                            }

                            headidx = headidx + bytenum + 3;

                        }

                        // Frame head, length, checksum and frame end are fixed values, whatever
                        // the input.
                        gasdata.framehead = 2;
                        gasdata.length = 100;
                        gasdata.jqmjdkd = dData[0];//节气门绝对开度
                        gasdata.jsfhz = dData[1];//基础发火正时
                        // The oxygen sensor value falls back to record 8 when record 2 is 0 or
                        // absent.
                        gasdata.qycgqxh = dData[2] == 0 ? dData[8] : dData[2];//氧传感器信号
                        gasdata.lambda = dData[3];//λ值
                        gasdata.speed = dData[4];//车速
                        gasdata.rotatespeed = dData[5];//发动机转速
                        gasdata.jql = dData[6];//进气量
                        gasdata.jqyl = dData[7];//进气压力
                        gasdata.yw = dData[10];//烟尘
                        gasdata.nqywd = dData[9];//尾气烟温度
                        gasdata.cs = 0;
                        gasdata.frameend = 3;

                        isReceivedGasData = true;
                    }
                    else if (data[3] == 0x01)//柴油
                    {
                        // Unlike the gasoline branch, diesel parsing has its own catch, which logs
                        // and leaves isReceivedDieData unchanged.
                        try
                        {
                            OutInfo("该帧为柴油数据");
                            double[] dData = new double[25];
                            int headidx = 3;
                            int id;
                            int bytenum;
                            while (headidx < iLen - 1)
                            {
                                id = data[headidx + 1];
                                bytenum = data[headidx + 2];
                                double num = 0;
                                // Ids 15 and above are skipped, leaving their slots at 0.
                                if (id < 15)
                                {
                                    dData[id] = double.TryParse(System.Text.Encoding.Default.GetString(data, headidx + 3, bytenum), out num) ? num : 0;
                                }

                                headidx = headidx + bytenum + 3;

                            }
                            diedata.framehead = 1;
                            diedata.length = 140;
                            diedata.ymkd = dData[0];//油门开度
                            diedata.speed = dData[1];//车速
                            diedata.power = dData[2];//功率
                            diedata.rotatespeed = dData[3];//发动机转速
                            diedata.jql = dData[4];//进气量
                            diedata.zyyl = dData[5];//质量油量
                            diedata.hyl = dData[6];//喷油量，耗油量
                            diedata.nond = dData[7];//扭距
                            diedata.nspsl = dData[8];//尿素喷射量
                            diedata.wd = dData[9];//温度
                            diedata.klbjqyc = dData[10];//颗粒捕集器压差
                            diedata.EGRkd = dData[11];//EGR开度
                            diedata.rypsyl = dData[12];//燃油喷射量
                            diedata.nqywd = dData[13];//尾气烟温度
                            diedata.yw = dData[14];//烟雾
                            diedata.cs = 0;
                            diedata.frameend = 3;
                            isReceivedDieData = true;
                        }
                        catch (Exception se)
                        {

                            OutInfo("异常:" + se.Message);
                        }
                    }


                    break;
                case 0x09://检测结果
                    OutInfo("收到检测结果数据：");

                    byte[] bDataLen = new byte[2];
                    Array.Copy(data, 1, bDataLen, 0, 2);
                    // Same two-byte length. If it exceeds this read, the read is stored with
                    // DataLength set, and later reads are appended at the top of DataDecode.
                    int iDataLen = bDataLen[0] * 256 + bDataLen[1];
                    OutInfo(string.Format("数据帧长度HEX：{0}", CommonOperator.ConvertBit2Hex(bDataLen)));
                    OutInfo(string.Format("解析出来的长度：{0}", iDataLen));
                    if (iDataLen > data.Length)
                    {
                        OutInfo("结果数据未收全，继续收取");
                        e.State.DataContent.AddRange(data);//先将数据存起来
                        e.State.DataLength = iDataLen;//获取数据长度
                    }
                    else
                    {
                        OutInfo("结果数据已收全，开始解析");
                        resuldDataDecord(data);
                        isReceivedJson = true;
                        // After a complete result, this fixed command is sent to every connected
                        // client.
                        SendCmd(CommonOperator.ConvertHex2Bit("0A0006010011"));
                    }
                    break;
                case 0xEE://文件传输
                    OutInfo("收到文件传输帧：");

                    byte[] bFile = new byte[4];
                    // File frames carry a four-byte big-endian length in bytes 1–4 instead of two
                    // bytes.
                    Array.Copy(data, 1, bFile, 0, 4);
                    int iFile = CommonOperator.ConvertBigEndian2Int(bFile);
                    OutInfo(string.Format("数据帧长度HEX：{0}", CommonOperator.ConvertBit2Hex(bFile)));
                    OutInfo(string.Format("解析出来的长度：{0}", iFile));
                    if (iFile > data.Length)
                    {
                        OutInfo("文件帧数据未收全，继续收取");
                        e.State.DataContent.AddRange(data);//先将数据存起来
                        e.State.DataLength = iFile;//获取数据长度
                    }
                    else
                    {
                        OutInfo("文件帧数据已收全，开始保存");
                        FileDecord(data);
                        isReceivedFile = true;
                    }
                    break;
                case 0x07://获取车辆信息
                default:
                    OutInfo("非约定数据，丢弃");
                    break;
            }//for switch


        }//end Decord(byte[] data) 

        /// <summary>
        /// 文件数据解析
        /// </summary>
        /// <param name="data"></param>
        private void FileDecord(byte[] data)
        {
            OutInfo("文件数据帧解析方法");
            // The layout is type byte, four-byte frame length at 1–4, name length at 5, name,
            // four-byte content length, then contents. Example: a name length of 8 puts the name
            // at 6–13, the content length at 14–17 and the contents from 18.
            int startIndex = 1;
            byte[] bFile = new byte[4];
            Array.Copy(data, startIndex, bFile, 0, 4);
            int iFile = CommonOperator.ConvertBigEndian2Int(bFile);
            OutInfo(string.Format("数据帧长度HEX：{0}", CommonOperator.ConvertBit2Hex(bFile)));
            OutInfo(string.Format("解析出来的长度：{0}", iFile));
            startIndex += 4;
            byte fileLen = data[startIndex];
            string sFile = System.Text.Encoding.UTF8.GetString(data, startIndex + 1, fileLen);
            OutInfo(string.Format("解析出来的文件名：{0}", sFile));
            startIndex += (fileLen + 1);
            //解析文件长度
            byte[] bfilelen = new byte[4];
            Array.Copy(data, startIndex, bfilelen, 0, 4);
            int filelen = CommonOperator.ConvertBigEndian2Int(bfilelen);
            OutInfo(string.Format("文件长度HEX：{0}", CommonOperator.ConvertBit2Hex(bfilelen)));
            OutInfo(string.Format("解析出来的文件长度：{0}", filelen));
            startIndex += 4;
            #region 保存文件
            //保存文件
            string strSaveDir = string.Format(@"{0}\{1}", AsyncSocketTCPServer.WorkFolder, DateTime.Now.ToString("yyyyMMdd"));
            // The folder is named from the local date in yyyyMMdd form and is created before the
            // path check, so it exists even when the file is refused.
            if (!Directory.Exists(strSaveDir))
            {
                Directory.CreateDirectory(strSaveDir);

            }
            string strFilePath = string.Format(@"{0}\{1}", strSaveDir, sFile);
            // A name that resolves outside the dated folder is logged and dropped, and neither
            // fileDir nor isReceivedFile is set.
            if (!IsInsideFolder(string.Format(@"{0}\", strSaveDir), strFilePath))
            {
                OutError(string.Format("文件保存位置不在工作目录内，丢弃：{0}", strFilePath));
                return;
            }
            OutInfo(string.Format("文件保存位置：{0}", strFilePath));
            // The path is recorded before writing.
            fileDir = strFilePath;

            // Contents are decoded as UTF-8 and written back as UTF-16 with a byte-order mark, so
            // the saved bytes differ from the received ones. An existing file is overwritten.
            string json = System.Text.Encoding.UTF8.GetString(data, startIndex, filelen);
            using (StreamWriter sw = new StreamWriter(strFilePath, false, Encoding.Unicode))
            {
                sw.Write(json);
                sw.Flush();
                sw.Close();
            }

            isReceivedFile = true;
            OutInfo("文件保存完成");
            #endregion

        }
        /// <summary>
        /// 解析结果数据
        /// </summary>
        /// <param name="data"></param>
        private void resuldDataDecord(byte[] data)
        {
            OutInfo("结果数据帧解析方法");
            int startIndex = 1;
            byte[] bresultlen = new byte[2];
            Array.Copy(data, startIndex, bresultlen, 0, 2);
            int iresultlen = bresultlen[0] * 256 + bresultlen[1];
            OutInfo(string.Format("数据帧长度HEX：{0}", CommonOperator.ConvertBit2Hex(bresultlen)));
            OutInfo(string.Format("解析出来的长度：{0}", iresultlen));
            startIndex += 2;
            // The frame length includes the type byte, two length bytes and the checksum, so the
            // text is length minus 4 bytes taken from index 3; a length of 10 yields 6 bytes of
            // text.
            string sResult = System.Text.Encoding.UTF8.GetString(data, startIndex, iresultlen - 4);
            OutInfo(string.Format("解析出来的结果数据：{0}", sResult));
            resultJsonData = sResult;
            isReceivedJson = true;
            OutInfo("解析结果数据完毕");
        }

        /// <summary>
        /// 报文编码
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte[] DataEncoce(byte header, byte[] data)
        {
            // The length counts header, two length bytes and checksum. Example: header 0x0A with
            // payload {0x01} gives 0A 00 05 01, then checksum 0x10.
            int len = data.Length + 4;
            byte dataLen_H = (byte)((len & 0xFF00) >> 8);
            byte dataLen_L = (byte)((len & 0x00FF)); ;
            List<byte> result = new List<byte>();
            result.Add(header);
            result.Add(dataLen_H);
            result.Add(dataLen_L);
            result.AddRange(data);
            byte temp = 0;
            foreach (byte b in result)
            {
                // In the default unchecked context byte addition wraps, so the checksum is the sum
                // of all prior bytes modulo 256.
                temp += b;
            }
            result.Add(temp);
            return result.ToArray();
        }

        /// <summary>
        /// Builds a type 0x07 frame whose payload is a one-element JSON array of vehicleinfo with
        /// keys plateNum and vehicleType.
        /// </summary>
        public byte[] DataEncoceVehicle(string hp, string ppxh)
        {
            //生成二进制数据
            List<byte> result1 = new List<byte>();
            result1.Add(0x07);

            List<vehicleinfo> So = new List<vehicleinfo>();
            vehicleinfo beas = new vehicleinfo();
            beas.plateNum = hp;
            beas.vehicleType = ppxh;
            So.Add(beas);

            string Opp = ObjectToJson(So);
            // Round-tripping through JArray.ToString gives indented JSON; removing "\r\n" joins
            // its lines but keeps the indentation spaces.
            var op = JsonConvert.DeserializeObject(Opp);
            var oplast = new Newtonsoft.Json.Linq.JArray((Newtonsoft.Json.Linq.JArray)op);
            string oplaststrs = oplast.ToString();
            oplaststrs = oplaststrs.Replace("\r\n", "");

            byte[] opssss = System.Text.Encoding.UTF8.GetBytes(oplaststrs);

            // Same length rule as DataEncoce, and only the low 16 bits of the length are sent.
            int opLen1 = opssss.Length + 2 + 2;

            result1.Add((byte)(opLen1 >> 8));
            result1.Add((byte)(opLen1));
            result1.AddRange(opssss.ToArray());
            byte temp1 = 0;
            // Sums opLen1 - 1 bytes, which is every byte added so far (1 type, 2 length, payload).
            // A 40-byte payload gives length 44 and 43 summed bytes.
            for (int i = 0; i < opLen1 - 1; i++)
            {
                temp1 += (byte)result1[i];
            }
            result1.Add(temp1);

            return result1.ToArray();
        }


        public static string ObjectToJson(object obj)
        {
            // Default Json.NET settings keep property names as declared and add no indentation.
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            // Same check as in ZaldetorTcpServer: resolve "..", append a separator and compare
            // prefixes ignoring case.
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public static object JsonToObject(string jsonString, object obj)
        {
            // obj only supplies the target runtime type; a new object is returned and obj is left
            // as it was.
            return JsonConvert.DeserializeObject(jsonString, obj.GetType());
        }
    }

}
