// Stand-in for ZKYT.Core.ZkytKunming2022 and ZkytQujing2022, clients of the 中科宇图联网 platform, which are not part of
// this program: the calls they share (each logged under the client's own name), and each one's own.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace ZKYT.Core
{
    /// <summary>The calls ZkytKunming2022 and ZkytQujing2022 share.</summary>
    public abstract class Zkyt2022
    {
        public void sbjcgcsj(string regcode, string now, string p3, string i, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12)
        {
            StandInLog.Call(GetType().Name + ".sbjcgcsj", regcode, now, p3, i, p5, p6, p7, p8, p9, p10, p11, p12);
        }

        public string qyccgjzj(string regcode, string startTime, string startTime2, double DIW, double hpower, double jsgl1, double hrealtime, double hvitualtime, double lpower, double jsgl2, double lrealtime, double lvitualtime, string p13, string p14, string endTime, string p16, string userName)
            => xmlanalysis.Answer(GetType().Name + ".qyccgjzj", regcode, startTime, startTime2, DIW, hpower, jsgl1, hrealtime, hvitualtime, lpower, jsgl2, lrealtime, lvitualtime, p13, p14, endTime, p16, userName);

        public string cyccgjzj(string regcode, string startTime, string startTime2, double DIW, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double p13, double p14, double p15, double p16, double p17, double p18, double p19, double p20, double p21, double p22, double p23, double p24, double p25, double p26, double p27, double p28, double p29, string p30, string p31, string endTime, string p33, string userName)
            => xmlanalysis.Answer(GetType().Name + ".cyccgjzj", regcode, startTime, startTime2, DIW, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, endTime, p33, userName);

        public string hjcsyzj(string regcode, double actualTemperature, double temperature, double actualHumidity, double humidity, double actualAirPressure, double airPressure, string zjjg, string checkTimeStart, string checkTimeEnd, string p11)
            => xmlanalysis.Answer(GetType().Name + ".hjcsyzj", regcode, actualTemperature, temperature, actualHumidity, humidity, actualAirPressure, airPressure, zjjg, checkTimeStart, checkTimeEnd, p11);

        public string zhxl(string regcode, string p2, string startTime, string startTime2, string endTime, double NOCR, string zjjg, string p8, string userName)
            => xmlanalysis.Answer(GetType().Name + ".zhxl", regcode, p2, startTime, startTime2, endTime, NOCR, zjjg, p8, userName);

        public string ddfxyxyjc(string regcode, string p2, string p3, double T90HC, double T90CO, double T90NO, double T90O2, double T90CO2, double T10HC, double T10CO, double T10NO, double T10O2, double T10CO2, string p14, string starttime, string starttime2, string endtime, string userName)
            => xmlanalysis.Answer(GetType().Name + ".ddfxyxyjc", regcode, p2, p3, T90HC, T90CO, T90NO, T90O2, T90CO2, T10HC, T10CO, T10NO, T10O2, T10CO2, p14, starttime, starttime2, endtime, userName);

        public string wqfxyzj(string regcode, string p2, string tightnessResult, string p4, string starttime, string endtime, string userName)
            => xmlanalysis.Answer(GetType().Name + ".wqfxyzj", regcode, p2, tightnessResult, p4, starttime, endtime, userName);

        public string ydjzj(string regcode, string checkTimeStart, string checkTimeStart2, string checkTimeEnd, double labelValueN50, double error501, double N501, int p8, double labelValueN70, double error701, double N701, int p12, string zjjg, string p14, string userName)
            => xmlanalysis.Answer(GetType().Name + ".ydjzj", regcode, checkTimeStart, checkTimeStart2, checkTimeEnd, labelValueN50, error501, N501, p8, labelValueN70, error701, N701, p12, zjjg, p14, userName);

        public string cycfjssgl(string regcode, string now, string checkTimeStart, string checkTimeEnd, double diw, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double plhp1, double plhp2, double plhp3, double plhp4, double plhp5, double plhp6, double plhp62, string p20, string userName)
            => xmlanalysis.Answer(GetType().Name + ".cycfjssgl", regcode, now, checkTimeStart, checkTimeEnd, diw, p6, p7, p8, p9, p10, p11, p12, plhp1, plhp2, plhp3, plhp4, plhp5, plhp6, plhp62, p20, userName);
    }

    public class ZkytKunming2022 : Zkyt2022
    {
        public string ddjc(string regcode, string p2, string p3, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double hcbz, double hcclz, double p12, double p13, double pef, double C3H8, double p16, double pef2, string bqNo, string bdjg, string starttime, string starttime2, string endtime, string userName)
            => xmlanalysis.Answer("ZkytKunming2022.ddjc", regcode, p2, p3, co2bz, co2clz, cobz, coclz, nobz, noclz, hcbz, hcclz, p12, p13, pef, C3H8, p16, pef2, bqNo, bdjg, starttime, starttime2, endtime, userName);

        public string wdjc(string regcode, string p2, string p3, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double hcbz, double hcclz, int p12, int p13, double pef, double C3H8, double pef2, string bqNo, string bdjg, string starttime, string starttime2, string endtime, string userName)
            => xmlanalysis.Answer("ZkytKunming2022.wdjc", regcode, p2, p3, co2bz, co2clz, cobz, coclz, nobz, noclz, hcbz, hcclz, p12, p13, pef, C3H8, pef2, bqNo, bdjg, starttime, starttime2, endtime, userName);
    }

    public class ZkytQujing2022 : Zkyt2022
    {
        public string ddjc(string regcode, string p2, string p3, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double no2bz, double no2clz, double hcbz, double hcclz, double p14, double p15, double pef, double C3H8, double p18, double pef2, string bqNo, string bdjg, string starttime, string starttime2, string endtime, string userName)
            => xmlanalysis.Answer("ZkytQujing2022.ddjc", regcode, p2, p3, co2bz, co2clz, cobz, coclz, nobz, noclz, no2bz, no2clz, hcbz, hcclz, p14, p15, pef, C3H8, p18, pef2, bqNo, bdjg, starttime, starttime2, endtime, userName);

        public string wdjc(string regcode, string p2, string p3, double co2bz, double co2clz, double cobz, double coclz, double nobz, double noclz, double no2bz, double no2clz, double hcbz, double hcclz, int p14, int p15, double pef, double C3H8, double pef2, string bqNo, string bdjg, string starttime, string starttime2, string endtime, string userName)
            => xmlanalysis.Answer("ZkytQujing2022.wdjc", regcode, p2, p3, co2bz, co2clz, cobz, coclz, nobz, noclz, no2bz, no2clz, hcbz, hcclz, p14, p15, pef, C3H8, pef2, bqNo, bdjg, starttime, starttime2, endtime, userName);
    }
}
