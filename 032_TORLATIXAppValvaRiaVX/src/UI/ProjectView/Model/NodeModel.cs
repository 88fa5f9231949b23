using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>A node selected in the project view, with the inspection selected in it (Guid.Empty: none).</summary>
    public partial class NodeModel
    {
        public Guid NodeId { get; set; }

        public Guid InspectionId { get; set; }
    }
}
