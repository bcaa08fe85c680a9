/*
 * Reads emission limits in two ways: the SDS_XZGB rows go into an SDS_XZGB object by field-name
 * lookup, and LIMIT_2018 is returned as a raw table whose row order carries the meaning.
 */
using System.Data;
using System.Reflection;
using SYS.Model;

namespace SYS_DAL
{
    /// <summary>
    /// 国标排放限值的读取
    /// </summary>
    public class GBDal
    {
        /// <summary>
        /// 读取GB18285-2005双怠速法限值（SDS_XZGB表，每行一个限值：XZMC为SDS_XZGB的字段名，XZZ为限值）
        /// </summary>
        public SDS_XZGB Get_SDS_XZGB()
        {
            SDS_XZGB model = new SDS_XZGB();
            DataTable dt = DBHelperSQL.GetDataTable("select XZMC, XZZ from SDS_XZGB", CommandType.Text);
            foreach (DataRow dr in dt.Rows)
            {
                // GetField matches names case-sensitively, and any name with no such field is
                // ignored. If an XZMC value repeats, the row read last wins, because the query has
                // no order.
                FieldInfo field = typeof(SDS_XZGB).GetField(dr["XZMC"].ToString());
                if (field != null) field.SetValue(model, dr["XZZ"].ToString());
            }
            return model;
        }

        /// <summary>
        /// 读取GB18285-2018/GB3847-2018限值表LIMIT_2018，按ID排序，行0-9依次为：
        /// 双怠速a/b、稳态工况a/b、简易瞬态a/b、自由加速a/b、加载减速a/b（a为限值a，b为限值b），列DATA1-DATA7
        /// </summary>
        public DataTable Get_Limit_2018()
        {
            // Callers index these rows by position, so gaps in ID are harmless. An extra or
            // missing row, however, shifts the meaning of every later row.
            return DBHelperSQL.GetDataTable("select ID, DATA1, DATA2, DATA3, DATA4, DATA5, DATA6, DATA7 from LIMIT_2018 order by ID", CommandType.Text);
        }
    }
}
