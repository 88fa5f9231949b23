using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.RpcImplementation
{
	/// <summary>
	/// The project registry of the RPC server: the projects of the system database, by the
	/// repository (the system database's full name) they are registered from.
	/// </summary>
	public partial class RpcFeatures
	{
		/// <summary>
		/// The registered projects of a repository: deleted null gives all, true only the deleted,
		/// false only the others. A registry without a list answers none.
		/// </summary>
		public async Task<List<ProjectItem>> GetProjectItems(bool? deleted, string repository)
		{
			List<ProjectItem> items = await ReadProjectItems(new ProjectProtocolReadBuilder().SetRepository(repository, deleted == false).Build());
			return deleted == true ? items.Where(i => i.DateDeleted != null).ToList() : items;
		}

		/// <summary>The registered projects a query asks for; a registry without a list answers none.</summary>
		public async Task<List<ProjectItem>> ReadProjectItems(ProjectGetListRequest request)
		{
			ProjectGetListResponse response = await ProjectService().GetProjectItemsAsync(request);
			return response.ProjectItems ?? new List<ProjectItem>();
		}

		/// <summary>Registers the projects of a repository that has none registered yet.</summary>
		public async Task InitialRegisterProjects(List<(PROJDIR, PROJECT)> projects, string repository)
		{
			foreach ((PROJDIR dir, PROJECT project) in projects)
			{
				ProjectDir projectDir = ProjectDir.Cast(dir);
				await RegisterOpen(ProjectItem(dir, project, repository, projectDir.GetConnection(), projectDir.GetMetaConnection(), null, project.PRJ_Country, project.PRJ_Language));
			}
		}

		/// <summary>Registers the opening of a project with its databases, template and catalog standard.</summary>
		public Task RegisterProjectOpen(PROJDIR dir, PROJECT project, string repository, WC_DATABASE userDatabase, WC_DATABASE metaDatabase, string template, Enum country, Enum language)
		{
			return RegisterOpen(ProjectItem(dir, project, repository, userDatabase?.Information, metaDatabase?.Information, template, country?.ToString(), language?.ToString()));
		}

		private async Task RegisterOpen(ProjectItem item)
		{
			ProjectRegisterOpenResponse response = await ProjectService().RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = item });
			if (!response.ApiCall.IsSuccess)
				throw new InvalidOperationException("The project registry refused project " + item.ProjectName + ": " + response.ApiCall.Message);
		}

		private static ProjectItem ProjectItem(PROJDIR dir, PROJECT project, string repository, ConnectionInfo userDatabase, ConnectionInfo metaDatabase, string template, string country, string language)
		{
			return new ProjectItem
			{
				ProjectId = project.PRJ_PK,
				ProjectName = dir.PDIR_Name ?? project.PRJ_Key,
				RootPath = string.IsNullOrEmpty(project.PRJ_Path) ? dir.PDIR_DbServerOrPath : project.PRJ_Path,
				StandardName = template,
				StandardRegion = string.Join("-", new[] { country, language }.Where(t => !string.IsNullOrEmpty(t))),
				DbConnectionInfo = userDatabase?.ToApiConnectionInfo(),
				MetaDbConnectionInfo = metaDatabase?.ToApiConnectionInfo(),
				DateDeleted = dir.PDIR_Deleted,
				Tags = new List<string>(),
				Repository = repository,
				ProjDirMetadata = dir.ToMetadata(),
			};
		}

		private IApiProjectService ProjectService()
		{
			return Client.GetProjectService() ?? throw new InvalidOperationException("The RPC server offers no project service.");
		}
	}
}
