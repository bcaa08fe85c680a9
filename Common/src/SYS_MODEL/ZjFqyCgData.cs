/*
 * The outcome of the analyzer's routine check. The 2019 self-check record copies its times and
 * result, then places the six measurement fields in Data1 to Data6.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 分析仪泄漏及氧量程检查结果
    /// </summary>
    public class ZjFqyCgData
    {
        public string CheckTimeStart;
        public string CheckTimeEnd;
        public string TightnessResult;
        public string Yqyq;
        public string YqO2pd;
        public string Zjjg;
        public string Yqll;//仪器流量
        public string CaliuHC;//残留HC
        public string CaliuHCresult;//残留HC判定
    }
}
