/*
 * Holds two doubles, a Point, three int counts and a Vertices list filled through AddVertex.
 * GetMetaClass returns the nested MetaClass singleton, which builds instances from a handle and an
 * EntityType through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class PolylineEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(PolylineEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new PolylineEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public System.Double Value1;
        public System.Double Value2;
        public DRAROVEL_Point3D Point;
        public System.Int32 Count1;
        public System.Int32 Count2;
        public System.Int32 Count3;
        public TList<DRAROVEL_Point3D> Vertices;
        public PolylineEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
            // Vertices exists from construction. Count1, Count2 and Count3 are separate fields
            // that AddVertex leaves unchanged, so they stay 0 unless set.
            Vertices = new LorlaRel.RTL.TList<DRAROVEL_Point3D>();
        }

        public void AddVertex(DRAROVEL_Point3D vertex)
        {
            Vertices.Add(vertex);
        }
    }
}
