/*
 * Loads GeoJSON, TopoJSON, CityJSON and geometryType-keyed feature JSON into a vector layer, and
 * writes layers back out as a GeoJSON FeatureCollection. On open, setUp picks a source (attached
 * stream, URL, inline text or file) and reads it as UTF-8 text. It parses the text into a JSON
 * tree and hands the root to find_global_type, which dispatches on the root's "type" member to the
 * feature, collection, topology, CityJSON or fallback readers; find_crs then sets the coordinate
 * system. The readers share state through fields: pJSONShp is the shape being filled, so a
 * feature's geometry must be read before the attributes that are written into it. The transform
 * and arc or vertex fields set by the topology and CityJSON readers are used by the point readers.
 * Saving streams each matching shape into a temporary file and swaps it into place, keeping a
 * backup until the final rename succeeds.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Text;
    using LorlaRel.RTL;

    /// <summary>
    /// Class for layer JSON (*.JSON, *.GEOJSON).
    /// </summary>
    /// <remarks>
    /// Reads GeoJSON files for both Geometry and Feature collection JSON format,
    /// as well as TopoJSON and CityJSON (3D multipatch) data.
    /// Additionally it can read ESRI-specific geometries.
    /// Layers are saved as GeoJSON feature collections.
    /// 
    /// The coordinate system is read from the file.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
    public class DRAROVEL_LayerJSON : DRAROVEL_LayerVector
    {
        /// <summary>
        /// The shape currently being filled. Every geometry reader replaces it with a newly created
        /// shape, and the attribute writers (add_attributes, add_gattributes,
        /// add_and_calc_cityjson) set fields on whatever it holds at that moment. A feature's
        /// properties therefore land on the last shape that its geometry produced.
        /// </summary>
        internal DRAROVEL_Shape pJSONShp;

        /// <summary>
        /// Geometry kind read from the root "geometryType" member by add_geometry. find_gfeature
        /// dispatches on it for every feature, and find_global_type maps it to DefaultShapeType. It
        /// stays at its default for GeoJSON, TopoJSON and CityJSON input.
        /// </summary>
        internal DRAROVEL_EsriJSONObjectType pEsriJSONType ;
        /// <summary>
        /// Type of the most recently parsed geometry, set by find_feature and
        /// add_cityjson_geometry. After a whole collection has been read it holds the last
        /// geometry's type, and find_global_type turns that into DefaultShapeType.
        /// </summary>
        internal DRAROVEL_GeoJSONObjectType  pGeoJSONType  ;
        /// <summary>
        /// Scale and translate factors from a TopoJSON or CityJSON "transform" member. Indices 0
        /// and 1 hold X and Y; index 2 (Z) is filled only by the CityJSON reader.
        /// </summary>
        internal DRAROVEL_TopoJSONTransform  pTopoJSONTrans;

        /// <summary>
        /// Set to true only when parse_topology or add_cityjson finds a "transform" member. While
        /// it is true, add_arcreference delta-decodes arc vertices, and add_point and
        /// add_cityjson_points apply scale and translate.
        /// </summary>
        internal bool pHasTransform              ;
        /// <summary>
        /// Holds either the TopoJSON "arcs" array or the CityJSON "vertices" array. Geometry
        /// entries refer into it by integer index, so it must be assigned before any arc or vertex
        /// reference is resolved.
        /// </summary>
        internal object pTopoJSONArcs            ;

#region helper methods
        /// <summary>
        /// Classifies the layer path by checking in a fixed order, and the first match wins. For
        /// example, a path starting with "{" gives Text, "roads.geojson" gives File, and
        /// "roads.shp" stays Unknown; with Unknown, setUp loads no text.
        /// </summary>
        internal DRAROVEL_GeoJSONSourceType DetectSource( String _file )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_GeoJSONSourceType result = DRAROVEL_GeoJSONSourceType.Unknown;

            // An attached Stream takes precedence over whatever the path contains.
            if ( lthis.Stream != null ) {
                result = DRAROVEL_GeoJSONSourceType.Stream;
            }
            else if ( lthis.DetectProtocol( _file ) != DRAROVEL_GeoJSONProtocolType.Unknown ) {
                result = DRAROVEL_GeoJSONSourceType.Service;
            }
            else if ( LorlaRel.RTL.__Global.Pos( "{", _file ) >= 0 ) {
                result = DRAROVEL_GeoJSONSourceType.Text;
            }
            else if ( LorlaRel.RTL.__Global.UpperCase( LorlaRel.RTL.__Global.ExtractFileExt( _file ) ) == ".GEOJSON" || LorlaRel.RTL.__Global.UpperCase( LorlaRel.RTL.__Global.ExtractFileExt( _file ) ) == ".JSON" ) {
                result = DRAROVEL_GeoJSONSourceType.File;
            }
            return result;
        }

        internal DRAROVEL_GeoJSONProtocolType DetectProtocol( String _file )
        {
            DRAROVEL_GeoJSONProtocolType result = default(DRAROVEL_GeoJSONProtocolType);
            result = DRAROVEL_GeoJSONProtocolType.Unknown;
            if ( LorlaRel.RTL.__Global.Pos( "http:", _file ) == 0 ) {
                result = DRAROVEL_GeoJSONProtocolType.HTTP;
            }
            else if ( LorlaRel.RTL.__Global.Pos( "https:", _file ) == 0 ) {
                result = DRAROVEL_GeoJSONProtocolType.HTTPS;
            }
            else if ( LorlaRel.RTL.__Global.Pos( "ftp:", _file ) == 0 ) {
                result = DRAROVEL_GeoJSONProtocolType.FTP;
            }
            return result;
        }

        /// <summary>
        /// Maps the "type" member of a JSON object to the geometry-type enum using exact string
        /// matches. Both a missing "type" and a differently spelled value such as "point" give
        /// Unknown, which find_global_type treats as the geometryType-keyed fallback format.
        /// </summary>
        internal DRAROVEL_GeoJSONObjectType obj_found( Object _obj )
        {
            DRAROVEL_GeoJSONObjectType result = default(DRAROVEL_GeoJSONObjectType);
            DRAROVEL_JSONIter iop = new DRAROVEL_JSONIter() ;
            string s;

            result = DRAROVEL_GeoJSONObjectType.Unknown;

            try {
                if ( __Global.JSONObjectFindFirst( "type", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    s = iop.val.AsString();
                    if ( s == "Point" ) {
                        result = DRAROVEL_GeoJSONObjectType.Point;
                    }
                    else if ( s == "LineString" ) {
                        result = DRAROVEL_GeoJSONObjectType.LineString;
                    }
                    else if ( s == "Polygon" ) {
                        result = DRAROVEL_GeoJSONObjectType.Polygon;
                    }
                    else if ( s == "MultiPoint" ) {
                        result = DRAROVEL_GeoJSONObjectType.MultiPoint;
                    }
                    else if ( s == "MultiLineString" ) {
                        result = DRAROVEL_GeoJSONObjectType.MultiLineString;
                    }
                    else if ( s == "MultiPolygon" ) {
                        result = DRAROVEL_GeoJSONObjectType.MultiPolygon;
                    }
                    else if ( s == "GeometryCollection" ) {
                        result = DRAROVEL_GeoJSONObjectType.GeometryCollection;
                    }
                    else if ( s == "Feature" ) {
                        result = DRAROVEL_GeoJSONObjectType.Feature;
                    }
                    else if ( s == "FeatureCollection" ) {
                        result = DRAROVEL_GeoJSONObjectType.FeatureCollection;
                    }
                    else if ( s == "Topology" ) {
                        result = DRAROVEL_GeoJSONObjectType.Topology;
                    }
                    else if ( s == "CityJSON" ) {
                        result = DRAROVEL_GeoJSONObjectType.CityJSON;
                    }
                    else if ( s == "MultiSurface" ) {
                        result = DRAROVEL_GeoJSONObjectType.MultiSurface;
                    }
                    else if ( s == "CompositeSurface" ) {
                        result = DRAROVEL_GeoJSONObjectType.CompositeSurface;
                    }
                    else if ( s == "Solid" ) {
                        result = DRAROVEL_GeoJSONObjectType.Solid;
                    }
                    else if ( s == "MultiSolid" ) {
                        result = DRAROVEL_GeoJSONObjectType.MultiSolid;
                    }
                    else if ( s == "CompositeSolid" ) {
                        result = DRAROVEL_GeoJSONObjectType.CompositeSolid;
                    }
                    else
                    {
                        result = DRAROVEL_GeoJSONObjectType.Unknown;
                    }
                }
            } finally {
                // The iterator is closed in finally, so it is released even when reading the value
                // throws.
                __Global.JSONObjectFindClose( ref iop );
            }
            return result;
        }

        /// <summary>
        /// Applies the same lookup to the root "geometryType" member. The four esriGeometry names
        /// map to point, polyline, polygon and multipoint. Any other value gives Unknown, and
        /// find_gfeature then builds no shape for the features.
        /// </summary>
        internal DRAROVEL_EsriJSONObjectType esriobj_found( Object _obj )
        {
            DRAROVEL_JSONIter iop = new DRAROVEL_JSONIter() ;
            DRAROVEL_EsriJSONObjectType result = default(DRAROVEL_EsriJSONObjectType);
            string s;

            result = DRAROVEL_EsriJSONObjectType.Unknown;

            try {
                if ( __Global.JSONObjectFindFirst( "geometryType", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    s = iop.val.AsString();
                    if ( s == "esriGeometryPoint" ) {
                        result = DRAROVEL_EsriJSONObjectType.Point;
                    }
                    else if ( s == "esriGeometryPolyline" ) {
                        result = DRAROVEL_EsriJSONObjectType.Polyline;
                    }
                    else if ( s == "esriGeometryPolygon" ) {
                        result = DRAROVEL_EsriJSONObjectType.Polygon;
                    }
                    else if ( s == "esriGeometryMultiPoint" ) {
                        result = DRAROVEL_EsriJSONObjectType.MultiPoint;
                    }
                    else
                    {
                        result = DRAROVEL_EsriJSONObjectType.Unknown;
                    }
                } 
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
            return result;
        }

        /// <summary>
        /// Entry point for a parsed root and for each TopoJSON object. The first switch reads the
        /// data; the next two derive DefaultShapeType, with the GeoJSON-type switch running last so
        /// it wins. For example, a FeatureCollection whose last feature is a MultiLineString ends
        /// with DefaultShapeType Arc.
        /// </summary>
        internal void find_global_type( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            switch ( lthis.obj_found( _obj ) )
            {
                case DRAROVEL_GeoJSONObjectType.Point :
                case DRAROVEL_GeoJSONObjectType.LineString :
                case DRAROVEL_GeoJSONObjectType.Polygon :
                case DRAROVEL_GeoJSONObjectType.MultiPoint :
                case DRAROVEL_GeoJSONObjectType.MultiLineString :
                case DRAROVEL_GeoJSONObjectType.MultiPolygon :
                case DRAROVEL_GeoJSONObjectType.GeometryCollection :
                    // A bare geometry object becomes a single shape with no attributes.
                    lthis.find_feature( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.Feature :
                    lthis.add_feature( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.FeatureCollection :
                    lthis.add_collection( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.Unknown :
                    // A root without a recognised "type" is read as the geometryType-keyed format,
                    // which expects "geometryType", "fields" or "fieldAliases", and "features".
                    lthis.add_geometry( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.Topology :
                    // Topology objects are nested: parse_topology calls back into find_global_type
                    // for each member of "objects".
                    lthis.parse_topology( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.CityJSON :
                    lthis.add_cityjson( _obj );
                    break;
            }

            // pEsriJSONType is set only by add_geometry, so for the other formats no case here
            // matches and DefaultShapeType is untouched.
            switch ( lthis.pEsriJSONType )
            {
                case DRAROVEL_EsriJSONObjectType.Point :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Point;
                    break;
                case DRAROVEL_EsriJSONObjectType.MultiPoint :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.MultiPoint;
                    break;
                case DRAROVEL_EsriJSONObjectType.Polyline :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Arc;
                    break;
                case DRAROVEL_EsriJSONObjectType.Polygon :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Polygon;
                    break;
            }

            // Types not listed here, such as Feature or Unknown, leave DefaultShapeType as it was.
            switch ( lthis.pGeoJSONType )
            {
                case DRAROVEL_GeoJSONObjectType.Point :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Point;
                    break;
                case DRAROVEL_GeoJSONObjectType.LineString :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Arc;
                    break;
                case DRAROVEL_GeoJSONObjectType.Polygon :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Polygon;
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiPoint :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.MultiPoint;
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiLineString :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Arc;
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiPolygon :
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Polygon;
                    break;
                case DRAROVEL_GeoJSONObjectType.GeometryCollection :
                    // pGeoJSONType equals GeometryCollection only when find_feature's final
                    // assignment for the collection is the last one made.
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.Complex;
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiSurface :
                case DRAROVEL_GeoJSONObjectType.CompositeSurface :
                case DRAROVEL_GeoJSONObjectType.Solid :
                case DRAROVEL_GeoJSONObjectType.MultiSolid :
                case DRAROVEL_GeoJSONObjectType.CompositeSolid :
                    // Every CityJSON surface and solid kind maps to a multipatch shape type.
                    lthis.DefaultShapeType = DRAROVEL_ShapeType.MultiPatch;
                    break;
            }
        }

        /// <summary>
        /// Sets the coordinate system from either a GeoJSON "crs" member or a "spatialReference"
        /// member. Only one of them may be present: when both or neither are present, the CS is
        /// left unchanged.
        /// </summary>
        internal void find_crs( Object _obj )
        {
            DRAROVEL_JSONObject o,p,q,r,s,t;
            String UPs;
            String s1;
            DRAROVEL_JSONObject crs = __Global.JSONObjectFind( "crs", _obj as DRAROVEL_JSONObject ) ;
            DRAROVEL_JSONObject esriSR = __Global.JSONObjectFind( "spatialReference", _obj as DRAROVEL_JSONObject ) ;
             
            if ( ( crs != null ) && ( esriSR == null ) ) {
                o = __Global.JSONObjectFind( "type", crs );
                // Without a "type" inside "crs", nothing is set.
                if ( o == null ) {
                    return;
                }
                // Upper-cased so "name", "Name" and "NAME" all match.
                UPs = LorlaRel.RTL.__Global.UpperCase( o.AsString() );

                p = __Global.JSONObjectFind( "properties", crs );
                // Every crs type reads its value from "properties"; without that member nothing is
                // set.
                if ( p == null ) {
                    return;
                }

                if ( UPs == "NAME" ) {
                    q = __Global.JSONObjectFind( "name", p );
                    if ( q != null ) {
                        s1 = q.AsString();
                        // The name string, for example a URN, is passed unchanged to SetCSByWKT.
                        SetCSByWKT( s1 ) ;
                    }
                }
                else if ( UPs == "EPSG" ) {
                    r = __Global.JSONObjectFind( "code", p );
                    if ( r != null ) {
                        // The EPSG variant carries an integer code in "properties.code".
                        int epsg = r.AsInteger() ;
                        SetCSByEPSG( epsg ) ;
                    }
                }
                else if ( ( UPs == "URL" ) || ( UPs == "LINK" ) ) {
                    // "url" is tried first, then "href". The reference string itself is passed to
                    // SetCSByWKT; nothing is fetched from it.
                    q = __Global.JSONObjectFind( "url", p );
                    if ( q == null ) {
                        q = __Global.JSONObjectFind( "href", p );
                    }
                    if ( q != null ) {
                        s1 = q.AsString();
                        SetCSByWKT( s1 ) ;
                    }
                }
                else if ( UPs == "OGC" ) {
                    q = __Global.JSONObjectFind( "urn", p );
                    if ( q != null ) {
                        s1 = q.AsString();
                        SetCSByWKT( s1 ) ; 
                    }
                }
            }
            else if ( ( crs == null ) && ( esriSR != null ) ) {
                // "wkid" is preferred; "wkt" is read only when "wkid" is absent.
                t = __Global.JSONObjectFind( "wkid", esriSR );
                if ( t != null ) {
                    SetCSByEPSG( t.AsInteger() ) ;
                }
                else {
                    s = __Global.JSONObjectFind( "wkt", esriSR );
                    if ( s != null ) {
                        SetCSByWKT( s.AsString() ) ;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one shape from a GeoJSON geometry object according to its type. Non-geometry
        /// types create nothing here but still overwrite pGeoJSONType.
        /// </summary>
        internal void find_feature( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_GeoJSONObjectType objtype = lthis.obj_found( _obj );

            switch ( objtype )
            {
                case DRAROVEL_GeoJSONObjectType.Point :
                    lthis.add_point_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiPoint :
                    lthis.add_multipoint_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.LineString :
                    lthis.add_line_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.Polygon :
                    lthis.add_polygon_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiLineString :
                    lthis.add_multiline_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiPolygon :
                    lthis.add_multipolygon_geoms( _obj );
                    break;
                case DRAROVEL_GeoJSONObjectType.GeometryCollection :
                    // Each member of a GeometryCollection is dispatched back here, so it becomes a
                    // separate shape.
                    lthis.add_complex_geoms( _obj );
                    break;
            }
            // Assigned after the switch. For a GeometryCollection, the recursive calls first store
            // their members' types, and this assignment then sets GeometryCollection again.
            pGeoJSONType = objtype;
        }

        /// <summary>
        /// Reads "geometry" before "properties" because add_attributes writes into pJSONShp, which
        /// only the geometry step creates. Reversing the order would attach the properties to the
        /// previous feature's shape.
        /// </summary>
        internal void add_feature( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;

            iop = new DRAROVEL_JSONIter() ;
            try {
                // When "geometry" is absent or not a recognised geometry, no new shape is created
                // and pJSONShp keeps its previous value.
                if ( __Global.JSONObjectFindFirst( "geometry", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.find_feature( iop.val );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            // The iterator was closed above and is reused here for the second lookup.
            try {
                if ( __Global.JSONObjectFindFirst( "properties", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.add_attributes( iop.val );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Walks every key of a "properties" object. For each key it makes sure a field exists,
        /// typing a new field from the first value seen, then stores the value in pJSONShp. For
        /// example, {"pop":3} creates Number(10,0); a later {"pop":3.5} keeps the field Number but
        /// raises its decimals to 7.
        /// </summary>
        internal void add_attributes( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            DRAROVEL_FieldType ltype;
            int fld ;
            DRAROVEL_FieldInfo f;

            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    do
                    {
                        // The type comes from this value alone, so the same key can yield
                        // different types in different features.
                        ltype = lthis.json_get_field_type( iop.val );
                        fld = lthis.FindField( iop.key );

                        if ( fld < 0 ) {
                            // New field sizes: String width 1, Number width 10, Float width 10
                            // with 7 decimals, Boolean width 1. Unlisted kinds fall back to
                            // String.
                            switch ( ltype ) {
                                case DRAROVEL_FieldType.String :
                                    lthis.AddFieldInternal( iop.key, DRAROVEL_FieldType.String, 1, 0 );
                                    break;
                                case DRAROVEL_FieldType.Number :
                                    lthis.AddFieldInternal( iop.key, DRAROVEL_FieldType.Number, 10, 0 );
                                    break;
                                case DRAROVEL_FieldType.Float :
                                    lthis.AddFieldInternal( iop.key, DRAROVEL_FieldType.Float, 10, 7 );
                                    break;
                                case DRAROVEL_FieldType.Boolean :
                                    lthis.AddFieldInternal( iop.key, DRAROVEL_FieldType.Boolean, 1, 0 );
                                    break;
                                default :
                                    lthis.AddFieldInternal( iop.key, DRAROVEL_FieldType.String, 1, 0 );
                                    break;
                            }
                        }
                        else {
                            f = lthis.FieldInfo( fld );
                            // Only a Number field that meets a Float value is adjusted, by setting
                            // 7 decimals. Any other mismatch keeps the field's type, and the value
                            // below is still converted by its own detected type.
                            if ( f.FieldType != ltype ) {
                                if ( f.FieldType == DRAROVEL_FieldType.Number && ltype == DRAROVEL_FieldType.Float ) {
                                    f.Decimal = 7;
                                    f.NewDecimal = 7;
                                }
                            }
                        }

                        // Values are written only when a shape exists; with a null pJSONShp,
                        // fields are declared but no value is stored.
                        if ( iop.val != null && ( pJSONShp != null ) ) {
                            switch ( ltype ) {
                                case DRAROVEL_FieldType.String :
                                    pJSONShp.SetField( iop.key, iop.val.AsString() );
                                    break;
                                case DRAROVEL_FieldType.Number :
                                    pJSONShp.SetField( iop.key, iop.val.AsInteger() );
                                    break;
                                case DRAROVEL_FieldType.Float :
                                    pJSONShp.SetField( iop.key, iop.val.AsDouble() );
                                    break;
                                case DRAROVEL_FieldType.Boolean :
                                    // Boolean values are stored through their string form.
                                    pJSONShp.SetField( iop.key, iop.val.AsString() );
                                    break;
                                default :
                                    pJSONShp.SetField( iop.key, iop.val.AsString() );
                                    break;
                            }
                        }
                    } while ( __Global.JSONObjectFindNext( ref iop ) );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Maps a JSON value kind to a field type. Only string, boolean, real and integer have
        /// their own types; null, empty, object and any other kind, such as an array, become
        /// String.
        /// </summary>
        internal DRAROVEL_FieldType json_get_field_type( Object _obj )
        {
            DRAROVEL_FieldType result = default(DRAROVEL_FieldType);
            switch ( __Global.JSONObjectGetType( _obj as DRAROVEL_JSONObject ) )
            {
                case DRAROVEL_JSONType.String :
                    result = DRAROVEL_FieldType.String;
                    break;
                case DRAROVEL_JSONType.Boolean :
                    result = DRAROVEL_FieldType.Boolean;
                    break;
                case DRAROVEL_JSONType.Real :
                    result = DRAROVEL_FieldType.Float;
                    break;
                case DRAROVEL_JSONType.Int :
                    result = DRAROVEL_FieldType.Number;
                    break;
                case DRAROVEL_JSONType.Empty :
                    result = DRAROVEL_FieldType.String;
                    break;
                case DRAROVEL_JSONType.Null :
                    result = DRAROVEL_FieldType.String;
                    break;
                case DRAROVEL_JSONType.Object :
                    result = DRAROVEL_FieldType.String;
                    break;
                default :
                    result = DRAROVEL_FieldType.String;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads each element of the "features" array through add_feature, reporting progress as it
        /// goes. A missing or non-array "features" member adds nothing.
        /// </summary>
        internal void add_collection( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONObject val;
            DRAROVEL_JSONObject feature;
            DRAROVEL_JSONIter iop ;
            int cnt;
            bool busy;

            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( "features", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    val = iop.val;
                    if ( ( val != null ) && ( __Global.JSONObjectGetType( val ) == DRAROVEL_JSONType.Array ) ) {
                        for (int i = 0; i <= val.AsArray.Count - 1; i++) {
                            cnt = i;
                            
                            feature = val.AsArray[ i ];
                            lthis.add_feature( feature );

                            // Progress is raised at features 0, 100, 200 and so on, with the total
                            // count as the upper bound.
                            if ( cnt % 100 == 0 ) {
                                busy = lthis.RaiseBusyShake( this, cnt, val.AsArray.Count );
                            }
                        }
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Creates a one-part XYZM point shape from "coordinates". The shape is locked for
        /// projection while points are added and unlocked in finally, even if reading a coordinate
        /// throws.
        /// </summary>
        internal void add_point_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        lthis.pJSONShp.AddPart();

                        lthis.add_point( iop.val, pJSONShp );
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Puts all positions of a MultiPoint into a single part of one multipoint shape. If
        /// "coordinates" is not an array, the shape is still created but receives no part.
        /// </summary>
        internal void add_multipoint_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i;
            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPoint, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            lthis.pJSONShp.AddPart();

                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                lthis.add_point( iop.val.AsArray[ i ],lthis.pJSONShp );
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Reads a LineString from "coordinates" as one part. When "coordinates" is absent, it
        /// reads a TopoJSON "arcs" list instead: the arcs are concatenated into one part and the
        /// object's "id" is copied.
        /// </summary>
        internal void add_line_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i;
            bool coords_found;
            DRAROVEL_JSONObject arcs;

            iop = new DRAROVEL_JSONIter() ;
            coords_found = false;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    coords_found = true;
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                        lthis.pJSONShp.AddPart();

                        // A non-array "coordinates" leaves the shape with one empty part.
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                lthis.add_point(iop.val.AsArray[i],lthis.pJSONShp);
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            // The arc fallback runs only when "coordinates" is missing, as in TopoJSON geometry
            // objects.
            if ( !coords_found ) {
                try {
                    if ( __Global.JSONObjectFindFirst( "arcs", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                        lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XYZM );
                        try {
                            lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                            lthis.pJSONShp.AddPart();

                            lthis.add_arcreference( iop.val, pJSONShp );

                            // The TopoJSON object's "id" goes into the "id" field that
                            // parse_topology declared before calling in.
                            arcs = __Global.JSONObjectFind( "id", _obj as DRAROVEL_JSONObject );
                            if ( arcs != null ) {
                                pJSONShp.SetField( "id", arcs.AsString() );
                            }
                        } finally {
                            lthis.pJSONShp.Unlock();
                        }
                    }
                } finally {
                    __Global.JSONObjectFindClose( ref iop );
                }
            }
        }

        /// <summary>
        /// Each ring of a Polygon becomes one part of a single polygon shape; an outer ring plus
        /// one hole gives 2 parts. In the TopoJSON fallback, each ring is itself a list of arc
        /// indices resolved by add_arcreference.
        /// </summary>
        internal void add_polygon_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i, j;
            bool coords_found;
            DRAROVEL_JSONObject arcs;

            iop = new DRAROVEL_JSONIter() ;
            coords_found = false;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    coords_found = true;
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                // AddPart precedes the null check, so a null ring still leaves an
                                // empty part.
                                lthis.pJSONShp.AddPart();
                                if ( iop.val.AsArray[ i ] != null ) {
                                    for (j = 0; j <= iop.val.AsArray[ i ].AsArray.Count - 1; j++) {
                                        lthis.add_point(iop.val.AsArray[ i ].AsArray[ j ],lthis.pJSONShp);
                                    }
                                }
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            if ( !coords_found ) {
                try {
                    if ( __Global.JSONObjectFindFirst( "arcs", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                        lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XYZM );
                        try {
                            lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                            if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                                for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                    lthis.pJSONShp.AddPart();
                                    if ( iop.val.AsArray[ i ] != null ) {
                                        lthis.add_arcreference( iop.val.AsArray[ i ], pJSONShp );
                                    }
                                }
                            }

                            arcs = __Global.JSONObjectFind( "id", _obj as DRAROVEL_JSONObject );
                            if ( arcs != null ) {
                                pJSONShp.SetField( "id", arcs.AsString() );
                            }
                        } finally {
                            lthis.pJSONShp.Unlock();
                        }
                    }
                } finally {
                    __Global.JSONObjectFindClose( ref iop );
                }
            }
        }

        /// <summary>
        /// Works like the polygon reader but builds an Arc shape, with each line of the
        /// MultiLineString becoming one part. The arc fallback treats each line as a list of arc
        /// indices.
        /// </summary>
        internal void add_multiline_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i, j;
            bool coords_found;
            DRAROVEL_JSONObject arcs;

            iop = new DRAROVEL_JSONIter() ;
            coords_found = false;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    coords_found = true;
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                lthis.pJSONShp.AddPart();
                                if ( iop.val.AsArray[ i ] != null ) {
                                    for (j = 0; j <= iop.val.AsArray[ i ].AsArray.Count - 1; j++) {
                                        lthis.add_point(iop.val.AsArray[ i ].AsArray[ j ],lthis.pJSONShp);
                                    }
                                }
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            if ( !coords_found ) {
                try {
                    if ( __Global.JSONObjectFindFirst( "arcs", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                        lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XYZM );
                        try {
                            lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                            if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                                for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                    lthis.pJSONShp.AddPart();
                                    if ( iop.val.AsArray[ i ] != null ) {
                                        lthis.add_arcreference( iop.val.AsArray[ i ], pJSONShp );
                                    }
                                }
                            }

                            arcs = __Global.JSONObjectFind( "id", _obj as DRAROVEL_JSONObject );
                            if ( arcs != null ) {
                                pJSONShp.SetField( "id", arcs.AsString() );
                            }
                        } finally {
                            lthis.pJSONShp.Unlock();
                        }
                    }
                } finally {
                    __Global.JSONObjectFindClose( ref iop );
                }
            }
        }

        /// <summary>
        /// Flattens a MultiPolygon into one polygon shape in which every ring of every polygon is a
        /// part. For example, two polygons, one of them with a hole, give 3 parts, and the grouping
        /// of rings into polygons is not kept.
        /// </summary>
        internal void add_multipolygon_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i, j, k;
            bool coords_found;
            DRAROVEL_JSONObject polygon;
            DRAROVEL_JSONObject ring;
            DRAROVEL_JSONObject arcs;

            iop = new DRAROVEL_JSONIter() ;
            coords_found = false;
            try {
                if ( __Global.JSONObjectFindFirst( "coordinates", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    coords_found = true;
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XYZM );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                polygon = iop.val.AsArray[ i ];
                                // A non-array polygon entry adds no part. A non-array ring still
                                // adds an empty part, because AddPart runs before the ring's type
                                // is checked.
                                if ( __Global.JSONObjectGetType( polygon ) == DRAROVEL_JSONType.Array ) {
                                    for (j = 0; j <= polygon.AsArray.Count - 1; j++) {
                                        ring = polygon.AsArray[ j ];
                                        lthis.pJSONShp.AddPart();
                                        if ( __Global.JSONObjectGetType( ring ) == DRAROVEL_JSONType.Array ) {
                                            for (k = 0; k <= ring.AsArray.Count - 1; k++) {
                                                lthis.add_point( ring.AsArray[ k ], lthis.pJSONShp ) ;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            if ( !coords_found ) {
                try {
                    if ( __Global.JSONObjectFindFirst( "arcs", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                        lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XYZM );
                        try {
                            lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                            if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                                for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                    polygon = iop.val.AsArray[ i ];
                                    if ( __Global.JSONObjectGetType( polygon ) == DRAROVEL_JSONType.Array ) {
                                        for (j = 0; j <= polygon.AsArray.Count - 1; j++) {
                                            ring = polygon.AsArray[ j ] ;
                                            lthis.pJSONShp.AddPart();
                                            if ( __Global.JSONObjectGetType( ring ) == DRAROVEL_JSONType.Array ) {
                                                // Each ring is an arc-index list, and its arcs are
                                                // concatenated into the part just opened.
                                                lthis.add_arcreference( ring, lthis.pJSONShp );
                                            }
                                        }
                                    }
                                }
                            }

                            arcs = __Global.JSONObjectFind( "id", _obj as DRAROVEL_JSONObject );
                            if ( arcs != null ) {
                                pJSONShp.SetField( "id",arcs.AsString() );
                            }
                        } finally {
                            lthis.pJSONShp.Unlock();
                        }
                    }
                } finally {
                    __Global.JSONObjectFindClose( ref iop );
                }
            }
        }

        /// <summary>
        /// Sends each member of "geometries" back through find_feature, so every member becomes its
        /// own shape, and pJSONShp ends up on the last one. A later properties step therefore
        /// writes only into that last shape.
        /// </summary>
        internal void add_complex_geoms( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i;

            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( "geometries", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                        for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                            lthis.find_feature( iop.val.AsArray[ i ] );
                        }
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Appends one position array [x, y, z?, m?] to the shape. Z and M default to 0, and the
        /// transform touches only X and Y. For example, [3,4] with scale [0.5,0.5] and translate
        /// [100,200] gives (101.5, 202, 0, 0).
        /// </summary>
        internal void add_point( Object _obj, DRAROVEL_Shape _shp )
        {
            int size;
            double X = 0;
            double Y = 0;
            double Z = 0;
            double M = 0;

            if ( __Global.JSONObjectGetType( _obj as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                size = (_obj as DRAROVEL_JSONObject).AsArray.Count ;
                // At least two numbers are needed to read X and Y; the third and fourth entries
                // are optional.
                if ( size > 1 ) {
                    X = (_obj as DRAROVEL_JSONObject).AsArray[ 0 ].AsDouble();
                    Y = (_obj as DRAROVEL_JSONObject).AsArray[ 1 ].AsDouble();
                    Z = 0.0;
                    M = 0.0;
                }

                if ( size > 2 ) {
                    Z = (_obj as DRAROVEL_JSONObject).AsArray[ 2 ].AsDouble();
                }

                if ( size > 3 ) {
                    M = (_obj as DRAROVEL_JSONObject).AsArray[ 3 ].AsDouble();
                }

                // Positions read here are scaled directly, without the delta accumulation that
                // add_arcreference applies to arcs.
                if ( pHasTransform ) {
                    X  = X  * pTopoJSONTrans.scale[ 0 ] + pTopoJSONTrans.translate[ 0 ];  // apply scale/translate
                    Y  = Y  * pTopoJSONTrans.scale[ 1 ] + pTopoJSONTrans.translate[ 1 ];
                }

                _shp.AddPoint3D( __Global.GisPoint3D( 
                                                    X, 
                                                    Y, 
                                                    Z,
                                                    M
                                                ) 
                                 ) ;
            }
        }

        /// <summary>
        /// Reader for the geometryType-keyed format. It first fixes the geometry kind and declares
        /// fields from "fields" or "fieldAliases", then reads every element of "features". The
        /// fields must exist first because add_gattributes writes only into declared fields.
        /// </summary>
        internal void add_geometry( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONObject gobj, p;
            DRAROVEL_JSONIter iop ;
            int cnt;
            bool busy;

            iop = new DRAROVEL_JSONIter() ;
            pEsriJSONType = lthis.esriobj_found( _obj );
            lthis.add_global_attributes( _obj );

            try {
                if ( __Global.JSONObjectFindFirst( "features", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    p = iop.val;
                    if ( ( p != null ) && ( __Global.JSONObjectGetType( p ) == DRAROVEL_JSONType.Array ) ) {
                        for (int i = 0; i <= p.AsArray.Count - 1; i++) {
                            cnt = i;
                            gobj = p.AsArray[ i ];

                            lthis.add_gfeature( gobj );
                            // Progress is raised at features 0, 100, 200 and so on.
                            if ( i % 100 == 0 ) {
                                busy = lthis.RaiseBusyShake( this, cnt, p.AsArray.Count );
                            }
                        }
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Reads a feature's "geometry" before its "attributes", for the same reason as
        /// add_feature: the attributes are written into the shape the geometry creates.
        /// </summary>
        internal void add_gfeature( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;

            iop = new DRAROVEL_JSONIter() ;
            try {
                if ( __Global.JSONObjectFindFirst( "geometry", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.find_gfeature( iop.val );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }

            try {
                if ( __Global.JSONObjectFindFirst( "attributes", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.add_gattributes( iop.val );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Builds the feature's shape according to the layer-wide kind read from the root, not from
        /// anything in the geometry itself. With an Unknown kind, nothing is built.
        /// </summary>
        internal void find_gfeature( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            switch ( lthis.pEsriJSONType )
            {
                case DRAROVEL_EsriJSONObjectType.Point :
                    lthis.calc_esri_point( _obj );
                    break;
                case DRAROVEL_EsriJSONObjectType.MultiPoint :
                    lthis.calc_esri_multipoint( _obj );
                    break;
                case DRAROVEL_EsriJSONObjectType.Polyline :
                    lthis.calc_esri_line( _obj );
                    break;
                case DRAROVEL_EsriJSONObjectType.Polygon :
                    lthis.calc_esri_polygon( _obj );
                    break;
            }
        }

        /// <summary>
        /// Declares fields from the root "fields" list using name, type and optional length, or
        /// otherwise from the keys of "fieldAliases". Names already present are skipped, so
        /// repeated declarations never duplicate a field.
        /// </summary>
        internal void add_global_attributes( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            int i;
            DRAROVEL_JSONObject flds;
            DRAROVEL_JSONObject o, oname, otype, olen;
            DRAROVEL_JSONIter iterator ;
            iterator = new DRAROVEL_JSONIter() ;

            flds = __Global.JSONObjectFind( "fields", _obj as DRAROVEL_JSONObject );
            if ( flds != null ) {
                // "fields" is read as an array, and null entries are skipped.
                for (i = 0; i <= flds.AsArray.Count - 1; i++) {
                    o = flds.AsArray[ i ];
                    if ( o != null ) {
                        oname = __Global.JSONObjectFind( "name", o );
                        otype = __Global.JSONObjectFind( "type", o );
                        olen = __Global.JSONObjectFind( "length", o );

                        // Entries lacking "name" or "type" are ignored.
                        if ( oname != null && otype != null && lthis.FindField( oname.AsString() ) < 0 ) {
                            if ( otype.AsString() == "esriFieldTypeString" ) {
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.String, 1, 0 );
                            }
                            else if ( otype.AsString() == "esriFieldTypeOID" ) {
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.Number, 10, 0 );
                            }
                            else if ( otype.AsString() == "esriFieldTypeSmallInteger" ) {
                                // Type mapping: OID and Integer become Number width 10,
                                // SmallInteger becomes Number width 5, Double becomes Float with
                                // width 0, and String or any unlisted type becomes String width 1.
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.Number, 5, 0 );
                            }
                            else if ( otype.AsString() == "esriFieldTypeInteger" ) {
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.Number, 10, 0 );
                            }
                            else if ( otype.AsString() == "esriFieldTypeDouble" ) {
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.Float, 0, 0 );
                            }
                            else {
                                lthis.AddFieldInternal( oname.AsString(), DRAROVEL_FieldType.String, 1, 0 );
                            }

                            // Width and the UID flag are applied to the field at the last index,
                            // which the code takes to be the one just added.
                            DRAROVEL_FieldInfo field_info = lthis.FieldInfo( lthis.Fields.Count - 1 );
                            if ( olen != null ) {
                                // A declared "length" replaces the default width; for example, a
                                // string field with length 50 gets width 50.
                                field_info.Width = olen.AsInteger();
                            }

                            if ( otype.AsString() == "esriFieldTypeOID" ) {
                                // The OID field is flagged as the unique identifier.
                                field_info.IsUID = true ;
                            }
                        }
                    }
                }
            }
            else {
                // Consulted only when "fields" is absent. Every alias key becomes a String field,
                // because no type information is available there.
                flds = __Global.JSONObjectFind( "fieldAliases", _obj as DRAROVEL_JSONObject );
                if ( flds != null ) {
                    try {
                        if ( __Global.JSONObjectFindFirst( flds, ref iterator ) ) {
                            do
                            {
                                if ( lthis.FindField( iterator.key ) < 0 ) {
                                    lthis.AddFieldInternal( iterator.key, DRAROVEL_FieldType.String, 1, 0 );
                                }
                            } while ( __Global.JSONObjectFindNext( ref iterator ) );
                        }
                    } finally {
                        __Global.JSONObjectFindClose( ref iterator );
                    }
                }
            }
        }

        /// <summary>
        /// Builds an XY point from the "x" and "y" members. When either member is missing, no shape
        /// is created and pJSONShp is left as it was.
        /// </summary>
        internal void calc_esri_point( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;

            DRAROVEL_JSONObject px = __Global.JSONObjectFind( "x", _obj as DRAROVEL_JSONObject );
            DRAROVEL_JSONObject py = __Global.JSONObjectFind( "y", _obj as DRAROVEL_JSONObject );

            if ( px != null && py != null) {
                pJSONShp = lthis.CreateShape(DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY);
                pJSONShp.Lock(DRAROVEL_Lock.Projection);
                pJSONShp.AddPart();
                double tmpX = px.AsDouble();
                double tmpY = py.AsDouble();
                pJSONShp.AddPoint(__Global.GisPoint(tmpX, tmpY));
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Reads "paths" into an Arc shape, with each path as one part. Positions go through
        /// add_point, so they receive the same X/Y handling as GeoJSON positions.
        /// </summary>
        internal void calc_esri_line( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i;
            iop = new DRAROVEL_JSONIter() ;

            try {
                if ( __Global.JSONObjectFindFirst( "paths", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XY );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                pJSONShp.AddPart();
                                if ( iop.val.AsArray[ i ] != null ) {
                                    for (int j = 0; j <= iop.val.AsArray[ i ].AsArray.Count - 1; j++) {
                                        lthis.add_point( iop.val.AsArray[ i ].AsArray[ j ], lthis.pJSONShp );
                                    }
                                }
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Reads "rings" into one polygon shape, with each array ring as one part. Non-array rings
        /// are skipped without adding a part.
        /// </summary>
        internal void calc_esri_polygon( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONIter iop ;
            int i;
            DRAROVEL_JSONObject polygon;
            iop = new DRAROVEL_JSONIter() ;

            try {
                if ( __Global.JSONObjectFindFirst( "rings", _obj as DRAROVEL_JSONObject, ref iop ) ) {
                    lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY );
                    try {
                        lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                        if ( __Global.JSONObjectGetType( iop.val ) == DRAROVEL_JSONType.Array ) {
                            for (i = 0; i <= iop.val.AsArray.Count - 1; i++) {
                                polygon = iop.val.AsArray[ i ];
                                if ( __Global.JSONObjectGetType( polygon ) == DRAROVEL_JSONType.Array ) {
                                    lthis.pJSONShp.AddPart();
                                    for (int j = 0; j <= polygon.AsArray.Count - 1; j++) {
                                        lthis.add_point( polygon.AsArray[ j ], pJSONShp );
                                    }
                                }
                            }
                        }
                    } finally {
                        lthis.pJSONShp.Unlock();
                    }
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Reads "points" into a single part of a multipoint shape, one [x, y] pair per point.
        /// </summary>
        internal void calc_esri_multipoint( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            int i;
            DRAROVEL_JSONObject pts = __Global.JSONObjectFind( "points", _obj as DRAROVEL_JSONObject );

            if ( pts != null ) {
                lthis.pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPoint, DRAROVEL_DimensionType.XY );
                lthis.pJSONShp.Lock( DRAROVEL_Lock.Projection );
                lthis.pJSONShp.AddPart();
                if ( __Global.JSONObjectGetType( pts ) == DRAROVEL_JSONType.Array ) {
                    for (i = 0; i <= pts.AsArray.Count - 1; i++) {
                        lthis.esri_add_point( pts.AsArray[ i ], lthis.pJSONShp );
                    }
                }
                lthis.pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Copies a feature's "attributes" into pJSONShp, but only for keys that match declared
        /// fields. Each value is converted by the field's declared type rather than the value's
        /// kind; for example, a Number field receives AsInteger of the value.
        /// </summary>
        internal void add_gattributes( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            int fld;
            DRAROVEL_JSONIter iterator ;
            iterator = new DRAROVEL_JSONIter() ;

            // Without a current shape, there is nothing to write into.
            if ( pJSONShp == null ) return;
            
            try {
                if ( __Global.JSONObjectFindFirst( _obj as DRAROVEL_JSONObject, ref iterator ) ) {
                    do
                    {
                        // Null values are skipped, so the field stays unset on this shape.
                        if ( iterator.val != null ) {
                            fld = lthis.FindField( iterator.key );
                            if ( fld > -1 ) {
                                switch ( lthis.FieldInfo( fld ).FieldType ) {
                                    case DRAROVEL_FieldType.String :
                                        pJSONShp.SetField( iterator.key, iterator.val.AsString() );
                                        break;
                                    case DRAROVEL_FieldType.Number :
                                        pJSONShp.SetField( iterator.key, iterator.val.AsInteger() );
                                        break;
                                    case DRAROVEL_FieldType.Float :
                                        pJSONShp.SetField( iterator.key, iterator.val.AsDouble() );
                                        break;
                                    default :
                                        pJSONShp.SetField( iterator.key, iterator.val.AsString() );
                                        break;
                                }
                            }
                        }
                    } while ( __Global.JSONObjectFindNext( ref iterator ) );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iterator );
            }
        }

        /// <summary>
        /// Appends the first two numbers of a point array as X and Y; any further entries are
        /// ignored, and no transform is applied.
        /// </summary>
        internal void esri_add_point( Object _obj, DRAROVEL_Shape _shp )
        {
            DRAROVEL_Point pt = new DRAROVEL_Point() ;
            if ( __Global.JSONObjectGetType( _obj as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                if ( ( _obj as DRAROVEL_JSONObject ).AsArray.Count > 1 ) {
                    pt.X = ( _obj as DRAROVEL_JSONObject ).AsArray[ 0 ].AsDouble();
                    pt.Y = ( _obj as DRAROVEL_JSONObject ).AsArray[ 1 ].AsDouble();
                }
                _shp.AddPoint( pt );
            }
        }

        /// <summary>
        /// Reads a CityJSON document in three steps. The optional "transform" is read first, then
        /// the metadata extent and CRS. Finally every entry of "CityObjects" is read, with geometry
        /// resolved through the shared "vertices" array.
        /// </summary>
        internal void add_cityjson( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            double sx, sy, sz, tx, ty, tz ;

            DRAROVEL_JSONObject p, q, o;
            DRAROVEL_JSONIter iop ;
            
            iop = new DRAROVEL_JSONIter() ;
            
            q = __Global.JSONObjectFind( "transform", _obj as DRAROVEL_JSONObject );
            pHasTransform = false;
            if ( q != null ) {
                p = __Global.JSONObjectFind( "scale", q );
                o = __Global.JSONObjectFind( "translate", q );
                
                sx = 0; sy = 0; sz = 0 ;
                // The scale is accepted only when it is an array of exactly three numbers;
                // otherwise it stays 0 on all axes.
                if ( ( p != null ) && 
                    ( __Global.JSONObjectGetType( p) == DRAROVEL_JSONType.Array ) &&
                    ( p.AsArray.Count == 3 ) ) {
                    sx = p.AsArray[ 0 ].AsDouble();
                    sy = p.AsArray[ 1 ].AsDouble();
                    sz = p.AsArray[ 2 ].AsDouble() ;
                }

                tx = 0; ty = 0; tz = 0 ;
                if ( ( o != null ) && 
                     ( __Global.JSONObjectGetType( o ) == DRAROVEL_JSONType.Array ) &&
                     ( o.AsArray.Count == 3 ) ) {
                    tx = o.AsArray[ 0 ].AsDouble();
                    ty = o.AsArray[ 1 ].AsDouble();
                    tz = o.AsArray[ 2 ].AsDouble() ;
                }

                // The transform is switched on whenever a "transform" member exists, even if the
                // scale or translate inside it was rejected above.
                pHasTransform = true;
                pTopoJSONTrans = new DRAROVEL_TopoJSONTransform() ;
                pTopoJSONTrans.scale[ 0 ] = sx ;
                pTopoJSONTrans.scale[ 1 ] = sy ;
                pTopoJSONTrans.scale[ 2 ] = sz ;

                pTopoJSONTrans.translate[ 0 ] = tx ;
                pTopoJSONTrans.translate[ 1 ] = ty ;
                pTopoJSONTrans.translate[ 2 ] = tz ;
            }

            o = __Global.JSONObjectFind( "metadata", _obj as DRAROVEL_JSONObject );
            if ( o != null ) {
                // "geographicalExtent" is preferred and "bbox" is the fallback. Both are read as
                // six numbers: min X, Y, Z, then max X, Y, Z.
                q = __Global.JSONObjectFind( "geographicalExtent", o );
                if ( q == null ) {
                    q = __Global.JSONObjectFind( "bbox", o );
                }
                if ( q != null ) {
                    DRAROVEL_Extent3D MyExtent = new DRAROVEL_Extent3D() ;
                    MyExtent.XMin = q[ 0 ].AsDouble();
                    MyExtent.YMin = q[ 1 ].AsDouble();
                    MyExtent.ZMin = q[ 2 ].AsDouble();
                    MyExtent.XMax = q[ 3 ].AsDouble();
                    MyExtent.YMax = q[ 4 ].AsDouble();
                    MyExtent.ZMax = q[ 5 ].AsDouble();

                    // The extent is stored only when GisIsNoWorld3D does not reject it.
                    if ( !__Global.GisIsNoWorld3D( MyExtent ) ) {
                        FExtent3D = MyExtent ;
                    }
                }
                // "referenceSystem" takes priority. The "crs.epsg" lookup through the indexer is
                // tried only without it.
                q = __Global.JSONObjectFind( "referenceSystem", o );
                if ( q != null ) {
                    String s1 = q.AsString();
                    SetCSByWKT( s1 ) ;
                }
                else {
                    q = o[ "crs.epsg" ];
                    if ( q != null ) {
                        SetCSByEPSG( q.AsInteger() ) ;
                    }
                }
            }

            // Stored in the shared arc/vertex field, where add_cityjson_points resolves vertex
            // indices.
            pTopoJSONArcs = __Global.JSONObjectFind( "vertices", _obj as DRAROVEL_JSONObject );
            p = __Global.JSONObjectFind( "CityObjects", _obj as DRAROVEL_JSONObject );

            // Without both "vertices" and "CityObjects", no shapes are created.
            if ( (pTopoJSONArcs == null) || ( p == null ) ) {
                return;
            }

            try {
                if ( __Global.JSONObjectFindFirst( p, ref iop ) ) {
                    // The "id" and "type" fields are declared once, before the first object, so
                    // every shape can receive them.
                    if ( lthis.FindField( "id" ) == -1 ) {
                        lthis.AddFieldInternal( "id", DRAROVEL_FieldType.String, 1, 0 );
                    }

                    if ( lthis.FindField( "type" ) == -1 ) {
                        lthis.AddFieldInternal( "type", DRAROVEL_FieldType.String, 1, 0 );
                    }

                    do
                    {
                        q = iop.val;
                        if ( ( q != null ) && ( __Global.JSONObjectGetType( q ) == DRAROVEL_JSONType.Object ) ) {
                            // The CityObjects key serves as the object's id. Non-object entries
                            // are skipped.
                            lthis.add_and_calc_cityjson( q, iop.key );
                        }
                    } while ( __Global.JSONObjectFindNext( ref iop ) );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Creates one shape per entry of the object's "geometry" array and stamps each with the
        /// object id. The object's "type" and "attributes" are written only to the last shape
        /// built, because pJSONShp holds that shape once the loop ends.
        /// </summary>
        internal void add_and_calc_cityjson( Object _obj, String _id )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONObject p, s;

            p = __Global.JSONObjectFind( "geometry", _obj as DRAROVEL_JSONObject );
            if ( p == null ) {
                return;
            }

            if ( ( __Global.JSONObjectGetType( p ) == DRAROVEL_JSONType.Array ) && ( p != null ) ) {
                DRAROVEL_JSONEnumerator en = p.GetEnumerator() ;
                if ( en != null ) {
                    try {
                        while ( en.MoveNext() ) {
                            object val = en.Current ;
                            lthis.add_cityjson_geometry( val ) ;
                            // pJSONShp is null after an entry without "boundaries", so the id is
                            // written only to shapes that exist.
                            if ( pJSONShp != null ) {
                                pJSONShp.SetField( "id", _id );
                            }
                        }
                    } finally {
                        en.Dispose();
                    }
                }
            }
            
            p = __Global.JSONObjectFind( "type", _obj as DRAROVEL_JSONObject );
            if ( ( p != null ) && ( pJSONShp != null ) ) {
                pJSONShp.SetField( "type", p.AsString() ) ;
            }

            s = __Global.JSONObjectFind( "attributes", _obj as DRAROVEL_JSONObject );
            if ( s != null ) {
                // Attributes go through add_attributes, so new field names are created with types
                // guessed from their values.
                lthis.add_attributes( s );
            }
        }

        /// <summary>
        /// Clears pJSONShp first, so an entry without "boundaries" leaves no shape for the caller
        /// to write into. It then builds the shape according to the entry's "type".
        /// </summary>
        internal void add_cityjson_geometry( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = null;
            DRAROVEL_JSONObject o = __Global.JSONObjectFind( "boundaries", _obj as DRAROVEL_JSONObject );
            
            if ( o == null ) {
                return;
            }

            // Only the five listed kinds build a shape; any other kind only records its type.
            DRAROVEL_GeoJSONObjectType gobj_type = lthis.obj_found( _obj );
            switch ( gobj_type )
            {
                case DRAROVEL_GeoJSONObjectType.MultiSurface :
                case DRAROVEL_GeoJSONObjectType.CompositeSurface :
                    lthis.calc_cityjson_surface( o );
                    break;
                case DRAROVEL_GeoJSONObjectType.Solid :
                    lthis.calc_cityjson_solid( o );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiSolid :
                case DRAROVEL_GeoJSONObjectType.CompositeSolid :
                    lthis.calc_cityjson_multisolid( o );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiPoint :
                    lthis.calc_cityjson_multipoint( o );
                    break;
                case DRAROVEL_GeoJSONObjectType.MultiLineString :
                    lthis.calc_cityjson_multiline( o );
                    break;
            }
            
            pGeoJSONType = gobj_type;
        }

        /// <summary>
        /// Reads boundaries shaped as a list of surfaces, each surface a list of rings, and each
        /// ring a list of vertex indices. Every ring becomes one part of a multipatch; two surfaces
        /// with one ring each give 2 parts.
        /// </summary>
        internal void calc_cityjson_surface( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPatch, DRAROVEL_DimensionType.XYZ );
            try {
                pJSONShp.Lock( DRAROVEL_Lock.Projection );
                DRAROVEL_JSONObject Surfaces = _obj as DRAROVEL_JSONObject ;
                if ( Surfaces != null) {
                    DRAROVEL_JSONEnumerator enumerator1= Surfaces.GetEnumerator() ;
                    if ( enumerator1 != null ) {
                        try {
                            while ( enumerator1.MoveNext() ) {
                                object Surface = enumerator1.Current;
                                if ( __Global.JSONObjectGetType( Surface as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                    DRAROVEL_JSONObject Rings = Surface as DRAROVEL_JSONObject ;
                                    if ( Rings != null ) {
                                        DRAROVEL_JSONEnumerator enumerator2 = Rings.GetEnumerator() ;
                                        if ( enumerator2 != null ) {
                                            try {
                                                while ( enumerator2.MoveNext() ) {
                                                    object Ring = enumerator2.Current;
                                                    if ( __Global.JSONObjectGetType( Ring as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                                        pJSONShp.AddPart();
                                                        lthis.add_cityjson_points( Ring, pJSONShp );
                                                    }
                                                }
                                            } finally {
                                                enumerator2.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        } finally {
                            enumerator1.Dispose();
                        }
                    }
                }                
            } finally {
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Reads boundaries one level deeper: shells, then surfaces, then rings. Every ring becomes
        /// one part, so a cube with one shell of six single-ring faces gives 6 parts.
        /// </summary>
        internal void calc_cityjson_solid( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPatch, DRAROVEL_DimensionType.XYZ );
            try {
                pJSONShp.Lock( DRAROVEL_Lock.Projection );
                DRAROVEL_JSONObject Solids = _obj as DRAROVEL_JSONObject ;
                if ( Solids != null ) {
                    DRAROVEL_JSONEnumerator enumerator1 = Solids.GetEnumerator() ;
                    if ( enumerator1 != null ) {
                        try {
                            while ( enumerator1.MoveNext() ) {
                                object Solid = enumerator1.Current;
                                // Shell entries are not type-checked; only surfaces and rings must
                                // be arrays to contribute parts.
                                DRAROVEL_JSONObject ShellSurface = Solid as DRAROVEL_JSONObject ;
                                if ( ShellSurface != null ) {
                                    DRAROVEL_JSONEnumerator enumerator2 = ShellSurface.GetEnumerator() ;
                                    if ( enumerator2 != null ) {
                                        try {
                                            while ( enumerator2.MoveNext() ) {
                                                object Shell = enumerator2.Current;
                                                if ( __Global.JSONObjectGetType( Shell as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                                    DRAROVEL_JSONObject Rings = Shell as DRAROVEL_JSONObject ;
                                                    if ( Rings != null ) {
                                                        DRAROVEL_JSONEnumerator enumerator3 = Rings.GetEnumerator() ;
                                                        if ( enumerator3 != null ) {
                                                            try {
                                                                while ( enumerator3.MoveNext() ) {
                                                                    object Ring = enumerator3.Current;
                                                                    if ( __Global.JSONObjectGetType( Ring as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                                                        pJSONShp.AddPart();
                                                                        lthis.add_cityjson_points( Ring, pJSONShp );
                                                                    }
                                                                }
                                                            } finally {
                                                                enumerator3.Dispose();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } finally {
                                            enumerator2.Dispose();
                                        }
                                    }
                                }
                            }
                        } finally {
                            enumerator1.Dispose();
                        }
                    }
                }
            } finally {
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Reads boundaries as solids, then shells, then surfaces, then rings. The rings of all
        /// solids are collected into one multipatch shape, one part per ring.
        /// </summary>
        internal void calc_cityjson_multisolid( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPatch, DRAROVEL_DimensionType.XYZ );
            try {
                pJSONShp.Lock( DRAROVEL_Lock.Projection );
                DRAROVEL_JSONObject Solids = _obj as DRAROVEL_JSONObject ;
                if ( Solids != null ) {
                    DRAROVEL_JSONEnumerator enumerator1 = Solids.GetEnumerator() ;
                    if ( enumerator1 != null ) {
                        try {
                            while ( enumerator1.MoveNext() ) {
                                Object Solid = enumerator1.Current;
                                DRAROVEL_JSONObject ShellSurface = Solid as DRAROVEL_JSONObject ;
                                if ( ShellSurface != null ) {
                                    DRAROVEL_JSONEnumerator enumerator2 = ShellSurface.GetEnumerator() ;
                                    if ( enumerator2 != null ) {
                                        try {
                                            while ( enumerator2.MoveNext() ) {
                                                object Shell = enumerator2.Current;
                                                DRAROVEL_JSONObject Surface = Shell as DRAROVEL_JSONObject ;
                                                if ( Surface != null ) {
                                                    DRAROVEL_JSONEnumerator enumerator3 = Surface.GetEnumerator() ;
                                                    if ( enumerator3 != null ) {
                                                        try {
                                                            while ( enumerator3.MoveNext() ) {
                                                                object RingSurface = enumerator3.Current;
                                                                if ( __Global.JSONObjectGetType( RingSurface as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                                                    DRAROVEL_JSONObject Rings = RingSurface as DRAROVEL_JSONObject ;
                                                                    if ( Rings != null ) {
                                                                        DRAROVEL_JSONEnumerator enumerator4 = Rings.GetEnumerator() ;
                                                                        if ( enumerator4 != null ) {
                                                                            try {
                                                                                while ( enumerator4.MoveNext() ) {
                                                                                    object Ring = enumerator4.Current;
                                                                                    if ( __Global.JSONObjectGetType( Ring as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                                                                        pJSONShp.AddPart();
                                                                                        lthis.add_cityjson_points( Ring, pJSONShp );
                                                                                    }
                                                                                }
                                                                            } finally {
                                                                                enumerator4.Dispose();
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        } finally {
                                                            enumerator3.Dispose();
                                                        }
                                                    }
                                                }
                                            }
                                        } finally {
                                            enumerator2.Dispose();
                                        }
                                    }
                                }
                            }
                        } finally {
                            enumerator1.Dispose();
                        }
                    }
                }
            } finally {
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Boundaries here are a flat list of vertex indices, which are read into a single part.
        /// </summary>
        internal void calc_cityjson_multipoint( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPoint, DRAROVEL_DimensionType.XYZ );
            try {
                pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                pJSONShp.AddPart();
                lthis.add_cityjson_points( _obj, pJSONShp );
            } finally {
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Each line's index list becomes one part. The shape is built as a multipatch.
        /// </summary>
        internal void calc_cityjson_multiline( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            pJSONShp = lthis.CreateShape( DRAROVEL_ShapeType.MultiPatch, DRAROVEL_DimensionType.XYZ );
            try {
                pJSONShp.Lock( DRAROVEL_Lock.Projection ) ;
                DRAROVEL_JSONObject Lines = _obj as DRAROVEL_JSONObject ;
                if ( Lines != null ) {
                    DRAROVEL_JSONEnumerator enumerator1 = Lines.GetEnumerator() ;
                    if ( enumerator1 != null ) {
                        try {
                            while ( enumerator1.MoveNext() ) {
                                object Line = enumerator1.Current;
                                if ( __Global.JSONObjectGetType( Line as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                                    pJSONShp.AddPart();
                                    lthis.add_cityjson_points( Line, pJSONShp );
                                }
                            }
                        } finally {
                            enumerator1.Dispose();
                        }
                    }
                }
            } finally {
                pJSONShp.Unlock();
            }
        }

        /// <summary>
        /// Resolves a list of vertex indices against the "vertices" array and appends the resulting
        /// points. The list is walked from last to first, so [0,1,2] adds vertices 2, 1, 0.
        /// </summary>
        internal void add_cityjson_points( Object _obj, DRAROVEL_Shape _shp )
        {
            int size, i, j;
            DRAROVEL_JSONObject verts;
            DRAROVEL_JSONArray arr ;
            double TmpX = 0 ;
            double TmpY = 0 ;
            double TmpZ = 0 ;
            double TmpM = 0 ;

            if ( __Global.JSONObjectGetType( _obj as DRAROVEL_JSONObject) == DRAROVEL_JSONType.Array ) {
                for (j = (_obj as DRAROVEL_JSONObject).AsArray.Count - 1; j >= 0; j--) {
                    i = (_obj as DRAROVEL_JSONObject).AsArray[ j ].AsInteger();
                    // An index outside the vertex array stops the whole list; points added before
                    // it remain in the shape.
                    if ( ( i < 0 ) || ( i >= (pTopoJSONArcs as DRAROVEL_JSONObject).AsArray.Count ) ) {
                        return;
                    }
                    
                    verts = (pTopoJSONArcs as DRAROVEL_JSONObject).AsArray[ i ] ;
                    arr = verts.AsArray;

                    size = arr.Count ;
                    // Each vertex needs at least X and Y; Z and M default to 0.
                    if ( size > 1 ) {
                        TmpX = arr[ 0 ].AsDouble();
                        TmpY = arr[ 1 ].AsDouble();
                        TmpM = 0.0;
                        TmpZ = 0.0;
                    }

                    if ( size > 2 ) {
                        TmpZ = arr[ 2 ].AsDouble();
                    }

                    if ( size > 3 ) {
                        TmpM = arr[ 3 ].AsDouble();
                    }
                    
                    // All three axes are transformed. For example, vertex [1000,2000,300] with
                    // scale [0.001,0.001,0.001] and translate [100,200,10] gives (101, 202, 10.3).
                    if ( pHasTransform ) {
                        TmpX  = TmpX  * pTopoJSONTrans.scale[ 0 ] + pTopoJSONTrans.translate[ 0 ];  // apply scale/translate
                        TmpY  = TmpY  * pTopoJSONTrans.scale[ 1 ] + pTopoJSONTrans.translate[ 1 ];
                        TmpZ  = TmpZ  * pTopoJSONTrans.scale[ 2 ] + pTopoJSONTrans.translate[ 2 ];
                    }

                    _shp.AddPoint3D( __Global.GisPoint3D( TmpX,
                                                          TmpY,
                                                          TmpZ,
                                                          TmpM
                                                        )
                                ) ;
                }
            }
        }
#endregion

#region Read Coordinates
        /// <summary>
        /// Reads a TopoJSON Topology. It first takes the two-axis "transform", then stores the
        /// shared "arcs" array. Each named entry of "objects" then goes through find_global_type,
        /// whose line and polygon readers fall back to arc indices when an entry has no
        /// "coordinates".
        /// </summary>
        internal void parse_topology( Object _obj )
        {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONObject o,p,t;
            DRAROVEL_JSONIter iop ;
            double tsx, tsy;
            double ttx, tty;
            DRAROVEL_JSONObject q;

            iop = new DRAROVEL_JSONIter() ;
            q = __Global.JSONObjectFind( "transform", _obj as DRAROVEL_JSONObject ) ;
            
            pHasTransform = false;
            if ( q != null ) {
                p = __Global.JSONObjectFind( "scale", q );
                o = __Global.JSONObjectFind( "translate", q );
                
                tsx = 0; // optional
                tsy = 0;
                // Scale and translate are accepted only as arrays of exactly two numbers;
                // otherwise they stay 0, while the transform is still switched on below.
                if ( ( p != null ) && ( __Global.JSONObjectGetType( p ) == DRAROVEL_JSONType.Array ) && ( p.AsArray.Count == 2 ) ) {
                    tsx = p.AsArray[ 0 ].AsDouble();
                    tsy = p.AsArray[ 1 ].AsDouble();
                }

                ttx = 0; // optional
                tty = 0;
                if ( ( o != null ) && ( __Global.JSONObjectGetType( o ) == DRAROVEL_JSONType.Array ) && ( o.AsArray.Count == 2 ) ) {
                    ttx = o.AsArray[ 0 ].AsDouble();
                    tty = o.AsArray[ 1 ].AsDouble();
                }

                pHasTransform = true;  
                pTopoJSONTrans = new DRAROVEL_TopoJSONTransform() ;
                pTopoJSONTrans.scale[ 0 ] = tsx ;
                pTopoJSONTrans.scale[ 1 ] = tsy ;

                pTopoJSONTrans.translate[ 0 ] = ttx ;
                pTopoJSONTrans.translate[ 1 ] = tty ;
            }

            // Must be set before the objects are read, because add_arcreference resolves indices
            // against it.
            pTopoJSONArcs = __Global.JSONObjectFind( "arcs", _obj as DRAROVEL_JSONObject );
            p = __Global.JSONObjectFind( "objects", _obj as DRAROVEL_JSONObject );

            if ( ( pTopoJSONArcs == null ) || ( p == null ) ) {
                return;
            }

            try {
                if ( __Global.JSONObjectFindFirst( p, ref iop ) ) {
                    do
                    {
                        t = iop.val;
                        // Entries that are not JSON objects are skipped.
                        if ( ( t != null ) && ( __Global.JSONObjectGetType( t ) == DRAROVEL_JSONType.Object ) ) {
                            // "id" is declared before the first object, so the line and polygon
                            // readers can copy each object's "id" into it.
                            if ( lthis.FindField( "id" ) == -1 ) {
                                lthis.AddFieldInternal( "id", DRAROVEL_FieldType.String, 1, 0 );
                            }
                            lthis.find_global_type( t ) ;
                        }
                    } while ( __Global.JSONObjectFindNext( ref iop ) );
                }
            } finally {
                __Global.JSONObjectFindClose( ref iop );
            }
        }

        /// <summary>
        /// Resolves a list of arc indices and appends their points, concatenated, to the current
        /// part. A negative index means the one's complement arc traversed backwards: -1 is arc 0
        /// reversed, and -3 is arc 2 reversed.
        /// </summary>
        internal void add_arcreference( Object _obj, DRAROVEL_Shape _shp )
        {
            int pos;
            int i, k;
            int size;
            DRAROVEL_JSONObject vertex, verts;
            double AccX;
            double AccY;
            double TmpX; 
            double TmpY;
            double TmpZ;
            double TmpM;

            bool rev;
            DRAROVEL_Point3DList LineRe = null;

            TmpX = 0.0; TmpY = 0; TmpZ = 0; TmpM = 0;
            if ( __Global.JSONObjectGetType( _obj as DRAROVEL_JSONObject ) == DRAROVEL_JSONType.Array ) {
                for (k = 0; k <= (_obj as DRAROVEL_JSONObject).AsArray.Count - 1; k++) {
                    pos = (_obj as DRAROVEL_JSONObject).AsArray[ k ].AsInteger();
                    if ( pos < 0 ) {
                        rev = true;
                        // A new list collects a reversed arc's points so they can be appended in
                        // reverse order once the arc is read.
                        LineRe = new DRAROVEL_Point3DList();
                        pos = (-pos) - 1;// negative index means reversed arc
                    }
                    else {
                        rev = false;
                    }
                    // An index past the end of the arcs array stops the rest of the list; points
                    // already added stay in the shape.
                    if ( pos >= (pTopoJSONArcs as DRAROVEL_JSONObject).AsArray.Count ) {
                        return;
                    }
                    
                    verts = (pTopoJSONArcs as DRAROVEL_JSONObject).AsArray[ pos ];

                    // Accumulators restart at each arc, because delta decoding begins again at
                    // every arc's first vertex.
                    AccX = 0.0;
                    AccY = 0.0;
                    for (i = 0; i <= verts.AsArray.Count - 1; i++) {
                        vertex = verts.AsArray[ i ];
                        size = vertex.AsArray.Count ;
                        if ( size > 1 ) {
                            if ( pHasTransform ) {
                                // With a transform, each vertex is a delta from the previous one.
                                // For example, [[100,200],[5,-3]] accumulates to (100,200) and
                                // then (105,197), which scale [0.5,0.5] and translate [10,20] turn
                                // into (60,120) and (62.5,118.5).
                                AccX = AccX + vertex.AsArray[ 0 ].AsDouble();// quantized arcs are delta-encoded
                                AccY = AccY + vertex.AsArray[ 1 ].AsDouble();
                            }
                            else {
                                // Without a transform, the vertices are absolute coordinates and
                                // are taken as they are.
                                AccX = vertex.AsArray[ 0 ].AsDouble();
                                AccY = vertex.AsArray[ 1 ].AsDouble();
                            }
                            TmpX = AccX;
                            TmpY = AccY;
                            TmpZ = 0.0;
                            TmpM = 0.0;
                        }

                        if ( size > 2 ) {
                            TmpZ = vertex.AsArray[ 2 ].AsDouble();
                        }

                        if ( size > 3 ) {
                            TmpM = vertex.AsArray[ 3 ].AsDouble();
                        }
                    
                        // Scale and translate are applied to X and Y only; Z and M pass through.
                        if ( pHasTransform ) {
                            TmpX = TmpX * pTopoJSONTrans.scale[ 0 ] + pTopoJSONTrans.translate[ 0 ];      // apply scale/translate
                            TmpY = TmpY * pTopoJSONTrans.scale[ 1 ] + pTopoJSONTrans.translate[ 1 ];
                        }

                        if ( rev ) {
                            LineRe.Add( __Global.GisPoint3D( TmpX,
                                         TmpY,
                                         TmpZ,
                                         TmpM
                                     )
                            );
                        }
                        else {
                            _shp.AddPoint3D( __Global.GisPoint3D( TmpX,
                                         TmpY,
                                         TmpZ,
                                         TmpM
                                     )
                            );
                        }
                    }   

                    if ( rev ) {            // reversed arc => add points backwards
                        // The collected points are appended last-to-first, so the shape receives
                        // the arc in reverse direction. The list is freed afterwards.
                        for (i = LineRe.Count - 1; i >= 0; i--) {
                            _shp.AddPoint3D( LineRe[ i ] );
                        }

                        object locvar0 = LineRe;
                        LorlaRel.RTL.__Global.FreeObject( ref locvar0 );
                        LineRe = (DRAROVEL_Point3DList)(locvar0);
                    }
                }
            }
        }

#endregion

#region Load and Save Methods
        /// <summary>
        /// Opens the path as a read stream, returns its content decoded as UTF-8, and frees the
        /// stream in finally even if reading throws.
        /// </summary>
        protected internal string loadFromFile( String _path ) 
        {
            String r = "";

            DRAROVEL_BufferedFileStream stream = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.Read ) ;
            try {
                r = loadFromStream( stream ) ;
            } finally {
                object locvar0 = stream;
                LorlaRel.RTL.__Global.FreeObject( ref locvar0 );
                stream = (DRAROVEL_BufferedFileStream)(locvar0);
            }
            
            return r;
        }

        /// <summary>
        /// Fetches a URL and decodes the response body only when the status is 200; any other
        /// status yields an empty string. The response stream is freed in finally.
        /// </summary>
        protected internal string loadFromService( String _path ) {
            String result = "";
            DRAROVEL_HttpResponse hr = new DRAROVEL_HttpResponse();
            hr.Stream = null;
            try {
                hr = fetchHttp( _path );
                if ( hr.Status == 200 ) {
                    result = loadFromStream( hr.Stream );
                }
            } finally {
                object locvar0 = hr.Stream;
                LorlaRel.RTL.__Global.FreeObject( ref locvar0 );
                hr.Stream = (System.IO.Stream)(locvar0);
            }
            return result;
        }

        /// <summary>
        /// Rewinds the stream to the start, reads its full Size into one buffer, and decodes the
        /// buffer as UTF-8. A decoding exception returns an empty string instead of propagating.
        /// </summary>
        protected internal string loadFromStream( System.IO.Stream _stm ) 
        {
            byte[] buf = null;
            _stm.Position = 0;
            // The size is cast to int, so the whole content is read in one buffer.
            int curSize = (int)( _stm.Size() );
            System.Array.Resize( ref buf, 
                                curSize) ;
            _stm.Read( buf, (int)( _stm.Size() ) );
            try {
                return System.Text.Encoding.UTF8.GetString(buf, 0, (int)_stm.Size());
            } catch ( System.Exception ) {
                return "";
            }
        }

        protected internal DRAROVEL_HttpResponse fetchHttp( String _url ) {
            DRAROVEL_HttpResponse result = DRAROVEL_WebUtils.HttpFetch( _url, null, 
                                                                null, true, 
                                                                40000, __Global.GetDefaultUserAgent( "ttkWP" ), 
                                                                "", "", "", true
                                                              ) ;

            return result;
        }

        /// <summary>
        /// Writes one shape as a GeoJSON Feature: the uid as the quoted id, the geometry from
        /// ExportToJSON, then a properties object. For example, uid 7 with a String field NAME
        /// holding A/B gives
        /// {"type":"Feature","id":"7","geometry":...,"properties":{"NAME":"A\/B"}}.
        /// </summary>
        protected internal void writeShape( DRAROVEL_Stream _file,
                                           DRAROVEL_Shape  _shp
                    ) {
            Utf8EncodeBuffer utf8encoder = new Utf8EncodeBuffer() ;

            _file.WriteString( LorlaRel.RTL.__Global.Format("{\"type\":\"Feature\",\"id\":\"%d\",\"geometry\":",
                                    new object [] {
                                        _shp.Uid
                                    }
                                ) 
                            ) ;
            _file.WriteString( _shp.ExportToJSON( ) );
            StringBuilder prps = new StringBuilder() ;
            
            try {
                utf8encoder.sb = new StringBuilder() ;
            
                int LAST_POS ;
                int I ;
                DRAROVEL_FieldInfo FINF ;
                object FVAL ;

                // Every field index is visited, and fields marked Deleted are skipped.
                LAST_POS = this.Fields.Count - 1;
                for (I = 0; I <= LAST_POS; I++) {
                    FINF = this.FieldInfo(I) ;
                    if ( FINF.Deleted ) {
                        //do nothing
                    }
                    else {
                        // A comma is added before every property except the first one written.
                        if ( prps.Length > 0 ) {
                            prps.Append( ',' ) ;
                        }

                        // Values are read and written under the export name NewName, which
                        // PrepareExportFieldNames set up before saving.
                        FVAL = _shp.GetFieldEx(FINF.NewName) ;
                        // Null values are written as a JSON null, whatever the field type.
                        if ( LorlaRel.RTL.__Global.VarIsNull(FVAL)) {
                            prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":null",
                                                                new Object[] {
                                                                                FINF.NewName
                                                                            }
                                                            )
                            )      ;
                        }
                        else {
                            switch (FINF.FieldType) {
                                case DRAROVEL_FieldType.String :
                                    // String values are escaped by StringEncodeUtf8 so quotes,
                                    // backslashes, slashes and control characters stay valid
                                    // inside the JSON string.
                                    prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":\"%s\"",
                                                                        new Object[] {
                                                                                        FINF.NewName,
                                                                                        StringEncodeUtf8( 
                                                                                                            ref utf8encoder,
                                                                                                LorlaRel.RTL.__Global.VarToString(FVAL)
                                                                                                        )
                                                                                    }
                                                                    )
                                    )      ;
                                    break;
                                
                                case DRAROVEL_FieldType.Number :
                                    // Number fields are formatted with NewDecimal digits after a
                                    // dot; a value of 3 with NewDecimal 0 is written as 3. Float
                                    // fields use the default dot formatting.
                                    prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":%s",
                                                                        new Object[] {
                                                                                        FINF.NewName,
                                                                        LorlaRel.RTL.__Global.DotFloatToStrPrec( 
                                                                                        LorlaRel.RTL.__Global.VarToDouble(FVAL),
                                                                                                            FINF.NewDecimal
                                                                                                            )
                                                                                    }
                                                                    )
                                    )      ;
                                    break;
                                case DRAROVEL_FieldType.Float :
                                    prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":%s",
                                                                        new Object[] {
                                                                                        FINF.NewName,
                                                                        LorlaRel.RTL.__Global.DotFloatToStr( 
                                                                                    LorlaRel.RTL.__Global.VarToDouble(FVAL)
                                                                                    )
                                                                                        }
                                                                    )
                                    )      ;
                                    break;
                                case DRAROVEL_FieldType.Boolean:
                                    // Booleans are written as the bare JSON literals true or
                                    // false.
                                    if ( LorlaRel.RTL.__Global.VarToBoolean( FVAL ) ) {
                                        prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":%s", 
                                                                    new Object[] {
                                                                                    FINF.NewName,
                                                                                   "true"
                                                                                  }
                                                                )
                                        )      ;
                                    }
                                    else
                                    {
                                        prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":%s", 
                                                                    new Object[] {
                                                                                    FINF.NewName,
                                                                                   "false"
                                                                                  }
                                                                )
                                        )      ;
                                    }
                                    break;
                                case DRAROVEL_FieldType.Date :
                                    // Dates are written as quoted XML date strings produced by
                                    // DateTimeToXMLString.
                                    prps.Append( LorlaRel.RTL.__Global.Format( "\"%s\":\"%s\"",
                                                                            new Object[] {
                                                                                            FINF.NewName,
                                                                            __Global.DateTimeToXMLString( 
                                                                            LorlaRel.RTL.__Global.VarToDateTime(FVAL), 
                                                                                            (int)( DRAROVEL_DateType.Date ) , 
                                                                                            true
                                                                                            )
                                                                                        }
                                                                        )
                                        )      ;
                                    break;
                            } // case
                        }
                    }
                }// for

                // Closes both the properties object and the Feature object in one write.
                _file.WriteString( LorlaRel.RTL.__Global.Format(",\"properties\":{%s}}",
                                        new Object[] {
                                            prps.ToString()
                                        }
                                    )
                                )
                                ;
            } finally {
                // Both string builders are freed in finally, whether or not writing succeeded.
                object locvar1 = utf8encoder.sb;
                LorlaRel.RTL.__Global.FreeObject( ref locvar1 );
                utf8encoder.sb = (StringBuilder)(locvar1);
                locvar1 = prps;
                LorlaRel.RTL.__Global.FreeObject( ref locvar1 );
                prps = (StringBuilder)(locvar1);
            }
        }


#endregion

#region overriden methods
        /// <summary>
        /// Loads the layer in a fixed order: pick the source and read its text, parse it with
        /// progress reporting, then read the tree under the layer lock. The tree and tokenizer are
        /// freed afterwards, and the layer is marked unmodified.
        /// </summary>
        protected internal override void setUp(  ) {
            DRAROVEL_LayerJSON lthis = this;
            DRAROVEL_JSONTokenizer tkn = null ;
            DRAROVEL_JSONObject obj = null ;
            string tmp_res = null;
            object locvar0;

            base.setUp();
            try {
                tkn = new DRAROVEL_JSONTokenizer() ;
                try {
                    switch ( lthis.DetectSource( lthis.Path ) ) {
                        case DRAROVEL_GeoJSONSourceType.File :
                            tmp_res = lthis.loadFromFile( lthis.Path );
                            break;
                        case DRAROVEL_GeoJSONSourceType.Text :
                            // In the Text case, the path itself is the JSON document.
                            tmp_res = lthis.Path;
                            break;
                        case DRAROVEL_GeoJSONSourceType.Service:
                            tmp_res = lthis.loadFromService( lthis.Path );
                            break;
                        case DRAROVEL_GeoJSONSourceType.Stream:
                            // For an Unknown source, no case matches and the text to parse stays
                            // null.
                            if ( lthis.Stream != null ) {
                                tmp_res = lthis.loadFromStream( lthis.Stream );
                            }
                            break;
                    }

                    lthis.RaiseBusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( 
                                                                                            __Global.GIS_RS_BUSY_READ
                                                                                            ),
                                                               new object[] {
                                                                                lthis.Name
                                                                            }
                                                               )
                                          ); 
                    if ( lthis.Viewer != null ) {
                        // Parsing progress is forwarded to the viewer's BusyShake only when a
                        // viewer is attached.
                        tkn.ProgressEvent = new DRAROVEL_JSONProgressEvent( lthis.Viewer.Ref.BusyShake ) ;
                    }

                    try {
                        obj = tkn.Parse( tmp_res );
                    } finally {
                        // The busy state is released even when parsing throws.
                        lthis.RaiseBusyRelease( this );
                    }

                    lthis.RaiseBusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( 
                                                                                            __Global.GIS_RS_BUSY_DATA_LOAD
                                                                                            ),
                                                               new object[] {
                                                                                lthis.Name
                                                                            }
                                                               )
                                          ); 

                    // Shapes and fields are created while the layer is locked; Unlock and the busy
                    // release run in finally.
                    lthis.Lock();
                    try {
                        if (obj != null ) {
                            // Geometry is read before the CRS. A root "crs" or "spatialReference"
                            // is therefore applied after any CRS that the CityJSON metadata set
                            // during reading.
                            lthis.find_global_type( obj );
                            lthis.find_crs( obj );
                        } 
                    } finally {
                        lthis.Unlock();
                        lthis.RaiseBusyRelease( this );
                    }
                } finally {
                    locvar0 = obj;
                    // The parsed tree is freed whether or not reading succeeded.
                    LorlaRel.RTL.__Global.FreeObject( ref locvar0 );
                    obj = (DRAROVEL_JSONObject)(locvar0);
                }
            } finally {
                locvar0 = tkn;
                LorlaRel.RTL.__Global.FreeObject( ref locvar0 );
                tkn = (DRAROVEL_JSONTokenizer)(locvar0);
            }
            // A freshly loaded layer counts as unmodified.
            FIsModified = false ;
            // The file age is recorded only when the path is an existing file, not for URLs or
            // inline text.
            if ( __Global.SafeFileExists( lthis.Path ) ) {
                FAge = __Global.GisFileAge( lthis.Path );
            }

            FFileInfo = "GeoJSON (Vector Product Format)";
        }

        protected internal override void doDestroy() {
            base.doDestroy();
        }

#endregion

#region DRAROVEL_LayerVector overrides
        /// <summary>
        /// Starts with an empty transform that is switched off. The layer is marked as persistent,
        /// exportable and importable in addition to the inherited subtype flags.
        /// </summary>
        public DRAROVEL_LayerJSON()
        {
            pTopoJSONTrans = new DRAROVEL_TopoJSONTransform() ;
            FSubType = FSubType | DRAROVEL_LayerSubType.Persistent | DRAROVEL_LayerSubType.Exportable | DRAROVEL_LayerSubType.Importable ;
            pHasTransform = false;
        }

        /// <summary>
        /// Runs the base build and throws if the target file already exists. It then writes the
        /// file by importing this layer into itself over the whole world with no type filter.
        /// </summary>
        public override void Build( String _path,
                                          DRAROVEL_Extent _extent,
                                          DRAROVEL_ShapeType _type,
                                          DRAROVEL_DimensionType _dim
                                          )
        {
            DRAROVEL_LayerJSON lthis = this;
            base.Build(_path, _extent, _type, _dim);

            if ( __Global.SafeFileExists( _path ) )
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEEXIST ), _path, 0 );

            lthis.ImportLayer(this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, "", false);
        }

        /// <summary>
        /// Exports a layer's shapes to this layer's path as a GeoJSON FeatureCollection. The output
        /// is written to a temporary file first, and the original is replaced only when the export
        /// is not aborted. A null source layer does nothing.
        /// </summary>
        public override void ImportLayerEx(DRAROVEL_LayerVector _layer,
                                           DRAROVEL_Extent _extent,
                                           DRAROVEL_ShapeType _type,
                                           String _scope,
                                           DRAROVEL_Shape _shape,
                                           String _de9im,
                                           bool _truncated)
        {
            DRAROVEL_LayerJSON lthis = this;
            if (_layer == null)
                return;

            // Write access is checked before anything is written, so a failure leaves the existing
            // file untouched.
            if (!__Global.CheckFileWriteAccessEx(lthis.Path, true, true, true))
                throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_LAYERSAVERROR),
                                         lthis.Path,
                                         0);
        
            DRAROVEL_BufferedFileStream dFile;

            DRAROVEL_Shape shp, nShp;
            DRAROVEL_Extent EX;
            uint cnt = 0;
            long q = _layer.GetLastUid() ;
            bool aborted = false;

            lthis.RaiseBusyPrepare( _layer,
                                   LorlaRel.RTL.__Global.Format( __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ),
                                    new Object[] {
                                                    lthis.Name
                                                 } 
                                    )
            ) ;
            
            string s = null;
            try {

                // The field structure is copied and export names are prepared before any shape is
                // written, because writeShape relies on NewName and NewDecimal.
                ImportStructure(_layer);
                PrepareExportFieldNames( 32 );
                ExportStructureToFLD();

                try {
                    // Writing goes to a temporary name; a failure to create it is reported under
                    // that temporary name.
                    dFile = new DRAROVEL_BufferedFileStream( __Global.GetTemporaryName( lthis.Path ), 
                                                         DRAROVEL_StreamMode.Create ) ;
                    dFile.CodePage = lthis.CodePage;
                } catch ( System.Exception ) {
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEWRITE), 
                                              __Global.GetTemporaryName( lthis.Path), 
                                              LorlaRel.RTL.__Global.GetLastError() 
                                             );
                }

                // The CRS header is chosen by case. Unknown CS writes type none; EPSG 4326 writes
                // a named CRS84 URN; any other code writes an EPSG URN, for example 3857 gives
                // "urn:ogc:def:crs:EPSG::3857".
                if ( lthis.CS is DRAROVEL_CSUnknownCoordinateSystem ) {
                    dFile.WriteString(
                            "{\"type\":\"FeatureCollection\",\"crs\":{\"type\":\"none\",\"properties\":{}},\"features\":["
                            ) ;
                }
                else if ( lthis.CS.EPSG == 4326 ) {
                    dFile.WriteString( LorlaRel.RTL.__Global.Format( "{\"type\":\"FeatureCollection\",\"crs\":{\"type\":\"name\",\"properties\":{\"name\":\"%s\"}},\"features\":[", 
                                                            new Object[] {
                                                                            "urn:ogc:def:crs:OGC:1.3:CRS84"
                                                                         }
                                                        )
                                     )
                                ;
                }
                else
                {
                    dFile.WriteString( LorlaRel.RTL.__Global.Format( "{\"type\":\"FeatureCollection\",\"crs\":{\"type\":\"name\",\"properties\":{\"name\":\"urn:ogc:def:crs:EPSG::%d\"}},\"features\":[", 
                                                            new Object[] {
                                                                            lthis.CS.EPSG
                                                                         }
                                                        ) 
                                     )
                                ;
                }

                // Only shapes inside both the source layer's extent and the requested extent are
                // enumerated.
                EX = __Global.GisCommonExtent( _layer.Extent, _extent );

                try {
                    // The source's scope is cleared so it cannot filter the loop, and it is
                    // restored in finally.
                    s = _layer.Scope;
                    _layer.Scope = "" ;
                    bool en_first = true;

                    DRAROVEL_LayerVectorEnumeratorFactory rtc = _layer.Loop(EX, _scope, _shape, _de9im);
                    if ( rtc != null ) {
                        DRAROVEL_LayerVectorEnumerator enumerator = rtc.GetEnumerator();
                        if ( enumerator != null ) {
                            try {
                                while ( enumerator.MoveNext() ) {
                                    shp = (DRAROVEL_Shape)enumerator.Current;

                                    // Converts the shape to this layer's CS and to the requested
                                    // extent. The result may be the source shape itself or a new
                                    // object; only a new object is freed below.
                                    nShp = shp.PrepareExportShape( lthis.CS,
                                                                   _extent,
                                                                   _truncated,
                                                                   true
                                                                 );
                                    try {
                                        // Null, deleted and type-mismatched shapes are skipped;
                                        // the Unknown type accepts every shape type.
                                        if ( nShp != null && !nShp.IsDeleted &&
                                            (_type == nShp.ShapeType || _type == DRAROVEL_ShapeType.Unknown )
                                            ) {
                                            if ( en_first ) {
                                                en_first = false;
                                            }
                                            else
                                            {
                                                // The separator is written before each shape after the
                                                // first one that is written.
                                                dFile.WriteString( "," );
                                            }
                                            nShp.Lock( DRAROVEL_Lock.Projection ) ;
                                            lthis.writeShape( dFile, nShp ) ;
                                            nShp.Unlock();
                                        }
                                    } finally {
                                        if ( (object)(shp) != (object)(nShp) ) {
                                            object locvar1 = nShp;
                                            LorlaRel.RTL.__Global.FreeObject( ref locvar1 );
                                            nShp = (DRAROVEL_Shape)(locvar1);
                                        }
                                    }
                                        
                                    // Progress is raised after shapes 1, 101, 201 and so on. A
                                    // true result aborts the export.
                                    if ( (cnt%100) == 1 ) {
                                        aborted = lthis.RaiseBusyShake( _layer, shp.Uid, q ) ;
                                        if ( aborted ) {
                                            break;
                                        }
                                    }
                                    cnt++;
                                }
                            } finally {
                                enumerator.Dispose();
                            }
                        }
                    }
                } finally {
                    // Written in finally, so the temporary file always ends with a closed array
                    // and object, even after an abort or an exception.
                    dFile.WriteString("]}");
                    _layer.Scope = s;

                    object locvar2 = dFile;
                    LorlaRel.RTL.__Global.FreeObject( ref locvar2 );
                    dFile = (DRAROVEL_BufferedFileStream)(locvar2);
                    // On abort, only the temporary file is deleted, and the original file stays as
                    // it was.
                    if ( aborted ) {
                        LorlaRel.RTL.__Global.DeleteFile( __Global.GetTemporaryName( lthis.Path ) ) ;
                    }
                    else {
                        // Replaces the file in order: delete the old backup, rename the current
                        // file to the backup name, then rename the temporary file onto the path.
                        LorlaRel.RTL.__Global.DeleteFile( __Global.GetBackupName(lthis.Path) ) ;
                        LorlaRel.RTL.__Global.RenameFile( lthis.Path, __Global.GetBackupName(lthis.Path) ) ;
                        try {
                            if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( lthis.Path ),
                                                                   lthis.Path) ) {
                                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEWRITE), 
                                                          lthis.Path, 
                                                          LorlaRel.RTL.__Global.GetLastError() 
                                                        );
                            }
                        } catch ( System.Exception ) {
                            // If the final rename fails, the backup is renamed back to the path
                            // before the exception is rethrown.
                            LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( lthis.Path ), lthis.Path );
                            throw;
                        }
                    }

                    // A layer that is not open clears its items and fields and opens again, so it
                    // reads back the file just written.
                    if ( !lthis.IsOpened ) {
                        lthis.Items.Clear();
                        lthis.Fields.Clear();
                        lthis.Open();
                    }
                }
            } finally {
                lthis.RaiseBusyRelease( _layer );
            }
        }

        /// <summary>
        /// Saves the field rules, rewrites the file through ImportLayer only when MustSave reports
        /// changes, and then runs the base save.
        /// </summary>
        public override void SaveData(  )
        {
            DRAROVEL_LayerJSON lthis = this;
        
            lthis.SaveFieldRules();

            if (lthis.MustSave()) {
                lthis.ImportLayer(this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, "", false);
            }

            base.SaveData();
        }

        /// <summary>
        /// Accepts a path when it contains ".GEOJSON" or ".JSON" anywhere, ignoring case; for
        /// example, "roads.json.bak" matches. It also accepts a path whose Storage parameter is
        /// JSON, or a URL with f=json or f=geojson. _new_path is not changed.
        /// </summary>
        public override bool PreRecognize( 
                                               String _path,
                                               ref String _new_path
                                         )
        {
            bool result = (LorlaRel.RTL.__Global.Pos( ".GEOJSON", LorlaRel.RTL.__Global.UpperCase( _path ) ) >= 0) || (LorlaRel.RTL.__Global.Pos( ".JSON", LorlaRel.RTL.__Global.UpperCase( _path ) ) >= 0) ||
                     (__Global.GetParamFromPath( _path, "Storage"    ) == "JSON" ) ||
                     (LorlaRel.RTL.__Global.UpperCase( __Global.URLGetParameterValue( _path, "f" ) ) == "JSON" ) ||
                     (LorlaRel.RTL.__Global.UpperCase( __Global.URLGetParameterValue( _path, "f" ) ) == "GEOJSON" ) ;

            return result;

        }


        /// <summary>
        /// Returns the shared metaclass instance, which lets the framework create this layer type
        /// without knowing the class.
        /// </summary>
        public override DRAROVEL_Layer.MetaClass GetMetaClass() { return DRAROVEL_LayerJSON.MetaClass.Instance ; }

        public class MetaClass : DRAROVEL_LayerVector.MetaClass {
            public static readonly DRAROVEL_LayerJSON.MetaClass Instance;

            protected internal MetaClass() {

            }

            public override System.Type ActualType() { return typeof(DRAROVEL_LayerJSON) ; } 

            public override object @new() { return new DRAROVEL_LayerJSON() ; } 

            /// <summary>
            /// The single instance is created once, in the static constructor.
            /// </summary>
            static MetaClass() {
                Instance = new DRAROVEL_LayerJSON.MetaClass() ;
            }
        }
#endregion

        /// <summary>
        /// Holds one reusable StringBuilder. It is passed by ref to StringEncodeUtf8 so one buffer
        /// serves every string field of a shape.
        /// </summary>
        internal struct Utf8EncodeBuffer
        {
            public StringBuilder sb;
        }


        internal static String StringEncodeUtf8( 
                                         ref Utf8EncodeBuffer _red,
                                         string _val
                                       )
        {
            // The shared buffer is emptied first, because it still holds the previous field's
            // escaped text.
            _red.sb.Length = 0 ;
            int i ;
            int LAST ;
            char c ;
            

            LAST = LorlaRel.RTL.__Global.StringLast( _val );

            for (i = 0; i <= LAST; i++) {
                
                c = _val[ i ];

                switch (c) {
                    case (char)0x00 : // '\0'
                        _red.sb.Append( "\\u0000" ) ;
                        break;
                    case '"' :
                        _red.sb.Append( "\\\"" );
                        break;
                    case (char)0x5c : // '\'
                        _red.sb.Append( "\\\\" ) ;
                        break;
                    case (char)0x2f : // '/'
                        _red.sb.Append( "\\/" ) ;
                        break;
                    default :
                        // Characters at or above space, including non-ASCII ones, are copied
                        // unchanged.
                        if ( c < ' ' ) {
                            _red.sb.Append( "\\u" + ( (int)c ).ToString( "x4" ) ) ;
                        }
                        else {
                            _red.sb.Append( c );
                        }
                        break;
                }
            }

            String result = _red.sb.ToString();

            return result;
        }
    }
}
