/*
 * Describes where a color comes from. Mode says whether Color is used as given (Explicit) or is
 * resolved in Entity.ResolvePen from a parent, a texture or Index.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal struct ColorSpec
    {
        public DRAROVEL_Color Color;
        public StyleSource Mode;
        public System.UInt32 Index;
        public ColorSpec(StyleSource mode)
        {
            Mode = mode;
            // Black is only used if the mode is never resolved, for example ByParent with no
            // ancestor left to copy from.
            Color = LorlaRel.NDK.DRAROVEL_Color.Black;
            Index = 0;
        }
        public ColorSpec(StyleSource mode, System.UInt32 index)
        {
            Mode = mode;
            Color = LorlaRel.NDK.DRAROVEL_Color.Black;
            Index = index;
        }
        public ColorSpec(DRAROVEL_Color color)
        {
            Color = color;
            Mode = StyleSource.Explicit;
            Index = 0;
        }
        /// <summary>
        /// The RGB bytes are combined with FromRGB and marked Explicit, so ResolvePen uses the
        /// color unchanged.
        /// </summary>
        public ColorSpec(System.Byte red, System.Byte green, System.Byte blue)
        {
            Color = LorlaRel.NDK.DRAROVEL_Color.FromRGB(red, green, blue);
            Mode = StyleSource.Explicit;
            Index = 0;
        }
    }
}
