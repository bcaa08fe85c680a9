namespace carinfor
{
    /// <summary>
    /// 稳态工况法检测程序写出的测量数据
    /// </summary>
    public class asmdata
    {
    }
}
