/*
 * Loads a comma-separated file into a DataTable of string columns. The first line gives the
 * headers, and each later non-blank line gives one row. The whole file is read at once as UTF-8.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace CSVcontrol
{
    /// <summary>
    /// 读取子程序输出的过程数据csv文件
    /// </summary>
    public class csvReader
    {
        /// <summary>
        /// 读取csv文件为数据表：第一行为列名，其余每行一条记录（逗号分隔，列数不足的补空）
        /// </summary>
        public DataTable readCsv(string filePath)
        {
            DataTable dt = new DataTable();
            string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
            // An empty file yields a table with no columns and no rows.
            if (lines.Length == 0) return dt;
            foreach (string name in lines[0].Split(','))
            {
                string colname = name.Trim();
                string unique = colname;
                int n = 1;
                while (dt.Columns.Contains(unique)) unique = colname + (n++);
                dt.Columns.Add(unique, typeof(string));
            }
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() == "") continue;
                // Quotes are not honoured, so a comma inside a value shifts the rest of that line
                // one column to the right.
                string[] values = lines[i].Split(',');
                DataRow dr = dt.NewRow();
                // Values past the header count are dropped, and columns that a short line lacks
                // stay DBNull.
                for (int j = 0; j < dt.Columns.Count && j < values.Length; j++)
                    dr[j] = values[j].Trim();
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
