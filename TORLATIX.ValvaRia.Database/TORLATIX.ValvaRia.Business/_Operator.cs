using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>An operator of the meta database.</summary>
	public class _Operator : BaseObjects<_Operator, OPERATOR>
	{
		public _Operator(OPERATOR entity)
			: base(entity)
		{
		}
	}
}
