/*
 * Platform station and line identifiers, both empty until they are configured.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 星盾联网（湖南衡阳）设置
    /// </summary>
    public class hnhyWebInf
    {
        public string stationid = "";//平台检测站编号
        public string lineid = "";//平台检测线编号
    }
}
