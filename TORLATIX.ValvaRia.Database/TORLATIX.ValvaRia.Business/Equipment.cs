using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>An equipment (camera, vehicle…) of the meta database.</summary>
	public class Equipment : BaseObjects<Equipment, EQUIPMENT>
	{
		public Equipment(EQUIPMENT entity)
			: base(entity)
		{
		}
	}
}
