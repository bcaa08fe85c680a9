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
        {
            StandInLog.Call("HnInterface.startSelfCheck", si);
            retcode = "1";
            retmsg = "成功";
            return true;
        }

        public bool finishSelfCheck(Hashtable si, out string retcode, out string retmsg)
        {
            StandInLog.Call("HnInterface.finishSelfCheck", si);
            retcode = "1";
            retmsg = "成功";
            return true;
        }

        public bool writeSelfCheck(Hashtable si, Hashtable jzz, out string retcode, out string retmsg)
        {
            StandInLog.Call("HnInterface.writeSelfCheck", si, jzz);
            retcode = "1";
            retmsg = "成功";
            return true;
        }

        public bool startDemarcate(Hashtable head, out string _retCode, out string _retInfo)
        {
            StandInLog.Call("HnInterface.startDemarcate", head);
            _retCode = "1";
            _retInfo = "";
            return true;
        }

        public bool finishDemarcate(Hashtable head, out string _retCode, out string _retInfo)
        {
            StandInLog.Call("HnInterface.finishDemarcate", head);
            _retCode = "1";
            _retInfo = "";
            return true;
        }

        public bool writeDemarcate(Hashtable head, Hashtable body, out string _retCode, out string _retInfo)
        {
            StandInLog.Call("HnInterface.writeDemarcate", head, body);
            _retCode = "1";
            _retInfo = "";
            return true;
        }
    }
}
