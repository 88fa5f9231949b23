namespace TORLATIX.ValvaRia.Database
{
	/// <summary>What a connection test found.</summary>
	public enum CheckStateType
	{
		/// <summary>The database could not be reached.</summary>
		Failed,

		/// <summary>A database file that exists.</summary>
		File,

		/// <summary>A database server that answered.</summary>
		Server
	}
}
