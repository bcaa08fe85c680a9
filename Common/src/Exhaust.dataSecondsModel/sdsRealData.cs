/*
 * Holds one sample of per-second process data as public fields: dqsjc is a DateTime, jcsxh is an
 * int and every other reading is a double. An unset reading stays 0 and cannot be told from a
 * measured zero.
 */
namespace Exhaust.dataSecondsModel
{
    /// <summary>
    /// 过程数据(逐秒)
    /// </summary>
    public class sdsRealData
    {
        public System.DateTime dqsjc;
        public int jcsxh;
        public double co2csgk;
        public double cocsgk;
        public double fdjzs;
        public double gklx;
        public double glkqxs;
        public double hccsgk;
        public double jyyw;
        public double o2csgkfxy;
        public double obdjql;
        public double obdjqmjdkd;
        public double obdjqyl;
        public double obdjsfhz;
        public double obdlambda;
        public double obdqycgqxh;
        public double obdrotatespeed;
        public double obdspeed;
        public double qy;
        public double sd;
        public double wd;
    }
}
