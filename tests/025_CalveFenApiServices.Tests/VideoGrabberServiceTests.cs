/*
 * Drives the video grabber service through a full recording cycle, then checks that out-of-order
 * calls come back with the grabber's return codes and that the overlay accepts text and a bitmap.
 */
using CalveFen.Api.FeatureInterfaces.Video;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace CalveFen.Api.Services.Tests;

public class VideoGrabberServiceTests
{
    /// <summary>
    /// A provider per test instance, so each test starts with a grabber that has not been
    /// initialized.
    /// </summary>
    private readonly IApiVideoGrabberService _grabber = ApiServices.Build().GetRequiredService<IApiVideoGrabberService>();

    [Fact]
    public async Task RecordCycle_FollowsTheGrabberStates()
    {
        // The calls must follow this order: init, device, live video, then recording.
        Assert.True((await _grabber.InitAsync(new VideoGrabberInitRequest())).ApiCall.IsSuccess);
        Assert.True((await _grabber.StartDeviceAsync(new VideoGrabberRequest())).ApiCall.IsSuccess);
        Assert.True((await _grabber.StartLiveVideoAsync(new VideoGrabberStartLiveRequest())).ApiCall.IsSuccess);
        Assert.True((await _grabber.StartRecordAsync(new VideoGrabberStartRecordRequest { Filename = "inspection" })).ApiCall.IsSuccess);
        Assert.True((await _grabber.PauseRecordAsync(new VideoGrabberRequest())).ApiCall.IsSuccess);

        var state = (enmGrabberStates)(await _grabber.GetStateAsync(new VideoGrabberRequest())).State;
        // HasFlag with the combined value needs all three bits set at once while paused.
        Assert.True(state.HasFlag(enmGrabberStates.Recording | enmGrabberStates.RecordingPaused | enmGrabberStates.LiveVideo));
        Assert.True((await _grabber.ResumeRecordAsync(new VideoGrabberRequest())).ApiCall.IsSuccess);
        Assert.True((await _grabber.StopRecordAsync(new VideoGrabberRequest())).ApiCall.IsSuccess);
        // After stopping, the recorded time is still reported and is above zero.
        Assert.True((await _grabber.GetRecordingTimeAsync(new VideoGrabberRequest())).RecordingTimeTicks > 0);
        Assert.False((await _grabber.GetFrameAsync(new VideoGrabberRequest())).ApiCall.IsSuccess);
    }

    [Fact]
    public async Task CallsOutOfOrder_ReturnTheGrabberErrorCode()
    {
        // Recording before init is refused as not allowed, while starting the device reports not
        // initialized.
        var record = await _grabber.StartRecordAsync(new VideoGrabberStartRecordRequest { Filename = "x.mp4" });
        var start = await _grabber.StartDeviceAsync(new VideoGrabberRequest());

        Assert.False(record.ApiCall.IsSuccess);
        Assert.Equal((int)enmRetCodes.ErrFunctionNotAllowed, record.ReturnCode);
        Assert.Equal((int)enmRetCodes.ErrNotInitialized, start.ReturnCode);
    }

    [Fact]
    public async Task Overlay_ReportsTheGridAndTakesTextAndBitmap()
    {
        var info = await _grabber.GetOverlayInfoAsync(new VideoGrabberRequest());
        var text = await _grabber.OverlayWriteTextAsync(new VideoGrabberOverlayWriteTextRequest { Col = 1, Row = 2, Text = "DN 300" });
        // BGRA uses four bytes per pixel, so a 2 by 2 bitmap takes 16 bytes.
        var bitmap = await _grabber.OverlayUpdateBitmapAsync(new VideoGrabberOverlayBitmapRequest { BgraData = new byte[2 * 2 * 4], Width = 2, Height = 2 });

        Assert.True(info.OverlayAvailable);
        // Columns times pixels per column give the 1280-pixel width.
        Assert.Equal(1280f, info.Cols * info.ColToPixel);
        Assert.True(text.ApiCall.IsSuccess && bitmap.ApiCall.IsSuccess);
    }
}
