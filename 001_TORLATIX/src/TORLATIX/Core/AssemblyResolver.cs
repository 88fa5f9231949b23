using System;
using System.IO;
using System.Reflection;

namespace TORLATIX.Core;

/// <summary>
/// Finds assemblies the runtime cannot: hooks AppDomain.AssemblyResolve on creation and asks the
/// program's subclass where to look. The base looks nowhere; the subclass names its paths.
/// </summary>
public abstract class AssemblyResolver
{
	protected AssemblyResolver()
	{
		AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
	}

	private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		var name = new AssemblyName(args.Name).Name;
		if (string.IsNullOrEmpty(name) || !ShouldResolveAssembly(name))
			return null;
		foreach (var loaded in AppDomain.CurrentDomain.GetAssemblies())
		{
			if (string.Equals(loaded.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
				return loaded;
		}
		return LoadFromApplicationSpecifiedPaths(name);
	}

	/// <summary>
	/// Whether the named assembly is looked up at all.
	/// </summary>
	protected virtual bool ShouldResolveAssembly(string assemblyName) => true;

	/// <summary>
	/// Loads the named assembly from the program's own folders, or returns null.
	/// </summary>
	protected abstract Assembly LoadFromApplicationSpecifiedPaths(string assemblyName);

	/// <summary>
	/// The Assemblies folder beside the program.
	/// </summary>
	protected string GetAssembliesPath() => Path.Combine(VXRootPathsProvider.ApplicationRootPath, "Assemblies");

	/// <summary>
	/// The assembly at the path, or null when the file is missing or does not load.
	/// </summary>
	protected Assembly LoadAssembly(string assemblyPath)
	{
		if (!File.Exists(assemblyPath))
			return null;
		try
		{
			return Assembly.LoadFrom(assemblyPath);
		}
		catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException || ex is IOException)
		{
			return null;
		}
	}
}
