using System;
using SYS_MODEL;

namespace exhaustDetect
{
    public partial class FrmSelfCheck
    {
        #region 自检结果读取
        /// <summary>
        /// 自动读取预热结果（[自检数据] zjjg，"1" 为合格）
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="yrresult"></param>
        /// <returns></returns>
        private bool ReadYeData(string file_path, out string yrresult)
        {
            yrresult = "";
            try
            {
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "zjjg", "", strTemp, 1024 * 2, file_path);
                yrresult = strTemp.ToString().Trim();
                strTemp.Clear();
                return yrresult != "";
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取加载滑行（汽油）自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadJzhxData(string file_path, out ZjJzhxData configinidata)
        {
            configinidata = new ZjJzhxData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "ChecckResult", "", strTemp, 1024 * 2, file_path);
                configinidata.ChecckResult = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeStart", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Gxdl", "", strTemp, 1024 * 2, file_path);
                configinidata.Gxdl = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Jsgl1", "", strTemp, 1024 * 2, file_path);
                configinidata.Jsgl1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Jsgl2", "", strTemp, 1024 * 2, file_path);
                configinidata.Jsgl2 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pc1", "", strTemp, 1024 * 2, file_path);
                configinidata.Pc1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pc2", "", strTemp, 1024 * 2, file_path);
                configinidata.Pc2 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Cs1", "", strTemp, 1024 * 2, file_path);
                configinidata.Cs1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Cs2", "", strTemp, 1024 * 2, file_path);
                configinidata.Cs2 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Zjjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Zjjg = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hpower", "", strTemp, 1024 * 2, file_path);
                configinidata.Hpower = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Lpower", "", strTemp, 1024 * 2, file_path);
                configinidata.Lpower = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Hrealtime", "", strTemp, 1024 * 2, file_path);
                configinidata.Hrealtime = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Hvitualtime", "", strTemp, 1024 * 2, file_path);
                configinidata.Hvitualtime = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Lrealtime", "", strTemp, 1024 * 2, file_path);
                configinidata.Lrealtime = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Lvitualtime", "", strTemp, 1024 * 2, file_path);
                configinidata.Lvitualtime = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeEnd", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Jzhxds", "", strTemp, 1024 * 2, file_path);
                configinidata.Jzhxds = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Xz1", "", strTemp, 1024 * 2, file_path);
                configinidata.Xz1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Xz2", "", strTemp, 1024 * 2, file_path);
                configinidata.Xz2 = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取加载滑行（柴油）自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadJzhxCYData(string file_path, out BDJzhxData configinidata)
        {
            configinidata = new BDJzhxData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "BDJG", "", strTemp, 1024 * 2, file_path);
                configinidata.BDJG = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "StartTime", "", strTemp, 1024 * 2, file_path);
                configinidata.StartTime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "HXQJ", "", strTemp, 1024 * 2, file_path);
                configinidata.HXQJ = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "MYSD", "", strTemp, 1024 * 2, file_path);
                configinidata.MYSD = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "IHP", "", strTemp, 1024 * 2, file_path);
                configinidata.IHP = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "PLHP", "", strTemp, 1024 * 2, file_path);
                configinidata.PLHP = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "ACDT", "", strTemp, 1024 * 2, file_path);
                configinidata.ACDT = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CCDT", "", strTemp, 1024 * 2, file_path);
                configinidata.CCDT = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "WC", "", strTemp, 1024 * 2, file_path);
                configinidata.WC = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "LX", "", strTemp, 1024 * 2, file_path);
                configinidata.LX = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "DIW", "", strTemp, 1024 * 2, file_path);
                configinidata.DIW = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "EndTime", "", strTemp, 1024 * 2, file_path);
                configinidata.EndTime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "PD", "", strTemp, 1024 * 2, file_path);
                configinidata.PD = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "XZ", "", strTemp, 1024 * 2, file_path);
                configinidata.XZ = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取寄生功率自检数据（汽油、柴油共用）
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadJsglData(string file_path, out ZjJsglData configinidata)
        {
            configinidata = new ZjJsglData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "ChecckResult", "", strTemp, 1024 * 2, file_path);
                configinidata.ChecckResult = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeStart", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeEnd", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Diw", "", strTemp, 1024 * 2, file_path);
                configinidata.Diw = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ1", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ2", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ2 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ3", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ3 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ4", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ4 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ5", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ5 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "SpeedQJ6", "", strTemp, 1024 * 2, file_path);
                configinidata.SpeedQJ6 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj1", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj2", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj2 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj3", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj3 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj4", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj4 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj5", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj5 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hxsj6", "", strTemp, 1024 * 2, file_path);
                configinidata.Hxsj6 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed1", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed1 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed2", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed3", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed3 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed4", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed4 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed5", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed5 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NameSpeed6", "", strTemp, 1024 * 2, file_path);
                configinidata.NameSpeed6 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp1", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp1 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp2", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp3", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp3 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp4", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp4 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp5", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp5 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Plhp6", "", strTemp, 1024 * 2, file_path);
                configinidata.Plhp6 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "MaxSpeed", "", strTemp, 1024 * 2, file_path);
                configinidata.MaxSpeed = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取废气仪常规（氧量程、泄漏）自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadFqyCgData(string file_path, out ZjFqyCgData configinidata)
        {
            configinidata = new ZjFqyCgData();
            try
            {
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeStart", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeEnd", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "TightnessResult", "", strTemp, 1024 * 2, file_path);
                configinidata.TightnessResult = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Yqyq", "", strTemp, 1024 * 2, file_path);
                configinidata.Yqyq = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "YqO2pd", "", strTemp, 1024 * 2, file_path);
                configinidata.YqO2pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Zjjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Zjjg = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Yqll", "", strTemp, 1024 * 2, file_path);
                configinidata.Yqll = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CaliuHC", "", strTemp, 1024 * 2, file_path);
                configinidata.CaliuHC = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CaliuHCresult", "", strTemp, 1024 * 2, file_path);
                configinidata.CaliuHCresult = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取废气仪低量程、单点、五点检查数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadFqyDlcData(string file_path, out ZjFqyDlcData configinidata)
        {
            configinidata = new ZjFqyDlcData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "Bdjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Bdjg = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Starttime", "", strTemp, 1024 * 2, file_path);
                configinidata.Starttime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Endtime", "", strTemp, 1024 * 2, file_path);
                configinidata.Endtime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pef", "", strTemp, 1024 * 2, file_path);
                configinidata.Pef = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "C3H8", "", strTemp, 1024 * 2, file_path);
                configinidata.C3H8 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcbz", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcbz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcclz", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcclz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcpc", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcpc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcpd", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcpd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcabswc", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcabswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Cobz", "", strTemp, 1024 * 2, file_path);
                configinidata.Cobz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Coclz", "", strTemp, 1024 * 2, file_path);
                configinidata.Coclz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Copc", "", strTemp, 1024 * 2, file_path);
                configinidata.Copc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Copd", "", strTemp, 1024 * 2, file_path);
                configinidata.Copd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Coabswc", "", strTemp, 1024 * 2, file_path);
                configinidata.Coabswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2bz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2bz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2clz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2clz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2pc", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2pc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2pd", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2abswc", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2abswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Nobz", "", strTemp, 1024 * 2, file_path);
                configinidata.Nobz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Noclz", "", strTemp, 1024 * 2, file_path);
                configinidata.Noclz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Nopc", "", strTemp, 1024 * 2, file_path);
                configinidata.Nopc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Nopd", "", strTemp, 1024 * 2, file_path);
                configinidata.Nopd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Noabswc", "", strTemp, 1024 * 2, file_path);
                configinidata.Noabswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2bz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2bz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2clz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2clz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "T10CO", "", strTemp, 1024 * 2, file_path);
                configinidata.T10CO = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T10NO", "", strTemp, 1024 * 2, file_path);
                configinidata.T10NO = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T10O2", "", strTemp, 1024 * 2, file_path);
                configinidata.T10O2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T90CO", "", strTemp, 1024 * 2, file_path);
                configinidata.T90CO = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T90NO", "", strTemp, 1024 * 2, file_path);
                configinidata.T90NO = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T90O2", "", strTemp, 1024 * 2, file_path);
                configinidata.T90O2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "LX", "", strTemp, 1024 * 2, file_path);
                configinidata.LX = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Gdjz", "", strTemp, 1024 * 2, file_path);
                configinidata.Gdjz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "BqNo", "", strTemp, 1024 * 2, file_path);
                configinidata.BqNo = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Zhl", "", strTemp, 1024 * 2, file_path);
                configinidata.Zhl = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcabsxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcabsxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Hcrelxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Hcrelxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Coabsxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Coabsxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Corelxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Corelxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2absxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2absxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2relxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2relxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Noabsxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Noabsxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Norelxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Norelxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2pc", "", strTemp, 1024 * 2, file_path);
                configinidata.No2pc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2pd", "", strTemp, 1024 * 2, file_path);
                configinidata.No2pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2abswc", "", strTemp, 1024 * 2, file_path);
                configinidata.No2abswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2absxz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2absxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2relxz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2relxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2bz", "", strTemp, 1024 * 2, file_path);
                configinidata.O2bz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2clz", "", strTemp, 1024 * 2, file_path);
                configinidata.O2clz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2pc", "", strTemp, 1024 * 2, file_path);
                configinidata.O2pc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2pd", "", strTemp, 1024 * 2, file_path);
                configinidata.O2pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2abswc", "", strTemp, 1024 * 2, file_path);
                configinidata.O2abswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2absxz", "", strTemp, 1024 * 2, file_path);
                configinidata.O2absxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "O2relxz", "", strTemp, 1024 * 2, file_path);
                configinidata.O2relxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "T90HC", "", strTemp, 1024 * 2, file_path);
                configinidata.T90HC = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T10HC", "", strTemp, 1024 * 2, file_path);
                configinidata.T10HC = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T90CO2", "", strTemp, 1024 * 2, file_path);
                configinidata.T90CO2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T10CO2", "", strTemp, 1024 * 2, file_path);
                configinidata.T10CO2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T90NO2", "", strTemp, 1024 * 2, file_path);
                configinidata.T90NO2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "T10NO2", "", strTemp, 1024 * 2, file_path);
                configinidata.T10NO2 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取烟度计自检数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadYdjData(string file_path, out ZjYdjData configinidata)
        {
            configinidata = new ZjYdjData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeStart", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeStart = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckTimeEnd", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckTimeEnd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "CheckResult1", "", strTemp, 1024 * 2, file_path);
                configinidata.CheckResult1 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Zjjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Zjjg = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "ZeroResult", "", strTemp, 1024 * 2, file_path);
                configinidata.ZeroResult = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NZero", "", strTemp, 1024 * 2, file_path);
                configinidata.NZero = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "N501", "", strTemp, 1024 * 2, file_path);
                configinidata.N501 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "N701", "", strTemp, 1024 * 2, file_path);
                configinidata.N701 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "N901", "", strTemp, 1024 * 2, file_path);
                configinidata.N901 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "LabelValueN50", "", strTemp, 1024 * 2, file_path);
                configinidata.LabelValueN50 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "LabelValueN70", "", strTemp, 1024 * 2, file_path);
                configinidata.LabelValueN70 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "LabelValueN90", "", strTemp, 1024 * 2, file_path);
                configinidata.LabelValueN90 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Error501", "", strTemp, 1024 * 2, file_path);
                configinidata.Error501 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Error701", "", strTemp, 1024 * 2, file_path);
                configinidata.Error701 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Error901", "", strTemp, 1024 * 2, file_path);
                configinidata.Error901 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Jcds", "", strTemp, 1024 * 2, file_path);
                configinidata.Jcds = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Remark", "", strTemp, 1024 * 2, file_path);
                configinidata.Remark = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NzeroNo", "", strTemp, 1024 * 2, file_path);
                configinidata.NzeroNo = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "LabelValueN30", "", strTemp, 1024 * 2, file_path);
                configinidata.LabelValueN30 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "N301", "", strTemp, 1024 * 2, file_path);
                configinidata.N301 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Error301", "", strTemp, 1024 * 2, file_path);
                configinidata.Error301 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Pd301", "", strTemp, 1024 * 2, file_path);
                configinidata.Pd301 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "N30No", "", strTemp, 1024 * 2, file_path);
                configinidata.N30No = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pd501", "", strTemp, 1024 * 2, file_path);
                configinidata.Pd501 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "N50No", "", strTemp, 1024 * 2, file_path);
                configinidata.N50No = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pd701", "", strTemp, 1024 * 2, file_path);
                configinidata.Pd701 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "N70No", "", strTemp, 1024 * 2, file_path);
                configinidata.N70No = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Pd901", "", strTemp, 1024 * 2, file_path);
                configinidata.Pd901 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "N90No", "", strTemp, 1024 * 2, file_path);
                configinidata.N90No = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "LabelValueN80", "", strTemp, 1024 * 2, file_path);
                configinidata.LabelValueN80 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "N801", "", strTemp, 1024 * 2, file_path);
                configinidata.N801 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Error801", "", strTemp, 1024 * 2, file_path);
                configinidata.Error801 = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Pd801", "", strTemp, 1024 * 2, file_path);
                configinidata.Pd801 = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "N80No", "", strTemp, 1024 * 2, file_path);
                configinidata.N80No = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 自动读取NOx分析仪低量程、单点、五点检查数据
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="configinidata"></param>
        /// <returns></returns>
        private bool ReadNOxDlcData(string file_path, out ZjNOxDlcData configinidata)
        {
            configinidata = new ZjNOxDlcData();
            try
            {
                double dTemp;
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                strTemp.Length = 1024 * 2;
                ini.INIIO.GetPrivateProfileString("自检数据", "Bdjg", "", strTemp, 1024 * 2, file_path);
                configinidata.Bdjg = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "StartTime", "", strTemp, 1024 * 2, file_path);
                configinidata.StartTime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "EndTime", "", strTemp, 1024 * 2, file_path);
                configinidata.EndTime = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Relwc", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Relwc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NoRelwc", "", strTemp, 1024 * 2, file_path);
                configinidata.NoRelwc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Pc", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Pc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Pd", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NoPd", "", strTemp, 1024 * 2, file_path);
                configinidata.NoPd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Pd", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Pd = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Bz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Bz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NoBz", "", strTemp, 1024 * 2, file_path);
                configinidata.NoBz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Bz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Bz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Clz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Clz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "NoClz", "", strTemp, 1024 * 2, file_path);
                configinidata.NoClz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Clz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Clz = double.TryParse(strTemp.ToString().Trim(), out dTemp) ? dTemp : 0;
                ini.INIIO.GetPrivateProfileString("自检数据", "LX", "", strTemp, 1024 * 2, file_path);
                configinidata.LX = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "BqNo", "", strTemp, 1024 * 2, file_path);
                configinidata.BqNo = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Abswc", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Abswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Absxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Absxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "Co2Relxz", "", strTemp, 1024 * 2, file_path);
                configinidata.Co2Relxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NoAbswc", "", strTemp, 1024 * 2, file_path);
                configinidata.NoAbswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NoAbsxz", "", strTemp, 1024 * 2, file_path);
                configinidata.NoAbsxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "NoRelxz", "", strTemp, 1024 * 2, file_path);
                configinidata.NoRelxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Abswc", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Abswc = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Absxz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Absxz = strTemp.ToString();
                ini.INIIO.GetPrivateProfileString("自检数据", "No2Relxz", "", strTemp, 1024 * 2, file_path);
                configinidata.No2Relxz = strTemp.ToString();
                strTemp.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
