using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Helpers;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ViewModelDataProvider
	{
		/// <summary>The invert levels of the ends of all sections that start or end at the node, from the node's levels (saved at once).</summary>
		public void ExecuteCalculateInvertLevels(NODE node)
		{
			if (node == null)
			{
				return;
			}
			var sections = new List<SECTION>();
			sections.AddRange(_project.UserDatabase.ExecuteFunc(context => NodeGeometryHelper.GetConnectedFromSections(node.OBJ_PK, context)));
			sections.AddRange(_project.UserDatabase.ExecuteFunc(context => NodeGeometryHelper.GetConnectedToSections(node.OBJ_PK, context)));
			foreach (SECTION section in sections)
			{
				NODE fromNode = section.OBJ_FromNode_REF == node.OBJ_PK ? node : section.OBJ_FromNode_REF.HasValue ? GetNode(section.OBJ_FromNode_REF.Value) : null;
				NODE toNode = section.OBJ_ToNode_REF == node.OBJ_PK ? node : section.OBJ_ToNode_REF.HasValue ? GetNode(section.OBJ_ToNode_REF.Value) : null;
				ExecuteCalculateInvertLevels(section, fromNode, toNode);
			}
		}
	}
}
