/*
 * Saves one NOx analyzer leak-check record from the self-check form and, once the save succeeds
 * and networking is on, forwards the same result to the upload channel picked by the configured
 * net mode. The saved record is built from the form's station, line and analyzer ids, the
 * check-type label at index 9 of mainPanel.zjlx, the logged-in user and the shared noxfqy_leckdata
 * fields, which must already be filled before the call. Upload outcomes are only logged or shown
 * in message boxes; they never change the return value, which reflects only the database save. Msg
 * is set on every path, so the caller can always display it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using carinfor;
using carinfo = carinfor;
using System.Collections;

using SYS_DAL;
using SYS_MODEL;

//自检

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// Returns true only when the record was stored; Msg carries the matching save message, and
        /// no upload is tried when the save fails.
        /// </summary>
        private bool SaveNoxFqyLeakData(ref string Msg)
        {
            // Set before any upload runs, so the outer catch can tell a save that already happened
            // from one that did not.
            bool saved = false;
            try
            {
                // Wraps the current leak-check result with the identifiers and operator name into
                // the record that the data layer persists.
                SelfCheckDataModel2019 SelfCheckData = new SelfCheckDataModel2019(
                    station_id, line_id, NOxfxy_id, mainPanel.zjlx[9], 
                    mainPanel.nowUser.userName, noxfqy_leckdata);

                // A positive count from the save counts as success; zero or a negative value falls
                // through to the failure branch and skips every upload.
                if (save_selfcheck_data.SaveSelfCheckData(SelfCheckData, mainPanel.isNetUsed) > 0)
                {//保存成功
                    saved = true;
                    Msg = "氮氧分析仪泄漏检查数据保存成功";

                    // The branches below form one if/else-if chain ending with the line-mode
                    // branch, so at most one of them runs; the two blocks after that chain are
                    // plain ifs tested on their own.
                    if (mainPanel.isNetUsed)
                    {
                        #region 中科宇图联网

                        // The address field then picks a regional variant; an address matching
                        // none of them sends nothing but still reaches the log line after the
                        // branches.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网")
                        {
                            try
                            {
                                ini.INIIO.saveLogInf("联网信息：上传NOx分析仪泄漏");
                                // Filled only by the branches that parse an ACK string through
                                // xmlanalysis; the other regional branches use their own local
                                // seed and result.
                                string jyseed = "";
                                string jyresult = "";

                                if (mainPanel.zkytwebinf.add == "荆州")
                                {
                                    // This variant sends times as "yyyy-MM-dd HH:mm:ss" and an
                                    // empty last argument, and the reply is parsed into jyseed and
                                    // jyresult.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytJz.dyhwSelfcheck(
                                        mainPanel.zkytwebinf.regcode,
                                        noxfqy_leckdata.TightnessResult,
                                        noxfqy_leckdata.starttime.ToString("yyyy-MM-dd HH:mm:ss"),
                                        noxfqy_leckdata.endtime.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ""), ref jyseed, ref jyresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    string seed = null, result = null;
                                    mainPanel.zkytWh.uploadSelfCheck_NOFXYCG(noxfqy_leckdata, ref seed, ref result);
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    string seed = null, result = null;
                                    // The leading "2" is passed as a fixed code to the uploader
                                    // together with the whole leak-check object.
                                    mainPanel.zkytHh.uploadSelfCheck_leakcheck("2", noxfqy_leckdata, ref seed, ref result);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // A TightnessResult of "1" sends an empty reason; any other
                                    // value sends the fixed sampling-system text, with times in
                                    // the compact "yyyyMMddHHmmss" form.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wqfxyzj(
                                        mainPanel.zkytwebinf.regcode, "2", noxfqy_leckdata.TightnessResult, 
                                        noxfqy_leckdata.TightnessResult == "1" ? "" : "取样系统",
                                        noxfqy_leckdata.starttime.ToString("yyyyMMddHHmmss"), 
                                        noxfqy_leckdata.endtime.ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName), 
                                        ref jyseed, ref jyresult);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wqfxyzj(
                                        mainPanel.zkytwebinf.regcode, "2", noxfqy_leckdata.TightnessResult,
                                        noxfqy_leckdata.TightnessResult == "1" ? "" : "取样系统",
                                        noxfqy_leckdata.starttime.ToString("yyyyMMddHHmmss"),
                                        noxfqy_leckdata.endtime.ToString("yyyyMMddHHmmss"), mainPanel.nowUser.userName),
                                        ref jyseed, ref jyresult);
                                }
                                // Written after whichever regional branch ran, so it logs jyseed
                                // even when that branch left it empty.
                                ini.INIIO.saveLogInf("联网信息：上传NOx分析仪自检成功:result=" + jyseed);
                            }
                            catch (Exception ex)
                            {
                                // Catches failures from this branch only, so an upload error here
                                // cannot reach the outer catch.
                                ini.INIIO.saveLogInf("联网信息：上传NOx分析仪自检异常:" + ex.Message);
                            }
                        }
                        #endregion

                        #region 东软V5.0联网
                        else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                        {
                            string seed = null, result = null;
                            mainPanel.neusoftv50.UploadFqyLeakjc("2", noxfqy_leckdata, ref seed, ref result);
                        }
                        #endregion

                        #region 安徽联网
                        else if (mainPanel.isNetUsed &&
                            mainPanel.NetMode == "安徽联网")
                        {
                            int n返回值 = 0;
                            string s返回值 = "";

                            // The operator is sent as the id that syncinf maps from the user name;
                            // the out code and text are used only for the failure log.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_NOx_LEAK(mainPanel.lineid,
                                                                               noxfqy_leckdata,
                                                                               mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName),
                                                                               ref n返回值,
                                                                               ref s返回值))
                            {
                                ini.INIIO.saveLogInf("[上传NOX分析仪泄漏检查信息]:失败\r\n错误代码：" + n返回值.ToString() + "\r\n错误信息：" + s返回值);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("[上传NOX分析仪泄漏检查信息]:成功\r\n");
                            }
                        }
                        #endregion

                        #region 衡阳华渝联网
                        else if (mainPanel.NetMode == "星盾联网" )
                        {
                            try
                            {
                                string strmsg = "";
                                // Field keys are passed to the uploader exactly as written, so
                                // each key must match what UploadZjBdLogs20200516 expects for the
                                // "FQY_XL" log type.
                                System.Collections.Hashtable arrobj = new System.Collections.Hashtable();
                                arrobj.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                arrobj.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                // The check date is taken from the clock at upload time, not from
                                // the start time of the check.
                                arrobj.Add("jcrq", System.DateTime.Now.ToString("yyyyMMdd"));
                                arrobj.Add("jckssj", noxfqy_leckdata.starttime.ToString("yyyyMMddHHmmss"));
                                arrobj.Add("jcjg", noxfqy_leckdata.TightnessResult);
                                arrobj.Add("bhgsm", "");
                                arrobj.Add("jcry", mainPanel.nowUser.userName);
                                // Only a failed call is logged; success leaves no log entry.
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(arrobj, "FQY_XL", ref strmsg))
                                    ini.INIIO.saveLogInf("衡阳联网发送NOx分析仪泄露检查失败：" + strmsg);
                            }
                            catch (Exception ex)
                            {
                                ini.INIIO.saveLogInf("衡阳联网发送NOx分析仪泄露检查出错：" + ex.Message);
                            }
                        }
                        #endregion

                        #region 联网处理  真远联网
                        else if (mainPanel.isNetUsed &&
                            mainPanel.NetMode == "真远科技联网")
                        {
                            string rscode = null, rsdesc = null;
                            // "H03" is passed as a fixed item code along with the raw
                            // TightnessResult.
                            if (mainPanel.zy_web_control.writeSelfCheck_LeakCheck(
                                mainPanel.lineid, mainPanel.nowUser.userName, "H03", noxfqy_leckdata.TightnessResult, ref rscode, ref rsdesc))
                            {
                                ini.INIIO.saveLogInf("发送氮氧分析仪泄漏检查信息成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送氮氧分析仪泄漏检查信息失败,code=" + rscode + ",msg=" + rsdesc);
                            }
                        }
                        #endregion

                        #region 大理联网处理
                        else if (mainPanel.isNetUsed &&
                            mainPanel.NetMode == "大理联网")
                        {
                            string rscode = null, rsdesc = null;
                            // The daily sequence number is read after the save above, using the
                            // same check-type label.
                            int todayindex = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[9]);
                            if (!mainPanel.daliinterface.sendNOFQYXLData(noxfqy_leckdata, 
                                DlWebClient.daliInterface.enum_dalizjlx.通过零气检查NOFXY气样管路泄漏, todayindex, 
                                mainPanel.nowUser.userName, ref rscode, ref rsdesc))
                            {
                                // A failure is shown in a modal message box instead of the log, so
                                // the save waits for the operator to close it.
                                MessageBox.Show("发送zj_nofqyleak自检信息失败\r\ncode:" + rscode+"\r\nmsg:"+ rsdesc);
                            }
                        }
                        #endregion

                        #region 安车联网发送
                        else if (mainPanel.NetMode == "安车联网")
                        {
                            string rscode = null, rsdesc = null;
                            // Success needs both a true return and a reply code of "1"; any other
                            // code takes the failure path even when the call returned true.
                            if (mainPanel.anche.SendSelfCheck("NOXXL", noxfqy_leckdata, (DataTable)null, mainPanel.nowUser.userName, ref rscode, ref rsdesc) && rscode == "1")
                                ini.INIIO.saveLogInf("安车联网2022NOx分析仪泄漏检查上传成功");
                            else
                            {
                                // Shows the failure modally and then also logs it.
                                MessageBox.Show("安车联网2022NOx分析仪泄漏检查上传失败：" + rsdesc);
                                ini.INIIO.saveLogInf("安车联网2022NOx分析仪泄漏检查上传失败：" + rsdesc);
                            }
                        }
                        #endregion

                        #region 喜邦联网
                        else if (mainPanel.NetMode == "喜邦联网")
                        {
                            try
                            {
                                carinfo.XB_BD_PUBLIC_DATA Zjinfor = new carinfo.XB_BD_PUBLIC_DATA();
                                // Device "10", item "14" and cylinder "02" are fixed codes sent
                                // with every leak-check upload.
                                Zjinfor.DevID = "10";
                                Zjinfor.Items = "14";
                                Zjinfor.BeginTime = noxfqy_leckdata.starttime.ToString("yyyy-MM-dd HH:mm:ss");//自检开始时间(当本次自检项目开始时间也是测量段的开始时间，自检开始时间和测量段开始时间建议是一样的) 
                                // The end time is the upload moment rather than
                                // noxfqy_leckdata.endtime.
                                Zjinfor.EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //自检结束时间(当本次自检项目结束时间也是测量段的结束时间，自检结束时间和测量段结束时间建议是一样的)
                                // Temperature, humidity and pressure come from the last
                                // environment reading kept on mainPanel, each formatted to one
                                // decimal place.
                                Zjinfor.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                Zjinfor.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                Zjinfor.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                Zjinfor.Operator = mainPanel.xbLoginUserName;
                                Zjinfor.CylinderNumber = "02";
                                string ErrMsg = "";
                                string AckCode = "";
                                // The sender takes one slot per check result; only the slot after
                                // sixteen nulls carries the leak-check data, and every other slot
                                // is null.
                                if (!mainPanel.xbsocket.Send_Daily_Check_Result(Zjinfor, null, null, null, null, null, null, null, null, null, null,
                                null, null, null, null, null, null, noxfqy_leckdata, null, null, null, null, null, null, null, null, null, null, ref AckCode, ref ErrMsg))
                                {
                                    ini.INIIO.saveLogInf(string.Format("发送氮氧分析仪密封性检查命令失败,code{0},msg:{1}", AckCode, ErrMsg));
                                }
                            }
                            catch (Exception ex)
                            {
                                ini.INIIO.saveLogInf("发送氮氧分析仪密封性检查命令异常:" + ex.Message);
                            }

                        }
                        #endregion

                        #region 衡阳华渝联网
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            string rscode = null, rsdesc = null;
                            // Passes true when TightnessResult is "1" or the pass word, so any
                            // other value, including an empty string, is reported as a failure.
                            if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, enum_zjlx.通过零气检查NOFXY气样管路泄漏,
                                noxfqy_leckdata.starttime, noxfqy_leckdata.endtime, 
                                noxfqy_leckdata.TightnessResult == "1" || noxfqy_leckdata.TightnessResult == "合格", 
                                ref rscode, ref rsdesc))
                            {
                                ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[9] + "]成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[9] + "]失败,code=" + rscode + ",msg=" + rsdesc);
                            }

                            // A second call sends the detailed leak data, reusing the code and
                            // message variables from the status call.
                            if (mainPanel.hy_web_control.writeSelfCheck_LeakCheck(mainPanel.lineid,
                                mainPanel.nowUser.userName, noxfqy_leckdata, ref rscode, ref rsdesc))
                            {
                                ini.INIIO.saveLogInf("发送NOx分析仪泄漏检查信息成功");
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送NOx分析仪泄漏检查信息失败,code=" + rscode + ",msg=" + rsdesc);
                            }
                        }
                        #endregion
                        #region 龙游联网
                        // A separate if after the chain, so it runs whenever NetMode matches,
                        // whichever chain branch ran before it.
                        if (mainPanel.NetMode == "龙游联网")
                        {

                            Hashtable data2 = new Hashtable();
                            data2.Add("typecode", "1");
                            data2.Add("stationcode", mainPanel.stationid);
                            data2.Add("testline", mainPanel.lineid);
                            // Sends only the part of the analyzer number before the first
                            // underscore; for example "ABC_01" becomes "ABC", and a number without
                            // an underscore is sent whole.
                            data2.Add("testdevicecode", mainPanel.equipmodel.NOXFXYBH.Split('_')[0]);
                            data2.Add("testdevicetype", "5");
                            data2.Add("testdevicename", "氮氧化物分析仪");
                            data2.Add("opcode", "54");
                            data2.Add("operator", mainPanel.nowUser.userName);
                            // The operator id is looked up from the user name at upload time.
                            data2.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            data2.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            data2.Add("opstime", noxfqy_leckdata.starttime.ToString("yyyy-MM-dd HH:mm:ss"));
                            data2.Add("opetime", noxfqy_leckdata.endtime.ToString("yyyy-MM-dd HH:mm:ss"));
                            // Only the fail word or "0" map to "0"; every other value, for example
                            // "1", "合格" or an empty string, is sent as "1".
                            data2.Add("result", (noxfqy_leckdata.TightnessResult == "不合格" || noxfqy_leckdata.TightnessResult == "0") ? "0" : "1");
                            data2.Add("memo", "");
                            string msg2 = "";

                            //发送命令	
                            if (mainPanel.lanvora_control.UploadSelfCheckData(data2, ref msg2))
                            {
                                ini.INIIO.saveLogInf("龙游联网氮氧化物分析仪泄露自检上传成功");
                                  
                            }
                            else
                                ini.INIIO.saveLogInf("龙游联网氮氧化物分析仪泄露自检上传失败" + msg2);
                        }
                        #endregion

                        #region 潍坊联网
                        // Also tested on its own after the chain, like the block above.
                        if (mainPanel.NetMode == "潍坊联网")
                        {
                            string sCode = "";
                            string sMsg = "";
                            if (!mainPanel.wfinterface.sendNoFxyLeakCheck(mainPanel.nowUser.userName,
                                mainPanel.equipmodel, noxfqy_leckdata, ref sCode, ref sMsg))
                            {
                                // The failure log includes the returned code but not sMsg.
                                ini.INIIO.saveLogInf("发送氮氧分析仪泄漏信息失败：" + sCode);
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("发送氮氧分析仪泄漏信息成功");
                            }
                        }
                        #endregion

                    }

                    // Reached once the save succeeded, whatever happened in the uploads above.
                    return true;
                }
                else
                {
                    // Save failed: nothing was uploaded and the caller gets false.
                    Msg = "氮氧分析仪泄漏检查数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "氮氧分析仪泄漏检查数据保存成功" : "氮氧分析仪泄漏检查数据保存失败";
                return saved;
            }
        }
    }
}
