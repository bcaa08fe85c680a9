/*
 * A Windows Forms form for equipment self-checks on a test line. It holds one result table and one
 * result object per check, plus fixed INI and CSV file locations under C:\jcdatatxt. The DG_
 * methods let code on any thread queue label and control updates onto the form's UI thread with
 * BeginInvoke. refreshZjData reads the line's check list from mainPanel and splits it across two
 * grids. It then marks the line normal or locked, and shows which test methods the line is
 * authorized for, from mainPanel.linemodel flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using SYS_MODEL;
using SYS_DAL;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {

        #region 数据表

        /// <summary>
        /// Each of these tables starts as null and is not created in the constructor, so code that
        /// reads one must first check that it has been filled.
        /// </summary>
        private DataTable dataseconds_jzhx = null;
        private DataTable dataseconds_jsgl = null;
        private DataTable dataseconds_jzhx_cy = null;
        private DataTable dataseconds_jsgl_cy = null;
        private DataTable dataseconds_fqydlc = null;
        private DataTable dataseconds_ydj = null;
        private DataTable dataseconds_noxfxydlc = null;
        private DataTable dataseconds_fqydd_l = null;
        private DataTable dataseconds_fqydd_h = null;
        private DataTable dataseconds_fqydd_z = null;
        private DataTable dataseconds_fqywd_l = null;
        private DataTable dataseconds_fqywd_ml = null;
        private DataTable dataseconds_fqywd_z = null;
        private DataTable dataseconds_fqywd_mh = null;
        private DataTable dataseconds_fqywd_h = null;
        private DataTable dataseconds_noxdd_l = null;
        private DataTable dataseconds_noxdd_h = null;
        private DataTable dataseconds_noxdd_z = null;
        private DataTable dataseconds_noxwd_z = null;
        private DataTable dataseconds_noxwd_l = null;
        private DataTable dataseconds_noxwd_ml = null;
        private DataTable dataseconds_noxwd_mh = null;
        private DataTable dataseconds_noxwd_h = null;

        private GroupBox groupBox1;
        private Label labelBTG;
        private Label label2;
        private Label labelQXJZJS;
        private Label label23;
        private Label labelJCZMC;
        private Label label22;
        private Label labelSDS;
        private Label label15;
        private Label labelZXJZJS;
        private Label labelVMAS;
        private Label label19;
        private Label label17;
        private Label labelASM;
        private Button buttonYR;
        private Button buttonZJ;
        private Panel pStatusShow;
        private Button btCannelSelfCheck;
        private Button btStartSelfCheck;
        private Label lbSelfCheckStatus;
        private Button btFinishSelfCheck;
        private GroupBox 日常自检;
        private Label label4;
        private Label label5;
        private GroupBox groupBox3;
        private DataGridView dataGridViewBD2;
        private DataGridView dataGridViewBD;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewButtonColumn dataGridViewCheckBoxColumn1;
        private DataGridViewButtonColumn Column11;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewCheckBoxColumn Column5;
        private DataGridViewButtonColumn Column10;
 
     

        /// <summary>
        /// Queues two UI-thread calls: first the text, then the position. The position call runs
        /// after the text call, so it centres the label using the width it has after the text
        /// change. Passing 0 as the width centres the label horizontally, and 10 puts it 10 pixels
        /// from the panel's top. For example, a 300-wide panel with a 100-wide label gives (100,
        /// 10).
        /// </summary>
        public void DG_LabelInPanel(Label MsgOwner, Panel pFather, string Msg)
        {
            this.BeginInvoke(new wtlm(ChangeLabelText), new Object[] { MsgOwner, Msg });        //改标签文字
            this.BeginInvoke(new cllp(ChangeLabelLocationInPanel), new Object[] { MsgOwner, pFather, 0, 10 });     //改标签位置
        }
        /// <summary>
        /// BeginInvoke returns at once, so the caller does not wait for the label to change. It
        /// throws InvalidOperationException if the form's window handle has not been created yet.
        /// </summary>
        public void DG_LabelMsg(Label label, string Msg)
        {
            this.BeginInvoke(new wtlm(ChangeLabelText), new Object[] { label, Msg });
        }
        /// <summary>
        /// Passing "" as textStr changes only Enabled and keeps the control's current text (see
        /// ChangeControl).
        /// </summary>
        public void DG_Control(Control control, bool enable, string textStr)
        {
            this.BeginInvoke(new ccea(ChangeControl), new Object[] { control, enable, textStr });
        }

        /// <summary>
        /// Sets the text and the colour in one queued call, so the label never shows the new text
        /// in the old colour.
        /// </summary>
        public void DG_CLTC(Label label, string text, Color color)
        {
            this.BeginInvoke(new cltc(ChangeLabelTextColor), new Object[] { label, text, color });
        }

        /// <summary>
        /// These delegate signatures must match their target methods in parameter order and type.
        /// BeginInvoke passes the object array to the target by position, and a mismatch fails only
        /// at run time.
        /// </summary>
        public delegate void wtlm(Label label, string Msg);
        public delegate void cllp(Label L_son, Panel P_father, int Set_width, int Set_height);
        public delegate void ccea(Control control, bool enable, string textStr);
        public delegate void cltc(Label label, string text, Color color);
        #endregion

        #region 变量
        /// <summary>
        /// Identifiers for the station, the line and each device, all empty until something assigns
        /// them.
        /// </summary>
        private string station_id = "";
        private string line_id = "";
        private string cgj_id = "";
        private string fqy_id = "";
        private string ydj_id = "";
        private string llj_id = "";
        private string NOxfxy_id = "";
        private string zsj_id = "";
        private string qxz_id = "";

        /// <summary>
        /// Both times are taken when the form is constructed, not when a check begins.
        /// </summary>
        private DateTime start_time = DateTime.Now;
        private DateTime end_time = DateTime.Now;

        /// <summary>
        /// These data-access and control helpers are created with the form and shared by every
        /// check the form runs.
        /// </summary>
        SelfCheckDal2019 save_selfcheck_data = new SelfCheckDal2019();
        demarcateControl demarcatecontrol = new demarcateControl();

        //==========================================================================

        int ZjKind = 0;                         //检查方式 日常 上线 初检 复检
        bool[] RcZjSet = new bool[11] { false, false, false, false, false, false, false, false, false, false, false };  //带气密

        //自检默认勾选项目
        int[] zjxm = new int[] { -2,-2,-2,-2,-2,-2,-2,-2,-2,-2,-2 };
        /// <summary>
        /// refreshZjData only ever sets these two flags to true. Once a refresh sees an authorized
        /// method, the flag stays true for the rest of the form's life.
        /// </summary>
        bool is_qy_line = false;  //是否能检查汽油线
        bool is_cy_line = false;  //是否能检查柴油线

        #region 与自检有关的数据

        //上一个过程返回的结果，通过该结果进入下一个过程
        string YuReResult = "";

        /// <summary>
        /// Result holders for each check. They stay null until that check produces data, so null
        /// means no result yet.
        /// </summary>
        ZjJzhxData jzhx_data = null;
        BDJzhxData jzhxCY_data = null;

        ZjJsglData jsgl_data = null;
        ZjJsglData jsglCY_data = null;

        ZjFqyCgData fqycg_data = null;

        ZjFqyDlcData fqydlc_data = null;
        ZjYdjData ydj_data = null;
        ZjNOxDlcData noxdlc_data = null;
       
        ZjLljData llj_data = null;
        ZjQxzData qxz_data = null;
        ZjZsjData zsj_data = null;

        leakcheck fqy_leckdata = null;
        leakcheck noxfqy_leckdata = null;
        ZjFqyDlcData fqy_ddzero_data = null;
        ZjFqyDlcData fqy_ddhigh_data = null;
        ZjFqyDlcData fqy_ddlow_data = null;
        ZjNOxCrData fqy_conversionrate_data = null;
        ZjFqyDlcData fqy_wdzero_data = null;
        ZjFqyDlcData fqy_wdlow_data = null;
        ZjFqyDlcData fqy_wdmidlow_data = null;
        ZjFqyDlcData fqy_wdmidhigh_data = null;
        ZjFqyDlcData fqy_wdhigh_data = null;

        ZjNOxDlcData nox_ddhigh_data = null;
        ZjNOxDlcData nox_ddlow_data = null;
        ZjNOxDlcData nox_ddzero_data = null;
        ZjNOxCrData nox_conversionrate_data = null;
        ZjNOxDlcData nox_wdzero_data = null;
        ZjNOxDlcData nox_wdlow_data = null;
        ZjNOxDlcData nox_wdmidlow_data = null;
        ZjNOxDlcData nox_wdmidhigh_data = null;
        ZjNOxDlcData nox_wdhigh_data = null;
        #endregion
        /// <summary>
        /// One CSV reader is shared by every check that loads CSV data.
        /// </summary>
        private CSVcontrol.csvReader csvreader = new CSVcontrol.csvReader();
        /// <summary>
        /// All of these locations are fixed absolute paths on drive C, so the files must exist
        /// there on the machine running the form.
        /// </summary>
        string YrPath = "C:\\jcdatatxt\\Yure.ini";
        string JlOnlyPath = "C:\\jcdatatxt\\leakcheck.ini";

        string JzhxPath = "C:\\jcdatatxt\\CGJcheckdata.ini";
        string JzhxCYPath = "C:\\jcdatatxt\\Glide.ini";

        string JzhxCsvPath = "C:\\jcdatatxt\\glidedata.csv";
        string JzhxCYCsvPath = "C:\\jcdatatxt\\glidedataCY.csv";

        string JsglPath = "C:\\jcdatatxt\\cgjPLHPSelfcheck.ini";
        string JsglCYPath = "C:\\jcdatatxt\\cgjPLHPSelfcheckCY.ini";

        string JsglCsvPath = "C:\\jcdatatxt\\plhpdata.csv";
        string JsglCYCsvPath = "C:\\jcdatatxt\\plhpdataCY.csv";

        string FqycgPath = "C:\\jcdatatxt\\wqfxySelfcheck.ini";

        string FqydlcPath = "C:\\jcdatatxt\\AnalysisMeter.ini";
        string FqyDlcCsvPath = "C:\\jcdatatxt\\fqylowcheckdata.csv";

        string YdjPath = "C:\\jcdatatxt\\ydjSelfcheck.ini";
        string YdjCsvPath = "C:\\jcdatatxt\\ydjcheckdata.csv";
                
        string NOxdlcPath = "C:\\jcdatatxt\\noxCheck.ini";
        string NOxDlcCsvPath = "C:\\jcdatatxt\\noxfxylowcheckdata.csv";

        string LljPath = "C:\\jcdatatxt\\LLJcheckdata.ini";
        string QxzPath = "C:\\jcdatatxt\\hjcsgyqSelfcheck.ini";
        string ZsjPath = "C:\\jcdatatxt\\fdjzsSelfcheck.ini";
        //汽车废气分析仪
        //废气分析仪校准衰减系数测试
        string FqyDdZeroPath = "C:\\jcdatatxt\\fxyzero.ini";
        string FqyDdHighPath = "C:\\jcdatatxt\\fxyhigh.ini";
        string FqyDdLowPath = "C:\\jcdatatxt\\fxylow.ini";
        string FqyDdCRPath = "C:\\jcdatatxt\\fxyconversionrate.ini";

        string FqyDdZeroCsvPath = "C:\\jcdatatxt\\fqyddjcdataZ.csv";
        string FqyDdLowCsvPath = "C:\\jcdatatxt\\fqyddjcdata.csv";
        string FqyDdHighCsvPath = "C:\\jcdatatxt\\fqyddjcdataH.csv";
        //废气分析仪五气测试
        string FqyWdLeakPath = "C:\\jcdatatxt\\fxyleakcheck.ini";
        string FqyWdZeroPath = "C:\\jcdatatxt\\fxyfivezero.ini";
        string FqyWdLowPath = "C:\\jcdatatxt\\fxyfivelow.ini";
        string FqyWdMidLowPath = "C:\\jcdatatxt\\fxyfivemidlow.ini";
        string FqyWdMidHighPath = "C:\\jcdatatxt\\fxyfivemidhigh.ini";
        string FqyWdHighPath = "C:\\jcdatatxt\\fxyfivehigh.ini";

        string FqyWdZeroCsvPath = "C:\\jcdatatxt\\fqywdjcdataZ.csv";
        string FqyWdLowCsvPath = "C:\\jcdatatxt\\fqywdjcdataL.csv";
        string FqyWdMidLowCsvPath = "C:\\jcdatatxt\\fqywdjcdataML.csv";
        string FqyWdMidHighCsvPath = "C:\\jcdatatxt\\fqywdjcdataMH.csv";
        string FqyWdHighCsvPath = "C:\\jcdatatxt\\fqywdjcdataH.csv";
        
        //汽车氮氧分析仪
        //氮氧分析仪校准衰减系数测试
        string NOxFxyDdHighPath = "C:\\jcdatatxt\\noxhigh.ini";
        string NOxFxyDdLowPath = "C:\\jcdatatxt\\noxlow.ini";
        string NOxFxyDdZeroPath = "C:\\jcdatatxt\\noxzero.ini";
        string NOxFxyDdCRPath = "C:\\jcdatatxt\\noxconversionrate.ini";
        string NOxFxyDdLowCsvPath = "C:\\jcdatatxt\\nofxyddjcdataL.csv";
        string NOxFxyDdZeroCsvPath = "C:\\jcdatatxt\\nofxyddjcdataZ.csv";
        string NOxFxyDdHighCsvPath = "C:\\jcdatatxt\\nofxyddjcdataH.csv";
        //氮氧分析仪五气测试
        string NOxFxyWdLeakPath = "C:\\jcdatatxt\\noxleakcheck.ini";
        string NOxFxyWdZeroPath = "C:\\jcdatatxt\\noxfivezero.ini";
        string NOxFxyWdLowPath = "C:\\jcdatatxt\\noxfivelow.ini";
        string NOxFxyWdMidLowPath = "C:\\jcdatatxt\\noxfivemidlow.ini";
        string NOxFxyWdMidHighPath = "C:\\jcdatatxt\\noxfivemidhigh.ini";
        string NOxFxyWdHighPath = "C:\\jcdatatxt\\noxfivehigh.ini";

        string NOxFxyWdZeroCsvPath = "C:\\jcdatatxt\\nofxywdjcdataZ.csv";
        string NOxFxyWdLowCsvPath = "C:\\jcdatatxt\\nofxywdjcdataL.csv";
        string NOxFxyWdMidLowCsvPath = "C:\\jcdatatxt\\nofxywdjcdataML.csv";
        string NOxFxyWdMidHighCsvPath = "C:\\jcdatatxt\\nofxywdjcdataMH.csv";
        string NOxFxyWdHighCsvPath = "C:\\jcdatatxt\\nofxywdjcdataH.csv";
        /// <summary>
        /// Holds the name of the sub-process currently running; it is empty when the form is
        /// created.
        /// </summary>
        string son_process_name = "";
        carinfor.selfCheckIni selfcheckini = new carinfor.selfCheckIni();

        string Czy = "";


        /// <summary>
        /// Starts as true when the form is created.
        /// </summary>
        bool _continue = true;
        #endregion

        private System.ComponentModel.IContainer components = null;

      

        #region 一些函数

        /// <summary>
        /// 改写标签文本
        /// </summary>
        /// <param name="label"></param>
        /// <param name="Msg"></param>
        private void ChangeLabelText(Label label, string Msg)
        {
            label.Text = Msg;
        }

        /// <summary>
        /// 修改标签在Panel中的位置
        /// </summary>
        /// <param name="L_son"></param>
        /// <param name="P_father"></param>
        /// <param name="Set_width"></param>
        /// <param name="Set_height"></param>
        private void ChangeLabelLocationInPanel(Label L_son, Panel P_father, int Set_width, int Set_height)
        {
            // A value of 0 for Set_width or Set_height means "centre on this axis"; any other
            // value is used as the coordinate as it is.
            int newLocationW = 0, newLocationH = 0;
            if (Set_width == 0)
            {
                // Horizontal centring is clamped at 0 when the label is wider than the panel.
                // Integer division rounds down, so a 301-wide panel with a 100-wide label gives x
                // = 100.
                if (P_father.Width > L_son.Width)
                    newLocationW = (P_father.Width - L_son.Width) / 2;
                else
                    newLocationW = 0;
            }
            else
                newLocationW = Set_width;

            // Vertical centring has no clamp. A label taller than its panel gets a negative y, for
            // example a height of 60 in a 40-high panel gives y = -10.
            if (Set_height == 0)
                newLocationH = (P_father.Height - L_son.Height) / 2;
            else
                newLocationH = Set_height;
           
            L_son.Location = new Point(newLocationW, newLocationH);
        }

        /// <summary>
        /// 修改控件的可用性
        /// </summary>
        /// <param name="control"></param>
        /// <param name="enable"></param>
        private void ChangeControl(Control control,bool enable,string textStr)
        {
            // Enabled is always set. The text is replaced only when textStr is not the empty
            // string, so "" keeps the current text.
            control.Enabled = enable;
            if(textStr!="")
                control.Text = textStr;
        }

        /// <summary>
        /// 修改指定label的文本颜色
        /// </summary>
        /// <param name="label"></param>
        /// <param name="text"></param>
        /// <param name="color"></param>
        private void ChangeLabelTextColor(Label label,string text,Color color)
        {
            label.Text = text;
            label.ForeColor = color;
        }
        #endregion

        /// <summary>
        /// Only builds the designer controls. The grids and labels stay empty until refreshZjData
        /// runs.
        /// </summary>
        public FrmSelfCheck()
        {
            InitializeComponent();
        }



        /// <summary>
        /// 刷新自检数据
        /// </summary>
        private void refreshZjData()
        {
            // result_check starts as true, and any one failing item turns it to false. With an
            // empty or null list the line is therefore shown as normal.
            bool result_check = true;
            string remark = "";
            // Both grids are cleared before the null check, so a null list leaves them empty
            // instead of showing old rows.
            List<mainPanel.Str_zjbd> zjlist = mainPanel.check_linezjlist();
            // Clearing first lets the code address rows by loop index below. Without it, a second
            // refresh would append after the old rows, and Rows[i] would point at stale data.
            dataGridViewBD.Rows.Clear();
            dataGridViewBD2.Rows.Clear();
            if (zjlist != null)
            {
                for (int i = 0; i < zjlist.Count; i++)
                {
                    // Items 0 to 13 fill the first grid, and every later item goes to the second
                    // grid at row i - 14. For example, item 15 becomes row 1 of dataGridViewBD2.
                    // Rows are added one per item in order, so the computed row index always
                    // matches the row just added.
                    if (i <= 13)
                    {
                        dataGridViewBD.Rows.Add();
                        dataGridViewBD.Rows[i].Cells[0].Value = zjlist[i].lxmc;
                        dataGridViewBD.Rows[i].Cells[1].Value = zjlist[i].prejcsj;
                        dataGridViewBD.Rows[i].Cells[2].Value = zjlist[i].prejcjg;
                        dataGridViewBD.Rows[i].Cells[3].Value = zjlist[i].sx;
                       
                        dataGridViewBD.Rows[i].Cells[4].Value = zjlist[i].lefttime;
                        dataGridViewBD.Rows[i].Cells[5].Value = zjlist[i].info;

                        // Cell 6 holds the inverse of result, so it is true for a failed item.
                        dataGridViewBD.Rows[i].Cells[6].Value = !zjlist[i].result;



                        dataGridViewBD.Rows[i].Cells[7].Value = "查询";
                        // Failed items show their info text in red; passing items show it in
                        // black.
                        dataGridViewBD.Rows[i].Cells[5].Style.ForeColor = zjlist[i].result ? Color.Black : Color.Red;
                    }
                    else
                    {
                        dataGridViewBD2.Rows.Add();
                        dataGridViewBD2.Rows[i - 14].Cells[0].Value = zjlist[i].lxmc;
                       
                        dataGridViewBD2.Rows[i - 14].Cells[1].Value = zjlist[i].prejcsj;
                        dataGridViewBD2.Rows[i - 14].Cells[2].Value = zjlist[i].prejcjg;
                        dataGridViewBD2.Rows[i - 14].Cells[3].Value = zjlist[i].sx;
                       
                       
                        dataGridViewBD2.Rows[i - 14].Cells[4].Value = zjlist[i].lefttime;
                        dataGridViewBD2.Rows[i - 14].Cells[5].Value = zjlist[i].info;

                        // Every row in the second grid first gets the "进入检查" label (enter check)
                        // in cell 6. The branch below may then overwrite it.
                        dataGridViewBD2.Rows[i - 14].Cells[6].Value = "进入检查";



                        dataGridViewBD2.Rows[i - 14].Cells[7].Value = "查询";
                        dataGridViewBD2.Rows[i - 14].Cells[5].Style.ForeColor = zjlist[i].result ? Color.Black : Color.Red;

                        // Items with index 20 or higher (row 6 onward in the second grid) get the
                        // "检测中进行" label (carried out during testing) instead. Their cell is made
                        // read-only so it cannot be edited like the earlier rows.
                        if (i >= 20)
                        {
                            dataGridViewBD2.Rows[i - 14].Cells[6].Value = "检测中进行";
                            dataGridViewBD2.Rows[i - 14].Cells[6].ReadOnly = true;
                        }
                    }


                    // Each failing item's info is added to remark with a CRLF, so remark ends up
                    // as one line per failure, in list order.
                    if (!zjlist[i].result)
                    {
                        result_check = false;
                        remark = remark + zjlist[i].info + "\r\n";
                    }

                }
            }

            // The title joins the station name, the line id and "号线" (line), then adds 正常 (normal)
            // if every item passed, or 锁止 (locked) if any failed.
            labelJCZMC.Text = mainPanel.stationinfmodel.STATIONNAME + mainPanel.lineid + "号线(" + (result_check ? "正常" : "锁止") + ")";

            #region 授权情况

            // The petrol-line flag is set by VMAS, ASM or SDS, and the diesel-line flag by
            // JZJS_HEAVY, JZJS_LIGHT or ZYJS. Only the exact string "Y" counts, so "y", "N", an
            // empty string or null all mean not authorized.
            if (mainPanel.linemodel.VMAS == "Y")
            {
                is_qy_line = true;
            }
            if (mainPanel.linemodel.JZJS_HEAVY == "Y")
            {
                is_cy_line = true;
            }
            if (mainPanel.linemodel.JZJS_LIGHT == "Y")
            {
                is_cy_line = true;
            }
            if (mainPanel.linemodel.ASM == "Y")
            {
                is_qy_line = true;
            }
            if (mainPanel.linemodel.SDS == "Y")
            {
                is_qy_line = true;
            }
            if (mainPanel.linemodel.ZYJS == "Y")
            {
                is_cy_line = true;
            }
            // Each authorization label reads 授权 (authorized) in blue for a "Y" flag, and 未授权 (not
            // authorized) in red for anything else. This uses the same comparison as the flag
            // checks above.
            labelVMAS.Text = mainPanel.linemodel.VMAS == "Y"? "授权": "未授权";
            labelVMAS.ForeColor = mainPanel.linemodel.VMAS == "Y" ? Color.Blue : Color.Red;
            labelASM.Text = mainPanel.linemodel.ASM == "Y" ? "授权" : "未授权";
            labelASM.ForeColor = mainPanel.linemodel.ASM == "Y" ? Color.Blue : Color.Red;
            labelZXJZJS.Text = mainPanel.linemodel.JZJS_HEAVY == "Y" ? "授权" : "未授权";
            labelZXJZJS.ForeColor = mainPanel.linemodel.JZJS_HEAVY == "Y" ? Color.Blue : Color.Red;
            labelQXJZJS.Text = mainPanel.linemodel.JZJS_LIGHT == "Y" ? "授权" : "未授权";
            labelQXJZJS.ForeColor = mainPanel.linemodel.JZJS_LIGHT == "Y" ? Color.Blue : Color.Red;
            labelSDS.Text = mainPanel.linemodel.SDS == "Y" ? "授权" : "未授权";
            labelSDS.ForeColor = mainPanel.linemodel.SDS == "Y" ? Color.Blue : Color.Red;
            labelBTG.Text = mainPanel.linemodel.ZYJS == "Y" ? "授权" : "未授权";
            labelBTG.ForeColor = mainPanel.linemodel.ZYJS == "Y" ? Color.Blue : Color.Red;

            #endregion

        }
    }
}
