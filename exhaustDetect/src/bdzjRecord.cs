/*
 * A Windows form that queries self-check or calibration records for a date range through
 * demarcateControl, shows them in dataGridView1 with column labels and visibility chosen by a type
 * code, and writes either the visible grid or one record's parsed process data to CSV files in a
 * relative bk folder. The constructor fixes the mode, the type code and the title.
 * demarcateItems_Load sets a one-month range and runs button1_Click, which sets is_selfcheck
 * before it queries. The two context-menu handlers and GetProcessData read that flag, so process
 * data is fetched and parsed in the mode of the last query. Those handlers take the ID of the
 * grid's current row, fetch the raw process record, and pass its first row to GetProcessData.
 * GetProcessData splits the record's comma-joined fields into a table whose columns depend on the
 * mode and the type code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SYS_DAL;

namespace exhaustDetect
{
    public partial class bdzjRecord : Form
    {
        Dictionary<string, string> dicZjItem = new Dictionary<string, string>();
        Dictionary<string, string> dicCaliItem = new Dictionary<string, string>();
        /// <summary>
        /// The form's one query object. Every data read in this file goes through it, both the
        /// record lists and the per-record process data.
        /// </summary>
        demarcateControl demarcatecontrol = new demarcateControl();
        /// <summary>
        /// Holds the most recent self-check table, including the limit columns added after the
        /// query. Only the self-check branch of button1_Click assigns it.
        /// </summary>
        DataTable dt_logs = null;
        /// <summary>
        /// Form-level table. The two context-menu handlers and GetProcessData each declare a local
        /// of the same name and work on that local, so this field is not set by them.
        /// </summary>
        DataTable dt_process = null;

        /// <summary>
        /// Chooses the process-data query in the two context-menu handlers and the layout in
        /// GetProcessData. It starts true.
        /// </summary>
        bool is_selfcheck = true;
        int select_index = -1;

        /// <summary>
        /// Type code from the caller, such as "11_h", "2cy" or "45". Both exact comparisons and
        /// substring tests read it, so a code containing "12_", "13_" or "14_" falls into those
        /// groups.
        /// </summary>
        string searchLx = "";
        /// <summary>
        /// 0 selects self-check records; any other value selects calibration records.
        /// </summary>
        int searchZJOrBD = 0;
        /// <summary>
        /// Used as the window title and as the start of both export file names.
        /// </summary>
        string searchMc = "";

        /// <summary>
        /// A zjorbk of 0 opens the self-check view; any other value opens the calibration view. lx
        /// is the type code that picks the query, the column labels and the process layout. mc
        /// becomes the window title and the prefix of both export file names.
        /// </summary>
        public bdzjRecord(int zjorbk, string lx,string mc)
        {
            // The three stored values do not change after construction. button1_Click,
            // GetProcessData and both export handlers read them on every call instead of taking
            // parameters.
            searchZJOrBD = zjorbk;
            searchLx = lx;
            searchMc = mc;
            // InitializeComponent builds the designer controls, including dataGridView1 and both
            // date pickers, so no code that touches them can run before this call.
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer's default title.
            this.Text = searchMc;
        }

        /// <summary>
        /// Sets the default date range and runs the first query, so the grid is filled before the
        /// user clicks anything.
        /// </summary>
        private void demarcateItems_Load(object sender, EventArgs e)
        {
            // The window opens on the last month up to now.
            dateTimePickerStart.Value = DateTime.Now.AddMonths(-1);
            // Both values keep the current time of day, not midnight. The grid export later drops
            // that time by formatting the dates as yyyyMMdd.
            dateTimePickerEnd.Value = DateTime.Now;

            // Runs the query at once so the grid is filled when the window opens. button1_Click
            // does not read sender or e.
            button1_Click(sender, e);
        }

        /// <summary>
        /// Queries the chosen date range and rebinds the grid. When searchZJOrBD is 0 it reads
        /// self-check records into dt_logs; any other value reads calibration records into a local
        /// table. Every column name used below must exist in the returned table. A missing name
        /// gives a null grid column and a NullReferenceException.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // searchZJOrBD is fixed at construction, so every query from one window takes the same
            // branch. The branch also sets is_selfcheck, which the process-data handlers and
            // GetProcessData read later.
            if (searchZJOrBD == 0)
            {
                // Set before the query runs, so the process-data handlers use the self-check
                // queries even when this query returns nothing.
                is_selfcheck = true;
                // The same code goes to the query and to every layout test below. A code that the
                // query accepts but no branch names still gets the five shared columns.
                string lx = searchLx;
                // The query receives the raw picker values, time of day included. The returned
                // table replaces the previous dt_logs completely.
                dt_logs = demarcatecontrol.getSelfCheckData(dateTimePickerStart.Value, dateTimePickerEnd.Value, lx);

                // The Columns.Add calls and the Rows[0] access below depend on this guard. A null
                // table and a table with no rows both go to the else branch.
                if (dt_logs != null && dt_logs.Rows.Count > 0)
                {
                    // The limit columns are added to the already filled table before the row loop,
                    // which writes them by name; until then existing rows hold DBNull in them.
                    // Columns.Add with only a name creates a string column. If the table already
                    // holds one of these names, Add throws DuplicateNameException.
                    if (lx == "11_x")
                    {
                        // Sixteen limit columns, four per gas for HC, CO, CO2 and NO, in the order
                        // T95, T90, T10, T5. The row loop and the visibility block look them up by
                        // these exact names, so a rename must be made in all three places.
                        dt_logs.Columns.Add("T95(HC限值)");
                        dt_logs.Columns.Add("T90(HC限值)");
                        dt_logs.Columns.Add("T10(HC限值)");
                        dt_logs.Columns.Add("T5(HC限值)");
                        dt_logs.Columns.Add("T95(CO限值)");
                        dt_logs.Columns.Add("T90(CO限值)");
                        dt_logs.Columns.Add("T10(CO限值)");
                        dt_logs.Columns.Add("T5(CO限值)");
                        dt_logs.Columns.Add("T95(CO2限值)");
                        dt_logs.Columns.Add("T90(CO2限值)");
                        dt_logs.Columns.Add("T10(CO2限值)");
                        dt_logs.Columns.Add("T5(CO2限值)");
                        dt_logs.Columns.Add("T95(NO限值)");
                        dt_logs.Columns.Add("T90(NO限值)");
                        dt_logs.Columns.Add("T10(NO限值)");
                        dt_logs.Columns.Add("T5(NO限值)");
                    }
                    else if (lx == "11_h")
                    {
                        // 11_h gets eight limit columns: only T90 and T10 for each gas. The fourth
                        // gas is named NOx here, not NO as in 11_x.
                        dt_logs.Columns.Add("T90(HC限值)");
                        dt_logs.Columns.Add("T10(HC限值)");
                        dt_logs.Columns.Add("T90(CO限值)");
                        dt_logs.Columns.Add("T10(CO限值)");
                        dt_logs.Columns.Add("T90(CO2限值)");
                        dt_logs.Columns.Add("T10(CO2限值)");
                        dt_logs.Columns.Add("T90(NOx限值)");
                        dt_logs.Columns.Add("T10(NOx限值)");
                    }
                    else if (lx == "13_h")
                    {
                        // 13_h has two gases, NOx and CO2, each with all four response points. Its
                        // T90 and T10 NOx names match the 11_h names, but both sets never land in
                        // one table because lx holds one value.
                        dt_logs.Columns.Add("T95(NOx限值)");
                        dt_logs.Columns.Add("T90(NOx限值)");
                        dt_logs.Columns.Add("T10(NOx限值)");
                        dt_logs.Columns.Add("T5(NOx限值)");
                        dt_logs.Columns.Add("T95(CO2限值)");
                        dt_logs.Columns.Add("T90(CO2限值)");
                        dt_logs.Columns.Add("T10(CO2限值)");
                        dt_logs.Columns.Add("T5(CO2限值)");
                    }
                    // Runs for every type: it maps the result text and fills the fixed limit
                    // strings for the three types that have them.
                    for (int i = 0; i < dt_logs.Rows.Count; i++)
                    {
                        // The result text maps as follows: empty stays empty, "1" or "合格" becomes
                        // "合格", and anything else becomes "不合格", so "0" or "2" shows as 不合格. A
                        // DBNull value reads as "" and stays empty.
                        dt_logs.Rows[i]["ZJJG"] = dt_logs.Rows[i]["ZJJG"].ToString() == "" ? "" : (dt_logs.Rows[i]["ZJJG"].ToString()=="1"|| dt_logs.Rows[i]["ZJJG"].ToString() == "合格") ? "合格" : "不合格";
                        // The limits are constants and the same for every row of one type. For
                        // example, every 11_x row gets 4.5 for T95 of HC, CO and CO2, and 5.5 for
                        // T95 of NO.
                        if (lx == "11_x")
                        {
                            // For 11_x, HC, CO and CO2 each get the same four values, 4.5, 3.5,
                            // 3.7 and 4.7 for T95, T90, T10 and T5. NO gets each of these plus
                            // one: 5.5, 4.5, 4.7 and 5.7.
                            dt_logs.Rows[i]["T95(HC限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(HC限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(HC限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(HC限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(CO限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(CO限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(CO限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(CO2限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(CO2限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO2限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(CO2限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(NO限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(NO限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(NO限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(NO限值)"] = "5.7";
                        }
                        else if (lx == "11_h")
                        {
                            // 11_h uses 3.5 and 3.7 for HC and CO, as 11_x does. CO2 T10 is 4.7
                            // here, not 3.7, and NOx gets 4.5 and 4.7.
                            dt_logs.Rows[i]["T90(HC限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(HC限值)"] = "3.7";
                            dt_logs.Rows[i]["T90(CO限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO限值)"] = "3.7";
                            dt_logs.Rows[i]["T90(CO2限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO2限值)"] = "4.7";
                            dt_logs.Rows[i]["T90(NOx限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(NOx限值)"] = "4.7";
                        }
                        else if (lx == "13_h")
                        {
                            // Both 13_h gases share the values 5.5, 4.5, 4.7 and 5.7, the same set
                            // 11_x uses for NO.
                            dt_logs.Rows[i]["T95(NOx限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(NOx限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(NOx限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(NOx限值)"] = "5.7";
                            dt_logs.Rows[i]["T95(CO2限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(CO2限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(CO2限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(CO2限值)"] = "5.7";
                        }
                    }
                    // Binding auto-generates one grid column per table column in the same order.
                    // The index loop below relies on that one-to-one count.
                    dataGridView1.DataSource = dt_logs;
                    // Clears the default selection of the first row. Rows[0] exists because the
                    // count check above passed.
                    dataGridView1.Rows[0].Selected = false;
                    // Every column is hidden first, then only the shared columns and the type's
                    // own columns are shown. Fields not named below stay hidden but remain in the
                    // grid, so the "ID" lookup and the column-0 export still find them.
                    for (int j = 0; j < dt_logs.Columns.Count; j++)
                    {
                        // Hidden columns still hold their values. The tooltip handler can read
                        // them, and the grid export writes column 0 even when it is hidden.
                        dataGridView1.Columns[j].Visible = false;
                    }

                    // These five columns are shown for every self-check type.
                    dataGridView1.Columns["JCGWH"].HeaderText = "检测线号";
                    // The grid export writes HeaderText, not the field name, so these labels
                    // become the CSV header for the shared columns.
                    dataGridView1.Columns["SBBH"].HeaderText = "设备编号";
                    dataGridView1.Columns["ZJSJ"].HeaderText = "自检时间";
                    dataGridView1.Columns["CZY"].HeaderText = "操作员";
                    dataGridView1.Columns["ZJJG"].HeaderText = "自检结果";
                    // Making a column visible does not move it. The five appear in the table's own
                    // column order, not the order of these lines.
                    dataGridView1.Columns["JCGWH"].Visible = true;
                    dataGridView1.Columns["SBBH"].Visible = true;
                    dataGridView1.Columns["ZJSJ"].Visible = true;
                    dataGridView1.Columns["CZY"].Visible = true;
                    // ZJJG now shows the text written by the mapping loop, never the raw code
                    // returned by the query.
                    dataGridView1.Columns["ZJJG"].Visible = true;
                    // This chain covers only 11_x, 11_h and 13_h. It shows the response-time
                    // readings next to the limit columns added above.
                    if (lx == "11_x")
                    {
                        // DATA2 to DATA17 come in groups of four per gas, in the order T90, T95,
                        // T10, T5. The limit columns list T95 first, so match readings to limits
                        // by header text, not by position.
                        dataGridView1.Columns["DATA2"].HeaderText = "T90(HC)";
                        // For example, DATA3 is T95 of HC, while its limit column T95(HC限值) was
                        // added after every queried column. It therefore appears at the right end
                        // of the grid, after all the readings.
                        dataGridView1.Columns["DATA3"].HeaderText = "T95(HC)";
                        dataGridView1.Columns["DATA4"].HeaderText = "T10(HC)";
                        dataGridView1.Columns["DATA5"].HeaderText = "T5(HC)";
                        dataGridView1.Columns["DATA6"].HeaderText = "T90(CO)";
                        dataGridView1.Columns["DATA7"].HeaderText = "T95(CO)";
                        dataGridView1.Columns["DATA8"].HeaderText = "T10(CO)";
                        dataGridView1.Columns["DATA9"].HeaderText = "T5(CO)";
                        dataGridView1.Columns["DATA10"].HeaderText = "T90(CO2)";
                        dataGridView1.Columns["DATA11"].HeaderText = "T95(CO2)";
                        dataGridView1.Columns["DATA12"].HeaderText = "T10(CO2)";
                        dataGridView1.Columns["DATA13"].HeaderText = "T5(CO2)";
                        dataGridView1.Columns["DATA14"].HeaderText = "T90(NO)";
                        dataGridView1.Columns["DATA15"].HeaderText = "T95(NO)";
                        dataGridView1.Columns["DATA16"].HeaderText = "T10(NO)";
                        dataGridView1.Columns["DATA17"].HeaderText = "T5(NO)";
                        // DATA18 holds the warning text and has no limit column.
                        dataGridView1.Columns["DATA18"].HeaderText = "警告信息";
                        // Shows DATA2 to DATA18, seventeen columns. DATA1 gets no label and stays
                        // hidden for 11_x.
                        for (int i = 2; i <= 18; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                        // These columns show the constants written in the row loop, not values
                        // from the query.
                        dataGridView1.Columns["T95(HC限值)"].Visible = true;
                        dataGridView1.Columns["T90(HC限值)"].Visible = true;
                        dataGridView1.Columns["T10(HC限值)"].Visible = true;
                        dataGridView1.Columns["T5(HC限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T95(NO限值)"].Visible = true;
                        dataGridView1.Columns["T90(NO限值)"].Visible = true;
                        dataGridView1.Columns["T10(NO限值)"].Visible = true;
                        dataGridView1.Columns["T5(NO限值)"].Visible = true;
                    }
                    else if (lx == "11_h")
                    {
                        // 11_h also enters the "11_l" branch below, which relabels and shows DATA1
                        // to DATA40 and DATA49 to DATA55. DATA41 to DATA48 sit in the gap that
                        // branch leaves, so both sets stay visible and keep their labels.
                        dataGridView1.Columns["DATA41"].HeaderText = "T90(CO)";
                        // The 11_h readings come in pairs per gas, T90 then T10, in the order CO,
                        // NO, CO2, HC. This differs from the HC, CO, CO2, NOx order of the 11_h
                        // limit columns, and the reading headers say NO where the limits say NOx.
                        dataGridView1.Columns["DATA42"].HeaderText = "T10(CO)";
                        dataGridView1.Columns["DATA43"].HeaderText = "T90(NO)";
                        dataGridView1.Columns["DATA44"].HeaderText = "T10(NO)";
                        dataGridView1.Columns["DATA45"].HeaderText = "T90(CO2)";
                        dataGridView1.Columns["DATA46"].HeaderText = "T10(CO2)";
                        dataGridView1.Columns["DATA47"].HeaderText = "T90(HC)";
                        dataGridView1.Columns["DATA48"].HeaderText = "T10(HC)";
                        dataGridView1.Columns["DATA41"].Visible = true;
                        dataGridView1.Columns["DATA42"].Visible = true;
                        dataGridView1.Columns["DATA43"].Visible = true;
                        dataGridView1.Columns["DATA44"].Visible = true;
                        dataGridView1.Columns["DATA45"].Visible = true;
                        dataGridView1.Columns["DATA46"].Visible = true;
                        dataGridView1.Columns["DATA47"].Visible = true;
                        dataGridView1.Columns["DATA48"].Visible = true;
                        // All eight 11_h limit columns are made visible, matching the eight that
                        // were added before the row loop.
                        dataGridView1.Columns["T90(HC限值)"].Visible = true;
                        dataGridView1.Columns["T10(HC限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T90(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T10(NOx限值)"].Visible = true;
                    }
                    else if (lx == "13_h")
                    {
                        // 13_h also enters the "13_l" branch below, which relabels and shows DATA1
                        // to DATA21. The columns set here are all above 21, so they keep these
                        // labels.
                        dataGridView1.Columns["DATA22"].HeaderText = "T90(NO)";
                        // The 13_h readings pair NO and CO2 for T90, T95, T10 and T5 in steps of
                        // three, starting at DATA22. DATA23, DATA26, DATA29 and DATA32 fall in
                        // between; the 13_l branch shows only up to DATA21, so they stay hidden.
                        dataGridView1.Columns["DATA24"].HeaderText = "T90(CO2)";
                        dataGridView1.Columns["DATA25"].HeaderText = "T95(NO)";
                        dataGridView1.Columns["DATA27"].HeaderText = "T95(CO2)";
                        dataGridView1.Columns["DATA28"].HeaderText = "T10(NO)";
                        dataGridView1.Columns["DATA30"].HeaderText = "T10(CO2)";
                        dataGridView1.Columns["DATA31"].HeaderText = "T5(NO)";
                        dataGridView1.Columns["DATA33"].HeaderText = "T5(CO2)";
                        dataGridView1.Columns["DATA22"].Visible = true;
                        dataGridView1.Columns["DATA24"].Visible = true;
                        dataGridView1.Columns["DATA25"].Visible = true;
                        dataGridView1.Columns["DATA27"].Visible = true;
                        dataGridView1.Columns["DATA28"].Visible = true;
                        dataGridView1.Columns["DATA30"].Visible = true;
                        dataGridView1.Columns["DATA31"].Visible = true;
                        dataGridView1.Columns["DATA33"].Visible = true;
                        // All eight 13_h limit columns are shown, matching the eight added before
                        // the row loop.
                        dataGridView1.Columns["T95(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T90(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T10(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T5(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO2限值)"].Visible = true;
                    }
                    // This is a separate if, not a continuation of the chain above. As a result,
                    // 11_h and 13_h get headers from both chains.
                    if (lx == "11_cr")
                    {
                        // 11_cr shows DATA1 to DATA5 and nothing beyond the shared columns.
                        // Because the code contains "11_", GetProcessData parses its process data
                        // with the CO, CO2, HC, NO, NO2, O2 and PEF layout.
                        dataGridView1.Columns["DATA1"].HeaderText = "NO标准值";
                        dataGridView1.Columns["DATA2"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "NO2标准值";
                        dataGridView1.Columns["DATA4"].HeaderText = "NO转化测量值";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO2转化率";
                        for (int i = 1; i <= 5; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "13_cr")
                    {
                        // Same five labels as 11_cr. This code contains "13_", so its process data
                        // uses the NO, NO2 and CO2 layout in GetProcessData.
                        dataGridView1.Columns["DATA1"].HeaderText = "NO标准值";
                        dataGridView1.Columns["DATA2"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "NO2标准值";
                        dataGridView1.Columns["DATA4"].HeaderText = "NO转化测量值";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO2转化率";
                        for (int i = 1; i <= 5; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "11_l" || lx == "11_h" || lx == "11_z" || lx.Contains("12_"))
                    {
                        // Serves 11_l, 11_h, 11_z and every code containing "12_". The test is a
                        // substring test, so "12_" anywhere in the code is enough. 11_x is not
                        // listed and keeps only its response-time columns.
                        dataGridView1.Columns["DATA1"].HeaderText = "类型";
                        dataGridView1.Columns["DATA2"].HeaderText = "C3H8";
                        dataGridView1.Columns["DATA3"].HeaderText = "PEF";
                        dataGridView1.Columns["DATA4"].HeaderText = "校准点数";
                        // DATA6 to DATA40 are five gas groups of seven columns each, for HC, NO,
                        // CO, CO2 and O2. O2 therefore ends at DATA40.
                        dataGridView1.Columns["DATA5"].HeaderText = "高低标气";
                        dataGridView1.Columns["DATA6"].HeaderText = "HC标值";
                        dataGridView1.Columns["DATA7"].HeaderText = "HC测量值";
                        dataGridView1.Columns["DATA8"].HeaderText = "HC误差";
                        dataGridView1.Columns["DATA9"].HeaderText = "HC绝对误差";
                        dataGridView1.Columns["DATA10"].HeaderText = "HC绝对误差限值";
                        dataGridView1.Columns["DATA11"].HeaderText = "HC相对误差限值";
                        dataGridView1.Columns["DATA12"].HeaderText = "HC判定";
                        dataGridView1.Columns["DATA13"].HeaderText = "NO标值";
                        dataGridView1.Columns["DATA14"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA15"].HeaderText = "NO偏差";
                        dataGridView1.Columns["DATA16"].HeaderText = "NO绝对误差";
                        dataGridView1.Columns["DATA17"].HeaderText = "NO绝对误差限值";
                        dataGridView1.Columns["DATA18"].HeaderText = "NO相对误差限值";
                        dataGridView1.Columns["DATA19"].HeaderText = "NO判定";
                        dataGridView1.Columns["DATA20"].HeaderText = "CO标值";
                        dataGridView1.Columns["DATA21"].HeaderText = "CO测量值";
                        dataGridView1.Columns["DATA22"].HeaderText = "CO偏差";
                        dataGridView1.Columns["DATA23"].HeaderText = "CO绝对误差";
                        dataGridView1.Columns["DATA24"].HeaderText = "CO绝对误差限值";
                        dataGridView1.Columns["DATA25"].HeaderText = "CO相对误差限值";
                        dataGridView1.Columns["DATA26"].HeaderText = "CO判定";
                        dataGridView1.Columns["DATA27"].HeaderText = "CO2标值";
                        dataGridView1.Columns["DATA28"].HeaderText = "CO2测量值";
                        dataGridView1.Columns["DATA29"].HeaderText = "CO2偏差";
                        dataGridView1.Columns["DATA30"].HeaderText = "CO2绝对误差";
                        dataGridView1.Columns["DATA31"].HeaderText = "CO2绝对误差限值";
                        dataGridView1.Columns["DATA32"].HeaderText = "CO2相对误差限值";
                        dataGridView1.Columns["DATA33"].HeaderText = "CO2判定";
                        dataGridView1.Columns["DATA34"].HeaderText = "O2标值";
                        dataGridView1.Columns["DATA35"].HeaderText = "O2测量值";
                        dataGridView1.Columns["DATA36"].HeaderText = "O2偏差";
                        dataGridView1.Columns["DATA37"].HeaderText = "O2绝对误差";
                        dataGridView1.Columns["DATA38"].HeaderText = "O2绝对误差限值";
                        dataGridView1.Columns["DATA39"].HeaderText = "O2相对误差限值";
                        dataGridView1.Columns["DATA40"].HeaderText = "O2判定";
                        // The NO2 group starts at DATA49, not DATA41, so this group's seven NO2
                        // columns run from DATA49 to DATA55.
                        dataGridView1.Columns["DATA49"].HeaderText = "NO2标值";
                        dataGridView1.Columns["DATA50"].HeaderText = "NO2测量值";
                        dataGridView1.Columns["DATA51"].HeaderText = "NO2偏差";
                        dataGridView1.Columns["DATA52"].HeaderText = "NO2绝对误差";
                        dataGridView1.Columns["DATA53"].HeaderText = "NO2绝对误差限值";
                        dataGridView1.Columns["DATA54"].HeaderText = "NO2相对误差限值";
                        dataGridView1.Columns["DATA55"].HeaderText = "NO2判定";
                        // For 11_l, 11_z and the "12_" codes, DATA41 to DATA48 stay hidden; only
                        // the 11_h block above shows them.
                        for (int i = 1; i <= 40; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                        for (int i = 49; i <= 55; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "13_l" || lx == "13_h" || lx == "13_z" || lx.Contains("14_"))
                    {
                        // Serves 13_l, 13_h, 13_z and every code containing "14_". 13_h arrives
                        // here after its own block. 13_cr never does, because its branch above
                        // matches first.
                        dataGridView1.Columns["DATA1"].HeaderText = "CO2标值";
                        dataGridView1.Columns["DATA2"].HeaderText = "CO2测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO2绝对误差";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2相对误差";
                        dataGridView1.Columns["DATA5"].HeaderText = "CO2绝对误差限值";
                        dataGridView1.Columns["DATA6"].HeaderText = "CO2相对误差限值";
                        dataGridView1.Columns["DATA7"].HeaderText = "CO2判定";
                        dataGridView1.Columns["DATA8"].HeaderText = "NO标值";
                        dataGridView1.Columns["DATA9"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA10"].HeaderText = "NO绝对误差";
                        dataGridView1.Columns["DATA11"].HeaderText = "NO相对误差";
                        dataGridView1.Columns["DATA12"].HeaderText = "NO绝对误差限值";
                        dataGridView1.Columns["DATA13"].HeaderText = "NO相对误差限值";
                        dataGridView1.Columns["DATA14"].HeaderText = "NO判定";
                        dataGridView1.Columns["DATA15"].HeaderText = "NO2标值";
                        dataGridView1.Columns["DATA16"].HeaderText = "NO2测量值";
                        dataGridView1.Columns["DATA17"].HeaderText = "NO2绝对误差";
                        dataGridView1.Columns["DATA18"].HeaderText = "NO2相对误差";
                        dataGridView1.Columns["DATA19"].HeaderText = "NO2绝对误差限值";
                        dataGridView1.Columns["DATA20"].HeaderText = "NO2相对误差限值";
                        dataGridView1.Columns["DATA21"].HeaderText = "NO2判定";
                        // DATA1 to DATA21 are three gas groups of seven columns, for CO2, NO and
                        // NO2. The last verdict therefore sits at 3 × 7 = 21.
                        for (int i = 1; i <= 21; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                        
                        
                    }
                    else if (lx == "2")
                    {
                        // Code "2" has eight general fields, then two intervals of six columns
                        // each: 区间, 误差, 寄生功率, 开始时间, 结束时间 and 限值. The first interval is DATA9 to
                        // DATA14 and the second DATA15 to DATA20.
                        dataGridView1.Columns["DATA1"].HeaderText = "滑行点数";
                        dataGridView1.Columns["DATA2"].HeaderText = "理论时间1";
                        dataGridView1.Columns["DATA3"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "理论时间2";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA6"].HeaderText = "加载功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "加载功率2";
                        dataGridView1.Columns["DATA8"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA9"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA10"].HeaderText = "误差1";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA12"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA13"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA14"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA15"].HeaderText = "区间2";
                        dataGridView1.Columns["DATA16"].HeaderText = "误差2";
                        dataGridView1.Columns["DATA17"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA20"].HeaderText = "限值2";
                        for (int i = 1; i <= 20; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "2cy")
                    {
                        // 2cy labels a single set of interval fields, so it shows only DATA1 to
                        // DATA14.
                        dataGridView1.Columns["DATA1"].HeaderText = "类型";
                        dataGridView1.Columns["DATA2"].HeaderText = "滑行区间";
                        dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                        dataGridView1.Columns["DATA4"].HeaderText = "寄生功率";
                        dataGridView1.Columns["DATA5"].HeaderText = "指示功率";
                        dataGridView1.Columns["DATA6"].HeaderText = "实际滑行时间";
                        dataGridView1.Columns["DATA7"].HeaderText = "理论滑行时间";
                        dataGridView1.Columns["DATA8"].HeaderText = "误差";
                        dataGridView1.Columns["DATA9"].HeaderText = "判定";
                        dataGridView1.Columns["DATA10"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA11"].HeaderText = "总滑行时间";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间";
                        for (int i = 1; i <= 14; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }

                    else if (lx == "3")
                    {
                        // Code "3" lists six intervals. The first takes seven columns, including
                        // 区间1 and 名义速度1. Intervals 2 to 6 take five each, starting at DATA8, 13,
                        // 18, 23 and 28, so the sixth ends at DATA32. 惯量 comes after them at
                        // DATA34.
                        dataGridView1.Columns["DATA1"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA2"].HeaderText = "名义速度1";
                        dataGridView1.Columns["DATA3"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA6"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA8"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA9"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA10"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值2";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间3";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间3";
                        dataGridView1.Columns["DATA15"].HeaderText = "滑行时间3";
                        dataGridView1.Columns["DATA16"].HeaderText = "寄生功率3";
                        dataGridView1.Columns["DATA17"].HeaderText = "限值3";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间4";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间4";
                        dataGridView1.Columns["DATA20"].HeaderText = "滑行时间4";
                        dataGridView1.Columns["DATA21"].HeaderText = "寄生功率4";
                        dataGridView1.Columns["DATA22"].HeaderText = "限值4";
                        dataGridView1.Columns["DATA23"].HeaderText = "开始时间5";
                        dataGridView1.Columns["DATA24"].HeaderText = "结束时间5";
                        dataGridView1.Columns["DATA25"].HeaderText = "滑行时间5";
                        dataGridView1.Columns["DATA26"].HeaderText = "寄生功率5";
                        dataGridView1.Columns["DATA27"].HeaderText = "限值5";
                        dataGridView1.Columns["DATA28"].HeaderText = "开始时间6";
                        dataGridView1.Columns["DATA29"].HeaderText = "结束时间6";
                        dataGridView1.Columns["DATA30"].HeaderText = "滑行时间6";
                        dataGridView1.Columns["DATA31"].HeaderText = "寄生功率6";
                        dataGridView1.Columns["DATA32"].HeaderText = "限值6";
                        dataGridView1.Columns["DATA34"].HeaderText = "惯量";
                        // The loop also shows DATA33, which has no header set here and so displays
                        // its field name.
                        for (int i = 1; i <= 34; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "3cy")
                    {
                        // 3cy repeats the code "3" labels for DATA1 to DATA34. It adds 区间 and 名义速度
                        // for intervals 2 to 6 as pairs at DATA35 to DATA44, which code "3"
                        // neither labels nor shows.
                        dataGridView1.Columns["DATA1"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA2"].HeaderText = "名义速度1";
                        dataGridView1.Columns["DATA3"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA6"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA8"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA9"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA10"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值2";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间3";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间3";
                        dataGridView1.Columns["DATA15"].HeaderText = "滑行时间3";
                        dataGridView1.Columns["DATA16"].HeaderText = "寄生功率3";
                        dataGridView1.Columns["DATA17"].HeaderText = "限值3";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间4";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间4";
                        dataGridView1.Columns["DATA20"].HeaderText = "滑行时间4";
                        dataGridView1.Columns["DATA21"].HeaderText = "寄生功率4";
                        dataGridView1.Columns["DATA22"].HeaderText = "限值4";
                        dataGridView1.Columns["DATA23"].HeaderText = "开始时间5";
                        dataGridView1.Columns["DATA24"].HeaderText = "结束时间5";
                        dataGridView1.Columns["DATA25"].HeaderText = "滑行时间5";
                        dataGridView1.Columns["DATA26"].HeaderText = "寄生功率5";
                        dataGridView1.Columns["DATA27"].HeaderText = "限值5";
                        dataGridView1.Columns["DATA28"].HeaderText = "开始时间6";
                        dataGridView1.Columns["DATA29"].HeaderText = "结束时间6";
                        dataGridView1.Columns["DATA30"].HeaderText = "滑行时间6";
                        dataGridView1.Columns["DATA31"].HeaderText = "寄生功率6";
                        dataGridView1.Columns["DATA32"].HeaderText = "限值6";
                        dataGridView1.Columns["DATA34"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA35"].HeaderText = "区间2";
                        dataGridView1.Columns["DATA36"].HeaderText = "名义速度2";
                        dataGridView1.Columns["DATA37"].HeaderText = "区间3";
                        dataGridView1.Columns["DATA38"].HeaderText = "名义速度3";
                        dataGridView1.Columns["DATA39"].HeaderText = "区间4";
                        dataGridView1.Columns["DATA40"].HeaderText = "名义速度4";
                        dataGridView1.Columns["DATA41"].HeaderText = "区间5";
                        dataGridView1.Columns["DATA42"].HeaderText = "名义速度5";
                        dataGridView1.Columns["DATA43"].HeaderText = "区间6";
                        dataGridView1.Columns["DATA44"].HeaderText = "名义速度6";
                        // DATA33 is shown without a header here too. DATA34 to DATA44 follow the
                        // six time groups.
                        for (int i = 1; i <= 44; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "4")
                    {
                        // As with "8", "9", "10" and "40" to "46", GetProcessData has no layout
                        // for "4" and returns null. Process data for these codes therefore always
                        // ends in the extraction-failure message.
                        dataGridView1.Columns["DATA1"].HeaderText = "泄漏检查";
                        dataGridView1.Columns["DATA2"].HeaderText = "仪器流量";
                        dataGridView1.Columns["DATA3"].HeaderText = "仪器氧气";
                        dataGridView1.Columns["DATA4"].HeaderText = "氧气判定";
                        dataGridView1.Columns["DATA5"].HeaderText = "残留HC";
                        dataGridView1.Columns["DATA6"].HeaderText = "残留HC判定";                        
                        // DATA1 gets a header but the loop starts at 2, so it stays hidden.
                        for (int i = 2; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "6")
                    {
                        // Code "6" has three leading fields, then five points of three columns
                        // each: 30%, 50%, 70%, 90% and full scale. The first point starts at
                        // DATA4, so the full-scale error lands at DATA4 + 4 × 3 + 2 = DATA18. "6"
                        // is also the only self-check code that GetProcessData parses into K, N
                        // and Ns.
                        dataGridView1.Columns["DATA1"].HeaderText = "检查点数";
                        dataGridView1.Columns["DATA2"].HeaderText = "零点检查";
                        dataGridView1.Columns["DATA3"].HeaderText = "零点值";
                        dataGridView1.Columns["DATA4"].HeaderText = "30%点标值";
                        dataGridView1.Columns["DATA5"].HeaderText = "30%点测量值";
                        dataGridView1.Columns["DATA6"].HeaderText = "30%点误差";
                        dataGridView1.Columns["DATA7"].HeaderText = "50%点标值";
                        dataGridView1.Columns["DATA8"].HeaderText = "50%点测量值";
                        dataGridView1.Columns["DATA9"].HeaderText = "50%点误差";
                        dataGridView1.Columns["DATA10"].HeaderText = "70%点标值";
                        dataGridView1.Columns["DATA11"].HeaderText = "70%点测量值";
                        dataGridView1.Columns["DATA12"].HeaderText = "70%点误差";
                        dataGridView1.Columns["DATA13"].HeaderText = "90%点标值";
                        dataGridView1.Columns["DATA14"].HeaderText = "90%点测量值";
                        dataGridView1.Columns["DATA15"].HeaderText = "90%点误差";
                        dataGridView1.Columns["DATA16"].HeaderText = "满量程标值";
                        dataGridView1.Columns["DATA17"].HeaderText = "满量程测量值";
                        dataGridView1.Columns["DATA18"].HeaderText = "满量程误差";
                        for (int i = 1; i <= 18; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "8")
                    {
                        // Code "8" shows seven columns, DATA1 to DATA7. Its process data returns
                        // null from GetProcessData, as noted for code "4".
                        dataGridView1.Columns["DATA1"].HeaderText = "流量计通讯";
                        dataGridView1.Columns["DATA2"].HeaderText = "流量计流量";
                        dataGridView1.Columns["DATA3"].HeaderText = "流量计氧气";
                        dataGridView1.Columns["DATA4"].HeaderText = "实际流量";
                        dataGridView1.Columns["DATA5"].HeaderText = "名义流量";
                        dataGridView1.Columns["DATA6"].HeaderText = "流量误差";
                        dataGridView1.Columns["DATA7"].HeaderText = "氧气误差";
                        for (int i = 1; i <= 7; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "9")
                    {
                        // Code "9" pairs actual and measured values for temperature, humidity and
                        // pressure in DATA1 to DATA6, followed by three verdicts in DATA7 to
                        // DATA9.
                        dataGridView1.Columns["DATA1"].HeaderText = "实际温度";
                        dataGridView1.Columns["DATA2"].HeaderText = "测量温度";
                        dataGridView1.Columns["DATA3"].HeaderText = "实际湿度";
                        dataGridView1.Columns["DATA4"].HeaderText = "测量湿度";
                        dataGridView1.Columns["DATA5"].HeaderText = "实际气压";
                        dataGridView1.Columns["DATA6"].HeaderText = "测量气压";
                        dataGridView1.Columns["DATA7"].HeaderText = "温度判定";
                        dataGridView1.Columns["DATA8"].HeaderText = "湿度判定";
                        dataGridView1.Columns["DATA9"].HeaderText = "气压判定";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "10")
                    {
                        // Codes "10", "40" and "41" each show one DATA column beyond the five
                        // shared ones.
                        dataGridView1.Columns["DATA1"].HeaderText = "怠速转速";                        
                        dataGridView1.Columns["DATA1"].Visible = true;
                    }
                    else if (lx== "40")
                    {
                        // "40" and "41" are handled identically; only the code differs.
                        dataGridView1.Columns["DATA1"].HeaderText = "泄漏检查";
                        dataGridView1.Columns["DATA1"].Visible = true;
                    }
                    else if (lx == "41")
                    {
                        dataGridView1.Columns["DATA1"].HeaderText = "泄漏检查";
                        dataGridView1.Columns["DATA1"].Visible = true;
                    }
                    else if (lx == "42")
                    {
                        // "42" and "43" set the same four labels. DATA2 to DATA4 hold the plate
                        // number, plate colour and test method.
                        dataGridView1.Columns["DATA1"].HeaderText = "零点校正";
                        dataGridView1.Columns["DATA2"].HeaderText = "车辆号牌";
                        dataGridView1.Columns["DATA3"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA4"].HeaderText = "检测方法";
                        for (int i = 1; i <= 4; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "43")
                    {
                        dataGridView1.Columns["DATA1"].HeaderText = "零点校正";                        
                        dataGridView1.Columns["DATA2"].HeaderText = "车辆号牌";
                        dataGridView1.Columns["DATA3"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA4"].HeaderText = "检测方法";
                        for (int i = 1; i <= 4; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "44")
                    {
                        // "44" puts the same three vehicle fields after three result fields, at
                        // DATA4 to DATA6 instead of DATA2 to DATA4.
                        dataGridView1.Columns["DATA1"].HeaderText = "零点";
                        dataGridView1.Columns["DATA2"].HeaderText = "满量程";
                        dataGridView1.Columns["DATA3"].HeaderText = "结果";
                        dataGridView1.Columns["DATA4"].HeaderText = "车辆号牌";
                        dataGridView1.Columns["DATA5"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA6"].HeaderText = "检测方法";
                        for (int i = 1; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "45")
                    {
                        // "45" and "46" list six gas readings, O2, HC, CO, CO2, NO and NO2,
                        // followed by the three vehicle fields at DATA7 to DATA9.
                        dataGridView1.Columns["DATA1"].HeaderText = "O2";                        
                        dataGridView1.Columns["DATA2"].HeaderText = "HC";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO";
                        dataGridView1.Columns["DATA6"].HeaderText = "NO2";
                        dataGridView1.Columns["DATA7"].HeaderText = "车辆号牌";
                        dataGridView1.Columns["DATA8"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA9"].HeaderText = "检测方法";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                    else if (lx == "46")
                    {
                        dataGridView1.Columns["DATA1"].HeaderText = "O2";                        
                        dataGridView1.Columns["DATA2"].HeaderText = "HC";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO";
                        dataGridView1.Columns["DATA6"].HeaderText = "NO2";
                        dataGridView1.Columns["DATA7"].HeaderText = "车辆号牌";
                        dataGridView1.Columns["DATA8"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA9"].HeaderText = "检测方法";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                        }
                    }
                }
                else
                {
                    // With a null or empty result, the grid is emptied.
                    dataGridView1.DataSource = null;
                    // MessageBox.Show is modal, so when this runs from demarcateItems_Load, the
                    // load waits until the box is dismissed and the form then shows an empty grid.
                    MessageBox.Show("没有找到相关记录");
                }                
            }
            else
            {
                // The calibration result goes into a local table. dt_logs still holds the last
                // self-check result.
                is_selfcheck = false;
                // The switch below compares this code only exactly. Unlike the self-check chain,
                // no code joins a group by containing a prefix.
                string lx = searchLx;
                // The calibration table is kept only in this local. Later actions read the record
                // ID from the bound grid row, not from a field.
                DataTable dt = demarcatecontrol.getCaliData(dateTimePickerStart.Value, dateTimePickerEnd.Value, lx);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only BDJG is rewritten. Unlike the self-check path, no columns are added to
                    // the calibration table.
                    for(int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Same mapping as the self-check result: empty stays empty, "1" or "合格"
                        // becomes 合格, and anything else becomes 不合格.
                        dt.Rows[i]["BDJG"] = dt.Rows[i]["BDJG"].ToString() == "" ? "" : (dt.Rows[i]["BDJG"].ToString() == "1" || dt.Rows[i]["BDJG"].ToString() == "合格") ? "合格" : "不合格";
                    }
                    // Rebinding replaces the previous rows and generated columns, so the hide loop
                    // below works on this table's columns.
                    dataGridView1.DataSource = dt;
                    // Rows[0] exists because the count check above passed.
                    dataGridView1.Rows[0].Selected = false;
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        dataGridView1.Columns[j].Visible = false;
                    }

                    // Calibration tables use BDSJ and BDJG in place of ZJSJ and ZJJG, but show
                    // them under the same labels as the self-check view.
                    dataGridView1.Columns["JCGWH"].HeaderText = "检测线号";
                    // A calibration table must contain JCGWH, SBBH, BDSJ, CZY and BDJG. The
                    // self-check names ZJSJ and ZJJG are not looked up on this path.
                    dataGridView1.Columns["SBBH"].HeaderText = "设备编号";
                    dataGridView1.Columns["BDSJ"].HeaderText = "自检时间";
                    dataGridView1.Columns["CZY"].HeaderText = "操作员";
                    dataGridView1.Columns["BDJG"].HeaderText = "自检结果";
                    dataGridView1.Columns["JCGWH"].Visible = true;
                    dataGridView1.Columns["SBBH"].Visible = true;
                    dataGridView1.Columns["BDSJ"].Visible = true;
                    dataGridView1.Columns["CZY"].Visible = true;
                    // BDJG shows the text written by the mapping loop above, not the raw query
                    // value.
                    dataGridView1.Columns["BDJG"].Visible = true;
                    // Codes without a case show only the five shared columns.
                    switch (lx)
                    {
                        // Code "20" labels fourteen fields with nearly the same layout as the
                        // self-check code 2cy. A few labels are worded differently, for example
                        // 速度区间 for 滑行区间.
                        case "20":
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度区间";
                            dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                            dataGridView1.Columns["DATA4"].HeaderText = "寄生功率";
                            dataGridView1.Columns["DATA5"].HeaderText = "加载功率";
                            dataGridView1.Columns["DATA6"].HeaderText = "实时滑行时间";
                            dataGridView1.Columns["DATA7"].HeaderText = "理论滑行时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "误差";
                            dataGridView1.Columns["DATA9"].HeaderText = "判定结果";
                            dataGridView1.Columns["DATA10"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA11"].HeaderText = "总滑行时间";
                            dataGridView1.Columns["DATA12"].HeaderText = "限值";
                            dataGridView1.Columns["DATA13"].HeaderText = "开始时间";
                            dataGridView1.Columns["DATA14"].HeaderText = "结束时间";
                            for (int i = 1; i <= 14; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        // Code "21" shows nine DATA columns in all: DATA1 to DATA6 and DATA11 to
                        // DATA13.
                        case "21":
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度区间";
                            dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                            dataGridView1.Columns["DATA4"].HeaderText = "滑行时间";
                            dataGridView1.Columns["DATA5"].HeaderText = "寄生功率";
                            dataGridView1.Columns["DATA6"].HeaderText = "总滑行时间";
                            // DATA7 to DATA10 get no header and stay hidden, because the second
                            // loop starts at 11.
                            dataGridView1.Columns["DATA11"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA12"].HeaderText = "开始时间";
                            dataGridView1.Columns["DATA13"].HeaderText = "结束时间";
                            for (int i = 1; i <= 6; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            for (int i = 11; i <= 13; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "22":
                            // Code "22" holds three points of seven columns each. Point n starts
                            // at DATA(7n − 6), so point 3 runs from DATA15 to DATA21.
                            dataGridView1.Columns["DATA1"].HeaderText = "序号1";
                            dataGridView1.Columns["DATA2"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA4"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA6"].HeaderText = "限值1";
                            dataGridView1.Columns["DATA7"].HeaderText = "结果1";
                            dataGridView1.Columns["DATA8"].HeaderText = "序号2";
                            dataGridView1.Columns["DATA9"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA10"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA11"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA12"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA13"].HeaderText = "限值2";
                            dataGridView1.Columns["DATA14"].HeaderText = "结果2";
                            dataGridView1.Columns["DATA15"].HeaderText = "序号3";
                            dataGridView1.Columns["DATA16"].HeaderText = "标准值3";
                            dataGridView1.Columns["DATA17"].HeaderText = "实测值3";
                            dataGridView1.Columns["DATA18"].HeaderText = "绝对误差3";
                            dataGridView1.Columns["DATA19"].HeaderText = "相对误差3";
                            dataGridView1.Columns["DATA20"].HeaderText = "限值3";
                            dataGridView1.Columns["DATA21"].HeaderText = "结果3";
                            for (int i = 1; i <= 21; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "23":
                            // Code "23" extends the same seven-column pattern to five points,
                            // ending at DATA35. Three channel coefficients follow at DATA36 to
                            // DATA38.
                            dataGridView1.Columns["DATA1"].HeaderText = "序号1";
                            dataGridView1.Columns["DATA2"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA4"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA6"].HeaderText = "限值1";
                            dataGridView1.Columns["DATA7"].HeaderText = "结果1";
                            dataGridView1.Columns["DATA8"].HeaderText = "序号2";
                            dataGridView1.Columns["DATA9"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA10"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA11"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA12"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA13"].HeaderText = "限值2";
                            dataGridView1.Columns["DATA14"].HeaderText = "结果2";
                            dataGridView1.Columns["DATA15"].HeaderText = "序号3";
                            dataGridView1.Columns["DATA16"].HeaderText = "标准值3";
                            dataGridView1.Columns["DATA17"].HeaderText = "实测值3";
                            dataGridView1.Columns["DATA18"].HeaderText = "绝对误差3";
                            dataGridView1.Columns["DATA19"].HeaderText = "相对误差3";
                            dataGridView1.Columns["DATA20"].HeaderText = "限值3";
                            dataGridView1.Columns["DATA21"].HeaderText = "结果3";
                            dataGridView1.Columns["DATA22"].HeaderText = "序号4";
                            dataGridView1.Columns["DATA23"].HeaderText = "标准值4";
                            dataGridView1.Columns["DATA24"].HeaderText = "实测值4";
                            dataGridView1.Columns["DATA25"].HeaderText = "绝对误差4";
                            dataGridView1.Columns["DATA26"].HeaderText = "相对误差4";
                            dataGridView1.Columns["DATA27"].HeaderText = "限值4";
                            dataGridView1.Columns["DATA28"].HeaderText = "结果4";
                            dataGridView1.Columns["DATA29"].HeaderText = "序号5";
                            dataGridView1.Columns["DATA30"].HeaderText = "标准值5";
                            dataGridView1.Columns["DATA31"].HeaderText = "实测值5";
                            dataGridView1.Columns["DATA32"].HeaderText = "绝对误差5";
                            dataGridView1.Columns["DATA33"].HeaderText = "相对误差5";
                            dataGridView1.Columns["DATA34"].HeaderText = "限值5";
                            dataGridView1.Columns["DATA35"].HeaderText = "结果5";
                            dataGridView1.Columns["DATA36"].HeaderText = "通道1系数";
                            dataGridView1.Columns["DATA37"].HeaderText = "通道2系数";
                            dataGridView1.Columns["DATA38"].HeaderText = "通道3系数";
                            for (int i = 1; i <= 38; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "24":
                            // Code "24" covers the same gases as the self-check 11_l group. Its
                            // NO2 group follows O2 directly at DATA41 to DATA47 instead of
                            // starting at DATA49, so a single loop shows all 47 columns.
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "c3h8";
                            dataGridView1.Columns["DATA3"].HeaderText = "pef";
                            dataGridView1.Columns["DATA4"].HeaderText = "校准点数";
                            dataGridView1.Columns["DATA5"].HeaderText = "高低校准";
                            dataGridView1.Columns["DATA6"].HeaderText = "HC标值";
                            dataGridView1.Columns["DATA7"].HeaderText = "HC测量值";
                            dataGridView1.Columns["DATA8"].HeaderText = "HC相对误差";
                            dataGridView1.Columns["DATA9"].HeaderText = "HC绝对误差";
                            dataGridView1.Columns["DATA10"].HeaderText = "HC绝对误差限值";
                            dataGridView1.Columns["DATA11"].HeaderText = "HC相对误差限值";
                            dataGridView1.Columns["DATA12"].HeaderText = "HC判定";
                            dataGridView1.Columns["DATA13"].HeaderText = "NO标值";
                            dataGridView1.Columns["DATA14"].HeaderText = "NO测量值";
                            dataGridView1.Columns["DATA15"].HeaderText = "NO相对误差";
                            dataGridView1.Columns["DATA16"].HeaderText = "NO绝对误差";
                            dataGridView1.Columns["DATA17"].HeaderText = "NO绝对误差限值";
                            dataGridView1.Columns["DATA18"].HeaderText = "NO相对误差限值";
                            dataGridView1.Columns["DATA19"].HeaderText = "NO判定";
                            dataGridView1.Columns["DATA20"].HeaderText = "CO标值";
                            dataGridView1.Columns["DATA21"].HeaderText = "CO测量值";
                            dataGridView1.Columns["DATA22"].HeaderText = "CO相对误差";
                            dataGridView1.Columns["DATA23"].HeaderText = "CO绝对误差";
                            dataGridView1.Columns["DATA24"].HeaderText = "CO绝对误差限值";
                            dataGridView1.Columns["DATA25"].HeaderText = "CO相对误差限值";
                            dataGridView1.Columns["DATA26"].HeaderText = "CO判定";
                            dataGridView1.Columns["DATA27"].HeaderText = "CO2标值";
                            dataGridView1.Columns["DATA28"].HeaderText = "CO2测量值";
                            dataGridView1.Columns["DATA29"].HeaderText = "CO2相对误差";
                            dataGridView1.Columns["DATA30"].HeaderText = "CO2绝对误差";
                            dataGridView1.Columns["DATA31"].HeaderText = "CO2绝对误差限值";
                            dataGridView1.Columns["DATA32"].HeaderText = "CO2相对误差限值";
                            dataGridView1.Columns["DATA33"].HeaderText = "CO2判定";
                            dataGridView1.Columns["DATA34"].HeaderText = "O2标值";
                            dataGridView1.Columns["DATA35"].HeaderText = "O2测量值";
                            dataGridView1.Columns["DATA36"].HeaderText = "O2相对误差";
                            dataGridView1.Columns["DATA37"].HeaderText = "O2绝对误差";
                            dataGridView1.Columns["DATA38"].HeaderText = "O2绝对误差限值";
                            dataGridView1.Columns["DATA39"].HeaderText = "O2相对误差限值";
                            dataGridView1.Columns["DATA40"].HeaderText = "O2判定";
                            dataGridView1.Columns["DATA41"].HeaderText = "NO2标值";
                            dataGridView1.Columns["DATA42"].HeaderText = "NO2测量值";
                            dataGridView1.Columns["DATA43"].HeaderText = "NO2相对误差";
                            dataGridView1.Columns["DATA44"].HeaderText = "NO2绝对误差";
                            dataGridView1.Columns["DATA45"].HeaderText = "NO2绝对误差限值";
                            dataGridView1.Columns["DATA46"].HeaderText = "NO2相对误差限值";
                            dataGridView1.Columns["DATA47"].HeaderText = "NO2判定";
                            for (int i = 1; i <= 47; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "25":
                            // Code "25" has two points of five columns each, DATA1 to DATA5 and
                            // DATA6 to DATA10.
                            dataGridView1.Columns["DATA1"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA2"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA4"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "判定1";
                            dataGridView1.Columns["DATA6"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA7"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA8"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA9"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA10"].HeaderText = "判定2";
                            for (int i = 1; i <= 10; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "27":
                            // Code "27" has a standard, measured and error triple each for
                            // temperature, humidity and pressure, then three verdicts at DATA10 to
                            // DATA12.
                            dataGridView1.Columns["DATA1"].HeaderText = "标准温度";
                            dataGridView1.Columns["DATA2"].HeaderText = "实测温度";
                            dataGridView1.Columns["DATA3"].HeaderText = "温度误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "标准湿度";
                            dataGridView1.Columns["DATA5"].HeaderText = "实测湿度";
                            dataGridView1.Columns["DATA6"].HeaderText = "湿度误差";
                            dataGridView1.Columns["DATA7"].HeaderText = "标准大气压";
                            dataGridView1.Columns["DATA8"].HeaderText = "实测大气压";
                            dataGridView1.Columns["DATA9"].HeaderText = "大气压误差";
                            dataGridView1.Columns["DATA10"].HeaderText = "温度判定";
                            dataGridView1.Columns["DATA11"].HeaderText = "湿度判定";
                            dataGridView1.Columns["DATA12"].HeaderText = "大气压判定";
                            for (int i = 1; i <= 12; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "28":
                            // DATA1 is not relabelled and the loop starts at 2, so it stays
                            // hidden.
                            dataGridView1.Columns["DATA2"].HeaderText = "f1";
                            // DATA6 to DATA17 form three groups of four, for ACD1, ACD2 and DIW,
                            // each with three readings and then the group value. DATA18 to DATA23
                            // hold three f1 readings and three f2 readings.
                            dataGridView1.Columns["DATA3"].HeaderText = "f2";
                            dataGridView1.Columns["DATA4"].HeaderText = "v1";
                            dataGridView1.Columns["DATA5"].HeaderText = "v2";
                            dataGridView1.Columns["DATA6"].HeaderText = "ACD1_1";
                            dataGridView1.Columns["DATA7"].HeaderText = "ACD1_2";
                            dataGridView1.Columns["DATA8"].HeaderText = "ACD1_3";
                            dataGridView1.Columns["DATA9"].HeaderText = "ACD1";
                            dataGridView1.Columns["DATA10"].HeaderText = "ACD2_1";
                            dataGridView1.Columns["DATA11"].HeaderText = "ACD2_2";
                            dataGridView1.Columns["DATA12"].HeaderText = "ACD2_3";
                            dataGridView1.Columns["DATA13"].HeaderText = "ACD2";
                            dataGridView1.Columns["DATA14"].HeaderText = "DIW_1";
                            dataGridView1.Columns["DATA15"].HeaderText = "DIW_2";
                            dataGridView1.Columns["DATA16"].HeaderText = "DIW_3";
                            dataGridView1.Columns["DATA17"].HeaderText = "DIW";
                            dataGridView1.Columns["DATA18"].HeaderText = "f1_1";
                            dataGridView1.Columns["DATA19"].HeaderText = "f1_2";
                            dataGridView1.Columns["DATA20"].HeaderText = "f1_3";
                            dataGridView1.Columns["DATA21"].HeaderText = "f2_1";
                            dataGridView1.Columns["DATA22"].HeaderText = "f2_2";
                            dataGridView1.Columns["DATA23"].HeaderText = "f2_3";
                            dataGridView1.Columns["DATA24"].HeaderText = "标称惯量";
                            dataGridView1.Columns["DATA25"].HeaderText = "实测惯量";
                            dataGridView1.Columns["DATA26"].HeaderText = "误差";
                            for (int i = 2; i <= 26; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "29":
                            // Code "29" shows eight fields, DATA1 to DATA8.
                            dataGridView1.Columns["DATA1"].HeaderText = "滑行区间";
                            dataGridView1.Columns["DATA2"].HeaderText = "实际滑行时间";
                            dataGridView1.Columns["DATA3"].HeaderText = "理论时间";
                            dataGridView1.Columns["DATA4"].HeaderText = "误差";
                            dataGridView1.Columns["DATA5"].HeaderText = "判定";
                            dataGridView1.Columns["DATA6"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA7"].HeaderText = "总滑行时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "限值";
                            for (int i = 1; i <= 8; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "30":
                            // Code "30" has fifteen fields: six setup fields for item, speed,
                            // loads and torques, six for response and settling times with their
                            // limits and verdicts, and three for maximum torque at DATA13 to
                            // DATA15.
                            dataGridView1.Columns["DATA1"].HeaderText = "项目";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度";
                            dataGridView1.Columns["DATA3"].HeaderText = "初载荷";
                            dataGridView1.Columns["DATA4"].HeaderText = "初扭力";
                            dataGridView1.Columns["DATA5"].HeaderText = "末荷荷";
                            dataGridView1.Columns["DATA6"].HeaderText = "末扭力";
                            dataGridView1.Columns["DATA7"].HeaderText = "响应时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "稳定时间";
                            dataGridView1.Columns["DATA9"].HeaderText = "响应时间限值";
                            dataGridView1.Columns["DATA10"].HeaderText = "稳定时间限值";
                            dataGridView1.Columns["DATA11"].HeaderText = "响应时间判定";
                            dataGridView1.Columns["DATA12"].HeaderText = "稳定时间判定";
                            dataGridView1.Columns["DATA13"].HeaderText = "最大扭力";
                            dataGridView1.Columns["DATA14"].HeaderText = "最大扭力限值";
                            dataGridView1.Columns["DATA15"].HeaderText = "最大扭力判定";
                            for (int i = 1; i <= 15; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "31":
                            // Code "31" holds O2 at two ranges, with three columns each: standard
                            // value, measured value and error.
                            dataGridView1.Columns["DATA1"].HeaderText = "O2高量程标值";
                            dataGridView1.Columns["DATA2"].HeaderText = "O2高量程测量值";
                            dataGridView1.Columns["DATA3"].HeaderText = "O2高量程误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "O2低量程标值";
                            dataGridView1.Columns["DATA5"].HeaderText = "O2低量程测量值";
                            dataGridView1.Columns["DATA6"].HeaderText = "O2低量程误差";
                            for (int i = 1; i <= 6; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "32":
                            // Code "32" is ten runs of three columns: time, combined reading and
                            // result. Run n uses DATA(3n − 2) to DATA(3n), so the tenth run is
                            // DATA28 to DATA30.
                            dataGridView1.Columns["DATA1"].HeaderText = "第一次时间";
                            // Every third column carries the combined header "速度|设定功率|实测功率|持续时间".
                            // The pipes do not affect the CSV export, which splits fields only on
                            // commas.
                            dataGridView1.Columns["DATA2"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA3"].HeaderText = "第一次结果";
                            dataGridView1.Columns["DATA4"].HeaderText = "第二次时间";
                            dataGridView1.Columns["DATA5"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA6"].HeaderText = "第二次结果";
                            dataGridView1.Columns["DATA7"].HeaderText = "第三次时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA9"].HeaderText = "第三次结果";
                            dataGridView1.Columns["DATA10"].HeaderText = "第四次时间";
                            dataGridView1.Columns["DATA11"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA12"].HeaderText = "第四次结果";
                            dataGridView1.Columns["DATA13"].HeaderText = "第五次时间";
                            dataGridView1.Columns["DATA14"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA15"].HeaderText = "第五次结果";
                            dataGridView1.Columns["DATA16"].HeaderText = "第六次时间";
                            dataGridView1.Columns["DATA17"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA18"].HeaderText = "第六次结果";
                            dataGridView1.Columns["DATA19"].HeaderText = "第七次时间";
                            dataGridView1.Columns["DATA20"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA21"].HeaderText = "第七次结果";
                            dataGridView1.Columns["DATA22"].HeaderText = "第八次时间";
                            dataGridView1.Columns["DATA23"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA24"].HeaderText = "第八次结果";
                            dataGridView1.Columns["DATA25"].HeaderText = "第九次时间";
                            dataGridView1.Columns["DATA26"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA27"].HeaderText = "第九次结果";
                            dataGridView1.Columns["DATA28"].HeaderText = "第十次时间";
                            dataGridView1.Columns["DATA29"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA30"].HeaderText = "第十次结果";                            
                            for (int i = 1; i <= 30; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                        case "33":
                            // Code "33" uses the same 21 labels, in the same order, as the
                            // self-check 13_l group, except that 标值 is written as 标准值.
                            dataGridView1.Columns["DATA1"].HeaderText = "CO2标准值";
                            dataGridView1.Columns["DATA2"].HeaderText = "CO2测量值";
                            dataGridView1.Columns["DATA3"].HeaderText = "CO2绝对误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "CO2相对误差";
                            dataGridView1.Columns["DATA5"].HeaderText = "CO2绝对误差限值";
                            dataGridView1.Columns["DATA6"].HeaderText = "CO2相对误差限值";
                            dataGridView1.Columns["DATA7"].HeaderText = "CO2判定";
                            dataGridView1.Columns["DATA8"].HeaderText = "NO标准值";
                            dataGridView1.Columns["DATA9"].HeaderText = "NO测量值";
                            dataGridView1.Columns["DATA10"].HeaderText = "NO绝对误差";
                            dataGridView1.Columns["DATA11"].HeaderText = "NO相对误差";
                            dataGridView1.Columns["DATA12"].HeaderText = "NO绝对误差限值";
                            dataGridView1.Columns["DATA13"].HeaderText = "NO相对误差限值";
                            dataGridView1.Columns["DATA14"].HeaderText = "NO判定";
                            dataGridView1.Columns["DATA15"].HeaderText = "NO2标准值";
                            dataGridView1.Columns["DATA16"].HeaderText = "NO2测量值";
                            dataGridView1.Columns["DATA17"].HeaderText = "NO2绝对误差";
                            dataGridView1.Columns["DATA18"].HeaderText = "NO2相对误差";
                            dataGridView1.Columns["DATA19"].HeaderText = "NO2绝对误差限值";
                            dataGridView1.Columns["DATA20"].HeaderText = "NO2相对误差限值";
                            dataGridView1.Columns["DATA21"].HeaderText = "NO2判定";
                            for (int i = 1; i <= 21; i++)
                            {
                                dataGridView1.Columns["DATA" + i.ToString()].Visible = true;
                            }
                            break;
                    }
                }
                else
                {
                    // With no calibration rows, the grid is cleared and the same message is shown
                    // as on the self-check path.
                    dataGridView1.DataSource = null;
                    MessageBox.Show("没有找到相关记录");
                }
            }
        }


        /// <summary>
        /// Writes the grid as it is displayed, not the underlying table: labels come from
        /// HeaderText, and hidden columns other than column 0 are left out. After a calibration
        /// query it exports the calibration table, because that is what the grid holds.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //导出
            string csvFilePath = ".\\bk\\" + searchMc + "_" + dateTimePickerStart.Value.ToString("yyyyMMdd") + "_" + dateTimePickerEnd.Value.ToString("yyyyMMdd") + ".csv";
            // The path is built before the try, so only the file work is guarded. The
            // StreamWriter(path, false) overload truncates an existing file and writes UTF-8
            // without a byte-order mark.
            try
            {
                // The file is "<searchMc>_<start>_<end>.csv", with both dates written as yyyyMMdd,
                // in a bk folder relative to the current directory. Because the time of day is
                // dropped, a second export for the same day range overwrites the first.
                System.IO.StreamWriter wt = new System.IO.StreamWriter(csvFilePath, false);
                string strCols = "";
                // endNum is the last column index. With nothing bound, ColumnCount is 0, endNum is
                // -1, and only an empty header line is written.
                int endNum = dataGridView1.ColumnCount - 1;
                if (endNum >= 0)
                {
                    // Column 0 is written whether or not it is visible, and the row loop does the
                    // same. This keeps header and rows aligned, while every other column is
                    // written only when visible.
                    strCols = dataGridView1.Columns[0].HeaderText;//获得DataGridView第一列列名
                }
                // Columns are walked by index, which is the table's column order. Reordering
                // columns on screen would not change the CSV order.
                for (int i = 1; i <= endNum; i++)
                {
                    // Visibility is read at export time, so the CSV follows the layout chosen by
                    // the last query.
                    if (dataGridView1.Columns[i].Visible)
                        strCols += "," + dataGridView1.Columns[i].HeaderText;
                }
                // The header line is written even when the grid has no data rows.
                wt.WriteLine(strCols);//写入
                // Rows are written in the grid's current display order.
                foreach (DataGridViewRow dgvr in dataGridView1.Rows)//获得DataGridView的行
                {
                    // IsNewRow is true only for the blank entry row that a grid shows when it
                    // allows adding rows. Skipping it keeps an empty line out of the file.
                    if (!dgvr.IsNewRow)//这里判断最后一行，因为最后一行没有数据，定位到下一行
                    {
                        string strRows = "";
                        // The column-0 value is written without the comma replacement.
                        strRows = dgvr.Cells[0].Value.ToString();
                        // Cells bound to a DataTable hold DBNull for absent values, and DBNull
                        // turns into an empty string through ToString. For example, an empty cell
                        // between "a" and "b" writes "a,,b".
                        for (int k = 1; k <= endNum; k++)
                        {
                            // Commas inside a cell become "~" so a value cannot split into extra
                            // fields. Header text gets no such replacement.
                            if (dataGridView1.Columns[k].Visible)
                                strRows += "," + dgvr.Cells[k].Value.ToString().Replace(",", "~");
                        }
                        // WriteLine ends each row with the writer's newline, which on Windows is
                        // carriage return plus line feed.
                        wt.WriteLine(strRows);//写入
                    }
                }
                // Flush and Close write any buffered text before the success message reports the
                // path.
                wt.Flush();
                wt.Close();
                // The path in the message is the relative one as built, not resolved against the
                // current directory.
                MessageBox.Show("导出完成，文件：" + csvFilePath);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing bk folder or a file held open elsewhere, is shown
                // as the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Rewrites the hovered cell's tooltip on every entry, so it reflects the cell's current
        /// value and header. Convert.ToString turns a null or DBNull value into an empty string, so
        /// an empty cell's tooltip shows just the header and the colon.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a negative row or column index and have no value cell, so they
            // are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGridView1.Rows.Count >= 0)
            {
                // The tooltip reads "header:value", for example "设备编号:" followed by the cell text.
                // This makes values readable when fill-width columns cut them short.
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = dataGridView1.Columns[e.ColumnIndex].HeaderText + ":" + Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
        }

        //查看过程数据
        private void cms_tsmi_show_process_data_Click(object sender, EventArgs e)
        {
            // With nothing bound, CurrentRow is null and the selection message is shown instead.
            if (dataGridView1.CurrentRow != null)
            {
                // The ID cell is read whether or not its column is visible, so the bound tables of
                // both modes need an ID field.
                try
                {
                    // dt is the raw process record. Only its first row is parsed below.
                    DataTable dt = null;
                    // is_selfcheck reflects the last query, so the process query matches the kind
                    // of table the current row came from.
                    if (is_selfcheck)
                        dt = demarcatecontrol.getSelfCheckProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    else
                        dt = demarcatecontrol.getCaliProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    // A null or empty query result gets this message. A row that parses to nothing
                    // gets the different message below.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //取得过程数据
                        DataTable dt_process = GetProcessData(dt.Rows[0]);
                        // This local dt_process hides the form field of the same name, and the
                        // field is left unchanged. A null result, from a code with no layout,
                        // lands in the else branch just as an empty table does.
                        if (dt_process != null && dt_process.Rows.Count > 0)
                        {
                            //显示过程数据
                            FrmBdZjProcessData frm_process_data = new FrmBdZjProcessData(dt_process);

                            // Centres the window on the screen, not on this form.
                            frm_process_data.StartPosition = FormStartPosition.CenterScreen;

                            // Blocks until the process-data window is closed.
                            frm_process_data.ShowDialog();
                        }
                        else
                            MessageBox.Show("提取过程数据失败！");
                    }
                    else
                        MessageBox.Show("过程数据查询失败或未查到过程数据！");
                }
                catch (Exception)
                {
                    // Rethrows without a message box, so a query or parsing error propagates out
                    // of the click handler.
                    throw;
                }
            }
            else
                MessageBox.Show("请先选中一行记录后再查看过程数据！");
        }

        /// <summary>
        /// 导出过程数据
        /// </summary>
        private void cms_tsmi_exported_process_data_Click(object sender, EventArgs e)
        {
            // Needs a current row, the same guard as the view handler.
            if (dataGridView1.CurrentRow != null)
            {
                try
                {
                    // Chooses the query exactly as the view handler does, from the same
                    // is_selfcheck flag.
                    DataTable dt = null;
                    if (is_selfcheck)
                        dt = demarcatecontrol.getSelfCheckProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    else
                        dt = demarcatecontrol.getCaliProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());

                    // Same query choice as the view handler. Only the first row of the result is
                    // parsed and exported.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //取得过程数据
                        DataTable dt_process = GetProcessData(dt.Rows[0]);
                        // A null result from GetProcessData, for a code with no layout, and an
                        // empty table both end in the extraction-failure message.
                        if (dt_process != null && dt_process.Rows.Count > 0)
                        {
                            //导出
                            string csvFilePath = ".\\bk\\" + searchMc + "_过程数据_" + dataGridView1.CurrentRow.Cells["ID"].Value.ToString() + ".csv";
                            // The file name ends with the record ID. For example, ID 57 with
                            // searchMc "X" gives .\bk\X_过程数据_57.csv, so exporting the same record
                            // again overwrites the earlier file.
                            try
                            {
                                // As in the grid export, an existing file is truncated and the
                                // text is written as UTF-8 without a byte-order mark.
                                System.IO.StreamWriter wt = new System.IO.StreamWriter(csvFilePath, false);

                                //第一行
                                string firstLine = dt_process.Columns[0].ColumnName;
                                // The header uses ColumnName, the names GetProcessData assigned,
                                // so the first three fields are always Time, TimeCount and Status.
                                for (int i = 1; i < dt_process.Columns.Count; i++)
                                {
                                    firstLine = firstLine + "," + dt_process.Columns[i].ColumnName;
                                }
                                wt.WriteLine(firstLine);

                                string strRow = "";

                                // One line per parsed row, in the order the rows were added, which
                                // is the order of the stored Time list.
                                for (int i = 0; i < dt_process.Rows.Count; i++)
                                {
                                    // GetProcessData stored every value as a string, so ToString
                                    // returns each value unchanged.
                                    strRow = dt_process.Rows[i][0].ToString();
                                    for (int j = 1; j < dt_process.Columns.Count; j++)
                                    {
                                        // Commas inside a value become "~" so they do not add
                                        // fields. The first column is written as is.
                                        strRow += "," + dt_process.Rows[i][j].ToString().Replace(",", "~");
                                    }
                                    wt.WriteLine(strRow);
                                }
                                wt.Flush();
                                wt.Close();
                                MessageBox.Show("导出完成，文件：" + csvFilePath);
                            }
                            catch (Exception ex)
                            {
                                // A missing bk folder or a locked file lands here, and the message
                                // shows the full exception text.
                                MessageBox.Show(ex.ToString());
                            }
                        }
                        else
                            MessageBox.Show("提取过程数据失败！");
                    }
                    else
                        MessageBox.Show("过程数据查询失败或未查到过程数据！");
                }
                catch (Exception)
                {
                    // The inner catch handles only file errors. Query and parsing errors reach
                    // this bare rethrow and leave the handler, as in the view handler.
                    throw;
                }
            }
            else
                MessageBox.Show("请先选中一行记录后再导出过程数据！");
        }

        /// <summary>
        /// 从数据库提取出的数据格式化成可以用来显示的数据
        /// </summary>
        /// <param name="dr">数据库中提取出的数据</param>
        /// <returns>可以显示的数据</returns>
        private DataTable GetProcessData(DataRow dr)
        {
            // Returns null for self-check codes that have no layout, and an empty table when Time
            // is empty; both callers treat either result as an extraction failure. Values are
            // copied as strings, with no number parsing.
            try
            {
                //时间
                string[] strTime = dr["Time"].ToString().Split(',');
                //时间计数器
                string[] strTimeCount = dr["TimeCount"].ToString().Split(',');
                //状态
                string[] strStatus = dr["Status"].ToString().Split(',');
                //数据1
                string[] strData1 = dr["Data1"].ToString().Split(',');
                //数据2
                string[] strData2 = dr["Data2"].ToString().Split(',');
                //数据3
                string[] strData3 = dr["Data3"].ToString().Split(',');
                //数据4
                string[] strData4 = dr["Data4"].ToString().Split(',');
                //数据5
                string[] strData5 = dr["Data5"].ToString().Split(',');
                //数据6
                string[] strData6 = dr["Data6"].ToString().Split(',');
                //数据7
                string[] strData7 = dr["Data7"].ToString().Split(',');

                // Time, TimeCount and Status are added first, so they lead every layout and the
                // process CSV, whatever order the cells are filled in below.
                DataTable dt_process = new DataTable();
                // All ten fields are split before a layout is chosen, so Time, TimeCount, Status
                // and Data1 to Data7 must all exist in the row, even when the layout reads fewer.
                // A missing name throws ArgumentException from the DataRow indexer.
                dt_process.Columns.Add("Time", typeof(string));
                dt_process.Columns.Add("TimeCount", typeof(string));
                // Values are set by column name, so the order in which each branch fills its cells
                // does not change the column order fixed by these Add calls.
                dt_process.Columns.Add("Status", typeof(string));

                // is_selfcheck chooses between the per-type layouts and the single dynamometer
                // layout in the else branch. Inside the self-check branch, searchLx is tested in
                // order: the exact matches "2" and "3" come first, then the substring tests.
                if (is_selfcheck)
                {
                    // Another local copy of searchLx, tested from the top; the first branch that
                    // matches wins.
                    string lx = searchLx;
                    // The petrol and diesel coast-down and parasitic codes get the force layout.
                    if (lx == "2" || lx == "3" || lx == "2cy" || lx == "3cy")
                    {
                        // Data1 to Data5 become Force, Velocity, Power, IHP and PLHP. Data6 and
                        // Data7 are split but not read in this layout.
                        dt_process.Columns.Add("Force", typeof(string));
                        dt_process.Columns.Add("Velocity", typeof(string));
                        dt_process.Columns.Add("Power", typeof(string));
                        dt_process.Columns.Add("IHP", typeof(string));
                        dt_process.Columns.Add("PLHP", typeof(string));

                        // The loop stops one short of the split count, so the last entry of each
                        // list is never read. A field stored as "1.0,2.0,3.0," splits into four
                        // entries and gives three rows. An empty Time field splits into one entry
                        // and gives no rows.
                        for (int i = 0; i < strTime.Count() - 1; i++)
                        {
                            // Each list is read at the Time index i, so every list used needs at
                            // least as many entries as Time minus one. A shorter list throws
                            // IndexOutOfRangeException, which the catch rethrows.
                            DataRow dr_dt_process = dt_process.NewRow();
                            dr_dt_process["Time"] = strTime[i];
                            dr_dt_process["TimeCount"] = strTimeCount[i];
                            dr_dt_process["Force"] = strData1[i];
                            dr_dt_process["Velocity"] = strData2[i];
                            dr_dt_process["Power"] = strData3[i];
                            dr_dt_process["IHP"] = strData4[i];
                            dr_dt_process["PLHP"] = strData5[i];
                            dr_dt_process["Status"] = strStatus[i];
                            dt_process.Rows.Add(dr_dt_process);
                        }
                    }
                    else if (lx == "5" || lx.Contains("11_") || lx.Contains("12_"))
                    {
                        // Matches "5" and every code containing "11_" or "12_", such as 11_x, 11_h
                        // and 11_cr. Data1 to Data7 map to CO, CO2, HC, NO, NO2, O2 and PEF, so
                        // this is the only layout that reads all seven data lists.
                        dt_process.Columns.Add("CO", typeof(string));
                        dt_process.Columns.Add("CO2", typeof(string));
                        dt_process.Columns.Add("HC", typeof(string));
                        dt_process.Columns.Add("NO", typeof(string));
                        dt_process.Columns.Add("NO2", typeof(string));
                        dt_process.Columns.Add("O2", typeof(string));
                        dt_process.Columns.Add("PEF", typeof(string));

                        // Status is filled right after TimeCount here, but its column was added
                        // third, so the output column order is the same as in the other layouts.
                        for (int i = 0; i < strTime.Count() - 1; i++)
                        {
                            DataRow dr_dt_process = dt_process.NewRow();
                            dr_dt_process["Time"] = strTime[i];
                            dr_dt_process["TimeCount"] = strTimeCount[i];
                            dr_dt_process["Status"] = strStatus[i];
                            dr_dt_process["CO"] = strData1[i];
                            dr_dt_process["CO2"] = strData2[i];
                            dr_dt_process["HC"] = strData3[i];
                            dr_dt_process["NO"] = strData4[i];
                            dr_dt_process["NO2"] = strData5[i];
                            dr_dt_process["O2"] = strData6[i];
                            dr_dt_process["PEF"] = strData7[i];
                            dt_process.Rows.Add(dr_dt_process);
                        }
                    }
                    else if (lx == "7" || lx.Contains("13_") || lx.Contains("14_"))
                    {
                        // Matches "7" and any code containing "13_" or "14_", such as 13_h and
                        // 13_cr. It reads only Data1 to Data3, as NO, NO2 and CO2, which differs
                        // from the positions of those gases in the "11_" layout.
                        dt_process.Columns.Add("NO", typeof(string));
                        dt_process.Columns.Add("NO2", typeof(string));
                        dt_process.Columns.Add("CO2", typeof(string));

                        for (int i = 0; i < strTime.Count() - 1; i++)
                        {
                            DataRow dr_dt_process = dt_process.NewRow();
                            dr_dt_process["Time"] = strTime[i];
                            dr_dt_process["TimeCount"] = strTimeCount[i];
                            dr_dt_process["Status"] = strStatus[i];
                            dr_dt_process["NO"] = strData1[i];
                            dr_dt_process["NO2"] = strData2[i];
                            dr_dt_process["CO2"] = strData3[i];
                            dt_process.Rows.Add(dr_dt_process);
                        }
                    }
                    //滤纸烟度
                    else if (lx == "6")
                    {
                        // K, N and Ns come from Data1 to Data3.
                        dt_process.Columns.Add("K", typeof(string));
                        // "6" is tested after the substring tests, but it contains none of those
                        // substrings, so it still reaches this branch.
                        dt_process.Columns.Add("N", typeof(string));
                        dt_process.Columns.Add("Ns", typeof(string));
                        for (int i = 0; i < strTime.Count() - 1; i++)
                        {
                            DataRow dr_dt_process = dt_process.NewRow();
                            dr_dt_process["Time"] = strTime[i];
                            dr_dt_process["TimeCount"] = strTimeCount[i];
                            dr_dt_process["Status"] = strStatus[i];
                            dr_dt_process["K"] = strData1[i];
                            dr_dt_process["N"] = strData2[i];
                            dr_dt_process["Ns"] = strData3[i];
                            dt_process.Rows.Add(dr_dt_process);
                        }
                    }
                    else
                        return null;
                }
                else
                {
                    // The calibration path uses this one layout for every type. Data1 to Data5 map
                    // to Force, Velocity, Power, IHP, PLHP.
                    dt_process.Columns.Add("Force", typeof(string));
                    // Every calibration code parses this way, whatever its type, using the same
                    // column names as the self-check coast-down layout.
                    dt_process.Columns.Add("Velocity", typeof(string));
                    dt_process.Columns.Add("Power", typeof(string));
                    dt_process.Columns.Add("IHP", typeof(string));
                    dt_process.Columns.Add("PLHP", typeof(string));

                    // The same one-short loop as the self-check branches. A Time field with no
                    // trailing comma, such as "t1,t2", splits into two entries and yields only the
                    // t1 row.
                    for (int i = 0; i < strTime.Count() - 1; i++)
                    {
                        DataRow dr_dt_process = dt_process.NewRow();
                        dr_dt_process["Time"] = strTime[i];
                        dr_dt_process["TimeCount"] = strTimeCount[i];
                        dr_dt_process["Force"] = strData1[i];
                        dr_dt_process["Velocity"] = strData2[i];
                        dr_dt_process["Power"] = strData3[i];
                        dr_dt_process["IHP"] = strData4[i];
                        dr_dt_process["PLHP"] = strData5[i];
                        dr_dt_process["Status"] = strStatus[i];
                        dt_process.Rows.Add(dr_dt_process);
                    }
                }

                // Reached only from the four self-check layouts and the calibration layout. Codes
                // with no layout returned null earlier.
                return dt_process;
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object but restarts its stack trace here,
                // so callers see this method as the origin rather than the failing indexer.
                throw ex;
            }
        }
    }
}
