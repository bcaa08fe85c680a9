/*
 * Holds one free-acceleration opacity result as strings. FIRSTDATA, SECONDDATA, THIRDDATA and
 * AVERAGEDATA are separate fields, and nothing here computes or checks the average.
 */
namespace SYS.Model
{
    /// <summary>
    /// 自由加速不透光烟度法检测结果
    /// </summary>
    public class Zyjs_Btg
    {
        public string WD;
        public string SD;
        public string DQY;
        public string FIRSTDATA;
        public string SECONDDATA;
        public string THIRDDATA;
        public string AVERAGEDATA;
        public string DSZS;
        public string sczs;
        public string YDXZ;
        public string ZHPD;
        public string JCKSSJ;
        public string JCJSSJ;
        public string SHY;//审核员
        public string YW;//油温
        public string JCBGBH;//检测报告编号
    }
}
