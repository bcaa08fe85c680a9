namespace exhaustDetect
{
    /// <summary>
    /// 喜邦联网设置
    /// </summary>
    public class xbWebInf
    {
        public string default_czy = "";//默认操作员
    }
}
