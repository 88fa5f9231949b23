/*
 * Connects a compound vector layer to a WFS server through a DRAROVEL_FileWFS client held in
 * FWFSServer, and exposes each server feature type as a DRAROVEL_LayerGML sub-layer. setUp reads
 * connection settings either from a parameter path or from the URL itself, loads the server
 * description, picks a coordinate system, creates the sub-layers and can optionally query their
 * structure. DrawEx downloads features for the visible area and reloads or draws the sub-layers,
 * either in one request per sub-layer or page by page when paging is enabled. FWFSServer is
 * created in setUp and freed in doDestroy, so setUp has to run before drawing or querying.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using LorlaRel.RTL;
using LorlaRel.NDK;
using dz = LorlaRel.RTL.__DE;



namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerWFS : 
		  DRAROVEL_LayerCompoundVector
	{
	#region setUp

	   /// <summary>
	   /// Downloads data for every sub-layer over the layer's whole extent and reloads each
	   /// sub-layer from its downloaded stream. found is reassigned for each sub-layer, so the
	   /// outer loop repeats while the last sub-layer checked in a pass reports no data ready.
	   /// </summary>
	   internal void uuWo()
	   {
			var self = this ;
			int i ;
			DRAROVEL_LayerGML lgml ;
			TStringList el ;
			DRAROVEL_WFSFeature fet;
			Boolean found ;
			DRAROVEL_Extent wrect ;
			DRAROVEL_Extent qext ;
			wrect = self.ProjectedExtent ;
			// The projected extent is converted back to the layer's own coordinates, because the
			// requests are clipped in those units.
			qext = self.UnprojectExtent( wrect ) ;
			found = false ;

			while (!found)
			{
				found = true ;
				for ( i = 0 ; i < self.SubLayers.Count ; i++ )
				{
					lgml = self.SubLayers[ i ] as DRAROVEL_LayerGML ;

					// Each request covers only the overlap of the query extent and this
					// sub-layer's extent.
					var rect = __Global.GisCommonExtent( qext,lgml.Extent);

					fet = FWFSServer[ lgml.Name ] ;
					found = fet.IsDataReady() ;
					if ( !found )
						    FWFSServer.GetFeatureData( fet,rect);

					// When HourglassShake returns true, both this pass and the outer retry loop
					// stop.
					if( self.HourglassShake() ) break ;
				}

				if( self.HourglassShake() ) break ;
			}
			

			for ( i = 0 ; i < self.SubLayers.Count ; i++ )
			{
				lgml = self.SubLayers[ i ] as DRAROVEL_LayerGML ;
				fet = FWFSServer[ lgml.Name ] ;

				var extent = lgml.Extent ;
				// An all-zero extent is the marker setUp stores when the server gave no usable
				// extent; such sub-layers get their extent recomputed from the data instead of
				// restored.
				var shacking = __Global.GisIsSameExtent( extent,__Global.GisExtent(0,0,0,0));

				// The stream is replaced only when data is ready; otherwise ReOpen works with
				// whatever stream the sub-layer already had.
				if ( fet.IsDataReady() )
					lgml.Stream = fet.Data;
				lgml.Renderer = self.Renderer ;
				lgml.Path = "";
				try
				{
					// Any exception in this block, including from ReOpen, is caught and ignored,
					// so RevertShapes and ResetState still run for this sub-layer.
					if (!fet.IsDataValid())	
						    __Global.Abort();	
					el = new TStringList();
					try
					{
						// ReOpen is bracketed by saving and reloading ParamsList, so the sub-layer
						// keeps the params it had before reopening.
						lgml.ParamsList.SaveToStrings( el );
						lgml.ReOpen();
						lgml.ParamsList.LoadFromStrings( el );
					}
					finally
					{
						object _temp_object_0 = el ;
						__Global.FreeObject( ref _temp_object_0 );
					}
					lgml.Path = fet.LastUrl ;
					lgml.CS = self.CS ;
					lgml.RecalcProjectedExtent();
				} catch (Exception ) {
				
				}
				lgml.RevertShapes() ;
	            // Clears the feature's request state so a later fetch starts anew.
	            fet.ResetState ();

				if( shacking )
					lgml.RecalcProjectedExtent();
				else
					lgml.Extent = extent ;

				if( self.HourglassShake() ) break ;
				      
			}
	   }

	   /// <summary>
	   /// Requests the DescribeFeatureType schema for each sub-layer and parses it into that
	   /// sub-layer; the stream is freed in finally even when parsing throws.
	   /// </summary>
	   internal void ruWf()
	   {
			var self = this ;
			int i ;
			DRAROVEL_LayerGML lgml ;
			Stream stm ;


			for ( i = 0 ; i < self.SubLayers.Count ; i++ )
			{
				lgml = self.SubLayers[ i ] as DRAROVEL_LayerGML ;
				stm = FWFSServer.DescribeFeatureType( lgml.Name ) ;
				try {
					lgml.ParseSchemaStream( stm );
				}
				finally {
					object _temp_object_0 = stm ;
					__Global.FreeObject( ref _temp_object_0 );
				}

				if( self.HourglassShake() ) break ;
			}
	   }

	   /// <summary>
	   /// Default user agent, copied into FWFSServer on each setUp; UserAgent exposes it.
	   /// </summary>
	   internal String FDefaultUserAgent ;
       internal String FProxyUrl ;
	   /// <summary>
	   /// Requested feature type names (UseLayers); when empty, setUp creates a sub-layer for every
	   /// feature the server lists.
	   /// </summary>
	   internal TStringList FLayers ;
	   /// <summary>
	   /// Names of the sub-layers setUp actually created.
	   /// </summary>
	   internal TStringList FFoundLayers ;
	   internal DRAROVEL_FileWFS FWFSServer ;
	   /// <summary>
	   /// Request timeout read from parameters, defaulting to 90000.
	   /// </summary>
	   internal Int32 FTimeOut ; 
	   internal Boolean FPagingEnabled ;
       internal Int32 FPageSize;

		/// <inheritdoc cref="DRAROVEL_LayerAbstract.setUp"/>
		override protected internal void setUp(
																																		 
																						  )
			{
				var self = this ;
				int i ;
				DRAROVEL_LayerGML lgml ;
				TStringList lstm ;
				String url ;
				int pos ;
				DRAROVEL_WFSFeature fet;
				object _temp_object_0 ;
			   // Any client from an earlier setUp is freed before a new one is built.
			   _temp_object_0 = FWFSServer;
				__Global.FreeObject( ref _temp_object_0 );
				FWFSServer = ((DRAROVEL_FileWFS)_temp_object_0);

				if ( self.Viewer != null)	
					FWFSServer = new DRAROVEL_FileWFS( self.Viewer.Ref, this ) ;
				else
					FWFSServer = new DRAROVEL_FileWFS( null, this ) ;
				
				FWFSServer.PasswordEvent = FOnPassword ;

				// A path that is not a server path, or is an embedded SQL path, is read as a
				// parameter list; any other path is treated as the service URL itself.
				if ( __Global.IsServerPath(self.Path) ? __Global.IsEmbeddedSQLPath(self.Path) : true)
				{
					lstm = new TStringList();
					try {
						__Global.ReadParamsFromPath( self.Path, lstm ) ;
						url = __Global.LstReadString( lstm, "Url", "") ;
						self.Name = __Global.LstReadString( lstm, "Name", self.Name);
						self.Caption = __Global.LstReadString( lstm, "Caption", self.Caption);
						FDefaultUserAgent = __Global.LstReadString( lstm, "UserAgent", FDefaultUserAgent);
						FProxyUrl =  __Global.LstReadString( lstm, "ProxyUrl", FProxyUrl);

						if ( !__Global.IsStringEmpty(FProxyUrl) && ( FProxyUrl[__Global.StringLast(FProxyUrl)]!=  '?' ) )
							FProxyUrl = FProxyUrl + "?";

						FTimeOut = __Global.LstReadInteger( lstm, "TimeOut", 90000);

						FPagingEnabled = __Global.LstReadBoolean( lstm, "PagingEnabled", false);
						FPageSize = __Global.LstReadInteger( lstm, "PageSize", 1000);

						// A missing Url raises a bad-parameter error; the finally block still
						// frees the parameter list.
						if ( __Global.IsStringEmpty(url))	
							throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Url=", 0 ) ;
					
						FWFSServer.Metadata.Assign( lstm ) ;    
					}
					finally {
					   _temp_object_0 = lstm;
					   __Global.FreeObject( ref _temp_object_0 );
					}
					FWFSServer.TimeOut = FTimeOut;

				}
				else
				{
					url = self.Path;
					FWFSServer.TimeOut = __Global.GisMetadataAsInteger("DRAROVEL_LayerWFS.TimeOut",90000);
					// An explicit TimeOut query parameter overrides the global metadata default
					// and is removed from the URL before the request.
					FWFSServer.TimeOut = __Global.StrToIntDef(__Global.URLGetAndDeleteParameterValue(ref url,"TimeOut"),FWFSServer.TimeOut);
					FPagingEnabled = __Global.GisMetadataAsBoolean("DRAROVEL_LayerWFS.PagingEnabled",false);
					FPageSize = __Global.GisMetadataAsInteger("DRAROVEL_LayerWFS.PageSize",1000);

				
				}

				pos = __Global.Pos("?http://", url);
				if ( pos <= 0)					   
				pos = __Global.Pos("?https://", url);

				if ( pos > 0)
				{
					   FProxyUrl = __Global.Copy(url, 0, pos);
					   url = __Global.Copy(url, pos + 1, 4096);
				}

				FWFSServer.UserAgent = FDefaultUserAgent ;
				FWFSServer.ProxyUrl = FProxyUrl ;
				FWFSServer.PagingEnabled = FPagingEnabled ;
				FWFSServer.PageSize = FPageSize ;

				url = __Global.URLFixed(url);
				try {
					// Load failures and a non-empty Error after Load both raise a server error
					// that carries the client's Error text.
					FWFSServer.Load( url ) ;
				
				} catch (Exception) {

					throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ),
											  FWFSServer.Error, 0 );
								   
				}
				if (!__Global.IsStringEmpty(FWFSServer.Error))
					throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ),
					                          FWFSServer.Error, 0 );
			

				// Layers predefined by the server replace any names set in UseLayers.
				if (FWFSServer.PredefinedLayers.Count > 0)
					self.UseLayers.Assign( FWFSServer.PredefinedLayers );


				// Paging settings are read back after Load, so later drawing uses the client's
				// values.
				FPagingEnabled = FWFSServer.PagingEnabled ;
				FPageSize = FWFSServer.PageSize ;

				// Exceptions from the base setUp are rethrown as server errors with the original
				// message.
				try {
				    base.setUp();
				} catch (Exception ex) {

				    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ),
					                          ex.Message, 0 );
				}


				// The coordinate system comes from the predefined SRS if set, otherwise from the
				// first predefined layer's default SRS, otherwise from the SRS common to the
				// server's features.
				if ( !__Global.IsStringEmpty(FWFSServer.PredefinedSRS) )
					SetCSByWKT(  FWFSServer.PredefinedSRS ) ;
				else if  (FWFSServer.PredefinedLayers.Count > 0)
				{
					fet = FWFSServer[FWFSServer.PredefinedLayers[0]];
					if (fet != null)
						SetCSByWKT(  fet.DefaultSRS ) ;
				}
				else 
					SetCSByWKT(  FWFSServer.GetCommonSRS() ) ;


				// Requested names the server does not know are skipped. Only index 0 is made
				// active, so if the first requested name is unknown, no sub-layer starts active.
				if (FLayers.Count > 0)
				{
					for ( i = 0 ; i < FLayers.Count; i++ )
					{
						fet = FWFSServer[ FLayers[i] ] ;
						if ( fet != null)
						{
							lgml = new DRAROVEL_LayerGML();
							lgml.BlockRTree = true ;
							lgml.Name = fet.Name;
							lgml.Caption = fet.Title;
							lgml.CS = self.CS;
							lgml.Extent = FWFSServer.GetLayerExtent(lgml.Name,lgml.CS.EPSG);
							// An extent reported as no-world is stored as the all-zero marker that
							// the fetch code later recomputes from data.
							if ( __Global.GisIsNoWorld(lgml.Extent) )
								lgml.Extent = __Global.GisExtent(0.0,0.0,0.0,0.0);

							// Sub-layers accept points, multipoints, arcs and polygons.
							lgml.SupportedShapes  = DRAROVEL_ShapeType.Unknown ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Point ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.MultiPoint ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Arc ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Polygon ;

							lgml.Active = ( i == 0 ) && true ;
							lgml.AxisOrderReversed = FWFSServer.IsAxisReversed();

							self.Add( lgml) ;
							FFoundLayers.Add(fet.Name);
						}
					}
				}
				else 
				{
					// Without requested names, one sub-layer is created per server feature, and
					// only the first is active.
					for ( i = 0 ; i < FWFSServer.FeaturesCount; i++ )
					{
						fet = FWFSServer[i] ;
						if ( fet != null)
						{
							lgml = new DRAROVEL_LayerGML();
							lgml.BlockRTree = true ;
							lgml.Name = fet.Name;
							lgml.Caption = fet.Title;
							lgml.CS = self.CS;
							lgml.Extent = FWFSServer.GetLayerExtent(lgml.Name,lgml.CS.EPSG);

							lgml.SupportedShapes  = DRAROVEL_ShapeType.Unknown ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Point ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.MultiPoint ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Arc ;
							lgml.SupportedShapes |= DRAROVEL_ShapeType.Polygon ;

							lgml.Active = ( i == 0 ) && true ;
							lgml.AxisOrderReversed = FWFSServer.IsAxisReversed();

							self.Add( lgml) ;
							FFoundLayers.Add(fet.Name);
						}
					}
				}
				ReadConfig();
				RecalcProjectedExtent();

				// QueryStructureMode 0 skips structure queries, 1 parses schemas through ruWf, and
				// 2 downloads data through uuWo with QueryStructure set on the client, which
				// finally resets to false.
				i = __Global.GisMetadataAsInteger("DRAROVEL_LayerWFS.QueryStructureMode",0);
				switch (i)
				{
					case 0: {
						break;
					}
					case 1: {
						self.ruWf();
						break;
					}
					case 2: {
						FWFSServer.QueryStructure = true;
						try { 
							uuWo();
						}
						finally {
							FWFSServer.QueryStructure = false;
						}

						break;
					}
				}

				FFileInfo = "OpenGIS Web Feature Service (WFS)" + __Global.CRLF + FWFSServer.Version ;
			}

		/// <inheritdoc cref="DRAROVEL_LayerAbstract.doDestroy"/>
		override protected internal void doDestroy(
																																		   
																						)
			{
			// Frees both name lists and the WFS client before the base cleanup.
			object _temp_object_0 ;
		   _temp_object_0 = FLayers;
			__Global.FreeObject( ref _temp_object_0 );
			FLayers = ((TStringList)_temp_object_0);
		   _temp_object_0 = FFoundLayers;
			__Global.FreeObject( ref _temp_object_0 );
			FFoundLayers = ((TStringList)_temp_object_0);
		   _temp_object_0 = FWFSServer;
			__Global.FreeObject( ref _temp_object_0 );
			FWFSServer = ((DRAROVEL_FileWFS)_temp_object_0);
				base.doDestroy ();

			}

		#endregion setUp

		
		#region Constructors

		
		/// <summary>
		/// Layer constructor.
		/// </summary>
		public  DRAROVEL_LayerWFS(
									   
																)
		{

			// The client is left null here and created only by setUp.
			FSubType |=  DRAROVEL_LayerSubType.WFS ;
			FLayers = new TStringList() ;
			FFoundLayers = new TStringList() ;
			FDefaultUserAgent = __Global.GetDefaultUserAgent( "ttkWP" ) ;
			FProxyUrl = String.Empty;
			FWFSServer = null ;

		}
		#endregion Constructors

		#region Public Methods


		/// <inheritdoc cref="DRAROVEL_LayerAbstract.Draw"/>
		override public Boolean Draw(
											
																		 )
		{
			var self = this ;

			// With a viewer the draw extent comes from drawExtentEx; without one the whole
			// projected extent is drawn.
			self.resetMustReproject();

			if ( self.Viewer != null)	
				return DrawEx( self.drawExtentEx() );
			else
				return DrawEx( self.ProjectedExtent );

		}

		/// <inheritdoc cref="DRAROVEL_LayerAbstract.DrawEx"/>
		override public Boolean DrawEx(
																				DRAROVEL_Extent   _extent
																  )
		{
			var self = this ;
			int i ;
			DRAROVEL_LayerGML lgml ;
			TStringList lsc ;
			String msg;
			DRAROVEL_WFSFeature fet;
			Boolean found;
			DRAROVEL_Extent extent = default(DRAROVEL_Extent) ;
			DRAROVEL_Extent proj ;

			// With a viewer, an invisible layer returns false, and the request area is the
			// unrotated visible extent cut to the layer's projected extent; without a viewer the
			// given extent is used as is.
			if ( self.Viewer != null )
			{
				if ( !self.IsVisible( _extent ) )
					return false ;
				var visible = self.Viewer.Ref.UnrotatedExtent( self.Viewer.Ref.VisibleExtent ) ;
				proj = __Global.GisCommonExtent( visible, self.ProjectedExtent ) ;
			}
			else
				proj = _extent ;
			_extent = UnprojectExtent( proj );
			
			found = false;
			// Without paging, each active sub-layer is fetched in one request and then reloaded
			// from the response.
			if (!FPagingEnabled)
			{
				while (!found)
				{
					found = true ;
					for ( i = 0 ; i < self.SubLayers.Count ; i++ )
					{
						lgml = self.SubLayers[ i ] as DRAROVEL_LayerGML ;
						if (!lgml.Active)
							continue;

						Boolean found1;	
						extent = lgml.Extent ;
						var rect = __Global.GisCommonExtent( _extent,lgml.Extent);
						fet = FWFSServer[ lgml.Name ] ;
						// Current shapes are reverted before fetching, so reloaded data replaces
						// them.
						lgml.RevertShapes();
						found1 = fet.IsDataReady() ;
						found = found1 ;
						if ( !found1 )			    
							FWFSServer.GetFeatureData( fet,rect);

						if( self.HourglassShake() ) break ;
					}
					if( self.HourglassShake() ) break ;
				}
			


				for ( i = 0 ; i < self.SubLayers.Count ; i++ )
				{
					var chk = self.SubLayers[ i ] as DRAROVEL_LayerGML ;
					if (!chk.Active)
						continue;
					
					// Only sub-layers with a no-world extent or no items are reloaded; ones that
					// already hold shapes are just drawn.
					if (__Global.GisIsNoWorld( chk.Extent)  || chk.Items.Count==0)
					{
						fet = FWFSServer[ chk.Name ] ;
						extent = chk.Extent ;

						if ( fet.IsDataReady() )
							chk.Stream = fet.Data;
						chk.Renderer = self.Renderer ;
						chk.Path = "";
						try
						{
							if (!fet.IsDataValid())	
								__Global.Abort();	
							lsc = new TStringList();
							try
							{
								chk.ParamsList.SaveToStrings( lsc );
								chk.ParamsList.ResetSerial();
								chk.ReOpen();
								chk.ParamsList.LoadFromStrings( lsc );
							}
							finally
							{
								object _temp_object_0 = lsc ;
								__Global.FreeObject( ref _temp_object_0 );
							}
							chk.Path = fet.LastUrl ;
							chk.CS = self.CS ;
							chk.RecalcProjectedExtent();
						} catch (Exception ) {
							
							lsc = new TStringList();
							try
							{
								lsc.LoadFromStream( chk.Stream ) ;
								msg = __Global.Format(__Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ) , new object[]{ lsc.Text } );
								if (!__Global.IsStringEmpty(msg))
								{
									var ignore = false;
									fet = FWFSServer[chk.Name];
									// By default a 504 gateway timeout is ignored and the
									// sub-layer stays empty; setting DRAROVEL_LayerWFS.Ignore.504 to
									// false turns it into an error.
									if ((fet.HTTPStatus == 504) && __Global.GisMetadataAsBoolean("DRAROVEL_LayerWFS.Ignore.504",true))
										ignore = true;
									if (!ignore)
										throw new EGIS_Exception( msg, self.Path, 0 );
								}
							}
							finally
							{
								object _temp_object_0 = lsc ;
								__Global.FreeObject( ref _temp_object_0 );
							}
						}
						fet.ResetState ();
						// The extent saved before the reload is put back, replacing the one
						// recalculated from the data.
						chk.Extent = extent ;
					}
					if (self.Viewer != null)
						chk.Draw() ;

					if( self.HourglassShake() ) break ;
				}
			}
			else 
			{
				// got becomes true when GetFeatureData returns false or HourglassShake fires, and
				// it then ends the page loop, the sub-layer loop and the retry loop.
				var got = false ;
				while (!found)
				{
					found = true ;
					for ( i = 0 ; i < self.SubLayers.Count ; i++ )
					{
						lgml = self.SubLayers[ i ] as DRAROVEL_LayerGML ;
						if (!lgml.Active)
							continue;
						var rect = __Global.GisCommonExtent( _extent,lgml.Extent);
						fet = FWFSServer[ lgml.Name ] ;
						lgml.RevertShapes();
						// Paging restarts from the first page on every draw.
						fet.ResetDataPage();
					    int cnt = 0;
						extent = lgml.Extent ;
						var shacking = __Global.GisIsSameExtent( extent,__Global.GisExtent(0,0,0,0));

						try {
							while (true)
							{
								found = fet.IsDataReady() ;
								if (!found)			    
									got = !FWFSServer.GetFeatureData( fet,rect);
								else
								{
									if (fet.IsDataValid())	
									{ 
										
										lgml.Stream = fet.Data;
										lgml.Renderer = self.Renderer ;
										lgml.Path = "";

										// Each valid page is appended to the sub-layer, and its
										// shape count advances the feature's data counter.
										cnt = lgml.AddFromStream();
										
										fet.IncreaseDataCount(cnt);

										lgml.Path = fet.LastUrl;
										// The stream is rewound so the temporary layer below reads
										// the same page from its start.
										fet.Data.Position = 0;
										if ( self.Viewer != null)	
										{
											// A throwaway layer with the same params draws just
											// this page as soon as it arrives; it is freed after
											// drawing.
											var lgml_draw = new DRAROVEL_LayerGML() ;
											try {
												lgml_draw.Stream = fet.Data;
												lgml_draw.Renderer = self.Renderer ;
												lgml_draw.Viewer = self.Viewer ;
												lgml_draw.Path = "";
												lgml_draw.Params.Assign(lgml.Params);
												lgml_draw.AxisOrderReversed = FWFSServer.IsAxisReversed();

												lgml_draw.AddFromStream();
												lgml_draw.CS = self.CS ;
												lgml_draw.RecalcProjectedExtent();
												lgml_draw.Draw() ;
											}
											finally {
												object _temp_object_0 = lgml_draw ;
												__Global.FreeObject( ref _temp_object_0 );
											}
										}
										fet.ResetState ();
										// The next request moves on by FPageSize; a page that
										// added no shapes ends the paging loop.
										fet.NextDataPage(FPageSize);			
										if (cnt == 0)
											break;


									} else {
										lsc = new TStringList();
										try
										{
											lsc.LoadFromStream( fet.Data ) ;
											msg = __Global.Format(__Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ) , new object[]{ lsc.Text } );
											if (!__Global.IsStringEmpty(msg))
											{
												var ignore = false;
												if ((fet.HTTPStatus == 504) && __Global.GisMetadataAsBoolean("DRAROVEL_LayerWFS.Ignore.504",true))
													ignore = true;
												if (!ignore)
													throw new EGIS_Exception( msg, self.Path, 0 );
											}
										}
										finally
										{
											object _temp_object_0 = lsc ;
											__Global.FreeObject( ref _temp_object_0 );
										}
										// An invalid page raises the server error unless it is an
										// ignored 504, and it ends paging for this sub-layer
										// either way.
										break;
									}
								}

								if (got || self.HourglassShake() )
								{
									got = true;
									break;
								}
							}
							if (got || self.HourglassShake() )
								break;
						}
						finally {
							// Runs even when a page error is thrown: the extent is restored, or
							// recomputed for the all-zero marker, and the accumulated sub-layer is
							// drawn when a viewer exists.
							fet.ResetState ();
							if (shacking)
								lgml.RecalcProjectedExtent();
							else
								lgml.Extent = extent ;

							if ( self.Viewer != null)	
								lgml.Draw();
						}
					}
					if (got || self.HourglassShake() )
						break;
				}
			}
             
			// Once past the visibility check, the result is true whether or not fetching
			// succeeded.
			return true;
		}

		#endregion Public Methods

#region PreRecognize

        /// <inheritdoc cref="DRAROVEL_LayerAbstract.PreRecognize"/>											
		public override Boolean PreRecognize(
																String    _path,
																ref String _new_path
																																	)
		{
			Boolean res = base.PreRecognize( _path, ref _new_path ) &&
						 (
						 (( __Global.GetParamFromPath(_path, "Storage") == "WFS") ||
						 (__Global.UpperCase(__Global.URLGetParameterValue(_path,"SERVICE")) == "WFS"))
						 ||
						 ( __Global.Pos("/WFS", __Global.UpperCase(_path)) > 0)
					   ) ;
			return res ;
		}

#endregion PreRecognize

#region Properties

		/// <summary>
		/// User agent used for requests.
		/// </summary>
		public String UserAgent
		{
			// The value is copied into the client only during setUp, so a change takes effect on
			// the next setUp.
			get { return FDefaultUserAgent ; }
			set { FDefaultUserAgent = value ; }
		}

		/// <summary>
		/// Proxy url used for requests.
		/// </summary>
		public String ProxyUrl
		{
			get { return FProxyUrl ; }
			set { FProxyUrl = value ; }
		}

		/// <summary>
		/// Names of the layers to be used.
		/// </summary>
		public TStringList UseLayers
		{
			// Names placed here before setUp limit which sub-layers are created; setUp replaces
			// them with server-predefined layers when any exist.
			get { return FLayers ; }
		}

		/// <summary>
		/// Names of the layers that were found.
		/// </summary>
		public TStringList FoundLayers
		{
			// Filled by setUp with the names of the sub-layers it created.
			get { return FFoundLayers ; }
		}

#endregion Properties

		public override DRAROVEL_Layer.MetaClass GetMetaClass(
															)
		{
			return MetaClass.Instance;
		}

		/// <summary>
		/// Registration metadata: the shared Instance reports DRAROVEL_LayerWFS as its type and
		/// creates new instances of it.
		/// </summary>
		public class MetaClass : DRAROVEL_LayerCompoundVector.MetaClass
		{
			static public readonly MetaClass Instance = new MetaClass();
			protected internal MetaClass(
												 
										   )
			{ 	 
			}

			public override Type ActualType()
			{
				return typeof(DRAROVEL_LayerWFS );
			}

			public override Object @new()
			{
				return new DRAROVEL_LayerWFS();
			}
		}
	}
}

namespace LorlaRel.NDK
{
	/// <summary>
	/// The registration happens only when SelfRegisterLayer is called, and it registers the WMS
	/// metaclass, not this WFS layer.
	/// </summary>
	public class Unit_GisLayerWMS
	{
		public static void SelfRegisterLayer()
		{
		// Registers DRAROVEL_LayerWMS for the ".ttkwp" and ".ttklayer" extensions as a pixel protocol
		// layer.
		__Global.RegisterLayer(	"DK-TTKWP", "Protocol Layer Connector",
								DRAROVEL_LayerWMS.MetaClass.Instance, ".ttkwp;.ttklayer",
								DRAROVEL_RegisteredLayerType.Pixel,
								DRAROVEL_RegisteredFormatType.Protocol ,
								1,
                                false
				) ;
		}
	}
}
