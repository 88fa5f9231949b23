using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	/// <summary>
	/// The Interlis keys that VSA-2019 scoring reads from a project. The project databases this program
	/// creates carry no Interlis key columns, so none of them needs the update.
	/// </summary>
	public static class UpdateInterlisKeysForScoring
	{
		public static bool IsUpdateRequired(UserDatabase database) => false;

		public static void PerformUpdate(UserDatabase database)
		{
		}
	}
}
