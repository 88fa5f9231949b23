using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
    /// <summary>
    /// A row of a node's entry grid (inlets and outlets): edits stay in the model until they are
    /// merged into the entry and saved.
    /// </summary>
    public class NodeEntryRowModel : EditModelBase, IComparable<NodeEntryRowModel>
    {
        private NODENTRY _nodeEntry;

        public NodeEntryRowModel(NODENTRY nodeEntry, ViewModelDataProvider dataProvider, bool isNew = false) : base(nodeEntry, dataProvider)
        {
            _nodeEntry = nodeEntry;
            IsNew = isNew;
        }

        public override Guid Id => _nodeEntry.NOE_PK;

        public override bool MetaDB => false;

        public override void Update(object dataObject)
        {
            _nodeEntry = (NODENTRY)dataObject;
            _entity = _nodeEntry;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }

        /// <summary>Rows are ordered by their sort order (none first).</summary>
        public int CompareTo(NodeEntryRowModel other) => Nullable.Compare(_nodeEntry.NOE_SortOrder, ((NODENTRY)other.DataObject).NOE_SortOrder);
    }
}
