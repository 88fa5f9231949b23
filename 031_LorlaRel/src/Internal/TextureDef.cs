/*
 * Named style holder: Drawing keys it by Name, and ResolvePen copies the Style parts marked
 * ByTexture from it.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal class TextureDef
    {
        public System.String Name;
        public EntityStyle Style;
        public System.Boolean Flag;
        public System.Object Data;
        public TextureDef()
        {
        }
    }
}
