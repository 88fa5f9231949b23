/*
 * Holds two points, a Text string, three doubles, an alignment, a placement and a Normal on top of
 * the shared Entity fields, with no behavior of its own. GetMetaClass returns the nested MetaClass
 * singleton, which reports TextEntity and builds instances through @new from a handle and an
 * EntityType.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class TextEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(TextEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new TextEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Point1;
        public DRAROVEL_Point3D Point2;
        public System.String Text;
        public System.Double Value1;
        public System.Double Value2;
        public System.Double Value3;
        public TextEntityAlignment Alignment;
        public TextEntityPlacement Placement;
        public DRAROVEL_Point3D Normal;
        public TextEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
        }
    }
}
