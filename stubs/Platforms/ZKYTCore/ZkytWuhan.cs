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
        {
            StandInLog.Call("ZkytWuhan.uploadSelfProcess_CGJ", dataseconds_jzhx_cy);
            result = "1";
            msg = "成功";
        }

        public void uploadSelfCheck_JZHXCY(BDJzhxData jzhxCY_data, ref string result, ref string msg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_JZHXCY", jzhxCY_data);
            result = "1";
            msg = "成功";
        }

        public void uploadSelfCheck_HJCS(ZjQxzData qxz_data, ref string error, ref string checkresult)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_HJCS", qxz_data);
            error = "";
            checkresult = "1";
        }

        public void uploadSelfProcess_Fxy(DataTable dataseconds_fqydd_h, out string sRet, out string sMsg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfProcess_Fxy", dataseconds_fqydd_h);
            sRet = "1";
            sMsg = "成功";
        }

        public void uploadSelfCheck_FXY_high(string p1, ZjFqyDlcData fqy_ddlow_data, out string sRet, out string sMsg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_FXY_high", p1, fqy_ddlow_data);
            sRet = "1";
            sMsg = "成功";
        }

        public void uploadSelfCheck_FXY(string p1, ZjFqyDlcData fqydlc_data, out string result, out string msg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_FXY", p1, fqydlc_data);
            result = "1";
            msg = "成功";
        }

        public void uploadSelfCheck_ZSJ(ZjZsjData zsj_data, ref string result, ref string msg1)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_ZSJ", zsj_data);
            result = "1";
            msg1 = "成功";
        }

        public void uploadSelfCheck_FXY_Five(string p1, ZjFqyDlcData fqy_wdzero_data, ref string whCode, ref string whMsg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_FXY_Five", p1, fqy_wdzero_data);
            whCode = "1";
            whMsg = "成功";
        }

        public void uploadSelfCheck_JZHX(ZjJzhxData jzhx_data, ref string checkResult, ref string errinfo)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_JZHX", jzhx_data);
            checkResult = "1";
            errinfo = "";
        }

        public void uploadSelfCheck_YR(string KSSJ, string JSSJ, string p3, out string msg1, out string result1)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_YR", KSSJ, JSSJ, p3);
            msg1 = "成功";
            result1 = "1";
        }

        public bool uploadBD_Bzh(BDBzhData bzh_data, ref string result2, ref string msg2)
        {
            StandInLog.Call("ZkytWuhan.uploadBD_Bzh", bzh_data);
            result2 = "1";
            msg2 = "成功";
            return true;
        }

        public bool uploadBD_Xysj(bool p1, BDXysjData xysj_data, ref string result1, ref string msg1)
        {
            StandInLog.Call("ZkytWuhan.uploadBD_Xysj", p1, xysj_data);
            result1 = "1";
            msg1 = "成功";
            return true;
        }

        public bool uploadSelfCheck_NL(bool p1, BDNlData nl_data, ref string s_msg, ref string f_msg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_NL", p1, nl_data);
            s_msg = "成功";
            f_msg = "成功";
            return true;
        }

        public void uploadSelfCheck_NOFXYCG(leakcheck noxfqy_leckdata, ref string seed, ref string result)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_NOFXYCG", noxfqy_leckdata);
            seed = "1";
            result = "1";
        }

        public void uploadSelfCheck_NOXFXY_Five(string p1, ZjNOxDlcData nox_wdzero_data, ref string result, ref string msg)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_NOXFXY_Five", p1, nox_wdzero_data);
            result = "1";
            msg = "成功";
        }

        public void uploadSelfProcess_YDJ(DataTable dataseconds_ydj, int p2, double labelValueN50, double labelValueN70, ref string result11, ref string resultString11)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfProcess_YDJ", dataseconds_ydj, p2, labelValueN50, labelValueN70);
            result11 = "1";
            resultString11 = "成功";
        }

        public void uploadSelfCheck_YDJ(ZjYdjData ydj_data, ref string result, ref string resultString)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_YDJ", ydj_data);
            result = "1";
            resultString = "成功";
        }

        public void uploadSelfCheck_JSGLCY(ZjJsglData jsglCY_data, ref string zkytresult1, ref string zkytmsg1)
        {
            StandInLog.Call("ZkytWuhan.uploadSelfCheck_JSGLCY", jsglCY_data);
            zkytresult1 = "1";
            zkytmsg1 = "成功";
        }
    }
}
