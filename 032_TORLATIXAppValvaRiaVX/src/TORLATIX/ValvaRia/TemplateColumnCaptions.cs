using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>The property a template column binds and the caption it is shown under.</summary>
    public static class TemplateColumnCaptions
    {
        private const string CLASS_NAME = "TORLATIX.Core.UI.Infrastructure.TemplateColumnExtensions";

        /// <summary>The name of the table property the column edits; null when it binds none.</summary>
        public static string GetBoundColumn(this TemplateColumn column) => column.BoundProperty?.PropertyName;

        /// <summary>The column's caption: its bound property's translation (as the grids show it).</summary>
        public static string GetCaption(this TemplateColumn column)
        {
            string propertyName = column.GetBoundColumn();
            return Translation.Txt(CLASS_NAME, propertyName, propertyName);
        }
    }
}
