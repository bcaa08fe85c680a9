/*
 * Holds one variable-load coast-down result as strings. The 2019 calibration record stores HXQJ
 * through XZ in Data1 to Data8, in this field order.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机变载荷滑行测试结果，各区间数据以逗号分隔
    /// </summary>
    public class BDBzhData
    {
        public string BDJG;//标定结果
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public string HXQJ;//滑行区间
        public string ACDT;//实际滑行时间
        public string CCDT;//理论滑行时间
        public string WC;//误差
        public string PD;//判定
        public string DIW;//惯量
        public string ZHXSJ;//总滑行时间
        public string XZ;//限值
    }
}
