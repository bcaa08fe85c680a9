/*
 * Sends commands over UDP to an OBD device and receives its replies on the same socket. InitOBD
 * binds one UdpClient to the local endpoint, stores the device endpoint and starts a thread that
 * loops receiving datagrams. Each send method starts a short-lived thread that sends a byte frame
 * to the stored device endpoint, so InitOBD must run before any send, and CloseOBD stops the loop
 * and closes the socket. Outgoing test-start frames carry a command byte, a 4-byte big-endian
 * length, a UTF-16 JSON array with plate number and vehicle type, and a one-byte additive
 * checksum. Received frames are checked against a 16-bit length and the same checksum, then
 * decoded as UTF-16 text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OBDInter
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class vehicleinfo
    {
        /// <summary>
        /// 车辆牌号
        /// </summary>
        public string plateNum { get; set; }
        /// <summary>
        /// 车辆品牌型号
        /// </summary>
        public string vehicleType { get; set; }
    }

    /// <summary>
    /// OBD接口类
    /// </summary>
    public class JBTinter
    {
        /// <summary>
        /// Bound in InitOBD and used both for sending and, on the receive thread, for receiving, so
        /// device replies must be addressed to the local endpoint it was bound to.
        /// </summary>
        UdpClient udpcSend;  //UDP 用来发送
        UdpClient udpcRecv;  //UDP 用来接收

        string OBDIP;   //OBD设备IP地址
        int OBDPort;    //OBD设备IP端口
        string localIP; //本地IP地址
        int localPort;  //本地IP端口
        Thread thrRecv;   //接收数据的线程

        /// <summary>
        /// 获取汽油车实时数据命令
        /// </summary>
        byte[] queryGasAllData = { 0x03, 0x00, 0x06, 0xFF, 0x01, 0x09 };
        /// <summary>
        /// 获取柴油车实时数据命令
        /// </summary>
        byte[] queryDieselAllData = { 0x03, 0x00, 0x06, 0xFF, 0x02, 0x0A };

        /// <summary>
        /// UDP线程启动状态
        /// </summary>
        bool IsUdpcRecvStart = false;

        /// <summary>
        /// OBD -> Host 不通信
        /// </summary>
        byte OBD2PC_notComunicate = 0x04;
        /// <summary>
        /// OBD -> Host 实时数据
        /// </summary>
        byte OBD2PC_realdata = 0x05;
        /// <summary>
        /// OBD -> Host 多帧数据
        /// </summary>
        byte OBD2PC_multidata = 0x06;     
        /// <summary>
        /// OBD -> Host 查询车辆信息
        /// </summary>
        byte OBD2PC_queryvehicleinfo = 0x08;
        /// <summary>
        /// OBD -> Host 文件包
        /// </summary>
        byte OBD2PC_file = 0xEE;                

        /// <summary>
        /// OBD初始化
        /// </summary>
        /// <param name="localIP">Host 端IP 地址</param>
        /// <param name="localPort">Host 端IP 端口</param>
        /// <param name="OBDIP">OBD 端IP 地址</param>
        /// <param name="OBDPort">OBD 端IP 端口</param>
        public bool InitOBD(string localIP, int localPort, string OBDIP, int OBDPort)
        {
            try
            {
                this.localIP = localIP;
                this.localPort = localPort;
                this.OBDIP = OBDIP;
                this.OBDPort = OBDPort;
                // A malformed address, an out-of-range port or a port already in use throws here,
                // and the catch turns that into a false result.
                IPEndPoint localEP = new IPEndPoint(IPAddress.Parse(localIP), localPort);
                udpcSend = new UdpClient(localEP);

                // IsBackground is not set, so this is a foreground thread that keeps the process
                // alive until CloseOBD ends it.
                thrRecv = new Thread(new ParameterizedThreadStart(ReceiveMessage));
                thrRecv.Start();
                IsUdpcRecvStart = true;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭OBD
        /// </summary>
        /// <returns></returns>
        public bool CloseOBD()
        {
            try
            {
                if (thrRecv != null && thrRecv.IsAlive)
                    thrRecv.Abort();

                // Closing the socket also makes the blocked Receive on the receive thread throw,
                // which ends its loop through the catch; if InitOBD never ran, udpcSend is null
                // and the method returns false.
                udpcSend.Close();
                IsUdpcRecvStart = false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 回调函数，接收OBD回复的数据
        /// </summary>
        /// <param name="obj"></param>
        void ReceiveMessage(object obj)
        {
            //实例化一个远程端点
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                try
                {
                    //接收数据报
                    byte[] receiveBytes = udpcSend.Receive(ref remote);
                    string returnData;

                    // Datagrams shorter than 4 bytes skip the length and checksum checks and are
                    // decoded as they are.
                    if (receiveBytes.Length >= 4)
                    {
                        byte mark = receiveBytes[0];
                        // Big-endian 16-bit length from bytes 2 and 3, e.g. 0x00, 0x1A gives 26;
                        // it must equal the whole datagram length.
                        int len = (receiveBytes[2] << 8) | (receiveBytes[3]);
                        byte sum = receiveBytes[receiveBytes.Length - 1];

                        if (len != receiveBytes.Length)
                            continue;

                        // Byte addition wraps modulo 256 over every byte except the last, e.g.
                        // 0xF0 + 0x20 gives 0x10, which must equal the final byte.
                        byte tmp = 0;
                        for (int i = 0; i < len - 1; i++)
                        {
                            tmp += receiveBytes[i];
                        }

                        if (sum != tmp)
                            continue;
                    }

                    returnData = Encoding.Unicode.GetString(receiveBytes, 0, receiveBytes.Length);
                }
                catch (Exception ex)
                {
                    // Any failure, including the socket being closed, ends the receive loop and
                    // the thread.
                    return;
                }
            }
        }

        /// <summary>
        /// 启动OBD检测
        /// </summary>
        /// <param name="hp">车牌</param>
        /// <param name="ppxh">车辆品牌型号</param>
        /// <returns></returns>
        public bool startOBDTest(string hp, string ppxh)
        {
            List<byte> sendData = new List<byte>();
            sendData.Add(0x07);
            List<vehicleinfo> op = new List<vehicleinfo>();
            vehicleinfo inf = new vehicleinfo();
            inf.plateNum = hp;
            inf.vehicleType = ppxh; 
            op.Add(inf);
            // Serializes the one-item list to a JSON array, parses it into a JArray and copies it;
            // JArray.ToString writes indented JSON such as [{"plateNum": ..., "vehicleType":
            // ...}].
            string m = new JArray((JArray)JsonConvert.DeserializeObject(ObjectToJson(op))).ToString();
            byte[] data = Encoding.Unicode.GetBytes(m);

            // Counts 1 command byte, 4 length bytes and 1 checksum byte, e.g. a 100-byte payload
            // gives len 106, written big-endian as 00 00 00 6A.
            int len = data.Length + 4 + 2;
            sendData.Add((byte)(len >> 24));
            sendData.Add((byte)(len >> 16));
            sendData.Add((byte)(len >> 8));
            sendData.Add((byte)(len));
            sendData.AddRange(data.ToArray());

            byte sum = 0;
            // sendData holds exactly len - 1 bytes here, so the wrapping sum covers the command,
            // length and payload bytes.
            for (int i = 0; i < len - 1; i++)
            {
                sum += sendData[i];
            }
            sendData.Add(sum);

            Thread thrSend;
            thrSend = new Thread(new ParameterizedThreadStart(SendMessage));
            // True is returned once the send thread starts; the result of the send is not reported
            // to the caller.
            thrSend.Start(sendData.ToArray());
            return true;
        }

        /// <summary>
        /// 类序列化到Json
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 类反序列化
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // obj is used only for its runtime type, so passing null throws instead of returning a
            // value.
            return JsonConvert.DeserializeObject(jsonString, obj.GetType());
        }

        /// <summary>
        /// 汽油车实时数据
        /// </summary>
        public bool getGasRealData()
        {
            Thread thrSend;
            thrSend = new Thread(new ParameterizedThreadStart(SendMessage));
            // Sends the fixed gas query frame through the shared socket; replies reach the receive
            // loop started by InitOBD.
            thrSend.Start(queryGasAllData);
            return true;
        }

        /// <summary>
        /// 柴油车实时数据
        /// </summary>
        /// <returns></returns>
        public bool getDieselRealData()
        {
            Thread thrSend;
            thrSend= new Thread(new ParameterizedThreadStart(SendMessage));
            thrSend.Start(queryDieselAllData);
            return true;
        }

        /// <summary>
        /// 回调函数，发送数据
        /// </summary>
        /// <param name="obj"></param>
        private void SendMessage(object obj)
        {
            byte[] sendbyte = (byte[])obj;
            // Uses the address and port stored by InitOBD, parsing the address again on every
            // send.
            IPEndPoint targetIPEP = new IPEndPoint(IPAddress.Parse(OBDIP), OBDPort);

            udpcSend.Send(sendbyte, sendbyte.Length, targetIPEP);
        }
    }

    /// <summary>
    /// 柴油车数据
    /// </summary>
    public struct dieseldata
    {
        /// <summary>
        /// Single-precision value; the struct is copied by value when assigned or passed.
        /// </summary>
        public float data1;
    }

    /// <summary>
    /// 汽油车数据
    /// </summary>
    public struct gasdata
    {
        public float data1;
    }
}
