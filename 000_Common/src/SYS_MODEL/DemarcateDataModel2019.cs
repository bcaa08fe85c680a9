namespace SYS_MODEL
{
    /// <summary>
    /// 标定/自检数据（2019版），各项数据以逗号分隔的文本存放在Data1～Data11中
    /// </summary>
    public class DemarcateDataModel2019
    {
        public string KSSJ;//开始时间
        public string JSSJ;//结束时间
        public string Data1;
        public string Data2;
        public string Data3;
        public string Data4;
        public string Data5;
        public string Data6;
        public string Data7;
        public string Data8;
        public string Data9;
        public string Data10;
        public string Data11;
        public string BDJG;//标定结果
        public string CZY;//操作员
    }
}
