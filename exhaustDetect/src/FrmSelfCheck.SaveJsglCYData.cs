/*
 * Saves one diesel parasitic-power self-check, then sends it to the network platform chosen by
 * mainPanel.NetMode. The form fields jsglCY_data and dataseconds_jsgl_cy must be filled before the
 * call, and station_id, line_id and cgj_id say where the check ran. A SelfCheckDataModel2019 built
 * from jsglCY_data is stored first, and the id it returns links the per-second rows that are saved
 * next. The method then calls recordDynameterRun and, for a pass, updates the check date. Last
 * comes one upload branch per mode, with sub-branches chosen by zkytwebinf.add or
 * neusoftsocketinf.AREA. The per-second table is reordered in place and is then reused by several
 * branches.
 */
using carinfor;
using ini;
using Newtonsoft.Json;
using SYS_DAL;
using SYS_MODEL;
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        #region 自检-寄生功率（柴油）
        /// <summary>
        /// Stores the diesel parasitic-power self-check, its per-second rows and the check date,
        /// then reports to the configured platform. Returns false only when the main record is not
        /// saved. Upload failures are logged or shown but
        /// never change the return value.
        /// </summary>
        private bool SaveJsglCYData(ref string Msg)
        {
            // Set to true as soon as the record is stored and never reset, so the outer catch can
            // tell a failed save from a later exception.
            bool saved = false;
            try
            {
                //保存自检数据
                SelfCheckDataModel2019 save_selfcheck_model = new SelfCheckDataModel2019(station_id, line_id, cgj_id, "3cy", mainPanel.nowUser.userName, jsglCY_data);
                // The save counts only when the returned id is positive. Zero or a negative value
                // skips the process rows, the run record, the date update and every upload. The
                // same id ties the per-second rows to this record in SaveSelfCheckProcessData.
                int selfcheckid = save_selfcheck_data.SaveSelfCheckData(save_selfcheck_model, mainPanel.isNetUsed);
                if (selfcheckid > 0)
                {
                    saved = true;

                    // Errors while saving or uploading the per-second rows are swallowed here, so
                    // they never stop the run record, the date update or the summary uploads
                    // below. DataColumnCollection returns null for an unknown name, so a table
                    // missing any of the eight named columns throws at SetOrdinal and ends this
                    // block before anything is saved.
                    try
                    {
                        //保存自检过程数据
                        if (dataseconds_jsgl_cy != null && dataseconds_jsgl_cy.Rows.Count > 0)
                        {
                            // The calls run in ascending target order. Each SetOrdinal shifts the
                            // other columns, so setting positions 0 to 7 in turn puts Time,
                            // TimeCount, Status, Force, Velocity, Power, IHP and PLHP first, with
                            // any other columns after them. The shared table is changed in place,
                            // so later branches that receive dataseconds_jsgl_cy see this order.
                            dataseconds_jsgl_cy.Columns["Time"].SetOrdinal(0);
                            dataseconds_jsgl_cy.Columns["TimeCount"].SetOrdinal(1);
                            dataseconds_jsgl_cy.Columns["Status"].SetOrdinal(2);
                            dataseconds_jsgl_cy.Columns["Force"].SetOrdinal(3);
                            dataseconds_jsgl_cy.Columns["Velocity"].SetOrdinal(4);
                            dataseconds_jsgl_cy.Columns["Power"].SetOrdinal(5);
                            dataseconds_jsgl_cy.Columns["IHP"].SetOrdinal(6);
                            dataseconds_jsgl_cy.Columns["PLHP"].SetOrdinal(7);
                            // Runs only when the table has at least one row, and always after the
                            // reordering above.
                            save_selfcheck_data.SaveSelfCheckProcessData(selfcheckid, dataseconds_jsgl_cy);

                            // These per-second uploads run inside the swallowing try, before the
                            // summary uploads further down. Only the three sub-modes below send
                            // rows here. Some other modes pass the same table along with their
                            // summary call below.
                            if (mainPanel.isNetUsed)
                            {
                                //云联网模式
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    // The sub-mode string in zkytwebinf.add picks the endpoint
                                    // object. A value matching none of the three sends no
                                    // per-second rows.
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        // The loop starts at index 1, so row 0 is not sent, and
                                        // the index itself is the sequence number. With five rows,
                                        // rows 1 to 4 go out numbered "1" to "4".
                                        for (int i = 1; i < dataseconds_jsgl_cy.Rows.Count; i++)
                                        {
                                            // Each row has its own try. A row whose Velocity or
                                            // Power fails double.Parse under the current culture,
                                            // or whose call throws, is skipped, and the loop moves
                                            // on.
                                            try
                                            {
                                                DataRow dr = dataseconds_jsgl_cy.Rows[i];
                                                // Only velocity and power come from the row. The
                                                // constant "2" and the six trailing zeros are the
                                                // same for every row. The date is today's yyyyMMdd
                                                // string, not the check date.
                                                mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "2",
                                                    i.ToString(), double.Parse(dr["Velocity"].ToString()), double.Parse(dr["Power"].ToString()),
                                                    0, 0, 0, 0, 0, 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if(mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // Same loop as above, sent through the other sub-mode's
                                        // object: row 0 is skipped and the index is used as the
                                        // sequence number.
                                        for (int i = 1; i < dataseconds_jsgl_cy.Rows.Count; i++)
                                        {
                                            try
                                            {
                                                DataRow dr = dataseconds_jsgl_cy.Rows[i];
                                                mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"),"2",
                                                    i.ToString(), double.Parse(dr["Velocity"].ToString()), double.Parse(dr["Power"].ToString()),
                                                    0, 0, 0, 0, 0, 0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "武汉")
                                    {
                                        string zkytresult1 = "";
                                        string zkytmsg1 = "";
                                        // The whole table goes in one call. The result and message
                                        // are only written to the log, so a failed upload leaves
                                        // no other trace.
                                        mainPanel.zkytWh.uploadSelfProcess_CGJ(dataseconds_jsgl_cy, ref zkytresult1, ref zkytmsg1);
                                        INIIO.saveLogInf("上传测功机自检JSGL_C过程数据:result=" + zkytresult1 + "|msg=" + zkytmsg1);
                                    }
                                }
                            }

                        }
                    }
                    catch
                    { }
                    // Runs once per saved record, whether or not the process block above
                    // succeeded, and before any network upload.
                    mainPanel.recordDynameterRun();

                    //修改自检时间
                    if (save_selfcheck_model.ZJJG == "1" || save_selfcheck_model.ZJJG == "合格")
                    {
                        // The check date is updated only when the model's ZJJG is "1" or "合格",
                        // using the model's CheckTimeEnd. A failing check leaves the stored date
                        // unchanged.
                        string errmsg = "";
                        // A return of zero or less shows errmsg in a message box, yet the method
                        // still goes on and returns true.
                        if (save_selfcheck_data.UpdateSelfCheckDate(station_id, line_id, "3cy", save_selfcheck_model.CheckTimeEnd, ref errmsg) <= 0)
                        {
                            MessageBox.Show(errmsg);
                        }
                    }

                    // Uploads run only after the main record is saved. Branches without their own
                    // try, such as parsing the check times or splitting CGJBH, throw to the outer
                    // catch, which still reports the stored record as saved.
                    if (mainPanel.isNetUsed)
                    {
                        //联网
                        if (mainPanel.NetMode == "中科宇图联网")//联网类型确认
                        {
                            #region 中科宇图联网

                            // This try covers only this mode, so a parse error in the time or Hxsj
                            // fields is logged here and does not reach the outer catch.
                            try
                            {
                                INIIO.saveLogInf("联网信息：上传测功机柴油寄生功率自检");
                                string zkytresult1 = "";
                                string zkytmsg1 = "";
                                // When add matches none of the four sub-modes, nothing is sent,
                                // but the success line below is still logged with an empty result.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                    mainPanel.zkytWh.uploadSelfCheck_JSGLCY(jsglCY_data, ref zkytresult1, ref zkytmsg1);
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    // This sub-mode writes to its own result pair, so the success
                                    // log below shows the still-empty zkytresult1.
                                    string zkytresult2 = "", zkytmsg2 = "";
                                    mainPanel.zkytHh.uploadSelfCheck_JSGLCY(jsglCY_data, dataseconds_jsgl_cy, ref zkytresult2, ref zkytmsg2);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // Check times are parsed with DateTime.Parse and rewritten as
                                    // yyyyMMddHHmmss. Each Hxsj string is parsed and multiplied by
                                    // 1000, so "1.25" becomes 1250. The pass flag maps "不合格" or
                                    // "0" to "0" and any other value, empty included, to "1". The
                                    // reply string is passed to ReadACKString along with
                                    // zkytresult1 and zkytmsg1 by ref.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.cycfjssgl(mainPanel.zkytwebinf.regcode,
                                        DateTime.Now.ToString("yyyyMMdd"),
                                        DateTime.Parse(jsglCY_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                        DateTime.Parse(jsglCY_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                        double.Parse(jsglCY_data.Diw),
                                        double.Parse(jsglCY_data.Hxsj1) * 1000, double.Parse(jsglCY_data.Hxsj2) * 1000, double.Parse(jsglCY_data.Hxsj3) * 1000,
                                        double.Parse(jsglCY_data.Hxsj4) * 1000, double.Parse(jsglCY_data.Hxsj5) * 1000, double.Parse(jsglCY_data.Hxsj6) * 1000,
                                        double.Parse(jsglCY_data.Hxsj6) * 1000, jsglCY_data.Plhp1, jsglCY_data.Plhp2, jsglCY_data.Plhp3, jsglCY_data.Plhp4,
                                        jsglCY_data.Plhp5, jsglCY_data.Plhp6, jsglCY_data.Plhp6,
                                        (jsglCY_data.ChecckResult == "不合格" || jsglCY_data.ChecckResult == "0") ? "0" : "1",
                                        mainPanel.nowUser.userName
                                        ), ref zkytresult1, ref zkytmsg1);
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // Same argument mapping as the branch above, sent through the
                                    // other sub-mode's object.
                                    mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.cycfjssgl(mainPanel.zkytwebinf.regcode,
                                        DateTime.Now.ToString("yyyyMMdd"),
                                        DateTime.Parse(jsglCY_data.CheckTimeStart).ToString("yyyyMMddHHmmss"),
                                        DateTime.Parse(jsglCY_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"),
                                        double.Parse(jsglCY_data.Diw),
                                        double.Parse(jsglCY_data.Hxsj1) * 1000, double.Parse(jsglCY_data.Hxsj2) * 1000, double.Parse(jsglCY_data.Hxsj3) * 1000,
                                        double.Parse(jsglCY_data.Hxsj4) * 1000, double.Parse(jsglCY_data.Hxsj5) * 1000, double.Parse(jsglCY_data.Hxsj6) * 1000,
                                        double.Parse(jsglCY_data.Hxsj6) * 1000, jsglCY_data.Plhp1, jsglCY_data.Plhp2, jsglCY_data.Plhp3, jsglCY_data.Plhp4,
                                        jsglCY_data.Plhp5, jsglCY_data.Plhp6, jsglCY_data.Plhp6,
                                        (jsglCY_data.ChecckResult == "不合格" || jsglCY_data.ChecckResult == "0") ? "0" : "1",
                                        mainPanel.nowUser.userName
                                        ), ref zkytresult1, ref zkytmsg1);
                                }


                                // Written whenever no exception occurred, so it also appears when
                                // the platform's reply was negative. Only zkytresult1 is included.
                                INIIO.saveLogInf("联网信息：上传测功机寄生功率自检成功:result=" + zkytresult1);
                            }
                            catch (Exception ex)
                            {
                                INIIO.saveLogInf("联网信息：上传测功机寄生功率自检异常:" + ex.Message);
                            }

                            #endregion
                        }
                        else if (mainPanel.NetMode == "东软联网")
                        {
                            #region 东软联网

                            // Only the V5.0 area uploads; any other AREA value sends nothing. Both
                            // return strings are discarded, so failures here leave no log entry.
                            if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                string ret1 = null, ret2 = null;
                                mainPanel.neusoftv50.UploadCYJSGL(jsglCY_data, dataseconds_jsgl_cy, ref ret1, ref ret2);
                            }

                            #endregion
                        }
                        else if (mainPanel.NetMode == "安徽联网")
                        {
                            #region 安徽联网
                            int errcode = 0;
                            string errmsg = "";
                            // Failure is judged by the bool return, and the error code and message
                            // are only logged. The operator is sent as an id looked up by
                            // getOperatorID from the user name, not as the name itself.
                            if (!mainPanel.ahinterface.Send_SELFCHECK_PLHP_Diesel(mainPanel.lineid, jsglCY_data, mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref errcode, ref errmsg))
                            {
                                INIIO.saveLogInf("[上传寄生功率标定信息]:失败\r\n错误代码：" + errcode.ToString() + "\r\n错误信息：" + errmsg);
                            }
                            else
                            {
                                INIIO.saveLogInf("[上传寄生功率标定信息]:成功\r\n");
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "潍坊联网")
                        {
                            #region 潍坊联网

                            //上线类型   
                            //1.ULEZVMAS上线
                            //2.ULEZ_JZ_JS上线
                            //3.全部
                            string upType = "1";
                            bool isVMASline = false;
                            bool isJZline = false;

                            //判断线别是否可做VMAS或稳态工况法
                            isVMASline = mainPanel.linemodel.VMAS == "Y" || mainPanel.linemodel.ASM == "Y";
                            // Each capability counts only when its linemodel flag is exactly "Y".
                            // Any other value, including lowercase or empty, counts as absent.
                            isJZline = mainPanel.linemodel.JZJS_HEAVY == "Y" || mainPanel.linemodel.JZJS_LIGHT == "Y";

                            // Both capabilities give "3", and VMAS or ASM only gives "1". JZ only
                            // gives "2", and a line with neither keeps the default "1".
                            if (isVMASline && isJZline)
                                upType = "3";
                            else if (isVMASline)
                                upType = "1";
                            else if (isJZline)
                                upType = "2";

                            string vmas_msg = null, vmas_code = null;
                            // On failure only vmas_code goes to the log; vmas_msg is not logged.
                            if (mainPanel.wfinterface.sendJsglCheck(
                                upType, //上线类型 1.ULEZVMAS上线 2.ULEZ_JZ_JS上线 3.全部
                                mainPanel.nowUser.userName,//用户ID 员工编码 员工编码不允许重复
                                mainPanel.equipmodel,//设备编码 由企业自定义，厂内唯一码，不允许停用和修改，停用后将无法上传数据
                                jsglCY_data,
                                ref vmas_code,
                                ref vmas_msg))
                            {
                                INIIO.saveLogInf("发送寄生功率检查信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送寄生功率检查信息失败：" + vmas_code);
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "长沙联网")
                        {
                            #region 长沙联网
                            string msg = null, code = null;
                            // The first argument is the constant "2" for every line, not a value
                            // computed from linemodel as in the mode above. On failure only code
                            // reaches the log, not msg.
                            if (mainPanel.csinter.sendJsglCheck_Cy("2",
                                                                mainPanel.nowUser.userName,
                                                                mainPanel.equipmodel,// 设备信息
                                                                jsglCY_data,//自检数据
                                                                ref code,//返回码
                                                                ref msg//错误类型
                                                                ))
                            {

                                INIIO.saveLogInf("发送寄生功率检查信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送寄生功率检查信息失败：" + code);
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "江西上饶联网")
                        {
                            #region 江西上饶联网
                            // Only the first four speed bands with their Plhp values are sent,
                            // plus MaxSpeed. Hashtable.Add throws on a repeated key, so each key
                            // must be added once.
                            Hashtable table = new Hashtable();
                            table.Add("tsNo", mainPanel.stationid);
                            // The line number is the station id followed directly by the line id
                            // with no separator, so "S1" and "02" give "S102".
                            table.Add("testLineNo", mainPanel.stationid + mainPanel.lineid);
                            table.Add("speedQJ1", jsglCY_data.SpeedQJ1);
                            table.Add("nameSpeed1", jsglCY_data.NameSpeed1);
                            table.Add("pLHP1", jsglCY_data.Plhp1);
                            table.Add("speedQJ2", jsglCY_data.SpeedQJ2);
                            table.Add("nameSpeed2", jsglCY_data.NameSpeed2);
                            table.Add("pLHP2", jsglCY_data.Plhp2);
                            table.Add("speedQJ3", jsglCY_data.SpeedQJ3);
                            table.Add("nameSpeed3", jsglCY_data.NameSpeed3);
                            table.Add("pLHP3", jsglCY_data.Plhp3);
                            table.Add("speedQJ4", jsglCY_data.SpeedQJ4);
                            table.Add("nameSpeed4", jsglCY_data.NameSpeed4);
                            table.Add("pLHP4", jsglCY_data.Plhp4);
                            table.Add("maxSpeed", jsglCY_data.MaxSpeed);
                            table.Add("checkResult", (jsglCY_data.ChecckResult == "不合格" || jsglCY_data.ChecckResult == "0") ? "0" : "1");
                            table.Add("checkTimeStart", jsglCY_data.CheckTimeStart);
                            table.Add("checkTimeEnd", jsglCY_data.CheckTimeEnd);
                            table.Add("remark", "");
                            // A failure is logged and also shown to the operator with ErrorInfo,
                            // but the method's return value stays the same.
                            if (mainPanel.jxsr_web_control.UploadSelfCheckData("JSGL", table))
                            {
                                INIIO.saveLogInf("江西上饶联网寄生功率自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("江西上饶联网设备寄生功率自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                                MessageBox.Show("设备寄生功率自检上传失败：" + mainPanel.jxsr_web_control.ErrorInfo);
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "龙游联网")
                        {
                            #region 龙游联网
                            Hashtable table = new Hashtable();
                            table.Add("typecode", "1");
                            table.Add("stationcode", mainPanel.stationid);
                            table.Add("testline", mainPanel.lineid);
                            // Keeps the text before the first underscore, so "CG01_2" gives
                            // "CG01". A value with no underscore is sent whole.
                            table.Add("testdevicecode", mainPanel.equipmodel.CGJBH.Split('_')[0]);
                            table.Add("testdevicetype", "1");
                            table.Add("testdevicename", "底盘测功机");
                            table.Add("opcode", "12");
                            table.Add("operator", mainPanel.nowUser.userName);
                            // The operator id comes from a lookup by user name through outlookdal,
                            // and the name itself is sent in the operator key.
                            table.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            table.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            // Start and end times are sent as stored, with no reparsing. optime,
                            // by contrast, is the current time formatted with dashes and colons.
                            table.Add("opstime", jsglCY_data.CheckTimeStart);
                            table.Add("opetime",jsglCY_data.CheckTimeEnd);
                            table.Add("result", (jsglCY_data.ChecckResult == "不合格" || jsglCY_data.ChecckResult == "0") ? "0" : "1");
                            table.Add("memo", "");
                            table.Add("exti01", "1");
                            table.Add("exti02", "1");
                            table.Add("exti03", "2");
                            table.Add("exti04", "1");
                            table.Add("exti05", "2");
                            // The extn fields carry the raw strings of Diw, the third and fifth
                            // coast times and the third and fifth Plhp values. They are not scaled
                            // by 1000 as in other modes.
                            table.Add("extnum", jsglCY_data.Diw);
                            table.Add("extn01", jsglCY_data.Hxsj3);
                            table.Add("extn02", jsglCY_data.Hxsj5);
                            table.Add("extn03", jsglCY_data.Plhp3);
                            table.Add("extn04", jsglCY_data.Plhp5);
                            string ret_Msg = "";
                            // ret_Msg is used only in the failure log; a success writes a fixed
                            // line.
                            if (mainPanel.lanvora_control.UploadSelfCheckData(table, ref ret_Msg))
                            {
                                INIIO.saveLogInf("龙游联网柴油附加功率损失自检上传成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("龙游联网柴油附加功率损失自检上传失败：" + ret_Msg);
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "星盾联网")
                        {
                            #region 星盾联网
                            // This branch has its own try, so parse errors in the times or Hxsj
                            // strings are logged here and do not reach the outer catch.
                            try
                            {
                                Hashtable retable = new Hashtable();
                                // Station and line ids come from hnhywebinf here, not from
                                // mainPanel.stationid and lineid.
                                retable.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                retable.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                retable.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                retable.Add("jbbl", jsglCY_data.Diw);
                                retable.Add("fjglsscskssj", DateTime.Parse(jsglCY_data.CheckTimeStart).ToString("yyyyMMddHHmmss"));
                                retable.Add("fjglsscsjssj", DateTime.Parse(jsglCY_data.CheckTimeEnd).ToString("yyyyMMddHHmmss"));
                                // Slot 1 of both the coast-time list and the power list is fixed
                                // at "0", and Hxsj1 to Hxsj6 fill slots 2 to 7. Each coast time is
                                // multiplied by 1000 and rounded to a whole number by the "0"
                                // format, so "0.8456" gives 845.6 and is sent as "846".
                                retable.Add("sjhxsj1", "0");
                                retable.Add("sjhxsj2", (double.Parse(jsglCY_data.Hxsj1) * 1000).ToString("0"));
                                retable.Add("sjhxsj3", (double.Parse(jsglCY_data.Hxsj2) * 1000).ToString("0"));
                                retable.Add("sjhxsj4", (double.Parse(jsglCY_data.Hxsj3) * 1000).ToString("0"));
                                retable.Add("sjhxsj5", (double.Parse(jsglCY_data.Hxsj4) * 1000).ToString("0"));
                                retable.Add("sjhxsj6", (double.Parse(jsglCY_data.Hxsj5) * 1000).ToString("0"));
                                retable.Add("sjhxsj7", (double.Parse(jsglCY_data.Hxsj6) * 1000).ToString("0"));
                                retable.Add("fjssgl1", "0");
                                // Power values are formatted with two decimals, so 3.456 is sent
                                // as "3.46".
                                retable.Add("fjssgl2", jsglCY_data.Plhp1.ToString("0.00"));
                                retable.Add("fjssgl3", jsglCY_data.Plhp2.ToString("0.00"));
                                retable.Add("fjssgl4", jsglCY_data.Plhp3.ToString("0.00"));
                                retable.Add("fjssgl5", jsglCY_data.Plhp4.ToString("0.00"));
                                retable.Add("fjssgl6", jsglCY_data.Plhp5.ToString("0.00"));
                                retable.Add("fjssgl7", jsglCY_data.Plhp6.ToString("0.00"));
                                retable.Add("pdjg", (jsglCY_data.ChecckResult == "不合格" || jsglCY_data.ChecckResult == "0") ? "0" : "1");
                                retable.Add("jcry", mainPanel.nowUser.userName);
                                string retMsg = "";
                                // Written to the socket log, not the main log.
                                INIIO.saveSocketLogInf("衡阳联网发送测功机寄生功率开始");
                                // Only a false return is logged; a success writes nothing further.
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(retable, "JSGL_CY", ref retMsg))
                                {
                                    INIIO.saveLogInf("衡阳联网上传加载滑行(JSGL_CY)检查失败：" + retMsg);
                                }
                            }
                            catch (Exception exp)
                            {
                                INIIO.saveLogInf("衡阳联网发送测功机寄生功率出错：" + exp.Message);
                            }
                            #endregion
                        }
                        else if (mainPanel.NetMode == "真远科技联网")
                        {
                            #region 真远科技联网
                            string ret_code = null, ret_string = null;
                            // Both returned strings are logged on failure; nothing is shown to the
                            // operator.
                            if (mainPanel.zy_web_control.writeSelfCheck_JSGL_CY(
                                  mainPanel.lineid, mainPanel.nowUser.userName, jsglCY_data, ref ret_code, ref ret_string))
                            {
                                INIIO.saveLogInf("发送寄生功率[柴油]检查信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送寄生功率[柴油]检查信息失败,code=" + ret_code + ",msg=" + ret_string);
                            }

                            #endregion
                        }
                        else if (mainPanel.NetMode == "大理联网")
                        {
                            #region 大理联网
                            //上传过程数据
                            int bddate_tday = save_selfcheck_data.GetZJTodayNumber(mainPanel.zjlx[4]);
                            // bddate_tday, read just above from today's count for zjlx[4], is
                            // passed as the sequence number to both the process call and the
                            // summary call, so the two uploads share it.
                            string dali_code = null, dali_msg = null;
                            // The process rows go first, and only when the table has rows. If they
                            // fail, a message box is shown, but the summary upload below still
                            // runs.
                            if (dataseconds_jsgl_cy != null && dataseconds_jsgl_cy.Rows.Count > 0)
                            {
                                // dali_code and dali_msg are out parameters here and are then
                                // reused by ref in the summary call, which starts with whatever
                                // this call left in them.
                                if (!mainPanel.daliinterface.sendBDZJProcessData(dataseconds_jsgl_cy,
                                    DlWebClient.daliInterface.enum_dalizjlx.JSGL_CY,//自检类型
                                    bddate_tday,//标定顺序号
                                    mainPanel.nowUser.userName,//操作员工号
                                    out dali_code,
                                    out dali_msg
                                    ))
                                {
                                    MessageBox.Show("发送zj_cyjsgl自检过程数据失败\r\ncode:" + dali_code + "\r\nmsg:" + dali_msg);
                                }
                            }
                            //发送zj_cyjsgl自检声明
                            if (!mainPanel.daliinterface.sendJSGLCYData(jsglCY_data,
                                    DlWebClient.daliInterface.enum_dalizjlx.JSGL_CY,//自检类型
                                    bddate_tday,//标定顺序号
                                    mainPanel.nowUser.userName,//操作员工号
                                 ref dali_code,
                                 ref dali_msg
                             ))
                            {
                                MessageBox.Show("发送zj_cyjsgl自检信息失败\r\ncode:" + dali_code + "\r\nmsg:" + dali_msg);
                            }
                            #endregion
                        }
                        else if(mainPanel.NetMode == "安车联网")
                        {
                            #region 安车联网

                            string anchecode = null, anchemsg = null;
                            // Success needs both a true return and anchecode equal to "1". Either
                            // one alone counts as failure, which is shown to the operator and
                            // logged.
                            if (mainPanel.anche.SendSelfCheck("FJGLSSCY", (object)jsglCY_data, dataseconds_jsgl_cy, mainPanel.nowUser.userName, ref anchecode, ref anchemsg) && anchecode == "1")
                                INIIO.saveLogInf("安车联网2022附加损失测试(柴油)检查上传成功");
                            else
                            {
                                MessageBox.Show("安车联网2022附加损失测试(柴油)检查上传失败："+ anchemsg);
                                INIIO.saveLogInf("安车联网附加损失测试(柴油)检查上传失败：" + anchemsg);
                            }

                            #endregion
                        }
                        else if (mainPanel.NetMode == "喜邦联网")
                        {
                            #region 喜邦联网
                            // This branch has its own try, so any exception, a time parse error
                            // included, is logged and stays inside this branch.
                            try
                            {
                                //柴油机附功率数据
                                XB_BD_PUBLIC_DATA str_PublicData = new XB_BD_PUBLIC_DATA();
                                str_PublicData.DevID = "01";//设备号固定为01
                                str_PublicData.Items = "03";//检测项记录 01—背压检测记录 02—泄漏检测记录 03—附加功率损失记录 04—怠速检查记录

                                // The times are reparsed and written in yyyy-MM-dd HH:mm:ss form.
                                str_PublicData.BeginTime = DateTime.Parse(jsglCY_data.CheckTimeStart).ToString("yyyy-MM-dd HH:mm:ss");
                                str_PublicData.EndTime = DateTime.Parse(jsglCY_data.CheckTimeEnd).ToString("yyyy-MM-dd HH:mm:ss");
                                // Temperature, humidity and pressure come from
                                // mainPanel.preEnvData, each rounded to one decimal, so 23.46
                                // becomes "23.5".
                                str_PublicData.WD = mainPanel.preEnvData.pre_wd.ToString("0.0");//温度
                                str_PublicData.SD = mainPanel.preEnvData.pre_sd.ToString("0.0");//湿度
                                str_PublicData.DQY = mainPanel.preEnvData.pre_dqy.ToString("0.0");//大气压
                                // The operator here is xbLoginUserName, not the nowUser name used
                                // by the other modes.
                                str_PublicData.Operator = mainPanel.xbLoginUserName;//操作员
                                str_PublicData.CylinderNumber = "01";//气缸数

                                string errcode = null, errmsg = null;

                                // The arguments are positional. The record's place among the null
                                // slots, fifth, and the table's place just before the ref pair are
                                // what identify them. Every other slot is null.
                                if (!mainPanel.xbsocket.Send_Daily_Check_Result(str_PublicData,
                                    null,
                                    null,
                                    null,
                                    jsglCY_data, //附加功率损失
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    dataseconds_jsgl_cy,
                                    ref errcode, ref errmsg))
                                {
                                    INIIO.saveLogInf("发送附加功率损失命令失败,code" + errcode + ",msg:" + errmsg);
                                }
                            }
                            catch (Exception exp)
                            {
                                INIIO.saveLogInf("发送附加功率损失命令异常:" + exp.Message);
                            }

                            #endregion
                        }
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            #region 衡阳联网
                            // Both calls below share hy_code and hy_msg, so the second call's
                            // values replace the first's.
                            string hy_code = null, hy_msg = null;
                            //发送自检状态
                            if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid,
                                enum_zjlx.寄生功率_柴油,
                                DateTime.Parse(jsglCY_data.CheckTimeStart),
                                DateTime.Parse(jsglCY_data.CheckTimeEnd),
                                jsglCY_data.ChecckResult == "1" || jsglCY_data.ChecckResult == "合格",
                                ref hy_code, ref hy_msg))
                            {
                                // zjlx[4] is used only as the label in these log lines.
                                INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[4] + "]成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[4] + "]失败,code=" + hy_code + ",msg=" + hy_msg);
                            }

                            //发送寄生功率数据
                            if (mainPanel.hy_web_control.writeSelfCheck_JsglCY(mainPanel.lineid,
                                mainPanel.nowUser.userName,
                                jsglCY_data,
                                ref hy_code, ref hy_msg))
                            {
                                INIIO.saveLogInf("发送寄生功率[柴油]信息成功");
                            }
                            else
                            {
                                INIIO.saveLogInf("发送寄生功率[柴油]信息失败,code=" + hy_code + ",msg=" + hy_msg);
                            }
                            #endregion
                        }
                    }
                    // Reached whenever the record was saved and no upload block threw out of the
                    // method. Upload failures above only log or show messages.
                    Msg = "寄生功率(柴油)自检数据保存成功";
                    return true;
                }
                else
                {
                    // Nothing else runs on this path: no process rows, no run record, no date
                    // update and no uploads.
                    Msg = "寄生功率(柴油)自检数据保存失败";
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown after the record was saved, from upload blocks that have no
                // try of their own, still report the save as successful.
                Msg = saved ? "寄生功率(柴油)自检数据保存成功" : "寄生功率(柴油)自检数据保存失败";
                return saved;
            }
        }
        #endregion
    }
}
