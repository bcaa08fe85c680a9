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
            => StandInLog.Answer("daliInterface.sendBDZJProcessData", out result_code, "1", out result_msg, "成功", dataseconds_jzhx_cy, zjlx, num11, userName);

        public bool sendJZHXCYData(BDJzhxData jzhxCY_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int num11, string userName, ref string result_code, ref string result_msg)
            => StandInLog.Answer("daliInterface.sendJZHXCYData", out result_code, "1", out result_msg, "成功", jzhxCY_data, zjlx, num11, userName);

        public bool sendFQYDDHighXysjData(ZjFqyDlcData fqy_ddhigh_data, string p2, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
            => StandInLog.Answer("daliInterface.sendFQYDDHighXysjData", out msgCode, "1", out msgString, "成功", fqy_ddhigh_data, p2, zjlx, zjno, userName);

        public bool sendFQYDDHighData(ZjFqyDlcData fqy_ddhigh_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
            => StandInLog.Answer("daliInterface.sendFQYDDHighData", out msgCode, "1", out msgString, "成功", fqy_ddhigh_data, zjlx, zjno, userName);

        public bool sendFQYDDLowData(ZjFqyDlcData fqy_ddlow_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
            => StandInLog.Answer("daliInterface.sendFQYDDLowData", out msgCode, "1", out msgString, "成功", fqy_ddlow_data, zjlx, zjno, userName);

        public bool sendFQYDDZeroData(ZjFqyDlcData fqy_ddzero_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int p3, string userName, out string msgCode, out string msgString)
            => StandInLog.Answer("daliInterface.sendFQYDDZeroData", out msgCode, "1", out msgString, "成功", fqy_ddzero_data, zjlx, p3, userName);

        public bool sendFQYZHLData(ZjNOxCrData fqy_conversionrate_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjno, string userName, out string msgCode, out string msgString)
            => StandInLog.Answer("daliInterface.sendFQYZHLData", out msgCode, "1", out msgString, "成功", fqy_conversionrate_data, zjlx, zjno, userName);

        public bool sendTestPicture(SYS.Model.CARATWAIT carbj, string pushTxt, ref string resultCode, ref string resultMsg)
            => StandInLog.Answer("daliInterface.sendTestPicture", out resultCode, "1", out resultMsg, "成功", carbj, pushTxt);

        public bool sendJZHXQYData(ZjJzhxData jzhx_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int zjgs, string userName, ref string result2, ref string errinfo2)
            => StandInLog.Answer("daliInterface.sendJZHXQYData", out result2, "1", out errinfo2, "", jzhx_data, zjlx, zjgs, userName);

        public bool sendNOFQYXLData(leakcheck noxfqy_leckdata, DlWebClient.daliInterface.enum_dalizjlx zjlx, int todayindex, string userName, ref string rscode, ref string rsdesc)
            => StandInLog.Answer("daliInterface.sendNOFQYXLData", out rscode, "1", out rsdesc, "", noxfqy_leckdata, zjlx, todayindex, userName);

        public bool sendYDJData(ZjYdjData ydj_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int num, string userName, ref string resultCode, ref string resultMsg)
            => StandInLog.Answer("daliInterface.sendYDJData", out resultCode, "1", out resultMsg, "成功", ydj_data, zjlx, num, userName);

        public bool sendJSGLCYData(ZjJsglData jsglCY_data, DlWebClient.daliInterface.enum_dalizjlx zjlx, int bddate_tday, string userName, ref string dali_code, ref string dali_msg)
            => StandInLog.Answer("daliInterface.sendJSGLCYData", out dali_code, "1", out dali_msg, "成功", jsglCY_data, zjlx, bddate_tday, userName);
    }
}
