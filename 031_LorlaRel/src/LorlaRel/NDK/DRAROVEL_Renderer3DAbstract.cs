/*
 * Abstract base for a 3D terrain and vector renderer. It holds the state shared by every concrete
 * renderer: camera, DEM grid, triangle buffers, extents, height scaling, and the cut and ignore
 * thresholds. Subclasses implement the abstract drawing, buffer and printing steps declared here.
 * The concrete helpers clamp the level-of-detail scales, size the vertex buffer, and convert
 * between map coordinates and scene space. They also turn reference modes into an eye height and
 * sample DEM heights. Reference handling runs setReferencePoint, then setReferenceParams or
 * setPointOnDEM; setPointOnDEM brackets its work between traceReferenceLevel(true) and
 * traceReferenceLevel(false).
 */
using System;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// DRAROVEL_Renderer3DAbstract
	/// </summary>
	public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
	{
		#region definition

		#region PRIVATE

		/// <summary>
		/// Kept in the range 0.5 to 2.0 by SetDetailScale, which writes the same value to
		/// detailCoeff.
		/// </summary>
		internal double         DetailScale;
		internal double         RoughScale ;
		internal double         VectorScale;

		/// <summary>
		/// Mirror of vertexBufferSize, written only by SetDemCacheSize and exposed through
		/// GetDemBufferSize.
		/// </summary>
		internal int            DemBufferSize;

		/// <summary>
		/// Switched off at the start of each OnRedrawTimer call, and freed in doDestroy.
		/// </summary>
		internal DRAROVEL_Timer             RedrawTimer;
		/// <summary>
		/// Set first thing in doDestroy; a timer callback that arrives afterwards returns at once
		/// instead of repainting a renderer being torn down.
		/// </summary>
		internal bool                   IsDisposing;

		internal EventHandler           RedrawRequested;

		internal double         ViewXMin;
		internal double         SpinStepX;
		internal double         SpinStepY;
		internal double         SpinStepZ;
		internal bool           UseShadows;
		internal bool           UseAmbientLight;
		internal double         HeightScale;
		internal double         MinHeight;
		internal double         MaxHeight;
		internal double         CutOffset;
		internal double         ReferenceOffset;
		internal bool           UseDemCache;
		internal bool           UseWallTexture;
		internal int            WallTileCount;
		internal int            TileRowCount;
		internal int            TileColumnCount;
		internal int            DemMarginSize;
		internal bool           UseBasementTexture;
		internal double         BasementHeight;
		internal bool           UseSkyBox;
		internal double         InitialLevel;
		internal double         CollectedZMin;
		internal double         CollectedZMax;
		internal int            GroundTileCount;
		internal int            BasementTileCount;

		internal DRAROVEL_3DGroundType      GroundType;
		internal DRAROVEL_3DBasementType    BasementType;

		internal double         ShadowOffset;
		internal double         ShadowScale;
		internal bool           UseFlatShading;

		#endregion


		#region PROTECTED

		/// <summary>
		/// checkCSWGS reads the coordinate system from this viewer, so it must be set before that
		/// check runs.
		/// </summary>
		protected internal IGIS_Viewer           oGIS                  ;
		protected internal IGIS_Viewer3D        oViewer               ;

		/// <summary>
		/// Held as a plain object and released through FreeObject in doDestroy, like
		/// oTextureHelper.
		/// </summary>
		protected internal object               oPolyRoof             ;
		protected internal object               oTextureHelper              ;


		protected internal DRAROVEL_Viewer3DMode    viewerMode            ;

		protected internal bool                 reRenderCall          ;

		/// <summary>
		/// DEM heights read by zValue as arGrid_r[row][col]; zValue clamps both indices to
		/// 0..demFrameSize-1, so the grid needs at least demFrameSize rows of demFrameSize values
		/// each.
		/// </summary>
		protected internal float[][]            arGrid_r              ;
		protected internal float[][]            arGrid_w              ;
		protected internal DRAROVEL_Bitmap          arBitmap_w            ;

		/// <summary>
		/// Number of DEM samples per grid side. xValue, yValue and tuValue divide by demFrameSize -
		/// 1, so a usable grid has at least two samples per side.
		/// </summary>
		protected internal int demFrameSize         ;
		protected internal int imgFrameSize         ;
		protected internal int vertexBufferSize     ;
		/// <summary>
		/// Sentinel height returned by zValue for no-data cells and by traceReferenceLevel outside
		/// the grid; traceReferenceLevel compares against it to detect a missing height.
		/// </summary>
		protected internal float defaultZ           ;

		protected internal bool lightSwitch;

		protected internal int lockReadingData      ;

		protected internal DRAROVEL_Point3D cameraPosition      ;
		protected internal DRAROVEL_Point3D cameraRotation      ;
		protected internal double cameraFocus               ;
		protected internal double cameraViewAngle           ;
		protected internal double cameraHalfViewAngle       ;
		protected internal DRAROVEL_Point3D cameraPositionEx    ;
		protected internal DRAROVEL_Point sunPosition			;

		protected internal float  shadowsLevel              ;

		protected internal DRAROVEL_Renderer3DColorTriangleListBuffer vTLBufCR   ;
		protected internal DRAROVEL_Renderer3DColorTriangleListBuffer vTLBufCW   ;
		protected internal DRAROVEL_Renderer3DTextureTriangleListBuffer vTLBufTR ;
		protected internal DRAROVEL_Renderer3DTextureTriangleListBuffer vTLBufTW ;
		protected internal DRAROVEL_Renderer3DDemTriangleListBuffer wTLBufT      ;
		protected internal DRAROVEL_Renderer3DPointBuffer wPBuf                  ;
		protected internal DRAROVEL_Renderer3DPointListBuffer wPLBuf             ;
		protected internal DRAROVEL_Renderer3DColorTriangleListBuffer tinBufC    ;
		protected internal DRAROVEL_Renderer3DDemTriangleListBuffer tinBufT      ;	
		protected internal DRAROVEL_Renderer3DColorTriangleListBuffer mpatchBufC ;
		protected internal DRAROVEL_Renderer3DTextureTriangleListBuffer mpatchBufT;	
		protected internal DRAROVEL_Renderer3DSelectionInfo[] arBufSelInfo       ;
		protected internal int bufSelInfoCounter                             ;	

		protected internal int meshDemDetailIndex    ;
		protected internal int meshDemTilesCounter   ;	
		protected internal int meshWallTilesCounter  ;
		protected internal int meshTinTilesCounterC  ;
		protected internal int meshTinTilesCounterT  ;
		protected internal int meshMPatchTilesCounterC;
		protected internal int meshMPatchTilesCounterT;
		protected internal int mpatchSubsetCounter    ;
		protected internal int meshVectTilesCounterCR ;  
		protected internal int meshVectTilesCounterCW ;  
		protected internal int meshVectTilesCounterTR ;  
		protected internal int meshVectTilesCounterTW ;  
		protected internal int meshLineTilesCounter   ;
		protected internal int meshPointTilesCounter  ;

		protected internal float[][] arVectPolyRoofC         ;
		protected internal int arVectPolyRoofCounterC        ;
		protected internal float[][] arVectPolyRoofT         ;
		protected internal int arVectPolyRoofCounterT        ;

		protected internal DRAROVEL_Renderer3DVectorTileInfo[] meshLineTiles;	
		protected internal DRAROVEL_Renderer3DVectorTileInfo[] meshPointTiles;

		protected internal int curMeshSubset;	
		protected internal int lastMeshSubsetR;	
		protected internal int lastMeshSubsetW;

		protected internal DRAROVEL_Renderer3DTrackingLayerInfo[] arVectorTilesInfo;																																		
		protected internal int  vectorTilesInfoCounter;

		protected internal DRAROVEL_Renderer3DMeshTransparencyInfo transpInfo;

		protected internal bool demMeshExists       ;	

		protected internal bool firstScene          ;
		protected internal bool firstRowFound       ;

		protected internal double lastRadius       ;
		protected internal double lastTurn         ;
		protected internal double lastFly          ;
		protected internal double lastScaleZ       ;
		protected internal bool bMustReRender       ;

		protected internal double dRadius          ;
		protected internal double dTurn            ;
		protected internal double FlyAngle         ;
		protected internal double initRadius       ;
		protected internal double initTurn         ;
		protected internal double initFly          ;

		protected internal double zFactor          ;
		protected internal double mFactor          ;

		protected internal double spinX            ;
		protected internal double spinY            ;
		protected internal double spinZ            ;

		protected internal double cspinX           ;

		protected internal bool bLightVector       ;

		protected internal DRAROVEL_Shape currentSHP   ;
		protected internal DRAROVEL_LayerVector currentVL 	;
		protected internal DRAROVEL_LayerPixel currentML 	;
		protected internal int renderer3D          ;

		protected internal string errorMsg 		;

		protected internal bool bVectorSimplification	;
		protected internal int iVectorSmartSize   ;

		protected internal long timeStart 			;
		protected internal long timeEnd 			;

		protected internal int generalLock ;

		protected internal bool inPaint;
		protected internal bool inPaint1;
		/// <summary>
		/// Chosen by SetDemCacheSize, which overrides the requested value with Medium when both DEM
		/// and image are disabled.
		/// </summary>
		protected internal DRAROVEL_Viewer3DDemCacheSize  enDemCachedSize   ;
		protected internal bool advNavigation       ;
		protected internal bool orthoMode           ;
		protected internal bool dispMode            ;
		protected internal bool labelMode           ;
		protected internal bool labelModeEx         ;
		protected internal bool preciseSwitch           ;

		protected internal bool vectorEdges         ;

		protected internal bool bArrow              ;
		protected internal bool bPartialUpdate      ;
		protected internal bool bTrace              ;

		protected internal bool noDem               ;
		protected internal bool noImg               ;
		protected internal bool noRoof              ;
		protected internal bool noWall              ;
		protected internal bool bFastMode           ;
		protected internal bool bIgnoreEllipsoidHeight;
		protected internal bool newTransform        ;
		protected internal bool changeRotPoint      ;

		protected internal bool tinBmp              ;	
		protected internal bool arBmp               ;	
		protected internal bool ouBmp               ;

		protected internal double zDEMNormCoeff     ;		
		/// <summary>
		/// Multiplier applied to every height in zValue, setReferenceParams and getReferenceLevel,
		/// after zLevel is subtracted and before division by zUnit.
		/// </summary>
		protected internal double zScaleFactor      ;

		protected internal double gisCSzUnit        ;

		protected internal int windowWidth          ;
		protected internal int windowHeight         ;
		protected internal int oldwindowWidth       ;
		protected internal int oldwindowHeight      ;
		protected internal double wndXSize          ;

		/// <summary>
		/// Height treated as scene zero: it is subtracted from real heights before scaling and
		/// added back in getReferenceLevel.
		/// </summary>
		protected internal double zLevel            ;	
		protected internal double zLevelMin         ;
		protected internal double zLevelMax         ;
		protected internal double zUnit             ;	

		/// <summary>
		/// Window height divided by width, set by SetDemCacheSize; 1080 over 1920 gives 0.5625.
		/// </summary>
		protected internal double scrRatio          ;
		protected internal double adjustRatio;
		protected internal double grdRatio          ;
		protected internal double noDataValue       ;

		/// <summary>
		/// Half-width of the scene along X; mapToD3D maps gridsExt X onto -baseSize..baseSize and Y
		/// onto -baseSize*grdRatio..baseSize*grdRatio.
		/// </summary>
		protected internal double baseSize          ;	

		protected internal DRAROVEL_Extent gridsExt     ;
		protected internal DRAROVEL_Extent3D rangeExtent  ;
		protected internal DRAROVEL_Extent detailExtent  ;
		protected internal DRAROVEL_Extent roughExtent   ;
		protected internal DRAROVEL_Extent vectExtent    ;
		protected internal DRAROVEL_Extent cutVectExtentV    ;
		protected internal DRAROVEL_Extent cutVectExtentL    ;

		/// <summary>
		/// Map extent that traceReferenceLevel maps onto the demFrameSize grid to find the cell
		/// under the origin point.
		/// </summary>
		protected internal DRAROVEL_Extent traceExtent   ;

		protected internal DRAROVEL_Extent exExtent   ;

		protected internal DRAROVEL_Extent normExt       ;	

		protected internal DRAROVEL_Extent scrExtent     ;
		protected internal DRAROVEL_Extent mapExtent     ;

		protected internal DRAROVEL_Color edgesColor;		

		protected internal global::SharpDX.Vector3 basicEyeAt;
		protected internal global::SharpDX.Vector3 basicEyeTo;
		protected internal global::SharpDX.Vector3 eyeAt     ;
		protected internal global::SharpDX.Vector3 eyeTo     ;
		protected internal float eyeX        ;	
		protected internal float eyeY        ;	
		/// <summary>
		/// Eye target height in scene units. The AboveZero and Default reference modes recompute
		/// it, and traceReferenceLevel overwrites it with a sampled DEM height.
		/// </summary>
		protected internal double ZEyeTarget ;	
		/// <summary>
		/// Extra scene-unit height used only in AboveDem mode (offset divided by zUnit); the other
		/// modes reset it to 0.
		/// </summary>
		protected internal double zOffset    ;

		protected internal DRAROVEL_Viewer3DReferenceMode referencePointMode;		
		protected internal double referencePointOffset;
		protected internal DRAROVEL_Viewer3DReferenceLevelMode referenceMode;		
		protected internal DRAROVEL_Viewer3DViewRestriction viewRestriction;

		protected internal int curVLSize                         ;
		protected internal int curVLListSize                     ;
		protected internal DRAROVEL_Renderer3DVectorLayerInfo[] curVL;	
		protected internal int[] curVLlist;	
		protected internal int curDemSize                        ;
		protected internal DRAROVEL_Renderer3DDemLayerInfo[] curDem  ;	
		protected internal DRAROVEL_Renderer3DDemLayerInfo[] curMesh ;	
		protected internal int curMeshSize                       ;
		protected internal int curTEX                            ;

		protected internal double xDemSize                         ;		
		protected internal double yDemSize                         ;
		protected internal double nxDemSize                        ;		
		protected internal double nyDemSize                        ;

		protected internal double zMin;

		protected internal bool bDefaultIgnoreCut;
		/// <summary>
		/// Thresholds read by zValue. sglIgnoreAbove and sglIgnoreBelow are returned unchanged as
		/// scene heights; cut heights are scaled like normal heights.
		/// </summary>
		protected internal double dIgnoreAbove;
		protected internal float sglIgnoreAbove;
		protected internal double dIgnoreBelow;
		protected internal float sglIgnoreBelow;
		protected internal double dCutAbove;
		protected internal double dCutBelow;
		protected internal float sglCutBelow;

		protected internal DRAROVEL_Point3D mousePos3D;		
		protected internal System.Drawing.Point lastMouseDownPos;

		protected internal DRAROVEL_Viewer3DDemWall      demWall            ;	

		protected internal bool imageTexture;		

		protected internal double isolineGap;				
		protected internal DRAROVEL_Color isolineColor;				
		protected internal DRAROVEL_Color solidWallColor   ;
		protected internal DRAROVEL_Viewer3DFlood flood;

		protected internal DRAROVEL_Viewer3DBasePlane basePlane;

		protected internal uint demTransparency;
		protected internal uint curDemTransp;

		protected internal DRAROVEL_Viewer3DTransparencyPriority transpPrior;

		protected internal double roughCoeff;
		protected internal double detailCoeff;
		protected internal double vectorCoeff;
		protected internal int lod;
		protected internal int lodStep;

		protected internal int iFps;

		protected internal bool mustAdjust;
		protected internal bool texDir;
		protected internal bool texMode;		
		protected internal bool captureScreen;

		protected internal DRAROVEL_ShapeType srcShpType;

		protected internal double currentVLnz        ;
		protected internal double currentVLnm        ;
		protected internal double currentVLzmi       ;
		protected internal double currentVLmmi       ;

		protected internal int subsetTexMP;

		protected internal System.Drawing.Rectangle detWnd;

		protected internal int shpNo;

		protected internal DRAROVEL_Bitmap curTxt      ;		

		protected internal double pixSize          ;
		protected internal double projFactor	   ;	
		protected internal double projMFactor	   ;	

		protected internal uint edColor            ;
		protected internal bool shpIsTin           ;
		protected internal bool falseMultiPatch;

		protected internal double markerLgth;

		protected internal double xMin1,xMax1,yMin1,yMax1;
		protected internal double xMin,xMax,yMin,yMax;

		protected internal bool windowSizeChanged;

		protected internal int printBmpPPI;
		protected internal int printBmpImgSize;
		protected internal System.Drawing.Point printBmpOutSize;

		protected internal bool wasTimer;
		protected internal bool optionSelected;

		#endregion
		#endregion

		#region "3D basic methods"

		#region "Basic 3D method declaration"

		/// <summary>
		/// Hooks supplied by each concrete renderer; the helpers below call only freeMeshStore
		/// directly.
		/// </summary>
		protected internal abstract void prepareVertexBuffersToDraw();
		protected internal abstract void prepareLabelTexture(System.Drawing.Point _org, DRAROVEL_Shape _shp, object _shp_lt);

		protected internal abstract void freeMeshStore();
		protected internal abstract void scaleMeshTilesZ(double _value);
		protected internal abstract void scaleMeshTilesM(double _value);

		protected internal abstract float tvValue(int _row);
		protected internal abstract float reverseValue(float _value);
		protected internal abstract void setAmbientLightColor(int _val);
		protected internal abstract void makeWallTexture();
		protected internal abstract void makeBasementTex();

		protected internal abstract  void makeSkyBoxTex();

		protected internal abstract void releaseDataVB();

		protected internal abstract void reInit3D();
		protected internal abstract void adjustTransformSetting(bool _value);

		protected internal abstract int transformSetting();
		protected internal abstract void markSelShape(DRAROVEL_Layer _layer, int _shpid, int _part, DRAROVEL_Color _color, bool _mode, bool _update);

		protected internal abstract int restore3DEnvironment();
		protected internal abstract void lightOn();
		protected internal abstract void lightOff();
		protected internal abstract int setD3D_Data();

		protected internal abstract void drawBasement();

		protected internal abstract void drawSkyBox();

		protected internal abstract DRAROVEL_Point screenTo3D(System.Drawing.Point _pt);
		protected internal abstract System.Drawing.Point mapToScreen2(DRAROVEL_Point _ptg, double _z);

		protected internal abstract  global::SharpDX.Vector3 triangleNormal(global::SharpDX.Vector3 _v0, global::SharpDX.Vector3 _v1, global::SharpDX.Vector3 _v2);

		protected internal abstract void detailTexture(ref DRAROVEL_Renderer3DTextureVertex[] _pardata, int _k, int _kk, int _jj);
		protected internal abstract int addDemMeshTile(ref DRAROVEL_Renderer3DTextureVertex[] _pardata, int _first, int _tri);

		protected internal abstract int addWallMeshTile(int _tri);
		protected internal abstract void addToVTLBufT(bool _part, ref DRAROVEL_Renderer3DTextureTriangleListBuffer _buf, DRAROVEL_Renderer3DTextureVertex _ptg1, DRAROVEL_Renderer3DTextureVertex _ptg2, DRAROVEL_Renderer3DTextureVertex _ptg3);
		protected internal abstract int saveWTLBufT();
		protected internal abstract int saveMPatchBufC();

		protected internal abstract int addTinMeshTileC(int _tri);
		protected internal abstract int addTinMeshTileT(int _tri);

		protected internal abstract int getDemBufSize(int _row);
		protected internal abstract int getWallBufSize(int _row);

		protected internal abstract void blitToWindow();
		protected internal abstract void clearScreen();

		protected internal abstract int draw3DVector();

		protected internal abstract int doRender(uint _rows, bool _detail);

		protected internal abstract int northArrow(bool _value);

		protected internal abstract void drawLabels();
		protected internal abstract void blendOn();
		protected internal abstract void blendOff();
		protected internal abstract int drawVectorTexture(object _shp, bool _part, DRAROVEL_Renderer3DColorVertex[] _data, int _prim, int _num, double _len);
		protected internal abstract int saveVTLBufC(bool _part, ref DRAROVEL_Renderer3DColorTriangleListBuffer _buf);

		protected internal abstract void setPolyRoofN(ref  DRAROVEL_Renderer3DColorVertex _ver1, ref DRAROVEL_Renderer3DColorVertex _ver2, ref DRAROVEL_Renderer3DColorVertex _ver3, bool _wind);

		protected internal abstract System.Drawing.Point getWindowSize();
		protected internal abstract void reset3DEnvironment();

		protected internal abstract uint getTimeTic();

		protected internal abstract int pdataVB_Unlock(ref global::SharpDX.DataStream _strm, ref DRAROVEL_Renderer3DTextureVertex[] _data);
		protected internal abstract int cdataVB_Unlock(ref global::SharpDX.DataStream _strm, ref DRAROVEL_Renderer3DColorVertex[] _data);

		protected internal abstract int pdataVB_Lock(ref global::SharpDX.DataStream _strm);
		protected internal abstract int cdataVB_Lock(ref global::SharpDX.DataStream _strm);

		public abstract bool Init3D();
		public abstract int Draw();
		public abstract void SetSunPosition(DRAROVEL_Point _value);
		public abstract bool Select3DObject(System.Drawing.Point _pt, int _prec, ref DRAROVEL_LayerAbstract _layer, ref DRAROVEL_Point3D _ptg, ref DRAROVEL_ShapeAbstract _shp, ref int _part, bool _mode);
		public abstract DRAROVEL_Color GetUniverseColor();
		public abstract void SetUniverseColor(DRAROVEL_Color _value);
		public abstract DRAROVEL_Point ScreenToMap(System.Drawing.Point _pt);
		public abstract bool RayIntersectDem(DRAROVEL_Point3D _orig, DRAROVEL_Point3D _dir, out DRAROVEL_Point3D _ptg);

		public abstract void PrintBmp(System.Drawing.Rectangle _rect, DRAROVEL_Bitmap _bmp);
		public abstract System.Drawing.Point PrintBegin(int _width, int _height);
		public abstract void PrintTile(DRAROVEL_Bitmap _bmp, int _offsetx, int _offsety);
		public abstract void PrintEnd();
		#endregion

		#endregion
	
		#region Properties

		internal double GetDetailScale() {
			return DetailScale;
		}

		/// <summary>
		/// Clamps the request to 0.5..2.0, so 3.0 becomes 2.0 and 0.1 becomes 0.5. Because
		/// SetDemCacheSize reads detailCoeff for Window sizing, call this before SetDemCacheSize
		/// for the new scale to take effect.
		/// </summary>
		internal void SetDetailScale(double _value) {
			double val = _value;

			if (val < 0.5)
				val = 0.5;
			if (val > 2.0)
				val = 2.0;

			DetailScale = val;
			detailCoeff = val;
		}

		internal double GetRoughScale() {
			return RoughScale;
		}

		/// <summary>
		/// Raises values below 1.0 to 1.0 and leaves larger values unbounded; 0.3 becomes 1.0 and
		/// 4.0 stays 4.0.
		/// </summary>
		internal void SetRoughScale(double _value) {
			double val = _value;

			if (val < 1.0)
				val = 1.0;

			RoughScale = val;
			roughCoeff = val;
		}

		internal double GetVectorScale() {
			return VectorScale;
		}

		/// <summary>
		/// Same lower bound of 1.0 as the rough scale, stored in both VectorScale and vectorCoeff.
		/// </summary>
		internal void SetVectorScale(double _value) {
			double val = _value;

			if (val < 1.0)
				val = 1.0;

			VectorScale = val;
			vectorCoeff = val;
		}

		internal bool GetVectorSimplification() {
			return bVectorSimplification;
		}

		internal void SetVectorSimplification(bool _value) {
			bVectorSimplification = _value;
		}


		internal int GetVectorSmartSize() {
			return iVectorSmartSize;
		}

		/// <summary>
		/// Negative sizes are raised to 0, so -5 is stored as 0.
		/// </summary>
		internal void SetVectorSmartSize(int _value) {
			int val = _value;

			if (val < 0)
				val = 0;

			iVectorSmartSize = val;
		}

		internal int GetDemBufferSize() {
			return DemBufferSize;
		}

		internal DRAROVEL_Viewer3DDemCacheSize GetDemCacheSize() {
			return enDemCachedSize;
		}

		/// <summary>
		/// Works out vertexBufferSize from the cache mode. Medium gives 512. Window gives the
		/// larger window side times detailCoeff, passed through TruncS and capped at 2048:
		/// 1920x1080 with detailCoeff 1.5 gives 2880, capped to 2048, while detailCoeff 0.5 gives
		/// 960. Other modes keep the previous buffer size.
		/// </summary>
		internal void SetDemCacheSize(DRAROVEL_Viewer3DDemCacheSize _value) {
			enDemCachedSize = _value;

			// medium cache setting when both DEM and image are disabled
			if (noDem && noImg) {
				enDemCachedSize = DRAROVEL_Viewer3DDemCacheSize.Medium;
				vertexBufferSize = 512;
			}
			else {
				if (enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.Medium)
					vertexBufferSize = 512;
				else if (enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.Window) {
					vertexBufferSize = (int)LorlaRel.RTL.__Global.TruncS(detailCoeff * LorlaRel.RTL.__Global.Max(windowWidth, windowHeight));

					if (vertexBufferSize > 2048)
						vertexBufferSize = 2048;
				}
			}

			DemBufferSize = vertexBufferSize;
			imgFrameSize = LorlaRel.RTL.__Global.Max(windowWidth, windowHeight) ;

			// Double division, so a zero window width gives Infinity or NaN instead of throwing.
			scrRatio = 1d * windowHeight / windowWidth;
			adjustRatio = scrRatio;
		}


		internal bool IsPaintPending() {
			bool result;

			// True while either paint flag is set, so callers can tell that a paint is still
			// running before they start another.
			result = (inPaint == true) || (inPaint1 == true);
			return result;
		}

		#endregion

		#region  "3D tools"

		/// <summary>
		/// Returns true only when the window size is unchanged, fast mode is on, and the scene has
		/// exactly one vector layer and no DEM. That layer's GetLastUid must also return 1. For
		/// example, curDemSize 0 and curVLSize 1 pass the count test; curDemSize 1 and curVLSize 1
		/// sum to 2 and return false.
		/// </summary>
		internal bool IsSingleFeatureFastMode()
		{
			bool result;
			DRAROVEL_LayerVector lv;

			result = false;

			if (windowSizeChanged)
				return result;

			if (this.curDemSize + this.curVLSize > 1)
				return result;

			if (!bFastMode)
				return result;

			if (curVLSize == 1) {
				lv = curVL[0].Lv;
				if (lv.GetLastUid() == 1) {
					result = true;
				}
			}

			return result;
		}
		/// <summary>
		/// Timer handler. It disables the timer so it won't run again until something enables it,
		/// then repaints. If checkReRender approves, it also calls UpdateWholeMap. It returns at
		/// once while disposing.
		/// </summary>
		internal void OnRedrawTimer(Object sender) {
			DRAROVEL_Renderer3DAbstract self = this;

			if (IsDisposing)
				return;

			if (RedrawTimer != null)
				RedrawTimer.Enabled = false;

			// With labelModeEx set, labelMode is switched on only for this repaint. Renderer type
			// 4 keeps it on and records wasTimer; other renderers switch it back off.
			if (labelModeEx) {
				labelMode = true;
				self.Repaint();

				if (renderer3D != 4)
					labelMode = false;
				else
					self.wasTimer = true;
			}
			else {
				self.Repaint();
			}

			if (!self.checkReRender())
				return;

			self.UpdateWholeMap();
			// Renderer type 4 marks wasTimer only when the whole map was updated, not when
			// checkReRender declined.
			if (renderer3D == 4) {
				self.wasTimer = true;
			}
		}

		/// <summary>
		/// Teardown order: set IsDisposing before anything else so late timer callbacks exit, stop
		/// and free the timer, release geometry, free the helper objects and the DirectX manager,
		/// then run the base teardown last.
		/// </summary>
		protected internal override void doDestroy()
		{
			IsDisposing = true;
			RedrawTimer.Enabled = false;

			// A ref argument must match its type exactly, so each field is copied to an object
			// local, passed to FreeObject by ref, and cast back; whatever FreeObject leaves in the
			// local ends up in the field.
			object obj = RedrawTimer;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			RedrawTimer = (DRAROVEL_Timer)obj;

			releaseGeometry();

			obj = oPolyRoof;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			oPolyRoof = (System.Object)obj;

			obj = oTextureHelper;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			oTextureHelper = (System.Object)obj;

			LorlaRel.RTL.SharpDX.__Global.FreeDirectXManager();

			base.doDestroy();
		}


		/// <summary>
		/// Calls the subclass's freeMeshStore first, then shrinks every triangle, point, subset,
		/// roof, transparency, grid and layer array to length zero. Array.Resize on a null array
		/// creates an empty one, so afterwards these arrays are empty rather than null. Subclasses
		/// can override it to free extra geometry.
		/// </summary>
		protected internal virtual void releaseGeometry()
		{
			freeMeshStore();
			
			System.Array.Resize(ref wTLBufT.TriLst, 0);					

			System.Array.Resize(ref vTLBufCR.TriLst, 0) ;			

			System.Array.Resize(ref vTLBufCW.TriLst, 0) ;			

			System.Array.Resize(ref vTLBufTR.TriLst, 0) ;			
			System.Array.Resize(ref vTLBufTR.Subset, 0) ;			

			System.Array.Resize(ref vTLBufTW.TriLst, 0) ;			
			System.Array.Resize(ref vTLBufTW.Subset, 0) ;			

			System.Array.Resize(ref tinBufT.TriLst, 0) ;
			System.Array.Resize(ref tinBufC.TriLst, 0) ;

			System.Array.Resize(ref mpatchBufC.TriLst, 0) ;	
			System.Array.Resize(ref mpatchBufT.TriLst, 0) ;			
			System.Array.Resize(ref mpatchBufT.Subset, 0) ;			

			System.Array.Resize(ref wPLBuf.PntLst, 0) ;

			System.Array.Resize(ref wPBuf.PntLst, 0) ;

			System.Array.Resize(ref arVectPolyRoofC, 0);

			System.Array.Resize(ref arVectPolyRoofT, 0);

			System.Array.Resize(ref transpInfo.TCT, 0);
			System.Array.Resize(ref transpInfo.TTT, 0);
			System.Array.Resize(ref transpInfo.MPC, 0);
			System.Array.Resize(ref transpInfo.MPT, 0);
			System.Array.Resize(ref transpInfo.PCTR, 0);
			System.Array.Resize(ref transpInfo.PCTW, 0);
			System.Array.Resize(ref transpInfo.PTTR, 0);
			System.Array.Resize(ref transpInfo.PTTW, 0);
			System.Array.Resize(ref transpInfo.LT, 0);
			System.Array.Resize(ref transpInfo.PT, 0);

			System.Array.Resize(ref arGrid_r, 0);
			System.Array.Resize(ref arGrid_w, 0);
			System.Array.Resize(ref curDem, 0);	
			System.Array.Resize(ref curMesh, 0);	

			System.Array.Resize(ref curVL, 0);
			System.Array.Resize(ref curVLlist, 0);

			// The write bitmap is freed through FreeObject only when present, unlike the arrays,
			// which are always resized.
			if (arBitmap_w != null) {
				object obj = arBitmap_w;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				arBitmap_w = (DRAROVEL_Bitmap)obj;
			}

		}

		/// <summary>
		/// Inverse of mapToD3D. Scene X from -baseSize..baseSize is shifted to 0..2*baseSize and
		/// scaled onto gridsExt. With baseSize 1 and X extent 100..300, scene X 0 gives 1*200/2 +
		/// 100 = 200. Z and M use the X scale factor (extent width over 2*baseSize), not the Y one.
		/// </summary>
		protected internal DRAROVEL_Point3D d3DToMap(DRAROVEL_Point3D _pnt) {
			DRAROVEL_Point3D d3Dtmp = new DRAROVEL_Point3D();
			double yBase;

			d3Dtmp.X = baseSize + _pnt.X;
			d3Dtmp.X = gridsExt.XMin + d3Dtmp.X * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
			// Y uses a half-height scaled by grdRatio, so a non-square grid keeps its aspect ratio
			// in scene space.
			yBase = baseSize * grdRatio;
			d3Dtmp.Y = yBase + _pnt.Y;
			d3Dtmp.Y = gridsExt.YMin + d3Dtmp.Y * (gridsExt.YMax - gridsExt.YMin) / (2 * yBase);
			d3Dtmp.Z = _pnt.Z * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
			d3Dtmp.M = _pnt.M * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
			return d3Dtmp;
		}

		/// <summary>
		/// Maps a map point into scene space, with X in -baseSize..baseSize and Y in
		/// -baseSize*grdRatio..baseSize*grdRatio. With baseSize 1 and X extent 100..300, X 200
		/// gives 2*100/200 - 1 = 0, and Z 50 gives 2*50/200 = 0.5. A zero-width extent makes the
		/// division give Infinity or NaN.
		/// </summary>
		protected internal DRAROVEL_Point3D mapToD3D(DRAROVEL_Point3D _pnt) {
			DRAROVEL_Point3D mapTo1 = new DRAROVEL_Point3D();
			double yBase;

			mapTo1.X = 2 * baseSize * (_pnt.X - gridsExt.XMin) / (gridsExt.XMax - gridsExt.XMin);
			mapTo1.X = -baseSize + mapTo1.X;
			yBase = baseSize * grdRatio;
			mapTo1.Y = 2 * yBase * (_pnt.Y - gridsExt.YMin) / (gridsExt.YMax - gridsExt.YMin);
			mapTo1.Y = -yBase + mapTo1.Y;
			mapTo1.Z = 2 * baseSize * _pnt.Z / (gridsExt.XMax - gridsExt.XMin);
			mapTo1.M = 2 * baseSize * _pnt.M / (gridsExt.XMax - gridsExt.XMin);
			return mapTo1;
		}

		/// <summary>
		/// Turns a reference mode into level parameters. The bound modes add the range limit to the
		/// offset: MinBoundAboveSeaLevel with offset 10 and ZMin 120 becomes AboveZero at 130.
		/// CurrentOnDEM samples the terrain instead, and modes not listed change nothing.
		/// </summary>
		protected internal void setReferencePoint(DRAROVEL_Viewer3DReferenceMode _mode, double _offset) {
			DRAROVEL_Renderer3DAbstract self = this;
			DRAROVEL_Viewer3DReferenceMode mode = _mode;

			switch (mode) {
				case DRAROVEL_Viewer3DReferenceMode.Default: {
						self.setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode.Default, _offset);
						break;
					}

				case DRAROVEL_Viewer3DReferenceMode.CurrentAboveSeaLevel: {
						self.setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode.AboveZero, _offset);
						break;
					}

				case DRAROVEL_Viewer3DReferenceMode.CurrentOnDEM: {
						self.setPointOnDEM(_offset);
						break;
					}

				case DRAROVEL_Viewer3DReferenceMode.MinBoundAboveSeaLevel: {
						self.setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode.AboveZero, _offset + rangeExtent.ZMin);
						break;
					}

				case DRAROVEL_Viewer3DReferenceMode.MaxBoundAboveSeaLevel: {
						self.setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode.AboveZero, _offset + rangeExtent.ZMax);
						break;
					}

				case DRAROVEL_Viewer3DReferenceMode.AboveDEM: {
						self.setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode.AboveDem, _offset);
						break;
					}

			}
		}

		/// <summary>
		/// Stores mode and offset, then sets the eye height. AboveZero gives ZEyeTarget =
		/// zScaleFactor*(offset - zLevel)/zUnit; with 2, 130, 100 and 10 that is 6. AboveDem keeps
		/// ZEyeTarget, puts the offset into zOffset and turns bTrace on. Default scales the offset
		/// without subtracting zLevel.
		/// </summary>
		protected internal void setReferenceParams(DRAROVEL_Viewer3DReferenceLevelMode _mode, double _offset) {
			referenceMode = _mode;
			ReferenceOffset = _offset;
			if (_mode == DRAROVEL_Viewer3DReferenceLevelMode.AboveZero) {
				zOffset = 0;
				ZEyeTarget = zScaleFactor * (_offset - zLevel) / zUnit;
				bTrace = false;
			}
			else if (_mode == DRAROVEL_Viewer3DReferenceLevelMode.AboveDem) {
				zOffset = _offset / zUnit;
				bTrace = true;
			}
			else {
				zOffset = 0;
				ZEyeTarget = zScaleFactor * ReferenceOffset / zUnit;
				bTrace = false;
			}
		}

		/// <summary>
		/// Records only mode and offset; ZEyeTarget is not recomputed until setReferenceParams
		/// runs, which setPointOnDEM does through traceReferenceLevel(false).
		/// </summary>
		protected internal void setReferenceLevel(double _value) {
			referenceMode = DRAROVEL_Viewer3DReferenceLevelMode.AboveZero;
			ReferenceOffset = _value;
		}


		/// <summary>
		/// Inverse of the AboveZero formula: (ZEyeTarget + zOffset)*zUnit/zScaleFactor + zLevel.
		/// With target 6, zOffset 0, zUnit 10, zScaleFactor 2 and zLevel 100 this returns 130. When
		/// zFactor is 0 it returns zLevel.
		/// </summary>
		protected internal double getReferenceLevel() {
			double result;
			if (zFactor != 0)
				result = (ZEyeTarget + zOffset) * zUnit / zScaleFactor + zLevel;
			else
				result = zLevel;
			return result;
		}

		/// <summary>
		/// First samples the DEM height under the origin into ZEyeTarget and reads it back as a
		/// real level. It then adds the offset and stores the result as an AboveZero level. The
		/// closing trace call applies that level through setReferenceParams. If the sampling
		/// returns early, the previous ZEyeTarget is used as the base.
		/// </summary>
		protected internal void setPointOnDEM(double _offset) {
			DRAROVEL_Renderer3DAbstract self = this;

			self.traceReferenceLevel(true);

			self.setReferenceLevel(self.getReferenceLevel() + _offset);

			self.traceReferenceLevel(false);
			bTrace = false;
		}

		/// <summary>
		/// With false, it reapplies the stored parameters unless the mode is AboveDem. With true,
		/// it finds the grid cell under the origin point and loads that cell's height into
		/// ZEyeTarget. It does nothing without a DEM or when the rough extent has zero width.
		/// </summary>
		protected internal void traceReferenceLevel(bool _value) {
			DRAROVEL_Renderer3DAbstract self = this;
			DRAROVEL_Extent ext;
			DRAROVEL_Point3D pos;
			double x, y, z;
			int col, row;

			if (!_value) {
				if (referenceMode != DRAROVEL_Viewer3DReferenceLevelMode.AboveDem)
					self.setReferenceParams(referenceMode, ReferenceOffset);
				return;
			}

			if (noDem)
				return;

			if (roughExtent.XMin == roughExtent.XMax)
				return;

			ext = traceExtent;
			pos = self.GetOriginPoint();

			// Both fractions are measured from the max edge. With demFrameSize 100 and X extent
			// 0..1000, pos.X 250 gives x 0.75 and col 100 - 75 = 25. With Y extent 0..1000, pos.Y
			// 900 gives y 0.1 and row 10, so row 0 lies on the YMax side.
			x = (ext.XMax - pos.X) / (ext.XMax - ext.XMin);
			y = (ext.YMax - pos.Y) / (ext.YMax - ext.YMin);

			col = demFrameSize - (int)LorlaRel.RTL.__Global.TruncS(x * demFrameSize);
			row = (int)LorlaRel.RTL.__Global.TruncS(y * demFrameSize);

			// Only cells 0..demFrameSize-2 are sampled; positions on the last row or column, or
			// outside the extent, count as missing height.
			if (row < 0 || row >= demFrameSize - 1 || col < 0 || col >= demFrameSize - 1) {
				z = defaultZ;
			}
			else {
				z = self.zValue(col, row);
			}

			// In AboveDem mode a missing height leaves the previous target in place; every other
			// mode takes the value, even defaultZ.
			if (z != defaultZ || referenceMode != DRAROVEL_Viewer3DReferenceLevelMode.AboveDem)
				ZEyeTarget = z;

			pos.Z = ZEyeTarget * zUnit + zLevel;
		}


		/// <summary>
		/// Linear spread of columns across xMin..xMax: column 0 gives xMin and column
		/// demFrameSize-1 gives xMax. With 0..990 and 100 samples, column 10 gives 100.
		/// </summary>
		protected internal double xValue(int _col) {
			double result;

			result = xMin + _col * (xMax - xMin) / (demFrameSize - 1);
			return result;
		}

		protected internal double yValue(int _row) {
			double result;

			result = yMin + _row * (yMax - yMin) / (demFrameSize - 1);
			return result;
		}

		/// <summary>
		/// Returns the scene height of a grid cell, with out-of-range indices clamped to the
		/// border. Check order: no-data, the ignore thresholds, then the cut thresholds, then plain
		/// scaling by zScaleFactor*curDem[0].Nz*(h - zLevel)/zUnit. With 1, 2, 150, 100 and 10 that
		/// gives 10. It needs curDem to hold at least one layer.
		/// </summary>
		protected internal float zValue(int _col, int _row) {
			float result;
			int c, r;
			c = _col;
			r = _row;

			if (r > demFrameSize - 1)
				r = demFrameSize - 1;
			if (c > demFrameSize - 1)
				c = demFrameSize - 1;
			if (r < 0)
				r = 0;
			if (c < 0)
				c = 0;

			// No-data cells give defaultZ before any threshold is checked.
			if (arGrid_r[r][c] == noDataValue) {
				result = defaultZ;
				return result;
			}
			// is Z above the ignore threshold
			if (arGrid_r[r][c] > dIgnoreAbove) {

				// should cut above ?
				if (dIgnoreAbove <= dCutAbove) {
					result = sglIgnoreAbove;
					return result;
				}

				// set it to cut above
				result = (float)(zScaleFactor * curDem[0].Nz * (dCutAbove - zLevel) / zUnit);

				return result;
			}

			// is Z below the ignore threshold
			if (arGrid_r[r][c] < dIgnoreBelow) {

				// should cut below ?
				if (dIgnoreBelow > dCutBelow) {
					result = sglIgnoreBelow;
					return result;
				}

				// set it to cut below
				result = (float)(zScaleFactor * curDem[0].Nz * (dCutBelow - zLevel) / zUnit);

				return result;
			}

			// should cut below ?
			if (arGrid_r[r][c] < dCutBelow) {

				// set it to cut below threshold
				result = (float)(zScaleFactor * curDem[0].Nz * (dCutBelow - zLevel) / zUnit);
				return result;
			}

			// should cut above ?
			if (arGrid_r[r][c] > dCutAbove) {
				result = (float)(zScaleFactor * curDem[0].Nz * (dCutAbove - zLevel) / zUnit);
				return result;
			}

			result = (float)(zScaleFactor * curDem[0].Nz * (arGrid_r[r][c] - zLevel) / zUnit);
			return result;
		}


		/// <summary>
		/// Texture U coordinate for a column, clamped to the grid, so the result stays within 0..1.
		/// With 100 samples, column 0 gives 0, column 99 gives 1 and column 50 gives about 0.505.
		/// </summary>
		protected internal float tuValue(int _col) {
			float result;
			int c;

			c = _col;
			if (c < 0)
				c = 0;
			if (c > demFrameSize - 1)
				c = demFrameSize - 1;
			result = (float)(1d * c / (demFrameSize - 1));
			return result;
		}

		/// <summary>
		/// True when the viewer's coordinate system is geographic. Otherwise it is true when
		/// GisIsContainExtent accepts exExtent against the whole-globe range -180..180 by -90..90.
		/// </summary>
		protected internal bool checkCSWGS() {
			bool result  ;

			result = false;
			if (oGIS.CS is DRAROVEL_CSGeographicCoordinateSystem) {
				result = true;
				return result;
			}

			if (__Global.GisIsContainExtent(exExtent, DRAROVEL_Utils.GisExtent(-180, -90, 180, 90))) {
				result = true;
				return result;
			}

			return result;
		}

		#endregion

	}
}
