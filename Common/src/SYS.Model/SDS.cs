/*
 * Holds one SDS result as strings, except JCRQ, which is a DateTime and reads DateTime.MinValue
 * until set. Unlike ASM and JZJS, it carries its own vehicle and record keys: CLID, CLPH, JYLSH,
 * JYCS and JCBGBH. It also holds the equipment fields listed at its end.
 */
using System;

namespace SYS.Model
{
    /// <summary>
    /// 双怠速法（SDS）检测结果
    /// </summary>
    public class SDS
    {
        public string WD;//温度
        public string DQY;//大气压
        public string SD;//湿度
        public string YW;//油温
        public string GLKQXSXX;//过量空气系数下限
        public string GLKQXSSX;//过量空气系数上限
        public string LAMDAHIGHCLZ;//高怠速λ测量值
        public string LAMDAHIGHPD;//高怠速λ判定
        /// <summary>
        /// The LOW and HIGH values come in per-pollutant sets ending in XZ, CLZ and PD. The XXZ and
        /// XYZ fields further down extend some of these sets. Nothing here checks that a verdict
        /// agrees with its value and limit.
        /// </summary>
        public string COLOWXZ;
        public string COLOWCLZ;
        public string COLOWPD;
        public string HCLOWXZ;
        public string HCLOWCLZ;
        public string HCLOWPD;
        public string COHIGHXZ;
        public string COHIGHCLZ;
        public string COHIGHPD;
        public string HCHIGHXZ;
        public string HCHIGHCLZ;
        public string HCHIGHPD;
        public string ZSHIGH;//高怠速转速
        public string ZSLOW;//怠速转速
        public string JCKSSJ;
        public string JCJSSJ;
        public string ZHPD;
        public string CLID;//车辆ID
        public string CLPH;//车辆号牌
        public string JYLSH;//检验流水号
        public string JYCS;//检验次数
        public string JCBGBH;//检测报告编号
        public DateTime JCRQ;//检测日期
        public string LAMDAHIGHXZ;//高怠速λ限值
        public string CO2LOW;
        public string CO2HIGH;
        public string O2LOW;
        public string O2HIGH;
        public string COLOWXXZ;//低怠速CO修正值
        public string COHIGHXXZ;//高怠速CO修正值
        public string COLOWXYZ;//低怠速CO修约值
        public string COHIGHXYZ;
        public string HCLOWXYZ;
        public string HCHIGHXYZ;
        public string CO2LOWXYZ;
        public string CO2HIGHXYZ;
        public string LOWPD;//低怠速判定
        public string HIGHPD;//高怠速判定
        public string JYWDLOW;//低怠速机油温度
        public string JYWDHIGH;//高怠速机油温度
        public string SHY;//审核员
        public string SBRZBM;//设备认证编码
        /// <summary>
        /// The equipment fields come in prefixed groups (SB, ZSJ, FXY, OBD), each with XH and ZZC
        /// plus an MC or BH field, and all of them are plain text.
        /// </summary>
        public string SBMC;
        public string SBXH;
        public string SBZZC;
        public string ZSJXH;
        public string ZSJBH;
        public string ZSJZZC;
        public string FXYXH;
        public string FXYBH;
        public string FXYZZC;
        public string OBDXH;
        public string OBDBH;
        public string OBDZZC;
    }
}
