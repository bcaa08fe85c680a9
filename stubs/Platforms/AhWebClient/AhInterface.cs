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
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_CGJ_Diesel", lineid, jzhxCY_data, operatorID);
            errCode = 0;
            errMsg = "";
            return true;
        }

        public bool GetSdsMLimit(string CLID, ref int num, ref string str, ref AhWebClient.Ahlimit ahlimitmodel)
        {
            StandInLog.Call("AhInterface.GetSdsMLimit", CLID);
            num = 0;
            str = "成功";
            ahlimitmodel = new AhWebClient.Ahlimit();
            return true;
        }

        public bool BeginSelfTest(string lineid, ref int errcode, ref string errmsg)
        {
            StandInLog.Call("AhInterface.BeginSelfTest", lineid);
            errcode = 0;
            errmsg = "";
            return true;
        }

        public bool Send_SELFCHECK_DZHJ(string lineid, ZjQxzData qxz_data, string operatorID, ref int back_code, ref string back_Error)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_DZHJ", lineid, qxz_data, operatorID);
            back_code = 0;
            back_Error = "";
            return true;
        }

        public bool Send_SELFCHECK_FQY_DD(string lineid, ZjFqyDlcData fqy_ddlow_data, string p3, string p4, string operatorID, out int errorID, out string errorInf)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_FQY_DD", lineid, fqy_ddlow_data, p3, p4, operatorID);
            errorID = 0;
            errorInf = "";
            return true;
        }

        public bool Send_SELFCHECK_FQY_XYSJ(string lineid, ZjFqyDlcData fqy_ddhigh_data, string operatorID, out int errorID, out string errorInf)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_FQY_XYSJ", lineid, fqy_ddhigh_data, operatorID);
            errorID = 0;
            errorInf = "";
            return true;
        }

        public bool Send_SELFCHECK_FQY_ZHLCS(string lineid, ZjNOxCrData fqy_conversionrate_data, string operatorID, out int errorID, out string errorInf)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_FQY_ZHLCS", lineid, fqy_conversionrate_data, operatorID);
            errorID = 0;
            errorInf = "";
            return true;
        }

        public bool Send_SELFCHECK_FQY_low(string lineid, ZjFqyDlcData fqydlc_data, string operatorID, out int ecode, out string emsg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_FQY_low", lineid, fqydlc_data, operatorID);
            ecode = 0;
            emsg = "成功";
            return true;
        }

        public bool Send_SELFCHECK_ZSJ(string lineid, ZjZsjData zsj_data, string operatorID, ref int code, ref string msg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_ZSJ", lineid, zsj_data, operatorID);
            code = 0;
            msg = "成功";
            return true;
        }

        public bool GetSdsLimit(string CLID, out int ret, out string info, out AhWebClient.Ahlimit ahlimitmodel)
        {
            StandInLog.Call("AhInterface.GetSdsLimit", CLID);
            ret = 0;
            info = "";
            ahlimitmodel = new AhWebClient.Ahlimit();
            return true;
        }

        public bool Send_SELFCHECK_FQY_WD(string lineid, ZjFqyDlcData fqy_wdlow_data, string p3, string operatorID, ref int back_code, ref string errmsg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_FQY_WD", lineid, fqy_wdlow_data, p3, operatorID);
            back_code = 0;
            errmsg = "";
            return true;
        }

        public bool Send_SELFCHECK_CGJ_Gas(string lineid, ZjJzhxData jzhx_data, string operatorID, ref int back_Code, ref string error_Inf)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_CGJ_Gas", lineid, jzhx_data, operatorID);
            back_Code = 0;
            error_Inf = "";
            return true;
        }

        public bool Send_SELFCHECK_CGJ_BZH(string lineid, BDBzhData bzh_data, string operatorID, ref int return_code, ref string return_msg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_CGJ_BZH", lineid, bzh_data, operatorID);
            return_code = 0;
            return_msg = "成功";
            return true;
        }

        public bool Send_SELFCHECK_CGJ_XYSJ(string lineid, BDXysjData xysj_data, string operatorID, ref int return_code, ref string return_msg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_CGJ_XYSJ", lineid, xysj_data, operatorID);
            return_code = 0;
            return_msg = "成功";
            return true;
        }

        public bool Send_SELFCHECK_CGJ_NLJC(string lineid, BDNlData nl_data, string operatorID, ref int back_code, ref string back_msg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_CGJ_NLJC", lineid, nl_data, operatorID);
            back_code = 0;
            back_msg = "成功";
            return true;
        }

        public bool Send_SELFCHECK_NOx_LEAK(string lineid, leakcheck noxfqy_leckdata, string operatorID, ref int n返回值, ref string s返回值)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_NOx_LEAK", lineid, noxfqy_leckdata, operatorID);
            n返回值 = 0;
            s返回值 = "成功";
            return true;
        }

        public bool Send_SELFCHECK_NOx_WD(string lineid, ZjNOxDlcData nox_wdlow_data, string p3, string operatorID, ref int errorcode, ref string errorMsg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_NOx_WD", lineid, nox_wdlow_data, p3, operatorID);
            errorcode = 0;
            errorMsg = "";
            return true;
        }

        public bool Send_SELFCHECK_YDJLGPJC(string lineid, string checkTimeStart, string checkTimeEnd, double error301, double error3012, string pd301, string operatorID, ref int errcode, ref string errmsg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_YDJLGPJC", lineid, checkTimeStart, checkTimeEnd, error301, error3012, pd301, operatorID);
            errcode = 0;
            errmsg = "";
            return true;
        }

        public bool Send_SELFCHECK_PLHP_Diesel(string lineid, ZjJsglData jsglCY_data, string operatorID, ref int errcode, ref string errmsg)
        {
            StandInLog.Call("AhInterface.Send_SELFCHECK_PLHP_Diesel", lineid, jsglCY_data, operatorID);
            errcode = 0;
            errmsg = "";
            return true;
        }
    }
}
