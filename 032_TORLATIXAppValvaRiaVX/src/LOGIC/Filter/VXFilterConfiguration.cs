using System.Collections.Generic;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    /// <summary>
    /// The user's filters as the filter configuration file (FilterUserConfig.conf) stores them.
    /// </summary>
    public class VXFilterConfiguration
    {
        public List<VXFilterQueryDefinition> VXQueryDefinitions { get; set; } = new List<VXFilterQueryDefinition>();
    }
}
