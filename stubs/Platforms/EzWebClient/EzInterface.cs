// Stand-in for EzWebClient.EzInterface, the client of the 鄂州联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace EzWebClient
{
    public class EzInterface
    {
        public bool uploadAnalyzerOxygenRangeData(EzWebClient.AnalyzerOxygenRangeData data, out string rtCode, out string rtMessage)
        {
            StandInLog.Call("EzInterface.uploadAnalyzerOxygenRangeData", data);
            rtCode = "1";
            rtMessage = "成功";
            return true;
        }

        public bool uploadDetPicture(EzWebClient.DetProcessPic request, out string resultCode, out string resultMsg)
        {
            StandInLog.Call("EzInterface.uploadDetPicture", request);
            resultCode = "1";
            resultMsg = "成功";
            return true;
        }

        public bool uploadLoadSlideCheckData(EzWebClient.LoadSlideCheckData ezData, out string result2, out string errinfo2)
        {
            StandInLog.Call("EzInterface.uploadLoadSlideCheckData", ezData);
            result2 = "1";
            errinfo2 = "";
            return true;
        }

        public bool uploadeqLightTightRecord(EzWebClient.eqLightTightRecord eqlight, ref string errcode, ref string errmsg)
        {
            StandInLog.Call("EzInterface.uploadeqLightTightRecord", eqlight);
            errcode = "0";
            errmsg = "";
            return true;
        }
    }
}
