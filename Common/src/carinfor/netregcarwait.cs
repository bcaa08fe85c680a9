/*
 * Carries one vehicle's registration record as a flat set of string fields, one per column, and
 * saves itself through SYS_DAL.ModelRow.Write. Every field starts as null, and the caller fills
 * the ones it needs before calling writenetRegCarWait. That method adds the test-method code as an
 * extra column and hands back the status text from ModelRow.Write unchanged.
 */
using System.Collections.Generic;

namespace carinfor
{
    /// <summary>
    /// 上报联网平台的待检车辆登记信息，写入NETREGCARWAIT表
    /// </summary>
    public class netregcarwait
    {
        public string JCBGBH;
        public string JCGWH;
        public string JCZBH;
        public string JCRQ;
        public string JCLB;
        public string JCLRY;
        public string JCCZY;
        public string JCJSY;
        public string CPHM;
        public string CLZL;
        public string CLLX;
        public string HPZL;
        public string CZMC;
        public string LXDZ;
        public string LXDH;
        public string CPMC;
        public string CPXH;
        public string SYXZ;
        public string CLSBM;
        public string CLSCQY;
        public string ZDZZL;
        public string JZZL;
        public string CCDJRQ;
        public string CCRQ;
        public string DCZZ;
        public string DPXH;
        public string QDFS;
        public string QDLTQY;
        public string BSQXS;
        public string DWS;
        public string FDJXH;
        public string FDJSCQY;
        public string QGS;
        public string FDJPL;
        public string RYXS;
        public string RYGG;
        public string LJXSLC;
        public string CHZHQ;
        public string JQFS;
        public string PQHCLZZ;
        public string RYPH;
        public string SFCJ;
        public string JCCS;
        public string SFWDZR;
        public string SFYQBF;
        public string SynchDate;
        public string SJCYS;
        public string SBRZBM;
        public string SBMC;
        public string SBXH;
        public string SBZZC;
        public string DPCGJ;
        public string PQFXY;
        public string LLJ;
        public string SSXQ;
        public string JCFS;
        public string SFCS;
        public string FDJEDZS;
        public string FDJEDGL;
        public string ECRYPT;
        public string BGJCFFYY;
        public string JYLSH;
        public string GYXTXS;
        public string SFLJ;
        public string FWLX;
        public string ICCardNo;
        public string ZBZL;
        public string DPFS;
        public string OBD;
        public string DKGYYB;
        public string DLSP;
        public string CHZZ;

        /// <summary>
        /// 以检测方法代码jcff登记待检车辆，成功返回"成功"，否则返回失败原因
        /// </summary>
        public string writenetRegCarWait(int jcff)
        {
            // JCFF is not a field of this class, so it travels beside the object in a separate
            // dictionary of extra column values. The dictionary is new on every call, so Add can
            // never meet a duplicate key.
            Dictionary<string, object> extra = new Dictionary<string, object>();
            extra.Add("JCFF", jcff);
            // There is no exception handling here, so anything ModelRow.Write throws reaches the
            // caller.
            return SYS_DAL.ModelRow.Write("NETREGCARWAIT", this, extra);
        }
    }
}
