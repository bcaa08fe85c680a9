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
    }
}
