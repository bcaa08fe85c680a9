/*
 * Loads and saves the database-backed state held in static mainPanel fields: the 2018 limit table,
 * the latest environment reading and the dynamometer run time. Every query is keyed by stationid
 * and lineid, so loadSettings must run first. Each method catches its own exceptions and writes
 * them to the log, so a database error never reaches the caller.
 */
using System;
using System.Data;
using MySqlConnector;
using SYS_DAL;

namespace exhaustDetect
{
    public partial class mainPanel
    {
        /// <summary>
        /// 环境参数、人员、补偿系数、下拉框选项查询
        /// </summary>
        public static controller.logininfcontrol logininfcontrol = new controller.logininfcontrol();
        /// <summary>
        /// 检测线锁止状态
        /// </summary>
        public static controller.stationcontrol stationcontrol = new controller.stationcontrol();
        public static conforsql conforsql = new conforsql();
        public static outlookDal outlookdal = new outlookDal();
        /// <summary>
        /// 鄂州联网待检车辆信息
        /// </summary>
        public static carinfor.netregcarwait netregcarwait = new carinfor.netregcarwait();

        /// <summary>
        /// 从数据库读取限值表及最近一次环境参数，出错时记入日志并保留原值
        /// </summary>
        public static void loadDataFromDB()
        {
            // The limit table load has its own try/catch, so a failure there does not skip the
            // environment query.
            loadLimitTable();
            try
            {
                // Picks the newest reading for this line: CLSJ descending, with ID breaking ties
                // between rows stamped with the same time, and limit 1.
                DataTable dt = DBHelperSQL.GetDataTable("select WD, SD, DQY from ENVDATA where JCZBH=@JCZBH and JCGWH=@JCGWH order by CLSJ desc, ID desc limit 1",
                    new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid));
                // preEnvData is replaced only after the query succeeds; when there is no row it
                // becomes a new model with default values.
                preEnvData = new preEnvDataModel();
                if (dt.Rows.Count > 0)
                {
                    // NULL columns read as 0; for example, a row with WD NULL and SD 55 gives
                    // pre_wd 0 and pre_sd 55.
                    preEnvData.pre_wd = dt.Rows[0]["WD"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["WD"]);
                    preEnvData.pre_sd = dt.Rows[0]["SD"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["SD"]);
                    preEnvData.pre_dqy = dt.Rows[0]["DQY"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["DQY"]);
                }
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取环境参数出错:" + er.Message);
            }
        }

        /// <summary>
        /// 从数据库读取GB18285-2018/GB3847-2018限值表（LIMIT_2018），出错时记入日志并保留原表
        /// </summary>
        public static void loadLimitTable()
        {
            try
            {
                // The field is assigned only if Get_Limit_2018 returns without throwing, so on
                // error dt_limit_2018 keeps its previous table (an empty DataTable on first
                // start).
                dt_limit_2018 = new GBDal().Get_Limit_2018();
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取限值表出错:" + er.Message);
            }
        }

        /// <summary>
        /// 保存气象站读数（温度、湿度、大气压）为当前环境参数
        /// </summary>
        public static void saveEnv(double wd, double sd, double dqy)
        {
            // The in-memory values are set before the insert, so they stay current even when the
            // database write fails.
            preEnvData = new preEnvDataModel();
            preEnvData.pre_wd = wd;
            preEnvData.pre_sd = sd;
            preEnvData.pre_dqy = dqy;
            try
            {
                // Each call appends a new ENVDATA row stamped with local time, and loadDataFromDB
                // later picks the newest one.
                DBHelperSQL.ExecuteNonQuery("insert into ENVDATA (JCZBH, JCGWH, CLSJ, WD, SD, DQY) values (@JCZBH, @JCGWH, @CLSJ, @WD, @SD, @DQY)",
                    new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid), new MySqlParameter("@CLSJ", DateTime.Now),
                    new MySqlParameter("@WD", wd), new MySqlParameter("@SD", sd), new MySqlParameter("@DQY", dqy));
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存环境参数出错:" + er.Message);
            }
        }

        /// <summary>
        /// 记录测功机最近一次运行时间
        /// </summary>
        public static void recordDynameterRun()
        {
            try
            {
                // REPLACE INTO deletes any row with the same primary or unique key before
                // inserting, so with such a key on JCZBH/JCGWH only the latest time per line
                // remains.
                DBHelperSQL.ExecuteNonQuery("replace into LINEDYNRUN (JCZBH, JCGWH, YXSJ) values (@JCZBH, @JCGWH, @YXSJ)",
                    new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid), new MySqlParameter("@YXSJ", DateTime.Now));
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("记录测功机运行时间出错:" + er.Message);
            }
        }
    }
}
