using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using MySqlConnector;

namespace SYS_DAL
{
    /// <summary>
    /// 把模型的公共字段按同名列插入表中一行（值全部作为参数传入）
    /// </summary>
    internal static class ModelRow
    {
        /// <summary>
        /// 插入一行，extra中的列先写，模型中同名的字段不再重复写
        /// </summary>
        public static bool Insert(string table, object model, IDictionary<string, object> extra)
        {
            List<string> columns = new List<string>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            if (extra != null)
                foreach (KeyValuePair<string, object> kv in extra)
                    add(columns, parameters, kv.Key, kv.Value);
            foreach (FieldInfo field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!columns.Contains(field.Name) && isColumnType(field.FieldType))
                    add(columns, parameters, field.Name, field.GetValue(model));
            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (!columns.Contains(property.Name) && property.CanRead && isColumnType(property.PropertyType))
                    add(columns, parameters, property.Name, property.GetValue(model, null));
            StringBuilder sql = new StringBuilder("insert into " + table + " (");
            StringBuilder values = new StringBuilder(") values (");
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0) { sql.Append(","); values.Append(","); }
                sql.Append(columns[i]);
                values.Append("@p" + i);
            }
            sql.Append(values).Append(")");
            return DBHelperSQL.ExecuteNonQuery(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 插入一行，成功返回"成功"，否则返回失败原因
        /// </summary>
        public static string Write(string table, object model, IDictionary<string, object> extra)
        {
            try
            {
                return Insert(table, model, extra) ? "成功" : "未写入数据";
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("写" + table + "出错:" + er.Message);
                return er.Message;
            }
        }

        private static bool isColumnType(Type t)
        {
            return t == typeof(string) || t == typeof(DateTime) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(bool);
        }

        private static void add(List<string> columns, List<MySqlParameter> parameters, string name, object value)
        {
            parameters.Add(new MySqlParameter("@p" + columns.Count, value ?? DBNull.Value));
            columns.Add(name);
        }
    }
}
