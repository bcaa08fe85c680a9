using System;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;
using ini;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        #region 保存速度标定数据
        /// <summary>
        /// 保存速度标定数据到本地数据库（标定项目代码"2"）
        /// </summary>
        private bool SaveSdData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                    "2", mainPanel.nowUser.userName, sd_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    mainPanel.recordDynameterRun();//保存加载器运行记录

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "2", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    msg += "速度标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "速度标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存惯量标定数据
        /// <summary>
        /// 保存惯量标定数据到本地数据库（标定项目代码"3"）
        /// </summary>
        private bool SaveGlData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                    "3", mainPanel.nowUser.userName, gl_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    mainPanel.recordDynameterRun();//保存加载器运行记录

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "3", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    msg += "惯量标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "惯量标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存加载滑行标定数据
        /// <summary>
        /// 保存加载滑行标定数据到本地数据库（标定项目代码"5"），并执行联网上传
        /// </summary>
        private bool SaveJzhxData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                    "5", mainPanel.nowUser.userName, jzhx_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //保存过程数据
                    try
                    {
                        if (dataseconds_jzhx != null && dataseconds_jzhx.Rows.Count > 0)
                        {
                            dataseconds_jzhx.Columns["Time"].SetOrdinal(0);
                            dataseconds_jzhx.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_jzhx.Columns["Status"].SetOrdinal(2);
                            dataseconds_jzhx.Columns["Force"].SetOrdinal(3);
                            dataseconds_jzhx.Columns["Velocity"].SetOrdinal(4);
                            dataseconds_jzhx.Columns["Power"].SetOrdinal(5);
                            dataseconds_jzhx.Columns["IHP"].SetOrdinal(6);
                            dataseconds_jzhx.Columns["PLHP"].SetOrdinal(7);
                            save_demarcated_data.SaveDemarcateProcessData(result, dataseconds_jzhx);
                        }
                    }
                    catch { }

                    mainPanel.recordDynameterRun();//保存加载器运行记录

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "5", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")
                    {
                        #region 发送九江联网加载滑行检查结果
                        string jj_code = (jzhx_data.LX == "LUGDOWN80" || jzhx_data.LX == "LUGDOWN100") ? "C_JZHX" : "Q_JZHX";
                        JjWebClient.JjSelfCheckResultData jjsr = new JjWebClient.JjSelfCheckResultData(jj_code, ddm);
                        JjWebClient.JjSelfCheckProcessData jjsp = new JjWebClient.JjSelfCheckProcessData(jj_code, null);
                        string Err_Jj = "";
                        if (!mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjsr.zjlx_code, jjsr.zjjg, jjsr.result_data, jjsp.process_data, ref Err_Jj))
                        {
                            INIIO.saveLogInf("九江联网自检：上传加载滑行检查结果数据失败，原因：\r\n" + Err_Jj);
                        }
                        else
                        {
                            INIIO.saveLogInf("九江联网自检：上传加载滑行检查结果数据成功");
                        }
                        #endregion
                    }
                    msg += "加载滑行标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "加载滑行标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存吸收功率标定数据
        /// <summary>
        /// 保存吸收功率标定数据到本地数据库（标定项目代码"13"）
        /// </summary>
        private bool SaveXsglData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.CGJBH,
                    "13", mainPanel.nowUser.userName, xsgl_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    mainPanel.recordDynameterRun();//保存加载器运行记录

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "13", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    msg += "吸收功率标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "吸收功率标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存烟度计标定数据
        /// <summary>
        /// 保存烟度计标定数据到本地数据库（标定项目代码"9"），并执行联网上传
        /// </summary>
        private bool SaveYdjData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.YDJBH,
                    "9", mainPanel.nowUser.userName, ydj_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "9", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")
                    {
                        #region 发送九江联网烟度计检查结果
                        string jj_code = "YDJ";
                        JjWebClient.JjSelfCheckResultData jjsr = new JjWebClient.JjSelfCheckResultData(jj_code, ddm);
                        JjWebClient.JjSelfCheckProcessData jjsp = new JjWebClient.JjSelfCheckProcessData(jj_code, null);
                        string Err_Jj = "";
                        if (!mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjsr.zjlx_code, jjsr.zjjg, jjsr.result_data, jjsp.process_data, ref Err_Jj))
                        {
                            INIIO.saveLogInf("九江联网自检：上传烟度计检查结果数据失败，原因：\r\n" + Err_Jj);
                        }
                        else
                        {
                            INIIO.saveLogInf("九江联网自检：上传烟度计检查结果数据成功");
                        }
                        #endregion
                    }
                    msg += "烟度计标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "烟度计标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存流量计标定数据
        /// <summary>
        /// 保存流量计标定数据到本地数据库（标定项目代码"10"），并执行联网上传
        /// </summary>
        private bool SaveLljData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.LLJBH,
                    "10", mainPanel.nowUser.userName, llj_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "10", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "九江联网")
                    {
                        #region 发送九江联网流量计检查结果
                        string jj_code = "LLJ";
                        JjWebClient.JjSelfCheckResultData jjsr = new JjWebClient.JjSelfCheckResultData(jj_code, ddm);
                        JjWebClient.JjSelfCheckProcessData jjsp = new JjWebClient.JjSelfCheckProcessData(jj_code, null);
                        string Err_Jj = "";
                        if (!mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, jjsr.zjlx_code, jjsr.zjjg, jjsr.result_data, jjsp.process_data, ref Err_Jj))
                        {
                            INIIO.saveLogInf("九江联网自检：上传流量计检查结果数据失败，原因：\r\n" + Err_Jj);
                        }
                        else
                        {
                            INIIO.saveLogInf("九江联网自检：上传流量计检查结果数据成功");
                        }
                        #endregion
                    }
                    msg += "流量计标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "流量计标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存气象站标定数据
        /// <summary>
        /// 保存气象站标定数据到本地数据库（标定项目代码"11"）
        /// </summary>
        private bool SaveQxzData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.QXZBH,
                    "11", mainPanel.nowUser.userName, qxz_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "11", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    msg += "气象站标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "气象站标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion

        #region 保存氮氧分析仪标定数据
        /// <summary>
        /// 保存氮氧分析仪标定数据到本地数据库（标定项目代码"12"）
        /// </summary>
        private bool SaveNOxFxyData(ref string msg)
        {
            try
            {
                DemarcateDataModel2019 ddm = new DemarcateDataModel2019(station_id, line_id, mainPanel.equipmodel.NOXFXYBH,
                    "12", mainPanel.nowUser.userName, noxfxy_data);
                int result = save_demarcated_data.SaveDemarcateData(ddm, mainPanel.isNetUsed);
                if (result > 0)
                {
                    //保存过程数据
                    try
                    {
                        if (dataseconds_noxfxy != null && dataseconds_noxfxy.Rows.Count > 0)
                        {
                            dataseconds_noxfxy.Columns["Time"].SetOrdinal(0);
                            dataseconds_noxfxy.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_noxfxy.Columns["Status"].SetOrdinal(2);
                            dataseconds_noxfxy.Columns["NO"].SetOrdinal(3);
                            dataseconds_noxfxy.Columns["NO2"].SetOrdinal(4);
                            dataseconds_noxfxy.Columns["CO2"].SetOrdinal(5);
                            save_demarcated_data.SaveDemarcateProcessData(result, dataseconds_noxfxy);
                        }
                    }
                    catch { }

                    //合格更新最近标定时间
                    if (ddm.BDJG == "1" || ddm.BDJG == "合格")
                    {
                        string str = "";
                        if (save_demarcated_data.UpdateDemarcateDate(station_id, line_id, "12", DateTime.Now, ref str) < 1)
                            MessageBox.Show(str);
                    }
                    msg += "氮氧分析仪标定数据保存成功\r\n";
                    return true;
                }
                else
                {
                    msg += "氮氧分析仪标定数据保存失败\r\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg += ex.Message + "\r\n";
                return false;
            }
        }
        #endregion
    }
}
