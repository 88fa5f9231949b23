/*
 * Builds the 3D renderer's scene parameters from the map's layers and the camera angles.
 * updateLayerExistance resets the z range and calls layersRangeSetting(true). That walks
 * oGIS.Items and hands each active layer to the per-kind methods. Those widen zLevel/zLevelMax and
 * append records to curDem, curMesh and curVL. setZUnit then derives the metres-per-scene-unit
 * scale. Camera state (spinX, spinZ, cspinX, dRadius) is turned into position and rotation by
 * updateCameraParams, which raises RedrawRequested. updateFrameSizes sizes the grid buffers and
 * calls setLeftColumn, which must run after demFrameSize changes. setInitialLevel chains these
 * once, guarded by UseDemCache.
 */
using System;

using LorlaRel.NDK;
using LorlaRel.RTL;
using System.Drawing.Imaging;

#pragma warning disable 618
using System.Runtime.CompilerServices;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// truncate value to (-2pi to 2pi) interval
        /// </summary>
        protected internal double truncateTo2Pi(double _value)
        {
            // The result range depends on which branch runs, so callers cannot assume one fixed
            // interval.
            double _res = _value;
            double _tp = Math.PI * 2;
            // Values above 2π lose whole turns until below 2π, e.g. 7 gives about 0.717; exactly
            // 2π falls through and is returned unchanged.
            if (_res > _tp) {
                do {
                    _res -= _tp;
                } while (_res >= _tp);
                return _res;
            }

            // Values below -2π gain whole turns but stay negative, e.g. -7 gives about -0.717,
            // because this branch returns before the shift below.
            if (_res < -_tp) {
                do {
                    _res += _tp;
                } while (_res <= -_tp);
                return _res;
            }

            // Only inputs already in [-2π, 0) are moved into [0, 2π), e.g. -1 gives about 5.283.
            if (_res < 0)
                _res = _tp + _res;

            return _res;
        }

        /// <summary>
        /// truncate value to 360 interval
        /// </summary>
        protected internal double truncateTo360(double _value)
        {
            // Same scheme in degrees: 370 gives 10, -370 gives -10 (still negative), -10 gives
            // 350, and exactly 360 is returned as is. updateCameraParams adds 360 afterwards for
            // the negative case.
            double _res = _value;
            if (_res > 360) {
                do {
                    _res -= 360;
                } while (_res >= 360);
                return _res;
            }

            if (_res < -360) {
                do {
                    _res += 360;
                } while (_res <= -360);
                return _res;
            }

            if (_res < 0)
                _res = 360 + _res;

            return _res;
        }

        /// <summary>
        /// set camera rotation X (Y) 
        /// </summary>
        protected internal void setCameraRotationX(double _value)
        {
            // Takes a tilt in radians and either moves the camera to the new tilt at the same
            // height or, when that move would shift the eye too far, leaves the camera and records
            // the pending tilt in cspinX and basicEyeTo.Y. spinX is the angle from the vertical,
            // as cameraPositionEx.Z = dRadius·cos(spinX) in updateCameraParams shows.
            double _res;
            double _r;
            double _xd;
            double _yd;
            double _lim = 500;

            _res = LorlaRel.RTL.__Global.RadToDeg(_value);

            // for Y < 0
            if (_res <= -90)
                _res = -89.9;

            // for Y > 180    
            if (_res > 90)
                _res = 89.9;

            double _nX = 90 - _res;

            // cspinX is the pending tilt change relative to the committed spinX; zero means no
            // change and skips all the work below.
            if (_nX != spinX)
                cspinX = _nX - spinX;
            else
                cspinX = 0;

            // Capping below 90 keeps Math.Tan(cspinX) finite in the look-target offset.
            if (cspinX >= 90)
                cspinX = 89.9;

            // Zeroed on every call, so an offset from an earlier call is dropped unless this call
            // sets one again.
            basicEyeTo.Y = 0;

            if (cspinX != 0) {
                // _r is the radius that keeps the eye height dRadius·cos(spinX) unchanged at the
                // new angle _nX. With spinX 90 that height is zero and cannot be kept, so the
                // radius stays as is.
                if (spinX == 90)
                    _r = dRadius;
                else
                    _r = dRadius *
                         Math.Cos(LorlaRel.RTL.__Global.DegToRad(spinX)) / Math.Cos(LorlaRel.RTL.__Global.DegToRad(_nX));

                // _xd and _yd are the eye's horizontal position at the new angle and radius,
                // offset by dTurn/FlyAngle and by the current horizontal reach dRadius·sin(spinX)
                // along direction spinZ.
                _xd = _r * Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                      Math.Sin(LorlaRel.RTL.__Global.DegToRad(_nX)) + dTurn -
                      dRadius * Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                      Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));

                _yd = FlyAngle - dRadius * Math.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                      Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinX)) + _r * Math.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                      Math.Sin(LorlaRel.RTL.__Global.DegToRad(_nX));

                // Example: spinX 60 and input 0 rad give _nX 90 and cspinX 30. cos(90°) is near
                // zero, so _r and then _xd or _yd become huge and exceed ±500. The eye is then not
                // moved; instead the look target is shifted by -dRadius·tan(30°) ≈ -0.577·dRadius.
                if (((_xd > _lim) || (_xd < -_lim) || (_yd > _lim) || (_yd < -_lim) || (spinX == 90)) && (cspinX > 0)) {
                    basicEyeTo.Y = (float)(-dRadius * Math.Tan(LorlaRel.RTL.__Global.DegToRad(cspinX)));
                    basicEyeTo.Y = reverseValue(basicEyeTo.Y);
                }
                else {
                    // basicEyeTo.Y was zeroed above, so this commits the move whenever the new
                    // angle stays below the horizontal. It adopts the new radius and angle and
                    // clears the pending tilt.
                    if ((basicEyeTo.Y == 0) && (_nX < 90)) {
                        dRadius = _r;
                        spinX = _nX;
                        cspinX = 0;
                    }
                    else {
                        basicEyeTo.Y = (float)(-dRadius * Math.Tan(LorlaRel.RTL.__Global.DegToRad(cspinX)));
                        basicEyeTo.Y = reverseValue(basicEyeTo.Y);
                    }
                }
            }
        }


        /// <summary>
        /// add data related to every single tile in the tiles list
        /// </summary>
        protected internal void addVectorTilesInfo(int _tp, int _no)
        {
            // Skips recording when the active layer (currentML if set, otherwise currentVL) paints
            // from its cache, or during a partial update.
            if (this.currentML != null) {
                if (currentML.CachedPaint)
                    return;
            }
            else {
                if (currentVL.CachedPaint)
                    return;
            }

            if (bPartialUpdate)
                return;

            vectorTilesInfoCounter++;
            // The array grows by exactly one slot per recorded tile, which copies the whole array
            // each time.
            System.Array.Resize(ref arVectorTilesInfo, vectorTilesInfoCounter);

            int _k = vectorTilesInfoCounter - 1;
            // The layer stored is always currentVL, even when the cache check above used
            // currentML. ToDraw starts false for each new entry.
            arVectorTilesInfo[_k].Layer = currentVL;
            arVectorTilesInfo[_k].TileType = _tp;
            arVectorTilesInfo[_k].TileIndex = _no;
            arVectorTilesInfo[_k].ToDraw = false;
        }

        /// <summary>
        /// Fills a demFrameSize × demFrameSize block with noDataValue. The array must already have
        /// at least that many rows of at least that length; updateFrameSizes sizes arGrid_r and
        /// arGrid_w that way.
        /// </summary>
        protected internal void init_arGrid(ref float[][] _array)
        {
            for (int _i = 0; _i < demFrameSize; _i++) {
                for (int _j =0; _j < demFrameSize; _j++) {
                    _array[_i][_j] = (float)noDataValue;
                }
            }
        }
        protected internal void setLeftColumn()
        {
            // current range in 3D image
            xMin = -baseSize;
            // The scene box is ±baseSize wide and ±baseSize·grdRatio tall. The screen extent is a
            // square of ±CutOffset in the same scene units.
            xMax = baseSize;
            yMin = -baseSize * grdRatio;
            yMax = baseSize * grdRatio;

            scrExtent = __Global.GisExtent(-CutOffset, -CutOffset, CutOffset, CutOffset);

            // left column horizontal position

            // view extent delta
            // that is a real extent on untransformed data
            // in grid points
            double _dx = gridsExt.XMax - gridsExt.XMin;
            double _dy = gridsExt.YMax - gridsExt.YMin;

            double _xdelta = xMax - xMin;
            double _ydelta = yMax - yMin;

            // Maps the screen extent back into grid coordinates by linear scaling: the scene's x
            // span of 2·baseSize corresponds to the grid's x span _dx.
            DRAROVEL_Extent _viewExt = __Global.GisExtent(gridsExt.XMin -
                                                 _dx * (xMin - scrExtent.XMin) /_xdelta,
                                                 gridsExt.YMax -
                                                 _dy * (scrExtent.YMax - yMin) /_ydelta,
                                                 gridsExt.XMin +
                                                 _dx * (scrExtent.XMax - xMin) /_xdelta,
                                                 gridsExt.YMax +
                                                 _dy * (yMin - scrExtent.YMin) /_ydelta);

            // DemMarginSize is the first of demFrameSize evenly spaced columns whose x reaches
            // gridsExt.XMin. It is demFrameSize if none does. Example: baseSize 100, CutOffset
            // 150, grid x 0..1000 give a view x of -250..1250. With demFrameSize 32 the spacing is
            // about 48.39, so the margin is 6 columns.
            double _diLeng = (_viewExt.XMax - _viewExt.XMin) / (demFrameSize - 1);
            double _diV;
            int _iX;

            for (_iX = 0; _iX < demFrameSize; _iX++) {
                _diV = _viewExt.XMin + _iX * _diLeng;

                if (_diV >= gridsExt.XMin)
                    break;
            }
            DemMarginSize = _iX;
        }

        protected internal void setIgnoreCutValues()
        {
            // Only a re-render with default ignore/cut limits overwrites the four limits;
            // otherwise any values already set are kept.
            if (!reRenderCall || !bDefaultIgnoreCut)
                return;

            // The margin is half the absolute sum of the bounds, not half the range. For zLevelMin
            // 100 and zLevelMax 300 it is 200, so ignore/cut-above becomes 500 and
            // ignore/cut-below -100.
            double _val = Math.Abs(zLevelMax + zLevelMin) / 2;

            dIgnoreAbove = zLevelMax + _val;
            dCutAbove    = dIgnoreAbove;

            dIgnoreBelow = zLevelMin - _val;
            dCutBelow    = dIgnoreBelow;
        }

        protected internal void setExtent()
        {
            // exExtent is first made to match the scene aspect: its YMax is moved so that height =
            // width · grdRatio.
            double _x = exExtent.XMax - exExtent.XMin;
            double _y = _x * grdRatio;
            exExtent.YMax = exExtent.YMin + _y;

            double _xPosition = (gridsExt.XMin + gridsExt.XMax) / 2;
            double _yPosition = (gridsExt.YMin + gridsExt.YMax) / 2;

            // Each value scales a scene bound by where the matching exExtent edge lies relative to
            // the gridsExt centre and edge. With grid x 0..1000 (centre 500) and exExtent.XMin
            // 250, ViewXMin = xMin · 250/500 = 0.5·xMin. A grid with zero width or height divides
            // by zero here.
            ViewXMin = xMin * (_xPosition - exExtent.XMin) / (_xPosition - gridsExt.XMin);
            SpinStepX = xMax * (exExtent.XMax - _xPosition) / (gridsExt.XMax - _xPosition);

            SpinStepY = yMin * (exExtent.YMax - _yPosition) / (gridsExt.YMax - _yPosition);
            SpinStepZ = yMax * (_yPosition - exExtent.YMin) / (_yPosition - gridsExt.YMin);
        }

        protected internal void setViewExtent(DRAROVEL_Extent _extent, ref double _xval,
                                              ref double _yval, ref double _dx)
        {
            double _xRef;
            double _yRef;
            double _val;

            // Despite the names, _left and _right are the centre x and centre y of _extent.
            double _left  = (_extent.XMin + _extent.XMax) / 2;
            double _right = (_extent.YMin + _extent.YMax) / 2;

            _xRef = exExtent.XMax - exExtent.XMin;
            _yRef = exExtent.YMax - exExtent.YMin;

            // Outputs are the negated scene position of the extent centre and its width in scene
            // units. Example: exExtent x 0..1000 and scene x -100..100 put centre 750 at scene 50,
            // so _xval = -50. An extent 200 wide gives _dx = 200/1000·200 = 40. Y is flipped, so a
            // larger map y lands lower in scene y.
            _xval = -(xMin + ((_left - exExtent.XMin) / _xRef) * (xMax - xMin));
            _yval = -(yMax - ((_right - exExtent.YMin) / _yRef) * (yMax - yMin));

            _val = _extent.XMax - _extent.XMin;
            _dx = _val / _xRef * (xMax - xMin);
        }

        /// <summary>
        /// Returns the ground metres per scene unit for coordinate system _value, measured along
        /// the horizontal midline of exExtent. Callers divide zUnit by it to get a layer's Zu
        /// factor.
        /// </summary>
        protected internal double getZUnit(DRAROVEL_CSCoordinateSystem _value)
        {
            double _res;
            DRAROVEL_CSProjectedCoordinateSystem _csp;
            DRAROVEL_CSGeographicCoordinateSystem _csg;
            double _dist2D;
            double _dist3D; // meters

            DRAROVEL_Point _p1 = new DRAROVEL_Point(exExtent.XMin, 0.5 * (exExtent.YMax + exExtent.YMin));
            DRAROVEL_Point _p2 = new DRAROVEL_Point(exExtent.XMax, 0.5 * (exExtent.YMax + exExtent.YMin));

            _p1 = oGIS.CS.ToCS(_value, _p1);
            _p2 = oGIS.CS.ToCS(_value, _p2);

            if (_value is DRAROVEL_CSProjectedCoordinateSystem) {
                _csp = _value as DRAROVEL_CSProjectedCoordinateSystem;
                // The scene spans 2·baseSize units, so 0.5·distance/baseSize is metres per scene
                // unit.
                _dist2D = Math.Sqrt(Math.Pow(_p2.X - _p1.X, 2) + Math.Pow(_p2.Y - _p1.Y, 2)); // [units]
                _dist3D = _csp.Units.ToBase(_dist2D); // [m]
                _res = 0.5 * _dist3D / baseSize;
                if (oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem) {
                    _csp = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
                    if (_csp.Units.Factor != 1) {
                        _res = _res / _csp.Units.Factor;
                    }
                    // Here _dist3D cancels out: the result reduces to 0.5·BasementHeight/baseSize,
                    // further divided by the map's unit factor when that factor is not 1. If the
                    // map CS is not projected, the plain metres-per-unit value above is returned.
                    _res = _res * BasementHeight / _dist3D;
                }
            }
            else {
                if (_value is DRAROVEL_CSGeographicCoordinateSystem) {
                    _csg = _value as DRAROVEL_CSGeographicCoordinateSystem;

                    DRAROVEL_Point _pw1 = _csg.ToWGS(_p1);
                    DRAROVEL_Point _pw2 = _csg.ToWGS(_p2);

                    _pw2.X = (_pw1.X + _pw2.X) / 2;
                    _pw2.Y = (_pw1.Y + _pw2.Y) / 2;

                    // The distance is measured from the first point to the midpoint and doubled.
                    // As in the projected branch, it cancels, leaving 0.5·BasementHeight/baseSize.
                    _dist3D = 2 * _csg.Datum.Ellipsoid.Distance(_pw1, _pw2); // [m]
                    _res = 0.5 * _dist3D / baseSize;
                    _res = _res * BasementHeight / _dist3D;
                }
                else {
                    // For other systems the extent width is used directly in map units.
                    _res = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
                }
            }

            return _res;
        }

        protected internal void setZUnit()
        {
            DRAROVEL_CSProjectedCoordinateSystem _csp;
            DRAROVEL_CSGeographicCoordinateSystem _csg;
            double _dist2D;
            double _dist3D; // meters

            // BasementHeight becomes the WGS84 (EPSG 4326) ellipsoid distance across the midline
            // of exExtent. For an unknown CS it keeps its previous value.
            if (!(oGIS.CS is DRAROVEL_CSUnknownCoordinateSystem)) {
                _csg = __Global.CSGeographicCoordinateSystemList().ByEPSG(4326);
                DRAROVEL_Extent tmpExt = oGIS.CS.ExtentToWGS(exExtent);
                DRAROVEL_Point _p1 = new DRAROVEL_Point(tmpExt.XMin, 0.5 * (tmpExt.YMax + tmpExt.YMin));
                DRAROVEL_Point _p2 = new DRAROVEL_Point(tmpExt.XMax, 0.5 * (tmpExt.YMax + tmpExt.YMin));
                BasementHeight = _csg.Datum.Ellipsoid.Distance(_p1, _p2);
            }

            DRAROVEL_Point _pOne = new DRAROVEL_Point(exExtent.XMin,
                                              0.5 * (exExtent.YMax + exExtent.YMin));
            DRAROVEL_Point _pTwo = new DRAROVEL_Point(exExtent.XMax,
                                              0.5 * (exExtent.YMax + exExtent.YMin));

            if (oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem) {
                _csp = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
                _dist2D = Math.Sqrt(Math.Pow(_pTwo.X - _pOne.X, 2) + Math.Pow(_pTwo.Y - _pOne.Y, 2)); // [units]
                _dist3D = _csp.Units.ToBase(_dist2D); // [m]
                // zUnit is ground metres per scene unit, e.g. a 10000 m wide extent with baseSize
                // 100 gives 50.
                zUnit = 0.5 * _dist3D / baseSize;
            }
            else {
                if (oGIS.CS is DRAROVEL_CSGeographicCoordinateSystem) {
                    _csg = oGIS.CS as DRAROVEL_CSGeographicCoordinateSystem;

                    DRAROVEL_Point _pw1 = _csg.ToWGS(_pOne);
                    DRAROVEL_Point _pw2 = _csg.ToWGS(_pTwo);

                    _pw2.X = (_pw1.X + _pw2.X) / 2;
                    _pw2.Y = (_pw1.Y + _pw2.Y) / 2;

                    _dist3D = 2 * _csg.Datum.Ellipsoid.Distance(_pw1, _pw2); // [m]
                    zUnit = 0.5 * _dist3D / baseSize;

                }
                else {
                    // For an unknown or other system, zUnit and _dist3D stay in map units, and a
                    // zero BasementHeight is replaced by 1.
                    _dist3D = exExtent.XMax - exExtent.XMin;
                    zUnit = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
                    if (BasementHeight == 0)
                        BasementHeight = 1;
                }
            }
            // gisCSzUnit is metres per map unit; in the map-unit branch it is exactly 1.
            gisCSzUnit = _dist3D / (exExtent.XMax - exExtent.XMin);
        }

        /// <summary>
        /// parameters of loading/deleting layers
        /// mode = true - loading layer
        /// mode = false - deleting layer
        /// </summary>
        // mode = true - new layer
        // mode = false - delete layer
        protected internal void layersRangeSetting(bool _mode)
        {
            // A loading pass empties the three record arrays and their counters before the walk
            // refills them. A pass with _mode false keeps the old records and only updates z
            // ranges and flags.
            if (_mode) {
                curDemSize = 0;
                curMeshSize = 0;
                curVLSize = 0;
                System.Array.Resize(ref curDem, 0);
                System.Array.Resize(ref curMesh, 0);
                System.Array.Resize(ref curVL, 0);
            }

            // Only top-level items are checked for Active here. Nested project and compound
            // children are filtered inside the per-kind methods, and only when _mode is true.
            for (int _i = 0; _i < oGIS.Items.Count; _i++) {
                DRAROVEL_Layer _la = oGIS.Items[_i] as DRAROVEL_Layer;
                if (!_la.Active)
                    continue;

                // Pixel layers are split by 3D mode: Dem feeds the terrain, Shapes feeds the mesh
                // list, and any other mode counts as a draped image.
                if (_la is DRAROVEL_LayerPixel) {
                    DRAROVEL_LayerPixel _lx =  oGIS.Items[_i] as DRAROVEL_LayerPixel;
                    if (_lx.View3D.Mode == DRAROVEL_3DLayerType.Dem) {
                        layerPixelParams(_la, _lx, _mode);
                    }
                    else {
                        if (_lx.View3D.Mode == DRAROVEL_3DLayerType.Shapes) {
                            layerMeshParams(_la, _lx, _mode);
                        }
                        else {
                            noImg = false;
                        }
                    }
                }
                else {
                    if (_la is DRAROVEL_LayerProject) {
                        DRAROVEL_LayerProject _lp = oGIS.Items[_i] as DRAROVEL_LayerProject;
                        layerProjectParams(_la, _lp, _mode);
                    }
                    else {
                        if (_la is DRAROVEL_LayerVector) {
                            layerVectorParams(_la, _mode);
                        }
                        else {
                            if (_la is DRAROVEL_LayerCompoundAbstract) {
                                DRAROVEL_LayerCompoundAbstract _lc = oGIS.Items[_i] as DRAROVEL_LayerCompoundAbstract;
                                layerCompoundParams(_la, _lc, _mode);
                            }
                        }
                    }
                }
            }


            // When no layer changed the bounds, the sentinels set in updateLayerExistance
            // (+3.4E+38 / -3.4E+38) are still inverted, and this swap puts them in order.
            if (zLevel > zLevelMax) {
                double _zVal = zLevel;
                zLevel = zLevelMax;
                zLevelMax = _zVal;
            }

            // if only vector layer is loaded
            if (noDem) {
                // A null curVL makes the comparison false, so with neither DEM nor vector records
                // the scale is 1.
                if (curVL?.Length - 1 >= 0)
                    zScaleFactor = zFactor * curVL[0].Zu;
                else
                    zScaleFactor = 1;
            }
            else {
                // In a loading pass, any layer that cleared noDem also appended to curDem, so
                // curDem[0] exists; the first DEM's unit factor sets the global z scale.
                zScaleFactor = zFactor * curDem[0].Zu;
            }
        }

        /// <summary>
        /// layer params
        /// </summary>
        protected internal void layerPixelParams(DRAROVEL_Layer _la, DRAROVEL_LayerPixel _lx, bool _mode)
        {
            // Handles one pixel layer: as a DEM it widens the scene z range, applies the
            // ignore/cut-below limits, tracks the smallest cell counts and, while loading, appends
            // a curDem record; any other mode only marks that an image exists.
            double _val;
            DRAROVEL_Point3D _p;
            double _factor;

            LayerContext _temp;
            _temp = new LayerContext();
            _temp.Renderer = this;
            _temp.LayerPixel = _lx;

            // Nested children from projects and compounds arrive without an Active check, so this
            // guard is where inactive children are skipped while loading.
            if (_mode && !_la.Active)
                return;

            // DEM, image
            if (_la.View3D.Mode == DRAROVEL_3DLayerType.Dem) {
                noDem = false;

                // min, max values
                double _factorZ = _temp.LayerPixel.Params.ScaleZ;

                // The min and max heights are projected at the layer's centre point, so one point
                // per layer decides its z contribution.
                _p = __Global.GisPoint3D(0.5 * (_temp.LayerPixel.Extent.XMin + _temp.LayerPixel.Extent.XMax),
                                       0.5 * (_temp.LayerPixel.Extent.YMin + _temp.LayerPixel.Extent.YMax),
                                       0);

                _p.Z = _temp.LayerPixel.MinHeight;
                _temp.LayerPixel.Project3D_Ref(ref _p);
                _val = _p.Z * _factorZ + _temp.LayerPixel.Params.FalseZ;
                
                // min z level
                if (_val < zLevel)
                    zLevel = _val;

                _p = __Global.GisPoint3D(0.5 * (_temp.LayerPixel.Extent.XMin + _temp.LayerPixel.Extent.XMax),
                                       0.5 * (_temp.LayerPixel.Extent.YMin + _temp.LayerPixel.Extent.YMax),
                                       0);

                _p.Z = _temp.LayerPixel.MaxHeight;
                _temp.LayerPixel.Project3D_Ref(ref _p);

                if (_temp.LayerPixel.Params.NormalizedZ != DRAROVEL_3DNormalizationType.Off) {
                    _factor = ComputeZScaleFactor(ref _temp);
                }
                else {
                    _factor = 1;
                }

                // Only the maximum is multiplied by the normalization factor; the minimum above
                // uses the raw projected height.
                _val = _factor * _p.Z * _factorZ + _temp.LayerPixel.Params.FalseZ;

                // max z level
                if (_val > zLevelMax)
                    zLevelMax = _val;

                // zLevelMin keeps the unclipped minimum before the cut-below limit may raise
                // zLevel.
                zLevelMin = zLevel;

                // for ignore/cut -below
                ConvertHeightLimits(ref _temp);

                // for cut -below
                if (dIgnoreBelow >= dCutBelow)
                    _val = dIgnoreBelow;
                else
                    _val = dCutBelow;

                // zLevel is raised to the larger of the ignore-below and cut-below limits only
                // when that limit lies inside the current range, so a limit above zLevelMax leaves
                // zLevel alone.
                if ((zLevel < _val) && zLevelMax >= _val)
                    zLevel = _val;

                // for ignore -above
                RaiseZMax(ref _temp, zLevelMax - zLevel);
                
                // The values are cell counts across the layer's projected extent, and the smallest
                // over all DEM layers is kept. updateFrameSizes divides the map width by xDemSize.
                _val = (_temp.LayerPixel.ProjectedExtent.XMax - _temp.LayerPixel.ProjectedExtent.XMin) / 
                        _temp.LayerPixel.CellWidth;
                if (xDemSize > _val)
                    xDemSize = _val;

                _val = (_temp.LayerPixel.ProjectedExtent.YMax - _temp.LayerPixel.ProjectedExtent.YMin) / 
                        _temp.LayerPixel.CellHeight;
                if (yDemSize > _val)
                    yDemSize = _val;

                // loading
                if (_mode) {
                    // Zu converts this layer's heights from its own CS units to scene units via
                    // the ratio of zUnit to getZUnit. The zUnit read here is the value stored
                    // before this pass, since updateLayerExistance calls setZUnit afterwards.
                    curDemSize++;
                    System.Array.Resize(ref curDem, curDemSize);
                    curDem[curDemSize - 1].Lx = _temp.LayerPixel;

                    // [m] -> [unit]
                    curDem[curDemSize - 1].Zu = zUnit / getZUnit(_temp.LayerPixel.CS);
                    // nz
                    if (_temp.LayerPixel.Params.NormalizedZ != DRAROVEL_3DNormalizationType.Off)
                        curDem[curDemSize - 1].Nz = _factor;
                    else
                        curDem[curDemSize - 1].Nz = 1; // not normalized

                    curDem[curDemSize - 1].Shd = _temp.LayerPixel.Params.Pixel.GridShadow;
                }

                // tranparency value for the bottom/sides (<100)
                if (UseWallTexture) {
                    // Across DEM layers the lowest transparency wins: curDemTransp keeps the
                    // minimum, and demTransparency is set back to it when this layer's value is
                    // higher.
                    setDemTransparency1(_temp.LayerPixel.Transparency);
                    if (demTransparency < curDemTransp)
                        curDemTransp = demTransparency;
                    else
                        demTransparency = curDemTransp;
                }
                else {
                    demTransparency = 255;
                }
            }
            else {
                noImg = false;
            }
        }

        /// <summary>
        /// Same z-range logic as layerPixelParams, but only for grid layers. It does not clear
        /// noDem or touch the cell counts or transparency. While loading, a record is appended to
        /// curMesh for grid and non-grid layers alike.
        /// </summary>
        protected internal void layerMeshParams(DRAROVEL_Layer _la, DRAROVEL_LayerPixel _lx, bool _mode)
        {
            double _val;
            DRAROVEL_Point3D _p;
            double _factor;

            MeshLayerContext _temp;
            _temp = new MeshLayerContext();
            _temp.Renderer = this;
            _temp.LayerPixel = _lx;

            if (_mode && !_la.Active)
                return;

            _factor = 0;

            // For non-grid layers _factor keeps the value 0 set above.
            if (_la.IsGrid()) {
                // min, max values
                double _factorZ = _temp.LayerPixel.Params.ScaleZ;

                _p = __Global.GisPoint3D(0.5 * (_temp.LayerPixel.Extent.XMin + _temp.LayerPixel.Extent.XMax),
                                       0.5 * (_temp.LayerPixel.Extent.YMin + _temp.LayerPixel.Extent.YMax),
                                       0);

                _p.Z = _temp.LayerPixel.MinHeight;
                _temp.LayerPixel.Project3D_Ref(ref _p);
                _val = _p.Z * _factorZ + _temp.LayerPixel.Params.FalseZ;
                
                // min z level
                if (_val < zLevel)
                    zLevel = _val;

                _p = __Global.GisPoint3D(0.5 * (_temp.LayerPixel.Extent.XMin + _temp.LayerPixel.Extent.XMax),
                                       0.5 * (_temp.LayerPixel.Extent.YMin + _temp.LayerPixel.Extent.YMax),
                                       0);

                _p.Z = _temp.LayerPixel.MaxHeight;
                _temp.LayerPixel.Project3D_Ref(ref _p);

                if (_temp.LayerPixel.Params.NormalizedZ != DRAROVEL_3DNormalizationType.Off) {
                    _factor = ComputeZScaleFactor(ref _temp);
                }
                else {
                    _factor = 1;
                }

                _val = _factor * _p.Z * _factorZ + _temp.LayerPixel.Params.FalseZ;

                // max z level
                if (_val > zLevelMax)
                    zLevelMax = _val;

                zLevelMin = zLevel;

                // for ignore/cut -below
                ConvertHeightLimits(ref _temp);

                // for cut -below
                if (dIgnoreBelow >= dCutBelow)
                    _val = dIgnoreBelow;
                else
                    _val = dCutBelow;

                if ((zLevel < _val) && zLevelMax >= _val)
                    zLevel = _val;

                // for ignore -above
                RaiseZMax(ref _temp, zLevelMax - zLevel);
            }

            // loading
            if (_mode) {
                curMeshSize++;
                System.Array.Resize(ref curMesh, curMeshSize);
                curMesh[curMeshSize - 1].Lx = _temp.LayerPixel;

                // [m] -> [unit]
                curMesh[curMeshSize - 1].Zu = zUnit / getZUnit(_temp.LayerPixel.CS);
                // nz
                if (_temp.LayerPixel.Params.NormalizedZ != DRAROVEL_3DNormalizationType.Off)
                    curMesh[curMeshSize - 1].Nz = _factor;
                else
                    curMesh[curMeshSize - 1].Nz = 1; // not normalized
            }
        }

        /// <summary>
        /// Recurses through a project's children. Pixel children go straight to layerPixelParams,
        /// which treats any non-Dem mode as an image, unlike the Dem/Shapes split in
        /// layersRangeSetting.
        /// </summary>
        protected internal void layerProjectParams(DRAROVEL_Layer _la, DRAROVEL_LayerProject _lp, bool _mode)
        {
            if (_mode && !_la.Active)
                return;

            for (int _i = 0; _i < _lp.Items.Count; _i++) {
                DRAROVEL_Layer _laa = _lp.Items[_i] as DRAROVEL_Layer;

                // Children that are neither pixel, vector nor project layers are passed over.
                if (_lp.Items[_i] is DRAROVEL_LayerPixel) {
                    DRAROVEL_LayerPixel _lx =  _lp.Items[_i] as DRAROVEL_LayerPixel;
                    layerPixelParams(_laa, _lx, _mode);
                }
                else {
                    if (_lp.Items[_i] is DRAROVEL_LayerVector) {
                        layerVectorParams(_laa, _mode);
                    }
                    else {
                        if (_lp.Items[_i] is DRAROVEL_LayerProject) {
                            DRAROVEL_LayerProject _lpl = _lp.Items[_i] as DRAROVEL_LayerProject;
                            layerProjectParams(_laa, _lpl, _mode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compound children are reached through the indexer; only pixel and vector children are
        /// handled, and nested compounds are not recursed into.
        /// </summary>
        protected internal void layerCompoundParams(DRAROVEL_Layer _la, DRAROVEL_LayerCompoundAbstract _lc, bool _mode)
        {
            if (_mode && !_la.Active)
                return;

            for (int _i = 0; _i < _lc.LayersCount; _i++) {
                DRAROVEL_Layer _laa = _lc[_i];

                if (_lc[_i] is DRAROVEL_LayerPixel) {
                    DRAROVEL_LayerPixel _lx = _lc[_i] as DRAROVEL_LayerPixel;
                    layerPixelParams(_laa, _lx, _mode);
                }
                else {
                    if (_lc[_i] is DRAROVEL_LayerVector) {
                        layerVectorParams(_laa, _mode);
                    }
                }
            }
        }

        /// <summary>
        /// A vector layer with 3D mode Off only marks that an image exists. Otherwise a loading
        /// pass appends a curVL record; with _mode false nothing is recorded.
        /// </summary>
        protected internal void layerVectorParams(DRAROVEL_Layer _la, bool _mode)
        {

            if (_mode && !_la.Active)
                return;

            if (_la.View3D.Mode == DRAROVEL_3DLayerType.Off) {
                noImg = false;
            }
            else {
                // load vector params
                if (_mode) {
                    // The record's Zu uses the map's CS (oGIS.CS) in getZUnit, not the layer's own
                    // CS as the pixel and mesh records do.
                    curVLSize++;
                    System.Array.Resize(ref curVL, curVLSize);
                    curVL[curVLSize - 1].Lv = _la as DRAROVEL_LayerVector;

                    // [m] -> [unit]
                    curVL[curVLSize - 1].Zu = zUnit / getZUnit(oGIS.CS);

                    // real or normalized 
                    // refreshing
                    if (curVL[curVLSize - 1].Lv.Params.NormalizedZ != DRAROVEL_3DNormalizationType.Off && reRenderCall) {
                        // Z and M normalization factors are computed only on re-render calls; a
                        // first render records 1 for both.
                        curVL[curVLSize - 1].Nz = ComputeVectorZScale();
                    }
                    else
                        curVL[curVLSize - 1].Nz = 1;
                        // not normalized

                    if (curVL[curVLSize - 1].Lv.Params.NormalizedM != DRAROVEL_3DNormalizationType.Off && reRenderCall) {
                        curVL[curVLSize - 1].Nm = ComputeVectorMScale();
                    }
                    else
                        curVL[curVLSize - 1].Nm = 1;
                        // not normalized

                    // factors to convert
                    if (_la.CS is DRAROVEL_CSProjectedCoordinateSystem) {
                        // Fx converts the layer's projected units to the map's projected units. A
                        // layer in metres (factor 1) over a map with factor 0.3048 gives about
                        // 3.28. A non-projected layer always gets 1.
                        DRAROVEL_CSProjectedCoordinateSystem _cs = _la.CS as DRAROVEL_CSProjectedCoordinateSystem;
                        curVL[curVLSize - 1].Fx = _cs.Units.Factor;
                        if (oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem) {
                            _cs = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
                            curVL[curVLSize - 1].Fx = curVL[curVLSize - 1].Fx / _cs.Units.Factor;
                        }
                    }
                    else {
                        curVL[curVLSize - 1].Fx = 1;
                    }

                }
            }
    }

        /// <summary>
        /// calculate dem layer transparency <100
        /// </summary>
        protected internal void setDemTransparency1(int _value)
        {
            // Maps a 0..100 percentage onto 0..255, clamping at both ends, so -5 gives 0 and 150
            // gives 255.
            if (_value <= 0) {
                demTransparency = 0;
                return;
            }

            if (_value >= 100) {
                demTransparency = 255;
                return;
            }

            // For 50 the product is 127.5 before TruncS.
            demTransparency = (uint)LorlaRel.RTL.__Global.TruncS(_value * 255 / 100.0);
        }


        /// <summary>
        /// cleanup 
        /// </summary>
        protected internal void cleanUp()
        {
            // The first exception stops the remaining releases and is discarded, so the later
            // objects may stay allocated.
            try {
                releaseGeometry();
                LorlaRel.RTL.__Global.FreeObject(ref oPolyRoof);
                // A property cannot be passed by ref and the ref parameter's type must match
                // exactly, so the timer goes through an object local and the result is written
                // back.
                object _timer = RedrawTimer;
                LorlaRel.RTL.__Global.FreeObject(ref _timer);
                RedrawTimer = (DRAROVEL_Timer)_timer;
                LorlaRel.RTL.__Global.FreeObject(ref oTextureHelper);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// update existance (dem, image, vector) on data change (scene AssignEnd, adding/deleting layers)
        /// </summary>
        protected internal void updateLayerExistance()
        {
            // The sentinels near ±float max make the first contributing layer replace both bounds.
            noDem = true;
            noImg = true;
            zLevel = 3.4E+38;
            zLevelMax = -3.4E+38;

            layersRangeSetting(true);

            // Without a DEM the scene is flat at rangeExtent.ZMin, the grid extent falls back to
            // exExtent and no isolines are spaced.
            if (noDem) {
                zLevel = rangeExtent.ZMin;
                zLevelMax = zLevel;
                gridsExt = exExtent;
                isolineGap = 0;
            }

            zMin = zLevel;
            zLevelMin = zLevel;
            MaxHeight = zLevelMax - zLevelMin;

            if (!noDem) {
                if (zLevelMax == zLevelMin) {
                    isolineGap = 1;
                }
                else {
                    // The gap is a power of ten one decade below the height range, e.g. a range of
                    // 1000 gives exponent 2 and gap 100 (10 steps). It is multiplied by ten more
                    // when that would still give more than 50 steps.
                    isolineGap = 1 * LorlaRel.RTL.__Global.TruncS(LorlaRel.RTL.__Global.Log10(zLevelMax - zLevelMin) - 1);
                    isolineGap = LorlaRel.RTL.__Global.Power(10, isolineGap);
                    if ((zLevelMax - zLevelMin) / isolineGap > 50) {
                        isolineGap = 10 * isolineGap;
                    }
                }
            }

            // preciseSwitch is true only when an image layer exists and imageTexture is set.
            if (noImg || (!noImg && !imageTexture)) {
                preciseSwitch = false;
            }
            else {
                preciseSwitch = true;
            }

            // Runs after the layer walk, so the zUnit read inside it during this pass is the
            // earlier value.
            setZUnit();
            setDefaultZ();
        }

        
        /// <summary>
        /// Updates camera params.
        /// </summary>
        protected internal void updateCameraParams()
        {
            // The focus is clamped to 20..500 before deriving the view angle.
            if (cameraFocus < 20)
                cameraFocus = 20;

            if (cameraFocus > 500)
                cameraFocus = 500;

            // The angle falls as the focus grows: focus 20 gives about 94.9 and focus 500 about
            // 4.7.
            cameraViewAngle = 1700 / LorlaRel.RTL.__Global.Power(cameraFocus + 5, 0.89) - 2;

            cameraHalfViewAngle = 0.5 * cameraViewAngle;

            cameraPosition.X = 90 - spinX;

            spinZ = truncateTo360(spinZ);
            // spinZ is normalized first; the subtraction can still go negative, which the next
            // line wraps.
            cameraPosition.Y = 180 - spinZ;
            if (cameraPosition.Y < 0)
                cameraPosition.Y = 360 + cameraPosition.Y;

            cameraPosition.Y = truncateTo360(cameraPosition.Y);

            cameraPosition.Z = dRadius;

            // Eye position: horizontal reach dRadius·sin(spinX) along direction spinZ, offset by
            // -dTurn and FlyAngle, at height dRadius·cos(spinX). With spinX 0 the eye sits
            // straight above (-dTurn, FlyAngle) at height dRadius.
            cameraPositionEx.X = -dTurn + dRadius * Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                                 Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));
            cameraPositionEx.Y = FlyAngle - dRadius * Math.Cos(LorlaRel.RTL.__Global.DegToRad(spinZ)) *
                                 Math.Sin(LorlaRel.RTL.__Global.DegToRad(spinX));
            cameraPositionEx.Z = dRadius * Math.Cos(LorlaRel.RTL.__Global.DegToRad(spinX));

            // The rotation includes the pending tilt cspinX left by setCameraRotationX, while the
            // position above uses only the committed spinX.
            cameraRotation.X = 90 - (spinX + cspinX);
            cameraRotation.Y = spinY;

            cameraRotation.Z = spinZ;
            // truncateTo360 can leave a negative value for inputs below -360, which the next line
            // wraps into range.
            cameraRotation.Z = truncateTo360(-cameraRotation.Z);
            if (cameraRotation.Z < 0)
                cameraRotation.Z = 360 + cameraRotation.Z;

            cameraRotation.M = cameraFocus;

            if (RedrawRequested != null)
                RedrawRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// defines frame sizes (for arrays) for appropriate zoom level 
        /// </summary>
        protected internal void updateFrameSizes()
        {
            // Chooses an even frame size of at least 32 columns and at most vertexBufferSize,
            // resizes both grid buffers to it, and recomputes the DEM margin.
            int _frame;

            // demFrameSize
            double _baseLength = mapExtent.XMax - mapExtent.XMin;
            // Example: a map width of 5000 with xDemSize 200 gives 25, which is made even as 26
            // and then raised to 32.
            _frame = (int)LorlaRel.RTL.__Global.TruncS(_baseLength / xDemSize);
            if (_frame % 2 != 0) _frame++;

            if (_frame < 32) _frame = 32;

            // Returns early when the size is already at the cap and would exceed it again, or when
            // it is unchanged, so the buffers are only rebuilt on a real change.
            if (_frame > vertexBufferSize && demFrameSize == vertexBufferSize) {
                return;
            }

            if (demFrameSize == _frame)
                return;

            demFrameSize = _frame;

            if (demFrameSize > vertexBufferSize)
                demFrameSize = vertexBufferSize;

            int _k = 0;
            int _LB = 0;

            _LB = 0;
            if (arGrid_r != null)
                _LB = arGrid_r.Length;

            // _LB is the first row needing allocation. If existing rows have a different length,
            // every row is resized; otherwise only newly added rows are created.
            if (_LB > 0) {
                if (arGrid_r[0].Length != demFrameSize)
                    _LB = 0;
            }

            // Array.Resize keeps the overlapping contents, so kept rows are not cleared here;
            // init_arGrid fills them with noDataValue.
            System.Array.Resize(ref arGrid_r, demFrameSize);
            for (_k = _LB; _k < demFrameSize; _k++) {
                System.Array.Resize(ref arGrid_r[_k], demFrameSize);
            }

            // for the back image
            _k = 0;
            _LB = 0;
            _LB = 0;
            if (arGrid_w != null)
                _LB = arGrid_w.Length;

            if (_LB > 0) {
                if (arGrid_w[0].Length != demFrameSize)
                    _LB = 0;
            }

            System.Array.Resize(ref arGrid_w, demFrameSize);
            for (_k = _LB; _k < demFrameSize; _k++) {
                System.Array.Resize(ref arGrid_w[_k], demFrameSize);
            }

            // DemMarginSize depends on demFrameSize, so it must be recomputed after every size
            // change.
            setLeftColumn();
        }

        /// <summary>
        /// Runs its body only while UseDemCache is false and then sets it to true, so repeated
        /// calls do nothing until UseDemCache is cleared elsewhere.
        /// </summary>
        protected internal virtual void setInitialLevel()
        {
            if (UseDemCache)
                return;

            if (!noDem) {
                // Z reference - default
                if (!UseDemCache) {
                    // With a DEM and vector layers, the reference point sits on the DEM; in every
                    // other case the highest point is used.
                    if (curVLSize > 0)
                        referencePointMode = DRAROVEL_Viewer3DReferenceMode.OnDem;
                    else
                        referencePointMode = DRAROVEL_Viewer3DReferenceMode.Highest;
                }
            }
            else {
                if (!UseDemCache)
                    referencePointMode = DRAROVEL_Viewer3DReferenceMode.Highest;
            }

            setReferencePoint(referencePointMode, referencePointOffset);

            updateCameraParams();

            transformSetting();

            UseDemCache = true;

            // The base plane sits one zUnit below the lowest z of rangeExtent.
            basePlane.Level = rangeExtent.ZMin - zUnit;

            makeBasementTex();
            makeSkyBoxTex();
        }
    }
}
