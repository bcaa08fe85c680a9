namespace exhaustDetect
{
    partial class FrmSelfCheck
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.pStatusShow = new System.Windows.Forms.Panel();
            this.lbSelfCheckStatus = new System.Windows.Forms.Label();
            this.btFinishSelfCheck = new System.Windows.Forms.Button();
            this.btn_up = new System.Windows.Forms.Button();
            this.btn_down = new System.Windows.Forms.Button();
            this.btn_conpare = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pStatusShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // pStatusShow
            // 
            this.pStatusShow.BackColor = System.Drawing.Color.Transparent;
            this.pStatusShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pStatusShow.Controls.Add(this.lbSelfCheckStatus);
            this.pStatusShow.Location = new System.Drawing.Point(15, 40);
            this.pStatusShow.Name = "pStatusShow";
            this.pStatusShow.Size = new System.Drawing.Size(352, 31);
            this.pStatusShow.TabIndex = 9;
            this.pStatusShow.Visible = false;
            // 
            // lbSelfCheckStatus
            // 
            this.lbSelfCheckStatus.AutoSize = true;
            this.lbSelfCheckStatus.Location = new System.Drawing.Point(64, 11);
            this.lbSelfCheckStatus.Name = "lbSelfCheckStatus";
            this.lbSelfCheckStatus.Size = new System.Drawing.Size(77, 12);
            this.lbSelfCheckStatus.TabIndex = 0;
            this.lbSelfCheckStatus.Text = "正在进行自检";
            // 
            // btFinishSelfCheck
            // 
            this.btFinishSelfCheck.Location = new System.Drawing.Point(359, 155);
            this.btFinishSelfCheck.Name = "btFinishSelfCheck";
            this.btFinishSelfCheck.Size = new System.Drawing.Size(133, 52);
            this.btFinishSelfCheck.TabIndex = 10;
            this.btFinishSelfCheck.Text = "全部自检完成";
            this.btFinishSelfCheck.UseVisualStyleBackColor = true;
            this.btFinishSelfCheck.Visible = false;
            this.btFinishSelfCheck.Click += new System.EventHandler(this.btFinishSelfCheck_Click);
            // 
            // btn_up
            // 
            this.btn_up.Font = new System.Drawing.Font("SimSun", 36F);
            this.btn_up.Location = new System.Drawing.Point(15, 78);
            this.btn_up.Name = "btn_up";
            this.btn_up.Size = new System.Drawing.Size(116, 107);
            this.btn_up.TabIndex = 26;
            this.btn_up.Text = "↑";
            this.btn_up.UseVisualStyleBackColor = true;
            this.btn_up.Click += new System.EventHandler(this.btn_up_Click);
            // 
            // btn_down
            // 
            this.btn_down.Font = new System.Drawing.Font("SimSun", 36F);
            this.btn_down.Location = new System.Drawing.Point(251, 78);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new System.Drawing.Size(116, 107);
            this.btn_down.TabIndex = 27;
            this.btn_down.Text = "↓";
            this.btn_down.UseVisualStyleBackColor = true;
            this.btn_down.Click += new System.EventHandler(this.btn_down_Click);
            // 
            // btn_conpare
            // 
            this.btn_conpare.Font = new System.Drawing.Font("SimSun", 20F);
            this.btn_conpare.Location = new System.Drawing.Point(137, 91);
            this.btn_conpare.Name = "btn_conpare";
            this.btn_conpare.Size = new System.Drawing.Size(108, 80);
            this.btn_conpare.TabIndex = 28;
            this.btn_conpare.Text = "对比";
            this.btn_conpare.UseVisualStyleBackColor = true;
            this.btn_conpare.Click += new System.EventHandler(this.btn_conpare_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
            this.label1.Location = new System.Drawing.Point(32, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 24);
            this.label1.TabIndex = 29;
            this.label1.Text = "请确定调取联网实时结果";
            // 
            // FrmSelfCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(504, 219);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_conpare);
            this.Controls.Add(this.btn_down);
            this.Controls.Add(this.btn_up);
            this.Controls.Add(this.btFinishSelfCheck);
            this.Controls.Add(this.pStatusShow);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSelfCheck";
            this.Opacity = 0.8D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传工况数据";
            this.Load += new System.EventHandler(this.FrmLineState_Load);
            this.pStatusShow.ResumeLayout(false);
            this.pStatusShow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pStatusShow;
        private System.Windows.Forms.Label lbSelfCheckStatus;
        private System.Windows.Forms.Button btFinishSelfCheck;
        private System.Windows.Forms.Button btn_up;
        private System.Windows.Forms.Button btn_down;
        private System.Windows.Forms.Button btn_conpare;
        private System.Windows.Forms.Label label1;
    }
}
