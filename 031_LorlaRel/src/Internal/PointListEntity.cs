/*
 * Holds a Point, an int Count and a Points list that callers fill through AddPoint. GetMetaClass
 * returns the nested MetaClass singleton, which creates instances from a handle and an EntityType
 * through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class PointListEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(PointListEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new PointListEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Point;
        public System.Int32 Count;
        public TList<DRAROVEL_Point3D> Points;
        public PointListEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
            // Created here so AddPoint can append at once. Count is a separate field that AddPoint
            // does not change.
            Points = new LorlaRel.RTL.TList<DRAROVEL_Point3D>();
        }

        public void AddPoint(DRAROVEL_Point3D point)
        {
            Points.Add(point);
        }
    }
}
