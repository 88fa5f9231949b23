namespace LorlaRel.NDK
{
  /// <summary>
  ///   A group of the viewer's layer hierarchy: a caption, its sub-groups and its layers.
  /// </summary>
  public interface IGIS_HierarchyGroup
  {
    /// <summary>Caption shown for the group (legend).</summary>
    string Caption { get ; }

    /// <summary>Number of sub-groups.</summary>
    int GroupsCount { get ; }

    /// <summary>Sub-group at _index.</summary>
    IGIS_HierarchyGroup this[ int _index ] { get ; }

    /// <summary>Number of layers directly in the group.</summary>
    int LayersCount { get ; }

    /// <summary>Layer at _index.</summary>
    DRAROVEL_Layer get_Layers( int _index ) ;
  }
}
