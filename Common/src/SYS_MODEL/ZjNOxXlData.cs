/*
 * A small result holder for an NOx analyzer leak check, with the start time and two results all
 * kept as text.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 氮氧分析仪泄漏检查结果
    /// </summary>
    public class ZjNOxXlData
    {
        public string StartTime;//开始时间
        public string LeakResult;//泄漏检查结果
        public string CheckResult;//检查结果
    }
}
