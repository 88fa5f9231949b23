/*
 * Stores four Int16 indices; default(MeshFace) skips the constructor and leaves Indices null.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal struct MeshFace
    {
        public System.Int16[] Indices;
        public MeshFace()
        {
            Indices = new System.Int16[4];
        }
    }
}
