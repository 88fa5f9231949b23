/*
 * Implements picking, ray and screen-to-map conversion, background colour access, frame drawing
 * and tiled printing for the DirectX 9 renderer. Select3DObject builds a pick ray from a screen
 * point and tests groups of tile meshes in a fixed order. Each group that reports a hit can
 * replace the best candidate so far, and the result is converted to map coordinates.
 * Select3DObject, RayIntersectDem and Draw share the inPaint1 flag, so a pick or ray test never
 * overlaps a frame in progress. Draw clears the device, renders vectors, terrain, basement and
 * labels in an order set by the transparency priority, then blits and measures frame rate.
 * PrintBmp temporarily rewrites the DFB projection to render the view tile by tile and stitches
 * the tiles into the caller's bitmap, restoring the projection afterwards.
 */
using System;
using System.Drawing;
using System.Text;
using StringBuilder = System.Text.StringBuilder;

using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using Device = SharpDX.Direct3D9.Device;

using LorlaRel.RTL;
using LorlaRel.RTL.SharpDX;
using DRAROVEL_Material = SharpDX.Direct3D9.Material;
using BitmapData = System.Drawing.Imaging.BitmapData;
using Format = SharpDX.Direct3D9.Format;
using Color3 = SharpDX.Color3;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
    {
      #region Privates

        /// <summary>
        /// Selects 3D object by given 2D point.
        /// </summary>
        /// <param name="_pt">
        /// 2D point
        /// </param>
        /// <param name="_prec">
        /// Precision in pixels ( used to estimate z-level). If 0, a default
        /// precision is used.
        /// </param>
        /// <param name="_layer">
        /// (out) Selected layer
        /// </param>
        /// <param name="_shp">
        /// (out) Selected shape
        /// </param>
        /// <param name="_part">
        /// (out) Selected part
        /// </param>
        /// <param name="_ptg">
        /// (in, out) ground point with z-value
        /// </param>
        /// <param name="_mode">
        /// If true, lines are tested and a shape is searched as well
        /// </param>
        /// <returns>
        /// True, if selected.
        /// </returns>
        public override bool Select3DObject(
          System.Drawing.Point _pt,
          int _prec,
          ref DRAROVEL_LayerAbstract _layer,
          ref DRAROVEL_Point3D _ptg,
          ref DRAROVEL_ShapeAbstract _shp,
          ref int _part,
          bool _mode
        )
        {
            // The context carries the caller's ref arguments into helper methods that take it by
            // ref; the finally block copies them back, so the outputs are written on every exit
            // path, including the early returns.
            var REG_SP = new SelectContext();

            REG_SP.owner = this;
            REG_SP._ptg = _ptg;
            REG_SP._shp = _shp;
            REG_SP._part = _part;
            REG_SP._layer = _layer;
            bool result = false;
            bool paintSet = false;
            try
            {
                // The selected layer starts as null, so any exit before a shape is found reports
                // no layer.
                REG_SP._layer = null;

                // inPaint1 is a re-entrancy guard shared with Draw and RayIntersectDem; if it is
                // already set, the method returns false at once. paintSet records that this call
                // took the guard, so the finally block clears it only in that case. When busy, the
                // caller gets _layer as null and _ptg, _shp and _part back unchanged.
                if (inPaint1) return result;
                inPaint1 = true;
                paintSet = true;
                // testval (1E+10) is the distance that means "nothing hit yet"; d0 and pd start at
                // it, and later code compares d0 against testval to tell whether any mesh pass
                // changed it.
                REG_SP.testval = 1E+10F;
                REG_SP.d0 = REG_SP.testval;
                REG_SP.pd = REG_SP.d0;
                // delta converts a pixel tolerance into scene units using wndXSize / windowWidth,
                // the scene width per pixel that Draw computes. Example: _prec = 3, wndXSize = 200
                // and windowWidth = 800 give 2*3*200/800 = 1.5; a _prec of 0 or less uses 10
                // pixels, giving 2.5.
                if (_prec > 0)
                {
                    REG_SP.delta =
                      (float)(2 * _prec * wndXSize / windowWidth);
                }
                else
                {
                    REG_SP.delta = (float)(10 * wndXSize / windowWidth);
                }
                // GetRayD also writes the xF5 and aFh fields; xF5 is the point from which the
                // distance stored in M is measured further down.
                GetRayD(ref REG_SP, _pt, out xF5, out aFh);

                // When GetIntersectDist succeeds, the point it leaves in _ptg becomes the end of
                // the pick ray and isendpoint is set; otherwise the ray is treated as having no
                // end point.
                if (GetIntersectDist(ref REG_SP))
                {
                    REG_SP.vPickRayEnd.X = (float)REG_SP._ptg.X;
                    REG_SP.vPickRayEnd.Y = (float)REG_SP._ptg.Y;
                    REG_SP.vPickRayEnd.Z = (float)REG_SP._ptg.Z;
                    REG_SP.isendpoint = true;
                }
                else
                {
                    REG_SP.isendpoint = false;
                }

                // Clears the outputs and the running best values before the mesh passes. The ray
                // is rebuilt and bt, i0, j0, d0, pd, dd0 and lastptg reset, so no state from the
                // end-point test leaks into the search.
                REG_SP.layer = null;
                REG_SP._shp = null;
                REG_SP._part = -1;
                REG_SP._ptg.X = 0;
                REG_SP._ptg.Y = 0;
                REG_SP._ptg.Z = 0;
                REG_SP._ptg.M = 0;

                GetRayD(ref REG_SP, _pt, out xF5, out aFh);
                REG_SP.bt = 0;
                REG_SP.i0 = -1;
                REG_SP.j0 = -1;
                REG_SP.d0 = REG_SP.testval;
                REG_SP.pd = REG_SP.d0;
                REG_SP.dd0 = REG_SP.testval; REG_SP.lastptg = __Global.GisPoint3D(0, 0, 0);
                // Every pass below follows one pattern: SetupRayLine, test one group of tiles, and
                // if that test returns true and pd is strictly greater than d0, TrySelect records
                // the hit with that pass's code; otherwise RestoreRayLine runs. Passes run in a
                // fixed order, and the codes handed to TrySelect are 1 to 4, then 7 to 10, 11 for
                // lines, 5 for DEM and 6 for walls.
                SetupRayLine(ref REG_SP);
                if (IntersectMeshesC(ref REG_SP, meshVectTilesCounterCW, HFW, vTLBufCW)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 1);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);
                if ( IntersectMeshesC(ref REG_SP, meshVectTilesCounterCR, mFS, vTLBufCR)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 2);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);
                if (IntersectMeshesT(ref REG_SP, meshVectTilesCounterTW, JFl, vTLBufTW)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 3);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);

                if (IntersectMeshesT(ref REG_SP, meshVectTilesCounterTR, hFq, vTLBufTR)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 4);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);
                if (IntersectMeshesC(ref REG_SP, meshTinTilesCounterC, lF8, tinBufC)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 7);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);

                if (IntersectMeshesW(ref REG_SP, meshTinTilesCounterT, WFe, tinBufT)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 8);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);

                if (IntersectMeshesC(ref REG_SP, meshMPatchTilesCounterC, zFa, mpatchBufC)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 9);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);

                if (IntersectMeshesT(ref REG_SP, meshMPatchTilesCounterT, iFT, mpatchBufT)==true)
                {
                    if (REG_SP.pd > REG_SP.d0)
                    {
                        TrySelect(ref REG_SP, 10);
                    }
                    else
                    {
                        RestoreRayLine(ref REG_SP);
                    }
                }
                SetupRayLine(ref REG_SP);

                // Lines are tested only in shape-search mode, and SetStdPos runs first in that
                // mode.
                if (_mode)
                {
                    SetStdPos(ref REG_SP);
                }

                if (_mode)
                {
                    if (IntersectLines(ref REG_SP, meshLineTilesCounter, meshLineTiles)==true )
                    {
                        if (REG_SP.pd > REG_SP.d0)
                        {
                            TrySelect(ref REG_SP, 11);
                        }
                        else
                        {
                            RestoreRayLine(ref REG_SP);
                        }
                    }
                }
                // DEM and wall tiles are tested only when d0 still equals testval after all passes
                // above. They act as fallback targets that can be picked only when no vector, TIN,
                // patch or line pass changed d0.
                if (REG_SP.d0 == REG_SP.testval)
                {
                    SetupRayLine(ref REG_SP);
                    if (IntersectDem(ref REG_SP, meshDemTilesCounter, RFw) == true)
                    {
                        if (REG_SP.pd > REG_SP.d0)
                        {
                            TrySelect(ref REG_SP, 5);
                        }
                        else
                        {
                            RestoreRayLine(ref REG_SP);
                        }
                    }
                    SetupRayLine(ref REG_SP);

                    if (IntersectMeshesW(ref REG_SP, meshWallTilesCounter, kFs, wTLBufT)==true)
                    {
                        if (REG_SP.pd > REG_SP.d0)
                        {
                            TrySelect(ref REG_SP, 6);
                        }
                        else
                        {
                            RestoreRayLine(ref REG_SP);
                        }
                    }
                }
                SetupRayLine(ref REG_SP);
                // When IsPointSelected reports a point, only a point is returned. With
                // changeRotPoint set, both branches hand the pick to SetRotationPoint and return
                // false instead of reporting a selection.
                if (IsPointSelected(ref REG_SP) == true)
                {
                    if (changeRotPoint)
                    {
                        SetRotationPoint(ref REG_SP);

                        inPaint1 = false;
                        return result;
                    }

                    // mousePos3D keeps the scene-space point. M gets the Euclidean distance from
                    // xF5 to it before conversion, e.g. xF5 = (0,0,10) and a hit at (3,4,10) give
                    // M = 5. ToMapPoint then turns the point into map coordinates.
                    mousePos3D = REG_SP._ptg;
                    REG_SP._ptg.M = Math.Sqrt(Math.Pow(xF5.X - REG_SP._ptg.X, 2) +
                               Math.Pow(xF5.Y - REG_SP._ptg.Y, 2) +
                               Math.Pow(xF5.Z - REG_SP._ptg.Z, 2));
                    REG_SP._ptg = ToMapPoint(ref REG_SP, REG_SP._ptg);
                    // A point pick carries no layer, shape or part: part is set to -1 and the
                    // result is true.
                    REG_SP._layer = null;

                    REG_SP._shp = null;
                    REG_SP._part = -1;
                    result = true;
                    inPaint1 = false;
                    return result;

                }
                else
                {
                    if (changeRotPoint)
                    {
                        SetRotationPoint(ref REG_SP);

                        inPaint1 = false;
                        return result;
                    }

                    // In shape-search mode FindNearPoint may adjust _ptg before it is stored and
                    // converted.
                    if (_mode)
                    {
                        FindNearPoint(ref REG_SP);
                    }

                    mousePos3D = REG_SP._ptg;
                    REG_SP._ptg.M = Math.Sqrt(Math.Pow(xF5.X - REG_SP._ptg.X, 2) +
                               Math.Pow(xF5.Y - REG_SP._ptg.Y, 2) +
                               Math.Pow(xF5.Z - REG_SP._ptg.Z, 2));
                    REG_SP._ptg = ToMapPoint(ref REG_SP, REG_SP._ptg);

                    // Without shape-search mode the ground point alone counts as a successful
                    // pick.
                    if (!_mode)
                    {
                        result = true;
                        inPaint1 = false;
                        return result;
                    }

                    // The layer found by FindShape is held in the context's layer field and copied
                    // to the returned _layer only on success; on failure the method returns false
                    // but still hands back the converted point.
                    if (FindShape(ref REG_SP))
                    {
                        REG_SP._layer = REG_SP.layer;
                        result = true;
                    }
                    inPaint1 = false;
                }
            }
            finally
            {
                // Runs on every exit: releases the guard only if this call set it, then copies the
                // context values back into the ref parameters.
                if (paintSet)
                    inPaint1 = false;
                _ptg = REG_SP._ptg;
                _shp = REG_SP._shp;
                _part = REG_SP._part;
                _layer = REG_SP._layer;
            }

            return result;
        }

        /// <summary>
        /// Checks whether ray intersect dem.
        /// </summary>
        /// <param name="_orig">
        /// Original point
        /// </param>
        /// <param name="_dir">
        /// Direction
        /// </param>
        /// <param name="_ptg">
        /// (out) Intersection point
        /// </param>
        /// <returns>
        /// True if intesect
        /// </returns>
        public override bool RayIntersectDem(
          DRAROVEL_Point3D _orig,
          DRAROVEL_Point3D _dir,
          out DRAROVEL_Point3D _ptg
          )
        {
            // Tests a ray given in map coordinates against the DEM tiles only, using the same
            // context-and-guard pattern as Select3DObject.
            var REG_SSP = new RayContext();

            REG_SSP.owner = this;
            bool result = false;
            try
            {
                // _ptg starts at (0,0,0), which is what the caller receives when the renderer is
                // busy or nothing is hit.
                REG_SSP._ptg = __Global.GisPoint3D(0, 0, 0);

                // The busy check comes before inPaint1 is set here, so this early return does not
                // clear a flag owned by another caller.
                if (inPaint1)
                    return result;

                // Same 1E+10 "no hit yet" distance that Select3DObject uses.
                REG_SSP.d0 = 1E+10F;

                inPaint1 = true;
                try
                {
                    // The map-space origin and direction are converted to scene space before the
                    // DEM test, and the hit is converted back with ToMapPoint.
                    REG_SSP.rayOrig =
                      ToScenePoint(ref REG_SSP, _orig);
                    REG_SSP.rayDir =
                      ToSceneVector(ref REG_SSP, _dir);
                    if (IntersectDem(ref REG_SSP, meshDemTilesCounter, RFw) == true)
                    {
                        // M is set to 0 because this method computes no distance for the hit.
                        REG_SSP._ptg.M = 0.0f;
                        REG_SSP._ptg = ToMapPoint(ref REG_SSP, REG_SSP._ptg);
                        result = true;
                    }
                }
                finally
                {
                    inPaint1 = false;
                }

            }
            finally
            {
                _ptg = REG_SSP._ptg;
            }

            return result;
        }

        /// <summary>
        /// Maps 2D point to map.
        /// </summary>
        /// <param name="_pt">
        /// 2D point
        /// </param>
        /// <returns>
        /// ground point
        /// </returns>
        public override DRAROVEL_Point ScreenToMap(System.Drawing.Point _pt)
        {
            // Builds two screen points at depth 0 and 1 under the pixel, passes each to
            // __Global.KD2 with the viewport and the DFB, UFM and zFx values, and uses the results
            // as a line through the scene.
            RawVector3 near, far, pick;
            Viewport viewPort;
            float z2;
            // Scene extent: x spans [-baseSize, baseSize] and y is scaled by grdRatio. With
            // baseSize = 100 and grdRatio = 0.5, y spans [-50, 50].
            double minx = -baseSize;
            var miny = -baseSize * grdRatio;
            var maxx = baseSize;
            var maxy = baseSize * grdRatio;
            z2 = 0;
            // ratio_x and ratio_z convert scene units into demFrameSize units; they scale the
            // dTurn and dFly offsets subtracted below.
            var ratio_x = demFrameSize / (2.0 * baseSize);
            var ratio_z = demFrameSize / (2.0 * maxy);

            near.X = _pt.X;
            far.X = near.X;
            near.Y = _pt.Y;
            far.Y = near.Y;
            near.Z = 0;
            far.Z = 1;

            IDirect3DDevice9Extender.GetViewport(NFd, out viewPort);
            __Global.KD2(out pick, near, viewPort, DFB, UFM, zFx);
            __Global.KD2(out far, far, viewPort, DFB, UFM, zFx);

            // far becomes the direction from pick to the far point, so p0 and p1 are two points on
            // the same line.
            far.X = far.X - pick.X;
            far.Y = far.Y - pick.Y;
            far.Z = far.Z - pick.Z;

            RawVector3 p0;
            RawVector3 p1;
            p0.X = pick.X;
            p0.Y = pick.Y;
            p0.Z = pick.Z;
            p1.X = pick.X + far.X;
            p1.Y = pick.Y + far.Y;
            p1.Z = pick.Z + far.Z;
            RawVector3 ip;
            RawVector3 p3;
            RawVector3 p4;
            // p3 and p4 are passed to __Global.ADi to build the plane, and __Global.MDH takes that
            // plane with p0 and p1; its output ip is the scene point converted below.
            p3.X = 0;
            p3.Y = 0;
            p3.Z = z2;
            p4.X = 0;
            p4.Y = 0;
            p4.Z = 1;
            Plane plane;
            __Global.ADi(out plane, p3, p4);
            __Global.MDH(out ip, plane, p0, p1);
            DRAROVEL_Point ret;
            // Scene to frame units, then frame to map. Example: baseSize = 100, demFrameSize =
            // 256, ip.X = 0 and dTurn = 0 give 128, the middle of the frame, which maps to the
            // middle of gridsExt in X. Y is measured down from gridsExt.YMax, so frame row 0 is
            // the top of the extent.
            ret.X = (ip.X - minx) * demFrameSize / (maxx - minx) - dTurn * ratio_x;
            ret.Y = (ip.Y - miny) * demFrameSize / (maxy - miny) - dFly * ratio_z;
            ret.X = gridsExt.XMin + ret.X * (gridsExt.XMax - gridsExt.XMin) / demFrameSize;
            ret.Y = gridsExt.YMax - ret.Y * (gridsExt.YMax - gridsExt.YMin) / demFrameSize;

            return ret;
        }
        /// <summary>
        /// Gets universe color.
        /// </summary>
        /// <returns>
        /// color
        /// </returns>
        public override DRAROVEL_Color GetUniverseColor()
        {
            // pFR holds the packed background colour used to clear the device in Draw. Bits 16–23
            // go into r and bits 0–7 into b, and FromRGB receives them as (b, g, r), mirroring the
            // (B, G, R) order that SetUniverseColor passes to D3DCOLOR_XRGB.
            byte r = (byte)((pFR >> 16) & 0xFF);
            byte g = (byte)((pFR >> 8) & 0xFF);
            byte b = (byte)((pFR >> 0) & 0xFF);
            DRAROVEL_Color result = DRAROVEL_Color.FromRGB(b, g, r);
            return (result);
        }

        /// <summary>
        /// Set universe color.
        /// </summary>
        /// <param name="_value">
        /// color
        /// </param>
        public override void SetUniverseColor(DRAROVEL_Color _value)
        {
            // The channels are passed to D3DCOLOR_XRGB in (B, G, R) order; GetUniverseColor swaps
            // them back in the same way when reading pFR.
            byte r = _value.R;
            byte g = _value.G;
            byte b = _value.B;
            pFR = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_XRGB(b, g, r);
        }

        #endregion privates

        #region Public

        /// <summary>
        /// Draw.
        /// </summary>
        /// <returns>
        /// 0 is success, otherwise returns value of exception.
        /// </returns>
        public override int Draw()
        {
            int Result;

            // Without a device the method returns 0x80004005 (E_FAIL) and draws nothing.
            if (NFd == null)
                return unchecked((int)0x80004005);

            Result = 0;
            errorMsg = "";
            // While generalLock is positive, nothing is drawn and success is reported.
            if (generalLock > 0) return Result;


            try
            {
                setDefaultZ();
                iFps = 0;

                // The window size is checked before the re-entrancy guard, so a resize is recorded
                // in windowWidth, windowHeight and windowSizeChanged even when the frame is
                // skipped.
                var sz = LorlaRel.RTL.__Global.GetWindowControlSize(VFr);
                if ((sz.X != windowWidth) || (sz.Y != windowHeight))
                {
                    windowWidth = sz.X;
                    windowHeight = sz.Y;
                    windowSizeChanged = true;
                }

                // If a pick or another frame holds inPaint1, the frame is skipped and 0 is
                // returned.
                if (inPaint1) return Result;
                inPaint1 = true;

                lockReadingData = 1;
                reRenderCall = false;

                // In Window cache mode DemCachedSize is reassigned, unless both noImg and noDem
                // are true.
                if (enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.Window)
                {
                    if (!((noImg == true) && (noDem == true)))
                        DemCachedSize = enDemCachedSize;
                }

                // wndXSize is the scene width visible at distance dRadius. Example: 800x600
                // window, dRadius = 1000 and a 45° half angle give 800*1000*1/600 ≈ 1333.3.
                // Select3DObject divides it by windowWidth to get the scene size of one pixel.
                wndXSize = windowWidth * dRadius * Math.Tan(LorlaRel.RTL.__Global.DegToRad(cameraHalfViewAngle)) / windowHeight;

                // The camera is reset each frame from basicEyeAt and basicEyeTo, with the eye Z
                // set to dRadius.
                basicEyeAt.Z = (float)dRadius;
                eyeAt = basicEyeAt;
                eyeTo = basicEyeTo;

                demTransparency = 255;
                curDemTransp = demTransparency;

                updateLayerExistance();
                setIgnoreCutValues();
                updateCameraParams();

                traceReferenceLevel(bTrace);

                // The ignore and cut levels are converted from map heights to scene z as
                // zScaleFactor*(level - zLevel)/zUnit. Example: zScaleFactor = 2, dIgnoreAbove =
                // 150, zLevel = 100 and zUnit = 10 give 10.
                sglIgnoreAbove =
                  (float)(zScaleFactor * (dIgnoreAbove - zLevel) / zUnit);

                sglIgnoreBelow =
                  (float)(zScaleFactor * (dIgnoreBelow - zLevel) / zUnit);

                sglCutBelow =
                  (float)(zScaleFactor * (dCutBelow - zLevel) / zUnit);

                // The colour target is cleared to pFR and the depth buffer to 1.0 before anything
                // is drawn.
                IDirect3DDevice9Extender.Clear(NFd, 0, null, ClearFlags.Target | ClearFlags.ZBuffer, pFR, 1.0f, 0);
                transformSetting();
                try
                {
                    // A failure setting fill mode or cull mode returns 1 before any geometry is
                    // drawn. Cull.None keeps both faces of every triangle visible.
                    if (dispMode == true)
                    {
                        NFd.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Wireframe);
                    }
                    else
                    {
                        NFd.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);
                    }
                    Result = 0;
                }
                catch (Exception)
                {
                    Result = 1;
                }
                if (Result != 0)
                    return Result;
                try
                {
                    NFd.SetRenderState<Cull>(RenderState.CullMode, Cull.None);
                    Result = 0;
                }
                catch (Exception)
                {
                    Result = 1;
                }
                if (Result != 0)
                    return Result;
                setRSGen();
                IDirect3DDevice9Extender.SetMaterial(NFd, qFH);
                NFd.SetLight(0, ref oFC);
                // frameStart keeps the start tick for the frame-rate calculation at the end;
                // timeStart is re-read before each later stage.
                timeStart = (long)LorlaRel.RTL.__Global.GetTickCount();
                long frameStart = timeStart;
                setD3D_Data();

                setInitialLevel();
                setLod();
                // _endStep is demFrameSize / lodStep, truncated and reduced by one when the
                // product reaches demFrameSize, so _endStep*lodStep stays below the frame size.
                // Example: 256/32 = 8, and 8*32 = 256, so it becomes 7; 250/32 truncates to 7 and
                // stays 7.
                var _endStep = (int)LorlaRel.RTL.__Global.TruncS(1.0 * demFrameSize / lodStep);
                if (_endStep * lodStep >= demFrameSize)
                    _endStep--;

                drawSkyBox();

                // Alpha blending is enabled for the basement and the vector pass. The basement is
                // drawn here, before the terrain, only when basePlane.Level <= zMin; otherwise it
                // is drawn after the terrain further down.
                NFd.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceAlpha);
                NFd.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                NFd.SetRenderState<BlendOperation>(RenderState.BlendOperation, BlendOperation.Add);
                NFd.SetRenderState(RenderState.AlphaBlendEnable, 1);
                if (basePlane.Level <= zMin)
                    drawBasement();

                // Vectors, labels and the north arrow are drawn before the terrain when priority
                // is Dem, or when it is Auto and the DEM is not fully opaque. A draw3DVector
                // failure returns -1.
                if ((transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Auto && demTransparency != 255)
              || transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Dem)
                {
                    timeStart = (long)LorlaRel.RTL.__Global.GetTickCount();
                    if (draw3DVector() != 0)
                    {
                        Result = -1;
                        return Result;
                    }

                    drawLabels();

                    if (bArrow == true)
                        northArrow(true);
                }

                if (demTransparency != 255)
                {
                    setTextureOperations();
                }

                lockReadingData = 1;
                timeStart = (long)LorlaRel.RTL.__Global.GetTickCount();

                // On the first scene, or when reRenderCall is set, preciseSwitch with checkExtent
                // true runs a rough pass and then a detailed pass. meshDemDetailIndex records the
                // DEM tile count left by the rough pass. In the other cases the xMin1..yMax1
                // window is zeroed and only the rough pass runs.
                if (firstScene)
                {
                    if (preciseSwitch)
                    {
                        if (checkExtent())
                        {
                            setEmptyWindow();
                            Result = doRender((uint)_endStep, false);
                            meshDemDetailIndex = meshDemTilesCounter;
                            Result = doRender((uint)_endStep, true);
                            demMeshExists = true;
                        }
                        else
                        {
                            xMin1 = 0;
                            xMax1 = 0;
                            yMin1 = 0;
                            yMax1 = 0;
                            Result = doRender((uint)_endStep, false);
                            meshDemDetailIndex = meshDemTilesCounter;
                            demMeshExists = true;
                        }
                    }
                    else
                    {
                        xMin1 = 0;
                        xMax1 = 0;
                        yMin1 = 0;
                        yMax1 = 0;

                        Result = doRender((uint)_endStep, false);
                        meshDemDetailIndex = meshDemTilesCounter;
                        demMeshExists = true;
                    }
                }
                else
                {
                    if (preciseSwitch)
                    {
                        if (reRenderCall == true)
                        {
                            if (checkExtent())
                            {
                                setEmptyWindow();
                                Result = doRender((uint)_endStep, false);
                                meshDemDetailIndex = meshDemTilesCounter;
                                Result = doRender((uint)_endStep, true);
                                demMeshExists = true;
                            }
                            else
                            {
                                xMin1 = 0;
                                xMax1 = 0;
                                yMin1 = 0;
                                yMax1 = 0;
                                Result = doRender((uint)_endStep, false);
                                meshDemDetailIndex = meshDemTilesCounter;
                                demMeshExists = true;
                            }
                        }
                        else
                        {
                            // The detail-only pass borrows detailCoeff as roughCoeff, sets detWnd
                            // and the xMin..yMax extent from detailExtent, renders, then puts the
                            // saved roughCoeff back.
                            var _tROUGH = roughCoeff;
                            roughCoeff = detailCoeff;
                            detWnd = LorlaRel.RTL.__Global.Rect(0, -1, demFrameSize - lodStep, _endStep);
                            xMin = detailExtent.XMin;
                            yMin = detailExtent.YMin;
                            xMax = detailExtent.XMax;
                            yMax = detailExtent.YMax;

                            Result = doRender((uint)_endStep, true);
                            demMeshExists = true;
                            roughCoeff = _tROUGH;
                        }
                    }
                    else
                    {
                        xMin1 = 0;
                        xMax1 = 0;
                        yMin1 = 0;
                        yMax1 = 0;

                        Result = doRender((uint)_endStep, false);
                        meshDemDetailIndex = meshDemTilesCounter;
                        demMeshExists = true;
                    }
                }

                // saveWTLBufT runs after the terrain pass and before the vector pass.
                saveWTLBufT();

                // The counterpart of the earlier vector block: vectors follow the terrain when
                // priority is Vector, or when it is Auto and the DEM is fully opaque. For a given
                // priority value at most one of the two blocks runs.
                if ((transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Auto && demTransparency == 255)
              || transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Vector)
                {
                    timeStart = (long)LorlaRel.RTL.__Global.GetTickCount();
                    if (draw3DVector() != 0)
                    {
                        Result = -1;
                        return Result;
                    }
                    if (bArrow == true)
                        northArrow(true);
                }

                // An active flood draws the north arrow with false, independently of bArrow.
                if (flood.Active)
                    northArrow(false);

                // Blending is set again because the terrain pass came in between; the basement is
                // drawn here only when its level is above zMin.
                NFd.SetRenderState<Blend>(RenderState.SourceBlend,
                                      Blend.SourceAlpha
                );
                NFd.SetRenderState<Blend>(RenderState.DestinationBlend,
                                      Blend.InverseSourceAlpha
                );
                NFd.SetRenderState<BlendOperation>(RenderState.BlendOperation, BlendOperation.Add);
                NFd.SetRenderState(RenderState.AlphaBlendEnable, 1);
                if (basePlane.Level > zMin)
                    drawBasement();

                // Blending is turned off before labels are drawn and the frame is blitted to the
                // window.
                blendOff();
                drawLabels();

                timeStart = (long)LorlaRel.RTL.__Global.GetTickCount();

                blitToWindow();
                timeEnd = (long)LorlaRel.RTL.__Global.GetTickCount();

                // Frame rate is 1000 divided by the ticks since frameStart, e.g. 40 ticks give 25.
                // Zero elapsed ticks give 1000 instead of a division by zero.
                if (timeEnd - frameStart == 0)
                    iFps = 1000;
                else
                    iFps = (int)LorlaRel.RTL.__Global.TruncS(1000.0 / (timeEnd - frameStart));

            }
            finally
            {
                // Runs on every exit; firstScene is cleared only after a normal completion, since
                // the early returns inside the try leave before reaching it.
                inPaint1 = false;
                reRenderCall = false;
            }
            firstScene = false;
            Result = 0;
            return Result;
        }

        //---------
        /// <summary>
        /// Renders the scene into a bitmap.
        /// </summary>
        /// <param name="_rect">
        /// area to be printed
        /// </param>
        /// <param name="_bmp">
        /// target bitmap
        /// </param>
        public override void PrintBmp(System.Drawing.Rectangle _rect, DRAROVEL_Bitmap _bmp)
        {
            // The context holds the back-buffer description, the stitched bitmap, its pixels and
            // the last device result, which CopyBackBuffer reads and writes.
            var REG_SP = new PrintContext();

            REG_SP.owner = this;
            int[] bmpPix = null;
            // A missing bitmap, or one smaller than 3x3, produces nothing; a rectangle with a
            // negative left or top throws.
            if (_bmp == null)
                return;

            if (_bmp.Width < 3 || _bmp.Height < 3)
                return;

            if (_rect.Left < 0 || _rect.Top < 0)
                throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_BAD_CALL), "PrintBmp", 0);

            // ssc is the smaller of the two scale factors, so the whole rectangle fits the bitmap.
            // Example: a 2000x1000 bitmap and a 500x400 rectangle give sx = 4, sy = 2.5 and ssc =
            // 2.5.
            var sx = (double)_bmp.Width / (double)(_rect.Right - _rect.Left);
            var sy = (double)_bmp.Height / (double)(_rect.Bottom - _rect.Top);
            var ssc = Math.Min(sx, sy);
            Surface backSurface;
            // Only the back-buffer description is needed here; the surface is released right away.
            IDirect3DDevice9Extender.GetBackBuffer(NFd, 0, 0, BackBufferType.Mono, out backSurface);
            IDirect3DSurface9Extender.GetDesc(backSurface, out REG_SP.d3dsdbackbuffer);
            object intf = backSurface;
            LorlaRel.RTL.__Global.ReleaseInterface(ref intf);
            backSurface = (Surface)intf;
            // x1..x2 and y1..y2 index back-buffer-sized tiles covering the scaled rectangle.
            // Example: an 800-wide buffer, ssc = 2.5, left 0 and right 500 give x1 = 0 and x2 =
            // trunc(1250/800) = 1, so two columns and imagewidth = 1600.
            var x1 = (int)LorlaRel.RTL.__Global.TruncS((ssc * _rect.Left) / REG_SP.d3dsdbackbuffer.Width);
            var x2 = (int)LorlaRel.RTL.__Global.TruncS((ssc * _rect.Right) / REG_SP.d3dsdbackbuffer.Width);
            var y1 = (int)LorlaRel.RTL.__Global.TruncS((ssc * _rect.Top) / REG_SP.d3dsdbackbuffer.Height);
            var y2 = (int)LorlaRel.RTL.__Global.TruncS((ssc * _rect.Bottom) / REG_SP.d3dsdbackbuffer.Height);
            REG_SP.imagewidth = REG_SP.d3dsdbackbuffer.Width * (x2 - x1 + 1);
            int imageheight = (REG_SP.d3dsdbackbuffer.Height) * (y2 - y1 + 1);
            // The projection is saved and M11 and M22 are scaled by ssc, so each back buffer shows
            // one tile of the enlarged view; captureScreen stays true while tiles are rendered.
            Matrix SaveDeviceProjectionMatrix = DFB;
            DFB.M11 = (float)(DFB.M11 * ssc);
            DFB.M22 = (float)(DFB.M22 * ssc);
            captureScreen = true;
            REG_SP.bmp = new DRAROVEL_Bitmap(REG_SP.imagewidth, imageheight);
            for (var xi = x1; xi <= x2; xi++)
            {
                // M31 and M32 shift the projection to the current tile as ssc - 1 - 2*index, with
                // Y negated. Example: with ssc = 2.5, column 0 gives 1.5 and column 1 gives -0.5.
                DFB.M31 = (float)(ssc - 1 - 2 * (xi));
                for (var yi = y1; yi <= y2; yi++)
                {
                    DFB.M32 = (float)(-(ssc - 1 - 2 * (yi)));
                    NFd.SetTransform(TransformState.Projection,
                                        (RawMatrix)DFB
                    );
                    // Each tile is re-rendered with Repaint and its back buffer copied into the
                    // stitched bitmap at row height*(yi - y1) and column width*(xi - x1).
                    Repaint();
                    Surface backSurface2;
                    REG_SP.hr = IDirect3DDevice9Extender.GetBackBuffer(NFd, 0, 0, BackBufferType.Mono, out backSurface2);
                    if (REG_SP.hr == 0)
                    {
                        CopyBackBuffer(ref REG_SP, REG_SP.d3dsdbackbuffer.Height * (yi - y1),
                                       REG_SP.d3dsdbackbuffer.Width * (xi - x1)
                        );
                        intf = backSurface2;
                        LorlaRel.RTL.__Global.ReleaseInterface(ref intf);
                        backSurface2 = (Surface)intf;
                    }
                    else
                    {
                        // If the back buffer cannot be read, the method restores the
                        // projection and captureScreen and returns.
                        DFB = SaveDeviceProjectionMatrix;
                        captureScreen = false;
                        return;
                    }
                }
            }
            // After all tiles, the saved projection and captureScreen are restored and the tile
            // indices are turned into pixel offsets of the stitched image's origin.
            DFB = SaveDeviceProjectionMatrix;
            captureScreen = false;
            y1 = (y1 * REG_SP.d3dsdbackbuffer.Height);
            x1 = (x1 * REG_SP.d3dsdbackbuffer.Width);
            // ytop..ybottom and xleft..xright are the scaled rectangle's pixel bounds relative to
            // the first tile.
            var ytop = (int)LorlaRel.RTL.__Global.TruncS(_rect.Top * ssc) - y1;
            var ybottom = (int)LorlaRel.RTL.__Global.TruncS(_rect.Bottom * ssc) - y1;
            var xleft = (int)LorlaRel.RTL.__Global.TruncS(_rect.Left * ssc) - x1;
            var xright = (int)LorlaRel.RTL.__Global.TruncS(_rect.Right * ssc) - x1;
            // ymove and xmove centre the copied area in the target. Example: a 1000-high bitmap
            // and 1000 copied rows give 0; a 2000-wide bitmap and 1250 copied columns give 375.
            var ymove = (int)LorlaRel.RTL.__Global.TruncS(((_bmp.Height) - (ybottom - ytop)) / 2.0);
            REG_SP.bmp.LockPixels(ref REG_SP.pix, false, DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Native);
            _bmp.LockPixels(ref bmpPix, true, DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Native);
            for (var yy = ytop; yy <= ybottom - 1; yy++)
            {
                var xmove = (int)LorlaRel.RTL.__Global.TruncS(((_bmp.Width) - (xright - xleft)) / 2.0);
                // ci is the start of the current row in the target and cip the start of the source
                // row in the stitched image; xmove advances one pixel per copied column.
                var ci = (int)(ymove * _bmp.Width);
                var cip = (int)(yy * REG_SP.bmp.Width);
                for (var xx = xleft; xx <= xright - 1; xx++)
                {
                    bmpPix[ci + xmove] = REG_SP.pix[cip + xx];
                    xmove++;
                    if (xx == REG_SP.imagewidth)
                        break;
                }
                ymove++;
                if (yy == imageheight)
                    break;
            }
            // Both pixel buffers are unlocked and the temporary stitched bitmap is freed.
            _bmp.UnlockPixels();
            REG_SP.bmp.UnlockPixels();
            object obj = REG_SP.bmp;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            REG_SP.bmp = (DRAROVEL_Bitmap)obj;
        }

        /// <summary>
        /// Prepare 3d buffers for print
        /// </summary>
        /// <param name="_width">
        /// output width
        /// </param>
        /// <param name="_height">
        /// output height
        /// </param>
        /// <returns>
        /// size of the back buffer
        /// </returns>
        public override System.Drawing.Point PrintBegin(int _width, int _height)
        {
            // The requested output size and the PPI of oGIS are stored for printing.
            printBmpOutSize.X = _width;
            printBmpOutSize.Y = _height;
            printBmpPPI = oGIS.PPI;

            global::SharpDX.Direct3D9.Surface backSurface;
            // The back buffer is read only for its size, which is returned to the caller; the
            // surface is released right after.
            IDirect3DDevice9Extender.GetBackBuffer(NFd, 0, 0, BackBufferType.Mono, out backSurface);
            global::SharpDX.Direct3D9.SurfaceDescription backSurfaceDescription = backSurface.Description;
            object intf = backSurface;
            LorlaRel.RTL.__Global.ReleaseInterface(ref intf);
            backSurface = (global::SharpDX.Direct3D9.Surface)intf;
            System.Drawing.Point ret = LorlaRel.RTL.__Global.Point(backSurfaceDescription.Width, backSurfaceDescription.Height);

            // printBmpImgSize is set to 4096 before prepareVertexBuffersToDraw runs.
            printBmpImgSize = 4096;
            prepareVertexBuffersToDraw();

            return ret;
        }

        #endregion Public
    }

}
