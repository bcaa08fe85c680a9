/*
 * Saves a five-point NOx analyser check (zero, low, mid-low, mid-high and high) and reports it to
 * the network selected on the main panel. SaveNOxFxyWdData first looks up the latest
 * conversion-rate result and wraps each of the five form-level point objects in a
 * SelfCheckDataModel2019. It saves each model, then stores every point's per-second table, and in
 * two regions it also streams those rows out one by one. Only when all five saves succeed does it
 * set Msg, record the check date if every point passed, and branch on mainPanel.NetMode into a
 * single upload routine. The point objects and per-second tables are form members that must be
 * filled before the call, and the tables are reordered in place.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using ZalriRel;
using carinfor;
using JjWebClient;
using EvdeDex;
using MiraVio;
using ini;


namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// 保存氮氧分析仪五点数据
        /// </summary>
        private bool SaveNOxFxyWdData(ref string Msg)
        {
            // Returns true whenever no exception escapes, including when the local save failed,
            // when an upload failed, or when a line-status step stops the upload early. Callers
            // must read Msg to tell whether the five results were actually saved. Msg is set only
            // after the save attempt, so an exception before that point leaves it untouched and
            // returns false.
            try
            {
                // The window runs from one year back to tomorrow, so a conversion-rate result
                // stamped today is still included. Only row 0 of the returned table is used, so
                // which record counts depends on the order getSelfCheckData returns its rows.
                DataTable dt = demarcatecontrol.getSelfCheckData(System.DateTime.Now.AddYears(-1), System.DateTime.Now.AddDays(1), "13_cr");
                // The record starts as a fresh object only so the parse below can fill it. Every
                // path that does not fill it completely replaces it with null, and later code
                // tests only for null, so a default-constructed record never reaches the five
                // models.
                SYS_MODEL.ZjNOxCrData ZjNOxCrData = new SYS_MODEL.ZjNOxCrData();
                // The null test on dt runs before Rows is read. A null table therefore takes the
                // else branch instead of throwing into the outer catch, which would return false
                // before any point had been saved.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // All six fields are parsed in one try. One bad or DBNull cell discards the
                    // whole record rather than leaving it half filled, and every point then falls
                    // back to "0" below.
                    try
                    {
                        // DATA1 to DATA5 fill NOBZ, NOCLZ, NO2BZ, NOCRCLZ and NOCR in that order.
                        // Of these, only NOCR is read later in this method, as the conversion-rate
                        // text given to each of the five models.
                        ZjNOxCrData.NOBZ = double.Parse(dt.Rows[0]["DATA1"].ToString());
                        // double.Parse follows the current culture. A stored value whose decimal
                        // separator differs from the machine's settings throws here and drops the
                        // whole record, like any other bad cell.
                        ZjNOxCrData.NOCLZ = double.Parse(dt.Rows[0]["DATA2"].ToString());
                        ZjNOxCrData.NO2BZ = double.Parse(dt.Rows[0]["DATA3"].ToString());
                        ZjNOxCrData.NOCRCLZ = double.Parse(dt.Rows[0]["DATA4"].ToString());
                        // NOCR is the one field used downstream. If its cell holds DBNull,
                        // ToString gives an empty string and double.Parse throws, so the record is
                        // dropped even though the four fields before it parsed.
                        ZjNOxCrData.NOCR = double.Parse(dt.Rows[0]["DATA5"].ToString());
                        // Zjjg is copied as text, so no parse can fail on it, but nothing later in
                        // this method reads it.
                        ZjNOxCrData.Zjjg = dt.Rows[0]["ZJJG"].ToString();
                    }
                    catch (Exception ex)
                    {
                        // Only ex.Message goes to the log, with no stack trace. Execution then
                        // carries on and saves all five points with "0" in place of a conversion
                        // rate.
                        INIIO.saveLogInf("读取氮氧分析仪转换率结果出现异常:" + ex.Message);
                        ZjNOxCrData = null;
                    }
                }
                else
                {
                    // With no conversion-rate record in the window, the five points are still
                    // saved, each carrying "0" in place of a conversion rate.
                    ZjNOxCrData = null;
                    // The method neither stops nor warns the user here. It logs the missing record
                    // and goes on to save the five points without a conversion rate.
                    INIIO.saveLogInf("未找到近一年的氮氧分析仪转换率结果");
                }



                // All five models share station, line, analyser id and operator. They differ only
                // in the item code suffix and in which field-level result object they wrap. Their
                // ZJJG values are what decides, further down, whether the check date is updated.
                SYS_MODEL.SelfCheckDataModel2019 _nox_wdzero_data = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "14_z",
                      mainPanel.nowUser.userName, nox_wdzero_data, (ZjNOxCrData == null ? "0" : ZjNOxCrData.NOCR.ToString()));
                // The same conversion-rate text is worked out again for each model. For example, a
                // record with NOCR 96.5 gives "96.5" to all five, formatted in the current
                // culture, while a missing or unparsable record gives "0" to all five.
                SYS_MODEL.SelfCheckDataModel2019 _nox_wdlow_data = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "14_l",
                     mainPanel.nowUser.userName, nox_wdlow_data, (ZjNOxCrData == null ? "0" : ZjNOxCrData.NOCR.ToString()));
                // Mid-low and mid-high are told apart only by the suffixes "14_ml" and "14_mh".
                // Swapping them would store one point's results under the other point's item.
                SYS_MODEL.SelfCheckDataModel2019 _nox_wdmidlow_data = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "14_ml",
                  mainPanel.nowUser.userName, nox_wdmidlow_data, (ZjNOxCrData == null ? "0" : ZjNOxCrData.NOCR.ToString()));
                SYS_MODEL.SelfCheckDataModel2019 _nox_wdmidhigh_data = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "14_mh",
                     mainPanel.nowUser.userName, nox_wdmidhigh_data, (ZjNOxCrData == null ? "0" : ZjNOxCrData.NOCR.ToString()));
                // All five models exist before the first save runs. A point that later fails to
                // save has therefore not changed how any other model was built.
                SYS_MODEL.SelfCheckDataModel2019 _nox_wdhigh_data = new SYS_MODEL.SelfCheckDataModel2019(station_id, line_id, NOxfxy_id, "14_h",
                     mainPanel.nowUser.userName, nox_wdhigh_data, (ZjNOxCrData == null ? "0" : ZjNOxCrData.NOCR.ToString()));

                // Each point is saved on its own. A value above zero counts as saved, and the same
                // value is then handed to SaveSelfCheckProcessData together with that point's
                // per-second table. Points that saved before a failed one stay stored.
                int AddStatus_wdzero = save_selfcheck_data.SaveSelfCheckData(_nox_wdzero_data, mainPanel.isNetUsed);
                // Every save receives mainPanel.isNetUsed, the same flag that gates every upload
                // further down. What the storage layer does with that flag is decided inside
                // SaveSelfCheckData.
                int AddStatus_wdlow = save_selfcheck_data.SaveSelfCheckData(_nox_wdlow_data, mainPanel.isNetUsed);
                int AddStatus_wdmidlow = save_selfcheck_data.SaveSelfCheckData(_nox_wdmidlow_data, mainPanel.isNetUsed);
                int AddStatus_wdmidhigh = save_selfcheck_data.SaveSelfCheckData(_nox_wdmidhigh_data, mainPanel.isNetUsed);
                // All five saves run before any return value is tested. A failing zero or low save
                // therefore does not stop mid-high and high from being written, and their rows
                // stay stored even though Msg will report failure.
                int AddStatus_wdhigh = save_selfcheck_data.SaveSelfCheckData(_nox_wdhigh_data, mainPanel.isNetUsed);

                // All five saves must succeed before anything else runs. If any one fails, no
                // per-second data is stored, the check date is left alone, nothing is uploaded,
                // and Msg reports failure while the method still returns true.
                if (AddStatus_wdzero > 0 && AddStatus_wdlow > 0 && AddStatus_wdmidlow > 0 && AddStatus_wdmidhigh > 0 && AddStatus_wdhigh > 0)
                {

                    // A single try covers all five per-second blocks and swallows everything. An
                    // exception in one point, such as a missing column, skips that point and every
                    // point after it without any log entry.
                    try
                    {
                        // A point whose per-second table is null skips its reorder, storage and
                        // streaming without touching the other points. A table that exists but has
                        // no rows is treated the same way.
                        if (dataseconds_noxwd_z != null && dataseconds_noxwd_z.Rows.Count > 0)
                        {
                            // DataColumnCollection's string indexer returns null for an unknown
                            // name, so a table without any one of these six columns throws here.
                            // SetOrdinal reorders the field-level table in place, so every later
                            // use of the same table, including the uploads below, sees Time,
                            // TimeCount, Status, NO, NO2, CO2 as the first six columns.
                            dataseconds_noxwd_z.Columns["Time"].SetOrdinal(0);
                            // SetOrdinal moves one column and shifts the rest along. The moves run
                            // in ascending order from 0 to 5, so each column already placed stays
                            // where it is, and the six end in exactly this order whatever order
                            // they started in.
                            dataseconds_noxwd_z.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxwd_z.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxwd_z.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxwd_z.Columns["NO2"].SetOrdinal(4);
                            // Any columns other than these six keep their relative order and
                            // follow CO2, from position 6 onward.
                            dataseconds_noxwd_z.Columns["CO2"].SetOrdinal(5);

                            // The per-second rows are stored after the reordering, so their column
                            // positions follow the order set just above.
                            save_selfcheck_data.SaveSelfCheckProcessData(AddStatus_wdzero, dataseconds_noxwd_z);
                            //上传中科宇图过程数据
                            if (mainPanel.isNetUsed)
                            {
                                // The mode and region values are compared as exact strings. A
                                // value with different spacing or a different suffix falls through
                                // every branch and uploads nothing.
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    // Only two region values stream per-second rows here. Other
                                    // regions in this mode skip streaming and rely on the result
                                    // uploads further down, where only one region also sends these
                                    // tables.
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // The loop starts at 1, so row 0 of the table is never
                                        // uploaded, and the row index doubles as the sequence
                                        // number sent. Each row has its own empty catch, so a row
                                        // whose NO, NO2 or CO2 will not parse is skipped and the
                                        // rest still go out.
                                        for (int i = 1; i < dataseconds_noxwd_z.Rows.Count; i++)
                                        {
                                            // The per-row try covers the network call as well as
                                            // the parses. A call that throws on one row is
                                            // silenced too, and the loop moves on to the next row.
                                            try
                                            {
                                                // Values are read by column name, so the reordering
                                                // above does not change what is sent here. The new
                                                // order only matters to code that reads columns by
                                                // position.
                                                DataRow r = dataseconds_noxwd_z.Rows[i];
                                                // Only NO, NO2 and CO2 carry measured values; every
                                                // other gas slot is sent as 0. The date string is
                                                // taken from the clock on each row rather than from
                                                // the check's own times.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // This region runs the same per-row upload through a
                                        // different client object, with identical arguments.
                                        for (int i = 1; i < dataseconds_noxwd_z.Rows.Count; i++)
                                        {
                                            // The second region also has an empty catch for each
                                            // row, so its failures are silenced in the same way as
                                            // the first region's.
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_z.Rows[i];
                                                // Apart from the three readings, the arguments are
                                                // the regcode, the date from the clock, the literal
                                                // "6" and the row index as text. For example, the
                                                // first row sent has index 1 and goes out as "1",
                                                // and the third goes out as "3".
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The low point follows the same reorder, store and upload sequence as the
                        // zero point.
                        if (dataseconds_noxwd_l != null && dataseconds_noxwd_l.Rows.Count > 0)
                        {
                            // The low table is reordered in place. Several result uploads below
                            // pass this same table on, among them the zkytHh, anche, xbsocket and
                            // neusoftv50 calls, so all of them receive Time, TimeCount, Status,
                            // NO, NO2 and CO2 as the first six columns.
                            dataseconds_noxwd_l.Columns["Time"].SetOrdinal(0);
                            dataseconds_noxwd_l.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxwd_l.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxwd_l.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxwd_l.Columns["NO2"].SetOrdinal(4);
                            // Once this last move succeeds, the low table's leading columns are
                            // fixed. A failure in any of these six moves throws before the low
                            // rows are stored.
                            dataseconds_noxwd_l.Columns["CO2"].SetOrdinal(5);

                            // This stores the low point's rows under the value its own save
                            // returned, not the zero point's.
                            save_selfcheck_data.SaveSelfCheckProcessData(AddStatus_wdlow, dataseconds_noxwd_l);
                            //上传中科宇图过程数据
                            if (mainPanel.isNetUsed)
                            {
                                // Streaming for the low point repeats the zero point's mode and
                                // region tests. A configuration value that fails the test for one
                                // point fails it for all five.
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    // The first region streams the low rows through zkytKm2022.
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // As for the zero point, row 0 is skipped and the row
                                        // index is sent as the sequence number.
                                        for (int i = 1; i < dataseconds_noxwd_l.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_l.Rows[i];
                                                // The arguments are in the same order as in the zero
                                                // block, and only the source table differs. Every
                                                // point sends the same literal "6", so nothing in
                                                // the arguments says which of the five points a row
                                                // belongs to.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // The second region streams the low rows through
                                        // zkytQj2022, again starting at index 1.
                                        for (int i = 1; i < dataseconds_noxwd_l.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_l.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The mid-low point follows the same sequence. It only runs if the zero
                        // and low blocks threw nothing.
                        if (dataseconds_noxwd_ml != null && dataseconds_noxwd_ml.Rows.Count > 0)
                        {
                            // The reorder sits inside the shared try. A mid-low table missing one
                            // of the six columns throws here, before SaveSelfCheckProcessData, so
                            // neither the mid-low rows nor the mid-high and high rows are stored.
                            dataseconds_noxwd_ml.Columns["Time"].SetOrdinal(0);
                            dataseconds_noxwd_ml.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxwd_ml.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxwd_ml.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxwd_ml.Columns["NO2"].SetOrdinal(4);
                            dataseconds_noxwd_ml.Columns["CO2"].SetOrdinal(5);

                            // The mid-low rows are stored under AddStatus_wdmidlow, the value that
                            // point's own save returned.
                            save_selfcheck_data.SaveSelfCheckProcessData(AddStatus_wdmidlow, dataseconds_noxwd_ml);
                            //上传中科宇图过程数据
                            if (mainPanel.isNetUsed)
                            {
                                // As in the earlier blocks, streaming needs both the network flag
                                // and an exact match on the mode string.
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // As above, row 0 is skipped and each row that fails to
                                        // parse is dropped on its own.
                                        for (int i = 1; i < dataseconds_noxwd_ml.Rows.Count; i++)
                                        {
                                            // If a row's NO, NO2 or CO2 cell holds DBNull,
                                            // ToString gives an empty string and double.Parse
                                            // throws. Only that row is dropped.
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_ml.Rows[i];
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // The second region repeats the mid-low loop through
                                        // zkytQj2022, with identical arguments.
                                        for (int i = 1; i < dataseconds_noxwd_ml.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_ml.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The mid-high point follows the same sequence.
                        if (dataseconds_noxwd_mh != null && dataseconds_noxwd_mh.Rows.Count > 0)
                        {
                            // The mid-high reorder runs only if the zero, low and mid-low blocks
                            // all finished without throwing.
                            dataseconds_noxwd_mh.Columns["Time"].SetOrdinal(0);
                            dataseconds_noxwd_mh.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxwd_mh.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxwd_mh.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxwd_mh.Columns["NO2"].SetOrdinal(4);
                            dataseconds_noxwd_mh.Columns["CO2"].SetOrdinal(5);

                            // The mid-high rows are stored under AddStatus_wdmidhigh, the value
                            // returned by that point's own save.
                            save_selfcheck_data.SaveSelfCheckProcessData(AddStatus_wdmidhigh, dataseconds_noxwd_mh);
                            //上传中科宇图过程数据
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // The loop bound is read from Rows.Count on each pass.
                                        // Nothing here adds or removes rows, so the bound stays
                                        // the same for the whole upload.
                                        for (int i = 1; i < dataseconds_noxwd_mh.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_mh.Rows[i];
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // As above, the second region sends the mid-high rows
                                        // starting at index 1.
                                        for (int i = 1; i < dataseconds_noxwd_mh.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_mh.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The high point follows the same sequence. It is last, so an exception in
                        // any earlier block also stops it.
                        if (dataseconds_noxwd_h != null && dataseconds_noxwd_h.Rows.Count > 0)
                        {
                            // The high point's reorder is the last one. If it succeeds, all five
                            // tables share the same leading column order.
                            dataseconds_noxwd_h.Columns["Time"].SetOrdinal(0);
                            dataseconds_noxwd_h.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxwd_h.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxwd_h.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxwd_h.Columns["NO2"].SetOrdinal(4);
                            dataseconds_noxwd_h.Columns["CO2"].SetOrdinal(5);

                            // The high rows are stored before any streaming starts, so a streaming
                            // failure cannot undo the stored rows.
                            save_selfcheck_data.SaveSelfCheckProcessData(AddStatus_wdhigh, dataseconds_noxwd_h);
                            //上传中科宇图过程数据
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // As for every other point, row 0 of the high table is
                                        // never streamed.
                                        for (int i = 1; i < dataseconds_noxwd_h.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_h.Rows[i];
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // The second region sends the high rows in the same way as
                                        // the first.
                                        for (int i = 1; i < dataseconds_noxwd_h.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow r = dataseconds_noxwd_h.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i.ToString(),
                                                    0, 0, 0, 0, double.Parse(r["NO"].ToString()), double.Parse(r["NO2"].ToString()), double.Parse(r["CO2"].ToString()), 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Msg is set to success here, before any network step, so a later upload
                    // failure or an early return from a line-status step never changes it.
                    Msg = "NOx分析仪五点自检数据保存成功！\r\n";
                    // The check date is only recorded when all five points have ZJJG "1". A single
                    // failing point leaves the previous date in place, while the results stay
                    // saved.
                    if (_nox_wdzero_data.ZJJG == "1" && _nox_wdlow_data.ZJJG == "1"
                        && _nox_wdmidlow_data.ZJJG == "1" && _nox_wdmidhigh_data.ZJJG == "1" && _nox_wdhigh_data.ZJJG == "1")
                    {
                        // messageBoxCS starts empty and is filled by reference. It is shown only
                        // when the update does not return a value above zero, so any text left in
                        // it after a successful update is ignored.
                        string messageBoxCS = "";
                        // The check end time of the low point is stored as the date for all five
                        // points. "14" matches the prefix of the five item codes saved above. Any
                        // result not above zero shows whatever text UpdateSelfCheckDate put into
                        // messageBoxCS.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "14", _nox_wdlow_data.CheckTimeEnd, ref messageBoxCS) > 0)
                        { }
                        else
                            System.Windows.Forms.MessageBox.Show(messageBoxCS);
                    }

                    // Uploads start only after a successful local save. Exactly one NetMode branch
                    // runs, and a mode matching none of them uploads nothing.
                    if (mainPanel.isNetUsed)
                    {
                        // Every NetMode branch below is reached only when mainPanel.isNetUsed is
                        // true. Within this first mode, zkytwebinf.add chooses among four regions,
                        // and each region has its own client object and its own point codes.
                        if (mainPanel.NetMode == "中科宇图联网")//【1氮氧化物废气分析仪五点校准/标定】
                        {
                            // One try covers every region of this mode. An exception on one point,
                            // for example a StartTime that DateTime.Parse rejects, skips the
                            // remaining points and is logged as a single exception line.
                            try
                            {
                                // The start line is logged before the region is tested. It
                                // therefore appears even for a region that matches none of the
                                // four cases and uploads nothing, and the closing summary line is
                                // logged in that case as well.
                                INIIO.saveLogInf("联网信息：上传NOx废气仪五点");
                                // result and msg are shared by every call in this mode and never
                                // reset between calls, so each log line and the final summary show
                                // the most recent call's values.
                                string result = "", msg = "";
                                // In this region the zero point is sent with code "0". The other
                                // regions of this mode send it as "5", so the code for each point
                                // depends on the region.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    // The zkytWh calls take the form-level point objects directly,
                                    // not the SelfCheckDataModel2019 wrappers, and they send no
                                    // per-second rows. Their codes run "0" to "4", from zero to
                                    // high.
                                    mainPanel.zkytWh.uploadSelfCheck_NOXFXY_Five("0", nox_wdzero_data, ref result, ref msg);
                                    mainPanel.zkytWh.uploadSelfCheck_NOXFXY_Five("1", nox_wdlow_data, ref result, ref msg);
                                    mainPanel.zkytWh.uploadSelfCheck_NOXFXY_Five("2", nox_wdmidlow_data, ref result, ref msg);
                                    mainPanel.zkytWh.uploadSelfCheck_NOXFXY_Five("3", nox_wdmidhigh_data, ref result, ref msg);
                                    // Each call overwrites result and msg, so after the fifth call
                                    // they hold only the high point's reply.
                                    mainPanel.zkytWh.uploadSelfCheck_NOXFXY_Five("4", nox_wdhigh_data, ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    // This region also sends the per-second tables, and they
                                    // arrive in the column order set by the reordering above.
                                    mainPanel.zkytHh.uploadSelfCheck_NOFXYWD("5", nox_wdzero_data, dataseconds_noxwd_z, ref result, ref msg);
                                    // Each per-second table is passed next to its own point. The
                                    // codes run "1" to "4" from low to high, with "5" for zero, so
                                    // swapping a table argument would attach one point's rows to a
                                    // different point.
                                    mainPanel.zkytHh.uploadSelfCheck_NOFXYWD("1", nox_wdlow_data, dataseconds_noxwd_l, ref result, ref msg);
                                    mainPanel.zkytHh.uploadSelfCheck_NOFXYWD("2", nox_wdmidlow_data, dataseconds_noxwd_ml, ref result, ref msg);
                                    mainPanel.zkytHh.uploadSelfCheck_NOFXYWD("3", nox_wdmidhigh_data, dataseconds_noxwd_mh, ref result, ref msg);
                                    // The high table is the last one sent. Nothing here checks any
                                    // of the five tables before passing it on.
                                    mainPanel.zkytHh.uploadSelfCheck_NOFXYWD("4", nox_wdhigh_data, dataseconds_noxwd_h, ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // Each point is checked for null on its own, so a missing
                                    // point is skipped and the others are still sent.
                                    if (nox_wdzero_data != null)
                                    {
                                        // The zeros fill gas slots this region's call does not
                                        // use, so argument positions must match the wdjc parameter
                                        // order exactly. The start time is sent twice, once as a
                                        // date and once as a full timestamp.
                                        string r = mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode, "5", "2",
                                                    nox_wdzero_data.Co2Bz, nox_wdzero_data.Co2Clz, 0, 0, nox_wdzero_data.NoBz, nox_wdzero_data.NoClz,
                                                    0, 0, 0, 0, 0, 0, 0, nox_wdzero_data.BqNo, nox_wdzero_data.Bdjg,
                                                    DateTime.Parse(nox_wdzero_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdzero_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                    DateTime.Parse(nox_wdzero_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        // The reply string is parsed into result and msg. Only
                                        // result is logged.
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        // Only result goes into the log. The message text that
                                        // ReadACKString puts into msg is never written, for this
                                        // point or any other in this region.
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（零）结果:result=" + result);
                                    }
                                    // The low point is sent with code "1". The third argument,
                                    // "2", is the same for every point in both regions of this
                                    // branch.
                                    if (nox_wdlow_data != null)
                                    {
                                        // BqNo and Bdjg come just before the three time strings,
                                        // in that order. The operator's user name is always the
                                        // final argument.
                                        string r = mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode, "1", "2",
                                                    nox_wdlow_data.Co2Bz, nox_wdlow_data.Co2Clz, 0, 0, nox_wdlow_data.NoBz, nox_wdlow_data.NoClz,
                                                    0, 0, 0, 0, 0, 0, 0, nox_wdlow_data.BqNo, nox_wdlow_data.Bdjg,
                                                    DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                    DateTime.Parse(nox_wdlow_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        // Each reply is parsed before the next point is sent, so
                                        // replies are read strictly in the order zero, low,
                                        // mid-low, mid-high, high.
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（低）结果:result=" + result);
                                    }
                                    // The mid-low point is sent with code "2".
                                    if (nox_wdmidlow_data != null)
                                    {
                                        // Apart from the point code and the data object, the
                                        // mid-low call is identical to the zero and low calls.
                                        string r = mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode, "2", "2",
                                                                     nox_wdmidlow_data.Co2Bz, nox_wdmidlow_data.Co2Clz, 0, 0, nox_wdmidlow_data.NoBz, nox_wdmidlow_data.NoClz,
                                                                     0, 0, 0, 0, 0, 0, 0, nox_wdmidlow_data.BqNo, nox_wdmidlow_data.Bdjg,
                                                                     DateTime.Parse(nox_wdmidlow_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdmidlow_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                     DateTime.Parse(nox_wdmidlow_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（中低）结果:result=" + result);
                                    }
                                    // The mid-high point is sent with code "3".
                                    if (nox_wdmidhigh_data != null)
                                    {
                                        string r = mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode, "3", "2",
                                                                   nox_wdmidhigh_data.Co2Bz, nox_wdmidhigh_data.Co2Clz, 0, 0, nox_wdmidhigh_data.NoBz, nox_wdmidhigh_data.NoClz,
                                                                   0, 0, 0, 0, 0, 0, 0, nox_wdmidhigh_data.BqNo, nox_wdmidhigh_data.Bdjg,
                                                                   DateTime.Parse(nox_wdmidhigh_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdmidhigh_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                   DateTime.Parse(nox_wdmidhigh_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（中高）结果:result=" + result);
                                    }
                                    // The high point is sent with code "4". DateTime.Parse reads
                                    // its StartTime and EndTime in the current culture, so a time
                                    // string the machine cannot parse throws to this branch's
                                    // catch. The upload then ends after the mid-high point.
                                    if (nox_wdhigh_data != null)
                                    {
                                        string r = mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode, "4", "2",
                                                                 nox_wdhigh_data.Co2Bz, nox_wdhigh_data.Co2Clz, 0, 0, nox_wdhigh_data.NoBz, nox_wdhigh_data.NoClz,
                                                                 0, 0, 0, 0, 0, 0, 0, nox_wdhigh_data.BqNo, nox_wdhigh_data.Bdjg,
                                                                 DateTime.Parse(nox_wdhigh_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdhigh_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                 DateTime.Parse(nox_wdhigh_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（高）结果:result=" + result);
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // This region's wdjc takes the NO2 standard and measured
                                    // values straight after the NO pair. The argument list is
                                    // therefore two longer than in the previous region and cannot
                                    // be copied across unchanged.
                                    if (nox_wdzero_data != null)
                                    {
                                        // The point codes match the zkytKm2022 calls: "5" for
                                        // zero, then "1" to "4" from low to high, with the same
                                        // third argument "2".
                                        string r = mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode, "5", "2",
                                                    nox_wdzero_data.Co2Bz, nox_wdzero_data.Co2Clz, 0, 0, nox_wdzero_data.NoBz, nox_wdzero_data.NoClz, nox_wdzero_data.No2Bz, nox_wdzero_data.No2Clz,
                                                    0, 0, 0, 0, 0, 0, 0, nox_wdzero_data.BqNo, nox_wdzero_data.Bdjg,
                                                    DateTime.Parse(nox_wdzero_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdzero_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                    DateTime.Parse(nox_wdzero_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        // result and msg are shared with every other call in this
                                        // branch, so each log line shows whichever reply was
                                        // parsed last.
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（零）结果:result=" + result);
                                    }
                                    // The low point, code "1", is skipped when null, as is every
                                    // point in this region.
                                    if (nox_wdlow_data != null)
                                    {
                                        string r = mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode, "1", "2",
                                                    nox_wdlow_data.Co2Bz, nox_wdlow_data.Co2Clz, 0, 0, nox_wdlow_data.NoBz, nox_wdlow_data.NoClz, nox_wdlow_data.No2Bz, nox_wdlow_data.No2Clz,
                                                    0, 0, 0, 0, 0, 0, 0, nox_wdlow_data.BqNo, nox_wdlow_data.Bdjg,
                                                    DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                    DateTime.Parse(nox_wdlow_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（低）结果:result=" + result);
                                    }
                                    // The mid-low point goes with code "2". Its NO2 pair sits in
                                    // the same positions as for the other points.
                                    if (nox_wdmidlow_data != null)
                                    {
                                        string r = mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode, "2", "2",
                                                                     nox_wdmidlow_data.Co2Bz, nox_wdmidlow_data.Co2Clz, 0, 0, nox_wdmidlow_data.NoBz, nox_wdmidlow_data.NoClz, nox_wdmidlow_data.No2Bz, nox_wdmidlow_data.No2Clz,
                                                                     0, 0, 0, 0, 0, 0, 0, nox_wdmidlow_data.BqNo, nox_wdmidlow_data.Bdjg,
                                                                     DateTime.Parse(nox_wdmidlow_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdmidlow_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                     DateTime.Parse(nox_wdmidlow_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（中低）结果:result=" + result);
                                    }
                                    // The mid-high point goes with code "3".
                                    if (nox_wdmidhigh_data != null)
                                    {
                                        string r = mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode, "3", "2",
                                                                   nox_wdmidhigh_data.Co2Bz, nox_wdmidhigh_data.Co2Clz, 0, 0, nox_wdmidhigh_data.NoBz, nox_wdmidhigh_data.NoClz, nox_wdmidhigh_data.No2Bz, nox_wdmidhigh_data.No2Clz,
                                                                   0, 0, 0, 0, 0, 0, 0, nox_wdmidhigh_data.BqNo, nox_wdmidhigh_data.Bdjg,
                                                                   DateTime.Parse(nox_wdmidhigh_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdmidhigh_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                   DateTime.Parse(nox_wdmidhigh_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（中高）结果:result=" + result);
                                    }
                                    // The high point goes with code "4", and its log line is the
                                    // last per-point entry before the summary line.
                                    if (nox_wdhigh_data != null)
                                    {
                                        string r = mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode, "4", "2",
                                                                 nox_wdhigh_data.Co2Bz, nox_wdhigh_data.Co2Clz, 0, 0, nox_wdhigh_data.NoBz, nox_wdhigh_data.NoClz, nox_wdhigh_data.No2Bz, nox_wdhigh_data.No2Clz,
                                                                 0, 0, 0, 0, 0, 0, 0, nox_wdhigh_data.BqNo, nox_wdhigh_data.Bdjg,
                                                                 DateTime.Parse(nox_wdhigh_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(nox_wdhigh_data.StartTime).ToString("yyyyMMddHHmmss"),
                                                                 DateTime.Parse(nox_wdhigh_data.EndTime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName);
                                        mainPanel.xmlanalysis.ReadACKString(r, ref result, ref msg);
                                        INIIO.saveLogInf("联网信息：上传NOx分析仪单点校准（高）结果:result=" + result);
                                    }
                                }
                                // This line is logged after the last point whatever the individual
                                // replies said. It reflects only the final call's result.
                                INIIO.saveLogInf("联网信息：上传NOx废气仪五点成功:result=" + result);
                            }
                            catch (Exception ex)
                            {
                                // Points sent before the exception stay sent and are not retried.
                                // Msg still reports a successful save, and the method returns
                                // true.
                                INIIO.saveLogInf("联网信息：上传NOx废气仪五点高气异常:" + ex.Message);
                            }
                        }
                        else if (mainPanel.NetMode == "九江联网")//【1氮氧化物废气分析仪五点校准/标定】
                        {
                            // The 46 slots are positional and are read by JjSelfCheckResultData
                            // under the "NOXWD" key, so moving or inserting a value shifts every
                            // later slot. This branch reads all five points without null checks. A
                            // missing point throws into the outer catch and the method returns
                            // false after the local save has already succeeded.
                            string[] s = new string[46];
                            // Slot 0 is today's date, while slots 1 and 2 hold the start and end
                            // times of the low point only.
                            s[0] = System.DateTime.Now.ToString("yyyy-MM-dd");
                            // DateTime.Parse reads the low point's StartTime in the current
                            // culture. A string it rejects throws to the outermost catch, so the
                            // method returns false even though the local save succeeded and Msg
                            // was already set.
                            s[1] = System.DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                            // The end time uses the same yyyy-MM-dd HH:mm:ss layout as the start,
                            // with a 24-hour clock.
                            s[2] = System.DateTime.Parse(nox_wdlow_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss");
                            // Within each group NO2 comes before NO, for the standard values and
                            // for the measured values alike.
                            s[3] = nox_wdzero_data.No2Bz.ToString();
                            s[4] = nox_wdzero_data.NoBz.ToString();
                            // Only the zero point carries the literal 20.8, in both of its extra
                            // slots. The other four points carry "0" in the matching slots.
                            s[5] = "20.8";
                            // Each numeric value is turned into text with ToString in the current
                            // culture, so the decimal separator sent follows the machine's
                            // settings.
                            s[6] = nox_wdzero_data.No2Clz.ToString();
                            s[7] = nox_wdzero_data.NoClz.ToString();
                            s[8] = "20.8";
                            // A point counts as passed when Bdjg is either the text 合格 or "1". Any
                            // other value, including empty, becomes "0".
                            s[9] = (nox_wdzero_data.Bdjg == "合格" || nox_wdzero_data.Bdjg == "1") ? "1" : "0";

                            // The low, mid-low, mid-high and high groups each follow the same
                            // seven-slot pattern as the zero group: NO2 standard, NO standard,
                            // filler, NO2 measured, NO measured, filler, pass flag.
                            s[10] = nox_wdlow_data.No2Bz.ToString();
                            // The low group starts at slot 10, seven slots after the zero group's
                            // first value at slot 3. Each later group starts a further seven slots
                            // on, at 17, 24 and 31.
                            s[11] = nox_wdlow_data.NoBz.ToString();
                            s[12] = "0";
                            s[13] = nox_wdlow_data.No2Clz.ToString();
                            s[14] = nox_wdlow_data.NoClz.ToString();
                            s[15] = "0";
                            // The low point's flag in slot 16 also feeds the overall flag in slot
                            // 44.
                            s[16] = (nox_wdlow_data.Bdjg == "合格" || nox_wdlow_data.Bdjg == "1") ? "1" : "0";

                            // The mid-low group takes slots 17 to 23, with its flag in slot 23.
                            s[17] = nox_wdmidlow_data.No2Bz.ToString();
                            s[18] = nox_wdmidlow_data.NoBz.ToString();
                            s[19] = "0";
                            s[20] = nox_wdmidlow_data.No2Clz.ToString();
                            s[21] = nox_wdmidlow_data.NoClz.ToString();
                            s[22] = "0";
                            s[23] = (nox_wdmidlow_data.Bdjg == "合格" || nox_wdmidlow_data.Bdjg == "1") ? "1" : "0";

                            // The mid-high group takes slots 24 to 30, with its flag in slot 30.
                            s[24] = nox_wdmidhigh_data.No2Bz.ToString();
                            s[25] = nox_wdmidhigh_data.NoBz.ToString();
                            s[26] = "0";
                            s[27] = nox_wdmidhigh_data.No2Clz.ToString();
                            s[28] = nox_wdmidhigh_data.NoClz.ToString();
                            s[29] = "0";
                            s[30] = (nox_wdmidhigh_data.Bdjg == "合格" || nox_wdmidhigh_data.Bdjg == "1") ? "1" : "0";

                            // The high group takes slots 31 to 37, with its flag in slot 37.
                            s[31] = nox_wdhigh_data.No2Bz.ToString();
                            s[32] = nox_wdhigh_data.NoBz.ToString();
                            s[33] = "0";
                            s[34] = nox_wdhigh_data.No2Clz.ToString();
                            s[35] = nox_wdhigh_data.NoClz.ToString();
                            s[36] = "0";
                            // After this last flag, slot 38 is worked out rather than copied: it
                            // is the low point's NO2 deviation in percent, rounded to two places.
                            // For example, 51.234 measured against a standard of 50 gives 100 ×
                            // 1.234 / 50 = 2.468, which is sent as "2.47".
                            s[37] = (nox_wdhigh_data.Bdjg == "合格" || nox_wdhigh_data.Bdjg == "1") ? "1" : "0";
                            //NO2 曲线线性度
                            s[38] = Math.Round(100 * (nox_wdlow_data.No2Clz - nox_wdlow_data.No2Bz) / nox_wdlow_data.No2Bz, 2).ToString();
                            // Slots 39 to 41 pass the low point's stored error strings through
                            // unchanged. Slots 42 and 43 are fixed at "0".
                            s[39] = nox_wdlow_data.No2Abswc;
                            // Slots 39 to 41 take the stored strings without parsing them.
                            // Whatever format they were saved in is sent unchanged, and a null
                            // string leaves its slot null.
                            s[40] = nox_wdlow_data.NoRelwc;
                            s[41] = nox_wdlow_data.NoAbswc;
                            s[42] = "0";
                            s[43] = "0";
                            // The overall flag is "1" only when all five per-point flags are "1".
                            // For example, four passes and one "0" gives "0".
                            s[44] = (s[9] == "1" && s[16] == "1" && s[23] == "1" && s[30] == "1" && s[37] == "1" ? "1" : "0");
                            // Slot 45, the last one, carries the operator's user name.
                            s[45] = mainPanel.nowUser.userName;
                            // The result object is built from the "NOXWD" key and the 46 slots.
                            // Its zjlx_code, zjjg and result_data are the values the upload below
                            // passes on.
                            JjSelfCheckResultData data = new JjSelfCheckResultData("NOXWD", s);
                            // Process data is built with null, so this mode uploads results only
                            // and no per-second rows.
                            JjSelfCheckProcessData process_data = new JjSelfCheckProcessData("NOXWD", null);
                            // msg is read only when the upload returns false, and then it is
                            // appended to the failure log.
                            string msg = "";
                            // The station id and line id are joined with no separator to form the
                            // key. For example, station "A1" and line "2" give "A12".
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, data.zjlx_code, data.zjjg, data.result_data, process_data.process_data, ref msg))
                                INIIO.saveLogInf("九江联网自检：上传NOx分析仪五点检查结果数据成功");
                            else
                                INIIO.saveLogInf("九江联网自检：上传NOx分析仪五点检查结果数据失败，原因：\r\n" + msg);
                        }
                        else if (mainPanel.NetMode == "南华联网V301")//【1氮氧化物废气分析仪五点校准/标定】
                        {

                            #region "错误信息"
                            // Before sending, the line is moved through two status steps, 1 and
                            // then 4, and each must both return true and leave BackCode at 0. The
                            // messages describe these as leaving self-check and entering
                            // calibration. On any failure the user is told and the method returns
                            // true, with Msg still reporting a successful save.
                            int BackCode = 1;
                            // Error is filled by reference in every status call but is never read
                            // in this branch. Only the return value and BackCode decide what
                            // happens next.
                            string Error = "";

                            // BackCode and Error are reused by every status call in this branch
                            // and are overwritten each time.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(1, ref BackCode, ref Error))
                            {
                                // The same message is shown whether the call returned false or
                                // returned true with a non-zero code.
                                MessageBox.Show("发送氮氧化物分析仪检查前退出自检状态失败，请退出自检界面后重试！");
                                // Returning here skips every result upload for this mode and the
                                // final status restore.
                                return true;
                            }
                            // BackCode starts at 1, so a call that returns true without writing
                            // BackCode is still treated as a failure.
                            if (BackCode != 0)
                            {
                                MessageBox.Show("发送氮氧化物分析仪检查前退出自检状态失败，请退出自检界面后重试！");
                                return true;
                            }

                            // Step 4 is only attempted after step 1 has succeeded.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(4, ref BackCode, ref Error))
                            {
                                // When step 4 fails, step 1 has already been applied. The return
                                // leaves it in place, and no restore call is made on this path.
                                MessageBox.Show("进入检测线标定状态失败，无法发送氮氧化物分析仪检查数据，请退出自检界面后重试！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("进入检测线标定状态失败，无法发送氮氧化物分析仪检查数据，请退出自检界面后重试！");
                                return true;
                            }
                            #endregion

                            #region "发送自检数据"
                            // All five tables are created here. Each is later either filled or set
                            // to null, and only the tables still non-null at send time are sent.
                            Hashtable NOXZeroModel = new Hashtable();
                            Hashtable NOXLowModel = new Hashtable();
                            Hashtable NOXMidlowModel = new Hashtable();
                            Hashtable NOXMidHighModel = new Hashtable();
                            Hashtable NOXHighModel = new Hashtable();

                            // The zero-point table is replaced with null straight away, so the
                            // zero-point send block below never runs in this mode and only the
                            // four other points are sent.
                            NOXZeroModel = null;
                            // Each point's table is filled inside its own try. If any double.Parse
                            // fails on an error or limit string, that point's table becomes null
                            // and the point is skipped at send time, while the other points still
                            // go out.
                            try
                            {
                                // Hashtable.Add throws on a duplicate key, so each key may be
                                // added only once per table. Adding a key twice nulls the whole
                                // point through the catch.
                                NOXLowModel.Add("Judge", nox_wdlow_data.Bdjg);
                                // DemarcationTime is the moment the table is built, not the
                                // point's measured start or end time.
                                NOXLowModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                // Operator, LineNumber, EquipmentNumber and EquipmentModel come
                                // from main-panel state, so every point in one run carries the
                                // same values.
                                NOXLowModel.Add("Operator", mainPanel.nowUser.userName);
                                // LineNumber is read from nhwebinf.lineid, not from the
                                // mainPanel.lineid used by several other modes.
                                NOXLowModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXLowModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXLowModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                // EquipmentName is a fixed text, the same for every point in both
                                // branches that build these tables.
                                NOXLowModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType runs from 1 to 4 for the low, mid-low, mid-high and high
                                // points.
                                NOXLowModel.Add("GasType", 1);
                                // Every Skip...Judgement key is sent as 0 for every point in this
                                // branch.
                                NOXLowModel.Add("SkipCO2Judgement", 0);
                                // The measured, standard, error and limit values go in exactly as
                                // stored on the point, while each pass flag is worked out from
                                // parsed copies of an error and its limit.
                                NOXLowModel.Add("CO2MeasuredValue", nox_wdlow_data.Co2Clz);
                                NOXLowModel.Add("CO2StandardValue", nox_wdlow_data.Co2Bz);
                                NOXLowModel.Add("CO2AE", nox_wdlow_data.Co2Abswc);
                                NOXLowModel.Add("CO2AELimit", nox_wdlow_data.Co2Absxz);
                                // A pass flag is 0 only when the error is strictly above its
                                // limit, so an error equal to the limit passes. For example, an
                                // error of "3.5" against a limit of "4" gives 1, and "4.2" gives
                                // 0.
                                NOXLowModel.Add("CO2AEPass", double.Parse(nox_wdlow_data.Co2Abswc) > double.Parse(nox_wdlow_data.Co2Absxz) ? 0 : 1);
                                NOXLowModel.Add("CO2RE", nox_wdlow_data.Co2Relwc);
                                NOXLowModel.Add("CO2RELimit", nox_wdlow_data.Co2Relxz);
                                NOXLowModel.Add("CO2REPass", double.Parse(nox_wdlow_data.Co2Relwc) > double.Parse(nox_wdlow_data.Co2Relxz) ? 0 : 1);
                                // CO2Pass is copied from the point's Co2Pd. It is not worked out
                                // from the two CO2 pass flags just above.
                                NOXLowModel.Add("CO2Pass", nox_wdlow_data.Co2Pd);

                                NOXLowModel.Add("SkipNOJudgement", 0);
                                // The NO keys follow the CO2 layout: the value pair, the absolute
                                // error and limit with their pass flag, the relative error and
                                // limit with their pass flag, then the stored NoPd verdict.
                                NOXLowModel.Add("NOMeasuredValue", nox_wdlow_data.NoClz);
                                NOXLowModel.Add("NOStandardValue", nox_wdlow_data.NoBz);
                                NOXLowModel.Add("NOAE", nox_wdlow_data.NoAbswc);
                                NOXLowModel.Add("NOAELimit", nox_wdlow_data.NoAbsxz);
                                // For example, NoAbswc "2" against NoAbsxz "4" gives NOAEPass 1,
                                // while NoAbswc "5" against the same limit gives 0.
                                NOXLowModel.Add("NOAEPass", double.Parse(nox_wdlow_data.NoAbswc) > double.Parse(nox_wdlow_data.NoAbsxz) ? 0 : 1);
                                NOXLowModel.Add("NORE", nox_wdlow_data.NoRelwc);
                                NOXLowModel.Add("NORELimit", nox_wdlow_data.NoRelxz);
                                NOXLowModel.Add("NOREPass", double.Parse(nox_wdlow_data.NoRelwc) > double.Parse(nox_wdlow_data.NoRelxz) ? 0 : 1);
                                // NOPass is copied as stored from NoPd.
                                NOXLowModel.Add("NOPass", nox_wdlow_data.NoPd);

                                // The NO2 section uses the same key layout as CO2 and NO, except
                                // for the source of its relative error.
                                NOXLowModel.Add("SkipNO2Judgement", 0);
                                NOXLowModel.Add("NO2MeasuredValue", nox_wdlow_data.No2Clz);
                                NOXLowModel.Add("NO2StandardValue", nox_wdlow_data.No2Bz);
                                NOXLowModel.Add("NO2AE", nox_wdlow_data.No2Abswc);
                                NOXLowModel.Add("NO2AELimit", nox_wdlow_data.No2Absxz);
                                // An empty No2Abswc or No2Absxz makes double.Parse throw. The
                                // catch then nulls the low table and the low point is dropped from
                                // the upload.
                                NOXLowModel.Add("NO2AEPass", double.Parse(nox_wdlow_data.No2Abswc) > double.Parse(nox_wdlow_data.No2Absxz) ? 0 : 1);
                                // The NO2 relative error is sent from No2Pc rather than from a
                                // relative-error field, and its pass flag compares No2Pc with
                                // No2Relxz.
                                NOXLowModel.Add("NO2RE", nox_wdlow_data.No2Pc);
                                NOXLowModel.Add("NO2RELimit", nox_wdlow_data.No2Relxz);
                                NOXLowModel.Add("NO2REPass", double.Parse(nox_wdlow_data.No2Pc) > double.Parse(nox_wdlow_data.No2Relxz) ? 0 : 1);
                                // No2Pd is the last key. Reaching it means all 38 keys were added
                                // and the table is complete.
                                NOXLowModel.Add("NO2Pass", nox_wdlow_data.No2Pd);
                            }
                            catch
                            {
                                // Setting the table to null throws away any keys already added, so
                                // a half-filled table is never sent.
                                NOXLowModel = null;
                            }

                            // The mid-low try works on its own table created above, so a failure
                            // while building the low table has no effect on it.
                            try
                            {
                                // The mid-low table repeats the low table's keys with GasType 2. A
                                // parse failure here nulls only this point.
                                NOXMidlowModel.Add("Judge", nox_wdmidlow_data.Bdjg);
                                NOXMidlowModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXMidlowModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXMidlowModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXMidlowModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXMidlowModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXMidlowModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType 2 is the only literal value that differs from the low
                                // table.
                                NOXMidlowModel.Add("GasType", 2);
                                NOXMidlowModel.Add("SkipCO2Judgement", 0);
                                NOXMidlowModel.Add("CO2MeasuredValue", nox_wdmidlow_data.Co2Clz);
                                NOXMidlowModel.Add("CO2StandardValue", nox_wdmidlow_data.Co2Bz);
                                NOXMidlowModel.Add("CO2AE", nox_wdmidlow_data.Co2Abswc);
                                NOXMidlowModel.Add("CO2AELimit", nox_wdmidlow_data.Co2Absxz);
                                // These parses read only the mid-low point's strings, so a bad
                                // value on another point cannot change this flag.
                                NOXMidlowModel.Add("CO2AEPass", double.Parse(nox_wdmidlow_data.Co2Abswc) > double.Parse(nox_wdmidlow_data.Co2Absxz) ? 0 : 1);
                                NOXMidlowModel.Add("CO2RE", nox_wdmidlow_data.Co2Relwc);
                                NOXMidlowModel.Add("CO2RELimit", nox_wdmidlow_data.Co2Relxz);
                                NOXMidlowModel.Add("CO2REPass", double.Parse(nox_wdmidlow_data.Co2Relwc) > double.Parse(nox_wdmidlow_data.Co2Relxz) ? 0 : 1);
                                NOXMidlowModel.Add("CO2Pass", nox_wdmidlow_data.Co2Pd);

                                NOXMidlowModel.Add("SkipNOJudgement", 0);
                                NOXMidlowModel.Add("NOMeasuredValue", nox_wdmidlow_data.NoClz);
                                NOXMidlowModel.Add("NOStandardValue", nox_wdmidlow_data.NoBz);
                                NOXMidlowModel.Add("NOAE", nox_wdmidlow_data.NoAbswc);
                                NOXMidlowModel.Add("NOAELimit", nox_wdmidlow_data.NoAbsxz);
                                NOXMidlowModel.Add("NOAEPass", double.Parse(nox_wdmidlow_data.NoAbswc) > double.Parse(nox_wdmidlow_data.NoAbsxz) ? 0 : 1);
                                NOXMidlowModel.Add("NORE", nox_wdmidlow_data.NoRelwc);
                                NOXMidlowModel.Add("NORELimit", nox_wdmidlow_data.NoRelxz);
                                NOXMidlowModel.Add("NOREPass", double.Parse(nox_wdmidlow_data.NoRelwc) > double.Parse(nox_wdmidlow_data.NoRelxz) ? 0 : 1);
                                NOXMidlowModel.Add("NOPass", nox_wdmidlow_data.NoPd);

                                NOXMidlowModel.Add("SkipNO2Judgement", 0);
                                NOXMidlowModel.Add("NO2MeasuredValue", nox_wdmidlow_data.No2Clz);
                                NOXMidlowModel.Add("NO2StandardValue", nox_wdmidlow_data.No2Bz);
                                NOXMidlowModel.Add("NO2AE", nox_wdmidlow_data.No2Abswc);
                                NOXMidlowModel.Add("NO2AELimit", nox_wdmidlow_data.No2Absxz);
                                NOXMidlowModel.Add("NO2AEPass", double.Parse(nox_wdmidlow_data.No2Abswc) > double.Parse(nox_wdmidlow_data.No2Absxz) ? 0 : 1);
                                // As in the low table, NO2RE is taken from No2Pc.
                                NOXMidlowModel.Add("NO2RE", nox_wdmidlow_data.No2Pc);
                                NOXMidlowModel.Add("NO2RELimit", nox_wdmidlow_data.No2Relxz);
                                NOXMidlowModel.Add("NO2REPass", double.Parse(nox_wdmidlow_data.No2Pc) > double.Parse(nox_wdmidlow_data.No2Relxz) ? 0 : 1);
                                NOXMidlowModel.Add("NO2Pass", nox_wdmidlow_data.No2Pd);
                            }
                            catch
                            {
                                // A null mid-low table is skipped at send time, while low,
                                // mid-high and high still go out if their tables were built.
                                NOXMidlowModel = null;
                            }

                            // If nox_wdmidhigh_data is null, reading Bdjg in the first Add throws
                            // a NullReferenceException. The catch then nulls the table and the
                            // mid-high point is not sent.
                            try
                            {
                                // The mid-high table uses GasType 3 and has its own try.
                                NOXMidHighModel.Add("Judge", nox_wdmidhigh_data.Bdjg);
                                NOXMidHighModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXMidHighModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXMidHighModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXMidHighModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXMidHighModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXMidHighModel.Add("EquipmentName", "氮氧化物分析仪");
                                NOXMidHighModel.Add("GasType", 3);
                                NOXMidHighModel.Add("SkipCO2Judgement", 0);
                                NOXMidHighModel.Add("CO2MeasuredValue", nox_wdmidhigh_data.Co2Clz);
                                NOXMidHighModel.Add("CO2StandardValue", nox_wdmidhigh_data.Co2Bz);
                                NOXMidHighModel.Add("CO2AE", nox_wdmidhigh_data.Co2Abswc);
                                NOXMidHighModel.Add("CO2AELimit", nox_wdmidhigh_data.Co2Absxz);
                                NOXMidHighModel.Add("CO2AEPass", double.Parse(nox_wdmidhigh_data.Co2Abswc) > double.Parse(nox_wdmidhigh_data.Co2Absxz) ? 0 : 1);
                                NOXMidHighModel.Add("CO2RE", nox_wdmidhigh_data.Co2Relwc);
                                NOXMidHighModel.Add("CO2RELimit", nox_wdmidhigh_data.Co2Relxz);
                                NOXMidHighModel.Add("CO2REPass", double.Parse(nox_wdmidhigh_data.Co2Relwc) > double.Parse(nox_wdmidhigh_data.Co2Relxz) ? 0 : 1);
                                // CO2Pass is copied from Co2Pd, as for the other points.
                                NOXMidHighModel.Add("CO2Pass", nox_wdmidhigh_data.Co2Pd);

                                NOXMidHighModel.Add("SkipNOJudgement", 0);
                                NOXMidHighModel.Add("NOMeasuredValue", nox_wdmidhigh_data.NoClz);
                                NOXMidHighModel.Add("NOStandardValue", nox_wdmidhigh_data.NoBz);
                                NOXMidHighModel.Add("NOAE", nox_wdmidhigh_data.NoAbswc);
                                NOXMidHighModel.Add("NOAELimit", nox_wdmidhigh_data.NoAbsxz);
                                NOXMidHighModel.Add("NOAEPass", double.Parse(nox_wdmidhigh_data.NoAbswc) > double.Parse(nox_wdmidhigh_data.NoAbsxz) ? 0 : 1);
                                NOXMidHighModel.Add("NORE", nox_wdmidhigh_data.NoRelwc);
                                NOXMidHighModel.Add("NORELimit", nox_wdmidhigh_data.NoRelxz);
                                NOXMidHighModel.Add("NOREPass", double.Parse(nox_wdmidhigh_data.NoRelwc) > double.Parse(nox_wdmidhigh_data.NoRelxz) ? 0 : 1);
                                NOXMidHighModel.Add("NOPass", nox_wdmidhigh_data.NoPd);

                                NOXMidHighModel.Add("SkipNO2Judgement", 0);
                                NOXMidHighModel.Add("NO2MeasuredValue", nox_wdmidhigh_data.No2Clz);
                                NOXMidHighModel.Add("NO2StandardValue", nox_wdmidhigh_data.No2Bz);
                                NOXMidHighModel.Add("NO2AE", nox_wdmidhigh_data.No2Abswc);
                                NOXMidHighModel.Add("NO2AELimit", nox_wdmidhigh_data.No2Absxz);
                                NOXMidHighModel.Add("NO2AEPass", double.Parse(nox_wdmidhigh_data.No2Abswc) > double.Parse(nox_wdmidhigh_data.No2Absxz) ? 0 : 1);
                                NOXMidHighModel.Add("NO2RE", nox_wdmidhigh_data.No2Pc);
                                NOXMidHighModel.Add("NO2RELimit", nox_wdmidhigh_data.No2Relxz);
                                NOXMidHighModel.Add("NO2REPass", double.Parse(nox_wdmidhigh_data.No2Pc) > double.Parse(nox_wdmidhigh_data.No2Relxz) ? 0 : 1);
                                NOXMidHighModel.Add("NO2Pass", nox_wdmidhigh_data.No2Pd);
                            }
                            catch
                            {
                                // A failure while building the mid-high table is not logged. The
                                // point simply drops out of the sends below.
                                NOXMidHighModel = null;
                            }

                            // A null nox_wdhigh_data throws at the first Add, as with the other
                            // points, and leaves the high point unsent.
                            try
                            {
                                // The high table uses GasType 4 and has its own try.
                                NOXHighModel.Add("Judge", nox_wdhigh_data.Bdjg);
                                NOXHighModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXHighModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXHighModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXHighModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXHighModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXHighModel.Add("EquipmentName", "氮氧化物分析仪");
                                NOXHighModel.Add("GasType", 4);
                                NOXHighModel.Add("SkipCO2Judgement", 0);
                                NOXHighModel.Add("CO2MeasuredValue", nox_wdhigh_data.Co2Clz);
                                NOXHighModel.Add("CO2StandardValue", nox_wdhigh_data.Co2Bz);
                                NOXHighModel.Add("CO2AE", nox_wdhigh_data.Co2Abswc);
                                NOXHighModel.Add("CO2AELimit", nox_wdhigh_data.Co2Absxz);
                                NOXHighModel.Add("CO2AEPass", double.Parse(nox_wdhigh_data.Co2Abswc) > double.Parse(nox_wdhigh_data.Co2Absxz) ? 0 : 1);
                                NOXHighModel.Add("CO2RE", nox_wdhigh_data.Co2Relwc);
                                NOXHighModel.Add("CO2RELimit", nox_wdhigh_data.Co2Relxz);
                                NOXHighModel.Add("CO2REPass", double.Parse(nox_wdhigh_data.Co2Relwc) > double.Parse(nox_wdhigh_data.Co2Relxz) ? 0 : 1);
                                NOXHighModel.Add("CO2Pass", nox_wdhigh_data.Co2Pd);

                                NOXHighModel.Add("SkipNOJudgement", 0);
                                NOXHighModel.Add("NOMeasuredValue", nox_wdhigh_data.NoClz);
                                NOXHighModel.Add("NOStandardValue", nox_wdhigh_data.NoBz);
                                NOXHighModel.Add("NOAE", nox_wdhigh_data.NoAbswc);
                                NOXHighModel.Add("NOAELimit", nox_wdhigh_data.NoAbsxz);
                                NOXHighModel.Add("NOAEPass", double.Parse(nox_wdhigh_data.NoAbswc) > double.Parse(nox_wdhigh_data.NoAbsxz) ? 0 : 1);
                                NOXHighModel.Add("NORE", nox_wdhigh_data.NoRelwc);
                                NOXHighModel.Add("NORELimit", nox_wdhigh_data.NoRelxz);
                                NOXHighModel.Add("NOREPass", double.Parse(nox_wdhigh_data.NoRelwc) > double.Parse(nox_wdhigh_data.NoRelxz) ? 0 : 1);
                                NOXHighModel.Add("NOPass", nox_wdhigh_data.NoPd);

                                NOXHighModel.Add("SkipNO2Judgement", 0);
                                NOXHighModel.Add("NO2MeasuredValue", nox_wdhigh_data.No2Clz);
                                NOXHighModel.Add("NO2StandardValue", nox_wdhigh_data.No2Bz);
                                NOXHighModel.Add("NO2AE", nox_wdhigh_data.No2Abswc);
                                NOXHighModel.Add("NO2AELimit", nox_wdhigh_data.No2Absxz);
                                NOXHighModel.Add("NO2AEPass", double.Parse(nox_wdhigh_data.No2Abswc) > double.Parse(nox_wdhigh_data.No2Absxz) ? 0 : 1);
                                NOXHighModel.Add("NO2RE", nox_wdhigh_data.No2Pc);
                                NOXHighModel.Add("NO2RELimit", nox_wdhigh_data.No2Relxz);
                                NOXHighModel.Add("NO2REPass", double.Parse(nox_wdhigh_data.No2Pc) > double.Parse(nox_wdhigh_data.No2Relxz) ? 0 : 1);
                                // The high table ends with the stored No2Pd verdict, like the
                                // three tables before it.
                                NOXHighModel.Add("NO2Pass", nox_wdhigh_data.No2Pd);
                            }
                            catch
                            {
                                // Only the high table is lost here. Tables already built for the
                                // other points are untouched.
                                NOXHighModel = null;
                            }


                            #endregion

                            #region "发送自检结果"

                            // A send counts as failed when the call returns false or the back code
                            // is exactly 1. Any other back code is treated as accepted. Failures
                            // are only logged, and the remaining points are still sent.
                            int BackZeroCode = 1;
                            // BackZeroError is read only in the failure log line.
                            string BackZeroError = "";
                            if (NOXZeroModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXZeroModel, ref BackZeroCode, ref BackZeroError) || BackZeroCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(零气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackZeroError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            // Each point has its own code and error variables, starting at 1 and
                            // empty, so a reply for one point cannot affect the next point's test.
                            int BackLowCode = 1;
                            string BackLowError = "";
                            if (NOXLowModel != null)
                            {
                                // The low point is sent with the same item number 13 as every
                                // other point. The points are told apart only by the GasType
                                // inside each table.
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXLowModel, ref BackLowCode, ref BackLowError) || BackLowCode == 1)
                                {
                                    // This line is written only on failure and records
                                    // BackLowError. A successful send writes nothing.
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(低气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackLowError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            // Mid-low is sent after low whether or not the low send succeeded.
                            int BackMidLowCode = 1;
                            string BackMidLowError = "";
                            if (NOXMidlowModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXMidlowModel, ref BackMidLowCode, ref BackMidLowError) || BackMidLowCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(中低气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackMidLowError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            // Mid-high is sent next, whatever happened to the mid-low send.
                            int BackMidHighCode = 1;
                            string BackMidHighError = "";
                            if (NOXMidHighModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXMidHighModel, ref BackMidHighCode, ref BackMidHighError) || BackMidHighCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(中高气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackMidHighError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            // The high point is the last send before the line is restored.
                            int BackHighCode = 1;
                            string BackHighError = "";
                            if (NOXHighModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXHighModel, ref BackHighCode, ref BackHighError) || BackHighCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(高气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackHighError);
                                }
                            }
                            #endregion

                            #region "检测线退出状态"
                            // After sending, the line is restored through status 1 and then 3.
                            // This runs even when every point failed to send or was skipped.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(1, ref BackCode, ref Error))
                            {
                                // The same message is shown for a false return and for a non-zero
                                // BackCode from this step.
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线空闲状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                // Returning here leaves the line in whatever state the failed call
                                // produced. The message asks the operator to leave the self-check
                                // screen before checking anything else.
                                return true;
                            }
                            // BackCode is not reset before this call, so it still holds the 0 left
                            // by step 4. A call that returns true without writing BackCode
                            // therefore passes this check.
                            if (BackCode != 0)
                            {
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线空闲状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            // Step 3 is only attempted after step 1 has succeeded.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(3, ref BackCode, ref Error))
                            {
                                // Step 3 is the last status change. If it fails, the line stays in
                                // whatever state step 1 produced.
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线自检状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线自检状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "龙游联网") //【1氮氧化物废气分析仪五点校准/标定】
                        {
                            #region "错误信息"
                            // This mode runs the same status steps, tables and sends through the
                            // same nhinterface_new object as the branch above. A change to either
                            // branch usually has to be made in both.
                            int BackCode = 1;
                            // As in the branch above, Error is reused by every status call and is
                            // never read.
                            string Error = "";

                            // Step 1 runs first and then step 4, with the same checks and messages
                            // as the branch above. A failure here also returns true before any
                            // table is built.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(1, ref BackCode, ref Error))
                            {
                                MessageBox.Show("发送氮氧化物分析仪检查前退出自检状态失败，请退出自检界面后重试！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("发送氮氧化物分析仪检查前退出自检状态失败，请退出自检界面后重试！");
                                return true;
                            }

                            if (!mainPanel.nhinterface_new.UploadLineStatus(4, ref BackCode, ref Error))
                            {
                                MessageBox.Show("进入检测线标定状态失败，无法发送氮氧化物分析仪检查数据，请退出自检界面后重试！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("进入检测线标定状态失败，无法发送氮氧化物分析仪检查数据，请退出自检界面后重试！");
                                return true;
                            }
                            #endregion

                            #region "发送自检数据"
                            // As above, the five tables are created here and are later either
                            // filled or set to null.
                            Hashtable NOXZeroModel = new Hashtable();
                            Hashtable NOXLowModel = new Hashtable();
                            Hashtable NOXMidlowModel = new Hashtable();
                            Hashtable NOXMidHighModel = new Hashtable();
                            Hashtable NOXHighModel = new Hashtable();

                            // As in the branch above, the zero-point table is nulled at once and
                            // the zero point is never sent in this mode.
                            NOXZeroModel = null;
                            // A parse failure on any error or limit string nulls only the low
                            // point's table.
                            try
                            {
                                // Judge carries the point's Bdjg text exactly as stored.
                                NOXLowModel.Add("Judge", nox_wdlow_data.Bdjg);
                                NOXLowModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXLowModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXLowModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXLowModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXLowModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXLowModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType 1 marks the low point's table.
                                NOXLowModel.Add("GasType", 1);
                                NOXLowModel.Add("SkipCO2Judgement", 0);
                                NOXLowModel.Add("CO2MeasuredValue", nox_wdlow_data.Co2Clz);
                                NOXLowModel.Add("CO2StandardValue", nox_wdlow_data.Co2Bz);
                                NOXLowModel.Add("CO2AE", nox_wdlow_data.Co2Abswc);
                                NOXLowModel.Add("CO2AELimit", nox_wdlow_data.Co2Absxz);
                                // As above, an error equal to its limit counts as a pass.
                                NOXLowModel.Add("CO2AEPass", double.Parse(nox_wdlow_data.Co2Abswc) > double.Parse(nox_wdlow_data.Co2Absxz) ? 0 : 1);
                                NOXLowModel.Add("CO2RE", nox_wdlow_data.Co2Relwc);
                                NOXLowModel.Add("CO2RELimit", nox_wdlow_data.Co2Relxz);
                                NOXLowModel.Add("CO2REPass", double.Parse(nox_wdlow_data.Co2Relwc) > double.Parse(nox_wdlow_data.Co2Relxz) ? 0 : 1);
                                // CO2Pass is copied from Co2Pd and not worked out from the two
                                // flags just above it.
                                NOXLowModel.Add("CO2Pass", nox_wdlow_data.Co2Pd);

                                NOXLowModel.Add("SkipNOJudgement", 0);
                                NOXLowModel.Add("NOMeasuredValue", nox_wdlow_data.NoClz);
                                NOXLowModel.Add("NOStandardValue", nox_wdlow_data.NoBz);
                                NOXLowModel.Add("NOAE", nox_wdlow_data.NoAbswc);
                                NOXLowModel.Add("NOAELimit", nox_wdlow_data.NoAbsxz);
                                // For example, NoAbswc "4" against NoAbsxz "4" gives NOAEPass 1,
                                // because an equal value is not above the limit.
                                NOXLowModel.Add("NOAEPass", double.Parse(nox_wdlow_data.NoAbswc) > double.Parse(nox_wdlow_data.NoAbsxz) ? 0 : 1);
                                NOXLowModel.Add("NORE", nox_wdlow_data.NoRelwc);
                                NOXLowModel.Add("NORELimit", nox_wdlow_data.NoRelxz);
                                NOXLowModel.Add("NOREPass", double.Parse(nox_wdlow_data.NoRelwc) > double.Parse(nox_wdlow_data.NoRelxz) ? 0 : 1);
                                NOXLowModel.Add("NOPass", nox_wdlow_data.NoPd);

                                NOXLowModel.Add("SkipNO2Judgement", 0);
                                NOXLowModel.Add("NO2MeasuredValue", nox_wdlow_data.No2Clz);
                                NOXLowModel.Add("NO2StandardValue", nox_wdlow_data.No2Bz);
                                NOXLowModel.Add("NO2AE", nox_wdlow_data.No2Abswc);
                                NOXLowModel.Add("NO2AELimit", nox_wdlow_data.No2Absxz);
                                NOXLowModel.Add("NO2AEPass", double.Parse(nox_wdlow_data.No2Abswc) > double.Parse(nox_wdlow_data.No2Absxz) ? 0 : 1);
                                // As above, the NO2 relative error comes from No2Pc.
                                NOXLowModel.Add("NO2RE", nox_wdlow_data.No2Pc);
                                NOXLowModel.Add("NO2RELimit", nox_wdlow_data.No2Relxz);
                                NOXLowModel.Add("NO2REPass", double.Parse(nox_wdlow_data.No2Pc) > double.Parse(nox_wdlow_data.No2Relxz) ? 0 : 1);
                                // No2Pd is the last of the 38 keys added to the low table.
                                NOXLowModel.Add("NO2Pass", nox_wdlow_data.No2Pd);
                            }
                            catch
                            {
                                // A null low table skips only the low send. The other points still
                                // go out.
                                NOXLowModel = null;
                            }

                            try
                            {
                                // If nox_wdmidlow_data is null, reading Bdjg throws and the catch
                                // nulls this table.
                                NOXMidlowModel.Add("Judge", nox_wdmidlow_data.Bdjg);
                                NOXMidlowModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXMidlowModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXMidlowModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXMidlowModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXMidlowModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXMidlowModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType 2 marks the mid-low point's table.
                                NOXMidlowModel.Add("GasType", 2);
                                NOXMidlowModel.Add("SkipCO2Judgement", 0);
                                NOXMidlowModel.Add("CO2MeasuredValue", nox_wdmidlow_data.Co2Clz);
                                NOXMidlowModel.Add("CO2StandardValue", nox_wdmidlow_data.Co2Bz);
                                NOXMidlowModel.Add("CO2AE", nox_wdmidlow_data.Co2Abswc);
                                NOXMidlowModel.Add("CO2AELimit", nox_wdmidlow_data.Co2Absxz);
                                NOXMidlowModel.Add("CO2AEPass", double.Parse(nox_wdmidlow_data.Co2Abswc) > double.Parse(nox_wdmidlow_data.Co2Absxz) ? 0 : 1);
                                NOXMidlowModel.Add("CO2RE", nox_wdmidlow_data.Co2Relwc);
                                NOXMidlowModel.Add("CO2RELimit", nox_wdmidlow_data.Co2Relxz);
                                NOXMidlowModel.Add("CO2REPass", double.Parse(nox_wdmidlow_data.Co2Relwc) > double.Parse(nox_wdmidlow_data.Co2Relxz) ? 0 : 1);
                                NOXMidlowModel.Add("CO2Pass", nox_wdmidlow_data.Co2Pd);

                                NOXMidlowModel.Add("SkipNOJudgement", 0);
                                NOXMidlowModel.Add("NOMeasuredValue", nox_wdmidlow_data.NoClz);
                                NOXMidlowModel.Add("NOStandardValue", nox_wdmidlow_data.NoBz);
                                NOXMidlowModel.Add("NOAE", nox_wdmidlow_data.NoAbswc);
                                NOXMidlowModel.Add("NOAELimit", nox_wdmidlow_data.NoAbsxz);
                                NOXMidlowModel.Add("NOAEPass", double.Parse(nox_wdmidlow_data.NoAbswc) > double.Parse(nox_wdmidlow_data.NoAbsxz) ? 0 : 1);
                                NOXMidlowModel.Add("NORE", nox_wdmidlow_data.NoRelwc);
                                NOXMidlowModel.Add("NORELimit", nox_wdmidlow_data.NoRelxz);
                                NOXMidlowModel.Add("NOREPass", double.Parse(nox_wdmidlow_data.NoRelwc) > double.Parse(nox_wdmidlow_data.NoRelxz) ? 0 : 1);
                                NOXMidlowModel.Add("NOPass", nox_wdmidlow_data.NoPd);

                                NOXMidlowModel.Add("SkipNO2Judgement", 0);
                                NOXMidlowModel.Add("NO2MeasuredValue", nox_wdmidlow_data.No2Clz);
                                NOXMidlowModel.Add("NO2StandardValue", nox_wdmidlow_data.No2Bz);
                                NOXMidlowModel.Add("NO2AE", nox_wdmidlow_data.No2Abswc);
                                NOXMidlowModel.Add("NO2AELimit", nox_wdmidlow_data.No2Absxz);
                                NOXMidlowModel.Add("NO2AEPass", double.Parse(nox_wdmidlow_data.No2Abswc) > double.Parse(nox_wdmidlow_data.No2Absxz) ? 0 : 1);
                                NOXMidlowModel.Add("NO2RE", nox_wdmidlow_data.No2Pc);
                                NOXMidlowModel.Add("NO2RELimit", nox_wdmidlow_data.No2Relxz);
                                NOXMidlowModel.Add("NO2REPass", double.Parse(nox_wdmidlow_data.No2Pc) > double.Parse(nox_wdmidlow_data.No2Relxz) ? 0 : 1);
                                NOXMidlowModel.Add("NO2Pass", nox_wdmidlow_data.No2Pd);
                            }
                            catch
                            {
                                // The failure is not logged. The mid-low point simply drops out of
                                // the sends.
                                NOXMidlowModel = null;
                            }

                            try
                            {
                                // A null nox_wdmidhigh_data throws here, and the catch then nulls
                                // the mid-high table.
                                NOXMidHighModel.Add("Judge", nox_wdmidhigh_data.Bdjg);
                                NOXMidHighModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXMidHighModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXMidHighModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXMidHighModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXMidHighModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXMidHighModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType 3 marks the mid-high point's table.
                                NOXMidHighModel.Add("GasType", 3);
                                NOXMidHighModel.Add("SkipCO2Judgement", 0);
                                NOXMidHighModel.Add("CO2MeasuredValue", nox_wdmidhigh_data.Co2Clz);
                                NOXMidHighModel.Add("CO2StandardValue", nox_wdmidhigh_data.Co2Bz);
                                NOXMidHighModel.Add("CO2AE", nox_wdmidhigh_data.Co2Abswc);
                                NOXMidHighModel.Add("CO2AELimit", nox_wdmidhigh_data.Co2Absxz);
                                NOXMidHighModel.Add("CO2AEPass", double.Parse(nox_wdmidhigh_data.Co2Abswc) > double.Parse(nox_wdmidhigh_data.Co2Absxz) ? 0 : 1);
                                NOXMidHighModel.Add("CO2RE", nox_wdmidhigh_data.Co2Relwc);
                                NOXMidHighModel.Add("CO2RELimit", nox_wdmidhigh_data.Co2Relxz);
                                NOXMidHighModel.Add("CO2REPass", double.Parse(nox_wdmidhigh_data.Co2Relwc) > double.Parse(nox_wdmidhigh_data.Co2Relxz) ? 0 : 1);
                                NOXMidHighModel.Add("CO2Pass", nox_wdmidhigh_data.Co2Pd);

                                NOXMidHighModel.Add("SkipNOJudgement", 0);
                                NOXMidHighModel.Add("NOMeasuredValue", nox_wdmidhigh_data.NoClz);
                                NOXMidHighModel.Add("NOStandardValue", nox_wdmidhigh_data.NoBz);
                                NOXMidHighModel.Add("NOAE", nox_wdmidhigh_data.NoAbswc);
                                NOXMidHighModel.Add("NOAELimit", nox_wdmidhigh_data.NoAbsxz);
                                NOXMidHighModel.Add("NOAEPass", double.Parse(nox_wdmidhigh_data.NoAbswc) > double.Parse(nox_wdmidhigh_data.NoAbsxz) ? 0 : 1);
                                NOXMidHighModel.Add("NORE", nox_wdmidhigh_data.NoRelwc);
                                NOXMidHighModel.Add("NORELimit", nox_wdmidhigh_data.NoRelxz);
                                NOXMidHighModel.Add("NOREPass", double.Parse(nox_wdmidhigh_data.NoRelwc) > double.Parse(nox_wdmidhigh_data.NoRelxz) ? 0 : 1);
                                NOXMidHighModel.Add("NOPass", nox_wdmidhigh_data.NoPd);

                                NOXMidHighModel.Add("SkipNO2Judgement", 0);
                                NOXMidHighModel.Add("NO2MeasuredValue", nox_wdmidhigh_data.No2Clz);
                                NOXMidHighModel.Add("NO2StandardValue", nox_wdmidhigh_data.No2Bz);
                                NOXMidHighModel.Add("NO2AE", nox_wdmidhigh_data.No2Abswc);
                                NOXMidHighModel.Add("NO2AELimit", nox_wdmidhigh_data.No2Absxz);
                                NOXMidHighModel.Add("NO2AEPass", double.Parse(nox_wdmidhigh_data.No2Abswc) > double.Parse(nox_wdmidhigh_data.No2Absxz) ? 0 : 1);
                                NOXMidHighModel.Add("NO2RE", nox_wdmidhigh_data.No2Pc);
                                NOXMidHighModel.Add("NO2RELimit", nox_wdmidhigh_data.No2Relxz);
                                NOXMidHighModel.Add("NO2REPass", double.Parse(nox_wdmidhigh_data.No2Pc) > double.Parse(nox_wdmidhigh_data.No2Relxz) ? 0 : 1);
                                NOXMidHighModel.Add("NO2Pass", nox_wdmidhigh_data.No2Pd);
                            }
                            catch
                            {
                                // Only the mid-high table is lost. The others keep whatever they
                                // already hold.
                                NOXMidHighModel = null;
                            }

                            try
                            {
                                // A null nox_wdhigh_data throws here and leaves the high point
                                // unsent.
                                NOXHighModel.Add("Judge", nox_wdhigh_data.Bdjg);
                                NOXHighModel.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                NOXHighModel.Add("Operator", mainPanel.nowUser.userName);
                                NOXHighModel.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                NOXHighModel.Add("EquipmentNumber", mainPanel.equipmodel.NOXFXYBH);
                                NOXHighModel.Add("EquipmentModel", mainPanel.equipmodel.NOXFXYXH);
                                NOXHighModel.Add("EquipmentName", "氮氧化物分析仪");
                                // GasType 4 marks the high point's table.
                                NOXHighModel.Add("GasType", 4);
                                NOXHighModel.Add("SkipCO2Judgement", 0);
                                NOXHighModel.Add("CO2MeasuredValue", nox_wdhigh_data.Co2Clz);
                                NOXHighModel.Add("CO2StandardValue", nox_wdhigh_data.Co2Bz);
                                NOXHighModel.Add("CO2AE", nox_wdhigh_data.Co2Abswc);
                                NOXHighModel.Add("CO2AELimit", nox_wdhigh_data.Co2Absxz);
                                NOXHighModel.Add("CO2AEPass", double.Parse(nox_wdhigh_data.Co2Abswc) > double.Parse(nox_wdhigh_data.Co2Absxz) ? 0 : 1);
                                NOXHighModel.Add("CO2RE", nox_wdhigh_data.Co2Relwc);
                                NOXHighModel.Add("CO2RELimit", nox_wdhigh_data.Co2Relxz);
                                NOXHighModel.Add("CO2REPass", double.Parse(nox_wdhigh_data.Co2Relwc) > double.Parse(nox_wdhigh_data.Co2Relxz) ? 0 : 1);
                                NOXHighModel.Add("CO2Pass", nox_wdhigh_data.Co2Pd);

                                NOXHighModel.Add("SkipNOJudgement", 0);
                                NOXHighModel.Add("NOMeasuredValue", nox_wdhigh_data.NoClz);
                                NOXHighModel.Add("NOStandardValue", nox_wdhigh_data.NoBz);
                                NOXHighModel.Add("NOAE", nox_wdhigh_data.NoAbswc);
                                NOXHighModel.Add("NOAELimit", nox_wdhigh_data.NoAbsxz);
                                NOXHighModel.Add("NOAEPass", double.Parse(nox_wdhigh_data.NoAbswc) > double.Parse(nox_wdhigh_data.NoAbsxz) ? 0 : 1);
                                NOXHighModel.Add("NORE", nox_wdhigh_data.NoRelwc);
                                NOXHighModel.Add("NORELimit", nox_wdhigh_data.NoRelxz);
                                NOXHighModel.Add("NOREPass", double.Parse(nox_wdhigh_data.NoRelwc) > double.Parse(nox_wdhigh_data.NoRelxz) ? 0 : 1);
                                NOXHighModel.Add("NOPass", nox_wdhigh_data.NoPd);

                                NOXHighModel.Add("SkipNO2Judgement", 0);
                                NOXHighModel.Add("NO2MeasuredValue", nox_wdhigh_data.No2Clz);
                                NOXHighModel.Add("NO2StandardValue", nox_wdhigh_data.No2Bz);
                                NOXHighModel.Add("NO2AE", nox_wdhigh_data.No2Abswc);
                                NOXHighModel.Add("NO2AELimit", nox_wdhigh_data.No2Absxz);
                                NOXHighModel.Add("NO2AEPass", double.Parse(nox_wdhigh_data.No2Abswc) > double.Parse(nox_wdhigh_data.No2Absxz) ? 0 : 1);
                                NOXHighModel.Add("NO2RE", nox_wdhigh_data.No2Pc);
                                NOXHighModel.Add("NO2RELimit", nox_wdhigh_data.No2Relxz);
                                NOXHighModel.Add("NO2REPass", double.Parse(nox_wdhigh_data.No2Pc) > double.Parse(nox_wdhigh_data.No2Relxz) ? 0 : 1);
                                NOXHighModel.Add("NO2Pass", nox_wdhigh_data.No2Pd);
                            }
                            catch
                            {
                                // Any failure while building the high table nulls it without
                                // writing a log line.
                                NOXHighModel = null;
                            }


                            #endregion

                            #region "发送自检结果"

                            // A back code of exactly 1, or a false return, is logged as a failure.
                            // Any other code is taken as accepted.
                            int BackZeroCode = 1;
                            string BackZeroError = "";
                            // NOXZeroModel was set to null above, so BackZeroCode keeps its
                            // starting 1 and is never read.
                            if (NOXZeroModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXZeroModel, ref BackZeroCode, ref BackZeroError) || BackZeroCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(零气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackZeroError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            int BackLowCode = 1;
                            string BackLowError = "";
                            if (NOXLowModel != null)
                            {
                                // The low table is sent with item number 13, and the failure test
                                // is the same as in the branch above.
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXLowModel, ref BackLowCode, ref BackLowError) || BackLowCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(低气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackLowError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            int BackMidLowCode = 1;
                            string BackMidLowError = "";
                            // Mid-low is sent after low whatever the low reply was.
                            if (NOXMidlowModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXMidlowModel, ref BackMidLowCode, ref BackMidLowError) || BackMidLowCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(中低气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackMidLowError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            int BackMidHighCode = 1;
                            string BackMidHighError = "";
                            // Mid-high is sent next, whatever happened to the mid-low send.
                            if (NOXMidHighModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXMidHighModel, ref BackMidHighCode, ref BackMidHighError) || BackMidHighCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(中高气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackMidHighError);
                                }
                            }
                            #endregion

                            #region "发送自检结果"

                            int BackHighCode = 1;
                            string BackHighError = "";
                            // High is the last point sent before the restore steps.
                            if (NOXHighModel != null)
                            {
                                if (!mainPanel.nhinterface_new.SendDermacateResult(13, NOXHighModel, ref BackHighCode, ref BackHighError) || BackHighCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New氮氧化物分析仪(高气)检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + BackHighError);
                                }
                            }
                            #endregion

                            #region "检测线退出状态"
                            // The restore steps run after every point has been attempted, whatever
                            // the individual results were.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(1, ref BackCode, ref Error))
                            {
                                // The same message is shown for a false return and for a non-zero
                                // BackCode from step 1.
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线空闲状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线空闲状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            // Step 3 is attempted only after step 1 has succeeded. Its failure
                            // leaves the line in the state step 1 produced.
                            if (!mainPanel.nhinterface_new.UploadLineStatus(3, ref BackCode, ref Error))
                            {
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线自检状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            if (BackCode != 0)
                            {
                                MessageBox.Show("检测线标定状态发送氮氧化物分析仪检查数据完成后、恢复检测线自检状态失败\r\n若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                return true;
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "安徽联网")
                        {
                            #region "[上传NOX废气仪五点检查信息]"
                            //只上传nox_wdlow/nox_wdmidlow/nox_wdmidhigh/nox_wdhigh/nox_wdzero
                            if (nox_wdlow_data != null)
                            {
                                // errorcode and errorMsg are declared inside each point's block.
                                // Each point starts at 0 and empty, so a failed point's values
                                // cannot reach the next point's log line.
                                int errorcode = 0;
                                string errorMsg = "";
                                // Each point is sent with its own code, from "1" for low to "5"
                                // for zero, and the zero point goes last. The operator id is
                                // looked up from the user name on every call. A failure is only
                                // logged and does not stop the next point.
                                if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_WD(mainPanel.lineid, nox_wdlow_data, "1", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errorcode, ref errorMsg))
                                {
                                    // The failure line records errorcode and errorMsg. The success
                                    // line records only the point name.
                                    INIIO.saveLogInf("[上传NOX废气仪五点-low-检查信息]:失败" + "\r\n错误代码：" + errorcode.ToString() + "\r\n错误信息：" + errorMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-low-检查信息]:成功" + "\r\n");
                                }
                            }

                            // The mid-low point goes with code "2".
                            if (nox_wdmidlow_data != null)
                            {
                                int errorcode = 0;
                                string errorMsg = "";
                                if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_WD(mainPanel.lineid, nox_wdmidlow_data, "2", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errorcode, ref errorMsg))
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-midlow-检查信息]:失败" + "\r\n错误代码：" + errorcode.ToString() + "\r\n错误信息：" + errorMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-midlow-检查信息]:成功" + "\r\n");
                                }
                            }

                            // The mid-high point goes with code "3".
                            if (nox_wdmidhigh_data != null)
                            {
                                int errorcode = 0;
                                string errorMsg = "";
                                if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_WD(mainPanel.lineid, nox_wdmidhigh_data, "3", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errorcode, ref errorMsg))
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-midhigh-检查信息]:失败" + "\r\n错误代码：" + errorcode.ToString() + "\r\n错误信息：" + errorMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-midhigh-检查信息]:成功" + "\r\n");
                                }
                            }

                            // The high point goes with code "4".
                            if (nox_wdhigh_data != null)
                            {
                                int errorcode = 0;
                                string errorMsg = "";
                                if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_WD(mainPanel.lineid, nox_wdhigh_data, "4", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errorcode, ref errorMsg))
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-high-检查信息]:失败" + "\r\n错误代码：" + errorcode.ToString() + "\r\n错误信息：" + errorMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-high-检查信息]:成功" + "\r\n");
                                }
                            }

                            // The zero point, code "5", is sent last, after the four gas points.
                            if (nox_wdzero_data != null)
                            {
                                int errorcode = 0;
                                string errorMsg = "";
                                if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_WD(mainPanel.lineid, nox_wdzero_data, "5", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errorcode, ref errorMsg))
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-zero-检查信息]:失败" + "\r\n错误代码：" + errorcode.ToString() + "\r\n错误信息：" + errorMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传NOX废气仪五点-zero-检查信息]:成功" + "\r\n");
                                }
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "安车联网")
                        {
                            #region "[上传NOX废气仪五点检查信息]"

                            //只上传nox_wdlow/nox_wdmidlow/nox_wdmidhigh/nox_wdhigh/nox_wdzero

                            string result = "";
                            // result and resultOutMessage are shared across the five calls and are
                            // not cleared between them.
                            string resultOutMessage = "";

                            // Each point is checked for null, so a missing point is skipped with
                            // no message box and no log line.
                            if (nox_wdzero_data != null)
                            {
                                // LX is written onto the field-level result object itself, so the
                                // code stays on that object after this method returns.
                                nox_wdzero_data.LX = "5";
                                // A point counts as uploaded only when the call returns true and
                                // result is exactly "1". Each failure shows its own message box,
                                // so up to five boxes can block in turn.
                                if (mainPanel.anche.SendSelfCheck("NOXFXYWD", nox_wdzero_data, dataseconds_noxwd_z, mainPanel.nowUser.userName, ref result, ref resultOutMessage) && result == "1")
                                {
                                    // A success is only logged. No message box is shown.
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(零气)上传成功");
                                }
                                else
                                {
                                    // The message box and the log line both show the same
                                    // resultOutMessage text.
                                    MessageBox.Show("安车联网2022NOx分析仪五点检查(零气)上传失败：" + resultOutMessage);
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(零气)上传失败：" + resultOutMessage);
                                }
                            }
                            // The low point gets code "1", written onto nox_wdlow_data before the
                            // call.
                            if (nox_wdlow_data != null)
                            {
                                nox_wdlow_data.LX = "1";
                                // The low point goes with its own per-second table, in the column
                                // order set by the reordering above.
                                if (mainPanel.anche.SendSelfCheck("NOXFXYWD", nox_wdlow_data, dataseconds_noxwd_l, mainPanel.nowUser.userName, ref result, ref resultOutMessage) && result == "1")
                                {
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(低气)上传成功");
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022NOx分析仪五点检查(低气)上传失败：" + resultOutMessage);
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(低气)上传失败：" + resultOutMessage);
                                }
                            }
                            // The mid-low point is skipped if null. Otherwise its LX is set before
                            // sending.
                            if (nox_wdmidlow_data != null)
                            {
                                nox_wdmidlow_data.LX = "2";
                                // The mid-low point gets code "2" and its own table.
                                if (mainPanel.anche.SendSelfCheck("NOXFXYWD", nox_wdmidlow_data, dataseconds_noxwd_ml, mainPanel.nowUser.userName, ref result, ref resultOutMessage) && result == "1")
                                {
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(中低气)上传成功");
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022NOx分析仪五点检查(中低气)上传失败：" + resultOutMessage);
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(中低气)上传失败：" + resultOutMessage);
                                }
                            }

                            // The mid-high block follows the same pattern as the mid-low one.
                            if (nox_wdmidhigh_data != null)
                            {
                                nox_wdmidhigh_data.LX = "3";
                                // The mid-high point gets code "3" and its own table.
                                if (mainPanel.anche.SendSelfCheck("NOXFXYWD", nox_wdmidhigh_data, dataseconds_noxwd_mh, mainPanel.nowUser.userName, ref result, ref resultOutMessage) && result == "1")
                                {
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(中高气)上传成功");
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022NOx分析仪五点检查(中高气)上传失败：" + resultOutMessage);
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(中高气)上传失败：" + resultOutMessage);
                                }
                            }
                            // The high point is the last one sent in this mode.
                            if (nox_wdhigh_data != null)
                            {
                                nox_wdhigh_data.LX = "4";
                                // The high point gets code "4" and its own table.
                                if (mainPanel.anche.SendSelfCheck("NOXFXYWD", nox_wdhigh_data, dataseconds_noxwd_h, mainPanel.nowUser.userName, ref result, ref resultOutMessage) && result == "1")
                                {
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(高气)上传成功");
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022NOx分析仪五点检查(高气)上传失败：" + resultOutMessage);
                                    INIIO.saveLogInf("安车联网2022NOx分析仪五点检查(高气)上传失败：" + resultOutMessage);
                                }
                            }
                            #endregion
                        }
                        else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                        {
                            #region "[上传NOX废气仪五点检查信息]"

                            // Any exception, including one caused by a missing low point or an
                            // unparsable StartTime, is logged once and ends this mode's upload.
                            try
                            {
                                //////////////////氮氧化物(1=五点校核)start////////////////////
                                //发送命令信号并返回NOX五点检查数据
                                string code = "", msg = "";
                                // A new model object is built on every run. DevID "10" and Items
                                // "13" are fixed literals, the same each time.
                                XB_BD_PUBLIC_DATA model = new XB_BD_PUBLIC_DATA();
                                model.DevID = "10";
                                model.Items = "13";//检查项目指令：13 （NOX五点检查），
                                // The start time comes from the low point, while the end time is
                                // the current clock rather than any point's end time.
                                model.BeginTime = DateTime.Parse(nox_wdlow_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                                // EndTime is read from the clock at the moment this line runs.
                                model.EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                // The pre-check environment readings are sent with one decimal
                                // place. For example, 25.36 becomes "25.4" and 1013 becomes
                                // "1013.0".
                                model.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");  //测量环境温度
                                model.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");  //测量环境湿度
                                model.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");//测量环境大气压
                                // Operator comes from xbLoginUserName rather than
                                // nowUser.userName, which the other modes use.
                                model.Operator = mainPanel.xbLoginUserName;
                                // CylinderNumber is the low point's BqNo. No other point's
                                // cylinder number is sent in this field.
                                model.CylinderNumber = (nox_wdlow_data.BqNo);
                                // Each point slot receives its own point's object, and only
                                // the low point's per-second table is sent. The nulls fill slots
                                // for other check items, and their number and position must match
                                // the parameter list of Send_Daily_Check_Result.
                                if (!mainPanel.xbsocket.Send_Daily_Check_Result(model, null, null, null, null, null, null, null, null, null, null,
                                    null, null, null, null, null, null, null, null, null, null, null,
                                    nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l, ref code, ref msg))
                                {
                                    // A false return is logged together with code and msg. A true
                                    // return writes no log line at all.
                                    INIIO.saveLogInf("发送氮氧分析仪五点检查命令失败,code" + code + ",msg:" + msg);
                                }


                            }
                            catch (Exception ex)
                            {
                                // The exception ends this mode's upload, while Msg still reports a
                                // successful save.
                                INIIO.saveLogInf("发送氮氧分析仪五点检查命令异常:" + ex.Message);
                            }
                            //////////////////氮氧化物(1=五点校核)end////////////////////
                            #endregion
                        }
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            // code and msg are shared by both calls for every point and are
                            // overwritten by each one, so every log line shows the latest call's
                            // values.
                            string code = "", msg = "";
                            // Each point makes two calls in order: a status record through
                            // writeSelfCheck, then the point detail through
                            // writeSelfCheck_NOxFqfxywd. A failed first call does not stop the
                            // second.
                            if (nox_wdlow_data != null)
                            {
                                //自检状态
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.FQFXYJC, DateTime.Parse(nox_wdlow_data.StartTime)
                                    , DateTime.Parse(nox_wdlow_data.EndTime), nox_wdlow_data.Bdjg == "1" || nox_wdlow_data.Bdjg == "合格"
                                    , ref code, ref msg))
                                {
                                    // The label comes from mainPanel.zjlx, indexed by the integer
                                    // value of FQFXYJC. Every status line therefore logs the same
                                    // label, whichever point it belongs to.
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]失败,code=" + code + ",msg=" + msg);
                                }

                                //自检过程
                                if (mainPanel.hy_web_control.writeSelfCheck_NOxFqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "1", nox_wdlow_data,
                                    ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[低量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[低量程]信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                            // The mid-low point sends code "2", and its pass flag is true when
                            // Bdjg is "1" or 合格.
                            if (nox_wdmidlow_data != null)
                            {
                                //自检状态
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.FQFXYJC, DateTime.Parse(nox_wdmidlow_data.StartTime)
                                    , DateTime.Parse(nox_wdmidlow_data.EndTime), nox_wdmidlow_data.Bdjg == "1" || nox_wdmidlow_data.Bdjg == "合格"
                                    , ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]失败,code=" + code + ",msg=" + msg);
                                }
                                //自检过程
                                if (mainPanel.hy_web_control.writeSelfCheck_NOxFqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "2", nox_wdmidlow_data,
                                    ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[中低量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[中低量程]信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                            // The mid-high point sends code "3", with the same two calls as the
                            // others.
                            if (nox_wdmidhigh_data != null)
                            {
                                //自检状态
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.FQFXYJC, DateTime.Parse(nox_wdmidhigh_data.StartTime)
                                    , DateTime.Parse(nox_wdmidhigh_data.EndTime), nox_wdmidhigh_data.Bdjg == "1" || nox_wdmidhigh_data.Bdjg == "合格"
                                    , ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]失败,code=" + code + ",msg=" + msg);
                                }
                                //自检过程
                                if (mainPanel.hy_web_control.writeSelfCheck_NOxFqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "3", nox_wdmidhigh_data,
                                    ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[中高量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[中高量程]信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                            // The high point sends code "4".
                            if (nox_wdhigh_data != null)
                            {
                                //自检状态
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.FQFXYJC, DateTime.Parse(nox_wdhigh_data.StartTime)
                                    , DateTime.Parse(nox_wdhigh_data.EndTime), nox_wdhigh_data.Bdjg == "1" || nox_wdhigh_data.Bdjg == "合格"
                                    , ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]失败,code=" + code + ",msg=" + msg);
                                }
                                //自检过程
                                if (mainPanel.hy_web_control.writeSelfCheck_NOxFqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "4", nox_wdhigh_data,
                                    ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[高量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[高量程]信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                            // The zero point is sent last in this mode, after the four gas points.
                            if (nox_wdzero_data != null)
                            {
                                //自检状态
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.FQFXYJC, DateTime.Parse(nox_wdzero_data.StartTime)
                                    , DateTime.Parse(nox_wdzero_data.EndTime), nox_wdzero_data.Bdjg == "1" || nox_wdzero_data.Bdjg == "合格"
                                    , ref code, ref msg))
                                {
                                    // The zero point's status line uses the same label as the four
                                    // gas points.
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.FQFXYJC] + "]失败,code=" + code + ",msg=" + msg);
                                }
                                //自检过程
                                if (mainPanel.hy_web_control.writeSelfCheck_NOxFqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "5", nox_wdzero_data,
                                    ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[零气]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查[零气]信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }
                        else if (mainPanel.NetMode == "潍坊联网")
                        {
                            #region "[上传NOX废气仪五点检查信息]"
                            //只上传nox_wdlow/nox_wdmidlow/nox_wdmidhigh/nox_wdhigh/nox_wdzero
                            string le = "";
                            // le receives the error text that is logged on failure. lf is filled
                            // by every call but is not read here.
                            string lf = "";
                            // A null zero point is skipped with no log line, and the same holds
                            // for each point after it.
                            if (nox_wdzero_data != null)
                            {
                                // "6" is sent unchanged for every point, and the second code picks
                                // the point, with the zero point, sent first, as "5".
                                if (!mainPanel.wfinterface.sendNoFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, nox_wdzero_data, "6", "5", ref le, ref lf))
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdzero]信息失败：" + le);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdzero]信息成功");
                                }
                            }
                            if (nox_wdlow_data != null)
                            {
                                // The low point is sent with code "1" after the zero point.
                                if (!mainPanel.wfinterface.sendNoFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, nox_wdlow_data, "6", "1", ref le, ref lf))
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdlow]信息失败：" + le);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdlow]信息成功");
                                }
                            }
                            if (nox_wdmidlow_data != null)
                            {
                                // The mid-low point is sent with code "2".
                                if (!mainPanel.wfinterface.sendNoFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, nox_wdmidlow_data, "6", "2", ref le, ref lf))
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdmidlow]信息失败：" + le);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdmidlow]信息成功");
                                }
                            }
                            if (nox_wdmidhigh_data != null)
                            {
                                // The mid-high point is sent with code "3".
                                if (!mainPanel.wfinterface.sendNoFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, nox_wdmidhigh_data, "6", "3", ref le, ref lf))
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdmidhigh]信息失败：" + le);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdmidhigh]信息成功");
                                }
                            }
                            if (nox_wdhigh_data != null)
                            {
                                // The high point, code "4", is the last call in this mode.
                                if (!mainPanel.wfinterface.sendNoFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, nox_wdhigh_data, "6", "4", ref le, ref lf))
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdhigh]信息失败：" + le);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送nox分析仪检查[wdhigh]信息成功");
                                }
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "东软联网")
                        {
                            // Only the "V5.0" area value uploads anything. Any other area value in
                            // this mode sends nothing and logs nothing.
                            if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                // The full calibration is sent in one call and only when all five
                                // points exist. If one is missing, nothing is sent and nothing is
                                // logged.
                                if (nox_wdzero_data != null && nox_wdlow_data != null && nox_wdmidlow_data != null && nox_wdmidhigh_data != null && nox_wdhigh_data != null)
                                {
                                    string result = "", msg = "";
                                    // Only the low point's per-second table goes with the five
                                    // results. The returned result and msg are not checked or
                                    // logged.
                                    mainPanel.neusoftv50.UploadNOxAnalyzerFullCal(nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data,
                                        dataseconds_noxwd_l, ref result, ref msg);
                                }

                            }
                        }
                    }
                }
                else
                    Msg = "NOx分析仪五点自检数据保存失败！\r\n";
                // True is returned whether the local save succeeded or not, and Msg carries the
                // outcome.
                return true;
            }
            catch
            {
                // False means an exception escaped. That can happen after the five results were
                // already saved, for example from a null point in a branch that reads every point
                // without checking.
                return false;
            }
        }
    }
}
