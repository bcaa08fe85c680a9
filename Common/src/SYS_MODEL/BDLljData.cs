/*
 * Holds one flow meter O2 calibration as two groups of three numbers, which the 2019 record stores
 * in Data1 to Data6.
 */
namespace SYS_MODEL
{
    /// <summary>
    /// 流量计标定结果
    /// </summary>
    public class BDLljData
    {
        public string Bdjg;
        public string StartTime;
        public double O2glcbz;
        public double O2glcclz;
        public double O2glcwc;
        public double O2dlcbz;
        public double O2dlcclz;
        public double O2dlcwc;
    }
}
