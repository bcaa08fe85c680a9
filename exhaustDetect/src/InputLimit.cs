/*
 * A modal dialog that asks for a positive smoke-opacity limit. ZyjsK holds the entered value only
 * when the dialog closes with DialogResult.OK; otherwise it stays 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace exhaustDetect
{
    /// <summary>
    /// 输入非道路柴油车自由加速不透光烟度限值
    /// </summary>
    public class InputLimit : Form
    {
        private Label label1;
        private TextBox textBoxLimit;
        private Button buttonOK;
        private Label labelTip;

        /// <summary>
        /// 输入的烟度限值(m-1)
        /// </summary>
        public double ZyjsK = 0;

        public InputLimit()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double limit;
            // Blank, non-numeric, zero and negative input are all rejected. The dialog stays open
            // and shows the red tip instead.
            if (!double.TryParse(textBoxLimit.Text.Trim(), out limit) || limit <= 0)
            {
                labelTip.Text = "请输入大于0的数值";
                return;
            }
            ZyjsK = limit;
            // Setting DialogResult before Close makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBoxLimit = new TextBox();
            this.buttonOK = new Button();
            this.labelTip = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5F);
            this.label1.Location = new Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(140, 14);
            this.label1.Text = "烟度限值(m-1)：";
            // 
            // textBoxLimit
            // 
            this.textBoxLimit.Font = new Font("宋体", 12F);
            this.textBoxLimit.Location = new Point(170, 26);
            this.textBoxLimit.Name = "textBoxLimit";
            this.textBoxLimit.Size = new Size(120, 26);
            this.textBoxLimit.TabIndex = 0;
            // 
            // labelTip
            // 
            this.labelTip.AutoSize = true;
            this.labelTip.ForeColor = Color.Red;
            this.labelTip.Location = new Point(30, 64);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new Size(0, 12);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(120, 90);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(100, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // InputLimit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxLimit);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputLimit";
            this.Text = "非道路柴油车限值";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
