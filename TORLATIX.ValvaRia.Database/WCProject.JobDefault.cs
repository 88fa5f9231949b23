using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>The project's default job of the type (e.g. "TVI"), else its first one by key; null when it has none of the type.</summary>
		public JOB GetJobDefaultOrFirst(string jobType)
		{
			return UserDatabase.ExecuteFunc(context => context.JOB
				.Where(j => j.JOB_Deleted == null && j.JOB_Type == jobType)
				.OrderByDescending(j => j.JOB_IsDefault == true).ThenBy(j => j.JOB_Key)
				.FirstOrDefault());
		}
	}
}
