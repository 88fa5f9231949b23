/*
 * Service contract with two asynchronous lookups of the latest observation video, one keyed by
 * inspection and one by section. Both return the same response type.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Services;

[ServiceContract]
public interface IApiObservationRepositoryService
{
    [OperationContract]
    Task<GetLatestObservationVideoResponse> GetLatestObservationVideoByInspectionAsync(
        GetLatestObservationVideoByInspectionRequest request);

    [OperationContract]
    Task<GetLatestObservationVideoResponse> GetLatestObservationVideoBySectionAsync(
        GetLatestObservationVideoBySectionRequest request);
}
