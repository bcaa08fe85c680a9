namespace carinfor
{
    /// <summary>
    /// 自由加速不透光烟度法检测程序写出的测量数据
    /// </summary>
    public class zyjsBtgdata
    {
    }
}
