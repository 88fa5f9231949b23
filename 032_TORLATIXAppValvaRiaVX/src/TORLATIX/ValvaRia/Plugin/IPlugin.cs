namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>A plugin of the program, found in a library of the Plugins folder beside it.</summary>
    public interface IPlugin
    {
        /// <summary>True when the plugin works on this context's data.</summary>
        bool CanExecute(PluginContext context);

        void Execute(PluginContext context);
    }
}
