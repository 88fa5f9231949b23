namespace CalveFen.Api.FeatureInterfaces.Video;

/// <summary>
/// The request to grab a video frame.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();
}

/// <summary>
/// The request to initialize the video grabber.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberInitRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();
    /// <summary>
    /// A native window handle is carried as long so a 64-bit handle fits on any platform.
    /// </summary>
    [ApiDataMember(2)]
    public long Hwnd { get; set; }
}

/// <summary>
/// The request to start live video capturing.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberStartLiveRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// The window handle for the video display.
    /// </summary>
    [ApiDataMember(2)]
    public long Hwnd { get; set; }
}

/// <summary>
/// The request to start recording video.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberStartRecordRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// The filename for the recording.
    /// </summary>
    [ApiDataMember(2)]
    public string Filename { get; set; }
}

/// <summary>
/// The response from video grabber operations.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The return code from the video grabber operation.
    /// </summary>
    [ApiDataMember(2)]
    public int ReturnCode { get; set; }
}

/// <summary>
/// The response from video grabber initialization.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberInitResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The return code from the video grabber operation.
    /// </summary>
    [ApiDataMember(2)]
    public int ReturnCode { get; set; }
}

/// <summary>
/// The response containing video frame data.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberGetFrameResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The raw frame data.
    /// </summary>
    [ApiDataMember(2)]
    public byte[] FrameData { get; set; }

    /// <summary>
    /// The width of the frame.
    /// </summary>
    [ApiDataMember(3)]
    public int Width { get; set; }

    /// <summary>
    /// The height of the frame.
    /// </summary>
    [ApiDataMember(4)]
    public int Height { get; set; }

    /// <summary>
    /// The stride of the frame.
    /// </summary>
    [ApiDataMember(5)]
    public int Stride { get; set; }

    /// <summary>
    /// The file path of the frame if it was saved to disk.
    /// </summary>
    [ApiDataMember(6)]
    public string FrameFilePath { get; set; }
}

/// <summary>
/// The response containing the current state of the video grabber.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberGetStateResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The current state of the video grabber (SNAP, LIVE, or RECORD).
    /// </summary>
    [ApiDataMember(2)]
    public int State { get; set; }
}

/// <summary>
/// The response containing recording time information.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberGetRecordingTimeResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The recording time in ticks.
    /// </summary>
    [ApiDataMember(2)]
    public long RecordingTimeTicks { get; set; }
}

/// <summary>
/// The response containing overlay information.
/// </summary>
[ApiDataContract]
public sealed class VideoGrabberOverlayInfoResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// Indicates whether the video overlay is available.
    /// </summary>
    [ApiDataMember(2)]
    public bool OverlayAvailable { get; set; }

    /// <summary>
    /// The number of columns in the video overlay.
    /// </summary>
    [ApiDataMember(3)]
    public int Cols { get; set; }

    /// <summary>
    /// The number of rows in the video overlay.
    /// </summary>
    [ApiDataMember(4)]
    public int Rows { get; set; }

    /// <summary>
    /// The conversion factor from column to pixel.
    /// </summary>
    [ApiDataMember(5)]
    public float ColToPixel { get; set; }

    /// <summary>
    /// The conversion factor from row to pixel.
    /// </summary>
    [ApiDataMember(6)]
    public float RowToPixel { get; set; }

    /// <summary>
    /// Indicates whether GDI is available for text rendering.
    /// </summary>
    [ApiDataMember(7)]
    public bool GDIAvailable { get; set; }

    /// <summary>
    /// Indicates whether text background intensity is available.
    /// </summary>
    [ApiDataMember(8)]
    public bool TextBackIntensityAvailable { get; set; }
}
