namespace Internal
{
    /// <summary>
    /// Kind of a mesh vertex, as its stored number; no code names a value.
    /// </summary>
    internal enum MeshVertexKind
    {
    }
}
