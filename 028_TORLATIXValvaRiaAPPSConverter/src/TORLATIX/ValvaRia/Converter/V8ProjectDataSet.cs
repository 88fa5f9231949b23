using System;
using System.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// The tables of an old (V8) project database: P_T project, C_T, S_T sections, SI_T/SO_T/SF_T
  /// section inspections, observations and files, N_T nodes, NI_T/NO_T/NF_T/NE_T/NC_T node
  /// inspections, observations, files, entries and covers, R_T and DR_T.
  /// </summary>
  public class V8ProjectDataSet : DataSet
  {
    public static readonly string[] HeaderTables = { "P_T" };

    public static readonly string[] AllTables = { "P_T", "C_T", "S_T", "SI_T", "SO_T", "SF_T", "N_T", "NI_T", "NO_T", "NF_T", "NE_T", "NC_T", "R_T", "DR_T" };

    public V8ProjectDataSet()
      : base("V8Project")
    {
    }

    /// <summary>
    /// Reads the tables of the project (options 0: the project table only, else all). Gives the
    /// number of V8 tables found; -1 when the database cannot be read at all.
    /// </summary>
    public int Load(DataConnector connector, int options)
    {
      Tables.Clear();
      try
      {
        foreach (string name in options == 0 ? HeaderTables : AllTables)
        {
          DataTable table = connector.ReadTable(name);
          if (table != null)
            Tables.Add(table);
        }
      }
      catch (Exception ex) when (!(ex is OutOfMemoryException))
      {
        TORLATIX.Core.Logs.Logger.Get("V8ProjectDataSet", TORLATIX.Core.Logs.VXComponent.ValvaRia).Exception(ex, "Cannot read the V8 project database.");
        return -1;
      }
      return Tables.Count;
    }

    /// <summary>Rows of a table matching the filter, in the sort order; none for a missing table.</summary>
    public DataRow[] DataRows(string table, string filter, string sort)
    {
      return Tables.Contains(table) ? Tables[table].Select(filter, sort) : new DataRow[0];
    }

    /// <summary>A column's value, null for a missing column or DBNull.</summary>
    public static object GetValue(DataRow row, string column)
    {
      if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
        return null;
      return row[column];
    }
  }
}
