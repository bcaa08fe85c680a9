/*
 * Holds one JZJS result with every value kept as a string, so ZSXZ must be split into its two ends
 * by whoever reads it. JZJSdal.Save inserts the object with each public field going to the JZJS
 * column of the same name. The JCBGBH field is skipped there, because the jcbgbh argument already
 * fills that column.
 */
namespace SYS.Model
{
    /// <summary>
    /// 加载减速法（JZJS）检测结果
    /// </summary>
    public class JZJS
    {
        public string WD;//温度
        public string DQY;//大气压
        public string SD;//湿度
        public string YDXZ;//烟度限值
        public string HK;//100%点光吸收系数
        public string EK;//80%点光吸收系数
        public string GLXZ;//功率限值
        public string ENOXZ;//NOx限值
        public string MAXLBGL;//最大轮边功率
        public string ENO;//80%点NOx
        public string ZSXZ;//转速范围，形如"下限~上限"
        public string EDZS;//额定转速
        public string VELMAXHPZS;//最大功率点发动机转速
        public string ZHPD;//综合判定
        public string VELMAXHP;//实测最大功率点
        public string MAXLBZS;
        public string HNO;
        public string HKPD;
        public string EKPD;
        public string ENOPD;
        public string JCKSSJ;
        public string JCJSSJ;
        public string NK;//90%点光吸收系数
        public string NKPD;
        public string GLPD;//功率判定
        public string RATEREVUP;//发动机额定转速上限
        public string RATEREVDOWN;//发动机额定转速下限
        public string SHY;//审核员
        public string YW;//油温
        public string SynchDate;//同步时间
        public string JCBGBH;//检测报告编号
    }
}
