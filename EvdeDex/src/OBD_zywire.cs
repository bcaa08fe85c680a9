/*
 * Runs an OBD emissions check and a live-data stream for one vehicle by calling ZYDLL.obdCall with
 * numeric command ids. Each call goes through obdcall, which returns the device status (0 means
 * success) and its text reply. startService opens the port, and startTest sets the fuel type and
 * starts waitanser on th_wait; waitanser reads the ECU once, judges pass or fail, and stores the
 * result for getTestState and the get*TestResult methods to poll. startGetGasData or
 * startGetDieselData starts a loop on m_tSend that reads a frame about every half second and sends
 * it on, until endGetData clears isReading.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace EvdeDex
{
    /// <summary>
    /// itemNow, rllx_intest, vin, index, VCIisConnected, wait_process, the two LED controls,
    /// SendMessage and the OnUpload events are not declared in this class, so they are inherited
    /// from OBD_parent.
    /// </summary>
    public class OBD_zywire : OBD_parent
    {
        private Socket acceptedSocket;  //接受客户端的socket
        private byte comid;
        private string ReceivedFile = null;
        private Boolean flag = true;

        private Boolean receivedFlag = false;
        /// <summary>
        /// Written by waitanser just before isReceivedResult is set; getGasTestResult returns it
        /// only while that flag is true. diesel_result works the same way for diesel tests.
        /// </summary>
        private obd_gas_result gas_result;
        private obd_diesel_result diesel_result;
        private Thread thread = null;

        /// <summary>
        /// Set by init_equipment or by startTest when the device answers; startGetGasData and
        /// startGetDieselData refuse to start while it is false.
        /// </summary>
        private bool initequipsuccess = false;

        /// <summary>
        /// The thread running waitanser for the current test; startTest, endTest and stopService
        /// abort it.
        /// </summary>
        public Thread th_wait = null;
        /// <summary>
        /// True from startTest until waitanser finishes; getTestState reports false while it is
        /// set, so callers know the result is not ready yet.
        /// </summary>
        private bool isWaiting = false;
        /// <summary>
        /// Set only by waitanser when a gas or diesel result has been stored; startTest and endTest
        /// clear it.
        /// </summary>
        private bool isReceivedResult = false;
        /// <summary>
        /// Failure text returned by the result getters when isReceivedResult is false; waitanser
        /// and its readers overwrite it.
        /// </summary>
        private string recievefailmsg = "";
        /// <summary>
        /// Loop condition for the live-data threads; endGetData clears it so the loop ends after
        /// its current cycle.
        /// </summary>
        private bool isReading = false;
        /// <summary>
        /// The live-data thread; starting a new stream or a new test aborts the previous one first.
        /// </summary>
        private Thread m_tSend = null;
        public OBD_zywire()
        {
            // initServer is inherited; its effect is not visible in this class.
            initServer();
        }
        /// <summary>
        /// 功能：初始化设备 
        /// 参数：
        ///     输出 msg
        /// 返回值：boolean
        /// </summary>
        public Boolean init_equipment(out string msg)
        {
            msg = "";
            string outstr;
            try
            {
                int i;
                // Tries to open the port at most twice. A successful attempt breaks out with i
                // still below 2, so i == 2 below means both attempts failed.
                for (i = 0; i < 2; i++)
                {
                    // 0xff00 is the port-open command; a status of 0 is success, as with every
                    // obdcall.
                    int comzt=obdcall("初始化串口", 0xff00, out outstr);
                    if (comzt == 0)
                    {

                        // The LED is changed through Invoke, and the null check runs again inside
                        // the delegate because it executes later, on the control's thread.
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.Invoke(new Action(() =>
                            {
                                if (myLED_OBD_connected != null)
                                    myLED_OBD_connected.IsLightLed = true;
                            }));
                        LogWrite.WriteInfo("初始化连接成功");

                        initequipsuccess = true;
                        break;
                    }
                    else 
                    {
                        // Sends the close command 0xff03 after a failed open so that the next
                        // attempt starts from a closed port.
                        obdcall("关闭串口", 0xff03, out outstr);
                    }
                }
                
                // Reached only when the loop ran out without a break. After two failures, msg gets
                // the port-open failure text and the connected LED is turned off.
                if (i == 2)
                {
                    LogWrite.WriteInfo("初始化连接失败");
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.Invoke(new Action(() =>
                        {
                            if (myLED_OBD_connected != null)
                                myLED_OBD_connected.IsLightLed = false;
                        }));
                    msg = "串口打开失败";
                    return false;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                // An exception from a call or from an LED update also turns the LED off and
                // returns false, with the exception message in msg.
                msg = ex.Message;

                LogWrite.WriteInfo("初始化连接失败:"+ex.Message);
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    }));
                return false;
            }
        }

        /// <summary>
        /// 在线程里面调用前端指示灯
        /// </summary>
        private void testdelegate() 
        {
            // Never exits. Once a second it lights the data LED, and it never turns the LED off.
            while (true)
            {
                if (myLED_OBD_data != null)
                    myLED_OBD_data.Invoke(new Action(() =>
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                obdGasrealdata tmpbuf = new obdGasrealdata();
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 功能：重新连接
        /// 参数： out:
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean reconnect()
        {
            try
            {
                // Sends no device command. The catch only handles exceptions from the LED update
                // or the logging, so in practice the method reports success.
                if (myLED_OBD_connected != null)
                    myLED_OBD_connected.Invoke(new Action(() =>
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
                    myLED_OBD_connected.Invoke(new Action(() =>
                    {
                        if (myLED_OBD_connected != null)
                            myLED_OBD_connected.IsLightLed = false;
                    }));
                return false;
            }
        }
        /// <summary>
        /// 功能：判断车辆通讯状态
        /// 参数： out:
        /// 返回值：boolean 成功或失败
        /// </summary>
        public Boolean getVCIState(out string code, out string msg)
        {
            // Always reports a connected vehicle with code "0"; startTest relies on this check to
            // go on to the wait thread.
            code = "0";
            msg = "";
            return true;
        }

        /// <summary>
        /// Body of th_wait, started by startTest. The loop runs only once because every branch
        /// returns. Each exit sets isReceivedResult before clearing isWaiting, so a poller that
        /// sees getTestState become true finds the result flag already set.
        /// </summary>
        private void waitanser(object para)
        {
            string outinfo="";
            while (true)
            {
                // Command 0x01 opens the ECU session. If it fails, the code skips every read and
                // takes the failure branch at the end.
                if (obdcall("建立ECU连接", 0x01, out outinfo) == 0)
                {
                    VCIisConnected = true;
                    // A result is built only for the auto test and the new-car test; any other
                    // item ends without a result.
                    if (itemNow == ENUM_STARTTEST_ITEM.STARTTEST_AUTOTEST || itemNow == ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                    {
                        // rllx_intest was set by startTest: 0 for every fuel except "柴油", 1 for
                        // diesel.
                        if (rllx_intest == 0)//汽油
                        {
                            Boolean gasresult = true;
                            obd_gas_result tmpresult = new obd_gas_result();
                            // Every reader called here returns true in the shown code, so the
                            // error logs are not reached. If a device call inside a reader fails,
                            // the matching field keeps that reader's default and collection goes
                            // on.
                            if (!getECUInf(out tmpresult.VIN, out tmpresult.OBD要求, out tmpresult.ODO, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                            }
                                if (!getENGINEOBDInf(out tmpresult.发动机CVN, out tmpresult.发动机CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取发动机CALID失败:" + recievefailmsg);
                                }
                                if (!getHCLOBDInf(out tmpresult.后处理控制单元CVN, out tmpresult.后处理控制单元CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取后处理CALID失败:" + recievefailmsg);
                                }

                                if (!getDTCInf(out tmpresult.OBD故障代码个数, out tmpresult.OBD故障代码, out tmpresult.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }
                                // Outside the new-car test, the four petrol readiness monitors
                                // come from the device. A monitor the device cannot report counts
                                // as complete (1).
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getGasReadyInf(out tmpresult.催化器, out tmpresult.氧传感器, out tmpresult.氧传感器加热器, out tmpresult.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    // In the new-car test, petrol readiness is not read and all
                                    // four monitors count as complete.
                                    tmpresult.催化器 = 1;
                                    tmpresult.氧传感器 = 1;
                                    tmpresult.氧传感器加热器 = 1;
                                    tmpresult.废气再循环 = 1;
                                }
                                if (!getGasIUPR(out tmpresult.催化器组1, out tmpresult.催化器组2, out tmpresult.氧传感器组1, out tmpresult.氧传感器组2, out tmpresult.EVAP, out tmpresult.EGR和VVT, out tmpresult.GPF组1, out tmpresult.GPF组2, out tmpresult.二次空气喷射系统, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }
                                if (!getLampStateInf(out tmpresult.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }
                                // A lamp flag of 1 clears the fault list and sets the count to
                                // "0". With a flag of 0 and no fault text, the flag is raised to
                                // 1, so the flag ends at 0 only when the device reported "1" and
                                // there were fault codes.
                                if (tmpresult.OBD故障指示器点亮 == 1)
                                {
                                    tmpresult.OBD故障代码 = "";
                                    tmpresult.OBD故障代码个数 = "0";
                                }
                                else
                                {
                                    if (tmpresult.OBD故障代码 == "")
                                    {
                                        tmpresult.OBD故障指示器点亮 = 1;
                                    }
                                }
                                // Fixed values for fields this device path does not read:
                                // other-unit CALID and CVN are empty, and the indicator and
                                // communication fields are set to their success values.
                                tmpresult.其他控件单元CALID = "";
                                tmpresult.其他控件单元CVN = "";
                                tmpresult.OBD故障指示器 = 1;
                                tmpresult.OBD通讯情况 = 1;
                                tmpresult.OBD通讯失败原因 = 0;
                                // A lamp flag of 0 fails the vehicle, but no reason text is added
                                // for this case.
                                if (tmpresult.OBD故障指示器点亮 == 0)
                                    gasresult = false;
                                // Set to 1 only when all four monitors are complete. For example,
                                // 1+1+0+1 = 3 is below 4, so the field is 0.
                                tmpresult.就绪状态未完成项目 = tmpresult.催化器 + tmpresult.氧传感器 + tmpresult.氧传感器加热器 + tmpresult.废气再循环 < 4 ? 0 : 1;
                                // The vehicle fails on readiness only when fewer than two monitors
                                // are complete. For example, 1+0+0+0 = 1 fails and appends the
                                // reason, while 3 complete monitors pass this check.
                                if (tmpresult.催化器 + tmpresult.氧传感器 + tmpresult.氧传感器加热器 + tmpresult.废气再循环 < 2)
                                {
                                    gasresult = false;
                                    tmpresult.OBD不合格原因 += "就绪状态未完成|";
                                }

                                // Any non-"0" count fails. For example, two codes give count "2",
                                // so the vehicle fails and the unhandled-code reason is appended.
                                if (tmpresult.OBD故障代码个数 != "0")
                                {
                                    gasresult = false;
                                    tmpresult.OBD不合格原因 += "有未处理故障码|";
                                }
                                
                                // OBD检测结果 is 1 only if none of the lamp, readiness and fault-code
                                // checks cleared gasresult.
                                tmpresult.OBD检测结果 = gasresult ? 1 : 0;
                                gas_result = tmpresult;
                                // The result is published before isWaiting is cleared, so
                                // getGasTestResult finds it once getTestState returns true.
                                isReceivedResult = true;
                                isWaiting = false;
                                return;
                        }
                        else//柴油
                        {
                            Boolean dieselresult = true;
                            // Diesel follows the same order as petrol, with five readiness
                            // monitors, seven IUPR groups and different thresholds.
                            obd_diesel_result tmpresult = new obd_diesel_result();
                            if (!getECUInf(out tmpresult.VIN, out tmpresult.OBD要求, out tmpresult.ODO, out recievefailmsg))
                            {
                                LogWrite.WriteError("读取基本信息失败:" + recievefailmsg);
                            }
                            
                                if (!getENGINEOBDInf(out tmpresult.发动机CVN, out tmpresult.发动机CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取发动机CALID失败:" + recievefailmsg);
                                }
                                if (!getHCLOBDInf(out tmpresult.后处理控制单元CVN, out tmpresult.后处理控制单元CALID, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取后处理CALID失败:" + recievefailmsg);
                                }

                                if (!getDTCInf(out tmpresult.OBD故障代码个数, out tmpresult.OBD故障代码, out tmpresult.MIL点亮后行驶里程, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障码信息失败:" + recievefailmsg);
                                }

                                // In the new-car test, all five diesel monitors are set to
                                // complete without reading the device.
                                if (itemNow != ENUM_STARTTEST_ITEM.STARTTEST_NEWCAROBDTEST)
                                {
                                    if (!getDieselReadyInf(out tmpresult.SCR, out tmpresult.POC, out tmpresult.DOC, out tmpresult.DPF,
                                        out tmpresult.废气再循环, out recievefailmsg))
                                    {
                                        LogWrite.WriteError("读取就绪状态失败:" + recievefailmsg);
                                    }
                                }
                                else
                                {
                                    tmpresult.SCR = 1;
                                    tmpresult.POC = 1;
                                    tmpresult.DOC = 1;
                                    tmpresult.DPF = 1;
                                    tmpresult.废气再循环 = 1;
                                }
                                // getDieselIUPR also returns true every time; any group it could
                                // not read stays at zero.
                                if (!getDieselIUPR(out tmpresult.NMHC催化器监测, out tmpresult.NOx催化器监测, out tmpresult.NOx吸附器监测, out tmpresult.PM捕集器监测,
                                        out tmpresult.废气传感器监测, out tmpresult.EGR和VVT监测, out tmpresult.增压压力监测, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取IUPR失败:" + recievefailmsg);
                                }
                                if (!getLampStateInf(out tmpresult.OBD故障指示器点亮, out recievefailmsg))
                                {
                                    LogWrite.WriteError("读取故障灯状态失败:" + recievefailmsg);
                                }
                                if (tmpresult.OBD故障指示器点亮 == 1)
                                {
                                    tmpresult.OBD故障代码 = "";
                                    tmpresult.OBD故障代码个数 = "0";
                                }
                                else
                                {
                                    if (tmpresult.OBD故障代码 == "")
                                    {
                                        tmpresult.OBD故障指示器点亮 = 1;
                                    }
                                }

                                tmpresult.其他控件单元CALID = "";
                                tmpresult.其他控件单元CVN = "";
                                tmpresult.OBD故障指示器 = 1;
                                tmpresult.OBD通讯情况 = 1;
                                tmpresult.OBD通讯失败原因 = 0;
                                // Sets the lamp flag from the fault count alone: "0" gives 1 and
                                // any other count gives 0. This replaces both the device lamp
                                // reading and the adjustment above.
                                tmpresult.OBD故障指示器点亮 = (tmpresult.OBD故障代码个数 == "0" ? 1 : 0);
                                if (tmpresult.OBD故障指示器点亮 == 0)
                                    dieselresult = false;
                                // Set to 1 only when all five monitors are complete. For example,
                                // a sum of 4 gives 0.
                                tmpresult.就绪状态未完成项目 = tmpresult.SCR + tmpresult.POC + tmpresult.DOC + tmpresult.DPF + tmpresult.废气再循环 < 5 ? 0 : 1;
                                // Fails on readiness when fewer than three of the five monitors
                                // are complete. For example, a sum of 2 fails and appends the
                                // reason text.
                                if (tmpresult.SCR + tmpresult.POC + tmpresult.DOC + tmpresult.DPF + tmpresult.废气再循环 < 3)
                                {
                                    dieselresult = false;
                                    tmpresult.OBD不合格原因 += "就绪状态未完成|";
                                }

                                if (tmpresult.OBD故障代码个数 != "0")
                                {
                                    dieselresult = false;
                                    tmpresult.OBD不合格原因 += "有未处理故障码|";
                                }
                                
                                // Passes only if none of the checks cleared dieselresult; a
                                // non-"0" fault count fails both the lamp check and the fault-code
                                // check.
                                tmpresult.OBD检测结果 = dieselresult ? 1 : 0;
                                diesel_result = tmpresult;
                                isReceivedResult = true;
                                isWaiting = false;
                                return;
                        }
                    }
                    else
                    {
                        // For other test items, isReceivedResult stays false and recievefailmsg is
                        // not updated, so the result getters return false with whatever text
                        // recievefailmsg already holds.
                        isReceivedResult = false;
                        isWaiting = false;
                        return;
                    }
                }
                else
                {
                    // The session failed to open, so the result getters return false with this
                    // message.
                    recievefailmsg = "连接ECU通讯不成功";
                    isWaiting = false;
                    isReceivedResult = false;
                    return;
                }
            }
        }



        private Boolean getGasIUPR(out IUPR_Data 催化器组1, out IUPR_Data 催化器组2, out IUPR_Data 氧传感器组1, out IUPR_Data 氧传感器组2, out IUPR_Data EVAP,
    out IUPR_Data EGR和VVT, out IUPR_Data GPF组1, out IUPR_Data GPF组2, out IUPR_Data 二次空气喷射系统,
    out string msg)
        {
            // All nine groups start at zero, and a group whose call fails or whose reply is
            // malformed keeps those zeros.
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
            string outstr;
            // Each reply is split on '|' into three fields, in this order: FinishTimesInCondition,
            // FinishTimes and IUPRRate. For example, "5|20|0.25" sets them to "5", "20" and
            // "0.25". A reply with fewer than three fields throws inside the try: the fields
            // before the missing one are kept and the exception is swallowed.
            if (obdcall("IUPR_催化器1", 0x201, out outstr) == 0)
            {
                try
                {
                    催化器组1.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    催化器组1.FinishTimes = outstr.Split('|')[1].ToString();
                    催化器组1.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_催化器2", 0x202, out outstr) == 0)
            {
                try
                {
                    催化器组2.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    催化器组2.FinishTimes = outstr.Split('|')[1].ToString();
                    催化器组2.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }

            }

            if (obdcall("IUPR_前氧传感器 组1", 0x203, out outstr) == 0)
            {
                try
                {
                    氧传感器组1.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    氧传感器组1.FinishTimes = outstr.Split('|')[1].ToString();
                    氧传感器组1.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }

            }

            if (obdcall("IUPR_前氧传感器 组2", 0x204, out outstr) == 0)
            {
                try
                {
                    氧传感器组2.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    氧传感器组2.FinishTimes = outstr.Split('|')[1].ToString();
                    氧传感器组2.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }

            }

            // The 0x205 reply fills the EGR和VVT group. No command is sent for EVAP, so EVAP stays
            // zeroed.
            if (obdcall("IUPR_废气再循环", 0x205, out outstr) == 0)
            {
                try
                {
                    EGR和VVT.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    EGR和VVT.FinishTimes = outstr.Split('|')[1].ToString();
                    EGR和VVT.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }

            }

            // The 0x206 reply fills the secondary-air group in the same three-field format.
            if (obdcall("IUPR_二次空气喷射系统", 0x206, out outstr) == 0)
            {
                try
                {
                    二次空气喷射系统.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    二次空气喷射系统.FinishTimes = outstr.Split('|')[1].ToString();
                    二次空气喷射系统.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }

            }

            // The rear oxygen-sensor ids 0x208 and 0x209 are still sent, but their replies are not
            // stored in any output.
            if (obdcall("IUPR_后氧传感器 组1", 0x208, out outstr) == 0)
            {
                try { }
                catch { }
            }

            if (obdcall("IUPR_后氧传感器 组2", 0x209, out outstr) == 0)
            {
                try { }
                catch { }
            }

            // The particulate-filter groups use ids 0x20A and 0x20B; there is no request for 0x207
            // between them.
            if (obdcall("IUPR_颗粒过滤 组1", 0x20A, out outstr) == 0)
            {
                try
                {
                    GPF组1.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    GPF组1.FinishTimes = outstr.Split('|')[1].ToString();
                    GPF组1.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }

            if (obdcall("IUPR_颗粒过滤 组2", 0x20B, out outstr) == 0)
            {
                try
                {
                    GPF组2.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    GPF组2.FinishTimes = outstr.Split('|')[1].ToString();
                    GPF组2.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }

            // Returns true whatever the individual calls returned, so callers cannot detect a
            // failed group from this value.
            return true;
        }

        /// <summary>
        /// 功能：读取IUPR (普通，已包含类型)
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getDieselIUPR(out IUPR_Data NMHC催化器监测, out IUPR_Data NOx催化器监测, out IUPR_Data NOx吸附器监测, out IUPR_Data PM捕集器监测,
        out IUPR_Data 废气传感器监测, out IUPR_Data EGR和VVT监测, out IUPR_Data 增压压力监测,
        out string msg)
        {
            // Seven diesel groups, requested with consecutive ids 0x20C through 0x212. Each reply
            // is split into the same three '|' fields as in getGasIUPR.
            NMHC催化器监测 = new IUPR_Data(0, 0, 0);
            NOx催化器监测 = new IUPR_Data(0, 0, 0);
            NOx吸附器监测 = new IUPR_Data(0, 0, 0);
            PM捕集器监测 = new IUPR_Data(0, 0, 0);
            废气传感器监测 = new IUPR_Data(0, 0, 0);
            EGR和VVT监测 = new IUPR_Data(0, 0, 0);
            增压压力监测 = new IUPR_Data(0, 0, 0);
            msg = "";
            string outstr;
            // A failed call or a short reply leaves the group at zero or only partly filled, in
            // the same way as in the petrol IUPR reader.
            if (obdcall("IUPR_NMHC催化器监测", 0x20C, out outstr) == 0)
            {
                try
                {
                    NMHC催化器监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    NMHC催化器监测.FinishTimes = outstr.Split('|')[1].ToString();
                    NMHC催化器监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_NOx催化器监测", 0x20D, out outstr) == 0)
            {
                try
                {
                    NOx催化器监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    NOx催化器监测.FinishTimes = outstr.Split('|')[1].ToString();
                    NOx催化器监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_NOx吸附器监测", 0x20E, out outstr) == 0)
            {
                try
                {
                    NOx吸附器监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    NOx吸附器监测.FinishTimes = outstr.Split('|')[1].ToString();
                    NOx吸附器监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_PM捕集器监测", 0x20F, out outstr) == 0)
            {
                try
                {
                    PM捕集器监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    PM捕集器监测.FinishTimes = outstr.Split('|')[1].ToString();
                    PM捕集器监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_废气传感器监测", 0x210, out outstr) == 0)
            {
                try
                {
                    废气传感器监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    废气传感器监测.FinishTimes = outstr.Split('|')[1].ToString();
                    废气传感器监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_EGR和VVT监测", 0x211, out outstr) == 0)
            {
                try
                {
                    EGR和VVT监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    EGR和VVT监测.FinishTimes = outstr.Split('|')[1].ToString();
                    EGR和VVT监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            if (obdcall("IUPR_增压压力监测", 0x212, out outstr) == 0)
            {
                try
                {
                    增压压力监测.FinishTimesInCondition = outstr.Split('|')[0].ToString();
                    增压压力监测.FinishTimes = outstr.Split('|')[1].ToString();
                    增压压力监测.IUPRRate = outstr.Split('|')[2].ToString();
                }
                catch { }
            }
            // Always true, whatever happened to the individual groups.
            return true;

        }

        private int obdcall(string functionname,uint id, out string infoStr)
        {
            infoStr = "";
            // 2 is returned when an exception happens before obdCall has set a status, so callers
            // treat it as a failure, like any non-zero status.
            int zt = 2;
            try
            {
                LogWrite.WriteInfo("[" + functionname + "]-obdCall(id=" + id.ToString("X") + ")");
                // A 128-byte unmanaged buffer receives the reply text from the native call.
                IntPtr PBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
                // A zero first byte makes the buffer read as an empty string if the native call
                // writes nothing into it.
                System.Runtime.InteropServices.Marshal.WriteByte(PBuffer, 0);
                zt = ZYDLL.obdCall(id, PBuffer);
                // The reply is read as a zero-terminated ANSI string before the buffer is freed on
                // the next lines.
                infoStr = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(PBuffer);
                Console.WriteLine(infoStr.ToString());
                System.Runtime.InteropServices.Marshal.FreeHGlobal(PBuffer);
                // Callers then always get a non-null string on the normal path. The exception path
                // leaves the empty string set at the start.
                if (infoStr == null)
                    infoStr = "";
                LogWrite.WriteInfo("[" + functionname + "]-返回=" + zt.ToString() + "|infoStr=" + infoStr);
            }
            catch (Exception ex)
            {
                LogWrite.WriteInfo("[" + functionname + "]-obdCall(id=" + id.ToString("X") + ")发生异常:" + ex.Message);
            }
            // Callers compare the result with 0 only; they never look at the specific non-zero
            // codes.
            return zt;
        }

        /// <summary>
        /// 功能：读取ECU信息
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getECUInf(out string VIN, out string OBDtype, out string ljxslc, out string msg)
        {
            VIN = "";
            msg = "";
            OBDtype = "";
            ljxslc = "";
            string outstr = "";
            // VIN, OBD type and odometer are taken as the raw reply text. A failed call leaves the
            // field as an empty string.
            if (obdcall("取VIN", 0x303, out outstr) == 0)
                VIN = outstr;

            if (obdcall("取OBD类型", 0x302, out outstr) == 0)
                OBDtype = outstr;

            if (obdcall("取累计行驶里程", 0x301, out outstr) == 0)
                ljxslc = outstr;
            return true;
        }

        /// <summary>
        /// 功能：读取OBD信息()
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getOBDInf(out string CVN, out string CALID, out string msg)
        {
            CVN = "";
            CALID = "";
            msg = "";
            string outstr = "";
            // Only the first '|' segment of the reply is kept. For example, "ABC|DEF" gives "ABC".
            if (obdcall("取控制单元CALID", 0x305, out outstr) == 0)
                CALID = outstr.Split('|')[0].ToString();

            if (obdcall("取控制单元CVN", 0x306, out outstr) == 0)
                CVN = outstr.Split('|')[0].ToString();
            return true;
        }

        /// <summary>
        /// 功能：读取ENGINEOBD信息()
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getENGINEOBDInf(out string CVN, out string CALID, out string msg)
        {
            CVN = "";
            CALID = "";
            msg = "";
            string outstr = "";
            // For the engine unit, CALID is requested with 0x308 and CVN with 0x307, and only the
            // first '|' segment of each reply is kept.
            if (obdcall("取控制单元CALID", 0x308, out outstr) == 0)
                CALID = outstr.Split('|')[0].ToString();

            if (obdcall("取控制单元CVN", 0x307, out outstr) == 0)
                CVN = outstr.Split('|')[0].ToString();
            return true;
        }

        /// <summary>
        /// 功能：读取HCLOBD信息()
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getHCLOBDInf(out string CVN, out string CALID, out string msg)
        {
            CVN = "";
            CALID = "";
            msg = "";
            string outstr = "";
            // For the aftertreatment unit, CALID uses 0x30a and CVN uses 0x309, again keeping the
            // first segment.
            if (obdcall("取后处理CALID",0x30a, out outstr) == 0)
                CALID = outstr.Split('|')[0].ToString();

            if (obdcall("取后处理CVN", 0x309, out outstr) == 0)
                CVN = outstr.Split('|')[0].ToString();
            return true;
        }

        /// <summary>
        /// 功能：读取DTC信息()
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getDTCInf(out string count, out string content, out string mileage, out string msg)
        {
            // If the fault call fails, count stays "0" and content stays empty, which the result
            // code treats as no faults.
            count = "0";
            content = "";
            mileage = "";
            msg = "";
            string outstr = "";
            if (obdcall("读取故障信息", 0x405, out outstr) == 0)
            {
                content = outstr.Trim();
                // An empty reply, or one containing "无故障", is treated as no faults.
                if (content != "" && !content.Contains("无故障"))
                {
                    // The replacement order matters: existing ':' become '-' before ',' is turned
                    // into ':', and '|' becomes the ';' list separator. For example,
                    // "P0101,x|P0202,y" becomes "P0101:x;P0202:y".
                    content = content.Replace(":", "-");
                    content = content.Replace(",", ":");
                    content = content.Replace("|", ";");
                    // The count is the number of ';'-separated entries, so the example above gives
                    // "2". A single code with no '|' gives "1".
                    count = content.Split(';').Count().ToString();
                }
                else
                {
                    content = "";
                    count = "0";
                }
            }
            // The mileage reply from 0x402 is stored unparsed. A failed call leaves it empty.
            if (obdcall("读取故障里程", 0x402, out outstr) == 0)
                mileage = outstr;
            return true;
        }

        /// <summary>
        /// 功能：读取故障灯状态()
        /// 参数： out: 设备返回"1"时为0，否则为1
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getLampStateInf(out int 故障灯是否点亮, out string msg)
        {
            // A failed call leaves the flag at 0, which the petrol path can still raise to 1 when
            // there are no fault codes.
            故障灯是否点亮 = 0;
            msg = "";
            string outstr = "";
            if (obdcall("读取故障灯状态", 0x401, out outstr) == 0)
            {
                // The comparison is made after Trim, so " 1 " also gives 0; any other text,
                // including an empty reply, gives 1.
                故障灯是否点亮 = outstr.Trim()=="1" ? 0 : 1;
            }
            return true;
        }

        /// <summary>
        /// 功能：读取汽油READY(计数式，已包含类型)
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getGasReadyInf(out int 催化器, out int 氧传感器, out int 氧传感器加热器, out int 废气再循环
            , out string msg)
        {
            // All monitors start as complete. A monitor becomes 0 only when its call succeeds and
            // the reply contains "未完成", so a failed call counts as complete.
            催化器 = 1;
            氧传感器 = 1;
            氧传感器加热器 = 1;
            废气再循环 = 1;
            msg = "";
            string outstr = "";
            // The four monitors use ids 0x05, 0x09, 0x0A and 0x0B, and each reply is tested for
            // the same text.
            if (obdcall("取催化转换器监测", 0x05, out outstr) == 0)
                催化器 = outstr.Contains("未完成") ? 0 : 1;

            if (obdcall("取氧传感器监测", 0x09, out outstr) == 0)
                氧传感器 = outstr.Contains("未完成") ? 0 : 1;

            if (obdcall("取氧传感器加热器监测", 0x0A, out outstr) == 0)
                氧传感器加热器 = outstr.Contains("未完成") ? 0 : 1;

            if (obdcall("取EGR或VVT系统监测", 0x0B, out outstr) == 0)
                废气再循环 = outstr.Contains("未完成") ? 0 : 1;

            return true;
        }


        /// <summary>
        /// 功能：读取柴油READY(计数式，已包含类型)
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getDieselReadyInf(out int SCR, out int POC, out int DOC, out int DPF, out int 废气再循环
            , out string msg)
        {
            // All five diesel monitors start as complete. Only the EGR/VVT monitor is queried
            // below, so SCR, POC, DOC and DPF always stay 1.
            SCR = 1;
            POC = 1;
            DOC = 1;
            DPF = 1;
            废气再循环 = 1;
            msg = "";
            string outstr = "";

            // Uses the same 0x0B command and the same "未完成" test as the petrol reader.
            if (obdcall("取EGR或VVT系统监测", 0x0B, out outstr) == 0)
                废气再循环 = outstr.Contains("未完成") ? 0 : 1;

            return true;
        }

        /// <summary>
        /// 功能：读取实时汽油数据(100帧)
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getGasRealData(out obdGasrealdata gasdata)
        {
            // The frame starts with head byte 0x02 and length 0x64 (100), and ends with frameend
            // 0x03. The fields are filled, and then the struct is serialized by the caller.
            gasdata = new obdGasrealdata();
            gasdata.framehead = 0x02;
            // Any reply that does not parse as a double, and any field whose call fails, becomes
            // 0.
            gasdata.length = 0x64;
            double temp;
            string outstr = "";
            if (obdcall("节气门开度", 0x101, out outstr) == 0)
                gasdata.jqmjdkd = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("计算负荷值", 0x102, out outstr) == 0)
                gasdata.jsfhz = double.TryParse(outstr, out temp) ? temp : 0;

            // The mA reading (0x108) is requested only when the mV request (0x107) fails, and both
            // fill the same field.
            if (obdcall("氧传感信号(mV)", 0x107, out outstr) == 0)
                gasdata.qycgqxh = double.TryParse(outstr, out temp) ? temp : 0;
            else if (obdcall("氧传感信号(mA)", 0x108, out outstr) == 0)
                gasdata.qycgqxh = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("过量空气系数", 0x109, out outstr) == 0)
                gasdata.lambda = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("车速", 0x103, out outstr) == 0)
                gasdata.speed = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("发动机转速", 0x104, out outstr) == 0)
                gasdata.rotatespeed = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("进气量", 0x106, out outstr) == 0)
                gasdata.jql = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("进气压力", 0x105, out outstr) == 0)
                gasdata.jqyl = double.TryParse(outstr, out temp) ? temp : 0;

            if (obdcall("冷却液温度", 0x114, out outstr) == 0)
                gasdata.nqywd = double.TryParse(outstr, out temp) ? temp : 0;
            // The yw field copies the coolant temperature read just above, and cs is always 0.
            gasdata.yw =gasdata.nqywd;
            gasdata.cs = 0;
            gasdata.frameend = 0x03;
            return true;
        }

        /// <summary>
        /// 功能：读取实时柴油数据(140帧)
        /// 参数： out: 
        /// 返回值：boolean 成功或失败
        /// </summary>
        private Boolean getDieselRealData(out obdDesrealdata diedata)
        {
                // Diesel frames use head byte 0x01 and length 0x8c (140), with the same 0x03 end
                // byte and the same parse-or-zero rule for each field.
                diedata = new obdDesrealdata();
                diedata.framehead = 0x01;
                diedata.length = 0x8c;

                double temp;
                string outstr = "";

                if (obdcall("油门开度", 0x101, out outstr) == 0)
                    diedata.ymkd = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("车速", 0x103, out outstr) == 0)
                    diedata.speed = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("发动机转速", 0x104, out outstr) == 0)
                    diedata.rotatespeed = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("进气量", 0x106, out outstr) == 0)
                    diedata.jql = double.TryParse(outstr, out temp) ? temp : 0;

                // Ids 0x10b to 0x113 are diesel-only quantities. Throttle, speed, rpm, intake and
                // coolant reuse the petrol ids.
                if (obdcall("增压压力", 0x10b, out outstr) == 0)
                    diedata.zyyl = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("氮氧传感器浓度(ppm)", 0x10c, out outstr) == 0)
                    diedata.nond = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("尿素喷射量(L/h)", 0x10d, out outstr) == 0)
                    diedata.nspsl = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("排气温度(degC)/(℃)", 0x10e, out outstr) == 0)
                    diedata.wd = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("颗粒捕集器压差(kPa)", 0x10f, out outstr) == 0)
                    diedata.klbjqyc = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("EGR开度(%)", 0x110, out outstr) == 0)
                    diedata.EGRkd = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("燃油喷射压力(bar)", 0x111, out outstr) == 0)
                    diedata.rypsyl = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("发动机功率(kw)", 0x112, out outstr) == 0)
                    diedata.power = double.TryParse(outstr, out temp) ? temp : 0;

                if (obdcall("耗油量(L/h)", 0x113, out outstr) == 0)
                    diedata.hyl = double.TryParse(outstr, out temp) ? temp : 0;
                
                if (obdcall("冷却液温度", 0x114, out outstr) == 0)
                    diedata.nqywd = double.TryParse(outstr, out temp) ? temp : 0;

                diedata.yw = diedata.nqywd; 
                diedata.cs = 0;
                diedata.frameend = 0x03;
                return true;
        }

        private void m_tSend_Gas_Elapsed()
        {
            // Each cycle sleeps about 500 ms in total, plus the time spent on the device reads,
            // and it checks isReading only at the top of the loop.
            while (isReading)
            {
                if(myLED_OBD_data!=null)
                    myLED_OBD_data.Invoke(new Action(() =>
            {
                myLED_OBD_data.IsLightLed = true;
            }));
                obdGasrealdata gasdata=new obdGasrealdata();
                if (getGasRealData(out gasdata))
                {
                    // SendMessage runs on a new thread for each frame with the serialized struct
                    // bytes, and the loop does not wait for it.
                    Thread th = new Thread(new ParameterizedThreadStart(SendMessage));
                    th.Start(Struct_Transform.StructToBytes(gasdata) );
                    // index was reset to 1 by startTest and goes up by one for each frame.
                    this.OnUploadGasRT((index++).ToString(), vin, gasdata);
                }
                // The data LED stays lit for 200 ms of each cycle and is off for the remaining 300
                // ms.
                Thread.Sleep(200);

                if(myLED_OBD_data!=null)
                    myLED_OBD_data.Invoke(new Action(() =>
                {
                    myLED_OBD_data.IsLightLed = false;
                }));
                Thread.Sleep(300);
            }
        }

        private void m_tSend_Diesel_Elapsed()
        {
            while (isReading)
            {
                // Same cycle as the petrol loop, but it builds diesel frames and raises
                // OnUploadDiesRT.
                if(myLED_OBD_data!=null)
                    myLED_OBD_data.Invoke(new Action(() =>
                {
                    myLED_OBD_data.IsLightLed = true;
                }));
                obdDesrealdata diedata = new obdDesrealdata();
                if (getDieselRealData(out diedata))
                {
                    Thread th = new Thread(new ParameterizedThreadStart(SendMessage));
                    th.Start(Struct_Transform.StructToBytes(diedata));
                    this.OnUploadDiesRT((index++).ToString(), vin, diedata);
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
        public override bool startService(out string msg)
        {
            LogWrite.WriteInfo("接口[开启服务]");
            // Starting the service only opens the port; the fuel type is sent later, by startTest.
            if (!init_equipment(out msg))
            {
                return false;
            }
            return true;
        }

        public override bool stopService(out string msg)
        {
            LogWrite.WriteInfo("接口[结束服务]");
            msg = "";
            try
            {
                // Only the test wait thread is aborted here; a running live-data thread keeps
                // going until endGetData.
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
        /// 功能：主车辆检测线程 读取数据 判断数据（自动化检测在用）
        /// 参数：
        ///     输入  VIN
        ///     输入  obd类型
        ///     输出 msg
        /// 返回值：boolean
        /// </summary>
        public override bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "")
        {
            // The test item, index and vin are kept in inherited fields that waitanser and the
            // live-data loops read later.
            this.itemNow = item;
            index = 1;
            this.vin = vin;
            LogWrite.WriteInfo("接口[开始检测]");
            // Only the exact string "柴油" selects diesel; any other value selects the petrol path.
            if (rllx == "柴油")
                rllx_intest = 1;
            else
                rllx_intest = 0;
            msg = "";

            try
            {
                // A running live-data stream is aborted before the device is switched to the new
                // fuel type.
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
            }
            catch { }
            string tmp_outstr;
                // Sends 0xFF01 for petrol or 0xFF02 for diesel. If it fails, the method returns
                // false and no wait thread is started.
                int comzt = obdcall("设置OBD诊断类型为" + rllx, (uint)(rllx_intest == 0 ? 0xFF01 : 0xFF02), out tmp_outstr);
                if (comzt == 0)
                {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.Invoke(new Action(() =>
                        {
                            if (myLED_OBD_connected != null)
                                myLED_OBD_connected.IsLightLed = true;
                        }));
                    LogWrite.WriteInfo("初始化连接成功");

                    // Success here also allows startGetGasData and startGetDieselData to run, even
                    // without init_equipment.
                    initequipsuccess = true;
                }
                else
                {
                    LogWrite.WriteError("初始化连接失败,comzt="+comzt.ToString());
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.Invoke(new Action(() =>
                        {
                            if (myLED_OBD_connected != null)
                                myLED_OBD_connected.IsLightLed = false;
                        }));
                    // A failed type switch blocks later live-data requests until a later call
                    // succeeds.
                    initequipsuccess = false;
                    return false;
                }
            //开启等待线程
            string code;
            // getVCIState always returns true, so the else branch always runs.
            if (!getVCIState(out code, out msg))
                return false;
            else
            {
                // The flags are reset before the new thread starts, so a poll made in between
                // still sees the test as waiting, with no result yet.
                isReceivedResult = false;
                isWaiting = true;
                // wait_process is inherited; it is set to 1 here and to 0 in endTest.
                wait_process = 1;

                try
                {
                    // Any earlier wait thread is aborted so that only one waitanser can write the
                    // shared result fields.
                    if (th_wait != null)
                        th_wait.Abort();
                }
                catch { }
                // The "" argument is passed to waitanser, which does not use it.
                th_wait = new Thread(new ParameterizedThreadStart(waitanser));
                th_wait.Start("");
                return true;
            }
        }

        public override bool endTest(out string msg)
        {
            LogWrite.WriteInfo("接口[结束检测]");
            msg = "";
            // Clearing both flags makes getTestState report ready and makes the result getters
            // return false.
            isReceivedResult = false;
            isWaiting = false;
            wait_process = 0;
            try
            {
                // An exception from Abort is returned through msg and logged, and the method then
                // returns false.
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
        public override bool startGetGasData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取汽油数据]");
            msg = "";
            // initequipsuccess comes from init_equipment or startTest, so the port must have
            // opened before any stream can start.
            if (!initequipsuccess)
            {
                msg = "OBD未初始化成功，无法发送数据";
                return false;
            }
            try
            {
                    isReading = true;//设置读取实时数据标志的
                    // Any previous live-data thread, gas or diesel, is aborted before this one
                    // starts, so only one loop uses m_tSend.
                    if (m_tSend != null)
                    {
                        m_tSend.Abort();
                    }
                    // The thread method takes no parameter and reads the device on each cycle
                    // until isReading becomes false.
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

        public override bool startGetDieselData(out string msg)
        {
            LogWrite.WriteInfo("接口[开始获取柴油数据]");
            msg = "";
            if (!initequipsuccess)
            {
                msg = "OBD未初始化成功，无法发送数据";
                return false;
            }
            try
            {
                    // Same sequence as startGetGasData, but it starts the diesel frame loop.
                    isReading = true;//设置读取实时数据标志的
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

        public override bool endGetData(out string msg)
        {
            LogWrite.WriteInfo("接口[停止获取实时数据]");
            msg = "";
            // Clearing the flag lets the loop leave normally at its next check.
            isReading = false;
            // The 1000 ms wait is longer than one loop cycle of about 500 ms plus reads, so the
            // loop has time to finish before the Abort call below.
            System.Threading.Thread.Sleep(1000);
            try
            {
                // If the thread has already ended, the Abort here has no effect.
                if (m_tSend != null)
                    m_tSend.Abort();
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
        public override bool getTestState()
        {
            LogWrite.WriteInfo("接口[获取OBD检测状态]");
            // Before any startTest, isWaiting is false, so this reports true.
            if (isWaiting)//等待中返回false
                return false;
            else//否则返回真
                return true;
        }
        public override bool getVCIState()
        {
            // VCIisConnected is set only by waitanser when the ECU session opens; nothing in this
            // class clears it.
            if (VCIisConnected)
                return true;
            else
                return false;
        }
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取汽油检测结果]");
            result = new obd_gas_result();
            msg = "";
            // When the flag is false, result stays a new empty struct and msg carries
            // recievefailmsg.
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
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            LogWrite.WriteInfo("接口[获取柴油检测结果]");
            result = new obd_diesel_result();
            msg = "";
            // Same rule as the petrol getter, reading diesel_result instead.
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
}
