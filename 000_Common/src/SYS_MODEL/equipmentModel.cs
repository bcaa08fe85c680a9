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
    }
}
