/*
 * Drives the calibration form FrmDemarcate and the operator chooser bdzjuser through their own
 * event handlers with FormDriver, then checks the rows saved in DEMARCATEDATA2019,
 * DEMARCATEPROCESSDATA2019 and LINEZJBDDATE, the keys written to cali.ini and the requests each
 * platform stub received. Every test writes the readings the child program should report with
 * Input before it creates the form. Tests that need a networking mode call Settings again before
 * creating the form. The readings are kept as format templates so each run stamps them with Today.
 * Each test instance uses its own station number, so rows left by earlier runs never match the
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using exhaustDetect;
using Newtonsoft.Json.Linq;
using Stubs.Platforms;
using SYS_DAL;
using Xunit;
using static exhaustDetect.Tests.FormHarness;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 标定窗体与操作员选择：窗体如主窗口的“标定”“操作员”按钮那样创建，处理经窗体自己的代码运行，
    /// 子程序替身按 input.ini 的读数写结果文件，检查 MariaDB 中保存的标定记录、日期与平台替身收到的请求
    /// </summary>
    [Collection("workdir")]
    public class DemarcateTests : IDisposable
    {
        /// <summary>
        /// "F" plus the current tick count modulo 10^9, padded to nine digits; ticks ending in
        /// ...000012345 give "F000012345". xUnit builds a new instance per test, so every test gets
        /// its own number and its own database rows.
        /// </summary>
        private readonly string station = "F" + (DateTime.Now.Ticks % 1000000000).ToString("000000000");
        /// <summary>
        /// The form under test. A test sets it, or disposes it and sets it again when it needs a
        /// second form.
        /// </summary>
        private FormDriver<FrmDemarcate> form;
        /// <summary>
        /// The platform stub of the test, if it starts one; it is disposed after the form.
        /// </summary>
        private IDisposable platform;

        /// <summary>
        /// Runs before every test, because xUnit creates a new instance for each one.
        /// </summary>
        public DemarcateTests()
        {
            Prepare();
            // Empty extra text, so the station gets only the base settings; tests that need a
            // networking mode call Settings again before they create the form.
            Settings(station, "");
        }

        public void Dispose()
        {
            // Either field stays null when the test never set it.
            if (form != null) form.Dispose();
            if (platform != null) platform.Dispose();
        }

        /// <summary>
        /// All records of one station and one BDLX, oldest first by ID. Tests call Single on the
        /// result, so a second saved record of the same item fails them. It is internal so other
        /// test classes can use it.
        /// </summary>
        internal static DataTable Records(string station, string bdlx)
        {
            return DBHelperSQL.GetDataTable("select * from DEMARCATEDATA2019 where JCZBH='" + station + "' and BDLX='" + bdlx + "' order by ID", CommandType.Text);
        }

        /// <summary>
        /// The date rows (ZJBD='BD') of the station, ordered by XMDM. This lets a test compare the
        /// renewed items as an ordered list.
        /// </summary>
        private static DataTable Dates(string station)
        {
            return DBHelperSQL.GetDataTable("select * from LINEZJBDDATE where JCZBH='" + station + "' and ZJBD='BD' order by XMDM", CommandType.Text);
        }

        private static string CaliIni(string key)
        {
            StringBuilder temp = new StringBuilder(256);
            ini.INIIO.GetPrivateProfileString("数据", key, "<none>", temp, 256, @"C:\jcdatatxt\cali.ini");
            return temp.ToString();
        }

        /// <summary>
        /// {0} is filled with Today's date. Each point carries a standard value, a measured value,
        /// and absolute and relative errors; tests later find 1003 (SCZ2) in the saved record.
        /// </summary>
        private const string Torque = "扭力.BDJG=1\n扭力.StartTime={0} 09:00:00\n扭力.EndTime={0} 09:04:00\n扭力.BZZ1=500\n扭力.SCZ1=502\n扭力.JDWC1=2\n扭力.XDWC1=0.4\n"
            + "扭力.BZZ2=1000\n扭力.SCZ2=1003\n扭力.JDWC2=3\n扭力.XDWC2=0.3\n";
        /// <summary>
        /// The 过程 line holds two samples separated by ';' and fields separated by ','. Their fourth
        /// fields, 120.5 and 118.4, end up as "120.5,118.4," in Data1 of the process table.
        /// </summary>
        private const string Parasitic = "附加损耗.BDJG=1\n附加损耗.LX=ASM\n附加损耗.StartTime={0} 09:10:00\n附加损耗.EndTime={0} 09:14:00\n附加损耗.DIW=907\n"
            + "附加损耗.HxTime=10.5,8.3,6.1,4.4,2.2\n附加损耗.JSGL=1.2,1.4,1.6,1.8,2.1\n附加损耗.ACDT40=6.1\n附加损耗.ACDT24=4.4\n附加损耗.PLHP40=1.6\n附加损耗.PLHP24=1.8\n"
            + "附加损耗.过程={0} 09:10:01,1,1,120.5,48.2,8.1,1.1,0.7;{0} 09:10:02,2,1,118.4,45.6,7.7,1.0,0.7\n";

        // ---------------------------------------------------------------- 作业

        [Fact]
        public void DynamometerCalibrationRunsTheTickedItemsSavesThemAndRenewsTheirDates()
        {
            // Both templates are joined and formatted once, so each {0} becomes today. The 速度
            // readings are present but that row is not ticked, so they must not be saved.
            Input("[设备标定]\n" + string.Format(Torque + Parasitic, Today) + "速度.BDJG=1\n速度.BZZ1=40\n");
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid = form.Grid("dataGridViewBD");
            // Only the torque and parasitic rows are ticked.
            int torque = form.Row(grid, "扭力标定"), parasitic = form.Row(grid, "寄生功率标定");
            form.Tick(grid, torque, parasitic);

            // Writes cali.ini: ticked items get a value and unticked ones get an empty value, as
            // the next three asserts check.
            form.Call("buttonRCZJ_Click");
            Assert.True(File.Exists(@"C:\jcdatatxt\cali.ini"));
            Assert.NotEqual("", CaliIni("扭力标定"));
            Assert.NotEqual("", CaliIni("附加损耗测试"));
            Assert.Equal("", CaliIni("速度标定"));
            // While the form waits for results, the start button reads "完 成"; the next click on it
            // saves.
            Assert.Equal("完 成", form.Control<Button>("btStartBD").Text);
            // CgjFinish slots 0 and 3 are set when the torque and parasitic results have been
            // read. The status label text is given as the failure message.
            Assert.True(form.WaitFor(() => form.Field<bool[]>("CgjFinish")[0] && form.Field<bool[]>("CgjFinish")[3]), form.Control<Label>("lbBdStatus").Text);
            Assert.True(form.WaitFor(() => form.Control<Label>("lbBdStatus").Text.Contains("附加功率损失(1)")), form.Control<Label>("lbBdStatus").Text);
            Assert.Contains("扭力(1)", form.Control<Label>("lbBdStatus").Text);
            // Slot 1 stays unset because that item was not ticked.
            Assert.False(form.Field<bool[]>("CgjFinish")[1]);
            // The second click saves the results and shows one message per item; FormDriver
            // collects these in Boxes.
            form.Call("btStartBD_Click");

            Assert.Contains("扭力标定数据保存成功", form.Boxes.Last());
            Assert.Contains("寄生功率标定数据保存成功", form.Boxes.Last());
            // Single fails if the item was saved twice or not at all.
            DataRow nl = Records(station, "23").Rows.Cast<DataRow>().Single();
            Assert.Equal("1", nl["BDJG"].ToString());
            Assert.True(Holds(nl, "1003"));
            DataRow jsgl = Records(station, "21").Rows.Cast<DataRow>().Single();
            Assert.True(Holds(jsgl, "ASM"));
            Assert.Contains("907", string.Join("|", jsgl.ItemArray));
            DataTable process = DBHelperSQL.GetDataTable("select * from DEMARCATEPROCESSDATA2019 where BDID=" + jsgl["ID"], CommandType.Text);
            // One value per sample, each followed by a comma.
            Assert.Equal("120.5,118.4,", process.Rows[0]["Data1"].ToString());
            // Nothing is saved under BDLX 22, even though the input carried 速度 readings.
            Assert.Empty(Records(station, "22").Rows);
            // Only the two ticked items get their dates renewed, in XMDM order.
            Assert.Equal(new[] { "1", "4" }, Dates(station).Rows.Cast<DataRow>().Select(r => r["XMDM"].ToString()).ToArray());
            // 表格刷新：两项显示今天的日期与合格
            Assert.StartsWith(Today, DateTime.Parse(grid.Rows[torque].Cells[1].Value.ToString()).ToString("yyyy-MM-dd"));
            // Column 1 of the grid is refreshed with the new date after saving.
            Assert.StartsWith(Today, DateTime.Parse(grid.Rows[parasitic].Cells[1].Value.ToString()).ToString("yyyy-MM-dd"));
            // After saving, the button returns to its idle text.
            Assert.Equal("开 始", form.Control<Button>("btStartBD").Text);
        }

        /// <summary>
        /// item is the row text in dataGridViewBD2 and exe is the section the child program reads.
        /// The two differ only for the weather station. field is the form member filled once the
        /// result is read. value must appear in the saved record, and xmdm must appear among the
        /// renewed dates.
        /// </summary>
        [Theory]
        [InlineData("废气仪标定", "废气仪标定", "24", "fqy_data", "Bdjg=1\nStarttime={0} 10:00:00\nEndtime={0} 10:05:00\nPef=0.505\nC3H8=3600\nHcbz=1800\nHcclz=1812\nCobz=3.5\nCoclz=3.52\nCo2bz=14\nCo2clz=14.1\nNobz=3000\nNoclz=3010\n", "3.52", "8")]
        [InlineData("烟度计标定", "烟度计标定", "25", "ydj_data", "Bdjg=1\nStartTime={0} 10:10:00\nEndTime={0} 10:12:00\nBzz1=50\nScz1=50.4\nJdwc1=0.4\nBzz2=70\nScz2=70.2\nJdwc2=0.2\n", "50.4", "9")]
        [InlineData("流量计标定", "流量计标定", "31", "llj_data", "Bdjg=1\nStartTime={0} 10:20:00\nO2glcbz=20.8\nO2glcclz=20.7\nO2glcwc=0.1\nO2dlcbz=2\nO2dlcclz=2.05\nO2dlcwc=0.05\n", "20.7", "10")]
        [InlineData("气象站标定", "气象站校准", "27", "qxz_data", "Bdjg=1\nStartTime={0} 10:30:00\nEndTime={0} 10:31:00\nBzwd=25\nScwd=25.3\nWdwc=0.3\nBzsd=50\nScsd=51\nSdwc=1\n", "25.3", "11")]
        [InlineData("氮氧分析仪标定", "氮氧分析仪标定", "33", "noxfxy_data", "Bdjg=1\nStartTime={0} 10:40:00\nEndTime={0} 10:42:00\nNoBz=300\nNoClz=302\nCo2Bz=12\nCo2Clz=12.1\nNo2Bz=150\nNo2Clz=149\n过程={0} 10:40:01,1,1,301,149,12.1;{0} 10:40:02,2,1,302,150,12.0\n", "302", "12")]
        public void DeviceCalibrationFromItsRowRunsSavesAndRenewsTheDate(string item, string exe, string bdlx, string field, string readings, string value, string xmdm)
        {
            // The readings go under a section named after the child program.
            Input("[" + exe + "]\n" + string.Format(readings, Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid2 = form.Grid("dataGridViewBD2");
            int row = form.Row(grid2, item);

            // Column 6 of dataGridViewBD2 starts that item; column 7 opens its records, as the
            // query test shows.
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, row));
            Assert.Equal("完 成", form.Control<Button>("btStartBD").Text);
            // The form fills this member only after it has read the result file.
            Assert.True(form.WaitFor(() => form.Field<object>(field) != null));
            // Bdjg=1 in the readings shows as "结果：1" in the status label.
            Assert.True(form.WaitFor(() => form.Control<Label>("lbBdStatus").Text.Contains("结果：1")));
            form.Call("btStartBD_Click");

            Assert.Contains("标定数据保存成功", form.Boxes.Last());
            DataRow record = Records(station, bdlx).Rows.Cast<DataRow>().Single();
            Assert.Equal("1", record["BDJG"].ToString());
            Assert.True(Holds(record, value));
            Assert.Contains(xmdm, Dates(station).Rows.Cast<DataRow>().Select(r => r["XMDM"].ToString()));
            Assert.StartsWith(Today, DateTime.Parse(grid2.Rows[row].Cells[1].Value.ToString()).ToString("yyyy-MM-dd"));
            // Only the 氮氧分析仪 readings include a 过程 line, so only they produce process data.
            if (bdlx == "33")
            {
                // As with the parasitic loss, the second field of each sample (301, 302) is joined
                // with trailing commas.
                DataTable process = DBHelperSQL.GetDataTable("select * from DEMARCATEPROCESSDATA2019 where BDID=" + record["ID"], CommandType.Text);
                Assert.Equal("301,302,", process.Rows[0]["Data1"].ToString());
            }
        }

        [Fact]
        public void CancelStopsTheWaitingSoALaterResultIsNotRead()
        {
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            int row = form.Row(form.Grid("dataGridViewBD2"), "烟度计标定");
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, row));
            // _continue is set while the form waits for the child program's result.
            Assert.True(form.Field<bool>("_continue"));
            // Cancelling clears the flag, hides the status panel and resets the button.
            form.Call("btCannelBD_Click");

            Assert.False(form.Field<bool>("_continue"));
            Assert.False(form.Control<Panel>("pStatusShow").Visible);
            Assert.Equal("开 始", form.Control<Button>("btStartBD").Text);
            // The result file is written only after cancelling, then the test pauses. The file
            // still being there, the empty ydj_data and the missing record show that the result
            // was never picked up.
            Thread.Sleep(700);
            File.WriteAllText(@"C:\jcdatatxt\Smokemeter.ini", "[标定数据]\nBdjg=1\n");
            // WaitFor with a condition that is never true serves only as a pause.
            form.WaitFor(() => false, 3);
            Assert.True(File.Exists(@"C:\jcdatatxt\Smokemeter.ini"));
            Assert.Null(form.Field<object>("ydj_data"));
            Assert.Empty(Records(station, "25").Rows);
        }

        [Fact]
        public void NoTickedDynamometerItemShowsTheMessageAndStartsNothing()
        {
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            // Tick with no row indexes leaves no row of the grid ticked.
            form.Tick(form.Grid("dataGridViewBD"));
            form.Call("buttonRCZJ_Click");

            Assert.Equal("请至少选择一个测功机项目进行标定", form.Boxes.Single());
            Assert.Equal("开 始", form.Control<Button>("btStartBD").Text);
            Assert.False(form.Field<bool>("_continue"));
            // The check comes before cali.ini is written, so no file appears.
            Assert.False(File.Exists(@"C:\jcdatatxt\cali.ini"));
        }

        [Fact]
        public void QueryOfARowOpensTheCalibrationRecordsOfThatItem()
        {
            Input("[气象站校准]\n" + string.Format("Bdjg=1\nStartTime={0} 10:30:00\nEndTime={0} 10:31:00\nBzwd=25\nScwd=25.3\n", Today));
            // A user name unique to this station, so the record shown by the query can be
            // recognised as the one this test saved.
            mainPanel.nowUser.userName = "查询" + station;
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid2 = form.Grid("dataGridViewBD2");
            int row = form.Row(grid2, "气象站标定");
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, row));
            Assert.True(form.WaitFor(() => form.Field<object>("qxz_data") != null));
            form.Call("btStartBD_Click");

            List<string> shown = new List<string>();
            // Runs when the form opens a dialog. It records the dialog title and the CZY of its
            // first record row.
            form.OnDialog = dialog =>
            {
                DataGridView records = Field<DataGridView>(dialog, "dataGridView1");
                shown.Add(dialog.Text + "|" + records.Rows[0].Cells["CZY"].Value);
            };
            // Column 7 opens the record list of that item.
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(7, row));
            // 最新的一条在前
            Assert.Equal("气象站标定|查询" + station, shown.Single());
        }

        // ---------------------------------------------------------------- 上报

        [Fact]
        public void JiujiangGetsTheStartNoticeAndTheUploadOfTheParasiticLoss()
        {
            // Platform stub that checks this user name and password; disposed in Dispose.
            JjPlatform jj = new JjPlatform("jjjk", "jjjk123");
            platform = jj;
            // Replaces the constructor's settings: the JZJS and ZYJS methods are off and the line
            // is networked in 九江联网 mode with the stub's address.
            Settings(station, "[检测线信息]\nJZJS_HEAVY=N\nJZJS_LIGHT=N\nZYJS=N\n[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + jj.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            Input("[设备标定]\n" + string.Format(Parasitic, Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid = form.Grid("dataGridViewBD");
            form.Tick(grid, form.Row(grid, "寄生功率标定"));
            form.Call("buttonRCZJ_Click");
            Assert.True(form.WaitFor(() => form.Field<bool[]>("CgjFinish")[3]));
            form.Call("btStartBD_Click");

            // Exactly two calls. On failure the message shows the form's boxes and status text.
            Assert.True(2 == jj.Calls.Count, string.Join("|", form.Boxes) + form.Control<Label>("lbBdStatus").Text);
            Assert.Equal(new[] { "BeginSelfTestRecord", "EndSelfTestRecordAndUpload" }, jj.Calls.Select(c => c.MethodName).ToArray());
            // The start notice names the item as TestType 32 and the line as the station number
            // followed by "01".
            string projectId = (string)JArray.Parse(jj.Calls[0].JsonParam)[0]["TestType"];
            Assert.Equal("32", projectId);
            Assert.Equal(station + "01", (string)JArray.Parse(jj.Calls[0].JsonParam)[0]["LineNo"]);
            Assert.True(jj.Calls.All(c => c.Success), string.Join("|", jj.Calls.Select(c => c.Message)));
            // The uploaded result data includes the DIW value 907 from the readings.
            Assert.Contains("907", jj.Calls[1].ResultData);
            Assert.Single(Records(station, "21").Rows);
        }

        /// <summary>
        /// Each case gives the TestType that both the start notice and the upload must carry.
        /// </summary>
        [Theory]
        [InlineData("烟度计标定", "烟度计标定", "71", "ydj_data", "Bdjg=1\nStartTime={0} 10:10:00\nEndTime={0} 10:12:00\nBzz1=50\nScz1=50.4\nJdwc1=0.4\nXdwc1=0.8\nPd1=1\nBzz2=70\nScz2=70.2\nJdwc2=0.2\nXdwc2=0.3\nPd2=1\n")]
        [InlineData("流量计标定", "流量计标定", "61", "llj_data", "Bdjg=1\nStartTime={0} 10:20:00\nO2glcbz=20.8\nO2glcclz=20.7\nO2glcwc=0.1\nO2dlcbz=2\nO2dlcclz=2.05\nO2dlcwc=0.05\n")]
        public void JiujiangGetsTheStartNoticeAndTheUploadOfTheSmokeAndFlowMeter(string item, string exe, string projectId, string field, string readings)
        {
            JjPlatform jj = new JjPlatform("jjjk", "jjjk123");
            platform = jj;
            Settings(station, "[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + jj.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            Input("[" + exe + "]\n" + string.Format(readings, Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, form.Row(form.Grid("dataGridViewBD2"), item)));
            Assert.True(form.WaitFor(() => form.Field<object>(field) != null));
            form.Call("btStartBD_Click");

            Assert.Equal(new[] { "BeginSelfTestRecord", "EndSelfTestRecordAndUpload" }, jj.Calls.Select(c => c.MethodName).ToArray());
            Assert.Equal(projectId, (string)JArray.Parse(jj.Calls[0].JsonParam)[0]["TestType"]);
            Assert.Equal(projectId, (string)JArray.Parse(jj.Calls[1].JsonParam)[0]["TestType"]);
            Assert.True(jj.Calls.All(c => c.Success), string.Join("|", jj.Calls.Select(c => c.Message)));
            // Judge in the upload repeats the Bdjg=1 of the readings.
            Assert.Equal("1", (string)JArray.Parse(jj.Calls[1].JsonParam)[0]["Judge"]);
        }

        [Fact]
        public void ShangraoTakesTheAnalyserCalibrationWithTheLineAndTodaysDate()
        {
            // Stub that expects this station, line number and authorisation code.
            JxPlatform jx = new JxPlatform(station, station + "01", "JX2018AUTH");
            platform = jx;
            Settings(station, "[联网信息]\n是否联网=Y\n联网模式=江西上饶联网\n[江西上饶联网]\n接口地址=" + jx.Url + "\n授权码=JX2018AUTH\n");
            Input("[废气仪标定]\n" + string.Format("Bdjg=1\nStarttime={0} 10:00:00\nEndtime={0} 10:05:00\nPef=0.505\nC3H8=3600\nCobz=3.5\nCoclz=3.52\n", Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, form.Row(form.Grid("dataGridViewBD2"), "废气仪标定")));
            Assert.True(form.WaitFor(() => form.Field<object>("fqy_data") != null));
            form.Call("btStartBD_Click");

            // The only box is the save message, so the upload showed no error.
            Assert.Equal("废气仪标定数据保存成功", form.Boxes.Single());
            Dictionary<string, string> row = jx.Calls.Single(c => c.Operation == "UploadAnalyserAdjust").Rows.Single();
            Assert.Equal(station + "01", row["testLineNo"]);
            // adjustDate is the date alone, without a time.
            Assert.Equal(Today, row["adjustDate"]);
        }

        /// <summary>
        /// Runs once with a passing and once with a failing torque result.
        /// </summary>
        [Theory]
        [InlineData("1")]
        [InlineData("0")]
        public void NanhuaV301GetsTheLineStatusAndTheTorqueCalibrationAndCheck(string bdjg)
        {
            NhPlatform nh = new NhPlatform();
            platform = nh;
            Settings(station, "[联网信息]\n是否联网=Y\n联网模式=南华联网V301\n[南华联网V301]\n服务地址=" + nh.Url + "\n");
            // Only the BDJG line of the template changes.
            Input("[设备标定]\n" + string.Format(Torque, Today).Replace("扭力.BDJG=1", "扭力.BDJG=" + bdjg));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            // The stub has already received line status "4" and the form has shown one box by the
            // time the constructor returns, before any calibration.
            Assert.Equal("4", nh.LineStatus);
            Assert.Contains("全部标定完成", form.Boxes.Single());
            DataGridView grid = form.Grid("dataGridViewBD");
            form.Tick(grid, form.Row(grid, "扭力标定"));
            form.Call("buttonRCZJ_Click");
            Assert.True(form.WaitFor(() => form.Field<bool[]>("CgjFinish")[0]), form.Control<Label>("lbBdStatus").Text);
            form.Call("btStartBD_Click");

            // Each message the stub received is XML; its request name is the Name attribute of
            // Request.
            string[] names = nh.Messages.Select(m => m.SelectSingleNode("//Request/@Name").Value).ToArray();
            Assert.Contains("UploadDynForceCalData", names);
            Assert.Contains("UploadDynForceChkData", names);
            System.Xml.XmlDocument cal = nh.Messages.First(m => m.SelectSingleNode("//Request/@Name").Value == "UploadDynForceCalData");
            // Judge carries BDJG unchanged, so a failing calibration is still uploaded.
            Assert.Equal(bdjg, cal.SelectSingleNode("//DemarcationData/Judge").InnerText);
            // Operator is the current user name.
            Assert.Equal(mainPanel.nowUser.userName, cal.SelectSingleNode("//DemarcationData/Operator").InnerText);
            Assert.Single(Records(station, "23").Rows);
        }

        [Fact]
        public void NeusoftStandInGetsTheCalibrationLoginAndTheTorqueValues()
        {
            // No stub is started: this mode is checked through what it writes to the log.
            Settings(station, "[联网信息]\n是否联网=Y\n联网模式=东软联网\n[东软联网]\n地区=V5.0\n");
            // The log length is taken before the run, so LogFrom returns only lines written by
            // this test.
            long before = LogLength();
            Input("[设备标定]\n" + string.Format(Torque, Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid = form.Grid("dataGridViewBD");
            form.Tick(grid, form.Row(grid, "扭力标定"));
            form.Call("buttonRCZJ_Click");
            Assert.True(form.WaitFor(() => form.Field<bool[]>("CgjFinish")[0]));
            form.Call("btStartBD_Click");

            string written = LogFrom(before);
            Assert.Contains("NeusoftSocketV50.loginUser: " + mainPanel.nowUser.userName, written);
            // Exactly one log line holds the torque upload; it carries the readings as KEY=value
            // text.
            string upload = written.Split('\n').Single(l => l.Contains("NeusoftSocketV50.UploadTorqueCalRequest"));
            Assert.Contains("SCZ2=1003", upload);
            Assert.Contains("BDJG=1", upload);
        }

        // ---------------------------------------------------------------- 操作员

        [Fact]
        public void OperatorChosenFromTheStaffIsSavedWithTheNextCalibration()
        {
            // The last five digits of the station number, e.g. F000012345 gives 操作员12345, so each
            // run inserts a different staff name.
            string name = "操作员" + station.Substring(5);
            // The chooser lists staff by post, so the new staff row gets the id of post 引车员.
            string post = new baseControl().getIDByName("引车员", "职位", "POSTID");
            StaffRow(name, post);
            // The staff row is deleted even when an assert fails. The chosen user name stays set
            // for the calibration below.
            try
            {
                using (FormDriver<bdzjuser> choose = new FormDriver<bdzjuser>(new bdzjuser()))
                {
                    ComboBox staff = choose.Control<ComboBox>("comboBoxCzy");
                    Assert.Contains(name, staff.Items.Cast<object>().Select(o => o.ToString()));
                    staff.Text = name;
                    choose.Call("button1_Click");
                    // A valid choice shows no message box.
                    Assert.Empty(choose.Boxes);
                }
            }
            finally
            {
                DBHelperSQL.ExecuteNonQuery("delete from STAFF where NAME='" + name + "'");
            }
            // The choice becomes the current user that later calibrations record.
            Assert.Equal(name, mainPanel.nowUser.userName);

            Input("[气象站校准]\n" + string.Format("Bdjg=1\nStartTime={0} 10:30:00\nEndTime={0} 10:31:00\nBzwd=25\nScwd=25.3\n", Today));
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, form.Row(form.Grid("dataGridViewBD2"), "气象站标定")));
            Assert.True(form.WaitFor(() => form.Field<object>("qxz_data") != null));
            form.Call("btStartBD_Click");
            // The saved record's CZY is the chosen operator.
            Assert.Equal(name, Records(station, "27").Rows[0]["CZY"].ToString());
        }

        [Fact]
        public void AnEmptyChoiceAsksForAnOperatorAndKeepsTheCurrentOne()
        {
            // The current user before the choice, compared after the chooser closes.
            string before = mainPanel.nowUser.userName;
            using (FormDriver<bdzjuser> choose = new FormDriver<bdzjuser>(new bdzjuser()))
            {
                choose.Control<ComboBox>("comboBoxCzy").Text = "";
                choose.Call("button1_Click");
                // An empty choice shows this box and leaves the current user unchanged.
                Assert.Equal("请选择登录员", choose.Boxes.Single());
            }
            Assert.Equal(before, mainPanel.nowUser.userName);
        }

        /// <summary>在人员表中加入一名该职位的人员（表与列见 logininfcontrol.getStaffByPost）</summary>
        private static void StaffRow(string name, string post)
        {
            // STAFFID is the name's hash code in hex, so the same name gives the same id within a
            // run.
            DBHelperSQL.ExecuteNonQuery("insert into STAFF (STAFFID, NAME, POSTID) values ('" + name.GetHashCode().ToString("x") + "', '" + name + "', '" + post + "')");
        }

        // ---------------------------------------------------------------- 规则

        [Fact]
        public void AClickOnASelectionBoxChangesItOnlyInRows0To6OfALineWithADynamometerMethod()
        {
            // Clicking every row's column 6 once flips rows 0 to 6 and leaves later rows as they
            // were. Repeating this on a line with no dynamometer method changes no row.
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid = form.Grid("dataGridViewBD");
            // The state of each row's selection box before any click.
            bool[] before = grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells[6].Value).ToArray();
            for (int i = 0; i < grid.Rows.Count; i++)
                form.Click(grid, i, 6);
            Assert.Equal(before.Select((ticked, i) => i < 7 ? !ticked : ticked), grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells[6].Value));
            // The first form is disposed before Settings changes, because the next form must be
            // created under the new settings.
            form.Dispose();

            // 没有测功机检测方法的线：各行锁定
            Settings(station, "[检测线信息]\nVMAS=N\nASM=N\nJZJS_HEAVY=N\nJZJS_LIGHT=N\n[联网信息]\n是否联网=N\n");
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            grid = form.Grid("dataGridViewBD");
            for (int i = 0; i < grid.Rows.Count; i++)
                form.Click(grid, i, 6);
            Assert.Equal(before, grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells[6].Value));
        }

        [Fact]
        public void WriteCgjItemWritesTheDateOfEachTickedRowAndEmptyForTheOthers()
        {
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            DataGridView grid = form.Grid("dataGridViewBD");
            // Rows 1 and 4 are ticked. Row 1 keeps a set date and row 4 gets an empty one.
            form.Tick(grid, 1, 4);
            grid.Rows[1].Cells[1].Value = "2026-01-05 08:30:00";
            grid.Rows[4].Cells[1].Value = "";
            // WriteCgjItem is private; Invoke calls it and returns its bool.
            Assert.True(form.Invoke<bool>("WriteCgjItem"));

            Assert.Equal("", CaliIni("扭力标定"));
            // A ticked row writes the date part of its cell: "2026-01-05 08:30:00" gives
            // "2026-01-05".
            Assert.Equal("2026-01-05", CaliIni("速度标定"));
            // A ticked row with an empty date cell writes today's date instead.
            Assert.Equal(Today, CaliIni("加载滑行测试"));
            Assert.Equal("", CaliIni("响应时间测试"));
        }

        [Fact]
        public void ReadersTakeTheKeysOfSectionCalibrationDataNamedAsTheModelsMembers()
        {
            form = new FormDriver<FrmDemarcate>(new FrmDemarcate());
            // Key case differs on purpose: BDJG=1 and Bdjg=0 sit side by side. BZZ2 is only in
            // another section, so it must not be read.
            File.WriteAllText(@"C:\jcdatatxt\r.ini", "[标定数据]\nBDJG=1\nStartTime=2026-01-05 08:00:00\nBZZ1=500\nSCZ1=502.5\nXDWC1=0.5\nBdjg=0\nPef=0.51\nCoclz=3.52\nNoClz=302\n"
                + "测试时间1=08:01\n测试数据1=40|10|10.2|5\n测试结果1=1\n[其他]\nBZZ2=9\n");
            // Read calls the private reader with the path and returns the model it fills.
            SYS_MODEL.BDNlData nl = form.Read<SYS_MODEL.BDNlData>("ReadNlData", @"C:\jcdatatxt\r.ini");
            Assert.Equal("1", nl.BDJG);
            Assert.Equal(500, nl.BZZ1);
            Assert.Equal(502.5, nl.SCZ1);
            // BZZ2 outside 标定数据 is ignored and keeps its default 0.
            Assert.Equal(0, nl.BZZ2);
            SYS_MODEL.BDFqyData fqy = form.Read<SYS_MODEL.BDFqyData>("ReadFqyData", @"C:\jcdatatxt\r.ini");
            // BDFqyData takes Bdjg (0), not BDJG (1).
            Assert.Equal("0", fqy.Bdjg);
            Assert.Equal("0.51", fqy.Pef);
            Assert.Equal("3.52", fqy.Coclz);
            SYS_MODEL.ZjNOxDlcData nox = form.Read<SYS_MODEL.ZjNOxDlcData>("ReadNOxFxyData", @"C:\jcdatatxt\r.ini");
            Assert.Equal(302, nox.NoClz);
            SYS_MODEL.BDXsglData xsgl = form.Read<SYS_MODEL.BDXsglData>("ReadXsglData", @"C:\jcdatatxt\r.ini");
            // testdata1 takes the text of 测试数据1 unchanged, pipes included.
            Assert.Equal("40|10|10.2|5", xsgl.testdata1);
            // 没有文件：各项为空，读取仍算成功（同 ReadXsglData）
            SYS_MODEL.BDSdData sd = form.Read<SYS_MODEL.BDSdData>("ReadSdData", @"C:\jcdatatxt\none.ini");
            Assert.Equal("", sd.BDJG);
        }

        [Fact]
        public void CheckLinebdlistGivesEachItemsLastDateAndResultFromTheSavedCalibrations()
        {
            // For a new station nothing has been saved yet, so every item shows no result. The
            // list holds at least 13 items, with torque first.
            List<mainPanel.Str_zjbd> before = mainPanel.check_linebdlist();
            Assert.True(before.Count >= 13);
            Assert.All(before, item => Assert.False(item.result));
            mainPanel.Str_zjbd torque = before.First(i => i.lxmc == "扭力标定");
            Assert.Equal(0, before.IndexOf(torque));

            SYS_MODEL.BDNlData nl = new SYS_MODEL.BDNlData { BDJG = "1", StartTime = Today + " 08:00:00", EndTime = Today + " 08:02:00" };
            // The torque record is saved through DemarcateDal2019 directly, not through the form.
            SYS_MODEL.DemarcateDataModel2019 model = new SYS_MODEL.DemarcateDataModel2019(station, "01", "CGJ1", "1", "tester", nl);
            DemarcateDal2019 dal = new DemarcateDal2019();
            Assert.True(dal.SaveDemarcateData(model, false) > 0);
            string msg = "";
            // Renewing XMDM "1" for this station updates exactly one date row.
            Assert.Equal(1, dal.UpdateDemarcateDate(station, "01", "1", DateTime.Now, ref msg));

            List<mainPanel.Str_zjbd> after = mainPanel.check_linebdlist();
            mainPanel.Str_zjbd renewed = after.First(i => i.lxmc == "扭力标定");
            Assert.True(renewed.result);
            Assert.StartsWith(Today, DateTime.Parse(renewed.prejcsj.ToString()).ToString("yyyy-MM-dd"));
            // Only the renewed item changes; the others still show no result.
            Assert.False(after.First(i => i.lxmc == "速度标定").result);
        }
    }
}
