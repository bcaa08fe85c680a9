/*
 * Works out, for each self-check and calibration item of this line, when it was last done, whether
 * it passed and whether it still counts today. Parallel static arrays hold each item's display
 * name, record code and pass-date code. check_linezjlist and check_linebdlist walk these arrays by
 * index and hand each triple to itemState. itemState queries the result table and, when a date
 * code exists, LINEZJBDDATE, then keeps the later of the two. An item is valid only if that latest
 * event passed and falls on today's date, and any database error turns the whole list into null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using SYS_DAL;

namespace exhaustDetect
{
    public partial class mainPanel
    {
        /// <summary>
        /// 检测线一个自检或标定项目的状态
        /// </summary>
        public class Str_zjbd
        {
            public string lxmc = "";//项目名称
            public string prejcsj = "";//上次检查（标定）时间
            /// <summary>
            /// This is filled from the computed pass flag, not the raw column, so once any record
            /// exists it is always 合格 or 不合格.
            /// </summary>
            public string prejcjg = "";//上次结果：合格/不合格，未做过为空
            public string sx = "";//时限
            /// <summary>
            /// Holds hours and minutes until midnight, or "0" when the item is not valid.
            /// </summary>
            public string lefttime = "";//剩余时间
            public string info = "";//状态信息
            /// <summary>
            /// True only when the latest event passed and is dated today.
            /// </summary>
            public bool result = false;//是否在有效期内
        }

        /// <summary>
        /// 检测线状态代码（南华联网V301 UploadLineStatus：1启动 2停止 3维护 4故障 5离线 6下线），自诊按维护上报
        /// </summary>
        public enum LineStatusType
        {
            自诊 = 3
        }

        /// <summary>
        /// 自检项目的记录代码（SELFCHECKDATA2019.ZJLX，以"_"结尾的代码指该前缀的全部记录），序号即 SYS_MODEL.enum_zjlx 的值；
        /// 0～13 在自检窗体的第一个表格，14 起在第二个表格
        /// </summary>
        public static string[] zjlx = { "1", "2", "2cy", "3", "3cy", "4", "4_xl", "11_l", "6", "7_xl", "13_l", "9", "8", "10", "11_h", "12_", "13_h", "14_", "11_cr", "13_cr" };

        /// <summary>
        /// 自检项目名称，与 zjlx 一一对应
        /// </summary>
        public static string[] zjlxmc = { "预热", "汽油加载滑行", "柴油加载滑行", "汽油寄生功率", "柴油寄生功率", "废气仪常规检查", "废气仪泄漏检查",
            "废气仪低量程检查", "烟度计检查", "NOx分析仪泄漏检查", "NOx分析仪低量程检查", "气象站检查", "流量计检查", "转速计检查",
            "废气仪单点检查", "废气仪五点检查", "NOx分析仪单点检查", "NOx分析仪五点检查", "废气仪NOx转化效率检查", "NOx分析仪NO2转化效率检查" };

        /// <summary>
        /// 自检项目合格日期代码（UpdateSelfCheckDate 的项目代码，LINEZJBDDATE.XMDM），与 zjlx 一一对应，空为不更新日期的项目
        /// </summary>
        private static readonly string[] zjrqdm = { "1", "2", "2cy", "3", "3cy", "4", "", "5", "6", "", "7", "9", "8", "10", "11", "12", "13", "14", "", "" };

        /// <summary>
        /// 标定项目名称、记录代码（DEMARCATEDATA2019.BDLX）及合格日期代码（UpdateDemarcateDate 的项目代码）；
        /// 0～7 为测功机（标定窗体第一个表格），8 起为其它设备
        /// </summary>
        internal static readonly string[] bdlxmc = { "扭力标定", "速度标定", "惯量标定", "寄生功率标定", "加载滑行标定", "变载荷滑行标定", "响应时间标定", "吸收功率测试",
            "废气仪标定", "烟度计标定", "流量计标定", "气象站标定", "氮氧分析仪标定" };
        /// <summary>
        /// bdlx and bdrqdm must keep bdlxmc's length and order, because check_linebdlist reads all
        /// three with one index. A shorter array throws, and the whole list then becomes null.
        /// </summary>
        internal static readonly string[] bdlx = { "23", "22", "28", "21", "20", "29", "30", "32", "24", "25", "31", "27", "33" };
        /// <summary>
        /// Every calibration item has a non-empty date code, so calibration items always also
        /// consult LINEZJBDDATE.
        /// </summary>
        private static readonly string[] bdrqdm = { "1", "2", "3", "4", "5", "6", "7", "13", "8", "9", "10", "11", "12" };

        /// <summary>
        /// 检测线各自检项目的上次检查时间、结果及有效期（自检当日有效），查询出错时返回null
        /// </summary>
        public static List<Str_zjbd> check_linezjlist()
        {
            try
            {
                List<Str_zjbd> list = new List<Str_zjbd>();
                // zjlxmc and zjrqdm are read with the same i, so result index i always describes
                // the same item in all three arrays.
                for (int i = 0; i < zjlx.Length; i++)
                    list.Add(itemState(zjlxmc[i], "SELFCHECKDATA2019", "ZJLX", "ZJSJ", "ZJJG", zjlx[i], "ZJ", zjrqdm[i], "检查"));
                // A complete list is returned only if every item's queries succeed.
                return list;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询检测线自检状态出错:" + er.Message);
                // Callers get null, never a partial list, and must check for it.
                return null;
            }
        }

        /// <summary>
        /// 检测线各标定项目的上次标定时间、结果及有效期（日常标定，当日有效），查询出错时返回null
        /// </summary>
        public static List<Str_zjbd> check_linebdlist()
        {
            try
            {
                List<Str_zjbd> list = new List<Str_zjbd>();
                for (int i = 0; i < bdlx.Length; i++)
                    list.Add(itemState(bdlxmc[i], "DEMARCATEDATA2019", "BDLX", "BDSJ", "BDJG", bdlx[i], "BD", bdrqdm[i], "标定"));
                return list;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("查询检测线标定状态出错:" + er.Message);
                return null;
            }
        }

        /// <summary>
        /// 一个项目的状态：取该项目最近一条记录与最近合格日期中较晚者；当日合格为有效，剩余时间到当日结束
        /// </summary>
        private static Str_zjbd itemState(string mc, string table, string typeColumn, string timeColumn, string resultColumn,
            string code, string zjbd, string rqdm, string action)
        {
            Str_zjbd item = new Str_zjbd();
            item.lxmc = mc;
            // The validity period is fixed at one day for every item.
            item.sx = "1天";

            // have means any record or pass date was found; last is the time of the later of the
            // two; pass is the result of that later one.
            bool have = false, pass = false;
            DateTime last = DateTime.MinValue;

            string condition = typeColumn + "=@LX";
            string value = code;
            // A code ending in "_" selects a whole prefix. For example, "12_" becomes LIKE
            // "12\_%", where the backslash stops "_" acting as a one-character wildcard, so "12_a"
            // matches but "12a" does not.
            if (code.EndsWith("_"))
            {
                condition = typeColumn + " like @LX";
                value = code.Replace("_", "\\_") + "%";
            }
            // Only table and column names, which come from the fixed arguments, are joined into
            // the text; values go through parameters. Rows with a NULL time are skipped, and ID
            // breaks ties between equal times.
            DataTable dt = DBHelperSQL.GetDataTable("select " + timeColumn + "," + resultColumn + " from " + table
                + " where JCZBH=@JCZBH and JCGWH=@JCGWH and " + condition + " and " + timeColumn + " is not null"
                + " order by " + timeColumn + " desc, ID desc limit 1",
                new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid), new MySqlParameter("@LX", value));
            if (dt.Rows.Count > 0)
            {
                have = true;
                last = Convert.ToDateTime(dt.Rows[0][timeColumn]);
                string jg = dt.Rows[0][resultColumn].ToString();
                // A result counts as a pass only when stored as "1" or "合格". Anything else,
                // including NULL (which reads as empty text), counts as a fail.
                pass = jg == "1" || jg == "合格";
            }
            // Items with an empty date code skip this lookup and rely on the result table alone.
            if (rqdm != "")
            {
                DataTable dtrq = DBHelperSQL.GetDataTable("select ZHRQ from LINEZJBDDATE where JCZBH=@JCZBH and JCGWH=@JCGWH and ZJBD=@ZJBD and XMDM=@XMDM and ZHRQ is not null",
                    new MySqlParameter("@JCZBH", stationid), new MySqlParameter("@JCGWH", lineid),
                    new MySqlParameter("@ZJBD", zjbd), new MySqlParameter("@XMDM", rqdm));
                if (dtrq.Rows.Count > 0)
                {
                    DateTime passdate = Convert.ToDateTime(dtrq.Rows[0]["ZHRQ"]);
                    // A pass date wins only when no record exists or when it is strictly later.
                    // For example, a failed record from yesterday 15:00 and a pass date of today
                    // gives a pass dated today.
                    if (!have || passdate > last)
                    {
                        have = true;
                        last = passdate;
                        pass = true;
                    }
                }
            }

            // With nothing found, lefttime is "0", prejcsj and prejcjg stay empty, and the message
            // reads name + 未 + the action word.
            if (!have)
            {
                item.lefttime = "0";
                item.info = mc + "未" + action;
                item.result = false;
                return item;
            }
            item.prejcsj = last.ToString("yyyy-MM-dd HH:mm:ss");
            item.prejcjg = pass ? "合格" : "不合格";
            // The comparison uses the local calendar day, so a pass at 23:59 expires one minute
            // later.
            item.result = pass && last.Date == DateTime.Today;
            if (item.result)
            {
                // Time left runs to the next midnight. For example, at 14:20 it is 9h40m, shown as
                // "9小时40分"; the int cast truncates TotalHours.
                TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
                item.lefttime = (int)left.TotalHours + "小时" + left.Minutes + "分";
                item.info = mc + "有效";
            }
            else
            {
                item.lefttime = "0";
                // A passing event from an earlier day is reported as expired, and a failing one as
                // unqualified; both messages ask for the action to be redone.
                item.info = pass ? mc + "已过期，请重新" + action : mc + "不合格，请重新" + action;
            }
            return item;
        }
    }
}
