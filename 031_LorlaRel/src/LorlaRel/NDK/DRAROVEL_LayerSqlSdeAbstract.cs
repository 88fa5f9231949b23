/*
 * Registers a new vector layer in the database's SDE metadata and then creates its physical
 * feature, geometry and index tables. All SQL text comes from getCmd templates filled in by
 * __Global.Format. macroTableCreate first derives dimension, grid and offset settings from
 * DefaultDimension and storageName, and looks up an optional dataset and the coordinate system. It
 * then inserts spatial-reference, layer, column, geometry-column, dataset and registry rows; for
 * each, it reads the current maximum id and tries the next one, up to nine times. The ids obtained
 * (srId, layerId, rowid2, dataset_id, registry_id) feed later statements and the f/s table names,
 * and most steps swallow their own exceptions, so a failure leaves a zero id or a missing row
 * instead of stopping the method.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Data.Common;
	using LorlaRel.RTL;

	/// <summary>
	///   SDE XYTable (Spatial Database Engine) Layer.
	/// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract
		: DRAROVEL_LayerVectorSqlAbstract
	{
		/// <summary>
		/// Creates the metadata and tables for a new layer of shape type _type; _extent is read
		/// only by the SDESDOGEOMETRY branch on non-MS SQL servers, and both storageName and the
		/// server kind (oGisDb.IsMsSql, oGisDb.IsOracle) choose which statements run.
		/// </summary>
		protected internal virtual void macroTableCreate(       DRAROVEL_Extent          _extent      ,
														  DRAROVEL_ShapeType       _type
														 )
		{
			int rowid1             ;
			int rowid2             ;
			int registry_id        ;
			int dataset_id         ;
			int srid               ;
			int num                ;
			int retr               ;
			bool exists            ;
			double gridsize2       ;
			string gridsize3       ;
			int eflags             ;
			int nullbit            ;
			int spatialColumnType  ;
			int cnt                ;
			string srs_pj          ;
			// wkt is reused: first as the spatial-reference type literal in the srid insert, then
			// as the storage keyword chosen per server, which later goes into the column, layer
			// and MS SQL feature-table statements.
			string wkt             = null ;
			string stname          ;
			string stauth          ;
			string swkt            ;
			// csDefintion holds coordinate-system text until the geometry-column insert, where it
			// is overwritten with a table name; it stays null if no branch assigns it.
			string csDefintion     = null ;

			// A read-only layer returns before any SQL is issued, so no id fields are changed.
			if ( IsReadOnly )
				return;

			// These three ids are read after branches that may skip assigning them, so they start
			// at zero; for example, if the MS SQL rowid loop never runs, the constraint name
			// becomes R0_SDE_ROWID_UK.
			registry_id = 0 ;
			rowid2      = 0 ;
			dataset_id  = 0 ;

			try
			{
				// XYZ and XYM both give 3 coordinates; a DefaultDimension outside these four cases
				// leaves FDimension unchanged. FDimension later picks the SDO grid size.
				switch ( DefaultDimension )
				{
					case DRAROVEL_DimensionType.XY  : FDimension = 2 ;
						break ;
					case DRAROVEL_DimensionType.XYZ : FDimension = 3 ;
						break ;
					case DRAROVEL_DimensionType.XYM : FDimension = 3 ;
						break ;
					case DRAROVEL_DimensionType.XYZM: FDimension = 4 ;
						break ;
				}

				// Only SDESDOGEOMETRY storage gets nullbit 128; it is passed unchanged into both
				// layer-row inserts.
				if ( storageName == "SDESDOGEOMETRY" )
					nullbit = 128 ;
				else
					nullbit = 0 ;

				// idxGridSize1 is −6 for the SQL Server native types, −2 for SDESDOGEOMETRY and 0
				// otherwise; it is the only grid size that is not zero here, and the layer inserts
				// format it with DotFloatToStr.
				if ( ( storageName == "SDEGEOMETRY" ) ||
				     ( storageName == "SDEGEOGRAPHY") )
					idxGridSize1 = -6 ;
				else if ( storageName == "SDESDOGEOMETRY" )
					idxGridSize1 = -2 ;
				else
					idxGridSize1 = 0 ;

				// Resets the grid sizes and the coordinate offsets and scales to identity (offset
				// 0, scale 1) before any row is written.
				idxGridSize2 = 0 ;
				idxGridSize3 = 0 ;
				falseX       = 0 ;
				falseY       = 0 ;
				scaleXY      = 1 ;
				falseZ       = 0 ;
				scaleZ       = 1 ;
				falseM       = 0 ;
				scaleM       = 1 ;

				// With a dataset name, the dataset table is queried first; exists starts as true
				// and is cleared only when a matching row comes back.
				if ( ! String.IsNullOrEmpty( nameDataset ) )
				{
					exists = true ;

					try
					{
						// An empty catalog is passed to getCmd(21) as is, while a non-empty one is
						// first wrapped by the getCmd(197) template.
						if ( String.IsNullOrEmpty( strCatalog ) )
						{
							oGisDb.sqlQueryOpen( __Global.Format( getCmd(  21 ),
																  new object[]{ strCatalog               ,
																				strSchema                ,
																				nameDataset
																			  }
																),
												 0
											   );
						}
						else
						{
							oGisDb.sqlQueryOpen( __Global.Format( getCmd(  21 ),
																  new object[]{ __Global.Format( getCmd( 197 ), new object[]{ strCatalog } ),
																				strSchema                ,
																				nameDataset
																			  }
																),
												 0
											   );
						}

						// A found row clears exists, so the whole registration block below is
						// skipped, and srId is taken from that row instead of from a new
						// spatial-reference insert.
						if ( !oGisDb.sqlQueryEof( 0 ) )
						{
							exists  = false;
							srId    = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 210 ),
																					0
																				  )
														);
							// If the dataset id field cannot be read or converted, dataset_id
							// falls back to 0, but srId keeps the value already read.
							try
							{
								dataset_id = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 216 ),
																						   0
																						 ) ) ;
							}
							catch (Exception)
							{
								dataset_id = 0 ;
							}
						}
					}
					finally
					{
						oGisDb.sqlQueryClose( 0 ) ;
					}
				}
				else
				{
					// Without a dataset name there is nothing to look up, so registration always
					// proceeds.
					exists = true ;
				}

				// When both CS.EPSG and csId are positive, the csId block runs second and wins,
				// because SetCSByEPSG replaces CS before FullWKT is read again.
				if ( CS.EPSG > 0 )
				{
					csDefintion = CS.FullWKT ;
				}

				if ( csId > 0 )
				{
					SetCSByEPSG( csId ) ;
					csDefintion = CS.FullWKT ;
				}

				// All metadata inserts that produce srId, layerId and rowid2 happen only here;
				// when exists is false, those fields keep their earlier values.
				if ( exists )
				{
					// ST_GEOMETRY storage needs its own spatial-reference row: getCmd(52) selects
					// from the table named by getCmd(158) with a condition getCmd(150) built from
					// column getCmd(216) equal to csId.
					if ( storageName == "SDESTGEOMETRY" )
					{
						try
						{
							oGisDb.sqlQueryOpen( __Global.Format( getCmd( 52 ),
																  new object[]{ getCmd( 158 ),
																				__Global.Format( getCmd( 150 ),
																								 new object[]{ getCmd( 216 ),
																											   csId
																											 }
																							   )
																			  }
																),
												 0
											   );

							if ( ! oGisDb.sqlQueryEof( 0 ) )
							{
								srs_pj      = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 175 ), 0 ) ) ;
								stname      = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 208 ), 0 ) ) ;
								csDefintion = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 209 ), 0 ) ) ;
							}
							else
							{
								// When no row matches, csId is reassigned to 500000 and
								// placeholder names are used, so the insert below and the later
								// srid insert for ST storage work with these values.
								csId        = 500000;
								srs_pj      = "Unknown_CoordSys";
								stname      = "UNSPECIFIED";
								csDefintion = "UNKNOWN";
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}

						try
						{
							// The insert is wrapped in an empty catch, so a duplicate or rejected
							// spatial-reference row does not stop the method.
							oGisDb.sqlExec( __Global.Format( getCmd( 110 ),
															 new object[]{ srs_pj                                 ,
																		   getCmd( 191 )                          ,
																		   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																		   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																		   __Global.DotFloatToStr( 10000  )        ,
																		   __Global.DotFloatToStr( 0 )             ,
																		   __Global.DotFloatToStr( 1 )             ,
																		   __Global.DotFloatToStr( 0 )             ,
																		   __Global.DotFloatToStr( 1 )             ,
																		   __Global.DotFloatToStr( 9.999E+35 )     ,
																		   __Global.DotFloatToStr( -9.999E+35 )    ,
																		   __Global.DotFloatToStr( 9.999E+35 )     ,
																		   __Global.DotFloatToStr( -9.999E+35 )    ,
																		   __Global.DotFloatToStr( 0 )             ,
																		   __Global.DotFloatToStr( 0 )             ,
																		   __Global.DotFloatToStr( 9.999E+35 )     ,
																		   __Global.DotFloatToStr( -9.999E+35 )    ,
																		   __Global.IntToStr( csId )               ,
																		   srs_pj                                  ,
																		   stname                                  ,
																		   csDefintion
																		 }
														   )
										  );
						}
						catch (Exception)
						{
						}
					
						// authSrId is first read as column 0 of getCmd(49); if that read throws,
						// the query is closed and getCmd(42) is read by the named field
						// getCmd(210). If both reads fail, authSrId is 0.
						oGisDb.sqlQueryOpen( getCmd( 49 ), 0 ) ;

						try
						{
							try
							{
								authSrId = __Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) ;
							}
							catch (Exception)
							{
								oGisDb.sqlQueryClose( 0 ) ;
								oGisDb.sqlQueryOpen( getCmd( 42 ),
													 0
												   );

								try
								{
									authSrId = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 210 ),
																							 0
																						   )
																  ) ;
								}
								catch (Exception)
								{
									authSrId = 0 ;
								}
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}
					}

					// Reads the current highest srid; if the field cannot be read, the count
					// starts from 0, so the first id tried is 1.
					oGisDb.sqlQueryOpen( getCmd( 41 ), 0 ) ;

					try
					{
						try
						{
							srid = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 210 ),
																				 0
																			   )
													  ) ;
						}
						catch (Exception)
						{
							srid = 0 ;
						}
					}
					finally
					{
						oGisDb.sqlQueryClose( 0 ) ;
					}

					try
					{
						// Retry scheme shared by the id loops below: the id is incremented before
						// each insert attempt, and nine failures rethrow into the outer catch. For
						// example, a maximum of 41 tries 42 through 50 and then sets srId to 0.
						retr = 9 ;

						while ( retr > 0 )
						{
							try
							{
								srid += 1 ;

								// The second and third srid-row values depend on storage: the SQL
								// Server types pass csId, ST_GEOMETRY passes authSrId, and every
								// other storage passes literal NULL for both.
								if ( ( storageName == "SDEGEOMETRY" ) ||
									 ( storageName == "SDEGEOGRAPHY") )
								{
									wkt = "'SQL Server Geometry'" ;
									swkt = __Global.IntToStr( csId );
								}
								else if ( storageName == "SDESTGEOMETRY" )
								{
									wkt = "'ST_GEOMETRY'" ;
									swkt = __Global.IntToStr( authSrId );
								}
								else
								{
									wkt = "NULL" ;
									swkt = "NULL" ;
								}

								try
								{
									// getCmd(109) takes three extra 0.001 values; if it throws,
									// getCmd(108) is tried with the same values minus those three.
									// Only when both fail does the attempt count as a retry.
									oGisDb.sqlExec( __Global.Format( getCmd( 109 ),
																	 new object[]{ __Global.IntToStr( srid )             ,
																				   wkt                                   ,
																				   swkt                                  ,
																				   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																				   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																				   __Global.DotFloatToStr( 10000 )       ,
																				   __Global.DotFloatToStr( -100000 )     ,
																				   __Global.DotFloatToStr( 10000 )       ,
																				   __Global.DotFloatToStr( -100000 )     ,
																				   __Global.DotFloatToStr( 10000 )       ,
																				   __Global.DotFloatToStr( 0.001 )       ,
																				   __Global.DotFloatToStr( 0.001 )       ,
																				   __Global.DotFloatToStr( 0.001 )       ,
																				   csDefintion
																				 }
																   )
												  );
								}
								catch (Exception)
								{
									oGisDb.sqlExec( __Global.Format( getCmd( 108 ),
																	 new object[]{ __Global.IntToStr( srid )             ,
																				   wkt                                   ,
																				   swkt                                  ,
																				   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																				   __Global.DotFloatToStr( -4.5035996273705E+11 ),
																				   __Global.DotFloatToStr( 10000 )       ,
																				   __Global.DotFloatToStr( -100000 )     ,
																				   __Global.DotFloatToStr( 10000 )       ,
																				   __Global.DotFloatToStr( -100000 )     ,
																				   __Global.DotFloatToStr( 10000 )       ,
																				   csDefintion
																				 }
																   )
												  ) ;
								}

								// The field srId is set only after an insert succeeds; the local
								// srid is just the candidate value.
								srId = srid ;
								retr = 0 ;
							}
							catch (Exception)
							{
								retr-- ;
								if ( retr <= 0 )
									throw ;

								// A failed attempt waits for a random delay from
								// __Global.GetRandom(100) before the next id is tried, and srId is
								// zeroed so that a final failure leaves it at 0.
								__Global.Sleep( __Global.GetRandom( 100 ) );
								srId = 0 ;
							}

						}

					}
					catch ( Exception )
					{
						srId = 0 ;
					}

					// wkt is reassigned here, so the srid-row literals chosen above do not reach
					// the later statements. On Oracle an unknown storage name defaults to
					// SDEBINARY; elsewhere it defaults to DEFAULTS.
					if ( oGisDb.IsOracle )
					{
						if ( storageName == "SDEBINARY" )
							wkt = "SDEBINARY"       ;
						else if ( storageName == "SDESDOGEOMETRY" )
							wkt = "SDO_GEOMETRY"    ;
						else if ( storageName == "SDEOGCWKB"    )
							wkt = "WKB_GEOMETRY"    ;
						else if ( storageName == "SDELOB"       )
							wkt = "SDELOB"          ;
						else if ( storageName == "SDESTGEOMETRY" )
							wkt = "ST_GEOMETRY"     ;
						else
							wkt = "SDEBINARY"       ;
					}
					else
					{
						if ( storageName == "SDEGEOMETRY" )
							wkt = "GEOMETRY" ;
						else if ( storageName == "SDEGEOGRAPHY" )
							wkt = "GEOGRAPHY" ;
						else
							wkt = "DEFAULTS" ;
					}

					// MS SQL computes row ids on the client from maximum-id queries with retry
					// loops; other servers pass getCmd(192) and getCmd(193) as the id and read the
					// resulting ids back afterwards.
					if ( oGisDb.IsMsSql )
					{
						// rowid1 starts from the maximum of field getCmd(171), or 0 if that cannot
						// be read; on success its value is also used as rowid2 in the SDE_ROWID_UK
						// constraint name.
						oGisDb.sqlQueryOpen( getCmd( 44 ), 0 ) ;

						try
						{
							try
							{
								rowid1 = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 171 ),
																					   0
																					 )
															) ;
							}
							catch (Exception)
							{
								rowid1 = 0 ;
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}

						try
						{
							retr = 9 ;
							
							while ( retr > 0 )
							{
								try
								{
									rowid1 += 1 ;

									// New-version schemas fill the column row with getCmd(211),
									// NULL and 0x4007, while older ones use an empty name, an
									// empty quoted string and 0x0004. The MS SQL form passes the
									// catalog with its own quotes and a trailing comma.
									if ( isNewVersion )
									{
										if ( oGisDb.IsMsSql )
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																			 new object[]{ __Global.IntToStr( rowid1 ) ,
																						   "'" + strCatalog   + "'," ,
																						   strName                   ,
																						   strSchema                 ,
																						   getCmd( 211 )             ,
																						   "NULL"                    ,
																						   0x4007                    ,
																						   ToUnixSeconds( __Global.Now() ),
																						   wkt                       ,
																						   1                         ,
																						   "NULL"
																						 }
																		   )
														  );
										}
										else
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																			 new object[]{ __Global.IntToStr( rowid1 ) ,
																						   strCatalog                ,
																						   strName                   ,
																						   strSchema                 ,
																						   getCmd( 211 )             ,
																						   "NULL"                    ,
																						   0x4007                    ,
																						   ToUnixSeconds( __Global.Now() ),
																						   wkt                       ,
																						   1                         ,
																						   "NULL"
																						 }
																		   )
														  );
										}
									}
									else
									{
										if ( oGisDb.IsMsSql )
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																			 new object[]{ __Global.IntToStr( rowid1 ) ,
																						   "'" + strCatalog   + "'," ,
																						   strName                   ,
																						   strSchema                 ,
																						   ""                        ,
																						   "''"                      ,
																						   0x0004                    ,
																						   ToUnixSeconds( __Global.Now() ),
																						   wkt                       ,
																						   1                         ,
																						   "NULL"
																						 }
																		   ) 
														  ) ;
										}
										else
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																			 new object[]{ __Global.IntToStr( rowid1 ) ,
																						   strCatalog                ,
																						   strName                   ,
																						   strSchema                 ,
																						   ""                        ,
																						   "''"                      ,
																						   0x0004                    ,
																						   ToUnixSeconds( __Global.Now() ),
																						   wkt                       ,
																						   1                         ,
																						   "NULL"
																						 }
																		   ) 
														  ) ;
										}
									}

									// rowid2 keeps the id that was inserted successfully; a run of
									// nine failures leaves it at 0 through the outer catch.
									rowid2 = rowid1 ;
									retr = 0        ;
								}
								catch (Exception)
								{
									retr-- ;
									if ( retr <= 0 )
										throw ;

									__Global.Sleep( __Global.GetRandom( 100 ) );
									rowid2 = 0 ;
								}
							}
						}
						catch ( Exception )
						{
							rowid2 = 0 ;
						}

						// The layer id sequence is separate: it starts from the maximum of field
						// getCmd(172) returned by getCmd(43).
						oGisDb.sqlQueryOpen( getCmd( 43 ), 0 ) ;

						try
						{
							try
							{
								rowid1 = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 172 ),
																					   0
																					 )
															) ;
							}
							catch (Exception)
							{
								rowid1 = 0 ;
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}

						try
						{
							// prepareEflags combines shape type and dimension into the flags
							// written to the layer row; the second authority column comes from
							// getCmd(213) on new-version schemas and getCmd(217) otherwise.
							eflags = prepareEflags( _type, DefaultDimension ) ;

							if ( isNewVersion )
							 	stauth = getCmd( 213 ) ;
							else
							 	stauth = getCmd( 217 ) ;

							retr = 9 ;

							while ( retr > 0 )
							{
								try
								{
									rowid1 += 1 ;

									// The layer row takes the srId established above; if srId
									// ended at 0, that value is written.
									oGisDb.sqlExec( __Global.Format( getCmd( 112 ),
																	 new object[]{ __Global.IntToStr( rowid1 ),
																				   strCatalog                 ,
																				   strSchema                  ,
																				   strName                    ,
																				   stauth                     ,
																				   eflags                     ,
																				   nullbit                    ,
																				   __Global.DotFloatToStr( idxGridSize1 ) ,
																				   0                          ,
																				   0                                      ,
																				   __Global.DotFloatToStr( 9.999E+35 )    ,
																				   __Global.DotFloatToStr( -9.999E+35 )   ,
																				   __Global.DotFloatToStr( 9.999E+35 )    ,
																				   __Global.DotFloatToStr( -9.999E+35 )   ,
																				   ToUnixSeconds( __Global.Now() ),
																				   wkt                        ,
																				   1,
																				   srId,
																				   0
																				 }
																   )
												  ) ;

									// The geometry and index table names are derived from the new
									// layer id; for example, layerId 12 gives f12 and s12. They
									// are set only when an insert succeeds.
									layerId          = rowid1                         ;
									nameTableGeometry = __Global.Format( "f%d", new object[]{ layerId } ) ;
									nameTableIndex    = __Global.Format( "s%d", new object[]{ layerId } ) ;

									retr = 0 ;
								}
								catch (Exception)
								{
									retr-- ;
									if ( retr <= 0 )
										throw ;

									__Global.Sleep( __Global.GetRandom( 100 ) );
									layerId = 0 ;
								}
							}
						}
						catch ( Exception )
						{
							// After nine failed layer inserts, layerId is 0 and the table names
							// keep whatever values they held before.
							layerId = 0 ;
						}
					}
					else
					{
						// On non-MS SQL servers, SDESDOGEOMETRY marks its column row with 0x24007
						// and other storages with 0x4007; the older-schema form ignores this and
						// writes 0x0004.
						try
						{
							if ( storageName == "SDESDOGEOMETRY" )
								spatialColumnType = 0x24007 ;
							else
								spatialColumnType = 0x4007 ;

							if ( isNewVersion )
							{
								// Errors from the column insert are ignored, and the row id is not
								// computed here; the row is found again by schema and name right
								// after.
								oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																 new object[]{ getCmd( 192 )             ,
																			   strCatalog                ,
																			   strName                   ,
																			   strSchema                 ,
																			   getCmd( 211 )             ,
																			   "NULL"                    ,
																			   spatialColumnType         ,
																			   ToUnixSeconds( __Global.Now() ),
																			   wkt                       ,
																			   1                         ,
																			   "NULL"
																			 }
															   )
											  ) ;
							}
							else
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 111 ),
																 new object[]{ getCmd( 192 )             ,
																			   strCatalog                ,
																			   strName                   ,
																			   strSchema                 ,
																			   ""                        ,
																			   "''"                      ,
																			   0x0004                    ,
																			   ToUnixSeconds( __Global.Now() ),
																			   wkt                       ,
																			   1                         ,
																			   "NULL"
																			 }
															   ) 
											  ) ;
							}
						}
						catch (Exception)
						{
						}

						try
						{
							// rowid2 is read back from the row just inserted via getCmd(39), and
							// falls to 0 if the field cannot be read.
							oGisDb.sqlQueryOpen( __Global.Format( getCmd( 39 ),
																  new object[]{ strSchema,
																				strName
																			  }
																),
												 0
											   );

							try
							{
								rowid2 = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 171 ),
																					   0
																					 )
															) ;
							}
							catch (Exception)
							{
								rowid2 = 0 ;
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}

						eflags = prepareEflags( _type, DefaultDimension ) ;

						try
						{
							// This layer insert passes an empty catalog and always uses
							// getCmd(213), whatever isNewVersion says.
							oGisDb.sqlExec( __Global.Format( getCmd( 112 ),
															 new object[]{ getCmd( 193 )           ,
																		   ""                      ,
																		   strSchema               ,
																		   strName                 ,
																		   getCmd( 213 )           ,
																		   eflags                  ,
																		   nullbit                 ,
																		   __Global.DotFloatToStr( idxGridSize1 )     ,
																		   0                       ,
																		   0                       ,
																		   __Global.DotFloatToStr( 9.999E+35 )        ,
																		   __Global.DotFloatToStr( -9.999E+35 )       ,
																		   __Global.DotFloatToStr( 9.999E+35 )        ,
																		   __Global.DotFloatToStr( -9.999E+35 )       ,
																		   ToUnixSeconds( __Global.Now() ),
																		   wkt                     ,
																		   1,
																		   srId,
																		   0
																		 }
														   )
										  ) ;
						}
						catch (Exception)
						{
						}

						// get layerID of new inserted record

						try
						{
							// layerId and the f/s table names are recovered from the stored layer
							// row via getCmd(40), because the id was not known in advance on this
							// path.
							oGisDb.sqlQueryOpen( __Global.Format( getCmd( 40 ),
																  new object[]{ strSchema,
																				strName
																			  }
																),
												 0
											   ) ;

							try
							{
								layerId          = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 172 ),
																								   0
																								 )
																)      ;
								nameTableGeometry = __Global.Format( "f%d", new object[]{ layerId } ) ;
								nameTableIndex    = __Global.Format( "s%d", new object[]{ layerId } ) ;
							}
							catch (Exception)
							{
								layerId = 0 ;
							}
						}
						finally
						{
							oGisDb.sqlQueryClose( 0 ) ;
						}
					}

					try
					{
						// cnt is set per shape type for the geometry-column row (Point 1,
						// Multipoint 7, Arc 9, Polygon 11, anything else 0); cnt is later reused
						// for storage flags.
						switch ( _type )
						{
							case DRAROVEL_ShapeType.Point     :
								cnt = 1 ;
								break ;
							case DRAROVEL_ShapeType.Multipoint:
								cnt = 7 ;
								break ;
							case DRAROVEL_ShapeType.Arc       :
								cnt = 9 ;
								break ;
							case DRAROVEL_ShapeType.Polygon   :
								cnt = 11 ;
								break ;
							default :
								cnt = 0 ;
								break ;
						}

						// num is fixed at 2 for this insert and later reused for the registry's
						// shape code.
						num = 2 ;

						// csDefintion now carries the feature table name: the layer name itself
						// for Oracle SDO_GEOMETRY, otherwise the f table name such as f12.
						if ( oGisDb.IsOracle )
						{
							if ( storageName == "SDESDOGEOMETRY" )
								csDefintion = strName ;
							else
								csDefintion = nameTableGeometry ;
						}
						else
							csDefintion = nameTableGeometry ;

						if ( isNewVersion )
						{
							if ( oGisDb.IsMsSql )
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 118 ),
																 new object[]{ "'" + strCatalog   + "'" ,
																			   strSchema                ,
																			   strName                  ,
																			   getCmd( 213 )            ,
																			   "'" + strCatalog  + "'"  ,
																			   strSchema                ,
																			   csDefintion              ,
																			   num                      ,
																			   cnt                      ,
																			   2                        ,
																			   "NULL"                   ,
																			   srId
																			 }
															   )
											  ) ;
							}
							else
							{
								// Only the new-version non-MS SQL form uppercases the table name;
								// the older-schema form passes it in the case it already has.
								oGisDb.sqlExec( __Global.Format( getCmd( 118 ),
																 new object[]{ "NULL"                   ,
																			   strSchema                ,
																			   strName                  ,
																			   getCmd( 213 )            ,
																			   "NULL"                   ,
																			   strSchema                ,
																			   __Global.UpperCase( csDefintion ),
																			   num                      ,
																			   cnt                      ,
																			   2                        ,
																			   "NULL"                   ,
																			   srId
																			 }
															   )
											  );
							}
						}
						else
						{
							if ( oGisDb.IsMsSql )
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 118 ),
																 new object[]{ "'" + strCatalog  + "'" ,
																			   strSchema                ,
																			   strName                  ,
																			   getCmd( 217 )            ,
																			   "'" + strCatalog + "'"   ,
																			   strSchema                ,
																			   csDefintion              ,
																			   num                      ,
																			   cnt                      ,
																			   2                        ,
																			   "NULL"                   ,
																			   srId
																			 }
															   )
											  ) ;
							}
							else
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 118 ),
																 new object[]{ "NULL"                   ,
																			   strSchema                ,
																			   strName                  ,
																			   getCmd( 217 )            ,
																			   "NULL"                   ,
																			   strSchema                ,
																			   csDefintion              ,
																			   num                      ,
																			   cnt                      ,
																			   2                        ,
																			   "NULL"                   ,
																			   srId
																			 }
															   )
											  ) ;
							}
						}
					}
					catch (Exception)
					{
					}
				}

				if ( isNewVersion )
				{
					// A dataset row is inserted only when a dataset name is given and `exists` is
					// still true. When the lookup found a row, `dataset_id` is taken from it.
					if ( !String.IsNullOrEmpty( nameDataset ) )
					{
						// insert into dataset and get new dataset ID

						if ( exists )
						{
							// The new dataset id starts from the maximum of field getCmd(216) in
							// getCmd(46), and uses the same nine-try loop.
							oGisDb.sqlQueryOpen( getCmd( 46 ), 0 ) ;

							try
							{
								try
								{
									rowid1 = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 216 ),
																						   0
																						 ) ) ;
								}
								catch (Exception)
								{
									rowid1 = 0 ;
								}
							}
							finally
							{
								oGisDb.sqlQueryClose( 0 ) ;
							}

							try
							{
								retr = 9 ;

								while ( retr > 0 )
								{
									try
									{
										rowid1 += 1 ;

										// MS SQL passes the quoted catalog, while other servers
										// pass literal NULL in that place.
										if ( oGisDb.IsMsSql )
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 114 ),
																			 new object[]{ rowid1           ,
																						   "'" + strCatalog + "'" ,
																						   strSchema        ,
																						   nameDataset      ,
																						   srId
																						 }
																		   )
														  ) ;
										}
										else
										{
											oGisDb.sqlExec( __Global.Format( getCmd( 114 ),
																			 new object[]{ rowid1           ,
																						   "NULL"           ,
																						   strSchema        ,
																						   nameDataset      ,
																						   srId
																						 }
																		   )
														  ) ;
										}

										// On success dataset_id is the inserted id; after nine
										// failures it is 0, and the registry insert below then
										// writes 0 instead of NULL.
										dataset_id = rowid1 ;
										retr = 0 ;

									}
									catch (Exception)
									{
										retr-- ;
										if ( retr <= 0 )
											throw ;

										__Global.Sleep( __Global.GetRandom( 100 ) );
										dataset_id = 0 ;
									}
								}
							}
							catch ( Exception )
							{
								dataset_id = 0 ;
							}
						}
					}

					try
					{
						// The registry id sequence is read from getCmd(45) and is independent of
						// the dataset id sequence.
						oGisDb.sqlQueryOpen( getCmd( 45 ), 0 ) ;

						try
						{
							rowid1 = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 216 ),
																				   0
																				 ) ) ;
						}
						catch (Exception)
						{
							rowid1 = 0 ;
						}
					}
					finally
					{
						oGisDb.sqlQueryClose( 0 ) ;
					}

					try
					{
						retr = 9 ;

						while ( retr > 0 )
						{
							try
							{
								rowid1 += 1 ;

								// Without a dataset name, the registry row gets literal NULL for
								// the dataset; otherwise it gets dataset_id as text, which may be
								// 0 when the lookup or insert failed.
								if ( String.IsNullOrEmpty( nameDataset ) )
								{
									if ( oGisDb.IsMsSql )
									{
										oGisDb.sqlExec( __Global.Format( getCmd( 115 ),
																		 new object[]{ rowid1                        ,
																					   "'" + strCatalog + "'"        ,
																					   strSchema                     ,
																					   strName                       ,
																					   "{52353152-891A-11D0-BEC6-00805F7C4268}",
																					   "NULL"
																					 }
																	   ) 
													  ) ;
									}
									else
									{
										oGisDb.sqlExec( __Global.Format( getCmd( 115 ),
																		 new object[]{ rowid1                        ,
																					   "NULL"                        ,
																					   strSchema                     ,
																					   strName                       ,
																					   "{52353152-891A-11D0-BEC6-00805F7C4268}",
																					   "NULL"
																					 }
																	   ) 
													  ) ;
									}
								}
								else
								{
									if ( oGisDb.IsMsSql )
									{
										oGisDb.sqlExec( __Global.Format( getCmd( 115 ),
																		 new object[]{ rowid1                        ,
																					   "'" + strCatalog  + "'"       ,
																					   strSchema                     ,
																					   strName                       ,
																					   "{52353152-891A-11D0-BEC6-00805F7C4268}",
																					   __Global.IntToStr( dataset_id )
																					 }
																	   ) 
													  ) ;
									}
									else
									{
										oGisDb.sqlExec( __Global.Format( getCmd( 115 ),
																		 new object[]{ rowid1                        ,
																					   "NULL"                        ,
																					   strSchema                     ,
																					   strName                       ,
																					   "{52353152-891A-11D0-BEC6-00805F7C4268}",
																					   __Global.IntToStr( dataset_id )
																					 }
																	   ) 
													  ) ;
									}
								}

								// registry_id stays 0 after nine failures, and the item insert
								// below still runs with that value.
								registry_id = rowid1 ;
								retr = 0 ;
							}
							catch (Exception)
							{
								retr-- ;
								if ( retr <= 0 )
									throw ;

								__Global.Sleep( __Global.GetRandom( 100 ) );
								registry_id = 0 ;
							}
						}
					}
					catch ( Exception )
					{
						registry_id = 0 ;
					}

					// This mapping differs from the geometry-column one: Point and Multipoint both
					// give 1, Arc gives 3, Polygon gives 4, and anything else gives 0.
					switch ( _type )
					{
						case DRAROVEL_ShapeType.Point     :
							num = 1 ;
							break ;
						case DRAROVEL_ShapeType.Multipoint:
							num = 1 ;
							break ;
						case DRAROVEL_ShapeType.Arc       :
							num = 3 ;
							break ;
						case DRAROVEL_ShapeType.Polygon   :
							num = 4 ;
							break ;
						default :
							num = 0 ;
							break ;
					}

					try
					{
						// Errors are ignored, so a missing registry row does not stop the column
						// statements that follow.
						oGisDb.sqlExec( __Global.Format( getCmd( 116 ),
														 new object[]{ registry_id,
																	   1,
																	   num,
																	   getCmd( 213 )
																	 }
													   )
									  ) ;
					}
					catch (Exception)
					{
					}

					try
					{
						// Two rows go through getCmd(117), one for column getCmd(211) and one for
						// getCmd(213), which differ in the sixth value (0 and 1). Both share one
						// try, so if the first fails the second is skipped.
						if ( String.IsNullOrEmpty( strCatalog ) )
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 117 ),
															 new object[]{ getCmd( 211 ),
																		   getCmd( 211 ),
																		   getCmd( 211 ),
																		   1,
																		   0,
																		   0,
																		   strCatalog,
																		   strSchema,
																		   strName
																		 }
														   ));

							oGisDb.sqlExec( __Global.Format( getCmd( 117 ),
															 new object[]{ getCmd( 213 ),
																		   getCmd( 213 ),
																		   getCmd( 213 ),
																		   1,
																		   0,
																		   1,
																		   strCatalog,
																		   strSchema,
																		   strName
																		 }
														   ));
						}
						else
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 117 ),
															 new object[]{ getCmd( 211 ),
																		   getCmd( 211 ),
																		   getCmd( 211 ),
																		   1,
																		   0,
																		   0,
																		   __Global.Format( getCmd( 197 ), new object[]{ strCatalog } ),
																		   strSchema,
																		   strName
																		 }
														   ));

							oGisDb.sqlExec( __Global.Format( getCmd( 117 ),
															 new object[]{ getCmd( 213 ),
																		   getCmd( 213 ),
																		   getCmd( 213 ),
																		   1,
																		   0,
																		   1,
																		   __Global.Format( getCmd( 197 ), new object[]{ strCatalog } ),
																		   strSchema,
																		   strName
																		 }
														   ));
						}


					}
					catch (Exception)
					{
					}
				}
	
			}
			catch (Exception)
			{
			}

			// This block runs even when the main block above failed silently, so it may register
			// columns with layerId 0.
			try {

				if ( oGisDb.IsMsSql )
				{
					oGisDb.sqlExec( __Global.Format( getCmd( 113 ),
													 new object[]{ "'" + strCatalog + "'," ,
																   strName                 ,
																   strSchema               ,
																   getCmd( 211 )           ,
																   2,
																   "10",
																   "NULL",
																   "NULL",
																   3,
																   "NULL"
																 }
												   )
								  ) ;
				}
				else
				{
					oGisDb.sqlExec( __Global.Format( getCmd( 113 ),
													 new object[]{ strCatalog              ,
																   strName                 ,
																   strSchema               ,
																   getCmd( 211 )           ,
																   2,
																   "10",
																   "NULL",
																   "NULL",
																   3,
																   "NULL"
																 }
												   )
								  );
				}

				// cnt now holds storage flags: 0x0004 combined with a storage bit. For example,
				// SDEBINARY gives 0x10004 (65540), SDELOB gives 0x40004, ST_GEOMETRY gives 0x8004,
				// the native types give 0x20004, SDEOGCWKB gives plain 4, and anything else gives
				// 0.
				if ( storageName == "SDEBINARY" )
					cnt = 0x0004 | 0x10000 ;
				else if ( storageName == "SDEOGCWKB" )
					cnt = 4 ;
				else if ( storageName == "SDELOB" )
					cnt = 0x0004 | 0x40000 ;
				else if ( storageName == "SDESTGEOMETRY" )
					cnt = 0x0004 | 0x08000 ;
				else if ( ( storageName == "SDEGEOMETRY" )  ||
					      ( storageName == "SDEGEOGRAPHY" ) ||
					      ( storageName == "SDESDOGEOMETRY" ) )
					cnt = 0x0004 | 0x20000 ;
				else
					cnt = 0 ;

				// The second column row describes column getCmd(213) with type 8, the flags above,
				// and the layer id as text.
				if ( oGisDb.IsMsSql )
				{
					oGisDb.sqlExec( __Global.Format( getCmd( 113 ),
													 new object[]{ "'" + strCatalog  + "'," ,
																   strName                 ,
																   strSchema               ,
																   getCmd( 213 )           ,
																   8,
																   "NULL",
																   "NULL",
																   "NULL",
																   cnt,
																   __Global.IntToStr( layerId )
																 }
												   )
								  ) ;
				}
				else
				{
					oGisDb.sqlExec( __Global.Format( getCmd( 113 ),
													 new object[]{ strCatalog              ,
																   strName                 ,
																   strSchema               ,
																   getCmd( 213 )           ,
																   8,
																   "NULL",
																   "NULL",
																   "NULL",
																   cnt,
																   __Global.IntToStr( layerId )
																 }
												   )
								  );
				}
			}
			catch (Exception)
			{
			}


			// All table creation runs inside a restructuring transaction that the finally block
			// always commits, even when some statements have failed.
			oGisDb.sqlTransactRestructStart();

			try
			{
				// create feature class tables

				if ( oGisDb.IsMsSql )
				{
					// SQL Server native types need a single feature table typed by wkt (GEOMETRY
					// or GEOGRAPHY) with csId; getCmd(17) and getCmd(18) follow, taking the schema
					// and layerId twice.
					if ( ( storageName == "SDEGEOMETRY" ) ||
						 ( storageName == "SDEGEOGRAPHY") )
					{
						// create FEATURE

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 3 ),
															 new object[]{ TableFeatures,
																		   wkt,
																		   nameTableFeatures,
																		   layerId,
																		   csId
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 17 ),
															 new object[]{ strSchema,
																		   layerId,
																		   layerId
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 18 ),
															 new object[]{ strSchema,
																		   layerId,
																		   layerId
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}
					}
					else
					{
						// Other storages on MS SQL get separate geometry and index tables named
						// from layerId, each with its own secondary indexes.
						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 2 ),
															 new object[]{ TableGeometry,
																		   nameTableGeometry
																		 }
														   )
										  );
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 245 ),
															 new object[]{ nameTableGeometry+ "_area_ix2",
																		   TableGeometry,
																		   getCmd( 223 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 245 ),
															 new object[]{ nameTableGeometry+ "_len_ix3",
																		   TableGeometry,
																		   getCmd( 224 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// The index table definition depends on the schema version: getCmd(15) for
						// new-version schemas, getCmd(14) otherwise.
						try
						{
							if ( isNewVersion )
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 15 ),
																 new object[]{ TableIndex,
																			   nameTableIndex
																			 }
															   )
											  ) ;
							}
							else
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 14 ),
																 new object[]{ TableIndex,
																			   nameTableIndex
																			 }
															   )
											  ) ;
							}
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 245 ),
															 new object[]{ nameTableIndex + "_ix2",
																		   TableIndex,
																		   getCmd( 218 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// Each pair of feature-table statements shares one try, so if the first
						// fails its partner is skipped. The argument lists differ between
						// versions, so the templates and their arguments must be changed together.
						try
						{
							if ( isNewVersion )
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 6 ),
																 new object[]{ TableFeatures
																			 }
															   )
											  ) ;

								oGisDb.sqlExec( __Global.Format( getCmd( 12 ),
																 new object[]{ getSchemaName(1),
																			   layerId,
																			   TableFeatures,
																			   nameColumnFeaIdx,
																			   nameColumnFeaIdx,
																			   TableGeometry,
																			   TableGeometry,
																			   nameColumnFeaIdx,
																			   TableIndex,
																			   TableIndex,
																			   nameColumnFeaIdx,
																			   nameColumnFeaIdx,
																			   nameColumnFeaIdx,
																			   TableGeometry,
																			   TableGeometry,
																			   nameColumnFeaIdx,
																			   TableIndex,
																			   TableIndex,
																			   nameColumnFeaIdx
																			 }
															   )
											  ) ;
							}
							else
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 5 ),
																 new object[]{ TableFeatures
																			 }
															   )
											  ) ;

								oGisDb.sqlExec( __Global.Format( getCmd( 11 ),
																 new object[]{ getSchemaName(1),
																			   layerId,
																			   TableFeatures,
																			   nameColumnFeaIdx,
																			   nameColumnFeaIdx,
																			   TableFeatures,
																			   TableFeatures,
																			   nameColumnFeaIdx,
																			   TableIndex,
																			   TableIndex,
																			   nameColumnFeaIdx,
																			   TableGeometry,
																			   TableFeatures,
																			   nameTableFeatures,
																			   TableFeatures,
																			   TableFeatures,
																			   TableIndex,
																			   TableIndex
																			 }
															   )
											  ) ;
							}
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 10 ),
															 new object[]{ getSchemaName(1),
																		   layerId,
																		   TableFeatures,
																		   nameTableFeatures,
																		   nameTableFeatures,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// The a<layerId>_ix1 index is always created. Only new-version schemas
						// also get the R<rowid2>_SDE_ROWID_UK unique constraint, created here with
						// getCmd(246).
						try
						{
							if ( isNewVersion )
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 245 ),
																 new object[]{ "a"+ __Global.IntToStr( layerId ) + "_ix1",
																			   TableFeatures,
																			   getCmd( 213 )
																			 }
															   )
											  ) ;

								oGisDb.sqlExec( __Global.Format( getCmd( 246 ),
																 new object[]{ "R"+ __Global.IntToStr( rowid2 ) + "_SDE_ROWID_UK",
																			   TableFeatures,
																			   getCmd( 211 )
																			 }
															   )
											  ) ;
							}
							else
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 245 ),
																 new object[]{ "a"+ __Global.IntToStr( layerId ) + "_ix1",
																			   TableFeatures,
																			   getCmd( 217 )
																			 }
															   )
											  ) ;
							}
						}
						catch ( Exception )
						{
						}
					}

				}
				else
				{
					// Non-MS SQL servers branch on storage: SDESDOGEOMETRY, ST_GEOMETRY, and
					// everything else using separate geometry and index tables.
					if ( storageName == "SDESDOGEOMETRY" )
					{
						// create FEATURE

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 8 ),
															 new object[]{ TableFeatures
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							// Two-dimensional layers use a 0.005 tolerance and no third-dimension
							// clause; any other FDimension uses 0.002 plus a getCmd(122) clause
							// for the range −100000 to 100000.
							if ( FDimension == 2 )
							{
								gridsize2 = 0.005 ;
								gridsize3 = "" ;
							}
							else
							{
								gridsize2 = 0.002 ;
								gridsize3 = __Global.Format( getCmd( 122 ),
															 new object[]{ __Global.DotFloatToStr( -100000 ),
																		   __Global.DotFloatToStr(  100000 ),
																		   __Global.DotFloatToStr( gridsize2 )
																		 }
														   ) ;
							}

							try
							{
								// The extent bounds and tolerance are inserted as dot-formatted
								// numbers; if getCmd(120) fails, getCmd(121) is tried with the
								// schema added in front.
								oGisDb.sqlExec( __Global.Format( getCmd( 120 ),
																 new object[]{ nameTableFeatures,
																			   nameColumnGeometry,
																			   __Global.DotFloatToStr( _extent.XMin ),
																			   __Global.DotFloatToStr( _extent.XMax ),
																			   __Global.DotFloatToStr( gridsize2    ),
																			   __Global.DotFloatToStr( _extent.YMin ),
																			   __Global.DotFloatToStr( _extent.YMax ),
																			   __Global.DotFloatToStr( gridsize2    ),
																			   gridsize3,
																			   getSRID()
																			 }
															   )
											  ) ;
							}
							catch (Exception)
							{
								oGisDb.sqlExec( __Global.Format( getCmd( 121 ),
																 new object[]{ strSchema,
																			   nameTableFeatures,
																			   nameColumnGeometry,
																			   __Global.DotFloatToStr( _extent.XMin ),
																			   __Global.DotFloatToStr( _extent.XMax ),
																			   __Global.DotFloatToStr( gridsize2    ),
																			   __Global.DotFloatToStr( _extent.YMin ),
																			   __Global.DotFloatToStr( _extent.YMax ),
																			   __Global.DotFloatToStr( gridsize2    ),
																			   gridsize3,
																			   getSRID()
																			 }
															   )
											  );
							}
						}
						catch ( Exception )
						{
						}

						// create local index

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 247 ),
															 new object[]{ "A"+ __Global.IntToStr( layerId ) + "_IX1",
																		   TableFeatures,
																		   nameColumnGeometry
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// create local constraint

						try
						{
							// The constraint name uses rowid2, which comes from the getCmd(39)
							// read-back on this path; for example, rowid2 5 gives R5_SDE_ROWID_UK.
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ "R"+ __Global.IntToStr( rowid2 ) + "_SDE_ROWID_UK",
																		   TableFeatures,
																		   getCmd( 211 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

					}
					else if ( storageName == "SDESTGEOMETRY" )
					{
						// create FEATURE

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 7 ),
															 new object[]{ TableFeatures
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// create constraint

						try
						{
							// Unlike the other branches, the ST_GEOMETRY constraint name is
							// prefixed with the schema and a dot.
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ strSchema+ ".R" + __Global.IntToStr( rowid2 ) + "_SDE_ROWID_UK",
																		   TableFeatures,
																		   getCmd( 211 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}
					}
					else
					{
						// getCmd(4) receives the geometry table and its name twice each, in that
						// order; getCmd(219) names the columns of its _UK1 unique key.
						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 4 ),
															 new object[]{ TableGeometry,
																		   nameTableGeometry,
																		   nameTableGeometry,
																		   TableGeometry
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ nameTableGeometry+ "_UK1",
																		   TableGeometry,
																		   getCmd( 219 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 16 ),
															 new object[]{ TableIndex,
																		   nameTableIndex
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							// The first index on the index table uses this fixed column list
							// instead of a getCmd template.
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ TableIndex + "_IX1",
																		   TableIndex,
																		   "GX, GY, EMAXX, EMAXY, EMINX, EMINY, SP_FID"
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 248 ),
															 new object[]{ TableIndex + "_IX2",
																		   TableIndex,
																		   getCmd( 218 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						try
						{
							// getCmd(9) and getCmd(13) share one try, so if the first fails the
							// second is skipped.
							oGisDb.sqlExec( __Global.Format( getCmd(  9 ) ,
															 new object[]{ TableFeatures,
																		   layerId,
																		   TableGeometry
																		 }
														   )
										  ) ;

							oGisDb.sqlExec( __Global.Format( getCmd( 13 ),
															 new object[]{ getSchemaName(1),
																		   layerId,
																		   nameColumnFeaIdx,
																		   TableFeatures,
																		   TableGeometry,
																		   TableGeometry,
																		   nameColumnFeaIdx,
																		   TableIndex,
																		   TableIndex,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx,
																		   TableGeometry,
																		   TableGeometry,
																		   nameColumnFeaIdx,
																		   TableIndex,
																		   TableIndex,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx,
																		   nameColumnFeaIdx
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// create local index

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ "A"+ __Global.IntToStr( layerId ) + "_IX1",
																		   TableFeatures,
																		   getCmd( 213 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}

						// create constraint

						try
						{
							oGisDb.sqlExec( __Global.Format( getCmd( 249 ),
															 new object[]{ "R"+ __Global.IntToStr( rowid2 ) + "_SDE_ROWID_UK",
																		   TableFeatures,
																		   getCmd( 211 )
																		 }
														   )
										  ) ;
						}
						catch ( Exception )
						{
						}
					}
				}

			}
			finally
			{
				// Committing in finally ends the restructuring transaction even if an unexpected
				// exception escapes the creation block.
				oGisDb.sqlTransactRestructCommit();
			}
		}
	} // DRAROVEL_LayerSqlSdeAbstract
} // namespace LorlaRel.NDK
