/*
 * Instrument and reference readings from a weather-station check. The self-check record writes
 * each actual reading before the instrument reading, then stores the three verdict flags as "1" or
 * "0".
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 气象站自检数据
    /// </summary>
    public class ZjQxzData
    {
        public string CheckTimeStart;
        public string CheckTimeEnd;
        public double Temperature;//仪器温度
        public double Humidity;//仪器湿度
        public double AirPressure;//仪器大气压
        public double ActualTemperature;//实际温度
        public double ActualHumidity;//实际湿度
        public double ActualAirPressure;//实际大气压
        public string CZY;//操作员
        public string Zjjg;
        /// <summary>
        /// These bools are the only non-numeric verdicts, and the record turns them into "1" or "0"
        /// text.
        /// </summary>
        public bool Tempok;//温度判定
        public bool Humiok;//湿度判定
        public bool Airpok;//气压判定
        public string Remark;//备注
    }
}
