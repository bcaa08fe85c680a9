/*
 * Turns a finished two-speed idle test into pass/fail verdicts, and loads per-vehicle emission
 * limits for the other test methods of the startTest form. sdsMResultPd copies readings, limits
 * and equipment details into the shared sdsdata record. It then corrects and rounds the CO, CO2
 * and HC values, judges them against the idle limit fields and passes the outcome to
 * WriteResultForLed. Each Init_*Limit method picks a row of mainPanel.dt_limit_2018, or another
 * source, using the limit_is_a flag and the plate prefix. It writes the limit fields the test code
 * reads later and shows them on screen. Their outer catch blocks disable buttonOK when reading or
 * parsing fails.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using carinfor;
using ini;

namespace exhaustDetect
{
    public partial class startTest : Form
    {
        #region 怠速数据判定
        /// <summary>
        /// 怠速法数据判定
        /// </summary>
        /// <param name="sds_data"></param>
        /// <param name="nhlambdapd"></param>
        /// <returns></returns>
        private bool sdsMResultPd(carinfor.sdsdata sds_data, out string nhlambdapd)
        {
            // Fills the shared sdsdata record rather than the sds_data argument. The argument only
            // supplies readings, and the record later receives the derived values and verdicts
            // computed below.
            sdsdata.CLID = carLogin.carbj.CLID; //车辆ID
            sdsdata.CLPH = carLogin.carbj.CLHP; //车辆号牌
            sdsdata.COLOWCLZ = sds_data.Co_low; //低怠速CO测量浓度
            // Limits are stored as text with fixed decimals: CO to one place, HC to none. The
            // comparisons further down use the double limit fields themselves, not these strings.
            sdsdata.COLOWXZ = this.L_CO_SDSM_XZ.ToString("0.0"); //---------低怠速CO测量限值
            // HC readings are reformatted as whole numbers. A reading that is not numeric makes
            // double.Parse throw out of this method, since nothing here catches it.
            sdsdata.HCLOWCLZ = double.Parse(sds_data.Hc_low).ToString("0");//低怠速HC测量浓度
            sdsdata.HCLOWXZ = this.L_HC_SDSM_XZ.ToString("0"); //---------低怠速HC测量限值
            sdsdata.COHIGHCLZ = sds_data.Co_high; //高怠速CO测量浓度
            sdsdata.COHIGHXZ = this.H_CO_SDSM_XZ.ToString("0.0");//----------高怠速CO测量限值
            sdsdata.HCHIGHCLZ = double.Parse(sds_data.Hc_high).ToString("0");//高怠速HC测量浓度
            sdsdata.HCHIGHXZ = this.H_HC_SDSM_XZ.ToString("0"); //---------高怠速HC测量限值
            sdsdata.LAMDAHIGHCLZ = sds_data.λ_value;   //高怠速过氧空气系数
            sdsdata.LAMDAHIGHXZ = this.λ_XZ; //高怠速过氧空气系数限值
            //---------------------------
            //基本信息 
            sdsdata.JCRQ = jcsj;//检测日期
            sdsdata.WD = sds_data.Wd; //温度
            sdsdata.SD = sds_data.Sd; //湿度
            sdsdata.DQY = sds_data.Dqy;
            // Equipment and analyser details are copied unchanged from mainPanel.equipmodel, so
            // the record carries them alongside the results.
            sdsdata.SBMC = mainPanel.equipmodel.SBMC;
            sdsdata.SBXH = mainPanel.equipmodel.SBXH;
            sdsdata.SBZZC = mainPanel.equipmodel.SBZZC;
            sdsdata.ZSJXH = mainPanel.equipmodel.ZSJXH;
            sdsdata.ZSJBH = mainPanel.equipmodel.ZSJBH;
            sdsdata.ZSJZZC = mainPanel.equipmodel.ZSJZZC;
            sdsdata.FXYXH = mainPanel.equipmodel.FXYXH;
            sdsdata.FXYBH = mainPanel.equipmodel.FXYBH;
            sdsdata.FXYZZC = mainPanel.equipmodel.FXYZZC;
            sdsdata.OBDXH = mainPanel.equipmodel.OBDXH;
            sdsdata.OBDBH = mainPanel.equipmodel.OBDBH;
            sdsdata.OBDZZC = mainPanel.equipmodel.OBDZZC;
            //---------------
            //汽油车排放测试信息
            sdsdata.CO2HIGH = sds_data.Co2_high; //CO2高怠速
            sdsdata.O2HIGH = sds_data.O2_high; //O2高怠速
            sdsdata.CO2LOW = sds_data.Co2_low; //CO2低怠速
            sdsdata.O2LOW = sds_data.O2_low; //O2低怠速
            sdsdata.JYLSH = carLogin.carbj.JYLSH;//检验号
            sdsdata.JYCS = carLogin.carbj.JCCS; //检验次数
            sdsdata.SBRZBM = mainPanel.linemodel.JCXXKZBH; //设备认证标志
            //-----------------------------------
            //修正值计算，控制排数值在需要的范围内，以便高怠速工况和低怠速工况的判定
            double colow = 0.00, cohigh = 0.00; //保留两位小数
            double colow_1 = 0.00, cohigh_1 = 0.00; //保留一位小数
            double co2low = 0.00, co2high = 0.00; //二氧化碳
            co2low = double.Parse(sdsdata.CO2LOW);
            co2high = double.Parse(sdsdata.CO2HIGH);
            colow = double.Parse(sdsdata.COLOWCLZ);
            cohigh = double.Parse(sdsdata.COHIGHCLZ);
            // CCS equal to "2" sets the CO plus CO2 total to 10, and any other value sets it to
            // 15. When the measured sum falls below that total, CO is scaled up in proportion. For
            // example, CO 0.6 and CO2 11.4 give a sum of 12, which is below 15, so the corrected
            // CO is 0.6 × 15 / 12 = 0.75. At or above the total, CO is used as measured.
            if (carLogin.modelbj.CCS == "2")//按10来修正
            {
                if (colow + co2low < 10)//该点主要是防止分母为0
                {
                    if (colow + co2low > 0) colow_1 = colow * 10 / (colow + co2low);
                    else
                    {
                        // A zero or negative sum cannot serve as a divisor, so CO is kept as
                        // measured and the case is logged instead.
                        colow_1 = colow;
                        INIIO.saveLogInf("[!!!!!!计算摩托车双怠速法修正值时出现问题：CO+CO2为0!!!!!!!]");
                    }
                }
                else
                {
                    colow_1 = colow;//低怠速一氧化碳修正值
                }
                if (cohigh + co2high < 10)
                {
                    if (cohigh + co2high > 0) cohigh_1 = cohigh * 10 / (cohigh + co2high);
                    else
                    {
                        cohigh_1 = cohigh;
                        INIIO.saveLogInf("[!!!!!!计算摩托车双怠速法修正值时出现问题：CO+CO2为0!!!!!!!]");
                    }
                }
                else
                {
                    cohigh_1 = cohigh;//高怠速一氧化碳修正值
                }
            }
            else//按15来修正
            {
                if (colow + co2low < 15)//该点主要是防止分母为0
                {
                    if (colow + co2low > 0) colow_1 = colow * 15 / (colow + co2low);
                    else
                    {
                        colow_1 = colow;
                        INIIO.saveLogInf("[!!!!!!计算摩托车双怠速法修正值时出现问题：CO+CO2为0!!!!!!!]");
                    }
                }
                else
                {
                    colow_1 = colow;//低怠速一氧化碳修正值
                }
                if (cohigh + co2high < 15)
                {
                    if (cohigh + co2high > 0) cohigh_1 = cohigh * 15 / (cohigh + co2high);
                    else
                    {
                        cohigh_1 = cohigh;
                        INIIO.saveLogInf("[!!!!!!计算摩托车双怠速法修正值时出现问题：CO+CO2为0!!!!!!!]");
                    }
                }
                else
                {
                    cohigh_1 = cohigh;//高怠速一氧化碳修正值
                }
            }
            // Rounding to two places here fixes the value from which both the stored correction
            // and the one-place rounded CO below are derived.
            colow_1 = Math.Round(colow_1, 2);//判定用的值
            cohigh_1 = Math.Round(cohigh_1, 2);//判定用的值
            sdsdata.COLOWXXZ = Math.Round(colow_1, 2).ToString("0.00"); //低怠速CO修正值--存库中，存储用的值
            sdsdata.COHIGHXXZ = Math.Round(cohigh_1, 2).ToString("0.00"); //高怠速CO修正值
            // Math.Round rounds halves to even by default, and adding 0.001 pushes exact halves
            // upward. So 0.25 becomes 0.251 and rounds to 0.3 instead of 0.2.
            sdsdata.COLOWXYZ = Math.Round(colow_1 + 0.001, 1).ToString("0.0"); //低怠速CO修约值
            sdsdata.COHIGHXYZ = Math.Round(cohigh_1 + 0.001, 1).ToString("0.0"); //高怠速CO修约值

            //CO2低高怠速修约保留一位
            sdsdata.CO2LOWXYZ = Math.Round(double.Parse(sdsdata.CO2LOW) + 0.001f, 1).ToString("0.0");
            sdsdata.CO2HIGHXYZ = Math.Round(double.Parse(sdsdata.CO2HIGH) + 0.001f, 1).ToString("0.0");


            //HC修约值，修约间隔为10
            sdsdata.HCLOWXYZ = (Math.Round(double.Parse(sdsdata.HCLOWCLZ) * 0.1 + 0.01f, 0) * 10).ToString("0");
            sdsdata.HCHIGHXYZ = (Math.Round(double.Parse(sdsdata.HCHIGHCLZ) * 0.1 + 0.01f, 0) * 10).ToString("0");

            //判断高怠速排放数据
            if (sdsm_xz_lx == 5)
            {
                // The comparisons are strict and use the rounded values, so a rounded reading
                // equal to its limit fails.
                bool cohighbool = double.Parse(sdsdata.COHIGHXYZ) < H_CO_SDSM_XZ;
                bool hchighbool = double.Parse(sdsdata.HCHIGHXYZ) < H_HC_SDSM_XZ;
                if (cohighbool) sdsdata.COHIGHPD = "合格";
                else
                {
                    sdsdata.COHIGHPD = "不合格";
                }
                if (hchighbool) sdsdata.HCHIGHPD = "合格";
                else
                {
                    sdsdata.HCHIGHPD = "不合格";
                }
                // The high-idle result passes only when both its CO and HC verdicts pass.
                if (sdsdata.COHIGHPD == "合格" && sdsdata.HCHIGHPD == "合格") sdsdata.HIGHPD = "合格";
                else sdsdata.HIGHPD = "不合格";
            }
            else
            {
                sdsdata.COHIGHXZ = "";
                sdsdata.HCHIGHXZ = "";
                sdsdata.COHIGHPD = "";
                sdsdata.HCHIGHPD = "";
                sdsdata.HIGHPD = "";
            }
            // Low-idle results are judged in every case, with the same strict less-than rule
            // against the low-idle limit fields.
            bool colowbool = double.Parse(sdsdata.COLOWXYZ) < L_CO_SDSM_XZ;
            bool hclowbool = double.Parse(sdsdata.HCLOWXYZ) < L_HC_SDSM_XZ;
            if (colowbool) sdsdata.COLOWPD = "合格";
            else
            {
                sdsdata.COLOWPD = "不合格";
            }
            if (hclowbool) sdsdata.HCLOWPD = "合格";
            else
            {
                sdsdata.HCLOWPD = "不合格";
            }
            if (sdsdata.COLOWPD == "合格" && sdsdata.HCLOWPD == "合格") sdsdata.LOWPD = "合格";
            else sdsdata.LOWPD = "不合格";
            //过量空气排放值
            sdsdata.LAMDAHIGHPD = "";
            // The excess-air verdict is always empty at this point, so the caller always receives
            // an empty string through nhlambdapd.
            nhlambdapd = sdsdata.LAMDAHIGHPD;
            //最终判定结果;
            if (sdsdata.LOWPD == "不合格" || sdsdata.HIGHPD == "不合格")
            {
                // Reached when either idle result failed. An empty HIGHPD from a skipped high-idle
                // check never counts as a fail, so in that case the low-idle result alone decides.
                // The verdict is stored, sent to WriteResultForLed and returned.
                sdsdata.ZHPD = "不合格";
                WriteResultForLed(sdsdata.CLID, false);
                return false;
            }
            else
            {
                sdsdata.ZHPD = "合格";
                WriteResultForLed(sdsdata.CLID, true);
                return true;
            }
        }
        #endregion 怠速数据判定

        #region 针对京津冀、陕西等地自定义标准 取排放限值
        /// <summary>
        /// Reads the limits for the modes whose fields end in 5025 and 2540. Row 2 of the table is
        /// used when limit_is_a is set and the plate prefix is not in PLATE_USEXZB; otherwise row 3
        /// is used.
        /// </summary>
        public void Init_AsmLimit(string plateprefix)
        {
            DataRow dr;

            try
            {
                if (mainPanel.limit_is_a && !mainPanel.PLATE_USEXZB.Contains(plateprefix))
                    dr = mainPanel.dt_limit_2018.Rows[2];
                else
                    dr = mainPanel.dt_limit_2018.Rows[3];
                if (dr != null)
                {
                    // DATA1 to DATA3 fill CO, HC and NO for the 5025 mode, and DATA4 to DATA6 fill
                    // those for 2540. An empty or non-numeric cell throws into the catch below.
                    co5025 = double.Parse(dr["DATA1"].ToString());
                    hc5025 = double.Parse(dr["DATA2"].ToString());
                    no5025 = double.Parse(dr["DATA3"].ToString());

                    co2540 = double.Parse(dr["DATA4"].ToString());
                    hc2540 = double.Parse(dr["DATA5"].ToString());
                    no2540 = double.Parse(dr["DATA6"].ToString());

                    // isNoJudgeCNGHC is set only when the fuel type contains either spelling of
                    // natural gas and the row's DATA7 is "Y". Otherwise it is reset to false, so a
                    // value set for an earlier vehicle does not remain.
                    if ((carLogin.modelbj.RLZL.Contains("天然气") || carLogin.modelbj.RLZL.Contains("天燃气")) && dr["DATA7"].ToString() == "Y")//【需求195】CNG车不判HC
                    {
                        isNoJudgeCNGHC = true;
                    }
                    else
                    {
                        isNoJudgeCNGHC = false;
                    }
                    INIIO.saveLogInf("(GB18285-2018)取限值成功");
                    Msg(this.labelXZ, panelXZ, "车辆限值：hc5025:" + hc5025.ToString() + "|co5025:" + co5025.ToString() + "|no5025:" + no5025.ToString()
                        + "|hc2540:" + hc2540.ToString() + "|co2540:" + co2540.ToString() + "|no2540:" + no2540.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                }
                else
                {
                    INIIO.saveLogInf("获取GB18285-2018限值失败");
                    Msg(this.label1, panel4, "获取国标限值失败");
                }
            }
            catch (Exception ex)
            {
                // After a failure, limit fields parsed before the bad cell keep their new values
                // and the rest are unchanged; buttonOK is disabled.
                INIIO.saveLogInf("初始化排放限值异常：" + ex.Message);
                Msg(this.label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same row selection as Init_AsmLimit but with rows 4 and 5. It reads a single
        /// CO, HC and NO limit set from DATA1 to DATA3 and sets the same natural-gas HC flag.
        /// </summary>
        public void Init_VmasLimit(string plateprefix)
        {
            DataRow dr;
            try
            {
                if (mainPanel.limit_is_a && !mainPanel.PLATE_USEXZB.Contains(plateprefix))
                    dr = mainPanel.dt_limit_2018.Rows[4];
                else
                    dr = mainPanel.dt_limit_2018.Rows[5];
                if (dr != null)
                {
                    Limit_CO_BEBORE = double.Parse(dr["DATA1"].ToString());
                    Limit_HC_BEBORE = double.Parse(dr["DATA2"].ToString());
                    Limit_NO_BEBORE = double.Parse(dr["DATA3"].ToString());

                    if ((carLogin.modelbj.RLZL.Contains("天然气") || carLogin.modelbj.RLZL.Contains("天燃气")) && dr["DATA7"].ToString() == "Y")//【需求195】CNG车不判HC
                    {
                        isNoJudgeCNGHC = true;
                    }
                    else
                    {
                        isNoJudgeCNGHC = false;
                    }
                    INIIO.saveLogInf("(GB18285-2018)取限值成功");
                    Msg(this.labelXZ, panelXZ, "车辆限值：CO:" + Limit_CO_BEBORE.ToString()
                       + "|HC:" + Limit_HC_BEBORE.ToString() + "|NO:" + Limit_NO_BEBORE.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                }
                else
                {
                    INIIO.saveLogInf("获取GB18285-2018限值失败");
                    Msg(this.label1, panel4, "获取国标限值失败");
                }
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("初始化排放限值异常：" + ex.Message);
                Msg(this.label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }

        public void Init_JzjsLimit(string plateprefix)
        {
            DataRow dr;
            try
            {
                // When lambda judging is on, smoke and NOx limits come from the vehicle record
                // and the table row is not read.
                if (carLogin.carbj.uselambda == true)      //使用加载加速过剩空气系数法判定
                {
                    try
                    {
                        try
                        {
                            // The power limit is 40% of the rated power EDGL, and the speed window
                            // is 75% to 125% of the rated speed EDZS; for example, EDZS 2000 gives
                            // 1500 to 2500. Because 0.4f is a float literal, the product can carry
                            // a tiny float error, which the two-place rounding removes.
                            GLXZ = Math.Round(Double.Parse(carLogin.modelbj.EDGL) * 0.4f, 2);//额定功率
                            ZSXZ_LOW = (int)Math.Round(Double.Parse(carLogin.modelbj.EDZS) * 0.75, 0);//额定转速
                            ZSXZ_HIGH = (int)Math.Round(Double.Parse(carLogin.modelbj.EDZS) * 1.25, 0);//额定转速
                        }
                        catch (Exception)
                        {
                            // A parse failure here shows a message and returns without disabling
                            // buttonOK, unlike the outer catch.
                            Msg(this.labelXZ, panelXZ, "获取下发限值出错", !mainPanel.equipconfig.useJHSCREEN);
                            return;
                        }
                        // On this path, lambdaup becomes the NOx limit and lambdadown the smoke
                        // limit, as the log and message below show.
                        JZJS_NO = carLogin.carbj.lambdaup;
                        GXXZ = carLogin.carbj.lambdadown;
                    }
                    catch (Exception)
                    {
                        Msg(this.labelXZ, panelXZ, "获取限值出错", !mainPanel.equipconfig.useJHSCREEN);
                        return;
                    }
                    INIIO.saveLogInf("(GB18285-2018)取限值成功(" + GLXZ.ToString() + "|" + ZSXZ_LOW.ToString() + "|" + ZSXZ_HIGH.ToString() + "|" + JZJS_NO.ToString() + "|" + GXXZ.ToString()
                        + ")");
                    Msg(this.labelXZ, panelXZ, "车辆限值：功率限值:" + GLXZ.ToString() + "|烟度限值:" + GXXZ.ToString() + "|氮氧化物限值:"
                        + JZJS_NO.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                    return;
                }

                // Rows 8 and 9 are chosen by the same flag and plate-prefix rule as the other
                // limit readers.
                if (mainPanel.limit_is_a && !mainPanel.PLATE_USEXZB.Contains(plateprefix))
                    dr = mainPanel.dt_limit_2018.Rows[8];
                else
                    dr = mainPanel.dt_limit_2018.Rows[9];
                if (dr != null)
                {
                    double tmp = 0;
                    try
                    {
                        // Repeats the power and speed derivation from the lambda path, because
                        // that path returns before reaching here.
                        GLXZ = Math.Round(Double.Parse(carLogin.modelbj.EDGL) * 0.4f, 2);//额定功率
                        ZSXZ_LOW = (int)Math.Round(Double.Parse(carLogin.modelbj.EDZS) * 0.75, 0);//额定转速
                        ZSXZ_HIGH = (int)Math.Round(Double.Parse(carLogin.modelbj.EDZS) * 1.25, 0);//额定转速
                    }
                    catch (Exception)
                    {
                        Msg(this.labelXZ, panelXZ, "获取功率、转速限值出错", !mainPanel.equipconfig.useJHSCREEN);
                        return;
                    }

                    // Unlike the other readers, unreadable table cells fall back to defaults here
                    // instead of failing: 1.2 for smoke and 1500 for NOx.
                    if (double.TryParse(dr["DATA1"].ToString(), out tmp))      //烟度限值1
                        GXXZ = tmp;
                    else
                        GXXZ = 1.2;

                    if (double.TryParse(dr["DATA3"].ToString(), out tmp))      //加载NOx测量限值
                        JZJS_NO = tmp;
                    else
                        JZJS_NO = 1500;

                    // DATA4 raises the smoke limit in steps by its value: above 2500 adds 0.25,
                    // above 3500 adds 0.5, above 4500 adds 0.75; values exactly at 3500 or 4500
                    // belong to the lower band.
                    if (dr["DATA4"].ToString() != "")
                    {
                        // A non-numeric DATA4, or one at or below 2500, leaves the smoke limit
                        // unchanged. The step is also added to the default; for example, an
                        // unreadable DATA1 with DATA4 at 4000 gives 1.2 + 0.5 = 1.7.
                        if (double.TryParse(dr["DATA4"].ToString(), out tmp))
                        {
                            if (tmp > 2500 && tmp <= 3500)
                                GXXZ += 0.25;
                            else if (tmp > 3500 && tmp <= 4500)
                                GXXZ += 0.5;
                            else if (tmp > 4500)
                                GXXZ += 0.75;
                        }
                    }
                    INIIO.saveLogInf("(GB18285-2018)取限值成功(" + GLXZ.ToString() + "|" + ZSXZ_LOW.ToString() + "|" + ZSXZ_HIGH.ToString() + "|" + JZJS_NO.ToString() + "|" + GXXZ.ToString()
                        + ")");
                    Msg(this.labelXZ, panelXZ, "车辆限值：功率限值:" + GLXZ.ToString() + "|烟度限值:" + GXXZ.ToString() + "|氮氧化物限值:" + JZJS_NO.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                }
                else
                {
                    INIIO.saveLogInf("获取GB18285-2018限值失败");
                    Msg(this.label1, panel4, "获取国标限值失败");
                }
            }
            catch (Exception)
            {
                Msg(this.label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Vehicles whose JCLB contains the off-road diesel category get their smoke limit from a
        /// dialog. All others read it from row 6 or 7 by the usual rule.
        /// </summary>
        public void Init_ZyjsLimit(string plateprefix)
        {
            DataRow dr;

            try
            {
                if (carLogin.modelbj.JCLB.Contains("非道路柴油"))
                {
                    InputLimit input = new InputLimit();
                    input.StartPosition = FormStartPosition.CenterScreen;
                    // ShowDialog blocks until the dialog closes, so ZyjsK is read only after input
                    // is entered. The dialog is then disposed and the table is never consulted.
                    input.ShowDialog();
                    this.btgxz = input.ZyjsK;
                    input.Dispose();
                    return;
                }
                if (mainPanel.limit_is_a && !mainPanel.PLATE_USEXZB.Contains(plateprefix))
                    dr = mainPanel.dt_limit_2018.Rows[6];
                else
                    dr = mainPanel.dt_limit_2018.Rows[7];
                if (dr != null)
                {
                    btgxz = double.Parse(dr["DATA1"].ToString());
                    double zsxz = double.Parse(dr["DATA2"].ToString());
                    INIIO.saveLogInf("(GB18285-2018)取限值成功");
                    Msg(this.labelXZ, panelXZ, "车辆限值：烟度限值:" + btgxz.ToString(), !mainPanel.equipconfig.useJHSCREEN);

                }
                else
                {
                    INIIO.saveLogInf("获取GB18285-2018限值失败");
                    Msg(this.label1, panel4, "获取国标限值失败");
                }
            }
            catch (Exception ex)
            {
                INIIO.saveLogInf("初始化排放限值异常：" + ex.Message);
                Msg(this.label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the filter-paper smoke limit lzxz, either from the network record or from the
        /// production date and cylinder count.
        /// </summary>
        public void Init_LzLimit()
        {
            try
            {
                // In the network mode checked here, the limit comes only from carLogin.xblzxz, and
                // btgzsxz is reset to 0. A missing record disables buttonOK. In either case the
                // date bands below are skipped.
                if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                {
                    INIIO.saveLogInf("(喜邦联网)取滤纸限值");
                    if (carLogin.xblzxz != null)
                    {
                        lzxz = carLogin.xblzxz.TrayStd;
                        btgzsxz = 0;
                        Msg(this.labelXZ, panelXZ, "车辆限值：滤纸排放:" + lzxz.ToString());
                    }
                    else
                    {
                        INIIO.saveLogInf(carLogin.carbj.CLHP + "取联网限值失败");
                        Msg(this.labelXZ, panelXZ, "车辆限值：获取联网限值失败");
                        buttonOK.Enabled = false;
                    }
                    return;
                }
                int QGS = 2;
                // int.TryParse sets QGS to 0 when the text is not a number, replacing the initial
                // 2. Only exactly 1 selects the single-cylinder limit, so an unreadable count
                // takes the multi-cylinder value.
                int.TryParse(carLogin.modelbj.QGS, out QGS);
                //按出厂日期和缸数取滤纸限值：单缸 6.0/5.5/5.0Rb，多缸 4.5/4.5/4.0Rb

                if (Convert.ToDateTime(carLogin.modelbj.SCRQ) < Convert.ToDateTime("2002-7-1"))
                {
                    // Reached for production dates before the first cut-off. The bands are tested
                    // in order, so a date exactly on a cut-off falls into the later band. An SCRQ
                    // that cannot be converted throws into the catch below.
                    if (QGS == 1)
                        lzxz = 6.0;
                    else
                        lzxz = 4.5;
                }
                else if (Convert.ToDateTime(carLogin.modelbj.SCRQ) >= Convert.ToDateTime("2002-7-1") && Convert.ToDateTime(carLogin.modelbj.SCRQ) < Convert.ToDateTime("2004-7-1"))
                {
                    if (QGS == 1)
                        lzxz = 5.5;
                    else
                        lzxz = 4.5;
                }
                else
                {
                    if (QGS == 1)
                        lzxz = 5.0;
                    else
                        lzxz = 4.0;
                }
                // The standard label is the same for all three date bands and is shown in both the
                // log and the on-screen message.
                lzbz = "GB18322-2002";

                ini.INIIO.saveLogInf("滤纸排放限值;" + lzxz.ToString() + "Rb,标准：" + lzbz);
                this.Msg(this.labelXZ, panelXZ, "车辆限值：滤纸排放限值:" + lzxz.ToString() + "Rb,标准：" + lzbz);
            }
            catch
            {
                // Any failure, including an unreadable production date, shows an error and
                // disables buttonOK, while lzxz keeps whatever value it already had.
                this.Msg(this.label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }
        #endregion 针对京津冀、陕西等地自定义标准 取排放限值
    }
}
