/*
 * Identifiers for each device on an inspection line, all kept as text. The fields come in sets
 * that share a device prefix with a BH, XH or ZZC suffix.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 检测线设备信息
    /// </summary>
    public class equipmentModel
    {
        public string CGJBH;
        public string FXYBH;
        public string NOXFXYBH;
        public string YDJBH;
        public string LLJBH;
        public string QXZBH;
        public string OBDZZC;
        public string OBDXH;
        public string CGJXH;
        public string FXYXH;
        public string FXYZZC;
        public string NOXFXYXH;
        public string YDJXH;
        public string LLJXH;
        public string QXZXH;
        public string ZSJBH;
        public string ZSJXH;
        public string ZSJZZC;
        public string OBDBH;
        /// <summary>
        /// SBMC, SBXH and SBZZC form a set that is not tied to any one device prefix.
        /// </summary>
        public string SBMC;
        public string SBXH;
        public string SBZZC;
    }
}
