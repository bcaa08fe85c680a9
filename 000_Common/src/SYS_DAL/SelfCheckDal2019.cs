using System;
using System.Data;
using System.Text;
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
                StringBuilder names = new StringBuilder("JCZBH,JCGWH,SBBH,ZJLX,KSSJ,JSSJ,ZJSJ,CZY,ZJJG,SFLW");
                StringBuilder values = new StringBuilder("@JCZBH,@JCGWH,@SBBH,@ZJLX,@KSSJ,@JSSJ,@ZJSJ,@CZY,@ZJJG,@SFLW");
                MySqlParameter[] parameters = new MySqlParameter[70];
                parameters[0] = new MySqlParameter("@JCZBH", model.JCZBH);
                parameters[1] = new MySqlParameter("@JCGWH", model.JCGWH);
                parameters[2] = new MySqlParameter("@SBBH", model.SBBH);
                parameters[3] = new MySqlParameter("@ZJLX", model.ZJLX);
                parameters[4] = new MySqlParameter("@KSSJ", DemarcateDal2019.toDbTime(model.KSSJ));
                parameters[5] = new MySqlParameter("@JSSJ", DemarcateDal2019.toDbTime(model.JSSJ));
                parameters[6] = new MySqlParameter("@ZJSJ", model.CheckTimeEnd);
                parameters[7] = new MySqlParameter("@CZY", model.CZY);
                parameters[8] = new MySqlParameter("@ZJJG", model.ZJJG);
                parameters[9] = new MySqlParameter("@SFLW", isNetUsed ? "Y" : "N");
                for (int i = 1; i <= 60; i++)
                {
                    names.Append(",DATA" + i);
                    values.Append(",@DATA" + i);
                    parameters[9 + i] = new MySqlParameter("@DATA" + i, model.GetData(i));
                }
                string sql = "insert into SELFCHECKDATA2019 (" + names + ") values (" + values + ")";
                return (int)DBHelperSQL.ExecuteInsert(sql, parameters);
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
                DataTable dt = DBHelperSQL.GetDataTable("select count(*) from SELFCHECKDATA2019 where ZJLX=@ZJLX and ZJSJ>=@TODAY and ZJSJ<@TOMORROW",
                    new MySqlParameter("@ZJLX", zjlx), new MySqlParameter("@TODAY", DateTime.Today), new MySqlParameter("@TOMORROW", DateTime.Today.AddDays(1)));
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询当天自检次数[" + zjlx + "]出错:" + er.Message);
                return 0;
            }
        }
    }
}
