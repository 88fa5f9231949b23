/*
 * Holds the data of an ArcEntity: a Center and a Normal point, three doubles and a flag, on top of
 * the shared Entity fields. GetMetaClass returns the nested MetaClass singleton. Through that
 * singleton, code holding only a metaclass can build an ArcEntity from a handle and an EntityType.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class ArcEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(ArcEntity); }
            #pragma warning restore 109
            /// <summary>
            /// Overrides the base factory so callers get an ArcEntity rather than a plain Entity,
            /// with Handle and EntityType taken from the two arguments.
            /// </summary>
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new ArcEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Center;
        public System.Double Value1;
        public System.Double Value2;
        public System.Double Value3;
        public System.Boolean Flag;
        public DRAROVEL_Point3D Normal;
        public ArcEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
        }
    }
}
