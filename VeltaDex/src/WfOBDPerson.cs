using System.Collections.Generic;

namespace VeltaDex
{
    /// <summary>
    /// 潍坊联网OBD检测人员：mc 姓名，zj 主键（上传时使用的人员编号）
    /// </summary>
    public class WfOBDPerson
    {
        public string mc { set; get; }
        public string zj { set; get; }
    }

    /// <summary>
    /// 潍坊联网OBD检测人员列表
    /// </summary>
    public class WfOBDPersonList
    {
        public List<WfOBDPerson> info { get; set; }
    }
}
