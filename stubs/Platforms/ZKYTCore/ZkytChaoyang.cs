// Stand-in for ZKYT.Core.ZkytChaoyang and ZkytOther (the same calls, each logged under its own name), clients of the
// 中科宇图联网 platform, which are not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class ZkytChaoyang
    {
        public string hjcsgyqSelfcheck(string regcode, double actualTemperature, double temperature, double actualHumidity, double humidity, double actualAirPressure, double airPressure, string checkTimeStart, string checkTimeEnd, string p10)
            => xmlanalysis.Answer(GetType().Name + ".hjcsgyqSelfcheck", regcode, actualTemperature, temperature, actualHumidity, humidity, actualAirPressure, airPressure, checkTimeStart, checkTimeEnd, p10);

        public string wqfxyAdjust(string regcode, string p2, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double hcbz, double hcclz, double p11, double p12, double pef, double C3H8, string bdjg, string starttime, string now, string p18)
            => xmlanalysis.Answer(GetType().Name + ".wqfxyAdjust", regcode, p2, co2bz, co2clz, cobz, coclz, nobz, noclz, hcbz, hcclz, p11, p12, pef, C3H8, bdjg, starttime, now, p18);

        public string cgjSelfcheck(string regcode, double hvitualtime, double hrealtime, double lvitualtime, double lrealtime, double hpower, double lpower, string p8, string checkTimeStart, string checkTimeEnd, string p11)
            => xmlanalysis.Answer(GetType().Name + ".cgjSelfcheck", regcode, hvitualtime, hrealtime, lvitualtime, lrealtime, hpower, lpower, p8, checkTimeStart, checkTimeEnd, p11);

        public string ydjSelfcheck(string regcode, string p2, double labelValueN50, double labelValueN70, double N501, double N701, double error501, double error701, string zjjg, string checkTimeStart, string checkTimeEnd, string p12)
            => xmlanalysis.Answer(GetType().Name + ".ydjSelfcheck", regcode, p2, labelValueN50, labelValueN70, N501, N701, error501, error701, zjjg, checkTimeStart, checkTimeEnd, p12);
    }

    public class ZkytOther : ZkytChaoyang
    {
    }
}
