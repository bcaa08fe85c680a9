namespace SYS_MODEL
{
    /// <summary>
    /// 测功机寄生功率标定结果
    /// </summary>
    public class BDJsglData
    {
        public double DIW;
        public string StartTime;
        public string EndTime;
        public string HxTime;
        public string JSGL;
        public string LX;
    }
}
