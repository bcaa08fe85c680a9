/*
 * One two-speed idle test result kept as text fields. The write method passes the table name and
 * this object to SYS_DAL.ModelRow.Write and returns its string unchanged.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的双怠速法检测结果，写入SDSRESULTDATA表
    /// </summary>
    public class SDSresultData
    {
        public string JCBGBH;
        public string WD;
        public string XDSD;
        public string DQY;
        public string GLKQXSZ;
        public string GLKQXSPDJG;
        /// <summary>
        /// The DDS and GDS groups mirror each other for CO and HC, each with XZ, Z and PDJG, plus
        /// their own speed and JYWD fields.
        /// </summary>
        public string DDSCOXZ;
        public string DDSCOZ;
        public string DDSCOPDJG;
        public string DDSHCXZ;
        public string DDSHCZ;
        public string DDSHCPDJG;
        public string FDJDSZS;
        public string DDSJYWD;
        public string GDSCOXZ;
        public string GDSCOZ;
        public string GDSCOPDJG;
        public string GDSHCPDJG;
        public string GDSHCXZ;
        public string GDSHCZ;
        public string GDSZS;
        public string GDSJYWD;
        public string PDJG;
        public string SHY;
        public string SynchDate;
        public string YW;
        /// <summary>
        /// GLKQXSSX and GLKQXSXX pair with GLKQXSZ and GLKQXSPDJG above.
        /// </summary>
        public string GLKQXSSX;
        public string GLKQXSXX;
        public string JCKSSJ;
        public string JCJSSJ;

        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeSDSresultData()
        {
            return SYS_DAL.ModelRow.Write("SDSRESULTDATA", this, null);
        }
    }
}
