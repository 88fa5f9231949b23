/*
 * Carries three points, three doubles and a flag for an EllipseEntity on top of the shared Entity
 * fields, with no behavior of its own. GetMetaClass returns the nested MetaClass singleton, which
 * builds EllipseEntity instances from a handle and an EntityType through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class EllipseEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(EllipseEntity); }
            #pragma warning restore 109
            /// <summary>
            /// Same factory shape as the other entity metaclasses; only the created type differs.
            /// </summary>
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new EllipseEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Point1;
        public DRAROVEL_Point3D Point2;
        public System.Double Value1;
        public DRAROVEL_Point3D Point3;
        public System.Double Value2;
        public System.Double Value3;
        public System.Boolean Flag;
        public EllipseEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
        }
    }
}
