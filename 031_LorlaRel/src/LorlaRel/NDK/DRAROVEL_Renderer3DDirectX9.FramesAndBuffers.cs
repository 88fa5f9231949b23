/*
 * Holds plain field structs for the Direct3D 9 renderer and two Direct3D 9 helpers, a mesh buffer
 * and a texture cache. Most of the structs carry a renderer reference alongside values such as
 * coordinates, colors, counts and pixel arrays. MeshBuffer keeps per-face subset ids, 16-bit
 * indices and one kind of vertex array in managed memory. It can reorder faces so each subset's
 * faces lie together, and on each DrawSubset call it copies the arrays into its Direct3D buffers
 * before drawing either the whole mesh or one subset. SortBySubset has to run after faceSubsets
 * and indices are filled; without it subsetFaceCounts stays empty and every draw covers all faces.
 * TextureCache maps a key string made from a bitmap's hash code to a TextureHolder, which hands
 * its texture to ReleaseInterface when destroyed.
 */
namespace LorlaRel.NDK
{
	using System.Windows.Forms;
	using LorlaRel.RTL;
	using System;
	using System.Threading;
	
	using SharpDX;
	using global::SharpDX.Direct3D9;
	using global::SharpDX.Mathematics.Interop;
	
	/// <summary>
	/// 3D renderer using Direct3D v9.0
	/// </summary>
	public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
	{
		#region otherSections

		/// <summary>
		/// Has the same nine doubles as RotationRendererFrame but no renderer reference.
		/// </summary>
		internal struct RotationFrame
		{
			public double X;
			public double c1;
			public double Y;
			public double s1;
			public double Z;
			public double c2;
			public double s2;
			public double c3;
			public double s3;
		}
		internal struct PartFrame
		{
			public bool _part;
			public DRAROVEL_Renderer3DDirectX9 renderer;
		}
		internal struct RadiusFrame
		{
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public double radius;
		}
		internal struct VectorLayerFrame
		{
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public int j;
			public DRAROVEL_LayerVector lv;
			public double old_zu;
		}
		internal struct PixelLayerFrame
		{
			public DRAROVEL_LayerPixel _lp;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public DRAROVEL_Extent ext;
		}
		internal struct TileCopyFrame
		{
			public DRAROVEL_Bitmap tile;
			public DRAROVEL_Bitmap _bmp;
			public SurfaceDescription d3dsdbackbuffer;
			public int ni2;
			public int nk;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public int nj2;
			public int nl;
			public int hr;
			public int[] pix;
		}
		internal struct PointOffsetFrame
		{
			public double zoff;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public DRAROVEL_Point3D ptt;
		}
		internal struct ImageCopyFrame
		{
			public DRAROVEL_Bitmap tile;
			public DRAROVEL_Bitmap bmp;
			public SurfaceDescription d3dsdbackbuffer;
			public int imagewidth;
			public int hr;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public int[] pix;
		}
		internal struct ShapeFrame
		{
			public double shp_minz;
			public DRAROVEL_Shape _shp;
			public double vedx;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public double vedy;
			public double redx;
			public double redy;
			public DRAROVEL_3DGroundType groundType;
			public DRAROVEL_3DBasementType basementType;
			public double min_valz;
			public int num_parts;
			public int num_points;
			public DRAROVEL_Point3D ptg;
			public DRAROVEL_ParamsSectionVector lparams;
			public double lp_falseZ;
			public double lp_falseM;
			public int ar_color;
			public DRAROVEL_Renderer3DTextureVertex[] pardata;
			public bool isgdb;
			public bool isedge;
			public int ou_color;
			public int triMode;
			public bool isnormal;
			public bool isgdbtex;
			public int iRingNum;
			public double area;
			public int part_no;
			public bool wasReversed;
			public DRAROVEL_PartType ptype;
			public double arXY;
			public double arXZ;
			public double arYZ;
			public uint a;
			public byte r;
			public byte g;
			public byte b;
			public DRAROVEL_Color cl;
			public Texture lastTexDX;
			public uint lasta;
			public bool istexture;
			public bool ismaterial;
			public DRAROVEL_PartDescriptor prtdsc;
			public Internal.X2r[] mtrlinfo;
			public int td;
		}
		internal struct RotationRendererFrame
		{
			public double X;
			public double c1;
			public double Y;
			public double s1;
			public double Z;
			public double c2;
			public double s2;
			public double c3;
			public double s3;
			public DRAROVEL_Renderer3DDirectX9 renderer;
		}
		internal struct MaterialFrame
		{
			public DRAROVEL_Material material;
			public int j;
			public byte cl8;
			public int cl32;
			public ushort cl16;
			public int[] pix;
		}
		internal struct MarkFrame
		{
			public bool _mode;
			public byte r;
			public DRAROVEL_Color _color;
			public byte g;
			public byte b;
			public int mark_color;
			public DRAROVEL_Renderer3DDirectX9 renderer;
			public int bufposi;
			public int _part;
			public int _shpid;
			public int bt;
			public byte a;
			public int i0;
		}
		internal struct RayFrame
		{
			public RawVector3 rayOrig;
			public RawVector3 rayDir;
			public float pu;
			public float pv;
			public float d;
			public float d0;
			public int j0;
			public int i0;
			public float pw;
			public DRAROVEL_Point3D _ptg;
			public int numvert;
			public DRAROVEL_Renderer3DDirectX9 renderer;
		}
		internal struct SphereFrame
		{
			public double r;
			public double x;
			public double y;
			public double z;
			public DRAROVEL_Renderer3DTextureVertex[] linelist;
			public DRAROVEL_Renderer3DDirectX9 renderer;
		}
		internal struct PickFrame
		{
			public float delta;
			public bool isendpoint;
			public float pu;
			public float pv;
			public float d;
			public float dd0;
			public float d0;
			public int j0;
			public int i0;
			public float pw;
			public DRAROVEL_Point3D _ptg;
			public float testval;
			public RawVector3 vPickRayEnd;
			public int numvert;
			public float testlen;
			public int bt;
			public int shpid;
			public DRAROVEL_Layer layer;
			public DRAROVEL_ShapeAbstract _shp;
			public int _part;
			public DRAROVEL_LayerAbstract _layer;
			public DRAROVEL_Point3D lastptg;
			public int lasti0;
			public int lastj0;
			public float lastd0;
			public int lastbt;
			public int pi0;
			public int pj0;
			public float pd0;
			public int pbt;
			public float pd;
			public DRAROVEL_Renderer3DDirectX9 renderer;
		}
		#endregion
	}
}

namespace Internal
{
	using System;
	using LorlaRel.NDK;
	using LorlaRel.RTL.SharpDX;

	internal class MeshBuffer : LorlaRel.NDK.DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// These are the only two FVF combinations accepted. The constructor's format is compared
		/// with them as a uint, and any other value leaves both vertex arrays unallocated, so
		/// VertexCount returns 0 and DrawSubset uploads no vertices.
		/// </summary>
		private const uint TEXTURE_VERTEX_FORMAT = (uint)(global::SharpDX.Direct3D9.VertexFormat.Position | global::SharpDX.Direct3D9.VertexFormat.Normal | global::SharpDX.Direct3D9.VertexFormat.Diffuse | global::SharpDX.Direct3D9.VertexFormat.Texture1);
		private const uint COLOR_VERTEX_FORMAT = (uint)(global::SharpDX.Direct3D9.VertexFormat.Position | global::SharpDX.Direct3D9.VertexFormat.Normal | global::SharpDX.Direct3D9.VertexFormat.Diffuse);

		internal global::SharpDX.Direct3D9.Device device;
		internal uint vertexFormat;
		/// <summary>
		/// Holds one subset id per triangle. When SortBySubset runs, each value must lie in 0 to
		/// _subsetCount - 1, because it is used as an index into subsetFaceCounts.
		/// </summary>
		internal int[] faceSubsets;
		internal DRAROVEL_Renderer3DTextureVertex[] textureVertices;
		internal DRAROVEL_Renderer3DColorVertex[] colorVertices;
		/// <summary>
		/// Holds three entries per face, in face order. Being ushort, an index can reference at
		/// most vertex 65535. swapFaceIndices keeps these triples aligned with faceSubsets.
		/// </summary>
		internal ushort[] indices;
		/// <summary>
		/// Holds the faces per subset once SortBySubset has run; while it is empty, DrawSubset
		/// draws every face in one call.
		/// </summary>
		internal uint[] subsetFaceCounts;
		internal global::SharpDX.Direct3D9.VertexBuffer textureVertexBuffer;
		internal global::SharpDX.Direct3D9.VertexBuffer colorVertexBuffer;
		internal global::SharpDX.Direct3D9.IndexBuffer indexBuffer;
		/// <summary>
		/// Empties the managed arrays, so FaceCount and VertexCount both report 0 afterwards.
		/// </summary>
		protected internal override void doDestroy()
		{
			System.Array.Resize<int>(ref faceSubsets, 0);
			System.Array.Resize<ushort>(ref indices, 0);
			System.Array.Resize<DRAROVEL_Renderer3DTextureVertex>(ref textureVertices, 0);
			System.Array.Resize<DRAROVEL_Renderer3DColorVertex>(ref colorVertices, 0);
			System.Array.Resize<uint>(ref subsetFaceCounts, 0);
			base.doDestroy();
		}
		/// <summary>
		/// Locks the whole buffer (offset 0, size 0) and turns any exception into -1, with 0
		/// meaning success, so callers test the result instead of catching.
		/// </summary>
		protected internal int lockTextureVertexBuffer(ref global::SharpDX.DataStream _stream)
		{
			try { IDirect3DVertexBuffer9Extender.Lock(textureVertexBuffer, 0, 0, out _stream, global::SharpDX.Direct3D9.LockFlags.None); return (0); } catch (Exception) { return (-1); }
		}
		protected internal int lockColorVertexBuffer(ref global::SharpDX.DataStream _stream)
		{
			try { IDirect3DVertexBuffer9Extender.Lock(colorVertexBuffer, 0, 0, out _stream, global::SharpDX.Direct3D9.LockFlags.None); return (0); } catch (Exception) { return (-1); }
		}
		/// <summary>
		/// Writes _data through the stream only when it has elements, then unlocks. DrawSubset
		/// passes null here because it has already written its array.
		/// </summary>
		protected internal int unlockTextureVertexBuffer(ref global::SharpDX.DataStream _stream, ref DRAROVEL_Renderer3DTextureVertex[] _data)
		{
			if ((((_data != null)) ? (_data.Length) : (0)) > 0)
				_stream.WriteRange(_data);
			try { textureVertexBuffer.Unlock(); return (0); } catch (Exception) { return (-1); }
		}
		protected internal int unlockColorVertexBuffer(ref global::SharpDX.DataStream _stream, ref DRAROVEL_Renderer3DColorVertex[] _data)
		{
			if ((((_data != null)) ? (_data.Length) : (0)) > 0)
				_stream.WriteRange(_data);
			try { colorVertexBuffer.Unlock(); return (0); } catch (Exception) { return (-1); }
		}
		/// <summary>
		/// Array.Resize on a null field creates a new array of that length. For example, 10 faces
		/// and 24 vertices in the texture format give 10 zero subset ids, 30 indices and 24 texture
		/// vertices, while colorVertices stays null.
		/// </summary>
		public MeshBuffer(uint _faceCount, uint _vertexCount, global::SharpDX.Direct3D9.VertexFormat _format, global::SharpDX.Direct3D9.Device _device, global::SharpDX.Direct3D9.VertexBuffer _textureVertexBuffer, global::SharpDX.Direct3D9.VertexBuffer _colorVertexBuffer, global::SharpDX.Direct3D9.IndexBuffer _indexBuffer)
		{
			device = _device;
			textureVertexBuffer = _textureVertexBuffer;
			colorVertexBuffer = _colorVertexBuffer;
			indexBuffer = _indexBuffer;
			vertexFormat = (uint)(int)_format;
			System.Array.Resize<int>(ref faceSubsets, ((int)(_faceCount)));
			System.Array.Resize<ushort>(ref indices, ((int)((3 * _faceCount))));
			// An empty array marks the mesh as unsorted until SortBySubset fills it.
			System.Array.Resize<uint>(ref subsetFaceCounts, 0);
			switch ((vertexFormat)) {
				case TEXTURE_VERTEX_FORMAT:
					System.Array.Resize<DRAROVEL_Renderer3DTextureVertex>(ref textureVertices, ((int)(_vertexCount)));
					break;
				case COLOR_VERTEX_FORMAT:
					System.Array.Resize<DRAROVEL_Renderer3DColorVertex>(ref colorVertices, ((int)(_vertexCount)));
					break;
			}
		}
		public uint FaceCount()
		{
			return ((uint)(((faceSubsets != null)) ? (faceSubsets.Length) : (0)));
		}
		public uint VertexCount()
		{
			uint _h = 0;
			switch ((vertexFormat)) {
				case TEXTURE_VERTEX_FORMAT:
					_h = ((uint)(((textureVertices != null)) ? (textureVertices.Length) : (0)));
					break;
				case COLOR_VERTEX_FORMAT:
					_h = ((uint)(((colorVertices != null)) ? (colorVertices.Length) : (0)));
					break;
			}
			return (_h);
		}
		/// <summary>
		/// Reorders faces in place so subset 0's faces come first, then subset 1's, and so on,
		/// swapping ids and index triples together. For example, ids [1,0,1,0] with two subsets
		/// give counts [2,2]. Position 0 takes face 1, giving [0,1,1,0], and position 1 takes face
		/// 3, giving [0,0,1,1].
		/// </summary>
		public void SortBySubset(int _subsetCount)
		{
			// A single subset needs no reordering, so the counts stay empty and DrawSubset draws
			// all faces.
			if ((_subsetCount) == (1))
				return;
			subsetFaceCounts = new uint[_subsetCount];
			int subset, face, other;
			int _end__ = (int)(FaceCount()) - 1;
			// The first pass counts the faces in each subset.
			for (face = 0; face <= _end__; face++) {
				subsetFaceCounts[faceSubsets[face]] = (subsetFaceCounts[faceSubsets[face]]) + 1;
			}
			subset = 0;
			int count = 0;
			int _end___ = (int)(FaceCount()) - 1;
			for (face = 0; face <= _end___; face++) {
				// Skips subsets that own no faces, so the face at this position is matched to the
				// next non-empty subset.
				while ((subset) < (_subsetCount) && subsetFaceCounts[subset] == 0)
					subset = (subset) + 1;
				if ((subset) == (_subsetCount))
					break;
				// When the face is already in place it is counted, and once the subset's count is
				// reached the next subset becomes current.
				if (faceSubsets[face] == subset) {
					count = (count) + 1;
					if (count == subsetFaceCounts[subset]) {
						count = 0;
						subset = (subset) + 1;
						if ((subset) == (_subsetCount))
							break;
					}
				}
				else {
					int _end___l = (int)(FaceCount()) - 1;
					// Positions before face are already final, so the search for a face of the
					// current subset starts at face itself and swaps the first match into this
					// position.
					for (other = face; other <= _end___l; other++) {
						if (faceSubsets[other] == subset) {
							swapFaceSubsets(face, other);
							swapFaceIndices(face, other);
							count = (count) + 1;
							if (count == subsetFaceCounts[subset]) {
								count = 0;
								subset = (subset) + 1;
								if ((subset) == (_subsetCount))
									break;
							}
							// Only one swap is made per position; the outer loop then moves to the
							// next position.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Uploads all vertices and all indices again on every call before drawing, so changes made
		/// to the arrays take effect on the next draw. The return value is always 0, including when
		/// the index lock fails and nothing is drawn. A failed vertex lock also draws nothing.
		/// </summary>
		public unsafe int DrawSubset(uint _subset)
		{
			MeshBuffer mesh = this;
			DRAROVEL_Renderer3DTextureVertex[] noTextureData = null;
			DRAROVEL_Renderer3DColorVertex[] noColorData = null;
			global::SharpDX.DataStream indexStream;
			global::SharpDX.DataStream colorStream = null, textureStream = null;
			int result = 0;
			switch ((vertexFormat)) {
				case TEXTURE_VERTEX_FORMAT:
					// The stride is the managed struct size, which has to match the FVF layout set
					// on the next line.
					device.SetStreamSource(0, textureVertexBuffer, 0, ((int)(sizeof(DRAROVEL_Renderer3DTextureVertex))));
					IDirect3DDevice9Extender.SetFVF(device, (global::SharpDX.Direct3D9.VertexFormat.Position | global::SharpDX.Direct3D9.VertexFormat.Normal | global::SharpDX.Direct3D9.VertexFormat.Diffuse | global::SharpDX.Direct3D9.VertexFormat.Texture1));
					if (mesh.lockTextureVertexBuffer(ref textureStream) != (0))
						return (result);
					textureStream.WriteRange(textureVertices);
					// Null data makes the unlock only release the buffer, since the array was
					// written on the line above.
					mesh.unlockTextureVertexBuffer(ref textureStream, ref (noTextureData));
					break;
				case COLOR_VERTEX_FORMAT:
					device.SetStreamSource(0, colorVertexBuffer, 0, ((int)(sizeof(DRAROVEL_Renderer3DColorVertex))));
					IDirect3DDevice9Extender.SetFVF(device, (global::SharpDX.Direct3D9.VertexFormat.Position | global::SharpDX.Direct3D9.VertexFormat.Normal | global::SharpDX.Direct3D9.VertexFormat.Diffuse));
					if (mesh.lockColorVertexBuffer(ref colorStream) != (0))
						return (result);
					colorStream.WriteRange(colorVertices);
					mesh.unlockColorVertexBuffer(ref colorStream, ref (noColorData));
					break;
			}
			// The index buffer is refilled on every call, and a nonzero return from the extender's
			// lock skips drawing.
			if (IDirect3DIndexBuffer9Extender.Lock(indexBuffer, 0, 0, out indexStream, global::SharpDX.Direct3D9.LockFlags.None) != (0))
				return (result);
			indexStream.WriteRange(indices);
			indexBuffer.Unlock();
			IDirect3DDevice9Extender.SetIndices(device, indexBuffer);
			// For an unsorted mesh, all FaceCount triangles are drawn from index 0. Otherwise only
			// the requested subset's triangles are drawn, starting at its index offset, and
			// _subset must be below the number of subsets.
			if (((((subsetFaceCounts != null)) ? (subsetFaceCounts.Length) : (0))) == (0))
				device.DrawIndexedPrimitive(global::SharpDX.Direct3D9.PrimitiveType.TriangleList, 0, 0, ((int)(mesh.VertexCount())), 0, ((int)(mesh.FaceCount())));
			else
				device.DrawIndexedPrimitive(global::SharpDX.Direct3D9.PrimitiveType.TriangleList, 0, 0, ((int)(mesh.VertexCount())), ((int)(subsetStartIndex(_subset))), ((int)(subsetFaceCounts[(int)_subset])));
			result = (0);
			return (result);
		}
		internal void swapFaceSubsets(int _first, int _second)
		{
			uint tmp = (uint)((faceSubsets[_first]));
			faceSubsets[_first] = faceSubsets[_second];
			faceSubsets[_second] = (int)((tmp));
		}
		/// <summary>
		/// Swaps the three consecutive indices of two faces. For faces 2 and 5, indices[6..8] are
		/// exchanged with indices[15..17].
		/// </summary>
		internal void swapFaceIndices(int _first, int _second)
		{
			ushort tmp;
			uint first = (uint)((_first * 3)), second = (uint)((_second * 3));
			tmp = indices[(int)((first))];
			indices[(int)((first))] = indices[(int)((second))];
			indices[(int)((second))] = (ushort)((tmp));
			first = (first) + 1;
			second = (second) + 1;
			tmp = indices[(int)((first))];
			indices[(int)((first))] = indices[(int)((second))];
			indices[(int)((second))] = (ushort)((tmp));
			first = (first) + 1;
			second = (second) + 1;
			tmp = indices[(int)((first))];
			indices[(int)((first))] = indices[(int)((second))];
			indices[(int)((second))] = (ushort)((tmp));
		}
		/// <summary>
		/// Returns the offset, counted in indices rather than faces, of a subset's first triangle:
		/// three times the face counts of all earlier subsets. With counts [4,2,5], subset 2 starts
		/// at (4 + 2) * 3 = 18. Subset 0 returns 0 without reading the array.
		/// </summary>
		internal uint subsetStartIndex(uint _subset)
		{
			int i;
			uint start;
			int _end__;
			uint result;
			if ((_subset) != (0)) {
				start = 0;
				_end__ = (int)((_subset - 1));
				for (i = 0; i <= _end__; i++) {
					start = (start) + (((uint)(subsetFaceCounts[i])) * 3);
				}
				result = (start);
			}
			else
				result = (0);
			return (result);
		}
	}

	/// <summary>
	/// Owns one TextureHolder per key, and destroying the cache frees those holders before the list
	/// itself.
	/// </summary>
	internal class TextureCache : LorlaRel.NDK.DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// A list kept sorted, whose string keys each carry a TextureHolder as their object.
		/// </summary>
		private LorlaRel.RTL.TStringList textures;
		protected internal override void doDestroy()
		{
			TextureCache cache = this;
			// The holders are freed first, while the list still references them, and the list is
			// freed only after that.
			cache.ClearTextures();
			object obj = textures;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			textures = (global::LorlaRel.RTL.TStringList)(obj);
			base.doDestroy();
		}
		public TextureCache()
		{
			textures = new LorlaRel.RTL.TStringList();
			textures.Sorted = true;
		}
		public string AddTexture(global::SharpDX.Direct3D9.Device _device, DRAROVEL_Bitmap _bitmap)
		{
			DRAROVEL_Bitmap bmp; string key; int idx = 0; TextureHolder holder; global::SharpDX.Direct3D9.Texture texture; string result = "";
			// A null bitmap adds nothing and returns an empty string.
			if ((_bitmap) == (null))
				return (result);
			bmp = _bitmap;
			// The key is the decimal string of the bitmap's GetHashCode, so bitmaps with equal
			// hash codes share one entry and one texture.
			key = bmp.GetHashCode().ToString();
			// An existing key is returned at once, and no second texture is created.
			if (textures.Find(key, ref (idx)))
				result = key;
			else {
				// The return value depends on whether RDn yields a texture for this device and
				// bitmap.
				texture = LorlaRel.NDK.__Global.RDn(_device, bmp);
				if ((texture) != (null))
					result = key;
				else
					result = "";
				// The holder is stored whether or not a texture was obtained, so a later call with
				// the same bitmap takes the found-key path.
				holder = new TextureHolder();
				holder.texture = texture;
				textures.AddObject(key, (object)(holder));
			}
			return (result);
		}
		/// <summary>
		/// Returns null when the key is absent, and also when the holder stored under the key has
		/// no texture.
		/// </summary>
		public global::SharpDX.Direct3D9.Texture GetTexture(string _key)
		{
			int idx = 0; TextureHolder holder; global::SharpDX.Direct3D9.Texture texture = null;
			if (textures.Find(_key, ref (idx))) {
				holder = textures.get_Objects(idx) as TextureHolder;
				texture = holder.texture;
			}
			return (texture);
		}
		/// <summary>
		/// Frees every holder through FreeObject and then clears the list, which stays usable for
		/// new entries afterwards.
		/// </summary>
		public void ClearTextures()
		{
			int i;
			TextureHolder holder; int _end___ = (int)(textures.Count) - 1;
			for (i = 0; i <= _end___; i++) {
				holder = textures.get_Objects(i) as TextureHolder;
				object obj = holder;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				holder = (TextureHolder)(obj);
			}
			textures.Clear();
		}
	}

	/// <summary>
	/// Wraps one texture so the string list can store it as an object, and its doDestroy passes
	/// that texture to ReleaseInterface.
	/// </summary>
	internal class TextureHolder : LorlaRel.NDK.DRAROVEL_BaseObjectDisposable
	{
		internal global::SharpDX.Direct3D9.Texture texture;
		protected internal override void doDestroy()
		{
			object obj = texture;
			LorlaRel.RTL.__Global.ReleaseInterface(ref obj);
			texture = (global::SharpDX.Direct3D9.Texture)(obj);
			base.doDestroy();
		}
		public TextureHolder()
		{
			return;
		}
	}
}
