using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Settings of the open project that its objects are named by: the naming model of its
	/// project.vx (the program's default where the project has none).
	/// </summary>
	public static class ProjectInstance
	{
		/// <summary>The naming model of the current project.</summary>
		public static AutoNamingModel GetAutonamingFormat()
		{
			AutoNamingModel model = AutoNaming.DefaultInstance.CreateModel();
			string projectPath = WCProject.CurrentProject?.ProjectPath;
			string file = projectPath == null ? null : Path.Combine(projectPath, WCProject.ProjectFileName);
			if (file == null || !File.Exists(file))
			{
				return model;
			}

			XElement naming = XDocument.Load(file).Root?.Element("AutoNaming");
			string section = (string)naming?.Attribute("Section");
			string node = (string)naming?.Attribute("Node");
			if (!string.IsNullOrEmpty(section))
			{
				model.SectionPattern = section;
			}
			if (!string.IsNullOrEmpty(node))
			{
				model.NodePattern = node;
			}
			return model;
		}

		/// <summary>True when section names are made from the start and end node (in inspection direction) rather than the from and to node.</summary>
		public static bool HasStartEndNodeReference(bool isLateral)
		{
			string pattern = GetAutonamingFormat().SectionPattern ?? string.Empty;
			return pattern.Contains("{" + AutoNamingService.StartNodeToken + "}") || (!isLateral && pattern.Contains("{" + AutoNamingService.EndNodeToken + "}"));
		}

		/// <summary>
		/// The key a node gets from the project's node pattern and the node's group, group number
		/// and asset number (keys are the NODE column names); null when a part the pattern names is empty.
		/// </summary>
		public static string GetDefaultNodeKey(IDictionary<string, string> parameters)
		{
			parameters.TryGetValue("OBJ_Group", out string group);
			parameters.TryGetValue("OBJ_GroupNo", out string groupNo);
			parameters.TryGetValue("OBJ_AssetNumber", out string number);
			return AutoNamingService.Fill(GetAutonamingFormat().NodePattern, new Dictionary<string, string>
			{
				{ AutoNamingService.GroupToken, group },
				{ AutoNamingService.GroupNoToken, groupNo },
				{ AutoNamingService.NumberToken, number },
			});
		}
	}
}
