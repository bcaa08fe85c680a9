// Stand-in for ZKYT.Core.ZkytWuhan, the client of the 中科宇图联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class ZkytWuhan
    {
        public void uploadSelfProcess_CGJ(DataTable dataseconds_jzhx_cy, ref string result, ref string msg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfProcess_CGJ", out result, "1", out msg, "成功", dataseconds_jzhx_cy);

        public void uploadSelfCheck_JZHXCY(BDJzhxData jzhxCY_data, ref string result, ref string msg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_JZHXCY", out result, "1", out msg, "成功", jzhxCY_data);

        public void uploadSelfCheck_HJCS(ZjQxzData qxz_data, ref string error, ref string checkresult)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_HJCS", out error, "", out checkresult, "1", qxz_data);

        public void uploadSelfProcess_Fxy(DataTable dataseconds_fqydd_h, out string sRet, out string sMsg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfProcess_Fxy", out sRet, "1", out sMsg, "成功", dataseconds_fqydd_h);

        public void uploadSelfCheck_FXY_high(string p1, ZjFqyDlcData fqy_ddlow_data, out string sRet, out string sMsg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_FXY_high", out sRet, "1", out sMsg, "成功", p1, fqy_ddlow_data);

        public void uploadSelfCheck_FXY(string p1, ZjFqyDlcData fqydlc_data, out string result, out string msg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_FXY", out result, "1", out msg, "成功", p1, fqydlc_data);

        public void uploadSelfCheck_ZSJ(ZjZsjData zsj_data, ref string result, ref string msg1)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_ZSJ", out result, "1", out msg1, "成功", zsj_data);

        public void uploadSelfCheck_FXY_Five(string p1, ZjFqyDlcData fqy_wdzero_data, ref string whCode, ref string whMsg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_FXY_Five", out whCode, "1", out whMsg, "成功", p1, fqy_wdzero_data);

        public void uploadSelfCheck_JZHX(ZjJzhxData jzhx_data, ref string checkResult, ref string errinfo)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_JZHX", out checkResult, "1", out errinfo, "", jzhx_data);

        public void uploadSelfCheck_YR(string KSSJ, string JSSJ, string p3, out string msg1, out string result1)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_YR", out msg1, "成功", out result1, "1", KSSJ, JSSJ, p3);

        public bool uploadBD_Bzh(BDBzhData bzh_data, ref string result2, ref string msg2)
            => StandInLog.Answer("ZkytWuhan.uploadBD_Bzh", out result2, "1", out msg2, "成功", bzh_data);

        public bool uploadBD_Xysj(bool p1, BDXysjData xysj_data, ref string result1, ref string msg1)
            => StandInLog.Answer("ZkytWuhan.uploadBD_Xysj", out result1, "1", out msg1, "成功", p1, xysj_data);

        public bool uploadSelfCheck_NL(bool p1, BDNlData nl_data, ref string s_msg, ref string f_msg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_NL", out s_msg, "成功", out f_msg, "成功", p1, nl_data);

        public void uploadSelfCheck_NOFXYCG(leakcheck noxfqy_leckdata, ref string seed, ref string result)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_NOFXYCG", out seed, "1", out result, "1", noxfqy_leckdata);

        public void uploadSelfCheck_NOXFXY_Five(string p1, ZjNOxDlcData nox_wdzero_data, ref string result, ref string msg)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_NOXFXY_Five", out result, "1", out msg, "成功", p1, nox_wdzero_data);

        public void uploadSelfProcess_YDJ(DataTable dataseconds_ydj, int p2, double labelValueN50, double labelValueN70, ref string result11, ref string resultString11)
            => StandInLog.Answer("ZkytWuhan.uploadSelfProcess_YDJ", out result11, "1", out resultString11, "成功", dataseconds_ydj, p2, labelValueN50, labelValueN70);

        public void uploadSelfCheck_YDJ(ZjYdjData ydj_data, ref string result, ref string resultString)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_YDJ", out result, "1", out resultString, "成功", ydj_data);

        public void uploadSelfCheck_JSGLCY(ZjJsglData jsglCY_data, ref string zkytresult1, ref string zkytmsg1)
            => StandInLog.Answer("ZkytWuhan.uploadSelfCheck_JSGLCY", out zkytresult1, "1", out zkytmsg1, "成功", jsglCY_data);
    }
}
