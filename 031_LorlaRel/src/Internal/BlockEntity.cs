/*
 * Groups entities under a Name and BasePoint. AddChild links each child back to the block through
 * its Parent field, which Entity.ResolvePen follows when a child's style part is ByParent. Drawing
 * stores such blocks by Handle.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class BlockEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(BlockEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new BlockEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public System.String Name;
        public DRAROVEL_Point3D BasePoint;
        public TList<Entity> Children;
        public BlockEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
            // Created here so AddChild can append without a null check.
            Children = new TList<Entity>();
        }

        public void AddChild(Entity child)
        {
            // Parent is set here so the child can inherit style parts from this block when
            // ResolvePen runs.
            child.Parent = this;
            Children.Add(child);
        }
    }
}
