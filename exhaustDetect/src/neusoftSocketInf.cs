/*
 * Holds one upload link's settings: area or version, IP and port as strings, EISID, and whether
 * core values are uploaded.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 东软联网设置
    /// </summary>
    public class neusoftSocketInf
    {
        public string AREA = "";//地区或版本（辽宁鞍山、V5.0……）
        public string IP = "";
        public string PORT = "";
        public string EISID = "";
        public bool upload_hxz = false;//上传核心值
    }
}
