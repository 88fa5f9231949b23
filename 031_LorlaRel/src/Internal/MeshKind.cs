namespace Internal
{
    /// <summary>
    /// Kind of a mesh entity, as its stored number; no code names a value.
    /// </summary>
    internal enum MeshKind
    {
    }
}
