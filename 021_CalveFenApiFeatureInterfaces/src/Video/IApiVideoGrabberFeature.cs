/*
 * Service contract for driving a video grabber remotely: initialize it, start and stop the device,
 * run live view and recording, read frames, state and recording time, and edit the text overlay.
 * Of its 23 operations, most take the shared VideoGrabberRequest and most return the generic
 * VideoGrabberResponse. The others use dedicated request types for their input or dedicated
 * response types for what they return.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Video;

[ServiceContract]
public interface IApiVideoGrabberFeature
{
    // Init
    [OperationContract]
    Task<VideoGrabberInitResponse> InitAsync(VideoGrabberInitRequest request);

    // Device control
    [OperationContract]
    Task<VideoGrabberResponse> StartDeviceAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> StopDeviceAsync(VideoGrabberRequest request);

    // Live view
    [OperationContract]
    Task<VideoGrabberResponse> StartLiveVideoAsync(VideoGrabberStartLiveRequest request);
    /// <summary>
    /// Only starting live view needs a dedicated request; stopping it takes the common request.
    /// </summary>
    [OperationContract]
    Task<VideoGrabberResponse> StopLiveVideoAsync(VideoGrabberRequest request);

    // Record
    [OperationContract]
    Task<VideoGrabberResponse> StartRecordAsync(VideoGrabberStartRecordRequest request);
    /// <summary>
    /// Pause and resume take only the common request; start and stop bracket them, though the
    /// contract declares no ordering.
    /// </summary>
    [OperationContract]
    Task<VideoGrabberResponse> PauseRecordAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> ResumeRecordAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> StopRecordAsync(VideoGrabberRequest request);

    // Frame / State / Close
    [OperationContract]
    Task<VideoGrabberGetFrameResponse> GetFrameAsync(VideoGrabberRequest request);
    /// <summary>
    /// Close returns the generic response, whereas GetState and GetRecordingTime have dedicated
    /// response types.
    /// </summary>
    [OperationContract]
    Task<VideoGrabberResponse> CloseAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberGetStateResponse> GetStateAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> RepaintAsync(VideoGrabberRequest request);
    [OperationContract]
    Task<VideoGrabberGetRecordingTimeResponse> GetRecordingTimeAsync(VideoGrabberRequest request);

    // Overlay
    [OperationContract]
    Task<VideoGrabberOverlayInfoResponse> GetOverlayInfoAsync(VideoGrabberRequest request);

    [OperationContract]
    Task<VideoGrabberResponse> OverlayWriteTextAsync(VideoGrabberOverlayWriteTextRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> OverlayWriteTextWithColorAsync(VideoGrabberOverlayWriteTextWithColorRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> OverlayDeleteTextAsync(VideoGrabberOverlayDeleteTextRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> OverlayClearAsync(VideoGrabberRequest request);
    /// <summary>
    /// The default color has its own color request type, separate from the request used by
    /// OverlayWriteTextWithColorAsync.
    /// </summary>
    [OperationContract]
    Task<VideoGrabberResponse> OverlaySetDefaultColorAsync(VideoGrabberOverlaySetColorRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> OverlaySetEnableAsync(VideoGrabberOverlaySetEnableRequest request);
    /// <summary>
    /// Background intensity travels in a generic integer-setting request, not a dedicated type.
    /// </summary>
    [OperationContract]
    Task<VideoGrabberResponse> OverlaySetTextBackIntensityAsync(VideoGrabberOverlaySetIntRequest request);
    [OperationContract]
    Task<VideoGrabberResponse> OverlayUpdateBitmapAsync(VideoGrabberOverlayBitmapRequest request);
}
