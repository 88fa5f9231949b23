/*
 * Registers the API's project, standards repository, device and video grabber services in a
 * dependency injection container. The three API services and the video grabber service are
 * singletons. The recorder options object is also a singleton, loaded once from persisted settings
 * the first time it is resolved. Each request for IBasicVideoGrabber builds a new
 * GstreamerRecorder over that one shared options instance.
 */
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.VideoInterfaces;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Video;
using CalveFen.Api.Services.Standards;

namespace CalveFen.Api.Services;

public static class ApiServiceExtension
{
    public static IServiceCollection AddApiServices(this IServiceCollection services)
    {
        services.AddSingleton<IApiProjectService, ProjectServices>();
        services.AddSingleton<IApiStandardsRepositoryService, StandardsRepositoryService>();
        services.AddSingleton<IApiDeviceService, DeviceService>();

        // GstreamerRecorderOptions: singleton
        services.AddSingleton<GstreamerRecorderOptions>(sp =>
        {
            // GetService yields null rather than throwing when no such logger is registered, so
            // LoadPersistedOptions may receive null.
            var logger = sp.GetService<Microsoft.Extensions.Logging.ILogger<VideoGrabberServiceImpl>>();
            return VideoGrabberServiceImpl.LoadPersistedOptions(logger);
        });

        // Video grabber factory: transient
        services.AddTransient<IBasicVideoGrabber>(sp =>
        {
            var options = sp.GetRequiredService<GstreamerRecorderOptions>();
            // The recorder logs through the TORLATIX logger under the Api component rather than
            // through the container's ILogger.
            var internalLogger = TORLATIX.Core.Logs.Logger.Get<GstreamerRecorder>(TORLATIX.Core.Logs.VXComponent.Api);
            return new GstreamerRecorder(options, internalLogger);
        });

        // Video grabber service: singleton
        services.AddSingleton<IApiVideoGrabberService, VideoGrabberServiceImpl>();

        return services;
    }
}
