/*
 * Saves a tachometer self-check record through save_selfcheck_data and, for a passing result, also
 * refreshes the stored self-check date for check type "10". When mainPanel.isNetUsed is set, it
 * then compares mainPanel.NetMode to a series of fixed strings. Each matching branch builds its
 * own payload from zsj_data, the saved model and mainPanel settings, and calls that mode's client
 * object. Because the branches test distinct constants, at most one upload runs per call. The form
 * fields station_id, line_id, zsj_id, start_time, end_time and zsj_data must be filled before this
 * runs, since the record is built from them.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using SYS_MODEL;
using SYS_DAL;
using System.Web;
using System.Data.SqlClient;
using Dynamometer;


using System.Collections;
using System.Drawing.Drawing2D;
using JjWebClient;
using ini;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        #region 保存转速计自检数据

        /// <summary>
        /// Saves the tachometer self-check locally, then uploads it for the active network mode.
        /// Returns true whenever the local save succeeds, whatever the upload outcome, also when an
        /// upload throws.
        /// </summary>
        private bool SaveZsjData(ref string Msg)
        {
            // Set only after the local write reports success, so the catch below can tell whether
            // the database row exists and answer accordingly.
            bool saved = false;
            try
            {
                // The literals "10" and "8" take fixed constructor positions. model.CheckTimeEnd
                // and the whole model are reused below for the date update and for one upload
                // branch.
                SelfCheckDataModel2019 model = new SelfCheckDataModel2019(station_id, line_id, zsj_id, "10", start_time, end_time, zsj_data.Dszs, "8", mainPanel.nowUser.userName,zsj_data.Zjjg);
                // A positive count counts as a successful save. Zero or a negative count skips
                // every upload and returns false with the failure text.
                if (save_selfcheck_data.SaveSelfCheckData(model, mainPanel.isNetUsed) > 0)
                {
                    saved = true;
                    // Only ZJJG "1" or "合格" refreshes the date; "通过" does not, although some
                    // upload branches below treat it as a pass. Each branch keeps its own set of
                    // pass values.
                    if (model.ZJJG == "1" || model.ZJJG == "合格")
                    {
                        string errmsg = "";
                        // The date written is model.CheckTimeEnd, taken from end_time rather than
                        // the clock. A non-positive result only shows errmsg; the save is still
                        // reported as successful.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "10", model.CheckTimeEnd, ref errmsg) > 0)
                        {
                        }
                        else
                            MessageBox.Show(errmsg);
                    }
                    

                    //上传自检数据
                    if (mainPanel.isNetUsed)//如果已经联网
                    {
                        //江西联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "江西联网")
                        {
                            // checkDate comes from the current clock, not from start_time or
                            // end_time, so it can differ from the saved record across midnight.
                            JxWebClient.jxZsjCheckdata sinData = new JxWebClient.jxZsjCheckdata();
                            sinData.testInstitutionId = mainPanel.stationid;
                            sinData.testLineId = mainPanel.jxwebinf.lineid;
                            sinData.checkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                            sinData.statusFlag = "1";
                            // "通过", "合格" or "1" maps to "1". Any other Zjjg is
                            // sent as "0".
                            sinData.resultFlag = (zsj_data.Zjjg == "通过" || zsj_data.Zjjg == "合格" || zsj_data.Zjjg == "1") ? "1" : "0";
                            sinData.failureReason = "";
                            sinData.flagConnect = "";
                            sinData.lowSpeed = zsj_data.Dszs;
                            string code = "";
                            string msg = "";
                            // On failure the code and msg returned by the client are both shown in
                            // a blocking message box and written to the log.
                            if (!mainPanel.jxinterface.sendSelfCheckData(10, sinData, ref code, ref msg))
                            {
                                MessageBox.Show("sendSelfCheckData上传服务器失败\r\ncode=" + code + "\r\nmsg=" + msg, "错误提示");
                                INIIO.saveLogInf("江西联网信息：sendSelfCheckData上传服务器失败");
                            }
                        }
                        //南华联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "南华联网")
                        {                            
                                // Judge carries zsj_data.Zjjg unchanged, unlike the branches that
                                // map it to "1"/"0". IdleRev is the raw Dszs string.
                                Hashtable data = new Hashtable();
                                data.Add("Judge", zsj_data.Zjjg);
                                data.Add("SelfTestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                data.Add("Operator", mainPanel.nowUser.userName);
                                data.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                data.Add("EquipmentNumber", mainPanel.equipmodel.ZSJBH);
                                data.Add("EquipmentModel", mainPanel.equipmodel.ZSJXH);
                                data.Add("EquipmentName", "转速计");
                                data.Add("ComChk", "1");
                                data.Add("IdleRev", zsj_data.Dszs);
                                int rescode;
                                string msg;

                                int back_code;
                                string error_inf;
                                // The method name is passed as the first argument, and the
                                // hashtable keys are sent as they stand.
                                mainPanel.nhinterface.SendSelfCheckData("UploadFloSelfTestData", data, out rescode, out msg,out back_code, out error_inf);
                        }
                        
                        // Three calls run in a fixed order: start, finish, then write the result.
                        // htData is cleared and refilled between them. A failed call is logged,
                        // and the next call still runs.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")
                        {
                            Hashtable htData = new Hashtable();
                            htData.Add("sblxid", "6");
                            // kssj and the later jssj are each read from the clock at call time,
                            // so they are only moments apart.
                            htData.Add("kssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            htData.Add("zjcs", "1");
                            htData.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            string code = "";
                            string msg = "";

                            if (!mainPanel.hninterface.startSelfCheck(htData, out code, out msg))
                            {
                                INIIO.saveLogInf("发送开始自检命令失败,code" + code + ",msg:" + msg);
                            }

                            htData.Clear();
                            htData.Add("sblxid", "6");
                            htData.Add("jssj", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                            htData.Add("zjcs", "1");
                            htData.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            if (!mainPanel.hninterface.finishSelfCheck(htData, out code, out msg))
                            {
                                INIIO.saveLogInf("发送结束自检命令失败,code" + code + ",msg:" + msg);
                            }

                            htData.Clear();
                            htData.Add("sblxid", "6");
                            // zjjl is "0" only for "不合格" or "0". Any other value, including an
                            // empty string or "通过", is sent as "1".
                            htData.Add("zjjl",( zsj_data.Zjjg == "不合格"||zsj_data.Zjjg=="0")?"0":"1");
                            htData.Add("zjcs", "1");
                            htData.Add("zjrq", System.DateTime.Now.ToString("yyyyMMdd"));
                            Hashtable otherdata = new Hashtable();
                            // Detail values are passed in a second hashtable beside the common
                            // header fields.
                            otherdata.Add("zsjtxzj", "1");
                            otherdata.Add("dszj", zsj_data.Dszs);

                            if (!mainPanel.hninterface.writeSelfCheck(htData,otherdata, out code, out msg))
                            {
                                INIIO.saveLogInf("发送结束自检命令失败,code" + code + ",msg:" + msg);
                            }

                            
                        }
                        
                        //大理联网
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "大理联网")
                        {
                        }


                        // From here on, branches test only NetMode, because they already sit
                        // inside the isNetUsed check.
                        if (mainPanel.NetMode == "安徽联网")
                        {
                            int code = 0;
                            string msg = "";
                            // The operator ID is looked up from the current user name through
                            // syncinf. Both success and failure are logged, with the numeric code
                            // on failure.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_ZSJ(mainPanel.lineid,this.zsj_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref code, ref msg))
                            {
                                INIIO.saveLogInf("[上传转速计检查信息]:失败" + "\r\n错误代码：" + code.ToString() + "\r\n错误信息：" + msg);
                            }
                            else
                            {
                                INIIO.saveLogInf("[上传转速计检查信息]:成功" + "\r\n");
                            }
                        }

                        if (mainPanel.NetMode == "九江联网")
                        {
                            // The result payload is derived from the model just saved. The process
                            // payload is built with null data for this device type.
                            JjSelfCheckResultData res_data = new JjSelfCheckResultData("ZSJ", model);
                            JjSelfCheckProcessData process_data = new JjSelfCheckProcessData("ZSJ",null);

                            string Msgin = "";
                            // The first argument joins station and line IDs without a separator:
                            // stationid "A1" and lineid "02" give "A102".
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid+mainPanel.lineid, res_data.zjlx_code, res_data.zjjg, res_data.result_data, process_data.process_data, ref Msgin))
                                INIIO.saveLogInf("九江联网自检：上传转速计检查结果数据成功");
                            else
                                INIIO.saveLogInf("九江联网自检：上传转速计检查结果数据失败，原因：\r\n" + Msgin);

                        }

                        if (mainPanel.NetMode == "南华联网V301")
                        {
                            Hashtable data = new Hashtable();
                            data.Add("Judge", zsj_data.Zjjg);
                            data.Add("SelfTestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("Operator", mainPanel.nowUser.userName);
                            data.Add("LineNumber", mainPanel.nhwebinf.lineid);
                            data.Add("EquipmentNumber", mainPanel.equipmodel.ZSJBH);
                            data.Add("EquipmentModel", mainPanel.equipmodel.ZSJXH);
                            data.Add("EquipmentName", "转速计");
                            data.Add("ComChk", "1");
                            data.Add("IdleRev", zsj_data.Dszs);
                            // rescode starts at 1, so a call that leaves it untouched is treated
                            // as a failure.
                            int rescode = 1;
                            string msg = "";

                            // Success needs both a true return and a rescode other than 1.
                            // Otherwise the code and message are logged, with no message box.
                            if (!mainPanel.nhinterface_new.SendSelfCheckResutl(6, data, ref rescode, ref msg)||rescode==1)
                            {
                                INIIO.saveLogInf("南华联网New转速计自检上传失败：Back_Code:" + rescode + "|ErrorInf:" + msg);
                            }
                        }

                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            Hashtable data = new Hashtable();
                            data.Add("tsNo", mainPanel.stationid);
                            // testLineNo joins station and line IDs the same way as the branch
                            // above.
                            data.Add("testLineNo", mainPanel.stationid+mainPanel.lineid);
                            data.Add("REV", zsj_data.Dszs);
                            // int.Parse throws when Dszs is not an integer. The outer catch then
                            // still reports the record as saved. Example: Dszs "800" gives "700-900".
                            data.Add("REVRANGE", (int.Parse(zsj_data.Dszs) - 100) + "-" + (int.Parse(zsj_data.Dszs) + 100));
                            // checkResult is stored as an int, not a string. Only "合格" or "1" give
                            // 1, so "通过" is sent as 0 here.
                            data.Add("checkResult", (zsj_data.Zjjg == "合格" || zsj_data.Zjjg == "1") ? 1 : 0);
                            // The start time is set one minute before now rather than taken from
                            // start_time. Both times follow the clock at upload.
                            data.Add("checkTimeStart", DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("checkTimeEnd", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            data.Add("remark", "");
                            if (mainPanel.jxsr_web_control.UploadSelfCheckData("ZSJ", data))
                            {
                                INIIO.saveLogInf("江西上饶联网转速计自检上传成功");
                            }
                            else
                            {
                                // Failure text comes from ErrorInfo on the client object and is
                                // both logged and shown to the user.
                                INIIO.saveLogInf("江西上饶联网转速计自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                MessageBox.Show("转速计自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                        }

                        if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网")
                        {
                            // This branch has its own try, so its exceptions are logged here and
                            // never reach the outer catch.
                            try
                            {
                                INIIO.saveLogInf("联网信息：上传转速计检查");
                                string result = "";
                                string msg1 = "";
                                // An upload is made only when add equals "武汉". For any other
                                // value, result stays empty, and the log line below records an
                                // empty result.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {

                                    mainPanel.zkytWh.uploadSelfCheck_ZSJ(zsj_data,ref result, ref msg1);
                                    
                                }
                                INIIO.saveLogInf("联网信息：上传转速计检查:result=" + result);
                            }
                            catch (Exception e)
                            {
                                INIIO.saveLogInf("联网信息：上传转速计检查异常:" + e.Message);
                            }
                        }
                        if (mainPanel.NetMode == "安车联网")
                        {
                            string code = null;
                            string msg = null;
                            // Success needs a true return and code "1". msg may still be null on
                            // failure, and then the message box shows only the prefix text.
                            if (mainPanel.anche.SendSelfCheck("ZSJ", zsj_data, null, mainPanel.nowUser.userName, ref code, ref msg) && code == "1")
                                INIIO.saveLogInf("安车联网2022转速计检查上传成功");
                            else
                            {
                                MessageBox.Show("安车联网2022转速计检查上传失败：" + msg);
                                INIIO.saveLogInf("安车联网2022转速计检查上传失败：" + msg);
                            }
                        }
                    }

                    // Reached after the upload branches finish without throwing, whatever each one
                    // reported.
                    Msg = "转速计自检数据保存成功";
                    return true;
                }
                else
                {
                    // Only a non-positive save count leads here. Exceptions take the catch path
                    // instead.
                    Msg = "转速计自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "转速计自检数据保存成功" : "转速计自检数据保存失败";
                return saved;
            }
        }
        #endregion


    }
}
