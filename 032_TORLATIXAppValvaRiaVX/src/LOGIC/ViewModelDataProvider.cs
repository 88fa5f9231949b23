using System.Linq;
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
			if (!(VxFilterProvider.VxFilter is VxFilter filter))
			{
				return null;
			}
			SewerItemType filterType = ToFilterType(type);
			return filter.Queries.FirstOrDefault(query =>
				ToFilterType(query.FilterType) == filterType
				&& query.Conditions != null
				&& query.Conditions.Any(condition => !string.IsNullOrEmpty(condition.Column)));
		}

		/// <summary>The name a filter definition stores the kind of objects under.</summary>
		private static SewerItemType ToFilterType(SewerItemType type)
		{
			switch (type)
			{
				case SewerItemType.Main:
				case SewerItemType.Section:
					return SewerItemType.SECTION;
				case SewerItemType.Lateral:
					return SewerItemType.LATERALS;
				case SewerItemType.Node:
				case SewerItemType.Manhole:
					return SewerItemType.NODE;
				default:
					return type;
			}
		}
	}
}
