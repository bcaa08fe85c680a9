namespace exhaustDetect
{
    /// <summary>
    /// 江西联网设置
    /// </summary>
    public class jxWebInf
    {
        public string lineid = "";//平台检测线编码
    }
}
