/*
 * Implements part of a Direct3D 9 renderer. Init3D builds the Direct3D object and device for the
 * window handle stored by SetHWND, so SetHWND must come first. SetInitValues releases the device
 * resources, sizes the fixed triangle arrays that addToVTLBufT writes into, and zeroes all tile
 * counters and transparency tables. During a build, triangles accumulate in those arrays, and
 * saveMPatchBufC turns the multipatch buffer into a tile registered as buffer type 9. markSelShape
 * recolours selected shapes by looking up that buffer registry, and partialRender redraws the
 * non-cached vector layers at the top of the layer list.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.RTL.SharpDX;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
    {
        /// <summary>
        /// Returns the coordinates of a normal to a vertex of the polyhedron's surface.
        /// </summary>
        /// <param name="_ver1">coordinates of tile 3D vertex</param>
        /// <param name="_ver2">coordinates of tile 3D vertex</param>
        /// <param name="_ver3">coordinates of tile 3D vertex</param>
        /// <param name="_wind">winding order</param>
        protected internal override void setPolyRoofN(ref DRAROVEL_Renderer3DColorVertex _ver1,
                                 ref DRAROVEL_Renderer3DColorVertex _ver2,
                                 ref DRAROVEL_Renderer3DColorVertex _ver3, 
                                 bool _wind)
        {
            // Positions are copied field by field into SharpDX vectors so triangleNormal can be
            // given its own vector type.
            global::SharpDX.Vector3 p0, p1, p2;

            p0.X = _ver1.P.X;
            p0.Y = _ver1.P.Y;
            p0.Z = _ver1.P.Z;
            p1.X = _ver2.P.X;
            p1.Y = _ver2.P.Y;
            p1.Z = _ver2.P.Z;
            p2.X = _ver3.P.X;
            p2.Y = _ver3.P.Y;
            p2.Z = _ver3.P.Z;

            // Each vertex gets its normal from the three points in cyclic order, starting at that
            // vertex (p0,p1,p2 / p1,p2,p0 / p2,p0,p1). All three calls therefore keep the same
            // winding direction.
            _ver1.N = triangleNormal(p0, p1, p2);
            _ver2.N = triangleNormal(p1, p2, p0);
            _ver3.N = triangleNormal(p2, p0, p1);

            // When _wind is false, every component of all three normals is negated, turning each
            // to the opposite side; for example (0,0,1) becomes (0,0,-1).
            if (!_wind)
            {
                _ver1.N.X = -_ver1.N.X;
                _ver1.N.Y = -_ver1.N.Y;
                _ver1.N.Z = -_ver1.N.Z;
                _ver2.N.X = -_ver2.N.X;
                _ver2.N.Y = -_ver2.N.Y;
                _ver2.N.Z = -_ver2.N.Z;
                _ver3.N.X = -_ver3.N.X;
                _ver3.N.Y = -_ver3.N.Y;
                _ver3.N.Z = -_ver3.N.Z;
            }
        }

        /// <summary>
        /// Adds a triangle (given by its 3 vertices) to the triangle list buffer.
        /// Passed by value to save the _buf safely (in case it should be augmented)
        /// </summary>
        /// <param name="_part">=true for vector layer</param>
        /// <param name="_buf">triangle list buffer</param>
        /// <param name="_ptg1">coordinates of point 1</param>
        /// <param name="_ptg2">coordinates of point 2</param>
        /// <param name="_ptg3">coordinates of point 3</param>
        protected internal override void addToVTLBufT(bool _part, ref DRAROVEL_Renderer3DTextureTriangleListBuffer _buf,
                               DRAROVEL_Renderer3DTextureVertex _ptg1,
                               DRAROVEL_Renderer3DTextureVertex _ptg2,
                               DRAROVEL_Renderer3DTextureVertex _ptg3)
        {
            DRAROVEL_Renderer3DTextureVertex ptg1, ptg2, ptg3;

            // TriLst is sized to 3 * 19416 = 58248 entries in SetInitValues. A triangle is
            // appended directly while NumPoints + 6 < 58248. For example, at NumPoints 58239 the
            // sum is 58245 and the triangle is stored (NumPoints becomes 58242); on the next call
            // the sum is 58248, which takes the save branch.
            if (_buf.NumPoints + 6 < 3 * 19416)
            {
                writeVTLBufT(_part, ref _buf);
                // The three vertices go into consecutive slots, NumPoints advances by 3, and
                // NumObjects counts one object per triangle.
                _buf.TriLst[_buf.NumPoints] = _ptg1;
                _buf.NumPoints++;
                _buf.TriLst[_buf.NumPoints] = _ptg2;
                _buf.NumPoints++;
                _buf.TriLst[_buf.NumPoints] = _ptg3;
                _buf.NumPoints++;
                _buf.NumObjects++;
            }
            else
            {
                ptg1 = _ptg1;
                ptg2 = _ptg2;
                ptg3 = _ptg3;
                // Full buffer: saveVTLBufT is called first, and then the subset trackers are set
                // to -1 and XFY and MFv are cleared, the same reset SetInitValues performs, before
                // the pending triangle is written.
                saveVTLBufT(_part, ref _buf);
                curMeshSubset = -1;
                lastMeshSubsetR = -1;
                lastMeshSubsetW = -1;
                XFY = null;
                MFv = null;
                writeVTLBufT(_part, ref _buf);
                _buf.TriLst[_buf.NumPoints] = ptg1;
                _buf.NumPoints += 1;
                _buf.TriLst[_buf.NumPoints] = ptg2;
                _buf.NumPoints += 1;
                _buf.TriLst[_buf.NumPoints] = ptg3;
                _buf.NumPoints += 1;
                _buf.NumObjects += 1;
            }
        }

        /// <summary>
        /// An empty buffer returns 0 without creating a tile. Otherwise the buffer becomes a mesh
        /// tile, any non-zero result from addVectMeshTileC raises EGIS_Exception, and 0 is returned
        /// on success.
        /// </summary>
        protected internal override int saveMPatchBufC()
        {
            int res;
            int res2 = 0;

            if (mpatchBufC.NumObjects == 0)
            {
                res2 = 0;
                return res2;
            }

            // The tile counter is passed by ref. The code below sizes MPC to it and writes at
            // meshMPatchTilesCounterC - 1, so it relies on the counter holding the new tile count
            // after a successful call.
            res = addVectMeshTileC(ref meshMPatchTilesCounterC, ref zFa, ref mpatchBufC, mpatchBufC.NumObjects);
            if (res != 0)
            {
                if (res == -2147024882) // out of memory in D3D
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 1);
                }
                else
                {
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveMPatchBufC", 1);
                }
            }
            // The buffer is emptied only after the tile has been created, so a failed call leaves
            // its contents in place.
            mpatchBufC.NumPoints = 0;
            mpatchBufC.NumObjects = 0;

            // current transparency
            Array.Resize(ref transpInfo.MPC, meshMPatchTilesCounterC);
            // Transparency 0–100 is scaled to a 0–255 alpha and truncated; for example 50 gives
            // 127.5, stored as 127, and 100 gives 255.
            transpInfo.MPC[meshMPatchTilesCounterC - 1] = (uint)LorlaRel.RTL.__Global.TruncS((currentVL.Transparency / 100.0) * 255.0);

            // Buffer type 9 is the code markSelShape uses to route this tile to mpatchBufC and
            // zFa.
            addVectorTilesInfo(9, meshMPatchTilesCounterC - 1);
            res2 = 0;

            return res2;
        }

        protected internal override void markSelShape(DRAROVEL_Layer _layer, int _shpid, int _part,
                               DRAROVEL_Color _color, bool _mode, bool _update)
        {
            int i;

            // Every registered buffer entry is checked, and all entries for the layer are
            // processed, so a layer spread over several buffers is marked in each of them.
            for (i = 0; i <= bufSelInfoCounter - 1; i++)
            {
                if (arBufSelInfo[i].Layer == _layer)
                {
                    switch (arBufSelInfo[i].BufferType)
                    {
                        // The BufferType chooses the marker and the buffer/handle pair. Types 1,
                        // 2, 7 and 9 use colour vertices (markOneShape), types 3, 4, 6, 8 and 10
                        // use textured vertices (markOneShapeT), and both receive the layer alpha
                        // scaled like in saveMPatchBufC.
                        case 1:
                            markOneShape(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0),
                                         i, arBufSelInfo[i].BufferIndex, ref vTLBufCW, ref HFW);
                            break;
                        case 2:
                            markOneShape(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                         i, arBufSelInfo[i].BufferIndex, ref vTLBufCR, ref mFS);
                            break;
                        case 3:
                            markOneShapeT(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                          i, arBufSelInfo[i].BufferIndex, ref vTLBufTW, ref JFl);
                            break;
                        case 4:
                            markOneShapeT(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                          i, arBufSelInfo[i].BufferIndex, ref vTLBufTR, ref hFq);
                            break;
                        // Type 5, and any type not listed, marks nothing.
                        case 5:
                            break;
                        case 6:
                            markOneShapeT(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0),
                                          i, arBufSelInfo[i].BufferIndex, ref wTLBufT, ref kFs);
                            break;
                        case 7:
                            markOneShape(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                         i, arBufSelInfo[i].BufferIndex, ref tinBufC, ref lF8);
                            break;
                        case 8:
                            markOneShapeT(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                          i, arBufSelInfo[i].BufferIndex, ref tinBufT, ref WFe);
                            break;
                        case 9:
                            markOneShape(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0),
                                         i, arBufSelInfo[i].BufferIndex, ref mpatchBufC, ref zFa);
                            break;
                        case 10:
                            markOneShapeT(_color, _mode, _shpid, _part, (uint)LorlaRel.RTL.__Global.TruncS(_layer.Transparency / 100.0 * 255.0), 
                                          i, arBufSelInfo[i].BufferIndex, ref mpatchBufT, ref iFT);
                            break;
                        // Line and point mesh tiles go through markOneShapeP, which gets no alpha
                        // value.
                        case 11:
                            markOneShapeP(_color, _mode, _shpid, _part, i, 
                                          arBufSelInfo[i].BufferIndex, ref meshLineTiles);
                            break;
                        case 12:
                            markOneShapeP(_color, _mode, _shpid, _part, i, 
                                          arBufSelInfo[i].BufferIndex, ref meshPointTiles);
                            break;
                    }
                }
            }

            // Repaint runs once after the whole loop, not once per marked entry.
            if (_update)
            {
                Repaint();
            }
        }

        protected internal unsafe bool partialRender()
        {
            int i, i_lay, _teti, _svti;
            DRAROVEL_Layer _lv;

            int cvl;
            bool _old_zu;

            uint _transp;
            byte _rcol, _gcol, _bcol;

            bool result = false;

            // With no vector tiles registered, the partial-update flag is cleared and false is
            // returned without starting a scene.
            if (vectorTilesInfoCounter == 0)
            {
                bPartialUpdate = false;
                return result;
            }

            // mark, which vector layers will be rendered
            i_lay = 0;
            // Layers are scanned from the last item towards index 0. The scan stops at the first
            // layer that is not an uncached vector layer, so only the uninterrupted run of such
            // layers at the end of the list is marked. Items that are not DRAROVEL_Layer are
            // skipped without stopping it.
            i = oGIS.Items.Count - 1;
            while (i >= i_lay)
            {
                var _vs = oGIS.Items[i] as DRAROVEL_Layer;
                if (_vs is not null)
                {
                    if (_vs is DRAROVEL_LayerVector && !_vs.CachedPaint)
                    {
                        for (_teti = 0; _teti <= vectorTilesInfoCounter - 1; _teti++)
                        {
                            // Every tile entry belonging to the layer is flagged ToDraw, and
                            // prepareCurVLInfo runs for each one.
                            if (_vs == arVectorTilesInfo[_teti].Layer)
                            {
                                prepareCurVLInfo(_teti);
                                arVectorTilesInfo[_teti].ToDraw = true;
                            }
                        }
                    } 
                    else
                        break;
                }
                i--;
            }

            shpNo = 0;
            // zUnit is saved here and restored after the scene.
            _old_zu = zUnit;
            if (lightSwitch)
            {
                lightOn();
            }
            else
            {
                lightOff();
            }
            pixSize = GetPixelSize().X;

            currentVL = null;
            releaseLabelInfo();
            // Layer parameters are reloaded only when the layer differs from the previous tile
            // entry's layer, so consecutive entries for one layer share a single lookup. If no
            // curVL entry matches, the previous projection and colour values stay in effect.
            for (_svti = 0; _svti <= vectorTilesInfoCounter - 1; _svti++)
            {
                if (currentVL != arVectorTilesInfo[_svti].Layer)
                {
                    currentVL = arVectorTilesInfo[_svti].Layer;
                    // get current parameters (layer, projFactor)
                    for (cvl = 0; cvl <= curVLSize - 1; cvl++)
                    {
                        if (curVL[cvl].Lv == currentVL)
                        {
                            _lv = currentVL;
                            projFactor = curVL[cvl].Zu;
                            projMFactor = curVL[cvl].Fx;
                            cutVectExtentL = oGIS.CS.ExtentToCS(currentVL.CS, cutVectExtentV);
                            _transp = (uint)LorlaRel.RTL.__Global.TruncS((currentVL.Transparency / 100.0) * 255.0);
                            _rcol = edgesColor.R;
                            _gcol = edgesColor.G;
                            _bcol = edgesColor.B;
                            // The edge colour takes its alpha from the layer transparency (same
                            // 0–255 scaling) and its RGB from edgesColor.
                            edColor = (uint)LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB((int)_transp, _rcol, _gcol, _bcol);
                            setCVLTransparency();
                            break;
                        }
                    }

                    // if the current layer is selected
                    if (arVectorTilesInfo[_svti].ToDraw)
                    {
                        preRenderVector(ref UFn, ref vFA);
                    }
                }
            }

            bPartialUpdate = false;
            // EndScene sits in the finally block, so the scene is closed even if a draw call
            // throws.
            NFd.BeginScene();
            try
            {
                // Stream 0 is bound to NF3 with the colour vertex size as stride, the FVF declares
                // position, normal and diffuse, and texture stage 0 is cleared before the
                // untextured tiles are drawn.
                NFd.SetStreamSource(0, NF3, 0, sizeof(DRAROVEL_Renderer3DColorVertex));
                LorlaRel.RTL.SharpDX.IDirect3DDevice9Extender.SetFVF(NFd, global::SharpDX.Direct3D9.VertexFormat.Position
                                       | global::SharpDX.Direct3D9.VertexFormat.Normal
                                       | global::SharpDX.Direct3D9.VertexFormat.Diffuse);
                NFd.SetTexture(0, null);
                // Tiles are drawn in a fixed order: vector tiles, mesh lines, mesh points, then
                // multipatches.
                drawVectTiles();
                drawMeshLinTiles();
                drawMeshPntTiles();
                drawMPatchTiles();

                // Blending is switched off only when the last layer processed has a Transparency
                // other than 100.
                if ((currentVL != null) && (currentVL.Transparency != 100))
                {
                    blendOff();
                }
            }
            finally
            {
                NFd.EndScene();
            }
            zUnit = _old_zu;

            result = true;
            return result;
        }

        protected internal override System.Drawing.Point getWindowSize()
        {
            // Returns the size of the control whose handle was stored by SetHWND.
            System.Drawing.Point tmp = LorlaRel.RTL.__Global.GetWindowControlSize(VFr);
            return tmp;
        }

        protected internal override uint getTimeTic()
        {
            uint result = LorlaRel.RTL.__Global.GetTickCount();
            return result;
        }

        /// <summary>
        /// constructors.
        /// </summary>
        public DRAROVEL_Renderer3DDirectX9() : base()
        {
            // The Direct3D object and device start as null; Init3D creates them.
            Internal.ModuleKernel32.initKernel32();  
            rFy = null;
            NFd = null;
            printBmpOutSize = LorlaRel.RTL.__Global.Point(0, 0);
            printBmpImgSize = 0;
        }

        /// <summary>
        /// Assigns a parent window for a rendered windows.
        /// </summary>
        /// <param name="_hwnd">parent window's handle</param>
        public void SetHWND(IntPtr _hwnd)
        {
            // Init3D uses this handle as the device window, so it has to be set before Init3D is
            // called.
            VFr = _hwnd;
        }

        public override bool Init3D()
        {
            bool result = false;
            global::SharpDX.Direct3D9.DisplayMode dm;
            global::SharpDX.Direct3D9.PresentParameters pp;
            global::SharpDX.Direct3D9.Capabilities devCaps;

            IntPtr hwnd = VFr;

            // create Direct3D object
            rFy = LorlaRel.RTL.SharpDX.__Global.Direct3DCreate9(9);
            // Any failure below returns false, and once rFy exists it is released before
            // returning.
            if (rFy == null)
            {
                return result;
            }

            // get current desktop settings
            if (rFy.GetAdapterDisplayMode(LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), out dm) != 0)
            {
                // ReleaseInterface takes an object by ref, so the field goes through a temporary
                // and is assigned back from it.
                object tmpObj = rFy;
                LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
                rFy = (LorlaRel.RTL.SharpDX.IDirect3D9)tmpObj;
                return result;
            }

            // set the parameters of the presentation space and create the device
            pp = LorlaRel.RTL.SharpDX.__Global.TD3DPresentParameters_Create();
            // Windowed presentation uses the desktop's current format for the back buffer. In
            // windowed Direct3D 9, width and height 0 take the size of the window's client area. A
            // 24-bit depth buffer with 8-bit stencil is created automatically.
            pp.Windowed = true;
            pp.SwapEffect = global::SharpDX.Direct3D9.SwapEffect.Discard;
            pp.BackBufferFormat = dm.Format;
            pp.BackBufferCount = 1;
            pp.BackBufferWidth = 0;
            pp.BackBufferHeight = 0;
            pp.EnableAutoDepthStencil = true;
            pp.AutoDepthStencilFormat = global::SharpDX.Direct3D9.Format.D24S8;
            pp.PresentationInterval = global::SharpDX.Direct3D9.PresentInterval.Default;

            // Multisampling is probed from best to least: four samples, then two, then none. A
            // return of 0 means the format supports that sample count.
            if (rFy.CheckDeviceMultiSampleType(LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), global::SharpDX.Direct3D9.DeviceType.Hardware,
                global::SharpDX.Direct3D9.Format.X8R8G8B8, (bool)pp.Windowed, global::SharpDX.Direct3D9.MultisampleType.FourSamples, null) == 0)
            {
                LorlaRel.RTL.SharpDX.TD3DPresentParametersExtender.SetMultiSampleType(ref pp, global::SharpDX.Direct3D9.MultisampleType.FourSamples);
            }
            else if (rFy.CheckDeviceMultiSampleType(LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), global::SharpDX.Direct3D9.DeviceType.Hardware,
                global::SharpDX.Direct3D9.Format.X8R8G8B8, (bool)pp.Windowed, global::SharpDX.Direct3D9.MultisampleType.TwoSamples, null) == 0)
            {
                LorlaRel.RTL.SharpDX.TD3DPresentParametersExtender.SetMultiSampleType(ref pp, global::SharpDX.Direct3D9.MultisampleType.TwoSamples);
            }
            else
            {
                LorlaRel.RTL.SharpDX.TD3DPresentParametersExtender.SetMultiSampleType(ref pp, global::SharpDX.Direct3D9.MultisampleType.None);
            }

            // Hardware vertex processing is tried first, with software vertex processing as the
            // fallback. FpuPreserve keeps Direct3D from switching the FPU to single precision,
            // which would affect the double arithmetic used elsewhere.
            if (rFy.CreateDevice(LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), global::SharpDX.Direct3D9.DeviceType.Hardware, hwnd,
                                       global::SharpDX.Direct3D9.CreateFlags.HardwareVertexProcessing
                                      | global::SharpDX.Direct3D9.CreateFlags.FpuPreserve, pp, out NFd) != 0)
            {
                if (rFy.CreateDevice(LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), global::SharpDX.Direct3D9.DeviceType.Hardware, hwnd,
                                           global::SharpDX.Direct3D9.CreateFlags.SoftwareVertexProcessing
                                          | global::SharpDX.Direct3D9.CreateFlags.FpuPreserve, pp, out NFd) != 0)
                {
                    object tmpObj = rFy;
                    LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
                    rFy = (LorlaRel.RTL.SharpDX.IDirect3D9)tmpObj;
                    return result;
                }
            }

            // get the graphics card capabilities
            LorlaRel.RTL.SharpDX.IDirect3DDevice9Extender.GetDeviceCaps(NFd, out devCaps);

            // Maximum anisotropy is capped at 4; for example, a card reporting 16 gets 4, and one
            // reporting 2 keeps 2.
            tF0 = (uint)devCaps.MaxAnisotropy;
            if (tF0 >= 4)
            {
                tF0 = 4;
            }

            // to fit texture size
            __Global.maxTextureSize = LorlaRel.RTL.__Global.Max(devCaps.MaxTextureWidth, devCaps.MaxTextureHeight);

            // initialize polygon tessellator
            oPolyRoof = new DRAROVEL_Tessellation();
            if (oPolyRoof == null)
            {
                throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "InitD3D", 4);
            }

            // initialize helper
            oTextureHelper = new Internal.TextureHelper();
            result = true;
            return result;
        }

        public override void SetSunPosition(DRAROVEL_Point _value)
        {
            var RawVector_1 = new global::SharpDX.Mathematics.Interop.RawVector3();
            double tt;
            double vect_len;

            // X is clamped to [-π/2, π/2], so for example 2.0 becomes about 1.5708.
            if (_value.X > Math.PI / 2.0)
            {
                sunPosition.X = Math.PI / 2.0;
            }
            else if (_value.X < -Math.PI / 2.0)
            {
                sunPosition.X = -Math.PI / 2.0;
            }
            else
            {
                sunPosition.X = _value.X;
            }

            tt = _value.Y;
            tt = truncateTo2Pi(tt);

            // Negative angles are moved into the positive range by adding 2π; for example -π/2
            // becomes 3π/2.
            if (tt >= 0)
            {
                sunPosition.Y = tt;
            }
            else
            {
                sunPosition.Y = (2 * Math.PI) + tt;
            }

            // The direction is (-cos X · sin Y, cos X · cos Y, -sin X). For example, X = 0 and Y =
            // 0 give (0, 1, 0), and X = π/2 gives approximately (0, 0, -1). It is normalized
            // before being given to the light.
            vect_len = LorlaRel.RTL.__Global.Cos(sunPosition.X);
            RawVector_1.X = (float)(-vect_len * LorlaRel.RTL.__Global.Sin(sunPosition.Y));
            RawVector_1.Y = (float)(vect_len * LorlaRel.RTL.__Global.Cos(sunPosition.Y));
            RawVector_1.Z = (float)(-LorlaRel.RTL.__Global.Sin(sunPosition.X));

            __Global.NormalizeVector(out RawVector_1, RawVector_1);
            oFC.Direction = RawVector_1;
        }

        public override void SetInitValues(DRAROVEL_Extent _cutextent, DRAROVEL_Extent _visibleextent, IGIS_Viewer _gis, IGIS_Viewer3D _viewer)
        {
            object tmpObj;
            base.SetInitValues(_cutextent, _visibleextent, _gis, _viewer);

            // The shadow colour is an opaque grey with each channel set to shadowsLevel × 255,
            // truncated; for example 0.5 gives 127.
            EFp = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB(255, (int)LorlaRel.RTL.__Global.TruncS(shadowsLevel * 255f), (int)LorlaRel.RTL.__Global.TruncS(shadowsLevel * 255f), (int)LorlaRel.RTL.__Global.TruncS(shadowsLevel * 255f));

            // All eight vertex buffers, index buffers and textures are released before setBuffers,
            // initMaterial and initLight run below, so repeated calls do not keep old device
            // resources.
            tmpObj = (object)BFO;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            BFO = (global::SharpDX.Direct3D9.VertexBuffer)tmpObj;

            tmpObj = (object)NF3;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            NF3 = (global::SharpDX.Direct3D9.VertexBuffer)tmpObj;

            tmpObj = (object)lF7;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            lF7 = (global::SharpDX.Direct3D9.IndexBuffer)tmpObj;

            tmpObj = (object)DFk;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            DFk = (global::SharpDX.Direct3D9.Texture)tmpObj;

            tmpObj = (object)MFF;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            MFF = (global::SharpDX.Direct3D9.Texture)tmpObj; ;

            tmpObj = (object)vFm;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            vFm = (global::SharpDX.Direct3D9.Texture)tmpObj;

            tmpObj = (object)TFb;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            TFb = (global::SharpDX.Direct3D9.Texture)tmpObj;

            tmpObj = (object)mF1;
            LorlaRel.RTL.__Global.ReleaseInterface(ref tmpObj);
            mF1 = (global::SharpDX.Direct3D9.Texture)tmpObj;

            pFR = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_XRGB(oGIS.Color.B, oGIS.Color.G, oGIS.Color.R);
            aFU = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_XRGB(oGIS.Color.B, oGIS.Color.G, oGIS.Color.R);

            setBuffers();
            initMaterial();
            initLight();

            cameraPosition.Y = 180;
            setLeftColumn();

            // Each triangle and point list is sized to 3 × 19416 = 58248 vertices, the capacity
            // addToVTLBufT checks against. The Subset arrays get 19416 + 1 = 19417 entries.
            Array.Resize(ref vTLBufCR.TriLst, 3 * 19416);
            Array.Resize(ref vTLBufCW.TriLst, 3 * 19416);
            Array.Resize(ref vTLBufTR.TriLst, 3 * 19416);
            Array.Resize(ref vTLBufTR.Subset, (int)(LorlaRel.RTL.__Global.TruncS(19416.0) + 1L));
            Array.Resize(ref vTLBufTW.TriLst, 3 * 19416);
            Array.Resize(ref vTLBufTW.Subset, (int)(LorlaRel.RTL.__Global.TruncS(19416.0) + 1L));
            Array.Resize(ref wTLBufT.TriLst, 3 * 19416);
            Array.Resize(ref tinBufT.TriLst, 3 * 19416);
            Array.Resize(ref tinBufC.TriLst, 3 * 19416);
            Array.Resize(ref mpatchBufC.TriLst, 3 * 19416);
            Array.Resize(ref mpatchBufT.TriLst, 3 * 19416);
            Array.Resize(ref mpatchBufT.Subset, (int)(LorlaRel.RTL.__Global.TruncS(19416.0) + 1L));

            Array.Resize(ref wPLBuf.PntLst, 3 * 19416);
            Array.Resize(ref wPBuf.PntLst, 3 * 19416);

            // All buffer registrations and tile counters are cleared, so markSelShape and
            // partialRender find nothing until tiles are built again; mpatchSubsetCounter restarts
            // at -1.
            Array.Resize(ref arBufSelInfo, 0);
            bufSelInfoCounter = 0;

            meshDemTilesCounter = 0;
            meshWallTilesCounter = 0;
            meshTinTilesCounterC = 0;
            meshTinTilesCounterT = 0;
            meshMPatchTilesCounterC = 0;
            meshMPatchTilesCounterT = 0;
            meshVectTilesCounterCR = 0;
            meshVectTilesCounterCW = 0;
            arVectPolyRoofCounterC = 0;
            arVectPolyRoofCounterT = 0;
            meshVectTilesCounterTR = 0;
            meshVectTilesCounterTW = 0;
            meshLineTilesCounter = 0;
            meshPointTilesCounter = 0;
            mpatchSubsetCounter = -1;

            Array.Resize(ref vFA, 0);
            Array.Resize(ref UFn, 0);
            Array.Resize(ref vFX, 0);
            Array.Resize(ref arVectPolyRoofT, 0);
            Array.Resize(ref arVectPolyRoofC, 0);

            Array.Resize(ref aFi, 0);
            Array.Resize(ref jFV, 0);

            // Per-tile transparency tables are emptied; saveMPatchBufC and the other tile savers
            // grow them again as tiles are added.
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

            XFY = null; //invalidate renderBuffer
            MFv = null;
            curMeshSubset = -1;
            lastMeshSubsetR = -1;
            lastMeshSubsetW = -1;

            // Current radius, turn, fly and Z scale are recorded as the last values, and the
            // first-scene flag is set.
            demMeshExists = false;
            firstScene = true;
            bMustReRender = false;
            lastRadius = dRadius;
            bLightVector = true;
            lastTurn = dTurn;
            lastFly = dFly;
            lastScaleZ = zFactor;
            currentVL = null;

            renderer3D = 1;
        }
    }
}
