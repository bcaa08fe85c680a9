using System;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class mainPanel
    {
        private Button buttonSelfCheck;
        private Button buttonDemarcate;
        private Button buttonRecords;
        private Button buttonOperator;
        private Button buttonStartTest;
        private Button buttonWfOBD;
        private Button buttonNeusoftLogin;

        /// <summary>
        /// 各功能窗体的按钮；OBD选择仅潍坊联网、东软登录仅东软联网时显示
        /// </summary>
        partial void addFormButtons()
        {
            buttonSelfCheck = addButton("自检", buttonSelfCheck_Click);
            buttonDemarcate = addButton("标定", buttonDemarcate_Click);
            buttonRecords = addButton("自检标定记录", buttonRecords_Click);
            buttonOperator = addButton("操作员", buttonOperator_Click);
            buttonStartTest = addButton("开始检测", buttonStartTest_Click);
            if (isNetUsed && NetMode == "潍坊联网")
                buttonWfOBD = addButton("OBD选择", buttonWfOBD_Click);
            if (isNetUsed && NetMode == "东软联网")
                buttonNeusoftLogin = addButton("东软登录", buttonNeusoftLogin_Click);
        }

        private Button addButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new System.Drawing.Size(150, 60);
            button.Click += click;
            panelButtons.Controls.Add(button);
            return button;
        }

        private void buttonSelfCheck_Click(object sender, EventArgs e)
        {
            using (FrmSelfCheck form = new FrmSelfCheck())
                form.ShowDialog(this);
        }

        private void buttonDemarcate_Click(object sender, EventArgs e)
        {
            using (FrmDemarcate form = new FrmDemarcate())
                form.ShowDialog(this);
        }

        private void buttonRecords_Click(object sender, EventArgs e)
        {
            using (demarcateItems form = new demarcateItems())
                form.ShowDialog(this);
        }

        private void buttonOperator_Click(object sender, EventArgs e)
        {
            using (bdzjuser form = new bdzjuser())
                form.ShowDialog(this);
        }

        /// <summary>
        /// 登录一辆待检车辆并打开检测窗体
        /// </summary>
        private void buttonStartTest_Click(object sender, EventArgs e)
        {
            if (!carLogin.loadWaitingCar())
            {
                MessageBox.Show("没有待检车辆");
                return;
            }
            using (startTest form = new startTest())
                form.ShowDialog(this);
        }

        private void buttonWfOBD_Click(object sender, EventArgs e)
        {
            using (whOBDselect form = new whOBDselect())
                form.ShowDialog(this);
        }

        private void buttonNeusoftLogin_Click(object sender, EventArgs e)
        {
            using (neusoftUserLogin form = new neusoftUserLogin())
                form.ShowDialog(this);
        }
    }
}
