/*
 * Holds one response time test as strings, with comma-separated values per item as the class
 * comment says. The 2019 record stores XM through ZDNLPD in Data1 to Data15 and copies StartTime,
 * EndTime and BDJG into its own fields.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机响应时间测试结果，各项目数据以逗号分隔
    /// </summary>
    public class BDXysjData
    {
        public string BDJG;//标定结果
        public string BZ;//标志
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public string XM;//项目
        public string SD;//速度
        public string CZH;//初载荷
        public string CNL;//初扭力
        public string MZH;//末载荷
        public string MNL;//末扭力
        public string XYSJ;//响应时间
        public string WDSJ;//稳定时间
        public string XYSJXZ;//响应时间限值
        public string WDSJXZ;//稳定时间限值
        public string XYSJPD;//响应时间判定
        public string WDSJPD;//稳定时间判定
        public string ZDNL;//最大扭力
        public string ZDNLXZ;//最大扭力限值
        public string ZDNLPD;//最大扭力判定
    }
}
