/*
 * The outcome of an NO2 conversion check. The self-check record copies the five numeric values
 * into Data1 to Data5, and Zjjg becomes the overall result.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// NO2转化率检查结果
    /// </summary>
    public class ZjNOxCrData
    {
        /// <summary>
        /// Both times are copied as text, so the end time must parse for CheckTimeEnd to use it.
        /// </summary>
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public double NOBZ;//NO标准值
        public double NOCLZ;//NO测量值
        public double NO2BZ;//NO2标准值
        public double NOCRCLZ;//NO转化测量值
        public double NOCR;//NO2转化率
        public string NONo;//NO气瓶编号
        public string NO2No;//NO2气瓶编号
        public string Hjcs;//环境参数（温度|湿度|气压）
        public string Zjjg;//自检结果
    }
}
