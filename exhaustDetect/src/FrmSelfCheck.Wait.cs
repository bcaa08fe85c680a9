/*
 * Runs the self-check window's background polling loop: while _continue stays true it wakes every
 * 500 ms and asks selfcheckini whether a self-check has started. In the "河南联网" network mode it
 * reports that start to mainPanel.henaninter. Each pass then looks for the result files the check
 * programs leave on disk (preheat, leak, the Jzhx/Jsgl, Fqy, Ydj, NOx, Llj, Qxz and Zsj checks,
 * and the single-point and five-point checks). Each file found goes to CopyFile, is parsed into a
 * form field together with its per-second CSV when one exists, and is deleted so the same result
 * is not processed twice. Results are uploaded only in that network mode, and failed uploads are
 * only logged. A failed start notice shows a message box and ends the loop, and any exception is
 * logged and rethrown.
 */
using ini;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SYS_DAL;
using SYS_MODEL;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace exhaustDetect
{
    /// <summary>
    /// 诊断窗口
    /// </summary>
    public partial class FrmSelfCheck : Form
    {
        //自检诊断等待方法
        private void waitTestFinished()
        {
            // The whole polling loop sits inside one try, so an exception from any read, copy,
            // delete or upload leaves the loop at once. It is then logged by the catch at the end
            // and rethrown to whoever runs this method, so one failing file stops all further
            // polling for this run.
            try
            {
                // _continue is checked only at the top of each pass. Clearing it from elsewhere
                // lets the current pass finish all of its file checks before the method returns.
                // The loop can also end early through the return after a failed start notice.
                while (_continue)
                {
                    // Every pass begins with this 500 ms wait, and each result block below adds
                    // 1000 ms when its file is present. For example, a pass that finds the
                    // preheat, Qxz and Zsj files takes about 0.5 + 3 × 1 = 3.5 s before the next
                    // poll.
                    Thread.Sleep(500);

                    //监测自检是否开始
                    enum_zjlx selfchecktype = enum_zjlx.Compress;
                    DateTime selfchecktime = DateTime.Now;
                    // A true return means selfcheckini reports a started self-check. The
                    // selfchecktype it fills decides which ENUM_ZJTYPE start code is sent in the
                    // branches below. selfchecktime is filled but not used further in this method.
                    if (selfcheckini.getSelfCheckState(ref selfchecktype, ref selfchecktime))
                    {
                        // A start notice is sent only when networking is on and NetMode matches
                        // the string "河南联网" exactly. In any other mode a detected start is ignored
                        // here, and only the result files further down are handled.
                        if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                        {
                            // Each enum_zjlx value listed below maps to one ENUM_ZJTYPE start
                            // code, and YDJdlc maps to two. A type that matches none of the
                            // branches sends nothing and the pass simply carries on.
                            if (selfchecktype == enum_zjlx.Jzhx_qy)
                            {
                                // code and msg start as null and are filled by the interface
                                // through ref. They are read only to build the message text when
                                // the call returns false.
                                string code = null, msg = null;
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.QyJzhx, ref code, ref msg))
                                {
                                    // MessageBox.Show blocks this polling thread until the user
                                    // closes the box. The return that follows then ends the whole
                                    // wait loop, not only this pass, so result files appearing
                                    // afterwards are no longer processed by this method.
                                    MessageBox.Show("发送汽油加载滑行自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Jsgl_qy)
                            {
                                string code = null, msg = null;
                                // Jsgl_qy is announced with the QyPlhp code; failure handling
                                // matches the branch above.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.QyPlhp, ref code, ref msg))
                                {
                                    MessageBox.Show("发送汽油寄生功率自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Jzhx_cy)
                            {
                                string code = null, msg = null;
                                // Jzhx_cy is announced with CyJzhx, the diesel counterpart of the
                                // QyJzhx notice above.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.CyJzhx, ref code, ref msg))
                                {
                                    MessageBox.Show("发送柴油加载滑行自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Jsgl_cy)
                            {
                                string code = null, msg = null;
                                // Jsgl_cy is announced with CyPlhp, the diesel counterpart of
                                // QyPlhp.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.CyPlhp, ref code, ref msg))
                                {
                                    MessageBox.Show("发送柴油寄生功率自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Compress)
                            {
                                string code = null, msg = null;
                                // Compress is announced with O2ljc; the failure text ties it to
                                // the analyzer's oxygen range check. Compress is also the default
                                // type set above, but this branch only runs after
                                // getSelfCheckState has returned true.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.O2ljc, ref code, ref msg))
                                {
                                    MessageBox.Show("发送废气仪氧量程自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Leak)
                            {
                                string code = null, msg = null;
                                // Leak is announced with XlZjc.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.XlZjc, ref code, ref msg))
                                {
                                    MessageBox.Show("发送废气仪泄漏自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Dlc)
                            {
                                string code = null, msg = null;

                                // Dlc is announced with DdjcM. The jzdlc branch below uses DdjcP
                                // but shows the same failure text, so the message box alone does
                                // not say which of the two codes was sent.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.DdjcM, ref code, ref msg))
                                {
                                    MessageBox.Show("发送废气仪单点检查自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }

                            }
                            else if (selfchecktype == enum_zjlx.jzdlc)
                            {
                                string code = null, msg = null;

                                // jzdlc is announced with DdjcP.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.DdjcP, ref code, ref msg))
                                {
                                    MessageBox.Show("发送废气仪单点检查自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }

                            }
                            else if (selfchecktype == enum_zjlx.YDJdlc)
                            {
                                string code = null, msg = null;
                                // YDJdlc sends two start notices in order, YdjLljy first and then
                                // YdjZycj. If the first call returns false, the method returns
                                // before the second is attempted.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.YdjLljy, ref code, ref msg))
                                {
                                    MessageBox.Show("发送烟度计检查自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                                // The same code and msg variables are passed again, so after this
                                // call they hold whatever the second call wrote.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.YdjZycj, ref code, ref msg))
                                {
                                    MessageBox.Show("发送烟度计自检自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.NOxdlc)
                            {
                                string code = null, msg = null;
                                // NOxdlc is announced with NoxdcM.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.NoxdcM, ref code, ref msg))
                                {
                                    MessageBox.Show("发送氮氧分析仪单点检查自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Xhyz)
                            {
                                string code = null, msg = null;
                                // Xhyz is announced with LljjcZycj; the failure text names the
                                // flow meter.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.LljjcZycj, ref code, ref msg))
                                {
                                    MessageBox.Show("发送流量计自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Qxz)
                            {
                                string code = null, msg = null;
                                // Qxz is announced with QxzZycj; the failure text names the
                                // weather station.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.QxzZycj, ref code, ref msg))
                                {
                                    MessageBox.Show("发送气象站自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                            else if (selfchecktype == enum_zjlx.Zsj)
                            {
                                string code = null, msg = null;
                                // Zsj is announced with ZsjZycj; the failure text names the
                                // tachometer. This is the last mapped type, so any other enum_zjlx
                                // value reaches the result checks without a notice.
                                if (!mainPanel.henaninter.writeSelfCheckStart(HenanWebClient.henanInter.ENUM_ZJTYPE.ZsjZycj, ref code, ref msg))
                                {
                                    MessageBox.Show("发送转速计自检开始失败，code=" + code + ",msg=" + msg);
                                    return;
                                }
                            }
                        }
                    }


                    // The preheat result is signalled only by YrPath existing. end_time is stamped
                    // before the one-second pause, so it records when the file was first seen on
                    // this pass, not when it was read.
                    if (File.Exists(YrPath))
                    {
                        end_time = DateTime.Now;
                        Thread.Sleep(1000);

                        // If ReadYeData returns false, the status label is left unchanged, but the
                        // file is still deleted below, so that result is not shown.
                        if (ReadYeData(YrPath, out YuReResult))
                        {
                            // Only the exact string "1" counts as qualified. Any other value
                            // YuReResult holds, including an empty string, shows the 不合格 text.
                            if (YuReResult == "1")
                            {
                                // DG_LabelInPanel is given the status label, its panel and the
                                // text. Every status message in this loop is shown through it.
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "预热自检结束：合格");
                            }
                            else
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "预热自检结束：不合格");
                        }

                        // The delete runs whether or not the read succeeded. Each preheat file is
                        // therefore handled exactly once, and a later result needs a new file.
                        File.Delete(YrPath);
                    }
                    /*废气仪泄漏检查结果*/
                    SYS_MODEL.leakcheck data = null;
                    // Both holders start as null and are filled by ref only when the matching
                    // selfcheckini call returns true.
                    SYS_MODEL.leakcheck noxdata = null;
                    // When a leak result is reported, a fresh leakcheck is built in fqy_leckdata.
                    // Only starttime, endtime and TightnessResult are copied, so any other member
                    // of the returned object does not reach the upload.
                    if (selfcheckini.getLeakTestResult(ref data))
                    {
                        fqy_leckdata = new leakcheck();
                        fqy_leckdata.starttime = data.starttime;
                        fqy_leckdata.endtime = data.endtime;
                        fqy_leckdata.TightnessResult = data.TightnessResult;

                        // This log line is written for every leak result read, whether or not
                        // networking is on.
                        INIIO.saveLogInf("读取到排气分析仪泄漏检查结果");

                        if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                        {
                            string code = null, msg = null;
                            // The upload gets the line id, the current user name, the copied leak
                            // result and null for per-second data; no CSV is read for this check.
                            if (mainPanel.henaninter.writeSelfCheck_FxyLeak(mainPanel.lineid, mainPanel.nowUser.userName, fqy_leckdata, null, ref code, ref msg))
                            {
                                INIIO.saveLogInf("发送废气分析仪泄漏检查信息成功"); ;
                            }
                            else
                            {
                                // A failed upload is only logged; nothing here retries it, and the
                                // loop goes on to the next result file.
                                INIIO.saveLogInf("发送废气分析仪泄漏检查信息失败,code=" + code + ",msg=" + msg);
                            }

                        }
                    }
                    /*氮氧废气仪泄漏检查结果*/
                    if (selfcheckini.getNOxLeakTestResult(ref noxdata))
                    {
                        // The NOx leak result is copied in the same three-field way into
                        // noxfqy_leckdata. Unlike the analyzer leak result, it is not uploaded
                        // anywhere in this method.
                        noxfqy_leckdata = new leakcheck();
                        noxfqy_leckdata.starttime = noxdata.starttime;
                        noxfqy_leckdata.endtime = noxdata.endtime;
                        noxfqy_leckdata.TightnessResult = noxdata.TightnessResult;

                        INIIO.saveLogInf("读取到氮氧分析仪泄漏检查结果");
                    }

                    // The petrol Jzhx result follows the pattern shared by most blocks below:
                    // pause, CopyFile, parse the INI into a field, read the optional CSV, upload
                    // in the network mode, then delete the INI.
                    if (File.Exists(JzhxPath))
                    {
                        Thread.Sleep(1000);
                        // CopyFile runs before parsing, so it is reached even when ReadJzhxData
                        // fails afterwards.
                        CopyFile(JzhxPath, "CGJcheckdata.ini");
                        // When parsing fails, the CSV is neither read nor deleted and nothing is
                        // uploaded. Only the INI is removed below.
                        if (ReadJzhxData(JzhxPath, out jzhx_data))
                        {
                            try
                            {
                                // The CSV is optional. When it is missing, dataseconds_jzhx is set
                                // to null so that seconds left from an earlier result are not sent
                                // with this one.
                                if (File.Exists(JzhxCsvPath))
                                {
                                    // If readCsv throws, the catch sets dataseconds_jzhx to null
                                    // and the CopyFile and Delete after it are skipped. The CSV
                                    // then stays on disk and is read together with the next
                                    // JzhxPath result.
                                    dataseconds_jzhx = csvreader.readCsv(JzhxCsvPath);

                                    CopyFile(JzhxCsvPath, "glidedata.csv");
                                    File.Delete(JzhxCsvPath);
                                }
                                else
                                    dataseconds_jzhx = null;
                            }
                            catch
                            {
                                dataseconds_jzhx = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // jzhx_data and dataseconds_jzhx, which may be null, are passed
                                // unchanged to writeSelfCheck_jzhx_qy.
                                if (mainPanel.henaninter.writeSelfCheck_jzhx_qy(mainPanel.lineid, mainPanel.nowUser.userName, jzhx_data, dataseconds_jzhx, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送加载滑行检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送加载滑行检查信息失败,code=" + code + ",msg=" + msg);
                                }

                            }
                        }

                        // The INI is deleted whether parsing succeeded or not, so a file that
                        // cannot be parsed is dropped rather than retried.
                        File.Delete(JzhxPath);
                    }
					/*柴油加载滑行检查结果*/
                    if (File.Exists(JzhxCYPath))
                    {
                        Thread.Sleep(1000);
                        // The diesel Jzhx result uses ReadJzhxCYData, JzhxCYCsvPath and its own
                        // fields, and goes through the same steps as the petrol block above.
                        CopyFile(JzhxCYPath, "Glide.ini");
                        if (ReadJzhxCYData(JzhxCYPath, out jzhxCY_data))
                        {
                            try
                            {
                                if (File.Exists(JzhxCYCsvPath))
                                {
                                    // The same CSV rules apply: a missing file gives null, and a
                                    // throwing read gives null and leaves the CSV in place.
                                    dataseconds_jzhx_cy = csvreader.readCsv(JzhxCYCsvPath);

                                    CopyFile(JzhxCYCsvPath, "glidedataCY.csv");
                                    File.Delete(JzhxCYCsvPath);
                                }
                                else
                                    dataseconds_jzhx_cy = null;
                            }
                            catch
                            {
                                dataseconds_jzhx_cy = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // The upload goes to writeSelfCheck_jzhx_cy with jzhxCY_data and
                                // its seconds.
                                if (mainPanel.henaninter.writeSelfCheck_jzhx_cy(mainPanel.lineid, mainPanel.nowUser.userName, jzhxCY_data, dataseconds_jzhx_cy, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送加载滑行[柴油]检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送加载滑行[柴油]检查信息失败,code=" + code + ",msg=" + msg);
                                }

                            }
                        }

                        File.Delete(JzhxCYPath);
                    }
                    if (File.Exists(JsglPath))
                    {
                        Thread.Sleep(1000);
                        // The petrol Jsgl result is parsed by ReadJsglData into jsgl_data.
                        CopyFile(JsglPath, "cgjPLHPSelfcheck.ini");
                        if (ReadJsglData(JsglPath, out jsgl_data))
                        {
                            try
                            {
                                if (File.Exists(JsglCsvPath))
                                {
                                    // The Jsgl CSV is handled with the same missing/throw rules as
                                    // the Jzhx CSV.
                                    dataseconds_jsgl = csvreader.readCsv(JsglCsvPath);


                                    CopyFile(JsglCsvPath, "plhpdata.csv");
                                    File.Delete(JsglCsvPath);
                                }
                                else
                                    dataseconds_jsgl = null;
                            }
                            catch
                            {
                                dataseconds_jsgl = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // writeSelfCheck_jsgl_qy receives jsgl_data and dataseconds_jsgl,
                                // which may be null.
                                if (mainPanel.henaninter.writeSelfCheck_jsgl_qy(mainPanel.lineid, mainPanel.nowUser.userName, jsgl_data, dataseconds_jsgl, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送寄生功率检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送寄生功率检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        File.Delete(JsglPath);
                    }
					/*柴油寄生功率检查结果*/
                    if (File.Exists(JsglCYPath))
                    {
                        Thread.Sleep(1000);
                        // The diesel Jsgl result is parsed by the same ReadJsglData as the petrol
                        // block; only the paths, copy names and target fields differ.
                        CopyFile(JsglCYPath, "cgjPLHPSelfcheckCY.ini");
                        if (ReadJsglData(JsglCYPath, out jsglCY_data))
                        {
                            try
                            {
                                if (File.Exists(JsglCYCsvPath))
                                {
                                    dataseconds_jsgl_cy = csvreader.readCsv(JsglCYCsvPath);


                                    CopyFile(JsglCYCsvPath, "plhpdataCY.csv");
                                    File.Delete(JsglCYCsvPath);
                                }
                                else
                                    dataseconds_jsgl_cy = null;
                            }
                            catch
                            {
                                dataseconds_jsgl_cy = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // The diesel upload uses writeSelfCheck_jsgl_cy.
                                if (mainPanel.henaninter.writeSelfCheck_jsgl_cy(mainPanel.lineid, mainPanel.nowUser.userName, jsglCY_data, dataseconds_jsgl_cy, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送寄生功率[柴油]检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送寄生功率[柴油]检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        File.Delete(JsglCYPath);
                    }

                    if (File.Exists(FqycgPath))
                    {
                        Thread.Sleep(1000);
                        // The FqycgPath result has no CSV step, and the upload passes null for
                        // per-second data.
                        CopyFile(FqycgPath, "wqfxySelfcheck.ini");
                        if (ReadFqyCgData(FqycgPath, out fqycg_data))
                        {
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // writeSelfCheck_FxyO2 receives fqycg_data as read.
                                if (mainPanel.henaninter.writeSelfCheck_FxyO2(mainPanel.lineid, mainPanel.nowUser.userName, fqycg_data, null, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送废气仪氧气检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪氧气检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        File.Delete(FqycgPath);
                    }
                    if (File.Exists(FqydlcPath))
                    {
                        Thread.Sleep(1000);

                        // The FqydlcPath single-point result is parsed by ReadFqyDlcData. The same
                        // reader is used for the high, zero, low and five-point analyzer files
                        // below.
                        CopyFile(FqydlcPath, "AnalysisMeter.ini");
                        if (ReadFqyDlcData(FqydlcPath, out fqydlc_data))
                        {
                            try
                            {
                                if (File.Exists(FqyDlcCsvPath))
                                {
                                    // The FqyDlcCsvPath CSV uses the same missing/throw rules as
                                    // the other CSVs.
                                    dataseconds_fqydlc = csvreader.readCsv(FqyDlcCsvPath);

                                    CopyFile(FqyDlcCsvPath, "fqylowcheckdata.csv");
                                    File.Delete(FqyDlcCsvPath);
                                }
                                else
                                    dataseconds_fqydlc = null;
                            }
                            catch
                            {
                                dataseconds_fqydlc = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // writeSelfCheck_FxySingle gets null in the third and fifth
                                // arguments and this result in the fourth, together with its
                                // seconds.
                                if (mainPanel.henaninter.writeSelfCheck_FxySingle(mainPanel.lineid, mainPanel.nowUser.userName, null, fqydlc_data, null, dataseconds_fqydlc, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送废气仪单点检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪单点检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }
                        File.Delete(FqydlcPath);
                    }
                    if (File.Exists(YdjPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(YdjPath, "ydjSelfcheck.ini");
                        // The Ydj result is parsed into ydj_data, and its optional CSV into
                        // dataseconds_ydj.
                        if (ReadYdjData(YdjPath, out ydj_data))
                        {
                            try
                            {
                                if (File.Exists(YdjCsvPath))
                                {
                                    dataseconds_ydj = csvreader.readCsv(YdjCsvPath);

                                    CopyFile(YdjCsvPath, "ydjcheckdata.csv");
                                    File.Delete(YdjCsvPath);
                                }
                                else
                                    dataseconds_ydj = null;
                            }
                            catch
                            {
                                dataseconds_ydj = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // Two uploads follow, both with the same ydj_data and seconds:
                                // writeSelfCheck_Ydj first and then writeSelfCheck_YdjCheck. The
                                // second runs whatever the first returned.
                                if (mainPanel.henaninter.writeSelfCheck_Ydj(mainPanel.lineid, mainPanel.nowUser.userName, ydj_data, dataseconds_ydj, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送烟度计检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送烟度计检查信息失败,code=" + code + ",msg=" + msg);
                                }

                                // code and msg are reused from the first upload. Both calls also
                                // log the same success and failure text, so the log line alone
                                // does not tell the two calls apart.
                                if (mainPanel.henaninter.writeSelfCheck_YdjCheck(mainPanel.lineid, mainPanel.nowUser.userName, ydj_data, dataseconds_ydj, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送烟度计检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送烟度计检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }
                        File.Delete(YdjPath);
                    }
                    if (File.Exists(NOxdlcPath))
                    {
                        Thread.Sleep(1000);

                        CopyFile(NOxdlcPath, "noxCheck.ini");
                        // The NOxdlc result is parsed by ReadNOxDlcData. The same reader is used
                        // for the NOx high, low, zero and five-point files below.
                        if (ReadNOxDlcData(NOxdlcPath, out noxdlc_data))
                        {
                            try
                            {
                                if (File.Exists(NOxDlcCsvPath))
                                {
                                    dataseconds_noxfxydlc = csvreader.readCsv(NOxDlcCsvPath);

                                    CopyFile(NOxDlcCsvPath, "noxfxylowcheckdata.csv");
                                    File.Delete(NOxDlcCsvPath);
                                }
                                else
                                    dataseconds_noxfxydlc = null;
                            }
                            catch
                            {
                                dataseconds_noxfxydlc = null;
                            }
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // writeSelfCheck_NOFxySingle follows the FxySingle argument
                                // layout: null, then this result, then null, then the seconds.
                                if (mainPanel.henaninter.writeSelfCheck_NOFxySingle(mainPanel.lineid, mainPanel.nowUser.userName, null, noxdlc_data, null, dataseconds_noxfxydlc, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送氮氧废气仪单点检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送氮氧废气仪单点检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        File.Delete(NOxdlcPath);
                    }
                    if (File.Exists(LljPath))
                    {
                        Thread.Sleep(1000);

                        CopyFile(LljPath, "LLJcheckdata.ini");
                        // The Llj result has no CSV, and the upload passes null for per-second
                        // data.
                        if (ReadLljData(LljPath, out llj_data))
                        {
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                if (mainPanel.henaninter.writeSelfCheck_Llj(mainPanel.lineid, mainPanel.nowUser.userName, llj_data, null, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送流量计检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送流量计检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }
                        File.Delete(LljPath);
                    }
                    if (File.Exists(QxzPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(QxzPath, "hjcsgyqSelfcheck.ini");
                        // The Qxz result is parsed by ReadQxzData into qxz_data.
                        if (ReadQxzData(QxzPath, out qxz_data))
                        {
                            // saveEnv runs before the network check, so temperature, humidity and
                            // air pressure reach mainPanel in every mode. Only the upload depends
                            // on networking.
                            mainPanel.saveEnv(qxz_data.Temperature, qxz_data.Humidity, qxz_data.AirPressure);
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                if (mainPanel.henaninter.writeSelfCheck_QXZ(mainPanel.lineid, mainPanel.nowUser.userName, qxz_data, null, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送气象站检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送气象站检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }


                        File.Delete(QxzPath);
                    }
                    if (File.Exists(ZsjPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(ZsjPath, "fdjzsSelfcheck.ini");
                        // The Zsj result has no CSV and is uploaded with null seconds, the same as
                        // Llj and Qxz.
                        if (ReadZsjData(ZsjPath, out zsj_data))
                        {
                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                if (mainPanel.henaninter.writeSelfCheck_ZSJ(mainPanel.lineid, mainPanel.nowUser.userName, zsj_data, null, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送转速计检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送转速计检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }


                        File.Delete(ZsjPath);
                    }
                    // The analyzer single-point high result is only stored in fqy_ddhigh_data and
                    // dataseconds_fqydd_h. Nothing is uploaded or shown for it in this block.
                    if (File.Exists(FqyDdHighPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(FqyDdHighPath, "fxyhigh.ini");
                        if (ReadFqyDlcData(FqyDdHighPath, out fqy_ddhigh_data))
                        {
                            try
                            {
                                if (File.Exists(FqyDdHighCsvPath))
                                {
                                    dataseconds_fqydd_h = csvreader.readCsv(FqyDdHighCsvPath);

                                    CopyFile(FqyDdHighCsvPath, "fqyddjcdataH.csv");
                                    File.Delete(FqyDdHighCsvPath);
                                }
                                else
                                    dataseconds_fqydd_h = null;
                            }
                            catch
                            {
                                dataseconds_fqydd_h = null;
                            }
                        }
                        File.Delete(FqyDdHighPath);
                    }
                    if (File.Exists(FqyDdZeroPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(FqyDdZeroPath, "fxyzero.ini");
                        // The single-point zero result is also only stored, in fqy_ddzero_data and
                        // dataseconds_fqydd_z, with no upload here.
                        if (ReadFqyDlcData(FqyDdZeroPath, out fqy_ddzero_data))
                        {
                            try
                            {
                                if (File.Exists(FqyDdZeroCsvPath))
                                {
                                    dataseconds_fqydd_z = csvreader.readCsv(FqyDdZeroCsvPath);

                                    CopyFile(FqyDdZeroCsvPath, "fqyddjcdataZ.csv");
                                    File.Delete(FqyDdZeroCsvPath);
                                }
                                else
                                    dataseconds_fqydd_z = null;
                            }
                            catch
                            {
                                dataseconds_fqydd_z = null;
                            }

                        }
                        File.Delete(FqyDdZeroPath);
                    }
                    if (File.Exists(FqyDdLowPath))
                    {
                        // The single-point low result stamps end_time, and it is the one of the
                        // three single-point files that is uploaded. Within one pass the high,
                        // zero and low files are handled in that order.
                        end_time = DateTime.Now;
                        Thread.Sleep(1000);
                        CopyFile(FqyDdLowPath, "fxylow.ini");
                        if (ReadFqyDlcData(FqyDdLowPath, out fqy_ddlow_data))
                        {
                            try
                            {
                                if (File.Exists(FqyDdLowCsvPath))
                                {
                                    dataseconds_fqydd_l = csvreader.readCsv(FqyDdLowCsvPath);

                                    CopyFile(FqyDdLowCsvPath, "fqyddjcdata.csv");
                                    File.Delete(FqyDdLowCsvPath);
                                }
                                else
                                    dataseconds_fqydd_l = null;
                            }
                            catch
                            {
                                dataseconds_fqydd_l = null;
                            }

                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                // The upload is skipped when ReadFqyDlcData has returned true but
                                // left fqy_ddlow_data null.
                                if (fqy_ddlow_data != null)
                                {
                                    string code = null, msg = null;
                                    // Only the low result and its seconds are sent, with null in
                                    // the third and fifth arguments. The high and zero fields
                                    // filled above are not part of this call.
                                    if (mainPanel.henaninter.writeSelfCheck_FxySingle(mainPanel.lineid, mainPanel.nowUser.userName, null, fqy_ddlow_data, null, dataseconds_fqydd_l, ref code, ref msg))
                                    {
                                        INIIO.saveLogInf("发送废气仪单点检查信息成功");
                                    }
                                    else
                                    {
                                        INIIO.saveLogInf("发送废气仪单点检查信息失败,code=" + code + ",msg=" + msg);
                                    }
                                }
                            }
                        }


                        File.Delete(FqyDdLowPath);
                    }
                    if (File.Exists(FqyDdCRPath))
                    {
                        Thread.Sleep(1000);

                        // FqyDdCRPath is parsed with ReadNOxCRData into fqy_conversionrate_data,
                        // which is stored but not uploaded here.
                        CopyFile(FqyDdCRPath, "fxyconversionrate.ini");
                        if (ReadNOxCRData(FqyDdCRPath, out fqy_conversionrate_data))
                        {
                            // The file carries no usable time window here, so both times are set
                            // from the clock as a three-minute span ending now. For example, at
                            // 10:15:30 StartTime becomes 10:12:30 and EndTime 10:15:30, both
                            // formatted as yyyy-MM-dd HH:mm:ss.
                            fqy_conversionrate_data.StartTime = DateTime.Now.AddMinutes(-3).ToString("yyyy-MM-dd HH:mm:ss");
                            fqy_conversionrate_data.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        File.Delete(FqyDdCRPath);
                    }
                    // The analyzer five-point result is processed only when all five point files
                    // exist at once. If any one is still missing, none are touched and the check
                    // repeats on the next pass.
                    if (File.Exists(FqyWdZeroPath) && File.Exists(FqyWdLowPath) && File.Exists(FqyWdMidLowPath) && File.Exists(FqyWdMidHighPath) && File.Exists(FqyWdHighPath))
                    {
                        end_time = DateTime.Now;
                        Thread.Sleep(1000);

                        // All five files go to CopyFile before any of them is parsed.
                        CopyFile(FqyWdZeroPath, "fxyfivezero.ini");
                        CopyFile(FqyWdLowPath, "fxyfivelow.ini");
                        CopyFile(FqyWdMidLowPath, "fxyfivemidlow.ini");
                        CopyFile(FqyWdMidHighPath, "fxyfivemidhigh.ini");
                        CopyFile(FqyWdHighPath, "fxyfivehigh.ini");
                        // The && stops at the first ReadFqyDlcData that returns false. The later
                        // points are then not read, so their fields keep whatever they held
                        // before, and no status or upload follows.
                        if (ReadFqyDlcData(FqyWdZeroPath, out fqy_wdzero_data) && ReadFqyDlcData(FqyWdLowPath, out fqy_wdlow_data) && ReadFqyDlcData(FqyWdMidLowPath, out fqy_wdmidlow_data) && ReadFqyDlcData(FqyWdMidHighPath, out fqy_wdmidhigh_data) && ReadFqyDlcData(FqyWdHighPath, out fqy_wdhigh_data))
                        {
                            try
                            {
                                // Each point's CSV is optional on its own, so a missing file sets
                                // only that point's seconds to null.
                                if (File.Exists(FqyWdZeroCsvPath))
                                {
                                    dataseconds_fqywd_z = csvreader.readCsv(FqyWdZeroCsvPath);

                                    CopyFile(FqyWdZeroCsvPath, "fqywdjcdataZ.csv");
                                    File.Delete(FqyWdZeroCsvPath);
                                }
                                else
                                    dataseconds_fqywd_z = null;
                                if (File.Exists(FqyWdLowCsvPath))
                                {
                                    dataseconds_fqywd_l = csvreader.readCsv(FqyWdLowCsvPath);

                                    CopyFile(FqyWdLowCsvPath, "fqywdjcdataL.csv");
                                    File.Delete(FqyWdLowCsvPath);
                                }
                                else
                                    dataseconds_fqywd_l = null;
                                if (File.Exists(FqyWdMidLowCsvPath))
                                {
                                    dataseconds_fqywd_ml = csvreader.readCsv(FqyWdMidLowCsvPath);

                                    CopyFile(FqyWdMidLowCsvPath, "fqywdjcdataML.csv");
                                    File.Delete(FqyWdMidLowCsvPath);
                                }
                                else
                                    dataseconds_fqywd_ml = null;
                                if (File.Exists(FqyWdMidHighCsvPath))
                                {
                                    dataseconds_fqywd_mh = csvreader.readCsv(FqyWdMidHighCsvPath);

                                    CopyFile(FqyWdMidHighCsvPath, "fqywdjcdataMH.csv");
                                    File.Delete(FqyWdMidHighCsvPath);
                                }
                                else
                                    dataseconds_fqywd_mh = null;
                                if (File.Exists(FqyWdHighCsvPath))
                                {
                                    dataseconds_fqywd_h = csvreader.readCsv(FqyWdHighCsvPath);

                                    CopyFile(FqyWdHighCsvPath, "fqywdjcdataH.csv");
                                    File.Delete(FqyWdHighCsvPath);
                                }
                                else
                                    dataseconds_fqywd_h = null;
                            }
                            catch
                            {
                                // One catch covers all five CSV reads, so a throw clears every
                                // point's seconds, including ones already read. The CSVs from the
                                // throwing point onward are left on disk.
                                dataseconds_fqywd_z = null;
                                dataseconds_fqywd_l = null;
                                dataseconds_fqywd_ml = null;
                                dataseconds_fqywd_mh = null;
                                dataseconds_fqywd_h = null;
                            }

                            // The check counts as qualified only when every one of the five Bdjg
                            // values is "合格" or "1". For example, four "合格" and one "0" shows 不合格.
                            if ((fqy_wdzero_data.Bdjg == "合格" || fqy_wdzero_data.Bdjg == "1") && (fqy_wdlow_data.Bdjg == "合格" || fqy_wdlow_data.Bdjg == "1") && (fqy_wdmidlow_data.Bdjg == "合格" || fqy_wdmidlow_data.Bdjg == "1") && (fqy_wdmidhigh_data.Bdjg == "合格" || fqy_wdmidhigh_data.Bdjg == "1") && (fqy_wdhigh_data.Bdjg == "合格" || fqy_wdhigh_data.Bdjg == "1"))
                            {
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "废气仪五点检查完成：合格");
                            }
                            else
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "废气仪五点检查完成：不合格");

                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // All five point results are sent, but only the low point's
                                // seconds (dataseconds_fqywd_l) go with them.
                                if (mainPanel.henaninter.writeSelfCheck_FxyFive(mainPanel.lineid, mainPanel.nowUser.userName, fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqywd_l, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        // The five INI files are deleted whether or not parsing succeeded. Any
                        // CSVs left behind stay until the next five-point result.
                        File.Delete(FqyWdZeroPath);
                        File.Delete(FqyWdLowPath);
                        File.Delete(FqyWdMidLowPath);
                        File.Delete(FqyWdMidHighPath);
                        File.Delete(FqyWdHighPath);
                    }
                    if (File.Exists(NOxFxyDdHighPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(NOxFxyDdHighPath, "noxhigh.ini");
                        // The NOx single-point high result is only stored, in nox_ddhigh_data and
                        // dataseconds_noxdd_h.
                        if (ReadNOxDlcData(NOxFxyDdHighPath, out nox_ddhigh_data))
                        {
                            try
                            {
                                if (File.Exists(NOxFxyDdHighCsvPath))
                                {
                                    dataseconds_noxdd_h = csvreader.readCsv(NOxFxyDdHighCsvPath);

                                    CopyFile(NOxFxyDdHighCsvPath, "nofxyddjcdataH.csv");
                                    File.Delete(NOxFxyDdHighCsvPath);
                                }
                                else
                                    dataseconds_noxdd_h = null;
                            }
                            catch
                            {
                                dataseconds_noxdd_h = null;
                            }
                        }
                        File.Delete(NOxFxyDdHighPath);
                    }
                    if (File.Exists(NOxFxyDdCRPath))
                    {
                        Thread.Sleep(1000);
                        CopyFile(NOxFxyDdCRPath, "noxconversionrate.ini");
                        // The NOx conversion-rate result is read and given the same clock-based
                        // window as the analyzer one: StartTime is three minutes before now and
                        // EndTime is now.
                        if (ReadNOxCRData(NOxFxyDdCRPath, out nox_conversionrate_data))
                        {
                            nox_conversionrate_data.StartTime = DateTime.Now.AddMinutes(-3).ToString("yyyy-MM-dd HH:mm:ss");
                            nox_conversionrate_data.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        File.Delete(NOxFxyDdCRPath);
                    }
                    if (File.Exists(NOxFxyDdLowPath))
                    {
                        // The NOx single-point low result stamps end_time and is the one uploaded.
                        // Here the NOx files are handled in the order high, conversion rate, low,
                        // zero.
                        end_time = DateTime.Now;
                        Thread.Sleep(1000);
                        CopyFile(NOxFxyDdLowPath, "noxlow.ini");
                        if (ReadNOxDlcData(NOxFxyDdLowPath, out nox_ddlow_data))
                        {
                            try
                            {
                                if (File.Exists(NOxFxyDdLowCsvPath))
                                {
                                    dataseconds_noxdd_l = csvreader.readCsv(NOxFxyDdLowCsvPath);

                                    CopyFile(NOxFxyDdLowCsvPath, "nofxyddjcdataL.csv");
                                    File.Delete(NOxFxyDdLowCsvPath);
                                }
                                else
                                    dataseconds_noxdd_l = null;
                            }
                            catch
                            {
                                dataseconds_noxdd_l = null;
                            }

                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                // Like the analyzer low block, the upload is skipped when the
                                // parsed result is null.
                                if (nox_ddlow_data != null)
                                {
                                    string code = null, msg = null;
                                    if (mainPanel.henaninter.writeSelfCheck_NOFxySingle(mainPanel.lineid, mainPanel.nowUser.userName, null, nox_ddlow_data, null, dataseconds_noxdd_l, ref code, ref msg))
                                    {
                                        INIIO.saveLogInf("发送氮氧废气仪单点检查信息成功");
                                    }
                                    else
                                    {
                                        INIIO.saveLogInf("发送氮氧废气仪单点检查信息失败,code=" + code + ",msg=" + msg);
                                    }
                                }
                            }
                        }


                        File.Delete(NOxFxyDdLowPath);
                    }
                    if (File.Exists(NOxFxyDdZeroPath))
                    {
                        // The NOx zero result stamps end_time and is stored in nox_ddzero_data,
                        // but it is not uploaded.
                        end_time = DateTime.Now;
                        Thread.Sleep(1000);
                        CopyFile(NOxFxyDdZeroPath, "noxzero.ini");
                        if (ReadNOxDlcData(NOxFxyDdZeroPath, out nox_ddzero_data))
                        {
                            try
                            {
                                if (File.Exists(NOxFxyDdZeroCsvPath))
                                {
                                    dataseconds_noxdd_z = csvreader.readCsv(NOxFxyDdZeroCsvPath);

                                    CopyFile(NOxFxyDdZeroCsvPath, "nofxyddjcdataZ.csv");
                                    File.Delete(NOxFxyDdZeroCsvPath);
                                }
                                else
                                    dataseconds_noxdd_z = null;
                            }
                            catch
                            {
                                dataseconds_noxdd_z = null;
                            }
                        }
                        File.Delete(NOxFxyDdZeroPath);
                    }

                    // The NOx five-point result also waits until all five point files exist
                    // together.
                    if (File.Exists(NOxFxyWdZeroPath) && File.Exists(NOxFxyWdLowPath) && File.Exists(NOxFxyWdMidLowPath) && File.Exists(NOxFxyWdMidHighPath) && File.Exists(NOxFxyWdHighPath))
                    {

                        end_time = DateTime.Now;
                        Thread.Sleep(1000);

                        CopyFile(NOxFxyWdZeroPath, "noxfivezero.ini");
                        CopyFile(NOxFxyWdLowPath, "noxfivelow.ini");
                        CopyFile(NOxFxyWdMidLowPath, "noxfivemidlow.ini");
                        CopyFile(NOxFxyWdMidHighPath, "noxfivemidhigh.ini");
                        CopyFile(NOxFxyWdHighPath, "noxfivehigh.ini");
                        // The short-circuit rule is the same as the analyzer five-point reads:
                        // after the first failed read, the remaining nox_wd fields keep their
                        // earlier values.
                        if (ReadNOxDlcData(NOxFxyWdZeroPath, out nox_wdzero_data) && ReadNOxDlcData(NOxFxyWdLowPath, out nox_wdlow_data) && ReadNOxDlcData(NOxFxyWdMidLowPath, out nox_wdmidlow_data) && ReadNOxDlcData(NOxFxyWdMidHighPath, out nox_wdmidhigh_data) && ReadNOxDlcData(NOxFxyWdHighPath, out nox_wdhigh_data))
                        {
                            try
                            {
                                if (File.Exists(NOxFxyWdZeroCsvPath))
                                {
                                    dataseconds_noxwd_z = csvreader.readCsv(NOxFxyWdZeroCsvPath);

                                    CopyFile(NOxFxyWdZeroCsvPath, "nofxywdjcdataZ.csv");
                                    File.Delete(NOxFxyWdZeroCsvPath);
                                }
                                else
                                    dataseconds_noxwd_z = null;
                                if (File.Exists(NOxFxyWdLowCsvPath))
                                {
                                    dataseconds_noxwd_l = csvreader.readCsv(NOxFxyWdLowCsvPath);

                                    CopyFile(NOxFxyWdLowCsvPath, "nofxywdjcdataL.csv");
                                    File.Delete(NOxFxyWdLowCsvPath);
                                }
                                else
                                    dataseconds_noxwd_l = null;
                                if (File.Exists(NOxFxyWdMidLowCsvPath))
                                {
                                    dataseconds_noxwd_ml = csvreader.readCsv(NOxFxyWdMidLowCsvPath);

                                    CopyFile(NOxFxyWdMidLowCsvPath, "nofxywdjcdataML.csv");
                                    File.Delete(NOxFxyWdMidLowCsvPath);
                                }
                                else
                                    dataseconds_noxwd_ml = null;
                                if (File.Exists(NOxFxyWdMidHighCsvPath))
                                {
                                    dataseconds_noxwd_mh = csvreader.readCsv(NOxFxyWdMidHighCsvPath);

                                    CopyFile(NOxFxyWdMidHighCsvPath, "nofxywdjcdataMH.csv");
                                    File.Delete(NOxFxyWdMidHighCsvPath);
                                }
                                else
                                    dataseconds_noxwd_mh = null;
                                if (File.Exists(NOxFxyWdHighCsvPath))
                                {
                                    dataseconds_noxwd_h = csvreader.readCsv(NOxFxyWdHighCsvPath);

                                    CopyFile(NOxFxyWdHighCsvPath, "nofxywdjcdataH.csv");
                                    File.Delete(NOxFxyWdHighCsvPath);
                                }
                                else
                                    dataseconds_noxwd_h = null;
                            }
                            catch
                            {
                                // This catch clears all five NOx seconds, matching the analyzer
                                // five-point handling.
                                dataseconds_noxwd_z = null;
                                dataseconds_noxwd_l = null;
                                dataseconds_noxwd_ml = null;
                                dataseconds_noxwd_mh = null;
                                dataseconds_noxwd_h = null;
                            }
                            // Every NOx point must have Bdjg "合格" or "1" for the 合格 status.
                            if ((nox_wdzero_data.Bdjg == "合格" || nox_wdzero_data.Bdjg == "1") && (nox_wdlow_data.Bdjg == "合格" || nox_wdlow_data.Bdjg == "1") && (nox_wdmidlow_data.Bdjg == "合格" || nox_wdmidlow_data.Bdjg == "1") && (nox_wdmidhigh_data.Bdjg == "合格" || nox_wdmidhigh_data.Bdjg == "1") && (nox_wdhigh_data.Bdjg == "合格" || nox_wdhigh_data.Bdjg == "1"))
                            {
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "NOx分析仪五点检查完成：合格");
                            }
                            else
                                DG_LabelInPanel(lbSelfCheckStatus, pStatusShow, "NOx分析仪五点检查完成：不合格");

                            if (mainPanel.isNetUsed && mainPanel.NetMode == "河南联网")
                            {
                                string code = null, msg = null;
                                // Only the low point's seconds (dataseconds_noxwd_l) accompany the
                                // five NOx point results.
                                if (mainPanel.henaninter.writeSelfCheck_NOFxyFive(mainPanel.lineid, mainPanel.nowUser.userName, nox_wdzero_data, nox_wdlow_data, nox_wdmidlow_data, nox_wdmidhigh_data, nox_wdhigh_data, dataseconds_noxwd_l, ref code, ref msg))
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送NOx分析仪五点检查信息失败,code=" + code + ",msg=" + msg);
                                }
                            }
                        }

                        // NOxFxyWdLeakPath is deleted along with the five point files, although
                        // its existence is not part of the check above. File.Delete does not throw
                        // for an absent file in an existing directory.
                        File.Delete(NOxFxyWdLeakPath);
                        File.Delete(NOxFxyWdZeroPath);
                        File.Delete(NOxFxyWdLowPath);
                        File.Delete(NOxFxyWdMidLowPath);
                        File.Delete(NOxFxyWdMidHighPath);
                        File.Delete(NOxFxyWdHighPath);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged before the exception leaves the method.
                INIIO.saveLogInf("自检过程读取结果发生异常:" + e.Message);

                // Rethrowing ends the polling loop, and the caller of waitTestFinished receives
                // the exception.
                throw e;
            }
        }
    }
}
