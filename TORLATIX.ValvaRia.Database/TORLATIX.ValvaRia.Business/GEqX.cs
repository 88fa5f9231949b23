using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>The link of an equipment to a work group.</summary>
	public class GEqX : BaseObjects<GEqX, WGEQX>
	{
		public GEqX(WGEQX entity)
			: base(entity)
		{
		}
	}
}
