/*
 * Holds the station name as a string, empty until set.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 检测站信息
    /// </summary>
    public class stationInfModel
    {
        public string STATIONNAME = "";//检测站名称
    }
}
