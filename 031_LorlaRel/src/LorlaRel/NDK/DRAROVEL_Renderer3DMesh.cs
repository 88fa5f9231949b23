using System;
using LorlaRel.NDK;
using SharpDX.Direct3D9;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Mathematics.Interop;

namespace LorlaRel.NDK
{
    //simple struct
    /// <summary>
    /// Mesh Texture/Textures
    /// </summary>
    public struct T_texTileInfo
    {
        /// <summary>
        /// Subset with expanded Object
        /// </summary>
        public int Subset;
        /// <summary>
        /// Object´s Texture hanlder
        /// </summary>
        public Texture TexDX;
        /// <summary>
        /// Object´s Transparency Texture handler
        /// </summary>
        public uint Transp;
        /// <summary>
        /// Transparency object count
        /// </summary>
        public uint Count;
    }

    //simple struct
    /// <summary>
    /// Dem Mesh Texture/Textures
    /// </summary>
    public struct DRAROVEL_Renderer3DMeshTransparencyInfo
    {
        #region VarDeclaration
        /// <summary>
        /// TCT
        /// </summary>
        public uint[] TCT;
        /// <summary>
        /// TTT
        /// </summary>
        public uint[] TTT;
        /// <summary>
        /// MPC
        /// </summary>
        public uint[] MPC;
        /// <summary>
        /// MPT
        /// </summary>
        public uint[] MPT;
        /// <summary>
        /// PCTR
        /// </summary>
        public uint[] PCTR;
        /// <summary>
        /// PCTW
        /// </summary>
        public uint[] PCTW;
        /// <summary>
        /// PTTR
        /// </summary>
        public uint[] PTTR;
        /// <summary>
        /// PTTW
        /// </summary>
        public uint[] PTTW;
        /// <summary>
        /// LT
        /// </summary>
        public uint[] LT ;
        /// <summary>
        /// PT
        /// </summary>
        public uint[] PT ;
        #endregion
    }
}
