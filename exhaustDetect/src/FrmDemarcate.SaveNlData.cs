/*
 * Reads stored calibration results from an INI-style file and saves the current torque calibration
 * (nl_data) locally before passing it on to a networked inspection system. ReadXsglData fills a
 * BDXsglData from ten numbered time/data/result keys in one section. SaveNlData first writes a
 * DemarcateDataModel2019 record through save_demarcated_data; only if that write succeeds does it
 * update the stored calibration date on a pass, then pick one upload branch by mainPanel.NetMode.
 * The method's return value and the text appended to msg reflect the local save, while most upload
 * outcomes are only logged or shown in a dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections;
using ini;
using SYS_MODEL;
using carinfo = carinfor;
using System.Diagnostics;
using SYS_DAL;
using VeltaDex;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        /// <summary>
        /// 从标定数据文件读取各次测试的时间、数据和结果
        /// </summary>
        private bool ReadXsglData(string filePath, out BDXsglData result_data)
        {
            try
            {
                // The object is created inside the try so that the catch can hand back null; an
                // out parameter must be assigned on every path, and a false return always comes
                // with a null result_data.
                result_data = new BDXsglData();
                // One StringBuilder serves as the read buffer for all thirty lookups, so each key
                // is read into it and copied out with ToString before the next call reuses it.
                StringBuilder temp_str = new StringBuilder();
                // The length of 2048 matches the size passed to every lookup below, so the buffer
                // offered is never larger than the one actually allocated here.
                temp_str.Length = 2048;
                //测试时间1
                INIIO.GetPrivateProfileString("标定数据", "测试时间1", "", temp_str, 2048, filePath);
                // The empty string given as the default on each lookup is what a missing key is
                // meant to yield, so an absent test leaves its field empty rather than causing a
                // failure.
                result_data.testtime1 = temp_str.ToString();
                //测试数据1
                INIIO.GetPrivateProfileString("标定数据", "测试数据1", "", temp_str, 2048, filePath);
                result_data.testdata1 = temp_str.ToString();
                //测试结果1
                INIIO.GetPrivateProfileString("标定数据", "测试结果1", "", temp_str, 2048, filePath);
                // Fields follow one pattern per test n: key 测试时间n goes to testtimen, 测试数据n to
                // testdatan, and 测试结果n to testpdn; tests 1 through 10 are read in that order.
                result_data.testpd1 = temp_str.ToString();

                //测试时间2
                INIIO.GetPrivateProfileString("标定数据", "测试时间2", "", temp_str, 2048, filePath);
                result_data.testtime2 = temp_str.ToString();
                //测试数据2
                INIIO.GetPrivateProfileString("标定数据", "测试数据2", "", temp_str, 2048, filePath);
                result_data.testdata2 = temp_str.ToString();
                //测试结果2
                INIIO.GetPrivateProfileString("标定数据", "测试结果2", "", temp_str, 2048, filePath);
                result_data.testpd2 = temp_str.ToString();

                //测试时间3
                INIIO.GetPrivateProfileString("标定数据", "测试时间3", "", temp_str, 2048, filePath);
                result_data.testtime3 = temp_str.ToString();
                //测试数据3
                INIIO.GetPrivateProfileString("标定数据", "测试数据3", "", temp_str, 2048, filePath);
                result_data.testdata3 = temp_str.ToString();
                //测试结果3
                INIIO.GetPrivateProfileString("标定数据", "测试结果3", "", temp_str, 2048, filePath);
                result_data.testpd3 = temp_str.ToString();

                //测试时间4
                INIIO.GetPrivateProfileString("标定数据", "测试时间4", "", temp_str, 2048, filePath);
                result_data.testtime4 = temp_str.ToString();
                //测试数据4
                INIIO.GetPrivateProfileString("标定数据", "测试数据4", "", temp_str, 2048, filePath);
                result_data.testdata4 = temp_str.ToString();
                //测试结果4
                INIIO.GetPrivateProfileString("标定数据", "测试结果4", "", temp_str, 2048, filePath);
                result_data.testpd4 = temp_str.ToString();

                //测试时间5
                INIIO.GetPrivateProfileString("标定数据", "测试时间5", "", temp_str, 2048, filePath);
                result_data.testtime5 = temp_str.ToString();
                //测试数据5
                INIIO.GetPrivateProfileString("标定数据", "测试数据5", "", temp_str, 2048, filePath);
                result_data.testdata5 = temp_str.ToString();
                //测试结果5
                INIIO.GetPrivateProfileString("标定数据", "测试结果5", "", temp_str, 2048, filePath);
                result_data.testpd5 = temp_str.ToString();

                //测试时间6
                INIIO.GetPrivateProfileString("标定数据", "测试时间6", "", temp_str, 2048, filePath);
                result_data.testtime6 = temp_str.ToString();
                //测试数据6
                INIIO.GetPrivateProfileString("标定数据", "测试数据6", "", temp_str, 2048, filePath);
                result_data.testdata6 = temp_str.ToString();
                //测试结果6
                INIIO.GetPrivateProfileString("标定数据", "测试结果6", "", temp_str, 2048, filePath);
                result_data.testpd6 = temp_str.ToString();

                //测试时间7
                INIIO.GetPrivateProfileString("标定数据", "测试时间7", "", temp_str, 2048, filePath);
                result_data.testtime7 = temp_str.ToString();
                //测试数据7
                INIIO.GetPrivateProfileString("标定数据", "测试数据7", "", temp_str, 2048, filePath);
                result_data.testdata7 = temp_str.ToString();
                //测试结果7
                INIIO.GetPrivateProfileString("标定数据", "测试结果7", "", temp_str, 2048, filePath);
                result_data.testpd7 = temp_str.ToString();

                //测试时间8
                INIIO.GetPrivateProfileString("标定数据", "测试时间8", "", temp_str, 2048, filePath);
                result_data.testtime8 = temp_str.ToString();
                //测试数据8
                INIIO.GetPrivateProfileString("标定数据", "测试数据8", "", temp_str, 2048, filePath);
                result_data.testdata8 = temp_str.ToString();
                //测试结果8
                INIIO.GetPrivateProfileString("标定数据", "测试结果8", "", temp_str, 2048, filePath);
                result_data.testpd8 = temp_str.ToString();

                //测试时间9
                INIIO.GetPrivateProfileString("标定数据", "测试时间9", "", temp_str, 2048, filePath);
                result_data.testtime9 = temp_str.ToString();
                //测试数据9
                INIIO.GetPrivateProfileString("标定数据", "测试数据9", "", temp_str, 2048, filePath);
                result_data.testdata9 = temp_str.ToString();
                //测试结果9
                INIIO.GetPrivateProfileString("标定数据", "测试结果9", "", temp_str, 2048, filePath);
                result_data.testpd9 = temp_str.ToString();

                //测试时间10
                INIIO.GetPrivateProfileString("标定数据", "测试时间10", "", temp_str, 2048, filePath);
                result_data.testtime10 = temp_str.ToString();
                //测试数据10
                INIIO.GetPrivateProfileString("标定数据", "测试数据10", "", temp_str, 2048, filePath);
                result_data.testdata10 = temp_str.ToString();
                //测试结果10
                INIIO.GetPrivateProfileString("标定数据", "测试结果10", "", temp_str, 2048, filePath);
                result_data.testpd10 = temp_str.ToString();
                // True only means every lookup ran without throwing; an entry that was missing or
                // empty still shows up here as an empty field.
                return true;
            }
            catch
            {
                // Any exception from a lookup lands here, so the caller gets false and null rather
                // than a partly filled object.
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 保存扭力标定数据到本地数据库，并且执行联网上传
        /// </summary>
        private bool SaveNlData(ref string msg)
        {
            try
            {
                // The model is declared outside the inner block, but it is only used inside it.
                DemarcateDataModel2019 nl_data_model = null;
                {
                    //保存标定数据到本地供实时查看显示
                    nl_data_model = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH, "1", mainPanel.nowUser.userName, nl_data);
                    // A return value above zero counts as a successful local save and is the only
                    // gate for everything that follows; the date update and every network upload
                    // are skipped when the save reports zero or less.
                    if (save_demarcated_data.SaveDemarcateData(nl_data_model, mainPanel.isNetUsed) > 0)
                    {
                        // The stored calibration date is only moved forward for a pass, written
                        // here as either "1" or "合格"; any other BDJG value leaves the previous
                        // date in place.
                        if (nl_data_model.BDJG == "1" || nl_data_model.BDJG == "合格")
                        {
                            string dbResult = "";
                            // Any result below 1 counts as a failure, and dbResult, which is
                            // passed by reference, carries the message that is shown to the user.
                            if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "1", DateTime.Now, ref dbResult) < 1)
                            {
                                if (MessageBox.Show(dbResult + "\r\n是否尝试打开SqlUpdateServer.exe进行修复？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                                    == DialogResult.OK)
                                {
                                    // The relative path resolves against the process's current
                                    // working directory, and Process.Start throws if no file is
                                    // found there; that exception reaches the outer catch, so the
                                    // method returns false even though the data was already saved.
                                    System.Diagnostics.Process.Start(".\\SqlUpdateServer.exe");
                                }
                            }
                        }
                        // Each upload branch reads nl_data directly, not nl_data_model. Only one
                        // branch runs, chosen by an exact match on NetMode; an unmatched mode
                        // uploads nothing but still returns true.
                        if (mainPanel.isNetUsed)
                        {
                            if (mainPanel.NetMode == "东软联网")
                            {
                                // In this branch the AREA value picks between two upload paths,
                                // and for the one excluded area neither path runs and nothing is
                                // sent.
                                if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                                {
                                    string msg_count = "", back_msg = "";
                                    // The two reference strings are set up for the call and then
                                    // discarded, so whether this upload succeeds has no effect on
                                    // the return value.
                                    mainPanel.neusoftv50.UploadTorqueCalRequest(nl_data, ref msg_count, ref back_msg);
                                }
                                else if (mainPanel.neusoftsocketinf.AREA != "辽宁鞍山")
                                {
                                    // The socket is initialized with the configured IP and port
                                    // immediately before each upload, so it picks up the current
                                    // settings every time this method runs.
                                    mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);

                                    string send_msg = "", back_msg = "";
                                    mainPanel.neusoftsocket.UploadTorqueCalRequest(nl_data, ref send_msg, ref back_msg);
                                }
                            }
                            else if (mainPanel.NetMode == "中科宇图联网")
                            {
                                // Only the two add values checked here lead to an upload; any
                                // other value in this NetMode branch sends nothing.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    // Lines that have the ASM, VMAS or SDS flag set send the
                                    // record with the first argument true; the diesel block below
                                    // uses false. A line with flags in both groups sends the same
                                    // nl_data twice.
                                    if ((mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.VMAS == "Y") || mainPanel.linemodel.SDS == "Y")
                                    {
                                        string s_msg = "", f_msg = "";
                                        // On failure s_msg is written to the log and f_msg is
                                        // ignored.
                                        if (!mainPanel.zkytWh.uploadSelfCheck_NL(true, nl_data, ref s_msg, ref f_msg))
                                            INIIO.saveLogInf("发送扭力标定(汽油)信息失败：" + s_msg);
                                        else
                                            INIIO.saveLogInf("发送扭力标定(汽油)信息成功");
                                    }
                                    // This check is independent of the one above, so a line with
                                    // none of these flags skips this upload without any message.
                                    if (mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y" || mainPanel.linemodel.ZYJS == "Y")
                                    {
                                        string s_msg = "", f_msg = "";
                                        if (!mainPanel.zkytWh.uploadSelfCheck_NL(false, nl_data, ref s_msg, ref f_msg))
                                            INIIO.saveLogInf("发送扭力标定(柴油)信息失败：" + s_msg);
                                        else
                                            INIIO.saveLogInf("发送扭力标定(柴油)信息成功");
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    string s_msg = "", f_msg = "";
                                    // This variant takes no fuel-type flag and sends the record
                                    // only once.
                                    if (!mainPanel.zkytHh.uploadSelfCheck_NL(nl_data, ref s_msg, ref f_msg))
                                        INIIO.saveLogInf("发送扭力标定信息失败：" + s_msg);
                                    else
                                        INIIO.saveLogInf("发送扭力标定信息成功");
                                }
                            }
                            else if (mainPanel.NetMode == "南华联网")
                            {
                                // The Hashtable keys are the field names the interface receives,
                                // so renaming a key changes what is sent.
                                Hashtable nh_htb = new Hashtable();
                                // Only "不合格" or "0" counts as a fail here. An empty or
                                // unexpected BDJG is reported as a pass, which differs from the
                                // "1"/"合格" test used for the date update.
                                nh_htb.Add("Judge", (nl_data.BDJG == "不合格" || nl_data.BDJG == "0") ? "0" : "1");
                                // The time sent is the moment of upload, formatted to the second,
                                // not the StartTime of the calibration.
                                nh_htb.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                nh_htb.Add("Operator", mainPanel.nowUser.userName);
                                nh_htb.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                nh_htb.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                nh_htb.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                nh_htb.Add("EquipmentName", "测功机");

                                int backCode, retCode;
                                string errorInf, OpenJyxtErr;
                                // All four out values are received and then ignored, so a rejected
                                // upload in this branch leaves no log entry and no message.
                                mainPanel.nhinterface.SendSelfCheckData("UploadDynForceCalData", nh_htb, out backCode, out errorInf, out retCode, out OpenJyxtErr);
                            }
                            else if (mainPanel.isNetUsed && mainPanel.NetMode == "星盾联网")
                            {
                                // The three calls below always go out in the order start, finish,
                                // write. Each failure is logged, but the next call is still made,
                                // and the result of the local save is not affected.
                                Hashtable oper_htb = new Hashtable();
                                oper_htb.Add("jzxmid", "7");
                                oper_htb.Add("kssj", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                oper_htb.Add("jzcs", "1");
                                oper_htb.Add("jznx", DateTime.Now.ToString("yyyy"));
                                string backCode, msg1;
                                if (!mainPanel.hninterface.startDemarcate(oper_htb, out backCode, out msg1))
                                {
                                    INIIO.saveLogInf("发送开始标定命令失败,code" + backCode + ",msg:" + msg1);
                                }
                                // The same table is cleared and refilled between calls, so the
                                // keys from one command do not carry over into the next.
                                oper_htb.Clear();
                                oper_htb.Add("jzxmid", "7");
                                // The finish time is taken moments after the start time, so the
                                // span reported is the upload time, not how long the calibration
                                // took.
                                oper_htb.Add("jssj", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                oper_htb.Add("jzcs", "1");
                                oper_htb.Add("jznx", DateTime.Now.ToString("yyyy"));
                                if (!mainPanel.hninterface.finishDemarcate(oper_htb, out backCode, out msg1))
                                {
                                    INIIO.saveLogInf("发送结束标定命令失败,code" + backCode + ",msg:" + msg1);
                                }
                                oper_htb.Clear();
                                oper_htb.Add("jzxmid", "7");
                                oper_htb.Add("jzsj", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                oper_htb.Add("jzcs", "1");
                                oper_htb.Add("jznx", DateTime.Now.ToString("yyyy"));
                                oper_htb.Add("jzzt", "1");
                                Hashtable values_htb = new Hashtable();
                                // The count of "5" matches the five point groups put together into
                                // vales below.
                                values_htb.Add("nlbddsl", "5");
                                string vales = "";
                                // Five groups, each with BZZ, SCZ and XDWC, joined by '#', begin
                                // with a leading '#' and have no trailing one. For example,
                                // BZZ1=1000, SCZ1=1003 and XDWC1=0.3 start the string as
                                // "#1000#1003#0.3#"; the "0" format rounds BZZ and SCZ to whole
                                // numbers.
                                vales = "#" + nl_data.BZZ1.ToString("0") + "#" + nl_data.SCZ1.ToString("0") + "#" + nl_data.XDWC1.ToString("0.0") + "#"
                                    + nl_data.BZZ2.ToString("0") + "#" + nl_data.SCZ2.ToString("0") + "#" + nl_data.XDWC2.ToString("0.0") + "#"
                                    + nl_data.BZZ3.ToString("0") + "#" + nl_data.SCZ3.ToString("0") + "#" + nl_data.XDWC3.ToString("0.0") + "#"
                                    + nl_data.BZZ4.ToString("0") + "#" + nl_data.SCZ4.ToString("0") + "#" + nl_data.XDWC4.ToString("0.0") + "#"
                                    + nl_data.BZZ5.ToString("0") + "#" + nl_data.SCZ5.ToString("0") + "#" + nl_data.XDWC5.ToString("0.0");
                                values_htb.Add("nlbdsj", vales);
                                if (!mainPanel.hninterface.writeDemarcate(oper_htb, values_htb, out backCode, out msg1))
                                {
                                    INIIO.saveLogInf("发送标定数据命令失败,code" + backCode + ",msg:" + msg1);
                                }
                            }
                            else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                            {
                                // Unlike the other branches, this one catches its own exceptions,
                                // so a StartTime that cannot be parsed is logged here and the
                                // method still returns true.
                                try
                                {
                                    carinfo.XB_BD_PUBLIC_DATA bd_pb_data = new carinfo.XB_BD_PUBLIC_DATA();
                                    bd_pb_data.DevID = "01";
                                    bd_pb_data.Items = "01";
                                    // The begin time comes from the calibration's StartTime
                                    // string, while the end time is the moment of upload.
                                    bd_pb_data.BeginTime = DateTime.Parse(nl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                                    bd_pb_data.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    // Temperature, humidity and pressure come from
                                    // mainPanel.preEnvData, formatted to one decimal place.
                                    bd_pb_data.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");
                                    bd_pb_data.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");
                                    bd_pb_data.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");
                                    bd_pb_data.Operator = mainPanel.xbLoginUserName;
                                    bd_pb_data.CylinderNumber = "01";

                                    string backCode = "";
                                    string errorInf = "";
                                    // Only nl_data and the shared header are passed in; every
                                    // other check-type slot is null, so this call sends only the
                                    // torque calibration.
                                    if (!mainPanel.xbsocket.Send_Daily_Check_Result(bd_pb_data, nl_data, null, null, null, null, null, null, null, null, null, null, null, null, null,
                                       null, null, null, null, null, null, null, null, null, null, null, null, null, ref backCode, ref errorInf))
                                    {
                                        INIIO.saveLogInf("发送扭力标定命令失败,code" + backCode + ",msg:" + errorInf);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    INIIO.saveLogInf("发送扭力标定命令异常:" + ex.Message);
                                }
                            }
                            else if (mainPanel.NetMode == "安徽联网")
                            {
                                int back_code = 0;//和检验系统交互返回代码
                                string back_msg = "";//和检验系统交互返回信息
                                // The operator is sent as the ID that syncinf.getOperatorID finds
                                // for the current user name, not as the name itself.
                                if (!mainPanel.ahinterface.Send_SELFCHECK_CGJ_NLJC(mainPanel.lineid, nl_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref back_msg))
                                {
                                    INIIO.saveLogInf("[上传扭力标定信息]:失败\r\n错误代码：" + back_code.ToString() + "\r\n错误信息：" + back_msg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("[上传扭力标定信息]:成功\r\n");
                                }
                            }
                            else if (mainPanel.NetMode == "南华联网V301")
                            {
                                Hashtable nh_htb = new Hashtable();
                                // The table is built exactly as in the earlier branch that uses
                                // nhinterface, but here it goes to nhinterface_new and is sent
                                // twice.
                                nh_htb.Add("Judge", (nl_data.BDJG == "不合格" || nl_data.BDJG == "0") ? "0" : "1");
                                nh_htb.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                nh_htb.Add("Operator", mainPanel.nowUser.userName);
                                nh_htb.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                nh_htb.Add("EquipmentNumber", mainPanel.equipmodel.CGJBH);
                                nh_htb.Add("EquipmentModel", mainPanel.equipmodel.CGJXH);
                                nh_htb.Add("EquipmentName", "测功机");

                                // BackCode starts at 1, the value that is treated as a failure, so
                                // a call that returns true without changing it still gets logged
                                // as a failure.
                                int BackCode = 1;
                                string ErrorInf = "";

                                // Result type 5 is sent first and type 6 second with the same
                                // table. Because BackCode and ErrorInf are passed by reference,
                                // the second call starts with whatever values the first one left
                                // behind.
                                if (!mainPanel.nhinterface_new.SendDermacateResult(5, nh_htb, ref BackCode, ref ErrorInf) || BackCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New测功机扭力校准上传失败：Back_Code:" + BackCode + "|ErrorInf:" + ErrorInf);
                                }

                                // This second upload runs no matter how the first one turned out;
                                // each failure is logged separately.
                                if (!mainPanel.nhinterface_new.SendDermacateResult(6, nh_htb, ref BackCode, ref ErrorInf) || BackCode == 1)
                                {
                                    INIIO.saveLogInf("南华联网New测功机扭力检查上传失败：Back_Code:" + BackCode + "|ErrorInf:" + ErrorInf);
                                }
                            }
                            else if (mainPanel.NetMode == "潍坊联网")
                            {
                                string type_code = null, back_msg = null;
                                // On failure only type_code is logged; back_msg is filled in and
                                // then left unused.
                                if (!mainPanel.wfinterface.sendForceCali(mainPanel.nowUser.userName, mainPanel.equipmodel, nl_data, ref type_code, ref back_msg))
                                {
                                    INIIO.saveLogInf("发送扭力标定信息失败：" + type_code);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送扭力标定信息成功");
                                }
                            }
                            else if (mainPanel.NetMode == "长沙联网")
                            {
                                string type_code = null, back_msg = null;
                                // This call has the same arguments and logging as the branch
                                // above, only through mainPanel.csinter.
                                if (!mainPanel.csinter.sendForceCali(mainPanel.nowUser.userName, mainPanel.equipmodel, nl_data, ref type_code, ref back_msg))
                                {
                                    INIIO.saveLogInf("发送扭力标定信息失败：" + type_code);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送扭力标定信息成功");
                                }
                            }
                            else if (mainPanel.NetMode == "安车联网")
                            {
                                // These two strings are reused across three calls and passed by
                                // reference, so a call that leaves them unchanged shows the values
                                // from the call before it.
                                string sendresult = null, senderrinfo = null;
                                //台体力传感器周期性检查
                                if (mainPanel.anche.SendZqSelfCheck("4", DateTime.Parse(nl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(nl_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"), (nl_data.BDJG == "1" || nl_data.BDJG == "合格") ? "1" : "0", ref sendresult, ref senderrinfo) && sendresult == "1")
                                    INIIO.saveLogInf("安车联网2022力传感器周期性检查上传成功");
                                else
                                {
                                    // Unlike most branches, a failed upload here also opens a
                                    // modal dialog, which blocks until the user closes it, and the
                                    // next upload only starts after that.
                                    MessageBox.Show("安车联网2022力传感器周期性检查上传失败：" + senderrinfo);
                                    INIIO.saveLogInf("安车联网2022力传感器周期性检查上传失败：" + senderrinfo);
                                }
                                //测功机静态检查
                                if (mainPanel.anche.SendZqSelfCheck("8", DateTime.Parse(nl_data.StartTime).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Parse(nl_data.EndTime).ToString("yyyy-MM-dd HH:mm:ss"), (nl_data.BDJG == "1" || nl_data.BDJG == "合格") ? "1" : "0", ref sendresult, ref senderrinfo) && sendresult == "1")
                                    INIIO.saveLogInf("安车联网2022测功机静态检查周期性检查上传成功");
                                else
                                {
                                    // Success needs both a true return and sendresult equal to
                                    // "1"; a true return with any other sendresult is handled as a
                                    // failure.
                                    MessageBox.Show("安车联网2022测功机静态检查周期性检查上传失败：" + senderrinfo);
                                    INIIO.saveLogInf("安车联网2022测功机静态检查周期性检查上传失败：" + senderrinfo);
                                }
                                //扭力标定结果
                                if (mainPanel.anche.SendDemarcateData("02", nl_data, mainPanel.equipmodel.CGJBH, mainPanel.nowUser.userName, ref sendresult, ref senderrinfo) && sendresult == "1")
                                    INIIO.saveLogInf("安车联网2022扭力标定上传成功");
                                else
                                {
                                    // The pass result sent by the two periodic checks above uses
                                    // the same "1"/"合格" test as the date update, while this call
                                    // sends nl_data itself along with the equipment number and
                                    // user name.
                                    MessageBox.Show("安车联网2022扭力标定上传失败：" + senderrinfo);
                                    INIIO.saveLogInf("安车联网2022扭力标定上传失败：" + senderrinfo);
                                }
                            }
                        }
                        // This is reached after any upload branch, whatever its outcome, so the
                        // text and the true return describe the local save only. msg is added to
                        // rather than replaced, so messages from earlier calls are kept.
                        msg += "扭力标定数据保存成功\r\n";
                        return true;
                    }
                    else
                    {
                        // Only the local save can lead to this path, and when it does no date
                        // update or upload is tried.
                        msg += "扭力标定数据保存失败\r\n";
                        return false;
                    }
                }
            }
            catch (Exception ee)
            {
                // Exceptions not handled in a branch land here, including parsing StartTime or
                // EndTime in the branch that uses mainPanel.anche. In that case the method returns
                // false even though the local save earlier may already have succeeded.
                msg += ee.Message + "\r\n";
                return false;
            }
        }
    }
}
