using System;
using System.Globalization;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// The node parts the scanning tool is given at its start: those of the node selected in the
    /// project view.
    /// </summary>
    internal class NodePartsService
    {
        /// <summary>
        /// The live parts of the project's selected node with their filled-in values (NOP_* fields
        /// as text, keys left out); null when no node is selected.
        /// </summary>
        public InitializeNodePartsMessage PrepareInitializePartsMessage(WCProject project)
        {
            Guid nodeId = (project.ProjectModel as ProjectModel)?.NodeModel?.NodeId ?? Guid.Empty;
            if (nodeId == Guid.Empty)
                return null;

            NODE node = project.UserDatabase.Entity.NODE.FirstOrDefault(n => n.OBJ_PK == nodeId);
            if (node == null)
                return null;

            var message = new InitializeNodePartsMessage { NodePk = node.OBJ_PK, NodeKey = node.OBJ_Key };
            var properties = typeof(NODPART).GetProperties()
                .Where(p => p.Name.StartsWith("NOP_") && !p.Name.EndsWith("_PK") && !p.Name.EndsWith("_FK"))
                .ToList();
            foreach (NODPART part in node.NODPART.Where(p => !p.NOP_Deleted.HasValue))
            {
                var info = new InitializeNodePartsMessage.NodePartInfo { PartPk = part.NOP_PK, PartType = part.NOP_Type };
                foreach (var property in properties)
                {
                    object value = property.GetValue(part);
                    if (value != null)
                        info.PropertyValues.Add(new PartPropertyValue { Name = property.Name, Value = Convert.ToString(value, CultureInfo.InvariantCulture) });
                }
                message.Parts.Add(info);
            }
            return message;
        }
    }
}
