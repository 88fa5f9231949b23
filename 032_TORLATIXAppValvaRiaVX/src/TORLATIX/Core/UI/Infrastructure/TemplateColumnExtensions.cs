using TORLATIX.ValvaRia.Template;

namespace TORLATIX.Core.UI.Infrastructure
{
    public static class TemplateColumnExtensions
    {
        private const string CLASS_NAME = "TORLATIX.Core.UI.Infrastructure.TemplateColumnExtensions";

        /// <summary>The grid column of a template column: the property it binds, captioned by its name.</summary>
        public static GridColumnInfo ToColumnInfo(this TemplateColumn column, WCTemplate template)
        {
            string propertyName = column.BoundProperty?.PropertyName;
            return new GridColumnInfo
            {
                BoundColumn = propertyName,
                Caption = Translation.Txt(CLASS_NAME, propertyName, propertyName)
            };
        }
    }
}
