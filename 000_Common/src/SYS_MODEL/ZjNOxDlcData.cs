namespace SYS_MODEL
{
    /// <summary>
    /// 氮氧化物分析仪量程检查结果
    /// </summary>
    public class ZjNOxDlcData
    {
        public string Bdjg;
        public string StartTime;
        public string EndTime;
        public string Co2Relwc;
        public string NoRelwc;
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
    }
}
