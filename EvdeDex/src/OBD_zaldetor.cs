/*
 * Bridges an OBD test-station interface to an on-board diagnostic client that connects to a TCP
 * server listening on port 60100. The server is created and started in ServiceStart. startTest
 * sends an encoded plate/VIN command over it. getTestState polls the server's received flags, and
 * the getGasTestResult or getDieselTestResult methods turn the reply, either an INI result file or
 * a JSON string, into a result struct of 0/1 flags and text fields. For real-time data, a single
 * background thread repeatedly sends one encoded request, waits for the server to flag a reply,
 * and forwards the decoded struct. The server, the last encoded command and that thread are fields
 * shared by every method here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ini;

namespace EvdeDex
{
    /// <summary>
    /// vin, index, itemNow, VCIisConnected, the two LED controls, SendMessage and the OnUpload
    /// methods are not declared in this class. Here they hold the current VIN, an upload sequence
    /// number, the requested test item and a connected flag.
    /// </summary>
    public class OBD_zaldetor : OBD_parent
    {
        #region 变量定义

        /// <summary>
        /// Parameterless callback type; the constructor binds an instance to UpdateLedMethod so the
        /// data LED can be toggled through a delegate.
        /// </summary>
        public delegate void UpdateLed();
        public UpdateLed updateled;

        #endregion

        /// <summary>
        /// Subscribed to the server's OutMsg event in ServiceStart; the body is empty, so messages
        /// raised there are dropped.
        /// </summary>
        public static void OutMsgTask(String msg)
        {
        }

        /// <summary>
        /// Called with status text at each start and stop step below; the body is empty, so those
        /// texts are not shown anywhere.
        /// </summary>
        private static void OutMsgForm(String msg)
        {
        }

        /// <summary>
        /// Within this class the server is assigned only in ServiceStart, so startService must run
        /// before any method that dereferences it; the same instance is reused across stop and
        /// start.
        /// </summary>
        private ZaldetorTcpTwoServer m_tsServer = null;
        /// <summary>
        /// The last encoded command. It is written before a polling thread starts because that
        /// thread reads it on every cycle, and startTest also overwrites it.
        /// </summary>
        private Byte[] m_baSendData = null;
        /// <summary>
        /// The one real-time polling thread. Each starter aborts the previous thread before
        /// replacing it, so at most one loop sends commands at a time.
        /// </summary>
        private Thread m_tSend = null;
        /// <summary>
        /// Null after a successful ServiceStart, otherwise the exception message from the last
        /// attempt; startService turns it into its return value.
        /// </summary>
        private String m_sServiceError = null;

        /// <summary>
        /// Order matters only in that the LED delegate exists before initServer runs. No TCP server
        /// is created here; that waits for ServiceStart.
        /// </summary>
        public OBD_zaldetor()
        {
            InitForm();
            updateled = new UpdateLed(UpdateLedMethod);
            initServer();
        }

        #region 自定义函数

        /// <summary>
        /// 初始化列表框
        /// </summary>
        private void initListView()
        {
        }

        /// <summary>
        /// 车载诊断仪连接状态任务
        /// </summary>
        /// <param name="item"></param>
        private void OutClientTask(string[] item)
        {
            // item lists the connected clients reported by the server's OutClient event. Any
            // non-empty list lights the connection LED and an empty list turns it off. Invoke runs
            // the change on the control's owning thread because the event is raised by the socket
            // server.
            if (item.Count() > 0)
            {
                // The null test is repeated inside the lambda because the field is read again when
                // the delegate runs on the UI thread.
                if(myLED_OBD_connected!=null)myLED_OBD_connected.Invoke(new Action(() =>
                 {
                     if (myLED_OBD_connected != null)
                         myLED_OBD_connected.IsLightLed = true;
                 }));
            }
            else
            {
                if (myLED_OBD_connected != null) myLED_OBD_connected.Invoke(new Action(() =>
                {
                    if (myLED_OBD_connected != null)
                        myLED_OBD_connected.IsLightLed = false;
                }));
            }
        }

        private void JBTOBD_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitForm()
        {
            initListView();

            List<String> ipp = CommonOperator.GetLocalIp();
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        private void ServiceStart()
        {
            // Clearing the error first keeps a failure from an earlier attempt from being reported
            // after a later success.
            OutMsgForm("服务启动");
            m_sServiceError = null;
            LogWrite.WriteInfo(Environment.CurrentDirectory);
            try
            {
                // The server and its two event subscriptions are created once; a second start
                // after a stop reuses them, so the handlers are not attached twice.
                if (m_tsServer == null)
                {
                    Int32 iLocalPort = 60100;
                    m_tsServer = new ZaldetorTcpTwoServer(iLocalPort);
                    m_tsServer.OutMsg += new AsyncSocketTCPServer.OutMsgHandler(OutMsgTask);
                    m_tsServer.OutClient += new AsyncSocketTCPServer.OutClientHandler(OutClientTask);
                }
                // IsOutHexData is static, so this setting applies to every AsyncSocketTCPServer,
                // not just this instance.
                AsyncSocketTCPServer.IsOutHexData = false;
                m_tsServer.Start();
            }
            catch (Exception e)
            {
                // The exception is not rethrown; startService reads this message to return false
                // with it.
                m_sServiceError = e.Message;
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        private void ServiceStop()
        {
            OutMsgForm("服务停止");
            try
            {
                // If the server was never created this throws NullReferenceException, which the
                // empty catch absorbs like any other Stop failure, so nothing is reported.
                m_tsServer.Stop();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="sender">发送节点</param>
        /// <param name="e">事件</param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            ServiceStart();
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        /// <param name="sender">发送节点</param>
        /// <param name="e">事件</param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ServiceStop();
        }

        private void buttonGetData_Click(object sender, EventArgs e)
        {
            // With no connected client nothing is sent and no thread is started.
            if (m_tsServer.GetClientCount == 0)
                return;
            try
            {
                // state is fixed at 0 here, so this handler takes the gasoline branch and starts
                // m_tSend_Gas_Elapsed.
                int state = 0;
                switch (state)
                {
                    case 0:
                        // The command is stored before the thread starts because the loop reads
                        // m_baSendData on every cycle.
                        m_baSendData = GetSingleGasoline();
                        if (m_tSend != null)
                        {
                            // The previous loop is aborted first so two threads never send at once
                            // or share the upload counter.
                            m_tSend.Abort();
                        }
                        m_tSend = new Thread(new ThreadStart(m_tSend_Gas_Elapsed));
                        m_tSend.Start();
                        break;
                    case 1:
                        m_baSendData = GetSingleDiesel();
                        if (m_tSend != null)
                        {
                            m_tSend.Abort();
                        }
                        m_tSend = new Thread(new ThreadStart(m_tSend_Diesel_Elapsed));
                        m_tSend.Start();
                        break;
                }
                OutMsgForm("开始采集实时数据");
            }
            catch (Exception)
            {
            }
        }

        private void buttonStopData_Click(object sender, EventArgs e)
        {
            // Aborting is the only way out of the polling loops, which run while(true).
            if (m_tSend != null)
            {
                m_tSend.Abort();
            }
            OutMsgForm("停止采集实时数据");
        }

        public void UpdateLedMethod()
        {
            // Flips the current state, so two calls return the LED to where it was. It touches the
            // control directly and must run on the control's own thread.
            myLED_OBD_data.IsLightLed = !myLED_OBD_data.IsLightLed;
        }

        /// <summary>
        /// Resends the stored command every 500 ms until the thread is aborted, without looking at
        /// any reply.
        /// </summary>
        private void m_tSend_Elapsed()
        {
            while (true)
            {
                m_tsServer.SendCmd(m_baSendData);
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Each cycle lights the data LED, clears the server's gas flag, sends the request and
        /// gives the server 300 ms to set the flag while the reply is parsed. It then turns the LED
        /// off and, if a reply arrived, forwards it, then sleeps 500 ms, so one cycle takes about
        /// 800 ms plus send time. The empty catch keeps the loop going after any error, including a
        /// failed Invoke.
        /// </summary>
        private void m_tSend_Gas_Elapsed()
        {
            while (true)
            {
                try
                {
                    if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() =>
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                    // The flag is cleared before sending so a reply from an earlier cycle is not
                    // counted again.
                    m_tsServer.isReceivedGasData = false;
                    m_tsServer.SendCmd(m_baSendData);
                    Thread.Sleep(300);
                    if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() =>
                    {
                        myLED_OBD_data.IsLightLed = false;
                    }));
                    if (m_tsServer.isReceivedGasData)
                    {
                        // The gasdata struct is serialized to bytes and passed to SendMessage on
                        // its own thread, so a slow send does not delay the next poll.
                        Thread thread = new Thread(new ParameterizedThreadStart(SendMessage));
                        thread.Start(Struct_Transform.StructToBytes(m_tsServer.gasdata));
                        // index is post-incremented. After startTest sets it to 1, the first
                        // upload is numbered "1" and the next "2".
                        OnUploadGasRT((index++).ToString(), vin, m_tsServer.gasdata);
                    }
                }
                catch { }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Same cycle as m_tSend_Gas_Elapsed, but it uses the diesel flag, the diedata struct and
        /// OnUploadDiesRT.
        /// </summary>
        private void m_tSend_Diesel_Elapsed()
        {
            while (true)
            {
                try
                {
                    if (myLED_OBD_data != null)
                        myLED_OBD_data.Invoke(new Action(() =>
                    {
                        myLED_OBD_data.IsLightLed = true;
                    }));
                    // The flag is reset before each send so only a reply to this request marks the
                    // cycle as received.
                    m_tsServer.isReceivedDieData = false;
                    m_tsServer.SendCmd(m_baSendData);
                    Thread.Sleep(300);
                    if (myLED_OBD_data != null) myLED_OBD_data.Invoke(new Action(() =>
                    {
                        myLED_OBD_data.IsLightLed = false;
                    }));
                    if (m_tsServer.isReceivedDieData)
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(SendMessage));
                        // The diesel struct goes to SendMessage as bytes on its own thread, as in
                        // the gasoline loop.
                        thread.Start(Struct_Transform.StructToBytes(m_tsServer.diedata));
                        // Shares the index counter with the gasoline loop; startTest resets it to
                        // 1.
                        OnUploadDiesRT((index++).ToString(), vin, m_tsServer.diedata);
                    }
                }
                catch { }

                Thread.Sleep(500);
            }
        }

        #endregion

        #region VCI函数

        // 测试
        private byte[] StartOBDTest(string hp, string hpzl)
        {
            byte[] pBuffer = null;
            // The server encodes the plate (or VIN tail) and plate type into the test-start
            // command that startTest sends.
            pBuffer= m_tsServer.DataEncoceVehicle(hp, hpzl);
            return pBuffer;
        }
        //汽油实时数据
        private byte[] GetSingleGasoline()
        {
            byte[] pBuffer = null;
            // Built by DataEncoce from the code 3 and the bytes ConvertHex2Bit makes from "FF02";
            // the diesel request differs only in the hex text "FF01".
            pBuffer = m_tsServer.DataEncoce(3, CommonOperator.ConvertHex2Bit("FF02"));
            return pBuffer;
        }

        //柴油实时数据
        private byte[] GetSingleDiesel()
        {
            byte[] pBuffer = null;
            pBuffer = m_tsServer.DataEncoce(3, CommonOperator.ConvertHex2Bit("FF01"));
            return pBuffer;
        }

        private void buttonStartOBD_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region OBD实现

        /// <summary>
        /// 启动访问在线VCI服务
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool startService(out string msg)
        {
            msg = "";
            // ServiceStart reports failure only through m_sServiceError, so it is checked right
            // after the call.
            ServiceStart();
            if (m_sServiceError != null)
            {
                msg = m_sServiceError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭访问在线VCI服务
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool stopService(out string msg)
        {
            msg = "";
            // Returns true whatever Stop does, because ServiceStop swallows its exceptions.
            ServiceStop();

            return true;
        }

        /// <summary>
        /// 开始检测
        /// </summary>
        /// <param name="item">检测类型（定义于 ENUM_STARTTEST_ITEM 枚举）</param>
        /// <param name="hp">号牌号码</param>
        /// <param name="hpzl">号牌种类（参照GB7258-2000 附录A）</param>
        /// <param name="vin">17位车辆识别代码</param>
        /// <param name="ppxh">品牌型号</param>
        /// <param name="rllx">燃料类型</param>
        /// <param name="msg">异常消息</param>
        /// <returns>操作是否成功</returns>
        public override bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg,string DPF="")
        {
            // The VIN is kept for the real-time upload calls, and index restarts at 1 so each test
            // numbers its uploads from 1.
            this.vin = vin;
            index = 1;
            // getTestState reads itemNow; for the real-data item it reports ready at once.
            itemNow = item;
            msg = "";
            try
            {
                // Any running polling loop is aborted so its repeated sends do not interleave with
                // the test command.
                if (m_tSend != null)
                {
                    m_tSend.Abort();
                }
            }
            catch
            {
            }

            // Both received flags are cleared before anything else, so getTestState and the result
            // getters cannot pick up the previous vehicle's result.
            m_tsServer.isReceivedFile = false;
            m_tsServer.isReceivedJson = false;
            if (m_tsServer.GetClientCount == 0)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }
            
            //参数转换
            try
            {
                string str_vin = vin;
                // Only the last 7 VIN characters are used: "ABCDEFGHJ12345678" becomes "2345678",
                // while a VIN of 7 or fewer characters is kept whole. A null VIN throws here and
                // is returned through msg.
                if (vin.Length > 7)
                    str_vin = vin.Substring(vin.Length - 7);
                if (hp == "" && str_vin == "")
                { 
                    msg = "号牌和VIN不能同时为空";
                    return false;
                }
                // The plate wins when present; with an empty plate the VIN tail is used, both here
                // and in the command below.
                m_tsServer.clhp = (hp == "" ? str_vin : hp);
                m_tsServer.ppxh = hpzl;
                m_baSendData = StartOBDTest(hp == "" ? str_vin : hp, hpzl);
                // The command is sent once; the reply shows up later as isReceivedFile or
                // isReceivedJson on the server.
                m_tsServer.SendCmd(m_baSendData);
                OutMsgForm("开始OBD检测");
            }
            catch (Exception e)
            {
                msg = e.Message;
                return false;
            }

            // Set only after the command has been sent, so getVCIState reports true only after a
            // start that got this far.
            VCIisConnected = true;
            return true;
        }

        /// <summary>
        /// 获取检测设备当前操作状态
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool getTestState()
        {
            // The real-data item is ready immediately. Otherwise the test counts as finished once
            // the server has received either a result file or JSON result, which startTest
            // cleared.
            if (itemNow == ENUM_STARTTEST_ITEM.STARTTEST_REALDATA)
                return true;
            else if (m_tsServer.isReceivedFile)
                return true;
            else if (m_tsServer.isReceivedJson)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 检测车载诊断系统（OBD）
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool getVCIState()
        {
            // Mirrors the flag set at the end of a successful startTest.
            if (VCIisConnected)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取简易工况汽油检测结果
        /// </summary>
        /// <param name="result">检测结果(定义于obd_gas_result结构体)</param>
        /// <param name="msg">返回异常信息</param>
        /// <returns>操作是否成功</returns>
        public override bool getGasTestResult(out obd_gas_result result, out string msg)
        {
            // A received file takes priority over JSON. When neither flag is set, the method
            // returns false with an empty result.
            result = new obd_gas_result(); 
            if (m_tsServer.isReceivedFile)
            {
                System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
                // The builder is given 2048 characters as the buffer GetPrivateProfileString
                // writes into. The same builder is reused for every key, so each read replaces the
                // previous value.
                returnValue.Length = 2048;
                string fileDir = m_tsServer.fileDir;
                if (System.IO.File.Exists(fileDir))
                {
                    //读车辆信息
                    INIIO.GetPrivateProfileString("车辆信息", "车辆识别代码(VIN)", "", returnValue, 2048, fileDir);
                    result.VIN = returnValue.ToString();
                    INIIO.GetPrivateProfileString("车辆信息", "标定代码(CALID)", "", returnValue, 2048, fileDir);
                    result.发动机CALID = returnValue.ToString();
                    INIIO.GetPrivateProfileString("车辆信息", "标定验证码(CVN)", "", returnValue, 2048, fileDir);
                    result.发动机CVN = returnValue.ToString();
                    //读检测项目
                    INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "OBD故障指示器", "", returnValue, 2048, fileDir);
                    // Only the exact text "不合格" (fail) gives 0; any other value, including the
                    // empty default for a missing key, gives 1.
                    result.OBD故障指示器 = returnValue.ToString() == "不合格" ? 0 : 1;
                    INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "通讯情况", "", returnValue, 2048, fileDir);
                    result.OBD通讯情况 = returnValue.ToString() == "通讯不成功" ? 0 : 1;
                    INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "通讯失败原因", "1", returnValue, 2048, fileDir);
                    // A missing key defaults to "1". Non-numeric text makes int.Parse throw, and
                    // this branch has no try, so the exception reaches the caller.
                    result.OBD通讯失败原因 = int.Parse(returnValue.ToString());
                    INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "OBD故障指示器被点亮", "", returnValue, 2048, fileDir);
                    // The sense is inverted: "否" (not lit) gives 1 and anything else gives 0.
                    result.OBD故障指示器点亮 = returnValue.ToString() == "否" ? 1 : 0;
                    INIIO.GetPrivateProfileString("故障信息", "故障码个数", "0", returnValue, 2048, fileDir);
                    result.OBD故障代码个数 = returnValue.ToString();
                    INIIO.GetPrivateProfileString("故障信息", "故障代码", "", returnValue, 2048, fileDir);
                    result.OBD故障代码 = returnValue.ToString();
                    INIIO.GetPrivateProfileString("就绪状态值", "催化器监视", "", returnValue, 2048, fileDir);
                    result.催化器 = returnValue.ToString() == "未完成" ? 0 : 1;
                    INIIO.GetPrivateProfileString("就绪状态值", "氧传感器监视", "", returnValue, 2048, fileDir);
                    result.氧传感器 = returnValue.ToString() == "未完成" ? 0 : 1;
                    INIIO.GetPrivateProfileString("就绪状态值", "氧传感器加热监视", "", returnValue, 2048, fileDir);
                    result.氧传感器加热器 = returnValue.ToString() == "未完成" ? 0 : 1;
                    INIIO.GetPrivateProfileString("就绪状态值", "废气再循环监视", "", returnValue, 2048, fileDir);
                    result.废气再循环 = returnValue.ToString() == "未完成" ? 0 : 1;
                    INIIO.GetPrivateProfileString("数据流信息", "MIL(故障指示灯)点亮后的行驶距离(km)", "0", returnValue, 2048, fileDir);
                    result.MIL点亮后行驶里程 = returnValue.ToString();
                    // Each readiness value is 1 when complete. A sum of 2 or less gives 0 and 3 or
                    // 4 gives 1; for example, catalyst and EGR incomplete gives sum 2, so 0.
                    result.就绪状态未完成项目 = result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 <= 2 ? 0 : 1;
                    INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "检测结果", "", returnValue, 2048, fileDir);
                    result.OBD检测结果 = returnValue.ToString() == "不合格" ? 0 : 1;
                    msg = "";
                    return true;
                }
                else
                {
                    msg = "找不到结果文件";
                    return false;
                }
            }
            else if(m_tsServer.isReceivedJson)
            {
                try
                {
                    // A JSON array or other non-object fails the cast; that, and any missing key
                    // read without a Property check below, throws and is caught at the end with a
                    // prefixed message.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(m_tsServer.resultJsonData);
                    //读车辆信息
                    result.VIN = jo.Property("vin") == null ? "" : jo["vin"].ToString(); ;
                    //读检测项目
                    result.OBD要求 = jo.Property("obdxh") == null ? "" : jo["obdxh"].ToString();
                    result.控件单元名称 = "";
                    result.ODO = jo.Property("ljxslc") == null ? "" : jo["ljxslc"].ToString();
                    result.发动机CALID = jo.Property("fdjcalid") == null ? "" : jo["fdjcalid"].ToString();
                    result.发动机CVN = jo.Property("fdjcalcvn") == null ? "" : jo["fdjcalcvn"].ToString();
                    result.后处理控制单元CALID = jo.Property("hcccalid") == null ? "" : jo["hcccalid"].ToString();
                    result.后处理控制单元CVN = jo.Property("hcccvn") == null ? "" : jo["hcccvn"].ToString();
                    result.其他控件单元CALID = jo.Property("qtcalid") == null ? "" : jo["qtcalid"].ToString();
                    result.其他控件单元CVN = jo.Property("qtcvn") == null ? "" : jo["qtcvn"].ToString();
                    result.OBD故障指示器 = jo.Property("obdxtgzzsq") == null ? 0 : jo["obdxtgzzsq"].ToString() == "不合格" ? 0 : 1;
                    // A missing txjg key, "通讯不成功" or "通讯失败" all count as a communication failure
                    // (0).
                    result.OBD通讯情况 = jo.Property("txjg") == null ? 0 : jo["txjg"].ToString() == "通讯不成功" || jo["txjg"].ToString() == "通讯失败" ? 0 : 1;
                    if (result.OBD通讯情况 == 0)
                    {
                        // Maps the failure text to 1, 2 or 3, and any unrecognized text also to 3.
                        // On success the reason is 0. After a failure the txyy key must be
                        // present.
                        switch (jo["txyy"].ToString())
                        {
                            case "找不到接口":
                                result.OBD通讯失败原因 = 1;
                                break;
                            case "接口损坏":
                                result.OBD通讯失败原因 = 2;
                                break;
                            case "连接后不能通讯":
                                result.OBD通讯失败原因 = 3;
                                break;
                            default:
                                result.OBD通讯失败原因 = 3;
                                break;
                        }
                    }
                    else
                        result.OBD通讯失败原因 = 0;
                    // "否" or "无" gives 1, meaning the lamp is not lit, matching the file branch's
                    // inverted sense.
                    result.OBD故障指示器点亮 = jo["obdxtgzzsqbj"].ToString() == "否" || jo["obdxtgzzsqbj"].ToString() == "无" ? 1 : 0;
                    result.OBD故障代码 = jo["gzdm"].ToString();
                    // The count is the number of ';'-separated parts: "P0300;P0420" gives "2", and
                    // a trailing ';' adds an empty part, so "P0300;" also gives "2".
                    if (result.OBD故障代码 == "")
                        result.OBD故障代码个数 = "0";
                    else
                        result.OBD故障代码个数 = result.OBD故障代码.Split(';').Count().ToString();
                    // When the lamp flag is 1 the codes are discarded, so the result never carries
                    // codes with a lamp that is not lit.
                    if (result.OBD故障指示器点亮 == 1) {result.OBD故障代码 = "";result.OBD故障代码个数 = "0";}
                    // Spaces are removed before splitting so the substring tests below match
                    // entries such as "氧传感器 加热".
                    string[] jxwwcxm = jo["jxwwcxm"].ToString().Replace(" ","").Split(';');
                    // Each monitor starts as complete (1) and is set to 0 when any entry of the
                    // incomplete-items list names it.
                    result.催化器 = 1;
                    result.氧传感器 = 1;
                    result.氧传感器加热器 = 1;
                    result.废气再循环 = 1;
                    foreach(string jxww in jxwwcxm)
                    {
                        // The heater exclusions keep a "催化器加热" entry from marking the catalyst
                        // incomplete and an oxygen-sensor-heater entry from marking the sensor
                        // itself.
                        if (result.催化器 == 1 && jxww.Contains("催化器") && !jxww.Contains("催化器加热")) result.催化器 = 0;
                        if (result.氧传感器 == 1 && jxww.Contains("氧传感器") && !jxww.Contains("氧传感器加热")) result.氧传感器 = 0;
                        if (result.氧传感器加热器 == 1 && jxww.Contains("氧传感器加热")) result.氧传感器加热器 = 0;
                        if (result.废气再循环 == 1 && jxww.Contains("废气再循环(EGR)/可变气门")) result.废气再循环 = 0;
                    }
                    // Unlike the file branch, only all four complete gives 1. For example,
                    // "催化器;氧传感器加热器" leaves sum 2, so 0.
                    result.就绪状态未完成项目 = result.催化器 + result.氧传感器 + result.氧传感器加热器 + result.废气再循环 < 4 ? 0 : 1;
                    result.MIL点亮后行驶里程 = jo["milxslc"].ToString();

                    // The IUPR counters and ratios are copied as text without parsing; a missing
                    // key throws and is reported through msg.
                    result.催化器组1.FinishTimes = jo["chq1wccs"].ToString();
                    result.催化器组1.FinishTimesInCondition = jo["chq1fhcs"].ToString();
                    result.催化器组1.IUPRRate = jo["chq1iupr"].ToString();
                    result.催化器组2.FinishTimes = jo["chq2wccs"].ToString();
                    result.催化器组2.FinishTimesInCondition = jo["chq2fhcs"].ToString();
                    result.催化器组2.IUPRRate = jo["chq2iupr"].ToString();
                    result.氧传感器组1.FinishTimes = jo["qycq1wccs"].ToString();
                    result.氧传感器组1.FinishTimesInCondition = jo["qycq1fhcs"].ToString();
                    result.氧传感器组1.IUPRRate = jo["qycq1iupr"].ToString();
                    result.氧传感器组2.FinishTimes = jo["qycq2wccs"].ToString();
                    result.氧传感器组2.FinishTimesInCondition = jo["qycq2fhcs"].ToString();
                    result.氧传感器组2.IUPRRate = jo["qycq2iupr"].ToString();
                    result.EVAP.FinishTimes = jo["evapwccs"].ToString();
                    result.EVAP.FinishTimesInCondition = jo["evapfhcs"].ToString();
                    result.EVAP.IUPRRate = jo["evapiupr"].ToString();
                    result.EGR和VVT.FinishTimes = jo["egrvvtwccs"].ToString();
                    result.EGR和VVT.FinishTimesInCondition = jo["egrvvtfhcs"].ToString();
                    result.EGR和VVT.IUPRRate = jo["egrvvtiupr"].ToString();
                    result.GPF组1.FinishTimes = jo["gpf1wccs"].ToString();
                    result.GPF组1.FinishTimesInCondition = jo["gpf1fhcs"].ToString();
                    result.GPF组1.IUPRRate = jo["gpf1iupr"].ToString();
                    result.GPF组2.FinishTimes = jo["gpf2wccs"].ToString();
                    result.GPF组2.FinishTimesInCondition = jo["gpf2fhcs"].ToString();
                    result.GPF组2.IUPRRate = jo["gpf2iupr"].ToString();
                    result.二次空气喷射系统.FinishTimes = jo["eckqpsxtwccs"].ToString();
                    result.二次空气喷射系统.FinishTimesInCondition = jo["eckqpsxtfhcs"].ToString();
                    result.二次空气喷射系统.IUPRRate = jo["eckqpsxtiupr"].ToString();
                    // As in the file branch, only "不合格" gives 0.
                    result.OBD检测结果 = jo["jcjg"].ToString() == "不合格" ? 0 : 1;
                    result.jcry = jo["jcry"].ToString();
                    msg = "";
                    return true;

                }
                catch (Exception e)
                {
                    msg = "解析Json数据出现异常:" + e.Message;
                    return false;
                }
            }
            else
            {
                msg = "没有结果文件或结果数据";
                return false;
            }
        }

        /// <summary>
        /// 获取双怠速柴油车检测结果
        /// </summary>
        /// <param name="result">检测结果(定义于obd_diesel_result结构体)</param>
        /// <param name="msg">返回异常信息</param>
        /// <returns>操作是否成功</returns>
        public override bool getDieselTestResult(out obd_diesel_result result, out string msg)
        {
            // Same two sources and order as the gasoline getter, with diesel readiness monitors in
            // place of the gasoline ones.
            result = new obd_diesel_result();

            if (m_tsServer.isReceivedFile)
            {
                //读文件
                System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
                // A 2048-character buffer reused for each key read below.
                returnValue.Length = 2048;
                INIIO.GetPrivateProfileString("车辆信息", "车辆识别代码(VIN)", "", returnValue, 2048, m_tsServer.fileDir);
                result.VIN = returnValue.ToString();
                INIIO.GetPrivateProfileString("车辆信息", "标定代码(CALID)", "", returnValue, 2048, m_tsServer.fileDir);
                result.发动机CALID = returnValue.ToString();
                INIIO.GetPrivateProfileString("车辆信息", "标定验证码(CVN)", "", returnValue, 2048, m_tsServer.fileDir);
                result.发动机CVN = returnValue.ToString();
                //读检测项目
                INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "OBD故障指示器", "", returnValue, 2048, m_tsServer.fileDir);
                result.OBD故障指示器 = returnValue.ToString() == "不合格" ? 0 : 1;
                INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "通讯情况", "", returnValue, 2048, m_tsServer.fileDir);
                result.OBD通讯情况 = returnValue.ToString() == "通讯不成功" ? 0 : 1;
                INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "通讯失败原因", "1", returnValue, 2048, m_tsServer.fileDir);
                // A missing reason defaults to "1", and non-numeric text throws out of this method
                // because this branch has no try.
                result.OBD通讯失败原因 = int.Parse(returnValue.ToString());
                INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "OBD故障指示器被点亮", "", returnValue, 2048, m_tsServer.fileDir);
                result.OBD故障指示器点亮 = returnValue.ToString() == "否" ? 1 : 0;
                INIIO.GetPrivateProfileString("故障信息", "故障码个数", "0", returnValue, 2048, m_tsServer.fileDir);
                result.OBD故障代码个数 = returnValue.ToString();
                INIIO.GetPrivateProfileString("故障信息", "故障代码", "", returnValue, 2048, m_tsServer.fileDir);
                result.OBD故障代码 = returnValue.ToString();
                INIIO.GetPrivateProfileString("就绪状态值", "SCR", "", returnValue, 2048, m_tsServer.fileDir);
                result.SCR = returnValue.ToString() == "未完成" ? 0 : 1;
                INIIO.GetPrivateProfileString("就绪状态值", "POC", "", returnValue, 2048, m_tsServer.fileDir);
                result.POC = returnValue.ToString() == "未完成" ? 0 : 1;
                INIIO.GetPrivateProfileString("就绪状态值", "DOC", "", returnValue, 2048, m_tsServer.fileDir);
                result.DOC = returnValue.ToString() == "未完成" ? 0 : 1;
                INIIO.GetPrivateProfileString("就绪状态值", "DPF", "", returnValue, 2048, m_tsServer.fileDir);
                result.DPF = returnValue.ToString() == "未完成" ? 0 : 1;
                INIIO.GetPrivateProfileString("就绪状态值", "废气再循环监视", "", returnValue, 2048, m_tsServer.fileDir);
                result.废气再循环 = returnValue.ToString() == "未完成" ? 0 : 1;
                INIIO.GetPrivateProfileString("数据流信息", "MIL(故障指示灯)点亮后的行驶距离(km)", "0", returnValue, 2048, m_tsServer.fileDir);
                result.MIL点亮后行驶里程 = returnValue.ToString();
                // Five monitors, each 1 when complete: a sum of 3 or less gives 0 and 4 or 5 gives
                // 1. For example, only DPF incomplete gives sum 4, so 1.
                result.就绪状态未完成项目 = result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 <= 3 ? 0 : 1;
                INIIO.GetPrivateProfileString("金奔腾OBD检测信息", "检测结果", "", returnValue, 2048, m_tsServer.fileDir);
                result.OBD检测结果 = returnValue.ToString() == "不合格" ? 0 : 1;
                msg = "";
                return true;
            }
            else if (m_tsServer.isReceivedJson)
            {
                try
                {
                    // Parse or cast failures, and any key read below without a Property check, end
                    // in the catch with a prefixed message.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(m_tsServer.resultJsonData);
                    //读车辆信息
                    result.VIN = jo.Property("vin") == null ? "" : jo["vin"].ToString(); ;
                    //读检测项目
                    result.OBD要求 = jo.Property("obdxh") == null ? "" : jo["obdxh"].ToString();
                    result.控件单元名称 = "";
                    result.ODO = jo.Property("ljxslc") == null ? "" : jo["ljxslc"].ToString();
                    result.发动机CALID = jo.Property("fdjcalid") == null ? "" : jo["fdjcalid"].ToString();
                    result.发动机CVN = jo.Property("fdjcalcvn") == null ? "" : jo["fdjcalcvn"].ToString();
                    result.后处理控制单元CALID = jo.Property("hcccalid") == null ? "" : jo["hcccalid"].ToString();
                    result.后处理控制单元CVN = jo.Property("hcccvn") == null ? "" : jo["hcccvn"].ToString();
                    result.其他控件单元CALID = jo.Property("qtcalid") == null ? "" : jo["qtcalid"].ToString();
                    result.其他控件单元CVN = jo.Property("qtcvn") == null ? "" : jo["qtcvn"].ToString();
                    result.OBD故障指示器 = jo.Property("obdxtgzzsq") == null ? 0 : jo["obdxtgzzsq"].ToString() == "不合格" ? 0 : 1;
                    // A missing txjg or either failure text yields 0, and the txyy key is then
                    // read to pick reason 1, 2 or 3.
                    result.OBD通讯情况 = jo.Property("txjg") == null ? 0 : jo["txjg"].ToString() == "通讯不成功" || jo["txjg"].ToString() == "通讯失败" ? 0 : 1;
                    if (result.OBD通讯情况 == 0)
                    {
                        switch (jo["txyy"].ToString())
                        {
                            case "找不到接口":
                                result.OBD通讯失败原因 = 1;
                                break;
                            case "接口损坏":
                                result.OBD通讯失败原因 = 2;
                                break;
                            case "连接后不能通讯":
                                result.OBD通讯失败原因 = 3;
                                break;
                            default:
                                result.OBD通讯失败原因 = 3;
                                break;
                        }
                    }
                    else
                        result.OBD通讯失败原因 = 0;
                    // "否" or "无" gives 1 (not lit); any other text gives 0.
                    result.OBD故障指示器点亮 = jo["obdxtgzzsqbj"].ToString() == "否" || jo["obdxtgzzsqbj"].ToString() == "无" ? 1 : 0;
                    result.OBD故障代码 = jo["gzdm"].ToString();
                    if (result.OBD故障代码 == "")
                        result.OBD故障代码个数 = "0";
                    else
                        result.OBD故障代码个数 = result.OBD故障代码.Split(';').Count().ToString();
                    if (result.OBD故障指示器点亮 == 1) { result.OBD故障代码 = ""; result.OBD故障代码个数 = "0"; }
                    // Spaces are stripped before splitting so each entry can be matched by
                    // substring.
                    string[] jxwwcxm = jo["jxwwcxm"].ToString().Replace(" ", "").Split(';');
                    result.SCR = 1;
                    result.POC = 1;
                    result.DOC = 1;
                    result.DPF = 1;
                    result.废气再循环 = 1;
                    foreach (string jxww in jxwwcxm)
                    {
                        // Any entry containing the monitor's abbreviation marks it incomplete; the
                        // EGR test needs the exact text "废气再循环(EGR)" after spaces are removed.
                        if (result.SCR == 1 && jxww.Contains("SCR")) result.SCR = 0;
                        if (result.POC == 1 && jxww.Contains("POC")) result.POC = 0;
                        if (result.DOC == 1 && jxww.Contains("DOC")) result.DOC = 0;
                        if (result.DPF == 1 && jxww.Contains("DPF")) result.DPF = 0;
                        if (result.废气再循环 == 1 && jxww.Contains("废气再循环(EGR)")) result.废气再循环 = 0;
                    }
                    // Only all five complete gives 1; any single incomplete monitor gives 0.
                    result.就绪状态未完成项目 = result.SCR + result.POC + result.DOC + result.DPF + result.废气再循环 < 5 ? 0 : 1;
                    result.MIL点亮后行驶里程 = jo["milxslc"].ToString();

                    // IUPR completion counts, condition counts and ratios are copied as text; a
                    // missing key throws and is reported through msg.
                    result.NMHC催化器监测.FinishTimes = jo["nmhcwccs"].ToString();
                    result.NMHC催化器监测.FinishTimesInCondition = jo["nmhcfhcs"].ToString();
                    result.NMHC催化器监测.IUPRRate = jo["nmhciupr"].ToString();
                    result.NOx催化器监测.FinishTimes = jo["noxwccs"].ToString();
                    result.NOx催化器监测.FinishTimesInCondition = jo["noxfhcs"].ToString();
                    result.NOx催化器监测.IUPRRate = jo["noxiupr"].ToString();
                    result.NOx吸附器监测.FinishTimes = jo["noxxfwccs"].ToString();
                    result.NOx吸附器监测.FinishTimesInCondition = jo["noxxffhcs"].ToString();
                    result.NOx吸附器监测.IUPRRate = jo["noxxfiupr"].ToString();
                    result.PM捕集器监测.FinishTimes = jo["pmwccs"].ToString();
                    result.PM捕集器监测.FinishTimesInCondition = jo["pmfhcs"].ToString();
                    result.PM捕集器监测.IUPRRate = jo["pmiupr"].ToString();
                    result.废气传感器监测.FinishTimes = jo["fqwccs"].ToString();
                    result.废气传感器监测.FinishTimesInCondition = jo["fqfhcs"].ToString();
                    result.废气传感器监测.IUPRRate = jo["fqiupr"].ToString();
                    result.EGR和VVT监测.FinishTimes = jo["egrvvtwccs"].ToString();
                    result.EGR和VVT监测.FinishTimesInCondition = jo["egrvvtfhcs"].ToString();
                    result.EGR和VVT监测.IUPRRate = jo["egrvvtiupr"].ToString();
                    result.增压压力监测.FinishTimes = jo["zyylwccs"].ToString();
                    result.增压压力监测.FinishTimesInCondition = jo["zyylfhcs"].ToString();
                    result.增压压力监测.IUPRRate = jo["zyyliupr"].ToString();
                    result.OBD检测结果 = jo["jcjg"].ToString() == "不合格" ? 0 : 1;
                    result.jcry = jo["jcry"].ToString();
                    msg = "";
                    return true;
                }
                catch (Exception e)
                {
                    msg = "解析Json数据出现异常:" + e.Message;
                    return false;
                }
            }
            else
            {
                msg = "没有结果文件或结果数据";
                return false;
            }
        }

        /// <summary>
        /// 结束检测
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool endTest(out string msg)
        {
            // Does nothing and returns true; it neither stops a polling thread nor clears the
            // received flags, which startTest and endGetData handle.
            msg = "";
            return true;
        }

        /// <summary>
        /// 启动采集汽油实时数据
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool startGetGasData(out string msg)
        {
            msg = "";
            // Returns false instead of sending when no client is connected.
            if (m_tsServer.GetClientCount == 0)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }
            try
            {
                // The request is encoded before the thread starts because the loop reads
                // m_baSendData on each cycle.
                m_baSendData = GetSingleGasoline();
                if (m_tSend != null)
                {
                    // Only one loop runs at a time: the earlier gasoline or diesel thread is
                    // aborted before the new one is created.
                    m_tSend.Abort();
                }
                m_tSend = new Thread(new ThreadStart(m_tSend_Gas_Elapsed));
                m_tSend.Start();
                OutMsgForm("开始汽油实时数据采集");
            }
            catch (Exception e)
            {
                msg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 启动采集柴油实时数据
        /// </summary>
        /// <returns>操作是否成功</returns>
        public override bool startGetDieselData(out string msg)
        {
            msg = "";
            // Same checks and thread replacement as startGetGasData, but with the diesel request
            // and loop.
            if (m_tsServer.GetClientCount == 0)
            {
                msg = "没有客户端连接，无法发送数据";
                return false;
            }
            try
            {
                m_baSendData = GetSingleDiesel();
                if (m_tSend != null)
                {
                    // Aborting first keeps two loops from sending and incrementing index together.
                    m_tSend.Abort();
                }
                m_tSend = new Thread(new ThreadStart(m_tSend_Diesel_Elapsed));
                m_tSend.Start();
                OutMsgForm("开始柴油实时数据采集");
            }
            catch (Exception e)
            {
                msg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 结束实时数据采集
        /// </summary>
        /// <returns></returns>
        public override bool endGetData(out string msg)
        {
            msg = "";
            // Aborting the thread is the only way the while(true) loops end; the field keeps the
            // old thread, and later starters abort it again before replacing it.
            if (m_tSend != null)
                m_tSend.Abort();
            OutMsgForm("停止实时数据采集");
            return true;
        }
        #endregion
    }
}
