/*
 * Lets a string dictionary be read with a fallback value through an extension call, passing the
 * lookup to ini.INIIO.TryGetDictValue.
 */
using System.Collections.Generic;

namespace SYS_DAL
{
    /// <summary>
    /// 字典取值扩展
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// 取键对应的值，键不存在时返回默认值
        /// </summary>
        public static string GetValue(this Dictionary<string, string> dic, string key, string defaultValue)
        {
            return ini.INIIO.TryGetDictValue(dic, key, defaultValue);
        }
    }
}
