// Stand-in for JsWebClient.JsInterface, the client of the 江苏联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using Stubs.Platforms;

namespace JsWebClient
{
    public class JsInterface
    {
        public void loginServer(string userName, string userPassword, ref bool loginSuccess, ref string jsMsg)
            => StandInLog.Answer("JsInterface.loginServer", out loginSuccess, true, out jsMsg, "成功", userName, userPassword);
    }
}
