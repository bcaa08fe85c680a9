/*
 * Turns one test result into an XML string for upload. The constructor takes a method code and a
 * result object and builds a document with a single Result_Data root. It picks the child elements
 * from that code and stores the serialized text in result_data. Callers should check
 * have_get_result_data after construction, because result_data is left empty both for an unknown
 * code and after an exception. Pass/fail fields are mapped to "1" or "0", and a few fields are
 * fixed strings rather than model values. Any exception during the build is logged together with
 * the progress text gathered so far.
 */
using System;

using System.Xml;
using SYS.Model;

namespace JjWebClient
{
    /// <summary>
    /// All work happens in the constructor; the class has no other methods, so the payload is fixed
    /// when the object is built unless a caller overwrites the public fields.
    /// </summary>
    public class JjTestResultData
    {
        //结果数据
        public string result_data;
        /// <summary>
        /// Becomes true only after serialization returns. It stays false for an unrecognized method
        /// code or any exception, and in both cases result_data is empty.
        /// </summary>
        public bool have_get_result_data = false;

        /// <summary>
        /// jcff is matched after ToUpper, so "vmas" and "VMAS" both select the same branch.
        /// result_model must match the chosen code: a VMAS, SDS or JZJS object, or for ZYJS a
        /// string array of at least 14 items. A mismatched type makes the cast throw, and the catch
        /// below turns that into an empty result plus a log entry.
        /// </summary>
        public JjTestResultData(String jcff,Object result_model)
        {
            // Collects progress messages. They are written out only if the catch runs, appended
            // after the error text, to show how far the build got.
            String s_log = "";
            try
            {
                // The whole build sits inside the try, including the ToUpper call and the casts. A
                // null jcff, a null result_model or a null array therefore ends in the catch
                // instead of escaping the constructor.
                XmlDocument doc_controls = new XmlDocument();

                // Creates the single root element with an empty namespace; every branch appends
                // its fields directly under it.
                System.Xml.XmlElement elem = doc_controls.CreateElement("", "Result_Data", "");
                doc_controls.AppendChild(elem);
                // The root is the document's only element at this point, so SelectSingleNode
                // returns the same node as elem; rootnode and elem are one object.
                System.Xml.XmlNode rootnode = doc_controls.SelectSingleNode("Result_Data");//查找<Result_Data>

                //开始生成XML
                s_log += "九江联网结果数据格式化：准备生成上传用XML信息\r\n";
                // Each recognized code appends a fixed sequence of elements. The order of the
                // AppendChild calls sets the element order in the output, so reordering them
                // changes the payload.
                switch (jcff.ToUpper())
                {
                    case "VMAS":
                        {
                            // Produces 19 children, three of which are pass/fail judges.
                            VMAS model = (VMAS)result_model;
                            //VMAS数据
                            System.Xml.XmlElement tEMPERATURE = doc_controls.CreateElement("TEMPERATURE");
                            System.Xml.XmlElement pRESSURE = doc_controls.CreateElement("PRESSURE");
                            System.Xml.XmlElement rH = doc_controls.CreateElement("RH");
                            System.Xml.XmlElement cOLimit = doc_controls.CreateElement("COLimit");
                            System.Xml.XmlElement hCLimit = doc_controls.CreateElement("HCLimit");
                            System.Xml.XmlElement nOxLimit = doc_controls.CreateElement("NOxLimit");
                            System.Xml.XmlElement cO = doc_controls.CreateElement("CO");
                            System.Xml.XmlElement hC = doc_controls.CreateElement("HC");
                            System.Xml.XmlElement nOx = doc_controls.CreateElement("NOx");
                            System.Xml.XmlElement cOJudge = doc_controls.CreateElement("COJudge");
                            System.Xml.XmlElement hCJudge = doc_controls.CreateElement("HCJudge");
                            System.Xml.XmlElement nOxJudge = doc_controls.CreateElement("NOxJudge");
                            System.Xml.XmlElement odometer = doc_controls.CreateElement("Odometer");
                            System.Xml.XmlElement extractGas = doc_controls.CreateElement("ExtractGas");
                            System.Xml.XmlElement divergeCount = doc_controls.CreateElement("DivergeCount");
                            System.Xml.XmlElement divergeSeconds = doc_controls.CreateElement("DivergeSeconds");
                            System.Xml.XmlElement testSecond = doc_controls.CreateElement("TestSecond");
                            System.Xml.XmlElement eO2 = doc_controls.CreateElement("EO2");
                            System.Xml.XmlElement settingDLoad = doc_controls.CreateElement("SettingDLoad");

                            // Non-judge values are copied from the model as strings, with no
                            // parsing, range checks or unit changes.
                            tEMPERATURE.InnerText = model.WD;
                            pRESSURE.InnerText = model.DQY;
                            rH.InnerText = model.SD;
                            cOLimit.InnerText = model.COXZ;
                            hCLimit.InnerText = model.HCXZ;
                            nOxLimit.InnerText = model.NOXXZ;
                            cO.InnerText = model.COZL;
                            hC.InnerText = model.HCZL;
                            nOx.InnerText = model.NOXZL;
                            // A judge becomes "1" only when the model holds "合格" or "1". Any other
                            // text, including "0", an empty string or null, yields "0", so an
                            // unexpected spelling is reported as a fail.
                            cOJudge.InnerText = (model.COPD == "合格" || model.COPD == "1") ? "1" : "0";
                            hCJudge.InnerText = (model.HCPD == "合格" || model.HCPD == "1") ? "1" : "0";
                            nOxJudge.InnerText = (model.NOXPD == "合格" || model.NOXPD == "1") ? "1" : "0";
                            odometer.InnerText = model.XSLC;
                            extractGas.InnerText = model.WQZL;
                            divergeCount.InnerText = model.LJCCCS;
                            divergeSeconds.InnerText = model.CSLJCCSJ;
                            testSecond.InnerText = model.CSSJ;
                            eO2.InnerText = model.HJO2;
                            settingDLoad.InnerText = model.POWER;

                            // Appends the 19 elements in the same order they were created;
                            // environment readings come first and SettingDLoad last.
                            rootnode.AppendChild(tEMPERATURE);
                            rootnode.AppendChild(pRESSURE);
                            rootnode.AppendChild(rH);
                            rootnode.AppendChild(cOLimit);
                            rootnode.AppendChild(hCLimit);
                            rootnode.AppendChild(nOxLimit);
                            rootnode.AppendChild(cO);
                            rootnode.AppendChild(hC);
                            rootnode.AppendChild(nOx);
                            rootnode.AppendChild(cOJudge);
                            rootnode.AppendChild(hCJudge);
                            rootnode.AppendChild(nOxJudge);
                            rootnode.AppendChild(odometer);
                            rootnode.AppendChild(extractGas);
                            rootnode.AppendChild(divergeCount);
                            rootnode.AppendChild(divergeSeconds);
                            rootnode.AppendChild(testSecond);
                            rootnode.AppendChild(eO2);
                            rootnode.AppendChild(settingDLoad);

                            break;
                        }
                    case "SDS":
                        {
                            // Produces 22 children: environment readings, oil temperature, lambda
                            // bounds, then low-speed and high-speed CO and HC triples of limit,
                            // result and judge.
                            SDS model = (SDS)result_model;
                            //SDS数据
                            var tEMPERATURE = doc_controls.CreateElement("TEMPERATURE");
                            var pRESSURE = doc_controls.CreateElement("PRESSURE");
                            var rH = doc_controls.CreateElement("RH");
                            var oLITEMP = doc_controls.CreateElement("OLITEMP");
                            var lambdaUp = doc_controls.CreateElement("LambdaUp");
                            var lambdaDown = doc_controls.CreateElement("LambdaDown");
                            var lambda = doc_controls.CreateElement("Lambda");
                            var lambdaJudge = doc_controls.CreateElement("LambdaJudge");
                            var lsCOLimit = doc_controls.CreateElement("LSCOLimit");
                            var lsCOResult = doc_controls.CreateElement("LSCOResult");
                            var lSCOJudge = doc_controls.CreateElement("LSCOJudge");
                            var lsHCLimit = doc_controls.CreateElement("LSHCLimit");
                            var lsHCResult = doc_controls.CreateElement("LSHCResult");
                            var lSHCJudge = doc_controls.CreateElement("LSHCJudge");
                            var hsCOLimit = doc_controls.CreateElement("HSCOLimit");
                            var hsCOResult = doc_controls.CreateElement("HSCOResult");
                            var hSCOJudge = doc_controls.CreateElement("HSCOJudge");
                            var hsHCLimit = doc_controls.CreateElement("HSHCLimit");
                            var hsHCResult = doc_controls.CreateElement("HSHCResult");
                            var hSHCJudge = doc_controls.CreateElement("HSHCJudge");
                            var gdszs = doc_controls.CreateElement("Gdszs");
                            var dszs = doc_controls.CreateElement("Dszs");

                            // Values are copied as-is, and the four judges use the same
                            // "合格"-or-"1" mapping as the VMAS branch.
                            tEMPERATURE.InnerText = model.WD;
                            pRESSURE.InnerText = model.DQY;
                            rH.InnerText = model.SD;
                            oLITEMP.InnerText = model.YW;
                            lambdaUp.InnerText = model.GLKQXSXX;
                            lambdaDown.InnerText = model.GLKQXSSX;
                            // Lambda and its judge both come from the HIGH fields of the model; no
                            // low-speed lambda value is written.
                            lambda.InnerText = model.LAMDAHIGHCLZ;
                            lambdaJudge.InnerText = (model.LAMDAHIGHPD == "合格" || model.LAMDAHIGHPD == "1") ? "1" : "0";
                            lsCOLimit.InnerText = model.COLOWXZ;
                            lsCOResult.InnerText = model.COLOWCLZ;
                            lSCOJudge.InnerText = (model.COLOWPD == "合格" || model.COLOWPD == "1") ? "1" : "0";
                            lsHCLimit.InnerText = model.HCLOWXZ;
                            lsHCResult.InnerText = model.HCLOWCLZ;
                            lSHCJudge.InnerText = (model.HCLOWPD == "合格" || model.HCLOWPD == "1") ? "1" : "0";
                            hsCOLimit.InnerText = model.COHIGHXZ;
                            hsCOResult.InnerText = model.COHIGHCLZ;
                            hSCOJudge.InnerText = (model.COHIGHPD == "合格" || model.COHIGHPD == "1") ? "1" : "0";
                            hsHCLimit.InnerText = model.HCHIGHXZ;
                            hsHCResult.InnerText = model.HCHIGHCLZ;
                            hSHCJudge.InnerText = (model.HCHIGHPD == "合格" || model.HCHIGHPD == "1") ? "1" : "0";
                            gdszs.InnerText = model.ZSHIGH;
                            dszs.InnerText = model.ZSLOW;

                            // Each limit, result and judge triple is appended next to its
                            // partners, followed by the two speed values Gdszs and Dszs.
                            rootnode.AppendChild(tEMPERATURE);
                            rootnode.AppendChild(pRESSURE);
                            rootnode.AppendChild(rH);
                            rootnode.AppendChild(oLITEMP);
                            rootnode.AppendChild(lambdaUp);
                            rootnode.AppendChild(lambdaDown);
                            rootnode.AppendChild(lambda);
                            rootnode.AppendChild(lambdaJudge);
                            rootnode.AppendChild(lsCOLimit);
                            rootnode.AppendChild(lsCOResult);
                            rootnode.AppendChild(lSCOJudge);
                            rootnode.AppendChild(lsHCLimit);
                            rootnode.AppendChild(lsHCResult);
                            rootnode.AppendChild(lSHCJudge);
                            rootnode.AppendChild(hsCOLimit);
                            rootnode.AppendChild(hsCOResult);
                            rootnode.AppendChild(hSCOJudge);
                            rootnode.AppendChild(hsHCLimit);
                            rootnode.AppendChild(hsHCResult);
                            rootnode.AppendChild(hSHCJudge);
                            rootnode.AppendChild(gdszs);
                            rootnode.AppendChild(dszs);

                            break;
                        }
                    case "JZJS":
                        {
                            // Produces 20 children: smoke, power, NOx and engine speed values,
                            // with a single overall judge instead of per-pollutant ones.
                            JZJS model = (JZJS)result_model;
                            //JZJS数据
                            var tEMPERATURE = doc_controls.CreateElement("TEMPERATURE");
                            var pRESSURE = doc_controls.CreateElement("PRESSURE");
                            var rH = doc_controls.CreateElement("RH");
                            var smokeKLimit = doc_controls.CreateElement("SmokeKLimit");
                            var k100 = doc_controls.CreateElement("K100");
                            var k80 = doc_controls.CreateElement("K80");
                            var smokeNLimit = doc_controls.CreateElement("SmokeNLimit");
                            var n100 = doc_controls.CreateElement("N100");
                            var n80 = doc_controls.CreateElement("N80");
                            var maxPowerLimit = doc_controls.CreateElement("MaxPowerLimit");
                            var nOxLimit = doc_controls.CreateElement("NOxLimit");
                            var maxPower = doc_controls.CreateElement("MaxPower");
                            var nOx80 = doc_controls.CreateElement("NOx80");
                            var nOx100 = doc_controls.CreateElement("NOx100");
                            var speedUp = doc_controls.CreateElement("SpeedUp");
                            var speedDown = doc_controls.CreateElement("SpeedDown");
                            var eRatedSpeed = doc_controls.CreateElement("ERatedSpeed");
                            var maxPowerESpeed = doc_controls.CreateElement("MaxPowerESpeed");
                            var result = doc_controls.CreateElement("Result");
                            var realVelMaxHP = doc_controls.CreateElement("RealVelMaxHP");

                            tEMPERATURE.InnerText = model.WD;
                            pRESSURE.InnerText = model.DQY;
                            rH.InnerText = model.SD;
                            smokeKLimit.InnerText = model.YDXZ;
                            k100.InnerText = model.HK;
                            k80.InnerText = model.EK;
                            // SmokeNLimit, N100, N80 and the later NOx100 are fixed strings, not
                            // model values. Editing them here changes every JZJS upload.
                            smokeNLimit.InnerText = "40";
                            n100.InnerText = "0";
                            n80.InnerText = "0";
                            maxPowerLimit.InnerText = model.GLXZ;
                            nOxLimit.InnerText = model.ENOXZ;
                            maxPower.InnerText = model.MAXLBGL;
                            nOx80.InnerText = model.ENO;
                            nOx100.InnerText = "0";
                            // ZSXZ is split on '~' and its first two pieces become SpeedUp and
                            // SpeedDown; for example, "2000~3000" gives "2000" and "3000". A value
                            // without '~' yields one piece, so indexing [1] throws and the whole
                            // result falls to the catch. A null ZSXZ throws at the first Split.
                            speedUp.InnerText = (model.ZSXZ.Split('~'))[0];
                            speedDown.InnerText = (model.ZSXZ.Split('~'))[1];
                            eRatedSpeed.InnerText = model.EDZS;
                            maxPowerESpeed.InnerText = model.VELMAXHPZS;
                            // Only the overall judge ZHPD is mapped to "1" or "0"; every other
                            // JZJS field is copied unchanged.
                            result.InnerText = (model.ZHPD == "合格" || model.ZHPD == "1") ? "1" : "0";
                            realVelMaxHP.InnerText = model.VELMAXHP;

                            // The append order mirrors the creation order, which keeps environment
                            // readings first and RealVelMaxHP last.
                            rootnode.AppendChild(tEMPERATURE);
                            rootnode.AppendChild(pRESSURE);
                            rootnode.AppendChild(rH);
                            rootnode.AppendChild(smokeKLimit);
                            rootnode.AppendChild(k100);
                            rootnode.AppendChild(k80);
                            rootnode.AppendChild(smokeNLimit);
                            rootnode.AppendChild(n100);
                            rootnode.AppendChild(n80);
                            rootnode.AppendChild(maxPowerLimit);
                            rootnode.AppendChild(nOxLimit);
                            rootnode.AppendChild(maxPower);
                            rootnode.AppendChild(nOx80);
                            rootnode.AppendChild(nOx100);
                            rootnode.AppendChild(speedUp);
                            rootnode.AppendChild(speedDown);
                            rootnode.AppendChild(eRatedSpeed);
                            rootnode.AppendChild(maxPowerESpeed);
                            rootnode.AppendChild(result);
                            rootnode.AppendChild(realVelMaxHP);

                            break;  
                        }
                    case "ZYJS":
                        {
                            // This branch reads a plain string array by position instead of a
                            // model class. Indexes 0 to 13 are used, so a shorter array throws
                            // IndexOutOfRangeException and control goes to the catch. It produces
                            // 19 children.
                            string[] model = (string[])result_model;
                            //ZYJS数据
                            var ratedSpeed = doc_controls.CreateElement("RatedSpeed");
                            var realSpeed = doc_controls.CreateElement("RealSpeed");
                            var smokeKLimit = doc_controls.CreateElement("SmokeKLimit");
                            var smokeK1 = doc_controls.CreateElement("SmokeK1");
                            var smokeK2 = doc_controls.CreateElement("SmokeK2");
                            var smokeK3 = doc_controls.CreateElement("SmokeK3");
                            var smokeKAvg = doc_controls.CreateElement("SmokeKAvg");
                            var smokeNLimit = doc_controls.CreateElement("SmokeNLimit");
                            var smokeN1 = doc_controls.CreateElement("SmokeN1");
                            var smokeN2 = doc_controls.CreateElement("SmokeN2");
                            var smokeN3 = doc_controls.CreateElement("SmokeN3");
                            var smokeNAvg = doc_controls.CreateElement("SmokeNAvg");
                            var speed1 = doc_controls.CreateElement("Speed1");
                            var speed2 = doc_controls.CreateElement("Speed2");
                            var speed3 = doc_controls.CreateElement("Speed3");
                            // Here the environment elements are placed near the end, not at the
                            // start as in the other three branches, so layout code that assumes a
                            // shared prefix does not apply.
                            var temperature = doc_controls.CreateElement("TEMPERATURE");
                            var pressure = doc_controls.CreateElement("PRESSURE");
                            var rh = doc_controls.CreateElement("RH");
                            var result = doc_controls.CreateElement("Result");

                            // Mapping by index: 0 RatedSpeed, 1 RealSpeed, 2 to 6 the smoke K
                            // limit, three readings and average, 7 to 9 Speed1 to Speed3, 10 to 12
                            // TEMPERATURE, PRESSURE and RH, and 13 Result.
                            ratedSpeed.InnerText = model[0];
                            realSpeed.InnerText = model[1];
                            smokeKLimit.InnerText = model[2];
                            smokeK1.InnerText = model[3];
                            smokeK2.InnerText = model[4];
                            smokeK3.InnerText = model[5];
                            smokeKAvg.InnerText = model[6];
                            // The five smoke N fields are fixed strings rather than array items,
                            // so the array carries no N values at all.
                            smokeNLimit.InnerText = "40";
                            smokeN1.InnerText = "0";
                            smokeN2.InnerText = "0";
                            smokeN3.InnerText = "0";
                            smokeNAvg.InnerText = "0";
                            speed1.InnerText = model[7];
                            speed2.InnerText = model[8];
                            speed3.InnerText = model[9];
                            temperature.InnerText = model[10];
                            pressure.InnerText = model[11];
                            rh.InnerText = model[12];
                            // Result is copied straight from model[13] with no "合格" mapping,
                            // unlike the judge fields of the other branches. The array must
                            // therefore already hold the exact text to upload.
                            result.InnerText = model[13];
                            rootnode.AppendChild(ratedSpeed);
                            rootnode.AppendChild(realSpeed);
                            rootnode.AppendChild(smokeKLimit);
                            rootnode.AppendChild(smokeK1);
                            rootnode.AppendChild(smokeK2);
                            rootnode.AppendChild(smokeK3);
                            rootnode.AppendChild(smokeKAvg);
                            rootnode.AppendChild(smokeNLimit);
                            rootnode.AppendChild(smokeN1);
                            rootnode.AppendChild(smokeN2);
                            rootnode.AppendChild(smokeN3);
                            rootnode.AppendChild(smokeNAvg);
                            rootnode.AppendChild(speed1);
                            rootnode.AppendChild(speed2);
                            rootnode.AppendChild(speed3);
                            rootnode.AppendChild(temperature);
                            rootnode.AppendChild(pressure);
                            rootnode.AppendChild(rh);
                            rootnode.AppendChild(result);
                            // Appends the 19 elements in creation order, ending with Result.
                            break;
                        }

                    // Unknown codes set an empty result and return at once. Serialization is
                    // skipped, have_get_result_data stays false, and nothing is logged on this
                    // path.
                    default: result_data = ""; return;

                }
                // Marks in s_log that the document is complete, so a later failure in the log can
                // be placed after the build step.
                s_log += "九江联网（结果）XML文件生成完成，开始转换为字符串形式\r\n";

                // DataChange.ConvertXmlToString serializes the document. The success flag is set
                // only after it returns, so a throw there leaves the flag false.
                result_data = DataChange.ConvertXmlToString(doc_controls);
                have_get_result_data = true;

            }
            catch (Exception ex){
                // Writes the exception message followed by the collected progress text. Whether
                // the second progress line is present shows if the failure came during the build
                // or during serialization.
                ini.INIIO.saveLogInf("九江联网结果数据格式化失败，错误信息：" + ex.Message + "\r\n" + s_log);
                // Makes result_data empty on this path, matching the unknown-code path, so callers
                // see the same empty value for every failure.
                result_data = "";
            }
        }
    }
}
