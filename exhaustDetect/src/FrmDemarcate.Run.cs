/*
 * Runs one device calibration session from this form, in two clicks of the same button. The first
 * click sends an optional start notice to whichever network interface NetMode selects, launches
 * the external calibration program chosen by BdKind, and starts a worker thread. That thread polls
 * every half second for result files, parses them into the *_data fields, and records which
 * dynamometer items finished in CgjFinish. The second click saves whatever was parsed, resets the
 * panel, and clears _continue so the worker loop exits. btCannelBD_Click clears the same flag
 * without saving, and WriteCgjItem writes the dates of the checked dynamometer rows to an ini
 * file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SYS_MODEL;
using SYS_DAL;
using CSVcontrol;
using ini;
using ZalriRel;
using EvdeDex;
using appShell;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        /// <summary>
        /// Works as a two-state toggle driven by the button's own caption. In the start state it
        /// notifies the network, launches the child program and starts waitTestFinished. In the
        /// finish state it saves the results that the worker thread left in the *_data fields and
        /// CgjFinish, then resets the panel.
        /// </summary>
        private void btStartBD_Click(object sender, EventArgs e)
        {
            // The caption is the only state flag here. It changes to "完 成" only after a launch
            // succeeds, so every early return below leaves the button in the start state and the
            // user can simply click again.
            if (btStartBD.Text == "开 始")
            {
                #region 调用网络接口
                // Network notices are sent only when isNetUsed is set, and NetMode picks exactly
                // one interface. A mode matching none of the branches sends nothing and goes
                // straight on to the launch.
                if (mainPanel.isNetUsed)
                {
                    if (mainPanel.NetMode == "南华联网")
                    {
                        int ret; string err, errcode, errmsg;
                        // The out results are ignored, so a failed status upload does not stop the
                        // launch. The same call with "1" is made after a successful save.
                        mainPanel.nhinterface.SendUploadEquipmentStatus("4", out ret, out err, out errcode, out errmsg);
                    }
                    else if (mainPanel.NetMode == "安徽联网")
                    {
                        int ret = 0;
                        string ret_str = "";
                        // BeginSelfTest must succeed for this mode. On failure the returned code
                        // and text are logged and the method returns before any child program is
                        // started.
                        if (!mainPanel.ahinterface.BeginSelfTest(mainPanel.lineid, ref ret, ref ret_str))
                        {
                            INIIO.saveLogInf("发送标定开始指令出错\r\n错误代码：" + ret.ToString() + "\r\n错误信息：" + ret_str);                               
                            return;
                        }
                    }
                    else if (mainPanel.NetMode == "九江联网")
                    {
                        // webflag decides whether the start command is sent, and str_projectid
                        // carries the item id the command reports. Both are filled in by the
                        // switch below.
                        bool webflag = false;
                        string str_projectid = "";
                        #region 自检项目号
                        // Only BdKind 1, 3 and 4 map to an item id here. Any other kind returns
                        // from the default branch, so in this network mode kinds 2, 5 and 6 never
                        // reach the launch code.
                        switch (BdKind)
                        {
                            case 1:
                                int selecteditemnum = 0;
                                // Rows 3 and 4 of column 6 are the checkbox cells the id depends
                                // on. For row 3 the id is "33" when any of the three labels reads
                                // "授权", otherwise "32".
                                if ((bool)dataGridViewBD.Rows[3].Cells[6].Value)//附加功率标定
                                {
                                    selecteditemnum++;
                                    webflag = true;
                                    if (labelBTG.Text == "授权" || labelZXJZJS.Text == "授权" || labelQXJZJS.Text == "授权")
                                        str_projectid = "33";                         
                                    else
                                        str_projectid = "32";
                                }
                                // Row 4 follows the same label test with "34" or "31". If both
                                // rows are checked this assignment would win, but the count check
                                // below returns before the id is used.
                                if ((bool)dataGridViewBD.Rows[4].Cells[6].Value)//加载滑行标定
                                {
                                    selecteditemnum++;
                                    webflag = true;
                                    if (labelBTG.Text == "授权" || labelZXJZJS.Text == "授权" || labelQXJZJS.Text == "授权")
                                        str_projectid = "34";
                                    else
                                        str_projectid = "31"; 
                                }
                                // With zero items selected, a message is shown and webflag is
                                // cleared, but the launch still goes ahead without a start
                                // command. With two selected (rows 3 and 4 both checked, count 2)
                                // the method returns and nothing is launched.
                                if (selecteditemnum == 0)
                                {
                                    MessageBox.Show("九江联网自检上传要求：必须选中加载滑行及附加功率损失中的一个项目才能进行数据上传");
                                    webflag = false;
                                }
                                else if (selecteditemnum > 1)
                                {
                                    MessageBox.Show("九江联网标定上传要求：只能选中加载滑行及附加功率损失中的一个进行标定");
                                    return;
                                }
                                break;
                            case 3:
                                str_projectid = "71";
                                webflag = true;
                                break;
                            case 4:
                                str_projectid = "61";
                                webflag = true;
                                break;
                            default:
                                webflag = false;
                                return;
                        }
                        #endregion

                        string error = "";
                        if (webflag)
                        {
                            // The station key is stationid and lineid joined as strings. A failure
                            // shows the returned error and returns, so the child program is not
                            // started without a confirmed start command.
                            if (!mainPanel.jjinterface.SelfCheckProjectStart(mainPanel.stationid + mainPanel.lineid, str_projectid, ref error))                            
                            {
                                MessageBox.Show("九江联网自检项目开始并录像发送失败，原因：\r\n" + error);
                                return;
                            }
                            // The log entry is written only after the start command succeeds. It
                            // records which item id was sent.
                            INIIO.saveLogInf("九江联网自检项目（" + str_projectid + "）开始命令发送成功");
                        }
                        else
                            INIIO.saveLogInf("联网模式启动，但选择的标定项目不含要求上传的自检项目");                      
                    }
                    else if (mainPanel.NetMode == "东软联网")
                    {
                        #region 若有滑行标定 启动前 删除两个文件
                        // When upload_hxz is set, the two status files are removed before the run.
                        // Each is deleted only if it exists, so a missing file is not an error.
                        if (mainPanel.neusoftsocketinf.upload_hxz)
                        {
                            if (File.Exists(mainPanel.neuHxzNlStatusPath))
                                File.Delete(mainPanel.neuHxzNlStatusPath);
                            if (File.Exists(mainPanel.neuHxzSdStatusPath))
                                File.Delete(mainPanel.neuHxzSdStatusPath);
                        }
                        #endregion                      
                    }
                }
                #endregion

                #region 启动子程序
                // The try covers both the launch and the thread start. Any exception shows its
                // message and returns with the caption unchanged, so no worker thread is left
                // running for a child that failed to start.
                try
                {                                              
                    switch (BdKind)
                    {
                        case 1:
                        #region 测功机标定
                            //初始化每一项标定状态
                            for (int i = 0; i < 8; i++)
                            {
                                // All eight flags are cleared so that items finished in an earlier
                                // session are not saved again. Indices 0 to 7 match the eight
                                // result files polled in waitTestFinished and the eight save calls
                                // in the finish branch.
                                CgjFinish[i] = false;
                            }
                            ChangeLabelText(lbBdStatus, "正在进行测功机标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            // son_process_name holds the child's executable name without ".exe",
                            // which is the form Process.GetProcessesByName (as used by
                            // IsProceeAlive) expects.
                            son_process_name = "设备标定";
                            // useAppShell picks the launcher: appShell.appShell.Start with the
                            // bare executable name, or Process.Start with a full path. The
                            // argument is "admin" when the user's postID is "6", "1" or "7", and
                            // "user" otherwise.
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("设备标定.exe", (mainPanel.nowUser.postID == "6" || mainPanel.nowUser.postID == "1" || mainPanel.nowUser.postID == "7") ? "admin" : "user");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\设备标定.exe", (mainPanel.nowUser.postID == "6" || mainPanel.nowUser.postID == "1" || mainPanel.nowUser.postID == "7") ? "admin" : "user");
                            break;
                        #endregion
                        case 2:
                        #region 废气仪标定
                            ChangeLabelText(lbBdStatus, "正在进行废气仪标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            // The analyzer program is the only child started with the argument
                            // "B". The smoke meter, flow meter, weather station and NOx programs
                            // get an empty argument or none.
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("废气仪标定.exe", "B");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\废气仪标定.exe", "B");
                            son_process_name = "废气仪标定";
                            break;
                        #endregion
                        case 3:
                        #region 烟度计标定
                            ChangeLabelText(lbBdStatus, "正在进行烟度计标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("烟度计标定.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\烟度计标定.exe");
                            son_process_name = "烟度计标定";
                            break;
                        #endregion
                        case 4:
                        #region 流量计标定
                            ChangeLabelText(lbBdStatus, "正在进行流量计标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("流量计标定.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\流量计标定.exe");
                            son_process_name = "流量计标定";
                            break;
                        #endregion

                        case 5:
                        #region 气象站标定
                            // When a shared temperature and humidity instrument is configured, its
                            // latest reading is checked before the launch. If getTHP returns
                            // false, nothing is written and the launch still proceeds.
                            if (mainPanel.equipconfig.isTpTempInstrument)
                            {
                                double wendu = 0, shidu = 0, daqiyali = 0;
                                DateTime first = new DateTime();
                                if (mainPanel.logininfcontrol.getTHP(ref first, ref wendu, ref shidu, ref daqiyali))
                                {
                                    // A reading older than 30 minutes asks the user whether to go
                                    // on. Cancel returns without launching. For example, a reading
                                    // taken 45 minutes ago gives TotalMinutes 45 > 30, so the
                                    // prompt appears.
                                    if ((DateTime.Now - first).TotalMinutes > 30)
                                    {
                                        if (MessageBox.Show("检测到统配温湿度计已经超过30分钟没有更新\r\n是否继续？", "系统提示",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
                                        {
                                            return;
                                        }
                                    }
                                    // The values are written with one decimal place, so for
                                    // example 23.46 becomes "23.5" and 101.349 becomes "101.3".
                                    selfcheckini.writeWSD((wendu).ToString("0.0"), (shidu).ToString("0.0"), (daqiyali).ToString("0.0"));
                                }
                            }
                            ChangeLabelText(lbBdStatus, "正在进行气象站标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("气象站校准.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\气象站校准.exe");
                            son_process_name = "气象站校准";
                            break;
                        #endregion
                        case 6:
                        #region 氮氧分析仪标定
                            ChangeLabelText(lbBdStatus, "正在进行氮氧分析仪标定");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            if (mainPanel.useAppShell)
                                appShell.appShell.Start("氮氧分析仪标定.exe", "");
                            else
                                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\氮氧分析仪标定.exe");
                            son_process_name = "氮氧分析仪标定";
                            break;
                        #endregion
                        // An unknown BdKind only updates the status label and returns. No thread
                        // is started and the caption stays at the start state.
                        default: ChangeLabelText(lbBdStatus, "无效的标定类型");
                            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                            return;
                    }
                    //创建辅助线程等待系统标定完成
                    start_time = DateTime.Now;
                    // _continue must be true before the thread starts, because waitTestFinished
                    // tests it at the top of its loop. If it were set after Start, the thread
                    // could see false and exit at once.
                    _continue = true;
                    // The thread is created with the default IsBackground of false, so it keeps
                    // running until _continue is cleared by the finish click or by cancel.
                    System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(waitTestFinished));
                    th.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("启动标定子程序失败\r\n\r\n错误信息：" + ex.Message);
                    return;
                }
                #endregion
                // Reached only after a successful launch. This switches the next click to the save
                // branch.
                btStartBD.Text = "完 成";
                btStartBD.Visible = true;
            }
            else
            {
                // ret_msg is passed by reference into each Save call. Its being non-empty after
                // the switch is the only test this method uses to decide whether anything was
                // saved.
                string ret_msg = "";
                #region 保存数据             
                switch (BdKind)
                {
                    case 1:
                    #region 测功机标定
                        // Each dynamometer item is saved only when the worker thread marked its
                        // CgjFinish slot and its data object is non-null. The slot numbers pair
                        // with the files as set in waitTestFinished: 0 nl, 1 sd, 2 gl, 3 jsgl, 4
                        // jzhx, 5 bzh, 6 xysj, 7 xsgl.
                        if (CgjFinish[0] && nl_data != null)
                            SaveNlData(ref ret_msg);
                        if (CgjFinish[1] && sd_data != null)
                            SaveSdData(ref ret_msg);
                        if (CgjFinish[2] && gl_data != null)
                            SaveGlData(ref ret_msg);
                        if (CgjFinish[3] && jsgl_data != null)
                            SaveJsglData(ref ret_msg);
                        if (CgjFinish[4] && jzhx_data != null)
                            SaveJzhxData(ref ret_msg);
                        if (CgjFinish[5] && bzh_data != null)    
                            SaveBzhhxData(ref ret_msg);
                        if (CgjFinish[6] && xysj_data != null)
                            SaveXysjData(ref ret_msg);
                        if (CgjFinish[7] && xsgl_data != null)
                            SaveXsglData(ref ret_msg);
                        break;
                    #endregion
                    case 2:
                    #region 废气仪标定
                        // For the single-device kinds there is no finish flag, so a non-null data
                        // field is the only condition for saving.
                        if (fqy_data != null)
                            SaveFqyData(ref ret_msg);
                        break;
                    #endregion
                    case 3:
                    #region 烟度计标定
                        if (ydj_data != null)
                            SaveYdjData(ref ret_msg);
                        break;
                    #endregion                    
                    case 4:
                    #region 流量计标定
                        if (llj_data != null)
                            SaveLljData(ref ret_msg);
                        break;
                    #endregion
                    case 5:
                    #region 气象站数据
                        if (qxz_data != null)
                            SaveQxzData(ref ret_msg);
                        break;
                    #endregion
                    case 6:
                    #region 氮氧分析仪
                        if (noxfxy_data != null)
                            SaveNOxFxyData(ref ret_msg);
                        break;

                    #endregion
                    // An unknown kind shows a message here. ret_msg stays empty, so the "no
                    // result" message also follows.
                    default:
                        MessageBox.Show("标定类型无效，数据保存失败！");
                        break;
                }
                #endregion

                // The panel reset runs whether or not anything was saved. Clearing _continue lets
                // the worker loop end after its current pass, which can take up to half a second
                // plus any file handling already under way.
                pStatusShow.Visible = false;
                btStartBD.Text = "开 始";
                btStartBD.Visible = false;
                buttonCGJCALIB.Enabled = true;
                _continue = false;
                // A non-empty ret_msg is shown, the list is refreshed, and the status "1" is sent
                // through nhinterface when that network mode is active. An empty ret_msg only
                // reports that no result was read.
                if (ret_msg != "")
                {
                    MessageBox.Show(ret_msg);
                    refreshDemarcateData();
                    #region 调用网络接口
                    if (mainPanel.isNetUsed)
                    {
                        if (mainPanel.NetMode == "南华联网")
                        {
                            int ret; string err, errcode, errmsg;
                            mainPanel.nhinterface.SendUploadEquipmentStatus("1", out ret, out err, out errcode, out errmsg);
                        }
                    }
                    #endregion
                }
                else
                    MessageBox.Show("未读取到任何标定结果数据");
            }
        }

        /// <summary>
        /// 等待子程序标定完成
        /// </summary>
        private void waitTestFinished()
        {
            // Runs on the worker thread started by btStartBD_Click until _continue is cleared.
            // isXsgldataAlive is reset at entry and is not written again in this method.
            isXsgldataAlive = false;          
            // guocheng_tishi collects successful items as "name(result)|", and exp_mess collects
            // failed items as "name|". Both grow over the whole session, so an item whose file
            // appears twice is listed twice.
            string guocheng_tishi = "";
            string exp_mess = "";
            //系统完成标志        
            while (_continue)
            {
                // The half-second sleep comes before each pass, and _continue is checked only
                // between passes. After the flag is cleared, the pass already in progress still
                // completes.
                System.Threading.Thread.Sleep(500);//0.5秒扫描一次
                switch (BdKind)
                {
                    case 1:
                    #region 测功机
                            #region 扭力
                        // Each item follows the same cycle. Once its result file exists, wait one
                        // second for the writer to finish, copy the file under a fixed name, parse
                        // it, then mark the item finished or record a read failure.
                        if (System.IO.File.Exists(NlPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(NlPath, "TorqueCal.csv");
                            if (ReadNlData(NlPath, out nl_data))
                            {
                                CgjFinish[0] = true;
                                guocheng_tishi += "扭力(" + nl_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "扭力|";
                            }
                            // The file is deleted whether or not parsing succeeded. This stops the
                            // next half-second pass from reading it again, so each file is
                            // processed and reported once.
                            System.IO.File.Delete(NlPath);
                        }
                        #endregion
                        #region 速度
                        if (System.IO.File.Exists(SdPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(SdPath, "SpeedCal.csv");
                            if (ReadSdData(SdPath, out sd_data))
                            {
                                CgjFinish[1] = true;
                                guocheng_tishi += "速度(" + sd_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "速度|";
                            }
                            System.IO.File.Delete(SdPath);
                        }
                        #endregion
                        #region 惯量
                        if (System.IO.File.Exists(GlPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(GlPath, "Inertness.ini");
                            if (ReadGlData(GlPath, out gl_data))
                            {
                                CgjFinish[2] = true;
                                guocheng_tishi += "惯量(" + gl_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "惯量|";
                            }
                            System.IO.File.Delete(GlPath);
                        }
                        #endregion
                        #region 附加功率损失
                        if (System.IO.File.Exists(JsglResultPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(JsglResultPath, "Parasitic.ini");
                            if (ReadJsglData(JsglResultPath, out jsgl_data))
                            {
                                try
                                {
                                    // The per-second process CSV is optional. If it is missing or
                                    // reading it throws, dataseconds_jsgl is set to null, but the
                                    // item still counts as finished because the result file
                                    // parsed.
                                    if (System.IO.File.Exists(JsglProcessPath))
                                    {
                                        CopyFile(JsglProcessPath, "Parasiticdata.csv");
                                        dataseconds_jsgl = csvreader.readCsv(JsglProcessPath);
                                        System.IO.File.Delete(JsglProcessPath);
                                    }
                                    else
                                        dataseconds_jsgl = null;
                                }
                                catch
                                {
                                    dataseconds_jsgl = null;
                                }
                                // The finish flag is set only inside the successful-parse branch.
                                // A parse failure therefore leaves slot 3 false, and the save step
                                // skips this item.
                                CgjFinish[3] = true;
                                guocheng_tishi += "附加功率损失(" + jsgl_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "附加功率损失|";
                            }
                            System.IO.File.Delete(JsglResultPath);
                        }

                        #endregion
                        #region 加载滑行
                        if (System.IO.File.Exists(JzhxResultPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(JzhxResultPath, "Glide.ini");
                            if (ReadJzhxData(JzhxResultPath, out jzhx_data))
                            {
                                try
                                {
                                    if (System.IO.File.Exists(JzhxProcessPath))
                                    {
                                        CopyFile(JzhxProcessPath, "glidedata.csv");
                                        dataseconds_jzhx = csvreader.readCsv(JzhxProcessPath);
                                        System.IO.File.Delete(JzhxProcessPath);
                                    }
                                    else
                                        dataseconds_jzhx = null;
                                }
                                catch
                                {
                                    dataseconds_jzhx = null;
                                }
                                CgjFinish[4] = true;
                                guocheng_tishi += "加载滑行(" + jzhx_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "加载滑行|";
                            }
                            System.IO.File.Delete(JzhxResultPath);
                        }
                        #endregion
                        #region 变载荷
                        if (System.IO.File.Exists(BzhResultPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(BzhResultPath, "BzGlide.ini");
                            if (ReadBzhData(BzhResultPath, out bzh_data))
                            {
                                try
                                {
                                    if (System.IO.File.Exists(BzhProcessPath))
                                    {
                                        // Here the CSV is read before it is copied, so an
                                        // exception while reading skips the copy as well. In the
                                        // two blocks above, the copy happens first.
                                        dataseconds_bzh = csvreader.readCsv(BzhProcessPath);
                                        CopyFile(BzhProcessPath, "BzGlidedata.csv");
                                        System.IO.File.Delete(BzhProcessPath);
                                    }
                                    else
                                        dataseconds_bzh = null;
                                }
                                catch
                                {
                                    dataseconds_bzh = null;
                                }
                                CgjFinish[5] = true;
                                guocheng_tishi += "变载荷(" + bzh_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "变载荷|";
                            }
                            System.IO.File.Delete(BzhResultPath);
                        }

                        #endregion
                        #region 响应时间
                        if (System.IO.File.Exists(XysjPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(XysjPath, "xysjData.ini");
                            if (ReadXysjData(XysjPath, out xysj_data))
                            {
                                try
                                {
                                    if (System.IO.File.Exists(XysjProcessPath))
                                    {
                                        dataseconds_xysj = csvreader.readCsv(XysjProcessPath);
                                        CopyFile(XysjProcessPath, "Xysj.csv");
                                        System.IO.File.Delete(XysjProcessPath);
                                    }
                                    else
                                        dataseconds_xysj = null;
                                }
                                catch
                                {
                                    dataseconds_xysj = null;
                                }
                                CgjFinish[6] = true;
                                guocheng_tishi += "响应时间(" + xysj_data.BDJG + ")|";
                            }
                            else
                            {
                                exp_mess += "响应时间|";
                            }
                            System.IO.File.Delete(XysjPath);
                        }
                        #endregion
                        #region 吸收功率
                        if (System.IO.File.Exists(XsglPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(XsglPath, "xsgldata.ini");
                            if (ReadXsglData(XsglPath, out xsgl_data))
                            {
                                CgjFinish[7] = true;
                                // Only the item name is added for absorbed power. Unlike the other
                                // seven items, no result value is shown.
                                guocheng_tishi += "吸收功率|";
                            }
                            else
                            {
                                exp_mess += "吸收功率|";
                            }
                            System.IO.File.Delete(XsglPath);
                        }
                        #endregion
                        // For the dynamometer, end_time and the status text are refreshed on every
                        // pass, even when no file appeared. For the single-device kinds below,
                        // they are refreshed only when a file was processed.
                        end_time = DateTime.Now;                      
                        // The trailing "|" is removed from each list. For example, "扭力(A)|速度(B)|"
                        // with an empty failure list gives "结果：扭力(A)|速度(B) | 读取失败：无". An empty
                        // list becomes "无" because its Length is not above 1.
                        string guocheng_tishi2 = "结果：" + (guocheng_tishi.Length > 1 ? guocheng_tishi.Substring(0, guocheng_tishi.Length - 1) : "无") +
                            " | 读取失败：" + (exp_mess.Length > 1 ? exp_mess.Substring(0, exp_mess.Length - 1) : "无");
                        DG_LabelInPanel(lbBdStatus, pStatusShow, guocheng_tishi2);
                        break;
                    #endregion
                    case 2:
                    #region 废气仪
                        // Each single-device kind watches one result file and uses the same wait,
                        // copy, parse and delete cycle. The status label shows the Bdjg field on
                        // success or a read-failure text otherwise.
                        if (System.IO.File.Exists(FqyPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(FqyPath, "AnalysisMeterCali.ini");
                            if (ReadFqyData(FqyPath, out fqy_data))
                            {
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "废气仪标定结果：" + fqy_data.Bdjg);                                
                            }
                            else
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "废气仪标定结果读取失败");
                            // end_time records when a result file was last handled. It is set
                            // after the parse attempt, whether or not the parse succeeded.
                            end_time = DateTime.Now;
                            System.IO.File.Delete(FqyPath);
                        }
                        break;
                    #endregion
                    case 3:
                    #region 烟度计
                        if (System.IO.File.Exists(YdjPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(YdjPath, "Smokemeter.ini");
                            if (ReadYdjData(YdjPath, out ydj_data))
                            {
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "烟度计标定结果：" + ydj_data.Bdjg);
                            }
                            else
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "烟度计标定结果读取失败");
                            end_time = DateTime.Now;
                            System.IO.File.Delete(YdjPath);
                        }
                        break;
                    #endregion
                    case 4:
                    #region 流量计
                        // The flow meter result is shown in the status label. It is saved only if
                        // llj_data is non-null when the finish button is clicked.
                        if (System.IO.File.Exists(LljPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(LljPath, "Flowmeter.ini");
                            if (ReadLljData(LljPath, out llj_data))
                            {
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "流量计标定结果：" + llj_data.Bdjg);
                            }
                            else
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "流量计标定结果读取失败");
                            end_time = DateTime.Now;
                            System.IO.File.Delete(LljPath);
                        }
                        break;
                    #endregion
                    case 5:
                    #region 气象站
                        if (System.IO.File.Exists(QxzPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(QxzPath, "temperatureCal.ini");
                            if (ReadQxzData(QxzPath, out qxz_data))
                            {
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "气象站标定结果：" + qxz_data.Bdjg);
                            }
                            else
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "气象站标定结果读取失败");
                            end_time = DateTime.Now;
                            System.IO.File.Delete(QxzPath);
                        }
                        break;
                    #endregion
                    case 6:
                    #region 氮氧分析仪
                        // The NOx analyzer is the only single-device kind that also reads a
                        // per-second CSV. It follows the same optional rule: missing or unreadable
                        // gives null.
                        if (System.IO.File.Exists(NOxFxyPath))
                        {
                            System.Threading.Thread.Sleep(1000);//延时等待写完文件
                            CopyFile(NOxFxyPath, "nofxycalibdata.ini");
                            if (ReadNOxFxyData(NOxFxyPath, out noxfxy_data))
                            {
                                try
                                {
                                    if (System.IO.File.Exists(NOxFxyProcessPath))
                                    {
                                        dataseconds_noxfxy = csvreader.readCsv(NOxFxyProcessPath);
                                        CopyFile(NOxFxyProcessPath, "nofxycalibdata.csv");
                                        System.IO.File.Delete(NOxFxyProcessPath);
                                    }
                                    else
                                        dataseconds_noxfxy = null;
                                }
                                catch
                                {
                                    dataseconds_noxfxy = null;
                                }
                                // The result text is shown even when dataseconds_noxfxy ended up
                                // null, since only the main result file decides success here.
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "氮氧分析仪标定结果：" + noxfxy_data.Bdjg);
                            }
                            else
                                DG_LabelInPanel(lbBdStatus, pStatusShow, "氮氧分析仪标定结果读取失败");
                            end_time = DateTime.Now;
                            System.IO.File.Delete(NOxFxyPath);
                        }
                        break;
                    #endregion
                }
            }
        }

        /// <summary>
        /// 判断标定软件是否存活
        /// </summary>
        /// <param name="processName">标定软件名</param>
        /// <returns></returns>
        private bool IsProceeAlive(string processName)
        {
            // GetProcessesByName expects the name without ".exe". The method returns true when at
            // least one process with that name is running, whatever the count.
            Process[] demarcateProcess = Process.GetProcessesByName(processName);
            if (demarcateProcess.Length > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 取消标定按钮
        /// </summary>
        private void btCannelBD_Click(object sender, EventArgs e)
        {
            // The confirmation prompt appears only when the status label text contains the
            // character "1" or "0" anywhere. Answering Cancel leaves the session and polling
            // running. Otherwise the panel is reset at once without asking.
            if (lbBdStatus.Text.Contains("1") || lbBdStatus.Text.Contains("0"))
            {
                if (MessageBox.Show("是否放弃保存本次标定结果数据?\r\n" +
                    "点击确认按钮后，本次标定数据不保存到本地数据库", "数据保存提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The reset clears _continue and restores the start caption but saves nothing.
                    // The child program that was launched is not closed here.
                    _continue = false;
                    pStatusShow.Visible = false;
                    btStartBD.Text = "开 始";
                    btStartBD.Visible = false;
                    buttonCGJCALIB.Enabled = true;
                }
            }
            else
            {
                _continue = false;
                pStatusShow.Visible = false;
                btStartBD.Text = "开 始";
                btStartBD.Visible = false;
                buttonCGJCALIB.Enabled = true;
            }
        }
        /// <summary>
        /// 把Dgv的时间值写入到文件中DateTime
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        private bool WriteCgjItem()
        {
            try
            {
                // Rows 0 to 6 map to the seven slots. An unchecked row leaves its slot as "", so
                // its ini key is still written, with an empty value.
                string[] save_time = { "", "", "", "", "", "", "" };
                DateTime time = DateTime.Now;
                for (int j = 0; j <= 6; j++)
                {
                    //若该项目标定状态
                    if ((bool)dataGridViewBD.Rows[j].Cells[6].Value)
                    {
                        // A checked row whose column 1 text parses as a date is written as
                        // yyyy-MM-dd. Text that does not parse, such as an empty string, falls
                        // back to today's date. A null cell value throws inside ToString and is
                        // handled by the catch below.
                        if (DateTime.TryParse(dataGridViewBD.Rows[j].Cells[1].Value.ToString(), out time))
                            save_time[j] = time.ToString("yyyy-MM-dd");
                        else
                            save_time[j] = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                }

                // The seven keys go into section "数据" of one ini file, in the same order as the
                // rows. save_time[0] pairs with row 0, and so on up to save_time[6].
                INIIO.WritePrivateProfileString("数据", "扭力标定", save_time[0], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "速度标定", save_time[1], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "惯量测试", save_time[2], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "附加损耗测试", save_time[3], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "加载滑行测试", save_time[4], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "变载荷滑行测试", save_time[5], @"C:\jcdatatxt\cali.ini");
                INIIO.WritePrivateProfileString("数据", "响应时间测试", save_time[6], @"C:\jcdatatxt\cali.ini");
                return true;
            }
            catch (Exception ee)
            {
                // Any exception in the loop or the writes is logged and turned into a false
                // return, so callers only see success or failure.
                INIIO.saveLogInf("保存测功机标定项目状态文件出错：\r\n" + ee.Message);
                return false;
            }
        }
    }
}
