using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>The link of an operator to a work group.</summary>
	public class GOpX : BaseObjects<GOpX, WGOPX>
	{
		public GOpX(WGOPX entity)
			: base(entity)
		{
		}
	}
}
