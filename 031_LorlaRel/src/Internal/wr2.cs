namespace Internal
{
    /// <summary>
    /// Style settings of an entity or texture: colour, width and pen style, each with its own
    /// mode.
    /// </summary>
    internal struct wr2
    {
        public ColorSpec QZA3;
        public WidthSpec IZA7;
        public PenSpec DZAk;
    }
}
