using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// A column of the project's tables that can be searched, filtered on and replaced in: its
    /// table, its field, the name shown for it, its type code (TXT, INT, DEC, DAT, BOL, GUI) and the
    /// template column that describes it, if the template has one.
    /// </summary>
    public class SearchColumn
    {
        public string TableName { get; set; }

        public string BoundColumn { get; set; }

        public string ColumnName { get; set; }

        public string DataType { get; set; }

        public TemplateColumn TemplateColumn { get; set; }

        public override string ToString() => ColumnName;
    }
}
