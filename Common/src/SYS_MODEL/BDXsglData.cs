/*
 * Holds up to ten absorbed power test runs, each made of a time, a data string and a result. The
 * 2019 calibration record stores run n in three consecutive slots, Data(3n-2) to Data(3n), so run
 * 10 fills Data28 to Data30. This type carries no times and no overall result, so that record
 * leaves KSSJ, JSSJ and BDJG unset.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机吸收功率测试结果
    /// </summary>
    public class BDXsglData
    {
        public string testtime1;//第1次时间
        public string testtime2;//第2次时间
        public string testtime3;//第3次时间
        public string testtime4;//第4次时间
        public string testtime5;//第5次时间
        public string testtime6;//第6次时间
        public string testtime7;//第7次时间
        public string testtime8;//第8次时间
        public string testtime9;//第9次时间
        public string testtime10;//第10次时间
        public string testdata1;//第1次数据（速度|设定功率|实测功率|持续时间）
        public string testdata2;//第2次数据（速度|设定功率|实测功率|持续时间）
        public string testdata3;//第3次数据（速度|设定功率|实测功率|持续时间）
        public string testdata4;//第4次数据（速度|设定功率|实测功率|持续时间）
        public string testdata5;//第5次数据（速度|设定功率|实测功率|持续时间）
        public string testdata6;//第6次数据（速度|设定功率|实测功率|持续时间）
        public string testdata7;//第7次数据（速度|设定功率|实测功率|持续时间）
        public string testdata8;//第8次数据（速度|设定功率|实测功率|持续时间）
        public string testdata9;//第9次数据（速度|设定功率|实测功率|持续时间）
        public string testdata10;//第10次数据（速度|设定功率|实测功率|持续时间）
        public string testpd1;//第1次结果
        public string testpd2;//第2次结果
        public string testpd3;//第3次结果
        public string testpd4;//第4次结果
        public string testpd5;//第5次结果
        public string testpd6;//第6次结果
        public string testpd7;//第7次结果
        public string testpd8;//第8次结果
        public string testpd9;//第9次结果
        public string testpd10;//第10次结果
    }
}
