/*
 * Saves one free-acceleration opacity test result as a row of table ZYJS_BTG through
 * ModelRow.Save, keyed by vehicle ID and report number.
 */
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 自由加速不透光烟度法检测结果的保存（ZYJS_BTG表，每次检测一行）
    /// </summary>
    public class Zyjsdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, Zyjs_Btg data)
        {
            return ModelRow.Save("ZYJS_BTG", "自由加速不透光烟度法", clid, jcbgbh, data);
        }
    }
}
