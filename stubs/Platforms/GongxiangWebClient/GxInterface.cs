// Stand-in for GongxiangWebClient.GxInterface, the client of the 桂林联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Stubs.Platforms;

namespace GongxiangWebClient
{
    public class GxInterface
    {
        /// <summary>The platform's code for each test method; the stand-in knows none.</summary>
        public Dictionary<string, string> GLR_inspectionmethod = new Dictionary<string, string>();

        public bool uploadDemarcateData(int p1, Hashtable map, ref string back_code, ref string error)
            => StandInLog.Answer("GxInterface.uploadDemarcateData", out back_code, "1", out error, "", p1, map);

        public bool uploadSelfCheckData(int p1, Hashtable ht, ref string errcode, ref string errmsg)
            => StandInLog.Answer("GxInterface.uploadSelfCheckData", out errcode, "0", out errmsg, "", p1, ht);

        public bool GetVehicleXz(Hashtable xZParamlist, ref DataTable xZDatatable, out string returnCode, out string xZReturnNum)
        {
            StandInLog.Answer("GxInterface.GetVehicleXz", out xZDatatable, StandInLog.ZeroRow("hihcl", "hicol", "lihcl", "licol"), out returnCode, "1", xZParamlist);
            xZReturnNum = "1";
            return true;
        }
    }
}
