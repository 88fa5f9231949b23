// Stand-in for SharpDX.Direct3D9: surfaces, textures and buffers hold their memory and lock it.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    /// <summary>32-bit pixels in memory.</summary>
    public class Surface : ComObject
    {
        internal readonly int[] pixels;
        private DataStream locked;

        internal Surface(int _width, int _height, Format _format, Usage _usage, Pool _pool)
        {
            Description = new SurfaceDescription { Width = _width, Height = _height, Format = _format, Usage = _usage, Pool = _pool };
            pixels = new int[_width * _height];
        }

        public SurfaceDescription Description { get; private set; }

        public static Surface CreateOffscreenPlain(Device _device, int _width, int _height, Format _format, Pool _pool)
        {
            return new Surface(_width, _height, _format, Usage.None, _pool);
        }

        public static Surface CreateRenderTarget(Device _device, int _width, int _height, Format _format, MultisampleType _multisample, int _quality, bool _lockable)
        {
            return new Surface(_width, _height, _format, Usage.RenderTarget, Pool.Default);
        }

        /// <summary>Locks the pixels (the whole surface; the rectangle only narrows the pointer).</summary>
        public DataRectangle LockRectangle(RawRectangle? _rect, LockFlags _flags, out DataStream _stream)
        {
            int w = Description.Width;
            // Copies every pixel, four bytes each whatever the Format, into a new stream, so
            // writes reach the surface only at UnlockRectangle; the flags are ignored, so a
            // ReadOnly lock still writes back and Discard keeps the old pixels, unlike Direct3D,
            // which hands out the surface memory itself.
            locked = new DataStream(pixels.Length * 4, true, true);
            locked.WriteRange(pixels);
            locked.Position = 0;
            _stream = locked;
            int offset = _rect.HasValue ? (_rect.Value.Top * w + _rect.Value.Left) * 4 : 0;
            return new DataRectangle(locked.DataPointer + offset, w * 4);
        }

        /// <summary>Writes the locked memory back into the surface.</summary>
        public void UnlockRectangle()
        {
            if (locked == null)
                return;
            locked.Position = 0;
            locked.ReadRange(pixels, 0, pixels.Length);
            locked.Dispose();
            locked = null;
        }

        internal void Fill(RawColorBGRA _c)
        {
            int v = (_c.A << 24) | (_c.R << 16) | (_c.G << 8) | _c.B;
            for (int i = 0; i < pixels.Length; i++) pixels[i] = v;
        }

        internal void StretchFrom(Surface _src, RawRectangle? _srcRect, RawRectangle? _dstRect)
        {
            var s = _srcRect ?? new RawRectangle(0, 0, _src.Description.Width, _src.Description.Height);
            var d = _dstRect ?? new RawRectangle(0, 0, Description.Width, Description.Height);
            int dw = d.Right - d.Left, dh = d.Bottom - d.Top, sw = s.Right - s.Left, sh = s.Bottom - s.Top;
            for (int y = 0; y < dh; y++)
                for (int x = 0; x < dw; x++)
                    pixels[(d.Top + y) * Description.Width + d.Left + x] =
                        _src.pixels[(s.Top + y * sh / dh) * _src.Description.Width + s.Left + x * sw / dw];
        }
    }

    /// <summary>Texture with its mip levels as surfaces.</summary>
    public class Texture : ComObject
    {
        private readonly Surface[] levels;

        public Texture(Device _device, int _width, int _height, int _levelCount, Usage _usage, Format _format, Pool _pool)
        {
            // A level count of 0 gives one level here, while Direct3D 9 builds the full mip chain
            // down to 1x1 for 0; for example, 256x64 with 3 levels gives 256x64, 128x32 and 64x16.
            levels = new Surface[Math.Max(1, _levelCount)];
            for (int i = 0; i < levels.Length; i++)
                levels[i] = new Surface(Math.Max(1, _width >> i), Math.Max(1, _height >> i), _format, _usage, _pool);
        }

        public DataRectangle LockRectangle(int _level, RawRectangle? _rect, LockFlags _flags, out DataStream _stream)
        {
            return levels[_level].LockRectangle(_rect, _flags, out _stream);
        }

        public void UnlockRectangle(int _level) { levels[_level].UnlockRectangle(); }
    }

    /// <summary>Bytes of a vertex or index buffer.</summary>
    public abstract class BufferBase : ComObject
    {
        private readonly byte[] data;
        private DataStream locked;
        private int lockedOffset;

        protected BufferBase(int _size) { data = new byte[_size]; }

        /// <summary>Locks _size bytes from _offset (0: to the end); unlock writes them back.</summary>
        public DataStream Lock(int _offset, int _size, LockFlags _flags)
        {
            if (_size == 0) _size = data.Length - _offset;
            locked = new DataStream(_size, true, true);
            locked.WriteRange(data, _offset, _size);
            locked.Position = 0;
            lockedOffset = _offset;
            return locked;
        }

        public void Unlock()
        {
            if (locked == null)
                return;
            locked.Position = 0;
            locked.ReadRange(data, lockedOffset, (int)locked.Length);
            locked.Dispose();
            locked = null;
        }
    }

    public class VertexBuffer : BufferBase
    {
        public VertexBuffer(Device _device, int _size, Usage _usage, VertexFormat _format, Pool _pool) : base(_size) { }
    }

    public class IndexBuffer : BufferBase
    {
        public IndexBuffer(Device _device, int _size, Usage _usage, Pool _pool, bool _sixteenBit) : base(_size) { }
    }
}
