namespace SYS.Model
{
    /// <summary>
    /// 稳态工况法国标限值
    /// </summary>
    public class ASM_XZDB
    {
    }
}
