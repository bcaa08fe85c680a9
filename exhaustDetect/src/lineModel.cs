/*
 * Per-line method authorisations stored as "Y"/"N" strings. All of them start as "N", so every
 * method is off until it is set; JCXXKZBH starts empty.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 检测线信息：各检测方法是否授权（"Y"/"N"），自动打印，检测线控制系统编号
    /// </summary>
    public class lineModel
    {
        public string VMAS = "N";
        public string ASM = "N";
        public string SDS = "N";
        public string JZJS_HEAVY = "N";
        public string JZJS_LIGHT = "N";
        public string ZYJS = "N";
        public string AUTOPRINT = "N";
        public string JCXXKZBH = "";//检测线控制系统编号（设备认证编码）
    }
}
