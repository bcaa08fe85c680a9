/*
 * Saves one JZJS result as a new JZJS row through ModelRow.Save, which logs any failure and
 * returns false instead of throwing.
 */
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 加载减速法检测结果的保存（JZJS表，每次检测一行）
    /// </summary>
    public class JZJSdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, JZJS data)
        {
            return ModelRow.Save("JZJS", "加载减速法", clid, jcbgbh, data);
        }
    }
}
