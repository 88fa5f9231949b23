/*
 * Extends FaceEntity with an int Flags field. Its MetaClass derives from FaceEntity.MetaClass and
 * is declared new to hide the inherited nested class name. As a result, GetMetaClass on a
 * FlaggedFaceEntity returns this singleton, and @new creates the flagged type.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class FlaggedFaceEntity : FaceEntity
    {
        public new class MetaClass : FaceEntity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(FlaggedFaceEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new FlaggedFaceEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public System.Int32 Flags;
        public FlaggedFaceEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType ) { }
    }
}
