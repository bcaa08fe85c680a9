using System;
using System.Collections.Generic;
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 加载减速法检测结果的保存（JZJS表，每次检测一行）
    /// </summary>
    public class JZJSdal
    {
        /// <summary>
        /// 保存车辆clid、检测报告编号jcbgbh的一次检测结果，成功返回true
        /// </summary>
        public bool Save(string clid, string jcbgbh, JZJS data)
        {
            try
            {
                Dictionary<string, object> extra = new Dictionary<string, object>();
                extra.Add("CLID", clid);
                extra.Add("JCBGBH", jcbgbh);
                return ModelRow.Insert("JZJS", data, extra);
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("保存加载减速法检测结果出错:" + er.Message);
                return false;
            }
        }
    }
}
