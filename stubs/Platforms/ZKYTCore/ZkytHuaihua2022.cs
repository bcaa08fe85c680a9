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
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_JZHXCY", out result_jzhx, "1", out msg_jzhx, "成功", jzhxCY_data, dataseconds_jzhx_cy);

        public void uploadSelfCheck_HJCS(ZjQxzData qxz_data, ref string error, ref string checkresult)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_HJCS", out error, "", out checkresult, "1", qxz_data);

        public void uploadSelfCheck_FXYDD(string p1, ZjFqyDlcData fqy_ddlow_data, DataTable dataseconds_fqydd_l, out string sRet, out string sMsg)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_FXYDD", out sRet, "1", out sMsg, "成功", p1, fqy_ddlow_data, dataseconds_fqydd_l);

        public void uploadSelfCheck_FQYO2(ZjFqyCgData fqycg_data, ref string retcode, ref string retmsg)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_FQYO2", out retcode, "1", out retmsg, "成功", fqycg_data);

        public void uploadSelfCheck_FXYWD(string p1, ZjFqyDlcData fqy_wdzero_data, DataTable dataseconds_fqywd_z, ref string hhCode, ref string hhMsg)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_FXYWD", out hhCode, "1", out hhMsg, "成功", p1, fqy_wdzero_data, dataseconds_fqywd_z);

        public void uploadSelfCheck_JZHX(ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string checkResult, ref string errinfo)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_JZHX", out checkResult, "1", out errinfo, "", jzhx_data, dataseconds_jzhx);

        public void uploadSelfCheck_YR(SelfCheckDataModel2019 selfCheckModel, bool isLjczd, bool isMnczd, bool isZyczd, bool isBdczd, out string msg1, out string result1)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_YR", out msg1, "成功", out result1, "1", selfCheckModel, isLjczd, isMnczd, isZyczd, isBdczd);

        public bool uploadSelfCheck_NL(BDNlData nl_data, ref string s_msg, ref string f_msg)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_NL", out s_msg, "成功", out f_msg, "成功", nl_data);

        public void uploadSelfCheck_leakcheck(string p1, leakcheck noxfqy_leckdata, ref string seed, ref string result)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_leakcheck", out seed, "1", out result, "1", p1, noxfqy_leckdata);

        public void uploadSelfCheck_NOFXYWD(string p1, ZjNOxDlcData nox_wdzero_data, DataTable dataseconds_noxwd_z, ref string result, ref string msg)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_NOFXYWD", out result, "1", out msg, "成功", p1, nox_wdzero_data, dataseconds_noxwd_z);

        public void uploadSelfCheck_YDJ(ZjYdjData ydj_data, ref string result, ref string resultString)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_YDJ", out result, "1", out resultString, "成功", ydj_data);

        public void uploadSelfCheck_JSGLCY(ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string zkytresult2, ref string zkytmsg2)
            => StandInLog.Answer("ZkytHuaihua2022.uploadSelfCheck_JSGLCY", out zkytresult2, "1", out zkytmsg2, "成功", jsglCY_data, dataseconds_jsgl_cy);
    }
}
