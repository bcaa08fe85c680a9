/*
 * Reads finished calibration results back from a data file into the result objects of SYS_MODEL,
 * one reader per device type. Every reader opens the [标定数据] section through iniSection and copies
 * each key into the field of the same name, using number for numeric fields and text for the rest.
 * Two readers hand the whole section to iniSection's own readJzhx and readNOxDlc. Any exception
 * while opening or reading makes the reader set its out value to null and return false, so a
 * caller must test the returned bool before touching the data.
 */
using System.Windows.Forms;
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
                // The object is created inside the try, so if any later key throws, the
                // half-filled object is dropped and the caller gets null instead.
                result_data = new BDNlData();
                // Each reader builds its own iniSection from the path and section name; no reader
                // state is shared between calls.
                iniSection r = new iniSection(filePath, "标定数据");
                result_data.BDJG = r.text("BDJG");
                result_data.StartTime = r.text("StartTime");
                // The five standard and measured values and the relative errors are read with
                // number, while the absolute errors JDWC1 to JDWC5 are read with text, so BDNlData
                // mixes field types across these groups.
                result_data.BZZ1 = r.number("BZZ1");
                result_data.BZZ2 = r.number("BZZ2");
                result_data.BZZ3 = r.number("BZZ3");
                result_data.BZZ4 = r.number("BZZ4");
                result_data.BZZ5 = r.number("BZZ5");
                result_data.SCZ1 = r.number("SCZ1");
                result_data.SCZ2 = r.number("SCZ2");
                result_data.SCZ3 = r.number("SCZ3");
                result_data.SCZ4 = r.number("SCZ4");
                result_data.SCZ5 = r.number("SCZ5");
                result_data.JDWC1 = r.text("JDWC1");
                result_data.JDWC2 = r.text("JDWC2");
                result_data.JDWC3 = r.text("JDWC3");
                result_data.JDWC4 = r.text("JDWC4");
                result_data.JDWC5 = r.text("JDWC5");
                result_data.XDWC1 = r.number("XDWC1");
                result_data.XDWC2 = r.number("XDWC2");
                result_data.XDWC3 = r.number("XDWC3");
                result_data.XDWC4 = r.number("XDWC4");
                result_data.XDWC5 = r.number("XDWC5");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                return true;
            }
            catch
            {
                // An out parameter must be assigned on every path, so the failure path sets it to
                // null before returning false.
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
                iniSection r = new iniSection(filePath, "标定数据");
                result_data.BDJG = r.text("BDJG");
                result_data.StartTime = r.text("StartTime");
                // Unlike torque, every speed field, including the standard and measured values, is
                // read with text, and only three points are read.
                result_data.BZZ1 = r.text("BZZ1");
                result_data.BZZ2 = r.text("BZZ2");
                result_data.BZZ3 = r.text("BZZ3");
                result_data.SCZ1 = r.text("SCZ1");
                result_data.SCZ2 = r.text("SCZ2");
                result_data.SCZ3 = r.text("SCZ3");
                result_data.JDWC1 = r.text("JDWC1");
                result_data.JDWC2 = r.text("JDWC2");
                result_data.JDWC3 = r.text("JDWC3");
                result_data.XDWC1 = r.text("XDWC1");
                result_data.XDWC2 = r.text("XDWC2");
                result_data.XDWC3 = r.text("XDWC3");
                // No EndTime is read for speed, so the returned object's EndTime is not set by
                // this reader.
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
                iniSection r = new iniSection(filePath, "标定数据");
                //标定结果
                result_data.BDJG = r.text("BDJG");
                //开始时间
                result_data.StartTime = r.text("StartTime");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                // f1, f2, v1 and v2 are single keys, while ACD1, ACD2, DIW, f1 and f2 each also
                // have three numbered runs, _1 to _3. The aggregate ACD1, ACD2 and DIW are
                // separate keys read alongside their runs, not computed here.
                result_data.f1 = r.text("f1");
                result_data.f2 = r.text("f2");
                result_data.v1 = r.text("v1");
                result_data.v2 = r.text("v2");
                result_data.ACD1_1 = r.text("ACD1_1");
                result_data.ACD1_2 = r.text("ACD1_2");
                result_data.ACD1_3 = r.text("ACD1_3");
                result_data.ACD1 = r.text("ACD1");
                result_data.ACD2_1 = r.text("ACD2_1");
                result_data.ACD2_2 = r.text("ACD2_2");
                result_data.ACD2_3 = r.text("ACD2_3");
                result_data.ACD2 = r.text("ACD2");
                result_data.DIW_1 = r.text("DIW_1");
                result_data.DIW_2 = r.text("DIW_2");
                result_data.DIW_3 = r.text("DIW_3");
                result_data.DIW = r.text("DIW");
                result_data.f1_1 = r.text("f1_1");
                result_data.f1_2 = r.text("f1_2");
                result_data.f1_3 = r.text("f1_3");
                result_data.f2_1 = r.text("f2_1");
                result_data.f2_2 = r.text("f2_2");
                result_data.f2_3 = r.text("f2_3");
                //标称惯量
                result_data.BCGL = r.text("BCGL");
                //实测惯量
                result_data.SCGL = r.text("SCGL");
                //误差
                result_data.WC = r.text("WC");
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
                iniSection r = new iniSection(filePath, "标定数据");
                // DIW is read as a number, while HxTime, JSGL and LX below stay text.
                result_data.DIW = r.number("DIW");
                result_data.StartTime = r.text("StartTime");
                result_data.EndTime = r.text("EndTime");
                result_data.HxTime = r.text("HxTime");
                result_data.JSGL = r.text("JSGL");
                result_data.LX = r.text("LX");
                //标定结果
                result_data.BDJG = r.text("BDJG");
                //40km/h滑行时间
                result_data.ACDT40 = r.number("ACDT40");
                //24km/h滑行时间
                result_data.ACDT24 = r.number("ACDT24");
                //40km/h寄生功率
                result_data.PLHP40 = r.number("PLHP40");
                //24km/h寄生功率
                result_data.PLHP24 = r.number("PLHP24");
                // The 40 and 24 km/h coast-down times and parasitic powers are read as numbers
                // just before this return, unlike the text fields above.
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
                // The key-by-key mapping lives in iniSection.readJzhx; any exception it throws
                // takes the same null-and-false path as the other readers.
                result_data = new iniSection(filePath, "标定数据").readJzhx();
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
                iniSection r = new iniSection(filePath, "标定数据");
                //标定结果
                result_data.BDJG = r.text("BDJG");
                //开始时间
                result_data.StartTime = r.text("StartTime");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                //滑行区间
                result_data.HXQJ = r.text("HXQJ");
                //实际滑行时间
                result_data.ACDT = r.text("ACDT");
                //理论滑行时间
                result_data.CCDT = r.text("CCDT");
                //误差
                result_data.WC = r.text("WC");
                //判定
                result_data.PD = r.text("PD");
                //惯量
                result_data.DIW = r.text("DIW");
                //总滑行时间
                result_data.ZHXSJ = r.text("ZHXSJ");
                //限值
                result_data.XZ = r.text("XZ");
                // Every field of BDBzhData, including the times, errors, verdict PD and limit XZ,
                // is read as text, and reaching this line means no key read threw. How an absent
                // key is treated is left to iniSection.text.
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
                // All nineteen fields, including the limits and pass or fail verdicts for response
                // time, settling time and maximum torque, are copied as stored strings; the reader
                // recomputes no verdict.
                iniSection r = new iniSection(filePath, "标定数据");
                //标定结果
                result_data.BDJG = r.text("BDJG");
                //标志
                result_data.BZ = r.text("BZ");
                //开始时间
                result_data.StartTime = r.text("StartTime");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                //项目
                result_data.XM = r.text("XM");
                //速度
                result_data.SD = r.text("SD");
                //初载荷
                result_data.CZH = r.text("CZH");
                //初扭力
                result_data.CNL = r.text("CNL");
                //末载荷
                result_data.MZH = r.text("MZH");
                //末扭力
                result_data.MNL = r.text("MNL");
                //响应时间
                result_data.XYSJ = r.text("XYSJ");
                //稳定时间
                result_data.WDSJ = r.text("WDSJ");
                //响应时间限值
                result_data.XYSJXZ = r.text("XYSJXZ");
                //稳定时间限值
                result_data.WDSJXZ = r.text("WDSJXZ");
                //响应时间判定
                result_data.XYSJPD = r.text("XYSJPD");
                //稳定时间判定
                result_data.WDSJPD = r.text("WDSJPD");
                //最大扭力
                result_data.ZDNL = r.text("ZDNL");
                //最大扭力限值
                result_data.ZDNLXZ = r.text("ZDNLXZ");
                //最大扭力判定
                result_data.ZDNLPD = r.text("ZDNLPD");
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
                iniSection r = new iniSection(filePath, "标定数据");
                // Keys here follow BDFqyData's own member spelling, such as Bdjg and Starttime,
                // rather than the BDJG and StartTime used by the dynamometer readers.
                result_data.Bdjg = r.text("Bdjg");
                result_data.Starttime = r.text("Starttime");
                result_data.Pef = r.text("Pef");
                result_data.C3H8 = r.text("C3H8");
                // The HC group has no standard key in this run of lines; Hcbz is read further
                // down, together with the O2 values and the T90 and T10 response times.
                result_data.Hcclz = r.text("Hcclz");
                result_data.Hcpc = r.text("Hcpc");
                result_data.Hcabswc = r.text("Hcabswc");
                // CO, CO2 and NO each contribute four keys in the same order: standard, measured,
                // deviation and absolute error.
                result_data.Cobz = r.text("Cobz");
                result_data.Coclz = r.text("Coclz");
                result_data.Copc = r.text("Copc");
                result_data.Coabswc = r.text("Coabswc");
                result_data.Co2bz = r.text("Co2bz");
                result_data.Co2clz = r.text("Co2clz");
                result_data.Co2pc = r.text("Co2pc");
                result_data.Co2abswc = r.text("Co2abswc");
                result_data.Nobz = r.text("Nobz");
                result_data.Noclz = r.text("Noclz");
                result_data.Nopc = r.text("Nopc");
                result_data.Noabswc = r.text("Noabswc");
                //结束时间
                result_data.Endtime = r.text("Endtime");
                //高低校准
                result_data.Gdjz = r.text("Gdjz");
                //HC标值
                result_data.Hcbz = r.text("Hcbz");
                //O2标值
                result_data.O2bz = r.text("O2bz");
                //O2测量值
                result_data.O2clz = r.text("O2clz");
                //CO T90
                result_data.COT90 = r.text("COT90");
                //CO T10
                result_data.COT10 = r.text("COT10");
                //NO T90
                result_data.NOT90 = r.text("NOT90");
                //NO T10
                result_data.NOT10 = r.text("NOT10");
                //NO2 T90
                result_data.NO2T90 = r.text("NO2T90");
                //NO2 T10
                result_data.NO2T10 = r.text("NO2T10");
                //O2 T90
                result_data.O2T90 = r.text("O2T90");
                //O2 T10
                result_data.O2T10 = r.text("O2T10");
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
                // Two test points are read, each with standard value, measured value, absolute
                // error, relative error and verdict, all as text.
                iniSection r = new iniSection(filePath, "标定数据");
                //标定结果
                result_data.Bdjg = r.text("Bdjg");
                //开始时间
                result_data.StartTime = r.text("StartTime");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                //标准值1
                result_data.Bzz1 = r.text("Bzz1");
                //实测值1
                result_data.Scz1 = r.text("Scz1");
                //绝对误差1
                result_data.Jdwc1 = r.text("Jdwc1");
                //相对误差1
                result_data.Xdwc1 = r.text("Xdwc1");
                //判定1
                result_data.Pd1 = r.text("Pd1");
                //标准值2
                result_data.Bzz2 = r.text("Bzz2");
                //实测值2
                result_data.Scz2 = r.text("Scz2");
                //绝对误差2
                result_data.Jdwc2 = r.text("Jdwc2");
                //相对误差2
                result_data.Xdwc2 = r.text("Xdwc2");
                //判定2
                result_data.Pd2 = r.text("Pd2");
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
                iniSection r = new iniSection(filePath, "标定数据");
                result_data.Bdjg = r.text("Bdjg");
                result_data.StartTime = r.text("StartTime");
                // Only the high- and low-point O2 standard, measured and error values are read, as
                // numbers. No EndTime is read here, so that field is left unset.
                result_data.O2glcbz = r.number("O2glcbz");
                result_data.O2glcclz = r.number("O2glcclz");
                result_data.O2glcwc = r.number("O2glcwc");
                result_data.O2dlcbz = r.number("O2dlcbz");
                result_data.O2dlcclz = r.number("O2dlcclz");
                result_data.O2dlcwc = r.number("O2dlcwc");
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
                // Temperature, humidity and pressure each come as standard, measured, error and
                // verdict, all read as text.
                iniSection r = new iniSection(filePath, "标定数据");
                //标定结果
                result_data.Bdjg = r.text("Bdjg");
                //开始时间
                result_data.StartTime = r.text("StartTime");
                //结束时间
                result_data.EndTime = r.text("EndTime");
                //标准温度
                result_data.Bzwd = r.text("Bzwd");
                //实测温度
                result_data.Scwd = r.text("Scwd");
                //温度误差
                result_data.Wdwc = r.text("Wdwc");
                //标准湿度
                result_data.Bzsd = r.text("Bzsd");
                //实测湿度
                result_data.Scsd = r.text("Scsd");
                //湿度误差
                result_data.Sdwc = r.text("Sdwc");
                //标准大气压
                result_data.Bzdqy = r.text("Bzdqy");
                //实测大气压
                result_data.Scdqy = r.text("Scdqy");
                //大气压误差
                result_data.Dqywc = r.text("Dqywc");
                //温度判定
                result_data.Wdpd = r.text("Wdpd");
                //湿度判定
                result_data.Sdpd = r.text("Sdpd");
                //大气压判定
                result_data.Dqypd = r.text("Dqypd");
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
                // The mapping lives in iniSection.readNOxDlc, and the result type is ZjNOxDlcData
                // rather than a BD class; exceptions from it take the same failure path.
                result_data = new iniSection(filePath, "标定数据").readNOxDlc();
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
