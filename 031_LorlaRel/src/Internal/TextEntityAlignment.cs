namespace Internal
{
    /// <summary>
    /// Horizontal alignment of a text entity, as its stored number; no code names a value.
    /// </summary>
    internal enum TextEntityAlignment
    {
    }
}
