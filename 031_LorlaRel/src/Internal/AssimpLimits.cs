/*
 * Fixed limits, default material names and sequential layouts for Assimp's native node, bone,
 * mesh, material-property and texture records, which the wrappers read out of unmanaged memory.
 * Each layout struct lists its fields in native order, with pointers held as IntPtr. Its
 * parameterless constructor allocates the inline byte or pointer arrays that ByValArray marshaling
 * needs. default(T) skips that constructor and leaves those arrays null.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace Internal {
  internal class AssimpLimits
	{

        /// <summary>
        /// Default counts, far below the int.MaxValue ceilings held by MaxVertices and MaxFaces
        /// below.
        /// </summary>
        public const int DefaultMaxTriangles = 1000000;
        public const int DefaultMaxVertices = 1000000;
        public const int MaxWeights = 4;

        public const int CacheSize = 12;

        /// <summary>
        /// 0x7fff is 32767, the largest signed 16-bit value.
        /// </summary>
        public const int MaxFaceIndices = 0x7fff;


        // Standard limits
        public const int MaxBoneWeights = 0x7fffffff;

        public const int MaxVertices = 0x7fffffff;
        public const int MaxFaces = 0x7fffffff;

        /// <summary>
        /// Matches the SizeConst of 8 on the Colors array in AssimpMeshData.
        /// </summary>
        public const int MaxColorSets = 8;

        /// <summary>
        /// Matches the SizeConst of 8 on TextureCoords and UVComponentCount in AssimpMeshData.
        /// </summary>
        public const int MaxTextureCoords = 8;

        public const int DefaultVertexCount = 60;

        public const double UnitScale = 1.000000f;

        // Buffer size for string.
        public const int MaxStringLength = 1024;

        // Standard material key containing the default name
        public const string DefaultMaterialName = "DefaultMaterial";

        public const string TexturedDefaultMaterialName = "TexturedDefaultMaterial";

    }

	[System.CLSCompliant(false)]
	internal struct AssimpNodeData
	{
        internal AssimpString Name;
        internal AssimpMatrix4x4 Transformation;
        internal IntPtr Parent;
        internal uint ChildCount;
        internal IntPtr Children;
        internal uint MeshCount;
        internal IntPtr Meshes;
        internal IntPtr MetaData;

        /// <summary>
        /// Runs only on an explicit new; default(AssimpNodeData) leaves Name with a null Data
        /// array.
        /// </summary>
        public AssimpNodeData()
        {
            Name = new AssimpString();
        }
    }

	[System.CLSCompliant(false)]
	internal struct AssimpBoneData
	{
        internal AssimpString Name;
        /// <summary>
        /// Number of elements at Weights; the bone wrapper reads nothing when it is zero.
        /// </summary>
        internal uint WeightCount;
        internal IntPtr Armature;
        internal IntPtr Node;
        internal IntPtr Weights;
        internal AssimpMatrix4x4 OffsetMatrix;

        public AssimpBoneData()
        {
            Name = new AssimpString();
        }
    }

	[System.CLSCompliant(false)]
	internal struct AssimpMeshData
	{
        internal uint PrimitiveTypes;
        internal uint VertexCount;
        internal uint FaceCount;
        internal IntPtr Vertices;
        internal IntPtr Normals;
        internal IntPtr Tangents;
        internal IntPtr Bitangents;

        /// <summary>
        /// ByValArray marshaling expects exactly eight elements in each of these inline arrays, and
        /// the constructor allocates them at that size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal IntPtr[] Colors;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal IntPtr[] TextureCoords;

        /// <summary>
        /// One entry per texture-coordinate set, index-aligned with TextureCoords.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal uint[] UVComponentCount;
        internal IntPtr Faces;
        internal uint BoneCount;
        internal IntPtr Bones;
        internal uint MaterialIndex;
        internal AssimpString Name;
        internal uint AnimMeshCount;
        internal IntPtr AnimMeshes;

        public AssimpMeshData()
        {
            Colors = new IntPtr[8];
            TextureCoords = new IntPtr[8];
            UVComponentCount = new uint[8];
            Name = new AssimpString();
        }
    }

	[System.CLSCompliant(false)]
	internal struct AssimpMaterialPropertyData
	{
        internal AssimpString Key;
        internal uint Semantic;
        internal uint Index;
        /// <summary>
        /// Byte count of the buffer at Data; Type tells how those bytes are to be read.
        /// </summary>
        internal uint DataLength;
        internal uint Type;
        internal IntPtr Data;

        public AssimpMaterialPropertyData()
        {
            Key = new AssimpString();
        }
    }
	[System.CLSCompliant(false)]
	internal struct AssimpTextureData
	{
        internal uint Width;
        internal uint Height;


        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] FormatHint;


        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4 + 3)]
        internal byte[] FormatHintRest;

        internal IntPtr Data;
        internal AssimpString FileName;

        public AssimpTextureData()
        {
            FormatHint = new byte[4];
            FormatHintRest = new byte[4 + 4];
            FileName = new AssimpString();
        }
    }

}
