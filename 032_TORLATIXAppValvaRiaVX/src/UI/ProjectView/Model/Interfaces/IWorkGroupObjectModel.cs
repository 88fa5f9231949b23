/*
 * Declares the work group data contract: work group rows in a WCv2GridModelBindingList, column
 * info for edit or view mode, creation of a new row, and a refresh.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup;
using TORLATIX.Core.UI.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for workgroups.
    /// </summary>
    internal interface IWorkGroupObjectModel
    {
        WCv2GridModelBindingList<WorkGroupRowModel> WorkGroups { get; }

        IEnumerable<GridColumnInfo> GetWorkGroupColumnsInfo(bool edit);

        WorkGroupRowModel CreateNewWorkGroup();

        void RefreshWorkGroups();
    }
}
