// Stand-in for ZYWebClient.ZYWebControl, the client of the 真远科技联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections.Generic;
using SYS_MODEL;
using Stubs.Platforms;

namespace ZYWebClient
{
    public class ZYWebControl
    {
        /// <summary>Staff synchronised from the platform; the stand-in has none.</summary>
        public static List<ZYUser> ZY_user = new List<ZYUser>();

        public bool writeSelfCheck_JZHX_CY(string lineid, string userName, BDJzhxData jzhxCY_data, ref string result, ref string msg)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_JZHX_CY", lineid, userName, jzhxCY_data);
            result = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_Qxz(string lineid, string userName, ZjQxzData qxz_data, ref string backCode, ref string error)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_Qxz", lineid, userName, qxz_data);
            backCode = "1";
            error = "";
            return true;
        }

        public bool writeSelfCheck_Fqfxy(string lineid, string userName, string p3, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_Fqfxy", lineid, userName, p3, fqy_ddlow_data);
            _code = "1";
            _msg = "成功";
            return true;
        }

        public bool writeSelfCheck_JZHX_QY(string lineid, string userName, ZjJzhxData jzhx_data, ref string code, ref string msg)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_JZHX_QY", lineid, userName, jzhx_data);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_LeakCheck(string lineid, string userName, string p3, string tightnessResult, ref string rscode, ref string rsdesc)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_LeakCheck", lineid, userName, p3, tightnessResult);
            rscode = "1";
            rsdesc = "";
            return true;
        }

        public bool writeSelfCheck_Ydj(string lineid, string userName, ZjYdjData ydj_data, ref string result, ref string resultstring)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_Ydj", lineid, userName, ydj_data);
            result = "1";
            resultstring = "成功";
            return true;
        }

        public bool writeSelfCheck_JSGL_CY(string lineid, string userName, ZjJsglData jsglCY_data, ref string ret_code, ref string ret_string)
        {
            StandInLog.Call("ZYWebControl.writeSelfCheck_JSGL_CY", lineid, userName, jsglCY_data);
            ret_code = "1";
            ret_string = "成功";
            return true;
        }
    }
}
