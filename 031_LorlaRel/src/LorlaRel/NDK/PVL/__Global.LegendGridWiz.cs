namespace LorlaRel.NDK.PVL {
  public static partial class __Global {
    // Built with DRAROVEL_PvlControlLegendGridWiz (moved here out of __Global.cs).
    public static DRAROVEL_PvlControlLegendGridWiz GIS_ControlLegendGridWiz;
  }
}
