// Stand-in for HenanWebClient.henanInter, the client of the 河南联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace HenanWebClient
{
    public class henanInter
    {
        public enum ENUM_ZJTYPE
        {
            QyJzhx, QyPlhp, CyJzhx, CyPlhp, O2ljc, XlZjc, DdjcM, DdjcP, YdjLljy, YdjZycj, NoxdcM, LljjcZycj, QxzZycj, ZsjZycj,
            AUTOCHECK_SNAPSHOT_FQY_DT, AUTOCHECK_SNAPSHOT_FQY_WD, AUTOCHECK_SNAPSHOT_NOX_DT, AUTOCHECK_SNAPSHOT_NOX_WD
        }

        public bool writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE zjlx, ref string retCode, ref string retMsg)
            => StandInLog.Answer("henanInter.writeSelfCheckStart", out retCode, "1", out retMsg, "成功", zjlx);

        public bool writeSelfCheck_FxyLeak(string lineid, string userName, leakcheck fqy_leckdata, object p4, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_FxyLeak", out code, "1", out msg, "成功", lineid, userName, fqy_leckdata, p4);

        public bool writeSelfCheck_jzhx_qy(string lineid, string userName, ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_jzhx_qy", out code, "1", out msg, "成功", lineid, userName, jzhx_data, dataseconds_jzhx);

        public bool writeSelfCheck_jzhx_cy(string lineid, string userName, BDJzhxData jzhxCY_data, DataTable dataseconds_jzhx_cy, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_jzhx_cy", out code, "1", out msg, "成功", lineid, userName, jzhxCY_data, dataseconds_jzhx_cy);

        public bool writeSelfCheck_jsgl_qy(string lineid, string userName, ZjJsglData jsgl_data, DataTable dataseconds_jsgl, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_jsgl_qy", out code, "1", out msg, "成功", lineid, userName, jsgl_data, dataseconds_jsgl);

        public bool writeSelfCheck_jsgl_cy(string lineid, string userName, ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_jsgl_cy", out code, "1", out msg, "成功", lineid, userName, jsglCY_data, dataseconds_jsgl_cy);

        public bool writeSelfCheck_FxyO2(string lineid, string userName, ZjFqyCgData fqycg_data, object p4, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_FxyO2", out code, "1", out msg, "成功", lineid, userName, fqycg_data, p4);

        public bool writeSelfCheck_FxySingle(string lineid, string userName, object p3, ZjFqyDlcData fqydlc_data, object p5, DataTable dataseconds_fqydlc, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_FxySingle", out code, "1", out msg, "成功", lineid, userName, p3, fqydlc_data, p5, dataseconds_fqydlc);

        public bool writeSelfCheck_Ydj(string lineid, string userName, ZjYdjData ydj_data, DataTable dataseconds_ydj, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_Ydj", out code, "1", out msg, "成功", lineid, userName, ydj_data, dataseconds_ydj);

        public bool writeSelfCheck_YdjCheck(string lineid, string userName, ZjYdjData ydj_data, DataTable dataseconds_ydj, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_YdjCheck", out code, "1", out msg, "成功", lineid, userName, ydj_data, dataseconds_ydj);

        public bool writeSelfCheck_NOFxySingle(string lineid, string userName, object p3, ZjNOxDlcData noxdlc_data, object p5, DataTable dataseconds_noxfxydlc, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_NOFxySingle", out code, "1", out msg, "成功", lineid, userName, p3, noxdlc_data, p5, dataseconds_noxfxydlc);

        public bool writeSelfCheck_Llj(string lineid, string userName, ZjLljData llj_data, object p4, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_Llj", out code, "1", out msg, "成功", lineid, userName, llj_data, p4);

        public bool writeSelfCheck_QXZ(string lineid, string userName, ZjQxzData qxz_data, object p4, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_QXZ", out code, "1", out msg, "成功", lineid, userName, qxz_data, p4);

        public bool writeSelfCheck_ZSJ(string lineid, string userName, ZjZsjData zsj_data, object p4, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_ZSJ", out code, "1", out msg, "成功", lineid, userName, zsj_data, p4);

        public bool writeSelfCheck_FxyFive(string lineid, string userName, ZjFqyDlcData fqy_wdzero_data, ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, DataTable dataseconds_fqywd_l, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_FxyFive", out code, "1", out msg, "成功", lineid, userName, fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqywd_l);

        public bool writeSelfCheck_NOFxyFive(string lineid, string userName, ZjNOxDlcData nox_wdzero_data, ZjNOxDlcData nox_wdlow_data, ZjNOxDlcData nox_wdmidlow_data, ZjNOxDlcData nox_wdmidhigh_data, ZjNOxDlcData nox_wdhigh_data, DataTable dataseconds_noxwd_l, ref string code, ref string msg)
            => StandInLog.Answer("henanInter.writeSelfCheck_NOFxyFive", out code, "1", out msg, "成功", lineid, userName, nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l);
    }
}
