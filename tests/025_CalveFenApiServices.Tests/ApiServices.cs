/*
 * Builds a service provider the way the server wires it, over a documents folder made once per
 * test process by copying the output's Common tree into a fresh temp directory.
 */
using CalveFen.Api.DataServices;
using CalveFen.Api.LegacyServices;
using Microsoft.Extensions.DependencyInjection;
using TORLATIX.Core;

namespace CalveFen.Api.Services.Tests;

/// <summary>
/// The services as the server joins them, over one documents root per test run seeded with the
/// shipped Common/ files.
/// </summary>
public static class ApiServices
{
    /// <summary>
    /// Lazy makes the copy happen once; every provider built in the run shares this folder and its
    /// files.
    /// </summary>
    private static readonly Lazy<string> DocumentsRoot = new(() =>
    {
        string root = Directory.CreateTempSubdirectory("vx-docs-").FullName;
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Common"), "*", SearchOption.AllDirectories))
        {
            // The path is taken relative to the output folder, so files keep their Common/ prefix
            // under the new root.
            string target = Path.Combine(root, Path.GetRelativePath(AppContext.BaseDirectory, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target);
        }
        return root;
    });

    public static string Documents => DocumentsRoot.Value;

    public static ServiceProvider Build(IApiDeviceProvider? deviceProvider = null)
    {
        // Set on every Build, before registration, so each provider resolves its paths against the
        // shared root.
        VXRootPathsProvider.DocumentsRootPath = DocumentsRoot.Value;
        var services = new ServiceCollection().AddLogging();
        services.AddValvaRiaLegacyApiServices();
        services.AddDataApiServices();
        services.AddApiServices();
        if (deviceProvider != null)
            services.AddSingleton(deviceProvider);
        return services.BuildServiceProvider();
    }
}
