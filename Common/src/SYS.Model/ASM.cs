/*
 * Holds one ASM result, with every value, numeric ones included, kept as a string. ASMdal.Save
 * writes it through ModelRow.Insert, which maps each public field to the ASM column of the same
 * name, so renaming a field also changes its target column. The JCBGBH field here is never
 * written, because Save first adds the jcbgbh argument under that column name.
 */
namespace SYS.Model
{
    /// <summary>
    /// 稳态工况法检测结果
    /// </summary>
    public class ASM
    {
        public string CO25CLZ;
        public string CO25PD;
        public string CO25XZ;
        public string CO40CLZ;
        public string CO40PD;
        public string CO40XZ;
        public string HC25CLZ;
        public string HC25PD;
        public string HC25XZ;
        public string HC40CLZ;
        public string HC40PD;
        public string HC40XZ;
        public string NOX25CLZ;
        public string NOX25PD;
        public string NOX25XZ;
        public string NOX40CLZ;
        public string NOX40PD;
        public string NOX40XZ;
        public string CS5025;
        public string CS2540;
        public string FDJZS5025;
        public string FDJZS2540;
        public string JZZGL5025;
        public string JZZGL2540;
        public string Kstg5025;
        public string Kstg2540;
        public string LAMBDA5025;
        public string LAMBDA2540;
        public string IS5025END;
        public string JCKSSJ;
        public string JCJSSJ;
        public string WD;
        public string SD;
        public string DQY;
        public string ZHPD;
        public string SHY;//审核员
        public string JCBGBH;//检测报告编号
    }
}
