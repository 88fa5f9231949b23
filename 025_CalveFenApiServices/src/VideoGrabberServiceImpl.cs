/*
 * Exposes a video grabber as a request/response API. Each async method calls the injected
 * IBasicVideoGrabber synchronously, then returns a completed Task whose response echoes the
 * request id and a success flag. Calls that return an enmRetCodes value report success only for OK
 * and pass the raw code through. Calls that return nothing report OK unconditionally. Frames leave
 * as temporary BMP files, and overlay bitmaps arrive as raw bytes or a temp file. Settings are
 * found by reflection over the shared GstreamerRecorderOptions instance, changed by parsing
 * strings, and saved as JSON at CONFIG_PATH, which LoadPersistedOptions reads back.
 */
using Microsoft.Extensions.Logging;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.VideoInterfaces;
using CalveFen.Api.FeatureInterfaces.Video;

namespace CalveFen.Api.Services;

public class VideoGrabberServiceImpl : IApiVideoGrabberService, IApiVideoGrabberFeature, IApiVideoGrabberSettingsFeature
{
    /// <summary>
    /// Fixed file location under the machine-wide common documents folder. The static loader and
    /// the instance writer both use it, so whatever SetSettingsAsync saves is what
    /// LoadPersistedOptions later reads.
    /// </summary>
    private static readonly string CONFIG_PATH = Path.Combine(
    [
        Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
        "TORLATIX",
        "ValvaRiaVX",
        "Config",
        "GstreamerRecorderOptions.json"
    ]);

    private readonly IBasicVideoGrabber _recorder;
    /// <summary>
    /// Options instance that GetSettingsAsync reports and SetSettingsAsync changes in place and
    /// then serializes; the same object reference is held for the whole lifetime of the service.
    /// </summary>
    private readonly GstreamerRecorderOptions _options;
    private readonly ILogger _logger;

    /// <summary>
    /// Stores the three dependencies as given, with no validation.
    /// </summary>
    public VideoGrabberServiceImpl(ILogger<VideoGrabberServiceImpl> logger, IBasicVideoGrabber basicVideoGrabber, GstreamerRecorderOptions options)
    {
        _logger = logger;
        _recorder = basicVideoGrabber;
        _options = options;
    }

    public Task<VideoGrabberInitResponse> InitAsync(VideoGrabberInitRequest request)
    {
        // The numeric handle from the request is wrapped as a native window handle; a zero value
        // becomes IntPtr.Zero and is passed on unchecked.
        var hwnd = new IntPtr(request.Hwnd);
        var code = _recorder.Init(hwnd);
        bool success = code == enmRetCodes.OK;
        // ApiCall = { ... } is a nested object initializer: it sets properties on the ApiCall
        // instance the response already holds rather than creating a new one, so that property
        // must be non-null after construction.
        return Task.FromResult(new VideoGrabberInitResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> StartDeviceAsync(VideoGrabberRequest request)
    {
        var code = _recorder.StartDevice();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> StopDeviceAsync(VideoGrabberRequest request)
    {
        var code = _recorder.StopDevice();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> StartLiveVideoAsync(VideoGrabberStartLiveRequest request)
    {
        var hwnd = new IntPtr(request.Hwnd);
        var code = _recorder.StartLiveVideo(hwnd);
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> StopLiveVideoAsync(VideoGrabberRequest request)
    {
        var code = _recorder.StopLiveVideo();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    /// <summary>
    /// Success is derived from the return code alone, as in the other control methods; ReturnCode
    /// keeps the exact enum value so a caller can tell failure causes apart.
    /// </summary>
    public Task<VideoGrabberResponse> StartRecordAsync(VideoGrabberStartRecordRequest request)
    {
        var filename = request.Filename;
        // The filename goes by ref, so the recorder may replace the local copy; that replacement
        // is not copied into the response.
        var code = _recorder.StartRecord(ref filename);
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> PauseRecordAsync(VideoGrabberRequest request)
    {
        var code = _recorder.PauseRecord();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> ResumeRecordAsync(VideoGrabberRequest request)
    {
        var code = _recorder.ResumeRecord();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    public Task<VideoGrabberResponse> StopRecordAsync(VideoGrabberRequest request)
    {
        var code = _recorder.StopRecord();
        bool success = code == enmRetCodes.OK;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = success, RequestId = request.ApiCall.Id },
            ReturnCode = (int)code
        });
    }

    /// <summary>
    /// Returns a frame as a file path plus its size instead of pixel data in the response.
    /// </summary>
    public Task<VideoGrabberGetFrameResponse> GetFrameAsync(VideoGrabberRequest request)
    {
        var response = new VideoGrabberGetFrameResponse
        {
            ApiCall = { RequestId = request.ApiCall.Id }
        };

        var bitmap = _recorder.GetFrame();
        // With no frame, the response has IsSuccess false and a message, and ReturnCode is left at
        // its default.
        if (bitmap == null)
        {
            response.ApiCall.IsSuccess = false;
            response.ApiCall.Message = "No frame available";
            return Task.FromResult(response);
        }

        try
        {
            // Guid format "N" gives 32 hex digits with no dashes, so each call writes a fresh file
            // such as <temp>\<32 hex>.bmp. This method never deletes it; the file stays for
            // whoever reads FrameFilePath.
            var tempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
            bitmap.Save(tempFile, ImageFormat.Bmp);
            response.FrameFilePath = tempFile;
            // Width and Height are read before the finally block disposes the bitmap, because a
            // disposed bitmap can no longer report them.
            response.Width = bitmap.Width;
            response.Height = bitmap.Height;
            response.ApiCall.IsSuccess = true;
        }
        finally
        {
            // Disposal runs even when Save throws. The exception then propagates straight out of
            // this non-async method rather than as a faulted task.
            bitmap.Dispose();
        }

        return Task.FromResult(response);
    }

    /// <summary>
    /// Close returns nothing here, so success and OK are reported whatever happened inside it.
    /// </summary>
    public Task<VideoGrabberResponse> CloseAsync(VideoGrabberRequest request)
    {
        _recorder.Close();
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    /// <summary>
    /// The recorder state is sent as its underlying integer value.
    /// </summary>
    public Task<VideoGrabberGetStateResponse> GetStateAsync(VideoGrabberRequest request)
    {
        return Task.FromResult(new VideoGrabberGetStateResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            State = (int)_recorder.State
        });
    }

    #region Repaint / RecordingTime / Overlay

    public Task<VideoGrabberResponse> RepaintAsync(VideoGrabberRequest request)
    {
        _recorder.Repaint();
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberGetRecordingTimeResponse> GetRecordingTimeAsync(VideoGrabberRequest request)
    {
        // Ticks are 100-nanosecond units, so 1.5 seconds of recording arrives as 15,000,000.
        return Task.FromResult(new VideoGrabberGetRecordingTimeResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            RecordingTimeTicks = _recorder.RecordingTime.Ticks
        });
    }

    /// <summary>
    /// Copies the overlay capability values one to one, with no conversion.
    /// </summary>
    public Task<VideoGrabberOverlayInfoResponse> GetOverlayInfoAsync(VideoGrabberRequest request)
    {
        return Task.FromResult(new VideoGrabberOverlayInfoResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            OverlayAvailable = _recorder.ovlOverlayAvailable,
            Cols = _recorder.ovlCols,
            Rows = _recorder.ovlRows,
            ColToPixel = _recorder.ovlColToPixel,
            RowToPixel = _recorder.ovlRowToPixel,
            GDIAvailable = _recorder.ovlGDIAvailable,
            TextBackIntensityAvailable = _recorder.ovlTextBackIntensityAvailable,
        });
    }

    public Task<VideoGrabberResponse> OverlayWriteTextAsync(VideoGrabberOverlayWriteTextRequest request)
    {
        _recorder.ovlWriteText(request.Col, request.Row, request.Text);
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlayWriteTextWithColorAsync(VideoGrabberOverlayWriteTextWithColorRequest request)
    {
        // Color.FromArgb(int) unpacks a 32-bit value as alpha, red, green, blue bytes, so
        // unchecked((int)0xFFFF0000) gives opaque red; an alpha byte of zero gives a fully
        // transparent color.
        _recorder.ovlWriteTextWithColor(
            Color.FromArgb(request.TextColorArgb),
            Color.FromArgb(request.TextBackColorArgb),
            request.Col, request.Row, request.Text);
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlayDeleteTextAsync(VideoGrabberOverlayDeleteTextRequest request)
    {
        // Col, Row and Length go to the recorder as given; no range checks happen here.
        _recorder.ovlDeleteText(request.Col, request.Row, request.Length);
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlayClearAsync(VideoGrabberRequest request)
    {
        _recorder.ovlCls();
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlaySetDefaultColorAsync(VideoGrabberOverlaySetColorRequest request)
    {
        // Uses the same packed ARGB decoding as the text-with-color call.
        _recorder.ovlSetDefaultColor(Color.FromArgb(request.TextColorArgb), Color.FromArgb(request.TextBackColorArgb));
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlaySetEnableAsync(VideoGrabberOverlaySetEnableRequest request)
    {
        // Each of these overlay calls only forwards a value and reports OK unconditionally,
        // because the recorder members return nothing.
        _recorder.ovlEnable = request.Enable;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    public Task<VideoGrabberResponse> OverlaySetTextBackIntensityAsync(VideoGrabberOverlaySetIntRequest request)
    {
        _recorder.ovlTextBackIntensity = request.Value;
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    /// <summary>
    /// The overlay bitmap is applied only when the recorder is the concrete GstreamerRecorder; for
    /// any other implementation the call does nothing yet still reports success.
    /// </summary>
    public Task<VideoGrabberResponse> OverlayUpdateBitmapAsync(VideoGrabberOverlayBitmapRequest request)
    {
        if (_recorder is GstreamerRecorder gstRecorder)
        {
            // Inline bytes take precedence; the file path is consulted only when BgraData is null.
            byte[]? data = request.BgraData;

            // Path.GetFullPath resolves relative and ".." segments before the case-insensitive
            // prefix test, so only files that truly sit under the temp folder are read and then
            // deleted.
            if (data == null && !string.IsNullOrEmpty(request.BgraFilePath)
                && Path.GetFullPath(request.BgraFilePath).StartsWith(Path.GetFullPath(Path.GetTempPath()), StringComparison.OrdinalIgnoreCase))
            {
                data = File.ReadAllBytes(request.BgraFilePath);
                // The file is treated as handed over and removed after reading; a failed delete is
                // ignored, so the bytes are still applied.
                try { File.Delete(request.BgraFilePath); } catch { }
            }

            if (data != null)
            {
                // Width and Height come from the request unchanged and are not checked against the
                // byte count here.
                gstRecorder.UpdateOverlayBitmap(data, request.Width, request.Height);
            }
        }

        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    #endregion

    #region Settings (Interface-Driven via GstreamerRecorderOptions properties)

    /// <summary>
    /// Builds one descriptor for each public instance property that has both a getter and a setter,
    /// so read-only or write-only options are not listed.
    /// </summary>
    public Task<VideoGrabberGetSettingsResponse> GetSettingsAsync(VideoGrabberRequest request)
    {
        var descriptors = new List<SettingDescriptor>();

        foreach (var prop in typeof(GstreamerRecorderOptions).GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!prop.CanRead || !prop.CanWrite)
                continue;

            // Values become strings via ToString, with null shown as "": a bool true appears as
            // "True", and an enum shows its member name. A fresh default-constructed options
            // object is created for each property to supply DefaultValue.
            var descriptor = new SettingDescriptor
            {
                Key = prop.Name,
                DisplayName = prop.Name,
                CurrentValue = prop.GetValue(_options)?.ToString() ?? "",
                DefaultValue = prop.GetValue(new GstreamerRecorderOptions())?.ToString() ?? ""
            };

            var type = prop.PropertyType;
            // Types outside the supported set fall back to String for display; SetSettingsAsync
            // skips those same types, so editing them has no effect.
            if (type == typeof(string))
                descriptor.Type = SettingType.String;
            else if (type == typeof(int))
                descriptor.Type = SettingType.Int;
            else if (type == typeof(uint))
                descriptor.Type = SettingType.UInt;
            else if (type == typeof(ulong))
                descriptor.Type = SettingType.ULong;
            else if (type == typeof(bool))
                descriptor.Type = SettingType.Bool;
            else if (type.IsEnum)
            {
                descriptor.Type = SettingType.Enum;
                descriptor.EnumValues = new List<string>(Enum.GetNames(type));
            }
            else
                descriptor.Type = SettingType.String;

            // MulticastInterface: display as a NIC dropdown with an empty option.
            if (prop.Name == nameof(GstreamerRecorderOptions.MulticastInterface))
            {
                descriptor.Type = SettingType.Enum;
                // Only adapters whose operational status is Up are offered; the "" inserted at
                // index 0 lets a client pick no adapter at all.
                var nicNames = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up)
                    .Select(n => n.Name)
                    .ToList();
                nicNames.Insert(0, "");
                descriptor.EnumValues = nicNames;
            }

            descriptors.Add(descriptor);
        }

        return Task.FromResult(new VideoGrabberGetSettingsResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            Settings = descriptors
        });
    }

    /// <summary>
    /// Applies each key/value pair independently; one bad entry does not stop the rest.
    /// </summary>
    public Task<VideoGrabberResponse> SetSettingsAsync(VideoGrabberSetSettingsRequest request)
    {
        foreach (var sv in request.Values)
        {
            // The lookup is case-sensitive, so a key must match the property name exactly; unknown
            // keys are skipped silently.
            var prop = typeof(GstreamerRecorderOptions).GetProperty(sv.Key, BindingFlags.Public | BindingFlags.Instance);
            if (prop == null || !prop.CanWrite)
                continue;

            try
            {
                object value;
                var type = prop.PropertyType;

                // Parsing uses the current culture for numbers. bool.Parse accepts "true" or
                // "True". Enum.Parse is case-sensitive here and also accepts numeric strings, for
                // example "1".
                if (type == typeof(string))
                    value = sv.Value;
                else if (type == typeof(int))
                    value = int.Parse(sv.Value);
                else if (type == typeof(uint))
                    value = uint.Parse(sv.Value);
                else if (type == typeof(ulong))
                    value = ulong.Parse(sv.Value);
                else if (type == typeof(bool))
                    value = bool.Parse(sv.Value);
                else if (type.IsEnum)
                    value = Enum.Parse(type, sv.Value);
                else
                    continue;

                // A parse or set exception is swallowed for this entry only; values already set
                // earlier in the loop are kept.
                prop.SetValue(_options, value);
            }
            catch (Exception)
            {
            }
        }

        // Persist to the shared Config folder.
        PersistOptions();

        // The options are saved and success is reported even when no value was applied or saving
        // failed.
        return Task.FromResult(new VideoGrabberResponse
        {
            ApiCall = { IsSuccess = true, RequestId = request.ApiCall.Id },
            ReturnCode = (int)enmRetCodes.OK
        });
    }

    #endregion

    #region Settings persistence

    /// <summary>
    /// Loads persisted GstreamerRecorderOptions from the shared Config folder.
    /// Returns default options if the file does not exist or cannot be read.
    /// </summary>
    public static GstreamerRecorderOptions LoadPersistedOptions(ILogger? logger)
    {
        // Because it is static and needs only CONFIG_PATH, it runs without an instance of the
        // service.
        try
        {
            if (File.Exists(CONFIG_PATH))
            {
                var json = File.ReadAllText(CONFIG_PATH);
                // The default serializer settings match those used when saving, so property names
                // round-trip exactly. A file holding just "null" yields null and falls through to
                // the defaults.
                var loaded = JsonSerializer.Deserialize<GstreamerRecorderOptions>(json);
                if (loaded != null)
                {
                    logger?.LogInformation("Loaded GstreamerRecorderOptions from {Path}", CONFIG_PATH);
                    return loaded;
                }
            }
        }
        catch (Exception ex)
        {
            // Read, parse and IO errors are logged only when a logger was supplied; the caller
            // always receives a usable options object.
            logger?.LogWarning(ex, "Failed to load GstreamerRecorderOptions from {Path}, using defaults", CONFIG_PATH);
        }

        return new GstreamerRecorderOptions();
    }

    /// <summary>
    /// Writes the current options as indented JSON, creating the config folder first and
    /// overwriting any previous file.
    /// </summary>
    private void PersistOptions()
    {
        try
        {
            // CONFIG_PATH always has a parent folder, which justifies the null-forgiving operator.
            var dir = Path.GetDirectoryName(CONFIG_PATH)!;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            var json = JsonSerializer.Serialize(_options, new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(CONFIG_PATH, json);
        }
        catch (Exception ex)
        {
            // Failures are only logged, so callers of SetSettingsAsync cannot see that saving
            // failed.
            _logger.LogWarning(ex, "Failed to persist GstreamerRecorderOptions to {Path}", CONFIG_PATH);
        }
    }

    #endregion
}
