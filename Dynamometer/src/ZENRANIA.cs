/*
 * Drives a serial device. Init_Comm opens the port from a comma-separated setting string and
 * starts a background thread running Resolve. Every 100 ms, Resolve pulls new bytes through
 * ReadData into All_Content_byte, cuts off LF-terminated lines and publishes the latest one in
 * tmcontent with iseffective set. SendData frames outgoing commands with a modulo-256 byte-sum
 * checksum and a terminator chosen by the static UseMK mode. The static _continue flag gates the
 * reader loop, so Init_Comm must run before any other call, and Close_Com or closeIgbt clear the
 * flag before closing the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;


namespace Dynamometer
{
    /// <summary>
    /// 说明：串口通信类
    /// </summary>
    public class ZENRANIA
    {
        /// <summary>
        /// 介质形式（IGBT/BNTD)
        /// IGBT：命令结束符为0x0D，函数自动填充校验和结束符
        /// BNTD：命令结束符为0x43，函数自动填充校验和结束符
        /// </summary>
        public static string UseMK = "BNTD";
        /// <summary>
        /// Created by Init_Comm and null until then, so every other method needs Init_Comm to have
        /// run first.
        /// </summary>
        public SerialPort ComPort_2;
        public byte[] Send_Buffer;
        public byte[] Read_Buffer;
        public string All_Content = "";
        /// <summary>
        /// Receive accumulator: ReadData appends raw bytes at the end, and Resolve removes complete
        /// lines from the front.
        /// </summary>
        public List<byte> All_Content_byte = new List<byte>();
        // 解析线程
        public static Thread Th_Resolve = null;
        // 是否正常连接设备
        public bool isComSuccess = true;
        public int noDataTimeCount = 0;
        // 一次数据结束标志
        private bool Read_Flag = false;
        // 记录升降台启动线程
        private Thread Th_Lifter_Up = null;
        public string Status = "time";
        /// <summary>
        /// 计数求和
        /// </summary>
        public double sum = 0;

        /// <summary>
        /// 解析后的有效温度字符串
        /// </summary>
        public string tmcontent = "";

        /// <summary>
        /// 是否有可读返回字符串值
        /// </summary>
        public bool iseffective = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MK"></param>
        public ZENRANIA(string MK)
        {
            // UseMK is static, so this sets the mode for every instance; the last constructed
            // object decides the terminator SendData uses.
            UseMK = MK;
        }
        // 是否循环读取
        private static bool _continue = false;
        public Thread readThread = null;
        /// <summary>
        /// 关闭IGBT
        /// </summary>
        public void closeIgbt()
        {
            // Clearing the shared flag lets Resolve's loop end at its next check; the short sleep
            // gives it a chance before Abort.
            _continue = false;
            //等待5毫秒，线程结束
            System.Threading.Thread.Sleep(5);

            readThread.Abort();
            if (ComPort_2.IsOpen)
                ComPort_2.Close();
            return;
        }
        /// <summary>
        /// 初始化通信
        /// </summary>
        /// <param name="LinkString">设备配置的字符串</param>
        /// <param name="PortName">设备号</param>
        /// <returns>通接收否成功，是否串口打开{true}--》可以进行读写操作</returns>
        public bool Init_Comm(string PortName, string LinkString)
        {
            try
            {
                ComPort_2 = new SerialPort();
                if (ComPort_2.IsOpen)
                    ComPort_2.Close();
                ComPort_2.PortName = PortName;
                // LinkString is read as baud,parity,data bits,stop bits; for example "9600,N,8,1"
                // gives 9600 baud, no parity, 8 data bits and one stop bit. A missing field or a
                // non-number throws and surfaces as the ApplicationException below.
                ComPort_2.BaudRate = int.Parse(LinkString.Split(',').GetValue(0).ToString());
                // The parity letter is matched case-insensitively, and any unknown letter falls
                // back to no parity.
                switch (LinkString.Split(',').GetValue(1).ToString().ToUpper())
                {
                    case "N":
                        ComPort_2.Parity = Parity.None;
                        break;
                    case "O":
                        ComPort_2.Parity = Parity.Odd;
                        break;
                    case "E":
                        ComPort_2.Parity = Parity.Even;
                        break;
                    case "M":
                        ComPort_2.Parity = Parity.Mark;
                        break;
                    case "S":
                        ComPort_2.Parity = Parity.Space;
                        break;
                    default:
                        ComPort_2.Parity = Parity.None;
                        break;
                }
                ComPort_2.DataBits = int.Parse(LinkString.Split(',').GetValue(2).ToString());
                // Only "1" and "2" are recognised; anything else gives one stop bit.
                switch (LinkString.Split(',').GetValue(3).ToString())
                {
                    case "1":
                        ComPort_2.StopBits = StopBits.One;
                        break;
                    case "2":
                        ComPort_2.StopBits = StopBits.Two;
                        break;
                    default:
                        ComPort_2.StopBits = StopBits.One;
                        break;
                }
                readThread = new System.Threading.Thread(new System.Threading.ThreadStart(Resolve));
                ComPort_2.Open();
                // The flag must be true before Start, or Resolve's while loop would exit on its
                // first check.
                _continue = true;
                readThread.Start();
                if (ComPort_2.IsOpen)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("串口初始化出错，请检查串口是否被占用或设备配置的字符串是否正确");
            }            
        }
        /// <summary>
        /// 关闭通讯串口
        /// </summary>
        /// <returns>成功或者失败</returns>
        public bool Close_Com()
        {
            bool Result = false;
            try
            {
                _continue = false;
                // Join waits for the loop to see the cleared flag; because each pass sleeps 100
                // ms, this can block for about that long.
                if (readThread != null && readThread.IsAlive)
                    readThread.Join();
                ComPort_2.Close();
                Result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="Content">需要发送的数据</param>
        public void SendData(byte[] Content)
        {
            try
            {
                byte[] Temp = Content;
                int i = 0;
                foreach (byte b in Temp)
                    i += b;
                // Checksum is the byte sum modulo 256; for example, bytes 0x80 and 0x90 sum to
                // 0x110 and give 0x10.
                i = i % 256;
                byte[] TempTotal = new byte[Temp.Length + 2];
                for (int j = 0; j < Temp.Length; j++)
                    TempTotal[j] = Temp[j];
                TempTotal[Temp.Length] = Convert.ToByte(i);
                // IGBT mode ends the frame with 0x0D; BNTD and any other mode end it with 0x43.
                switch (UseMK.ToUpper())
                {
                    case "IGBT":
                        TempTotal[Temp.Length + 1] = 0x0D;
                        break;
                    case "BNTD":
                        TempTotal[Temp.Length + 1] = 0x43;
                        break;
                    default:
                        TempTotal[Temp.Length + 1] = 0x43;
                        break;

                }
                Send_Buffer = TempTotal;
                // Errors from building or writing the frame are caught below and not rethrown.
                ComPort_2.Write(Send_Buffer, 0, Send_Buffer.Length);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 串口事件函数、将数据存储到缓冲区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Ref_Readflag(object sender, SerialDataReceivedEventArgs e)
        {
            // Resolve keeps looping while _continue is true, so this handler returns only after
            // the flag is cleared.
            ReadData();
            Resolve();
        }
        public bool msg_back = false;
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        public bool ReadData()
        {
            try
            {
                if (ComPort_2.BytesToRead > 0)
                {
                    // Takes everything the driver has buffered in one read, so one call may append
                    // several lines or a partial one.
                    int ReadDataLength = ComPort_2.BytesToRead;
                    Read_Buffer = new byte[ReadDataLength];
                    ComPort_2.Read(Read_Buffer, 0, ReadDataLength);
                    List<byte> Read_Buffer_temp = Read_Buffer.ToList();
                    All_Content_byte.AddRange(Read_Buffer_temp.ToList());
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                // After a read error, the driver's pending input is dropped so that stale bytes do
                // not join later data.
                ComPort_2.DiscardInBuffer();
                return false;
            }
        }
        /// <summary>
        /// 解析数据txt--> 
        ///0D 0A 2D 31 32 31 30 30 0D 0A 2D 31 32 32 39 34 0D 0A 2D 31 32 33 32 32
        /// </summary>
        private void Resolve()
        {
            while (_continue)
            {
                ReadData();
                // At least three bytes are needed before parsing starts; any received data also
                // marks the link as working.
                if (All_Content_byte.Count > 2)
                {
                    noDataTimeCount = 0;
                    isComSuccess = true;
                    int index_start = 0;
                    int index_end = 0;
                    msg_back = false;                    
                    try
                    {
                        // Trace for the sample above: "0D 0A …" gives index 1, so the else branch
                        // drops the leading CR LF. Then "2D 31 32 31 30 30 0D 0A" gives index 7,
                        // and the first six bytes become "-12100".
                        index_end = All_Content_byte.IndexOf(0x0A);//查找第一个结束符index_end
                        if (index_end > 1)
                        {
                            // The byte count is index_end - 1, so the byte just before the LF,
                            // normally CR, is left out of the text.
                            string Readstr = System.Text.Encoding.Default.GetString(All_Content_byte.ToArray(), index_start, index_end - 1);
                            tmcontent = Readstr;
                            iseffective = true;
                            All_Content_byte.RemoveRange(0, (index_end + 1));
                        }
                        else
                        {
                            // With no LF present, IndexOf returns -1 and RemoveRange(0, 0) removes
                            // nothing, so partial lines wait for more bytes.
                            All_Content_byte.RemoveRange(0, (index_end + 1));
                        }

                    }
                    catch (Exception)
                    {
                        All_Content_byte.Clear();
                    }
                }
                // Sets the polling rate; only one line is taken per pass, so a burst of lines is
                // consumed at one line per 100 ms.
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
