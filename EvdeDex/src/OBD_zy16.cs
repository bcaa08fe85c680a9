/*
 * Drives an OBD diagnostic interface over a serial port. It wraps each request in a frame with an
 * AA 55 header, a length and a checksum, then polls the port until enough reply bytes arrive and
 * picks values out of the reply. startTest checks the device and sends the protocol request. A
 * background thread then gathers VIN, ECU data, fault codes, readiness, IUPR and mileage into a
 * gas or diesel result, which the result getters return once isWaiting and isReceivedResult are
 * set. Separate loop threads poll live data for each fuel type and pass every sample on to
 * SendMessage and the upload hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Data;

namespace EvdeDex
{
    /// <summary>
    /// 浙江正远16（串口连接）
    /// </summary>
    public class OBD_zy16 : OBD_parent
    {
        #region 字段
        /// <summary>
        /// The open serial port every request and read goes through; initCom creates and opens it.
        /// </summary>
        public SerialPort ComPort_2;
        /// <summary>
        /// Last complete frame written by SendData, header and checksum included.
        /// </summary>
        public byte[] Send_Buffer;
        /// <summary>
        /// Reply bytes from the last ReadData call. Every call replaces it with a new 500-byte
        /// array, so offsets the parsers read always count from the start of the bytes that were
        /// waiting at that moment.
        /// </summary>
        public byte[] Read_Buffer;
        /// <summary>
        /// Serial port name passed as the first constructor argument.
        /// </summary>
        public string PortName;
        /// <summary>
        /// Serial settings as comma-separated text in the order baud, parity letter, data bits,
        /// stop bits, for example "9600,N,8,1"; initCom splits it.
        /// </summary>
        public string LinkString;
        /// <summary>
        /// Gas result filled in by waitanser and handed out by getGasTestResult.
        /// </summary>
        private obd_gas_result gas_result;
        /// <summary>
        /// Diesel result filled in by waitanser and handed out by getDieselTestResult.
        /// </summary>
        private obd_diesel_result diesel_result;
        public string All_Content = "";
        public List<byte> All_Content_byte = new List<byte>();
        /// <summary>
        /// Set only by a successful initCom. SendData writes nothing and returns an empty string
        /// while it is false.
        /// </summary>
        private bool isInitSuucess = false;
        /// <summary>
        /// Thread running waitanser for the current test. checkOBDProtocol and endTest abort it.
        /// </summary>
        private System.Threading.Thread th_wait = null;
        /// <summary>
        /// True while a test result is still being collected. It starts out true, so getTestState
        /// reports false until some waitanser run or endTest clears it.
        /// </summary>
        private bool isWaiting = true;
        /// <summary>
        /// Shared by the gas and diesel paths. It marks that waitanser stored a result object, so
        /// the caller must use the getter that matches the fuel passed to startTest.
        /// </summary>
        private bool isReceivedResult = false;
        /// <summary>
        /// Message from the most recent failed step. The getters return it only when no result was
        /// stored.
        /// </summary>
        private string recievefailmsg = "";
        /// <summary>
        /// Thread running one of the live-data loops. Starting a new loop, endGetData and startTest
        /// abort it.
        /// </summary>
        private System.Threading.Thread m_tSend = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">串口名称</param>
        /// <param name="port">串口参数</param>
        public OBD_zy16(string ip, string port)
        {
            // The first argument is the port name and the second is the settings text that initCom
            // parses.
            this.PortName = ip;
            this.LinkString = port;
            this.initServer();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OBD_zy16()
        {
            // PortName and LinkString stay null here. initCom then fails with the exception
            // message unless both are set before startService runs.
            this.initServer();
        }
        #endregion

        #region 初始化服务
        /// <summary>
        /// 初始化OBD服务端口
        /// </summary>
        /// <param name="msg">异常信息</param>
        /// <returns>返回初始化是否成功</returns>
        public bool initCom(out string msg)
        {
            // Builds a fresh port from PortName and LinkString and opens it. Any parse or open
            // exception ends up in msg, with false returned.
            msg = "";
            try
            {
                // A new SerialPort is created on every call, so calling startService again
                // replaces the earlier port object.
                ComPort_2 = new SerialPort();
                if (ComPort_2.IsOpen) ComPort_2.Close();
                ComPort_2.PortName = this.PortName;
                // Field 0 of LinkString is the baud rate. A non-numeric or missing field throws,
                // and the catch turns that into a false result.
                ComPort_2.BaudRate = int.Parse(this.LinkString.Split(',').GetValue(0).ToString());
                
                // Field 1 is a parity letter, matched case-insensitively. For example "e" gives
                // Even, and any letter not listed falls back to None.
                switch (this.LinkString.Split(',').GetValue(1).ToString().ToUpper())
                {
                    case "N":
                        ComPort_2.Parity = System.IO.Ports.Parity.None;
                        break;
                    case "O":
                        ComPort_2.Parity = System.IO.Ports.Parity.Odd;
                        break;
                    case "E":
                        ComPort_2.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case "M":
                        ComPort_2.Parity = System.IO.Ports.Parity.Mark;
                        break;
                    case "S":
                        ComPort_2.Parity = System.IO.Ports.Parity.Space;
                        break;
                    default:
                        ComPort_2.Parity = System.IO.Ports.Parity.None;
                        break;
                }
                // Field 2 gives the data bits as an integer.
                ComPort_2.DataBits = int.Parse(this.LinkString.Split(',').GetValue(2).ToString());

                // Field 3 is the stop bits. Only "2" selects Two; "1" and anything else select
                // One.
                switch (this.LinkString.Split(',').GetValue(3).ToString())
                {
                    case "1":
                        ComPort_2.StopBits = System.IO.Ports.StopBits.One;
                        break;
                    case "2":
                        ComPort_2.StopBits = System.IO.Ports.StopBits.Two;
                        break;
                    default:
                        ComPort_2.StopBits = System.IO.Ports.StopBits.One;
                        break;
                }
                // Opening can throw, for example when the port is missing or busy. The catch below
                // then records the message.
                ComPort_2.Open();
                if(ComPort_2.IsOpen)
                {
                    // Lights the connection indicator through its Invoke. The null check is
                    // repeated inside the delegate because it runs later, on the control's thread.
                    if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() => { if (myLED_OBD_connected != null) myLED_OBD_connected.IsLightLed = true; }));
                    isInitSuucess = true;
                }
                else
                {
                    msg = "打开OBD串口失败";
                    isInitSuucess = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure clears the flag, so SendData stays disabled until initCom succeeds.
                isInitSuucess = false;
                msg = ex.Message;
            }
            // Returns the same value it stores in isInitSuucess.
            return isInitSuucess;
        }
        #endregion

        #region 发送数据
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="Content">数据体</param>
        public string SendData(byte[] Content)
        {
            //进行初始化校验
            if (isInitSuucess)
            {
                // Returns the sent frame as hex text for logging, or an empty string when the port
                // is not initialised or the write throws.
                try
                {
                    //创建数据
                    List<byte> ContentBuffer = new List<byte>();
                    // Every frame starts with the two header bytes AA 55, which the reply checks
                    // below also look for.
                    ContentBuffer.Add(0xAA);
                    ContentBuffer.Add(0x55);
                    // The length counts the payload plus 2 and is stored high byte first. For
                    // payload A1 01 the length is 4, giving 00 04.
                    int length = Content.Length + 2;
                    ContentBuffer.Add((byte)(length >> 8));
                    ContentBuffer.Add((byte)(length));
                    ContentBuffer.AddRange(Content);

                    // The checksum is the byte sum, mod 256, of everything after the header:
                    // length bytes and payload. For A1 01 it is 00+04+A1+01 = A6, so the frame is
                    // AA 55 00 04 A1 01 A6.
                    byte checkSum = 0x00;
                    for (int i = 2; i < ContentBuffer.Count; i++)
                        checkSum += ContentBuffer[i];

                    // The checksum byte ends the frame. A whole frame is therefore 4 header and
                    // length bytes, the payload and 1 checksum byte, which is length + 3 bytes.
                    ContentBuffer.Add(checkSum);

                    Send_Buffer = ContentBuffer.ToArray();
                    // Writes the whole frame in one call. A write exception is swallowed, and the
                    // caller only sees an empty string.
                    ComPort_2.Write(Send_Buffer, 0, Send_Buffer.Length);
                    // The hex text is built from Send_Buffer, which holds this frame until the
                    // next send.
                    return byteToHexStr(Send_Buffer);
                }
                catch (Exception ex)
                {
                    // Failures give the same empty string as the uninitialised case, so callers
                    // cannot tell the two apart.
                    return "";
                }
            }
            else
            {
                // Nothing is written when initCom has not succeeded.
                return "";
            }

        }

        /// <summary>byte 转HEX字符串
        ///
        /// </summary>
        /// <param name="bytes">字节</param>
        /// <returns>返回HEX字符串</returns>
        public string byteToHexStr(byte[] bytes)
        {
            // Each byte becomes a space and two upper-case hex digits, so {0xAA, 0x55} gives " AA
            // 55", with a leading space. Null gives an empty string.
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Appending to a string in a loop rebuilds it each time. This is only used for
                    // short frames written to the log.
                    returnStr += " " + bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>实时获取数据
        ///
        /// </summary>
        public void ReadData()
        {
            try
            {
                // Every request method calls this once before sending, to drain whatever is
                // pending, and once after polling, to take the reply.
                Read_Buffer = new byte[500];
                // Reads exactly the bytes reported as waiting. When nothing is waiting, the count
                // is 0 and the buffer stays all zero, which then fails the AA 55 checks in the
                // callers.
                int Revbytes = ComPort_2.Read(Read_Buffer, 0, ComPort_2.BytesToRead);
                if (Revbytes > 0)
                {
                    // Logs only the bytes actually received; end is inclusive, hence Revbytes - 1.
                    LogWrite.WriteInfo("【OBD接收】:" + byteToHexStr(Read_Buffer.ToList(), 0, Revbytes - 1));
                }
            }
            catch
            {
            }
        }

        /// <summary>byte 转HEX字符串
        /// </summary>
        /// <param name="listbyte">字节集</param>
        /// <param name="start">起始位</param>
        /// <param name="end">结束位</param>
        /// <returns>返回HEX字符串</returns>
        public string byteToHexStr(List<byte> listbyte, int start, int end)
        {
            // Both start and end are inclusive, so (list, 0, 2) yields three bytes. Null gives an
            // empty string.
            string returnStr = "";
            if (listbyte != null)
            {
                // There is no range check; the caller must keep end below the list length.
                for (int i = start; i <= end; i++)
                {
                    returnStr += " " + listbyte[i].ToString("X2");
                }
            }
            return returnStr;
        }
        #endregion

        #region 查询OBD协议
        /// <summary>
        /// 检查VCI状态
        /// </summary>
        /// <returns></returns>
        private bool checkVCIState()
        {
            // Drains stale input so the 8-byte wait below counts only the reply to this request.
            this.ReadData(); //清空上一次校验的数据
            int num = 0;
            // Device status request. A ready device answers with 2 at reply offset 6.
            byte[] checksend = { 0xA1, 0x01 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));

            // Polls every 10 ms for at least 8 bytes. After 200 polls, about 2 seconds plus the
            // time spent checking, it gives up and reports the device as not ready.
            while (ComPort_2.BytesToRead < 8)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }
            this.ReadData();

            // Checks only the header and the status byte. The checksum and length of the reply are
            // not examined.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 && Read_Buffer[6] == 2)
            {
                return true;
            }
            else
                return false;
        }

        //线程处理返回
        private void waitanser()
        {
            // Runs on th_wait after the protocol request. There is no poll limit here, so it waits
            // until 8 bytes arrive or endTest aborts the thread.
            while (ComPort_2.BytesToRead < 8)
            {
                System.Threading.Thread.Sleep(200);
            }
            // Offset 6 of the reply carries the OBD requirement code, and 0 means the ECU could
            // not be reached.
            this.ReadData();
            // Any non-zero code counts as connected. What happens next depends on itemNow, and
            // only the two OBD test items produce a result.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 && Read_Buffer[6] != 0x00)
            {
                this.VCIisConnected = true;
                // For any other test item the else branch below clears isReceivedResult and
                // isWaiting, so no result is stored.
                if (this.itemNow == ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST || this.itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                {
                    // rllx_intest is 0 unless startTest was given "柴油", in which case the diesel
                    // branch below runs instead.
                    if (rllx_intest == 0)
                    {
                        #region 签发结果

                        // Starts as a pass. The fault-code and readiness checks below can only
                        // turn it into a fail.
                        bool Is_OBD检测结果 = true;

                        obd_gas_result result = new obd_gas_result();

                        // Maps the requirement code to text, for example 0x29 to "CN - OBD - 6". A
                        // code above 0x2B matches no case and leaves OBD要求 at the result's
                        // default.
                        switch (Read_Buffer[6])
                        {
                            case 0x01:
                                result.OBD要求 = "OBD II";
                                break;
                            case 0x02:
                                result.OBD要求 = "OBD";
                                break;
                            case 0x03:
                                result.OBD要求 = "OBD and OBD II";
                                break;
                            case 0x04:
                                result.OBD要求 = "OBD I";
                                break;
                            case 0x05:
                                result.OBD要求 = "NO OBD";
                                break;
                            case 0x06:
                                result.OBD要求 = "EOBD";
                                break;
                            case 0x07:
                                result.OBD要求 = "EOBD and OBD II";
                                break;
                            case 0x08:
                                result.OBD要求 = "EOBD and OBD";
                                break;
                            case 0x09:
                                result.OBD要求 = "EOBD,OBD and OBD II";
                                break;
                            case 0x0a:
                                result.OBD要求 = "JOBD";
                                break;
                            case 0x0b:
                                result.OBD要求 = "JOBD and OBD II";
                                break;
                            case 0x0c:
                                result.OBD要求 = "JOBD and EOBD";
                                break;
                            case 0x0d:
                                result.OBD要求 = "JOBD,EOBD and OBD II";
                                break;
                            case 0x0e:
                                result.OBD要求 = "EURO IV B1";
                                break;
                            case 0x0f:
                                result.OBD要求 = "EURO V B2";
                                break;
                            case 0x10:
                                result.OBD要求 = "EURO C";
                                break;
                            case 0x11:
                                result.OBD要求 = "EMD";
                                break;
                            case 0x12:
                                result.OBD要求 = "EMD +";
                                break;
                            case 0x13:
                                result.OBD要求 = "HD OBD-C";
                                break;
                            case 0x14:
                                result.OBD要求 = "HD OBD";
                                break;
                            case 0x15:
                                result.OBD要求 = "WWH –OBD";
                                break;
                            case 0x16:
                                result.OBD要求 = "SAE / ISO Reserved";
                                break;
                            case 0x17:
                                result.OBD要求 = "HD EOBD-I";
                                break;
                            case 0x18:
                                result.OBD要求 = "HD EOBD-I N";
                                break;
                            case 0x19:
                                result.OBD要求 = "HD EOBD-II";
                                break;
                            case 0x1A:
                                result.OBD要求 = "HD EOBD-II N";
                                break;
                            case 0x1B:
                                result.OBD要求 = "SAE / ISO Reserved";
                                break;
                            case 0x1C:
                                result.OBD要求 = "OBDBR - 1";
                                break;
                            case 0x1D:
                                result.OBD要求 = "OBDBR - 2";
                                break;
                            case 0x1E:
                                result.OBD要求 = "KOBD";
                                break;
                            case 0x1F:
                                result.OBD要求 = "IOBD I";
                                break;
                            case 0x20:
                                result.OBD要求 = "IOBD II";
                                break;
                            case 0x21:
                                result.OBD要求 = "HD EOBD-VI";
                                break;
                            case 0x22:
                                result.OBD要求 = "OBD, OBD II and HD OBD";
                                break;
                            case 0x23:
                                result.OBD要求 = "OBDBr - 3";
                                break;
                            case 0x24:
                                result.OBD要求 = "MC EOBD-I";
                                break;
                            case 0x25:
                                result.OBD要求 = "MC EOBD-II";
                                break;
                            case 0x26:
                                result.OBD要求 = "MC COBD-I";
                                break;
                            case 0x27:
                                result.OBD要求 = "MC TOBD-I";
                                break;
                            case 0x28:
                                result.OBD要求 = "MC JOBD-I";
                                break;
                            case 0x29:
                                result.OBD要求 = "CN - OBD - 6";
                                break;
                            case 0x2A:
                                result.OBD要求 = "OBDBr - D";
                                break;
                            case 0x2B:
                                result.OBD要求 = "OBDBr - 3";
                                break;
                        }
                        // Connection has succeeded once this point is reached, so the
                        // communication flags are set before any further reads.
                        result.OBD通讯情况 = 1;
                        result.OBD通讯失败原因 = 0;
                        //VIN
                        if (!this.getVIN(out result.VIN))
                        {
                            // Each failed read below only records its message and logs it; the
                            // sequence carries on. recievefailmsg keeps the last failure, while
                            // the result is still stored and marked received at the end.
                            this.recievefailmsg = "读取VIN失败";
                            LogWrite.WriteError("读取VIN失败");
                        }
                        //控制单元名称（ECU ID）
                        if (!this.checkControlUnitInfo(0x01, out result.控件单元名称))
                        {
                            this.recievefailmsg = "读取控件单元名称失败";
                            LogWrite.WriteError("读取控件单元名称失败");
                        }
                        //发动机CALID
                        if (!this.checkControlUnitInfo(0x02, out result.发动机CALID))
                        {
                            this.recievefailmsg = "读取CALID失败";
                            LogWrite.WriteError("读取CALID失败");
                        }
                        //发动机CVN
                        if (!this.checkControlUnitInfo(0x03, out result.发动机CVN))
                        {
                            this.recievefailmsg = "读取CVN失败";
                            LogWrite.WriteError("读取CVN失败");
                        }
                        // The aftertreatment and other-unit identifiers are not read from the
                        // device and stay empty.
                        result.后处理控制单元CALID = "";
                        result.后处理控制单元CVN = "";
                        result.其他控件单元CALID = "";
                        result.其他控件单元CVN = "";
                        //OBD故障指示器
                        result.OBD故障指示器 = 1;
                        //OBD故障代码
                        int errorCodeCount = 0;
                        // Gets the count and the ";"-joined code list in one request. On failure
                        // the count stays 0 and the list stays empty.
                        if (!this.checkOBDErrorCode(out errorCodeCount, out result.OBD故障代码))
                        {
                            this.recievefailmsg = "读取故障代码失败";
                            LogWrite.WriteError("读取故障代码失败");
                        }
                        // Stored as text because the checks below compare it with "0".
                        result.OBD故障代码个数 = errorCodeCount.ToString();

                        // Waits 2 seconds before the readiness request. The diesel branch has no
                        // such pause.
                        System.Threading.Thread.Sleep(2000);
                        //就绪状态
                        bool errorMIL = false;
                        obd_gas_readyState gas_readystate = new obd_gas_readyState();
                        // Also returns the MIL lamp flag used in the indicator logic below. On
                        // failure errorMIL stays false and every monitor field keeps its default.
                        if (!this.getGasReadyState(out errorMIL, out gas_readystate))
                        {
                            this.recievefailmsg = "读取就绪状态失败";
                            LogWrite.WriteError("读取就绪状态失败");
                        }

                        //IUPR
                        if (!this.getGasIUPR(out result.催化器组1, out result.催化器组2,
                             out result.氧传感器组1, out result.氧传感器组2,
                             out result.EVAP, out result.EGR和VVT,
                             out result.GPF组1, out result.GPF组2,
                             out result.二次空气喷射系统))
                        {
                            this.recievefailmsg = "读取IUPR状态失败";
                            LogWrite.WriteError("读取IUPR状态失败");
                        }


                        //OBD故障指示器点亮
                        result.OBD故障指示器点亮 = errorMIL ? 0 : 1;
                        // In this result, 1 means the lamp is off and 0 means it is on. With the
                        // lamp off, any codes read are dropped and the count reset to "0". A lit
                        // lamp with no codes is treated as off.
                        if (result.OBD故障指示器点亮 == 1)
                        {
                            result.OBD故障代码 = "";
                            result.OBD故障代码个数 = "0";
                        }
                        else if (result.OBD故障代码 == "")
                        {
                            // A lit lamp without codes is changed to off, so the count stays as
                            // read and is not used to fail the test.
                            result.OBD故障指示器点亮 = 1;
                        }
                        // Only codes kept while the lamp is lit fail the test, because the
                        // lamp-off path has already reset the count to "0".
                        if (result.OBD故障代码个数 != "0")
                            Is_OBD检测结果 = false;

                        //催化器组
                        //废气传感器组
                        //废气再循环
                        if (this.itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST) //全国通用型不测试“就绪状态”
                        {
                            //判断逻辑：未完成为“0”，完成为“1”
                            result.催化器 = gas_readystate.催化转换器监测 == 2 ? 0 : 1;
                            // Same rule as the line above: a monitor value of 2 means incomplete
                            // and gives 0. Every other value, including unsupported ones, gives 1.
                            result.氧传感器 = gas_readystate.氧传感器监测 == 2 ? 0 : 1;
                            result.氧传感器加热器 = gas_readystate.氧传感器加热器监测 == 2 ? 0 : 1;
                            result.废气再循环 = gas_readystate.EGR或VVT系统监测 == 2 ? 0 : 1;
                        }
                        else //全国通用型不测试“就绪状态”，指标项全部默认为“1”
                        {
                            // For the NEWCAROBDTEST item all four readiness items count as
                            // complete whatever the device reported.
                            result.催化器 = 1;
                            result.氧传感器 = 1;
                            result.氧传感器加热器 = 1;
                            result.废气再循环 = 1;
                        }
                        //就绪状态 - 未完成项目
                        result.就绪状态未完成项目 = (result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环) < 4 ? 0 : 1;
                        // The unfinished flag is 0 as soon as any of the four items is incomplete,
                        // but the test fails only below 2. For example, catalyst and oxygen sensor
                        // incomplete gives a sum of 2: flagged, still a pass. A third incomplete
                        // item gives 1 and fails.
                        if ((result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环) < 2)
                            Is_OBD检测结果 = false;

                        //MIL点亮后行使里程
                        if (!this.checkMilDrivenDistance(out result.MIL点亮后行驶里程))
                        {
                            // A failed MIL-distance read leaves the value at "0" set by
                            // checkMilDrivenDistance.
                            this.recievefailmsg = "读取MIL点亮后行驶里程失败";
                            LogWrite.WriteError("读取MIL点亮后行驶里程失败");
                        }
                        //ODO
                        if (!this.checkTotalDistance(out result.ODO))
                        {
                            // A failed odometer read likewise leaves "0".
                            this.recievefailmsg = "读取总行驶里程失败";
                            LogWrite.WriteError("读取总行驶里程失败");
                        }

                        //OBD检测结果
                        result.OBD检测结果 = Is_OBD检测结果 ? 1 : 0;

                        // Stored before the flags are set, so a caller that sees isReceivedResult
                        // already gets the finished object.
                        this.gas_result = result;

                        // Set even when some reads above failed; the result then holds the
                        // defaults for those fields.
                        this.isReceivedResult = true;
                        #endregion

                        // Clearing isWaiting last lets getTestState report the result as ready.
                        this.isWaiting = false;
                    }
                    else
                    {
                        #region 签发结果

                        // Diesel path. It mirrors the gas path above, with a different readiness
                        // set and a different order of reads.
                        bool Is_OBD检测结果 = true;

                        // Filled step by step below and stored in diesel_result at the end.
                        obd_diesel_result result = new obd_diesel_result();

                        // Same requirement-code table as the gas branch. Codes above 0x2B leave
                        // OBD要求 unset.
                        switch (Read_Buffer[6])
                        {
                            case 0x01:
                                result.OBD要求 = "OBD II";
                                break;
                            case 0x02:
                                result.OBD要求 = "OBD";
                                break;
                            case 0x03:
                                result.OBD要求 = "OBD and OBD II";
                                break;
                            case 0x04:
                                result.OBD要求 = "OBD I";
                                break;
                            case 0x05:
                                result.OBD要求 = "NO OBD";
                                break;
                            case 0x06:
                                result.OBD要求 = "EOBD";
                                break;
                            case 0x07:
                                result.OBD要求 = "EOBD and OBD II";
                                break;
                            case 0x08:
                                result.OBD要求 = "EOBD and OBD";
                                break;
                            case 0x09:
                                result.OBD要求 = "EOBD,OBD and OBD II";
                                break;
                            case 0x0a:
                                result.OBD要求 = "JOBD";
                                break;
                            case 0x0b:
                                result.OBD要求 = "JOBD and OBD II";
                                break;
                            case 0x0c:
                                result.OBD要求 = "JOBD and EOBD";
                                break;
                            case 0x0d:
                                result.OBD要求 = "JOBD,EOBD and OBD II";
                                break;
                            case 0x0e:
                                result.OBD要求 = "EURO IV B1";
                                break;
                            case 0x0f:
                                result.OBD要求 = "EURO V B2";
                                break;
                            case 0x10:
                                result.OBD要求 = "EURO C";
                                break;
                            case 0x11:
                                result.OBD要求 = "EMD";
                                break;
                            case 0x12:
                                result.OBD要求 = "EMD +";
                                break;
                            case 0x13:
                                result.OBD要求 = "HD OBD-C";
                                break;
                            case 0x14:
                                result.OBD要求 = "HD OBD";
                                break;
                            case 0x15:
                                result.OBD要求 = "WWH –OBD";
                                break;
                            case 0x16:
                                result.OBD要求 = "SAE / ISO Reserved";
                                break;
                            case 0x17:
                                result.OBD要求 = "HD EOBD-I";
                                break;
                            case 0x18:
                                result.OBD要求 = "HD EOBD-I N";
                                break;
                            case 0x19:
                                result.OBD要求 = "HD EOBD-II";
                                break;
                            case 0x1A:
                                result.OBD要求 = "HD EOBD-II N";
                                break;
                            case 0x1B:
                                result.OBD要求 = "SAE / ISO Reserved";
                                break;
                            case 0x1C:
                                result.OBD要求 = "OBDBR - 1";
                                break;
                            case 0x1D:
                                result.OBD要求 = "OBDBR - 2";
                                break;
                            case 0x1E:
                                result.OBD要求 = "KOBD";
                                break;
                            case 0x1F:
                                result.OBD要求 = "IOBD I";
                                break;
                            case 0x20:
                                result.OBD要求 = "IOBD II";
                                break;
                            case 0x21:
                                result.OBD要求 = "HD EOBD-VI";
                                break;
                            case 0x22:
                                result.OBD要求 = "OBD, OBD II and HD OBD";
                                break;
                            case 0x23:
                                result.OBD要求 = "OBDBr - 3";
                                break;
                            case 0x24:
                                result.OBD要求 = "MC EOBD-I";
                                break;
                            case 0x25:
                                result.OBD要求 = "MC EOBD-II";
                                break;
                            case 0x26:
                                result.OBD要求 = "MC COBD-I";
                                break;
                            case 0x27:
                                result.OBD要求 = "MC TOBD-I";
                                break;
                            case 0x28:
                                result.OBD要求 = "MC JOBD-I";
                                break;
                            case 0x29:
                                result.OBD要求 = "CN - OBD - 6";
                                break;
                            case 0x2A:
                                result.OBD要求 = "OBDBr - D";
                                break;
                            case 0x2B:
                                result.OBD要求 = "OBDBr - 3";
                                break;
                        }
                        // Communication succeeded, so these flags are fixed before the later
                        // reads, which may still fail.
                        result.OBD通讯情况 = 1;
                        result.OBD通讯失败原因 = 0;
                        //VIN
                        if (!this.getVIN(out result.VIN))
                        {
                            this.recievefailmsg = "读取VIN失败";
                            LogWrite.WriteError("读取VIN失败");
                        }
                        //控制单元名称（ECU ID）
                        if (!this.checkControlUnitInfo(0x01, out result.控件单元名称))
                        {
                            this.recievefailmsg = "读取控件单元名称失败";
                            LogWrite.WriteError("读取控件单元名称失败");
                        }
                        //发动机CALID
                        if (!this.checkControlUnitInfo(0x02, out result.发动机CALID))
                        {
                            this.recievefailmsg = "读取CALID失败";
                            LogWrite.WriteError("读取CALID失败");
                        }
                        //发动机CVN
                        if (!this.checkControlUnitInfo(0x03, out result.发动机CVN))
                        {
                            this.recievefailmsg = "读取CVN失败";
                            LogWrite.WriteError("读取CVN失败");
                        }
                        result.后处理控制单元CALID = "";
                        result.后处理控制单元CVN = "";
                        result.其他控件单元CALID = "";
                        result.其他控件单元CVN = "";
                        //OBD故障指示器
                        result.OBD故障指示器 = 1;
                        //OBD故障代码
                        int errorCodeCount = 0;
                        if (!this.checkOBDErrorCode(out errorCodeCount, out result.OBD故障代码))
                        {
                            this.recievefailmsg = "读取故障代码失败";
                            LogWrite.WriteError("读取故障代码失败");
                        }
                        // The count becomes text because the decision below compares it with "0".
                        result.OBD故障代码个数 = errorCodeCount.ToString();
                        //就绪状态
                        bool errorMIL = false;
                        // Diesel readiness comes from the same 0x33 0x03 request, but the reply
                        // needs at least 24 bytes and is mapped to different monitor fields.
                        obd_diesel_readyState diesel_readystate = new obd_diesel_readyState();
                        if (!this.getDieselReadyState(out errorMIL, out diesel_readystate))
                        {
                            this.recievefailmsg = "读取就绪状态失败";
                            LogWrite.WriteError("读取就绪状态失败");
                        }
                        //OBD故障指示器点亮
                        result.OBD故障指示器点亮 = errorMIL ? 0 : 1;
                        // Same lamp handling as gas: 1 means off and clears the codes, and a lit
                        // lamp with no codes becomes 1.
                        if (result.OBD故障指示器点亮 == 1)
                        {
                            result.OBD故障代码 = "";
                            result.OBD故障代码个数 = "0";
                        }
                        else if (result.OBD故障代码 == "")
                        {
                            result.OBD故障指示器点亮 = 1;
                        }
                        // Remaining codes, possible only with a lit lamp, fail the test.
                        if (result.OBD故障代码个数 != "0")
                            Is_OBD检测结果 = false;

                        //催化器组
                        //废气传感器组
                        //增压压力系统
                        //废气再循环
                        if (this.itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST) //全国通用型不测试“就绪状态”
                        {
                            //判断逻辑：未完成为“0”，完成为“1”
                            result.SCR = diesel_readystate.NOx后处理监测 == 2 ? 0 : 1;
                            // POC is always counted as complete, so it never lowers the readiness
                            // sum. The other four become 0 when their monitor reports 2.
                            result.POC = 1;
                            result.DOC = diesel_readystate.NMHC催化转换器监测 == 2 ? 0 : 1;
                            result.DPF = diesel_readystate.PM捕集器监测 == 2 ? 0 : 1;
                            result.废气再循环 = diesel_readystate.EGR或VVT系统监测 == 2 ? 0 : 1;
                        }
                        else //全国通用型不测试“就绪状态”，指标项全部默认为“1”
                        {
                            result.SCR = 1;
                            result.POC = 1;
                            result.DOC = 1;
                            result.DPF = 1;
                            result.废气再循环 = 1;
                        }
                        //就绪状态 - 未完成项目
                        result.就绪状态未完成项目 = (result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环) < 5 ? 0 : 1;
                        // Five items, so the unfinished flag is 0 below a sum of 5 and the test
                        // fails below 3. For example, SCR and DPF incomplete gives 3 and passes;
                        // adding DOC gives 2 and fails.
                        if ((result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环) < 3)
                            Is_OBD检测结果 = false;

                        //MIL点亮后行使里程
                        if (!this.checkMilDrivenDistance(out result.MIL点亮后行驶里程))
                        {
                            this.recievefailmsg = "读取MIL点亮后行驶里程失败";
                            LogWrite.WriteError("读取MIL点亮后行驶里程失败");
                        }
                        //ODO
                        if (!this.checkTotalDistance(out result.ODO))
                        {
                            this.recievefailmsg = "读取总行驶里程失败";
                            LogWrite.WriteError("读取总行驶里程失败");
                        }
                        //IUPR
                        if (!this.getDieselIUPR(out result.NMHC催化器监测, out result.NOx催化器监测,
                                   out result.NOx吸附器监测, out result.PM捕集器监测, out result.废气传感器监测, out result.EGR和VVT监测,
                                   out result.增压压力监测))
                        {
                            this.recievefailmsg = "读取IUPR状态失败";
                            LogWrite.WriteError("读取IUPR状态失败");
                        }

                        //OBD检测结果
                        result.OBD检测结果 = Is_OBD检测结果 ? 1 : 0;

                        // Only the diesel slot is written here. gas_result keeps whatever it held
                        // before.
                        this.diesel_result = result;
                        // Marks the result as available even when some reads above failed.
                        this.isReceivedResult = true;
                        #endregion

                        // Releases getTestState only after the result is fully stored.
                        this.isWaiting = false;
                    }
                }
                else
                {
                    // Reached when the test item is neither OBD test. No result is stored, and the
                    // getters return recievefailmsg.
                    this.isReceivedResult = false;
                    this.isWaiting = false;
                }
            }
            else
            {
                // Offset 6 was 0, so the ECU link failed. The connection flag drops and
                // isReceivedResult stays false, as checkOBDProtocol left it.
                this.recievefailmsg = "连接ECU通讯不成功";
                this.VCIisConnected = false;
                this.isWaiting = false;
            }
        }


        /// <summary>
        /// 检查OBD协议
        /// </summary>
        /// <param name="yy">协议代码</param>
        /// <param name="protocol_code">返回的协议代码</param>
        /// <returns></returns>
        private bool checkOBDProtocol(byte yy, out byte protocol_code)
        {
            // Clears pending input so that waitanser's 8-byte wait counts only the reply to this
            // request.
            this.ReadData(); //清空上一次校验的数据
            protocol_code = 0x00;
            int num = 0;
            // The last byte selects the fuel: startTest passes 0x02 for diesel and 0x01 otherwise.
            byte[] checksend = { 0x33, 0x00, 0x00, yy };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);

            // isWaiting must be set before the thread starts. waitanser clears it when done, and
            // getTestState reads it in between.
            this.isWaiting = true;
            // Only one waitanser may run at a time. A thread left from an earlier test is aborted
            // before a new one is created.
            if (th_wait != null) th_wait.Abort();
            this.isReceivedResult = false;
            // The reply is handled on this thread, so startTest returns before any result exists.
            th_wait = new System.Threading.Thread(waitanser);
            th_wait.Start();
            // True only means the request was sent and waiting began; the outcome arrives later
            // through the flags.
            return true;
        }

        /// <summary>
        /// 获取故障代码
        /// </summary>
        /// <param name="errorCodeCount">故障代码数量</param>
        /// <param name="errorMsg">故障代码信息</param>
        /// <returns></returns>
        private bool checkOBDErrorCode(out int errorCodeCount, out string errorMsg)
        {
            // Fault codes come back in a variable-length frame. The 6-byte head is read first,
            // then the remainder as sized by the length field.
            errorMsg = "";
            this.ReadData(); //清空上一次校验的数据
            List<string> errorcodes = new List<string>();
            errorCodeCount = 0;

            int num = 0;
            // Fault-code request.
            byte[] checksend = { 0x33, 0x01 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Waits up to 200 polls of 10 ms for the 6 head bytes.
            while (ComPort_2.BytesToRead < 6)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            // The head is read straight from the port, looping until all 6 bytes arrive, because a
            // single Read may return fewer.
            byte[] head = new byte[6];
            // Each pass adds the bytes actually read and asks only for the rest.
            for (int got = 0; got < 6; )
                got += ComPort_2.Read(head, got, 6 - got);
            // Length field, high byte first: head bytes 00 08 give 8.
            short dataLength = (short)(((head[2] << 8) | head[3]));
            // A whole frame is length + 3 bytes, and 6 are already read. With length 8 this waits
            // for 5 more. num is not reset, so both waits share one 200-poll budget.
            while (ComPort_2.BytesToRead < dataLength+3-6)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }
            // ReadData takes the remaining bytes, which land at offset 0 of a new buffer.
            this.ReadData();
            // Shifts the remainder up by 6. Array.Copy handles the overlapping ranges, so the
            // frame ends up with the same offsets the other parsers use.
            Array.Copy(Read_Buffer, 0, Read_Buffer, 6, Read_Buffer.Length - 6);
            // Puts the head back in front, rebuilding the full frame from offset 0.
            Array.Copy(head, 0, Read_Buffer, 0, 6);

            // Requires the header. A low length byte of 4 is rejected and returns false.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55 && Read_Buffer[3]!=0x04)
            {
                // Offset 6 holds the number of codes, and each code takes the next two bytes.
                errorCodeCount = Read_Buffer[6];
                // More than 10 codes is refused: the count is reset to 0 and false returned.
                if (errorCodeCount > 10)
                {
                    errorCodeCount = 0;
                    return false;
                }
                if (errorCodeCount > 0)
                {
                    for (int i = 0; i < errorCodeCount; i++)
                    {
                        string codeName = "";
                        // The code bytes start at offset 7, two per code, so code i uses offsets
                        // 7+2i and 8+2i.
                        byte yy = Read_Buffer[0 + 7 + i * 2];
                        byte ee = Read_Buffer[0 + 7 + i * 2 + 1];
                        // The top two bits pick the letter: 00 gives P, 01 gives C, 10 gives B, 11
                        // gives U.
                        switch (yy & 0xC0)   
                        {
                            case 0x00:
                                codeName = "P";
                                break;
                            case 0x40:
                                codeName = "C";
                                break;
                            case 0x80:
                                codeName = "B";
                                break;
                            case 0xC0:
                                codeName = "U";
                                break;
                        }
                        // The low six bits of the first byte and all of the second become four hex
                        // digits. For example, 01 71 gives "P0171" and 43 00 gives "C0300".
                        codeName = codeName + ((byte)(yy & 0x3F)).ToString("X2") + ee.ToString("X2");
                        
                        errorcodes.Add(codeName);
                    }
                    // Codes are joined with ";". With a count of 0, errorMsg stays empty and the
                    // method still returns true.
                    errorMsg = string.Join(";", errorcodes.ToArray());
                }
                // Success means the frame parsed. A zero count is a valid reply.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 点亮故障指示灯行驶里程
        /// </summary>
        /// <param name="distance">行驶里程</param>
        /// <returns></returns>
        private bool checkMilDrivenDistance(out string distance)
        {
            // Distance is a decimal string. It starts as "0", and that value remains on any
            // failure.
            this.ReadData(); //清空上一次校验的数据
            distance = "0";
            int num = 0;
            byte[] checksend = { 0x33, 0x02 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Polls up to 200 times at 10 ms for 8 bytes.
            while (ComPort_2.BytesToRead < 8)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            this.ReadData();
            // Needs the header and then a low length byte of 6.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // A length of 6 means four content bytes from offset 4, so the distance sits at
                // offsets 6 and 7. Any other length returns false.
                if (Read_Buffer[3] == 0x06)
                {
                    // Two bytes, high first: 01 2C gives 300.
                    num = Read_Buffer[6] * 256 + Read_Buffer[7];
                    distance = num.ToString();
                    return true;
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// 获取就绪状态（汽油）
        /// </summary>
        /// <param name="errorLight">故障指示灯点亮状态</param>
        /// <returns></returns>
        private bool getGasReadyState(out bool errorLight, out obd_gas_readyState readystate)
        {
            // Readiness reply: offset 6 is the lamp flag, and offsets 7 to 16 hold one status byte
            // for each gas monitor.
            this.ReadData(); //清空上一次校验的数据
            errorLight = false;
            readystate = new obd_gas_readyState();

            int num = 0;
            byte[] checksend = { 0x33, 0x03 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // This request waits for 18 bytes.
            while (ComPort_2.BytesToRead < 18)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                // The limit is 1000 polls, about 10 seconds, five times longer than the other
                // requests.
                if (num == 1000)
                    return false;
            }

            this.ReadData();
            // Only the header is checked; the monitor bytes are copied as received.
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Only a flag byte of exactly 1 counts as lit.
                errorLight = Read_Buffer[6] == 0x01;
                // Each monitor keeps its raw status byte. waitanser treats 2 as incomplete.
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
        /// 获取就绪状态（柴油）
        /// </summary>
        /// <param name="errorLight">故障指示灯点亮状态</param>
        /// <returns></returns>
        private bool getDieselReadyState(out bool errorLight, out obd_diesel_readyState readystate)
        {
            // Same request as the gas variant, but this one waits for 24 bytes and reads the
            // diesel monitor layout.
            this.ReadData(); //清空上一次校验的数据
            errorLight = false;
            readystate = new obd_diesel_readyState();

            int num = 0;
            byte[] checksend = { 0x33, 0x03 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Up to 200 polls of 10 ms for 24 bytes.
            while (ComPort_2.BytesToRead < 24)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Only 1 at offset 6 means the lamp is lit.
                errorLight = Read_Buffer[6] == 0x01;
                readystate.失火检测 = Read_Buffer[7];
                readystate.燃油系统监测 = Read_Buffer[8];
                readystate.综合部件监测 = Read_Buffer[9];
                readystate.NMHC催化转换器监测 = Read_Buffer[10];
                readystate.NOx后处理监测 = Read_Buffer[11];
                // Offset 12 is passed over. Boost pressure takes offset 13, and the remaining
                // monitors follow through 16.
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
        /// 获取VIN
        /// </summary>
        /// <param name="vin"></param>
        /// <returns></returns>
        private bool getVIN(out string vin)
        {
            // The VIN starts empty and stays empty if the request fails.
            this.ReadData(); //清空上一次校验的数据
            vin = "";
            int num = 0;
            byte[] checksend = { 0x33, 0x05 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Waits for 24 bytes: 6 ahead of the VIN, 17 VIN bytes and the checksum.
            while (ComPort_2.BytesToRead < 24)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Takes exactly 17 bytes from offset 6 as UTF-8 text, with no trimming.
                vin = Encoding.UTF8.GetString(Read_Buffer, 0 + 6, 17);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 读取ECU信息
        /// </summary>
        /// <param name="yy"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool checkControlUnitInfo(byte yy, out string info)
        {
            // The selector yy picks which item is read: 0x01 the control-unit name, 0x02 CALID,
            // 0x03 CVN. Any other value returns true with an empty string when the reply has data.
            this.ReadData(); //清空上一次校验的数据
            info = "";
            int num = 0;
            // The selector is sent as the third payload byte.
            byte[] checksend = { 0x33, 0x07, yy };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            while (ComPort_2.BytesToRead < 8)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }
            // After the first 8 bytes arrive, waits another 500 ms so the rest of the longer reply
            // is also in the port before it is drained.
            System.Threading.Thread.Sleep(500);
            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // The data begins at offset 7, three content bytes after offset 4, so its length
                // is the low length byte minus 5. For example, 0x15 (21) gives 16.
                int len = Read_Buffer[3] - 5;
                if (len > 0)
                {
                    // Control-unit name: the text up to the first '*'.
                    if (yy == 0x01)
                        info = Encoding.UTF8.GetString(Read_Buffer, 0 + 7, len).Split(new char[] { '*' })[0];
                    else if (yy == 0x02)
                    {
                        // CALID: NUL bytes among the 16 bytes from offset 7 become spaces, so the
                        // trim below removes the padding.
                        for (int i = 0; i < 16; i++)
                        {
                            if (Read_Buffer[i + 7] == 0x00)
                                Read_Buffer[i + 7] = 0x20;
                        }
                        // Always reads 16 bytes, whatever len says, as long as len is positive.
                        info = Encoding.UTF8.GetString(Read_Buffer, 0 + 7, 16);
                        // Trims the spaces that came from zero padding at either end.
                        info = info.Trim();
                    }
                    else if (yy == 0x03)
                    {
                        // CVN: four bytes shown as eight hex digits, for example 12 34 AB CD gives
                        // "1234ABCD".
                        info = Read_Buffer[0 + 7].ToString("X2") + 
                               Read_Buffer[0 + 8].ToString("X2") + 
                               Read_Buffer[0 + 9].ToString("X2") +
                               Read_Buffer[0 + 10].ToString("X2");
                    }
                    return true;
                }
                else
                    return false;

            }
            else
                return false;
        }

        /// <summary>
        /// 获取持续行展距离
        /// </summary>
        /// <param name="distance">持续行展距离</param>
        /// <returns></returns>
        private bool checkTotalDistance(out string distance)
        {
            // Odometer reading as a decimal string. It stays "0" whenever the request fails.
            this.ReadData(); //清空上一次校验的数据
            distance = "0";
            int num = 0;
            byte[] checksend = { 0x33, 0x0A };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Waits for at least 6 bytes.
            while (ComPort_2.BytesToRead < 6)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }
            // An extra 50 ms lets the rest of the 11-byte frame arrive before the drain.
            System.Threading.Thread.Sleep(50);
            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // A length of 8 means six content bytes, so the distance fills offsets 6 to 9. Any
                // other length returns false.
                if (Read_Buffer[3] == 0x08)
                {
                    // Four bytes, high first: 00 01 86 A0 gives 100000.
                    num = ((Read_Buffer[6] << 24) | (Read_Buffer[7] << 16) | (Read_Buffer[8] << 8) | Read_Buffer[9]);
                    distance = num.ToString();
                    return true;
                }
                return false;
            }
            else
                return false;
        }
        #endregion

        #region 获取实时数据
        /// <summary>
        /// 获取汽油OBD实时数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool getGasRealData(out obdGasrealdata data)
        {
            // Live gas sample. The values are scaled from reply offsets 6 to 18 into the struct
            // that the loop thread sends and uploads.
            this.ReadData(); //清空上一次校验的数据
            data = new obdGasrealdata();

            int num = 0;
            byte[] checksend = { 0x33, 0x0B };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Up to 400 polls of 10 ms, about 4 seconds, for 19 bytes.
            while (ComPort_2.BytesToRead < 19)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num>=400)
                    return false;
            }

            this.ReadData();
            // Only the header is checked before the fixed offsets are read.
            if(Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // The frame markers and length are constants in the struct that StructToBytes
                // serialises for SendMessage.
                data.framehead = 0x02;
                data.length = 0x64;
                // Scales a byte to a percentage: 128 gives 128 * 100 / 255 = 50.2.
                data.jqmjdkd = Math.Round((Read_Buffer[6]) * 100.00 / 255, 2);
                data.jsfhz = Math.Round(Read_Buffer[7] * 100.00 / 255, 2);
                // Offset 8 chooses how jqmjdkd's neighbour qycgqxh is computed from offsets 9 to
                // 11. Mode 0 is five times offset 11. Any unlisted mode gives 0.
                if (Read_Buffer[8] == 0)
                {
                    data.qycgqxh = 5 * Read_Buffer[11];
                }
                else if (Read_Buffer[8] == 0x01)
                {
                    // Mode 1: the 16-bit value at offsets 10 and 11, times offset 9, times 1000,
                    // divided by 65535.
                    data.qycgqxh = Math.Round(((Read_Buffer[10] * 256 + Read_Buffer[11]) * Read_Buffer[9] * 1000.00 / 65535), 2);
                }
                else if (Read_Buffer[8] == 0x02)
                {
                    // Mode 2: the 16-bit value times offset 9, divided by 32768, minus offset 9.
                    // With offset 9 = 2 and value 0xC000 (49152): 2*49152/32768 - 2 = 1.
                    data.qycgqxh = Math.Round((((Read_Buffer[10] * 256 + Read_Buffer[11]) * Read_Buffer[9]) / 32768.00 - Read_Buffer[9]), 2);
                }
                else data.qycgqxh = 0.00;

                // Negative results, possible in mode 2 when the value is below 32768, are raised
                // to 0.
                if (data.qycgqxh < 0) data.qycgqxh = 0.00;

                // Offset 12 is the speed byte, used as is.
                data.speed = (int)Read_Buffer[12];
                // Integer division by 4: 1A F8 (6904) gives 1726.
                data.rotatespeed = (Read_Buffer[13] * 256 + Read_Buffer[14]) / 4;
                // When offset 15 is zero, offset 16 is used directly. Otherwise the value is
                // offset 15 times offset 16 times 10, divided by 255.
                if (Read_Buffer[15] == 0x00) data.jqyl = Read_Buffer[16];
                else data.jqyl = Math.Round(Read_Buffer[15] * Read_Buffer[16] * 10.00 / 255, 2);
                // 16-bit value divided by 100: 01 F4 (500) gives 5.
                data.jql = Math.Round(((Read_Buffer[17] * 256 + Read_Buffer[18]) / 100.00), 2);
                // These fields are not taken from the reply and are always 0.
                data.lambda = 0;
                data.cs = 0;
                data.frameend = 0x03;
                return true;
            }
            else 
                return false;
        }

        /// <summary>
        /// 获取柴油OBD实时数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool getDieselRealData(out obdDesrealdata data)
        {
            // Live diesel sample. The same 0x33 0x0B request is sent, but here 32 bytes are
            // required and offsets 6 to 30 are read.
            this.ReadData(); //清空上一次校验的数据
            data = new obdDesrealdata();
            

            int num = 0;
            byte[] checksend = { 0x33, 0x0B };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Up to 400 polls of 10 ms for 32 bytes.
            while (ComPort_2.BytesToRead < 32)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num >= 400)
                    return false;
            }

            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {

                // Frame constants for the serialised diesel struct.
                data.framehead = 0x01;
                data.length = 0x8C;
                data.ymkd = Math.Round(Read_Buffer[6] * 100.00 / 255, 2);
                data.speed = (int)Read_Buffer[7];
                // The raw 16-bit value at offsets 8 and 9, kept in a local for the power formula
                // below.
                double power = Read_Buffer[8] * 256 + Read_Buffer[9];
                // Integer division by 4, as in the gas sample.
                data.rotatespeed = (Read_Buffer[10] * 256 + Read_Buffer[11]) / 4;
                // Raw value times rotatespeed over 9550: 200 at 1500 gives 31.41.
                data.power = Math.Round(power * data.rotatespeed / 9550, 2);
                data.jql = Math.Round(((Read_Buffer[12] * 256 + Read_Buffer[13]) / 100.00), 2);
                // 16-bit value divided by 32.
                data.zyyl = Math.Round(((Read_Buffer[14] * 256 + Read_Buffer[15]) / 32.00), 2);
                // Raw 16-bit value with no scaling.
                data.nond = (Read_Buffer[16] * 256 + Read_Buffer[17]);
                data.nspsl = Math.Round(((Read_Buffer[18] * 256 + Read_Buffer[19]) / 200.00), 2);
                // 16-bit value minus 40: 00 5A (90) gives 50.
                data.wd = Convert.ToInt32((Read_Buffer[20] * 256 + Read_Buffer[21]) - 40);
                // Difference of the 16-bit values at offsets 22-23 and 24-25, divided by 100. A
                // negative difference becomes 0.
                data.klbjqyc = Math.Round(((Read_Buffer[22] * 256 + Read_Buffer[23] - Read_Buffer[24] * 256 - Read_Buffer[25]) / 100.00), 2);
                if (data.klbjqyc < 0) data.klbjqyc = 0;
                // Byte scaled to a percentage, as ymkd.
                data.EGRkd = Math.Round(Read_Buffer[26] * 100.00 / 255, 2);
                // 16-bit value multiplied by 10000.
                data.rypsyl = (Read_Buffer[27] * 256 + Read_Buffer[28]) * 10000;
                // 16-bit value divided by 20.
                data.hyl = Math.Round(((Read_Buffer[29] * 256 + Read_Buffer[30]) / 20.00), 2);
                data.cs = 0;
                data.frameend = 0x03;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 获取GAS IUPR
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
        /// <returns></returns>
        private bool getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2,
                            out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2,
                            out IUPR_Data EVAP, out IUPR_Data EGR和VVT,
                            out IUPR_Data GPF组1, out IUPR_Data GPF组2,
                            out IUPR_Data 二次空气喷射系统)
        {
            // Nine monitors, each set to zeros first so that a failed request still returns usable
            // objects.
            催化器组1 = new IUPR_Data(0, 0, 0);
            催化器组2 = new IUPR_Data(0, 0, 0);
            氧传感器组1 = new IUPR_Data(0, 0, 0);
            氧传感器组2 = new IUPR_Data(0, 0, 0);
            EVAP = new IUPR_Data(0, 0, 0);
            EGR和VVT = new IUPR_Data(0, 0, 0);
            GPF组1 = new IUPR_Data(0, 0, 0);
            GPF组2 = new IUPR_Data(0, 0, 0);
            二次空气喷射系统 = new IUPR_Data(0, 0, 0);

            // Drained only after the outputs are set, since every out parameter must be assigned
            // before any early return.
            this.ReadData(); //清空上一次校验的数据
            int num = 0;
            byte[] checksend = { 0x33, 0x09 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Nine monitors at 4 bytes each, starting at offset 8, end at offset 43; with the
            // checksum that makes 45 bytes to wait for.
            while (ComPort_2.BytesToRead < 45)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // The 16-bit value at offsets 6 and 7 is the divisor that every monitor's rate
                // below uses.
                int q = Read_Buffer[0 + 6] * 256 + Read_Buffer[0 + 6 + 1];

                // Each monitor takes 4 bytes: FinishTimes, then FinishTimesInCondition, each 16
                // bits high first. Monitor k starts at offset 8 + 4k.
                num = Read_Buffer[0 + 8] * 256 + Read_Buffer[0 + 8 + 1];
                催化器组1.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 2] * 256 + Read_Buffer[0 + 8 + 2 + 1];
                催化器组1.FinishTimesInCondition = num.ToString();
                // The rate comes from getIUPRRate with the in-condition count and q; the other
                // count is not passed.
                催化器组1.IUPRRate = getIUPRRate(Convert.ToDouble(催化器组1.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 4] * 256 + Read_Buffer[0 + 8 + 4 + 1];
                催化器组2.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 6] * 256 + Read_Buffer[0 + 8 + 6 + 1];
                催化器组2.FinishTimesInCondition = num.ToString();
                催化器组2.IUPRRate = getIUPRRate(Convert.ToDouble(催化器组2.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 8] * 256 + Read_Buffer[0 + 8 + 8 + 1];
                氧传感器组1.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 10] * 256 + Read_Buffer[0 + 8 + 10 + 1];
                氧传感器组1.FinishTimesInCondition = num.ToString();
                氧传感器组1.IUPRRate = getIUPRRate(Convert.ToDouble(氧传感器组1.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 12] * 256 + Read_Buffer[0 + 8 + 12 + 1];
                氧传感器组2.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 14] * 256 + Read_Buffer[0 + 8 + 14 + 1];
                氧传感器组2.FinishTimesInCondition = num.ToString();
                氧传感器组2.IUPRRate = getIUPRRate(Convert.ToDouble(氧传感器组2.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 16] * 256 + Read_Buffer[0 + 8 + 16 + 1];
                EVAP.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 18] * 256 + Read_Buffer[0 + 8 + 18 + 1];
                EVAP.FinishTimesInCondition = num.ToString();
                EVAP.IUPRRate = getIUPRRate(Convert.ToDouble(EVAP.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 20] * 256 + Read_Buffer[0 + 8 + 20 + 1];
                EGR和VVT.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 22] * 256 + Read_Buffer[0 + 8 + 22 + 1];
                EGR和VVT.FinishTimesInCondition = num.ToString();
                EGR和VVT.IUPRRate = getIUPRRate(Convert.ToDouble(EGR和VVT.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 24] * 256 + Read_Buffer[0 + 8 + 24 + 1];
                GPF组1.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 26] * 256 + Read_Buffer[0 + 8 + 26 + 1];
                GPF组1.FinishTimesInCondition = num.ToString();
                GPF组1.IUPRRate = getIUPRRate(Convert.ToDouble(GPF组1.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 28] * 256 + Read_Buffer[0 + 8 + 28 + 1];
                GPF组2.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 30] * 256 + Read_Buffer[0 + 8 + 30 + 1];
                GPF组2.FinishTimesInCondition = num.ToString();
                GPF组2.IUPRRate = getIUPRRate(Convert.ToDouble(GPF组2.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 32] * 256 + Read_Buffer[0 + 8 + 32 + 1];
                二次空气喷射系统.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 34] * 256 + Read_Buffer[0 + 8 + 34 + 1];
                二次空气喷射系统.FinishTimesInCondition = num.ToString();
                二次空气喷射系统.IUPRRate = getIUPRRate(Convert.ToDouble(二次空气喷射系统.FinishTimesInCondition), q);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 获取柴油IUPR
        /// </summary>
        /// <param name="NMHC催化器监测"></param>
        /// <param name="NOx催化器监测"></param>
        /// <param name="NOx吸附器监测"></param>
        /// <param name="PM捕集器监测"></param>
        /// <param name="废气传感器监测"></param>
        /// <param name="EGR和VVT监测"></param>
        /// <param name="增压压力监测"></param>
        /// <returns></returns>
        private bool getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测,
                             out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测, out IUPR_Data 废气传感器监测, out IUPR_Data EGR和VVT监测,
                             out IUPR_Data 增压压力监测)
        {
            // Seven diesel monitors, created with the parameterless constructor. Unlike the gas
            // version, a failed request returns whatever that constructor sets.
            NMHC催化器监测 = new IUPR_Data();
            NOx催化器监测 = new IUPR_Data();
            NOx吸附器监测 = new IUPR_Data();
            PM捕集器监测 = new IUPR_Data();
            废气传感器监测 = new IUPR_Data();
            EGR和VVT监测 = new IUPR_Data();
            增压压力监测 = new IUPR_Data();

            this.ReadData(); //清空上一次校验的数据
            int num = 0;
            byte[] checksend = { 0x33, 0x09 };
            LogWrite.WriteInfo("【OBD发送：】" + this.SendData(checksend));
            System.Threading.Thread.Sleep(10);
            // Seven monitors at 4 bytes from offset 8 end at offset 35, so with the checksum 37
            // bytes are needed.
            while (ComPort_2.BytesToRead < 37)
            {
                num++;
                System.Threading.Thread.Sleep(10);
                if (num == 200)
                    return false;
            }

            this.ReadData();
            if (Read_Buffer[0] == 0xAA && Read_Buffer[1] == 0x55)
            {
                // Shared divisor q from offsets 6 and 7, with the same layout as the gas reply.
                int q = Read_Buffer[0 + 6] * 256 + Read_Buffer[0 + 6 + 1];

                num = Read_Buffer[0 + 8] * 256 + Read_Buffer[0 + 8 + 1];
                NMHC催化器监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 2] * 256 + Read_Buffer[0 + 8 + 2 + 1];
                NMHC催化器监测.FinishTimesInCondition = num.ToString();
                NMHC催化器监测.IUPRRate = getIUPRRate(Convert.ToDouble(NMHC催化器监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 4] * 256 + Read_Buffer[0 + 8 + 4 + 1];
                NOx催化器监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 6] * 256 + Read_Buffer[0 + 8 + 6 + 1];
                NOx催化器监测.FinishTimesInCondition = num.ToString();
                NOx催化器监测.IUPRRate = getIUPRRate(Convert.ToDouble(NOx催化器监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 8] * 256 + Read_Buffer[0 + 8 + 8 + 1];
                NOx吸附器监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 10] * 256 + Read_Buffer[0 + 8 + 10 + 1];
                NOx吸附器监测.FinishTimesInCondition = num.ToString();
                NOx吸附器监测.IUPRRate = getIUPRRate(Convert.ToDouble(NOx吸附器监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 12] * 256 + Read_Buffer[0 + 8 + 12 + 1];
                PM捕集器监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 14] * 256 + Read_Buffer[0 + 8 + 14 + 1];
                PM捕集器监测.FinishTimesInCondition = num.ToString();
                PM捕集器监测.IUPRRate = getIUPRRate(Convert.ToDouble(PM捕集器监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 16] * 256 + Read_Buffer[0 + 8 + 16 + 1];
                废气传感器监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 18] * 256 + Read_Buffer[0 + 8 + 18 + 1];
                废气传感器监测.FinishTimesInCondition = num.ToString();
                废气传感器监测.IUPRRate = getIUPRRate(Convert.ToDouble(废气传感器监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 20] * 256 + Read_Buffer[0 + 8 + 20 + 1];
                EGR和VVT监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 22] * 256 + Read_Buffer[0 + 8 + 22 + 1];
                EGR和VVT监测.FinishTimesInCondition = num.ToString();
                EGR和VVT监测.IUPRRate = getIUPRRate(Convert.ToDouble(EGR和VVT监测.FinishTimesInCondition), q);

                num = Read_Buffer[0 + 8 + 24] * 256 + Read_Buffer[0 + 8 + 24 + 1];
                增压压力监测.FinishTimes = num.ToString();
                num = Read_Buffer[0 + 8 + 26] * 256 + Read_Buffer[0 + 8 + 26 + 1];
                增压压力监测.FinishTimesInCondition = num.ToString();
                增压压力监测.IUPRRate = getIUPRRate(Convert.ToDouble(增压压力监测.FinishTimesInCondition), q);
                // Boost pressure, the seventh monitor, sits at offsets 32 to 35.
                return true;
            }
            else
                return false;
        }
        #endregion

        #region 数据线程
        /// <summary>
        /// 开始传输汽油OBD实时数据线程
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {
            // Runs until aborted by startGetGasData, startGetDieselData, endGetData or startTest.
            // Each cycle takes about 500 ms plus the read time.
            while (true)
            {
                // The data indicator is lit during the read and turned off after 200 ms, so it
                // blinks once per cycle.
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => { myLED_OBD_data.IsLightLed = true; }));
                obdGasrealdata data = new obdGasrealdata();

                // A failed or timed-out read skips sending and uploading for this cycle, and the
                // sequence number does not move.
                if (this.getGasRealData(out data))
                {
                    //获取网络发送
                    Thread thsend = new Thread(SendMessage);
                    // Each sample is sent on its own short-lived thread, so a slow send does not
                    // hold up the next poll.
                    thsend.Start(Struct_Transform.StructToBytes(data));

                    //上传数据
                    this.OnUploadGasRT(this.index++.ToString(), this.vin, data);
                }
                // 200 ms with the indicator on, then 300 ms off below.
                System.Threading.Thread.Sleep(200);
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => { myLED_OBD_data.IsLightLed = false; }));
                System.Threading.Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 开始传输柴油OBD实时数据线程
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            // Diesel twin of the gas loop, with the same timing and the same abort points.
            while (true)
            {
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => { myLED_OBD_data.IsLightLed = true; }));
                obdDesrealdata data = new obdDesrealdata();
                // Only a successful read is sent and uploaded, and only then does index advance.
                if (this.getDieselRealData(out data))
                {
                    //获取网络发送
                    Thread thsend = new Thread(SendMessage);
                    thsend.Start(Struct_Transform.StructToBytes(data));

                    //上传数据
                    this.OnUploadDiesRT(this.index++.ToString(), this.vin, data);
                }
                System.Threading.Thread.Sleep(200);
                if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() => { myLED_OBD_data.IsLightLed = false; }));
                System.Threading.Thread.Sleep(300);
            }
        }
        #endregion

        #region 接口函数

        /// <summary>
        /// 1.7开启服务接口（接口用于开启OBD服务，若已开启则不允许重复开启）
        /// </summary>
        /// <returns>返回布尔值，true成功，false失败，服务开启必须要成功，否则不能进行检测</returns>
        public override bool startService(out string msg)
        {
            // Opening the port is the whole start-up step; msg carries initCom's error text.
            LogWrite.WriteInfo("接口[开启服务]");
            // Opening the port here is what enables SendData for the calls that follow.
            if (this.initCom(out msg))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 1.8关闭服务接口（接口用于关闭OBD服务）
        /// </summary>
        /// <returns>返回布尔值，true成功，false失败</returns>
        public override bool stopService(out string msg)
        {
            // Closes the port and reports any close exception in msg.
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                try
                {
                    // The inner catch only rethrows, so the outer catch handles every close error.
                    ComPort_2.Close();
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 1.9开始测试指令接口
        /// </summary>
        /// <param name="vin">VIN码</param>
        /// <param name="rllx">燃料类型(一共：汽油、柴油、混合动力油)</param>
        /// <returns>返回布尔值，true成功，false失败</returns>
        public override bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "")
        {
            // vin and index are used by the live-data uploads, and index restarts at 1 for each
            // test.
            this.vin = vin;
            this.index = 1;
            this.itemNow = item;
            msg = "";
            // Stops any running live-data loop first, so it does not read replies meant for the
            // test requests. Abort errors are ignored.
            try
            {
                //发送获取实时数据
                if (this.m_tSend != null)
                {
                    this.m_tSend.Abort();
                }
            }
            catch { }

            LogWrite.WriteInfo("接口[开始检测]");
            // The device must answer the status request with 2; otherwise startTest fails at once
            // and no test thread is started.
            if (!this.checkVCIState())
            {
                msg = "设备未就绪,稍后再试";
                return false;
            }
            else
            {
                byte protocol;
                byte yy;
                // Only the exact text "柴油" selects diesel; every other fuel string, including
                // hybrids, takes the gas path.
                if (rllx == "柴油") yy = 0x02; else yy = 0x01;
                // waitanser reads this to choose the gas or diesel branch.
                if (rllx == "柴油") rllx_intest = 1; else rllx_intest = 0;

                this.vin = vin;
                // Returns as soon as the request is sent; the caller then polls getTestState and
                // reads the result afterwards.
                return this.checkOBDProtocol(yy, out protocol);
            }
        }

        /// <summary>
        /// 1.10结束测试接口（接口用于结束测试，从客户端弹窗取消发出指令，可用于等待OBD检测阶段弹窗取消检测）
        /// </summary>
        /// <returns>返回布尔值，true成功，false失败</returns>
        public override bool endTest(out string msg)
        {
            // Cancels a pending test: clears isWaiting so getTestState returns true, then aborts
            // the waiting thread. isReceivedResult is left as it was.
            msg = "";
            // Cleared before the abort, so getTestState stops reporting waiting even if the abort
            // throws.
            isWaiting = false;
            try
            {
                // An abort exception is logged, returned in msg and reported as false.
                if(th_wait!=null) th_wait.Abort();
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
        /// 1.11开始获取汽油OBD实时数据接口
        /// </summary>
        /// <returns>返回布尔值，true开始成功，false开始失败</returns>
        public override bool startGetGasData(out string msg)
        {
            // Replaces any running loop with a new gas loop thread.
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            try
            {
                // Only one live-data loop runs at a time; the old one is aborted first.
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
                // A new thread is needed each time, since an aborted thread cannot be restarted.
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
        /// 1.12开始获取柴油OBD实时数据接口
        /// </summary>
        /// <returns>返回布尔值，true开始成功，false开始失败</returns>
        public override bool startGetDieselData(out string msg)
        {
            // Same replacement as the gas start, but with the diesel loop.
            LogWrite.WriteInfo("接口[开始获取柴油数据]");
            msg = "";
            try
            {
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
                // Starts the diesel loop on a fresh thread.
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
        /// 1.13结束获取OBD实时数据接口（OBD功能触发结束OBD检测获取）
        /// </summary>
        /// <returns>返回布尔值，true成功，false失败</returns>
        public override bool endGetData(out string msg)
        {
            // Stops the live-data loop. The thread field is kept, and the next start aborts it
            // again before replacing it.
            LogWrite.WriteInfo("接口[停止获取实时数据]");
            msg = "";
            try
            {
                // Aborting a thread that has already stopped is allowed, so repeated calls return
                // true.
                if (this.m_tSend != null) this.m_tSend.Abort();
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 1.14获取OBD检测状态接口（检测过程中检查OBD系统状态是否存在通讯失败）
        /// </summary>
        /// <returns>返回检测系统状态，若OBD系统检测过程处于等待状，则返回false，否则返回true</returns>
        public override bool getTestState()
        {
            // False while waitanser is still collecting, true once it has finished, failed or been
            // cancelled by endTest.
            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            // Since isWaiting starts true, this returns false until the first test completes or is
            // cancelled.
            if (this.isWaiting) return false;
            else return true;
        }

        /// <summary>
        /// 1.15获取OBD设备状态接口（检测过程中检查OBD设备状态是否与设备失去连接）
        /// </summary>
        /// <returns>返回OBD设备连接状态，已连接返回true，否则返回false</returns>
        public override bool getVCIState()
        {
            // Reflects the last waitanser outcome: true after a non-zero requirement code, false
            // after a zero one.
            if (this.VCIisConnected)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 1.16获取汽油OBD检测结果接口（接口用于获取OBD检测后的最终结果归结，包括：VIN、OBD指示灯状态、持续行展里程及其他影响OBD判定的结果项）
        /// </summary>
        /// <param name="result">
        /// 图片数据结构体（0：VIN、1：OBD指示灯是否亮、2：持续行展总行驶里程、
        /// 3：故障指示灯点亮后行驶里程、4:数据流信息、5:IUPR催化器、6:IUPR废气传感器、7:IUPR废气再循环）</param>
        /// <returns>返回布尔值和检测结果数据，true成功，false失败</returns>
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            // Returns the stored gas result when one was received; otherwise returns an empty
            // result and the last failure message.
            LogWrite.WriteInfo("接口[获取汽油检测结果]");
            result = new obd_gas_result();
            msg = "";
            // The flag is not reset here, so repeated calls return the same stored result until
            // the next test starts.
            if (this.isReceivedResult)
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
        /// 1.17获取柴油OBD检测结果接口（接口用于获取OBD检测后的最终结果归结，包括：VIN、OBD指示灯状态、持续行展里程及其他影响OBD判定的结果项）
        /// </summary>
        /// <param name="result">
        /// 图片数据结构体（0：VIN、1：OBD指示灯是否亮、2：持续行展总行驶里程、
        /// 3：故障指示灯点亮后行驶里程、4:数据流信息、5:IUPR催化器、6:IUPR氮氧化物吸附器、7:IUPR颗粒捕集器）</param>
        /// <returns>返回布尔值和检测结果数据，true成功，false失败</returns>
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            // Diesel counterpart of the gas getter, reading diesel_result when the shared flag is
            // set.
            LogWrite.WriteInfo("接口[获取柴油检测结果]");
            result = new obd_diesel_result();
            msg = "";
            // The same shared flag as the gas getter, so the caller must match the getter to the
            // fuel passed to startTest.
            if (this.isReceivedResult)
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
