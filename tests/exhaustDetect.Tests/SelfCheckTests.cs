/*
 * Drives the self-check form through its own button and grid handlers. FormHarness writes the
 * config (Settings) and the sub-program double's result file (Input), reaches private fields and
 * methods, and captures message boxes. Each test uses a station code unique to the class instance,
 * so rows read back from SELFCHECKDATA2019 and ENVDATA come only from that test. A typical flow
 * writes the result input and opens the form. It starts a check from a button or grid cell, waits
 * until the form's background reading fills its private data fields, then presses the start/finish
 * button to save and upload. Platform doubles record the calls that networked modes make.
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
    /// 自检窗体：窗体如主窗口的“自检”按钮那样创建，按钮处理经窗体自己的代码运行，子程序替身写结果文件，
    /// 检查 MariaDB 中保存的记录与平台替身收到的请求
    /// </summary>
    [Collection("workdir")]
    public class SelfCheckTests : IDisposable
    {
        /// <summary>
        /// Ticks modulo 1,000,000,000 padded to nine digits after "E" gives a ten-character code,
        /// e.g. ticks ending 123456789 give "E123456789"; a new value per instance keeps earlier
        /// runs' rows out of the queries.
        /// </summary>
        private readonly string station = "E" + (DateTime.Now.Ticks % 1000000000).ToString("000000000");
        /// <summary>
        /// Set by each test that opens the form; Dispose closes it if set.
        /// </summary>
        private FormDriver<FrmSelfCheck> form;
        /// <summary>
        /// Only tests of networked modes create a platform double, so it stays null otherwise.
        /// </summary>
        private JjPlatform platform;

        public SelfCheckTests()
        {
            // Every test starts with a config that has no network section; tests needing a network
            // mode call Settings again before opening the form.
            Prepare();
            Settings("");
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
            if (platform != null) platform.Dispose();
        }

        /// <summary>写测试的配置文件（本测试自己的检测站与操作员），并像程序启动时那样载入 mainPanel 的静态状态</summary>
        private void Settings(string net)
        {
            FormHarness.Settings(station, net, "[登录信息]\n操作员=张三\n");
        }

        /// <summary>自检窗体，如主窗口的“自检”按钮那样创建并显示（关闭前等待线程3秒）</summary>
        private static FormDriver<FrmSelfCheck> Open()
        {
            return new FormDriver<FrmSelfCheck>(new FrmSelfCheck(), 3);
        }

        private static DataTable Rows(string station, string zjlx)
        {
            // Ordered by ID, so Rows[0] is the first record saved for that station and check code.
            return DBHelperSQL.GetDataTable("select * from SELFCHECKDATA2019 where JCZBH='" + station + "' and ZJLX='" + zjlx + "' order by ID", CommandType.Text);
        }

        private static DataTable AllRows(string station)
        {
            return DBHelperSQL.GetDataTable("select * from SELFCHECKDATA2019 where JCZBH='" + station + "' order by ID", CommandType.Text);
        }

        // ---------------------------------------------------------------- 作业

        [Fact]
        public void WarmUpRunsTheSubProgramSavesItsResultAndRenewsTheDate()
        {
            // The warm-up section holds only zjjg=1, which the form reads into YuReResult.
            Input("[预热]\nzjjg=1\n");
            form = Open();
            DataGridView grid = form.Grid("dataGridViewBD"), grid2 = form.Grid("dataGridViewBD2");
            // The first grid lists 14 daily-check items, matching the 14 flags of
            // get_RCJC_Parameter; the second lists at least 4 analyser checks.
            Assert.Equal(14, grid.Rows.Count);
            Assert.True(grid2.Rows.Count >= 4);
            Assert.Equal(mainPanel.zjlxmc[0], grid.Rows[0].Cells[0].Value);
            // Column 6 is the "needs checking" tick; for a new station every item is due.
            Assert.Equal(true, grid.Rows[0].Cells[6].Value);

            // Starting a check turns the start button into the finish button.
            form.Call("buttonYR_Click");
            Assert.Equal("完 成", form.Control<Button>("btStartSelfCheck").Text);
            // The form reads the result file on its own thread, so the test polls until the field
            // is set.
            Assert.True(form.WaitFor(() => form.Field<string>("YuReResult") == "1"));
            Assert.True(form.WaitFor(() => form.Control<Label>("lbSelfCheckStatus").Text == "预热自检结束：合格"));
            // Pressing the button again finishes: it saves, shows a summary box and resets the
            // button to start.
            form.Call("btStartSelfCheck_Click");

            Assert.Contains("预热自检数据保存成功", form.Boxes.Last());
            DataTable rows = Rows(station, "1");
            Assert.Single(rows.Rows);
            Assert.Equal("1", rows.Rows[0]["ZJJG"].ToString());
            Assert.Equal("开 始", form.Control<Button>("btStartSelfCheck").Text);
            // 表格刷新：预热一项显示今天的日期与合格，不再需要检查
            Assert.StartsWith(Today, DateTime.Parse(grid.Rows[0].Cells[1].Value.ToString()).ToString("yyyy-MM-dd"));
            // After a passing check today the item is no longer due.
            Assert.Equal(false, grid.Rows[0].Cells[6].Value);
        }

        [Fact]
        public void DailyCheckReadsSavesAndShowsEachItemTheSubProgramLeaves()
        {
            // One section holds every item as "item.member=value" keys; the 过程 value holds process
            // rows separated by semicolons, with values separated by commas, so the first item
            // gets two rows.
            Input("[设备自检]\n"
                + "加载滑行.Zjjg=1\n加载滑行.ChecckResult=1\n加载滑行.CheckTimeStart=" + Today + " 08:00:00\n加载滑行.Hpower=10.5\n加载滑行.Lpower=20.5\n加载滑行.Hrealtime=3.1\n加载滑行.Lrealtime=2.4\n加载滑行.Gxdl=907\n"
                + "加载滑行.过程=" + Today + " 08:00:01,1,0,120,50.1,8.2,1.1,0.3;" + Today + " 08:00:02,2,0,110,45.2,7.5,1.0,0.3\n"
                + "加载滑行柴油.BDJG=1\n加载滑行柴油.StartTime=" + Today + " 08:05:00\n加载滑行柴油.DIW=1450\n加载滑行柴油.ACDT=12.3\n"
                + "寄生功率.ChecckResult=1\n寄生功率.CheckTimeStart=" + Today + " 08:10:00\n寄生功率.CheckTimeEnd=" + Today + " 08:12:00\n寄生功率.Plhp1=1.25\n寄生功率.Diw=907\n"
                + "寄生功率柴油.ChecckResult=1\n寄生功率柴油.CheckTimeStart=" + Today + " 08:13:00\n寄生功率柴油.CheckTimeEnd=" + Today + " 08:15:00\n寄生功率柴油.Plhp1=2.5\n"
                + "废气仪常规.Zjjg=1\n废气仪常规.CheckTimeStart=" + Today + " 08:20:00\n废气仪常规.CheckTimeEnd=" + Today + " 08:21:00\n废气仪常规.Yqyq=20.8\n"
                + "废气仪低量程.Bdjg=1\n废气仪低量程.Starttime=" + Today + " 08:22:00\n废气仪低量程.Endtime=" + Today + " 08:23:00\n废气仪低量程.Cobz=0.5\n废气仪低量程.Coclz=0.51\n"
                + "泄漏检查.开始时间=" + Today + " 08:24:00\n泄漏检查.结束时间=" + Today + " 08:25:00\n泄漏检查.结果=1\n"
                + "烟度计.Zjjg=1\n烟度计.CheckTimeStart=" + Today + " 08:30:00\n烟度计.CheckTimeEnd=" + Today + " 08:31:00\n烟度计.N501=50.2\n"
                + "NOx低量程.Bdjg=1\nNOx低量程.StartTime=" + Today + " 08:32:00\nNOx低量程.EndTime=" + Today + " 08:33:00\nNOx低量程.NoBz=300\nNOx低量程.NoClz=302\n"
                + "流量计.Lljsjll=100.5\n流量计.Lljmyll=100\n流量计.Lljsjllwc=0.5\n流量计.lljo2wc=0.1\n流量计.checkResult=1\n流量计.checkTimeStart=" + Today + " 08:34:00\n流量计.checkTimeEnd=" + Today + " 08:35:00\n"
                + "气象站.actualTemperature=25.3\n气象站.temperature=25.1\n气象站.actualHumidity=55\n气象站.humidity=54\n气象站.actualAirPressure=101.2\n气象站.airPressure=101.3\n气象站.zjjg=1\n"
                + "气象站.checkTimeStart=" + Today + " 08:36:00\n气象站.checkTimeEnd=" + Today + " 08:37:00\n"
                + "转速计.Dszs=800\n转速计.sjzs=805\n转速计.zsrelwc=0.6\n转速计.Zjjg=1\n");
            form = Open();
            form.Call("buttonZJ_Click");
            // Private fields the form fills, one per item read from the result file; all twelve
            // must be set before finishing.
            string[] fields = { "jzhx_data", "jzhxCY_data", "jsgl_data", "jsglCY_data", "fqycg_data", "fqydlc_data", "fqy_leckdata", "ydj_data", "noxdlc_data", "llj_data", "qxz_data", "zsj_data" };
            // Waits up to 60 seconds, and on timeout names the fields still null.
            Assert.True(form.WaitFor(() => fields.All(f => form.Field<object>(f) != null), 60), "not read: " + string.Join(",", fields.Where(f => form.Field<object>(f) == null)));
            Assert.NotNull(form.Field<DataTable>("dataseconds_jzhx"));
            // The two process rows of the first item become two rows of its seconds table.
            Assert.Equal(2, form.Field<DataTable>("dataseconds_jzhx").Rows.Count);
            form.Call("btStartSelfCheck_Click");

            string summary = form.Boxes.Last();
            // The summary must name each saved item and contain no failure text.
            foreach (string saved in new[] { "加载滑行", "寄生功率", "流量计", "泄漏", "气象站", "转速计", "烟度计", "NOx分析仪低量程" })
                Assert.Contains(saved, summary);
            Assert.DoesNotContain("失败", summary);
            // Passes if the first code "2" record holds either power value.
            Assert.True(Holds(Rows(station, "2").Rows[0], "10.5") || Holds(Rows(station, "2").Rows[0], "20.5"));
            Assert.Single(Rows(station, "2cy").Rows);
            Assert.Single(Rows(station, "3").Rows);
            Assert.Single(Rows(station, "3cy").Rows);
            Assert.Single(Rows(station, "4").Rows);
            Assert.Single(Rows(station, "11_l").Rows);
            // The leak check's code is looked up in mainPanel.zjlx by enum_zjlx.Leak rather than
            // written as a literal.
            Assert.Single(Rows(station, mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.Leak]).Rows);
            Assert.Single(Rows(station, "6").Rows);
            // 302 is the NOx measured value from the low-range section.
            Assert.True(Holds(Rows(station, "13_l").Rows[0], "302"));
            Assert.True(Holds(Rows(station, "8").Rows[0], "100.5"));
            Assert.True(Holds(Rows(station, "9").Rows[0], "25.1"));
            Assert.Single(Rows(station, "10").Rows);
            // 气象站的读数也存为环境参数
            DataTable env = DBHelperSQL.GetDataTable("select WD, SD, DQY from ENVDATA where JCZBH='" + station + "'", CommandType.Text);
            Assert.Equal(25.1, Convert.ToDouble(env.Rows[0]["WD"]));
            Assert.Equal(101.3, Convert.ToDouble(env.Rows[0]["DQY"]));
        }

        [Theory]
        [InlineData(0, "废气仪单点检查", "零点,低点,高点,转化率", "11_l,11_z,11_h,11_cr")]
        [InlineData(1, "废气仪五点检查", "零点,低点,中低点,中高点,高点", "12_z,12_l,12_ml,12_mh,12_h")]
        [InlineData(2, "氮氧分析仪单点检查", "零点,低点,高点,转化率", "13_l,13_z,13_h,13_cr")]
        [InlineData(3, "氮氧分析仪五点检查", "零点,低点,中低点,中高点,高点", "14_z,14_l,14_ml,14_mh,14_h")]
        public void AnalyserChecksOfTheSecondGridAreReadAndSaved(int row, string exe, string points, string codes)
        {
            // row is the second-grid row clicked, exe the section name the sub-program writes,
            // points the key prefixes in writing order, and codes the ZJLX codes expected to be
            // saved.
            bool nox = exe.StartsWith("氮氧");
            StringBuilder input = new StringBuilder("[" + exe + "]\n");
            int n = 0;
            foreach (string point in points.Split(','))
            {
                n++;
                // The conversion-rate point has its own fixed keys and no process line, and it
                // does not advance the time pattern beyond its n.
                if (point == "转化率")
                {
                    input.Append("转化率.NO标准值=300\n转化率.NO测量值=298\n转化率.NO2标准值=150\n转化率.NO转化测量值=140\n转化率.NO2转化率=93.3\n转化率.判定结果=1\n");
                    continue;
                }
                // n numbers points from 1 to give each its own times and values, e.g. n=2 gives
                // 09:02:00 to 09:02:30.
                string start = Today + " 09:0" + n + ":00", end = Today + " 09:0" + n + ":30";
                // NOx sections use StartTime, NoBz and NoClz; analyser sections use Starttime,
                // Cobz and Coclz with a longer process line. For n=2 that is NoBz=200 and
                // NoClz=201, or Cobz=2.5 and Coclz=2.51.
                if (nox)
                    input.Append(point + ".Bdjg=1\n" + point + ".StartTime=" + start + "\n" + point + ".EndTime=" + end + "\n" + point + ".NoBz=" + (n * 100) + "\n" + point + ".NoClz=" + (n * 100 + 1) + "\n"
                        + point + ".过程=" + start + ",1,0," + (n * 100) + ",10,1.5\n");
                else
                    input.Append(point + ".Bdjg=1\n" + point + ".Starttime=" + start + "\n" + point + ".Endtime=" + end + "\n" + point + ".Cobz=" + n + ".5\n" + point + ".Coclz=" + n + ".51\n"
                        + point + ".过程=" + start + ",1,0," + n + ".5,14.1,100,300,10,0.5,0.51\n");
            }
            Input(input.ToString());
            form = Open();
            // Clicking column 6 of the given row starts that analyser check.
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, row));
            Assert.Equal("完 成", form.Control<Button>("btStartSelfCheck").Text);
            string[] expect = codes.Split(',');
            // 轮询顺序中每组最后读到的一点
            string last = nox ? (row == 2 ? "nox_ddzero_data" : "nox_wdhigh_data") : (row == 0 ? "fqy_ddlow_data" : "fqy_wdhigh_data");
            // Waits up to 40 seconds for the last point and, when the check has one, the
            // conversion rate.
            Assert.True(form.WaitFor(() => form.Field<object>(last) != null && (!points.Contains("转化率") || form.Field<object>(nox ? "nox_conversionrate_data" : "fqy_conversionrate_data") != null), 40));
            form.Call("btStartSelfCheck_Click");

            // Every expected code must have at least one saved record.
            foreach (string code in expect)
                Assert.True(Rows(station, code).Rows.Count >= 1, "no record " + code);
            // The low-point record may hold the measured value of the first or second written
            // point (n=1 or n=2), so either is accepted.
            string pointCode = expect.First(c => c.EndsWith("_l"));
            Assert.True(Holds(Rows(station, pointCode).Rows[0], nox ? "201" : "2.51") || Holds(Rows(station, pointCode).Rows[0], nox ? "101" : "1.51"));
            if (points.Contains("转化率"))
                Assert.True(Holds(Rows(station, expect.Last()).Rows[0], "93.3"));
        }

        [Fact]
        public void JiujiangGetsTheStartNoticeAndTheUploadOfTheWeatherStation()
        {
            // The config password matches the double's account, so its calls succeed.
            platform = new JjPlatform("jjjk", "jjjk123");
            Settings("[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + platform.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            Input("[设备自检]\n气象站.actualTemperature=25.3\n气象站.temperature=25.1\n气象站.actualHumidity=55\n气象站.humidity=54\n气象站.actualAirPressure=101.2\n气象站.airPressure=101.3\n气象站.zjjg=1\n"
                + "气象站.checkTimeStart=" + Today + " 08:36:00\n气象站.checkTimeEnd=" + Today + " 08:37:00\n");
            form = Open();
            // Leaves only row 11, the weather-station item, ticked, since this mode needs exactly
            // one ticked upload item.
            form.Tick(form.Grid("dataGridViewBD"), 11);
            form.Call("buttonZJ_Click");
            Assert.Equal("完 成", form.Control<Button>("btStartSelfCheck").Text);
            Assert.True(form.WaitFor(() => form.Field<object>("qxz_data") != null));
            form.Call("btStartSelfCheck_Click");

            // Exactly two calls in order: the start notice when the check begins and the
            // end-and-upload when it finishes.
            Assert.Equal(new[] { "BeginSelfTestRecord", "EndSelfTestRecordAndUpload" }, platform.Calls.Select(c => c.MethodName).ToArray());
            // The start notice carries TestType "91" for this item and LineNo as the station code
            // followed by line "01".
            Assert.Equal("91", (string)JArray.Parse(platform.Calls[0].JsonParam)[0]["TestType"]);
            Assert.Equal(station + "01", (string)JArray.Parse(platform.Calls[0].JsonParam)[0]["LineNo"]);
            Assert.True(platform.Calls.All(c => c.Success));
            Assert.Equal("1", (string)JArray.Parse(platform.Calls[1].JsonParam)[0]["Judge"]);
            // The uploaded result carries the temperature 25.1.
            Assert.Contains("25.1", platform.Calls[1].ResultData);
            Assert.Single(Rows(station, "9").Rows);
        }

        [Fact]
        public void ARefusalFromThePlatformShowsItsMessageAndTheCheckDoesNotStart()
        {
            platform = new JjPlatform("jjjk", "jjjk123");
            // A wrong password makes the double refuse the start notice.
            Settings("[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + platform.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=wrong\n");
            form = Open();
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, 0));
            // The box shows the refusal with the double's message; the check never starts, so the
            // button still reads start.
            Assert.Contains("九江联网自检项目开始并录像发送失败", form.Boxes.Single());
            Assert.Contains(platform.Calls.Single().Message, form.Boxes.Single());
            Assert.False(platform.Calls.Single().Success);
            Assert.Equal("开 始", form.Control<Button>("btStartSelfCheck").Text);
        }

        [Theory]
        [InlineData("河南联网", "writeSelfCheckStart")]
        [InlineData("东软联网", "UploadPreheatResult")]
        public void StandInPlatformsAreCalledWithTheFormsValues(string netMode, string call)
        {
            // Only the 东软 mode gets an extra section, which sets 地区.
            string net = "[联网信息]\n是否联网=Y\n联网模式=" + netMode + "\n" + (netMode == "东软联网" ? "[东软联网]\n地区=V5.0\n" : "");
            Settings(net);
            // The log length is taken first so only lines this test adds are searched.
            long before = LogLength();
            if (netMode == "河南联网")
            {
                // The 河南 path runs a single-point analyser check; the other mode runs warm-up.
                Input("[废气仪单点检查]\n低点.Bdjg=1\n低点.Starttime=" + Today + " 09:01:00\n低点.Endtime=" + Today + " 09:01:30\n低点.Cobz=0.5\n");
                form = Open();
                form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, 0));
                Assert.True(form.WaitFor(() => form.Field<object>("fqy_ddlow_data") != null));
            }
            else
            {
                Input("[预热]\nzjjg=1\n");
                form = Open();
                form.Call("buttonYR_Click");
                Assert.True(form.WaitFor(() => form.Field<string>("YuReResult") == "1"));
            }
            form.Call("btStartSelfCheck_Click");
            string added = LogFrom(before);
            // These modes are checked only through the log text their calls add.
            Assert.Contains(call, added);
            if (netMode == "河南联网")
            {
                Assert.Contains("AUTOCHECK_SNAPSHOT_FQY_DT", added);
                Assert.Contains("writeSelfCheck_FxySingle", added);
                Assert.Contains("发送废气仪单点检查信息成功", added);
            }
            else
                Assert.Contains(station, added);
        }

        [Fact]
        public void FinishingWithNoResultFileLeftSaysSoAndSavesNothing()
        {
            // The section has no zjjg, so no warm-up result is read.
            Input("[预热]\n");
            form = Open();
            form.Call("buttonYR_Click");
            // A fixed wait gives the reading thread time to find nothing before finishing.
            Thread.Sleep(1500);
            form.Call("btStartSelfCheck_Click");
            Assert.Equal("未读取到任何自检结果", form.Boxes.Last());
            // Nothing is saved for the station.
            Assert.Equal(0, AllRows(station).Rows.Count);
            Assert.Equal("开 始", form.Control<Button>("btStartSelfCheck").Text);
        }

        // ---------------------------------------------------------------- 规则

        [Fact]
        public void SinglePointChecksThatAllFailToSaveAreReportedAsFailed()
        {
            // 操作员名长于 CZY 列：每条记录都保存失败，且没有转化率检查
            FormHarness.Settings(station, "", "[登录信息]\n操作员=" + new string('张', 60) + "\n");
            // With the over-long operator name set above, only a low point and no conversion rate,
            // every save fails and nothing is stored.
            Input("[废气仪单点检查]\n低点.Bdjg=1\n低点.Starttime=" + Today + " 09:01:00\n低点.Endtime=" + Today + " 09:01:30\n低点.Cobz=0.5\n");
            form = Open();
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, 0));
            Assert.True(form.WaitFor(() => form.Field<object>("fqy_ddlow_data") != null));
            form.Call("btStartSelfCheck_Click");
            Assert.Contains("废气仪单点检查数据保存失败", form.Boxes.Last());
            Assert.Equal(0, AllRows(station).Rows.Count);
        }

        [Fact]
        public void WeifangLineTypeCountsAsmAsAPetrolMethod()
        {
            // The double is disposed when the using block ends.
            using (WfPlatform wf = new WfPlatform())
            {
                // 线别不做VMAS，做稳态工况法（ASM）与加载减速：上线类型为“3 全部”
                FormHarness.Settings(station, "[联网信息]\n是否联网=Y\n联网模式=潍坊联网\n[潍坊联网]\n服务地址=" + wf.Url + "\n", "[登录信息]\n操作员=张三\n[检测线信息]\nVMAS=N\n");
                // Diesel parasitic-power section with six speed ranges: i=1 gives "72~56" and i=6
                // gives "32~16".
                StringBuilder input = new StringBuilder("[设备自检]\n寄生功率柴油.ChecckResult=1\n寄生功率柴油.CheckTimeStart=" + Today + " 08:13:00\n寄生功率柴油.CheckTimeEnd=" + Today + " 08:15:00\n");
                for (int i = 1; i <= 6; i++)
                    input.Append("寄生功率柴油.SpeedQJ" + i + "=" + (80 - 8 * i) + "~" + (64 - 8 * i) + "\n");
                Input(input.ToString());
                form = Open();
                form.Call("buttonZJ_Click");
                Assert.True(form.WaitFor(() => form.Field<object>("jsglCY_data") != null, 60));
                form.Call("btStartSelfCheck_Click");
                // The last 19W24 message carries cgjlx "3".
                Assert.Equal("3", wf.Messages.Last(m => m.Jkid == "19W24").Field("cgjlx"));
            }
        }

        [Fact]
        public void ReadersTakeTheKeysNamedAsTheModelsMembersAndDefaultMissingNumbersToZero()
        {
            // The form is opened only so its private reader methods can be invoked on a file.
            form = Open();
            string file = "C:\\jcdatatxt\\reader-test.ini";
            File.Delete(file);
            // Keys go into the 自检数据 section of a file the test owns, deleted before and after.
            ini.INIIO.WritePrivateProfileString("自检数据", "Bdjg", "1", file);
            ini.INIIO.WritePrivateProfileString("自检数据", "Coclz", "0.51", file);
            ini.INIIO.WritePrivateProfileString("自检数据", "T90CO", "5.5", file);
            ini.INIIO.WritePrivateProfileString("自检数据", "T10CO", "abc", file);
            SYS_MODEL.ZjFqyDlcData fqy = form.Read<SYS_MODEL.ZjFqyDlcData>("ReadFqyDlcData", file);
            Assert.Equal("1", fqy.Bdjg);
            Assert.Equal("0.51", fqy.Coclz);
            // T90CO is parsed as a number, the unparseable T10CO becomes 0, and the unwritten Cobz
            // string member is "".
            Assert.Equal(5.5, fqy.T90CO);
            Assert.Equal(0, fqy.T10CO);
            Assert.Equal("", fqy.Cobz);

            ini.INIIO.WritePrivateProfileString("自检数据", "NoClz", "302", file);
            ini.INIIO.WritePrivateProfileString("自检数据", "StartTime", "2026-12-15 09:00:00", file);
            SYS_MODEL.ZjNOxDlcData nox = form.Read<SYS_MODEL.ZjNOxDlcData>("ReadNOxDlcData", file);
            // NoClz is parsed as a number, while StartTime stays the string as written.
            Assert.Equal(302, nox.NoClz);
            Assert.Equal("2026-12-15 09:00:00", nox.StartTime);
            Assert.Equal("1", nox.Bdjg);

            // 预热：没有结果键时不算读到
            Assert.Null(form.Read<string>("ReadYeData", file));
            ini.INIIO.WritePrivateProfileString("自检数据", "zjjg", "0", file);
            Assert.Equal("0", form.Read<string>("ReadYeData", file));

            // 流量计：数值键缺少时整个读取失败（.5 的读法）
            Assert.Null(form.Read<SYS_MODEL.ZjLljData>("ReadLljData", file));
            File.Delete(file);
        }

        [Fact]
        public void TheListShowsEachItemsLastCheckAndWhetherItIsStillValid()
        {
            form = Open();
            DataGridView grid = form.Grid("dataGridViewBD");
            // On a new station every row is due.
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[6].Value));
            // While items are due the station label shows the lock text.
            Assert.Contains("锁止", form.Control<Label>("labelJCZMC").Text);
            form.Dispose();

            // 转速计合格一次、流量计不合格一次之后
            Input("[设备自检]\n转速计.Dszs=800\n转速计.sjzs=805\n转速计.Zjjg=1\n流量计.Lljsjll=1\n流量计.Lljmyll=1\n流量计.Lljsjllwc=0\n流量计.lljo2wc=0\n流量计.checkResult=0\n"
                + "流量计.checkTimeStart=" + Today + " 08:34:00\n流量计.checkTimeEnd=" + Today + " 08:35:00\n");
            form = Open();
            form.Call("buttonZJ_Click");
            Assert.True(form.WaitFor(() => form.Field<object>("zsj_data") != null && form.Field<object>("llj_data") != null));
            form.Call("btStartSelfCheck_Click");
            List<mainPanel.Str_zjbd> list = mainPanel.check_linezjlist();
            // The list is indexed by enum_zjlx; the flow meter is the Xhyz entry.
            mainPanel.Str_zjbd zsj = list[(int)SYS_MODEL.enum_zjlx.Zsj], llj = list[(int)SYS_MODEL.enum_zjlx.Xhyz];
            Assert.True(zsj.result);
            Assert.Equal(Today, DateTime.Parse(zsj.prejcsj.ToString()).ToString("yyyy-MM-dd"));
            // The failed flow meter stays due while the tachometer, passed today, is not.
            Assert.False(llj.result);
            grid = form.Grid("dataGridViewBD");
            Assert.Equal(false, grid.Rows[(int)SYS_MODEL.enum_zjlx.Zsj].Cells[6].Value);
            Assert.Equal(true, grid.Rows[(int)SYS_MODEL.enum_zjlx.Xhyz].Cells[6].Value);
        }

        [Fact]
        public void JiujiangDailyCheckNeedsExactlyOneTickedUploadItem()
        {
            platform = new JjPlatform("jjjk", "jjjk123");
            Settings("[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + platform.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            form = Open();
            // 新检测站：全部项目需检查，勾选了多个上传项目 → 拒绝开始
            form.Call("buttonZJ_Click");
            // A new station ticks every due item, so more than one upload item is ticked; start is
            // refused and no call is made.
            Assert.Contains("只能选中一个联网上传自检项目", form.Boxes.Single());
            Assert.Equal("开 始", form.Control<Button>("btStartSelfCheck").Text);
            Assert.Empty(platform.Calls);

            // 一个也没勾选 → 提示后仍开始，但不发开始命令
            form.Tick(form.Grid("dataGridViewBD"));
            form.Call("buttonZJ_Click");
            Assert.Contains("必须选中一个联网上传自检项目", form.Boxes.Last());
            // With none ticked a warning is shown but the check still starts, without a start
            // notice; finishing then finds no result.
            Assert.Equal("完 成", form.Control<Button>("btStartSelfCheck").Text);
            Assert.Empty(platform.Calls);
            form.Call("btStartSelfCheck_Click");
            Assert.Equal("未读取到任何自检结果", form.Boxes.Last());
        }

        [Theory]
        [InlineData(3, "43")]
        [InlineData(4, "44")]
        [InlineData(5, "52")]
        [InlineData(6, "53")]
        public void JiujiangStartNoticeCarriesTheCodeOfTheAnalyserCheck(int row, string code)
        {
            platform = new JjPlatform("jjjk", "jjjk123");
            Settings("[联网信息]\n是否联网=Y\n联网模式=九江联网\n[九江联网]\nurl=" + platform.Url + "\njk_ip=127.0.0.1\nusername=jjjk\npwd=jjjk123\n");
            form = Open();
            // Inline rows 3 to 6 map to second-grid rows 0 to 3, whose start notices carry
            // TestType 43, 44, 52 and 53.
            form.Call("dataGridViewBD2_CellContentClick", new DataGridViewCellEventArgs(6, row - 3));
            Assert.Equal(code, (string)JArray.Parse(platform.Calls.Single().JsonParam)[0]["TestType"]);
            Assert.Equal("完 成", form.Control<Button>("btStartSelfCheck").Text);
        }

        [Fact]
        public void AnUnknownCheckKindStartsNothing()
        {
            form = Open();
            // ZjKind 0 is no known check kind, so finishing only sets the invalid-kind status.
            form.SetField("ZjKind", 0);
            form.Call("btStartSelfCheck_Click");
            Assert.Equal("无效的检查类型", form.Control<Label>("lbSelfCheckStatus").Text);
            Assert.Equal("开 始", form.Control<Button>("btStartSelfCheck").Text);
        }

        [Fact]
        public void DailyCheckHandsTheTickedItemsToTheSubProgram()
        {
            form = Open();
            // Only row 5 is left ticked.
            form.Tick(form.Grid("dataGridViewBD"), 5);
            // One flag per first-grid row, "1" for a ticked row, joined by commas: 14 flags with
            // only index 5 set.
            string parameter = form.Invoke<string>("get_RCJC_Parameter");
            string[] flags = parameter.Split(',');
            Assert.Equal(14, flags.Length);
            Assert.Equal("1", flags[5]);
            Assert.Equal(1, flags.Count(f => f == "1"));
        }
    }
}
