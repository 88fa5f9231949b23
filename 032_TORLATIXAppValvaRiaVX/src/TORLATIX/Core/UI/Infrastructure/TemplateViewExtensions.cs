using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.Core.UI.Infrastructure
{
    public static class TemplateViewExtensions
    {
        /// <summary>The grid columns of a template view, in the view's order.</summary>
        public static IEnumerable<GridColumnInfo> ToColumnInfo(this TemplateView view, WCTemplate template) =>
            view.Columns.Select(column => column.ToColumnInfo(template)).ToList();
    }
}
