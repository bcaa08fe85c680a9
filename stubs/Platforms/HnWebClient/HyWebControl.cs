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
        {
            StandInLog.Call("HyWebControl.writeSelfCheck", lineid, zjlx, startTime, endTime, p5);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_jzhxCY(string lineid, string userName, BDJzhxData jzhxCY_data, ref string code, ref string msg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_jzhxCY", lineid, userName, jzhxCY_data);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_Fqfxydd(string lineid, string userName, string p3, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_Fqfxydd", lineid, userName, p3, fqy_ddlow_data);
            _code = "1";
            _msg = "成功";
            return true;
        }

        public bool writeSelfCheck_Fqfxywd(string lineid, string userName, string p3, ZjFqyDlcData fqy_wdlow_data, ref string hyCode, ref string hyMsg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_Fqfxywd", lineid, userName, p3, fqy_wdlow_data);
            hyCode = "1";
            hyMsg = "成功";
            return true;
        }

        public bool writeSelfCheck_JzhxQY(string lineid, string userName, ZjJzhxData jzhx_data, ref string code, ref string msg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_JzhxQY", lineid, userName, jzhx_data);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_LeakCheck(string lineid, string userName, leakcheck noxfqy_leckdata, ref string rscode, ref string rsdesc)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_LeakCheck", lineid, userName, noxfqy_leckdata);
            rscode = "1";
            rsdesc = "";
            return true;
        }

        public bool writeSelfCheck_NOxFqfxywd(string lineid, string userName, string p3, ZjNOxDlcData nox_wdlow_data, ref string code, ref string msg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_NOxFqfxywd", lineid, userName, p3, nox_wdlow_data);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_YdjCheck(string lineid, string userName, string p3, ZjYdjData ydj_data, ref string errcode, ref string errmsg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_YdjCheck", lineid, userName, p3, ydj_data);
            errcode = "0";
            errmsg = "";
            return true;
        }

        public bool writeSelfCheck_JsglCY(string lineid, string userName, ZjJsglData jsglCY_data, ref string hy_code, ref string hy_msg)
        {
            StandInLog.Call("HyWebControl.writeSelfCheck_JsglCY", lineid, userName, jsglCY_data);
            hy_code = "1";
            hy_msg = "成功";
            return true;
        }
    }
}
