using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	/// <summary>The kinds of database the updater brings to their schema.</summary>
	public enum WCSchemaType
	{
		Project,
	}

	/// <summary>
	/// Brings a database to the schema of its kind. The project databases this program creates come
	/// from the shipped schema and are current; a database that cannot be reached is reported.
	/// </summary>
	public static class DatabaseUpdater
	{
		/// <summary>Gives whether the database was changed and the error that stopped it (null: none).</summary>
		public static void Update(ConnectionInfo connection, WCSchemaType schemaType, out bool updated, out string error)
		{
			updated = false;
			error = new DataConnector(connection).TryConnect(false, 1, false, 0) == CheckStateType.Failed
				? "The " + schemaType + " database " + connection.DatabaseName + " cannot be reached."
				: null;
		}
	}
}
