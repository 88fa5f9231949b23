/*
 * Holds a Normal, five int values and four lists: ControlPoints, FitPoints, Knots and Weights.
 * Each list is filled in call order by its own Add method. No method compares the list lengths
 * with each other or with the int values. GetMetaClass returns the nested MetaClass singleton,
 * which builds instances from a handle and an EntityType through @new.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class SplineEntity : Entity
    {
        public class MetaClass : Entity.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public override System.Type ActualType() { return typeof(SplineEntity); }
            #pragma warning restore 109
            public override Object @new( System.UInt64 _handle, EntityType _eType ) { return new SplineEntity( _handle, _eType ); }
        }
        public override Entity.MetaClass GetMetaClass() { return MetaClass.Instance; }
        public DRAROVEL_Point3D Normal;
        public System.Int32 Value1;
        public System.Int32 Value2;
        public System.Int32 Value3;
        public System.Int32 Value4;
        public System.Int32 Value5;
        public TList<DRAROVEL_Point3D> ControlPoints;
        public TList<DRAROVEL_Point3D> FitPoints;
        public TList<System.Double> Knots;
        public TList<System.Double> Weights;
        public SplineEntity( System.UInt64 handle, EntityType entityType ) : base( handle, entityType )
        {
            Value1 = 0;
            Value3 = 0;
            Value4 = 0;
            Value5 = 0;
            // All four lists exist from construction, so any of the Add methods can be called
            // first.
            ControlPoints = new LorlaRel.RTL.TList<DRAROVEL_Point3D>();
            FitPoints = new LorlaRel.RTL.TList<DRAROVEL_Point3D>();
            Knots = new LorlaRel.RTL.TList<System.Double>();
            Weights = new LorlaRel.RTL.TList<System.Double>();
        }

        public void AddControlPoint(DRAROVEL_Point3D point)
        {
            ControlPoints.Add(point);
        }

        public void AddFitPoint(DRAROVEL_Point3D point)
        {
            FitPoints.Add(point);
        }

        public void AddKnot(System.Double knot)
        {
            Knots.Add(knot);
        }

        public void AddWeight(System.Double weight)
        {
            Weights.Add(weight);
        }
    }
}
