using System;

namespace SYS.Model
{
    /// <summary>
    /// 待检车辆
    /// </summary>
    public class CARATWAIT
    {
        public string JYLSH;
        public string CLHP;
        public string VIN;
        public string JCFF;
        public string CZY;
        public string JSY;
        public string CLID;
        public string CPYS;
        public string JCBGBH;
        public string JCCS;
        public DateTime JCRQ;
    }
}
