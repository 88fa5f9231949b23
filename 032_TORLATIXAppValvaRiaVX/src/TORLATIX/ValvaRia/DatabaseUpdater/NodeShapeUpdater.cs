using System.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	/// <summary>
	/// Node shapes of projects older than version 15 are single points ("POINT (x y)"); from 15 on a
	/// node's shape is a multipoint.
	/// </summary>
	public static class NodeShapeUpdater
	{
		/// <summary>Whether a node of the project still has a single point as its shape.</summary>
		public static bool RequiresNodeShapeUpdate(UserDatabase database) =>
			database.ExecuteFunc(context => context.NODE.Where(n => n.OBJ_Deleted == null && n.OBJ_Shape_WKT != null).Select(n => n.OBJ_Shape_WKT).ToList())
				.Any(IsPoint);

		internal static bool IsPoint(string wkt) => wkt.TrimStart().StartsWith("POINT", System.StringComparison.OrdinalIgnoreCase);
	}
}
