/*
 * Inherits every field of SDSresultData and adds only a write method aimed at its own table.
 */
namespace carinfor
{
    /// <summary>
    /// 上报联网平台的摩托车双怠速法检测结果（字段同SDSresultData），写入SDSMRESULTDATA表
    /// </summary>
    public class SDSMresultData : SDSresultData
    {
        /// <summary>
        /// 保存检测结果，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writeSDSMresultData()
        {
            // Because writeSDSresultData is inherited too, calling it on this object writes to
            // SDSRESULTDATA. Only this method reaches SDSMRESULTDATA.
            return SYS_DAL.ModelRow.Write("SDSMRESULTDATA", this, null);
        }
    }
}
