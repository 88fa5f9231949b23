using LorlaRel.NDK;

namespace Internal
{
    /// <summary>
    /// Pen resolved from an entity's style: width in whole units, pen style and colour.
    /// </summary>
    internal struct EntityPen
    {
        public System.Int32 Width;
        public DRAROVEL_PenStyle Style;
        public DRAROVEL_Color Color;
    }
}
