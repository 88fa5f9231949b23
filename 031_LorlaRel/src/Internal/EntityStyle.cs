namespace Internal
{
    /// <summary>
    /// Style settings of an entity or texture: colour, width and pen style, each with its own
    /// mode.
    /// </summary>
    internal struct EntityStyle
    {
        public ColorSpec Color;
        public WidthSpec Width;
        public PenSpec Pen;
    }
}
