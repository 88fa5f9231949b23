using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public static class UserDatabaseProjectExtensions
	{
		/// <summary>
		/// The project this user database holds (its PROJECT row that is not deleted), or null.
		/// </summary>
		public static PROJECT CurrentProject(this UserDatabase userDatabase) =>
			userDatabase.ExecuteFunc(context => context.PROJECT.FirstOrDefault(p => p.PRJ_Deleted == null));
	}
}
