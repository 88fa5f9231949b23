namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>The program's view model of the open project (what its project view shows and has selected); null until the view sets it.</summary>
		public ICurrentData ProjectModel { get; set; }
	}
}
