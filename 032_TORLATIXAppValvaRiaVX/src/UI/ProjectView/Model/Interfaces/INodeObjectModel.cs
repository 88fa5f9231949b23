/*
 * Declares the data contract for node grids. It combines the node entry and node part contracts
 * with bindable node, node-inspection and observation lists, paging, the current node and
 * inspection by id or entity, and checks driven by template conditions. PageCountChanged reports
 * the new count as an int, and NodeDataChanged signals other data changes.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for nodes.
    /// </summary>
    internal interface INodeObjectModel : INodeEntryObjectModel, INodePartObjectModel
    {
        event EventHandler<int> PageCountChanged;

        event EventHandler NodeDataChanged;

        IEnumerable<GridColumnInfo> GetNodeColumnsInfo(bool edit);

        IEnumerable<GridColumnInfo> GetNodInspColumnsInfo(bool edit);

        GridModelBindingList<NodeRowModel> Nodes { get; }

        GridModelBindingList<NodInspRowModel> Inspections { get; }

        GridModelBindingList<ObservationRowModel> Observations { get; }

        Guid NodeId { get; set; }

        Guid InspectionId { get; set; }

        /// <summary>
        /// Redeclares CurrentNode with new so this contract adds a setter to the get-only
        /// CurrentNode of INodePartObjectModel.
        /// </summary>
        new NODE CurrentNode { get; set; }

        NODINSP CurrentNodInsp { get; set; }

        int PageCount { get; }

        int PageSize { get; }

        bool AreNodeEntriesPositionsFromBottom { get; }

        void EvaluateTemplateConditions(out bool addPartsAllowed, out bool addEntriesAllowed, out bool addObservationsAllowed);

        /// <summary>
        /// Callers that pass no arguments load page 1 and leave the page count as it is.
        /// </summary>
        Task GetNodesAsync(int page = 1, bool updatePageCount = false);

        void GetInspections();

        int GetNodePageNumber(Guid nodeId);

        NodeRowModel GetNodeRowModel(Guid nodeId);

        NodeRowModel CreateNodeRowModel(bool performValueTransfer, bool isNew);

        void UpdatePageCount();
    }
}
