// Stand-ins for the records of EzWebClient, the 鄂州联网 platform client, which is not part of this program.
// The forms build them from positional values only, which the stand-in does not keep.
namespace EzWebClient
{
    public class LoadSlideCheckData
    {
        public LoadSlideCheckData(params string[] values) { }
    }

    public class AnalyzerOxygenRangeData
    {
        public AnalyzerOxygenRangeData(params string[] values) { }
    }

    public class eqLightTightRecord
    {
        public eqLightTightRecord(params string[] values) { }
    }

    public class DetProcessPic
    {
        public DetProcessPic(params string[] values) { }
    }
}
