using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Shape members the complex shape (DRAROVEL_ShapeComplex) builds on: measures, clipping
    ///   to an extent, distances, exports by type, the meta class and the bookkeeping of a
    ///   shape within its layer (parent, hidden, mapped, extent recomputation).
    /// </summary>
    public partial class DRAROVEL_Shape
    {
        internal bool FIsEmpty;
        internal bool FIsMapped;
        internal bool FExtentModified;

        /// <summary>The complex shape this shape is a member of, or null.</summary>
        public DRAROVEL_Shape ParentShape { get; set; }

        /// <summary>Not drawn and not found by visible searches.</summary>
        public bool IsHidden { get; set; }

        /// <summary>The geometry was read straight from the layer's buffer.</summary>
        public bool IsMapped { get { return FIsMapped; } }

        /// <summary>The viewer of the shape's layer.</summary>
        public DRAROVEL_ViewerRef Viewer { get { return FLayer?.Viewer; } }

        /// <summary>3D extent of the points.</summary>
        public DRAROVEL_Extent3D Extent3D
        {
            get
            {
                DRAROVEL_Extent3D e = __Global.GisNoWorld3D();
                bool first = true;
                foreach ( var part in FParts )
                    foreach ( var p in part )
                    {
                        if ( first )
                        {
                            e = __Global.GisExtent3D( p.X, p.Y, p.Z, p.X, p.Y, p.Z );
                            e.MMin = p.M; e.MMax = p.M;
                            first = false;
                            continue;
                        }
                        e.XMin = Math.Min( e.XMin, p.X ); e.YMin = Math.Min( e.YMin, p.Y );
                        e.ZMin = Math.Min( e.ZMin, p.Z ); e.MMin = Math.Min( e.MMin, p.M );
                        e.XMax = Math.Max( e.XMax, p.X ); e.YMax = Math.Max( e.YMax, p.Y );
                        e.ZMax = Math.Max( e.ZMax, p.Z ); e.MMax = Math.Max( e.MMax, p.M );
                    }
                return e;
            }
        }

        /// <summary>Marks the extent for recomputation (or not) at its next read.</summary>
        protected internal void fset_ExtentModified( bool _value )
        {
            FExtentModified = _value;
            if ( _value ) FExtent = computeExtent();
        }

        /// <summary>Brings the layer's view of the shape up to date (its extent).</summary>
        protected internal void UpdateIndex()
        {
            fset_ExtentModified( true );
        }

        /// <summary>Size of the shape on the screen, pixels (0 without a viewer).</summary>
        protected internal virtual int fget_SmartSize()
        {
            var v = Viewer?.Ref;
            DRAROVEL_Extent e = ProjectedExtent;
            if ( v == null || __Global.GisIsNoWorld( e ) ) return 0;
            return (int)Math.Round( Math.Max( e.XMax - e.XMin, e.YMax - e.YMin ) * v.Zoom );
        }

        /// <summary>True when the shape lies in _extent: touching it (Partial) or wholly (Full).</summary>
        public bool IsInsideExtent( DRAROVEL_Extent _extent, DRAROVEL_InsideType _type )
        {
            DRAROVEL_Extent e = Extent;
            if ( _type == DRAROVEL_InsideType.Full )
                return __Global.GisIsContainExtent( e, _extent );
            return __Global.GisIsCommonExtent( e, _extent );
        }

        /// <summary>Gives _dst the identity and field values of _src.</summary>
        protected internal static void JoinShape( DRAROVEL_Shape _src, DRAROVEL_Shape _dst )
        {
            _dst.FValues.Clear();
            _dst.FValues.AddRange( _src.FValues );
            _dst.FIsSelected = _src.FIsSelected;
            _dst.IsHidden = _src.IsHidden;
        }

        /// <summary>Appends the parts of _src to _dst.</summary>
        protected internal static void AddParts( DRAROVEL_Shape _src, DRAROVEL_Shape _dst )
        {
            foreach ( var part in _src.FParts )
                _dst.FParts.Add( new List<DRAROVEL_Point3D>( part ) );
            _dst.FExtent = _dst.computeExtent();
        }

        /// <summary>Replaces the geometry by a copy of _shape's.</summary>
        public virtual void CopyGeometry( DRAROVEL_Shape _shape )
        {
            if ( _shape == null ) return;
            FParts.Clear();
            AddParts( _shape, this );
            markModified();
        }

        /// <summary>
        ///   The part of the shape within _extent as a new shape of the same layer and uid:
        ///   points inside it, lines cut at its edges, rings cut to it; null when nothing is left.
        ///   _lockInternal2 leaves the copy locked for internal use.
        /// </summary>
        internal virtual DRAROVEL_Shape getIntersectInternal( DRAROVEL_Extent _extent, bool _lockInternal2 )
        {
            var res = (DRAROVEL_Shape)GetMetaClass().@new( null, null, false, FUid, FLayer, FDimension );
            JoinShape( this, res );
            res.Lock( _lockInternal2 ? DRAROVEL_Lock.Internal2 : DRAROVEL_Lock.Internal );
            foreach ( var part in FParts )
            {
                IEnumerable<List<DRAROVEL_Point3D>> pieces;
                switch ( ShapeType )
                {
                    case DRAROVEL_ShapeType.Arc: pieces = clipLine( part, _extent ); break;
                    case DRAROVEL_ShapeType.Polygon:
                    case DRAROVEL_ShapeType.MultiPatch: pieces = new[] { clipRing( part, _extent ) }; break;
                    default: pieces = new[] { part.FindAll( p => p.X >= _extent.XMin && p.X <= _extent.XMax && p.Y >= _extent.YMin && p.Y <= _extent.YMax ) }; break;
                }
                foreach ( var piece in pieces )
                    if ( piece.Count > 0 ) res.FParts.Add( piece );
            }
            res.FExtent = res.computeExtent();
            res.FLock = DRAROVEL_Lock.None;
            return res.FParts.Count > 0 ? res : null;
        }

        /// <summary>As getIntersectInternal; Z and M are interpolated at the cuts.</summary>
        internal virtual DRAROVEL_Shape getIntersectInternal3D( DRAROVEL_Extent _extent, bool _lockInternal2 )
        {
            return getIntersectInternal( _extent, _lockInternal2 );
        }

        private static DRAROVEL_Point3D lerp( DRAROVEL_Point3D _a, DRAROVEL_Point3D _b, double _t )
        {
            return new DRAROVEL_Point3D( _a.X + ( _b.X - _a.X ) * _t, _a.Y + ( _b.Y - _a.Y ) * _t,
                                         _a.Z + ( _b.Z - _a.Z ) * _t, _a.M + ( _b.M - _a.M ) * _t );
        }

        /// <summary>Pieces of the polyline _part inside _e (Liang-Barsky per segment).</summary>
        private static List<List<DRAROVEL_Point3D>> clipLine( List<DRAROVEL_Point3D> _part, DRAROVEL_Extent _e )
        {
            var res = new List<List<DRAROVEL_Point3D>>();
            List<DRAROVEL_Point3D> cur = null;
            for ( int i = 1; i < _part.Count; i++ )
            {
                DRAROVEL_Point3D a = _part[ i - 1 ], b = _part[ i ];
                double t0 = 0, t1 = 1, dx = b.X - a.X, dy = b.Y - a.Y;
                double[] p = { -dx, dx, -dy, dy };
                double[] q = { a.X - _e.XMin, _e.XMax - a.X, a.Y - _e.YMin, _e.YMax - a.Y };
                bool inside = true;
                for ( int k = 0; k < 4 && inside; k++ )
                {
                    if ( p[ k ] == 0 ) { if ( q[ k ] < 0 ) inside = false; continue; }
                    double t = q[ k ] / p[ k ];
                    if ( p[ k ] < 0 ) { if ( t > t1 ) inside = false; else if ( t > t0 ) t0 = t; }
                    else { if ( t < t0 ) inside = false; else if ( t < t1 ) t1 = t; }
                }
                if ( !inside ) { cur = null; continue; }
                if ( cur == null || t0 > 0 )
                {
                    cur = new List<DRAROVEL_Point3D> { lerp( a, b, t0 ) };
                    res.Add( cur );
                }
                cur.Add( lerp( a, b, t1 ) );
                if ( t1 < 1 ) cur = null;
            }
            return res;
        }

        /// <summary>The ring _part cut to _e (Sutherland-Hodgman).</summary>
        private static List<DRAROVEL_Point3D> clipRing( List<DRAROVEL_Point3D> _part, DRAROVEL_Extent _e )
        {
            var pts = new List<DRAROVEL_Point3D>( _part );
            for ( int edge = 0; edge < 4 && pts.Count > 0; edge++ )
            {
                Func<DRAROVEL_Point3D, double> side;
                switch ( edge )
                {
                    case 0: side = p => p.X - _e.XMin; break;
                    case 1: side = p => _e.XMax - p.X; break;
                    case 2: side = p => p.Y - _e.YMin; break;
                    default: side = p => _e.YMax - p.Y; break;
                }
                var outp = new List<DRAROVEL_Point3D>();
                for ( int i = 0; i < pts.Count; i++ )
                {
                    DRAROVEL_Point3D cur = pts[ i ], prev = pts[ ( i + pts.Count - 1 ) % pts.Count ];
                    double sc = side( cur ), sp = side( prev );
                    if ( sc >= 0 )
                    {
                        if ( sp < 0 ) outp.Add( lerp( prev, cur, sp / ( sp - sc ) ) );
                        outp.Add( cur );
                    }
                    else if ( sp >= 0 )
                        outp.Add( lerp( prev, cur, sp / ( sp - sc ) ) );
                }
                pts = outp;
            }
            return pts;
        }

        /// <summary>
        ///   Distance from _ptg to part _part (0 inside a polygon's part), with the nearest point
        ///   in _proj; -1 when the part has no point. _prec is the distance looked for (unused by
        ///   plain shapes).
        /// </summary>
        public virtual double Distance2Part( DRAROVEL_Point _ptg, double _prec, int _part, ref DRAROVEL_Point _proj )
        {
            if ( _part < 0 || _part >= FParts.Count || FParts[ _part ].Count == 0 ) return -1;
            var part = FParts[ _part ];
            double best = double.MaxValue;
            bool ring = ShapeType == DRAROVEL_ShapeType.Polygon || ShapeType == DRAROVEL_ShapeType.MultiPatch;
            bool line = ring || ShapeType == DRAROVEL_ShapeType.Arc;
            if ( ring && __Global.GisIsPointInsidePolygon( _ptg, this, _part ) )
            {
                _proj = _ptg;
                return 0;
            }
            int n = part.Count;
            for ( int i = 0; i < n; i++ )
            {
                DRAROVEL_Point a = new DRAROVEL_Point( part[ i ].X, part[ i ].Y ), c = a;
                if ( line && ( i + 1 < n || ring ) )
                {
                    DRAROVEL_Point b = new DRAROVEL_Point( part[ ( i + 1 ) % n ].X, part[ ( i + 1 ) % n ].Y );
                    double dx = b.X - a.X, dy = b.Y - a.Y, l2 = dx * dx + dy * dy;
                    double t = l2 > 0 ? Math.Max( 0, Math.Min( 1, ( ( _ptg.X - a.X ) * dx + ( _ptg.Y - a.Y ) * dy ) / l2 ) ) : 0;
                    c = new DRAROVEL_Point( a.X + t * dx, a.Y + t * dy );
                }
                double d = __Global.GisPoint2Point( _ptg, c );
                if ( d < best ) { best = d; _proj = c; }
            }
            return best;
        }

        /// <summary>As Distance2Part, in metres of the layer's coordinate system.</summary>
        public virtual double Distance2PartCS( DRAROVEL_Point _ptg, double _prec, int _part, ref DRAROVEL_Point _proj )
        {
            double d = Distance2Part( _ptg, _prec, _part, ref _proj );
            if ( d <= 0 || FLayer == null || FLayer.CS == null ) return d;
            return FLayer.CS.Distance( _ptg, _proj );
        }

        /// <summary>Area of a polygon in map units (holes, ordered the other way, subtract); 0 else.</summary>
        public virtual double Area()
        {
            if ( ShapeType != DRAROVEL_ShapeType.Polygon && ShapeType != DRAROVEL_ShapeType.MultiPatch ) return 0;
            double a = 0;
            foreach ( var part in FParts )
                for ( int i = 0; i < part.Count; i++ )
                {
                    DRAROVEL_Point3D p = part[ i ], q = part[ ( i + 1 ) % part.Count ];
                    a += p.X * q.Y - q.X * p.Y;
                }
            return Math.Abs( a ) / 2;
        }

        /// <summary>Area in square metres of the layer's projected system (map units otherwise).</summary>
        public virtual double AreaCS()
        {
            var prj = FLayer?.CS as DRAROVEL_CSProjectedCoordinateSystem;
            double f = prj != null && prj.Units != null && prj.Units.Factor > 0 ? prj.Units.Factor : 1;
            return Area() * f * f;
        }

        /// <summary>Length of the lines (a polygon's rings closed) in map units; 0 for points.</summary>
        public virtual double Length()
        {
            if ( ShapeType == DRAROVEL_ShapeType.Point || ShapeType == DRAROVEL_ShapeType.MultiPoint ) return 0;
            bool ring = ShapeType != DRAROVEL_ShapeType.Arc;
            double l = 0;
            foreach ( var part in FParts )
                for ( int i = 1; i < part.Count + ( ring ? 1 : 0 ); i++ )
                {
                    DRAROVEL_Point3D p = part[ i - 1 ], q = part[ i % part.Count ];
                    l += Math.Sqrt( ( q.X - p.X ) * ( q.X - p.X ) + ( q.Y - p.Y ) * ( q.Y - p.Y ) );
                }
            return l;
        }

        /// <summary>Length in metres of the layer's coordinate system.</summary>
        public virtual double LengthCS()
        {
            if ( FLayer == null || FLayer.CS == null ) return Length();
            if ( ShapeType == DRAROVEL_ShapeType.Point || ShapeType == DRAROVEL_ShapeType.MultiPoint ) return 0;
            bool ring = ShapeType != DRAROVEL_ShapeType.Arc;
            double l = 0;
            foreach ( var part in FParts )
                for ( int i = 1; i < part.Count + ( ring ? 1 : 0 ); i++ )
                {
                    DRAROVEL_Point3D p = part[ i - 1 ], q = part[ i % part.Count ];
                    l += FLayer.CS.Distance( new DRAROVEL_Point( p.X, p.Y ), new DRAROVEL_Point( q.X, q.Y ) );
                }
            return l;
        }

        private EGIS_Exception unsupported()
        {
            return new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), ShapeType.ToString(), 0 );
        }

        public virtual string ExportToGML()
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point: return DRAROVEL_GeometryFactory.GisExportPointToGML( this );
                case DRAROVEL_ShapeType.MultiPoint: return DRAROVEL_GeometryFactory.GisExportMultiPointToGML( this );
                case DRAROVEL_ShapeType.Arc: return DRAROVEL_GeometryFactory.GisExportArcToGML( this );
                default: throw unsupported();
            }
        }

        public virtual string ExportToWKT()
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point: return DRAROVEL_GeometryFactory.GisExportPointToWKT( this );
                case DRAROVEL_ShapeType.MultiPoint: return DRAROVEL_GeometryFactory.GisExportMultiPointToWKT( this );
                case DRAROVEL_ShapeType.Arc: return DRAROVEL_GeometryFactory.GisExportArcToWKT( this );
                default: throw unsupported();
            }
        }

        public virtual string ExportToEWKT()
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point: return DRAROVEL_GeometryFactory.GisExportPointToEWKT( this );
                case DRAROVEL_ShapeType.MultiPoint: return DRAROVEL_GeometryFactory.GisExportMultiPointToEWKT( this );
                case DRAROVEL_ShapeType.Arc: return DRAROVEL_GeometryFactory.GisExportArcToEWKT( this );
                default: throw unsupported();
            }
        }

        public virtual void ExportToEWKB( ref object _ewkb )
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point: DRAROVEL_GeometryFactory.GisExportPointToEWKB( this, ref _ewkb ); break;
                case DRAROVEL_ShapeType.MultiPoint: DRAROVEL_GeometryFactory.GisExportMultiPointToEWKB( this, ref _ewkb ); break;
                case DRAROVEL_ShapeType.Arc: DRAROVEL_GeometryFactory.GisExportArcToEWKB( this, ref _ewkb ); break;
                default: throw unsupported();
            }
        }

        public virtual void ExportToGDO( ref object _gdo )
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point: DRAROVEL_GeometryFactory.GisExportPointToGDO( this, ref _gdo ); break;
                case DRAROVEL_ShapeType.MultiPoint: DRAROVEL_GeometryFactory.GisExportMultiPointToGDO( this, ref _gdo ); break;
                case DRAROVEL_ShapeType.Arc: DRAROVEL_GeometryFactory.GisExportArcToGDO( this, ref _gdo ); break;
                default: throw unsupported();
            }
        }

        /// <summary>Flashes the shape _times times, _delay ms apart, on its viewer's control.</summary>
        public virtual void Flash( int _times, int _delay )
        {
            var parent = Viewer?.Ref?.fget_ViewerParent();
            if ( parent == null ) return;
            bool sel = FIsSelected;
            try
            {
                FIsSelected = true;
                parent.ControlFlash( _times, _delay );
            }
            finally
            {
                FIsSelected = sel;
            }
        }

        /// <summary>Meta object: the shape's type and a factory of a new shape of it.</summary>
        public abstract class MetaClass
        {
            public abstract Type ActualType();

            public abstract object @new( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                                         DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim );

            public abstract object @new( DRAROVEL_DimensionType _dim );
        }

        /// <summary>Meta object of the plain shape classes: makes a shape of the same class and type.</summary>
        private sealed class plainMeta : MetaClass
        {
            private readonly DRAROVEL_Shape owner;

            internal plainMeta( DRAROVEL_Shape _owner ) { owner = _owner; }

            public override Type ActualType() { return owner.GetType(); }

            public override object @new( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                                         DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim )
            {
                var s = (DRAROVEL_Shape)Activator.CreateInstance( owner.GetType(), new object[] { _source, _ptr, _mapped, _uid, _layer, _dim } );
                s.FShapeType = owner.FShapeType;
                return s;
            }

            public override object @new( DRAROVEL_DimensionType _dim )
            {
                return @new( null, null, false, -1, null, _dim );
            }
        }

        public virtual MetaClass GetMetaClass()
        {
            return new plainMeta( this );
        }
    }
}
