/*
 * Shows a DataTable it is given in a read-only grid that fills the form. Nothing is edited, saved
 * or kept after the form closes.
 */
using System.Data;
using System.Windows.Forms;

namespace exhaustDetect
{
    /// <summary>
    /// 显示一条自检或标定记录的逐秒过程数据
    /// </summary>
    public class FrmBdZjProcessData : Form
    {
        private DataGridView dataGridViewProcess;

        /// <summary>
        /// The grid is built and configured in code, with no designer file.
        /// </summary>
        public FrmBdZjProcessData(DataTable dt)
        {
            this.dataGridViewProcess = new DataGridView();
            this.dataGridViewProcess.AllowUserToAddRows = false;
            this.dataGridViewProcess.AllowUserToDeleteRows = false;
            this.dataGridViewProcess.ReadOnly = true;
            this.dataGridViewProcess.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewProcess.Dock = DockStyle.Fill;
            this.dataGridViewProcess.Name = "dataGridViewProcess";
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridViewProcess);
            this.Name = "FrmBdZjProcessData";
            this.Text = "过程数据";
            // The table is bound last, after the grid is set up and added, so the columns come
            // from the table as it is when passed in.
            this.dataGridViewProcess.DataSource = dt;
        }
    }
}
