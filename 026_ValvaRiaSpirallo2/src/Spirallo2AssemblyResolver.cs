using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ValvaRia.Spirallo2
{
    /// <summary>
    /// Assembly resolver that resolves assemblies by falling back to the file system.
    /// </summary>
    internal class Spirallo2AssemblyResolver : TORLATIX.Core.AssemblyResolver
    {
        // This constant is used to skip the 'fake' assembly named '35a7b7f4-69fd-4815-aa76-6e9dba1a6fad'.
        // The fake assembly is likely created by the EyeShot.Control library.
        private const string eyeshotFakeAssemblyName = "35a7b7f4-69fd-4815-aa76-6e9dba1a6fad";

        /// <summary>
        /// Returns whether the assembly should be resolved.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly to resolve.</param>
        /// <returns><c>true</c> if the assembly should be resolved, <c>false</c> otherwise.</returns>
        protected override bool ShouldResolveAssembly(string assemblyName)
        {
            // Returning false stops the fake assembly from being looked up at all, since no file
            // for it will ever be found.
            return !assemblyName.Contains(eyeshotFakeAssemblyName);
        }

        /// <summary>
        /// This method attempts to load an assembly by its name from a specified set of file system paths.
        /// </summary>
        /// <param name="assemblyName">The name of the assembly (without extension). The method will try to load assemblies
        /// with names that combine this base name with common extensions like .dll or .exe.</param>
        /// <returns>
        /// An <see cref="Assembly"/> instance representing the loaded assembly if found at one of the defined paths, or
        /// <see langword="null"/> if no matching assembly file is found or loading fails.
        /// </returns>
        protected override Assembly? LoadFromApplicationSpecifiedPaths(string assemblyName)
        {
            var is64Bit = Environment.Is64BitProcess;
            // Managed lookups always start under the net8.0-windows folder, unlike native lookups,
            // which also try the bare root.
            var assembliesPath = Path.Combine(GetAssembliesPath(), "net8.0-windows");

            var pathsToTry = new List<string>();

            // The search order matches the native loader: x64 first on 64-bit, then the root, then
            // x86 on 32-bit, with .dll tried before .exe in each folder.
            if (is64Bit)
            {
                pathsToTry.Add(Path.Combine(assembliesPath, "x64", assemblyName + ".dll"));
                pathsToTry.Add(Path.Combine(assembliesPath, "x64", assemblyName + ".exe"));
            }
            pathsToTry.Add(Path.Combine(assembliesPath, assemblyName + ".dll"));
            pathsToTry.Add(Path.Combine(assembliesPath, assemblyName + ".exe"));
            if (!is64Bit)
            {
                pathsToTry.Add(Path.Combine(assembliesPath, "x86", assemblyName + ".dll"));
                pathsToTry.Add(Path.Combine(assembliesPath, "x86", assemblyName + ".exe"));
            }

            foreach (var assemblyPath in pathsToTry)
            {
                // A null result means the path was missing or failed to load, so the search goes
                // on; the first assembly that loads wins.
                var assembly = LoadAssembly(assemblyPath);
                if (assembly != null)
                {
                    return assembly;
                }
            }

            return null;
        }

#if NETCOREAPP // AssemblyLoadContext does not exist on net48
        internal nint LoadUnmanagedAssembly(string name)
        {
            // Makes a new load context on every call, and that context replaces the shared static
            // logger.
            var context = new Spirallo2AssemblyLoadContext(GetAssembliesPath());
            return context.LoadUnmanagedDllFromName(name);
        }
#endif
    }
}
