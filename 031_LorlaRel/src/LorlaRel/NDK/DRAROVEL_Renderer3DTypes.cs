using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Textured vertex.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 2)]
    public struct DRAROVEL_Renderer3DTextureVertex
    {
        /// <summary>
        /// Field order and Pack = 2 fix the memory layout, so this struct must keep the same order
        /// and types as DRAROVEL_Renderer3DColorVertex if one is copied into a vertex buffer declared
        /// for the other.
        /// </summary>
        public global::SharpDX.Vector3 P ;
        public global::SharpDX.Vector3 N ;
        public UInt32 Color ;
        public float Tu ;
        public float Tv ;
    }

    /// <summary>
    /// Colored triangle list buffer.
    /// </summary>
    public struct DRAROVEL_Renderer3DColorTriangleListBuffer
    {
        /// <summary>
        /// NumPoints and NumObjects are stored apart from TriLst, so the array may be longer than
        /// the part in use; readers should rely on the counts, not on TriLst.Length.
        /// </summary>
        public int NumPoints ;
        public int NumObjects ;
        public DRAROVEL_Renderer3DColorVertex[] TriLst ;
    }

    /// <summary>
    /// Dem layer information.
    /// </summary>
    public struct DRAROVEL_Renderer3DDemLayerInfo
    {
        public DRAROVEL_LayerPixel Lx ;
        public double Zu ;
        public double Nz ;
        public bool Shd ;
    }

    /// <summary>
    /// Dem triangle list buffer.
    /// </summary>
    public struct DRAROVEL_Renderer3DDemTriangleListBuffer
    {
        public int NumPoints ;
        public int NumObjects ;
        /// <summary>
        /// Uses textured vertices, unlike the colored buffer, so both buffers share field names but
        /// not vertex type.
        /// </summary>
        public DRAROVEL_Renderer3DTextureVertex[] TriLst ;
    }

    /// <summary>
    /// Point buffer.
    /// </summary>
    public struct DRAROVEL_Renderer3DPointBuffer
    {
        public int NumObjects ;
        /// <summary>
        /// There is no NumPoints here, unlike DRAROVEL_Renderer3DPointListBuffer; NumObjects is the
        /// only count kept with PntLst.
        /// </summary>
        public DRAROVEL_Renderer3DColorVertex[] PntLst ;
    }

    /// <summary>
    /// Point list buffer.
    /// </summary>
    public struct DRAROVEL_Renderer3DPointListBuffer
    {
        public int NumPoints ;
        public int NumObjects ;
        public DRAROVEL_Renderer3DColorVertex[] PntLst ;
    }

    /// <summary>
    /// Selection information.
    /// </summary>
    public struct DRAROVEL_Renderer3DSelectionInfo
    {
        /// <summary>
        /// Holds a raw sbyte instead of an enum, so any value range is set by the code that fills
        /// it.
        /// </summary>
        public sbyte BufferType ;
        public int BufferIndex ;
        public DRAROVEL_Layer Layer ;
        /// <summary>
        /// One entry for each shape in the selected buffer; Offset and Part locate that shape
        /// inside the buffer named by BufferType and BufferIndex.
        /// </summary>
        public DRAROVEL_Renderer3DShapeSelectionInfo[] ShpInfo ;
    }

    /// <summary>
    /// Shape selection information.
    /// </summary>
    public struct DRAROVEL_Renderer3DShapeSelectionInfo
    {
        public long Uid ;
        public int Part ;
        public int Offset ;
        public DRAROVEL_Color Color ;
        public bool Selected ;
    }

    /// <summary>
    /// Textured triangle list buffer.
    /// </summary>
    public struct DRAROVEL_Renderer3DTextureTriangleListBuffer
    {
        public int NumPoints ;
        public int NumObjects ;
        public DRAROVEL_Renderer3DTextureVertex[] TriLst ;
        /// <summary>
        /// Subset runs alongside TriLst and names which texture subset each group of triangles
        /// uses.
        /// </summary>
        public int[] Subset ;
    }

    /// <summary>
    /// Tracking layer information.
    /// </summary>
    public struct DRAROVEL_Renderer3DTrackingLayerInfo
    {
        public DRAROVEL_LayerVector Layer ;
        public int TileType ;
        public int TileIndex ;
        public bool ToDraw ;
    }

    /// <summary>
    /// Vector layer information.
    /// </summary>
    public struct DRAROVEL_Renderer3DVectorLayerInfo
    {
        public DRAROVEL_LayerVector Lv ;
        public double Zu ;
        public double Nz ;
        public double Nm ;
        public double Fx ;
        public double Zmi ;
        public double Zmx ;
        public double Mmi ;
        public double Mmx ;
    }

    /// <summary>
    /// Vector tile information.
    /// </summary>
    public struct DRAROVEL_Renderer3DVectorTileInfo
    {
        /// <summary>
        /// Count tells how many vertices of Buffer are used; the array itself may be larger.
        /// </summary>
        public int Count ;
        public DRAROVEL_Renderer3DColorVertex[] Buffer ;
    }

    /// <summary>
    /// Label information.
    /// </summary>
    public struct T_labelInfo
    {
        public DRAROVEL_Point Centroid ;
        public double LabelZ ;
        public double LabelB ;
        public System.Drawing.Point LabelSize ;
        public DRAROVEL_LabelPosition LabelPos ;
        public System.Drawing.Point BitmapSize ;
        /// <summary>
        /// A Direct3D 9 texture handle held by value in a struct; copying the struct copies the
        /// reference, not the texture.
        /// </summary>
        public global::SharpDX.Direct3D9.Texture LabelTextureDX ;
    }
}
