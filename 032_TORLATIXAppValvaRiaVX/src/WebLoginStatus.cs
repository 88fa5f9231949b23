namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// How the login to the web projects ended.
	/// </summary>
	public enum WebLoginStatus
	{
		Successful,
		AlreadyLoggedIn,
		Failed,
		TimeOut,
	}
}
