using System;
using System.Collections.Generic;
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 双怠速法检测结果的保存（SDS表，每次检测一行）
    /// </summary>
    public class SDSdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, SDS data)
        {
            try
            {
                Dictionary<string, object> extra = new Dictionary<string, object>();
                extra.Add("CLID", clid);
                extra.Add("JCBGBH", jcbgbh);
                return ModelRow.Insert("SDS", data, extra);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存双怠速法检测结果出错:" + er.Message);
                return false;
            }
        }
    }
}
