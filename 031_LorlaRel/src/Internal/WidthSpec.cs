/*
 * Says where a width comes from. A mode-only spec defaults to 1, and ResolvePen turns widths at or
 * below 0 into 1.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal struct WidthSpec
    {
        public System.Double Width;
        public StyleSource Mode;
        public WidthSpec(StyleSource mode)
        {
            Mode = mode;
            Width = 1;
        }
        public WidthSpec(System.Double width)
        {
            Width = width;
            Mode = StyleSource.Explicit;
        }
    }
}
