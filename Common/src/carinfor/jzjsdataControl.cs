namespace carinfor
{
    /// <summary>
    /// 加载减速法检测数据的读写
    /// </summary>
    public class jzjsdataControl
    {
    }
}
