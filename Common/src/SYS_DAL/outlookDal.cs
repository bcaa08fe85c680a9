/*
 * Looks up a staff number by name in STAFF. An empty string means either no match or an error, so
 * the two cannot be told apart.
 */
using System;
using System.Data;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 检测人员编号查询
    /// </summary>
    public class outlookDal
    {
        /// <summary>
        /// 按姓名查询人员编号（STAFF表），没有时返回空字符串
        /// </summary>
        public string getUserID(string userName)
        {
            try
            {
                // When several staff share a name, the first STAFFID in sort order is returned.
                DataTable dt = DBHelperSQL.GetDataTable("select STAFFID from STAFF where NAME=@NAME order by STAFFID limit 1",
                    new MySqlParameter("@NAME", userName ?? ""));
                return dt.Rows.Count > 0 ? dt.Rows[0]["STAFFID"].ToString() : "";
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询人员编号出错:" + er.Message);
                return "";
            }
        }
    }
}
