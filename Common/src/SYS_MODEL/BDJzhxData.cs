/*
 * Holds one loaded coast-down result. The 2019 calibration record stores its fields in Data1 to
 * Data14, with PLHP ahead of IHP, and DIW and XZ held as doubles.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机加载滑行标定结果
    /// </summary>
    public class BDJzhxData
    {
        public string BDJG;
        public string StartTime;
        public string HXQJ;
        public string MYSD;
        public string IHP;
        public string PLHP;
        public string ACDT;
        public string CCDT;
        public string WC;
        public string LX;
        public double DIW;
        public string EndTime;//结束时间
        public string PD;//判定
        public double XZ;//限值
    }
}
