/*
 * The outcome of a flow-meter check. The self-check record copies the communication check, the
 * flow and oxygen readings and the two errors, in that order, into Data1 to Data7.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 流量计自检结果
    /// </summary>
    public class ZjLljData
    {
        public string CheckTimeStart;//开始时间
        public string CheckTimeEnd;//结束时间
        public string TxJc;//通讯检查
        public string Lljll;//流量计流量
        public string Lljo2;//流量计氧气
        public double Lljsjll;//实际流量
        public double Lljmyll;//名义流量
        public double Lljsjllwc;//流量误差
        public double Lljo2wc;//氧气误差
        public string TEMPSTANDARD;//温度标准值
        public string TEMPSURE;//温度测量值
        public string TEMPDIFFER;//温度误差
        public string TEMPJUDGE;//温度判定
        public string Remark;//备注
        /// <summary>
        /// The record uses CheckResult as its overall result.
        /// </summary>
        public string CheckResult;//检查结果
    }
}
