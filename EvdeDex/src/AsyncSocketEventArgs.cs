/*
 * Wraps the client state passed with every server event, so handlers reach the socket and the
 * received buffer through State.
 */
using System;

namespace EvdeDex
{
    /// <summary>
    /// 异步TCP服务器事件参数
    /// </summary>
    public class AsyncSocketEventArgs : EventArgs
    {
        /// <summary>
        /// 发生事件的客户端
        /// </summary>
        public AsyncSocketState State;

        public AsyncSocketEventArgs(AsyncSocketState state)
        {
            State = state;
        }
    }
}
