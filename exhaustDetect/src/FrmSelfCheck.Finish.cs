/*
 * Handles the end of a self-check session on this form. It copies a process data file into a
 * folder named for the current day and reports the line as idle to the networked interface,
 * closing the form only when that report succeeds. It also routes clicks in two grids, either to
 * start a specific check kind through the shared start handler or to open a record dialog, and it
 * disposes designer components.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// The handler is empty, so closing the form sends no line-status upload; that upload
        /// happens only in btFinishSelfCheck_Click.
        /// </summary>
        private void FrmLineState_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


        /// <summary>
        /// 将自检过程数据文件复制到本地按日期归档的目录
        /// </summary>
        /// <param name="csv_path"></param>
        /// <param name="new_name"></param>
        /// <returns></returns>
        private bool CopyFile(string csv_path, string new_name)
        {
            // Any exception from creating the folder or copying the file is caught and turned into
            // false, so callers see only success or failure and never the cause.
            try
            {
                // The folder name is six digits, two each for year, month and day, so every copy
                // made on the same day lands in the same folder.
                string dirPath = @"D:\dataseconds\BdZjProcessData\" + DateTime.Now.ToString("yyMMdd");
                // Because of short-circuit evaluation, createDir runs only when the folder is
                // missing; if it returns false, nothing is copied and the method returns false.
                if (Directory.Exists(dirPath) || ini.INIIO.createDir(dirPath))
                {
                    // Overwrite is true, so copying with the same new_name on the same day
                    // replaces the earlier file instead of throwing.
                    File.Copy(csv_path, dirPath + "\\" + new_name , true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        private void btFinishSelfCheck_Click(object sender, EventArgs e)
        {
            // Nothing happens unless networking is enabled and the mode string matches exactly,
            // and in that case the form stays open.
            if (mainPanel.isNetUsed)
            {
                #region 南华联网
                //南华联网
                if (mainPanel.NetMode == "南华联网V301")
                {
                    // zt starts at 1. A value of 1 after a successful call counts as failure, and
                    // any other value counts as success. msg receives the interface's message
                    // text.
                    int zt = 1;
                    string msg = "";
                    if (mainPanel.nhinterface_new.UploadLineStatus(1, ref zt, ref msg))
                    {
                        if (zt == 1)
                        {
                            MessageBox.Show("上传检测线状态（空闲）失败：" + msg + "\r\n请重试！");
                            return;
                        }
                        else
                        {
                            MessageBox.Show("上传检测线状态（空闲）成功！");

                            // The form closes only on this path; both failure branches return and
                            // leave it open so the user can retry.
                            this.Close();
                            
                        }
                    }
                    else
                    {
                        // Reached when the upload call itself returns false; the message is
                        // whatever msg holds after the call.
                        MessageBox.Show("上传检测线状态（空闲）失败：" + msg + "\r\n请重试！");
                        return;
                    }
                }
                #endregion
            }
        }

        private void dataGridViewBD2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //点击进行操作
            if (e.ColumnIndex == dataGridViewBD2.Columns[6].Index)//全部
            {
                // Each row stores its own ZjKind, from 3 for row 0 up to 8 for row 5, before
                // reusing btStartSelfCheck_Click with this grid's sender and event args. Rows
                // above 5 do nothing.
                switch (e.RowIndex)
                {
                    case 0://临港废气仪单点
                        {
                            //初始化各项变量
                            fqy_ddlow_data = null;
                            fqy_ddhigh_data = null;
                            fqy_ddzero_data = null;
                            dataseconds_fqydd_z = null;
                            dataseconds_fqydd_l = null;
                            dataseconds_fqydd_h = null;
                            ZjKind = 3;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行废气仪单点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    // Unlike row 0, this five-point case clears no stored results before starting.
                    case 1://临港废气仪五点
                        {
                            
                            ZjKind = 4;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行废气仪五点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    case 2://临港nox单点
                        {
                            // As with row 0, only the single-point case clears earlier high and
                            // low results, so values from a previous run do not remain.
                            nox_ddhigh_data = null;
                            nox_ddlow_data = null;
                            dataseconds_noxdd_h = null;
                            dataseconds_noxdd_l = null;
                            ZjKind = 5;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行NOx分析仪单点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    case 3://临港nox五点
                        {
                            ZjKind = 6;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行NOx分析仪五点检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    case 4: //临港废气仪转化效率
                        {
                            ZjKind = 7;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行排气分析仪NOx转化效率检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    case 5://临港nox转化效率
                        {
                            ZjKind = 8;
                            pStatusShow.Visible = true;
                            ChangeLabelText(lbSelfCheckStatus, "准备进行NOx分析仪NOx转化效率检查");
                            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
                            this.btStartSelfCheck_Click(sender, e);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (e.ColumnIndex == dataGridViewBD2.Columns[7].Index)//记录
            {
                // Rows here are offset by 14, so row 0 of this grid reads entry 14 of
                // mainPanel.zjlx and zjlxmc.
                bdzjRecord recordForm = new bdzjRecord(0, mainPanel.zjlx[(e.RowIndex) + 14], mainPanel.zjlxmc[(e.RowIndex) + 14]);
                recordForm.ShowDialog();
            }
        } 
        private void dataGridViewBD_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //点击进行操作
            if (e.ColumnIndex == dataGridViewBD.Columns[7].Index)//记录
            {
                // Row indexes map directly to entries 0 onward of zjlx and zjlxmc; only column 7
                // reacts in this grid.
                bdzjRecord recordForm = new bdzjRecord(0, mainPanel.zjlx[e.RowIndex],mainPanel.zjlxmc[e.RowIndex]);
                recordForm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, meaning a call from
            // Dispose rather than from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
