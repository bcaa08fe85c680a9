/*
 * Saves one low-range single-point gas analyzer check and then passes it on to whichever remote
 * platform is configured. A SelfCheckDataModel2019 record is built from the form fields
 * station_id, line_id, fqy_id and fqydlc_data and written through save_selfcheck_data. The rest
 * runs only if that insert returns a positive id: the per-second table dataseconds_fqydlc is
 * stored under that id, the self-check date is updated when the record passed, the latest "11_cr"
 * record is read into crdata, and uploads are sent when mainPanel.isNetUsed is set. The upload is
 * chosen by mainPanel.NetMode and by the area strings in zkytwebinf.add or neusoftsocketinf.AREA.
 * The return value and Msg depend only on the local insert; upload outcomes are only logged or
 * shown in message boxes.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;
using SYS_DAL;
using carinfor;
using ini;
using DlWebClient;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// 保存废气仪单点检查数据
        /// </summary>
        /// <param name="Msg">返回消息</param>
        /// <returns>成功返回true,失败返回false</returns>
        private bool SaveFqyDlcData(ref string Msg)
        {
            // Tracks whether the database insert succeeded. It is set before any follow-up work,
            // so the outer catch can still report success when a later step throws.
            bool saved = false;
            try
            {
                // The record takes the form's ids, the literal "11_l", the current user name and
                // fqydlc_data. Its ZJJG and CheckTimeEnd properties are read back later for the
                // pass check and the date update.
                SelfCheckDataModel2019 addStr = new SelfCheckDataModel2019(station_id, line_id, fqy_id, "11_l", mainPanel.nowUser.userName, fqydlc_data, "");
                // Only a positive id counts as a saved record. Zero or a negative value leads
                // straight to the failure message and a false result, and skips the process data,
                // the date update and every upload.
                int save_id = save_selfcheck_data.SaveSelfCheckData(addStr, mainPanel.isNetUsed);
                if (save_id > 0)
                {
                    saved = true;
                    // This inner try swallows any exception from the column reordering, the
                    // process-data save and the per-second uploads. A failure there still lets the
                    // pass check, the NOx record lookup and the result uploads below run.
                    try
                    {
                        // A null or empty per-second table skips the reordering, the process-data
                        // save and all per-second uploads, but not the later result uploads.
                        if (dataseconds_fqydlc != null && dataseconds_fqydlc.Rows.Count > 0)
                        {
                            // The SetOrdinal calls run in ascending order, so the table ends up
                            // with Time, TimeCount, Status, CO, CO2, HC, NO, NO2, O2, PEF at
                            // positions 0 to 9, and any other columns follow. If one of these
                            // names is missing, the indexer returns null and the call throws. The
                            // inner catch then takes it, and the process data is not saved.
                            dataseconds_fqydlc.Columns["Time"].SetOrdinal(0);
                            dataseconds_fqydlc.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_fqydlc.Columns["Status"].SetOrdinal(2);
                            dataseconds_fqydlc.Columns["CO"].SetOrdinal(3);
                            dataseconds_fqydlc.Columns["CO2"].SetOrdinal(4);
                            dataseconds_fqydlc.Columns["HC"].SetOrdinal(5);
                            dataseconds_fqydlc.Columns["NO"].SetOrdinal(6);
                            dataseconds_fqydlc.Columns["NO2"].SetOrdinal(7);
                            dataseconds_fqydlc.Columns["O2"].SetOrdinal(8);
                            dataseconds_fqydlc.Columns["PEF"].SetOrdinal(9);

                            // The process rows are stored under the new record's id, in the column
                            // order just set.
                            save_selfcheck_data.SaveSelfCheckProcessData(save_id, dataseconds_fqydlc);
                            // The per-second upload here covers only the three areas below. Other
                            // platforms receive the table, if at all, through the result uploads
                            // further down.
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // The loop starts at index 1, so row 0 is never sent, and
                                        // each row's index goes out as its sequence string. With
                                        // five rows, rows 1 to 4 go out as "1" to "4". Values are
                                        // passed in the order HC, CO, NO, NO2, CO2, O2, not in the
                                        // table's column order. double.Parse uses the current
                                        // culture, and an empty or non-numeric cell throws. The
                                        // per-row catch then skips only that row.
                                        for (int i = 1; i < dataseconds_fqydlc.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydlc.Rows[i];
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "3", i.ToString(), 0, 0,
                                                    double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch
                                            { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // Same per-row upload as the previous area, through the
                                        // zkytQj2022 client: it starts at row 1, skips failing
                                        // rows and uses the same argument order.
                                        for (int i = 1; i < dataseconds_fqydlc.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_fqydlc.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "3", i.ToString(), 0, 0,
                                                    double.Parse(dr["HC"].ToString()), double.Parse(dr["CO"].ToString()), double.Parse(dr["NO"].ToString()), double.Parse(dr["NO2"].ToString()), double.Parse(dr["CO2"].ToString()), double.Parse(dr["O2"].ToString()));
                                            }
                                            catch
                                            { }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "武汉")
                                    {
                                        // This area sends the whole reordered table in one call
                                        // instead of row by row. Its result and msg are only
                                        // written to the log and do not affect anything else.
                                        string result;
                                        string msg;
                                        mainPanel.zkytWh.uploadSelfProcess_Fxy(dataseconds_fqydlc, out result, out msg);
                                        INIIO.saveLogInf("上传分析仪自检过程数据:result=" + result + "|msg=" + msg);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    { }
                    // The record passes only when ZJJG is exactly "1" or "合格"; any other value,
                    // including null, takes the failure message. The uploads below run either way.
                    if (addStr.ZJJG == "1" || addStr.ZJJG == "合格")
                    {
                        string uperr = "";
                        // The date update gets the station, the line, the literal "5" and the
                        // record's end time. A positive count is treated as success and shows
                        // nothing; otherwise the error text filled into uperr appears in a modal
                        // box, and the method waits until it is closed.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "5", addStr.CheckTimeEnd, ref uperr) > 0)
                        {
                        }
                        else
                            MessageBox.Show(uperr);
                    }
                    else
                    {
                        // A failed check does not change the outcome: the method still uploads and
                        // returns true, because the local save worked.
                        MessageBox.Show("废气仪自检不合格，请先进行废气仪标定");
                    }
                    // The lookup window runs from one year before now to one day after now, for
                    // the "11_cr" type. Only the first returned row is used.
                    DataTable dt_nox_cr = demarcatecontrol.getSelfCheckData(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), "11_cr");
                    // crdata starts as an empty object and becomes null when no row is found or
                    // parsing fails. Every later reader tests for null and substitutes 0, or "0".
                    ZjNOxCrData crdata = new ZjNOxCrData();
                    if (dt_nox_cr != null && dt_nox_cr.Rows.Count > 0)
                    {
                        try
                        {
                            // DATA1 to DATA5 map in order to NOBZ, NOCLZ, NO2BZ, NOCRCLZ and NOCR.
                            // Of these, only NOCR is used later in this method.
                            crdata.NOBZ = double.Parse(dt_nox_cr.Rows[0]["DATA1"].ToString());
                            crdata.NOCLZ = double.Parse(dt_nox_cr.Rows[0]["DATA2"].ToString());
                            crdata.NO2BZ = double.Parse(dt_nox_cr.Rows[0]["DATA3"].ToString());
                            crdata.NOCRCLZ = double.Parse(dt_nox_cr.Rows[0]["DATA4"].ToString());
                            crdata.NOCR = double.Parse(dt_nox_cr.Rows[0]["DATA5"].ToString());
                            crdata.Zjjg = dt_nox_cr.Rows[0]["ZJJG"].ToString();
                        }
                        catch (Exception e)
                        {
                            // A parse failure throws away any fields already filled: the whole
                            // object is set to null below, so no partially filled record reaches
                            // an upload.
                            INIIO.saveLogInf("读取排气分析仪转换率结果出现异常:" + e.Message);
                            crdata = null;
                        }
                    }
                    else
                    {
                        crdata = null;
                        INIIO.saveLogInf("未找到近一年的排气分析仪转换率结果");
                    }
                    // All remote uploads sit inside this check. NetMode is compared against
                    // distinct literals, so at most one platform branch matches for a given value.
                    if (mainPanel.isNetUsed)
                    {
                        // These two buffers are shared by several later branches and overwritten
                        // by every call that fills them. They hold only the last call's output.
                        string err_msg = "";
                        string err_info = "";
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网")
                        {
                            // This try covers only this platform's group. An exception from any
                            // double.Parse, from DateTime.Parse of Starttime or from the client
                            // call is logged, and the code continues with the next NetMode checks.
                            try
                            {
                                INIIO.saveLogInf("联网信息：上传五气分析仪校准");
                                string result = "";
                                string msg = "";
                                // Most areas in this chain follow one pattern. Gdjz "0" maps to
                                // "1" and any other value to "2". They send standard and measured
                                // pairs for CO2, CO, NO and HC, the fixed values 0.51 and 0.5,
                                // PEF, C3H8 and Bdjg, and Starttime reformatted as yyyy-MM-dd
                                // HH:mm:ss. The end time sent is the current time, not Endtime.
                                if (mainPanel.zkytwebinf.add == "成都")
                                {
                                    // The "成都" client takes an extra pair of zeros between the NO
                                    // pair and the HC pair, so its argument list is two longer
                                    // than the other areas that use wqfxyAdjust.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexface.wqfxyAdjust(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                    double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), 0, 0, double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5,
                                    double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "其他")
                                {
                                    // The returned string is passed to ReadACKString, which fills
                                    // result and msg by reference. These values feed the success
                                    // log after the chain.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceOther.wqfxyAdjust(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                       double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                       double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);

                                }
                                else if (mainPanel.zkytwebinf.add == "辽宁朝阳")
                                {
                                    // Same argument list as the "其他" area, sent through the zkytCy
                                    // client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytCy.wqfxyAdjust(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                      double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                      double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "荆州")
                                {
                                    // Same argument list as the "其他" area, sent through the zkytJz
                                    // client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.wqfxyAdjust(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                     double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5,
                                     double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "云南保山")
                                {
                                    // This client's method is named wqfxybd rather than
                                    // wqfxyAdjust, but it gets the same arguments in the same
                                    // order.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceYnbs.wqfxybd(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                      double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                      double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }

                                else if (mainPanel.zkytwebinf.add == "湖南怀化")
                                {
                                    // Same wqfxybd argument list, sent through the zkythh client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkythh.wqfxybd(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                    double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                    double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2018")
                                {
                                    // Same wqfxybd argument list, sent through the zkytKm2018
                                    // client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2018.wqfxybd(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                    double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                    double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // ddjc has a different layout from the methods above. Two
                                    // literal "1" values replace the Gdjz mapping, 0d and 0d
                                    // replace 0.51 and 0.5, the NOx conversion rate (crdata.NOCR,
                                    // or 0 when crdata is null) is added, PEF is passed twice, and
                                    // the cylinder number BqNo and the user name are included.
                                    // Starttime is sent as yyyyMMdd and as yyyyMMddHHmmss, and
                                    // Endtime as yyyyMMddHHmmss.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ddjc(mainPanel.zkytwebinf.regcode, "1", "1", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz), double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz)
                                        , double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0d, 0d, double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8),
                                        crdata == null ? 0 : crdata.NOCR, double.Parse(fqydlc_data.Pef), fqydlc_data.BqNo, fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyyMMdd"),
                                        DateTime.Parse(fqydlc_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqydlc_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // Same as the previous ddjc call, plus the NO2 standard and
                                    // measured pair right after the NO pair.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ddjc(mainPanel.zkytwebinf.regcode, "1", "1", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz), double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz)
                                        , double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.No2bz), double.Parse(fqydlc_data.No2clz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0d, 0d, double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8),
                                        crdata == null ? 0 : crdata.NOCR, double.Parse(fqydlc_data.Pef), fqydlc_data.BqNo, fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyyMMdd"),
                                        DateTime.Parse(fqydlc_data.Starttime).ToString("yyyyMMddHHmmss"), DateTime.Parse(fqydlc_data.Endtime).ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2018")
                                {
                                    // Same wqfxybd argument list, sent through the zkytQj2018
                                    // client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2018.wqfxybd(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                     double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                     double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明")
                                {
                                    // Same wqfxybd argument list, sent through the zkytKm client.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm.wqfxybd(mainPanel.zkytwebinf.regcode, fqydlc_data.Gdjz == "0" ? "1" : "2", double.Parse(fqydlc_data.Co2bz), double.Parse(fqydlc_data.Co2clz),
                                    double.Parse(fqydlc_data.Cobz), double.Parse(fqydlc_data.Coclz), double.Parse(fqydlc_data.Nobz), double.Parse(fqydlc_data.Noclz), double.Parse(fqydlc_data.Hcbz), double.Parse(fqydlc_data.Hcclz), 0.51, 0.5, 
                                    double.Parse(fqydlc_data.Pef), double.Parse(fqydlc_data.C3H8), fqydlc_data.Bdjg, DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ""), ref result, ref msg);
                                }
                                else if (mainPanel.zkytwebinf.add == "武汉")
                                    mainPanel.zkytWh.uploadSelfCheck_FXY("1", fqydlc_data, out result, out msg);
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    // This area uses its own output variables, so result keeps its
                                    // empty starting value for the log line after the chain. It
                                    // also sends the per-second table together with the summary.
                                    string dhresult;
                                    string dhmsg;
                                    mainPanel.zkytHh.uploadSelfCheck_FXYDD("1", fqydlc_data, dataseconds_fqydlc, out dhresult, out dhmsg);
                                }
                                // This line is written whenever the chain finishes without an
                                // exception, including when no area matched, so result may be
                                // empty.
                                INIIO.saveLogInf("联网信息：上传五气分析仪校准成功:result=" + result);
                            }
                            catch (Exception e)
                            {
                                INIIO.saveLogInf("联网信息：上传五气分析仪校准异常:" + e.Message);
                            }
                        }

                        // Nothing in this group has its own try. An exception here goes to the
                        // outer catch, which still returns true but skips whatever comes after it.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "东软联网")
                        {
                            // Fields are copied as strings from fqydlc_data, and both O2 values
                            // are fixed at "0". The device id comes from
                            // mainPanel.equipmodel.FXYBH. The call's outputs are received but not
                            // checked.
                            if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                            {
                                NeusoftUtil.AnalyzerLowGasTest data = new NeusoftUtil.AnalyzerLowGasTest();
                                data.OutlookID = mainPanel.equipmodel.FXYBH;
                                data.BeginTime = fqydlc_data.Starttime;
                                data.STD_CH = fqydlc_data.C3H8;
                                data.STD_CO = fqydlc_data.Cobz;
                                data.STD_CO2 = fqydlc_data.Co2bz;
                                data.STD_NO = fqydlc_data.Nobz;
                                data.STD_O2 = "0";
                                data.MEA_HC = fqydlc_data.Hcclz;
                                data.MEA_CO = fqydlc_data.Coclz;
                                data.MEA_CO2 = fqydlc_data.Co2clz;
                                data.MEA_NO = fqydlc_data.Noclz;
                                data.MEA_O2 = "0";
                                data.PEF = fqydlc_data.Pef;
                                data.Result = fqydlc_data.Bdjg;
                                string upmsg;
                                string uperr;
                                System.Data.DataTable updata;
                                mainPanel.sysocket.UploadAnalyzerLowGasTest(data, null, out upmsg, out uperr, out updata);
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "辽宁营口")
                            {
                                // jcrq is the current time and jckssj is Starttime reformatted.
                                // init_equipment is called with the configured IP and PORT right
                                // before each upload, so the socket target is set on every send.
                                NeusoftUtil.LowStandardGasCheck data = new NeusoftUtil.LowStandardGasCheck();
                                data.jcrq = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                data.jckssj = System.DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss");
                                data.c3h8nd = fqydlc_data.C3H8;
                                data.cond = fqydlc_data.Cobz;
                                data.co2nd = fqydlc_data.Co2bz;
                                data.nond = fqydlc_data.Nobz;
                                data.o2nd = "0";
                                data.hcjcz = fqydlc_data.Hcclz;
                                data.cojcz = fqydlc_data.Coclz;
                                data.co2jcz = fqydlc_data.Co2clz;
                                data.nojcz = fqydlc_data.Noclz;
                                data.o2jcz = "0";
                                data.pef = fqydlc_data.Pef;
                                data.jcjg = fqydlc_data.Bdjg;
                                string msg;
                                string err;
                                mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                mainPanel.neusoftsocket.UploadLowStandardGasCheck(data, out msg, out err);
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                string msg;
                                string err;
                                // Two uploads share msg and err, so the second overwrites the
                                // first's output. The second sends the NOx conversion rate as
                                // text, "0" when crdata is null, and a literal "0".
                                mainPanel.neusoftv50.UploadLowStandardGasCheck(fqydlc_data, dataseconds_fqydlc, out msg, out err);
                                mainPanel.neusoftv50.UploadFqyDdjc(fqydlc_data, crdata == null ? "0" : crdata.NOCR.ToString(), "0", dataseconds_fqydlc, out msg, out err);
                            }
                            else
                            {
                                // Any AREA value not matched above falls back to this block, which
                                // builds and sends the same structure as the "辽宁营口" branch.
                                NeusoftUtil.LowStandardGasCheck data = new NeusoftUtil.LowStandardGasCheck();
                                data.jcrq = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                data.jckssj = System.DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss");
                                data.c3h8nd = fqydlc_data.C3H8;
                                data.cond = fqydlc_data.Cobz;
                                data.co2nd = fqydlc_data.Co2bz;
                                data.nond = fqydlc_data.Nobz;
                                data.o2nd = "0";
                                data.hcjcz = fqydlc_data.Hcclz;
                                data.cojcz = fqydlc_data.Coclz;
                                data.co2jcz = fqydlc_data.Co2clz;
                                data.nojcz = fqydlc_data.Noclz;
                                data.o2jcz = "0";
                                data.pef = fqydlc_data.Pef;
                                data.jcjg = fqydlc_data.Bdjg;
                                string msg;
                                string err;
                                mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                mainPanel.neusoftsocket.UploadLowStandardGasCheck(data, out msg, out err);
                            }
                        }
                        // This branch relies on the surrounding isNetUsed check. The operator id
                        // is looked up from the user name, and on failure the returned error code
                        // and message are logged.
                        if (mainPanel.NetMode == "安徽联网")
                        {
                            int ecode = 0;
                            string emsg = "";
                            if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_low(mainPanel.lineid, fqydlc_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), out ecode, out emsg))
                            {
                                INIIO.saveLogInf("[上传废气仪低量程检查信息]:失败\r\n错误代码：" + ecode.ToString() + "\r\n错误信息：" + emsg);
                            }
                            else
                            {
                                INIIO.saveLogInf("[上传废气仪低量程检查信息]:成功\r\n");
                            }
                        }

                        if (mainPanel.NetMode == "龙游联网")
                        {
                            // The keys are all distinct, so Hashtable.Add does not throw for a
                            // duplicate key. Values are stored as given, mostly strings from
                            // fqydlc_data.
                            Hashtable htLyResult = new Hashtable();
                            htLyResult.Add("typecode", "1");
                            htLyResult.Add("stationcode", mainPanel.stationid);
                            htLyResult.Add("testline", mainPanel.lineid);
                            // Only the text before the first underscore is sent. "A1_03" becomes
                            // "A1", and a value without an underscore is sent whole.
                            htLyResult.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            htLyResult.Add("testdevicetype", "2");
                            htLyResult.Add("testdevicename", "五气分析仪");
                            htLyResult.Add("opcode", "21");
                            htLyResult.Add("operator", mainPanel.nowUser.userName);
                            htLyResult.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            htLyResult.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            htLyResult.Add("opetime", fqydlc_data.Endtime);
                            htLyResult.Add("opstime", fqydlc_data.Starttime);
                            // Only "不合格" or "0" count as failure here, so any other Bdjg value,
                            // including an empty one, is sent as "1".
                            htLyResult.Add("result", fqydlc_data.Bdjg == "不合格" || fqydlc_data.Bdjg == "0" ? "0" : "1");
                            htLyResult.Add("memo", "");
                            htLyResult.Add("extnum", "1");
                            htLyResult.Add("extn01", fqydlc_data.C3H8);
                            htLyResult.Add("extn02", fqydlc_data.Cobz);
                            htLyResult.Add("extn03", fqydlc_data.Co2bz);
                            htLyResult.Add("extn04", fqydlc_data.Nobz);
                            htLyResult.Add("extn05", fqydlc_data.O2bz);
                            htLyResult.Add("extn06", fqydlc_data.Hcclz);
                            htLyResult.Add("extn07", fqydlc_data.Coclz);
                            htLyResult.Add("extn08", fqydlc_data.Co2clz);
                            htLyResult.Add("extn09", fqydlc_data.Noclz);
                            htLyResult.Add("extn10", fqydlc_data.O2clz);
                            htLyResult.Add("extn11", fqydlc_data.Pef);
                            string upmsg = "";
                            // The upload's bool result chooses between the success and failure log
                            // lines; upmsg carries the failure text.
                            if (mainPanel.lanvora_control.UploadSelfCheckData(htLyResult, ref upmsg))
                            {
                                INIIO.saveLogInf("龙游联网废气仪单点低气自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("龙游联网废气仪单点低气自检上传失败：" + upmsg);
                            }
                        }
                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            Hashtable htJxsrResult = new Hashtable();
                            htJxsrResult.Add("tsNo", mainPanel.stationid);
                            htJxsrResult.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            // checkType is stored as the integer 1, while the pass flag below is a
                            // string.
                            htJxsrResult.Add("checkType", 1);
                            htJxsrResult.Add("checkTimeStart", DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss"));
                            htJxsrResult.Add("checkTimeEnd", DateTime.Parse(fqydlc_data.Endtime).ToString("yyyy-MM-dd HH:mm:ss"));
                            htJxsrResult.Add("hCTag", fqydlc_data.C3H8);
                            htJxsrResult.Add("cOTag", fqydlc_data.Cobz);
                            htJxsrResult.Add("cO2Tag", fqydlc_data.Co2bz);
                            htJxsrResult.Add("nOTag", fqydlc_data.Nobz);
                            htJxsrResult.Add("o2Tag", fqydlc_data.O2bz);
                            htJxsrResult.Add("hCCheckResult", fqydlc_data.Hcclz);
                            htJxsrResult.Add("cOCheckResult", fqydlc_data.Coclz);
                            htJxsrResult.Add("cO2CheckResult", fqydlc_data.Co2clz);
                            htJxsrResult.Add("nOCheckResult", fqydlc_data.Noclz);
                            htJxsrResult.Add("o2CheckResult", fqydlc_data.O2clz);
                            htJxsrResult.Add("pEF", fqydlc_data.Pef);
                            // Same pass rule as the previous platform: "1" unless Bdjg is "不合格" or
                            // "0".
                            htJxsrResult.Add("checkResult", fqydlc_data.Bdjg == "不合格" || fqydlc_data.Bdjg == "0" ? "0" : "1");
                            htJxsrResult.Add("remark", "");
                            // The same table is sent twice, first under "FXYDLC" and then under
                            // "FXY". The second send runs whatever the first returned. Each
                            // failure is logged and shown in a modal box with the client's
                            // ErrorInfo.
                            if (mainPanel.jxsr_web_control.UploadSelfCheckData("FXYDLC", htJxsrResult))
                            {
                                INIIO.saveLogInf("江西上饶联网废气仪低标气自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("江西上饶联网废气仪低标气自检上传失败："+mainPanel.jxsr_web_control.ErrorInfo);
                                MessageBox.Show("废气仪低标气自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                            if (mainPanel.jxsr_web_control.UploadSelfCheckData("FXY", htJxsrResult))
                            {
                                INIIO.saveLogInf("江西上饶联网分析仪自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("江西上饶联网分析仪自检上传失败："+mainPanel.jxsr_web_control.ErrorInfo);
                                MessageBox.Show("废气仪分析仪上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                        }
                        if (mainPanel.NetMode == "星盾联网")
                        {
                        }
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "真远科技联网")
                        {
                            // The client gets the line id, the user name, the literal "1" and the
                            // full check record. Its code and message come back through the shared
                            // error buffers and are written to the log.
                            if(mainPanel.zy_web_control.writeSelfCheck_Fqfxy(mainPanel.lineid,mainPanel.nowUser.userName,"1",fqydlc_data,out err_msg,out err_info))
                            {
                                INIIO.saveLogInf("发送废气仪低量程检查信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送废气仪低量程检查信息失败,code=" + err_msg + ",msg=" + err_info);
                            }
                        }
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "长沙联网")
                        {
                            // Two sends run one after the other, and the second runs whatever the
                            // first returned. Both write into the shared err_msg and err_info, so
                            // the second overwrites the first.
                            if (!mainPanel.csinter.sendFxyLowCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqydlc_data, out err_msg, out err_info))
                            {
                                INIIO.saveLogInf("发送废气仪低量程检查信息成功");
                            }
                            else { INIIO.saveLogInf("发送废气仪低量程检查信息失败,code=" + err_msg + ",msg=" + err_info); }
                            if (!mainPanel.csinter.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqydlc_data, out err_msg, out err_info))
                            {
                                INIIO.saveLogInf("发送废气仪检查信息成功");
                            }
                            else { INIIO.saveLogInf("发送废气仪检查信息失败,code=" + err_msg + ",msg=" + err_info); }
                        }
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "大理联网")
                        {
                            // The day's count for this check type is read once and given to both
                            // sends below, so they carry the same number.
                            int todaycount = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[(int)enum_zjlx.zj_fqylow]);
                            if (dataseconds_fqydlc != null && dataseconds_fqydlc.Rows.Count > 0)
                            {
                                // The process rows go only when the per-second table has rows. The
                                // summary send below runs either way, and each failure appears in
                                // its own modal box.
                                if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_fqydlc, daliInterface.enum_dalizjlx.zj_fqylow, todaycount, mainPanel.nowUser.userName, out err_msg, out err_info))
                                {
                                    MessageBox.Show("发送zj_fqylow自检过程数据失败\r\ncode:" + err_msg + "\r\nmsg:" + err_info);
                                }
                            }
                            if (!mainPanel.daliinterface.sendFQYDDLowData(fqydlc_data, daliInterface.enum_dalizjlx.zj_fqylow, todaycount, mainPanel.nowUser.userName, out err_msg, out err_info))
                            {
                                MessageBox.Show("发送zj_fqylow自检信息失败\r\ncode:" + err_msg + "\r\nmsg:" + err_info);
                            }
                        }
                        else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                        {
                            try
                            {
                                // The literals "03" and "06" are passed through as set. BeginTime
                                // comes from Starttime, and EndTime is the current time.
                                XB_BD_PUBLIC_DATA towDayCheckData = new XB_BD_PUBLIC_DATA();
                                towDayCheckData.DevID = "03";
                                towDayCheckData.Items = "06";
                                towDayCheckData.BeginTime = DateTime.Parse(fqydlc_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss");
                                towDayCheckData.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                // The environment readings are formatted with one decimal place,
                                // so 23.456 becomes "23.5".
                                towDayCheckData.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                towDayCheckData.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                towDayCheckData.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                towDayCheckData.Operator = mainPanel.xbLoginUserName;
                                towDayCheckData.CylinderNumber = fqydlc_data.BqNo;
                                // Only the gas-analyzer slot and the per-second table slot are
                                // filled; every other check slot is null. A false return is
                                // logged, and an exception is caught just below and logged.
                                if (!mainPanel.xbsocket.Send_Daily_Check_Result(towDayCheckData, null, null, null, null, null, null, fqydlc_data, null,
                                    null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, dataseconds_fqydlc, ref err_msg, ref err_info))
                                {
                                    INIIO.saveLogInf("发送废气仪量程检查命令失败,code"+err_msg+",msg:"+err_info);
                                }

                            }
                            catch (Exception e)
                            {
                                INIIO.saveLogInf("发送废气仪量程检查命令异常:"+e.Message);
                            }
                        }
                        else if (mainPanel.NetMode == "安车联网")
                        {
                            // Nothing is sent when fqydlc_data is null. Success needs both a true
                            // return and a returned code of exactly "1"; anything else shows and
                            // logs msg.
                            if (fqydlc_data != null)
                            {
                                string code = "";
                                string msg = "";
                                if (mainPanel.anche.SendSelfCheck("FQYDDDQ", fqydlc_data, dataseconds_fqydlc, mainPanel.nowUser.userName, ref code, ref msg) && code == "1")
                                    INIIO.saveLogInf("安车联网2022废气分析仪单点检查（低标气）上传成功");
                                else
                                {
                                    MessageBox.Show("安车联网2022废气分析仪单点检查（低标气）上传失败：" + msg);
                                    INIIO.saveLogInf("安车联网2022废气分析仪单点检查（低标气）上传失败：" + msg);
                                }
                            }
                        }
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            // The pass flag is true only for Bdjg "1" or "合格", so any other value,
                            // null included, is sent as a failure. This is stricter than the
                            // string pass rule used by the earlier Hashtable uploads.
                            if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.zj_fqylow,
                                DateTime.Parse(fqydlc_data.Starttime),
                                DateTime.Parse(fqydlc_data.Endtime),
                                fqydlc_data.Bdjg == "1" || fqydlc_data.Bdjg == "合格",
                                ref err_msg, ref err_info))
                            {
                                INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.zj_fqylow] + "]成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)enum_zjlx.zj_fqylow] + "]失败,code=" + err_msg + ",msg=" + err_info);
                            }
                            // The detailed check record is sent after the status call, whatever
                            // the status call returned, and overwrites the shared error buffers.
                            if (mainPanel.hy_web_control.writeSelfCheck_Fqfxydd(mainPanel.lineid, mainPanel.nowUser.userName, "1", fqydlc_data, out err_msg, out err_info))
                            {
                                INIIO.saveLogInf("发送废气仪低量程检查信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送废气仪低量程检查信息失败,code=" + err_msg + ",msg=" + err_info);
                            }
                        } else if (mainPanel.NetMode == "潍坊联网")
                        {
                            string orderid = "";
                            string upErr = "";
                            // The client gets the literals "3" and "1" and fills orderid and upErr
                            // by reference. The bool result only chooses which log line is
                            // written.
                            if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqydlc_data, "3", "1", ref orderid, ref upErr))
                            {
                                INIIO.saveLogInf("发送分析仪检查信息失败：" + orderid);
                            }
                            else
                            {
                                INIIO.saveLogInf("发送分析仪检查信息成功");
                            }
                        }
                    }
                    // This point is reached after any successful insert, whether the check passed
                    // or failed and whatever the uploads did.
                    Msg = "废气仪低量程自检数据保存成功";
                    return true;
                }
                else
                {
                    // A non-positive id from the insert leaves saved false and returns without any
                    // uploads.
                    Msg = "废气仪低量程自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "废气仪低量程自检数据保存成功" : "废气仪低量程自检数据保存失败";
                // An exception before the insert returns, such as from the model constructor or
                // the save call, leaves saved false, so the failure message is returned.
                return saved;
            }
        }
    }
}
