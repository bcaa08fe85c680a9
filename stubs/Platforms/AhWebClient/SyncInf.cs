// Stand-in for AhWebClient.SyncInf, the client of the 安徽联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections.Generic;
using Stubs.Platforms;

namespace AhWebClient
{
    public class SyncInf
    {
        /// <summary>Operators synchronised from the platform; the stand-in has none.</summary>
        public List<OperatorInfo> operatorlist = new List<OperatorInfo>();

        public string getOperatorID(string userName)
        {
            StandInLog.Call("SyncInf.getOperatorID", userName);
            return userName;
        }
    }
}
