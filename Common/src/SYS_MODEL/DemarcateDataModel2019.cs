/*
 * Flattens each kind of calibration result into one uniform row. Every public constructor takes
 * station, line, device and operator and chains to the private constructor with a fixed BDLX type
 * code. Most then copy the start time, end time and result, and all spread the item's values over
 * Data1 to Data35 through setData. Positions are fixed per kind, so what a slot means depends on
 * BDLX, and unfilled slots stay null. Calibration queries filter on BDLX, so changing a code or a
 * position changes how saved records are read.
 */
using System;

namespace SYS_MODEL
{
    /// <summary>
    /// 标定数据（2019版）：一次标定一条记录，各项数据按记录界面的列顺序存放在Data1～Data35中（多点数据以逗号分隔）
    /// </summary>
    public class DemarcateDataModel2019
    {
        public string JCZBH;//检测站编号
        public string JCGWH;//检测线号
        public string SBBH;//设备编号
        public string BDLX;//标定记录类型代码（记录查询所用代码）
        public string KSSJ;//开始时间
        public string JSSJ;//结束时间
        public string Data1;
        public string Data2;
        public string Data3;
        public string Data4;
        public string Data5;
        public string Data6;
        public string Data7;
        public string Data8;
        public string Data9;
        public string Data10;
        public string Data11;
        public string Data12;
        public string Data13;
        public string Data14;
        public string Data15;
        public string Data16;
        public string Data17;
        public string Data18;
        public string Data19;
        public string Data20;
        public string Data21;
        public string Data22;
        public string Data23;
        public string Data24;
        public string Data25;
        public string Data26;
        public string Data27;
        public string Data28;
        public string Data29;
        public string Data30;
        public string Data31;
        public string Data32;
        public string Data33;
        public string Data34;
        public string Data35;
        public string BDJG;//标定结果
        public string CZY;//操作员

        /// <summary>
        /// 标定结束时间
        /// </summary>
        public DateTime CheckTimeEnd
        {
            get
            {
                // Parses JSSJ. When JSSJ is null, empty or unparsable, the current time is
                // returned, so each read then gives a new value.
                DateTime time;
                return DateTime.TryParse(JSSJ, out time) ? time : DateTime.Now;
            }
        }

        /// <summary>
        /// Sets the identity fields that every kind shares. The public constructors pass a fixed
        /// BDLX code for each calibration kind.
        /// </summary>
        private DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdlx, string czy)
        {
            JCZBH = jczbh;
            JCGWH = jcgwh;
            SBBH = sbbh;
            BDLX = bdlx;
            CZY = czy;
        }

        /// <summary>
        /// 扭力标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDNlData data)
            : this(jczbh, jcgwh, sbbh, "23", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // The five points are gathered into arrays so that one loop can write them.
            double[] bzz = { data.BZZ1, data.BZZ2, data.BZZ3, data.BZZ4, data.BZZ5 };
            double[] scz = { data.SCZ1, data.SCZ2, data.SCZ3, data.SCZ4, data.SCZ5 };
            string[] jdwc = { data.JDWC1, data.JDWC2, data.JDWC3, data.JDWC4, data.JDWC5 };
            double[] xdwc = { data.XDWC1, data.XDWC2, data.XDWC3, data.XDWC4, data.XDWC5 };
            // Point i+1 takes seven slots starting at Data(1+7i): its index, standard value,
            // measured value, absolute error, relative error and two blanks. For i=4 that is
            // Data29 to Data35.
            for (int i = 0; i < 5; i++)
                setData(1 + i * 7, i + 1, bzz[i], scz[i], jdwc[i], xdwc[i], "", "");
        }

        /// <summary>
        /// 速度标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDSdData data)
            : this(jczbh, jcgwh, sbbh, "22", czy)
        {
            KSSJ = data.StartTime;
            // BDSdData has no end time, so the start time fills JSSJ as well and CheckTimeEnd
            // returns it.
            JSSJ = data.StartTime;
            BDJG = data.BDJG;
            string[] bzz = { data.BZZ1, data.BZZ2, data.BZZ3 };
            string[] scz = { data.SCZ1, data.SCZ2, data.SCZ3 };
            string[] jdwc = { data.JDWC1, data.JDWC2, data.JDWC3 };
            string[] xdwc = { data.XDWC1, data.XDWC2, data.XDWC3 };
            // Uses the same seven-slot layout as torque, but for three points, which fill Data1 to
            // Data21.
            for (int i = 0; i < 3; i++)
                setData(1 + i * 7, i + 1, bzz[i], scz[i], jdwc[i], xdwc[i], "", "");
        }

        /// <summary>
        /// 惯量测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDGlData data)
            : this(jczbh, jcgwh, sbbh, "28", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // Writing begins at Data2, so the 25 values fill Data2 to Data26 and this constructor
            // does not set Data1.
            setData(2, data.f1, data.f2, data.v1, data.v2,
                data.ACD1_1, data.ACD1_2, data.ACD1_3, data.ACD1, data.ACD2_1, data.ACD2_2, data.ACD2_3, data.ACD2,
                data.DIW_1, data.DIW_2, data.DIW_3, data.DIW, data.f1_1, data.f1_2, data.f1_3, data.f2_1, data.f2_2, data.f2_3,
                data.BCGL, data.SCGL, data.WC);
        }

        /// <summary>
        /// 寄生功率（附加损耗）测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDJsglData data)
            : this(jczbh, jcgwh, sbbh, "21", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // LX, HxTime and JSGL go to Data1, Data4 and Data5 with blanks between them, and Data6
            // is written blank.
            setData(1, data.LX, "", "", data.HxTime, data.JSGL, "");
            // A second run of writes starts at Data11 for DIW and the two times, and this
            // constructor does not set Data7 to Data10.
            setData(11, data.DIW, data.StartTime, data.EndTime);
        }

        /// <summary>
        /// 加载滑行测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDJzhxData data)
            : this(jczbh, jcgwh, sbbh, "20", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // Fourteen values fill Data1 to Data14. PLHP goes to Data4 ahead of IHP in Data5,
            // Data11 is blank, and XZ lands in Data12.
            setData(1, data.LX, data.HXQJ, data.MYSD, data.PLHP, data.IHP, data.ACDT, data.CCDT, data.WC, data.PD, data.DIW, "", data.XZ, data.StartTime, data.EndTime);
        }

        /// <summary>
        /// 变载荷滑行测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDBzhData data)
            : this(jczbh, jcgwh, sbbh, "29", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // Eight values in field order fill Data1 to Data8.
            setData(1, data.HXQJ, data.ACDT, data.CCDT, data.WC, data.PD, data.DIW, data.ZHXSJ, data.XZ);
        }

        /// <summary>
        /// 响应时间测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDXysjData data)
            : this(jczbh, jcgwh, sbbh, "30", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.BDJG;
            // Fifteen values fill Data1 to Data15, from XM to ZDNLPD.
            setData(1, data.XM, data.SD, data.CZH, data.CNL, data.MZH, data.MNL, data.XYSJ, data.WDSJ, data.XYSJXZ, data.WDSJXZ,
                data.XYSJPD, data.WDSJPD, data.ZDNL, data.ZDNLXZ, data.ZDNLPD);
        }

        /// <summary>
        /// 吸收功率测试
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDXsglData data)
            : this(jczbh, jcgwh, sbbh, "32", czy)
        {
            // Only the Data slots are set here, so KSSJ, JSSJ and BDJG stay null and CheckTimeEnd
            // falls back to the current time. Run n occupies Data(3n-2) to Data(3n) as time, data
            // and result.
            setData(1, data.testtime1, data.testdata1, data.testpd1, data.testtime2, data.testdata2, data.testpd2,
                data.testtime3, data.testdata3, data.testpd3, data.testtime4, data.testdata4, data.testpd4,
                data.testtime5, data.testdata5, data.testpd5, data.testtime6, data.testdata6, data.testpd6,
                data.testtime7, data.testdata7, data.testpd7, data.testtime8, data.testdata8, data.testpd8,
                data.testtime9, data.testdata9, data.testpd9, data.testtime10, data.testdata10, data.testpd10);
        }

        /// <summary>
        /// 废气仪标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDFqyData data)
            : this(jczbh, jcgwh, sbbh, "24", czy)
        {
            KSSJ = data.Starttime;
            JSSJ = data.Endtime;
            BDJG = data.Bdjg;
            // All 35 slots are written. C3H8 and Pef go in Data2 and Data3 and Gdjz in Data5. HC,
            // NO, CO and CO2 then each get a seven-slot block of four values and three blanks,
            // starting at Data6, Data13, Data20 and Data27. The O2 standard and measured values go
            // in Data34 and Data35.
            setData(1, "", data.C3H8, data.Pef, "", data.Gdjz,
                data.Hcbz, data.Hcclz, data.Hcpc, data.Hcabswc, "", "", "",
                data.Nobz, data.Noclz, data.Nopc, data.Noabswc, "", "", "",
                data.Cobz, data.Coclz, data.Copc, data.Coabswc, "", "", "",
                data.Co2bz, data.Co2clz, data.Co2pc, data.Co2abswc, "", "", "",
                data.O2bz, data.O2clz);
        }

        /// <summary>
        /// 烟度计标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDYdjData data)
            : this(jczbh, jcgwh, sbbh, "25", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.Bdjg;
            // Two points of five values each: point 1 fills Data1 to Data5 and point 2 fills Data6
            // to Data10.
            setData(1, data.Bzz1, data.Scz1, data.Jdwc1, data.Xdwc1, data.Pd1, data.Bzz2, data.Scz2, data.Jdwc2, data.Xdwc2, data.Pd2);
        }

        /// <summary>
        /// 流量计标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDLljData data)
            : this(jczbh, jcgwh, sbbh, "31", czy)
        {
            KSSJ = data.StartTime;
            // BDLljData has no end time, so JSSJ repeats the start time.
            JSSJ = data.StartTime;
            BDJG = data.Bdjg;
            // The six numbers fill Data1 to Data6.
            setData(1, data.O2glcbz, data.O2glcclz, data.O2glcwc, data.O2dlcbz, data.O2dlcclz, data.O2dlcwc);
        }

        /// <summary>
        /// 气象站标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, BDQxzData data)
            : this(jczbh, jcgwh, sbbh, "27", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.Bdjg;
            // Twelve values fill Data1 to Data12: first the nine standard, measured and error
            // values, then the three verdicts.
            setData(1, data.Bzwd, data.Scwd, data.Wdwc, data.Bzsd, data.Scsd, data.Sdwc, data.Bzdqy, data.Scdqy, data.Dqywc, data.Wdpd, data.Sdpd, data.Dqypd);
        }

        /// <summary>
        /// 氮氧分析仪标定
        /// </summary>
        public DemarcateDataModel2019(string jczbh, string jcgwh, string sbbh, string bdxm, string czy, ZjNOxDlcData data)
            : this(jczbh, jcgwh, sbbh, "33", czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            BDJG = data.Bdjg;
            // Three groups of seven values, for CO2, NO and NO2, fill Data1 to Data7, Data8 to
            // Data14 and Data15 to Data21. In the NO2 group, Pc sits in the position the other
            // groups use for Relwc.
            setData(1, data.Co2Bz, data.Co2Clz, data.Co2Abswc, data.Co2Relwc, data.Co2Absxz, data.Co2Relxz, data.Co2Pd,
                data.NoBz, data.NoClz, data.NoAbswc, data.NoRelwc, data.NoAbsxz, data.NoRelxz, data.NoPd,
                data.No2Bz, data.No2Clz, data.No2Abswc, data.No2Pc, data.No2Absxz, data.No2Relxz, data.No2Pd);
        }

        /// <summary>
        /// 从第start个数据起依次写入
        /// </summary>
        private void setData(int start, params object[] values)
        {
            // values is object[], so doubles and strings can be mixed in one call. The conversion
            // and the writes into the Data fields happen in ModelRow.SetData.
            SYS_DAL.ModelRow.SetData(this, start, values);
        }
    }
}
