/*
 * Builds the SQL text an SDE-style vector layer needs: insert, update, select and uid-filter
 * statements, column and parameter lists, a storage flag word and internal coordinate-system
 * values. Each statement is a getCmd template filled through __Global.Format with table, column
 * and parameter names taken from Fields, the uid columns, nameColumnGeometry, storageName and
 * isNewVersion. prepareAppendCmd and prepareUpdateCmd rebuild Fields from the live table
 * structure, so any later method that walks Fields sees that table's columns. columnsNames is a
 * shared cache: prepareColumnsNames and prepareColumnsNamesEx fill it only while it is empty, and
 * prepareSelectCommand reads it. prepareInternalCS calls readInternalCS first and then fills unset
 * values from the layer extent and its shapes.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Text;

	public abstract partial class 
		DRAROVEL_LayerSqlSdeAbstract
		: DRAROVEL_LayerVectorSqlAbstract
	{
		#region Internal

		/// <summary>
		///   Prepare append command used to append the given table.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <returns>
		///   command
		/// </returns>
		protected internal string prepareAppendCommand(
			string _table
		)
		{
			// The three strings fill the name, value and extra slots of template 136 at the end;
			// every branch below assigns all three before the shared Format call.
			string fields_names = default( string );
			string fields_values = default( string );
			string sparam = default( string );
			int jj = default( int );

			// Prepare outputs for the given table.

			if ( _table == getCmd(159) )
			{
				// The first fixed table has one column/value pair set for new-version layers and
				// another for old ones; the second fixed table below uses a single pair.
				if ( isNewVersion )
				{
					fields_names = getCmd(128);
					fields_values = getCmd(129);
				}
				else
				{
					fields_names = getCmd(130);
					fields_values = getCmd(131);
				}

				// sparam is the fourth template argument; it is empty except in the Oracle LOB
				// geometry case below.
				sparam = "";
			}
			else if ( _table == getCmd(156) )
			{
				fields_names = getCmd(132);
				fields_values = getCmd(133);
				sparam = "";
			}
			else if ( _table == TableGeometry )
			{
				fields_names = getCmd(123);
				fields_values = getCmd(124);

				// On Oracle with SdeLob or SdeOgcWkb storage, the geometry value is the Oracle
				// function empty_blob() rather than a bound parameter, and template 137 adds a
				// clause naming the geometry column and its parameter. The blob content is
				// therefore not part of this statement's bound values.
				if ( oGisDb.IsOracle &&
						 (
							 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeLob" ) ) ||
							 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) )
						 )
					)
				{
					// This appends to the fixed value list from template 124 with a leading comma,
					// so it relies on that list being non-empty.
					fields_values = fields_values + ",empty_blob()";
					sparam = global::LorlaRel.RTL.__Global.Format(
						getCmd(137),
						new object[] {nameColumnGeometry, safeParam( nameColumnGeometry )}
					);
				}
				else
				{
					// For every other storage or database, the geometry value is an ordinary
					// colon-prefixed placeholder named by template 220.
					fields_values = fields_values + ",:" + getCmd(220);
					sparam = "";
				}
			}
			else if ( _table == TableIndex )
			{
				fields_names = getCmd(126);
				fields_values = getCmd(127);

				sparam = "";
			}
			else
			{
				// Feature-style tables start with the uid column plus the template-213 column.
				// When nameColumnFeaUid is empty, the uid name comes from template 211 for new
				// versions or 217 for old ones. In every case the placeholder is the column name
				// prefixed with a colon.
				if ( global::LorlaRel.RTL.__Global.IsStringEmpty( nameColumnFeaUid ) )
				{
					if ( isNewVersion )
					{
						fields_names = getCmd(211) + "," + getCmd(213);
						fields_values = ":" + getCmd(211) + ",:" + getCmd(213);
					}
					else
					{
						fields_names = getCmd(217) + "," + getCmd(213);
						fields_values = ":" + getCmd(217) + ",:" + getCmd(213);
					}
				}
				else
				{
					fields_names = nameColumnFeaUid + "," + getCmd(213);
					fields_values = ":" + nameColumnFeaUid + ",:" + getCmd(213);
				}

				// Only fields whose Flags have bit 1 set are added here. prepareAppendCmd,
				// prepareUpdateCmd and prepareParamsCommand test bit 2 instead, so the two groups
				// of methods can pick different column sets from the same Fields.
				for ( jj = 0; jj < Fields.Count; jj++ )
				{
					if ( ( 1 & FieldInfo( jj ).Flags ) == 0 )
						continue;

					// The comma guards only matter if both lists start empty; after the uid block
					// above they never do, so each field gets a leading comma.
					if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( fields_names ) )
					{
						fields_names = fields_names + ",";
					}

					fields_names = fields_names + FieldInfo( jj ).ExportName;
					if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( fields_values ) )
					{
						fields_values = fields_values + ",";
					}

					fields_values = fields_values + ":" + FieldInfo( jj ).ExportName;
				}

				sparam = "";
			}

			// Example: with uid column FID, a template-213 column X and field A, this passes names
			// "FID,X,A" and values ":FID,:X,:A" (the colon-prefixed forms of the same names), plus
			// sparam, into template 136.
			string result = global::LorlaRel.RTL.__Global.Format(
				getCmd(136),
				new object[] {_table, fields_names, fields_values, sparam}
			);
			return result;
		}

		/// <summary>
		///   Prepare execute params used to append features.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_params">
		///   execute params
		/// </param>
		/// <returns>
		///   execute command
		/// </returns>
		protected internal string prepareAppendCommandEx(
			string _table,
			LorlaRel.RTL.TStrings _params
		)
		{
			// Builds a comma-joined name list and a matching value list from a name=value list, in
			// list order, and fills template 135 with the table and both lists. Values are
			// inserted as given, so the caller must supply them already in SQL literal form.
			string param_names = default( string );
			string param_values = default( string );
			int jj = default( int );

			// Prepare output for the given table.

			param_names = "";
			param_values = "";

			// With an empty _params both lists stay empty and the template still receives them.
			for ( jj = 0; jj < _params.Count; jj++ )
			{
				if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( param_names ) )
				{
					param_names = param_names + ",";
				}

				param_names = param_names + _params.get_Names( jj );
				if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( param_values ) )
				{
					param_values = param_values + ",";
				}

				// Each value is looked up again by its own name rather than by index.
				param_values = param_values + _params.get_Values( _params.get_Names( jj ) );
			}

			// Example: params "A=1" and "B='x'" give names "A,B" and values "1,'x'".
			string result = global::LorlaRel.RTL.__Global.Format(
				getCmd(135),
				new object[] {_table, param_names, param_values}
			);
			return result;
		}

		/// <summary>
		///   Prepare append cmd for given table
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <returns>
		///   command
		/// </returns>
		protected internal string prepareAppendCmd(
			string _table
		)
		{
			// Unlike prepareAppendCommand, this reads the real table layout first, so it replaces
			// Fields as a side effect; callers that later walk Fields will see this table's
			// columns.
			int jj = default( int );
			string uid_field = null;
			int govercast = default( int );
			string sparam = default( string );
			// Names go through safeName and values through safeParam, so the quoting and
			// placeholder style come from those helpers rather than a literal colon.
			StringBuilder fields_values = new StringBuilder();
			StringBuilder fields_names = new StringBuilder();

			// The finally block releases both builders and closes query slot 0 on both the normal
			// and the failing path.
			try
			{
				// Fields must be emptied before sqlQueryStructure so the macroAddField callback
				// rebuilds it from scratch instead of appending duplicates.
				Fields.Clear();
				// The query on slot 0 uses template 51 with all columns and the always-true filter
				// "1=1", and it stays open until the structure has been read.
				oGisDb.sqlQueryOpen(
					global::LorlaRel.RTL.__Global.Format(
						getCmd(51),
						new object[] {'*', _table, "1=1"}
					),
					0
				);
				// The key column depends on the table; for any other table uid_field stays null
				// and is passed as such to sqlQueryStructure, safeName and safeParam.
				if ( _table == TableFeatures )
					uid_field = nameColumnFeaUid;
				else if ( _table == TableGeometry )
					uid_field = nameColumnGeoUid;
				else if ( _table == TableIndex )
					uid_field = getCmd(218);
				// sqlQueryStructure reports each column of the open query through macroAddField,
				// which fills Fields for the loops below.
				oGisDb.sqlQueryStructure( _table, uid_field, new DRAROVEL_LayerAddFieldEvent( macroAddField ) );
				// The number passed to PrepareExportFieldNames is parsed from template 155, and 16
				// is used whenever that parse throws.
				try
				{
					govercast = global::LorlaRel.RTL.__Global.StrToInt( getCmd(155) );
				}
				catch ( Exception )
				{
					govercast = 16;
				}

				// ExportName values must be set before the loops below read them, so this call has
				// to come after the structure read.
				PrepareExportFieldNames( govercast );
				// The query is closed here once the structure is known, and again in finally.
				oGisDb.sqlQueryClose( 0 );

				// The key column always comes first, so every following entry, including geometry,
				// is written with a leading comma.
				fields_names.Append( safeName( uid_field ) );
				fields_values.Append( safeParam( uid_field ) );

				for ( jj = 0; jj < Fields.Count; jj++ )
				{
					// Only bit-2 fields are listed.
					if ( ( 2 & FieldInfo( jj ).Flags ) == 0 )
						continue;
					fields_names.Append( ',' );
					fields_names.Append( safeName( FieldInfo( jj ).ExportName ) );
					fields_values.Append( ',' );
					fields_values.Append( safeParam( FieldInfo( jj ).ExportName ) );
				}

				sparam = "";
				// Geometry is added for the geometry table, or for the features table when storage
				// is SdeGeometry, SdeGeography or SdeSdoGeometry. Other tables get no geometry
				// column.
				if ( ( _table == TableGeometry ) ||
						 ( ( _table == TableFeatures ) &&
							 ( ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) ) ||
								 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) ) ||
								 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
							 )
						 )
					)
				{
					// When the OCI provider is enabled and storage is neither StGeometry nor
					// SdoGeometry, the value is empty_blob() and template 137 supplies the extra
					// clause. Because the outer test limits the features table to three storages,
					// the StGeometry branch below can only be taken for the geometry table.
					if (
							 enabledOciProvider() &&
							 !(
								 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) ) ||
								 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
							 )
					  )
					{
						fields_names.Append( ',' );
						fields_names.Append( safeName( nameColumnGeometry ) );
						fields_values.Append( ',' );
						fields_values.Append( "empty_blob()" );
						sparam = global::LorlaRel.RTL.__Global.Format(
							getCmd(137),
							new object[] {nameColumnGeometry, safeParam( nameColumnGeometry )}
						);
					}
					else if ( enabledOciProvider() &&
							 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) ) )
					{
						// With OCI and SdeStGeometry storage, template 242 wraps the geometry
						// parameter together with authSrId instead of binding it directly.
						fields_names.Append( ',' );
						fields_names.Append( safeName( nameColumnGeometry ) );
						fields_values.Append( ',' );
						fields_values.Append( global::LorlaRel.RTL.__Global.Format(
							getCmd(242),
							new object[] {safeParam( nameColumnGeometry ), authSrId}
						) );
					}
					else
					{
						// This is the plain bound-parameter form, used whenever the OCI provider
						// is off or storage is SdeSdoGeometry.
						fields_names.Append( ',' );
						fields_names.Append( safeName( nameColumnGeometry ) );
						fields_values.Append( ',' );
						fields_values.Append( safeParam( nameColumnGeometry ) );
					}
				}

				// The result is built before finally runs, so the StringBuilders are still intact
				// when ToString is called.
				return global::LorlaRel.RTL.__Global.Format(
					getCmd(136),
					new object[] {_table, fields_names.ToString(), fields_values.ToString(), sparam}
				);
			}
			finally
			{
				// The builders are passed to FreeObject as objects and then nulled.
				object values_obj = fields_values;
				global::LorlaRel.RTL.__Global.FreeObject( ref values_obj );
				fields_values = null;
				object names_obj = fields_names;
				global::LorlaRel.RTL.__Global.FreeObject( ref names_obj );
				fields_names = null;
				oGisDb.sqlQueryClose( 0 );
			}
		}

		/// <summary>
		///   Prepare update command by column for given table
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_column">
		///   Column to be updated
		/// </param>
		/// <returns>
		///   command
		/// </returns>
		protected internal string prepareUpdateCommand(
			string _table,
			string _column
		)
		{
			// This uses the current Fields without rebuilding them, so it depends on whatever
			// table structure was loaded last.
			int ii = default( int );
			string fields_values = default( string );
			string w = default( string );

			fields_values = "";
			// The table named by strName gets a fixed set-list from template 104 instead of
			// per-field assignments.
			if ( _table == strName )
			{
				fields_values = getCmd(104);
				w = "";
			}
			else
			{
				// Each bit-1 field becomes "Name=:Name", joined by commas; example: fields A and B
				// give "A=:A,B=:B".
				for ( ii = 0; ii < Fields.Count; ii++ )
				{
					if ( ( 1 & FieldInfo( ii ).Flags ) == 0 )
						continue;
					if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( fields_values ) )
					{
						fields_values = fields_values + ",";
					}

					fields_values = fields_values + FieldInfo( ii ).ExportName + "=:" +
						FieldInfo( ii ).ExportName;
				}

				w = "";
			}

			// Template 107 receives _column twice, in its third and fourth slots, followed by the
			// empty w.
			string result = global::LorlaRel.RTL.__Global.Format(
				getCmd(107),
				new object[] {_table, fields_values, _column, _column, w}
			);
			return result;
		}

		/// <summary>
		///   Prepare execute command for the given table.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_filter">
		///   jet filter
		/// </param>
		/// <returns>
		///   sql statement
		/// </returns>
		protected internal string prepareSelectCommand(
			string _table,
			string _filter
		)
		{
			// The result depends only on the table, the storage type and whether the filter is
			// empty.
			string result = default( string );

			// Only the features table with StGeometry or SdoGeometry storage uses the explicit
			// column list in columnsNames; that list should be prepared first, or an empty list is
			// passed.
			if ( ( _table == TableFeatures ) &&
					 ( storTypeIsStGeometry() ||
					 storTypeIsSdoGeometry() )
				)
			{
				// With a filter, rows are also ordered by the uid expression from getCmdGEOUID(1).
				if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( _filter ) )
				{
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(71),
						new object[] {
							columnsNames,
							_table,
							_filter,
							"ORDER BY " + getCmdGEOUID( 1 )
						}
					);
				}
				else
				{
					// Without a filter, only the column list and the table fill template 68.
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(68),
						new object[] {columnsNames, _table}
					);
				}
			}
			else
			{
				// All other cases use the generic templates: 52 with a filter, 50 without.
				if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( _filter ) )
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(52),
						new object[] {_table, _filter}
					);
				else
					result = global::LorlaRel.RTL.__Global.Format( getCmd(50), new object[] {_table} );
			}

			return result;
		}

		/// <summary>
		///   Prepare execute (fetch) command for the given table.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_uid">
		///   UID
		/// </param>
		/// <param name="_part">
		///   part number starting from 1, 0 - fetch all
		/// </param>
		/// <returns>
		///   fetch command
		/// </returns>
		protected internal string prepareSelectCommandEx(
			string _table,
			long _uid,
			int _part
		)
		{
			// Parts are pages of getBufferSize() rows each; part 0 means the unpaged template.
			string result = default( string );

			// StGeometry and SdoGeometry storage use templates 81/82; every other storage uses
			// 83/84 with the same arguments.
			if ( storTypeIsStGeometry() || storTypeIsSdoGeometry() )
			{
				if ( _part == 0 )
				{
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(81),
						new object[] {_table, _uid}
					);
				}
				else
				{
					// The two leading arguments are the page size and the 1-based first row;
					// example: size 100 and part 3 give 100 and 201.
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(82),
						new object[] {
							getBufferSize(),
							getBufferSize() * ( _part - 1 ) + 1,
							_table,
							_uid
						}
					);
				}
			}
			else
			{
				if ( _part == 0 )
				{
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(83),
						new object[] {_table, _uid}
					);
				}
				else
				{
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(84),
						new object[] {
							getBufferSize(),
							getBufferSize() * ( _part - 1 ) + 1,
							_table,
							_uid
						}
					);
				}
			}

			return result;
		}

		/// <summary>
		///   Prepare filter command for the given table.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_uid">
		///   UID
		/// </param>
		/// <returns>
		///   filter comamnd
		/// </returns>
		protected internal string prepareFilterUid(
			string _table,
			long _uid
		)
		{
			// Returns template 150 filled with the key column for the table and the uid, or an
			// empty string for a table it does not handle.
			string result = default( string );

			// For the geometry and features tables, the configured uid column is used, with
			// templates 219 and 211 as fallbacks when it is empty.
			if ( _table == TableGeometry )
			{
				if ( global::LorlaRel.RTL.__Global.IsStringEmpty( nameColumnGeoUid ) )
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(150),
						new object[] {getCmd( 219 ), _uid}
					);
				else
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(150),
						new object[] {nameColumnGeoUid, _uid}
					);
			}
			else if ( _table == TableFeatures )
			{
				if ( global::LorlaRel.RTL.__Global.IsStringEmpty( nameColumnFeaUid ) )
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(150),
						new object[] {getCmd( 211 ), _uid}
					);
				else
					result = global::LorlaRel.RTL.__Global.Format(
						getCmd(150),
						new object[] {nameColumnFeaUid, _uid}
					);
			}
			else if ( _table == getCmd(156) )
				result = global::LorlaRel.RTL.__Global.Format(
					getCmd(150),
					new object[] {getCmd( 172 ), _uid}
				);
			else if ( _table == getCmd(159) )
				result = global::LorlaRel.RTL.__Global.Format(
					getCmd(150),
					new object[] {getCmd( 210 ), _uid}
				);
			else if ( _table == getCmd(158) )
				result = global::LorlaRel.RTL.__Global.Format(
					getCmd(150),
					new object[] {getCmd( 216 ), _uid}
				);
			else
				result = "";

			// Callers must treat an empty result as "no filter".
			return result;
		}

		/// <summary>
		///   Prepare update command for given table.
		/// </summary>
		/// <param name="_shp">
		///   shape
		/// </param>
		/// <param name="_skipFields">
		///   if True skip all fields in update
		/// </param>
		/// <param name="_skipGeom">
		///   if True skip Geometry in update
		/// </param>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_uidCol">
		///   Uid column name
		/// </param>
		protected internal string prepareUpdateCmd(
			global::LorlaRel.NDK.DRAROVEL_Shape _shp,
			bool _skipFields,
			bool _skipGeom,
			string _table,
			string _uidCol
		)
		{
			// Like prepareAppendCmd, this rebuilds Fields from the table structure first; the
			// returned statement is template 106 with the set-list, the key column _uidCol, the
			// shape uid and sparam.
			int jj = default( int );
			string key_namefields_valuesd = null;
			int govercast = default( int );
			string sparam = default( string );
			StringBuilder fields_names = new StringBuilder();

			// finally frees the builder and closes query slot 0 on every path.
			try
			{
				// Clearing first keeps macroAddField from adding duplicates during the structure
				// read.
				Fields.Clear();
				oGisDb.sqlQueryOpen(
					global::LorlaRel.RTL.__Global.Format(
						getCmd(51),
						new object[] {'*', _table, "1=1"}
					),
					0
				);
				// As in prepareAppendCmd, the key column is chosen per table; any other table
				// leaves it null.
				if ( _table == TableGeometry )
					key_namefields_valuesd = nameColumnGeoUid;
				else if ( _table == TableFeatures )
					key_namefields_valuesd = nameColumnFeaUid;
				else if ( _table == TableIndex )
					key_namefields_valuesd = getCmd(218);
				oGisDb.sqlQueryStructure(
					_table,
					key_namefields_valuesd,
					new DRAROVEL_LayerAddFieldEvent( macroAddField )
				);
				try
				{
					govercast = global::LorlaRel.RTL.__Global.StrToInt( getCmd(155) );
				}
				catch ( Exception )
				{
					govercast = 16;
				}

				// Export names must exist before the assignments below use them.
				PrepareExportFieldNames( govercast );
				// When fields are written, the key column is assigned first ("Key=param"), so
				// later entries need a leading comma.
				if ( !_skipFields )
				{
					fields_names.Append( safeName( key_namefields_valuesd ) );
					fields_names.Append( '=' );
					fields_names.Append( safeParam( key_namefields_valuesd ) );
					for ( jj = 0; jj < Fields.Count; jj++ )
					{
						if ( ( 2 & FieldInfo( jj ).Flags ) == 0 )
							continue;
						// Only bit-2 fields that the shape reports as modified are written, which
						// keeps unchanged columns out of the update.
						if ( !_shp.IsFieldModifiedEx( jj ) )
							continue;
						fields_names.Append( ',' );
						fields_names.Append( safeName( FieldInfo( jj ).ExportName ) );
						fields_names.Append( '=' );
						fields_names.Append( safeParam( FieldInfo( jj ).ExportName ) );
					}
				}

				// This is the inverse of the special geometry test below: the geometry column is
				// assigned here as a plain parameter for tables other than the geometry table, and
				// for the features table with other storages. The two blocks never both add
				// geometry.
				if ( !_skipGeom &&
						 !( ( _table == TableGeometry ) ||
								( ( _table == TableFeatures ) &&
									( ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) ) ||
										( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) ) ||
										( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
									)
								)
							)
					)
				{
					// The builder is empty when _skipFields is true, so the comma is added only if
					// something precedes the geometry.
					if ( fields_names.Length > 0 )
						fields_names.Append( ',' );
					fields_names.Append( safeName( nameColumnGeometry ) );
					fields_names.Append( '=' );
					fields_names.Append( safeParam( nameColumnGeometry ) );
				}

				sparam = "";
				if ( !_skipGeom )
				{
					// This is the same table and storage test as in prepareAppendCmd.
					if ( ( _table == TableGeometry ) ||
							 ( ( _table == TableFeatures ) &&
								 ( ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) ) ||
									 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) ) ||
									 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
								 )
							 )
						)
					{
						if ( fields_names.Length > 0 )
							fields_names.Append( ',' );
						// With OCI enabled and storage other than SdoGeometry, the column is set
						// to empty_blob() and template 137 supplies the extra clause. Otherwise a
						// bound parameter is used.
						if ( enabledOciProvider() &&
								 ( storageName != global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
						  )
						{
							fields_names.Append( safeName( nameColumnGeometry ) );
							fields_names.Append( '=' );
							fields_names.Append( "empty_blob()" );
							sparam = global::LorlaRel.RTL.__Global.Format(
								getCmd(137),
								new object[] {nameColumnGeometry, safeParam( nameColumnGeometry )}
							);
						}
						else
						{
							fields_names.Append( safeName( nameColumnGeometry ) );
							fields_names.Append( '=' );
							fields_names.Append( safeParam( nameColumnGeometry ) );
						}
					}
				}

				// If both skip flags are true, the set-list passed here is empty.
				return global::LorlaRel.RTL.__Global.Format(
					getCmd(106),
					new object[] {
						_table,
						fields_names.ToString(),
						_uidCol,
						_shp.Uid,
						sparam
					}
				);
			}
			finally
			{
				// The builder is released only after the result string has been made.
				object names_obj = fields_names;
				global::LorlaRel.RTL.__Global.FreeObject( ref names_obj );
				fields_names = null;
				oGisDb.sqlQueryClose( 0 );
			}
		}

		/// <summary>
		///   Prepare update commnad from given parameters.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_params">
		///   parameters
		/// </param>
		/// <returns>
		///   command
		/// </returns>
		protected internal string prepareUpdateCommandEx(
			string _table,
			LorlaRel.RTL.TStrings _params
		)
		{
			// Produces the same template 107 as prepareUpdateCommand, but from name=value pairs
			// whose values go into the text verbatim.
			int jj = default( int );
			string fields_values = default( string );
			global::LorlaRel.NDK.DRAROVEL_FieldInfo fl = default( global::LorlaRel.NDK.DRAROVEL_FieldInfo );

			fields_values = "";
			for ( jj = 0; jj < _params.Count; jj++ )
			{
				// FindField resolves the parameter name to a field index, and FieldInfo returns
				// that field's details.
				fl = FieldInfo( FindField( _params.get_Names( jj ) ) );
				// Names that match a field with FileFormat set are left out; a null lookup result
				// does not exclude the name.
				if ( ( fl != null ) && fl.FileFormat )
					continue;
				if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( fields_values ) )
				{
					fields_values = fields_values + ",";
				}

				// Example: pairs "A=1" and "B=2" give "A=1,B=2".
				fields_values = fields_values + _params.get_Names( jj ) + "=" +
					_params.get_Values( _params.get_Names( jj ) );
			}

			// The key column comes from getCmdGEOUID(0), and its value is read from the same
			// params, so the caller must include that key.
			string result = global::LorlaRel.RTL.__Global.Format(
				getCmd(107),
				new object[] {_table, fields_values, getCmdGEOUID( 0 ), _params.get_Values( getCmdGEOUID( 0 ) )}
			);
			return result;
		}

		/// <summary>
		///   Prepare parameters for execution.
		/// </summary>
		/// <param name="_table">
		///   table name
		/// </param>
		/// <param name="_params">
		///   execution parameters
		/// </param>
		protected internal void prepareParamsCommand(
			string _table,
			LorlaRel.RTL.TStrings _params
		)
		{
			// The list is reset and prefilled from the multi-line template 134, then one empty
			// "ExportName=" entry is added for each bit-2 field, ready for values to be filled in
			// by name.
			int jj = default( int );

			_params.Clear();
			_params.Text = getCmd(134);
			for ( jj = 0; jj < Fields.Count; jj++ )
			{
				if ( ( 2 & FieldInfo( jj ).Flags ) == 0 )
					continue;
				_params.Add( FieldInfo( jj ).ExportName + "=" );
			}
		}

		/// <summary>
		///   Prepare column names.
		/// </summary>
		/// <returns>
		///   column names
		/// </returns>
		protected internal string prepareColumnsNames()
		{
			// The cached columnsNames is returned unchanged once set; it is built from Fields only
			// while it is empty.
			int jj = default( int );
			int ix = 0;
			LorlaRel.RTL.TStringList sl = default( LorlaRel.RTL.TStringList );
			global::LorlaRel.NDK.DRAROVEL_FieldInfo fli = default( global::LorlaRel.NDK.DRAROVEL_FieldInfo );
			string Result = default( string );

			if ( global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) )
			{
				// With no fields the cache is set to empty and the uninitialised local Result is
				// returned.
				if ( Fields.Count == 0 )
				{
					columnsNames = "";
					return Result;
				}

				// The sorted list holds nameColumnFeaUid (one entry per line of it), and fields
				// whose NewName matches any entry are left out of the column list.
				sl = new LorlaRel.RTL.TStringList();
				try
				{
					sl.Text = nameColumnFeaUid;
					sl.Sorted = true;
					for ( jj = 0; jj < Fields.Count; jj++ )
					{
						fli = FieldInfo( jj );
						// Find needs Sorted to be true, which is why Sorted is set before the
						// loop.
						if ( !sl.Find( fli.NewName, ref ix ) )
						{
							// Each kept name is followed by a comma; the check stops an empty
							// NewName from doubling a comma. Example: fields A and B give "A,B,".
							columnsNames = columnsNames + fli.NewName;
							if ( !global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) &&
								 ( global::LorlaRel.RTL.__Global.Copy(
									 columnsNames,
									 global::LorlaRel.RTL.__Global.StringLast( columnsNames ),
									 1
								 ) != new string( ',', 1 ) ) )
								columnsNames = columnsNames + ",";
						}
					}

					// After the loop the string is made to end in a comma, so the trim below has a
					// known last character.
					if ( global::LorlaRel.RTL.__Global.Copy(
						columnsNames,
						global::LorlaRel.RTL.__Global.StringLast( columnsNames ),
						1
					) != new string( ',', 1 ) )
						columnsNames = columnsNames + ",";
				}
				finally
				{
					// For StGeometry or SdoGeometry storage the trailing comma is removed, unless
					// geometryFieldCast is LongRaw; for other storages the list keeps its trailing
					// comma.
					if ( ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) ) ||
						 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
						)
					{
						if ( geometryFieldCast != global::LorlaRel.RTL.__Global.UpperCase( "LongRaw" ) )
							global::LorlaRel.RTL.__Global.Delete(
								ref columnsNames,
								global::LorlaRel.RTL.__Global.StringLast( columnsNames ),
								1
							);
					}

					// An empty result falls back to nameColumnFeaUid, or to template 211 when that
					// is empty.
					if ( global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) )
					{
						if ( global::LorlaRel.RTL.__Global.IsStringEmpty( nameColumnFeaUid ) )
							columnsNames = getCmd( 211 );
						else
							columnsNames = nameColumnFeaUid;
					}

					object sl_obj = sl;
					global::LorlaRel.RTL.__Global.FreeObject( ref sl_obj );
					sl = null;
				}
			}

			// This returns the cached value, so a later call returns the same string even if
			// Fields has changed.
			return Result = columnsNames;
		}

		/// <summary>
		///   Prepare column names using interpretation.
		/// </summary>
		/// <returns>
		///   column names
		/// </returns>
		protected internal string prepareColumnsNamesEx()
		{
			// This variant reads the column names from a metadata query (template 28 with
			// strSchema and strName) instead of from Fields, and it also runs only while the cache
			// is empty.
			string name = default( string );
			string Result = default( string );

			if ( global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) )
			{
				oGisDb.sqlQueryOpen(
					global::LorlaRel.RTL.__Global.Format(
						getCmd(28),
						new object[] {strSchema, strName}
					),
					0
				);
				try
				{
					// The cache is reset before reading so that a failure part-way leaves a known
					// state for the fallback.
					columnsNames = "";
					try
					{
						// Each row supplies one name from the template-201 column; the row whose
						// upper-cased name equals template 211 is skipped here and put at the
						// front later.
						while ( !oGisDb.sqlQueryEof( 0 ) )
						{
							name = global::LorlaRel.RTL.__Global.VarToString(
								oGisDb.sqlQueryGetField(
									getCmd( 201 ),
									0
								)
							);
							if ( global::LorlaRel.RTL.__Global.UpperCase( name ) != getCmd( 211 ) )
							{
								columnsNames = columnsNames + name;
								// The cursor moves before the comma check, so a comma is added
								// only when another row follows. If the last row is the skipped
								// one, a trailing comma remains and is trimmed in finally.
								oGisDb.sqlQueryMoveNext( 0 );
								if ( !oGisDb.sqlQueryEof( 0 ) &&
									 !global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) )
								{
									columnsNames = columnsNames + ",";
								}
							}
							else
								oGisDb.sqlQueryMoveNext( 0 );
						}
					}
					catch ( Exception )
					{
						// If reading throws, the cache becomes the template-211 name.
						columnsNames = getCmd( 211 );
					}
				}
				finally
				{
					// When no names were read, the fallback is nameColumnFeaUid, or template 211
					// when that is empty.
					if ( global::LorlaRel.RTL.__Global.IsStringEmpty( columnsNames ) )
					{
						if ( global::LorlaRel.RTL.__Global.IsStringEmpty( nameColumnFeaUid ) )
							columnsNames = getCmd( 211 );
						else
							columnsNames = nameColumnFeaUid;
					}
					else
					{
						// Otherwise the template-211 name is put first. Example: rows A, K (the
						// 211 name), B give "A,B" and then "K,A,B".
						columnsNames = getCmd( 211 ) + "," + columnsNames;
						if ( global::LorlaRel.RTL.__Global.Copy(
							columnsNames,
							global::LorlaRel.RTL.__Global.StringLast( columnsNames ),
							1
						) == new string( ',', 1 ) )
							global::LorlaRel.RTL.__Global.Delete(
								ref columnsNames,
								global::LorlaRel.RTL.__Global.StringLast( columnsNames ),
								1
							);
					}

					// The metadata query on slot 0 is closed in finally, so it is closed even
					// after a read failure.
					oGisDb.sqlQueryClose( 0 );
				}
			}

			return Result = columnsNames;
		}

		/// <summary>
		///   Prepare internal parameters for storage type.
		/// </summary>
		/// <returns>
		///   external parameters
		/// </returns>
		protected internal int prepareEflags(
			global::LorlaRel.NDK.DRAROVEL_ShapeType _shapeType,
			global::LorlaRel.NDK.DRAROVEL_DimensionType _dim
		)
		{
			// The flag word is the OR of a fixed base value and one group each for storage, shape
			// type and dimension, plus one more for old versions. Example: SdeBinary, Point, XY,
			// new version gives 4194433 | 16777216 | 2 = 20971651.
			int Result = default( int );

			Result = 0;

			//  spatial data
			Result = Result | 4194433;

			// storage type
			if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) )
			{
				// An unrecognised storageName adds no storage flag; SdoGeometry, Geometry and
				// Geography share one value.
				Result = Result | 16777216;
			}
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) )
				Result = Result | 33554432;
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeLob" ) )
				Result = Result | 268435456;
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) )
				Result = Result | 67108864;
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
				Result = Result | 134217728;
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) )
				Result = Result | 134217728;
			else if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) )
				Result = Result | 134217728;

			// shape type
			if ( _shapeType == global::LorlaRel.NDK.DRAROVEL_ShapeType.Point )
				Result = Result | 2;
			else if ( _shapeType == global::LorlaRel.NDK.DRAROVEL_ShapeType.MultiPoint )
				Result = Result | 262144 | 2;
			else if ( _shapeType == global::LorlaRel.NDK.DRAROVEL_ShapeType.Arc )
				Result = Result | 262144 | 4 |
					8;
			else if ( _shapeType == global::LorlaRel.NDK.DRAROVEL_ShapeType.Polygon )
				Result = Result | 262144 | 16;

			// shape dim
			if ( _dim == global::LorlaRel.NDK.DRAROVEL_DimensionType.XYZM )
				Result = Result | 65536 | 524288;
			else if ( _dim == global::LorlaRel.NDK.DRAROVEL_DimensionType.XYZ )
				Result = Result | 65536;
			else if ( _dim == global::LorlaRel.NDK.DRAROVEL_DimensionType.XYM )
				Result = Result | 524288;
			// old version
			if ( !isNewVersion )
			{
				// Old-version layers get one extra flag on top of the others.
				Result = Result | 1073741824;
			}

			return Result;
		}

		/// <summary>
		///   Read internal coordinate system from SQL Parameters according to the
		///   current UID.
		/// </summary>
		/// <param name="_initFalseX">
		///   if true - falseX was not initialized and need to be calculated from
		///   layer extent
		/// </param>
		/// <param name="_initFalseY">
		///   if true - falseY was not initialized and need to be calculated from
		///   layer extent
		/// </param>
		/// <param name="_initScaleXY">
		///   if true - scaleXY was not initialized
		/// </param>
		/// <param name="_initFalseZ">
		///   if true - falseZ was not initialized and need to be calculated from
		///   layer extent
		/// </param>
		/// <param name="_initScaleZ">
		///   if true - scaleZ was not initialized
		/// </param>
		/// <param name="_initFalseM">
		///   if true - falseM was not initialized and need to be calculated from
		///   layer extent
		/// </param>
		/// <param name="_initScaleM">
		///   if true - scaleM was not initialized
		/// </param>
		protected internal void readInternalCS(
			ref bool _initFalseX,
			ref bool _initFalseY,
			ref bool _initScaleXY,
			ref bool _initFalseZ,
			ref bool _initScaleZ,
			ref bool _initFalseM,
			ref bool _initScaleM
		)
		{
			// Each value is parsed on its own. When parsing throws, the value becomes its default
			// (0 for offsets, 1 for scales) and the matching ref flag is set to true, so
			// prepareInternalCS knows to derive it.
			try
			{
				falseX = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "XFalse" )
				);
				_initFalseX = false;
			}
			catch ( Exception )
			{
				_initFalseX = true;
				falseX = 0;
			}

			try
			{
				falseY = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "YFalse" )
				);
				_initFalseY = false;
			}
			catch ( Exception )
			{
				_initFalseY = true;
				falseY = 0;
			}

			try
			{
				scaleXY = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "ScaleXY" )
				);
				_initScaleXY = false;
			}
			catch ( Exception )
			{
				_initScaleXY = true;
				scaleXY = 1;
			}

			try
			{
				falseZ = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "ZFalse" )
				);
				_initFalseZ = false;
			}
			catch ( Exception )
			{
				_initFalseZ = true;
				falseZ = 0;
			}

			try
			{
				scaleZ = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "ScaleZ" )
				);
				_initScaleZ = false;
			}
			catch ( Exception )
			{
				_initScaleZ = true;
				scaleZ = 1;
			}

			try
			{
				falseM = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "MFalse" )
				);
				_initFalseM = false;
			}
			catch ( Exception )
			{
				_initFalseM = true;
				falseM = 0;
			}

			try
			{
				scaleM = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "ScaleM" )
				);
				_initScaleM = false;
			}
			catch ( Exception )
			{
				_initScaleM = true;
				scaleM = 1;
			}

			// The grid sizes have no ref flags and only fall back to defaults.
			try
			{
				idxGridSize1 = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "GridSize1" )
				);
				// A zero or negative first grid falls back to 1000.
				if ( idxGridSize1 <= 0 )
					idxGridSize1 = 1000;
			}
			catch ( Exception )
			{
				idxGridSize1 = 1000;
			}

			try
			{
				// A negative second grid becomes 0. A positive one smaller than three times the
				// first grid is raised to exactly three times it; example: 1000 and 2000 give
				// 3000.
				idxGridSize2 = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "GridSize2" )
				);
				if ( idxGridSize2 < 0 )
					idxGridSize2 = 0;
				if ( ( idxGridSize2 > 0 ) &&
						 ( idxGridSize2 / idxGridSize1 < 3 )
					)
					idxGridSize2 = idxGridSize1 * 3;
			}
			catch ( Exception )
			{
				idxGridSize2 = 0;
			}

			try
			{
				// The third grid follows the same rule against the second; example: second 3000
				// and third 5000 give 9000.
				idxGridSize3 = global::LorlaRel.RTL.__Global.DotStrToFloat(
					FSQLParameters.get_Values( "GridSize3" )
				);
				if ( idxGridSize3 < 0 )
					idxGridSize3 = 0;
				if ( ( idxGridSize3 > 0 ) &&
						 ( idxGridSize3 / idxGridSize2 < 3 )
					)
					idxGridSize3 = idxGridSize2 * 3;
			}
			catch ( Exception )
			{
				idxGridSize3 = 0;
			}
		}

		/// <summary>
		///   Prepare internal coordinate system for storage type
		/// </summary>
		/// <param name="_layer">
		///   layer for which coordinate system will used
		/// </param>
		/// <param name="_type">
		///   shape type
		/// </param>
		protected internal void prepareInternalCS(
			DRAROVEL_LayerVector _layer,
			LorlaRel.NDK.DRAROVEL_ShapeType _type
		)
		{
			// The Z/M path below also writes the ZMin, ZMax, MMin and MMax members, which hold
			// state for the whole layer.
			LorlaRel.NDK.DRAROVEL_Shape shp = default( LorlaRel.NDK.DRAROVEL_Shape );
			bool fil = default( bool );
			bool initFalseX = false;
			bool initFalseY = false;
			bool initScaleXY = false;
			bool initFalseZ = false;
			bool initScaleZ = false;
			bool initFalseM = false;
			bool initScaleM = false;

			// A null layer leaves every coordinate-system member unchanged, and no parameters are
			// read.
			if ( _layer == null )
				return;

			// SdeGeometry and SdeGeography storage use fixed constants and never consult
			// FSQLParameters.
			if ( ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) ) ||
					 ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) )
				)
			{
				falseX = 877300;
				falseY = -10001300;
				scaleXY = 10000;
				falseZ = 0;
				scaleZ = 1;
				falseM = 0;
				scaleM = 1;
				idxGridSize1 = -6;
				idxGridSize2 = 0;
				idxGridSize3 = 0;
				return;
			}

			// Offsets and scales read here are kept; only those whose flag comes back true are
			// computed below.
			readInternalCS( ref initFalseX, ref initFalseY, ref initScaleXY, ref initFalseZ, ref initScaleZ, ref initFalseM, ref initScaleM );

			// SdoGeometry storage overrides the grid sizes read above, and this happens before the
			// grid is used for the offsets.
			if ( storageName == global::LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) )
			{
				idxGridSize1 = -2;
				idxGridSize2 = 0;
				idxGridSize3 = 0;
			}

			// The extent width is rounded up to whole grid cells, and half the excess is placed
			// before XMin. Example: XMin 0, XMax 2500, grid 1000: ceil(2.5)=3, so
			// (3000-2500)/2=250 and falseX=-250. The same is done for Y.
			if ( initFalseX )
				falseX = _layer.Extent.XMin - ( LorlaRel.RTL.__Global.CeilS(
					( _layer.Extent.XMax - _layer.Extent.XMin ) / idxGridSize1
				) * idxGridSize1 - ( _layer.Extent.XMax - _layer.Extent.XMin ) ) / 2;
			if ( initFalseY )
				falseY = _layer.Extent.YMin - ( LorlaRel.RTL.__Global.CeilS(
					( _layer.Extent.YMax - _layer.Extent.YMin ) / idxGridSize1
				) * idxGridSize1 - ( _layer.Extent.YMax - _layer.Extent.YMin ) ) / 2;
			// The scale is derived from the extent maxima only when none was read.
			if ( initScaleXY )
				scaleXY = GetMaxPrecisionScale( _layer.Extent.XMax, _layer.Extent.YMax );
			// Old versions keep whatever Z and M values readInternalCS produced.
			if ( isNewVersion )
			{
				// The shape with the last uid decides whether Z or M values need computing; with
				// no such shape the method stops and keeps the read values.
				shp = _layer.GetShape( _layer.GetLastUid() );
				if ( shp == null )
					return;
				if ( ( shp.Dimension != DRAROVEL_DimensionType.Unknown ) &&
						 ( shp.Dimension != DRAROVEL_DimensionType.XY )
					)
				{
					// fil marks that the ranges still hold old values and have to be reset from
					// the first live shape.
					fil = true;
					// The scan covers every shape over the whole-world extent with no query
					// filter.
					shp = _layer.FindFirst(
						global::LorlaRel.NDK.__Global.GisWholeWorld(),
						"",
						(LorlaRel.NDK.DRAROVEL_Shape)null,
						"",
						true
					);
					while ( shp != null )
					{
						try
						{
							if ( ( shp != null ) && !shp.IsDeleted )
							{
								// The reset happens once, at the first non-deleted shape, and only
								// for the Z or M part that shape has.
								if ( fil )
								{
									if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
											 ( shp.Dimension == DRAROVEL_DimensionType.XYZ )
										)
									{
										// The extreme sentinels make the first Min/Max call take
										// the shape's own values.
										ZMin = 1.7e+308;
										ZMax = -1.7e+308;
									}

									if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
											 ( shp.Dimension == DRAROVEL_DimensionType.XYM )
										)
									{
										MMin = 1.7e+308;
										MMax = -1.7e+308;
									}

									fil = false;
								}

								// Ranges grow from each live shape that carries Z or M, whatever
								// the first shape's dimension was.
								if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
										 ( shp.Dimension == DRAROVEL_DimensionType.XYZ )
									)
								{
									ZMin = global::LorlaRel.RTL.__Global.Min( ZMin, shp.PointsZMin );
									ZMax = global::LorlaRel.RTL.__Global.Max( ZMax, shp.PointsZMax );
								}

								if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
										 ( shp.Dimension == DRAROVEL_DimensionType.XYM )
									)
								{
									MMin = global::LorlaRel.RTL.__Global.Min( MMin, shp.PointsMMin );
									MMax = global::LorlaRel.RTL.__Global.Max( MMax, shp.PointsMMax );
								}
							}
						}
						finally
						{
							// Calling FindNext in finally advances the cursor even when the body
							// throws, though such an exception still ends the loop.
							shp = _layer.FindNext();
						}
					}

					// The last shape is fetched again because the scan has moved shp on to null.
					shp = _layer.GetShape( _layer.GetLastUid() );
					if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
							 ( shp.Dimension == DRAROVEL_DimensionType.XYZ )
						)
					{
						// The Z offset sits 10% of the range below the minimum; example: ZMin 10
						// and ZMax 110 give falseZ 0. The scale is then derived from ZMax and that
						// offset. M is handled the same way below.
						if ( initFalseZ )
							falseZ = ZMin - ( ZMax - ZMin ) * 0.1;
						if ( initScaleZ )
							scaleZ = GetDiffPrecisionScale( ZMax, falseZ );
					}
					else
					{
						// Without Z data, the Z offset and scale are reset to 0 and 1 even if they
						// were read from parameters; M is treated the same way below.
						falseZ = 0;
						scaleZ = 1;
					}

					if ( ( shp.Dimension == DRAROVEL_DimensionType.XYZM ) ||
							 ( shp.Dimension == DRAROVEL_DimensionType.XYM )
						)
					{
						if ( initFalseM )
							falseM = MMin - ( MMax - MMin ) * 0.1;
						if ( initScaleM )
							scaleM = GetDiffPrecisionScale( MMax, falseM );
					}
					else
					{
						falseM = 0;
						scaleM = 1;
					}
				}
				else
				{
					// When the last shape is XY-only or its dimension is unknown, all Z and M
					// values are reset.
					falseZ = 0;
					scaleZ = 1;
					falseM = 0;
					scaleM = 1;
				}
			}
		}

		/// <summary>
		///   Compute amount of records in index table for given shape.
		/// </summary>
		/// <param name="_shp">
		///   shape
		/// </param>
		/// <param name="_gridSize">
		///   index grid size
		/// </param>
		/// <returns>
		///   amount of records
		/// </returns>
		protected internal int indexRecordsCount(
			DRAROVEL_Shape _shp,
			double _gridSize
		)
		{
			// The count is the number of grid cells the shape's extent touches, columns times
			// rows, measured from falseX and falseY.
			LorlaRel.NDK.DRAROVEL_Extent shpExt = default( LorlaRel.NDK.DRAROVEL_Extent );
			int Result = default( int );

			shpExt = _shp.Extent;
			// Example: falseX 0, grid 1000, XMin 1500 and XMax 3200 give 3-1+1=3 columns; YMin 0
			// and YMax 999 give 1 row, so the count is 3.
			Result = (int)( ( LorlaRel.RTL.__Global.TruncS( ( shpExt.XMax - falseX ) / _gridSize ) -
				LorlaRel.RTL.__Global.TruncS( ( _shp.Extent.XMin - falseX ) / _gridSize ) + 1 ) * ( LorlaRel.RTL.__Global.TruncS(
																																 ( _shp.Extent.YMax - falseY ) / _gridSize
															 ) -
				LorlaRel.RTL.__Global.TruncS( ( _shp.Extent.YMin - falseY ) / _gridSize ) + 1 ) );
			return Result;
		}

		#endregion
	}
}
