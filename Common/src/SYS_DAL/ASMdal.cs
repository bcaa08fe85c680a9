/*
 * Saves one ASM result as a new ASM row through ModelRow.Save, which logs any failure and returns
 * false instead of throwing.
 */
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 稳态工况法检测结果的保存（ASM表，每次检测一行）
    /// </summary>
    public class ASMdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, ASM data)
        {
            return ModelRow.Save("ASM", "稳态工况法", clid, jcbgbh, data);
        }
    }
}
