using System.Collections.Generic;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using TORLATIX.ValvaRia.Database.RpcImplementation;

namespace TORLATIX.ValvaRia.Database.TORLATIXCommon
{
	/// <summary>The program's access to the project registry of the RPC server.</summary>
	public static class ProjectApi
	{
		public static ProjectRegistry Project { get; } = new ProjectRegistry();

		public class ProjectRegistry
		{
			/// <summary>The registered projects the query asks for, through the client registered at start.</summary>
			public Task<List<ProjectItem>> ReadByQueryAsync(ProjectGetListRequest query)
			{
				return new RpcFeatures().ReadProjectItems(query);
			}
		}
	}
}
