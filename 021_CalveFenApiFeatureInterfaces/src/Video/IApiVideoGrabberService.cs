using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Video;

/// <summary>
/// Video grabber service: device, live video, recording, frames, overlay and settings.
/// </summary>
[ServiceContract]
public interface IApiVideoGrabberService : IApiVideoGrabberFeature, IApiVideoGrabberSettingsFeature
{
}
