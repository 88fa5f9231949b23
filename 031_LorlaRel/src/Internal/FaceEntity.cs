/*
 * Holds five points for a FaceEntity over the shared Entity fields, with no behavior of its own.
 * FlaggedFaceEntity derives from it. GetMetaClass returns the nested MetaClass singleton, which
 * builds FaceEntity instances from a handle and an EntityType through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class FaceEntity : Entity
    {
       public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(FaceEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new FaceEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Point1;
        public DRAROVEL_Point3D Point2;
        public DRAROVEL_Point3D Point3;
        public DRAROVEL_Point3D Point4;
        public DRAROVEL_Point3D Point5;
        public FaceEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType ) { }
    }
}
