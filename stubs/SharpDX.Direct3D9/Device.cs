// Stand-in for SharpDX.Direct3D9: a device that keeps render states, transforms, lights,
// material, viewport and bound buffers, and renders nothing (no Direct3D here).
using System;
using System.Collections.Generic;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class Device : ComObject
    {
        private readonly Dictionary<RenderState, int> renderStates = new Dictionary<RenderState, int>();
        private readonly Dictionary<long, int> stageStates = new Dictionary<long, int>();
        private readonly Dictionary<TransformState, RawMatrix> transforms = new Dictionary<TransformState, RawMatrix>();
        private readonly Dictionary<int, Light> lights = new Dictionary<int, Light>();
        private readonly HashSet<int> enabledLights = new HashSet<int>();
        private readonly Surface backBuffer;
        private Surface renderTarget;

        /// <summary>Device drawing into a back buffer of the given size.</summary>
        public Device(int _width, int _height)
        {
            backBuffer = new Surface(_width, _height, Format.X8R8G8B8, Usage.RenderTarget, Pool.Default);
            renderTarget = backBuffer;
            Viewport = new RawViewport { Width = _width, Height = _height, MaxDepth = 1 };
        }

        public Capabilities Capabilities
        {
            // Fixed values, where SharpDX reports what the driver and hardware support.
            get { return new Capabilities { MaxActiveLights = 8, MaxTextureWidth = 4096, MaxTextureHeight = 4096, MaxPrimitiveCount = int.MaxValue }; }
        }

        public VertexFormat VertexFormat { get; set; }
        public IndexBuffer Indices { get; set; }
        public Material Material { get; set; }
        public RawViewport Viewport { get; set; }

        public void SetRenderState(RenderState _state, int _value) { renderStates[_state] = _value; }

        public int GetRenderState(RenderState _state)
        {
            int v;
            // An unset state gives 0 here; a real device starts each state at its default, many
            // non-zero, such as the cull mode.
            return renderStates.TryGetValue(_state, out v) ? v : 0;
        }

        public void SetTextureStageState(int _stage, TextureStage _type, int _value)
        {
            stageStates[((long)_stage << 32) | (uint)_type] = _value;
        }

        public RawMatrix GetTransform(TransformState _state)
        {
            RawMatrix m;
            if (transforms.TryGetValue(_state, out m))
                return m;
            return new RawMatrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };
        }

        public void SetTransform(TransformState _state, RawMatrix _m) { transforms[_state] = _m; }

        public Light GetLight(int _index)
        {
            Light l;
            lights.TryGetValue(_index, out l);
            return l;
        }

        public void SetLight(int _index, ref Light _light) { lights[_index] = _light; }

        public void EnableLight(int _index, bool _enable)
        {
            if (_enable) enabledLights.Add(_index); else enabledLights.Remove(_index);
        }

        public Surface GetBackBuffer(int _swapChain, int _backBuffer) { return backBuffer; }

        public Surface GetRenderTarget(int _index) { return renderTarget; }

        /// <summary>Fills the render target with the colour when the target is cleared.</summary>
        public void Clear(ClearFlags _flags, RawColorBGRA _color, float _z, int _stencil)
        {
            // _z, _stencil and the depth and stencil flags are ignored here; a real Clear also
            // clears those buffers.
            if ((_flags & ClearFlags.Target) != 0)
                renderTarget.Fill(_color);
        }

        /// <summary>Rasterising needs Direct3D: primitives are accepted and not drawn.</summary>
        public void DrawPrimitives(PrimitiveType _type, int _start, int _count)
        {
            if (_count < 0)
                throw new ArgumentOutOfRangeException(nameof(_count));
        }

        /// <summary>Nothing to show: there is no swap chain window.</summary>
        public void Present() { }

        /// <summary>Copies _src (or its rectangle) into _dst (or its rectangle), nearest pixel.</summary>
        public void StretchRectangle(Surface _src, RawRectangle? _srcRect, Surface _dst, RawRectangle? _dstRect, TextureFilter _filter)
        {
            _dst.StretchFrom(_src, _srcRect, _dstRect);
        }
    }
}
