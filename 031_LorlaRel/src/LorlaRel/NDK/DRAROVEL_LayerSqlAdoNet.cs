/*
 * Implements a SQL-backed layer that hands its table writes, geometry and field reads, build and
 * path checks to an ADO.NET database object, created in the constructor and held in oGisDb. Writes
 * start with sqlTableAppend or sqlTableOpenWrite, which prepare parameters only when the table id
 * is not yet prepared. Field and geometry setters follow, and sqlTablePost commits the row. Reads
 * fetch a geometry buffer per cursor and rebuild one of that cursor's reusable shape objects from
 * it. A nested MetaClass singleton reports the layer type and creates new instances.
 */
namespace LorlaRel.NDK
{
	using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    
    using LorlaRel.NDK;
    using LorlaRel.RTL;

	public class DRAROVEL_LayerSqlAdoNet : DRAROVEL_LayerSqlAbstract
	{
		#region protectedinternal

		protected internal override void sqlTablePost( int _id )
		{
			oGisDb.sqlTablePost( _id );
		}

		protected internal override void sqlTableAppend( int _id, string _table )
		{
			// An already prepared id keeps its existing statement, so repeated appends skip
			// rebuilding the parameters and the macro step.
			if ( oGisDb.sqlTablePrepared( _id ) )
				return;
			oGisDb.sqlTableAppend( _id, this.prepareAppendParams( _table ) );
			macroAppendParams( _table );
		}

		protected internal override void sqlTableOpenWrite( int _id, string _table, string _uidCol, long _uidVal )
		{
			if ( !oGisDb.sqlTablePrepared( _id ) )
			{
				oGisDb.sqlTableOpenWrite( _id, this.prepareUpdateParams( _table, _uidCol ) );
				macroAppendParams( _table );
			}
			// The uid column is set on every call, including when the statement was prepared
			// earlier.
			oGisDb.sqlTableSetField( _id, _uidCol, _uidVal, 1 );

		}

		protected internal override void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp )
		{
			object _obj;
			object _objVar = null;
			// The shape is exported into a variant-style object, which is what the database setter
			// receives.
			_shp.ExportToVAR( ref _objVar );
			_obj = _objVar;
			oGisDb.sqlTableSetGeometry( _id, _name, _obj, null );
			_obj = __Global.Unassigned();
		}

		protected internal override void sqlQueryGetGeometry( long _uid,
													  DRAROVEL_ShapeType _shapetype,
													  int _cursor,
													  DRAROVEL_DimensionType _dim )
		{
			DRAROVEL_Bytes _ptr ;
			int _size = 0 ;
			_ptr = oGisDb.sqlQueryGetGeomPtr( getCmdGEOMETRY(), "", _cursor, ref _size ) ;
			try {
				// A cursor that already holds a shape keeps it. Only an empty cursor is rebuilt
				// from the fetched buffer, and an unlisted shape type leaves it null.
				if( cursorSql[_cursor].currShape == null ) {
					switch( _shapetype ) {
						case DRAROVEL_ShapeType.Point:
							cursorSql[_cursor].currPoint.Recreate( null, _ptr, true, _uid, this, _dim ) ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint ;
							break ;
						case DRAROVEL_ShapeType.MultiPoint:
							cursorSql[_cursor].currMultipoint.Recreate( null, _ptr, true, _uid, this, _dim ) ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint ;
							break ;
						case DRAROVEL_ShapeType.Arc:
							cursorSql[_cursor].currArc.Recreate( null, _ptr, true, _uid, this, _dim ) ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currArc ;
							break ;
						case DRAROVEL_ShapeType.Polygon:
							cursorSql[_cursor].currPolygon.Recreate( null, _ptr, true, _uid, this, _dim ) ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon ;
							break ;
						case DRAROVEL_ShapeType.MultiPatch:
							cursorSql[_cursor].currMultiPatch.Recreate( null, _ptr, true, _uid, this, _dim ) ;
							cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch ;
							break ;
						default:
							cursorSql[_cursor].currShape = null ;
							break ;
					}
				}
			} finally {
				// The geometry fetch is released even if Recreate throws.
				oGisDb.sqlQueryUnPrepareGetGeom(_cursor);
			}
		}

		protected internal override object sqlQueryGetGEOUID(int _cursor )
		{
			object _res = oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor), _cursor);
			return _res ;
		}

		protected internal override string sqlQueryNameGEOUID( int _cursor )
		{
 			// A negative fixGEOUID means no uid column has been chosen yet. The first call asks
 			// the database to pick between candidate commands 0 and 1, and the resulting index is
 			// cached for later calls.
 			if ( fixGEOUID < 0 )
				fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor );
			string _res = getCmdGEOUID( fixGEOUID );
			return _res;
		}

		protected internal override int bindFieldInternal( string _name, int _cursor )
		{
			int _res = oGisDb.sqlBindField( _name, _cursor );
			return _res;
		}

		protected internal override object getBindedFieldInternal( object _shape, int _field, int _cursor )
		{
			DRAROVEL_Shape _shp ;
			bool _redraw ;
			object _res = __Global.Unassigned() ;
			_shp = _shape as DRAROVEL_Shape ;
			// A non-shape argument returns the unassigned value without touching the database.
			if( _shp == null ) return _res ;
			// For an editable shape whose record macroFetchRecord reports as fetched, field -1 is
			// requested with the refresh flag set.
			if ( _shp.IsEditable && macroFetchRecord( _shp.Uid, _cursor ) )
				oGisDb.sqlGetBindedField( -1, true, _cursor );
			// The flag is true when the cursor has no shape or holds another uid. For example, if
			// the cursor holds uid 5 and uid 7 is asked for, shape 7 is loaded and true is passed
			// on.
			_redraw = ( cursorSql[ _cursor ].currShape != null )
					  ? ( cursorSql[ _cursor ].currShape.Uid != _shp.Uid )
					  : true ;
			if ( _redraw ) cursorSql[_cursor].currShape = GetShape(_shp.Uid, _cursor);
			_res = oGisDb.sqlGetBindedField(_field, _redraw, _cursor); ;
			return _res;
		}
		#endregion
		
		#region Jbridge

		protected internal override void doDestroy()
		{
			// FreeObject takes an object by ref, so the field is copied to a local and the result
			// is written back.
			object _db = oGisDb;
			__Global.FreeObject( ref _db );
			oGisDb = (DRAROVEL_DbAbstract)_db;
			base.doDestroy();
		}


		public DRAROVEL_LayerSqlAdoNet()
			:base()
		{
            oGisDb = new DRAROVEL_DbAdoNet();
		}
		#endregion

		#region ForEachOrigin

		#region Class.DRAROVEL_Layer

		public override void Build( string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
		{
			// The base Build runs even if sqlBuild throws.
			try
			{
				oGisDb.sqlBuild(_path, _extent, _type, "Native", Name);
				
			}
			finally
			{
				base.Build( _path, _extent, _type, _dim );
			}
		}
		
		// Allows to prepare a custom path to convert or copy operation.
		// For example it should generate a valid SQL connection string.
		//
		// <param name="_path">Path to be altered</param>
		// <param name="_new_path">altered path</param>
		// <returns>True if success</returns>
		public override bool PreRecognize( string _path, ref string _new_path )
		{
			bool _res = oGisDb.PreRecognize(_path, "Native", 4);
			return _res;
		}

		#endregion
		#endregion

		#region Nested types

		public new class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
		{
			/// <summary>
			/// A shared instance is returned by GetMetaClass.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();

			protected internal MetaClass ()
				: base()
			{
			}

			public override Type ActualType()
			{
				return typeof( DRAROVEL_LayerSqlAdoNet );
			}

			public override object @new()
			{
				return new DRAROVEL_LayerSqlAdoNet();
			}
		}
		
		public override DRAROVEL_Layer.MetaClass GetMetaClass()
		{
			return DRAROVEL_LayerSqlAdoNet.MetaClass.Instance;
		}
		#endregion
	}
}
