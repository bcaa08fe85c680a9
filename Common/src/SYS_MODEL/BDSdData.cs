/*
 * Holds one speed calibration at three points. It carries only a start time, so the 2019 record
 * uses that time as both start and end.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机速度标定结果
    /// </summary>
    public class BDSdData
    {
        public string BDJG;
        public string StartTime;
        public string BZZ1;
        public string BZZ2;
        public string BZZ3;
        public string SCZ1;
        public string SCZ2;
        public string SCZ3;
        public string JDWC1;
        public string JDWC2;
        public string JDWC3;
        public string XDWC1;
        public string XDWC2;
        public string XDWC3;
    }
}
