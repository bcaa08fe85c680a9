/*
 * Declares the callbacks that hand off per-second test data and OBD real-time readings. Each of
 * the five upload delegates takes a string jylsh and one of the real-data types aliased from
 * Exhaust.dataSecondsModel. The two OBD delegates take an index, a VIN and one of the packed frame
 * structs.
 */
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using AsmRealData = Exhaust.dataSecondsModel.AsmRealData;
using SdsRealData = Exhaust.dataSecondsModel.sdsRealData;
using VmasRealData = Exhaust.dataSecondsModel.VmasRealData;
using BtgRealData = Exhaust.dataSecondsModel.BtgRealData;
using JzjsRealData = Exhaust.dataSecondsModel.JzjsRealData;

namespace EvdeDex
{
    /// <summary>
    /// The using aliases at the top let these signatures use the short type names without importing
    /// the nested model namespace.
    /// </summary>
    public delegate void uploadJzjsData(string jylsh, JzjsRealData data);
    public delegate void uploadBtgData(string jylsh, BtgRealData data);
    public delegate void uploadSdsData(string jylsh, SdsRealData data);
    public delegate void uploadAsmData(string jylsh, AsmRealData data);
    public delegate void uploadVmasData(string jylsh, VmasRealData data);
    //柴油车OBD实时数据
    public delegate void uploadDiesRealData(string index, string vin, obdDesrealdata data);
    //汽油车OBD实时数据
    public delegate void uploadGasRealData(string index, string vin, obdGasrealdata data);
}
