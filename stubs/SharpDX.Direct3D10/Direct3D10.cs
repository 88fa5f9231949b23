// Stand-in for SharpDX.Direct3D10: a device and 2D textures that keep their description and
// render nothing (no Direct3D here).
using System;

namespace SharpDX.Direct3D10
{
    public enum DriverType
    {
        Hardware = 1,
        Reference = 2,
        Null = 3,
        Software = 4,
        Warp = 5
    }

    [Flags]
    public enum DeviceCreationFlags
    {
        None = 0,
        SingleThreaded = 1,
        Debug = 2,
        SwitchToRef = 4,
        PreventInternalThreadingOptimizations = 8,
        BgraSupport = 32
    }

    [Flags]
    public enum ResourceOptionFlags
    {
        None = 0,
        GenerateMipMaps = 1,
        Shared = 2,
        TextureCube = 4,
        SharedKeyedmutex = 16,
        GdiCompatible = 32
    }

    public enum ResourceUsage
    {
        Default = 0,
        Immutable = 1,
        Dynamic = 2,
        Staging = 3
    }

    [Flags]
    public enum BindFlags
    {
        None = 0,
        VertexBuffer = 1,
        IndexBuffer = 2,
        ConstantBuffer = 4,
        ShaderResource = 8,
        StreamOutput = 16,
        RenderTarget = 32,
        DepthStencil = 64
    }

    [Flags]
    public enum CpuAccessFlags
    {
        None = 0,
        Write = 65536,
        Read = 131072
    }

    public struct Texture2DDescription
    {
        public int Width;
        public int Height;
        public int MipLevels;
        public int ArraySize;
        public SharpDX.DXGI.Format Format;
        public SharpDX.DXGI.SampleDescription SampleDescription;
        public ResourceUsage Usage;
        public BindFlags BindFlags;
        public CpuAccessFlags CpuAccessFlags;
        public ResourceOptionFlags OptionFlags;
    }

    /// <summary>A Direct3D 10.1 device: its driver type and creation flags.</summary>
    public class Device1 : IDisposable
    {
        /// <summary>
        /// No Direct3D device is created, so this cannot fail, whereas SharpDX throws a
        /// SharpDXException when device creation fails; only Dispose changes state here.
        /// </summary>
        public Device1( DriverType _driverType, DeviceCreationFlags _flags )
        {
            DriverType = _driverType;
            CreationFlags = _flags;
        }

        public DriverType DriverType { get; }

        public DeviceCreationFlags CreationFlags { get; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>A 2D texture of a device: its description.</summary>
    public class Texture2D : IDisposable
    {
        /// <summary>
        /// Accepts any description, checks only for a null device and allocates no memory, where
        /// SharpDX would create a GPU resource and throw on an invalid description.
        /// </summary>
        public Texture2D( Device1 _device, Texture2DDescription _description )
        {
            Device = _device ?? throw new ArgumentNullException( nameof( _device ) );
            Description = _description;
        }

        public Device1 Device { get; }

        public Texture2DDescription Description { get; }

        public void Dispose()
        {
        }
    }
}
