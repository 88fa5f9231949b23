using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
  public partial class DRAROVEL_ControlLegend
  {
    internal DRAROVEL_ControlLegendOption options = DRAROVEL_ControlLegendOption.AllowActive ;

    /// <summary>What the user may do in the legend and what it lists (ShowSubLayers: sublayers too, also when printed).</summary>
    public DRAROVEL_ControlLegendOption Options
    {
      get { return options ; }
      set { options = value ; Fill() ; }
    }

    /// <summary>False when the layer's entry is collapsed (the printout then shows its caption only).</summary>
    public bool IsExpanded( DRAROVEL_Layer _layer )
    {
      foreach ( TreeNode n in tree.Nodes )
        if ( n.Tag == _layer )
          return n.Nodes.Count == 0 || n.IsExpanded ;
      return true ;
    }

    /// <summary>The legend lists no groups as entries of their own: a group is always expanded.</summary>
    public bool IsExpanded( IGIS_HierarchyGroup _group )
    {
      return true ;
    }
  }
}
