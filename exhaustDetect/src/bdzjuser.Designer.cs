namespace exhaustDetect
{
    partial class bdzjuser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxCzy = new System.Windows.Forms.ComboBox();
            this.labelCzy = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxCzy
            // 
            this.comboBoxCzy.FormattingEnabled = true;
            this.comboBoxCzy.Location = new System.Drawing.Point(191, 54);
            this.comboBoxCzy.Name = "comboBoxCzy";
            this.comboBoxCzy.Size = new System.Drawing.Size(155, 26);
            this.comboBoxCzy.TabIndex = 167;
            // 
            // labelCzy
            // 
            this.labelCzy.AutoSize = true;
            this.labelCzy.Location = new System.Drawing.Point(111, 59);
            this.labelCzy.Name = "labelCzy";
            this.labelCzy.Size = new System.Drawing.Size(62, 18);
            this.labelCzy.TabIndex = 166;
            this.labelCzy.Text = "操作员";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(258, 124);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(119, 30);
            this.button1.TabIndex = 168;
            this.button1.Text = "确认";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(133, 124);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(119, 30);
            this.button2.TabIndex = 169;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // bdzjuser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 195);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBoxCzy);
            this.Controls.Add(this.labelCzy);
            this.Name = "bdzjuser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择操作人员";
            this.Load += new System.EventHandler(this.bdzjuser_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboBoxCzy;
        private System.Windows.Forms.Label labelCzy;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
