// Stand-in for ZalriRel.NhInterface, the client of the 南华联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
// (The older 南华联网 client; 003 holds only NhInterfaceNew, the 南华联网V301 client.)
using System;
using System.Collections;
using Stubs.Platforms;

namespace ZalriRel
{
    public class NhInterface
    {
        public void SendUploadEquipmentStatus(string p1, out int code, out string message, out int count, out string resid)
        {
            StandInLog.Answer("NhInterface.SendUploadEquipmentStatus", out code, 0, out message, "成功", p1);
            count = 0;
            resid = "1";
        }

        public void SendSelfCheckData(string p1, Hashtable si, out int backcode, out string errorinf, out int returncode, out string error)
        {
            StandInLog.Answer("NhInterface.SendSelfCheckData", out backcode, 0, out errorinf, "", p1, si);
            returncode = 0;
            error = "";
        }

        public void SendUploadEquipmentStatus(string p1, out int ret, out string err, out string errcode, out string errmsg)
        {
            StandInLog.Answer("NhInterface.SendUploadEquipmentStatus", out ret, 0, out err, "", p1);
            errcode = "0";
            errmsg = "";
        }
    }
}
