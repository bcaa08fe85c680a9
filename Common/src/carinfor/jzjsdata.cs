namespace carinfor
{
    /// <summary>
    /// 加载减速法检测程序写出的测量数据
    /// </summary>
    public class jzjsdata
    {
    }
}
