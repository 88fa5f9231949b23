using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// A row of the node grid. Edits stay in the model until Merge writes them into the node; a
    /// changed level or level reference of a saved node is written to the project log (protected
    /// node audit) with the same save.
    /// </summary>
    public partial class NodeRowModel : EditModelBase
    {
        private NODE _node;

        public NodeRowModel(NODE node, ViewModelDataProvider dataProvider, bool isNew = false) : base(node, dataProvider)
        {
            _node = node;
            IsNew = isNew;
        }

        public override Guid Id => _node.OBJ_PK;

        public override bool MetaDB => false;

        public override void Merge()
        {
            if (!HasChanges(false))
            {
                return;
            }
            ProtectedNodeAudit.Snapshot before = IsNew ? null : ProtectedNodeAudit.Capture(_node);
            base.Merge();
            if (before != null)
            {
                WCProjectUserDatabase.ExecuteAction(context => ProtectedNodeAudit.AddEntryIfProtectedChange(context, _node, before, nameof(NodeRowModel)));
            }
        }

        private static TORLATIX.ValvaRia.Database.UserDatabase WCProjectUserDatabase => TORLATIX.ValvaRia.Database.WCProject.CurrentProject.UserDatabase;

        public override EditModelBase Clone()
        {
            return new NodeRowModel(_node, _dataProvider) { IsClone = true };
        }

        public override void Update(object dataObject)
        {
            _node = (NODE)dataObject;
            _entity = _node;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }
    }
}
