using System;
using System.Drawing;
using System.Drawing.Imaging;

using SharpDX.Direct3D9;
using SharpDX;

namespace LorlaRel.RTL.SharpDX
{
    /// <summary>
    ///   SharpDX extension method class. 
    /// </summary>
    public static class IDirect3DDevice9Extender
    {
        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_fmt">
        ///   vertex format
        /// </param>
        public static void SetFVF(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.VertexFormat _fmt
        )
        {
            _obj.VertexFormat = _fmt;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_size">
        ///   buffer size
        /// </param>
        /// <param name="_use">
        ///   usage
        /// </param>
        /// <param name="_fmt">
        ///   vertex format
        /// </param>
        /// <param name="_pool">
        ///   pool
        /// </param>
        /// <param name="_vbuf">
        ///   vertex buffer
        /// </param>
        /// <param name="_hndl">
        ///   IntPtr pointer
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int CreateVertexBuffer(
            this global::SharpDX.Direct3D9.Device _obj,
            int _size,
            global::SharpDX.Direct3D9.Usage _use,
            global::SharpDX.Direct3D9.VertexFormat _fmt,
            global::SharpDX.Direct3D9.Pool _pool,
            out global::SharpDX.Direct3D9.VertexBuffer _vbuf,
            object _hndl
        )
        {
            int result;

            _vbuf = null;
            result = 0;
            try
            {
                // Every wrapper in this file turns an exception into a -1 return. The out value is
                // set to null or default before the try, so on failure the caller sees -1 together
                // with a null result.
                _vbuf = new global::SharpDX.Direct3D9.VertexBuffer(
                    _obj, _size, _use, _fmt, _pool
                ); ;
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_size">
        ///   buffer size
        /// </param>
        /// <param name="_use">
        ///   usage
        /// </param>
        /// <param name="_fmt">
        ///   format
        /// </param>
        /// <param name="_pool">
        ///   pool
        /// </param>
        /// <param name="_vbuf">
        ///   index buffer
        /// </param>
        /// <param name="_hndl">
        ///   IntPtr pointer
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int CreateIndexBuffer(
            this global::SharpDX.Direct3D9.Device _obj,
            int _size,
            global::SharpDX.Direct3D9.Usage _use,
            global::SharpDX.Direct3D9.Format _fmt,
            global::SharpDX.Direct3D9.Pool _pool,
            out global::SharpDX.Direct3D9.IndexBuffer _vbuf,
            object _hndl
        )
        {
            int result;

            _vbuf = null;
            result = 0;
            try
            {
                // The final argument selects 16-bit indices unless Index32 is requested; 16-bit
                // indices take two bytes each. For example, a 16-bit size of 600 holds 300 indices.
                _vbuf = new global::SharpDX.Direct3D9.IndexBuffer(
                    _obj, _size, _use, _pool, _fmt != global::SharpDX.Direct3D9.Format.Index32
                ); ;
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }


        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_w">
        ///   width
        /// </param>
        /// <param name="_h">
        ///   height
        /// </param>
        /// <param name="_frmt">
        ///   format
        /// </param>
        /// <param name="_pool">
        ///   pool
        /// </param>
        /// <param name="_srfc">
        ///   surface
        /// </param>
        /// <param name="_hndl">
        ///   IntPtr pointer
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int CreateOffscreenPlainSurface(
            this global::SharpDX.Direct3D9.Device _obj,
            int _w, int _h,
            global::SharpDX.Direct3D9.Format _frmt,
            global::SharpDX.Direct3D9.Pool _pool,
            out global::SharpDX.Direct3D9.Surface _srfc,
            object _hndl
        )
        {
            int result;

            _srfc = null;
            result = 0;
            try
            {
                // The surface is created outside any render target. It is used for CPU-side
                // copies, and the pool has to allow locking for that use.
                _srfc = global::SharpDX.Direct3D9.Surface.CreateOffscreenPlain(
                    _obj, _w, _h, _frmt, _pool
                );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_caps">
        ///   capabilities
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int GetDeviceCaps(
            this global::SharpDX.Direct3D9.Device _obj,
            out global::SharpDX.Direct3D9.Capabilities _caps
        )
        {
            int result;

            result = 0;

            // Reading the capabilities is not wrapped in a try, so this always returns 0 and any
            // exception reaches the caller.
            _caps = _obj.Capabilities;

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_schn">
        ///   swap chain
        /// </param>
        /// <param name="_bb">
        ///   backbuffer
        /// </param>
        /// <param name="_type">
        ///   type
        /// </param>
        /// <param name="_srfc">
        ///   surface
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int GetBackBuffer(
            this global::SharpDX.Direct3D9.Device _obj,
            int _schn,
            int _bb,
            int _type,
            out global::SharpDX.Direct3D9.Surface _srfc
        )
        {
            int result;

            result = 0;
            _srfc = null;
            try
            {
                // The swap chain index and back buffer index are passed straight through to the
                // device.
                _srfc = _obj.GetBackBuffer( _schn, _bb );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_cnt">
        ///   counter
        /// </param>
        /// <param name="_rect">
        ///   rectangle
        /// </param>
        /// <param name="_cflg">
        ///   flags
        /// </param>
        /// <param name="_clr">
        ///   color
        /// </param>
        /// <param name="_z">
        ///   Z
        /// </param>
        /// <param name="_stcl">
        ///   stencil
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int Clear(
            this global::SharpDX.Direct3D9.Device _obj,
            int _cnt,
            object _rect,
            global::SharpDX.Direct3D9.ClearFlags _cflg,
            int _clr,
            float _z,
            int _stcl
        )
        {
            int result;
            global::SharpDX.ColorBGRA cb;

            result = 0;

            try
            {
                // The packed 32-bit colour is used as the clear colour, through ColorBGRA, in the
                // order that type defines.
                cb = new global::SharpDX.ColorBGRA( _clr );

                // Flags, colour, depth and stencil are forwarded to the device, and the whole
                // target is cleared.
                _obj.Clear( _cflg, cb, _z, _stcl );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_srct">
        ///   source control
        /// </param>
        /// <param name="_drct">
        ///   destination control
        /// </param>
        /// <param name="_hwnd">
        ///   IntPtr pointeri
        /// </param>
        /// <param name="_rgnd">
        ///   rectangle
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int Present(
            this global::SharpDX.Direct3D9.Device _obj,
            object _srct,
            object _drct,
            IntPtr _hwnd,
            object _rgnd
        )
        {
            int result;

            result = 0;
            try
            {
                // Presents the whole back buffer to the device's own window.
                _obj.Present();
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_fill">
        ///   fill mode
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.FillMode _fill
        )
        {
            // Each SetRenderState overload casts its enum to Int32 because the device takes render
            // state values as plain integers.
            _obj.SetRenderState( _rs, (Int32)_fill );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_cull">
        ///   cull
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.Cull _cull
        )
        {
            _obj.SetRenderState( _rs, (Int32)_cull );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_blnd">
        ///   blend
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.Blend _blnd
            )
        {
            _obj.SetRenderState( _rs, (Int32)_blnd );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_blop">
        ///   blend operation
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.BlendOperation _blop
        )
        {
            _obj.SetRenderState( _rs, (Int32)_blop );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_cs">
        ///   color source
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.ColorSource _cs
        )
        {
            _obj.SetRenderState( _rs, (Int32)_cs );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_sm">
        ///   shade mode
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            global::SharpDX.Direct3D9.ShadeMode _sm
        )
        {
            _obj.SetRenderState( _rs, (Int32)_sm );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_rs">
        ///   render state
        /// </param>
        /// <param name="_clr">
        ///   color
        /// </param>
        public static void SetRenderState(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.RenderState _rs,
            System.Drawing.Color _clr
        )
        {
            // ToArgb packs the colour as 0xAARRGGBB. For example, opaque red is 0xFFFF0000.
            _obj.SetRenderState( _rs, _clr.ToArgb() );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_stg">
        ///   texture stage
        /// </param>
        /// <param name="_tss">
        ///   texture stage state
        /// </param>
        /// <param name="_top">
        ///   texture operation
        /// </param>
        public static void SetTextureStageState(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _stg,
            global::SharpDX.Direct3D9.TextureStage _tss,
            global::SharpDX.Direct3D9.TextureOperation _top
        )
        {
            // The texture operation enum is cast to the integer value that texture stage state
            // expects.
            _obj.SetTextureStageState( _stg, _tss, (Int32)_top );
        }


        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_stg">
        ///   texture stage
        /// </param>
        /// <param name="_tss">
        ///   texture stage state
        /// </param>
        /// <param name="_targ">
        ///   texture argument
        /// </param>
        public static void SetTextureStageState(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _stg,
            global::SharpDX.Direct3D9.TextureStage _tss,
            global::SharpDX.Direct3D9.TextureArgument _targ
        )
        {
            // Texture arguments are passed as integers in the same way.
            _obj.SetTextureStageState( _stg, _tss, (Int32)_targ );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_mtrl">
        ///   material
        /// </param>
        public static void SetMaterial(
           this global::SharpDX.Direct3D9.Device _obj,
           global::SharpDX.Direct3D9.Material _mtrl
        )
        {
            _obj.Material = _mtrl;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_idx">
        ///   index
        /// </param>
        /// <param name="_lgt">
        ///   light
        /// </param>
        public static void GetLight(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _idx,
            out global::SharpDX.Direct3D9.Light _lgt
            )
        {
            _lgt = _obj.GetLight( _idx );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_idx">
        ///   index
        /// </param>
        /// <param name="_lgt">
        ///   light
        /// </param>
        public static void SetLight(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _idx,
            global::SharpDX.Direct3D9.Light _lgt
        )
        {
            // The light is passed by reference, but the parameter is already a copy, so the
            // caller's value is not changed.
            _obj.SetLight( _idx, ref _lgt );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_idx">
        ///   index
        /// </param>
        /// <param name="_enbl">
        ///   enable flag
        /// </param>
        public static void LightEnable(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _idx,
            Boolean _enbl
        )
        {
            _obj.EnableLight( _idx, _enbl );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_vp">
        ///   viewport
        /// </param>
        public static void GetViewport(
            this global::SharpDX.Direct3D9.Device _obj,
            out global::SharpDX.Viewport _vp
        )
        {
            // The device viewport is converted to the SharpDX.Viewport type.
            _vp = ( global::SharpDX.Viewport )_obj.Viewport;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_type">
        ///   type
        /// </param>
        /// <param name="_m">
        ///   matrix
        /// </param>
        public static void GetTransform(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.TransformState _type,
            out global::SharpDX.Matrix _m
        )
        {
            // The device transform is converted to SharpDX.Matrix.
            _m = ( global::SharpDX.Matrix )_obj.GetTransform( _type );
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_type">
        ///   type
        /// </param>
        /// <param name="_strt">
        ///   starting index
        /// </param>
        /// <param name="_cnt">
        ///   counter
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int DrawPrimitive(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.PrimitiveType _type,
            UInt32 _strt,
            UInt32 _cnt
        )
        {
            int result;

            result = 0;
            try
            {
                // The unsigned start and count are cast to Int32 without a check. In an unchecked
                // context, a value above Int32.MaxValue wraps to a negative number; for example,
                // 3000000000 becomes -1294967296.
                _obj.DrawPrimitives( _type, (Int32)_strt, (Int32)_cnt );
            }
            catch ( Exception )
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_idx">
        ///   index
        /// </param>
        /// <param name="_surf">
        ///   surface
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int GetRenderTarget(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _idx,
            out global::SharpDX.Direct3D9.Surface _surf
        )
        {
            int result;

            result = 0;
            _surf = null;
            try
            {
                _surf = _obj.GetRenderTarget( _idx );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_w">
        ///   width
        /// </param>
        /// <param name="_h">
        ///   height
        /// </param>
        /// <param name="_fmt">
        ///   format
        /// </param>
        /// <param name="_mst">
        ///   multisample type
        /// </param>
        /// <param name="_qual">
        ///   quality index
        /// </param>
        /// <param name="_lock">
        ///   lock flas
        /// </param>
        /// <param name="_surf">
        ///   surface
        /// </param>
        /// <param name="_hndl">
        ///   IntPtr pointer
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int CreateRenderTarget(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _w,
            Int32 _h,
            global::SharpDX.Direct3D9.Format _fmt,
            global::SharpDX.Direct3D9.MultisampleType _mst,
            Int32 _qual,
            Boolean _lock,
            out global::SharpDX.Direct3D9.Surface _surf,
            object _hndl
        )
        {
            int result;

            result = 0;
            _surf = null;
            try
            {
                // The _lock flag decides whether the render target surface can be locked for CPU
                // access.
                _surf = global::SharpDX.Direct3D9.Surface.CreateRenderTarget(
                    _obj, _w, _h, _fmt, _mst, _qual, _lock
                );
            } catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_ssrf">
        ///   source surface
        /// </param>
        /// <param name="_srct">
        ///   source rectangle
        /// </param>
        /// <param name="_dsrf">
        ///   destination surface
        /// </param>
        /// <param name="_drct">
        ///   destination rectangle
        /// </param>
        /// <param name="_fltr">
        ///   filter
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int StretchRect(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.Surface _ssrf,
            global::SharpDX.Rectangle _srct,
            global::SharpDX.Direct3D9.Surface _dsrf,
            global::SharpDX.Rectangle _drct,
            global::SharpDX.Direct3D9.TextureFilter _fltr
        )
        {
            int result;

            result = 0;
            try
            {
                // Source and destination rectangles of different sizes are scaled using _fltr.
                _obj.StretchRectangle( _ssrf, _srct, _dsrf, _drct, _fltr );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_w">
        ///   width
        /// </param>
        /// <param name="_h">
        ///   height
        /// </param>
        /// <param name="_lvl">
        ///   level
        /// </param>
        /// <param name="_use">
        ///   usage
        /// </param>
        /// <param name="_fmt">
        ///   format
        /// </param>
        /// <param name="_pool">
        ///   pool
        /// </param>
        /// <param name="_tex">
        ///   texture
        /// </param>
        /// <param name="_hndl">
        ///   IntPtr pointer
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int CreateTexture(
            this global::SharpDX.Direct3D9.Device _obj,
            Int32 _w,
            Int32 _h,
            Int32 _lvl,
            global::SharpDX.Direct3D9.Usage _use,
            global::SharpDX.Direct3D9.Format _fmt,
            global::SharpDX.Direct3D9.Pool _pool,
            out global::SharpDX.Direct3D9.Texture _tex,
            object _hndl
        )
        {
            int result;

            result = 0;

            _tex = null;
            try
            {
                // A _lvl of 0 asks the device for a full mip chain.
                _tex = new global::SharpDX.Direct3D9.Texture(
                    _obj, _w, _h, _lvl, _use, _fmt, _pool
                );
            } catch ( Exception )
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_ibuf">
        ///   index buffer
        /// </param>

        public static int SetIndices(
            this global::SharpDX.Direct3D9.Device _obj,
            global::SharpDX.Direct3D9.IndexBuffer _ibuf
        )
        {
            int result;

            result = 0;
            try
            {
                // Setting the indices can throw on a lost or released device, and that is reported
                // as -1.
                _obj.Indices = _ibuf;
            }
            catch ( Exception )
            {
                result = -1;
            }

            return result;
        }

    } // IDirect3dDevice9Extender

    /// <summary>
    ///   SharpDX extension method class. 
    /// </summary>
    public static class IDirect3DTexture9Extender
    {
        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_lvl">
        ///   level
        /// </param>
        /// <param name="_data">
        ///   data rectangle
        /// </param>
        /// <param name="_rect">
        ///   rectangle
        /// </param>
        /// <param name="_flg">
        ///   flag
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int LockRect(
            this global::SharpDX.Direct3D9.Texture _obj,
            Int32 _lvl,
            out global::SharpDX.DataRectangle _data,
            global::SharpDX.Rectangle _rect,
            global::SharpDX.Direct3D9.LockFlags _flg
            )
        {
            int result;
            DataStream dsm;

            _data = default( global::SharpDX.DataRectangle );
            result = 0;
            try
            {
                // The data stream produced by the lock is not kept. _data points into locked
                // memory and is valid only until UnlockRect is called for the same level.
                _data = _obj.LockRectangle( _lvl, _rect, _flg, out dsm );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_lvl">
        ///   level
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int UnlockRect(
            this global::SharpDX.Direct3D9.Texture _obj,
            Int32 _lvl
        )
        {
            int result;

            result = 0;

            try
            {
                // Must be paired with a successful LockRect on the same level.
                _obj.UnlockRectangle( _lvl );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }
    } // IDirect3DTexture9Extender

    /// <summary>
    ///   SharpDX extension method class. 
    /// </summary>
    public static class IDirect3DVertexBuffer9Extender
    {
        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_off">
        ///   offset
        /// </param>
        /// <param name="_size">
        ///   size
        /// </param>
        /// <param name="_strm">
        ///   data stream
        /// </param>
        /// <param name="_flg">
        ///   flag
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int Lock(
            this global::SharpDX.Direct3D9.VertexBuffer _obj,
            Int32 _off,
            Int32 _size,
            out global::SharpDX.DataStream _strm,
            global::SharpDX.Direct3D9.LockFlags _flg
        )
        {
            int result;

            _strm = null;
            result = 0;
            try
            {
                // An offset and size of 0 lock the whole buffer. The stream is valid only until
                // the buffer is unlocked.
                _strm = _obj.Lock( _off, _size, _flg );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }
    } // IDirect3DVertexBuffer9Extender

    /// <summary>
    ///   SharpDX extension method class. 
    /// </summary>
    public static class IDirect3DIndexBuffer9Extender
    {
        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_off">
        ///   offset
        /// </param>
        /// <param name="_size">
        ///   size
        /// </param>
        /// <param name="_strm">
        ///   data stream
        /// </param>
        /// <param name="_flg">
        ///   flag
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int Lock(
            this global::SharpDX.Direct3D9.IndexBuffer _obj,
            Int32 _off,
            Int32 _size,
            out global::SharpDX.DataStream _strm,
            global::SharpDX.Direct3D9.LockFlags _flg
        )
        {
            int result;

            _strm = null;
            result = 0;
            try
            {
                // An offset and size of 0 lock the whole index buffer, just as for vertex buffers.
                _strm = _obj.Lock( _off, _size, _flg );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }
    } // IDirect3DIndexBuffer9Extender

    /// <summary>
    ///   SharpDX extension method class. 
    /// </summary>
    public static class IDirect3DSurface9Extender
    {
        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_data">
        ///   data
        /// </param>
        /// <param name="_rect">
        ///   rectangle
        /// </param>
        /// <param name="_flg">
        ///   flag
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int LockRect(
            this global::SharpDX.Direct3D9.Surface _obj,
            out global::SharpDX.DataRectangle _data,
            global::SharpDX.Rectangle _rect,
            global::SharpDX.Direct3D9.LockFlags _flg
        )
        {
            int result;
            global::SharpDX.DataStream dsm;

            _data = default( global::SharpDX.DataRectangle );
            result = 0;
            try
            {
                // The data stream produced by the lock is not kept. _data is valid only until
                // UnlockRect is called.
                _data = _obj.LockRectangle( _rect, _flg, out dsm );
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int UnlockRect(
            this global::SharpDX.Direct3D9.Surface _obj
        )
        {
            int result;

            result = 0;

            try
            {
                // Must follow a successful LockRect on this surface.
                _obj.UnlockRectangle();
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        ///   SharpDX extension method. 
        /// </summary>
        /// <param name="_obj">
        ///   object to be extended
        /// </param>
        /// <param name="_desc">
        ///   description
        /// </param>
        /// <returns>
        ///   Zero if success
        /// </returns>
        public static int GetDesc(
            this global::SharpDX.Direct3D9.Surface _obj,
            out global::SharpDX.Direct3D9.SurfaceDescription _desc
        )
        {
            int result;

            _desc = default( global::SharpDX.Direct3D9.SurfaceDescription );
            result = 0;
            try
            {
                // Reading the description can throw on a released surface, which is why it is
                // inside the try.
                _desc = _obj.Description;
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

    } // IDirect3DSurface9Extender
}
