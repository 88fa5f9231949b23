/*
 * Defines a view over one entity type that pairs a projection builder with the legacy entity infos
 * supplied when the view is created. Counting and enumerating items are delegated to the context's
 * data provider, which receives the view itself.
 */
using CalveFen.Data.Interfaces;
using CalveFen.Data.ProjectionBuilder;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data;

public abstract class WCv2DataView : IWCv2DataView
{
    protected WCv2DataView(IWCv2DataContext context)
    {
        DataContext = context ?? throw new ArgumentNullException(nameof(context));
    }

    public IWCv2DataContext DataContext { get; }
}

public class WCv2DataView<T> : WCv2DataView, IWCv2DataView<T> where T : class, IWCv2DataEntity, new()
{
    private readonly List<LegacyEntityDataInfo> _legacyEntityDataInfos;

    public DataProjectionBuilder<T> ProjectionBuilder { get; } = new();

    public WCv2DataView(IWCv2DataContext context, List<LegacyEntityDataInfo> legacyEntityDataInfos)
        : base(context)
    {
        _legacyEntityDataInfos = legacyEntityDataInfos ?? throw new ArgumentNullException(nameof(legacyEntityDataInfos));
    }

    public List<LegacyEntityDataInfo> GetLegacyEntityInfos()
    {
        // The filter compares Name with case sensitivity; ProjectionBuilder names take the type's
        // casing only after its Build has run.
        return _legacyEntityDataInfos
            .Where(t => ProjectionBuilder.PropertyNames.Contains(t.Name)).ToList();
    }

    public int GetItemsCount()
    {
        return DataContext.DataProvider.GetViewItemsCount(this);
    }

    public IAsyncEnumerable<T> GetItemsAsync()
    {
        return DataContext.DataProvider.GetViewItemsAsync(this);
    }
}
