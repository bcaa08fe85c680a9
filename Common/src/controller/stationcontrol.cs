/*
 * Records a line's lock state in the LINELOCK table, one row per station and line, updated in
 * place.
 */
using System;
using MySqlConnector;
using SYS_DAL;

namespace controller
{
    /// <summary>
    /// 检测站、检测线状态
    /// </summary>
    public class stationcontrol
    {
        /// <summary>
        /// 设置检测线锁止状态（LINELOCK表，每站每线一行）：state为Y锁止、N解锁，reason为锁止原因
        /// </summary>
        public bool updateLineLockState(string stationid, string lineid, string state, string reason)
        {
            try
            {
                // Insert-or-update depends on a unique key covering station and line. The first
                // call adds the row, and later calls overwrite the state, reason and time with
                // DateTime.Now. Errors are logged and give false.
                return DBHelperSQL.ExecuteNonQuery("insert into LINELOCK (JCZBH, JCGWH, SDZT, SDYY, GXSJ) values (@station, @line, @state, @reason, @time) " +
                    "on duplicate key update SDZT=values(SDZT), SDYY=values(SDYY), GXSJ=values(GXSJ)",
                    new MySqlParameter("@station", stationid ?? ""), new MySqlParameter("@line", lineid ?? ""),
                    new MySqlParameter("@state", state ?? ""), new MySqlParameter("@reason", reason ?? ""),
                    new MySqlParameter("@time", DateTime.Now));
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("更新检测线锁止状态出错:" + er.Message);
                return false;
            }
        }
    }
}
