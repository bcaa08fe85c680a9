/*
 * Holds one sample of per-second process data as plain public fields: dqsjc is a DateTime, jcsxh
 * is an int and every other reading is a double. No field is initialised or checked, so a reading
 * that was never set reads as 0 and looks the same as a measured zero.
 */
namespace Exhaust.dataSecondsModel
{
    /// <summary>
    /// 过程数据(逐秒)
    /// </summary>
    public class AsmRealData
    {
        public System.DateTime dqsjc;
        public int jcsxh;
        public double by1;
        public double by2;
        public double co2clz;
        public double coclz;
        public double cs;
        public double csgkzjzgl;
        public double glkqxs;
        public double hcclz;
        public double nl;
        public double noclz;
        public double o2clz;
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
        public double sdxzxs;
        public double wd;
        public double xsxzxs;
        public double zs;
    }
}
