namespace exhaustDetect
{
    partial class startTest
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelXZ = new System.Windows.Forms.Panel();
            this.labelXZ = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCamera = new System.Windows.Forms.Panel();
            this.pictureBoxFrontCamera = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackCamera = new System.Windows.Forms.PictureBox();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelAutoPrint = new System.Windows.Forms.Label();
            this.checkBoxUseOBDData = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.panelXZ.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackCamera)).BeginInit();
            this.panelStatus.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(860, 50);
            this.panel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(330, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "请确认车辆信息";
            // 
            // panelXZ
            // 
            this.panelXZ.Controls.Add(this.labelXZ);
            this.panelXZ.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelXZ.Location = new System.Drawing.Point(0, 50);
            this.panelXZ.Name = "panelXZ";
            this.panelXZ.Size = new System.Drawing.Size(860, 36);
            this.panelXZ.TabIndex = 1;
            // 
            // labelXZ
            // 
            this.labelXZ.AutoSize = true;
            this.labelXZ.Font = new System.Drawing.Font("宋体", 12F);
            this.labelXZ.Location = new System.Drawing.Point(330, 10);
            this.labelXZ.Name = "labelXZ";
            this.labelXZ.Size = new System.Drawing.Size(72, 16);
            this.labelXZ.TabIndex = 0;
            this.labelXZ.Text = "车辆限值：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelCamera);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 86);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(860, 360);
            this.panel1.TabIndex = 2;
            // 
            // panelCamera
            // 
            this.panelCamera.Controls.Add(this.pictureBoxFrontCamera);
            this.panelCamera.Controls.Add(this.pictureBoxBackCamera);
            this.panelCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCamera.Location = new System.Drawing.Point(0, 0);
            this.panelCamera.Name = "panelCamera";
            this.panelCamera.Size = new System.Drawing.Size(860, 360);
            this.panelCamera.TabIndex = 0;
            // 
            // pictureBoxFrontCamera
            // 
            this.pictureBoxFrontCamera.BackColor = System.Drawing.Color.Black;
            this.pictureBoxFrontCamera.Location = new System.Drawing.Point(10, 5);
            this.pictureBoxFrontCamera.Name = "pictureBoxFrontCamera";
            this.pictureBoxFrontCamera.Size = new System.Drawing.Size(415, 350);
            this.pictureBoxFrontCamera.TabIndex = 0;
            this.pictureBoxFrontCamera.TabStop = false;
            // 
            // pictureBoxBackCamera
            // 
            this.pictureBoxBackCamera.BackColor = System.Drawing.Color.Black;
            this.pictureBoxBackCamera.Location = new System.Drawing.Point(435, 5);
            this.pictureBoxBackCamera.Name = "pictureBoxBackCamera";
            this.pictureBoxBackCamera.Size = new System.Drawing.Size(415, 350);
            this.pictureBoxBackCamera.TabIndex = 1;
            this.pictureBoxBackCamera.TabStop = false;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.labelStatus);
            this.panelStatus.Controls.Add(this.labelAutoPrint);
            this.panelStatus.Controls.Add(this.checkBoxUseOBDData);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(0, 446);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(860, 30);
            this.panelStatus.TabIndex = 3;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(10, 9);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(53, 12);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "等待检测";
            // 
            // labelAutoPrint
            // 
            this.labelAutoPrint.AutoSize = true;
            this.labelAutoPrint.Location = new System.Drawing.Point(400, 9);
            this.labelAutoPrint.Name = "labelAutoPrint";
            this.labelAutoPrint.Size = new System.Drawing.Size(113, 12);
            this.labelAutoPrint.TabIndex = 1;
            this.labelAutoPrint.Text = "自动打印功能已关闭";
            // 
            // checkBoxUseOBDData
            // 
            this.checkBoxUseOBDData.AutoSize = true;
            this.checkBoxUseOBDData.Enabled = false;
            this.checkBoxUseOBDData.Location = new System.Drawing.Point(740, 7);
            this.checkBoxUseOBDData.Name = "checkBoxUseOBDData";
            this.checkBoxUseOBDData.Size = new System.Drawing.Size(96, 16);
            this.checkBoxUseOBDData.TabIndex = 2;
            this.checkBoxUseOBDData.Text = "进行OBD检查";
            this.checkBoxUseOBDData.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 476);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(860, 44);
            this.panel2.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 36);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(120, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 36);
            this.button2.TabIndex = 3;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(230, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 36);
            this.button3.TabIndex = 4;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(438, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(120, 36);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "开始检测";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("宋体", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(730, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 36);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "退出";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // startTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 520);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelXZ);
            this.Controls.Add(this.panel4);
            this.Name = "startTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "开始检测";
            this.Load += new System.EventHandler(this.startTest_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelXZ.ResumeLayout(false);
            this.panelXZ.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelCamera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackCamera)).EndInit();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
