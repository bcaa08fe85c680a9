/*
 * Holds program-wide state in static fields that other windows read and write, and builds the main
 * window. The constructor runs a fixed sequence. First, loadSettings reads the INI file into the
 * station, line, device, user, limit and network settings. Next, loadDataFromDB queries with the
 * stationid and lineid just read, and createNetClient builds only the platform client or clients
 * for the configured mode. Finally, the header label and function buttons are built from the same
 * flags. All config access goes through readConfig and its helpers, which fall back to defaults
 * when a key is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace exhaustDetect
{
    /// <summary>
    /// 主界面：启动时读取配置文件，保存各窗体使用的检测站、检测线及联网信息，并提供各功能窗体的入口
    /// </summary>
    public partial class mainPanel : Form
    {
        /// <summary>
        /// 配置文件
        /// </summary>
        public const string configPath = @"D:\环检配置文件\appConfig.ini";

        /// <summary>
        /// These are the station and line codes. Every database query uses them as JCZBH and JCGWH,
        /// and several network line codes default to their concatenation.
        /// </summary>
        public static string stationid = "";
        public static string lineid = "";
        /// <summary>
        /// NetMode must match a case label in createNetClient exactly, or no platform client is
        /// created. It only matters when isNetUsed is true.
        /// </summary>
        public static string NetMode = "";
        /// <summary>
        /// True only when the config value is exactly "Y".
        /// </summary>
        public static bool isNetUsed = false;
        /// <summary>
        /// Read from the 程序设置 section; only an exact "Y" turns it on.
        /// </summary>
        public static bool useAppShell = false;

        #region 检测站、检测线、设备及人员信息
        /// <summary>
        /// 当前操作员（操作员窗体、东软登录窗体选定）
        /// </summary>
        public static userModel nowUser = new userModel();
        /// <summary>
        /// 检测线设备编号、型号及制造厂
        /// </summary>
        public static SYS_MODEL.equipmentModel equipmodel = new SYS_MODEL.equipmentModel();
        /// <summary>
        /// equipconfig, linemodel and stationinfmodel are replaced with new objects on every
        /// loadSettings call, so references taken before a reload keep the old values.
        /// </summary>
        public static equipConfigModel equipconfig = new equipConfigModel();
        public static lineModel linemodel = new lineModel();
        /// <summary>
        /// Only STATIONNAME is filled from the config in loadSettings.
        /// </summary>
        public static stationInfModel stationinfmodel = new stationInfModel();
        /// <summary>
        /// 最近一次保存的环境参数
        /// </summary>
        public static preEnvDataModel preEnvData = new preEnvDataModel();
        /// <summary>
        /// Only notjudgeTX is filled from the config in loadSettings.
        /// </summary>
        public static obdInfModel obdInf = new obdInfModel();
        #endregion

        #region 程序设置
        /// <summary>
        /// 检测子程序数据目录，开始检测前清空
        /// </summary>
        public static string directory = @"C:\jcdatatxt";
        /// <summary>
        /// 朝阳联网检测子程序数据目录
        /// </summary>
        public static string xcdirectory = @"C:\xcdatatxt";
        /// <summary>
        /// Both this flag and isHasNoOBD are read with readConfigYN and default to false.
        /// </summary>
        public static bool iscameraused = false;
        public static bool isHasNoOBD = false;
        /// <summary>
        /// 审核员
        /// </summary>
        public static string shy = "";
        /// <summary>
        /// 最近一次检测的提示信息（检测结果处理时写入）
        /// </summary>
        public static string ts1 = "";
        public static string ts2 = "";
        /// <summary>
        /// Read together with userGroupHy from the 程序设置 section in loadSettings.
        /// </summary>
        public static bool useHyDatabase = false;
        /// <summary>
        /// 华燕数据库人员组：职位名称 → 组编号
        /// </summary>
        public static Dictionary<string, string> userGroupHy = new Dictionary<string, string>();
        #endregion

        #region 限值
        /// <summary>
        /// GB18285-2018/GB3847-2018 限值表（各检测方法的限值a、限值b各一行，DATA1..DATA7）
        /// </summary>
        public static System.Data.DataTable dt_limit_2018 = new System.Data.DataTable();
        /// <summary>
        /// 使用限值a
        /// </summary>
        public static bool limit_is_a = true;
        /// <summary>
        /// 使用限值b的号牌前缀
        /// </summary>
        public static List<string> PLATE_USEXZB = new List<string>();
        #endregion

        #region 联网设置
        /// <summary>
        /// These settings objects are always created by loadSettings, whatever NetMode is, so their
        /// fields can be read even when networking is off.
        /// </summary>
        public static neusoftSocketInf neusoftsocketinf = new neusoftSocketInf();
        public static zkytWebInf zkytwebinf = new zkytWebInf();
        public static nhWebInf nhwebinf = new nhWebInf();
        public static hnhyWebInf hnhywebinf = new hnhyWebInf();
        public static jxWebInf jxwebinf = new jxWebInf();
        public static acWebInf acwebinf = new acWebInf();
        public static ahWebInf ahwebinf = new ahWebInf();
        public static xbWebInf xbwebinf = new xbWebInf();
        public static zyWebInf zywebinf = new zyWebInf();
        public static yjSocketInf yjsocketinf = new yjSocketInf();
        /// <summary>
        /// The limits are kept as the raw config text and are not parsed into numbers.
        /// </summary>
        public static jsCheckLimitModel jschecklimitmodel = new jsCheckLimitModel();
        /// <summary>
        /// 东软联网操作员、驾驶员名单
        /// </summary>
        public static List<string> NeusoftOperatorNameList = new List<string>();
        public static List<string> NeusoftDriverNameList = new List<string>();
        /// <summary>
        /// 东软联网人员密码：用户名 → 密码
        /// </summary>
        public static Dictionary<string, string> Dict_UserPassword = new Dictionary<string, string>();
        /// <summary>
        /// 东软联网核心值状态文件（扭力、速度），标定开始前删除
        /// </summary>
        public static string neuHxzNlStatusPath = "";
        /// <summary>
        /// Read from config with a fixed default path, the same as the torque status file above.
        /// </summary>
        public static string neuHxzSdStatusPath = "";
        public static string xbLoginUserName = "";
        /// <summary>
        /// Both flags are read with readConfigYN and default to false.
        /// </summary>
        public static bool useKmService_Gas = false;
        public static bool useKmService_Des = false;
        /// <summary>
        /// 潍坊联网OBD检测仪、检测员及选定的编号
        /// </summary>
        public static VeltaDex.WfOBDxhList wfobdequip = new VeltaDex.WfOBDxhList();
        public static VeltaDex.WfOBDPersonList wfobdstaff = new VeltaDex.WfOBDPersonList();
        /// <summary>
        /// These hold the selected OBD device and inspector IDs plus a confirmation flag.
        /// loadSettings resets all three, so no selection survives a reload.
        /// </summary>
        public static string wffxyid = "";
        public static string wfjcrid = "";
        public static bool wfobdsure = false;
        /// <summary>
        /// hhzpersonlist, xb_user_list and yjstafflist start empty. Of these, only yjstafflist is
        /// filled here, in createNetClient.
        /// </summary>
        public static List<HhzWebClient.HhzPerson> hhzpersonlist = new List<HhzWebClient.HhzPerson>();
        public static List<mysocketpro.XbUser> xb_user_list = new List<mysocketpro.XbUser>();
        public static List<TelriBex.YJPerson> yjstafflist = new List<TelriBex.YJPerson>();
        #endregion

        #region 平台客户端
        /// <summary>
        /// Every platform client stays null until createNetClient assigns the ones for NetMode, so
        /// code for one mode must not assume another mode's client exists.
        /// </summary>
        public static JjWebClient.JJWebClient jjinterface;
        public static JxWebClient.JxWebControl2018 jxsr_web_control;
        public static MiraVio.LanvoRaControl2018 lanvora_control;
        public static ZalriRel.NhInterfaceNew nhinterface_new;
        public static WfWebClient.wfInterface wfinterface;
        public static TelriBex.yjSocketControl yjcontrol;
        public static NeusoftUtil.SySocket sysocket;
        public static NeusoftUtil.NeusoftSocket neusoftsocket;
        public static NeusoftUtil.NeusoftSocketV50 neusoftv50;
        public static ZalriRel.NhInterface nhinterface;
        public static JsWebClient.JsInterface jsinterface;
        public static AhWebClient.AhInterface ahinterface;
        public static AhWebClient.SyncInf syncinf;
        public static HenanWebClient.henanInter henaninter;
        public static HhzWebClient.Hhzclient hhzinterface;
        public static DlWebClient.daliInterface daliinterface;
        public static ZYWebClient.ZYWebControl zy_web_control;
        public static EzWebClient.EzInterface ezinterface;
        public static mysocketpro.XbSocket xbsocket;
        public static AnCheInter.AncheInterface anche;
        public static HnWebClient.HnInterface hninterface;
        public static HnWebClient.HyWebControl hy_web_control;
        public static HnWebClient.CsInterface csinter;
        public static JxWebClient.JxInterface jxinterface;
        public static GongxiangWebClient.GxInterface gxinterface;
        public static GongxiangWebClient.PnInterface pninterface;
        public static CcWebClient.CcSocket ccsocket;
        public static ZKYT.Core.xmlanalysis xmlanalysis;
        public static ZKYT.Core.ZkytChengdu veltaDexface;
        public static ZKYT.Core.ZkytOther veltaDexfaceOther;
        public static ZKYT.Core.ZkytBaoshan veltaDexfaceYnbs;
        public static ZKYT.Core.ZkytChaoyang zkytCy;
        public static ZKYT.Core.ZkytJingzhou zkytJz;
        public static ZKYT.Core.ZkytHuaihua zkythh;
        public static ZKYT.Core.ZkytHuaihua2022 zkytHh;
        public static ZKYT.Core.ZkytKunming zkytKm;
        public static ZKYT.Core.ZkytKunming2018 zkytKm2018;
        public static ZKYT.Core.ZkytKunming2022 zkytKm2022;
        public static ZKYT.Core.ZkytQujing2018 zkytQj2018;
        public static ZKYT.Core.ZkytQujing2022 zkytQj2022;
        public static ZKYT.Core.ZkytWuhan zkytWh;
        /// <summary>
        /// 摄像头
        /// </summary>
        public static CapturePicture.CaptureControl capturecontrol = new CapturePicture.CaptureControl();
        #endregion

        /// <summary>
        /// Both controls are created in InitializeComponent. labelInfo shows the station and line
        /// summary, and panelButtons receives the buttons from addFormButtons.
        /// </summary>
        private Label labelInfo;
        private FlowLayoutPanel panelButtons;

        public mainPanel()
        {
            InitializeComponent();
            // Settings must load first, because the database and network steps read stationid,
            // lineid, isNetUsed and NetMode.
            loadSettings();
            // Database errors are logged inside, so the window still opens, with an empty limit
            // table or default environment values if loading fails.
            loadDataFromDB();
            // Returns at once when networking is off.
            createNetClient();
            labelInfo.Text = "检测站：" + stationid + "    检测线：" + lineid + "    联网模式：" + (isNetUsed ? NetMode : "不联网");
            // Buttons are added last because the network-dependent ones test isNetUsed and
            // NetMode.
            addFormButtons();
        }

        /// <summary>
        /// 各功能窗体的按钮（与窗体一同编译，见 mainPanel.Buttons.cs）
        /// </summary>
        partial void addFormButtons();

        /// <summary>
        /// The Fill panel is added before the Top label. WinForms docks controls in reverse
        /// collection order, so the label takes its 40-pixel strip first and the panel fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.panelButtons = new FlowLayoutPanel();
            this.SuspendLayout();
            this.labelInfo.Dock = DockStyle.Top;
            this.labelInfo.Height = 40;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.panelButtons.Dock = DockStyle.Fill;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelInfo);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Text = "机动车尾气检测";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 读取配置文件中的一项
        /// </summary>
        public static string readConfig(string section, string key, string def)
        {
            // The 2048-character buffer also holds the terminating null, so values longer than
            // 2047 characters come back cut off.
            StringBuilder temp = new StringBuilder(2048);
            // A missing section or key yields def.
            ini.INIIO.GetPrivateProfileString(section, key, def, temp, 2048, configPath);
            return temp.ToString();
        }

        private static bool readConfigYN(string section, string key, bool def)
        {
            // Only an exact "Y" is true, so "y" or "Yes" read as false. A missing key falls back
            // to def through the Y/N default string.
            return readConfig(section, key, def ? "Y" : "N") == "Y";
        }

        /// <summary>
        /// 以逗号分隔的名单
        /// </summary>
        private static List<string> readConfigList(string section, string key)
        {
            List<string> list = new List<string>();
            // Splits on both ASCII and full-width commas and drops empty or blank items; for
            // example, "A, B,，C" gives [A, B, C].
            foreach (string item in readConfig(section, key, "").Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                if (item.Trim() != "")
                    list.Add(item.Trim());
            return list;
        }

        /// <summary>
        /// 从配置文件读取检测站、检测线、设备、人员及联网设置
        /// </summary>
        public static void loadSettings()
        {
            // The two codes are read first because several later defaults are built from them.
            stationid = readConfig("检测站信息", "检测站编号", "");
            lineid = readConfig("检测站信息", "检测线编号", "");
            // Only an exact "Y" enables networking; any other value, including a missing key,
            // leaves it off.
            isNetUsed = readConfig("联网信息", "是否联网", "N") == "Y";
            NetMode = readConfig("联网信息", "联网模式", "");
            useAppShell = readConfig("程序设置", "useAppShell", "N") == "Y";

            // Each model is rebuilt rather than updated, so fields not read here keep their
            // constructor defaults.
            stationinfmodel = new stationInfModel();
            stationinfmodel.STATIONNAME = readConfig("检测站信息", "检测站名称", "");
            shy = readConfig("检测站信息", "审核员", "");

            linemodel = new lineModel();
            // The test methods default to "Y" and 自动打印 to "N" when the key is missing.
            linemodel.VMAS = readConfig("检测线信息", "VMAS", "Y");
            linemodel.ASM = readConfig("检测线信息", "ASM", "Y");
            linemodel.SDS = readConfig("检测线信息", "SDS", "Y");
            linemodel.JZJS_HEAVY = readConfig("检测线信息", "JZJS_HEAVY", "Y");
            linemodel.JZJS_LIGHT = readConfig("检测线信息", "JZJS_LIGHT", "Y");
            linemodel.ZYJS = readConfig("检测线信息", "ZYJS", "Y");
            linemodel.AUTOPRINT = readConfig("检测线信息", "自动打印", "N");
            linemodel.JCXXKZBH = readConfig("检测线信息", "检测线控制系统编号", "");

            // The object is filled in a local and published by one assignment, so equipmodel is
            // never left pointing at a half-filled object.
            SYS_MODEL.equipmentModel equip = new SYS_MODEL.equipmentModel();
            equip.SBMC = readConfig("设备信息", "SBMC", "");
            equip.SBXH = readConfig("设备信息", "SBXH", "");
            equip.SBZZC = readConfig("设备信息", "SBZZC", "");
            equip.CGJBH = readConfig("设备信息", "CGJBH", "");
            equip.CGJXH = readConfig("设备信息", "CGJXH", "");
            equip.FXYBH = readConfig("设备信息", "FXYBH", "");
            equip.FXYXH = readConfig("设备信息", "FXYXH", "");
            equip.FXYZZC = readConfig("设备信息", "FXYZZC", "");
            equip.NOXFXYBH = readConfig("设备信息", "NOXFXYBH", "");
            equip.NOXFXYXH = readConfig("设备信息", "NOXFXYXH", "");
            equip.YDJBH = readConfig("设备信息", "YDJBH", "");
            equip.YDJXH = readConfig("设备信息", "YDJXH", "");
            equip.LLJBH = readConfig("设备信息", "LLJBH", "");
            equip.LLJXH = readConfig("设备信息", "LLJXH", "");
            equip.QXZBH = readConfig("设备信息", "QXZBH", "");
            equip.QXZXH = readConfig("设备信息", "QXZXH", "");
            equip.ZSJBH = readConfig("设备信息", "ZSJBH", "");
            equip.ZSJXH = readConfig("设备信息", "ZSJXH", "");
            equip.ZSJZZC = readConfig("设备信息", "ZSJZZC", "");
            equip.OBDBH = readConfig("设备信息", "OBDBH", "");
            equip.OBDXH = readConfig("设备信息", "OBDXH", "");
            equip.OBDZZC = readConfig("设备信息", "OBDZZC", "");
            equipmodel = equip;

            equipconfig = new equipConfigModel();
            equipconfig.isTpTempInstrument = readConfigYN("设备配置", "温湿度计", false);
            equipconfig.WorkAutomaticMode = readConfigYN("设备配置", "自动检测模式", false);
            equipconfig.useJHSCREEN = readConfigYN("设备配置", "检测线LED屏", false);

            // nowUser is replaced with the config values on every load, so a user chosen in a
            // dialog before a reload is overwritten.
            nowUser = new userModel();
            nowUser.userName = readConfig("登录信息", "操作员", "");
            nowUser.userPassword = readConfig("登录信息", "操作员密码", "");
            nowUser.ycyuserName = readConfig("登录信息", "引车员", "");
            nowUser.ycyuserPassword = readConfig("登录信息", "引车员密码", "");
            nowUser.postID = readConfig("登录信息", "职位编号", "");

            // Each default here equals the field's initial value, so a missing key leaves the
            // directory unchanged.
            directory = readConfig("程序设置", "检测数据目录", @"C:\jcdatatxt");
            xcdirectory = readConfig("程序设置", "朝阳检测数据目录", @"C:\xcdatatxt");
            iscameraused = readConfigYN("程序设置", "使用摄像头", false);
            isHasNoOBD = readConfigYN("程序设置", "不检OBD", false);
            useHyDatabase = readConfigYN("程序设置", "使用华燕数据库", false);
            userGroupHy = new Dictionary<string, string>();
            // Each entry has the form name:group with an ASCII colon. Entries that do not split
            // into exactly two parts are skipped, and a repeated name keeps its last value; for
            // example, "A:1,B:2,A:3" gives A→3 and B→2.
            foreach (string pair in readConfigList("程序设置", "华燕人员组"))
            {
                string[] kv = pair.Split(':');
                if (kv.Length == 2)
                    userGroupHy[kv[0].Trim()] = kv[1].Trim();
            }
            obdInf = new obdInfModel();
            obdInf.notjudgeTX = readConfigYN("OBD设置", "不判定OBD通讯", false);

            // Unlike the other flags, limit_is_a defaults to true when the key is missing.
            limit_is_a = readConfigYN("限值设置", "使用限值a", true);
            PLATE_USEXZB = readConfigList("限值设置", "使用限值b的号牌");

            neusoftsocketinf = new neusoftSocketInf();
            neusoftsocketinf.AREA = readConfig("东软联网", "地区", "");
            neusoftsocketinf.IP = readConfig("东软联网", "IP", "127.0.0.1");
            // IP and port stay strings; both defaults point at the local machine.
            neusoftsocketinf.PORT = readConfig("东软联网", "端口", "9000");
            neusoftsocketinf.EISID = readConfig("东软联网", "EISID", "");
            neusoftsocketinf.upload_hxz = readConfigYN("东软联网", "上传核心值", false);
            neuHxzNlStatusPath = readConfig("东软联网", "扭力核心值状态文件", @"C:\jcdatatxt\NlHxzStatus.ini");
            neuHxzSdStatusPath = readConfig("东软联网", "速度核心值状态文件", @"C:\jcdatatxt\SdHxzStatus.ini");
            NeusoftOperatorNameList = readConfigList("东软联网", "操作员");
            NeusoftDriverNameList = readConfigList("东软联网", "驾驶员");
            Dict_UserPassword = new Dictionary<string, string>();
            // Uses the same name:value format and rules as the user group list above: a wrong part
            // count is skipped and a repeated name keeps its last value.
            foreach (string pair in readConfigList("东软联网", "人员密码"))
            {
                string[] kv = pair.Split(':');
                if (kv.Length == 2)
                    Dict_UserPassword[kv[0].Trim()] = kv[1].Trim();
            }

            zkytwebinf = new zkytWebInf();
            zkytwebinf.add = readConfig("中科宇图联网", "地区", "");
            zkytwebinf.regcode = readConfig("中科宇图联网", "注册码", "");
            useKmService_Gas = readConfigYN("中科宇图联网", "汽油车运输名单服务", false);
            useKmService_Des = readConfigYN("中科宇图联网", "柴油车运输名单服务", false);

            nhwebinf = new nhWebInf();
            nhwebinf.lineid = readConfig("南华联网", "检测线编号", stationid + lineid);
            hnhywebinf = new hnhyWebInf();
            hnhywebinf.stationid = readConfig("星盾联网", "检测站编号", stationid);
            hnhywebinf.lineid = readConfig("星盾联网", "检测线编号", stationid + lineid);
            jxwebinf = new jxWebInf();
            jxwebinf.lineid = readConfig("江西联网", "检测线编号", stationid + lineid);
            acwebinf = new acWebInf();
            int acarea;
            // A missing or non-numeric area falls back to 0.
            acwebinf.AREA = int.TryParse(readConfig("安车联网", "地区", "0"), out acarea) ? acarea : 0;
            ahwebinf = new ahWebInf();
            ahwebinf.version = readConfig("安徽联网", "版本", "");
            xbwebinf = new xbWebInf();
            xbwebinf.default_czy = readConfig("喜邦联网", "默认操作员", "");
            xbLoginUserName = readConfig("喜邦联网", "登录用户", "");
            zywebinf = new zyWebInf();
            zywebinf.default_czy = readConfig("真远科技联网", "默认操作员", "");
            yjsocketinf = new yjSocketInf();
            yjsocketinf.useLocalStaff = readConfigYN("云景联网", "使用本地人员", false);

            jschecklimitmodel = new jsCheckLimitModel();
            jschecklimitmodel.AmbientCO2Up = readConfig("江苏联网", "AmbientCO2Up", "");
            jschecklimitmodel.AmbientCOUp = readConfig("江苏联网", "AmbientCOUp", "");
            jschecklimitmodel.AmbientHCUp = readConfig("江苏联网", "AmbientHCUp", "");
            jschecklimitmodel.AmbientNOUp = readConfig("江苏联网", "AmbientNOUp", "");
            jschecklimitmodel.BackgroundCO2Up = readConfig("江苏联网", "BackgroundCO2Up", "");
            jschecklimitmodel.BackgroundCOUp = readConfig("江苏联网", "BackgroundCOUp", "");
            jschecklimitmodel.BackgroundHCUp = readConfig("江苏联网", "BackgroundHCUp", "");
            jschecklimitmodel.BackgroundNOUp = readConfig("江苏联网", "BackgroundNOUp", "");
            jschecklimitmodel.ResidualHCUp = readConfig("江苏联网", "ResidualHCUp", "");
            jschecklimitmodel.COAndCO2 = readConfig("江苏联网", "COAndCO2", "");
            jschecklimitmodel.HighIdleHC = readConfig("江苏联网", "HighIdleHC", "");
            jschecklimitmodel.HighIdleCO = readConfig("江苏联网", "HighIdleCO", "");
            jschecklimitmodel.LowIdleHC = readConfig("江苏联网", "LowIdleHC", "");
            jschecklimitmodel.LowIdleCO = readConfig("江苏联网", "LowIdleCO", "");

            // Both lists come from JSON text stored in the INI file.
            wfobdequip = readConfigJson<VeltaDex.WfOBDxhList>("潍坊联网", "OBD检测仪");
            wfobdstaff = readConfigJson<VeltaDex.WfOBDPersonList>("潍坊联网", "OBD检测员");
            // readConfigJson can return an object whose info is null (for example, from JSON {}).
            // The lists are therefore replaced with empty ones, so callers can iterate without a
            // null check.
            if (wfobdequip.info == null)
                wfobdequip.info = new List<VeltaDex.WfOBDxh>();
            if (wfobdstaff.info == null)
                wfobdstaff.info = new List<VeltaDex.WfOBDPerson>();
            // Selections are reset on every load, so the OBD choice must be made again after
            // loadSettings runs.
            wffxyid = "";
            wfjcrid = "";
            wfobdsure = false;
        }

        /// <summary>
        /// 配置项中的JSON（如 {"info":[{"mc":"名称","zj":"编号"}]}），为空或格式错误时返回空对象
        /// </summary>
        private static T readConfigJson<T>(string section, string key) where T : new()
        {
            // Empty text and the JSON literal null both fall through to new T(). A parse error is
            // logged with its section and key before the same fallback.
            string json = readConfig(section, key, "");
            try
            {
                if (json != "")
                {
                    T value = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
                    if (value != null)
                        return value;
                }
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("配置项[" + section + "]" + key + "格式错误:" + er.Message);
            }
            return new T();
        }

        /// <summary>
        /// 按联网模式创建平台客户端，地址取自配置文件
        /// </summary>
        public static void createNetClient()
        {
            // With networking off, no client is created and every client field stays null.
            if (!isNetUsed)
                return;
            // A NetMode that matches no case also creates nothing, and nothing is logged.
            switch (NetMode)
            {
                case "九江联网":
                    // The arguments come from this mode's own INI section with local defaults, and
                    // the line code is stationid + lineid.
                    jjinterface = new JjWebClient.JJWebClient(readConfig("九江联网", "url", "http://127.0.0.1:8302/Interface/DataInterface.asmx"),
                        readConfig("九江联网", "jk_ip", "127.0.0.1"), readConfig("九江联网", "username", ""), readConfig("九江联网", "pwd", ""),
                        stationid + lineid);
                    break;
                case "江西上饶联网":
                    jxsr_web_control = new JxWebClient.JxWebControl2018(readConfig("江西上饶联网", "接口地址", ""),
                        readConfig("江西上饶联网", "检测站编号", stationid), readConfig("江西上饶联网", "检测线编号", stationid + lineid),
                        readConfig("江西上饶联网", "授权码", ""));
                    break;
                case "龙游联网":
                    lanvora_control = new MiraVio.LanvoRaControl2018(readConfig("龙游联网", "接口用户", ""), readConfig("龙游联网", "接口密码", ""),
                        readConfig("龙游联网", "查询地址", ""), readConfig("龙游联网", "上传地址", ""), readConfig("龙游联网", "检测站编号", stationid));
                    break;
                case "南华联网V301":
                    // This mode passes stationid and lineid directly instead of reading its own
                    // codes from the section.
                    nhinterface_new = new ZalriRel.NhInterfaceNew(stationid, lineid, readConfig("南华联网V301", "服务地址", "http://127.0.0.1:8301/NHService.asmx"));
                    break;
                case "潍坊联网":
                    wfinterface = new WfWebClient.wfInterface(readConfig("潍坊联网", "服务地址", "http://127.0.0.1:8307/DataSwap.asmx"),
                        readConfig("潍坊联网", "检测机构编号", stationid), readConfig("潍坊联网", "检测线代号", stationid + lineid));
                    break;
                case "云景联网":
                    // This client is contacted during startup. The result of init_equipment is
                    // logged, then registration runs; staff are fetched only after a successful
                    // registration and when useLocalStaff is false.
                    yjcontrol = new TelriBex.yjSocketControl(readConfig("云景联网", "IP", "127.0.0.1"), readConfig("云景联网", "端口", "8312"),
                        stationid, lineid, readConfig("云景联网", "版本", "V2.13"));
                    string yjmsg;
                    ini.INIIO.saveLogInf("云景联网连接：" + yjcontrol.init_equipment());
                    if (!yjcontrol.sendRegConnect(out yjmsg))
                        ini.INIIO.saveLogInf("云景联网注册失败：" + yjmsg);
                    else if (!yjsocketinf.useLocalStaff)
                    {
                        List<TelriBex.YJPerson> staff;
                        // yjstafflist is replaced only on success with a non-null list, so a
                        // failed fetch keeps the previous list.
                        if (yjcontrol.getStaffInf(out yjmsg, out staff) && staff != null)
                            yjstafflist = staff;
                        else
                            ini.INIIO.saveLogInf("云景联网获取人员失败：" + yjmsg);
                    }
                    break;
                case "东软联网":
                    // All three socket objects are created together for this mode.
                    sysocket = new NeusoftUtil.SySocket();
                    neusoftsocket = new NeusoftUtil.NeusoftSocket();
                    neusoftv50 = new NeusoftUtil.NeusoftSocketV50();
                    break;
                case "南华联网":
                    // This mode and those below construct their client with no arguments.
                    nhinterface = new ZalriRel.NhInterface();
                    break;
                case "江苏联网":
                    jsinterface = new JsWebClient.JsInterface();
                    break;
                case "安徽联网":
                    ahinterface = new AhWebClient.AhInterface();
                    syncinf = new AhWebClient.SyncInf();
                    break;
                case "河南联网":
                    henaninter = new HenanWebClient.henanInter();
                    break;
                case "红河州联网":
                    hhzinterface = new HhzWebClient.Hhzclient();
                    break;
                case "大理联网":
                    daliinterface = new DlWebClient.daliInterface();
                    break;
                case "真远科技联网":
                    zy_web_control = new ZYWebClient.ZYWebControl();
                    break;
                case "鄂州联网":
                    ezinterface = new EzWebClient.EzInterface();
                    break;
                case "喜邦联网":
                    xbsocket = new mysocketpro.XbSocket();
                    break;
                case "安车联网":
                    anche = new AnCheInter.AncheInterface();
                    break;
                case "星盾联网":
                    hninterface = new HnWebClient.HnInterface();
                    break;
                case "衡阳联网":
                    hy_web_control = new HnWebClient.HyWebControl();
                    break;
                case "长沙联网":
                    csinter = new HnWebClient.CsInterface();
                    break;
                case "江西联网":
                    jxinterface = new JxWebClient.JxInterface();
                    break;
                case "桂林联网":
                    gxinterface = new GongxiangWebClient.GxInterface();
                    break;
                case "平南联网":
                    pninterface = new GongxiangWebClient.PnInterface();
                    break;
                case "诚创联网":
                    ccsocket = new CcWebClient.CcSocket();
                    break;
                case "中科宇图联网":
                    // 各地区接口按 zkytwebinf.add 调用，应答均由 xmlanalysis 解析
                    xmlanalysis = new ZKYT.Core.xmlanalysis();
                    // Every regional client is created, whatever zkytwebinf.add holds.
                    veltaDexface = new ZKYT.Core.ZkytChengdu();
                    veltaDexfaceOther = new ZKYT.Core.ZkytOther();
                    veltaDexfaceYnbs = new ZKYT.Core.ZkytBaoshan();
                    zkytCy = new ZKYT.Core.ZkytChaoyang();
                    zkytJz = new ZKYT.Core.ZkytJingzhou();
                    zkythh = new ZKYT.Core.ZkytHuaihua();
                    zkytHh = new ZKYT.Core.ZkytHuaihua2022();
                    zkytKm = new ZKYT.Core.ZkytKunming();
                    zkytKm2018 = new ZKYT.Core.ZkytKunming2018();
                    zkytKm2022 = new ZKYT.Core.ZkytKunming2022();
                    zkytQj2018 = new ZKYT.Core.ZkytQujing2018();
                    zkytQj2022 = new ZKYT.Core.ZkytQujing2022();
                    zkytWh = new ZKYT.Core.ZkytWuhan();
                    break;
            }
        }

        /// <summary>
        /// 写入第二份日志（调用方已带时间和换行）
        /// </summary>
        public static void WriteLogText2(string text)
        {
            try
            {
                // The path is relative to the current working directory, and CreateDirectory does
                // nothing if log2 already exists.
                Directory.CreateDirectory("log2");
                // Writes one UTF-8 file per local day, named yyyy-MM-dd.txt. The text is appended
                // as given, with no time or newline added.
                File.AppendAllText(Path.Combine("log2", DateTime.Now.ToString("yyyy-MM-dd") + ".txt"), text, Encoding.UTF8);
            }
            catch (Exception er)
            {
                // Failures go to the main log instead of being thrown to the caller.
                ini.INIIO.saveLogInf("写入日志出错:" + er.Message);
            }
        }
    }
}
