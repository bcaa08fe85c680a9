// Stand-in for HnWebClient.HnInterface, the client of the 星盾联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections;
using Stubs.Platforms;

namespace HnWebClient
{
    public class HnInterface
    {
        public bool UploadZjBdLogs20200516(Hashtable context, string type_name, ref string err_msg)
        {
            StandInLog.Call("HnInterface.UploadZjBdLogs20200516", context, type_name);
            err_msg = "";
            return true;
        }

        public bool startSelfCheck(Hashtable si, out string retcode, out string retmsg)
            => StandInLog.Answer("HnInterface.startSelfCheck", out retcode, "1", out retmsg, "成功", si);

        public bool finishSelfCheck(Hashtable si, out string retcode, out string retmsg)
            => StandInLog.Answer("HnInterface.finishSelfCheck", out retcode, "1", out retmsg, "成功", si);

        public bool writeSelfCheck(Hashtable si, Hashtable jzz, out string retcode, out string retmsg)
            => StandInLog.Answer("HnInterface.writeSelfCheck", out retcode, "1", out retmsg, "成功", si, jzz);

        public bool startDemarcate(Hashtable head, out string _retCode, out string _retInfo)
            => StandInLog.Answer("HnInterface.startDemarcate", out _retCode, "1", out _retInfo, "", head);

        public bool finishDemarcate(Hashtable head, out string _retCode, out string _retInfo)
            => StandInLog.Answer("HnInterface.finishDemarcate", out _retCode, "1", out _retInfo, "", head);

        public bool writeDemarcate(Hashtable head, Hashtable body, out string _retCode, out string _retInfo)
            => StandInLog.Answer("HnInterface.writeDemarcate", out _retCode, "1", out _retInfo, "", head, body);
    }
}
