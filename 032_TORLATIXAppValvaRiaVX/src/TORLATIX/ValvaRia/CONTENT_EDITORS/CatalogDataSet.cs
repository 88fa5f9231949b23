using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>
    /// The catalog editor's data: one table a catalog part (versions, catalog, profiles, columns,
    /// code classes, base codes, characterisations, parameters, lists, scoring, trash). Each table's
    /// first column is its key &lt;PREFIX&gt;_PK and its rows are marked deleted in &lt;PREFIX&gt;_Deleted
    /// (CATVER and CATTRASH keep no deleted rows).
    /// </summary>
    public class CatalogDataSet : DataSet
    {
        /// <summary>Table, prefix and further columns ("Name" text, "Name:Type" otherwise) in their order.</summary>
        internal static readonly (string Table, string Prefix, string[] Columns)[] Schema =
        {
            ("CATVER", "CV", new[] { "Version", "Date:DateTime", "Memo" }),
            ("CATALOG", "CAT", new[] { "Description", "ObjectType", "Country", "Language", "BaseType", "CustomType", "Style:Int64", "Check" }),
            ("PT", "PT", new[] { "Catalog_REF:Guid", "Code", "Caption" }),
            ("CT", "CT", new[] { "Catalog_REF:Guid", "Code", "Caption" }),
            ("CATPRO", "PRO", new[] { "Catalog_REF:Guid", "Format", "Caption" }),
            ("CPX", "CPX", new[] { "Profile_REF:Guid", "Column_REF:Guid", "Position:Int32" }),
            ("COLT", "COLT", new[] { "Column_REF:Guid", "Type_REF:Guid" }),
            ("DAT", "DAT", new[] { "Profile_REF:Guid", "Column_ID", "Value" }),
            ("CLASS", "CLASS", new[] { "Catalog_REF:Guid", "Code", "Item" }),
            ("BASECODE", "BC", new[] { "Class_REF:Guid", "Code", "Item", "ObsText", "ObsText2", "TypeFlags:Int64" }),
            ("CHAREXT", "CE", new[] { "BaseCode_REF:Guid", "CharExt_REF:Guid", "Code", "Item", "ObsText", "ObsText2", "TypeFlags:Int64" }),
            ("PARAM", "PARAM", new[] { "Code_REF:Guid", "Column_ID", "Caption", "Prefix", "Suffix", "Type", "Mandatory:Boolean", "RangeFrom:Decimal", "RangeTo:Decimal", "Steps:Decimal", "Unit" }),
            ("LC", "LC", new[] { "Catalog_REF:Guid", "Class_ID", "Caption" }),
            ("LIST", "LIST", new[] { "Param_FK:Guid", "Key", "Caption", "Description" }),
            ("PARAMX", "PX", new[] { "Code_REF:Guid", "Column_ID", "Caption" }),
            ("COL", "COL", new[] { "Catalog_REF:Guid", "Column_ID", "Caption", "ListClass_REF:Guid", "Length:Int32", "Precision:Int32", "Mandatory:Boolean", "DataType", "RangeFrom:Decimal", "RangeTo:Decimal", "Steps:Decimal" }),
            ("CLX", "CLX", new[] { "Column_REF:Guid", "ListClass_REF:Guid" }),
            ("RATING", "RAT", new[] { "Catalog_REF:Guid", "Score", "Grade" }),
            ("RATOBJ", "RAO", new[] { "Rating_REF:Guid", "Formula" }),
            ("RATOVR", "RAV", new[] { "Rating_REF:Guid", "Formula" }),
            ("RATPARAM", "RAP", new[] { "Rating_REF:Guid", "Formula" }),
            ("CATTRASH", "TR", new[] { "Table", "Row_REF:Guid", "Date:DateTime", "Text" }),
        };

        public CatalogDataSet()
        {
            DataSetName = "CatalogBase";
            foreach (var (name, prefix, columns) in Schema)
            {
                DataTable table = Tables.Add(name);
                DataColumn key = table.Columns.Add(prefix + "_PK", typeof(Guid));
                foreach (string spec in columns)
                {
                    string[] parts = spec.Split(':');
                    Type type = parts.Length == 1 ? typeof(string) : Type.GetType("System." + parts[1]);
                    DataColumn column = table.Columns.Add(prefix + "_" + parts[0], type);
                    if (type == typeof(string))
                        column.MaxLength = parts[0] == "Memo" || parts[0] == "Formula" ? 4000 : 255;
                }
                if (name != "CATVER" && name != "CATTRASH")
                    table.Columns.Add(prefix + "_Deleted", typeof(DateTime));
                table.PrimaryKey = new[] { key };
            }
            // The list entry shows its parameter's caption (not stored: import and export leave it out).
            Relations.Add("PARAM_LIST", Tables["PARAM"].Columns["PARAM_PK"], Tables["LIST"].Columns["LIST_Param_FK"], false);
            Tables["LIST"].Columns.Add("LIST_Param_REF", typeof(string), "Parent(PARAM_LIST).PARAM_Caption");
        }

        /// <summary>Folder of the catalogs (the template folder's Catalogs).</summary>
        public string SchemaPath => Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs");

        /// <summary>Name of the catalog schema file written beside a catalog export.</summary>
        public string DefaultSchema => "CatalogBase.xsd";

        public int CatalogCount => Live("CATALOG").Length;

        public int ProfileCount => Live("CATPRO").Length;

        /// <summary>The catalog versions, newest first.</summary>
        public CatalogVersion[] Version() =>
            Tables["CATVER"].Rows.Cast<DataRow>()
                .Select(r => new CatalogVersion(r.Field<string>("CV_Version"), r.Field<DateTime?>("CV_Date") ?? DateTime.MinValue, r.Field<string>("CV_Memo")))
                .OrderByDescending(v => v.Date).ToArray();

        /// <summary>The rows of a table not marked deleted, in their order.</summary>
        public DataRow[] Live(string table)
        {
            DataTable t = Tables[table];
            string deleted = t.Columns[0].ColumnName.Replace("_PK", "_Deleted");
            return t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !(t.Columns.Contains(deleted) && !r.IsNull(deleted))).ToArray();
        }

        /// <summary>Marks a row deleted and keeps a note of it in the trash.</summary>
        public void MarkDeleted(DataRow row)
        {
            DataTable t = row.Table;
            string deleted = t.Columns[0].ColumnName.Replace("_PK", "_Deleted");
            if (!t.Columns.Contains(deleted))
                return;
            row[deleted] = DateTime.Now;
            string text = t.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string) && c.Expression.Length == 0)
                .Select(c => row[c] as string).FirstOrDefault(s => !string.IsNullOrEmpty(s));
            Tables["CATTRASH"].Rows.Add(Guid.NewGuid(), t.TableName, row[0], DateTime.Now, text);
        }
    }

    /// <summary>One version entry of a catalog.</summary>
    public class CatalogVersion
    {
        public CatalogVersion(string version, DateTime date, string memo)
        {
            Version = version;
            Date = date;
            Memo = memo;
        }

        public string Version { get; }

        public DateTime Date { get; }

        public string Memo { get; }
    }
}
