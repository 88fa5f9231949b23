using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Infragistics.Documents.Excel;

namespace ValvaRia.ExcelExtensions
{
    /// <summary>Fills a worksheet cell by cell, row by row or from a table; each returns the worksheet so calls chain.</summary>
    public static class WorksheetExtensions
    {
        public static Worksheet SetValue(this Worksheet sheet, object value, int rowIndex, int columnIndex)
        {
            sheet.Rows[rowIndex].Cells[columnIndex].Value = value;
            return sheet;
        }

        /// <summary>Writes the values into the row from its first column on.</summary>
        public static Worksheet SetValueInRow(this Worksheet sheet, int rowIndex, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                sheet.SetValue(values[i], rowIndex, i);
            return sheet;
        }

        /// <summary>Writes the table's column names in the row, and its rows below them, from the column on.</summary>
        public static Worksheet InsertDataTable(this Worksheet sheet, DataTable table, int rowIndex, int columnIndex)
        {
            for (int c = 0; c < table.Columns.Count; c++)
                sheet.SetValue(table.Columns[c].ColumnName, rowIndex, columnIndex + c);
            for (int r = 0; r < table.Rows.Count; r++)
                for (int c = 0; c < table.Columns.Count; c++)
                    sheet.SetValue(table.Rows[r][c], rowIndex + 1 + r, columnIndex + c);
            return sheet;
        }

        /// <summary>Makes count columns from the first one as wide as their longest text.</summary>
        public static Worksheet AutoFitWithColumn(this Worksheet sheet, int firstColumn, int count)
        {
            for (int c = firstColumn; c < firstColumn + count; c++)
            {
                int longest = sheet.Rows.Select(r => Convert.ToString(r.Cells[c].Value, CultureInfo.CurrentCulture)?.Length ?? 0).DefaultIfEmpty(0).Max();
                if (longest > 0)
                    sheet.Columns[c].Width = (Math.Min(longest, 100) + 2) * 256;
            }
            return sheet;
        }
    }
}
