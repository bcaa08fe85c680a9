/*
 * Holds one smoke meter calibration at two points, each with a standard value, a measured value,
 * an absolute error, a relative error and a verdict. The 2019 record stores point 1 in Data1 to
 * Data5 and point 2 in Data6 to Data10.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 烟度计标定结果
    /// </summary>
    public class BDYdjData
    {
        public string Bdjg;//标定结果
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public string Bzz1;//标准值1
        public string Scz1;//实测值1
        public string Jdwc1;//绝对误差1
        public string Xdwc1;//相对误差1
        public string Pd1;//判定1
        public string Bzz2;//标准值2
        public string Scz2;//实测值2
        public string Jdwc2;//绝对误差2
        public string Xdwc2;//相对误差2
        public string Pd2;//判定2
    }
}
