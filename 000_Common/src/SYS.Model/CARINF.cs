namespace SYS.Model
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class CARINF
    {
        public string RLZL;
    }
}
