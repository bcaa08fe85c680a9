// Stand-in for HhzWebClient.Hhzclient, the client of the 红河州联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections;
using Stubs.Platforms;

namespace HhzWebClient
{
    public class Hhzclient
    {
        public enum DATALX
        {
            JGTJ_PHOTO
        }

        public bool uploadJsonObject(Hashtable htbl, HhzWebClient.Hhzclient.DATALX datalx, out string resultCode, out string resultMsg)
            => StandInLog.Answer("Hhzclient.uploadJsonObject", out resultCode, "1", out resultMsg, "成功", htbl, datalx);
    }
}
