/*
 * Exports a DataTable to a new sheet in a hidden Excel workbook through COM interop, saves it to
 * the path chosen in the dialog, and then shows Excel. Column names go in row 1 and the data rows
 * go below them in blocks of up to 1000. Each block is copied as strings into a reused 2-D buffer
 * and written with a single Value2 assignment to a range computed from the block's start row and
 * the column count. The thread culture is switched to en-US for the whole export and restored in
 * the finally block.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection;
namespace exhaustDetect
{
    /// <summary>
    /// 将数据导出到datatable excel表中
    /// </summary>
    public class writeExcel
    {
        /// <summary>
        /// 将datatable数据导入到excel的一个work sheet
        /// </summary>
        /// <param name="dt">数据源表格</param>
        /// <param name="file"></param>
        public static void saveExcel(System.Data.DataTable dt, System.Windows.Forms.SaveFileDialog file)
        {
            //application对象
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            // The dialog is read only for its FileName at save time, so it must already hold the
            // chosen path.
            SaveFileDialog saveFileDialog = file;
            object missing = System.Reflection.Missing.Value;
            excel.Visible = false;

            //workbook对象
            Microsoft.Office.Interop.Excel.Workbook workbook;

            //worksheet对象
            Microsoft.Office.Interop.Excel.Worksheet worksheet;
            Microsoft.Office.Interop.Excel.Range range;

            System.Globalization.CultureInfo currentCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The en-US culture stays in effect for every interop call below, and the finally
            // block restores the caller's culture even if a call throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");

            try
            {
            workbook = excel.Workbooks.Add(missing);

            {
                {
                    worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets.Add(missing, missing, missing, missing);
                    worksheet.Name = "已检车辆统计信息";

                    //写入标题
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        worksheet.Cells[1, i + 1] = dt.Columns[i].ColumnName.ToString();
                    }
                    //写入数值
                    range = worksheet.get_Range("a2", missing);
                    Microsoft.Office.Interop.Excel.Range r = null;

                    int rowcount = dt.Rows.Count;
                    int start = 0;
                    int read = 0;
                    int pagesize = 1000;
                    int colcount = dt.Columns.Count;

                    // The buffer is sized for a full page and reused. On a short last page only
                    // the first read rows are refreshed, and the target range covers only those
                    // rows.
                    object[,] vals = new object[pagesize, colcount];
                    read = pagesize;
                    while (start < rowcount)
                    {
                        // For example, 2500 rows are written as pages of 1000, 1000 and then 500.
                        if (rowcount - start < pagesize)
                            read = rowcount - start;

                        for (int j = 0; j < read; j++)
                        {
                            for (int k = 0; k < colcount; k++)
                                vals[j, k] = dt.Rows[j + start][k].ToString();
                            // Lets the form's message loop run while a large table is being
                            // copied.
                            System.Windows.Forms.Application.DoEvents();
                        }

                      
                        if (colcount <= 26)
                        {
                            string startcol = "A";
                            string endcol = ((char)('A' + colcount - 1)).ToString();
                            // Data starts on row 2 under the header. With start=1000, read=500 and
                            // 5 columns, the range is A1002:E1501.
                            r = (Microsoft.Office.Interop.Excel.Range)worksheet.get_Range(startcol + (start + 2).ToString(), endcol + (start + read + 1).ToString());
                        }
                        if (colcount >26)
                        {
                            string startcol = "A";
                            // Builds a two-letter last column. For 28 columns, (27)/26-1=0 gives A
                            // and 27%26=1 gives B, so the result is AB.
                            string endcol = ((char)('A' + (colcount - 1) / 26 - 1)).ToString() + ((char)('A' + (colcount - 1) % 26)).ToString();
                            r = (Microsoft.Office.Interop.Excel.Range)worksheet.get_Range(startcol + (start + 2).ToString(), endcol + (start + read + 1).ToString());
                        }
                        // Writes the whole block in one COM call instead of one call per cell.
                        r.Value2 = vals;

                        start += read;
                    }                    
                    // Only the range of the last block is released here.
                    if (r != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(r);
                    r = null;                   
                }
                
            }
            // The workbook is saved to the file chosen in the dialog, then shown to the user.
            workbook.SaveAs(saveFileDialog.FileName);
            // Excel is left open and visible after the save.
            excel.Visible = true;           
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = currentCI;
            }
        }
    }
}
