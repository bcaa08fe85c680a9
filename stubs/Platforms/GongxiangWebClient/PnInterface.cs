// Stand-in for GongxiangWebClient.PnInterface, the client of the 平南联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Stubs.Platforms;

namespace GongxiangWebClient
{
    public class PnInterface
    {
        /// <summary>The platform's code for each test method; the stand-in knows none.</summary>
        public Dictionary<string, string> PNR_inspectionmethod = new Dictionary<string, string>();

        public bool UploadBdZjData(int p1, Hashtable pnmap, ref string errorInf)
        {
            StandInLog.Call("PnInterface.UploadBdZjData", p1, pnmap);
            errorInf = "";
            return true;
        }

        public bool getTestXZ(string method, string JYLSH, ref DataTable xZDatatable, out string xZReturnNum)
            => StandInLog.Answer("PnInterface.getTestXZ", out xZDatatable, StandInLog.ZeroRow("HIHCL", "HICOL", "LIHCL", "LICOL"), out xZReturnNum, "1", method, JYLSH);
    }
}
