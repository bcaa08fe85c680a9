namespace carinfor
{
    /// <summary>
    /// 检测状态配置数据
    /// </summary>
    public class statusconfigInfdata
    {
    }
}
