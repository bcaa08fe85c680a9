/*
 * Header values shared by every self-check or calibration upload. All of them are text, so times
 * and ambient readings must be formatted before they are assigned.
 */
namespace carinfor
{
    /// <summary>
    /// 喜邦联网自检/标定上报的公共数据
    /// </summary>
    public class XB_BD_PUBLIC_DATA
    {
        public string DevID;//设备类别代码
        public string Items;//检查项目代码
        public string BeginTime;//开始时间
        public string EndTime;//结束时间
        public string WD;//温度
        public string SD;//湿度
        public string DQY;//大气压
        public string Operator;//操作员
        public string CylinderNumber;//标准气瓶编号
    }
}
