/*
 * The outcome of one analyzer range check. Each gas has a group of standard value, measured value,
 * relative error, absolute error, limits and verdict. The self-check record copies these groups in
 * a fixed order: HC, NO, CO, CO2, O2, then NO2. Response times are doubles and every other value
 * is text. The same object also feeds the response-time record, which reads T90 and T10 for HC,
 * CO, CO2 and NO.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 分析仪量程检查结果
    /// </summary>
    public class ZjFqyDlcData
    {
        /// <summary>
        /// Bdjg becomes the record's overall result, and Starttime and Endtime are copied as text.
        /// Endtime must therefore be parseable for CheckTimeEnd to return it.
        /// </summary>
        public string Bdjg;
        public string Starttime;
        public string Endtime;
        /// <summary>
        /// Pef and C3H8 go to Data3 and Data2 of the analyzer record, right after LX.
        /// </summary>
        public string Pef;
        public string C3H8;
        public string Hcbz;
        public string Hcclz;
        public string Hcpc;
        public string Hcpd;
        public string Hcabswc;
        public string Cobz;
        public string Coclz;
        public string Copc;
        public string Copd;
        public string Coabswc;
        public string Co2bz;
        public string Co2clz;
        public string Co2pc;
        public string Co2pd;
        public string Co2abswc;
        public string Nobz;
        public string Noclz;
        public string Nopc;
        public string Nopd;
        public string Noabswc;
        public string No2bz;
        public string No2clz;
        /// <summary>
        /// These doubles reach the text slots of the record without being formatted here.
        /// </summary>
        public double T10CO;
        public double T10NO;
        public double T10O2;
        public double T90CO;
        public double T90NO;
        public double T90O2;
        public string LX;//类型
        /// <summary>
        /// Gdjz takes Data5, after the empty slot at Data4.
        /// </summary>
        public string Gdjz;//高低标气
        public string BqNo;//标准气瓶编号
        public string Zhl;//NO2转化率
        public string Hcabsxz;//HC绝对误差限值
        public string Hcrelxz;//HC相对误差限值
        public string Coabsxz;//CO绝对误差限值
        public string Corelxz;//CO相对误差限值
        public string Co2absxz;//CO2绝对误差限值
        public string Co2relxz;//CO2相对误差限值
        public string Noabsxz;//NO绝对误差限值
        public string Norelxz;//NO相对误差限值
        /// <summary>
        /// NO2's group is placed last, in Data49 to Data55, after the eight response times.
        /// </summary>
        public string No2pc;//NO2相对误差
        public string No2pd;//NO2判定
        public string No2abswc;//NO2绝对误差
        public string No2absxz;//NO2绝对误差限值
        public string No2relxz;//NO2相对误差限值
        public string O2bz;//O2标值
        public string O2clz;//O2测量值
        public string O2pc;//O2相对误差
        public string O2pd;//O2判定
        public string O2abswc;//O2绝对误差
        public string O2absxz;//O2绝对误差限值
        public string O2relxz;//O2相对误差限值
        public double T90HC;//HC T90
        public double T10HC;//HC T10
        public double T90CO2;//CO2 T90
        public double T10CO2;//CO2 T10
        public double T90NO2;//NO2 T90
        public double T10NO2;//NO2 T10
    }
}
