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
        /// <summary>
        /// Each method here only logs its arguments through StandInLog and sets both outputs to
        /// fixed strings, whatever data is passed, and the values the ref parameters held on entry
        /// are dropped; the real client sends the data to the platform and hands back what the
        /// platform answers.
        /// </summary>
        public void UploadCYJZHX(BDJzhxData jzhxCY_data, DataTable dataseconds_jzhx_cy, ref string errCode, ref string errMsg)
            => StandInLog.Answer("NeusoftSocketV50.UploadCYJZHX", out errCode, "0", out errMsg, "", jzhxCY_data, dataseconds_jzhx_cy);

        /// <summary>
        /// loginUser gives backFlag "1" and an empty backinstruction for any user name and
        /// password, so wrong credentials log in here, whereas the real login depends on the
        /// platform checking them.
        /// </summary>
        public void loginUser(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, out string backFlag, out string backinstruction)
            => StandInLog.Answer("NeusoftSocketV50.loginUser", out backFlag, "1", out backinstruction, "", userName, userPassword, p3, ycyuserName, ycyuserPassword);

        public void UploadSelfcheckResult(string p1, DateTime now, DateTime now2, ZjQxzData qxz_data, ref string back_code, ref string error)
            => StandInLog.Answer("NeusoftSocketV50.UploadSelfcheckResult", out back_code, "1", out error, "", p1, now, now2, qxz_data);

        public void UploadLowStandardGasCheck(ZjFqyDlcData fqy_ddlow_data, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
            => StandInLog.Answer("NeusoftSocketV50.UploadLowStandardGasCheck", out outMsg, "成功", out msgNumber, "成功", fqy_ddlow_data, dataseconds_fqydd_l);

        public void UploadFqyDdjc(ZjFqyDlcData fqy_ddlow_data, string p2, string p3, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
            => StandInLog.Answer("NeusoftSocketV50.UploadFqyDdjc", out outMsg, "成功", out msgNumber, "成功", fqy_ddlow_data, p2, p3, dataseconds_fqydd_l);

        public void UploadAnalyzerO2RangeCheck(ZjFqyCgData fqycg_data, ref string msg, ref string code)
            => StandInLog.Answer("NeusoftSocketV50.UploadAnalyzerO2RangeCheck", out msg, "成功", out code, "1", fqycg_data);

        public void UploadAnalyzerFullCal(ZjFqyDlcData fqy_wdzero_data, ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, DataTable dataseconds_fqydd_l, ref string neuCode, ref string neuMsg)
            => StandInLog.Answer("NeusoftSocketV50.UploadAnalyzerFullCal", out neuCode, "1", out neuMsg, "成功", fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqydd_l);

        public void UploadCoastdownRequest(ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string result, ref string msg)
            => StandInLog.Answer("NeusoftSocketV50.UploadCoastdownRequest", out result, "1", out msg, "成功", jzhx_data, dataseconds_jzhx);

        public void UploadPreheatResult(SelfCheckDataModel2019 selfCheckModel, bool p2, bool p3, bool p4, bool p5, out string tempmessage, out string upresult)
            => StandInLog.Answer("NeusoftSocketV50.UploadPreheatResult", out tempmessage, "成功", out upresult, "1", selfCheckModel, p2, p3, p4, p5);

        public void UploadTorqueCalRequest(BDNlData nl_data, ref string msg_count, ref string back_msg)
            => StandInLog.Answer("NeusoftSocketV50.UploadTorqueCalRequest", out msg_count, "成功", out back_msg, "成功", nl_data);

        public void UploadFqyLeakjc(string p1, leakcheck noxfqy_leckdata, ref string seed, ref string result)
            => StandInLog.Answer("NeusoftSocketV50.UploadFqyLeakjc", out seed, "1", out result, "1", p1, noxfqy_leckdata);

        public void UploadNOxAnalyzerFullCal(ZjNOxDlcData nox_wdzero_data, ZjNOxDlcData nox_wdlow_data, ZjNOxDlcData nox_wdmidlow_data, ZjNOxDlcData nox_wdmidhigh_data, ZjNOxDlcData nox_wdhigh_data, DataTable dataseconds_noxwd_l, ref string result, ref string msg)
            => StandInLog.Answer("NeusoftSocketV50.UploadNOxAnalyzerFullCal", out result, "1", out msg, "成功", nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l);

        public void UploadSmokemeterCalRequest(ZjYdjData ydj_data, int p2, ref string result, ref string resultString)
            => StandInLog.Answer("NeusoftSocketV50.UploadSmokemeterCalRequest", out result, "1", out resultString, "成功", ydj_data, p2);

        public void UploadCYJSGL(ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string ret1, ref string ret2)
            => StandInLog.Answer("NeusoftSocketV50.UploadCYJSGL", out ret1, "1", out ret2, "1", jsglCY_data, dataseconds_jsgl_cy);
    }
}
