/*
 * Holds one weather station calibration as strings: standard, measured and error values for
 * temperature, humidity and pressure, plus a verdict for each. The 2019 record stores these twelve
 * values in Data1 to Data12.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 气象站标定结果
    /// </summary>
    public class BDQxzData
    {
        public string Bdjg;//标定结果
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public string Bzwd;//标准温度
        public string Scwd;//实测温度
        public string Wdwc;//温度误差
        public string Bzsd;//标准湿度
        public string Scsd;//实测湿度
        public string Sdwc;//湿度误差
        public string Bzdqy;//标准大气压
        public string Scdqy;//实测大气压
        public string Dqywc;//大气压误差
        public string Wdpd;//温度判定
        public string Sdpd;//湿度判定
        public string Dqypd;//大气压判定
    }
}
