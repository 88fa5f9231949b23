using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Loader;

namespace ValvaRia.Spirallo2
{
    internal class Spirallo2AssemblyLoadContext : AssemblyLoadContext
    {
        /// <summary>
        /// Static, so each new load context overwrites the logger for all instances; it may be null
        /// when logging is not set up.
        /// </summary>
        private static ILogger<Spirallo2AssemblyLoadContext> _logger = null!;
        /// <summary>
        /// Lets the load context be created before the service provider is ready, where resolving
        /// the logger throws InvalidOperationException.
        /// </summary>
        private static ILogger<Spirallo2AssemblyLoadContext>? GetLoggerSafe()
        {
            try
            {
                return Program.ServiceProvider.GetService<ILogger<Spirallo2AssemblyLoadContext>>();
            }
            catch (InvalidOperationException)
            {
                // Logging not configured yet
                return null;
            }
        }

        private string _assembliesPath;

        public Spirallo2AssemblyLoadContext(string assembliesPath)
        {
            // The null-forgiving operator hides a possible null here; callers must use the
            // null-conditional call, as the log line below does.
            _logger = GetLoggerSafe()!;
            _assembliesPath = assembliesPath;
        }

        /// <summary>
        /// Public entry point so the resolver can reach the protected LoadUnmanagedDll override,
        /// and each request is logged first.
        /// </summary>
        public nint LoadUnmanagedDllFromName(string unmanagedDllName)
        {
            _logger?.LogInformation($"Assembly loading: {unmanagedDllName}");
            return LoadUnmanagedDll(unmanagedDllName);
        }

        /// <summary>
        /// Loads an unmanaged DLL from the path specified in the constructor.
        /// A 64-bit process tries the x64 paths first; a 32-bit process tries the x86 paths after the root paths.
        /// </summary>
        /// <param name="unmanagedDllName">Name of the unmanaged DLL to load</param>
        /// <returns>Handle to the loaded DLL, or IntPtr.Zero if loading failed</returns>
        protected override nint LoadUnmanagedDll(string unmanagedDllName)
        {
            // Determine architecture-specific subdirectory
            var is64Bit = Environment.Is64BitProcess;

            // Try the name as given and, without an extension, also with ".dll"
            var dllNames = unmanagedDllName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)
                ? new[] { unmanagedDllName }
                : new[] { unmanagedDllName, unmanagedDllName + ".dll" };

            // Build list of paths to try
            var pathsToTry = new List<string>();

            // For every name variant the order is: architecture folder first on 64-bit, then the
            // root folders, and the x86 folders last on 32-bit. For "foo" on 64-bit this gives
            // eight candidates.
            foreach (var dllName in dllNames)
            {
                if (is64Bit)
                {
                    pathsToTry.Add(Path.Combine(_assembliesPath, "net8.0-windows", "x64", dllName));
                    pathsToTry.Add(Path.Combine(_assembliesPath, "x64", dllName));
                }
                pathsToTry.Add(Path.Combine(_assembliesPath, "net8.0-windows", dllName));
                pathsToTry.Add(Path.Combine(_assembliesPath, dllName));
                if (!is64Bit)
                {
                    pathsToTry.Add(Path.Combine(_assembliesPath, "net8.0-windows", "x86", dllName));
                    pathsToTry.Add(Path.Combine(_assembliesPath, "x86", dllName));
                }
            }

            // Try each path
            foreach (var fullPath in pathsToTry)
            {
                // Checking existence first skips paths that are not present; a file that exists
                // but fails to load just moves on to the next candidate.
                if (File.Exists(fullPath))
                {
                    try
                    {
                        var handle = LoadUnmanagedDllFromPath(fullPath);
                        if (handle != IntPtr.Zero)
                        {
                            return handle;
                        }
                    }
                    catch (Exception ex) when (ex is DllNotFoundException || ex is BadImageFormatException)
                    {
                        _logger?.LogInformation($"Assembly loading failed: {fullPath}");
                    }
                }
            }

            // Return IntPtr.Zero if not found
            return IntPtr.Zero;
        }
    }
}
