/*
 * Runs an IPv4 TCP listener built on Begin/End socket calls. Start posts one accept at a time.
 * Each accepted client gets its own state and a receive loop that raises DataReceived and then
 * posts the next receive. The shared client list is guarded by a lock that is released before any
 * event is raised. CloseClient removes a client exactly once, so ClientClose fires at most once
 * per connection. Events run on I/O callback threads, not on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace EvdeDex
{
    /// <summary>
    /// 异步TCP服务器：接受客户端连接，收到数据、连接、断开时发出事件，子类在事件中解析报文
    /// </summary>
    public class AsyncSocketTCPServer : IDisposable
    {
        public delegate void OutMsgHandler(string msg);
        public delegate void OutClientHandler(string[] clients);

        /// <summary>
        /// 运行信息输出
        /// </summary>
        public event OutMsgHandler OutMsg;
        /// <summary>
        /// 当前连接的客户端(远端地址)变化
        /// </summary>
        public event OutClientHandler OutClient;
        public event EventHandler<AsyncSocketEventArgs> DataReceived;
        public event EventHandler<AsyncSocketEventArgs> ClientConnected;
        public event EventHandler<AsyncSocketEventArgs> ClientClose;

        /// <summary>
        /// 是否输出收到数据的十六进制内容
        /// </summary>
        public static bool IsOutHexData = false;
        /// <summary>
        /// 接收文件保存的工作目录
        /// </summary>
        public static string WorkFolder = ZaldetorXmlHandler.GetAppFolder();

        private const int BufferSize = 8192;
        private readonly IPAddress address;
        private readonly int port;
        private readonly int maxClient;
        private Socket listener = null;
        private bool isRunning = false;

        /// <summary>
        /// 已连接的客户端
        /// </summary>
        protected List<AsyncSocketState> _clients = new List<AsyncSocketState>();

        public AsyncSocketTCPServer(IPAddress localIPAddress, int listenPort, int maxClient)
        {
            this.address = localIPAddress;
            this.port = listenPort;
            this.maxClient = maxClient;
        }

        /// <summary>
        /// 当前连接数
        /// </summary>
        public int GetClientCount
        {
            get { lock (_clients) return _clients.Count; }
        }

        /// <summary>
        /// 开始监听；已在运行时不做任何事
        /// </summary>
        public void Start()
        {
            if (isRunning)
                return;
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // ReuseAddress lets the port be bound again right after a restart while old
            // connections still linger.
            listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // A bind failure throws to the caller with isRunning still false, so Start can be
            // tried again.
            listener.Bind(new IPEndPoint(address, port));
            // The backlog is set to maxClient, while the limit on open connections is enforced
            // separately in HandleAccepted.
            listener.Listen(maxClient);
            isRunning = true;
            OutInfo(string.Format("服务启动，监听端口：{0}", port));
            listener.BeginAccept(HandleAccepted, listener);
        }

        /// <summary>
        /// 停止监听并关闭所有连接
        /// </summary>
        public void Stop()
        {
            if (!isRunning)
                return;
            // isRunning is cleared before the listener closes, so the accept callback that fires
            // on close does not post another accept.
            isRunning = false;
            listener.Close();
            lock (_clients)
            {
                // Closing these sockets makes their pending receives end with an error. By then
                // the list is empty, so CloseClient finds nothing to remove and raises no
                // ClientClose for them.
                foreach (AsyncSocketState client in _clients)
                    client.ClientSocket.Close();
                _clients.Clear();
            }
            RaiseOutClient();
            OutInfo("服务停止");
        }

        private void HandleAccepted(IAsyncResult ar)
        {
            Socket server = (Socket)ar.AsyncState;
            Socket client;
            try
            {
                // EndAccept throws once the listener is closed, which ends the accept chain.
                client = server.EndAccept(ar);
            }
            catch (Exception)
            {
                return;
            }
            AsyncSocketState state = new AsyncSocketState(client, BufferSize);
            lock (_clients)
            {
                // Over the limit, the connection is closed at once and no event is raised for it.
                if (_clients.Count >= maxClient)
                {
                    client.Close();
                    state = null;
                }
                else
                    _clients.Add(state);
            }
            if (state != null)
            {
                RaiseOutClient();
                if (ClientConnected != null)
                    ClientConnected(this, new AsyncSocketEventArgs(state));
                BeginReceive(state);
            }
            // The next accept is posted only after this one is handled, so connections are taken
            // one at a time.
            if (isRunning)
            {
                try { server.BeginAccept(HandleAccepted, server); }
                catch (Exception) { }
            }
        }

        private void BeginReceive(AsyncSocketState state)
        {
            try
            {
                // A socket that cannot start receiving is treated as disconnected.
                state.ClientSocket.BeginReceive(state.RecvDataBuffer, 0, state.RecvDataBuffer.Length, SocketFlags.None, HandleReceived, state);
            }
            catch (Exception)
            {
                CloseClient(state);
            }
        }

        private void HandleReceived(IAsyncResult ar)
        {
            AsyncSocketState state = (AsyncSocketState)ar.AsyncState;
            int received;
            try
            {
                received = state.ClientSocket.EndReceive(ar);
            }
            catch (Exception)
            {
                // A receive error is handled like a graceful close, where the peer has stopped
                // sending and 0 bytes are returned.
                received = 0;
            }
            if (received == 0)
            {
                CloseClient(state);
                return;
            }
            // The buffer is reused for the next receive, so DataReceived handlers must copy the
            // first RecvDataLength bytes before returning.
            state.RecvDataLength = received;
            try
            {
                if (DataReceived != null)
                    DataReceived(this, new AsyncSocketEventArgs(state));
            }
            catch (Exception ex)
            {
                // A handler that throws is logged, but the connection stays open and keeps
                // receiving.
                OutError(ex.Message);
            }
            BeginReceive(state);
        }

        private void CloseClient(AsyncSocketState state)
        {
            bool removed;
            lock (_clients)
                removed = _clients.Remove(state);
            // Only the call that actually removed the client goes on to close it and raise events,
            // so a second call does nothing.
            if (!removed)
                return;
            try { state.ClientSocket.Close(); }
            catch (Exception) { }
            RaiseOutClient();
            if (ClientClose != null)
                ClientClose(this, new AsyncSocketEventArgs(state));
        }

        private void RaiseOutClient()
        {
            List<string> ends = new List<string>();
            lock (_clients)
                foreach (AsyncSocketState client in _clients)
                    ends.Add(client.ClientSocket.RemoteEndPoint.ToString());
            if (OutClient != null)
                OutClient(ends.ToArray());
        }

        /// <summary>
        /// 向一个客户端发送数据
        /// </summary>
        public void Send(AsyncSocketState state, byte[] data)
        {
            // This is a blocking send on the calling thread, and socket errors reach the caller.
            state.ClientSocket.Send(data);
        }

        protected void OutInfo(string msg)
        {
            if (OutMsg != null)
                OutMsg(msg);
        }

        protected void OutError(string msg)
        {
            if (OutMsg != null)
                OutMsg(msg);
            // Errors also go to the log through LogWrite.WriteError, which OutInfo does not do.
            LogWrite.WriteError(msg);
        }

        public void Dispose()
        {
            // Dispose only stops the server, so calling it after Stop does nothing more.
            Stop();
        }
    }
}
