/*
 * Holds one parasitic power calibration. The 2019 record keeps LX, HxTime and JSGL in Data1, Data4
 * and Data5, and DIW with the two times in Data11 to Data13.
 */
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
        public string BDJG;//标定结果
        public double ACDT40;//40km/h滑行时间
        public double ACDT24;//24km/h滑行时间
        public double PLHP40;//40km/h寄生功率
        public double PLHP24;//24km/h寄生功率
    }
}
