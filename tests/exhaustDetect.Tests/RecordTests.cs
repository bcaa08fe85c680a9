/*
 * Tests the forms that list saved self-check and calibration records, export them to CSV under
 * .\bk\, and show or export one record's process data. Each test takes its own station id and its
 * own day from the clock, so range queries see only that test's records. Records are made either
 * by running the calibration form with prepared input, or by saving models straight through the
 * DAL classes. The forms are then driven through their handlers, and their grids, message boxes
 * and dialogs are read back. Every FormDriver opened through Open is disposed with the test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using exhaustDetect;
using SYS_DAL;
using SYS_MODEL;
using Xunit;
using static exhaustDetect.Tests.FormHarness;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 自检标定记录窗体：demarcateItems 与 bdzjRecord 按项目与时间段列出保存的自检、标定记录，
    /// 导出到 .\bk\ 的 CSV，查看与导出一条记录的过程数据（FrmBdZjProcessData）
    /// </summary>
    [Collection("workdir")]
    public class RecordTests : IDisposable
    {
        /// <summary>
        /// R plus nine digits of the current tick count, so records of different runs do not share
        /// a station id.
        /// </summary>
        private readonly string station = "R" + (DateTime.Now.Ticks % 1000000000).ToString("000000000");
        /// <summary>本测试的记录所在的那一天（各测试不同，时间段查询只看到自己的记录）</summary>
        private readonly DateTime day = new DateTime(2001, 1, 1).AddDays(DateTime.Now.Ticks / 10000 % 7000);
        /// <summary>
        /// Drivers opened through Open, all disposed in Dispose.
        /// </summary>
        private readonly List<IDisposable> open = new List<IDisposable>();

        public RecordTests()
        {
            Prepare();
            Settings(station, "");
        }

        public void Dispose()
        {
            foreach (IDisposable d in open) d.Dispose();
        }

        private FormDriver<TForm> Open<TForm>(TForm form) where TForm : Form
        {
            FormDriver<TForm> driver = new FormDriver<TForm>(form);
            open.Add(driver);
            return driver;
        }

        private string Day(string time)
        {
            // Joins the test's day with a time of day to give yyyy-MM-dd HH:mm:ss text for input
            // files and models.
            return day.ToString("yyyy-MM-dd") + " " + time;
        }

        /// <summary>寄生功率标定经标定窗体运行并保存（带两行过程数据）</summary>
        private void CalibrateParasiticLoss()
        {
            // Result 1, type ASM, DIW 907 (listed later under 惯量), five-value HxTime and JSGL
            // lists, and two process rows of eight values each, separated by a semicolon.
            Input("[设备标定]\n附加损耗.BDJG=1\n附加损耗.LX=ASM\n附加损耗.StartTime=" + Day("09:10:00") + "\n附加损耗.EndTime=" + Day("09:14:00") + "\n附加损耗.DIW=907\n"
                + "附加损耗.HxTime=10.5,8.3,6.1,4.4,2.2\n附加损耗.JSGL=1.2,1.4,1.6,1.8,2.1\n附加损耗.ACDT40=6.1\n附加损耗.ACDT24=4.4\n附加损耗.PLHP40=1.6\n附加损耗.PLHP24=1.8\n"
                + "附加损耗.过程=" + Day("09:10:01") + ",1,1,120.5,48.2,8.1,1.1,0.7;" + Day("09:10:02") + ",2,1,118.4,45.6,7.7,1.0,0.7\n");
            using (FormDriver<FrmDemarcate> cali = new FormDriver<FrmDemarcate>(new FrmDemarcate()))
            {
                DataGridView grid = cali.Grid("dataGridViewBD");
                // Ticks only the 寄生功率标定 row and starts the check. Saving waits until element 3 of
                // CgjFinish is true, and the last message box must report the save.
                cali.Tick(grid, cali.Row(grid, "寄生功率标定"));
                cali.Call("buttonRCZJ_Click");
                Assert.True(cali.WaitFor(() => cali.Field<bool[]>("CgjFinish")[3]));
                cali.Call("btStartBD_Click");
                Assert.Contains("寄生功率标定数据保存成功", cali.Boxes.Last());
            }
        }

        private FormDriver<demarcateItems> Items(string item, DateTime from, DateTime to)
        {
            FormDriver<demarcateItems> items = Open(new demarcateItems());
            // Drops message boxes raised while the form loaded, so later assertions see only those
            // of the query.
            items.Boxes.Clear();
            items.Control<ComboBox>("comboBox1").Text = item;
            items.Control<ComboBox>("comboBox1").SelectedIndex = items.Control<ComboBox>("comboBox1").Items.IndexOf(item);
            items.Control<DateTimePicker>("dateTimePickerStart").Value = from;
            items.Control<DateTimePicker>("dateTimePickerEnd").Value = to;
            items.Call("button1_Click");
            return items;
        }

        /// <summary>
        /// Takes the first visible column with that header, so hidden columns with the same header
        /// are skipped, and returns the cell as text; First throws if no such column exists.
        /// </summary>
        private static string Visible(DataGridView grid, int row, string header)
        {
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.HeaderText == header);
            return Convert.ToString(grid.Rows[row].Cells[column.Index].Value);
        }

        // ---------------------------------------------------------------- 作业

        [Fact]
        public void RecordsOfAnItemInARangeAreListedExportedAndTheirProcessDataShownAndExported()
        {
            CalibrateParasiticLoss();
            FormDriver<demarcateItems> items = Items("寄生功率标定", day, day.AddDays(1));
            DataGridView grid = items.Grid("dataGridView1");
            // Only the calibration saved just before falls within this test's day.
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("合格", Visible(grid, 0, "自检结果"));
            Assert.Equal("ASM", Visible(grid, 0, "类型"));
            Assert.Equal("907", Visible(grid, 0, "惯量"));
            Assert.Equal(mainPanel.nowUser.userName, Visible(grid, 0, "操作员"));

            items.Call("button2_Click");
            // The export file is named after the item and the start and end dates as yyyyMMdd.
            string file = @".\bk\寄生功率标定_" + day.ToString("yyyyMMdd") + "_" + day.AddDays(1).ToString("yyyyMMdd") + ".csv";
            Assert.Equal("导出完成，文件：" + file, items.Boxes.Last());
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            Assert.Equal(2, lines.Length);
            Assert.Contains("检测线号,设备编号,自检时间,操作员,自检结果", lines[0]);
            // HxTime's values come out joined by ~ instead of commas, so the record stays one CSV
            // line with the header's field count.
            Assert.Contains("10.5~8.3~6.1~4.4~2.2", lines[1]);

            // The selected row decides which record the context-menu handlers act on.
            grid.CurrentCell = grid.Rows[0].Cells[grid.Columns["BDJG"].Index];
            List<string> shown = new List<string>();
            // Runs for the dialog the handler shows, recording its type, its row count and two
            // cell values.
            items.OnDialog = dialog =>
            {
                DataGridView process = dialog.Controls.OfType<DataGridView>().Single();
                shown.Add(dialog.GetType().Name + "|" + process.Rows.Count + "|" + process.Rows[0].Cells["Force"].Value + "|" + process.Rows[1].Cells["Velocity"].Value);
            };
            items.Call("cms_tsmi_show_process_data_Click");
            // Force of the first process row (120.5) and Velocity of the second (45.6) are the
            // fourth and fifth values of their input rows.
            Assert.Equal("FrmBdZjProcessData|2|120.5|45.6", shown.Single());

            items.Call("cms_tsmi_exported_process_data_Click");
            string id = grid.Rows[0].Cells["ID"].Value.ToString();
            // The process export is named by the record's ID, and its header and rows keep the
            // eight input columns in order.
            string processFile = @".\bk\寄生功率标定_过程数据_" + id + ".csv";
            Assert.Equal("导出完成，文件：" + processFile, items.Boxes.Last());
            string[] rows = File.ReadAllLines(processFile, Encoding.UTF8);
            Assert.Equal("Time,TimeCount,Status,Force,Velocity,Power,IHP,PLHP", rows[0]);
            Assert.Equal(Day("09:10:02") + ",2,1,118.4,45.6,7.7,1.0,0.7", rows[2]);
        }

        [Fact]
        public void HistoryOfOneItemListsItsSavedSelfChecksAndItsSavedCalibrations()
        {
            // 前几次运行在相邻日期留下的记录会落在查询范围内：先删去
            DBHelperSQL.ExecuteNonQuery("delete from SELFCHECKDATA2019 where ZJLX='9' and ZJSJ >= @d and ZJSJ < @e", new MySqlConnector.MySqlParameter("@d", day.AddDays(-1)), new MySqlConnector.MySqlParameter("@e", day.AddDays(2)));
            DBHelperSQL.ExecuteNonQuery("delete from DEMARCATEDATA2019 where BDLX='21' and BDSJ >= @d and BDSJ < @e", new MySqlConnector.MySqlParameter("@d", day.AddDays(-1)), new MySqlConnector.MySqlParameter("@e", day.AddDays(2)));
            // A kind-9 self-check saved directly. Together with the calibration below, it shows
            // that each bdzjRecord form lists only records of its own kind.
            SelfCheckDataModel2019 check = new SelfCheckDataModel2019(station, "01", "QXZ1", "9", DateTime.Parse(Day("08:00:00")), DateTime.Parse(Day("08:01:00")), "", "", "检验员", "1");
            Assert.True(new SelfCheckDal2019().SaveSelfCheckData(check, false) > 0);
            CalibrateParasiticLoss();

            // The first argument is 0 for the self-check list and 1 for the calibration list
            // below. The third argument becomes the form title.
            FormDriver<bdzjRecord> selfchecks = Open(new bdzjRecord(0, "9", "气象站检查"));
            selfchecks.Control<DateTimePicker>("dateTimePickerStart").Value = day;
            selfchecks.Control<DateTimePicker>("dateTimePickerEnd").Value = day.AddDays(1);
            selfchecks.Call("button1_Click");
            Assert.Equal("气象站检查", selfchecks.Form.Text);
            Assert.Equal(1, selfchecks.Grid("dataGridView1").Rows.Count);
            Assert.Equal("检验员", selfchecks.Grid("dataGridView1").Rows[0].Cells["CZY"].Value.ToString());

            FormDriver<bdzjRecord> calibrations = Open(new bdzjRecord(1, "21", "寄生功率标定"));
            calibrations.Control<DateTimePicker>("dateTimePickerStart").Value = day;
            calibrations.Control<DateTimePicker>("dateTimePickerEnd").Value = day.AddDays(1);
            calibrations.Call("button1_Click");
            DataGridView grid = calibrations.Grid("dataGridView1");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("合格", grid.Rows[0].Cells["BDJG"].Value.ToString());
            Assert.Equal("907", Visible(grid, 0, "惯量"));

            // 标定记录的过程数据取自标定过程表，按测功机的格式列出
            grid.CurrentCell = grid.Rows[0].Cells[grid.Columns["BDJG"].Index];
            List<string> shown = new List<string>();
            calibrations.OnDialog = dialog => shown.Add(dialog.Controls.OfType<DataGridView>().Single().Rows[0].Cells["Force"].Value.ToString());
            calibrations.Call("cms_tsmi_show_process_data_Click");
            Assert.Equal("120.5", shown.Single());
        }

        [Fact]
        public void QueryOfARowOfTheSelfCheckFormOpensThatItemsSavedSelfChecks()
        {
            // The record is dated today, and its operator name carries the station id, so the
            // dialog's rows can be searched for exactly this record.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // An item's grid row is its index in mainPanel.zjlxmc, and its kind code sits at the
            // same index of mainPanel.zjlx.
            int index = Array.IndexOf(mainPanel.zjlxmc, "气象站检查");
            SelfCheckDataModel2019 check = new SelfCheckDataModel2019(station, "01", "QXZ1", mainPanel.zjlx[index], DateTime.Parse(today + " 00:00:01"), DateTime.Parse(today + " 00:00:02"), "", "", "检验员" + station, "1");
            Assert.True(new SelfCheckDal2019().SaveSelfCheckData(check, false) > 0);

            FormDriver<FrmSelfCheck> selfcheck = Open(new FrmSelfCheck());
            List<string> shown = new List<string>();
            selfcheck.OnDialog = dialog =>
            {
                DataGridView records = Field<DataGridView>(dialog, "dataGridView1");
                shown.Add(dialog.GetType().Name + "|" + dialog.Text + "|" + records.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["CZY"].Value) == "检验员" + station));
            };
            // A click on column 7 of that row must open bdzjRecord titled with the item name,
            // listing the saved record.
            selfcheck.Call("dataGridViewBD_CellContentClick", new DataGridViewCellEventArgs(7, index));
            Assert.Equal("bdzjRecord|气象站检查|True", shown.Single());
        }

        [Fact]
        public void LowRangeChecksAreListedUnderTheirItemsWithTheirValues()
        {
            // 如自检窗体保存低量程检查那样（FrmSelfCheck.11、FrmSelfCheck.Save）
            SelfCheckDal2019 dal = new SelfCheckDal2019();
            ZjFqyDlcData fqy = new ZjFqyDlcData { Bdjg = "1", Starttime = Day("08:22:00"), Endtime = Day("08:23:00"), Cobz = "0.5", Coclz = "0.513" };
            // Low-range checks are saved under the _l kinds 11_l and 13_l, and must still be
            // listed under their item names with their measured values.
            Assert.True(dal.SaveSelfCheckData(new SelfCheckDataModel2019(station, "01", "FXY1", "11_l", "检验员", fqy, ""), false) > 0);
            ZjNOxDlcData nox = new ZjNOxDlcData { Bdjg = "1", StartTime = Day("08:32:00"), EndTime = Day("08:33:00"), NoBz = 300, NoClz = 302.7 };
            Assert.True(dal.SaveSelfCheckData(new SelfCheckDataModel2019(station, "01", "NOX1", "13_l", "检验员", nox), false) > 0);

            DataGridView grid = Items("废气仪低量程检查", day, day.AddDays(1)).Grid("dataGridView1");
            Assert.Equal("0.513", Visible(grid, 0, "CO测量值"));
            grid = Items("NOx分析仪低量程检查", day, day.AddDays(1)).Grid("dataGridView1");
            Assert.Equal("302.7", Visible(grid, 0, "NO测量值"));
        }

        [Fact]
        public void ARangeWithoutRecordsListsNothingAndSaysSo()
        {
            // Thirty years back holds no records, so both forms show a single 没有找到相关记录 box and an
            // empty grid.
            FormDriver<demarcateItems> items = Items("烟度计标定", day.AddYears(-30), day.AddYears(-30).AddDays(1));
            Assert.Equal("没有找到相关记录", items.Boxes.Single());
            FormDriver<bdzjRecord> record = Open(new bdzjRecord(1, "25", "烟度计标定"));
            record.Boxes.Clear();
            record.Control<DateTimePicker>("dateTimePickerStart").Value = day.AddYears(-30);
            record.Control<DateTimePicker>("dateTimePickerEnd").Value = day.AddYears(-30).AddDays(1);
            record.Call("button1_Click");
            Assert.Equal("没有找到相关记录", record.Boxes.Single());
            Assert.Equal(0, record.Grid("dataGridView1").Rows.Count);
        }

        // ---------------------------------------------------------------- 规则

        private int Save(string end, string result, BDYdjData data = null)
        {
            // Saves a kind-9 calibration whose start and end are both end, and returns the new
            // record's ID. data, when given, replaces the default BDYdjData.
            data = data ?? new BDYdjData { Bdjg = result, StartTime = end, EndTime = end, Bzz1 = "50", Scz1 = "50.3" };
            DemarcateDataModel2019 model = new DemarcateDataModel2019(station, "01", "YDJ1", "9", "检验员", data);
            return new DemarcateDal2019().SaveDemarcateData(model, false);
        }

        [Fact]
        public void CaliQueryTakesTheRecordsOfTheItemInsideTheRangeOnly()
        {
            // Three kind-9 records: one early on the day, one two days before and one late on the
            // day. A kind-11 record is added alongside them.
            Save(Day("08:00:00"), "1");
            Save(day.AddDays(-2).ToString("yyyy-MM-dd") + " 08:00:00", "0");
            Save(Day("23:00:00"), "0");
            new DemarcateDal2019().SaveDemarcateData(new DemarcateDataModel2019(station, "01", "QXZ1", "11", "检验员", new BDQxzData { Bdjg = "1", EndTime = Day("09:00:00") }), false);

            // Code 25 selects the kind-9 records, and the range ends one second before the next
            // day. The two records of the day come back with the later one first: 0 then 1.
            DataTable dt = new demarcateControl().getCaliData(day, day.AddDays(1).AddSeconds(-1), "25");
            Assert.Equal(new[] { "0", "1" }, dt.Rows.Cast<DataRow>().Select(r => r["BDJG"].ToString()).ToArray());
            // Starting three days earlier also takes in the record from two days before.
            Assert.Equal(3, new demarcateControl().getCaliData(day.AddDays(-3), day.AddDays(1), "25").Rows.Count);
            // Code 27 finds only the single kind-11 record.
            Assert.Single(new demarcateControl().getCaliData(day, day.AddDays(1), "27").Rows);
        }

        [Fact]
        public void ProcessDataOfARecordIsFoundByItsIdAndSplitIntoPerSecondRows()
        {
            int id = Save(Day("08:00:00"), "1");
            DataTable seconds = new DataTable();
            foreach (string c in new[] { "Time", "TimeCount", "Status", "Force", "Velocity", "Power", "IHP", "PLHP" }) seconds.Columns.Add(c);
            // "100,5" holds a comma; once the record is split into per-second rows, Force reads
            // 1005.
            seconds.Rows.Add(Day("08:00:01"), "1", "0", "100,5", "40", "8", "1", "0.5");
            seconds.Rows.Add(Day("08:00:02"), "2", "0", "101", "41", "8.2", "1", "0.5");
            Assert.True(new DemarcateDal2019().SaveDemarcateProcessData(id, seconds));

            // The process data is stored as one row under the record's ID; an ID with nothing
            // stored gives an empty table.
            DataTable found = new demarcateControl().getCaliProcessData(id.ToString());
            Assert.Single(found.Rows);
            Assert.Empty(new demarcateControl().getCaliProcessData((id + 100000).ToString()).Rows);

            FormDriver<demarcateItems> items = Items("烟度计标定", day, day.AddDays(1));
            // GetProcessData is invoked through reflection and turns the stored row back into one
            // row per second, with Time kept as text.
            DataTable perSecond = (DataTable)typeof(demarcateItems).GetMethod("GetProcessData", FormHarness.Any).Invoke(items.Form, new object[] { found.Rows[0] });
            Assert.Equal(2, perSecond.Rows.Count);
            Assert.Equal("1005", perSecond.Rows[0]["Force"].ToString());
            Assert.Equal("41", perSecond.Rows[1]["Velocity"].ToString());
            Assert.Equal(Day("08:00:02"), perSecond.Rows[1]["Time"].ToString());
        }

        [Fact]
        public void ExportWritesTheVisibleColumnsWithCommasInValuesReplaced()
        {
            // Scz1 holds "50,3", so the export has to replace the comma.
            Save(Day("08:00:00"), "1", new BDYdjData { Bdjg = "1", StartTime = Day("08:00:00"), EndTime = Day("08:00:00"), Bzz1 = "50", Scz1 = "50,3" });
            FormDriver<demarcateItems> items = Items("烟度计标定", day, day.AddDays(1));
            DataGridView grid = items.Grid("dataGridView1");
            int visible = grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
            items.Call("button2_Click");
            string[] lines = File.ReadAllLines(@".\bk\烟度计标定_" + day.ToString("yyyyMMdd") + "_" + day.AddDays(1).ToString("yyyyMMdd") + ".csv", Encoding.UTF8);
            Assert.Equal(2, lines.Length);
            // 第一列无论是否显示都写出
            int expected = visible + (grid.Columns[0].Visible ? 0 : 1);
            // Both lines must split into exactly the expected field count, which would not hold if
            // the comma inside the value survived.
            Assert.Equal(expected, lines[0].Split(',').Length);
            Assert.Equal(expected, lines[1].Split(',').Length);
            // The value's comma is written as ~.
            Assert.Contains("50~3", lines[1]);
        }
    }
}
