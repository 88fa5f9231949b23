/*
 * Holds a Point, eight int values, a MeshKind and two lists, Vertices and Faces, which callers
 * fill through AddVertex and AddFace. The int fields are not tied to the list counts, and neither
 * Add method updates them. GetMetaClass returns the nested MetaClass singleton, which builds
 * instances from a handle and an EntityType through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class MeshEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(MeshEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new MeshEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Point;
        public System.Int32 Value1;
        public System.Int32 Value2;
        public System.Int32 Value3;
        public System.Int32 Value4;
        public System.Int32 Value5;
        public System.Int32 Value6;
        public MeshKind Kind;
        public System.Int32 Value7;
        public System.Int32 Value8;
        public TList<MeshVertex> Vertices;
        public TList<MeshFace> Faces;
        public MeshEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {

            // Both lists exist from construction, so AddVertex and AddFace can be called in any
            // order.
            Vertices = new LorlaRel.RTL.TList<MeshVertex>();
            Faces = new LorlaRel.RTL.TList<MeshFace>();
        }

        public void AddVertex(MeshVertex vertex)
        {
            Vertices.Add(vertex);
        }

        public void AddFace(MeshFace face)
        {
            Faces.Add(face);
        }
    }
}
