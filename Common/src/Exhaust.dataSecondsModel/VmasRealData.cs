namespace Exhaust.dataSecondsModel
{
    /// <summary>
    /// 过程数据(逐秒)
    /// </summary>
    public class VmasRealData
    {
    }
}
