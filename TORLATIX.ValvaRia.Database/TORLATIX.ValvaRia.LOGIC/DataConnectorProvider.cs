using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC
{
	/// <summary>Connectors for opening a project's databases in contexts of their own.</summary>
	public static class DataConnectorProvider
	{
		/// <summary>A connector to the project's meta database file, for a new MetaDatabase.</summary>
		public static DataConnector GetLocalMetaConnector(WCProject project)
		{
			string metaFile = project.MetaDatabase?.Connector.FileName ?? throw new InvalidOperationException("The project has no meta database.");
			return new DataConnector(DataConnector.ForSqliteFile(metaFile), EntityModel.Meta, true);
		}
	}
}
