/*
 * Stores a finished opacity smoke meter self-check and reports it to whichever networking platform
 * is configured. SaveYdjData turns the form's ydj_data into a record and saves it. It continues
 * only when that save returns a positive index: it reorders and stores the per-second rows of
 * dataseconds_ydj under that index, updates the last check date when the record passed, and then
 * runs the upload block that matches mainPanel.NetMode. ydj_data and dataseconds_ydj are fields of
 * the form, and the only change made to them here is the column order of dataseconds_ydj. Upload
 * outcomes are logged or shown in message boxes but never change the boolean result, which depends
 * on the main save alone.
 */
using System;
using carinfo = carinfor;
using System.Collections;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// Builds the smoke meter self-check record from ydj_data and saves it. If there are
        /// per-second rows, they are saved under the new record's index. A pass updates the last
        /// check date, and the result is then uploaded to whichever network mode is configured.
        /// Returns true whenever the main record was saved, whatever the uploads did. Returns false
        /// when the save returned zero or less, or when an exception reached the outer catch before
        /// the main record was saved.
        /// </summary>
        private bool SaveYdjData(ref string Msg)
        {
            // Set to true as soon as the main record is stored, before any process-row save or
            // upload runs. The outer catch reads it to pick the return value. An exception from
            // any later step still reports success, while one from the constructor or the main
            // save reports failure.
            bool saved = false;
            try
            {
                // Combines this form's station, line and device ids with the fixed type code "6",
                // the current user's name and the measured ydj_data into one record. The same "6"
                // is passed to UpdateSelfCheckDate below, so the saved record and the date update
                // refer to the same check type. An exception here leaves saved false, so the outer
                // catch returns false.
                SYS_MODEL.SelfCheckDataModel2019 selfcheck_data = new SYS_MODEL.SelfCheckDataModel2019(
                    station_id, line_id, ydj_id, "6",
                    mainPanel.nowUser.userName,
                    ydj_data //外部传入的数据
                );
                #region //保存数据到数据库
                // SaveSelfCheckData returns the new record's index, which is used twice: as the
                // success test just below, and as the key under which the per-second rows are
                // saved. isNetUsed is passed through unchanged, and its effect is decided inside
                // that method.
                int save_selfcheck_index = save_selfcheck_data.SaveSelfCheckData(selfcheck_data, mainPanel.isNetUsed);
                // An index of zero or less counts as a failed save. The else branch sets the
                // failure message and returns false at once, so that record gets no process rows,
                // no date update and no upload.
                if (save_selfcheck_index > 0)
                {
                    saved = true;
                    // This try has an empty catch. Any failure in the column reordering, the
                    // process-row save or the process upload is dropped without a log entry or
                    // message, and the method goes on to the date update and the uploads.
                    try
                    {
                        // Process rows are handled only when the table exists and holds at least
                        // one row. A null or empty table goes to the else branch, which at most
                        // writes a log line.
                        if (dataseconds_ydj != null && dataseconds_ydj.Rows.Count > 0)
                        {
                            // The six SetOrdinal calls move Time, TimeCount, Status, K, N and Ns
                            // to positions 0 to 5 in that order, so SaveSelfCheckProcessData gets
                            // the same leading layout whatever order the columns were added in.
                            // The table is changed in place, so the table upload further down sees
                            // the new order too. If one of these names is missing, Columns returns
                            // null and SetOrdinal throws, and the empty catch then skips the save
                            // and the upload.
                            dataseconds_ydj.Columns["Time"].SetOrdinal(0);
                            dataseconds_ydj.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_ydj.Columns["Status"].SetOrdinal(2);
                            dataseconds_ydj.Columns["K"].SetOrdinal(3);
                            dataseconds_ydj.Columns["N"].SetOrdinal(4);
                            dataseconds_ydj.Columns["Ns"].SetOrdinal(5);
                            // Each row is stored under save_selfcheck_index, the index returned by
                            // the main save, which ties the per-second rows to the record just
                            // written.
                            save_selfcheck_data.SaveSelfCheckProcessData(save_selfcheck_index, dataseconds_ydj);
                            //上传中科宇图  2018-6-27 add
                            if (mainPanel.isNetUsed)
                            {
                                // Only this NetMode value, combined with the 武汉 add value, uploads
                                // the process rows in this block. Every other mode or add value
                                // gets no process-row upload here.
                                if(mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "武汉")
                                    {
                                        string result11 = "";
                                        string resultString11 = "";
                                        // The table is sent together with 0 and the two label
                                        // values LabelValueN50 and LabelValueN70. result11 is only
                                        // written to the log, resultString11 is not read, and
                                        // neither affects what the method returns.
                                        mainPanel.zkytWh.uploadSelfProcess_YDJ(dataseconds_ydj,0,ydj_data.LabelValueN50,ydj_data.LabelValueN70,ref result11,ref resultString11);
                                        ini.INIIO.saveLogInf("上传烟度计自检过程数据:result=" + result11);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no process rows, a log line is written only under the same mode
                            // and add value that would have uploaded them. Other configurations
                            // leave no record of the empty table.
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网" && mainPanel.zkytwebinf.add == "武汉")
                                ini.INIIO.saveLogInf("无烟度计自检过程数据");
                        }
                    }
                    catch
                    {
                    }
                    // The pass test reads ZJJG from the saved model rather than ydj_data.Zjjg, and
                    // accepts exactly "1" or "合格". Any other value, an empty string included,
                    // skips the date update but not the uploads below.
                    if (selfcheck_data.ZJJG == "1" || selfcheck_data.ZJJG == "合格")
                    {
                        string result1 = "";
                        // UpdateSelfCheckDate stores CheckTimeEnd as the last check date for this
                        // station, line and type "6". A return above zero counts as success and
                        // does nothing more. Zero or less shows result1 in a modal message box,
                        // and after it is closed the method carries on with the uploads.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "6", selfcheck_data.CheckTimeEnd, ref result1) > 0)
                        {
                        }
                        else
                            MessageBox.Show(result1);
                    }
                    //上传联网信息
                    if (mainPanel.isNetUsed)
                    {
                        // Each upload block below compares NetMode with a different literal, so
                        // one value runs at most one block. They are separate if statements rather
                        // than one else chain, except the last pair. Some blocks have their own
                        // try and log exceptions; the others let exceptions reach the outer catch.
                        if (mainPanel.NetMode == "中科宇图联网")
                        {
                            // The try covers every add branch, including the DateTime.Parse calls
                            // on CheckTimeStart and CheckTimeEnd. An unparseable time or a failing
                            // call is therefore logged below instead of reaching the outer catch.
                            try
                            {
                                ini.INIIO.saveLogInf("联网信息：上传烟度计自检");
                                string result = "";
                                string resultString = "";
                                // Each branch builds a request from the same ydj_data fields and
                                // hands its reply, with the two ref strings, to
                                // xmlanalysis.ReadACKString. The add value chooses the client
                                // object and, for the 2022 variants, the argument layout. The
                                // common layout is: regcode, "1", the 50 and 70 label values, the
                                // measured N501 and N701, their two errors, Zjjg, the start and
                                // end times as "yyyy-MM-dd HH:mm:ss", and an empty string.
                                if (mainPanel.zkytwebinf.add == "成都")
                                {
                                    // veltaDexface serves this add value. The string it returns is
                                    // what ReadACKString parses, so if the call throws, nothing is
                                    // parsed and the catch below logs the exception.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexface.ydjSelfcheck(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "其他")
                                {
                                    // Same arguments as the branch above, sent through
                                    // veltaDexfaceOther.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceOther.ydjSelfcheck(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "辽宁朝阳")
                                {
                                    // Same argument layout, sent through zkytCy.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytCy.ydjSelfcheck(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "荆州")
                                {
                                    // Same argument layout, sent through zkytJz.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.ydjSelfcheck(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "云南保山")
                                {
                                    // veltaDexfaceYnbs names the call ydjzj but takes the same
                                    // arguments as ydjSelfcheck above.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceYnbs.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "湖南怀化")
                                {
                                    // Same layout and method name as the branch above, sent
                                    // through zkythh.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkythh.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2018")
                                {
                                    // Same layout again, sent through zkytKm2018.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2018.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // The 2022 layout is different. It starts with the check date
                                    // as "yyyyMMdd" taken from CheckTimeStart, then the start and
                                    // end times as "yyyyMMddHHmmss". Next, for the 50 point and
                                    // then the 70 point, come the label value, the error, the
                                    // measured value and a fixed 1. It ends with Zjjg, an empty
                                    // string and the current user's name. Here the error comes
                                    // before the measured value, the reverse of the older layout.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMdd"),
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                        ydj_data.LabelValueN50,
                                        ydj_data.Error501,
                                        ydj_data.N501,1,
                                        ydj_data.LabelValueN70,
                                        ydj_data.Error701,
                                        ydj_data.N701,1,
                                        ydj_data.Zjjg,
                                        "",
                                        mainPanel.nowUser.userName), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // Same 2022 layout as the branch above, sent through
                                    // zkytQj2022.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMdd"),
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                        ydj_data.LabelValueN50,
                                        ydj_data.Error501,
                                        ydj_data.N501, 1,
                                        ydj_data.LabelValueN70,
                                        ydj_data.Error701,
                                        ydj_data.N701, 1,
                                        ydj_data.Zjjg,
                                        "",
                                        mainPanel.nowUser.userName), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2018")
                                {
                                    // Back to the older layout, sent through zkytQj2018.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2018.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明")
                                {
                                    // Older layout again, sent through zkytKm. The add tests are
                                    // exact string matches, so this one placed after the two 昆明
                                    // variants cannot catch their values.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm.ydjzj(
                                        mainPanel.zkytwebinf.regcode,
                                        "1",
                                        ydj_data.LabelValueN50,
                                        ydj_data.LabelValueN70,
                                        ydj_data.N501,
                                        ydj_data.N701,
                                        ydj_data.Error501,
                                        ydj_data.Error701,
                                        ydj_data.Zjjg,
                                        DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                        DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref result, ref resultString);
                                }
                                else if (mainPanel.zkytwebinf.add == "武汉")
                                    mainPanel.zkytWh.uploadSelfCheck_YDJ(ydj_data, ref result, ref resultString);
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                    mainPanel.zkytHh.uploadSelfCheck_YDJ(ydj_data, ref result, ref resultString);
                                // The two clients just above take the whole ydj_data object and
                                // fill result themselves, without ReadACKString. This log line
                                // runs after any branch that did not throw, whatever result holds.
                                // When no add value matched, result is still the empty string.
                                ini.INIIO.saveLogInf("联网信息：上传烟度计自检成功:result=" + result);
                            }
                            catch (Exception ex)
                            {
                                // Only ex.Message is logged. The exception goes no further, so the
                                // return value still reports the saved record.
                                ini.INIIO.saveLogInf("联网信息：上传烟度计自检异常:" + ex.Message);
                            }
                        }
                        // AREA picks one of three paths: one that only logs and sends nothing, the
                        // V5.0 path with one request per point, and a default path that sends a
                        // single request built from one point.
                        if (mainPanel.NetMode == "东软联网")
                        {
                            if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                            {
                                ini.INIIO.saveLogInf("联网信息：辽宁鞍山版本不上传烟度计");
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                try
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传烟度计自检");
                                    string result = "";
                                    string resultString = "";
                                    // On the V5.0 path, each point whose label value is above zero
                                    // gets its own request, numbered 1 to 4 for the 30, 50, 70 and
                                    // 80 points. result and resultString are reused across the
                                    // calls, so each log line shows the reply of the call just
                                    // before it. An exception from one call skips all later
                                    // points.
                                    if (ydj_data.LabelValueN30 > 0)
                                    {
                                        mainPanel.neusoftv50.UploadSmokemeterCalRequest(ydj_data, 1, ref result, ref resultString);
                                        ini.INIIO.saveLogInf("联网信息：上传烟度计[30%]自检成功:result=" + result);
                                    }
                                    if (ydj_data.LabelValueN50 > 0)
                                    {
                                        mainPanel.neusoftv50.UploadSmokemeterCalRequest(ydj_data, 2, ref result, ref resultString);
                                        ini.INIIO.saveLogInf("联网信息：上传烟度计[30%]自检成功:result=" + result);
                                    }
                                    if (ydj_data.LabelValueN70 > 0)
                                    {
                                        mainPanel.neusoftv50.UploadSmokemeterCalRequest(ydj_data, 3, ref result, ref resultString);
                                        ini.INIIO.saveLogInf("联网信息：上传烟度计[30%]自检成功:result=" + result);
                                    }
                                    if (ydj_data.LabelValueN80 > 0)
                                    {
                                        mainPanel.neusoftv50.UploadSmokemeterCalRequest(ydj_data, 4, ref result, ref resultString);
                                        ini.INIIO.saveLogInf("联网信息：上传烟度计[30%]自检成功:result=" + result);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传烟度计自检异常:" + ex.Message);
                                }
                            }
                            else
                            {
                                try
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传烟度计自检");
                                    string result = "";
                                    string resultString = "";
                                    // A single request object is filled, and each later point with
                                    // a positive label value overwrites Nominal, Check and Result.
                                    // Only the highest such point among 30, 50, 70 and 80 is
                                    // therefore sent. For example, with label values 0, 50, 70 and
                                    // 0 the request carries LabelValueN70, N701 and Pd701. If no
                                    // label value is above zero, only StartTime is set.
                                    NeusoftUtil.UploadSmokemeterCal uploadsmocal = new NeusoftUtil.UploadSmokemeterCal();
                                    uploadsmocal.StartTime = DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                    if (ydj_data.LabelValueN30 > 0)
                                    {
                                        // The "0.00" format rounds to two decimals, so a label
                                        // value of 49.996 is sent as "50.00".
                                        uploadsmocal.Nominal = ydj_data.LabelValueN30.ToString("0.00");
                                        uploadsmocal.Check = ydj_data.N301.ToString("0.00");
                                        uploadsmocal.Result = ydj_data.Pd301;
                                    }
                                    if (ydj_data.LabelValueN50 > 0)
                                    {
                                        uploadsmocal.Nominal = ydj_data.LabelValueN50.ToString("0.00");
                                        uploadsmocal.Check = ydj_data.N501.ToString("0.00");
                                        uploadsmocal.Result = ydj_data.Pd501;
                                    }
                                    if (ydj_data.LabelValueN70 > 0)
                                    {
                                        uploadsmocal.Nominal = ydj_data.LabelValueN70.ToString("0.00");
                                        uploadsmocal.Check = ydj_data.N701.ToString("0.00");
                                        uploadsmocal.Result = ydj_data.Pd701;
                                    }
                                    if (ydj_data.LabelValueN80 > 0)
                                    {
                                        uploadsmocal.Nominal = ydj_data.LabelValueN80.ToString("0.00");
                                        uploadsmocal.Check = ydj_data.N801.ToString("0.00");
                                        uploadsmocal.Result = ydj_data.Pd801;
                                    }
                                    // init_equipment is called with the configured IP and PORT
                                    // right before the request goes out through the same
                                    // neusoftsocket object.
                                    mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                    mainPanel.neusoftsocket.UploadSmokemeterCalRequest(uploadsmocal, ref result, ref resultString);
                                    ini.INIIO.saveLogInf("联网信息：上传烟度计自检成功:result=" + result);

                                }
                                catch (Exception ex)
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传烟度计自检异常:" + ex.Message);
                                }
                            }
                        }
                        // Two records are sent, first with the 30 point values and then with the
                        // 50 point values. The 70 and 80 points are not sent in this mode. errcode
                        // and errmsg are not reset between the two calls, so anything the first
                        // call leaves in them stays unless the second call overwrites it. This
                        // block has no try, so an exception reaches the outer catch.
                        if (mainPanel.NetMode == "安徽联网")
                        {
                            int errcode = 0; string errmsg = "";
                            // getOperatorID turns the current user name into the operator id sent
                            // here. The start and end times are passed as the raw strings from
                            // ydj_data, with no DateTime.Parse.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_YDJLGPJC(mainPanel.lineid,
                                ydj_data.CheckTimeStart,
                                ydj_data.CheckTimeEnd,
                                ydj_data.Error301,
                                ydj_data.Error301,
                                ydj_data.Pd301, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName),
                                ref errcode, ref errmsg))
                            {
                                // A false return logs the code and the message, and success logs a
                                // short line. Neither outcome stops the second call.
                                ini.INIIO.saveLogInf("[上传烟度计30%检查信息]:失败\r\n错误代码：" + errcode + "\r\n错误信息：" + errmsg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传烟度计30%检查信息]:成功\r\n");
                            }
                            if (!mainPanel.ahinterface.Send_SELFCHECK_YDJLGPJC(mainPanel.lineid,
                                ydj_data.CheckTimeStart,
                                ydj_data.CheckTimeEnd,
                                ydj_data.Error501,
                                ydj_data.Error501, ydj_data.Pd501, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName),
                                ref errcode, ref errmsg))
                            {
                                ini.INIIO.saveLogInf("[上传烟度计50%检查信息]:失败\r\n错误代码：" + errcode + "\r\n错误信息：" + errmsg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传烟度计50%检查信息]:成功\r\n");
                            }
                        }
                        if (mainPanel.NetMode == "安车联网")
                        {
                            string uploadMsg = "";
                            string uploadCode = "";
                            // Success needs both a true return and uploadCode equal to "1".
                            // Because && short-circuits, uploadCode is not checked when the call
                            // returns false. The third argument is null.
                            if (mainPanel.anche.SendSelfCheck("YDJ", ydj_data, null, mainPanel.nowUser.userName, ref uploadCode, ref uploadMsg) && uploadCode == "1")
                                ini.INIIO.saveLogInf("安车联网2022烟度计检查上传成功");
                            else
                            {
                                // Any failure is shown in a modal message box and also logged,
                                // both with the same uploadMsg text.
                                MessageBox.Show("安车联网2022烟度计检查上传失败：" + uploadMsg);
                                ini.INIIO.saveLogInf("安车联网2022烟度计检查上传失败：" + uploadMsg);
                            }
                        }
                        if (mainPanel.NetMode == "江西联网")
                        {
                            // The record lists two points. Rated, actual and error values 1 come
                            // from the 50 point and values 2 from the 70 point, which is why
                            // checkNumber is "2". The failure reason and the connection, preheat,
                            // zero and range flags are sent as empty strings.
                            JxWebClient.jxYdjCheckdata ydjcheck = new JxWebClient.jxYdjCheckdata();
                            ydjcheck.testInstitutionId = mainPanel.stationid;//检测机构编码
                            ydjcheck.testLineId = mainPanel.jxwebinf.lineid;//检测线编码
                            // checkDate is the date when this code runs, not the date in
                            // CheckTimeStart. A check that started before midnight and is saved
                            // after it is reported under the later day.
                            ydjcheck.checkDate = System.DateTime.Now.ToString("yyyy-MM-dd");//自检日期
                            ydjcheck.statusFlag = "1";//自检状态 
                            // "通过", "1" and "合格" give "1". Every other value gives "0".
                            ydjcheck.resultFlag = (ydj_data.Zjjg=="通过" || ydj_data.Zjjg=="1" || ydj_data.Zjjg=="合格")?"1":"0";//1:通过 0:未通过
                            ydjcheck.failureReason = "";//未通过原因
                            ydjcheck.flagConnect = "";//连接检查 1有，0无
                            ydjcheck.flagPreheat = "";//	预热	1有，0无
                            ydjcheck.flagZero = "";//零点	1有，0无
                            ydjcheck.flagRange = "";//量程	1有，0无
                            ydjcheck.checkNumber = "2";
                            // The numbers are turned into strings with the default ToString, so no
                            // fixed number of decimals is applied here, unlike the "0.00" formats
                            // used in other blocks.
                            ydjcheck.ratedValue1 = ydj_data.LabelValueN50.ToString();
                            ydjcheck.actualValue1 = ydj_data.N501.ToString();
                            ydjcheck.errorValue1 = ydj_data.Error501.ToString();
                            ydjcheck.ratedValue2 = ydj_data.LabelValueN70.ToString();
                            ydjcheck.actualValue2 = ydj_data.N701.ToString();
                            ydjcheck.errorValue2 = ydj_data.Error701.ToString();
                            string errcode = "";
                            string errmsg = "";
                            // 8 is passed as the first argument to sendSelfCheckData. On a false
                            // return, the code and message are shown in a message box titled 错误提示,
                            // while the log records only that the call failed.
                            if (!mainPanel.jxinterface.sendSelfCheckData(8, ydjcheck, ref errcode, ref errmsg))
                            {
                                MessageBox.Show("sendSelfCheckData上传服务器失败\r\n" + "code=" + errcode + "\r\n" + "msg=" + errmsg, "错误提示");
                                ini.INIIO.saveLogInf("江西联网信息：sendSelfCheckData上传服务器失败");
                            }
                        }
                        if (mainPanel.NetMode == "南华联网")
                        {
                            // Hashtable.Add throws on a duplicate key, so each key can be added
                            // only once; all keys here differ. Judge carries ydj_data.Zjjg
                            // unchanged, while SelfTestTime is the current time rather than the
                            // check time.
                            Hashtable htSelfCheck = new Hashtable();
                            htSelfCheck.Add("Judge", ydj_data.Zjjg);//"判 定 结 论"
                            htSelfCheck.Add("SelfTestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//"查 验 时 间"
                            htSelfCheck.Add("Operator", mainPanel.nowUser.userName);//"操 作 员"
                            htSelfCheck.Add("LineNumber", mainPanel.nhwebinf.lineid);//"检 测 线 编 号"
                            htSelfCheck.Add("EquipmentNumber", mainPanel.equipmodel.YDJBH);//"检 测 设 备 编 号"
                            htSelfCheck.Add("EquipmentModel", mainPanel.equipmodel.YDJXH);//"检 测 设 备 型 号"
                            htSelfCheck.Add("EquipmentName", "不透光烟度计");//"检 测 设 备 名 称"
                            // ComChk, WarmUp and Zero are fixed at "1". CountChk "2" matches the
                            // two point groups below, which are taken from the 50 and 70 values.
                            htSelfCheck.Add("ComChk", "1");//"通 讯 检 查 结 果"
                            htSelfCheck.Add("WarmUp", "1");// "预 热 结 果" 
                            htSelfCheck.Add("Zero", "1");// "零 点 检 查 结 果" 
                            // "不合格" or "0" gives "0", as in the branches further down.
                            htSelfCheck.Add("RangeChk", ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1");// "量 程 检 查 结 果" 
                            htSelfCheck.Add("CountChk", "2");// "检 测 次 数 " 
                            htSelfCheck.Add("OpaSetValue1", ydj_data.LabelValueN50.ToString());//"不 透 光 度 标 称 值 1" 
                            htSelfCheck.Add("OpaActValue1", ydj_data.N501.ToString());//"不 透 光 度 实 际 值 1"
                            htSelfCheck.Add("OpaDev1", ydj_data.Error501.ToString());// "不 透 光 度 差 值 1"
                            htSelfCheck.Add("OpaSetValue2", ydj_data.LabelValueN70.ToString());//"不 透 光 度 标 称 值 2" 
                            htSelfCheck.Add("OpaActValue2", ydj_data.N701.ToString());//"不 透 光 度 实 际 值 2"
                            htSelfCheck.Add("OpaDev2", ydj_data.Error701.ToString());// "不 透 光 度 差 值 2"
                            string code = "";
                            string msg = "";
                            int status;
                            // The return value is ignored and nothing is logged, so this method
                            // cannot see the outcome of this upload. code and msg receive values
                            // that are not read afterwards.
                            mainPanel.nhinterface.SendSelfCheckData("UploadSmoChkLoadData", htSelfCheck, out status, out code, out status, out msg);
                        }
                        if (mainPanel.NetMode == "星盾联网")
                        {
                            try
                            {
                                // This block takes its ids from hnhywebinf and sends through
                                // hninterface, and its log lines use the name 衡阳. jcrq is today's
                                // date as "yyyyMMdd", while jckssj comes from CheckTimeStart as
                                // "yyyyMMddHHmmss".
                                string msg = "";
                                Hashtable htSelfCheck = new Hashtable();
                                htSelfCheck.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                htSelfCheck.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                htSelfCheck.Add("jcrq", System.DateTime.Now.ToString("yyyyMMdd"));//检查日期
                                htSelfCheck.Add("jckssj",System.DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMddHHmmss"));//   "查 验 时 间"
                                // Only the 50 point error is sent, as gxsxswc. xysj and yqwdszwc
                                // are added as the integers 1 and 0, not as strings like most
                                // other values.
                                htSelfCheck.Add("gxsxswc", ydj_data.Error501.ToString());
                                htSelfCheck.Add("xysj", 1);
                                htSelfCheck.Add("yqwdszwc", 0);
                                // jcjg maps "不合格" and "0" to "0" and every other Zjjg, an empty
                                // string included, to "1". The later blocks that build a pass flag
                                // use the same test.
                                htSelfCheck.Add("jcjg", ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1");
                                htSelfCheck.Add("bhgsm", "");
                                htSelfCheck.Add("jcry", mainPanel.nowUser.userName);
                                // A false return logs msg. An exception, including one from
                                // DateTime.Parse on CheckTimeStart, is caught and logged below.
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(htSelfCheck, "YDJ", ref msg))
                                    ini.INIIO.saveLogInf("衡阳联网发送烟度计检查失败：" + msg);
                            }
                            catch (Exception E)
                            {
                                ini.INIIO.saveLogInf("衡阳联网发送烟度计检查出错：" + E.Message);
                            }
                        }
                        if (mainPanel.NetMode == "大理联网")
                        {
                            // num comes from GetZJTodayNumber for zjlx[8] and is passed to both
                            // sends, so the process rows and the result carry the same number.
                            int num = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[8]);
                            string resultCode = "";
                            string resultMsg = "";
                            // Process rows are sent only when the table has rows. The table goes
                            // out in whatever column order the reordering above left it.
                            if (dataseconds_ydj != null && dataseconds_ydj.Rows.Count > 0)
                            {
                                // resultCode and resultMsg are out parameters in this call and ref
                                // parameters in the next, so the second call starts with whatever
                                // this one set.
                                if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_ydj, DlWebClient.daliInterface.enum_dalizjlx.YDJ, num, mainPanel.nowUser.userName, out resultCode, out resultMsg))
                                {
                                    MessageBox.Show("发送烟度计自检过程数据失败\r\ncode:" + resultCode + "\r\nmsg:" + resultMsg);
                                }
                            }
                            // The result record is sent whether or not the process upload
                            // succeeded. Each failure shows its own message box with the code and
                            // the message.
                            if (!mainPanel.daliinterface.sendYDJData(ydj_data, DlWebClient.daliInterface.enum_dalizjlx.YDJ, num, mainPanel.nowUser.userName, ref resultCode, ref resultMsg))
                            {
                                MessageBox.Show("发送烟度计自检信息失败\r\ncode:" + resultCode + "\r\nmsg:" + resultMsg);
                            }
                        }
                        if (mainPanel.NetMode == "桂林联网")
                        {
                            // Most values are added as the raw numbers from ydj_data, not as
                            // formatted strings. checkdate is the current date, while
                            // checktimestart and checktimeend come from the check itself.
                            string errCode = "";
                            string errorMsg = "";
                            DataTable dt = new DataTable();
                            Hashtable data = new Hashtable();
                            // Substring(0, 6) throws when stationid is shorter than six
                            // characters. This block has no try, so the exception reaches the
                            // outer catch, which still reports the record as saved, and the later
                            // uploads are skipped. An unparseable check time in the DateTime.Parse
                            // calls below has the same effect.
                            data.Add("citycode", mainPanel.stationid.Substring(0, 6));
                            data.Add("stationcode", mainPanel.stationid);
                            data.Add("scenecode", mainPanel.lineid);
                            data.Add("checkdate", System.DateTime.Now.ToString("yyyy-MM-dd"));
                            data.Add("checktimestart", System.DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("checktimeend", System.DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("zeroresult", "1");
                            data.Add("labelvaluen50", ydj_data.LabelValueN50);
                            data.Add("labelvaluen70", ydj_data.LabelValueN70);
                            data.Add("n50", ydj_data.N501);
                            data.Add("n70", ydj_data.N701);
                            data.Add("error50", ydj_data.Error501);
                            data.Add("error70", ydj_data.Error701);
                            data.Add("checkresult", ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1");
                            data.Add("remark", "");
                            // 1 is passed as the first argument of uploadDemarcateData. The
                            // outcome is only logged, with the code and the message on failure.
                            if (!mainPanel.gxinterface.uploadDemarcateData(1, data, ref errCode, ref errorMsg))
                            {
                                ini.INIIO.saveLogInf("上传分析仪氧量程数据失败\r\n错误代码：" + errCode + "\r\n错误信息：" + errorMsg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("桂林联网信息：上传分析仪氧量程数据成功");
                            }
                        }
                        // This table holds the same check values as the block above under
                        // different key spelling, without the station and line ids. UploadBdZjData
                        // receives 9 as its first argument.
                        if (mainPanel.NetMode == "平南联网")
                        {
                            string errorMsg = "";
                            Hashtable data = new Hashtable();
                            data.Add("ZeroResult", "1");
                            data.Add("LabelValueN50", ydj_data.LabelValueN50);
                            data.Add("LabelValueN70", ydj_data.LabelValueN70);
                            data.Add("N50", ydj_data.N501);
                            data.Add("N70", ydj_data.N701);
                            data.Add("Error50", ydj_data.Error501);
                            data.Add("Error70", ydj_data.Error701);
                            data.Add("CheckResult", ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1");
                            data.Add("CheckTimeStart", System.DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("CheckTimeEnd", System.DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("Remark", "");
                            // A true return logs success and a false one logs errorMsg. No message
                            // box is shown in either case.
                            if (mainPanel.pninterface.UploadBdZjData(9, data, ref errorMsg))
                            {
                                ini.INIIO.saveLogInf("平南联网信息：上传不透光烟度计检查数据成功");
                            }
                            else
                                ini.INIIO.saveLogInf("上传不透光烟度计检查数据失败\r\n错误信息：" + errorMsg);
                        }
                        if (mainPanel.NetMode == "鄂州联网")
                        {
                            try
                            {
                                string errcode = "";
                                string errmsg = "";
                                // The constructor takes its values by position. The pass flag from
                                // Zjjg comes first and again seventh, then a fixed "1", the 50 and
                                // 70 label values, the station and line ids joined into one
                                // string, and the station id. The current time and CheckTimeStart
                                // are "yyyyMMddHHmmss", and the measured values use two decimals.
                                // For example, Zjjg "0" gives "0" in both flag positions.
                                EzWebClient.eqLightTightRecord eqlight = new EzWebClient.eqLightTightRecord(
                                      ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1",
                                      "",
                                      DateTime.Now.ToString("yyyyMMddHHmmss"),
                                      DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                      ydj_data.N501.ToString("0.00"),
                                      ydj_data.N701.ToString("0.00"),
                                      ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1",
                                      "1",
                                      ydj_data.LabelValueN50.ToString("0.00"),
                                      ydj_data.LabelValueN70.ToString("0.00"),
                                      mainPanel.stationid + mainPanel.lineid,
                                      mainPanel.stationid);

                                // A false return logs the code and the message. Exceptions from
                                // the constructor, the date parsing or the upload are logged by
                                // the catch below.
                                if (!mainPanel.ezinterface.uploadeqLightTightRecord(eqlight, ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计自检命令失败,code" + errcode + ",msg:" + errmsg);
                                }
                            }
                            catch(Exception E)
                            {
                                ini.INIIO.saveLogInf("发送烟度计自检异常:" + E.Message);
                            }
                        }
                        if (mainPanel.NetMode == "喜邦联网")
                        {
                            try
                            {
                                string errcode = "";
                                string errmsg = "";
                                // DevID and Items take the fixed codes "04" and "08". The begin
                                // and end times come from the check, and WD, SD and DQY come from
                                // preEnvData rounded to one decimal, so 23.46 is sent as "23.5".
                                carinfo.XB_BD_PUBLIC_DATA obj = new carinfo.XB_BD_PUBLIC_DATA();
                                obj.DevID = "04";//烟度计
                                obj.Items = "08";//检查
                                obj.BeginTime = System.DateTime.Parse(ydj_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                obj.EndTime = System.DateTime.Parse(ydj_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss");
                                obj.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                obj.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                obj.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                // Operator uses xbLoginUserName, not the nowUser name that the
                                // other blocks send.
                                obj.Operator = mainPanel.xbLoginUserName;

                                // CylinderNumber is taken from N30No.
                                obj.CylinderNumber = ydj_data.N30No;
                                // Send_Daily_Check_Result has one argument slot per device record.
                                // Here only ydj_data is given and every other slot is null, so the
                                // call carries this meter's record together with the common fields
                                // in obj.
                                if (!mainPanel.xbsocket.Send_Daily_Check_Result(obj, null, null, null, null, null, null, null, null, null,
                                    null, null, null, null, null, null, null, null, null, ydj_data,
                                    null, null, null, null, null, null, null, null,
                                    ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计标定命令失败,code" + errcode + ",msg:" + errmsg);
                                }
                            }
                            catch (Exception e3)
                            {
                                ini.INIIO.saveLogInf("发送烟度计标定命令异常:" + e3.Message);
                            }
                        }
                        if(mainPanel.NetMode == "南华联网V301")
                        {
                            // Builds the same table, with the same keys and values, as the earlier
                            // Hashtable block that sends through nhinterface; only the sending
                            // call differs.
                            Hashtable htSelfCheck = new Hashtable();
                            htSelfCheck.Add("Judge", ydj_data.Zjjg);//"判 定 结 论"
                            htSelfCheck.Add("SelfTestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//"查 验 时 间"
                            htSelfCheck.Add("Operator", mainPanel.nowUser.userName);//"操 作 员"
                            htSelfCheck.Add("LineNumber", mainPanel.nhwebinf.lineid);//"检 测 线 编 号"
                            htSelfCheck.Add("EquipmentNumber", mainPanel.equipmodel.YDJBH);//"检 测 设 备 编 号"
                            htSelfCheck.Add("EquipmentModel", mainPanel.equipmodel.YDJXH);//"检 测 设 备 型 号"
                            htSelfCheck.Add("EquipmentName", "不透光烟度计");//"检 测 设 备 名 称"
                            htSelfCheck.Add("ComChk", "1");//"通 讯 检 查 结 果"
                            htSelfCheck.Add("WarmUp", "1");// "预 热 结 果" 
                            htSelfCheck.Add("Zero", "1");// "零 点 检 查 结 果" 
                            htSelfCheck.Add("RangeChk", ydj_data.Zjjg == "不合格" || ydj_data.Zjjg == "0" ? "0" : "1");// "量 程 检 查 结 果" 
                            htSelfCheck.Add("CountChk", "2");// "检 测 次 数 " 
                            htSelfCheck.Add("OpaSetValue1", ydj_data.LabelValueN50.ToString());//"不 透 光 度 标 称 值 1" 
                            htSelfCheck.Add("OpaActValue1", ydj_data.N501.ToString());//"不 透 光 度 实 际 值 1"
                            htSelfCheck.Add("OpaDev1", ydj_data.Error501.ToString());// "不 透 光 度 差 值 1"
                            htSelfCheck.Add("OpaSetValue2", ydj_data.LabelValueN70.ToString());//"不 透 光 度 标 称 值 2" 
                            htSelfCheck.Add("OpaActValue2", ydj_data.N701.ToString());//"不 透 光 度 实 际 值 2"
                            htSelfCheck.Add("OpaDev2", ydj_data.Error701.ToString());// "不 透 光 度 差 值 2"
                            // Back_Code starts at 1. The upload counts as failed when the call
                            // returns false or leaves Back_Code at 1, so a true return that does
                            // not set Back_Code still counts as failed. 4 is passed as the first
                            // argument, and only failures are logged.
                            int Back_Code = 1;
                            string ErrorInf = "";
                            if (!mainPanel.nhinterface_new.SendSelfCheckResutl(4, htSelfCheck, ref Back_Code, ref ErrorInf) || Back_Code == 1)
                            {
                                ini.INIIO.saveLogInf("南华联网New烟度计自检上传失败：Back_Code:" + Back_Code + "|ErrorInf:" + ErrorInf);
                            }
                        }
                        if (mainPanel.NetMode == "潍坊联网")
                        {
                            string errorMsg = "", errorCode = "";
                            // sendYdjCali takes the user name, the equipment model and ydj_data. A
                            // false return logs errorMsg and a true return logs success; errorCode
                            // is not logged.
                            if (!mainPanel.wfinterface.sendYdjCali(mainPanel.nowUser.userName, mainPanel.equipmodel,
                                ydj_data, ref errorMsg, ref errorCode))
                            {
                                ini.INIIO.saveLogInf("发送烟度计标定信息失败：" + errorMsg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送烟度计标定信息成功");
                            }
                        }
                        if(mainPanel.NetMode == "龙游联网")
                        {
                            // The fixed codes are sent as given: typecode "1", testdevicetype "3"
                            // and opcode "41". optime is the current time, while opstime and
                            // opetime are the raw CheckTimeStart and CheckTimeEnd strings.
                            Hashtable hashTable = new Hashtable();
                            hashTable.Add("typecode", "1");
                            hashTable.Add("stationcode", mainPanel.stationid);
                            hashTable.Add("testline", mainPanel.lineid);
                            // Split('_')[0] keeps the part of YDJBH before the first underscore,
                            // so "A1_B2" gives "A1". A value without an underscore is sent whole.
                            hashTable.Add("testdevicecode", mainPanel.equipmodel.YDJBH.Split('_')[0]);
                            hashTable.Add("testdevicetype", "3");
                            hashTable.Add("testdevicename", "不透光烟度计");
                            hashTable.Add("opcode", "41");
                            hashTable.Add("operator", mainPanel.nowUser.userName);
                            // operatorid comes from outlookdal.getUserID for the current user
                            // name, while operator carries the name itself.
                            hashTable.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            hashTable.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            hashTable.Add("opstime", ydj_data.CheckTimeStart);
                            hashTable.Add("opetime", ydj_data.CheckTimeEnd);
                            hashTable.Add("result", ydj_data.Zjjg == "不合格"|| ydj_data.Zjjg == "0" ?"0":"1");
                            hashTable.Add("memo", "");
                            // extnum carries Jcds. extn01 to extn04 describe the 50 point and are
                            // added in every case.
                            hashTable.Add("extnum", ydj_data.Jcds);
                            hashTable.Add("extn01", ydj_data.LabelValueN50);
                            hashTable.Add("extn02", ydj_data.N501);
                            hashTable.Add("extn03", ydj_data.Error501);
                            // extn04 is "1" when the error is at most 2 percent of the label value
                            // and "0" when it is above. For example, an error of 1.5 at a label
                            // value of 50 gives 3, which is above 2, so "0"; an error of 0.8 gives
                            // 1.6, so "1".
                            hashTable.Add("extn04", ydj_data.Error501*100/ydj_data.LabelValueN50 > 2 ?"0":"1");
                            // When the 70 label value is above zero, extn05 to extn08 carry the 70
                            // point and extn09 to extn12 the 90 point, with the same 2 percent
                            // test. Otherwise all eight are empty strings, so the 90 point is
                            // never sent without a positive 70 label value.
                            if (ydj_data.LabelValueN70 > 0)
                            {
                                hashTable.Add("extn05", ydj_data.LabelValueN70);
                                hashTable.Add("extn06", ydj_data.N701);
                                hashTable.Add("extn07", ydj_data.Error701);
                                hashTable.Add("extn08", ydj_data.Error701*100/ydj_data.LabelValueN70 > 2 ?"0":"1");
                                hashTable.Add("extn09", ydj_data.LabelValueN90);
                                hashTable.Add("extn10", ydj_data.N901);
                                hashTable.Add("extn11", ydj_data.Error901);
                                hashTable.Add("extn12", ydj_data.Error901*100/ydj_data.LabelValueN90 > 2 ?"0":"1");
                            }
                            else
                            {
                                hashTable.Add("extn05", "");
                                hashTable.Add("extn06", "");
                                hashTable.Add("extn07", "");
                                hashTable.Add("extn08", "");
                                hashTable.Add("extn09", "");
                                hashTable.Add("extn10", "");
                                hashTable.Add("extn11", "");
                                hashTable.Add("extn12", "");
                            }
                            // extn13 to extn16 are empty in every case.
                            hashTable.Add("extn13", "");
                            hashTable.Add("extn14", "");
                            hashTable.Add("extn15", "");
                            hashTable.Add("extn16", "");
                            string errmsg = "";
                            // Success and failure are only logged, with errmsg included on
                            // failure.
                            if (mainPanel.lanvora_control.UploadSelfCheckData(hashTable, ref errmsg))
                            {
                                ini.INIIO.saveLogInf("龙游联网烟度计自检上传成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("龙游联网烟度计自检上传失败：" + errmsg);
                            }
                        }
                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            Hashtable hashTable = new Hashtable();
                            // tsNo is the station id, and testLineNo joins the station and line
                            // ids into one string.
                            hashTable.Add("tsNo", mainPanel.stationid);
                            hashTable.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            // zeroResult is taken from ZeroResult, not Zjjg, but with the same
                            // "不合格" or "0" test that checkResult applies to Zjjg.
                            hashTable.Add("zeroResult", ydj_data.ZeroResult == "不合格" || ydj_data.ZeroResult == "0" ? "0" : "1");
                            hashTable.Add("labelValueN50", ydj_data.LabelValueN50);
                            hashTable.Add("labelValueN70", ydj_data.LabelValueN70);
                            hashTable.Add("n50", ydj_data.N501);
                            hashTable.Add("n70", ydj_data.N701);
                            hashTable.Add("error50", ydj_data.Error501);
                            hashTable.Add("error70", ydj_data.Error701);
                            hashTable.Add("checkResult", ydj_data.Zjjg == "不合格"|| ydj_data.Zjjg == "0" ?"0":"1");
                            // The check times are sent as the raw strings from ydj_data.
                            hashTable.Add("checkTimeStart", ydj_data.CheckTimeStart);
                            hashTable.Add("checkTimeEnd", ydj_data.CheckTimeEnd);
                            hashTable.Add("remark", "");
                            // The call takes only the type "YDJ" and the table. On failure, the
                            // reason is read from jxsr_web_control.ErrorInfo, logged, and shown in
                            // a message box.
                            if (mainPanel.jxsr_web_control.UploadSelfCheckData("YDJ", hashTable))
                            {
                                ini.INIIO.saveLogInf("江西上饶联网烟度计自检上传成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("江西上饶联网烟度计自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                System.Windows.Forms.MessageBox.Show("烟度计自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                        }
                        if(mainPanel.NetMode == "真远科技联网")
                        {
                            string result = "";
                            string resultstring = "";
                            // writeSelfCheck_Ydj receives the line id, the user name and the whole
                            // ydj_data. result and resultstring are logged only on failure.
                            if (mainPanel.zy_web_control.writeSelfCheck_Ydj(mainPanel.lineid, mainPanel.nowUser.userName, ydj_data, ref result, ref resultstring))
                            {
                                ini.INIIO.saveLogInf("发送烟度计检查信息成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送烟度计检查信息失败,code=" + result + ",msg=" + resultstring);
                            }
                        }
                        // This if and the else if after it form one chain, so the mode tested in
                        // the else branch is reached only when NetMode is not the one tested here.
                        // Every other upload block above is a separate if.
                        if (mainPanel.NetMode == "长沙联网")
                        {
                            string errcode = "";
                            string errmsg = "";
                            // Here the code is passed before the message, and both are logged only
                            // on failure.
                            if (mainPanel.csinter.sendYdjCali(mainPanel.nowUser.userName, mainPanel.equipmodel,
                               ydj_data, ref errcode, ref errmsg))
                            {
                                ini.INIIO.saveLogInf("发送烟度计检查信息成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送烟度计检查信息失败,code=" + errcode + ",msg=" + errmsg);
                            }
                        }
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            string errcode = "";
                            string errmsg = "";
                            // Each point with a label value above zero triggers two sends:
                            // writeSelfCheck with the same status arguments each time, then
                            // writeSelfCheck_YdjCheck with point code "1" to "4" for the 30, 50,
                            // 70 and 80 points. For example, label values 0, 50, 70 and 0 give two
                            // status sends and two detail sends with codes "2" and "3". errcode
                            // and errmsg are shared by all these calls.
                            if (ydj_data.LabelValueN30 > 0)
                            {
                                // The pass flag is true only for Zjjg "1" or "合格", the same test
                                // as the date update. The times are parsed here, so an unparseable
                                // string throws to the outer catch.
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid,
                                    SYS_MODEL.enum_zjlx.YDJZJ,
                                    DateTime.Parse(ydj_data.CheckTimeStart),
                                    DateTime.Parse(ydj_data.CheckTimeEnd),
                                    ydj_data.Zjjg == "1" || ydj_data.Zjjg == "合格",
                                    ref errcode, ref errmsg))
                                {
                                    // zjlx[8] names the check type in this log line; it is the
                                    // same entry passed to GetZJTodayNumber in an earlier block.
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]失败,code=" + errcode + ",msg=" + errmsg);
                                }

                                if (mainPanel.hy_web_control.writeSelfCheck_YdjCheck(mainPanel.lineid,
                                    mainPanel.nowUser.userName, "1", ydj_data, ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[30%点]信息成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[30%点]信息信息失败,code=" + errcode + ",msg=" + errmsg);
                                }
                            }
                            if (ydj_data.LabelValueN50 > 0)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid,
                                    SYS_MODEL.enum_zjlx.YDJZJ,
                                    DateTime.Parse(ydj_data.CheckTimeStart),
                                    DateTime.Parse(ydj_data.CheckTimeEnd),
                                    ydj_data.Zjjg == "1" || ydj_data.Zjjg == "合格",
                                    ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]失败,code=" + errcode + ",msg=" + errmsg);
                                }

                                if (mainPanel.hy_web_control.writeSelfCheck_YdjCheck(mainPanel.lineid,
                                    mainPanel.nowUser.userName, "2", ydj_data, ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[50%点]信息成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[50%点]信息信息失败,code=" + errcode + ",msg=" + errmsg);
                                }
                            }
                            if (ydj_data.LabelValueN70 > 0)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid,
                                    SYS_MODEL.enum_zjlx.YDJZJ,
                                    DateTime.Parse(ydj_data.CheckTimeStart),
                                    DateTime.Parse(ydj_data.CheckTimeEnd),
                                    ydj_data.Zjjg == "1" || ydj_data.Zjjg == "合格",
                                    ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]失败,code=" + errcode + ",msg=" + errmsg);
                                }

                                if (mainPanel.hy_web_control.writeSelfCheck_YdjCheck(mainPanel.lineid,
                                    mainPanel.nowUser.userName, "3", ydj_data, ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[70%点]信息成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[70%点]信息信息失败,code=" + errcode + ",msg=" + errmsg);
                                }
                            }
                            if (ydj_data.LabelValueN80 > 0)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid,
                                    SYS_MODEL.enum_zjlx.YDJZJ,
                                    DateTime.Parse(ydj_data.CheckTimeStart),
                                    DateTime.Parse(ydj_data.CheckTimeEnd),
                                    ydj_data.Zjjg == "1" || ydj_data.Zjjg == "合格",
                                     ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[8] + "]失败,code=" + errcode + ",msg=" + errmsg);
                                }

                                if (mainPanel.hy_web_control.writeSelfCheck_YdjCheck(mainPanel.lineid,
                                    mainPanel.nowUser.userName, "4", ydj_data, ref errcode, ref errmsg))
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[90%点]信息成功");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("发送烟度计检查[90%点]信息信息失败,code=" + errcode + ",msg=" + errmsg);
                                }
                            }
                        }
                    }
                    // Reached when the main record was saved and no exception escaped. Upload
                    // failures above change neither this message nor the return value.
                    Msg = "烟度计自检数据保存成功";
                    return true;
                }
                else
                {
                    // Reached only when SaveSelfCheckData returned zero or less; nothing else was
                    // saved or sent.
                    Msg = "烟度计自检数据保存失败";
                    return false;
                }
                #endregion
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                if (saved)
                {
                    Msg = "烟度计自检数据保存成功";
                    return true;
                }
                // Reached when the exception came before the main record was stored, for example
                // from the record constructor or from SaveSelfCheckData itself.
                Msg = "烟度计自检数据保存失败";
                return false;
            }
        }
    }
}
