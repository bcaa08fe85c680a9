/*
 * Abstract base for OBD device adapters. It holds per-test state shared by subclasses, reads
 * settings from a fixed INI path, sends raw real-time frames over UDP, raises gasoline or diesel
 * real-time events, and declares the service, test, data-collection and result calls each adapter
 * must implement. initServer must run before SendMessage, because the UDP client is created only
 * there.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace EvdeDex
{
    /// <summary>
    /// OBD设备接口基类：各厂家OBD适配器(OBD_lrwire、OBD_nh、OBD_tc、OBD_tcwire、OBD_zaldetor、OBD_zy、OBD_zy16、OBD_zywire)
    /// 的公共字段、实时数据上传与接口函数1.7-1.17
    /// </summary>
    public abstract class OBD_parent
    {
        /// <summary>
        /// 开始检测的项目
        /// </summary>
        public enum ENUM_STARTTEST_ITEM
        {
            STARTTEST_ALL,
            STARTTEST_AUTOTEST,
            STARTTEST_CAROBD,
            STARTTEST_EMISSION,
            STARTTEST_NEWCAROBDTEST,
            STARTTEST_OBDTEST,
            STARTTEST_REALDATA
        }

        /// <summary>
        /// OBD连接指示灯(调用者界面上的控件，可为空)
        /// </summary>
        public LED myLED_OBD_connected = null;
        /// <summary>
        /// OBD数据指示灯(调用者界面上的控件，可为空)
        /// </summary>
        public LED myLED_OBD_data = null;
        /// <summary>
        /// VCI是否连接
        /// </summary>
        public bool VCIisConnected = false;
        /// <summary>
        /// 当前检测项目
        /// </summary>
        public ENUM_STARTTEST_ITEM itemNow = ENUM_STARTTEST_ITEM.STARTTEST_OBDTEST;
        /// <summary>
        /// 检测中车辆燃料类型 0:汽油 1:柴油
        /// </summary>
        public int rllx_intest = 0;
        /// <summary>
        /// 检测车辆VIN
        /// </summary>
        public string vin = "";
        /// <summary>
        /// 实时数据序号
        /// </summary>
        public int index = 1;
        /// <summary>
        /// 检测过程标志 1:等待结果中 0:结束
        /// </summary>
        public int wait_process = 0;
        /// <summary>
        /// 后处理装置(开始检测时传入)
        /// </summary>
        public string DPF = "";

        /// <summary>
        /// 汽油车实时数据上传
        /// </summary>
        public event uploadGasRealData UploadGasRealData;
        /// <summary>
        /// 柴油车实时数据上传
        /// </summary>
        public event uploadDiesRealData UploadDiesRealData;

        /// <summary>
        /// 实时数据帧(obdGasrealdata/obdDesrealdata的字节)以UDP发往的地址
        /// </summary>
        public IPEndPoint RealDataEndPoint = new IPEndPoint(IPAddress.Loopback, 60200);
        /// <summary>
        /// Stays null until initServer runs, and SendMessage uses it for every frame.
        /// </summary>
        private UdpClient udpSend = null;

        /// <summary>
        /// 程序设置文件
        /// </summary>
        public const string configPath = @"D:\环检配置文件\appConfig.ini";

        /// <summary>
        /// 读取程序设置，没有时为默认值
        /// </summary>
        protected static string readConfig(string section, string key, string def)
        {
            // The 2048 capacity and the 2048 size argument must match, because the size tells the
            // reader how much room the buffer has.
            StringBuilder temp = new StringBuilder(2048);
            ini.INIIO.GetPrivateProfileString(section, key, def, temp, 2048, configPath);
            return temp.ToString();
        }

        /// <summary>
        /// 初始化实时数据发送
        /// </summary>
        protected void initServer()
        {
            udpSend = new UdpClient();
        }

        /// <summary>
        /// 发送一帧实时数据(线程函数，参数为byte[])
        /// </summary>
        protected void SendMessage(object obj)
        {
            // The cast sits outside the try, so an argument that is not a byte[] throws to the
            // caller, while send failures, including a client that was never created, are only
            // logged.
            byte[] frame = (byte[])obj;
            try
            {
                // The endpoint is read on every send, so reassigning RealDataEndPoint redirects
                // later frames without recreating the client.
                udpSend.Send(frame, frame.Length, RealDataEndPoint);
            }
            catch (Exception ex)
            {
                LogWrite.WriteError("实时数据发送失败:" + ex.Message);
            }
        }

        /// <summary>
        /// The string index and vin parameters hide the int index and string vin fields, so the
        /// body uses only the values passed in.
        /// </summary>
        protected void OnUploadGasRT(string index, string vin, obdGasrealdata data)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null reference.
            uploadGasRealData handler = UploadGasRealData;
            if (handler != null)
                handler(index, vin, data);
        }

        protected void OnUploadDiesRT(string index, string vin, obdDesrealdata data)
        {
            // Same copy-then-invoke pattern as the gasoline path, here for the diesel event.
            uploadDiesRealData handler = UploadDiesRealData;
            if (handler != null)
                handler(index, vin, data);
        }

        /// <summary>
        /// IUPR率：次数/分母，保留两位小数；分母为0时为"0"
        /// </summary>
        protected string getIUPRRate(double times, int denominator)
        {
            // Zero gives "0" rather than "0.00". Otherwise 3 over 4 gives "0.75" and 2 over 3
            // rounds to "0.67", using the current culture's decimal separator.
            if (denominator == 0)
                return "0";
            return (times / denominator).ToString("0.00");
        }

        /// <summary>1.7 开启服务</summary>
        public abstract bool startService(out string msg);
        /// <summary>1.8 关闭服务</summary>
        public abstract bool stopService(out string msg);
        /// <summary>1.9 开始检测</summary>
        public abstract bool startTest(ENUM_STARTTEST_ITEM item, string hp, string hpzl, string vin, string ppxh, string rllx, out string msg, string DPF = "");
        /// <summary>1.10 结束检测</summary>
        public abstract bool endTest(out string msg);
        /// <summary>1.11 开始采集汽油实时数据</summary>
        public abstract bool startGetGasData(out string msg);
        /// <summary>1.12 开始采集柴油实时数据</summary>
        public abstract bool startGetDieselData(out string msg);
        /// <summary>1.13 结束采集实时数据</summary>
        public abstract bool endGetData(out string msg);
        /// <summary>1.14 检测是否结束</summary>
        public abstract bool getTestState();
        /// <summary>1.15 VCI连接状态</summary>
        public abstract bool getVCIState();
        /// <summary>1.16 汽油车检测结果</summary>
        public abstract bool getGasTestResult(out obd_gas_result result, out string msg);
        /// <summary>1.17 柴油车检测结果</summary>
        public abstract bool getDieselTestResult(out obd_diesel_result result, out string msg);

        /// <summary>
        /// 读取设备软件版本；不支持的设备返回false
        /// </summary>
        public virtual bool getVersion(out string versionnumber, out string code, out string msg)
        {
            // Out parameters must be assigned before returning, so the default fills them with
            // empty strings and a not-supported message.
            versionnumber = "";
            code = "";
            msg = "设备不支持读取版本";
            return false;
        }
    }
}
