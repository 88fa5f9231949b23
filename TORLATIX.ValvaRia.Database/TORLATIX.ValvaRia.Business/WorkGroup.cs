using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>A work group of the meta database.</summary>
	public class WorkGroup : BaseObjects<WorkGroup, WORKGROUP>
	{
		public WorkGroup(WORKGROUP entity)
			: base(entity)
		{
		}
	}
}
