// Stand-ins for the records of EzWebClient, the 鄂州联网 platform client, which is not part of this program.
// The forms build them from positional values only; the stand-in keeps the values in their order.
namespace EzWebClient
{
    public class LoadSlideCheckData
    {
        public readonly string[] Values;
        public LoadSlideCheckData(params string[] values) { Values = values; }
    }

    public class AnalyzerOxygenRangeData
    {
        public readonly string[] Values;
        public AnalyzerOxygenRangeData(params string[] values) { Values = values; }
    }

    public class eqLightTightRecord
    {
        public readonly string[] Values;
        public eqLightTightRecord(params string[] values) { Values = values; }
    }

    public class DetProcessPic
    {
        public readonly string[] Values;
        public DetProcessPic(params string[] values) { Values = values; }
    }
}
