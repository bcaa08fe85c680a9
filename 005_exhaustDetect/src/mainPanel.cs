using System;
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

        public static string stationid = "";
        public static string lineid = "";
        public static string NetMode = "";
        public static bool isNetUsed = false;
        public static bool useAppShell = false;
        public static JjWebClient.JJWebClient jjinterface;
        public static JxWebClient.JxWebControl2018 jxsr_web_control;
        public static MiraVio.LanvoRaControl2018 lanvora_control;
        public static ZalriRel.NhInterfaceNew nhinterface_new;
        public static WfWebClient.wfInterface wfinterface;
        public static TelriBex.yjSocketControl yjcontrol;

        private Label labelInfo;
        private FlowLayoutPanel panelButtons;

        public mainPanel()
        {
            InitializeComponent();
            loadSettings();
            createNetClient();
            labelInfo.Text = "检测站：" + stationid + "    检测线：" + lineid + "    联网模式：" + (isNetUsed ? NetMode : "不联网");
        }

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
            StringBuilder temp = new StringBuilder(2048);
            ini.INIIO.GetPrivateProfileString(section, key, def, temp, 2048, configPath);
            return temp.ToString();
        }

        /// <summary>
        /// 从配置文件读取检测站、检测线及联网设置
        /// </summary>
        public static void loadSettings()
        {
            stationid = readConfig("检测站信息", "检测站编号", "");
            lineid = readConfig("检测站信息", "检测线编号", "");
            isNetUsed = readConfig("联网信息", "是否联网", "N") == "Y";
            NetMode = readConfig("联网信息", "联网模式", "");
            useAppShell = readConfig("程序设置", "useAppShell", "N") == "Y";
        }

        /// <summary>
        /// 按联网模式创建平台客户端，地址取自配置文件
        /// </summary>
        public static void createNetClient()
        {
            if (!isNetUsed)
                return;
            switch (NetMode)
            {
                case "九江联网":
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
                    nhinterface_new = new ZalriRel.NhInterfaceNew(stationid, lineid, readConfig("南华联网V301", "服务地址", "http://127.0.0.1:8301/NHService.asmx"));
                    break;
                case "潍坊联网":
                    wfinterface = new WfWebClient.wfInterface(readConfig("潍坊联网", "服务地址", "http://127.0.0.1:8307/DataSwap.asmx"),
                        readConfig("潍坊联网", "检测机构编号", stationid), readConfig("潍坊联网", "检测线代号", stationid + lineid));
                    break;
                case "云景联网":
                    yjcontrol = new TelriBex.yjSocketControl(readConfig("云景联网", "IP", "127.0.0.1"), readConfig("云景联网", "端口", "8312"),
                        stationid, lineid, readConfig("云景联网", "版本", "V2.13"));
                    string yjmsg;
                    ini.INIIO.saveLogInf("云景联网连接：" + yjcontrol.init_equipment());
                    if (!yjcontrol.sendRegConnect(out yjmsg))
                        ini.INIIO.saveLogInf("云景联网注册失败：" + yjmsg);
                    break;
            }
        }
    }
}
