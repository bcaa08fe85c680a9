/*
 * Drives the startTest inspection form both end to end and one rule at a time. The scenario tests
 * register a waiting vehicle in CARATWAIT and CARINF under a per-instance CLID. They open the form
 * through the main window's button (FromMainWindow) or through StartTestForm, and write the
 * input.ini readings that the detection program returns. They then check the limit label,
 * carinfo.ini, the rows saved in MariaDB and the messages recorded by NhPlatform or JxPlatform.
 * The rule tests skip the database: Login puts a vehicle straight into carLogin's static fields
 * with a numbered limit table, and reflection calls the form's private loaders. The form depends
 * on static state in mainPanel and carLogin and on fixed files under C:\jcdatatxt, so Settings
 * runs before any login, and xUnit runs the workdir collection's tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using exhaustDetect;
using MySqlConnector;
using Stubs.Platforms;
using SYS_DAL;
using Xunit;
using static exhaustDetect.Tests.FormHarness;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 检测窗体：待检车辆从数据库登录（carLogin.loadWaitingCar，主窗口“开始检测”所做），窗体如主窗口那样打开，
    /// 检测程序替身写结果文件；检查窗体显示的限值、carinfo.ini、MariaDB中保存的结果与平台替身收到的照片
    /// </summary>
    [Collection("workdir")]
    public class StartTestTests : IDisposable
    {
        /// <summary>
        /// Ten characters: "G" plus the tick count modulo 10^9, padded to nine digits, for example
        /// "G012345678". xUnit builds a new instance for each test, so each test gets its own CLID.
        /// Waiting and Login derive the plate from Substring(5) ("45678") and the VIN tail from
        /// Substring(4) ("345678"), which makes the VIN 11 + 6 = 17 characters.
        /// </summary>
        private readonly string clid = "G" + (DateTime.Now.Ticks % 1000000000).ToString("000000000");
        private StartTestForm form;
        private NhPlatform nh;
        private JxPlatform jx;

        /// <summary>
        /// Runs before every test: Prepare sets up the harness, then an empty network section
        /// writes an offline configuration and loads the limit table from the database.
        /// </summary>
        public StartTestTests()
        {
            Prepare();
            Settings("");
        }

        public void Dispose()
        {
            // Removes only this test's waiting-vehicle row. The form and the platform objects are
            // disposed afterwards, and only if the test created them.
            DBHelperSQL.ExecuteNonQuery("delete from CARATWAIT where CLID=@c", new MySqlParameter("@c", clid));
            if (form != null) form.Dispose();
            if (nh != null) nh.Dispose();
            if (jx != null) jx.Dispose();
        }

        /// <summary>写测试的配置文件，并像程序启动时那样载入 mainPanel 的静态状态（限值表取自数据库）</summary>
        private void Settings(string net, bool camera = false)
        {
            // The camera flag becomes the single line 使用摄像头=Y or =N. loadLimitTable must follow it
            // because the limit table and mainPanel's static state are read under the settings
            // just written.
            FormHarness.Settings("3601000001", net, "使用摄像头=" + (camera ? "Y" : "N") + "\n");
            mainPanel.loadLimitTable();
        }

        /// <summary>写检测程序替身的读数 input.ini</summary>
        private static void Input(string exe, string text)
        {
            // The section header is the detection program's name (for example [双怠速法检测]), so the
            // readings are only picked up by the method the form launches.
            FormHarness.Input("[" + exe + "]\n" + text);
        }

        /// <summary>在数据库中登记一辆待检车辆（本测试自己的CLID）并像“开始检测”那样登录它</summary>
        private void Waiting(string jcff, string rlzl, string jclb, DateTime scrq, string edgl = "90", string edzs = "3000", bool login = true)
        {
            // 测试登记的待检车辆登录时间为1990年，排在其他待检车辆之前；上次测试留下的先删去
            DBHelperSQL.ExecuteNonQuery("delete from CARATWAIT where JCRQ < '1991-01-01'", new MySqlParameter[0]);
            // Plate, VIN, serial number (L+CLID) and report number (B+CLID) all derive from clid.
            // A later assertion can therefore match platform messages against carLogin.carbj.
            DBHelperSQL.ExecuteNonQuery("insert into CARATWAIT (JYLSH, CLHP, VIN, JCFF, CZY, JSY, CLID, CPYS, JCBGBH, JCCS, JCRQ, BGJCFFYY, RLZL, IsOutlookChecked, OutLookCheckID, OBDTxFail, isElectricDrive, isJudgeOBD, uselambda) "
                + "values (@lsh, @hp, @vin, @jcff, '张三', '李四', @clid, '蓝牌', @bh, '1', '1990-01-01', '', @rlzl, 'N', '', 'N', 'N', 'Y', 'N')",
                new MySqlParameter("@lsh", "L" + clid), new MySqlParameter("@hp", "赣A" + clid.Substring(5)), new MySqlParameter("@vin", "LSVAM4187C2" + clid.Substring(4)),
                new MySqlParameter("@jcff", jcff), new MySqlParameter("@clid", clid), new MySqlParameter("@bh", "B" + clid), new MySqlParameter("@rlzl", rlzl));
            // SCRQ is also used as ZCRQ. Rated power and speed default to 90 and 3000; the
            // Shangrao test passes 150 and 2400.
            DBHelperSQL.ExecuteNonQuery("insert into CARINF (CLID, RLZL, CLHP, CLLX, JCLB, ZZL, JZZL, HDZK, SCRQ, ZCRQ, QGS, CCS, EDGL, EDZS, JQFS, OBD) "
                + "values (@clid, @rlzl, @hp, 'K33 小型轿车', @jclb, '1850', '1450', '5', @scrq, @scrq, '4', '4', @edgl, @edzs, '自然吸气', '有')",
                new MySqlParameter("@clid", clid), new MySqlParameter("@rlzl", rlzl), new MySqlParameter("@hp", "赣A" + clid.Substring(5)), new MySqlParameter("@jclb", jclb),
                new MySqlParameter("@scrq", scrq), new MySqlParameter("@edgl", edgl), new MySqlParameter("@edzs", edzs));
            // With login false the vehicle is only registered, so the main window's 开始检测 button
            // performs the login itself.
            if (!login) return;
            Assert.True(carLogin.loadWaitingCar());
            // Confirms that loadWaitingCar picked this test's 1990 row ahead of any other waiting
            // vehicle.
            Assert.Equal(clid, carLogin.carbj.CLID);
        }

        private static string CarIni(string section, string key)
        {
            StringBuilder sb = new StringBuilder(256);
            // Returns "" when the section or key is missing. Values longer than the 256-character
            // buffer are cut off.
            ini.INIIO.GetPrivateProfileString(section, key, "", sb, 256, @"C:\jcdatatxt\carinfo.ini");
            return sb.ToString();
        }

        private static double Limit(int row, string column)
        {
            // Parsing to double makes a stored "35.0" compare and print as 35, which matters when
            // the result is concatenated into the label text being searched.
            return double.Parse(mainPanel.dt_limit_2018.Rows[row][column].ToString());
        }

        private DataTable Saved(string table)
        {
            // The table name is concatenated into the SQL; every call in this file passes a fixed
            // name.
            return DBHelperSQL.GetDataTable("select * from " + table + " where CLID=@c", new MySqlParameter("@c", clid));
        }

        // ---------------------------------------------------------------- 作业

        [Fact]
        public void SdsPetrolCarShowsItsLimitsTestsSavesAndSendsThePhotoToNanhua()
        {
            // Created before Settings, because the Nanhua service address written into the
            // configuration is this object's Url.
            nh = new NhPlatform();
            Settings("[联网信息]\n是否联网=Y\n联网模式=南华联网V301\n[南华联网V301]\n服务地址=" + nh.Url + "\n", camera: true);
            // login: false leaves the login to the 开始检测 button below, so the main window's own
            // path is exercised.
            Waiting("SDS", "汽油", "定期检验", new DateTime(2019, 5, 1), login: false);
            // LAMDAHIGHCLZ=1.01 is checked later as GLKQXSZ in SDSresultData, and HCLOWCLZ=35 as
            // HCLOWCLZ in the SDS table.
            Input("双怠速法检测", "COLOWCLZ=0.12\nHCLOWCLZ=35\nCOHIGHCLZ=0.08\nHCHIGHCLZ=20\nLAMDAHIGHCLZ=1.01\nLOWPD=合格\nHIGHPD=合格\nZHPD=合格\nWD=21.5\nSD=45\nDQY=101.2\n");
            string label = null, carId = null, rlzl = null, xz1 = null, xz4 = null;
            bool enabled = false;
            // 主窗口“开始检测”：登录数据库中的待检车辆并以模态窗体打开检测窗体；窗体显示后记下限值，再按“开始检测”
            FromMainWindow<startTest>("开始检测", open =>
            {
                // Everything is captured inside the callback because the modal form and the files
                // it wrote are only inspected while the dialog is open; clicking OK then starts
                // the test.
                label = Field<Label>(open, "labelXZ").Text;
                enabled = Field<Button>(open, "buttonOK").Enabled;
                carId = CarIni("车辆信息", "CarID");
                rlzl = CarIni("车辆信息", "CarRlzl");
                xz1 = CarIni("限值", "Xz1");
                xz4 = CarIni("限值", "Xz4");
                Field<Button>(open, "buttonOK").PerformClick();
            });
            Assert.Equal(clid, carLogin.carbj.CLID);
            // SDS uses rows 0 and 1 of dt_limit_2018; limit_is_a selects row 0 and otherwise row
            // 1.
            int row = mainPanel.limit_is_a ? 0 : 1;
            Assert.Contains("|怠速HC:" + Limit(row, "DATA2"), label);
            Assert.Contains("高怠速CO:" + Limit(row, "DATA3"), label);
            Assert.True(enabled);
            Assert.Equal(clid, carId);
            // Petrol is coded as "1" in carinfo.ini; diesel is "2" and natural gas "4" in the
            // later tests.
            Assert.Equal("1", rlzl);
            // Xz1 holds the high-idle CO limit (DATA3) and Xz4 the low-idle HC limit (DATA2),
            // matching the SDS order checked in CarinfoIniHoldsEachMethodsLimitsInItsOrder.
            Assert.Equal(Limit(row, "DATA3"), double.Parse(xz1));
            Assert.Equal(Limit(row, "DATA2"), double.Parse(xz4));

            DataTable sds = Saved("SDS");
            Assert.Single(sds.Rows);
            Assert.Equal("35", sds.Rows[0]["HCLOWCLZ"].ToString());
            Assert.Equal("合格", sds.Rows[0]["ZHPD"].ToString());
            // The network result table is keyed by report number (JCBGBH), not by CLID.
            DataTable net = DBHelperSQL.GetDataTable("select * from SDSresultData where JCBGBH=@b", new MySqlParameter("@b", carLogin.carbj.JCBGBH));
            Assert.Single(net.Rows);
            Assert.Equal("1.01", net.Rows[0]["GLKQXSZ"].ToString());
            // Each recorded message is an XML document whose NHMessage root names its request.
            // Last throws if no UploadPhoto request was sent, which fails the test.
            var photo = nh.Messages.Select(m => m.SelectSingleNode("NHMessage")).Last(m => m.SelectSingleNode("Request/@Name").Value == "UploadPhoto");
            Assert.Equal(carLogin.carbj.JYLSH, photo.Attributes["TestRunningNumber"].Value);
            Assert.NotEqual("", photo.SelectSingleNode("Request/PhotoData").InnerText);
        }

        [Fact]
        public void JzjsDieselCarShowsItsOwnLimitsAndSendsBothPhotosToShangrao()
        {
            // The station code, the device code and the authorisation code; the same authorisation
            // code is written into the configuration on the next line.
            jx = new JxPlatform("3601000001", "360100000101", "JX2018AUTH");
            Settings("[联网信息]\n是否联网=Y\n联网模式=江西上饶联网\n[江西上饶联网]\n接口地址=" + jx.Url + "\n授权码=JX2018AUTH\n");
            // Set directly on the static after Settings, which wrote 使用摄像头=N, so the camera is
            // used without the configuration flag.
            mainPanel.iscameraused = true;
            Waiting("JZJS", "柴油", "定期检验", new DateTime(2020, 3, 1), "150", "2400");
            // JZJS uses rows 8 and 9 of the limit table.
            int row = mainPanel.limit_is_a ? 8 : 9;

            form = new StartTestForm();
            string label = form.Control<Label>("labelXZ").Text;
            // The power limit is 40% of the rated power registered for the vehicle: 150 × 0.4 =
            // 60. The default 90 gives the 36 seen in the JZJS theory.
            Assert.Contains("功率限值:60", label);
            Assert.Contains("氮氧化物限值:" + Limit(row, "DATA3"), label);
            // A diesel loaded-deceleration vehicle must not show any idle limits in the label.
            Assert.DoesNotContain("怠速", label);
            Assert.Equal("2", CarIni("车辆信息", "CarRlzl"));
            Assert.Equal(60, double.Parse(CarIni("限值", "Xz1")));
            Assert.Equal(Limit(row, "DATA3"), double.Parse(CarIni("限值", "Xz3")));

            Input("加载减速法检测", "VELMAXHP=2150\nVELMAXHPZS=2350\nMAXLBGL=98.5\nGLXZ=60\nGLPD=合格\nHK=0.41\nNK=0.38\nEK=0.35\nHKPD=合格\nNKPD=合格\nEKPD=合格\nYDXZ=1.2\nZHPD=合格\nWD=18\nSD=50\nDQY=100.9\n");
            form.Click("buttonOK");
            // The form closes itself after saving. If it is still open after 30 s, the failure
            // message carries its status label.
            Assert.True(form.WaitFor(() => form.Form.IsDisposed, 30), "the form stays open: " + form.Control<Label>("label1").Text);

            DataTable jzjs = Saved("JZJS");
            Assert.Single(jzjs.Rows);
            Assert.Equal("98.5", jzjs.Rows[0]["MAXLBGL"].ToString());
            DataTable net = DBHelperSQL.GetDataTable("select * from JZJSresultData where JCBGBH=@b", new MySqlParameter("@b", carLogin.carbj.JCBGBH));
            // HK=0.41 from the readings is stored as VELMAXHPYDZ100.
            Assert.Equal("0.41", net.Rows[0]["VELMAXHPYDZ100"].ToString());
            // Each UploadFileData call may carry several rows. The flattened list must contain
            // exactly the front and back photos, both named after the serial number JYLSH.
            var photos = jx.Calls.Where(c => c.Operation == "UploadFileData").SelectMany(c => c.Rows).ToList();
            Assert.Equal(2, photos.Count);
            Assert.Contains(photos, r => r["fileName"] == carLogin.carbj.JYLSH + "_front.jpg" && r["serialNo"] == carLogin.carbj.JYLSH);
            Assert.Contains(photos, r => r["fileName"] == carLogin.carbj.JYLSH + "_back.jpg");
        }

        [Fact]
        public void NonRoadDieselVehicleTakesTheLimitTypedIntoInputLimit()
        {
            // A non-road diesel machine has no table limit, so the form asks for one through
            // InputLimit, which StartTestForm answers with typed.
            Waiting("ZYJS", "柴油", "非道路柴油机械", new DateTime(2021, 1, 1));
            form = new StartTestForm(typed: "1.35");
            // Typed is set only when an InputLimit dialog actually appeared, so this proves that
            // the prompt was shown.
            Assert.Equal("1.35", form.Typed);
            Assert.Equal(1.35, form.Field<double>("btgxz"));
            Assert.Equal(1.35, double.Parse(CarIni("限值", "Xz1")));
        }

        [Fact]
        public void ASmokeStopMarksNothingSavedAndTellsTheMainWindow()
        {
            Waiting("ZYJS", "柴油", "定期检验", new DateTime(2018, 6, 1));
            form = new StartTestForm();
            // The only reading is a stop reason; no measurements are written.
            Input("自由加速法检测", "停止原因=黑烟\n");
            form.Click("buttonOK");
            Assert.True(form.WaitFor(() => form.Form.IsDisposed, 30));
            // A smoke stop must leave Zyjs_Btg empty for this CLID and put the stop text into
            // mainPanel.ts1 for the main window.
            Assert.Empty(Saved("Zyjs_Btg").Rows);
            Assert.Equal("出现目视可见黑烟或蓝烟", mainPanel.ts1);
        }

        /// <summary>按主窗口的按钮打开模态窗体 T，窗体显示后由定时器执行 act（40秒后仍未关闭则关闭它）</summary>
        private static void FromMainWindow<T>(string button, Action<T> act) where T : Form
        {
            // Shared with the timer callback; it stays false if the form never opened within the
            // click.
            bool done = false;
            // Both the window and the timer are disposed when the block ends, whether or not act
            // ran.
            using (mainPanel window = new mainPanel())
            using (System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 300 })
            {
                DateTime until = DateTime.Now.AddSeconds(40);
                // PerformClick shows T as a modal dialog whose message loop keeps running this
                // WinForms timer. That lets the callback find the open form and act on it while
                // PerformClick has not yet returned.
                driver.Tick += (o, e) =>
                {
                    T open = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (open == null) return;
                    // The deadline is checked before done, so a form that act leaves open is still
                    // closed after 40 s and PerformClick can return.
                    if (DateTime.Now > until) { open.Close(); return; }
                    // act runs once; later ticks only watch the deadline.
                    if (done) return;
                    done = true;
                    act(open);
                };
                // The window must be shown and the timer started before the click, because the
                // click does not return until the modal form closes.
                window.Show();
                driver.Start();
                // Single throws unless exactly one button in panelButtons carries this text.
                Field<FlowLayoutPanel>(window, "panelButtons").Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            }
            Assert.True(done, "the form did not open");
        }

        [Fact]
        public void WeifangObdSelectionKeepsTheChosenDeviceAndInspector()
        {
            // Each list is JSON whose info entries pair a display name (mc) with an id (zj). The
            // combo boxes show the names, and the selection stores the ids.
            Settings("[联网信息]\n是否联网=Y\n联网模式=潍坊联网\n[潍坊联网]\n"
                + "OBD检测仪={\"info\":[{\"mc\":\"OBD-A\",\"zj\":\"E1\"},{\"mc\":\"OBD-B\",\"zj\":\"E2\"}]}\n"
                + "OBD检测员={\"info\":[{\"mc\":\"李四\",\"zj\":\"P1\"},{\"mc\":\"王五\",\"zj\":\"P2\"}]}\n");
            object[] devices = null, staff = null;
            FromMainWindow<whOBDselect>("OBD选择", select =>
            {
                ComboBox xh = Field<ComboBox>(select, "comboBoxOBDXH"), jcr = Field<ComboBox>(select, "comboBoxOBDJCR");
                devices = xh.Items.Cast<object>().ToArray();
                staff = jcr.Items.Cast<object>().ToArray();
                // Index 1 picks OBD-B and 王五, whose ids E2 and P2 must end up in mainPanel's
                // static fields.
                xh.SelectedIndex = 1;
                jcr.SelectedIndex = 1;
                Field<Button>(select, "button1").PerformClick();
            });
            Assert.Equal(new object[] { "OBD-A", "OBD-B" }, devices);
            Assert.Equal(new object[] { "李四", "王五" }, staff);
            Assert.Equal("E2", mainPanel.wffxyid);
            Assert.Equal("P2", mainPanel.wfjcrid);
            Assert.True(mainPanel.wfobdsure);
        }

        [Fact]
        public void NeusoftLoginMakesTheChosenOperatorAndDriverTheUser()
        {
            // Operators are comma-separated, and passwords are given as name:password pairs. The
            // driver 王五 has no password entry.
            Settings("[联网信息]\n是否联网=Y\n联网模式=东软联网\n[东软联网]\n操作员=张三,李四\n驾驶员=王五\n人员密码=李四:ls123\n");
            FromMainWindow<neusoftUserLogin>("东软登录", login =>
            {
                // Index 1 selects 李四, whose configured password ls123 becomes the user password.
                Field<ComboBox>(login, "comboBoxCZY").SelectedIndex = 1;
                Field<Button>(login, "button1").PerformClick();
            });
            Assert.Equal("李四", mainPanel.nowUser.userName);
            Assert.Equal("ls123", mainPanel.nowUser.userPassword);
            Assert.Equal("王五", mainPanel.nowUser.ycyuserName);
            // The driver has no configured password, and the test expects 111111 for it.
            Assert.Equal("111111", mainPanel.nowUser.ycyuserPassword);
        }

        [Fact]
        public void TheTestedVehiclesTableBecomesTheSheetOfTestedVehicles()
        {
            // Deleted first so that a file left by an earlier run cannot satisfy the assertions.
            File.Delete("已检车辆统计信息.csv");
            DataTable dt = new DataTable();
            dt.Columns.Add("CLHP");
            dt.Columns.Add("JCFF");
            dt.Columns.Add("ZHPD");
            dt.Rows.Add("赣A12345", "SDS", "合格");
            dt.Rows.Add("赣B67890", "JZJS", "不合格");
            // Excel的替身不是COM对象：writeExcel最后的 Marshal.ReleaseComObject 在 Mono 下抛出 ArgumentException，单元格此前已写入
            Exception ex = Record.Exception(() => writeExcel.saveExcel(dt, new SaveFileDialog()));
            Assert.True(ex == null || ex is ArgumentException);
            string[] lines = File.ReadAllLines("已检车辆统计信息.csv");
            // The header line is the column names, followed by one comma-separated line per row.
            Assert.Equal(new[] { "CLHP,JCFF,ZHPD", "赣A12345,SDS,合格", "赣B67890,JZJS,不合格" }, lines);
            // 空表（没有数据区域）：工作簿存到对话框选定的文件
            string chosen = Path.GetFullPath("已检车辆.xls");
            File.Delete(chosen);
            // Clone keeps the columns but no rows, so the file holds the header line only. With
            // FileName set, the workbook goes to the chosen path instead of the default CSV.
            writeExcel.saveExcel(dt.Clone(), new SaveFileDialog { FileName = chosen });
            Assert.Equal("CLHP,JCFF,ZHPD", File.ReadAllLines(chosen).Single());
        }

        [Fact]
        public void AVehicleWhoseMethodHasNoLimitRowIsToldSoAndCannotStart()
        {
            Waiting("ASM", "汽油", "定期检验", new DateTime(2019, 5, 1));
            // Clone gives the same columns with no rows, so the loader finds no limit row for the
            // vehicle. That produces the error text and a disabled 开始检测 button.
            mainPanel.dt_limit_2018 = mainPanel.dt_limit_2018.Clone();
            form = new StartTestForm();
            Assert.Equal("初始化排放限值出错，请检查被检车辆信息是否正确！", form.Control<Label>("label1").Text);
            Assert.False(form.Control<Button>("buttonOK").Enabled);
        }

        // ---------------------------------------------------------------- 规则

        /// <summary>限值表：第 r 行 DATAc = r*10+c（DATA4 可给定，为加载减速的海拔档；DATA7 为 N）</summary>
        private static DataTable NumberedLimits(string data4 = "")
        {
            // Methods occupy row pairs: SDS 0/1, ASM 2/3, VMAS 4/5, ZYJS 6/7, JZJS 8/9. Because
            // each cell encodes its own position, for example row 8 DATA3 = 83, a test can tell
            // which row and column a loader read.
            DataTable dt = new DataTable();
            for (int c = 1; c <= 7; c++) dt.Columns.Add("DATA" + c);
            for (int r = 0; r < 10; r++)
                dt.Rows.Add((r * 10 + 1).ToString(), (r * 10 + 2).ToString(), (r * 10 + 3).ToString(), data4 == "" ? (r * 10 + 4).ToString() : data4, (r * 10 + 5).ToString(), (r * 10 + 6).ToString(), "N");
            return dt;
        }

        /// <summary>直接设置登录车辆（不经数据库）与限值表，打开未显示的窗体（有句柄，不触发Load）</summary>
        private void Login(string jcff, string rlzl = "汽油", string scrq = "2019-05-01", string ccs = "4", string cllx = "M1 小型轿车", string qgs = "4", string obd = "有")
        {
            // Sets the logged-in vehicle directly in carLogin's static fields, bypassing the
            // database; uselambda and the lambda bounds are left for the JZJS theory to set.
            carLogin.carbj = new SYS.Model.CARATWAIT { CLID = clid, CLHP = "赣A" + clid.Substring(5), JCFF = jcff, JCCS = "1", BGJCFFYY = "", JYLSH = "L" + clid, JCBGBH = "B" + clid, CPYS = "蓝牌" };
            // ZZL is 1850.7 so that the integer mass written to carinfo.ini can be checked as
            // 1850.
            carLogin.modelbj = new SYS.Model.CARINF { CLHP = carLogin.carbj.CLHP, RLZL = rlzl, JCLB = "定期检验", JQFS = "自然吸气", JZZL = "1450", ZZL = "1850.7", EDGL = "90", EDZS = "3000",
                CCS = ccs, CLLX = cllx, HDZK = "5", OBD = obd, QGS = qgs, SCRQ = DateTime.Parse(scrq) };
            mainPanel.dt_limit_2018 = NumberedLimits();
            mainPanel.limit_is_a = true;
            mainPanel.PLATE_USEXZB = new List<string>();
            // Login may run several times in one test; each call replaces the form so that a fresh
            // one reads the new vehicle.
            if (form != null) form.Dispose();
            // show: false gives the form a handle without running startTest_Load, so only the
            // loader the test calls sets the fields.
            form = new StartTestForm(show: false);
        }

        [Theory]
        [InlineData(true, "", 0)]
        [InlineData(true, "京", 1)]
        [InlineData(false, "", 1)]
        public void EachLoaderTakesRowAOrBByLimitIsAAndThePlatePrefix(bool limitIsA, string xzbPrefix, int b)
        {
            // b is the expected row offset inside each method's pair. limit_is_a true with no
            // listed plate prefix gives row A (b = 0). A prefix listed in PLATE_USEXZB or
            // limit_is_a false gives row B (b = 1).
            Login("SDS");
            mainPanel.limit_is_a = limitIsA;
            mainPanel.PLATE_USEXZB = xzbPrefix == "" ? new List<string>() : new List<string> { "京" };
            // The prefix passed to each loader is the plate's province character; 赣 is not in the
            // list, and 京 is when that case is tested.
            string prefix = xzbPrefix == "" ? "赣" : xzbPrefix;
            form.Call("Init_SdsLimit", prefix);
            // L_CO_XZ is DATA1 of the chosen SDS row: b*10+1, so (value-1)/10 recovers b; for
            // example, 11 gives 1.
            Assert.Equal(0 + b, (form.Field<double>("L_CO_XZ") - 1) / 10);
            Assert.Equal(b * 10 + 4, form.Field<double>("H_HC_XZ"));
            form.Call("Init_AsmLimit", prefix);
            // ASM reads rows 2 and 3: co5025 is DATA1 and hc2540 is DATA5, for example 31 and 35
            // when b = 1.
            Assert.Equal(20 + b * 10 + 1, form.Field<double>("co5025"));
            Assert.Equal(20 + b * 10 + 5, form.Field<double>("hc2540"));
            form.Call("Init_VmasLimit", prefix);
            Assert.Equal(40 + b * 10 + 3, form.Field<double>("Limit_NO_BEBORE"));
            form.Call("Init_ZyjsLimit", prefix);
            Assert.Equal(60 + b * 10 + 1, form.Field<double>("btgxz"));
            form.Call("Init_JzjsLimit", prefix);
            // JZJS reads rows 8 and 9 with the NO limit in DATA3: 83 for row A, 93 for row B.
            Assert.Equal(80 + b * 10 + 3, form.Field<double>("JZJS_NO"));
            Assert.True(form.Control<Button>("buttonOK").Enabled);
            Assert.Contains("氮氧化物限值:" + (80 + b * 10 + 3), form.Control<Label>("labelXZ").Text);
        }

        [Theory]
        [InlineData("3000", 1.25)]
        [InlineData("3500", 1.25)]
        [InlineData("4000", 1.5)]
        [InlineData("5000", 1.75)]
        [InlineData("", 1.0)]
        [InlineData("3000", 0.8, true)]
        public void JzjsSmokeLimitRisesByTheRatedSpeedBandOfData4(string data4, double gxxz, bool lambda = false)
        {
            Login("JZJS", "柴油");
            // 使用下发的过量空气系数限值时，限值表不再覆盖车辆记录的烟度与氮氧化物限值
            carLogin.carbj.uselambda = lambda;
            // With uselambda set, GXXZ takes lambdadown (0.8) and JZJS_NO takes lambdaup (900), so
            // the last data row expects 0.8 and 900 rather than a value taken from the table.
            carLogin.carbj.lambdadown = 0.8;
            carLogin.carbj.lambdaup = 900;
            mainPanel.limit_is_a = true;
            mainPanel.PLATE_USEXZB = new List<string>();
            DataTable dt = NumberedLimits(data4);
            // Row 8 DATA1 is 1.0, so GXXZ equals the multiplier applied for DATA4: 3000 and 3500
            // give 1.25, 4000 gives 1.5, 5000 gives 1.75, and the default 84 leaves 1.0.
            dt.Rows[8]["DATA1"] = "1.0";
            mainPanel.dt_limit_2018 = dt;
            form.Call("Init_JzjsLimit", "赣");
            // The third argument is the number of decimal places compared.
            Assert.Equal(gxxz, form.Field<double>("GXXZ"), 3);
            Assert.Equal(lambda ? 900 : 83, form.Field<double>("JZJS_NO"));
            // Power limit 90 × 0.4 = 36; the speed band is 3000 × 0.75 = 2250 to 3000 × 1.25 =
            // 3750, both taken from the registered EDGL and EDZS.
            Assert.Equal(36, form.Field<double>("GLXZ"), 3);
            Assert.Equal(2250, form.Field<double>("ZSXZ_LOW"));
            Assert.Equal(3750, form.Field<double>("ZSXZ_HIGH"));
        }

        [Theory]
        [InlineData("4", "M2 两轮摩托车", "2010-06-30", 1200, 4.5, 4)]
        [InlineData("4", "M2 两轮摩托车", "2010-07-01", 400, 3.0, 5)]
        [InlineData("4", "M1 三轮摩托车", "2011-06-30", 1200, 4.5, 4)]
        [InlineData("2", "M2 两轮摩托车", "2002-12-31", 8000, 4.5, 1)]
        [InlineData("2", "M1 三轮摩托车", "2005-01-01", 4500, 4.5, 3)]
        [InlineData("", "M2 两轮摩托车", "2002-01-01", 2200, 4.5, 2)]
        public void MotorcycleLimitsFollowStrokesClassAndDate(string ccs, string cllx, string scrq, double lowHc, double lowCo, int type)
        {
            // The arguments are stroke count, vehicle class and build date. Four-stroke
            // two-wheelers switch from 1200/4.5 (type 4) to 400/3.0 (type 5) between 2010-06-30
            // and 2010-07-01, while a three-wheeler built on 2011-06-30 is still type 4.
            // Two-stroke and empty stroke counts give types 1 to 3.
            Login("SDSM", "汽油", scrq, ccs, cllx);
            form.Call("Init_SdsMLimit");
            Assert.Equal(lowHc, form.Field<double>("L_HC_SDSM_XZ"));
            Assert.Equal(lowCo, form.Field<double>("L_CO_SDSM_XZ"));
            // sdsm_xz_lx records which limit type was chosen, and the result judgement uses it.
            Assert.Equal(type, form.Field<int>("sdsm_xz_lx"));
            Assert.True(form.Control<Button>("buttonOK").Enabled);
        }

        [Fact]
        public void MotorcycleWithAnUnknownStrokeCountOrClassCannotStart()
        {
            // A stroke count of 6 is not accepted, so the button stays disabled.
            Login("SDSM", "汽油", "2015-01-01", "6");
            form.Call("Init_SdsMLimit");
            Assert.False(form.Control<Button>("buttonOK").Enabled);
            // A valid stroke count with a non-motorcycle class is also refused, and the label
            // explains why.
            Login("SDSM", "汽油", "2015-01-01", "4", "N1 轻型货车");
            form.Call("Init_SdsMLimit");
            Assert.False(form.Control<Button>("buttonOK").Enabled);
            Assert.Contains("车辆类型不属于摩托车", form.Control<Label>("label1").Text);
        }

        [Theory]
        [InlineData("2001-01-01", "1", 6.0)]
        [InlineData("2003-01-01", "1", 5.5)]
        [InlineData("2003-01-01", "4", 4.5)]
        [InlineData("2008-01-01", "x", 4.0)]
        public void FilterPaperLimitFollowsTheBuildDateAndCylinders(string scrq, string qgs, double lzxz)
        {
            // The cases: 2001 with one cylinder gives 6.0, 2003 with one cylinder 5.5, 2003 with
            // four 4.5, and 2008 gives 4.0 even with a non-numeric cylinder count.
            Login("LZ", "柴油", scrq, "4", "N1", qgs);
            form.Call("Init_LzLimit");
            Assert.Equal(lzxz, form.Field<double>("lzxz"));
        }

        /// <summary>摩托车双怠速的读数（carinfor.sdsdata）</summary>
        private static carinfor.sdsdata Readings(string coLow, string hcLow, string co2Low, string coHigh = "0.5", string hcHigh = "100", string co2High = "13")
        {
            // Oxygen, λ and ambient values are fixed, so each case varies only CO, HC and CO2 at
            // low and high idle.
            return new carinfor.sdsdata { Co_low = coLow, Hc_low = hcLow, Co2_low = co2Low, Co_high = coHigh, Hc_high = hcHigh, Co2_high = co2High,
                O2_low = "1.0", O2_high = "0.8", λ_value = "1.02", Wd = "20", Sd = "50", Dqy = "101" };
        }

        private string JudgeIni()
        {
            StringBuilder sb = new StringBuilder(64);
            // PDJG in Judge.ini is the final verdict written for the LED display.
            ini.INIIO.GetPrivateProfileString("结果判定", "PDJG", "", sb, 64, @"C:\jcdatatxt\Judge.ini");
            return sb.ToString();
        }

        private bool Pd(carinfor.sdsdata data, out string lambda)
        {
            // Passed as the args array itself, so reflection writes the out parameter back into
            // args[1] after Invoke.
            object[] args = { data, null };
            bool ok = (bool)form.Call("sdsMResultPd", args);
            lambda = (string)args[1];
            return ok;
        }

        [Fact]
        public void MotorcycleResultIsCorrectedRoundedJudgedAndWrittenForTheLed()
        {
            Login("SDSM", "汽油", "2015-01-01", "4", "M2 两轮摩托车");
            form.Call("Init_SdsMLimit");
            string lambda;
            // 四冲程按CO+CO2=15修正：0.6*15/(0.6+11.4)=0.75 -> 修约0.8；HC 348 -> 修约350
            Assert.True(Pd(Readings("0.6", "348", "11.4", "0.5", "120", "14.5"), out lambda));
            // The SDS model the form fills while judging. The checks after the second call read
            // this same object, so they rely on the form updating it in place.
            SYS.Model.SDS sds = form.Field<SYS.Model.SDS>("sdsdata");
            Assert.Equal("0.75", sds.COLOWXXZ);
            Assert.Equal("0.8", sds.COLOWXYZ);
            Assert.Equal("350", sds.HCLOWXYZ);
            Assert.Equal("合格", sds.ZHPD);
            Assert.Equal("合格", JudgeIni());
            // Motorcycles get no λ text back.
            Assert.Equal("", lambda);
            // 高怠速HC 400 不低于限值400：不合格，LED文件写不合格
            Assert.False(Pd(Readings("0.6", "348", "11.4", "0.5", "400", "14.5"), out lambda));
            Assert.Equal("不合格", sds.HIGHPD);
            Assert.Equal("不合格", sds.ZHPD);
            Assert.Equal("不合格", JudgeIni());
        }

        [Fact]
        public void TwoStrokeMotorcycleIsCorrectedToTenAndOldOnesAreJudgedAtLowIdleOnly()
        {
            Login("SDSM", "汽油", "2002-01-01", "2", "M2 两轮摩托车");
            form.Call("Init_SdsMLimit");
            string lambda;
            // 二冲程按10修正：1.0*10/(1.0+7.0)=1.25；限值 8000/4.5，只判低怠速
            Assert.True(Pd(Readings("1.0", "5000", "7.0", "9.9", "9999", "1"), out lambda));
            SYS.Model.SDS sds = form.Field<SYS.Model.SDS>("sdsdata");
            Assert.Equal("1.25", sds.COLOWXXZ);
            // An old two-stroke is judged at low idle only: high-idle readings of 9.9 and 9999
            // leave the high-idle verdict and limit empty instead of failing the vehicle.
            Assert.Equal("", sds.HIGHPD);
            Assert.Equal("", sds.COHIGHXZ);
            Assert.Equal("合格", sds.LOWPD);
        }

        /// <summary>
        /// The six limit keys in the [限值] section, read in this order by CarIniLimits.
        /// </summary>
        private static readonly string[] Xz = { "Xz1", "Xz2", "Xz3", "Xz4", "Xz5", "Xz6" };

        private string[] CarIniLimits()
        {
            return Xz.Select(k => CarIni("限值", k)).ToArray();
        }

        [Fact]
        public void CarinfoIniHoldsEachMethodsLimitsInItsOrder()
        {
            Login("ASM");
            form.Call("Init_AsmLimit", "赣");
            // init_CarConfig writes the limits that the preceding Init_ call loaded, so the loader
            // must run first.
            form.Call("init_CarConfig");
            // ASM: hc5025, co5025, no5025, hc2540, co2540, no2540
            Assert.Equal(new[] { "22", "21", "23", "25", "24", "26" }.Select(double.Parse), CarIniLimits().Select(double.Parse));
            Login("SDS");
            form.Call("Init_SdsLimit", "赣");
            form.Call("init_CarConfig");
            // SDS: 高怠速CO、HC，低怠速CO、HC，λ下限、上限
            Assert.Equal(new[] { 3, 4, 1, 2, 0.95, 1.05 }, CarIniLimits().Select(double.Parse));
            Login("SDSM", "汽油", "2015-01-01", "4", "M2 两轮摩托车");
            form.Call("Init_SdsMLimit");
            form.Call("init_CarConfig");
            // A 2015 four-stroke two-wheeler is type 5 (CO 3.0, HC 400), written for both idles,
            // and the vehicle is marked as a motorcycle.
            Assert.Equal(new[] { 3.0, 400, 3.0, 400, 0.95, 1.05 }, CarIniLimits().Select(double.Parse));
            Assert.Equal("Y", CarIni("车辆信息", "ISMOTO"));
        }

        [Fact]
        public void CarinfoIniCodesFuelTurboMassAndOBDAndUsesNoCompensationOffline()
        {
            Login("VMAS", "天然气", obd: "无");
            // Set after Login, which always registers 自然吸气; turbocharging is coded as jqfs=1.
            carLogin.modelbj.JQFS = "涡轮增压";
            form.Call("Init_VmasLimit", "赣");
            form.Call("init_CarConfig");
            Assert.Equal("4", CarIni("车辆信息", "CarRlzl"));
            Assert.Equal("1", CarIni("车辆信息", "jqfs"));
            Assert.Equal("1850", CarIni("车辆信息", "CarZzl"));
            Assert.Equal("N", CarIni("车辆信息", "OBD"));
            Assert.False(form.Control<CheckBox>("checkBoxUseOBDData").Checked);
            // The network section is empty (offline), so compensation is switched off and each
            // coefficient is written as 1.
            Assert.Equal("N", CarIni("补偿系数", "ISUSE"));
            Assert.Equal(1, double.Parse(CarIni("补偿系数", "ASM_CO")));
            // VMAS writes 1 followed by DATA1..DATA3 of row 4 (41, 42, 43) and zeros in the last
            // two slots.
            Assert.Equal(new[] { 1, 41, 42, 43, 0.0, 0 }, CarIniLimits().Select(double.Parse));
            Login("ZYJS", "柴油");
            // Runs with no ZYJS loader call; only the fuel and OBD codes are checked here.
            form.Call("init_CarConfig");
            Assert.Equal("2", CarIni("车辆信息", "CarRlzl"));
            Assert.Equal("Y", CarIni("车辆信息", "OBD"));
        }
    }

    /// <summary>
    /// 以窗体自己的代码运行的检测窗体：Show 触发 startTest_Load，消息框与 InputLimit 由定时器关闭（InputLimit 中填入 typed）
    /// </summary>
    internal sealed class StartTestForm : IDisposable
    {
        /// <summary>
        /// The real form. The wrapper only adds dialog handling, reflection access and message
        /// pumping.
        /// </summary>
        public readonly startTest Form;
        /// <summary>
        /// Text of every message box the timer closed, in the order they appeared.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();
        public string Typed;
        /// <summary>
        /// Ticks every 100 ms while the form is alive, so modal message boxes and the limit prompt
        /// never block a test.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        private const BindingFlags Any = FormHarness.Any;

        public StartTestForm(bool show = true, string typed = "1.0")
        {
            Form = new startTest();
            // typed is captured here, so every InputLimit prompt during the form's life gets the
            // same answer.
            closer.Tick += (s, e) => CloseDialogs(typed);
            closer.Start();
            if (show)
            {
                Form.Show();
                // The condition is never true, so this just pumps messages for one second to let
                // startTest_Load and its dialogs run.
                WaitFor(() => false, 1);
            }
            else
            {
                // Reading Handle creates the native window, so controls and methods can be used
                // without Show and without the Load event.
                IntPtr handle = Form.Handle;
            }
        }

        private void CloseDialogs(string typed)
        {
            // Message boxes are matched by type name and closed after their text is recorded in
            // Boxes.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Boxes.Add(BoxText(box));
                box.Close();
            }
            foreach (InputLimit input in Application.OpenForms.OfType<InputLimit>().ToList())
            {
                // Fills the prompt with typed and confirms it, so the form receives the limit as
                // if it had been entered by hand.
                FormHarness.Field<TextBox>(input, "textBoxLimit").Text = typed;
                Typed = typed;
                FormHarness.Field<Button>(input, "buttonOK").PerformClick();
            }
        }

        public void Click(string button)
        {
            Control<Button>(button).PerformClick();
            // One DoEvents lets the click's immediate messages run; longer work is awaited with
            // WaitFor.
            Application.DoEvents();
        }

        public object Call(string method, params object[] args)
        {
            // Looks the method up with the harness's binding flags, so private loaders can be
            // called. Out parameters are written back into args.
            object r = typeof(startTest).GetMethod(method, Any).Invoke(Form, args);
            // Pumps messages for 0.3 s after the call so that timers and dialogs it triggered run
            // before the test checks the results.
            WaitFor(() => false, 0.3);
            return r;
        }

        public T Field<T>(string name)
        {
            return FormHarness.Field<T>(Form, name);
        }

        public T Control<T>(string name) where T : Control
        {
            return Field<T>(name);
        }

        /// <summary>处理窗体消息直到条件成立或超时</summary>
        public bool WaitFor(Func<bool> condition, double seconds = 30)
        {
            return FormHarness.WaitFor(condition, seconds);
        }

        public void Dispose()
        {
            // The timer is disposed first, so no tick runs against a form that is being torn down.
            closer.Dispose();
            if (!Form.IsDisposed) Form.Dispose();
        }
    }
}
