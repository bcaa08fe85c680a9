/*
 * Runs one emission test by launching a separate test program and waiting for it to finish. The OK
 * handler maps the vehicle's test method to a program name, deletes any old result file, records
 * the start time, takes the first photos, and starts the program through appShell or from a fixed
 * folder. A background thread then polls for the result INI file. When the file appears, the
 * thread either handles a stop reason or reads the results by reflection into the method's model,
 * saves and uploads them, takes the end photos and closes the form. The handler copies the method
 * and report number into fields before the thread starts, and the thread switches on those copies.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ini;

namespace exhaustDetect
{
    public partial class startTest : Form
    {
        //稳态工况法限值
        double hc5025 = 0;
        double co5025 = 0;
        double no5025 = 0;
        double hc2540 = 0;
        double co2540 = 0;
        double no2540 = 0;
        //简易瞬态工况法限值
        double Limit_CO_BEBORE = 0;
        double Limit_HC_BEBORE = 0;
        double Limit_NO_BEBORE = 0;

        //跨线程调用委托
        public delegate void wtlsb(Label Msgowner, string Msgstr);
        public delegate void wtlp(Label Msgowner, Panel Msgfather);
        public delegate void wtlm(Label Msgowner, string Msgstr);
        public delegate void wtbe(Button button, bool buttonEnable);
        public delegate void exitwt();

        /// <summary>
        /// 检测程序结束时写出的结果文件：[检测结果]节，键为结果模型的字段名；提前退出时只有"停止原因"
        /// </summary>
        public const string resultPath = @"C:\jcdatatxt\检测结果.ini";

        /// <summary>
        /// 开始检测：按检测方法启动检测程序，并启动等待线程
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An unknown method returns before anything changes, so the button stays enabled and
            // no file is deleted; ZYJS and ZYJZ share one program.
            switch (carLogin.carbj.JCFF)
            {
                case "ASM":
                    exeName = "稳态工况法检测";
                    break;
                case "VMAS":
                    exeName = "简易瞬态工况法检测";
                    break;
                case "JZJS":
                    exeName = "加载减速法检测";
                    break;
                case "ZYJS":
                case "ZYJZ":
                    exeName = "自由加速法检测";
                    break;
                case "SDS":
                    exeName = "双怠速法检测";
                    break;
                case "SDSM":
                    exeName = "摩托车双怠速法检测";
                    break;
                default:
                    Msg(label1, panel4, carLogin.carbj.JCFF + "检测方法没有对应的检测程序");
                    return;
            }
            // Disabling the button stops a second click from launching another program and wait
            // thread; it is re-enabled only when the appShell launch fails.
            buttonOK.Enabled = false;
            // The wait thread reads these copies for the method and report number, but it still
            // takes CLID, CLHP and JYLSH straight from carLogin.carbj.
            thisjcff = carLogin.carbj.JCFF;
            jcbgbh = carLogin.carbj.JCBGBH;
            // The wait thread treats the file's mere existence as the end of the test, so a
            // leftover file would end the wait at once with stale results.
            if (File.Exists(resultPath)) File.Delete(resultPath);
            // The start time, starttime and CrucialTime0 all get the same instant.
            jcsj = DateTime.Now;
            starttime = jcsj;
            CrucialTime0 = jcsj;
            takePicture(frontpic1, backpic1);
            if (mainPanel.useAppShell)
            {
                // On failure no wait thread is started, and the user can press OK again.
                if (!appShell.appShell.Start(exeName + ".exe", ""))
                {
                    Msg(label1, panel4, "启动检测程序" + exeName + "失败");
                    buttonOK.Enabled = true;
                    return;
                }
            }
            else
                System.Diagnostics.Process.Start("D:\\环保检测子程序2018\\" + exeName + ".exe");
            INIIO.saveLogInf(carLogin.carbj.CLHP + "开始" + thisjcff + "检测，检测程序：" + exeName);
            Msg(label1, panel4, carLogin.carbj.CLHP + "正在检测，请等待检测程序结束");
            // Background, so this thread does not keep the process alive after the form closes.
            th_wait = new Thread(waitTestResult);
            th_wait.IsBackground = true;
            th_wait.Start();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            exitform();
        }

        /// <summary>
        /// 等待检测程序写出结果文件，读入结果、保存、上传，然后关闭窗体
        /// </summary>
        private void waitTestResult()
        {
            try
            {
                // Polls every 500 ms; once the form is disposed (for example after 退出) the thread
                // ends without reading any result.
                while (!File.Exists(resultPath))
                {
                    if (IsDisposed) return;
                    Thread.Sleep(500);
                }
                //结果文件出现后等待1秒，让检测程序写完
                Thread.Sleep(1000);
                // The end time is taken after the extra second, so it is at least one second after
                // the file appeared.
                jssj = DateTime.Now;
                CrucialTime1 = jssj;
                // A non-empty stop reason means the program quit early: processTestStop handles it
                // and nothing is saved, uploaded or photographed.
                string stopreason = readResultKey("停止原因");
                if (stopreason != "")
                {
                    processTestStop(stopreason);
                    exitform();
                    return;
                }
                string jcjg = "";
                bool saved = false;
                bool sent = false;
                // Both times use yyyy-MM-dd HH:mm:ss, and the same strings go into every model
                // below that gets them.
                string kssj = jcsj.ToString("yyyy-MM-dd HH:mm:ss");
                string jssjstr = jssj.ToString("yyyy-MM-dd HH:mm:ss");
                switch (thisjcff)
                {
                    case "ASM":
                        // readResult overwrites every public string member of the model, so the
                        // report number and times must be set after it, as they are here.
                        readResult(asmdata);
                        asmdata.JCBGBH = jcbgbh;
                        asmdata.JCKSSJ = kssj;
                        asmdata.JCJSSJ = jssjstr;
                        saved = asmdal.Save(carLogin.carbj.CLID, jcbgbh, asmdata);
                        sent = saveAsmResult2Net();
                        jcjg = asmdata.ZHPD;
                        break;
                    case "VMAS":
                        // The same result keys are read into both VMAS models; vmasdata is the one
                        // that is saved and judged.
                        readResult(vmasdata);
                        readResult(vmas_data);
                        saved = vmasdal.Save(carLogin.carbj.CLID, jcbgbh, vmasdata);
                        sent = saveVmasResult2Net();
                        jcjg = vmasdata.ZHPD;
                        break;
                    case "JZJS":
                        readResult(jzjsdata);
                        jzjsdata.JCBGBH = jcbgbh;
                        jzjsdata.JCKSSJ = kssj;
                        jzjsdata.JCJSSJ = jssjstr;
                        saved = jzjsdal.Save(carLogin.carbj.CLID, jcbgbh, jzjsdata);
                        sent = saveLugdownResult2Net();
                        jcjg = jzjsdata.ZHPD;
                        break;
                    case "ZYJS":
                    case "ZYJZ":
                        readResult(zyjsdata);
                        zyjsdata.JCBGBH = jcbgbh;
                        zyjsdata.JCKSSJ = kssj;
                        zyjsdata.JCJSSJ = jssjstr;
                        saved = zyjsdal.Save(carLogin.carbj.CLID, jcbgbh, zyjsdata);
                        sent = saveBtgResult2Net();
                        jcjg = zyjsdata.ZHPD;
                        break;
                    case "SDS":
                        readResult(sdsdata);
                        sdsdata.CLID = carLogin.carbj.CLID;
                        sdsdata.CLPH = carLogin.carbj.CLHP;
                        sdsdata.JYLSH = carLogin.carbj.JYLSH;
                        sdsdata.JCBGBH = jcbgbh;
                        sdsdata.JCKSSJ = kssj;
                        sdsdata.JCJSSJ = jssjstr;
                        saved = sdsdal.Save(carLogin.carbj.CLID, jcbgbh, sdsdata);
                        sent = saveSdsResutl2Net();
                        jcjg = sdsdata.ZHPD;
                        break;
                    case "SDSM":
                        // The keys are read into sds_data for sdsMResultPd, but the model that is
                        // saved and judged is sdsdata.
                        string nhlambdapd;
                        readResult(sds_data);
                        sdsMResultPd(sds_data, out nhlambdapd);
                        sdsdata.JCBGBH = jcbgbh;
                        sdsdata.JCKSSJ = kssj;
                        sdsdata.JCJSSJ = jssjstr;
                        saved = sdsdal.Save(carLogin.carbj.CLID, jcbgbh, sdsdata);
                        sent = saveSdsMResutl2Net();
                        jcjg = sdsdata.ZHPD;
                        break;
                }
                // A failed save or upload is only logged; the photos, message and closing still
                // happen.
                INIIO.saveLogInf(carLogin.carbj.CLHP + "检测结束：" + jcjg + "，保存" + (saved ? "成功" : "失败") + "，结果上传" + (sent ? "成功" : "失败"));
                // The second photo pair is sent together with the overall judgement.
                takePicture(frontpic2, backpic2);
                sendPicture(jcjg);
                Msg(label1, panel4, carLogin.carbj.CLHP + "检测结束：" + jcjg);
                exitform();
            }
            catch (Exception er)
            {
                // After an exception the form is not closed, and the message stays on the title
                // label.
                INIIO.saveLogInf("处理检测结果出错：" + er.Message);
                Msg(label1, panel4, "处理检测结果出错：" + er.Message);
            }
        }

        /// <summary>
        /// 前后摄像头各拍一张检测过程照片
        /// </summary>
        private void takePicture(string frontpic, string backpic)
        {
            // Without cameras no photo is taken, and the file names are ignored.
            if (!mainPanel.iscameraused) return;
            mainPanel.capturecontrol.capturePicture(1, frontpic);
            mainPanel.capturecontrol.capturePicture(2, backpic);
        }

        /// <summary>
        /// 读结果文件[检测结果]节中的一个键，没有时为空
        /// </summary>
        private string readResultKey(string key)
        {
            // Each call builds a new iniSection on the result file, and trimming makes a
            // whitespace-only stop reason count as none.
            return new iniSection(resultPath, "检测结果").text(key).Trim();
        }

        /// <summary>
        /// 把结果文件[检测结果]节中与模型字段同名的键读入模型的字符串字段
        /// </summary>
        private void readResult(object model)
        {
            // Only string fields are filled, each from the key with the same name (ZHPD from key
            // ZHPD); every such field is overwritten, even when its key is absent.
            foreach (FieldInfo field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (field.FieldType == typeof(string)) field.SetValue(model, readResultKey(field.Name));
            // Properties are filled the same way, but read-only ones and non-string ones are
            // skipped.
            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.PropertyType == typeof(string) && property.CanWrite) property.SetValue(model, readResultKey(property.Name), null);
        }
    }
}
