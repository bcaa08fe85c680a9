namespace SYS.Model
{
    /// <summary>
    /// 自由加速法国标限值
    /// </summary>
    public class ZYJS_XZGB
    {
    }
}
