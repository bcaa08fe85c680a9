/*
 * An analyzer leak-check result. The times are kept as DateTime, and the self-check record formats
 * them into text itself.
 */
using System;

namespace SYS_MODEL
{
    /// <summary>
    /// 分析仪泄漏检查结果
    /// </summary>
    public class leakcheck
    {
        public DateTime starttime;
        public DateTime endtime;
        /// <summary>
        /// This value becomes both the overall result and the only measurement of the record.
        /// </summary>
        public string TightnessResult;
    }
}
