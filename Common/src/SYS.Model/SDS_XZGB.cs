/*
 * Holds the limit values that GBDal.Get_SDS_XZGB reads one per field, each from the SDS_XZGB row
 * whose XZMC text equals the field name exactly. A field with no matching row stays null, and
 * every value remains a string. Renaming a field therefore breaks its link to the stored rows,
 * while adding a field needs a matching row to be filled.
 */
namespace SYS.Model
{
    /// <summary>
    /// GB18285-2005双怠速法限值：按车辆类别（d1/Hd1第一类轻型汽车，d2/Hd2第二类轻型汽车，zx/Hzx重型汽车）、
    /// 生产日期区间（q为该日期前）和怠速/高怠速（H）分列的CO(%)、HC(10-6)限值
    /// </summary>
    public class SDS_XZGB
    {
        /// <summary>
        /// Each vehicle class has three date segments. Each segment has CO and HC fields for idle
        /// and, with the H prefix, for high idle, which gives twelve fields per class.
        /// </summary>
        public string d1Date19950701qCO;
        public string d1Date19950701qHC;
        public string Hd1Date19950701qCO;
        public string Hd1Date19950701qHC;
        public string d1Date1995070120000701CO;
        public string d1Date1995070120000701HC;
        public string Hd1Date1995070120000701CO;
        public string Hd1Date1995070120000701HC;
        public string d1Date20000701CO;
        public string d1Date20000701HC;
        public string Hd1Date20000701CO;
        public string Hd1Date20000701HC;
        public string d2Date19950701qCO;
        public string d2Date19950701qHC;
        public string Hd2Date19950701qCO;
        public string Hd2Date19950701qHC;
        public string d2Date1995070120011001CO;
        public string d2Date1995070120011001HC;
        public string Hd2Date1995070120011001CO;
        public string Hd2Date1995070120011001HC;
        public string d2Date20011001CO;
        public string d2Date20011001HC;
        public string Hd2Date20011001CO;
        public string Hd2Date20011001HC;
        public string zxDate19950701qCO;
        public string zxDate19950701qHC;
        public string HzxDate19950701qCO;
        public string HzxDate19950701qHC;
        public string zxDate1995070120040901CO;
        public string zxDate1995070120040901HC;
        public string HzxDate1995070120040901CO;
        public string HzxDate1995070120040901HC;
        public string zxDate20040901CO;
        public string zxDate20040901HC;
        public string HzxDate20040901CO;
        public string HzxDate20040901HC;
    }
}
