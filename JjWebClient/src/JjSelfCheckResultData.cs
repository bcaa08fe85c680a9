/*
 * Turns the result of one instrument self-check into an XML record and keeps the record, a numeric
 * type code and a verdict text in three public fields. The constructor builds an XmlDocument with
 * a Result_Data root, then a switch on the upper-cased check key picks one of fifteen layouts.
 * Eight layouts read a typed model, reformatting its times, splitting comma lists or rounding
 * numbers, and seven copy a positional string array entry by entry. Every branch appends its
 * elements in a fixed order and copies the JUDGE text into zjjg. The finished document is turned
 * into text by DataChange.ConvertXmlToString, and any exception is logged through ini.INIIO and
 * leaves result_data empty.
 */
using ini;
using Newtonsoft.Json;
using System;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using SYS_MODEL;

namespace JjWebClient
{
    /// <summary>
    /// Builds one self-check record as an XML string for upload. The constructor does all the work,
    /// so after construction zjlx_code, zjjg and result_data hold the outcome and are not changed
    /// again by this class.
    /// </summary>
    public class JjSelfCheckResultData
    {
        /// <summary>
        /// This holds the service code for the check type, set at the start of the matching branch.
        /// It stays null when zjlx matches no case, and it can be set even when building the record
        /// later failed.
        /// </summary>
        public string zjlx_code;
        /// <summary>
        /// This copies the JUDGE text of the record. Model-based branches always leave "1" or "0"
        /// here, and string-array branches leave whatever the caller placed at the JUDGE position.
        /// </summary>
        public string zjjg;
        /// <summary>
        /// This holds the XML of the record, or an empty string when building it threw.
        /// </summary>
        public string result_data;

        /// <summary>
        /// zjlx picks the record layout, and result_model must be the matching type for that
        /// branch: DemarcateDataModel2019 for the coast-down, flowmeter and smoke-meter cases,
        /// SelfCheckDataModel2019 for ZSJ, ZjQxzData for QXZ, and a string[] in fixed positional
        /// order for the gas-analyser, leak and NOx cases. A mismatched type throws
        /// InvalidCastException, which the catch turns into an empty result_data.
        /// </summary>
        public JjSelfCheckResultData(string zjlx, object result_model)
        {
            // A new document is built for every construction, so nothing is shared between records
            // and several objects can be built one after another without their elements mixing.
            XmlDocument doc = new XmlDocument();
            // The root is created with an empty namespace, so the unprefixed XPath "Result_Data"
            // on the next lookup can find it without a namespace manager.
            XmlElement root = doc.CreateElement("", "Result_Data", "");
            doc.AppendChild(root);
            // SelectSingleNode returns the root element just appended, so every branch appends its
            // elements directly under Result_Data. The lookup must stay after AppendChild, or it
            // returns null and the first AppendChild in any branch throws.
            XmlNode node = doc.SelectSingleNode("Result_Data");

            // The try covers the whole switch and the final conversion. A failure in any branch
            // therefore skips the conversion, and result_data is never set from a partly built
            // document; it is set to an empty string in the catch instead.
            try
            {
                // The type key is upper-cased before matching, so "q_jzhx" and "Q_JZHX" pick the
                // same branch. A null zjlx throws here and ends in the catch with an empty
                // result_data. A key that matches no case leaves zjlx_code and zjjg null and
                // produces a Result_Data root with no children.
                switch (zjlx.ToUpper())
                {
                    // Q_JZHX reads a DemarcateDataModel2019 holding two speed bands, 50–30 and
                    // 35–15, and writes 22 elements: three times, eight elements per band, then
                    // inertia, verdict and tester.
                    case "Q_JZHX":
                        #region 强制加载试验(直喷式柴油车(额定功率))
                        {
                            // The code is assigned before any parsing, so it survives into the
                            // object even if a later line throws.
                            this.zjlx_code = "31";
                            // A null result_model also ends in the catch, either at this cast or
                            // at the first field read of KSSJ below, so the record comes out empty
                            // just as for a wrong type.
                            DemarcateDataModel2019 data_qzjz1 = (DemarcateDataModel2019)result_model;
                            // CreateElement only makes a detached element owned by doc. None of
                            // these appears in the output until the AppendChild calls further down
                            // attach it to the root.
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            // The first band's eight elements are declared in the same order in
                            // which they are later appended, which makes the two lists easy to
                            // compare when one is edited.
                            XmlElement SLIDE5030 = doc.CreateElement("SLIDE5030");
                            XmlElement SLIDE5030NOMINAL = doc.CreateElement("SLIDE5030NOMINAL");
                            XmlElement SLIDE5030POWER = doc.CreateElement("SLIDE5030POWER");
                            XmlElement LOSS40 = doc.CreateElement("LOSS40");
                            XmlElement SPEED50 = doc.CreateElement("SPEED50");
                            XmlElement SPEED30 = doc.CreateElement("SPEED30");
                            XmlElement RND5030 = doc.CreateElement("RND5030");
                            XmlElement SLIDE5030JUDGE = doc.CreateElement("SLIDE5030JUDGE");

                            // The second band uses the same eight kinds of element as the first,
                            // with the names shifted to 3515 and LOSS25.
                            XmlElement SLIDE3515 = doc.CreateElement("SLIDE3515");
                            XmlElement SLIDE3515NOMINAL = doc.CreateElement("SLIDE3515NOMINAL");
                            XmlElement SLIDE3515POWER = doc.CreateElement("SLIDE3515POWER");
                            XmlElement LOSS25 = doc.CreateElement("LOSS25");
                            XmlElement SPEED35 = doc.CreateElement("SPEED35");
                            XmlElement SPEED15 = doc.CreateElement("SPEED15");
                            XmlElement RND3515 = doc.CreateElement("RND3515");
                            XmlElement SLIDE3515JUDGE = doc.CreateElement("SLIDE3515JUDGE");

                            // These three elements close the record after both bands. JUDGE is
                            // created here, but its text is decided later from BDJG.
                            XmlElement BASEINERTIA = doc.CreateElement("BASEINERTIA");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // For the model-based cases the record date is the local date at the
                            // time this object is built, not a date from the check data.
                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            // KSSJ and JSSJ are parsed with DateTime.Parse under the current
                            // culture and rewritten in a fixed 24-hour format. Null or unparseable
                            // text throws and empties the record. For example, a parsed time of
                            // 2:05:09 PM is written with the hour as 14.
                            BEGINTIME.InnerText = DateTime.Parse(data_qzjz1.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            // ENDTIME is parsed the same way as BEGINTIME. Nothing compares the
                            // two, so an end earlier than the start is sent as given.
                            ENDTIME.InnerText = DateTime.Parse(data_qzjz1.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            // Data4 to Data9 each carry two comma-separated values. Index 0 is the
                            // 50–30 band and index 1 is the 35–15 band. A field with no comma
                            // throws on the [1] reads below, and the whole record comes out empty.
                            SLIDE5030.InnerText = data_qzjz1.Data6.Split(',')[0];
                            // The Data fields are not read in numeric order. Data6 feeds the slide
                            // element, Data7 the nominal element, Data5 the power element and
                            // Data4 the loss element, each taking entry 0 for this band.
                            SLIDE5030NOMINAL.InnerText = data_qzjz1.Data7.Split(',')[0];
                            SLIDE5030POWER.InnerText = data_qzjz1.Data5.Split(',')[0];
                            // Data4 entry 0 goes to LOSS40, and entry 1 of the same list goes to
                            // LOSS25 in the second band further down.
                            LOSS40.InnerText = data_qzjz1.Data4.Split(',')[0];
                            // These are fixed band speeds in m/s, not measurements. 50 km/h / 3.6
                            // = 13.9 and 30 km/h / 3.6 = 8.3.
                            SPEED50.InnerText = "13.9";
                            SPEED30.InnerText = "8.3";
                            // Data8 entry 0 is copied to RND5030 as text, with no parsing or
                            // rounding, so its format is whatever the model holds.
                            RND5030.InnerText = data_qzjz1.Data8.Split(',')[0];
                            // A band verdict becomes "1" only for the text 合格 or "1". Any other
                            // text, including an empty string, gives "0".
                            SLIDE5030JUDGE.InnerText = (data_qzjz1.Data9.Split(',')[0] == "合格" || data_qzjz1.Data9.Split(',')[0] == "1") ? "1" : "0";

                            // Index 1 of the same four lists fills the second band, and entries
                            // past index 1 are ignored. For example, Data6 = "12.3,25.6" gives
                            // SLIDE5030 = "12.3" and SLIDE3515 = "25.6". Split does not trim, so
                            // "12.3, 25.6" would give " 25.6" with a leading space.
                            SLIDE3515.InnerText = data_qzjz1.Data6.Split(',')[1];
                            SLIDE3515NOMINAL.InnerText = data_qzjz1.Data7.Split(',')[1];
                            SLIDE3515POWER.InnerText = data_qzjz1.Data5.Split(',')[1];
                            LOSS25.InnerText = data_qzjz1.Data4.Split(',')[1];
                            // 35 km/h / 3.6 = 9.7 and 15 km/h / 3.6 = 4.2.
                            SPEED35.InnerText = "9.7";
                            // Like SPEED50 and SPEED30, these two speeds are fixed texts and do
                            // not depend on any input field.
                            SPEED15.InnerText = "4.2";
                            RND3515.InnerText = data_qzjz1.Data8.Split(',')[1];
                            // Data9 is split again for each comparison. For example, Data9 =
                            // "合格,不合格" gives SLIDE5030JUDGE = "1" and SLIDE3515JUDGE = "0",
                            // because only the exact text 合格 or "1" counts.
                            SLIDE3515JUDGE.InnerText = (data_qzjz1.Data9.Split(',')[1] == "合格" || data_qzjz1.Data9.Split(',')[1] == "1") ? "1" : "0";

                            // Base inertia is copied from Data10 as it stands. In the two FJGLSS
                            // cases it comes from Data11 instead.
                            BASEINERTIA.InnerText = data_qzjz1.Data10;
                            // The overall verdict is normalised to "1" or "0" from BDJG using the
                            // same rule as the band verdicts. A null BDJG matches neither literal
                            // and gives "0".
                            JUDGE.InnerText = (data_qzjz1.BDJG == "合格" || data_qzjz1.BDJG == "1") ? "1" : "0";
                            TESTPERSON.InnerText = data_qzjz1.CZY;

                            // The append order decides the element order in the output. The
                            // creation order above has no effect on it.
                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);

                            // Each band's eight elements go out together, the slide value first
                            // and the band verdict last.
                            node.AppendChild(SLIDE5030);
                            node.AppendChild(SLIDE5030NOMINAL);
                            node.AppendChild(SLIDE5030POWER);
                            node.AppendChild(LOSS40);
                            node.AppendChild(SPEED50);
                            node.AppendChild(SPEED30);
                            node.AppendChild(RND5030);
                            node.AppendChild(SLIDE5030JUDGE);

                            // The second band is appended in the same pattern, directly after the
                            // first band's verdict.
                            node.AppendChild(SLIDE3515);
                            node.AppendChild(SLIDE3515NOMINAL);
                            node.AppendChild(SLIDE3515POWER);
                            node.AppendChild(LOSS25);
                            node.AppendChild(SPEED35);
                            node.AppendChild(SPEED15);
                            node.AppendChild(RND3515);
                            node.AppendChild(SLIDE3515JUDGE);

                            node.AppendChild(BASEINERTIA);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            // zjjg is taken from the element text, so it always matches what was
                            // written to JUDGE.
                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        // Every case ends with break, so control always leaves the switch and
                        // reaches the single ConvertXmlToString call after it.
                        break;

                    // Q_FJGLSS writes 16 elements: three times, then two groups of five, each
                    // ending with its verdict, then inertia, verdict and tester.
                    case "Q_FJGLSS":
                        #region 强制加载试验(直喷式柴油车(额定功率附加功率损失))
                        {
                            this.zjlx_code = "32";
                            // This case reads the same model type as Q_JZHX but different fields.
                            // It uses Data4, Data5 and Data11 instead of Data4 to Data10.
                            DemarcateDataModel2019 data_qzjz_fjgl1 = (DemarcateDataModel2019)result_model;
                            // This layout has no RND element, and its first group has no NOMINAL
                            // or POWER element.
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement SLIDE5030 = doc.CreateElement("SLIDE5030");
                            XmlElement LOSS40 = doc.CreateElement("LOSS40");
                            XmlElement SPEED50 = doc.CreateElement("SPEED50");
                            XmlElement SPEED30 = doc.CreateElement("SPEED30");
                            XmlElement LOSS40JUDGE = doc.CreateElement("LOSS40JUDGE");
                            XmlElement SLIDE3515 = doc.CreateElement("SLIDE3515");
                            XmlElement LOSS25 = doc.CreateElement("LOSS25");
                            XmlElement SLIDE3515NOMINAL = doc.CreateElement("SLIDE3515NOMINAL");
                            XmlElement SLIDE3515POWER = doc.CreateElement("SLIDE3515POWER");
                            XmlElement LOSS25JUDGE = doc.CreateElement("LOSS25JUDGE");
                            XmlElement BASEINERTIA = doc.CreateElement("BASEINERTIA");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // The date and the two times follow the same rules as in Q_JZHX:
                            // today's local date and a culture-dependent parse of KSSJ and JSSJ.
                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(data_qzjz_fjgl1.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(data_qzjz_fjgl1.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");

                            // Only the two comma-separated fields Data4 and Data5 are read here.
                            // Both need at least five entries, because indexes 2 and 4 are used.
                            // Fewer throws and empties the record.
                            string[] LOSS40_Data = data_qzjz_fjgl1.Data4.Split(',');
                            // Both lists are split once and held in arrays, so the two index reads
                            // below share one split per field.
                            string[] LOSS25_Data = data_qzjz_fjgl1.Data5.Split(',');

                            // For example, Data4 = "a0,a1,a2,a3,a4" and Data5 = "b0,b1,b2,b3,b4"
                            // put a2 in SLIDE5030 and b2 in LOSS40. Entries 0, 1 and 3 of either
                            // list are never read.
                            SLIDE5030.InnerText = LOSS40_Data[2];
                            LOSS40.InnerText = LOSS25_Data[2];
                            // The speeds are the same fixed texts that Q_JZHX writes for its first
                            // band.
                            SPEED50.InnerText = "13.9";
                            SPEED30.InnerText = "8.3";
                            // Both band verdicts are written as "1" unconditionally. JUDGE is the
                            // only verdict taken from the caller's data in this case.
                            LOSS40JUDGE.InnerText = "1";

                            // Index 4 of the same two lists fills the second group. With the lists
                            // above, a4 goes to SLIDE3515 and b4 to LOSS25.
                            SLIDE3515.InnerText = LOSS40_Data[4];
                            LOSS25.InnerText = LOSS25_Data[4];
                            // The second group's NOMINAL and POWER elements receive the fixed
                            // texts "9.7" and "4.2", the same texts Q_JZHX writes to SPEED35 and
                            // SPEED15.
                            SLIDE3515NOMINAL.InnerText = "9.7";
                            SLIDE3515POWER.InnerText = "4.2";
                            LOSS25JUDGE.InnerText = "1";

                            // Data11 is read through ToString(), so the element gets that value's
                            // default text form.
                            BASEINERTIA.InnerText = data_qzjz_fjgl1.Data11.ToString();
                            // BDJG is normalised with the same 合格 or "1" rule as the other
                            // model-based cases.
                            JUDGE.InnerText = (data_qzjz_fjgl1.BDJG == "1" || data_qzjz_fjgl1.BDJG == "合格") ? "1" : "0";

                            TESTPERSON.InnerText = data_qzjz_fjgl1.CZY;

                            // The elements are appended in the same two groups in which they were
                            // filled, each group ending with its verdict.
                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(SLIDE5030);
                            node.AppendChild(LOSS40);
                            node.AppendChild(SPEED50);
                            node.AppendChild(SPEED30);
                            node.AppendChild(LOSS40JUDGE);

                            // The second group follows the first group's verdict and ends with
                            // LOSS25JUDGE, before the closing trio.
                            node.AppendChild(SLIDE3515);
                            node.AppendChild(LOSS25);
                            node.AppendChild(SLIDE3515NOMINAL);
                            node.AppendChild(SLIDE3515POWER);
                            node.AppendChild(LOSS25JUDGE);

                            node.AppendChild(BASEINERTIA);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // C_FJGLSS writes eight bands of three elements each, from 100–80 down to
                    // 30–10, then ten speeds and the closing trio. The Data1 run name decides
                    // which bands carry measurements.
                    case "C_FJGLSS":
                        #region 柴油车滑行法
                        {
                            this.zjlx_code = "33";
                            // This case expects Data1 to name the run as "LUGDOWN80" or
                            // "LUGDOWN100". Data4 and Data5 hold one comma-separated value per
                            // speed band for the two measured quantities.
                            DemarcateDataModel2019 data_qzjz_fjgl2 = (DemarcateDataModel2019)result_model;
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");

                            // Each band has a slide element, a loss element and a verdict element,
                            // named by the band's upper and lower speed.
                            XmlElement SLIDE10080 = doc.CreateElement("SLIDE10080");
                            XmlElement LOSS90 = doc.CreateElement("LOSS90");
                            XmlElement LOSS90JUDGE = doc.CreateElement("LOSS90JUDGE");

                            XmlElement SLIDE9070 = doc.CreateElement("SLIDE9070");
                            XmlElement LOSS80 = doc.CreateElement("LOSS80");
                            XmlElement LOSS80JUDGE = doc.CreateElement("LOSS80JUDGE");

                            XmlElement SLIDE8060 = doc.CreateElement("SLIDE8060");
                            XmlElement LOSS70 = doc.CreateElement("LOSS70");
                            XmlElement LOSS70JUDGE = doc.CreateElement("LOSS70JUDGE");

                            XmlElement SLIDE7050 = doc.CreateElement("SLIDE7050");
                            XmlElement LOSS60 = doc.CreateElement("LOSS60");
                            XmlElement LOSS60JUDGE = doc.CreateElement("LOSS60JUDGE");

                            XmlElement SLIDE6040 = doc.CreateElement("SLIDE6040");
                            XmlElement LOSS50 = doc.CreateElement("LOSS50");
                            XmlElement LOSS50JUDGE = doc.CreateElement("LOSS50JUDGE");

                            XmlElement SLIDE5030 = doc.CreateElement("SLIDE5030");
                            XmlElement LOSS40 = doc.CreateElement("LOSS40");
                            XmlElement LOSS40JUDGE = doc.CreateElement("LOSS40JUDGE");

                            XmlElement SLIDE4020 = doc.CreateElement("SLIDE4020");
                            XmlElement LOSS30 = doc.CreateElement("LOSS30");
                            XmlElement LOSS30JUDGE = doc.CreateElement("LOSS30JUDGE");

                            XmlElement SLIDE3010 = doc.CreateElement("SLIDE3010");
                            XmlElement LOSS20 = doc.CreateElement("LOSS20");
                            XmlElement LOSS20JUDGE = doc.CreateElement("LOSS20JUDGE");

                            // Ten speed elements, one for each 10 km/h step from 100 down to 10,
                            // follow all the bands in the output.
                            XmlElement SPEED100 = doc.CreateElement("SPEED100");
                            XmlElement SPEED90 = doc.CreateElement("SPEED90");
                            XmlElement SPEED80 = doc.CreateElement("SPEED80");
                            XmlElement SPEED70 = doc.CreateElement("SPEED70");
                            XmlElement SPEED60 = doc.CreateElement("SPEED60");
                            XmlElement SPEED50 = doc.CreateElement("SPEED50");
                            XmlElement SPEED40 = doc.CreateElement("SPEED40");
                            XmlElement SPEED30 = doc.CreateElement("SPEED30");
                            XmlElement SPEED20 = doc.CreateElement("SPEED20");
                            XmlElement SPEED10 = doc.CreateElement("SPEED10");

                            XmlElement BASEINERTIA = doc.CreateElement("BASEINERTIA");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(data_qzjz_fjgl2.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(data_qzjz_fjgl2.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");

                            // LOSS40_Data, from Data4, feeds every SLIDE element and LOSS25_Data,
                            // from Data5, feeds every LOSS element. Both splits run before the
                            // Data1 test, so a null Data4 or Data5 empties the record even when
                            // Data1 matches neither run name.
                            string[] LOSS40_Data = data_qzjz_fjgl2.Data4.Split(',');
                            string[] LOSS25_Data = data_qzjz_fjgl2.Data5.Split(',');

                            // Data1 is compared with exact, case-sensitive equality. A value other
                            // than "LUGDOWN80" or "LUGDOWN100" fills no band, speed, inertia,
                            // verdict or operator text. All of those elements are still appended,
                            // so they go out empty and zjjg becomes an empty string.
                            if (data_qzjz_fjgl2.Data1 == "LUGDOWN80")
                            {
                                // With LUGDOWN80 the two highest bands have no run and are written
                                // as "0". The first Data4 and Data5 entries start at the 80–60
                                // band.
                                SLIDE10080.InnerText = "0";
                                // LOSS90 and LOSS80 get "0" while their verdicts get "1", so on
                                // this path the two bands without a run are reported with a
                                // passing band verdict.
                                LOSS90.InnerText = "0";
                                LOSS90JUDGE.InnerText = "1";

                                SLIDE9070.InnerText = "0";
                                LOSS80.InnerText = "0";
                                LOSS80JUDGE.InnerText = "1";

                                // Data4 and Data5 must each hold at least six comma-separated
                                // values here, at indexes 0 to 5, from the 80–60 band down to the
                                // 30–10 band. Fewer throws IndexOutOfRangeException and the record
                                // comes out empty.
                                SLIDE8060.InnerText = LOSS40_Data[0];
                                // For example, Data4 = "s0,s1,s2,s3,s4,s5" puts s0 in SLIDE8060
                                // and s5 in SLIDE3010, and Data5 entry 0 goes to LOSS70 in the
                                // same way.
                                LOSS70.InnerText = LOSS25_Data[0];
                                LOSS70JUDGE.InnerText = "1";

                                // Each lower band moves one position along both lists, so the
                                // slide value and the loss value of one band always share an
                                // index.
                                SLIDE7050.InnerText = LOSS40_Data[1];
                                LOSS60.InnerText = LOSS25_Data[1];
                                LOSS60JUDGE.InnerText = "1";

                                SLIDE6040.InnerText = LOSS40_Data[2];
                                LOSS50.InnerText = LOSS25_Data[2];
                                LOSS50JUDGE.InnerText = "1";

                                SLIDE5030.InnerText = LOSS40_Data[3];
                                LOSS40.InnerText = LOSS25_Data[3];
                                LOSS40JUDGE.InnerText = "1";

                                // Entries past index 5 are not read on this path, so a list of
                                // eight values sent with LUGDOWN80 loses its last two.
                                SLIDE4020.InnerText = LOSS40_Data[4];
                                LOSS30.InnerText = LOSS25_Data[4];
                                LOSS30JUDGE.InnerText = "1";

                                SLIDE3010.InnerText = LOSS40_Data[5];
                                LOSS20.InnerText = LOSS25_Data[5];
                                LOSS20JUDGE.InnerText = "1";

                                // The speeds are the nominal band speeds in m/s, written as text.
                                // Each is the km/h figure divided by 3.6 and rounded to one
                                // decimal, for example 80 / 3.6 = 22.2 and 10 / 3.6 = 2.8. The two
                                // bands without a run get "0".
                                SPEED100.InnerText = "0";
                                SPEED90.InnerText = "0";
                                // From SPEED80 down, these texts are identical to the LUGDOWN100
                                // branch. Only SPEED100 and SPEED90 differ between the two.
                                SPEED80.InnerText = "22.2";
                                SPEED70.InnerText = "19.4";
                                SPEED60.InnerText = "16.7";
                                SPEED50.InnerText = "13.9";
                                SPEED40.InnerText = "11.1";
                                SPEED30.InnerText = "8.3";
                                SPEED20.InnerText = "5.6";
                                SPEED10.InnerText = "2.8";

                                BASEINERTIA.InnerText = data_qzjz_fjgl2.Data11.ToString();
                                JUDGE.InnerText = (data_qzjz_fjgl2.BDJG == "1" || data_qzjz_fjgl2.BDJG == "合格") ? "1" : "0";
                                TESTPERSON.InnerText = data_qzjz_fjgl2.CZY;
                            }
                            else if (data_qzjz_fjgl2.Data1 == "LUGDOWN100")
                            {
                                // With LUGDOWN100, Data4 and Data5 need at least eight values
                                // each, at indexes 0 to 7. The first entry is the 100–80 band.
                                SLIDE10080.InnerText = LOSS40_Data[0];
                                // Data5 entry 0 fills LOSS90 here, two bands higher than under
                                // LUGDOWN80, so the same list is read with a different band offset
                                // for each run name. For example, Data5 entry 2 goes to LOSS70
                                // here but to LOSS50 under LUGDOWN80.
                                LOSS90.InnerText = LOSS25_Data[0];
                                // Every band verdict in this case is written as "1" whatever the
                                // measurements. Only JUDGE reflects the caller's BDJG.
                                LOSS90JUDGE.InnerText = "1";

                                SLIDE9070.InnerText = LOSS40_Data[1];
                                LOSS80.InnerText = LOSS25_Data[1];
                                LOSS80JUDGE.InnerText = "1";

                                SLIDE8060.InnerText = LOSS40_Data[2];
                                LOSS70.InnerText = LOSS25_Data[2];
                                LOSS70JUDGE.InnerText = "1";

                                SLIDE7050.InnerText = LOSS40_Data[3];
                                LOSS60.InnerText = LOSS25_Data[3];
                                LOSS60JUDGE.InnerText = "1";

                                SLIDE6040.InnerText = LOSS40_Data[4];
                                LOSS50.InnerText = LOSS25_Data[4];
                                LOSS50JUDGE.InnerText = "1";

                                SLIDE5030.InnerText = LOSS40_Data[5];
                                LOSS40.InnerText = LOSS25_Data[5];
                                LOSS40JUDGE.InnerText = "1";

                                // Indexes 6 and 7 are read only in this branch, which is why
                                // LUGDOWN100 needs eight entries in each list.
                                SLIDE4020.InnerText = LOSS40_Data[6];
                                LOSS30.InnerText = LOSS25_Data[6];
                                LOSS30JUDGE.InnerText = "1";

                                // For example, Data4 = "s0,s1,s2,s3,s4,s5,s6,s7" puts s0 in
                                // SLIDE10080 and s7 in SLIDE3010.
                                SLIDE3010.InnerText = LOSS40_Data[7];
                                LOSS20.InnerText = LOSS25_Data[7];
                                LOSS20JUDGE.InnerText = "1";

                                // In this branch all ten speeds are filled, for example 100 / 3.6
                                // = 27.8 and 90 / 3.6 = 25.
                                SPEED100.InnerText = "27.8";
                                // SPEED90 is written as "25" with no decimal, since 90 / 3.6 is
                                // exactly 25.
                                SPEED90.InnerText = "25";
                                SPEED80.InnerText = "22.2";
                                SPEED70.InnerText = "19.4";
                                SPEED60.InnerText = "16.7";
                                SPEED50.InnerText = "13.9";
                                SPEED40.InnerText = "11.1";
                                SPEED30.InnerText = "8.3";
                                SPEED20.InnerText = "5.6";
                                SPEED10.InnerText = "2.8";

                                BASEINERTIA.InnerText = data_qzjz_fjgl2.Data11.ToString();
                                JUDGE.InnerText = (data_qzjz_fjgl2.BDJG == "1" || data_qzjz_fjgl2.BDJG == "合格") ? "1" : "0";
                                TESTPERSON.InnerText = data_qzjz_fjgl2.CZY;
                            }

                            // The element order appended here is the order sent, and it is the
                            // same for both LUGDOWN variants.
                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);

                            // Every band triple is appended for both run names. Under LUGDOWN80
                            // the top two bands carry the "0" texts set earlier.
                            node.AppendChild(SLIDE10080);
                            node.AppendChild(LOSS90);
                            node.AppendChild(LOSS90JUDGE);

                            node.AppendChild(SLIDE9070);
                            node.AppendChild(LOSS80);
                            node.AppendChild(LOSS80JUDGE);

                            node.AppendChild(SLIDE8060);
                            node.AppendChild(LOSS70);
                            node.AppendChild(LOSS70JUDGE);

                            node.AppendChild(SLIDE7050);
                            node.AppendChild(LOSS60);
                            node.AppendChild(LOSS60JUDGE);

                            node.AppendChild(SLIDE6040);
                            node.AppendChild(LOSS50);
                            node.AppendChild(LOSS50JUDGE);

                            node.AppendChild(SLIDE5030);

                            node.AppendChild(SLIDE5030);
                            node.AppendChild(LOSS40);
                            node.AppendChild(LOSS40JUDGE);

                            node.AppendChild(SLIDE4020);
                            node.AppendChild(LOSS30);
                            node.AppendChild(LOSS30JUDGE);

                            node.AppendChild(SLIDE3010);
                            node.AppendChild(LOSS20);
                            node.AppendChild(LOSS20JUDGE);

                            // All ten SPEED elements go out as one block after the bands, in
                            // descending speed order.
                            node.AppendChild(SPEED100);
                            node.AppendChild(SPEED90);
                            node.AppendChild(SPEED80);
                            node.AppendChild(SPEED70);
                            node.AppendChild(SPEED60);
                            node.AppendChild(SPEED50);
                            node.AppendChild(SPEED40);
                            node.AppendChild(SPEED30);
                            node.AppendChild(SPEED20);
                            node.AppendChild(SPEED10);

                            // The closing trio is appended last for both run names and, when Data1
                            // matched neither, goes out empty.
                            node.AppendChild(BASEINERTIA);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // C_JZHX works in two steps. It first gathers the per-band lists into three
                    // fixed eight-slot arrays according to Data1, then copies those arrays into
                    // whichever of three element groups Data5 names.
                    case "C_JZHX":
                        #region 轮毂扭矩法滑行
                        {
                            this.zjlx_code = "34";
                            // This case reads Data1 for the run type, Data5 for the group
                            // selector, and Data4, Data6, Data7 and Data8 as comma-separated
                            // per-band lists.
                            DemarcateDataModel2019 data_qzjz_jzhx = (DemarcateDataModel2019)result_model;
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");

                            // Each pair is a slide element and its NOMINAL partner for one band.
                            // The _20 and _10 groups below repeat the same sixteen names with
                            // their own suffix.
                            XmlElement SLIDE10080_30 = doc.CreateElement("SLIDE10080_30");
                            XmlElement SLIDE10080NOMINAL_30 = doc.CreateElement("SLIDE10080NOMINAL_30");
                            XmlElement SLIDE9070_30 = doc.CreateElement("SLIDE9070_30");
                            XmlElement SLIDE9070NOMINAL_30 = doc.CreateElement("SLIDE9070NOMINAL_30");
                            XmlElement SLIDE8060_30 = doc.CreateElement("SLIDE8060_30");
                            XmlElement SLIDE8060NOMINAL_30 = doc.CreateElement("SLIDE8060NOMINAL_30");
                            XmlElement SLIDE7050_30 = doc.CreateElement("SLIDE7050_30");
                            XmlElement SLIDE7050NOMINAL_30 = doc.CreateElement("SLIDE7050NOMINAL_30");
                            XmlElement SLIDE6040_30 = doc.CreateElement("SLIDE6040_30");
                            XmlElement SLIDE6040NOMINAL_30 = doc.CreateElement("SLIDE6040NOMINAL_30");
                            XmlElement SLIDE5030_30 = doc.CreateElement("SLIDE5030_30");
                            XmlElement SLIDE5030NOMINAL_30 = doc.CreateElement("SLIDE5030NOMINAL_30");
                            XmlElement SLIDE4020_30 = doc.CreateElement("SLIDE4020_30");
                            XmlElement SLIDE4020NOMINAL_30 = doc.CreateElement("SLIDE4020NOMINAL_30");
                            XmlElement SLIDE3010_30 = doc.CreateElement("SLIDE3010_30");
                            XmlElement SLIDE3010NOMINAL_30 = doc.CreateElement("SLIDE3010NOMINAL_30");

                            // The _20 group mirrors the _30 group name for name, so the three
                            // groups differ only by suffix.
                            XmlElement SLIDE10080_20 = doc.CreateElement("SLIDE10080_20");
                            XmlElement SLIDE10080NOMINAL_20 = doc.CreateElement("SLIDE10080NOMINAL_20");
                            XmlElement SLIDE9070_20 = doc.CreateElement("SLIDE9070_20");
                            XmlElement SLIDE9070NOMINAL_20 = doc.CreateElement("SLIDE9070NOMINAL_20");
                            XmlElement SLIDE8060_20 = doc.CreateElement("SLIDE8060_20");
                            XmlElement SLIDE8060NOMINAL_20 = doc.CreateElement("SLIDE8060NOMINAL_20");
                            XmlElement SLIDE7050_20 = doc.CreateElement("SLIDE7050_20");
                            XmlElement SLIDE7050NOMINAL_20 = doc.CreateElement("SLIDE7050NOMINAL_20");
                            XmlElement SLIDE6040_20 = doc.CreateElement("SLIDE6040_20");
                            XmlElement SLIDE6040NOMINAL_20 = doc.CreateElement("SLIDE6040NOMINAL_20");
                            XmlElement SLIDE5030_20 = doc.CreateElement("SLIDE5030_20");
                            XmlElement SLIDE5030NOMINAL_20 = doc.CreateElement("SLIDE5030NOMINAL_20");
                            XmlElement SLIDE4020_20 = doc.CreateElement("SLIDE4020_20");
                            XmlElement SLIDE4020NOMINAL_20 = doc.CreateElement("SLIDE4020NOMINAL_20");
                            XmlElement SLIDE3010_20 = doc.CreateElement("SLIDE3010_20");
                            XmlElement SLIDE3010NOMINAL_20 = doc.CreateElement("SLIDE3010NOMINAL_20");

                            XmlElement SLIDE10080_10 = doc.CreateElement("SLIDE10080_10");
                            XmlElement SLIDE10080NOMINAL_10 = doc.CreateElement("SLIDE10080NOMINAL_10");
                            XmlElement SLIDE9070_10 = doc.CreateElement("SLIDE9070_10");
                            XmlElement SLIDE9070NOMINAL_10 = doc.CreateElement("SLIDE9070NOMINAL_10");
                            XmlElement SLIDE8060_10 = doc.CreateElement("SLIDE8060_10");
                            XmlElement SLIDE8060NOMINAL_10 = doc.CreateElement("SLIDE8060NOMINAL_10");
                            XmlElement SLIDE7050_10 = doc.CreateElement("SLIDE7050_10");
                            XmlElement SLIDE7050NOMINAL_10 = doc.CreateElement("SLIDE7050NOMINAL_10");
                            XmlElement SLIDE6040_10 = doc.CreateElement("SLIDE6040_10");
                            XmlElement SLIDE6040NOMINAL_10 = doc.CreateElement("SLIDE6040NOMINAL_10");
                            XmlElement SLIDE5030_10 = doc.CreateElement("SLIDE5030_10");
                            XmlElement SLIDE5030NOMINAL_10 = doc.CreateElement("SLIDE5030NOMINAL_10");
                            XmlElement SLIDE4020_10 = doc.CreateElement("SLIDE4020_10");
                            XmlElement SLIDE4020NOMINAL_10 = doc.CreateElement("SLIDE4020NOMINAL_10");
                            XmlElement SLIDE3010_10 = doc.CreateElement("SLIDE3010_10");
                            XmlElement SLIDE3010NOMINAL_10 = doc.CreateElement("SLIDE3010NOMINAL_10");

                            // One set of eight LOSS elements is shared by all three groups, so
                            // loss values are sent the same way whichever group Data5 selects.
                            XmlElement LOSS90 = doc.CreateElement("LOSS90");
                            XmlElement LOSS80 = doc.CreateElement("LOSS80");
                            XmlElement LOSS70 = doc.CreateElement("LOSS70");
                            XmlElement LOSS60 = doc.CreateElement("LOSS60");
                            XmlElement LOSS50 = doc.CreateElement("LOSS50");
                            XmlElement LOSS40 = doc.CreateElement("LOSS40");
                            XmlElement LOSS30 = doc.CreateElement("LOSS30");
                            XmlElement LOSS20 = doc.CreateElement("LOSS20");

                            // There is one RND element per group. The branch on Data5 puts the
                            // averaged Data8 value in one of them and "0" in the other two.
                            XmlElement RND30 = doc.CreateElement("RND30");
                            XmlElement RND20 = doc.CreateElement("RND20");
                            XmlElement RND10 = doc.CreateElement("RND10");

                            XmlElement SLIDE10010JUDGE = doc.CreateElement("SLIDE10010JUDGE");//标定判断
                            XmlElement SLIDE8010JUDGE = doc.CreateElement("SLIDE8010JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(data_qzjz_jzhx.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(data_qzjz_jzhx.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");

                            // TESTPERSON and JUDGE are filled before any list is read, but a later
                            // throw still discards them along with the rest of the record.
                            TESTPERSON.InnerText = data_qzjz_jzhx.CZY;
                            // JUDGE is set before the band branches because the branches copy its
                            // text into one of the two range verdicts.
                            JUDGE.InnerText = (data_qzjz_jzhx.BDJG == "1" || data_qzjz_jzhx.BDJG == "合格") ? "1" : "0";

                            // These three arrays always hold eight slots, from the 100–80 band at
                            // index 0 down to the 30–10 band at index 7. Both paths fill every
                            // slot, so the element assignments that follow never read a null.
                            string[] SLIDE30_Nominal = new string[8];
                            // SLIDE30_Power and LOSS are filled in step with SLIDE30_Nominal, one
                            // slot per band and at the same index.
                            string[] SLIDE30_Power = new string[8];
                            string[] LOSS = new string[8];
                            // RND_Datas (Data6) ends up in the SLIDExxxx_nn elements by way of
                            // SLIDE30_Nominal, and SLIDE_NOMINAL_Datas (Data7) ends up in the
                            // SLIDExxxxNOMINAL_nn elements by way of SLIDE30_Power.
                            string[] RND_Datas = data_qzjz_jzhx.Data6.Split(',');
                            string[] SLIDE_NOMINAL_Datas = data_qzjz_jzhx.Data7.Split(',');
                            // LOSS_Datas comes from Data4 and is copied into the LOSS array as
                            // text, with no parsing.
                            string[] LOSS_Datas = data_qzjz_jzhx.Data4.Split(',');
                            // SLIDE_POWER_Datas comes from Data8. It is only summed into RND and
                            // is never written out band by band.
                            string[] SLIDE_POWER_Datas = data_qzjz_jzhx.Data8.Split(',');
                            // RND starts at zero and accumulates the Data8 entries as a float,
                            // which keeps about seven significant digits before the mean is taken.
                            float RND = 0.0f;

                            // This is a substring test, so any Data1 holding "LUGDOWN100" anywhere
                            // takes the eight-band path. Every other value takes the six-band
                            // path, including "LUGDOWN80" and unknown text. A null Data1 throws
                            // here and empties the record.
                            if (data_qzjz_jzhx.Data1.Contains("LUGDOWN100"))
                            {
                                // Exactly one of the two range verdicts carries the overall result
                                // and the other is fixed at "1". The 100-to-10 verdict follows
                                // JUDGE only on the eight-band path, and the 80-to-10 verdict
                                // follows it only on the six-band path.
                                SLIDE10010JUDGE.InnerText = JUDGE.InnerText;
                                SLIDE8010JUDGE.InnerText = "1";
                                // The loop reads indexes 0 to 7 from all four lists, so Data4,
                                // Data6, Data7 and Data8 must each hold at least eight values. The
                                // first short list throws and empties the record.
                                for (int index = 0; index < 8; index++)
                                {

                                    // Index i of each list goes to slot i, so the first entry of
                                    // each list is the 100–80 band on this path.
                                    SLIDE30_Nominal[index] = RND_Datas[index];
                                    SLIDE30_Power[index] = SLIDE_NOMINAL_Datas[index];
                                    LOSS[index] = LOSS_Datas[index];
                                    // Each Data8 entry is parsed with float.Parse under the
                                    // current culture. Text that is not a number for that culture
                                    // throws, and the whole record comes out empty.
                                    RND += float.Parse(SLIDE_POWER_Datas[index]);
                                }
                                // RND is the plain mean of the first eight Data8 entries. Entries
                                // past the eighth are ignored, and fewer than eight throws and
                                // empties result_data. For example, 10, 11, 12, 13, 14, 15, 16 and
                                // 17 sum to 108, and 108 / 8 = 13.5.
                                RND = RND / 8;
                            }
                            else
                            {
                                // In the six-band path the two highest bands, 100–80 and 90–70,
                                // have no measurement. They are filled with "0" so that positions
                                // 0 and 1 of the arrays always line up with LOSS90 and LOSS80.
                                SLIDE30_Nominal[0] = "0";
                                SLIDE30_Power[0] = "0";
                                LOSS[0] = "0";

                                SLIDE30_Nominal[1] = "0";
                                SLIDE30_Power[1] = "0";
                                LOSS[1] = "0";

                                // Source index i lands in array slot i + 2, so the first Data4,
                                // Data6 and Data7 entries become the 80–60 band. For example,
                                // Data4 entry 0 ends up in LOSS70 and entry 5 in LOSS20.
                                for (int index = 0; index < 6; index++)
                                {
                                    // For example, Data6 = "r0,r1,r2,r3,r4,r5" leaves
                                    // SLIDE30_Nominal as "0", "0", r0 to r5, so r0 ends up in
                                    // SLIDE8060_xx and r5 in SLIDE3010_xx.
                                    SLIDE30_Nominal[index + 2] = RND_Datas[index];
                                    SLIDE30_Power[index + 2] = SLIDE_NOMINAL_Datas[index];
                                    LOSS[index + 2] = LOSS_Datas[index];
                                    // Only Data8 indexes 0 to 5 are summed here, so a list of
                                    // eight values contributes just its first six to the mean.
                                    RND += float.Parse(SLIDE_POWER_Datas[index]);
                                }
                                // In this branch the mean covers only six Data8 entries, matching
                                // the six bands that are filled. For example, 10, 11, 12, 13, 14
                                // and 15 sum to 75, and 75 / 6 = 12.5.
                                RND = RND / 6;
                                SLIDE10010JUDGE.InnerText = "1";
                                SLIDE8010JUDGE.InnerText = JUDGE.InnerText;
                            }
                            // The LOSS elements are filled from fixed slots. Slot 0 feeds LOSS90
                            // and slot 7 feeds LOSS20, whichever path filled them.
                            LOSS90.InnerText = LOSS[0];
                            LOSS80.InnerText = LOSS[1];
                            LOSS70.InnerText = LOSS[2];
                            LOSS60.InnerText = LOSS[3];
                            LOSS50.InnerText = LOSS[4];
                            LOSS40.InnerText = LOSS[5];
                            LOSS30.InnerText = LOSS[6];
                            LOSS20.InnerText = LOSS[7];

                            // Data5 selects which of the three groups, _30, _20 or _10, receives
                            // the eight band values. The test is a substring match checked in this
                            // order, so text containing both "30" and "20" goes to the _30 group.
                            // Anything matching neither goes to the _10 group, and a null Data5
                            // throws.
                            if (data_qzjz_jzhx.Data5.Contains("30"))
                            {
                                // Slot k of the two arrays feeds the band k positions below 100–80
                                // in the selected group. For example, slot 2 goes to SLIDE8060_30
                                // and SLIDE8060NOMINAL_30.
                                SLIDE10080_30.InnerText = SLIDE30_Nominal[0];
                                SLIDE10080NOMINAL_30.InnerText = SLIDE30_Power[0];

                                SLIDE9070_30.InnerText = SLIDE30_Nominal[1];
                                SLIDE9070NOMINAL_30.InnerText = SLIDE30_Power[1];

                                SLIDE8060_30.InnerText = SLIDE30_Nominal[2];
                                SLIDE8060NOMINAL_30.InnerText = SLIDE30_Power[2];

                                SLIDE7050_30.InnerText = SLIDE30_Nominal[3];
                                SLIDE7050NOMINAL_30.InnerText = SLIDE30_Power[3];

                                SLIDE6040_30.InnerText = SLIDE30_Nominal[4];
                                SLIDE6040NOMINAL_30.InnerText = SLIDE30_Power[4];

                                SLIDE5030_30.InnerText = SLIDE30_Nominal[5];
                                SLIDE5030NOMINAL_30.InnerText = SLIDE30_Power[5];

                                SLIDE4020_30.InnerText = SLIDE30_Nominal[6];
                                SLIDE4020NOMINAL_30.InnerText = SLIDE30_Power[6];

                                // Slot 7 is the 30–10 band, the last band in every group.
                                SLIDE3010_30.InnerText = SLIDE30_Nominal[7];
                                SLIDE3010NOMINAL_30.InnerText = SLIDE30_Power[7];

                                // In the _30 group the unused _20 and _10 elements are sent as
                                // "0".
                                SLIDE10080_20.InnerText = "0";
                                SLIDE10080NOMINAL_20.InnerText = "0";

                                SLIDE9070_20.InnerText = "0";
                                SLIDE9070NOMINAL_20.InnerText = "0";

                                SLIDE8060_20.InnerText = "0";
                                SLIDE8060NOMINAL_20.InnerText = "0";

                                SLIDE7050_20.InnerText = "0";
                                SLIDE7050NOMINAL_20.InnerText = "0";

                                SLIDE6040_20.InnerText = "0";
                                SLIDE6040NOMINAL_20.InnerText = "0";

                                SLIDE5030_20.InnerText = "0";
                                SLIDE5030NOMINAL_20.InnerText = "0";

                                SLIDE4020_20.InnerText = "0";
                                SLIDE4020NOMINAL_20.InnerText = "0";

                                SLIDE3010_20.InnerText = "0";
                                SLIDE3010NOMINAL_20.InnerText = "0";

                                // The _10 group is also set to "0" in this branch, so the _30
                                // group is the only one holding band data.
                                SLIDE10080_10.InnerText = "0";
                                SLIDE10080NOMINAL_10.InnerText = "0";

                                SLIDE9070_10.InnerText = "0";
                                SLIDE9070NOMINAL_10.InnerText = "0";

                                SLIDE8060_10.InnerText = "0";
                                SLIDE8060NOMINAL_10.InnerText = "0";

                                SLIDE7050_10.InnerText = "0";
                                SLIDE7050NOMINAL_10.InnerText = "0";

                                SLIDE6040_10.InnerText = "0";
                                SLIDE6040NOMINAL_10.InnerText = "0";

                                SLIDE5030_10.InnerText = "0";
                                SLIDE5030NOMINAL_10.InnerText = "0";

                                SLIDE4020_10.InnerText = "0";
                                SLIDE4020NOMINAL_10.InnerText = "0";

                                SLIDE3010_10.InnerText = "0";
                                SLIDE3010NOMINAL_10.InnerText = "0";

                                // The averaged RND goes only into the RND element of the selected
                                // group, and the other two get "0". Math.Round keeps two decimals
                                // and by default rounds halves to even. ToString uses the current
                                // culture's decimal separator.
                                RND30.InnerText = Math.Round(RND, 2).ToString();
                                // RND20 and RND10 get "0", so RND30 is the only RND element
                                // carrying the mean in this branch.
                                RND20.InnerText = "0";
                                RND10.InnerText = "0";
                            }
                            else if (data_qzjz_jzhx.Data5.Contains("20"))
                            {
                                // When the _20 group is selected, the unused _30 and _10 elements
                                // are sent as empty strings rather than "0".
                                SLIDE10080_30.InnerText = "";
                                // For example, SLIDE10080_20 is "0" when Data5 contains "30", but
                                // SLIDE10080_30 is "" when Data5 contains "20", so one unused
                                // element can have two different texts depending on the group.
                                SLIDE10080NOMINAL_30.InnerText = "";

                                SLIDE9070_30.InnerText = "";
                                SLIDE9070NOMINAL_30.InnerText = "";

                                SLIDE8060_30.InnerText = "";
                                SLIDE8060NOMINAL_30.InnerText = "";

                                SLIDE7050_30.InnerText = "";
                                SLIDE7050NOMINAL_30.InnerText = "";

                                SLIDE6040_30.InnerText = "";
                                SLIDE6040NOMINAL_30.InnerText = "";

                                SLIDE5030_30.InnerText = "";
                                SLIDE5030NOMINAL_30.InnerText = "";

                                SLIDE4020_30.InnerText = "";
                                SLIDE4020NOMINAL_30.InnerText = "";

                                SLIDE3010_30.InnerText = "";
                                SLIDE3010NOMINAL_30.InnerText = "";

                                // The _20 group takes slot k in the same band order as the _30
                                // group does in the first branch.
                                SLIDE10080_20.InnerText = SLIDE30_Nominal[0];
                                SLIDE10080NOMINAL_20.InnerText = SLIDE30_Power[0];

                                SLIDE9070_20.InnerText = SLIDE30_Nominal[1];
                                SLIDE9070NOMINAL_20.InnerText = SLIDE30_Power[1];

                                SLIDE8060_20.InnerText = SLIDE30_Nominal[2];
                                SLIDE8060NOMINAL_20.InnerText = SLIDE30_Power[2];

                                SLIDE7050_20.InnerText = SLIDE30_Nominal[3];
                                SLIDE7050NOMINAL_20.InnerText = SLIDE30_Power[3];

                                SLIDE6040_20.InnerText = SLIDE30_Nominal[4];
                                SLIDE6040NOMINAL_20.InnerText = SLIDE30_Power[4];

                                SLIDE5030_20.InnerText = SLIDE30_Nominal[5];
                                SLIDE5030NOMINAL_20.InnerText = SLIDE30_Power[5];

                                SLIDE4020_20.InnerText = SLIDE30_Nominal[6];
                                SLIDE4020NOMINAL_20.InnerText = SLIDE30_Power[6];

                                SLIDE3010_20.InnerText = SLIDE30_Nominal[7];
                                SLIDE3010NOMINAL_20.InnerText = SLIDE30_Power[7];


                                // The _10 group is emptied as well, leaving the _20 elements as
                                // the only ones with band data.
                                SLIDE10080_10.InnerText = "";
                                SLIDE10080NOMINAL_10.InnerText = "";

                                SLIDE9070_10.InnerText = "";
                                SLIDE9070NOMINAL_10.InnerText = "";

                                SLIDE8060_10.InnerText = "";
                                SLIDE8060NOMINAL_10.InnerText = "";

                                SLIDE7050_10.InnerText = "";
                                SLIDE7050NOMINAL_10.InnerText = "";

                                SLIDE6040_10.InnerText = "";
                                SLIDE6040NOMINAL_10.InnerText = "";

                                SLIDE5030_10.InnerText = "";
                                SLIDE5030NOMINAL_10.InnerText = "";

                                SLIDE4020_10.InnerText = "";
                                SLIDE4020NOMINAL_10.InnerText = "";

                                SLIDE3010_10.InnerText = "";
                                SLIDE3010NOMINAL_10.InnerText = "";

                                // RND30 and RND10 are "0" here, not empty, even though the unused
                                // band elements in this branch are empty.
                                RND30.InnerText = "0";
                                // Only RND20 carries the mean in this branch.
                                RND20.InnerText = Math.Round(RND, 2).ToString();
                                RND10.InnerText = "0";
                            }
                            else
                            {
                                // When the _10 group is selected, the unused _30 and _20 elements
                                // are sent as empty strings.
                                SLIDE10080_30.InnerText = "";
                                SLIDE10080NOMINAL_30.InnerText = "";

                                SLIDE9070_30.InnerText = "";
                                SLIDE9070NOMINAL_30.InnerText = "";

                                SLIDE8060_30.InnerText = "";
                                SLIDE8060NOMINAL_30.InnerText = "";

                                SLIDE7050_30.InnerText = "";
                                SLIDE7050NOMINAL_30.InnerText = "";

                                SLIDE6040_30.InnerText = "";
                                SLIDE6040NOMINAL_30.InnerText = "";

                                SLIDE5030_30.InnerText = "";
                                SLIDE5030NOMINAL_30.InnerText = "";

                                SLIDE4020_30.InnerText = "";
                                SLIDE4020NOMINAL_30.InnerText = "";

                                SLIDE3010_30.InnerText = "";
                                SLIDE3010NOMINAL_30.InnerText = "";

                                // The _20 group is cleared the same way as _30, so both unused
                                // groups are empty in this branch.
                                SLIDE10080_20.InnerText = "";
                                SLIDE10080NOMINAL_20.InnerText = "";

                                SLIDE9070_20.InnerText = "";
                                SLIDE9070NOMINAL_20.InnerText = "";

                                SLIDE8060_20.InnerText = "";
                                SLIDE8060NOMINAL_20.InnerText = "";

                                SLIDE7050_20.InnerText = "";
                                SLIDE7050NOMINAL_20.InnerText = "";

                                SLIDE6040_20.InnerText = "";
                                SLIDE6040NOMINAL_20.InnerText = "";

                                SLIDE5030_20.InnerText = "";
                                SLIDE5030NOMINAL_20.InnerText = "";

                                SLIDE4020_20.InnerText = "";
                                SLIDE4020NOMINAL_20.InnerText = "";

                                SLIDE3010_20.InnerText = "";
                                SLIDE3010NOMINAL_20.InnerText = "";

                                // For example, Data5 = "10" and Data5 = "" both reach this branch,
                                // since neither contains "30" or "20".
                                SLIDE10080_10.InnerText = SLIDE30_Nominal[0];
                                SLIDE10080NOMINAL_10.InnerText = SLIDE30_Power[0];

                                SLIDE9070_10.InnerText = SLIDE30_Nominal[1];
                                SLIDE9070NOMINAL_10.InnerText = SLIDE30_Power[1];

                                SLIDE8060_10.InnerText = SLIDE30_Nominal[2];
                                SLIDE8060NOMINAL_10.InnerText = SLIDE30_Power[2];

                                SLIDE7050_10.InnerText = SLIDE30_Nominal[3];
                                SLIDE7050NOMINAL_10.InnerText = SLIDE30_Power[3];

                                SLIDE6040_10.InnerText = SLIDE30_Nominal[4];
                                SLIDE6040NOMINAL_10.InnerText = SLIDE30_Power[4];

                                SLIDE5030_10.InnerText = SLIDE30_Nominal[5];
                                SLIDE5030NOMINAL_10.InnerText = SLIDE30_Power[5];

                                SLIDE4020_10.InnerText = SLIDE30_Nominal[6];
                                SLIDE4020NOMINAL_10.InnerText = SLIDE30_Power[6];

                                SLIDE3010_10.InnerText = SLIDE30_Nominal[7];
                                SLIDE3010NOMINAL_10.InnerText = SLIDE30_Power[7];

                                RND30.InnerText = "0";
                                RND20.InnerText = "0";
                                // Only RND10 carries the mean in this branch.
                                RND10.InnerText = Math.Round(RND, 2).ToString();
                            }

                            // All 48 band elements, 8 LOSS, 3 RND and 2 range verdicts are always
                            // appended, whichever group was filled. Only their contents vary, and
                            // the append order below is the element order in the output.
                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);

                            // The groups go out in the order _30, _20 and _10, each band as a
                            // slide element followed by its NOMINAL partner.
                            node.AppendChild(SLIDE10080_30);
                            node.AppendChild(SLIDE10080NOMINAL_30);
                            node.AppendChild(SLIDE9070_30);
                            node.AppendChild(SLIDE9070NOMINAL_30);
                            node.AppendChild(SLIDE8060_30);
                            node.AppendChild(SLIDE8060NOMINAL_30);
                            node.AppendChild(SLIDE7050_30);
                            node.AppendChild(SLIDE7050NOMINAL_30);
                            node.AppendChild(SLIDE6040_30);
                            node.AppendChild(SLIDE6040NOMINAL_30);
                            node.AppendChild(SLIDE5030_30);
                            node.AppendChild(SLIDE5030NOMINAL_30);
                            node.AppendChild(SLIDE4020_30);
                            node.AppendChild(SLIDE4020NOMINAL_30);
                            node.AppendChild(SLIDE3010_30);
                            node.AppendChild(SLIDE3010NOMINAL_30);

                            node.AppendChild(SLIDE10080_20);
                            node.AppendChild(SLIDE10080NOMINAL_20);
                            node.AppendChild(SLIDE9070_20);
                            node.AppendChild(SLIDE9070NOMINAL_20);
                            node.AppendChild(SLIDE8060_20);
                            node.AppendChild(SLIDE8060NOMINAL_20);
                            node.AppendChild(SLIDE7050_20);
                            node.AppendChild(SLIDE7050NOMINAL_20);
                            node.AppendChild(SLIDE6040_20);
                            node.AppendChild(SLIDE6040NOMINAL_20);
                            node.AppendChild(SLIDE5030_20);
                            node.AppendChild(SLIDE5030NOMINAL_20);
                            node.AppendChild(SLIDE4020_20);
                            node.AppendChild(SLIDE4020NOMINAL_20);
                            node.AppendChild(SLIDE3010_20);
                            node.AppendChild(SLIDE3010NOMINAL_20);

                            node.AppendChild(SLIDE10080_10);
                            node.AppendChild(SLIDE10080NOMINAL_10);
                            node.AppendChild(SLIDE9070_10);
                            node.AppendChild(SLIDE9070NOMINAL_10);
                            node.AppendChild(SLIDE8060_10);
                            node.AppendChild(SLIDE8060NOMINAL_10);
                            node.AppendChild(SLIDE7050_10);
                            node.AppendChild(SLIDE7050NOMINAL_10);
                            node.AppendChild(SLIDE6040_10);
                            node.AppendChild(SLIDE6040NOMINAL_10);
                            node.AppendChild(SLIDE5030_10);
                            node.AppendChild(SLIDE5030NOMINAL_10);
                            node.AppendChild(SLIDE4020_10);
                            node.AppendChild(SLIDE4020NOMINAL_10);
                            node.AppendChild(SLIDE3010_10);
                            node.AppendChild(SLIDE3010NOMINAL_10);

                            // The eight LOSS elements follow the three groups, highest band first.
                            node.AppendChild(LOSS90);
                            node.AppendChild(LOSS80);
                            node.AppendChild(LOSS70);
                            node.AppendChild(LOSS60);
                            node.AppendChild(LOSS50);
                            node.AppendChild(LOSS40);
                            node.AppendChild(LOSS30);
                            node.AppendChild(LOSS20);

                            // The RND elements follow the LOSS block in group order: 30, then 20,
                            // then 10.
                            node.AppendChild(RND30);
                            node.AppendChild(RND20);
                            node.AppendChild(RND10);

                            // In this layout TESTPERSON comes before JUDGE, the reverse of every
                            // other layout in this constructor.
                            node.AppendChild(SLIDE10010JUDGE);
                            node.AppendChild(SLIDE8010JUDGE);
                            node.AppendChild(TESTPERSON);
                            node.AppendChild(JUDGE);

                            // zjjg takes only JUDGE. The two range verdicts above are not part of
                            // it.
                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // FQYYLC writes seven elements and has no ENDTIME, so its array runs straight
                    // from the start time to the O2 values.
                    case "FQYYLC":
                        #region 汽油车发动机工况检查(怠速与高怠速)
                        {
                            this.zjlx_code = "45";
                            // The string-array cases copy every value by position with no parsing
                            // or normalising. The caller must supply the dates, numbers and the
                            // JUDGE text already in the form the service expects. An array shorter
                            // than the highest index read throws and empties the record. This one
                            // needs seven entries, at indexes 0 to 6.
                            string[] qydsjc = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            // O2STANDARD, O2MEASURE and O2DIFFER are the only measured entries in
                            // this layout, at indexes 2, 3 and 4.
                            XmlElement O2STANDARD = doc.CreateElement("O2STANDARD");
                            XmlElement O2MEASURE = doc.CreateElement("O2MEASURE");
                            XmlElement O2DIFFER = doc.CreateElement("O2DIFFER");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // BDDATE comes from index 0 here, not from the clock as in the
                            // model-based layouts, so the caller decides the date text and its
                            // format.
                            BDDATE.InnerText = qydsjc[0];
                            BEGINTIME.InnerText = qydsjc[1];
                            O2STANDARD.InnerText = qydsjc[2];
                            O2MEASURE.InnerText = qydsjc[3];
                            O2DIFFER.InnerText = qydsjc[4];
                            // JUDGE is passed through unchanged here. Unlike the model-based
                            // cases, there is no mapping of 合格 to "1", so zjjg holds whatever text
                            // the caller put at index 5.
                            JUDGE.InnerText = qydsjc[5];
                            TESTPERSON.InnerText = qydsjc[6];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(O2STANDARD);
                            node.AppendChild(O2MEASURE);
                            node.AppendChild(O2DIFFER);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // XL writes six elements. It is the only layout that puts FAILREMARK after
                    // TESTPERSON, while YDJ puts it before.
                    case "XL":
                        #region 泄露检查
                        {
                            this.zjlx_code = "42";

                            // The leak-check array needs five entries, at indexes 0 to 4, and
                            // JUDGE is taken verbatim from index 3.
                            string[] xldsjc = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");
                            XmlElement FAILREMARK = doc.CreateElement("FAILREMARK");

                            // The array holds only dates, the verdict and the tester, so no
                            // measured value is sent for this check.
                            BDDATE.InnerText = xldsjc[0];
                            BEGINTIME.InnerText = xldsjc[1];
                            // ENDTIME comes from index 2. As in every string-array layout, the
                            // text is not checked to be a date.
                            ENDTIME.InnerText = xldsjc[2];
                            JUDGE.InnerText = xldsjc[3];
                            TESTPERSON.InnerText = xldsjc[4];
                            // FAILREMARK is always sent empty, even when the judged result is a
                            // fail.
                            FAILREMARK.InnerText = "";

                            node.AppendChild(BDDATE);//测量日期
                            node.AppendChild(BEGINTIME);//测量开始时间
                            node.AppendChild(ENDTIME);//测量结束时间
                            node.AppendChild(JUDGE);//判断
                            node.AppendChild(TESTPERSON);//测试人员
                            node.AppendChild(FAILREMARK);//不合格原因

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // FQYDD writes 55 elements, one per array entry and in the same order, so
                    // element k of the output holds array entry k.
                    case "FQYDD":
                        #region 发动机不透光烟度检测
                        {
                            this.zjlx_code = "43";
                            // This array needs 55 entries, at indexes 0 to 54. It runs three
                            // blocks of eleven, for the Z, H and L levels, then response times,
                            // then error values, then PEF, JUDGE and tester at 52, 53 and 54.
                            string[] fqydd_csjg = (string[])result_model;

                            // Each level block holds five plain entries, five VALUE entries and a
                            // JUDGE entry, eleven in all.
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement ZC3H8 = doc.CreateElement("ZC3H8");
                            XmlElement ZCO = doc.CreateElement("ZCO");
                            XmlElement ZC02 = doc.CreateElement("ZC02");
                            XmlElement ZNO = doc.CreateElement("ZNO");
                            XmlElement ZO2 = doc.CreateElement("ZO2");
                            XmlElement ZHCVALUE = doc.CreateElement("ZHCVALUE");
                            XmlElement ZCOVALUE = doc.CreateElement("ZCOVALUE");
                            XmlElement ZCO2VALUE = doc.CreateElement("ZCO2VALUE");
                            XmlElement ZNOVALUE = doc.CreateElement("ZNOVALUE");
                            XmlElement ZO2VALUE = doc.CreateElement("ZO2VALUE");
                            XmlElement ZJUDGE = doc.CreateElement("ZJUDGE");
                            // The H block repeats the Z names with an H prefix and comes directly
                            // after Z in this layout.
                            XmlElement HC3H8 = doc.CreateElement("HC3H8");
                            XmlElement HCO = doc.CreateElement("HCO");
                            XmlElement HC02 = doc.CreateElement("HC02");
                            XmlElement HNO = doc.CreateElement("HNO");
                            XmlElement HO2 = doc.CreateElement("HO2");
                            XmlElement HHCVALUE = doc.CreateElement("HHCVALUE");
                            XmlElement HCOVALUE = doc.CreateElement("HCOVALUE");
                            XmlElement HCO2VALUE = doc.CreateElement("HCO2VALUE");
                            XmlElement HNOVALUE = doc.CreateElement("HNOVALUE");
                            XmlElement HO2VALUE = doc.CreateElement("HO2VALUE");
                            XmlElement HJUDGE = doc.CreateElement("HJUDGE");
                            // The L block is the third block here, after Z and H.
                            XmlElement LC3H8 = doc.CreateElement("LC3H8");
                            XmlElement LCO = doc.CreateElement("LCO");
                            XmlElement LC02 = doc.CreateElement("LC02");
                            XmlElement LNO = doc.CreateElement("LNO");
                            XmlElement LO2 = doc.CreateElement("LO2");
                            XmlElement LHCVALUE = doc.CreateElement("LHCVALUE");
                            XmlElement LCOVALUE = doc.CreateElement("LCOVALUE");
                            XmlElement LCO2VALUE = doc.CreateElement("LCO2VALUE");
                            XmlElement LNOVALUE = doc.CreateElement("LNOVALUE");
                            XmlElement LO2VALUE = doc.CreateElement("LO2VALUE");
                            XmlElement LJUDGE = doc.CreateElement("LJUDGE");
                            // Six T90 and T10 entries follow the level blocks, at indexes 36 to
                            // 41.
                            XmlElement T90CO = doc.CreateElement("T90CO");
                            XmlElement T10CO = doc.CreateElement("T10CO");
                            XmlElement T90NO = doc.CreateElement("T90NO");
                            XmlElement T10NO = doc.CreateElement("T10NO");
                            XmlElement T90O2 = doc.CreateElement("T90O2");
                            XmlElement T10O2 = doc.CreateElement("T10O2");
                            // Ten RE and AB DIFFER entries, two each for the HC, CO, CO2, NO and
                            // O2 prefixes, sit at indexes 42 to 51.
                            XmlElement HCREDIFFER = doc.CreateElement("HCREDIFFER");
                            XmlElement HCABDIFFER = doc.CreateElement("HCABDIFFER");
                            XmlElement COREDIFFER = doc.CreateElement("COREDIFFER");
                            XmlElement COABDIFFER = doc.CreateElement("COABDIFFER");
                            XmlElement CO2REDIFFER = doc.CreateElement("CO2REDIFFER");
                            XmlElement CO2ABDIFFER = doc.CreateElement("CO2ABDIFFER");
                            XmlElement NOREDIFFER = doc.CreateElement("NOREDIFFER");
                            XmlElement NOABDIFFER = doc.CreateElement("NOABDIFFER");
                            XmlElement O2REDIFFER = doc.CreateElement("O2REDIFFER");
                            XmlElement O2ABDIFFER = doc.CreateElement("O2ABDIFFER");
                            XmlElement PEF = doc.CreateElement("PEF");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // The index order below must match the caller's array exactly.
                            // Inserting or removing one value shifts every later element, and no
                            // count check catches that.
                            BDDATE.InnerText = fqydd_csjg[0];
                            BEGINTIME.InnerText = fqydd_csjg[1];
                            ENDTIME.InnerText = fqydd_csjg[2];
                            // For example, the Z block occupies indexes 3 to 13, so the H block
                            // starts at 14 and the L block at 25.
                            ZC3H8.InnerText = fqydd_csjg[3];
                            ZCO.InnerText = fqydd_csjg[4];
                            ZC02.InnerText = fqydd_csjg[5];
                            ZNO.InnerText = fqydd_csjg[6];
                            ZO2.InnerText = fqydd_csjg[7];
                            ZHCVALUE.InnerText = fqydd_csjg[8];
                            ZCOVALUE.InnerText = fqydd_csjg[9];
                            ZCO2VALUE.InnerText = fqydd_csjg[10];
                            ZNOVALUE.InnerText = fqydd_csjg[11];
                            ZO2VALUE.InnerText = fqydd_csjg[12];
                            // Level verdicts such as ZJUDGE are copied as given, like JUDGE, so
                            // their text is whatever the caller supplies.
                            ZJUDGE.InnerText = fqydd_csjg[13];
                            HC3H8.InnerText = fqydd_csjg[14];
                            HCO.InnerText = fqydd_csjg[15];
                            HC02.InnerText = fqydd_csjg[16];
                            HNO.InnerText = fqydd_csjg[17];
                            HO2.InnerText = fqydd_csjg[18];
                            HHCVALUE.InnerText = fqydd_csjg[19];
                            HCOVALUE.InnerText = fqydd_csjg[20];
                            HCO2VALUE.InnerText = fqydd_csjg[21];
                            HNOVALUE.InnerText = fqydd_csjg[22];
                            HO2VALUE.InnerText = fqydd_csjg[23];
                            HJUDGE.InnerText = fqydd_csjg[24];
                            LC3H8.InnerText = fqydd_csjg[25];
                            LCO.InnerText = fqydd_csjg[26];
                            LC02.InnerText = fqydd_csjg[27];
                            LNO.InnerText = fqydd_csjg[28];
                            LO2.InnerText = fqydd_csjg[29];
                            LHCVALUE.InnerText = fqydd_csjg[30];
                            LCOVALUE.InnerText = fqydd_csjg[31];
                            LCO2VALUE.InnerText = fqydd_csjg[32];
                            LNOVALUE.InnerText = fqydd_csjg[33];
                            LO2VALUE.InnerText = fqydd_csjg[34];
                            LJUDGE.InnerText = fqydd_csjg[35];
                            T90CO.InnerText = fqydd_csjg[36];
                            T10CO.InnerText = fqydd_csjg[37];
                            T90NO.InnerText = fqydd_csjg[38];
                            T10NO.InnerText = fqydd_csjg[39];
                            T90O2.InnerText = fqydd_csjg[40];
                            T10O2.InnerText = fqydd_csjg[41];
                            HCREDIFFER.InnerText = fqydd_csjg[42];
                            HCABDIFFER.InnerText = fqydd_csjg[43];
                            COREDIFFER.InnerText = fqydd_csjg[44];
                            COABDIFFER.InnerText = fqydd_csjg[45];
                            CO2REDIFFER.InnerText = fqydd_csjg[46];
                            CO2ABDIFFER.InnerText = fqydd_csjg[47];
                            NOREDIFFER.InnerText = fqydd_csjg[48];
                            NOABDIFFER.InnerText = fqydd_csjg[49];
                            O2REDIFFER.InnerText = fqydd_csjg[50];
                            O2ABDIFFER.InnerText = fqydd_csjg[51];
                            // PEF, JUDGE and TESTPERSON are the last three entries. An array one
                            // entry short throws on the TESTPERSON read and empties the whole
                            // record.
                            PEF.InnerText = fqydd_csjg[52];
                            JUDGE.InnerText = fqydd_csjg[53];
                            TESTPERSON.InnerText = fqydd_csjg[54];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(ZC3H8);
                            node.AppendChild(ZCO);
                            node.AppendChild(ZC02);
                            node.AppendChild(ZNO);
                            node.AppendChild(ZO2);
                            node.AppendChild(ZHCVALUE);
                            node.AppendChild(ZCOVALUE);
                            node.AppendChild(ZCO2VALUE);
                            node.AppendChild(ZNOVALUE);
                            node.AppendChild(ZO2VALUE);
                            node.AppendChild(ZJUDGE);
                            node.AppendChild(HC3H8);
                            node.AppendChild(HCO);
                            node.AppendChild(HC02);
                            node.AppendChild(HNO);
                            node.AppendChild(HO2);
                            node.AppendChild(HHCVALUE);
                            node.AppendChild(HCOVALUE);
                            node.AppendChild(HCO2VALUE);
                            node.AppendChild(HNOVALUE);
                            node.AppendChild(HO2VALUE);
                            node.AppendChild(HJUDGE);
                            node.AppendChild(LC3H8);
                            node.AppendChild(LCO);
                            node.AppendChild(LC02);
                            node.AppendChild(LNO);
                            node.AppendChild(LO2);
                            node.AppendChild(LHCVALUE);
                            node.AppendChild(LCOVALUE);
                            node.AppendChild(LCO2VALUE);
                            node.AppendChild(LNOVALUE);
                            node.AppendChild(LO2VALUE);
                            node.AppendChild(LJUDGE);
                            // The response-time block goes out between the L block and the
                            // differences, matching the array order.
                            node.AppendChild(T90CO);
                            node.AppendChild(T10CO);
                            node.AppendChild(T90NO);
                            node.AppendChild(T10NO);
                            node.AppendChild(T90O2);
                            node.AppendChild(T10O2);
                            node.AppendChild(HCREDIFFER);
                            node.AppendChild(HCABDIFFER);
                            node.AppendChild(COREDIFFER);
                            node.AppendChild(COABDIFFER);
                            node.AppendChild(CO2REDIFFER);
                            node.AppendChild(CO2ABDIFFER);
                            node.AppendChild(NOREDIFFER);
                            node.AppendChild(NOABDIFFER);
                            node.AppendChild(O2REDIFFER);
                            node.AppendChild(O2ABDIFFER);
                            node.AppendChild(PEF);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;

                    // FQYWD writes 71 elements, one per array entry and in index order: three
                    // times, five eleven-entry blocks, ten differences, then PEF, JUDGE and
                    // tester.
                    case "FQYWD":
                        #region 发动机稳定滤纸烟度检测
                        {
                            this.zjlx_code = "44";
                            // This array needs 71 entries, at indexes 0 to 70. It has four
                            // eleven-value blocks, in order Z, L, ML, MH and then H, followed by
                            // ten error values and then PEF, JUDGE and tester at 68, 69 and 70.
                            string[] fqywd_csjg = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement ZC3H8 = doc.CreateElement("ZC3H8");
                            XmlElement ZCO = doc.CreateElement("ZCO");
                            XmlElement ZC02 = doc.CreateElement("ZC02");
                            XmlElement ZNO = doc.CreateElement("ZNO");
                            XmlElement ZO2 = doc.CreateElement("ZO2");
                            XmlElement ZHCVALUE = doc.CreateElement("ZHCVALUE");
                            XmlElement ZCOVALUE = doc.CreateElement("ZCOVALUE");
                            XmlElement ZCO2VALUE = doc.CreateElement("ZCO2VALUE");
                            XmlElement ZNOVALUE = doc.CreateElement("ZNOVALUE");
                            XmlElement ZO2VALUE = doc.CreateElement("ZO2VALUE");
                            XmlElement ZJUDGE = doc.CreateElement("ZJUDGE");
                            // The L block follows Z directly here, whereas FQYDD puts H before L.
                            XmlElement LC3H8 = doc.CreateElement("LC3H8");
                            XmlElement LCO = doc.CreateElement("LCO");
                            XmlElement LC02 = doc.CreateElement("LC02");
                            XmlElement LNO = doc.CreateElement("LNO");
                            XmlElement LO2 = doc.CreateElement("LO2");
                            XmlElement LHCVALUE = doc.CreateElement("LHCVALUE");
                            XmlElement LCOVALUE = doc.CreateElement("LCOVALUE");
                            XmlElement LCO2VALUE = doc.CreateElement("LCO2VALUE");
                            XmlElement LNOVALUE = doc.CreateElement("LNOVALUE");
                            XmlElement LO2VALUE = doc.CreateElement("LO2VALUE");
                            XmlElement LJUDGE = doc.CreateElement("LJUDGE");
                            // Among the FQY layouts, the ML and MH blocks appear only here.
                            XmlElement MLC3H8 = doc.CreateElement("MLC3H8");
                            XmlElement MLCO = doc.CreateElement("MLCO");
                            XmlElement MLC02 = doc.CreateElement("MLC02");
                            XmlElement MLNO = doc.CreateElement("MLNO");
                            XmlElement MLO2 = doc.CreateElement("MLO2");
                            XmlElement MLHCVALUE = doc.CreateElement("MLHCVALUE");
                            XmlElement MLCOVALUE = doc.CreateElement("MLCOVALUE");
                            XmlElement MLCO2VALUE = doc.CreateElement("MLCO2VALUE");
                            XmlElement MLNOVALUE = doc.CreateElement("MLNOVALUE");
                            XmlElement MLO2VALUE = doc.CreateElement("MLO2VALUE");
                            XmlElement MLJUDGE = doc.CreateElement("MLJUDGE");
                            XmlElement MHC3H8 = doc.CreateElement("MHC3H8");
                            XmlElement MHCO = doc.CreateElement("MHCO");
                            XmlElement MHC02 = doc.CreateElement("MHC02");
                            XmlElement MHNO = doc.CreateElement("MHNO");
                            XmlElement MHO2 = doc.CreateElement("MHO2");
                            XmlElement MHHCVALUE = doc.CreateElement("MHHCVALUE");
                            XmlElement MHCOVALUE = doc.CreateElement("MHCOVALUE");
                            XmlElement MHCO2VALUE = doc.CreateElement("MHCO2VALUE");
                            XmlElement MHNOVALUE = doc.CreateElement("MHNOVALUE");
                            XmlElement MHO2VALUE = doc.CreateElement("MHO2VALUE");
                            XmlElement MHJUDGE = doc.CreateElement("MHJUDGE");
                            XmlElement HC3H8 = doc.CreateElement("HC3H8");
                            XmlElement HCO = doc.CreateElement("HCO");
                            XmlElement HC02 = doc.CreateElement("HC02");
                            XmlElement HNO = doc.CreateElement("HNO");
                            XmlElement HO2 = doc.CreateElement("HO2");
                            XmlElement HHCVALUE = doc.CreateElement("HHCVALUE");
                            XmlElement HCOVALUE = doc.CreateElement("HCOVALUE");
                            XmlElement HCO2VALUE = doc.CreateElement("HCO2VALUE");
                            XmlElement HNOVALUE = doc.CreateElement("HNOVALUE");
                            XmlElement HO2VALUE = doc.CreateElement("HO2VALUE");
                            XmlElement HJUDGE = doc.CreateElement("HJUDGE");
                            // The first difference pair is named CREDIFFER and CABDIFFER here,
                            // against HCREDIFFER and HCABDIFFER in FQYDD.
                            XmlElement CREDIFFER = doc.CreateElement("CREDIFFER");
                            XmlElement CABDIFFER = doc.CreateElement("CABDIFFER");
                            XmlElement COREDIFFER = doc.CreateElement("COREDIFFER");
                            XmlElement COABDIFFER = doc.CreateElement("COABDIFFER");
                            XmlElement CO2REDIFFER = doc.CreateElement("CO2REDIFFER");
                            XmlElement CO2ABDIFFER = doc.CreateElement("CO2ABDIFFER");
                            XmlElement NOREDIFFER = doc.CreateElement("NOREDIFFER");
                            XmlElement NOABDIFFER = doc.CreateElement("NOABDIFFER");
                            XmlElement O2REDIFFER = doc.CreateElement("O2REDIFFER");
                            XmlElement O2ABDIFFER = doc.CreateElement("O2ABDIFFER");
                            XmlElement PEF = doc.CreateElement("PEF");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // This layout differs from FQYDD by the two extra ML and MH blocks and
                            // by having no response-time values, so an array built for one of
                            // these cases cannot be used for the other.
                            BDDATE.InnerText = fqywd_csjg[0];
                            BEGINTIME.InnerText = fqywd_csjg[1];
                            ENDTIME.InnerText = fqywd_csjg[2];
                            ZC3H8.InnerText = fqywd_csjg[3];
                            ZCO.InnerText = fqywd_csjg[4];
                            ZC02.InnerText = fqywd_csjg[5];
                            ZNO.InnerText = fqywd_csjg[6];
                            ZO2.InnerText = fqywd_csjg[7];
                            ZHCVALUE.InnerText = fqywd_csjg[8];
                            ZCOVALUE.InnerText = fqywd_csjg[9];
                            ZCO2VALUE.InnerText = fqywd_csjg[10];
                            ZNOVALUE.InnerText = fqywd_csjg[11];
                            ZO2VALUE.InnerText = fqywd_csjg[12];
                            ZJUDGE.InnerText = fqywd_csjg[13];

                            // For example, the L block occupies 14 to 24, ML 25 to 35, MH 36 to 46
                            // and H 47 to 57.
                            LC3H8.InnerText = fqywd_csjg[14];
                            LCO.InnerText = fqywd_csjg[15];
                            LC02.InnerText = fqywd_csjg[16];
                            LNO.InnerText = fqywd_csjg[17];
                            LO2.InnerText = fqywd_csjg[18];
                            LHCVALUE.InnerText = fqywd_csjg[19];
                            LCOVALUE.InnerText = fqywd_csjg[20];
                            LCO2VALUE.InnerText = fqywd_csjg[21];
                            LNOVALUE.InnerText = fqywd_csjg[22];
                            LO2VALUE.InnerText = fqywd_csjg[23];
                            LJUDGE.InnerText = fqywd_csjg[24];

                            // ML starts at index 25, the index where FQYDD starts its L block.
                            MLC3H8.InnerText = fqywd_csjg[25];
                            MLCO.InnerText = fqywd_csjg[26];
                            MLC02.InnerText = fqywd_csjg[27];
                            MLNO.InnerText = fqywd_csjg[28];
                            MLO2.InnerText = fqywd_csjg[29];
                            MLHCVALUE.InnerText = fqywd_csjg[30];
                            MLCOVALUE.InnerText = fqywd_csjg[31];
                            MLCO2VALUE.InnerText = fqywd_csjg[32];
                            MLNOVALUE.InnerText = fqywd_csjg[33];
                            MLO2VALUE.InnerText = fqywd_csjg[34];
                            MLJUDGE.InnerText = fqywd_csjg[35];

                            MHC3H8.InnerText = fqywd_csjg[36];
                            MHCO.InnerText = fqywd_csjg[37];
                            MHC02.InnerText = fqywd_csjg[38];
                            MHNO.InnerText = fqywd_csjg[39];
                            MHO2.InnerText = fqywd_csjg[40];
                            MHHCVALUE.InnerText = fqywd_csjg[41];
                            MHCOVALUE.InnerText = fqywd_csjg[42];
                            MHCO2VALUE.InnerText = fqywd_csjg[43];
                            MHNOVALUE.InnerText = fqywd_csjg[44];
                            MHO2VALUE.InnerText = fqywd_csjg[45];
                            MHJUDGE.InnerText = fqywd_csjg[46];

                            // The H block starts at 47, after the two middle blocks.
                            HC3H8.InnerText = fqywd_csjg[47];
                            HCO.InnerText = fqywd_csjg[48];
                            HC02.InnerText = fqywd_csjg[49];
                            HNO.InnerText = fqywd_csjg[50];
                            HO2.InnerText = fqywd_csjg[51];
                            HHCVALUE.InnerText = fqywd_csjg[52];
                            HCOVALUE.InnerText = fqywd_csjg[53];
                            HCO2VALUE.InnerText = fqywd_csjg[54];
                            HNOVALUE.InnerText = fqywd_csjg[55];
                            HO2VALUE.InnerText = fqywd_csjg[56];
                            HJUDGE.InnerText = fqywd_csjg[57];

                            // The ten difference entries run from 58 to 67.
                            CREDIFFER.InnerText = fqywd_csjg[58];
                            CABDIFFER.InnerText = fqywd_csjg[59];
                            COREDIFFER.InnerText = fqywd_csjg[60];
                            COABDIFFER.InnerText = fqywd_csjg[61];
                            CO2REDIFFER.InnerText = fqywd_csjg[62];
                            CO2ABDIFFER.InnerText = fqywd_csjg[63];
                            NOREDIFFER.InnerText = fqywd_csjg[64];
                            NOABDIFFER.InnerText = fqywd_csjg[65];
                            O2REDIFFER.InnerText = fqywd_csjg[66];
                            O2ABDIFFER.InnerText = fqywd_csjg[67];

                            PEF.InnerText = fqywd_csjg[68];
                            JUDGE.InnerText = fqywd_csjg[69];
                            TESTPERSON.InnerText = fqywd_csjg[70];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(ZC3H8);
                            node.AppendChild(ZCO);
                            node.AppendChild(ZC02);
                            node.AppendChild(ZNO);
                            node.AppendChild(ZO2);
                            node.AppendChild(ZHCVALUE);
                            node.AppendChild(ZCOVALUE);
                            node.AppendChild(ZCO2VALUE);
                            node.AppendChild(ZNOVALUE);
                            node.AppendChild(ZO2VALUE);
                            node.AppendChild(ZJUDGE);
                            node.AppendChild(LC3H8);
                            node.AppendChild(LCO);
                            node.AppendChild(LC02);
                            node.AppendChild(LNO);
                            node.AppendChild(LO2);
                            node.AppendChild(LHCVALUE);
                            node.AppendChild(LCOVALUE);
                            node.AppendChild(LCO2VALUE);
                            node.AppendChild(LNOVALUE);
                            node.AppendChild(LO2VALUE);
                            node.AppendChild(LJUDGE);
                            node.AppendChild(MLC3H8);
                            node.AppendChild(MLCO);
                            node.AppendChild(MLC02);
                            node.AppendChild(MLNO);
                            node.AppendChild(MLO2);
                            node.AppendChild(MLHCVALUE);
                            node.AppendChild(MLCOVALUE);
                            node.AppendChild(MLCO2VALUE);
                            node.AppendChild(MLNOVALUE);
                            node.AppendChild(MLO2VALUE);
                            node.AppendChild(MLJUDGE);
                            node.AppendChild(MHC3H8);
                            node.AppendChild(MHCO);
                            node.AppendChild(MHC02);
                            node.AppendChild(MHNO);
                            node.AppendChild(MHO2);
                            node.AppendChild(MHHCVALUE);
                            node.AppendChild(MHCOVALUE);
                            node.AppendChild(MHCO2VALUE);
                            node.AppendChild(MHNOVALUE);
                            node.AppendChild(MHO2VALUE);
                            node.AppendChild(MHJUDGE);
                            node.AppendChild(HC3H8);
                            node.AppendChild(HCO);
                            node.AppendChild(HC02);
                            node.AppendChild(HNO);
                            node.AppendChild(HO2);
                            node.AppendChild(HHCVALUE);
                            node.AppendChild(HCOVALUE);
                            node.AppendChild(HCO2VALUE);
                            node.AppendChild(HNOVALUE);
                            node.AppendChild(HO2VALUE);
                            node.AppendChild(HJUDGE);
                            node.AppendChild(CREDIFFER);
                            node.AppendChild(CABDIFFER);
                            node.AppendChild(COREDIFFER);
                            node.AppendChild(COABDIFFER);
                            node.AppendChild(CO2REDIFFER);
                            node.AppendChild(CO2ABDIFFER);
                            node.AppendChild(NOREDIFFER);
                            node.AppendChild(NOABDIFFER);
                            node.AppendChild(O2REDIFFER);
                            node.AppendChild(O2ABDIFFER);
                            node.AppendChild(PEF);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // NOXDLC writes 17 elements in index order: three times, three readings, three
                    // per-reading verdicts at 6 to 8, six differences at 9 to 14, then verdict and
                    // tester.
                    case "NOXDLC":
                        #region 怠速氮氧化物检测
                        {
                            this.zjlx_code = "51";
                            // The idle NOx array needs 17 entries, at indexes 0 to 16, and JUDGE
                            // is taken verbatim from index 15.
                            string[] nxddsxldscjg = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement N02 = doc.CreateElement("N02");
                            XmlElement NO = doc.CreateElement("NO");
                            XmlElement O2 = doc.CreateElement("O2");
                            XmlElement NO2JUDGE = doc.CreateElement("NO2JUDGE");
                            XmlElement NOJUDGE = doc.CreateElement("NOJUDGE");
                            XmlElement O2JUDGE = doc.CreateElement("O2JUDGE");
                            XmlElement NO2REDIFFER = doc.CreateElement("NO2REDIFFER");
                            XmlElement NO2ABDIFFER = doc.CreateElement("NO2ABDIFFER");
                            XmlElement NOREDIFFER = doc.CreateElement("NOREDIFFER");
                            XmlElement NOABDIFFER = doc.CreateElement("NOABDIFFER");
                            XmlElement O2REDIFFER = doc.CreateElement("O2REDIFFER");
                            XmlElement O2ABDIFFER = doc.CreateElement("O2ABDIFFER");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            // For example, index 3 goes to N02, 4 to NO and 5 to O2, and the three
                            // verdicts follow at 6, 7 and 8.
                            BDDATE.InnerText = nxddsxldscjg[0];
                            BEGINTIME.InnerText = nxddsxldscjg[1];
                            ENDTIME.InnerText = nxddsxldscjg[2];
                            N02.InnerText = nxddsxldscjg[3];
                            NO.InnerText = nxddsxldscjg[4];
                            O2.InnerText = nxddsxldscjg[5];
                            NO2JUDGE.InnerText = nxddsxldscjg[6];
                            NOJUDGE.InnerText = nxddsxldscjg[7];
                            O2JUDGE.InnerText = nxddsxldscjg[8];
                            NO2REDIFFER.InnerText = nxddsxldscjg[9];
                            NO2ABDIFFER.InnerText = nxddsxldscjg[10];
                            NOREDIFFER.InnerText = nxddsxldscjg[11];
                            NOABDIFFER.InnerText = nxddsxldscjg[12];
                            O2REDIFFER.InnerText = nxddsxldscjg[13];
                            O2ABDIFFER.InnerText = nxddsxldscjg[14];
                            // JUDGE comes after all six differences, at index 15, and the tester
                            // follows at 16.
                            JUDGE.InnerText = nxddsxldscjg[15];
                            TESTPERSON.InnerText = nxddsxldscjg[16];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(N02);
                            node.AppendChild(NO);
                            node.AppendChild(O2);
                            node.AppendChild(NO2JUDGE);
                            node.AppendChild(NOJUDGE);
                            node.AppendChild(O2JUDGE);
                            node.AppendChild(NO2REDIFFER);
                            node.AppendChild(NO2ABDIFFER);
                            node.AppendChild(NOREDIFFER);
                            node.AppendChild(NOABDIFFER);
                            node.AppendChild(O2REDIFFER);
                            node.AppendChild(O2ABDIFFER);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;

                    // NOXDD writes 24 elements in index order: two times, an H block of seven, an
                    // L block of seven, two NOX response times, four differences, the verdict and
                    // the tester.
                    case "NOXDD":
                        #region 柴油车不透光烟度及氮氧化物
                        {
                            this.zjlx_code = "52";
                            // This array needs 24 entries, at indexes 0 to 23. Unlike the other
                            // NOx cases it has no end time, so positions start with the H block at
                            // index 2.
                            string[] nxdd_cssj = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            // There is no Z block here, so the record goes straight from BEGINTIME
                            // to the H block.
                            XmlElement HNO2 = doc.CreateElement("HNO2");
                            XmlElement HNO = doc.CreateElement("HNO");
                            XmlElement HO2 = doc.CreateElement("HO2");
                            XmlElement HNO2VALUE = doc.CreateElement("HNO2VALUE");
                            XmlElement HNOVALUE = doc.CreateElement("HNOVALUE");
                            XmlElement HO2VALUE = doc.CreateElement("HO2VALUE");
                            XmlElement HJUDGE = doc.CreateElement("HJUDGE");
                            // The L block sits at indexes 9 to 15, right after the H block at 2 to
                            // 8.
                            XmlElement LNO2 = doc.CreateElement("LNO2");
                            XmlElement LNO = doc.CreateElement("LNO");
                            XmlElement LO2 = doc.CreateElement("LO2");
                            XmlElement LNO2VALUE = doc.CreateElement("LNO2VALUE");
                            XmlElement LNOVALUE = doc.CreateElement("LNOVALUE");
                            XmlElement LO2VALUE = doc.CreateElement("LO2VALUE");
                            XmlElement LJUDGE = doc.CreateElement("LJUDGE");
                            XmlElement T90NOX = doc.CreateElement("T90NOX");
                            XmlElement T10NOX = doc.CreateElement("T10NOX");
                            XmlElement NO2REDIFFER = doc.CreateElement("NO2REDIFFER");
                            XmlElement NO2ABDIFFER = doc.CreateElement("NO2ABDIFFER");
                            XmlElement NOREDIFFER = doc.CreateElement("NOREDIFFER");
                            XmlElement NOABDIFFER = doc.CreateElement("NOABDIFFER");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = nxdd_cssj[0];
                            BEGINTIME.InnerText = nxdd_cssj[1];
                            HNO2.InnerText = nxdd_cssj[2];
                            HNO.InnerText = nxdd_cssj[3];
                            HO2.InnerText = nxdd_cssj[4];
                            HNO2VALUE.InnerText = nxdd_cssj[5];
                            HNOVALUE.InnerText = nxdd_cssj[6];
                            HO2VALUE.InnerText = nxdd_cssj[7];
                            HJUDGE.InnerText = nxdd_cssj[8];
                            LNO2.InnerText = nxdd_cssj[9];
                            LNO.InnerText = nxdd_cssj[10];
                            LO2.InnerText = nxdd_cssj[11];
                            LNO2VALUE.InnerText = nxdd_cssj[12];
                            LNOVALUE.InnerText = nxdd_cssj[13];
                            LO2VALUE.InnerText = nxdd_cssj[14];
                            LJUDGE.InnerText = nxdd_cssj[15];
                            // T90NOX and T10NOX are at 16 and 17. Unlike NOXDLC and NOXWD, NOXDD
                            // sends no O2 differences.
                            T90NOX.InnerText = nxdd_cssj[16];
                            T10NOX.InnerText = nxdd_cssj[17];
                            NO2REDIFFER.InnerText = nxdd_cssj[18];
                            NO2ABDIFFER.InnerText = nxdd_cssj[19];
                            NOREDIFFER.InnerText = nxdd_cssj[20];
                            NOABDIFFER.InnerText = nxdd_cssj[21];
                            // JUDGE at 22 and TESTPERSON at 23 close the array.
                            JUDGE.InnerText = nxdd_cssj[22];
                            TESTPERSON.InnerText = nxdd_cssj[23];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(HNO2);
                            node.AppendChild(HNO);
                            node.AppendChild(HO2);
                            node.AppendChild(HNO2VALUE);
                            node.AppendChild(HNOVALUE);
                            node.AppendChild(HO2VALUE);
                            node.AppendChild(HJUDGE);
                            node.AppendChild(LNO2);
                            node.AppendChild(LNO);
                            node.AppendChild(LO2);
                            node.AppendChild(LNO2VALUE);
                            node.AppendChild(LNOVALUE);
                            node.AppendChild(LO2VALUE);
                            node.AppendChild(LJUDGE);
                            node.AppendChild(T90NOX);
                            node.AppendChild(T10NOX);
                            node.AppendChild(NO2REDIFFER);
                            node.AppendChild(NO2ABDIFFER);
                            node.AppendChild(NOREDIFFER);
                            node.AppendChild(NOABDIFFER);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;

                    // NOXWD writes 46 elements in index order. It shares its local array name with
                    // NOXDD, but it has an ENDTIME and a Z block, so every index is shifted
                    // relative to that layout.
                    case "NOXWD":
                        #region 柴油车稳态烟度及氮氧化物
                        {
                            this.zjlx_code = "53";
                            // This array needs 46 entries, at indexes 0 to 45, in five seven-value
                            // blocks ordered Z, L, ML, MH and then H, followed by six error
                            // values, JUDGE at 44 and tester at 45.
                            string[] nxdd_cssj = (string[])result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            // Each seven-entry block holds NO2, NO and O2, their three VALUE
                            // entries and a block verdict.
                            XmlElement ZNO2 = doc.CreateElement("ZNO2");
                            XmlElement ZNO = doc.CreateElement("ZNO");
                            XmlElement ZO2 = doc.CreateElement("ZO2");
                            XmlElement ZNO2VALUE = doc.CreateElement("ZNO2VALUE");
                            XmlElement ZNOVALUE = doc.CreateElement("ZNOVALUE");
                            XmlElement ZO2VALUE = doc.CreateElement("ZO2VALUE");
                            XmlElement ZJUDGE = doc.CreateElement("ZJUDGE");
                            XmlElement LNO2 = doc.CreateElement("LNO2");
                            XmlElement LNO = doc.CreateElement("LNO");
                            XmlElement LO2 = doc.CreateElement("LO2");
                            XmlElement LNO2VALUE = doc.CreateElement("LNO2VALUE");
                            XmlElement LNOVALUE = doc.CreateElement("LNOVALUE");
                            XmlElement LO2VALUE = doc.CreateElement("LO2VALUE");
                            XmlElement LJUDGE = doc.CreateElement("LJUDGE");
                            // The ML and MH blocks lie between L and H, in the same place as in
                            // FQYWD.
                            XmlElement MLNO2 = doc.CreateElement("MLNO2");
                            XmlElement MLNO = doc.CreateElement("MLNO");
                            XmlElement MLO2 = doc.CreateElement("MLO2");
                            XmlElement MLNO2VALUE = doc.CreateElement("MLNO2VALUE");
                            XmlElement MLNOVALUE = doc.CreateElement("MLNOVALUE");
                            XmlElement MLO2VALUE = doc.CreateElement("MLO2VALUE");
                            XmlElement MLJUDGE = doc.CreateElement("MLJUDGE");
                            XmlElement MHNO2 = doc.CreateElement("MHNO2");
                            XmlElement MHNO = doc.CreateElement("MHNO");
                            XmlElement MHO2 = doc.CreateElement("MHO2");
                            XmlElement MHNO2VALUE = doc.CreateElement("MHNO2VALUE");
                            XmlElement MHNOVALUE = doc.CreateElement("MHNOVALUE");
                            XmlElement MHO2VALUE = doc.CreateElement("MHO2VALUE");
                            XmlElement MHJUDGE = doc.CreateElement("MHJUDGE");
                            XmlElement HNO2 = doc.CreateElement("HNO2");
                            XmlElement HNO = doc.CreateElement("HNO");
                            XmlElement HO2 = doc.CreateElement("HO2");
                            XmlElement HNO2VALUE = doc.CreateElement("HNO2VALUE");
                            XmlElement HNOVALUE = doc.CreateElement("HNOVALUE");
                            XmlElement HO2VALUE = doc.CreateElement("HO2VALUE");
                            XmlElement HJUDGE = doc.CreateElement("HJUDGE");
                            XmlElement NO2REDIFFER = doc.CreateElement("NO2REDIFFER");
                            XmlElement NO2ABDIFFER = doc.CreateElement("NO2ABDIFFER");
                            XmlElement NOREDIFFER = doc.CreateElement("NOREDIFFER");
                            XmlElement NOABDIFFER = doc.CreateElement("NOABDIFFER");
                            XmlElement O2REDIFFER = doc.CreateElement("O2REDIFFER");
                            XmlElement O2ABDIFFER = doc.CreateElement("O2ABDIFFER");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = nxdd_cssj[0];
                            BEGINTIME.InnerText = nxdd_cssj[1];
                            ENDTIME.InnerText = nxdd_cssj[2];
                            ZNO2.InnerText = nxdd_cssj[3];
                            ZNO.InnerText = nxdd_cssj[4];
                            ZO2.InnerText = nxdd_cssj[5];
                            ZNO2VALUE.InnerText = nxdd_cssj[6];
                            ZNOVALUE.InnerText = nxdd_cssj[7];
                            ZO2VALUE.InnerText = nxdd_cssj[8];
                            ZJUDGE.InnerText = nxdd_cssj[9];
                            LNO2.InnerText = nxdd_cssj[10];
                            LNO.InnerText = nxdd_cssj[11];
                            LO2.InnerText = nxdd_cssj[12];
                            LNO2VALUE.InnerText = nxdd_cssj[13];
                            LNOVALUE.InnerText = nxdd_cssj[14];
                            LO2VALUE.InnerText = nxdd_cssj[15];
                            LJUDGE.InnerText = nxdd_cssj[16];
                            // For example, the L block is at 10 to 16, ML at 17 to 23, MH at 24 to
                            // 30 and H at 31 to 37.
                            MLNO2.InnerText = nxdd_cssj[17];
                            MLNO.InnerText = nxdd_cssj[18];
                            MLO2.InnerText = nxdd_cssj[19];
                            MLNO2VALUE.InnerText = nxdd_cssj[20];
                            MLNOVALUE.InnerText = nxdd_cssj[21];
                            MLO2VALUE.InnerText = nxdd_cssj[22];
                            MLJUDGE.InnerText = nxdd_cssj[23];
                            MHNO2.InnerText = nxdd_cssj[24];
                            MHNO.InnerText = nxdd_cssj[25];
                            MHO2.InnerText = nxdd_cssj[26];
                            MHNO2VALUE.InnerText = nxdd_cssj[27];
                            MHNOVALUE.InnerText = nxdd_cssj[28];
                            MHO2VALUE.InnerText = nxdd_cssj[29];
                            MHJUDGE.InnerText = nxdd_cssj[30];
                            HNO2.InnerText = nxdd_cssj[31];
                            HNO.InnerText = nxdd_cssj[32];
                            HO2.InnerText = nxdd_cssj[33];
                            HNO2VALUE.InnerText = nxdd_cssj[34];
                            HNOVALUE.InnerText = nxdd_cssj[35];
                            HO2VALUE.InnerText = nxdd_cssj[36];
                            HJUDGE.InnerText = nxdd_cssj[37];
                            NO2REDIFFER.InnerText = nxdd_cssj[38];
                            NO2ABDIFFER.InnerText = nxdd_cssj[39];
                            NOREDIFFER.InnerText = nxdd_cssj[40];
                            NOABDIFFER.InnerText = nxdd_cssj[41];
                            O2REDIFFER.InnerText = nxdd_cssj[42];
                            O2ABDIFFER.InnerText = nxdd_cssj[43];
                            // JUDGE and TESTPERSON are the last two entries, at 44 and 45.
                            JUDGE.InnerText = nxdd_cssj[44];
                            TESTPERSON.InnerText = nxdd_cssj[45];

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(ZNO2);
                            node.AppendChild(ZNO);
                            node.AppendChild(ZO2);
                            node.AppendChild(ZNO2VALUE);
                            node.AppendChild(ZNOVALUE);
                            node.AppendChild(ZO2VALUE);
                            node.AppendChild(ZJUDGE);
                            node.AppendChild(LNO2);
                            node.AppendChild(LNO);
                            node.AppendChild(LO2);
                            node.AppendChild(LNO2VALUE);
                            node.AppendChild(LNOVALUE);
                            node.AppendChild(LO2VALUE);
                            node.AppendChild(LJUDGE);
                            node.AppendChild(MLNO2);
                            node.AppendChild(MLNO);
                            node.AppendChild(MLO2);
                            node.AppendChild(MLNO2VALUE);
                            node.AppendChild(MLNOVALUE);
                            node.AppendChild(MLO2VALUE);
                            node.AppendChild(MLJUDGE);
                            node.AppendChild(MHNO2);
                            node.AppendChild(MHNO);
                            node.AppendChild(MHO2);
                            node.AppendChild(MHNO2VALUE);
                            node.AppendChild(MHNOVALUE);
                            node.AppendChild(MHO2VALUE);
                            node.AppendChild(MHJUDGE);
                            node.AppendChild(HNO2);
                            node.AppendChild(HNO);
                            node.AppendChild(HO2);
                            node.AppendChild(HNO2VALUE);
                            node.AppendChild(HNOVALUE);
                            node.AppendChild(HO2VALUE);
                            node.AppendChild(HJUDGE);
                            node.AppendChild(NO2REDIFFER);
                            node.AppendChild(NO2ABDIFFER);
                            node.AppendChild(NOREDIFFER);
                            node.AppendChild(NOABDIFFER);
                            node.AppendChild(O2REDIFFER);
                            node.AppendChild(O2ABDIFFER);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // LLJ writes 14 elements. The three temperature elements are appended after
                    // TESTPERSON, at the very end.
                    case "LLJ":
                        #region 流量计自检
                        {
                            this.zjlx_code = "61";
                            // Data1 and Data4, the standard values, are copied as text. The
                            // measured values and differences in Data2, Data3, Data5 and Data6 are
                            // parsed as double and rounded to two decimals, so each of those four
                            // must be numeric text in the current culture or the record comes out
                            // empty.
                            DemarcateDataModel2019 llj_data = (DemarcateDataModel2019)result_model;
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement O2UPSTANDARD = doc.CreateElement("O2UPSTANDARD");
                            XmlElement O2UPMEASURE = doc.CreateElement("O2UPMEASURE");
                            XmlElement O2UPDIFFER = doc.CreateElement("O2UPDIFFER");
                            XmlElement O2DOWNSTANDARD = doc.CreateElement("O2DOWNSTANDARD");
                            XmlElement O2DOWNMEASURE = doc.CreateElement("O2DOWNMEASURE");
                            XmlElement O2DOWNDIFFER = doc.CreateElement("O2DOWNDIFFER");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");
                            // The temperature trio is created last and also goes out last, after
                            // the verdict and tester.
                            XmlElement TEMPSTANDARD = doc.CreateElement("TEMPSTANDARD");
                            XmlElement TEMPSURE = doc.CreateElement("TEMPSURE");
                            XmlElement TEMPDIFFER = doc.CreateElement("TEMPDIFFER");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(llj_data.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(llj_data.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            O2UPSTANDARD.InnerText = llj_data.Data1;
                            // For example, a measured value of 20.856 is written as "20.86".
                            O2UPMEASURE.InnerText = Math.Round(double.Parse(llj_data.Data2), 2).ToString();
                            // Rounding to two decimals rounds halves to even. For example, 0.125
                            // is exactly representable and becomes "0.12", not "0.13".
                            O2UPDIFFER.InnerText = Math.Round(double.Parse(llj_data.Data3), 2).ToString();

                            // Data4, Data5 and Data6 fill the O2DOWN trio the way Data1 to Data3
                            // fill the O2UP trio, and Data7 is not read here.
                            O2DOWNSTANDARD.InnerText = llj_data.Data4;
                            // For example, Data5 = "3" is written as "3" and Data6 = "-0.456" is
                            // written as "-0.46", since round-trip text drops trailing zeros.
                            O2DOWNMEASURE.InnerText = Math.Round(double.Parse(llj_data.Data5), 2).ToString();
                            O2DOWNDIFFER.InnerText = Math.Round(double.Parse(llj_data.Data6), 2).ToString();
                            // This is the same normalisation as the coast-down cases. Only the
                            // text 合格 or "1" gives a pass.
                            JUDGE.InnerText = (llj_data.BDJG == "合格" || llj_data.BDJG == "1") ? "1" : "0";
                            TESTPERSON.InnerText = llj_data.CZY;
                            // The temperature standard, reading and difference are copied from
                            // Data8 to Data10 as they stand, without rounding.
                            TEMPSTANDARD.InnerText = llj_data.Data8;
                            TEMPSURE.InnerText = llj_data.Data9;
                            TEMPDIFFER.InnerText = llj_data.Data10;

                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(O2UPSTANDARD);
                            node.AppendChild(O2UPMEASURE);
                            node.AppendChild(O2UPDIFFER);
                            node.AppendChild(O2DOWNSTANDARD);
                            node.AppendChild(O2DOWNMEASURE);
                            node.AppendChild(O2DOWNDIFFER);
                            node.AppendChild(JUDGE);
                            node.AppendChild(TESTPERSON);
                            // The temperature elements close the record, after the verdict and the
                            // tester.
                            node.AppendChild(TEMPSTANDARD);
                            node.AppendChild(TEMPSURE);
                            node.AppendChild(TEMPDIFFER);

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;

                    // YDJ writes nine elements and reads only KSSJ, JSSJ, Data2, BDJG and CZY from
                    // its model.
                    case "YDJ":
                        #region 烟度计自检
                        {
                            this.zjlx_code = "71";
                            // This is the same model type as the coast-down and flowmeter layouts,
                            // but only one of its Data fields is used.
                            DemarcateDataModel2019 ydj_cssj = (DemarcateDataModel2019)result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement KDIFF = doc.CreateElement("KDIFF");
                            XmlElement RESPONSETIME = doc.CreateElement("RESPONSETIME");
                            XmlElement SMOKETEMPDIFF = doc.CreateElement("SMOKETEMPDIFF");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement FAILREMARK = doc.CreateElement("FAILREMARK");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(ydj_cssj.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(ydj_cssj.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            // Only Data2 is read as a measurement and rounded to two decimals.
                            // Response time and smoke temperature difference are fixed at "1" and
                            // "0" for every record.
                            KDIFF.InnerText = Math.Round(double.Parse(ydj_cssj.Data2), 2).ToString();
                            RESPONSETIME.InnerText = "1";
                            SMOKETEMPDIFF.InnerText = "0";
                            // The verdict uses BDJG with the same 合格 or "1" rule as the other
                            // DemarcateDataModel2019 layouts.
                            JUDGE.InnerText = (ydj_cssj.BDJG == "合格" || ydj_cssj.BDJG == "1") ? "1" : "0";
                            // FAILREMARK is always empty here too, whatever the verdict.
                            FAILREMARK.InnerText = "";
                            TESTPERSON.InnerText = ydj_cssj.CZY;

                            // In this layout FAILREMARK goes between JUDGE and TESTPERSON.
                            node.AppendChild(BDDATE);
                            node.AppendChild(BEGINTIME);
                            node.AppendChild(ENDTIME);
                            node.AppendChild(KDIFF);
                            node.AppendChild(RESPONSETIME);
                            node.AppendChild(SMOKETEMPDIFF);
                            node.AppendChild(JUDGE);
                            node.AppendChild(FAILREMARK);
                            node.AppendChild(TESTPERSON);

                            zjjg = JUDGE.InnerText;
                        }
                        #endregion
                        break;

                    // ZSJ writes seven elements, and REVRANGE is derived from the REV value.
                    case "ZSJ":
                        #region 转速计自检
                        {
                            this.zjlx_code = "81";
                            // The tachometer check reads a SelfCheckDataModel2019, and its verdict
                            // comes from ZJJG rather than BDJG.
                            SelfCheckDataModel2019 zsj_data = (SelfCheckDataModel2019)result_model;

                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            XmlElement REV = doc.CreateElement("REV");
                            XmlElement REVRANGE = doc.CreateElement("REVRANGE");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            BEGINTIME.InnerText = DateTime.Parse(zsj_data.KSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(zsj_data.JSSJ).ToString("yyyy-MM-dd HH:mm:ss");
                            // REV keeps the caller's text exactly, while REVRANGE is built from
                            // the parsed integer.
                            REV.InnerText = zsj_data.Data1;

                            // Data1 must be whole-number text for int.Parse. A value such as
                            // "1500.0" throws and empties the record, even though REV above has
                            // already been filled with the raw text.
                            int REV_int = int.Parse(zsj_data.Data1);
                            // REVRANGE is REV minus 200, raised to 0 if it would be negative, then
                            // a tilde, then REV plus 200. For example, 1500 gives "1300~1700", 150
                            // gives "0~350", and -300 gives "0~-100".
                            REVRANGE.InnerText = ((REV_int - 200) > 0 ? (REV_int - 200) : 0) + "~" + (REV_int + 200);

                            // The verdict is normalised with the 合格 or "1" rule.
                            JUDGE.InnerText = (zsj_data.ZJJG == "合格" || zsj_data.ZJJG == "1") ? "1" : "0";
                            TESTPERSON.InnerText = zsj_data.CZY;

                            node.AppendChild(BDDATE);//测量日期
                            node.AppendChild(BEGINTIME);//测量开始时间
                            node.AppendChild(ENDTIME);//测量结束时间
                            node.AppendChild(REV);//转速
                            node.AppendChild(REVRANGE);//误差范围
                            node.AppendChild(JUDGE);//判断
                            node.AppendChild(TESTPERSON);//测试人员

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;

                    // QXZ is the only layout whose verdict is computed here from measurements
                    // rather than taken from the input.
                    case "QXZ":
                        #region 气象自检
                        {
                            this.zjlx_code = "91";
                            // The weather-station check reads its own model, with named start and
                            // end times and separate actual and measured values for temperature,
                            // humidity and pressure.
                            ZjQxzData qxzdata = (ZjQxzData)result_model;
                            XmlElement BDDATE = doc.CreateElement("BDDATE");
                            XmlElement BEGINTIME = doc.CreateElement("BEGINTIME");
                            XmlElement ENDTIME = doc.CreateElement("ENDTIME");
                            // Each of temperature, humidity and pressure has a standard element, a
                            // measured element and an error element, in that order.
                            XmlElement STANDARDTEMPERATURE = doc.CreateElement("STANDARDTEMPERATURE");
                            XmlElement ELECTEMPERATURE = doc.CreateElement("ELECTEMPERATURE");
                            XmlElement TEMPERATUREERRORRANGE = doc.CreateElement("TEMPERATUREERRORRANGE");
                            XmlElement STANDARDHUMIDITY = doc.CreateElement("STANDARDHUMIDITY");
                            XmlElement ELECHUMIDITY = doc.CreateElement("ELECHUMIDITY");
                            XmlElement HUMIDITYERRORRANGE = doc.CreateElement("HUMIDITYERRORRANGE");

                            // Pressure uses the same three kinds of element as temperature and
                            // humidity.
                            XmlElement STANDARDPRESSURE = doc.CreateElement("STANDARDPRESSURE");
                            XmlElement ELECPRESSURE = doc.CreateElement("ELECPRESSURE");
                            XmlElement PRESSUREERRORRANGE = doc.CreateElement("PRESSUREERRORRANGE");
                            XmlElement JUDGE = doc.CreateElement("JUDGE");
                            XmlElement TESTPERSON = doc.CreateElement("TESTPERSON");

                            BDDATE.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                            // CheckTimeStart and CheckTimeEnd go through the same parse and
                            // reformat as KSSJ and JSSJ, with the same failure on bad text.
                            BEGINTIME.InnerText = DateTime.Parse(qxzdata.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                            ENDTIME.InnerText = DateTime.Parse(qxzdata.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss");
                            // Standard and measured values are written with exactly one decimal.
                            // For example, 25 becomes "25.0" and 25.36 becomes "25.4".
                            STANDARDTEMPERATURE.InnerText = qxzdata.ActualTemperature.ToString("0.0");
                            // ToString("0.0") follows the current culture, so the decimal
                            // separator can be a comma. float.Parse in the judgement below uses
                            // the same culture and reads it back.
                            ELECTEMPERATURE.InnerText = qxzdata.Temperature.ToString("0.0");
                            // The error is relative and in percent: (measured − standard) /
                            // standard × 100, formatted to one decimal. For example, a standard of
                            // 25.0 and a reading of 26.0 gives (26.0 − 25.0) / 25.0 × 100 = 4.0.
                            // The sign is kept here, and the judgement uses the absolute value.
                            TEMPERATUREERRORRANGE.InnerText = ((qxzdata.Temperature - qxzdata.ActualTemperature) / qxzdata.ActualTemperature * 100).ToString("0.0");
                            // Humidity repeats the temperature pattern: the standard value comes
                            // from ActualHumidity and the measured value from Humidity.
                            STANDARDHUMIDITY.InnerText = qxzdata.ActualHumidity.ToString("0.0");
                            ELECHUMIDITY.InnerText = qxzdata.Humidity.ToString("0.0");
                            // This is the same percent-error rule for humidity. For example, a
                            // standard of 50.0 and a reading of 52.0 gives 4.0.
                            HUMIDITYERRORRANGE.InnerText = ((qxzdata.Humidity - qxzdata.ActualHumidity) / qxzdata.ActualHumidity * 100).ToString("0.0");
                            STANDARDPRESSURE.InnerText = qxzdata.ActualAirPressure.ToString("0.0");
                            ELECPRESSURE.InnerText = qxzdata.AirPressure.ToString("0.0");
                            // This is the same percent-error rule for air pressure. For example, a
                            // standard of 100.0 and a reading of 101.0 gives 1.0, which is inside
                            // the ±3 limit.
                            PRESSUREERRORRANGE.InnerText = ((qxzdata.AirPressure - qxzdata.ActualAirPressure) / qxzdata.ActualAirPressure * 100).ToString("0.0");

                            // The weather-station verdict is computed here and not taken from the
                            // caller. Temperature must be within ±4 %, humidity within ±5 % and
                            // pressure within ±3 %, and all three must hold for "1". The check
                            // re-parses the strings already rounded to one decimal, so the rounded
                            // value is what gets judged. For example, a raw error of 4.04 is
                            // written as "4.0" and passes, while 4.05 or more becomes "4.1" and
                            // fails.
                            JUDGE.InnerText = (Math.Abs(float.Parse(TEMPERATUREERRORRANGE.InnerText)) <= 4 && Math.Abs(float.Parse(HUMIDITYERRORRANGE.InnerText)) <= 5 && Math.Abs(float.Parse(PRESSUREERRORRANGE.InnerText)) <= 3) ? "1" : "0";
                            TESTPERSON.InnerText = qxzdata.CZY;

                            node.AppendChild(BDDATE);//测量日期
                            node.AppendChild(BEGINTIME);//测量开始时间
                            node.AppendChild(ENDTIME);//测量结束时间
                            node.AppendChild(STANDARDTEMPERATURE);//标准温度
                            node.AppendChild(ELECTEMPERATURE);//电子温度
                            node.AppendChild(TEMPERATUREERRORRANGE);//温度误差范围
                            node.AppendChild(STANDARDHUMIDITY);//标准湿度
                            node.AppendChild(ELECHUMIDITY);//电子湿度
                            node.AppendChild(HUMIDITYERRORRANGE);//湿度误差范围
                            node.AppendChild(STANDARDPRESSURE);//标准气压
                            node.AppendChild(ELECPRESSURE);//电子气压
                            node.AppendChild(PRESSUREERRORRANGE);//气压误差范围
                            node.AppendChild(JUDGE);//判断
                            node.AppendChild(TESTPERSON);//测试人员

                            zjjg = JUDGE.InnerText;

                        }
                        #endregion
                        break;
                }
                // result_data is set only when the selected branch finished without throwing. Any
                // failure above skips this line and reaches the catch.
                this.result_data = DataChange.ConvertXmlToString(doc);

            }
            catch (Exception ex)
            {
                // Every failure, whether a bad cast, a missing array entry or an unparseable date
                // or number, is logged and turned into an empty result_data instead of
                // propagating. zjlx_code is assigned first in each branch and may already be set,
                // and zjjg stays null. Callers should test result_data, not zjlx_code, to tell
                // success from failure.
                ini.INIIO.saveLogInf("格式化自检结果数据出错，错误信息：\r\n" + ex.Message);
                // The empty string signals failure to the caller.
                this.result_data = "";
            }
        }
    }
}
