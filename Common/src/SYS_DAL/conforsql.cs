/*
 * Upserts one row by counting the rows that match a where clause written by the caller, then
 * either updating every matching row or inserting a new one. All values are sent as parameters
 * @p0, @p1 and so on, and errors are logged and reported as 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 按条件新增或更新一行
    /// </summary>
    public class conforsql
    {
        /// <summary>
        /// 表table中满足条件where的行存在时用ht（列名-值）更新，否则插入一行；有行受影响时返回1，否则返回0
        /// </summary>
        public int InsertOrUpdate(string table, string where, Hashtable ht)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                List<string> columns = new List<string>();
                // Columns and parameters are added in the same loop, so column i always pairs with
                // @pi whatever order the Hashtable yields, and null values become DBNull.
                foreach (DictionaryEntry de in ht)
                {
                    columns.Add(de.Key.ToString());
                    parameters.Add(new MySqlParameter("@p" + parameters.Count, de.Value ?? DBNull.Value));
                }
                DataTable dt = DBHelperSQL.GetDataTable("select count(*) from " + table + " where " + where, CommandType.Text);
                StringBuilder sql = new StringBuilder();
                if (Convert.ToInt32(dt.Rows[0][0]) > 0)
                {
                    sql.Append("update " + table + " set ");
                    for (int i = 0; i < columns.Count; i++)
                        sql.Append((i > 0 ? "," : "") + columns[i] + "=@p" + i);
                    sql.Append(" where " + where);
                }
                else
                    sql.Append(ModelRow.insertSql(table, columns));
                return DBHelperSQL.ExecuteNonQuery(sql.ToString(), parameters.ToArray()) ? 1 : 0;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存" + table + "出错:" + er.Message);
                return 0;
            }
        }
    }
}
