/*
 * Says where a pen style comes from. A mode-only spec holds Solid until ResolvePen replaces it,
 * and a spec built from a given style is Explicit.
 */
using LorlaRel.NDK;

namespace Internal
{
    internal struct PenSpec
    {
        public DRAROVEL_PenStyle PenStyle;
        public StyleSource Mode;
        public PenSpec(StyleSource mode)
        {
            PenStyle = LorlaRel.NDK.DRAROVEL_PenStyle.Solid;
            Mode = mode;
        }
        public PenSpec(DRAROVEL_PenStyle penStyle)
        {
            PenStyle = penStyle;
            Mode = StyleSource.Explicit;
        }
    }
}
