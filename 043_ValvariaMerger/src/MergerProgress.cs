namespace Valvaria.Merger;

/// <summary>
/// A missing callback is replaced with one that does nothing, so Info can always be invoked without
/// a null check.
/// </summary>
public class MergerProgress(Action<string, int>? currentOperationChanged = null)
{
    /// <summary>
    /// Reports the current operation and the overall progress in percent.
    /// </summary>
    public delegate void ProgressInfo(string text, int progress);

    public ProgressInfo Info { get; } = currentOperationChanged is null ? (_, _) => { } : (text, progress) => currentOperationChanged(text, progress);
}
