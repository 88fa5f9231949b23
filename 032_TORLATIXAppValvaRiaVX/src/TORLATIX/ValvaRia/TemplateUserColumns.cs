using System.Linq;
using Infragistics.Win;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>A template column as a user column row (USRCOL), as the rule generator reads columns.</summary>
    public static class TemplateUserColumns
    {
        /// <summary>
        /// The column as a USRCOL: its bound property, caption, value list (data source "LC_" +
        /// list name), whether it is required and shown, its range and text lengths.
        /// </summary>
        public static USRCOL ToUserColumn(this TemplateColumn column, WCTemplate template)
        {
            return new USRCOL
            {
                COL_Template_FK = template?.Id ?? System.Guid.Empty,
                COL_Bound_Column = column.GetBoundColumn(),
                COL_Caption = column.GetCaption(),
                COL_DataSource = string.IsNullOrEmpty(column.ValueListName) ? null : "LC_" + column.ValueListName,
                COL_Mandatory = column.Mandatory,
                COL_Visible = column.IsVisible(),
                COL_RangeFrom = column.Range?.From,
                COL_RangeTo = column.Range?.To,
                COL_Steps = column.Range?.Steps,
                COL_MinLength = column.TextLengthRestriction?.Min,
                COL_Length = column.TextLengthRestriction?.Max,
            };
        }

        /// <summary>
        /// The template's value list a user column takes its values from (data source "LC_" + list
        /// name), as a grid value list (value: the stored key); null when the template has no such list.
        /// </summary>
        public static ValueList GetValueListForUSRCOL(this WCTemplate template, USRCOL column)
        {
            string name = column.COL_DataSource?.StartsWith("LC_") == true ? column.COL_DataSource.Substring(3) : column.COL_DataSource;
            TemplateValueList source = template.ValueLists.FirstOrDefault(l => l.Name == name);
            if (source == null)
                return null;
            var list = new ValueList();
            list.ValueListItems.AddRange(source.Items.Select(i => new ValueListItem(i.Key, i.InternalKey ?? i.Key)));
            return list;
        }
    }
}
