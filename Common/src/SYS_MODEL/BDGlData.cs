/*
 * Holds one inertia test as strings: f1, f2, v1 and v2, three runs and a final value each for
 * ACD1, ACD2 and DIW, three runs each of f1 and f2, then nominal inertia, measured inertia and the
 * error. The 2019 calibration record stores f1 through WC in Data2 to Data26.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机惯量测试结果
    /// </summary>
    public class BDGlData
    {
        public string BDJG;//标定结果
        public string StartTime;//开始时间
        public string EndTime;//结束时间
        public string f1;
        public string f2;
        public string v1;
        public string v2;
        public string ACD1_1;
        public string ACD1_2;
        public string ACD1_3;
        public string ACD1;
        public string ACD2_1;
        public string ACD2_2;
        public string ACD2_3;
        public string ACD2;
        public string DIW_1;
        public string DIW_2;
        public string DIW_3;
        public string DIW;
        public string f1_1;
        public string f1_2;
        public string f1_3;
        public string f2_1;
        public string f2_2;
        public string f2_3;
        public string BCGL;//标称惯量
        public string SCGL;//实测惯量
        public string WC;//误差
    }
}
