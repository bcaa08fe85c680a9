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
            StandInLog.Call("CcSocket.GetLimit", CLHP, CLLX, CLID, JCCS);
            returncode = "1";
            returnmsg = "成功";
            dslimit = new limitSds();
            return true;
        }
    }
}
