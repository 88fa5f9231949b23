namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// What the libraries may ask of the main window.
	/// </summary>
	public interface IMainForm
	{
		/// <summary>
		/// The user logged in to the program; empty before a login.
		/// </summary>
		string LoggedUserName { get; }
	}
}
