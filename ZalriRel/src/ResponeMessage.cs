/*
 * Maps a platform reply onto XML in the service's namespace; an errorCode of 0 means success.
 */
using System.Xml.Serialization;

namespace ZalriRel
{
    /// <summary>
    /// 平台应答：errorCode为0表示成功，errorMessage为错误信息，value为返回数据
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ResponeMessage
    {
        public int errorCode;
        public string errorMessage;
        public string value;
    }
}
