using System;
using System.Drawing;

using LorlaRel.RTL;
using LorlaRel.Renderer3D;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   3D renderer base class implementation.
    /// </summary>
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Resets every option to its default and derives the scene size, buffer sizes and initial
        /// camera from the extents. The setters below rely on the extents and dRadius set here.
        /// </summary>
        public virtual void SetInitValues(     DRAROVEL_Extent     _cutextent    ,
                                               DRAROVEL_Extent     _visibleextent,
                                               IGIS_Viewer     _gis          ,
                                               IGIS_Viewer3D   _viewer
                                         )
        {
            uint   Transparency       ;
            int    xdemsize           ;
            int    ydemsize           ;
            double viewRadius         ;
            DRAROVEL_Extent frameExtent   ;

            viewRadius = 0.0;

            oGIS = _gis  ;
            oViewer = _viewer;

            // Taken once here; GetScale3D divides by MinHeight.
            HeightScale  = oGIS.ScaleAsFloat;
            MinHeight    = oGIS.Zoom;
                 
            windowWidth  = getWindowSize().X;
            windowHeight = getWindowSize().Y;
            oldwindowWidth  = windowWidth ;
            oldwindowHeight = windowHeight;

            // Adjustment is requested only when the cut and visible extents match on all four
            // bounds.
            if ( ( _cutextent.XMin == _visibleextent.XMin ) &&
                 ( _cutextent.YMin == _visibleextent.YMin ) &&
                 ( _cutextent.XMax == _visibleextent.XMax ) &&
                 ( _cutextent.YMax == _visibleextent.YMax )
               )
                mustAdjust = true;
            else
                mustAdjust = false;
            newTransform         = false ;
            changeRotPoint       = false ;
            transpPrior          = DRAROVEL_Viewer3DTransparencyPriority.Auto;
            texDir               = true       ;
            texMode              = true       ;
            viewRestriction      = DRAROVEL_Viewer3DViewRestriction.AboveHorizon;
            shadowsLevel         = 0.4f       ;
            imageTexture         = true       ;
            preciseSwitch        = false      ;
            // reference mode and offset for setting camera
            referenceMode        = DRAROVEL_Viewer3DReferenceLevelMode.AboveZero;         
            referencePointMode   = DRAROVEL_Viewer3DReferenceMode.Highest;      
            referencePointOffset = 0          ;      
            UseDemCache          = false      ;      
            bFastMode            = false      ;      
            bIgnoreEllipsoidHeight = false    ;      
            UseBasementTexture   = false;
            BasementHeight       = 1.0;
            ReferenceOffset      = 0.0;      
            bTrace               = false      ;      
            generalLock          = 0         ;      
            lockReadingData      = 0         ;

            // viewer options
            lightSwitch          = false     ; // lighting option switch
            UseShadows           = false     ;
            vectorEdges          = false     ;
            UseSkyBox            = false     ;
            demWall              = DRAROVEL_Viewer3DDemWall.Texture;
            baseSize             = 100.0     ; // extent dimensions for rendering!! 
            detailCoeff          = 1.5       ; // load coefficient for grid resolution
            roughCoeff           = 3.0       ; // load coefficient for surface coarsening
            vectorCoeff          = 2.0       ; // load coefficient for vector simplification
            zDEMNormCoeff        = 1.0       ; // normal of the reference max size for DEM to limit load always
            DetailScale          = detailCoeff     ;
            RoughScale           = roughCoeff      ;
            VectorScale          = vectorCoeff     ;
            bVectorSimplification= true            ;
            iVectorSmartSize     = 2               ; // number of pixels = minimal vector object size for rendering
            cameraFocus          = 50.0            ;
            // View angle in degrees, derived from the focus. With focus 50, 1700 / 55^0.89 - 2 ≈
            // 46.0, so the half angle is about 23.0.
            cameraViewAngle      = (1700.0/Power(cameraFocus+5.0, 0.89)) - 2.0 ;
            cameraHalfViewAngle  = 0.5*cameraViewAngle ;

            // About the float maximum. gridsExt starts inverted (min above max) and the z range
            // starts reversed, which marks them as empty.
            double maxValue = 3.4E+038;
            gridsExt = GisExtent( maxValue, maxValue, -maxValue, -maxValue );
            zLevel       = maxValue  ;
            zLevelMax    = -maxValue ;
            dIgnoreBelow = -1.0E18   ;
            dCutBelow    = -1.0E18   ;
            zMin         = 0.0       ;
            xDemSize     = maxValue  ;
            yDemSize     = maxValue  ;
            noDataValue  = -99999.0  ;
            noDem        = true      ;
            noImg        = true      ;
            demTransparency = 255    ;
            curDemTransp    = 255    ;
            UseWallTexture = true    ;
            InitialLevel = 0.0       ;
            CollectedZMin = maxValue  ;
            CollectedZMax = -maxValue ;

            exExtent = _visibleextent;
            layersRangeSetting( true );

            curVLListSize = curVLSize;

            // A cut extent with zero width or height is unusable, so the visible extent is taken
            // instead.
            if ( ( _cutextent.XMin == _cutextent.XMax ) ||
                 ( _cutextent.YMin == _cutextent.YMax )
               )
            {
                frameExtent = _visibleextent;
                gridsExt = _visibleextent;
                exExtent = _visibleextent;
            }
            else
            {
                frameExtent = _cutextent;
                gridsExt = _cutextent;
                exExtent = _cutextent;
            }
            
            if ( noDem == true )
            {
                exExtent    = gridsExt;
                zLevel      = 0.0;
                zLevelMax   = 0.0;
                gridsExt    = exExtent;
                // Without a DEM the cell size is the extent divided by baseSize. For example, a
                // 10000-wide extent gives cells of 100, and so 100 cells across.
                xDemSize    = ( exExtent.XMax - exExtent.XMin ) / baseSize;
                yDemSize    = ( exExtent.YMax - exExtent.YMin ) / baseSize;

                isolineGap = 0;
                flood.Level = 1.0;
            }
            zMin      = zLevel    ;
            zLevelMin = zLevel    ; // extent of rendered DEM reachable

            solidWallColor   = DRAROVEL_Color.FromRGB( 100, 100, 100 );
            isolineColor     = DRAROVEL_Color.FromRGB( 249, 170, 6 );
            edgesColor       = DRAROVEL_Color.FromRGB( 64, 64, 64 );

            if ( !noDem )
            {
                if ( zLevelMax == zLevelMin )
                    isolineGap = 1.0;
                else
                {
                    // The gap is a power of ten one order below the height range, raised tenfold
                    // if it would give more than 50 lines. A range of 350 gives 10 (35 lines). A
                    // range of 800 gives 10 (80 lines), which is raised to 100.
                    isolineGap = 1.0 * TruncS( Log10( ( zLevelMax - zLevelMin ) ) - 1.0 );
                    isolineGap = Power( 10.0, isolineGap );
                    
                    if ( ( ( zLevelMax - zLevelMin ) / isolineGap ) > 50.0 )
                        isolineGap = 10.0 * isolineGap;
                }
            }

            flood.Active = false;
            flood.Level = zLevel;
            flood.Color = DRAROVEL_Color.FromRGB( 0, 0, 255 );
            flood.Transparency = 70;

            if ( ( noImg == false ) && ( noDem == true ) )
                basePlane.Active = false;
            else
                basePlane.Active = true;

            basePlane.Level = 0.0;
            basePlane.Transparency = 70;
            // 70 percent gives alpha 178 (0.7 * 255 = 178.5, truncated).
            Transparency = (uint)TruncS( ( basePlane.Transparency / 100.0 ) * 255.0 );
            basePlane.BackgroundColor = DRAROVEL_Color.FromARGB( (byte)Transparency, 60, 60, 60 ); 
            basePlane.GridColor = DRAROVEL_Color.FromARGB( (byte)Transparency, 255, 255, 255 );

            setZUnit();
            updateLayerExistance();
            setIgnoreCutValues();

            // Scene X spans ±baseSize and Y spans ±baseSize * grdRatio, which keeps the extent's
            // aspect. For example, 2000 x 1000 map units give ±100 by ±50.
            grdRatio = (gridsExt.YMax - gridsExt.YMin) / (gridsExt.XMax - gridsExt.XMin);
            scrRatio = (1.0*windowHeight) / windowWidth;
            adjustRatio = scrRatio;
            xMin = -baseSize;
            xMax = baseSize;
            yMin = -(baseSize * grdRatio);
            yMax = (baseSize * grdRatio);

            if ( ( noImg == true ) && ( noDem == true ) )
            {
                vertexBufferSize = 512;
                enDemCachedSize = DRAROVEL_Viewer3DDemCacheSize.Medium;
            }
            else
            {
                // Detail scales with the larger window side, capped at 2048. 1024 x 768 gives
                // 1536, while 1920 x 1080 gives 2880, which is capped to 2048.
                vertexBufferSize = (int)TruncS( detailCoeff * Max( windowWidth, windowHeight ) );
                if ( vertexBufferSize > 2048 )
                    vertexBufferSize = 2048;

                enDemCachedSize = DRAROVEL_Viewer3DDemCacheSize.Window;
            }

            DemBufferSize = vertexBufferSize;

            // This counts cells across the frame, made even and then capped at the buffer size.
            // The cap runs after the even step, so the cap wins. A zero count falls back to 128.
            demFrameSize = (int)TruncS((frameExtent.XMax - frameExtent.XMin) / xDemSize);
            if (demFrameSize % 2 != 0) demFrameSize++;
            if (demFrameSize > vertexBufferSize) demFrameSize = vertexBufferSize;
            if (demFrameSize == 0) demFrameSize = 128;

            imgFrameSize = vertexBufferSize;

            setExtent();

            xMin = ViewXMin;
            xMax = SpinStepX;
            yMin = SpinStepY;
            yMax = SpinStepZ;

            // CutOffset is the largest distance from the scene origin to any bound. For bounds
            // -100, -50, 100, 50 it is 100.
            CutOffset = -ViewXMin;
            if ( CutOffset < -SpinStepY )
                CutOffset = -SpinStepY;
            if ( CutOffset < SpinStepX )
                CutOffset = SpinStepX;
            if ( CutOffset < SpinStepZ )
                CutOffset = SpinStepZ;
            
            normExt = GisExtent(ViewXMin, SpinStepY, SpinStepX, SpinStepZ);

            // A zero count (extent smaller than one cell) falls back to 128 tiles across, and to
            // that count times grdRatio down.
            GroundTileCount = (int)TruncS((gridsExt.XMax - gridsExt.XMin) / xDemSize);
            if ( GroundTileCount == 0 )
                GroundTileCount = 128;

            BasementTileCount = (int)TruncS((gridsExt.YMax - gridsExt.YMin) / yDemSize);
            if (BasementTileCount == 0)
                BasementTileCount = (int)TruncS(GroundTileCount * grdRatio);
            
            xdemsize = (int)TruncS((exExtent.XMax - exExtent.XMin) / xDemSize);
            if ( xdemsize == 0 )
                xdemsize = GroundTileCount;

            ydemsize = (int)TruncS((exExtent.YMax - exExtent.YMin) / yDemSize);
            if ( ydemsize == 0 )
                ydemsize = BasementTileCount;
            
            // Scene units per DEM cell.
            nxDemSize = (normExt.XMax - normExt.XMin) / xdemsize;
            nyDemSize = (normExt.YMax - normExt.YMin) / ydemsize;

            int i = 0;
            int j = 0;

            // Rows are reused only when the outer array already exists and its first row has the
            // new width. Otherwise j stays 0 and every row is resized. Array.Resize on the outer
            // array keeps the existing row references and leaves new slots null, and Array.Resize
            // on a null row allocates it, so only rows from j up need the loop. When the outer
            // array shrinks, j is past the new last index and the loop does not run.
            j=0;
            if ( this.arGrid_r != null )
               j = this.arGrid_r.Length;
            if ( (j>0) && (this.arGrid_r [0].Length != demFrameSize ) )
               j = 0;
            System.Array.Resize(ref this.arGrid_r, demFrameSize);
            int step = demFrameSize - 1;
            for ( i = j; i <= step; i++ )
            {
               System.Array.Resize(ref this.arGrid_r[i], demFrameSize);
            }

            i = 0;
            j = 0;

            // Same reuse rule as arGrid_r: rows survive only when their width already equals
            // demFrameSize.
            j=0;
            if ( this.arGrid_w != null )
               j = this.arGrid_w.Length;
            if ( (j>0) && (this.arGrid_w [0].Length != demFrameSize ) )
               j = 0;
            System.Array.Resize(ref this.arGrid_w, demFrameSize);
            step = demFrameSize - 1;
            for ( i = j; i <= step; i++ )
            {
               System.Array.Resize(ref this.arGrid_w[i], demFrameSize);
            }

            init_arGrid(ref arGrid_r);

            arBitmap_w = new DRAROVEL_Bitmap( 16, 256 );
            
            setLod();
            WallTileCount = lod;
            // The row count is 2 to the power of the level of detail, so lod 3 gives 8.
            TileRowCount = (int)TruncS(Power(2, WallTileCount * 1.0));
            // Heights are flattened to 1% when the initial level exceeds twice the basement
            // height. With InitialLevel still 0, this gives 1.0.
            if ( (InitialLevel / BasementHeight) > 2.0 )
                zFactor = 0.01;
            else
                zFactor = 1.0;
            mFactor = 1.0;
            dispMode = false;
            labelMode = true;
            
            setViewExtent( _visibleextent, ref dTurn,ref FlyAngle, ref viewRadius);
            initTurn = dTurn;
            initFly = FlyAngle;
            // This is the distance at which the half view angle covers viewRadius, then scaled by
            // half the screen ratio. For example, viewRadius 100 and a half angle of 23° give
            // about 235.6. On 1024 x 768 (ratio 0.75) that becomes about 88.
            dRadius = (1.0 * viewRadius / Tan(DegToRad(cameraHalfViewAngle)));
            dRadius = 0.5 * dRadius * scrRatio;

            initRadius = dRadius;
            this.basicEyeAt.X = 0.0f;
            // The small Y offset keeps the eye-to-target direction from being exactly vertical.
            this.basicEyeAt.Y = 0.01f;
            this.basicEyeAt.Z = (float)dRadius;

            this.basicEyeTo.X = 0.0f;
            this.basicEyeTo.Y = 0.0f;
            this.basicEyeTo.Z = 0.0f;

            ZEyeTarget = 0.0 ;
            
            zOffset   = 0    ;
            spinX     = 0    ;
            spinY     = 0    ;
            spinZ     = 0    ;
            cspinX    = 0    ;
            captureScreen = false;

            bArrow = true;
            UseAmbientLight = true;
            scrExtent = GisExtent(0.0, 0.0, 0.0, 0.0);
            roughExtent = scrExtent;

            defaultZ = (float)( zScaleFactor * ( zMin - zLevel ) / zUnit );
            
            Array.Resize(ref arVectorTilesInfo, 0);
            vectorTilesInfoCounter = 0;

            bPartialUpdate = false;

            orthoMode = false;
            bDefaultIgnoreCut = true;
            labelModeEx = false;
            wasTimer = false;
        }

        /// <summary>
        ///   Set view navigation type to advanced (restrict).
        /// </summary>
        /// <param name="_value">
        ///   if <b>true</b> then advanced navigation will be used
        /// </param>
        public void SetNavigationType(bool _value)
        {
            advNavigation = _value;
        }

        /// <summary>
        ///   Set the mouse mode.
        /// </summary>
        /// <param name="_value">
        ///   mode which will be used
        /// </param>
        public void SetNavigationMode(DRAROVEL_Viewer3DMode _value)
        {
            viewerMode = _value;
            optionSelected = true;
        }

        /// <summary>
        ///   Set orthogonal mode.
        /// </summary>
        /// <param name="_value">
        ///   if <c>true</c> orthogonal mode ON
        /// </param>
        public void SetOrthoView(bool _value)
        {
            // An unchanged value returns early, so the view is not reset and not repainted.
            if (orthoMode == _value)
                return;

            orthoMode = _value;
            ResetView();
            Repaint();
        }
       
        /// <summary>
        ///   Return scale Z.
        /// </summary>
        /// <returns>
        ///   Z scale value.
        /// </returns>
        public double GetScaleZ()
        {
            return zFactor;
        }

        /// <summary>
        ///   Set scale Z.
        /// </summary>
        /// <param name="_value">
        ///   Z scale value
        /// </param>
        public void SetScaleZ(double _value)
        {
            // Zero is rejected because it would become the divisor on the next call.
            if (_value == 0)
                return;

            // Meshes are rescaled by the ratio new / old, so zFactor must still hold the old value
            // here. For example, going from 1.0 to 2.5 scales by 2.5.
            scaleMeshTilesZ(_value / zFactor);
            zFactor = _value;
            optionSelected = true;
        }

        /// <summary>
        ///   Return scale M.
        /// </summary>
        /// <returns>
        ///   M scale value.
        /// </returns>
        public double GetScaleM()
        {
            return mFactor;
        }

        /// <summary>
        ///   Set scale M.
        /// </summary>
        /// <param name="_value">
        ///   new scale value
        /// </param>
        public void SetScaleM(double _value)
        {
            if (_value == 0)
                return;

            // As with SetScaleZ, the ratio is taken before mFactor is overwritten.
            scaleMeshTilesM(_value / mFactor);
            mFactor = _value;
            optionSelected = true;
        }
 
        /// <summary>
        ///   Calculate correspondent map scale of the last view point, using the
        ///   screen resolution of the monitor display for the size of one pixel.
        /// </summary>
        /// <returns>
        ///   Correspondet map scale value.
        /// </returns>
        public double GetScale3D()
        {
            double dps;

            // Pixels per map unit times HeightScale, divided by MinHeight; both values are taken
            // from the 2D viewer in SetInitValues. A zero pixel width gives infinity, which
            // GetScale3DAsText shows as empty.
            dps = 1.0 / GetPixelSize().X;
            dps = HeightScale * dps;
            dps = dps / MinHeight ;
            return dps;
        }

        /// <summary>
        ///   Change the view to set up the map scale as the value entered by
        ///   user.
        /// </summary>
        /// <param name="_value">
        ///   Map scale value.
        /// </param>
        public void SetScale3D(double _value)
        {
            double z, z2;
            double d, pz;
            int    counter;

            pz = 0;
            counter = 2;

            if (_value <= 0)
                return;

            if ( _value > 1e+10 )
               return;

            z = GetScale3D();

            // The tolerance applies to the reciprocals, that is the scale denominators, so 1:5000
            // and 1:5000.05 count as equal.
            if (Abs(1.0 / z - 1.0 / _value) <= 0.1)
                return;

            // A larger dRadius gives a smaller scale. If the view is already at or below the
            // target, the search starts from the current radius with a lower bound of 0. Otherwise
            // the radius is multiplied by 2, then 3, then 4 (2x, 6x, 24x the start) until the
            // scale drops below the target. z2 keeps the last radius whose scale was still too
            // large.
            if (z <= _value)
            {
                z2 = 0.0 ;
                d  = dRadius ;
            }
            else
                for (; ; counter++)
                {
                    z2 = dRadius ;
                    dRadius = counter * dRadius ;
                    d = dRadius ;
                    z = GetScale3D();

                    if (z < _value)
                        break;
                }

            // The search ends only when the two scale denominators differ by at most 0.1. Below
            // the target, refineScaleRadius narrows z2..d and sets the step pz; at or above it,
            // the radius grows by pz.
            for (; ( Abs( 1.0 / z - 1.0 / _value ) > 0.1 ) ; z = GetScale3D() )
            {
                if (z < _value)
                    refineScaleRadius( ref z2, ref d, _value, ref pz ) ;
                else
                    dRadius = dRadius + pz;
            }

            optionSelected = true;
        }

        /// <summary>
        ///   Returns the map scale of the last view point in text format.
        /// </summary>
        /// <returns>
        ///   Map scale as text.
        /// </returns>
        public string GetScale3DAsText()
        {
            string scale = default( string ) ;
            double mapScale;

            mapScale = GetScale3D();

            // Zero, or anything above 1E+30 (including infinity), gives an empty string. Below 1
            // the text is "1:N" with N = 1/scale, so 0.0002 gives "1:5000". From 1 up the text is
            // "N:1", so 4 gives "4:1". A NaN scale matches no branch and returns null.
            if (mapScale == 0)
                scale = "";
            else
                if (mapScale > 1E+30)
                    scale = "";
                else
                    if (mapScale < 1.0)
                        scale = Format("1:%.0f", new object[] { 1.0 / mapScale });
                    else
                        if (mapScale >= 1.0 )
                            scale = Format("%.0f:1", new object[] { mapScale / 1.0 });

            return scale;
        }

        /// <summary>
        ///   Changes view to set up the map scale given in text format, entered
        ///   by user.
        /// </summary>
        /// <param name="_value">
        ///   Map scaling value.
        /// </param>
        public void SetScale3DAsText(string _value)
        {
            int    p;
            double scale1, scale2;

            // ":" is tried first, then "/"; Pos returns -1 when the character is absent. "1:5000"
            // gives 1 / 5000 = 0.0002. Text without a separator is read as the scale itself. The
            // right-hand part is taken to at most 1024 characters.
            p = Pos(":", _value);
            if ( p == -1 )
                p = Pos("/", _value);
           
            if ( p > -1 )
            {
                scale1 = DotStrToFloat(Copy(_value, 0, p - 0));
                scale2 = DotStrToFloat(Copy(_value, p + 1, 1024));
                SetScale3D(scale1 / scale2);
            }
            else
                SetScale3D(DotStrToFloat(_value));

            optionSelected = true;
        }

        /// <summary>
        ///   Returns size of the pixel in the vector points of 3D scene.
        /// </summary>
        /// <returns>
        ///   Size of the pixel for x and y directions.
        /// </returns>
        public DRAROVEL_Point GetPixelSize()
        {
            double windowMapX;
            DRAROVEL_Point result;
            DRAROVEL_Point3D d3dPoint, mapPoint;

            // This is half the visible width in scene units at distance dRadius: dRadius *
            // tan(half angle) scaled by width / height. Both ends are projected at zLevel and
            // their map distance is divided by the window width. Y does the same with half the
            // height via scrRatio.
            windowMapX = windowWidth * dRadius * Tan(DegToRad(cameraHalfViewAngle)) / windowHeight;
            
            d3dPoint.X = -windowMapX;
            d3dPoint.Y = 0;
            d3dPoint.Z = zLevel;
            d3dPoint.M = 0;
            mapPoint = d3DToMap(d3dPoint);

            d3dPoint.X = windowMapX;
            d3dPoint.Y = 0;
            d3dPoint.Z = zLevel;
            d3dPoint.M = 0;
            d3dPoint = d3DToMap(d3dPoint);
            result.X = (d3dPoint.X - mapPoint.X) / windowWidth;

            d3dPoint.X = 0;
            d3dPoint.Y = -windowMapX * scrRatio;
            d3dPoint.Z = zLevel;
            d3dPoint.M = 0;
            mapPoint = d3DToMap(d3dPoint);

            d3dPoint.X = 0;
            d3dPoint.Y = windowMapX * scrRatio;
            d3dPoint.Z = zLevel;
            d3dPoint.M = 0; 
            d3dPoint = d3DToMap(d3dPoint);
            result.Y = (d3dPoint.Y - mapPoint.Y) / windowHeight;

            return result;
        }

        /// <summary>
        ///   Return an information about wireframe view mode.
        /// </summary>
        /// <returns>
        ///   Wireframe view mode.
        /// </returns>
        public bool GetWireframe()
        {
            return dispMode;
        }

        /// <summary>
        ///   Change wireframe view mode.
        /// </summary>
        /// <param name="_value">
        ///   specify whether wireframe mode should be enable or not
        /// </param>
        public void SetWireframe(bool _value)
        {
            dispMode = _value;
            optionSelected = true;
        }

        /// <summary>
        ///   Return information wheter lights are used or not.
        /// </summary>
        /// <returns>
        /// </returns>
        public bool GetLights()
        {
            return lightSwitch;
        }

        /// <summary>
        ///   Change state of lights.
        /// </summary>
        /// <param name="_value">
        /// </param>
        public void SetLights(bool _value)
        {
            lightSwitch = _value;
            optionSelected = true;
        }

        /// <summary>
        ///   Return bool value indicating if labels rendering option is turned
        ///   on.
        /// </summary>
        /// <returns>
        ///   If true then labels are rendered.
        /// </returns>
        public bool GetLabels()
        {
            return labelMode;
        }

        /// <summary>
        ///   If labels rendering option is turned on.
        /// </summary>
        /// <param name="_value">
        ///   Labels rendering option set on
        /// </param>
        public void SetLabels(bool _value)
        {
            labelMode = _value;
        }


        /// <summary>
        ///   Return bool value indicating if new labels rendering option is turned
        ///   on.
        /// </summary>
        /// <returns>
        ///   If true then labels are rendered.
        /// </returns>
        public bool GetLabelsEx()
        {
            return labelModeEx;
        }

        /// <summary>
        ///   If new labels rendering option is turned on.
        /// </summary>
        /// <param name="_value">
        ///   Labels rendering option set on
        /// </param>
        public void SetLabelsEx( bool _value )
        {
            labelModeEx = _value;

            // This setter makes labelMode the opposite of labelModeEx.
            if ( !labelModeEx )
                labelMode = true;
            else
                labelMode = false;
        }

        /// <summary>
        ///	  Return value which show whether edges of vectors are rendered or not.
        /// </summary>
        /// <returns>
        ///	  If true then vectors edges exist.
        /// </returns>
        public bool GetVectorEdges()
        {
            return vectorEdges;
        }

        /// <summary>
        ///	  If true then vectors edges exist.
        /// </summary>
        /// <param name="_value">
        ///	  If true then vectors edges exist.
        /// </param>
        public void SetVectorEdges(bool _value)
        {
            // Toggling forces a full re-render rather than a repaint.
            vectorEdges = _value;
            bMustReRender = true;
            ReRender();
            optionSelected = true;
        }

        /// <summary>
        ///	  Return edges color.
        /// </summary>
        /// <returns>
        ///	  Edges color.
        /// </returns>
        public DRAROVEL_Color GetEdgesColor()
        {
            return edgesColor;
        }

        /// <summary>
        ///	  Set edges color.
        /// </summary>
        /// <param name="_value">
        ///	  Edges color.
        /// </param>
        public void SetEdgesColor(DRAROVEL_Color _value)
        {
            edgesColor = _value;
            optionSelected = true;
        }

        /// <summary>
        ///	  Return information whether origin pointer in visible or not.
        /// </summary>
        /// <returns>
        ///	  Pointer state.
        /// </returns>
        public bool GetOriginPointer()
        {
           return UseAmbientLight;
        }

        /// <summary>
        ///	  Set origin pointer visibility.
        /// </summary>
        /// <param name="_value">
        ///	  Pointer state.
        /// </param>
        public void SetOriginPointer(bool _value)
        {
            // The pointer state is kept in UseAmbientLight, which GetOriginPointer reads back.
            // bArrow is cleared on every call.
            UseAmbientLight = _value;
            bArrow = false;
            optionSelected = true;
        }

        /// <summary>
        ///   Return origin point of rotations.
        /// </summary>
        /// <returns>
        ///   Origin point.
        /// </returns>
        public DRAROVEL_Point3D GetOriginPoint()
        {
            DRAROVEL_Point3D originpoint = new DRAROVEL_Point3D();
            // X and Y are the rotation target (-dTurn, FlyAngle), converted from scene to map
            // coordinates.
            originpoint.X = -dTurn;
            originpoint.Y =  FlyAngle;
            originpoint.Z = 0.0;
            originpoint.M = 0.0;
            originpoint = d3DToMap(originpoint);

            // Height is the eye target plus zOffset in map units. When zScaleFactor is 0, zLevel
            // is used to avoid dividing by zero.
            if (zScaleFactor != 0)
                originpoint.Z = ( ZEyeTarget + zOffset ) * zUnit / zScaleFactor;
            else
                originpoint.Z = zLevel;

            return originpoint;
        }

        /// <summary>
        ///   Set origin point of rotations.
        /// </summary>
        /// <param name="_value">
        ///   Origin point.
        /// </param>
        public void SetOriginPoint(DRAROVEL_Point3D _value)
        {
            DRAROVEL_Point3D init;
            double offset;
            OriginPointState clear = default( OriginPointState ) ;
 
            clear.Renderer = this;
               
            init = mapToD3D(_value);
            dTurn = -init.X;
            FlyAngle = init.Y;
            offset = 0;
            // Each mode turns the scene Z of the point into that mode's offset. Modes not listed
            // keep offset 0.
            switch (GetReferencePointMode())
            {
                case DRAROVEL_Viewer3DReferenceMode.FlyOnDem:
                    offset = init.Z * zUnit / zScaleFactor;
                    break;
                case DRAROVEL_Viewer3DReferenceMode.OnWireframe:
                    offset = init.Z * zUnit / zScaleFactor + zLevel;
                    break;
                // OnDem puts the point directly on the terrain and returns without setting an
                // offset. Cleanup and repaint still run on this path.
                case DRAROVEL_Viewer3DReferenceMode.OnDem:
                    offset = init.Z * zUnit;
                    setPointOnDEM(offset);
                    cleanUpOriginPoint(ref clear);
                    Repaint();
                    return;
                case DRAROVEL_Viewer3DReferenceMode.BelowSea:
                    offset = init.Z * zUnit / zScaleFactor + zLevel - rangeExtent.ZMin;
                    break;
                case DRAROVEL_Viewer3DReferenceMode.AboveSea:
                    offset = init.Z * zUnit / zScaleFactor + zLevel - rangeExtent.ZMax;
                    break;
                case DRAROVEL_Viewer3DReferenceMode.Level:
                    offset = init.Z * zUnit;
                    break;
            }
            SetReferencePointOffset(offset);
            cleanUpOriginPoint(ref clear);
            Repaint();
        }

        /// <summary>
        ///   Return information about reference point mode.
        /// </summary>
        /// <returns>
        ///   Referecne point mode.
        /// </returns>
        public DRAROVEL_Viewer3DReferenceMode GetReferencePointMode()
        {
            return referencePointMode;
        }

        /// <summary>
        ///   Set reference point mode.
        /// </summary>
        /// <param name="_value">
        ///   Reference point mode.
        /// </param>
        public void SetReferencePointMode(DRAROVEL_Viewer3DReferenceMode _value)
        {
            double oldPos;

            // The origin height is kept across the mode change. The new mode is applied with
            // offset 0, and the gap to the old height becomes the offset. For example, an old Z of
            // 120 and a Z of 100 under the new mode give an offset of 20. FlyOnDem is measured
            // against the OnDem level.
            oldPos = GetOriginPoint().Z;
            referencePointMode = _value;
            if (referencePointMode == DRAROVEL_Viewer3DReferenceMode.FlyOnDem)
                setReferencePoint(DRAROVEL_Viewer3DReferenceMode.OnDem, 0);
            else
                setReferencePoint(referencePointMode, 0);

            referencePointOffset = oldPos - GetOriginPoint().Z;
            setReferencePoint(referencePointMode, referencePointOffset);
            optionSelected = true;
        }

        /// <summary>
        ///   Return offset of referece point.
        /// </summary>
        /// <returns>
        ///   Reference point's offset.
        /// </returns>
        public double GetReferencePointOffset()
        {
            return referencePointOffset;
        }

        /// <summary>
        ///   Set offset of referece point.
        /// </summary>
        /// <param name="_value">
        ///   Reference point's offset.
        /// </param>
        public void SetReferencePointOffset(double _value)
        {
            referencePointOffset = _value;
            setReferencePoint(referencePointMode, referencePointOffset);
            optionSelected = true;
        }

        /// <summary>
        ///   Return information about camera position.
        /// </summary>
        /// <returns>
        ///   Camera position.
        /// </returns>
        public DRAROVEL_Point3D GetCameraPosition()
        {
            DRAROVEL_Point3D position;

            // Angles are stored in degrees and returned in radians. Z converts the scene radius to
            // map units at width / (2 * baseSize) per unit. For example, dRadius 50 on a
            // 20000-wide extent with baseSize 100 gives 5000.
            position.X = DegToRad(cameraPosition.X);
            position.Y = DegToRad(cameraPosition.Y);
            position.Z = dRadius * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
            if (checkCSWGS())
                position.Z = position.Z * gisCSzUnit;
            position.M = cameraPosition.M;

            return position;
        }

        /// <summary>
        ///   Change camera position.
        /// </summary>
        /// <param name="_value">
        ///   Camera position.
        /// </param>
        public void SetCameraPosition(DRAROVEL_Point3D _value)
        {
            // This is the inverse of GetCameraPosition: map distance to scene radius. The 0.75
            // floor and the 900 cap for renderer3D 4 are applied before the WGS division.
            dRadius = _value.Z * 2 * baseSize / (gridsExt.XMax - gridsExt.XMin);
            if (dRadius < 0.75)
                dRadius = 0.75;
            if (renderer3D == 4 && dRadius > 900)
                dRadius = 900;
            if (checkCSWGS())
                dRadius /= gisCSzUnit;

            Point mouspos;

            // This compares against the previous radius, because cameraPosition.Z is updated only
            // at the end. With advanced navigation, a radius change above 0.05 aligns the camera
            // to the last mouse-down point. If that point lies outside the window, the window
            // centre is used.
            if (advNavigation && (Abs(cameraPosition.Z - dRadius) > 0.05))
            {
                mouspos = lastMouseDownPos;

                if (mouspos.X < 0 || mouspos.X > windowWidth || mouspos.Y < 0 || mouspos.Y > windowHeight)
                    mouspos = LorlaRel.RTL.__Global.Point((int)TruncS(windowWidth / 2.0), (int)TruncS(windowHeight / 2.0));

                ScreenToPoint3D(mouspos);
                AlignCameraToMouse();
            }

            // Elevation is capped at 90 degrees. AboveHorizon forbids negative values; otherwise
            // values below -90 become -89.9.
            spinX = RadToDeg(_value.X);
            if (spinX > 90)
                spinX = 90.0;

            if (viewRestriction == DRAROVEL_Viewer3DViewRestriction.AboveHorizon)
            {
                if (spinX < 0)
                    spinX = 0;
            }
            else
            {
                if (spinX < -90)
                    spinX = -89.9;
            }

            cameraPosition.X = spinX;
            // spinX holds the angle from the vertical, so an elevation of 30 gives 60.
            spinX = 90 - spinX;

            cameraPosition.Y = truncateTo360(RadToDeg(_value.Y));
            // spinZ is 180 minus the heading, wrapped by truncateTo360.
            spinZ = truncateTo360(180 - cameraPosition.Y);
            cameraPosition.Z = dRadius;
            cameraPosition.M = _value.M;
        }

        /// <summary>
        ///   Return information about camera position.
        /// </summary>
        /// <returns>
        ///   Camera position.
        /// </returns>
        public DRAROVEL_Point3D GetCameraPositionEx()
        {
            DRAROVEL_Point3D position;
            double x0, y0;

            x0 = (gridsExt.XMax + gridsExt.XMin) / 2;
            y0 = (gridsExt.YMax + gridsExt.YMin) / 2;
            // Eye = target (-dTurn, FlyAngle) plus an offset of length dRadius. spinX is measured
            // from the vertical, so spinX 0 puts the eye straight above the target at height
            // dRadius. spinZ is the heading.
            cameraPositionEx.X = -dTurn + dRadius * Sin(DegToRad(spinZ)) * Sin(DegToRad(spinX));
            // X and Y both use the extent width for the scene-to-map factor, because the scene is
            // scaled uniformly (Y spans baseSize * grdRatio). For example, width 20000 and
            // baseSize 100 give 100 map units per scene unit.
            position.X = x0 + cameraPositionEx.X * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
            cameraPositionEx.Y = FlyAngle - dRadius * Cos(DegToRad(spinZ)) * Sin(DegToRad(spinX));
            position.Y = y0 + cameraPositionEx.Y * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
            cameraPositionEx.Z = dRadius * Cos(DegToRad(spinX));
            if (checkCSWGS())
                position.Z = getReferenceLevel() + zUnit * cameraPositionEx.Z;
            else
                position.Z = getReferenceLevel() + cameraPositionEx.Z * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);

            cameraPositionEx.M = 0;
            position.M = cameraPositionEx.M;

            return position;
        }
 
        /// <summary>
        ///   Return information about camera new position.
        /// </summary>
        /// <returns>
        ///   Camera position.
        /// </returns>
        public DRAROVEL_Point3D GetCameraPosition3DEx()
        {
            updateCameraParams();
            return cameraPositionEx;
        }

        /// <summary>
        ///   Change camera position.
        /// </summary>
        /// <param name="_value">
        ///   Camera position.
        /// </param>
        public void SetCameraPositionEx( DRAROVEL_Point3D _value )
        {
            double x0, y0, refLevel;

            x0 = (gridsExt.XMax + gridsExt.XMin) / 2;
            y0 = (gridsExt.YMax + gridsExt.YMin) / 2;
            refLevel = getReferenceLevel();

            // This is the inverse of the height conversion in GetCameraPositionEx: map height
            // above the reference level back to scene units.
            if ( checkCSWGS() )
                cameraPositionEx.Z = ( _value.Z - refLevel ) / zUnit;
            else
                cameraPositionEx.Z = ( _value.Z - refLevel ) / ( ( gridsExt.XMax - gridsExt.XMin ) / ( 2 * baseSize ) );

            // Height is measured along the vertical, so radius = height / cos(spinX). For example,
            // height 50 at spinX 60 gives radius 100. The 0.75 floor matches SetCameraPosition.
            if ( ( cameraPositionEx.Z != 0 ) && spinX != 90 )
            {
                dRadius = cameraPositionEx.Z / Cos( DegToRad( spinX ) );
                if ( dRadius < 0.75 )
                    dRadius = 0.75;
            }
           
            // With zero height or a horizontal view (spinX 90), cos(90°) is 0, so the height
            // cannot be turned into a radius. The radius is kept, and the difference dz between
            // the current and requested camera height goes into the reference point offset
            // instead.
            if ( cameraPositionEx.Z == 0 || spinX == 90 )
            {
                double dz;
                double dReferenceLevelOffset;

                dz = GetCameraPositionEx().Z - _value.Z;
                cameraPositionEx.X = 2 * baseSize * ( _value.X - x0 ) / ( gridsExt.XMax - gridsExt.XMin );
                dTurn = - cameraPositionEx.X + dRadius * Sin( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
                cameraPositionEx.Y = 2 * baseSize * ( _value.Y - y0 ) / ( gridsExt.XMax - gridsExt.XMin );
                FlyAngle = cameraPositionEx.Y + dRadius * Cos( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
                cameraPositionEx.Z = dRadius * Cos( DegToRad( spinX ) );
                cameraPositionEx.M = 0;
                dReferenceLevelOffset = GetReferencePointOffset() - dz;
                SetReferencePointOffset( dReferenceLevelOffset );

                return;
            }

            // The target (dTurn, FlyAngle) is placed so that the eye falls on the requested X and
            // Y at the current radius and angles. GetCameraPositionEx does the forward step.
            cameraPositionEx.X = 2 * baseSize * ( _value.X - x0 ) / ( gridsExt.XMax - gridsExt.XMin );
            dTurn = - cameraPositionEx.X + dRadius * Sin( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
            cameraPositionEx.Y = 2 * baseSize * ( _value.Y - y0 ) / ( gridsExt.XMax - gridsExt.XMin );
            FlyAngle = cameraPositionEx.Y + dRadius * Cos( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
            cameraPositionEx.M = 0;
        }

        /// <summary>
        ///   Return information about camera's rotations.
        /// </summary>
        /// <returns>
        ///   Camera's rotations.
        /// </returns>
        public DRAROVEL_Point3D GetCameraRotation()
        {
            DRAROVEL_Point3D rotations;

            rotations.X = DegToRad(cameraRotation.X);
            rotations.Y = DegToRad(cameraRotation.Y);
            rotations.Z = DegToRad(cameraRotation.Z);
            rotations.M = cameraRotation.M;

            return rotations;
        }
        
        /// <summary>
        ///   Change camera's rotations.
        /// </summary>
        /// <param name="_value">
        ///   Camera's rotations.
        /// </param>
        public void SetCameraRotation(DRAROVEL_Point3D _value)
        {
            double temp;

            spinY = RadToDeg(_value.Y);
            cameraRotation.Y = spinY;
            spinZ = -RadToDeg(_value.Z);
            spinZ = truncateTo360(spinZ);
            cameraRotation.Z = spinZ;
            temp = RadToDeg(_value.X);
            // Tilt is kept strictly inside ±90, at most ±89.9.
            if (temp <= -90)
                temp = -89.9;
            if (temp >= 90)
                temp = 89.9;
            setCameraRotationX(DegToRad(temp));
            // This is derived from spinX and cspinX after setCameraRotationX, not copied from the
            // input.
            cameraRotation.X = 90 - (spinX + cspinX);

            cameraFocus = _value.M;

            // The target is recomputed from the stored eye position, so the camera stays in place
            // and the view turns around it.
            dTurn = - cameraPositionEx.X + dRadius * Sin( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
            FlyAngle = cameraPositionEx.Y + dRadius * Cos( DegToRad( spinZ ) ) * Sin( DegToRad( spinX ) );
        }

        /// <summary>
        ///   Get camera rotations in degrees.
        /// </summary>
        /// <returns>
        ///   Camera parameters vector.
        /// </returns>
        public DRAROVEL_Point3D GetCameraRotationEx()
        {
            DRAROVEL_Point3D result;
            // Raw angles in degrees; M carries cspinX.
            result.X = spinX;
            result.Y = spinY;
            result.Z = spinZ;
            result.M = cspinX;
            return result;
        }

        public DRAROVEL_Point GetSunPosition()
        {
            return sunPosition;
        }

        /// <summary>
        ///   Return intensity level of shadows.
        /// </summary>
        /// <returns>
        ///   intensity.
        /// </returns>
        public int GetShadowsLevel()
        {
            int Result;

            // Returns the percentage, so 0.4 gives 40.
            Result = (int)TruncS( shadowsLevel * 100.0f );

            return Result;
        }

        /// <summary>
        ///   Set intensity level of shadows.
        /// </summary>
        /// <param name="_value">
        ///   intensity.
        /// </param>
        public void SetShadowsLevel(int _value)
        {
            int light_val;

            // Input is a percentage. Negative gives 0, above 100 gives 1.0, and anything else
            // gives value / 100. For example, 40 gives 0.4 and an ambient light of 102 (0.4 * 255,
            // truncated), and GetShadowsLevel returns 40 again.
            shadowsLevel = _value;
            if (shadowsLevel < 0.0f)
                shadowsLevel = 0.0f;
            else
                if (shadowsLevel > 100.0f)
                  shadowsLevel = 1.0f;
                else
                  shadowsLevel = (float)(_value / 100.0);

            light_val = (int)TruncS(shadowsLevel * 255.0f);
            setAmbientLightColor(light_val);
            optionSelected = true;
        }

        /// <summary>
        ///   Return type of vertical walls showed at edges of DEM.
        /// </summary>
        /// <returns>
        ///   Wall type.
        /// </returns>
        public DRAROVEL_Viewer3DDemWall GetDemWallType()
        {
            return demWall;
        }

        /// <summary>
        ///   Set type of vertical walls showed at edges of DEM.
        /// </summary>
        /// <param name="_value">
        ///   Wall type .
        /// </param>
        public void SetDemWallType(DRAROVEL_Viewer3DDemWall _value)
        {
            demWall = _value;
            bMustReRender = true;
            ReRender();
        }


        /// <summary>
        ///   Return information whether textures are turn on or off.
        /// </summary>
        /// <returns>
        /// </returns>
        public bool GetTexture()
        {
            return imageTexture;
        }

        /// <summary>
        ///   Change state of drawing with textures.
        /// </summary>
        /// <param name="_value">
        /// </param>
        public void SetTexture(bool _value)
        {
            // Ignored when there is no DEM.
            if (noDem == true)
                return;

            imageTexture = _value;
            bMustReRender = true;
            ReRender();
        }

        //--------------------------
        //  Isolines
        //--------------------------

        /// <summary>
        ///	  Returns a distance between two consecutive isolines on a wall.
        /// </summary>
        /// <returns>
        ///	  Isolines gap, or 0 if isolines are disabled.
        /// </returns>
        public double GetIsolineGap()
        {
            return isolineGap;
        }

        /// <summary>
        ///	  Sets the gap between two consecutive isolines on a wall.
        /// </summary>
        /// <param name="_value">
        ///	  Isolines gap or 0 to disable isolines.
        /// </param>
        public void SetIsolineGap(double _value)
        {
            // Zero or a negative value disables isolines. The wall texture is rebuilt so the
            // change shows.
            if (_value <= 0)
                isolineGap = 0;
            else
                isolineGap = _value;

            makeWallTexture();
        }

        /// <summary>
        ///	  Returns the isoline color.
        /// </summary>
        /// <returns>
        ///	  Isoline color.
        /// </returns>
        public DRAROVEL_Color GetIsolineColor()
        {
            return isolineColor;
        }

        /// <summary>
        ///	  Sets the isoline color.
        /// </summary>
        /// <param name="_value">
        ///	  Isoline color to be set.
        /// </param>
        public void SetIsolineColor(DRAROVEL_Color _value)
        {
            isolineColor = _value;
            makeWallTexture();
        }

        //--------------------------
        //  Vertical walls
        //--------------------------

        /// <summary>
        ///	  Sets the color of vertical walls.
        /// </summary>
        /// <param name="_value">
        ///	  Color of vertical walls.
        /// </param>
        public void SetSolidWallColor(DRAROVEL_Color _value)
        {
            solidWallColor = _value;
            makeWallTexture();
        }

        /// <summary>
        ///	  Returns a flood object of viewer. For more information what is the
        ///	  flood configuration and how it works see <see cref = "DRAROVEL_Viewer3DFlood" /> class.
        /// </summary>
        /// <returns>
        ///	  Viewers flood properties.
        /// </returns>
        public DRAROVEL_Viewer3DFlood GetFlood()
        {
            return flood;
        }

        /// <summary>
        ///	  Sets the flood plane object, that is used to fill DEM reservoirs and
        ///	  basins and color deep places in the terrain with an arbitrary color.
        /// </summary>
        /// <param name="_value">
        ///	  Flood properties to be set.
        /// </param>
        public void SetFlood(DRAROVEL_Viewer3DFlood _value)
        {
            // Values are copied into the existing flood object, then transparency is clamped to
            // 0..100.
            flood.Active = _value.Active;
            flood.Level = _value.Level;
            flood.Color = _value.Color;
            flood.Transparency = _value.Transparency;
      
            // sanity check for transparency
            if (flood.Transparency <= 0)
                flood.Transparency = 0;
            if (flood.Transparency >= 100)
                flood.Transparency = 100;

            optionSelected = true;
        }
    }
}
