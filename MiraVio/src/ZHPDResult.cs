/*
 * Holds one combined judgment record as public string fields with no logic. Every result, time,
 * name and id stays as text, and a field that is never set stays null.
 */
namespace MiraVio
{
    /// <summary>
    /// 综合判定结果（W30）
    /// </summary>
    public class ZHPDResult
    {
        public string inspseq;
        public string inspstationcode;
        /// <summary>
        /// insplinecode1 to insplinecode3 are independent fields. Nothing here requires more than
        /// one of them or keeps them consistent.
        /// </summary>
        public string insplinecode1;
        public string insplinecode2;
        public string insplinecode3;
        public string plateno;
        public string plateclass;
        public string vin;
        public string inspvehicletype;
        public string insptimes;
        public string travelmiles;
        public string regtime;
        public string insptype;
        public string regusername;
        public string reguserid;
        public string items;
        public string testmode;
        /// <summary>
        /// Each person appears as a name field followed by an id field. No code here links the two.
        /// </summary>
        public string inspector;
        public string inspectorid;
        public string obdinspector;
        public string obdinspectorid;
        public string drivername;
        public string driverid;
        public string operatorname;
        public string operatorid;
        public string asistorname;
        public string asistorid;
        public string inspstime;
        public string inspetime;
        public string eiresult;
        public string obdresult;
        public string testresult;
        public string changemethod;
        public string changer;
        public string changerid;
        public string changedesc;
        public string evapresult;
        public string result;
        public string signator;
    }
}
