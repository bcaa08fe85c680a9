/*
 * The outcome of a tachometer check. It pairs an idle speed kept as text with an integer actual
 * speed and double error values.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 转速计自检结果
    /// </summary>
    public class ZjZsjData
    {
        public string Dszs;//怠速转速
        public int sjzs;//实际转速
        public double zsrelwc;//转速相对误差
        public double zsxz;//转速误差限值
        public string Zjjg;//自检结果
    }
}
