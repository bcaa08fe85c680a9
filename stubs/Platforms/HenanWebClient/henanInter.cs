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
        {
            StandInLog.Call("henanInter.writeSelfCheckStart", zjlx);
            retCode = "1";
            retMsg = "成功";
            return true;
        }

        public bool writeSelfCheck_FxyLeak(string lineid, string userName, leakcheck fqy_leckdata, object p4, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_FxyLeak", lineid, userName, fqy_leckdata, p4);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_jzhx_qy(string lineid, string userName, ZjJzhxData jzhx_data, DataTable dataseconds_jzhx, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_jzhx_qy", lineid, userName, jzhx_data, dataseconds_jzhx);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_jzhx_cy(string lineid, string userName, BDJzhxData jzhxCY_data, DataTable dataseconds_jzhx_cy, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_jzhx_cy", lineid, userName, jzhxCY_data, dataseconds_jzhx_cy);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_jsgl_qy(string lineid, string userName, ZjJsglData jsgl_data, DataTable dataseconds_jsgl, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_jsgl_qy", lineid, userName, jsgl_data, dataseconds_jsgl);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_jsgl_cy(string lineid, string userName, ZjJsglData jsglCY_data, DataTable dataseconds_jsgl_cy, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_jsgl_cy", lineid, userName, jsglCY_data, dataseconds_jsgl_cy);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_FxyO2(string lineid, string userName, ZjFqyCgData fqycg_data, object p4, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_FxyO2", lineid, userName, fqycg_data, p4);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_FxySingle(string lineid, string userName, object p3, ZjFqyDlcData fqydlc_data, object p5, DataTable dataseconds_fqydlc, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_FxySingle", lineid, userName, p3, fqydlc_data, p5, dataseconds_fqydlc);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_Ydj(string lineid, string userName, ZjYdjData ydj_data, DataTable dataseconds_ydj, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_Ydj", lineid, userName, ydj_data, dataseconds_ydj);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_YdjCheck(string lineid, string userName, ZjYdjData ydj_data, DataTable dataseconds_ydj, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_YdjCheck", lineid, userName, ydj_data, dataseconds_ydj);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_NOFxySingle(string lineid, string userName, object p3, ZjNOxDlcData noxdlc_data, object p5, DataTable dataseconds_noxfxydlc, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_NOFxySingle", lineid, userName, p3, noxdlc_data, p5, dataseconds_noxfxydlc);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_Llj(string lineid, string userName, ZjLljData llj_data, object p4, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_Llj", lineid, userName, llj_data, p4);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_QXZ(string lineid, string userName, ZjQxzData qxz_data, object p4, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_QXZ", lineid, userName, qxz_data, p4);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_ZSJ(string lineid, string userName, ZjZsjData zsj_data, object p4, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_ZSJ", lineid, userName, zsj_data, p4);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_FxyFive(string lineid, string userName, ZjFqyDlcData fqy_wdzero_data, ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, DataTable dataseconds_fqywd_l, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_FxyFive", lineid, userName, fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqywd_l);
            code = "1";
            msg = "成功";
            return true;
        }

        public bool writeSelfCheck_NOFxyFive(string lineid, string userName, ZjNOxDlcData nox_wdzero_data, ZjNOxDlcData nox_wdlow_data, ZjNOxDlcData nox_wdmidlow_data, ZjNOxDlcData nox_wdmidhigh_data, ZjNOxDlcData nox_wdhigh_data, DataTable dataseconds_noxwd_l, ref string code, ref string msg)
        {
            StandInLog.Call("henanInter.writeSelfCheck_NOFxyFive", lineid, userName, nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l);
            code = "1";
            msg = "成功";
            return true;
        }
    }
}
