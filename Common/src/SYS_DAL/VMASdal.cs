/*
 * Saves one simplified transient loaded-mode test result as a row of table VMAS through
 * ModelRow.Save, keyed by vehicle ID and report number.
 */
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 简易瞬态工况法检测结果的保存（VMAS表，每次检测一行）
    /// </summary>
    public class VMASdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, VMAS data)
        {
            return ModelRow.Save("VMAS", "简易瞬态工况法", clid, jcbgbh, data);
        }
    }
}
