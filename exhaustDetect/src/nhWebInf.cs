namespace exhaustDetect
{
    /// <summary>
    /// 南华联网设置
    /// </summary>
    public class nhWebInf
    {
        public string lineid = "";//平台检测线编号
    }
}
