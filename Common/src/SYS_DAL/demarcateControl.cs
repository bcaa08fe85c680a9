/*
 * Reads self-check and calibration records for display. Both record kinds share one range query
 * that differs only in table, type column and time column. The process-data queries fetch the
 * sampled rows linked to one record ID, and results come newest first.
 */
using System;
using System.Data;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 自检、标定记录及过程数据查询
    /// </summary>
    public class demarcateControl
    {
        /// <summary>
        /// 查询时间段内某自检项目的记录（新的在前）；代码以"_"结尾时查询该前缀的全部项目
        /// </summary>
        public DataTable getSelfCheckData(DateTime starttime, DateTime endtime, string zjlx)
        {
            return getRecords("SELFCHECKDATA2019", "ZJLX", "ZJSJ", starttime, endtime, zjlx);
        }

        /// <summary>
        /// 查询时间段内某标定项目的记录（新的在前）
        /// </summary>
        public DataTable getCaliData(DateTime starttime, DateTime endtime, string bdlx)
        {
            return getRecords("DEMARCATEDATA2019", "BDLX", "BDSJ", starttime, endtime, bdlx);
        }

        /// <summary>
        /// 查询某条自检记录的过程数据
        /// </summary>
        public DataTable getSelfCheckProcessData(string id)
        {
            // Rows come back highest ID first.
            return DBHelperSQL.GetDataTable("select * from SELFCHECKPROCESSDATA2019 where ZJID=@ID order by ID desc", new MySqlParameter("@ID", id));
        }

        /// <summary>
        /// 查询某条标定记录的过程数据
        /// </summary>
        public DataTable getCaliProcessData(string id)
        {
            return DBHelperSQL.GetDataTable("select * from DEMARCATEPROCESSDATA2019 where BDID=@ID order by ID desc", new MySqlParameter("@ID", id));
        }

        /// <summary>
        /// 检测线某自检项目的最近一条记录，没有时返回null
        /// </summary>
        public DataRow getSelfCheckRecord(string lineid, string zjlx)
        {
            try
            {
                // Ties on ZJSJ are broken by the higher ID, so the row saved last wins.
                DataTable dt = DBHelperSQL.GetDataTable("select * from SELFCHECKDATA2019 where JCGWH=@JCGWH and ZJLX=@ZJLX order by ZJSJ desc, ID desc limit 1",
                    new MySqlParameter("@JCGWH", lineid), new MySqlParameter("@ZJLX", zjlx));
                return dt.Rows.Count > 0 ? dt.Rows[0] : null;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询自检记录[" + zjlx + "]出错:" + er.Message);
                return null;
            }
        }

        private static DataTable getRecords(string table, string typeColumn, string timeColumn, DateTime starttime, DateTime endtime, string lx)
        {
            string condition = typeColumn + "=@LX";
            string value = lx;
            // A code ending in _ switches to a prefix match. Every _ is escaped because LIKE
            // treats it as a one-character wildcard, so 12_ becomes the pattern 12\_%, which
            // matches 12_1 but not 123.
            if (lx != null && lx.EndsWith("_"))
            {
                condition = typeColumn + " like @LX";
                value = lx.Replace("_", "\\_") + "%";
            }
            string sql = "select * from " + table + " where " + condition + " and " + timeColumn + ">=@START and " + timeColumn + "<@END"
                + " order by " + timeColumn + " desc, ID desc";
            // Only the date parts count. The range runs from midnight of the start day to midnight
            // after the end day, so equal start and end dates cover that whole day.
            return DBHelperSQL.GetDataTable(sql, new MySqlParameter("@LX", value),
                new MySqlParameter("@START", starttime.Date), new MySqlParameter("@END", endtime.Date.AddDays(1)));
        }
    }
}
