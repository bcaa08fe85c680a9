/*
 * Builds two JSON strings for an OBD result upload: a one-element array holding a header with
 * line, plate, coded plate colour and type, test type and test details, plus the OBD result table
 * serialized as given. If the plate colour or plate type cannot be mapped, it logs and returns
 * early, leaving both strings null and have_get_obd_data false, so callers should check that flag
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ini;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;

namespace JjWebClient
{
    public class JjOBDResultData
    {
        public string jsonParam;
        public string resultData;

        /// <summary>
        /// Set only as the constructor's last step, after both strings are built.
        /// </summary>
        public bool have_get_obd_data = false;

        public JjOBDResultData(string line_id, string clhp, string hpys, string hpzl, string jcff,
            string jccs, string jyy, string kssj, string jssj, string vin, Hashtable obd_result)
        {
            Hashtable head = new Hashtable();
            head.Add("LineNo", line_id);
            head.Add("License", clhp);
            // The two-colour case is tested first because its text also contains single colours
            // tested later, which would otherwise claim it.
            if (hpys.Contains("黄绿"))
                head.Add("LicenseType", 6);
            else if (hpys.Contains("蓝"))
                head.Add("LicenseType", 1);
            else if (hpys.Contains("黄"))
                head.Add("LicenseType", 2);
            else if (hpys.Contains("白"))
                head.Add("LicenseType", 3);
            else if (hpys.Contains("黑"))
                head.Add("LicenseType", 4);
            else if (hpys.Contains("绿"))
                head.Add("LicenseType", 5);
            else
            {
                INIIO.saveLogInf("江西九江联网准备OBD数据时车牌颜色(" + hpys + ")无法转换代码");
                return;
            }
            string hpzlcode = DataChange.getHpzlCode(hpzl);
            // An empty code from getHpzlCode is treated as no mapping.
            if (hpzlcode != "")
                head.Add("LicenseCode", hpzlcode);
            else
            {
                INIIO.saveLogInf("江西九江联网准备OBD数据时号牌种类(" + hpzl + ")无法转换代码");
                return;
            }
            // Any other method, including an empty string, gets Type 2.
            if (jcff == "VMAS" || jcff == "SDS" || jcff.Contains("瞬态") || jcff.Contains("双怠速"))
                head.Add("Type", 1);
            else
                head.Add("Type", 2);
            head.Add("TestTimes", jccs);
            head.Add("TestPerson", jyy);
            head.Add("TsBeginTime", kssj);
            head.Add("TsEndTime", jssj);
            head.Add("VIN", vin);

            // The header is wrapped in a list so jsonParam is a JSON array with one object.
            List<Hashtable> json_list = new List<Hashtable>();
            json_list.Add(head);
            jsonParam = JsonConvert.SerializeObject(json_list);
            resultData = JsonConvert.SerializeObject(obd_result);

            have_get_obd_data = true;
        }
    }
}
