/*
 * Starts the daily equipment check and prepares its inputs. The button handler sets ZjKind, shows
 * the status panel and then calls the start-button handler directly. get_RCJC_Parameter turns the
 * checkboxes of dataGridViewBD into a comma-separated argument string. uploadZjDataToNet only
 * writes a log line, and only when networking is on.
 */
using System;
using System.Collections.Generic;

namespace exhaustDetect
{
    public partial class FrmSelfCheck
    {
        /// <summary>
        /// 日常检查入口：与预热一样先显示状态面板，再交给开始按钮的处理
        /// </summary>
        private void buttonZJ_Click(object sender, EventArgs e)
        {
            // ZjKind is assigned before btStartSelfCheck_Click is called, so the value is already
            // in place when that shared handler runs.
            ZjKind = 2;
            pStatusShow.Visible = true;
            ChangeLabelText(lbSelfCheckStatus, "准备进行设备日常检查");
            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
            btStartSelfCheck_Click(sender, e);
        }

        /// <summary>
        /// 日常检查子程序的参数：日常自检表每一行“需检查”列的勾选情况，按行序以逗号分隔（1 勾选，0 未勾选）
        /// </summary>
        private string get_RCJC_Parameter()
        {
            List<string> items = new List<string>();
            for (int i = 0; i < dataGridViewBD.Rows.Count; i++)
            {
                object value = dataGridViewBD.Rows[i].Cells[6].Value;
                // Any cell value that is not a true bool becomes "0", including null. Example:
                // three rows checked, unchecked, checked give "1,0,1". An empty grid gives an
                // empty string.
                items.Add(value is bool && (bool)value ? "1" : "0");
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// 自检数据联网上传：各项目的结果已在各自的保存方法中按联网模式上传，此处记录本次上传结束
        /// </summary>
        private void uploadZjDataToNet()
        {
            if (mainPanel.isNetUsed)
            {
                ini.INIIO.saveLogInf("联网信息：" + mainPanel.NetMode + " 本次自检数据上传结束");
            }
        }
    }
}
