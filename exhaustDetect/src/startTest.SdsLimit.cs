/*
 * Picks the two-speed idle emission limits (HC and CO at high idle and at idle, plus a lambda
 * window) for the vehicle in carLogin and shows them in labelXZ/panelXZ. When the network is in
 * use in Anhui mode, the limits come from mainPanel.ahinterface.GetSdsLimit. In every other case
 * they come from row A or row B of mainPanel.dt_limit_2018, and the method returns there. If the
 * Anhui request fails, a message box is shown and control falls through to a v2.3 retry of the
 * same request, then to a fallback that classifies the vehicle by HDZK and ZZL and takes limits
 * banded by production date from gbdal.Get_SDS_XZGB(). Any exception along the way is logged,
 * reported in label1/panel4, and disables buttonOK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dynamometer;
using SYS.Model;
using Newtonsoft.Json;
using controller;
using AhWebClient;
using HenanWebClient;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using appShell;
using CapturePicture;
using NeusoftUtil;
using SYS_DAL;
using System.Web;
using ini;
using GongxiangWebClient;
using System.Collections;

namespace exhaustDetect
{
    public partial class startTest : Form
    {
        /// <summary>
        /// 获取当前测试标准、计算、显示限值
        /// </summary>
        public void Init_SdsLimit(String plateprefix)
        {
            // ret and info receive the result of the first Anhui request; retcode and message
            // receive the result of the v2.3 retry further down.
            int ret;
            string info, returncode, returnmsg;
            int retcode;
            string message, returnCode;

            // The catch covers every Double.Parse, int.Parse and row index below. A malformed
            // limit string or a missing table row therefore ends the method with buttonOK disabled
            // rather than reaching the fallback.
            try
            {
                // Only this exact combination goes to the network; every other mode, or no network
                // at all, takes the local-table branch below and returns there.
                if (mainPanel.isNetUsed && mainPanel.NetMode == "安徽联网")
                {
                    // Here the row is chosen from limit_is_a alone, without the plateprefix check
                    // the local branch uses. The row is read only for its DATA7 flag, since the
                    // limits themselves come from the Anhui model.
                    DataRow dr = mainPanel.limit_is_a ? mainPanel.dt_limit_2018.Rows[0] : mainPanel.dt_limit_2018.Rows[1];
                    // On success ahlimitmodel is filled and kept as a form field; ret and info are
                    // used only for the failure message.
                    if (mainPanel.ahinterface.GetSdsLimit(carLogin.carbj.CLID, out ret, out info, out ahlimitmodel))
                    {
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取安徽联网限值成功");
                        // The Anhui path always judges lambda, so this flag is cleared regardless
                        // of fuel type.
                        isNoJudgeCNGLambda = false;
                        // The model carries limits as strings. An empty or non-numeric value makes
                        // Double.Parse throw into the catch, which skips every later fallback.
                        H_HC_XZ = Double.Parse(ahlimitmodel.HiHCLimit);
                        H_CO_XZ = Double.Parse(ahlimitmodel.HiCOLimit);
                        L_HC_XZ = Double.Parse(ahlimitmodel.LowHCLimit);
                        L_CO_XZ = Double.Parse(ahlimitmodel.LowCOLimit);
                        Lambda_high = Double.Parse(ahlimitmodel.LMDLimitMax);
                        Lambda_low = Double.Parse(ahlimitmodel.LMDLimitMin);
                        // Builds the display text from the two bounds with two decimals, e.g. 0.95
                        // and 1.05 become "0.95~1.05".
                        λ_XZ = Lambda_low.ToString("0.00") + "~" + Lambda_high.ToString("0.00");
                        // Either spelling of natural gas in RLZL counts. HC is left unjudged only
                        // when the fuel matches and the chosen limit row has DATA7 set to "Y".
                        if ((carLogin.modelbj.RLZL.Contains("天然气") || carLogin.modelbj.RLZL.Contains("天燃气")) && dr["DATA7"].ToString() == "Y")
                            isNoJudgeCNGHC = true;
                        else
                            isNoJudgeCNGHC = false;
                        ini.INIIO.saveLogInf("(安徽联网)取限值成功");
                        // The last argument passes the inverse of useJHSCREEN, the same as every
                        // other limit display in this method.
                        Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                         + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString() + "|" + λ_XZ, !mainPanel.equipconfig.useJHSCREEN);
                        // Returning here keeps the later fallback from overwriting the network
                        // limits.
                        return;
                    }
                    else
                    {
                        // Leaves the field null after a failed request. Execution then continues
                        // past this if/else into the chain of mode checks below instead of
                        // returning.
                        ahlimitmodel = null;
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取安徽联网限值失败");
                        System.Windows.Forms.MessageBox.Show(string.Concat(carLogin.carbj.CLHP, "取安徽联网限值失败\r\n代码:", ret.ToString(), "\r\n信息:", info));
                    }
                }
                else
                {
                    DataRow drLimit = null;
                    // Row 0 holds the A limits and row 1 the B limits. A plate prefix found in
                    // PLATE_USEXZB forces B even when limit_is_a is set; for example, limit_is_a
                    // true with a listed prefix still reads row 1.
                    if (mainPanel.limit_is_a && !mainPanel.PLATE_USEXZB.Contains(plateprefix))
                    {//A限
                        drLimit = mainPanel.dt_limit_2018.Rows[0];
                    }
                    else
                    {//B限
                        drLimit = mainPanel.dt_limit_2018.Rows[1];
                    }
                    // Rows[0] and Rows[1] throw when the table is too short, so a missing row ends
                    // in the catch rather than in the else branch here.
                    if (drLimit != null)
                    {//限值表有数据
                        // Column layout of the limit row: DATA1 idle CO, DATA2 idle HC, DATA3
                        // high-idle CO, DATA4 high-idle HC. The order is CO before HC, unlike the
                        // order of the assignments in the network branches.
                        L_CO_XZ = Double.Parse(drLimit["DATA1"].ToString());
                        L_HC_XZ = Double.Parse(drLimit["DATA2"].ToString());
                        H_CO_XZ = Double.Parse(drLimit["DATA3"].ToString());
                        H_HC_XZ = Double.Parse(drLimit["DATA4"].ToString());
                        // A vehicle flagged with uselambda supplies its own window from lambdadown
                        // and lambdaup; otherwise the default 0.95 to 1.05 is used.
                        if (carLogin.carbj.uselambda)
                        {
                            Lambda_high = carLogin.carbj.lambdaup; // lambda上限
                            Lambda_low = carLogin.carbj.lambdadown;// lambda下限
                            λ_XZ = carLogin.carbj.lambdadown.ToString("0.00") + "~" + carLogin.carbj.lambdaup.ToString("0.00");
                        }
                        else
                        {
                            Lambda_high = 1.05; ;
                            Lambda_low = 0.95;
                            λ_XZ = Lambda_low.ToString("0.00") + "~" + Lambda_high.ToString("0.00");
                        }
                        // For natural-gas fuel, DATA7 = "Y" turns off HC judging and DATA6 = "Y"
                        // turns off lambda judging. Any other value, or any other fuel, clears
                        // both flags.
                        if (carLogin.modelbj.RLZL.Contains("天然气") || carLogin.modelbj.RLZL.Contains("天燃气"))
                        {//天然气
                            if (drLimit["DATA7"].ToString() == "Y")
                                isNoJudgeCNGHC = true;
                            else
                                isNoJudgeCNGHC = false;

                            isNoJudgeCNGLambda = drLimit["DATA6"].ToString() == "Y";
                        }
                        else
                        {
                            isNoJudgeCNGHC = false;
                            isNoJudgeCNGLambda = false;
                        }
                        ini.INIIO.saveLogInf("(GB18285-2018)取限值成功");
                        // Unlike the fallback path, this display includes the lambda window text.
                        Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                         + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString() + "|" + λ_XZ, !mainPanel.equipconfig.useJHSCREEN);
                    }
                    else
                    {
                        ini.INIIO.saveLogInf("获取GB18285-2018限值失败");
                        Msg(label1, panel4, "获取国标限值失败");
                    }
                    // This branch returns whether or not limits were found, so the local-table
                    // path never reaches the code after this if/else.
                    return;
                }

                if (mainPanel.NetMode == "诚创联网" && mainPanel.isNetUsed)
                {
                    carinfor.limitSds dslimit = new carinfor.limitSds();
                    if (mainPanel.ccsocket.GetLimit(carLogin.modelbj.CLHP, carLogin.modelbj.CLLX, carLogin.carbj.CLID, carLogin.carbj.JCCS, out returncode, out returnmsg, out dslimit))
                    {
                        if (returncode == "1")
                        {
                            H_HC_XZ = dslimit.highHc;
                            H_CO_XZ = dslimit.highCo;
                            L_HC_XZ = dslimit.lowHc;
                            L_CO_XZ = dslimit.lowCo;
                            λ_XZ = "1.00±0.05";
                            ini.INIIO.saveLogInf("(诚创联网)取限值成功");
                            Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                             + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                            return;
                        }
                        ini.INIIO.saveLogInf("(诚创联网)取限值失败，将使用本地限值，信息:" + returnmsg);
                    
                    }
                    else
                    {
                        ini.INIIO.saveLogInf("(诚创联网)取限值失败，将使用本地限值，信息:" + returnmsg);
                    }

                }
                else if(mainPanel.isNetUsed && mainPanel.NetMode=="东软联网")
                {
                    ini.INIIO.saveLogInf("(东软联网)取双怠速法限值成功");
                    H_HC_XZ = Double.Parse(carLogin.limitdatainf.HighIdleHC);
                    H_CO_XZ = Double.Parse(carLogin.limitdatainf.HighIdleCO);
                    L_HC_XZ = Double.Parse(carLogin.limitdatainf.LowIdleHC);
                    L_CO_XZ = Double.Parse(carLogin.limitdatainf.LowIdleCO);
                    λ_XZ = "1.00±0.05";
                    Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                        + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                    return;
                }
                else if (mainPanel.isNetUsed && mainPanel.NetMode == "喜邦联网")
                {
                    ini.INIIO.saveLogInf("(喜邦联网)取双怠速法限值");
                    if (carLogin.xbsdsxz != null)
                    {
                        H_HC_XZ = carLogin.xbsdsxz.GDSHCStd;
                        H_CO_XZ = carLogin.xbsdsxz.GDSCOStd;
                        L_HC_XZ = carLogin.xbsdsxz.DSHCStd;
                        L_CO_XZ = carLogin.xbsdsxz.DSCOStd;
                        λ_XZ = "1.00±0.05";
                        Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                            + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                    }
                    else
                    {
                        ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取联网限值失败");
                        Msg(labelXZ, panelXZ, "车辆限值：获取联网限值失败");
                        buttonOK.Enabled = false;
                    }
                    return;
                }
                else if (mainPanel.isNetUsed && mainPanel.NetMode == "江苏联网")
                {
                    if (mainPanel.jschecklimitmodel != null)
                    {
                        ini.INIIO.saveLogInf("(江苏联网)取限值成功");
                        H_HC_XZ = Double.Parse(mainPanel.jschecklimitmodel.HighIdleHC);
                        H_CO_XZ = Double.Parse(mainPanel.jschecklimitmodel.HighIdleCO);
                        L_HC_XZ = Double.Parse(mainPanel.jschecklimitmodel.LowIdleHC);
                        L_CO_XZ = Double.Parse(mainPanel.jschecklimitmodel.LowIdleCO);
                        λ_XZ = "1.00±0.05";
                        Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                             + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                        return;
                    }
                }
                else if (mainPanel.isNetUsed&&mainPanel.NetMode == "安徽联网" && mainPanel.ahwebinf.version == "v2.3")
                {
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "安徽联网")
                    {
                        // A success here sets only the four HC/CO limits and a fixed lambda text.
                        // Lambda_high, Lambda_low and the natural-gas flags are not assigned on
                        // this path.
                        if (mainPanel.ahinterface.GetSdsLimit(carLogin.carbj.CLID, out retcode, out message, out ahlimitmodel))
                        {
                            ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取安徽联网限值成功");
                            H_HC_XZ = Double.Parse(ahlimitmodel.HiHCLimit);
                            H_CO_XZ = Double.Parse(ahlimitmodel.HiCOLimit);
                            L_HC_XZ = Double.Parse(ahlimitmodel.LowHCLimit);
                            L_CO_XZ = Double.Parse(ahlimitmodel.LowCOLimit);
                            λ_XZ = "1.00±0.05";
                            ini.INIIO.saveLogInf("(安徽联网)取限值成功");
                            Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                             + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                            return;
                        }
                        else
                        {
                            // After a second failure the message box is shown and execution falls
                            // through to the fallback limit table below.
                            ahlimitmodel = null;
                            ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "取安徽联网限值失败");
                            System.Windows.Forms.MessageBox.Show(string.Concat(carLogin.carbj.CLHP,"取安徽联网限值失败\r\n代码:",retcode.ToString(),"\r\n信息:",message));
                        }
                    }
                }
                else if(mainPanel.isNetUsed && mainPanel.NetMode == "桂林联网")
                {
                    string XZReturnNum = "";
                    DataTable XZDatatable = new DataTable();
                    Hashtable XZParamlist = new Hashtable();
                    XZParamlist.Add("stationcode", mainPanel.stationid);
                    XZParamlist.Add("linecode", mainPanel.lineid);
                    XZParamlist.Add("inspectionnum", carLogin.carbj.JYLSH);
                    XZParamlist.Add("inspectionmethod", mainPanel.gxinterface.GLR_inspectionmethod.GetValue(carLogin.carbj.JCFF, ""));
                    if (!mainPanel.gxinterface.GetVehicleXz(XZParamlist, ref XZDatatable, out returnCode, out XZReturnNum))
                    {
                        ini.INIIO.saveLogInf(string.Concat(carLogin.carbj.CLHP, "取桂林联网限值失败"));
                        System.Windows.Forms.MessageBox.Show(string.Concat(carLogin.carbj.CLHP, "取桂林联网限值失败\r\n代码:", returnCode, "\r\n信息:", XZReturnNum));
                        return;
                    }
                    else
                    {
                        if(XZDatatable!=null)
                        {
                            ini.INIIO.saveLogInf(string.Concat(carLogin.carbj.CLHP, "取桂林联网限值成功"));
                            λ_XZ = "1.00±0.05";
                            H_HC_XZ = double.Parse(XZDatatable.Rows[0]["hihcl"].ToString());
                            H_CO_XZ = double.Parse(XZDatatable.Rows[0]["hicol"].ToString());
                            L_HC_XZ = double.Parse(XZDatatable.Rows[0]["lihcl"].ToString());
                            L_CO_XZ = double.Parse(XZDatatable.Rows[0]["licol"].ToString());
                            ini.INIIO.saveLogInf("(桂林联网)取限值成功");
                            Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                             + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                            return;
                        }
                    }
                }
                else if (mainPanel.isNetUsed && mainPanel.NetMode=="平南联网")
                {
                    string XZReturnNum = "";
                    DataTable XZDatatable = new DataTable();
                    if (!mainPanel.pninterface.getTestXZ(mainPanel.pninterface.PNR_inspectionmethod.GetValue
                            (carLogin.carbj.JCFF, ""), carLogin.carbj.JYLSH, ref XZDatatable, out XZReturnNum))
                    {
                        ini.INIIO.saveLogInf(string.Concat(carLogin.carbj.CLHP, "取平南联网限值失败"));
                        System.Windows.Forms.MessageBox.Show(carLogin.carbj.CLHP + "取平南联网限值失败\r\n错误信息:" + XZReturnNum);
                        return;
                    }
                    else
                    {
                        if (XZDatatable != null)
                        {
                            ini.INIIO.saveLogInf(string.Concat(carLogin.carbj.CLHP, "取平南联网限值成功"));
                            λ_XZ = "1.00±0.05";
                            H_HC_XZ = double.Parse(XZDatatable.Rows[0]["HIHCL"].ToString());
                            H_CO_XZ = double.Parse(XZDatatable.Rows[0]["HICOL"].ToString());
                            L_HC_XZ = double.Parse(XZDatatable.Rows[0]["LIHCL"].ToString());
                            L_CO_XZ = double.Parse(XZDatatable.Rows[0]["LICOL"].ToString());
                            ini.INIIO.saveLogInf("(平南联网)取限值成功");
                            Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                             + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
                            return;
                        }
                    }
                }
                else if (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网")
                {
                    Msg(labelXZ, panelXZ, "中科宇图联网检测");
                    return;
                }

                // Fallback: loads the limit table returned by gbdal.Get_SDS_XZGB(), whose string
                // fields are named by vehicle class and production-date band.
                sds_xzgb = gbdal.Get_SDS_XZGB();
                if (mainPanel.isNetUsed&&mainPanel.NetMode=="金华联网")
                {
                    switch (carLogin.carbjJh.EPVTYPE)
                    {
                        case "M11":
                            Cllx = "第一类轻型汽车";
                            break;
                        case "MN2":
                            Cllx = "第二类轻型汽车";
                            break;
                        case "MN3":
                            Cllx = "重型汽车";
                            break;
                        default:
                            if (int.Parse(carLogin.modelbj.HDZK) <= 6 && int.Parse(carLogin.modelbj.ZZL) <= 2500)
                            {
                                Cllx = "第一类轻型汽车";
                            }
                            else if (int.Parse(carLogin.modelbj.ZZL) <= 3500)
                            {
                                Cllx = "第二类轻型汽车";
                            }
                            else
                            {
                                Cllx = "重型汽车";
                            }
                            break;
                    }
                }
                else
                {
                    // Classification by HDZK and ZZL. For example, HDZK 5 and ZZL 2400 gives
                    // 第一类轻型汽车; HDZK 7 and ZZL 2400 fails the first test but gives 第二类轻型汽车 because
                    // ZZL is at most 3500; ZZL 3600 gives 重型汽车 whatever HDZK is. A non-numeric
                    // HDZK or ZZL throws into the catch.
                    if (int.Parse(carLogin.modelbj.HDZK) <= 6 && int.Parse(carLogin.modelbj.ZZL) <= 2500)
                    {//整备质量不大于2500公斤且少于客6的M1类车,以及按GB15089确定为N1 类车为第一类轻型汽车；
                        Cllx = "第一类轻型汽车";
                    }
                    else if (int.Parse(carLogin.modelbj.ZZL) <= 3500)
                    {//整备质量不大于3500公斤的M 类和N类车中除第一类轻型汽车以外的所有车辆为第二类轻型汽车；
                        Cllx = "第二类轻型汽车";
                    }
                    else
                    {
                        Cllx = "重型汽车";
                    }
                }
                ini.INIIO.saveLogInf("车辆类型：" + Cllx);
                // Each class splits SCRQ into three bands with two cutoff dates. The first cutoff
                // is shared by all classes, and the second differs per class. DateTime.Compare
                // below 0 means SCRQ is earlier, so a vehicle made exactly on a cutoff falls into
                // the later band.
                switch (Cllx)
                {
                    case "第一类轻型汽车":
                        // The three ifs are independent, but their ranges don't overlap, so
                        // exactly one of them assigns the limits.
                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd1Date19950701qHC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd1Date19950701qCO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d1Date19950701qHC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d1Date19950701qCO);
                        }

                        // Middle band: on or after the first cutoff and before this class's second
                        // cutoff, using the fields whose names carry both cutoffs.
                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) >= 0 && DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2000-07-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd1Date1995070120000701HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd1Date1995070120000701CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d1Date1995070120000701HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d1Date1995070120000701CO);
                        }

                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2000-07-01")) >= 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd1Date20000701HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd1Date20000701CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d1Date20000701HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d1Date20000701CO);
                        }
                        break;
                    // Same three-band scheme as the first class, with this class's own later
                    // second cutoff and its own set of fields.
                    case "第二类轻型汽车":
                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd2Date19950701qHC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd2Date19950701qCO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d2Date19950701qHC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d2Date19950701qCO);
                        }

                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) >= 0 && DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2001-10-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd2Date1995070120011001HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd2Date1995070120011001CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d2Date1995070120011001HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d2Date1995070120011001CO);
                        }

                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2001-10-01")) >= 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.Hd2Date20011001HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.Hd2Date20011001CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.d2Date20011001HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.d2Date20011001CO);
                        }
                        break;
                    case "重型汽车":
                        // An else-if chain here, so the last branch catches every SCRQ on or after
                        // the second cutoff.
                        if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.HzxDate19950701qHC);
                            H_CO_XZ = Double.Parse(sds_xzgb.HzxDate19950701qCO);
                            L_HC_XZ = Double.Parse(sds_xzgb.zxDate19950701qHC);
                            L_CO_XZ = Double.Parse(sds_xzgb.zxDate19950701qCO);
                        }
                        else if (DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("1995-07-01")) >= 0 && DateTime.Compare(carLogin.modelbj.SCRQ, Convert.ToDateTime("2004-09-01")) < 0)
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.HzxDate1995070120040901HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.HzxDate1995070120040901CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.zxDate1995070120040901HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.zxDate1995070120040901CO);
                        }
                        else
                        {
                            H_HC_XZ = Double.Parse(sds_xzgb.HzxDate20040901HC);
                            H_CO_XZ = Double.Parse(sds_xzgb.HzxDate20040901CO);
                            L_HC_XZ = Double.Parse(sds_xzgb.zxDate20040901HC);
                            L_CO_XZ = Double.Parse(sds_xzgb.zxDate20040901CO);
                        }
                        break;
                }
                // Only the text window is set on this path; Lambda_high and Lambda_low are not
                // assigned here.
                λ_XZ = "1.00±0.05";
                // The log line uses English labels, while the on-screen text below uses the
                // Chinese ones. The display omits the lambda window.
                ini.INIIO.saveLogInf("车辆限值：HC_HIGH:" + H_HC_XZ.ToString() + "|CO_HIGH:" + H_CO_XZ.ToString()
                    + "|HC_LOW:" + L_HC_XZ.ToString() + "|CO_LOW:" + L_CO_XZ.ToString());
                Msg(labelXZ, panelXZ, "车辆限值：高怠速HC:" + H_HC_XZ.ToString() + "|高怠速CO:" + H_CO_XZ.ToString()
                    + "|怠速HC:" + L_HC_XZ.ToString() + "|怠速CO:" + L_CO_XZ.ToString(), !mainPanel.equipconfig.useJHSCREEN);
            }
            catch (Exception e)
            {
                // Any failure above lands here: limits stay at whatever values they held before
                // the failing step, and disabling buttonOK blocks the operator from going on.
                ini.INIIO.saveLogInf("初始化排放限值异常：" + e.Message);
                Msg(label1, panel4, "初始化排放限值出错，请检查被检车辆信息是否正确！");
                buttonOK.Enabled = false;
            }
        }
    }
}
