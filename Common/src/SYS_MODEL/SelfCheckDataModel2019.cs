/*
 * Turns the result object of each device check into one flat self-check record, so every check can
 * be stored in the same fixed shape. Each public constructor chains to the private one for the
 * identifying fields. It then copies the start time, end time and result from its source object
 * and hands the measurements to setData with a starting slot. The argument order is the column
 * layout, so moving or inserting an argument shifts every later DataN value. CheckTimeEnd turns
 * JSSJ back into a DateTime for callers.
 */
using System;

namespace SYS_MODEL
{
    /// <summary>
    /// 自检数据（2019版）：一次自检一条记录，各项数据按记录界面的列顺序存放在Data1～Data55中（多点数据以逗号分隔）
    /// </summary>
    public class SelfCheckDataModel2019
    {
        /// <summary>
        /// Only the constructors fill these eight fields, never setData, so the DataN layout does
        /// not depend on them. ZJLX comes from the caller, except in the response-time overload,
        /// which sets it to a fixed code.
        /// </summary>
        public string JCZBH;//检测站编号
        public string JCGWH;//检测线号
        public string SBBH;//设备编号
        public string ZJLX;//自检项目代码
        public string KSSJ;//开始时间
        public string JSSJ;//结束时间
        public string ZJJG;//自检结果
        public string CZY;//操作员
        /// <summary>
        /// Every slot is a string, and values reach it through setData's object parameters, numbers
        /// included. A slot that a given check does not write stays null.
        /// </summary>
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
        public string Data36;
        public string Data37;
        public string Data38;
        public string Data39;
        public string Data40;
        public string Data41;
        public string Data42;
        public string Data43;
        public string Data44;
        public string Data45;
        public string Data46;
        public string Data47;
        public string Data48;
        public string Data49;
        public string Data50;
        public string Data51;
        public string Data52;
        public string Data53;
        public string Data54;
        public string Data55;

        /// <summary>
        /// 自检结束时间
        /// </summary>
        public DateTime CheckTimeEnd
        {
            get
            {
                DateTime time;
                // If JSSJ is null, empty or cannot be parsed, the current time is returned
                // instead. Two reads can then differ, and a missing end time looks like "now". The
                // pattern written by the constructors (yyyy-MM-dd HH:mm:ss) parses back to the
                // same second.
                return DateTime.TryParse(JSSJ, out time) ? time : DateTime.Now;
            }
        }

        /// <summary>
        /// Because this constructor is private, every record must come through one of the
        /// check-specific overloads below. Each of them relies on this one to set the identity and
        /// the operator before filling the rest.
        /// </summary>
        private SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy)
        {
            JCZBH = jczbh;
            JCGWH = jcgwh;
            SBBH = sbbh;
            ZJLX = zjlx;
            CZY = czy;
        }

        /// <summary>
        /// 只有一个数据的自检项目（如预热、转速计）
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, DateTime kssj, DateTime jssj, string data1, string zjxmbh, string czy, string zjjg)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            // The times are written with a fixed 24-hour pattern and no fractional seconds, so
            // CheckTimeEnd can parse the end time back exactly to the second.
            KSSJ = kssj.ToString("yyyy-MM-dd HH:mm:ss");
            JSSJ = jssj.ToString("yyyy-MM-dd HH:mm:ss");
            Data1 = data1;
            ZJJG = zjjg;
        }

        /// <summary>
        /// 汽油加载滑行
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjJzhxData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            // The times are copied as strings and not reformatted, so CheckTimeEnd works only if
            // the source object's end time is itself parseable.
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.Zjjg;
            // The 21 values fill Data1 to Data21. The first eight cover the coastdown as a whole.
            // They are followed by two groups of six, one per segment, and each group carries its
            // own copy of the start and end times.
            setData(1, data.Jzhxds, data.Hvitualtime, data.Hrealtime, data.Lvitualtime, data.Lrealtime, data.Hpower, data.Lpower, data.Gxdl,
                data.Cs1, data.Pc1, data.Jsgl1, data.CheckTimeStart, data.CheckTimeEnd, data.Xz1,
                data.Cs2, data.Pc2, data.Jsgl2, data.CheckTimeStart, data.CheckTimeEnd, data.Xz2);
        }

        /// <summary>
        /// 柴油加载滑行
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, BDJzhxData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            ZJJG = data.BDJG;
            // The 14 values fill Data1 to Data14. The empty string keeps Data11 as a placeholder,
            // so the last three values land in Data12 to Data14.
            setData(1, data.LX, data.HXQJ, data.MYSD, data.PLHP, data.IHP, data.ACDT, data.CCDT, data.WC, data.PD, data.DIW, "", data.XZ, data.StartTime, data.EndTime);
        }

        /// <summary>
        /// 寄生功率（汽油、柴油）
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjJsglData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.ChecckResult;
            // The first speed interval and its nominal speed go to Data1 and Data2. The other five
            // intervals are placed after the per-interval blocks.
            setData(1, data.SpeedQJ1, data.NameSpeed1);
            // The six fields are gathered into arrays so that the loop can index them. Array index
            // i belongs to interval i + 1.
            string[] hxsj = { data.Hxsj1, data.Hxsj2, data.Hxsj3, data.Hxsj4, data.Hxsj5, data.Hxsj6 };
            double[] plhp = { data.Plhp1, data.Plhp2, data.Plhp3, data.Plhp4, data.Plhp5, data.Plhp6 };
            for (int i = 0; i < 6; i++)
                setData(3 + i * 5, data.CheckTimeStart, data.CheckTimeEnd, hxsj[i], plhp[i], "");
            // Diw is written on its own at Data34, ahead of the remaining speed pairs.
            setData(34, data.Diw);
            // Ten values put intervals 2 to 6, each as a speed and nominal-speed pair, into Data35
            // to Data44.
            setData(35, data.SpeedQJ2, data.NameSpeed2, data.SpeedQJ3, data.NameSpeed3, data.SpeedQJ4, data.NameSpeed4,
                data.SpeedQJ5, data.NameSpeed5, data.SpeedQJ6, data.NameSpeed6);
        }

        /// <summary>
        /// 废气仪常规检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjFqyCgData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.Zjjg;
            // The six values fill Data1 to Data6, starting with the leak result.
            setData(1, data.TightnessResult, data.Yqll, data.Yqyq, data.YqO2pd, data.CaliuHC, data.CaliuHCresult);
        }

        /// <summary>
        /// 泄漏检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, leakcheck data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            // leakcheck holds DateTime values, so they are formatted here with the same pattern
            // used by the single-value overload.
            KSSJ = data.starttime.ToString("yyyy-MM-dd HH:mm:ss");
            JSSJ = data.endtime.ToString("yyyy-MM-dd HH:mm:ss");
            ZJJG = data.TightnessResult;
            // The single tightness result is written twice: as the overall result ZJJG and as
            // Data1.
            setData(1, data.TightnessResult);
        }

        /// <summary>
        /// 排气分析仪低量程、单点、五点检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjFqyDlcData data, string nocr)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.Starttime;
            JSSJ = data.Endtime;
            ZJJG = data.Bdjg;
            // The 55 values exactly fill Data1 to Data55. First come five header values, with the
            // fourth left empty. Then come seven per gas in the order HC, NO, CO, CO2, O2, which
            // gives 5 + 35 = 40. The eight response times bring it to 48, and NO2's seven bring it
            // to 55.
            setData(1, data.LX, data.C3H8, data.Pef, "", data.Gdjz,
                data.Hcbz, data.Hcclz, data.Hcpc, data.Hcabswc, data.Hcabsxz, data.Hcrelxz, data.Hcpd,
                data.Nobz, data.Noclz, data.Nopc, data.Noabswc, data.Noabsxz, data.Norelxz, data.Nopd,
                data.Cobz, data.Coclz, data.Copc, data.Coabswc, data.Coabsxz, data.Corelxz, data.Copd,
                data.Co2bz, data.Co2clz, data.Co2pc, data.Co2abswc, data.Co2absxz, data.Co2relxz, data.Co2pd,
                data.O2bz, data.O2clz, data.O2pc, data.O2abswc, data.O2absxz, data.O2relxz, data.O2pd,
                data.T90CO, data.T10CO, data.T90NO, data.T10NO, data.T90CO2, data.T10CO2, data.T90HC, data.T10HC,
                data.No2bz, data.No2clz, data.No2pc, data.No2abswc, data.No2absxz, data.No2relxz, data.No2pd);
        }

        /// <summary>
        /// 排气分析仪响应时间（由高浓度单点检查数据得出）
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string czy, ZjFqyDlcData data)
            : this(jczbh, jcgwh, sbbh, "11_x", czy)
        {
            // ZJLX is fixed here whatever the caller intends, which is why this overload takes no
            // item-code parameter.
            KSSJ = data.Starttime;
            JSSJ = data.Endtime;
            ZJJG = data.Bdjg;
            // Writing starts at 2, so Data1 stays null. T90 and T10 for HC, CO, CO2 and NO take
            // the even slots Data2 to Data16. Empty strings take the odd slots Data3 to Data17 and
            // also Data18.
            setData(2, data.T90HC, "", data.T10HC, "", data.T90CO, "", data.T10CO, "",
                data.T90CO2, "", data.T10CO2, "", data.T90NO, "", data.T10NO, "", "");
        }

        /// <summary>
        /// NO2转化率检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjNOxCrData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            ZJJG = data.Zjjg;
            // The five values fill Data1 to Data5, ending with the conversion rate.
            setData(1, data.NOBZ, data.NOCLZ, data.NO2BZ, data.NOCRCLZ, data.NOCR);
        }

        /// <summary>
        /// 氮氧分析仪低量程、单点、五点检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjNOxDlcData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.StartTime;
            JSSJ = data.EndTime;
            ZJJG = data.Bdjg;
            // The 21 values put seven per gas into Data1 to Data21, in the order CO2, NO, NO2. In
            // NO2's fourth position it supplies No2Pc where the other two gases supply their Relwc
            // field.
            setData(1, data.Co2Bz, data.Co2Clz, data.Co2Abswc, data.Co2Relwc, data.Co2Absxz, data.Co2Relxz, data.Co2Pd,
                data.NoBz, data.NoClz, data.NoAbswc, data.NoRelwc, data.NoAbsxz, data.NoRelxz, data.NoPd,
                data.No2Bz, data.No2Clz, data.No2Abswc, data.No2Pc, data.No2Absxz, data.No2Relxz, data.No2Pd);
        }

        /// <summary>
        /// 氮氧分析仪五点检查（附NO2转化率）
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjNOxDlcData data, string nocr)
            : this(jczbh, jcgwh, sbbh, zjlx, czy, data)
        {
        }

        /// <summary>
        /// 烟度计检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjYdjData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.Zjjg;
            // Jcds, the zero result and NZero go to Data1 to Data3. Label, measured and error
            // triples for the 30, 50, 70 and 90 points follow in Data4 to Data15.
            setData(1, data.Jcds, data.ZeroResult, data.NZero,
                data.LabelValueN30, data.N301, data.Error301,
                data.LabelValueN50, data.N501, data.Error501,
                data.LabelValueN70, data.N701, data.Error701,
                data.LabelValueN90, data.N901, data.Error901);
        }

        /// <summary>
        /// 流量计检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjLljData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.CheckResult;
            // The seven values fill Data1 to Data7. The measured flow is followed by the nominal
            // flow and then the two errors.
            setData(1, data.TxJc, data.Lljll, data.Lljo2, data.Lljsjll, data.Lljmyll, data.Lljsjllwc, data.Lljo2wc);
        }

        /// <summary>
        /// 气象站检查
        /// </summary>
        public SelfCheckDataModel2019(string jczbh, string jcgwh, string sbbh, string zjlx, string czy, ZjQxzData data)
            : this(jczbh, jcgwh, sbbh, zjlx, czy)
        {
            KSSJ = data.CheckTimeStart;
            JSSJ = data.CheckTimeEnd;
            ZJJG = data.Zjjg;
            // The bools become "1" or "0" in Data7 to Data9 because the slots are text. In Data1
            // to Data6 each actual reading comes before the matching instrument reading.
            setData(1, data.ActualTemperature, data.Temperature, data.ActualHumidity, data.Humidity, data.ActualAirPressure, data.AirPressure,
                data.Tempok ? "1" : "0", data.Humiok ? "1" : "0", data.Airpok ? "1" : "0");
        }

        /// <summary>
        /// 从第start个数据起依次写入
        /// </summary>
        private void setData(int start, params object[] values)
        {
            // This passes the record itself to SYS_DAL.ModelRow.SetData. Nothing here checks that
            // start plus the number of values stays within Data55. Callers keep to that limit
            // through their fixed argument counts.
            SYS_DAL.ModelRow.SetData(this, start, values);
        }
    }
}
