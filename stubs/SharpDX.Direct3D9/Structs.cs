// Stand-in for SharpDX.Direct3D9: light, material, surface description and device capabilities.
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public struct Light
    {
        public LightType Type;
        public RawColor4 Diffuse;
        public RawColor4 Specular;
        public RawColor4 Ambient;
        public RawVector3 Position;
        public RawVector3 Direction;
        public float Range;
    }

    public struct Material
    {
        public RawColor4 Diffuse;
        public RawColor4 Ambient;
        public RawColor4 Specular;
        public RawColor4 Emissive;
        public float Power;
    }

    public struct SurfaceDescription
    {
        public Format Format;
        public Usage Usage;
        public Pool Pool;
        public int Width;
        public int Height;
    }

    /// <summary>Capabilities of the stand-in device: what it keeps, it reports.</summary>
    public struct Capabilities
    {
        public int MaxActiveLights;
        public int MaxTextureWidth;
        public int MaxTextureHeight;
        public int MaxPrimitiveCount;
    }
}
