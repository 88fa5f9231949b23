/*
 * Service contract for reading and writing video grabber settings, plus an enum listing string,
 * integer, boolean, unsigned, enum and unsigned long kinds.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Video;

[ServiceContract]
public interface IApiVideoGrabberSettingsFeature
{
    [OperationContract]
    Task<VideoGrabberGetSettingsResponse> GetSettingsAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> SetSettingsAsync(VideoGrabberSetSettingsRequest request);
}

public enum SettingType
{
    String,
    Int,
    Bool,
    UInt,
    Enum,
    ULong
}
