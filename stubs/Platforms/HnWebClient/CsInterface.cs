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
            => StandInLog.Answer("CsInterface.sendJzhxCheck", out errMsg, "", out fxbg, "成功", type, userName, equipmodel, jzhxCY_data);

        public bool sendQxzCheck(string userName, equipmentModel equipmodel, ZjQxzData qxz_data, ref string back_code, ref string error_info)
            => StandInLog.Answer("CsInterface.sendQxzCheck", out back_code, "1", out error_info, "", userName, equipmodel, qxz_data);

        public bool sendFxyLowCheck(string userName, equipmentModel equipmodel, ZjFqyDlcData fqy_ddlow_data, out string _code, out string _msg)
            => StandInLog.Answer("CsInterface.sendFxyLowCheck", out _code, "1", out _msg, "成功", userName, equipmodel, fqy_ddlow_data);

        public bool sendFxyCali(string userName, equipmentModel equipmodel, ZjFqyDlcData fqy_ddhigh_data, out string _code, out string _msg)
            => StandInLog.Answer("CsInterface.sendFxyCali", out _code, "1", out _msg, "成功", userName, equipmodel, fqy_ddhigh_data);

        public bool sendJsglCali(string userName, equipmentModel equipmodel, BDJsglData jsgl_data, ref string error1, ref string eReportResult)
            => StandInLog.Answer("CsInterface.sendJsglCali", out error1, "", out eReportResult, "1", userName, equipmodel, jsgl_data);

        public bool sendFxyCheck(string userName, equipmentModel equipmodel, ZjFqyDlcData fqydlc_data, out string err_msg, out string err_info)
            => StandInLog.Answer("CsInterface.sendFxyCheck", out err_msg, "", out err_info, "", userName, equipmodel, fqydlc_data);

        public bool sendFxyO2Check(string userName, equipmentModel equipmodel, ZjFqyCgData fqycg_data, ref string retCode, ref string retMessage)
            => StandInLog.Answer("CsInterface.sendFxyO2Check", out retCode, "1", out retMessage, "成功", userName, equipmodel, fqycg_data);

        public bool sendForceCali(string userName, equipmentModel equipmodel, BDNlData nl_data, ref string type_code, ref string back_msg)
            => StandInLog.Answer("CsInterface.sendForceCali", out type_code, "1", out back_msg, "成功", userName, equipmodel, nl_data);

        public bool sendYdjCali(string userName, equipmentModel equipmodel, ZjYdjData ydj_data, ref string errcode, ref string errmsg)
            => StandInLog.Answer("CsInterface.sendYdjCali", out errcode, "0", out errmsg, "", userName, equipmodel, ydj_data);

        public bool sendJsglCheck_Cy(string p1, string userName, equipmentModel equipmodel, ZjJsglData jsglCY_data, ref string code, ref string msg)
            => StandInLog.Answer("CsInterface.sendJsglCheck_Cy", out code, "1", out msg, "成功", p1, userName, equipmodel, jsglCY_data);
    }
}
