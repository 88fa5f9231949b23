namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>The open project data window (jobs, participants); null while it is not open.</summary>
		public object ProjectForm { get; set; }
	}
}
