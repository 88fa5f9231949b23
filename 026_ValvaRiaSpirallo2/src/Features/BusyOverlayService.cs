/*
 * Shows and hides a busy splash through the DevExpress SplashScreenManager, passing the message
 * both through a static field on the splash form and as a SetMessage command. Show hides any open
 * splash first. The RunWithOverlayAsync overloads wrap an awaited action between Show and Hide.
 * The static helpers pick a dark or light animated GIF from embedded resources by the brightness
 * of the current skin's form color, and they close the splash while logging errors instead of
 * throwing.
 */
using Microsoft.Extensions.Logging;
using System.Drawing;
using System.Reflection;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Views;

namespace ValvaRia.Spirallo2.Features;

public sealed class BusyOverlayService : IBusyOverlayService, IDisposable
{
    private readonly ILogger<BusyOverlayService> _logger;
    /// <summary>
    /// Serializes Show and Hide on this instance. The lock is reentrant for the same thread, which
    /// is what lets Show call Hide while it already holds the lock.
    /// </summary>
    private readonly object _lock = new();

    public BusyOverlayService(ILogger<BusyOverlayService> logger)
    {
        _logger = logger;
    }

    public void Show(System.Windows.Forms.Form owner, string message = "Loading, please wait...")
    {
        lock (_lock)
        {
            // Closes any splash left open by an earlier Show, so each Show starts with no splash
            // visible.
            Hide();

            _logger.LogDebug("Showing busy overlay: {Message}", message);

            // The message sits in the static only for the duration of the ShowForm call and is
            // cleared right after, so it does not stay set for later splash forms.
            BusySplashForm.InitialMessage = message;
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(BusySplashForm));
            BusySplashForm.InitialMessage = null;

            try
            {
                // Sends the same message as a command to the running splash. A failure here is
                // logged and swallowed, so Show does not throw on this step.
                DevExpress.XtraSplashScreen.SplashScreenManager.Default?.SendCommand(
                    BusySplashCommand.SetMessage, message);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "SendCommand failed — splash may already be closing");
            }
        }
    }

    public void Hide()

    {
        lock (_lock)
        {
            _logger.LogDebug("Hiding busy overlay");
            CloseSplashScreen(_logger);
        }
    }

    public async Task RunWithOverlayAsync(
        System.Windows.Forms.Form owner,
        Func<Task> action,
        string message = "Loading, please wait...")
    {
        Show(owner, message);
        // The finally block closes the overlay whether the action completes, throws or is
        // cancelled. The exception still reaches the caller.
        try
        {
            await action();
        }
        finally
        {
            Hide();
        }
    }

    public async Task<T> RunWithOverlayAsync<T>(
        System.Windows.Forms.Form owner,
        Func<Task<T>> action,
        string message = "Loading, please wait...")
    {
        Show(owner, message);
        try
        {
            // Same wrapping as the non-generic overload: Hide runs before the returned task
            // completes with the action's result.
            return await action();
        }
        finally
        {
            Hide();
        }
    }

    public void Dispose()
    {
        Hide();
    }

    /// <summary>
    /// Loads the busy animation image from embedded resources, selecting dark/light based on theme.
    /// </summary>
    internal static Image? LoadBusyAnimationImage(bool? forceDark = null, ILogger? logger = null)
    {
        // An explicit forceDark wins, and the skin is inspected only when it is null.
        bool isDark = forceDark ?? IsDarkTheme(logger);
        string resourceName = isDark
            ? "ValvaRia.Spirallo2.Resources.busy_animation_dark.gif"
            : "ValvaRia.Spirallo2.Resources.busy_animation.gif";

        Assembly assembly = Assembly.GetExecutingAssembly();
        using var stream = assembly.GetManifestResourceStream(resourceName);
        if (stream is null)
        {
            // If the chosen resource is missing, the light GIF is tried instead. When the light
            // one was requested and is missing, this looks it up again, finds nothing and returns
            // null.
            using var fallbackStream = assembly.GetManifestResourceStream("ValvaRia.Spirallo2.Resources.busy_animation.gif");
            if (fallbackStream is null)
            {
                logger?.LogWarning("Busy animation resource not found: {ResourceName}", resourceName);
                return null;
            }

            // Copy to a standalone MemoryStream to avoid dangling-reference errors
            // when drawing a GIF inside a DevExpress SplashScreen.

            var ms = new MemoryStream();
            // The resource stream is disposed by its using when this method returns, while an
            // Image made by Image.FromStream keeps reading its source stream. The bytes are
            // therefore copied into a MemoryStream that is not disposed here and stays with the
            // returned image.
            fallbackStream.CopyTo(ms);
            ms.Position = 0;
            return Image.FromStream(ms);
        }

        // Copy to a standalone MemoryStream to avoid dangling-reference errors
        // when drawing a GIF inside a DevExpress SplashScreen.
        var ms1 = new MemoryStream();
        // Same copy as in the fallback branch: ms1 stays open for the lifetime of the returned
        // Image.
        stream.CopyTo(ms1);
        ms1.Position = 0;
        return Image.FromStream(ms1);
    }

    /// <summary>
    /// Detects whether the currently active DevExpress skin or WinForms theme is dark.
    /// </summary>
    internal static bool IsDarkTheme(ILogger? logger = null)
    {
        try
        {
            var skin = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default)?[DevExpress.Skins.CommonSkins.SkinForm];
            if (skin is not null)
            {
                Color bg = skin.Color.BackColor;
                // GetBrightness is HSL lightness, (max+min)/2 of the RGB channels scaled to 0–1. A
                // back color of 45,45,48 gives about 0.18 and counts as dark, while white gives
                // 1.0 and counts as light.
                return bg.GetBrightness() < 0.5f;
            }
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "Failed to detect theme, falling back to light");
        }
        // Reached when the skin lookup returns null or throws, so light is the default result.
        return false;
    }

    /// <summary>
    /// Closes the DevExpress splash screen if one is currently visible.
    /// </summary>
    internal static void CloseSplashScreen(ILogger? logger = null)
    {
        try
        {
            // Comparing with true makes a null Default manager count as nothing to close.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default?.IsSplashFormVisible == true)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "Failed to close splash screen");
        }
    }
}
