namespace SYS.Model
{
    /// <summary>
    /// 双怠速法（SDS）检测结果
    /// </summary>
    public class SDS
    {
        public string WD;//温度
        public string DQY;//大气压
        public string SD;//湿度
        public string YW;//油温
        public string GLKQXSXX;//过量空气系数下限
        public string GLKQXSSX;//过量空气系数上限
        public string LAMDAHIGHCLZ;//高怠速λ测量值
        public string LAMDAHIGHPD;//高怠速λ判定
        public string COLOWXZ;
        public string COLOWCLZ;
        public string COLOWPD;
        public string HCLOWXZ;
        public string HCLOWCLZ;
        public string HCLOWPD;
        public string COHIGHXZ;
        public string COHIGHCLZ;
        public string COHIGHPD;
        public string HCHIGHXZ;
        public string HCHIGHCLZ;
        public string HCHIGHPD;
        public string ZSHIGH;//高怠速转速
        public string ZSLOW;//怠速转速
        public string JCKSSJ;
        public string JCJSSJ;
        public string ZHPD;
    }
}
