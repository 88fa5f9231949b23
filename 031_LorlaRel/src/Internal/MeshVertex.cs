/*
 * Holds one mesh vertex. The constructor starts at Position 0,0,0 with zero Index, Flags and
 * Value; only Kind comes from the caller.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal struct MeshVertex
    {
        public System.Int32 Index;
        public DRAROVEL_Point3D Position;
        public System.Int32 Flags;
        public System.Double Value;
        public MeshVertexKind Kind;
        public MeshVertex(MeshVertexKind kind)
        {
            Index = 0;
            Position = LorlaRel.NDK.__Global.GisPoint3D(0, 0, 0 );
            Flags = 0;
            Value = 0;
            Kind = kind;
        }
    }
}
