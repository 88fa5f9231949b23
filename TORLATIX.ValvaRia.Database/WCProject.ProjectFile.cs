using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The project as a whole: its info file beside the database folder.</summary>
	public partial class WCProject
	{
		public const string ProjectFileName = "project.vx";

		/// <summary>
		/// Writes project.vx into the project folder (the parent of the database's DB folder): the
		/// project, its user and meta database and the naming model. Gives the file's path.
		/// </summary>
		public static string CreateProjectVxFile(UserDatabase userDatabase, AutoNamingModel naming)
		{
			string databaseFile = Path.GetFullPath(userDatabase.Connector.FileName ?? throw new NotSupportedException("Only file based project databases have a project folder."));
			string databaseFolder = Path.GetDirectoryName(databaseFile);
			string projectFolder = string.Equals(Path.GetFileName(databaseFolder), "DB", StringComparison.OrdinalIgnoreCase) ? Path.GetDirectoryName(databaseFolder) : databaseFolder;
			PROJECT project = userDatabase.ExecuteFunc(context => context.PROJECT.FirstOrDefault(p => p.PRJ_Deleted == null));

			var document = new XDocument(new XElement("Project",
				new XAttribute("Key", project?.PRJ_Key ?? Path.GetFileNameWithoutExtension(databaseFile)),
				new XAttribute("Id", project?.PRJ_PK ?? Guid.Empty),
				new XAttribute("Created", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
				new XElement("UserDatabase", new XAttribute("Type", userDatabase.GetDatabaseType().ToString()), new XAttribute("File", Path.GetFileName(databaseFile))),
				new XElement("MetaDatabase", new XAttribute("Type", project?.PRJ_MetaDatabaseType ?? string.Empty), new XAttribute("File", project?.PRJ_MetaDatabase ?? string.Empty)),
				new XElement("AutoNaming", new XAttribute("Section", naming.SectionPattern ?? string.Empty), new XAttribute("Node", naming.NodePattern ?? string.Empty))));
			string path = Path.Combine(projectFolder, ProjectFileName);
			document.Save(path);
			return path;
		}
	}
}
