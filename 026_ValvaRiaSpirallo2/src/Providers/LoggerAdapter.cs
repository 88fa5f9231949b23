using Microsoft.Extensions.Logging;

namespace ValvaRia.Spirallo2.Providers;

// Bridges a non-generic ILogger into a generic ILogger<T>, which is what
// JsonFileColorSchemesProvider's constructor expects.
internal sealed class LoggerAdapter<T>(ILogger source) : ILogger<T>
{
    /// <summary>
    /// Every member forwards unchanged, so the category is the source logger's, not T.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => source.BeginScope(state);
    public bool IsEnabled(LogLevel logLevel) => source.IsEnabled(logLevel);
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        => source.Log(logLevel, eventId, state, exception, formatter);
}
