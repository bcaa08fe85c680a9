/*
 * Holds the vehicle record that CarWaitDal reads from CARINF using the waiting car's CLID, with
 * each field filled from the column of the same name. Everything except ZCRQ and SCRQ is text, so
 * quantities such as ZZL, EDGL or QGS must be parsed by whoever reads them and may be empty
 * strings. The two dates stay DateTime.MinValue when their column is null or absent.
 */
using System;

namespace SYS.Model
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class CARINF
    {
        public string RLZL;//燃料种类
        public string CLHP;//车辆号牌
        public string CLLX;//车辆类型
        public string CLZL;//车辆种类
        public string JCLB;//检测类别
        public string CZ;//车主
        public string CZDZ;//车主地址
        public string LXDH;//联系电话
        public string PP;//品牌
        public string XH;//型号
        public string SYXZ;//使用性质
        public string CLSBM;//车辆识别码
        public string SCQY;//生产企业
        public string ZZL;//总质量
        public string JZZL;//基准质量
        public string ZBZL;//整备质量
        public string HDZK;//核定载客
        public DateTime ZCRQ;//注册日期
        public DateTime SCRQ;//生产日期
        public string QDXS;//驱动形式
        public string QDLTQY;//驱动轮胎气压
        public string BSQXS;//变速器形式
        public string DWS;//档位数
        public string FDJXH;//发动机型号
        public string FDJSCQY;//发动机生产企业
        public string QGS;//气缸数
        public string CCS;//冲程数
        public string FDJPL;//发动机排量
        public string EDGL;//额定功率
        public string EDZS;//额定转速
        public string GYFS;//供油方式
        public string JQFS;//进气方式
        public string JHZZ;//净化装置
        public string RYPH;//燃油牌号
        /// <summary>
        /// SFWDZR, SFYQBF, DKGYYB and DLSP are strings, so fill stores their raw text rather than a
        /// bool.
        /// </summary>
        public string SFWDZR;
        public string SFYQBF;
        public string SSXQ;//所属辖区
        public string JCFS;//检测方式
        public string OBD;//有无OBD
        public string DKGYYB;
        public string DLSP;
        public string CHZZ;//催化转化器
    }
}
