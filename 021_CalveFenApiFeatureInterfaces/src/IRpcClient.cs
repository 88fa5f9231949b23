using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Video;

namespace CalveFen.Api.FeatureInterfaces
{
	/// <summary>
	/// Every getter may return null when the service is not available. TryGetServiceClient reports
	/// the failure through its exception out parameter instead of throwing.
	/// </summary>
	public interface IRpcClient
	{
		/// <summary>
		/// Tries to get service client by service contract
		/// </summary>
		bool TryGetServiceClient<T>(out T? client, out Exception? exception) where T : class;

		/// <summary>
		/// Returns wellknown client feature interface for database services
		/// </summary>
		IApiDatabaseService? GetDatabaseService();

		/// <summary>
		/// Returns wellknown client feature interface for data services
		/// </summary>
		IApiDataService? GetDataService();

		/// <summary>
		/// Returns wellknown client feature interface for project services
		/// </summary>
		IApiProjectService? GetProjectService();

		/// <summary>
		/// Returns wellknown client feature interface for device services
		/// </summary>
		IApiDeviceService? GetDeviceService();

		/// <summary>
		/// Returns wellknown client feature interface for video grabber services
		/// </summary>
		IApiVideoGrabberService? GetVideoGrabberService();

	}
}
