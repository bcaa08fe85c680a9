/*
 * Stores each finished calibration item in the local database through one shared routine. Each
 * SaveXxx wrapper passes a factory for the record, built from station, line, the device number for
 * that kind of equipment and the current user. It also passes the item code, a display name, a
 * dynamometer flag, an upload code and any process-data table with its column order. saveCaliData
 * then saves the record, the process data, the dynamometer run record, the last-calibration date
 * on a pass and the upload, in that order, and appends a line to msg.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;
using ini;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        /// <summary>
        /// 保存速度标定数据到本地数据库（标定项目代码"2"）
        /// </summary>
        private bool SaveSdData(ref string msg)
        {
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                "2", mainPanel.nowUser.userName, sd_data), "2", "速度", true, null, null, ref msg);
        }

        /// <summary>
        /// 保存惯量标定数据到本地数据库（标定项目代码"3"）
        /// </summary>
        private bool SaveGlData(ref string msg)
        {
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                "3", mainPanel.nowUser.userName, gl_data), "3", "惯量", true, null, null, ref msg);
        }

        /// <summary>
        /// 保存加载滑行标定数据及过程数据到本地数据库（标定项目代码"5"），并执行联网上传
        /// </summary>
        private bool SaveJzhxData(ref string msg)
        {
            // LUGDOWN80 and LUGDOWN100 select C_JZHX; any other LX, including null, selects
            // Q_JZHX.
            string jj_code = (jzhx_data.LX == "LUGDOWN80" || jzhx_data.LX == "LUGDOWN100") ? "C_JZHX" : "Q_JZHX";
            // The eight names listed become the first eight columns of the stored process table,
            // in this order.
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                "5", mainPanel.nowUser.userName, jzhx_data), "5", "加载滑行", true, jj_code, dataseconds_jzhx, ref msg,
                "Time", "TimeCount", "Status", "Force", "Velocity", "Power", "IHP", "PLHP");
        }

        /// <summary>
        /// 保存吸收功率标定数据到本地数据库（标定项目代码"13"）
        /// </summary>
        private bool SaveXsglData(ref string msg)
        {
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                "13", mainPanel.nowUser.userName, xsgl_data), "13", "吸收功率", true, null, null, ref msg);
        }

        /// <summary>
        /// 保存烟度计标定数据到本地数据库（标定项目代码"9"），并执行联网上传
        /// </summary>
        private bool SaveYdjData(ref string msg)
        {
            // Equipment items use their own device numbers and pass false, so no dynamometer run
            // is recorded for them.
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.YDJBH,
                "9", mainPanel.nowUser.userName, ydj_data), "9", "烟度计", false, "YDJ", null, ref msg);
        }

        /// <summary>
        /// 保存流量计标定数据到本地数据库（标定项目代码"10"），并执行联网上传
        /// </summary>
        private bool SaveLljData(ref string msg)
        {
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.LLJBH,
                "10", mainPanel.nowUser.userName, llj_data), "10", "流量计", false, "LLJ", null, ref msg);
        }

        /// <summary>
        /// 保存气象站标定数据到本地数据库（标定项目代码"11"）
        /// </summary>
        private bool SaveQxzData(ref string msg)
        {
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.QXZBH,
                "11", mainPanel.nowUser.userName, qxz_data), "11", "气象站", false, null, null, ref msg);
        }

        /// <summary>
        /// 保存氮氧分析仪标定数据及过程数据到本地数据库（标定项目代码"12"）
        /// </summary>
        private bool SaveNOxFxyData(ref string msg)
        {
            // Process data is saved, but the upload code is null, so nothing is uploaded for this
            // item.
            return saveCaliData(() => new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.NOXFXYBH,
                "12", mainPanel.nowUser.userName, noxfxy_data), "12", "氮氧分析仪", false, null, dataseconds_noxfxy, ref msg,
                "Time", "TimeCount", "Status", "NO", "NO2", "CO2");
        }

        /// <summary>
        /// 保存一项标定数据：存入本地数据库；有过程数据时按 columns 排好列序一并保存；测功机项目记录加载器运行；
        /// 合格时更新最近标定时间；九江联网时以 jj_code 上传检查结果（为null时不上传）。结果消息追加到 msg
        /// </summary>
        private bool saveCaliData(Func<DemarcateDataModel2019> model, string code, string name, bool dynamometer, string jj_code,
            DataTable dataseconds, ref string msg, params string[] columns)
        {
            try
            {
                // The record is built inside the try, so a failure while building it becomes a
                // message rather than an exception for the caller.
                DemarcateDataModel2019 ddm = model();
                // A positive result counts as saved and is passed on as the key for the process
                // data.
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //保存过程数据
                    try
                    {
                        // Any error in the process data, such as a listed column missing from the
                        // table, is swallowed; the main record stays saved and the method still
                        // reports success.
                        if (dataseconds != null && dataseconds.Rows.Count > 0)
                        {
                            // SetOrdinal reorders the caller's table in place. With the NOx list,
                            // Time goes to position 0, TimeCount to 1 and so on up to CO2 at 5,
                            // and unlisted columns follow them.
                            for (int i = 0; i < columns.Length; i++)
                                dataseconds.Columns[columns[i]].SetOrdinal(i);
                            save_demarcated_data.SaveDemarcateProcessData(result, dataseconds);
                        }
                    }
                    catch { }

                    if (dynamometer)
                        mainPanel.recordDynameterRun();//保存加载器运行记录

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        // A pass is either code 1 or the text 合格. A date update that affects fewer
                        // than one row only shows a message box; it does not fail the save.
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, code, DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (jj_code != null && mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")
                    {
                        #region 发送九江联网检查结果
                        JjWebClient.JjSelfCheckResultData jjsr = new JjWebClient.JjSelfCheckResultData(jj_code, ddm);
                        JjWebClient.JjSelfCheckProcessData jjsp = new JjWebClient.JjSelfCheckProcessData(jj_code, null);
                        string Err_Jj = "";
                        // The station and line ids are joined into one string; a failed upload is
                        // only logged and does not change the result.
                        if (!mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjsr.zjlx_code, jjsr.zjjg, jjsr.result_data, jjsp.process_data, ref Err_Jj))
                        {
                            INIIO.saveLogInf("九江联网自检：上传" + name + "检查结果数据失败，原因：\r\n" + Err_Jj);
                        }
                        else
                        {
                            INIIO.saveLogInf("九江联网自检：上传" + name + "检查结果数据成功");
                        }
                        #endregion
                    }
                    // msg is appended to, so several saves can build up one report.
                    msg += name + "标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += name + "标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
    }
}
