/*
 * The outcome of a dynamometer parasitic-loss check run over six speed intervals. Suffix n ties
 * together SpeedQJn, NameSpeedn, Hxsjn and Plhpn for the same interval. That suffix must stay
 * aligned, because the self-check record gathers Hxsj and Plhp into arrays indexed by interval.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 测功机寄生功率自检结果
    /// </summary>
    public class ZjJsglData
    {
        /// <summary>
        /// The record copies this field as its overall result.
        /// </summary>
        public string ChecckResult;
        public string CheckTimeStart;
        public string CheckTimeEnd;
        /// <summary>
        /// Diw is placed alone at Data34 of the record.
        /// </summary>
        public string Diw;
        public string SpeedQJ1;
        public string SpeedQJ2;
        public string SpeedQJ3;
        public string SpeedQJ4;
        public string SpeedQJ5;
        public string SpeedQJ6;
        public string Hxsj1;
        public string Hxsj2;
        public string Hxsj3;
        public string Hxsj4;
        public string Hxsj5;
        public string Hxsj6;
        public double NameSpeed1;
        public double NameSpeed2;
        public double NameSpeed3;
        public double NameSpeed4;
        public double NameSpeed5;
        public double NameSpeed6;
        public double Plhp1;
        public double Plhp2;
        public double Plhp3;
        public double Plhp4;
        public double Plhp5;
        public double Plhp6;
        public string MaxSpeed;//最高速度
    }
}
