using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Updates the database only when the master version is newer than the database version.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseUpdateFeature
	{
		/// <summary>
		/// Performs an update of the database if master version is newer than the project version.
		/// </summary>
		[OperationContract]
		Task<DatabaseUpdateResponse> UpdateAsync(DatabaseUpdateRequest request);
	}
}
