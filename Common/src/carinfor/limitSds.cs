/*
 * Four plain double limits, covering high and low idle for HC and CO, each starting at 0.
 */
namespace carinfor
{
    /// <summary>
    /// 联网下发的双怠速限值
    /// </summary>
    public class limitSds
    {
        public double highHc;//高怠速HC
        public double highCo;//高怠速CO
        public double lowHc;//低怠速HC
        public double lowCo;//低怠速CO
    }
}
