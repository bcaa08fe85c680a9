// Stand-in for DlWebClient.daliInterface, the client of the 大理联网 platform, which is not part of this program.
// It opens no connection: each call is logged and answered as a reachable platform that accepts it would.
using System;
using System.Data;
using SYS_MODEL;
using Stubs.Platforms;

namespace DlWebClient
{
    public class daliInterface
    {
        public enum enum_dalizjlx
        {
            JZHX, zj_cyjzhx, JSGL_CY, 通过零气检查NOFXY气样管路泄漏, zj_fqylow, YDJ,
            bd_zj_fqyxysj, bd_bdzj_fqygq, bd_zj_fqydd, bd_zj_fqylj, bd_zj_fqyzhl
        }

        public bool sendBDZJProcessData(DataTable dataseconds_jzhx_cy, DlWebClient.daliInterface.enum_dalizjlx zjlx, int num11, string userName, out string result_code, out string result_msg)
        {
            StandInLog.Call("daliInterface.sendBDZJProcessData", dataseconds_jzhx_cy, zjlx, num11, userName);
            result_code = "1";
            result_msg = "成功";
            return true;
        }

        public bool sendJZHXCYData(BDJzhxData jzhxCY_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int num11, string userName, ref string result_code, ref string result_msg)
        {
            StandInLog.Call("daliInterface.sendJZHXCYData", jzhxCY_data, zjlx, num11, userName);
            result_code = "1";
            result_msg = "成功";
            return true;
        }

        public bool sendFQYDDHighXysjData(ZjFqyDlcData fqy_ddhigh_data, string p2, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
        {
            StandInLog.Call("daliInterface.sendFQYDDHighXysjData", fqy_ddhigh_data, p2, zjlx, zjno, userName);
            msgCode = "1";
            msgString = "成功";
            return true;
        }

        public bool sendFQYDDHighData(ZjFqyDlcData fqy_ddhigh_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
        {
            StandInLog.Call("daliInterface.sendFQYDDHighData", fqy_ddhigh_data, zjlx, zjno, userName);
            msgCode = "1";
            msgString = "成功";
            return true;
        }

        public bool sendFQYDDLowData(ZjFqyDlcData fqy_ddlow_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
        {
            StandInLog.Call("daliInterface.sendFQYDDLowData", fqy_ddlow_data, zjlx, zjno, userName);
            msgCode = "1";
            msgString = "成功";
            return true;
        }

        public bool sendFQYDDZeroData(ZjFqyDlcData fqy_ddzero_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int p3, string userName, out string msgCode, out string msgString)
        {
            StandInLog.Call("daliInterface.sendFQYDDZeroData", fqy_ddzero_data, zjlx, p3, userName);
            msgCode = "1";
            msgString = "成功";
            return true;
        }

        public bool sendFQYZHLData(ZjNOxCrData fqy_conversionrate_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
        {
            StandInLog.Call("daliInterface.sendFQYZHLData", fqy_conversionrate_data, zjlx, zjno, userName);
            msgCode = "1";
            msgString = "成功";
            return true;
        }

        public bool sendTestPicture(SYS.Model.CARATWAIT carbj, string pushTxt, ref string resultCode, ref string resultMsg)
        {
            StandInLog.Call("daliInterface.sendTestPicture", carbj, pushTxt);
            resultCode = "1";
            resultMsg = "成功";
            return true;
        }

        public bool sendJZHXQYData(ZjJzhxData jzhx_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjgs, string userName, ref string result2, ref string errinfo2)
        {
            StandInLog.Call("daliInterface.sendJZHXQYData", jzhx_data, zjlx, zjgs, userName);
            result2 = "1";
            errinfo2 = "";
            return true;
        }

        public bool sendNOFQYXLData(leakcheck noxfqy_leckdata, DlWebClient.daliInterface.enum_dalizjlx zjlx, int todayindex, string userName, ref string rscode, ref string rsdesc)
        {
            StandInLog.Call("daliInterface.sendNOFQYXLData", noxfqy_leckdata, zjlx, todayindex, userName);
            rscode = "1";
            rsdesc = "";
            return true;
        }

        public bool sendYDJData(ZjYdjData ydj_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int num, string userName, ref string resultCode, ref string resultMsg)
        {
            StandInLog.Call("daliInterface.sendYDJData", ydj_data, zjlx, num, userName);
            resultCode = "1";
            resultMsg = "成功";
            return true;
        }

        public bool sendJSGLCYData(ZjJsglData jsglCY_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int bddate_tday, string userName, ref string dali_code, ref string dali_msg)
        {
            StandInLog.Call("daliInterface.sendJSGLCYData", jsglCY_data, zjlx, bddate_tday, userName);
            dali_code = "1";
            dali_msg = "成功";
            return true;
        }
    }
}
