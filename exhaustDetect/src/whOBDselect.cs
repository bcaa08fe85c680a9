/*
 * A dialog for picking an OBD instrument and an inspector from mainPanel.wfobdequip.info and
 * mainPanel.wfobdstaff.info. On confirm it copies the zj of each chosen entry into
 * mainPanel.wffxyid and mainPanel.wfjcrid and sets mainPanel.wfobdsure. If the form is closed any
 * other way, those fields are left untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace exhaustDetect
{
    public class whOBDselect : Form
    {
        private Button button1;
        private Label label1;
        private ComboBox comboBoxOBDXH;
        private ComboBox comboBoxOBDJCR;
        private Label label2;
        private IContainer components = null;

        public whOBDselect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both lists are filled only when the equipment info is non-null. The staff list is read
        /// inside the same check.
        /// </summary>
        private void whOBDselect_Load(object sender, EventArgs e)
        {
            //读取OBD设备列表及人员列表
            if (mainPanel.wfobdequip.info != null)
            {
                foreach (VeltaDex.WfOBDxh m in mainPanel.wfobdequip.info)
                    comboBoxOBDXH.Items.Add(m.mc);
                foreach (VeltaDex.WfOBDPerson n in mainPanel.wfobdstaff.info)
                    comboBoxOBDJCR.Items.Add(n.mc);
                //正常下不应为空，就将选项1默认为选中
                if(comboBoxOBDXH.Items.Count>0) comboBoxOBDXH.SelectedIndex = 0;
                if (comboBoxOBDJCR.Items.Count > 0) comboBoxOBDJCR.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (comboBoxOBDJCR.Text == "")
            {
                MessageBox.Show("请选择OBD检测人员");
                return;
            }
            if (comboBoxOBDXH.Text == "")
            {
                MessageBox.Show("请选择OBD检测仪");
                return;
            }
            //赋值  
            int jcrindex = comboBoxOBDJCR.SelectedIndex;
            int xhindex= comboBoxOBDXH.SelectedIndex;
            // These indices are valid because both boxes use DropDownList, so a non-empty Text
            // means an item is selected. The items were also added in the same order as info, so
            // each index maps straight to its entry.
            mainPanel.wffxyid = mainPanel.wfobdequip.info[xhindex].zj;
            mainPanel.wfjcrid = mainPanel.wfobdstaff.info[jcrindex].zj;
            mainPanel.wfobdsure = true;//返回true，表示赋值OK
            this.Close();
        }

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
            this.button1 = new Button();
            this.label1 = new Label();
            this.comboBoxOBDXH = new ComboBox();
            this.comboBoxOBDJCR = new ComboBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new Font("宋体", 10.5F);
            this.button1.Location = new Point(172, 127);
            this.button1.Margin = new Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 32);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5F);
            this.label1.Location = new Point(43, 32);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "OBD检测仪";
            // 
            // comboBoxOBDXH
            // 
            this.comboBoxOBDXH.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOBDXH.Font = new Font("宋体", 12F);
            this.comboBoxOBDXH.FormattingEnabled = true;
            this.comboBoxOBDXH.Location = new Point(138, 29);
            this.comboBoxOBDXH.Name = "comboBoxOBDXH";
            this.comboBoxOBDXH.Size = new Size(243, 24);
            this.comboBoxOBDXH.TabIndex = 5;
            // 
            // comboBoxOBDJCR
            // 
            this.comboBoxOBDJCR.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOBDJCR.Font = new Font("宋体", 12F);
            this.comboBoxOBDJCR.FormattingEnabled = true;
            this.comboBoxOBDJCR.Location = new Point(138, 68);
            this.comboBoxOBDJCR.Name = "comboBoxOBDJCR";
            this.comboBoxOBDJCR.Size = new Size(243, 24);
            this.comboBoxOBDJCR.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5F);
            this.label2.Location = new Point(43, 71);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "OBD检测人员";
            // 
            // whOBDselect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(447, 179);
            this.Controls.Add(this.comboBoxOBDJCR);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxOBDXH);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "whOBDselect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请选择OBD仪器及检测人员";
            this.Load += new EventHandler(this.whOBDselect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
