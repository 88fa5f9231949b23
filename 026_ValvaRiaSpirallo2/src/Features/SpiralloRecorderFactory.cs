using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Creates the <see cref="ISpiralloRecorder"/> used for a measurement session:
/// a <see cref="TofSpiralloRecorder"/> for ToF mode, otherwise a <see cref="VxZmqVideoRecorder"/>
/// for the HDMI path or an <see cref="EthernetVideoSpiralloRecorder"/> for Ethernet video recording
/// (warmed grabber when available, a freshly acquired grabber otherwise).
/// The caller owns the returned recorder and must dispose it once recording ends; when the
/// recorder reuses the warmed grabber, that grabber stays owned by the
/// <see cref="IVideoGrabberProvider"/>.
/// </summary>
public class SpiralloRecorderFactory : ISpiralloRecorderFactory
{
    private readonly IVideoGrabberFactory _videoGrabberFactory;
    private readonly IVideoGrabberProvider _videoGrabberProvider;
    private readonly ISpiralloMqttHandler _mqttHandler;
    private readonly ITofDataFileWriter _tofDataFileWriter;
    private readonly IVxDataProvider _vxDataProvider;
    private readonly SpiralloSettings _settings;
    private readonly ILogger<TofSpiralloRecorder>? _tofRecorderLogger;
    private readonly ILogger<EthernetVideoSpiralloRecorder>? _ethernetRecorderLogger;

    public SpiralloRecorderFactory(
        IVideoGrabberFactory videoGrabberFactory,
        IVideoGrabberProvider videoGrabberProvider,
        ISpiralloMqttHandler mqttHandler,
        ITofDataFileWriter tofDataFileWriter,
        SpiralloSettings settings,
        IVxDataProvider vxDataProvider,
        ILogger<TofSpiralloRecorder>? tofRecorderLogger = null,
        ILogger<EthernetVideoSpiralloRecorder>? ethernetRecorderLogger = null)
    {
        _videoGrabberFactory = videoGrabberFactory;
        _videoGrabberProvider = videoGrabberProvider;
        _mqttHandler = mqttHandler;
        _tofDataFileWriter = tofDataFileWriter;
        _settings = settings;
        _vxDataProvider = vxDataProvider;
        _tofRecorderLogger = tofRecorderLogger;
        _ethernetRecorderLogger = ethernetRecorderLogger;
    }

    public async Task<ISpiralloRecorder> CreateAsync(
        MeasurementMode mode,
        CancellationToken cancellationToken = default)
    {
        // ToF mode always gets the distance-data recorder, whatever the video recording setting
        // says.
        if (mode == MeasurementMode.ToF)
        {
            return new TofSpiralloRecorder(_mqttHandler, _tofDataFileWriter, _tofRecorderLogger);
        }

        // The HDMI setting overrides the grabber path entirely. No grabber is warmed, invalidated
        // or acquired.
        if (_settings.VideoRecordingHdmiOrEthernet == VideoRecordingType.Hdmi)
        {
            return new VxZmqVideoRecorder(_vxDataProvider);
        }

        // Prefer the pre-warmed grabber. A warm grabber without a known interface is discarded
        // and a fresh one is acquired through the factory instead.
        if (_videoGrabberProvider.IsWarmedUp)
        {
            if (string.IsNullOrEmpty(_videoGrabberProvider.WarmUpInterface))
            {
                // The warm grabber is invalidated here, and the code falls through to acquire a
                // fresh one below.
                _videoGrabberProvider.Invalidate();
            }
            else
            {
                return new EthernetVideoSpiralloRecorder(
                    _videoGrabberProvider.GetWarmGrabber(),
                    isPreWarmed: true,
                    _ethernetRecorderLogger);
            }
        }

        return new EthernetVideoSpiralloRecorder(
            await _videoGrabberFactory.GetVideoGrabberAsync(mode, cancellationToken),
            isPreWarmed: false,
            _ethernetRecorderLogger);
    }
}
