/*
 * A login dialog for the networked session: the two combo boxes are filled with operator and
 * driver names from mainPanel, and confirming writes the chosen names and their passwords into
 * mainPanel.nowUser. Cancelling sets mainPanel.isNetUsed to false instead. The caller reads
 * mainPanel after the form closes; the form returns nothing itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace exhaustDetect
{
    public class neusoftUserLogin : Form
    {
        private Label label1;
        private ComboBox comboBoxCZY;
        private Button button1;
        private Button button2;
        private ComboBox comboBoxYCY;
        private Label label2;
        private IContainer components = null;

        public neusoftUserLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lists are added in their stored order and the first entry is preselected. If a list
        /// is empty nothing is selected, its Text stays empty, and OK then refuses to continue.
        /// </summary>
        private void xbUserLogin_Load(object sender, EventArgs e)
        {
            foreach(string x in mainPanel.NeusoftOperatorNameList){
                comboBoxCZY.Items.Add(x);
            }
            if (comboBoxCZY.Items.Count > 0)
            {
                comboBoxCZY.SelectedIndex = 0;
            }
            foreach (string x in mainPanel.NeusoftDriverNameList)
            {
                comboBoxYCY.Items.Add(x);
            }
            if (comboBoxYCY.Items.Count > 0)
            {
                comboBoxYCY.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both boxes keep the default DropDown style, so Text can be a typed name that is not
            // in the list. Only emptiness is checked here.
            if (comboBoxCZY.Text != "" && comboBoxYCY.Text != "")
            {
               
                mainPanel.nowUser.userName = comboBoxCZY.Text;
                // Each password is looked up by the chosen name in mainPanel.Dict_UserPassword,
                // with a literal passed as the third argument for names that have no entry.
                mainPanel.nowUser.userPassword = ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, mainPanel.nowUser.userName,"111111");
                mainPanel.nowUser.ycyuserName = comboBoxYCY.Text;
                mainPanel.nowUser.ycyuserPassword = ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, mainPanel.nowUser.ycyuserName, "111111");
                
                this.Close();
            }
            else
            {
                MessageBox.Show("请选择操作员和引车员");            
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Only Cancel clears isNetUsed. Confirming leaves it unchanged, and so does closing
            // from the title bar.
            mainPanel.isNetUsed = false;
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
            this.label1 = new Label();
            this.comboBoxCZY = new ComboBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.comboBoxYCY = new ComboBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("SimSun", 10.5F);
            this.label1.Location = new Point(122, 64);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(94, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "操作员：";
            // 
            // comboBoxCZY
            // 
            this.comboBoxCZY.Font = new Font("SimSun", 10.5F);
            this.comboBoxCZY.FormattingEnabled = true;
            this.comboBoxCZY.Location = new Point(222, 60);
            this.comboBoxCZY.Margin = new Padding(4);
            this.comboBoxCZY.Name = "comboBoxCZY";
            this.comboBoxCZY.Size = new Size(180, 29);
            this.comboBoxCZY.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new Point(157, 169);
            this.button1.Margin = new Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(112, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(309, 169);
            this.button2.Margin = new Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new Size(112, 34);
            this.button2.TabIndex = 5;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // comboBoxYCY
            // 
            this.comboBoxYCY.Font = new Font("SimSun", 10.5F);
            this.comboBoxYCY.FormattingEnabled = true;
            this.comboBoxYCY.Location = new Point(222, 108);
            this.comboBoxYCY.Margin = new Padding(4);
            this.comboBoxYCY.Name = "comboBoxYCY";
            this.comboBoxYCY.Size = new Size(180, 29);
            this.comboBoxYCY.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("SimSun", 10.5F);
            this.label2.Location = new Point(122, 112);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(94, 21);
            this.label2.TabIndex = 6;
            this.label2.Text = "引车员：";
            // 
            // neusoftUserLogin
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(582, 264);
            this.Controls.Add(this.comboBoxYCY);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBoxCZY);
            this.Controls.Add(this.label1);
            this.Margin = new Padding(4);
            this.Name = "neusoftUserLogin";
            this.Text = "联网登录";
            this.Load += new EventHandler(this.xbUserLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
