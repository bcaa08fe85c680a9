/*
 * Saves three kinds of finished demarcation results from the form to local storage and then
 * forwards them to whichever remote interface mainPanel.NetMode selects: the variable-load
 * coastdown check (bzh_data), the response-time demarcation (xysj_data) and the exhaust analyzer
 * demarcation (fqy_data). Each method builds a DemarcateDataModel2019 with its own type code ("6",
 * "7" or "8") and calls SaveDemarcateData, and only a positive return lets the rest run. The two
 * dynamometer methods then reorder and store per-second process rows keyed by that return value
 * and record a dynamometer run. On success, a passing result refreshes the stored last-demarcation
 * date, and the remote uploads that follow only log or show their failures without changing the
 * return value. Outcome text and exception messages go back to the caller through ref msg.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SYS_MODEL;
using SYS_DAL;


namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        #region 保存方法
        #region 变载荷滑行检查
        /// <summary>
        /// Returns true once the type "6" record is stored, even if saving the process rows or any
        /// upload fails afterwards. Returns false only when SaveDemarcateData returns 0 or less, or
        /// when an exception reaches the outer catch. Text is appended to msg, so a caller can
        /// collect the outcomes of several saves in one string.
        /// </summary>
        private bool SaveBzhhxData(ref string msg)
        {
            try
            {
                // The equipment number comes from CGJBH in mainPanel.equipmodel. Type code "6"
                // must match the code passed to UpdateDemarcateDate below, or the wrong
                // last-demarcation date is refreshed.
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(this.station_id, this.line_id, mainPanel.equipmodel.CGJBH,
                    "6", mainPanel.nowUser.userName, bzh_data);
                // The positive return value is kept because SaveDemarcateProcessData uses it to
                // link the per-second rows to this record. Zero or a negative value means nothing
                // was stored, and the method ends with the failure message.
                int result = this.save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //保存过程数据
                    try
                    {
                        // Process rows are optional. A null or empty table skips both the local
                        // save and its upload. The inner empty catch swallows any error here, such
                        // as a missing column name making Columns[...] return null before
                        // SetOrdinal is called, so the main save still counts as a success.
                        if (dataseconds_bzh != null)
                        {
                            if (dataseconds_bzh.Rows.Count > 0)
                            {
                                // The eight named columns are moved to positions 0 to 7 before
                                // saving. The table handed to SaveDemarcateProcessData and to the
                                // upload therefore always has Time first and PLHP eighth, however
                                // it was built, and any other columns shift to after them.
                                dataseconds_bzh.Columns["Time"].SetOrdinal(0);
                                dataseconds_bzh.Columns["TimeCount"].SetOrdinal(1);
                                dataseconds_bzh.Columns["Status"].SetOrdinal(2);
                                dataseconds_bzh.Columns["Force"].SetOrdinal(3);
                                dataseconds_bzh.Columns["Velocity"].SetOrdinal(4);
                                dataseconds_bzh.Columns["Power"].SetOrdinal(5);
                                dataseconds_bzh.Columns["IHP"].SetOrdinal(6);
                                dataseconds_bzh.Columns["PLHP"].SetOrdinal(7);

                                save_demarcated_data.SaveDemarcateProcessData(result, dataseconds_bzh);

                                //上传过程
                                if (mainPanel.isNetUsed)
                                {
                                    // Process data is uploaded only for this networking mode and
                                    // only when zkytwebinf.add is "武汉". Every other mode gets no
                                    // process upload from this method.
                                    if (mainPanel.NetMode == "中科宇图联网")
                                    {
                                        #region
                                        if (mainPanel.zkytwebinf.add == "武汉")
                                        {
                                            string result1 = null, msg1 = null;
                                            mainPanel.zkytWh.uploadSelfProcess_CGJ(dataseconds_bzh, ref result1, ref msg1);

                                            // result1 and msg1 are only written to the log, so
                                            // this upload's outcome never changes what the method
                                            // returns.
                                            ini.INIIO.saveLogInf("上传测功机自检BZH过程数据:result=" + result1 + "|msg=" + msg1);
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    catch { }

                    // Runs after every successful main save, whether or not the process rows were
                    // stored or uploaded.
                    mainPanel.recordDynameterRun();//保存加载器运行记录
                    
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        // Only a ddm.BDJG of "1" or "合格" moves the stored last-demarcation date to
                        // DateTime.Now. A return below 1 shows the text the call put in str, but
                        // the save is still reported as a success.
                        if (save_demarcated_data.UpdateDemarcateDate(this.station_id, this.line_id, "6", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    // The upload branches below run only when networking is on. NetMode holds a
                    // single string, so at most one branch matches.
                    if (mainPanel.isNetUsed)
                    {
                        if (mainPanel.NetMode == "中科宇图联网")
                        {
                            if (mainPanel.zkytwebinf.add == "武汉")
                            {
                                string result2 = null, msg2 = null;
                                if (mainPanel.zkytWh.uploadBD_Bzh(bzh_data, ref result2, ref msg2))
                                    ini.INIIO.saveLogInf("发送变载荷标定信息失败：" + result2);
                                else
                                    ini.INIIO.saveLogInf("发送变载荷标定信息成功");
                            }      
                        }
                        else if (mainPanel.NetMode == "安徽联网")
                        {
                            #region 安徽联网
                            int return_code = 0;
                            string return_msg = "";
                            // The operator ID is looked up from the logged-in user name through
                            // syncinf before sending. A false return logs return_code and
                            // return_msg, and the method still reports success.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_CGJ_BZH(mainPanel.lineid, bzh_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref return_code, ref return_msg))
                            {
                                ini.INIIO.saveLogInf("[上传变载荷滑行信息]:失败\r\n错误代码：" + return_code + "\r\n错误信息：" + return_msg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传变载荷滑行信息]:成功\r\n");
                            }
                            #endregion
                        }     
                        else if (mainPanel.NetMode == "安车联网")   //安车联网
                        {
                            #region 安车联网
                            string back_code = null, back_msg = null;
                            // The start and end times are parsed and rewritten as yyyy-MM-dd
                            // HH:mm:ss. A value that DateTime.Parse cannot read throws into the
                            // outer catch, so the method returns false even though the record is
                            // already stored. The ?: binds after the ||, so a BDJG of "1" or "合格"
                            // sends "1", and anything else, for example "不合格", sends "0". Success
                            // needs both a true return and a back_code of "1".
                            if (mainPanel.anche.SendZqSelfCheck("7", DateTime.Parse(bzh_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(bzh_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"), bzh_data.BDJG == "1" || bzh_data.BDJG == "合格" ? "1" : "0", ref back_code, ref back_msg)
                                && back_code=="1")
                                ini.INIIO.saveLogInf("安车联网2022变载荷周期性检查上传成功");
                            else
                            {
                                MessageBox.Show("安车联网2022变载荷周期性检查上传失败："+back_msg);
                                ini.INIIO.saveLogInf("安车联网2022变载荷周期性检查上传失败：" + back_msg);
                            }
                            // This is a second, separate upload with code "07"; it reuses
                            // back_code and back_msg from the previous call. Either failure shows
                            // a message box to the operator as well as writing the log.
                            if (mainPanel.anche.SendDemarcateData( "07",bzh_data, mainPanel.equipmodel.CGJBH, mainPanel.nowUser.userName, ref back_code, ref back_msg)
                                && back_code == "1")
                                ini.INIIO.saveLogInf("安车联网2022变载荷标定上传成功");
                            else
                            {
                                MessageBox.Show("安车联网2022变载荷标定上传失败："+back_msg);
                                ini.INIIO.saveLogInf("安车联网2022变载荷标定上传失败：" + back_msg);
                            }
                            #endregion
                        }
                    }
                    // Reached after every successful main save, however the optional process and
                    // upload steps ended.
                    msg += "变载荷滑行标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "变载荷滑行标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 响应时间标定
        /// <summary>
        /// Follows the same save pattern as the coastdown method, with type code "7", xysj_data and
        /// dataseconds_xysj. Its process rows are stored locally here but uploaded only inside the
        /// Wuhan branch below.
        /// </summary>
        private bool SaveXysjData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(this.station_id, this.line_id, mainPanel.equipmodel.CGJBH,
                    "7", mainPanel.nowUser.userName, xysj_data);
                // As in the coastdown method, the result must be positive, and it becomes the key
                // passed to SaveDemarcateProcessData.
                int result = this.save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //保存过程数据
                    try
                    {
                        if (dataseconds_xysj != null)
                        {
                            if (dataseconds_xysj.Rows.Count > 0)
                            {
                                // Uses the same fixed column order as the coastdown table, so both
                                // process tables reach storage with the same layout.
                                dataseconds_xysj.Columns["Time"].SetOrdinal(0);
                                dataseconds_xysj.Columns["TimeCount"].SetOrdinal(1);
                                dataseconds_xysj.Columns["Status"].SetOrdinal(2);
                                dataseconds_xysj.Columns["Force"].SetOrdinal(3);
                                dataseconds_xysj.Columns["Velocity"].SetOrdinal(4);
                                dataseconds_xysj.Columns["Power"].SetOrdinal(5);
                                dataseconds_xysj.Columns["IHP"].SetOrdinal(6);
                                dataseconds_xysj.Columns["PLHP"].SetOrdinal(7);

                                save_demarcated_data.SaveDemarcateProcessData(result, dataseconds_xysj);
                            }
                        }
                    }
                    catch { }
                    
                    // Runs after every successful main save, whatever happened to the process
                    // rows.
                    mainPanel.recordDynameterRun();//保存加载器运行记录
                    
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        // Uses "7", matching the type code given to DemarcateDataModel2019 above.
                        if (save_demarcated_data.UpdateDemarcateDate(this.station_id, this.line_id, "7", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (mainPanel.isNetUsed)
                    {
                        if (mainPanel.NetMode == "中科宇图联网")
                        {
                            #region
                            if (mainPanel.zkytwebinf.add == "武汉")
                            {
                                string result1 = null, msg1 = null;
                                // The line model decides which variants are sent. ASM, VMAS or SDS
                                // set to "Y" uploads with true as the first argument of
                                // uploadBD_Xysj; the heavy, light or ZYJS flags upload with false.
                                // If flags from both sets are "Y", the process table is uploaded
                                // twice and two results are sent. If none are "Y", nothing is sent
                                // for this mode.
                                if (mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.SDS == "Y")
                                {
                                    mainPanel.zkytWh.uploadSelfProcess_CGJ(dataseconds_xysj, ref result1, ref msg1);

                                    ini.INIIO.saveLogInf("上传测功机响应时间(汽油)过程数据:result=" + result1 + "|msg=" + msg1);
                                    if (mainPanel.zkytWh.uploadBD_Xysj(true, xysj_data, ref result1, ref msg1))
                                        ini.INIIO.saveLogInf("发送响应时间标定(汽油)信息失败：" + result1);
                                    else
                                        ini.INIIO.saveLogInf("发送响应时间标定(汽油)信息成功");
                                }
                                if (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT=="Y"|| mainPanel.linemodel.ZYJS == "Y")
                                {
                                    // result1 and msg1 are shared with the first block; only the
                                    // log lines read them.
                                    mainPanel.zkytWh.uploadSelfProcess_CGJ(dataseconds_xysj, ref result1, ref msg1);

                                    ini.INIIO.saveLogInf("上传测功机响应时间(柴油)过程数据:result=" + result1 + "|msg=" + msg1);
                                    if (mainPanel.zkytWh.uploadBD_Xysj(false, xysj_data, ref result1, ref msg1)) 
                                        ini.INIIO.saveLogInf("发送响应时间标定(柴油)信息失败：" + result1);
                                    else
                                        ini.INIIO.saveLogInf("发送响应时间标定(柴油)信息成功");
                                }
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "安徽联网")
                        {
                            #region
                            int return_code = 0;
                            string return_msg = "";
                            // Works like the coastdown upload for this mode but sends the
                            // response-time payload. A failure is only logged.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_CGJ_XYSJ(mainPanel.lineid, xysj_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref return_code, ref return_msg))
                            {
                                ini.INIIO.saveLogInf("[上传响应时间标定信息]:失败\r\n错误代码：" + return_code + "\r\n错误信息：" + return_msg);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传响应时间标定信息]:成功\r\n");
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "安车联网")   //安车联网
                        {
                            #region
                            string back_code = null, back_msg = null;
                            // This branch tests a narrower flag set than the Wuhan branch, because
                            // SDS and ZYJS are not checked here.
                            if (mainPanel.linemodel.VMAS=="Y"||mainPanel.linemodel.ASM=="Y")
                            {
                                //汽油
                                xysj_data.BZ = "1";
                                // Setting xysj_data.BZ before each send changes the form's own
                                // object. With VMAS "Y" and JZJS_LIGHT "Y", two self-checks go
                                // out, with BZ "1" and then "2", and BZ stays "2" afterwards. With
                                // neither flag set, no self-check is sent and BZ keeps its earlier
                                // value.
                                if (mainPanel.anche.SendSelfCheck("XYSJ", xysj_data, null, mainPanel.nowUser.userName, ref back_code, ref back_msg)
                                    && back_code == "1")
                                    ini.INIIO.saveLogInf("安车联网2022测功机响应时间检查上传成功");
                                else
                                {
                                    MessageBox.Show("安车联网2022测功机响应时间检查上传失败：" + back_msg);
                                    ini.INIIO.saveLogInf("安车联网2022测功机响应时间检查上传失败：" + back_msg);
                                }
                            }
                            if (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y")
                            {
                                //柴油
                                xysj_data.BZ = "2";
                                if (mainPanel.anche.SendSelfCheck("XYSJ", xysj_data, null, mainPanel.nowUser.userName, ref back_code, ref back_msg)
                                    && back_code == "1")
                                    ini.INIIO.saveLogInf("安车联网2022测功机响应时间检查上传成功");
                                else
                                {
                                    MessageBox.Show("安车联网2022测功机响应时间检查上传失败：" + back_msg);
                                    ini.INIIO.saveLogInf("安车联网2022测功机响应时间检查上传失败：" + back_msg);
                                }
                            }
                            // The periodic check uses code "2" and is sent once whatever the line
                            // model. It follows the same time-parsing and BDJG mapping as the
                            // coastdown upload, so an unreadable time also ends in the outer
                            // catch.
                            if (mainPanel.anche.SendZqSelfCheck("2", DateTime.Parse(xysj_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(xysj_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"), xysj_data.BDJG == "1" || xysj_data.BDJG == "合格" ? "1" : "0", ref back_code, ref back_msg)
                                && back_code == "1")
                                ini.INIIO.saveLogInf("安车联网2022测功机响应时间周期性检查上传成功");
                            else
                            {
                                MessageBox.Show("安车联网2022测功机响应时间周期性检查上传失败：" + back_msg);
                                ini.INIIO.saveLogInf("安车联网2022测功机响应时间周期性检查上传失败：" + back_msg);
                            }
                            #endregion
                        }
                    }
                    msg += "响应时间标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "响应时间标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 废气仪标定
        /// <summary>
        /// In the analyzer variant, the equipment number comes from FXYBH and the type code is "8".
        /// There is no process table and no dynamometer run record. Unlike the other two methods,
        /// this one assigns msg instead of appending to it, so any earlier text in msg is replaced.
        /// </summary>
        private bool SaveFqyData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(this.station_id, this.line_id, mainPanel.equipmodel.FXYBH,
                    "8", mainPanel.nowUser.userName, fqy_data);
                // Only a positive return from SaveDemarcateData goes on to the date update and the
                // uploads.
                if (this.save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed) > 0)
                {
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        // Uses "8", matching the type code given to DemarcateDataModel2019 above.
                        if (save_demarcated_data.UpdateDemarcateDate(this.station_id, this.line_id, "8", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (mainPanel.isNetUsed)
                    {
                        // The NetMode checks below are separate ifs rather than else-ifs, but
                        // NetMode holds one string, so at most one block runs.
                        if (mainPanel.NetMode == "南华联网")
                        {
                            #region 南华Interface 废气仪标定
                            // Hashtable.Add throws on a repeated key, which would reach the outer
                            // catch; each key here is added once. NO2 and O2 are sent as skipped
                            // with "1" and zero values, while HC, CO, CO2 and NO carry "0" and the
                            // values from fqy_data.
                            Hashtable ht = new Hashtable();
                            // Judge is "0" when Bdjg is "不合格" or "0". Every other value is sent
                            // as "1".
                            ht.Add("Judge", (fqy_data.Bdjg == "不合格" || fqy_data.Bdjg == "0" ? "0" : "1"));
                            ht.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("Operator", mainPanel.nowUser.userName);
                            ht.Add("LineNumber", mainPanel.nhwebinf.lineid);
                            ht.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                            ht.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                            ht.Add("EquipmentName", "废气仪");
                            ht.Add("PEFMeasuredValue", fqy_data.Pef);
                            ht.Add("SkipHCCalibration", "0");
                            ht.Add("C3H8StandardValue", fqy_data.C3H8);
                            ht.Add("HCMeasuredValue", fqy_data.Hcclz);
                            ht.Add("SkipCOCalibration", "0");
                            ht.Add("COStandardValue", fqy_data.Cobz);
                            ht.Add("COMeasuredValue", fqy_data.Coclz);
                            ht.Add("SkipCO2Calibration", "0");
                            ht.Add("CO2StandardValue", fqy_data.Co2bz);
                            ht.Add("CO2MeasuredValue", fqy_data.Co2clz);
                            ht.Add("SkipNOCalibration", "0");
                            ht.Add("NOStandardValue", fqy_data.Nobz);
                            ht.Add("NOMeasuredValue", fqy_data.Noclz);
                            ht.Add("SkipNO2Calibration", "1");
                            ht.Add("NO2StandardValue", "0");
                            ht.Add("NO2MeasuredValue", "0");
                            ht.Add("SkipO2Calibration", "1");
                            ht.Add("O2StandardValue", "0");
                            ht.Add("O2MeasuredValue", "0");
                            int c1, c3;
                            string c2, c4;
                            // The four out values are never read, so this upload's outcome is
                            // neither logged nor shown.
                            mainPanel.nhinterface.SendSelfCheckData("UploadAnaGasCalData", ht, out c1, out c2, out c3, out c4);
                            #endregion
                        }
                        #region 星盾联网
                        // Sends three commands in a fixed order: start, finish, then the data. One
                        // head table is cleared and refilled between them. A failed command is
                        // only logged, and the next one is still sent.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")
                        {
                            Hashtable head = new Hashtable();
                            head.Add("jzxmid", "2");
                            // Each timestamp comes from its own DateTime.Now call in
                            // yyyyMMddHHmmss, so the start, finish and write times can differ
                            // slightly. jznx is the four-digit current year.
                            head.Add("kssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            head.Add("jzcs", "1");
                            head.Add("jznx", System.DateTime.Now.ToString("yyyy"));
                            string _retCode, _retInfo;
                            if (!mainPanel.hninterface.startDemarcate(head, out _retCode, out _retInfo))
                            {
                                ini.INIIO.saveLogInf("发送开始标定命令失败,code" + _retCode + ",msg:" + _retInfo);
                            }
                            head.Clear();
                            head.Add("jzxmid", "2");
                            head.Add("jssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            head.Add("jzcs", "1");
                            head.Add("jznx", System.DateTime.Now.ToString("yyyy"));
                            if (!mainPanel.hninterface.finishDemarcate(head, out _retCode, out _retInfo))
                            {
                                ini.INIIO.saveLogInf("发送结束标定命令失败,code" + _retCode + ",msg:" + _retInfo);
                            }
                            head.Clear();
                            head.Add("jzxmid", "2");
                            head.Add("jzsj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            head.Add("jzcs", "1");
                            head.Add("jznx", System.DateTime.Now.ToString("yyyy"));
                            // Uses the same mapping as Judge in the earlier block: only "不合格" or
                            // "0" gives "0", and any other Bdjg gives "1".
                            head.Add("jzzt", (fqy_data.Bdjg == "不合格" || fqy_data.Bdjg == "0") ? "0" : "1");
                            Hashtable body = new Hashtable();
                            body.Add("fqybqlx", fqy_data.Gdjz);
                            body.Add("hcsdz", fqy_data.Hcbz);
                            body.Add("hcscz", fqy_data.Hcclz);
                            body.Add("hcwcz", fqy_data.Hcabswc);
                            body.Add("cosdz", fqy_data.Cobz);
                            body.Add("coscz", fqy_data.Coclz);
                            body.Add("cowcz", fqy_data.Coabswc);
                            // The O2 fields are sent as empty strings. The other gases take their
                            // standard, measured and absolute-error values from fqy_data.
                            body.Add("o2sdz", "");
                            body.Add("o2scz", "");
                            body.Add("o2wcz", "");
                            body.Add("co2sdz", fqy_data.Co2bz);
                            body.Add("co2scz", fqy_data.Co2clz);
                            body.Add("co2wcz", fqy_data.Co2abswc);
                            body.Add("nosdz", fqy_data.Nobz);
                            body.Add("noscz", fqy_data.Noclz);
                            body.Add("nowcz", fqy_data.Noabswc);
                            body.Add("pef", fqy_data.Pef);
                            body.Add("c3h8", fqy_data.C3H8);
                            if (!mainPanel.hninterface.writeDemarcate(head, body, out _retCode, out _retInfo))
                            {
                                ini.INIIO.saveLogInf("发送标定数据命令失败,code" + _retCode + ",msg:" + _retInfo);
                            }
                        }
                        #endregion
                        // Builds the same keys and values as the earlier Hashtable block but sends
                        // them through nhinterface_new with code 7.
                        if (mainPanel.NetMode == "南华联网V301")
                        {
                            #region
                            Hashtable head = new Hashtable();
                            head.Add("Judge", (fqy_data.Bdjg == "不合格" || fqy_data.Bdjg == "0" ? "0" : "1"));
                            head.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            head.Add("Operator", mainPanel.nowUser.userName);
                            head.Add("LineNumber", mainPanel.nhwebinf.lineid);
                            head.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                            head.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                            head.Add("EquipmentName", "废气仪");
                            head.Add("PEFMeasuredValue", fqy_data.Pef);
                            head.Add("SkipHCCalibration", "0");
                            head.Add("C3H8StandardValue", fqy_data.C3H8);
                            head.Add("HCMeasuredValue", fqy_data.Hcclz);
                            head.Add("SkipCOCalibration", "0");
                            head.Add("COStandardValue", fqy_data.Cobz);
                            head.Add("COMeasuredValue", fqy_data.Coclz);
                            head.Add("SkipCO2Calibration", "0");
                            head.Add("CO2StandardValue", fqy_data.Co2bz);
                            head.Add("CO2MeasuredValue", fqy_data.Co2clz);
                            head.Add("SkipNOCalibration", "0");
                            head.Add("NOStandardValue", fqy_data.Nobz);
                            head.Add("NOMeasuredValue", fqy_data.Noclz);
                            head.Add("SkipNO2Calibration", "1");
                            head.Add("NO2StandardValue", "0");
                            head.Add("NO2MeasuredValue", "0");
                            head.Add("SkipO2Calibration", "1");
                            head.Add("O2StandardValue", "0");
                            head.Add("O2MeasuredValue", "0");
                            int c1=1;
                            string c2 = "";
                            // c1 starts at 1, and the send counts as failed when it returns false
                            // or when c1 is still 1 afterwards. A call that returns true but
                            // leaves c1 at 1 is therefore logged as a failure. A failure is only
                            // logged.
                            if(!mainPanel.nhinterface_new.SendDermacateResult(7, head, ref c1, ref c2) || c1==1)
                                ini.INIIO.saveLogInf("南华联网New气体分析仪校准上传失败：Back_Code:"+c1.ToString()+"|ErrorInf:"+c2);
                            #endregion
                        }
                        if (mainPanel.NetMode == "潍坊联网")
                        {
                            string ret_code = null, ret_msg = null;
                            // Passes the whole equipmodel and fqy_data. Only ret_code goes into
                            // the failure log, not ret_msg.
                            if (!mainPanel.wfinterface.sendFxyCali(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_data,
                                ref ret_code, ref ret_msg))
                                ini.INIIO.saveLogInf("发送废气仪标定信息失败：" + ret_code);
                            else
                                ini.INIIO.saveLogInf("发送废气仪标定信息成功");
                        }
                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            Hashtable ht_data = new Hashtable();
                            ht_data.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            ht_data.Add("adjustDate", DateTime.Now.ToString("yyyy-MM-dd"));
                            ht_data.Add("hCTag", fqy_data.C3H8);
                            ht_data.Add("cOTag", fqy_data.Cobz);
                            ht_data.Add("cO2Tag", fqy_data.Co2bz);
                            ht_data.Add("o2Tag", fqy_data.O2bz);
                            ht_data.Add("o2CheckResult", fqy_data.O2clz);
                            ht_data.Add("nOTag", fqy_data.Nobz);
                            // The check tags, the check results for HC, CO, CO2 and NO, and the HC
                            // T90 and T10 values are sent as integer 0. The O2 check result and
                            // the CO, NO, NO2 and O2 timing values come from fqy_data.
                            ht_data.Add("checkHCTag", 0);
                            ht_data.Add("checkCOTag", 0);
                            ht_data.Add("checkCO2Tag", 0);
                            ht_data.Add("checkNOTag", 0);
                            ht_data.Add("hCCheckResult", 0);
                            ht_data.Add("cOCheckResult", 0);
                            ht_data.Add("cO2CheckResult", 0);
                            ht_data.Add("nOCheckResult", 0);
                            ht_data.Add("hCT90", 0);
                            ht_data.Add("cOT90", fqy_data.COT90);
                            ht_data.Add("nO2T90", fqy_data.NO2T90);
                            ht_data.Add("nOT90", fqy_data.NOT90);
                            ht_data.Add("o2T90", fqy_data.O2T90);
                            ht_data.Add("hCT10", 0);
                            ht_data.Add("cOT10", fqy_data.COT10);
                            ht_data.Add("nO2T10", fqy_data.NO2T10);
                            ht_data.Add("nOT10", fqy_data.NOT10);
                            ht_data.Add("o2T10", fqy_data.O2T10);
                            ht_data.Add("pEF", fqy_data.Pef);
                            // Uses the same mapping as the other analyzer uploads: only "不合格" or
                            // "0" gives "0".
                            ht_data.Add("adjustResult", (fqy_data.Bdjg == "不合格" || fqy_data.Bdjg == "0") ? "0" : "1");
                            ht_data.Add("adjustTimeStart", fqy_data.Starttime);
                            ht_data.Add("adjustTimeEnd", fqy_data.Endtime);
                            ht_data.Add("remark", "");
                            ht_data.Add("adjustType", 3);

                            // In this method, only this branch's failure reaches the operator.
                            // When UploadDemarcateData returns false, ErrorInfo from the same
                            // control is both logged and shown.
                            if (mainPanel.jxsr_web_control.UploadDemarcateData("FXY", ht_data))
                            {
                                ini.INIIO.saveLogInf("江西上饶联网废气仪标定上传成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("江西上饶联网废气仪标定上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                MessageBox.Show("废气仪标定上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                        }
                    }
                    // Replaces any earlier contents of msg instead of appending.
                    msg = "废气仪标定数据保存成功";
                    return true;
                }
                else
                {
                    msg = "废气仪标定数据保存失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by the save, the Hashtable building or any upload ends
                // here. It returns false even when the record was already stored, and it replaces
                // msg with the exception text.
                msg = ex.Message;
                return false;
            }
        }
        #endregion
        #endregion


    }
}
