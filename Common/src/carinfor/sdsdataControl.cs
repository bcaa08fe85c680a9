namespace carinfor
{
    /// <summary>
    /// 双怠速法检测数据的读写
    /// </summary>
    public class sdsdataControl
    {
    }
}
