/*
 * One free-acceleration opacity result kept as text fields. The write method passes the table name
 * and this object to SYS_DAL.ModelRow.Write and returns its string unchanged.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的自由加速不透光烟度法检测结果，写入BTGRESULTDATA表
    /// </summary>
    public class BTGresultData
    {
        public string JCBGBH;
        public string WD;
        public string DQY;
        public string XDSD;
        public string FDJDSZS;
        public string ZHDSCCSZ;
        public string ZHDECCSZ;
        public string ZHDYCCSZ;
        public string PJZ;
        public string XZ;
        public string PDJG;
        public string SHY;
        public string SynchDate;
        public string YW;
        public string JCKSSJ;
        public string JCJSSJ;

        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeBTGresultData()
        {
            // The returned text is passed straight back, so the caller must check it.
            return SYS_DAL.ModelRow.Write("BTGRESULTDATA", this, null);
        }
    }
}
