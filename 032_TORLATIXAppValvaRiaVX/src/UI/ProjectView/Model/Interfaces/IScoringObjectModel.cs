using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core.UI.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for scorings.
    /// </summary>
    internal interface IScoringObjectModel : IBaseObjectModel
    {
        /// <summary>
        /// Returns a list built on each call, not a bound grid list.
        /// </summary>
        IList<ScoringRowModel> GetScoringData();

        IEnumerable<GridColumnInfo> GetScoringColumnsInfo();
    }
}
