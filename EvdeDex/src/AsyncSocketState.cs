using System.Collections.Generic;
using System.Net.Sockets;

namespace EvdeDex
{
    /// <summary>
    /// 一个客户端连接的状态：本次收到的数据，及未收完的数据帧
    /// </summary>
    public class AsyncSocketState
    {
        /// <summary>
        /// 接收缓冲区
        /// </summary>
        public byte[] RecvDataBuffer;
        /// <summary>
        /// 本次收到的字节数
        /// </summary>
        public int RecvDataLength;
        /// <summary>
        /// 未收完的帧的总长度，0为没有未收完的帧
        /// </summary>
        public int DataLength = 0;
        /// <summary>
        /// 未收完的帧已收到的数据
        /// </summary>
        public List<byte> DataContent = new List<byte>();
        /// <summary>
        /// 客户端套接字
        /// </summary>
        public Socket ClientSocket;

        public AsyncSocketState(Socket client, int bufferSize)
        {
            ClientSocket = client;
            RecvDataBuffer = new byte[bufferSize];
        }
    }
}
