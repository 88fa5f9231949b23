using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Data
{
	/// <summary>
	/// Each operation streams its results as an async sequence of responses, one stream per entity
	/// kind. All of them share DataGetViewItemsRequest. Project and global variants read from
	/// separate sources, which matches the separate project and global connection infos.
	/// </summary>
	[ServiceContract]
	public interface IApiDataGetViewItemsFeature
	{
		/// <summary>
		/// Returns project equipment view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetProjectEquipmentViewItemsResponse> ProjectEquipmentViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns global equipment view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetGlobalEquipmentViewItemsResponse> GlobalEquipmentViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns project operator view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetProjectOperatorViewItemsResponse> ProjectOperatorViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns global operator view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetGlobalOperatorViewItemsResponse> GlobalOperatorViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns project participant view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetProjectParticipantViewItemsResponse> ProjectParticipantViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns global participant view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetGlobalParticipantViewItemsResponse> GlobalParticipantViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns project work group view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetProjectWorkGroupViewItemsResponse> ProjectWorkGroupViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns global work group view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetGlobalWorkGroupViewItemsResponse> GlobalWorkGroupViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns project work process view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetProjectWorkProcessViewItemsResponse> ProjectWorkProcessViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns global work process view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetGlobalWorkProcessViewItemsResponse> GlobalWorkProcessViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns section measurement view items
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DataGetSectionMeasurementViewItemsResponse> SectionMeasurementViewItemsAsync(DataGetViewItemsRequest request, CancellationToken cancellationToken = default);
	}
}
