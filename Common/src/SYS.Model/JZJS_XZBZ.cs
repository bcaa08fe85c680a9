namespace SYS.Model
{
    /// <summary>
    /// 加载减速法国标限值
    /// </summary>
    public class JZJS_XZBZ
    {
    }
}
