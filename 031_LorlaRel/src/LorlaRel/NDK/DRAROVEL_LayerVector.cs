using System;
using System.Collections.Generic;
using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Vector layer held in memory: its shapes (Items), their attribute fields and the default
    ///   shape type. File formats derive from it, read their file into Items in setUp and write
    ///   it back through ImportLayerEx.
    /// </summary>
    public partial class DRAROVEL_LayerVector : DRAROVEL_Layer
    {
        protected internal DRAROVEL_ShapeList FItems = new DRAROVEL_ShapeList( true );
        protected internal List<DRAROVEL_FieldInfo> FFields = new List<DRAROVEL_FieldInfo>();
        protected internal long FLastUid;

        public new class MetaClass : DRAROVEL_Layer.MetaClass
        {
            public static readonly DRAROVEL_LayerVector.MetaClass Instance = new DRAROVEL_LayerVector.MetaClass();

            protected internal MetaClass()
            {
            }

            public override Type ActualType() { return typeof( DRAROVEL_LayerVector ); }

            public override object @new() { return new DRAROVEL_LayerVector(); }
        }

        public override DRAROVEL_Layer.MetaClass GetMetaClass() { return DRAROVEL_LayerVector.MetaClass.Instance; }

        public DRAROVEL_ShapeList Items { get { return FItems; } }


        /// <summary>
        ///   Adds a copy of _shape (its geometry and the values of fields this layer has); gives
        ///   the new shape.
        /// </summary>
        public DRAROVEL_Shape AddShape( DRAROVEL_Shape _shape )
        {
            var nshp = CreateShape( _shape.ShapeType, _shape.Dimension );
            nshp.Lock( DRAROVEL_Lock.Projection );
            for ( int p = 0; p < _shape.GetNumParts(); p++ )
            {
                nshp.AddPart();
                for ( int i = 0; i < _shape.GetPartSize( p ); i++ ) nshp.AddPoint3D( _shape.GetPoint3D( p, i ) );
            }
            nshp.Unlock();
            if ( _shape.Layer != null )
                foreach ( var f in _shape.Layer.FFields )
                {
                    if ( f.Deleted || FindField( f.NewName ) < 0 ) continue;
                    object v = _shape.GetFieldEx( f.NewName );
                    if ( v != null && !( v is DBNull ) ) nshp.SetField( f.NewName, v );
                }
            return nshp;
        }

        public List<DRAROVEL_FieldInfo> Fields { get { return FFields; } }

        public DRAROVEL_ShapeType DefaultShapeType { get; set; } = DRAROVEL_ShapeType.Unknown;

        public DRAROVEL_DimensionType DefaultDimension { get; set; } = DRAROVEL_DimensionType.XY;

        /// <summary>
        ///   Attribute filter applied by Loop; empty means all shapes.
        /// </summary>
        public string Scope { get; set; } = "";

        /// <summary>
        ///   Union of the extents of the shapes not deleted and of the extent set by hand.
        /// </summary>
        public override DRAROVEL_Extent Extent
        {
            get
            {
                DRAROVEL_Extent ext = FUserExtent;
                foreach ( DRAROVEL_Shape shp in FItems )
                    if ( !shp.IsDeleted && shp.GetNumPoints() > 0 )
                        ext = __Global.GisMaxExtent( ext, shp.Extent );
                return ext;
            }
        }

        /// <summary>
        ///   Draws, in their order, the shapes not deleted whose extent meets _extent; true when
        ///   the layer was drawn.
        /// </summary>
        public override bool DrawEx( DRAROVEL_Extent _extent )
        {
            if ( !base.DrawEx( _extent ) ) return false;
            foreach ( DRAROVEL_Shape shp in FItems.ToArray() )
            {
                if ( shp.IsDeleted || shp.GetNumPoints() == 0 ) continue;
                if ( !__Global.GisIsCommonExtent( shp.Extent, _extent ) ) continue;
                shp.Draw();
            }
            return true;
        }

        /// <summary>True when params section _index (its cache) shows _shp: the section is visible.</summary>
        internal bool checkParamsCache( DRAROVEL_Shape _shp, int _index )
        {
            if ( paramsCache.Count == 0 ) prepareParamsCache( "" );
            return _index >= 0 && _index < paramsCache.Count && paramsCache[ _index ].Visible;
        }

        public long GetLastUid() { return FLastUid; }

        /// <summary>
        ///   Adds a new empty shape of _type with the next uid.
        /// </summary>
        public DRAROVEL_Shape CreateShape( DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
        {
            long uid = ++FLastUid;
            DRAROVEL_Shape shp;
            switch ( _type )
            {
                case DRAROVEL_ShapeType.Point      : shp = new DRAROVEL_ShapePoint( null, null, false, uid, this, _dim ); break;
                case DRAROVEL_ShapeType.MultiPoint : shp = new DRAROVEL_ShapeMultiPoint( null, null, false, uid, this, _dim ); break;
                case DRAROVEL_ShapeType.Arc        : shp = new DRAROVEL_ShapeArc( null, null, false, uid, this, _dim ); break;
                case DRAROVEL_ShapeType.Polygon    : shp = new DRAROVEL_ShapePolygon( null, null, false, uid, this, _dim ); break;
                case DRAROVEL_ShapeType.MultiPatch : shp = new DRAROVEL_ShapeMultiPatch( null, null, false, uid, this, _dim ); break;
                default :
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), _type.ToString(), 0 );
            }
            FItems.Add( shp );
            FIsModified = true;
            return shp;
        }

        public DRAROVEL_Shape CreateShape( DRAROVEL_ShapeType _type )
        {
            return CreateShape( _type, DefaultDimension );
        }

        /// <summary>
        ///   The shape with _uid, or null.
        /// </summary>
        public virtual DRAROVEL_Shape GetShape( long _uid )
        {
            foreach ( DRAROVEL_Shape shp in FItems )
                if ( shp.Uid == _uid ) return shp;
            return null;
        }

        /// <summary>
        ///   Index of the field whose (new) name is _name, ignoring case; deleted fields and
        ///   unknown names give -1.
        /// </summary>
        public int FindField( string _name )
        {
            for ( int i = 0; i < FFields.Count; i++ )
                if ( !FFields[ i ].Deleted && String.Equals( FFields[ i ].NewName, _name, StringComparison.OrdinalIgnoreCase ) )
                    return i;
            return -1;
        }

        public DRAROVEL_FieldInfo FieldInfo( int _id ) { return FFields[ _id ]; }

        /// <summary>
        ///   Adds a field without marking the layer modified (used while reading).
        /// </summary>
        public void AddFieldInternal( string _name, DRAROVEL_FieldType _type, int _width, int _decimal )
        {
            FFields.Add( new DRAROVEL_FieldInfo( _name, _type, _width, _decimal ) );
        }

        /// <summary>
        ///   Adds a field; a name already in use raises EGIS_Exception.
        /// </summary>
        public void AddField( string _name, DRAROVEL_FieldType _type, int _width, int _decimal )
        {
            if ( FindField( _name ) >= 0 )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_WRONGFIELD ), _name, 0 );
            AddFieldInternal( _name, _type, _width, _decimal );
            FIsModified = true;
        }

        /// <summary>
        ///   Adds the fields of _layer that this layer lacks (by name).
        /// </summary>
        public void ImportStructure( DRAROVEL_LayerVector _layer )
        {
            if ( _layer == null || _layer == this ) return;
            foreach ( var f in _layer.FFields )
                if ( !f.Deleted && FindField( f.NewName ) < 0 )
                    AddFieldInternal( f.NewName, f.FieldType, f.NewWidth, f.NewDecimal );
        }

        /// <summary>
        ///   Gives each field an ExportName of at most _maxlen characters, unique within the layer
        ///   (a clash gets a numeric suffix).
        /// </summary>
        public void PrepareExportFieldNames( int _maxlen )
        {
            var used = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
            foreach ( var f in FFields )
            {
                if ( f.Deleted ) continue;
                string name = f.NewName.Length > _maxlen ? f.NewName.Substring( 0, _maxlen ) : f.NewName;
                for ( int i = 1; used.Contains( name ); i++ )
                {
                    string sfx = i.ToString();
                    string head = f.NewName.Length + sfx.Length > _maxlen ? f.NewName.Substring( 0, Math.Max( 0, _maxlen - sfx.Length ) ) : f.NewName;
                    name = head + sfx;
                }
                used.Add( name );
                f.ExportName = name;
            }
        }

        internal string sidecar( string _ext )
        {
            if ( String.IsNullOrEmpty( FPath ) || FPath.IndexOf( '{' ) >= 0 || FPath.Contains( "://" ) ) return null;
            return FPath + _ext;
        }

        /// <summary>
        ///   Writes the field structure beside the file (path + ".fld"), one "name=type,width,decimal"
        ///   line per field, for formats that do not keep field types themselves.
        /// </summary>
        public void ExportStructureToFLD()
        {
            string fld = sidecar( ".fld" );
            if ( fld == null ) return;
            var lines = new List<string>();
            foreach ( var f in FFields )
                if ( !f.Deleted )
                    lines.Add( String.Format( "{0}={1},{2},{3}", f.ExportName, f.FieldType, f.NewWidth, f.NewDecimal ) );
            File.WriteAllLines( fld, lines.ToArray() );
        }

        /// <summary>
        ///   Marks the pending field structure as saved: new names, widths and decimals become the
        ///   stored ones and deleted fields are dropped.
        /// </summary>
        public void SaveFieldRules()
        {
            FFields.RemoveAll( f => f.Deleted && f.Saved );
            foreach ( var f in FFields )
            {
                f.Name = f.NewName;
                f.Width = f.NewWidth;
                f.Decimal = f.NewDecimal;
                f.Saved = true;
            }
        }

        /// <summary>
        ///   Shapes of the layer within _extent, not deleted, matching _scope (only "" is
        ///   understood here) and, with _shape given, whose extent meets the shape's extent.
        /// </summary>
        public DRAROVEL_LayerVectorEnumeratorFactory Loop( DRAROVEL_Extent _extent, string _scope, DRAROVEL_Shape _shape, string _de9im )
        {
            string scope = String.IsNullOrEmpty( Scope ) ? _scope : ( String.IsNullOrEmpty( _scope ) ? Scope : Scope + " AND " + _scope );
            if ( !String.IsNullOrEmpty( scope ) )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), scope, 0 );
            return new DRAROVEL_LayerVectorEnumeratorFactory( this, _extent, _shape );
        }

        public DRAROVEL_LayerVectorEnumeratorFactory Loop()
        {
            return Loop( __Global.GisWholeWorld(), "", null, "" );
        }

        /// <summary>
        ///   Creates a new layer at _path of _type; formats write the file.
        /// </summary>
        public virtual void Build( string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
        {
            FPath = _path ?? "";
            DefaultShapeType = _type;
            DefaultDimension = _dim;
            FItems.Clear();
        }

        public void ImportLayer( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _scope, bool _truncated )
        {
            ImportLayerEx( _layer, _extent, _type, _scope, null, "", _truncated );
        }

        /// <summary>
        ///   Copies the shapes of _layer selected as by Loop (and of _type unless Unknown) into
        ///   this layer, with their values by field name.
        /// </summary>
        public virtual void ImportLayerEx( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                           string _scope, DRAROVEL_Shape _shape, string _de9im, bool _truncated )
        {
            if ( _layer == null || _layer == this ) return;
            ImportStructure( _layer );
            var src = new List<DRAROVEL_Shape>();
            foreach ( DRAROVEL_Shape shp in _layer.Loop( __Global.GisCommonExtent( _layer.Extent, _extent ), _scope, _shape, _de9im ) )
                src.Add( shp );
            foreach ( var shp in src )
            {
                var ex = shp.PrepareExportShape( CS, _extent, _truncated, true );
                if ( ex == null || ( _type != DRAROVEL_ShapeType.Unknown && ex.ShapeType != _type ) ) continue;
                var nshp = CreateShape( ex.ShapeType, ex.Dimension );
                nshp.Lock( DRAROVEL_Lock.Projection );
                for ( int p = 0; p < ex.GetNumParts(); p++ )
                {
                    nshp.AddPart();
                    for ( int i = 0; i < ex.GetPartSize( p ); i++ ) nshp.AddPoint3D( ex.GetPoint3D( p, i ) );
                }
                nshp.Unlock();
                foreach ( var f in _layer.FFields )
                    if ( !f.Deleted )
                    {
                        object v = ex.GetFieldEx( f.NewName );
                        if ( v != null && !( v is DBNull ) ) nshp.SetField( f.NewName, v );
                    }
            }
        }

        protected internal override void doDestroy()
        {
            FItems.Clear();
            FFields.Clear();
            base.doDestroy();
        }
    }
}
