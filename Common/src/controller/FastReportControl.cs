namespace controller
{
    /// <summary>
    /// 检测报告打印
    /// </summary>
    public class FastReportControl
    {
    }
}
