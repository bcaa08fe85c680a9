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

        public void init_equipment(string IP, string PORT)
        {
            StandInLog.Call("NeusoftSocket.init_equipment", IP, PORT);
        }

        public DataTable loginUserCalibrationFj(string userName, string userPassword, string p3, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Answer("NeusoftSocket.loginUserCalibrationFj", out backFlag, "1", out backinstruction, "成功", userName, userPassword, p3);
            return StandInLog.ZeroRow(CalibrationColumns);
        }

        public DataTable loginUserCalibrationV202(string userName, string userPassword, string p3, string userName2, string userPassword2, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Answer("NeusoftSocket.loginUserCalibrationV202", out backFlag, "1", out backinstruction, "成功", userName, userPassword, p3, userName2, userPassword2);
            return StandInLog.ZeroRow(CalibrationColumns);
        }

        public DataTable loginUserCalibration(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Answer("NeusoftSocket.loginUserCalibration", out backFlag, "1", out backinstruction, "成功", userName, userPassword, p3, ycyuserName, ycyuserPassword);
            return StandInLog.ZeroRow(CalibrationColumns);
        }

        public DataTable loginUserCalibrationv301(string userName, string userPassword, string p3, string ycyuserName, string ycyuserPassword, ref string backFlag, ref string backinstruction)
        {
            StandInLog.Answer("NeusoftSocket.loginUserCalibrationv301", out backFlag, "1", out backinstruction, "成功", userName, userPassword, p3, ycyuserName, ycyuserPassword);
            return StandInLog.ZeroRow(CalibrationColumns);
        }

        public void UploadSelfcheckResult(ZjQxzData qxz_data, ref string back_code, ref string back_Description)
            => StandInLog.Answer("NeusoftSocket.UploadSelfcheckResult", out back_code, "1", out back_Description, "", qxz_data);

        public void UploadAnalyzerCalCheckRequest(NeusoftUtil.AnalyzerCalCheck ac, DataTable dataseconds_fqydd_l, out string outMsg, out string msgNumber)
            => StandInLog.Answer("NeusoftSocket.UploadAnalyzerCalCheckRequest", out outMsg, "成功", out msgNumber, "成功", ac, dataseconds_fqydd_l);

        public void UploadLowStandardGasCheck(NeusoftUtil.LowStandardGasCheck data, out string msg, out string err)
            => StandInLog.Answer("NeusoftSocket.UploadLowStandardGasCheck", out msg, "成功", out err, "", data);

        public void UploadAnalyzerO2RangeCheck(NeusoftUtil.AnalyzerO2RangeCheck o2RangeCheckData, ref string sysReturnInfCode, ref string sysReturnInfMessage)
            => StandInLog.Answer("NeusoftSocket.UploadAnalyzerO2RangeCheck", out sysReturnInfCode, "1", out sysReturnInfMessage, "", o2RangeCheckData);

        public void UploadAnalyzerFullCal(ZjFqyDlcData fqy_wdlow_data, ZjFqyDlcData fqy_wdmidlow_data, ZjFqyDlcData fqy_wdmidhigh_data, ZjFqyDlcData fqy_wdhigh_data, ref string neuSocketCode, ref string neuSocketMsg)
            => StandInLog.Answer("NeusoftSocket.UploadAnalyzerFullCal", out neuSocketCode, "1", out neuSocketMsg, "成功", fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data);

        public void UploadCoastdownRequest(NeusoftUtil.Coastdown cutdwon, DataTable dataseconds_jzhx, ref string result, ref string msg)
            => StandInLog.Answer("NeusoftSocket.UploadCoastdownRequest", out result, "1", out msg, "成功", cutdwon, dataseconds_jzhx);

        public void UploadRreheatResultData(SelfCheckDataModel2019 selfCheckModel, bool p2, bool p3, bool p4, bool p5, out string tempmessage, out string upresult)
            => StandInLog.Answer("NeusoftSocket.UploadRreheatResultData", out tempmessage, "成功", out upresult, "1", selfCheckModel, p2, p3, p4, p5);

        public void UploadTorqueCalRequest(BDNlData nl_data, ref string send_msg, ref string back_msg)
            => StandInLog.Answer("NeusoftSocket.UploadTorqueCalRequest", out send_msg, "成功", out back_msg, "成功", nl_data);

        public void UploadSmokemeterCalRequest(NeusoftUtil.UploadSmokemeterCal uploadsmocal, ref string result, ref string resultString)
            => StandInLog.Answer("NeusoftSocket.UploadSmokemeterCalRequest", out result, "1", out resultString, "成功", uploadsmocal);
    }
}
