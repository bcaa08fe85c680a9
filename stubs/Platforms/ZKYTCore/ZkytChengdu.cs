// Stand-in for ZKYT.Core.ZkytChengdu, the client of the 中科宇图联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class ZkytChengdu
    {
        public string hjcsgyqSelfcheck(string regcode, double actualTemperature, double temperature, double actualHumidity, double humidity, double actualAirPressure, double airPressure, string checkTimeStart, string checkTimeEnd, string p10)
            => xmlanalysis.Answer("ZkytChengdu.hjcsgyqSelfcheck", regcode, actualTemperature, temperature, actualHumidity, humidity, actualAirPressure, airPressure, checkTimeStart, checkTimeEnd, p10);

        public string wqfxyAdjust(string regcode, string p2, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, int p9, int p10, double hcbz, double hcclz, double p13, double p14, double pef, double C3H8, string bdjg, string starttime, string now, string p20)
            => xmlanalysis.Answer("ZkytChengdu.wqfxyAdjust", regcode, p2, co2bz, co2clz, cobz, coclz, nobz, noclz, p9, p10, hcbz, hcclz, p13, p14, pef, C3H8, bdjg, starttime, now, p20);

        public string cgjSelfcheck(string regcode, double hvitualtime, double hrealtime, double lvitualtime, double lrealtime, double hpower, double lpower, string p8, string checkTimeStart, string checkTimeEnd, string p11, double jsgl2, double jsgl1, double hpower2, double lpower2, double gxdl)
            => xmlanalysis.Answer("ZkytChengdu.cgjSelfcheck", regcode, hvitualtime, hrealtime, lvitualtime, lrealtime, hpower, lpower, p8, checkTimeStart, checkTimeEnd, p11, jsgl2, jsgl1, hpower2, lpower2, gxdl);

        public string ydjSelfcheck(string regcode, string p2, double labelValueN50, double labelValueN70, double N501, double N701, double error501, double error701, string zjjg, string checkTimeStart, string checkTimeEnd, string p12)
            => xmlanalysis.Answer("ZkytChengdu.ydjSelfcheck", regcode, p2, labelValueN50, labelValueN70, N501, N701, error501, error701, zjjg, checkTimeStart, checkTimeEnd, p12);
    }
}
