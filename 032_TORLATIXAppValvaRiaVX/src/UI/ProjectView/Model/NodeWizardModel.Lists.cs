using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>The wizard's part, entry and inspection lists: read from the node's stored rows.</summary>
    internal partial class NodeWizardModel
    {
        public NODPART CurrentNodePart => NodeParts?.FirstOrDefault(p => p.Id == NodePartId)?.DataObject as NODPART;

        public NODENTRY CurrentNodeEntry => NodeEntries?.FirstOrDefault(e => e.Id == NodeEntryId)?.DataObject as NODENTRY;

        /// <summary>Reads the node's parts again in their sort order; reorder numbers them 1, 2, 3, ... (saved with the wizard).</summary>
        public void GetNodeParts(bool reorder = false)
        {
            var parts = GetNodeParts().OrderBy(p => p.NOP_SortOrder).ToList();
            if (reorder)
                for (int i = 0; i < parts.Count; i++)
                    parts[i].NOP_SortOrder = i + 1;
            NodeParts.ReplaceWith(parts.Select(p => new NodePartRowModel(p, _dataProvider)));
        }

        /// <summary>Reads the node's entries again in their sort order; reorder numbers them 1, 2, 3, ... (saved with the wizard).</summary>
        public void GetNodeEntries(bool reorder = false)
        {
            var entries = GetNodeEntries().OrderBy(e => e.NOE_SortOrder).ToList();
            if (reorder)
                for (int i = 0; i < entries.Count; i++)
                    entries[i].NOE_SortOrder = i + 1;
            NodeEntries.ReplaceWith(entries.Select(e => new NodeEntryRowModel(e, _dataProvider)));
        }

        /// <summary>Reads the node's inspections again, newest first.</summary>
        public void GetInspections()
        {
            Inspections.ReplaceWith(GetInspectionsList().Select(i => new NodInspRowModel(i, _dataProvider, false)).OrderBy(i => i).ToList());
        }
    }
}
