/*
 * The outcome of one NOx analyzer range check, covering CO2, NO and NO2. The self-check record
 * writes seven values per gas in that order. The standard and measured values are doubles and
 * every other value is text.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 氮氧化物分析仪量程检查结果
    /// </summary>
    public class ZjNOxDlcData
    {
        /// <summary>
        /// Bdjg becomes the record's overall result.
        /// </summary>
        public string Bdjg;
        public string StartTime;
        public string EndTime;
        public string Co2Relwc;
        public string NoRelwc;
        /// <summary>
        /// For NO2, No2Pc fills the slot that Co2Relwc and NoRelwc fill for the other two gases.
        /// </summary>
        public string No2Pc;
        public string Co2Pd;
        public string NoPd;
        public string No2Pd;
        public double Co2Bz;
        public double NoBz;
        public double No2Bz;
        public double Co2Clz;
        public double NoClz;
        public double No2Clz;
        public string LX;//类型
        public string BqNo;//标准气瓶编号
        public string Co2Abswc;//CO2绝对误差
        public string Co2Absxz;//CO2绝对误差限值
        public string Co2Relxz;//CO2相对误差限值
        public string NoAbswc;//NO绝对误差
        public string NoAbsxz;//NO绝对误差限值
        public string NoRelxz;//NO相对误差限值
        public string No2Abswc;//NO2绝对误差
        public string No2Absxz;//NO2绝对误差限值
        public string No2Relxz;//NO2相对误差限值
    }
}
