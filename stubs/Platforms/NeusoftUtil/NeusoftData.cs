// Stand-ins for the records of NeusoftUtil, the 东软联网 platform client, which is not part of this program:
// the fields the self-check forms fill before an upload.
namespace NeusoftUtil
{
    public class Coastdown
    {
        public string OutlookID, StartTime, ACDT40, ACDT24, CCDT40, CCDT24, PLHP40, PLHP24, IHP40, IHP24, DIW, Result40, Result24, Result;
    }

    public class AnalyzerO2Test
    {
        public string OutlookID, BeginTime, STD_RangeO2, MEA_RangeO2, ERR_RangeO2, Result;
    }

    public class AnalyzerO2RangeCheck
    {
        public string jcrq, jckssj, o2lcbz, o2lcclz, o2lcwc, jcjg;
    }

    public class AnalyzerLowGasTest
    {
        public string OutlookID, BeginTime, STD_CH, STD_CO, STD_CO2, STD_NO, STD_O2, MEA_HC, MEA_CO, MEA_CO2, MEA_NO, MEA_O2, PEF, Result;
    }

    public class AnalyzerTest
    {
        public string OutlookID, BeginTime, Type, STD_CH, STD_CO, STD_CO2, STD_NO, STD_O2, MEA_HC, MEA_CO, MEA_CO2, MEA_NO, MEA_O2, PEF, Result;
    }

    public class LowStandardGasCheck
    {
        public string jcrq, jckssj, c3h8nd, cond, co2nd, nond, o2nd, hcjcz, cojcz, co2jcz, nojcz, o2jcz, pef, jcjg;
    }

    public class UploadSmokemeterCal
    {
        public string StartTime, Nominal, Check, Result;
    }

    public class AnalyzerCalCheck
    {
        public string StartTime, HCTag, COTag, CO2Tag, NOTag, CheckHCTag, CheckCOTag, CheckCO2Tag, CheckNOTag,
            HCCheckResult, COCheckResult, CO2CheckResult, NOCheckResult,
            HCT10, HCT90, COT10, COT90, CO2T10, CO2T90, NOT10, NOT90, O2T10, O2T90, PEF, Result;
    }
}
