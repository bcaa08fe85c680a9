/*
 * Holds one request: an interface id, a request-time text and a body list that starts empty rather
 * than null.
 */
using System.Collections;
using System.Collections.Generic;

namespace MiraVio
{
    /// <summary>
    /// 接口请求数据（jsondata）：接口ID、请求时间及数据体
    /// </summary>
    public class SendMsgModel
    {
        public string jkid;
        public string requestTime;
        public List<Hashtable> body = new List<Hashtable>();
    }
}
