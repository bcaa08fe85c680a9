/*
 * Stores finished self-check results through save_selfcheck_data, each one built into a
 * SelfCheckDataModel2019 from form fields such as station_id, line_id and the device id. A
 * positive id from SaveSelfCheckData is the only success test. That id then links the per-second
 * process table, whose columns are first put into a fixed order. Only after the main record is
 * stored does a pass ("1" or "合格") move the stored self-check date. For NOx low range, a Jiujiang
 * network upload follows. Each method reports its outcome through Msg and its return value.
 * Failures after the main save are only logged or shown, and never change the return value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;

namespace exhaustDetect
{
    public partial class FrmSelfCheck
    {
        #region 自检-寄生功率（汽油）
        /// <summary>
        /// 保存寄生功率（汽油）自检数据及过程数据，合格时更新自检时间
        /// </summary>
        private bool SaveJsglData(ref string Msg)
        {
            try
            {
                // The model takes type code "3", the current user and jsgl_data. Its ZJJG and
                // CheckTimeEnd, used further down, come from this model.
                SelfCheckDataModel2019 save_selfcheck_model = new SelfCheckDataModel2019(station_id, line_id, cgj_id, "3", mainPanel.nowUser.userName, jsgl_data);
                // A positive id means the record was stored. The same id keys the process rows
                // saved next.
                int selfcheckid = save_selfcheck_data.SaveSelfCheckData(save_selfcheck_model, mainPanel.isNetUsed);
                if (selfcheckid > 0)
                {
                    // The inner try keeps a failure in the process data from turning a stored
                    // record into a reported failure. The exception is swallowed without logging.
                    try
                    {
                        //保存自检过程数据
                        if (dataseconds_jsgl != null && dataseconds_jsgl.Rows.Count > 0)
                        {
                            // The columns are reordered in place on the shared table. A missing
                            // column name makes the indexer return null, and the resulting
                            // exception lands in the empty catch.
                            dataseconds_jsgl.Columns["Time"].SetOrdinal(0);
                            dataseconds_jsgl.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_jsgl.Columns["Status"].SetOrdinal(2);
                            dataseconds_jsgl.Columns["Force"].SetOrdinal(3);
                            dataseconds_jsgl.Columns["Velocity"].SetOrdinal(4);
                            dataseconds_jsgl.Columns["Power"].SetOrdinal(5);
                            dataseconds_jsgl.Columns["IHP"].SetOrdinal(6);
                            dataseconds_jsgl.Columns["PLHP"].SetOrdinal(7);
                            save_selfcheck_data.SaveSelfCheckProcessData(selfcheckid, dataseconds_jsgl);
                        }
                    }
                    catch
                    { }
                    // Runs after every stored record, whether the check passed or failed.
                    mainPanel.recordDynameterRun();

                    //修改自检时间
                    if (save_selfcheck_model.ZJJG == "1" || save_selfcheck_model.ZJJG == "合格")
                    {
                        string errmsg = "";
                        // A failed date update is only shown to the user. The method still returns
                        // true.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "3", save_selfcheck_model.CheckTimeEnd, ref errmsg) <= 0)
                        {
                            MessageBox.Show(errmsg);
                        }
                    }
                    Msg = "寄生功率自检数据保存成功";
                    return true;
                }
                else
                {
                    Msg = "寄生功率自检数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions before or during the main save are logged, and Msg is filled so the
                // caller always has text to show.
                ini.INIIO.saveLogInf("保存寄生功率自检数据异常:" + ex.Message);
                Msg = "寄生功率自检数据保存失败";
                return false;
            }
        }
        #endregion

        #region 自检-NOx分析仪低量程
        /// <summary>
        /// 保存NOx分析仪低量程检查数据及过程数据，合格时更新自检时间
        /// </summary>
        private bool SaveNOxDlcData(ref string Msg)
        {
            try
            {
                // Uses type code "13_l", the same code the single-point low result uses in
                // SaveNOxFxyDdData, with an empty extra argument.
                SelfCheckDataModel2019 addStr = new SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "13_l", mainPanel.nowUser.userName, noxdlc_data, "");
                int save_id = save_selfcheck_data.SaveSelfCheckData(addStr, mainPanel.isNetUsed);
                // Process rows are saved only after this check, through SaveNOxProcessData. That
                // method also ignores non-positive ids and logs its own errors.
                if (save_id > 0)
                {
                    //保存自检过程数据
                    SaveNOxProcessData(save_id, dataseconds_noxfxydlc);
                    //修改自检时间
                    if (addStr.ZJJG == "1" || addStr.ZJJG == "合格")
                    {
                        string uperr = "";
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "7", addStr.CheckTimeEnd, ref uperr) <= 0)
                        {
                            MessageBox.Show(uperr);
                        }
                    }
                    // The upload runs only when networking is on and NetMode is exactly "九江联网". It
                    // happens after the local save, and its outcome never changes the return
                    // value.
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")//上传NOx分析仪低量程检查结果
                    {
                        try
                        {
                            // The receiver reads the 17 slots by position, so the order must not
                            // change. The constant "0" and "1" entries are fixed values sent every
                            // time.
                            string[] s = new string[17];
                            s[0] = DateTime.Now.ToString("yyyy-MM-dd");
                            // DateTime.Parse throws on an empty or unparsable start or end time.
                            // The catch below then logs the error and the upload is skipped.
                            s[1] = DateTime.Parse(noxdlc_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                            s[2] = DateTime.Parse(noxdlc_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss");
                            s[3] = noxdlc_data.No2Clz.ToString();
                            s[4] = noxdlc_data.NoClz.ToString();
                            s[5] = "0";
                            s[6] = noxdlc_data.No2Pd;
                            s[7] = noxdlc_data.NoPd;
                            s[8] = "1";
                            s[9] = noxdlc_data.No2Pc;
                            s[10] = noxdlc_data.No2Abswc;
                            s[11] = noxdlc_data.NoRelwc;
                            s[12] = noxdlc_data.NoAbswc;
                            s[13] = "0";
                            s[14] = "0";
                            // The verdict is normalised to a flag: "合格" or "1" gives "1", while
                            // anything else, such as "不合格" or "", gives "0".
                            s[15] = (noxdlc_data.Bdjg == "合格" || noxdlc_data.Bdjg == "1") ? "1" : "0";
                            s[16] = mainPanel.nowUser.userName;
                            JjWebClient.JjSelfCheckResultData result = new JjWebClient.JjSelfCheckResultData("NOXDLC", s);
                            // Passing null as process data means no per-second rows go with this
                            // upload.
                            JjWebClient.JjSelfCheckProcessData process_data = new JjWebClient.JjSelfCheckProcessData("NOXDLC", null);
                            string error = "";
                            // The device key is the station id followed by the line id, so station
                            // "A" and line "01" give "A01".
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, result.zjlx_code, result.zjjg, result.result_data, process_data.process_data, ref error))
                                ini.INIIO.saveLogInf("九江联网自检：上传NOx分析仪低量程检查结果数据成功");
                            else
                                ini.INIIO.saveLogInf("九江联网自检：上传NOx分析仪低量程检查结果数据失败，原因：\r\n" + error);
                        }
                        catch (Exception ex)
                        {
                            // Upload exceptions are only logged. The local save has already
                            // succeeded.
                            ini.INIIO.saveLogInf("九江联网自检：上传NOx分析仪低量程检查结果数据异常:" + ex.Message);
                        }
                    }
                    Msg = "NOx分析仪低量程检查数据保存成功";
                    return true;
                }
                else
                {
                    Msg = "NOx分析仪低量程检查数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ini.INIIO.saveLogInf("保存NOx分析仪低量程检查数据异常:" + ex.Message);
                Msg = "NOx分析仪低量程检查数据保存失败";
                return false;
            }
        }
        #endregion

        #region 自检-流量计
        /// <summary>
        /// 保存流量计自检数据，合格时更新自检时间
        /// </summary>
        private bool SaveLljData(ref string Msg)
        {
            try
            {
                // The flowmeter record uses type code "8". There is no process table for this
                // check.
                SelfCheckDataModel2019 model = new SelfCheckDataModel2019(station_id, line_id, llj_id, "8", mainPanel.nowUser.userName, llj_data);
                // A positive id means stored. Zero or negative ends with the failure message.
                if (save_selfcheck_data.SaveSelfCheckData(model, mainPanel.isNetUsed) > 0)
                {
                    //修改自检时间
                    if (model.ZJJG == "1" || model.ZJJG == "合格")
                    {
                        string Msg1 = "";
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "8", model.CheckTimeEnd, ref Msg1) <= 0)
                        {
                            MessageBox.Show(Msg1);
                        }
                    }
                    // Reported as saved even when the date update above failed.
                    Msg = "流量计自检数据保存成功";
                    return true;
                }
                else
                {
                    Msg = "流量计自检数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ini.INIIO.saveLogInf("保存流量计自检数据异常:" + ex.Message);
                Msg = "流量计自检数据保存失败";
                return false;
            }
        }
        #endregion

        #region 自检-废气仪泄漏检查
        /// <summary>
        /// 保存废气仪泄漏检查数据（与氮氧分析仪泄漏检查一样，不更新自检时间）
        /// </summary>
        private bool SaveFqyLeakData(ref string Msg)
        {
            try
            {
                // The type code comes from mainPanel.zjlx indexed by enum_zjlx.Leak rather than
                // from a literal, so it follows whatever that table holds.
                SelfCheckDataModel2019 SelfCheckData = new SelfCheckDataModel2019(station_id, line_id, fqy_id, mainPanel.zjlx[(int)enum_zjlx.Leak], mainPanel.nowUser.userName, fqy_leckdata);
                // There is no date update and no process data: a stored record alone counts as
                // success.
                if (save_selfcheck_data.SaveSelfCheckData(SelfCheckData, mainPanel.isNetUsed) > 0)
                {
                    Msg = "废气仪泄漏检查数据保存成功";
                    return true;
                }
                else
                {
                    Msg = "废气仪泄漏检查数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ini.INIIO.saveLogInf("保存废气仪泄漏检查数据异常:" + ex.Message);
                Msg = "废气仪泄漏检查数据保存失败";
                return false;
            }
        }
        #endregion

        #region 自检-NOx分析仪单点检查
        /// <summary>
        /// 保存NOx分析仪单点检查（低、零、高点）及NO2转化率数据和过程数据，低点合格时更新自检时间
        /// </summary>
        private bool SaveNOxFxyDdData(ref string Msg)
        {
            try
            {
                // A null model means that point was never read. Its id stays 0, and the success
                // test below ignores it.
                SelfCheckDataModel2019 lowmodel = null, zeromodel = null, highmodel = null, crmodel = null;
                int nlow = 0, nzero = 0, nhigh = 0, ncr = 0;
                // The conversion-rate text goes with each of the three points. It is "" when no
                // conversion-rate data exists.
                string nocr = nox_conversionrate_data == null ? "" : nox_conversionrate_data.NOCR.ToString();
                if (nox_ddlow_data != null)
                {
                    // Each point is saved on its own. A failed save gives an id of 0 or less, and
                    // SaveNOxProcessData then skips that point's rows.
                    lowmodel = new SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "13_l", mainPanel.nowUser.userName, nox_ddlow_data, nocr);
                    nlow = save_selfcheck_data.SaveSelfCheckData(lowmodel, mainPanel.isNetUsed);
                    SaveNOxProcessData(nlow, dataseconds_noxdd_l);
                }
                if (nox_ddzero_data != null)
                {
                    zeromodel = new SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "13_z", mainPanel.nowUser.userName, nox_ddzero_data, nocr);
                    nzero = save_selfcheck_data.SaveSelfCheckData(zeromodel, mainPanel.isNetUsed);
                    SaveNOxProcessData(nzero, dataseconds_noxdd_z);
                }
                if (nox_ddhigh_data != null)
                {
                    highmodel = new SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "13_h", mainPanel.nowUser.userName, nox_ddhigh_data, nocr);
                    nhigh = save_selfcheck_data.SaveSelfCheckData(highmodel, mainPanel.isNetUsed);
                    SaveNOxProcessData(nhigh, dataseconds_noxdd_h);
                }
                if (nox_conversionrate_data != null)
                {
                    // The conversion-rate record is saved without the extra text argument and
                    // without process rows.
                    crmodel = new SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "13_cr", mainPanel.nowUser.userName, nox_conversionrate_data);
                    ncr = save_selfcheck_data.SaveSelfCheckData(crmodel, mainPanel.isNetUsed);
                }
                // 每个已读到的结果都须保存成功
                if ((lowmodel == null || nlow > 0) && (zeromodel == null || nzero > 0) && (highmodel == null || nhigh > 0) && (crmodel == null || ncr > 0))
                {
                    //修改自检时间
                    if (lowmodel != null && (lowmodel.ZJJG == "1" || lowmodel.ZJJG == "合格"))
                    {
                        // Only the low point's result moves the stored date. Passes at zero, high
                        // or conversion rate alone update nothing.
                        string sRet1 = "";
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "13", lowmodel.CheckTimeEnd, ref sRet1) <= 0)
                        {
                            MessageBox.Show(sRet1);
                        }
                    }
                    // Also reached when none of the four results was read: nothing is saved and
                    // success is still reported.
                    Msg = "NOx分析仪单点检查数据保存成功";
                    return true;
                }
                else
                {
                    // Points saved before the failing one are not undone by this method, so a
                    // partial set may stay stored.
                    Msg = "NOx分析仪单点检查数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ini.INIIO.saveLogInf("保存NOx分析仪单点检查数据异常:" + ex.Message);
                Msg = "NOx分析仪单点检查数据保存失败";
                return false;
            }
        }

        /// <summary>
        /// 保存NOx分析仪低量程、单点检查某一点的过程数据（列顺序同五点检查）
        /// </summary>
        private void SaveNOxProcessData(int id, DataTable dataseconds)
        {
            try
            {
                // The id guard skips rows for points whose record was not stored, as well as null
                // or empty tables.
                if (id > 0 && dataseconds != null && dataseconds.Rows.Count > 0)
                {
                    // This column order is the one SaveSelfCheckProcessData receives for NOx data.
                    // A missing column throws and is logged below, and the table is left partly
                    // reordered.
                    dataseconds.Columns["Time"].SetOrdinal(0);
                    dataseconds.Columns["TimeCount"].SetOrdinal(1);
                    dataseconds.Columns["Status"].SetOrdinal(2);
                    dataseconds.Columns["NO"].SetOrdinal(3);
                    dataseconds.Columns["NO2"].SetOrdinal(4);
                    dataseconds.Columns["CO2"].SetOrdinal(5);
                    save_selfcheck_data.SaveSelfCheckProcessData(id, dataseconds);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only. The caller's success result is not affected.
                ini.INIIO.saveLogInf("保存NOx分析仪检查过程数据异常:" + ex.Message);
            }
        }
        #endregion
    }
}
