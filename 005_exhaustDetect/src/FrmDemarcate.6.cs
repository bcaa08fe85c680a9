using System;
using System.Text;
using System.Windows.Forms;
using ini;
using SYS_MODEL;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        /// <summary>
        /// 从标定数据文件读取扭力标定结果（[标定数据]，键名与BDNlData的成员同名）
        /// </summary>
        private bool ReadNlData(string filePath, out BDNlData result_data)
        {
            try
            {
                result_data = new BDNlData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                double temp_value;
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "BZZ1", "", temp_str, 2048, filePath);
                result_data.BZZ1 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "BZZ2", "", temp_str, 2048, filePath);
                result_data.BZZ2 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "BZZ3", "", temp_str, 2048, filePath);
                result_data.BZZ3 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "BZZ4", "", temp_str, 2048, filePath);
                result_data.BZZ4 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "BZZ5", "", temp_str, 2048, filePath);
                result_data.BZZ5 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "SCZ1", "", temp_str, 2048, filePath);
                result_data.SCZ1 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "SCZ2", "", temp_str, 2048, filePath);
                result_data.SCZ2 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "SCZ3", "", temp_str, 2048, filePath);
                result_data.SCZ3 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "SCZ4", "", temp_str, 2048, filePath);
                result_data.SCZ4 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "SCZ5", "", temp_str, 2048, filePath);
                result_data.SCZ5 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "JDWC1", "", temp_str, 2048, filePath);
                result_data.JDWC1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC2", "", temp_str, 2048, filePath);
                result_data.JDWC2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC3", "", temp_str, 2048, filePath);
                result_data.JDWC3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC4", "", temp_str, 2048, filePath);
                result_data.JDWC4 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC5", "", temp_str, 2048, filePath);
                result_data.JDWC5 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "XDWC1", "", temp_str, 2048, filePath);
                result_data.XDWC1 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "XDWC2", "", temp_str, 2048, filePath);
                result_data.XDWC2 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "XDWC3", "", temp_str, 2048, filePath);
                result_data.XDWC3 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "XDWC4", "", temp_str, 2048, filePath);
                result_data.XDWC4 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "XDWC5", "", temp_str, 2048, filePath);
                result_data.XDWC5 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取速度标定结果（[标定数据]，键名与BDSdData的成员同名）
        /// </summary>
        private bool ReadSdData(string filePath, out BDSdData result_data)
        {
            try
            {
                result_data = new BDSdData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "BZZ1", "", temp_str, 2048, filePath);
                result_data.BZZ1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "BZZ2", "", temp_str, 2048, filePath);
                result_data.BZZ2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "BZZ3", "", temp_str, 2048, filePath);
                result_data.BZZ3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "SCZ1", "", temp_str, 2048, filePath);
                result_data.SCZ1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "SCZ2", "", temp_str, 2048, filePath);
                result_data.SCZ2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "SCZ3", "", temp_str, 2048, filePath);
                result_data.SCZ3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC1", "", temp_str, 2048, filePath);
                result_data.JDWC1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC2", "", temp_str, 2048, filePath);
                result_data.JDWC2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JDWC3", "", temp_str, 2048, filePath);
                result_data.JDWC3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "XDWC1", "", temp_str, 2048, filePath);
                result_data.XDWC1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "XDWC2", "", temp_str, 2048, filePath);
                result_data.XDWC2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "XDWC3", "", temp_str, 2048, filePath);
                result_data.XDWC3 = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取惯量标定结果（[标定数据]，键名与BDGlData的成员同名）
        /// </summary>
        private bool ReadGlData(string filePath, out BDGlData result_data)
        {
            try
            {
                result_data = new BDGlData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                //开始时间
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f1", "", temp_str, 2048, filePath);
                result_data.f1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f2", "", temp_str, 2048, filePath);
                result_data.f2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "v1", "", temp_str, 2048, filePath);
                result_data.v1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "v2", "", temp_str, 2048, filePath);
                result_data.v2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD1_1", "", temp_str, 2048, filePath);
                result_data.ACD1_1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD1_2", "", temp_str, 2048, filePath);
                result_data.ACD1_2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD1_3", "", temp_str, 2048, filePath);
                result_data.ACD1_3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD1", "", temp_str, 2048, filePath);
                result_data.ACD1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD2_1", "", temp_str, 2048, filePath);
                result_data.ACD2_1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD2_2", "", temp_str, 2048, filePath);
                result_data.ACD2_2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD2_3", "", temp_str, 2048, filePath);
                result_data.ACD2_3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACD2", "", temp_str, 2048, filePath);
                result_data.ACD2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "DIW_1", "", temp_str, 2048, filePath);
                result_data.DIW_1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "DIW_2", "", temp_str, 2048, filePath);
                result_data.DIW_2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "DIW_3", "", temp_str, 2048, filePath);
                result_data.DIW_3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "DIW", "", temp_str, 2048, filePath);
                result_data.DIW = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f1_1", "", temp_str, 2048, filePath);
                result_data.f1_1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f1_2", "", temp_str, 2048, filePath);
                result_data.f1_2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f1_3", "", temp_str, 2048, filePath);
                result_data.f1_3 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f2_1", "", temp_str, 2048, filePath);
                result_data.f2_1 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f2_2", "", temp_str, 2048, filePath);
                result_data.f2_2 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "f2_3", "", temp_str, 2048, filePath);
                result_data.f2_3 = temp_str.ToString();
                //标称惯量
                INIIO.GetPrivateProfileString("标定数据", "BCGL", "", temp_str, 2048, filePath);
                result_data.BCGL = temp_str.ToString();
                //实测惯量
                INIIO.GetPrivateProfileString("标定数据", "SCGL", "", temp_str, 2048, filePath);
                result_data.SCGL = temp_str.ToString();
                //误差
                INIIO.GetPrivateProfileString("标定数据", "WC", "", temp_str, 2048, filePath);
                result_data.WC = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取寄生功率标定结果（[标定数据]，键名与BDJsglData的成员同名）
        /// </summary>
        private bool ReadJsglData(string filePath, out BDJsglData result_data)
        {
            try
            {
                result_data = new BDJsglData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                double temp_value;
                INIIO.GetPrivateProfileString("标定数据", "DIW", "", temp_str, 2048, filePath);
                result_data.DIW = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "HxTime", "", temp_str, 2048, filePath);
                result_data.HxTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "JSGL", "", temp_str, 2048, filePath);
                result_data.JSGL = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "LX", "", temp_str, 2048, filePath);
                result_data.LX = temp_str.ToString();
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                //40km/h滑行时间
                INIIO.GetPrivateProfileString("标定数据", "ACDT40", "", temp_str, 2048, filePath);
                result_data.ACDT40 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //24km/h滑行时间
                INIIO.GetPrivateProfileString("标定数据", "ACDT24", "", temp_str, 2048, filePath);
                result_data.ACDT24 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //40km/h寄生功率
                INIIO.GetPrivateProfileString("标定数据", "PLHP40", "", temp_str, 2048, filePath);
                result_data.PLHP40 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //24km/h寄生功率
                INIIO.GetPrivateProfileString("标定数据", "PLHP24", "", temp_str, 2048, filePath);
                result_data.PLHP24 = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取加载滑行标定结果（[标定数据]，键名与BDJzhxData的成员同名）
        /// </summary>
        private bool ReadJzhxData(string filePath, out BDJzhxData result_data)
        {
            try
            {
                result_data = new BDJzhxData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                double temp_value;
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "HXQJ", "", temp_str, 2048, filePath);
                result_data.HXQJ = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "MYSD", "", temp_str, 2048, filePath);
                result_data.MYSD = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "IHP", "", temp_str, 2048, filePath);
                result_data.IHP = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "PLHP", "", temp_str, 2048, filePath);
                result_data.PLHP = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "ACDT", "", temp_str, 2048, filePath);
                result_data.ACDT = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "CCDT", "", temp_str, 2048, filePath);
                result_data.CCDT = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "WC", "", temp_str, 2048, filePath);
                result_data.WC = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "LX", "", temp_str, 2048, filePath);
                result_data.LX = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "DIW", "", temp_str, 2048, filePath);
                result_data.DIW = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                //判定
                INIIO.GetPrivateProfileString("标定数据", "PD", "", temp_str, 2048, filePath);
                result_data.PD = temp_str.ToString();
                //限值
                INIIO.GetPrivateProfileString("标定数据", "XZ", "", temp_str, 2048, filePath);
                result_data.XZ = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取变载荷滑行标定结果（[标定数据]，键名与BDBzhData的成员同名）
        /// </summary>
        private bool ReadBzhData(string filePath, out BDBzhData result_data)
        {
            try
            {
                result_data = new BDBzhData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                //开始时间
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                //滑行区间
                INIIO.GetPrivateProfileString("标定数据", "HXQJ", "", temp_str, 2048, filePath);
                result_data.HXQJ = temp_str.ToString();
                //实际滑行时间
                INIIO.GetPrivateProfileString("标定数据", "ACDT", "", temp_str, 2048, filePath);
                result_data.ACDT = temp_str.ToString();
                //理论滑行时间
                INIIO.GetPrivateProfileString("标定数据", "CCDT", "", temp_str, 2048, filePath);
                result_data.CCDT = temp_str.ToString();
                //误差
                INIIO.GetPrivateProfileString("标定数据", "WC", "", temp_str, 2048, filePath);
                result_data.WC = temp_str.ToString();
                //判定
                INIIO.GetPrivateProfileString("标定数据", "PD", "", temp_str, 2048, filePath);
                result_data.PD = temp_str.ToString();
                //惯量
                INIIO.GetPrivateProfileString("标定数据", "DIW", "", temp_str, 2048, filePath);
                result_data.DIW = temp_str.ToString();
                //总滑行时间
                INIIO.GetPrivateProfileString("标定数据", "ZHXSJ", "", temp_str, 2048, filePath);
                result_data.ZHXSJ = temp_str.ToString();
                //限值
                INIIO.GetPrivateProfileString("标定数据", "XZ", "", temp_str, 2048, filePath);
                result_data.XZ = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取响应时间标定结果（[标定数据]，键名与BDXysjData的成员同名）
        /// </summary>
        private bool ReadXysjData(string filePath, out BDXysjData result_data)
        {
            try
            {
                result_data = new BDXysjData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "BDJG", "", temp_str, 2048, filePath);
                result_data.BDJG = temp_str.ToString();
                //标志
                INIIO.GetPrivateProfileString("标定数据", "BZ", "", temp_str, 2048, filePath);
                result_data.BZ = temp_str.ToString();
                //开始时间
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                //项目
                INIIO.GetPrivateProfileString("标定数据", "XM", "", temp_str, 2048, filePath);
                result_data.XM = temp_str.ToString();
                //速度
                INIIO.GetPrivateProfileString("标定数据", "SD", "", temp_str, 2048, filePath);
                result_data.SD = temp_str.ToString();
                //初载荷
                INIIO.GetPrivateProfileString("标定数据", "CZH", "", temp_str, 2048, filePath);
                result_data.CZH = temp_str.ToString();
                //初扭力
                INIIO.GetPrivateProfileString("标定数据", "CNL", "", temp_str, 2048, filePath);
                result_data.CNL = temp_str.ToString();
                //末载荷
                INIIO.GetPrivateProfileString("标定数据", "MZH", "", temp_str, 2048, filePath);
                result_data.MZH = temp_str.ToString();
                //末扭力
                INIIO.GetPrivateProfileString("标定数据", "MNL", "", temp_str, 2048, filePath);
                result_data.MNL = temp_str.ToString();
                //响应时间
                INIIO.GetPrivateProfileString("标定数据", "XYSJ", "", temp_str, 2048, filePath);
                result_data.XYSJ = temp_str.ToString();
                //稳定时间
                INIIO.GetPrivateProfileString("标定数据", "WDSJ", "", temp_str, 2048, filePath);
                result_data.WDSJ = temp_str.ToString();
                //响应时间限值
                INIIO.GetPrivateProfileString("标定数据", "XYSJXZ", "", temp_str, 2048, filePath);
                result_data.XYSJXZ = temp_str.ToString();
                //稳定时间限值
                INIIO.GetPrivateProfileString("标定数据", "WDSJXZ", "", temp_str, 2048, filePath);
                result_data.WDSJXZ = temp_str.ToString();
                //响应时间判定
                INIIO.GetPrivateProfileString("标定数据", "XYSJPD", "", temp_str, 2048, filePath);
                result_data.XYSJPD = temp_str.ToString();
                //稳定时间判定
                INIIO.GetPrivateProfileString("标定数据", "WDSJPD", "", temp_str, 2048, filePath);
                result_data.WDSJPD = temp_str.ToString();
                //最大扭力
                INIIO.GetPrivateProfileString("标定数据", "ZDNL", "", temp_str, 2048, filePath);
                result_data.ZDNL = temp_str.ToString();
                //最大扭力限值
                INIIO.GetPrivateProfileString("标定数据", "ZDNLXZ", "", temp_str, 2048, filePath);
                result_data.ZDNLXZ = temp_str.ToString();
                //最大扭力判定
                INIIO.GetPrivateProfileString("标定数据", "ZDNLPD", "", temp_str, 2048, filePath);
                result_data.ZDNLPD = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取废气仪标定结果（[标定数据]，键名与BDFqyData的成员同名）
        /// </summary>
        private bool ReadFqyData(string filePath, out BDFqyData result_data)
        {
            try
            {
                result_data = new BDFqyData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                INIIO.GetPrivateProfileString("标定数据", "Bdjg", "", temp_str, 2048, filePath);
                result_data.Bdjg = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Starttime", "", temp_str, 2048, filePath);
                result_data.Starttime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Pef", "", temp_str, 2048, filePath);
                result_data.Pef = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "C3H8", "", temp_str, 2048, filePath);
                result_data.C3H8 = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Hcclz", "", temp_str, 2048, filePath);
                result_data.Hcclz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Hcpc", "", temp_str, 2048, filePath);
                result_data.Hcpc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Hcabswc", "", temp_str, 2048, filePath);
                result_data.Hcabswc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Cobz", "", temp_str, 2048, filePath);
                result_data.Cobz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Coclz", "", temp_str, 2048, filePath);
                result_data.Coclz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Copc", "", temp_str, 2048, filePath);
                result_data.Copc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Coabswc", "", temp_str, 2048, filePath);
                result_data.Coabswc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2bz", "", temp_str, 2048, filePath);
                result_data.Co2bz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2clz", "", temp_str, 2048, filePath);
                result_data.Co2clz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2pc", "", temp_str, 2048, filePath);
                result_data.Co2pc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2abswc", "", temp_str, 2048, filePath);
                result_data.Co2abswc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Nobz", "", temp_str, 2048, filePath);
                result_data.Nobz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Noclz", "", temp_str, 2048, filePath);
                result_data.Noclz = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Nopc", "", temp_str, 2048, filePath);
                result_data.Nopc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Noabswc", "", temp_str, 2048, filePath);
                result_data.Noabswc = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "Endtime", "", temp_str, 2048, filePath);
                result_data.Endtime = temp_str.ToString();
                //高低校准
                INIIO.GetPrivateProfileString("标定数据", "Gdjz", "", temp_str, 2048, filePath);
                result_data.Gdjz = temp_str.ToString();
                //HC标值
                INIIO.GetPrivateProfileString("标定数据", "Hcbz", "", temp_str, 2048, filePath);
                result_data.Hcbz = temp_str.ToString();
                //O2标值
                INIIO.GetPrivateProfileString("标定数据", "O2bz", "", temp_str, 2048, filePath);
                result_data.O2bz = temp_str.ToString();
                //O2测量值
                INIIO.GetPrivateProfileString("标定数据", "O2clz", "", temp_str, 2048, filePath);
                result_data.O2clz = temp_str.ToString();
                //CO T90
                INIIO.GetPrivateProfileString("标定数据", "COT90", "", temp_str, 2048, filePath);
                result_data.COT90 = temp_str.ToString();
                //CO T10
                INIIO.GetPrivateProfileString("标定数据", "COT10", "", temp_str, 2048, filePath);
                result_data.COT10 = temp_str.ToString();
                //NO T90
                INIIO.GetPrivateProfileString("标定数据", "NOT90", "", temp_str, 2048, filePath);
                result_data.NOT90 = temp_str.ToString();
                //NO T10
                INIIO.GetPrivateProfileString("标定数据", "NOT10", "", temp_str, 2048, filePath);
                result_data.NOT10 = temp_str.ToString();
                //NO2 T90
                INIIO.GetPrivateProfileString("标定数据", "NO2T90", "", temp_str, 2048, filePath);
                result_data.NO2T90 = temp_str.ToString();
                //NO2 T10
                INIIO.GetPrivateProfileString("标定数据", "NO2T10", "", temp_str, 2048, filePath);
                result_data.NO2T10 = temp_str.ToString();
                //O2 T90
                INIIO.GetPrivateProfileString("标定数据", "O2T90", "", temp_str, 2048, filePath);
                result_data.O2T90 = temp_str.ToString();
                //O2 T10
                INIIO.GetPrivateProfileString("标定数据", "O2T10", "", temp_str, 2048, filePath);
                result_data.O2T10 = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取烟度计标定结果（[标定数据]，键名与BDYdjData的成员同名）
        /// </summary>
        private bool ReadYdjData(string filePath, out BDYdjData result_data)
        {
            try
            {
                result_data = new BDYdjData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "Bdjg", "", temp_str, 2048, filePath);
                result_data.Bdjg = temp_str.ToString();
                //开始时间
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                //标准值1
                INIIO.GetPrivateProfileString("标定数据", "Bzz1", "", temp_str, 2048, filePath);
                result_data.Bzz1 = temp_str.ToString();
                //实测值1
                INIIO.GetPrivateProfileString("标定数据", "Scz1", "", temp_str, 2048, filePath);
                result_data.Scz1 = temp_str.ToString();
                //绝对误差1
                INIIO.GetPrivateProfileString("标定数据", "Jdwc1", "", temp_str, 2048, filePath);
                result_data.Jdwc1 = temp_str.ToString();
                //相对误差1
                INIIO.GetPrivateProfileString("标定数据", "Xdwc1", "", temp_str, 2048, filePath);
                result_data.Xdwc1 = temp_str.ToString();
                //判定1
                INIIO.GetPrivateProfileString("标定数据", "Pd1", "", temp_str, 2048, filePath);
                result_data.Pd1 = temp_str.ToString();
                //标准值2
                INIIO.GetPrivateProfileString("标定数据", "Bzz2", "", temp_str, 2048, filePath);
                result_data.Bzz2 = temp_str.ToString();
                //实测值2
                INIIO.GetPrivateProfileString("标定数据", "Scz2", "", temp_str, 2048, filePath);
                result_data.Scz2 = temp_str.ToString();
                //绝对误差2
                INIIO.GetPrivateProfileString("标定数据", "Jdwc2", "", temp_str, 2048, filePath);
                result_data.Jdwc2 = temp_str.ToString();
                //相对误差2
                INIIO.GetPrivateProfileString("标定数据", "Xdwc2", "", temp_str, 2048, filePath);
                result_data.Xdwc2 = temp_str.ToString();
                //判定2
                INIIO.GetPrivateProfileString("标定数据", "Pd2", "", temp_str, 2048, filePath);
                result_data.Pd2 = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取流量计标定结果（[标定数据]，键名与BDLljData的成员同名）
        /// </summary>
        private bool ReadLljData(string filePath, out BDLljData result_data)
        {
            try
            {
                result_data = new BDLljData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                double temp_value;
                INIIO.GetPrivateProfileString("标定数据", "Bdjg", "", temp_str, 2048, filePath);
                result_data.Bdjg = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "O2glcbz", "", temp_str, 2048, filePath);
                result_data.O2glcbz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "O2glcclz", "", temp_str, 2048, filePath);
                result_data.O2glcclz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "O2glcwc", "", temp_str, 2048, filePath);
                result_data.O2glcwc = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "O2dlcbz", "", temp_str, 2048, filePath);
                result_data.O2dlcbz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "O2dlcclz", "", temp_str, 2048, filePath);
                result_data.O2dlcclz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "O2dlcwc", "", temp_str, 2048, filePath);
                result_data.O2dlcwc = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取气象站标定结果（[标定数据]，键名与BDQxzData的成员同名）
        /// </summary>
        private bool ReadQxzData(string filePath, out BDQxzData result_data)
        {
            try
            {
                result_data = new BDQxzData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                //标定结果
                INIIO.GetPrivateProfileString("标定数据", "Bdjg", "", temp_str, 2048, filePath);
                result_data.Bdjg = temp_str.ToString();
                //开始时间
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                //结束时间
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                //标准温度
                INIIO.GetPrivateProfileString("标定数据", "Bzwd", "", temp_str, 2048, filePath);
                result_data.Bzwd = temp_str.ToString();
                //实测温度
                INIIO.GetPrivateProfileString("标定数据", "Scwd", "", temp_str, 2048, filePath);
                result_data.Scwd = temp_str.ToString();
                //温度误差
                INIIO.GetPrivateProfileString("标定数据", "Wdwc", "", temp_str, 2048, filePath);
                result_data.Wdwc = temp_str.ToString();
                //标准湿度
                INIIO.GetPrivateProfileString("标定数据", "Bzsd", "", temp_str, 2048, filePath);
                result_data.Bzsd = temp_str.ToString();
                //实测湿度
                INIIO.GetPrivateProfileString("标定数据", "Scsd", "", temp_str, 2048, filePath);
                result_data.Scsd = temp_str.ToString();
                //湿度误差
                INIIO.GetPrivateProfileString("标定数据", "Sdwc", "", temp_str, 2048, filePath);
                result_data.Sdwc = temp_str.ToString();
                //标准大气压
                INIIO.GetPrivateProfileString("标定数据", "Bzdqy", "", temp_str, 2048, filePath);
                result_data.Bzdqy = temp_str.ToString();
                //实测大气压
                INIIO.GetPrivateProfileString("标定数据", "Scdqy", "", temp_str, 2048, filePath);
                result_data.Scdqy = temp_str.ToString();
                //大气压误差
                INIIO.GetPrivateProfileString("标定数据", "Dqywc", "", temp_str, 2048, filePath);
                result_data.Dqywc = temp_str.ToString();
                //温度判定
                INIIO.GetPrivateProfileString("标定数据", "Wdpd", "", temp_str, 2048, filePath);
                result_data.Wdpd = temp_str.ToString();
                //湿度判定
                INIIO.GetPrivateProfileString("标定数据", "Sdpd", "", temp_str, 2048, filePath);
                result_data.Sdpd = temp_str.ToString();
                //大气压判定
                INIIO.GetPrivateProfileString("标定数据", "Dqypd", "", temp_str, 2048, filePath);
                result_data.Dqypd = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }

        /// <summary>
        /// 从标定数据文件读取氮氧分析仪标定结果（[标定数据]，键名与ZjNOxDlcData的成员同名）
        /// </summary>
        private bool ReadNOxFxyData(string filePath, out ZjNOxDlcData result_data)
        {
            try
            {
                result_data = new ZjNOxDlcData();
                StringBuilder temp_str = new StringBuilder();
                temp_str.Length = 2048;
                double temp_value;
                INIIO.GetPrivateProfileString("标定数据", "Bdjg", "", temp_str, 2048, filePath);
                result_data.Bdjg = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "StartTime", "", temp_str, 2048, filePath);
                result_data.StartTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "EndTime", "", temp_str, 2048, filePath);
                result_data.EndTime = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2Relwc", "", temp_str, 2048, filePath);
                result_data.Co2Relwc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "NoRelwc", "", temp_str, 2048, filePath);
                result_data.NoRelwc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "No2Pc", "", temp_str, 2048, filePath);
                result_data.No2Pc = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2Pd", "", temp_str, 2048, filePath);
                result_data.Co2Pd = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "NoPd", "", temp_str, 2048, filePath);
                result_data.NoPd = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "No2Pd", "", temp_str, 2048, filePath);
                result_data.No2Pd = temp_str.ToString();
                INIIO.GetPrivateProfileString("标定数据", "Co2Bz", "", temp_str, 2048, filePath);
                result_data.Co2Bz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "NoBz", "", temp_str, 2048, filePath);
                result_data.NoBz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "No2Bz", "", temp_str, 2048, filePath);
                result_data.No2Bz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "Co2Clz", "", temp_str, 2048, filePath);
                result_data.Co2Clz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "NoClz", "", temp_str, 2048, filePath);
                result_data.NoClz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                INIIO.GetPrivateProfileString("标定数据", "No2Clz", "", temp_str, 2048, filePath);
                result_data.No2Clz = double.TryParse(temp_str.ToString().Trim(), out temp_value) ? temp_value : 0;
                //类型
                INIIO.GetPrivateProfileString("标定数据", "LX", "", temp_str, 2048, filePath);
                result_data.LX = temp_str.ToString();
                //标准气瓶编号
                INIIO.GetPrivateProfileString("标定数据", "BqNo", "", temp_str, 2048, filePath);
                result_data.BqNo = temp_str.ToString();
                //CO2绝对误差
                INIIO.GetPrivateProfileString("标定数据", "Co2Abswc", "", temp_str, 2048, filePath);
                result_data.Co2Abswc = temp_str.ToString();
                //CO2绝对误差限值
                INIIO.GetPrivateProfileString("标定数据", "Co2Absxz", "", temp_str, 2048, filePath);
                result_data.Co2Absxz = temp_str.ToString();
                //CO2相对误差限值
                INIIO.GetPrivateProfileString("标定数据", "Co2Relxz", "", temp_str, 2048, filePath);
                result_data.Co2Relxz = temp_str.ToString();
                //NO绝对误差
                INIIO.GetPrivateProfileString("标定数据", "NoAbswc", "", temp_str, 2048, filePath);
                result_data.NoAbswc = temp_str.ToString();
                //NO绝对误差限值
                INIIO.GetPrivateProfileString("标定数据", "NoAbsxz", "", temp_str, 2048, filePath);
                result_data.NoAbsxz = temp_str.ToString();
                //NO相对误差限值
                INIIO.GetPrivateProfileString("标定数据", "NoRelxz", "", temp_str, 2048, filePath);
                result_data.NoRelxz = temp_str.ToString();
                //NO2绝对误差
                INIIO.GetPrivateProfileString("标定数据", "No2Abswc", "", temp_str, 2048, filePath);
                result_data.No2Abswc = temp_str.ToString();
                //NO2绝对误差限值
                INIIO.GetPrivateProfileString("标定数据", "No2Absxz", "", temp_str, 2048, filePath);
                result_data.No2Absxz = temp_str.ToString();
                //NO2相对误差限值
                INIIO.GetPrivateProfileString("标定数据", "No2Relxz", "", temp_str, 2048, filePath);
                result_data.No2Relxz = temp_str.ToString();
                return true;
            }
            catch
            {
                result_data = null;
                return false;
            }
        }
    }
}
