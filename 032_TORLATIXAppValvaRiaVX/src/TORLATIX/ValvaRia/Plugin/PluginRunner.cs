using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Runs the plugins found in the libraries of the Plugins folder beside the program (each
    /// public class with a parameterless constructor that implements IPlugin), loaded once.
    /// </summary>
    public static class PluginRunner
    {
        private static readonly Logger _logger = Logger.Get(nameof(PluginRunner));

        private static readonly Lazy<List<IPlugin>> _plugins = new Lazy<List<IPlugin>>(() => LoadPlugins(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins")));

        /// <summary>
        /// Runs the plugins that take the context: the first one for Single, every one for Multi.
        /// A failing plugin is logged and the rest still run. Returns how many ran.
        /// </summary>
        public static int RunPlugins(PluginContext context)
        {
            int ran = 0;
            foreach (IPlugin plugin in _plugins.Value.Where(p => p.CanExecute(context)))
            {
                try
                {
                    plugin.Execute(context);
                }
                catch (Exception e)
                {
                    _logger.Exception(e, plugin.GetType().FullName);
                }

                ran++;
                if (context.ExecutionType == PluginExecutionType.Single)
                    break;
            }

            return ran;
        }

        private static List<IPlugin> LoadPlugins(string directory)
        {
            var plugins = new List<IPlugin>();
            if (!Directory.Exists(directory))
                return plugins;
            foreach (string file in Directory.GetFiles(directory, "*.dll"))
            {
                try
                {
                    plugins.AddRange(Assembly.LoadFrom(file).GetExportedTypes()
                        .Where(t => typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                        .Select(t => (IPlugin)Activator.CreateInstance(t)));
                }
                catch (Exception e)
                {
                    _logger.Exception(e, file);
                }
            }

            return plugins;
        }
    }
}
