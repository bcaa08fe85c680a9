/*
 * Holds one sample of per-second process data: dqsjc is a DateTime, jcsxh is an int and the rest
 * are doubles that read 0 until set. Its obd-prefixed fields repeat those of BtgRealData by name,
 * but the two classes share no base type and cannot be used in place of each other.
 */
namespace Exhaust.dataSecondsModel
{
    /// <summary>
    /// 过程数据(逐秒)
    /// </summary>
    public class JzjsRealData
    {
        public System.DateTime dqsjc;
        public int jcsxh;
        public double by1;
        public double cgjzh;
        public double co2nd;
        public double cs;
        public double fdjzs;
        public double gklx;
        public double glxzxs;
        public double gxsxs;
        public double nj;
        public double nl;
        public double noxnd;
        public double obdEGRkd;
        public double obdhyl;
        public double obdjql;
        public double obdklbjqyc;
        public double obdnond;
        public double obdnspsl;
        public double obdpower;
        public double obdpqwd;
        public double obdrotatespeed;
        public double obdrypsyl;
        public double obdspeed;
        public double obdymkd;
        public double obdzyyl;
        public double qy;
        public double sd;
        public double wd;
    }
}
