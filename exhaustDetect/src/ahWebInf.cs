namespace exhaustDetect
{
    /// <summary>
    /// 安徽联网设置
    /// </summary>
    public class ahWebInf
    {
        public string version = "";//接口版本
    }
}
