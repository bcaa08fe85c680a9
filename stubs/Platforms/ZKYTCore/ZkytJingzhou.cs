// Stand-in for ZKYT.Core.ZkytJingzhou, the client of the 中科宇图联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class ZkytJingzhou
    {
        public string cgjLSPSelfcheck(string regcode, double hvitualtime, double hrealtime, double lvitualtime, double lrealtime, double hvitualtime2, double hrealtime2, double lvitualtime2, double lrealtime2, double hpower, double lpower, double hpower2, double lpower2, string p14, string startTime, string endTime, string p17)
            => xmlanalysis.Answer("ZkytJingzhou.cgjLSPSelfcheck", regcode, hvitualtime, hrealtime, lvitualtime, lrealtime, hvitualtime2, hrealtime2, lvitualtime2, lrealtime2, hpower, lpower, hpower2, lpower2, p14, startTime, endTime, p17);

        public string hjcsgyqSelfcheck(string regcode, double actualTemperature, double temperature, double actualHumidity, double humidity, double actualAirPressure, double airPressure, string checkTimeStart, string checkTimeEnd, string p10)
            => xmlanalysis.Answer("ZkytJingzhou.hjcsgyqSelfcheck", regcode, actualTemperature, temperature, actualHumidity, humidity, actualAirPressure, airPressure, checkTimeStart, checkTimeEnd, p10);

        public string wqfxyAdjust(string regcode, string p2, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double hcbz, double hcclz, double p11, double p12, double pef, double C3H8, string bdjg, string starttime, string now, string p18)
            => xmlanalysis.Answer("ZkytJingzhou.wqfxyAdjust", regcode, p2, co2bz, co2clz, cobz, coclz, nobz, noclz, hcbz, hcclz, p11, p12, pef, C3H8, bdjg, starttime, now, p18);

        public string dyhwSelfcheck(string regcode, string tightnessResult, string starttime, string endtime, string p5)
            => xmlanalysis.Answer("ZkytJingzhou.dyhwSelfcheck", regcode, tightnessResult, starttime, endtime, p5);

        public string ydjSelfcheck(string regcode, string p2, double labelValueN50, double labelValueN70, double N501, double N701, double error501, double error701, string zjjg, string checkTimeStart, string checkTimeEnd, string p12)
            => xmlanalysis.Answer("ZkytJingzhou.ydjSelfcheck", regcode, p2, labelValueN50, labelValueN70, N501, N701, error501, error701, zjjg, checkTimeStart, checkTimeEnd, p12);
    }
}
