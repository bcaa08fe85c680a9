namespace exhaustDetect
{
    /// <summary>
    /// 安车联网设置
    /// </summary>
    public class acWebInf
    {
        public int AREA = 0;//地区代码
    }
}
