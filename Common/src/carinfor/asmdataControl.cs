namespace carinfor
{
    /// <summary>
    /// 稳态工况法检测数据的读写
    /// </summary>
    public class asmdataControl
    {
    }
}
