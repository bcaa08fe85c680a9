// Stand-in for Microsoft.Office.Interop.Excel (the Excel host program, reached over COM, which is not here): only the members
// writeExcel calls. The cells written are kept in memory; a sheet is left as <sheet name>.csv in the working folder when a
// range is written and when Excel is shown, and in the file named when the workbook is saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Showing Excel leaves every sheet of every workbook in a file of the working folder.</summary>
        public bool Visible
        {
            set
            {
                if (value)
                    foreach (Workbook book in Workbooks.Items)
                        foreach (Worksheet sheet in book.Worksheets.Items)
                            sheet.SaveCsv();
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            Items.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        /// <summary>Saving writes the newest sheet to the file named, as comma-separated text.</summary>
        public void SaveAs(object Filename) => Worksheets.Items[0].SaveCsv((string)Filename);
    }

    public class Sheets
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        public object Add(object before, object after, object count, object type)
        {
            Worksheet sheet = new Worksheet { Name = "Sheet" + (Items.Count + 1) };
            Items.Insert(0, sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        /// <summary>The cells written, by (row, column), both from 1.</summary>
        private readonly Dictionary<Tuple<int, int>, object> CellValues = new Dictionary<Tuple<int, int>, object>();

        public string Name { get; set; }

        public Cells Cells => new Cells(this);

        /// <summary>The cells from cell1 to cell2 (cell2 missing: cell1 alone), in A1 notation.</summary>
        public Range get_Range(object cell1, object cell2)
        {
            Tuple<int, int> from = Parse((string)cell1);
            Tuple<int, int> to = cell2 is string ? Parse((string)cell2) : from;
            return new Range(this, from.Item1, from.Item2, to.Item1, to.Item2);
        }

        /// <summary>The value of one cell, null where none was written.</summary>
        private object Get(int row, int column)
        {
            object v;
            return CellValues.TryGetValue(Tuple.Create(row, column), out v) ? v : null;
        }

        internal void Set(int row, int column, object value) => CellValues[Tuple.Create(row, column)] = value;

        internal void SaveCsv(string path = null)
        {
            if (CellValues.Count == 0) return;
            int rows = CellValues.Keys.Max(k => k.Item1), cols = CellValues.Keys.Max(k => k.Item2);
            StringBuilder csv = new StringBuilder();
            for (int r = 1; r <= rows; r++)
                csv.AppendLine(string.Join(",", Enumerable.Range(1, cols).Select(c => Convert.ToString(Get(r, c)))));
            File.WriteAllText(path ?? Name + ".csv", csv.ToString(), Encoding.UTF8);
        }

        private static Tuple<int, int> Parse(string a1)
        {
            int col = 0, i = 0;
            a1 = a1.ToUpperInvariant();
            for (; i < a1.Length && char.IsLetter(a1[i]); i++) col = col * 26 + (a1[i] - 'A' + 1);
            return Tuple.Create(int.Parse(a1.Substring(i)), col);
        }
    }

    public class Cells
    {
        private readonly Worksheet sheet;

        internal Cells(Worksheet sheet) { this.sheet = sheet; }

        public object this[int row, int column]
        {
            set { sheet.Set(row, column, value); }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row1, col1, row2, col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            this.sheet = sheet; this.row1 = row1; this.col1 = col1; this.row2 = row2; this.col2 = col2;
        }

        /// <summary>Writing an array fills the range from the array's top-left; a single value fills every cell of the range.</summary>
        public object Value2
        {
            set
            {
                object[,] values = value as object[,];
                for (int r = row1; r <= row2; r++)
                    for (int c = col1; c <= col2; c++)
                        sheet.Set(r, c, values == null ? value : values[r - row1, c - col1]);
                sheet.SaveCsv();
            }
        }
    }
}
