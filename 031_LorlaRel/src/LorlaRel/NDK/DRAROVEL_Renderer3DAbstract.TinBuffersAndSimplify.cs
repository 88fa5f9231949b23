/*
 * Gathers TIN triangles into fixed-size vertex buffers and flushes a full buffer into a mesh tile,
 * recording which tile and buffer position the data went to. doCallBackTin turns each polygon of
 * the current layer into one triangle per part: it projects the first three vertices into scene
 * space and passes them to addTinTriangle, as colored or textured vertices depending on tinBmp.
 * Other methods in this class build DEM wall quads as two textured triangles, decide whether the
 * view moved enough to re-render, and simplify vector shapes until their point counts pass
 * checkGeometrySize. Flushes must call fillBufferInfoEntry before the tile is added and the
 * counters reset, because that method reads the live tile counters and NumPoints.
 */
namespace LorlaRel.NDK
{
    using System;

    using System.Threading;
    using System.Runtime.InteropServices;

    using System.Runtime.ExceptionServices;



    using SharpDX;
    using global::SharpDX.Direct3D9;
    using global::SharpDX.Windows;
    using global::SharpDX.D3DCompiler;
    using global::SharpDX.DXGI;
    using System.Security;
    using LorlaRel.NDK;






    using LorlaRel.RTL;
    /// <summary>
    ///  2.5D / 3D Renderer. Usually should not be used directly.
    /// </summary>
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {

        #region private/protected methods

        #region procedure
        /// <summary>
        /// Appends one colored triangle to tinBufC as three consecutive vertices and one object. If
        /// three more points would reach the 58248 limit, it first flushes through saveTinBufC and
        /// then writes the triangle into the emptied buffer. Example: at NumPoints 58245 the sum
        /// 58248 is not below the limit, so the buffer is flushed, the vertices land at indexes 0
        /// to 2, and NumPoints ends at 3.
        /// </summary>
        protected internal void addToTinBufC(DRAROVEL_Renderer3DColorVertex _ptg1, DRAROVEL_Renderer3DColorVertex _ptg2, DRAROVEL_Renderer3DColorVertex _ptg3)
        {

            // Strict less-than means a write only happens while NumPoints is at most 58244, so the
            // highest index written is 58246.
            if (tinBufC.NumPoints + 3 < 58248)
            {
                tinBufC.TriLst[tinBufC.NumPoints] = _ptg1;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.TriLst[tinBufC.NumPoints] = _ptg2;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.TriLst[tinBufC.NumPoints] = _ptg3;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.NumObjects = tinBufC.NumObjects + 1;
            }
            else
            {
                var pt1 = _ptg1;
                var pt2 = _ptg2;
                var pt3 = _ptg3;

                // A flush resets NumPoints and NumObjects to 0 when the buffer holds objects, so
                // the writes below start at index 0.
                saveTinBufC();

                tinBufC.TriLst[tinBufC.NumPoints] = pt1;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.TriLst[tinBufC.NumPoints] = pt2;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.TriLst[tinBufC.NumPoints] = pt3;
                tinBufC.NumPoints = tinBufC.NumPoints + 1;

                tinBufC.NumObjects = tinBufC.NumObjects + 1;
            }
        }

        /// <summary>
        /// Works like addToTinBufC, but for the mesh-patch buffer mpatchBufC, and flushes through
        /// saveMPatchBufC under the same 58248-point limit.
        /// </summary>
        protected internal void addToMPatchBufC(DRAROVEL_Renderer3DColorVertex _ptg1, DRAROVEL_Renderer3DColorVertex _ptg2, DRAROVEL_Renderer3DColorVertex _ptg3)
        {

            if (mpatchBufC.NumPoints + 3 < 58248)
            {
                // add triangle to the mesh buffer
                mpatchBufC.TriLst[mpatchBufC.NumPoints] = _ptg1;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.TriLst[mpatchBufC.NumPoints] = _ptg2;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.TriLst[mpatchBufC.NumPoints] = _ptg3;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.NumObjects = mpatchBufC.NumObjects + 1;

            }
            else
            {
                var pt1 = _ptg1;
                var pt2 = _ptg2;
                var pt3 = _ptg3;

                // buffer overflow, so save current buffer and clear it for the next iteration.
                saveMPatchBufC();

                mpatchBufC.TriLst[mpatchBufC.NumPoints] = pt1;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.TriLst[mpatchBufC.NumPoints] = pt2;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.TriLst[mpatchBufC.NumPoints] = pt3;
                mpatchBufC.NumPoints = mpatchBufC.NumPoints + 1;

                mpatchBufC.NumObjects = mpatchBufC.NumObjects + 1;
            }

        }


        /// <summary>
        /// Flushes the textured TIN buffer and returns 0 at once when it holds no triangles.
        /// Otherwise it records a type-8 buffer info entry, sends the triangle count to
        /// addTinMeshTileT, and throws EGIS_Exception with code 6 on any nonzero result. On success
        /// it clears both counters and records tile info, and it returns 0 on every path that does
        /// not throw.
        /// </summary>
        protected internal virtual int saveTinBufT()
        {
            int hr;

            if (tinBufT.NumObjects == 0)
            {
                return 0;
            }

            // Must run before addTinMeshTileT and the reset, because case 8 of fillBufferInfoEntry
            // reads meshTinTilesCounterT and tinBufT.NumPoints as they are before the flush.
            fillBufferInfoEntry(8, 0, 0);

            // send current objects to the mesh buffer
            hr = addTinMeshTileT(tinBufT.NumObjects);
            if (hr != 0)
            {
                // 0x8007000E is the standard E_OUTOFMEMORY HRESULT; this code also treats 1285 as
                // the out-of-memory case, and any other failure is reported with the method name.
                if ((hr == unchecked((int)0x8007000E)) || (hr == 1285))
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 6);
                }
                else
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveTinBufT", 6);
                }
            }

            tinBufT.NumPoints = 0;
            tinBufT.NumObjects = 0;

            // The tile index is taken as meshTinTilesCounterT - 1, read after addTinMeshTileT has
            // run.
            addVectorTilesInfo(8, meshTinTilesCounterT - 1);

            return 0;
        }

        /// <summary>
        /// The colored counterpart of saveTinBufT: it uses buffer type 7, calls addTinMeshTileC,
        /// reports failures with code 7, and keys tile info by meshTinTilesCounterC - 1.
        /// </summary>
        protected internal int saveTinBufC()
        {
            int hr;

            if (tinBufC.NumObjects == 0)
            {
                return 0;
            }


            fillBufferInfoEntry(7, 0, 0);

            // send current objects to the mesh buffer
            hr = addTinMeshTileC(tinBufC.NumObjects);
            if (hr != 0)
            {
                if ((hr == unchecked((int)0x8007000E)) || (hr == 1285))
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 7);
                }
                else
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveTinBufC", 7);
                }
            }

            tinBufC.NumPoints = 0;
            tinBufC.NumObjects = 0;

            addVectorTilesInfo(7, meshTinTilesCounterC - 1);

            return 0;
        }

        /// <summary>
        /// Builds a vertical wall quad from the edge _ptg1–_ptg2 down to defaultZ as two textured
        /// triangles sent to addToWTLBufT. It does nothing when demWall is Invisible. Both edge
        /// vertices get Tu 0.5 and a Tv taken from their height, and Solid walls then get Tu 0.1.
        /// _side picks the vertex order: sides 0 and 2 share one order, sides 1 and 3 use the
        /// reverse, and any other value adds no triangles. Both ref arguments are modified.
        /// </summary>
        protected internal void makeVerticalWall(ref DRAROVEL_Renderer3DTextureVertex _ptg1, ref DRAROVEL_Renderer3DTextureVertex _ptg2, int _side)
        {
            if (demWall == DRAROVEL_Viewer3DDemWall.Invisible)
            {
                return;
            }

            // v is the point under _ptg2 at defaultZ with Tv 0, which makes it the wall corner
            // beneath the second edge vertex.
            var v = _ptg2;

            v.P.Z = defaultZ;
            v.Tu = 0.5f;
            v.Tv = 0.0f;

            _ptg1.Tu = 0.5f;
            _ptg1.Tv = getTvValue(_ptg1.P.Z);

            _ptg2.Tu = 0.5f;
            _ptg2.Tv = getTvValue(_ptg2.P.Z);

            // Tu is overwritten only after the Tv values are set, so Solid walls keep their
            // height-based Tv.
            if (demWall == DRAROVEL_Viewer3DDemWall.Solid)
            {
                changeWallTexture(ref _ptg1, ref _ptg2, ref v);
            }

            // Normals are computed from the same vertex order that is passed to the buffer, so
            // each normal matches the winding of its triangle.
            switch (_side)
            {
                case 0:
                    setDemWallNormals(ref v, ref _ptg2, ref _ptg1);
                    addToWTLBufT(v, _ptg2, _ptg1);
                    break;
                case 1:
                    setDemWallNormals(ref _ptg1, ref _ptg2, ref v);
                    addToWTLBufT(_ptg1, _ptg2, v);
                    break;
                case 2:
                    setDemWallNormals(ref v, ref _ptg2, ref _ptg1);
                    addToWTLBufT(v, _ptg2, _ptg1);
                    break;
                case 3:
                    setDemWallNormals(ref _ptg1, ref _ptg2, ref v);
                    addToWTLBufT(_ptg1, _ptg2, v);
                    break;
            }

            // _ptg2 is reused as the point under _ptg1 at defaultZ, so the caller's _ptg2 holds
            // this lower corner on return.
            _ptg2 = _ptg1;
            _ptg2.P.Z = defaultZ;
            _ptg2.Tv = 0.0f;

            // With the quad's corners _ptg1, original _ptg2, v and the new _ptg2, each order used
            // here turns the same way around the quad as the first triangle for that side.
            switch (_side)
            {
                case 0:
                    setDemWallNormals(ref v, ref _ptg1, ref _ptg2);
                    addToWTLBufT(v, _ptg1, _ptg2);
                    break;
                case 1:
                    setDemWallNormals(ref _ptg2, ref _ptg1, ref v);
                    addToWTLBufT(_ptg2, _ptg1, v);
                    break;
                case 2:
                    setDemWallNormals(ref v, ref _ptg1, ref _ptg2);
                    addToWTLBufT(v, _ptg1, _ptg2);
                    break;
                case 3:
                    setDemWallNormals(ref _ptg2, ref _ptg1, ref v);
                    addToWTLBufT(_ptg2, _ptg1, v);
                    break;
            }
        }

        /// <summary>
        /// Turns a scene height back into world units as z * zUnit + zLevel, then into a fraction
        /// of K3Q above zLevelMin, then divides by zScaleFactor, or by 0.001 when zScaleFactor is
        /// 0. Returns 0.5 when K3Q is 0, which avoids dividing by zero. Example: z 2, zUnit 10 and
        /// zLevel 100 give 120; zLevelMin 100 and K3Q 40 give 0.5; zScaleFactor 2 gives 0.25.
        /// </summary>
        protected internal float getTvValue(double _z)
        {
            double v;
            float result;

            if (K3Q == 0.0)
            {
                result = 0.5f;
                return result;
            }

            v = _z * zUnit + zLevel;

            result = (float)((v - zLevelMin) / K3Q);

            if (zScaleFactor != 0)
            {
                result = (float)(result / zScaleFactor);
            }
            else
            {
                result = (float)(result / 0.001);
            }
            return result;
        }

        /// <summary>
        /// Sets Tu to 0.1 on all three vertices and leaves Tv unchanged; makeVerticalWall uses it
        /// for Solid walls.
        /// </summary>
        protected internal void changeWallTexture(ref DRAROVEL_Renderer3DTextureVertex _p1, ref DRAROVEL_Renderer3DTextureVertex _p2, ref DRAROVEL_Renderer3DTextureVertex _p3)
        {
            _p1.Tu = 0.1f;
            _p2.Tu = 0.1f;
            _p3.Tu = 0.1f;
        }

        /// <summary>
        /// Gives each vertex its own normal from triangleNormal, passing that vertex as the middle
        /// argument and its neighbours in cyclic order, so all three normals follow the same
        /// winding.
        /// </summary>
        protected internal void setDemWallNormals(ref DRAROVEL_Renderer3DTextureVertex _ptg1, ref DRAROVEL_Renderer3DTextureVertex _ptg2, ref DRAROVEL_Renderer3DTextureVertex _ptg3)
        {
            Vector3 v1;
            Vector3 v2;
            Vector3 v3;

            v1.X = _ptg1.P.X;
            v1.Y = _ptg1.P.Y;
            v1.Z = _ptg1.P.Z;

            v2.X = _ptg2.P.X;
            v2.Y = _ptg2.P.Y;
            v2.Z = _ptg2.P.Z;

            v3.X = _ptg3.P.X;
            v3.Y = _ptg3.P.Y;
            v3.Z = _ptg3.P.Z;

            _ptg1.N = triangleNormal(v3, v1, v2);
            _ptg2.N = triangleNormal(v1, v2, v3);
            _ptg3.N = triangleNormal(v2, v3, v1);
        }

        #region buffer support

        /// <summary>
        /// Stores bookkeeping for buffer types 1 to 12: the entry is found with findBufferInfoEntry
        /// by renderer, type, shape id and part, then storeBufferInfoEntry gets the tile counter
        /// and fill count for that type. Most types pass the live counter and NumPoints. Types 5
        /// and 6 pass counter - 1 with the size queried for that tile, and type 12 passes
        /// NumObjects. Any other type does the lookup and stores nothing.
        /// </summary>
        protected internal void fillBufferInfoEntry(sbyte _buftype, long _shpid, int _part)
        {
            TBufferInfoContext buf_info;
            TBufferInfoContext empty_info = default;
            buf_info = empty_info;
            buf_info.renderer = this;
            buf_info._buftype = _buftype;
            buf_info._shpid = _shpid;
            buf_info._part = _part;
            var index = this.findBufferInfoEntry(ref buf_info);
            switch (buf_info._buftype)
            {
                case 1:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshVectTilesCounterCW, this.vTLBufCW.NumPoints);
                    break;
                case 2:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshVectTilesCounterCR, this.vTLBufCR.NumPoints);
                    break;
                case 3:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshVectTilesCounterTW, this.vTLBufTW.NumPoints);
                    break;
                case 4:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshVectTilesCounterTR, this.vTLBufTR.NumPoints);
                    break;
                case 5:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshDemTilesCounter - 1, this.getDemBufSize(this.meshDemTilesCounter - 1));
                    break;
                case 6:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshWallTilesCounter - 1, this.getWallBufSize(this.meshWallTilesCounter - 1));
                    break;
                case 7:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshTinTilesCounterC, this.tinBufC.NumPoints);
                    break;
                case 8:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshTinTilesCounterT, this.tinBufT.NumPoints);
                    break;
                case 9:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshMPatchTilesCounterC, this.mpatchBufC.NumPoints);
                    break;
                case 10:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshMPatchTilesCounterT, this.mpatchBufT.NumPoints);
                    break;
                case 11:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshLineTilesCounter, this.wPLBuf.NumPoints);
                    break;
                case 12:
                    this.storeBufferInfoEntry(ref buf_info, index, this.meshPointTilesCounter, this.wPBuf.NumObjects);
                    break;
                default:
                    break;
            }
        }

        #endregion buffer support

        /// <summary>
        /// Returns true when bMustReRender is set. Otherwise it returns false in fast mode, and
        /// true only when the radius moved by more than a quarter of dRadius, turn or fly moved by
        /// more than a quarter of wndXSize, or zFactor changed. Example: dRadius 100 with
        /// lastRadius 70 differs by 30, which exceeds 25, so the result is true.
        /// </summary>
        protected internal bool checkReRender()
        {
            bool result;
            double zero_distance;

            result = true;

            zero_distance = 0.25;
            if (!bMustReRender)
            {
                if (bFastMode)
                {
                    result = false;
                    return result;
                }

                if (
                    (
                    (
                    (LorlaRel.RTL.__Global.Abs(lastRadius - dRadius) > (zero_distance * dRadius)) ||
                    (LorlaRel.RTL.__Global.Abs(lastTurn - dTurn) > (zero_distance * wndXSize))
                    ) ||
                    (LorlaRel.RTL.__Global.Abs(lastFly - dFly) > (zero_distance * wndXSize))
                    ) ||
                    (lastScaleZ != zFactor)
                   )
                {
                    // The snapshot is updated only when a threshold is crossed, so small moves add
                    // up against the old snapshot until one of them passes the limit.
                    lastRadius = dRadius;
                    lastTurn = dTurn;
                    lastFly = dFly;
                    lastScaleZ = zFactor;
                    return result;
                }

                result = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Per-shape callback for TIN layers that handles only polygons. It picks the selection or
        /// area color, takes alpha from the layer's Transparency percent, and chooses the extent
        /// used for texture coordinates. It then fills a three-vertex buffer from each part and
        /// calls addTinTriangle once per part. The shape is locked for projection while its points
        /// are read.
        /// </summary>
        protected internal void doCallBackTin(DRAROVEL_Shape _shp, ref bool _abort)
        {
            DRAROVEL_Point3D ptg;
            DRAROVEL_Renderer3DColorVertex _ptg = default;

            uint col;

            DRAROVEL_Color _shpcol;
            byte cr;
            byte cg;
            byte cb;
            int p;
            int pge;

            int i;
            int num_points;

            double px, py;

            uint alpha_value;

            double x_size;
            double y_size;
            double x_min;
            double y_min;
            DRAROVEL_Shape shp;

            double ptgZ;
            DRAROVEL_ShapeType _shape_type;

            // The context carries this renderer and two three-slot vertex arrays; resizing them to
            // 3 makes indexes 0 to 2 valid.
            TTinCallbackContext ctx = default(TTinCallbackContext);
            ctx.renderer = this;

            currentSHP = _shp;

            System.Array.Resize(ref ctx.cbuffer, 3);
            System.Array.Resize(ref ctx.tbuffer, 3);

            shp = _shp;

            _shape_type = _shp.ShapeType;
            switch (_shape_type)
            {
                case DRAROVEL_ShapeType.Polygon:
                    {
                        System.Array.Resize(ref ctx.cbuffer, 3);
                        System.Array.Resize(ref ctx.tbuffer, 3);

                        if (shp.IsSelected)
                        {
                            _shpcol = oGIS.SelectionGisColor;
                        }
                        else
                        {
                            _shpcol = shp.Params.Area.Color;
                        }

                        if (currentML != null)
                        {
                            // Transparency 0 to 100 is mapped onto 0 to 255; for example, 50 gives
                            // 127.5 before TruncS.
                            alpha_value = (uint)LorlaRel.RTL.__Global.TruncS((currentML.Transparency / 100.0) * 255);

                            // For a layer in currentML, when not aborting, the texture extent
                            // comes from the shape's own vertices: x size is point 2 minus point
                            // 0, y size is point 1 minus point 0, and the origin is point 0. When
                            // aborting, the layer's projected extent is used.
                            if (!_abort)
                            {
                                DRAROVEL_Point3D ptg_ = _shp.GetPoint3D(0, 2);
                                DRAROVEL_Point3D ptgb = _shp.GetPoint3D(0, 0);
                                x_size = ptg_.X - ptgb.X;
                                ptg_ = _shp.GetPoint3D(0, 1);
                                ptgb = _shp.GetPoint3D(0, 0);
                                y_size = ptg_.Y - ptgb.Y;
                                ptg_ = _shp.GetPoint3D(0, 0);
                                x_min = ptg_.X;
                                ptg_ = _shp.GetPoint3D(0, 0);
                                y_min = ptg_.Y;
                            }
                            else
                            {
                                DRAROVEL_Extent grid_ext = currentML.ProjectedExtent;
                                x_size = grid_ext.XMax - grid_ext.XMin;
                                DRAROVEL_Extent grid_ext_ = currentML.ProjectedExtent;
                                y_size = grid_ext_.YMax - grid_ext_.YMin;
                                var ext = currentML.ProjectedExtent;
                                x_min = ext.XMin;
                                var ext_y = currentML.ProjectedExtent;
                                y_min = ext_y.YMin;
                            }

                        }
                        else
                        {
                            // Without currentML, the texture extent is the whole projected extent
                            // of currentVL.
                            alpha_value = (uint)LorlaRel.RTL.__Global.TruncS((currentVL.Transparency / 100.0) * 255);

                            DRAROVEL_Extent vlr_ext = currentVL.ProjectedExtent;
                            x_size = vlr_ext.XMax - vlr_ext.XMin;
                            DRAROVEL_Extent vlr_ext_ = currentVL.ProjectedExtent;
                            y_size = vlr_ext_.YMax - vlr_ext_.YMin;
                            var ext = currentVL.ProjectedExtent;
                            x_min = ext.XMin;
                            var ext_y = currentVL.ProjectedExtent;
                            y_min = ext_y.YMin;

                        }

                        cr = _shpcol.R;
                        cg = _shpcol.G;
                        cb = _shpcol.B;

                        // Renderer type 2 swaps the red and blue channels when packing the color.
                        if (renderer3D == 2)
                        {
                            col = this.color2ARGB(alpha_value, cb, cg, cr);
                        }
                        else
                        {
                            col = this.color2ARGB(alpha_value, cr, cg, cb);
                        }
                        pge = shp.GetNumParts() - 1;
                        shp.Lock(DRAROVEL_Lock.Projection);
                        for (p = 0; p <= pge; p++)
                        {
                            // num_points is the index of the last point, not the count.
                            num_points = shp.GetPartSize(p) - 1;
                            // first point is last the point
                            // first and last point can't be different
                            for (i = 0; i <= num_points; i++)
                            {
                                // Only indexes 0, 1 and 2 are read, so each part contributes one
                                // triangle. A part with fewer points leaves the remaining slots
                                // holding values written for an earlier part, or default values.
                                if (i > 2)
                                {
                                    break;
                                }
                                ptg = shp.GetPoint3D(p, i);
                                // M or Z values beyond ±1e30 are treated as absent and set to 0.
                                if (((ptg.M < -1e30) || (ptg.M > 1e30)))
                                {
                                    ptg.M = 0;
                                }
                                if (((ptg.Z < -1e30) || (ptg.Z > 1e30)))
                                {
                                    ptg.Z = 0;
                                }
                                ptgZ = ptg.Z;
                                if (bIgnoreEllipsoidHeight)
                                {
                                    ptg.Z = ptgZ;
                                }

                                ptg.Z = ptg.Z * shp.Params.ScaleZ + shp.Params.FalseZ;
                                // px and py are the point's fractions measured from the right and
                                // top edges of vectExtent, and they map linearly into roughExtent.
                                // Example: vectExtent X 0 to 100, X 25 gives px 0.75; roughExtent
                                // X -1 to 1 then gives 1 - 0.75 * 2 = -0.5.
                                px = (vectExtent.XMax - ptg.X) / (vectExtent.XMax - vectExtent.XMin);
                                py = (vectExtent.YMax - ptg.Y) / (vectExtent.YMax - vectExtent.YMin);
                                _ptg.P.X = (float)(roughExtent.XMax - px * (roughExtent.XMax - roughExtent.XMin));
                                _ptg.P.Y = (float)(roughExtent.YMin + py * (roughExtent.YMax - roughExtent.YMin));
                                // Y is negated for every renderer type except 1.
                                if (renderer3D != 1)
                                {
                                    _ptg.P.Y = -_ptg.P.Y;
                                }
                                // Z is taken relative to zLevel, scaled by projFactor, divided by
                                // zUnit, then multiplied by zFactor. Example: Z 120, zLevel 100,
                                // projFactor 1, zUnit 10 and zFactor 2 give 4.
                                _ptg.P.Z = (float)((projFactor * (ptg.Z - zLevel)) / zUnit);
                                _ptg.P.Z = (float)(_ptg.P.Z * zFactor);

                                // The normal is fixed along +Y; every vertex gets the same normal
                                // and the layer color.
                                _ptg.N = __Global.makeVector3(0.0f, 1.0f, 0.0f);
                                _ptg.Color = col;

                                if (tinBmp)
                                {
                                    ctx.tbuffer[i].P = _ptg.P;
                                    ctx.tbuffer[i].N = _ptg.N;
                                    ctx.tbuffer[i].Color = _ptg.Color;
                                    // Tu is the point's fraction across x_size from x_min, and Tv
                                    // is one minus its fraction up y_size, so the texture's rows
                                    // run from the top down.
                                    ctx.tbuffer[i].Tu = (float)((ptg.X - x_min) / x_size);
                                    if (renderer3D == 1)
                                    {
                                        ctx.tbuffer[i].Tv = (float)(1.0 - (ptg.Y - y_min) / y_size);
                                    }
                                    else
                                    {
                                        ctx.tbuffer[i].Tv = (float)(1.0 - (ptg.Y - y_min) / y_size);
                                    }

                                }
                                else
                                {
                                    ctx.cbuffer[i] = _ptg;
                                }
                            }

                            // Called once per part, after its three slots are filled.
                            addTinTriangle(ref ctx);

                        }

                        shp.Unlock();
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Scans every shape of currentVL to decide whether the layer can be drawn as a TIN. The
        /// layer must allow polygons, by default type or bit 32 of SupportedShapes, and its first
        /// shape must exist and be a polygon. Each part must have 3 points, or 4 points whose last
        /// equals the first in X, Y and Z. Each part also needs M 0 at its first point and FalseM
        /// 0. Any other part returns false at once. The scan moves the layer's FindFirst/FindNext
        /// cursor.
        /// </summary>
        protected internal bool isTinLayer()
        {
            int i;
            int sections;
            int num_points;

            DRAROVEL_Shape shp;
            DRAROVEL_Point3D ptg;
            DRAROVEL_Point3D ptg2 = default;
            bool result;

            bool is_all_rect;
            bool is_same_z;

            result = true;

            is_all_rect = true;
            is_same_z = true;

            if ((currentVL.DefaultShapeType != DRAROVEL_ShapeType.Polygon) && (((int)currentVL.SupportedShapes & 32) == 0))
            {
                result = false;
                return result;
            }

            shp = currentVL.FindFirst();
            if (shp == null)
            {
                result = false;
                return result;
            }
            if (shp.ShapeType != DRAROVEL_ShapeType.Polygon)
            {
                result = false;
                return result;
            }

            while (shp != null)
            {
                sections = shp.GetNumParts() - 1;
                for (i = 0; i <= sections; i++)
                {
                    num_points = shp.GetPartSize(i);
                    ptg = shp.GetPoint3D(i, 0);

                    // ptg2 is the third point of a 3-point part or the closing point of a 4-point
                    // part, and it is the point that ptg's Z is compared with below.
                    switch (num_points)
                    {
                        case 3:
                            ptg2 = shp.GetPoint3D(i, 2);
                            break;

                        case 4:
                            ptg2 = shp.GetPoint3D(i, 3);
                            if ((ptg.X != ptg2.X) || (ptg.Y != ptg2.Y) || (ptg.Z != ptg2.Z))
                            {
                                result = false;
                                return result;
                            }
                            break;

                        default:
                            result = false;
                            return result;
                    }

                    if ((ptg.M != 0) || (shp.Params.FalseM != 0))
                    {
                        result = false;
                        return result;
                    }

                    if (ptg.Z != ptg2.Z)
                    {
                        is_same_z = false;
                    }
                }

                if (!result)
                {
                    break;
                }

                shp = currentVL.FindNext();
            }

            if (!result)
            {
                if (is_all_rect && !is_same_z)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends one row of 58248 entries to each of arVectPolyRoofC and arVectPolyRoofT whose
        /// counter is above 0. A null array counts as zero rows, so the first call creates row 0.
        /// Example: an array with 2 rows grows to 3, and row index 2 gets 58248 slots.
        /// </summary>
        protected internal void addNewPolyRoofRow()
        {
            int nr;
            int nc;

            if (arVectPolyRoofCounterC > 0)
            {
                nr = (arVectPolyRoofC != null ? ((System.Array)arVectPolyRoofC).Length : 0) - 1 + 1;
                nc = nr + 1;
                System.Array.Resize(ref arVectPolyRoofC, nc);
                nc = 58248;
                System.Array.Resize(ref arVectPolyRoofC[nr], nc);
            }
            if (arVectPolyRoofCounterT > 0)
            {
                nr = (arVectPolyRoofT != null ? ((System.Array)arVectPolyRoofT).Length : 0) - 1 + 1;
                nc = nr + 1;
                System.Array.Resize(ref arVectPolyRoofT, nc);
                nc = 58248;
                System.Array.Resize(ref arVectPolyRoofT[nr], nc);
            }
        }

        /// <summary>
        /// Estimates the shape's on-screen size in pixels from the diagonal of its 3D extent. When
        /// the viewer and the layer share an EPSG code it divides by the pixel width; otherwise it
        /// scales by windowWidth over the width of cutVectExtentL. Writes the size to _size and
        /// returns true when it reaches iVectorSmartSize. Example: diagonal 50 with pixel width 0.5
        /// gives 100.
        /// </summary>
        protected internal bool isShpVisible(DRAROVEL_Extent3D _ext, ref int _size)
        {
            double distance;
            bool result;

            distance = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(_ext.XMax - _ext.XMin) + LorlaRel.RTL.__Global.Sqr(_ext.YMax - _ext.YMin) + LorlaRel.RTL.__Global.Sqr(_ext.ZMax - _ext.ZMin));
            if (oGIS.CS.EPSG == currentVL.CS.EPSG)
            {
                _size = (int)LorlaRel.RTL.__Global.TruncS(distance / (GetPixelSize().X));
            }
            else
            {
                _size = (int)LorlaRel.RTL.__Global.TruncS((windowWidth * distance) / (cutVectExtentL.XMax - cutVectExtentL.XMin));
            }

            if (_size >= iVectorSmartSize)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Without bVectorSimplification, returns the shape unchanged if checkGeometrySize accepts
        /// it, else null. With it, doSimplify1 runs first; if its result is too large, each retry
        /// raises iVectorSmartSize by one and reruns doSimplify2 on the original. Null from
        /// doSimplify1 or doSimplify2 ends with null. The sixth retry returns null before its
        /// result is checked, so at most five doSimplify2 results are tested. The accepted shape is
        /// passed through DRAROVEL_Topology.FixShape.
        /// </summary>
        protected internal DRAROVEL_Shape doSimplify(DRAROVEL_Shape _shp)
        {
            DRAROVEL_Shape newshp;
            int i;
            DRAROVEL_Topology topology;
            DRAROVEL_Shape result;

            if (!bVectorSimplification)
            {
                result = _shp;
                if (!checkGeometrySize(result))
                {
                    result = null;
                }
                return result;
            }

            newshp = doSimplify1(_shp);
            i = 0;

            if (newshp != null)
            {
                if (!checkGeometrySize(newshp))
                {
                    do
                    {
                        // iVectorSmartSize is a field, and this method only raises it, so later
                        // shapes are processed with the higher value; doSimplify2 compares the
                        // shape's extent against pixSize times this value.
                        iVectorSmartSize++;
                        newshp = doSimplify2(_shp);
                        if (newshp == null)
                        {
                            result = null;
                            return result;
                        }
                        i = i + 1;
                        if (i > 5)
                        { // no more convert
                            result = null;
                            return result;
                        }
                    } while (!(checkGeometrySize(newshp)));
                }
            }

            if (newshp != null)
            {
                topology = new DRAROVEL_Topology();
                try
                {
                    topology.FixShape(newshp);
                }
                finally
                {
                    // The topology object is freed in finally so it is released even when FixShape
                    // throws.
                    object obj = topology;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    topology = (DRAROVEL_Topology)obj;
                }
            }

            result = newshp;

            return result;
        }

        /// <summary>
        /// Returns null for null input and returns shapes that are neither arcs nor polygons
        /// unchanged. The tolerance is 0.1% of the 2D extent diagonal; for example, an extent of
        /// 300 by 400 has diagonal 500 and gives eps 0.5. The simplified geometry is copied into a
        /// reset copy of _shp, and the temporary result is freed. Null from Simplify gives null.
        /// </summary>
        protected internal DRAROVEL_Shape doSimplify1(DRAROVEL_Shape _shp)
        {
            DRAROVEL_Shape ln_, newshp;

            DRAROVEL_Extent ext;
            double fw, tl, eps;
            DRAROVEL_Shape result;

            if (_shp == null)
            {
                result = null;
                return result;
            }

            if ((_shp.ShapeType != DRAROVEL_ShapeType.Arc) &&
                (_shp.ShapeType != DRAROVEL_ShapeType.Polygon))
            {
                result = _shp;
                return result;
            }

            ext = _shp.ProjectedExtent;
            fw = LorlaRel.RTL.__Global.Sqrt((ext.XMax - ext.XMin) * ((ext.XMax - ext.XMin)) + ((ext.YMax - ext.YMin)) * ((ext.YMax - ext.YMin)));
            tl = (double)fw;
            eps = tl * (0.001);
            ln_ = _shp.Simplify(eps, true);
            if (ln_ != null)
            {
                newshp = _shp.CreateCopy();
                newshp.Reset();
                newshp.CopyGeometry(ln_);
                object obj = ln_;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
                ln_ = (DRAROVEL_Shape)obj;
                result = newshp;
            }
            else
            {
                result = null;
            }

            return result;
        }
        /// <summary>
        /// Thins each part by distance into a new polygon or arc with XYZM bound to currentVL,
        /// built under an extent lock. The first and last points of each part are always added. A
        /// middle point is added only when isPointDistant reports it far enough from the last kept
        /// point. Afterwards, if the original's 2D extent diagonal is below pixSize *
        /// iVectorSmartSize, the result is null. Example: pixSize 2 and iVectorSmartSize 3 give 6,
        /// so diagonal 5 yields null.
        /// </summary>
        protected internal DRAROVEL_Shape doSimplify2(DRAROVEL_Shape _shp)
        {
            DRAROVEL_Shape newshp = null;
            DRAROVEL_Shape ln_;
            DRAROVEL_Extent ext;
            double fw, tl;

            int i;
            int j;
            DRAROVEL_Point3D ptg, pt1, last_pt;
            bool add_pt;
            DRAROVEL_Point3D pg2d;
            DRAROVEL_Shape result;

            pg2d = default;
            last_pt = pg2d;
            add_pt = true;

            if ((_shp.ShapeType != DRAROVEL_ShapeType.Arc) &&
                (_shp.ShapeType != DRAROVEL_ShapeType.Polygon))
            {
                result = _shp;
                return result;
            }

            DRAROVEL_ShapeType shape_type = _shp.ShapeType;
            switch (shape_type)
            {
                case DRAROVEL_ShapeType.Polygon:
                    {
                        newshp = new DRAROVEL_ShapePolygon((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.XYZM);
                        break;
                    }


                case DRAROVEL_ShapeType.Arc:
                    {
                        newshp = new DRAROVEL_ShapeArc((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.XYZM);
                        break;
                    }


                default:
                    {
                        break;
                    }
            }
            newshp.Lock(DRAROVEL_Lock.Extent);

            try
            {
                for (i = 0; i <= _shp.GetNumParts() - 1; i++)
                {
                    newshp.AddPart();

                    for (j = 0; j <= _shp.GetPartSize(i) - 1; j++)
                    {
                        ptg = _shp.GetPoint3D(i, j);

                        if (j == 0)
                        {
                            newshp.AddPoint3D(ptg);
                            pt1 = ptg;
                            last_pt = pt1;
                            add_pt = true;
                        }
                        else if (j == (_shp.GetPartSize(i) - 1))
                        {
                            newshp.AddPoint3D(ptg);
                        }
                        else
                        {
                            // last_pt moves only when a point is kept, so each distance is
                            // measured from the last kept point, not from the previous input
                            // point.
                            add_pt = isPointDistant(last_pt, ptg);
                        }

                        if (j < (_shp.GetPartSize(i) - 1))
                        {
                            if (add_pt)
                            {
                                last_pt = ptg;
                                newshp.AddPoint3D(ptg);
                            }
                        }
                    }
                }
            }
            finally
            {
                newshp.Unlock();

                ext = _shp.ProjectedExtent;
                fw = LorlaRel.RTL.__Global.Sqrt((ext.XMax - ext.XMin) * ((ext.XMax - ext.XMin)) + ((ext.YMax - ext.YMin)) * ((ext.YMax - ext.YMin)));
                tl = (double)fw;

                if (tl < (pixSize * iVectorSmartSize))
                {
                    object obj = newshp;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    newshp = (DRAROVEL_Shape)obj;
                    result = null;
                }
                else
                {
                    // The thinned geometry is copied into a reset copy of the original shape, and
                    // the temporary shape is freed on both paths.
                    ln_ = _shp.CreateCopy();
                    ln_.Reset();
                    ln_.CopyGeometry(newshp);
                    object obj = newshp;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    newshp = (DRAROVEL_Shape)obj;
                    result = ln_;
                }
            }

            return result;
        }

        /// <summary>
        /// Arcs are checked part by part: the limit is 14560 points when the line is wider than one
        /// pixel and 29124 otherwise. Other shapes are checked by their total point count against
        /// 29124. On failure it sets errorMsg with the layer name and shape uid and returns false.
        /// Example: a polygon with parts of 20000 and 10000 points totals 30000, which fails.
        /// </summary>
        protected internal bool checkGeometrySize(DRAROVEL_Shape _shp)
        {
            int count;
            int i;
            bool result;

            if (_shp.ShapeType == DRAROVEL_ShapeType.Arc)
            {
                if (oGIS.TwipsToPixels(_shp.Params.Line.Width) > 1)
                {
                    for (i = 0; i <= _shp.GetNumParts() - 1; i++)
                    {
                        if (_shp.GetPartSize(i) >= 14560)
                        {
                            result = false;
                            errorMsg = LorlaRel.RTL.__Global.Format(__Global._rsrc(__Global.GIS_RS_ERR_3D_GEOMETRYSIZE), new object[] { currentVL.Name, _shp.Uid });
                            return result;
                        }
                    }
                }
                else
                {
                    for (i = 0; i <= _shp.GetNumParts() - 1; i++)
                    {
                        if (_shp.GetPartSize(i) >= 29124)
                        {
                            result = false;
                            errorMsg = LorlaRel.RTL.__Global.Format(__Global._rsrc(__Global.GIS_RS_ERR_3D_GEOMETRYSIZE), new object[] { currentVL.Name, _shp.Uid });
                            return result;
                        }
                    }
                }

            }
            else
            {
                count = 0;
                for (i = 0; i <= _shp.GetNumParts() - 1; i++)
                {
                    count = count + _shp.GetPartSize(i);
                }
                if (count >= 29124)
                {
                    result = false;
                    errorMsg = LorlaRel.RTL.__Global.Format(__Global._rsrc(__Global.GIS_RS_ERR_3D_GEOMETRYSIZE), new object[] { currentVL.Name, _shp.Uid });
                    return result;
                }
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Sends a cached shape to the draw method for its type, and MultiPoint uses
        /// drawPointFromCache like Point. _abort is cleared first and set only when that draw
        /// returns false; other shape types leave it false.
        /// </summary>
        protected internal void drawShapeFromCache(object _shp, ref bool _abort)
        {
            DRAROVEL_Renderer3DShape shp;

            shp = _shp as DRAROVEL_Renderer3DShape;
            _abort = false;

            DRAROVEL_ShapeType shape_type = shp.ShapeType;
            switch (shape_type)
            {
                case DRAROVEL_ShapeType.Polygon:
                    {
                        if (!drawPolyFromCache(shp))
                        {
                            _abort = true;
                        }
                        break;
                    }

                case DRAROVEL_ShapeType.Arc:
                    {
                        if (!drawArcFromCache(shp))
                        {
                            _abort = true;
                        }
                        break;
                    }

                case DRAROVEL_ShapeType.Point:
                    {
                        if (!drawPointFromCache(shp))
                        {
                            _abort = true;
                        }
                        break;
                    }

                case DRAROVEL_ShapeType.MultiPoint:
                    {
                        if (!drawPointFromCache(shp))
                        {
                            _abort = true;
                        }
                        break;
                    }

                default:
                    break;
            }

            // Every 1000th shape by shpNo, including shpNo 0, calls HourglassShake unless the
            // renderer type is 4.
            if ((shpNo % 1000 == 0) && (renderer3D != 4))
            {
                if (oGIS.HourglassShake())
                {
                    return;
                }
            }
        }


        #endregion
        #endregion
    }
}
//==================================== END =====================================
