/*
 * Exposes a 3D renderer's view state to callers and turns user input into camera changes. Getters
 * and setters cover the base plane, height ignore and cut limits, fast mode and related flags, and
 * they mark the scene for re-rendering or repaint it when needed. Drag, move and rotate methods
 * change the shared turn, fly and spin angles and the radius. Extent methods convert between those
 * camera values and map coordinates. Picking, shape marking and repaint helpers call into the
 * selection and viewer code. Static helpers convert height limits and find a height scale factor
 * for each layer context.
 */
using System.Drawing;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Renderer3DAbstract : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
        public LorlaRel.NDK.DRAROVEL_Viewer3DBasePlane GetBasePlane(
        )
        {
            return basePlane;
        }

        /// <summary>
        /// The base-plane texture is rebuilt only when the background colour, grid colour or
        /// transparency changes. Active and Level are always copied, the default Z is always
        /// recomputed and a re-render is always requested.
        /// </summary>
        public void SetBasePlane(
          LorlaRel.NDK.DRAROVEL_Viewer3DBasePlane _value
        )
        {
            if ( ( basePlane.BackgroundColor != _value.BackgroundColor ) ||
                ( basePlane.GridColor != _value.GridColor )
               || ( basePlane.Transparency != _value.Transparency )
               ) {
                basePlane.BackgroundColor = _value.BackgroundColor ;
                basePlane.GridColor = _value.GridColor ;
               basePlane.Transparency = _value.Transparency ;
                makeBasementTex() ;
            }
            basePlane.Active = _value.Active ;
            basePlane.Level = _value.Level ;
            setDefaultZ() ;

            // The check on bMustReRender has no effect on the outcome: the flag is true afterwards
            // in every case.
            if( !bMustReRender)
                bMustReRender = true ;
         optionSelected = true;
        }

        /// <summary>
        /// Builds a box centred on the origin point that spans half the window size times the pixel
        /// size on each side; Z comes from rangeExtent. Example: origin X 1000, windowWidth 800 and
        /// pixel size X 2 give 0.5*800*2 = 800, so X runs from 200 to 1800.
        /// </summary>
        public DRAROVEL_Extent3D GetVisibleExtent3D(
        )
        {
            return  __Global.GisExtent3D(
                GetOriginPoint().X - 0.5 * windowWidth * GetPixelSize().X,
                GetOriginPoint().Y - 0.5 * windowHeight * GetPixelSize().Y,
                rangeExtent.ZMin,
                GetOriginPoint().X + 0.5 * windowWidth * GetPixelSize().X,
                GetOriginPoint().Y + 0.5 * windowHeight * GetPixelSize().Y,
                rangeExtent.ZMax

              ) ;
        }

        public DRAROVEL_Extent GetVisibleExtent(
        )
        {
            return  __Global.GisExtent2DFrom3D( GetVisibleExtent3D() ) ;
        }

        /// <summary>
        /// Pans the camera so the new extent's centre lies under the origin point, then zooms by
        /// the ratio of the new width to the current width. Only the X span sets the zoom; the
        /// requested Y span is not used.
        /// </summary>
        public void SetVisibleExtent(
          DRAROVEL_Extent _value
        )
        {
            DRAROVEL_Extent _x1;
            LorlaRel.NDK.DRAROVEL_Point3D _org, _dest;
            LorlaRel.NDK.DRAROVEL_Point3D _camera;

            _camera = GetCameraPositionEx() ;

            _org = GetOriginPoint() ;

            _dest.X = ( _value.XMax + _value.XMin ) / 2 ;
            _dest.Y = ( _value.YMax + _value.YMin ) / 2 ;
            double _ox = _dest.X - _org.X ;
            double _oy = _dest.Y - _org.Y ;

            // The current extent is read before the camera moves, so _dx1 is the width the ratio
            // below scales from.
            _x1 = GetVisibleExtent();

            double _dx = _value.XMax - _value.XMin;
            double _dx1 = _x1.XMax - _x1.XMin;

            // The pan goes through the Ex camera position, while the zoom changes the Z of the
            // plain camera position.
            _camera.X = _camera.X + _ox ;
            _camera.Y = _camera.Y + _oy ;
            SetCameraPositionEx( _camera ) ;
            _camera = GetCameraPosition();
            // Example: a current width of 1000 and a requested width of 500 halve the camera Z,
            // which narrows the view.
            _camera.Z = _camera.Z * _dx / _dx1;
            SetCameraPosition( _camera );

            ReRender();
        }

        public LorlaRel.NDK.DRAROVEL_Viewer3DViewRestriction GetRestriction(
        )
        {
            return viewRestriction ;
        }

        public void SetRestriction(
          LorlaRel.NDK.DRAROVEL_Viewer3DViewRestriction _value
        )
        {
            viewRestriction = _value ;
        }

        /// <summary>
        /// These read and write UseWallTexture; no separate transparency field is involved.
        /// </summary>
        public bool GetDemTransparency(
        )
        {
            return  UseWallTexture ;
        }

        public void SetDemTransparency(
          bool _value
        )
        {
            UseWallTexture = _value ;
        }

        public LorlaRel.NDK.DRAROVEL_Viewer3DTransparencyPriority GetTranspPrior(
        )
        {
            return transpPrior ;
        }

        public void SetTranspPrior(
          LorlaRel.NDK.DRAROVEL_Viewer3DTransparencyPriority _value
        )
        {
            transpPrior = _value ;
        }

        public string GetErrorMsg(
        )
        {
            return  errorMsg ;
        }

        public double GetIgnoreAbove(
        )
        {
            return  dIgnoreAbove ;
        }

        /// <summary>
        /// Each of the four limit setters keeps its pair strictly ordered, with below less than
        /// above. A value that would break that order is dropped without notice. Example: with
        /// dIgnoreBelow 0, SetIgnoreAbove(-5) changes nothing. An accepted value also clears
        /// bDefaultIgnoreCut, so the limits are no longer treated as defaults.
        /// </summary>
        public void SetIgnoreAbove(
          double _value
        )
        {
            if ( dIgnoreBelow < _value ) {
                dIgnoreAbove = _value ;
                bDefaultIgnoreCut = false ;
            }
        }

        public double GetIgnoreBelow(
        )
        {
            return  dIgnoreBelow ;
        }

        public void SetIgnoreBelow(
          double _value
        )
        {
            if ( dIgnoreAbove > _value ) {
                dIgnoreBelow = _value ;
                bDefaultIgnoreCut = false ;
            }
        }

        public double GetCutAbove(
        )
        {
            return  dCutAbove ;
        }

        public void SetCutAbove(
          double _value
        )
        {
            if ( dCutBelow < _value ) {
                dCutAbove = _value ;
                bDefaultIgnoreCut = false ;
            }
        }

        public double GetCutBelow(
        )
        {
            return  dCutBelow ;
        }

        public void SetCutBelow(
          double _value
        )
        {
            if ( dCutAbove > _value ) {
                dCutBelow = _value ;
                bDefaultIgnoreCut = false ;
            }
        }

        public bool GetFastMode(
        )
        {
            return  bFastMode ;
        }

        /// <summary>
        /// Only switching fast mode from on to off triggers a full map update. The field is written
        /// first so that the update already sees fast mode as off.
        /// </summary>
        public void SetFastMode(
          bool _value
        )
        {
            if ( !_value && bFastMode ) {
                bFastMode = _value ;
                UpdateWholeMap() ;
            }
            else
                bFastMode = _value ;
        }

        public bool GetLightVector(
        )
        {
            return  bLightVector ;
        }

        public void SetLightVector(
          bool _value
        )
        {
            bLightVector = _value ;
        }

        public bool GetIgnoreEllipsoidHeight(
        )
        {
            return  bIgnoreEllipsoidHeight ;
        }

        /// <summary>
        /// Changing ellipsoid-height handling makes the cached DEM heights stale. The read lock is
        /// reset and the DEM cache is turned off before the scene is redrawn.
        /// </summary>
        public void SetIgnoreEllipsoidHeight(
          bool _value
        )
        {
            bIgnoreEllipsoidHeight = _value ;

            lockReadingData = 0 ;
            UseDemCache = false ;

            Repaint();
            // A zero drag runs the camera update path without moving the view. Outside FlyOnDem
            // mode it still writes the current reference offset back through
            // SetReferencePointOffset.
            Drag3DEx( __Global.GisPoint3D( 0, 0, 0, 0 ) );
            bMustReRender = true ;
            ReRender() ;
        }

        /// <summary>
        /// Turns a screen drag into changes of dTurn and FlyAngle, rotated by spinZ. The drag
        /// distance is converted to pixels and scaled to the control size. Its absolute value is
        /// then given a sign by the branch on the drag direction. Example: with spinZ 0, a positive
        /// X drag adds only to dTurn, because sin 0 = 0, and a positive Y drag adds only to
        /// FlyAngle, because cos 90 = 0.
        /// </summary>
        public void Drag3D(
          LorlaRel.NDK.DRAROVEL_Point3D _delta
        )
        {
            double _dx;
            double _dy;
            double _zoom = 1;

            // When zoomed in below 5% of the initial radius, the drag is scaled up. Example:
            // dRadius/initRadius = 0.01 gives _zoom = 0.05/0.01 = 5.
            if ( dRadius / initRadius < 0.05 )
                _zoom = 0.05 * initRadius / dRadius ;

            _dx = _delta.X / GetPixelSize().X;
            _dx = LorlaRel.RTL.__Global.Abs( 2 * _dx * wndXSize / windowWidth ) * _zoom;            

            _dy = _delta.Y / GetPixelSize().Y;
            _dy = LorlaRel.RTL.__Global.Abs( 2 * _dy * wndXSize / windowWidth ) * _zoom;

            if ( _delta.X > 0 )
            {
                dTurn += _dx * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
                FlyAngle -= _dx * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
            }
            else
            {
                dTurn -= _dx * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
                FlyAngle += _dx * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
            }

            if ( _delta.Y > 0 )
            {
                FlyAngle += _dy * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) ;
                dTurn -= _dy * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) ;
            }
            else
            {
                FlyAngle -= _dy * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) ;
                dTurn += _dy * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) ;
            }
        }

        /// <summary>
        /// Works like Drag3D, but also accounts for camera tilt spinX. Part of a vertical drag pans
        /// the map and the rest changes the reference point height. In FlyOnDem mode it hands over
        /// to Drag3D unchanged.
        /// </summary>
        public void Drag3DEx(
          LorlaRel.NDK.DRAROVEL_Point3D _delta
        )
        {
            double _dx;
            double _dy;
            double _zoom = 1.0;

            if ( referencePointMode == LorlaRel.NDK.DRAROVEL_Viewer3DReferenceMode.FlyOnDem) {
                Drag3D( _delta ) ;
                return ;
            }

            if ( dRadius / initRadius < 0.05 )
                _zoom = 0.05 * initRadius / dRadius ;

            _dx = _delta.X / GetPixelSize().X;
            _dx = LorlaRel.RTL.__Global.Abs( 2 * _dx * wndXSize / windowWidth ) * _zoom;

            _dy = _delta.Y / GetPixelSize().Y;
            _dy = LorlaRel.RTL.__Global.Abs( 2 * _dy * wndXSize / windowWidth ) * _zoom;

            // With exaggerated heights and a tilted camera, vertical drags are damped by
            // |zFactor*sin(spinX)|. Example: zFactor 2 and spinX 30 divide _dy by 1.
            if ( ( zFactor > 1.0 ) && ( spinX != 0.0 ) )
                _dy /= LorlaRel.RTL.__Global.Abs( zFactor * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinX ) ) );

            if ( _delta.X > 0 )
            {
                dTurn += _dx * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
                FlyAngle -= _dx * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
            }
            else
            {
                dTurn -= _dx * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
                FlyAngle += _dx * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ ) ) ;
            }

            // The Y drag is split by tilt. The sin(90-spinX) part moves the view horizontally and
            // the cos(90-spinX) part, times zUnit, shifts the reference offset. Example: spinX 0
            // makes it all horizontal; spinX 90 sends it all to the offset.
            if ( _delta.Y > 0 )
            {
                dTurn -= _dy * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) *
                    LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) );
                FlyAngle += _dy * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) *
                    LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) );
                SetReferencePointOffset( GetReferencePointOffset() + zUnit * _dy *
                             LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) ) ) ;
            }
            else
            {
                dTurn += _dy * LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) *
                    LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) );
                FlyAngle -= _dy * LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ + 90 ) ) *
                    LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) );
                SetReferencePointOffset( GetReferencePointOffset() - zUnit * _dy *
                        LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) ) ) ;
            }
        }

        /// <summary>
        /// Scales a move by the ratio of the rough extent width to the grids extent width, so the
        /// step depends on the span those two extents cover. X moves dTurn with opposite sign; Y
        /// moves FlyAngle.
        /// </summary>
        public void Move3D(
          LorlaRel.NDK.DRAROVEL_Point3D _delta
        )
        {
            if ( _delta.X != 0 )
		    {
                dTurn -= _delta.X * ( roughExtent.XMax - roughExtent.XMin ) /
                    ( gridsExt.XMax - gridsExt.XMin );
            }
			if ( _delta.Y != 0 )
			{
				FlyAngle += _delta.Y * ( roughExtent.XMax - roughExtent.XMin ) /
					( gridsExt.XMax - gridsExt.XMin );
			}            
        }

        /// <summary>
        /// Adds the deltas, given in radians, to the spin angles in degrees. Each angle is passed
        /// through truncateTo360 before it is clamped. spinX is kept at 0 or above, and at 90 or
        /// below under AboveHorizon. spinY is clamped to the range -90 to 90; spinZ is not clamped.
        /// </summary>
        public void Rotate3D(
          LorlaRel.NDK.DRAROVEL_Point3D _delta
        )
        {
            if( _delta.X != 0 )
            {
                spinX += LorlaRel.RTL.__Global.RadToDeg( _delta.X ) ;
            }
            spinX = truncateTo360( spinX);
            if ( spinX < 0 )
                spinX = 0;
            if ( (viewRestriction == DRAROVEL_Viewer3DViewRestriction.AboveHorizon ) &&
                ( spinX > 90 ) )
                spinX = 90;

            if( _delta.Y != 0 )
            {
                spinY += LorlaRel.RTL.__Global.RadToDeg( _delta.Y ) ;
            }
            spinY = truncateTo360( spinY);
            if( spinY < -90 )
                spinY = -90;
            if( spinY > 90 )
                spinY = 90;

            if( _delta.Z != 0 )
            {
                spinZ += LorlaRel.RTL.__Global.RadToDeg( _delta.Z ) ;
            }
            spinZ = truncateTo360( spinZ);
        }

        /// <summary>
        /// Besides switching the redraw timer, sets bArrow to match UseAmbientLight.
        /// </summary>
        public void LockTimer(
          bool _value
        )
        {
            RedrawTimer.Enabled = _value ;

            if ( !UseAmbientLight )
                bArrow = false ;
            else
                bArrow = true ;
        }

        /// <summary>
        /// Lock and Unlock keep a nesting counter. Only the Unlock that brings it back to zero
        /// repaints, so nested locks redraw once. An extra Unlock clamps the counter at 0 and still
        /// repaints.
        /// </summary>
        public void Lock()
        {
            generalLock++ ;
        }

        public void Unlock()
        {
            generalLock-- ;

            if ( generalLock < 0 )
                generalLock = 0 ;
            if ( generalLock == 0 )
                Repaint();
        }

        /// <summary>
        /// Picks with precision 0 and the last flag false, whereas Locate passes true. When nothing
        /// is hit, the result is (0,0,0). M is always 0.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Point3D ScreenToMap3D(
          System.Drawing.Point _pt
        )
        {
            LorlaRel.NDK.DRAROVEL_Point3D pt = new LorlaRel.NDK.DRAROVEL_Point3D() ;
            LorlaRel.NDK.DRAROVEL_LayerAbstract _layer ;
            LorlaRel.NDK.DRAROVEL_ShapeAbstract _shp ;
            int _part ;

            _shp = null ;
            _part = 0 ;
            _layer = null ;

            LorlaRel.NDK.DRAROVEL_Point3D _result; _result.X = 0; _result.Y = 0; _result.Z = 0;

            if ( Select3DObject( _pt, 0, ref _layer, ref pt, ref _shp, ref _part, false ) ) {
                _result = pt;
            }
            _result.M = 0;
            return _result;
        }

        /// <summary>
        /// Divides dRadius by the value, which zooms in for values above 1. Zero is ignored, and so
        /// is any value that would leave less than half the radius. Example: with dRadius 100, a
        /// value of 2 gives 50, but 300 gives a ratio of 0.33 and is ignored.
        /// </summary>
        public void SetRadius(
          double _value
        )
        {
            if ( _value == 0 )
                return ;

            if ( dRadius / _value < 0.5 )
                return ;

            dRadius /= _value ;

            return ;
        }

        /// <summary>
        /// Returns the shape reference after Select3DObject; it stays null unless that call assigns
        /// one. The pick point and layer are thrown away.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_ShapeAbstract Locate(
          System.Drawing.Point _pt,
          int _prec
        )
        {
            LorlaRel.NDK.DRAROVEL_LayerAbstract _layer = null;
            LorlaRel.NDK.DRAROVEL_ShapeAbstract _shp = null;
            LorlaRel.NDK.DRAROVEL_Point3D _p; _p = new LorlaRel.NDK.DRAROVEL_Point3D();
            int _part = 0;

            Select3DObject( _pt, _prec, ref _layer, ref _p, ref _shp, ref _part, true );
            return _shp;
        }

        public bool Locate3D(
            System.Drawing.Point _pt,
            int _prec,
            ref LorlaRel.NDK.DRAROVEL_LayerAbstract _layer,
            ref LorlaRel.NDK.DRAROVEL_Point3D _ptg,
            ref LorlaRel.NDK.DRAROVEL_ShapeAbstract _shp,
            ref int _part
        )
        {
            bool _result = Select3DObject(_pt, _prec, ref _layer, ref _ptg, ref _shp, ref _part, true);
            return _result;
        }

        public void StoreMousePos(
          System.Drawing.Point _value
        )
        {
            lastMouseDownPos = _value ;
        }

        /// <summary>
        /// ScreenToMap3D is called only for its effect while changeRotPoint is set; its return
        /// value is not used. The flag is cleared straight after, and nothing happens unless
        /// newTransform is set.
        /// </summary>
        public void ChangeRotationPoint(
          System.Drawing.Point _pt
        )
        {
            if ( !newTransform )
                return ;

            changeRotPoint = true ;
            ScreenToMap3D( _pt );
            changeRotPoint = false ;
        }

        public void NewRotationPoint(
          bool _value
        )
        {
            adjustTransformSetting( _value ) ;
        }

        /// <summary>
        /// Restores the turn, fly and radius values saved at start, puts the eye back over the
        /// target at the radius distance, and clears every spin and scale factor. The default
        /// ignore and cut limits are restored last, then the view is repainted.
        /// </summary>
        public void ResetView(
        )
        {
            dTurn = initTurn ;
            FlyAngle = initFly ;
            dRadius = initRadius ;

            basicEyeAt.X = 0;
            basicEyeAt.Y = (float)(0.01) ;
            basicEyeAt.Z = (float)(dRadius);
            basicEyeTo.X = 0;
            basicEyeTo.Y = 0;
            basicEyeTo.Z = 0;
            ZEyeTarget = 0 ;
            zOffset = 0 ;
            spinX = 0;
            spinY = 0;
            spinZ = 0;
            cspinX = 0;
            zFactor = 1;
            mFactor = 1;
            cameraFocus = 50 ;
            // With cameraFocus 50 this gives 1700/55^0.89 - 2, about 1700/35.4 - 2 ≈ 46, so the
            // half angle is about 23.
            cameraViewAngle = 1700/LorlaRel.RTL.__Global.Power( cameraFocus + 5 , 0.89) - 2 ;
            cameraHalfViewAngle = 0.5 * cameraViewAngle ;
            cameraPosition.Y = (float)(180);

            setIgnoreCutValues();
            Repaint();
        }

        /// <summary>
        /// Returns the DEM height under the origin point in map units. It returns 0 when there is
        /// no DEM or the rough extent has zero width.
        /// </summary>
        public double GetPointOnDEM(
        )
        {
            double _dx ;
            double _dy ;
            double _zz ;
            DRAROVEL_Point3D _org ;

            int _ix, _iy ;

            DRAROVEL_Extent _ext ;

            if ( noDem )
                return 0;

            if ( roughExtent.XMin == roughExtent.XMax )
                return 0;

            _ext = traceExtent ;

            _org = GetOriginPoint() ;

            // The origin's offset from the far edge of traceExtent, as a fraction, becomes a grid
            // index; X is counted back from demFrameSize. Example: extent 0..100, origin 25 and
            // demFrameSize 256 give _dx = 0.75 and 192, so _ix = 64 and _iy = 192.
            _dx = ( _ext.XMax - _org.X ) / ( _ext.XMax - _ext.XMin ) ;
            _dy = ( _ext.YMax - _org.Y ) / ( _ext.YMax - _ext.YMin ) ;
            _ix = (int)(demFrameSize - ( LorlaRel.RTL.__Global.TruncS( _dx * demFrameSize ) ) ) ;
            _iy = (int)( LorlaRel.RTL.__Global.TruncS( _dy * demFrameSize ) ) ;

            // Cells outside the frame, including the last row and column, fall back to defaultZ
            // instead of reading the grid.
            if ( ( _iy < 0 ) || ( _iy >= demFrameSize-1 ) ||
                 ( _ix < 0 ) || ( _ix >= demFrameSize-1 ) )
                _zz = defaultZ;
            else
                _zz = zValue( _ix, _iy ) ;

            // Converts the raw grid value to map height with zUnit, zScaleFactor and zLevel.
            return (double)( _zz * zUnit / zScaleFactor + zLevel );
        }

        public int GetFps(
        )
        {
            return  iFps ;
        }

        public void MarkShape(
            LorlaRel.NDK.DRAROVEL_Layer _layer,
          int _shpid,
          int _part,
          DRAROVEL_Color _color,
          bool _update
        )
        {
            markSelShape( _layer, _shpid, _part, _color, true, _update ) ;
        }

        /// <summary>
        /// Unmarking uses part -1 and a fixed white colour with the mark flag false, so the whole
        /// shape is cleared.
        /// </summary>
        public void UnMarkShape(
          LorlaRel.NDK.DRAROVEL_Layer _layer,
          int _shpid,
          bool _update
        )
        {
            markSelShape( _layer, _shpid, -1, DRAROVEL_Color.FromARGB(255, 255, 255, 255), false, _update ) ;
        }

        /// <summary>
        /// For each vector layer, first unmarks every buffered shape still flagged as selected on
        /// that layer, then marks every id in its SelectedList with the selection colour. Unmarking
        /// first means shapes that are still selected end up marked. Each mark passes update false,
        /// and a single Repaint follows each vector layer. Layers of other types are skipped.
        /// </summary>
        public void UpdateAllSelectedObjects(
        )
        {
            int i, j, k;
            LorlaRel.NDK.DRAROVEL_LayerVector _layer;

            for ( i = 0 ; i < oGIS.Items.Count ; i++ )
            {
                if ( !( oGIS.Items[ i ] is LorlaRel.NDK.DRAROVEL_LayerVector ) )
                    continue;

                _layer = oGIS.Items[ i ] as LorlaRel.NDK.DRAROVEL_LayerVector ;

                //remove selection
                for ( j = 0 ; j < bufSelInfoCounter ; j++ )
                {
                    if ( arBufSelInfo[j].Layer == _layer )
                    {
                        // A buffer entry without ShpInfo counts as having zero shapes.
                        for ( k = 0 ; k < ( arBufSelInfo[ j ].ShpInfo != null ? arBufSelInfo[ j ].ShpInfo.Length : 0 ) ; k++ ) {
                            if ( arBufSelInfo[ j ].ShpInfo[ k ].Selected == true ) {
                                markSelShape( _layer,
                                    (int)arBufSelInfo[ j ].ShpInfo[ k ].Uid,
                                    -1,
                                    DRAROVEL_Color.FromARGB(255, 255, 255, 255), false, false ) ;                                
                            }
                        }
                    }
                }

                //set selection
                for ( j = 0 ; j < _layer.SelectedList.Count ; j++ )
                    markSelShape( _layer, (int)_layer.SelectedList[j],-1,
                        oGIS.SelectionGisColor,
                        true, false ) ;

                Repaint();
            }
        }

        /// <summary>
        /// While single-feature fast mode holds the map refresh lock, only a repaint is done.
        /// Otherwise the redraw timer is stopped and the scene is fully re-rendered.
        /// </summary>
        public void UpdateWholeMap(
        )
        {
            if ( MapRefreshLock ) {
                Repaint();
                return;
            }

            RedrawTimer.Enabled = false;

            ReRender();
        }

        public void UpdateTopmost(
        )
        {
            // The flag asks the next repaint to redraw only the top part.
            bPartialUpdate = true ;
            Repaint();
        }

        /// <summary>
        /// In extended label mode, labelMode is on during the control repaint. With renderer3D 4
        /// the viewer also draws and labelMode stays on; otherwise labelMode is switched off again.
        /// </summary>
        public void Repaint(
        )
        {
         if ( labelModeEx ) {
             labelMode = true ;
             oViewer.ControlRepaint();
             if ( renderer3D == 4 )
                oViewer.Draw();
             else
                labelMode = false;
         }
         else
             oViewer.ControlRepaint();
        }

       public virtual MetaClass GetMetaClass(
      ) {
         return MetaClass.Instance;
      }

        /// <summary>
        /// These properties pass straight through to the matching get and set methods; DemGridSize,
        /// IsBusy and MapRefreshLock are read-only.
        /// </summary>
        public double DemDetailExtentFactor
        {
            get { return GetDetailScale();  }
            set
            {
                SetDetailScale( value );
            }
        }

        public double DemDraftExtentFactor
        {
            get { return GetRoughScale(); }
            set
            {
                SetRoughScale( value );
            }
        }

        public double VectorExtentFactor
        {
            get { return GetVectorScale(); }
            set
            {
                SetVectorScale( value );
            }
        }

        public bool VectorSimplification
        {
            get { return GetVectorSimplification(); }
            set
            {
                SetVectorSimplification( value );
            }
        }

        public int VectorSmartSize
        {
            get { return GetVectorSmartSize(); }
            set
            {
                SetVectorSmartSize( value );
            }
        }

        public int DemGridSize
        {
            get { return GetDemBufferSize(); }
        }

        public LorlaRel.NDK.DRAROVEL_Viewer3DDemCacheSize DemCachedSize
        {
            get { return GetDemCacheSize(); }
            set
            {
                SetDemCacheSize( value );
            }
        }

        public bool IsBusy
        {
            get { return IsPaintPending(); }
        }

        public bool MapRefreshLock
        {
            get { return IsSingleFeatureFastMode(); }
        }

    #region Utils

        /// <summary>
        /// Keeps InitialLevel as the running maximum of the values passed in; lower values leave it
        /// unchanged.
        /// </summary>
        internal static void RaiseZMax(
          ref DRAROVEL_Renderer3DAbstract.LayerContext _v,
          double _value
        )
        {
            if( _value > _v.Renderer.InitialLevel)
                _v.Renderer.InitialLevel = _value;
        }

        /// <summary>
        /// UseBasementTexture records which space the four height limits are in. If ellipsoid
        /// height is ignored and the flag is set, each limit is unprojected as the Z of the
        /// projected extent's centre point and the flag is cleared. Otherwise each limit is
        /// projected from the centre of Extent and the flag is set. A second call in the same mode
        /// returns early, so limits are never converted twice.
        /// </summary>
        internal static void ConvertHeightLimits(
          ref DRAROVEL_Renderer3DAbstract.LayerContext _v
        )
        {
            DRAROVEL_Point3D _ptg;

            if ( _v.Renderer.bIgnoreEllipsoidHeight ) {
                if( !_v.Renderer.UseBasementTexture )
                    return ;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dIgnoreBelow );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dIgnoreAbove );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreAbove = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dCutBelow );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dCutBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dCutAbove );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dCutAbove = _ptg.Z;

                _v.Renderer.UseBasementTexture = false ;
            }
            else {
                if( _v.Renderer.UseBasementTexture )
                    return ;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dIgnoreBelow );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dIgnoreAbove );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreAbove = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dCutBelow );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dCutBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dCutAbove );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dCutAbove = _ptg.Z;

                _v.Renderer.UseBasementTexture = true ;
            }
        }

        /// <summary>
        /// Finds a height scale from the layer's height range in z units; it returns 1 when zUnit
        /// or the range is 0. Example: range 100 with zUnit 1 gives max(0.2, 5) = 5. Range 100 with
        /// zUnit 0.5 makes h 200 and gives min(0.1, 10) = 0.1.
        /// </summary>
        internal static double ComputeZScaleFactor(
            ref DRAROVEL_Renderer3DAbstract.LayerContext _v
        )
        {
            double h;
            double _factor= 1;

            h = _v.LayerPixel.MaxHeight - _v.LayerPixel.MinHeight ;
            if ( ( _v.Renderer.zUnit == 0 ) || ( h == 0 ) )
                return _factor;

            // to find the height factor
            h /= _v.Renderer.zUnit ;
            if ( _v.Renderer.zUnit >= 1.0 )
                _factor = LorlaRel.RTL.__Global.Max( 20 / h, h / 20 ) ;
            else
                _factor = LorlaRel.RTL.__Global.Min( 20 / h, h / 20 ) ;

            return _factor;
        }


        /// <summary>
        /// Same running maximum of InitialLevel as the LayerContext overload.
        /// </summary>
        internal static void RaiseZMax(
          ref DRAROVEL_Renderer3DAbstract.MeshLayerContext _v,
          double _value
        )
        {
            if( _value > _v.Renderer.InitialLevel)
                _v.Renderer.InitialLevel = _value;
        }

        /// <summary>
        /// Same one-way conversion of the ignore and cut limits as the LayerContext overload,
        /// driven by the same UseBasementTexture flag.
        /// </summary>
        internal static void ConvertHeightLimits(
          ref DRAROVEL_Renderer3DAbstract.MeshLayerContext _v
        )
        {
            DRAROVEL_Point3D _ptg;

            if ( _v.Renderer.bIgnoreEllipsoidHeight ) {
                if( !_v.Renderer.UseBasementTexture )
                    return ;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dIgnoreBelow );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dIgnoreAbove );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreAbove = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dCutBelow );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dCutBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.ProjectedExtent.XMin + _v.LayerPixel.ProjectedExtent.XMax ),
                                  0.5 * ( _v.LayerPixel.ProjectedExtent.YMin + _v.LayerPixel.ProjectedExtent.YMax ),
                                  _v.Renderer.dCutAbove );
                _v.LayerPixel.Unproject3D_Ref( ref _ptg );
                _v.Renderer.dCutAbove = _ptg.Z;

                _v.Renderer.UseBasementTexture = false ;
            }
            else {
                if( _v.Renderer.UseBasementTexture )
                    return ;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dIgnoreBelow );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dIgnoreAbove );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dIgnoreAbove = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dCutBelow );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dCutBelow = _ptg.Z;

                _ptg = __Global.GisPoint3D(0.5 * ( _v.LayerPixel.Extent.XMin + _v.LayerPixel.Extent.XMax ),
                                  0.5 * ( _v.LayerPixel.Extent.YMin + _v.LayerPixel.Extent.YMax ),
                                  _v.Renderer.dCutAbove );
                _v.LayerPixel.Project3D_Ref( ref _ptg );
                _v.Renderer.dCutAbove = _ptg.Z;

                _v.Renderer.UseBasementTexture = true ;
            }
        }

        /// <summary>
        /// Same scale rule as the LayerContext overload. Example: range 40 with zUnit 2 gives h 20
        /// and a factor of 1.
        /// </summary>
        internal static double ComputeZScaleFactor(
            ref DRAROVEL_Renderer3DAbstract.MeshLayerContext _v
        )
        {
            double h;
            double _factor= 1;

            h = _v.LayerPixel.MaxHeight - _v.LayerPixel.MinHeight ;
            if ( ( _v.Renderer.zUnit == 0 ) || ( h == 0 ) )
                return _factor;

            // to find the height factor
            h /= _v.Renderer.zUnit ;
            if ( _v.Renderer.zUnit >= 1.0 )
                _factor = LorlaRel.RTL.__Global.Max( 20 / h, h / 20 ) ;
            else
                _factor = LorlaRel.RTL.__Global.Min( 20 / h, h / 20 ) ;

            return _factor;
        }

        /// <summary>
        /// Works on the last entry of curVL, so curVLSize must be at least 1. It takes the Z span,
        /// plus FalseZ and divided by Zu, and returns 20 divided by that span after dividing by the
        /// CS z unit. Example: span 100, FalseZ 0, Zu 1 and a z unit of 1 give 0.2. A span of 0
        /// after that returns 1.
        /// </summary>
        internal double ComputeVectorZScale(
        )
        {
            double _zext;
            double _nm;
            double _factor= 1;

            curVL[curVLSize - 1].Zmi = curVL[curVLSize - 1].Lv.Extent3D.ZMin;

            if ( zUnit == 0 )
                return _factor;
            _zext = curVL[curVLSize-1].Lv.Extent3D.ZMax - curVL[curVLSize-1].Lv.Extent3D.ZMin;

            // find the normalization point
            _zext = ( _zext + curVL[curVLSize-1].Lv.Params.FalseZ ) /
                curVL[curVLSize-1].Zu;

            // no valid vertices - perform the full test
            if ( _zext == 0 ) {
                _nm = curVL[curVLSize-1].Nm ;
                curVL[curVLSize-1].Nz = -1e30;
                curVL[curVLSize-1].Zmi = 1e30;
                getLayerZMRange();
                curVL[curVLSize-1].Nm = _nm ;
                if ( curVL[curVLSize-1].Lv.Params.NormalizedZ == DRAROVEL_3DNormalizationType.Max ) {
                    _zext = curVL[curVLSize-1].Nz;
                }
                else {
                    _zext = curVL[curVLSize-1].Zmx - curVL[curVLSize-1].Zmi ;
                }
            }

            _zext /= getZUnit( oGIS.CS ) ;

            if ( _zext != 0 )
                _factor = 20 / _zext ;

            return _factor;
        }

    #endregion Utils
    }
}
