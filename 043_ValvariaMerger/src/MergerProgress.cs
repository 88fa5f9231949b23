namespace Valvaria.Merger;

/// <summary>
/// A missing callback is replaced with one that does nothing, so Info can always be invoked without
/// a null check.
/// </summary>
public class MergerProgress(Action<string, int>? currentOperationChanged = null)
{
    public Action<string, int> Info { get; } = currentOperationChanged ?? ((_, _) => { });
}
