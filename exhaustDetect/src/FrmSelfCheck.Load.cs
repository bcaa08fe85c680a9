/*
 * Runs when the form loads. It copies the station, line and equipment identifiers from mainPanel
 * into this form's fields, calls refreshZjData, and, when networking is on, performs the login or
 * status step for the configured network mode and area. Several area branches log in and copy one
 * result row into the static calstandarddata, column by column as strings. Every failure shows a
 * MessageBox and returns at once, so later fields keep their earlier values. buttonYR_Click
 * chooses a self-check kind, shows the status panel and hands control to the shared start handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;


namespace exhaustDetect
{
    public partial class FrmSelfCheck : Form
    {
        /// <summary>
        /// Static, so one copy is shared by every FrmSelfCheck instance and keeps its values after
        /// this form closes; each successful calibration login below overwrites the fields it
        /// assigns, and branches that read no table leave it as it was.
        /// </summary>
        public static RespondCalStandard calstandarddata;

        /// <summary>
        /// Wired to this form's Load event in InitializeComponent. The identifiers are read from
        /// mainPanel each time the form loads, so changes made on the main panel between openings
        /// are picked up.
        /// </summary>
        private void FrmLineState_Load(object sender, EventArgs e)
        {
            // The identifiers are copied before refreshZjData is called and before any network
            // step, so the values are in place even when a login below fails and returns early.
            station_id = mainPanel.stationid;
            this.line_id = mainPanel.lineid;
            this.cgj_id = mainPanel.equipmodel.CGJBH;
            this.fqy_id = mainPanel.equipmodel.FXYBH;
            this.ydj_id = mainPanel.equipmodel.YDJBH;
            this.llj_id = mainPanel.equipmodel.LLJBH;
            this.NOxfxy_id = mainPanel.equipmodel.NOXFXYBH;
            this.zsj_id = mainPanel.equipmodel.ZSJBH;
            this.qxz_id = mainPanel.equipmodel.QXZBH;
            // Runs before the networking check, so it executes whether networking is on or off and
            // whatever a later login returns.
            refreshZjData();

            // With networking off, nothing after refreshZjData runs and no login is attempted.
            if (mainPanel.isNetUsed)
            {
                // NetMode and AREA are compared as exact strings, so a value with a different
                // spelling, or extra spaces, matches no branch and the load ends without logging
                // in.
                if (mainPanel.NetMode == "东软联网")
                {

                    #region 不同地区登陆

                    // Unlike the branches below, this one uses mainPanel.sysocket, does not call
                    // init_equipment and reads no calibration table.
                    if (mainPanel.neusoftsocketinf.AREA == "辽宁鞍山")
                    {
                        string result_id, result_message;

                        // The literal "1" is passed as the third argument here and in every login
                        // call below.
                        bool Iresult_value = mainPanel.sysocket.loginUser(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", out result_id, out result_message);

                        // A false return is shown with the "异常" prefix, and result_id and
                        // result_message are shown as they came back from loginUser.
                        if (!Iresult_value)
                        {
                            MessageBox.Show("异常:" + result_id + "|信息:" + result_message, "错误");
                            return;
                        }
                        else
                        {
                            // Only result_id "0" is treated as success. A true return with, say,
                            // result_id "3" still shows the failure box, but the load does not
                            // return early here; nothing further runs in this branch either way.
                            if (result_id != "0")
                                MessageBox.Show("代码:" + result_id + "|信息:" + result_message, "登录失败");
                        }

                    }

                    else if (mainPanel.neusoftsocketinf.AREA == "福建省" || mainPanel.neusoftsocketinf.AREA == "云南昭通" || mainPanel.neusoftsocketinf.AREA == "云南昆明" || mainPanel.neusoftsocketinf.AREA == "贵州从江")
                    {
                        // init_equipment is given the configured IP and port before the login call
                        // is made on the same neusoftsocket object.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string result_id = "", result_message = "";

                        // A null or empty table shows result_id and result_message and returns.
                        // Otherwise the first row must contain every column named below, or the
                        // load throws before the later fields are filled.
                        DataTable dt_result = mainPanel.neusoftsocket.loginUserCalibrationFj(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", ref result_id, ref result_message);
                        if (dt_result == null || dt_result.Rows.Count == 0)
                        {
                            MessageBox.Show("代码:" + result_id + "|信息:" + result_message, "登录失败");
                            return;
                        }

                        // The values are taken from row 0 only, and any extra rows are ignored.
                        // ToString turns a DBNull cell into an empty string, so a missing value
                        // ends up as "" rather than null.
                        calstandarddata.COChkAbs = dt_result.Rows[0]["COChkAbs"].ToString();
                        calstandarddata.HCChkAbs = dt_result.Rows[0]["HCChkAbs"].ToString();
                        calstandarddata.NOChkAbs = dt_result.Rows[0]["NOChkAbs"].ToString();
                        calstandarddata.CO2ChkAbs = dt_result.Rows[0]["CO2ChkAbs"].ToString();
                        calstandarddata.O2ChkAbs = dt_result.Rows[0]["O2ChkAbs"].ToString();

                        // The same five gases, CO, HC, NO, CO2 and O2, repeat in each group:
                        // ChkAbs, ChkRel, CalAbs, CalRel, T90 and T10.
                        calstandarddata.COChkRel = dt_result.Rows[0]["COChkRel"].ToString();
                        calstandarddata.HCChkRel = dt_result.Rows[0]["HCChkRel"].ToString();
                        calstandarddata.NOChkRel = dt_result.Rows[0]["NOChkRel"].ToString();
                        calstandarddata.CO2ChkRel = dt_result.Rows[0]["CO2ChkRel"].ToString();
                        calstandarddata.O2ChkRel = dt_result.Rows[0]["O2ChkRel"].ToString();

                        calstandarddata.COCalAbs = dt_result.Rows[0]["COCalAbs"].ToString();
                        calstandarddata.HCCalAbs = dt_result.Rows[0]["HCCalAbs"].ToString();
                        calstandarddata.NOCalAbs = dt_result.Rows[0]["NOCalAbs"].ToString();
                        calstandarddata.CO2CalAbs = dt_result.Rows[0]["CO2CalAbs"].ToString();
                        calstandarddata.O2CalAbs = dt_result.Rows[0]["O2CalAbs"].ToString();

                        calstandarddata.COCalRel = dt_result.Rows[0]["COCalRel"].ToString();
                        calstandarddata.HCCalRel = dt_result.Rows[0]["HCCalRel"].ToString();
                        calstandarddata.NOCalRel = dt_result.Rows[0]["NOCalRel"].ToString();
                        calstandarddata.CO2CalRel = dt_result.Rows[0]["CO2CalRel"].ToString();
                        calstandarddata.O2CalRel = dt_result.Rows[0]["O2CalRel"].ToString();

                        calstandarddata.COT90 = dt_result.Rows[0]["COT90"].ToString();
                        calstandarddata.HCT90 = dt_result.Rows[0]["HCT90"].ToString();
                        calstandarddata.NOT90 = dt_result.Rows[0]["NOT90"].ToString();
                        calstandarddata.CO2T90 = dt_result.Rows[0]["CO2T90"].ToString();
                        calstandarddata.O2T90 = dt_result.Rows[0]["O2T90"].ToString();

                        calstandarddata.COT10 = dt_result.Rows[0]["COT10"].ToString();
                        calstandarddata.HCT10 = dt_result.Rows[0]["HCT10"].ToString();
                        calstandarddata.NOT10 = dt_result.Rows[0]["NOT10"].ToString();
                        calstandarddata.CO2T10 = dt_result.Rows[0]["CO2T10"].ToString();
                        calstandarddata.O2T10 = dt_result.Rows[0]["O2T10"].ToString();

                        // These nine columns are single values rather than per-gas values, and
                        // they close the same column list that every table-reading branch copies.
                        calstandarddata.Smoke = dt_result.Rows[0]["Smoke"].ToString();
                        calstandarddata.Rev = dt_result.Rows[0]["Rev"].ToString();
                        calstandarddata.Temperature = dt_result.Rows[0]["Temperature"].ToString();
                        calstandarddata.Humidity = dt_result.Rows[0]["Humidity"].ToString();
                        calstandarddata.AirPressure = dt_result.Rows[0]["AirPressure"].ToString();
                        calstandarddata.Coastdown = dt_result.Rows[0]["Coastdown"].ToString();
                        calstandarddata.Torque = dt_result.Rows[0]["Torque"].ToString();
                        calstandarddata.Velocity = dt_result.Rows[0]["Velocity"].ToString();
                        calstandarddata.ParasiticLoss = dt_result.Rows[0]["ParasiticLoss"].ToString();

                    }
                    else if (mainPanel.neusoftsocketinf.AREA == "V2.2")
                    {
                        // The steps match the branch above, except for the login method that is
                        // called.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string result_id = "", result_message = "";

                        // The current user's name and password are passed twice, in the slots
                        // where the 山东日照 branch passes ycyuserName and ycyuserPassword.
                        DataTable dt_result = mainPanel.neusoftsocket.loginUserCalibrationV202(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, ref result_id, ref result_message);
                        if (dt_result == null || dt_result.Rows.Count == 0)
                        {
                            MessageBox.Show("代码:" + result_id + "|信息:" + result_message, "登录失败");
                            return;
                        }

                        // This is the same column list and the same row-0 rule as in the branch
                        // above.
                        calstandarddata.COChkAbs = dt_result.Rows[0]["COChkAbs"].ToString();
                        calstandarddata.HCChkAbs = dt_result.Rows[0]["HCChkAbs"].ToString();
                        calstandarddata.NOChkAbs = dt_result.Rows[0]["NOChkAbs"].ToString();
                        calstandarddata.CO2ChkAbs = dt_result.Rows[0]["CO2ChkAbs"].ToString();
                        calstandarddata.O2ChkAbs = dt_result.Rows[0]["O2ChkAbs"].ToString();

                        calstandarddata.COChkRel = dt_result.Rows[0]["COChkRel"].ToString();
                        calstandarddata.HCChkRel = dt_result.Rows[0]["HCChkRel"].ToString();
                        calstandarddata.NOChkRel = dt_result.Rows[0]["NOChkRel"].ToString();
                        calstandarddata.CO2ChkRel = dt_result.Rows[0]["CO2ChkRel"].ToString();
                        calstandarddata.O2ChkRel = dt_result.Rows[0]["O2ChkRel"].ToString();

                        calstandarddata.COCalAbs = dt_result.Rows[0]["COCalAbs"].ToString();
                        calstandarddata.HCCalAbs = dt_result.Rows[0]["HCCalAbs"].ToString();
                        calstandarddata.NOCalAbs = dt_result.Rows[0]["NOCalAbs"].ToString();
                        calstandarddata.CO2CalAbs = dt_result.Rows[0]["CO2CalAbs"].ToString();
                        calstandarddata.O2CalAbs = dt_result.Rows[0]["O2CalAbs"].ToString();

                        calstandarddata.COCalRel = dt_result.Rows[0]["COCalRel"].ToString();
                        calstandarddata.HCCalRel = dt_result.Rows[0]["HCCalRel"].ToString();
                        calstandarddata.NOCalRel = dt_result.Rows[0]["NOCalRel"].ToString();
                        calstandarddata.CO2CalRel = dt_result.Rows[0]["CO2CalRel"].ToString();
                        calstandarddata.O2CalRel = dt_result.Rows[0]["O2CalRel"].ToString();

                        calstandarddata.COT90 = dt_result.Rows[0]["COT90"].ToString();
                        calstandarddata.HCT90 = dt_result.Rows[0]["HCT90"].ToString();
                        calstandarddata.NOT90 = dt_result.Rows[0]["NOT90"].ToString();
                        calstandarddata.CO2T90 = dt_result.Rows[0]["CO2T90"].ToString();
                        calstandarddata.O2T90 = dt_result.Rows[0]["O2T90"].ToString();

                        calstandarddata.COT10 = dt_result.Rows[0]["COT10"].ToString();
                        calstandarddata.HCT10 = dt_result.Rows[0]["HCT10"].ToString();
                        calstandarddata.NOT10 = dt_result.Rows[0]["NOT10"].ToString();
                        calstandarddata.CO2T10 = dt_result.Rows[0]["CO2T10"].ToString();
                        calstandarddata.O2T10 = dt_result.Rows[0]["O2T10"].ToString();

                        calstandarddata.Smoke = dt_result.Rows[0]["Smoke"].ToString();
                        calstandarddata.Rev = dt_result.Rows[0]["Rev"].ToString();
                        calstandarddata.Temperature = dt_result.Rows[0]["Temperature"].ToString();
                        calstandarddata.Humidity = dt_result.Rows[0]["Humidity"].ToString();
                        calstandarddata.AirPressure = dt_result.Rows[0]["AirPressure"].ToString();
                        calstandarddata.Coastdown = dt_result.Rows[0]["Coastdown"].ToString();
                        calstandarddata.Torque = dt_result.Rows[0]["Torque"].ToString();
                        calstandarddata.Velocity = dt_result.Rows[0]["Velocity"].ToString();
                        calstandarddata.ParasiticLoss = dt_result.Rows[0]["ParasiticLoss"].ToString();

                    }
                    else if (mainPanel.neusoftsocketinf.AREA == "山东日照")
                    {
                        // This branch sets up the socket in the same order, then logs in with both
                        // the current user and the ycy account.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string result_id = "", result_message = "";

                        // The fourth and fifth arguments are the ycy account's name and password,
                        // not a second copy of the current user's.
                        DataTable dt_result = mainPanel.neusoftsocket.loginUserCalibration(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref result_id, ref result_message);
                        if (dt_result == null || dt_result.Rows.Count == 0)
                        {
                            MessageBox.Show("代码:" + result_id + "|信息:" + result_message, "登录失败");
                            return;
                        }

                        calstandarddata.COChkAbs = dt_result.Rows[0]["COChkAbs"].ToString();
                        calstandarddata.HCChkAbs = dt_result.Rows[0]["HCChkAbs"].ToString();
                        calstandarddata.NOChkAbs = dt_result.Rows[0]["NOChkAbs"].ToString();
                        calstandarddata.CO2ChkAbs = dt_result.Rows[0]["CO2ChkAbs"].ToString();
                        calstandarddata.O2ChkAbs = dt_result.Rows[0]["O2ChkAbs"].ToString();

                        calstandarddata.COChkRel = dt_result.Rows[0]["COChkRel"].ToString();
                        calstandarddata.HCChkRel = dt_result.Rows[0]["HCChkRel"].ToString();
                        calstandarddata.NOChkRel = dt_result.Rows[0]["NOChkRel"].ToString();
                        calstandarddata.CO2ChkRel = dt_result.Rows[0]["CO2ChkRel"].ToString();
                        calstandarddata.O2ChkRel = dt_result.Rows[0]["O2ChkRel"].ToString();

                        calstandarddata.COCalAbs = dt_result.Rows[0]["COCalAbs"].ToString();
                        calstandarddata.HCCalAbs = dt_result.Rows[0]["HCCalAbs"].ToString();
                        calstandarddata.NOCalAbs = dt_result.Rows[0]["NOCalAbs"].ToString();
                        calstandarddata.CO2CalAbs = dt_result.Rows[0]["CO2CalAbs"].ToString();
                        calstandarddata.O2CalAbs = dt_result.Rows[0]["O2CalAbs"].ToString();

                        calstandarddata.COCalRel = dt_result.Rows[0]["COCalRel"].ToString();
                        calstandarddata.HCCalRel = dt_result.Rows[0]["HCCalRel"].ToString();
                        calstandarddata.NOCalRel = dt_result.Rows[0]["NOCalRel"].ToString();
                        calstandarddata.CO2CalRel = dt_result.Rows[0]["CO2CalRel"].ToString();
                        calstandarddata.O2CalRel = dt_result.Rows[0]["O2CalRel"].ToString();

                        calstandarddata.COT90 = dt_result.Rows[0]["COT90"].ToString();
                        calstandarddata.HCT90 = dt_result.Rows[0]["HCT90"].ToString();
                        calstandarddata.NOT90 = dt_result.Rows[0]["NOT90"].ToString();
                        calstandarddata.CO2T90 = dt_result.Rows[0]["CO2T90"].ToString();
                        calstandarddata.O2T90 = dt_result.Rows[0]["O2T90"].ToString();

                        calstandarddata.COT10 = dt_result.Rows[0]["COT10"].ToString();
                        calstandarddata.HCT10 = dt_result.Rows[0]["HCT10"].ToString();
                        calstandarddata.NOT10 = dt_result.Rows[0]["NOT10"].ToString();
                        calstandarddata.CO2T10 = dt_result.Rows[0]["CO2T10"].ToString();
                        calstandarddata.O2T10 = dt_result.Rows[0]["O2T10"].ToString();

                        calstandarddata.Smoke = dt_result.Rows[0]["Smoke"].ToString();
                        calstandarddata.Rev = dt_result.Rows[0]["Rev"].ToString();
                        calstandarddata.Temperature = dt_result.Rows[0]["Temperature"].ToString();
                        calstandarddata.Humidity = dt_result.Rows[0]["Humidity"].ToString();
                        calstandarddata.AirPressure = dt_result.Rows[0]["AirPressure"].ToString();
                        calstandarddata.Coastdown = dt_result.Rows[0]["Coastdown"].ToString();
                        calstandarddata.Torque = dt_result.Rows[0]["Torque"].ToString();
                        calstandarddata.Velocity = dt_result.Rows[0]["Velocity"].ToString();
                        calstandarddata.ParasiticLoss = dt_result.Rows[0]["ParasiticLoss"].ToString();
                    }

                    else if (mainPanel.neusoftsocketinf.AREA == "V3.01" || mainPanel.neusoftsocketinf.AREA == "辽宁营口")
                    {
                        // "V3.01" and "辽宁营口" share this branch; the V4.0 branch below makes the
                        // same login call.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string result_status = "", result_message = "";

                        // The ref argument is a status here, not an id, and it is the only thing
                        // that decides success.
                        DataTable dt_result = mainPanel.neusoftsocket.loginUserCalibrationv301(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref result_status, ref result_message);

                        // Only the exact string "1" counts as success. An empty or other status
                        // shows result_message by itself, without any code or prefix, and returns.
                        if (result_status != "1")
                        {
                            MessageBox.Show(result_message, "警告");
                            return;
                        }
                        // Once the status is "1", the table is read at row 0 with the same columns
                        // as the other calibration branches.
                        calstandarddata.COChkAbs = dt_result.Rows[0]["COChkAbs"].ToString();
                        calstandarddata.HCChkAbs = dt_result.Rows[0]["HCChkAbs"].ToString();
                        calstandarddata.NOChkAbs = dt_result.Rows[0]["NOChkAbs"].ToString();
                        calstandarddata.CO2ChkAbs = dt_result.Rows[0]["CO2ChkAbs"].ToString();
                        calstandarddata.O2ChkAbs = dt_result.Rows[0]["O2ChkAbs"].ToString();

                        calstandarddata.COChkRel = dt_result.Rows[0]["COChkRel"].ToString();
                        calstandarddata.HCChkRel = dt_result.Rows[0]["HCChkRel"].ToString();
                        calstandarddata.NOChkRel = dt_result.Rows[0]["NOChkRel"].ToString();
                        calstandarddata.CO2ChkRel = dt_result.Rows[0]["CO2ChkRel"].ToString();
                        calstandarddata.O2ChkRel = dt_result.Rows[0]["O2ChkRel"].ToString();

                        calstandarddata.COCalAbs = dt_result.Rows[0]["COCalAbs"].ToString();
                        calstandarddata.HCCalAbs = dt_result.Rows[0]["HCCalAbs"].ToString();
                        calstandarddata.NOCalAbs = dt_result.Rows[0]["NOCalAbs"].ToString();
                        calstandarddata.CO2CalAbs = dt_result.Rows[0]["CO2CalAbs"].ToString();
                        calstandarddata.O2CalAbs = dt_result.Rows[0]["O2CalAbs"].ToString();

                        calstandarddata.COCalRel = dt_result.Rows[0]["COCalRel"].ToString();
                        calstandarddata.HCCalRel = dt_result.Rows[0]["HCCalRel"].ToString();
                        calstandarddata.NOCalRel = dt_result.Rows[0]["NOCalRel"].ToString();
                        calstandarddata.CO2CalRel = dt_result.Rows[0]["CO2CalRel"].ToString();
                        calstandarddata.O2CalRel = dt_result.Rows[0]["O2CalRel"].ToString();

                        calstandarddata.COT90 = dt_result.Rows[0]["COT90"].ToString();
                        calstandarddata.HCT90 = dt_result.Rows[0]["HCT90"].ToString();
                        calstandarddata.NOT90 = dt_result.Rows[0]["NOT90"].ToString();
                        calstandarddata.CO2T90 = dt_result.Rows[0]["CO2T90"].ToString();
                        calstandarddata.O2T90 = dt_result.Rows[0]["O2T90"].ToString();

                        calstandarddata.COT10 = dt_result.Rows[0]["COT10"].ToString();
                        calstandarddata.HCT10 = dt_result.Rows[0]["HCT10"].ToString();
                        calstandarddata.NOT10 = dt_result.Rows[0]["NOT10"].ToString();
                        calstandarddata.CO2T10 = dt_result.Rows[0]["CO2T10"].ToString();
                        calstandarddata.O2T10 = dt_result.Rows[0]["O2T10"].ToString();

                        calstandarddata.Smoke = dt_result.Rows[0]["Smoke"].ToString();
                        calstandarddata.Rev = dt_result.Rows[0]["Rev"].ToString();
                        calstandarddata.Temperature = dt_result.Rows[0]["Temperature"].ToString();
                        calstandarddata.Humidity = dt_result.Rows[0]["Humidity"].ToString();
                        calstandarddata.AirPressure = dt_result.Rows[0]["AirPressure"].ToString();
                        calstandarddata.Coastdown = dt_result.Rows[0]["Coastdown"].ToString();
                        calstandarddata.Torque = dt_result.Rows[0]["Torque"].ToString();
                        calstandarddata.Velocity = dt_result.Rows[0]["Velocity"].ToString();
                        calstandarddata.ParasiticLoss = dt_result.Rows[0]["ParasiticLoss"].ToString();

                    }
                    else if (mainPanel.neusoftsocketinf.AREA == "V4.0")
                    {
                        // The steps match the "V3.01" branch, including the call to
                        // loginUserCalibrationv301.
                        mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                        string result_status = "", result_message = "";

                        // The call and its arguments match the "V3.01" branch, so the two differ
                        // only in the caption text of the failure message.
                        DataTable dt_result = mainPanel.neusoftsocket.loginUserCalibrationv301(mainPanel.nowUser.userName, mainPanel.nowUser.userPassword, "1", mainPanel.nowUser.ycyuserName, mainPanel.nowUser.ycyuserPassword, ref result_status, ref result_message);

                        // On failure the message gets a "标定登录失败：" prefix, which the "V3.01" branch
                        // does not add.
                        if (result_status != "1")
                        {
                            MessageBox.Show("标定登录失败：" + result_message, "警告");
                            return;
                        }
                        calstandarddata.COChkAbs = dt_result.Rows[0]["COChkAbs"].ToString();
                        calstandarddata.HCChkAbs = dt_result.Rows[0]["HCChkAbs"].ToString();
                        calstandarddata.NOChkAbs = dt_result.Rows[0]["NOChkAbs"].ToString();
                        calstandarddata.CO2ChkAbs = dt_result.Rows[0]["CO2ChkAbs"].ToString();
                        calstandarddata.O2ChkAbs = dt_result.Rows[0]["O2ChkAbs"].ToString();

                        calstandarddata.COChkRel = dt_result.Rows[0]["COChkRel"].ToString();
                        calstandarddata.HCChkRel = dt_result.Rows[0]["HCChkRel"].ToString();
                        calstandarddata.NOChkRel = dt_result.Rows[0]["NOChkRel"].ToString();
                        calstandarddata.CO2ChkRel = dt_result.Rows[0]["CO2ChkRel"].ToString();
                        calstandarddata.O2ChkRel = dt_result.Rows[0]["O2ChkRel"].ToString();

                        calstandarddata.COCalAbs = dt_result.Rows[0]["COCalAbs"].ToString();
                        calstandarddata.HCCalAbs = dt_result.Rows[0]["HCCalAbs"].ToString();
                        calstandarddata.NOCalAbs = dt_result.Rows[0]["NOCalAbs"].ToString();
                        calstandarddata.CO2CalAbs = dt_result.Rows[0]["CO2CalAbs"].ToString();
                        calstandarddata.O2CalAbs = dt_result.Rows[0]["O2CalAbs"].ToString();

                        calstandarddata.COCalRel = dt_result.Rows[0]["COCalRel"].ToString();
                        calstandarddata.HCCalRel = dt_result.Rows[0]["HCCalRel"].ToString();
                        calstandarddata.NOCalRel = dt_result.Rows[0]["NOCalRel"].ToString();
                        calstandarddata.CO2CalRel = dt_result.Rows[0]["CO2CalRel"].ToString();
                        calstandarddata.O2CalRel = dt_result.Rows[0]["O2CalRel"].ToString();

                        calstandarddata.COT90 = dt_result.Rows[0]["COT90"].ToString();
                        calstandarddata.HCT90 = dt_result.Rows[0]["HCT90"].ToString();
                        calstandarddata.NOT90 = dt_result.Rows[0]["NOT90"].ToString();
                        calstandarddata.CO2T90 = dt_result.Rows[0]["CO2T90"].ToString();
                        calstandarddata.O2T90 = dt_result.Rows[0]["O2T90"].ToString();

                        calstandarddata.COT10 = dt_result.Rows[0]["COT10"].ToString();
                        calstandarddata.HCT10 = dt_result.Rows[0]["HCT10"].ToString();
                        calstandarddata.NOT10 = dt_result.Rows[0]["NOT10"].ToString();
                        calstandarddata.CO2T10 = dt_result.Rows[0]["CO2T10"].ToString();
                        calstandarddata.O2T10 = dt_result.Rows[0]["O2T10"].ToString();

                        calstandarddata.Smoke = dt_result.Rows[0]["Smoke"].ToString();
                        calstandarddata.Rev = dt_result.Rows[0]["Rev"].ToString();
                        calstandarddata.Temperature = dt_result.Rows[0]["Temperature"].ToString();
                        calstandarddata.Humidity = dt_result.Rows[0]["Humidity"].ToString();
                        calstandarddata.AirPressure = dt_result.Rows[0]["AirPressure"].ToString();
                        calstandarddata.Coastdown = dt_result.Rows[0]["Coastdown"].ToString();
                        calstandarddata.Torque = dt_result.Rows[0]["Torque"].ToString();
                        calstandarddata.Velocity = dt_result.Rows[0]["Velocity"].ToString();
                        calstandarddata.ParasiticLoss = dt_result.Rows[0]["ParasiticLoss"].ToString();
                    }
                    else if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                    {
                        // This branch uses the separate neusoftv50 object, skips init_equipment,
                        // and assigns nothing to calstandarddata.
                        string result_status_v50 = null, result_message_v50 = null;
                        // The passwords for both accounts are looked up in
                        // mainPanel.Dict_UserPassword, keyed by user name, through
                        // ini.INIIO.TryGetDictValue, with "111111" passed as the last argument.
                        // The password stored on nowUser is not used here.
                        mainPanel.neusoftv50.loginUser(mainPanel.nowUser.userName, ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, mainPanel.nowUser.userName, "111111"), "1",
                             mainPanel.nowUser.ycyuserName, ini.INIIO.TryGetDictValue(mainPanel.Dict_UserPassword, mainPanel.nowUser.ycyuserName, "111111"),
                             out result_status_v50, out result_message_v50);

                        // Succeeds only on status "1"; otherwise the message is prefixed the same
                        // way as in V4.0 and the load returns.
                        if (result_status_v50 != "1")
                        {
                            MessageBox.Show("标定登录失败：" + result_message_v50, "警告");
                            return;
                        }

                    }
                    else
                    {

                    }

                    #endregion

                }
                else if (mainPanel.NetMode == "南华联网V301")
                {
                    // statusFlag starts at 1, which the check below treats as failure, so success
                    // needs UploadLineStatus to set it to something else.
                    int statusFlag = 1;
                    string StatusMsg = "";
                    // Both a false return and a flag left at 1 count as failure. For example, true
                    // with flag 0 passes, while true with flag 1, or any false return, shows
                    // StatusMsg and returns, and the finish button stays hidden.
                    if (!mainPanel.nhinterface_new.UploadLineStatus((int)mainPanel.LineStatusType.自诊, ref statusFlag, ref StatusMsg) || statusFlag == 1)
                    {
                        MessageBox.Show("上传检测线状态（正在自检）失败，请重新进入自检界面\r\n错误信息：" + StatusMsg);
                        return;
                    }
                    // The designer starts this button hidden, and this line, once the status
                    // upload succeeds, is the only place in the code shown here that makes it
                    // visible.
                    btFinishSelfCheck.Visible = true;

                    // The user is told to press the finish button after every self-check is done;
                    // this load does not send the finish or idle status itself.
                    MessageBox.Show("请在完成全部自检后点击按钮“全部自检完成”\r\n以完成向平台发送自检完成、检测线空闲信息");
                }
                else if (mainPanel.NetMode == "喜邦联网")
                {

                    // limitCO and limitHC are inline out locals. On success they are not stored
                    // anywhere in this method.
                    if (!mainPanel.xbsocket.Send_GET_DAILY_CHECK_STD(out string limitCO, out string limitHC))
                    {
                        // On failure the text in limitHC is shown as the error information, and
                        // the load returns.
                        MessageBox.Show("获取设备日常检查限值失败，\r\n错误信息：" + limitHC);
                        return;
                    }
                }
                else if (mainPanel.NetMode == "真远科技联网")
                {

                }
            }

        }

        /// <summary>
        /// Sets ZjKind to 1 and updates the status panel, then runs the shared start handler.
        /// </summary>
        private void buttonYR_Click(object sender, EventArgs e)
        {
            // ZjKind is set first, so the new value is already in place when
            // btStartSelfCheck_Click runs at the end of this method.
            ZjKind = 1;
            // The designer starts pStatusShow hidden, so this is what makes the status label
            // visible.
            pStatusShow.Visible = true;
            ChangeLabelText(lbSelfCheckStatus, "准备进行设备预热");
            // Places lbSelfCheckStatus inside pStatusShow with the arguments 0 and 5, after the
            // text is set, so an AutoSize label is positioned at its new size.
            ChangeLabelLocationInPanel(lbSelfCheckStatus, pStatusShow, 0, 5);
            // The original sender and event args are passed through unchanged, and the rest of the
            // self-check is left to btStartSelfCheck_Click.
            btStartSelfCheck_Click(sender, e);
        }
    }
}
