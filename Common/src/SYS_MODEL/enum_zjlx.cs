/*
 * Numbers the self-check items. Some values have several names, and every name for a value casts
 * to the same int.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 自检项目类型；数值为该项目在 mainPanel.zjlx / zjlxmc 中的序号，同一项目的不同叫法取同一数值
    /// </summary>
    public enum enum_zjlx
    {
        /// <summary>
        /// When one value has several names, Enum.ToString returns one of them without saying
        /// which, so code should compare or cast the numbers rather than the names.
        /// </summary>
        JZHX = 1,//汽油加载滑行
        Jzhx_qy = 1,
        zjlx_jzhxcy = 2,//柴油加载滑行
        Jzhx_cy = 2,
        Jsgl_qy = 3,//汽油寄生功率
        寄生功率_柴油 = 4,//柴油寄生功率
        Jsgl_cy = 4,
        Compress = 5,//废气仪常规检查（氧量程）
        Leak = 6,//废气仪泄漏检查
        zj_fqylow = 7,//废气仪低量程/单点检查
        Dlc = 7,
        YDJZJ = 8,//烟度计检查
        YDJdlc = 8,
        通过零气检查NOFXY气样管路泄漏 = 9,//氮氧分析仪泄漏检查
        NOxdlc = 10,//氮氧分析仪低量程检查
        Qxz = 11,//气象站检查
        Xhyz = 12,//流量计检查
        Zsj = 13,//转速计检查
        FQY = 14,//废气仪单点检查
        EMIS0 = 15,//废气仪五点检查
        jzdlc = 16,//氮氧分析仪单点检查
        FQFXYJC = 17,//氮氧分析仪五点检查
    }
}
