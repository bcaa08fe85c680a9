/*
 * Picks the oldest waiting vehicle from CARATWAIT, looks up its CARINF record by CLID and copies
 * both rows into model objects by reflection, matching public field names to column names. Both
 * out values are assigned only when both rows exist. Otherwise they stay null and the method
 * returns false.
 */
using System;
using System.Data;
using System.Reflection;
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 待检车辆（CARATWAIT表）及其车辆信息（CARINF表，按CLID对应）的读取
    /// </summary>
    public class CarWaitDal
    {
        /// <summary>
        /// 读取最早登录的一辆待检车辆及其车辆信息；没有待检车辆或找不到车辆信息时返回false
        /// </summary>
        public static bool GetFirstWaitingCar(out CARATWAIT wait, out CARINF car)
        {
            wait = null;
            car = null;
            // Ordering by JCRQ and then ID picks the earliest entry, with ID breaking ties. The
            // row is only read, so repeated calls return the same car until that row is gone.
            DataTable dtWait = DBHelperSQL.GetDataTable("select * from CARATWAIT order by JCRQ, ID limit 1", CommandType.Text);
            if (dtWait.Rows.Count == 0) return false;
            DataTable dtCar = DBHelperSQL.GetDataTable("select * from CARINF where CLID=@clid",
                new MySqlConnector.MySqlParameter("@clid", dtWait.Rows[0]["CLID"].ToString()));
            // A waiting car without a CARINF row is reported as false, the same as an empty queue.
            if (dtCar.Rows.Count == 0) return false;
            wait = new CARATWAIT();
            fill(wait, dtWait.Rows[0]);
            car = new CARINF();
            fill(car, dtCar.Rows[0]);
            return true;
        }

        /// <summary>
        /// 把行中与模型字段同名的列写入字段；bool列为Y/N，空值保持字段原值（字符串为空串）
        /// </summary>
        private static void fill(object model, DataRow dr)
        {
            foreach (FieldInfo field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Strings are preset to empty, so a missing or null column never leaves a null.
                // Other types keep their defaults: 0, false or DateTime.MinValue.
                if (field.FieldType == typeof(string)) field.SetValue(model, "");
                if (!dr.Table.Columns.Contains(field.Name)) continue;
                object value = dr[field.Name];
                if (value == DBNull.Value) continue;
                if (field.FieldType == typeof(string))
                    field.SetValue(model, value.ToString());
                else if (field.FieldType == typeof(DateTime))
                    field.SetValue(model, Convert.ToDateTime(value));
                else if (field.FieldType == typeof(double))
                    field.SetValue(model, Convert.ToDouble(value));
                else if (field.FieldType == typeof(bool))
                    field.SetValue(model, value.ToString() == "Y");
            }
        }
    }
}
