/*
 * Holds one OBD inspection result as strings, with nine IUPR slots and DateTime start and end
 * times.
 */
using System;

namespace SYS_MODEL
{
    /// <summary>
    /// OBD检查结果
    /// </summary>
    public class OBD
    {
        public string ZDJXZT;
        public string BY1;
        public string PDJG;
        public string VIN;
        public string XSJYYQ;
        public string XSMILZT;
        public string TX;
        public string TXSBYY;
        public string SCMILZT;
        public string GZDM;
        public string XSLC;
        public string MILXSLC;
        public string CALID;
        public string CVN;
        public string IUPR1;
        public string IUPR2;
        public string IUPR3;
        public string IUPR4;
        public string IUPR5;
        public string IUPR6;
        public string IUPR7;
        public string IUPR8;
        public string IUPR9;
        /// <summary>
        /// An unset DateTime field keeps DateTime.MinValue, so a missing time reads as that value
        /// rather than as null.
        /// </summary>
        public DateTime StartTime;
        public DateTime EndTime;
    }
}
