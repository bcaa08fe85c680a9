/*
 * Builds parameterised INSERT statements from objects by reflection. Column names come from extra
 * keys, name/value pairs, or public field and property names, and every value travels as a
 * positional parameter @p0, @p1 and so on. Result tables go through Insert and Save, while
 * self-check and calibration records use InsertRecord with numbered DATA columns that mirror the
 * model's DataN fields.
 */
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
            // Fields are taken before properties. A name already present, such as an extra key, is
            // skipped, but the check is case-sensitive, so CLID and clid would both be written.
            foreach (FieldInfo field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!columns.Contains(field.Name) && isColumnType(field.FieldType))
                    add(columns, parameters, field.Name, field.GetValue(model));
            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (!columns.Contains(property.Name) && property.CanRead && isColumnType(property.PropertyType))
                    add(columns, parameters, property.Name, property.GetValue(model, null));
            // Table and column names are pasted into the SQL, so every public member of a suitable
            // type must exist as a column, or MySQL rejects the whole insert.
            return DBHelperSQL.ExecuteNonQuery(insertSql(table, columns), parameters.ToArray());
        }

        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果（每次检测一行），成功返回true；what为日志中的检测方法名称
        /// </summary>
        public static bool Save(string table, string what, string clid, string jcbgbh, object data)
        {
            try
            {
                // These extras go first, so the arguments take the place of the model's own CLID
                // and JCBGBH fields.
                Dictionary<string, object> extra = new Dictionary<string, object>();
                extra.Add("CLID", clid);
                extra.Add("JCBGBH", jcbgbh);
                return Insert(table, data, extra);
            }
            catch (Exception er)
            {
                // Any failure, such as a missing column or an unreachable server, is logged and
                // becomes false.
                ini.INIIO.saveLogInf("保存" + what + "检测结果出错:" + er.Message);
                return false;
            }
        }

        /// <summary>
        /// 插入一条自检/标定记录：先写columnsAndValues（列名、值交替），再写模型的Data1～DataN到DATA1～DATAN，返回新记录ID
        /// </summary>
        public static int InsertRecord(string table, object model, int count, params object[] columnsAndValues)
        {
            List<string> columns = new List<string>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // Pairs are read two at a time. An odd count throws IndexOutOfRangeException and a
            // non-string name throws InvalidCastException, and neither is caught here.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                add(columns, parameters, (string)columnsAndValues[i], columnsAndValues[i + 1]);
            // With count 3, for example, DATA1 to DATA3 are taken from Data1 to Data3; a missing
            // DataN field gives null, which is stored as NULL.
            for (int i = 1; i <= count; i++)
                add(columns, parameters, "DATA" + i, GetData(model, i));
            // The long ID is cast to int without a check, so an ID above Int32.MaxValue would
            // wrap.
            return (int)DBHelperSQL.ExecuteInsert(insertSql(table, columns), parameters.ToArray());
        }

        /// <summary>
        /// 取模型的第index个数据（字段Data1、Data2…）
        /// </summary>
        public static string GetData(object model, int index)
        {
            FieldInfo field = model.GetType().GetField("Data" + index);
            // Only a field is looked up, not a property, and it must be a string or the cast
            // throws.
            return field == null ? null : (string)field.GetValue(model);
        }

        /// <summary>
        /// 从模型的第start个数据起依次写入values（null写为空串）
        /// </summary>
        public static void SetData(object model, int start, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                // With start 3 and values {1.5, null}, Data3 becomes the current-culture text of
                // 1.5 and Data4 becomes empty. Fields that do not exist are skipped.
                FieldInfo field = model.GetType().GetField("Data" + (start + i));
                if (field != null)
                    field.SetValue(model, values[i] == null ? "" : values[i].ToString());
            }
        }

        /// <summary>
        /// 插入一行，成功返回"成功"，否则返回失败原因
        /// </summary>
        public static string Write(string table, object model, IDictionary<string, object> extra)
        {
            try
            {
                // A false from Insert means no row was affected, and it is reported as 未写入数据,
                // which is distinct from an exception message.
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
            // Types must match exactly, so nullable, long, decimal and enum members are silently
            // left out of the insert.
            return t == typeof(string) || t == typeof(DateTime) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(bool);
        }

        internal static string insertSql(string table, List<string> columns)
        {
            StringBuilder sql = new StringBuilder("insert into " + table + " (");
            StringBuilder values = new StringBuilder(") values (");
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0) { sql.Append(","); values.Append(","); }
                sql.Append(columns[i]);
                // For example, columns CLID, JCBGBH and WD give "insert into T (CLID,JCBGBH,WD)
                // values (@p0,@p1,@p2)".
                values.Append("@p" + i);
            }
            return sql.Append(values).Append(")").ToString();
        }

        private static void add(List<string> columns, List<MySqlParameter> parameters, string name, object value)
        {
            // The index is taken before the column is appended, which keeps @pN aligned with
            // position N in insertSql; a null value is sent as DBNull.
            parameters.Add(new MySqlParameter("@p" + columns.Count, value ?? DBNull.Value));
            columns.Add(name);
        }
    }
}
