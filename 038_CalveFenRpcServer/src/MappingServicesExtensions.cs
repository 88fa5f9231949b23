/*
 * Wires up the RPC server's services. AddValvaRiaServices puts the API service sets, the device
 * provider, and the heartbeat tracker, service, settings and timeout watcher into the container.
 * MapValvaRiaServices then exposes each listed interface as a code-first gRPC endpoint. The device
 * provider comes from a factory that creates the MQTT device, runs PreInit and then Init, and
 * registers the device only when both succeed.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using CalveFen.Api.FeatureInterfaces.Video;

using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.LegacyServices;
using CalveFen.Api.DataServices;
using CalveFen.Api.Services;
using CalveFen.Rpc.Common;
using ValvaRia.VideoInterfaces;

namespace CalveFen.Rpc.Server;

public static class MappingServicesExtensions
{
    /// <summary>
    /// Maps the gRPC services for Valvaria.
    /// </summary>
    /// <typeparam name="T">type of IEndpointRouteBuilder</typeparam>
    /// <param name="endpointRouteBuilder">Router Builder</param>
    /// <returns></returns>
    public static T MapValvaRiaServices<T>(this T endpointRouteBuilder) where T : IEndpointRouteBuilder
    {
        // Each interface is mapped as a code-first gRPC service resolved from the container, so
        // each needs a registration in AddValvaRiaServices.
        endpointRouteBuilder.MapGrpcService<IApiDatabaseService>();
        endpointRouteBuilder.MapGrpcService<IApiDataService>();
        endpointRouteBuilder.MapGrpcService<IApiDatabaseReaderService>();
        endpointRouteBuilder.MapGrpcService<IApiDatabaseWriterService>();
        endpointRouteBuilder.MapGrpcService<IApiDatabaseSchemaService>();
        endpointRouteBuilder.MapGrpcService<IApiProjectService>();
        endpointRouteBuilder.MapGrpcService<IApiStandardsRepositoryService>();
        endpointRouteBuilder.MapGrpcService<IApiDeviceService>();
        endpointRouteBuilder.MapGrpcService<IApiVideoGrabberService>();
        // Clients keep the server alive through this endpoint; without calls to it, the timeout
        // service stops the host.
        endpointRouteBuilder.MapGrpcService<IHeartbeatService>();

        return endpointRouteBuilder;
    }

    public static IServiceCollection AddValvaRiaServices(this IServiceCollection services)
    {
        //CalveFen.Api.LegacyServices.LegacyApiServicesExtensions
        services.AddValvaRiaLegacyApiServices();
        //CalveFen.Api.DataServices.DataApiServiceExtensions
        services.AddDataApiServices();
        //CalveFen.Api.Services.ApiServiceExtension        
        services.AddApiServices();
        //Device Service Extensions (Custom)
        services.AddDeviceServices();
        // There must be one shared tracker: the heartbeat service writes it and the hosted timeout
        // service reads it.
        services.AddSingleton<HeartbeatTracker>();
        services.AddSingleton<IHeartbeatService, HeartbeatService>();
        // ValidateOnStart makes an out-of-range Heartbeat value fail host startup rather than the
        // first read of the options.
        services.AddOptions<HeartbeatSettings>()
            .BindConfiguration(HeartbeatSettings.SECTION_NAME)
            .ValidateDataAnnotations()
            .ValidateOnStart();
        services.AddHostedService<HeartbeatTimeoutHostedService>();
        return services;
    }

    /// <summary>
    /// Device Service Extensions (Custom)
    /// </summary>
    /// <param name="services"></param>
    /// <returns></returns>
    private static IServiceCollection AddDeviceServices(this IServiceCollection services)
    {
        // The factory runs when IApiDeviceProvider is first resolved, so the device is created and
        // initialised at that point, once for the process.
        services.AddSingleton<CalveFen.Api.Services.IApiDeviceProvider>(provider =>
        {
            var adapter = new CalveFen.Rpc.Server.DeviceProviderAdapter();

            // Configured from the "Mqtt" section (as in 026), else with a default configuration.
            var mqttDevice = new TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT(provider.GetRequiredService<Microsoft.Extensions.Configuration.IConfiguration>().GetSection("Mqtt").Get<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT.MqttConfiguration>() ?? new TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT.MqttConfiguration());
            var preRes = mqttDevice.PreInit();
            // Init runs only after PreInit returns NoError. If either step fails, the adapter is
            // still returned but holds no device, so every device call throws
            // KeyNotFoundException.
            if (preRes == ValvaRia.VideoInterfaces.ReturnCodes.NoError)
            {
                var initRes = mqttDevice.Init();
                if (initRes == ValvaRia.VideoInterfaces.ReturnCodes.NoError)
                {
                    // Clients pass this name as deviceName, and the lookup ignores letter case.
                    adapter.RegisterDevice("CustomMQTT", mqttDevice);
                }
            }

            return adapter;
        });
        return services;
    }
}
