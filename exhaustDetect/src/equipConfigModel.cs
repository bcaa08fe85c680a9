/*
 * Three equipment switches, all off by default, so each feature stays disabled until configuration
 * turns it on.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 检测线设备配置
    /// </summary>
    public class equipConfigModel
    {
        public bool isTpTempInstrument = false;//使用温湿度计读取环境参数
        public bool WorkAutomaticMode = false;//自动检测模式
        public bool useJHSCREEN = false;//使用检测线LED屏
    }
}
