namespace LorlaRel.NDK
{
  /// <summary>
  ///   Range of values from Start to Stop.
  /// </summary>
  public struct DRAROVEL_MapZoneRange
  {
    public int Start ;
    public int Stop ;
  }

  /// <summary>
  ///   Map zone of a pixel layer: the source values in X are mapped onto the values in Y.
  /// </summary>
  public struct DRAROVEL_MapZone
  {
    public DRAROVEL_MapZoneRange X ;
    public DRAROVEL_MapZoneRange Y ;
  }
}
