using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	/// <summary>
	/// Delete and restore change only the lifecycle status, identified by MeasurementId. Update
	/// replaces all values of the measurement. Create places the measurement under a section, and
	/// under an inspection when InspectionId is set.
	/// </summary>
	[ServiceContract]
	public interface IApiSectionRepositoryCrudFeature
	{
		/// <summary>
		/// Creates new section measurement
		/// </summary>
		[OperationContract] Task<CreateMeasurementResponse> CreateNewMeasurementAsync(CreateMeasurementRequest request);

		/// <summary>
		/// Updates the section measurement (overrides it)
		/// </summary>
		[OperationContract] Task<UpdateMeasurementResponse> UpdateMeasurementAsync(UpdateMeasurementRequest request);

		/// <summary>
		/// Deletes a section measurement
		/// </summary>
		[OperationContract] Task<DeleteMeasurementResponse> DeleteMeasurementAsync(DeleteMeasurementRequest request);

		/// <summary>
		/// Restores a section measurement
		/// </summary>
		[OperationContract] Task<RestoreMeasurementResponse> RestoreMeasurementAsync(RestoreMeasurementRequest request);
	}
}
