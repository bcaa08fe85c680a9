// Stand-in for mysocketpro.XbSocket, the client of the 喜邦联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace mysocketpro
{
    public class XbSocket
    {
        public bool Send_Daily_Check_Result(carinfor.XB_BD_PUBLIC_DATA publicData, object p2, object p3, BDJzhxData jzhxCyData, object p5, object p6, object p7, object p8, object p9, object p10, object p11, object p12, object p13, object p14, object p15, object p16, object p17, object p18, object p19, object p20, object p21, object p22, object p23, object p24, object p25, object p26, object p27, object p28, object p29, DataTable processData, ref string code, ref string msg)
            => StandInLog.Answer("XbSocket.Send_Daily_Check_Result", out code, "1", out msg, "成功", publicData, p2, p3, jzhxCyData, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, processData);

        public bool Send_GET_DAILY_CHECK_STD(out string error, out string message)
            => StandInLog.Answer("XbSocket.Send_GET_DAILY_CHECK_STD", out error, "", out message, "成功");

        public bool Send_Daily_Check_Result(carinfor.XB_BD_PUBLIC_DATA publicData, BDNlData nlData, object p3, BDJzhxData jzhxCyData, ZjJsglData jsglCyData, ZjJzhxData jzhxData, object p7, ZjFqyDlcData fqyLowData, ZjFqyDlcData fqyHighData, ZjNOxCrData noxCrData, object p11, object p12, object p13, object p14, object p15, object p16, object p17, leakcheck noxLeakData, object p19, ZjYdjData ydjData, object p21, object p22, ZjNOxDlcData noxZeroData, ZjNOxDlcData noxLowData, ZjNOxDlcData noxMidLowData, ZjNOxDlcData noxMidHighData, ZjNOxDlcData noxHighData, DataTable processData, ref string code, ref string msg)
            => StandInLog.Answer("XbSocket.Send_Daily_Check_Result", out code, "1", out msg, "成功", publicData, nlData, p3, jzhxCyData, jsglCyData, jzhxData, p7, fqyLowData, fqyHighData, noxCrData, p11, p12, p13, p14, p15, p16, p17, noxLeakData, p19, ydjData, p21, p22, noxZeroData, noxLowData, noxMidLowData, noxMidHighData, noxHighData, processData);
    }
}
