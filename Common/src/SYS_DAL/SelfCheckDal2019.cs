/*
 * Writes self-check results to the database. A caller first saves the summary record, then uses
 * the returned ID to attach its sampled process rows, and finally updates the line's last-passed
 * date for that item. The saves and the count query log any exception through INIIO and return 0
 * or false instead of throwing, so callers must treat 0 as failure.
 */
using System;
using System.Data;
using MySqlConnector;
using SYS_MODEL;

namespace SYS_DAL
{
    /// <summary>
    /// 自检数据保存（表SELFCHECKDATA2019、SELFCHECKPROCESSDATA2019、LINEZJBDDATE）
    /// </summary>
    public class SelfCheckDal2019
    {
        /// <summary>
        /// 保存一条自检记录，返回新记录ID，失败返回0
        /// </summary>
        public int SaveSelfCheckData(SelfCheckDataModel2019 model, bool isNetUsed)
        {
            try
            {
                // Start and end times go through DemarcateDal2019.toDbTime, the check time ZJSJ
                // comes from the model's CheckTimeEnd, and SFLW stores the network flag as Y or N.
                return ModelRow.InsertRecord("SELFCHECKDATA2019", model, 55, "JCZBH", model.JCZBH, "JCGWH", model.JCGWH, "SBBH", model.SBBH,
                    "ZJLX", model.ZJLX, "KSSJ", DemarcateDal2019.toDbTime(model.KSSJ), "JSSJ", DemarcateDal2019.toDbTime(model.JSSJ),
                    "ZJSJ", model.CheckTimeEnd, "CZY", model.CZY, "ZJJG", model.ZJJG, "SFLW", isNetUsed ? "Y" : "N");
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存自检数据[" + model.ZJLX + "]出错:" + er.Message);
                return 0;
            }
        }

        /// <summary>
        /// 保存自检过程数据：前三列为Time、TimeCount、Status，其后各列依次存为Data1～Data7
        /// </summary>
        public bool SaveSelfCheckProcessData(int id, DataTable dt)
        {
            try
            {
                // The ZJID column links each process row to the ID that SaveSelfCheckData
                // returned.
                return DemarcateDal2019.saveProcessData("SELFCHECKPROCESSDATA2019", "ZJID", id, dt);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存自检过程数据[" + id + "]出错:" + er.Message);
                return false;
            }
        }

        /// <summary>
        /// 更新检测线该自检项目的最近合格日期，成功返回1，失败返回0并在msg中给出原因
        /// </summary>
        public int UpdateSelfCheckDate(string stationid, string lineid, string zjlx, DateTime date, ref string msg)
        {
            return DemarcateDal2019.updateItemDate(stationid, lineid, "ZJ", zjlx, date, ref msg);
        }

        /// <summary>
        /// 当天该自检项目已保存的记录数
        /// </summary>
        public int GetZJTodayNumber(string zjlx)
        {
            try
            {
                // The half-open range from midnight today to midnight tomorrow counts every record
                // timed today without reaching into the next day.
                DataTable dt = DBHelperSQL.GetDataTable("select count(*) from SELFCHECKDATA2019 where ZJLX=@ZJLX and ZJSJ>=@TODAY and ZJSJ<@TOMORROW",
                    new MySqlParameter("@ZJLX", zjlx), new MySqlParameter("@TODAY", DateTime.Today), new MySqlParameter("@TOMORROW", DateTime.Today.AddDays(1)));
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询当天自检次数[" + zjlx + "]出错:" + er.Message);
                // An error also yields 0, so it reads the same as no checks today.
                return 0;
            }
        }
    }
}
