namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>How many of the plugins that take a context run: the first one, or every one.</summary>
    public enum PluginExecutionType
    {
        Single,
        Multi,
    }
}
