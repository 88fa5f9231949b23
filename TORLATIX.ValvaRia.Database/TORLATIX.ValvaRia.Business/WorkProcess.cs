using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>A work process of the meta database.</summary>
	public class WorkProcess : BaseObjects<WorkProcess, WORKPROC>
	{
		public WorkProcess(WORKPROC entity)
			: base(entity)
		{
		}
	}
}
