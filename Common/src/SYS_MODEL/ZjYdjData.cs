/*
 * The outcome of a smoke-meter check at a zero point and several percentage points. The self-check
 * record takes the point count, the zero result and NZero. It then takes the label, measured and
 * error values for the 30, 50, 70 and 90 points, in that order.
 */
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
        /// <summary>
        /// ZeroResult and NZero go to Data2 and Data3 of the record, after Jcds.
        /// </summary>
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
        public string Jcds;//检查点数
        public string Remark;//备注
        public string NzeroNo;//零点序号
        /// <summary>
        /// The 30 point is written first among the points even though it is declared after the
        /// others.
        /// </summary>
        public double LabelValueN30;//30%点标值
        public double N301;//30%点测量值
        public double Error301;//30%点误差
        public string Pd301;//30%点判定
        public string N30No;//30%点序号
        public string Pd501;//50%点判定
        public string N50No;//50%点序号
        public string Pd701;//70%点判定
        public string N70No;//70%点序号
        public string Pd901;//90%点判定
        public string N90No;//90%点序号
        /// <summary>
        /// The 80 point has the same set of fields as the other points.
        /// </summary>
        public double LabelValueN80;//80%点标值
        public double N801;//80%点测量值
        public double Error801;//80%点误差
        public string Pd801;//80%点判定
        public string N80No;//80%点序号
    }
}
