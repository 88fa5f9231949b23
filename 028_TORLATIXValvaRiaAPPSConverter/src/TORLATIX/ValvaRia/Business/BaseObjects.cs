namespace TORLATIX.ValvaRia.Business
{
  public static class BaseObjects
  {
    /// <summary>True for an object that is there (not null).</summary>
    public static bool IsValid(object value) => value != null;
  }
}
