/*
 * The outcome of a gasoline dynamometer coastdown. Suffix 1 and suffix 2 fields describe the two
 * segments. The high and low power and time values are doubles that the self-check record writes
 * in the order virtual time, real time, then power.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机加载滑行自检结果
    /// </summary>
    public class ZjJzhxData
    {
        public string ChecckResult;
        public string CheckTimeStart;
        public string Gxdl;
        public string Jsgl1;
        public string Jsgl2;
        public string Pc1;
        public string Pc2;
        public string Cs1;
        public string Cs2;
        /// <summary>
        /// The record takes its overall result from Zjjg, not from ChecckResult.
        /// </summary>
        public string Zjjg;
        public double Hpower;
        public double Lpower;
        public double Hrealtime;
        public double Hvitualtime;
        public double Lrealtime;
        public double Lvitualtime;
        public string CheckTimeEnd;//结束时间
        public string Jzhxds;//滑行点数
        public string Xz1;//限值1
        public string Xz2;//限值2
    }
}
