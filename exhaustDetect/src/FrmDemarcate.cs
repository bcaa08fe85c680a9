/*
 * Backs the calibration form of an emission test line. When the form loads it records the station
 * and line, fills two grids from the calibration status list that mainPanel.check_linebdlist
 * returns, and marks which test methods the line is authorised for. It then performs whatever
 * server login or line-status upload the configured network mode and area require. The dynamometer
 * and device buttons each reset their own result objects and set BdKind, then hand over to the
 * btStartBD click handler. Worker threads change the UI through the DG_ helpers, which queue
 * changes onto the UI thread with BeginInvoke; UI-thread code calls the private Change methods
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        private System.Windows.Forms.Button btCannelBD;
        private System.Windows.Forms.Label lbBdStatus;
        private System.Windows.Forms.Panel pStatusShow;
        private System.Windows.Forms.Button btStartBD;
        private System.Windows.Forms.Button buttonUploadCaliDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox 日常自检;
        private System.Windows.Forms.Button buttonCGJCALIB;
        private System.Windows.Forms.DataGridView dataGridViewBD2;
        private System.Windows.Forms.DataGridView dataGridViewBD;
        private System.Windows.Forms.Label labelBTG;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelQXJZJS;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelJCZMC;
        private System.Windows.Forms.Label labelVMAS;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label labelSDS;
        private System.Windows.Forms.Label labelZXJZJS;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelASM;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewButtonColumn 查询记录;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewButtonColumn Column10;
        private System.Windows.Forms.Button buttonZKYTCGJZQJC;
        private System.Windows.Forms.Button btGetBzwz;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled from mainPanel.stationid and mainPanel.lineid in FrmDemarcate_Load, so they hold
        /// empty strings until the form has loaded.
        /// </summary>
        private string station_id = "";
        private string line_id = "";
        private string device_id = "";
        /// <summary>
        /// Both times are taken once, when the form instance is constructed, not when a calibration
        /// starts.
        /// </summary>
        private DateTime start_time = DateTime.Now;
        private DateTime end_time = DateTime.Now;

        //标定数据表
        private SYS_DAL.DemarcateDal2019 save_demarcated_data = new SYS_DAL.DemarcateDal2019();  //数据库数据
        private System.Data.DataTable dataseconds_noxfxy; //不分秒计算稀释系数

        private bool _have_save_bd_data = false;
        private CSVcontrol.csvReader csvreader = new CSVcontrol.csvReader();
        /// <summary>
        /// Tells the shared btStartBD handler which calibration to run. The handlers in this class
        /// set 1 for the dynamometer items, 2 for the gas analyser, 3 for the smoke meter, 4 for
        /// the flow meter, 5 for the weather station and 6 for the NOx analyser. It stays 0 until
        /// one of them is clicked.
        /// </summary>
        private int BdKind = 0;
        private bool[] CgjFinish = new bool[8];
        /// <summary>
        /// Result objects, one per calibration item. The entry handlers set the relevant ones to
        /// null before a run, so a result left over from an earlier run is not kept for the new
        /// one.
        /// </summary>
        private SYS_MODEL.BDNlData nl_data = null;
        private SYS_MODEL.BDSdData sd_data = null;
        private SYS_MODEL.BDGlData gl_data = null;
        private SYS_MODEL.BDJsglData jsgl_data = null;
        private SYS_MODEL.BDJzhxData jzhx_data = null;
        private SYS_MODEL.BDBzhData bzh_data = null;
        private SYS_MODEL.BDXysjData xysj_data = null;
        private SYS_MODEL.BDFqyData fqy_data = null;
        private SYS_MODEL.BDYdjData ydj_data = null;
        private SYS_MODEL.BDLljData llj_data = null;
        private SYS_MODEL.BDQxzData qxz_data = null;
        private SYS_MODEL.BDXsglData xsgl_data = null;
        private SYS_MODEL.ZjNOxDlcData noxfxy_data = null;
        private System.Data.DataTable dataseconds_jzhx = null;
        private System.Data.DataTable dataseconds_jsgl = null;
        private System.Data.DataTable dataseconds_bzh = null;
        private System.Data.DataTable dataseconds_xysj = null;
        private string son_process_name = "";
        private carinfor.selfCheckIni selfcheckini = new carinfor.selfCheckIni();
        private bool _continue = false;
        private bool isXsgldataAlive = false;

        public FrmDemarcate()
        {
            InitializeComponent();
        }

        #region 界面显示相关函数
        /// <summary>
        /// 设置显示说明文字并将文字设置居中显示
        /// </summary>
        /// <param name="MsgOwner">说明文字lable对象</param>
        /// <param name="Msg">需要显示的文字内容</param>
        public void DG_LabelInPanel(Label MsgOwner, Panel pFather, string Msg)
        {
            // Both calls are posted with BeginInvoke in this order, so the UI thread sets the text
            // before it repositions the label. Passing 0 and 5 puts the label at the left edge and
            // fixes its top at 5 pixels.
            this.BeginInvoke(new cltt(ChangeLabelText), new object[] { MsgOwner, Msg }); //标签显示类型信号
            this.BeginInvoke(new cllp(ChangeLabelLocationInPanel), new object[] { MsgOwner, pFather, 0, 5 }); //居中显示
        }

        /// <summary>
        /// 改变控件属性
        /// </summary>
        /// <param name="control"></param>
        /// <param name="enable">是否使能</param>
        /// <param name="textStr">是否更改控件文本""为不修改，其它的更改后的文本</param>
        public void DG_Control(Control control, bool enable, string textStr)
        {
            // The change is queued and the method returns at once, so the control may not yet be
            // updated when the caller continues.
            this.BeginInvoke(new ccea(ChangeControl), new object[] { control, enable, textStr });
        }

        /// <summary>
        /// 改变label字体颜色和文本
        /// </summary>
        /// <param name="label"></param>
        /// <param name="text">文本</param>
        /// <param name="color">颜色</param>
        public void DG_CLTC(Label label, string text, Color color)
        {
            // The text and the colour are set together in one queued call, so the UI thread never
            // shows the new text in the old colour.
            this.BeginInvoke(new cltc(ChangeLabelTextColor), new object[] { label, text, color });
        }

        /// <summary>
        /// Must run on the UI thread: the DG_ wrappers route it there, and the button handlers call
        /// it directly. Any exception from the assignment is swallowed, so a failed update leaves
        /// the old text with no message.
        /// </summary>
        private void ChangeLabelText(Label label, string Msg)
        {
            try
            {
                label.Text = Msg;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Set_width and Set_height are fixed offsets; 0 asks the method to compute that coordinate
        /// instead. All exceptions are swallowed.
        /// </summary>
        private void ChangeLabelLocationInPanel(Label L_son, Panel P_father, int Set_width, int Set_height)
        {
            try
            {
                int Width = 0;
                int Height = 0;
                // The label is widened to fill the panel whenever the panel is wider. For example,
                // with a 300-pixel panel and a 120-pixel label, the label becomes 300 wide.
                if (P_father.Width > L_son.Width)
                    L_son.Width = P_father.Width;

                // Once the widening above has run, the panel can never be wider than the label. A
                // computed x therefore comes out as 0: with a 300 panel and a 120 label the label
                // is now 300 wide, so the else branch gives 0.
                if (Set_width == 0)
                {
                    if (P_father.Width > L_son.Width)
                        Width = (P_father.Width - L_son.Width) / 2;
                    else
                        Width = 0;
                }
                else
                    Width = Set_width;
                // Vertical centring is half the height difference: a 40-pixel panel and a 20-pixel
                // label give 10. A label taller than the panel gets a negative y.
                if (Set_height == 0)
                    Height = (P_father.Height - L_son.Height) / 2;
                else
                    Height = Set_height;

                L_son.Location = new Point(Width, Height);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Passing an empty textStr changes only the Enabled state and keeps the current text.
        /// </summary>
        private void ChangeControl(Control control, bool enable, string textStr)
        {
            try
            {
                control.Enabled = enable;
                if (textStr != "")
                    control.Text = textStr;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike the DG_ wrappers, this does not marshal to the UI thread itself, so callers off
        /// that thread must go through DG_CLTC.
        /// </summary>
        private void ChangeLabelTextColor(Label label, string text, Color color)
        {
            try
            {
                label.Text = text;
                label.ForeColor = color;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the calling thread blocks until the checkbox has
        /// been updated on the UI thread.
        /// </summary>
        private void setCheckboxChecked(CheckBox checkbox,bool ischeck)
        {
            checkbox.Invoke(new Action(() =>
            {
                checkbox.Checked = ischeck;
            }));
        }

        /// <summary>
        /// 刷新界面显示的标定数据
        /// </summary>
        private void refreshDemarcateData()
        {
            bool isAllOk = true;
            string allinfo = "";
            // Rows 0 to 6 of the first grid and rows 0 to 2 of the second are indexed directly
            // further down, so the list must yield at least 11 entries; rows 5 and 6 of the second
            // grid are marked only when the list reaches them.
            List<mainPanel.Str_zjbd> alllist = mainPanel.check_linebdlist();
            // Both grids are emptied first, so every refresh rebuilds all rows from the current
            // list rather than appending to the old ones.
            dataGridViewBD.Rows.Clear();
            dataGridViewBD2.Rows.Clear();

            if (alllist != null)
            {
                // The first eight entries, indexes 0 to 7, fill the first grid at the same row
                // index. Later entries go to the second grid shifted down by 8; for example, index
                // 9 lands on row 1 of the second grid.
                for (int i = 0; i < alllist.Count; i++)
                {
                    if (i <= 7)
                    {
                        dataGridViewBD.Rows.Add();
                        dataGridViewBD.Rows[i].Cells[0].Value = alllist[i].lxmc;
                        dataGridViewBD.Rows[i].Cells[1].Value = alllist[i].prejcsj;
                        dataGridViewBD.Rows[i].Cells[2].Value = alllist[i].prejcjg;
                        dataGridViewBD.Rows[i].Cells[3].Value = alllist[i].sx;
                        dataGridViewBD.Rows[i].Cells[4].Value = alllist[i].lefttime;
                        dataGridViewBD.Rows[i].Cells[5].Value = alllist[i].info;
                        // The checkbox is set to the inverse of the result, so items whose last
                        // check failed come up already selected for recalibration, and passing
                        // items come up unselected.
                        dataGridViewBD.Rows[i].Cells[6].Value = !alllist[i].result;
                        dataGridViewBD.Rows[i].Cells[7].Value = "查询";
                        if (alllist[i].result)
                            dataGridViewBD.Rows[i].Cells[5].Style.ForeColor = Color.Black;
                        else
                            dataGridViewBD.Rows[i].Cells[5].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        // Rows in the second grid show a fixed button caption in column 6 instead
                        // of a checkbox, so those items are started individually rather than
                        // selected.
                        dataGridViewBD2.Rows.Add();
                        dataGridViewBD2.Rows[i - 8].Cells[0].Value = alllist[i].lxmc;
                        dataGridViewBD2.Rows[i - 8].Cells[1].Value = alllist[i].prejcsj;
                        dataGridViewBD2.Rows[i - 8].Cells[2].Value = alllist[i].prejcjg;
                        dataGridViewBD2.Rows[i - 8].Cells[3].Value = alllist[i].sx;
                        dataGridViewBD2.Rows[i - 8].Cells[4].Value = alllist[i].lefttime;
                        dataGridViewBD2.Rows[i - 8].Cells[5].Value = alllist[i].info;
                        dataGridViewBD2.Rows[i - 8].Cells[6].Value = "进入校准";
                        dataGridViewBD2.Rows[i - 8].Cells[7].Value = "查询";
                        if (alllist[i].result)
                            dataGridViewBD2.Rows[i - 8].Cells[5].Style.ForeColor = Color.Black;
                        else
                            dataGridViewBD2.Rows[i - 8].Cells[5].Style.ForeColor = Color.Red;
                    }
                    // A single failed entry in either grid marks the whole line as locked in the
                    // title label below, and its info text is appended to allinfo with a line
                    // break.
                    if (!alllist[i].result)
                    {
                        isAllOk = false;
                        allinfo = allinfo + alllist[i].info + "\r\n";
                    }
                }
            }

            // The title joins the station name, the line id and a normal or locked state that
            // depends only on isAllOk.
            labelJCZMC.Text = mainPanel.stationinfmodel.STATIONNAME + mainPanel.lineid + "号线(" + (isAllOk ? "正常" : "锁止") + ")";

            // The seven selection checkboxes of the first grid become editable only if at least
            // one of VMAS, ASM, JZJS_HEAVY or JZJS_LIGHT is authorised. Otherwise they keep
            // whatever ReadOnly state the grid gives them.
            if (mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y" || mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y")
            {
                dataGridViewBD.Rows[0].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[1].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[2].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[3].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[4].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[5].Cells[6].ReadOnly = false;
                dataGridViewBD.Rows[6].Cells[6].ReadOnly = false;
            }
            // Each label shows authorised in blue only when its flag is exactly "Y"; any other
            // value, including an empty one, shows unauthorised in red.
            labelVMAS.Text = (mainPanel.linemodel.VMAS == "Y" ? "授权" : "未授权");
            labelVMAS.ForeColor = (mainPanel.linemodel.VMAS == "Y" ? Color.Blue : Color.Red);
            labelASM.Text = (mainPanel.linemodel.ASM == "Y" ? "授权" : "未授权");
            labelASM.ForeColor = (mainPanel.linemodel.ASM == "Y" ? Color.Blue : Color.Red);
            labelZXJZJS.Text = (mainPanel.linemodel.JZJS_HEAVY == "Y" ? "授权" : "未授权");
            labelZXJZJS.ForeColor = (mainPanel.linemodel.JZJS_HEAVY == "Y" ? Color.Blue : Color.Red);
            labelQXJZJS.Text = (mainPanel.linemodel.JZJS_LIGHT == "Y" ? "授权" : "未授权");
            labelQXJZJS.ForeColor = (mainPanel.linemodel.JZJS_LIGHT == "Y" ? Color.Blue : Color.Red);
            labelSDS.Text = (mainPanel.linemodel.SDS == "Y" ? "授权" : "未授权");
            labelSDS.ForeColor = (mainPanel.linemodel.SDS == "Y" ? Color.Blue : Color.Red);
            labelBTG.Text = (mainPanel.linemodel.ZYJS == "Y" ? "授权" : "未授权");
            labelBTG.ForeColor = (mainPanel.linemodel.ZYJS == "Y" ? Color.Blue : Color.Red);

            // These checks compare with "N" rather than testing for "not Y", so a flag with any
            // other value leaves the second-grid buttons usable.
            if (mainPanel.linemodel.ASM == "N" && mainPanel.linemodel.VMAS == "N" && mainPanel.linemodel.SDS == "N")
            {
                dataGridViewBD2.Rows[0].Cells[6].ReadOnly = true;
                // Rows 5 and 6 of the second grid may not exist, so they are guarded by the row
                // count; rows 0 to 2 are indexed without a guard.
                if (dataGridViewBD2.Rows.Count > 6) dataGridViewBD2.Rows[6].Cells[6].ReadOnly = true;
            }
            // Row 2 of the second grid depends on VMAS alone, unlike rows 0 and 6, which are
            // locked only when ASM, VMAS and SDS are all "N".
            if (mainPanel.linemodel.VMAS == "N")
                dataGridViewBD2.Rows[2].Cells[6].ReadOnly = true;
            // Row 1, and row 5 when it exists, are locked only when all three of JZJS_LIGHT,
            // JZJS_HEAVY and ZYJS are "N".
            if (mainPanel.linemodel.JZJS_LIGHT == "N" && mainPanel.linemodel.JZJS_HEAVY == "N" && mainPanel.linemodel.ZYJS == "N")
            {
                dataGridViewBD2.Rows[1].Cells[6].ReadOnly = true;
                if (dataGridViewBD2.Rows.Count > 5) dataGridViewBD2.Rows[5].Cells[6].ReadOnly = true;
            }
        }
        #endregion

        private void FrmDemarcate_Load(object sender, EventArgs e)
        {
            // The status panel is placed at a fixed point in the client area; it is made visible
            // only when a calibration is started.
            pStatusShow.Location = new Point(12, 12);

            // The grid is refreshed before any network step, so the local status is on screen even
            // when a login below fails and returns early.
            station_id = mainPanel.stationid;
            line_id = mainPanel.lineid;
            //标定数据
            refreshDemarcateData();

            //服务器标定登录
            if (mainPanel.isNetUsed)
            {
                // Each area below has its own login call and signature. Every one except the first
                // area and V5.0 calls init_equipment with the configured IP and port before
                // logging in.
                if (mainPanel.NetMode == "东软联网")
                {
                    // Only this area, and the line-status upload further down, return from Load
                    // when the call itself fails. A call that succeeds but gives a code other than
                    // "0" only shows a message and carries on.
                    if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                    {
                        string Backcode;
                        string BackErrorInf;
                        if (!mainPanel.sysocket.loginUser(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", out Backcode, out BackErrorInf))
                        {
                            MessageBox.Show("异常:" + Backcode + "|信息:" + BackErrorInf, "错误");
                            return;
                        }
                        else
                        {
                            if (Backcode != "0")
                            {
                                MessageBox.Show("代码:" + Backcode + "|信息:" + BackErrorInf, "登录失败");
                            }
                        }
                    }
                    else if(mainPanel.neusoftsocketinf.AREA == "福建省" || mainPanel.neusoftsocketinf.AREA == "云南昭通" ||
                        mainPanel.neusoftsocketinf.AREA == "云南昆明" || mainPanel.neusoftsocketinf.AREA == "贵州从江")
                    {
                        // These four areas share one login call. Its flag and instruction are not
                        // checked in this method, so a rejected login does not show a message
                        // here.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);

                        string BackFlag = "";
                        string Backinstruction = "";
                        System.Data.DataTable dt = mainPanel.neusoftsocket.loginUserCalibrationFj(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", ref BackFlag, ref Backinstruction);
                    }  
                    else if(mainPanel.neusoftsocketinf.AREA == "V2.2")
                    {
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string BackFlag = "";
                        string Backinstruction = "";
                        // The current user's name and password are passed twice, once in each
                        // credential pair of this call.
                        System.Data.DataTable dt = mainPanel.neusoftsocket.loginUserCalibrationV202(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, ref BackFlag, ref Backinstruction);
                    }
                     else if (mainPanel.neusoftsocketinf.AREA == "山东日照")
                    {
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string BackFlag = "";
                        string Backinstruction = "";
                        // The second credential pair comes from the user's ycyuserName and
                        // ycyuserPassword fields rather than repeating the main login.
                        System.Data.DataTable dt = mainPanel.neusoftsocket.loginUserCalibration(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref BackFlag, ref Backinstruction);
                    }
                    else if(mainPanel.neusoftsocketinf.AREA=="V3.01"|| mainPanel.neusoftsocketinf.AREA == "辽宁营口")
                    {
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string BackFlag = "";
                        string Backinstruction = "";

                        System.Data.DataTable temp = mainPanel.neusoftsocket.loginUserCalibrationv301(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref BackFlag, ref Backinstruction);

                        // A BackFlag of "1" is treated as success; any other value, including the
                        // empty string it starts as, shows the returned instruction as a warning.
                        // Loading carries on either way.
                        if (BackFlag != "1")
                        {
                            MessageBox.Show(Backinstruction, "警告");
                        }
                        else
                        {
                        }
                    }                 
                    else if(mainPanel.neusoftsocketinf.AREA=="V4.0")
                    {
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string BackFlag = "";
                        string Backinstruction = "";

                        // V4.0 uses the same v301 login call as the branch above; only the warning
                        // text differs.
                        System.Data.DataTable temp2 = mainPanel.neusoftsocket.loginUserCalibrationv301(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref BackFlag, ref Backinstruction);

                        if (BackFlag != "1")
                        {
                            MessageBox.Show("标定登录失败："+ Backinstruction, "警告");
                        }
                        else
                        {
                        }
                    }
                    else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                    {
                        string BackFlag = "";
                        string Backinstruction = "";

                        // Both passwords are looked up through ini.INIIO.TryGetDictValue in
                        // mainPanel.Dict_UserPassword: one by the current user name, one by the
                        // fixed key "E000". "E000" is also passed as the second user name.
                        mainPanel.neusoftv50.loginUser(mainPanel.nowUser.userName, ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, mainPanel.nowUser.userName, "111111"), "1","E000",
                            ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, "E000", "111111"), out BackFlag, out Backinstruction);

                        if (BackFlag != "1")
                        {
                            MessageBox.Show("标定登录失败：" + Backinstruction, "警告");
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                else if (mainPanel.NetMode == "南华联网V301")
                {
                    // Code starts at 1, and 1 also counts as failure in the check below. If the
                    // upload call leaves Code unchanged, the upload is treated as failed even when
                    // the call returns true.
                    int Code = 1;
                    string Message = "";
                    // On failure the form returns from Load right after the message, so the
                    // reminder below is not shown.
                    if (!mainPanel.nhinterface_new.UploadLineStatus(4, ref Code, ref Message) || Code == 1) //状态4：正在标定  状态0：有车且空闲 状态1：空闲   状态2:有车   状态3：检车中
                    {
                        MessageBox.Show("上传检测线状态（正在标定）失败：Back_Code:" + Code.ToString() + "|ErrorInf:" + Message);
                        return;
                    }

                    // The line status set here is not cleared by this method, which is why the
                    // user is told to report completion with a separate button once every
                    // calibration is done.
                    MessageBox.Show("请在完成全部标定后点击按钮“全部标定完成”\r\n以便向平台发送标定完成、检测线空闲信息");
                }
                else if(mainPanel.NetMode == "云景联网")
                {
                    // These two modes only reveal extra buttons; they make no server call during
                    // loading.
                    buttonUploadCaliDate.Visible = true;
                    btGetBzwz.Visible = true;
                }
                else if (mainPanel.NetMode == "星盾联网")
                {
                    buttonUploadCaliDate.Visible = true;
                }
                else if (mainPanel.NetMode == "喜邦联网")
                {
                    string error;
                    string message;
                    // A failed request for the daily-check limits only shows the message text; the
                    // error output is not displayed, and loading continues.
                    if (!mainPanel.xbsocket.Send_GET_DAILY_CHECK_STD(out error, out message))
                    {
                        MessageBox.Show("获取设备日常检查限值失败，\r\n错误信息：" + message);
                    }
                }
                else if(mainPanel.NetMode == "中科宇图联网")
                {
                    // The extra button appears only for the three listed values of zkytwebinf.add;
                    // other values of that mode leave it hidden.
                    if (mainPanel.zkytwebinf.add == "昆明2022" || mainPanel.zkytwebinf.add == "曲靖2022" || mainPanel.zkytwebinf.add == "怀化2022")
                    {
                        buttonZKYTCGJZQJC.Visible = true;
                    }
                }
                else if (mainPanel.isNetUsed && mainPanel.NetMode == "大理联网")
                {
                    // The isNetUsed test repeats the enclosing condition, so only the NetMode
                    // comparison decides this branch.
                    buttonZKYTCGJZQJC.Visible = true;
                }
            }
        }

        #region 日常标定
        /// <summary>
        /// 循环查询的日常标定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRCZJ_Click(object sender, EventArgs e)
        {
            // Each cast unboxes the cell value directly, so it relies on refreshDemarcateData
            // having stored a bool in column 6 of all seven rows. A missing row or an empty cell
            // would throw here instead of falling through to the message.
            if ((bool)dataGridViewBD.Rows[0].Cells[6].Value == true ||
                (bool)dataGridViewBD.Rows[1].Cells[6].Value == true ||
                (bool)dataGridViewBD.Rows[2].Cells[6].Value == true ||
                (bool)dataGridViewBD.Rows[3].Cells[6].Value == true ||
                (bool)dataGridViewBD.Rows[4].Cells[6].Value == true ||
                (bool)dataGridViewBD.Rows[5].Cells[6].Value == true||
                (bool)dataGridViewBD.Rows[6].Cells[6].Value == true)
            {
                // Nothing is reset and no calibration starts unless WriteCgjItem reports success;
                // on failure the user is asked to check and try again.
                if (WriteCgjItem())
                {
                    //全部清空
                    nl_data = null;
                    // All dynamometer-related results are cleared before the run, even for items
                    // left unselected.
                    sd_data = null;
                    gl_data = null;
                    jsgl_data = null;
                    jzhx_data = null;
                    bzh_data = null;
                    xysj_data = null;
                    xsgl_data = null;


                    //重置测功机标定状态
                    BdKind = 1;
                    // These calls run on the UI thread from the click event, so they use the
                    // direct Change methods instead of the BeginInvoke wrappers.
                    pStatusShow.Visible = true;
                    ChangeLabelText(lbBdStatus, "准备开始测功机日常标定");
                    ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
                    // The start handler is called directly with this button's sender and
                    // arguments, so it runs even when btStartBD itself is disabled or hidden. The
                    // device buttons below go through PerformClick instead.
                    btStartBD_Click(sender, e);
                    //更改控件状态
                    buttonCGJCALIB.Enabled = false;
                }
                else
                    MessageBox.Show("生成测功机日常标定状态文件失败，请检查后重试！");
            }
            else
                MessageBox.Show("请至少选择一个测功机项目进行标定");

        }
        /// <summary>
        /// Fixed absolute paths under C:\jcdatatxt for the dynamometer items. Parasitic loss,
        /// coast-down, the second coast-down item and the item with the Xysj files each have one
        /// .ini result path and one .csv process path.
        /// </summary>
        string NlPath = "C:\\jcdatatxt\\TorqueCal.csv";
        string SdPath = "C:\\jcdatatxt\\SpeedCal.csv";
        string GlPath = "C:\\jcdatatxt\\Inertness.ini";
        string JsglResultPath = @"C:\jcdatatxt\Parasitic.ini";
        string JsglProcessPath = @"C:\jcdatatxt\Parasiticdata.csv";
        string JzhxResultPath = @"C:\jcdatatxt\Glide.ini";
        string JzhxProcessPath = @"C:\jcdatatxt\glidedata.csv";
        string BzhResultPath = @"C:\jcdatatxt\BzGlide.ini";
        string BzhProcessPath = @"C:\jcdatatxt\BzGlidedata.csv";
        string XysjPath = @"C:\jcdatatxt\xysjData.ini";
        string XysjProcessPath = @"C:\jcdatatxt\Xysj.csv";

        /// <summary>
        /// Paths for the standalone devices; the NOx analyser is the only one of these with both an
        /// .ini result path and a .csv process path.
        /// </summary>
        string FqyPath = "C:\\jcdatatxt\\AnalysisMeterCali.ini";
        string YdjPath = "C:\\jcdatatxt\\Smokemeter.ini";
        string LljPath = "C:\\jcdatatxt\\Flowmeter.ini";
        string QxzPath = "C:\\jcdatatxt\\temperatureCal.ini";
        string XsglPath = "C:\\jcdatatxt\\xsgldata.ini";
        string NOxFxyPath = @"C:\jcdatatxt\nofxycalibdata.ini";
        string NOxFxyProcessPath = @"C:\jcdatatxt\nofxycalibdata.csv";

        /// <summary>
        ///由循环检测所得知的标定状态进行标定
        /// </summary>
        private void buttonFQYBD_Click(object sender, EventArgs e)
        {
            // Only this device's result object is cleared, so results from other devices stay in
            // place.
            BdKind = 2;
            fqy_data = null;

            pStatusShow.Visible = true;
            ChangeLabelText(lbBdStatus, "准备开始废气仪标定");
            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
            // PerformClick raises the Click event only when the button can be selected, that is
            // when it is visible and enabled. If btStartBD is disabled, this device does not
            // start, unlike the dynamometer path, which calls the handler directly.
            btStartBD.PerformClick();

        }
        /// <summary>
        ///由循环检测所得知的标定状态进行标定
        /// </summary>
        private void buttonYDJBD_Click(object sender, EventArgs e)
        {
            BdKind = 3;
            ydj_data = null;

            pStatusShow.Visible = true;
            ChangeLabelText(lbBdStatus, "准备开始烟度计标定");
            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
            btStartBD.PerformClick();

        }
        /// <summary>
        ///由循环检测所得知的标定状态进行标定
        /// </summary>
        private void buttonLLJBD_Click(object sender, EventArgs e)
        {
            BdKind = 4;
            llj_data = null;

            pStatusShow.Visible = true;
            ChangeLabelText(lbBdStatus, "准备开始流量计标定");
            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
            btStartBD.PerformClick();
        }
        /// <summary>
        ///由循环检测所得知的标定状态进行标定
        /// </summary>
        private void buttonQXZBD_Click(object sender, EventArgs e)
        {
            BdKind = 5;
            qxz_data = null;

            pStatusShow.Visible = true;
            ChangeLabelText(lbBdStatus, "准备开始气象站标定");
            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
            btStartBD.PerformClick();

        }

        /// <summary>
        /// 氮氧分析仪标定入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNOxFxyBD_Click(object sender, EventArgs e)
        {
            // Follows the same sequence as the other device entries: set BdKind, clear this item's
            // result, show the panel and raise the shared start click.
            BdKind = 6;
            noxfxy_data = null;

            pStatusShow.Visible = true;
            ChangeLabelText(lbBdStatus, "准备开始氮氧分析仪标定");
            ChangeLabelLocationInPanel(lbBdStatus, pStatusShow, 0, 5);
            btStartBD.PerformClick();
        }
        #endregion
    }
}
