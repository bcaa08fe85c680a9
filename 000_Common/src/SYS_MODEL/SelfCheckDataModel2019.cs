namespace SYS_MODEL
{
    /// <summary>
    /// 自检数据（2019版）
    /// </summary>
    public class SelfCheckDataModel2019
    {
        public string KSSJ;//开始时间
        public string JSSJ;//结束时间
        public string Data1;
        public string ZJJG;//自检结果
        public string CZY;//操作员
    }
}
