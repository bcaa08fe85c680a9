using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using exhaustDetect;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 窗体测试（自检、标定、记录、检测）共用的准备：工作目录、子程序替身、配置文件与 input.ini，
    /// 以及读取窗体私有成员、处理窗体消息、读取消息框文字与程序日志的方法
    /// </summary>
    internal static class FormHarness
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        internal static readonly string SubDir = Path.Combine(TestDir.Root, "D:/环保检测子程序2018");
        /// <summary>
        /// Static, so the install runs once per test process however many tests call Prepare; it is
        /// never reset.
        /// </summary>
        private static bool installed;

        /// <summary>工作目录、子程序替身（每次运行安装一次）与上次留下的结果文件</summary>
        internal static void Prepare()
        {
            TestDir.Enter();
            Directory.CreateDirectory(Path.Combine(TestDir.Root, "bk"));
            if (!installed)
            {
                // Runs SubProgram.exe from the test output directory under mono with --install and
                // the target directory. Both paths are quoted so that paths with spaces stay
                // single arguments, and UseShellExecute is false so mono is started directly.
                Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SubProgram.exe") + "\" --install \"" + SubDir + "\"") { UseShellExecute = false });
                p.WaitForExit();
                // A failed install fails the calling test here, and installed stays false, so the
                // next Prepare tries the install again.
                Assert.Equal(0, p.ExitCode);
                installed = true;
            }
            // 上次留下的结果、车辆文件与照片（Mono下为工作目录中名为 C:\jcdatatxt\…、.\capPic\… 的文件）
            foreach (string file in Directory.GetFiles(TestDir.Root).Where(f => Path.GetFileName(f).StartsWith("C:\\jcdatatxt\\") || Path.GetFileName(f).StartsWith(".\\capPic\\")))
                File.Delete(file);
            File.Delete(Path.Combine(SubDir, "input.ini"));
        }

        /// <summary>写测试的配置文件（本测试的检测站，程序设置另加 more），并像程序启动时那样载入 mainPanel 的静态状态</summary>
        internal static void Settings(string station, string net, string more = "")
        {
            // When net is empty, a section turning networking off is appended; otherwise net is
            // appended as given and must carry its own section header. more lands inside [程序设置],
            // so it should hold only keys of that section or start a new header itself.
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=" + station + "\n检测线编号=01\n"
                + "[程序设置]\nuseAppShell=Y\n子程序目录=D:/环保检测子程序2018\n" + more
                + (net == "" ? "[联网信息]\n是否联网=N\n" : net));
            // Reloaded after every write because these settings live in mainPanel statics shared
            // by all tests in the process.
            mainPanel.loadSettings();
            mainPanel.createNetClient();
        }

        /// <summary>写子程序替身的读数 input.ini</summary>
        internal static void Input(string text)
        {
            // Written as UTF-8 without a byte-order mark, so the file starts directly with the
            // given text.
            File.WriteAllText(Path.Combine(SubDir, "input.ini"), text, new UTF8Encoding(false));
        }

        /// <summary>记录的某个数据列等于 value</summary>
        internal static bool Holds(DataRow row, string value)
        {
            // Only columns whose names start with DATA are searched, compared by their string
            // form. A DBNull cell reads as an empty string, so a value of "" also matches empty
            // cells.
            return row.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("DATA")).Any(c => row[c].ToString() == value);
        }

        internal static string Today
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd"); }
        }

        private static string Log
        {
            // A relative path, resolved against the current directory each time it is read.
            get { return Path.Combine("log", DateTime.Now.ToString("yyyy-MM-dd") + ".txt"); }
        }

        /// <summary>今天的程序日志（平台替身写入其中）现在的长度</summary>
        internal static long LogLength()
        {
            // Returns 0 when no log exists yet, so LogFrom(0) later returns everything written
            // after this point.
            return File.Exists(Log) ? new FileInfo(Log).Length : 0;
        }

        /// <summary>今天的程序日志自 offset 起写入的内容</summary>
        internal static string LogFrom(long offset)
        {
            // FileShare.ReadWrite lets the log be read while the program still holds it open for
            // writing. Opening throws if no log has been created.
            using (FileStream stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The seek is in bytes, so offset should come from LogLength, which keeps it on a
                // character boundary of the UTF-8 text.
                stream.Seek(offset, SeekOrigin.Begin);
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }

        /// <summary>读取对象的（私有）字段</summary>
        internal static T Field<T>(object owner, string name)
        {
            // Looks the field up on the runtime type with Any. A private field declared only on a
            // base class is not found, and a missing name throws NullReferenceException.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        /// <summary>Mono 的消息框 MessageBoxForm 显示的文字</summary>
        internal static string BoxText(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", Any);
            // Falls back to the form's own Text when the type has no msgbox_text field.
            return text == null ? box.Text : (string)text.GetValue(box);
        }

        /// <summary>处理窗体消息直到条件成立或超时</summary>
        internal static bool WaitFor(Func<bool> condition, double seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            // Pumps messages before every check, so timers (including a FormDriver's closer) and
            // UI-thread callbacks run while waiting; the condition is polled about every 50 ms.
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(50);
            }
            // One last pump and check after the deadline, so a condition that became true during
            // the final sleep still returns true. With a condition that is always false, this
            // method is a message-pumping sleep of the given length.
            Application.DoEvents();
            return condition();
        }
    }

    /// <summary>打开着的窗体驱动；最近打开的那个关闭弹出的窗体（同时打开几个窗体时只由它记下）</summary>
    internal static class OpenDrivers
    {
        /// <summary>
        /// Drivers in opening order. The last entry is the only one whose timer closes dialogs, so
        /// nested drivers never both record the same box.
        /// </summary>
        public static readonly List<object> List = new List<object>();
    }

    /// <summary>
    /// 驱动一个窗体：显示它，按名称调用其处理方法并处理消息；弹出的消息框记下文字后关闭，
    /// 其他模态窗体交给 OnDialog 查看后关闭
    /// </summary>
    internal sealed class FormDriver<T> : IDisposable where T : Form
    {
        public readonly T Form;
        /// <summary>
        /// Texts of the message boxes closed by this driver, in the order its timer found them.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Called with each modal form that is not a message box, before that form is closed; when
        /// null, such forms are closed without inspection.
        /// </summary>
        public Action<Form> OnDialog;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's nested
        /// message loop. So a handler blocked in ShowDialog gets its dialog closed, and Call can
        /// return.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly double settle;
        private const BindingFlags Any = FormHarness.Any;

        /// <summary>settle：关闭前等待窗体的等待线程结束当前一轮的秒数</summary>
        public FormDriver(T form, double settle = 1.5)
        {
            // Registered before the timer starts and the form shows, so a dialog raised during
            // Show is already handled by this driver.
            OpenDrivers.List.Add(this);
            Form = form;
            this.settle = settle;
            closer.Tick += (s, e) => CloseDialogs();
            closer.Start();
            Form.Show();
            Application.DoEvents();
        }

        private void CloseDialogs()
        {
            if (OpenDrivers.List.Count == 0 || OpenDrivers.List[OpenDrivers.List.Count - 1] != this) return;
            // Snapshot taken with ToList because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToList())
            {
                if (box.GetType().Name == "MessageBoxForm")
                    Boxes.Add(FormHarness.BoxText(box));
                else if (OnDialog != null)
                    OnDialog(box);
                // Every dialog is closed, whether its text was recorded or it was handed to
                // OnDialog.
                box.Close();
            }
        }

        public void Call(string handler, EventArgs e = null)
        {
            // Handlers are called with the form as sender, and with EventArgs.Empty when e is
            // null. A missing name throws NullReferenceException, and an exception from the
            // handler arrives wrapped in TargetInvocationException.
            typeof(T).GetMethod(handler, Any).Invoke(Form, new object[] { Form, e ?? EventArgs.Empty });
            Application.DoEvents();
        }

        public TResult Invoke<TResult>(string method)
        {
            // Only works for methods without parameters.
            return (TResult)typeof(T).GetMethod(method, Any).Invoke(Form, new object[0]);
        }

        /// <summary>调用一个读取方法 bool X(string, out T)；读取失败时为 default</summary>
        public TResult Read<TResult>(string reader, string file)
        {
            object[] args = { file, null };
            // Reflection writes the out argument back into args[1], so it is read from the array
            // after the call.
            bool ok = (bool)typeof(T).GetMethod(reader, Any).Invoke(Form, args);
            return ok ? (TResult)args[1] : default(TResult);
        }

        public TResult Field<TResult>(string name)
        {
            return (TResult)typeof(T).GetField(name, Any).GetValue(Form);
        }

        public void SetField(string name, object value)
        {
            typeof(T).GetField(name, Any).SetValue(Form, value);
        }

        public TControl Control<TControl>(string name) where TControl : Control
        {
            return Field<TControl>(name);
        }

        public DataGridView Grid(string name)
        {
            return Field<DataGridView>(name);
        }

        /// <summary>第一列为 name 的行</summary>
        public int Row(DataGridView grid, string name)
        {
            // The first column is compared as a string, with null cells becoming empty. The first
            // matching row wins, and a missing row fails the test.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[0].Value) == name);
            Assert.True(row != null, "no row " + name + " in " + grid.Name);
            return row.Index;
        }

        /// <summary>像鼠标那样点击“选择”（自检表为“需检查”）列，只勾选给出的行，不给出则全不勾选</summary>
        public void Tick(DataGridView grid, params int[] rows)
        {
            // Column 6 is clicked only where its checked state differs from the wanted set, so the
            // result is exactly the given rows. Example with rows {2}: a checked row 0 is clicked
            // off, an unchecked row 2 is clicked on, and other unchecked rows are untouched. A
            // null cell counts as unchecked.
            foreach (DataGridViewRow r in grid.Rows)
                if (Convert.ToBoolean(r.Cells[6].Value) != rows.Contains(r.Index))
                    Click(grid, r.Index, 6);
            // 焦点离开表格（如点击按钮）时提交正在编辑的单元格
            grid.EndEdit();
        }

        /// <summary>鼠标在单元格中间按下、抬起（经表格自己的鼠标处理），必要时先滚动到该行</summary>
        public void Click(DataGridView grid, int row, int column)
        {
            // A row scrolled out of view has a zero-height display rectangle, so the grid is
            // scrolled to it and the rectangle is measured again.
            if (grid.GetCellDisplayRectangle(column, row, false).Height == 0)
                grid.FirstDisplayedScrollingRowIndex = row;
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // The grid's protected mouse methods are invoked in the order a real click produces
            // them, so its own hit-testing and check-box toggling run.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(handler, Any).Invoke(grid, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>处理窗体消息直到条件成立或超时</summary>
        public bool WaitFor(Func<bool> condition, double seconds = 30)
        {
            return FormHarness.WaitFor(condition, seconds);
        }

        public void Dispose()
        {
            FieldInfo running = typeof(T).GetField("_continue", Any);
            // Only forms with a _continue field have a waiting thread to stop; other forms close
            // at once.
            if (running != null)
            {
                // 等待线程结束当前一轮（每轮0.5秒，每个结果文件另加1秒），免得它读走下一个测试的结果文件；其间处理窗体消息
                running.SetValue(Form, false);
                // Pumps messages for settle seconds while the thread finishes its current round.
                WaitFor(() => false, settle);
            }
            closer.Stop();
            // Removed before closing, so the previous driver in the list takes over closing
            // dialogs.
            OpenDrivers.List.Remove(this);
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }
}
