// Stand-in for System.Device.Location (Windows location service): no location service exists here.
namespace System.Device.Location
{
  public enum GeoPositionStatus { Ready, Initializing, NoData, Disabled }

  public class GeoCoordinate
  {
    public static readonly GeoCoordinate Unknown = new GeoCoordinate();
    public bool IsUnknown => double.IsNaN( Latitude ) || double.IsNaN( Longitude );
    public double Latitude { get; set; } = double.NaN;
    public double Longitude { get; set; } = double.NaN;
    public double Altitude { get; set; } = double.NaN;
    public double HorizontalAccuracy { get; set; } = double.NaN;
    public double VerticalAccuracy { get; set; } = double.NaN;
    public double Speed { get; set; } = double.NaN;
    public double Course { get; set; } = double.NaN;
  }

  public class GeoPosition<T>
  {
    public GeoPosition( DateTimeOffset timestamp, T position ) { Timestamp = timestamp; Location = position; }
    public DateTimeOffset Timestamp { get; }
    public T Location { get; }
  }

  /// <summary>The location watcher: without a location service it never starts and reports Disabled.</summary>
  public class GeoCoordinateWatcher : IDisposable
  {
    public GeoPositionStatus Status { get; private set; } = GeoPositionStatus.NoData;
    public GeoPosition<GeoCoordinate> Position { get; } = new GeoPosition<GeoCoordinate>( DateTimeOffset.MinValue, GeoCoordinate.Unknown );
    /// <summary>
    /// This always fails and reports Disabled, while the Windows watcher can start and moves to
    /// Initializing, then Ready.
    /// </summary>
    public bool TryStart( bool suppressPermissionPrompt, TimeSpan timeout ) { Status = GeoPositionStatus.Disabled; return false; }
    public void Start() => TryStart( false, TimeSpan.Zero );
    public void Stop() { Status = GeoPositionStatus.Disabled; }
    public void Dispose() => Stop();
  }
}
