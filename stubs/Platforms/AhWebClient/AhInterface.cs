// Stand-in for AhWebClient.AhInterface, the client of the 安徽联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using SYS_MODEL;
using Stubs.Platforms;

namespace AhWebClient
{
    public class AhInterface
    {
        public bool Send_SELFCHECK_CGJ_Diesel(string lineid, BDJzhxData jzhxCY_data, string operatorID, ref int errCode, ref string errMsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_CGJ_Diesel", out errCode, 0, out errMsg, "", lineid, jzhxCY_data, operatorID);

        public bool GetSdsMLimit(string CLID, ref int num, ref string str, ref AhWebClient.Ahlimit ahlimitmodel)
        {
            StandInLog.Answer("AhInterface.GetSdsMLimit", out num, 0, out str, "成功", CLID);
            ahlimitmodel = new AhWebClient.Ahlimit();
            return true;
        }

        public bool BeginSelfTest(string lineid, ref int errcode, ref string errmsg)
            => StandInLog.Answer("AhInterface.BeginSelfTest", out errcode, 0, out errmsg, "", lineid);

        public bool Send_SELFCHECK_DZHJ(string lineid, ZjQxzData qxz_data, string operatorID, ref int back_code, ref string back_Error)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_DZHJ", out back_code, 0, out back_Error, "", lineid, qxz_data, operatorID);

        public bool Send_SELFCHECK_FQY_DD(string lineid, ZjFqyDlcData fqy_ddlow_data, string p3, string p4, string operatorID, out int errorID, out string errorInf)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_FQY_DD", out errorID, 0, out errorInf, "", lineid, fqy_ddlow_data, p3, p4, operatorID);

        public bool Send_SELFCHECK_FQY_XYSJ(string lineid, ZjFqyDlcData fqy_ddhigh_data, string operatorID, out int errorID, out string errorInf)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_FQY_XYSJ", out errorID, 0, out errorInf, "", lineid, fqy_ddhigh_data, operatorID);

        public bool Send_SELFCHECK_FQY_ZHLCS(string lineid, ZjNOxCrData fqy_conversionrate_data, string operatorID, out int errorID, out string errorInf)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_FQY_ZHLCS", out errorID, 0, out errorInf, "", lineid, fqy_conversionrate_data, operatorID);

        public bool Send_SELFCHECK_FQY_low(string lineid, ZjFqyDlcData fqydlc_data, string operatorID, out int ecode, out string emsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_FQY_low", out ecode, 0, out emsg, "成功", lineid, fqydlc_data, operatorID);

        public bool Send_SELFCHECK_ZSJ(string lineid, ZjZsjData zsj_data, string operatorID, ref int code, ref string msg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_ZSJ", out code, 0, out msg, "成功", lineid, zsj_data, operatorID);

        public bool GetSdsLimit(string CLID, out int ret, out string info, out AhWebClient.Ahlimit ahlimitmodel)
        {
            StandInLog.Answer("AhInterface.GetSdsLimit", out ret, 0, out info, "", CLID);
            ahlimitmodel = new AhWebClient.Ahlimit();
            return true;
        }

        public bool Send_SELFCHECK_FQY_WD(string lineid, ZjFqyDlcData fqy_wdlow_data, string p3, string operatorID, ref int back_code, ref string errmsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_FQY_WD", out back_code, 0, out errmsg, "", lineid, fqy_wdlow_data, p3, operatorID);

        public bool Send_SELFCHECK_CGJ_Gas(string lineid, ZjJzhxData jzhx_data, string operatorID, ref int back_Code, ref string error_Inf)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_CGJ_Gas", out back_Code, 0, out error_Inf, "", lineid, jzhx_data, operatorID);

        public bool Send_SELFCHECK_CGJ_BZH(string lineid, BDBzhData bzh_data, string operatorID, ref int return_code, ref string return_msg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_CGJ_BZH", out return_code, 0, out return_msg, "成功", lineid, bzh_data, operatorID);

        public bool Send_SELFCHECK_CGJ_XYSJ(string lineid, BDXysjData xysj_data, string operatorID, ref int return_code, ref string return_msg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_CGJ_XYSJ", out return_code, 0, out return_msg, "成功", lineid, xysj_data, operatorID);

        public bool Send_SELFCHECK_CGJ_NLJC(string lineid, BDNlData nl_data, string operatorID, ref int back_code, ref string back_msg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_CGJ_NLJC", out back_code, 0, out back_msg, "成功", lineid, nl_data, operatorID);

        public bool Send_SELFCHECK_NOx_LEAK(string lineid, leakcheck noxfqy_leckdata, string operatorID, ref int n返回值, ref string s返回值)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_NOx_LEAK", out n返回值, 0, out s返回值, "成功", lineid, noxfqy_leckdata, operatorID);

        public bool Send_SELFCHECK_NOx_WD(string lineid, ZjNOxDlcData nox_wdlow_data, string p3, string operatorID, ref int errorcode, ref string errorMsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_NOx_WD", out errorcode, 0, out errorMsg, "", lineid, nox_wdlow_data, p3, operatorID);

        public bool Send_SELFCHECK_YDJLGPJC(string lineid, string checkTimeStart, string checkTimeEnd, double error301, double error3012, string pd301, string operatorID, ref int errcode, ref string errmsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_YDJLGPJC", out errcode, 0, out errmsg, "", lineid, checkTimeStart, checkTimeEnd, error301, error3012, pd301, operatorID);

        public bool Send_SELFCHECK_PLHP_Diesel(string lineid, ZjJsglData jsglCY_data, string operatorID, ref int errcode, ref string errmsg)
            => StandInLog.Answer("AhInterface.Send_SELFCHECK_PLHP_Diesel", out errcode, 0, out errmsg, "", lineid, jsglCY_data, operatorID);
    }
}
