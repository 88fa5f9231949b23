using LorlaRel.NDK;

namespace Internal
{
    /// <summary>
    /// Pen resolved from an entity's style: width in whole units, pen style and colour.
    /// </summary>
    internal struct wrI
    {
        public System.Int32 uZAF;
        public DRAROVEL_PenStyle QZAm;
        public DRAROVEL_Color DZAb;
    }
}
