using System.Collections.Generic;

namespace VeltaDex
{
    /// <summary>
    /// 潍坊联网OBD检测仪：mc 名称，zj 主键（上传时使用的设备编号）
    /// </summary>
    public class WfOBDxh
    {
        public string mc { set; get; }
        public string zj { set; get; }
    }

    /// <summary>
    /// 潍坊联网OBD检测仪列表
    /// </summary>
    public class WfOBDxhList
    {
        public List<WfOBDxh> info { get; set; }
    }
}
