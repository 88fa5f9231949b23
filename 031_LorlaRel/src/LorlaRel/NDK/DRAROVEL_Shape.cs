using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   A shape of a vector layer: its parts of 3D points (with measure), its unique id within the
    ///   layer and its attribute values, one per layer field.
    /// </summary>
    public partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract, IDisposable
    {
        internal readonly List<List<DRAROVEL_Point3D>> FParts = new List<List<DRAROVEL_Point3D>>();
        internal readonly List<object> FValues = new List<object>();
        internal DRAROVEL_ShapeType FShapeType;
        internal DRAROVEL_DimensionType FDimension;
        internal DRAROVEL_LayerVector FLayer;
        internal DRAROVEL_Lock FLock = DRAROVEL_Lock.None;
        internal DRAROVEL_Extent FExtent = __Global.GisNoWorld();
        internal long FUid;
        internal bool FIsDeleted;
        internal bool FIsModified;
        internal bool FIsSelected;

        /// <summary>
        ///   A shape of _layer with id _uid. A _source shape is copied (geometry and values);
        ///   raw _ptr geometry is not read here, each format reads its own.
        /// </summary>
        public DRAROVEL_Shape( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                               DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim )
        {
            Recreate( _source, _ptr, _mapped, _uid, _layer, _dim );
        }

        public DRAROVEL_Shape( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                               DRAROVEL_LayerVector _layer )
            : this( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.XY )
        {
        }

        /// <summary>
        ///   Makes this shape anew: empty, or a copy of _source's parts and values.
        /// </summary>
        public virtual void Recreate( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                                      DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim )
        {
            FParts.Clear();
            FValues.Clear();
            FUid = _uid;
            FLayer = _layer;
            FDimension = _dim;
            FIsMapped = _mapped;
            if ( _source != null )
            {
                foreach ( var part in _source.FParts )
                    FParts.Add( new List<DRAROVEL_Point3D>( part ) );
                FValues.AddRange( _source.FValues );
                FDimension = _source.FDimension;
            }
            FExtent = computeExtent();
        }

        public void Dispose()
        {
            FParts.Clear();
            FValues.Clear();
        }

        public virtual DRAROVEL_ShapeType ShapeType { get { return FShapeType; } }

        public DRAROVEL_DimensionType Dimension { get { return FDimension; } }

        public long Uid { get { return FUid; } }

        public DRAROVEL_LayerVector Layer { get { return FLayer; } set { fset_Layer( value ); } }

        protected internal virtual void fset_Layer( DRAROVEL_LayerVector _layer ) { FLayer = _layer; }

        public bool IsDeleted { get { return FIsDeleted; } set { FIsDeleted = value; markModified(); } }

        public bool IsModified { get { return FIsModified; } }

        public bool IsSelected { get { return FIsSelected; } set { fset_IsSelected( value ); } }

        protected internal virtual void fset_IsSelected( bool _value ) { FIsSelected = _value; }

        public DRAROVEL_Lock LockLevel { get { return FLock; } }

        public virtual DRAROVEL_Extent Extent { get { return fget_Extent(); } }

        protected internal virtual DRAROVEL_Extent fget_Extent() { return FExtent; }


        /// <summary>Draws the shape through its layer's renderer (during the layer's paint).</summary>
        public virtual void Draw()
        {
            var renderer = FLayer?.Renderer as DRAROVEL_RendererAbstract;
            if ( renderer != null ) renderer.RenderShape( this );
        }

        /// <summary>
        ///   Point _index of part _part in the layer's drawing coordinates (the projected
        ///   position; the viewer shares the layer's system, so the stored point).
        /// </summary>
        public void GetPointEx( int _part, int _index, ref double _x, ref double _y )
        {
            DRAROVEL_Point3D p = FParts[ _part ][ _index ];
            _x = p.X;
            _y = p.Y;
        }

        /// <summary>Extent in the drawing coordinates (see GetPointEx).</summary>
        public virtual DRAROVEL_Extent ProjectedExtent { get { return fget_ProjectedExtent(); } }

        protected internal virtual DRAROVEL_Extent fget_ProjectedExtent() { return Extent; }

        /// <summary>
        ///   Centre of the shape: the area centroid of a polygon (holes count negative), else the
        ///   mean of its points.
        /// </summary>
        public virtual DRAROVEL_Point Centroid()
        {
            double a = 0, cx = 0, cy = 0, sx = 0, sy = 0;
            int n = 0;
            foreach ( var part in FParts )
            {
                for ( int i = 0; i < part.Count; i++ )
                {
                    DRAROVEL_Point3D p = part[ i ], q = part[ ( i + 1 ) % part.Count ];
                    double c = p.X * q.Y - q.X * p.Y;
                    a += c;
                    cx += ( p.X + q.X ) * c;
                    cy += ( p.Y + q.Y ) * c;
                    sx += p.X;
                    sy += p.Y;
                    n++;
                }
            }
            if ( n == 0 ) return new DRAROVEL_Point( 0, 0 );
            if ( ShapeType == DRAROVEL_ShapeType.Polygon && Math.Abs( a ) > 1e-12 )
                return new DRAROVEL_Point( cx / ( 3 * a ), cy / ( 3 * a ) );
            return new DRAROVEL_Point( sx / n, sy / n );
        }

        /// <summary>
        ///   Where a label is anchored: the first point of a point shape, the middle (by length)
        ///   of an arc's first part, the centroid of a polygon.
        /// </summary>
        public virtual DRAROVEL_Point PointOnShape()
        {
            if ( GetNumPoints() == 0 ) return new DRAROVEL_Point( 0, 0 );
            if ( ShapeType == DRAROVEL_ShapeType.Arc )
            {
                var part = FParts[ 0 ];
                double len = 0;
                for ( int i = 1; i < part.Count; i++ )
                    len += Math.Sqrt( Math.Pow( part[ i ].X - part[ i - 1 ].X, 2 ) + Math.Pow( part[ i ].Y - part[ i - 1 ].Y, 2 ) );
                double half = len / 2;
                for ( int i = 1; i < part.Count; i++ )
                {
                    double d = Math.Sqrt( Math.Pow( part[ i ].X - part[ i - 1 ].X, 2 ) + Math.Pow( part[ i ].Y - part[ i - 1 ].Y, 2 ) );
                    if ( d >= half && d > 0 )
                    {
                        double t = half / d;
                        return new DRAROVEL_Point( part[ i - 1 ].X + ( part[ i ].X - part[ i - 1 ].X ) * t,
                                                   part[ i - 1 ].Y + ( part[ i ].Y - part[ i - 1 ].Y ) * t );
                    }
                    half -= d;
                }
                return GetPoint( 0, 0 );
            }
            if ( ShapeType == DRAROVEL_ShapeType.Polygon ) return Centroid();
            return GetPoint( 0, 0 );
        }

        public int GetNumParts() { return FParts.Count; }

        public int GetPartSize( int _part ) { return FParts[ _part ].Count; }

        public int GetNumPoints()
        {
            int n = 0;
            foreach ( var part in FParts ) n += part.Count;
            return n;
        }

        public DRAROVEL_Point GetPoint( int _part, int _index )
        {
            var p = FParts[ _part ][ _index ];
            return new DRAROVEL_Point( p.X, p.Y );
        }

        public DRAROVEL_Point3D GetPoint3D( int _part, int _index ) { return FParts[ _part ][ _index ]; }

        /// <summary>
        ///   Begins building; until Unlock the extent is not updated point by point.
        /// </summary>
        public void Lock( DRAROVEL_Lock _level ) { FLock = _level; }

        /// <summary>
        ///   Ends building and recomputes the extent from all points.
        /// </summary>
        public virtual void Unlock()
        {
            FLock = DRAROVEL_Lock.None;
            FExtent = computeExtent();
        }

        /// <summary>
        ///   Starts a new part; points added next go into it.
        /// </summary>
        public virtual void AddPart()
        {
            FParts.Add( new List<DRAROVEL_Point3D>() );
            markModified();
        }

        public virtual void AddPoint( DRAROVEL_Point _ptg )
        {
            AddPoint3D( new DRAROVEL_Point3D( _ptg.X, _ptg.Y, 0, 0 ) );
        }

        /// <summary>
        ///   Adds a point to the last part (a first part is opened when there is none).
        /// </summary>
        public virtual void AddPoint3D( DRAROVEL_Point3D _ptg )
        {
            if ( FParts.Count == 0 ) AddPart();
            FParts[ FParts.Count - 1 ].Add( _ptg );
            markModified();
            if ( FLock == DRAROVEL_Lock.None )
                FExtent = __Global.GisMaxExtent( FExtent, new DRAROVEL_Extent( _ptg.X, _ptg.Y, _ptg.X, _ptg.Y ) );
        }

        /// <summary>
        ///   A changed shape makes its layer need saving.
        /// </summary>
        internal void markModified()
        {
            FIsModified = true;
            if ( FLayer != null ) FLayer.FIsModified = true;
        }

        internal DRAROVEL_Extent computeExtent()
        {
            DRAROVEL_Extent ext = __Global.GisNoWorld();
            foreach ( var part in FParts )
                foreach ( var p in part )
                    ext = __Global.GisMaxExtent( ext, new DRAROVEL_Extent( p.X, p.Y, p.X, p.Y ) );
            return ext;
        }

        /// <summary>
        ///   Sets the value of the layer field _name for this shape.
        /// </summary>
        public void SetField( string _name, object _value )
        {
            int fld = FLayer == null ? -1 : FLayer.FindField( _name );
            if ( fld < 0 )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_WRONGFIELD ), _name, 0 );
            while ( FValues.Count <= fld ) FValues.Add( null );
            FValues[ fld ] = _value;
            markModified();
        }

        /// <summary>
        ///   The value of the layer field _name (DBNull when never set); an unknown field raises
        ///   EGIS_Exception.
        /// </summary>
        public object GetField( string _name )
        {
            int fld = FLayer == null ? -1 : FLayer.FindField( _name );
            if ( fld < 0 )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_WRONGFIELD ), _name, 0 );
            return GetFieldEx( _name );
        }

        /// <summary>
        ///   As GetField, but an unknown field gives null instead of an error; a value never set
        ///   gives DBNull.
        /// </summary>
        public object GetFieldEx( string _name )
        {
            int fld = FLayer == null ? -1 : FLayer.FindField( _name );
            if ( fld < 0 ) return null;
            return fld < FValues.Count && FValues[ fld ] != null ? FValues[ fld ] : DBNull.Value;
        }

        /// <summary>
        ///   A copy of this shape (same uid and layer).
        /// </summary>
        public virtual DRAROVEL_Shape CreateCopy()
        {
            var copy = (DRAROVEL_Shape)MemberwiseClone();
            copy.Recreate( this, null, false, FUid, FLayer, FDimension );
            return copy;
        }

        /// <summary>
        ///   The shape as it is to be written to a layer in _cs: null when it lies outside _extent,
        ///   else this shape. Coordinates are not transformed, so _cs must be the shape's own
        ///   system (or an unknown one).
        /// </summary>
        public virtual DRAROVEL_Shape PrepareExportShape( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Extent _extent,
                                                          bool _truncated, bool _assigned )
        {
            var own = FLayer == null ? null : FLayer.CS;
            if ( _cs != null && own != null && !( _cs is DRAROVEL_CSUnknownCoordinateSystem ) &&
                 !( own is DRAROVEL_CSUnknownCoordinateSystem ) && !_cs.Equals( own ) )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), _cs.ToString(), own.EPSG );
            if ( FParts.Count > 0 && !__Global.GisIsCommonExtent( FExtent, _extent ) )
                return null;
            return this;
        }

        /// <summary>
        ///   The geometry as a GeoJSON geometry object.
        /// </summary>
        public virtual string ExportToJSON()
        {
            var sb = new StringBuilder();
            bool z = FDimension == DRAROVEL_DimensionType.XYZ || FDimension == DRAROVEL_DimensionType.XYZM;
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point :
                    sb.Append( "{\"type\":\"Point\",\"coordinates\":" );
                    if ( FParts.Count > 0 && FParts[ 0 ].Count > 0 ) jsonPoint( sb, FParts[ 0 ][ 0 ], z );
                    else sb.Append( "[]" );
                    break;
                case DRAROVEL_ShapeType.MultiPoint :
                    sb.Append( "{\"type\":\"MultiPoint\",\"coordinates\":" );
                    var all = new List<DRAROVEL_Point3D>();
                    foreach ( var part in FParts ) all.AddRange( part );
                    jsonRing( sb, all, z );
                    break;
                case DRAROVEL_ShapeType.Arc :
                    if ( FParts.Count == 1 )
                    {
                        sb.Append( "{\"type\":\"LineString\",\"coordinates\":" );
                        jsonRing( sb, FParts[ 0 ], z );
                    }
                    else
                    {
                        sb.Append( "{\"type\":\"MultiLineString\",\"coordinates\":" );
                        jsonParts( sb, z );
                    }
                    break;
                case DRAROVEL_ShapeType.Polygon :
                    sb.Append( "{\"type\":\"Polygon\",\"coordinates\":" );
                    jsonParts( sb, z );
                    break;
                default :
                    return "null";
            }
            sb.Append( '}' );
            return sb.ToString();
        }

        private void jsonParts( StringBuilder _sb, bool _z )
        {
            _sb.Append( '[' );
            for ( int i = 0; i < FParts.Count; i++ )
            {
                if ( i > 0 ) _sb.Append( ',' );
                jsonRing( _sb, FParts[ i ], _z );
            }
            _sb.Append( ']' );
        }

        private static void jsonRing( StringBuilder _sb, List<DRAROVEL_Point3D> _pts, bool _z )
        {
            _sb.Append( '[' );
            for ( int i = 0; i < _pts.Count; i++ )
            {
                if ( i > 0 ) _sb.Append( ',' );
                jsonPoint( _sb, _pts[ i ], _z );
            }
            _sb.Append( ']' );
        }

        private static void jsonPoint( StringBuilder _sb, DRAROVEL_Point3D _p, bool _z )
        {
            _sb.Append( '[' ).Append( _p.X.ToString( "R", CultureInfo.InvariantCulture ) )
               .Append( ',' ).Append( _p.Y.ToString( "R", CultureInfo.InvariantCulture ) );
            if ( _z ) _sb.Append( ',' ).Append( _p.Z.ToString( "R", CultureInfo.InvariantCulture ) );
            _sb.Append( ']' );
        }
    }
}
