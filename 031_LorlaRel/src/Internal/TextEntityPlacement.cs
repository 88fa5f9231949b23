namespace Internal
{
    /// <summary>
    /// Placement of a text entity relative to its anchor points, as its stored number; no code names a value.
    /// </summary>
    internal enum TextEntityPlacement
    {
    }
}
