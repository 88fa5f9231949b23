// Stand-in for SharpDX.Direct3D9: the enumerations the callers name, with Direct3D 9 values.
using System;

namespace SharpDX.Direct3D9
{
    public enum Pool { Default = 0, Managed = 1, SystemMemory = 2, Scratch = 3 }

    [Flags]
    public enum LockFlags { None = 0, Discard = 0x2000, NoOverwrite = 0x1000, ReadOnly = 0x10 }

    /// <summary>
    /// Holds only five of the Direct3D 9 formats that SharpDX's Format names; other values can
    /// still be cast in but have no name.
    /// </summary>
    public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22, D24S8 = 75, Index32 = 102 }

    [Flags]
    public enum Usage { None = 0, RenderTarget = 1, DepthStencil = 2, WriteOnly = 8, Dynamic = 0x200 }

    [Flags]
    public enum VertexFormat { None = 0, Position = 0x002, Normal = 0x010, Diffuse = 0x040, Texture1 = 0x100 }

    public enum RenderState
    {
        ZEnable = 7, FillMode = 8, ShadeMode = 9, SourceBlend = 19, DestinationBlend = 20, CullMode = 22,
        AlphaBlendEnable = 27, Lighting = 137, Ambient = 139, BlendOperation = 171
    }

    public enum TextureStage { ColorOperation = 1, ColorArg1 = 2, ColorArg2 = 3, AlphaOperation = 4, AlphaArg1 = 5, AlphaArg2 = 6 }

    public enum TransformState { View = 2, Projection = 3, World = 256 }

    public enum TextureOperation { Disable = 1, SelectArg1 = 2, SelectArg2 = 3, Modulate = 4 }

    public enum TextureFilter { None = 0, Point = 1, Linear = 2 }

    public enum TextureArgument { Diffuse = 0, Current = 1, Texture = 2 }

    public enum ShadeMode { Flat = 1, Gouraud = 2 }

    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }

    public enum MultisampleType { None = 0, TwoSamples = 2, FourSamples = 4 }

    public enum FillMode { Point = 1, Wireframe = 2, Solid = 3 }

    public enum Cull { None = 1, Clockwise = 2, Counterclockwise = 3 }

    public enum ColorSource { Material = 0, Color1 = 1, Color2 = 2 }

    [Flags]
    public enum ClearFlags { Target = 1, ZBuffer = 2, Stencil = 4 }

    public enum BlendOperation { Add = 1, Subtract = 2 }

    public enum Blend { Zero = 1, One = 2, SourceAlpha = 5, InverseSourceAlpha = 6 }

    public enum LightType { Point = 1, Spot = 2, Directional = 3 }
}
