/*
 * Holds an entity's Center, Radius and Normal on top of the shared Entity fields. GetMetaClass
 * returns the nested MetaClass singleton, whose @new builds a CircleEntity from a handle and an
 * EntityType.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class CircleEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(CircleEntity); }
            #pragma warning restore 109
            /// <summary>
            /// Overrides the base factory so callers get a CircleEntity rather than a plain Entity.
            /// </summary>
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new CircleEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Center;
        public System.Double Radius;
        public DRAROVEL_Point3D Normal;
        public CircleEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
        }
    }
}
