// Stand-in for CcWebClient.CcSocket, the client of the 诚创联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using carinfor;
using Stubs.Platforms;

namespace CcWebClient
{
    public class CcSocket
    {
        public bool GetLimit(string CLHP, string CLLX, string CLID, string JCCS, out string returncode, out string returnmsg, out carinfor.limitSds dslimit)
        {
            StandInLog.Answer("CcSocket.GetLimit", out returncode, "1", out returnmsg, "成功", CLHP, CLLX, CLID, JCCS);
            dslimit = new limitSds();
            return true;
        }
    }
}
