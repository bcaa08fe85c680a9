/*
 * Loads the self-check results that an external program leaves in an INI file. Each reader takes
 * one device's results from the section "自检数据" and returns them through an out parameter. It
 * reports success with a bool. Every reader creates its out value before doing any reading, and
 * catches all exceptions, so callers can always use the out value even when the result is false.
 * Most readers copy keys one by one into a model. The diesel loaded-coast and NOx low-range
 * readers hand the whole section to a single iniSection method instead.
 */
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
            // The out string is preset to empty, so an exception thrown while reading still leaves
            // the caller with "" rather than an unassigned value.
            yrresult = "";
            try
            {
                // Trimming makes a value of only spaces count as missing: " 1 " becomes "1" and
                // returns true, while "   " becomes "" and returns false.
                yrresult = new iniSection(file_path, "自检数据").text("zjjg").Trim();
                return yrresult != "";
            }
            catch
            {
                // Any exception, for example from opening or parsing the file, is reported only as
                // false. The cause is not logged.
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
            // The model is created before the try. If a read throws partway through, the fields
            // already copied keep their values, the rest keep their defaults, and the method
            // returns false.
            configinidata = new ZjJzhxData();
            try
            {
                // One section object serves every key below. Each key name must match the INI file
                // exactly, including spellings such as "ChecckResult" and "Hvitualtime".
                iniSection r = new iniSection(file_path, "自检数据");
                configinidata.ChecckResult = r.text("ChecckResult");
                configinidata.CheckTimeStart = r.text("CheckTimeStart");
                configinidata.Gxdl = r.text("Gxdl");
                configinidata.Jsgl1 = r.text("Jsgl1");
                configinidata.Jsgl2 = r.text("Jsgl2");
                configinidata.Pc1 = r.text("Pc1");
                configinidata.Pc2 = r.text("Pc2");
                configinidata.Cs1 = r.text("Cs1");
                configinidata.Cs2 = r.text("Cs2");
                configinidata.Zjjg = r.text("Zjjg");
                // The power and time keys go through number() and the rest through text().
                // Changing a property's type means switching which reader method fills it.
                configinidata.Hpower = r.number("Hpower");
                configinidata.Lpower = r.number("Lpower");
                configinidata.Hrealtime = r.number("Hrealtime");
                configinidata.Hvitualtime = r.number("Hvitualtime");
                configinidata.Lrealtime = r.number("Lrealtime");
                configinidata.Lvitualtime = r.number("Lvitualtime");
                configinidata.CheckTimeEnd = r.text("CheckTimeEnd");
                configinidata.Jzhxds = r.text("Jzhxds");
                configinidata.Xz1 = r.text("Xz1");
                configinidata.Xz2 = r.text("Xz2");
                // True means only that nothing threw. No key is checked for presence or content,
                // unlike the empty check in ReadYeData.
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
            // This empty instance is what the caller receives when readJzhx throws, because the
            // assignment below never completes in that case.
            configinidata = new BDJzhxData();
            try
            {
                // Which keys make up the diesel record is decided inside readJzhx on this section,
                // not here.
                configinidata = new iniSection(file_path, "自检数据").readJzhx();
                return true;
            }
            catch
            {
                // A failure leaves the empty model from above in the out parameter.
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
            // The same reader serves both fuel types, so the section must use identical key names
            // whichever dynamometer wrote it.
            configinidata = new ZjJsglData();
            try
            {
                // The six speed-interval groups are read as parallel keys numbered 1 to 6.
                // SpeedQJn, Hxsjn, NameSpeedn and Plhpn with the same n describe one interval.
                iniSection r = new iniSection(file_path, "自检数据");
                configinidata.ChecckResult = r.text("ChecckResult");
                configinidata.CheckTimeStart = r.text("CheckTimeStart");
                configinidata.CheckTimeEnd = r.text("CheckTimeEnd");
                configinidata.Diw = r.text("Diw");
                configinidata.SpeedQJ1 = r.text("SpeedQJ1");
                configinidata.SpeedQJ2 = r.text("SpeedQJ2");
                configinidata.SpeedQJ3 = r.text("SpeedQJ3");
                configinidata.SpeedQJ4 = r.text("SpeedQJ4");
                configinidata.SpeedQJ5 = r.text("SpeedQJ5");
                configinidata.SpeedQJ6 = r.text("SpeedQJ6");
                configinidata.Hxsj1 = r.text("Hxsj1");
                configinidata.Hxsj2 = r.text("Hxsj2");
                configinidata.Hxsj3 = r.text("Hxsj3");
                configinidata.Hxsj4 = r.text("Hxsj4");
                configinidata.Hxsj5 = r.text("Hxsj5");
                configinidata.Hxsj6 = r.text("Hxsj6");
                // The nominal speeds and the parasitic powers are numeric. The interval labels and
                // coast times above are kept as text.
                configinidata.NameSpeed1 = r.number("NameSpeed1");
                configinidata.NameSpeed2 = r.number("NameSpeed2");
                configinidata.NameSpeed3 = r.number("NameSpeed3");
                configinidata.NameSpeed4 = r.number("NameSpeed4");
                configinidata.NameSpeed5 = r.number("NameSpeed5");
                configinidata.NameSpeed6 = r.number("NameSpeed6");
                configinidata.Plhp1 = r.number("Plhp1");
                configinidata.Plhp2 = r.number("Plhp2");
                configinidata.Plhp3 = r.number("Plhp3");
                configinidata.Plhp4 = r.number("Plhp4");
                configinidata.Plhp5 = r.number("Plhp5");
                configinidata.Plhp6 = r.number("Plhp6");
                // MaxSpeed is read as text, unlike the numeric speed values just above it.
                configinidata.MaxSpeed = r.text("MaxSpeed");
                // Returns true after every key has been read, whether or not any of them held a
                // value.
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
            // The model is created outside the try so the caller always gets an instance, partly
            // filled if a read fails.
            configinidata = new ZjFqyCgData();
            try
            {
                // Only text() is used here, so every value reaches the model as it is written in
                // the file, with no number conversion at this point.
                iniSection r = new iniSection(file_path, "自检数据");
                configinidata.CheckTimeStart = r.text("CheckTimeStart");
                configinidata.CheckTimeEnd = r.text("CheckTimeEnd");
                configinidata.TightnessResult = r.text("TightnessResult");
                configinidata.Yqyq = r.text("Yqyq");
                configinidata.YqO2pd = r.text("YqO2pd");
                configinidata.Zjjg = r.text("Zjjg");
                configinidata.Yqll = r.text("Yqll");
                configinidata.CaliuHC = r.text("CaliuHC");
                configinidata.CaliuHCresult = r.text("CaliuHCresult");
                // Success depends only on the absence of exceptions. Zjjg is copied but not
                // interpreted here.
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
            // The out model exists before any read, so a failure leaves whatever keys were copied
            // before the exception.
            configinidata = new ZjFqyDlcData();
            try
            {
                // For each gas (HC, CO, CO2, NO, NO2, O2), keys follow one pattern: bz, clz, pc,
                // pd, abswc, absxz and relxz suffixes read as text.
                iniSection r = new iniSection(file_path, "自检数据");
                configinidata.Bdjg = r.text("Bdjg");
                configinidata.Starttime = r.text("Starttime");
                configinidata.Endtime = r.text("Endtime");
                configinidata.Pef = r.text("Pef");
                configinidata.C3H8 = r.text("C3H8");
                configinidata.Hcbz = r.text("Hcbz");
                configinidata.Hcclz = r.text("Hcclz");
                configinidata.Hcpc = r.text("Hcpc");
                configinidata.Hcpd = r.text("Hcpd");
                configinidata.Hcabswc = r.text("Hcabswc");
                configinidata.Cobz = r.text("Cobz");
                configinidata.Coclz = r.text("Coclz");
                configinidata.Copc = r.text("Copc");
                configinidata.Copd = r.text("Copd");
                configinidata.Coabswc = r.text("Coabswc");
                configinidata.Co2bz = r.text("Co2bz");
                configinidata.Co2clz = r.text("Co2clz");
                configinidata.Co2pc = r.text("Co2pc");
                configinidata.Co2pd = r.text("Co2pd");
                configinidata.Co2abswc = r.text("Co2abswc");
                configinidata.Nobz = r.text("Nobz");
                configinidata.Noclz = r.text("Noclz");
                configinidata.Nopc = r.text("Nopc");
                configinidata.Nopd = r.text("Nopd");
                configinidata.Noabswc = r.text("Noabswc");
                configinidata.No2bz = r.text("No2bz");
                configinidata.No2clz = r.text("No2clz");
                // Only the T10 and T90 response-time keys go through number(). They are split
                // between this block and the one near the end, but the order of reads does not
                // affect the result.
                configinidata.T10CO = r.number("T10CO");
                configinidata.T10NO = r.number("T10NO");
                configinidata.T10O2 = r.number("T10O2");
                configinidata.T90CO = r.number("T90CO");
                configinidata.T90NO = r.number("T90NO");
                configinidata.T90O2 = r.number("T90O2");
                configinidata.LX = r.text("LX");
                configinidata.Gdjz = r.text("Gdjz");
                configinidata.BqNo = r.text("BqNo");
                configinidata.Zhl = r.text("Zhl");
                configinidata.Hcabsxz = r.text("Hcabsxz");
                configinidata.Hcrelxz = r.text("Hcrelxz");
                configinidata.Coabsxz = r.text("Coabsxz");
                configinidata.Corelxz = r.text("Corelxz");
                configinidata.Co2absxz = r.text("Co2absxz");
                configinidata.Co2relxz = r.text("Co2relxz");
                configinidata.Noabsxz = r.text("Noabsxz");
                configinidata.Norelxz = r.text("Norelxz");
                configinidata.No2pc = r.text("No2pc");
                configinidata.No2pd = r.text("No2pd");
                configinidata.No2abswc = r.text("No2abswc");
                configinidata.No2absxz = r.text("No2absxz");
                configinidata.No2relxz = r.text("No2relxz");
                configinidata.O2bz = r.text("O2bz");
                configinidata.O2clz = r.text("O2clz");
                configinidata.O2pc = r.text("O2pc");
                configinidata.O2pd = r.text("O2pd");
                configinidata.O2abswc = r.text("O2abswc");
                configinidata.O2absxz = r.text("O2absxz");
                configinidata.O2relxz = r.text("O2relxz");
                // These response times for HC, CO2 and NO2 complete the T10/T90 set started above.
                configinidata.T90HC = r.number("T90HC");
                configinidata.T10HC = r.number("T10HC");
                configinidata.T90CO2 = r.number("T90CO2");
                configinidata.T10CO2 = r.number("T10CO2");
                configinidata.T90NO2 = r.number("T90NO2");
                configinidata.T10NO2 = r.number("T10NO2");
                // Reaching here means every key was read without an exception. Nothing checks
                // whether the gases present match the analyser type.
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
            // The model is created before the try, so the caller always receives one, partly
            // filled if a read throws.
            configinidata = new ZjYdjData();
            try
            {
                // Readings, label values and errors are numeric. Result flags, Pd judgements and
                // the various No keys stay text.
                iniSection r = new iniSection(file_path, "自检数据");
                configinidata.CheckTimeStart = r.text("CheckTimeStart");
                configinidata.CheckTimeEnd = r.text("CheckTimeEnd");
                configinidata.CheckResult1 = r.text("CheckResult1");
                configinidata.Zjjg = r.text("Zjjg");
                configinidata.ZeroResult = r.text("ZeroResult");
                // Each check point uses a parallel key set: LabelValueNxx for the label value,
                // Nxx1 for the reading, Errorxx1 for the error, Pdxx1 for the judgement and NxxNo.
                configinidata.NZero = r.number("NZero");
                configinidata.N501 = r.number("N501");
                configinidata.N701 = r.number("N701");
                configinidata.N901 = r.number("N901");
                configinidata.LabelValueN50 = r.number("LabelValueN50");
                configinidata.LabelValueN70 = r.number("LabelValueN70");
                configinidata.LabelValueN90 = r.number("LabelValueN90");
                configinidata.Error501 = r.number("Error501");
                configinidata.Error701 = r.number("Error701");
                configinidata.Error901 = r.number("Error901");
                configinidata.Jcds = r.text("Jcds");
                configinidata.Remark = r.text("Remark");
                configinidata.NzeroNo = r.text("NzeroNo");
                // The 30 and 80 point key sets are read after the others. Each is independent, so
                // adding or removing a point touches only its own block.
                configinidata.LabelValueN30 = r.number("LabelValueN30");
                configinidata.N301 = r.number("N301");
                configinidata.Error301 = r.number("Error301");
                configinidata.Pd301 = r.text("Pd301");
                configinidata.N30No = r.text("N30No");
                configinidata.Pd501 = r.text("Pd501");
                configinidata.N50No = r.text("N50No");
                configinidata.Pd701 = r.text("Pd701");
                configinidata.N70No = r.text("N70No");
                configinidata.Pd901 = r.text("Pd901");
                configinidata.N90No = r.text("N90No");
                configinidata.LabelValueN80 = r.number("LabelValueN80");
                configinidata.N801 = r.number("N801");
                configinidata.Error801 = r.number("Error801");
                configinidata.Pd801 = r.text("Pd801");
                configinidata.N80No = r.text("N80No");
                return true;
            }
            catch
            {
                // An exception ends the read with false. The fields filled so far are still in the
                // out model.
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
            // This empty model is what the caller keeps if readNOxDlc throws before the assignment
            // below.
            configinidata = new ZjNOxDlcData();
            try
            {
                // Which keys form the NOx low-range record is decided inside readNOxDlc on this
                // section.
                configinidata = new iniSection(file_path, "自检数据").readNOxDlc();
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
