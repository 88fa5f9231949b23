/*
 * Rebuilds the per-scene Direct3D 9 resources and camera transforms for this renderer. setD3D_Data
 * drives a scene reload: it empties every mesh store through freeMeshStore, rebuilds the wall
 * colour strip through makeWallTexture, clamps the extents, and draws the map into a square bitmap
 * that loadTexture uploads, once for the rough pass and again for a detail pass. saveVTLBufC
 * flushes a filled colour-triangle buffer into one of two mesh tile arrays and appends a matching
 * entry to the transpInfo arrays, which freeMeshStore later clears together with their counters.
 * makeWallTexture and makeBasementTex each release their previous texture before creating a new
 * one on the device NFd. transformSetting builds the world, view and projection matrices from the
 * camera fields.
 */
using System ;
using System.Drawing ;
using System.Linq ;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
	{
		/// <summary>
		/// Flushes the pending colour triangles into the mesh store (mFS when _part is true, HFW
		/// otherwise) and clears the caller's buffer counts. An empty buffer returns 0 at once and
		/// leaves everything untouched. Failures throw instead of returning a code, so a normal
		/// return is always 0.
		/// </summary>
		protected internal override int saveVTLBufC( bool _part, ref DRAROVEL_Renderer3DColorTriangleListBuffer _buf ) {
			int result = 0 ;
			if (_buf.NumObjects == 0) return 0 ;
			if (_part) {
				result = addVectMeshTileC( ref meshVectTilesCounterCR, ref mFS, ref vTLBufCR,
										   vTLBufCR.NumObjects ) ;
				// 0x8007000E is the standard E_OUTOFMEMORY HRESULT and gets its own message; any
				// other nonzero result reports this method's name. The last argument tells the two
				// branches apart (3 here, 4 below).
				if (result != 0) {
					if (result == unchecked((int)0x8007000E)) throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 3 ) ;
					else throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveVTLBufC", 3 ) ;
				}
				// Sizing PCTR to the counter and writing at counter - 1 relies on addVectMeshTileC
				// having counted the new tile. That keeps one transparency entry per mesh tile, at
				// the same index.
				Array.Resize(ref transpInfo.PCTR, meshVectTilesCounterCR);
				// Transparency is a percentage mapped onto 0..255 and truncated, e.g. 50 gives
				// 127.5, stored as 127.
				transpInfo.PCTR[meshVectTilesCounterCR - 1] = (uint)(LorlaRel.RTL.__Global.TruncS(currentVL.Transparency / 100d * 255d)) ;
				addVectorTilesInfo( 2, meshVectTilesCounterCR - 1 ) ;
			} else {
				result = addVectMeshTileC( ref meshVectTilesCounterCW, ref HFW, ref vTLBufCW,
										   vTLBufCW.NumObjects ) ;
				if (result != 0) {
					if (result == unchecked((int)0x8007000E)) throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 4 ) ;
					else throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveVTLBufC", 4 ) ;
				}
				Array.Resize(ref transpInfo.PCTW, meshVectTilesCounterCW);
				transpInfo.PCTW[meshVectTilesCounterCW - 1] = (uint)(LorlaRel.RTL.__Global.TruncS(currentVL.Transparency / 100d * 255d)) ;
				addVectorTilesInfo( 1, meshVectTilesCounterCW - 1 ) ;
			}
			// The counts are reset only after a successful flush, so the caller can start
			// refilling the same buffer.
			_buf.NumPoints  = 0 ;
			_buf.NumObjects = 0 ;
			
			return 0 ;
		}

		
		protected internal override int setD3D_Data() {
			int         t               ;
			DRAROVEL_Bitmap mapImage        ;
			int         imgResol        ;
			DRAROVEL_Extent3D extVisible3D  ;
			double      widthV          ;
			double      heightV         ;
			double      coeffResv       ;
			int         ret             ;
			object      tmpObject       ;
			
		    // While reading is locked, the current meshes and textures are left as they are and 0
		    // is reported.
		    if (lockReadingData == 1) return 0 ;
			
			freeMeshStore() ;
			
			if (curDemSize > 0) makeWallTexture() ;
			
			cutVectExtentV = this.getVectorExtent() ;
			this.setNormExtent( false ) ;
			mapExtent    = this.retGisExtent() ;
			traceExtent  = mapExtent ;
			vectExtent   = mapExtent ;
			if (mustAdjust) {
				cutVectExtentV = this.adjustExtent( cutVectExtentV ) ;
			}
			// The vector cut extent is clamped side by side into exExtent before it is stored in
			// qFK.
			if (cutVectExtentV.XMin < exExtent.XMin) cutVectExtentV.XMin = exExtent.XMin ;
			if (cutVectExtentV.XMax > exExtent.XMax) cutVectExtentV.XMax = exExtent.XMax ;
			if (cutVectExtentV.YMin < exExtent.YMin) cutVectExtentV.YMin = exExtent.YMin ;
			if (cutVectExtentV.YMax > exExtent.YMax) cutVectExtentV.YMax = exExtent.YMax ;
			qFK           = cutVectExtentV ;
			roughExtent = scrExtent ;
			this.updateFrameSizes() ;
			
			fixRangeExtent( false ) ;
			
			// A print request fixes the texture bitmap size; otherwise the larger window dimension
			// is used, and the bitmap is square either way.
			if (printBmpImgSize != 0) imgFrameSize = printBmpImgSize ;
			else                      imgFrameSize = LorlaRel.RTL.__Global.Max(windowWidth, windowHeight) ;
			
			if (imageTexture) {
				extVisible3D = GetVisibleExtent3D() ;
				widthV       = extVisible3D.XMax - extVisible3D.XMin ;
				heightV      = extVisible3D.YMax - extVisible3D.YMin ;
				
				// Ratio of the larger side of the visible 3D extent to the larger side of the map
				// extent, e.g. visible 500 x 300 over map 1000 x 800 gives 0.5, so a 96 PPI screen
				// draws at 48.
				coeffResv = LorlaRel.RTL.__Global.Max(widthV, heightV) /
							LorlaRel.RTL.__Global.Max(mapExtent.XMax - mapExtent.XMin, mapExtent.YMax - mapExtent.YMin) ;
				
				if (printBmpImgSize != 0) {
					// For printing, the resolution is scaled again by frame size over the output
					// size, e.g. 300 PPI x 0.5 = 150, then 150 x 2048 / 4096 = 75.
					imgResol = (int)(LorlaRel.RTL.__Global.RoundS(printBmpPPI * coeffResv)) ;
					imgResol = (int)(LorlaRel.RTL.__Global.RoundS(imgResol * ((double)(imgFrameSize) /
															     (double)(LorlaRel.RTL.__Global.Max(printBmpOutSize.X, printBmpOutSize.Y))))) ;
				} else imgResol = (int)(LorlaRel.RTL.__Global.RoundS(oGIS.PPI * coeffResv)) ;
				// The rough pass never draws below 10 PPI.
				if (imgResol < 10) imgResol = 10 ;
					
				mapImage = new DRAROVEL_Bitmap(imgFrameSize, imgFrameSize) ;
				try {
					// generalLock is held at 1 only while the viewer draws into the bitmap.
					generalLock = 1;
					oGIS.ViewerParent.ControlDrawTexture(mapImage, mapExtent, imgResol);
					generalLock = 0;
					// false selects the rough texture; the detail pass below passes true. A
					// nonzero result is handed straight back to the caller, and the finally block
					// still frees the bitmap.
					ret = loadTexture(mapImage, false);
					if (ret != 0) {
						t = ret ;
						return t ;
					}
				} finally {
					tmpObject = mapImage ;
					LorlaRel.RTL.__Global.FreeObject( ref tmpObject ) ;
					mapImage = (DRAROVEL_Bitmap)tmpObject ;
				}
			}
			
			init_arGrid( ref arGrid_r ) ;
			
			if (curDemSize > 0) {
				// Every DEM layer gets a fresh arGrid_w filled over the map extent before its
				// local min and max are found.
				for (t = 0 ; t<= curDemSize - 1 ; ++t) {
					init_arGrid( ref arGrid_w ) ;
					curDem[t].Lx.GetGrid(mapExtent, arGrid_w) ;
					findLocalMinMax( curDem[t].Lx, t ) ;
				}
			}
			
			if (firstScene) {
				rangeExtent = GetVisibleExtent3D() ;
				setRangeExtent() ;
				// On the first scene the reference offset is minus half the Z span, e.g. Z from
				// 100 to 300 gives -100.
				referencePointOffset = -(rangeExtent.ZMax - rangeExtent.ZMin) / 2 ;
			}
			
			// Without the precise switch only the rough texture is built; fixRangeExtent(true)
			// still runs on every exit path after this point.
			if (!preciseSwitch) {
				fixRangeExtent(true);
				return 0 ;
			}
			
			// The detail pass recomputes the extent with setNormExtent(true) and keeps the screen
			// extent in detailExtent; checkExtent failing skips the detail texture.
			this.setNormExtent(true);
			mapExtent = this.retGisExtent() ;
			detailExtent = scrExtent ;
			
			if (!checkExtent()) {
				fixRangeExtent(true);
				return 0 ;
			}
			
			if (imageTexture) {
				if (printBmpImgSize == 0) {
					// The detail resolution divides by detailCoeff instead of using the
					// visible-extent ratio; the print branch applies the same frame-to-output
					// scaling as the rough pass.
					imgResol = (int)(LorlaRel.RTL.__Global.RoundS(oGIS.PPI / detailCoeff)) ;
				} else {
					imgResol = (int)(LorlaRel.RTL.__Global.RoundS(printBmpPPI / detailCoeff)) ;
					imgResol = (int)(LorlaRel.RTL.__Global.RoundS(imgResol * ((double)(imgFrameSize) /
															     (double)(LorlaRel.RTL.__Global.Max(printBmpOutSize.X, printBmpOutSize.Y))))) ;
				}
				mapImage = new DRAROVEL_Bitmap(imgFrameSize, imgFrameSize) ;
				try {
					generalLock = 1;
					oGIS.ViewerParent.ControlDrawTexture(mapImage, mapExtent, imgResol);
					generalLock = 0;
					ret = loadTexture(mapImage, true);
					if (ret != 0) {
						t = ret ;
						return t ;
					}
				} finally {
					tmpObject = mapImage ;
					LorlaRel.RTL.__Global.FreeObject( ref tmpObject ) ;
					mapImage = (DRAROVEL_Bitmap)tmpObject ;
				}
			}
			
			fixRangeExtent(true);
			
			return 0 ;
		}
		
		/// <summary>
		/// Empties every mesh store. For each DRAROVEL_Object tile array, the tiles up to its
		/// counter are freed, the array is shrunk to zero and the counter is reset; line and point
		/// tiles only drop their buffers. The transparency arrays are cleared unconditionally, so
		/// they stay in step with the emptied tile arrays.
		/// </summary>
		protected internal override void freeMeshStore() {
			int i  ;
			object vVo   ;

			if (meshDemTilesCounter > 0) {
				for (i = 0 ; i <= (meshDemTilesCounter) - 1 ; ++i) {
					vVo = RFw[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					RFw[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref RFw, 0) ;
				meshDemTilesCounter = 0 ;
			}
			
			if (meshWallTilesCounter > 0) {
				for (i = 0 ; i <= (meshWallTilesCounter) - 1 ; ++i) {
					vVo = kFs[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					kFs[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref kFs, 0) ;
				meshWallTilesCounter = 0 ;
			}
			
			if (meshTinTilesCounterC > 0) {
				for (i = 0 ; i <= (meshTinTilesCounterC) - 1 ; ++i) {
					vVo = lF8[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					lF8[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref lF8, 0) ;
				meshTinTilesCounterC = 0 ;
			}
			
			if (meshTinTilesCounterT > 0) {
				for (i = 0 ; i <= (meshTinTilesCounterT) - 1 ; ++i) {
					vVo = WFe[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					WFe[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref WFe, 0) ;
				meshTinTilesCounterT = 0 ;
			}
			
			if (meshMPatchTilesCounterC > 0) {
				for (i = 0 ; i <= (meshMPatchTilesCounterC) - 1 ; ++i) {
					vVo = zFa[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					zFa[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref zFa, 0) ;
				meshMPatchTilesCounterC = 0 ;
			}
			
			if (meshMPatchTilesCounterT > 0) {
				for (i = 0 ; i <= (meshMPatchTilesCounterT) - 1 ; ++i) {
					vVo = iFT[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					iFT[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref iFT, 0) ;
				meshMPatchTilesCounterT = 0 ;
			}
			
			if (meshVectTilesCounterCR > 0) {
				for (i = 0 ; i <= (meshVectTilesCounterCR) - 1 ; ++i) {
					vVo = mFS[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					mFS[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref mFS, 0) ;
				meshVectTilesCounterCR = 0 ;
			}
			
			if (meshVectTilesCounterCW > 0) {
				for (i = 0 ; i <= (meshVectTilesCounterCW) - 1 ; ++i) {
					vVo = HFW[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					HFW[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref HFW, 0) ;
				meshVectTilesCounterCW = 0 ;
			}

			if (meshVectTilesCounterTR > 0) {
				for (i = 0 ; i <= (meshVectTilesCounterTR) - 1 ; ++i) {
					vVo = hFq[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					hFq[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref hFq, 0) ;
				meshVectTilesCounterTR = 0 ;
			}
			
			if (meshVectTilesCounterTW > 0) {
				for (i = 0 ; i <= (meshVectTilesCounterTW) - 1 ; ++i) {
					vVo = JFl[i];
					LorlaRel.RTL.__Global.FreeObject(ref vVo) ;
					JFl[i] = (DRAROVEL_Object)vVo;
				}
				Array.Resize(ref JFl, 0) ;
				meshVectTilesCounterTW = 0 ;
			}
			
			if (meshLineTilesCounter > 0) {
				for (i = 0 ; i <= (meshLineTilesCounter) - 1 ; ++i) {
					Array.Resize(ref meshLineTiles[i].Buffer, 0) ;
				}
				Array.Resize(ref meshLineTiles, 0) ;
				meshLineTilesCounter = 0 ;
			}
			
			if (meshPointTilesCounter > 0) {
				for (i = 0 ; i <= (meshPointTilesCounter) - 1 ; ++i) {
					Array.Resize(ref meshPointTiles[i].Buffer, 0) ;
				}
				Array.Resize(ref meshPointTiles, 0) ;
				meshPointTilesCounter = 0 ;
			}
			if (bufSelInfoCounter > 0) {
				for (i = 0 ; i <= (bufSelInfoCounter) - 1 ; ++i) {
					Array.Resize(ref arBufSelInfo[i].ShpInfo, 0) ;
				}
				Array.Resize(ref arBufSelInfo, 0) ;
				bufSelInfoCounter = 0 ;
			}

			if (vectorTilesInfoCounter > 0) {
				Array.Resize(ref arVectorTilesInfo, 0 ) ;
				vectorTilesInfoCounter = 0 ;
			}

			// These arrays are cleared whatever the counters are, so no stale per-tile
			// transparency survives a reload.
			Array.Resize(ref transpInfo.TCT, 0);
			Array.Resize(ref transpInfo.TTT, 0);
			Array.Resize(ref transpInfo.MPC, 0);
			Array.Resize(ref transpInfo.MPT, 0);
			Array.Resize(ref transpInfo.PCTR, 0);
			Array.Resize(ref transpInfo.PCTW, 0);
			Array.Resize(ref transpInfo.PTTR, 0);
			Array.Resize(ref transpInfo.PTTW, 0);
			Array.Resize(ref transpInfo.LT, 0);
			Array.Resize(ref transpInfo.PT, 0);

			Array.Resize(ref jFV, 0) ;
			// The working layer list is cut back to curVLSize entries, and its size field is kept
			// equal to it.
			Array.Resize( ref curVLlist, curVLSize ) ;
			curVLListSize = curVLSize ;
			
			XFY               = null ;
			MFv               = null ;
			// -1 marks that no mesh subset is current or last used.
			curMeshSubset     = -1 ;
			lastMeshSubsetR   = -1 ;
			lastMeshSubsetW   = -1 ;
			
			// With the counter reset above, i1 is 1 whenever the counter was not negative, so UFn
			// ends with a single element.
			int i1 = meshVectTilesCounterTR + 1;
			int i2 = 0;
			int i3 = 0;
			if ( UFn == null ) i3 = 0;
			else i3 = UFn.Length;
			
			// If the old first element still holds data, clearing starts at index 0; otherwise
			// only slots past the old length are set. Example: UFn null gives i3 = 0, it is
			// resized to 1, and UFn[0] becomes an empty array.
			if ( i3 > 0 ) {
				if ( ( UFn[ 0 ].Length != 0 ) ) i3 = 0;
			}
			Array.Resize( ref UFn, i1 );
			int i4 = i1 - 1;
			i2 = i3;
			if ( i2 <= i4 ) do {
				Array.Resize( ref UFn[ i2 ], 0 );
				i2 = i2 +1;
			} while ( !( i2 > i4 ) );
			
			// Same pattern for vFX, sized from meshVectTilesCounterTW.
			i1 = meshVectTilesCounterTW + 1;
			i2 = 0;
			i3 = 0;
			if ( vFX == null ) i3 = 0;
			else i3 = vFX.Length;
			
			if ( i3 > 0 ) {
				if ( ( vFX[ 0 ].Length != 0 ) ) i3 = 0;
			}
			Array.Resize( ref vFX, i1 );
			i4 = i1 - 1;
			i2 = i3;
			if ( i2 <= i4 ) do {
				Array.Resize( ref vFX[ i2 ], 0 );
				i2 = i2 +1;
			} while ( !( i2 > i4 ) );
			
			// Same pattern for vFA, sized from meshMPatchTilesCounterT.
			i1 = meshMPatchTilesCounterT + 1;
			i2 = 0;
			i3 = 0;
			if ( vFA == null ) i3 = 0;
			else i3 = vFA.Length;
			
			if ( i3 > 0 ) {
				if ( ( vFA[ 0 ].Length != 0 ) ) i3 = 0;
			}
			Array.Resize( ref vFA, i1 );
			i4 = i1 - 1;
			i2 = i3;
			if ( i2 <= i4 ) do {
				Array.Resize( ref vFA[ i2 ], 0 );
				i2 = i2 +1;
			} while ( !( i2 > i4 ) );

			// The roof arrays restart with one row preallocated at a fixed size and a counter of
			// 0.
			mpatchSubsetCounter = -1;
			arVectPolyRoofCounterC = 0;
			Array.Resize(ref arVectPolyRoofC, 1);
			i1 = 58248;
			Array.Resize(ref arVectPolyRoofC[0], i1);
			arVectPolyRoofCounterT = 0;
			Array.Resize(ref arVectPolyRoofT, 1);
			i1 = 58248;
			Array.Resize(ref arVectPolyRoofT[0], i1);
				
			releaseLabelInfo();
			if (oTextureHelper != null)
				(oTextureHelper as LorlaRel.NDK.Internal.T_textureHelper).Reset();
			
			demMeshExists = false ;
			shpNo = 0 ;
		}
		
		/// <summary>
		/// Paints a 256-row colour strip of 16 pixels per row into arBitmap_w and uploads it as
		/// vFm. Each row is one Z step between zLevelMin and zLevelMax: pixels 0-3 take the edge
		/// colour and pixels 4-15 the solid colour. It does nothing without a DEM, without a layer,
		/// or when ScaleZ is 0, which would divide by zero below.
		/// </summary>
		protected internal override void makeWallTexture() {
			LorlaRel.NDK.Internal.T_rgbValue rgbSolid, rgbEdge ;
			DRAROVEL_Color colr                            ;
			int      ai                                , 
			         y                                 ;
			DRAROVEL_LayerPixel curPixelLayer               ;
			double   zes                                ,
			         zee                                ,
			         zDelta                             ,
			         iMin                               ;
			bool     indc                               ;
			double   tmpIsolineCoeff                    ;
			byte     bAlpha                             ;
			DRAROVEL_Point3D p1, p2                            ;
			double   centerX, centerY                   ;
			int[]    bits = null                        ;
			
			DRAROVEL_Color fclr ;
            if ( noDem ) return ;
			if (curDemSize == 0) return ;
			
			// One alpha value, taken from the first DEM layer's transparency, is used for every
			// pixel.
			bAlpha = (byte)(LorlaRel.RTL.__Global.TruncS(curDem[0].Lx.Transparency / 100d * 255d)) ;
			
			tmpIsolineCoeff = 1d ;
			zes = zLevelMin ;
			zee = zLevelMax ;
		 	curPixelLayer = curDem[0].Lx ;
			if (curPixelLayer == null) return;
			if (curPixelLayer.Params.ScaleZ == 0d) return ;
		 	// The Z range is split into 256 steps, e.g. 0..512 gives zDelta = 2.
		 	zDelta = (zee - zes) / 256d ;
			iMin = 0 ;
			// iMin becomes the first multiple of isolineGap at or above zLevelMin (strictly above
			// when the minimum is non-negative), e.g. gap 10 gives 30 for a minimum of 25 and -20
			// for -25.
			if (isolineGap != 0d) {
				if (zLevelMin >= 0) {
					do {
						iMin += isolineGap ;
					} while (!(iMin > zLevelMin));
				} else {
					do {
						iMin -= isolineGap ;
					} while (!(iMin < zLevelMin));
					iMin += isolineGap ;
				}
			}
			
			// y is five gaps, used below as a modulus. Gaps under 0.2 truncate to 0, so the
			// coefficient grows by tens until y exceeds 10, e.g. gap 0.05 gives coefficient 100
			// and y = 25.
			y = (int)(LorlaRel.RTL.__Global.TruncS(5 * isolineGap)) ;
			if ((y == 0) && (isolineGap != 0d)) do {
				tmpIsolineCoeff *= 10 ;
				y = (int)(LorlaRel.RTL.__Global.TruncS(5 * tmpIsolineCoeff * isolineGap)) ;
			} while (y <= 10);
			
			indc = false ;

			centerX = 0.5 * (curPixelLayer.ProjectedExtent.XMin + curPixelLayer.ProjectedExtent.XMax);
			centerY = 0.5 * (curPixelLayer.ProjectedExtent.YMin + curPixelLayer.ProjectedExtent.YMax);
			p1 = __Global.GisPoint3D(centerX, centerY, 0);
			// The row index (255 - ai) * 16 assumes the bitmap holds at least 256 x 16 pixels.
			arBitmap_w.LockPixels( ref bits, true, DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Up ) ;
			for (ai = 0 ; ai <= 255 ; ++ai) {
				p2 = p1;
				p2.Z = zes;
				if (!bIgnoreEllipsoidHeight)
					curPixelLayer.Unproject3D_Ref(ref p2);
				// Each row's solid colour is the layer's own colour map at that height, sampled at
				// the layer centre. The height is unprojected first unless ellipsoid height is
				// ignored, and converted back through FalseZ and ScaleZ.
				fclr = curPixelLayer.MapGridValue(curPixelLayer.Params, (float)((p2.Z - curPixelLayer.Params.FalseZ) / curPixelLayer.Params.ScaleZ));
				rgbSolid.R = fclr.R;
				rgbSolid.G = fclr.G;
				rgbSolid.B = fclr.B;
				colr = solidWallColor ;
				rgbEdge.R = colr.R ;
				rgbEdge.G = colr.G ;
				rgbEdge.B = colr.B ;
				fclr = isolineColor ;
				if (isolineGap != 0d) {
					// A row is an isoline when iMin lies within half a step of its height. When
					// iMin is a multiple of y (every fifth gap, e.g. 50, 100 for gap 10), indc is
					// set so the next row is also painted, giving a two-row line.
					if ((LorlaRel.RTL.__Global.Abs(iMin - zes) <= zDelta / 2) || indc) {
						if (indc) {
							rgbEdge.R = fclr.R ;
							rgbEdge.G = fclr.G ;
							rgbEdge.B = fclr.B ;
							rgbSolid = rgbEdge ;
							indc = !indc ;
						} else {
							if ((LorlaRel.RTL.__Global.TruncS (iMin * tmpIsolineCoeff) % y) == 0) indc = true ;
							rgbEdge.R = fclr.R ;
							rgbEdge.G = fclr.G ;
							rgbEdge.B = fclr.B ;
							rgbSolid = rgbEdge ;
							iMin += isolineGap ;
						}
					}
					
					// With isolines on, the bottom row takes the edge colour from the packed RGB
					// in aFU.
					if (ai == 0) {
						rgbEdge.R = (byte)((aFU & 0xff0000) >> 16) ;
						rgbEdge.G = (byte)((aFU & 0x00ff00) >> 8) ;
						rgbEdge.B = (byte)( aFU & 0x0000ff) ;
						rgbSolid = rgbEdge ;
					}
				}
				
				for (y = 0 ; y <= 3 ; ++y) {
					colr = DRAROVEL_Color.FromARGB(bAlpha, rgbEdge.R, rgbEdge.G, rgbEdge.B) ;
					bits[((255 - ai) * 16) + y] = (int)colr.ARGB ;
				}
				for (y = 4 ; y <= 15 ; ++y) {
					colr = DRAROVEL_Color.FromARGB(bAlpha, rgbSolid.R, rgbSolid.G, rgbSolid.B) ;
					bits[(255 - ai) * 16 + y] = (int)colr.ARGB ;
				}
				
				zes += zDelta ;
				zee -= zDelta ;
			}
			arBitmap_w.UnlockPixels() ;
			
			// The previous texture is released before it is replaced, so only one wall texture is
			// held.
			if (vFm != null) {
				object tmpPointer = vFm;
				LorlaRel.RTL.__Global.ReleaseInterface(ref tmpPointer);
				vFm = (SharpDX.Direct3D9.Texture)tmpPointer;
			}
			vFm = __Global.CreateTextureFromBitmap(this.NFd, arBitmap_w);
		}
		
		/// <summary>
		/// Builds the world, view and projection matrices. They are sent to the device only when
		/// captureScreen is off, and the result is 1 only when setting the projection throws.
		/// </summary>
		protected internal override int transformSetting() {
			int res              ;
			float hw             ;
			float zNear, zFar    ;
			double maxclip       ;
			
			res = 0 ;
			
			SharpDX.Matrix mRotZ, mScale, mTrans, mTrans2 ;

			// spinY, spinX and spinZ are passed in that order as the rotation angles.
			__Global.MatrixRotationYawPitchRoll(out mRotZ,
				(float)LorlaRel.RTL.__Global.DegToRad(spinY),
				(float)LorlaRel.RTL.__Global.DegToRad(spinX),
				(float)LorlaRel.RTL.__Global.DegToRad(spinZ)) ;
			  
			__Global.MatrixScaling(out mScale, 1, 1, 1);

			// Older path: the world matrix is scale x (translation x rotation), with the
			// translation taken from dTurn and dFly and a Z shift only when zEyeTo is nonzero.
			if (!newTransform) {
				if (zEyeTo == 0) {
					__Global.MatrixTranslation(out mTrans,
						(float)dTurn,
						(float)dFly,
						0);
				} else {
					__Global.MatrixTranslation(out mTrans,
						(float)dTurn,
						(float)dFly,
						(float)-(zEyeTo + zOffset)   )  ;
				}
				__Global.MatrixMultiply(out mTrans2, mTrans,   mRotZ)     ;
				__Global.MatrixMultiply(out zFx,     mScale,   mTrans2)   ;
			} else {
				// Newer path: translating by the negated eye point, rotating and translating back
				// makes the rotation turn about the eye position.
				__Global.MatrixTranslation(out mTrans,
					-eyeX,
					eyeY,
					(float)-(zEyeTo + zOffset));
					
				__Global.MatrixMultiply(out mTrans2, mTrans, mRotZ);
				if (zEyeTo == 0) {
					__Global.MatrixTranslation(out mTrans,
						eyeX,
						-eyeY,
						0);
				} else {
					__Global.MatrixTranslation(out mTrans,
						eyeX,
						-eyeY,
						(float)(zEyeTo - zOffset));
				}
				__Global.MatrixMultiply(out zFx, mTrans2, mTrans);
				__Global.MatrixMultiply(out zFx, zFx, mScale);
			}
			
			const float KTinySingle = (float) 1e-05;
			// A zero X translation in the world matrix is nudged to 1e-05 so it is never exactly
			// 0.
			if (zFx.M41 == 0f) zFx.M41 = KTinySingle ;
			
			if (!captureScreen)
				NFd.SetTransform(SharpDX.Direct3D9.TransformState.World, zFx);
			
			// The view looks from eyeAt to eyeTo with +Z as the up direction.
			__Global.MatrixLookAt(out UFM,
				eyeAt,
				eyeTo,
				__Global.MakeVector3((float)0.0f, (float)0.0f, (float)1.0f))  ;

			if (!captureScreen)
				NFd.SetTransform(SharpDX.Direct3D9.TransformState.View,  UFM) ;
			
			SharpDX.Direct3D9.Surface surf                ;
			// The back buffer is read only for its size and released right away; its dimensions
			// give the aspect ratio unless the window has just been resized.
			LorlaRel.RTL.SharpDX.IDirect3DDevice9Extender.GetBackBuffer(NFd, 0, 0, 0, out surf);
			SharpDX.Direct3D9.SurfaceDescription surfDesc = surf.Description ;
			object tmpSurface = surf ;
			LorlaRel.RTL.__Global.ReleaseInterface(ref tmpSurface) ;
			surf = (SharpDX.Direct3D9.Surface)tmpSurface ;

			if (windowSizeChanged) {
				hw = (float)(1.0 * windowWidth / windowHeight) ;
			} else {
				hw = (float)(1.0 * surfDesc.Width / surfDesc.Height) ;
			}
			
			// The far plane is at least 2000 and otherwise 500 past dRadius, e.g. 3000 gives 3500.
			// A radius under 2.51 moves the near plane in to 0.05.
			if (dRadius < 1500) {
				maxclip = 2000 ;
			} else {
			    maxclip = dRadius + 500 ;
			}

			if ( dRadius < 2.5100000000000000e+000) {
				zNear = (float) 0.05 ;
			} else {
				zNear = (float) 1;
			}
			zFar = (float)(maxclip);
			if (!captureScreen) {
				__Global.MatrixPerspectiveFov(out DFB,
					(float)LorlaRel.RTL.__Global.DegToRad(cameraViewAngle),
					hw,
					zNear,
					zFar);
				try {
					NFd.SetTransform(SharpDX.Direct3D9.TransformState.Projection,
									 DFB);
					res = 0;
				} catch (Exception) {
					res = 1;
				}
			}
			return res ;
		}
		
		/// <summary>
		/// Draws a 256 x 256 base-plane tile with a temporary renderer of the viewer's renderer
		/// type and uploads it as vFI. The background colour fills the tile column by column, and
		/// the grid colour draws one-pixel lines along the top and left edges only. Both colours
		/// share one alpha taken from the base plane's transparency.
		/// </summary>
		protected internal override void makeBasementTex() {
			DRAROVEL_Bitmap       oBitmap  ;
			DRAROVEL_RendererContext norCnv   ;
			DRAROVEL_RendererAbstract TmpRender ;
			byte ar, ag, ab    ;
			byte aAlpha        ;
			int x              ;
			object tmpObject   ;

			TmpRender = (oGIS.ViewerParent.ControlRenderer() as DRAROVEL_RendererAbstract).CreateInstance();
			try {
				oBitmap         = null ;
				norCnv          = null ;
				norCnv          = new DRAROVEL_RendererContext() ;
				try {
					oBitmap     = new DRAROVEL_Bitmap(256, 256) ;
					norCnv.AssignBaseMap(oBitmap.NativeBitmap, false);
					// The context has no viewer or parent and covers exactly the bitmap, at the
					// viewer's PPI and font scale.
					TmpRender.CreateContext( (IGIS_ViewerParent)null, (IGIS_Viewer)null, norCnv, LorlaRel.RTL.__Global.Point(0, 0), (int)LorlaRel.RTL.__Global.RoundS(oBitmap.Width), (int)LorlaRel.RTL.__Global.RoundS(oBitmap.Height), oGIS.PPI, oGIS.FontScale ) ;
					TmpRender.BeforeDraw();
					aAlpha = (byte)LorlaRel.RTL.__Global.TruncS(basePlane.Transparency / 100d * 255d) ;
					ar = basePlane.BackgroundColor.R ;
					ag = basePlane.BackgroundColor.G ;
					ab = basePlane.BackgroundColor.B ;
					TmpRender.CanvasPen.Color = DRAROVEL_Color.FromARGB(aAlpha, ar, ag, ab) ;
					for (x = 0 ; x <= 255 ; ++x) {
						TmpRender.CanvasDrawLine(x, 0, x, 255);
					}
					ar = basePlane.GridColor.R ;
					ag = basePlane.GridColor.G ;
					ab = basePlane.GridColor.B ;
					TmpRender.CanvasPen.Color = DRAROVEL_Color.FromARGB(aAlpha, ar, ag, ab) ;
					TmpRender.CanvasDrawLine( 0, 0, 255, 0 ) ;
					TmpRender.CanvasDrawLine( 0, 0, 0, 255 ) ;
					TmpRender.AfterDraw();
					TmpRender.ReleaseContext();

					// The old base texture is released before the new one replaces it.
					if (vFI != null) {
						object tmpPointer = vFI;
						LorlaRel.RTL.__Global.ReleaseInterface(ref tmpPointer);
						vFI = (SharpDX.Direct3D9.Texture)tmpPointer;
					}
					vFI = __Global.CreateTextureFromBitmap(NFd, oBitmap);
				}
				finally {
					// The bitmap and context are freed even when drawing throws; the outer finally
					// frees the temporary renderer afterwards.
					tmpObject = oBitmap ;
					LorlaRel.RTL.__Global.FreeObject( ref tmpObject ) ;
					oBitmap = (DRAROVEL_Bitmap)tmpObject ;
					tmpObject = norCnv ;
					LorlaRel.RTL.__Global.FreeObject( ref tmpObject ) ;
					norCnv = (DRAROVEL_RendererContext)tmpObject ;
				}
			}
			finally {
				tmpObject = TmpRender ;
				LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
				TmpRender = (DRAROVEL_RendererAbstract)tmpObject ;
			}
		}
	}
}
