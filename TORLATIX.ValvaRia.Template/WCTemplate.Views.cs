using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Template
{
    public partial class WCTemplate
    {
        /// <summary>The view named as the view type (case ignored); null when the template has none.</summary>
        public TemplateView GetView(TemplateViewType viewType)
        {
            string name = viewType.ToString();
            return Views?.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
