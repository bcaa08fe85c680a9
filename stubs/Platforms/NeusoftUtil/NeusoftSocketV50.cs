// Stand-in for NeusoftUtil.NeusoftSocketV50, the client of the 东软联网 V5.0 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace NeusoftUtil
{
    public class NeusoftSocketV50
    {
        public void UploadCYJZHX(BDJzhxData jzhxCY_data, DataTable dataseconds_jzhx_cy, ref string errCode, ref string errMsg)
        {
            StandInLog.Call("NeusoftSocketV50.UploadCYJZHX", jzhxCY_data, dataseconds_jzhx_cy);
            errCode = "0";
            errMsg = "";
        }

        public void loginUser(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, out string backFlag, out string backinstruction)
        {
            StandInLog.Call("NeusoftSocketV50.loginUser", userName, userPassword, p3, ycyuserName, ycyuserPassword);
            backFlag = "1";
            backinstruction = "";
        }

        public void UploadSelfcheckResult(string p1, DateTime now, DateTime now2, ZjQxzData qxz_data, ref string back_code, ref string error)
        {
            StandInLog.Call("NeusoftSocketV50.UploadSelfcheckResult", p1, now, now2, qxz_data);
            back_code = "1";
            error = "";
        }

        public void UploadLowStandardGasCheck(ZjFqyDlcData fqy_ddlow_data, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
        {
            StandInLog.Call("NeusoftSocketV50.UploadLowStandardGasCheck", fqy_ddlow_data, dataseconds_fqydd_l);
            outMsg = "成功";
            msgNumber = "成功";
        }

        public void UploadFqyDdjc(ZjFqyDlcData fqy_ddlow_data, string p2, string p3, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
        {
            StandInLog.Call("NeusoftSocketV50.UploadFqyDdjc", fqy_ddlow_data, p2, p3, dataseconds_fqydd_l);
            outMsg = "成功";
            msgNumber = "成功";
        }

        public void UploadAnalyzerO2RangeCheck(ZjFqyCgData fqycg_data, ref string msg, ref string code)
        {
            StandInLog.Call("NeusoftSocketV50.UploadAnalyzerO2RangeCheck", fqycg_data);
            msg = "成功";
            code = "1";
        }

        public void UploadAnalyzerFullCal(ZjFqyDlcData fqy_wdzero_data, ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, DataTable dataseconds_fqydd_l, ref string neuCode, ref string neuMsg)
        {
            StandInLog.Call("NeusoftSocketV50.UploadAnalyzerFullCal", fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqydd_l);
            neuCode = "1";
            neuMsg = "成功";
        }

        public void UploadCoastdownRequest(ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string result, ref string msg)
        {
            StandInLog.Call("NeusoftSocketV50.UploadCoastdownRequest", jzhx_data, dataseconds_jzhx);
            result = "1";
            msg = "成功";
        }

        public void UploadPreheatResult(SelfCheckDataModel2019 selfCheckModel, bool p2, bool p3, bool p4, bool p5, out string tempmessage, out string upresult)
        {
            StandInLog.Call("NeusoftSocketV50.UploadPreheatResult", selfCheckModel, p2, p3, p4, p5);
            tempmessage = "成功";
            upresult = "1";
        }

        public void UploadTorqueCalRequest(BDNlData nl_data, ref string msg_count, ref string back_msg)
        {
            StandInLog.Call("NeusoftSocketV50.UploadTorqueCalRequest", nl_data);
            msg_count = "成功";
            back_msg = "成功";
        }

        public void UploadFqyLeakjc(string p1, leakcheck noxfqy_leckdata, ref string seed, ref string result)
        {
            StandInLog.Call("NeusoftSocketV50.UploadFqyLeakjc", p1, noxfqy_leckdata);
            seed = "1";
            result = "1";
        }

        public void UploadNOxAnalyzerFullCal(ZjNOxDlcData nox_wdzero_data, ZjNOxDlcData nox_wdlow_data, ZjNOxDlcData nox_wdmidlow_data, ZjNOxDlcData nox_wdmidhigh_data, ZjNOxDlcData nox_wdhigh_data, DataTable dataseconds_noxwd_l, ref string result, ref string msg)
        {
            StandInLog.Call("NeusoftSocketV50.UploadNOxAnalyzerFullCal", nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l);
            result = "1";
            msg = "成功";
        }

        public void UploadSmokemeterCalRequest(ZjYdjData ydj_data, int p2, ref string result, ref string resultString)
        {
            StandInLog.Call("NeusoftSocketV50.UploadSmokemeterCalRequest", ydj_data, p2);
            result = "1";
            resultString = "成功";
        }

        public void UploadCYJSGL(ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string ret1, ref string ret2)
        {
            StandInLog.Call("NeusoftSocketV50.UploadCYJSGL", jsglCY_data, dataseconds_jsgl_cy);
            ret1 = "1";
            ret2 = "1";
        }
    }
}
