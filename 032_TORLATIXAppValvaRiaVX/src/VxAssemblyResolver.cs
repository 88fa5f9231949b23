using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Finds assemblies the runtime cannot: a plugin referencing a library shipped with the program
	/// gets it from the program's folder or its Assemblies and Plugins folders.
	/// </summary>
	public class VxAssemblyResolver
	{
		private readonly Dictionary<string, Assembly> _resolved = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);

		public Assembly AssemblyResolve(string fullName)
		{
			var name = new AssemblyName(fullName).Name;
			lock (_resolved)
			{
				if (_resolved.TryGetValue(name, out var known))
					return known;

				var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
				if (loaded == null)
				{
					var file = GetAssembliesPath().Split(Path.PathSeparator)
						.SelectMany(folder => new[] { Path.Combine(folder, name + ".dll"), Path.Combine(folder, name + ".exe") })
						.FirstOrDefault(File.Exists);
					if (file == null)
						return null;
					loaded = Assembly.LoadFrom(file);
				}
				_resolved[name] = loaded;
				return loaded;
			}
		}

		/// <summary>
		/// The folders searched, in order, joined by the path separator.
		/// </summary>
		private string GetAssembliesPath()
		{
			var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			var folders = new[] { baseDirectory, Path.Combine(baseDirectory, "Assemblies"), Path.Combine(baseDirectory, "Plugins") };
			return string.Join(Path.PathSeparator.ToString(), folders.Where(Directory.Exists));
		}
	}
}
