/*
 * Singleton settings holder whose one property returns a hard-coded local service address; nothing
 * is read from configuration files.
 */
namespace JxWebClient.Properties
{
    /// <summary>
    /// 程序集设置：infoUpload 接口服务的默认地址（JxWebControl2018 构造时传入的地址为空时使用）
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string JxWebClient_jxInterface2018_infoUpload
        {
            get { return "http://127.0.0.1:8080/ws/infoUpload"; }
        }
    }
}
