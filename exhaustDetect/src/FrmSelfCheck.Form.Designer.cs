using System.Drawing;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class FrmSelfCheck
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法：创建 FrmSelfCheck.cs 声明的控件（检测线授权情况、日常自检表、分析仪检查表、状态面板）并连接已有的事件处理
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.labelJCZMC = new Label();
            this.label2 = new Label();
            this.labelVMAS = new Label();
            this.label15 = new Label();
            this.labelASM = new Label();
            this.label17 = new Label();
            this.labelSDS = new Label();
            this.label19 = new Label();
            this.labelZXJZJS = new Label();
            this.label22 = new Label();
            this.labelQXJZJS = new Label();
            this.label23 = new Label();
            this.labelBTG = new Label();
            this.日常自检 = new GroupBox();
            this.dataGridViewBD = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewCheckBoxColumn();
            this.Column10 = new DataGridViewButtonColumn();
            this.label4 = new Label();
            this.buttonYR = new Button();
            this.label5 = new Label();
            this.buttonZJ = new Button();
            this.groupBox3 = new GroupBox();
            this.dataGridViewBD2 = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewButtonColumn();
            this.Column11 = new DataGridViewButtonColumn();
            this.pStatusShow = new Panel();
            this.lbSelfCheckStatus = new Label();
            this.btStartSelfCheck = new Button();
            this.btCannelSelfCheck = new Button();
            this.btFinishSelfCheck = new Button();
            this.groupBox1.SuspendLayout();
            this.日常自检.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD2)).BeginInit();
            this.pStatusShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelJCZMC);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.labelVMAS);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.labelASM);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.labelSDS);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.labelZXJZJS);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.labelQXJZJS);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.labelBTG);
            this.groupBox1.Location = new Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(984, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检测线信息";
            // 
            // labelJCZMC
            // 
            this.labelJCZMC.AutoSize = true;
            this.labelJCZMC.Font = new Font("SimSun", 12F, FontStyle.Bold);
            this.labelJCZMC.Location = new Point(10, 18);
            this.labelJCZMC.Name = "labelJCZMC";
            this.labelJCZMC.Size = new Size(120, 16);
            this.labelJCZMC.TabIndex = 0;
            this.labelJCZMC.Text = "检测站";
            // 
            // 检测方法授权：名称标签与授权标签成对排列
            // 
            SetMethodLabels(this.label2, "VMAS：", this.labelVMAS, 10);
            SetMethodLabels(this.label15, "ASM：", this.labelASM, 170);
            SetMethodLabels(this.label17, "双怠速：", this.labelSDS, 330);
            SetMethodLabels(this.label19, "重型加载减速：", this.labelZXJZJS, 490);
            SetMethodLabels(this.label22, "轻型加载减速：", this.labelQXJZJS, 650);
            SetMethodLabels(this.label23, "不透光：", this.labelBTG, 810);
            // 
            // 日常自检
            // 
            this.日常自检.Controls.Add(this.dataGridViewBD);
            this.日常自检.Controls.Add(this.label4);
            this.日常自检.Controls.Add(this.buttonYR);
            this.日常自检.Controls.Add(this.label5);
            this.日常自检.Controls.Add(this.buttonZJ);
            this.日常自检.Location = new Point(8, 78);
            this.日常自检.Name = "日常自检";
            this.日常自检.Size = new Size(984, 390);
            this.日常自检.TabIndex = 1;
            this.日常自检.TabStop = false;
            this.日常自检.Text = "日常自检";
            // 
            // dataGridViewBD
            // 
            this.dataGridViewBD.AllowUserToAddRows = false;
            this.dataGridViewBD.AllowUserToDeleteRows = false;
            this.dataGridViewBD.AllowUserToResizeRows = false;
            this.dataGridViewBD.BackgroundColor = Color.White;
            this.dataGridViewBD.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBD.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column8,
            this.Column4,
            this.Column6,
            this.Column5,
            this.Column10});
            this.dataGridViewBD.Location = new Point(6, 18);
            this.dataGridViewBD.MultiSelect = false;
            this.dataGridViewBD.Name = "dataGridViewBD";
            this.dataGridViewBD.RowHeadersVisible = false;
            this.dataGridViewBD.RowTemplate.Height = 22;
            this.dataGridViewBD.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBD.Size = new Size(820, 366);
            this.dataGridViewBD.TabIndex = 0;
            this.dataGridViewBD.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewBD_CellContentClick);
            SetColumn(this.Column1, "Column1", "自检项目", 170, true);
            SetColumn(this.Column2, "Column2", "上次检查时间", 140, true);
            SetColumn(this.Column3, "Column3", "上次结果", 70, true);
            SetColumn(this.Column8, "Column8", "时限", 60, true);
            SetColumn(this.Column4, "Column4", "剩余时间", 90, true);
            SetColumn(this.Column6, "Column6", "说明", 150, true);
            SetColumn(this.Column5, "Column5", "需检查", 60, false);
            SetColumn(this.Column10, "Column10", "记录", 60, false);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(836, 30);
            this.label4.Name = "label4";
            this.label4.Size = new Size(96, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "测功机等设备预热";
            // 
            // buttonYR
            // 
            this.buttonYR.Location = new Point(836, 50);
            this.buttonYR.Name = "buttonYR";
            this.buttonYR.Size = new Size(140, 40);
            this.buttonYR.TabIndex = 2;
            this.buttonYR.Text = "预 热";
            this.buttonYR.UseVisualStyleBackColor = true;
            this.buttonYR.Click += new System.EventHandler(this.buttonYR_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(836, 110);
            this.label5.Name = "label5";
            this.label5.Size = new Size(96, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "设备日常检查";
            // 
            // buttonZJ
            // 
            this.buttonZJ.Location = new Point(836, 130);
            this.buttonZJ.Name = "buttonZJ";
            this.buttonZJ.Size = new Size(140, 40);
            this.buttonZJ.TabIndex = 4;
            this.buttonZJ.Text = "日常检查";
            this.buttonZJ.UseVisualStyleBackColor = true;
            this.buttonZJ.Click += new System.EventHandler(this.buttonZJ_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridViewBD2);
            this.groupBox3.Location = new Point(8, 472);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(984, 190);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分析仪检查";
            // 
            // dataGridViewBD2
            // 
            this.dataGridViewBD2.AllowUserToAddRows = false;
            this.dataGridViewBD2.AllowUserToDeleteRows = false;
            this.dataGridViewBD2.AllowUserToResizeRows = false;
            this.dataGridViewBD2.BackgroundColor = Color.White;
            this.dataGridViewBD2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBD2.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Column9,
            this.dataGridViewTextBoxColumn4,
            this.Column7,
            this.dataGridViewCheckBoxColumn1,
            this.Column11});
            this.dataGridViewBD2.Location = new Point(6, 18);
            this.dataGridViewBD2.MultiSelect = false;
            this.dataGridViewBD2.Name = "dataGridViewBD2";
            this.dataGridViewBD2.ReadOnly = true;
            this.dataGridViewBD2.RowHeadersVisible = false;
            this.dataGridViewBD2.RowTemplate.Height = 22;
            this.dataGridViewBD2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBD2.Size = new Size(970, 166);
            this.dataGridViewBD2.TabIndex = 0;
            this.dataGridViewBD2.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewBD2_CellContentClick);
            SetColumn(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1", "检查项目", 220, false);
            SetColumn(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2", "上次检查时间", 140, false);
            SetColumn(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3", "上次结果", 70, false);
            SetColumn(this.Column9, "Column9", "时限", 60, false);
            SetColumn(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4", "剩余时间", 90, false);
            SetColumn(this.Column7, "Column7", "说明", 170, false);
            SetColumn(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1", "操作", 100, false);
            SetColumn(this.Column11, "Column11", "记录", 60, false);
            // 
            // pStatusShow
            // 
            this.pStatusShow.BorderStyle = BorderStyle.FixedSingle;
            this.pStatusShow.Controls.Add(this.lbSelfCheckStatus);
            this.pStatusShow.Controls.Add(this.btStartSelfCheck);
            this.pStatusShow.Controls.Add(this.btCannelSelfCheck);
            this.pStatusShow.Location = new Point(8, 666);
            this.pStatusShow.Name = "pStatusShow";
            this.pStatusShow.Size = new Size(780, 68);
            this.pStatusShow.TabIndex = 3;
            this.pStatusShow.Visible = false;
            // 
            // lbSelfCheckStatus
            // 
            this.lbSelfCheckStatus.AutoSize = true;
            this.lbSelfCheckStatus.Font = new Font("SimSun", 14F, FontStyle.Bold);
            this.lbSelfCheckStatus.ForeColor = Color.Blue;
            this.lbSelfCheckStatus.Location = new Point(300, 5);
            this.lbSelfCheckStatus.Name = "lbSelfCheckStatus";
            this.lbSelfCheckStatus.Size = new Size(0, 19);
            this.lbSelfCheckStatus.TabIndex = 0;
            // 
            // btStartSelfCheck
            // 
            this.btStartSelfCheck.Location = new Point(560, 30);
            this.btStartSelfCheck.Name = "btStartSelfCheck";
            this.btStartSelfCheck.Size = new Size(100, 32);
            this.btStartSelfCheck.TabIndex = 1;
            this.btStartSelfCheck.Text = "开 始";
            this.btStartSelfCheck.UseVisualStyleBackColor = true;
            this.btStartSelfCheck.Visible = false;
            this.btStartSelfCheck.Click += new System.EventHandler(this.btStartSelfCheck_Click);
            // 
            // btCannelSelfCheck（无处理方法，不显示）
            // 
            this.btCannelSelfCheck.Location = new Point(670, 30);
            this.btCannelSelfCheck.Name = "btCannelSelfCheck";
            this.btCannelSelfCheck.Size = new Size(100, 32);
            this.btCannelSelfCheck.TabIndex = 2;
            this.btCannelSelfCheck.Text = "取 消";
            this.btCannelSelfCheck.UseVisualStyleBackColor = true;
            this.btCannelSelfCheck.Visible = false;
            // 
            // btFinishSelfCheck
            // 
            this.btFinishSelfCheck.Location = new Point(800, 680);
            this.btFinishSelfCheck.Name = "btFinishSelfCheck";
            this.btFinishSelfCheck.Size = new Size(190, 40);
            this.btFinishSelfCheck.TabIndex = 4;
            this.btFinishSelfCheck.Text = "全部自检完成";
            this.btFinishSelfCheck.UseVisualStyleBackColor = true;
            this.btFinishSelfCheck.Visible = false;
            this.btFinishSelfCheck.Click += new System.EventHandler(this.btFinishSelfCheck_Click);
            // 
            // FrmSelfCheck
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1000, 740);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.日常自检);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pStatusShow);
            this.Controls.Add(this.btFinishSelfCheck);
            this.Name = "FrmSelfCheck";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设备自检";
            this.FormClosing += new FormClosingEventHandler(this.FrmLineState_FormClosing);
            this.Load += new System.EventHandler(this.FrmLineState_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.日常自检.ResumeLayout(false);
            this.日常自检.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD2)).EndInit();
            this.pStatusShow.ResumeLayout(false);
            this.pStatusShow.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设置一对检测方法标签：名称标签在前，授权标签（授权/未授权）紧随其后
        /// </summary>
        internal static void SetMethodLabels(Label name, string text, Label value, int x, int y = 46, int gap = 90)
        {
            name.AutoSize = true;
            name.Location = new Point(x, y);
            name.Name = text;
            name.Text = text;
            value.AutoSize = true;
            value.Location = new Point(x + gap, y);
            value.Text = "未授权";
        }

        /// <summary>
        /// 设置表格列的名称、标题、宽度，readOnly 时设为只读
        /// </summary>
        internal static void SetColumn(DataGridViewColumn column, string name, string header, int width, bool readOnly)
        {
            column.HeaderText = header;
            column.Name = name;
            if (readOnly)
                column.ReadOnly = true;
            column.Width = width;
        }

        #endregion
    }
}
