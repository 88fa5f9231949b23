using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	/// <summary>Turns the single point shapes of the project's nodes into multipoints and saves them.</summary>
	public static class UpdateNodeShapeUpdater
	{
		public static void PerformUpdateNodeShapes(UserDatabase database)
		{
			database.ExecuteAction(context =>
			{
				foreach (NODE node in context.NODE.Where(n => n.OBJ_Deleted == null && n.OBJ_Shape_WKT != null).ToList().Where(n => NodeShapeUpdater.IsPoint(n.OBJ_Shape_WKT)))
				{
					string coordinates = node.OBJ_Shape_WKT.Substring(node.OBJ_Shape_WKT.IndexOf('(')).Trim();
					node.OBJ_Shape_WKT = "MULTIPOINT (" + coordinates + ")";
				}
			});
			database.Commit();
		}
	}
}
