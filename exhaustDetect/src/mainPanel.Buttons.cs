/*
 * Fills the main window's button panel and opens each function window modally, owned by the main
 * panel. Every click builds a new form, which is disposed when its dialog closes. The start-test
 * button first needs a waiting car to load. Two buttons depend on isNetUsed and NetMode, so
 * loadSettings must have run before addFormButtons.
 */
using System;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class mainPanel
    {
        /// <summary>
        /// 各功能窗体的按钮；OBD选择仅潍坊联网、东软登录仅东软联网时显示
        /// </summary>
        partial void addFormButtons()
        {
            addButton("自检", (sender, e) => showDialog(new FrmSelfCheck()));
            addButton("标定", (sender, e) => showDialog(new FrmDemarcate()));
            addButton("自检标定记录", (sender, e) => showDialog(new demarcateItems()));
            addButton("操作员", (sender, e) => showDialog(new bdzjuser()));
            addButton("开始检测", buttonStartTest_Click);
            if (isNetUsed && NetMode == "潍坊联网")
                addButton("OBD选择", (sender, e) => showDialog(new whOBDselect()));
            if (isNetUsed && NetMode == "东软联网")
                addButton("东软登录", (sender, e) => showDialog(new neusoftUserLogin()));
        }

        /// <summary>
        /// Each button has a fixed 150×60 size, and the FlowLayoutPanel places buttons in the order
        /// they are added.
        /// </summary>
        private void addButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new System.Drawing.Size(150, 60);
            button.Click += click;
            panelButtons.Controls.Add(button);
        }

        private void showDialog(Form form)
        {
            // The using block disposes the form once the modal dialog returns, so a form instance
            // is never shown twice.
            using (form)
                form.ShowDialog(this);
        }

        /// <summary>
        /// 登录一辆待检车辆并打开检测窗体
        /// </summary>
        private void buttonStartTest_Click(object sender, EventArgs e)
        {
            // With no waiting car loaded, the test window is not opened.
            if (!carLogin.loadWaitingCar())
            {
                MessageBox.Show("没有待检车辆");
                return;
            }
            showDialog(new startTest());
        }
    }
}
