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
            => StandInLog.Answer("SySocket.loginUser", out backcode, "0", out backErrorInf, "", userName, userPassword, p3);

        public void UploadAnalyzerTest(NeusoftUtil.AnalyzerTest at, object p2, out string ack, out string er, out DataTable dr)
        {
            StandInLog.Answer("SySocket.UploadAnalyzerTest", out ack, "1", out er, "成功", at, p2);
            dr = new DataTable();
        }

        public void UploadAnalyzerLowGasTest(NeusoftUtil.AnalyzerLowGasTest data, object p2, out string upmsg, out string uperr, out DataTable updata)
        {
            StandInLog.Answer("SySocket.UploadAnalyzerLowGasTest", out upmsg, "成功", out uperr, "", data, p2);
            updata = new DataTable();
        }

        public void UploadAnalyzerO2Test(NeusoftUtil.AnalyzerO2Test o2Imformation, ref string sysReturnInfCode, ref string sysReturnInfMessage, ref DataTable dataInfs)
        {
            StandInLog.Answer("SySocket.UploadAnalyzerO2Test", out sysReturnInfCode, "1", out sysReturnInfMessage, "", o2Imformation);
            dataInfs = new DataTable();
        }

        public void UploadCoastdownRequest(NeusoftUtil.Coastdown cutdwon, object p2, ref string result, ref string msg, ref DataTable output)
        {
            StandInLog.Answer("SySocket.UploadCoastdownRequest", out result, "1", out msg, "成功", cutdwon, p2);
            output = new DataTable();
        }
    }
}
