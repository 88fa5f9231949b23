using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CalveFen.Api.DataServices.DatabaseSchema
{
	/// <summary>
	/// Shapes a <c>GetSchema("Columns")</c> result into a
	/// <c>table name -> ordered column list</c> map.
	/// </summary>
	internal static class SchemaTableMapper
	{
		private const string TABLE_NAME_COLUMN = "TABLE_NAME";
		private const string COLUMN_NAME_COLUMN = "COLUMN_NAME";
		private const string ORDINAL_POSITION_COLUMN = "ORDINAL_POSITION";

		/// <summary>
		/// Groups and orders the flat result of <c>GetSchema("Columns")</c>
		/// into a dictionary keyed by table name, with each table's columns
		/// sorted by ordinal position (tables are ordered case-insensitively
		/// by name; the original casing is kept verbatim). Returns an empty
		/// dictionary if the returned schema is missing the expected
		/// columns.
		/// </summary>
		public static Dictionary<string, List<string>> ToTableColumns(DataTable columns)
		{
			Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

			if (columns == null ||
			    !columns.Columns.Contains(TABLE_NAME_COLUMN) ||
			    !columns.Columns.Contains(COLUMN_NAME_COLUMN))
			{
				return result;
			}

			// Without ORDINAL_POSITION, every column sorts as long.MaxValue, and the stable sort
			// keeps each table's columns in schema-table order.
			bool hasOrdinal = columns.Columns.Contains(ORDINAL_POSITION_COLUMN);

			// Rows whose table or column name is DBNull are skipped.
			foreach (DataRow row in
				columns.Rows
				       .Cast<DataRow>()
				       .Where(row => row[TABLE_NAME_COLUMN] != DBNull.Value && row[COLUMN_NAME_COLUMN] != DBNull.Value)
				       .OrderBy(row => Convert.ToString(row[TABLE_NAME_COLUMN], CultureInfo.InvariantCulture), StringComparer.OrdinalIgnoreCase)
				       .ThenBy(row => hasOrdinal ? GetOrdinal(row[ORDINAL_POSITION_COLUMN]) : long.MaxValue))
			{
				string table = Convert.ToString(row[TABLE_NAME_COLUMN], CultureInfo.InvariantCulture);
				string column = Convert.ToString(row[COLUMN_NAME_COLUMN], CultureInfo.InvariantCulture);

				// The dictionary uses ordinal keys, so names differing only in case get separate
				// entries even though they sort together.
				if (!result.TryGetValue(table, out List<string> list))
				{
					list = new List<string>();
					result[table] = list;
				}

				list.Add(column);
			}

			return result;
		}

		/// <summary>
		/// Missing, DBNull, non-numeric or out-of-range ordinals sort last instead of throwing;
		/// "abc" and DBNull both give long.MaxValue.
		/// </summary>
		private static long GetOrdinal(object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return long.MaxValue;
			}

			try
			{
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return long.MaxValue;
			}
		}
	}
}
