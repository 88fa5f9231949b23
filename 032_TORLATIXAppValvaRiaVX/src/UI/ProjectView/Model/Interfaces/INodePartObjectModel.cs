/*
 * Declares the node part data contract. It covers a bindable list of part rows, the selected part
 * by id and as an entity, the owning node as read-only, column info per view type, loading with
 * optional reordering, and creation of new part rows.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for node parts.
    /// </summary>
    internal interface INodePartObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> NodePartChanged;

        GridModelBindingList<NodePartRowModel> NodeParts { get; }

        NODE CurrentNode { get; }

        Guid NodePartId { get; set; }

        NODPART CurrentNodePart { get; }

        bool CanAddParts { get; }

        IEnumerable<GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "");

        void GetNodeParts(bool reorder = false);

        void ResetSortOrder();

        NodePartRowModel CreateNewNodePart(string type = null, int sortOrder = 0);
    }
}
