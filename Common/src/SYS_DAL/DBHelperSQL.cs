/*
 * Central MySQL access. Every call builds a fresh connection string from the [数据库] section of a
 * fixed ini path, opens its own connection, runs one command and disposes everything, so no
 * transaction spans two calls. Queries return DataTables, statements return a flag for whether any
 * row was affected, and inserts return the new auto-increment ID.
 */
using System;
using System.Data;
using System.Text;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 数据库访问：连接参数取自配置文件[数据库]节
    /// </summary>
    public static class DBHelperSQL
    {
        public const string configPath = @"D:\环检配置文件\appConfig.ini";

        private static string readConfig(string key, string def)
        {
            // The value is read into a 2048-character buffer, and def is passed as the fallback
            // for a missing key.
            StringBuilder temp = new StringBuilder(2048);
            ini.INIIO.GetPrivateProfileString("数据库", key, def, temp, 2048, configPath);
            return temp.ToString();
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public static string connectionString
        {
            get
            {
                // The string is rebuilt on every access, so edits to the ini file apply to the
                // next connection without a restart.
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = readConfig("服务器", "127.0.0.1");
                // A non-numeric port value makes uint.Parse throw FormatException, and that
                // exception comes out of every database call.
                builder.Port = uint.Parse(readConfig("端口", "3307"));
                builder.Database = readConfig("数据库名", "exhaustdetect");
                builder.UserID = readConfig("用户名", "exhaust");
                builder.Password = readConfig("密码", "exhaust");
                builder.CharacterSet = "utf8mb4";
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// 执行查询，返回结果表
        /// </summary>
        public static DataTable GetDataTable(string sql, CommandType cmdType)
        {
            return fill(sql, cmdType, null);
        }

        /// <summary>
        /// 执行增删改语句，有记录受影响时返回true
        /// </summary>
        public static bool ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, null);
        }

        /// <summary>
        /// 执行带参数的查询，返回结果表
        /// </summary>
        public static DataTable GetDataTable(string sql, params MySqlParameter[] parameters)
        {
            return fill(sql, CommandType.Text, parameters);
        }

        private static DataTable fill(string sql, CommandType cmdType, MySqlParameter[] parameters)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                cmd.CommandType = cmdType;
                // ExecuteNonQuery(sql) passes an explicit null here, hence the check before
                // AddRange.
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                // The adapter opens and closes the connection itself, which is why fill never
                // calls Open.
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                    adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 执行带参数的增删改语句，有记录受影响时返回true
        /// </summary>
        public static bool ExecuteNonQuery(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                conn.Open();
                // This returns true only when at least one row changed. MySQL reports 0 affected
                // rows for an update that leaves the values unchanged, so that case returns false.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// 执行带参数的插入语句，返回新记录的自增ID（LAST_INSERT_ID）
        /// </summary>
        public static long ExecuteInsert(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                conn.Open();
                cmd.ExecuteNonQuery();
                // LastInsertedId comes from this command on this connection, so it refers to this
                // insert even while other clients are writing.
                return cmd.LastInsertedId;
            }
        }
    }
}
