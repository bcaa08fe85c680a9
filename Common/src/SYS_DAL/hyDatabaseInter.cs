/*
 * Reads the staff of one user group from HYUSER ordered by EMP_ID. Success is reported through the
 * return value and the rows through an out table.
 */
using System;
using System.Data;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 读取Hy人员库（HYUSER表）
    /// </summary>
    public static class hyDatabaseInter
    {
        /// <summary>
        /// 读取用户组group的人员，列EMP_ID、EMP_NAME、GROUP_ID；出错时dt为空表并返回false
        /// </summary>
        public static bool readUserByGourpID(string group, out DataTable dt)
        {
            try
            {
                dt = DBHelperSQL.GetDataTable("select EMP_ID, EMP_NAME, GROUP_ID from HYUSER where GROUP_ID=@group order by EMP_ID",
                    new MySqlParameter("@group", group ?? ""));
                return true;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取Hy人员出错:" + er.Message);
                // On error dt still gets an empty table, so callers can read it without a null
                // check.
                dt = new DataTable();
                return false;
            }
        }
    }
}
