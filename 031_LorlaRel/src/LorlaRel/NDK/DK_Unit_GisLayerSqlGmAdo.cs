/*
 * Registers and implements a vector layer that stores its data through an ADO database object.
 * SelfRegisterLayer hands the layer's metaclass singleton to the global registry, which can later
 * create layers through MetaClass.@new. DRAROVEL_LayerSqlGmAdo creates a DRAROVEL_DbAdo in its
 * constructor and forwards its SQL work to it: appending, opening rows for writing, setting
 * geometry, binding fields and reading the GEOUID column. Each geometry is read as a variant and
 * converted to a temporary shape. It is then copied into the cursor's reusable shape objects in
 * cursorSql, and the temporary is freed. cursorSql[_cursor].currShape is shared between the
 * geometry fetch and the bound-field reads.
 */
using System;

using ADODB;

using LorlaRel.RTL;
using LorlaRel.NDK;


namespace LorlaRel.NDK
{
    /// <summary>
    /// System registration
    /// </summary>
    public class Unit_GisLayerSqlGmAdo
    {
        /// <summary>
        /// Registration. Strictly for internal use only.
        /// </summary>
        public static void SelfRegisterLayer()
        {
            // Registers the layer under the given id and description. The extensions are given as
            // one semicolon-separated string, and the metaclass singleton is what the registry
            // later uses to build instances.
            __Global.RegisterLayer(
                "DK-TTKLS",
                "SQL Layer Connector",
                DRAROVEL_LayerSqlGmAdo.MetaClass.Instance,
                ".ttkls;.ttklayer",
                DRAROVEL_RegisteredLayerType.Vector,
                DRAROVEL_RegisteredFormatType.Server,
                15,
                true
            );
        }
    }

    /// <summary>
    /// Layer for Geomedia format (ADO).
    /// </summary>
    public class DRAROVEL_LayerSqlGmAdo : DRAROVEL_LayerSqlGmAbstract
    {
        /// <summary>
        /// Set shared connection object.
        /// </summary>
        /// <param name="_obj">
        /// object
        /// </param>
        protected internal void fset_SharedConnection( _Connection _obj )
        {
            ( this.oGisDb as DRAROVEL_DbAdo ).SharedConnection = _obj;
        }

        /// <summary>
        /// Get shared connection object.
        /// </summary>
        /// <returns>
        /// object
        /// </returns>
        protected internal _Connection fget_SharedConnection( )
        {
            // The cast assumes oGisDb is a DRAROVEL_DbAdo, which the constructor guarantees; after
            // doDestroy it may no longer hold.
            _Connection _result = ( this.oGisDb as DRAROVEL_DbAdo ).SharedConnection ;
            return _result;
        }

        /// <summary>
        /// Reads the geometry of the cursor's current row and makes it the cursor's current shape.
        /// On a supported type, the temporary shape is copied into the matching persistent object
        /// in cursorSql and tagged with _uid. currShape stays null when the variant is null or
        /// empty, when conversion throws, or when the type is not Point, MultiPoint, Arc or
        /// Polygon.
        /// </summary>
        protected internal override void sqlQueryGetGeometry( long _uid ,
                                                              DRAROVEL_ShapeType _shapetype ,
                                                              int _cursor )
        {

            DRAROVEL_Shape shp = null ;
            Object obj ;
            // Cleared first so that every early return leaves no stale shape from a previous row
            // on this cursor.
            this.cursorSql[_cursor].currShape = null ;

            // The two names from getCmdGEOMETRY are both handed to the database object, which
            // returns the raw geometry variant for this cursor.
            Object var_shape = oGisDb.sqlQueryGetGeomVAR( getCmdGEOMETRY(0 ) ,
                                                          getCmdGEOMETRY(1 ) ,
                                                          _cursor ,
                                                          false ) ;
            try {
                if ( !LorlaRel.RTL.__Global.VarIsNull     ( var_shape ) &&
                     !LorlaRel.RTL.__Global.VarIsEmpty    ( var_shape )
                ) {
                    shp = DRAROVEL_GeometryFactory.GisCreateShapeFromGDO(
                                                    var_shape ,
                                                    null ,
                                                    null ,
                                                    false ,
                                                    0 ,
                                                    this
                    ) ;
                }
                else {
                    shp = null ;
                }
            }
            catch ( System.Exception ) {
                // On a conversion failure, whatever shp holds is released, and shp is taken back
                // from the reference after FreeObject. The null check below then ends the method
                // when nothing usable is left.
                obj = shp ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                shp = obj as DRAROVEL_Shape ;
            }
            if ( shp == null ) {
                return ;
            }

            // Each branch copies the temporary into a cursor-owned object before freeing the
            // temporary. This way currShape points to an object that outlives this call rather
            // than to the freed shape.
            switch ( shp.ShapeType ) {
                case DRAROVEL_ShapeType.Point :
                    this.cursorSql[_cursor].currPoint.Recreate( shp ,
                                                                null ,
                                                                true ,
                                                                _uid ,
                                                                this
                    ) ;
                    obj = shp ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    shp = obj as DRAROVEL_Shape ;
                    this.cursorSql[_cursor].currShape = this.cursorSql[_cursor].currPoint ;
                    break;
                case DRAROVEL_ShapeType.MultiPoint:
                this.cursorSql[_cursor].currMultipoint.Recreate( shp ,
                                                                null ,
                                                                true ,
                                                                _uid ,
                                                                this
                );
                obj = shp ;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                shp = obj as DRAROVEL_Shape ;
                this.cursorSql[_cursor].currShape = this.cursorSql[_cursor].currMultipoint;
                break;
                case DRAROVEL_ShapeType.Arc :
                    this.cursorSql[_cursor].currArc.Recreate(  shp ,
                                                                null , 
                                                                true ,
                                                                _uid ,
                                                                this
                    ) ;
                    obj = shp ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    shp = obj as DRAROVEL_Shape ;
                    this.cursorSql[_cursor].currShape = this.cursorSql[_cursor].currArc ;
                    break;
                case DRAROVEL_ShapeType.Polygon :
                    this.cursorSql[_cursor].currPolygon.Recreate( shp ,
                                                                  null ,
                                                                  true ,
                                                                  _uid ,
                                                                  this
                    ) ;
                    obj = shp ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    shp = obj as DRAROVEL_Shape ;
                    this.cursorSql[_cursor].currShape = this.cursorSql[_cursor].currPolygon ;
                    break ;
                // Any other shape type leaves the cursor with no current shape.
                default :
                    this.cursorSql[_cursor].currShape = null ;
                    break ;
            }
        }

        /// <summary>
        /// fixGEOUID caches which of the two GEOUID names the database resolved, and a negative
        /// value means it is not resolved yet. Only the first call asks the database, with the
        /// given cursor. Every later call, on any cursor, reuses the stored index: if the database
        /// answers 1, getCmdGEOUID(1) is returned from then on.
        /// </summary>
        protected internal override string sqlQueryNameGEOUID( int _cursor )
        {
            if ( this.fixGEOUID < 0 ) {
                this.fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID(  0 ) ,
                                                            getCmdGEOUID(  1 ) ,
                                                            _cursor
                ) ;
            }
            string _result = getCmdGEOUID( this.fixGEOUID ) ;
            return _result;
        }

        /// <summary>
        /// Resolves the column name, which is cached after the first call, then reads that column's
        /// value from the cursor's current row.
        /// </summary>
        protected internal override Object sqlQueryGetGEOUID( int _cursor )
        {
            Object _result = this.oGisDb.sqlQueryGetGEOUID( this.sqlQueryNameGEOUID( _cursor ) ,
                                                            _cursor
                                                          ) ;
            return _result;
        }

        protected internal override void sqlTableAppend( int _id ,
                                                         string _table
        )
        {
            // Opens the table for appending. The select command uses the filter built for uid -1,
            // unlike sqlTableOpenWrite, which filters on the requested uid.
            this.oGisDb.sqlTableAppend( _id ,
                                        this.prepareSelectCommand( _table ,
                                                                   this.prepareFilterUid( -1 )
                                        )
            ) ;
        }

        protected internal override void sqlTableOpenWrite( int _id ,
                                                            string _table ,
                                                            string _uidCol ,
                                                            long _uidVal
        )
        {
            // The select for the row being written is built from the table name and the filter
            // produced by prepareFilterUid for _uidVal.
            string sql = this.prepareSelectCommand( _table ,
                                                    prepareFilterUid( _uidVal )
            ) ;

            oGisDb.sqlTableOpenWrite( _id , sql ) ;
        }

        protected internal override void sqlTableSetGeometry( int _id ,
                                                              string _name ,
                                                              DRAROVEL_Shape _shp
        )
        {
            Object var_shp = null ;
            // The shape is exported to a variant and stored in column _name of the open table _id.
            // Afterwards the local variant is reset to Unassigned.
            _shp.ExportToGDO( ref var_shp ) ;
            oGisDb .sqlTableSetGeometry( _id ,
                                         _name ,
                                         var_shp ,
                                         null
                                       ) ;
            var_shp = LorlaRel.RTL.__Global.Unassigned() ;
        }

        protected internal override int bindFieldInternal( string _name ,
                                                           int _cursor )
        {
            // The returned index is the _field value that getBindedFieldInternal later passes back
            // to the database object for the same cursor.
            int _result = oGisDb.sqlBindField( _name , _cursor ) ;
            return _result;
        }

        /// <summary>
        /// Returns the value of bound field _field for _shape on cursor _cursor. Returns Unassigned
        /// when _shape is not a DRAROVEL_Shape.
        /// </summary>
        protected internal override Object getBindedFieldInternal( Object _shape ,
                                                          int _field ,
                                                          int _cursor
        )
        {
            Object _result;
            DRAROVEL_Shape shp;
            bool bShapeChanged;

            _result = LorlaRel.RTL.__Global.Unassigned();

            shp = _shape as DRAROVEL_Shape ;
            if ( shp == null ) {
                return _result ;
            }
            // For an editable shape, when macroFetchRecord succeeds for its uid, the database
            // object is first called with field -1 and the changed flag set. Only after that is
            // the requested field read.
            if ( shp.IsEditable &&
                 macroFetchRecord( shp.Uid , _cursor )
            ) {
                oGisDb.sqlGetBindedField( -1 , true , _cursor ) ;
            }

            // The flag is true when the cursor has no current shape or holds a different uid. In
            // that case GetShape reloads the cursor's shape, and the same flag is passed to the
            // field read. Example: currShape with Uid 7 and shp with Uid 9 gives true.
            bShapeChanged = (this.cursorSql[_cursor].currShape == null) ||
                            (this.cursorSql[_cursor].currShape.Uid != shp.Uid) ;
            if ( bShapeChanged ) {
                this.cursorSql[_cursor].currShape = this.GetShape( shp.Uid , _cursor ) ;
            }
            _result = oGisDb.sqlGetBindedField( _field , bShapeChanged , _cursor ) ;
            return _result ;
        }

        protected internal override void doDestroy( )
        {
            // The database object is passed through an Object local because the ref parameter
            // takes Object. oGisDb is then reassigned from whatever FreeObject leaves, before the
            // base class tears down.
            Object db = oGisDb ;
            LorlaRel.RTL.__Global.FreeObject( ref db ) ;
            oGisDb = db as DRAROVEL_DbAbstract ;
            base.doDestroy() ;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_LayerSqlGmAdo() : base()
        {
            // The DRAROVEL_DbAdo created here is what the SharedConnection casts rely on; another
            // database type in oGisDb would make those casts yield null.
            oGisDb = new DRAROVEL_DbAdo() ;
            canSkipField = true ;
        }

        /// <summary>
        /// Creates a new table (empty file).
        /// </summary>
        /// <param name="_path">
        ///   file path
        /// </param>
        /// <param name="_extent">
        ///   extent for layer
        /// </param>
        /// <param name="_type">
        ///   shape type
        /// </param>
        /// <param name="_dim">
        ///   shape dimension
        /// </param>
        public override void Build( string _path ,
                                    DRAROVEL_Extent _extent ,
                                    DRAROVEL_ShapeType _type ,
                                    DRAROVEL_DimensionType _dim
        )
        {
            // The finally makes base.Build run even when sqlBuild throws. Any exception still
            // propagates after it.
            try
            {
                this.oGisDb.sqlBuild( _path , _extent , _type , "Geomedia" , this.Name ) ;
            }
            finally
            {
                base.Build( _path , _extent , _type , _dim ) ;
            }
        }

        /// <summary>
        /// Check if file is recognized by a layer.
        /// </summary>
        /// <param name="_path">
        ///   file path
        /// </param>
        /// <param name="_new_path">
        ///   alter path to be used
        /// </param>
        /// <returns>
        ///   True if file is recognized as own layer type
        /// </returns>
        public override bool PreRecognize( string _path ,
                                           ref string _new_path
        )
        {
            // The answer comes only from the database object's check of _path, and _new_path is
            // left untouched.
            bool _result = oGisDb.PreRecognize( _path , "Geomedia" , 1 ) ;
            return _result;
        }

        /// <summary>
        /// Shared connection object.
        /// </summary>
        public _Connection SharedConnection
        {
            // Both accessors delegate to the database object, so the connection is stored there
            // and not on the layer itself.
            get
            {
                return fget_SharedConnection() ;
            }
            set
            {
                fset_SharedConnection( value );
            }
        }

        public override DRAROVEL_Layer.MetaClass GetMetaClass( )
        {
            return DRAROVEL_LayerSqlGmAdo.MetaClass.Instance ;
        }

        public class MetaClass : DRAROVEL_LayerSqlGmAbstract.MetaClass
        {
            public static readonly DRAROVEL_LayerSqlGmAdo.MetaClass Instance =   new DRAROVEL_LayerSqlGmAdo.MetaClass() ;
            protected internal MetaClass() : base( )
            {
            }

            public override System.Type ActualType( )
            {
                return typeof( DRAROVEL_LayerSqlGmAdo ) ;
            }

            public override object @new()
            {
                return new DRAROVEL_LayerSqlGmAdo() ;
            }
        }

    }

}
