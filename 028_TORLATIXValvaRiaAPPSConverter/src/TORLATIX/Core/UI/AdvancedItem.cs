namespace TORLATIX.Core.UI
{
  /// <summary>
  /// An entry of an AdvancedCombo: the texts of its columns (the first is shown) and its value.
  /// </summary>
  public class AdvancedItem
  {
    public AdvancedItem(string[] displays, object value)
    {
      Displays = displays ?? new string[0];
      Value = value;
    }

    public string[] Displays { get; }

    public string Display => Displays.Length > 0 ? Displays[0] : string.Empty;

    public object Value { get; }

    public override string ToString() => Display;
  }
}
