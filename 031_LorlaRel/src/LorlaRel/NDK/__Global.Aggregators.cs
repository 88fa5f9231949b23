namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>Registered dynamic aggregator classes by name; created on first use.</summary>
    internal static LorlaRel.RTL.TDictionary<string, DRAROVEL_DynamicAggregatorAbstract.MetaClass> Xc2 ;

    /// <summary>Sorted names of Xc2, rebuilt when read after a registration.</summary>
    internal static LorlaRel.RTL.TStringList Tci ;
  }
}
