// Stand-in for NeusoftUtil.NeusoftSocket, the client of the 东软联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace NeusoftUtil
{
    public class NeusoftSocket
    {
        /// <summary>The columns of the calibration standards the platform returns at login; the stand-in fills each with 0.</summary>
        private static readonly string[] CalibrationColumns = {
            "COChkAbs", "HCChkAbs", "NOChkAbs", "CO2ChkAbs", "O2ChkAbs", "COChkRel", "HCChkRel", "NOChkRel", "CO2ChkRel", "O2ChkRel",
            "COCalAbs", "HCCalAbs", "NOCalAbs", "CO2CalAbs", "O2CalAbs", "COCalRel", "HCCalRel", "NOCalRel", "CO2CalRel", "O2CalRel",
            "COT90", "HCT90", "NOT90", "CO2T90", "O2T90", "COT10", "HCT10", "NOT10", "CO2T10", "O2T10",
            "Smoke", "Rev", "Temperature", "Humidity", "AirPressure", "Coastdown", "Torque", "Velocity", "ParasiticLoss" };

        private static DataTable CalibrationTable()
        {
            DataTable table = new DataTable();
            foreach (string column in CalibrationColumns)
                table.Columns.Add(column);
            DataRow row = table.NewRow();
            foreach (string column in CalibrationColumns)
                row[column] = "0";
            table.Rows.Add(row);
            return table;
        }

        public void init_equipment(string IP, string PORT)
        {
            StandInLog.Call("NeusoftSocket.init_equipment", IP, PORT);
        }

        public DataTable loginUserCalibrationFj(string userName, string userPassword, string p3, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Call("NeusoftSocket.loginUserCalibrationFj", userName, userPassword, p3);
            backFlag = "1";
            backinstruction = "成功";
            return CalibrationTable();
        }

        public DataTable loginUserCalibrationV202(string userName, string userPassword, string p3, string userName2, string userPassword2, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Call("NeusoftSocket.loginUserCalibrationV202", userName, userPassword, p3, userName2, userPassword2);
            backFlag = "1";
            backinstruction = "成功";
            return CalibrationTable();
        }

        public DataTable loginUserCalibration(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Call("NeusoftSocket.loginUserCalibration", userName, userPassword, p3, ycyuserName, ycyuserPassword);
            backFlag = "1";
            backinstruction = "成功";
            return CalibrationTable();
        }

        public DataTable loginUserCalibrationv301(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Call("NeusoftSocket.loginUserCalibrationv301", userName, userPassword, p3, ycyuserName, ycyuserPassword);
            backFlag = "1";
            backinstruction = "成功";
            return CalibrationTable();
        }

        public void UploadSelfcheckResult(ZjQxzData qxz_data, ref string back_code, ref string back_Description)
        {
            StandInLog.Call("NeusoftSocket.UploadSelfcheckResult", qxz_data);
            back_code = "1";
            back_Description = "";
        }

        public void UploadAnalyzerCalCheckRequest(NeusoftUtil.AnalyzerCalCheck ac, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
        {
            StandInLog.Call("NeusoftSocket.UploadAnalyzerCalCheckRequest", ac, dataseconds_fqydd_l);
            outMsg = "成功";
            msgNumber = "成功";
        }

        public void UploadLowStandardGasCheck(NeusoftUtil.LowStandardGasCheck data, out string msg, out string err)
        {
            StandInLog.Call("NeusoftSocket.UploadLowStandardGasCheck", data);
            msg = "成功";
            err = "";
        }

        public void UploadAnalyzerO2RangeCheck(NeusoftUtil.AnalyzerO2RangeCheck o2RangeCheckData, ref string sysReturnInfCode, ref string sysReturnInfMessage)
        {
            StandInLog.Call("NeusoftSocket.UploadAnalyzerO2RangeCheck", o2RangeCheckData);
            sysReturnInfCode = "1";
            sysReturnInfMessage = "";
        }

        public void UploadAnalyzerFullCal(ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, ref string neuSocketCode, ref string neuSocketMsg)
        {
            StandInLog.Call("NeusoftSocket.UploadAnalyzerFullCal", fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data);
            neuSocketCode = "1";
            neuSocketMsg = "成功";
        }

        public void UploadCoastdownRequest(NeusoftUtil.Coastdown cutdwon, DataTable dataseconds_jzhx, ref string result, ref string msg)
        {
            StandInLog.Call("NeusoftSocket.UploadCoastdownRequest", cutdwon, dataseconds_jzhx);
            result = "1";
            msg = "成功";
        }

        public void UploadRreheatResultData(SelfCheckDataModel2019 selfCheckModel, bool p2, bool p3, bool p4, bool p5, out string tempmessage, out string upresult)
        {
            StandInLog.Call("NeusoftSocket.UploadRreheatResultData", selfCheckModel, p2, p3, p4, p5);
            tempmessage = "成功";
            upresult = "1";
        }

        public void UploadTorqueCalRequest(BDNlData nl_data, ref string send_msg, ref string back_msg)
        {
            StandInLog.Call("NeusoftSocket.UploadTorqueCalRequest", nl_data);
            send_msg = "成功";
            back_msg = "成功";
        }

        public void UploadSmokemeterCalRequest(NeusoftUtil.UploadSmokemeterCal uploadsmocal, ref string result, ref string resultString)
        {
            StandInLog.Call("NeusoftSocket.UploadSmokemeterCalRequest", uploadsmocal);
            result = "1";
            resultString = "成功";
        }
    }
}
