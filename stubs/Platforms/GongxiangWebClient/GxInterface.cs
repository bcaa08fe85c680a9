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

        private static DataTable LimitTable(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column);
            DataRow row = table.NewRow();
            foreach (string column in columns)
                row[column] = "0";
            table.Rows.Add(row);
            return table;
        }

        public bool uploadDemarcateData(int p1, Hashtable map, ref string back_code, ref string error)
        {
            StandInLog.Call("GxInterface.uploadDemarcateData", p1, map);
            back_code = "1";
            error = "";
            return true;
        }

        public bool uploadSelfCheckData(int p1, Hashtable ht, ref string errcode, ref string errmsg)
        {
            StandInLog.Call("GxInterface.uploadSelfCheckData", p1, ht);
            errcode = "0";
            errmsg = "";
            return true;
        }

        public bool GetVehicleXz(Hashtable xZParamlist, ref DataTable xZDatatable, out string returnCode, out string xZReturnNum)
        {
            StandInLog.Call("GxInterface.GetVehicleXz", xZParamlist);
            xZDatatable = LimitTable("hihcl", "hicol", "lihcl", "licol");
            returnCode = "1";
            xZReturnNum = "1";
            return true;
        }
    }
}
