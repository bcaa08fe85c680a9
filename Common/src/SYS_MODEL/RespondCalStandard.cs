/*
 * Holds the error limits and response-time limits the platform sends for self-checks and
 * calibrations. Every limit is kept as the raw string received, so a consumer must parse it and
 * decide for itself what an empty or non-numeric value means.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 平台下发的自检/校准标准（限值）
    /// </summary>
    public class RespondCalStandard
    {
        /// <summary>
        /// The Chk and Cal groups, and their Abs and Rel halves, list the gases in the same order
        /// (CO, HC, NO, CO2, O2), so code that walks the gases can pair the four limits of one gas
        /// by position.
        /// </summary>
        public string COChkAbs;//CO 检查绝对误差限值
        public string HCChkAbs;//HC 检查绝对误差限值
        public string NOChkAbs;//NO 检查绝对误差限值
        public string CO2ChkAbs;//CO2 检查绝对误差限值
        public string O2ChkAbs;//O2 检查绝对误差限值
        public string COChkRel;//CO 检查相对误差限值
        public string HCChkRel;//HC 检查相对误差限值
        public string NOChkRel;//NO 检查相对误差限值
        public string CO2ChkRel;//CO2 检查相对误差限值
        public string O2ChkRel;//O2 检查相对误差限值
        public string COCalAbs;//CO 校准绝对误差限值
        public string HCCalAbs;//HC 校准绝对误差限值
        public string NOCalAbs;//NO 校准绝对误差限值
        public string CO2CalAbs;//CO2 校准绝对误差限值
        public string O2CalAbs;//O2 校准绝对误差限值
        public string COCalRel;//CO 校准相对误差限值
        public string HCCalRel;//HC 校准相对误差限值
        public string NOCalRel;//NO 校准相对误差限值
        public string CO2CalRel;//CO2 校准相对误差限值
        public string O2CalRel;//O2 校准相对误差限值
        /// <summary>
        /// The T90 and T10 groups use the same gas order as the error limits above, so the same gas
        /// index selects matching limits in every group.
        /// </summary>
        public string COT90;//CO T90响应时间限值
        public string HCT90;//HC T90响应时间限值
        public string NOT90;//NO T90响应时间限值
        public string CO2T90;//CO2 T90响应时间限值
        public string O2T90;//O2 T90响应时间限值
        public string COT10;//CO T10响应时间限值
        public string HCT10;//HC T10响应时间限值
        public string NOT10;//NO T10响应时间限值
        public string CO2T10;//CO2 T10响应时间限值
        public string O2T10;//O2 T10响应时间限值
        /// <summary>
        /// These limits are one per instrument or ambient reading rather than one per gas, so they
        /// stand outside the per-gas ordering above.
        /// </summary>
        public string Smoke;//烟度计限值
        public string Rev;//转速计限值
        public string Temperature;//温度限值
        public string Humidity;//湿度限值
        public string AirPressure;//大气压限值
        public string Coastdown;//加载滑行限值
        public string Torque;//扭力限值
        public string Velocity;//速度限值
        public string ParasiticLoss;//寄生功率限值
    }
}
