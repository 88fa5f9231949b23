/*
 * Runs GstreamerRecorder.PreInitialize with options read once from IOptions in the constructor, on
 * a thread-pool task, so callers can await it.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2.Features;

public class GstreamerInitializer : IGstreamerInitializer
{
    private readonly GstreamerRecorderOptions _options;

    public GstreamerInitializer(IOptions<GstreamerRecorderOptions> options)
    {
        _options = options.Value;
    }

    public Task InitializeAsync()
    {
        return Task.Run(() => GstreamerRecorder.PreInitialize(_options));
    }
}
