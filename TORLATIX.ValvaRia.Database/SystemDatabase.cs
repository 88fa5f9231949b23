using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The workstation's list of project databases (user databases and their meta databases),
	/// kept in an XML file: one Database element a registration with its kind, category and
	/// connection (type, data source, database, login name).
	/// </summary>
	public class SystemDatabase
	{
		public SystemDatabase(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }

		public void RegisterUserDb(ConnectionInfo info, string category, bool replaceExisting, bool makeCurrent)
		{
			Register("User", info, category, replaceExisting, makeCurrent);
		}

		public void RegisterMetaDb(ConnectionInfo info, string category, bool replaceExisting, bool makeCurrent)
		{
			Register("Meta", info, category, replaceExisting, makeCurrent);
		}

		/// <summary>
		/// Adds a registration. With replaceExisting an earlier one of the same kind and database
		/// goes; with makeCurrent it becomes the current database of its kind.
		/// </summary>
		private void Register(string kind, ConnectionInfo info, string category, bool replaceExisting, bool makeCurrent)
		{
			XDocument document = File.Exists(FileName) ? XDocument.Load(FileName) : new XDocument(new XElement("Databases"));
			XElement root = document.Root;
			var sameKind = root.Elements("Database").Where(e => (string)e.Attribute("Kind") == kind).ToList();
			if (replaceExisting)
			{
				sameKind.Where(e => string.Equals((string)e.Attribute("DataSource"), info.DataSource, StringComparison.OrdinalIgnoreCase)
												 && string.Equals((string)e.Attribute("Database"), info.DatabaseName, StringComparison.OrdinalIgnoreCase))
								.ToList().ForEach(e => e.Remove());
			}
			if (makeCurrent)
				sameKind.ForEach(e => e.SetAttributeValue("Current", null));

			root.Add(new XElement("Database",
				new XAttribute("Kind", kind),
				new XAttribute("Category", category ?? string.Empty),
				new XAttribute("Type", info.DatabaseTypeText),
				new XAttribute("DataSource", info.DataSource ?? string.Empty),
				new XAttribute("Database", info.DatabaseName ?? string.Empty),
				new XAttribute("UserName", info.UserName ?? string.Empty),
				makeCurrent ? new XAttribute("Current", true) : null));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FileName)));
			document.Save(FileName);
		}
	}
}
