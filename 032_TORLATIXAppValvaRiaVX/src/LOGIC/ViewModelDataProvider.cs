using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	/// <summary>
	/// Supplies the project view's grids and row models with their data.
	/// </summary>
	public partial class ViewModelDataProvider
	{
		/// <summary>
		/// The list filter in force for one kind of object: the program filter's first definition
		/// for that kind (sections, laterals or nodes) that has a condition on a column; null when
		/// none has, and the lists then show all objects.
		/// </summary>
		public static VXFilterQueryDefinition GetActiveFilterOrNull(SewerItemType type)
		{
			return (VxFilterProvider.VxFilter as VxFilter)?.GetActiveFilter(type);
		}
	}
}
