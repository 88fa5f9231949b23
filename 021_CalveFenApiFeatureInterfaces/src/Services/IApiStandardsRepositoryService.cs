using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Standards;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Standards repository service.
/// </summary>
[ServiceContract]
public interface IApiStandardsRepositoryService : IApiStandardsGetAllFeature, IApiStandardsGetByCountryFeature, IApiStandardsGetByReferencesFeature, IApiStandardsGetDefaultExportFeature, IApiStandardsRegisterFeature
{
}
