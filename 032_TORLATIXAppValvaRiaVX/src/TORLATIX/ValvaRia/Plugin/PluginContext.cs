namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>One run of the plugins: the data they get (e.g. PluginModelSaveProjectData) and how many run.</summary>
    public class PluginContext
    {
        public PluginContext(object model, PluginExecutionType executionType)
        {
            Model = model;
            ExecutionType = executionType;
        }

        public object Model { get; }

        public PluginExecutionType ExecutionType { get; }
    }
}
