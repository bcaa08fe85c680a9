/*
 * Holds one VMAS result with all values as strings: the limits, measured masses, per-pollutant
 * verdicts and the overall ZHPD sit side by side. Nothing here derives one value from another, so
 * whoever fills the object must keep them consistent.
 */
namespace SYS.Model
{
    /// <summary>
    /// 简易瞬态工况法（VMAS）检测结果
    /// </summary>
    public class VMAS
    {
        public string WD;//温度
        public string DQY;//大气压
        public string SD;//湿度
        public string COXZ;//CO限值
        public string HCXZ;//HC限值
        public string NOXXZ;//NOx限值
        public string COZL;//CO排放质量
        public string HCZL;//HC排放质量
        public string NOXZL;//NOx排放质量
        public string COPD;//CO判定
        public string HCPD;//HC判定
        public string NOXPD;//NOx判定
        public string XSLC;//行驶里程
        public string WQZL;//尾气总量
        public string LJCCCS;//累计超差次数
        public string CSLJCCSJ;//超速累计超差时间
        public string CSSJ;//测试时间
        public string HJO2;//环境O2
        public string POWER;//设定加载功率
        public string LAMBDA;
        public string ZHPD;//综合判定
    }
}
