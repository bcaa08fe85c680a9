/*
 * Drives one self-check from a single button whose caption doubles as its state: "开 始" means idle
 * and "完 成" means a check is running. Starting notifies whichever network mode is active and may
 * abort on a failed reply. It can also store the shared thermometer reading, then launches the
 * child program chosen by ZjKind and starts a worker thread on waitTestFinished. Finishing clears
 * _continue to stop that worker, saves and reports each result field that holds data, uploads,
 * resets every field through initZjResultData, unlocks the line and refreshes. setCheckboxChecked
 * marshals a checkbox change onto the control's UI thread.
 */
using System;
using System.Windows.Forms;
using SYS_MODEL;
using SYS_DAL;
using carinfor;
using System.Threading;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        #region  开始按钮操作

        /// <summary>
        /// Both halves of the start/finish cycle live here; the branch is chosen only by comparing
        /// the button caption, so the literals here and where the caption is set must stay
        /// identical, including the inner space.
        /// </summary>
        private void btStartSelfCheck_Click(object sender, EventArgs e)
        {
            if (btStartSelfCheck.Text == "开 始")
            {
                // The Nanhua status "3" is sent before any other step, and its out values are
                // never inspected, so a failed send does not stop the start; the finish branch
                // later sends status "1".
                if (mainPanel.isNetUsed && mainPanel.NetMode == "南华联网")//南华
                {
                    int code;
                    string message;
                    int count;
                    string resid;
                    mainPanel.nhinterface.SendUploadEquipmentStatus("3", out code, out message, out count, out resid);
                }
                if (mainPanel.isNetUsed && mainPanel.NetMode == "江苏联网")//江苏
                {
                    string jsMsg = "";
                    bool loginSuccess = false;
                    // Logs in with the current user's name and password; on failure the method
                    // returns before any child program starts, so the caption stays at the start
                    // text and the user can retry.
                    mainPanel.jsinterface.loginServer(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, ref loginSuccess, ref jsMsg);
                    if (loginSuccess == false)
                    {
                        System.Windows.Forms.MessageBox.Show(jsMsg);
                        System.Windows.Forms.MessageBox.Show(jsMsg, "登录失败");
                        ini.INIIO.saveLogInf("登录失败：" + jsMsg);
                        return;
                    }
                    else {
                        ini.INIIO.saveLogInf("登录成功");
                    }
                }
                if (mainPanel.isNetUsed && mainPanel.NetMode == "安徽联网")//安徽
                {
                    int errcode = 0;
                    string errmsg = "";
                    // BeginSelfTest takes the line id; when it returns false the error code and
                    // text go only to the log file, with no message box, and the start is
                    // abandoned.
                    bool t = mainPanel.ahinterface.BeginSelfTest(mainPanel.lineid, ref errcode, ref errmsg);
                    if (t == false)
                    {
                        ini.INIIO.saveLogInf("发送自检开始指令出错\r\n错误代码：" + errcode + "\r\n错误信息：" + errmsg);
                        return;
                    }
                }
                // For Jiujiang, ZjKind is mapped to a project code in bodyString, which is sent
                // with the station id and line id joined as one string.
                if (mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")//九江
                {
                    string bodyString = "";
                    bool IsUpload = false;
                    // For ZjKind 2 the choice comes from column 6 of fixed grid rows 5, 8, 10 and
                    // 11, whose values are cast straight to bool. Exactly one may be ticked:
                    // ticking rows 5 and 11 gives upload = 2, shows a message and returns. The
                    // code kept is the last ticked row's.
                    switch (ZjKind)
                    {
                        case 2://日常检查
                            int upload = 0;
                            if ((bool)dataGridViewBD.Rows[5].Cells[6].Value)//废气仪常规
                            {
                                IsUpload = true;
                                bodyString = "45";
                                upload++;
                            }
                            if ((bool)dataGridViewBD.Rows[8].Cells[6].Value)//废气仪低量程
                            {
                                IsUpload = true;
                                bodyString = "51";
                                upload++;
                            }
                            if ((bool)dataGridViewBD.Rows[10].Cells[6].Value)//NOx分析仪低量程
                            {
                                IsUpload = true;
                                bodyString = "51";
                                upload++;
                            }
                            if ((bool)dataGridViewBD.Rows[11].Cells[6].Value)//气象站
                            {
                                IsUpload = true;
                                bodyString = "91";
                                upload++;
                            }
                            // With nothing ticked the message is shown but the method does not
                            // return, so the check still starts and only the "no upload item" log
                            // line is written.
                            if (upload == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("九江联网自检上传要求：必须选中一个联网上传自检项目才能进行数据上传\r\n(日常自检中联网上传项目有：废气仪常规、废气仪低量程、NOx分析仪低量程、气象站及转速计)");
                                IsUpload = false;
                            }
                            else if (upload > 1)
                            {
                                System.Windows.Forms.MessageBox.Show("九江联网自检上传要求：只能选中一个联网上传自检项目才能进行数据上传\r\n(日常自检中联网上传项目有：废气仪常规、废气仪低量程、NOx分析仪低量程、气象站及转速计)");
                                return;
                            }
                            break;
                        case 3://废气仪单点检查
                            IsUpload = true;
                            bodyString = "43";
                            break;
                        case 4://废气仪五点检查
                            IsUpload = true;
                            bodyString = "44";
                            break;
                        case 5://氮氧分析仪单点检查
                            IsUpload = true;
                            bodyString = "52";
                            break;
                        case 6://氮氧分析仪五点检查
                            IsUpload = true;
                            bodyString = "53";
                            break;
                        case 7://废气仪O2误差及NO2转换效率检查
                            IsUpload = true;
                            bodyString = "42";
                            break;
                        case 8://氮氧化物氧气误差及转化率检查
                            IsUpload = true;
                            bodyString = "43";
                            break;
                        // ZjKind 1 (preheat) and any unknown kind land here, so no Jiujiang start
                        // command is sent for them.
                        default:
                            IsUpload = false;//无效的检查类型
                            break;
                    }
                    string bodyResult = "";
                    if (IsUpload)
                    {
                        // A failed start command shows the server's reply and returns before the
                        // thermometer step and before any child program is launched.
                        if (!mainPanel.jjinterface.SelfCheckProjectStart((mainPanel.stationid + mainPanel.lineid), bodyString, ref bodyResult))
                        {
                            System.Windows.Forms.MessageBox.Show("九江联网自检项目开始并录像发送失败，原因：\r\n" + bodyResult);
                            return;
                        }
                        ini.INIIO.saveLogInf("九江联网自检项目（" + bodyString + "）开始命令发送成功");
                    }
                    else
                        ini.INIIO.saveLogInf("联网模式启动，但选择的自检项目不含要求上传的自检项目");
                }
                // When the shared thermometer is configured, its latest reading is copied into the
                // self-check ini; if getTHP returns false nothing is written and no warning is
                // shown.
                if (mainPanel.equipconfig.isTpTempInstrument)
                {
                    double temp = 0;
                    double humi = 0;
                    double pressure = 0;
                    DateTime uptime = new DateTime();
                    if (mainPanel.logininfcontrol.getTHP(ref uptime, ref temp, ref humi, ref pressure))
                    {
                        // A reading stamped more than 30 minutes ago asks the user whether to
                        // continue; Cancel abandons the start, OK goes on and still saves that old
                        // reading.
                        if ((DateTime.Now - uptime).TotalMinutes > 30)
                        {
                            if (System.Windows.Forms.MessageBox.Show("检测到统配温湿度计已经超过30分钟没有更新\r\n是否继续？", "系统提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        // Each value is written with one decimal, so 23.46 becomes "23.5" and
                        // 101.325 becomes "101.3".
                        selfcheckini.writeWSD(temp.ToString("0.0"), humi.ToString("0.0"), pressure.ToString("0.0"));
                    }
                }
                // Only the launch and thread start are inside this try; exceptions from the
                // network and thermometer steps above are not caught here.
                try
                {
                    // Each case records the launched program's name in son_process_name, starts it
                    // and updates the status label; kinds 7 and 8 reuse the single-point programs
                    // of kinds 3 and 5 with different label text.
                    switch (ZjKind)
                    {
                        case 1:
                            son_process_name = "预热";
                            // useAppShell chooses between appShell with a bare exe name and
                            // Process.Start with a full path; only kind 2 passes arguments, built
                            // by get_RCJC_Parameter.
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("预热.exe","");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\预热.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行设备预热");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 2:
                            son_process_name = "设备自检";
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("设备自检.exe", get_RCJC_Parameter());
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\设备自检.exe", get_RCJC_Parameter());
                            ChangeLabelText(lbSelfCheckStatus, "正在进行设备日常检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 3:
                            son_process_name = "废气仪单点检查";
                            // Henan start reports are sent only for kinds 3 to 6; kinds 7 and 8
                            // launch the same programs without any Henan report.
                            if (mainPanel.isNetUsed && mainPanel.NetMode=="河南联网")//河南联网
                            {
                                string retCode = null, retMsg = null;
                                // This start report is sent before the child program is
                                // launched; on failure the method returns with nothing started
                                // and the button still showing the start text.
                                if (mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.AUTOCHECK_SNAPSHOT_FQY_DT, ref retCode, ref retMsg) == false)
                                {
                                    System.Windows.Forms.MessageBox.Show("发送废气仪单点检查自检开始失败，code=" + retCode + ",msg=" + retMsg);
                                    return;
                                }
                            }
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("废气仪单点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\废气仪单点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行废气仪单点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 4:
                            son_process_name = "废气仪五点检查";
                            // Same pattern as the single-point case, with the five-point snapshot
                            // type.
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")//河南联网
                            {
                                string retCode = null, retMsg = null;
                                if (mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.AUTOCHECK_SNAPSHOT_FQY_WD, ref retCode, ref retMsg) == false)
                                {
                                    System.Windows.Forms.MessageBox.Show("发送废气仪五点检查自检开始失败，code=" + retCode + ",msg=" + retMsg);
                                    return;
                                }
                            }
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("废气仪五点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\废气仪五点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行废气仪五点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 5:
                            son_process_name = "氮氧分析仪单点检查";
                            // Same pattern, with the NOx single-point snapshot type.
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")//河南联网
                            {
                                string retCode = null, retMsg = null;
                                if (mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.AUTOCHECK_SNAPSHOT_NOX_DT, ref retCode, ref retMsg) == false)
                                {
                                    System.Windows.Forms.MessageBox.Show("发送氮氧分析仪单点检查自检开始失败，code=" + retCode + ",msg=" + retMsg);
                                    return;
                                }
                            }
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("氮氧分析仪单点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\氮氧分析仪单点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行NOx分析仪单点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 6:
                            son_process_name = "氮氧分析仪五点检查";
                            // Same pattern, with the NOx five-point snapshot type.
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")//河南联网
                            {
                                string retCode = null, retMsg = null;
                                if (mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.AUTOCHECK_SNAPSHOT_NOX_WD, ref retCode, ref retMsg) == false)
                                {
                                    System.Windows.Forms.MessageBox.Show("发送氮氧分析仪五点检查自检开始失败，code=" + retCode + ",msg=" + retMsg);
                                    return;
                                }
                            }
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("氮氧分析仪五点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\氮氧分析仪五点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行NOx分析仪五点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        // Shares the exe and son_process_name with kind 3; only the status text
                        // tells the two apart on screen.
                        case 7:
                            son_process_name = "废气仪单点检查";
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("废气仪单点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\废气仪单点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行废气仪NOx转换效率检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        case 8:
                            son_process_name = "氮氧分析仪单点检查";
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("氮氧分析仪单点检查.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\氮氧分析仪单点检查.exe");
                            ChangeLabelText(lbSelfCheckStatus, "正在进行NOx分析仪NOx转换效率检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            break;
                        // An unknown kind shows a status message and returns before the worker
                        // thread starts, so the caption stays at the start text.
                        default:
                            ChangeLabelText(lbSelfCheckStatus, "无效的检查类型");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            return;
                    }
                    // start_time and _continue are set before the thread starts so
                    // waitTestFinished sees them from its first pass; _continue is the stop signal
                    // cleared by the finish branch or by the catch below.
                    start_time = DateTime.Now;
                    _continue = true;
                    // The thread is created with default settings, so it is a foreground thread
                    // and keeps the process alive until waitTestFinished returns.
                    Thread thread = new Thread(new ThreadStart(waitTestFinished));
                    thread.Start();
                }
                catch (Exception err)
                {
                    // Process.Start throws when the exe cannot be found or run; the error is
                    // shown, _continue is cleared and the caption stays at the start text.
                    System.Windows.Forms.MessageBox.Show("启动自检子程序失败\r\n\r\n错误信息：" + err.Message);
                    _continue = false;
                    return;
                }
                // Reached only after a successful launch; from here the next click takes the
                // finish branch.
                btStartSelfCheck.Text = "完 成";
                btStartSelfCheck.Visible = true;
            }
            else
            {
                // Clearing _continue first tells waitTestFinished to stop before results are saved
                // and cleared.
                _continue = false;
                // Each Save method writes its message into the shared returnValue through ref, and
                // that message is appended with a line break. For example, if only fqycg_data and
                // qxz_data hold data, strAllValue ends up with two message lines.
                string returnValue = "";
                string strAllValue = "";
                #region 保存数据到本地
                // Preheat results are tested against the empty string, while every other result
                // field is tested against null; initZjResultData resets both kinds to these
                // values.
                if (YuReResult != "")
                {
                    SaveYrData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (jzhx_data != null)//环境条件_行驶车道
                {
                    SaveJzhxData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (jsgl_data != null)//大气压力_行驶车道
                {
                    SaveJsglData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (fqycg_data != null)//废气仪常规
                {
                    SaveFqyCgData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (fqydlc_data != null)//废气仪低量程
                {
                    SaveFqyDlcData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (ydj_data != null)//烟度计
                {
                    SaveYdjData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (noxdlc_data != null)//NOx分析仪低量程
                {
                    SaveNOxDlcData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (llj_data != null)//流量计
                {
                    SaveLljData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (qxz_data != null)//气象站
                {
                    SaveQxzData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (zsj_data != null)//转速计
                {
                    SaveZsjData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (jzhxCY_data != null)//环境条件_测样条件
                {
                    SaveJzhxCYData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (jsglCY_data != null)//大气压力_测样条件
                {
                    SaveJsglCYData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (fqy_leckdata != null)//废气仪检漏
                {
                    SaveFqyLeakData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                if (noxfqy_leckdata != null)//NOx废气仪检漏
                {
                    SaveNoxFqyLeakData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                // Single-point data is saved when any one of zero, high, low or conversion-rate
                // readings exists, so a partly finished single-point check is still stored.
                if ((fqy_ddzero_data != null || fqy_ddhigh_data != null || fqy_ddlow_data != null) || fqy_conversionrate_data != null)//废气仪单点
                {
                    SaveFqyDdData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                // Five-point data needs all five points; if even one is null, nothing is saved for
                // that check.
                if (fqy_wdzero_data != null && fqy_wdlow_data != null && fqy_wdmidlow_data != null && fqy_wdmidhigh_data != null && fqy_wdhigh_data != null)//废气仪五点
                {
                    SaveFqyWdData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                // Same any-one rule as the exhaust-gas single-point check above.
                if ((nox_ddhigh_data != null || nox_ddlow_data != null || nox_ddzero_data != null) || nox_conversionrate_data != null)//NOx分析仪单点
                {
                    SaveNOxFxyDdData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                // Same all-five rule as the exhaust-gas five-point check above.
                if (nox_wdzero_data != null && nox_wdlow_data != null && nox_wdmidlow_data != null && nox_wdmidhigh_data != null && nox_wdhigh_data != null)//NOx分析仪五点
                {
                    SaveNOxFxyWdData(ref returnValue);
                    strAllValue += returnValue + "\r\n";
                }
                #endregion
                // Called whether or not any result was saved.
                uploadZjDataToNet();
                btStartSelfCheck.Text = "开 始";
                // Hiding the button and re-enabling buttonZJ returns the form to its idle state
                // before the summary box blocks the UI thread.
                btStartSelfCheck.Visible = false;
                buttonZJ.Enabled = true;
                // An empty summary means no result field held data, which is reported to the user
                // explicitly.
                if (strAllValue != "")
                    System.Windows.Forms.MessageBox.Show(strAllValue);
                else
                    System.Windows.Forms.MessageBox.Show("未读取到任何自检结果");
                // Results are cleared only after saving, uploading and showing them, so none of
                // those steps sees empty fields.
                initZjResultData();
                // Sets the line's lock state to "N" with an empty second value, so the line no
                // longer shows as locked once the check is finished.
                mainPanel.stationcontrol.updateLineLockState(mainPanel.stationid, mainPanel.lineid, "N", "");
                refreshZjData();
                // Sends Nanhua status "1" at the end of the finish branch, pairing with the "3"
                // sent at start; again the reply is not checked.
                if (mainPanel.isNetUsed && mainPanel.NetMode == "南华联网")//南华
                {
                    int code;
                    string message;
                    int count;
                    string resid;
                    mainPanel.nhinterface.SendUploadEquipmentStatus("1", out code, out message, out count, out resid);
                }
            }
        }

        /// <summary>
        /// Puts every result field back to its empty marker ("" for preheat, null for the rest), so
        /// a later finish click does not save or upload results from an earlier check. Any new
        /// result field needs a reset line here as well as a check in the finish branch.
        /// </summary>
        private void initZjResultData()
        {
            #region 清除自检结果变量
            YuReResult = "";
            jzhx_data = null;
            jzhxCY_data = null;
            jsgl_data = null;
            jsglCY_data = null;
            fqycg_data = null;
            fqydlc_data = null;
            ydj_data = null;
            noxdlc_data = null;
            llj_data = null;
            qxz_data = null;
            zsj_data = null;
            fqy_leckdata = null;
            noxfqy_leckdata = null;
            fqy_ddzero_data = null;
            fqy_ddhigh_data = null;
            fqy_ddlow_data = null;
            fqy_conversionrate_data = null;
            fqy_wdzero_data = null;
            fqy_wdlow_data = null;
            fqy_wdmidlow_data = null;
            fqy_wdmidhigh_data = null;
            fqy_wdhigh_data = null;
            nox_ddhigh_data = null;
            nox_ddlow_data = null;
            nox_ddzero_data = null;
            nox_conversionrate_data = null;
            nox_wdzero_data = null;
            nox_wdlow_data = null;
            nox_wdmidlow_data = null;
            nox_wdmidhigh_data = null;
            nox_wdhigh_data = null;
            #endregion
        }
        #endregion

        #region 可复用的函数
        /// <summary>
        /// Runs the assignment through Control.Invoke, which executes it on the UI thread that owns
        /// the checkbox and blocks the caller until it is done, so it can be called from a worker
        /// thread; Invoke throws if the control's handle has not been created yet.
        /// </summary>
        private void setCheckboxChecked(CheckBox checkbox, bool ischeck)
        {
            checkbox.Invoke((Action)(() =>
                           {
                               checkbox.Checked = ischeck;

                           }));
        }
        #endregion

    }

}
