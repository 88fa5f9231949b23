using System.Linq;
using Infragistics.Win;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    public static class TemplateValueListExtensions
    {
        /// <summary>
        /// The template's value list of the column as a grid value list (value: the stored key, text: the
        /// internal key, else the key); empty when the column has none. withEmptyItem adds an empty choice first.
        /// </summary>
        public static ValueList GetValueList(this TemplateColumn column, WCTemplate template, bool withEmptyItem)
        {
            var list = new ValueList();
            if (withEmptyItem)
                list.ValueListItems.Add(new ValueListItem(string.Empty, string.Empty));
            TemplateValueList source = template?.ValueLists.FirstOrDefault(l => l.Name == column.ValueListName);
            if (source != null)
                list.ValueListItems.AddRange(source.Items.Select(i => new ValueListItem(i.Key, i.InternalKey ?? i.Key)));
            return list;
        }
    }
}
