/*
 * Stores an exhaust analyser's single-point gas checks (zero, low and high) and its NOx
 * conversion-rate check, then reports them to the networking platform that mainPanel.NetMode
 * names. SaveFqyDdData reads the form's result fields fqy_ddzero_data, fqy_ddlow_data,
 * fqy_ddhigh_data and fqy_conversionrate_data, plus the per-second tables dataseconds_fqydd_z, _l
 * and _h. It saves each non-null result through save_selfcheck_data and stores each table under
 * the id that the matching save returned. Before uploading it re-reads the latest stored
 * conversion-rate record, so that several platforms can attach a NOx conversion figure, and it
 * moves the self-check date forward from a passing low-gas result. It also changes shared state:
 * the three tables' column order and, on some branches, fqy_conversionrate_data.Hjcs and
 * fqy_ddhigh_data.Zhl. The result fields must be set before the call, since a field left null
 * drops its check from both saving and uploading.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using Dynamometer;
using ini;
using carinfor;
using SYS_DAL;
using System.IO.Ports;
using System.Web.Services.Protocols;
using ZalriRel;
using WfWebClient;
using MiraVio;
using JjWebClient;
using DlWebClient;
using SYS_MODEL;
using TelriBex;
using System.Collections.Concurrent;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// Saves the analyser's single-point results (low, zero and high gas) and the NOx
        /// conversion-rate result, then their per-second tables, then uploads them to the platform
        /// chosen by mainPanel.NetMode. Msg ends up holding only the overall save message. The
        /// return value reports only whether an exception escaped the outer try, not whether
        /// anything was saved. A failed save still returns true, with the failure text in Msg. A
        /// result field left null is skipped everywhere below.
        /// </summary>
        private bool SaveFqyDdData(ref string Msg)
        {
            // When the closing catch is reached, the two assignments to Msg near the end are
            // skipped. Msg then keeps the caller's original text plus whatever the conversion-rate
            // step had already appended, or only the caller's text if the throw came before that
            // step. A caller that gets false should therefore not read Msg as the save outcome.
            // The uploads have their own catch blocks and cannot produce a false return.
            try
            {
                // Only smodel is read again after its save. Its ZJJG verdict and CheckTimeEnd
                // drive the self-check date update, and its being non-null is the guard that lets
                // the non-V5.0 socket uploads read fields of fqy_ddlow_data. zeromodel, highmodel,
                // xmodel and crmodel are used only as arguments to their own SaveSelfCheckData
                // calls and are not touched afterwards.
                SelfCheckDataModel2019 zeromodel = null, highmodel = null, smodel = null, xmodel = null, crmodel = null;
                // Each counter receives the value returned by SaveSelfCheckData. Any value above
                // zero counts as saved at 155. The same value is later passed to
                // SaveSelfCheckProcessData as the key for that check's per-second rows. A counter
                // left at 0 because its result was null still keys a process save if the matching
                // table has rows. nddl carries the zero result and ndds the low result; the
                // pairing at 171 and 246 depends on this.
                int nddl = 0, nddh = 0, ndds = 0, ndds2 = 0, ncrs = 0;
                // Each result is saved only when its field is non-null. A null field leaves its
                // model null and its counter at 0, so that check drops out of the gate below. The
                // tag passed as the fourth constructor argument names the record kind: "11_l",
                // "11_z", "11_h" or "11_cr". The conversion-rate lookup further down queries the
                // same "11_cr" string, so a conversion-rate check saved in this call can be the
                // record that the lookup returns.
                if (fqy_ddlow_data != null)
                {
                    // The low result is saved first, then zero, then high, then the conversion
                    // rate. Each save is independent, so an earlier success is not undone if a
                    // later save throws. The throw still leaves through the outer catch with a
                    // false return.
                    smodel = new SelfCheckDataModel2019(station_id, line_id, fqy_id, "11_l", mainPanel.nowUser.userName, fqy_ddlow_data, "");
                    // The id kept in ndds is used three more times. A positive value helps open
                    // the gate. The value keys the low-gas per-second rows when they are stored.
                    // On its own it also decides whether the self-check date is moved forward,
                    // because the date update tests ndds and no other counter.
                    ndds = save_selfcheck_data.SaveSelfCheckData(smodel, mainPanel.isNetUsed);
                }
                if (fqy_ddzero_data != null)
                {
                    // The zero result is saved under the "11_z" tag with the same station, line,
                    // analyser and operator as the other models. The same "11_z" string is later
                    // passed to GetZJTodayNumber in one platform branch, so that tag also has a
                    // meaning outside the save.
                    zeromodel = new SelfCheckDataModel2019(station_id, line_id, fqy_id, "11_z", mainPanel.nowUser.userName, fqy_ddzero_data, "");
                    nddl = save_selfcheck_data.SaveSelfCheckData(zeromodel, mainPanel.isNetUsed);
                }
                if (fqy_ddhigh_data != null)
                {
                    // Both high-gas models are built from the same fqy_ddhigh_data object and the
                    // same station, line and analyser ids. Only highmodel carries the "11_h" tag.
                    // highmodel is saved before xmodel, and neither save looks at the other's
                    // result, so one can succeed while the other returns 0.
                    highmodel = new SelfCheckDataModel2019(station_id, line_id, fqy_id, "11_h", mainPanel.nowUser.userName, fqy_ddhigh_data, "");
                    // A second model is built from the same high-gas data through the constructor
                    // without a kind tag. It is saved as its own record, and the high per-second
                    // table is stored under its id as well.
                    xmodel = new SelfCheckDataModel2019(station_id, line_id, fqy_id, mainPanel.nowUser.userName, fqy_ddhigh_data);
                    nddh = save_selfcheck_data.SaveSelfCheckData(highmodel, mainPanel.isNetUsed);
                    // Either high-gas id being positive is enough to pass the gate below. A high
                    // check therefore counts as saved even if only one of its two records was
                    // written, and the per-second table is then stored under both ids whether or
                    // not each one is positive.
                    ndds2 = save_selfcheck_data.SaveSelfCheckData(xmodel, mainPanel.isNetUsed);
                }
                if (fqy_conversionrate_data != null)
                {
                    // The conversion-rate model is built from fqy_id and the operator name, like
                    // the single-point models, so it is stored against the same analyser and user.
                    // It is saved under "11_cr", the tag that the later lookup uses to fetch the
                    // newest conversion-rate record.
                    crmodel = new SelfCheckDataModel2019(station_id, line_id, fqy_id, "11_cr", mainPanel.nowUser.userName, fqy_conversionrate_data);
                    ncrs = save_selfcheck_data.SaveSelfCheckData(crmodel, mainPanel.isNetUsed);
                    // Both outcomes of the gate below assign Msg outright rather than appending to
                    // it. This appended text therefore reaches the caller only when an exception
                    // escapes to the outer catch. It is also appended without looking at ncrs, so
                    // the text reads as saved even when SaveSelfCheckData returned 0.
                    Msg += "排气分析仪转化率检查保存成功";
                    // Only two NetMode values upload the conversion rate at this point. The
                    // ahinterface, xbsocket, daliinterface and lanvora_control branches send it
                    // later, and only once the gate passes. For those platforms a conversion-rate
                    // check with no single-point results is still uploaded, because a positive
                    // ncrs opens the gate by itself.
                    if (mainPanel.isNetUsed)
                    {
                        // Under this mode only two zkytwebinf.add values, "昆明2022" and "曲靖2022",
                        // send the conversion rate. The "武汉" and "怀化2022" values handled further
                        // down upload the single-point results only and never send the conversion
                        // rate from this method.
                        if (mainPanel.NetMode == "中科宇图联网")
                        {
                            if (mainPanel.zkytwebinf.add == "昆明2022")
                            {
                                try
                                {
                                    // zhxl's return value goes straight to ReadACKString, which
                                    // fills sRet and sMsg. Only sRet is logged, and neither value
                                    // is tested, so the log line below is written the same way for
                                    // an accepted reply and a rejected one. Every date string is
                                    // built by DateTime.Parse, so a StartTime or EndTime that does
                                    // not parse ends in the catch with nothing sent.
                                    string sRet = "", sMsg = "";
                                    // The conversion-rate result is uploaded right after its local
                                    // save, before the gate at 155. It is therefore sent even if
                                    // every single-point save failed. StartTime is parsed twice,
                                    // once for the date and once for the full timestamp. EndTime
                                    // must also parse, or the catch at 81 only logs it.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.zhxl(mainPanel.zkytwebinf.regcode, "1", DateTime.Parse(fqy_conversionrate_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(fqy_conversionrate_data.StartTime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_conversionrate_data.EndTime).ToString("yyyyMMddHHmmss"), fqy_conversionrate_data.NOCR, fqy_conversionrate_data.Zjjg, "", mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                    ini.INIIO.saveLogInf("联网信息：上传排气分析仪转化效率检查结果:result=" + sRet);
                                }
                                catch (Exception _exc)
                                {
                                    // Failures are written to the socket log, not the general log,
                                    // and never reach the operator.
                                    ini.INIIO.saveSocketLogInf("上传排气分析仪转换率结果出现异常:" + _exc.Message);
                                }
                            }
                            else if (mainPanel.zkytwebinf.add == "曲靖2022")
                            {
                                try
                                {
                                    string sRet = "", sMsg = "";
                                    // This call has the same argument list as the other region's
                                    // zhxl call: regcode, the fixed code "1", the check date, the
                                    // start and end timestamps, NOCR, the Zjjg verdict, an empty
                                    // string and the operator. Only the client object differs,
                                    // zkytQj2022 instead of zkytKm2022, and the reply is handled
                                    // the same way.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.zhxl(mainPanel.zkytwebinf.regcode, "1", DateTime.Parse(fqy_conversionrate_data.StartTime).ToString("yyyyMMdd"), DateTime.Parse(fqy_conversionrate_data.StartTime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_conversionrate_data.EndTime).ToString("yyyyMMddHHmmss"), fqy_conversionrate_data.NOCR, fqy_conversionrate_data.Zjjg, "", mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                    ini.INIIO.saveLogInf("联网信息：上传排气分析仪转化效率检查结果:result=" + sRet);
                                }
                                catch (Exception _exc)
                                {
                                    ini.INIIO.saveSocketLogInf("上传排气分析仪转换率结果出现异常:" + _exc.Message);
                                }
                            }
                        }
                        else if (mainPanel.NetMode == "安车联网")
                        {
                            // getSelfCheckRecord is keyed on mainPanel.lineid and the kind "9",
                            // not on the form's line_id used by the saves above. A null row is
                            // handled by the test that follows. When the row exists, its DATA1,
                            // DATA3 and DATA5 cells are read by name, so a row without those
                            // columns throws here and goes to the outer catch with a false return.
                            DataRow drRecord = demarcatecontrol.getSelfCheckRecord(mainPanel.lineid, "9");
                            // The upload needs a stored self-check record of kind "9" for this
                            // line. The one exception is when the configured AREA is 0, in which
                            // case the three values are sent as "0|0|0". Otherwise the operator
                            // sees the message at 119 and nothing is sent.
                            if (drRecord != null || mainPanel.acwebinf.AREA == 0)
                            {
                                // The three values are joined with "|" in the order DATA1, DATA3,
                                // DATA5, and written onto the shared conversion-rate object, so
                                // any later reader of Hjcs sees them too.
                                fqy_conversionrate_data.Hjcs = drRecord != null ? drRecord["DATA1"] + "|" + drRecord["DATA3"] + "|" + drRecord["DATA5"] : "0|0|0";
                                // SendSelfCheck receives null as the table argument, so the
                                // conversion-rate upload carries no per-second data. The
                                // single-point uploads to the same client, further down, pass
                                // their tables. The item name "FQYZHL" is what separates this
                                // upload from those others on the same call.
                                string sRet = "", sMsg = "";
                                // The upload counts as successful only if SendSelfCheck returns
                                // true and sRet is exactly "1". Any other sRet is reported as a
                                // failure even when the call returned true.
                                if (mainPanel.anche.SendSelfCheck("FQYZHL", fqy_conversionrate_data, null, mainPanel.nowUser.userName, ref sRet, ref sMsg) && sRet == "1")
                                {
                                    ini.INIIO.saveLogInf("安车联网2022废气仪转化率检查上传成功");
                                }
                                else
                                {
                                    // MessageBox.Show is modal, so the rest of the method,
                                    // including every save-related step after this point, waits
                                    // until the operator closes the box. The log line is written
                                    // only after the box is dismissed, and it repeats the same
                                    // sMsg text.
                                    System.Windows.Forms.MessageBox.Show("安车联网2022废气仪转化率检查上传失败：" + sMsg);
                                    ini.INIIO.saveLogInf("安车联网2022废气仪转化率检查上传失败：" + sMsg);
                                }
                            }
                            else
                            {
                                // This path writes no log line, only the message box. An upload
                                // skipped for want of the environment record therefore leaves no
                                // trace in the log file. The conversion-rate result itself was
                                // already saved locally above and is not affected.
                                System.Windows.Forms.MessageBox.Show("安车联网2022废气仪NOx转化率检查未能获取温湿度大气压数据，不能进行上传");
                            }
                        }
                    }
                }
                else
                {
                    // A missing conversion-rate check leaves ncrs at 0. The gate below still
                    // passes when any single-point result was saved.
                    Msg += "排气分析仪转化率检查无结果";
                }

                // Reads stored conversion-rate results from one year back up to tomorrow. This
                // runs after crmodel is saved, so a check done in this session falls inside the
                // window. Only the first row returned is used; which row that is depends on
                // getSelfCheckData's ordering.
                DataTable dtNOxCr = demarcatecontrol.getSelfCheckData(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), "11_cr");
                // The object never stays in its freshly built state. The code below either fills
                // all six fields from the first row or replaces the object with null. Downstream
                // code therefore needs only a null test, never a check for fields that were left
                // unset, and every use below does exactly that before reading NOCR.
                ZjNOxCrData zjNOxCrData = new ZjNOxCrData();
                // getSelfCheckData is given only the date window and the "11_cr" tag, with no
                // station, line or analyser id. A null table and an empty one take the same path.
                // For example, a window with three stored results still yields one conversion
                // rate, taken from whichever row comes back first.
                if (dtNOxCr != null && dtNOxCr.Rows.Count > 0)
                {
                    try
                    {
                        // If any of the six fields is missing or fails to parse, the whole object
                        // becomes null rather than keeping the fields already read. Every consumer
                        // below then sends 0 or "0" as the conversion rate instead of a partial
                        // value.
                        zjNOxCrData.NOBZ = double.Parse(dtNOxCr.Rows[0]["DATA1"].ToString());
                        zjNOxCrData.NOCLZ = double.Parse(dtNOxCr.Rows[0]["DATA2"].ToString());
                        zjNOxCrData.NO2BZ = double.Parse(dtNOxCr.Rows[0]["DATA3"].ToString());
                        zjNOxCrData.NOCRCLZ = double.Parse(dtNOxCr.Rows[0]["DATA4"].ToString());
                        // NOCR is the only field of this object that any upload below reads. The
                        // other five are parsed anyway, and a bad value in any of them nulls the
                        // whole object. For example, an empty DATA1 cell makes every upload send 0
                        // for the conversion rate even when DATA5 holds a valid figure.
                        zjNOxCrData.NOCR = double.Parse(dtNOxCr.Rows[0]["DATA5"].ToString());
                        // ToString on a DBNull cell gives an empty string, so ZJJG alone cannot
                        // make the catch fire; only a missing column can. The five numeric fields
                        // behave differently, because double.Parse rejects an empty string. An
                        // empty numeric cell therefore throws and nulls the object.
                        zjNOxCrData.Zjjg = dtNOxCr.Rows[0]["ZJJG"].ToString();
                    }
                    catch (Exception ex)
                    {
                        ini.INIIO.saveLogInf("读取排气分析仪转换率结果出现异常:" + ex.Message);
                        zjNOxCrData = null;
                    }
                }
                else
                {
                    // A null here is expected input downstream. Every upload that reads NOCR tests
                    // zjNOxCrData for null first and falls back to 0.
                    zjNOxCrData = null;
                    // This message is logged whenever the one-year window holds no rows. That
                    // includes a session with no conversion-rate check and no stored one from the
                    // past year, and a session where the conversion-rate save returned 0 and
                    // nothing older exists.
                    ini.INIIO.saveLogInf("未找到近一年的排气分析仪转换率结果");
                }

                // This is the gate for everything that follows: per-second storage, the self-check
                // date update and every upload. It passes when at least one save returned a
                // positive id; when none did, Msg reports the save as failed.
                if ((nddl > 0) || (nddh > 0) || (ndds > 0) || (ndds2 > 0) || (ncrs > 0))
                {
                    // One catch covers all three per-second tables and swallows every exception
                    // without logging. Work done before the failure stays done. Work after it is
                    // skipped, and the method carries on to the date update and the result uploads
                    // as if nothing happened.
                    try
                    {
                        // The columns are put into one fixed position order (Time, TimeCount,
                        // Status, CO, CO2, HC, NO, NO2, O2, PEF at indexes 0 to 9) before the
                        // table is stored. Any other column is pushed after index 9. If one of
                        // these names is missing, Columns[name] yields null and the call throws.
                        // The catch after this block then silently skips the rest of the block:
                        // the low and high tables, when the zero table fails first, are neither
                        // stored nor streamed. The reorder changes the shared field tables, so
                        // every later upload that receives them sees this column order.
                        if (dataseconds_fqydd_z != null && dataseconds_fqydd_z.Rows.Count > 0)
                        {
                            // SetOrdinal moves one column and shifts the ones between its old and
                            // new places. Because these calls run from index 0 upward, each call
                            // only shifts columns at or after its target, and the columns already
                            // placed stay put. For example, starting from CO, Time, HC, the first
                            // call gives Time, CO, HC, and no later call moves Time from index 0.
                            dataseconds_fqydd_z.Columns["Time"].SetOrdinal(0);
                            dataseconds_fqydd_z.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_fqydd_z.Columns["Status"].SetOrdinal(2);
                            dataseconds_fqydd_z.Columns["CO"].SetOrdinal(3);
                            dataseconds_fqydd_z.Columns["CO2"].SetOrdinal(4);
                            dataseconds_fqydd_z.Columns["HC"].SetOrdinal(5);
                            dataseconds_fqydd_z.Columns["NO"].SetOrdinal(6);
                            dataseconds_fqydd_z.Columns["NO2"].SetOrdinal(7);
                            dataseconds_fqydd_z.Columns["O2"].SetOrdinal(8);
                            dataseconds_fqydd_z.Columns["PEF"].SetOrdinal(9);
                            // The zero table is handed to storage before any streaming starts. A
                            // failure in the upload loops below therefore cannot prevent it from
                            // being stored; only a missing column in the reorder above can. The
                            // rows are stored with whatever column order the reorder produced,
                            // which is then also the order seen by later uploads.
                            save_selfcheck_data.SaveSelfCheckProcessData(nddl, dataseconds_fqydd_z);
                            // Per-row streaming happens only for the two NetMode values tested
                            // below. Every other mode sends nothing from this block, though
                            // several of them pass these same tables along with their result
                            // uploads later. When the network flag is off, the table is stored and
                            // nothing else happens.
                            if (mainPanel.isNetUsed)
                            {
                                // This mode streams through mainPanel.hninterface and takes its
                                // station and line ids from mainPanel.hnhywebinf, not from the
                                // form's station_id and line_id. The same mode name has a second
                                // branch further down that uploads the single-point results. A
                                // station configured for this mode therefore sends both the rows
                                // and the results.
                                if (mainPanel.NetMode == "星盾联网")
                                {
                                    // Row 0 is never streamed. The sequence number cysx equals the
                                    // row index, so the first record sent is "1" and numbering
                                    // follows table order. Each row has its own try, so a row that
                                    // throws is dropped and the loop goes on with the next one.
                                    // outMsg is never read, so a rejected row leaves no trace.
                                    for (int i = 1; i < dataseconds_fqydd_z.Rows.Count; i++)
                                    {
                                        try
                                        {
                                            DataRow dr = dataseconds_fqydd_z.Rows[i];
                                            // A fresh Hashtable is built for every row. This
                                            // matters because Hashtable.Add throws on a duplicate
                                            // key: reusing one table would throw on the second
                                            // row's first Add, and the row try would then drop
                                            // every row after the first one sent.
                                            Hashtable htData = new Hashtable();
                                            htData.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                            htData.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                            // jcrq is today's date while jckssj and jcjssj come
                                            // from the recorded check, so a check saved after
                                            // midnight carries two different days.
                                            htData.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                            htData.Add("sbjclx", "4");
                                            // Start and end times come from the zero-gas result
                                            // even though each row's readings come from the table.
                                            // Both are re-parsed for every row.
                                            htData.Add("jckssj", DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMddHHmmss"));
                                            htData.Add("jcjssj", DateTime.Parse(fqy_ddzero_data.Endtime).ToString("yyyyMMddHHmmss"));
                                            // cysx is the row index as text. A table of five rows
                                            // streams "1", "2", "3" and "4". A table of only one
                                            // row streams nothing at all, because the loop starts
                                            // at index 1 and its test fails at once.
                                            htData.Add("cysx", i.ToString());
                                            // Readings are sent as each cell's text with no
                                            // conversion. A DBNull cell therefore goes out as an
                                            // empty string and the row is still sent. The loops
                                            // for the zkytwebinf mode below parse every cell with
                                            // double.Parse and drop such a row instead.
                                            htData.Add("hc", dr["HC"].ToString());
                                            htData.Add("co", dr["CO"].ToString());
                                            htData.Add("no", dr["NO"].ToString());
                                            htData.Add("no2", dr["NO2"].ToString());
                                            htData.Add("co2", dr["CO2"].ToString());
                                            htData.Add("o2", dr["O2"].ToString());
                                            // zgzs and cgjjzfh are added as the integer 0, while
                                            // the six readings are added as strings. The Hashtable
                                            // keeps each value's own type, so
                                            // UploadZjBdLogs20200516 receives an int for these two
                                            // keys and a string for the others.
                                            htData.Add("zgzs", 0);
                                            htData.Add("cgjjzfh", 0);
                                            String outMsg = "";
                                            // Both the bool that UploadZjBdLogs20200516 returns
                                            // and its outMsg are ignored. The loop goes on to the
                                            // next row whatever the platform answers, so a table
                                            // half rejected looks the same in this method as one
                                            // fully accepted.
                                            mainPanel.hninterface.UploadZjBdLogs20200516(htData, "ZJ_PROCESS_DATA", ref outMsg);//自检数据上传
                                        }
                                        catch { }
                                    }
                                }
                                else if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    // The two region values use different client objects,
                                    // zkytKm2022 and zkytQj2022, which expose the same sbjcgcsj
                                    // signature. Any other zkytwebinf.add value streams nothing
                                    // for the zero table here. That includes "怀化2022", which
                                    // passes the whole table later with its result.
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_z.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_z.Rows[i];
                                                // Every cell is run through double.Parse. An empty
                                                // or non-numeric reading in any of the six gases
                                                // throws and drops the whole row, not just that
                                                // value. The two leading 0d arguments are sent as
                                                // fixed zeros for every row.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "4", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_z.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_z.Rows[i];
                                                // The gases are passed in the order HC, CO, NO, NO2,
                                                // CO2, O2, which differs from the column order set
                                                // by the reorder. Each cell is read by name, so the
                                                // reorder has no effect on what this call receives.
                                                // Only a column missing from the table would change
                                                // the outcome, by dropping the row at its try.
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "4", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                        // The low table gets the same handling as the zero table: the same
                        // reorder, storage under ndds and the same two streaming modes. If the
                        // zero table's reorder threw, execution never reaches this test. Neither
                        // this table nor the high one is then stored, although both are still
                        // passed to result uploads later.
                        if (dataseconds_fqydd_l != null && dataseconds_fqydd_l.Rows.Count > 0)
                        {
                            dataseconds_fqydd_l.Columns["Time"].SetOrdinal(0);
                            dataseconds_fqydd_l.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_fqydd_l.Columns["Status"].SetOrdinal(2);
                            dataseconds_fqydd_l.Columns["CO"].SetOrdinal(3);
                            dataseconds_fqydd_l.Columns["CO2"].SetOrdinal(4);
                            dataseconds_fqydd_l.Columns["HC"].SetOrdinal(5);
                            dataseconds_fqydd_l.Columns["NO"].SetOrdinal(6);
                            dataseconds_fqydd_l.Columns["NO2"].SetOrdinal(7);
                            dataseconds_fqydd_l.Columns["O2"].SetOrdinal(8);
                            dataseconds_fqydd_l.Columns["PEF"].SetOrdinal(9);
                            save_selfcheck_data.SaveSelfCheckProcessData(ndds, dataseconds_fqydd_l);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "星盾联网")
                                {
                                    // The low loop also reads cells by column name, so the reorder
                                    // above changes nothing in what is streamed. It starts at row
                                    // 1 for the same reason as the zero loop, and each row is
                                    // built in its own Hashtable.
                                    for (int i = 1; i < dataseconds_fqydd_l.Rows.Count; i++)
                                    {
                                        try
                                        {
                                            DataRow dr = dataseconds_fqydd_l.Rows[i];
                                            Hashtable htData = new Hashtable();
                                            htData.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                            htData.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                            htData.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                            htData.Add("sbjclx", "3");
                                            // This low-gas table uses kind code "3", where the
                                            // zero table uses "4" and the high table "5". The
                                            // three loops differ only in the code, the table and
                                            // the result used for the times.
                                            htData.Add("jckssj", DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMddHHmmss"));
                                            // If fqy_ddlow_data is null while the low table has
                                            // rows, reading Starttime throws inside the row try.
                                            // Every row is then skipped and nothing is streamed
                                            // for this table. The zero and high loops behave the
                                            // same way with their own result objects.
                                            htData.Add("jcjssj", DateTime.Parse(fqy_ddlow_data.Endtime).ToString("yyyyMMddHHmmss"));
                                            htData.Add("cysx", i.ToString());
                                            htData.Add("hc", dr["HC"].ToString());
                                            htData.Add("co", dr["CO"].ToString());
                                            htData.Add("no", dr["NO"].ToString());
                                            htData.Add("no2", dr["NO2"].ToString());
                                            htData.Add("co2", dr["CO2"].ToString());
                                            htData.Add("o2", dr["O2"].ToString());
                                            htData.Add("zgzs", 0);
                                            htData.Add("cgjjzfh", 0);
                                            String outMsg = "";
                                            // All three tables are streamed with the upload type
                                            // "ZJ_PROCESS_DATA". The sbjclx value set above is the
                                            // only field that separates low, zero and high rows,
                                            // apart from the times and the readings themselves.
                                            mainPanel.hninterface.UploadZjBdLogs20200516(htData, "ZJ_PROCESS_DATA", ref outMsg);
                                        }
                                        catch { }
                                    }
                                }
                                else if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_l.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_l.Rows[i];
                                                // The low table reaches sbjcgcsj with kind code "3",
                                                // the same code the hninterface loop uses for this
                                                // table, so the code-to-gas pairing matches across
                                                // both streaming modes. The regcode and today's date
                                                // lead the arguments as in the zero loop.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "3", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_l.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_l.Rows[i];
                                                // This call matches the one for the other region
                                                // value except for the client object. A row with an
                                                // unparsable cell is dropped by its own try, and the
                                                // loop goes on with the next row.
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "3", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                        // A null or empty high table skips storage and streaming here. The field
                        // itself is still passed to several result uploads later, so those calls
                        // can receive null or an empty table when the high check produced no
                        // per-second data.
                        if (dataseconds_fqydd_h != null && dataseconds_fqydd_h.Rows.Count > 0)
                        {
                            dataseconds_fqydd_h.Columns["Time"].SetOrdinal(0);
                            dataseconds_fqydd_h.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_fqydd_h.Columns["Status"].SetOrdinal(2);
                            dataseconds_fqydd_h.Columns["CO"].SetOrdinal(3);
                            dataseconds_fqydd_h.Columns["CO2"].SetOrdinal(4);
                            dataseconds_fqydd_h.Columns["HC"].SetOrdinal(5);
                            dataseconds_fqydd_h.Columns["NO"].SetOrdinal(6);
                            dataseconds_fqydd_h.Columns["NO2"].SetOrdinal(7);
                            dataseconds_fqydd_h.Columns["O2"].SetOrdinal(8);
                            dataseconds_fqydd_h.Columns["PEF"].SetOrdinal(9);
                            // nddh is the highmodel id. The rows stored under it and under ndds2
                            // come from the same table object in the same column order, since no
                            // change happens between the two store calls.
                            save_selfcheck_data.SaveSelfCheckProcessData(nddh, dataseconds_fqydd_h);
                            // The high per-second table is stored twice, once under the highmodel
                            // id and once under the xmodel id. Both ids were saved from the same
                            // fqy_ddhigh_data at 61 and 62.
                            save_selfcheck_data.SaveSelfCheckProcessData(ndds2, dataseconds_fqydd_h);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "星盾联网")
                                {
                                    // The high loop mirrors the zero and low loops. Only the kind
                                    // code "5" and the times taken from fqy_ddhigh_data change. It
                                    // is also bound by the same rules: row 0 is not sent, and each
                                    // row is built in its own Hashtable.
                                    for (int i = 1; i < dataseconds_fqydd_h.Rows.Count; i++)
                                    {
                                        try
                                        {
                                            DataRow dr = dataseconds_fqydd_h.Rows[i];
                                            Hashtable htData = new Hashtable();
                                            htData.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                            htData.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                            htData.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                            htData.Add("sbjclx", "5");
                                            htData.Add("jckssj", DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"));
                                            htData.Add("jcjssj", DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyyMMddHHmmss"));
                                            htData.Add("cysx", i.ToString());
                                            htData.Add("hc", dr["HC"].ToString());
                                            htData.Add("co", dr["CO"].ToString());
                                            htData.Add("no", dr["NO"].ToString());
                                            htData.Add("no2", dr["NO2"].ToString());
                                            htData.Add("co2", dr["CO2"].ToString());
                                            htData.Add("o2", dr["O2"].ToString());
                                            htData.Add("zgzs", 0);
                                            htData.Add("cgjjzfh", 0);
                                            String outMsg = "";
                                            mainPanel.hninterface.UploadZjBdLogs20200516(htData, "ZJ_PROCESS_DATA", ref outMsg);
                                        }
                                        catch { }
                                    }
                                }
                                else if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_h.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_h.Rows[i];
                                                // The high table goes out with kind code "5",
                                                // matching the code the hninterface loop uses for
                                                // the same table. As in the other loops, the two
                                                // leading 0d values and today's date are the same
                                                // for every row.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "5", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        for (int i = 1; i < dataseconds_fqydd_h.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydd_h.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "5", i.ToString()
                                                    , 0d, 0d, double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "武汉")
                                    {
                                        // sRet and sMsg are logged together after the call, and
                                        // neither is tested. A rejected upload is therefore
                                        // recorded only in the log text. The whole table goes in
                                        // one call, so there is no per-row numbering and no row is
                                        // skipped by this method.
                                        string sRet = "", sMsg = "";
                                        // Only the high-gas per-second table is streamed for this
                                        // region, and all at once rather than row by row. No try
                                        // surrounds it, so an exception falls to the catch after
                                        // this block and skips any remaining table handling.
                                        mainPanel.zkytWh.uploadSelfProcess_Fxy(dataseconds_fqydd_h, out sRet, out sMsg);
                                        ini.INIIO.saveLogInf("上传分析仪单点高气过程数据:result=" + sRet + "|msg=" + sMsg);
                                    }
                                }
                            }
                        }
                    }
                    catch { }

                    // Only a saved low-gas result advances the self-check date, and only when its
                    // ZJJG is "1" or the pass text. Zero and high results never move it. A return
                    // of 0 or less leaves sRet1 as the only diagnostic, and it is shown to the
                    // operator.
                    if (ndds > 0)
                    {
                        // The verdict here is read from smodel.ZJJG. The uploads below judge the
                        // same low check by fqy_ddlow_data.Bdjg, against the same two values. A
                        // passing zero or high result alone never reaches this update.
                        if (smodel.ZJJG == "1" || smodel.ZJJG == "合格")
                        {
                            // sRet1 starts empty and is passed by reference, so the message box
                            // below shows only what UpdateSelfCheckDate placed in it. The call
                            // receives station_id and line_id, the same pair the models were built
                            // with, and the kind "11" without a gas suffix.
                            string sRet1 = "";
                            // The check kind passed here is "11" with no gas suffix, and the end
                            // time comes from the low-gas model.
                            if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "11", smodel.CheckTimeEnd, ref sRet1) > 0)
                            {
                            }
                            else
                            {
                                // The box is modal, and all uploads come after this step, so no
                                // platform is contacted until the operator dismisses it. A failed
                                // date update does not stop the uploads, and it does not change
                                // Msg or the return value.
                                System.Windows.Forms.MessageBox.Show(sRet1);
                            }
                        }
                    }

                    // With the network flag off, control goes straight to the saved message, and
                    // nothing below contacts any platform. The per-second streaming earlier was
                    // skipped for the same reason, so a station working offline only gets the
                    // local saves and the date update.
                    if (mainPanel.isNetUsed)
                    {
                        // This try is separate from the per-second try, so an upload error here
                        // cannot undo the local saves. It shows one message box and skips the
                        // remaining platform calls.
                        try
                        {
                            // At most one NetMode branch runs, chosen by exact string comparison.
                            // A value that matches none of them uploads nothing and logs nothing.
                            // Both modes that streamed per-second rows above also have a branch
                            // here, so their results are sent after their rows.
                            if (mainPanel.NetMode == "中科宇图联网")
                            {
                                // Under this mode the region string chooses among four clients:
                                // zkytWh, zkytHh, zkytKm2022 and zkytQj2022. For this value each
                                // gas has its own try, so one failing upload does not stop the
                                // next. The two region values further down share a single try
                                // instead.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    if (fqy_ddlow_data != null)
                                    {
                                        try
                                        {
                                            // The log line is written before the call, so an
                                            // exception inside the call still leaves a record that
                                            // the low-gas upload was started. The following log
                                            // line then shows the exception message instead of a
                                            // result.
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气");
                                            string sRet = "", sMsg = "";
                                            // The codes here are "1" low, "0" zero and "4" high,
                                            // and each gas has its own try. No per-second table
                                            // goes with these calls; only the high table was sent,
                                            // at 385.
                                            mainPanel.zkytWh.uploadSelfCheck_FXY_high("1", fqy_ddlow_data, out sRet, out sMsg);
                                            // This line is written whenever the call returns
                                            // without throwing. sRet is logged but not tested, and
                                            // sMsg is dropped, so the word "success" in the log
                                            // only means the call did not throw.
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气异常:" + _exc.Message);
                                        }
                                    }
                                    if (fqy_ddzero_data != null)
                                    {
                                        try
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气");
                                            string sRet = "", sMsg = "";
                                            // The same upload method carries all three gases for
                                            // this region value; only the first argument, "0" here
                                            // for zero gas, tells them apart. No per-second table
                                            // is passed.
                                            mainPanel.zkytWh.uploadSelfCheck_FXY_high("0", fqy_ddzero_data, out sRet, out sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气异常:" + _exc.Message);
                                        }
                                    }
                                    if (fqy_ddhigh_data != null)
                                    {
                                        try
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气");
                                            string sRet = "", sMsg = "";
                                            // High gas is sent with code "4". Several other
                                            // branches also give the high result code "4": the
                                            // other three region values, the ahinterface branch
                                            // and the zy_web_control branch.
                                            mainPanel.zkytWh.uploadSelfCheck_FXY_high("4", fqy_ddhigh_data, out sRet, out sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气异常:" + _exc.Message);
                                        }
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    if (fqy_ddlow_data != null)
                                    {
                                        try
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气");
                                            string sRet = "", sMsg = "";
                                            // The codes here are "1" low, "5" zero and "4" high.
                                            // Each call passes the result together with its
                                            // per-second table, already reordered at 159, 236 or
                                            // 311.
                                            mainPanel.zkytHh.uploadSelfCheck_FXYDD("1", fqy_ddlow_data, dataseconds_fqydd_l, out sRet, out sMsg);
                                            // If a table's reorder threw earlier, the tables after
                                            // it were neither reordered nor stored. They are still
                                            // passed here as they stand, together with their
                                            // results, because this call tests nothing about the
                                            // table.
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点低气异常:" + _exc.Message);
                                        }
                                    }
                                    if (fqy_ddzero_data != null)
                                    {
                                        try
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气");
                                            string sRet = "", sMsg = "";
                                            // Zero gas is sent with code "5" for this region
                                            // value, while the region value above used "0" for the
                                            // same result. The codes are therefore tied to each
                                            // client and are not interchangeable between branches.
                                            mainPanel.zkytHh.uploadSelfCheck_FXYDD("5", fqy_ddzero_data, dataseconds_fqydd_z, out sRet, out sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点零气异常:" + _exc.Message);
                                        }
                                    }
                                    if (fqy_ddhigh_data != null)
                                    {
                                        try
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气");
                                            string sRet = "", sMsg = "";
                                            mainPanel.zkytHh.uploadSelfCheck_FXYDD("4", fqy_ddhigh_data, dataseconds_fqydd_h, out sRet, out sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气成功:result=" + sRet);
                                        }
                                        catch (Exception _exc)
                                        {
                                            ini.INIIO.saveLogInf("联网信息：上传废气仪单点高气异常:" + _exc.Message);
                                        }
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // One try covers zero, high and low. An exception in any of
                                    // them, for example double.Parse on an empty field, skips the
                                    // results after it. The send order is zero, then high (with
                                    // its response times), then low. Pef is passed twice in each
                                    // call, and the two 0d arguments are fixed zeros.
                                    try
                                    {
                                        // This single log line marks the start of all three gas
                                        // uploads. Per-gas result lines follow only for the gases
                                        // that completed, so the log shows how far the sequence
                                        // got before any exception.
                                        ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点校准");
                                        // sRet and sMsg are shared by every call in this block.
                                        // Each log line therefore shows the reply to the call just
                                        // before it, and sMsg is never logged at all.
                                        string sRet = "", sMsg = "";
                                        if (fqy_ddzero_data != null)
                                        {
                                            // The verdict goes out as "1" only when Bdjg is "1" or
                                            // the pass text; any other value, including null or an
                                            // empty string, becomes "0". The conversion-rate slot
                                            // takes the stored NOCR, or 0 when none was read, and
                                            // is the same for all three gases.
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ddjc(mainPanel.zkytwebinf.regcode, "5", "1", double.Parse(fqy_ddzero_data.Co2bz)
                                                 , double.Parse(fqy_ddzero_data.Co2clz)
                                                 , double.Parse(fqy_ddzero_data.Cobz)
                                                 , double.Parse(fqy_ddzero_data.Coclz)
                                                 , double.Parse(fqy_ddzero_data.Nobz)
                                                 , double.Parse(fqy_ddzero_data.Noclz)
                                                 , double.Parse(fqy_ddzero_data.Hcbz)
                                                 , double.Parse(fqy_ddzero_data.Hcclz)
                                                 , 0d
                                                 , 0d
                                                 , double.Parse(fqy_ddzero_data.Pef)
                                                 , double.Parse(fqy_ddzero_data.C3H8)
                                                 , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                                 , double.Parse(fqy_ddzero_data.Pef)
                                                 , fqy_ddzero_data.BqNo
                                                 , fqy_ddzero_data.Bdjg == "1" || fqy_ddzero_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddzero_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[零点]校准结果:result=" + sRet);
                                        }
                                        // High gas sends two records: its calibration result
                                        // through ddjc and its response times through ddfxyxyjc,
                                        // each followed by its own log line. A parse failure in
                                        // the first call skips the second call, and the low gas
                                        // after it.
                                        if (fqy_ddhigh_data != null)
                                        {
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ddjc(mainPanel.zkytwebinf.regcode, "4", "1", double.Parse(fqy_ddhigh_data.Co2bz)
                                               , double.Parse(fqy_ddhigh_data.Co2clz)
                                               , double.Parse(fqy_ddhigh_data.Cobz)
                                               , double.Parse(fqy_ddhigh_data.Coclz)
                                               , double.Parse(fqy_ddhigh_data.Nobz)
                                               , double.Parse(fqy_ddhigh_data.Noclz)
                                               , double.Parse(fqy_ddhigh_data.Hcbz)
                                               , double.Parse(fqy_ddhigh_data.Hcclz)
                                               , 0d
                                               , 0d
                                               , double.Parse(fqy_ddhigh_data.Pef)
                                               , double.Parse(fqy_ddhigh_data.C3H8)
                                               , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                               , double.Parse(fqy_ddhigh_data.Pef)
                                               , fqy_ddhigh_data.BqNo
                                               , fqy_ddhigh_data.Bdjg == "1" || fqy_ddhigh_data.Bdjg == "合格" ? "1" : "0",
                                               DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            // The response-time call reuses the high gas's verdict
                                            // and recorded times. The T90 and T10 values are
                                            // passed as they are held, with no double.Parse, so
                                            // only the date parsing in this call can throw.
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[高浓度]校准结果:result=" + sRet);
                                            //响应时间上传
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ddfxyxyjc(mainPanel.zkytwebinf.regcode, "4", "1", fqy_ddhigh_data.T90HC
                                                , fqy_ddhigh_data.T90CO
                                              , fqy_ddhigh_data.T90NO
                                              , fqy_ddhigh_data.T90O2
                                              , fqy_ddhigh_data.T90CO2
                                              , fqy_ddhigh_data.T10HC
                                              , fqy_ddhigh_data.T10CO
                                              , fqy_ddhigh_data.T10NO
                                              , fqy_ddhigh_data.T10O2
                                              , fqy_ddhigh_data.T10CO2, fqy_ddhigh_data.Bdjg == "1" || fqy_ddhigh_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪响应时间:result=" + sRet);
                                        }
                                        // Low gas is sent last. Any exception in the zero or high
                                        // uploads means it is never sent for this region value,
                                        // although the low result was saved locally and may have
                                        // advanced the self-check date.
                                        if (fqy_ddlow_data != null)
                                        {
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ddjc(mainPanel.zkytwebinf.regcode, "1", "1", double.Parse(fqy_ddlow_data.Co2bz)
                                           , double.Parse(fqy_ddlow_data.Co2clz)
                                           , double.Parse(fqy_ddlow_data.Cobz)
                                           , double.Parse(fqy_ddlow_data.Coclz)
                                           , double.Parse(fqy_ddlow_data.Nobz)
                                           , double.Parse(fqy_ddlow_data.Noclz)
                                           , double.Parse(fqy_ddlow_data.Hcbz)
                                           , double.Parse(fqy_ddlow_data.Hcclz)
                                           , 0d
                                           , 0d
                                           , double.Parse(fqy_ddlow_data.Pef)
                                           , double.Parse(fqy_ddlow_data.C3H8)
                                           , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                           , double.Parse(fqy_ddlow_data.Pef)
                                           , fqy_ddlow_data.BqNo
                                           , fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddlow_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[低浓度]校准结果:result=" + sRet);
                                        }
                                    }
                                    catch (Exception _exc)
                                    {
                                        ini.INIIO.saveLogInf("联网信息：上传废气仪单点检查出错:" + _exc.Message);
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // This region's ddjc takes the NO2 standard and measured
                                    // values as two extra arguments after NO, so its argument list
                                    // is not interchangeable with the other region's call at 513.
                                    // Otherwise it has the same single try, the same zero-high-low
                                    // order and the same fallback of 0 for the conversion rate.
                                    try
                                    {
                                        // This block has the same shape as the region value above.
                                        // One log line marks the start, sRet and sMsg are shared
                                        // by every call, and a throw in any gas skips all the
                                        // gases after it.
                                        ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点校准");
                                        string sRet = "", sMsg = "";
                                        // Zero gas is sent first, with code "5". Here the No2bz
                                        // and No2clz strings must also parse as double; the other
                                        // region's ddjc never reads them, so a result with empty
                                        // NO2 fields can upload there but not here.
                                        if (fqy_ddzero_data != null)
                                        {
                                            //零气
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ddjc(mainPanel.zkytwebinf.regcode, "5", "1", double.Parse(fqy_ddzero_data.Co2bz)
                                                 , double.Parse(fqy_ddzero_data.Co2clz)
                                                 , double.Parse(fqy_ddzero_data.Cobz)
                                                 , double.Parse(fqy_ddzero_data.Coclz)
                                                 , double.Parse(fqy_ddzero_data.Nobz)
                                                 , double.Parse(fqy_ddzero_data.Noclz)
                                                 , double.Parse(fqy_ddzero_data.No2bz)
                                                 , double.Parse(fqy_ddzero_data.No2clz)
                                                 , double.Parse(fqy_ddzero_data.Hcbz)
                                                 , double.Parse(fqy_ddzero_data.Hcclz)
                                                 , 0d
                                                 , 0d
                                                 , double.Parse(fqy_ddzero_data.Pef)
                                                 , double.Parse(fqy_ddzero_data.C3H8)
                                                 , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                                 , double.Parse(fqy_ddzero_data.Pef)
                                                 , fqy_ddzero_data.BqNo
                                                 , fqy_ddzero_data.Bdjg == "1" || fqy_ddzero_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddzero_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[零点]校准结果:result=" + sRet);
                                        }
                                        // High gas again sends both its result and its response
                                        // times. Only the result record carries the NO2 pair; the
                                        // response-time record passes T90 and T10 for HC, CO, NO,
                                        // O2 and CO2, with no NO2.
                                        if (fqy_ddhigh_data != null)
                                        {
                                            //高气
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ddjc(mainPanel.zkytwebinf.regcode, "4", "1", double.Parse(fqy_ddhigh_data.Co2bz)
                                               , double.Parse(fqy_ddhigh_data.Co2clz)
                                               , double.Parse(fqy_ddhigh_data.Cobz)
                                               , double.Parse(fqy_ddhigh_data.Coclz)
                                               , double.Parse(fqy_ddhigh_data.Nobz)
                                               , double.Parse(fqy_ddhigh_data.Noclz)
                                               , double.Parse(fqy_ddhigh_data.No2bz)
                                               , double.Parse(fqy_ddhigh_data.No2clz)
                                               , double.Parse(fqy_ddhigh_data.Hcbz)
                                               , double.Parse(fqy_ddhigh_data.Hcclz)
                                               , 0d
                                               , 0d
                                               , double.Parse(fqy_ddhigh_data.Pef)
                                               , double.Parse(fqy_ddhigh_data.C3H8)
                                               , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                               , double.Parse(fqy_ddhigh_data.Pef)
                                               , fqy_ddhigh_data.BqNo
                                               , fqy_ddhigh_data.Bdjg == "1" || fqy_ddhigh_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[高浓度]校准结果:result=" + sRet);
                                            //响应时间上传
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ddfxyxyjc(mainPanel.zkytwebinf.regcode, "4", "1", fqy_ddhigh_data.T90HC
                                                , fqy_ddhigh_data.T90CO
                                              , fqy_ddhigh_data.T90NO
                                              , fqy_ddhigh_data.T90O2
                                              , fqy_ddhigh_data.T90CO2
                                              , fqy_ddhigh_data.T10HC
                                              , fqy_ddhigh_data.T10CO
                                              , fqy_ddhigh_data.T10NO
                                              , fqy_ddhigh_data.T10O2
                                              , fqy_ddhigh_data.T10CO2, fqy_ddhigh_data.Bdjg == "1" || fqy_ddhigh_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪响应时间:result=" + sRet);
                                        }
                                        // Low gas is sent last, with code "1". An exception in
                                        // either earlier gas skips it, as in the other region
                                        // value.
                                        if (fqy_ddlow_data != null)
                                        {
                                            //低气
                                            mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ddjc(mainPanel.zkytwebinf.regcode, "1", "1", double.Parse(fqy_ddlow_data.Co2bz)
                                           , double.Parse(fqy_ddlow_data.Co2clz)
                                           , double.Parse(fqy_ddlow_data.Cobz)
                                           , double.Parse(fqy_ddlow_data.Coclz)
                                           , double.Parse(fqy_ddlow_data.Nobz)
                                           , double.Parse(fqy_ddlow_data.Noclz)
                                           , double.Parse(fqy_ddlow_data.No2bz)
                                           , double.Parse(fqy_ddlow_data.No2clz)
                                           , double.Parse(fqy_ddlow_data.Hcbz)
                                           , double.Parse(fqy_ddlow_data.Hcclz)
                                           , 0d
                                           , 0d
                                           , double.Parse(fqy_ddlow_data.Pef)
                                           , double.Parse(fqy_ddlow_data.C3H8)
                                           , zjNOxCrData == null ? 0 : zjNOxCrData.NOCR
                                           , double.Parse(fqy_ddlow_data.Pef)
                                           , fqy_ddlow_data.BqNo
                                           , fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格" ? "1" : "0", DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMdd"), DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqy_ddlow_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref sRet, ref sMsg);
                                            ini.INIIO.saveLogInf("联网信息：上传五气分析仪单点[低浓度]校准结果:result=" + sRet);
                                        }
                                    }
                                    catch (Exception _exc)
                                    {
                                        ini.INIIO.saveLogInf("联网信息：上传废气仪单点检查出错:" + _exc.Message);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "东软联网")
                            {
                                // outMsg and msgNumber are overwritten by each call in this branch
                                // and never read afterwards. None of these uploads writes a log
                                // line or checks its outcome, so results from this mode can be
                                // followed only on the receiving side.
                                String outMsg, msgNumber;
                                // V5.0 sends the low result twice: once as a low standard gas
                                // check and once as a single-point check with code "0". High uses
                                // "2" and zero "1". The conversion rate goes as a string, "0" when
                                // none was read.
                                if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                                {
                                    // Under V5.0 each gas has its own null test, so zero and high
                                    // are sent even without a low result. The other AREA values
                                    // below send nothing at all unless smodel exists.
                                    if (fqy_ddlow_data != null)
                                    {
                                        // The low result goes out twice, first as a low standard
                                        // gas check and then as a single-point check. Both calls
                                        // receive the low per-second table, in whatever column
                                        // order the reorder left it.
                                        mainPanel.neusoftv50.UploadLowStandardGasCheck(fqy_ddlow_data, dataseconds_fqydd_l, out outMsg, out msgNumber);
                                        mainPanel.neusoftv50.UploadFqyDdjc(fqy_ddlow_data, (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), "0", dataseconds_fqydd_l, out outMsg, out msgNumber);
                                    }
                                    if (fqy_ddhigh_data != null)
                                    {
                                        // The high result is sent with code "2" and its own
                                        // per-second table. The conversion rate is passed as
                                        // NOCR's default ToString text, for example "0.95", or "0"
                                        // when no stored rate was read.
                                        mainPanel.neusoftv50.UploadFqyDdjc(fqy_ddhigh_data, (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), "2", dataseconds_fqydd_h, out outMsg, out msgNumber);
                                    }
                                    if (fqy_ddzero_data != null)
                                    {
                                        mainPanel.neusoftv50.UploadFqyDdjc(fqy_ddzero_data, (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), "1", dataseconds_fqydd_z, out outMsg, out msgNumber);
                                    }
                                }
                                else
                                {
                                    // A non-null smodel implies fqy_ddlow_data was non-null when
                                    // the low result was saved. That is why the V4.0, regional and
                                    // default branches below read fqy_ddlow_data fields without
                                    // their own null test. Without low-gas data none of them
                                    // uploads anything, even if zero or high data exist.
                                    if (smodel != null)
                                    {
                                        // V4.0 packs the low result into one AnalyzerCalCheck
                                        // request. The high result contributes only its response
                                        // times, and the zero result is not sent.
                                        if (mainPanel.neusoftsocketinf.AREA == "V4.0")
                                        {
                                            NeusoftUtil.AnalyzerCalCheck ac = new NeusoftUtil.AnalyzerCalCheck();
                                            ac.StartTime = fqy_ddlow_data.Starttime;
                                            // Each standard value fills two fields, the ...Tag
                                            // field and its Check...Tag twin, so the request
                                            // carries the same standard twice. The measured values
                                            // fill the ...CheckResult fields.
                                            ac.HCTag = fqy_ddlow_data.Hcbz;
                                            ac.COTag = fqy_ddlow_data.Cobz;
                                            ac.CO2Tag = fqy_ddlow_data.Co2bz;
                                            ac.NOTag = fqy_ddlow_data.Nobz;
                                            ac.HCCheckResult = fqy_ddlow_data.Hcclz;
                                            ac.COCheckResult = fqy_ddlow_data.Coclz;
                                            ac.CO2CheckResult = fqy_ddlow_data.Co2clz;
                                            ac.NOCheckResult = fqy_ddlow_data.Noclz;
                                            ac.CheckHCTag = fqy_ddlow_data.Hcbz;
                                            ac.CheckCOTag = fqy_ddlow_data.Cobz;
                                            ac.CheckCO2Tag = fqy_ddlow_data.Co2bz;
                                            ac.CheckNOTag = fqy_ddlow_data.Nobz;

                                            // The T10 and T90 response times exist only on the
                                            // high result. Without one they are sent as "0.0", and
                                            // with one they are formatted to one decimal.
                                            if (fqy_ddhigh_data != null)
                                            {
                                                // ToString("0.0") rounds each response time to one
                                                // decimal: 12.34 becomes "12.3" and 8 becomes "8.0".
                                                // The same format is used for all ten values, so the
                                                // receiving side always gets one decimal place.
                                                ac.COT10 = fqy_ddhigh_data.T10CO.ToString("0.0");
                                                ac.HCT10 = fqy_ddhigh_data.T10HC.ToString("0.0");
                                                ac.CO2T10 = fqy_ddhigh_data.T10CO2.ToString("0.0");
                                                ac.NOT10 = fqy_ddhigh_data.T10NO.ToString("0.0");
                                                ac.O2T10 = fqy_ddhigh_data.T10O2.ToString("0.0");
                                                ac.COT90 = fqy_ddhigh_data.T90CO.ToString("0.0");
                                                ac.HCT90 = fqy_ddhigh_data.T90HC.ToString("0.0");
                                                ac.CO2T90 = fqy_ddhigh_data.T90CO2.ToString("0.0");
                                                ac.NOT90 = fqy_ddhigh_data.T90NO.ToString("0.0");
                                                ac.O2T90 = fqy_ddhigh_data.T90O2.ToString("0.0");
                                            }
                                            else
                                            {
                                                ac.COT10 = "0.0";
                                                ac.HCT10 = "0.0";
                                                ac.CO2T10 = "0.0";
                                                ac.NOT10 = "0.0";
                                                ac.O2T10 = "0.0";
                                                ac.COT90 = "0.0";
                                                ac.HCT90 = "0.0";
                                                ac.CO2T90 = "0.0";
                                                ac.NOT90 = "0.0";
                                                ac.O2T90 = "0.0";
                                            }
                                            // PEF and the verdict both come from the low result.
                                            // The verdict maps "1" or the pass text to "1" and
                                            // anything else to "0", so an empty Bdjg is reported
                                            // as a fail.
                                            ac.PEF = fqy_ddlow_data.Pef;
                                            ac.Result = fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格" ? "1" : "0";//检查和标定使用同一结果
                                            // The socket is initialised from the configured IP and
                                            // port right before each upload, so a changed address
                                            // takes effect here.
                                            mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                            mainPanel.neusoftsocket.UploadAnalyzerCalCheckRequest(ac, dataseconds_fqydd_l, out outMsg, out msgNumber);
                                        }
                                        else if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                                        {
                                            // This AREA value sends an AnalyzerTest built only
                                            // from the low result. The high result's response
                                            // times and the zero result are not sent, and the
                                            // process-table argument is null.
                                            NeusoftUtil.AnalyzerTest at = new NeusoftUtil.AnalyzerTest();
                                            // The analyser number comes from
                                            // mainPanel.equipmodel.FXYBH, not from fqy_id, which
                                            // the saves used. The two must describe the same
                                            // analyser for the records to line up.
                                            at.OutlookID = mainPanel.equipmodel.FXYBH;
                                            // The record type depends only on the low result's
                                            // Gdjz: "4" when it is "0", otherwise "1". O2 standard
                                            // and measured values are always sent as "0". The
                                            // reply values ack, er and dr are not read.
                                            at.Type = fqy_ddlow_data.Gdjz == "0" ? "4" : "1";
                                            // Only a start time is set on the request; no end time
                                            // is taken from the low result here.
                                            at.BeginTime = fqy_ddlow_data.Starttime;
                                            // The HC standard slot, STD_CH, takes the C3H8 value,
                                            // while MEA_HC takes the measured HC. The other
                                            // standard slots take the matching gas's standard
                                            // value.
                                            at.STD_CH = fqy_ddlow_data.C3H8;
                                            at.STD_CO = fqy_ddlow_data.Cobz;
                                            at.STD_CO2 = fqy_ddlow_data.Co2bz;
                                            at.STD_NO = fqy_ddlow_data.Nobz;
                                            at.STD_O2 = "0";
                                            at.MEA_HC = fqy_ddlow_data.Hcclz;
                                            at.MEA_CO = fqy_ddlow_data.Coclz;
                                            at.MEA_CO2 = fqy_ddlow_data.Co2clz;
                                            at.MEA_NO = fqy_ddlow_data.Noclz;
                                            at.MEA_O2 = "0";
                                            at.PEF = fqy_ddlow_data.Pef;
                                            at.Result = fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格" ? "1" : "0";
                                            String ack, er;
                                            DataTable dr = null;
                                            // ack, er and dr are declared only to satisfy the out
                                            // parameters. The process-table argument is passed as
                                            // null, so no per-second data goes with this request.
                                            mainPanel.sysocket.UploadAnalyzerTest(at, null, out ack, out er, out dr);
                                        }
                                        else
                                        {
                                            // The default AREA path builds the same request as
                                            // V4.0, from the same low-gas fields and with the same
                                            // fallback for response times. The only difference is
                                            // that each low-gas field is passed through ToString
                                            // first.
                                            NeusoftUtil.AnalyzerCalCheck ac = new NeusoftUtil.AnalyzerCalCheck();
                                            ac.StartTime = fqy_ddlow_data.Starttime;
                                            // ToString on a string returns the same text, so the
                                            // values match V4.0. A null field, however, throws
                                            // here and ends the whole upload block at its catch,
                                            // with a message box, whereas V4.0 would pass the null
                                            // on.
                                            ac.HCTag = fqy_ddlow_data.Hcbz.ToString();
                                            ac.COTag = fqy_ddlow_data.Cobz.ToString();
                                            ac.CO2Tag = fqy_ddlow_data.Co2bz.ToString();
                                            ac.NOTag = fqy_ddlow_data.Nobz.ToString();
                                            ac.HCCheckResult = fqy_ddlow_data.Hcclz.ToString();
                                            ac.COCheckResult = fqy_ddlow_data.Coclz.ToString();
                                            ac.CO2CheckResult = fqy_ddlow_data.Co2clz.ToString();
                                            ac.NOCheckResult = fqy_ddlow_data.Noclz.ToString();
                                            ac.CheckHCTag = fqy_ddlow_data.Hcbz.ToString();
                                            ac.CheckCOTag = fqy_ddlow_data.Cobz.ToString();
                                            ac.CheckCO2Tag = fqy_ddlow_data.Co2bz.ToString();
                                            ac.CheckNOTag = fqy_ddlow_data.Nobz.ToString();

                                            if (fqy_ddhigh_data != null)
                                            {
                                                ac.COT10 = fqy_ddhigh_data.T10CO.ToString("0.0");
                                                ac.HCT10 = fqy_ddhigh_data.T10HC.ToString("0.0");
                                                ac.CO2T10 = fqy_ddhigh_data.T10CO2.ToString("0.0");
                                                ac.NOT10 = fqy_ddhigh_data.T10NO.ToString("0.0");
                                                ac.O2T10 = fqy_ddhigh_data.T10O2.ToString("0.0");
                                                ac.COT90 = fqy_ddhigh_data.T90CO.ToString("0.0");
                                                ac.HCT90 = fqy_ddhigh_data.T90HC.ToString("0.0");
                                                ac.CO2T90 = fqy_ddhigh_data.T90CO2.ToString("0.0");
                                                ac.NOT90 = fqy_ddhigh_data.T90NO.ToString("0.0");
                                                ac.O2T90 = fqy_ddhigh_data.T90O2.ToString("0.0");
                                            }
                                            else
                                            {
                                                ac.COT10 = "0.0";
                                                ac.HCT10 = "0.0";
                                                ac.CO2T10 = "0.0";
                                                ac.NOT10 = "0.0";
                                                ac.O2T10 = "0.0";
                                                ac.COT90 = "0.0";
                                                ac.HCT90 = "0.0";
                                                ac.CO2T90 = "0.0";
                                                ac.NOT90 = "0.0";
                                                ac.O2T90 = "0.0";
                                            }
                                            ac.PEF = fqy_ddlow_data.Pef;
                                            ac.Result = fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格" ? "1" : "0";//检查和标定使用同一结果
                                            // As under V4.0, the socket is set up from the
                                            // configured IP and PORT immediately before the
                                            // request, and the low per-second table goes with it.
                                            mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                            mainPanel.neusoftsocket.UploadAnalyzerCalCheckRequest(ac, dataseconds_fqydd_l, out outMsg, out msgNumber);
                                        }
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "安徽联网")
                            {
                                // The ahinterface branch sends low, high, zero and then the
                                // conversion rate. Each item is guarded only by its own null test,
                                // and nothing wraps them in a try, so an exception goes to the
                                // upload catch and skips the items after it.
                                if (fqy_ddlow_data != null)
                                {
                                    // ErrorID and ErrorInf are declared per item. A failure log
                                    // therefore never shows values left over from another item's
                                    // call.
                                    int ErrorID = 0;
                                    String ErrorInf = "";
                                    // Each result is sent separately with its own code ("1" low,
                                    // "4" high, "5" zero), and the operator is resolved to a
                                    // platform id on every call. A failure is only logged with its
                                    // error id and text, and the next item is still sent.
                                    if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_DD(mainPanel.lineid, fqy_ddlow_data, "1", (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ErrorID, out ErrorInf))
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-low-检查信息]:失败" + "\r\n" + "错误代码：" + ErrorID + "\r\n" + "错误信息：" + ErrorInf);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-low-检查信息]:成功" + "\r\n");
                                    }
                                }
                                // High gas makes two calls, the result and then the response
                                // times, and both use ErrorID and ErrorInf. The second call
                                // overwrites whatever the first returned, so each log line shows
                                // the values from its own call.
                                if (fqy_ddhigh_data != null)
                                {

                                    int ErrorID = 0;
                                    String ErrorInf = "";
                                    if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_DD(mainPanel.lineid, fqy_ddhigh_data, "4", (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ErrorID, out ErrorInf))
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-high-检查信息]:失败" + "\r\n" + "错误代码：" + ErrorID + "\r\n" + "错误信息：" + ErrorInf);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-high检查信息]:成功" + "\r\n");
                                    }
                                    // Response times are a separate upload that uses the high
                                    // result, and it runs even if the high-gas result above was
                                    // rejected.
                                    if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_XYSJ(mainPanel.lineid, fqy_ddhigh_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ErrorID, out ErrorInf))
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-xysj-检查信息]:失败" + "\r\n" + "错误代码：" + ErrorID + "\r\n" + "错误信息：" + ErrorInf);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-xysj-检查信息]:成功" + "\r\n");
                                    }
                                }
                                // Zero gas is sent last of the single-point results, with code "5"
                                // and the same conversion-rate text as low and high.
                                if (fqy_ddzero_data != null)
                                {
                                    int ErrorID = 0;
                                    String ErrorInf = "";
                                    if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_DD(mainPanel.lineid, fqy_ddzero_data, "5", (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ErrorID, out ErrorInf))
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-zero-检查信息]:失败" + "\r\n" + "错误代码：" + ErrorID + "\r\n" + "错误信息：" + ErrorInf);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("[上传废气仪单点-zero-检查信息]:成功" + "\r\n");
                                    }
                                }
                                // The conversion-rate upload sends the in-memory
                                // fqy_conversionrate_data object, not the stored record read into
                                // zjNOxCrData. The two can differ when the stored lookup returned
                                // an older row.
                                if (fqy_conversionrate_data != null)
                                {
                                    int ErrorID = 0;
                                    String ErrorInf = "";
                                    // The conversion-rate result goes up a second time here, from
                                    // the already-saved object, independent of the upload attempt
                                    // at 67 to 120.
                                    if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_ZHLCS(mainPanel.lineid, fqy_conversionrate_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ErrorID, out ErrorInf))
                                    {
                                        ini.INIIO.saveLogInf("[上传NOX废气仪转换率检查信息]:失败" + "\r\n" + "错误代码：" + ErrorID + "\r\n" + "错误信息：" + ErrorInf);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("[上传NOX废气仪转换率检查信息]:成功" + "\r\n");
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "九江联网")
                            {
                                // This platform takes zero, low and high as one combined record,
                                // so nothing is sent unless all three exist. A partial set is
                                // skipped without a log entry.
                                if (fqy_ddlow_data != null && fqy_ddzero_data != null && fqy_ddhigh_data != null)
                                {
                                    // Any exception while building or sending this record is
                                    // caught here and shown in a modal message box. It never
                                    // reaches the outer upload catch, so the saved message is set
                                    // normally afterwards.
                                    try
                                    {
                                        // All 55 slots are filled below. They hold the date and
                                        // time window, then eleven values each for zero (3 to 13),
                                        // high (14 to 24) and low (25 to 35), six low-gas response
                                        // times, eight low-gas error values, two fixed zeros, PEF,
                                        // the overall verdict and the operator.
                                        String[] param = new String[55];
                                        param[0] = DateTime.Now.ToString("yyyy-MM-dd");
                                        // The reported window runs from the zero check's start to
                                        // the low check's end, so the order in which the checks
                                        // were run decides how long it is. The date in param[0] is
                                        // today, not the check date.
                                        param[1] = DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss");
                                        param[2] = DateTime.Parse(fqy_ddlow_data.Endtime).ToString("yyyy-MM-dd HH:mm:ss");

                                        // Each gas block starts with the C3H8 value in the first
                                        // standard slot. Then come the CO, CO2, NO and O2
                                        // standards, the HC, CO, CO2 and NO measurements, a
                                        // measured O2 slot and the gas's verdict.
                                        param[3] = fqy_ddzero_data.C3H8;
                                        param[4] = fqy_ddzero_data.Cobz;
                                        param[5] = fqy_ddzero_data.Co2bz;
                                        param[6] = fqy_ddzero_data.Nobz;
                                        param[7] = fqy_ddzero_data.O2bz;
                                        param[8] = fqy_ddzero_data.Hcclz;
                                        param[9] = fqy_ddzero_data.Coclz;
                                        param[10] = fqy_ddzero_data.Co2clz;
                                        param[11] = fqy_ddzero_data.Noclz;
                                        float f = 0;
                                        // A measured O2 that cannot be parsed is sent as "20.8"
                                        // rather than failing the upload. A parsed value is
                                        // rounded to two decimals, for example 20.847 becomes
                                        // "20.85".
                                        if (float.TryParse(fqy_ddzero_data.O2clz, out f)) param[12] = Math.Round(f, 2).ToString(); else param[12] = "20.8";
                                        param[13] = (fqy_ddzero_data.Bdjg == "合格" || fqy_ddzero_data.Bdjg == "1") ? "1" : "0";

                                        param[14] = fqy_ddhigh_data.C3H8;
                                        param[15] = fqy_ddhigh_data.Cobz;
                                        param[16] = fqy_ddhigh_data.Co2bz;
                                        param[17] = fqy_ddhigh_data.Nobz;
                                        param[18] = fqy_ddhigh_data.O2bz;
                                        param[19] = fqy_ddhigh_data.Hcclz;
                                        param[20] = fqy_ddhigh_data.Coclz;
                                        param[21] = fqy_ddhigh_data.Co2clz;
                                        param[22] = fqy_ddhigh_data.Noclz;
                                        // The high and low blocks send "0" in the slot where the
                                        // zero block sends its measured O2. Only the zero gas
                                        // reports an O2 reading in this record.
                                        param[23] = "0";
                                        param[24] = (fqy_ddhigh_data.Bdjg == "合格" || fqy_ddhigh_data.Bdjg == "1") ? "1" : "0";

                                        param[25] = fqy_ddlow_data.C3H8;
                                        param[26] = fqy_ddlow_data.Cobz;
                                        param[27] = fqy_ddlow_data.Co2bz;
                                        param[28] = fqy_ddlow_data.Nobz;
                                        param[29] = fqy_ddlow_data.O2bz;
                                        param[30] = fqy_ddlow_data.Hcclz;
                                        param[31] = fqy_ddlow_data.Coclz;
                                        param[32] = fqy_ddlow_data.Co2clz;
                                        param[33] = fqy_ddlow_data.Noclz;
                                        param[34] = "0";
                                        param[35] = (fqy_ddlow_data.Bdjg == "合格" || fqy_ddlow_data.Bdjg == "1") ? "1" : "0";

                                        // The response times in this record are read from the
                                        // low-gas result, while the other platforms take T90 and
                                        // T10 from the high-gas result.
                                        param[36] = fqy_ddlow_data.T90CO.ToString("0.0");
                                        // Response times are formatted to one decimal and sent as
                                        // T90 and T10 pairs for CO, then NO, then O2. HC and CO2
                                        // response times are not part of this record.
                                        param[37] = fqy_ddlow_data.T10CO.ToString("0.0");
                                        param[38] = fqy_ddlow_data.T90NO.ToString("0.0");
                                        param[39] = fqy_ddlow_data.T10NO.ToString("0.0");
                                        param[40] = fqy_ddlow_data.T90O2.ToString("0.0");
                                        param[41] = fqy_ddlow_data.T10O2.ToString("0.0");
                                        // Relative error in percent, rounded to two decimals:
                                        // (measured - standard) / standard * 100. For example, HC
                                        // measured 204 against a standard of 200 gives "2"; 196
                                        // gives "-2". A standard of 0 does not throw in float
                                        // arithmetic and gives an infinity or NaN, which is sent
                                        // as text. A non-numeric value throws and goes to the
                                        // message box at 969.
                                        param[42] = Math.Round((float.Parse(fqy_ddlow_data.Hcclz) - float.Parse(fqy_ddlow_data.Hcbz)) / float.Parse(fqy_ddlow_data.Hcbz) * 100, 2).ToString();
                                        // The absolute errors are passed as stored text, while the
                                        // relative errors beside them are recomputed here. For CO,
                                        // a measured 3.1 against a standard of 3.0 gives "3.33".
                                        param[43] = fqy_ddlow_data.Hcabswc;
                                        param[44] = Math.Round((float.Parse(fqy_ddlow_data.Coclz) - float.Parse(fqy_ddlow_data.Cobz)) / float.Parse(fqy_ddlow_data.Cobz) * 100, 2).ToString();
                                        param[45] = fqy_ddlow_data.Coabswc;
                                        param[46] = Math.Round((float.Parse(fqy_ddlow_data.Co2clz) - float.Parse(fqy_ddlow_data.Co2bz)) / float.Parse(fqy_ddlow_data.Co2bz) * 100, 2).ToString();
                                        param[47] = fqy_ddlow_data.Co2abswc;
                                        param[48] = Math.Round((float.Parse(fqy_ddlow_data.Noclz) - float.Parse(fqy_ddlow_data.Nobz)) / float.Parse(fqy_ddlow_data.Nobz) * 100, 2).ToString();
                                        param[49] = fqy_ddlow_data.Noabswc;
                                        // Slots 50 and 51 are fixed "0" values. PEF in slot 52
                                        // comes from the low result, so zero and high PEF values
                                        // are not sent.
                                        param[50] = "0";
                                        param[51] = "0";
                                        param[52] = fqy_ddlow_data.Pef;
                                        // The overall verdict is "1" only if the zero, high and
                                        // low verdicts at indexes 13, 24 and 35 are all "1".
                                        param[53] = (param[13] == "1" && param[24] == "1" && param[35] == "1") ? "1" : "0";
                                        param[54] = mainPanel.nowUser.userName;
                                        // The result object is built from the kind "FQYDD" and the
                                        // filled array. SelfCheckProjectStop then receives its
                                        // zjlx_code, zjjg and result_data members together with
                                        // the process data.
                                        JjSelfCheckResultData jjData = new JjSelfCheckResultData("FQYDD", param);
                                        JjSelfCheckProcessData jjdataProcess = new JjSelfCheckProcessData("FQYDD", null);
                                        // ret is filled by SelfCheckProjectStop and logged only on
                                        // failure. A success writes a fixed log line without it.
                                        String ret = "";
                                        // The station id and line id are joined with no separator
                                        // to form the line identifier. The process data object is
                                        // built with null, so only the result array carries
                                        // readings.
                                        if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjData.zjlx_code, jjData.zjjg, jjData.result_data, jjdataProcess.process_data, ref ret))
                                            INIIO.saveLogInf("九江联网自检：上传废气仪单点检查结果数据成功");
                                        else
                                            INIIO.saveLogInf("九江联网自检：上传废气仪单点检查结果数据失败，原因：" + "\r\n" + ret);
                                    }
                                    catch (Exception ex)
                                    {
                                        System.Windows.Forms.MessageBox.Show("九江联网发送废气仪单点检查结果出错：" + "\r\n" + ex.Message);
                                    }
                                }
                            }
                            else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                            {
                                // The xbsocket branch sends the single-point record only when low
                                // or high exists. Zero gas is never sent, and low and high share
                                // one record.
                                if (fqy_ddlow_data != null || fqy_ddhigh_data != null)
                                {
                                    try
                                    {
                                        String code = "", msg = "";
                                        XB_BD_PUBLIC_DATA XBfqyqxjc = new XB_BD_PUBLIC_DATA();
                                        // DevID and Items are fixed codes. The conversion-rate
                                        // record below uses the same DevID with Items "16".
                                        XBfqyqxjc.DevID = "03";
                                        XBfqyqxjc.Items = "06";
                                        // The reported window is the last ten minutes ending now,
                                        // not the recorded check times. Temperature, humidity and
                                        // pressure come from the environment data held on
                                        // mainPanel, not from the check.
                                        XBfqyqxjc.BeginTime = DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss");
                                        XBfqyqxjc.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        // Environment values are formatted to one decimal, so a
                                        // pre_wd of 23.44 becomes "23.4". They are read from
                                        // mainPanel.preEnvData at upload time, not at check time.
                                        XBfqyqxjc.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                        XBfqyqxjc.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                        XBfqyqxjc.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                        XBfqyqxjc.Operator = mainPanel.xbLoginUserName;
                                        // The cylinder number prefers the low result and falls
                                        // back to the high one. The null test before this block
                                        // guarantees that at least one of them exists, so the
                                        // fallback cannot read a null object.
                                        XBfqyqxjc.CylinderNumber = fqy_ddlow_data != null ? fqy_ddlow_data.BqNo : fqy_ddhigh_data.BqNo;
                                        // The arguments are positional. Low and high results go in
                                        // the eighth and ninth slots and the low per-second table
                                        // in the last slot. The conversion-rate call at 1021
                                        // instead puts its data in the tenth slot. Moving a value
                                        // shifts it into another check's slot.
                                        if (!mainPanel.xbsocket.Send_Daily_Check_Result(XBfqyqxjc, null, null, null, null, null, null, fqy_ddlow_data, fqy_ddhigh_data,
                                            null, null,
                                            null, null, null, null, null,
                                            null, null,
                                            null, null,
                                            null, null, null, null, null, null, null,
                                            dataseconds_fqydd_l, ref code, ref msg))
                                        {
                                            // Only a false return is logged, with code and msg; a
                                            // successful send writes no log line at all.
                                            ini.INIIO.saveLogInf("发送废气仪量程检查命令失败,code" + code + ",msg:" + msg);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪量程检查命令异常:" + ex.Message);
                                    }
                                }
                                // The conversion-rate record is sent whether or not the
                                // single-point record went out, in its own try, so a failure in
                                // one does not stop the other.
                                if (fqy_conversionrate_data != null)
                                {
                                    try
                                    {
                                        String code = "", msg = "";
                                        XB_BD_PUBLIC_DATA XBfqyqxjc = new XB_BD_PUBLIC_DATA();
                                        XBfqyqxjc.DevID = "03";
                                        XBfqyqxjc.Items = "16";
                                        // The start time is parsed from StartTime, so an
                                        // unparsable value throws and goes to the catch below. The
                                        // end time is the current time, not EndTime.
                                        XBfqyqxjc.BeginTime = DateTime.Parse(fqy_conversionrate_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                                        XBfqyqxjc.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        XBfqyqxjc.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                        XBfqyqxjc.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                        XBfqyqxjc.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                        XBfqyqxjc.Operator = mainPanel.xbLoginUserName;
                                        // The cylinder number for the conversion-rate upload comes
                                        // from NO2No, while the single-point upload uses the low
                                        // result's BqNo.
                                        XBfqyqxjc.CylinderNumber = fqy_conversionrate_data.NO2No;
                                        if (!mainPanel.xbsocket.Send_Daily_Check_Result(XBfqyqxjc, null, null, null, null, null, null, null, null, fqy_conversionrate_data,
                                            null,
                                            null, null, null, null, null,
                                            null, null,
                                            null, null,
                                            null, null, null, null, null, null, null,
                                            null, ref code, ref msg))
                                        {
                                            ini.INIIO.saveLogInf("发送废气分析仪转换率检查命令失败,code" + code + ",msg:" + msg);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ini.INIIO.saveLogInf("发送废气分析仪转换率检查命令异常:" + ex.Message);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "南华联网V301")
                            {
                                // The order matters. The line first goes to status 1 (per the
                                // message at 1391, this leaves the self-check state), then to
                                // status 4 (per the message at 1388, the calibration state).
                                // Results can only be sent after both. A call counts as successful
                                // only if it returns true and intret is 0. Any failure stops the
                                // sequence before results are sent and tells the operator to exit
                                // and retry.
                                Int32 intret = 1;
                                // intret starts at 1, and each status call must set it to 0 to
                                // count as successful. strerr is shared by all four status calls,
                                // the two going in and the two coming back.
                                String strerr = "";
                                if (mainPanel.nhinterface_new.UploadLineStatus(1, ref intret, ref strerr) && intret == 0)
                                {
                                    // Status 4 is sent only after status 1 succeeded. If either
                                    // step fails, no result table is filled or sent, and a message
                                    // box tells the operator what to do.
                                    if (mainPanel.nhinterface_new.UploadLineStatus(4, ref intret, ref strerr) && intret == 0)
                                    {
                                        // One table per gas, so a failure while filling one cannot
                                        // leave half-filled keys in another. Each table is filled
                                        // completely or set to null.
                                        Hashtable _states_zero = new Hashtable(), _states_low = new Hashtable(), _states_high = new Hashtable();
                                        #region 检查结果数据
                                        // Each of the three tables is filled inside its own try. A
                                        // null result or an unparsable number sets that table to
                                        // null, and the test before its send skips it. The other
                                        // two are still sent.
                                        try
                                        {
                                            // Judge receives Bdjg exactly as stored, without the
                                            // "1"/"0" mapping used by other platforms.
                                            _states_zero.Add("Judge", fqy_ddzero_data.Bdjg);
                                            // DemarcationTime is the current time, not the check's
                                            // recorded start or end, so it reflects when the
                                            // upload ran.
                                            _states_zero.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            _states_zero.Add("Operator", mainPanel.nowUser.userName);
                                            // The line number comes from
                                            // mainPanel.nhwebinf.lineid, and the equipment number
                                            // and model come from mainPanel.equipmodel, not from
                                            // the result objects.
                                            _states_zero.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                            _states_zero.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                            _states_zero.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                            _states_zero.Add("EquipmentName", "分析仪");
                                            // IsHighGas is 0 for the zero and low records and 1
                                            // only for the high record. The receiving side has no
                                            // other field here that tells low and zero apart
                                            // besides the skip flags.
                                            _states_zero.Add("IsHighGas", 0);
                                            _states_zero.Add("PEFMeasuredValue", fqy_ddzero_data.Pef);
                                            _states_zero.Add("C3H8StandardValue", fqy_ddzero_data.C3H8);

                                            // For zero gas every gas except O2 is marked as
                                            // skipped, with zero values and passing flags. O2 is
                                            // the only channel judged here.
                                            _states_zero.Add("SkipHCJudgement", 1);
                                            _states_zero.Add("HCMeasuredValue", 0);
                                            _states_zero.Add("HCStandardValue", 0);
                                            _states_zero.Add("HCAE", 0);
                                            _states_zero.Add("HCAELimit", 0);
                                            _states_zero.Add("HCAEPass", 1);
                                            _states_zero.Add("HCRE", 0);
                                            _states_zero.Add("HCRELimit", 0);
                                            _states_zero.Add("HCREPass", 1);
                                            _states_zero.Add("HCPass", 1);
                                            _states_zero.Add("HCT90", 0);
                                            _states_zero.Add("HCT10", 0);

                                            _states_zero.Add("SkipCOJudgement", 1);
                                            _states_zero.Add("COMeasuredValue", 0);
                                            _states_zero.Add("COStandardValue", 0);
                                            _states_zero.Add("COAE", 0);
                                            _states_zero.Add("COAELimit", 0);
                                            _states_zero.Add("COAEPass", 1);
                                            _states_zero.Add("CORE", 0);
                                            _states_zero.Add("CORELimit", 0);
                                            _states_zero.Add("COREPass", 1);
                                            _states_zero.Add("COPass", 1);
                                            _states_zero.Add("COT90", 0);
                                            _states_zero.Add("COT10", 0);

                                            _states_zero.Add("SkipCO2Judgement", 1);
                                            _states_zero.Add("CO2MeasuredValue", 0);
                                            _states_zero.Add("CO2StandardValue", 0);
                                            _states_zero.Add("CO2AE", 0);
                                            _states_zero.Add("CO2AELimit", 0);
                                            _states_zero.Add("CO2AEPass", 1);
                                            _states_zero.Add("CO2RE", 0);
                                            _states_zero.Add("CO2RELimit", 0);
                                            _states_zero.Add("CO2REPass", 1);
                                            _states_zero.Add("CO2Pass", 1);
                                            _states_zero.Add("CO2T90", 0);
                                            _states_zero.Add("CO2T10", 0);

                                            _states_zero.Add("SkipNOJudgement", 1);
                                            _states_zero.Add("NOMeasuredValue", 0);
                                            _states_zero.Add("NOStandardValue", 0);
                                            _states_zero.Add("NOAE", 0);
                                            _states_zero.Add("NOAELimit", 0);
                                            _states_zero.Add("NOAEPass", 1);
                                            _states_zero.Add("NORE", 0);
                                            _states_zero.Add("NORELimit", 0);
                                            _states_zero.Add("NOREPass", 1);
                                            _states_zero.Add("NOPass", 1);
                                            _states_zero.Add("NOT90", 0);
                                            _states_zero.Add("NOT10", 0);

                                            _states_zero.Add("SkipNO2Judgement", 1);
                                            _states_zero.Add("NO2MeasuredValue", 0);
                                            _states_zero.Add("NO2StandardValue", 0);
                                            _states_zero.Add("NO2AE", 0);
                                            _states_zero.Add("NO2AELimit", 0);
                                            _states_zero.Add("NO2AEPass", 1);
                                            _states_zero.Add("NO2RE", 0);
                                            _states_zero.Add("NO2RELimit", 0);
                                            _states_zero.Add("NO2REPass", 1);
                                            _states_zero.Add("NO2Pass", 1);
                                            _states_zero.Add("NO2T90", 0);
                                            _states_zero.Add("NO2T10", 0);

                                            // O2 is the only channel left unskipped for zero gas.
                                            // Its measured value, standard, errors and limits come
                                            // straight from the zero result as stored text.
                                            _states_zero.Add("SkipO2Judgement", 0);
                                            _states_zero.Add("O2MeasuredValue", fqy_ddzero_data.O2clz);
                                            _states_zero.Add("O2StandardValue", fqy_ddzero_data.O2bz);
                                            _states_zero.Add("O2AE", fqy_ddzero_data.O2abswc);
                                            _states_zero.Add("O2AELimit", fqy_ddzero_data.O2absxz);
                                            // A pass flag is 0 only when the error is strictly
                                            // greater than its limit, so an error equal to the
                                            // limit passes. For example, an abs error of 0.1 with
                                            // a limit of 0.1 gives 1, and 0.11 gives 0. Both
                                            // strings must parse as double, or the whole table is
                                            // dropped at the catch.
                                            _states_zero.Add("O2AEPass", double.Parse(fqy_ddzero_data.O2abswc) > double.Parse(fqy_ddzero_data.O2absxz) ? 0 : 1);
                                            _states_zero.Add("O2RE", fqy_ddzero_data.O2pc);
                                            _states_zero.Add("O2RELimit", fqy_ddzero_data.O2relxz);
                                            _states_zero.Add("O2REPass", double.Parse(fqy_ddzero_data.O2pc) > double.Parse(fqy_ddzero_data.O2relxz) ? 0 : 1);
                                            // O2Pass is copied from O2pd rather than derived from
                                            // the two pass flags computed just above. The three
                                            // flags can therefore come from different sources.
                                            _states_zero.Add("O2Pass", fqy_ddzero_data.O2pd);
                                            // T90O2 and T10O2 are formatted to one decimal,
                                            // whereas the skipped channels send the integer 0 for
                                            // their response times.
                                            _states_zero.Add("O2T90", fqy_ddzero_data.T90O2.ToString("0.0"));
                                            _states_zero.Add("O2T10", fqy_ddzero_data.T10O2.ToString("0.0"));
                                        }
                                        catch { _states_zero = null; }
                                        try
                                        {
                                            _states_low.Add("Judge", fqy_ddlow_data.Bdjg);
                                            _states_low.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            _states_low.Add("Operator", mainPanel.nowUser.userName);
                                            _states_low.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                            _states_low.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                            _states_low.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                            _states_low.Add("EquipmentName", "分析仪");
                                            _states_low.Add("IsHighGas", 0);
                                            _states_low.Add("PEFMeasuredValue", fqy_ddlow_data.Pef);
                                            _states_low.Add("C3H8StandardValue", fqy_ddlow_data.C3H8);
                                            // For low gas, HC, CO, CO2 and NO are all judged,
                                            // using values from the low result.
                                            _states_low.Add("SkipHCJudgement", 0);
                                            _states_low.Add("HCMeasuredValue", fqy_ddlow_data.Hcclz);
                                            _states_low.Add("HCStandardValue", fqy_ddlow_data.Hcbz);
                                            _states_low.Add("HCAE", fqy_ddlow_data.Hcabswc);
                                            _states_low.Add("HCAELimit", fqy_ddlow_data.Hcabsxz);
                                            // Each AE and RE pass flag parses two strings. A
                                            // single empty error or limit field drops the whole
                                            // low record, not just that flag.
                                            _states_low.Add("HCAEPass", double.Parse(fqy_ddlow_data.Hcabswc) > double.Parse(fqy_ddlow_data.Hcabsxz) ? 0 : 1);
                                            _states_low.Add("HCRE", fqy_ddlow_data.Hcpc);
                                            _states_low.Add("HCRELimit", fqy_ddlow_data.Hcrelxz);
                                            _states_low.Add("HCREPass", double.Parse(fqy_ddlow_data.Hcpc) > double.Parse(fqy_ddlow_data.Hcrelxz) ? 0 : 1);
                                            // HCPass comes from the stored Hcpd field, not from
                                            // the two flags just computed. The same holds for
                                            // COPass, CO2Pass and NOPass.
                                            _states_low.Add("HCPass", fqy_ddlow_data.Hcpd);
                                            _states_low.Add("HCT90", fqy_ddlow_data.T90HC.ToString("0.0"));
                                            _states_low.Add("HCT10", fqy_ddlow_data.T10HC.ToString("0.0"));
                                            _states_low.Add("SkipCOJudgement", 0);
                                            _states_low.Add("COMeasuredValue", fqy_ddlow_data.Coclz);
                                            _states_low.Add("COStandardValue", fqy_ddlow_data.Cobz);
                                            _states_low.Add("COAE", fqy_ddlow_data.Coabswc);
                                            _states_low.Add("COAELimit", fqy_ddlow_data.Coabsxz);
                                            _states_low.Add("COAEPass", double.Parse(fqy_ddlow_data.Coabswc) > double.Parse(fqy_ddlow_data.Coabsxz) ? 0 : 1);
                                            _states_low.Add("CORE", fqy_ddlow_data.Copc);
                                            _states_low.Add("CORELimit", fqy_ddlow_data.Corelxz);
                                            _states_low.Add("COREPass", double.Parse(fqy_ddlow_data.Copc) > double.Parse(fqy_ddlow_data.Corelxz) ? 0 : 1);
                                            _states_low.Add("COPass", fqy_ddlow_data.Copd);
                                            _states_low.Add("COT90", fqy_ddlow_data.T90CO.ToString("0.0"));
                                            _states_low.Add("COT10", fqy_ddlow_data.T10CO.ToString("0.0"));
                                            _states_low.Add("SkipCO2Judgement", 0);
                                            _states_low.Add("CO2MeasuredValue", fqy_ddlow_data.Co2clz);
                                            _states_low.Add("CO2StandardValue", fqy_ddlow_data.Co2bz);
                                            _states_low.Add("CO2AE", fqy_ddlow_data.Co2abswc);
                                            _states_low.Add("CO2AELimit", fqy_ddlow_data.Co2absxz);
                                            _states_low.Add("CO2AEPass", double.Parse(fqy_ddlow_data.Co2abswc) > double.Parse(fqy_ddlow_data.Co2absxz) ? 0 : 1);
                                            _states_low.Add("CO2RE", fqy_ddlow_data.Co2pc);
                                            _states_low.Add("CO2RELimit", fqy_ddlow_data.Co2relxz);
                                            _states_low.Add("CO2REPass", double.Parse(fqy_ddlow_data.Co2pc) > double.Parse(fqy_ddlow_data.Co2relxz) ? 0 : 1);
                                            _states_low.Add("CO2Pass", fqy_ddlow_data.Co2pd);
                                            _states_low.Add("CO2T90", fqy_ddlow_data.T90CO2.ToString("0.0"));
                                            _states_low.Add("CO2T10", fqy_ddlow_data.T10CO2.ToString("0.0"));

                                            _states_low.Add("SkipNOJudgement", 0);
                                            _states_low.Add("NOMeasuredValue", fqy_ddlow_data.Noclz);
                                            _states_low.Add("NOStandardValue", fqy_ddlow_data.Nobz);
                                            _states_low.Add("NOAE", fqy_ddlow_data.Noabswc);
                                            _states_low.Add("NOAELimit", fqy_ddlow_data.Noabsxz);
                                            _states_low.Add("NOAEPass", double.Parse(fqy_ddlow_data.Noabswc) > double.Parse(fqy_ddlow_data.Noabsxz) ? 0 : 1);
                                            _states_low.Add("NORE", fqy_ddlow_data.Nopc);
                                            _states_low.Add("NORELimit", fqy_ddlow_data.Norelxz);
                                            _states_low.Add("NOREPass", double.Parse(fqy_ddlow_data.Nopc) > double.Parse(fqy_ddlow_data.Norelxz) ? 0 : 1);
                                            _states_low.Add("NOPass", fqy_ddlow_data.Nopd);
                                            _states_low.Add("NOT90", fqy_ddlow_data.T90NO.ToString("0.0"));
                                            _states_low.Add("NOT10", fqy_ddlow_data.T10NO.ToString("0.0"));
                                            // When LX is "0" the NO2 channel is sent as skipped,
                                            // with zero values and passing flags. Any other LX
                                            // sends the measured NO2 figures, and then the NO2
                                            // error and limit strings must parse as double.
                                            if (fqy_ddlow_data.LX == "0")
                                            {
                                                _states_low.Add("SkipNO2Judgement", 1);
                                                _states_low.Add("NO2MeasuredValue", 0);
                                                _states_low.Add("NO2StandardValue", 0);
                                                _states_low.Add("NO2AE", 0);
                                                _states_low.Add("NO2AELimit", 0);
                                                _states_low.Add("NO2AEPass", 1);
                                                _states_low.Add("NO2RE", 0);
                                                _states_low.Add("NO2RELimit", 0);
                                                _states_low.Add("NO2REPass", 1);
                                                _states_low.Add("NO2Pass", 1);
                                                _states_low.Add("NO2T90", 0);
                                                _states_low.Add("NO2T10", 0);
                                            }
                                            else
                                            {
                                                _states_low.Add("SkipNO2Judgement", 0);
                                                _states_low.Add("NO2MeasuredValue", fqy_ddlow_data.No2clz);
                                                _states_low.Add("NO2StandardValue", fqy_ddlow_data.No2bz);
                                                _states_low.Add("NO2AE", fqy_ddlow_data.No2abswc);
                                                _states_low.Add("NO2AELimit", fqy_ddlow_data.No2absxz);
                                                _states_low.Add("NO2AEPass", double.Parse(fqy_ddlow_data.No2abswc) > double.Parse(fqy_ddlow_data.No2absxz) ? 0 : 1);
                                                _states_low.Add("NO2RE", fqy_ddlow_data.No2pc);
                                                _states_low.Add("NO2RELimit", fqy_ddlow_data.No2relxz);
                                                _states_low.Add("NO2REPass", double.Parse(fqy_ddlow_data.No2pc) > double.Parse(fqy_ddlow_data.No2relxz) ? 0 : 1);
                                                _states_low.Add("NO2Pass", fqy_ddlow_data.No2pd);
                                                _states_low.Add("NO2T90", fqy_ddlow_data.T90NO2.ToString("0.0"));
                                                _states_low.Add("NO2T10", fqy_ddlow_data.T10NO2);
                                            }

                                            // For low and high gas O2 is always marked as skipped,
                                            // whatever O2 values were measured.
                                            _states_low.Add("SkipO2Judgement", 1);
                                            _states_low.Add("O2MeasuredValue", 0);
                                            _states_low.Add("O2StandardValue", 0);
                                            _states_low.Add("O2AE", 0);
                                            _states_low.Add("O2AELimit", 0);
                                            _states_low.Add("O2AEPass", 0);
                                            _states_low.Add("O2RE", 0);
                                            _states_low.Add("O2RELimit", 0);
                                            _states_low.Add("O2REPass", 1);
                                            _states_low.Add("O2Pass", 1);
                                            _states_low.Add("O2T90", 0);
                                            _states_low.Add("O2T10", 0);
                                        }
                                        catch { _states_low = null; }
                                        try
                                        {
                                            // The high record has the same layout as the low one,
                                            // with IsHighGas set to 1 and every value taken from
                                            // the high result.
                                            _states_high.Add("Judge", fqy_ddhigh_data.Bdjg);
                                            _states_high.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            _states_high.Add("Operator", mainPanel.nowUser.userName);
                                            _states_high.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                            _states_high.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                            _states_high.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                            _states_high.Add("EquipmentName", "分析仪");
                                            _states_high.Add("IsHighGas", 1);
                                            _states_high.Add("PEFMeasuredValue", fqy_ddhigh_data.Pef);
                                            _states_high.Add("C3H8StandardValue", fqy_ddhigh_data.C3H8);
                                            _states_high.Add("SkipHCJudgement", 0);
                                            _states_high.Add("HCMeasuredValue", fqy_ddhigh_data.Hcclz);
                                            _states_high.Add("HCStandardValue", fqy_ddhigh_data.Hcbz);
                                            _states_high.Add("HCAE", fqy_ddhigh_data.Hcabswc);
                                            _states_high.Add("HCAELimit", fqy_ddhigh_data.Hcabsxz);
                                            _states_high.Add("HCAEPass", double.Parse(fqy_ddhigh_data.Hcabswc) > double.Parse(fqy_ddhigh_data.Hcabsxz) ? 0 : 1);
                                            _states_high.Add("HCRE", fqy_ddhigh_data.Hcpc);
                                            _states_high.Add("HCRELimit", fqy_ddhigh_data.Hcrelxz);
                                            _states_high.Add("HCREPass", double.Parse(fqy_ddhigh_data.Hcpc) > double.Parse(fqy_ddhigh_data.Hcrelxz) ? 0 : 1);
                                            _states_high.Add("HCPass", fqy_ddhigh_data.Hcpd);
                                            _states_high.Add("HCT90", fqy_ddhigh_data.T90HC.ToString("0.0"));
                                            _states_high.Add("HCT10", fqy_ddhigh_data.T10HC.ToString("0.0"));
                                            _states_high.Add("SkipCOJudgement", 0);
                                            _states_high.Add("COMeasuredValue", fqy_ddhigh_data.Coclz);
                                            _states_high.Add("COStandardValue", fqy_ddhigh_data.Cobz);
                                            _states_high.Add("COAE", fqy_ddhigh_data.Coabswc);
                                            _states_high.Add("COAELimit", fqy_ddhigh_data.Coabsxz);
                                            _states_high.Add("COAEPass", double.Parse(fqy_ddhigh_data.Coabswc) > double.Parse(fqy_ddhigh_data.Coabsxz) ? 0 : 1);
                                            _states_high.Add("CORE", fqy_ddhigh_data.Copc);
                                            _states_high.Add("CORELimit", fqy_ddhigh_data.Corelxz);
                                            _states_high.Add("COREPass", double.Parse(fqy_ddhigh_data.Copc) > double.Parse(fqy_ddhigh_data.Corelxz) ? 0 : 1);
                                            _states_high.Add("COPass", fqy_ddhigh_data.Copd);
                                            _states_high.Add("COT90", fqy_ddhigh_data.T90CO.ToString("0.0"));
                                            _states_high.Add("COT10", fqy_ddhigh_data.T10CO.ToString("0.0"));
                                            _states_high.Add("SkipCO2Judgement", 0);
                                            _states_high.Add("CO2MeasuredValue", fqy_ddhigh_data.Co2clz);
                                            _states_high.Add("CO2StandardValue", fqy_ddhigh_data.Co2bz);
                                            _states_high.Add("CO2AE", fqy_ddhigh_data.Co2abswc);
                                            _states_high.Add("CO2AELimit", fqy_ddhigh_data.Co2absxz);
                                            _states_high.Add("CO2AEPass", double.Parse(fqy_ddhigh_data.Co2abswc) > double.Parse(fqy_ddhigh_data.Co2absxz) ? 0 : 1);
                                            _states_high.Add("CO2RE", fqy_ddhigh_data.Co2pc);
                                            _states_high.Add("CO2RELimit", fqy_ddhigh_data.Co2relxz);
                                            _states_high.Add("CO2REPass", double.Parse(fqy_ddhigh_data.Co2pc) > double.Parse(fqy_ddhigh_data.Co2relxz) ? 0 : 1);
                                            _states_high.Add("CO2Pass", fqy_ddhigh_data.Co2pd);
                                            _states_high.Add("CO2T90", fqy_ddhigh_data.T90CO2.ToString("0.0"));
                                            _states_high.Add("CO2T10", fqy_ddhigh_data.T10CO2.ToString("0.0"));
                                            _states_high.Add("SkipNOJudgement", 0);
                                            _states_high.Add("NOMeasuredValue", fqy_ddhigh_data.Noclz);
                                            _states_high.Add("NOStandardValue", fqy_ddhigh_data.Nobz);
                                            _states_high.Add("NOAE", fqy_ddhigh_data.Noabswc);
                                            _states_high.Add("NOAELimit", fqy_ddhigh_data.Noabsxz);
                                            _states_high.Add("NOAEPass", double.Parse(fqy_ddhigh_data.Noabswc) > double.Parse(fqy_ddhigh_data.Noabsxz) ? 0 : 1);
                                            _states_high.Add("NORE", fqy_ddhigh_data.Nopc);
                                            _states_high.Add("NORELimit", fqy_ddhigh_data.Norelxz);
                                            _states_high.Add("NOREPass", double.Parse(fqy_ddhigh_data.Nopc) > double.Parse(fqy_ddhigh_data.Norelxz) ? 0 : 1);
                                            _states_high.Add("NOPass", fqy_ddhigh_data.Nopd);
                                            _states_high.Add("NOT90", fqy_ddhigh_data.T90NO.ToString("0.0"));
                                            _states_high.Add("NOT10", fqy_ddhigh_data.T10NO.ToString("0.0"));
                                            // The NO2 choice for high gas depends on the high
                                            // result's own LX, not on the low result's LX, so the
                                            // two records can differ in whether NO2 is judged.
                                            if (fqy_ddhigh_data.LX == "0")
                                            {
                                                _states_high.Add("SkipNO2Judgement", 1);
                                                _states_high.Add("NO2MeasuredValue", 0);
                                                _states_high.Add("NO2StandardValue", 0);
                                                _states_high.Add("NO2AE", 0);
                                                _states_high.Add("NO2AELimit", 0);
                                                _states_high.Add("NO2AEPass", 1);
                                                _states_high.Add("NO2RE", 0);
                                                _states_high.Add("NO2RELimit", 0);
                                                _states_high.Add("NO2REPass", 1);
                                                _states_high.Add("NO2Pass", 1);
                                                _states_high.Add("NO2T90", 0);
                                                _states_high.Add("NO2T10", 0);
                                            }
                                            else
                                            {
                                                _states_high.Add("SkipNO2Judgement", 0);
                                                _states_high.Add("NO2MeasuredValue", fqy_ddhigh_data.No2clz);
                                                _states_high.Add("NO2StandardValue", fqy_ddhigh_data.No2bz);
                                                _states_high.Add("NO2AE", fqy_ddhigh_data.No2abswc);
                                                _states_high.Add("NO2AELimit", fqy_ddhigh_data.No2absxz);
                                                _states_high.Add("NO2AEPass", double.Parse(fqy_ddhigh_data.No2abswc) > double.Parse(fqy_ddhigh_data.No2absxz) ? 0 : 1);
                                                _states_high.Add("NO2RE", fqy_ddhigh_data.No2pc);
                                                _states_high.Add("NO2RELimit", fqy_ddhigh_data.No2relxz);
                                                _states_high.Add("NO2REPass", double.Parse(fqy_ddhigh_data.No2pc) > double.Parse(fqy_ddhigh_data.No2relxz) ? 0 : 1);
                                                _states_high.Add("NO2Pass", fqy_ddhigh_data.No2pd);
                                                _states_high.Add("NO2T90", fqy_ddhigh_data.T90NO2.ToString("0.0"));
                                                _states_high.Add("NO2T10", fqy_ddhigh_data.T10NO2.ToString("0.0"));
                                            }

                                            _states_high.Add("SkipO2Judgement", 1);
                                            _states_high.Add("O2MeasuredValue", 0);
                                            _states_high.Add("O2StandardValue", 0);
                                            _states_high.Add("O2AE", 0);
                                            _states_high.Add("O2AELimit", 0);
                                            _states_high.Add("O2AEPass", 0);
                                            _states_high.Add("O2RE", 0);
                                            _states_high.Add("O2RELimit", 0);
                                            _states_high.Add("O2REPass", 1);
                                            _states_high.Add("O2Pass", 1);
                                            _states_high.Add("O2T90", 0);
                                            _states_high.Add("O2T10", 0);
                                        }
                                        catch { _states_high = null; }
                                        // _ret and _err are shared by the three sends and not
                                        // reset between them.
                                        int _ret = 1;
                                        string _err = "";
                                        // The zero record is sent first, then low, then high. Each
                                        // goes only if its table survived filling.
                                        if (_states_zero != null)
                                        {
                                            // The call counts as failed if it returns false or
                                            // leaves _ret at 1. _ret starts at 1 and is shared by
                                            // all three sends, so each send depends on the
                                            // interface to set it. Failures are only logged, and
                                            // the line status restore below runs either way.
                                            if (!mainPanel.nhinterface_new.SendDermacateResult(8, _states_zero, ref _ret, ref _err)//校准的上传接口
                                                 || _ret == 1)
                                            {
                                                ini.INIIO.saveLogInf("南华联网New分析仪单点检查(零气)上传失败：Back_Code:" + intret.ToString() + "|ErrorInf:" + _err);
                                            }
                                        }
                                        if (_states_low != null)
                                        {
                                            if (!mainPanel.nhinterface_new.SendDermacateResult(8, _states_low, ref _ret, ref _err)//校准的上传接口
                                                 || _ret == 1)
                                            {
                                                ini.INIIO.saveLogInf("南华联网New分析仪单点检查(低气)上传失败：Back_Code:" + intret.ToString() + "|ErrorInf:" + _err);
                                            }
                                        }
                                        if (_states_high != null)
                                        {
                                            if (!mainPanel.nhinterface_new.SendDermacateResult(8, _states_high, ref _ret, ref _err)//校准的上传接口
                                                 || _ret == 1)
                                            {
                                                ini.INIIO.saveLogInf("南华联网New分析仪单点检查(高气)上传失败：Back_Code:" + intret.ToString() + "|ErrorInf:" + _err);
                                            }
                                        }
                                        #endregion
                                        // After sending, the line goes back through status 1 and
                                        // then 3. Per the messages at 1381 and 1384, these restore
                                        // the idle and then the self-check state. If either step
                                        // fails, the line may be left in calibration state, which
                                        // is why the operator is told to leave the self-check
                                        // screen before running other checks.
                                        if (mainPanel.nhinterface_new.UploadLineStatus(1, ref intret, ref strerr) && intret == 0)
                                        {
                                            // Status 3 is sent only after the second status 1
                                            // succeeded. A failure at either step shows a message
                                            // box but does not stop the method, which goes on to
                                            // set the saved message.
                                            if (!mainPanel.nhinterface_new.UploadLineStatus(3, ref intret, ref strerr) || intret != 0)
                                                System.Windows.Forms.MessageBox.Show("检测线标定状态发送分析仪单点检查数据完成后、恢复检测线自检状态失败" + "\r\n" + "若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                        }
                                        else
                                            System.Windows.Forms.MessageBox.Show("检测线标定状态发送分析仪单点检查数据完成后、恢复检测线空闲状态失败" + "\r\n" + "若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                    }
                                    else
                                        System.Windows.Forms.MessageBox.Show("进入检测线标定状态失败，无法发送分析仪单点检查数据，请退出自检界面后重试！");
                                }
                                else
                                    System.Windows.Forms.MessageBox.Show("发送分析仪单点检查前退出自检状态失败，请退出自检界面后重试！");
                            }
                            else if (mainPanel.NetMode == "星盾联网")
                            {
                                // This branch uploads through the same hninterface client that
                                // streamed the per-second rows earlier. Each gas gets its own
                                // Hashtable, so keys never repeat within one call.
                                Hashtable _states_zero = new Hashtable(), _states_low = new Hashtable(), _states_high = new Hashtable();
                                // msg is shared by all three uploads and logged only after a false
                                // return.
                                String msg = "";
                                #region 检查结果数据
                                // Each gas is built and sent in its own try, so a bad zero record
                                // does not stop low or high. The type names FQYDD_LQ, FQYDD_DBQ
                                // and FQYDD_GBQ select the record kind on the platform.
                                if (fqy_ddzero_data != null)
                                {
                                    try
                                    {
                                        // Station and line ids come from mainPanel.hnhywebinf, as
                                        // in the per-second rows, and jcrq is today's date.
                                        _states_zero.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                        _states_zero.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                        _states_zero.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                        // Only the start time is sent; the record has no end-time
                                        // key.
                                        _states_zero.Add("jckssj", DateTime.Parse(fqy_ddzero_data.Starttime).ToString("yyyyMMddHHmmss"));
                                        // Standard values go under the plain gas keys and measured
                                        // values under the ...jcjg keys, followed by PEF and the
                                        // verdict.
                                        _states_zero.Add("c3h8", fqy_ddzero_data.C3H8);
                                        _states_zero.Add("co", fqy_ddzero_data.Cobz);
                                        _states_zero.Add("co2", fqy_ddzero_data.Co2bz);
                                        _states_zero.Add("no", fqy_ddzero_data.Nobz);
                                        _states_zero.Add("no2", fqy_ddzero_data.No2bz);
                                        _states_zero.Add("o2", fqy_ddzero_data.O2bz);
                                        _states_zero.Add("hcjcjg", fqy_ddzero_data.Hcclz);
                                        _states_zero.Add("cojcjg", fqy_ddzero_data.Coclz);
                                        _states_zero.Add("co2jcjg", fqy_ddzero_data.Co2clz);
                                        _states_zero.Add("nojcjg", fqy_ddzero_data.Noclz);
                                        _states_zero.Add("no2jcjg", fqy_ddzero_data.No2clz);
                                        _states_zero.Add("o2jcjg", fqy_ddzero_data.O2clz);
                                        _states_zero.Add("pef", fqy_ddzero_data.Pef);
                                        // jcjg is "1" for the pass text or "1", and "0" for
                                        // anything else, including an empty Bdjg.
                                        _states_zero.Add("jcjg", (fqy_ddzero_data.Bdjg == "合格" || fqy_ddzero_data.Bdjg == "1") ? "1" : "0");
                                        _states_zero.Add("jcry", mainPanel.nowUser.userName);
                                        // The upload type here is "FQYDD_LQ", while the rows used
                                        // "ZJ_PROCESS_DATA". Unlike the row stream, a false return
                                        // is logged here with msg.
                                        if (!mainPanel.hninterface.UploadZjBdLogs20200516(_states_zero, "FQYDD_LQ", ref msg))
                                            INIIO.saveLogInf("衡阳联网发送废气仪单点零气失败：" + msg);
                                    }
                                    catch (Exception ex)
                                    {
                                        INIIO.saveLogInf("衡阳联网发送废气仪单点零气出错：" + ex.Message);
                                    }
                                }
                                if (fqy_ddlow_data != null)
                                {
                                    try
                                    {
                                        // The low record uses the same keys as the zero record,
                                        // filled from fqy_ddlow_data, and is sent as "FQYDD_DBQ".
                                        _states_low.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                        _states_low.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                        _states_low.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                        _states_low.Add("jckssj", DateTime.Parse(fqy_ddlow_data.Starttime).ToString("yyyyMMddHHmmss"));
                                        _states_low.Add("c3h8", fqy_ddlow_data.C3H8);
                                        _states_low.Add("co", fqy_ddlow_data.Cobz);
                                        _states_low.Add("co2", fqy_ddlow_data.Co2bz);
                                        _states_low.Add("no", fqy_ddlow_data.Nobz);
                                        _states_low.Add("no2", fqy_ddlow_data.No2bz);
                                        _states_low.Add("o2", fqy_ddlow_data.O2bz);
                                        _states_low.Add("hcjcjg", fqy_ddlow_data.Hcclz);
                                        _states_low.Add("cojcjg", fqy_ddlow_data.Coclz);
                                        _states_low.Add("co2jcjg", fqy_ddlow_data.Co2clz);
                                        _states_low.Add("nojcjg", fqy_ddlow_data.Noclz);
                                        _states_low.Add("no2jcjg", fqy_ddlow_data.No2clz);
                                        _states_low.Add("o2jcjg", fqy_ddlow_data.O2clz);
                                        _states_low.Add("pef", fqy_ddlow_data.Pef);
                                        _states_low.Add("jcjg", (fqy_ddlow_data.Bdjg == "合格" || fqy_ddlow_data.Bdjg == "1") ? "1" : "0");
                                        _states_low.Add("jcry", mainPanel.nowUser.userName);
                                        if (!mainPanel.hninterface.UploadZjBdLogs20200516(_states_low, "FQYDD_DBQ", ref msg))
                                            INIIO.saveLogInf("衡阳联网发送废气仪单点低气失败：" + msg);
                                    }
                                    catch (Exception ex)
                                    {
                                        INIIO.saveLogInf("衡阳联网发送废气仪单点低气出错：" + ex.Message);
                                    }
                                }
                                if (fqy_ddhigh_data != null)
                                {
                                    try
                                    {
                                        // The high record shares the identity and standard-value
                                        // keys with the other two, but carries response times in
                                        // place of measured values.
                                        _states_high.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                        _states_high.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                        _states_high.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                        _states_high.Add("jckssj", DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyyMMddHHmmss"));
                                        _states_high.Add("c3h8", fqy_ddhigh_data.C3H8);
                                        _states_high.Add("co", fqy_ddhigh_data.Cobz);
                                        _states_high.Add("co2", fqy_ddhigh_data.Co2bz);
                                        _states_high.Add("no", fqy_ddhigh_data.Nobz);
                                        _states_high.Add("no2", fqy_ddhigh_data.No2bz);
                                        _states_high.Add("o2", fqy_ddhigh_data.O2bz);
                                        // For high gas T90 is sent as the xysj1 fields and T10 as
                                        // the xysj2 fields, both with one decimal. Measured
                                        // concentrations are not sent in this record.
                                        _states_high.Add("noxysj1", fqy_ddhigh_data.T90NO.ToString("0.0"));
                                        _states_high.Add("no2xysj1", fqy_ddhigh_data.T90NO2.ToString("0.0"));
                                        _states_high.Add("coxysj1", fqy_ddhigh_data.T90CO.ToString("0.0"));
                                        _states_high.Add("o2xysj1", fqy_ddhigh_data.T90O2.ToString("0.0"));
                                        _states_high.Add("noxysj2", fqy_ddhigh_data.T10NO.ToString("0.0"));
                                        _states_high.Add("no2xysj2", fqy_ddhigh_data.T10NO2.ToString("0.0"));
                                        _states_high.Add("coxysj2", fqy_ddhigh_data.T10CO.ToString("0.0"));
                                        _states_high.Add("o2xysj2", fqy_ddhigh_data.T10O2.ToString("0.0"));
                                        _states_high.Add("jcjg", (fqy_ddhigh_data.Bdjg == "合格" || fqy_ddhigh_data.Bdjg == "1") ? "1" : "0");
                                        _states_high.Add("jcry", mainPanel.nowUser.userName);
                                        if (!mainPanel.hninterface.UploadZjBdLogs20200516(_states_high, "FQYDD_GBQ", ref msg))
                                            INIIO.saveLogInf("衡阳联网发送废气仪单点高气失败：" + msg);
                                    }
                                    catch (Exception ex)
                                    {
                                        INIIO.saveLogInf("衡阳联网发送废气仪单点高气出错：" + ex.Message);
                                    }
                                }
                                #endregion
                            }
                            else if (mainPanel.NetMode == "真远科技联网")
                            {
                                // Each gas is sent by zy_web_control.writeSelfCheck_Fqfxy with
                                // mainPanel.lineid and the operator name. There is no try here, so
                                // an exception goes to the upload catch and skips the rest of this
                                // branch.
                                if (fqy_ddlow_data != null)
                                {
                                    String _code, _msg;
                                    // The codes are "1" for low, "5" for zero and "4" for high.
                                    // The same ordering is used by the second region branch and by
                                    // the Anhui branch.
                                    if (mainPanel.zy_web_control.writeSelfCheck_Fqfxy(mainPanel.lineid, mainPanel.nowUser.userName, "1", fqy_ddlow_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[低量程]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[低量程]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                                if (fqy_ddzero_data != null)
                                {
                                    String _code, _msg;
                                    if (mainPanel.zy_web_control.writeSelfCheck_Fqfxy(mainPanel.lineid, mainPanel.nowUser.userName, "5", fqy_ddzero_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[零气]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[零气]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                                if (fqy_ddhigh_data != null)
                                {
                                    String _code, _msg;
                                    if (mainPanel.zy_web_control.writeSelfCheck_Fqfxy(mainPanel.lineid, mainPanel.nowUser.userName, "4", fqy_ddhigh_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[高量程]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[高量程]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "衡阳联网")
                            {
                                // Each gas sends a status record and then its detail record, both
                                // through hy_web_control with mainPanel.lineid.
                                if (fqy_ddlow_data != null)
                                {
                                    String _code = "", _msg = "";
                                    // For each gas two calls are made: first a status record for
                                    // the whole analyser check with a pass or fail flag, then the
                                    // detailed result. The detail codes here are "1" low, "3" zero
                                    // and "2" high, which differ from the codes this method uses
                                    // for other platforms.
                                    if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, enum_zjlx.FQY, DateTime.Parse(fqy_ddlow_data.Starttime), DateTime.Parse(fqy_ddlow_data.Endtime), fqy_ddlow_data.Bdjg == "1" || fqy_ddlow_data.Bdjg == "合格", ref _code, ref _msg))
                                    {
                                        // The status record uses enum_zjlx.FQY for every gas, so
                                        // the same check kind is reported up to three times. The
                                        // log label is that kind's name taken from mainPanel.zjlx.
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]失败,code=" + _code + ",msg=" + _msg);
                                    }
                                    // The detail call overwrites the _code and _msg set by the
                                    // status call, so each log line shows only its own call's
                                    // reply.
                                    if (mainPanel.hy_web_control.writeSelfCheck_Fqfxydd(mainPanel.lineid, mainPanel.nowUser.userName, "1", fqy_ddlow_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[低量程]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[低量程]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                                if (fqy_ddzero_data != null)
                                {
                                    String _code = "", _msg = "";
                                    // The zero result's times are parsed before the call. An
                                    // unparsable time throws into the upload catch and skips high
                                    // gas.
                                    if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, enum_zjlx.FQY, DateTime.Parse(fqy_ddzero_data.Starttime), DateTime.Parse(fqy_ddzero_data.Endtime), fqy_ddzero_data.Bdjg == "1" || fqy_ddzero_data.Bdjg == "合格", ref _code, ref _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]失败,code=" + _code + ",msg=" + _msg);
                                    }
                                    if (mainPanel.hy_web_control.writeSelfCheck_Fqfxydd(mainPanel.lineid, mainPanel.nowUser.userName, "3", fqy_ddzero_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[零气]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[零气]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                                if (fqy_ddhigh_data != null)
                                {
                                    String _code = "", _msg = "";
                                    if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, enum_zjlx.FQY, DateTime.Parse(fqy_ddhigh_data.Starttime), DateTime.Parse(fqy_ddhigh_data.Endtime), fqy_ddhigh_data.Bdjg == "1" || fqy_ddhigh_data.Bdjg == "合格", ref _code, ref _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.FQY] + "]失败,code=" + _code + ",msg=" + _msg);
                                    }
                                    if (mainPanel.hy_web_control.writeSelfCheck_Fqfxydd(mainPanel.lineid, mainPanel.nowUser.userName, "2", fqy_ddhigh_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[高量程]信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查[高量程]信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "长沙联网")
                            {
                                // The csinter branch sends the low result through sendFxyLowCheck
                                // and the high result through sendFxyCali. Zero gas and the
                                // conversion rate are not sent here.
                                if (fqy_ddlow_data != null)
                                {
                                    String _code, _msg;
                                    if (!mainPanel.csinter.sendFxyLowCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_ddlow_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪单点检查信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                                if (fqy_ddhigh_data != null)
                                {
                                    String _code, _msg;
                                    if (!mainPanel.csinter.sendFxyCali(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_ddhigh_data, out _code, out _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪标定信息成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送废气仪标定信息失败,code=" + _code + ",msg=" + _msg);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "大理联网")
                            {
                                // msgCode and msgString are shared by every call in this branch
                                // and shown in each failure box.
                                String msgCode = "", msgString = "";
                                // For each gas the per-second table is sent before the result, and
                                // only when it has rows. Every failure opens a blocking message
                                // box. The sequence number comes from GetZJTodayNumber with an
                                // entry of mainPanel.zjlx, fetched again for each item.
                                if (fqy_ddhigh_data != null)
                                {
                                    // zjno is fetched fresh before each item, with a
                                    // mainPanel.zjlx entry chosen per record kind.
                                    Int32 zjno = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[14]);
                                    if (dataseconds_fqydd_h != null && dataseconds_fqydd_h.Rows.Count > 0)
                                    {
                                        // The high table is sent under the kind bd_zj_fqyxysj here
                                        // and again under bd_bdzj_fqygq below, each time paired
                                        // with its own result record.
                                        if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_fqydd_h, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqyxysj, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                        {
                                            System.Windows.Forms.MessageBox.Show("发送zj_fqyxysj自检过程数据失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                        }
                                    }
                                    // The stored conversion rate travels with the high-gas
                                    // response-time record. It is "0" when none was read.
                                    if (!mainPanel.daliinterface.sendFQYDDHighXysjData(fqy_ddhigh_data, (zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString()), DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqyxysj, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                    {
                                        System.Windows.Forms.MessageBox.Show("发送zj_fqyxysj自检信息失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                    }
                                }
                                // This second high block sends the table and the result under
                                // bd_bdzj_fqygq, after the response-time record above.
                                if (fqy_ddhigh_data != null)
                                {
                                    Int32 zjno = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[14]);
                                    if (dataseconds_fqydd_h != null && dataseconds_fqydd_h.Rows.Count > 0)
                                    {
                                        if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_fqydd_h, DlWebClient.daliInterface.enum_dalizjlx.bd_bdzj_fqygq, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                        {
                                            System.Windows.Forms.MessageBox.Show("发送zj_fqyxysj自检过程数据失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                        }
                                    }
                                    if (!mainPanel.daliinterface.sendFQYDDHighData(fqy_ddhigh_data, DlWebClient.daliInterface.enum_dalizjlx.bd_bdzj_fqygq, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                    {
                                        System.Windows.Forms.MessageBox.Show("发送zj_fqyhigh自检信息失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                    }
                                }
                                // Low gas takes its number from entry 7 of mainPanel.zjlx and uses
                                // the kind bd_zj_fqydd.
                                if (fqy_ddlow_data != null)
                                {
                                    Int32 zjno = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[7]);
                                    if (dataseconds_fqydd_l != null && dataseconds_fqydd_l.Rows.Count > 0)
                                    {
                                        if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_fqydd_l, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqydd, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                        {
                                            System.Windows.Forms.MessageBox.Show("发送zj_fqylow自检过程数据失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                        }
                                    }
                                    if (!mainPanel.daliinterface.sendFQYDDLowData(fqy_ddlow_data, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqydd, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                    {
                                        System.Windows.Forms.MessageBox.Show("发送zj_fqylow自检信息失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                    }
                                }
                                if (fqy_ddzero_data != null)
                                {
                                    Int32 zjno = save_selfcheck_data.GetZJTodayNumber("11_z");
                                    if (dataseconds_fqydd_z != null && dataseconds_fqydd_z.Rows.Count > 0)
                                    {
                                        if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_fqydd_z, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqylj, 1, mainPanel.nowUser.userName, out msgCode, out msgString))
                                        {
                                            System.Windows.Forms.MessageBox.Show("发送zj_fqyzero自检过程数据失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                        }
                                    }
                                    if (!mainPanel.daliinterface.sendFQYDDZeroData(fqy_ddzero_data, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqylj, 1, mainPanel.nowUser.userName, out msgCode, out msgString))
                                    {
                                        System.Windows.Forms.MessageBox.Show("发送zj_fqyzero自检信息失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                    }
                                }
                                // The conversion-rate record has no per-second table and takes its
                                // number from entry 18 of mainPanel.zjlx.
                                if (fqy_conversionrate_data != null)
                                {
                                    Int32 zjno = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[18]);
                                    if (!mainPanel.daliinterface.sendFQYZHLData(fqy_conversionrate_data, DlWebClient.daliInterface.enum_dalizjlx.bd_zj_fqyzhl, zjno, mainPanel.nowUser.userName, out msgCode, out msgString))
                                    {
                                        System.Windows.Forms.MessageBox.Show("发送zj_fqyzhl自检信息失败\r\ncode:" + msgCode + "\r\nmsg:" + msgString);
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "安车联网")
                            {
                                // anRet and anMsg are shared by every call in this branch and not
                                // cleared between them.
                                String anRet = "", anMsg = "";
                                if (fqy_ddlow_data != null)
                                {
                                    // Success again needs both a true return and anRet equal to
                                    // "1". Every failure opens a blocking message box as well as
                                    // writing a log, so each failing item holds up the remaining
                                    // uploads until it is dismissed.
                                    if (mainPanel.anche.SendSelfCheck("FQYDDDQ", fqy_ddlow_data, dataseconds_fqydd_l, mainPanel.nowUser.userName, ref anRet, ref anMsg) && anRet == "1")
                                    {
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（低标气）上传成功");
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("安车联网2022废气分析仪单点检查（低标气）上传失败：" + anMsg);
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（低标气）上传失败：" + anMsg);
                                    }
                                }
                                if (fqy_ddzero_data != null)
                                {
                                    // Zero gas is sent with its per-second table under the item
                                    // name "FQYDDLQ".
                                    if (mainPanel.anche.SendSelfCheck("FQYDDLQ", fqy_ddzero_data, dataseconds_fqydd_z, mainPanel.nowUser.userName, ref anRet, ref anMsg) && anRet == "1")
                                    {
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（零气）上传成功");
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("安车联网2022废气分析仪单点检查（零气）上传失败：" + anMsg);
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（零气）上传失败：" + anMsg);
                                    }
                                }
                                if (fqy_ddhigh_data != null)
                                {
                                    // Writes the stored conversion rate, or "0" when none was
                                    // read, onto the shared high-gas object before it is sent. The
                                    // change stays on fqy_ddhigh_data after this method.
                                    fqy_ddhigh_data.Zhl = zjNOxCrData == null ? "0" : zjNOxCrData.NOCR.ToString();

                                    // High gas is sent with its per-second table under "FQYDDGQ",
                                    // after Zhl has been set on it.
                                    if (mainPanel.anche.SendSelfCheck("FQYDDGQ", fqy_ddhigh_data, dataseconds_fqydd_h, mainPanel.nowUser.userName, ref anRet, ref anMsg) && anRet == "1")
                                    {
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（高标气）上传成功");
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("安车联网2022废气分析仪单点检查（高标气）上传失败：" + anMsg);
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪单点检查（高标气）上传失败：" + anMsg);
                                    }

                                    // Response times are sent as a separate item from the same
                                    // high-gas object, with no per-second table.
                                    if (mainPanel.anche.SendSelfCheck("FQYXYSJ", fqy_ddhigh_data, null, mainPanel.nowUser.userName, ref anRet, ref anMsg) && anRet == "1")
                                    {
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪响应时间上传成功");
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("安车联网2022废气分析仪响应时间上传失败：" + anMsg);
                                        ini.INIIO.saveLogInf("安车联网2022废气分析仪响应时间上传失败：" + anMsg);
                                    }
                                    // The periodic response-time check is sent after the high-gas
                                    // upload and uses the high check's start and end times. It is
                                    // sent even if the two uploads above failed.
                                    if (mainPanel.anche.SendZqSelfCheck("1"
                                        , DateTime.Parse(fqy_ddhigh_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss")
                                        , DateTime.Parse(fqy_ddhigh_data.Endtime).ToString("yyyy-MM-dd HH:mm:ss")
                                        , "1", ref anRet, ref anMsg) && anRet == "1")
                                    {
                                        ini.INIIO.saveLogInf("安车联网2022废气仪响应时间周期性检查上传成功");
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("安车联网2022废气仪响应时间周期性检查上传失败：" + anMsg);
                                        ini.INIIO.saveLogInf("安车联网2022废气仪响应时间周期性检查上传失败：" + anMsg);
                                    }


                                }
                            }
                            else if (mainPanel.NetMode == "潍坊联网")
                            {
                                // _code and _msg are shared by all three calls, and each call's
                                // first code identifies the gas.
                                String _code = "", _msg = "";
                                //废气仪单点检查[ddlow]
                                if (fqy_ddlow_data != null)
                                {
                                    // The two codes differ per gas: ("3", "1") for low, ("4", "5")
                                    // for zero and ("5", "4") for high. Only _code is logged on
                                    // failure; _msg is dropped.
                                    if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_ddlow_data, "3", "1", ref _code, ref _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddlow]信息失败：" + _code);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddlow]信息成功");
                                    }
                                }
                                //废气仪单点检查[ddzero]
                                if (fqy_ddzero_data != null)
                                {

                                    if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_ddzero_data, "4", "5", ref _code, ref _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddzero]信息失败：" + _code);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddzero]信息成功");
                                    }
                                }
                                //废气仪单点检查[ddhigh]
                                if (fqy_ddhigh_data != null)
                                {

                                    if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_ddhigh_data, "5", "4", ref _code, ref _msg))
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddhigh]信息失败：" + _code);
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("发送分析仪检查[ddhigh]信息成功");
                                    }
                                }
                            }
                            else if (mainPanel.NetMode == "龙游联网")
                            {
                                // The lanvora_control branch sends only the high result and the
                                // conversion rate; zero and low gas are not sent.
                                if (fqy_ddhigh_data != null)
                                {
                                    // The station and line are identified by mainPanel.stationid
                                    // and mainPanel.lineid, and the operator both by name and by
                                    // the id from getUserID.
                                    Hashtable htdata = new Hashtable();
                                    htdata.Add("typecode", "2");
                                    htdata.Add("stationcode", mainPanel.stationid);
                                    htdata.Add("testline", mainPanel.lineid);
                                    // Only the part of the analyser number before the first
                                    // underscore is sent. A number without an underscore is sent
                                    // whole.
                                    htdata.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                                    htdata.Add("testdevicetype", "2");
                                    htdata.Add("testdevicename", "五气分析仪");
                                    htdata.Add("opcode", "22");
                                    htdata.Add("operator", mainPanel.nowUser.userName);
                                    htdata.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                                    // optime is the current time, while opstime and opetime are
                                    // the stored start and end strings, sent without reformatting.
                                    htdata.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    htdata.Add("opstime", fqy_ddhigh_data.Starttime);
                                    htdata.Add("opetime", fqy_ddhigh_data.Endtime);
                                    // Here only an explicit fail text or "0" counts as a failure.
                                    // Any other Bdjg, including an empty one, is sent as "1",
                                    // while most other branches send "1" only for "1" or the pass
                                    // text.
                                    htdata.Add("result", fqy_ddhigh_data.Bdjg == "不合格" || fqy_ddhigh_data.Bdjg == "0" ? "0" : "1");
                                    htdata.Add("memo", "");
                                    htdata.Add("extnum", "4");
                                    // extn01 to extn05 carry the standards and extn06 to extn10
                                    // the measurements, followed by PEF and the CO, NO and O2
                                    // response times.
                                    htdata.Add("extn01", fqy_ddhigh_data.C3H8);
                                    htdata.Add("extn02", fqy_ddhigh_data.Cobz);
                                    htdata.Add("extn03", fqy_ddhigh_data.Co2bz);
                                    htdata.Add("extn04", fqy_ddhigh_data.Nobz);
                                    htdata.Add("extn05", fqy_ddhigh_data.O2bz);
                                    htdata.Add("extn06", fqy_ddhigh_data.Hcclz);
                                    htdata.Add("extn07", fqy_ddhigh_data.Coclz);
                                    htdata.Add("extn08", fqy_ddhigh_data.Co2clz);
                                    htdata.Add("extn09", fqy_ddhigh_data.Noclz);
                                    htdata.Add("extn10", fqy_ddhigh_data.O2clz);
                                    htdata.Add("extn11", fqy_ddhigh_data.Pef);
                                    // The response times are added as raw values, not as formatted
                                    // text, unlike most other branches.
                                    htdata.Add("extn12", fqy_ddhigh_data.T90CO);
                                    htdata.Add("extn13", fqy_ddhigh_data.T10CO);
                                    htdata.Add("extn14", fqy_ddhigh_data.T90NO);
                                    htdata.Add("extn15", fqy_ddhigh_data.T10NO);
                                    htdata.Add("extn16", fqy_ddhigh_data.T90O2);
                                    htdata.Add("extn17", fqy_ddhigh_data.T10O2);
                                    String msg = "";
                                    // A false return is logged with msg; a true one writes a
                                    // success line.
                                    if (mainPanel.lanvora_control.UploadSelfCheckData(htdata, ref msg))
                                    {
                                        ini.INIIO.saveLogInf("龙游联网废气仪单点高气标定成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("龙游联网废气仪单点高气标定失败：" + msg);
                                    }
                                }
                                // The conversion-rate record uses typecode "1" and opcode "26",
                                // where the high-gas record used "2" and "22". It sets no extnum
                                // key.
                                if (fqy_conversionrate_data != null)
                                {
                                    Hashtable htdata = new Hashtable();
                                    htdata.Add("typecode", "1");
                                    htdata.Add("stationcode", mainPanel.stationid);
                                    htdata.Add("testline", mainPanel.lineid);
                                    htdata.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                                    htdata.Add("testdevicetype", "2");
                                    htdata.Add("testdevicename", "五气分析仪");
                                    htdata.Add("opcode", "26");
                                    htdata.Add("operator", mainPanel.nowUser.userName);
                                    htdata.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                                    // The conversion-rate upload stamps optime with today's date
                                    // at midnight, while the high-gas upload at 1816 uses the
                                    // current time.
                                    htdata.Add("optime", DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                                    htdata.Add("opstime", fqy_conversionrate_data.StartTime);
                                    htdata.Add("opetime", fqy_conversionrate_data.EndTime);
                                    // The verdict rule matches the high-gas record: only the fail
                                    // text or "0" gives "0".
                                    htdata.Add("result", fqy_conversionrate_data.Zjjg == "不合格" || fqy_conversionrate_data.Zjjg == "0" ? "0" : "1");
                                    htdata.Add("memo", "");
                                    // NOCLZ fills extn02 to extn05 and NOCRCLZ fills extn07 to
                                    // extn10, so each value is repeated in four slots.
                                    htdata.Add("extn01", fqy_conversionrate_data.NOBZ);
                                    htdata.Add("extn02", fqy_conversionrate_data.NOCLZ);
                                    htdata.Add("extn03", fqy_conversionrate_data.NOCLZ);
                                    htdata.Add("extn04", fqy_conversionrate_data.NOCLZ);
                                    htdata.Add("extn05", fqy_conversionrate_data.NOCLZ);
                                    htdata.Add("extn06", fqy_conversionrate_data.NO2BZ);
                                    htdata.Add("extn07", fqy_conversionrate_data.NOCRCLZ);
                                    htdata.Add("extn08", fqy_conversionrate_data.NOCRCLZ);
                                    htdata.Add("extn09", fqy_conversionrate_data.NOCRCLZ);
                                    htdata.Add("extn10", fqy_conversionrate_data.NOCRCLZ);
                                    // Sent with no decimals: NOCRCLZ * NOCLZ / NOBZ. For example,
                                    // with NOCRCLZ 96, NOCLZ 250 and NOBZ 300 this gives "80".
                                    htdata.Add("extn11", (fqy_conversionrate_data.NOCRCLZ * fqy_conversionrate_data.NOCLZ / fqy_conversionrate_data.NOBZ).ToString("0"));
                                    // extn12 carries NOCR from the in-memory object, not the
                                    // stored value read into zjNOxCrData.
                                    htdata.Add("extn12", fqy_conversionrate_data.NOCR);
                                    String msg = "";
                                    msg = "";
                                    if (mainPanel.lanvora_control.UploadSelfCheckData(htdata, ref msg))
                                    {
                                        ini.INIIO.saveLogInf("龙游联网五气分析仪转化效率上传成功");
                                    }
                                    else
                                    {
                                        ini.INIIO.saveLogInf("龙游联网五气分析仪转化效率上传失败：ErrorInf:" + msg);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception that escapes any branch lands here as one message box.
                            // The rest of that branch is skipped, and the saved message is still
                            // set afterwards.
                            System.Windows.Forms.MessageBox.Show("联网上传过程出错：" + ex.Message);
                        }
                    }
                    // Overwrites whatever was appended at 68 or 127, so the caller sees only this
                    // line. It is set regardless of how the uploads went.
                    Msg = "废气仪单点检查数据保存成功！\r\n";
                }
                else
                    Msg = "废气仪单点检查数据保存失败！\r\n";
                // Reached on both the saved and the not-saved path, so callers must read Msg to
                // learn the outcome. Upload failures never change this value. They are only logged
                // or shown in message boxes.
                return true;
            }
            catch
            {
                // False is returned only when an exception leaves the outer try. This can happen
                // while building or saving the models, during the conversion-rate upload for the
                // region branch that has no catch, or in the self-check date update. The
                // exceptions inside the inner try blocks never get here.
                return false;
            }
        }
    }
}
