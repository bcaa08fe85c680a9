/*
 * Holds one record as a flat set of public read-write string auto-properties, so every value,
 * flags and dates included, is kept as plain text and nothing here checks, converts or requires
 * any field.
 */
namespace JxWebClient
{
    public class JxSrOutLookResult
    {
        /// <summary>
        /// 检验流水号
        /// </summary>
        public string serialNo { get; set; }
        /// <summary>
        /// 终端机编号
        /// </summary>
        public string tsNo { get; set; }
        /// <summary>
        /// Like the other fields, authCode is a plain string with no default, so it stays null
        /// until something assigns it.
        /// </summary>
        public string authCode { get; set; }
        public string license { get; set; }
        public string licenseType { get; set; }
        public string licenseCode { get; set; }
        public string vin { get; set; }
        /// <summary>
        /// 是否免检
        /// </summary>
        public string isExempte { get; set; }
        /// <summary>
        /// odometer is text, not a number, so any arithmetic on it needs parsing by the caller.
        /// </summary>
        public string odometer { get; set; }
        public string egr { get; set; }
        public string tg { get; set; }
        public string hcl { get; set; }
        public string hclType { get; set; }
        public string isElecControl { get; set; }
        public string obd { get; set; }
        /// <summary>
        /// These OBD status fields are strings as well, so a yes/no state is whatever text the
        /// producer writes.
        /// </summary>
        public string obdIsNormal { get; set; }
        public string obdIsFault { get; set; }
        public string obdFaultCode { get; set; }
        public string steerIsNormal { get; set; }
        public string exhaustIsLeakage { get; set; }
        public string isLiquid { get; set; }
        public string isCloseWind { get; set; }
        public string outResult { get; set; }
        public string visualNo { get; set; }
        /// <summary>
        /// testDate is kept as text; no date format is parsed or enforced in this class.
        /// </summary>
        public string testDate { get; set; }
        public string bisfchzzjk { get; set; }
        public string isOBD { get; set; }
        public string isVehicleMachineryNormal { get; set; }
        public string isEngineOilBurning { get; set; }
        public string isMechanicalFaults { get; set; }
        public string isIntakeExhaustNormal { get; set; }
        public string isIrePressureNormal { get; set; }
        public string isTireDry { get; set; }
        public string isVehicleFuelTankNormal { get; set; }
        public string isDashboardNormal { get; set; }
        public string isWorkingConditionTesting { get; set; }
        public string isCrankcase { get; set; }
    }
}
