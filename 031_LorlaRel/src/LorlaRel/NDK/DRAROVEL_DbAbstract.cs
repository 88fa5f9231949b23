using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Data types of database columns and parameters.
	/// </summary>
	public enum DRAROVEL_DataType
	{
		Unknown,
		String,
		SmallInt,
		Integer,
		LargeInt,
		Float,
		DateTime,
		Boolean,
		Blob,
		Memo,
		Geometry,
		Object
	}

	/// <summary>
	///   Receives each column a database reports for a table: uid column name, column name, field
	///   type, width, decimals, whether the field is saved, and its binary size.
	/// </summary>
	public delegate void DRAROVEL_LayerAddFieldEvent( string _uidName, string _name, DRAROVEL_FieldType _type,
	                                                  int _width, int _decimal, bool _saved, int _binary );

	/// <summary>
	///   Receives every SQL statement a database connection runs.
	/// </summary>
	public delegate void DRAROVEL_SQLExecuteEvent( string _sql );

	/// <summary>
	///   Which kinds of change a database connection runs inside a transaction.
	/// </summary>
	public class DRAROVEL_DbOptions
	{
		/// <summary>Updates of records.</summary>
		public bool UpdateTransact = true;

		/// <summary>Changes of the table structure.</summary>
		public bool RestructTransact = true;

		/// <summary>A whole save of a layer.</summary>
		public bool GlobalUpdateTransact = true;
	}

	/// <summary>
	///   Base of the database connections of the SQL layers: the connection state shared by all
	///   drivers (SQL dialect, parameter prefix, code page, transaction options, batch mode) and
	///   the operations each driver provides on tables (ids), queries (cursors) and geometry.
	/// </summary>
	public abstract class DRAROVEL_DbAbstract : DRAROVEL_ObjectDisposable
	{
		internal DRAROVEL_SQLExecuteEvent FOnSQLExecute;
		internal string FParameterPrefix = "";
		internal int FiCodePage;
		internal DRAROVEL_SubDataType FGeometryType;
		internal bool FProviderReady;

		/// <summary>
		///   Transaction options.
		/// </summary>
		public DRAROVEL_DbOptions options = new DRAROVEL_DbOptions();

		/// <summary>
		///   While set, posted tables stay prepared for the next record.
		/// </summary>
		public bool InBatchMode;

		/// <summary>
		///   SQL dialect of the database, upper case (MSSQL, ORACLE, POSTGRESQL, MSJET...).
		/// </summary>
		public string CurrentSQLDialect = "";

		public DRAROVEL_SQLExecuteEvent SQLExecuteEvent
		{
			get { return FOnSQLExecute; }
			set { FOnSQLExecute = value; }
		}

		/// <summary>
		///   Prefix of the names of command parameters.
		/// </summary>
		public string ParameterPrefix
		{
			get { return FParameterPrefix; }
		}

		/// <summary>
		///   Code page of the text read and written.
		/// </summary>
		public int iCodePage
		{
			get { return FiCodePage; }
			set { FiCodePage = value; }
		}

		/// <summary>
		///   How geometry is stored in the database.
		/// </summary>
		public DRAROVEL_SubDataType GeometryType
		{
			get { return FGeometryType; }
			set { fset_GeometryType( value ); }
		}

		protected internal virtual void fset_GeometryType( DRAROVEL_SubDataType _type )
		{
			FGeometryType = _type;
		}

		public bool IsMsSql { get { return CurrentSQLDialect == "MSSQL"; } }

		public bool IsOracle { get { return CurrentSQLDialect == "ORACLE"; } }

		public bool IsPostgreSql { get { return CurrentSQLDialect == "POSTGRESQL"; } }

		public bool IsMsJet { get { return CurrentSQLDialect == "MSJET"; } }

		/// <summary>
		///   Makes the file path held by _key in the connection string _conn absolute, relative
		///   to _folder; _separator parts the items and _assign parts a key from its value.
		/// </summary>
		protected internal string sqlPathAbsolute( string _folder, string _conn, char _separator, string _key, char _assign )
		{
			string[] items = ( _conn ?? "" ).Split( _separator );
			for ( int i = 0; i < items.Length; i++ )
			{
				int pos = items[i].IndexOf( _assign );
				if ( pos < 0 ) continue;
				if ( string.Compare( items[i].Substring( 0, pos ).Trim(), _key, StringComparison.OrdinalIgnoreCase ) != 0 ) continue;
				string value = items[i].Substring( pos + 1 ).Trim();
				if ( value.Length == 0 || value.StartsWith( ":" ) ) continue;   // in-memory databases (":memory:")
				items[i] = items[i].Substring( 0, pos + 1 ) + __Global.GetPathAbsolute( _folder, value );
			}
			return string.Join( _separator.ToString(), items );
		}

		/// <summary>
		///   Makes the driver's client library ready; true when it can be used.
		/// </summary>
		public virtual bool InitializeProvider()
		{
			FProviderReady = true;
			return FProviderReady;
		}

		/// <summary>
		///   Releases what InitializeProvider made ready.
		/// </summary>
		public virtual void FinalizeProvider()
		{
			FProviderReady = false;
		}

		/// <summary>
		///   True when the layer settings _path (a settings file, or the settings text itself)
		///   name the storage _storage. _driver is the number of the calling layer's driver.
		/// </summary>
		public virtual bool PreRecognize( string _path, string _storage, int _driver )
		{
			string text = __Global.IsEmbeddedSQLPath( _path ) ? _path
			            : ( __Global.SafeFileExists( _path ) ? System.IO.File.ReadAllText( _path ) : "" );
			return string.Equals( __Global.GetParamFromPath( text, "Storage" ), _storage, StringComparison.OrdinalIgnoreCase );
		}

		/// <summary>
		///   Folder the relative paths of the settings of _layer are taken from: that of its
		///   settings file; empty for settings given as text.
		/// </summary>
		public virtual string sqlBaseFolder( DRAROVEL_Layer _layer )
		{
			if ( _layer == null || __Global.IsEmbeddedSQLPath( _layer.Path ) ) return "";
			return __Global.GetFilePath( __Global.GetPathAbsolute( "", _layer.Path ) );
		}

		public abstract DRAROVEL_DbAbstract.MetaClass GetMetaClass();

		public abstract class MetaClass
		{
			public abstract Type ActualType();

			public abstract object @new();
		}

		// The operations of a driver: connection, transactions, tables written through
		// commands with parameters (by id), queries read through cursors, and geometry.

		public abstract void sqlConnect ( String _folder , LorlaRel.RTL.TStrings _sqlParameters ) ;
		public abstract void sqlDisconnect ( ) ;
		public abstract void sqlTransactUpdateStart ( ) ;
		public abstract void sqlTransactUpdateCommit ( ) ;
		public abstract void sqlTransactRestructStart ( ) ;
		public abstract void sqlTransactRestructCommit ( ) ;
		public abstract void sqlTransactGlobalUpdateStart ( ) ;
		public abstract void sqlTransactGlobalUpdateCommit ( ) ;
		public abstract void sqlTransactRollback ( ) ;
		public abstract void sqlQueryClose ( int _cursor ) ;
		public abstract void sqlTableClose ( Int32 _id ) ;
		public abstract void sqlTablePost ( Int32 _id ) ;
		public abstract void sqlTableExec ( Int32 _id ) ;
		public abstract void sqlTableOpenRead ( Int32 _id , String _query ) ;
		public abstract void sqlTableOpenWrite ( Int32 _id , String _query ) ;
		public abstract void sqlTableAppend ( Int32 _id , String _query ) ;
		public abstract bool sqlTablePrepared(Int32 _id) ;
		public abstract void sqlQueryOpen ( String _query , Int32 _cursor ) ;
		public abstract void sqlQueryReset ( Int32 _cursor ) ;
		public abstract void sqlExec ( String _command ) ;
		public abstract void sqlQueryMoveFirst ( int _cursor ) ;
		public abstract void sqlQueryMoveNext ( int _cursor ) ;
		public abstract Boolean sqlQueryEof( int _cursor ) ;
		public abstract Boolean sqlTableEof ( Int32 _id ) ;
		public abstract Int32 sqlQueryGetFieldIndex ( String _name , Int32 _cursor ) ;
		public abstract Object sqlQueryGetField ( String _name , Int32 _cursor ) ;
		public abstract Object sqlQueryGetFieldById ( int _id , int _cursor ) ;
		public abstract Object sqlTableGetField ( Int32 _id , String _name ) ;
		public abstract Object sqlTableGetParam ( Int32 _id , String _name ) ;
		public abstract void sqlTableSetField ( Int32 _id , String _name , Object _val , Int32 _defSize ) ;
		public abstract Object sqlGetBindedField ( int _field ,bool _rebindFields ,int _cursor ) ;
		public abstract void sqlQueryStructure ( string _tableName , string _uidName , DRAROVEL_LayerAddFieldEvent _addFieldEvent ) ;
		public abstract int sqlQueryNameGEOUID ( string _field , string _fieldEx , int _cursor ) ;
		public abstract Object sqlQueryGetGEOUID ( String _field , Int32 _cursor ) ;
		public abstract Object sqlQueryGetGEOUID ( Int32 _index , Int32 _cursor ) ;
		public abstract Object sqlQueryGetSHAPETYPE ( String _field , Int32 _cursor ) ;
		public abstract Object sqlQueryGetXMIN ( String _field , Int32 _cursor ) ;
		public abstract Object sqlQueryGetYMIN ( String _field , Int32 _cursor ) ;
		public abstract System.IO.Stream sqlQueryGetBlob ( String _name , Int32 _cursor ) ;
		public abstract Byte [] sqlQueryGetGeomPtr ( String _field , Int32 _cursor , ref Int32 _size ) ;
		public abstract DRAROVEL_Bytes sqlQueryGetGeomPtr ( String _field , String _fieldEx , Int32 _cursor , ref Int32 _size ) ;
		public abstract Object sqlQueryGetGeomObj ( String _field , Int32 _cursor ) ;
		public abstract void sqlTableSetGeometry( Int32 _id, string _name, Object _data, DRAROVEL_MemoryStream _blob ) ;
		public abstract void sqlTableSetGeometry( Int32 _id, string _name, Object _data ) ;
		public abstract void sqlTableSetBlob( Int32 _id, string _name, Object _data, DRAROVEL_MemoryStream _blob ) ;
		public abstract void sqlQueryUnPrepareGetGeom ( Int32 _cursor ) ;
		public abstract int sqlBindField ( string _field, int _cursor ) ;
		public abstract void sqlUpdateStart ( Int32 _id, string _table ) ;
		public abstract TStringList sqlGetParams ( System.Int32 _idx ) ;
		public abstract void sqlTableCreateParam ( Int32 _id , String _name , DRAROVEL_DataType _type , DRAROVEL_SubDataType _subtype, Int32 _size ) ;
		public abstract void sqlBuild ( String _path , DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type , String _storage, String _layerName ) ;

		/// <summary>
		///   Writes the settings file of a new layer at _path: storage, layer and dialect, then what
		///   _more adds (given the file's absolute path). An embedded path or an existing file is left as is.
		/// </summary>
		protected void buildSettingsFile( String _path, String _storage, String _layerName, String _dialect,
		                                  Action<DRAROVEL_Config, String> _more )
		{
			if ( LorlaRel.RTL.__Global.IsStringEmpty( _path ) || __Global.IsEmbeddedSQLPath( _path ) )
				return ;
			string pth = __Global.GetPathAbsolute( "", _path ) ;
			if ( __Global.SafeFileExists( pth ) ) return ;

			string lyr = _layerName ;
			if ( LorlaRel.RTL.__Global.IsStringEmpty( lyr ) )
				lyr = __Global.GetFileName( __Global.GetPathNoExt( _path ) ) ;

			DRAROVEL_Config file = DRAROVEL_ConfigFactory.CreateConfig( null, pth ) ;
			try {
				file.WriteString( "Storage", _storage, "" ) ;
				file.WriteString( "Layer", DRAROVEL_Utils.GisCanonicalSQLName( lyr ), "" ) ;
				file.WriteString( "Dialect", _dialect, "" ) ;
				_more?.Invoke( file, pth ) ;
			}
			finally {
				file.Save() ;
				object tmp = file ;
				LorlaRel.RTL.__Global.FreeObject( ref tmp ) ;
			}
		}
		public abstract bool sqlQueryGeometryIsText(int _cursor) ;
		public abstract void cursorOpen(int _cursor) ;
		public abstract void cursorClose(int _cursor) ;
		public abstract int getLastCursor() ;
		public abstract String GetLastErrorMessage () ;
		public abstract Object sqlQueryGetGeomVAR ( String _field , String _fieldEx , Int32 _cursor , Boolean _forceValue = false ) ;
	}
}
