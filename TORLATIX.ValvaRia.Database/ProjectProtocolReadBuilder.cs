using CalveFen.Api.FeatureInterfaces.Project;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>Builds a query of the project registry.</summary>
	public class ProjectProtocolReadBuilder
	{
		private string _repository;
		private bool _includeDeleted = true;

		/// <summary>The projects registered from one repository; with activeOnly none marked deleted.</summary>
		public ProjectProtocolReadBuilder SetRepository(string repository, bool activeOnly)
		{
			_repository = repository;
			_includeDeleted = !activeOnly;
			return this;
		}

		public ProjectGetListRequest Build()
		{
			return new ProjectGetListRequest { Repository = _repository, IncludeDeleted = _includeDeleted };
		}
	}
}
