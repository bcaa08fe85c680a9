/*
 * Archives a calibration data file into a per-day folder and handles clicks on the two calibration
 * grids. Both grid handlers take the item name from column 0 of the clicked row. They turn that
 * name into a record code through mainPanel's name and code tables. They then either open the
 * record dialog or, for the second grid's column 6, show the start button and hand off to the
 * matching device calibration handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace exhaustDetect
{
    public partial class FrmDemarcate : Form
    {
        public delegate void cltt(Label label, string Msg);
        public delegate void cllp(Label L_son, Panel P_father, int Set_width, int Set_height);
        public delegate void ccea(Control control, bool enable, string textStr);
        public delegate void cltc(Label label, string text, Color color);

        /// <summary>
        /// 将标定结果及过程数据文件复制到本地按日期归档的目录
        /// </summary>
        /// <param name="csv_path">原文件</param>
        /// <param name="new_name">归档文件名</param>
        /// <returns></returns>
        private bool CopyFile(string csv_path, string new_name)
        {
            try
            {
                // A new folder is used each day, named by two-digit year, month and day, so files
                // archived on different days never collide.
                string dirPath = @"D:\dataseconds\BdZjProcessData\" + DateTime.Now.ToString("yyMMdd");
                // createDir is only called when the folder is missing; if it reports failure the
                // method returns false without copying.
                if (Directory.Exists(dirPath) || ini.INIIO.createDir(dirPath))
                {
                    // Overwrite is on, so archiving the same name twice on one day replaces the
                    // earlier copy; a missing source throws and ends in the catch below.
                    File.Copy(csv_path, dirPath + "\\" + new_name, true);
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

        /// <summary>
        /// 行对应的标定项目名称
        /// </summary>
        private string CaliItemName(DataGridView grid, int row)
        {
            // The row index must be valid; an empty cell yields an empty string instead of
            // throwing.
            object value = grid.Rows[row].Cells[0].Value;
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 标定项目名称对应的标定记录代码（mainPanel 的标定项目表），没有时为空
        /// </summary>
        private static string CaliCode(string mc)
        {
            // bdlxmc and bdlx are read as parallel tables: the name's index in one gives the code
            // at the same index in the other, and an unknown name gives -1 and so an empty code.
            int i = Array.IndexOf(mainPanel.bdlxmc, mc);
            return i < 0 ? "" : mainPanel.bdlx[i];
        }

        private void dataGridViewBD_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == dataGridViewBD.Columns[7].Index)//查询
            {
                string mc = CaliItemName(dataGridViewBD, e.RowIndex);
                bdzjRecord recordForm = new bdzjRecord(1, CaliCode(mc), mc);
                recordForm.ShowDialog();
            }
        }

        private void dataGridViewBD2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            string mc = CaliItemName(dataGridViewBD2, e.RowIndex);
            string lx = CaliCode(mc);
            if (e.ColumnIndex == dataGridViewBD2.Columns[6].Index)//进入校准
            {
                // 未授权检测方法的设备其校准单元格为只读
                if (dataGridViewBD2.Rows[e.RowIndex].Cells[6].ReadOnly)
                    return;
                // 完成或取消后开始按钮被隐藏，进入校准时重新显示，各入口才能经PerformClick启动
                btStartBD.Visible = true;
                // Codes not listed here, including the empty code, start nothing, although the
                // start button has already been made visible above.
                switch (lx)
                {
                    case "24": buttonFQYBD_Click(sender, e); break;
                    case "25": buttonYDJBD_Click(sender, e); break;
                    case "31": buttonLLJBD_Click(sender, e); break;
                    case "27": buttonQXZBD_Click(sender, e); break;
                    case "33": buttonNOxFxyBD_Click(sender, e); break;
                    default: break;
                }
            }
            else if (e.ColumnIndex == dataGridViewBD2.Columns[7].Index)//查询记录
            {
                bdzjRecord recordForm = new bdzjRecord(1, lx, mc);
                recordForm.ShowDialog();
            }
        }
    }
}
