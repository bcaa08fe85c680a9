/*
 * Saves one finished dynamometer run locally, stores its per-second table, and then reports the
 * result to whichever network service `mainPanel.NetMode` selects. The result record is built from
 * the form fields `station_id` and `line_id`, the `jsgl_data` result object and `mainPanel`, and
 * it is saved first. Nothing further happens unless that save returns a positive value. After it,
 * the process table `dataseconds_jsgl` is saved, the run is recorded, and the calibration date is
 * updated on a pass. The network branch then turns `jsgl_data` into key/value tables whose keys
 * depend on `jsgl_data.LX`. The method returns true or false and appends a line to the caller's
 * `msg`.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;

using ini;

namespace exhaustDetect
{
    public partial class FrmDemarcate : System.Windows.Forms.Form
    {
        #region 保存寄生功率数据
        /// <summary>
        /// 保存寄生功率数据
        /// </summary>
        /// <returns></returns>
        private bool SaveJsglData(ref string msg)
        {
            // Exceptions not caught by an inner block end up here. This includes a short
            // `HxTime`/`JSGL` list or an unparsable number in the 南华联网 and 南华联网V301 branches. The
            // method then returns false with `ex.Message` appended, even when the local record was
            // already saved.
            try
            {
                // Type code "4" is passed here and again to `UpdateDemarcateDate` below. Both
                // calls must use the same code, or the date update will refer to a different kind
                // of record than the one saved.
                SYS_MODEL.DemarcateDataModel2019 demarcateDataModel2019 = new SYS_MODEL.DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH, "4", mainPanel.nowUser.userName, jsgl_data);
                // Only a result above zero counts as saved. Zero or a negative value skips process
                // data, date update and every upload, and goes straight to the failure message.
                int val = save_demarcated_data.SaveDemarcateData(demarcateDataModel2019, mainPanel.isNetUsed);
                if (val > 0)
                {
                    #region 保存过程数据
                    // The catch below is empty. A failure while reordering, saving process rows or
                    // uploading them is swallowed. The run record, date update and result uploads
                    // still go ahead, and the method can still return true.
                    try
                    {
                        // If the table is null or has no rows, no process data is saved and no row
                        // uploads are made.
                        if (dataseconds_jsgl != null && dataseconds_jsgl.Rows.Count > 0)
                        {
                            // The eight named columns are moved into positions 0 to 7, in the
                            // order listed, before the table is saved. Any other columns end up
                            // after them. Applying the ordinals in ascending order keeps each
                            // earlier column in place. The `Columns` indexer returns null for a
                            // missing name, so a missing column throws here and the whole process
                            // save is skipped by the empty catch.
                            dataseconds_jsgl.Columns["Time"].SetOrdinal(0);
                            dataseconds_jsgl.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_jsgl.Columns["Status"].SetOrdinal(2);
                            dataseconds_jsgl.Columns["Force"].SetOrdinal(3);
                            dataseconds_jsgl.Columns["Velocity"].SetOrdinal(4);
                            dataseconds_jsgl.Columns["Power"].SetOrdinal(5);
                            dataseconds_jsgl.Columns["IHP"].SetOrdinal(6);
                            dataseconds_jsgl.Columns["PLHP"].SetOrdinal(7);
                            // The positive value returned by the record save is handed on together
                            // with the reordered table.
                            save_demarcated_data.SaveDemarcateProcessData(val, dataseconds_jsgl);

                            // For 星盾联网 with networking on, each row is sent as its own
                            // ZJ_PROCESS_DATA upload. This happens right after the local process
                            // save, before any result upload.
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")
                            {
                                // The loop index `i` starts at 1. It is also sent as `cysx`, so
                                // the uploaded sequence numbers begin at 1.
                                for (int i = 1; i < dataseconds_jsgl.Rows.Count; i++)
                                {
                                    // Each row has its own try block. A row that throws is skipped
                                    // and the loop goes on with the next row.
                                    try
                                    {
                                        DataRow dr = dataseconds_jsgl.Rows[i];
                                        System.Collections.Hashtable ht_zj_gk = new System.Collections.Hashtable();
                                        ht_zj_gk.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                        ht_zj_gk.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                        // `jcrq` is the date at the moment of upload, written as
                                        // eight digits (year, month, day), not the date of the
                                        // run.
                                        ht_zj_gk.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                        ht_zj_gk.Add("sbjclx", "2");// 设备检测类型 1-加载，2-滑行
                                        // `StartTime` and `EndTime` are strings, parsed again for
                                        // every row under the current culture. If either cannot be
                                        // parsed, every row throws and is skipped by the per-row
                                        // catch.
                                        ht_zj_gk.Add("jckssj", DateTime.Parse(jsgl_data.StartTime).ToString("yyyyMMddHHmmss"));
                                        ht_zj_gk.Add("jcjssj", DateTime.Parse(jsgl_data.EndTime).ToString("yyyyMMddHHmmss"));
                                        ht_zj_gk.Add("cysx", i.ToString());
                                        // `Velocity` goes out as `zgzs` and `Power` as `cgjjzfh`,
                                        // both as text via `ToString`. A DBNull cell becomes an
                                        // empty string.
                                        ht_zj_gk.Add("zgzs", dr["Velocity"].ToString());
                                        ht_zj_gk.Add("cgjjzfh", dr["Power"].ToString());
                                        // The six gas keys `hc` to `o2` are fixed at integer 0 for
                                        // every row.
                                        ht_zj_gk.Add("hc", 0);
                                        ht_zj_gk.Add("co", 0);
                                        ht_zj_gk.Add("no", 0);
                                        ht_zj_gk.Add("no2", 0);
                                        ht_zj_gk.Add("co2", 0);
                                        ht_zj_gk.Add("o2", 0);

                                        string Msg = "";
                                        // The return value and `Msg` are not read, so failed row
                                        // uploads leave no trace.
                                        mainPanel.hninterface.UploadZjBdLogs20200516(ht_zj_gk, "ZJ_PROCESS_DATA", ref Msg);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    catch { }
                    #endregion
                    // The run is recorded as soon as the local save succeeds, whatever happened
                    // with the process data.
                    mainPanel.recordDynameterRun();
                    // This verdict check reads `BDJG` from the saved model and accepts only "1" or
                    // "合格". The uploads below read `jsgl_data.BDJG` and use a wider pass rule.
                    if (demarcateDataModel2019.BDJG == "1" || demarcateDataModel2019.BDJG == "合格")
                    {
                        string msg_save = "";
                        // A result below 1 only shows `msg_save` in a message box. It does not
                        // change what the method returns.
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "4", DateTime.Now, ref msg_save) < 1)
                            System.Windows.Forms.MessageBox.Show(msg_save);
                    }

                    #region 发送检测结果
                    // Each `NetMode` test below is a separate `if`. Because `NetMode` holds one
                    // string, at most one branch matches. Upload failures are logged or shown but
                    // do not alter the return value. The exceptions are the 九江 initialisation
                    // catch and any exception that escapes to the outer catch.
                    if (mainPanel.isNetUsed)
                    {
                        // For 南华联网 a single table is filled according to `LX` and sent with one
                        // call. Nothing in this branch is caught locally.
                        if (mainPanel.NetMode == "南华联网")
                        {
                            #region 发送寄生功率检查结果
                            System.Collections.Hashtable ht_Jsgl = new System.Collections.Hashtable();
                            // For ASM and VMAS the times and powers are sent as stored. The keys
                            // ending in 25 are filled from the `ACDT24` and `PLHP24` properties.
                            if (jsgl_data.LX == "ASM" || jsgl_data.LX=="VMAS")
                            {
                                // The upload verdict counts anything except "不合格" or "0" as a pass. An
                                // empty or unexpected BDJG is uploaded as "1" but does not trigger
                                // the date update above, which needs "1" or "合格".
                                ht_Jsgl.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                // `DemarcationTime` is the upload moment. The run's own window
                                // goes out unchanged as the `ConstStartTime` and `ConstEndTime`
                                // strings.
                                ht_Jsgl.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_Jsgl.Add("Operator", mainPanel.nowUser.userName);
                                ht_Jsgl.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_Jsgl.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_Jsgl.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_Jsgl.Add("EquipmentName", "测功机");
                                ht_Jsgl.Add("DIW", jsgl_data.DIW);
                                ht_Jsgl.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_Jsgl.Add("ConstEndTime", jsgl_data.EndTime);
                                ht_Jsgl.Add("ACDT40", jsgl_data.ACDT40);
                                ht_Jsgl.Add("ACDT25", jsgl_data.ACDT24);
                                ht_Jsgl.Add("PLHP40", jsgl_data.PLHP40);
                                ht_Jsgl.Add("PLHP25", jsgl_data.PLHP24);
                            }
                            else if (jsgl_data.LX == "LUGDOWN80")
                            {
                                // For LUGDOWN80, `HxTime` and `JSGL` must each hold at least six
                                // comma-separated entries. These map in order to the 70 down to 20
                                // keys, and the 90 and 80 keys are fixed at "0". For example,
                                // `HxTime` "a,b,c,d,e,f" gives ACDT70=a through ACDT20=f. Values
                                // go out as text without scaling. Fewer entries throw
                                // `IndexOutOfRangeException`, which reaches the outer catch.
                                ht_Jsgl.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                ht_Jsgl.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_Jsgl.Add("Operator", mainPanel.nowUser.userName);
                                ht_Jsgl.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_Jsgl.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_Jsgl.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_Jsgl.Add("EquipmentName", "测功机");
                                ht_Jsgl.Add("DIW", jsgl_data.DIW);
                                ht_Jsgl.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_Jsgl.Add("ConstEndTime", jsgl_data.EndTime);
                                ht_Jsgl.Add("ACDT90", "0");
                                ht_Jsgl.Add("ACDT80", "0");
                                ht_Jsgl.Add("ACDT70", jsgl_data.HxTime.Split(',')[0]);
                                ht_Jsgl.Add("ACDT60", jsgl_data.HxTime.Split(',')[1]);
                                ht_Jsgl.Add("ACDT50", jsgl_data.HxTime.Split(',')[2]);
                                ht_Jsgl.Add("ACDT40", jsgl_data.HxTime.Split(',')[3]);
                                ht_Jsgl.Add("ACDT30", jsgl_data.HxTime.Split(',')[4]);
                                ht_Jsgl.Add("ACDT20", jsgl_data.HxTime.Split(',')[5]);
                                ht_Jsgl.Add("PLHP90", "0");
                                ht_Jsgl.Add("PLHP80", "0");
                                ht_Jsgl.Add("PLHP70", jsgl_data.JSGL.Split(',')[0]);
                                ht_Jsgl.Add("PLHP60", jsgl_data.JSGL.Split(',')[1]);
                                ht_Jsgl.Add("PLHP50", jsgl_data.JSGL.Split(',')[2]);
                                ht_Jsgl.Add("PLHP40", jsgl_data.JSGL.Split(',')[3]);
                                ht_Jsgl.Add("PLHP30", jsgl_data.JSGL.Split(',')[4]);
                                ht_Jsgl.Add("PLHP20", jsgl_data.JSGL.Split(',')[5]);
                            }
                            else if (jsgl_data.LX == "LUGDOWN100")
                            {
                                // For LUGDOWN100 both lists need at least eight entries. Entries 0
                                // to 7 map in order to the 90 down to 20 keys. For example, entry
                                // 5 of `JSGL` becomes PLHP40.
                                ht_Jsgl.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                ht_Jsgl.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_Jsgl.Add("Operator", mainPanel.nowUser.userName);
                                ht_Jsgl.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_Jsgl.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_Jsgl.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_Jsgl.Add("EquipmentName", "测功机");
                                ht_Jsgl.Add("DIW", jsgl_data.DIW);
                                ht_Jsgl.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_Jsgl.Add("ConstEndTime", jsgl_data.EndTime);
                                ht_Jsgl.Add("ACDT90", jsgl_data.HxTime.Split(',')[0]);
                                ht_Jsgl.Add("ACDT80", jsgl_data.HxTime.Split(',')[1]);
                                ht_Jsgl.Add("ACDT70", jsgl_data.HxTime.Split(',')[2]);
                                ht_Jsgl.Add("ACDT60", jsgl_data.HxTime.Split(',')[3]);
                                ht_Jsgl.Add("ACDT50", jsgl_data.HxTime.Split(',')[4]);
                                ht_Jsgl.Add("ACDT40", jsgl_data.HxTime.Split(',')[5]);
                                ht_Jsgl.Add("ACDT30", jsgl_data.HxTime.Split(',')[6]);
                                ht_Jsgl.Add("ACDT20", jsgl_data.HxTime.Split(',')[7]);
                                ht_Jsgl.Add("PLHP90", jsgl_data.JSGL.Split(',')[0]);
                                ht_Jsgl.Add("PLHP80", jsgl_data.JSGL.Split(',')[1]);
                                ht_Jsgl.Add("PLHP70", jsgl_data.JSGL.Split(',')[2]);
                                ht_Jsgl.Add("PLHP60", jsgl_data.JSGL.Split(',')[3]);
                                ht_Jsgl.Add("PLHP50", jsgl_data.JSGL.Split(',')[4]);
                                ht_Jsgl.Add("PLHP40", jsgl_data.JSGL.Split(',')[5]);
                                ht_Jsgl.Add("PLHP30", jsgl_data.JSGL.Split(',')[6]);
                                ht_Jsgl.Add("PLHP20", jsgl_data.JSGL.Split(',')[7]);
                            }
                            // For any other `LX` value `ht_Jsgl` stays empty but is still sent.
                            // None of the four out values are checked afterwards.
                            int Back_Code = 0, Repeat_Times = 0;
                            string ErrorInf = "", EReportResult = "";
                            // The same service name is used for every `LX`, including ASM and
                            // VMAS.
                            mainPanel.nhinterface.SendSelfCheckData("UploadDynPLHPDieselData", ht_Jsgl, out Back_Code, out ErrorInf, out Repeat_Times, out EReportResult);
                            #endregion
                        }
                        if (mainPanel.NetMode == "九江联网")
                        {
                            #region 发送九江联网测功机寄生功率检查结果
                            // `flg` records whether `LX` was recognised. When it is false, `jjsr`
                            // and `jjsp` stay null.
                            bool flg = false;
                            JjWebClient.JjSelfCheckResultData jjsr = null;
                            JjWebClient.JjSelfCheckProcessData jjsp = null;
                            try
                            {
                                // LUGDOWN80 and LUGDOWN100 share one project code, and ASM uses
                                // another. VMAS, like any other value, falls into the `else` and
                                // only shows a message box.
                                if (jsgl_data.LX == "LUGDOWN80" || jsgl_data.LX == "LUGDOWN100")
                                {
                                    flg = true;
                                    jjsr = new JjWebClient.JjSelfCheckResultData("C_FJGLSS", demarcateDataModel2019);
                                    // The process object is built with null rather than with the
                                    // per-second table saved above.
                                    jjsp = new JjWebClient.JjSelfCheckProcessData("C_FJGLSS", null);
                                }
                                else if (jsgl_data.LX == "ASM")
                                {
                                    flg = true;
                                    jjsr = new JjWebClient.JjSelfCheckResultData("Q_FJGLSS", demarcateDataModel2019);
                                    jjsp = new JjWebClient.JjSelfCheckProcessData("Q_FJGLSS", null);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("非九江联网要求上传项目");
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show("初始化九江联网附加功率损失上传数据出错");
                                INIIO.saveLogInf("初始化九江联网附加功率损失上传数据出错，错误信息：\r\n" + ex.Message);
                                // If building the upload objects fails, the method returns false
                                // at once and adds nothing to `msg`, although the local save
                                // already succeeded. The success line at the end is never appended
                                // in that case.
                                return false;
                            }
                            string Err_Jj = "";
                            // The `&&` short-circuits. When `flg` is false the upload is not
                            // called, so the null `jjsr` and `jjsp` are never dereferenced, and
                            // the failure log is written with an empty `Err_Jj`. The first
                            // argument is the station and line ids joined together.
                            if (!(flg && mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjsr.zjlx_code, jjsr.zjjg, jjsr.result_data, jjsp.process_data, ref Err_Jj)))
                            {
                                INIIO.saveLogInf("九江联网自检：上传附加功率损失检查结果数据失败，原因：\r\n" + Err_Jj);
                            }
                            else
                            {
                                INIIO.saveLogInf("九江联网自检：上传附加功率损失检查结果数据成功");
                            }
                            #endregion
                        }
                        // This block is wrapped in its own try, so nothing in it can change the
                        // method's return value.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")
                        {
                            #region 衡阳星盾联网发送加载滑行检查数据
                            try
                            {
                                // `hy_zilx` doubles as the upload type and as a flag. It stays
                                // empty for an unrecognised `LX`, and the upload is then skipped.
                                string hy_zilx = "";
                                System.Collections.Hashtable ht_zj_gk = new System.Collections.Hashtable();
                                ht_zj_gk.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                ht_zj_gk.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                ht_zj_gk.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // `DIW` is cast to int, which truncates toward zero, so 907.8 is
                                // sent as 907.
                                ht_zj_gk.Add("jbgl", (int)jsgl_data.DIW);
                                if (jsgl_data.LX == "ASM" || jsgl_data.LX == "VMAS")
                                {
                                    ht_zj_gk.Add("fjsssj", DateTime.Parse(jsgl_data.StartTime).ToString("yyyyMMddHHmmss"));
                                    ht_zj_gk.Add("hxjcjssj", DateTime.Parse(jsgl_data.EndTime).ToString("yyyyMMddHHmmss"));
                                    // Times are multiplied by 1000 and truncated. For example, an
                                    // `ACDT40` of 12.3456 is sent as 12345.
                                    ht_zj_gk.Add("sjhxsj1", (int)(jsgl_data.ACDT40 * 1000));
                                    ht_zj_gk.Add("sjhxsj2", (int)(jsgl_data.ACDT24 * 1000));
                                    ht_zj_gk.Add("fjssgl1", jsgl_data.PLHP40);
                                    ht_zj_gk.Add("fjssgl2", jsgl_data.PLHP24);
                                    hy_zilx = "JSGL_QY";
                                }
                                else if (jsgl_data.LX == "LUGDOWN80")
                                {
                                    // For LUGDOWN80 the time keys differ from the ASM ones. Slot 1
                                    // of both series is fixed at "0", and list entries 0 to 5 fill
                                    // slots 2 to 7. For example, an `HxTime` starting "9.87,"
                                    // gives `sjhxsj2` = 9870. `double.Parse` follows the current
                                    // culture, and a bad entry throws into this block's catch.
                                    ht_zj_gk.Add("fjglsscskssj", DateTime.Parse(jsgl_data.StartTime).ToString("yyyyMMddHHmmss"));
                                    ht_zj_gk.Add("fjglsscsjssj", DateTime.Parse(jsgl_data.EndTime).ToString("yyyyMMddHHmmss"));
                                    ht_zj_gk.Add("sjhxsj1", "0");
                                    ht_zj_gk.Add("sjhxsj2", (int)(double.Parse(jsgl_data.HxTime.Split(',')[0]) * 1000));
                                    ht_zj_gk.Add("sjhxsj3", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                    ht_zj_gk.Add("sjhxsj4", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                    ht_zj_gk.Add("sjhxsj5", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                    ht_zj_gk.Add("sjhxsj6", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                    ht_zj_gk.Add("sjhxsj7", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                    ht_zj_gk.Add("fjssgl1", "0");
                                    ht_zj_gk.Add("fjssgl2", jsgl_data.JSGL.Split(',')[0]);
                                    ht_zj_gk.Add("fjssgl3", jsgl_data.JSGL.Split(',')[1]);
                                    ht_zj_gk.Add("fjssgl4", jsgl_data.JSGL.Split(',')[2]);
                                    ht_zj_gk.Add("fjssgl5", jsgl_data.JSGL.Split(',')[3]);
                                    ht_zj_gk.Add("fjssgl6", jsgl_data.JSGL.Split(',')[4]);
                                    ht_zj_gk.Add("fjssgl7", jsgl_data.JSGL.Split(',')[5]);
                                    hy_zilx = "JSGL_CY";
                                }
                                else if (jsgl_data.LX == "LUGDOWN100")
                                {
                                    // For LUGDOWN100, slot k of each series takes list entry k for
                                    // k from 1 to 7. Entry 0 has no slot here.
                                    ht_zj_gk.Add("sjhxsj1", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                    ht_zj_gk.Add("sjhxsj2", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                    ht_zj_gk.Add("sjhxsj3", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                    ht_zj_gk.Add("sjhxsj4", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                    ht_zj_gk.Add("sjhxsj5", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                    ht_zj_gk.Add("sjhxsj6", (int)(double.Parse(jsgl_data.HxTime.Split(',')[6]) * 1000));
                                    ht_zj_gk.Add("sjhxsj7", (int)(double.Parse(jsgl_data.HxTime.Split(',')[7]) * 1000));
                                    ht_zj_gk.Add("fjssgl1", jsgl_data.JSGL.Split(',')[1]);
                                    ht_zj_gk.Add("fjssgl2", jsgl_data.JSGL.Split(',')[2]);
                                    ht_zj_gk.Add("fjssgl3", jsgl_data.JSGL.Split(',')[3]);
                                    ht_zj_gk.Add("fjssgl4", jsgl_data.JSGL.Split(',')[4]);
                                    ht_zj_gk.Add("fjssgl5", jsgl_data.JSGL.Split(',')[5]);
                                    ht_zj_gk.Add("fjssgl6", jsgl_data.JSGL.Split(',')[6]);
                                    ht_zj_gk.Add("fjssgl7", jsgl_data.JSGL.Split(',')[7]);
                                    hy_zilx = "JSGL_CY";
                                }
                                // `pdjg` follows the same rule as the other uploads. Anything
                                // other than "不合格" or "0", empty text included, is sent as "1".
                                ht_zj_gk.Add("pdjg", jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0" ? "0" : "1");
                                ht_zj_gk.Add("jcry", mainPanel.nowUser.userName);

                                if (hy_zilx != "")
                                {
                                    string Msg = "";
                                    // Only a failed upload is logged, together with `Msg`. A
                                    // success leaves no log line.
                                    if (!mainPanel.hninterface.UploadZjBdLogs20200516(ht_zj_gk, hy_zilx, ref Msg))
                                    {
                                        INIIO.saveLogInf("衡阳联网上传加载滑行(" + hy_zilx + ")检查失败：" + Msg);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Parse or index errors from any branch above are logged here and
                                // do not propagate, so the method still returns true.
                                INIIO.saveLogInf("衡阳联网发送测功机寄生功率出错：" + ex.Message);
                            }
                            #endregion
                        }
                        if (mainPanel.NetMode == "南华联网V301")
                        {
                            #region 测功机寄生功率
                            // `CheckType` is 3 for ASM and VMAS and 4 for both lugdown types. For
                            // any other `LX` it stays 0 and an empty table is sent.
                            int CheckType = 0;
                            System.Collections.Hashtable ht_zj = new System.Collections.Hashtable();
                            if (jsgl_data.LX == "ASM" || jsgl_data.LX == "VMAS")
                            {
                                CheckType = 3;
                                ht_zj.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                ht_zj.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_zj.Add("Operator", mainPanel.nowUser.userName);
                                ht_zj.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_zj.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_zj.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_zj.Add("EquipmentName", "测功机");
                                ht_zj.Add("DIW", jsgl_data.DIW);
                                ht_zj.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_zj.Add("ConstEndTime", jsgl_data.EndTime);
                                // Unlike the 南华联网 branch, this branch multiplies ACDT values by
                                // 1000 and truncates them to int. PLHP values are still sent as
                                // stored.
                                ht_zj.Add("ACDT40", (int)(jsgl_data.ACDT40 * 1000));
                                ht_zj.Add("ACDT25", (int)(jsgl_data.ACDT24 * 1000));
                                ht_zj.Add("PLHP40", jsgl_data.PLHP40);
                                ht_zj.Add("PLHP25", jsgl_data.PLHP24);
                            }
                            else if (jsgl_data.LX == "LUGDOWN80")
                            {
                                CheckType = 4;
                                ht_zj.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                ht_zj.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_zj.Add("Operator", mainPanel.nowUser.userName);
                                ht_zj.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_zj.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_zj.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_zj.Add("EquipmentName", "测功机");
                                ht_zj.Add("DIW", jsgl_data.DIW);
                                ht_zj.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_zj.Add("ConstEndTime", jsgl_data.EndTime);
                                ht_zj.Add("ACDT90", "0");
                                ht_zj.Add("ACDT80", "0");
                                // The index mapping is the same as in the 南华联网 LUGDOWN80 branch,
                                // but each entry is parsed and scaled. For example, "8.5" becomes
                                // 8500. An exception here is not caught locally and reaches the
                                // outer catch.
                                ht_zj.Add("ACDT70", (int)(double.Parse(jsgl_data.HxTime.Split(',')[0]) * 1000));
                                ht_zj.Add("ACDT60", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                ht_zj.Add("ACDT50", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                ht_zj.Add("ACDT40", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                ht_zj.Add("ACDT30", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                ht_zj.Add("ACDT20", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                ht_zj.Add("PLHP90", "0");
                                ht_zj.Add("PLHP80", "0");
                                ht_zj.Add("PLHP70", jsgl_data.JSGL.Split(',')[0]);
                                ht_zj.Add("PLHP60", jsgl_data.JSGL.Split(',')[1]);
                                ht_zj.Add("PLHP50", jsgl_data.JSGL.Split(',')[2]);
                                ht_zj.Add("PLHP40", jsgl_data.JSGL.Split(',')[3]);
                                ht_zj.Add("PLHP30", jsgl_data.JSGL.Split(',')[4]);
                                ht_zj.Add("PLHP20", jsgl_data.JSGL.Split(',')[5]);
                            }
                            else if (jsgl_data.LX == "LUGDOWN100")
                            {
                                CheckType = 4;
                                ht_zj.Add("Judge", (jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0") ? "0" : "1");
                                ht_zj.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                ht_zj.Add("Operator", mainPanel.nowUser.userName);
                                ht_zj.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                ht_zj.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                ht_zj.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                ht_zj.Add("EquipmentName", "测功机");
                                ht_zj.Add("DIW", jsgl_data.DIW);
                                ht_zj.Add("ConstStartTime", jsgl_data.StartTime);
                                ht_zj.Add("ConstEndTime", jsgl_data.EndTime);
                                ht_zj.Add("ACDT90", (int)(double.Parse(jsgl_data.HxTime.Split(',')[0]) * 1000));
                                ht_zj.Add("ACDT80", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                ht_zj.Add("ACDT70", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                ht_zj.Add("ACDT60", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                ht_zj.Add("ACDT50", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                ht_zj.Add("ACDT40", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                ht_zj.Add("ACDT30", (int)(double.Parse(jsgl_data.HxTime.Split(',')[6]) * 1000));
                                ht_zj.Add("ACDT20", (int)(double.Parse(jsgl_data.HxTime.Split(',')[7]) * 1000));
                                ht_zj.Add("PLHP90", jsgl_data.JSGL.Split(',')[0]);
                                ht_zj.Add("PLHP80", jsgl_data.JSGL.Split(',')[1]);
                                ht_zj.Add("PLHP70", jsgl_data.JSGL.Split(',')[2]);
                                ht_zj.Add("PLHP60", jsgl_data.JSGL.Split(',')[3]);
                                ht_zj.Add("PLHP50", jsgl_data.JSGL.Split(',')[4]);
                                ht_zj.Add("PLHP40", jsgl_data.JSGL.Split(',')[5]);
                                ht_zj.Add("PLHP30", jsgl_data.JSGL.Split(',')[6]);
                                ht_zj.Add("PLHP20", jsgl_data.JSGL.Split(',')[7]);
                            }
                            // `Back_Code` starts at 1, and 1 after the call counts as a failure. A
                            // success therefore needs both a true return and some other code from
                            // the service. The log label depends only on whether `CheckType` is 3.
                            int Back_Code = 1;
                            string Error_Info = "";
                            if (!mainPanel.nhinterface_new.SendDermacateResult(CheckType, ht_zj, ref Back_Code, ref Error_Info) || Back_Code == 1)
                            {
                                INIIO.saveLogInf("南华联网New寄生功率(" + (CheckType == 3 ? "汽油" : "柴油") + ")检查上传失败：Back_Code:" + Back_Code.ToString() + "|ErrorInf:" + Error_Info);
                            }
                            #endregion
                        }
                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            #region 寄生功率检查
                            // `msgType` is both the upload type and the flag checked at the end.
                            // It stays empty for an unrecognised `LX`.
                            string msgType = "";
                            System.Collections.Hashtable numberData = new System.Collections.Hashtable();
                            numberData.Add("tsNo", mainPanel.stationid);
                            // `tsNo` carries the station id alone, while `testLineNo` joins
                            // station id and line id.
                            numberData.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            if (jsgl_data.LX == "ASM" || jsgl_data.LX == "VMAS")
                            {
                                // For ASM and VMAS, `adjustDate` is today's date only. ACDT values
                                // are sent unscaled here, and the run window is reformatted with
                                // dashes and colons.
                                numberData.Add("adjustDate", DateTime.Now.ToString("yyyy-MM-dd"));
                                numberData.Add("aCDT40", jsgl_data.ACDT40);
                                numberData.Add("aCDT25", jsgl_data.ACDT24);
                                numberData.Add("pLHP40", jsgl_data.PLHP40);
                                numberData.Add("pLHP25", jsgl_data.PLHP24);
                                numberData.Add("diw", jsgl_data.DIW);
                                numberData.Add("adjustTimeStart", DateTime.Parse(jsgl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("adjustTimeEnd", DateTime.Parse(jsgl_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("remark", "");
                                msgType = "QY_JSGL";
                            }
                            else if (jsgl_data.LX == "LUGDOWN80")
                            {
                                numberData.Add("starttime", DateTime.Parse(jsgl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("endtime", DateTime.Parse(jsgl_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("dIW", jsgl_data.DIW);
                                // For LUGDOWN80 the 80 keys are integer 0, and list entries 0 to 5
                                // fill the 70 down to 20 keys. ACDT entries are scaled by 1000 and
                                // truncated.
                                numberData.Add("aCDT80", 0);
                                numberData.Add("aCDT70", (int)(double.Parse(jsgl_data.HxTime.Split(',')[0]) * 1000));
                                numberData.Add("aCDT60", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                numberData.Add("aCDT50", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                numberData.Add("aCDT40", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                numberData.Add("aCDT30", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                numberData.Add("aCDT20", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                numberData.Add("pLHP80", 0);
                                numberData.Add("pLHP70", jsgl_data.JSGL.Split(',')[0]);
                                numberData.Add("pLHP60", jsgl_data.JSGL.Split(',')[1]);
                                numberData.Add("pLHP50", jsgl_data.JSGL.Split(',')[2]);
                                numberData.Add("pLHP40", jsgl_data.JSGL.Split(',')[3]);
                                numberData.Add("pLHP30", jsgl_data.JSGL.Split(',')[4]);
                                numberData.Add("pLHP20", jsgl_data.JSGL.Split(',')[5]);
                                numberData.Add("result", jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0" ? "0" : "1");
                                msgType = "CY_JSGL";
                            }
                            else if (jsgl_data.LX == "LUGDOWN100")
                            {
                                numberData.Add("starttime", DateTime.Parse(jsgl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("endtime", DateTime.Parse(jsgl_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"));
                                numberData.Add("dIW", jsgl_data.DIW);
                                // For LUGDOWN100, list entries 1 to 7 fill the 80 down to 20 keys,
                                // and entry 0 is not sent.
                                numberData.Add("aCDT80", (int)(double.Parse(jsgl_data.HxTime.Split(',')[1]) * 1000));
                                numberData.Add("aCDT70", (int)(double.Parse(jsgl_data.HxTime.Split(',')[2]) * 1000));
                                numberData.Add("aCDT60", (int)(double.Parse(jsgl_data.HxTime.Split(',')[3]) * 1000));
                                numberData.Add("aCDT50", (int)(double.Parse(jsgl_data.HxTime.Split(',')[4]) * 1000));
                                numberData.Add("aCDT40", (int)(double.Parse(jsgl_data.HxTime.Split(',')[5]) * 1000));
                                numberData.Add("aCDT30", (int)(double.Parse(jsgl_data.HxTime.Split(',')[6]) * 1000));
                                numberData.Add("aCDT20", (int)(double.Parse(jsgl_data.HxTime.Split(',')[7]) * 1000));
                                numberData.Add("pLHP80", jsgl_data.JSGL.Split(',')[1]);
                                numberData.Add("pLHP70", jsgl_data.JSGL.Split(',')[2]);
                                numberData.Add("pLHP60", jsgl_data.JSGL.Split(',')[3]);
                                numberData.Add("pLHP50", jsgl_data.JSGL.Split(',')[4]);
                                numberData.Add("pLHP40", jsgl_data.JSGL.Split(',')[5]);
                                numberData.Add("pLHP30", jsgl_data.JSGL.Split(',')[6]);
                                numberData.Add("pLHP20", jsgl_data.JSGL.Split(',')[7]);
                                numberData.Add("result", jsgl_data.BDJG == "不合格" || jsgl_data.BDJG == "0" ? "0" : "1");
                                msgType = "CY_JSGL";
                            }

                            // When `msgType` is empty, the `else` below writes a log line in which
                            // the type part is blank.
                            if (msgType != "")
                            {
                                if (mainPanel.jxsr_web_control.UploadSelfCheckData(msgType, numberData))
                                {
                                    INIIO.saveLogInf("江西上饶联网自检" + msgType + "上传成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("江西上饶联网自检" + msgType + "上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                    // A failed upload is both logged and shown to the user.
                                    // `ErrorInfo` is read from the control after the call returns.
                                    System.Windows.Forms.MessageBox.Show("寄生功率自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                }
                            }
                            else INIIO.saveLogInf("江西上饶联网自检" + msgType + "上传生成上传数据失败");
                            #endregion
                        }

                        #region 云景
                        // The whole `jsgl_data` object is handed over. Only a failure is logged.
                        if (mainPanel.NetMode == "云景联网")
                        {
                            string Error1 = "";
                            if (!mainPanel.yjcontrol.sendDiseJSGLData(mainPanel.nowUser.userName, jsgl_data, out Error1))
                            {
                                INIIO.saveLogInf("上传柴油寄生功率数据失败" + Error1);
                            }
                        }

                        //长沙联网
                        if (mainPanel.NetMode == "长沙联网")
                        {
                            string Error1 = "", EReportResult = "";
                            // The equipment model is passed along with the result. `EReportResult`
                            // is filled but never read.
                            if (!mainPanel.csinter.sendJsglCali(mainPanel.nowUser.userName, mainPanel.equipmodel, jsgl_data, ref Error1, ref EReportResult))
                            {
                                INIIO.saveLogInf("发送寄生功率标定信息失败：" + Error1);
                            }
                            else
                            {
                                INIIO.saveLogInf("发送寄生功率标定信息成功");
                            }
                        }
                        #endregion

                        if (mainPanel.NetMode == "安车联网")
                        {
                            string anchecode = "", anchemsg = "";
                            // Success needs both a true return and `anchecode` equal to "1". Any
                            // other outcome is shown in a message box and logged with `anchemsg`.
                            if (mainPanel.anche.SendDemarcateData("03", jsgl_data, mainPanel.equipmodel.CGJBH, mainPanel.nowUser.userName, ref anchecode, ref anchemsg) && anchecode == "1")
                            {
                                INIIO.saveLogInf("安车联网2022寄生功率标定上传成功");
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("安车联网2022寄生功率标定上传失败：" + anchemsg);
                                INIIO.saveLogInf("安车联网2022寄生功率标定上传失败：" + anchemsg);
                            }
                        }
                    }
                    #endregion
                    // `msg` is passed by reference and appended to, so text the caller already
                    // placed there is kept. The method reports true even when uploads failed.
                    msg += "寄生功率标定数据保存成功" + "\r\n";
                    return true;
                }
                else
                {
                    // Reached only when the local save returned zero or less. No process data,
                    // date update or upload has been attempted.
                    msg += "寄生功率标定数据保存失败" + "\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to `msg` before returning false.
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion
    }
}
