/*
 * Maps a category label to a fixed table and name column, then reads one column from the first row
 * whose name matches. The string -1 stands for not found, unknown category and error alike.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 基础代码查询：按类别和名称取代码（类别"职位"对应表POSTINF，名称列POSTNAME）
    /// </summary>
    public class baseControl
    {
        private static readonly Dictionary<string, string[]> categories = new Dictionary<string, string[]>
        {
            { "职位", new string[] { "POSTINF", "POSTNAME" } },
        };

        /// <summary>
        /// 取某类别中名称为name的记录的idColumn列值，找不到时返回"-1"
        /// </summary>
        public string getIDByName(string name, string category, string idColumn)
        {
            try
            {
                string[] table;
                // An unknown category returns before any query, so only tables listed in
                // categories are read.
                if (!categories.TryGetValue(category, out table)) return "-1";
                // Backticks are removed from idColumn so that it stays one quoted identifier, and
                // limit 1 takes the first match when names repeat.
                DataTable dt = DBHelperSQL.GetDataTable("select `" + idColumn.Replace("`", "") + "` from " + table[0] + " where " + table[1] + "=@NAME limit 1",
                    new MySqlParameter("@NAME", name));
                return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "-1";
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询" + category + "[" + name + "]代码出错:" + er.Message);
                return "-1";
            }
        }
    }
}
