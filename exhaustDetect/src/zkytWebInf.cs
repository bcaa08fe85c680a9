/*
 * Holds an area string and a registration code for a web upload link.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 中科宇图联网设置
    /// </summary>
    public class zkytWebInf
    {
        public string add = "";//地区（武汉、昆明2022……）
        public string regcode = "";//注册码
    }
}
