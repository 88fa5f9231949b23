namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The user the program runs for.
	/// </summary>
	public class ProgramUser
	{
		public ProgramUser(string userName)
		{
			UserName = userName;
		}

		public string UserName { get; }
	}
}
