// Stand-in for HnWebClient.HyWebControl, the client of the 衡阳联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using SYS_MODEL;
using Stubs.Platforms;

namespace HnWebClient
{
    public class HyWebControl
    {
        public bool writeSelfCheck(string lineid, enum_zjlx zjlx, DateTime startTime, DateTime endTime, bool p5, ref string code, ref string msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck", out code, "1", out msg, "成功", lineid, zjlx, startTime, endTime, p5);

        public bool writeSelfCheck_jzhxCY(string lineid, string userName, BDJzhxData jzhxCY_data, ref string code, ref string msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_jzhxCY", out code, "1", out msg, "成功", lineid, userName, jzhxCY_data);

        public bool writeSelfCheck_Fqfxydd(string lineid, string userName, string p3, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_Fqfxydd", out _code, "1", out _msg, "成功", lineid, userName, p3, fqy_ddlow_data);

        public bool writeSelfCheck_Fqfxywd(string lineid, string userName, string p3, ZjFqyDlcData fqy_wdlow_data, ref string hyCode, ref string hyMsg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_Fqfxywd", out hyCode, "1", out hyMsg, "成功", lineid, userName, p3, fqy_wdlow_data);

        public bool writeSelfCheck_JzhxQY(string lineid, string userName, ZjJzhxData jzhx_data, ref string code, ref string msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_JzhxQY", out code, "1", out msg, "成功", lineid, userName, jzhx_data);

        public bool writeSelfCheck_LeakCheck(string lineid, string userName, leakcheck noxfqy_leckdata, ref string rscode, ref string rsdesc)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_LeakCheck", out rscode, "1", out rsdesc, "", lineid, userName, noxfqy_leckdata);

        public bool writeSelfCheck_NOxFqfxywd(string lineid, string userName, string p3, ZjNOxDlcData nox_wdlow_data, ref string code, ref string msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_NOxFqfxywd", out code, "1", out msg, "成功", lineid, userName, p3, nox_wdlow_data);

        public bool writeSelfCheck_YdjCheck(string lineid, string userName, string p3, ZjYdjData ydj_data, ref string errcode, ref string errmsg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_YdjCheck", out errcode, "0", out errmsg, "", lineid, userName, p3, ydj_data);

        public bool writeSelfCheck_JsglCY(string lineid, string userName, ZjJsglData jsglCY_data, ref string hy_code, ref string hy_msg)
            => StandInLog.Answer("HyWebControl.writeSelfCheck_JsglCY", out hy_code, "1", out hy_msg, "成功", lineid, userName, jsglCY_data);
    }
}
