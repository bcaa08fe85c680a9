/*
 * Holds one OBD inspection record as public string fields with no methods, defaults or checks.
 * Times, counts, flags and codes all stay as text, so any parsing falls to the code that fills or
 * reads them. A field that is never set stays null.
 */
namespace MiraVio
{
    /// <summary>
    /// OBD检查结果（W21）
    /// </summary>
    public class OBD_Result
    {
        public string inspseq;
        public string inspstationcode;
        public string insplinecode;
        public string plateno;
        public string plateclass;
        public string vin;
        public string inspvehicletype;
        public string regtime;
        public string insptimes;
        public string travelmiles;
        /// <summary>
        /// The start and end times each have a plain field and an hb field. Nothing here links the
        /// two, so each one is set and read on its own.
        /// </summary>
        public string inspectstime;
        public string inspectstimehb;
        public string inspectetime;
        public string inspectetimehb;
        public string obdinspector;
        public string obdinspectorid;
        public string obdscantool;
        public string scantoolmanuf;
        public string approvaldate;
        public string obdmil1;
        public string obdmil2;
        public string isobd;
        public string obdtype;
        public string obdposition;
        public string obdcomm;
        public string commfailtimes;
        public string obdcomm1;
        public string obdcomm2;
        public string commfailreason;
        public string mistatus;
        public string nocompletenum;
        public string nocompleteitem;
        public string mitravelmiles;
        public string troublecode;
        public string ecucalid;
        public string ecucvn;
        public string atcucalid;
        public string atcucvn;
        public string ocucalid;
        public string ocucvn;
        public string result;
        public string description;
    }
}
