namespace carinfor
{
    /// <summary>
    /// 自由加速不透光烟度法检测数据的读写
    /// </summary>
    public class zyjsBtgdataControl
    {
    }
}
