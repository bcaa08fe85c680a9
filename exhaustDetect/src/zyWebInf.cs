namespace exhaustDetect
{
    /// <summary>
    /// 真远科技联网设置
    /// </summary>
    public class zyWebInf
    {
        public string default_czy = "";//默认操作员
    }
}
