/*
 * One transient test result kept as text fields. The write method passes the table name and this
 * object to SYS_DAL.ModelRow.Write and returns that string unchanged.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的简易瞬态工况法检测结果，写入VMASRESULTDATA表
    /// </summary>
    public class VMASresultData
    {
        public string JCBGBH;
        public string WD;
        public string XDSD;
        public string DQY;
        /// <summary>
        /// CO, HC, NO and the combined HCNO each have XZ, measured-value and PDJG fields. The
        /// declarations are not grouped per gas.
        /// </summary>
        public string COXZ;
        public string COCZL;
        public string COPDJG;
        public string HCXZ;
        public string NOXZ;
        public string HCPDJG;
        public string NOPDJG;
        public string HCNOXZ;
        public string HCNOPDJG;
        public string HCCLZ;
        public string NOCLZ;
        public string HCNOCLZ;
        public string PDJG;
        public string SHY;
        public string SynchDate;
        public string CSLJCCSJ;
        public string YW;
        public string JCKSSJ;
        public string JCJSSJ;
        public string XSLC;
        public string CGJSDGL;

        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeVMASresultData()
        {
            // The third argument is always null, as in the other result classes.
            return SYS_DAL.ModelRow.Write("VMASRESULTDATA", this, null);
        }
    }
}
