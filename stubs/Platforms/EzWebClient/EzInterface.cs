// Stand-in for EzWebClient.EzInterface, the client of the 鄂州联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace EzWebClient
{
    public class EzInterface
    {
        public bool uploadAnalyzerOxygenRangeData(EzWebClient.AnalyzerOxygenRangeData data, out string rtCode, out string rtMessage)
            => StandInLog.Answer("EzInterface.uploadAnalyzerOxygenRangeData", out rtCode, "1", out rtMessage, "成功", data);

        public bool uploadDetPicture(EzWebClient.DetProcessPic request, out string resultCode, out string resultMsg)
            => StandInLog.Answer("EzInterface.uploadDetPicture", out resultCode, "1", out resultMsg, "成功", request);

        public bool uploadLoadSlideCheckData(EzWebClient.LoadSlideCheckData ezData, out string result2, out string errinfo2)
            => StandInLog.Answer("EzInterface.uploadLoadSlideCheckData", out result2, "1", out errinfo2, "", ezData);

        public bool uploadeqLightTightRecord(EzWebClient.eqLightTightRecord eqlight, ref string errcode, ref string errmsg)
            => StandInLog.Answer("EzInterface.uploadeqLightTightRecord", out errcode, "0", out errmsg, "", eqlight);
    }
}
