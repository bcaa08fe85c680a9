/*
 * Saves one loaded coast-down self-check (the messages call it 加载滑行(汽油)) to the local store, then
 * forwards it to a remote service chosen by mainPanel.NetMode. SaveJzhxData reads shared form
 * state: station_id, line_id and cgj_id, the summary object jzhx_data, and the per-second table
 * dataseconds_jzhx. The order matters. The summary record is saved first, and the value it returns
 * keys the saved process rows. Only after that do the run counter, the self-check date and the
 * network uploads run. The return value and Msg reflect only the local save; upload failures are
 * logged or shown in a message box.
 */
using System;
using System.Collections;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using carinfor;
using ini;
using Newtonsoft.Json.Linq;
using SYS_DAL;
using SYS_MODEL;
using NeusoftUtil;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
         /// <summary>
         /// Returns true once SaveSelfCheckData reports a positive value, and false when it reports
         /// zero or less. Msg receives a matching text either way. Everything after the local save
         /// is best effort. Inner try blocks log or swallow their own errors. Errors from blocks
         /// without a try fall to the outer catch, which still reports success because the record
         /// already exists.
         /// </summary>
         private bool SaveJzhxData(ref string Msg)
        {
            // Tracks whether the local insert succeeded, so the outer catch can tell a failed save
            // from a later failure in the upload code.
            bool saved = false;
            try
            {
                // The literal "2" is the self-check type code stored with the record.
                // UpdateSelfCheckDate below passes the same "2", so the two must stay in step or
                // the date update will target a different check type. The operator name comes from
                // the session user on mainPanel.
                SYS_MODEL.SelfCheckDataModel2019 jzhxdata = new SelfCheckDataModel2019(
                    station_id,
                    line_id,
                    cgj_id,
                    "2",
                    mainPanel.nowUser.userName,
                    jzhx_data
                    );
                // A positive m counts as a successful save. The same m is then handed to
                // SaveSelfCheckProcessData, so the per-second rows are linked to this record
                // through it. mainPanel.isNetUsed is passed along, so the data layer also sees
                // whether network mode is on.
                int m = save_selfcheck_data.SaveSelfCheckData(
                    jzhxdata,
                    mainPanel.isNetUsed);
                // When m is zero or negative, nothing else runs: no process rows, no run counter,
                // no uploads. The method returns false at the else branch.
                if (m > 0)
                {
                    // Set before any step that can throw, so an exception later in this branch
                    // still returns true through the outer catch.
                    saved = true;
                    #region 保存过程数据
                    // This try covers both saving the process rows and the per-row uploads below.
                    // Its empty catch stops a problem there from skipping the run counter, the
                    // date update and the network blocks that follow.
                    try
                    {
                        // A null table or one with no rows skips the process save and every
                        // process upload inside this block. The summary record stays saved.
                        if (dataseconds_jzhx != null
                            && dataseconds_jzhx.Rows.Count > 0)
                        {
                            // Moves the eight named columns into fixed positions 0 through 7
                            // before saving; any other columns end up after them. If a named
                            // column is absent, Columns[...] yields null and SetOrdinal throws.
                            // The inner catch then skips the process save for that call.
                            dataseconds_jzhx.Columns["Time"].SetOrdinal(0);
                            dataseconds_jzhx.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_jzhx.Columns["Status"].SetOrdinal(2);
                            dataseconds_jzhx.Columns["Force"].SetOrdinal(3);
                            dataseconds_jzhx.Columns["Velocity"].SetOrdinal(4);
                            dataseconds_jzhx.Columns["Power"].SetOrdinal(5);
                            dataseconds_jzhx.Columns["IHP"].SetOrdinal(6);
                            dataseconds_jzhx.Columns["PLHP"].SetOrdinal(7);
                            // Saved only after the columns are reordered, so the stored layout
                            // always starts Time, TimeCount, Status, Force, Velocity, Power, IHP,
                            // PLHP.
                            save_selfcheck_data.SaveSelfCheckProcessData(m, dataseconds_jzhx);
                            //上传过程数据
                            if (mainPanel.isNetUsed)
                            {
                                // Per-second data is uploaded here only for this network mode and
                                // only for the three zkytwebinf.add values handled below. Other
                                // modes that send process data do so in their own blocks further
                                // down.
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        #region 昆明2022
                                        // The loop index starts at 1, so row 0 of the table is
                                        // never uploaded. For example, with 31 rows, rows 1 to 30
                                        // are sent with sequence numbers "1" to "30".
                                        for (int i = 1; i < dataseconds_jzhx.Rows.Count; i++)//从1开始
                                        {
                                            // Each row has its own try, so a row whose Velocity or
                                            // Power will not parse as a double is skipped and the
                                            // loop goes on to the next row.
                                            try
                                            {
                                                DataRow row = dataseconds_jzhx.Rows[i];

                                                // The date argument is taken from the current clock
                                                // when the upload runs, not from the check's start
                                                // time. Velocity and Power go through ToString and
                                                // double.Parse. The last six numeric arguments are
                                                // always zero.
                                                mainPanel.zkytKm2022.sbjcgcsj
                                                    (
                                                     mainPanel.zkytwebinf.regcode,
                                                     System.DateTime.Now.ToString("yyyyMMdd"),
                                                     "1",
                                                     i.ToString(),
                                                     double.Parse(row["Velocity"].ToString()),
                                                     double.Parse(row["Power"].ToString()),
                                                     0,
                                                     0,
                                                     0,
                                                     0,
                                                     0,
                                                     0
                                                     );
                                            }
                                            catch
                                            { }
                                        }
                                        #endregion
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        #region 曲靖2022
                                        // Same per-row upload as the 昆明2022 branch, starting at
                                        // row 1, but sent through the zkytQj2022 client.
                                        for (int i = 1; i < dataseconds_jzhx.Rows.Count; i++)//从1开始
                                        {
                                            try
                                            {
                                                DataRow row = dataseconds_jzhx.Rows[i];

                                                mainPanel.zkytQj2022.sbjcgcsj
                                                    (
                                                     mainPanel.zkytwebinf.regcode,
                                                     System.DateTime.Now.ToString("yyyyMMdd"),
                                                     "1",
                                                     i.ToString(),
                                                     double.Parse(row["Velocity"].ToString()),
                                                     double.Parse(row["Power"].ToString()),
                                                     0,
                                                     0,
                                                     0,
                                                     0,
                                                     0,
                                                     0
                                                     );
                                            }
                                            catch
                                            { }
                                        }
                                        #endregion
                                    }
                                    else if (mainPanel.zkytwebinf.add == "武汉")
                                    {
                                        // resut and errinfo are filled by reference by the client,
                                        // and both are written to the log right after the call.
                                        string resut = "", errinfo = "";
                                        // Unlike the two branches above, this client receives the
                                        // whole table in one call, row 0 included.
                                        mainPanel.zkytWh.uploadSelfProcess_CGJ(
                                            dataseconds_jzhx,
                                            ref resut,
                                            ref errinfo);
                                        // The outcome is only logged. A failed process upload does
                                        // not change the return value or stop the summary upload
                                        // below.
                                        INIIO.saveLogInf("上传测功机自检JZHX_Q过程数据:"
                                            + "result=" + resut + "|"
                                            + "msg=" + errinfo);
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                    #endregion
                    // Runs after the process block whether or not it succeeded, as long as the
                    // summary record was saved.
                    mainPanel.recordDynameterRun();
                    //更新自检结果
                    if (jzhxdata.ZJJG == "1" || jzhxdata.ZJJG == "合格")
                    {
                        // Msg2 is a separate buffer, so a date-update error does not overwrite the
                        // Msg returned to the caller.
                        string Msg2 = "";
                        // Reached only when jzhxdata.ZJJG is "1" or "合格". It stores CheckTimeEnd
                        // as the self-check date for type "2" on this station and line. A positive
                        // result is silent; otherwise Msg2 is shown to the user and the save still
                        // counts as successful.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "2", jzhxdata.CheckTimeEnd, ref Msg2) > 0)
                        {
                        }
                        else MessageBox.Show(Msg2);
                    }

                    // Every network block below compares NetMode with a different literal, so for
                    // a given NetMode value at most one of them does any work. This block has its
                    // own try, and any exception is logged, not passed to the outer catch.
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "中科宇图联网")
                    {
                        try
                        {
                            INIIO.saveLogInf("联网信息：上传测功机加载滑行[汽油]");

                            // Most branches fill checkResult and errinfo by reference through
                            // ReadACKString, which parses the reply string returned by the
                            // regional client.
                            string checkResult ="", errinfo = "";
                            // The branch is chosen by an exact match on zkytwebinf.add. A value
                            // not listed uploads nothing, but the log line after the chain is
                            // still written, with an empty result and message.
                            if(mainPanel.zkytwebinf.add == "成都")
                            {
                                // The arguments are positional and their order is specific to this
                                // client. Jsgl2 is passed before Jsgl1, and Hpower and Lpower are
                                // each sent twice. The pass flag is "0" when ChecckResult is "不合格"
                                // or "0" and "1" for anything else, so an empty ChecckResult is
                                // sent as a pass.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexface.cgjSelfcheck(
                                 mainPanel.zkytwebinf.regcode,
                                 jzhx_data.Hvitualtime,
                                 jzhx_data.Hrealtime,
                                 jzhx_data.Lvitualtime,
                                 jzhx_data.Lrealtime,
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 jzhx_data.ChecckResult=="不合格"||jzhx_data.ChecckResult=="0"?"0":"1",
                                 DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                 DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                 "",
                                 double.Parse(jzhx_data.Jsgl2),
                                 double.Parse(jzhx_data.Jsgl1),
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 double.Parse(jzhx_data.Gxdl)),
                                 ref checkResult,
                                 ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "其他")
                            {
                                // Sends the shorter form: the four coast times, both powers, the
                                // pass flag, start and end times formatted as "yyyy-MM-dd
                                // HH:mm:ss", and an empty final string. DateTime.Parse throws when
                                // CheckTimeStart or CheckTimeEnd cannot be parsed, which ends up
                                // in this block's catch.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceOther.cgjSelfcheck(
                                 mainPanel.zkytwebinf.regcode,
                                 jzhx_data.Hvitualtime,
                                 jzhx_data.Hrealtime,
                                 jzhx_data.Lvitualtime,
                                 jzhx_data.Lrealtime,
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                 DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                 DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                 ""),
                                 ref checkResult,
                                 ref errinfo);
                            }
                            else if(mainPanel.zkytwebinf.add == "辽宁朝阳")
                            {
                                // Same argument list and pass-flag rule as the 其他 branch, sent
                                // through the zkytCy client.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytCy.cgjSelfcheck(
                                 mainPanel.zkytwebinf.regcode,
                                 jzhx_data.Hvitualtime,
                                 jzhx_data.Hrealtime,
                                 jzhx_data.Lvitualtime,
                                 jzhx_data.Lrealtime,
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                 DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                 DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                 ""),
                                 ref checkResult,
                                 ref errinfo);
                            }
                            else if(mainPanel.zkytwebinf.add=="荆州")
                            {
                                // This client takes each of the four times and both powers twice,
                                // in the order shown. The same jzhx_data values fill both copies.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.cgjLSPSelfcheck(
                                mainPanel.zkytwebinf.regcode,
                                jzhx_data.Hvitualtime,
                                jzhx_data.Hrealtime,
                                jzhx_data.Lvitualtime,
                                jzhx_data.Lrealtime,
                                jzhx_data.Hvitualtime,
                                jzhx_data.Hrealtime,
                                jzhx_data.Lvitualtime,
                                jzhx_data.Lrealtime,
                                jzhx_data.Hpower,
                                jzhx_data.Lpower,
                                jzhx_data.Hpower,
                                jzhx_data.Lpower,
                                jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                ""),
                                ref checkResult,
                                ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "云南保山")
                            {
                                // Same argument shape as the 其他 branch, through the
                                // veltaDexfaceYnbs client's cgjzj method.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceYnbs.cgjzj(
                                 mainPanel.zkytwebinf.regcode,
                                 jzhx_data.Hvitualtime,
                                 jzhx_data.Hrealtime,
                                 jzhx_data.Lvitualtime,
                                 jzhx_data.Lrealtime,
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                 DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                 DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                 ""),
                                 ref checkResult, 
                                 ref errinfo);
                            }
                           else if(mainPanel.zkytwebinf.add == "湖南怀化")
                            {
                                // Segment flags use a strict limit: Pc1 or Pc2 below 7 gives "1".
                                // For example, Pc1 = "6.9" sends "1" and Pc1 = "7" sends "0".
                                // Jsgl1 and Jsgl2 are parsed here, so a non-numeric value throws
                                // into this block's catch.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkythh.cgjzj(
                                mainPanel.zkytwebinf.regcode,
                                 jzhx_data.Hvitualtime,
                                 jzhx_data.Hrealtime,
                                 jzhx_data.Lvitualtime,
                                 jzhx_data.Lrealtime,
                                 double.Parse(jzhx_data.Jsgl1),
                                 double.Parse(jzhx_data.Jsgl2),
                                 jzhx_data.Hpower,
                                 jzhx_data.Lpower,
                                 double.Parse(jzhx_data.Gxdl),
                                 double.Parse(jzhx_data.Pc1) < 7 ? "1" : "0",
                                  double.Parse(jzhx_data.Pc2) < 7 ? "1" : "0",
                                 jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                 DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                ""),
                                ref checkResult, ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "昆明2018")
                            {
                                // Same arguments and strict below-7 segment rule as the 湖南怀化
                                // branch, sent through the zkytKm2018 client.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2018.cgjzj(
                                    mainPanel.zkytwebinf.regcode,
                                    jzhx_data.Hvitualtime,
                                    jzhx_data.Hrealtime,
                                    jzhx_data.Lvitualtime,
                                    jzhx_data.Lrealtime,
                                    double.Parse(jzhx_data.Jsgl1),
                                    double.Parse(jzhx_data.Jsgl2),
                                    jzhx_data.Hpower,
                                    jzhx_data.Lpower,
                                    double.Parse(jzhx_data.Gxdl),
                                    double.Parse(jzhx_data.Pc1) < 7 ? "1" : "0",
                                     double.Parse(jzhx_data.Pc2) < 7 ? "1" : "0",
                                    jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                   DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                   ""),
                                   ref checkResult, ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "昆明2022")
                            {
                                // This client uses compact dates: the day as yyyyMMdd and
                                // timestamps as yyyyMMddHHmmss, both taken from CheckTimeStart,
                                // plus CheckTimeEnd. The segment limit here includes 7, so Pc1 =
                                // "7" sends "1" here while it sends "0" in the 2018 branches. The
                                // operator name is the last argument.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.qyccgjzj(
                                    mainPanel.zkytwebinf.regcode,
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMdd"),
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                    double.Parse(jzhx_data.Gxdl),
                                    jzhx_data.Hpower,
                                    double.Parse(jzhx_data.Jsgl1),
                                    jzhx_data.Hrealtime,
                                    jzhx_data.Hvitualtime,
                                    jzhx_data.Lpower,
                                    double.Parse(jzhx_data.Jsgl2),
                                    jzhx_data.Lrealtime,
                                    jzhx_data.Lvitualtime,
                                    double.Parse(jzhx_data.Pc1)<=7 ? "1" : "0",
                                    double.Parse(jzhx_data.Pc2)<=7 ? "1" : "0",
                                    DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                    jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                    mainPanel.nowUser.userName),
                                   ref checkResult,
                                   ref errinfo);
                            }
                            else if(mainPanel.zkytwebinf.add == "曲靖2022")
                            {
                                // Same arguments and inclusive 7 limit as the 昆明2022 branch, sent
                                // through the zkytQj2022 client.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.qyccgjzj(
                                   mainPanel.zkytwebinf.regcode,
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMdd"),
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                    double.Parse(jzhx_data.Gxdl),
                                    jzhx_data.Hpower,
                                    double.Parse(jzhx_data.Jsgl1),
                                    jzhx_data.Hrealtime,
                                    jzhx_data.Hvitualtime,
                                    jzhx_data.Lpower,
                                    double.Parse(jzhx_data.Jsgl2),
                                    jzhx_data.Lrealtime,
                                    jzhx_data.Lvitualtime,
                                    double.Parse(jzhx_data.Pc1) <= 7 ? "1" : "0",
                                    double.Parse(jzhx_data.Pc2) <= 7 ? "1" : "0",
                                    DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                    jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                    mainPanel.nowUser.userName),
                                  ref checkResult,
                                  ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "曲靖2018")
                            {
                                // Same arguments and strict below-7 rule as the 昆明2018 branch,
                                // sent through the zkytQj2018 client.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2018.cgjzj(
                                    mainPanel.zkytwebinf.regcode,
                                    jzhx_data.Hvitualtime,
                                    jzhx_data.Hrealtime,
                                    jzhx_data.Lvitualtime,
                                    jzhx_data.Lrealtime,
                                    double.Parse(jzhx_data.Jsgl1),
                                    double.Parse(jzhx_data.Jsgl2),
                                    jzhx_data.Hpower,
                                    jzhx_data.Lpower,
                                    double.Parse(jzhx_data.Gxdl),
                                    double.Parse(jzhx_data.Pc1) < 7 ? "1" : "0",
                                     double.Parse(jzhx_data.Pc2) < 7 ? "1" : "0",
                                    jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                   DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                   ""),
                                   ref checkResult, ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "昆明")
                            {
                                // Same short argument form as the 其他 branch, sent through the
                                // zkytKm client.
                                mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm.cgjzj(
                                    mainPanel.zkytwebinf.regcode,
                                    jzhx_data.Hvitualtime,
                                    jzhx_data.Hrealtime,
                                    jzhx_data.Lvitualtime,
                                    jzhx_data.Lrealtime,
                                    jzhx_data.Hpower,
                                    jzhx_data.Lpower,
                                    jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1",
                                    DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                    DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                    ""),
                                    ref checkResult,
                                    ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "武汉")
                            {
                                // The 武汉 client receives the jzhx_data object whole and fills
                                // checkResult and errinfo itself. ReadACKString is not used.
                                mainPanel.zkytWh.uploadSelfCheck_JZHX(
                                    jzhx_data,
                                    ref checkResult,
                                    ref errinfo);
                            }
                            else if (mainPanel.zkytwebinf.add == "怀化2022")
                            {
                                // This client receives both the summary and the per-second table
                                // in one call.
                                mainPanel.zkytHh.uploadSelfCheck_JZHX(jzhx_data, dataseconds_jzhx, ref checkResult, ref errinfo);
                            }

                            // Logged after whichever branch ran. Whatever the reply, it does not
                            // change the method's return value.
                            INIIO.saveLogInf("联网信息：上传测功机自检:"
                               + "result=" + checkResult + "|"
                               + "msg=" + errinfo);
                        }
                        catch (System.Exception ex)
                        {
                            // Exceptions from parsing or from any client call in this chain are
                            // logged with their message only.
                            INIIO.saveLogInf("联网信息：上传测功机自检数据异常:" + ex.Message);
                        }
                    }

                    //东软联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "东软联网")
                    {
                        // This mode has no try of its own, so an exception here reaches the outer
                        // catch. The method still returns true, because saved is already set.
                        if(mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                        {
                            // Both Coastdown branches use the mapping below: real times go to the
                            // ACDT fields, virtual times to the CCDT fields, and the H values to
                            // the 40 suffix and the L values to the 24 suffix.
                            NeusoftUtil.Coastdown cutdwon = new NeusoftUtil.Coastdown();
                            cutdwon.OutlookID = mainPanel.equipmodel.CGJBH;
                            cutdwon.StartTime = jzhx_data.CheckTimeStart;
                            // Times are rounded to two decimals, so 9.876 becomes "9.88".
                            cutdwon.ACDT40 = jzhx_data.Hrealtime.ToString("0.00");
                            cutdwon.ACDT24 = jzhx_data.Lrealtime.ToString("0.00");
                            cutdwon.CCDT40 = jzhx_data.Hvitualtime.ToString("0.00");
                            cutdwon.CCDT24 = jzhx_data.Lvitualtime.ToString("0.00");
                            cutdwon.PLHP40 = jzhx_data.Jsgl1;
                            cutdwon.PLHP24 = jzhx_data.Jsgl2;
                            // Power is rounded to a whole number, so 5.6 becomes "6".
                            cutdwon.IHP40 = jzhx_data.Hpower.ToString("0");
                            cutdwon.IHP24 = jzhx_data.Lpower.ToString("0");
                            cutdwon.DIW = jzhx_data.Gxdl;
                            // A segment fails only when its Pc value exceeds 7, so "7" and "6.5"
                            // both give "1". A non-numeric Pc makes double.Parse throw.
                            cutdwon.Result40 = double.Parse(jzhx_data.Pc1) > 7 ? "0" : "1";
                            cutdwon.Result24 = double.Parse(jzhx_data.Pc2) > 7 ? "0" : "1";
                            // Only this branch sets Result, and it copies Zjjg unchanged, where
                            // the other modes translate the pass flag.
                            cutdwon.Result = jzhx_data.Zjjg;

                            string result = "", msg = "";
                            DataTable output = null;
                            // No per-second table is passed here. The reply lands in result, msg
                            // and output, none of which are read afterward.
                            mainPanel.sysocket.UploadCoastdownRequest(cutdwon, null, ref result, ref msg, ref output);
                        }
                        else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                        {
                            string result = "", msg = "";
                            // The V5.0 client receives the summary and the per-second table as
                            // they are.
                            mainPanel.neusoftv50.UploadCoastdownRequest(jzhx_data, dataseconds_jzhx, ref result, ref msg);
                        }
                        else
                        {
                            // The default branch builds the same Coastdown fields as 辽宁鞍山 but
                            // leaves OutlookID and Result unset.
                            NeusoftUtil.Coastdown cutdwon = new NeusoftUtil.Coastdown();
                            cutdwon.StartTime = jzhx_data.CheckTimeStart;
                            cutdwon.ACDT40 = jzhx_data.Hrealtime.ToString("0.00");
                            cutdwon.ACDT24 = jzhx_data.Lrealtime.ToString("0.00");
                            cutdwon.CCDT40 = jzhx_data.Hvitualtime.ToString("0.00");
                            cutdwon.CCDT24 = jzhx_data.Lvitualtime.ToString("0.00");
                            cutdwon.PLHP40 = jzhx_data.Jsgl1;
                            cutdwon.PLHP24 = jzhx_data.Jsgl2;
                            cutdwon.IHP40 = jzhx_data.Hpower.ToString("0");
                            cutdwon.IHP24 = jzhx_data.Lpower.ToString("0");
                            cutdwon.DIW = jzhx_data.Gxdl;
                            cutdwon.Result40 = double.Parse(jzhx_data.Pc1) > 7 ? "0" : "1";
                            cutdwon.Result24 = double.Parse(jzhx_data.Pc2) > 7 ? "0" : "1";

                            string result = "", msg = "";
                            // The socket client is initialized with the configured IP and port
                            // right before each upload.
                            mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                            mainPanel.neusoftsocket.UploadCoastdownRequest(cutdwon, dataseconds_jzhx, ref result, ref msg);
                        }
                    }

                    //联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "安徽联网")
                    {
                        // Back_Code and Error_Inf are filled only for the failure log below.
                        int Back_Code = 0;
                        string Error_Inf = "";
                        // The operator is sent as an ID looked up from the session user name
                        // through syncinf. A false return is logged with its code and message, and
                        // the user sees nothing.
                        if (!mainPanel.ahinterface.Send_SELFCHECK_CGJ_Gas(
                            mainPanel.lineid,
                            jzhx_data,
                            mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName),
                            ref Back_Code,
                            ref Error_Inf))
                        {
                            INIIO.saveLogInf("[上传加载滑行标定信息]:失败\r\n错误代码：" + Back_Code + "\r\n错误信息：" + Error_Inf);

                        }
                        else
                        {
                            INIIO.saveLogInf("[上传加载滑行标定信息]:成功\r\n");
                        }
                    }

                    //安车联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "安车联网")
                    {
                        string revStr = "", revExp = "";
                        // Success needs both a true return and revStr equal to "1". Any other
                        // combination shows revExp to the user and writes it to the log.
                        if (mainPanel.anche.SendSelfCheck("JZHXQY", jzhx_data, dataseconds_jzhx, mainPanel.nowUser.userName,ref revStr,ref revExp) && revStr == "1")
                        {
                            INIIO.saveLogInf("安车联网2022加载滑行(汽油)检查上传成功");
                        }
                        else
                        {
                            MessageBox.Show("安车联网2022加载滑行(汽油)检查上传失败：" + revExp);
                            INIIO.saveLogInf("安车联网2022加载滑行(汽油)检查上传失败：" + revExp);
                        }
                    }

                    //江西联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "江西联网")
                    {
                        // The check date is today's date when the upload runs, while
                        // coastedStartTime copies CheckTimeStart as it is.
                        JxWebClient.jxJxhxdata jxdata = new JxWebClient.jxJxhxdata();
                        jxdata.testInstitutionId = mainPanel.stationid;
                        jxdata.testLineId = mainPanel.jxwebinf.lineid;
                        jxdata.checkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                        jxdata.coastedStartTime = jzhx_data.CheckTimeStart;
                        // Jzhxds "2" means both speed segments are filled. Any other value sends
                        // only the low segment and leaves the 48to32 fields empty.
                        if (jzhx_data.Jzhxds == "2")
                        {
                            // Virtual times go into the Actual fields and real times into the
                            // Nominal fields.
                            jxdata.coastedActualTime48to32 = jzhx_data.Hvitualtime.ToString();
                            jxdata.coastedActualTime32to16 = jzhx_data.Lvitualtime.ToString();
                            jxdata.loss40 = jzhx_data.Jsgl1;
                            jxdata.loss25 = jzhx_data.Jsgl2;
                            jxdata.coastedNominalTime48to32 = jzhx_data.Hrealtime.ToString();
                            jxdata.coastedNominalTime32to16 = jzhx_data.Lrealtime.ToString();
                            jxdata.coastedPower48to32 = jzhx_data.Hpower.ToString();
                            jxdata.coastedPower32to16 = jzhx_data.Lpower.ToString();
                            jxdata.basicInertia = jzhx_data.Gxdl;
                            // Each segment passes at Pc of 7 or less, so Pc1 = "7" gives "1".
                            jxdata.coastedResult48to32 = double.Parse(jzhx_data.Pc1) <= 7 ? "1" : "0";
                            jxdata.coastedResult32to16 = double.Parse(jzhx_data.Pc2) <= 7 ? "1" : "0";
                            // Zjjg "通过", "1" or "合格" counts as a pass here, and any other value
                            // sends "0".
                            jxdata.resultFlag = jzhx_data.Zjjg == "通过" || jzhx_data.Zjjg == "1" || jzhx_data.Zjjg == "合格" ? "1" : "0";
                        }
                        else
                        {
                            // In single-segment mode only the L values, Jsgl2 and Pc2 are sent.
                            // Every 48to32 field and loss40 is an empty string.
                            jxdata.coastedActualTime48to32 = "";
                            jxdata.coastedActualTime32to16 = jzhx_data.Lvitualtime.ToString();
                            jxdata.loss40 = "";
                            jxdata.loss25 = jzhx_data.Jsgl2;
                            jxdata.coastedNominalTime48to32 = "";
                            jxdata.coastedNominalTime32to16 = jzhx_data.Lrealtime.ToString();
                            jxdata.coastedPower48to32 = "";
                            jxdata.coastedPower32to16 = jzhx_data.Lpower.ToString();
                            jxdata.basicInertia = jzhx_data.Gxdl;
                            jxdata.coastedResult48to32 = "";
                            jxdata.coastedResult32to16 = double.Parse(jzhx_data.Pc2) <= 7 ? "1" : "0";
                            jxdata.resultFlag = jzhx_data.Zjjg == "通过" || jzhx_data.Zjjg == "1" || jzhx_data.Zjjg == "合格" ? "1" : "0";
                        }
                        string code = "";
                        string errinfo2 = "";
                        // A failed upload is shown to the user with its code and message, but the
                        // log line records only the failure itself.
                        if (!mainPanel.jxinterface.sendSelfCheckData(1, jxdata, ref code, ref errinfo2))
                        {
                            MessageBox.Show("sendSelfCheckData上传服务器失败\r\ncode=" + code + "\r\nmsg=" + errinfo2, "错误提示");
                            INIIO.saveLogInf("江西联网信息：sendSelfCheckData上传服务器失败");
                        }
                    }

                    //衡阳星盾联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "星盾联网")
                    {
                        // Hashtable.Add throws on a duplicate key, so each key appears once.
                        // Suffix 1 holds the H values and suffix 2 the L values.
                        Hashtable hjentrydata = new Hashtable();
                        hjentrydata.Add("tsNo", mainPanel.hnhywebinf.stationid);
                        hjentrydata.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                        hjentrydata.Add("jcrq", System.DateTime.Now.ToString("yyyyMMdd"));
                        // CheckTimeStart is reformatted as yyyyMMddHHmmss. The check date jcrq is
                        // taken from the current clock instead.
                        hjentrydata.Add("hxjckssj", System.DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMddHHmmss"));
                        hjentrydata.Add("jbgl", jzhx_data.Gxdl);
                        hjentrydata.Add("ihpgl1", jzhx_data.Hpower.ToString("0"));
                        hjentrydata.Add("fjssgl1", jzhx_data.Jsgl1);
                        hjentrydata.Add("sjhxsj1", jzhx_data.Hrealtime.ToString("0.00"));
                        hjentrydata.Add("myhxsj1", jzhx_data.Hvitualtime.ToString("0.00"));
                        // Each segment passes unless its Pc is above 7, so Pc1 = "7" sends "1".
                        hjentrydata.Add("hxjcjg1", double.Parse(jzhx_data.Pc1) > 7 ? "0" : "1");
                        hjentrydata.Add("ihpgl2", jzhx_data.Lpower.ToString("0"));
                        hjentrydata.Add("fjssgl2", jzhx_data.Jsgl2);
                        hjentrydata.Add("sjhxsj2", jzhx_data.Lrealtime.ToString("0.00"));
                        hjentrydata.Add("myhxsj2", jzhx_data.Lvitualtime.ToString("0.00"));
                        hjentrydata.Add("hxjcjg2", double.Parse(jzhx_data.Pc2) > 7 ? "0" : "1");
                        hjentrydata.Add("pdjg", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                        hjentrydata.Add("jcry", mainPanel.nowUser.userName);
                        string hjtemp = "";
                        // The second argument names the check type, and hjtemp receives the error
                        // text. Only failures are logged.
                        if (!mainPanel.hninterface.UploadZjBdLogs20200516(hjentrydata, "JZHX_QY", ref hjtemp))
                        {
                            INIIO.saveLogInf("衡阳联网上传加载滑行(JZHX_QY)检查失败：" + hjtemp);
                        }
                    }

                    //大理联网
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "大理联网")
                    {
                        // zjgs is the count of today's checks of the type named by zjlx[1], as
                        // returned by the data layer. The same count is sent with both uploads
                        // below.
                        int zjgs = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[1]);
                        string result2 = "", errinfo2 = "";
                        // Process data is sent only when the table has rows. The summary upload
                        // below runs either way, even if the process upload failed.
                        if (dataseconds_jzhx != null
                            && dataseconds_jzhx.Rows.Count > 0)
                        {
                            //发送过程数据
                            if (!mainPanel.daliinterface.sendBDZJProcessData(
                                dataseconds_jzhx,
                                 DlWebClient.daliInterface.enum_dalizjlx.JZHX,
                                 zjgs,
                                 mainPanel.nowUser.userName,
                                 out result2, out errinfo2))
                            {
                                // result2 and errinfo2 are reused by the summary call below, so
                                // they still hold this call's values when it starts.
                                MessageBox.Show("发送汽油加载滑行过程数据失败\r\ncode:" + result2 + "\r\nmsg:" + errinfo2);
                            }
                        }
                        //发送加载滑行数据
                        if (!mainPanel.daliinterface.sendJZHXQYData(
                            jzhx_data,
                             DlWebClient.daliInterface.enum_dalizjlx.JZHX,
                            zjgs,
                            mainPanel.nowUser.userName,
                            ref result2, ref errinfo2))
                        {
                            // Either failure is shown to the user. Neither changes the return
                            // value.
                            MessageBox.Show("发送汽油加载滑行结果失败\r\ncode:" + result2 + "\r\nmsg:" + errinfo2);
                        }
                    }

                    //桂林联网
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "桂林联网")
                    {
                        string errmsg = "";
                        string result2 = "";
                        DataTable mydtSingle = new DataTable();
                        Hashtable htData = new Hashtable();
                        // citycode is the first six characters of stationid, so "ABCDEF12" gives
                        // "ABCDEF". A stationid shorter than six characters makes Substring throw
                        // into the outer catch.
                        htData.Add("citycode", mainPanel.stationid.Substring(0, 6));
                        htData.Add("stationcode", mainPanel.stationid);
                        htData.Add("scenecode", mainPanel.lineid);
                        htData.Add("checkdate", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        htData.Add("checktimestart", System.DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                        htData.Add("checktimeend", System.DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                        // Times are sent in milliseconds, rounded to whole numbers, so 9.85
                        // seconds becomes "9850".
                        if (jzhx_data.Jzhxds == "2")
                        {
                            htData.Add("hvitualtime", (jzhx_data.Hvitualtime * 1000).ToString("0"));
                            htData.Add("hfloattime", (jzhx_data.Hrealtime * 1000).ToString("0"));
                            htData.Add("hfloattimeed", "1");

                            htData.Add("ccdt40", (jzhx_data.Lvitualtime * 1000).ToString("0"));
                            htData.Add("acdt40", (jzhx_data.Lrealtime * 1000).ToString("0"));
                            htData.Add("dt40ed", "1");
                        }
                        else//单工况
                        {
                            // In single-segment mode the H time pair is not measured, so fixed
                            // literal values are sent in its place. The L pair still comes from
                            // jzhx_data.
                            htData.Add("hvitualtime", "9850");
                            htData.Add("hfloattime", "9650");
                            htData.Add("hfloattimeed", "1");

                            htData.Add("ccdt40", (jzhx_data.Lvitualtime * 1000).ToString("0"));
                            htData.Add("acdt40", (jzhx_data.Lrealtime * 1000).ToString("0"));
                            htData.Add("dt40ed", "1");
                        }
                        // The 25 group is always sent as fixed literals, whatever jzhx_data holds.
                        htData.Add("ccdt25", "3560");
                        htData.Add("acdt25", "3520");
                        htData.Add("dt25ed", "1");

                        // The 40 fields take the low-segment values, Jsgl2 and Lpower, while
                        // plhp25 and ihp25 are fixed literals.
                        htData.Add("plhp40", jzhx_data.Jsgl2);
                        htData.Add("plhp25", "0.35");
                        htData.Add("diw", jzhx_data.Gxdl);
                        // Lpower is rounded to one decimal, so 5.64 becomes "5.6".
                        htData.Add("ihp40", jzhx_data.Lpower.ToString("0.0"));
                        htData.Add("ihp25", "6");
                        htData.Add("checkresult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                        htData.Add("gdyl", "");
                        htData.Add("remark", "");

                        // The leading 1 is passed to the client as a type argument. The outcome is
                        // logged, and the user is not told.
                        if (!mainPanel.gxinterface.uploadSelfCheckData(
                            1,
                            htData,
                            ref result2,
                            ref errmsg))
                        {
                            INIIO.saveLogInf("上传自检数据失败\r\n错误代码：" + result2 + "\r\n错误信息：" + errmsg);
                        }
                        else
                        {
                            INIIO.saveLogInf("桂林联网信息：上传自检数据成功");
                        }
                    }

                    //平南联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "平南联网")
                    {
                        string myErrinfo = "";
                        //发送自检命令
                        Hashtable ht = new Hashtable();
                        // As in the 桂林 block: millisecond times when two segments ran, and fixed
                        // literals for the H pair otherwise.
                        if (jzhx_data.Jzhxds == "2")
                        {
                            // Values are multiplied by 1000 and rounded, so 15.234 s becomes
                            // "15234".
                            ht.Add("HVitualTime", (jzhx_data.Hvitualtime * 1000).ToString("0"));
                            ht.Add("HFloatTime", (jzhx_data.Hrealtime * 1000).ToString("0"));
                            ht.Add("LvitualTime", (jzhx_data.Lvitualtime * 1000).ToString("0"));
                            ht.Add("LFloatTime", (jzhx_data.Lrealtime * 1000).ToString("0"));
                        }
                        else
                        {
                            ht.Add("HVitualTime", "9850");
                            ht.Add("HFloatTime", "9650");
                            ht.Add("LvitualTime", (jzhx_data.Lvitualtime * 1000).ToString("0"));
                            ht.Add("LFloatTime", (jzhx_data.Lrealtime * 1000).ToString("0"));
                        }

                        // The Hpower key takes Lpower rounded to one decimal, and the Lpower key
                        // is the fixed literal "6".
                        ht.Add("Hpower", jzhx_data.Lpower.ToString("0.0"));
                        ht.Add("Lpower", "6");
                        ht.Add("CheckResult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                        ht.Add("CheckTimeStart", System.DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                        ht.Add("CheckTimeEnd", System.DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                        ht.Add("Remark", "");
                        // The leading 5 is passed to the client as a type argument. Both success
                        // and failure are only logged.
                        if (mainPanel.pninterface.UploadBdZjData(5, ht, ref myErrinfo))
                        {
                            INIIO.saveLogInf("平南联网信息：上传自检数据成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("上传自检数据失败\r\n错误信息：" + myErrinfo);
                        }
                    }

                    //鄂州联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "鄂州联网")
                    {
                        try
                        {
                            // Only a two-segment result is uploaded in this mode. When Jzhxds has
                            // any other value, nothing is sent and nothing is logged.
                            if (jzhx_data.Jzhxds == "2")
                            {
                                string result2, errinfo2;
                                // Arguments are positional. The overall result is "0" for Zjjg
                                // "不合格" or "0", and each segment passes at Pc <= 7.
                                EzWebClient.LoadSlideCheckData ezData = new EzWebClient.LoadSlideCheckData(
                                    jzhx_data.Lrealtime.ToString("0.00"),
                                    jzhx_data.Hrealtime.ToString("0.00"),
                                    jzhx_data.Lvitualtime.ToString("0.00"),
                                    jzhx_data.Hvitualtime.ToString("0.00"),
                                    jzhx_data.Gxdl,
                                    "",
                                    jzhx_data.Lpower.ToString("0.0"),
                                    jzhx_data.Hpower.ToString("0.0"),
                                    System.DateTime.Now.ToString("yyyyMMddHHmmss"),
                                    System.DateTime.Now.ToString("yyyyMMdd"),
                                    mainPanel.stationid + mainPanel.lineid,
                                    jzhx_data.Jsgl2,
                                    jzhx_data.Jsgl1,
                                    "",
                                    jzhx_data.Zjjg == "不合格" || jzhx_data.Zjjg == "0" ? "0" : "1",
                                    double.Parse(jzhx_data.Pc2) <= 7 ? "1" : "0",
                                    jzhx_data.Jzhxds == "2" ? (double.Parse(jzhx_data.Pc1) <= 7 ? "1" : "0") : "",
                                    System.DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                    mainPanel.stationid,
                                    mainPanel.nowUser.userName,
                                    System.DateTime.Now.ToString("yyyyMMddHHmmss")
                                    );

                                // The reply code and message come back through out parameters and
                                // are logged only when the call returns false. Any exception,
                                // including from DateTime.Parse or double.Parse above, is logged
                                // by the catch below.
                                if (!mainPanel.ezinterface.uploadLoadSlideCheckData(
                                    ezData,
                                    out result2,
                                    out errinfo2)) { INIIO.saveLogInf("发送加载滑行自检命令失败,code" + result2 + ",msg:" + errinfo2); }
                            }
                        }
                        catch (System.Exception ex) { INIIO.saveLogInf("发送加载滑行自检异常:" + ex.Message); }

                    }

                    //喜邦联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "喜邦联网")
                    {
                        try
                        {
                            // DevID, Items and CylinderNumber are fixed literals. The begin and
                            // end times are reformatted from jzhx_data.
                            XB_BD_PUBLIC_DATA public_data = new XB_BD_PUBLIC_DATA();
                            public_data.DevID = "01";
                            public_data.Items = "04";
                            public_data.BeginTime = System.DateTime.Parse(jzhx_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                            public_data.EndTime = System.DateTime.Parse(jzhx_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss");
                            // Temperature, humidity and pressure are taken from
                            // mainPanel.preEnvData, so whatever values the panel holds at save
                            // time are sent, rounded to one decimal.
                            public_data.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                            public_data.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                            public_data.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                            public_data.Operator = mainPanel.xbLoginUserName;
                            public_data.CylinderNumber = "01";

                            string result2 = "", errinfo2 = "";
                            // The arguments are positional. Only the public data, the slot holding
                            // jzhx_data and the slot holding the per-second table are filled, and
                            // every other slot is null. Moving jzhx_data to another position would
                            // send it as a different check type.
                            if (!mainPanel.xbsocket.Send_Daily_Check_Result(
                                public_data,
                                null,
                                null,
                                null,
                                null,
                                jzhx_data,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                dataseconds_jzhx,
                                ref result2,
                                ref errinfo2))
                            { INIIO.saveLogInf("发送加载滑行标定命令失败,code" + result2 + ",msg:" + errinfo2); }
                        }
                        catch (System.Exception ex) { INIIO.saveLogInf("发送加载滑行标定命令异常:" + ex.Message); }
                    }

                    //SHNH联网new
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "南华联网V301")
                    {
                        // Keys must match the service's field names exactly, and Hashtable.Add
                        // would throw on a repeated key.
                        Hashtable ht = new Hashtable();
                        // ChecckResult is sent unchanged here, with no translation to "0" or "1".
                        ht.Add("Judge", jzhx_data.ChecckResult);
                        ht.Add("SelfTestTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        ht.Add("Operator", mainPanel.nowUser.userName);
                        ht.Add("LineNumber", mainPanel.nhwebinf.lineid);
                        ht.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                        ht.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                        ht.Add("EquipmentName", "测功机");
                        ht.Add("ComChk", "1");
                        ht.Add("LeafChk", "1");
                        ht.Add("WarmUpBeginTime", jzhx_data.CheckTimeStart);
                        ht.Add("WarmUpEndTime", jzhx_data.CheckTimeEnd);
                        ht.Add("DIW", jzhx_data.Gxdl);
                        ht.Add("DynConstLoadCount",jzhx_data.Jzhxds);
                        // Segment 1 holds the H values with a fixed velocity of "56", and segment
                        // 2 holds the L values with "40". Pc1 and Pc2 go out as strings without a
                        // threshold check.
                        if (jzhx_data.Jzhxds == "2")
                        {
                            ht.Add("Velocity1", "56");
                            ht.Add("Power1", jzhx_data.Hpower.ToString());
                            ht.Add("Plhp1", jzhx_data.Jsgl1);
                            ht.Add("Ccdt1", jzhx_data.Hvitualtime.ToString());
                            ht.Add("Acdt1", jzhx_data.Hrealtime.ToString());
                            ht.Add("Re1", jzhx_data.Pc1);

                            ht.Add("Velocity2", "40");
                            ht.Add("Power2", jzhx_data.Lpower.ToString());
                            ht.Add("Plhp2", jzhx_data.Jsgl2);
                            ht.Add("Ccdt2", jzhx_data.Lvitualtime.ToString());
                            ht.Add("Acdt2", jzhx_data.Lrealtime.ToString());
                            ht.Add("Re2", jzhx_data.Pc2);
                        }
                        else
                        {
                            // In single-segment mode the low-segment values move into slot 1 under
                            // velocity "40", and every slot 2 field is sent as an empty string.
                            ht.Add("Velocity1", "40");
                            ht.Add("Power1", jzhx_data.Lpower.ToString());
                            ht.Add("Plhp1", jzhx_data.Jsgl2);
                            ht.Add("Ccdt1", jzhx_data.Lvitualtime.ToString());
                            ht.Add("Acdt1", jzhx_data.Lrealtime.ToString());
                            ht.Add("Re1", jzhx_data.Pc2);

                            ht.Add("Velocity2", "");
                            ht.Add("Power2", "");
                            ht.Add("Plhp2", "");
                            ht.Add("Ccdt2", "");
                            ht.Add("Acdt2", "");
                            ht.Add("Re2", "");
                        }
                        // revStrInt starts at 1, and a reply of 1 counts as failure, so it stays a
                        // failure unless the client writes another value.
                        int revStrInt = 1;
                        string temp = "";
                        // The upload is logged as failed when the call returns false or the code
                        // is still 1. Success is not logged.
                        if (!mainPanel.nhinterface_new.SendSelfCheckResutl(1, ht,ref revStrInt, ref temp) || revStrInt == 1)
                        {
                            INIIO.saveLogInf("南华联网New测功机自检上传失败："+"Back_Code:" + revStrInt.ToString() + "|ErrorInf:" + temp);
                        }
                    }

                    //潍坊联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "潍坊联网")
                    {
                        // The line-mode flags are read from mainPanel.linemodel at save time.
                        string name = "1";
                        bool jzjs_check = false, vmas_check = false;
                        // name is "3" when the line has both VMAS or ASM and a JZJS mode, "1" for
                        // VMAS or ASM only, and "2" for JZJS only. It stays "1" when neither is set.
                        vmas_check = mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y";
                        jzjs_check = mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y";
                        if (vmas_check && jzjs_check) name = "3";
                        else if (vmas_check) name = "1";
                        else if (jzjs_check) name = "2";
                        string result2 = "", errinfo2 = "";
                        // The client receives the computed name, the user, the equipment model and
                        // the whole summary. Only result2 goes into the failure log.
                        if (!mainPanel.wfinterface.sendJzhxCheck(name, mainPanel.nowUser.userName, mainPanel.equipmodel, jzhx_data, ref result2, ref errinfo2))
                        { INIIO.saveLogInf("发送加载滑行检查信息失败：" + result2); }
                        else
                        { INIIO.saveLogInf("发送加载滑行检查信息成功"); }
                    }

                    //长沙联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "长沙联网")
                    {
                        // The type is always "1" in this mode, unlike the computed name in the 潍坊
                        // block.
                        string type = "1";
                        string result2 = "", errinfo2 = "";
                        if (!mainPanel.csinter.sendJzhxCheck(type, mainPanel.nowUser.userName, mainPanel.equipmodel, jzhx_data, ref result2, ref errinfo2))
                        { INIIO.saveLogInf("发送加载滑行检查信息失败：" + result2); }
                        else
                        { INIIO.saveLogInf("发送加载滑行检查信息成功"); }
                    }

                    //龙游联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "龙游联网")
                    {
                        // Keys go in with mixed value types: strings, ints from the switch
                        // statements and doubles from jzhx_data. The client receives them as they
                        // are.
                        System.Collections.Hashtable ht = new System.Collections.Hashtable();
                        ht.Add("typecode", "1");
                        ht.Add("stationcode", mainPanel.stationid);
                        ht.Add("testline", mainPanel.lineid);
                        // Only the part of CGJBH before the first underscore is sent, so "A12_3"
                        // gives "A12". A value with no underscore is sent whole.
                        ht.Add("testdevicecode", mainPanel.equipmodel.CGJBH.Split('_')[0]);
                        ht.Add("testdevicetype", "1");
                        ht.Add("testdevicename", "底盘测功机");
                        ht.Add("opcode", "11");
                        ht.Add("operator", mainPanel.nowUser.userName);
                        // The operator ID is looked up from the session user name through
                        // outlookdal.
                        ht.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                        ht.Add("optime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        ht.Add("opstime", jzhx_data.CheckTimeStart);
                        ht.Add("opetime", jzhx_data.CheckTimeEnd);
                        ht.Add("result", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                        ht.Add("memo", "");
                        ht.Add("exti01", "1");
                        ht.Add("exti02", "1");
                        ht.Add("exti03", jzhx_data.Jzhxds);
                        // Maps the first speed range to a code from 1 to 5. Any unlisted range,
                        // including null, falls to the default code 4, the same as "40-20".
                        switch (jzhx_data.Cs1)
                        {
                            case "80-60":
                                {
                                    ht.Add("exti04", 1);
                                    break;
                                }
                            case "60-40":
                                {
                                    ht.Add("exti04",2);
                                    break;
                                }
                            case "50-30":
                                {
                                    ht.Add("exti04", 3);
                                    break;
                                }
                            case "40-20":
                                {
                                    ht.Add("exti04", 4);
                                    break;
                                }
                            case "35-15":
                                {
                                    ht.Add("exti04", 5);
                                    break;
                                }
                            default:
                                {
                                    ht.Add("exti04", 4);
                                    break;
                                }

                        }
                        ht.Add("extn01", jzhx_data.Gxdl);

                        // The second range code, values and pass flag are filled only for
                        // two-segment runs. Otherwise exti05 and the extn10 to extn18 fields are
                        // sent empty.
                        if (jzhx_data.Jzhxds == "2")
                        {
                            switch (jzhx_data.Cs2)
                            {
                                case "80-60":
                                    {
                                        ht.Add("exti05", 1);
                                        break;
                                    }
                                case "60-40":
                                    {
                                        ht.Add("exti05", 2);
                                        break;
                                    }
                                case "50-30":
                                    {
                                        ht.Add("exti05", 3);
                                        break;
                                    }
                                case "40-20":
                                    {
                                        ht.Add("exti05", 4);
                                        break;
                                    }
                                case "35-15":
                                    {
                                        ht.Add("exti05", 5);
                                        break;
                                    }
                                default:
                                    {
                                        ht.Add("exti05", 4);
                                        break;
                                    }
                            }
                            // Splitting Cs1 on '-' gives the upper and lower speeds, so "50-30"
                            // gives "50" and "30". A Cs1 without '-' makes index 1 throw into the
                            // outer catch.
                            ht.Add("extn03", jzhx_data.Cs1.Split('-')[0]);
                            ht.Add("extn04", jzhx_data.Cs1.Split('-')[1]);
                            ht.Add("extn05", jzhx_data.Hpower);
                            ht.Add("extn06", jzhx_data.Jsgl1);
                            ht.Add("extn07", jzhx_data.Hvitualtime);
                            ht.Add("extn08", jzhx_data.Hrealtime);
                            ht.Add("extn09", jzhx_data.Pc1);
                            // Here the limit is the configured Xz1, not the fixed 7. Pc1 above Xz1
                            // sends "0", and equal to it sends "1".
                            if (double.Parse(jzhx_data.Pc1) > double.Parse(jzhx_data.Xz1))
                                ht.Add("extn17", "0");
                            else
                                ht.Add("extn17", "1");

                            ht.Add("extn10", jzhx_data.Cs2.Split('-')[0]);
                            ht.Add("extn11", jzhx_data.Cs2.Split('-')[1]);
                            ht.Add("extn12", jzhx_data.Lpower);
                            ht.Add("extn13", jzhx_data.Jsgl2);
                            ht.Add("extn14", jzhx_data.Lvitualtime);
                            ht.Add("extn15", jzhx_data.Lrealtime);
                            ht.Add("extn16", jzhx_data.Pc2);
                            // Same rule for the low segment, using Pc2 against Xz2.
                            if (double.Parse(jzhx_data.Pc2) > double.Parse(jzhx_data.Xz2))
                                ht.Add("extn18", "0");
                            else
                                ht.Add("extn18", "1");
                        }
                        else
                        {
                            // The single-segment branch still sends the first segment from the
                            // H-side fields (Hpower, Jsgl1, Hvitualtime, Hrealtime, Pc1), with Cs1
                            // supplying the speeds.
                            ht.Add("exti05", "");
                            ht.Add("extn03", jzhx_data.Cs1.Split('-')[0]);
                            ht.Add("extn04", jzhx_data.Cs1.Split('-')[1]);
                            ht.Add("extn05", jzhx_data.Hpower);
                            ht.Add("extn06", jzhx_data.Jsgl1);
                            ht.Add("extn07", jzhx_data.Hvitualtime);
                            ht.Add("extn08", jzhx_data.Hrealtime);
                            ht.Add("extn09", jzhx_data.Pc1);
                            if (double.Parse(jzhx_data.Pc1) > double.Parse(jzhx_data.Xz1))
                                ht.Add("extn17", "0");
                            else
                                ht.Add("extn17", "1");

                            // Hashtable keys are case-sensitive by default, so this entry is
                            // stored as Extn10 and does not collide with a key spelled extn10.
                            ht.Add("Extn10", "");
                            ht.Add("extn11", "");
                            ht.Add("extn12", "");
                            ht.Add("extn13", "");
                            ht.Add("extn14", "");
                            ht.Add("extn15", "");
                            ht.Add("extn16", "");
                            ht.Add("extn18", "");
                        }
                        string resutl = "";
                        // resutl receives the reply text and is written to the log only on
                        // failure.
                        if (mainPanel.lanvora_control.UploadSelfCheckData(ht, ref resutl))
                        {
                            INIIO.saveLogInf("龙游联网加载滑行自检上传成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("龙游联网加载滑行自检上传失败：" + resutl);
                        } 
                    }

                    //上饶联网
                    if ((mainPanel.isNetUsed) && mainPanel.NetMode == "江西上饶联网")
                    {
                        // This mode makes two uploads from the same Hashtable. The first is a
                        // general self-check record labelled "JZHX", and the second is a detailed
                        // record labelled "QY_JZHX".
                        Hashtable ht = new Hashtable();
                        if (jzhx_data.Jzhxds == "2")
                        {
                            ht.Add("tsNo", mainPanel.stationid);
                            ht.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            ht.Add("hVitualTime", jzhx_data.Hvitualtime.ToString());
                            ht.Add("hNumericTime", jzhx_data.Hrealtime.ToString());
                            ht.Add("lVitualTime", jzhx_data.Lvitualtime.ToString());
                            ht.Add("lNumericTime", jzhx_data.Lrealtime.ToString());
                            ht.Add("hpower", jzhx_data.Hpower.ToString());
                            ht.Add("lpower", jzhx_data.Lpower.ToString());
                            ht.Add("checkResult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                            ht.Add("checkTimeStart", jzhx_data.CheckTimeStart);
                            ht.Add("checkTimeEnd", jzhx_data.CheckTimeEnd);
                            ht.Add("remark", "");
                        }
                        else
                        {
                            ht.Add("tsNo", mainPanel.stationid);
                            ht.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            ht.Add("hVitualTime", jzhx_data.Hvitualtime.ToString());
                            ht.Add("hNumericTime", jzhx_data.Hrealtime.ToString());
                            ht.Add("lVitualTime", "");
                            ht.Add("lNumericTime", "");
                            ht.Add("hpower", jzhx_data.Hpower.ToString());
                            ht.Add("lpower", "");
                            ht.Add("checkResult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                            ht.Add("checkTimeStart", jzhx_data.CheckTimeStart);
                            ht.Add("checkTimeEnd", jzhx_data.CheckTimeEnd);
                            ht.Add("remark", "");
                        }
                        // A failure is logged with the client's ErrorInfo and shown to the user.
                        // The second upload is still attempted afterward.
                        if (mainPanel.jxsr_web_control.UploadSelfCheckData("JZHX", ht))
                        {
                            INIIO.saveLogInf("江西上饶联网测功机自检上传成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("江西上饶联网测功机自检上传失败："+mainPanel.jxsr_web_control.ErrorInfo);
                            MessageBox.Show("测功机自检上传失败："+mainPanel.jxsr_web_control.ErrorInfo);
                        }

                        // The table has to be emptied before reuse, because both payloads use the
                        // keys tsNo, testLineNo and remark, and Hashtable.Add would throw on the
                        // repeats.
                        if (ht.Count > 0) ht.Clear();

                        // The H values go to the 40 fields and the L values to the 25 fields. Each
                        // segment passes at Pc of 7 or less.
                        if (jzhx_data.Jzhxds == "2")
                        {
                            ht.Add("tsNo", mainPanel.stationid);
                            ht.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            ht.Add("adjustDate", System.DateTime.Now.ToString("yyyy-MM-dd"));
                            ht.Add("aCDT40", jzhx_data.Hrealtime.ToString());
                            ht.Add("aCDT25", jzhx_data.Lrealtime.ToString());
                            ht.Add("pLHP40", jzhx_data.Jsgl1);
                            ht.Add("pLHP25", jzhx_data.Jsgl2);
                            ht.Add("cCDT40", jzhx_data.Hvitualtime.ToString());
                            ht.Add("cCDT25", jzhx_data.Lvitualtime.ToString());
                            ht.Add("iHP40", jzhx_data.Hpower.ToString());
                            ht.Add("iHP25", jzhx_data.Lpower.ToString());
                            ht.Add("dIW", jzhx_data.Gxdl);
                            ht.Add("result40", double.Parse(jzhx_data.Pc1) <= 7 ? "1" : "0");
                            ht.Add("result25", double.Parse(jzhx_data.Pc2) <= 7 ? "1" : "0");
                            ht.Add("adjustResult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                            ht.Add("adjustTimeStart", jzhx_data.CheckTimeStart);
                            ht.Add("adjustTimeEnd", jzhx_data.CheckTimeEnd);
                            ht.Add("remark", "");
                        }
                        else
                        {
                            // In single-segment mode every 25 field is an empty string, and
                            // result40 still comes from Pc1.
                            ht.Add("tsNo", mainPanel.stationid);
                            ht.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            ht.Add("adjustDate", System.DateTime.Now.ToString("yyyy-MM-dd"));
                            ht.Add("aCDT40", jzhx_data.Hrealtime.ToString());
                            ht.Add("aCDT25", "");
                            ht.Add("pLHP40", jzhx_data.Jsgl1);
                            ht.Add("pLHP25", "");
                            ht.Add("cCDT40", jzhx_data.Hvitualtime.ToString());
                            ht.Add("cCDT25", "");
                            ht.Add("iHP40", jzhx_data.Hpower.ToString());
                            ht.Add("iHP25", "");
                            ht.Add("dIW", jzhx_data.Gxdl);
                            ht.Add("result40", double.Parse(jzhx_data.Pc1) <= 7 ? "1" : "0");
                            ht.Add("result25", "");
                            ht.Add("adjustResult", jzhx_data.ChecckResult == "不合格" || jzhx_data.ChecckResult == "0" ? "0" : "1");
                            ht.Add("adjustTimeStart", jzhx_data.CheckTimeStart);
                            ht.Add("adjustTimeEnd", jzhx_data.CheckTimeEnd);
                            ht.Add("remark", "");
                        }
                        // The second upload reports failure in the same way, with its own log line
                        // and message box.
                        if (mainPanel.jxsr_web_control.UploadSelfCheckData("QY_JZHX", ht))
                        {
                            INIIO.saveLogInf("江西上饶联网加载滑行(汽油)自检上传成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("江西上饶联网加载滑行(汽油)自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            MessageBox.Show("加载滑行(汽油)自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                        }
                    }
                    else if ((mainPanel.isNetUsed) && mainPanel.NetMode == "真远科技联网")
                    {
                        string code = "", msg = "";
                        // The line ID, user name and whole summary go to the client, which fills
                        // code and msg. The outcome is only logged.
                        if (mainPanel.zy_web_control.writeSelfCheck_JZHX_QY(mainPanel.lineid, mainPanel.nowUser.userName, jzhx_data, ref code, ref msg))
                        {
                            INIIO.saveLogInf("发送加载滑行检查信息成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("发送加载滑行检查信息失败,code=" + code + ",msg=" + msg);
                        }
                    }
                    else if ((mainPanel.isNetUsed) && mainPanel.NetMode == "衡阳联网")
                    {
                        string code = "", msg = "";
                        // The first call reports only the check type, the parsed start and end
                        // times and a pass flag. The flag is true only when Zjjg is "1" or "合格".
                        if (mainPanel.hy_web_control.writeSelfCheck(
                            mainPanel.lineid,
                            enum_zjlx.JZHX,
                            System.DateTime.Parse(jzhx_data.CheckTimeStart),
                            System.DateTime.Parse(jzhx_data.CheckTimeEnd),
                            jzhx_data.Zjjg == "1" || jzhx_data.Zjjg == "合格",
                            ref code,
                            ref msg))
                        {
                            INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[1] + "]成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[1] + "]失败,code=" + code + ",msg=" + msg);
                        }
                        // The detailed record is sent even if the status call failed. code and msg
                        // are reused, so the second log line shows this call's values.
                        if (mainPanel.hy_web_control.writeSelfCheck_JzhxQY(mainPanel.lineid, mainPanel.nowUser.userName, jzhx_data, ref code, ref msg))
                        {
                            INIIO.saveLogInf("发送加载滑行[汽油]信息成功");
                        }
                        else
                        {
                            INIIO.saveLogInf("发送加载滑行[汽油]信息失败,code=" + code + ",msg=" + msg);
                        }
                    }

                    // Reached after every upload block, whatever the uploads returned. Only the
                    // local save decides this result.
                    Msg = "加载滑行(汽油)自检数据保存成功";
                    return true;
                }
                else
                {
                    // Reached only when SaveSelfCheckData returned zero or less. No process rows
                    // were stored and no uploads were tried.
                    Msg = "加载滑行(汽油)自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "加载滑行(汽油)自检数据保存成功" : "加载滑行(汽油)自检数据保存失败";
                // Returns the saved flag, so an exception before or during the insert returns
                // false and one after it returns true.
                return saved;
            }
        }

    }
}
