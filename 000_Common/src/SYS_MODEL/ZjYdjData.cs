namespace SYS_MODEL
{
    /// <summary>
    /// 烟度计自检结果
    /// </summary>
    public class ZjYdjData
    {
        public string CheckTimeStart;
        public string CheckTimeEnd;
        public string CheckResult1;
        public string Zjjg;
        public string ZeroResult;
        public double NZero;
        public double N501;
        public double N701;
        public double N901;
        public double LabelValueN50;
        public double LabelValueN70;
        public double LabelValueN90;
        public double Error501;
        public double Error701;
        public double Error901;
    }
}
