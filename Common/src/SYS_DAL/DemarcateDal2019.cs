/*
 * Stores calibration records: a header row with 35 data values, the process table packed into one
 * row of comma-joined series, and the latest date per line and item. Each method logs its own
 * exceptions and returns 0, false or a message instead of throwing, so callers must check the
 * result. The writes run on separate connections and are not atomic.
 */
using System;
using System.Data;
using System.Text;
using MySqlConnector;
using SYS_MODEL;

namespace SYS_DAL
{
    /// <summary>
    /// 标定数据保存（表DEMARCATEDATA2019、DEMARCATEPROCESSDATA2019、LINEZJBDDATE）
    /// </summary>
    public class DemarcateDal2019
    {
        /// <summary>
        /// 保存一条标定记录，返回新记录ID，失败返回0
        /// </summary>
        public int SaveDemarcateData(DemarcateDataModel2019 model, bool isNetUsed)
        {
            try
            {
                // The fixed columns are written first, then DATA1 to DATA35 from the model's Data1
                // to Data35; a DataN field the model lacks is stored as NULL. KSSJ and JSSJ are
                // parsed into dates, while BDSJ is stored as given. A return of 0 means failure,
                // never an ID.
                return ModelRow.InsertRecord("DEMARCATEDATA2019", model, 35, "JCZBH", model.JCZBH, "JCGWH", model.JCGWH, "SBBH", model.SBBH,
                    "BDLX", model.BDLX, "KSSJ", toDbTime(model.KSSJ), "JSSJ", toDbTime(model.JSSJ), "BDSJ", model.CheckTimeEnd,
                    "CZY", model.CZY, "BDJG", model.BDJG, "SFLW", isNetUsed ? "Y" : "N");
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存标定数据[" + model.BDLX + "]出错:" + er.Message);
                return 0;
            }
        }

        /// <summary>
        /// 保存标定过程数据：前三列为Time、TimeCount、Status，其后各列依次存为Data1～Data7
        /// </summary>
        public bool SaveDemarcateProcessData(int id, DataTable dt)
        {
            try
            {
                return saveProcessData("DEMARCATEPROCESSDATA2019", "BDID", id, dt);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存标定过程数据[" + id + "]出错:" + er.Message);
                return false;
            }
        }

        /// <summary>
        /// 更新检测线该标定项目的最近合格日期，成功返回1，失败返回0并在msg中给出原因
        /// </summary>
        public int UpdateDemarcateDate(string stationid, string lineid, string bdxm, DateTime date, ref string msg)
        {
            return updateItemDate(stationid, lineid, "BD", bdxm, date, ref msg);
        }

        internal static object toDbTime(string time)
        {
            DateTime value;
            // TryParse uses the current culture. Null, empty or unparseable text is stored as NULL
            // rather than failing the insert.
            if (DateTime.TryParse(time, out value)) return value;
            return DBNull.Value;
        }

        internal static bool saveProcessData(string table, string idColumn, int id, DataTable dt)
        {
            // A null table fails, while an empty table still inserts one row of empty strings.
            if (dt == null) return false;
            // Ten series cover the three leading columns and the seven data columns. Extra table
            // columns are ignored, and missing ones leave their series empty.
            StringBuilder[] series = new StringBuilder[10];
            for (int k = 0; k < series.Length; k++) series[k] = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                for (int k = 0; k < series.Length && k < dt.Columns.Count; k++)
                    series[k].Append(dr[k].ToString().Replace(",", "")).Append(",");
            }
            string sql = "insert into " + table + " (" + idColumn + ",Time,TimeCount,Status,Data1,Data2,Data3,Data4,Data5,Data6,Data7)"
                + " values (@ID,@Time,@TimeCount,@Status,@Data1,@Data2,@Data3,@Data4,@Data5,@Data6,@Data7)";
            string[] names = { "@Time", "@TimeCount", "@Status", "@Data1", "@Data2", "@Data3", "@Data4", "@Data5", "@Data6", "@Data7" };
            MySqlParameter[] parameters = new MySqlParameter[11];
            parameters[0] = new MySqlParameter("@ID", id);
            for (int k = 0; k < names.Length; k++)
                parameters[k + 1] = new MySqlParameter(names[k], series[k].ToString());
            return DBHelperSQL.ExecuteNonQuery(sql, parameters);
        }

        internal static int updateItemDate(string stationid, string lineid, string zjbd, string xmdm, DateTime date, ref string msg)
        {
            try
            {
                string sql = "insert into LINEZJBDDATE (JCZBH,JCGWH,ZJBD,XMDM,ZHRQ) values (@JCZBH,@JCGWH,@ZJBD,@XMDM,@ZHRQ)"
                    + " on duplicate key update ZHRQ=@ZHRQ";
                // The affected-rows result is ignored, so writing the same date again still
                // reports success.
                DBHelperSQL.ExecuteNonQuery(sql, new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid),
                    new MySqlParameter("@ZJBD", zjbd), new MySqlParameter("@XMDM", xmdm), new MySqlParameter("@ZHRQ", date));
                msg = (zjbd == "ZJ" ? "自检" : "标定") + "日期已更新";
                return 1;
            }
            catch (Exception er)
            {
                msg = "更新" + (zjbd == "ZJ" ? "自检" : "标定") + "日期失败:" + er.Message;
                ini.INIIO.saveLogInf(msg);
                return 0;
            }
        }
    }
}
