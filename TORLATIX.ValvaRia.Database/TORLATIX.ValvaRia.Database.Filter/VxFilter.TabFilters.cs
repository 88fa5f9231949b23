using System.Collections.Generic;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public partial class VxFilter
    {
        private readonly Dictionary<SewerItemType, VXFilterQueryDefinition> _tabFilters = new Dictionary<SewerItemType, VXFilterQueryDefinition>();

        /// <summary>Whether the filters chosen for the tabs (SetTabFilter) are in force.</summary>
        public bool IsActiveTabFilterActive { get; set; }

        /// <summary>Chooses the query of a tab (sections, laterals or nodes); null chooses none.</summary>
        public void SetTabFilter(SewerItemType type, VXFilterQueryDefinition query)
        {
            if (query == null)
                _tabFilters.Remove(ToFilterType(type));
            else
                _tabFilters[ToFilterType(type)] = query;
        }

        /// <summary>The query chosen for the tab while the tab filters are in force; else null.</summary>
        public VXFilterQueryDefinition GetTabFilter(SewerItemType type)
        {
            return IsActiveTabFilterActive && _tabFilters.TryGetValue(ToFilterType(type), out VXFilterQueryDefinition query) ? query : null;
        }

        /// <summary>No tab has a chosen query any more, and the tab filters are out of force.</summary>
        public void ClearFilter()
        {
            _tabFilters.Clear();
            IsActiveTabFilterActive = false;
        }
    }
}
