namespace exhaustDetect
{
    partial class FrmDemarcate
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pStatusShow = new System.Windows.Forms.Panel();
            this.btCannelBD = new System.Windows.Forms.Button();
            this.btStartBD = new System.Windows.Forms.Button();
            this.lbBdStatus = new System.Windows.Forms.Label();
            this.labelJCZMC = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelBTG = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelQXJZJS = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.labelZXJZJS = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.labelSDS = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelASM = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.labelVMAS = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.日常自检 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonCGJCALIB = new System.Windows.Forms.Button();
            this.dataGridViewBD = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridViewBD2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.查询记录 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonUploadCaliDate = new System.Windows.Forms.Button();
            this.btGetBzwz = new System.Windows.Forms.Button();
            this.buttonZKYTCGJZQJC = new System.Windows.Forms.Button();
            this.pStatusShow.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.日常自检.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD2)).BeginInit();
            this.SuspendLayout();
            // 
            // pStatusShow
            // 
            this.pStatusShow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pStatusShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pStatusShow.Controls.Add(this.btCannelBD);
            this.pStatusShow.Controls.Add(this.btStartBD);
            this.pStatusShow.Controls.Add(this.lbBdStatus);
            this.pStatusShow.Location = new System.Drawing.Point(12, 12);
            this.pStatusShow.Name = "pStatusShow";
            this.pStatusShow.Size = new System.Drawing.Size(1060, 100);
            this.pStatusShow.TabIndex = 0;
            this.pStatusShow.Visible = false;
            // 
            // btCannelBD
            // 
            this.btCannelBD.Location = new System.Drawing.Point(560, 52);
            this.btCannelBD.Name = "btCannelBD";
            this.btCannelBD.Size = new System.Drawing.Size(120, 36);
            this.btCannelBD.TabIndex = 2;
            this.btCannelBD.Text = "取 消";
            this.btCannelBD.UseVisualStyleBackColor = true;
            this.btCannelBD.Click += new System.EventHandler(this.btCannelBD_Click);
            // 
            // btStartBD
            // 
            this.btStartBD.Location = new System.Drawing.Point(380, 52);
            this.btStartBD.Name = "btStartBD";
            this.btStartBD.Size = new System.Drawing.Size(120, 36);
            this.btStartBD.TabIndex = 1;
            this.btStartBD.Text = "开 始";
            this.btStartBD.UseVisualStyleBackColor = true;
            this.btStartBD.Click += new System.EventHandler(this.btStartBD_Click);
            // 
            // lbBdStatus
            // 
            this.lbBdStatus.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.lbBdStatus.Location = new System.Drawing.Point(0, 5);
            this.lbBdStatus.Name = "lbBdStatus";
            this.lbBdStatus.Size = new System.Drawing.Size(1058, 40);
            this.lbBdStatus.TabIndex = 0;
            this.lbBdStatus.Text = "正在进行标定";
            this.lbBdStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelJCZMC
            // 
            this.labelJCZMC.AutoSize = true;
            this.labelJCZMC.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.labelJCZMC.Location = new System.Drawing.Point(12, 12);
            this.labelJCZMC.Name = "labelJCZMC";
            this.labelJCZMC.Size = new System.Drawing.Size(90, 20);
            this.labelJCZMC.TabIndex = 1;
            this.labelJCZMC.Text = "检测站";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelBTG);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.labelQXJZJS);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.labelZXJZJS);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.labelSDS);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.labelASM);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.labelVMAS);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Location = new System.Drawing.Point(12, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1060, 56);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检测方法授权";
            // 
            // 检测方法授权：名称标签与授权标签成对排列
            // 
            FrmSelfCheck.SetMethodLabels(this.label15, "VMAS：", this.labelVMAS, 10, 26, 50);
            FrmSelfCheck.SetMethodLabels(this.label17, "ASM：", this.labelASM, 180, 26, 44);
            FrmSelfCheck.SetMethodLabels(this.label19, "双怠速：", this.labelSDS, 340, 26, 56);
            FrmSelfCheck.SetMethodLabels(this.label22, "重型加载减速：", this.labelZXJZJS, 510, 26, 102);
            FrmSelfCheck.SetMethodLabels(this.label23, "轻型加载减速：", this.labelQXJZJS, 700, 26, 102);
            FrmSelfCheck.SetMethodLabels(this.label2, "不透光烟度：", this.labelBTG, 890, 26, 90);
            // 
            // 日常自检
            // 
            this.日常自检.Controls.Add(this.label5);
            this.日常自检.Controls.Add(this.buttonCGJCALIB);
            this.日常自检.Controls.Add(this.dataGridViewBD);
            this.日常自检.Location = new System.Drawing.Point(12, 106);
            this.日常自检.Name = "日常自检";
            this.日常自检.Size = new System.Drawing.Size(1060, 300);
            this.日常自检.TabIndex = 3;
            this.日常自检.TabStop = false;
            this.日常自检.Text = "测功机标定";
            // 
            // dataGridViewBD
            // 
            this.dataGridViewBD.AllowUserToAddRows = false;
            this.dataGridViewBD.AllowUserToDeleteRows = false;
            this.dataGridViewBD.AllowUserToResizeRows = false;
            this.dataGridViewBD.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewBD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column8,
            this.Column4,
            this.Column6,
            this.Column5,
            this.Column10});
            this.dataGridViewBD.Location = new System.Drawing.Point(6, 20);
            this.dataGridViewBD.Name = "dataGridViewBD";
            this.dataGridViewBD.RowHeadersVisible = false;
            this.dataGridViewBD.RowTemplate.Height = 26;
            this.dataGridViewBD.Size = new System.Drawing.Size(1048, 230);
            this.dataGridViewBD.TabIndex = 0;
            this.dataGridViewBD.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBD_CellContentClick);
            FrmSelfCheck.SetColumn(this.Column1, "Column1", "标定项目", 150, true);
            FrmSelfCheck.SetColumn(this.Column2, "Column2", "上次标定时间", 150, true);
            FrmSelfCheck.SetColumn(this.Column3, "Column3", "上次标定结果", 100, true);
            FrmSelfCheck.SetColumn(this.Column8, "Column8", "标定时限", 100, true);
            FrmSelfCheck.SetColumn(this.Column4, "Column4", "剩余时间", 100, true);
            FrmSelfCheck.SetColumn(this.Column6, "Column6", "状态信息", 248, true);
            // 列不设只读（Mono 下只读列的单元格即使设为可写，点击也不改变其值）；各单元格由模板设为只读，
            // 有测功机检测方法授权时 refreshDemarcateData 再放开第0~6行
            FrmSelfCheck.SetColumn(this.Column5, "Column5", "选择", 50, false);
            this.Column5.CellTemplate.ReadOnly = true;
            FrmSelfCheck.SetColumn(this.Column10, "Column10", "查询", 80, false);
            this.Column10.Text = "查询";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 268);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(353, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "勾选需要标定的测功机项目后点击“测功机标定”，查询可查看标定记录";
            // 
            // buttonCGJCALIB
            // 
            this.buttonCGJCALIB.Location = new System.Drawing.Point(904, 258);
            this.buttonCGJCALIB.Name = "buttonCGJCALIB";
            this.buttonCGJCALIB.Size = new System.Drawing.Size(150, 34);
            this.buttonCGJCALIB.TabIndex = 2;
            this.buttonCGJCALIB.Text = "测功机标定";
            this.buttonCGJCALIB.UseVisualStyleBackColor = true;
            this.buttonCGJCALIB.Click += new System.EventHandler(this.buttonRCZJ_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.dataGridViewBD2);
            this.groupBox3.Location = new System.Drawing.Point(12, 412);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1060, 240);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "设备标定";
            // 
            // dataGridViewBD2
            // 
            this.dataGridViewBD2.AllowUserToAddRows = false;
            this.dataGridViewBD2.AllowUserToDeleteRows = false;
            this.dataGridViewBD2.AllowUserToResizeRows = false;
            this.dataGridViewBD2.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBD2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewBD2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBD2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Column9,
            this.dataGridViewTextBoxColumn4,
            this.Column7,
            this.dataGridViewCheckBoxColumn1,
            this.查询记录});
            this.dataGridViewBD2.Location = new System.Drawing.Point(6, 20);
            this.dataGridViewBD2.Name = "dataGridViewBD2";
            this.dataGridViewBD2.RowHeadersVisible = false;
            this.dataGridViewBD2.RowTemplate.Height = 26;
            this.dataGridViewBD2.Size = new System.Drawing.Size(1048, 190);
            this.dataGridViewBD2.TabIndex = 0;
            this.dataGridViewBD2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBD2_CellContentClick);
            FrmSelfCheck.SetColumn(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1", "标定项目", 150, true);
            FrmSelfCheck.SetColumn(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2", "上次标定时间", 150, true);
            FrmSelfCheck.SetColumn(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3", "上次标定结果", 100, true);
            FrmSelfCheck.SetColumn(this.Column9, "Column9", "标定时限", 100, true);
            FrmSelfCheck.SetColumn(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4", "剩余时间", 100, true);
            FrmSelfCheck.SetColumn(this.Column7, "Column7", "状态信息", 218, true);
            FrmSelfCheck.SetColumn(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1", "进入校准", 80, false);
            this.dataGridViewCheckBoxColumn1.Text = "进入校准";
            FrmSelfCheck.SetColumn(this.查询记录, "查询记录", "查询记录", 80, false);
            this.查询记录.Text = "查询";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 218);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(395, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "点击“进入校准”开始该设备的标定，点击“查询”查看该设备的标定记录";
            // 
            // buttonUploadCaliDate
            // 
            this.buttonUploadCaliDate.Location = new System.Drawing.Point(12, 660);
            this.buttonUploadCaliDate.Name = "buttonUploadCaliDate";
            this.buttonUploadCaliDate.Size = new System.Drawing.Size(150, 34);
            this.buttonUploadCaliDate.TabIndex = 5;
            this.buttonUploadCaliDate.Text = "上传标定数据";
            this.buttonUploadCaliDate.UseVisualStyleBackColor = true;
            this.buttonUploadCaliDate.Visible = false;
            // 
            // btGetBzwz
            // 
            this.btGetBzwz.Location = new System.Drawing.Point(172, 660);
            this.btGetBzwz.Name = "btGetBzwz";
            this.btGetBzwz.Size = new System.Drawing.Size(150, 34);
            this.btGetBzwz.TabIndex = 6;
            this.btGetBzwz.Text = "获取标准物质";
            this.btGetBzwz.UseVisualStyleBackColor = true;
            this.btGetBzwz.Visible = false;
            // 
            // buttonZKYTCGJZQJC
            // 
            this.buttonZKYTCGJZQJC.Location = new System.Drawing.Point(332, 660);
            this.buttonZKYTCGJZQJC.Name = "buttonZKYTCGJZQJC";
            this.buttonZKYTCGJZQJC.Size = new System.Drawing.Size(150, 34);
            this.buttonZKYTCGJZQJC.TabIndex = 7;
            this.buttonZKYTCGJZQJC.Text = "测功机周期检查";
            this.buttonZKYTCGJZQJC.UseVisualStyleBackColor = true;
            this.buttonZKYTCGJZQJC.Visible = false;
            // 
            // FrmDemarcate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 706);
            this.Controls.Add(this.pStatusShow);
            this.Controls.Add(this.labelJCZMC);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.日常自检);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonUploadCaliDate);
            this.Controls.Add(this.btGetBzwz);
            this.Controls.Add(this.buttonZKYTCGJZQJC);
            this.Name = "FrmDemarcate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设备标定";
            this.Load += new System.EventHandler(this.FrmDemarcate_Load);
            this.pStatusShow.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.日常自检.ResumeLayout(false);
            this.日常自检.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBD2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
