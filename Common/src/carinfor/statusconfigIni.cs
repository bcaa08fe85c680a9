namespace carinfor
{
    /// <summary>
    /// 检测状态配置文件的读写
    /// </summary>
    public class statusconfigIni
    {
    }
}
