// Stand-in for NeusoftUtil.SySocket, the client of the 东软联网 (辽宁鞍山) platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using Stubs.Platforms;

namespace NeusoftUtil
{
    public class SySocket
    {
        public bool loginUser(string userName, string userPassword, string p3, out string backcode, out string backErrorInf)
        {
            StandInLog.Call("SySocket.loginUser", userName, userPassword, p3);
            backcode = "0";
            backErrorInf = "";
            return true;
        }

        public void UploadAnalyzerTest(NeusoftUtil.AnalyzerTest at, object p2, out string ack, out string er, out DataTable dr)
        {
            StandInLog.Call("SySocket.UploadAnalyzerTest", at, p2);
            ack = "1";
            er = "成功";
            dr = new DataTable();
        }

        public void UploadAnalyzerLowGasTest(NeusoftUtil.AnalyzerLowGasTest data, object p2, out string upmsg, out string uperr, out DataTable updata)
        {
            StandInLog.Call("SySocket.UploadAnalyzerLowGasTest", data, p2);
            upmsg = "成功";
            uperr = "";
            updata = new DataTable();
        }

        public void UploadAnalyzerO2Test(NeusoftUtil.AnalyzerO2Test o2Imformation, ref string sysReturnInfCode, ref string sysReturnInfMessage, ref DataTable dataInfs)
        {
            StandInLog.Call("SySocket.UploadAnalyzerO2Test", o2Imformation);
            sysReturnInfCode = "1";
            sysReturnInfMessage = "";
            dataInfs = new DataTable();
        }

        public void UploadCoastdownRequest(NeusoftUtil.Coastdown cutdwon, object p2, ref string result, ref string msg, ref DataTable output)
        {
            StandInLog.Call("SySocket.UploadCoastdownRequest", cutdwon, p2);
            result = "1";
            msg = "成功";
            output = new DataTable();
        }
    }
}
