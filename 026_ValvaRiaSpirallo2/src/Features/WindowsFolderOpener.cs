/*
 * Opens a folder in the desktop file manager on a thread-pool task, using xdg-open on Unix and
 * explorer.exe elsewhere. Blank or nonexistent paths and start failures are only logged through
 * the optional logger, so the returned task does not fault for them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Opens a folder in Windows Explorer.
    /// </summary>
    public class WindowsFolderOpener : IFolderOpener
    {
        private readonly ILogger<WindowsFolderOpener> _logger;

        public WindowsFolderOpener(ILogger<WindowsFolderOpener> logger = null)
        {
            _logger = logger;
        }

        /// <summary>
        /// Opens the specified folder path in Windows Explorer.
        /// </summary>
        public Task OpenFolderAsync(string folderPath)
        {
            // The checks and the launch all run inside Task.Run, so the caller is not blocked.
            return Task.Run(() =>
            {
                if (string.IsNullOrWhiteSpace(folderPath))
                {
                    _logger?.LogWarning("Cannot open folder: path is null or empty");
                    return;
                }

                if (!Directory.Exists(folderPath))
                {
                    _logger?.LogWarning("Cannot open folder: path does not exist: {FolderPath}", folderPath);
                    return;
                }

                try
                {
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer.exe",
                        UseShellExecute = false
                    };
                    // ArgumentList passes the path as a single argument, so spaces in it need no
                    // manual quoting.
                    startInfo.ArgumentList.Add(folderPath);

                    // The started process is not waited on; the task completes once the launch
                    // call returns.
                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to open folder: {FolderPath}", folderPath);
                }
            });
        }
    }
}
