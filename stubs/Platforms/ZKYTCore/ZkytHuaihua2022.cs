// Stand-in for ZKYT.Core.ZkytHuaihua2022, the client of the 中科宇图联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace ZKYT.Core
{
    public class ZkytHuaihua2022
    {
        public void uploadSelfCheck_JZHXCY(BDJzhxData jzhxCY_data, DataTable dataseconds_jzhx_cy, ref string result_jzhx, ref string msg_jzhx)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_JZHXCY", jzhxCY_data, dataseconds_jzhx_cy);
            result_jzhx = "1";
            msg_jzhx = "成功";
        }

        public void uploadSelfCheck_HJCS(ZjQxzData qxz_data, ref string error, ref string checkresult)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_HJCS", qxz_data);
            error = "";
            checkresult = "1";
        }

        public void uploadSelfCheck_FXYDD(string p1, ZjFqyDlcData fqy_ddlow_data, DataTable dataseconds_fqydd_l, out string sRet, out string sMsg)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_FXYDD", p1, fqy_ddlow_data, dataseconds_fqydd_l);
            sRet = "1";
            sMsg = "成功";
        }

        public void uploadSelfCheck_FQYO2(ZjFqyCgData fqycg_data, ref string retcode, ref string retmsg)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_FQYO2", fqycg_data);
            retcode = "1";
            retmsg = "成功";
        }

        public void uploadSelfCheck_FXYWD(string p1, ZjFqyDlcData fqy_wdzero_data, DataTable dataseconds_fqywd_z, ref string hhCode, ref string hhMsg)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_FXYWD", p1, fqy_wdzero_data, dataseconds_fqywd_z);
            hhCode = "1";
            hhMsg = "成功";
        }

        public void uploadSelfCheck_JZHX(ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string checkResult, ref string errinfo)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_JZHX", jzhx_data, dataseconds_jzhx);
            checkResult = "1";
            errinfo = "";
        }

        public void uploadSelfCheck_YR(SelfCheckDataModel2019 selfCheckModel, bool isLjczd, bool isMnczd, bool isZyczd, bool isBdczd, out string msg1, out string result1)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_YR", selfCheckModel, isLjczd, isMnczd, isZyczd, isBdczd);
            msg1 = "成功";
            result1 = "1";
        }

        public bool uploadSelfCheck_NL(BDNlData nl_data, ref string s_msg, ref string f_msg)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_NL", nl_data);
            s_msg = "成功";
            f_msg = "成功";
            return true;
        }

        public void uploadSelfCheck_leakcheck(string p1, leakcheck noxfqy_leckdata, ref string seed, ref string result)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_leakcheck", p1, noxfqy_leckdata);
            seed = "1";
            result = "1";
        }

        public void uploadSelfCheck_NOFXYWD(string p1, ZjNOxDlcData nox_wdzero_data, DataTable dataseconds_noxwd_z, ref string result, ref string msg)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_NOFXYWD", p1, nox_wdzero_data, dataseconds_noxwd_z);
            result = "1";
            msg = "成功";
        }

        public void uploadSelfCheck_YDJ(ZjYdjData ydj_data, ref string result, ref string resultString)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_YDJ", ydj_data);
            result = "1";
            resultString = "成功";
        }

        public void uploadSelfCheck_JSGLCY(ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string zkytresult2, ref string zkytmsg2)
        {
            StandInLog.Call("ZkytHuaihua2022.uploadSelfCheck_JSGLCY", jsglCY_data, dataseconds_jsgl_cy);
            zkytresult2 = "1";
            zkytmsg2 = "成功";
        }
    }
}
