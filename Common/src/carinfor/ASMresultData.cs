/*
 * One steady-state test result kept as flat text fields. The write method passes the table name
 * and this object to SYS_DAL.ModelRow.Write and returns that call's string unchanged. Values must
 * already be formatted as text before writing, because nothing here converts them.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的稳态工况法检测结果，写入ASMRESULTDATA表
    /// </summary>
    public class ASMresultData
    {
        public string JCBGBH;
        public string WD;
        public string XDSD;
        public string DQY;
        /// <summary>
        /// The 5025 and 2540 sections hold the same kinds of fields for HC, CO and NO, each with
        /// XZ, CLZ and PDJG. The two sections also carry their own FDJZS and FDJYW.
        /// </summary>
        public string HC5025XZ;
        public string HC5025CLZ;
        public string HC5025PDJG;
        public string CO5025XZ;
        public string CO5025CLZ;
        public string CO5025PDJG;
        public string NO5025CLZ;
        public string NO5025XZ;
        public string NO5025PDJG;
        public string FDJZS5025;
        public string FDJYW5025;
        public string HC2540CLZ;
        public string HC2540PDJG;
        public string HC2540XZ;
        public string NO2540XZ;
        public string NO2540CLZ;
        public string NO2540PDJG;
        public string CO2540XZ;
        public string CO2540CLZ;
        public string CO2540PDJG;
        public string FDJZS2540;
        public string FDJYW2540;
        public string PDJG;
        public string SHY;
        public string SynchDate;
        public string YW;
        public string JCKSSJ;
        public string JCJSSJ;
        public string KSTG5025;
        public string KSTG2540;

        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeASMresultData()
        {
            // The third argument is always null here.
            return SYS_DAL.ModelRow.Write("ASMRESULTDATA", this, null);
        }
    }
}
