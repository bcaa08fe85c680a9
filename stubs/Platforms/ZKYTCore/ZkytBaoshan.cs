// Stand-in for ZKYT.Core.ZkytBaoshan, ZkytKunming, ZkytHuaihua, ZkytKunming2018 and ZkytQujing2018, clients of the
// 中科宇图联网 platform, which are not part of this program: the calls they share (each logged under the client's own
// name), and the two forms of cgjzj.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace ZKYT.Core
{
    /// <summary>The calls ZkytBaoshan, ZkytHuaihua and the clients like them share.</summary>
    public abstract class Zkyt2018
    {
        public string hjcsyzj(string regcode, double actualTemperature, double temperature, double actualHumidity, double humidity, double actualAirPressure, double airPressure, string checkTimeStart, string checkTimeEnd, string p10)
            => xmlanalysis.Answer(GetType().Name + ".hjcsyzj", regcode, actualTemperature, temperature, actualHumidity, humidity, actualAirPressure, airPressure, checkTimeStart, checkTimeEnd, p10);

        public string wqfxybd(string regcode, string p2, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double hcbz, double hcclz, double p11, double p12, double pef, double C3H8, string bdjg, string starttime, string now, string p18)
            => xmlanalysis.Answer(GetType().Name + ".wqfxybd", regcode, p2, co2bz, co2clz, cobz, coclz, nobz, noclz, hcbz, hcclz, p11, p12, pef, C3H8, bdjg, starttime, now, p18);

        public string ydjzj(string regcode, string p2, double labelValueN50, double labelValueN70, double N501, double N701, double error501, double error701, string zjjg, string checkTimeStart, string checkTimeEnd, string p12)
            => xmlanalysis.Answer(GetType().Name + ".ydjzj", regcode, p2, labelValueN50, labelValueN70, N501, N701, error501, error701, zjjg, checkTimeStart, checkTimeEnd, p12);
    }

    public class ZkytBaoshan : Zkyt2018
    {
        public string cgjzj(string regcode, double hvitualtime, double hrealtime, double lvitualtime, double lrealtime, double hpower, double lpower, string p8, string startTime, string endTime, string p11)
            => xmlanalysis.Answer(GetType().Name + ".cgjzj", regcode, hvitualtime, hrealtime, lvitualtime, lrealtime, hpower, lpower, p8, startTime, endTime, p11);
    }

    public class ZkytKunming : ZkytBaoshan
    {
    }

    public class ZkytHuaihua : Zkyt2018
    {
        public string cgjzj(string regcode, double hvitualtime, double hrealtime, double lvitualtime, double lrealtime, double jsgl1, double jsgl2, double hpower, double lpower, double DIW, string p11, string p12, string p13, string startTime, string endTime, string p16)
            => xmlanalysis.Answer(GetType().Name + ".cgjzj", regcode, hvitualtime, hrealtime, lvitualtime, lrealtime, jsgl1, jsgl2, hpower, lpower, DIW, p11, p12, p13, startTime, endTime, p16);
    }

    public class ZkytKunming2018 : ZkytHuaihua
    {
    }

    public class ZkytQujing2018 : ZkytHuaihua
    {
    }
}
