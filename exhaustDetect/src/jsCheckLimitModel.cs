/*
 * A plain container of limit values held as strings. All fields start empty, so a value exists
 * only once something assigns it. carLogin.loadWaitingCar installs a fresh instance whenever a new
 * vehicle logs in.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 检测限值（环境、背景、残留HC，CO+CO2，双怠速）：江苏联网的配置限值，东软联网下发的限值（carLogin.limitdatainf）
    /// </summary>
    public class jsCheckLimitModel
    {
        public string AmbientCO2Up = "";
        public string AmbientCOUp = "";
        public string AmbientHCUp = "";
        public string AmbientNOUp = "";
        public string BackgroundCO2Up = "";
        public string BackgroundCOUp = "";
        public string BackgroundHCUp = "";
        public string BackgroundNOUp = "";
        public string ResidualHCUp = "";
        public string COAndCO2 = "";
        public string HighIdleHC = "";
        public string HighIdleCO = "";
        public string LowIdleHC = "";
        public string LowIdleCO = "";
    }
}
