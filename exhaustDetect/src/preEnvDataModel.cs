/*
 * Holds the last saved weather readings (temperature, humidity, pressure), each starting at zero.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 最近一次保存的环境参数（气象站读数）
    /// </summary>
    public class preEnvDataModel
    {
        public double pre_wd = 0;//温度
        public double pre_sd = 0;//湿度
        public double pre_dqy = 0;//大气压
    }
}
