namespace LorlaRel.NDK
{
    /// <summary>
    ///   The layer hierarchy of a viewer (legend groups).
    /// </summary>
    public interface IGIS_HierarchyManager
    {
        /// <summary>Number of top groups.</summary>
        int GroupsCount { get; }

        /// <summary>Top group at _index.</summary>
        IGIS_HierarchyGroup this[ int _index ] { get; }
    }
}
