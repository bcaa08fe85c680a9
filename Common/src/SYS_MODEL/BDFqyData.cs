/*
 * Holds one gas analyser calibration as strings. The 2019 calibration record places C3H8 and Pef
 * in Data2 and Data3 and Gdjz in Data5. The Bz, Clz, Pc and Abswc values of HC, NO, CO and CO2 go
 * in four-slot blocks starting at Data6, Data13, Data20 and Data27. The O2 standard and measured
 * values go in Data34 and Data35.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 分析仪标定结果
    /// </summary>
    public class BDFqyData
    {
        public string Bdjg;
        public string Starttime;
        public string Pef;
        public string C3H8;
        public string Hcclz;
        public string Hcpc;
        public string Hcabswc;
        public string Cobz;
        public string Coclz;
        public string Copc;
        public string Coabswc;
        public string Co2bz;
        public string Co2clz;
        public string Co2pc;
        public string Co2abswc;
        public string Nobz;
        public string Noclz;
        public string Nopc;
        public string Noabswc;
        public string Endtime;//结束时间
        public string Gdjz;//高低校准
        public string Hcbz;//HC标值
        public string O2bz;//O2标值
        public string O2clz;//O2测量值
        public string COT90;//CO T90
        public string COT10;//CO T10
        public string NOT90;//NO T90
        public string NOT10;//NO T10
        public string NO2T90;//NO2 T90
        public string NO2T10;//NO2 T10
        public string O2T90;//O2 T90
        public string O2T10;//O2 T10
    }
}
