using System;
using SharpDX;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Vertices.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 2)]
    public struct DRAROVEL_Renderer3DColorVertex
    {
        /// <summary>
        /// Compatibility mode.
        /// Description of VertexBuffer.Pos parameter.
        /// </summary>
        public global::SharpDX.Vector3 P ;

        /// <summary>
        /// Compatibility mode.
        /// </summary>
        public global::SharpDX.Vector3 N ;

        /// <summary>
        /// Description of VertexBuffer.Color parameter.
        /// </summary>
        public UInt32 Color ;

        /// <summary>
        /// Compatibility mode.
        /// </summary>
        public float Tu ;

        /// <summary>
        /// Compatibility mode.
        /// </summary>
        public float Tv ;  
    }
}
