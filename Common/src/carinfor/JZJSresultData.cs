/*
 * One lug-down test result kept as text fields. The write method hands the table name and this
 * object to SYS_DAL.ModelRow.Write and returns its result unchanged. No conversion or checking
 * happens before the call.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的加载减速法检测结果，写入JZJSRESULTDATA表
    /// </summary>
    public class JZJSresultData
    {
        public string JCBGBH;
        public string WD;
        public string XDSD;
        public string DQY;
        public string VELMAXHP;
        public string VELMAXHPZS;
        public string ZDLBGL;
        public string ZDLBGLXZ;
        public string ZDLBGLPDJG;
        /// <summary>
        /// The three VELMAXHPYDZ fields sit side by side, the 100, 90 and 80 points, and share the
        /// single YDXZ and YDPDJG below.
        /// </summary>
        public string VELMAXHPYDZ100;
        public string VELMAXHPYDZ90;
        public string VELMAXHPYDZ80;
        public string YDXZ;
        public string YDPDJG;
        public string PDJG;
        public string SHY;
        public string SynchDate;
        public string YW;
        /// <summary>
        /// FDJEDZSSX and FDJEDZSXX form a pair, kept next to each other.
        /// </summary>
        public string FDJEDZSSX;
        public string FDJEDZSXX;
        public string JCKSSJ;
        public string JCJSSJ;

        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeJZJSresultData()
        {
            return SYS_DAL.ModelRow.Write("JZJSRESULTDATA", this, null);
        }
    }
}
