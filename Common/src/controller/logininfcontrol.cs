/*
 * Reads base data for the login screen from MySQL through DBHelperSQL, always with bound
 * parameters, turning any null argument into an empty string. Only getTHP catches errors and
 * reports through its bool. The other methods let database errors reach the caller and signal not
 * found with an empty table, an all-default model or an empty string.
 */
using System;
using System.Data;
using System.Text;
using carinfor;
using MySqlConnector;
using SYS_DAL;

namespace controller
{
    /// <summary>
    /// 登录及基础信息查询：环境参数、人员、检测线补偿系数、下拉框选项
    /// </summary>
    public class logininfcontrol
    {
        /// <summary>
        /// 读取本检测线（配置文件[检测站信息]检测站编号、检测线编号）最近一次保存的环境参数（ENVDATA表），有记录时返回true
        /// </summary>
        public bool getTHP(ref DateTime time, ref double wd, ref double sd, ref double dqy)
        {
            try
            {
                StringBuilder station = new StringBuilder(256);
                StringBuilder line = new StringBuilder(256);
                // Both ids come from the shared config file; if they are missing they are empty
                // strings, and the query simply finds no row.
                ini.INIIO.GetPrivateProfileString("检测站信息", "检测站编号", "", station, 256, DBHelperSQL.configPath);
                ini.INIIO.GetPrivateProfileString("检测站信息", "检测线编号", "", line, 256, DBHelperSQL.configPath);
                // The newest measurement comes first, with ID breaking ties between rows of the
                // same time, so exactly one latest row is taken.
                DataTable dt = DBHelperSQL.GetDataTable("select CLSJ, WD, SD, DQY from ENVDATA where JCZBH=@station and JCGWH=@line order by CLSJ desc, ID desc limit 1",
                    new MySqlParameter("@station", station.ToString()), new MySqlParameter("@line", line.ToString()));
                // A row without a time counts as no record, and all four outputs are left as they
                // were.
                if (dt.Rows.Count == 0 || dt.Rows[0]["CLSJ"] == DBNull.Value) return false;
                // time is set before the readings are converted, so a conversion error after this
                // point returns false with time already changed.
                time = Convert.ToDateTime(dt.Rows[0]["CLSJ"]);
                // A missing reading becomes 0 instead of failing the read.
                wd = dt.Rows[0]["WD"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["WD"]);
                sd = dt.Rows[0]["SD"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["SD"]);
                dqy = dt.Rows[0]["DQY"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["DQY"]);
                return true;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("读取环境参数出错:" + er.Message);
                return false;
            }
        }

        /// <summary>
        /// 查询职位为post（POSTINF.POSTID）的人员（STAFF表），列STAFFID、NAME、POSTID
        /// </summary>
        public DataTable getStaffByPost(string post)
        {
            return DBHelperSQL.GetDataTable("select STAFFID, NAME, POSTID from STAFF where POSTID=@post order by STAFFID",
                new MySqlParameter("@post", post ?? ""));
        }

        /// <summary>
        /// 读取检测线lineid的补偿系数（LINECOMPENSATION表）；没有记录时不使用补偿，系数全为1
        /// </summary>
        public compensationModel getLineCompensationData(string lineid)
        {
            compensationModel model = new compensationModel();
            DataTable dt = DBHelperSQL.GetDataTable("select * from LINECOMPENSATION where JCGWH=@line",
                new MySqlParameter("@line", lineid ?? ""));
            // No row returns the defaults: ISUSE false and every factor 1.
            if (dt.Rows.Count == 0) return model;
            DataRow dr = dt.Rows[0];
            // Only the exact text Y turns compensation on; anything else, including a lower-case
            // y, leaves it off.
            model.ISUSE = dr["ISUSE"].ToString() == "Y";
            model.ASM_CO = Convert.ToDouble(dr["ASM_CO"]);
            model.ASM_HC = Convert.ToDouble(dr["ASM_HC"]);
            model.ASM_NO = Convert.ToDouble(dr["ASM_NO"]);
            model.VMAS_CO = Convert.ToDouble(dr["VMAS_CO"]);
            model.VMAS_HC = Convert.ToDouble(dr["VMAS_HC"]);
            model.VMAS_NO = Convert.ToDouble(dr["VMAS_NO"]);
            model.SDS_CO = Convert.ToDouble(dr["SDS_CO"]);
            model.SDS_HC = Convert.ToDouble(dr["SDS_HC"]);
            model.ZYJS_K = Convert.ToDouble(dr["ZYJS_K"]);
            model.JZJS_K = Convert.ToDouble(dr["JZJS_K"]);
            model.JZJS_GL = Convert.ToDouble(dr["JZJS_GL"]);
            return model;
        }

        /// <summary>
        /// 下拉框选项（COMBOBOXITEMS表）：类别lb中代码为id的选项名称，没有时返回空串
        /// </summary>
        public string getComBoBoxItemsNAME(string lb, string id)
        {
            DataTable dt = DBHelperSQL.GetDataTable("select NAME from COMBOBOXITEMS where LB=@lb and ID=@id",
                new MySqlParameter("@lb", lb ?? ""), new MySqlParameter("@id", id ?? ""));
            // If several rows share the code, the name from the first returned row is used.
            return dt.Rows.Count > 0 ? dt.Rows[0]["NAME"].ToString() : "";
        }

        /// <summary>
        /// 下拉框选项（COMBOBOXITEMS表）：类别lb中名称为name的选项代码，没有时返回空串
        /// </summary>
        public string getComBoBoxItemsID(string lb, string name)
        {
            DataTable dt = DBHelperSQL.GetDataTable("select ID from COMBOBOXITEMS where LB=@lb and NAME=@name",
                new MySqlParameter("@lb", lb ?? ""), new MySqlParameter("@name", name ?? ""));
            return dt.Rows.Count > 0 ? dt.Rows[0]["ID"].ToString() : "";
        }
    }
}
