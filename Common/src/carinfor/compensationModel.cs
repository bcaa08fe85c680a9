/*
 * Holds one line's compensation settings as filled by logininfcontrol.getLineCompensationData.
 * Every factor defaults to 1 and ISUSE to false, which is also what is returned when the line has
 * no row.
 */
namespace carinfor
{
    /// <summary>
    /// 检测线补偿系数（LINECOMPENSATION表一行）
    /// </summary>
    public class compensationModel
    {
        public bool ISUSE = false;//是否使用补偿
        public double ASM_CO = 1;
        public double ASM_HC = 1;
        public double ASM_NO = 1;
        public double VMAS_CO = 1;
        public double VMAS_HC = 1;
        public double VMAS_NO = 1;
        public double SDS_CO = 1;
        public double SDS_HC = 1;
        public double ZYJS_K = 1;
        public double JZJS_K = 1;
        public double JZJS_GL = 1;
    }
}
