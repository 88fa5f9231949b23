/*
 * Declares the work process data contract: work process rows in a WCv2GridModelBindingList, column
 * info for edit or view mode, creation of a new row, and a refresh.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess;
using TORLATIX.Core.UI.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for work processes.
    /// </summary>
    internal interface IWorkProcessObjectModel
    {
        WCv2GridModelBindingList<WorkProcessRowModel> WorkProcesses { get; }

        IEnumerable<GridColumnInfo> GetWorkProcessColumnsInfo(bool edit);

        WorkProcessRowModel CreateNewWorkProcess();

        void RefreshWorkProcesses();
    }
}
