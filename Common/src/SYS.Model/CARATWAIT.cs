/*
 * Holds one waiting-vehicle row that CarWaitDal.fill copies from CARATWAIT columns of the same
 * name. A string field reads as empty when its column is missing or null; in that case JCRQ stays
 * DateTime.MinValue and the double fields stay 0. Each bool field is true only for the exact text
 * Y.
 */
using System;

namespace SYS.Model
{
    /// <summary>
    /// 待检车辆
    /// </summary>
    public class CARATWAIT
    {
        public string JYLSH;
        public string CLHP;
        public string VIN;
        public string JCFF;
        public string CZY;
        public string JSY;
        public string CLID;
        public string CPYS;
        public string JCBGBH;
        public string JCCS;
        public DateTime JCRQ;
        public string JCGWH;//检测线号
        public string JCZBH;//检测站编号
        public string DLY;//登录员
        public string XSLC;//行驶里程
        public string SFCJ;//是否初检
        public string SFCS;
        public string ECRYPT;
        public string BGJCFFYY;//变更检测方法原因
        public string GYXTXS;//供油系统形式
        public string SFLJ;//是否路检
        public string FWLX;//服务类型
        public string ICCARDNO;
        public string DPFS;
        public string RLZL;//燃料种类
        /// <summary>
        /// This is a string, not a bool, so fill copies the raw column text instead of turning it
        /// into true or false.
        /// </summary>
        public string IsOutlookChecked;//是否已做外观检验 Y/N
        public string OutLookCheckID;//外观检验记录ID
        public bool OBDTxFail;//OBD通讯失败
        public bool isElectricDrive;//是否电驱动（混合动力）
        public bool isJudgeOBD;//是否判定OBD
        public bool uselambda;//是否使用下发的过量空气系数限值
        public double lambdaup;//过量空气系数上限
        public double lambdadown;//过量空气系数下限
    }
}
