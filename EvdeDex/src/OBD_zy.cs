/*
 * Talks to an OBD interface device over a serial port. Each command is framed as AA 55, a
 * big-endian length, the payload and an additive checksum, and replies are parsed by fixed offsets
 * in the shared Read_Buffer. startTest checks the device, sends the protocol command and starts
 * waitanser on th_wait, which runs every read in sequence and stores a gas or diesel result
 * exposed through isWaiting, isReceivedResult and the result getters. startGetGasData or
 * startGetDieselData runs an endless polling loop on m_tSend until it is aborted. Each request
 * first drains the port with ReadData so the next reply starts at index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using EvdeDex;

namespace EvdeDex
{
    /// <summary>
    /// One instance owns one serial port and its receive buffer. The test run and the real-time
    /// loop both read through the same ComPort_2 and Read_Buffer, so only one of them can usefully
    /// talk to the device at a time.
    /// </summary>
    public class OBD_zy : OBD_parent
    {
       
        /// <summary>
        /// Created and opened by initCom. It stays null until startService succeeds, so every other
        /// method that touches it fails or throws before that.
        /// </summary>
        public SerialPort ComPort_2;
        /// <summary>
        /// Holds the last complete frame written by SendData, header and checksum included.
        /// </summary>
        public byte[] Send_Buffer;
        /// <summary>
        /// Replaced with a fresh 500-byte array on every ReadData call and by checkOBDErrorCode.
        /// Every parser reads a reply from index 0, so a request must drain old bytes before it is
        /// sent.
        /// </summary>
        public byte[] Read_Buffer;

        public string All_Content = "";   //总的返回报文
        public List<byte> All_Content_byte = new List<byte>();   //总的返回报文 
        /// <summary>
        /// Set only by initCom. SendData refuses to write while it is false.
        /// </summary>
        private bool isInitSuucess = false;  //初始化成功标志

        private bool flag = true;
        private string receivedString = "";
        private bool receivedFlag = false;

        IPEndPoint point;
        static Socket socket;
        Socket acceptedSocket;
        /// <summary>
        /// Used by initCom as the serial port name. The two-argument constructor fills it from its
        /// first argument.
        /// </summary>
        public string PortName;
        /// <summary>
        /// Comma-separated port settings in the order baud rate, parity letter, data bits and stop
        /// bits, for example "9600,N,8,1". initCom parses it.
        /// </summary>
        public string LinkString;
        /// <summary>
        /// Filled only at the end of the gas branch of waitanser and returned by getGasTestResult
        /// when isReceivedResult is true.
        /// </summary>
        private obd_gas_result gas_result;
        private obd_diesel_result diesel_result;
        Thread thread = null;
        /// <summary>
        /// The thread running waitanser. checkOBDProtocol replaces it, and endTest aborts it.
        /// </summary>
        Thread th_wait = null;

   

        /// <summary>
        /// The first argument becomes the port name and the second the settings string. Both must
        /// be valid before startService is called, or initCom fails.
        /// </summary>
        public OBD_zy(string ip, string port)
        {

            PortName = ip;
            LinkString = port;

            initServer();
        }

        /// <summary>
        /// Leaves PortName and LinkString null. initCom then throws inside its try block and
        /// returns false until both are assigned.
        /// </summary>
        public OBD_zy() 
        {
            initServer();
        }

        #region 调用外部方法

        /// <summary>
        /// 初始化COM口
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool initCom(out string msg)
        {
            // msg stays empty on success and receives the exception text or a fixed message on
            // failure.
            msg = "";
            try
            {
                //打开串口
                ComPort_2 = new System.IO.Ports.SerialPort();

                //打开串口
                if (ComPort_2.IsOpen) ComPort_2.Close();
                ComPort_2.PortName = PortName;
                // LinkString is split again for each field. Fewer than four comma-separated parts,
                // or a non-numeric baud rate or data-bit count, throws and is caught below as a
                // failed init.
                ComPort_2.BaudRate = int.Parse(LinkString.Split(',').GetValue(0).ToString());
                // The parity letter is compared after upper-casing, so "n" and "N" both give None.
                // Any letter not listed also falls back to None.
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
                // Only "1" and "2" are recognized, and any other text gives one stop bit.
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
                ComPort_2.Open();
                if (ComPort_2.IsOpen)
                {

                    // The LED control is updated through Invoke so the property change runs on the
                    // control's own thread. The inner null check repeats the test for the moment
                    // the delegate actually runs.
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.Invoke(new Action(delegate
                            {
                                if (myLED_OBD_connected != null)
                                    myLED_OBD_connected.IsLightLed = true;
                            }));
         

                    // This is the only place that enables SendData.
                    isInitSuucess = true;
                }
                else
                {
            
                    msg = "打开OBD串口失败";
                    isInitSuucess = false;

                }

            }
            catch (Exception ee)
            {
                isInitSuucess = false;
                msg = ee.Message;

            }
            // Returns the flag itself, so a second failed call also clears a success from an
            // earlier call.
            return isInitSuucess;
        }


        /// <summary>
        /// 向ECU发送数据
        /// </summary>
        /// <param name="Content"></param>
        public string SendData( byte[] Content)
        {
            // Returns an empty string both when the port was never opened and when the write
            // throws. Callers only log the return value and then wait for reply bytes anyway.
            if (isInitSuucess)
            {
                try
                {
                    List<byte> arraybyte = new List<byte>(); ;
                    arraybyte.Add(0xAA);
                    arraybyte.Add(0x55);
                    // The length field is the payload length plus 2, stored big-endian in two
                    // bytes. A reply of total size length + 3 matches this layout, which
                    // checkOBDErrorCode relies on.
                    int length = Content.Length + 2;
                    arraybyte.Add((byte)(length >> 8));
                    arraybyte.Add((byte)length);
                    arraybyte.AddRange(Content);
                    byte cs = 0;

                    // The checksum sums the length bytes and the payload, skipping AA 55, and
                    // wraps modulo 256 in the byte. Example: payload A1 01 gives length 00 04 and
                    // checksum 00+04+A1+01 = A6, so the frame is AA 55 00 04 A1 01 A6.
                    for (int i = 2; i < arraybyte.Count; i++)
                    {
                        cs += arraybyte[i];
                    }
                    arraybyte.Add(cs);
                    Send_Buffer = arraybyte.ToArray();
                    ComPort_2.Write(Send_Buffer, 0, Send_Buffer.Length);
                 
                    // The hex form begins with a space, for example " AA 55 00 04 A1 01 A6",
                    // because byteToHexStr prefixes every byte.
                    return byteToHexStr(Send_Buffer);
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        #endregion
        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise each byte is written as a
        /// space followed by two uppercase hex digits.
        /// </summary>
        public string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += " " + bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }


        /// <summary>
        /// Reads every byte currently waiting into a new buffer and logs them. Any exception from
        /// the port is swallowed, so callers cannot tell a failed read from an empty one. It is
        /// called before each request to discard stale bytes, and again after the wait loop to
        /// fetch the reply.
        /// </summary>
        public void ReadData()
        {

                try
                {
                    Read_Buffer = new byte[500];
                    // Reads only what is already buffered and does not block for more. Replies
                    // longer than the bytes present at this moment are split across calls, which
                    // is why several callers sleep before reading.
                    int size = ComPort_2.Read(Read_Buffer, 0, ComPort_2.BytesToRead);

                    if (size > 0)
                    {
                        // The end index is inclusive, so size - 1 logs exactly the bytes received.
                        LogWrite.WriteInfo("【OBD接收】:" + byteToHexStr(Read_Buffer.ToList<byte>(), 0, size - 1));
                    }
                }
                catch
                {
                   
                }
        }

        /// <summary>
        /// Both start and end are inclusive positions. When end is below start, for example end =
        /// -1, the loop does not run and the result is an empty string.
        /// </summary>
        public string byteToHexStr(List<byte> listbyte,int start, int end)
        {
            string returnStr = "";
            if (listbyte != null)
            {
                for (int i = start; i <= end; i++)
                {
                    returnStr += " " + listbyte[i].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Sends A1 01 and reports the device ready only if a framed reply arrives with 0x02 at
        /// index 6. The wait is 200 polls of 10 ms, about two seconds.
        /// </summary>
        private bool checkVCIState()
        {
            // Drains leftover bytes so the check below reads the reply to this request and not an
            // older one.
            ReadData();
            int inttime_checkVCIState = 0;
            byte[] xy = { 0xA1, 0x01 };
            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            while (ComPort_2.BytesToRead < 8)
            {
                inttime_checkVCIState++;
                Thread.Sleep(10);
                if (inttime_checkVCIState == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 && Read_Buffer[6] == 0x02)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True while a test is in progress. getTestState returns its inverse, so it reads "not
        /// finished" before the first test has ever run.
        /// </summary>
        private bool isWaiting = true;
        /// <summary>
        /// Tells the result getters that waitanser stored a result. It is reset by checkOBDProtocol
        /// at the start of each test.
        /// </summary>
        private bool isReceivedResult = false;

        /// <summary>
        /// Holds the text of the most recent failure set anywhere in waitanser. A run can still
        /// deliver a result while this holds a message from a failed field read.
        /// </summary>
        private string recievefailmsg = "";

        private int i=1;

        /// <summary>
        /// Runs on th_wait after the protocol command. It waits until at least 8 bytes are
        /// buffered, with no count limit, and polls every 200 ms; endTest aborting the thread is
        /// what ends an unanswered wait. It then performs every remaining read in order and
        /// publishes a result.
        /// </summary>
        private void waitanser()
        {
            while (ComPort_2.BytesToRead < 8)
            {

                Thread.Sleep(200);
               
            }
            ReadData();
            

            // A framed reply with a nonzero byte at index 6 counts as a connected device. That
            // byte is then used below as the OBD requirement code.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 &&Read_Buffer[6]!=0x00)
            {
                VCIisConnected = true;
                
                // Only these two test items produce a stored result.
                if (itemNow == ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST || itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                {
                    
                    // rllx_intest is set by startTest: 0 selects this gas branch and 1 the diesel
                    // branch.
                    if (rllx_intest == 0)//汽油
                    {
                        bool correctFlag = true;  
                        obd_gas_result result = new obd_gas_result();//先获取到汽油的结果，再决定是获取就绪状态、故障标志和行驶里程
                        // Codes outside 0x01 to 0x2B match no case and leave OBD要求 unassigned.
                        switch (Read_Buffer[6])//接收到的标识码 69
                        {
                            case 0x01:  result.OBD要求 = "OBD II"; break;
                            case 0x02:  result.OBD要求 = "OBD"; break;
                            case 0x03:  result.OBD要求 = "OBD and OBD II"; break;
                            case 0x04:  result.OBD要求 = "OBD I"; break;
                            case 0x05:  result.OBD要求 = "NO OBD"; break;
                            case 0x06:  result.OBD要求 = "EOBD"; break;
                            case 0x07:  result.OBD要求 = "EOBD and OBD II"; break;
                            case 0x08:  result.OBD要求 = "EOBD and OBD"; break;
                            case 0x09:  result.OBD要求 = "EOBD,OBD and OBD II"; break;
                            case 0x0a:  result.OBD要求 = "JOBD"; break;
                            case 0x0b:  result.OBD要求 = "JOBD and OBD II"; break;
                            case 0x0c:  result.OBD要求 = "JOBD and EOBD"; break;
                            case 0x0d:  result.OBD要求 = "JOBD,EOBD and OBD II"; break;
                            case 0x0e:  result.OBD要求 = "EURO IV B1"; break;
                            case 0x0f:  result.OBD要求 = "EURO V B2"; break;
                            case 0x10:  result.OBD要求 = "EURO C"; break;
                            case 0x11:  result.OBD要求 = "EMD"; break;
                            case 0x12:  result.OBD要求 = "EMD +"; break;
                            case 0x13:  result.OBD要求 = "HD OBD-C"; break;
                            case 0x14:  result.OBD要求 = "HD OBD"; break;
                            case 0x15:  result.OBD要求 = "WWH –OBD"; break;
                            case 0x16:  result.OBD要求 = "SAE / ISO Reserved"; break;
                            case 0x17:  result.OBD要求 = "HD EOBD-I"; break;
                            case 0x18:  result.OBD要求 = "HD EOBD-I N"; break;
                            case 0x19:  result.OBD要求 = "HD EOBD-II"; break;
                            case 0x1a:  result.OBD要求 = "HD EOBD-II N"; break;
                            case 0x1b:  result.OBD要求 = "SAE / ISO Reserved"; break;
                            case 0x1c:  result.OBD要求 = "OBDBR - 1"; break;
                            case 0x1d:  result.OBD要求 = "OBDBR - 2"; break;
                            case 0x1e:  result.OBD要求 = "KOBD"; break;
                            case 0x1f:  result.OBD要求 = "IOBD I"; break;
                            case 0x20:  result.OBD要求 = "IOBD II"; break;
                            case 0x21:  result.OBD要求 = "HD EOBD-VI"; break;
                            case 0x22:  result.OBD要求 = "OBD, OBD II and HD OBD"; break;
                            case 0x23:  result.OBD要求 = "OBDBr - 3"; break;
                            case 0x24:  result.OBD要求 = "MC EOBD-I"; break;
                            case 0x25:  result.OBD要求 = "MC EOBD-II"; break;
                            case 0x26:  result.OBD要求 = "MC COBD-I"; break;
                            case 0x27:  result.OBD要求 = "MC TOBD-I"; break;
                            case 0x28:  result.OBD要求 = "MC JOBD-I"; break;
                            case 0x29:  result.OBD要求 = "CN - OBD - 6"; break;
                            case 0x2A:  result.OBD要求 = "OBDBr - D"; break;
                            case 0x2B:  result.OBD要求 = "OBDBr - 3"; break;
                        }
                        // These are set before any field is read, so failed reads below never
                        // change them.
                        result.OBD通讯情况 = 1;
                        result.OBD通讯失败原因 = 0;
                        // Each field read is a separate request and reply on the port. A failure
                        // only logs and overwrites recievefailmsg, and the run continues with that
                        // field's default value.
                        if (!getVIN(out result.VIN))
                        {

                            recievefailmsg = "读取VIN失败";
                            LogWrite.WriteError("读取VIN失败");
                        }
                        // The argument 1, 2 or 3 picks which decoding checkControlUnitInfo applies
                        // to the reply.
                        if (!checkControlUnitInfo(1, out result.控件单元名称))
                        {

                            recievefailmsg = "读取控件单元名称失败";
                            LogWrite.WriteError("读取控件单元名称失败");
                        }
                        if (!checkControlUnitInfo(2, out result.发动机CALID))
                        {

                            recievefailmsg = "读取CALID失败";
                            LogWrite.WriteError("读取CALID失败");
                        }
                        if (!checkControlUnitInfo(3, out result.发动机CVN))
                        {

                            recievefailmsg = "读取CVN失败";
                            LogWrite.WriteError("读取CVN失败");
                        }


                        // These fields are always empty strings and the indicator field is always
                        // 1 in this branch. No request is made for them.
                        result.后处理控制单元CALID = "";
                        result.后处理控制单元CVN = "";
                        result.其他控件单元CALID = "";
                        result.其他控件单元CVN = "";
                        result.OBD故障指示器 = 1;

                        int ErrorCode = 0;
                        // ErrorCode stays 0 when the read fails, so the count field becomes "0".
                        if (!checkOBDErrorCode(out ErrorCode, out result.OBD故障代码))
                        {

                            recievefailmsg = "读取故障代码失败";
                            LogWrite.WriteError("读取故障代码失败");
                        }

                        result.OBD故障代码个数 = ErrorCode.ToString();
                        // Two-second pause before the ready-state request. It happens only in the
                        // gas branch.
                        Thread.Sleep(2000);
                        bool errorLight = false;
                        obd_gas_readyState readyState = new obd_gas_readyState();
                        // If this read fails, errorLight stays false and readyState keeps its
                        // defaults, and the code below then treats the lamp as not lit.
                        if (!getGasReadyState(out errorLight, out readyState))
                        {

                            recievefailmsg = "读取就绪状态失败";
                            LogWrite.WriteError("读取就绪状态失败");
                        }
                        if (!getGasIUPR(out result.催化器组1, out result.催化器组2, out result.氧传感器组1, out result.氧传感器组2, out result.EVAP, out result.EGR和VVT, out result.GPF组1, out result.GPF组2, out result.二次空气喷射系统))
                        {

                            recievefailmsg = "读取IUPR状态失败";
                            LogWrite.WriteError("读取IUPR状态失败");
                        }

                        // The encoding is inverted: 0 means the lamp is lit and 1 means it is not.
                        // When it is not lit, any fault codes read above are discarded and the
                        // count is forced to "0".
                        result.OBD故障指示器点亮 = errorLight ? 0 : 1;
                        if (result.OBD故障指示器点亮 == 1)
                        {
                            result.OBD故障代码 = "";
                            result.OBD故障代码个数 = "0";
                        }
                        else
                        {
                            // A lit lamp with no fault code text is recorded as not lit.
                            if (result.OBD故障代码 == "")
                            {
                                result.OBD故障指示器点亮 = 1;
                            }
                        }


                        // Any remaining fault code fails the test.
                        if (result.OBD故障代码个数 != "0") correctFlag = false;
                        // In the new-car test every monitor is recorded as 1 without looking at
                        // readyState. Otherwise a monitor state of 2 maps to 0 and any other value
                        // maps to 1.
                        if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                        {
                            result.催化器 = readyState.催化转换器监测 == 2 ? 0 : 1;
                            result.氧传感器 = readyState.氧传感器监测 == 2 ? 0 : 1;
                            result.氧传感器加热器 = readyState.氧传感器加热器监测 == 2 ? 0 : 1;
                            result.废气再循环 = readyState.EGR或VVT系统监测 == 2 ? 0 : 1;
                        }
                        else
                        {
                            result.催化器 =  1;
                            result.氧传感器 =  1;
                            result.氧传感器加热器 =  1;
                            result.废气再循环 = 1;
                        }

                        // Example: if two of the four monitors report 2, the sum is 2. The
                        // unfinished-items field becomes 0 and the test can still pass. If three
                        // report 2, the sum is 1, which is below 2 and fails the test.
                        result.就绪状态未完成项目 = result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 < 4 ? 0 : 1;
                        if (result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 < 2) correctFlag = false;
                        if (!checkMilDrivenDistance(out result.MIL点亮后行驶里程))
                        {
                            recievefailmsg = "读取MIL点亮后行驶里程失败";
                            LogWrite.WriteError("读取MIL点亮后行驶里程失败");
                        }
                
                        if (!checkTotalDistance(out result.ODO))
                        {
                            recievefailmsg = "读取总行驶里程失败";
                            LogWrite.WriteError("读取总行驶里程失败");
                        }
                        result.OBD检测结果 = correctFlag ? 1 : 0;
                        // The result is stored before the flags change, so a caller that sees
                        // isWaiting false through getTestState already finds the result in place.
                        gas_result = result;
                        isReceivedResult = true;
                        isWaiting = false;
                        return;
                    }
                    else
                    {
                        // The diesel branch mirrors the gas one, except that it has no two-second
                        // pause, it uses five monitors and it reads IUPR last.
                        bool correctFlag = true;
                        obd_diesel_result result = new obd_diesel_result();
                        switch (Read_Buffer[6])//接收到的标识码 69
                        {
                            case 0x01: result.OBD要求 = "OBD II"; break;
                            case 0x02: result.OBD要求 = "OBD"; break;
                            case 0x03: result.OBD要求 = "OBD and OBD II"; break;
                            case 0x04: result.OBD要求 = "OBD I"; break;
                            case 0x05: result.OBD要求 = "NO OBD"; break;
                            case 0x06: result.OBD要求 = "EOBD"; break;
                            case 0x07: result.OBD要求 = "EOBD and OBD II"; break;
                            case 0x08: result.OBD要求 = "EOBD and OBD"; break;
                            case 0x09: result.OBD要求 = "EOBD,OBD and OBD II"; break;
                            case 0x0a: result.OBD要求 = "JOBD"; break;
                            case 0x0b: result.OBD要求 = "JOBD and OBD II"; break;
                            case 0x0c: result.OBD要求 = "JOBD and EOBD"; break;
                            case 0x0d: result.OBD要求 = "JOBD,EOBD and OBD II"; break;
                            case 0x0e: result.OBD要求 = "EURO IV B1"; break;
                            case 0x0f: result.OBD要求 = "EURO V B2"; break;
                            case 0x10: result.OBD要求 = "EURO C"; break;
                            case 0x11: result.OBD要求 = "EMD"; break;
                            case 0x12: result.OBD要求 = "EMD +"; break;
                            case 0x13: result.OBD要求 = "HD OBD-C"; break;
                            case 0x14: result.OBD要求 = "HD OBD"; break;
                            case 0x15: result.OBD要求 = "WWH –OBD"; break;
                            case 0x16: result.OBD要求 = "SAE / ISO Reserved"; break;
                            case 0x17: result.OBD要求 = "HD EOBD-I"; break;
                            case 0x18: result.OBD要求 = "HD EOBD-I N"; break;
                            case 0x19: result.OBD要求 = "HD EOBD-II"; break;
                            case 0x1a: result.OBD要求 = "HD EOBD-II N"; break;
                            case 0x1b: result.OBD要求 = "SAE / ISO Reserved"; break;
                            case 0x1c: result.OBD要求 = "OBDBR - 1"; break;
                            case 0x1d: result.OBD要求 = "OBDBR - 2"; break;
                            case 0x1e: result.OBD要求 = "KOBD"; break;
                            case 0x1f: result.OBD要求 = "IOBD I"; break;
                            case 0x20: result.OBD要求 = "IOBD II"; break;
                            case 0x21: result.OBD要求 = "HD EOBD-VI"; break;
                            case 0x22: result.OBD要求 = "OBD, OBD II and HD OBD"; break;
                            case 0x23: result.OBD要求 = "OBDBr - 3"; break;
                            case 0x24: result.OBD要求 = "MC EOBD-I"; break;
                            case 0x25: result.OBD要求 = "MC EOBD-II"; break;
                            case 0x26: result.OBD要求 = "MC COBD-I"; break;
                            case 0x27: result.OBD要求 = "MC TOBD-I"; break;
                            case 0x28: result.OBD要求 = "MC JOBD-I"; break;
                            case 0x29: result.OBD要求 = "CN - OBD - 6"; break;
                            case 0x2A: result.OBD要求 = "OBDBr - D"; break;
                            case 0x2B: result.OBD要求 = "OBDBr - 3"; break;
                        }
                        result.OBD通讯情况 = 1;
                        result.OBD通讯失败原因 = 0;
                        if (!getVIN(out result.VIN))
                        {

                            recievefailmsg = "读取VIN失败";
                            LogWrite.WriteError("读取VIN失败");
                        }
                        if (!checkControlUnitInfo(1, out result.控件单元名称))
                        {

                            recievefailmsg = "读取控件单元名称失败";
                            LogWrite.WriteError("读取控件单元名称失败");
                        }
                        if (!checkControlUnitInfo(2, out result.发动机CALID))
                        {

                            recievefailmsg = "读取CALID失败";
                            LogWrite.WriteError("读取CALID失败");
                        }
                        if (!checkControlUnitInfo(3, out result.发动机CVN))
                        {

                            recievefailmsg = "读取CVN失败";
                            LogWrite.WriteError("读取CVN失败");
                        }

                        result.后处理控制单元CALID = "";
                        result.后处理控制单元CVN = "";
                        result.其他控件单元CALID = "";
                        result.其他控件单元CVN = "";
                        result.OBD故障指示器 = 1;

                        int ErrorCode = 0;
                        if (!checkOBDErrorCode(out ErrorCode, out result.OBD故障代码))
                        {

                            recievefailmsg = "读取故障代码失败";
                            LogWrite.WriteError("读取故障代码失败");
                        }
                        result.OBD故障代码个数 = ErrorCode.ToString();


                        bool errorLight = false;
                        obd_diesel_readyState readyState = new obd_diesel_readyState();
                        // On failure errorLight stays false, which the code below records as lamp
                        // not lit and so clears any fault codes.
                        if (!getDieselReadyState(out errorLight, out readyState))
                        {

                            recievefailmsg = "读取就绪状态失败";
                            LogWrite.WriteError("读取就绪状态失败");
                        }
                        result.OBD故障指示器点亮 = errorLight ? 0 : 1;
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

                        if (result.OBD故障代码个数 != "0") correctFlag = false;
                        // POC is always 1 in both cases. Only SCR, DOC, DPF and the EGR field come
                        // from the ready-state reply.
                        if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                        {
                        result.SCR = readyState.NOx后处理监测 == 2 ? 0 : 1;
                        result.POC = 1;
                        result.DOC = readyState.NMHC催化转换器监测 == 2 ? 0 : 1;
                        result.DPF = readyState.PM捕集器监测 == 2 ? 0 : 1;
                        result.废气再循环 = readyState.EGR或VVT系统监测 == 2 ? 0 : 1;
                        }
                        else
                        {
                            result.SCR = 1;
                            result.POC =  1;
                            result.DOC =  1;
                            result.DPF = 1;
                            result.废气再循环 = 1;
                        }
                        // Example: if SCR and DPF both report 2, the sum is 3. The
                        // unfinished-items field becomes 0, and the test still passes because 3 is
                        // not below 3.
                        result.就绪状态未完成项目 = result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 < 5 ? 0 : 1;
                        if (result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 < 3) correctFlag = false;
                        if (!checkMilDrivenDistance(out result.MIL点亮后行驶里程))
                        {
                            recievefailmsg = "读取MIL点亮后行驶里程失败";
                            LogWrite.WriteError("读取MIL点亮后行驶里程失败");
                        }
                        if (!checkTotalDistance(out result.ODO))
                        {
                            recievefailmsg = "读取总行驶里程失败";
                            LogWrite.WriteError("读取总行驶里程失败");
                        }
                        if (!getDieselIUPR(out result.NMHC催化器监测, out result.NOx催化器监测, out result.NOx吸附器监测, out result.PM捕集器监测, out result.废气传感器监测, out result.EGR和VVT监测, out result.增压压力监测))
                        {
                            recievefailmsg = "读取IUPR状态失败";
                            LogWrite.WriteError("读取IUPR状态失败");
                        }
                        result.OBD检测结果 = correctFlag ? 1 : 0;
                        // As in the gas branch, the result is stored before isReceivedResult and
                        // isWaiting are changed.
                        diesel_result = result;
                        isReceivedResult = true;
                        isWaiting = false;
                    }

                }
                else
                {
                    // A test item other than STARTTEST_OBDTEST and STARTTEST_NEWCAROBDTEST stores no
                    // result but still ends the wait, so getTestState reports done.
                    isReceivedResult = false;
                    isWaiting = false;
                }
                
            }
            else 
            {
                // Reached when the first reply lacks the AA 55 header or has 0 at index 6.
                // isReceivedResult stays false, so the getters return this message.
                recievefailmsg = "连接ECU通讯不成功";
                VCIisConnected = false;
                isWaiting = false;
            }
            
        }

        /// <summary>
        /// Sends 33 00 00 followed by the fuel selector, then returns at once. The real outcome
        /// arrives later through waitanser and the state flags. protocol_code is always 0, and the
        /// return value is always true.
        /// </summary>
        private bool checkOBDProtocol(byte yy,out byte protocol_code)
        {
            ReadData();
            protocol_code = 0x00;
            int inttime_CheckOBDProtocol =0;
            byte[] xy = { 0x33, 0x00, 0x00, yy };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));

            Thread.Sleep(10);
            // The flags are reset before the waiter starts, so getTestState reports "not finished"
            // from this point until waitanser ends.
            isReceivedResult = false;
            isWaiting = true;
            // Any earlier waiter is aborted so that only one thread reads replies for this test.
            if (th_wait != null) th_wait.Abort();
            th_wait = new Thread(waitanser);
            th_wait.Start();


            return true;
        }

        /// <summary>
        /// Reads the fault code reply in two steps: first the 4-byte header to learn the length,
        /// then the rest of the frame. A single counter is shared by both waits, so together they
        /// get 200 polls of 10 ms.
        /// </summary>
        private bool checkOBDErrorCode(out int errorCodeCount, out string errorMsg)
        {
            errorMsg = "";
            ReadData();
            List<string> errorlist = new List<string>();
            errorCodeCount = 0;
            int inttime_checkOBDErrorCode = 0;
            byte[] xy = { 0x33, 0x01 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 6)
            {
                inttime_checkOBDErrorCode++;
                Thread.Sleep(10);
                if (inttime_checkOBDErrorCode == 200) return false;
            }
            Read_Buffer = new byte[500];
            int headSize = 0;
            while (headSize < 4) headSize += ComPort_2.Read(Read_Buffer, headSize, 4 - headSize);
            // The big-endian length from bytes 2 and 3. The whole frame is length + 3 bytes, so
            // the bytes still needed after the 4 header bytes number length + 3 - 4.
            short length = (short)(((UInt16)(Read_Buffer[2]) << 8) + (UInt16)(Read_Buffer[3]));
            while (ComPort_2.BytesToRead < length + 3 - headSize)
            {
                inttime_checkOBDErrorCode++;
                Thread.Sleep(10);
                if (inttime_checkOBDErrorCode == 200) return false;
            }
            int restSize = ComPort_2.Read(Read_Buffer, headSize, ComPort_2.BytesToRead);
            LogWrite.WriteInfo("【OBD接收】:" + byteToHexStr(Read_Buffer.ToList<byte>(), 0, headSize + restSize - 1));
            // A length of 4 leaves no data byte at index 6, so such a reply is rejected.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 && Read_Buffer[3] != 0x04)
            {
                errorCodeCount = Read_Buffer[6];
                // A count above 10 is treated as a bad reply, and the count is reset to 0.
                if (errorCodeCount > 10)
                {
                    errorCodeCount = 0;
                    return false;
                }
                else
                {
                    if (errorCodeCount > 0)
                    {
                        for (int i = 0; i < errorCodeCount; i++)
                        {
                            string errorCode = "";
                            // Each code takes two bytes starting at index 7. Code i uses bytes 7 +
                            // 2i and 8 + 2i.
                            byte errorCodeSec = Read_Buffer[7 + i * 2];
                            byte errorCodeThir = Read_Buffer[7 + i * 2 + 1];
                            // The top two bits of the first byte pick the letter, and its low six
                            // bits plus the second byte give four hex digits. Example: 01 23 gives
                            // "P0123", and C1 00 gives "U0100".
                            switch ((byte)(errorCodeSec & 0xc0))
                            {
                                case 0x00: errorCode = "P"; break;
                                case 0x40: errorCode = "C"; break;
                                case 0x80: errorCode = "B"; break;
                                case 0xc0: errorCode = "U"; break;
                            }
                            errorCode += ((byte)(errorCodeSec & 0x3f)).ToString("X2") + errorCodeThir.ToString("X2");
                            errorlist.Add(errorCode);
                        }
                        // Codes are joined with ";". A count of 0 leaves errorMsg empty and still
                        // returns true.
                        errorMsg = string.Join(";", errorlist.ToArray());
                    }
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Succeeds only for a reply whose low length byte is 0x06, which carries two data bytes at
        /// indices 6 and 7. Example: 01 2C gives 300.
        /// </summary>
        private bool checkMilDrivenDistance(out string distance)
        {
            ReadData();
            distance = "0";
            int inttime_checkMilDrivenDistance = 0;
            byte[] xy = { 0x33, 0x02 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 6)
            {
                inttime_checkMilDrivenDistance++;
                Thread.Sleep(10);
                if (inttime_checkMilDrivenDistance == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                if (Read_Buffer[3] == 0x06)
                {
                    int intdistance = Read_Buffer[6] * 256 + Read_Buffer[7];
                    distance = intdistance.ToString();
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Waits for the full 18-byte reply: header, data at indices 6 to 16 and the checksum. This
        /// wait allows 1000 polls of 10 ms, about ten seconds, where most requests here allow 200.
        /// </summary>
        private bool getGasReadyState(out bool errorLight, out obd_gas_readyState readystate)
        {
            ReadData();
            errorLight = false;
            readystate = new obd_gas_readyState();
            int inttime_getGasReadyState = 0;
            byte[] xy = { 0x33, 0x03 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 18)
            {
                inttime_getGasReadyState++;
                Thread.Sleep(10);
                if (inttime_getGasReadyState == 1000) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Only the value 0x01 counts as the lamp being on. Each following byte is copied
                // as a raw monitor state, and waitanser compares these states with 2.
                errorLight = Read_Buffer[6] == 0x01;
                readystate.失火检测 = Read_Buffer[7];
                readystate.燃油系统监测 = Read_Buffer[8];
                readystate.综合部件监测 = Read_Buffer[9];
                readystate.催化转换器监测 = Read_Buffer[10];
                readystate.加热催化转换器监测 = Read_Buffer[11];
                readystate.蒸发系统监测 = Read_Buffer[12];
                readystate.二次进气系统监测 = Read_Buffer[13];
                readystate.氧传感器监测 = Read_Buffer[14];
                readystate.氧传感器加热器监测 = Read_Buffer[15];
                readystate.EGR或VVT系统监测 = Read_Buffer[16];
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends the same request as the gas version but waits for 24 bytes, and maps the bytes to
        /// diesel monitors. Index 12 is not read.
        /// </summary>
        private bool getDieselReadyState(out bool errorLight, out obd_diesel_readyState readystate)
        {
            ReadData();
            errorLight = false;
            readystate = new obd_diesel_readyState();
            int inttime_getDieselReadyState = 0;
            byte[] xy = { 0x33, 0x03 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 24)
            {
                inttime_getDieselReadyState++;
                Thread.Sleep(10);
                if (inttime_getDieselReadyState == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                errorLight = Read_Buffer[6] == 0x01;
                readystate.失火检测 = Read_Buffer[7];
                readystate.燃油系统监测 = Read_Buffer[8];
                readystate.综合部件监测 = Read_Buffer[9];
                readystate.NMHC催化转换器监测 = Read_Buffer[10];
                readystate.NOx后处理监测 = Read_Buffer[11];
                readystate.增压压力系统监测 = Read_Buffer[13];
                readystate.废气传感器监测 = Read_Buffer[14];
                readystate.PM捕集器监测 = Read_Buffer[15];
                readystate.EGR或VVT系统监测 = Read_Buffer[16];
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The VIN is taken as exactly 17 bytes from index 6, decoded as UTF-8. The 24-byte wait
        /// covers those bytes plus header and checksum.
        /// </summary>
        private bool getVIN(out string vin)
        {
            ReadData();
            vin = "";
            int inttime_getVIN = 0;
            byte[] xy = { 0x33, 0x05 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 24)
            {
                inttime_getVIN++;
                Thread.Sleep(10);
                if (inttime_getVIN == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                vin = Encoding.UTF8.GetString(Read_Buffer, 6, 17);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The selector byte yy is sent after 33 07 and also chooses the decoding: 1 gives text cut
        /// at the first '*', 2 gives 16 bytes with zero bytes turned into spaces and trimmed, and 3
        /// gives four bytes as eight hex digits.
        /// </summary>
        private bool checkControlUnitInfo(byte yy, out string info)
        {
            ReadData();
            info = "";
            int inttime_checkControlUnitInfo = 0;
            byte[] xy = { 0x33, 0x07, yy };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 8)
            {
                inttime_checkControlUnitInfo++;
                Thread.Sleep(10);
                if (inttime_checkControlUnitInfo == 200) return false;
            }
            // Only 8 bytes are awaited, so this pause lets the rest of a longer reply arrive
            // before the single read below.
            Thread.Sleep(500);
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Data starts at index 7, and the low length byte minus 5 is the number of data
                // bytes after it. A result of 0 or less counts as failure.
                int len = Read_Buffer[3] - 5;
                if (len > 0)
                {
                    if (yy == 0x01)
                        info = Encoding.UTF8.GetString(Read_Buffer, 7, len).Split('*')[0];
                    else if (yy == 0x02)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (Read_Buffer[i + 7] == 0x00)
                                Read_Buffer[i + 7] = 0x20;
                        }
                        info = Encoding.UTF8.GetString(Read_Buffer, 7, 16);
                        info = info.Trim();
                    }
                    else if (yy == 0x03)
                    {
                        // Example: data bytes 12 34 AB CD give "1234ABCD".
                        info = Read_Buffer[7].ToString("X2") + Read_Buffer[8].ToString("X2") + Read_Buffer[9].ToString("X2") + Read_Buffer[10].ToString("X2");
                    }
                    // Returns true for any selector once len is positive, including values other
                    // than 1 to 3, which leave info empty.
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// 读取总行车里程
        /// </summary>
        /// <param name="distance">返回的读取的总行车里程数，单位：公里</param>
        /// <returns>true 读取成功，false 读取失败</returns>
        private bool checkTotalDistance(out string distance)
        {
            ReadData();
            distance = "0";
            int inttime_checkTotalDistance = 0;
            byte[] xy = { 0x33, 0x0A };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 6)
            {
                inttime_checkTotalDistance++;
                Thread.Sleep(10);
                if (inttime_checkTotalDistance == 200) return false;
            }
            // The wait above ends at 6 bytes, so this short pause lets the 11-byte frame finish
            // arriving.
            Thread.Sleep(50);
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Only a reply whose low length byte is 0x08 is accepted. It carries four
                // big-endian bytes at indices 6 to 9.
                if (Read_Buffer[3] == 0x08)
                {
                    // Example: 00 01 86 A0 gives 100000.
                    int intdistance = Read_Buffer[6] << 24 | Read_Buffer[7] << 16 | Read_Buffer[8] << 8 | Read_Buffer[9];
                    distance = intdistance.ToString();
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Requests one real-time gas sample and fills obdGasrealdata from fixed offsets 6 to 15.
        /// framehead, length, cs and frameend are fixed values, and lambda is always 0. The wait
        /// allows 400 polls of 10 ms.
        /// </summary>
        private bool getGasRealData(out obdGasrealdata data)
        {
            ReadData();
            data = new obdGasrealdata();
            int inttime_getGasRealData = 0;
            byte[] xy = { 0x33, 0x0B };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 17)
            {
                inttime_getGasRealData++;
                Thread.Sleep(10);
                if (inttime_getGasRealData >= 400) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                data.framehead = 2;
                data.length = 100;
                // Scales a byte to a percentage of 255. Example: 0xFF gives 100 and 0x80 gives
                // 50.2.
                data.jqmjdkd = Math.Round((Read_Buffer[6] * 100) / 255.0, 2);
                data.jsfhz = Math.Round((Read_Buffer[7] * 100) / 255.0, 2);
                // Maps the 16-bit value onto the range -128 to +128, and negative results are
                // clamped to 0. Example: 0x8000 gives 0 and 0xC000 gives 64.
                data.qycgqxh = Math.Round((Read_Buffer[8] * 256 + Read_Buffer[9]) * 128 / (32768.0) - 128, 2);
                if (data.qycgqxh < 0) data.qycgqxh = 0;
                data.speed = Read_Buffer[10];
                // Integer division by 4. Example: 0x0FA0 (4000) gives 1000.
                data.rotatespeed = (Read_Buffer[11] * 256 + Read_Buffer[12]) / 4;
                data.jqyl = Read_Buffer[13];
                data.jql = Math.Round((Read_Buffer[14] * 256 + Read_Buffer[15]) / 100.0, 2);
                data.lambda = 0;
                data.cs = 0;
                data.frameend = 3;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Requests one real-time diesel sample and fills obdDesrealdata from offsets 6 to 30. The
        /// 32-byte wait covers the header, that data and the checksum.
        /// </summary>
        private bool getDieselRealData(out obdDesrealdata data)
        {
            ReadData();
            data = new obdDesrealdata();
            int inttime_getDieselRealData = 0;
            byte[] xy = { 0x33, 0x0B };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 32)
            {
                inttime_getDieselRealData++;
                Thread.Sleep(10);
                if (inttime_getDieselRealData >= 400) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                data.framehead = 1;
                data.length = 140;
                data.ymkd = Math.Round((Read_Buffer[6] * 100) / 255.0, 2);
                data.speed = Read_Buffer[7];
                // tq is the raw 16-bit value and is used only to derive power below. It is not
                // stored.
                double tq = Read_Buffer[8] * 256 + Read_Buffer[9];
                data.rotatespeed = (Read_Buffer[10] * 256 + Read_Buffer[11]) / 4;
                // Power is torque times rotation speed divided by 9550, rounded to two places.
                // Example: tq 200 at 1000 gives 20.94.
                data.power = Math.Round((tq * data.rotatespeed) / 9550.0, 2);
                data.jql = Math.Round((Read_Buffer[12] * 256 + Read_Buffer[13]) / 100.0, 2);
                data.zyyl = Math.Round((Read_Buffer[14] * 256 + Read_Buffer[15]) / 32.0, 2);
                data.nond = Read_Buffer[16] * 256 + Read_Buffer[17];
                data.nspsl = Math.Round((Read_Buffer[18] * 256 + Read_Buffer[19]) / 200.0, 2);
                // A 16-bit value offset by 40. Example: raw 100 gives 60.
                data.wd = Read_Buffer[20] * 256 + Read_Buffer[21] - 40;
                // The difference of two 16-bit values divided by 100, clamped at 0. Example: 1500
                // and 1200 give 3.
                data.klbjqyc = Math.Round(((Read_Buffer[22] * 256 + Read_Buffer[23]) - (Read_Buffer[24] * 256 + Read_Buffer[25])) / 100.0, 2);
                if (data.klbjqyc < 0) data.klbjqyc = 0;
                data.EGRkd = Math.Round((Read_Buffer[26] * 100) / 255.0, 2);
                // The raw 16-bit value is multiplied by 10000 and stored as is.
                data.rypsyl = (Read_Buffer[27] * 256 + Read_Buffer[28]) * 10000;
                data.hyl = Math.Round((Read_Buffer[29] * 256 + Read_Buffer[30]) / 20.0, 2);
                data.cs = 0;
                data.frameend = 3;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Each output is first set to zeros so that it has a value on failure. The reply holds one
        /// shared 16-bit value at index 6, then two 16-bit counters per monitor for nine monitors
        /// from index 8 to 43. Together with the checksum that makes the 45 bytes awaited.
        /// </summary>
        private bool getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2, out IUPR_Data EVAP, out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2, out IUPR_Data 二次空气喷射系统)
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
            ReadData();
            int inttime_getGasIUPR = 0;
            byte[] xy = { 0x33, 0x09 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 45)
            {
                inttime_getGasIUPR++;
                Thread.Sleep(10);
                if (inttime_getGasIUPR == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // This shared value goes into every getIUPRRate call below, together with each
                // monitor's second counter.
                int insufficient = Read_Buffer[6] * 256 + Read_Buffer[7];
                int finishtimes = Read_Buffer[8] * 256 + Read_Buffer[9];
                催化器组1.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[10] * 256 + Read_Buffer[11];
                催化器组1.FinishTimesInCondition = finishtimes.ToString();
                // The counter is turned into a string and parsed back to a double for the rate
                // call.
                催化器组1.IUPRRate = getIUPRRate(Double.Parse(催化器组1.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[12] * 256 + Read_Buffer[13];
                催化器组2.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[14] * 256 + Read_Buffer[15];
                催化器组2.FinishTimesInCondition = finishtimes.ToString();
                催化器组2.IUPRRate = getIUPRRate(Double.Parse(催化器组2.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[16] * 256 + Read_Buffer[17];
                氧传感器组1.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[18] * 256 + Read_Buffer[19];
                氧传感器组1.FinishTimesInCondition = finishtimes.ToString();
                氧传感器组1.IUPRRate = getIUPRRate(Double.Parse(氧传感器组1.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[20] * 256 + Read_Buffer[21];
                氧传感器组2.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[22] * 256 + Read_Buffer[23];
                氧传感器组2.FinishTimesInCondition = finishtimes.ToString();
                氧传感器组2.IUPRRate = getIUPRRate(Double.Parse(氧传感器组2.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[24] * 256 + Read_Buffer[25];
                EVAP.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[26] * 256 + Read_Buffer[27];
                EVAP.FinishTimesInCondition = finishtimes.ToString();
                EVAP.IUPRRate = getIUPRRate(Double.Parse(EVAP.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[28] * 256 + Read_Buffer[29];
                EGR和VVT.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[30] * 256 + Read_Buffer[31];
                EGR和VVT.FinishTimesInCondition = finishtimes.ToString();
                EGR和VVT.IUPRRate = getIUPRRate(Double.Parse(EGR和VVT.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[32] * 256 + Read_Buffer[33];
                GPF组1.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[34] * 256 + Read_Buffer[35];
                GPF组1.FinishTimesInCondition = finishtimes.ToString();
                GPF组1.IUPRRate = getIUPRRate(Double.Parse(GPF组1.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[36] * 256 + Read_Buffer[37];
                GPF组2.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[38] * 256 + Read_Buffer[39];
                GPF组2.FinishTimesInCondition = finishtimes.ToString();
                GPF组2.IUPRRate = getIUPRRate(Double.Parse(GPF组2.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[40] * 256 + Read_Buffer[41];
                二次空气喷射系统.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[42] * 256 + Read_Buffer[43];
                二次空气喷射系统.FinishTimesInCondition = finishtimes.ToString();
                二次空气喷射系统.IUPRRate = getIUPRRate(Double.Parse(二次空气喷射系统.FinishTimesInCondition), insufficient);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same layout as the gas version, but with seven monitors from index 8 to 35, so a full
        /// reply is 37 bytes. The outputs start from the parameterless IUPR_Data constructor rather
        /// than zeros.
        /// </summary>
        private bool getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测, out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测)
        {
            NMHC催化器监测 = new IUPR_Data();
            NOx催化器监测 = new IUPR_Data();
            NOx吸附器监测 = new IUPR_Data();
            PM捕集器监测 = new IUPR_Data();
            废气传感器监测 = new IUPR_Data();
            EGR和VVT监测 = new IUPR_Data();
            增压压力监测 = new IUPR_Data();
            ReadData();
            int inttime_getDieselIUPR = 0;
            byte[] xy = { 0x33, 0x09 };

            LogWrite.WriteInfo("【OBD发送：】" + SendData(xy));
            Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 37)
            {
                inttime_getDieselIUPR++;
                Thread.Sleep(10);
                if (inttime_getDieselIUPR == 200) return false;
            }
            ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                int insufficient = Read_Buffer[6] * 256 + Read_Buffer[7];
                int finishtimes = Read_Buffer[8] * 256 + Read_Buffer[9];
                NMHC催化器监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[10] * 256 + Read_Buffer[11];
                NMHC催化器监测.FinishTimesInCondition = finishtimes.ToString();
                NMHC催化器监测.IUPRRate = getIUPRRate(Double.Parse(NMHC催化器监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[12] * 256 + Read_Buffer[13];
                NOx催化器监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[14] * 256 + Read_Buffer[15];
                NOx催化器监测.FinishTimesInCondition = finishtimes.ToString();
                NOx催化器监测.IUPRRate = getIUPRRate(Double.Parse(NOx催化器监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[16] * 256 + Read_Buffer[17];
                NOx吸附器监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[18] * 256 + Read_Buffer[19];
                NOx吸附器监测.FinishTimesInCondition = finishtimes.ToString();
                NOx吸附器监测.IUPRRate = getIUPRRate(Double.Parse(NOx吸附器监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[20] * 256 + Read_Buffer[21];
                PM捕集器监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[22] * 256 + Read_Buffer[23];
                PM捕集器监测.FinishTimesInCondition = finishtimes.ToString();
                PM捕集器监测.IUPRRate = getIUPRRate(Double.Parse(PM捕集器监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[24] * 256 + Read_Buffer[25];
                废气传感器监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[26] * 256 + Read_Buffer[27];
                废气传感器监测.FinishTimesInCondition = finishtimes.ToString();
                废气传感器监测.IUPRRate = getIUPRRate(Double.Parse(废气传感器监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[28] * 256 + Read_Buffer[29];
                EGR和VVT监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[30] * 256 + Read_Buffer[31];
                EGR和VVT监测.FinishTimesInCondition = finishtimes.ToString();
                EGR和VVT监测.IUPRRate = getIUPRRate(Double.Parse(EGR和VVT监测.FinishTimesInCondition), insufficient);

                finishtimes = Read_Buffer[32] * 256 + Read_Buffer[33];
                增压压力监测.FinishTimes = finishtimes.ToString();
                finishtimes = Read_Buffer[34] * 256 + Read_Buffer[35];
                增压压力监测.FinishTimesInCondition = finishtimes.ToString();
                增压压力监测.IUPRRate = getIUPRRate(Double.Parse(增压压力监测.FinishTimesInCondition), insufficient);

                return true;
            }
            else
                return false;
        }

        #region 重写接口
        /// <summary>
        /// Runs the endless real-time loop. startGetGasData and startGetDieselData replace it, and
        /// endGetData and startTest abort it.
        /// </summary>
        private Thread m_tSend = null;
      

        /// <summary>
        /// Each pass turns the data LED on, requests a sample, forwards it if the read succeeded,
        /// and turns the LED off. That makes roughly one pass every 500 ms plus the request time.
        /// The loop exits only when the thread is aborted.
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {
            while (true)
            {                
                    if (myLED_OBD_data != null)
                        myLED_OBD_data.Invoke(new Action(() =>
                        {
                            myLED_OBD_data.IsLightLed = true;
                        }));

                    obdGasrealdata xx = new obdGasrealdata();
                    if (getGasRealData(out xx))  // 获取数据
                    {
                        Thread th = new Thread(SendMessage);
                        // Each sample is converted to bytes and handed to SendMessage on its own
                        // new thread, so a slow send does not hold up polling.
                        th.Start(Struct_Transform.StructToBytes(xx));  // 发送数据
                        // index was reset to 1 by startTest and increases by one per successful
                        // sample.
                        OnUploadGasRT((index++).ToString(), vin, xx);  // 调用委托方法
                    }
                    Thread.Sleep(200);
              
                    if (myLED_OBD_data != null)
                        myLED_OBD_data.Invoke(new Action(() =>
                        {
                            myLED_OBD_data.IsLightLed = false;
                        }));
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Diesel counterpart of the gas loop, with the same timing and LED handling, using
        /// getDieselRealData and OnUploadDiesRT.
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            while (true)
            {
                    if (myLED_OBD_data != null)
                        myLED_OBD_data.Invoke(new Action(() =>
                        {
                            myLED_OBD_data.IsLightLed = true;
                        }));

                    obdDesrealdata xx = new obdDesrealdata();
                    if (getDieselRealData(out xx))  // 获取数据
                    {
                        Thread th = new Thread(SendMessage);
                        th.Start(Struct_Transform.StructToBytes(xx));  // 发送数据
                        OnUploadDiesRT((index++).ToString(), vin, xx);  // 调用委托方法
                    }
                    Thread.Sleep(200);
           
                    if (myLED_OBD_data != null)
                        myLED_OBD_data.Invoke(new Action(() =>
                        {
                            myLED_OBD_data.IsLightLed = false;
                        }));
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Opens the port from PortName and LinkString. Any failure text from initCom is passed out
        /// unchanged through msg.
        /// </summary>
        public override bool startService(out string msg)
        {
            LogWrite.WriteInfo("接口[开启服务]");
            if (initCom(out msg))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When the port was never opened, ComPort_2 is null and Close throws. The outer catch then
        /// returns false with the exception text.
        /// </summary>
        public override bool stopService(out string msg)
        {
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                try
                {
                    ComPort_2.Close();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
                return true;
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                return false;
            }
        }

        /// <summary>
        /// Stops any real-time loop, checks that the device answers, then sends the protocol
        /// command and returns immediately. Completion must be polled with getTestState, and the
        /// outcome read with the getter matching rllx. The hp, hpzl, ppxh and DPF arguments are not
        /// used here.
        /// </summary>
        public override bool startTest(ENUM_STARTTEST_ITEM item,string hp,string hpzl,string vin,string ppxh,string rllx, out string msg, string DPF = "")
        {
            this.vin = vin;
            index = 1;
            itemNow = item;
            msg = "";
            try
            {
                if (m_tSend != null)
                {
                    // Aborting here keeps the real-time loop from reading the port while the test
                    // replies are parsed. Any exception from the abort is ignored.
                    m_tSend.Abort();
                }
            }
            catch
            {

            }
            LogWrite.WriteInfo("接口[开始检测]");

            if (!checkVCIState())
            {
                msg = "设备未就绪,稍后再试";
                return false;
            }
            else
            {
                byte result;
                // The string 柴油 selects selector 0x02 and the diesel branch of waitanser. Any
                // other value selects 0x01 and the gas branch.
                byte yy=(byte)(rllx=="柴油"?0x02:0x01);
                if(rllx=="柴油")rllx_intest = 1;
                else rllx_intest=0; 
                this.vin = vin;
                return checkOBDProtocol( yy, out result);
            }

        }

        public override bool endTest(out string msg)
        {
            msg = "";
            // Cleared before the abort, so getTestState reports finished even when no result was
            // stored.
            isWaiting = false;
            try
            {
                if (th_wait != null) th_wait.Abort();
                return true;
            }
            catch(Exception ee)
            {
                msg = ee.Message;                
                LogWrite.WriteError("结束等待时发生异常：" + ee.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces any running real-time loop with the gas loop. The thread is started here and
        /// runs until endGetData or a later start aborts it.
        /// </summary>
        public override bool startGetGasData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            try
            {
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
                m_tSend = new Thread(m_tSend_Gas_Elapsed);
                m_tSend.Start();

            }
            catch (Exception ee)
            {
                msg = ee.Message;
                return false;
            }         
            return true;     
        }
        /// <summary>
        /// Same as startGetGasData but starts the diesel loop.
        /// </summary>
        public override bool startGetDieselData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取柴油数据]");
            msg = "";
            try
            {
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
                m_tSend = new Thread(m_tSend_Diesel_Elapsed);
                m_tSend.Start();
                             
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                return false;
            }
         
            return true;
        }

        /// <summary>
        /// Returns true even when no loop was ever started.
        /// </summary>
        public override bool endGetData(out string msg)
        {
            LogWrite.WriteInfo("接口[停止获取实时数据]");
            msg = "";
            try
            {
                if (m_tSend != null) m_tSend.Abort();
                return true;
            }
            catch (Exception ee)
            {
                msg = ee.Message;
                return false;
            }
        }

        /// <summary>
        /// True once waitanser has ended, endTest was called, or the test was finished in some
        /// other way. A true value alone does not mean a result is available.
        /// </summary>
        public override bool getTestState()
        {

            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            {
                if (isWaiting) return false;
                else return true;
            }
        }
        /// <summary>
        /// Reflects the last reply seen by waitanser and is false until a test has received its
        /// first reply.
        /// </summary>
        public override bool getVCIState()
        {
            if (VCIisConnected) return true;
            else return false;
        }

        /// <summary>
        /// Only isReceivedResult is checked, not which fuel branch ran. The caller must use the
        /// getter matching the fuel passed to startTest.
        /// </summary>
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取汽油检测结果]");
            result = new obd_gas_result();
            msg = "";
            {
                 if (isReceivedResult)

                {
                    // Returns the stored object itself, so a later test run replaces what this
                    // getter returns next time.
                    result = gas_result;
                    return true;
                }
                else
                {
                    msg = recievefailmsg;
                    return false;
                }
            }
        }

        /// <summary>
        /// As with the gas getter, success depends only on isReceivedResult. After a gas run this
        /// returns whatever diesel_result holds from an earlier run.
        /// </summary>
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取柴油检测结果]");
            result = new obd_diesel_result();
            msg = "";
            {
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
        }

        #endregion

    }
}
