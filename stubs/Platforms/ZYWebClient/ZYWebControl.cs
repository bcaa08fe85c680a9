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
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_JZHX_CY", out result, "1", out msg, "成功", lineid, userName, jzhxCY_data);

        public bool writeSelfCheck_Qxz(string lineid, string userName, ZjQxzData qxz_data, ref string backCode, ref string error)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_Qxz", out backCode, "1", out error, "", lineid, userName, qxz_data);

        public bool writeSelfCheck_Fqfxy(string lineid, string userName, string p3, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_Fqfxy", out _code, "1", out _msg, "成功", lineid, userName, p3, fqy_ddlow_data);

        public bool writeSelfCheck_JZHX_QY(string lineid, string userName, ZjJzhxData jzhx_data, ref string code, ref string msg)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_JZHX_QY", out code, "1", out msg, "成功", lineid, userName, jzhx_data);

        public bool writeSelfCheck_LeakCheck(string lineid, string userName, string p3, string tightnessResult, ref string rscode, ref string rsdesc)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_LeakCheck", out rscode, "1", out rsdesc, "", lineid, userName, p3, tightnessResult);

        public bool writeSelfCheck_Ydj(string lineid, string userName, ZjYdjData ydj_data, ref string result, ref string resultstring)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_Ydj", out result, "1", out resultstring, "成功", lineid, userName, ydj_data);

        public bool writeSelfCheck_JSGL_CY(string lineid, string userName, ZjJsglData jsglCY_data, ref string ret_code, ref string ret_string)
            => StandInLog.Answer("ZYWebControl.writeSelfCheck_JSGL_CY", out ret_code, "1", out ret_string, "成功", lineid, userName, jsglCY_data);
    }
}
