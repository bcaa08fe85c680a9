/*
 * Keeps the vehicle currently logged in for testing as static state shared by the whole process,
 * along with limit values received from networked platforms. loadWaitingCar replaces the
 * waiting-car and vehicle records together and resets every network-derived field. This stops
 * limits left from the previous vehicle from applying to the new one. The Xb limit fields use null
 * for "not received", while the other two are reset to new empty objects.
 */
using SYS.Model;

namespace exhaustDetect
{
    /// <summary>
    /// 车辆登录状态：当前登录检测的车辆（待检信息carbj、车辆信息modelbj）及联网下发的限值
    /// </summary>
    public static class carLogin
    {
        /// <summary>
        /// 当前待检车辆
        /// </summary>
        public static CARATWAIT carbj = new CARATWAIT();
        /// <summary>
        /// 当前车辆信息
        /// </summary>
        public static CARINF modelbj = new CARINF();
        /// <summary>
        /// 金华联网车辆信息
        /// </summary>
        public static JhCarInfo carbjJh = new JhCarInfo();
        /// <summary>
        /// 东软联网下发的限值
        /// </summary>
        public static jsCheckLimitModel limitdatainf = new jsCheckLimitModel();
        /// <summary>
        /// 喜邦联网下发的滤纸烟度限值，未下发时为null
        /// </summary>
        public static XbLzLimit xblzxz = null;
        /// <summary>
        /// 喜邦联网下发的双怠速限值，未下发时为null
        /// </summary>
        public static XbSdsLimit xbsdsxz = null;
        /// <summary>
        /// 喜邦联网下发的摩托车双怠速限值，未下发时为null
        /// </summary>
        public static XbSdsLimit xbsdsmxz = null;

        /// <summary>
        /// 金华联网车辆信息
        /// </summary>
        public class JhCarInfo
        {
            public string EPVTYPE = "";
        }

        /// <summary>
        /// 喜邦联网滤纸烟度限值
        /// </summary>
        public class XbLzLimit
        {
            public double TrayStd;
        }

        /// <summary>
        /// 喜邦联网双怠速限值（摩托车只有怠速限值）
        /// </summary>
        public class XbSdsLimit
        {
            public double GDSHCStd;
            public double GDSCOStd;
            public double DSHCStd;
            public double DSCOStd;
        }

        /// <summary>
        /// 登录一辆待检车辆：从数据库取最早登记的一辆待检车辆及其车辆信息，没有待检车辆时返回false
        /// </summary>
        public static bool loadWaitingCar()
        {
            CARATWAIT wait;
            CARINF car;
            // If no waiting car is returned, the method exits before changing anything, so the
            // previously logged-in vehicle and its limits stay as they were.
            if (!SYS_DAL.CarWaitDal.GetFirstWaitingCar(out wait, out car))
                return false;
            carbj = wait;
            modelbj = car;
            // These resets run after every successful login, so network data must be loaded again
            // after this call.
            carbjJh = new JhCarInfo();
            limitdatainf = new jsCheckLimitModel();
            xblzxz = null;
            xbsdsxz = null;
            xbsdsmxz = null;
            return true;
        }
    }
}
