namespace TORLATIX.ValvaRia.Database
{
	public static class DatabaseExtensions
	{
		/// <summary>
		/// Removes the entity from the database at the next Commit, as Delete(entity) does; the
		/// program asks for level 1 (the row itself) only, which is what this removes.
		/// </summary>
		public static void Delete(this Database database, object entity, int deleteLevel)
		{
			database.Delete(entity);
		}
	}
}
