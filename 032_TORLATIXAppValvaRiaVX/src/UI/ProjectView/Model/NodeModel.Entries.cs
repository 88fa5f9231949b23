using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>The entries (inlets and outlets) of the selected node.</summary>
    public partial class NodeModel
    {
        /// <summary>The template view of a node's entries.</summary>
        private const string NodeEntryView = "detail_n_entry";

        /// <summary>The font of the node grids' lists.</summary>
        public FontData GridListFont { get; set; }

        /// <summary>The columns of the entries' view of the node template; none when the template has no such view.</summary>
        public IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit)
        {
            WCTemplate template = WCProject.CurrentProject.CurrentTemplateNode;
            return template?.Views.FirstOrDefault(v => v.Name == NodeEntryView)?.ToColumnInfo(template) ?? Enumerable.Empty<GridColumnInfo>();
        }

        /// <summary>
        /// The node's entries that are not deleted and that no (not deleted) observation refers to
        /// yet, in their sort order: the entries a connection observation may still take.
        /// </summary>
        public List<NodeEntryRowModel> GetNodeEntriesWithoutObs(Guid parentNodeId)
        {
            WCProject project = WCProject.CurrentProject;
            var dataProvider = new ViewModelDataProvider(project);
            return project.UserDatabase.ExecuteFunc(context => context.NODENTRY
                    .Where(e => e.NOE_Node_FK == parentNodeId && e.NOE_Deleted == null
                        && !context.NODOBS.Any(o => o.OBS_Deleted == null && o.OBS_Entry_REF == e.NOE_PK))
                    .OrderBy(e => e.NOE_SortOrder)
                    .ToList())
                .Select(e => new NodeEntryRowModel(e, dataProvider))
                .ToList();
        }
    }
}
