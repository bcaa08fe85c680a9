/*
 * Holds one torque calibration at five points, each with a standard value, a measured value, an
 * absolute error and a relative error. The 2019 calibration record stores point n in seven slots
 * starting at Data(7n-6), so point 5 ends at Data35.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机扭力标定结果
    /// </summary>
    public class BDNlData
    {
        public string BDJG;
        public string StartTime;
        public double BZZ1;
        public double BZZ2;
        public double BZZ3;
        public double BZZ4;
        public double BZZ5;
        public double SCZ1;
        public double SCZ2;
        public double SCZ3;
        public double SCZ4;
        public double SCZ5;
        public string JDWC1;
        public string JDWC2;
        public string JDWC3;
        public string JDWC4;
        public string JDWC5;
        public double XDWC1;
        public double XDWC2;
        public double XDWC3;
        public double XDWC4;
        public double XDWC5;
        public string EndTime;//结束时间
    }
}
