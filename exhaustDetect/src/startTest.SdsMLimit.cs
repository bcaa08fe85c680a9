/*
 * Works out the motorcycle two-speed idle emission limits (high idle and idle, HC and CO) for the
 * vehicle under test and shows them on labelXZ/panelXZ and in the log. When networking is on, the
 * limits come from one of two network sources chosen by the text in mainPanel.NetMode. Otherwise
 * they come from a local table keyed by stroke count, production date and vehicle-type text in
 * carLogin.modelbj. The limit fields, sdsm_xz_lx and λ_XZ are form state that this method writes
 * for the rest of the class. Failure paths shown here, including any exception, disable buttonOK.
 */
namespace exhaustDetect
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class startTest : Form
    {
        /// <summary>
        /// Every branch reads carLogin.carbj or carLogin.modelbj, so the vehicle record must be
        /// loaded before this runs; a null record throws and ends up in the catch at the bottom.
        /// </summary>
        public void Init_SdsMLimit()
        {
            int num = 0;
            string str = null;
            try
            {
                // NetMode is compared by exact string equality. Any other value, or isNetUsed
                // being false, falls through to the local table in the final else.
                if (mainPanel.isNetUsed && (mainPanel.NetMode == "安徽联网"))
                {
                    DataRow row = mainPanel.limit_is_a ? mainPanel.dt_limit_2018.Rows[0] : mainPanel.dt_limit_2018.Rows[1];
                    // GetSdsMLimit reports success by its return value and fills this.ahlimitmodel
                    // by reference, with the four limits held as strings.
                    if (mainPanel.ahinterface.GetSdsMLimit(carLogin.carbj.CLID, ref num, ref str, ref this.ahlimitmodel))
                    {
                        this.sdsm_xz_lx = 1;
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取安徽联网限值成功");
                        // double.Parse throws on empty or non-numeric text, and the catch at the
                        // end handles it. Fields assigned before the failing parse keep their new
                        // values.
                        this.H_HC_SDSM_XZ = double.Parse(this.ahlimitmodel.HiHCLimit);
                        this.H_CO_SDSM_XZ = double.Parse(this.ahlimitmodel.HiCOLimit);
                        this.L_HC_SDSM_XZ = double.Parse(this.ahlimitmodel.LowHCLimit);
                        this.L_CO_SDSM_XZ = double.Parse(this.ahlimitmodel.LowCOLimit);
                        this.λ_XZ = "1.00±0.05";
                        // sdsm_xz_lx selects the display format, and 5 means high idle limits
                        // apply. For example, a HiHCLimit of "400" parses to 400 > 1, giving type
                        // 5 with all four values shown. "0" leaves type 1, and the high idle
                        // columns show dashes.
                        if (this.H_HC_SDSM_XZ > 1)
                        {
                            this.sdsm_xz_lx = 5;
                        }
                        // The same type-5 test and message format is repeated in all three
                        // branches, so a format change has to be made in each one.
                        if (this.sdsm_xz_lx == 5)
                        {
                            this.Msg(this.labelXZ, this.panelXZ, string.Concat(new object[] { "车辆限值：高怠速HC:", this.H_HC_SDSM_XZ, "|高怠速CO:", this.H_CO_SDSM_XZ, "|怠速HC:", this.L_HC_SDSM_XZ, "|怠速CO:", this.L_CO_SDSM_XZ }));
                            ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:", this.H_HC_SDSM_XZ, "|CO_HIGH:", this.H_CO_SDSM_XZ, "|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                        }
                        else
                        {
                            this.Msg(this.labelXZ, this.panelXZ, "车辆限值：高怠速HC:-|高怠速CO:-|怠速HC:" + this.L_HC_SDSM_XZ + "|怠速CO:" + this.L_CO_SDSM_XZ);
                            ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:-|CO_HIGH:-|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                        }
                    }
                    else
                    {
                        // The four limit fields keep whatever values they held before the call,
                        // while the limit panel reports the failure and buttonOK is disabled.
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取联网限值失败");
                        this.Msg(this.labelXZ, this.panelXZ, "车辆限值：获取联网限值失败");
                        this.buttonOK.Enabled = false;
                    }
                }
                else if (mainPanel.isNetUsed && (mainPanel.NetMode == "喜邦联网"))
                {
                    ini.INIIO.saveLogInf("(喜邦联网)取摩托车双怠速限值");
                    if (carLogin.xbsdsmxz != null)
                    {
                        // Only the idle HC and CO limits come from xbsdsmxz. The high idle limits
                        // and btgzsxz are zeroed, and the type is set to 1.
                        this.sdsm_xz_lx = 1;
                        this.H_HC_SDSM_XZ = 0.0;
                        this.H_CO_SDSM_XZ = 0.0;
                        this.L_HC_SDSM_XZ = carLogin.xbsdsmxz.DSHCStd;
                        this.L_CO_SDSM_XZ = carLogin.xbsdsmxz.DSCOStd;
                        this.btgzsxz = 0.0;
                        this.λ_XZ = "1.00±0.05";
                        // sdsm_xz_lx was just set to 1, so execution takes the else branch and
                        // prints dashes for high idle.
                        if (this.sdsm_xz_lx == 5)
                        {
                            this.Msg(this.labelXZ, this.panelXZ, string.Concat(new object[] { "车辆限值：高怠速HC:", this.H_HC_SDSM_XZ, "|高怠速CO:", this.H_CO_SDSM_XZ, "|怠速HC:", this.L_HC_SDSM_XZ, "|怠速CO:", this.L_CO_SDSM_XZ }));
                            ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:", this.H_HC_SDSM_XZ, "|CO_HIGH:", this.H_CO_SDSM_XZ, "|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                        }
                        else
                        {
                            this.Msg(this.labelXZ, this.panelXZ, "车辆限值：高怠速HC:-|高怠速CO:-|怠速HC:" + this.L_HC_SDSM_XZ + "|怠速CO:" + this.L_CO_SDSM_XZ);
                            ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:-|CO_HIGH:-|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                        }
                    }
                    else
                    {
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取联网限值失败");
                        this.Msg(this.labelXZ, this.panelXZ, "车辆限值：获取联网限值失败");
                        this.buttonOK.Enabled = false;
                    }
                }
                else
                {
                    // The default is written into the shared carLogin.modelbj record itself, not a
                    // local copy. It must come before the switch, because empty text would
                    // otherwise reach the default case and fail.
                    if (carLogin.modelbj.CCS == "")
                    {
                        carLogin.modelbj.CCS = "4";
                        ini.INIIO.saveLogInf("车辆信息冲程数为空，默认采用4");
                    }
                    // Only the exact texts "2" and "4" are handled. Any other value, including
                    // null, goes to the default case.
                    switch (carLogin.modelbj.CCS)
                    {
                        // Order matters in each stroke case. Vehicles produced before the earliest
                        // cutoff get old-vehicle limits whatever their type, so the type checks
                        // below only ever see later vehicles.
                        case "2":
                            // DateTime.Compare < 0 means SCRQ is strictly earlier, so a vehicle
                            // produced exactly on the cutoff falls under the newer rules. For
                            // example, a pre-cutoff two-stroke gets idle HC 8000 and CO 4.5, type
                            // 1, and no high idle limit.
                            if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) < 0)
                            {
                                this.H_HC_SDSM_XZ = 0.0;
                                this.H_CO_SDSM_XZ = 0.0;
                                this.L_HC_SDSM_XZ = 8000.0;
                                this.L_CO_SDSM_XZ = 4.5;
                                this.sdsm_xz_lx = 1;
                            }
                            else if (carLogin.modelbj.CLLX.StartsWith("M2") || carLogin.modelbj.CLLX.Contains("两轮") || carLogin.modelbj.CLLX.Contains("二轮"))
                            {
                                // A two-wheel type is one whose CLLX starts with "M2" or contains
                                // one of the listed substrings. Between the earliest cutoff and
                                // this group's own cutoff, only idle limits apply (HC 4500, CO
                                // 4.5, type 3).
                                if ((DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) >= 0) && (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2010-07-01")) < 0))
                                {
                                    this.H_HC_SDSM_XZ = 0.0;
                                    this.H_CO_SDSM_XZ = 0.0;
                                    this.L_HC_SDSM_XZ = 4500.0;
                                    this.L_CO_SDSM_XZ = 4.5;
                                    this.sdsm_xz_lx = 3;
                                }
                                // From the two-wheel cutoff onward, both idle speeds get HC 400
                                // and CO 3.0 with type 5. This cutoff is earlier than the one used
                                // for the M1/three-wheel group below.
                                if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2010-07-01")) >= 0)
                                {
                                    this.H_HC_SDSM_XZ = 400.0;
                                    this.H_CO_SDSM_XZ = 3.0;
                                    this.L_HC_SDSM_XZ = 400.0;
                                    this.L_CO_SDSM_XZ = 3.0;
                                    this.sdsm_xz_lx = 5;
                                }
                            }
                            else if (carLogin.modelbj.CLLX.StartsWith("M1") || carLogin.modelbj.CLLX.Contains("三轮"))
                            {
                                // This group follows the same pattern as the two-wheel one, but
                                // with its own later cutoff for the newest limits. A CLLX that
                                // matches the two-wheel test never reaches this check.
                                if ((DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) >= 0) && (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2011-07-01")) < 0))
                                {
                                    this.H_HC_SDSM_XZ = 0.0;
                                    this.H_CO_SDSM_XZ = 0.0;
                                    this.L_HC_SDSM_XZ = 4500.0;
                                    this.L_CO_SDSM_XZ = 4.5;
                                    this.sdsm_xz_lx = 3;
                                }
                                if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2011-07-01")) >= 0)
                                {
                                    this.H_HC_SDSM_XZ = 400.0;
                                    this.H_CO_SDSM_XZ = 3.0;
                                    this.L_HC_SDSM_XZ = 400.0;
                                    this.L_CO_SDSM_XZ = 3.0;
                                    this.sdsm_xz_lx = 5;
                                }
                            }
                            else
                            {
                                // Type text matching neither group sets no new limits. The error
                                // goes to label1/panel4 instead of the limit panel.
                                ini.INIIO.saveLogInf("初始化排放限值失败，车辆类型不属于摩托车:" + carLogin.modelbj.CLLX);
                                this.Msg(this.label1, this.panel4, "初始化排放限值失败，车辆类型不属于摩托车:" + carLogin.modelbj.CLLX);
                                this.buttonOK.Enabled = false;
                            }
                            break;

                        // Four-stroke rows mirror the two-stroke ones with lower idle HC in the
                        // older bands: 2200 with type 2 before the earliest cutoff, and 1200 with
                        // type 4 in the middle band.
                        case "4":
                            if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) < 0)
                            {
                                this.H_HC_SDSM_XZ = 0.0;
                                this.H_CO_SDSM_XZ = 0.0;
                                this.L_HC_SDSM_XZ = 2200.0;
                                this.L_CO_SDSM_XZ = 4.5;
                                this.sdsm_xz_lx = 2;
                            }
                            else if (carLogin.modelbj.CLLX.StartsWith("M2") || carLogin.modelbj.CLLX.Contains("两轮") || carLogin.modelbj.CLLX.Contains("二轮"))
                            {
                                if ((DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) >= 0) && (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2010-07-01")) < 0))
                                {
                                    this.H_HC_SDSM_XZ = 0.0;
                                    this.H_CO_SDSM_XZ = 0.0;
                                    this.L_HC_SDSM_XZ = 1200.0;
                                    this.L_CO_SDSM_XZ = 4.5;
                                    this.sdsm_xz_lx = 4;
                                }
                                // For example, a four-stroke vehicle whose CLLX starts with "M2"
                                // and that was produced on or after the two-wheel cutoff gets 400,
                                // 3.0, 400, 3.0 and type 5, so the display below shows all four
                                // numbers.
                                if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2010-07-01")) >= 0)
                                {
                                    this.H_HC_SDSM_XZ = 400.0;
                                    this.H_CO_SDSM_XZ = 3.0;
                                    this.L_HC_SDSM_XZ = 400.0;
                                    this.L_CO_SDSM_XZ = 3.0;
                                    this.sdsm_xz_lx = 5;
                                }
                            }
                            else if (carLogin.modelbj.CLLX.StartsWith("M1") || carLogin.modelbj.CLLX.Contains("三轮"))
                            {
                                // For example, a four-stroke three-wheel vehicle produced between
                                // the earliest cutoff and this group's cutoff gets idle HC 1200
                                // and CO 4.5, type 4, with high idle shown as dashes.
                                if ((DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2003-07-01")) >= 0) && (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2011-07-01")) < 0))
                                {
                                    this.H_HC_SDSM_XZ = 0.0;
                                    this.H_CO_SDSM_XZ = 0.0;
                                    this.L_HC_SDSM_XZ = 1200.0;
                                    this.L_CO_SDSM_XZ = 4.5;
                                    this.sdsm_xz_lx = 4;
                                }
                                if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2011-07-01")) >= 0)
                                {
                                    this.H_HC_SDSM_XZ = 400.0;
                                    this.H_CO_SDSM_XZ = 3.0;
                                    this.L_HC_SDSM_XZ = 400.0;
                                    this.L_CO_SDSM_XZ = 3.0;
                                    this.sdsm_xz_lx = 5;
                                }
                            }
                            else
                            {
                                ini.INIIO.saveLogInf("初始化排放限值失败，车辆类型不属于摩托车:" + carLogin.modelbj.CLLX);
                                this.Msg(this.label1, this.panel4, "初始化排放限值失败，车辆类型不属于摩托车:" + carLogin.modelbj.CLLX);
                                this.buttonOK.Enabled = false;
                            }
                            break;

                        // An unusable stroke count is reported on label1/panel4, and buttonOK is
                        // disabled.
                        default:
                            ini.INIIO.saveLogInf("初始化排放限值失败，冲程数无效:" + carLogin.modelbj.CCS);
                            this.Msg(this.label1, this.panel4, "初始化排放限值失败，冲程数无效:" + carLogin.modelbj.CCS);
                            this.buttonOK.Enabled = false;
                            break;
                    }
                    // λ_XZ is the same fixed text on every path and does not depend on the
                    // vehicle.
                    this.λ_XZ = "1.00±0.05";
                    // Types 1 to 4 carry only idle limits, so their high idle columns are shown as
                    // dashes. Only type 5 prints all four numbers.
                    if (this.sdsm_xz_lx == 5)
                    {
                        this.Msg(this.labelXZ, this.panelXZ, string.Concat(new object[] { "车辆限值：高怠速HC:", this.H_HC_SDSM_XZ, "|高怠速CO:", this.H_CO_SDSM_XZ, "|怠速HC:", this.L_HC_SDSM_XZ, "|怠速CO:", this.L_CO_SDSM_XZ }));
                        ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:", this.H_HC_SDSM_XZ, "|CO_HIGH:", this.H_CO_SDSM_XZ, "|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                    }
                    else
                    {
                        this.Msg(this.labelXZ, this.panelXZ, "车辆限值：高怠速HC:-|高怠速CO:-|怠速HC:" + this.L_HC_SDSM_XZ + "|怠速CO:" + this.L_CO_SDSM_XZ);
                        ini.INIIO.saveLogInf(string.Concat(new object[] { "限值类型:", this.sdsm_xz_lx, "|车辆限值：HC_HIGH:-|CO_HIGH:-|HC_LOW:", this.L_HC_SDSM_XZ, "|CO_LOW:", this.L_CO_SDSM_XZ }));
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches anything thrown above, such as a null CLLX reaching StartsWith, a null
                // vehicle record or a failed parse. It logs the exception message, shows a generic
                // check-the-vehicle-data message on label1/panel4 and disables buttonOK.
                ini.INIIO.saveLogInf("初始化排放限值异常：" + exception.Message);
                this.Msg(this.label1, this.panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                this.buttonOK.Enabled = false;
            }
        }
    }
}
