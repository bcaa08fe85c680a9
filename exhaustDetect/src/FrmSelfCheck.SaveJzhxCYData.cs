/*
 * Saves a diesel loaded-coastdown self-check result held in jzhxCY_data, plus its per-second rows
 * in dataseconds_jzhx_cy, to local storage, then forwards them to the network interface chosen by
 * mainPanel.NetMode and, within some modes, by an area or version setting. The result save runs
 * first because its returned number is passed along with the rows to the process save. Unless that
 * number is positive, the process rows, the dynamometer run record, the date refresh on a pass and
 * every upload are skipped. Upload branches read the comma-separated strings of jzhxCY_data by
 * fixed position, often choosing a layout by LX, and report outcomes in the log, in a message box
 * or not at all. The return value is true once the local save has succeeded, unless an exception
 * escapes an upload branch or one mode fails to build its upload objects; a failed save returns
 * false, and Msg carries the matching text.
 */
using ini;
using System;
using carinfo = carinfor;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace exhaustDetect
{
   public partial class FrmSelfCheck : Form
      {
      #region 加载荷(柴油车)及滑行
      //加载滑行
      private bool SaveJzhxCYData(ref string Msg)
      {
         // Everything runs inside this try. An exception that no inner catch handles ends the
         // method with false, even when the record was already saved. Examples are double.Parse on
         // a malformed value, or an index past the end of a Split result in an upload branch
         // without its own try.
         try
         {
         // The model is built from the station, line and dynamometer ids, the code "2cy", the
         // current user and jzhxCY_data. SaveSelfCheckData returns a number that must be positive
         // for the save to count. That same number is handed with the rows to
         // SaveSelfCheckProcessData below, which is why this save has to come first.
         SYS_MODEL.SelfCheckDataModel2019 model = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, cgj_id, "2cy", mainPanel.nowUser.userName, jzhxCY_data); int num = save_selfcheck_data.SaveSelfCheckData(model, mainPanel.isNetUsed);
         // A zero or negative number skips everything that follows, including the process rows and
         // all uploads, and drops to the failure message at the end.
         if (num > 0)
         {
            //保存过程数据
            try
            {
               // The process part runs only when the table exists and holds at least one row. A
               // null or empty table skips the local process save and the per-row uploads, while
               // the result save and the result upload still happen. Any exception in this part is
               // swallowed by the empty catch below.
               if (dataseconds_jzhx_cy != null && dataseconds_jzhx_cy.Rows.Count > 0)
               {
                  // SetOrdinal moves each named column in place, so the first eight columns become
                  // Time, TimeCount, Status, Force, Velocity, Power, IHP, PLHP. This happens
                  // before the save, and uploaders further down receive the reordered table. If
                  // one of these columns is missing, Columns[name] yields null and the call
                  // throws, which skips the process save and the per-row uploads but not the rest
                  // of the method.
                  dataseconds_jzhx_cy.Columns["Time"].SetOrdinal(0); dataseconds_jzhx_cy.Columns["TimeCount"].SetOrdinal(1);
                  dataseconds_jzhx_cy.Columns["Status"].SetOrdinal(2); dataseconds_jzhx_cy.Columns["Force"].SetOrdinal(3);
                  dataseconds_jzhx_cy.Columns["Velocity"].SetOrdinal(4); dataseconds_jzhx_cy.Columns["Power"].SetOrdinal(5);
                  dataseconds_jzhx_cy.Columns["IHP"].SetOrdinal(6); dataseconds_jzhx_cy.Columns["PLHP"].SetOrdinal(7);
                  // Runs after the reordering, so the stored rows already have the column order
                  // set above; num is the value returned by the result save.
                  save_selfcheck_data.SaveSelfCheckProcessData(num, dataseconds_jzhx_cy);
                  // Per-row process uploads happen only when networking is on, only in one NetMode
                  // and only for the three area settings tested below. Other modes send process
                  // data, if at all, inside their own result-upload branch further down.
                  if (mainPanel.isNetUsed)
                  {
                     if (mainPanel.NetMode == "中科宇图联网")
                     {
                        // The area setting picks which client object receives the rows; an area
                        // that matches none of these three sends no process data here.
                        if (mainPanel.zkytwebinf.add == "昆明2022")//昆明2022
                        {
                           // The loop starts at index 1, so row 0 is never sent, and i doubles as
                           // the sequence text. A table of 5 rows sends rows 1 to 4 numbered "1"
                           // to "4", and a one-row table sends nothing.
                           for (int i = 1; i < dataseconds_jzhx_cy.Rows.Count; i++)
                           {
                              try
                              {
                                 // Each row has its own try, so a row whose Velocity or Power
                                 // cannot be parsed is dropped and the loop moves on to the next
                                 // row.
                                 DataRow row = dataseconds_jzhx_cy.Rows[i];
                                 // The date sent is today's date in yyyyMMdd form, taken at call
                                 // time, not the test's start time. Velocity and Power go through
                                 // ToString and double.Parse, so a DBNull cell becomes an empty
                                 // string and throws. The six trailing numeric arguments are
                                 // always 0.
                                 mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "1", i.ToString(), double.Parse(row["Velocity"].ToString()),
                                 double.Parse(row["Power"].ToString()), 0, 0, 0, 0, 0, 0);
                              }
                              catch { }
                           }
                        }
                        else if (mainPanel.zkytwebinf.add == "曲靖2022")//曲靖2022
                        {
                           // Same row loop as the branch above, sent to a different client object:
                           // row 0 is skipped, i is the sequence text, and a bad row is dropped
                           // without stopping the loop.
                           for (int i = 1; i < dataseconds_jzhx_cy.Rows.Count; i++)
                           {
                              try
                              {
                                 DataRow row = dataseconds_jzhx_cy.Rows[i];
                                 // The arguments match the branch above one for one: today's date,
                                 // "1", the sequence, Velocity, Power and six zeros.
                                 mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "1", i.ToString(), double.Parse(row["Velocity"].ToString()),
                                 double.Parse(row["Power"].ToString()), 0, 0, 0, 0, 0, 0);
                              }
                              catch { }
                           }
                        }
                        else if (mainPanel.zkytwebinf.add == "武汉") //武汉
                        {
                           // This area sends the whole reordered table in one call instead of row
                           // by row. result and msg are filled by the callee and only logged, so a
                           // failed upload here does not change the outcome.
                           string result = "", msg = "";
                           mainPanel.zkytWh.uploadSelfProcess_CGJ(dataseconds_jzhx_cy, ref result, ref msg);
                           INIIO.saveLogInf("上传测功机自检JZHX_C过程数据:result=" + result + "|msg=" + msg);

                        }
                     }
                  }
               }
            }
            catch
            {

            }

            // Runs once the result save has succeeded, whether or not the process part succeeded,
            // since that part's exceptions were swallowed.
            mainPanel.recordDynameterRun();
            // A ZJJG of "1" or "合格" counts as a pass. Any other value, including an empty one,
            // leaves the stored self-check date as it was.
            if(model.ZJJG=="1" || model.ZJJG=="合格")
            {
               string err = "";
               // The update uses the same station, line and "2cy" code as the saved record, with
               // the model's CheckTimeEnd as the new date. A zero or negative return shows err in
               // a message box, but the method still goes on to upload and return true.
               if(save_selfcheck_data.UpdateSelfCheckDate(station_id,line_id,"2cy",model.CheckTimeEnd,ref err)>0)
               {

               }
               else MessageBox.Show(err);
            }
            // Msg is set before any upload, so it reports success for the local save even when an
            // upload later fails and is only logged.
            Msg = "加载滑行(柴油)自检数据保存成功";
            // From here on, NetMode chooses the branch. A NetMode that matches none of the
            // branches uploads nothing, and the method still returns true.
            if (mainPanel.isNetUsed)
            {
               if (mainPanel.NetMode == "中科宇图联网")
               {
                  // This try covers every area branch of this mode. A parse or index error while
                  // building arguments is logged by the catch below, and the method still returns
                  // true.
                  try
                  {
                     INIIO.saveLogInf("联网信息：上传柴油加载滑行");
                     // result and msg are shared by the area branches below and filled through
                     // ref. The log line after the branches prints result, which stays empty for
                     // areas that use their own variables or match no branch.
                     string result = "", msg = "";
                     if (mainPanel.zkytwebinf.add == "武汉")
                     {
                        // This area passes jzhxCY_data whole and leaves the field mapping to the
                        // callee.
                        mainPanel.zkytWh.uploadSelfCheck_JZHXCY(jzhxCY_data, ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "怀化2022")
                     {
                        // This area writes into its own result_jzhx and msg_jzhx, so the shared
                        // result logged after the branches stays empty. The process table goes
                        // along and may be null.
                        string result_jzhx = "", msg_jzhx = "";
                        mainPanel.zkytHh.uploadSelfCheck_JZHXCY(jzhxCY_data, dataseconds_jzhx_cy, ref result_jzhx, ref msg_jzhx);
                     }
                     else if (mainPanel.zkytwebinf.add == "荆州") //---------------//荆州
                     {
                        // The client call returns a reply string that ReadACKString parses into
                        // result and msg. CCDT, ACDT and IHP are read by position, elements 0 and
                        // 2 only, so CCDT "10.5,12.3,15.1" gives 10.5 and 15.1; a shorter string
                        // throws and is caught below. BDJG maps to "0" only for "不合格" or "0", and
                        // any other text, empty included, sends "1". StartTime and EndTime must
                        // parse as dates and are resent as yyyy-MM-dd HH:mm:ss.
                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.cgjLSPSelfcheck(mainPanel.zkytwebinf.regcode, double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                           double.Parse(jzhxCY_data.CCDT.Split(',')[2]), double.Parse(jzhxCY_data.ACDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]), double.Parse(jzhxCY_data.CCDT.Split(',')[2]), double.Parse(jzhxCY_data.ACDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[2]), double.Parse(jzhxCY_data.IHP.Split(',')[2]),
                           jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1",
                           DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"),
                              ""), ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "云南保山") //云南保山
                     {
                        // Same reading rules as the branch above, with a shorter argument list:
                        // CCDT and ACDT elements 0 and 2, IHP elements 0 and 2, the BDJG flag, the
                        // two reformatted times and an empty last argument.
                        mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceYnbs.cgjzj(mainPanel.zkytwebinf.regcode, double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                           double.Parse(jzhxCY_data.CCDT.Split(',')[2]), double.Parse(jzhxCY_data.ACDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[2]),
                           jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1",
                           DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"),
                              ""), ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "湖南怀化") //湖南怀化
                     {
                        // This adds PLHP elements 0 and 2, DIW unchanged, and one flag per WC
                        // element: a value below 7 sends "1", otherwise "0". With WC "3.5,4.0,8.2"
                        // the flags are "1" and "0", because elements 0 and 2 are 3.5 and 8.2.
                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkythh.cgjzj(mainPanel.zkytwebinf.regcode, double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                           double.Parse(jzhxCY_data.CCDT.Split(',')[2]), double.Parse(jzhxCY_data.ACDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]), double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[2]), jzhxCY_data.DIW,
                            double.Parse(jzhxCY_data.WC.Split(',')[0]) < 7 ? "1" : "0", double.Parse(jzhxCY_data.WC.Split(',')[2]) < 7 ? "1" : "0",
                           jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1",
                           DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"),
                              ""), ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "昆明2018") //昆明2018
                     {
                        // The argument list and mapping are the same as the branch just above,
                        // including the WC comparison against 7; only the client object differs.
                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2018.cgjzj(mainPanel.zkytwebinf.regcode, double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                           double.Parse(jzhxCY_data.CCDT.Split(',')[2]), double.Parse(jzhxCY_data.ACDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]), double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[2]), jzhxCY_data.DIW,
                           double.Parse(jzhxCY_data.WC.Split(',')[0]) < 7 ? "1" : "0", double.Parse(jzhxCY_data.WC.Split(',')[2]) < 7 ? "1" : "0",
                           jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1",
                           DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"),
                              ""), ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "昆明2022") //昆明2022
                     {
                        // jzhx_cy starts empty, so an LX other than the three handled values
                        // passes an empty reply to ReadACKString.
                        string jzhx_cy = "";
                        // GAS reads two points per list, elements 0 and 1, while the lugdown
                        // branches read six or eight. A PD flag here is "1" only when the element
                        // is exactly "1", so PD "1,0" sends "1" and "0"; PD needs at least two
                        // elements.
                        if (jzhxCY_data.LX == "GAS")
                        {
                           // Dates go out in compact form: the start date as yyyyMMdd, and the
                           // start and end times as yyyyMMddHHmmss. GAS values are sent as parsed,
                           // without the multiply-by-1000 used in the lugdown branches.
                           jzhx_cy = mainPanel.zkytKm2022.qyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW,
                              double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]),
                              double.Parse(jzhxCY_data.ACDT.Split(',')[1]), double.Parse(jzhxCY_data.CCDT.Split(',')[1]),
                              jzhxCY_data.PD.Split(',')[0] == "1" ? "1" : "0", jzhxCY_data.PD.Split(',')[1] == "1" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1", mainPanel.nowUser.userName);
                        }
                        else if (jzhxCY_data.LX == "LUGDOWN80")
                        {
                           // Each ACDT/CCDT value is multiplied by 1000 before sending, so 12.345
                           // becomes 12345. In these lugdown branches BDJG "1" or "合格" sends "1".
                           // The GAS branch above sends "0" for "0" or "不合格".
                           jzhx_cy = mainPanel.zkytKm2022.cyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW, double.Parse(jzhxCY_data.IHP.Split(',')[0]),
                              0, 0, //IHP90 PLHP90
                              double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000,
                              0, 0, //ACDT80 ACDT90
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000,
                              0, 0, //CCDT80 CCDT90
                              double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[3]), double.Parse(jzhxCY_data.PLHP.Split(',')[4]), double.Parse(jzhxCY_data.PLHP.Split(',')[5]),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", mainPanel.nowUser.userName);
                        }
                        else if (jzhxCY_data.LX == "LUGDOWN100")
                        {
                           // LUGDOWN100 reads elements 0 to 7 of ACDT, CCDT and PLHP, so each
                           // string needs at least eight entries. The LUGDOWN80 call above puts
                           // its two zeros in the slots where this call sends ACDT elements 0 and
                           // 1, and does the same before its CCDT and PLHP runs. Its element 0
                           // therefore lands where this call sends element 2. The three
                           // BDJG-derived flags are identical in both calls.
                           jzhx_cy = mainPanel.zkytKm2022.cyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW, double.Parse(jzhxCY_data.IHP.Split(',')[0]),
                              double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[6]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[7]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[6]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[7]) * 1000,
                              double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[3]), double.Parse(jzhxCY_data.PLHP.Split(',')[4]), double.Parse(jzhxCY_data.PLHP.Split(',')[5]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[6]), double.Parse(jzhxCY_data.PLHP.Split(',')[7]),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", mainPanel.nowUser.userName);
                        }
                        // Parses whichever reply the LX branch produced into the shared result and
                        // msg.
                        mainPanel.xmlanalysis.ReadACKString(jzhx_cy, ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "曲靖2022") //曲靖2022
                     {
                        // This area mirrors the previous one with a different client object. GAS
                        // reads two points, LUGDOWN80 reads six plus zero slots, LUGDOWN100 reads
                        // eight, and an unmatched LX leaves the reply empty.
                        string jzhx_cy = "";
                        if (jzhxCY_data.LX == "GAS")
                        {
                           // Same GAS argument order as the previous area: elements 0 and 1 of
                           // IHP, PLHP, ACDT and CCDT, PD flags that are "1" only for an exact
                           // "1", and BDJG mapped to "0" only for "不合格" or "0".
                           jzhx_cy = mainPanel.zkytQj2022.qyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW,
                              double.Parse(jzhxCY_data.IHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.ACDT.Split(',')[0]),
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]), double.Parse(jzhxCY_data.IHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]),
                              double.Parse(jzhxCY_data.ACDT.Split(',')[1]), double.Parse(jzhxCY_data.CCDT.Split(',')[1]),
                              jzhxCY_data.PD.Split(',')[0] == "1" ? "1" : "0", jzhxCY_data.PD.Split(',')[1] == "1" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1", mainPanel.nowUser.userName);
                        }
                        else if (jzhxCY_data.LX == "LUGDOWN80")
                        {
                           // Same LUGDOWN80 layout as the previous area. ACDT and CCDT elements 0
                           // to 5 are multiplied by 1000, PLHP elements 0 to 5 are left unscaled,
                           // and 0 fills the two slots ahead of each run. The three pass flags
                           // need a BDJG of exactly "1" or "合格".
                           jzhx_cy = mainPanel.zkytQj2022.cyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW, double.Parse(jzhxCY_data.IHP.Split(',')[0]),
                              0, 0, //IHP90 PLHP90
                              double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000,
                              0, 0, //ACDT80 ACDT90
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000,
                              0, 0, //CCDT80 CCDT90
                              double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[3]), double.Parse(jzhxCY_data.PLHP.Split(',')[4]), double.Parse(jzhxCY_data.PLHP.Split(',')[5]),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", mainPanel.nowUser.userName);
                        }
                        else if (jzhxCY_data.LX == "LUGDOWN100")
                        {
                           // Same LUGDOWN100 layout as the previous area, with eight elements from
                           // each list; an ACDT element of 1.5, for example, is sent as 1500.
                           jzhx_cy = mainPanel.zkytQj2022.cyccgjzj(mainPanel.zkytwebinf.regcode, DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMdd")
                              , DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"), jzhxCY_data.DIW, double.Parse(jzhxCY_data.IHP.Split(',')[0]),
                              double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000,
                              double.Parse(jzhxCY_data.ACDT.Split(',')[6]) * 1000, double.Parse(jzhxCY_data.ACDT.Split(',')[7]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000,
                              double.Parse(jzhxCY_data.CCDT.Split(',')[6]) * 1000, double.Parse(jzhxCY_data.CCDT.Split(',')[7]) * 1000,
                              double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[1]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[3]), double.Parse(jzhxCY_data.PLHP.Split(',')[4]), double.Parse(jzhxCY_data.PLHP.Split(',')[5]),
                              double.Parse(jzhxCY_data.PLHP.Split(',')[6]), double.Parse(jzhxCY_data.PLHP.Split(',')[7]),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0",
                              DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyyMMddHHmmss"),
                              jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0", mainPanel.nowUser.userName);
                        }
                        // As in the previous area, the reply from the chosen LX branch is parsed
                        // into result and msg.
                        mainPanel.xmlanalysis.ReadACKString(jzhx_cy, ref result, ref msg);
                     }
                     else if (mainPanel.zkytwebinf.add == "曲靖2018") //曲靖2018
                     {
                        // This picks the same fields as the WC-flag branches above, in a different
                        // order. The order is CCDT 0, ACDT 0, CCDT 2, ACDT 2, PLHP 0 and 2, IHP 0
                        // and 2, DIW, the two WC flags against 7, the BDJG flag, then both times
                        // as yyyy-MM-dd HH:mm:ss.
                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2018.cgjzj(mainPanel.zkytwebinf.regcode, double.Parse(jzhxCY_data.CCDT.Split(',')[0]),
                           double.Parse(jzhxCY_data.ACDT.Split(',')[0]), double.Parse(jzhxCY_data.CCDT.Split(',')[2]),
                           double.Parse(jzhxCY_data.ACDT.Split(',')[2]), double.Parse(jzhxCY_data.PLHP.Split(',')[0]), double.Parse(jzhxCY_data.PLHP.Split(',')[2]), double.Parse(jzhxCY_data.IHP.Split(',')[0]),
                           double.Parse(jzhxCY_data.IHP.Split(',')[2]), jzhxCY_data.DIW, double.Parse(jzhxCY_data.WC.Split(',')[0]) < 7 ? "1" : "0",
                           double.Parse(jzhxCY_data.WC.Split(',')[2]) < 7 ? "1" : "0", jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1",
                           DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"),
                           DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                     }
                     // Logged after any area branch, including one that matched nothing, so an
                     // empty result here can also mean that no branch ran.
                     INIIO.saveLogInf("联网信息：上传测功机自检成功:result=" + result + "");
                  }
                  catch (Exception ex)
                  {
                     // Only the exception message is logged; the local save stays in place and the
                     // method goes on to return true.
                     INIIO.saveLogInf("联网信息：上传测功机自检数据异常:" + ex.Message);
                  }
               }
               else if (mainPanel.NetMode == "东软联网")
               {
                  // Only the V5.0 area setting uploads; any other AREA value does nothing in this
                  // mode.
                  if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                  {
                     string errCode = "", errMsg = "";
                     // The result and the reordered process table, which may be null, go in one
                     // call.
                     mainPanel.neusoftv50.UploadCYJZHX(jzhxCY_data, dataseconds_jzhx_cy, ref errCode, ref errMsg);
                  }
               }
               else if (mainPanel.NetMode == "九江联网")
               {
                  // berror is set only inside an LX branch. If building either object throws, the
                  // catch below returns before berror is read, so a true berror at the send means
                  // both objects exist.
                  bool berror = false;
                  JjWebClient.JjSelfCheckResultData jszjData = null;
                  JjWebClient.JjSelfCheckProcessData jszjData_process = null;
                  try
                  {
                     // Both lugdown variants share the code "C_JZHX", and GAS uses "Q_JZHX"; the
                     // result object and the process object get the same code.
                     if (jzhxCY_data.LX == "LUGDOWN80" || jzhxCY_data.LX == "LUGDOWN100")//标定滑行
                     {
                        berror = true;
                        // The result object is built from the saved model rather than from
                        // jzhxCY_data, and the process object is given null instead of the row
                        // table.
                        jszjData = new JjWebClient.JjSelfCheckResultData("C_JZHX", model);
                        jszjData_process = new JjWebClient.JjSelfCheckProcessData("C_JZHX", null);
                     }
                     else if (jzhxCY_data.LX == "GAS")
                     {
                        berror = true;
                        jszjData = new JjWebClient.JjSelfCheckResultData("Q_JZHX", model);
                        jszjData_process = new JjWebClient.JjSelfCheckProcessData("Q_JZHX", null);
                     }
                     else
                     {
                        // An unsupported LX shows a message and leaves berror false. It then ends
                        // in the failure log below with an empty errMsg.
                        MessageBox.Show("非九江联网要求上传项目");
                     }
                  }
                  catch (Exception ex)
                  {
                     // A failure to build the upload objects returns false even though the record
                     // and the process rows were already saved. Msg still holds the success text.
                     MessageBox.Show("初始化九江联网加载滑行上传数据出错");
                     INIIO.saveLogInf("初始化九江联网加载滑行上传数据出错，错误信息：\r\n" + ex.Message);
                     return false;
                  }
                  string errMsg = "";
                  // The station argument is stationid and lineid joined as text, so "3201" and
                  // "02" give "320102". Because && short-circuits, a false berror skips the call,
                  // and jszjData and jszjData_process are read only when they were built.
                  if (berror && mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid+ mainPanel.lineid, jszjData.zjlx_code, jszjData.zjjg,
                     jszjData.result_data, jszjData_process.process_data, ref errMsg))
                  {
                     INIIO.saveLogInf("九江联网自检：上传加载滑行检查结果数据成功");
                  }
                  else
                  {
                     INIIO.saveLogInf("九江联网自检：上传加载滑行检查结果数据失败，原因：\r\n" + errMsg);
                  }
               }
               else if (mainPanel.NetMode == "安徽联网")
               {
                  // errCode starts at 0 and errMsg starts empty; the call fills both, and they
                  // reach the log only on failure.
                  int errCode = 0;
                  string errMsg = "";
                  // The line id and the whole jzhxCY_data go out together with the value
                  // syncinf.getOperatorID returns for the current user name.
                  if (!mainPanel.ahinterface.Send_SELFCHECK_CGJ_Diesel(mainPanel.lineid, jzhxCY_data,
                     mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errCode, ref errMsg))
                  {
                     INIIO.saveLogInf("[上传柴油加载滑行标定信息]:失败\r\n" + "错误代码：" + errCode + "\r\n错误信息：" + errMsg);
                  }
                  else
                  {
                     INIIO.saveLogInf("[上传柴油加载滑行标定信息]:成功\r\n");
                  }
               }
               else if (mainPanel.NetMode == "潍坊联网")
               {
                  string jylx = "1";
                  bool isqy = false, iscy = false;
                  // GAS-type (VMAS or ASM) capability gives 1, diesel loaded (JZJS heavy or light)
                  // gives 2, and both give 3. For example, VMAS "Y" with JZJS_LIGHT "Y" gives "3".
                  // With neither set, jylx stays "1".
                  isqy = (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y");
                  iscy = (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y");
                  if (isqy && iscy)
                     jylx = "3";
                  else if (isqy)
                     jylx = "1";
                  else if (iscy)
                     jylx = "2";

                  string errMsg = "";
                  string fxbg = "";
                  // The computed jylx, the current user, equipmodel and jzhxCY_data go in one
                  // call. A failure logs errMsg, and a success writes a fixed log line.
                  if (!mainPanel.wfinterface.sendJzhxCheck(jylx, mainPanel.nowUser.userName, mainPanel.equipmodel, jzhxCY_data, ref errMsg, ref fxbg))
                  {
                     INIIO.saveLogInf("发送柴油加载滑行检查信息失败：" + errMsg);
                  }
                  else
                  {
                     INIIO.saveLogInf("发送柴油加载滑行检查信息成功");
                  }

               }
               else if (mainPanel.NetMode == "长沙联网")
               {
                  string errMsg = "";
                  string fxbg = "";
                  // This mode sends "2" in the position where the mode above sends the computed
                  // jylx, whatever the line supports.
                  if (!mainPanel.csinter.sendJzhxCheck("2", mainPanel.nowUser.userName, mainPanel.equipmodel, jzhxCY_data, ref errMsg, ref fxbg))
                  {
                     INIIO.saveLogInf("发送柴油加载滑行检查信息失败：" + errMsg);
                  }
                  else
                  {
                     INIIO.saveLogInf("发送柴油加载滑行检查信息成功");
                  }
               }
               else if (mainPanel.NetMode == "南华联网V301")
               {
                  // lxid is 1 for GAS and 2 for either lugdown type. Any other LX leaves it 0 and
                  // the table empty, and the send below still runs with them.
                  int lxid = 0;//汽油加载滑行，柴油加载滑行
                  // Hashtable.Add throws on a repeated key, so each key may be added only once per
                  // branch. Such an exception is not caught in this mode and makes the method
                  // return false.
                  Hashtable table = new Hashtable();
                  if (jzhxCY_data.LX == "GAS")
                  {
                     lxid = 1;
                     // "不合格" or "0" yields "0". Any other BDJG is reported as a
                     // pass.
                     table.Add("Judge", jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1");
                     // DemarcationTime is the moment of upload, not StartTime, while both Const
                     // start times below carry the stored StartTime text as is.
                     table.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                     table.Add("Operator", mainPanel.nowUser.userName);
                     table.Add("LineNumber", mainPanel.nhwebinf.lineid);
                     table.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                     table.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                     table.Add("EquipmentName", "测功机");
                     // If DIW holds a fraction, the int cast drops it, so 907.8 is sent as 907.
                     table.Add("DIW", (int)jzhxCY_data.DIW);
                     // IHP and PLHP elements are sent as their raw text; only ACDT and CCDT are
                     // parsed and converted.
                     table.Add("IHP2540", jzhxCY_data.IHP.Split(',')[0]);
                     table.Add("Const40StartTime", jzhxCY_data.StartTime);
                     table.Add("PLHP40", jzhxCY_data.PLHP.Split(',')[0]);
                     // ACDT and CCDT are multiplied by 1000 and then truncated by the int cast:
                     // 12.3456 becomes 12345.6 and then 12345.
                     table.Add("ACDT40", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000));
                     table.Add("CCDT40", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000));
                     // The per-point judgement here is "1" only when the PD element is the text
                     // "合格", so a PD element of "1" sends "0".
                     table.Add("Const40Judge", jzhxCY_data.PD.Split(',')[0] == "合格" ? "1" : "0");
                     table.Add("IHP5025", jzhxCY_data.IHP.Split(',')[1]);
                     table.Add("Const25StartTime", jzhxCY_data.StartTime);
                     table.Add("PLHP25", jzhxCY_data.PLHP.Split(',')[1]);
                     table.Add("ACDT25", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000));
                     table.Add("CCDT25", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000));
                     table.Add("Const25Judge", jzhxCY_data.PD.Split(',')[1] == "合格" ? "1" : "0");
                  }
                  else if (jzhxCY_data.LX == "LUGDOWN80")
                  {
                     // Both lugdown types report lxid 2; they differ only in how many points fill
                     // the table.
                     lxid = 2;
                     table.Add("Judge", jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1");
                     table.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                     table.Add("Operator", mainPanel.nowUser.userName);
                     table.Add("LineNumber", mainPanel.nhwebinf.lineid);
                     table.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                     table.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                     table.Add("EquipmentName", "测功机");
                     table.Add("DIW", (int)jzhxCY_data.DIW);
                     // The header keys match the GAS branch except for the single IHP and
                     // ConstStartTime keys, which take IHP element 0 and the raw StartTime.
                     table.Add("IHP", jzhxCY_data.IHP.Split(',')[0]);
                     table.Add("ConstStartTime", jzhxCY_data.StartTime);
                     // The six measured points fill keys 70 down to 20 in order, with element 0
                     // going to the 70 key. The 90 and 80 keys get the string "0"; measured PLHP
                     // values go in as text, and ACDT and CCDT as ints.
                     table.Add("PLHP90", "0");
                     table.Add("PLHP80", "0");
                     table.Add("PLHP70", jzhxCY_data.PLHP.Split(',')[0]);
                     table.Add("PLHP60", jzhxCY_data.PLHP.Split(',')[1]);
                     table.Add("PLHP50", jzhxCY_data.PLHP.Split(',')[2]);
                     table.Add("PLHP40", jzhxCY_data.PLHP.Split(',')[3]);
                     table.Add("PLHP30", jzhxCY_data.PLHP.Split(',')[4]);
                     table.Add("PLHP20", jzhxCY_data.PLHP.Split(',')[5]);
                     table.Add("ACDT90", "0");
                     table.Add("ACDT80", "0");
                     // Scaling and truncation follow the GAS branch, so an ACDT element of 3.2101
                     // is sent as 3210.
                     table.Add("ACDT70", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000));
                     table.Add("ACDT60", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000));
                     table.Add("ACDT50", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000));
                     table.Add("ACDT40", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000));
                     table.Add("ACDT30", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000));
                     table.Add("ACDT20", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000));
                     table.Add("CCDT90", "0");
                     table.Add("CCDT80", "0");
                     table.Add("CCDT70", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000));
                     table.Add("CCDT60", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000));
                     table.Add("CCDT50", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000));
                     table.Add("CCDT40", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000));
                     table.Add("CCDT30", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000));
                     table.Add("CCDT20", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000));
                  }
                  else if (jzhxCY_data.LX == "LUGDOWN100")
                  {
                     // All eight points are present, so keys 90 down to 20 take elements 0 to 7 in
                     // order with no placeholders. Every list needs at least eight elements.
                     lxid = 2;
                     table.Add("Judge", jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1");
                     table.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                     table.Add("Operator", mainPanel.nowUser.userName);
                     table.Add("LineNumber", mainPanel.nhwebinf.lineid);
                     table.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                     table.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                     table.Add("EquipmentName", "测功机");
                     table.Add("DIW", (int)jzhxCY_data.DIW);
                     table.Add("IHP", jzhxCY_data.IHP.Split(',')[0]);
                     table.Add("ConstStartTime", jzhxCY_data.StartTime);
                     table.Add("PLHP90", jzhxCY_data.PLHP.Split(',')[0]);
                     table.Add("PLHP80", jzhxCY_data.PLHP.Split(',')[1]);
                     table.Add("PLHP70", jzhxCY_data.PLHP.Split(',')[2]);
                     table.Add("PLHP60", jzhxCY_data.PLHP.Split(',')[3]);
                     table.Add("PLHP50", jzhxCY_data.PLHP.Split(',')[4]);
                     table.Add("PLHP40", jzhxCY_data.PLHP.Split(',')[5]);
                     table.Add("PLHP30", jzhxCY_data.PLHP.Split(',')[6]);
                     table.Add("PLHP20", jzhxCY_data.PLHP.Split(',')[7]);
                     table.Add("ACDT90", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000));
                     table.Add("ACDT80", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000));
                     table.Add("ACDT70", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000));
                     table.Add("ACDT60", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000));
                     table.Add("ACDT50", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000));
                     table.Add("ACDT40", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000));
                     table.Add("ACDT30", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[6]) * 1000));
                     table.Add("ACDT20", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[7]) * 1000));
                     table.Add("CCDT90", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000));
                     table.Add("CCDT80", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000));
                     table.Add("CCDT70", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000));
                     table.Add("CCDT60", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000));
                     table.Add("CCDT50", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000));
                     table.Add("CCDT40", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000));
                     table.Add("CCDT30", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[6]) * 1000));
                     table.Add("CCDT20", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[7]) * 1000));

                  }
                  // ok_flag starts at 1. The upload counts as failed when the call returns false
                  // or leaves ok_flag at 1, so success requires the callee to change it. Only
                  // failures are logged: lxid 1 picks the first label, and any other value, 0
                  // included, picks the second.
                  int ok_flag = 1;
                  string errMsg = "";
                  if (!mainPanel.nhinterface_new.SendDermacateResult(lxid, table, ref ok_flag, ref errMsg) || ok_flag == 1)
                  {
                     INIIO.saveLogInf("南华联网New加载滑行(" + (lxid == 1 ? "汽油" : "柴油") + ")检查上传失败：Back_Code:" + ok_flag + "|ErrorInf:" + errMsg);
                  }
               }
               else if (mainPanel.NetMode == "江西上饶联网")
               {
                  // context_8 holds the upload type code. It stays empty for an LX outside the
                  // three handled values, and the upload is then replaced by a log line.
                  string context_8 = "";
                  Hashtable context = new Hashtable();
                  context.Add("tsNo", mainPanel.stationid);
                  // testLineNo joins stationid and lineid as text.
                  context.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                  // DIW goes in as its own value here, without the int cast used in other modes.
                  context.Add("dIW", jzhxCY_data.DIW);
                  if (jzhxCY_data.LX == "GAS")
                  {
                     // adjustDate is today's date, while the start and end times below come from
                     // the test record.
                     context.Add("adjustDate", DateTime.Now.ToString("yyyy-MM-dd"));
                     // The GAS values are the raw text of elements 0 and 1, with no scaling or
                     // reformatting.
                     context.Add("aCDT40", jzhxCY_data.ACDT.Split(',')[0]);
                     context.Add("aCDT25", jzhxCY_data.ACDT.Split(',')[1]);
                     context.Add("pLHP40", jzhxCY_data.PLHP.Split(',')[0]);
                     context.Add("pLHP25", jzhxCY_data.PLHP.Split(',')[1]);
                     context.Add("cCDT40", jzhxCY_data.CCDT.Split(',')[0]);
                     context.Add("cCDT25", jzhxCY_data.CCDT.Split(',')[1]);
                     context.Add("iHP40", jzhxCY_data.IHP.Split(',')[0]);
                     context.Add("iHP25", jzhxCY_data.IHP.Split(',')[1]);
                     // result40 and result25 are "1" only for a PD element of exactly "合格".
                     context.Add("result40", (jzhxCY_data.PD.Split(',')[0] == "合格" ? "1" : "0"));
                     context.Add("result25", (jzhxCY_data.PD.Split(',')[1] == "合格" ? "1" : "0"));
                     context.Add("adjustResult", jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1");
                     context.Add("adjustTimeStart", DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                     context.Add("adjustTimeEnd", DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
                     context.Add("remark", "");
                     context_8 = "QY_JZHX";
                  }
                  else if (jzhxCY_data.LX == "LUGDOWN80")
                  {
                     // LUGDOWN80 sends only a start time, formatted as yyyy-MM-dd HH:mm:ss; this
                     // branch has no end-time or date key.
                     context.Add("starttime", DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                     // The loop runs for i = 3, 2, 1 and writes the same ACDT and CCDT values
                     // under the prefixes p30, p20 and p10. For example, p30aCDT70, p20aCDT70 and
                     // p10aCDT70 all hold element 0 of ACDT. Each value is multiplied by 1000 and
                     // formatted with "0", which rounds rather than truncates, so 12.3456 gives
                     // "12346".
                     for (int i = 3; i > 0; i--)
                     {
                        // The 90 and 80 positions carry the integer 0 while the measured positions
                        // carry text, since LUGDOWN80 has no values for them.
                        context.Add("p" + i.ToString() + "0aCDT90", 0);
                        context.Add("p" + i.ToString() + "0aCDT80", 0);
                        context.Add("p" + i.ToString() + "0aCDT70", (double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT60", (double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT50", (double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT40", (double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT30", (double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT20", (double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT90", 0);
                        context.Add("p" + i.ToString() + "0cCDT80", 0);
                        context.Add("p" + i.ToString() + "0cCDT70", (double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT60", (double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT50", (double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT40", (double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT30", (double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT20", (double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                     }
                     // PLHP is written once, not per prefix, and formatted to two decimals, so 3.4
                     // becomes "3.40"; the 90 and 80 keys again get integer 0.
                     context.Add("pLHP90", 0);
                     context.Add("pLHP80", 0);
                     context.Add("pLHP70", double.Parse(jzhxCY_data.PLHP.Split(',')[0]).ToString("0.00"));
                     context.Add("pLHP60", double.Parse(jzhxCY_data.PLHP.Split(',')[1]).ToString("0.00"));
                     context.Add("pLHP50", double.Parse(jzhxCY_data.PLHP.Split(',')[2]).ToString("0.00"));
                     context.Add("pLHP40", double.Parse(jzhxCY_data.PLHP.Split(',')[3]).ToString("0.00"));
                     context.Add("pLHP30", double.Parse(jzhxCY_data.PLHP.Split(',')[4]).ToString("0.00"));
                     context.Add("pLHP20", double.Parse(jzhxCY_data.PLHP.Split(',')[5]).ToString("0.00"));
                     // result100 and result80 are "1" for BDJG "1" or "合格", and result is "0" for
                     // "不合格" or "0".
                     context.Add("result100", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0");
                     context.Add("result80", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0");
                     context.Add("result", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1"));
                     context_8 = "CY_JZHX";
                  }
                  else if (jzhxCY_data.LX == "LUGDOWN100")
                  {
                     // LUGDOWN100 fills all eight positions, with elements 0 to 7 going to 90 down
                     // to 20. It uses a different type code from LUGDOWN80, although the keys are
                     // the same.
                     context.Add("starttime", DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                     for (int i = 3; i > 0; i--)
                     {
                        // This is the same three-prefix loop with "0" rounding as the LUGDOWN80
                        // branch, without zero placeholders.
                        context.Add("p" + i.ToString() + "0aCDT90", (double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT80", (double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT70", (double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT60", (double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT50", (double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT40", (double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT30", (double.Parse(jzhxCY_data.ACDT.Split(',')[6]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0aCDT20", (double.Parse(jzhxCY_data.ACDT.Split(',')[7]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT90", (double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT80", (double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT70", (double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT60", (double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT50", (double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT40", (double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT30", (double.Parse(jzhxCY_data.CCDT.Split(',')[6]) * 1000).ToString("0"));
                        context.Add("p" + i.ToString() + "0cCDT20", (double.Parse(jzhxCY_data.CCDT.Split(',')[7]) * 1000).ToString("0"));
                     }
                     // All eight PLHP positions get two decimals. A list shorter than eight
                     // elements throws, and with no catch in this mode the method returns false.
                     context.Add("pLHP90", double.Parse(jzhxCY_data.PLHP.Split(',')[0]).ToString("0.00"));
                     context.Add("pLHP80", double.Parse(jzhxCY_data.PLHP.Split(',')[1]).ToString("0.00"));
                     context.Add("pLHP70", double.Parse(jzhxCY_data.PLHP.Split(',')[2]).ToString("0.00"));
                     context.Add("pLHP60", double.Parse(jzhxCY_data.PLHP.Split(',')[3]).ToString("0.00"));
                     context.Add("pLHP50", double.Parse(jzhxCY_data.PLHP.Split(',')[4]).ToString("0.00"));
                     context.Add("pLHP40", double.Parse(jzhxCY_data.PLHP.Split(',')[5]).ToString("0.00"));
                     context.Add("pLHP30", double.Parse(jzhxCY_data.PLHP.Split(',')[6]).ToString("0.00"));
                     context.Add("pLHP20", double.Parse(jzhxCY_data.PLHP.Split(',')[7]).ToString("0.00"));
                     context.Add("result100", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0");
                     context.Add("result80", jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格" ? "1" : "0");
                     context.Add("result", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0" ? "0" : "1"));
                     context_8 = "CY_JSGL";
                  }
                  // A non-empty type code means one of the three branches filled the table, and
                  // the upload goes out under that code.
                  if (context_8 != "")
                  {
                     // On failure, the reason is read from the control's ErrorInfo and both logged
                     // and shown to the user; success is only logged.
                     if (mainPanel.jxsr_web_control.UploadSelfCheckData(context_8, context))
                     {
                        INIIO.saveLogInf("江西上饶联网自检" + context_8 + "上传成功");
                     }
                     else
                     {
                        INIIO.saveLogInf("江西上饶联网自检" + context_8 + "上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                        MessageBox.Show("加载滑行自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                     }
                  }
                  else
                     INIIO.saveLogInf("江西上饶联网自检" + context_8 + "上传生成上传数据失败");
               }
               else if (mainPanel.NetMode == "龙游联网")
               {
                  // This mode builds one flat table whatever LX is, reading elements 0, 2 and 5 of
                  // IHP, PLHP, CCDT, ACDT and WC. Every one of those lists needs at least six
                  // elements, or the method throws and returns false.
                  Hashtable ht = new Hashtable();//信息
                  ht.Add("typecode", "1");
                  ht.Add("stationcode", mainPanel.stationid);
                  ht.Add("testline", mainPanel.lineid);
                  // Only the text before the first underscore of CGJBH is sent, so "AB12_3" gives
                  // "AB12", and a value without an underscore is sent whole.
                  ht.Add("testdevicecode", mainPanel.equipmodel.CGJBH.Split('_')[0]);
                  ht.Add("testdevicetype", "1");
                  ht.Add("testdevicename", "底盘测功机");
                  ht.Add("opcode", "11");
                  ht.Add("operator", mainPanel.nowUser.userName);
                  // The operator id is the value outlookdal.getUserID returns for the current user
                  // name.
                  ht.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                  // optime is the upload time, while opstime and opetime carry the stored
                  // StartTime and EndTime text unchanged.
                  ht.Add("optime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                  ht.Add("opstime", jzhxCY_data.StartTime);
                  ht.Add("opetime", jzhxCY_data.EndTime);
                  // result is "0" only for "不合格" or "0"; any other BDJG is reported as a pass.
                  ht.Add("result", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                  ht.Add("memo", "");
                  ht.Add("exti01", "1");
                  ht.Add("exti02", "1");
                  ht.Add("exti03", "3");
                  // exti01 to exti03 are fixed strings and exti04 and exti05 are fixed integers.
                  // The pairs extn03/04, extn10/11 and extn19/20 are fixed texts placed ahead of
                  // each point's values.
                  ht.Add("exti04", 3);
                  ht.Add("exti05", 4);
                  // DIW is formatted with no decimals, which rounds, so a fractional 907.6 becomes
                  // "908".
                  ht.Add("extn01", jzhxCY_data.DIW.ToString("0"));
                  ht.Add("extn03", "80"); ht.Add("extn04", "60");
                  // The first point uses element 0 of each list, sent as raw text.
                  ht.Add("extn05", jzhxCY_data.IHP.Split(',')[0]);
                  ht.Add("extn06", jzhxCY_data.PLHP.Split(',')[0]);
                  ht.Add("extn07", jzhxCY_data.CCDT.Split(',')[0]);
                  ht.Add("extn08", jzhxCY_data.ACDT.Split(',')[0]);
                  ht.Add("extn09", jzhxCY_data.WC.Split(',')[0]);
                  // A point passes ("1") when its WC value is at most XZ and fails ("0") when it
                  // is greater. With XZ 7, WC 6.5 gives "1" and WC 7.2 gives "0"; WC must parse as
                  // a number.
                  if (double.Parse(jzhxCY_data.WC.Split(',')[0]) > jzhxCY_data.XZ)
                     ht.Add("extn17", "0");
                  else
                     ht.Add("extn17", "1");
                  ht.Add("extn10", "60"); ht.Add("extn11", "40");
                  // The second point reads element 2 of each list and skips element 1.
                  ht.Add("extn12", jzhxCY_data.IHP.Split(',')[2]);
                  ht.Add("extn13", jzhxCY_data.PLHP.Split(',')[2]);
                  ht.Add("extn14", jzhxCY_data.CCDT.Split(',')[2]);
                  ht.Add("extn15", jzhxCY_data.ACDT.Split(',')[2]);
                  ht.Add("extn16", jzhxCY_data.WC.Split(',')[2]);
                  // Same comparison against XZ, for element 2 of WC.
                  if (double.Parse(jzhxCY_data.WC.Split(',')[2]) > jzhxCY_data.XZ)
                     ht.Add("extn18", "0");
                  else
                     ht.Add("extn18", "1");
                  ht.Add("extn19", "40"); ht.Add("extn20", "20");
                  // The third point reads element 5 of each list, so a five-element string throws
                  // here.
                  ht.Add("extn21", jzhxCY_data.IHP.Split(',')[5]);
                  ht.Add("extn22", jzhxCY_data.PLHP.Split(',')[5]);
                  ht.Add("extn23", jzhxCY_data.CCDT.Split(',')[5]);
                  ht.Add("extn24", jzhxCY_data.ACDT.Split(',')[5]);
                  ht.Add("extn25", jzhxCY_data.WC.Split(',')[5]);
                  // Same comparison against XZ, for element 5 of WC.
                  if (double.Parse(jzhxCY_data.WC.Split(',')[5]) > jzhxCY_data.XZ)
                     ht.Add("extn26", "0");
                  else
                     ht.Add("extn26", "1");

                  string errmsg = "";

                  // errmsg is filled by the call and logged only when the upload fails.
                  if (mainPanel.lanvora_control.UploadSelfCheckData(ht, ref errmsg))
                  {
                     INIIO.saveLogInf("龙游联网柴油加载滑行自检上传成功");
                  }
                  else
                  {
                     INIIO.saveLogInf("龙游联网柴油加载滑行自检上传失败：" + errmsg);
                  }
               }
               else if (mainPanel.NetMode == "星盾联网")
               {
                  // Failures while building or sending are caught below and logged, so this mode
                  // never makes the method return false.
                  try
                  {
                     string type_name = "";

                     Hashtable context = new Hashtable();
                     // The station and line ids come from hnhywebinf here, not from the mainPanel
                     // fields most other modes use.
                     context.Add("tsNo", mainPanel.hnhywebinf.stationid);
                     context.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                     // jcrq is today's date and hxjckssj is the test's start time, both in compact
                     // form; DIW is truncated to int as jbgl.
                     context.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                     context.Add("hxjckssj", DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyyMMddHHmmss"));
                     context.Add("jbgl", (int)jzhxCY_data.DIW);

                     if (jzhxCY_data.LX == "GAS")
                     {
                        context.Add("ihpgl1", jzhxCY_data.IHP.Split(',')[0]);
                        context.Add("fjssgl1", jzhxCY_data.PLHP.Split(',')[0]);
                        // ACDT and CCDT are scaled by 1000 and truncated by the cast, so 9.8765
                        // becomes 9876.
                        context.Add("sjhxsj1", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000));
                        context.Add("myhxsj1", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000));
                        // hxjcjg1 is "1" only when the first PD element is exactly "合格".
                        context.Add("hxjcjg1", jzhxCY_data.PD.Split(',')[0] == "合格" ? "1" : "0");

                        context.Add("ihpgl2", jzhxCY_data.IHP.Split(',')[1]);
                        context.Add("fjssgl2", jzhxCY_data.PLHP.Split(',')[1]);
                        context.Add("sjhxsj2", (int)(double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000));
                        context.Add("myhxsj2", (int)(double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000));
                        // hxjcjg2 is "0" only for "不合格" or "0", so any other text in the second PD
                        // element counts as a pass.
                        context.Add("hxjcjg2", (jzhxCY_data.PD.Split(',')[1] == "不合格" || jzhxCY_data.PD.Split(',')[1] == "0" ? "0" : "1"));
                        type_name = "JZHX_QY";
                     }
                     else if (jzhxCY_data.LX == "LUGDOWN80")
                     {
                        // The loop writes the same values under three prefixes, so sjhxsj301,
                        // sjhxsj201 and sjhxsj101 hold identical data; the last two digits run
                        // from 01 to 08 across the eight positions.
                        for (int i = 3; i > 0; i--)
                        {

                           // Positions 01 and 02 carry integer 0. Elements 0 to 5 fill positions
                           // 03 to 08, multiplied by 1000 and rounded by "0".
                           context.Add("sjhxsj" + i.ToString() + "01", 0);
                           context.Add("sjhxsj" + i.ToString() + "02", 0);
                           context.Add("sjhxsj" + i.ToString() + "03", (double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "04", (double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "05", (double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "06", (double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "07", (double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "08", (double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000).ToString("0"));

                           context.Add("myhxsj" + i.ToString() + "01", 0);
                           context.Add("myhxsj" + i.ToString() + "02", 0);
                           context.Add("myhxsj" + i.ToString() + "03", (double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "04", (double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "05", (double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "06", (double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "07", (double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "08", (double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                        }
                        // fjssgl1 and fjssgl2 are integer 0, and fjssgl3 to fjssgl8 take PLHP
                        // elements 0 to 5 with two decimals.
                        context.Add("fjssgl1", 0);
                        context.Add("fjssgl2", 0);
                        context.Add("fjssgl3", double.Parse(jzhxCY_data.PLHP.Split(',')[0]).ToString("0.00"));
                        context.Add("fjssgl4", double.Parse(jzhxCY_data.PLHP.Split(',')[1]).ToString("0.00"));
                        context.Add("fjssgl5", double.Parse(jzhxCY_data.PLHP.Split(',')[2]).ToString("0.00"));
                        context.Add("fjssgl6", double.Parse(jzhxCY_data.PLHP.Split(',')[3]).ToString("0.00"));
                        context.Add("fjssgl7", double.Parse(jzhxCY_data.PLHP.Split(',')[4]).ToString("0.00"));
                        context.Add("fjssgl8", double.Parse(jzhxCY_data.PLHP.Split(',')[5]).ToString("0.00"));

                        // Both judgement keys come from BDJG here, not from PD, and are "0" only
                        // for "不合格" or "0".
                        context.Add("hxjcjg1", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                        context.Add("hxjcjg2", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                        type_name = "JZHX_CY";
                     }
                     else if (jzhxCY_data.LX == "LUGDOWN100")
                     {
                        for (int i = 3; i > 0; i--)
                        {

                           // All eight positions are filled from elements 0 to 7, again repeated
                           // under the three prefixes.
                           context.Add("sjhxsj" + i.ToString() + "01", (double.Parse(jzhxCY_data.ACDT.Split(',')[0]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "02", (double.Parse(jzhxCY_data.ACDT.Split(',')[1]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "03", (double.Parse(jzhxCY_data.ACDT.Split(',')[2]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "04", (double.Parse(jzhxCY_data.ACDT.Split(',')[3]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "05", (double.Parse(jzhxCY_data.ACDT.Split(',')[4]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "06", (double.Parse(jzhxCY_data.ACDT.Split(',')[5]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "07", (double.Parse(jzhxCY_data.ACDT.Split(',')[6]) * 1000).ToString("0"));
                           context.Add("sjhxsj" + i.ToString() + "08", (double.Parse(jzhxCY_data.ACDT.Split(',')[7]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "01", (double.Parse(jzhxCY_data.CCDT.Split(',')[0]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "02", (double.Parse(jzhxCY_data.CCDT.Split(',')[1]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "03", (double.Parse(jzhxCY_data.CCDT.Split(',')[2]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "04", (double.Parse(jzhxCY_data.CCDT.Split(',')[3]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "05", (double.Parse(jzhxCY_data.CCDT.Split(',')[4]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "06", (double.Parse(jzhxCY_data.CCDT.Split(',')[5]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "07", (double.Parse(jzhxCY_data.CCDT.Split(',')[6]) * 1000).ToString("0"));
                           context.Add("myhxsj" + i.ToString() + "08", (double.Parse(jzhxCY_data.CCDT.Split(',')[7]) * 1000).ToString("0"));
                        }
                        // All eight PLHP elements are sent with two decimals, so 5.1 becomes
                        // "5.10".
                        context.Add("fjssgl1", double.Parse(jzhxCY_data.PLHP.Split(',')[0]).ToString("0.00"));
                        context.Add("fjssgl2", double.Parse(jzhxCY_data.PLHP.Split(',')[1]).ToString("0.00"));
                        context.Add("fjssgl3", double.Parse(jzhxCY_data.PLHP.Split(',')[2]).ToString("0.00"));
                        context.Add("fjssgl4", double.Parse(jzhxCY_data.PLHP.Split(',')[3]).ToString("0.00"));
                        context.Add("fjssgl5", double.Parse(jzhxCY_data.PLHP.Split(',')[4]).ToString("0.00"));
                        context.Add("fjssgl6", double.Parse(jzhxCY_data.PLHP.Split(',')[5]).ToString("0.00"));
                        context.Add("fjssgl7", double.Parse(jzhxCY_data.PLHP.Split(',')[6]).ToString("0.00"));
                        context.Add("fjssgl8", double.Parse(jzhxCY_data.PLHP.Split(',')[7]).ToString("0.00"));

                        context.Add("hxjcjg1", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                        context.Add("hxjcjg2", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                        type_name = "JZHX_CY";
                     }
                     else
                        INIIO.saveLogInf("返回数据格式类型未知，不进行联网上传");

                     // pdjg and jcry are added even when LX was not recognised; in that case
                     // type_name stays empty and nothing is sent.
                     context.Add("pdjg", (jzhxCY_data.BDJG == "不合格" || jzhxCY_data.BDJG == "0") ? "0" : "1");
                     context.Add("jcry", mainPanel.nowUser.userName);
                     if (type_name != "")
                     {
                        string err_msg = "";
                        // A false return is logged with err_msg, and success writes nothing.
                        if (!mainPanel.hninterface.UploadZjBdLogs20200516(context, type_name, ref err_msg))
                        {
                           INIIO.saveLogInf("衡阳联网上传加载滑行(" + type_name + ")检查失败：" + err_msg);
                        }
                     }
                  }
                  catch (System.Exception ext)
                  {
                     // This catches exceptions from both building and sending, such as a failed
                     // parse or a short list, and logs only the message.
                     INIIO.saveLogInf("衡阳联网发送测功机加载滑行出错：" + ext.Message);
                  }
               }
               else if (mainPanel.NetMode == "真远科技联网")
               {
                  string result = "", msg = "";
                  // The line id, the current user and the whole jzhxCY_data go out in one call;
                  // result and msg reach the log only on failure.
                  if (mainPanel.zy_web_control.writeSelfCheck_JZHX_CY(mainPanel.lineid, mainPanel.nowUser.userName, jzhxCY_data, ref result, ref msg))
                  {
                     INIIO.saveLogInf("发送加载滑行[柴油]检查信息成功");
                  }
                  else
                  {
                     INIIO.saveLogInf("发送加载滑行[柴油]检查信息失败,code="
                        + result + ",msg=" + msg);
                  }
               }
               else if (mainPanel.NetMode == "大理联网")
               {
                  // num11 is the value GetZJTodayNumber returns for zjlx[2], and the same value is
                  // given to both sends below.
                  int num11 =save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx [2]);
                  string result_code = "", result_msg = "";
                  // Process data goes first, and only when rows exist. Its failure shows a message
                  // but does not stop the result send.
                  if(dataseconds_jzhx_cy!=null && dataseconds_jzhx_cy.Rows.Count>0)
                  {
                     if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_jzhx_cy, DlWebClient.daliInterface.enum_dalizjlx.zj_cyjzhx
                        , num11, mainPanel.nowUser.userName, out result_code, out result_msg))
                     {
                        MessageBox.Show("发送zj_cyjzhx自检过程数据失败\r\ncode:"+ result_code+"\r\nmsg:"+result_msg);
                     }
                  }
                  // result_code and result_msg carry over from the process call. A failure here
                  // also shows a message box, and neither failure changes the return value.
                  if (!mainPanel.daliinterface.sendJZHXCYData(jzhxCY_data, DlWebClient.daliInterface.enum_dalizjlx.zj_cyjzhx
                     , num11, mainPanel.nowUser.userName, ref result_code, ref result_msg))
                  {
                     MessageBox.Show("发送zj_cyjzhx自检信息失败\r\ncode:" + result_code + "\r\nmsg:" + result_msg);
                  }
               }
               else if(mainPanel.NetMode=="安车联网")
               {
                  string code = "", msg = "";
                  // Success needs both a true return and the code "1"; anything else is both shown
                  // and logged with msg.
                  bool flag = mainPanel.anche.SendSelfCheck("JZHXCY", jzhxCY_data, dataseconds_jzhx_cy, mainPanel.nowUser.userName, ref code, ref msg);
                  if (flag && code == "1")
                     INIIO.saveLogInf("安车联网2022加载滑行(柴油)检查上传成功");
                  else
                  {
                     MessageBox.Show("安车联网2022加载滑行(柴油)检查上传失败：" + msg);
                     INIIO.saveLogInf("安车联网2022加载滑行(柴油)检查上传失败：" + msg);
                  }
               }
               else if (mainPanel.NetMode == "喜邦联网")
               {
                   // This try covers building and sending, so a bad StartTime or EndTime is logged
                   // and the method still returns true.
                   try
                   {
                       // DevID, Items and CylinderNumber are fixed texts. WD, SD and DQY come from
                       // mainPanel.preEnvData formatted to one decimal, so 23.46 becomes "23.5".
                       carinfo.XB_BD_PUBLIC_DATA jxData = new carinfo.XB_BD_PUBLIC_DATA();
                       jxData.DevID = "01";
                       jxData.Items = "04";
                       jxData.BeginTime = DateTime.Parse(jzhxCY_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                       jxData.EndTime = DateTime.Parse(jzhxCY_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss");
                       jxData.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                       jxData.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                       jxData.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                       // The operator is xbLoginUserName, not the current user name that the other
                       // modes send.
                       jxData.Operator = mainPanel.xbLoginUserName;
                       jxData.CylinderNumber = "01";

                       string msg = "", code = "";

                       // jzhxCY_data is the fourth argument and the process table is the last one
                       // before the two ref arguments; every slot between them is null.
                       if (!mainPanel.xbsocket.Send_Daily_Check_Result(jxData, null, null, jzhxCY_data, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                           dataseconds_jzhx_cy, ref code, ref msg))
                       {
                           INIIO.saveLogInf("发送附加功率损失命令失败,code" + code + ",msg:" + msg);
                       }
                   }
                   catch (Exception ex)
                   {
                       INIIO.saveLogInf("发送附加功率损失命令异常:" + ex.Message);
                   }
               }
               else if(mainPanel.NetMode=="衡阳联网")
               {
                  string code = "", msg = "";
                  // The first call sends the self-check status with the parsed start and end times
                  // and a pass flag. The flag is true only for a BDJG of "1" or "合格". Its outcome
                  // is logged and does not stop the second call.
                  if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.zjlx_jzhxcy,
                    DateTime.Parse(jzhxCY_data.StartTime), DateTime.Parse(jzhxCY_data.EndTime),
                    (jzhxCY_data.BDJG == "1" || jzhxCY_data.BDJG == "合格"), ref code, ref msg))
                  {
                     // The log names the type found at zjlx index 4.
                     INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx [4] + "]成功");
                  }
                  else
                  {
                     INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx [4] + "]失败,code=" + code + ",msg=" + msg);
                  }
                  // The second call sends the full jzhxCY_data with the line id and the current
                  // user, and passes code and msg from the first call back in as its ref
                  // arguments.
                  if (mainPanel.hy_web_control.writeSelfCheck_jzhxCY(mainPanel.lineid, mainPanel.nowUser.userName, jzhxCY_data, ref code, ref msg))
                  {
                     INIIO.saveLogInf("发送加载滑行[柴油]信息成功");
                  }
                  else
                  {
                     INIIO.saveLogInf("发送加载滑行[柴油]信息失败,code=" + code + ",msg=" + msg);
                  }
               }
            }
            // Reached after any upload path that did not throw or return early, so true means the
            // local save worked, not that an upload did.
            return true;
         }
         else
         {
            // Only a save result of zero or less reaches here, and the method has then skipped the
            // process rows, the date update and every upload.
            Msg = "加载滑行(柴油)自检数据保存失败";
            return false;
         }
         }
         catch
         {
            // Any unhandled exception returns false and leaves Msg as it was at the throw. If the
            // throw came after the success text was set, the caller gets false together with that
            // text.
            return false;
         }
      }
      #endregion
   }

}
