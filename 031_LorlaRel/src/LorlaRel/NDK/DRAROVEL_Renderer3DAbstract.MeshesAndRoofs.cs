/*
 * Builds 3D geometry for vector rendering: volumetric point markers, roofs over extruded polygons
 * and polylines, and wall edges. It feeds the resulting triangles, segments and points into
 * staging buffers of 58248 slots. Vertex arrays from callers hold pairs, with a lower vertex at
 * each even index and its upper partner at the next odd index; adjustBasement, loadMesh,
 * drawVectorEdges and drawPolyLineRoof all depend on that layout. loadMesh adds the upper vertices
 * to the oPolyRoof tessellation, which drawPolygonRoof then executes and reads back triangle by
 * triangle. When a staging buffer fills, saveWPLBuf or saveWPBuf copies it into a new mesh tile
 * that stores the layer's transparency, registers the tile and resets the buffer.
 */
namespace LorlaRel.NDK
{
	using System;

	public abstract partial class DRAROVEL_Renderer3DAbstract : LorlaRel.NDK.DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Places a solid marker at the position of _pardata[0], adds its triangles to the patch
		/// buffer and returns the Z of the marker's highest vertex. Box and the two triangle shapes
		/// are built here; Circle, Cross and DiagCross are handed to E3n and m3X, which get the
		/// same MarkerState by ref so they can read its centre, radius and colour.
		/// </summary>
		protected internal float drawVolumetricPoint( int _siz, DRAROVEL_MarkerStyle _sym, ref DRAROVEL_Renderer3DColorVertex[] _pardata, double _px, uint _color )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;
			DRAROVEL_Renderer3DAbstract.MarkerState marker; 
			DRAROVEL_Renderer3DColorVertex bottom0 = new DRAROVEL_Renderer3DColorVertex();
			DRAROVEL_Renderer3DColorVertex bottom1 = new DRAROVEL_Renderer3DColorVertex();
			DRAROVEL_Renderer3DColorVertex bottom2 = new DRAROVEL_Renderer3DColorVertex();
			DRAROVEL_Renderer3DColorVertex bottom3 = new DRAROVEL_Renderer3DColorVertex();
			// Starts from a zeroed MarkerState so the corner vertices carry no leftover normals or
			// texture values.
			DRAROVEL_Renderer3DAbstract.MarkerState emptyMarker = default(DRAROVEL_Renderer3DAbstract.MarkerState); 
			marker = emptyMarker;
			marker._color = _color;
			marker.Renderer = this;
			marker._pardata = _pardata;
			// Converts the marker size into scene units using the window width, or the print
			// bitmap width while printing. For example, _siz 5, wndXSize 200 and windowWidth 500
			// give a radius of 2, which is half the cube's edge length.
			if (printBmpImgSize == 0)
				marker.Radius = _siz * wndXSize / windowWidth;
			else
				marker.Radius = _siz * wndXSize / printBmpOutSize.X;

			marker.CenterX = marker._pardata[0].P.X;
			marker.CenterY = marker._pardata[0].P.Y;
			marker.CenterZ = marker._pardata[0].P.Z;
			float top;
			DRAROVEL_MarkerStyle style = _sym;
			switch ( style )
			{
				case DRAROVEL_MarkerStyle.Box:
				{
					// The four top corners sit at CenterZ + Radius and run around the face in the
					// order (-,+), (+,+), (+,-), (-,-) in X and Y; the bottom corners repeat that
					// order at CenterZ - Radius.
					marker.Corner0.P = __Global.tL( (float)(marker.CenterX - marker.Radius),(float)(marker.CenterY + marker.Radius),(float)(marker.CenterZ + marker.Radius)); marker.Corner0.Color = marker._color;
					marker.Corner1.P = __Global.tL( (float)(marker.CenterX + marker.Radius),(float)(marker.CenterY + marker.Radius),(float)(marker.CenterZ + marker.Radius)); marker.Corner1.Color = marker._color;
					marker.Corner2.P = __Global.tL( (float)(marker.CenterX + marker.Radius),(float)(marker.CenterY - marker.Radius),(float)(marker.CenterZ + marker.Radius)); marker.Corner2.Color = marker._color;
					marker.Corner3.P = __Global.tL( (float)(marker.CenterX - marker.Radius),(float)(marker.CenterY - marker.Radius),(float)(marker.CenterZ + marker.Radius)); marker.Corner3.Color = marker._color;
					bottom0.P = __Global.tL( (float)(marker.CenterX - marker.Radius),(float)(marker.CenterY + marker.Radius),(float)(marker.CenterZ - marker.Radius)); bottom0.Color = marker._color;
					bottom1.P = __Global.tL( (float)(marker.CenterX + marker.Radius),(float)(marker.CenterY + marker.Radius),(float)(marker.CenterZ - marker.Radius)); bottom1.Color = marker._color;
					bottom2.P = __Global.tL( (float)(marker.CenterX + marker.Radius),(float)(marker.CenterY - marker.Radius),(float)(marker.CenterZ - marker.Radius)); bottom2.Color = marker._color;
					bottom3.P = __Global.tL( (float)(marker.CenterX - marker.Radius),(float)(marker.CenterY - marker.Radius),(float)(marker.CenterZ - marker.Radius)); bottom3.Color = marker._color;
					
					// Each corner's normal points along the cube's diagonal, about 0.577 on each
					// axis, so the normal has unit length. Renderer mode 1 uses outward normals,
					// and every other mode uses the same vectors negated.
					if (renderer3D ==  1)
					{
						marker.Corner0.N = __Global.tL( -0.577f, 0.577f, 0.577f); 
						marker.Corner1.N = __Global.tL( 0.577f, 0.577f, 0.577f); 
						marker.Corner2.N = __Global.tL( 0.577f, -0.577f, 0.577f); 
						marker.Corner3.N = __Global.tL( -0.577f, -0.577f, 0.577f); 
						bottom0.N = __Global.tL( -0.577f, 0.577f, -0.577f); 
						bottom1.N = __Global.tL( 0.577f, 0.577f, -0.577f); 
						bottom2.N = __Global.tL( 0.577f, -0.577f, -0.577f); 
						bottom3.N = __Global.tL( -0.577f, -0.577f, -0.577f); 
					}
					else
					{
						marker.Corner0.N = __Global.tL( 0.577f, 0.577f, -0.577f); 
						marker.Corner1.N = __Global.tL( -0.577f, 0.577f, -0.577f); 
						marker.Corner2.N = __Global.tL( -0.577f, -0.577f, -0.577f); 
						marker.Corner3.N = __Global.tL( 0.577f, -0.577f, -0.577f); 
						bottom0.N = __Global.tL( 0.577f, 0.577f, 0.577f); 
						bottom1.N = __Global.tL( -0.577f, 0.577f, 0.577f); 
						bottom2.N = __Global.tL( -0.577f, -0.577f, 0.577f); 
						bottom3.N = __Global.tL( 0.577f, -0.577f, 0.577f); 
					}
					// Twelve triangles, two per face: top, bottom, then the four sides in corner
					// order. The vertex order in each call sets the face's winding, so reordering
					// any call flips that face.
					renderer.addToMPatchBufC( marker.Corner0, marker.Corner3, marker.Corner1); 
					renderer.addToMPatchBufC( marker.Corner1, marker.Corner3, marker.Corner2); 
					renderer.addToMPatchBufC( bottom1, bottom2, bottom0); 
					renderer.addToMPatchBufC( bottom0, bottom2, bottom3); 
					renderer.addToMPatchBufC( bottom0, marker.Corner0, bottom1); 
					renderer.addToMPatchBufC( bottom1, marker.Corner0, marker.Corner1); 
					renderer.addToMPatchBufC( bottom1, marker.Corner1, bottom2); 
					renderer.addToMPatchBufC( bottom2, marker.Corner1, marker.Corner2); 
					renderer.addToMPatchBufC( bottom2, marker.Corner2, bottom3); 
					renderer.addToMPatchBufC( bottom3, marker.Corner2, marker.Corner3); 
					renderer.addToMPatchBufC( bottom3, marker.Corner3, bottom0); 
					renderer.addToMPatchBufC( bottom0, marker.Corner3, marker.Corner0); 
					// Corner1 is on the top face, so this is CenterZ + Radius.
					top = marker.Corner1.P.Z;
				} break;
				case DRAROVEL_MarkerStyle.Circle:
				{
					top = E3n( ref  marker);
				} break;
				case DRAROVEL_MarkerStyle.Cross:
				{
					top = m3X( ref  marker, true);
				} break;
				case DRAROVEL_MarkerStyle.DiagCross:
				{
					top = m3X( ref  marker, false);
				} break;
				case DRAROVEL_MarkerStyle.TriangleUp:
				{
					// Both tetrahedra use twice the size-derived radius, scaled further by the
					// fixed factors in the corner offsets.
					marker.Radius = 2 * marker.Radius;
					// Three base corners lie below the centre and the apex, Corner3, lies above
					// it, so the shape points up.
					marker.Corner0.P = __Global.tL( (float)marker.CenterX,(float)(marker.CenterY - 0.40825 * marker.Radius),(float)(marker.CenterZ - 0.2041 * marker.Radius)); marker.Corner0.Color = marker._color;
					marker.Corner1.P = __Global.tL( (float)(marker.CenterX + 0.40825 * marker.Radius),(float)(marker.CenterY + 0.40825 * marker.Radius),(float)(marker.CenterZ - 0.2041 * marker.Radius)); marker.Corner1.Color = marker._color;
					marker.Corner2.P = __Global.tL( (float)(marker.CenterX - 0.40825 * marker.Radius),(float)(marker.CenterY + 0.40825 * marker.Radius),(float)(marker.CenterZ - 0.2041 * marker.Radius)); marker.Corner2.Color = marker._color;
					marker.Corner3.P = __Global.tL( (float)marker.CenterX,(float)marker.CenterY,(float)(marker.CenterZ + 0.6124 * marker.Radius)); marker.Corner3.Color = marker._color;
					// Each corner takes the normal of the opposite face, computed by
					// triangleNormal from the other three corners.
					marker.Corner0.N = triangleNormal( marker.Corner1.P, marker.Corner2.P, marker.Corner3.P);
					marker.Corner1.N = triangleNormal( marker.Corner2.P, marker.Corner0.P, marker.Corner3.P);
					marker.Corner2.N = triangleNormal( marker.Corner2.P, marker.Corner3.P, marker.Corner0.P);
					marker.Corner3.N = triangleNormal( marker.Corner0.P, marker.Corner1.P, marker.Corner2.P);
					// Four faces: the base, then three sides that each use the apex Corner3.
					renderer.addToMPatchBufC( marker.Corner0, marker.Corner2, marker.Corner1); 
					renderer.addToMPatchBufC( marker.Corner1, marker.Corner3, marker.Corner0); 
					renderer.addToMPatchBufC( marker.Corner2, marker.Corner3, marker.Corner1); 
					renderer.addToMPatchBufC( marker.Corner0, marker.Corner3, marker.Corner2); 
					// The apex is the highest point of the upward tetrahedron.
					top = marker.Corner3.P.Z;
				} break;
				default:
				{
					// Any style not listed above is drawn as the inverted tetrahedron: the base is
					// above the centre and Corner3 points down.
					marker.Radius = 2 * marker.Radius;
					marker.Corner0.P = __Global.tL( (float)marker.CenterX,(float)(marker.CenterY - 0.40825 * marker.Radius),(float)(marker.CenterZ + 0.2041 * marker.Radius)); marker.Corner0.Color = marker._color;
					marker.Corner1.P = __Global.tL( (float)(marker.CenterX + 0.40825 * marker.Radius),(float)(marker.CenterY + 0.40825 * marker.Radius),(float)(marker.CenterZ + 0.2041 * marker.Radius)); marker.Corner1.Color = marker._color;
					marker.Corner2.P = __Global.tL( (float)(marker.CenterX - 0.40825 * marker.Radius),(float)(marker.CenterY + 0.40825 * marker.Radius),(float)(marker.CenterZ + 0.2041 * marker.Radius)); marker.Corner2.Color = marker._color;
					marker.Corner3.P = __Global.tL( (float)marker.CenterX,(float)marker.CenterY,(float)(marker.CenterZ - 0.6124 * marker.Radius)); marker.Corner3.Color = marker._color;
					marker.Corner0.N = triangleNormal( marker.Corner1.P, marker.Corner2.P, marker.Corner3.P);
					marker.Corner1.N = triangleNormal( marker.Corner2.P, marker.Corner0.P, marker.Corner3.P);
					marker.Corner2.N = triangleNormal( marker.Corner2.P, marker.Corner3.P, marker.Corner0.P);
					marker.Corner3.N = triangleNormal( marker.Corner0.P, marker.Corner1.P, marker.Corner2.P);
					renderer.addToMPatchBufC( marker.Corner1, marker.Corner2, marker.Corner0); 
					renderer.addToMPatchBufC( marker.Corner0, marker.Corner3, marker.Corner1); 
					renderer.addToMPatchBufC( marker.Corner1, marker.Corner3, marker.Corner2); 
					renderer.addToMPatchBufC( marker.Corner2, marker.Corner3, marker.Corner0); 
					// The base corners share one Z, which is the highest in this shape, so Corner0
					// gives the top.
					top = marker.Corner0.P.Z;
				} break;
			}
			return top;
		}

		/// <summary>
		/// Moves each lower vertex (even index) among the first _k entries to height _val and moves
		/// its upper partner (the next odd index) by the same amount, so each wall keeps its
		/// height. For example, a pair at Z 5 and 12 with _val 2 becomes 2 and 9. Mode 0 edits
		/// _pardata and any other mode edits _cbuffer. If _k is zero or less, nothing changes.
		/// </summary>
		protected internal void adjustBasement( int _mode, ref DRAROVEL_Renderer3DColorVertex[] _pardata, ref DRAROVEL_Renderer3DColorVertex[] _cbuffer, int _j, int _k, double _val, double _val1 )
		{
			int index, last;
			double shift;
			shift = 0;
			last = _k - 1;
			int stop;
			if ( _mode == 0 )
			{
				stop = last;
				index = 0;
				if ( index <= stop )
				{
					stop++;
					do
					{
						if ( (index % 2) == 0 )
						{
							// The shift is kept in a variable so the odd entry processed next can
							// reuse it; this works only because the entries are visited in
							// increasing order.
							shift = _pardata[index].P.Z - _val;
							_pardata[index].P.Z = (float)_val;
						}
						else
							_pardata[index].P.Z = (float)(_pardata[index].P.Z - shift);
						++index;
					} while (index != stop);
				}
			}
			else
			{
				stop = last;
				index = 0;
				if ( index <= stop )
				{
					stop++;
					do
					{
						if ( (index % 2) == 0 )
						{
							shift = _cbuffer[index].P.Z - _val;
							_cbuffer[index].P.Z = (float)_val;
						}
						else
							_cbuffer[index].P.Z = (float)(_cbuffer[index].P.Z - shift);
						++index;
					} while (index != stop);
				}
			}
		}

		/// <summary>
		/// Adds each upper vertex (odd index) from index 1 through _k-2 to tessellation part _part,
		/// together with its wall height over the lower vertex just before it. X is negated on the
		/// way in. _dir picks forward or reverse order, which sets the order of the ring handed to
		/// the tessellation.
		/// </summary>
		protected internal void loadMesh( int _part, DRAROVEL_Renderer3DColorVertex[] _pardata, int _k, bool _dir )
		{
			int index;
			int last;
			last = _k - 2;
			float lowerZ;
			double height;
			int stop;
			if ( _dir )
			{
				stop = last;
				index = 1;
				if ( index <= stop )
				{
					stop++;
					do
					{
						if ( (index % 2) != 0 )
						{
							// The lower partner is always at the even index just before, so index
							// 0 is never visited as an upper vertex.
							lowerZ = _pardata[index - 1].P.Z;
							if (  _pardata[index].P.Z == lowerZ ) 
								height = 0;
							else
								height = _pardata[index].P.Z - lowerZ;
							(oPolyRoof as DRAROVEL_Tessellation).AddVertex(_part, (double)(-_pardata[index].P.X), _pardata[index].P.Y, _pardata[index].P.Z, height); 
						}
						++index;
					} while (index != stop);
				}
			}
			else
			{
				// The reverse walk runs from _k-2 down to 1; stop is lowered to 0 so index 1 is
				// still handled before the loop ends.
				stop = 1;
				index = last;
				if ( index >= stop )
				{
					--stop;
					do
					{
						if ( (index % 2) != 0 )
						{
							lowerZ = _pardata[index - 1].P.Z;
							if (  _pardata[index].P.Z == lowerZ ) 
								height = 0;
							else
								height = _pardata[index].P.Z - lowerZ;
							(oPolyRoof as DRAROVEL_Tessellation).AddVertex(_part, (double)(-_pardata[index].P.X), _pardata[index].P.Y, _pardata[index].P.Z, height); 
						}
						--index;
					} while (index != stop);
				}
			}
		}

		/// <summary>
		/// Treats _pardata as a triangle strip and emits _tri triangles (i, i+1, i+2) for i from 0.
		/// The array must hold at least _tri + 2 vertices. _part sends triangles to vTLBufCR when
		/// true and to vTLBufCW otherwise.
		/// </summary>
		protected internal void triStripToListC( bool _part, DRAROVEL_Renderer3DColorVertex[] _pardata, int _tri )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int index;
			DRAROVEL_Renderer3DColorVertex v1, v2, v3;
			int stop;
			stop = _tri - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					v1 = _pardata[index];
					v2 = _pardata[index + 1];
					v3 = _pardata[index + 2];
					if ( _part )
						renderer.addToVTLBufC(_part,  ref vTLBufCR, v1, v2, v3); 
					else
						renderer.addToVTLBufC(_part,  ref vTLBufCW, v1, v2, v3); 
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Emits _tri triangles from consecutive triples of vertices, so _pardata must hold at
		/// least 3 * _tri entries. The buffer choice by _part is the same as in triStripToListC.
		/// </summary>
		protected internal void triListToListC( bool _part, DRAROVEL_Renderer3DColorVertex[] _pardata, int _tri )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int index;
			int offset;
			offset = 0;
			DRAROVEL_Renderer3DColorVertex v1, v2, v3;
			int stop;
			stop = _tri - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					v1 = _pardata[offset];
					v2 = _pardata[offset + 1];
					v3 = _pardata[offset + 2];
					if ( _part )
						renderer.addToVTLBufC(_part,  ref vTLBufCR, v1, v2, v3); 
					else
						renderer.addToVTLBufC(_part,  ref vTLBufCW, v1, v2, v3); 
					offset = offset + 3;
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Same strip walk as triStripToListC, for textured vertices, writing to vTLBufTR or
		/// vTLBufTW.
		/// </summary>
		protected internal void triStripToListT( bool _part, DRAROVEL_Renderer3DTextureVertex[] _pardata, int _tri )
		{
			int index;
			DRAROVEL_Renderer3DTextureVertex v1, v2, v3;
			int stop;
			stop = _tri - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					v1 = _pardata[index];
					v2 = _pardata[index + 1];
					v3 = _pardata[index + 2];
					if ( _part )
						addToVTLBufT(_part,  ref vTLBufTR, v1, v2, v3); 
					else
						addToVTLBufT(_part,  ref vTLBufTW, v1, v2, v3); 
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Same triple walk as triListToListC, for textured vertices.
		/// </summary>
		protected internal void triListToListT( bool _part, DRAROVEL_Renderer3DTextureVertex[] _pardata, int _tri )
		{
			int index;
			int offset;
			offset = 0;
			DRAROVEL_Renderer3DTextureVertex v1, v2, v3;
			int stop;
			stop = _tri - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					v1 = _pardata[offset];
					v2 = _pardata[offset + 1];
					v3 = _pardata[offset + 2];
					if ( _part )
						addToVTLBufT(_part,  ref vTLBufTR, v1, v2, v3); 
					else
						addToVTLBufT(_part,  ref vTLBufTW, v1, v2, v3); 
					offset = offset + 3;
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Emits _lin segments (i, i+1) that join consecutive points, so _pardata needs _lin + 1
		/// entries.
		/// </summary>
		protected internal void linStripToList( DRAROVEL_Renderer3DColorVertex[] _pardata, int _lin )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int index;
			DRAROVEL_Renderer3DColorVertex v1, v2;
			int stop;
			stop = _lin - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					v1 = _pardata[index];
					v2 = _pardata[index + 1];
					renderer.addToWPLBuf(v1, v2); 
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Joins every second vertex with segments (0,2), (2,4) and so on, which links points of
		/// one parity. With _lin 7 it emits (0,2), (2,4) and (4,6), then stops because 8 &gt; 6.
		/// The first segment is always emitted whatever _lin is, so _pardata needs at least three
		/// entries.
		/// </summary>
		protected internal void linStripToList1( DRAROVEL_Renderer3DColorVertex[] _pardata, int _lin )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int index;
			DRAROVEL_Renderer3DColorVertex v1, v2;
			index = 0;
			for(;;)
			{
				v1 = _pardata[index];
				v2 = _pardata[index + 2];
				// In renderer mode 4, the colour of each vertex is converted into texture
				// coordinates before the vertex is queued.
				if ( renderer3D == 4 )
				{
					renderer.colorToTexture(v1.Color, 
								 /* InOut */ ref  v1.Tu, 
								 /* InOut */ ref  v1.Tv); 
					renderer.colorToTexture(v2.Color, 
								 /* InOut */ ref  v2.Tu, 
								 /* InOut */ ref  v2.Tv); 
				}
				renderer.addToWPLBuf(v1, v2); 
				index = index + 2;
				if ( index + 2 > _lin - 1 ) break;
			}
		}

		/// <summary>
		/// Emits _lin separate segments from pairs (2i, 2i+1), such as the lower and upper vertex
		/// of each wall corner.
		/// </summary>
		protected internal void linListToList( DRAROVEL_Renderer3DColorVertex[] _pardata, int _lin )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int index;
			int offset;
			DRAROVEL_Renderer3DColorVertex v1, v2;
			int stop;
			stop = _lin - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					offset = index * 2;
					v1 = _pardata[offset];
					v2 = _pardata[offset + 1];
					renderer.addToWPLBuf(v1, v2); 
					++index;
				} while (index != stop);
			}
		}

		/// <summary>
		/// Returns the X/Y bounding box of the first _num vertices and ignores Z. The starting
		/// values are near the largest float, so with _num of zero or less the box comes out
		/// inverted, with its minimum above its maximum.
		/// </summary>
		protected internal DRAROVEL_Extent shpExt3D( DRAROVEL_Renderer3DColorVertex[] _data, int _num )
		{
			double xMin, xMax ;
			xMin = 3.4e+38;
			double yMin;
			yMin = xMin;
			xMax = -3.4e+38;
			double yMax;
			yMax = xMax;
			int index;
			int stop;
			stop = _num - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					if ( xMin > _data[index].P.X )
						xMin = _data[index].P.X;
					if ( yMin > _data[index].P.Y )
						yMin = _data[index].P.Y;
					if ( xMax < _data[index].P.X )
						xMax = _data[index].P.X;
					if ( yMax < _data[index].P.Y )
						yMax = _data[index].P.Y;
					++index;
				} while (index != stop);
			}
			DRAROVEL_Extent extent = __Global.GisExtent(xMin, yMin, xMax, yMax); 
			return extent;
		}

		/// <summary>
		/// Maps a point into the extent's unit square: X 15 in an extent from 10 to 30 gives 0.25.
		/// A zero width or height is replaced by 1, which avoids dividing by zero and leaves the
		/// plain offset from the minimum.
		/// </summary>
		protected internal DRAROVEL_Point vectTexVal( DRAROVEL_Extent _ext, DRAROVEL_Point _pnt )
		{
			DRAROVEL_Point texel;
			double width;
			width = _ext.XMax - _ext.XMin;
			if ( width == 0 )
				width = 1;
			double height;
			height = _ext.YMax - _ext.YMin;
			if ( height == 0 )
				height = 1;
			texel.X = (_pnt.X - _ext.XMin) / width;
			texel.Y = (_pnt.Y - _ext.YMin) / height;
			DRAROVEL_Point result = texel; 
			return result;
		}

		/// <summary>
		/// Returns the lowest Z in X and the highest Z in Y across the first _num vertices. An
		/// empty range returns the sentinel values unchanged.
		/// </summary>
		protected internal DRAROVEL_Point zRange( DRAROVEL_Renderer3DColorVertex[] _data, int _num )
		{
			double zMin, zMax ;
			zMin = 3.4e+38;
			zMax = -3.4e+38;
			DRAROVEL_Point range;
			int index;
			int stop;
			stop = _num - 1;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					if ( zMin > _data[index].P.Z )
						zMin = _data[index].P.Z;
					if ( zMax < _data[index].P.Z )
						zMax = _data[index].P.Z;
					++index;
				} while (index != stop);
			}
			range.X = zMin;
			range.Y = zMax;
			DRAROVEL_Point result = range; 
			return result;
		}

		/// <summary>
		/// Draws the outline of an extruded shape from bottom/top vertex pairs: vertical segments
		/// for the pairs and a line through the upper vertices. Lighting is switched off for the
		/// duration if it is on. The caller's array is overwritten: its colours are set to edColor
		/// and its front is replaced by the compacted upper vertices.
		/// </summary>
		protected internal void drawVectorEdges( int _num_pnts, ref DRAROVEL_Renderer3DColorVertex[] _data )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			if ( _num_pnts < 3 )
				return;
			if ( lightSwitch )
				lightOff();
			int last, index, source;
			DRAROVEL_Renderer3DColorVertex[] data = _data;
			last = _num_pnts;
			last--;
			int stop;
			stop = last;
			index = 0;
			if ( index <= stop )
			{
				stop++;
				do
				{
					data[index].Color = edColor;
					++index;
				} while (index != stop);
			}
			--last;
			// Counts the vertical pairs. With 10 points, last becomes 8 and index becomes 4, so
			// pairs (0,1), (2,3), (4,5) and (6,7) are drawn.
			index = (int)LorlaRel.RTL.__Global.TruncS( last / 2.0) ;
			// Flushes the line buffer first if the coming segments might not fit in the remaining
			// room.
			if ( wPLBuf.NumPoints + 4 * index + 1 > 58248 )
				renderer.saveWPLBuf(); 
			renderer.linListToList( data, index); 
			index = 0;
			source = 1;
			bool done;
			// Copies the upper vertices 1, 3, 5 and so on to the front of the array. The exit test
			// is made before the copy, so the last odd point is still copied: with 10 points,
			// vertices 1, 3, 5, 7 and 9 become entries 0 to 4.
			do
			{
				done = source >= last;
				data[index].P.X = data[source].P.X;
				data[index].P.Y = data[source].P.Y;
				data[index].P.Z = data[source].P.Z;
				data[index].Color = edColor;
				index++;
				source = source + 2;
			} while (! done);
			// index is now the number of upper points copied, so index - 1 segments join them.
			renderer.linStripToList( data, index - 1); 
			if ( lightSwitch )
				lightOn();
		}

		/// <summary>
		/// Runs the tessellation filled by loadMesh and draws its triangles as the roof. X is
		/// scaled by _mltp and every vertex gets _ar_color. Each triangle's three extra values from
		/// GetTriangleM go into the roof side array. The method returns true on every path shown,
		/// including when the tessellation reports an error.
		/// </summary>
		protected internal bool drawPolygonRoof( uint _ar_color, double _mltp, object _shp, bool _winding )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int triCount;
			int batchCount;
			int triIndex;
			int vertexIndex;
			DRAROVEL_Renderer3DShape shape;
			DRAROVEL_Renderer3DColorVertex[] vertices=null;
			float m1 = 0;
			float m2 = 0;
			float m3 = 0;
			shape = _shp as DRAROVEL_Renderer3DShape;
			int capacity;
			bool result = true;
			(oPolyRoof as DRAROVEL_Tessellation).Execute() ;
			triCount = (oPolyRoof as DRAROVEL_Tessellation).TrianglesCount;
			// With no triangles there is nothing to draw or record.
			if ( triCount == 0 )
				return result;
			// A positive ExecuteCode records a topology message naming the layer and shape uid and
			// sets UseSkyBox, and drawing still goes on.
			if ( (oPolyRoof as DRAROVEL_Tessellation).ExecuteCode > 0 )
			{
				errorMsg = LorlaRel.RTL.__Global.Format( __Global._rsrc( __Global.GIS_RS_ERR_3D_TOPOLOGY ),  new object[] { currentVL.Name, shape.Uid }) ;
				UseSkyBox = true;
			}
			// The batch holds three vertices per triangle, capped at 58248. That cap is a multiple
			// of three, so a full batch always ends on a whole triangle.
			capacity = 3 * triCount;
			if ( capacity > 58248 )
				capacity = 58248;
			System.Array.Resize(ref vertices, capacity);
			batchCount = 0;
			vertexIndex = 0;
			int stop;
			stop = triCount - 1;
			triIndex = 0;
			if ( triIndex <= stop )
			{
				stop++;
				do
				{
					(oPolyRoof as DRAROVEL_Tessellation).GetTriangle(triIndex, ref vertices[vertexIndex].P.X, ref vertices[vertexIndex].P.Y, ref vertices[vertexIndex].P.Z, ref vertices[vertexIndex + 1].P.X, ref vertices[vertexIndex + 1].P.Y, ref vertices[vertexIndex + 1].P.Z, ref vertices[vertexIndex + 2].P.X, ref vertices[vertexIndex + 2].P.Y, ref vertices[vertexIndex + 2].P.Z) ; 
					vertices[vertexIndex].P.X = (float)(_mltp * vertices[vertexIndex].P.X);
					vertices[vertexIndex + 1].P.X = (float)(_mltp * vertices[vertexIndex + 1].P.X);
					vertices[vertexIndex + 2].P.X = (float)(_mltp * vertices[vertexIndex + 2].P.X);
					vertices[vertexIndex].Color = _ar_color;
					vertices[vertexIndex + 1].Color = _ar_color;
					vertices[vertexIndex + 2].Color = _ar_color;
					setPolyRoofN(  ref vertices[vertexIndex],  ref vertices[vertexIndex + 1],  ref vertices[vertexIndex + 2], _winding); 
					// For any source type other than polygon, the Z part of each normal is
					// reversed.
					if ( srcShpType != DRAROVEL_ShapeType.Polygon )
					{
						vertices[vertexIndex].N.Z = -vertices[vertexIndex].N.Z;
						vertices[vertexIndex + 1].N.Z = -vertices[vertexIndex + 1].N.Z;
						vertices[vertexIndex + 2].N.Z = -vertices[vertexIndex + 2].N.Z;
					}
					(oPolyRoof as DRAROVEL_Tessellation).GetTriangleM(triIndex, ref m1, ref m2, ref m3) ; 
					// arBmp chooses the textured or the coloured roof array, and the same choice
					// picks the draw path when each batch is flushed.
					if ( arBmp )
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterT,  ref arVectPolyRoofT, m1, m2, m3); 
					else
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterC,  ref arVectPolyRoofC, m1, m2, m3); 
					vertexIndex = vertexIndex + 3;
					++batchCount;
					// A full batch is drawn and vertexIndex restarts at 0, so the next triangles
					// overwrite the batch from the start.
					if ( vertexIndex >= 58248 )
					{
						if ( arBmp )
							drawVectorTexture(  _shp, true, vertices, 0, batchCount, 0) ; 
						else
							renderer.triListToListC(true, vertices, batchCount); 
						batchCount = 0;
						vertexIndex = 0;
						System.Array.Resize(ref vertices, capacity);
					}
					++triIndex;
				} while (triIndex != stop);
			}
			// Draws the last partial batch. batchCount can be zero here if the previous triangle
			// filled and flushed the batch exactly.
			if ( arBmp )
				drawVectorTexture(  _shp, true, vertices, 0, batchCount, 0) ; 
			else
				renderer.triListToListC(true, vertices, batchCount); 
			return result;
		}

		/// <summary>
		/// Builds a flat roof strip for a closed polyline by walking the upper vertices from both
		/// ends of _cbuffer toward the middle. It then reports the shape back as a plain arc
		/// through _isarc and _shp_type.
		/// </summary>
		protected internal void drawPolyLineRoof( int _cbuf_siz, ref DRAROVEL_Renderer3DColorVertex[] _pardata, ref DRAROVEL_Renderer3DColorVertex[] _cbuffer, uint _ar_color, ref bool _isarc, ref DRAROVEL_ShapeType _shp_type, object _shp )
		{
			DRAROVEL_Renderer3DAbstract renderer;
			renderer = this;

			int count;
			int back;
			int middle;
			int front;
			float prevFront;
			float prevBack;
			float curFront;
			float curBack;
			bool first;
			DRAROVEL_Renderer3DColorVertex[] vertices=null;
			int size = (int)LorlaRel.RTL.__Global.TruncS( _cbuf_siz / 2.0) ;
			System.Array.Resize(ref vertices, size);
			// In lowest-basement mode on or above a DEM, the lower vertices are set to
			// ShadowOffset and their upper partners are shifted with them before the roof is
			// built.
			if ( BasementType == DRAROVEL_3DBasementType.Lowest )
			{
				if ( ( GroundType == DRAROVEL_3DGroundType.OnDem || GroundType == DRAROVEL_3DGroundType.AboveDem ) )
					renderer.adjustBasement( 1,  ref vertices,  ref _cbuffer, 0, _cbuf_siz, ShadowOffset, ShadowScale);
			}
			// front starts at the upper vertex of the second pair and back at the upper vertex of
			// the last pair. Each step moves both by one pair in opposite directions until front
			// passes the middle. For _cbuf_siz 12 this takes entries 3, 11, 5 and 9, which gives
			// two strip triangles.
			front = 3;
			back = _cbuf_siz - 1;
			middle = (int)LorlaRel.RTL.__Global.TruncS( _cbuf_siz / 2.0) ;
			count = 0;
			first = true;
			// These are wall heights (upper Z minus lower Z) on each side, used as the per-vertex
			// values stored alongside the roof triangles.
			prevFront = _cbuffer[front].P.Z - _cbuffer[front - 1].P.Z;
			prevBack = _cbuffer[back].P.Z - _cbuffer[back - 1].P.Z;
			for(;;)
			{
				if ( front > middle ) break;
				vertices[count].P.X = _cbuffer[front].P.X;
				vertices[count].P.Y = _cbuffer[front].P.Y;
				vertices[count].P.Z = _cbuffer[front].P.Z;
				vertices[count].Color = _ar_color;
				++count;
				vertices[count].P.X = _cbuffer[back].P.X;
				vertices[count].P.Y = _cbuffer[back].P.Y;
				vertices[count].P.Z = _cbuffer[back].P.Z;
				vertices[count].Color = _ar_color;
				++count;
				curFront = _cbuffer[front].P.Z - _cbuffer[front - 1].P.Z;
				curBack = _cbuffer[back].P.Z - _cbuffer[back - 1].P.Z;
				// From the second step on, each new pair of strip vertices forms two triangles
				// with the previous pair, so two triples of heights are stored to match them.
				if ( !first )
				{
					if ( arBmp )
					{
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterT,  ref arVectPolyRoofT, prevFront, prevBack, curFront); 
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterT,  ref arVectPolyRoofT, prevBack, curFront, curBack); 
					}
					else
					{
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterC,  ref arVectPolyRoofC, prevFront, prevBack, curFront); 
						renderer.addToVectPolyRoof(  ref arVectPolyRoofCounterC,  ref arVectPolyRoofC, prevBack, curFront, curBack); 
					}
					prevFront = curFront;
					prevBack = curBack;
				}
				first = false;
				back = back - 2;
				front = front + 2;
			}
			// Normals are computed for the whole strip before it is drawn; count - 2 is the number
			// of triangles in a strip of count vertices.
			renderer.setShpN(count, ref vertices); 
			if ( arBmp )
				drawVectorTexture(  _shp, true, vertices, 1,  count, 0) ; 
			else
				renderer.triStripToListC(true, vertices, count - 2); 
			_isarc = false;
			_shp_type = DRAROVEL_ShapeType.Arc;
		}

		/// <summary>
		/// Appends three floats to the last chunk of a chunked array whose chunks each hold 58248
		/// values; _count is the fill of that last chunk. When fewer than six free slots remain, a
		/// new 58248-slot chunk is added and _count restarts at 0. The caller's array reference and
		/// counter are updated through ref.
		/// </summary>
		protected internal void addToVectPolyRoof( ref int _count, ref float[][] _buf, float _m1, float _m2, float _m3 )
		{
			int last;
			float[][] buffers = _buf;
			if (buffers != null)
				last = buffers.Length;
			else
				last = 0;

			last = last - 1;
			if ( _count + 6 < 58248 )
			{
				_buf[last][_count] = _m1;
				_count = _count + 1;
				_buf[last][_count] = _m2;
				_count = _count + 1;
				_buf[last][_count] = _m3;
				_count = _count + 1;
			}
			else
			{
				last = last + 1;
				int newLength;
				newLength = last + 1;
				System.Array.Resize(ref _buf, newLength);
				newLength = 58248;
				System.Array.Resize(ref _buf[last], newLength);
				_count = 0;
				_buf[last][_count] = _m1;
				_count = _count + 1;
				_buf[last][_count] = _m2;
				_count = _count + 1;
				_buf[last][_count] = _m3;
				_count = _count + 1;
			}
		}

		/// <summary>
		/// Appends one triangle to a coloured triangle-list buffer and counts it as one object.
		/// When fewer than six slots remain, saveVTLBufC is called first and the triangle is
		/// written at the NumPoints that the buffer has afterward.
		/// </summary>
		protected internal void addToVTLBufC( bool _part,  ref DRAROVEL_Renderer3DColorTriangleListBuffer _buf, DRAROVEL_Renderer3DColorVertex _ptg1, DRAROVEL_Renderer3DColorVertex _ptg2, DRAROVEL_Renderer3DColorVertex _ptg3 )
		{
			if ( _buf.NumPoints + 6 < 58248 )
			{
				_buf.TriLst[_buf.NumPoints] = _ptg1;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.TriLst[_buf.NumPoints] = _ptg2;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.TriLst[_buf.NumPoints] = _ptg3;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.NumObjects = _buf.NumObjects + 1;
			}
			else
			{
				DRAROVEL_Renderer3DColorVertex v1 = _ptg1;
				DRAROVEL_Renderer3DColorVertex v2 = _ptg2;
				DRAROVEL_Renderer3DColorVertex v3 = _ptg3;
				saveVTLBufC(_part,  ref _buf); 
				_buf.TriLst[_buf.NumPoints] = v1;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.TriLst[_buf.NumPoints] = v2;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.TriLst[_buf.NumPoints] = v3;
				_buf.NumPoints = _buf.NumPoints + 1;
				_buf.NumObjects = _buf.NumObjects + 1;
			}
		}

		/// <summary>
		/// Appends one segment to the shared line buffer wPLBuf as two points and one object. In
		/// renderer mode 4, texture coordinates are derived from each vertex's colour on local
		/// copies, so the caller's vertices stay unchanged.
		/// </summary>
		protected internal void addToWPLBuf( DRAROVEL_Renderer3DColorVertex _ptg1, DRAROVEL_Renderer3DColorVertex _ptg2 )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			DRAROVEL_Renderer3DColorVertex v1 = _ptg1;
			DRAROVEL_Renderer3DColorVertex v2 = _ptg2;
			if ( renderer3D == 4 )
			{
				renderer.colorToTexture(_ptg1.Color, 
							 /* InOut */ ref  v1.Tu, 
							 /* InOut */ ref  v1.Tv); 
				renderer.colorToTexture(_ptg2.Color, 
							 /* InOut */ ref  v2.Tu, 
							 /* InOut */ ref  v2.Tv); 
			}
			// The else branch flushes the full buffer into a line tile, which resets the counters,
			// and then writes the segment at the start.
			if ( wPLBuf.NumPoints + 2 < 58248 )
			{
				ref DRAROVEL_Renderer3DColorVertex slot1 = ref wPLBuf.PntLst[wPLBuf.NumPoints];
				slot1 = v1;
				wPLBuf.NumPoints = wPLBuf.NumPoints + 1;
				ref DRAROVEL_Renderer3DColorVertex slot2 = ref wPLBuf.PntLst[wPLBuf.NumPoints];
				slot2 = v2;
				wPLBuf.NumPoints = wPLBuf.NumPoints + 1;
				wPLBuf.NumObjects = wPLBuf.NumObjects + 1;
			}
			else
			{
				renderer.saveWPLBuf(); 
				ref DRAROVEL_Renderer3DColorVertex slot1 = ref wPLBuf.PntLst[wPLBuf.NumPoints];
				slot1 = v1;
				wPLBuf.NumPoints = wPLBuf.NumPoints + 1;
				ref DRAROVEL_Renderer3DColorVertex slot2 = ref wPLBuf.PntLst[wPLBuf.NumPoints];
				slot2 = v2;
				wPLBuf.NumPoints = wPLBuf.NumPoints + 1;
				wPLBuf.NumObjects = wPLBuf.NumObjects + 1;
			}
		}

		/// <summary>
		/// Turns the queued segments into a new line mesh tile and empties wPLBuf. An empty buffer
		/// returns 0 without creating a tile. A non-zero result from addLineMeshTile throws, with
		/// the out-of-memory code reported as such, and in that case the buffer is not reset.
		/// </summary>
		protected internal int saveWPLBuf(  )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int result;
			if ( wPLBuf.NumObjects == 0 )
			{
				result = 0;
				return result;
			}
			result = renderer.addLineMeshTile(wPLBuf.NumObjects); 
			if ( result != 0 )
			{
				if ( result == (int)-2147024882L )
				{
				    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 8);
				}
				else
				{
				    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveWPLBuf", 8);
				}
			}
			wPLBuf.NumPoints = 0;
			wPLBuf.NumObjects = 0;
			result = 0;
			return result;
		}

		/// <summary>
		/// Point version of saveWPLBuf. Only NumObjects is reset, because the point buffer is
		/// indexed by object count.
		/// </summary>
		protected internal int saveWPBuf(  )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			int result;
			if ( wPBuf.NumObjects == 0 )
			{
				result = 0;
				return result;
			}
			result = renderer.addPointMeshTile(wPBuf.NumObjects); 
			if ( result != 0 )
			{
				if ( result == (int)-2147024882L )
				{
				    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "Out of memory", 9);
				}
				else
				{
				    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_3D_FAIL), "saveWPBuf", 9);
				}
			}
			wPBuf.NumObjects = 0;
			result = 0;
			return result;
		}

		/// <summary>
		/// Queues one point in wPBuf, with a colour-to-texture conversion in renderer mode 4. When
		/// all 58248 slots are used, the buffer is flushed to a point tile first.
		/// </summary>
		protected internal void addToWPBuf( DRAROVEL_Renderer3DColorVertex _ptg1 )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			DRAROVEL_Renderer3DColorVertex vertex = _ptg1;
			if ( renderer3D == 4 )
			{
				renderer.colorToTexture(_ptg1.Color, 
							 /* InOut */ ref  vertex.Tu, 
							 /* InOut */ ref  vertex.Tv); 
			}
			if ( wPBuf.NumObjects < 58248 )
			{
				ref DRAROVEL_Renderer3DColorVertex slot = ref wPBuf.PntLst[wPBuf.NumObjects];
				slot = vertex;
				wPBuf.NumObjects = wPBuf.NumObjects + 1;
			}
			else
			{
				renderer.saveWPBuf(); 
				ref DRAROVEL_Renderer3DColorVertex slot = ref wPBuf.PntLst[wPBuf.NumObjects];
				slot = vertex;
				wPBuf.NumObjects = wPBuf.NumObjects + 1;
			}
		}

		/// <summary>
		/// Grows meshLineTiles and transpInfo.LT by one entry each, so the two stay the same length
		/// with matching indexes. The new tile stores the layer transparency scaled from percent to
		/// 0-255 (40 becomes 102) and a copy of the first _lin * 2 points of wPLBuf. It is
		/// registered as a line tile and the method returns 0.
		/// </summary>
		protected internal int addLineMeshTile( int _lin )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			meshLineTilesCounter++;
			System.Array.Resize(ref meshLineTiles, meshLineTilesCounter) ;
			int tileIndex;
			tileIndex = meshLineTilesCounter - 1;
			System.Array.Resize(ref transpInfo.LT, meshLineTilesCounter) ;
			transpInfo.LT[tileIndex] = (UInt32)LorlaRel.RTL.__Global.TruncS( currentVL.Transparency / 100.0 * 255);
			int count;
			count = _lin * 2;
			meshLineTiles[tileIndex].Count = count;
			System.Array.Resize(ref meshLineTiles[tileIndex].Buffer, count) ;
			System.Array.Copy(wPLBuf.PntLst,0,meshLineTiles[tileIndex].Buffer, 0,count) ;
			renderer.addVectorTilesInfo(DRAROVEL_Renderer3DVectorTileContent.TileMeshLines, tileIndex); 
			int result = 0;
			return result;
		}

		/// <summary>
		/// Same as addLineMeshTile for points: one tile and one transpInfo.PT entry per flush,
		/// holding a copy of the first _num points of wPBuf.
		/// </summary>
		protected internal int addPointMeshTile( int _num )
		{
			DRAROVEL_Renderer3DAbstract renderer; 
			renderer = this;

			meshPointTilesCounter++;
			System.Array.Resize(ref meshPointTiles, meshPointTilesCounter) ;
			int tileIndex;
			tileIndex = meshPointTilesCounter - 1;
			System.Array.Resize(ref transpInfo.PT, meshPointTilesCounter) ;
			transpInfo.PT[tileIndex] = (UInt32)LorlaRel.RTL.__Global.TruncS( currentVL.Transparency / 100.0 * 255);
			int count;
			count = _num;
			meshPointTiles[tileIndex].Count = count;
			System.Array.Resize(ref meshPointTiles[tileIndex].Buffer, count) ;
			System.Array.Copy(wPBuf.PntLst,0,meshPointTiles[tileIndex].Buffer, 0,count) ;
			renderer.addVectorTilesInfo(DRAROVEL_Renderer3DVectorTileContent.TilePoints, tileIndex); 
			int result = 0;
			return result;
		}

	}
}
