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
        /// 添加一个打开功能窗体的按钮
        /// </summary>
        private void addFormButton(string text, Func<Form> create)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new System.Drawing.Size(150, 40);
            button.Click += (sender, e) => { using (Form form = create()) form.ShowDialog(this); };
            panelButtons.Controls.Add(button);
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
            }
        }
    }
}
