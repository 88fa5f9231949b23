#nullable enable
using System;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;

namespace TORLATIX.App.ValvaRia.VX;

/// <summary>
/// Connects the shared API layer to VX logging and translation.
/// Call Initialize() once at application start.
/// </summary>
internal class APIInitializer
{
    /// <summary>
    /// One adapter shared by all shared-API callers, tagged with the ValvaRiaApp component.
    /// </summary>
    private static readonly APILoggerAdapter _valvariaAPISharedLogger = new APILoggerAdapter(VXComponent.ValvaRiaApp);

    /// <summary>
    /// Calling this twice would subscribe the same adapter again, which could log each entry twice.
    /// </summary>
    public static void Initialize()
    {
        // Subscribe the logger wrapper to the central log provider.
        APILogProvider.Instance.Subscribe(_valvariaAPISharedLogger);

        // Route the shared library's translations through VX's translation API.
        ValvaRiaAPIShared.SetVXV1TranslationBridge(
            TORLATIX.Core.Translation.Txt,
            TORLATIX.Core.Translation.Msg,
            TORLATIX.Core.Translation.Tip);
    }
}
