using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart
{
    /// <summary>
    /// A row of a node's part grid (cover, shaft, cone, ...): edits stay in the model until they
    /// are merged into the part and saved.
    /// </summary>
    public class NodePartRowModel : EditModelBase, IComparable<NodePartRowModel>
    {
        private NODPART _nodePart;

        public NodePartRowModel(NODPART nodePart, ViewModelDataProvider dataProvider, bool isNew = false) : base(nodePart, dataProvider)
        {
            _nodePart = nodePart;
            IsNew = isNew;
        }

        public override Guid Id => _nodePart.NOP_PK;

        public override bool MetaDB => false;

        public override void Update(object dataObject)
        {
            _nodePart = (NODPART)dataObject;
            _entity = _nodePart;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }

        /// <summary>Rows are ordered by their sort order (none first).</summary>
        public int CompareTo(NodePartRowModel other) => Nullable.Compare(_nodePart.NOP_SortOrder, ((NODPART)other.DataObject).NOP_SortOrder);
    }
}
