/*
 * Saves one double idle test result as a row of table SDS by passing table, method label, vehicle
 * ID and report number to ModelRow.Save.
 */
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 双怠速法检测结果的保存（SDS表，每次检测一行）
    /// </summary>
    public class SDSdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, SDS data)
        {
            return ModelRow.Save("SDS", "双怠速法", clid, jcbgbh, data);
        }
    }
}
