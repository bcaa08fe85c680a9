/*
 * Keeps the double-idle readings and ambient values as text, with no parsing. Each field is null
 * until set, so callers must convert and check the values before using them as numbers.
 */
namespace carinfor
{
    /// <summary>
    /// 双怠速法检测程序写出的测量数据
    /// </summary>
    public class sdsdata
    {
        public string Co_low;//低怠速CO
        public string Hc_low;//低怠速HC
        public string Co2_low;//低怠速CO2
        public string O2_low;//低怠速O2
        public string Co_high;//高怠速CO
        public string Hc_high;//高怠速HC
        public string Co2_high;//高怠速CO2
        public string O2_high;//高怠速O2
        public string λ_value;//高怠速过量空气系数
        public string Wd;//温度
        public string Sd;//湿度
        public string Dqy;//大气压
    }
}
