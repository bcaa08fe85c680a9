namespace SYS_MODEL
{
    /// <summary>
    /// 测功机扭力标定结果
    /// </summary>
    public class BDNlData
    {
        public string BDJG;
        public string StartTime;
        public string BZZ1;
        public string BZZ2;
        public string BZZ3;
        public string BZZ4;
        public string BZZ5;
        public string SCZ1;
        public string SCZ2;
        public string SCZ3;
        public string SCZ4;
        public string SCZ5;
        public string JDWC1;
        public string JDWC2;
        public string JDWC3;
        public string JDWC4;
        public string JDWC5;
        public string XDWC1;
        public string XDWC2;
        public string XDWC3;
        public string XDWC4;
        public string XDWC5;
    }
}
