// Stand-in for JxWebClient.JxInterface, the client of the 江西联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
// (The 江西联网 client; 006 holds only JxWebControl2018, the 江西上饶联网 client.)
using System;
using Stubs.Platforms;

namespace JxWebClient
{
    public class JxInterface
    {
        public bool sendSelfCheckData(int p1, object data, ref string backcode, ref string backmessage)
            => StandInLog.Answer("JxInterface.sendSelfCheckData", out backcode, "1", out backmessage, "成功", p1, data);
    }
}
