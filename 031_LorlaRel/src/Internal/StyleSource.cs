namespace Internal
{
    /// <summary>
    /// Where an entity setting takes its value from: its own value, the drawing's colour table,
    /// the enclosing block, or the entity's texture.
    /// </summary>
    internal enum StyleSource
    {
        Explicit,
        ByIndex,
        ByParent,
        ByTexture
    }
}
