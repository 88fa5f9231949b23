namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Starts GStreamer once so that video pipelines can be built afterwards.
/// </summary>
public interface IGstreamerInitializer
{
    /// <summary>
    /// Initializes GStreamer.
    /// </summary>
    Task InitializeAsync();
}
