/*
 * Prepares an emission test for the logged-in vehicle before it starts. On load, the form opens
 * the camera live views, logs and shows which test method the vehicle will get, and loads that
 * method's limits. It then builds a car configuration record and writes it to an INI file.
 * init_CarConfig picks correction factors from line compensation data, from fixed retest factors
 * in one network mode, or as neutral 1.0. It also copies vehicle data and limits into carinidata
 * and sets ambient, background and OBD settings per network mode. Limit fields must be filled
 * before init_CarConfig reads them, so Load calls the Init_ limit methods first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.Services;
using System.Windows.Forms;
using EvdeDex;
using SYS.Model;
using SYS_DAL;
using DevComponents.DotNetBar;
using CSVcontrol;
using JxWebClient;
using ZalriRel;
using carinfor;
using TelriBex;
using MiraVio;
using JjWebClient;
using System.Drawing.Imaging;
using NeusoftUtil;
using EzWebClient;
using AhWebClient;
using Dynamometer;
using VeltaDex;
using AnCheInter;
using WfWebClient;
using HnWebClient;
using DlWebClient;
using HhzWebClient;
using ZYWebClient;
using HenanWebClient;
using CapturePicture;
using controller;
using VIDEOapi;
using Newtonsoft.Json;
using System .Threading ;
using System.Resources;
using Microsoft.CSharp.RuntimeBinder;
namespace exhaustDetect
{
    public partial class startTest : Form
    {
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelCamera;
        private System.Windows.Forms.PictureBox pictureBoxFrontCamera;
        private System.Windows.Forms.Label labelAutoPrint;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBoxBackCamera;
        private System.Windows.Forms.CheckBox checkBoxUseOBDData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelXZ;
        private System.Windows.Forms.Label labelXZ;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        //视频调用api
        VIDEOapi.cVideo video = null;
        ///青岛试验模块
        //汽油车滤纸烟度法
        public double GXXZ = 0;
        /// <summary>
        /// Limit values for several test methods. init_CarConfig copies them into the Xz1–Xz6 slots
        /// of carinidata, chosen by JCFF. For example, JZJS uses GLXZ, GXXZ and JZJS_NO.
        /// </summary>
        public double JZJS_NO = 0;
        public double GLXZ = 0;
        public double ZSXZ_LOW = 0;
        public double ZSXZ_HIGH = 0;
        public double btgxz=0;
        public double btgzsxz=0;
        public double lzxz=0;
        public string lzbz = "";
        public double H_HC_XZ = 0;
        public double H_CO_XZ=0;
        /// <summary>
        /// Display text for the excess-air ratio window. The numeric bounds Lambda_low and
        /// Lambda_high below (0.95 and 1.05 by default) become Xz5 and Xz6 for both SDS and SDSM.
        /// </summary>
        public string λ_XZ = "1.00±0.05";
        public double Lambda_high = 1.05;//切变急加速工况过量空气系数检测值上限值
        public double Lambda_low = 0.95;//切变急加速工况过量空气系数检测值下限值
        public double L_HC_XZ=0;
        public double L_CO_XZ = 0;
        public int sdsm_xz_lx = 1;//1表示发动机工作容积小于250ml,2表示发动机工作容积在250ml~600ml之间,3表示摩托车为多缸（两缸、三缸）时
        public double H_HC_SDSM_XZ = 0;
        public double H_CO_SDSM_XZ = 0;
        public double L_HC_SDSM_XZ = 0;
        public double L_CO_SDSM_XZ = 0;
        /// <summary>
        /// With this initial true, init_CarConfig sets carinidata.judgeHC to false unless something
        /// clears the flag before it runs.
        /// </summary>
        public bool isNoJudgeCNGHC = true;
        public bool isNoJudgeCNGLambda = false;
        //抽查，预检功能代码转移
        //dataset TABLE 定义
        ASM_XZDB asm_xzdb = new ASM_XZDB();
        VMAS_XZBZ vmas_xzdb = new VMAS_XZBZ();
        JZJS_XZBZ jzjs_xzdb = new JZJS_XZBZ();
        ZYJS_XZGB zyjs_xzgb = new ZYJS_XZGB();
        SDS_XZGB sds_xzgb = new SDS_XZGB();
        compensationModel compendata = new compensationModel();
        //excel文件
        private List<System.IO.Stream> m_streams;
        private int m_currentPageIndex;
        //全局数据
        GBDal gbdal = new GBDal();
        csvReader csvreader = new csvReader();
        jzjsdata jzjs_data = new jzjsdata();
        jzjsdataControl jzjsdatacontrol = new jzjsdataControl();
        sdsdata sds_data = new sdsdata();
        sdsdataControl sdsdatacontrol = new sdsdataControl();
        zyjsBtgdata zyjs_data = new zyjsBtgdata();
        zyjsBtgdataControl zyjsdatacontrol = new zyjsBtgdataControl();
        vmasdata vmas_data = new vmasdata();
        vmasdataControl vmasdatacontrol = new vmasdataControl();
        asmdata asm_data = new asmdata();
        asmdataControl asmdatacontrol = new asmdataControl();
        selfCheckIni selfcheckini = new selfCheckIni();
        /// <summary>
        /// carinidata is the record that init_CarConfig fills and carini.writeCarIni writes to
        /// disk.
        /// </summary>
        carInidata carinidata = new carInidata();
        carIni carini = new carIni();
        statusconfigIni statusini = new statusconfigIni();
        FastReportControl fast_report_model = new FastReportControl();
        VMASdal vmasdal = new VMASdal();
        VMAS vmasdata = new VMAS();
        ASMdal asmdal = new ASMdal();
        ASM asmdata = new ASM();
        JZJSdal jzjsdal = new JZJSdal();
        JZJS jzjsdata = new JZJS();
        SDSdal sdsdal = new SDSdal();
        SDS sdsdata = new SDS();
        Zyjsdal zyjsdal = new Zyjsdal();
        Zyjs_Btg zyjsdata = new Zyjs_Btg();
        //系统变量
        string zxbz = "";
        /// <summary>
        /// Per-test state: vehicle category text, detection tail number, acceleration condition
        /// (default "2540") and start/end timestamps.
        /// </summary>
        bool beforedate = false;
        string Cllx = "";//测量操作 小客车:汽车;公交大客：客车;危险品:特种车;微型车:微型汽车
        string CLSYQK = "";
        string jcsxh = "";//检测尾号
        string jsgk = "2540";//加速工况
        DateTime jcsj;//检测时间
        DateTime jssj;//检测时间
        string ksgkjs = "0";
        Thread th_wait = null;
        /// <summary>
        /// Starts two seconds before the form is constructed.
        /// </summary>
        DateTime starttime = System.DateTime.Now.AddSeconds(-2);
        string jcbgbh = "xxxx";
        string thisjcff = "";
        string thisjcffmc = "";
        /// <summary>
        /// Set by the "auto" constructor argument, but startTest_Load overwrites it with the
        /// configured WorkAutomaticMode.
        /// </summary>
        bool isautostart = false;
        string exeName = "";
        //aihui
        Ahlimit ahlimitmodel = new Ahlimit();
        bool ahisStartRecord = false;
        bool ahisStartInspect = false;
        bool ahisStopRecord = false;
        bool ahisStopInspect = false;
        //jh
        string jhtestingid = "";
        //lvyuan
        string ly_pf_result = "";
        //anche
        //巡检拍照路径
        string frontpic1 = @".\capPic\frontpic1.jpg";
        string frontpic2 = @".\capPic\frontpic2.jpg";
        string frontpic3 = @".\capPic\frontpic3.jpg";
        string frontpic4 = @".\capPic\frontpic4.jpg";
        string frontpic5 = @".\capPic\frontpic5.jpg";
        string backpic1 = @".\capPic\backpic1.jpg";
        string backpic2 = @".\capPic\backpic2.jpg";
        string backpic3 = @".\capPic\backpic3.jpg";
        string backpic4 = @".\capPic\backpic4.jpg";
        string backpic5 = @".\capPic\backpic5.jpg";
        //网上传状态记录
        bool uploadStartSuccess = false;
        bool uploadHCSuccess = false;
        bool uploadStopSuccess = false;
        bool uploadResultSuccess = false;
        bool uploadProcessSuccess = false;
        //状态记录参数
        statusconfigInfdata statusdata = new statusconfigInfdata();
        //临时的检测过程4数据，触发标志核心时间记录
        DateTime CrucialTime0 = System.DateTime.Now;
        DateTime CrucialTime1 = System.DateTime.Now;
        DateTime CrucialTime2 = System.DateTime.Now;
        DateTime CrucialTime3 = System.DateTime.Now;
        DateTime CrucialTime4 = System.DateTime.Now;
        //2019Dal
        SelfCheckDal2019 save_selfcheck_data = new SelfCheckDal2019();
        //广州动力控制
        string glzyjsxzstring = "";
        /// <summary>
        /// Default constructor, used for manual start unless the configuration turns on automatic
        /// mode.
        /// </summary>
        public startTest()
        {
            // Turning off the cross-thread check means control properties set from worker threads
            // no longer raise InvalidOperationException in debug runs.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }
        /// <summary>
        /// Constructor taking a start style; only the exact string "auto" sets isautostart, and any
        /// other value leaves it false.
        /// </summary>
        public startTest(string startstyle)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            if (startstyle == "auto")
            {
                isautostart = true;
            }
        }
        /// <summary>
        /// Load handler that sets up cameras and the start button, shows the test method and loads
        /// its limits. It then builds the car INI, clears snapshots and shows the auto-print state,
        /// and starts the test at once in automatic mode. The order matters: the Init_ limit calls
        /// must come before init_CarConfig, which copies those limit fields into carinidata.
        /// </summary>
        private void startTest_Load(object sender, EventArgs e)
        {
            try
            {
                // Passes the fixed id "10010" to ProcessControl.t_btn_kill_Click before any other
                // setup.
                ProcessControl.t_btn_kill_Click("10010");
                // The configuration value replaces whatever the constructor set, so
                // WorkAutomaticMode alone decides automatic start.
                isautostart = mainPanel.equipconfig.WorkAutomaticMode;
                if (mainPanel.iscameraused)
                {
                    // Each channel's live view is stopped before being reopened, so channels 1 and
                    // 2 are redrawn into the front and back picture boxes of this form.
                    mainPanel.capturecontrol.stopLiveView(1);
                    mainPanel.capturecontrol.stopLiveView(2);
                    mainPanel.capturecontrol.openLiveView(1,pictureBoxFrontCamera.Handle);
                    mainPanel.capturecontrol.openLiveView(2, pictureBoxBackCamera.Handle);
                }
                else
                {
                    // With no camera in use, the whole camera panel is hidden instead of leaving
                    // two empty picture boxes.
                    panelCamera.Visible = false;
                }
                // The log line adds the method-change reason in parentheses only when BGJCFFYY is
                // non-empty.
                ini.INIIO.saveLogInf(carLogin.carbj.CLHP + "将进行" + carLogin.carbj.JCFF + "检测" + (carLogin.carbj.BGJCFFYY == "" ? "" : "(" + carLogin.carbj.BGJCFFYY + ")"));
                // In manual mode, one network mode renames the start button. Every branch here
                // places buttonOK at (438,3) and makes it visible.
                if (!isautostart)
                {
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "安徽联网")
                    {
                        buttonOK.Text = "开始录像";
                    }
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "金华联网")
                    {
                        buttonOK.Location = new System.Drawing.Point(438, 3);
                        buttonOK.Visible = true;
                    }
                    else
                    {
                        buttonOK.Location = new System.Drawing.Point(438, 3);
                        buttonOK.Visible = true;
                    }
                }
                else
                {
                    buttonOK.Location = new System.Drawing.Point(438, 3);
                    buttonOK.Visible = true;
                }
                // The first character of the plate is passed to the Init_ limit methods. For plate
                // "X12345" it is "X". An empty plate passes a fixed string instead, which also
                // avoids Substring throwing on an empty string.
                string cllx = "";
                if (carLogin.carbj.CLHP != "") cllx = carLogin.carbj.CLHP.Substring(0, 1);
                else cllx = "美国";
                // Each known method code shows its own message and loads its limits. SDSM and LZ
                // limit loaders take no plate character. ZYJS and ZYJZ share Init_ZyjsLimit. An
                // unrecognised code matches no case, so the limit fields keep their initial
                // values.
                switch (carLogin.carbj.JCFF)
                {
                    case "ASM":
                        Msg(label1, panel4, carLogin.carbj.CLHP+ "将进行稳态工况检测");
                        Init_AsmLimit(cllx);
                        break;
                    case "VMAS":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行简易瞬态工况检测");
                        Init_VmasLimit(cllx);
                        break;
                    case "JZJS":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行加载减速工况检测");
                        Init_JzjsLimit(cllx);
                        break;
                    case "ZYJS":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行自由加速不透光法检测" + (carLogin.carbj.BGJCFFYY == "" ? "" : "(" + carLogin.carbj.BGJCFFYY + ")"));
                        Init_ZyjsLimit(cllx);
                        break;
                    case "ZYJZ":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行自由加载不透光法检测" + (carLogin.carbj.BGJCFFYY == "" ? "" : "(" + carLogin.carbj.BGJCFFYY + ")"));
                        Init_ZyjsLimit(cllx);
                        break;
                    case "SDS":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行双怠速法检测" + (carLogin.carbj.BGJCFFYY == "" ? "" : "(" + carLogin.carbj.BGJCFFYY + ")"));
                        Init_SdsLimit(cllx);
                        break;
                    case "SDSM":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行双怠速法(摩托车)检测");
                        Init_SdsMLimit();
                        break;
                    case "LZ":
                        Msg(label1, panel4, carLogin.carbj.CLHP + "将进行滤纸烟度法检测");
                        Init_LzLimit();
                        break;
                }
                // Must run after the switch so the limit fields it copies are already set.
                init_CarConfig();
                clearTempPic();
                // AUTOPRINT must equal "Y" exactly for the enabled text and blue colour; any other
                // value shows the disabled text in red.
                labelAutoPrint.Text = mainPanel.linemodel.AUTOPRINT == "Y" ? "自动打印功能已开户" : "自动打印功能已关闭";
                labelAutoPrint.ForeColor = mainPanel.linemodel.AUTOPRINT == "Y" ? Color.Blue : Color.Red;
                // The click handler is called directly rather than through the button.
                if (isautostart)  buttonOK_Click(sender,e);
            }
            catch(Exception ex_)
            {
                // A load failure is logged and the start button is disabled. The form stays open.
                ini.INIIO.saveLogInf("StartTest初始化出错：" + ex_.Message);
                // Disabling the start button keeps a test from starting after a failed load.
                buttonOK.Enabled = false;
            }
        }
        #region 初始化部分
        /// <summary>
        /// Calls createDir then deleteDir on .\capPic so snapshots from a previous vehicle do not
        /// stay in that folder.
        /// </summary>
        void clearTempPic()
        {
            ini.INIIO.createDir(@".\capPic");//如果没有capPic文件夹则新建
            ini.INIIO.deleteDir(@".\capPic");//删除现有的本地保存的图片
        }
        /// <summary>
        /// Builds carinidata for the current vehicle and writes it out as carinfo.ini. Steps:
        /// correction factors, vehicle data, per-method limit slots Xz1–Xz6, ambient/background
        /// limits, OBD and concentration monitoring flags, then the file write for the active
        /// network mode. Any exception shows a message box and disables the start button.
        /// </summary>
        private void init_CarConfig()
        {
            try
            {
                double dDouble = 0;
                int iInt = 0;
                // Loaded on every call, but only used below when its ISUSE is set and networking
                // is on.
                compendata = mainPanel.logininfcontrol.getLineCompensationData(mainPanel.lineid);

                int jccs = 1;
                // When JCCS parses, it is logged as a retest whatever the number. When it does not
                // parse, TryParse leaves 0 and the else sets 1, so "abc" counts as a first test.
                if (Int32.TryParse(carLogin.carbj.JCCS, out jccs))
                {
                    ini.INIIO.saveLogInf("复检车辆，检测次数=" + carLogin.carbj.JCCS);
                }
                else jccs = 1;
                // The first source of factors: the line's compensation data, copied whole into
                // carinidata. ISUSE is then set true only when the current method's factors
                // actually change results.
                if (compendata.ISUSE && mainPanel.isNetUsed)
                {
                    ini.INIIO.saveLogInf("检测次数=" + carLogin.carbj.JCCS);
                    //系统使用补偿角系数
                    carinidata.ASM_CO = compendata.ASM_CO;
                    carinidata.ASM_HC = compendata.ASM_HC;
                    carinidata.ASM_NO = compendata.ASM_NO;
                    carinidata.VMAS_CO = compendata.VMAS_CO;
                    carinidata.VMAS_HC = compendata.VMAS_HC;
                    carinidata.VMAS_NO = compendata.VMAS_NO;
                    carinidata.SDS_CO = compendata.SDS_CO;
                    carinidata.SDS_HC = compendata.SDS_HC;
                    carinidata.ZYJS_K = compendata.ZYJS_K;
                    carinidata.JZJS_K = compendata.JZJS_K;
                    carinidata.JZJS_GL = compendata.JZJS_GL;
                    if (carLogin.carbj.JCFF == "ASM")
                    {
                        // Example: ASM_CO 0.8 with HC and NO at 1.0 turns ISUSE on; all three at
                        // 1.0 leave it as it was.
                        if (compendata.ASM_CO < 1.00000 || compendata.ASM_HC < 1.00000 || compendata.ASM_NO < 1.00000) carinidata.ISUSE = true;
                    }
                    else if (carLogin.carbj.JCFF == "VMAS")
                    {
                        if (compendata.VMAS_CO < 1.00000 || compendata.VMAS_HC < 1.00000 || compendata.VMAS_NO < 1.00000) carinidata.ISUSE = true;
                    }
                    else if (carLogin.carbj.JCFF == "SDS")
                    {
                        if (compendata.SDS_CO < 1.00000 || compendata.SDS_HC < 1.00000) carinidata.ISUSE = true;
                    }
                    else if (carLogin.carbj.JCFF == "JZJS")
                    {
                        // The JZJS check tests JZJS_K together with JZJS_GL.
                        if (compendata.JZJS_K < 1.00000 || compendata.JZJS_GL > 1.00000) carinidata.ISUSE = true;
                    }
                    else if (carLogin.carbj.JCFF == "ZYJS")
                    {
                        // Only the opacity factor decides for ZYJS. ZYJZ, SDSM and LZ reach the
                        // final else and clear ISUSE even though the factors were copied.
                        if (compendata.ZYJS_K < 1.00000) carinidata.ISUSE = true;
                    }
                    else
                    {
                        carinidata.ISUSE = false;
                    }
                }
                else if ((mainPanel.useKmService_Gas || mainPanel.useKmService_Des) && (mainPanel.isNetUsed && mainPanel.NetMode == "中科宇图联网") && jccs > 1)
                {
                    //系统使用补偿角系数
                    carinidata.ASM_CO = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.ASM_HC = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.ASM_NO = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.VMAS_CO = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.VMAS_HC = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.VMAS_NO = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.SDS_CO = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.SDS_HC = mainPanel.useKmService_Gas ? 0.3 : 1;
                    carinidata.ZYJS_K = mainPanel.useKmService_Des ? 0.2 : 1;
                    carinidata.JZJS_K = mainPanel.useKmService_Des ? 0.2 : 1;
                    carinidata.JZJS_GL = mainPanel.useKmService_Des ? 1.2 : 1;
                    carinidata.ISUSE = true;
                    // labelXZ turns blue when the service for this method's fuel family is on: gas
                    // for ASM, VMAS and SDS, diesel for every other method.
                    if (carLogin.carbj.JCFF == "ASM" || carLogin.carbj.JCFF == "VMAS" || carLogin.carbj.JCFF == "SDS")
                    {
                        if (mainPanel.useKmService_Gas)
                        {
                            labelXZ.ForeColor = Color.Blue;
                        }
                        else
                        {
                            labelXZ.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        if (mainPanel.useKmService_Des)
                        {
                            labelXZ.ForeColor = Color.Blue;
                        }
                        else
                        {
                            labelXZ.ForeColor = Color.Black;
                        }
                    }
                }
                else
                {
                    // Otherwise every factor is the neutral 1.0, JZJS_NO included, and correction
                    // is off.
                    ini.INIIO.saveLogInf("该线正常");
                    carinidata.ASM_CO = 1.000;
                    carinidata.ASM_HC = 1.00;
                    carinidata.ASM_NO = 1.00;
                    carinidata.VMAS_CO = 1.00;
                    carinidata.VMAS_HC = 1.00;
                    carinidata.VMAS_NO = 1.00;
                    carinidata.SDS_CO = 1.00;
                    carinidata.SDS_HC = 1.00;
                    carinidata.ZYJS_K = 1.00;
                    carinidata.JZJS_K = 1.00;
                    carinidata.JZJS_GL = 1.00;
                    carinidata.JZJS_NO = 1.00;
                    carinidata.ISUSE = false;
                }
                carinidata.CarID = carLogin.carbj.CLID;
                carinidata.CarPH = carLogin.carbj.CLHP;
                // The turbo flag is "1" when either the stored intake text or its combo-box
                // display name contains 涡轮. This catches both a stored code and a stored name.
                if (carLogin.modelbj.JQFS.Contains("涡轮") || mainPanel.logininfcontrol.getComBoBoxItemsNAME("进气方式", carLogin.modelbj.JQFS).Contains("涡轮"))
                {
                    //表示该车为涡轮
                    carinidata.jqfs = "1";
                }
                else
                {
                    //表示该车为非涡轮
                    carinidata.jqfs = "0";
                }
                // Unparsable or empty weights and ratings fall back to 0. Total mass is parsed as
                // double and truncated, so "1850.7" becomes 1850.
                if (Double.TryParse(carLogin.modelbj.JZZL, out dDouble)) carinidata.CarJzzl = dDouble; else carinidata.CarJzzl = 0;
                if (Double.TryParse(carLogin.modelbj.ZZL, out dDouble)) carinidata.CarZzl = (int)dDouble; else carinidata.CarZzl = 0;
                // Checked in order on substrings, so text with several fuel words takes the first
                // match. Text with none maps to "1", the same code as gasoline.
                if (carLogin.modelbj.RLZL.Contains("汽油")) carinidata.CarRlzl = "1";
                else if (carLogin.modelbj.RLZL.Contains("柴油")) carinidata.CarRlzl = "2";
                else if (carLogin.modelbj.RLZL.Contains("液化石油气")) carinidata.CarRlzl = "3";
                else if (carLogin.modelbj.RLZL.Contains("天然气")) carinidata.CarRlzl = "4";
                else carinidata.CarRlzl = "1";
                if (Double.TryParse(carLogin.modelbj.EDGL, out dDouble)) carinidata.CarEdgl = dDouble; else carinidata.CarEdgl = 0;
                if (Double.TryParse(carLogin.modelbj.EDZS, out dDouble)) carinidata.CarEdzs = dDouble; else carinidata.CarEdzs = 0;
                // Fixed values written for every vehicle. CarNdz 6 may be replaced below in one
                // network mode.
                carinidata.CarBsxlx = "1";
                carinidata.CarLxcc = 3;
                carinidata.CarLjcc = 15;
                carinidata.scrq = carLogin.modelbj.SCRQ;
                carinidata.CarNdz = 6;
                carinidata.CarCc = carLogin.modelbj.CCS;
                // These two flags come straight from the method code: SDSM marks a motorcycle and
                // ZYJZ the loaded free-acceleration variant.
                carinidata.ISMOTO = carLogin.carbj.JCFF == "SDSM";
                carinidata.ISZYJZ = carLogin.carbj.JCFF == "ZYJZ";
                // Each method fills the six generic limit slots in its own layout. VMAS puts a
                // constant 1 in Xz1 and CO, HC, NO after it. SDS and SDSM put the lambda window in
                // Xz5/Xz6. Unknown methods get all zeros.
                if (carLogin.carbj.JCFF == "ASM")
                {
                    carinidata.Xz1 = hc5025;
                    carinidata.Xz2 = co5025;
                    carinidata.Xz3 = no5025;
                    carinidata.Xz4 = hc2540;
                    carinidata.Xz5 = co2540;
                    carinidata.Xz6 = no2540;
                }
                else if (carLogin.carbj.JCFF == "VMAS")
                {
                    carinidata.Xz1 = 1;
                    carinidata.Xz2 = Limit_CO_BEBORE;
                    carinidata.Xz3 = Limit_HC_BEBORE;
                    carinidata.Xz4 = Limit_NO_BEBORE;
                    carinidata.Xz5 = 0;
                    carinidata.Xz6 = 0;
                }
                else if (carLogin.carbj.JCFF == "JZJS")
                {
                    carinidata.Xz1 = GLXZ;
                    carinidata.Xz2 = GXXZ;
                    carinidata.Xz3 = JZJS_NO;
                    carinidata.Xz4 = 0;
                    carinidata.Xz5 = 0;
                    carinidata.Xz6 = 0;
                }
                else if (carLogin.carbj.JCFF == "SDS")
                {
                    carinidata.Xz1 = H_CO_XZ;
                    carinidata.Xz2 = H_HC_XZ;
                    carinidata.Xz3 = L_CO_XZ;
                    carinidata.Xz4 = L_HC_XZ;
                    carinidata.Xz5 = Lambda_low;
                    carinidata.Xz6 = Lambda_high;
                }
                else if (carLogin.carbj.JCFF == "SDSM")
                {
                    carinidata.Xz1 = H_CO_SDSM_XZ;
                    carinidata.Xz2 = H_HC_SDSM_XZ;
                    carinidata.Xz3 = L_CO_SDSM_XZ;
                    carinidata.Xz4 = L_HC_SDSM_XZ;
                    carinidata.Xz5 = Lambda_low;
                    carinidata.Xz6 = Lambda_high;
                }
                else if (carLogin.carbj.JCFF == "ZYJS" || carLogin.carbj.JCFF == "ZYJZ")
                {
                    carinidata.Xz1 = (double)btgxz;
                    carinidata.Xz2 = 0;
                    carinidata.Xz3 = 0;
                    carinidata.Xz4 = 0;
                    carinidata.Xz5 = 0;
                    carinidata.Xz6 = 0;
                }
                else
                {
                    carinidata.Xz1 = 0;
                    carinidata.Xz2 = 0;
                    carinidata.Xz3 = 0;
                    carinidata.Xz4 = 0;
                    carinidata.Xz5 = 0;
                    carinidata.Xz6 = 0;
                }

                // Ambient, background and residual-HC limits come from network data only for ASM
                // and VMAS. Every other case uses the same defaults: CO2 1, CO 1, HC 7, NO 25,
                // residual HC 7.
                if (carLogin.carbj.JCFF == "ASM" || carLogin.carbj.JCFF == "VMAS")
                {
                    if (mainPanel.isNetUsed && mainPanel.NetMode == "东软联网")
                    {
                        //环境参数限值需要改为东软提供情况
                        if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                        {
                            carinidata.AmbientCO2Up = 1;
                            carinidata.AmbientCOUp = 1;
                            carinidata.AmbientHCUp = 7;
                            carinidata.AmbientNOUp = 25;
                            carinidata.BackgroundCO2Up = 1;
                            carinidata.BackgroundCOUp = 1;
                            carinidata.BackgroundHCUp = 7;
                            carinidata.BackgroundNOUp = 25;
                            carinidata.ResidualHCUp = 7;
                        }
                        else
                        {
                            try
                            {
                                // float.Parse follows the current culture and throws on null or
                                // bad text. Any single failure lands in the catch, which resets
                                // all nine values, including ones already parsed.
                                carinidata.AmbientCO2Up = float.Parse(carLogin.limitdatainf.AmbientCO2Up);
                                carinidata.AmbientCOUp = float.Parse(carLogin.limitdatainf.AmbientCOUp);
                                carinidata.AmbientHCUp = float.Parse(carLogin.limitdatainf.AmbientHCUp);
                                carinidata.AmbientNOUp = float.Parse(carLogin.limitdatainf.AmbientNOUp);
                                carinidata.BackgroundCO2Up = float.Parse(carLogin.limitdatainf.BackgroundCO2Up);
                                carinidata.BackgroundCOUp = float.Parse(carLogin.limitdatainf.BackgroundCOUp);
                                carinidata.BackgroundHCUp = float.Parse(carLogin.limitdatainf.BackgroundHCUp);
                                carinidata.BackgroundNOUp = float.Parse(carLogin.limitdatainf.BackgroundNOUp);
                                carinidata.ResidualHCUp = float.Parse(carLogin.limitdatainf.ResidualHCUp);
                            }
                            catch
                            {
                                carinidata.AmbientCO2Up = 1;
                                carinidata.AmbientCOUp = 1;
                                carinidata.AmbientHCUp = 7;
                                carinidata.AmbientNOUp = 25;
                                carinidata.BackgroundCO2Up = 1;
                                carinidata.BackgroundCOUp = 1;
                                carinidata.BackgroundHCUp = 7;
                                carinidata.BackgroundNOUp = 25;
                                carinidata.ResidualHCUp = 7;
                            }
                        }
                    }
                    else if (mainPanel.isNetUsed && mainPanel.NetMode == "江苏联网")
                    {
                        try
                        {
                            // The same pattern for this network mode, which also takes CarNdz from
                            // COAndCO2. On failure CarNdz goes back to 6 along with the other
                            // defaults.
                            carinidata.AmbientCO2Up = float.Parse(mainPanel.jschecklimitmodel.AmbientCO2Up);
                            carinidata.AmbientCOUp = float.Parse(mainPanel.jschecklimitmodel.AmbientCOUp);
                            carinidata.AmbientHCUp = float.Parse(mainPanel.jschecklimitmodel.AmbientHCUp);
                            carinidata.AmbientNOUp = float.Parse(mainPanel.jschecklimitmodel.AmbientNOUp);
                            carinidata.BackgroundCO2Up = float.Parse(mainPanel.jschecklimitmodel.BackgroundCO2Up);
                            carinidata.BackgroundCOUp = float.Parse(mainPanel.jschecklimitmodel.BackgroundCOUp);
                            carinidata.BackgroundHCUp = float.Parse(mainPanel.jschecklimitmodel.BackgroundHCUp);
                            carinidata.BackgroundNOUp = float.Parse(mainPanel.jschecklimitmodel.BackgroundNOUp);
                            carinidata.ResidualHCUp = float.Parse(mainPanel.jschecklimitmodel.ResidualHCUp);
                            carinidata.CarNdz = float.Parse(mainPanel.jschecklimitmodel.COAndCO2);
                        }
                        catch
                        {
                            carinidata.AmbientCO2Up = 1;
                            carinidata.AmbientCOUp = 1;
                            carinidata.AmbientHCUp = 7;
                            carinidata.AmbientNOUp = 25;
                            carinidata.BackgroundCO2Up = 1;
                            carinidata.BackgroundCOUp = 1;
                            carinidata.BackgroundHCUp = 7;
                            carinidata.BackgroundNOUp = 25;
                            carinidata.ResidualHCUp = 7;
                            carinidata.CarNdz = 6;
                        }
                    }
                    else
                    {
                        carinidata.AmbientCO2Up = 1;
                        carinidata.AmbientCOUp = 1;
                        carinidata.AmbientHCUp = 7;
                        carinidata.AmbientNOUp = 25;
                        carinidata.BackgroundCO2Up = 1;
                        carinidata.BackgroundCOUp = 1;
                        carinidata.BackgroundHCUp = 7;
                        carinidata.BackgroundNOUp = 25;
                        carinidata.ResidualHCUp = 7;
                    }
                }
                else
                {
                    carinidata.AmbientCO2Up = 1;
                    carinidata.AmbientCOUp = 1;
                    carinidata.AmbientHCUp = 7;
                    carinidata.AmbientNOUp = 25;
                    carinidata.BackgroundCO2Up = 1;
                    carinidata.BackgroundCOUp = 1;
                    carinidata.BackgroundHCUp = 7;
                    carinidata.BackgroundNOUp = 25;
                    carinidata.ResidualHCUp = 7;
                }
                // OBD is treated as absent when the model's OBD text contains 无 or equals "N", "0"
                // or 否, when the station has no OBD, or when the inspection category contains 路检.
                // The checkbox mirrors the result.
                if ((carLogin.modelbj.OBD.Contains("无") || carLogin.modelbj.OBD == "N" || carLogin.modelbj.OBD == "0" || carLogin.modelbj.OBD == "否" || mainPanel.isHasNoOBD) || carLogin.modelbj.JCLB.Contains("路检"))
                {
                    checkBoxUseOBDData.Checked = false;
                    carinidata.OBD = "N";
                }
                else
                {
                    checkBoxUseOBDData.Checked = true;
                    carinidata.OBD = "Y";
                }
                //check是否需要监控OBD
                carinidata.OBD监控 = carLogin.carbj.isJudgeOBD && !mainPanel.obdInf.notjudgeTX && !carLogin.carbj.OBDTxFail;
                // This area override runs after the checks above, so it always forces OBD to "Y"
                // with monitoring off, whatever the vehicle data says.
                if (mainPanel.NetMode == "中科宇图联网" && mainPanel.zkytwebinf.@add == "荆州")
                {
                    checkBoxUseOBDData.Checked = true;
                    carinidata.OBD = "Y";
                    carinidata.OBD监控 = false;
                }
                //判断是否需要判断CNG的HC
                if (isNoJudgeCNGHC)
                {
                    carinidata.judgeHC = false;
                }
                else
                {
                    carinidata.judgeHC = true;
                }
                //判断是否需要监控浓度
                carinidata.浓度监控 = !carLogin.carbj.isElectricDrive;

                //判断限值的三种形式写入ini文件
                if (mainPanel.isNetUsed)
                {
                    // deleteDir is called on the exchange directories before writeCarIni, so
                    // carinfo.ini is written after that clearing. This mode uses its own INI path
                    // and directory and also clears D:\Exchange.
                    if (mainPanel.NetMode == "朝阳联网")
                    {
                        ini.INIIO.deleteDir(mainPanel.xcdirectory);
                        ini.INIIO.deleteDir(@"D:\Exchange");
                        carini.writeCarIni(carinidata, @"C:\xcdatatxt\carinfo.ini", mainPanel.xcdirectory);
                    }
                    else if (mainPanel.NetMode == "东软联网")
                    {
                        // Plate colour is coded 0–4. A colour not listed leaves CPYS at whatever
                        // value carinidata already holds.
                        switch (carLogin.carbj.CPYS)
                        {
                            case "蓝牌":
                                carinidata.CPYS = "0";
                                break;
                            case "黄牌":
                                carinidata.CPYS = "1";
                                break;
                            case "黑牌":
                                carinidata.CPYS = "2";
                                break;
                            case "白牌":
                                carinidata.CPYS = "3";
                                break;
                            case "小黄牌":
                                carinidata.CPYS = "4";
                                break;
                        }
                        carinidata.NEUSOFT_JQFS = carLogin.modelbj.JQFS;
                        // This mode uses its own fuel coding on exact text matches, separate from
                        // CarRlzl above: gasoline 0 through electric 9, with anything unlisted as
                        // 6.
                        switch (carLogin.modelbj.RLZL)
                        {
                            case "汽油":
                                carinidata.NEUSOFT_RLZL = "0";
                                break;
                            case "柴油":
                                carinidata.NEUSOFT_RLZL = "1";
                                break;
                            case "LPG":
                                carinidata.NEUSOFT_RLZL = "2";
                                break;
                            case "CNG":
                                carinidata.NEUSOFT_RLZL = "3";
                                break;
                            case "双燃料":
                                carinidata.NEUSOFT_RLZL = "4";
                                break;
                            case "乙醇":
                                carinidata.NEUSOFT_RLZL = "5";
                                break;
                            case "混合动力":
                                carinidata.NEUSOFT_RLZL = "8";
                                break;
                            case "电":
                                carinidata.NEUSOFT_RLZL = "9";
                                break;
                            default:
                                carinidata.NEUSOFT_RLZL = "6";
                                break;
                        }
                        carinidata.PCIP = mainPanel.neusoftsocketinf.IP;
                        carinidata.EISID = mainPanel.neusoftsocketinf.EISID;
                        ini.INIIO.deleteDir(mainPanel.directory);
                        carini.writeCarIni(carinidata, @"C:\jcdatatxt\carinfo.ini", mainPanel.directory);
                    }
                    else
                    {
                        ini.INIIO.deleteDir(mainPanel.directory);
                        carini.writeCarIni(carinidata, @"C:\jcdatatxt\carinfo.ini", mainPanel.directory);
                    }
                }
                else
                {
                    // Without networking, both the local exchange directory and D:\Exchange are
                    // cleared before the INI is written.
                    ini.INIIO.deleteDir(mainPanel.directory);
                    ini.INIIO.deleteDir(@"D:\Exchange");
                    carini.writeCarIni(carinidata, @"C:\jcdatatxt\carinfo.ini", mainPanel.directory);

                }
            }
            catch (Exception e5)
            {
                // A failure here disables the start button, because the measuring side would
                // otherwise run without a valid carinfo.ini.
                MessageBox.Show("生成待检车辆信息发生异常:" + e5.Message);
                //二维码识别过后的排查问题
                buttonOK.Enabled = false;
            }
        }

        #endregion

        #region 公用消息显示函数
        //公用消息显示函数
        public void Msg(Label Msgowner, Panel Msgfather, string Msgstr)
        {
            try
            {
                this.BeginInvoke(new wtlsb(Msg_Show), new object[] { Msgowner, Msgstr });
                this.BeginInvoke(new wtlp(Msg_Position), new object[] { Msgowner, Msgfather });
            }
            catch { }
        }
        /// <summary>
        /// Same as the overload above, but when isDisplay is false it shows "—" instead of the
        /// message. It has no try/catch, so a BeginInvoke failure reaches the caller.
        /// </summary>
        public void Msg(Label Msgowner, Panel Msgfather, string Msgstr,bool isDisplay)
        {
            if (isDisplay)
            {
                this.BeginInvoke(new wtlsb(Msg_Show), new object[] { Msgowner, Msgstr });
                this.BeginInvoke(new wtlp(Msg_Position), new object[] { Msgowner, Msgfather });
            }
            else
            {
                this.BeginInvoke(new wtlsb(Msg_Show), new object[] { Msgowner, "—" });
                this.BeginInvoke(new wtlp(Msg_Position), new object[] { Msgowner, Msgfather });
            }
        }
        /// <summary>
        /// Queues Label_Show on the UI thread so the label can be set from a worker thread without
        /// blocking it.
        /// </summary>
        public void Label_Msg(Label Msgowner, string Msgstr)
        {
            this.BeginInvoke(new wtlm(Label_Show), new object[] { Msgowner, Msgstr });
        }
        /// <summary>
        /// Runs on the UI thread when queued through Label_Msg; it can also be called directly from
        /// UI code.
        /// </summary>
        public void Label_Show(Label Msgowner, string Msgstr)
        {
            Msgowner.Text = Msgstr;
        }
        #endregion
    }
}
