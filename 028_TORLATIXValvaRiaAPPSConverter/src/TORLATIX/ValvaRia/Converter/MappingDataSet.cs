using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// A converter mapping file (XML of a DataSet, one element a row) with its tables:
  /// _Language (V8Language, Country, Language): the old project language to country and language;
  /// _Standard (V8Column, Country, Language, ObjectType, V9Value): old catalog to new catalog name;
  /// _Template (V8Column, Country, Language, V9Value): old template (or START) to new template key;
  /// _Column (V8Table, V8Column, V9Column): old table columns to properties of the new tables.
  /// </summary>
  public class MappingDataSet : DataSet
  {
    public MappingDataSet()
      : base("Mapping")
    {
    }

    /// <summary>Reads the mapping file; false when it is missing or no readable mapping.</summary>
    public bool Load(string path)
    {
      Clear();
      Tables.Clear();
      if (string.IsNullOrEmpty(path) || !File.Exists(path))
        return false;
      try
      {
        ReadXml(path);
        return true;
      }
      catch (Exception ex) when (ex is XmlException || ex is InvalidOperationException || ex is ArgumentException)
      {
        return false;
      }
    }

    public static string MapCountry(MappingDataSet mapping, string v8Language) =>
      Value(Rows(mapping, "_Language").FirstOrDefault(r => Equal(r, "V8Language", v8Language)), "Country");

    public static string MapLanguage(MappingDataSet mapping, string v8Language) =>
      Value(Rows(mapping, "_Language").FirstOrDefault(r => Equal(r, "V8Language", v8Language)), "Language");

    /// <summary>The new catalog (name, or names separated by ",") for an old catalog and object type; null when not mapped.</summary>
    public static string MapStandard(MappingDataSet mapping, string country, string language, string v8Catalog, string objectType) =>
      Value(Rows(mapping, "_Standard").FirstOrDefault(r => Equal(r, "V8Column", v8Catalog) && Equal(r, "Country", country)
                                                         && Equal(r, "Language", language) && Equal(r, "ObjectType", objectType)), "V9Value");

    /// <summary>The new template key (or keys separated by ",") for an old template; null when not mapped.</summary>
    public static string MapTemplate(MappingDataSet mapping, string country, string language, string v8Template) =>
      Value(Rows(mapping, "_Template").FirstOrDefault(r => Equal(r, "V8Column", v8Template) && Equal(r, "Country", country)
                                                         && Equal(r, "Language", language)), "V9Value");

    /// <summary>Pairs of (old column, new property) for an old table.</summary>
    public static (string V8Column, string V9Column)[] MapColumns(MappingDataSet mapping, string v8Table) =>
      Rows(mapping, "_Column").Where(r => Equal(r, "V8Table", v8Table))
                              .Select(r => (Value(r, "V8Column"), Value(r, "V9Column")))
                              .Where(p => !string.IsNullOrEmpty(p.Item1) && !string.IsNullOrEmpty(p.Item2))
                              .ToArray();

    private static DataRow[] Rows(MappingDataSet mapping, string table) =>
      mapping != null && mapping.Tables.Contains(table) ? mapping.Tables[table].Rows.Cast<DataRow>().ToArray() : new DataRow[0];

    private static bool Equal(DataRow row, string column, string value) =>
      row.Table.Columns.Contains(column) && string.Equals(row[column] as string, value, StringComparison.OrdinalIgnoreCase);

    private static string Value(DataRow row, string column) =>
      row != null && row.Table.Columns.Contains(column) ? row[column] as string : null;
  }
}
