/*
 * Sends the outcome of an exhaust test from the startTest form to outside consumers. A verdict
 * line goes to a fixed INI file. Captured front and rear photos are base64-encoded by PushTxt and
 * pushed through the regional client that matches mainPanel.NetMode. Vehicle and equipment details
 * are copied into the shared mainPanel.netregcarwait object, and each test method has a
 * save...2Net method that copies the form's measured data into its own result object, counting
 * success only when that object's write call returns "成功". The upload and save methods read form
 * state such as carLogin.carbj and the per-method data fields, so they must run after that state
 * is filled.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using VeltaDex;
using ZalriRel;
using Dynamometer;
using TelriBex;
using MiraVio;
using JjWebClient;
using HnWebClient;
using HenanWebClient;
using WfWebClient;
using ZYWebClient;
using DlWebClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HhzWebClient;
using JxWebClient;
using AhWebClient;
using NeusoftUtil;
using EzWebClient;
using ini;
using SYS_DAL;
using SYS.Model;
using carinfor;
using CapturePicture;


namespace exhaustDetect
{
    public partial class startTest : Form
    {
        #region 公共方法
        /// <summary>
        /// 写联网结果值到ini文件
        /// </summary>
        /// <param name="pdjg">布尔型 判定结果</param>
        private void WriteResultForLed(string clid, bool pdjg)
        {
            // Records the vehicle id and a pass or fail text for a display to pick up. Both keys
            // go to section 结果判定 of C:\jcdatatxt\Judge.ini, and a later call overwrites the values
            // of an earlier one.
            try
            {
                INIIO.WritePrivateProfileString("结果判定", "CLID", clid, "C:\\jcdatatxt\\Judge.ini");
                // true is written as 合格 and false as 不合格, so PDJG always holds one of exactly
                // these two strings.
                INIIO.WritePrivateProfileString("结果判定", "PDJG", pdjg ? "合格" : "不合格", "C:\\jcdatatxt\\Judge.ini");

            }
            catch (Exception)
            {

                // Rethrows unchanged, so any failure of either INI write reaches the caller; the
                // try block adds no handling of its own.
                throw;
            }

        }
        /// <summary>
        /// txt转化方法
        /// </summary>
        /// <param name="url">源文件路径</param>
        /// <returns></returns>
        private string PushTxt(string url)
        {

                //读取文件
                using (FileStream readStream = new FileStream(url, FileMode.Open, FileAccess.Read))
                {
                    // Returns the file's bytes as a base64 string, or an empty string when the
                    // file is zero bytes long or reading it fails. Opening the stream sits outside
                    // the try, so a missing or locked file throws to the caller instead of
                    // yielding "".
                    int length = (int)readStream.Length;  //获取流的长度
                    if (length > 0)
                    {
                        try
                        {
                            // The stream is used only for the length check; the content is read
                            // again in full through File.ReadAllBytes. For example, a 3-byte file
                            // becomes a 4-character base64 string.
                            string encode = Convert.ToBase64String(File.ReadAllBytes(url));
                            return encode;
                        }
                        catch
                        {
                            // Any read or encoding error is turned into an empty string, which the
                            // upload calls then send as the image content.
                            return "";
                        }
                    }
                    else return "";  //如果文件大小为0kb，则直接return
                }

        }
        /// <summary>
        /// 图片自动缩放
        /// </summary>
        /// <param name="initimage">初始化image对象</param>
        /// <param name="targetwidth">设置目标X大小</param>
        /// <param name="targetheight">设置目标Y大小</param>
        /// <returns></returns>
        public Image zoomauto(Image initimage, double targetwidth, double targetheight)
        {
            //若图片大小小于目标大小，则直接返回原图
            if (initimage.Width <= targetwidth && initimage.Height <= targetheight)
            {
                // The caller gets back the very same Image instance, not a copy, and it is not
                // disposed on this path.
                return initimage;
            }
            else
            {
                // Starts from the original size, so a side that is not chosen for scaling keeps
                // its value.
                double newzoomwidth = initimage.Width;
                double newzoomheight = initimage.Height;

                // The longer side decides the scale. Landscape and square images are fitted to
                // targetwidth and portrait ones to targetheight, with the other side scaled by the
                // same ratio to keep the aspect. Example: 1000x600 with target 500x300 gives ratio
                // 0.5 and a 500x300 result.
                if (initimage.Width > initimage.Height || initimage.Width == initimage.Height)
                {
                    if (initimage.Width > targetwidth)
                    {
                        newzoomwidth = targetwidth;
                        // The (int) casts below truncate fractions. For example, 1000x333 fitted
                        // to width 500 gives height 166.5 and a 166-pixel-high bitmap.
                        newzoomheight = initimage.Height * (targetwidth / initimage.Width);
                    }
                }
                else
                {
                    if (initimage.Height > targetheight)
                    {
                        newzoomheight = targetheight;
                        // Example: 400x800 with target 500x300 takes this branch with ratio
                        // 300/800 = 0.375, giving 150x300.
                        newzoomwidth = initimage.Width * (targetheight / initimage.Height);
                    }
                }
                //新建一个缩小后的图片
                Image newimage = new System.Drawing.Bitmap((int)newzoomwidth, (int)newzoomheight);
                //新建一个画板
                Graphics newg = Graphics.FromImage(newimage);
                //设置质量
                newg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                newg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                //置背景色
                newg.Clear(Color.White);
                //画图
                newg.DrawImage(initimage, new Rectangle(0, 0, newimage.Width, newimage.Height), new Rectangle(0, 0, initimage.Width, initimage.Height), GraphicsUnit.Pixel);
                // The source image is disposed here, so on the shrinking path the caller must not
                // use initimage afterwards; only the returned bitmap stays valid.
                initimage.Dispose();
                newg.Dispose();
                return newimage;
            }
        }

        /// <summary>
        /// Uploads the test photos to the platform selected by mainPanel.NetMode. jcjg goes to the
        /// 南华 V3.01 call and into its failure message as a number. Each regional block is a
        /// separate if, and most failures are logged rather than thrown, so one bad upload does not
        /// stop the rest.
        /// </summary>
        private void sendPicture(string jcjg)
        {
            Hashtable htbl = new Hashtable();
            string resultCode = null;
            string resultMsg = null;
            // filenames and sctypes are parallel arrays: filenames[i] is sent with type
            // sctypes[i]. The first five go out as front (前) and the last five as rear (后), so
            // both arrays must keep the same length and order.
            string[] filenames = { frontpic1, frontpic2, frontpic3, frontpic4, frontpic5, backpic1, backpic2, backpic3, backpic4, backpic5 };
            string[] sctypes = { "前", "前", "前", "前", "前", "后", "后", "后", "后", "后" };
            // Running index into sctypes that keeps step with the foreach below.
            int sjcs = 0;


            #region 红河州发照片信息
            // This platform needs both frontpic2 and backpic2. If either is missing, nothing is
            // sent and nothing is logged.
            if (mainPanel.NetMode == "红河州联网")
            {
                if (File.Exists(frontpic2) && File.Exists(backpic2))
                {
                    htbl.Clear();
                    htbl.Add("jcdjbm", carLogin.carbj.JCBGBH);
                    htbl.Add("h_image", PushTxt(frontpic2));
                    htbl.Add("e_image", PushTxt(backpic2));
                    htbl.Add("create_date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    try
                    {
                        if (mainPanel.hhzinterface.uploadJsonObject(htbl, HhzWebClient.Hhzclient.DATALX.JGTJ_PHOTO, out resultCode, out resultMsg))     //发送过程照片记录
                        {
                            INIIO.saveLogInf("上传照片信息至联网平台成功");
                        }
                        else
                        {
                            // When the failure message contains "already exists", the same table
                            // is sent a second time with the same data type, and that outcome is
                            // logged as an update. Any other failure is logged once with its code
                            // and message.
                            if (resultMsg.Contains("already exists"))      //更新命令
                            {
                                if (mainPanel.hhzinterface.uploadJsonObject(htbl, HhzWebClient.Hhzclient.DATALX.JGTJ_PHOTO, out resultCode, out resultMsg))     //更新命令
                                {
                                    INIIO.saveLogInf("更新照片信息至联网平台成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("更新照片信息至联网平台失败:code=" + resultCode + ",msg=" + resultMsg);
                                }
                            }
                            else
                            {
                                INIIO.saveLogInf("上传照片信息至联网平台失败:code=" + resultCode + ",msg=" + resultMsg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches exceptions from either attempt, so a throwing client only
                        // produces a log line.
                        INIIO.saveLogInf("上传或更新照片信息至联网平台发生异常:" + ex.Message);
                    }
                }
            }
            #endregion

            #region 南华v3.0发照片信息
            // Only backpic2 is sent on this platform. A missing file is logged rather than shown
            // to the user.
            if (mainPanel.NetMode == "南华联网V301")
            {
                if (File.Exists(backpic2))
                {
                    try
                    {
                        // Starts at 1, so success needs both a true return and the client setting
                        // Back_Code to 0. A true return that leaves the code unchanged still
                        // counts as failure.
                        int Back_Code = 1;
                        string BackErrorInf = "";
                        if (mainPanel.nhinterface_new.SendPhoto(carLogin.carbj.JYLSH, jcjg, PushTxt(backpic2), ref Back_Code, ref BackErrorInf) && Back_Code == 0)
                        {
                            INIIO.saveLogInf("南华联网V3.0上传照片信息至联网平台成功");
                        }
                        else
                        {
                            // Unlike the other platforms, a failure here also shows a modal
                            // MessageBox, which blocks the calling thread until the operator
                            // closes it.
                            MessageBox.Show("照片(编号:" + jcjg + ")发送失败：" + BackErrorInf);
                            INIIO.saveLogInf("南华联网V3.0上传照片信息至联网平台失败：" + "Back_Code:" + Back_Code.ToString() + "|BackErrorInf:" + BackErrorInf);
                        }
                    }
                    catch (Exception ex)
                    {
                        INIIO.saveLogInf("南华联网V3.0上传照片信息至联网平台出错：" + ex.Message);
                    }
                }
                else
                {
                    INIIO.saveLogInf("南华联网V3.0待上传照片不存在：" + backpic2);
                }
            }
            #endregion

            #region 江西上饶发照片信息
            // Sends frontpic1 with type "1" and backpic1 with type "2", named from JYLSH plus
            // _front.jpg or _back.jpg. Each photo is tried on its own, so a failure of the first
            // does not skip the second.
            if (mainPanel.NetMode == "江西上饶联网")
            {
                //发第一张图片(前图)
                if (File.Exists(frontpic1))
                {
                    try
                    {
                        if (mainPanel.jxsr_web_control.UploadPhoto(carLogin.carbj.JYLSH,
                                        carLogin.carbj.JYLSH + "_front.jpg",
                                        "1",
                                        PushTxt(frontpic1)
                                        ))
                            INIIO.saveLogInf("上饶上传前照至联网平台成功");
                        else
                            INIIO.saveLogInf("上饶上传前照至联网平台失败");
                    }
                    catch (Exception ex)
                    {
                        INIIO.saveLogInf("上饶上传前照至联网平台出错：" + ex.Message);
                    }

                }
                else
                {
                    INIIO.saveLogInf("南华联网V3.0待上传照片不存在：" + frontpic1);
                }
                //发第二张图片(后图)
                if (File.Exists(backpic1))
                {
                    try
                    {
                        if (mainPanel.jxsr_web_control.UploadPhoto(carLogin.carbj.JYLSH,
                            carLogin.carbj.JYLSH + "_back.jpg",
                            "2",
                            PushTxt(backpic1)
                            ))
                            INIIO.saveLogInf("上饶上传后照至联网平台成功");
                        else
                            INIIO.saveLogInf("上饶上传后照至联网平台失败");
                    }
                    catch (Exception ex)
                    {
                        INIIO.saveLogInf("上饶上传后照至联网平台出错：" + ex.Message);
                    }
                }
                else
                {
                    INIIO.saveLogInf("南华联网V3.0待上传照片不存在：" + backpic1);
                }
            }
            #endregion

            #region 检测过程拍照(已测试成功，大理，鄂州)

            // Visits all ten paths but sends only files that exist, and only when
            // mainPanel.isNetUsed is set and the mode is 大理联网 or 鄂州联网. In other modes the loop
            // does nothing.
            foreach (string filename in filenames)
            {
                string sctype = sctypes[sjcs];
                // Advances before the existence check, so a skipped file still consumes its slot
                // and later files keep their front or rear type.
                sjcs++;

                if (File.Exists(filename))
                {
                    if (mainPanel.isNetUsed)
                    {
                        #region 大理联网

                        if (mainPanel.NetMode == "大理联网")
                        {
                            try
                            {
                                // Image.FromFile keeps the source file open until the image is
                                // disposed, which is why both images are released in the finally
                                // before the saved copy is read.
                                Image img = Image.FromFile(filename);
                                Image tempimg = null;
                                string filepath;
                                bool bRtn = true;
                                try
                                {
                                    // The frame is reduced through ImageProcess.zoomauto with
                                    // limits 500 by 300 and written to the fixed relative path
                                    // capPic\demo1.jpg. Each pass overwrites the previous pass's
                                    // copy, so the send must follow the save within the same pass.
                                    tempimg = ImageProcess.zoomauto(img, 500.0, 300.0, 50);
                                    filepath = "capPic\\demo1.jpg";
                                    tempimg.Save(filepath);
                                }
                                finally
                                {
                                    if (tempimg != null) tempimg.Dispose();
                                    img.Dispose();
                                }
                                // Sends the reduced copy, not the original file.
                                if (!mainPanel.daliinterface.sendTestPicture(carLogin.carbj, PushTxt(filepath), ref resultCode, ref resultMsg))
                                {
                                    INIIO.saveLogInf("发送" + filename + "失败, code" + resultCode + ",msg:" + resultMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送" + filename + "成功");
                                }
                            }
                            catch
                            {
                                // Any exception in the block above, whether from loading,
                                // shrinking, saving or sending, lands here, and the original
                                // full-size file is sent instead. An exception from this second
                                // send is not caught here.
                                if (!mainPanel.daliinterface.sendTestPicture(carLogin.carbj, PushTxt(filename), ref resultCode, ref resultMsg))
                                {
                                    INIIO.saveLogInf("发送" + filename + "失败, code" + resultCode + ",msg:" + resultMsg);
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送" + filename + "成功");
                                }
                            }
                        }

                        #endregion
                        #region 鄂州联网
                        else if (mainPanel.NetMode == "鄂州联网")
                        {
                            try
                            {
                                // JCBGBH fills two positions, stationid and lineid are combined
                                // with + into one argument, the type is the 前 or 后 taken from
                                // sctypes, and the time has no separators (yyyyMMddHHmmss).
                                DetProcessPic request = new DetProcessPic(
                                    carLogin.carbj.JCBGBH, carLogin.carbj.JCBGBH,
                                    mainPanel.stationid + mainPanel.lineid,
                                    sctype,
                                    mainPanel.stationid, DateTime.Now.ToString("yyyyMMddHHmmss"),
                                    PushTxt(filename)
                                    );
                                // Only failures are logged; a successful upload leaves no log
                                // entry.
                                if (!mainPanel.ezinterface.uploadDetPicture(request, out resultCode, out resultMsg))
                                {
                                    INIIO.saveLogInf("发送检测过程照片命令失败,code" + resultCode + ",msg:" + resultMsg);
                                }
                            }
                            catch (Exception ex)
                            {
                                INIIO.saveLogInf("发送检测过程照片命令发生异常:" + ex.Message);
                            }
                        }
                        #endregion
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// 多线程强制退出
        /// </summary>
        private void exitform()
        {
            // BeginInvoke queues exitthis on the thread that owns the form and returns at once.
            // Worker threads can therefore request closing without touching the form directly or
            // waiting for it to close.
            this.BeginInvoke(new exitwt(exitthis));
        }
        private void exitthis()
        {
            // Runs on the UI thread, where Close raises the form's normal closing events.
            this.Close();
        }
        #endregion

        #region APP

        private bool IsProcessStarted(string processName)
        {
            // GetProcessesByName matches the name without the .exe extension and returns an empty
            // array when no such process runs. Any count of one or more gives true.
            Process[] temp = Process.GetProcessesByName(processName);

            if (temp.Length != 0)
                return true;
            else
                return false;
        }

        #endregion


        #region 联网结果发送

        /// <summary>
        /// 发送待检车辆信息到联网
        /// </summary>
        private bool regCarWait2Net(CARINF model, CARATWAIT modelwait)
        {
            // Copies vehicle data from model, queue data from modelwait and equipment data from
            // mainPanel.equipmodel into the shared mainPanel.netregcarwait object, then writes it.
            // The object is reused between calls, so a field not assigned here keeps whatever an
            // earlier call left. Any exception, including a failed parse of the method ID, is
            // logged and returns false.
            try
            {
                mainPanel.netregcarwait.JCBGBH = modelwait.JCBGBH;
                mainPanel.netregcarwait.JCGWH = modelwait.JCGWH;
                mainPanel.netregcarwait.JCZBH = modelwait.JCZBH;
                // Dates are formatted here: JCRQ includes the time, while CCDJRQ and CCRQ below
                // use yyyy-MM-dd only.
                mainPanel.netregcarwait.JCRQ = modelwait.JCRQ.ToString("yyyy-MM-dd HH:mm:ss");
                mainPanel.netregcarwait.JCLB = model.JCLB;
                mainPanel.netregcarwait.JCLRY = modelwait.DLY;
                mainPanel.netregcarwait.JCCZY = modelwait.CZY;
                mainPanel.netregcarwait.JCJSY = modelwait.JSY;
                mainPanel.netregcarwait.CPHM = modelwait.CLHP;
                mainPanel.netregcarwait.CLZL = model.CLZL;
                mainPanel.netregcarwait.CLLX = model.CLLX;
                // HPZL, DCZZ and DPXH are always sent as empty strings.
                mainPanel.netregcarwait.HPZL = "";
                mainPanel.netregcarwait.CZMC = model.CZ;
                mainPanel.netregcarwait.LXDZ = model.CZDZ;
                mainPanel.netregcarwait.LXDH = model.LXDH;
                mainPanel.netregcarwait.CPMC = model.PP;
                mainPanel.netregcarwait.CPXH = model.XH;
                mainPanel.netregcarwait.SYXZ = model.SYXZ;
                mainPanel.netregcarwait.CLSBM = model.CLSBM;
                mainPanel.netregcarwait.CLSCQY = model.SCQY;
                mainPanel.netregcarwait.ZDZZL = model.ZZL;
                mainPanel.netregcarwait.JZZL = model.JZZL;
                mainPanel.netregcarwait.CCDJRQ = model.ZCRQ.ToString("yyyy-MM-dd");
                mainPanel.netregcarwait.CCRQ = model.SCRQ.ToString("yyyy-MM-dd");
                mainPanel.netregcarwait.DCZZ = "";
                mainPanel.netregcarwait.DPXH = "";
                mainPanel.netregcarwait.QDFS = model.QDXS;
                mainPanel.netregcarwait.QDLTQY = model.QDLTQY;
                mainPanel.netregcarwait.BSQXS = model.BSQXS;
                mainPanel.netregcarwait.DWS = model.DWS;
                mainPanel.netregcarwait.FDJXH = model.FDJXH;
                mainPanel.netregcarwait.FDJSCQY = model.FDJSCQY;
                mainPanel.netregcarwait.QGS = model.QGS;
                mainPanel.netregcarwait.FDJPL = model.FDJPL;
                mainPanel.netregcarwait.RYXS = model.GYFS;
                mainPanel.netregcarwait.RYGG = model.RLZL;
                mainPanel.netregcarwait.LJXSLC = modelwait.XSLC;
                mainPanel.netregcarwait.CHZHQ = model.JHZZ;
                mainPanel.netregcarwait.JQFS = model.JQFS;
                // PQHCLZZ takes the value just assigned to CHZHQ, so this line must stay after the
                // CHZHQ assignment.
                mainPanel.netregcarwait.PQHCLZZ = mainPanel.netregcarwait.CHZHQ;
                mainPanel.netregcarwait.RYPH = model.RYPH;
                mainPanel.netregcarwait.SFCJ = modelwait.SFCJ;
                mainPanel.netregcarwait.JCCS = modelwait.JCCS;
                mainPanel.netregcarwait.SFWDZR = model.SFWDZR;
                mainPanel.netregcarwait.SFYQBF = model.SFYQBF;
                mainPanel.netregcarwait.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                mainPanel.netregcarwait.SJCYS = model.HDZK;
                // SBRZBM and SBXH both receive equipmodel.SBXH.
                mainPanel.netregcarwait.SBRZBM = mainPanel.equipmodel.SBXH;
                mainPanel.netregcarwait.SBMC = mainPanel.equipmodel.SBMC;
                mainPanel.netregcarwait.SBXH = mainPanel.equipmodel.SBXH;
                mainPanel.netregcarwait.SBZZC = mainPanel.equipmodel.SBZZC;
                mainPanel.netregcarwait.DPCGJ = mainPanel.equipmodel.CGJXH;
                mainPanel.netregcarwait.PQFXY = mainPanel.equipmodel.FXYXH;
                mainPanel.netregcarwait.LLJ = mainPanel.equipmodel.LLJXH;
                mainPanel.netregcarwait.SSXQ = model.SSXQ;
                mainPanel.netregcarwait.JCFS = model.JCFS;
                mainPanel.netregcarwait.SFCS = modelwait.SFCS;
                mainPanel.netregcarwait.FDJEDZS = model.EDZS;
                mainPanel.netregcarwait.FDJEDGL = model.EDGL;
                mainPanel.netregcarwait.ECRYPT = modelwait.ECRYPT;
                mainPanel.netregcarwait.BGJCFFYY = modelwait.BGJCFFYY;
                mainPanel.netregcarwait.JYLSH = modelwait.JYLSH;
                mainPanel.netregcarwait.GYXTXS = modelwait.GYXTXS;
                mainPanel.netregcarwait.SFLJ = modelwait.SFLJ;
                mainPanel.netregcarwait.FWLX = modelwait.FWLX;
                mainPanel.netregcarwait.ICCardNo = modelwait.ICCARDNO;
                mainPanel.netregcarwait.ZBZL = model.ZBZL;
                mainPanel.netregcarwait.DPFS = modelwait.DPFS;
                mainPanel.netregcarwait.OBD = model.OBD;
                mainPanel.netregcarwait.DKGYYB = model.DKGYYB;
                mainPanel.netregcarwait.DLSP = model.DLSP;
                mainPanel.netregcarwait.CHZZ = model.CHZZ;
                string resultMsg = "";
                // The test method decides the integer passed to writenetRegCarWait. "SDSM" maps
                // straight to 3. Any other JCFF is looked up as the ID of its 检测方法 combo-box item
                // and parsed with Int32.Parse, which throws on a non-numeric ID; the catch below
                // handles that.
                if(modelwait.JCFF == "SDSM")
                    resultMsg = mainPanel.netregcarwait.writenetRegCarWait(3);
                else
                    resultMsg = mainPanel.netregcarwait.writenetRegCarWait(Int32.Parse(mainPanel.logininfcontrol.getComBoBoxItemsID("检测方法", modelwait.JCFF)));
                // Success is an exact match on the text "成功"; every other reply is logged as the
                // failure reason and gives false.
                if (resultMsg == "成功")
                {
                    INIIO.saveLogInf("regCarWait2Net()成功");
                    return true;
                }
                else
                {
                    INIIO.saveLogInf("regCarWait2Net()失败：" + resultMsg);
                    return false;
                }
            }
            catch (Exception e11)
            {
                INIIO.saveLogInf("regCarWait2Net()异常：" + e11.Message);
                return false;
            }
        }
        /// <summary>
        /// 上传扭矩功率法结果
        /// </summary>
        private bool saveLugdownResult2Net()
        {
            // Copies jzjsdata into a fresh JZJSresultData and reports success only when
            // writeJZJSresultData returns "成功". There is no try/catch, so exceptions go to the
            // caller. Unlike the other result methods, SynchDate comes from jzjsdata rather than
            // the current time.
            JZJSresultData jzjsresultData = new JZJSresultData();
            jzjsresultData.JCBGBH = jzjsdata.JCBGBH;
            jzjsresultData.WD = jzjsdata.WD;
            jzjsresultData.XDSD = jzjsdata.SD;
            jzjsresultData.DQY = jzjsdata.DQY;
            jzjsresultData.VELMAXHP = jzjsdata.VELMAXHP;
            jzjsresultData.VELMAXHPZS = jzjsdata.VELMAXHPZS;
            jzjsresultData.ZDLBGL = jzjsdata.MAXLBGL;
            jzjsresultData.ZDLBGLXZ = jzjsdata.GLXZ;
            jzjsresultData.ZDLBGLPDJG = jzjsdata.GLPD;
            // HK, NK and EK are sent as the 100, 90 and 80 readings respectively.
            jzjsresultData.VELMAXHPYDZ100 = jzjsdata.HK;
            jzjsresultData.VELMAXHPYDZ90 = jzjsdata.NK;
            jzjsresultData.VELMAXHPYDZ80 = jzjsdata.EK;
            jzjsresultData.YDXZ = jzjsdata.YDXZ;
            // The combined verdict is 不合格 if any of the three verdicts is exactly 不合格, otherwise
            // 合格. For example, 合格, 不合格, 合格 gives 不合格, while empty text in all three still gives
            // 合格.
            jzjsresultData.YDPDJG = (jzjsdata.HKPD == "不合格" || jzjsdata.NKPD == "不合格" || jzjsdata.EKPD == "不合格") ? "不合格" : "合格";
            jzjsresultData.PDJG = jzjsdata.ZHPD;
            jzjsresultData.SHY = jzjsdata.SHY;
            jzjsresultData.SynchDate = jzjsdata.SynchDate;
            jzjsresultData.YW = jzjsdata.YW;
            jzjsresultData.FDJEDZSSX = jzjsdata.RATEREVUP;
            jzjsresultData.FDJEDZSXX = jzjsdata.RATEREVDOWN;
            jzjsresultData.JCKSSJ = jzjsdata.JCKSSJ;
            jzjsresultData.JCJSSJ = jzjsdata.JCJSSJ;

            return jzjsresultData.writeJZJSresultData() == "成功";
        }
        /// <summary>
        /// 上传ASM结果
        /// </summary>
        private bool saveAsmResult2Net()
        {
            // Copies asmdata into a new ASMresultData for both the 5025 and 2540 phases.
            // FDJZS5025, FDJYW5025, their 2540 pair and YW are always sent empty, and SynchDate is
            // the current time with milliseconds.
            ASMresultData asmresultData = new ASMresultData();
            asmresultData.JCBGBH = asmdata.JCBGBH;
            asmresultData.WD = asmdata.WD;
            asmresultData.XDSD = asmdata.SD;
            asmresultData.DQY = asmdata.DQY;
            asmresultData.HC5025XZ = asmdata.HC25XZ;
            asmresultData.HC5025CLZ = asmdata.HC25CLZ;
            asmresultData.HC5025PDJG = asmdata.HC25PD;
            asmresultData.CO5025XZ = asmdata.CO25XZ;
            asmresultData.CO5025CLZ = asmdata.CO25CLZ;
            asmresultData.CO5025PDJG = asmdata.CO25PD;
            asmresultData.NO5025CLZ = asmdata.NOX25CLZ;
            asmresultData.NO5025XZ = asmdata.NOX25XZ;
            asmresultData.NO5025PDJG = asmdata.NOX25PD;
            asmresultData.FDJZS5025 = "";
            asmresultData.FDJYW5025 = "";
            asmresultData.HC2540CLZ = asmdata.HC40CLZ;
            asmresultData.HC2540PDJG = asmdata.HC40PD;
            asmresultData.HC2540XZ = asmdata.HC40XZ;
            asmresultData.NO2540XZ = asmdata.NOX40XZ;
            asmresultData.NO2540CLZ = asmdata.NOX40CLZ;
            asmresultData.NO2540PDJG = asmdata.NOX40PD;
            asmresultData.CO2540XZ = asmdata.CO40XZ;
            asmresultData.CO2540CLZ = asmdata.CO40CLZ;
            asmresultData.CO2540PDJG = asmdata.CO40PD;
            asmresultData.FDJZS2540 = "";
            asmresultData.FDJYW2540 = "";
            asmresultData.PDJG = asmdata.ZHPD;
            asmresultData.SHY = asmdata.SHY;
            asmresultData.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            asmresultData.YW = "";
            asmresultData.JCKSSJ = asmdata.JCKSSJ;
            asmresultData.JCJSSJ = asmdata.JCJSSJ;
            asmresultData.KSTG5025 = asmdata.Kstg5025;
            asmresultData.KSTG2540 = asmdata.Kstg2540;
            // Success only when writeASMresultData returns exactly "成功"; exceptions are not caught
            // here.
            return asmresultData.writeASMresultData() == "成功";
        }
        /// <summary>
        /// 上传VMAS结果
        /// </summary>
        private bool saveVmasResult2Net()
        {
            // Builds the VMAS result from several sources: the report number from the form field
            // jcbgbh, gas values from vmasdata, Ljcc, sjxslc and Power from vmas_data, the
            // reviewer from mainPanel.shy, and the start and end times from jcsj and jssj.
            VMASresultData vmasresultData = new VMASresultData();
            vmasresultData.JCBGBH = jcbgbh;
            vmasresultData.WD = vmasdata.WD;
            vmasresultData.XDSD = vmasdata.SD;
            vmasresultData.DQY = vmasdata.DQY;
            vmasresultData.COXZ = vmasdata.COXZ;
            vmasresultData.COCZL = vmasdata.COZL;
            vmasresultData.COPDJG = vmasdata.COPD;
            // beforedate chooses the limit layout. When it is true, separate HC and NOx limits and
            // verdicts are filled. Otherwise the combined HC+NO fields take the HC limit and HC
            // verdict, and the separate fields stay unset.
            if (beforedate == true)
            {
                vmasresultData.HCXZ = vmasdata.HCXZ;
                vmasresultData.NOXZ = vmasdata.NOXXZ;
                vmasresultData.HCPDJG = vmasdata.HCPD;
                vmasresultData.NOPDJG = vmasdata.NOXPD;
            }
            else
            {
                vmasresultData.HCNOXZ = vmasdata.HCXZ;
                vmasresultData.HCNOPDJG = vmasdata.HCPD;
            }
            vmasresultData.HCCLZ = vmasdata.HCZL;
            vmasresultData.NOCLZ = vmasdata.NOXZL;
            // The combined value is the sum of the parsed HC and NOx values, rounded to two
            // decimals; for example, "0.31" and "0.12" give "0.43". double.Parse uses the current
            // culture and throws on empty or non-numeric text, which this method does not catch.
            vmasresultData.HCNOCLZ = Math.Round(double.Parse(vmasdata.HCZL) + double.Parse(vmasdata.NOXZL), 2).ToString("0.00");
            vmasresultData.PDJG = vmasdata.ZHPD;
            vmasresultData.SHY = mainPanel.shy;
            vmasresultData.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            vmasresultData.CSLJCCSJ = vmas_data.Ljcc;
            vmasresultData.YW = "";
            vmasresultData.JCKSSJ = jcsj.ToString("yyyy-MM-dd HH:mm:ss.fff");
            vmasresultData.JCJSSJ = jssj.ToString("yyyy-MM-dd HH:mm:ss.fff");
            vmasresultData.XSLC = vmas_data.sjxslc;
            vmasresultData.CGJSDGL = vmas_data.Power;

            return vmasresultData.writeVMASresultData() == "成功";
        }
        /// <summary>
        /// 上传思达斯结果
        /// </summary>
        private bool saveSdsResutl2Net()
        {
            // Maps sdsdata into a fresh SDSresultData: LOW fields go to the DDS fields, HIGH
            // fields to the GDS fields, and the LAMDAHIGH value and verdict to the GLKQXS fields.
            // Success only when writeSDSresultData returns "成功".
            SDSresultData sdsresultData = new SDSresultData();
            sdsresultData.JCBGBH = sdsdata.JCBGBH;
            sdsresultData.WD = sdsdata.WD;
            sdsresultData.XDSD = sdsdata.SD;
            sdsresultData.DQY = sdsdata.DQY;
            sdsresultData.GLKQXSZ = sdsdata.LAMDAHIGHCLZ;
            sdsresultData.GLKQXSPDJG = sdsdata.LAMDAHIGHPD;
            sdsresultData.DDSCOXZ = sdsdata.COLOWXZ;
            sdsresultData.DDSCOZ = sdsdata.COLOWCLZ;
            sdsresultData.DDSCOPDJG = sdsdata.COLOWPD;
            sdsresultData.DDSHCXZ = sdsdata.HCLOWXZ;
            sdsresultData.DDSHCZ = sdsdata.HCLOWCLZ;
            sdsresultData.DDSHCPDJG = sdsdata.HCLOWPD;
            sdsresultData.FDJDSZS = sdsdata.ZSLOW;
            sdsresultData.DDSJYWD = sdsdata.JYWDLOW;
            sdsresultData.GDSCOXZ = sdsdata.COHIGHXZ;
            sdsresultData.GDSCOZ = sdsdata.COHIGHCLZ;
            sdsresultData.GDSCOPDJG = sdsdata.COHIGHPD;
            sdsresultData.GDSHCPDJG = sdsdata.HCHIGHPD;
            sdsresultData.GDSHCXZ = sdsdata.HCHIGHXZ;
            sdsresultData.GDSHCZ = sdsdata.HCHIGHCLZ;
            sdsresultData.GDSZS = sdsdata.ZSHIGH;
            sdsresultData.GDSJYWD = sdsdata.JYWDHIGH;
            sdsresultData.PDJG = sdsdata.ZHPD;
            sdsresultData.SHY = sdsdata.SHY;
            sdsresultData.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            sdsresultData.YW = sdsdata.YW;
            sdsresultData.GLKQXSSX = sdsdata.GLKQXSSX;
            sdsresultData.GLKQXSXX = sdsdata.GLKQXSXX;
            sdsresultData.JCKSSJ = sdsdata.JCKSSJ;
            sdsresultData.JCJSSJ = sdsdata.JCJSSJ;
            return sdsresultData.writeSDSresultData() == "成功";
        }

        /// <summary>
        /// Uses the same field mapping from sdsdata as saveSdsResutl2Net, but fills SDSMresultData
        /// and calls its own write method. Keeping the two mappings in step needs an edit in both
        /// methods.
        /// </summary>
        private bool saveSdsMResutl2Net()
        {
            SDSMresultData sdsMresultData = new SDSMresultData();
            sdsMresultData.JCBGBH = sdsdata.JCBGBH;
            sdsMresultData.WD = sdsdata.WD;
            sdsMresultData.XDSD = sdsdata.SD;
            sdsMresultData.DQY = sdsdata.DQY;
            sdsMresultData.GLKQXSZ = sdsdata.LAMDAHIGHCLZ;
            sdsMresultData.GLKQXSPDJG = sdsdata.LAMDAHIGHPD;
            sdsMresultData.DDSCOXZ = sdsdata.COLOWXZ;
            sdsMresultData.DDSCOZ = sdsdata.COLOWCLZ;
            sdsMresultData.DDSCOPDJG = sdsdata.COLOWPD;
            sdsMresultData.DDSHCXZ = sdsdata.HCLOWXZ;
            sdsMresultData.DDSHCZ = sdsdata.HCLOWCLZ;
            sdsMresultData.DDSHCPDJG = sdsdata.HCLOWPD;
            sdsMresultData.FDJDSZS = sdsdata.ZSLOW;
            sdsMresultData.DDSJYWD = sdsdata.JYWDLOW;
            sdsMresultData.GDSCOXZ = sdsdata.COHIGHXZ;
            sdsMresultData.GDSCOZ = sdsdata.COHIGHCLZ;
            sdsMresultData.GDSCOPDJG = sdsdata.COHIGHPD;
            sdsMresultData.GDSHCPDJG = sdsdata.HCHIGHPD;
            sdsMresultData.GDSHCXZ = sdsdata.HCHIGHXZ;
            sdsMresultData.GDSHCZ = sdsdata.HCHIGHCLZ;
            sdsMresultData.GDSZS = sdsdata.ZSHIGH;
            sdsMresultData.GDSJYWD = sdsdata.JYWDHIGH;
            sdsMresultData.PDJG = sdsdata.ZHPD;
            sdsMresultData.SHY = sdsdata.SHY;
            sdsMresultData.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            sdsMresultData.YW = sdsdata.YW;
            sdsMresultData.GLKQXSSX = sdsdata.GLKQXSSX;
            sdsMresultData.GLKQXSXX = sdsdata.GLKQXSXX;
            sdsMresultData.JCKSSJ = sdsdata.JCKSSJ;
            sdsMresultData.JCJSSJ = sdsdata.JCJSSJ;
            return sdsMresultData.writeSDSMresultData() == "成功";
        }

        /// <summary>
        /// 上传不透光结果
        /// </summary>
        private bool saveBtgResult2Net()
        {
            // Copies zyjsdata into a BTGresultData. The first, second and third readings go to
            // ZHDYCCSZ, ZHDECCSZ and ZHDSCCSZ in that order, the average to PJZ and YDXZ to XZ.
            // Success only when writeBTGresultData returns "成功".
            BTGresultData btgresultData = new BTGresultData();
            btgresultData.JCBGBH = zyjsdata.JCBGBH;
            btgresultData.WD = zyjsdata.WD;
            btgresultData.DQY = zyjsdata.DQY;
            btgresultData.XDSD = zyjsdata.SD;
            btgresultData.FDJDSZS = zyjsdata.DSZS;
            btgresultData.ZHDSCCSZ = zyjsdata.THIRDDATA;
            btgresultData.ZHDECCSZ = zyjsdata.SECONDDATA;
            btgresultData.ZHDYCCSZ = zyjsdata.FIRSTDATA;
            btgresultData.PJZ = zyjsdata.AVERAGEDATA;
            btgresultData.XZ = zyjsdata.YDXZ;
            btgresultData.PDJG = zyjsdata.ZHPD;
            btgresultData.SHY = zyjsdata.SHY;
            btgresultData.SynchDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            btgresultData.YW = zyjsdata.YW;
            btgresultData.JCKSSJ = zyjsdata.JCKSSJ;
            btgresultData.JCJSSJ = zyjsdata.JCJSSJ;
            return btgresultData.writeBTGresultData() == "成功";
        }
        #endregion
    }
}
