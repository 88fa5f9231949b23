using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;

namespace CalveFen.Data;

/// <summary>
/// Builds data sets and views; each data set is given this factory so it can create its views
/// through it.
/// </summary>
public class WCv2DataFactory : IWCv2DataFactory
{
    public IWCv2DataSet<T> CreateDataSet<T>(IWCv2DataContext context) where T : class, Model.Interfaces.IWCv2DataEntity, new()
    {
        // Currently simple construction, but this is the single place to change
        // if we need to create context, configure paging, etc.
        return new WCv2DataSet<T>(context, this);
    }

    /// <summary>
    /// The list is stored as given; the view filters it by the projection's property names whenever
    /// it is asked for them.
    /// </summary>
    public IWCv2DataView<T> CreateDataView<T>(IWCv2DataContext context, List<LegacyEntityDataInfo> legacyEntityDataInfos) where T : class, Model.Interfaces.IWCv2DataEntity, new()
    {
        return new WCv2DataView<T>(context, legacyEntityDataInfos);
    }
}
