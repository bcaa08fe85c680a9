/*
 * Plain data holders with only auto-properties and no logic: WfOBDCars pairs two status strings
 * with a list of WfOBDCarInfo records.
 */
using System.Collections.Generic;
using System.Web;

namespace VeltaDex
{
    /// <summary>
    /// Every property here is a string, so no value is parsed or checked on assignment.
    /// </summary>
    public class WfOBDCarInfo
    {
        public string ywid { set; get; }
        public string cphm { set; get; }
        public string cpys { set; get; }
        public string vin { set; get; }
        public string clxh { set; get; }
        public string fdjxh { set; get; }
        public string isok { set; get; }
        public string fueltype { set; get; }
        public string ccrq { set; get; }
        public string isnewcar { set; get; }
        public string zdzzl { set; get; }
    }

    public class WfOBDCars
    {
        public string result { set; get; }
        public string err { set; get; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public List<WfOBDCarInfo> info { get; set; }
    }
}
