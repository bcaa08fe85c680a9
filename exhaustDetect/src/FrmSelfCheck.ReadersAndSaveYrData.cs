/*
 * Reads self-check results from INI files into model objects and saves the warm-up self-check
 * record, then uploads it when networking is on. The five readers share one pattern. Each creates
 * its out object first and reads keys through a single reused 2048-character buffer. Each converts
 * the text into fields and returns false if any exception escapes. They do not depend on each
 * other or on SaveYrData, so no call order is needed among them. SaveYrData instead relies on form
 * state (station_id, line_id, start_time, end_time, YuReResult) and on mainPanel for the user,
 * line model and network settings.
 */
using System;
using System.Text;
using System.Windows.Forms;

using SYS_MODEL;
using SYS_DAL;
using exhaustDetect;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        #region 自检相关
        #region 预热信息保存
        /// <summary>
        /// 自动读取NO2转化率自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadNOxCRData(string file_path, out ZjNOxCrData configinidata)
        {
            // The out object is created before the try, so callers always get a non-null instance
            // even when the method returns false; on failure it keeps whatever fields were set
            // before the exception.
            configinidata = new ZjNOxCrData();
            try
            {
                // One buffer serves every key in this method; setting Length to 2048 makes its
                // size match the 2048 passed with each read.
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                temp.Length = 1024 * 2;
                double d_temp = 0.0;
                // Each key in this section falls back to "0" when absent, so a missing NO standard
                // value ends up as 0.0, the same as a value that fails to parse.
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO标准值", "0", temp, 1024 * 2, file_path);
                // TryParse follows the current culture; text such as "12.5" gives 12.5, while text
                // like "abc" leaves the field at 0.0 instead of failing the whole read.
                if (double.TryParse(temp.ToString(), out d_temp))
                {
                    configinidata.NOBZ = (double)d_temp;
                }
                else
                {
                    configinidata.NOBZ = 0.0;
                }
                // The measured, NO2 standard and converted values below follow the same
                // read-then-TryParse pattern with the same 0.0 fallback.
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO测量值", "0", temp, 1024 * 2, file_path);
                if (double.TryParse(temp.ToString(), out d_temp))
                {
                    configinidata.NOCLZ = (double)d_temp;
                }
                else
                {
                    configinidata.NOCLZ = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO2标准值", "0", temp, 1024 * 2, file_path);
                if (double.TryParse(temp.ToString(), out d_temp))
                {
                    configinidata.NO2BZ = (double)d_temp;
                }
                else
                {
                    configinidata.NO2BZ = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO转化测量值", "0", temp, 1024 * 2, file_path);
                if (double.TryParse(temp.ToString(), out d_temp))
                {
                    configinidata.NOCRCLZ = (double)d_temp;
                }
                else
                {
                    configinidata.NOCRCLZ = 0.0;
                }
                // The conversion rate is taken as stored in the file; it is not recomputed from
                // the standard and measured values read above.
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO2转化率", "0", temp, 1024 * 2, file_path);
                if (double.TryParse(temp.ToString(), out d_temp))
                {
                    configinidata.NOCR = (double)d_temp;
                }
                else
                {
                    configinidata.NOCR = 0.0;
                }
                // The last three keys are kept as raw text, so a missing key shows up as the
                // default "0", not as an empty string.
                ini.INIIO.GetPrivateProfileString("NO2转化率", "判定结果", "0", temp, 1024 * 2, file_path);
                configinidata.Zjjg = temp.ToString();
                ini.INIIO.GetPrivateProfileString("NO2转化率", "NO2标气编号", "0", temp, 1024 * 2, file_path);
                configinidata.NO2No = temp.ToString();
                ini.INIIO.GetPrivateProfileString("NO2转化率", "标气编号", "0", temp, 1024 * 2, file_path);
                configinidata.NONo = temp.ToString();

                // A true result only means no exception occurred while reading; it says nothing
                // about whether the values were present or numeric.
                temp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 自动读取NOX泄露自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadNOxXlData(string file_path, out ZjNOxXlData configinidata)
        {
            // Reads three text values from the 标定数据 section with no conversion, so a missing key
            // comes back as "0" and nothing here can fail to parse.
            configinidata = new ZjNOxXlData();
            try
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                temp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("标定数据", "starttime", "0", temp, 1024 * 2, file_path);
                configinidata.StartTime = temp.ToString();
                ini.INIIO.GetPrivateProfileString("标定数据", "leakresult", "0", temp, 1024 * 2, file_path);
                configinidata.LeakResult = temp.ToString();
                ini.INIIO.GetPrivateProfileString("标定数据", "checkresult", "0", temp, 1024 * 2, file_path);
                configinidata.CheckResult = temp.ToString();
                temp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取流量计自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadLljData(string file_path, out ZjLljData configinidata)
        {
            // Unlike the other readers, the first four values go through double.Parse, so a value
            // that is not a number throws and the method returns false with only the earlier
            // fields set.
            configinidata = new ZjLljData();
            try
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                temp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljsjll", "0", temp, 1024 * 2, file_path);
                configinidata.Lljsjll = double.Parse(temp.ToString());
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljmyll", "0", temp, 1024 * 2, file_path);
                configinidata.Lljmyll = double.Parse(temp.ToString());
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljsjllwc", "0", temp, 1024 * 2, file_path);
                configinidata.Lljsjllwc = double.Parse(temp.ToString());
                // This key and the text keys after it default to an empty string; for lljo2wc that
                // means a missing key reaches double.Parse as "" and the whole read returns false.
                ini.INIIO.GetPrivateProfileString("自检数据", "lljo2wc", "", temp, 1024 * 2, file_path);
                configinidata.Lljo2wc = double.Parse(temp.ToString());
                // From here on values are stored as text, so no later key can make the read fail
                // on content.
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljll", "", temp, 1024 * 2, file_path);
                configinidata.Lljll = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljo2", "", temp, 1024 * 2, file_path);
                configinidata.Lljo2 = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Lljtx", "", temp, 1024 * 2, file_path);
                configinidata.TxJc = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "checkResult", "", temp, 1024 * 2, file_path);
                configinidata.CheckResult = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "checkTimeStart", "", temp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "checkTimeEnd", "", temp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "remark", "", temp, 1024 * 2, file_path);
                configinidata.Remark = temp.ToString();
                #region 温度
                // The four temperature keys switch back to a "0" default and are stored as text
                // without any check that they are numbers.
                ini.INIIO.GetPrivateProfileString("自检数据", "lljscwd", "0", temp, 1024 * 2, file_path);
                configinidata.TEMPSTANDARD = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "lljbzwd", "0", temp, 1024 * 2, file_path);
                configinidata.TEMPSURE = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "lljwdwc", "0", temp, 1024 * 2, file_path);
                configinidata.TEMPDIFFER = temp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "lljwdpd", "0", temp, 1024 * 2, file_path);
                configinidata.TEMPJUDGE = temp.ToString();
                #endregion
                temp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取气象站数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadQxzData(string file_path, out ZjQxzData configinidata)
        {
            // Every key here defaults to an empty string, so a missing numeric key fails TryParse
            // and lands as 0.0; values are trimmed first, so " 23.5 " parses to 23.5.
            configinidata = new ZjQxzData();
            try
            {
                double QxzResultTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "actualTemperature", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.ActualTemperature = QxzResultTemp;
                }
                else
                {
                    configinidata.ActualTemperature = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("自检数据", "temperature", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.Temperature = QxzResultTemp;
                }
                else
                {
                    configinidata.Temperature = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("自检数据", "actualHumidity", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.ActualHumidity = QxzResultTemp;
                }
                else
                {
                    configinidata.ActualHumidity = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("自检数据", "humidity", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.Humidity = QxzResultTemp;
                }
                else
                {
                    configinidata.Humidity = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("自检数据", "actualAirPressure", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.ActualAirPressure = QxzResultTemp;
                }
                else
                {
                    configinidata.ActualAirPressure = 0.0;
                }
                ini.INIIO.GetPrivateProfileString("自检数据", "airPressure", "", strTemp, 1024 * 2, file_path);
                if (double.TryParse(strTemp.ToString().Trim(), out QxzResultTemp))
                {
                    configinidata.AirPressure = QxzResultTemp;
                }
                else
                {
                    configinidata.AirPressure = 0.0;
                }
                // The time and remark keys are copied untrimmed as text; a missing key gives an
                // empty string.
                ini.INIIO.GetPrivateProfileString("自检数据", "checkTimeStart", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "checkTimeEnd", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "remark", "", strTemp, 1024 * 2, file_path);
                configinidata.Remark = strTemp.ToString();
                // The three flags are true only for the exact text "1"; no trim is applied here,
                // so "1 ", "true" or a missing key all read as false.
                ini.INIIO.GetPrivateProfileString("自检数据", "tempok", "", strTemp, 1024 * 2, file_path);
                configinidata.Tempok = strTemp.ToString() == "1";
                ini.INIIO.GetPrivateProfileString("自检数据", "humiok", "", strTemp, 1024 * 2, file_path);
                configinidata.Humiok = strTemp.ToString() == "1";
                ini.INIIO.GetPrivateProfileString("自检数据", "airpok", "", strTemp, 1024 * 2, file_path);
                configinidata.Airpok = strTemp.ToString() == "1";
                // The overall result is kept as raw text, so its meaning is left to whoever reads
                // ZjQxzData.
                ini.INIIO.GetPrivateProfileString("自检数据", "zjjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Zjjg = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取转速计自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadZsjData(string file_path, out ZjZsjData configinidata)
        {
            // Numbers here fall back twice: a missing key yields the default given to the read,
            // but a value that fails to parse yields 0.
            configinidata = new ZjZsjData();
            try
            {
                int itemp;
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "Dszs", "0", strTemp, 1024 * 2, file_path);
                configinidata.Dszs = strTemp.ToString();
                // Example: with no sjzs key the default "700" parses and sjzs becomes 700, while
                // sjzs=abc in the file gives 0, not 700.
                ini.INIIO.GetPrivateProfileString("自检数据", "sjzs", "700", strTemp, 1024 * 2, file_path);
                configinidata.sjzs = int.TryParse(strTemp.ToString(), out itemp) ? itemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "zsrelwc", "0", strTemp, 1024 * 2, file_path);
                configinidata.zsrelwc = double.TryParse(strTemp.ToString(), out dTemp) ? dTemp : 0;
                // Likewise a missing zsxz gives 10.0, and a non-numeric one gives 0.
                ini.INIIO.GetPrivateProfileString("自检数据", "zsxz", "10", strTemp, 1024 * 2, file_path);
                configinidata.zsxz = double.TryParse(strTemp.ToString(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Zjjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Zjjg = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存预热自检数据
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        private bool SaveYrData(ref string Msg)
        {
            // saved records whether the database write succeeded, so the catch below can still
            // report success if a later step throws.
            bool saved = false;
            string tempmessage = "";
            string upresult = "";
            try
            {
                // The record is built from the form's station, line, start and end times,
                // YuReResult (passed in two positions), the fixed "yr" and "1" codes and the
                // logged-in user; ZJJG, CheckTimeEnd, KSSJ and JSSJ read below come from this
                // model.
                SelfCheckDataModel2019 selfCheckModel = new SelfCheckDataModel2019(station_id, line_id,
                                                                        "yr", "1", start_time,
                                                        end_time, YuReResult, "15", mainPanel.nowUser.userName, YuReResult);
                // A positive count from SaveSelfCheckData counts as stored; isNetUsed is handed to
                // the save call as well.
                if (save_selfcheck_data.SaveSelfCheckData(selfCheckModel, mainPanel.isNetUsed) > 0)
                {
                    saved = true;
                    // Only a pass, stored as "1" or "合格", goes on to record the run, update the
                    // check date and upload; a failed warm-up is still saved and still reports
                    // success.
                    if (selfCheckModel.ZJJG == "1" || selfCheckModel.ZJJG == "合格")
                    {
                        //在车载的情况下需要记录预热状态
                        mainPanel.recordDynameterRun();
                        string temp_msg = "";
                        // The message from updating the check date is shown only when the update
                        // fails, as in the other save methods.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "1", selfCheckModel.CheckTimeEnd, ref temp_msg) > 0)
                        {

                        }
                        else
                        {
                            MessageBox.Show(temp_msg);
                        }
                        // Uploads run only with networking on; the service is picked by NetMode
                        // and then by an area or address string, and a value matching none of the
                        // branches uploads nothing.
                        if(mainPanel.isNetUsed == true)
                        {
                            if(mainPanel.NetMode == "东软联网")
                            {
                                // This area skips the upload and only writes a log line.
                                if (mainPanel.neusoftsocketinf.AREA =="辽宁鞍山")
                                {
                                    ini.INIIO.saveLogInf("联网信息：辽宁鞍山版本不上传预热");
                                }
                                else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                                {
                                    // Upload errors in this branch are logged and swallowed, so
                                    // they never change Msg or the return value; the success line
                                    // is logged whenever no exception occurs, whatever upresult
                                    // holds.
                                    try
                                    {

                                        ini.INIIO.saveLogInf("联网信息：上传预热");
                                        // The four flags come from the line's test types: the
                                        // first is true when VMAS, ASM or SDS is "Y", the second
                                        // for VMAS, ASM, JZJS_HEAVY or JZJS_LIGHT, the third only
                                        // for VMAS, the fourth for ZYJS, JZJS_HEAVY or JZJS_LIGHT.
                                        // Example: a line with only JZJS_LIGHT = "Y" sends false,
                                        // true, false, true.
                                        mainPanel.neusoftv50.UploadPreheatResult(selfCheckModel, (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y") || mainPanel.linemodel.SDS=="Y",
                                                                                     (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y") || mainPanel.linemodel.JZJS_LIGHT == "Y",
                                                                                     (mainPanel.linemodel.VMAS == "Y"),
                                                                                     (mainPanel.linemodel.ZYJS == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y") || mainPanel.linemodel.JZJS_LIGHT == "Y",
                                                                                     out tempmessage, out upresult);
                                        ini.INIIO.saveLogInf("联网信息：上传预热成功:result=" + tempmessage);
                                    }
                                    catch (Exception ex)
                                    {
                                        ini.INIIO.saveLogInf("联网信息：上传预热异常:" + ex.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        ini.INIIO.saveLogInf("联网信息：上传预热");
                                        // This path initialises the socket with the configured IP
                                        // and port before every upload, then sends the same four
                                        // flags as the V5.0 branch.
                                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                        mainPanel.neusoftsocket.UploadRreheatResultData(selfCheckModel, (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y") || mainPanel.linemodel.SDS == "Y",
                                                                                     (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y") || mainPanel.linemodel.JZJS_LIGHT == "Y",
                                                                                     (mainPanel.linemodel.VMAS == "Y"),
                                                                                     (mainPanel.linemodel.ZYJS == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y") || mainPanel.linemodel.JZJS_LIGHT == "Y",
                                                                                     out tempmessage, out upresult);
                                        ini.INIIO.saveLogInf("联网信息：上传预热成功:result=" + tempmessage);
                                    }
                                    catch (Exception ex)
                                    {
                                        ini.INIIO.saveLogInf("联网信息：上传预热异常:" + ex.Message);
                                    }
                                }
                               
                            }
                            else if (mainPanel.NetMode == "中科宇图联网")
                            {
                                // ss is compared with the configured address to choose the second
                                // service in this mode.
                                const string ss = "怀化2022";
                                //上传预热
                                ini.INIIO.saveLogInf("联网信息：上传测功机预热");
                                string Msg1 = "";
                                string result1 = "";
                                
                                // For this address the times are reformatted as yyyy-MM-dd
                                // HH:mm:ss and the result is reduced to "1" for a pass or "0"
                                // otherwise.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    // DateTime.Parse has no try of its own here. A KSSJ or JSSJ
                                    // that won't parse throws into the outer catch, which still
                                    // reports the record saved at the SaveSelfCheckData call.
                                    mainPanel.zkytWh.uploadSelfCheck_YR(DateTime.Parse(selfCheckModel.KSSJ).ToString("yyyy-MM-dd HH:mm:ss"),
                                                                        DateTime.Parse(selfCheckModel.JSSJ).ToString("yyyy-MM-dd HH:mm:ss"),
                                                                        (selfCheckModel.ZJJG == "1" || selfCheckModel.ZJJG == "合格") ? "1" : "0",
                                                                        out Msg1, out result1);
                                }
                                else if (mainPanel.zkytwebinf.add == ss)
                                {
                                    // Here the third flag uses the same test as the 东软 fourth, and
                                    // the fourth is true only for JZJS_HEAVY or JZJS_LIGHT.
                                    // Example: a line with only ASM = "Y" sends true, true, false,
                                    // false.
                                    bool isLjczd = (mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.VMAS == "Y") || mainPanel.linemodel.SDS == "Y";
                                    bool isMnczd = (mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y") || mainPanel.linemodel.JZJS_LIGHT == "Y";
                                    bool isZyczd = (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y") || mainPanel.linemodel.ZYJS == "Y";
                                    bool isBdczd = (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y");
                                    mainPanel.zkytHh.uploadSelfCheck_YR(selfCheckModel, isLjczd, isMnczd,isZyczd, isBdczd, out Msg1, out result1);
                                }
                            }
                        }
                    }
                    // Success here means the row was saved; neither the pass/fail result nor any
                    // upload outcome changes it.
                    Msg = "预热自检数据保存成功";
                    return true;
                }
                else
                {
                    // A zero or negative count from the save skips the date update and all
                    // uploads.
                    Msg = "预热自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "预热自检数据保存成功" : "预热自检数据保存失败";
                return saved;
            }
        }
        #endregion

        #endregion
    }
}
