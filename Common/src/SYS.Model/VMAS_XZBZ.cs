namespace SYS.Model
{
    /// <summary>
    /// 简易瞬态工况法国标限值
    /// </summary>
    public class VMAS_XZBZ
    {
    }
}
