/*
 * Reads a stored self-check record from the "自检数据" section of an INI file into a ZjYdjData object,
 * and handles a test that ends early. ReadYdjData reads one key at a time into a single reused
 * buffer. It parses the numeric keys into doubles and copies the rest as text. processTestStop
 * branches on the stop reason and takes vehicle data from carLogin.carbj. When the reason is black
 * smoke and an outlook check exists, it writes a failing outlook-check row through
 * mainPanel.conforsql. Every path sets mainPanel.ts1 and mainPanel.ts2 and returns whether the
 * stop was handled as intended.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections;
using Newtonsoft.Json;
using System.Data.SqlClient;
using SYS_MODEL;
using System.Security.AccessControl;
using ini;
using System.Net.Mail;

namespace exhaustDetect
{
    public partial class startTest : Form
    {
        /// <summary>
        /// Returns true once every key has been read and false only if an exception is thrown; on
        /// false the out object may be partly filled, because fields are assigned in the order
        /// read.
        /// </summary>
        private bool ReadYdjData(string file_path, out ZjYdjData configinidata)
        {
            // Assigned before the try so the out parameter holds a fresh object even when the
            // catch returns false.
            configinidata = new ZjYdjData();
            try
            {
                {
                    double resd;  // 存放转换结果的实数
                    // The same builder and the size 2048 are passed to every read below, and each
                    // field takes the builder's text right after its own read.
                    StringBuilder ss = new StringBuilder();
                    ss.Length = 2048;
                    INIIO.GetPrivateProfileString("自检数据", "zeroResult", "", ss, 2048, file_path);
                    configinidata.ZeroResult = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "labelValueN30", "", ss, 2048, file_path);
                    // The text is trimmed, then parsed with the current culture; anything that
                    // fails, such as an empty value or "abc", becomes 0, so a stored zero and a
                    // bad value look the same. Example: " 12.5 " gives 12.5.
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.LabelValueN30 = resd;
                    else
                        configinidata.LabelValueN30 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "labelValueN80", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.LabelValueN80 = resd;
                    else
                        configinidata.LabelValueN80 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "labelValueN50", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.LabelValueN50 = resd;
                    else
                        configinidata.LabelValueN50 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "labelValueN70", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.LabelValueN70 = resd;
                    else
                        configinidata.LabelValueN70 = 0;
                    // The keys N30 to N90 go to properties with a trailing 1 (N301, N801 and so
                    // on), not to the LabelValue properties read above.
                    INIIO.GetPrivateProfileString("自检数据", "N30", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.N301 = resd;
                    else
                        configinidata.N301 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "N80", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.N801 = resd;
                    else
                        configinidata.N801 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "N50", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.N501 = resd;
                    else
                        configinidata.N501 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "N70", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.N701 = resd;
                    else
                        configinidata.N701 = 0;
                    // The Error keys follow the same parse-or-zero rule and the same trailing-1
                    // naming.
                    INIIO.GetPrivateProfileString("自检数据", "Error30", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.Error301 = resd;
                    else
                        configinidata.Error301 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "Error80", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.Error801 = resd;
                    else
                        configinidata.Error801 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "Error50", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.Error501 = resd;
                    else
                        configinidata.Error501 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "Error70", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.Error701 = resd;
                    else
                        configinidata.Error701 = 0;
                    // NZero keeps its key name as the property name and uses the same fallback to
                    // 0.
                    INIIO.GetPrivateProfileString("自检数据", "NZero", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.NZero = resd;
                    else
                        configinidata.NZero = 0;
                    INIIO.GetPrivateProfileString("自检数据", "labelValueN90", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.LabelValueN90 = resd;
                    else
                        configinidata.LabelValueN90 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "N90", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.N901 = resd;
                    else
                        configinidata.N901 = 0;
                    INIIO.GetPrivateProfileString("自检数据", "Error90", "", ss, 2048, file_path);
                    if (double.TryParse(ss.ToString().Trim(), out resd))
                        configinidata.Error901 = resd;
                    else
                        configinidata.Error901 = 0;
                    // From here on, values are stored as raw text without trimming or parsing, so
                    // surrounding spaces are kept.
                    INIIO.GetPrivateProfileString("自检数据", "CheckResult", "", ss, 2048, file_path);
                    configinidata.CheckResult1 = ss.ToString();

                    INIIO.GetPrivateProfileString("自检数据", "checkTimeStart", "", ss, 2048, file_path);
                    configinidata.CheckTimeStart = ss.ToString();


                    INIIO.GetPrivateProfileString("自检数据", "checkTimeEnd", "", ss, 2048, file_path);
                    configinidata.CheckTimeEnd = ss.ToString();


                    INIIO.GetPrivateProfileString("自检数据", "remark", "", ss, 2048, file_path);
                    configinidata.Remark = ss.ToString();

                    INIIO.GetPrivateProfileString("自检数据", "jcds", "", ss, 2048, file_path);
                    configinidata.Jcds = ss.ToString();


                    INIIO.GetPrivateProfileString("自检数据", "zjjg", "", ss, 2048, file_path);
                    configinidata.Zjjg = ss.ToString();

                    INIIO.GetPrivateProfileString("自检数据", "Pd301", "", ss, 2048, file_path);
                    configinidata.Pd301 = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "Pd801", "", ss, 2048, file_path);
                    configinidata.Pd801 = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "Pd501", "", ss, 2048, file_path);
                    configinidata.Pd501 = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "Pd701", "", ss, 2048, file_path);
                    configinidata.Pd701 = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "Pd901", "", ss, 2048, file_path);
                    configinidata.Pd901 = ss.ToString();

                    // The "No" keys are kept as strings even though their names match the numeric
                    // keys above.
                    INIIO.GetPrivateProfileString("自检数据", "NzeroNo", "", ss, 2048, file_path);
                    configinidata.NzeroNo = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "N30No", "", ss, 2048, file_path);
                    configinidata.N30No = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "N50No", "", ss, 2048, file_path);
                    configinidata.N50No = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "N70No", "", ss, 2048, file_path);
                    configinidata.N70No = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "N80No", "", ss, 2048, file_path);
                    configinidata.N80No = ss.ToString();
                    INIIO.GetPrivateProfileString("自检数据", "N90No", "", ss, 2048, file_path);
                    configinidata.N90No = ss.ToString();
                    // Cleared only after the last field has copied its text, so no value is lost.
                    ss.Clear();

                    return true;
                }
            }
            catch
            {
                // Any exception, for example from the INI reads or the property setters, ends the
                // read with false.
                return false;
            }
        }

        /// <summary>
        /// Outcomes: black smoke with at least one row written gives true; black smoke with no row
        /// written, or with no outlook check, gives false; any other reason gives true; an
        /// exception gives false.
        /// </summary>
        private bool processTestStop(string stopreason)
        {
            try
            {
                // Only an exact match on this text takes the smoke path. Null, empty or any other
                // reason goes to the else branch.
                if (stopreason == "黑烟")
                {
                    INIIO.saveLogInf("车辆" + carLogin.carbj.CLHP + "检测过程有目视冒黑烟或蓝烟现象");
                    Msg(label1, panel4, "检测不合格，检测过程有目视冒黑烟或蓝烟现象");
                    // Invoke runs the change on the thread that owns buttonOK and waits for it to
                    // finish, so the button can be disabled even when this method runs on a worker
                    // thread.
                    buttonOK.Invoke(new Action(() =>
                    {
                        buttonOK.Enabled = false;
                    }));
                    // The outlook row is updated only when the flag is exactly "Y" and the ID is
                    // not empty. A null ID passes this test, because null is not equal to "", and
                    // the ?? below turns it into an empty key.
                    if (carLogin.carbj.IsOutlookChecked == "Y" && carLogin.carbj.OutLookCheckID != "")
                    {
                        // The keys are passed to InsertOrUpdate along with the table name; Data4
                        // and CheckResult are both set to "N", and CheckTime uses the local time
                        // of this call.
                        Hashtable ht = new Hashtable();
                        ht.Add("Data4", "N");
                        ht.Add("CheckResult", "N");
                        ht.Add("CLHP", carLogin.carbj.CLHP);
                        ht.Add("HPYS", carLogin.carbj.CPYS);
                        ht.Add("VIN", carLogin.carbj.VIN);
                        ht.Add("RLZL", carLogin.carbj.RLZL);
                        ht.Add("JYR", carLogin.carbj.CZY);
                        ht.Add("CheckTime", DateTime.Now);

                        // Single quotes in the ID are doubled so it stays one SQL string literal;
                        // for example, ab'c becomes ID='ab''c'. Any count above 0 counts as
                        // success.
                        if (mainPanel.conforsql.InsertOrUpdate("OutLookCheck", "ID='" + (carLogin.carbj.OutLookCheckID ?? "").Replace("'", "''") + "'", ht) > 0)
                        {
                            mainPanel.ts1 = "出现目视可见黑烟或蓝烟";
                            mainPanel.ts2 = "外检不合格";
                            INIIO.saveLogInf("更新车辆" + carLogin.carbj.CLHP + "外检有冒黑烟现象，外检结论更新为不合格");
                            return true;
                        }
                        else
                        {
                            // The status text differs from the success path only in ts2, which
                            // reports a failed test instead of a failed outlook check.
                            mainPanel.ts1 = "出现目视可见黑烟或蓝烟";
                            mainPanel.ts2 = "检测不合格";
                            INIIO.saveLogInf("更新车辆" + carLogin.carbj.CLHP + "外检有冒黑烟现象失败");
                            return false;
                        }
                    }
                    else
                    {
                        // Here no database write is attempted, so the result is false, although
                        // the failure message has already been shown.
                        mainPanel.ts1 = "出现目视可见黑烟或蓝烟";
                        mainPanel.ts2 = "检测不合格";
                        INIIO.saveLogInf("未找到车辆" + carLogin.carbj.CLHP + "外检记录，不进行冒黑烟外检记录更新");
                        return false;
                    }
                }
                else
                {
                    // Reached for every reason other than the black-smoke text. It returns true
                    // without touching the database or the button.
                    INIIO.saveLogInf("设备未完成检测退出,无检测结果数据");
                    Msg(label1, panel4, "设备未完成检测退出,无检测结果数据");
                    mainPanel.ts1 = "设备未完成检测退出";
                    mainPanel.ts2 = "无检测结果数据";
                    return true;
                }
            }
            catch (Exception ee)
            {
                // ts1 gets the smoke text whichever branch threw, including exceptions from the
                // non-smoke branch.
                mainPanel.ts1 = "出现目视可见黑烟或蓝烟";
                mainPanel.ts2 = "处理过程发生异常";
                INIIO.saveLogInf("车辆" + carLogin.carbj.CLHP + "更新外检出现异常:" + ee.Message);
                return false;
            }
        }
    }
}
