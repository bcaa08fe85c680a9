// Stand-ins for the records of the 江西联网 platform client (JxInterface), which is not part of this program
// (006 holds only the 上饶 client): the fields the self-check forms fill before sendSelfCheckData.
namespace JxWebClient
{
    public class jxJxhxdata
    {
        public string testInstitutionId, testLineId, checkDate, coastedStartTime, coastedActualTime48to32, coastedActualTime32to16,
            coastedNominalTime48to32, coastedNominalTime32to16, coastedPower48to32, coastedPower32to16,
            coastedResult48to32, coastedResult32to16, loss40, loss25, basicInertia, resultFlag;
    }

    public class jxFqyOxygenCheckdata
    {
        public string testInstitutionId, testLineId, checkDate, startTime, o2RangeGivenValue, o2RangeMeasuredValue, o2RangeErrorValue, resultFlag;
    }

    public class jxYdjCheckdata
    {
        public string testInstitutionId, testLineId, checkDate, statusFlag, resultFlag, failureReason, flagConnect, flagPreheat, flagZero, flagRange,
            checkNumber, ratedValue1, ratedValue2, actualValue1, actualValue2, errorValue1, errorValue2;
    }

    public class jxZsjCheckdata
    {
        public string testInstitutionId, testLineId, checkDate, statusFlag, resultFlag, failureReason, flagConnect, lowSpeed;
    }

    public class jxQxzCheckdata
    {
        public string testInstitutionId, testLineId, checkDate, statusFlag, resultFlag, failureReason, flagConnect, flagPreheat, flagZero, flagRange,
            weatherHumidity, weatherTemperature, weatherAtmospheric, deviceHumidity, deviceTemperature, deviceAtmospheric;
    }
}
