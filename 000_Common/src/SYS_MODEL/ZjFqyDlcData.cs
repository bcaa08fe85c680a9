namespace SYS_MODEL
{
    /// <summary>
    /// 分析仪量程检查结果
    /// </summary>
    public class ZjFqyDlcData
    {
        public string Bdjg;
        public string Starttime;
        public string Endtime;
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
        public double T10CO;
        public double T10NO;
        public double T10O2;
        public double T90CO;
        public double T90NO;
        public double T90O2;
    }
}
