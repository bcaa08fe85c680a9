// Stand-in for AnCheInter.AncheInterface, the client of the 安车联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using Stubs.Platforms;

namespace AnCheInter
{
    public class AncheInterface
    {
        public bool SendSelfCheck(string p1, object jzhxCY_data, DataTable dataseconds_jzhx_cy, string userName, ref string code, ref string msg)
            => StandInLog.Answer("AncheInterface.SendSelfCheck", out code, "1", out msg, "成功", p1, jzhxCY_data, dataseconds_jzhx_cy, userName);

        public bool SendZqSelfCheck(string p1, string starttime, string endtime, string p4, ref string anRet, ref string anMsg)
            => StandInLog.Answer("AncheInterface.SendZqSelfCheck", out anRet, "1", out anMsg, "成功", p1, starttime, endtime, p4);

        public bool SendDemarcateData(string p1, object jsgl_data, string CGJBH, string userName, ref string anchecode, ref string anchemsg)
            => StandInLog.Answer("AncheInterface.SendDemarcateData", out anchecode, "1", out anchemsg, "成功", p1, jsgl_data, CGJBH, userName);
    }
}
