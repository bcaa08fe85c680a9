namespace carinfor
{
    /// <summary>
    /// 简易瞬态工况法检测数据的读写
    /// </summary>
    public class vmasdataControl
    {
    }
}
