/*
 * Lets an operator pick a self-check or calibration item, query its records between two dates,
 * read them in a grid with item-specific headers, and export the grid or one record's process data
 * to CSV. Load maps combo-box texts to item codes and runs a first query. The query handler sets
 * is_selfcheck and lx, fetches rows through demarcateControl, rewrites the pass/fail column, hides
 * every column and then reveals only the ones the code's layout names. The context-menu handlers
 * fetch process data for the current row's ID, and GetProcessData splits its comma-joined series
 * into rows shaped by lx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using SYS_DAL;
namespace exhaustDetect
{
    public partial class demarcateItems : Form
    {
        public demarcateItems()
        {
            // Only builds the controls. The two item dictionaries stay empty until the Load
            // handler fills them, so a query run before Load would look up an empty dictionary.
            InitializeComponent();
        }
        /// <summary>
        /// 自检项目字典对象
        /// </summary>
        Dictionary<string, string> dicZjItem = new Dictionary<string, string>();
        /// <summary>
        /// 标定项目字典对象
        /// </summary>
        Dictionary<string, string> dicCaliItem = new Dictionary<string, string>();
        /// <summary>
        /// 标定自检数据操作类
        /// </summary>
        demarcateControl demarcatecontrol = new demarcateControl();

        /// <summary>
        /// 日志数据表
        /// </summary>
        DataTable dt_logs = null;

        /// <summary>
        /// 过程数据表
        /// </summary>
        DataTable dt_process = null;

        /// <summary>
        /// 用于判断当前为自检数据还是标定数据
        /// </summary>
        bool is_selfcheck = true;

        /// <summary>
        /// 当前自检或标定项目编号
        /// </summary>
        string lx = "";

        int select_index = -1;

        /// <summary>
        /// Fills both lookup tables and then runs one query for the first combo item, so the grid
        /// is populated as soon as the form opens. Dictionary.Add throws on a repeated key, so this
        /// body must run only once per form instance.
        /// </summary>
        private void demarcateItems_Load(object sender, EventArgs e)
        {
            // Keys must match the combo box item texts character for character, because the query
            // handler looks them up with comboBox1.Text. Several codes share a prefix, such as
            // "11_", "11_l" and "11_x", and the display and process-data branches tell them apart
            // by test order.
            dicZjItem.Add("汽油加载滑行", "2");
            dicZjItem.Add("柴油加载滑行", "2cy");
            dicZjItem.Add("汽油寄生功率", "3");
            dicZjItem.Add("柴油寄生功率", "3cy");
            dicZjItem.Add("废气仪常规检查", "4");
            dicZjItem.Add("废气仪氧量程检查", "16");
            dicZjItem.Add("废气仪低量程检查", "11_l");
            dicZjItem.Add("烟度计检查", "6");
            dicZjItem.Add("NOx分析仪低量程检查", "13_l");
            dicZjItem.Add("流量计检查", "8");
            dicZjItem.Add("气象站检查", "9");
            dicZjItem.Add("转速计检查", "10");
            dicZjItem.Add("废气仪单点检查", "11_");
            dicZjItem.Add("废气仪五点检查", "12_");
            dicZjItem.Add("NOx分析仪单点检查", "13_");
            dicZjItem.Add("NOx分析仪五点检查", "14_");
            dicZjItem.Add("检测过程中废气仪调零", "51");
            dicZjItem.Add("检测过程中氮氧分析仪调零", "52");
            dicZjItem.Add("废气仪响应时间", "11_x");
            dicZjItem.Add("NOx分析仪响应时间", "13_h");
            dicZjItem.Add("NO2转化率", "13_cr");
            dicZjItem.Add("排气分析仪零点校正", "42");
            dicZjItem.Add("氮氧分析仪零点校正", "43");
            dicZjItem.Add("烟度计零点及满量程检查", "44");
            dicZjItem.Add("排气分析仪环境空气测定", "45");
            dicZjItem.Add("排气分析仪背景空气取样", "46");

            // These thirteen names are combo items 21 to 33, the index range the query handler
            // treats as calibration. The items at 34 to 38 come after them in the list but belong
            // to the self-check dictionary above.
            dicCaliItem.Add("扭力标定", "23");
            dicCaliItem.Add("速度标定", "22");
            dicCaliItem.Add("惯量标定", "28");
            dicCaliItem.Add("寄生功率标定", "21");
            dicCaliItem.Add("加载滑行标定", "20");
            dicCaliItem.Add("变载荷滑行标定", "29");
            dicCaliItem.Add("响应时间标定", "30");
            dicCaliItem.Add("废气仪标定", "24");
            dicCaliItem.Add("烟度计标定", "25");
            dicCaliItem.Add("流量计标定", "31");
            dicCaliItem.Add("气象站标定", "27");
            dicCaliItem.Add("吸收功率测试", "32");
            dicCaliItem.Add("氮氧分析仪标定", "33");
            // Selecting index 0 before the call makes the first query use 汽油加载滑行, code "2", in the
            // self-check branch, with whatever values the two date pickers hold at load time.
            comboBox1.SelectedIndex = 0;
            // Reuses the query handler directly; its sender and event arguments are never read, so
            // passing the Load arguments through is harmless.
            button1_Click(sender, e);
        }

        //查询
        private void button1_Click(object sender, EventArgs e)
        {
            // The displayed text is the dictionary key, so the lookup depends on the combo box
            // text, not on the index.
            string item_name = comboBox1.Text;
            // Indices 21 to 33 inclusive are the thirteen calibration items in the designer's item
            // list. Reordering or inserting items there shifts this range and sends items to the
            // wrong dictionary and data source.
            if (comboBox1.SelectedIndex>=21&& comboBox1.SelectedIndex<34)
            {
                // is_selfcheck and lx are set before the query and kept after it. The process-data
                // handlers and GetProcessData read them later to choose the data source and the
                // column layout. They change even when the query finds nothing.
                is_selfcheck = false;
                // Translates the item name into the calibration code, passing "" as the fallback
                // argument. The switch below picks the column layout from this code.
                lx = dicCaliItem.GetValue(item_name, "");
                // The date pickers' Value, including the time part, goes to the data layer as the
                // range bounds; the calibration table is kept local and not stored in dt_logs.
                DataTable dt = demarcatecontrol.getCaliData(dateTimePickerStart.Value, dateTimePickerEnd.Value, lx);
                // A null table and a table with zero rows are treated alike: the grid is cleared
                // and a "no records" message appears.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Normalizes the result field in place. An empty value stays empty, "1" or
                        // "合格" becomes "合格", and any other value, for example "0" or "2", becomes
                        // "不合格".
                        dt.Rows[i]["BDJG"] = dt.Rows[i]["BDJG"].ToString() == "" ? "" : ((dt.Rows[i]["BDJG"].ToString() == "1" || dt.Rows[i]["BDJG"].ToString() == "合格") ? "合格" : "不合格");
                    }
                    // Binding the table lets the grid generate one column per table column, named
                    // after it, which the positional and by-name lookups below rely on.
                    dataGridView1.DataSource = dt;
                    // Clears the selection the grid gives row 0 after binding; the Rows.Count
                    // check above guarantees row 0 exists.
                    dataGridView1.Rows[0].Selected = false;
                    // Hides by position, relying on the generated grid columns lining up
                    // one-to-one with the table columns. Everything not re-enabled afterwards,
                    // including ID, stays hidden but remains readable from code.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Visible = false;
                    }
                    // These five columns must exist in every calibration result; a missing name
                    // makes the header assignment throw, whichever layout follows.
                    dataGridView1.Columns["JCGWH"].HeaderText = "检测线号";
                    dataGridView1.Columns["SBBH"].HeaderText = "设备编号";
                    dataGridView1.Columns["BDSJ"].HeaderText = "自检时间";
                    dataGridView1.Columns["CZY"].HeaderText = "操作员";
                    dataGridView1.Columns["BDJG"].HeaderText = "自检结果";
                    dataGridView1.Columns["JCGWH"].Visible = true;
                    dataGridView1.Columns["SBBH"].Visible = true;
                    dataGridView1.Columns["BDSJ"].Visible = true;
                    dataGridView1.Columns["CZY"].Visible = true;
                    dataGridView1.Columns["BDJG"].Visible = true;
                    // Each case labels and reveals the DATA columns used by one calibration code.
                    // A code with no case, or "" from a failed lookup, shows only the five common
                    // columns.
                    switch (lx)
                    {
                        // Shows DATA1 to DATA14, so the result must contain at least these
                        // fourteen DATA columns.
                        case "20"://加载滑行标定
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度区间";
                            dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                            dataGridView1.Columns["DATA4"].HeaderText = "寄生功率";
                            dataGridView1.Columns["DATA5"].HeaderText = "加载功率";
                            dataGridView1.Columns["DATA6"].HeaderText = "实时滑行时间";
                            dataGridView1.Columns["DATA7"].HeaderText = "理论滑行时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "误差";
                            dataGridView1.Columns["DATA9"].HeaderText = "判定结果";
                            dataGridView1.Columns["DATA10"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA11"].HeaderText = "总滑行时间";
                            dataGridView1.Columns["DATA12"].HeaderText = "限值";
                            dataGridView1.Columns["DATA13"].HeaderText = "开始时间";
                            dataGridView1.Columns["DATA14"].HeaderText = "结束时间";
                            for (int i = 1; i <= 14; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Labels DATA1 to DATA6 and DATA11 to DATA13 and reveals just those two
                        // runs; DATA7 to DATA10 stay hidden.
                        case "21"://寄生功率标定
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度区间";
                            dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                            dataGridView1.Columns["DATA4"].HeaderText = "滑行时间";
                            dataGridView1.Columns["DATA5"].HeaderText = "寄生功率";
                            dataGridView1.Columns["DATA6"].HeaderText = "总滑行时间";
                            dataGridView1.Columns["DATA11"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA12"].HeaderText = "开始时间";
                            dataGridView1.Columns["DATA13"].HeaderText = "结束时间";
                            for (int i = 1; i <= 6; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            for (int i = 11; i <= 13; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Three repeating groups of seven fields, index, standard, measured,
                        // absolute error, relative error, limit and result, occupy DATA1 to
                        // DATA21.
                        case "22"://速度标定
                            dataGridView1.Columns["DATA1"].HeaderText = "序号1";
                            dataGridView1.Columns["DATA2"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA4"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA6"].HeaderText = "限值1";
                            dataGridView1.Columns["DATA7"].HeaderText = "结果1";
                            dataGridView1.Columns["DATA8"].HeaderText = "序号2";
                            dataGridView1.Columns["DATA9"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA10"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA11"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA12"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA13"].HeaderText = "限值2";
                            dataGridView1.Columns["DATA14"].HeaderText = "结果2";
                            dataGridView1.Columns["DATA15"].HeaderText = "序号3";
                            dataGridView1.Columns["DATA16"].HeaderText = "标准值3";
                            dataGridView1.Columns["DATA17"].HeaderText = "实测值3";
                            dataGridView1.Columns["DATA18"].HeaderText = "绝对误差3";
                            dataGridView1.Columns["DATA19"].HeaderText = "相对误差3";
                            dataGridView1.Columns["DATA20"].HeaderText = "限值3";
                            dataGridView1.Columns["DATA21"].HeaderText = "结果3";
                            for (int i = 1; i <= 21; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Five groups of seven fields fill DATA1 to DATA35, followed by three
                        // channel coefficients in DATA36 to DATA38; all thirty-eight are shown.
                        case "23"://扭力标定
                            dataGridView1.Columns["DATA1"].HeaderText = "序号1";
                            dataGridView1.Columns["DATA2"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA4"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA6"].HeaderText = "限值1";
                            dataGridView1.Columns["DATA7"].HeaderText = "结果1";
                            dataGridView1.Columns["DATA8"].HeaderText = "序号2";
                            dataGridView1.Columns["DATA9"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA10"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA11"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA12"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA13"].HeaderText = "限值2";
                            dataGridView1.Columns["DATA14"].HeaderText = "结果2";
                            dataGridView1.Columns["DATA15"].HeaderText = "序号3";
                            dataGridView1.Columns["DATA16"].HeaderText = "标准值3";
                            dataGridView1.Columns["DATA17"].HeaderText = "实测值3";
                            dataGridView1.Columns["DATA18"].HeaderText = "绝对误差3";
                            dataGridView1.Columns["DATA19"].HeaderText = "相对误差3";
                            dataGridView1.Columns["DATA20"].HeaderText = "限值3";
                            dataGridView1.Columns["DATA21"].HeaderText = "结果3";
                            dataGridView1.Columns["DATA22"].HeaderText = "序号4";
                            dataGridView1.Columns["DATA23"].HeaderText = "标准值4";
                            dataGridView1.Columns["DATA24"].HeaderText = "实测值4";
                            dataGridView1.Columns["DATA25"].HeaderText = "绝对误差4";
                            dataGridView1.Columns["DATA26"].HeaderText = "相对误差4";
                            dataGridView1.Columns["DATA27"].HeaderText = "限值4";
                            dataGridView1.Columns["DATA28"].HeaderText = "结果4";
                            dataGridView1.Columns["DATA29"].HeaderText = "序号5";
                            dataGridView1.Columns["DATA30"].HeaderText = "标准值5";
                            dataGridView1.Columns["DATA31"].HeaderText = "实测值5";
                            dataGridView1.Columns["DATA32"].HeaderText = "绝对误差5";
                            dataGridView1.Columns["DATA33"].HeaderText = "相对误差5";
                            dataGridView1.Columns["DATA34"].HeaderText = "限值5";
                            dataGridView1.Columns["DATA35"].HeaderText = "结果5";
                            dataGridView1.Columns["DATA36"].HeaderText = "通道1系数";
                            dataGridView1.Columns["DATA37"].HeaderText = "通道2系数";
                            dataGridView1.Columns["DATA38"].HeaderText = "通道3系数";
                            for (int i = 1; i <= 38; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // After five setup fields, six gases each take seven columns in the order
                        // standard, measured, relative error, absolute error, two limits and
                        // verdict, ending at DATA47 for NO2.
                        case "24"://废气仪校正
                            dataGridView1.Columns["DATA1"].HeaderText = "类型";
                            dataGridView1.Columns["DATA2"].HeaderText = "c3h8";
                            dataGridView1.Columns["DATA3"].HeaderText = "pef";
                            dataGridView1.Columns["DATA4"].HeaderText = "校准点数";
                            dataGridView1.Columns["DATA5"].HeaderText = "高低校准";
                            dataGridView1.Columns["DATA6"].HeaderText = "HC标值";
                            dataGridView1.Columns["DATA7"].HeaderText = "HC测量值";
                            dataGridView1.Columns["DATA8"].HeaderText = "HC相对误差";
                            dataGridView1.Columns["DATA9"].HeaderText = "HC绝对误差";
                            dataGridView1.Columns["DATA10"].HeaderText = "HC绝对误差限值";
                            dataGridView1.Columns["DATA11"].HeaderText = "HC相对误差限值";
                            dataGridView1.Columns["DATA12"].HeaderText = "HC判定";
                            dataGridView1.Columns["DATA13"].HeaderText = "NO标值";
                            dataGridView1.Columns["DATA14"].HeaderText = "NO测量值";
                            dataGridView1.Columns["DATA15"].HeaderText = "NO相对误差";
                            dataGridView1.Columns["DATA16"].HeaderText = "NO绝对误差";
                            dataGridView1.Columns["DATA17"].HeaderText = "NO绝对误差限值";
                            dataGridView1.Columns["DATA18"].HeaderText = "NO相对误差限值";
                            dataGridView1.Columns["DATA19"].HeaderText = "NO判定";
                            dataGridView1.Columns["DATA20"].HeaderText = "CO标值";
                            dataGridView1.Columns["DATA21"].HeaderText = "CO测量值";
                            dataGridView1.Columns["DATA22"].HeaderText = "CO相对误差";
                            dataGridView1.Columns["DATA23"].HeaderText = "CO绝对误差";
                            dataGridView1.Columns["DATA24"].HeaderText = "CO绝对误差限值";
                            dataGridView1.Columns["DATA25"].HeaderText = "CO相对误差限值";
                            dataGridView1.Columns["DATA26"].HeaderText = "CO判定";
                            dataGridView1.Columns["DATA27"].HeaderText = "CO2标值";
                            dataGridView1.Columns["DATA28"].HeaderText = "CO2测量值";
                            dataGridView1.Columns["DATA29"].HeaderText = "CO2相对误差";
                            dataGridView1.Columns["DATA30"].HeaderText = "CO2绝对误差";
                            dataGridView1.Columns["DATA31"].HeaderText = "CO2绝对误差限值";
                            dataGridView1.Columns["DATA32"].HeaderText = "CO2相对误差限值";
                            dataGridView1.Columns["DATA33"].HeaderText = "CO2判定";
                            dataGridView1.Columns["DATA34"].HeaderText = "O2标值";
                            dataGridView1.Columns["DATA35"].HeaderText = "O2测量值";
                            dataGridView1.Columns["DATA36"].HeaderText = "O2相对误差";
                            dataGridView1.Columns["DATA37"].HeaderText = "O2绝对误差";
                            dataGridView1.Columns["DATA38"].HeaderText = "O2绝对误差限值";
                            dataGridView1.Columns["DATA39"].HeaderText = "O2相对误差限值";
                            dataGridView1.Columns["DATA40"].HeaderText = "O2判定";
                            dataGridView1.Columns["DATA41"].HeaderText = "NO2标值";
                            dataGridView1.Columns["DATA42"].HeaderText = "NO2测量值";
                            dataGridView1.Columns["DATA43"].HeaderText = "NO2相对误差";
                            dataGridView1.Columns["DATA44"].HeaderText = "NO2绝对误差";
                            dataGridView1.Columns["DATA45"].HeaderText = "NO2绝对误差限值";
                            dataGridView1.Columns["DATA46"].HeaderText = "NO2相对误差限值";
                            dataGridView1.Columns["DATA47"].HeaderText = "NO2判定";
                            for (int i = 1; i <= 47; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Two groups of five fields, standard, measured, absolute error, relative
                        // error and verdict, fill DATA1 to DATA10.
                        case "25"://烟度计标定
                            dataGridView1.Columns["DATA1"].HeaderText = "标准值1";
                            dataGridView1.Columns["DATA2"].HeaderText = "实测值1";
                            dataGridView1.Columns["DATA3"].HeaderText = "绝对误差1";
                            dataGridView1.Columns["DATA4"].HeaderText = "相对误差1";
                            dataGridView1.Columns["DATA5"].HeaderText = "判定1";
                            dataGridView1.Columns["DATA6"].HeaderText = "标准值2";
                            dataGridView1.Columns["DATA7"].HeaderText = "实测值2";
                            dataGridView1.Columns["DATA8"].HeaderText = "绝对误差2";
                            dataGridView1.Columns["DATA9"].HeaderText = "相对误差2";
                            dataGridView1.Columns["DATA10"].HeaderText = "判定2";
                            for (int i = 1; i <= 10; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Standard, measured and error for temperature, humidity and pressure fill
                        // DATA1 to DATA9, and their three verdicts DATA10 to DATA12.
                        case "27"://气象站标定
                            dataGridView1.Columns["DATA1"].HeaderText = "标准温度";
                            dataGridView1.Columns["DATA2"].HeaderText = "实测温度";
                            dataGridView1.Columns["DATA3"].HeaderText = "温度误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "标准湿度";
                            dataGridView1.Columns["DATA5"].HeaderText = "实测湿度";
                            dataGridView1.Columns["DATA6"].HeaderText = "湿度误差";
                            dataGridView1.Columns["DATA7"].HeaderText = "标准大气压";
                            dataGridView1.Columns["DATA8"].HeaderText = "实测大气压";
                            dataGridView1.Columns["DATA9"].HeaderText = "大气压误差";
                            dataGridView1.Columns["DATA10"].HeaderText = "温度判定";
                            dataGridView1.Columns["DATA11"].HeaderText = "湿度判定";
                            dataGridView1.Columns["DATA12"].HeaderText = "大气压判定";
                            for (int i = 1; i <= 12; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Labelling and the visibility loop both start at DATA2, so DATA1 stays
                        // hidden for this code.
                        case "28"://惯量标定
                            dataGridView1.Columns["DATA2"].HeaderText = "f1";
                            dataGridView1.Columns["DATA3"].HeaderText = "f2";
                            dataGridView1.Columns["DATA4"].HeaderText = "v1";
                            dataGridView1.Columns["DATA5"].HeaderText = "v2";
                            dataGridView1.Columns["DATA6"].HeaderText = "ACD1_1";
                            dataGridView1.Columns["DATA7"].HeaderText = "ACD1_2";
                            dataGridView1.Columns["DATA8"].HeaderText = "ACD1_3";
                            dataGridView1.Columns["DATA9"].HeaderText = "ACD1";
                            dataGridView1.Columns["DATA10"].HeaderText = "ACD2_1";
                            dataGridView1.Columns["DATA11"].HeaderText = "ACD2_2";
                            dataGridView1.Columns["DATA12"].HeaderText = "ACD2_3";
                            dataGridView1.Columns["DATA13"].HeaderText = "ACD2";
                            dataGridView1.Columns["DATA14"].HeaderText = "DIW_1";
                            dataGridView1.Columns["DATA15"].HeaderText = "DIW_2";
                            dataGridView1.Columns["DATA16"].HeaderText = "DIW_3";
                            dataGridView1.Columns["DATA17"].HeaderText = "DIW";
                            dataGridView1.Columns["DATA18"].HeaderText = "f1_1";
                            dataGridView1.Columns["DATA19"].HeaderText = "f1_2";
                            dataGridView1.Columns["DATA20"].HeaderText = "f1_3";
                            dataGridView1.Columns["DATA21"].HeaderText = "f2_1";
                            dataGridView1.Columns["DATA22"].HeaderText = "f2_2";
                            dataGridView1.Columns["DATA23"].HeaderText = "f2_3";
                            dataGridView1.Columns["DATA24"].HeaderText = "标称惯量";
                            dataGridView1.Columns["DATA25"].HeaderText = "实测惯量";
                            dataGridView1.Columns["DATA26"].HeaderText = "误差";
                            for (int i = 2; i <= 26; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Eight columns, DATA1 to DATA8, all labelled and shown.
                        case "29"://变载荷滑行标定
                            dataGridView1.Columns["DATA1"].HeaderText = "滑行区间";
                            dataGridView1.Columns["DATA2"].HeaderText = "实际滑行时间";
                            dataGridView1.Columns["DATA3"].HeaderText = "理论时间";
                            dataGridView1.Columns["DATA4"].HeaderText = "误差";
                            dataGridView1.Columns["DATA5"].HeaderText = "判定";
                            dataGridView1.Columns["DATA6"].HeaderText = "惯量";
                            dataGridView1.Columns["DATA7"].HeaderText = "总滑行时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "限值";
                            for (int i = 1; i <= 8; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Response-time calibration uses fifteen columns: load and torque values,
                        // response and settling times with their limits and verdicts, then maximum
                        // torque with its limit and verdict.
                        case "30":
                            dataGridView1.Columns["DATA1"].HeaderText = "项目";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度";
                            dataGridView1.Columns["DATA3"].HeaderText = "初载荷";
                            dataGridView1.Columns["DATA4"].HeaderText = "初扭力";
                            dataGridView1.Columns["DATA5"].HeaderText = "末荷荷";
                            dataGridView1.Columns["DATA6"].HeaderText = "末扭力";
                            dataGridView1.Columns["DATA7"].HeaderText = "响应时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "稳定时间";
                            dataGridView1.Columns["DATA9"].HeaderText = "响应时间限值";
                            dataGridView1.Columns["DATA10"].HeaderText = "稳定时间限值";
                            dataGridView1.Columns["DATA11"].HeaderText = "响应时间判定";
                            dataGridView1.Columns["DATA12"].HeaderText = "稳定时间判定";
                            dataGridView1.Columns["DATA13"].HeaderText = "最大扭力";
                            dataGridView1.Columns["DATA14"].HeaderText = "最大扭力限值";
                            dataGridView1.Columns["DATA15"].HeaderText = "最大扭力判定";
                            for (int i = 1; i <= 15; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Six columns, high and low range standard, measured and error, are shown.
                        case "31":
                            dataGridView1.Columns["DATA1"].HeaderText = "O2高量程标值";
                            dataGridView1.Columns["DATA2"].HeaderText = "O2高量程测量值";
                            dataGridView1.Columns["DATA3"].HeaderText = "O2高量程误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "O2低量程标值";
                            dataGridView1.Columns["DATA5"].HeaderText = "O2低量程测量值";
                            dataGridView1.Columns["DATA6"].HeaderText = "O2低量程误差";
                            for (int i = 1; i <= 6; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Ten repeated runs of three columns each, time, a combined detail field
                        // and result, cover DATA1 to DATA30. The detail header contains no comma,
                        // so it stays one field in the exported CSV header.
                        case "32":
                            dataGridView1.Columns["DATA1"].HeaderText = "第一次时间";
                            dataGridView1.Columns["DATA2"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA3"].HeaderText = "第一次结果";
                            dataGridView1.Columns["DATA4"].HeaderText = "第二次时间";
                            dataGridView1.Columns["DATA5"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA6"].HeaderText = "第二次结果";
                            dataGridView1.Columns["DATA7"].HeaderText = "第三次时间";
                            dataGridView1.Columns["DATA8"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA9"].HeaderText = "第三次结果";
                            dataGridView1.Columns["DATA10"].HeaderText = "第四次时间";
                            dataGridView1.Columns["DATA11"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA12"].HeaderText = "第四次结果";
                            dataGridView1.Columns["DATA13"].HeaderText = "第五次时间";
                            dataGridView1.Columns["DATA14"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA15"].HeaderText = "第五次结果";
                            dataGridView1.Columns["DATA16"].HeaderText = "第六次时间";
                            dataGridView1.Columns["DATA17"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA18"].HeaderText = "第六次结果";
                            dataGridView1.Columns["DATA19"].HeaderText = "第七次时间";
                            dataGridView1.Columns["DATA20"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA21"].HeaderText = "第七次结果";
                            dataGridView1.Columns["DATA22"].HeaderText = "第八次时间";
                            dataGridView1.Columns["DATA23"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA24"].HeaderText = "第八次结果";
                            dataGridView1.Columns["DATA25"].HeaderText = "第九次时间";
                            dataGridView1.Columns["DATA26"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA27"].HeaderText = "第九次结果";
                            dataGridView1.Columns["DATA28"].HeaderText = "第十次时间";
                            dataGridView1.Columns["DATA29"].HeaderText = "速度|设定功率|实测功率|持续时间";
                            dataGridView1.Columns["DATA30"].HeaderText = "第十次结果";
                            for (int i = 1; i <= 30; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                        // Three gases with seven columns each fill DATA1 to DATA21, the same shape
                        // the self-check NOx branch uses.
                        case "33":
                            dataGridView1.Columns["DATA1"].HeaderText = "CO2标准值";
                            dataGridView1.Columns["DATA2"].HeaderText = "CO2测量值";
                            dataGridView1.Columns["DATA3"].HeaderText = "CO2绝对误差";
                            dataGridView1.Columns["DATA4"].HeaderText = "CO2相对误差";
                            dataGridView1.Columns["DATA5"].HeaderText = "CO2绝对误差限值";
                            dataGridView1.Columns["DATA6"].HeaderText = "CO2相对误差限值";
                            dataGridView1.Columns["DATA7"].HeaderText = "CO2判定";
                            dataGridView1.Columns["DATA8"].HeaderText = "NO标准值";
                            dataGridView1.Columns["DATA9"].HeaderText = "NO测量值";
                            dataGridView1.Columns["DATA10"].HeaderText = "NO绝对误差";
                            dataGridView1.Columns["DATA11"].HeaderText = "NO相对误差";
                            dataGridView1.Columns["DATA12"].HeaderText = "NO绝对误差限值";
                            dataGridView1.Columns["DATA13"].HeaderText = "NO相对误差限值";
                            dataGridView1.Columns["DATA14"].HeaderText = "NO判定";
                            dataGridView1.Columns["DATA15"].HeaderText = "NO2标准值";
                            dataGridView1.Columns["DATA16"].HeaderText = "NO2测量值";
                            dataGridView1.Columns["DATA17"].HeaderText = "NO2绝对误差";
                            dataGridView1.Columns["DATA18"].HeaderText = "NO2相对误差";
                            dataGridView1.Columns["DATA19"].HeaderText = "NO2绝对误差限值";
                            dataGridView1.Columns["DATA20"].HeaderText = "NO2相对误差限值";
                            dataGridView1.Columns["DATA21"].HeaderText = "NO2判定";
                            for (int i = 1; i <= 21; i++)
                            {
                                dataGridView1.Columns["DATA" + i].Visible = true;
                            }
                            break;
                    }
                }
                else { dataGridView1.DataSource = null; MessageBox.Show("没有找到相关记录"); }
            }
            else
            {
                // Every combo index outside 21 to 33 lands here, including the five zero-check and
                // air-sampling items placed after the calibration items.
                is_selfcheck = true;
                lx = dicZjItem.GetValue(item_name, "");
                // Unlike the calibration branch, the result is stored in the dt_logs field, and
                // the columns added below are added to that table.
                dt_logs = demarcatecontrol.getSelfCheckData(dateTimePickerStart.Value, dateTimePickerEnd.Value, lx);
                if (dt_logs != null && dt_logs.Rows.Count > 0)
                {
                    // The limit columns are appended before the row loop so the loop can assign
                    // them. They are created with the string type, and the names become both
                    // column names and headers.
                    if (lx == "11_x")
                    {
                        #region 添加列
                        dt_logs.Columns.Add("T95(HC限值)");
                        dt_logs.Columns.Add("T90(HC限值)");
                        dt_logs.Columns.Add("T10(HC限值)");
                        dt_logs.Columns.Add("T5(HC限值)");
                        dt_logs.Columns.Add("T95(CO限值)");
                        dt_logs.Columns.Add("T90(CO限值)");
                        dt_logs.Columns.Add("T10(CO限值)");
                        dt_logs.Columns.Add("T5(CO限值)");
                        dt_logs.Columns.Add("T95(CO2限值)");
                        dt_logs.Columns.Add("T90(CO2限值)");
                        dt_logs.Columns.Add("T10(CO2限值)");
                        dt_logs.Columns.Add("T5(CO2限值)");
                        dt_logs.Columns.Add("T95(NO限值)");
                        dt_logs.Columns.Add("T90(NO限值)");
                        dt_logs.Columns.Add("T10(NO限值)");
                        dt_logs.Columns.Add("T5(NO限值)");
                        #endregion
                    }
                    else if (lx == "13_h")
                    {
                        #region 添加列
                        // Same approach as the 11_x block, with four NOx limits and four CO2
                        // limits appended.
                        dt_logs.Columns.Add("T95(NOx限值)");
                        dt_logs.Columns.Add("T90(NOx限值)");
                        dt_logs.Columns.Add("T10(NOx限值)");
                        dt_logs.Columns.Add("T5(NOx限值)");
                        dt_logs.Columns.Add("T95(CO2限值)");
                        dt_logs.Columns.Add("T90(CO2限值)");
                        dt_logs.Columns.Add("T10(CO2限值)");
                        dt_logs.Columns.Add("T5(CO2限值)");
                        #endregion
                    }
                    // One pass both rewrites the verdict and fills the appended limit columns for
                    // the two response-time codes.
                    for (int i = 0; i < dt_logs.Rows.Count; i++)
                    {
                        // Same rewrite as in the calibration branch, applied to ZJJG: "" stays "",
                        // "1" or "合格" becomes "合格", anything else "不合格".
                        dt_logs.Rows[i]["ZJJG"] = dt_logs.Rows[i]["ZJJG"].ToString() == "" ? "" : ((dt_logs.Rows[i]["ZJJG"].ToString() == "1" || dt_logs.Rows[i]["ZJJG"].ToString() == "合格") ? "合格" : "不合格");
                        if (lx == "11_x")
                        {   //废气仪响应时间
                            #region 数据填充
                            // The limits are fixed numbers written as strings into every row; no
                            // value comes from the database.
                            dt_logs.Rows[i]["T95(HC限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(HC限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(HC限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(HC限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(CO限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(CO限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(CO限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(CO2限值)"] = "4.5";
                            dt_logs.Rows[i]["T90(CO2限值)"] = "3.5";
                            dt_logs.Rows[i]["T10(CO2限值)"] = "3.7";
                            dt_logs.Rows[i]["T5(CO2限值)"] = "4.7";
                            dt_logs.Rows[i]["T95(NO限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(NO限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(NO限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(NO限值)"] = "5.7";
                            #endregion
                        }
                        else if (lx == "13_h")
                        {//NOx分析仪响应时间
                            #region 数据填充
                            // The NOx and CO2 limits here share the same four values per set.
                            dt_logs.Rows[i]["T95(NOx限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(NOx限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(NOx限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(NOx限值)"] = "5.7";
                            dt_logs.Rows[i]["T95(CO2限值)"] = "5.5";
                            dt_logs.Rows[i]["T90(CO2限值)"] = "4.5";
                            dt_logs.Rows[i]["T10(CO2限值)"] = "4.7";
                            dt_logs.Rows[i]["T5(CO2限值)"] = "5.7";
                            #endregion
                        }
                    }
                    // Binding after the columns are appended makes the grid generate columns for
                    // the limit fields too, so they can be reached by name below.
                    dataGridView1.DataSource = dt_logs;
                    dataGridView1.Rows[0].Selected = false;
                    // The count includes the appended limit columns, so they are hidden here and
                    // then shown explicitly only in their own branch.
                    for (int i = 0; i < dt_logs.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Visible = false;
                    }
                    // ZJSJ and ZJJG replace the calibration branch's BDSJ and BDJG; each
                    // self-check result must contain these five names.
                    dataGridView1.Columns["JCGWH"].HeaderText = "检测线号";
                    dataGridView1.Columns["SBBH"].HeaderText = "设备编号";
                    dataGridView1.Columns["ZJSJ"].HeaderText = "自检时间";
                    dataGridView1.Columns["CZY"].HeaderText = "操作员";
                    dataGridView1.Columns["ZJJG"].HeaderText = "自检结果";
                    dataGridView1.Columns["JCGWH"].Visible = true;
                    dataGridView1.Columns["SBBH"].Visible = true;
                    dataGridView1.Columns["ZJSJ"].Visible = true;
                    dataGridView1.Columns["CZY"].Visible = true;
                    dataGridView1.Columns["ZJJG"].Visible = true;
                    // This test must precede the Contains("11_") branch, because "11_x" contains
                    // "11_" and would otherwise get the gas-analyser calibration layout.
                    if (lx == "11_x")//废气仪响应时间
                    {
                        #region 显示列
                        dataGridView1.Columns["DATA2"].HeaderText = "T90(HC)";
                        dataGridView1.Columns["DATA3"].HeaderText = "T95(HC)";
                        dataGridView1.Columns["DATA4"].HeaderText = "T10(HC)";
                        dataGridView1.Columns["DATA5"].HeaderText = "T5(HC)";
                        dataGridView1.Columns["DATA6"].HeaderText = "T90(CO)";
                        dataGridView1.Columns["DATA7"].HeaderText = "T95(CO)";
                        dataGridView1.Columns["DATA8"].HeaderText = "T10(CO)";
                        dataGridView1.Columns["DATA9"].HeaderText = "T5(CO)";
                        dataGridView1.Columns["DATA10"].HeaderText = "T90(CO2)";
                        dataGridView1.Columns["DATA11"].HeaderText = "T95(CO2)";
                        dataGridView1.Columns["DATA12"].HeaderText = "T10(CO2)";
                        dataGridView1.Columns["DATA13"].HeaderText = "T5(CO2)";
                        dataGridView1.Columns["DATA14"].HeaderText = "T90(NO)";
                        dataGridView1.Columns["DATA15"].HeaderText = "T95(NO)";
                        dataGridView1.Columns["DATA16"].HeaderText = "T10(NO)";
                        dataGridView1.Columns["DATA17"].HeaderText = "T5(NO)";
                        dataGridView1.Columns["DATA18"].HeaderText = "警告信息";
                        for (int i = 2; i <= 18; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        // Makes the sixteen fixed-limit columns visible next to the measured times
                        // in DATA2 to DATA17 and the warning text in DATA18.
                        dataGridView1.Columns["T95(HC限值)"].Visible = true;
                        dataGridView1.Columns["T90(HC限值)"].Visible = true;
                        dataGridView1.Columns["T10(HC限值)"].Visible = true;
                        dataGridView1.Columns["T5(HC限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T95(NO限值)"].Visible = true;
                        dataGridView1.Columns["T90(NO限值)"].Visible = true;
                        dataGridView1.Columns["T10(NO限值)"].Visible = true;
                        dataGridView1.Columns["T5(NO限值)"].Visible = true;
                        #endregion
                    }
                    else if (lx == "13_h")
                    {
                        #region 显示列
                        // Only eight DATA columns are shown, alternating NO and CO2 readings:
                        // DATA22, 24, 25, 27, 28, 30, 31 and 33. This branch must stay ahead of
                        // the Contains("13_") branch, since "13_h" contains that prefix.
                        dataGridView1.Columns["DATA22"].HeaderText = "T90(NO)";
                        dataGridView1.Columns["DATA24"].HeaderText = "T90(CO2)";
                        dataGridView1.Columns["DATA25"].HeaderText = "T95(NO)";
                        dataGridView1.Columns["DATA27"].HeaderText = "T95(CO2)";
                        dataGridView1.Columns["DATA28"].HeaderText = "T10(NO)";
                        dataGridView1.Columns["DATA30"].HeaderText = "T10(CO2)";
                        dataGridView1.Columns["DATA31"].HeaderText = "T5(NO)";
                        dataGridView1.Columns["DATA33"].HeaderText = "T5(CO2)";
                        dataGridView1.Columns["DATA22"].Visible = true;
                        dataGridView1.Columns["DATA24"].Visible = true;
                        dataGridView1.Columns["DATA25"].Visible = true;
                        dataGridView1.Columns["DATA27"].Visible = true;
                        dataGridView1.Columns["DATA28"].Visible = true;
                        dataGridView1.Columns["DATA30"].Visible = true;
                        dataGridView1.Columns["DATA31"].Visible = true;
                        dataGridView1.Columns["DATA33"].Visible = true;
                        dataGridView1.Columns["T95(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T90(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T10(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T5(NOx限值)"].Visible = true;
                        dataGridView1.Columns["T95(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T90(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T10(CO2限值)"].Visible = true;
                        dataGridView1.Columns["T5(CO2限值)"].Visible = true;
                        #endregion
                    }
                    else if (lx == "13_cr")//NO2转化率
                    {
                        #region 显示列
                        // Checked before Contains("13_"), because "13_cr" would otherwise match
                        // the NOx analyser layout. Five columns, DATA1 to DATA5, are shown.
                        dataGridView1.Columns["DATA1"].HeaderText = "NO标准值";
                        dataGridView1.Columns["DATA2"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "NO2标准值";
                        dataGridView1.Columns["DATA4"].HeaderText = "NO转化测量值";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO2转化率";
                        for (int i = 1; i <= 5; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx.Contains("11_") || lx.Contains("12_") || lx == "5")
                    {
                        #region 显示列
                        // Reached by "11_", "11_l" and "12_", since "11_x" was taken earlier. The
                        // first forty columns follow the gas-by-gas pattern, and NO2 sits at
                        // DATA49 to DATA55.
                        dataGridView1.Columns["DATA1"].HeaderText = "类型";
                        dataGridView1.Columns["DATA2"].HeaderText = "C3H8";
                        dataGridView1.Columns["DATA3"].HeaderText = "PEF";
                        dataGridView1.Columns["DATA4"].HeaderText = "校准点数";
                        dataGridView1.Columns["DATA5"].HeaderText = "高低标气";
                        dataGridView1.Columns["DATA6"].HeaderText = "HC标值";
                        dataGridView1.Columns["DATA7"].HeaderText = "HC测量值";
                        dataGridView1.Columns["DATA8"].HeaderText = "HC误差";
                        dataGridView1.Columns["DATA9"].HeaderText = "HC绝对误差";
                        dataGridView1.Columns["DATA10"].HeaderText = "HC绝对误差限值";
                        dataGridView1.Columns["DATA11"].HeaderText = "HC相对误差限值";
                        dataGridView1.Columns["DATA12"].HeaderText = "HC判定";
                        dataGridView1.Columns["DATA13"].HeaderText = "NO标值";
                        dataGridView1.Columns["DATA14"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA15"].HeaderText = "NO偏差";
                        dataGridView1.Columns["DATA16"].HeaderText = "NO绝对误差";
                        dataGridView1.Columns["DATA17"].HeaderText = "NO绝对误差限值";
                        dataGridView1.Columns["DATA18"].HeaderText = "NO相对误差限值";
                        dataGridView1.Columns["DATA19"].HeaderText = "NO判定";
                        dataGridView1.Columns["DATA20"].HeaderText = "CO标值";
                        dataGridView1.Columns["DATA21"].HeaderText = "CO测量值";
                        dataGridView1.Columns["DATA22"].HeaderText = "CO偏差";
                        dataGridView1.Columns["DATA23"].HeaderText = "CO绝对误差";
                        dataGridView1.Columns["DATA24"].HeaderText = "CO绝对误差限值";
                        dataGridView1.Columns["DATA25"].HeaderText = "CO相对误差限值";
                        dataGridView1.Columns["DATA26"].HeaderText = "CO判定";
                        dataGridView1.Columns["DATA27"].HeaderText = "CO2标值";
                        dataGridView1.Columns["DATA28"].HeaderText = "CO2测量值";
                        dataGridView1.Columns["DATA29"].HeaderText = "CO2偏差";
                        dataGridView1.Columns["DATA30"].HeaderText = "CO2绝对误差";
                        dataGridView1.Columns["DATA31"].HeaderText = "CO2绝对误差限值";
                        dataGridView1.Columns["DATA32"].HeaderText = "CO2相对误差限值";
                        dataGridView1.Columns["DATA33"].HeaderText = "CO2判定";
                        dataGridView1.Columns["DATA34"].HeaderText = "O2标值";
                        dataGridView1.Columns["DATA35"].HeaderText = "O2测量值";
                        dataGridView1.Columns["DATA36"].HeaderText = "O2偏差";
                        dataGridView1.Columns["DATA37"].HeaderText = "O2绝对误差";
                        dataGridView1.Columns["DATA38"].HeaderText = "O2绝对误差限值";
                        dataGridView1.Columns["DATA39"].HeaderText = "O2相对误差限值";
                        dataGridView1.Columns["DATA40"].HeaderText = "O2判定";
                        dataGridView1.Columns["DATA49"].HeaderText = "NO2标值";
                        dataGridView1.Columns["DATA50"].HeaderText = "NO2测量值";
                        dataGridView1.Columns["DATA51"].HeaderText = "NO2偏差";
                        dataGridView1.Columns["DATA52"].HeaderText = "NO2绝对误差";
                        dataGridView1.Columns["DATA53"].HeaderText = "NO2绝对误差限值";
                        dataGridView1.Columns["DATA54"].HeaderText = "NO2相对误差限值";
                        dataGridView1.Columns["DATA55"].HeaderText = "NO2判定";
                        // Two loops show DATA1 to DATA40 and DATA49 to DATA55; DATA41 to DATA48
                        // stay hidden.
                        for (int i = 1; i <= 40; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        for (int i = 49; i <= 55; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx.Contains("13_") || lx.Contains("14_"))
                    {
                        #region 显示列
                        // Reached by "13_", "13_l" and "14_" after "13_h" and "13_cr" were
                        // handled. Twenty-one columns cover CO2, NO and NO2, seven each.
                        dataGridView1.Columns["DATA1"].HeaderText = "CO2标值";
                        dataGridView1.Columns["DATA2"].HeaderText = "CO2测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO2绝对误差";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2相对误差";
                        dataGridView1.Columns["DATA5"].HeaderText = "CO2绝对误差限值";
                        dataGridView1.Columns["DATA6"].HeaderText = "CO2相对误差限值";
                        dataGridView1.Columns["DATA7"].HeaderText = "CO2判定";
                        dataGridView1.Columns["DATA8"].HeaderText = "NO标值";
                        dataGridView1.Columns["DATA9"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA10"].HeaderText = "NO绝对误差";
                        dataGridView1.Columns["DATA11"].HeaderText = "NO相对误差";
                        dataGridView1.Columns["DATA12"].HeaderText = "NO绝对误差限值";
                        dataGridView1.Columns["DATA13"].HeaderText = "NO相对误差限值";
                        dataGridView1.Columns["DATA14"].HeaderText = "NO判定";
                        dataGridView1.Columns["DATA15"].HeaderText = "NO2标值";
                        dataGridView1.Columns["DATA16"].HeaderText = "NO2测量值";
                        dataGridView1.Columns["DATA17"].HeaderText = "NO2绝对误差";
                        dataGridView1.Columns["DATA18"].HeaderText = "NO2相对误差";
                        dataGridView1.Columns["DATA19"].HeaderText = "NO2绝对误差限值";
                        dataGridView1.Columns["DATA20"].HeaderText = "NO2相对误差限值";
                        dataGridView1.Columns["DATA21"].HeaderText = "NO2判定";
                        for (int i = 1; i <= 21; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "6")
                    {
                        #region 显示列
                        // Six check points, zero and 30 to 100 percent, each with standard,
                        // measured and error columns, give eighteen columns.
                        dataGridView1.Columns["DATA1"].HeaderText = "检查点数";
                        dataGridView1.Columns["DATA2"].HeaderText = "零点检查";
                        dataGridView1.Columns["DATA3"].HeaderText = "零点值";
                        dataGridView1.Columns["DATA4"].HeaderText = "30%点标值";
                        dataGridView1.Columns["DATA5"].HeaderText = "30%点测量值";
                        dataGridView1.Columns["DATA6"].HeaderText = "30%点误差";
                        dataGridView1.Columns["DATA7"].HeaderText = "50%点标值";
                        dataGridView1.Columns["DATA8"].HeaderText = "50%点测量值";
                        dataGridView1.Columns["DATA9"].HeaderText = "50%点误差";
                        dataGridView1.Columns["DATA10"].HeaderText = "70%点标值";
                        dataGridView1.Columns["DATA11"].HeaderText = "70%点测量值";
                        dataGridView1.Columns["DATA12"].HeaderText = "70%点误差";
                        dataGridView1.Columns["DATA13"].HeaderText = "90%点标值";
                        dataGridView1.Columns["DATA14"].HeaderText = "90%点测量值";
                        dataGridView1.Columns["DATA15"].HeaderText = "90%点误差";
                        dataGridView1.Columns["DATA16"].HeaderText = "满量程标值";
                        dataGridView1.Columns["DATA17"].HeaderText = "满量程测量值";
                        dataGridView1.Columns["DATA18"].HeaderText = "满量程误差";
                        for (int i = 1; i <= 18; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "7")
                    {
                        #region 显示列
                        // Same CO2, NO and NO2 layout as the 13_ branch, matched only by the exact
                        // code "7".
                        dataGridView1.Columns["DATA1"].HeaderText = "CO2标值";
                        dataGridView1.Columns["DATA2"].HeaderText = "CO2测量值";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO2绝对误差";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2相对误差";
                        dataGridView1.Columns["DATA5"].HeaderText = "CO2绝对误差限值";
                        dataGridView1.Columns["DATA6"].HeaderText = "CO2相对误差限值";
                        dataGridView1.Columns["DATA7"].HeaderText = "CO2判定";
                        dataGridView1.Columns["DATA8"].HeaderText = "NO标值";
                        dataGridView1.Columns["DATA9"].HeaderText = "NO测量值";
                        dataGridView1.Columns["DATA10"].HeaderText = "NO绝对误差";
                        dataGridView1.Columns["DATA11"].HeaderText = "NO相对误差";
                        dataGridView1.Columns["DATA12"].HeaderText = "NO绝对误差限值";
                        dataGridView1.Columns["DATA13"].HeaderText = "NO相对误差限值";
                        dataGridView1.Columns["DATA14"].HeaderText = "NO判定";
                        dataGridView1.Columns["DATA15"].HeaderText = "NO2标值";
                        dataGridView1.Columns["DATA16"].HeaderText = "NO2测量值";
                        dataGridView1.Columns["DATA17"].HeaderText = "NO2绝对误差";
                        dataGridView1.Columns["DATA18"].HeaderText = "NO2相对误差";
                        dataGridView1.Columns["DATA19"].HeaderText = "NO2绝对误差限值";
                        dataGridView1.Columns["DATA20"].HeaderText = "NO2相对误差限值";
                        dataGridView1.Columns["DATA21"].HeaderText = "NO2判定";
                        for (int i = 1; i <= 21; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "8")
                    {
                        #region 显示列
                        // Seven flowmeter columns, DATA1 to DATA7, are shown.
                        dataGridView1.Columns["DATA1"].HeaderText = "流量计通讯";
                        dataGridView1.Columns["DATA2"].HeaderText = "流量计流量";
                        dataGridView1.Columns["DATA3"].HeaderText = "流量计氧气";
                        dataGridView1.Columns["DATA4"].HeaderText = "实际流量";
                        dataGridView1.Columns["DATA5"].HeaderText = "名义流量";
                        dataGridView1.Columns["DATA6"].HeaderText = "流量误差";
                        dataGridView1.Columns["DATA7"].HeaderText = "氧气误差";
                        for (int i = 1; i <= 7; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "9")
                    {
                        #region 显示列
                        // Actual and measured temperature, humidity and pressure come first, then
                        // three verdicts, for nine columns.
                        dataGridView1.Columns["DATA1"].HeaderText = "实际温度";
                        dataGridView1.Columns["DATA2"].HeaderText = "测量温度";
                        dataGridView1.Columns["DATA3"].HeaderText = "实际湿度";
                        dataGridView1.Columns["DATA4"].HeaderText = "测量湿度";
                        dataGridView1.Columns["DATA5"].HeaderText = "实际气压";
                        dataGridView1.Columns["DATA6"].HeaderText = "测量气压";
                        dataGridView1.Columns["DATA7"].HeaderText = "温度判定";
                        dataGridView1.Columns["DATA8"].HeaderText = "湿度判定";
                        dataGridView1.Columns["DATA9"].HeaderText = "气压判定";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "10")
                    {
                        // Only one data column, idle speed in DATA1, is shown.
                        dataGridView1.Columns["DATA1"].HeaderText = "怠速转速";
                        dataGridView1.Columns["DATA1"].Visible = true;
                    }
                    else if (lx == "51")
                    {
                        #region 显示列
                        // Six gas readings, DATA1 to DATA6, are shown.
                        dataGridView1.Columns["DATA1"].HeaderText = "O2";
                        dataGridView1.Columns["DATA2"].HeaderText = "HC";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO";
                        dataGridView1.Columns["DATA6"].HeaderText = "NO2";
                        for (int i = 1; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "52")
                    {
                        #region 显示列
                        // Three gas readings, DATA1 to DATA3, are shown.
                        dataGridView1.Columns["DATA1"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA2"].HeaderText = "NO";
                        dataGridView1.Columns["DATA3"].HeaderText = "NO2";
                        for (int i = 1; i <= 3; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "42")
                    {
                        #region 显示列
                        // Codes "42" and "43" use identical four-column layouts in separate
                        // branches; changing one does not change the other.
                        dataGridView1.Columns["DATA1"].HeaderText = "调零";
                        dataGridView1.Columns["DATA2"].HeaderText = "号牌";
                        dataGridView1.Columns["DATA3"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA4"].HeaderText = "检测方法";
                        for (int i = 1; i <= 4; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "43")
                    {
                        #region 显示列
                        dataGridView1.Columns["DATA1"].HeaderText = "调零";
                        dataGridView1.Columns["DATA2"].HeaderText = "号牌";
                        dataGridView1.Columns["DATA3"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA4"].HeaderText = "检测方法";
                        for (int i = 1; i <= 4; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "44")
                    {
                        #region 显示列
                        // Zero and full-scale results, the overall result, then plate, plate
                        // colour and method fill six columns.
                        dataGridView1.Columns["DATA1"].HeaderText = "零点检查";
                        dataGridView1.Columns["DATA2"].HeaderText = "满量程检查";
                        dataGridView1.Columns["DATA3"].HeaderText = "检查结果";
                        dataGridView1.Columns["DATA4"].HeaderText = "号牌";
                        dataGridView1.Columns["DATA5"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA6"].HeaderText = "检测方法";
                        for (int i = 1; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "45")
                    {
                        #region 显示列
                        // Codes "45" and "46" share this nine-column layout, six gas readings
                        // followed by plate, plate colour and method, written out twice.
                        dataGridView1.Columns["DATA1"].HeaderText = "O2";
                        dataGridView1.Columns["DATA2"].HeaderText = "HC";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO";
                        dataGridView1.Columns["DATA6"].HeaderText = "NO2";
                        dataGridView1.Columns["DATA7"].HeaderText = "号牌";
                        dataGridView1.Columns["DATA8"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA9"].HeaderText = "检测方法";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "46")
                    {
                        #region 显示列
                        dataGridView1.Columns["DATA1"].HeaderText = "O2";
                        dataGridView1.Columns["DATA2"].HeaderText = "HC";
                        dataGridView1.Columns["DATA3"].HeaderText = "CO";
                        dataGridView1.Columns["DATA4"].HeaderText = "CO2";
                        dataGridView1.Columns["DATA5"].HeaderText = "NO";
                        dataGridView1.Columns["DATA6"].HeaderText = "NO2";
                        dataGridView1.Columns["DATA7"].HeaderText = "号牌";
                        dataGridView1.Columns["DATA8"].HeaderText = "号牌颜色";
                        dataGridView1.Columns["DATA9"].HeaderText = "检测方法";
                        for (int i = 1; i <= 9; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "2")
                    {
                        #region 显示列
                        // Twenty columns: point count, two time pairs, two loads and inertia, then
                        // two blocks of six per-interval fields.
                        dataGridView1.Columns["DATA1"].HeaderText = "滑行点数";
                        dataGridView1.Columns["DATA2"].HeaderText = "理论时间1";
                        dataGridView1.Columns["DATA3"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "理论时间2";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA6"].HeaderText = "加载功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "加载功率2";
                        dataGridView1.Columns["DATA8"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA9"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA10"].HeaderText = "误差1";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA12"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA13"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA14"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA15"].HeaderText = "区间2";
                        dataGridView1.Columns["DATA16"].HeaderText = "误差2";
                        dataGridView1.Columns["DATA17"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA20"].HeaderText = "限值2";
                        for (int i = 1; i <= 20; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "2cy")
                    {
                        #region 显示列
                        // Fourteen columns in the same order as calibration code "20".
                        dataGridView1.Columns["DATA1"].HeaderText = "类型";
                        dataGridView1.Columns["DATA2"].HeaderText = "滑行区间";
                        dataGridView1.Columns["DATA3"].HeaderText = "名义速度";
                        dataGridView1.Columns["DATA4"].HeaderText = "寄生功率";
                        dataGridView1.Columns["DATA5"].HeaderText = "指示功率";
                        dataGridView1.Columns["DATA6"].HeaderText = "实际滑行时间";
                        dataGridView1.Columns["DATA7"].HeaderText = "理论滑行时间";
                        dataGridView1.Columns["DATA8"].HeaderText = "误差";
                        dataGridView1.Columns["DATA9"].HeaderText = "判定";
                        dataGridView1.Columns["DATA10"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA11"].HeaderText = "总滑行时间";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间";
                        for (int i = 1; i <= 14; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "3")
                    {
                        #region 显示列
                        // Six interval blocks of five fields follow the first interval and speed,
                        // ending at DATA32. Inertia is labelled at DATA34, and the loop reveals
                        // every column from DATA1 to DATA34.
                        dataGridView1.Columns["DATA1"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA2"].HeaderText = "名义速度1";
                        dataGridView1.Columns["DATA3"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA6"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA8"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA9"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA10"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值2";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间3";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间3";
                        dataGridView1.Columns["DATA15"].HeaderText = "滑行时间3";
                        dataGridView1.Columns["DATA16"].HeaderText = "寄生功率3";
                        dataGridView1.Columns["DATA17"].HeaderText = "限值3";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间4";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间4";
                        dataGridView1.Columns["DATA20"].HeaderText = "滑行时间4";
                        dataGridView1.Columns["DATA21"].HeaderText = "寄生功率4";
                        dataGridView1.Columns["DATA22"].HeaderText = "限值4";
                        dataGridView1.Columns["DATA23"].HeaderText = "开始时间5";
                        dataGridView1.Columns["DATA24"].HeaderText = "结束时间5";
                        dataGridView1.Columns["DATA25"].HeaderText = "滑行时间5";
                        dataGridView1.Columns["DATA26"].HeaderText = "寄生功率5";
                        dataGridView1.Columns["DATA27"].HeaderText = "限值5";
                        dataGridView1.Columns["DATA28"].HeaderText = "开始时间6";
                        dataGridView1.Columns["DATA29"].HeaderText = "结束时间6";
                        dataGridView1.Columns["DATA30"].HeaderText = "滑行时间6";
                        dataGridView1.Columns["DATA31"].HeaderText = "寄生功率6";
                        dataGridView1.Columns["DATA32"].HeaderText = "限值6";
                        dataGridView1.Columns["DATA34"].HeaderText = "惯量";
                        for (int i = 1; i <= 34; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "3cy")
                    {
                        #region 显示列
                        // Repeats the "3" layout and adds interval and nominal-speed pairs two to
                        // six in DATA35 to DATA44, all revealed by the loop.
                        dataGridView1.Columns["DATA1"].HeaderText = "区间1";
                        dataGridView1.Columns["DATA2"].HeaderText = "名义速度1";
                        dataGridView1.Columns["DATA3"].HeaderText = "开始时间1";
                        dataGridView1.Columns["DATA4"].HeaderText = "结束时间1";
                        dataGridView1.Columns["DATA5"].HeaderText = "滑行时间1";
                        dataGridView1.Columns["DATA6"].HeaderText = "寄生功率1";
                        dataGridView1.Columns["DATA7"].HeaderText = "限值1";
                        dataGridView1.Columns["DATA8"].HeaderText = "开始时间2";
                        dataGridView1.Columns["DATA9"].HeaderText = "结束时间2";
                        dataGridView1.Columns["DATA10"].HeaderText = "滑行时间2";
                        dataGridView1.Columns["DATA11"].HeaderText = "寄生功率2";
                        dataGridView1.Columns["DATA12"].HeaderText = "限值2";
                        dataGridView1.Columns["DATA13"].HeaderText = "开始时间3";
                        dataGridView1.Columns["DATA14"].HeaderText = "结束时间3";
                        dataGridView1.Columns["DATA15"].HeaderText = "滑行时间3";
                        dataGridView1.Columns["DATA16"].HeaderText = "寄生功率3";
                        dataGridView1.Columns["DATA17"].HeaderText = "限值3";
                        dataGridView1.Columns["DATA18"].HeaderText = "开始时间4";
                        dataGridView1.Columns["DATA19"].HeaderText = "结束时间4";
                        dataGridView1.Columns["DATA20"].HeaderText = "滑行时间4";
                        dataGridView1.Columns["DATA21"].HeaderText = "寄生功率4";
                        dataGridView1.Columns["DATA22"].HeaderText = "限值4";
                        dataGridView1.Columns["DATA23"].HeaderText = "开始时间5";
                        dataGridView1.Columns["DATA24"].HeaderText = "结束时间5";
                        dataGridView1.Columns["DATA25"].HeaderText = "滑行时间5";
                        dataGridView1.Columns["DATA26"].HeaderText = "寄生功率5";
                        dataGridView1.Columns["DATA27"].HeaderText = "限值5";
                        dataGridView1.Columns["DATA28"].HeaderText = "开始时间6";
                        dataGridView1.Columns["DATA29"].HeaderText = "结束时间6";
                        dataGridView1.Columns["DATA30"].HeaderText = "滑行时间6";
                        dataGridView1.Columns["DATA31"].HeaderText = "寄生功率6";
                        dataGridView1.Columns["DATA32"].HeaderText = "限值6";
                        dataGridView1.Columns["DATA34"].HeaderText = "惯量";
                        dataGridView1.Columns["DATA35"].HeaderText = "区间2";
                        dataGridView1.Columns["DATA36"].HeaderText = "名义速度2";
                        dataGridView1.Columns["DATA37"].HeaderText = "区间3";
                        dataGridView1.Columns["DATA38"].HeaderText = "名义速度3";
                        dataGridView1.Columns["DATA39"].HeaderText = "区间4";
                        dataGridView1.Columns["DATA40"].HeaderText = "名义速度4";
                        dataGridView1.Columns["DATA41"].HeaderText = "区间5";
                        dataGridView1.Columns["DATA42"].HeaderText = "名义速度5";
                        dataGridView1.Columns["DATA43"].HeaderText = "区间6";
                        dataGridView1.Columns["DATA44"].HeaderText = "名义速度6";
                        for (int i = 1; i <= 44; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "4")
                    {
                        #region 显示列
                        // Six columns cover the leak check, flow, oxygen with its verdict, and
                        // residual HC with its verdict.
                        dataGridView1.Columns["DATA1"].HeaderText = "泄漏检查";
                        dataGridView1.Columns["DATA2"].HeaderText = "仪器流量";
                        dataGridView1.Columns["DATA3"].HeaderText = "仪器氧气";
                        dataGridView1.Columns["DATA4"].HeaderText = "氧气判定";
                        dataGridView1.Columns["DATA5"].HeaderText = "残留HC";
                        dataGridView1.Columns["DATA6"].HeaderText = "残留HC判定";
                        for (int i = 1; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                    else if (lx == "16")
                    {
                        #region 显示列
                        // Labels five of six columns; the loop reveals DATA1 to DATA6.
                        dataGridView1.Columns["DATA1"].HeaderText = "低限值";
                        dataGridView1.Columns["DATA2"].HeaderText = "高限值";
                        dataGridView1.Columns["DATA3"].HeaderText = "实测值";
                        dataGridView1.Columns["DATA5"].HeaderText = "与下限差值";
                        dataGridView1.Columns["DATA6"].HeaderText = "与上限差值";
                        for (int i = 1; i <= 6; i++)
                        {
                            dataGridView1.Columns["DATA" + i].Visible = true;
                        }
                        #endregion
                    }
                }
                else { dataGridView1.DataSource = null; MessageBox.Show("没有找到相关记录"); }
            }
        }

        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The name uses the combo box text and the pickers' dates formatted yyyyMMdd at click
            // time, not the values of the last query, so changing them after querying renames the
            // file without changing its rows. The path is relative to the working directory.
            string strFile = @".\bk\" + comboBox1.Text + "_" + dateTimePickerStart.Value.ToString("yyyyMMdd") + "_" + dateTimePickerEnd.Value.ToString("yyyyMMdd") + ".csv";

            try
            {
                // Passing false overwrites an existing file with the same name. A missing bk
                // folder makes this constructor throw, which the catch below reports.
                StreamWriter strw = new StreamWriter(strFile, false);

                //先将表头写入
                string data = "";
                // With no bound data the grid has no columns, so this is -1, the header stays "",
                // and a file with one empty line is written.
                int last_column_index = dataGridView1.ColumnCount - 1;
                if (last_column_index >= 0)
                {
                    // Column 0 starts the header whether it is visible or not, so header and data
                    // lines always begin with the same column.
                    data = dataGridView1.Columns[0].HeaderText;
                }
                // Hidden columns are skipped; the visibility test is the same as in the data loop,
                // so every line has the same number of fields as the header.
                for (int j = 1; j <= last_column_index; j++)
                {
                    if (dataGridView1.Columns[j].Visible)
                        data += "," + dataGridView1.Columns[j].HeaderText;
                }
                strw.WriteLine(data);
                // Iterates the grid's rows rather than the DataTable, so the file reflects the
                // table currently bound.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Skips the new-row placeholder; the designer disables user-added rows, so
                    // this check rarely matters.
                    if (!row.IsNewRow)
                    {
                        string str = "";
                        // The first cell starts the line and, unlike later cells, gets no
                        // comma-to-tilde replacement.
                        str = row.Cells[0].Value.ToString();
                        for (int j = 1; j <= last_column_index; j++)
                        {
                            // Commas inside a value become "~" so that a value does not split into
                            // two CSV fields; quoting is not used.
                            if (dataGridView1.Columns[j].Visible)
                                str += "," + row.Cells[j].Value.ToString().Replace(",", "~");
                        }
                        strw.WriteLine(str);
                    }
                }
                // Close releases the file; the completion message shows the relative path that was
                // written.
                strw.Flush();
                strw.Close();
                MessageBox.Show("导出完成，文件：" + strFile);
            }
            catch (Exception err)
            {
                // Any failure, such as a missing folder or a locked file, is shown as the full
                // exception text instead of ending the handler.
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Builds each cell's tooltip as "header:value", for example "设备编号:" followed by the cell's
        /// text. Indices of -1 belong to the header row or row header and are excluded.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0
                && dataGridView1.Rows.Count >= 0)
            {
                // The tooltip is rebuilt on every mouse entry, so it follows header changes made
                // by a later query.
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText
                     = dataGridView1.Columns[e.ColumnIndex].HeaderText + ":" + dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }

        /// <summary>
        /// Reads the hidden ID cell of the current row, picks the self-check or calibration process
        /// table from is_selfcheck, turns the first returned row into a table, and shows it in a
        /// modal dialog.
        /// </summary>
        private void cms_tsmi_show_process_data_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null)
            {
                try
                {
                    DataTable dt_data = null;
                    // The source follows is_selfcheck from the last query, which matches the rows
                    // on screen because a failed query also clears the grid.
                    if (is_selfcheck) dt_data = demarcatecontrol.getSelfCheckProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    else dt_data = demarcatecontrol.getCaliProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    if (dt_data != null && dt_data.Rows.Count > 0)
                    {
                        // Only the first returned row is used; any further rows for the same ID
                        // are ignored.
                        DataTable dt_temp = GetProcessData(dt_data.Rows[0]);
                        if (dt_temp != null && dt_temp.Rows.Count > 0)
                        {
                            // ShowDialog blocks until the viewer closes. The viewer receives the
                            // table built by GetProcessData, with columns named by lx.
                            FrmBdZjProcessData frm = new FrmBdZjProcessData(dt_temp);
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.ShowDialog();
                        }
                        else MessageBox.Show("提取过程数据失败！");
                    }
                    else MessageBox.Show("过程数据查询失败或未查到过程数据！");
                }
                catch (Exception)
                {
                    // Rethrows unchanged, so errors from the data layer or from GetProcessData
                    // leave the click handler.
                    throw;
                }
            }
            else MessageBox.Show("请先选中一行记录后再查看过程数据！");
        }

        /// <summary>
        /// Follows the same fetch path as the view handler, then writes the built table to CSV
        /// instead of showing it.
        /// </summary>
        private void cms_tsmi_exported_process_data_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null)
            {
                try
                {
                    DataTable dt_data = null;
                    if (is_selfcheck) dt_data = demarcatecontrol.getSelfCheckProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    else dt_data = demarcatecontrol.getCaliProcessData(dataGridView1.CurrentRow.Cells["ID"].Value.ToString());
                    if (dt_data != null && dt_data.Rows.Count > 0)
                    {
                        DataTable dt_temp = GetProcessData(dt_data.Rows[0]);
                        if (dt_temp != null && dt_temp.Rows.Count > 0)
                        {
                            #region 数据导出
                            // Named from the current combo text and the row ID, while the columns
                            // follow lx from the last query; the two can disagree if the selection
                            // changed after querying.
                            string strFile = @".\bk\" + comboBox1.Text + "_过程数据_" + dataGridView1.CurrentRow.Cells["ID"].Value.ToString() + ".csv";

                            try
                            {
                                StreamWriter strw = new StreamWriter(strFile, false);

                                //先将表头写入
                                string data = dt_temp.Columns[0].ColumnName;
                                // The header uses the built table's column names, for example
                                // Time, TimeCount, Status, Force, Velocity, Power, IHP, PLHP for
                                // the force layout.
                                for (int j = 1; j < dt_temp.Columns.Count; j++)
                                {
                                    data += "," + dt_temp.Columns[j].ColumnName;
                                }
                                strw.WriteLine(data);
                                string str = "";
                                // Every column is written, since this table has no hidden columns.
                                for (int i = 0; i < dt_temp.Rows.Count; i++)
                                {
                                    str = dt_temp.Rows[i][0].ToString();
                                    for (int j = 1; j < dt_temp.Columns.Count; j++)
                                    {
                                        // Commas in a value become "~" as in the grid export; the
                                        // first column is written without the replacement.
                                        str += "," + dt_temp.Rows[i][j].ToString().Replace(",", "~");
                                    }
                                    strw.WriteLine(str);
                                }

                                strw.Flush();
                                strw.Close();
                                MessageBox.Show("导出完成，文件：" + strFile);
                            }
                            catch (Exception err)
                            {
                                // Errors while writing are shown here; errors before this point
                                // reach the outer catch, which rethrows them.
                                MessageBox.Show(err.ToString());
                            }
                            #endregion
                        }
                        else MessageBox.Show("提取过程数据失败！");
                    }
                    else MessageBox.Show("过程数据查询失败或未查到过程数据！");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else MessageBox.Show("请先选中一行记录后再导出过程数据！");
        }

        /// <summary>
        /// Turns one stored process row, whose fields each hold a comma-joined series, into one
        /// table row per sample. The layout depends on is_selfcheck and lx from the last query. A
        /// missing field name makes the DataRow indexer throw, and the exception is rethrown to the
        /// caller.
        /// </summary>
        private DataTable GetProcessData(DataRow dr)
        {
            try
            {
                // Every series is split on commas. The Time series sets the row count; each other
                // series used must have at least as many entries, or the index throws.
                string[] arrTime = dr["Time"].ToString().Split(',');
                string[] arrTimeCount = dr["TimeCount"].ToString().Split(',');
                string[] arrStatus = dr["Status"].ToString().Split(',');
                string[] arrData1 = dr["Data1"].ToString().Split(',');
                string[] arrData2 = dr["Data2"].ToString().Split(',');
                string[] arrData3 = dr["Data3"].ToString().Split(',');
                string[] arrData4 = dr["Data4"].ToString().Split(',');
                string[] arrData5 = dr["Data5"].ToString().Split(',');
                string[] arrData6 = dr["Data6"].ToString().Split(',');
                string[] arrData7 = dr["Data7"].ToString().Split(',');
                // All columns are strings; values are copied as text with no parsing.
                DataTable dt_data = new DataTable();
                // These three come first in every layout, so the CSV export always starts with
                // Time.
                dt_data.Columns.Add("Time", typeof(string));
                dt_data.Columns.Add("TimeCount", typeof(string));
                dt_data.Columns.Add("Status", typeof(string));
                if (is_selfcheck)
                {
                    // The coast-down and parasitic codes, petrol and diesel, get the force layout.
                    // "4", "8", "9", "10", "16", "42" to "46", "51" and "52" match no branch and
                    // return null. The caller shows 提取过程数据失败 for them even when process data was found.
                    if (lx == "2" || lx == "3" || lx == "2cy" || lx == "3cy")
                    {
                        // Data1 to Data5 map to Force, Velocity, Power, IHP and PLHP; Data6 and
                        // Data7 are not read in this layout.
                        dt_data.Columns.Add("Force", typeof(string));
                        dt_data.Columns.Add("Velocity", typeof(string));
                        dt_data.Columns.Add("Power", typeof(string));
                        dt_data.Columns.Add("IHP", typeof(string));
                        dt_data.Columns.Add("PLHP", typeof(string));
                        // Runs to one less than the Time count, so the last piece is never used.
                        // For example "a,b,c," splits into four pieces, the last one empty, and
                        // yields three rows. An empty Time field splits into one piece and yields
                        // no rows, which the caller reports as a failure.
                        for (int i = 0; i < arrTime.Count() - 1; i++)
                        {
                            DataRow newrow = dt_data.NewRow();
                            newrow["Time"] = arrTime[i];
                            newrow["TimeCount"] = arrTimeCount[i];
                            newrow["Force"] = arrData1[i];
                            newrow["Velocity"] = arrData2[i];
                            newrow["Power"] = arrData3[i];
                            newrow["IHP"] = arrData4[i];
                            newrow["PLHP"] = arrData5[i];
                            newrow["Status"] = arrStatus[i];
                            dt_data.Rows.Add(newrow);
                        }
                    }
                    else if (lx == "5" || lx.Contains("11_") || lx.Contains("12_"))
                    {
                        // Reached by "11_", "11_l", "11_x", "12_" and "5". Seven series map to CO,
                        // CO2, HC, NO, NO2, O2 and PEF, so Data1 to Data7 must all be long enough.
                        dt_data.Columns.Add("CO", typeof(string));
                        dt_data.Columns.Add("CO2", typeof(string));
                        dt_data.Columns.Add("HC", typeof(string));
                        dt_data.Columns.Add("NO", typeof(string));
                        dt_data.Columns.Add("NO2", typeof(string));
                        dt_data.Columns.Add("O2", typeof(string));
                        dt_data.Columns.Add("PEF", typeof(string));
                        for (int i = 0; i < arrTime.Count() - 1; i++)
                        {
                            DataRow newrow = dt_data.NewRow();
                            newrow["Time"] = arrTime[i];
                            newrow["TimeCount"] = arrTimeCount[i];
                            newrow["Status"] = arrStatus[i];
                            newrow["CO"] = arrData1[i];
                            newrow["CO2"] = arrData2[i];
                            newrow["HC"] = arrData3[i];
                            newrow["NO"] = arrData4[i];
                            newrow["NO2"] = arrData5[i];
                            newrow["O2"] = arrData6[i];
                            newrow["PEF"] = arrData7[i];
                            dt_data.Rows.Add(newrow);
                        }
                    }
                    else if (lx == "7" || lx.Contains("13_") || lx.Contains("14_"))
                    {
                        // Reached by every code containing "13_" or "14_", including "13_h" and
                        // "13_cr", and by "7". Three series map to NO, NO2 and CO2.
                        dt_data.Columns.Add("NO", typeof(string));
                        dt_data.Columns.Add("NO2", typeof(string));
                        dt_data.Columns.Add("CO2", typeof(string));
                        for (int i = 0; i < arrTime.Count() - 1; i++)
                        {
                            DataRow newrow = dt_data.NewRow();
                            newrow["Time"] = arrTime[i];
                            newrow["TimeCount"] = arrTimeCount[i];
                            newrow["Status"] = arrStatus[i];
                            newrow["NO"] = arrData1[i];
                            newrow["NO2"] = arrData2[i];
                            newrow["CO2"] = arrData3[i];
                            dt_data.Rows.Add(newrow);
                        }
                    }
                    else if (lx == "6")
                    {
                        // Code "6" maps Data1 to Data3 to K, N and Ns.
                        dt_data.Columns.Add("K", typeof(string));
                        dt_data.Columns.Add("N", typeof(string));
                        dt_data.Columns.Add("Ns", typeof(string));
                        for (int i = 0; i < arrTime.Count() - 1; i++)
                        {
                            DataRow newrow = dt_data.NewRow();
                            newrow["Time"] = arrTime[i];
                            newrow["TimeCount"] = arrTimeCount[i];
                            newrow["Status"] = arrStatus[i];
                            newrow["K"] = arrData1[i];
                            newrow["N"] = arrData2[i];
                            newrow["Ns"] = arrData3[i];
                            dt_data.Rows.Add(newrow);
                        }
                    }
                    else return null;
                }
                else
                {
                    // Every calibration code gets the force layout, whatever its lx value, with
                    // the same row count rule as the self-check branches.
                    dt_data.Columns.Add("Force", typeof(string));
                    dt_data.Columns.Add("Velocity", typeof(string));
                    dt_data.Columns.Add("Power", typeof(string));
                    dt_data.Columns.Add("IHP", typeof(string));
                    dt_data.Columns.Add("PLHP", typeof(string));
                    for (int i = 0; i < arrTime.Count() - 1; i++)
                    {
                        DataRow newrow = dt_data.NewRow();
                        newrow["Time"] = arrTime[i];
                        newrow["TimeCount"] = arrTimeCount[i];
                        newrow["Force"] = arrData1[i];
                        newrow["Velocity"] = arrData2[i];
                        newrow["Power"] = arrData3[i];
                        newrow["IHP"] = arrData4[i];
                        newrow["PLHP"] = arrData5[i];
                        newrow["Status"] = arrStatus[i];
                        dt_data.Rows.Add(newrow);
                    }
                }

                // The returned table can have columns but no rows; both handlers test the row
                // count before using it.
                return dt_data;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" passes the same exception object on to the click
                // handler.
                throw ex;
            }
        }
    }
}
