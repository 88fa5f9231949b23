// Stand-in for Infragistics Documents Excel: a workbook of worksheets with cell values and column widths, saved as an .xlsx file (Office Open XML, inline strings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Infragistics.Documents.Excel
{
	public enum WorkbookFormat { Excel97To2003, Excel2007 }

	public class Workbook
	{
		public Workbook()
		{
			Worksheets = new WorksheetCollection();
		}

		public WorksheetCollection Worksheets { get; }

		public WorkbookFormat CurrentFormat { get; private set; } = WorkbookFormat.Excel2007;

		public void SetCurrentFormat(WorkbookFormat format) => CurrentFormat = format;

		/// <summary>Writes the workbook as an .xlsx package (the stand-in writes no other format).</summary>
		public void Save(string fileName)
		{
			if (CurrentFormat != WorkbookFormat.Excel2007)
				throw new NotSupportedException("The stand-in writes Excel 2007 (.xlsx) workbooks only.");
			using (var zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
			{
				var sheets = Worksheets.ToList();
				var types = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>");
				var book = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>");
				var rels = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">");
				for (int i = 0; i < sheets.Count; i++)
				{
					int n = i + 1;
					types.Append($"<Override PartName=\"/xl/worksheets/sheet{n}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
					book.Append($"<sheet name=\"{SecurityElement.Escape(sheets[i].Name)}\" sheetId=\"{n}\" r:id=\"rId{n}\"/>");
					rels.Append($"<Relationship Id=\"rId{n}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{n}.xml\"/>");
					Write(zip, $"xl/worksheets/sheet{n}.xml", sheets[i].ToXml());
				}
				Write(zip, "[Content_Types].xml", types.Append("</Types>").ToString());
				Write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Write(zip, "xl/workbook.xml", book.Append("</sheets></workbook>").ToString());
				Write(zip, "xl/_rels/workbook.xml.rels", rels.Append("</Relationships>").ToString());
			}
		}

		private static void Write(ZipArchive zip, string name, string text)
		{
			using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
				writer.Write(text);
		}
	}

	public class WorksheetCollection : IEnumerable<Worksheet>
	{
		private readonly List<Worksheet> _sheets = new List<Worksheet>();

		public Worksheet this[int index] => _sheets[index];

		public Worksheet this[string name] => _sheets.FirstOrDefault(s => s.Name == name);

		public int Count => _sheets.Count;

		public Worksheet Add(string name)
		{
			// Takes any name, duplicates and empty ones included, unlike Infragistics, which
			// throws for a name already used in the workbook or one Excel does not allow.
			var sheet = new Worksheet(name);
			_sheets.Add(sheet);
			return sheet;
		}

		public IEnumerator<Worksheet> GetEnumerator() => _sheets.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Worksheet
	{
		internal Worksheet(string name)
		{
			Name = name;
			Rows = new WorksheetRowCollection();
			Columns = new WorksheetColumnCollection();
		}

		public string Name { get; }

		public WorksheetRowCollection Rows { get; }

		public WorksheetColumnCollection Columns { get; }

		internal string ToXml()
		{
			var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">");
			var widths = Columns.Widths.Where(w => w.Value > 0).OrderBy(w => w.Key).ToList();
			if (widths.Count > 0)
				xml.Append("<cols>").Append(string.Concat(widths.Select(w => string.Format(CultureInfo.InvariantCulture, "<col min=\"{0}\" max=\"{0}\" width=\"{1}\" customWidth=\"1\"/>", w.Key + 1, w.Value / 256.0)))).Append("</cols>");
			xml.Append("<sheetData>");
			foreach (var row in Rows.All.OrderBy(r => r.Index))
			{
				xml.Append($"<row r=\"{row.Index + 1}\">");
				foreach (var cell in row.Cells.All.Where(c => c.Value != null && !(c.Value is DBNull)).OrderBy(c => c.ColumnIndex))
				{
					string reference = ColumnName(cell.ColumnIndex) + (row.Index + 1);
					// A DateTime or bool value falls to the inline-text branch and is written as
					// text in the current culture, unlike Infragistics, which writes dates as
					// Excel serial numbers and booleans as boolean cells.
					if (IsNumber(cell.Value))
						xml.Append($"<c r=\"{reference}\"><v>{Convert.ToString(cell.Value, CultureInfo.InvariantCulture)}</v></c>");
					else
						xml.Append($"<c r=\"{reference}\" t=\"inlineStr\"><is><t xml:space=\"preserve\">{SecurityElement.Escape(Convert.ToString(cell.Value, CultureInfo.CurrentCulture))}</t></is></c>");
				}
				xml.Append("</row>");
			}
			return xml.Append("</sheetData></worksheet>").ToString();
		}

		private static bool IsNumber(object value) =>
			value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal;

		private static string ColumnName(int index)
		{
			string name = string.Empty;
			for (int i = index + 1; i > 0; i = (i - 1) / 26)
				name = (char)('A' + (i - 1) % 26) + name;
			return name;
		}
	}

	public class WorksheetRowCollection : IEnumerable<WorksheetRow>
	{
		private readonly Dictionary<int, WorksheetRow> _rows = new Dictionary<int, WorksheetRow>();

		/// <summary>The row at this index, made when first asked for.</summary>
		public WorksheetRow this[int index]
		{
			get
			{
				if (!_rows.TryGetValue(index, out WorksheetRow row))
					_rows[index] = row = new WorksheetRow(index);
				return row;
			}
		}

		internal IEnumerable<WorksheetRow> All => _rows.Values;

		/// <summary>The rows made so far, by index.</summary>
		public IEnumerator<WorksheetRow> GetEnumerator() => _rows.Values.OrderBy(r => r.Index).GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class WorksheetRow
	{
		internal WorksheetRow(int index)
		{
			Index = index;
			Cells = new WorksheetCellCollection();
		}

		public int Index { get; }

		public WorksheetCellCollection Cells { get; }

		public void SetCellValue(int columnIndex, object value) => Cells[columnIndex].Value = value;

		public object GetCellValue(int columnIndex) => Cells[columnIndex].Value;
	}

	public class WorksheetCellCollection : IEnumerable<WorksheetCell>
	{
		private readonly Dictionary<int, WorksheetCell> _cells = new Dictionary<int, WorksheetCell>();

		public WorksheetCell this[int columnIndex]
		{
			get
			{
				if (!_cells.TryGetValue(columnIndex, out WorksheetCell cell))
					_cells[columnIndex] = cell = new WorksheetCell(columnIndex);
				return cell;
			}
		}

		internal IEnumerable<WorksheetCell> All => _cells.Values;

		/// <summary>The cells made so far, by column.</summary>
		public IEnumerator<WorksheetCell> GetEnumerator() => _cells.Values.OrderBy(c => c.ColumnIndex).GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class WorksheetCell
	{
		internal WorksheetCell(int columnIndex)
		{
			ColumnIndex = columnIndex;
		}

		public int ColumnIndex { get; }

		public object Value { get; set; }
	}

	public class WorksheetColumnCollection
	{
		internal Dictionary<int, int> Widths { get; } = new Dictionary<int, int>();

		public WorksheetColumn this[int index] => new WorksheetColumn(this, index);
	}

	public class WorksheetColumn
	{
		private readonly WorksheetColumnCollection _columns;

		internal WorksheetColumn(WorksheetColumnCollection columns, int index)
		{
			_columns = columns;
			Index = index;
		}

		public int Index { get; }

		/// <summary>The width in 1/256ths of a character's width; 0 leaves Excel's default.</summary>
		public int Width
		{
			get => _columns.Widths.TryGetValue(Index, out int width) ? width : 0;
			set => _columns.Widths[Index] = value;
		}
	}
}
