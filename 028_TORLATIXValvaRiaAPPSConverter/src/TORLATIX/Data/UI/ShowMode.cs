namespace TORLATIX.Data.UI
{
  /// <summary>How the connection dialog opens: with the given connection preset, or empty.</summary>
  public enum ShowMode
  {
    Presetting,
    Empty
  }

  /// <summary>
  /// Where a preset comes from and goes to: nowhere (None) or the connection stored in the
  /// settings section of the dialog (Class), which is updated on OK.
  /// </summary>
  public enum PresetMode
  {
    None,
    Class
  }

  public delegate void DatabaseTypeChangedHandler(object sender, DatabaseType databaseType);

  public delegate void ServerOrPathChangedHandler(object sender, string pathIn, out string pathOut);
}
