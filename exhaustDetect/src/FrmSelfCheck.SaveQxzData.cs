/*
 * Saves one environment self-check record, built from the actual and instrument readings of
 * temperature, humidity and air pressure in qxz_data, and then passes it on to the upload service
 * that NetMode selects. SaveQxzData first writes the record through save_selfcheck_data. On a pass
 * result it also stores the check end time. Only after a successful save, and only when
 * mainPanel.isNetUsed is set, does it try the NetMode branches in turn, each repackaging the same
 * readings for its own client object. Upload outcomes go to the log, and sometimes to a message
 * box, but never change the return value, which reflects only the local save.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using SYS_MODEL;
using System.Data;
using SYS_DAL;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// Returns true only when the local save reports more than zero affected rows, and sets Msg
        /// to a matching success or failure text on every path, including the catch. Callers should
        /// read the bool, not the Msg text, because network upload failures leave both at their
        /// success values.
        /// </summary>
        private bool SaveQxzData(ref string Msg)
        {
            // Set to true as soon as the record is stored, before any upload runs. The catch block
            // below reads it so that a later exception does not turn a stored record into a
            // reported failure.
            bool saved = false;
            try
            {
                // The record takes the station, line and device ids, the literal "9", the
                // logged-in user name and the readings. The same "9" is passed to
                // UpdateSelfCheckDate below, so the two calls must keep the same value to refer to
                // the same check type.
                SelfCheckDataModel2019 model = new SelfCheckDataModel2019(station_id, line_id, qxz_id, "9", mainPanel.nowUser.userName, qxz_data);
                // A return of zero or less counts as not saved and goes to the else branch, which
                // returns false without uploading anything. The isNetUsed flag is passed into the
                // save as well as controlling the upload block.
                if (save_selfcheck_data.SaveSelfCheckData(model, mainPanel.isNetUsed) > 0)    //保存自检数据
                {
                    // From here on the method returns true unless the save itself failed. A failed
                    // date update or upload only produces log lines or message boxes.
                    saved = true;
                    //更新自检时间
                    if (model.ZJJG == "1" || model.ZJJG == "合格")
                    {
                        string Msg1 = "";
                        // The stored check date is only moved forward for a passing record. If
                        // this update returns zero or less, Msg1 is shown in a blocking message
                        // box, but the method still continues to the uploads and still reports
                        // success.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "9", model.CheckTimeEnd, ref Msg1) > 0)
                        { }
                        else
                            MessageBox.Show(Msg1);
                    }
                    // Every upload branch sits inside this block. With networking off, the method
                    // skips straight to the success message after the local save.
                    if (mainPanel.isNetUsed)    //联网保存数据
                    {
                        #region 中科宇图联网
                        // Inside this NetMode branch the client object is chosen by the
                        // zkytwebinf.add string, and at most one of the else-if arms runs. If add
                        // matches none of them, nothing is sent, but the success log line after
                        // the chain is still written with an empty result.
                        if (mainPanel.isNetUsed && mainPanel.NetMode== "中科宇图联网")
                        {
                            // This local try makes a failure in this branch, such as a
                            // FormatException from DateTime.Parse on CheckTimeStart or
                            // CheckTimeEnd, end up in the log only. The later NetMode checks still
                            // run.
                            try
                            {
                                ini.INIIO.saveLogInf("联网信息：上传环境参数自检");
                                string error = "";
                                string checkresult = "";
                                // The arms in this chain send the same six readings in the same
                                // order: actual temperature, instrument temperature, actual
                                // humidity, instrument humidity, actual pressure and instrument
                                // pressure. Both check times are reformatted to "yyyy-MM-dd
                                // HH:mm:ss", and the last argument is an empty string. The reply
                                // string is then handed to xmlanalysis.ReadACKString, which fills
                                // error and checkresult.
                                if(mainPanel.zkytwebinf.add == "成都")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexface.hjcsgyqSelfcheck(
                                    mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                    qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                    qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                    DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if(mainPanel.zkytwebinf.add =="其他")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceOther.hjcsgyqSelfcheck(
                                    mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                    qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                    qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                    DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "辽宁朝阳")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytCy.hjcsgyqSelfcheck(
                                       mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                       qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                       qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                       DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "荆州")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.hjcsgyqSelfcheck(
                                       mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                       qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                       qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                       DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "云南保山")
                                {
                                    // This arm and the following ones call hjcsyzj instead of
                                    // hjcsgyqSelfcheck, but with the same argument list as the
                                    // arms above.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.veltaDexfaceYnbs.hjcsyzj(
                                mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);

                                } 
                                else if (mainPanel.zkytwebinf.add == "湖南怀化")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkythh.hjcsyzj(
                               mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                               qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                               qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                               DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);

                                }                            
                                else if (mainPanel.zkytwebinf.add == "昆明2018")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2018.hjcsyzj(
                               mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                               qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                               qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                               DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // This arm and the one after it also pass qxz_data.Zjjg, the
                                    // pass/fail value, between the instrument pressure and the
                                    // start time. Their argument list is one longer than the other
                                    // arms.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.hjcsyzj(
                               mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                               qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                               qxz_data.AirPressure,qxz_data.Zjjg, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                               DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.hjcsyzj(
                               mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                               qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                               qxz_data.AirPressure, qxz_data.Zjjg, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                               DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }                                
                                else if (mainPanel.zkytwebinf.add == "曲靖2018")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2018.hjcsyzj(
                                mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm.hjcsyzj(
                                mainPanel.zkytwebinf.regcode, qxz_data.ActualTemperature, qxz_data.Temperature,
                                qxz_data.ActualHumidity, qxz_data.Humidity, qxz_data.ActualAirPressure,
                                qxz_data.AirPressure, DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"),
                                DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"), ""), ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    // These last two arms hand the whole qxz_data object to
                                    // uploadSelfCheck_HJCS. They do not go through ReadACKString,
                                    // so error and checkresult are whatever that method writes
                                    // into them.
                                    mainPanel.zkytWh.uploadSelfCheck_HJCS(qxz_data, ref error, ref checkresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    mainPanel.zkytHh.uploadSelfCheck_HJCS(qxz_data, ref error, ref checkresult);
                                }
                                // This line is reached whenever no exception occurred, whatever
                                // checkresult holds. A rejected upload is therefore still logged
                                // with the success text, followed by the returned result.
                                ini.INIIO.saveLogInf("联网信息：上传环境参数自检成功:result=" + checkresult);
                            }
                            catch (Exception ex)
                            {
                                ini.INIIO.saveLogInf("联网信息：上传环境参数自检异常:" + ex.Message);
                            }
                        }
                        #endregion
                        #region 东软联网
                        // The AREA string gives three cases. One area only writes a log line and
                        // uploads nothing. AREA "V5.0" uses the neusoftv50 client. Any other value
                        // uses the socket client. Each of the two upload cases has its own try, so
                        // a failure is only logged.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "东软联网")
                        {
                            if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                            {
                                ini.INIIO.saveLogInf("联网信息：辽宁鞍山版本不上传气象站");
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                try
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检");
                                    string back_code = "";
                                    string error = "";
                                    // The current time is passed as both time arguments, and the
                                    // first argument is the literal "1". back_code is logged, but
                                    // error is not read after the call.
                                    mainPanel.neusoftv50.UploadSelfcheckResult("1", DateTime.Now, DateTime.Now, qxz_data, ref back_code, ref error);
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检成功:result=" + back_code);
                                }
                                catch (Exception ex)
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检异常:" + ex.Message);
                                }
                            }
                            else
                            {
                                try
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检");
                                    string back_code = "";
                                    string Back_Description = "";
                                    // The socket client is pointed at the configured IP and PORT
                                    // immediately before each upload, so the upload call depends
                                    // on this line running first. An exception from either call is
                                    // caught below and logged.
                                    mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                    mainPanel.neusoftsocket.UploadSelfcheckResult(qxz_data, ref back_code, ref Back_Description);
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检成功:result=" + back_code);
                                }
                                catch (Exception ex)
                                {
                                    ini.INIIO.saveLogInf("联网信息：上传气象站自检异常:" + ex.Message);
                                }
                            }
                        }
                        #endregion
                        #region 安徽联网
                        // This region has no try of its own. The same holds for the regions below
                        // it, except the empty one. An exception here skips every later region and
                        // reaches the outer catch, which still reports the save as successful.
                        if (mainPanel.NetMode == "安徽联网")
                        {
                            // back_code starts at 0 and is only meaningful when the call returns
                            // false, where it is logged together with Back_Error. The operator id
                            // is looked up from the current user name by syncinf.getOperatorID
                            // when the call is built.
                            int back_code = 0;
                            string Back_Error = "";
                            if (!mainPanel.ahinterface.Send_SELFCHECK_DZHJ(mainPanel.lineid, qxz_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref Back_Error))
                            {
                                ini.INIIO.saveLogInf("[上传气象站检查信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + Back_Error);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传气象站检查信息]:成功\r\n");
                            }
                        }
                        #endregion
                        #region 江西联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "江西联网")
                        {
                            // Only the day part of the current date is sent as checkDate. The
                            // per-step flags and failureReason are sent as empty strings, and
                            // statusFlag is always "1".
                            JxWebClient.jxQxzCheckdata data = new JxWebClient.jxQxzCheckdata();
                            data.testInstitutionId = mainPanel.stationid;
                            data.testLineId = mainPanel.jxwebinf.lineid;
                            data.checkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                            data.statusFlag = "1";
                            // "通过", "合格" or "1" gives "1". Any other value is sent as "0".
                            data.resultFlag = (qxz_data.Zjjg == "通过" || qxz_data.Zjjg == "合格" || qxz_data.Zjjg == "1") ? "1" : "0";
                            data.failureReason = "";
                            data.flagConnect = "";
                            data.flagPreheat = "";
                            data.flagZero = "";
                            data.flagRange = "";
                            // The "0.0" format rounds to one decimal place using the current
                            // culture, so 23.46 is sent as "23.5". The actual reading fills the
                            // weather* fields and the instrument reading fills the device* fields.
                            data.weatherHumidity = qxz_data.ActualHumidity.ToString("0.0");
                            data.weatherTemperature = qxz_data.ActualTemperature.ToString("0.0");
                            data.weatherAtmospheric = qxz_data.ActualAirPressure.ToString("0.0");
                            data.deviceHumidity = qxz_data.Humidity.ToString("0.0");
                            data.deviceTemperature = qxz_data.Temperature.ToString("0.0");
                            data.deviceAtmospheric = qxz_data.AirPressure.ToString("0.0");
                            string backcode = "";
                            string backmessage = "";
                            // A false return shows a blocking message box with the returned code
                            // and message, and also writes a shorter log line without them. A true
                            // return writes nothing.
                            if (!mainPanel.jxinterface.sendSelfCheckData(9, data, ref backcode, ref backmessage))
                            {
                                MessageBox.Show("sendSelfCheckData上传服务器失败\r\ncode=" + backcode + "\r\nmsg=" + backmessage, "错误提示");
                                ini.INIIO.saveLogInf("江西联网信息：sendSelfCheckData上传服务器失败");
                            }
                        }
                        #endregion
                        #region 南华联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "南华联网")     //上传气象站检查结果
                        {
                            //调用成功 返回状态码 backcode
                            //错误信息 errorinf
                            Hashtable si = new Hashtable();
                            si.Add("Judge", qxz_data.Zjjg);
                            si.Add("SelfTestTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            si.Add("Operator", mainPanel.nowUser.userName);
                            si.Add("LineNumber", mainPanel.nhwebinf.lineid);
                            si.Add("EquipmentNumber", "");
                            si.Add("EquipmentModel", "");
                            si.Add("EquipmentName", "电子环境");
                            si.Add("EnvironmentTemperature", qxz_data.ActualTemperature.ToString());
                            si.Add("InstrumentTemperature", qxz_data.Temperature.ToString());
                            si.Add("EnvironmentHumidity", qxz_data.ActualHumidity.ToString());
                            si.Add("InstrumentHumidity", qxz_data.Humidity.ToString());
                            si.Add("EnvironmentPressure", qxz_data.ActualAirPressure.ToString());
                            si.Add("InstrumentPressure", qxz_data.AirPressure.ToString());
                            int backcode = 0;
                            string errorinf = "";
                            int returncode = 0;
                            string error = "";
                            // The four out values are filled but never read afterwards. Neither a
                            // failed upload nor an error code produces a log line in this branch.
                            mainPanel.nhinterface.SendSelfCheckData("UploadEleEnvData", si, out backcode, out errorinf, out returncode, out error);
                        }

                        #endregion
                        #region 星盾联网

                        if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")   //上传气象站检查结果
                        {
                            // Three calls run in a fixed order: start the check, finish it, then
                            // write the results. Each failure is only logged, and the next call
                            // runs anyway. The same Hashtable is cleared and refilled between
                            // calls. Every timestamp is read from DateTime.Now at the time it is
                            // added, so the start and end times can differ by the time the first
                            // call took.
                            Hashtable si = new Hashtable();
                            si.Add("sblxid", "5");
                            si.Add("kssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            si.Add("zjcs", "1");
                            si.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            string retcode = "";
                            string retmsg = "";
                            if (!mainPanel.hninterface.startSelfCheck(si, out retcode, out retmsg))
                            {
                                ini.INIIO.saveLogInf("发送开始自检命令失败,code" + retcode + ",msg:" + retmsg);
                            }
                            si.Clear();
                            si.Add("sblxid", "5");
                            si.Add("jssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            si.Add("zjcs", "1");
                            si.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            if (!mainPanel.hninterface.finishSelfCheck(si, out retcode, out retmsg))
                            {
                                ini.INIIO.saveLogInf("发送结束自检命令失败,code" + retcode + ",msg:" + retmsg);
                            }
                            si.Clear();
                            si.Add("sblxid", "5");
                            // Only "不合格" or "0" is sent as "0", and any other value, including an
                            // empty string, becomes "1". For example, "合格" gives "1", and so does
                            // "". This is the opposite default to the rule in the earlier branch,
                            // where only an explicit pass gives "1".
                            si.Add("zjjl", qxz_data.Zjjg == "不合格" || qxz_data.Zjjg == "0" ? "0" : "1");
                            si.Add("zjcs", "1");
                            si.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            Hashtable jzz = new Hashtable();
                            jzz.Add("qxztxzj", "1");
                            jzz.Add("sjwd", qxz_data.ActualTemperature.ToString("0.0"));
                            jzz.Add("sjsd", qxz_data.ActualHumidity.ToString("0.0"));
                            jzz.Add("sjdqy", qxz_data.ActualAirPressure.ToString("0.0"));
                            jzz.Add("scwd", qxz_data.Temperature.ToString("0.0"));
                            jzz.Add("scsd", qxz_data.Humidity.ToString("0.0"));
                            jzz.Add("scdqy", qxz_data.AirPressure.ToString("0.0"));
                            // The three differences are signed, instrument minus actual, and not
                            // absolute. An instrument temperature of 24.5 against an actual 25.0
                            // is sent as "-0.5".
                            jzz.Add("wdpc", (qxz_data.Temperature - qxz_data.ActualTemperature).ToString("0.0"));
                            jzz.Add("sdpc", (qxz_data.Humidity - qxz_data.ActualHumidity).ToString("0.0"));
                            jzz.Add("dqypc", (qxz_data.AirPressure - qxz_data.ActualAirPressure).ToString("0.0"));
                            if (!mainPanel.hninterface.writeSelfCheck(si, jzz, out retcode, out retmsg))
                            {
                                ini.INIIO.saveLogInf("发送结束自检命令失败,code" + retcode + ",msg:" + retmsg);
                            }
                        }

                        #endregion
                        #region 大理联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "大理联网")   //上传气象站检查结果
                        {
                        }
                        #endregion
                        #region 桂林联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "桂林联网")   //上传气象站检查结果
                        {
                            string back_code = "";
                            string error = "";
                            DataTable talk = new DataTable();
                            Hashtable map = new Hashtable();
                            // Substring(0, 6) throws ArgumentOutOfRangeException when stationid
                            // has fewer than six characters. No local catch covers it, so the
                            // later regions are skipped.
                            map.Add("citycode", mainPanel.stationid.Substring(0, 6));
                            map.Add("stationcode", mainPanel.stationid);
                            map.Add("scenecode", mainPanel.lineid);
                            map.Add("checkdate", DateTime.Now.ToString("yyyy-MM-dd"));
                            // Both check times go through DateTime.Parse, so a value it cannot
                            // read throws FormatException. That exception reaches the outer catch,
                            // like the Substring case above.
                            map.Add("checktimestart", DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                            map.Add("checktimeend", DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                            map.Add("actualtemperature", qxz_data.ActualTemperature.ToString("0.0"));
                            map.Add("temperature", qxz_data.Temperature.ToString("0.0"));
                            map.Add("actualhumidity", qxz_data.ActualHumidity.ToString("0.0"));
                            map.Add("humidity", qxz_data.Humidity.ToString("0.0"));
                            map.Add("actualairpressure", qxz_data.ActualAirPressure.ToString("0.0"));
                            map.Add("airpressure", qxz_data.AirPressure.ToString("0.0"));
                            // Uses the same pass/fail mapping as the write step earlier, so
                            // anything other than "不合格" or "0" is sent as a pass.
                            map.Add("checkresult", qxz_data.Zjjg == "不合格" || qxz_data.Zjjg == "0" ? "0" : "1");
                            map.Add("remark", "");
                            // On failure both back_code and error are logged. On success a fixed
                            // text is logged, and the method continues either way.
                            if (!mainPanel.gxinterface.uploadDemarcateData(3, map, ref back_code, ref error))
                            {
                                ini.INIIO.saveLogInf("上传环境参数感应器校准结果数据失败\r\n错误代码：" + back_code + "\r\n错误信息：" + error);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("桂林联网信息：上传环境参数感应器校准结果数据成功");
                            }

                        }
                        #endregion
                        #region 平南联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "平南联网")
                        {
                            string errorInf = "";
                            // Only the readings, the two reformatted check times and an empty
                            // remark are sent. No station, line or result field is added here.
                            Hashtable pnmap = new Hashtable();
                            pnmap.Add("ActualTemperature", qxz_data.ActualTemperature.ToString("0.0"));
                            pnmap.Add("Temperature", qxz_data.Temperature.ToString("0.0"));
                            pnmap.Add("ActualHumidity", qxz_data.ActualHumidity.ToString("0.0"));
                            pnmap.Add("Humidity", qxz_data.Humidity.ToString("0.0"));
                            pnmap.Add("ActualAirPressure", qxz_data.ActualAirPressure.ToString("0.0"));
                            pnmap.Add("AirPressure", qxz_data.AirPressure.ToString("0.0"));
                            pnmap.Add("CheckTimeStart", DateTime.Parse(qxz_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                            pnmap.Add("CheckTimeEnd", DateTime.Parse(qxz_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                            pnmap.Add("Remark", "");
                            // errorInf is only logged on a false return.
                            if (mainPanel.pninterface.UploadBdZjData(4, pnmap, ref errorInf))
                            {
                                ini.INIIO.saveLogInf("平南联网信息：上传环境参数感应器校准结果数据成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("上传环境参数感应器校准结果数据失败\r\n错误信息：" + errorInf);
                            }

                        }
                        #endregion
                        #region 九江联网
                        if (mainPanel.NetMode == "九江联网")   //上传气象站检查结果
                        {
                            // The result object is built from qxz_data, and the process object is
                            // built with null. The upload uses result.zjlx_code, result.zjjg,
                            // result.result_data and process_data.process_data. The device key is
                            // stationid and lineid joined with no separator, so "S01" and "2" give
                            // "S012".
                            JjWebClient.JjSelfCheckResultData result = new JjWebClient.JjSelfCheckResultData("QXZ", qxz_data);
                            JjWebClient.JjSelfCheckProcessData process_data = new JjWebClient.JjSelfCheckProcessData("QXZ", null);
                            string error = "";
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, result.zjlx_code, result.zjjg, result.result_data, process_data.process_data, ref error))
                            {
                                ini.INIIO.saveLogInf("九江联网自检：上传气象站检查结果数据成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("九江联网自检：上传气象站检查结果数据失败，原因：\r\n" + error);
                            }
                        }
                        #endregion
                        #region 南华联网V301
                        //气象站自检
                        if (mainPanel.NetMode == "南华联网V301")   //上传气象站检查结果
                        {
                            Hashtable si = new Hashtable();
                            si.Add("Judge", qxz_data.Zjjg);
                            si.Add("SelfTestTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            si.Add("Operator", mainPanel.nowUser.userName);
                            si.Add("LineNumber", mainPanel.nhwebinf.lineid);
                            // The device number and model fall back to an empty string when null,
                            // so this branch does not fail on a missing device entry in
                            // equipmodel.
                            si.Add("EquipmentNumber", mainPanel.equipmodel.QXZBH != null ? mainPanel.equipmodel.QXZBH : "");
                            si.Add("EquipmentModel", mainPanel.equipmodel.QXZXH != null ? mainPanel.equipmodel.QXZXH : "");
                            si.Add("EquipmentName", "电子环境信息仪");
                            si.Add("EnvironmentTemperature", qxz_data.ActualTemperature.ToString());
                            si.Add("InstrumentTemperature", qxz_data.Temperature.ToString());
                            si.Add("EnvironmentHumidity", qxz_data.ActualHumidity.ToString());
                            si.Add("InstrumentHumidity", qxz_data.Humidity.ToString());
                            si.Add("EnvironmentPressure", qxz_data.ActualAirPressure.ToString());
                            si.Add("InstrumentPressure", qxz_data.AirPressure.ToString());
                            // backcode starts at 1. After a true return, a backcode still equal to
                            // 1 is logged with the same failure text as a false return. Any other
                            // value is treated as success and logs nothing.
                            int backcode = 1;
                            string errorinf = "";
                            if (!mainPanel.nhinterface_new.SendSelfCheckResutl((int)WebCommandType.电子环境信息仪检查, si, ref backcode, ref errorinf))
                            {
                                ini.INIIO.saveLogInf("南华联网New气象站自检上传失败：Back_Code:" + backcode + "|ErrorInf:" + errorinf);
                            }
                            else
                            {
                                if (backcode == 1)
                                {
                                    ini.INIIO.saveLogInf("南华联网New气象站自检上传失败：Back_Code:" + backcode + "|ErrorInf:" + errorinf);
                                }
                            }
                        }
                        #endregion
                        #region 潍坊联网
                        if (mainPanel.NetMode == "潍坊联网")
                        {
                            string backCode = "";
                            string errorInfo = "";
                            // Only backCode goes into the failure log line, and errorInfo is not
                            // written.
                            if (!mainPanel.wfinterface.sendQxzCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, qxz_data, ref backCode, ref errorInfo))
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息失败：" + backCode);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息成功");
                            }
                        }
                        #endregion
                        #region 长沙联网
                        if (mainPanel.NetMode == "长沙联网")
                        {
                            string back_code = "";
                            string error_info = "";
                            // Uses the same call shape and log texts as the previous branch,
                            // through the csinter client, and logs only back_code on failure.
                            if (!mainPanel.csinter.sendQxzCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, qxz_data, ref back_code, ref error_info))
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息失败：" + back_code);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息成功");
                            }

                        }
                        #endregion
                        #region 龙游联网
                        if (mainPanel.NetMode == "龙游联网")
                        {
                            Hashtable ma = new Hashtable();
                            ma.Add("typecode", "1");
                            ma.Add("stationcode", mainPanel.stationid);
                            ma.Add("testline", mainPanel.lineid);
                            // Split('_')[0] keeps the text before the first underscore, so
                            // "QXZ01_A" gives "QXZ01", and a value with no underscore is kept
                            // whole. Unlike the branch above, there is no null fallback here, so a
                            // null QXZBH throws and goes to the outer catch.
                            ma.Add("testdevicecode", mainPanel.equipmodel.QXZBH.Split('_')[0]);
                            ma.Add("testdevicetype", "6"); //检测设备类型：1：烟度计、2：单怠速、3：双怠速、4：简易、5：全工况、6：环境参数、7.地沟温度
                            ma.Add("testdevicename", "电子环境参数仪");
                            ma.Add("opcode", "61");

                            ma.Add("operator", mainPanel.nowUser.userName);
                            // The operator id comes from outlookdal.getUserID, keyed by the
                            // current user name.
                            ma.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            ma.Add("optime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            // Both check times are passed exactly as stored, without the
                            // DateTime.Parse reformatting the other branches apply.
                            ma.Add("opstime", qxz_data.CheckTimeStart);
                            ma.Add("opetime", qxz_data.CheckTimeEnd);
                            // Uses the same rule as above, where only "不合格" or "0" is sent as a
                            // fail.
                            ma.Add("result", (qxz_data.Zjjg == "不合格" || qxz_data.Zjjg == "0") ? "0" : "1");
                            ma.Add("memo", "");
                            ma.Add("exti01", "1");
                            // The extn readings are added as values, not as formatted strings. Any
                            // conversion to text is left to UploadSelfCheckData.
                            ma.Add("extn01", qxz_data.ActualTemperature);
                            ma.Add("extn02", qxz_data.Temperature);
                            // The difference is absolute and rounded to one decimal place. For
                            // example, actual 25.0 and instrument 24.83 give 0.17, which is sent
                            // as 0.2. Math.Round defaults to rounding a midpoint to the even
                            // digit, so an exact 0.25 becomes 0.2.
                            ma.Add("extn03", Math.Round(Math.Abs(qxz_data.ActualTemperature - qxz_data.Temperature), 1));
                            ma.Add("extn04", qxz_data.ActualHumidity);
                            ma.Add("extn05", qxz_data.Humidity);
                            ma.Add("extn06", Math.Round(Math.Abs(qxz_data.ActualHumidity - qxz_data.Humidity), 1));
                            ma.Add("extn07", qxz_data.ActualAirPressure);
                            ma.Add("extn08", qxz_data.AirPressure);
                            ma.Add("extn09", Math.Round(Math.Abs(qxz_data.ActualAirPressure - qxz_data.AirPressure), 1));
                            string error = "";
                            if (mainPanel.lanvora_control.UploadSelfCheckData(ma, ref error))
                            {
                                ini.INIIO.saveLogInf("龙游联网气象站自检上传成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("龙游联网气象站自检上传失败：" + error);
                            }
                        }
                        #endregion
                        #region 真远联网
                        if (mainPanel.NetMode == "真远科技联网")   //上传气象站检查结果
                        {
                            string error = "";
                            string backCode = "";
                            // The call takes the line id, the user name and the readings, and
                            // fills backCode and error. Both are written to the log only on
                            // failure.
                            if (mainPanel.zy_web_control.writeSelfCheck_Qxz(mainPanel.lineid, mainPanel.nowUser.userName, qxz_data, ref backCode, ref error))
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送气象站检查信息失败,code=" + backCode + ",msg=" + error);
                            }
                        }
                        #endregion
                        #region 安车联网 2022
                        if (mainPanel.NetMode == "安车联网")   //上传气象站检查结果
                        {
                            string backcode = "";
                            string error = "";
                            // A false return is logged to both ini.INIIO and WriteLogText2, with
                            // no message box.
                            if (!mainPanel.anche.SendSelfCheck("DZHJ", qxz_data, null, mainPanel.nowUser.userName, ref backcode, ref error))
                            {
                                ini.INIIO.saveLogInf("安车联网气象站自检上传失败：" + backcode + "|ErrorInf:" + error);
                                mainPanel.WriteLogText2(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "安车联网气象站自检上传失败" + backcode + "|" + error + "\r\n");
                            }
                            else
                            {
                                // After a true return, a backcode of "1" still counts as a
                                // rejection. It is logged to both logs and also shown in a
                                // blocking message box. Any other code is logged as success.
                                if (backcode == "1")
                                {
                                    ini.INIIO.saveLogInf("安车联网2022气象站检查上传失败：" + error);
                                    MessageBox.Show("安车联网2022气象站检查上传失败：" + error);
                                    mainPanel.WriteLogText2(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "安车联网2022气象站检查上传失败" + backcode + "|" + error + "\r\n");
                                }
                                else
                                {
                                    ini.INIIO.saveLogInf("安车联网2022气象站检查上传成功");
                                    mainPanel.WriteLogText2(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "安车联网气象站自检上传成功\r\n");
                                }
                            }
                        }
                        #endregion
                    }
                    // The method reaches this point whenever the save succeeded and no exception
                    // escaped, so it returns success whatever the uploads reported.
                    Msg = "气象站自检数据保存成功";
                    return true;
                }
                else
                {
                    Msg = "气象站自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "气象站自检数据保存成功" : "气象站自检数据保存失败";
                // An exception before saved is set to true, for example from building the record
                // or from SaveSelfCheckData itself, returns false with the failure text.
                return saved;
            }
        }

    }
}
