/*
 * Saves one exhaust-analyser routine self-check and then, when networking is on, uploads its
 * results to whichever network the station is set to use. The method reads its inputs from fields
 * the form shares: station_id, line_id and fqy_id, the captured check data fqycg_data, and the
 * leak-check data fqy_leckdata. It also reads the many interface objects and settings held on
 * mainPanel. Control passes through a local save, then an optional check-date update, then a chain
 * of independent NetMode comparisons. Each of those blocks builds its own payload, mostly the
 * oxygen-range reading Yqyq against the 20.8 reference, and calls one upload method. The result is
 * reported to the caller through both the return value and the Msg text.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Media;
using EvdeDex;
using NeusoftUtil;
using Dynamometer;
using SYS_DAL;
using SYS_MODEL;
using DevComponents.DotNetBar;
using ini;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        //上传废气仪检查数据
        private bool SaveFqyCgData(ref string Msg)
        {
            // Saves the analyser routine self-check, stamps the check date if it passed, then
            // pushes the oxygen-range data to the one configured network. Any exception thrown
            // after the local save, including from a network block without its own catch, lands
            // in the catch, which still reports the record as saved.
            bool saved = false;
            // Everything, from building the model to the last upload, sits in this try, so the
            // outer catch decides the result whenever any step throws.
            try
            {
                // The "4" here is the same literal later passed to UpdateSelfCheckDate, so the
                // saved record and the date update refer to the same check kind and must change
                // together.
                SelfCheckDataModel2019 info = new SelfCheckDataModel2019(station_id, line_id, fqy_id,
                  "4", mainPanel.nowUser.userName, fqycg_data);
                // A count above zero counts as saved. isNetUsed is handed to the save as well, so
                // the data layer can act on the network setting independently of the uploads
                // below.
                if (save_selfcheck_data.SaveSelfCheckData(info, mainPanel.isNetUsed) > 0)
                {//更新自检结果
                    // Setting this before any upload runs is what lets the outer catch tell a
                    // failed save apart from a failed upload.
                    saved = true;

                    // The pass test accepts either the code "1" or the text 合格. Any other value,
                    // including null, skips the date update but still lets the uploads run.
                    if (info.ZJJG == "1" || info.ZJJG == "合格")
                    {
                        string tempStr = string.Empty;
                        // The check date is taken from the saved model's CheckTimeEnd, not from
                        // the current clock. A zero or negative result only shows tempStr and does
                        // not undo the save.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "4",
                            info.CheckTimeEnd, ref tempStr) <= 0)
                        {
                            DevComponents.DotNetBar.MessageBoxEx.Show(tempStr);
                        }
                    }

                    // Every upload block below is inside this test. With networking off, the
                    // method goes straight from the save to the success message.
                    if (mainPanel.isNetUsed)
                    {
                        
                        // This mode's upload is wrapped in its own try, so a network exception is
                        // logged here and never reaches the outer catch.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网")
                        {
                            #region 中科宇图联网
                            try
                            {
                                // The start log line is written before the address check, so it
                                // appears even when no upload follows.
                                INIIO.saveLogInf("联网信息：上传双怠速五气分析仪氧量程");
                                string retcode = "";
                                string retmsg = "";
                                // The upload is made only when the configured add value matches
                                // this literal. The success log below is written either way, with
                                // retcode still empty if no call was made.
                                if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    mainPanel.zkytHh.uploadSelfCheck_FQYO2(fqycg_data, ref retcode, ref retmsg);
                                }
                                INIIO.saveLogInf("联网信息：上传双怠速五气分析仪氧量程成功:result=" + retcode);
                            }
                            catch (Exception ex)
                            {
                                // Only the exception message is logged. The method goes on to the
                                // other mode checks and still reports the save as successful.
                                INIIO.saveLogInf("联网信息：上传双怠速五气分析仪氧量程异常:" + ex.Message);
                            }
                            #endregion
                        }
                        // This mode picks its payload by AREA. Its branches have no try of their
                        // own, so a parse or socket exception from them goes to the outer catch.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "东软联网")
                        {
                            // Area branches are exclusive. An AREA value that matches none of the
                            // four literals uploads nothing for this mode.
                            if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                            {//鞍山东软联网
                                // OutlookID is filled from the analyser number FXYBH on the shared
                                // equipment model.
                                NeusoftUtil.AnalyzerO2Test o2Imformation = new NeusoftUtil.AnalyzerO2Test();

                                o2Imformation.OutlookID = mainPanel.equipmodel.FXYBH;
                                // DateTime.Parse uses the current culture. A CheckTimeStart it
                                // cannot read throws FormatException, which ends the method
                                // through the outer catch.
                                o2Imformation.BeginTime = DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                // The standard oxygen value is sent as the fixed text 20.8, and
                                // the same figure is the reference in every error calculation in
                                // this method.
                                o2Imformation.STD_RangeO2 = "20.8";
                                o2Imformation.MEA_RangeO2 = fqycg_data.Yqyq;
                                // The error is signed and formatted to one decimal. For example,
                                // Yqyq 20.9 gives 20.9 − 20.8 ≈ 0.0999…, which is written as
                                // "0.1".
                                o2Imformation.ERR_RangeO2 = (double.Parse(fqycg_data.Yqyq) - 20.8).ToString("0.0");
                                // The verdict comes from the rounded error string, not from the
                                // raw difference, with a 0.1 limit. "0.1" parses back to 0.1,
                                // which is not above 0.1, so the result is "1". A reading of 21.0
                                // gives "0.2" and the result "0".
                                o2Imformation.Result = Math.Abs(double.Parse(o2Imformation.ERR_RangeO2)) > 0.1 ? "0" : "1";

                                string sysReturnInfCode = "", sysReturnInfMessage = "";
                                System.Data.DataTable dataInfs = null;

                                // The returned code, message and table are not read, so a rejected
                                // upload leaves no trace in this method.
                                mainPanel.sysocket.UploadAnalyzerO2Test(o2Imformation, ref sysReturnInfCode, ref sysReturnInfMessage, ref dataInfs);
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "辽宁营口")
                            {//营口东软联网
                                // This branch and the next build identical payloads. jcjg is
                                // copied from YqO2pd rather than computed from the error.
                                NeusoftUtil.AnalyzerO2RangeCheck O2RangeCheckData = new AnalyzerO2RangeCheck();
                                // jcrq is the upload moment, while jckssj is the check's own start
                                // time, re-parsed and re-formatted.
                                O2RangeCheckData.jcrq = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                O2RangeCheckData.jckssj = DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                O2RangeCheckData.o2lcbz = Convert.ToString(20.8);
                                O2RangeCheckData.o2lcclz = fqycg_data.Yqyq;
                                O2RangeCheckData.o2lcwc = (double.Parse(fqycg_data.Yqyq) - 20.8).ToString("0.0");
                                O2RangeCheckData.jcjg = fqycg_data.YqO2pd;

                                string sysReturnInfCode = "", sysReturnInfMessage = "";
                                // The socket is initialised with the configured IP and port right
                                // before each upload, so the upload always uses the current
                                // settings.
                                mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                mainPanel.neusoftsocket.UploadAnalyzerO2RangeCheck(O2RangeCheckData, ref sysReturnInfCode, ref sysReturnInfMessage);
                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "V4.0")
                            {//V4.0软联网
                                NeusoftUtil.AnalyzerO2RangeCheck O2RangeCheckData = new AnalyzerO2RangeCheck();
                                O2RangeCheckData.jcrq = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                O2RangeCheckData.jckssj = DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                O2RangeCheckData.o2lcbz = Convert.ToString(20.8);
                                O2RangeCheckData.o2lcclz = fqycg_data.Yqyq;
                                O2RangeCheckData.o2lcwc = (double.Parse(fqycg_data.Yqyq) - 20.8).ToString("0.0");
                                O2RangeCheckData.jcjg = fqycg_data.YqO2pd;

                                string sysReturnInfCode = "", sysReturnInfMessage = "";
                                // The same initialise-then-upload order as the branch above.
                                mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                mainPanel.neusoftsocket.UploadAnalyzerO2RangeCheck(O2RangeCheckData, ref sysReturnInfCode, ref sysReturnInfMessage);

                            }
                            else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                string msg = "", code = "";
                                // Here the whole fqycg_data object goes to the interface, which
                                // builds its own payload. The msg and code it returns are not
                                // checked.
                                mainPanel.neusoftv50.UploadAnalyzerO2RangeCheck(fqycg_data, ref msg, ref code);
                            }
                        }
                        // The line id must be non-empty, or this mode uploads nothing at all.
                        if ((mainPanel.NetMode == "江西联网" && !string.IsNullOrEmpty(mainPanel.jxwebinf.lineid)))
                        {
                            JxWebClient.jxFqyOxygenCheckdata webdata = new JxWebClient.jxFqyOxygenCheckdata();
                            webdata.testInstitutionId = mainPanel.stationid;
                            webdata.testLineId = mainPanel.jxwebinf.lineid;
                            // checkDate is today's date at upload time, while startTime is passed
                            // through as the raw CheckTimeStart string without being parsed.
                            webdata.checkDate = DateTime.Now.ToString("yyyy-MM-dd");
                            webdata.startTime = fqycg_data.CheckTimeStart;
                            webdata.o2RangeGivenValue = "20.8";
                            webdata.o2RangeMeasuredValue = fqycg_data.Yqyq;
                            webdata.o2RangeErrorValue = (double.Parse(fqycg_data.Yqyq) - 20.8).ToString("0.0");
                            // The verdict is again computed from the rounded error text, this time
                            // with a 0.5 limit. Yqyq 21.3 gives "0.5", which parses to 0.5, and
                            // 0.5 ≤ 0.5 gives "1".
                            webdata.resultFlag = Math.Abs(double.Parse(webdata.o2RangeErrorValue)) <= 0.5 ? "1" : "0";
                            string retcode = "", retmsg = "";
                            // 5 is the type argument this interface receives for this check. A
                            // false return shows a message box with the returned code and msg and
                            // writes a log line, but does not change the outcome of the save.
                            if (!mainPanel.jxinterface.sendSelfCheckData(5, webdata, ref retcode, ref retmsg))
                            {
                                DevComponents.DotNetBar.MessageBoxEx.Show("sendSelfCheckData上传服务器失败\r\ncode=" + retcode + "\r\nmsg=" + retmsg, "错误提示");
                                INIIO.saveLogInf("江西联网信息：sendSelfCheckData上传服务器失败");
                            }
                        }
                        // This mode needs the leak-check data as well, because LeakChk comes from
                        // fqy_leckdata.TightnessResult.
                        if (mainPanel.NetMode == "南华联网")
                        {

                            // With no leak-check data captured, this mode sends nothing, silently.
                            if (fqy_leckdata != null)
                            {
                                // Hashtable.Add throws on a duplicate key, so each key below may
                                // be added only once.
                                Hashtable upLoadData = new Hashtable();
                                upLoadData.Add("Judge", fqycg_data.Zjjg);
                                upLoadData.Add("SelfTestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                upLoadData.Add("Operator", mainPanel.nowUser.userName);
                                upLoadData.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                upLoadData.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                upLoadData.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                upLoadData.Add("EquipmentName", "废气仪");
                                //(废气仪、烟度计、底盘测功机、转鼓测功机、加速烟度检查项目3个：泄漏，升温）
                                upLoadData.Add("ComChk", "1");
                                //（1、通信正常   2、 通信异常）
                                upLoadData.Add("WarmUp", "1");
                                //（1、自动预热有效  2、 泄漏检查有效   0、 未检查）
                                upLoadData.Add("LeakChk", fqy_leckdata.TightnessResult);
                                // ComChk, WarmUp and Zero are fixed at "1", so only Judge,
                                // LeakChk, FluxChk and InsO2Chk carry measured or judged values.
                                upLoadData.Add("Zero", "1");//（1、有效   2、无效   0、 未检查）
                                // FluxChk carries the flow reading Yqll, and InsO2Chk carries the
                                // oxygen reading Yqyq.
                                upLoadData.Add("FluxChk", fqycg_data.Yqll);
                                //废气仪（流量值）
                                upLoadData.Add("InsO2Chk",fqycg_data.Yqyq.ToString());
                                int i, j;
                                string rtCode, rtMessage;
                                // i, j, rtCode and rtMessage are not read after the call. With the
                                // empty catch, neither a failure nor an exception leaves any
                                // trace.
                                try
                                {
                                    mainPanel.nhinterface.SendSelfCheckData("UploadAnaSelfTestData", upLoadData, out i, out rtCode, out j, out rtMessage);
                                }
                                catch (Exception)//南华联网失败，不用做处理
                                {

                                }
                            }
                        }
                        // This mode uploads only for a passed check and keeps its exceptions local
                        // through its own try.
                        if (mainPanel.NetMode == "星盾联网")
                        {
                            try
                            {
                                // retext is passed by ref to all four calls in turn, so each
                                // failure log shows what that call left in it.
                                string retext = "";
                                Hashtable param = new Hashtable();
                                // Uses the same pass test as the date update, namely ZJJG equal to
                                // "1" or 合格.
                                if (info.ZJJG == "1" || info.ZJJG == "合格") //自检通过才上传废气泄露时间
                                {

                                    // The station and line ids for this mode come from hnhywebinf,
                                    // not from the form's own station_id.
                                    param.Clear();
                                    param.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                    param.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                    // zjlx is the only field that changes between the four calls.
                                    // The log texts tie 1 to the HC residue check, 2 to zero
                                    // calibration, 3 to ambient air and 4 to background air
                                    // sampling.
                                    param.Add("zjlx", 1);
                                    // Convert.ToDateTime throws on an unreadable time. The
                                    // exception is caught by this mode's catch, so none of the
                                    // four calls is made.
                                    param.Add("jckssj", Convert.ToDateTime(fqycg_data.CheckTimeStart).ToString("yyyyMMddHHmmss"));
                                    param.Add("jcjssj", Convert.ToDateTime(fqycg_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"));
                                    param.Add("jcjg", 1);
                                    if (!mainPanel.hninterface.UploadZjBdLogs20200516(param, "ZJ_TIME", ref retext)) INIIO.saveLogInf("衡阳联网发送HC残留检查失败：" + retext);

                                    // The table is reused and only zjlx is overwritten, so the
                                    // other six entries go out unchanged on each later call.
                                    param["zjlx"] = 2;
                                    if (!mainPanel.hninterface.UploadZjBdLogs20200516(param, "ZJ_TIME", ref retext)) INIIO.saveLogInf("衡阳联网发送零点校正检查失败：" + retext);
                                    param["zjlx"] = 3;
                                    if (!mainPanel.hninterface.UploadZjBdLogs20200516(param, "ZJ_TIME", ref retext)) INIIO.saveLogInf("衡阳联网发送环境空气测定检查失败：" + retext);
                                    param["zjlx"] = 4;
                                    if (!mainPanel.hninterface.UploadZjBdLogs20200516(param, "ZJ_TIME", ref retext)) INIIO.saveLogInf("衡阳联网发送背景空气浓度取样检查失败：" + retext);
                                }
                            }
                            catch (Exception ex)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪泄露检查出错：" + ex.Message);
                            }
                        }

                        //桂林联网
                        if (mainPanel.NetMode == "桂林联网")
                        {
                            //分析仪氧量程
                            string errcode = "", errmsg = "";
                            // This mode has no try of its own, so a parse failure here ends the
                            // whole method through the outer catch.
                            DataTable dt = new DataTable();

                            errcode = "";
                            errmsg = "";
                            dt = new DataTable();
                            Hashtable ht = new Hashtable();
                            // Substring(0, 6) needs stationid to be at least six characters long.
                            // A shorter id throws ArgumentOutOfRangeException, which has no local
                            // catch and so ends the method, which still reports the save.
                            ht.Add("citycode", mainPanel.stationid.Substring(0, 6));
                            // stationcode sends the full station id, while citycode above sends
                            // only its first six characters.
                            ht.Add("stationcode", mainPanel.stationid);
                            ht.Add("scenecode", mainPanel.lineid);
                            ht.Add("checkdate", DateTime.Now.ToString("yyyy-MM-dd"));
                            ht.Add("checktimestart", DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("checktimeend", DateTime.Parse(fqycg_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht.Add("o2bz", "20.8");
                            ht.Add("o2clz", fqycg_data.Yqyq);
                            // The raw difference is kept in wc. The verdict below tests the
                            // unrounded value, while o2wc sends it rounded to one decimal.
                            double wc = double.Parse(fqycg_data.Yqyq) - 20.8;
                            ht.Add("o2wc", wc.ToString("0.0"));
                            // A 0.5 limit on the raw difference: 21.4 gives wc ≈ 0.6, so "0", and
                            // 21.0 gives ≈ 0.2, so "1".
                            ht.Add("checkresult", (Math.Abs(wc) > 0.5) ? "0" : "1");
                            ht.Add("remark", "");

                            // 6 is the type argument passed to this interface for the oxygen-range
                            // check. The result is only logged.
                            if (!mainPanel.gxinterface.uploadSelfCheckData(6, ht, ref errcode, ref errmsg))
                            {
                                INIIO.saveLogInf("上传分析仪氧量程数据失败\r\n错误代码：" + errcode + "\r\n错误信息：" + errmsg);
                            }
                            else
                            {
                                INIIO.saveLogInf("桂林联网信息：上传分析仪氧量程数据成功");
                            }
                        }
                        //鄂州
                        if (mainPanel.NetMode == "鄂州联网")
                        {
                            try
                            {
                                // The constructor takes its values by position, so their order
                                // must match AnalyzerOxygenRangeData. The verdict uses the raw
                                // difference with a 0.5 limit, and the error string is the signed
                                // difference to one decimal.
                                EzWebClient.AnalyzerOxygenRangeData data = new EzWebClient.AnalyzerOxygenRangeData(
                                    Math.Abs(double.Parse(fqycg_data.Yqyq) - 20.8) <= 0.5 ? "1" : "0",
                                    "",
                                    DateTime.Now.ToString("yyyyMMddHHmmss"),
                                    DateTime.Now.ToString("yyyyMMdd"),
                                    DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                    mainPanel.stationid + mainPanel.lineid,
                                    (double.Parse(fqycg_data.Yqyq) - 20.8).ToString("0.0"),
                                    fqycg_data.Yqyq,
                                    "20.8",
                                    "",
                                    mainPanel.stationid,
                                    "1",
                                    mainPanel.nowUser.userName,
                                    DateTime.Now.ToString("yyyyMMddHHmmss"));
                                // Failures of this mode are logged with the returned code and
                                // message. Exceptions, such as a parse failure in the arguments
                                // above, are caught and logged by the local catch.
                                string rtCode, rtMessage;
                                if (!mainPanel.ezinterface.uploadAnalyzerOxygenRangeData(data, out rtCode, out rtMessage))
                                {
                                    INIIO.saveLogInf("发送氧量程检查命令失败,code" + rtCode + ",msg:" + rtMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                INIIO.saveLogInf("发送氧量程检查命令异常:" + ex.Message);
                            }
                        }
                        //九江
                        if (mainPanel.NetMode == "九江联网")
                        {
                            // The seven slots are filled by position, and JjSelfCheckResultData
                            // reads them under the FQYYLC code.
                            string[] result_Data = new string[7];
                            result_Data[0] = DateTime.Now.ToString("yyyy-MM-dd");//检测日期
                            result_Data[1] = DateTime.Parse(fqycg_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                            result_Data[2] = "20.8";
                            result_Data[3] = fqycg_data.Yqyq;
                            // This mode sends the absolute error rounded to two places, not the
                            // signed one-decimal text. Yqyq 20.5 gives |20.5 − 20.8| ≈ 0.3, sent
                            // as "0.3".
                            result_Data[4] = Math.Round(Math.Abs(float.Parse(fqycg_data.Yqyq) - 20.8), 2).ToString();
                            // The verdict is copied from YqO2pd rather than computed. Only 合格 or
                            // "1" count as a pass, and anything else, including null, gives "0".
                            result_Data[5] = (fqycg_data.YqO2pd == "合格" || fqycg_data.YqO2pd == "1") ? "1" : "0";//检测结果
                            result_Data[6] = mainPanel.nowUser.userName;

                            // Both the result object and the process object use the same FQYYLC
                            // code, and the process object is built with null data.
                            JjWebClient.JjSelfCheckResultData result = new JjWebClient.JjSelfCheckResultData("FQYYLC", result_Data);
                            JjWebClient.JjSelfCheckProcessData process = new JjWebClient.JjSelfCheckProcessData("FQYYLC", null);
                            string msg = string.Empty;
                            // The device key is the station id concatenated with the line id. The
                            // call's outcome is only logged.
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, result.zjlx_code, result.zjjg, result.result_data, process.process_data, ref msg))
                            {
                                INIIO.saveLogInf("九江联网自检：上传分析仪氧量距检查结果数据成功");

                            }
                            else INIIO.saveLogInf("九江联网自检：上传分析仪氧量距检查结果数据失败，原因：\r\n" + msg);
                        }

                        //潍坊
                        if (mainPanel.NetMode == "潍坊联网")
                        {
                            string retCode = "", retMessage = "";
                            // The user name, equipment model and full check data go to the
                            // interface, which builds the message. On failure only retCode is
                            // logged, not retMessage.
                            if (!mainPanel.wfinterface.sendFxyO2Check(mainPanel.nowUser.userName, mainPanel.equipmodel, fqycg_data, ref retCode, ref retMessage))
                            {
                                INIIO.saveLogInf("发送分析仪氧量程信息失败：" + retCode);
                            }
                            else
                            {
                                INIIO.saveLogInf("发送分析仪氧量程信息成功");
                            }
                        }
                        //长沙
                        if (mainPanel.NetMode == "长沙联网")
                        {
                            string retCode = "", retMessage = "";
                            // The same call shape and logging as the block above, but through the
                            // csinter object.
                            if (!mainPanel.csinter.sendFxyO2Check(mainPanel.nowUser.userName, mainPanel.equipmodel, fqycg_data, ref retCode, ref retMessage))
                            {
                                INIIO.saveLogInf("发送分析仪氧量程信息失败：" + retCode);
                            }
                            else
                            {
                                INIIO.saveLogInf("发送分析仪氧量程信息成功");
                            }
                        }
                        //龙游
                        if (mainPanel.NetMode == "龙游联网")
                        {
                            // All values here go into a Hashtable, whose Add throws on duplicate
                            // keys. The key names are fixed strings, so each one must appear only
                            // once.
                            Hashtable hashParam = new Hashtable();
                            hashParam.Add("typecode", "1");
                            hashParam.Add("stationcode", mainPanel.stationid);
                            hashParam.Add("testline", mainPanel.lineid);
                            // Only the text before the first underscore of FXYBH is sent. For
                            // example, "ABC_01" sends "ABC", and an id with no underscore is sent
                            // whole.
                            hashParam.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split(new string[] {
                            "_"
                        }, StringSplitOptions.None)[0]);
                            hashParam.Add("testdevicetype", "2");
                            hashParam.Add("testdevicename", "五气分析仪");
                            hashParam.Add("opcode", "24");
                            hashParam.Add("operator", mainPanel.nowUser.userName);
                            // The operator id is looked up through outlookdal from the current
                            // user name at upload time.
                            hashParam.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            hashParam.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            hashParam.Add("opstime", fqycg_data.CheckTimeStart);
                            hashParam.Add("opetime", fqycg_data.CheckTimeEnd);
                            // The verdict comes from YqO2pd, with only 合格 or "1" counting as a
                            // pass.
                            hashParam.Add("result", (fqycg_data.YqO2pd=="合格"||fqycg_data.YqO2pd=="1")?"1":"0");
                            hashParam.Add("memo", "");
                            hashParam.Add("extn01", 20.8);
                            hashParam.Add("extn02", fqycg_data.Yqyq);
                            // extn03 is the absolute error rounded to two places, computed the
                            // same way as in the seven-slot block above.
                            hashParam.Add("extn03", Math.Round(Math.Abs(float.Parse(fqycg_data.Yqyq) - 20.8), 2).ToString());
                            string msg = "";
                            if (mainPanel.lanvora_control.UploadSelfCheckData(hashParam, ref msg))
                            {
                                INIIO.saveLogInf("龙游联网废气仪氧量程自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("龙游联网废气仪氧量程自检上传失败：" + msg);
                            }
                        }

                        //江西上饶联网
                        if (mainPanel.NetMode == "江西上饶联网")
                        {
                            {
                                // This mode makes two uploads in separate scopes: first the oxygen
                                // range, then the routine check. The second is sent whatever the
                                // first returned.
                                Hashtable param = new Hashtable();
                                param.Add("tsNo", mainPanel.stationid);
                                // testLineNo is station id plus line id, while tsNo is the station
                                // id alone.
                                param.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                                param.Add("checkTimeStart", fqycg_data.CheckTimeStart);
                                param.Add("checkTimeEnd", fqycg_data.CheckTimeEnd);
                                param.Add("oStandValue", 20.8);
                                param.Add("oCheckResult", fqycg_data.Yqyq);
                                // oError is the absolute error to two places, and checkResult
                                // comes from YqO2pd.
                                param.Add("oError", Math.Round(Math.Abs(float.Parse(fqycg_data.Yqyq) - 20.8), 2).ToString());
                                param.Add("checkResult", (fqycg_data.YqO2pd == "合格" || fqycg_data.YqO2pd == "1") ? "1" : "0");
                                param.Add("remark", "");
                                if (mainPanel.jxsr_web_control.UploadSelfCheckData("FXYYLC", param))
                                    INIIO.saveLogInf("江西上饶联网氧量程自检上传成功");
                                else
                                {
                                    INIIO.saveLogInf("江西上饶联网氧量程自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                    MessageBoxEx.Show("氧量程自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                }
                            }
                            {
                                // The routine-check upload sends tightnessResult and lFlowResult
                                // as fixed 1s, so only the HC residue fields carry measured data.
                                Hashtable param = new Hashtable();
                                param.Add("tsNo", mainPanel.stationid);
                                param.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                                param.Add("checkTimeStart", fqycg_data.CheckTimeStart);
                                param.Add("checkTimeEnd", fqycg_data.CheckTimeEnd);
                                param.Add("tightnessResult", 1);
                                param.Add("lFlowResult", 1);
                                param.Add("canliuHC", fqycg_data.CaliuHC);
                                // Only "0" or 不合格 give 0. Any other CaliuHCresult, including null
                                // or empty, is sent as a pass.
                                param.Add("checkResult", (fqycg_data.CaliuHCresult == "0" || fqycg_data.CaliuHCresult == "不合格") ? 0 : 1);
                                param.Add("remark", "");
                                // On failure, ErrorInfo is read from the shared control both for
                                // the log and for the message box.
                                if (mainPanel.jxsr_web_control.UploadSelfCheckData("FQYCG", param))
                                    INIIO.saveLogInf("江西上饶联网双怠速分析仪自检上传成功");
                                else
                                {

                                    INIIO.saveLogInf("江西上饶联网双怠速分析仪自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                    MessageBoxEx.Show("双怠速分析仪自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                }
                            }
                        }

                        //安车联网
                        if (mainPanel.NetMode == "安车联网")
                        {
                            // retCode and retMessage are reused by ref across the three calls
                            // below, so each check reads the values its own call left.
                            string retCode = "", retMessage = "";
                            // Each of the three calls sends the same fqycg_data under a different
                            // check code: routine, oxygen range and low flow.
                            if (fqycg_data != null)
                            {
                                //常规测试
                                if (mainPanel.anche.SendSelfCheck("FQYCG", fqycg_data, null, mainPanel.nowUser.userName, ref retCode, ref retMessage) && retCode == "1")
                                    INIIO.saveLogInf("安车联网2022废气仪常规检查上传成功");
                                else
                                {
                                    // A call counts as successful only if it returns true and also
                                    // leaves retCode as "1". Any other outcome shows a message box
                                    // and writes a log line, and the next call still runs.
                                    DevComponents.DotNetBar.MessageBoxEx.Show("安车联网2022废气仪常规检查上传失败：" + retMessage);
                                    INIIO.saveLogInf("安车联网2022废气仪常规检查上传失败：" + retMessage);
                                }

                                //氧量程
                                if (mainPanel.anche.SendSelfCheck("FQYYLC", fqycg_data, null, mainPanel.nowUser.userName, ref retCode, ref retMessage) && retCode == "1")
                                    INIIO.saveLogInf("安车联网2022废气仪氧量程检查上传成功");
                                else
                                {
                                    DevComponents.DotNetBar.MessageBoxEx.Show("安车联网2022废气仪氧量程检查上传失败：" + retMessage);
                                    INIIO.saveLogInf("安车联网2022废气仪氧量程检查上传失败：" + retMessage);
                                }

                                //低流量
                                if (mainPanel.anche.SendSelfCheck("FQYDLL", fqycg_data, null, mainPanel.nowUser.userName, ref retCode, ref retMessage) && retCode == "1")
                                    INIIO.saveLogInf("安车联网2022废气仪低流量检查上传成功");
                                else
                                {
                                    DevComponents.DotNetBar.MessageBoxEx.Show("安车联网2022废气仪低流量检查上传失败：" + retMessage);
                                    INIIO.saveLogInf("安车联网2022废气仪低流量检查上传失败：" + retMessage);
                                }
                            }
                        }
                    }
                    // This message is set only after every upload block has finished without
                    // throwing out of the try.
                    Msg = "废气仪常规自检数据保存成功";
                }
                else
                {
                    // The failed-save message is the only sign of a failed save on this path,
                    // because the return just below is still true.
                    Msg = "废气仪常规自检数据保存失败";
                }
                // The normal path returns true whether or not the save succeeded, so callers must
                // read Msg to tell a saved record from an unsaved one.
                return true;
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "废气仪常规自检数据保存成功" : "废气仪常规自检数据保存失败";
                // Here the return value follows saved: false if the exception came before the save
                // succeeded, true if it came from a later step.
                return saved;
            }
        }
    }
}
