// Stand-in for HnWebClient.CsInterface, the client of the 长沙联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using SYS_MODEL;
using Stubs.Platforms;

namespace HnWebClient
{
    public class CsInterface
    {
        public bool sendJzhxCheck(string type, string userName, equipmentModel equipmodel, object jzhxCY_data, ref string errMsg, ref string fxbg)
        {
            StandInLog.Call("CsInterface.sendJzhxCheck", type, userName, equipmodel, jzhxCY_data);
            errMsg = "";
            fxbg = "成功";
            return true;
        }

        public bool sendQxzCheck(string userName, equipmentModel equipmodel, ZjQxzData qxz_data, ref string back_code, ref string error_info)
        {
            StandInLog.Call("CsInterface.sendQxzCheck", userName, equipmodel, qxz_data);
            back_code = "1";
            error_info = "";
            return true;
        }

        public bool sendFxyLowCheck(string userName, equipmentModel equipmodel, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
        {
            StandInLog.Call("CsInterface.sendFxyLowCheck", userName, equipmodel, fqy_ddlow_data);
            _code = "1";
            _msg = "成功";
            return true;
        }

        public bool sendFxyCali(string userName, equipmentModel equipmodel, ZjFqyDlcData fqy_ddhigh_data, out string _code, out string _msg)
        {
            StandInLog.Call("CsInterface.sendFxyCali", userName, equipmodel, fqy_ddhigh_data);
            _code = "1";
            _msg = "成功";
            return true;
        }

        public bool sendJsglCali(string userName, equipmentModel equipmodel, BDJsglData jsgl_data, ref string error1, ref string eReportResult)
        {
            StandInLog.Call("CsInterface.sendJsglCali", userName, equipmodel, jsgl_data);
            error1 = "";
            eReportResult = "1";
            return true;
        }

        public bool sendFxyCheck(string userName, equipmentModel equipmodel, ZjFqyDlcData fqydlc_data, out string err_msg, out string err_info)
        {
            StandInLog.Call("CsInterface.sendFxyCheck", userName, equipmodel, fqydlc_data);
            err_msg = "";
            err_info = "";
            return true;
        }

        public bool sendFxyO2Check(string userName, equipmentModel equipmodel, ZjFqyCgData fqycg_data, ref string retCode, ref string retMessage)
        {
            StandInLog.Call("CsInterface.sendFxyO2Check", userName, equipmodel, fqycg_data);
            retCode = "1";
            retMessage = "成功";
            return true;
        }

        public bool sendForceCali(string userName, equipmentModel equipmodel, BDNlData nl_data, ref string type_code, ref string back_msg)
        {
            StandInLog.Call("CsInterface.sendForceCali", userName, equipmodel, nl_data);
            type_code = "1";
            back_msg = "成功";
            return true;
        }

        public bool sendYdjCali(string userName, equipmentModel equipmodel, ZjYdjData ydj_data, ref string errcode, ref string errmsg)
        {
            StandInLog.Call("CsInterface.sendYdjCali", userName, equipmodel, ydj_data);
            errcode = "0";
            errmsg = "";
            return true;
        }

        public bool sendJsglCheck_Cy(string p1, string userName, equipmentModel equipmodel, ZjJsglData jsglCY_data, ref string code, ref string msg)
        {
            StandInLog.Call("CsInterface.sendJsglCheck_Cy", p1, userName, equipmodel, jsglCY_data);
            code = "1";
            msg = "成功";
            return true;
        }
    }
}
