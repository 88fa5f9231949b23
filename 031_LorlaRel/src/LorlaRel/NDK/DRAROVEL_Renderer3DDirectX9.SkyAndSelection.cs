/*
 * Supports the DirectX 9 renderer with DEM height conversion, DEM shadow toggling, a textured sky
 * box with a sun quad, recentring the camera on the screen centre, grouping mesh triangles into
 * texture subsets, recolouring selected shapes and caching a vector layer. prepareSkyVertices
 * fills _ctx.linelist, and drawSun later draws that list's entries 18 to 21 as a two-triangle
 * strip. getViewCenterPoint writes the unprojected near point into xF5 and returns a hit point,
 * and centerView reads both to place the eye. findSelectionRange finds a shape's vertex range and
 * colour, and each mark* method then writes that colour over the range.
 */
using System;
using System.Drawing;
using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using LorlaRel.RTL;
using LorlaRel.RTL.SharpDX;

namespace LorlaRel.NDK
{
	/// <summary>
	/// DirectX 9 rendering context.
	/// </summary>
	public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
	{
		/// <summary>
		/// Converts each raw height in arGrid_w into a render height in arGrid_r. Every cell is
		/// projected at the centre of the layer extent, and only the resulting Z is kept. Cells
		/// holding -99999 are skipped and keep whatever arGrid_r already held.
		/// </summary>
		internal void projectDemFrame( DRAROVEL_LayerPixel _layer, int _index )
		{
			int i, j ;
			 double z ;
			DRAROVEL_Point3D ptg, center ;

			center = __Global.GisPoint3D( 0.5 * ( _layer.Extent.XMin + _layer.Extent.XMax ), 0.5 * ( _layer.Extent.YMin + _layer.Extent.YMax ), 0 ) ;

			for ( i = 0; i <= demFrameSize - 1; i++ )
			{
				for ( j = 0; j <= demFrameSize - 1; j++ )
				{
					if ( arGrid_w[i][j] != -99999 )
					{
						z = arGrid_w[i][j] ;

						// The X and Y of the extent centre are reused for every cell, so
						// projection can change only the height. Any projected X and Y are
						// discarded.
						ptg = center ;
						ptg.Z = z ;
						_layer.Project3D_Ref( ref ptg ) ;
						z = ptg.Z ;

						// Example: a projected z of 120 with ScaleZ 2 and FalseZ 10 gives 2 * 120
						// + 10 = 250.
						z = z * _layer.Params.ScaleZ + _layer.Params.FalseZ ;

						 arGrid_r[i][j] = ( float )( z ) ;
					}
				}
			}
		}
		/// <summary>
		/// Turning shadows on restores each DEM's GridShadow from its stored Shd flag. Turning them
		/// off clears GridShadow only while lightSwitch is set; otherwise the flags are left as
		/// they are.
		/// </summary>
		internal void switchDemShadows( bool _on )
		{
			int i ;

			if ( noDem )
				return ;

			for ( i = 0; i <= curDemSize - 1; i++ )
			{
				if ( _on )
				{
					curDem[i].Lx.Params.Pixel.GridShadow = curDem[i].Shd ;
				}
				else
					if ( lightSwitch )
				{
					curDem[i].Lx.Params.Pixel.GridShadow = false ;
				}
			}
		}
		/// <summary>
		/// Builds the vector from the three components; _ctx is not read.
		/// </summary>
		internal static Vector3 makeVector( ref s2g _ctx, float _x, float _y, float _z )
		{
			Vector3 v ;
			v.X = _x ;
			v.Y = _y ;
			v.Z = _z ;
			return v ;
		}
		/// <summary>
		/// Vertices 0 to 9 run around the four sides of a cube of half-size r about the sky centre,
		/// ending where they started. Their u steps by about a quarter and their v stays in the
		/// middle band (0.334 to 0.665). Vertices 10 to 13 and 14 to 17 are the faces at z = +r and
		/// z = -r, taking the upper and lower v bands.
		/// </summary>
		internal static void prepareSkyVertices( ref s2g _ctx )
		{
			_ctx.linelist[0] = makeTextureVertex( ref _ctx, -1, 1, -1, 0.001, 0.665 ) ;
			_ctx.linelist[1] = makeTextureVertex( ref _ctx, -1, 1, 1, 0.001, 0.334 ) ;
			_ctx.linelist[2] = makeTextureVertex( ref _ctx, -1, -1, -1, 0.251, 0.665 ) ;
			_ctx.linelist[3] = makeTextureVertex( ref _ctx, -1, -1, 1, 0.251, 0.334 ) ;
			_ctx.linelist[4] = makeTextureVertex( ref _ctx, 1, -1, -1, 0.499, 0.665 ) ;
			_ctx.linelist[5] = makeTextureVertex( ref _ctx, 1, -1, 1, 0.499, 0.334 ) ;
			_ctx.linelist[6] = makeTextureVertex( ref _ctx, 1, 1, -1, 0.749, 0.665 ) ;
			_ctx.linelist[7] = makeTextureVertex( ref _ctx, 1, 1, 1, 0.749, 0.334 ) ;
			_ctx.linelist[8] = makeTextureVertex( ref _ctx, -1, 1, -1, 0.999, 0.665 ) ;
			_ctx.linelist[9] = makeTextureVertex( ref _ctx, -1, 1, 1, 0.999, 0.334 ) ;
			_ctx.linelist[10] = makeTextureVertex( ref _ctx, -1, 1, 1, 0.251, 0.001 ) ;
			_ctx.linelist[11] = makeTextureVertex( ref _ctx, -1, -1, 1, 0.251, 0.334 ) ;
			_ctx.linelist[12] = makeTextureVertex( ref _ctx, 1, 1, 1, 0.499, 0.001 ) ;
			_ctx.linelist[13] = makeTextureVertex( ref _ctx, 1, -1, 1, 0.499, 0.334 ) ;
			_ctx.linelist[14] = makeTextureVertex( ref _ctx, -1, 1, -1, 0.251, 0.999 ) ;
			_ctx.linelist[15] = makeTextureVertex( ref _ctx, -1, -1, -1, 0.251, 0.665 ) ;
			_ctx.linelist[16] = makeTextureVertex( ref _ctx, 1, 1, -1, 0.499, 0.999 ) ;
			_ctx.linelist[17] = makeTextureVertex( ref _ctx, 1, -1, -1, 0.499, 0.665 ) ;
			// These four first get sky-relative positions like the rest, but the assignments below
			// overwrite them.
			_ctx.linelist[18] = makeTextureVertex( ref _ctx, -0.1, -1, 0.1, 0.001, 0.999 ) ;
			_ctx.linelist[19] = makeTextureVertex( ref _ctx, -0.1, -1, 0.3, 0.001, 0.001 ) ;
			_ctx.linelist[20] = makeTextureVertex( ref _ctx, 0.1, -1, 0.1, 0.999, 0.999 ) ;
			_ctx.linelist[21] = makeTextureVertex( ref _ctx, 0.1, -1, 0.3, 0.999, 0.001 ) ;

			// Positions of 18 to 21 are absolute ±100 at z = 0, neither scaled by r nor offset by
			// the centre. drawSun places them with its own world transform and draws them as a
			// strip starting at index 18.
			_ctx.linelist[18].P = makeVector( ref _ctx, -100, 100, 0 ) ;
			_ctx.linelist[19].P = makeVector( ref _ctx, -100, -100, 0 ) ;
			_ctx.linelist[20].P = makeVector( ref _ctx, 100, 100, 0 ) ;
			_ctx.linelist[21].P = makeVector( ref _ctx, 100, -100, 0 ) ;
		}
		/// <summary>
		/// Scales the unit-cube coordinates by _ctx.r and shifts them by (_ctx.x, _ctx.y, _ctx.z).
		/// Example: with r = 50 and x = 10, an input x of -1 gives -40. Every vertex gets colour
		/// uint.MaxValue (all channels full) and normal (0, 1, 0).
		/// </summary>
		internal static DRAROVEL_Renderer3DTextureVertex makeTextureVertex( ref s2g _ctx, double _x, double _y, double _z, double _tu, double _tv )
		{
			DRAROVEL_Renderer3DTextureVertex vertex ;

			vertex.P = makeVector( ref _ctx,
					   ( float )( _ctx.r * _x + _ctx.x ),
					   ( float )( _ctx.r * _y + _ctx.y ),
					   ( float )( _ctx.r * _z + _ctx.z )
					 ) ;
			vertex.Color = uint.MaxValue ;
			vertex.N = makeVector( ref _ctx, 0, 1, 0 ) ;
			vertex.Tu = ( float )_tu ;
			vertex.Tv = ( float )_tv ;

			return vertex;
		}
		internal static void drawSun( ref s2g _ctx )
		{
			Matrix world, result, rotation, rotX, rotZ, rotTrans, translation, scaling ;
			Viewport viewport ;

			// Without the OF2 texture nothing is drawn and no render state is changed.
			if ( _ctx.en.OF2 == null )
				return ;

			// Standard source-alpha blending, so the sun texture's alpha controls its coverage
			// over the sky.
			_ctx.en.NFd.SetRenderState( RenderState.AlphaBlendEnable, 1 ) ;
			_ctx.en.NFd.SetRenderState( RenderState.SourceBlend, ( int )Blend.SourceAlpha ) ;
			_ctx.en.NFd.SetRenderState( RenderState.DestinationBlend, ( int )Blend.InverseSourceAlpha ) ;
			_ctx.en.NFd.SetTextureStageState( 0, TextureStage.AlphaArg1, ( int )TextureArgument.Texture ) ;
			_ctx.en.NFd.SetSamplerState( 0, SamplerState.MagFilter, ( int )TextureFilter.None ) ;
			_ctx.en.NFd.SetTexture( 0, _ctx.en.OF2 ) ;

			IDirect3DDevice9Extender.GetViewport( _ctx.en.NFd, out viewport ) ;
			// The current world transform is saved here so that it can be restored after the draw.
			IDirect3DDevice9Extender.GetTransform( _ctx.en.NFd, TransformState.World, out world ) ;

			__Global.iDy( out rotX, ( float )( LorlaRel.RTL.__Global.DegToRad( -_ctx.en.spinX ) ) ) ;
			__Global.FDd( out rotZ, ( float )( LorlaRel.RTL.__Global.DegToRad( -_ctx.en.spinZ ) ) ) ;

			// Places the sun on a sphere of radius r about the sky centre. With both sunPosition
			// angles zero, cos gives 1 and sin gives 0, so the sun sits at (x, y - r, z).
			double cosX = LorlaRel.RTL.__Global.Cos( _ctx.en.sunPosition.X ) ;
			double cosY = LorlaRel.RTL.__Global.Cos( _ctx.en.sunPosition.Y ) ;
			double sinX = LorlaRel.RTL.__Global.Sin( _ctx.en.sunPosition.X ) ;
			double sinY = LorlaRel.RTL.__Global.Sin( _ctx.en.sunPosition.Y ) ;
			Vector3 sunPos = makeVector( ref _ctx,
							  ( float )( _ctx.x + _ctx.r * cosX * sinY ),
							  ( float )( _ctx.y - _ctx.r * cosY ),
							  ( float )( _ctx.z + _ctx.r * sinX )
							) ;
			__Global.ADO( out translation, sunPos.X, sunPos.Y, sunPos.Z ) ;

			// The matrices are chained through eD7 in the order scaling, rotation (rotX then
			// rotZ), translation, and finally the saved world transform.
			__Global.iD3( out scaling, 1, 1, 1 ) ;
			__Global.eD7( out rotation, rotX, rotZ ) ;
			__Global.eD7( out rotTrans, rotation, translation ) ;
			__Global.eD7( out result, scaling, rotTrans ) ;
			__Global.eD7( out result, result, world ) ;

			_ctx.en.NFd.SetTransform( TransformState.World, result ) ;

			// Draws two triangles starting at vertex 18, the quad that prepareSkyVertices set up.
			IDirect3DDevice9Extender.DrawPrimitive( _ctx.en.NFd, PrimitiveType.TriangleStrip, 18, 2 ) ;

			_ctx.en.NFd.SetTransform( TransformState.World, world ) ;

			_ctx.en.blendOff() ;
		}
		/// <summary>
		/// Unprojects the screen centre at depths 0 and 10 and passes that segment, with the
		/// horizontal plane z = zEyeTo (normal 0, 0, 1), to MDH. Its result is returned as the
		/// point. The near point is also stored in xF5 as a side effect.
		/// </summary>
		internal static DRAROVEL_Point3D getEyePlaneCenter( ref Q2q _ctx )
		{
			RawVector3 scrNear, scrFar, worldNear, dir, lineEnd, hit, planePt, planeNormal ;
			Plane plane ;
			Viewport viewport ;

			IDirect3DDevice9Extender.GetViewport( _ctx.eo.NFd, out viewport ) ;

			scrNear.X = ( float )( viewport.Width / 2d ) ;
			scrFar.X = scrNear.X ;

			scrNear.Y = ( float )( viewport.Height / 2d ) ;
			scrFar.Y = scrNear.Y ;

			scrNear.Z = 0.0f ;
			scrFar.Z = 10 ;

			__Global.KD2( out worldNear, scrNear, viewport, _ctx.eo.DFB, _ctx.eo.UFM, _ctx.eo.zFx ) ;
			_ctx.eo.xF5 = worldNear ;
			__Global.KD2( out dir, scrFar, viewport, _ctx.eo.DFB, _ctx.eo.UFM, _ctx.eo.zFx ) ;

			dir.X = dir.X - worldNear.X ;
			dir.Y = dir.Y - worldNear.Y ;
			dir.Z = dir.Z - worldNear.Z ;

			// Since dir is far minus near, lineEnd is simply the unprojected far point again.
			lineEnd.X = worldNear.X + dir.X ;
			lineEnd.Y = worldNear.Y + dir.Y ;
			lineEnd.Z = worldNear.Z + dir.Z ;

			planePt.X = 0 ;
			planePt.Y = 0 ;
			planePt.Z = ( float )_ctx.eo.zEyeTo ;

			planeNormal.X = 0 ;
			planeNormal.Y = 0 ;
			planeNormal.Z = 1 ;

			__Global.ADi( out plane, planePt, planeNormal ) ;

			__Global.MDH( out hit, plane, worldNear, lineEnd ) ;

			DRAROVEL_Point3D pt = default( DRAROVEL_Point3D ) ;
			pt.X = hit.X ;
			pt.Y = hit.Y ;
			pt.Z = hit.Z ;
			DRAROVEL_Point3D res = pt;
			return res ;
		}
		/// <summary>
		/// Works like getEyePlaneCenter, but it unprojects the far point at depth 1 and uses a
		/// vertical plane through the origin. The plane's normal is rotated about Z by spinZ; for
		/// example, spinZ = 0 gives normal (0, 1, 0), the plane y = 0.
		/// </summary>
		internal static DRAROVEL_Point3D getViewCenterPoint( ref Q2q _ctx )
		{
			RawVector3 scrNear, scrFar, worldNear, dir, lineEnd, planePt, planeNormal, hit ;
			Plane plane ;
			Viewport viewport ;

			IDirect3DDevice9Extender.GetViewport( _ctx.eo.NFd, out viewport ) ;

			scrNear.X = ( float )( viewport.Width / 2d ) ;
			scrFar.X = scrNear.X ;

			scrNear.Y = ( float )( viewport.Height / 2d ) ;
			scrFar.Y = scrNear.Y ;

			scrNear.Z = 0.0f ;
			scrFar.Z = 1.0f ;

			__Global.KD2( out worldNear, scrNear, viewport, _ctx.eo.DFB, _ctx.eo.UFM, _ctx.eo.zFx ) ;
			// centerView relies on this write: it measures dRadius from xF5, so this call must
			// come before that computation.
			_ctx.eo.xF5 = worldNear ;
			__Global.KD2( out dir, scrFar, viewport, _ctx.eo.DFB, _ctx.eo.UFM, _ctx.eo.zFx ) ;

			dir.X = dir.X - worldNear.X ;
			dir.Y = dir.Y - worldNear.Y ;
			dir.Z = dir.Z - worldNear.Z ;

			lineEnd.X = worldNear.X + dir.X ;
			lineEnd.Y = worldNear.Y + dir.Y ;
			lineEnd.Z = worldNear.Z + dir.Z ;

			planePt.X = 0 ;
			planePt.Y = 0 ;
			planePt.Z = 0 ;

			planeNormal.X = ( float )( Math.Sin( LorlaRel.RTL.__Global.DegToRad( _ctx.eo.spinZ ) ) ) ;
			planeNormal.Y = ( float )( Math.Cos( LorlaRel.RTL.__Global.DegToRad( _ctx.eo.spinZ ) ) ) ;
			planeNormal.Z = 0 ;

			__Global.ADi( out plane, planePt, planeNormal ) ;

			__Global.MDH( out hit, plane, worldNear, lineEnd ) ;

			DRAROVEL_Point3D np = default( DRAROVEL_Point3D ) ;
			np.X = hit.X ;
			np.Y = hit.Y ;
			np.Z = hit.Z ;
			DRAROVEL_Point3D res = np;
			return res ;
		}
		/// <summary>
		/// Moves the view so that the point under the screen centre becomes the origin, then sets
		/// the eye distance and reference height to match and repaints. zoff turns zLevel into
		/// scene units; zUnit and zScaleFactor must be non-zero.
		/// </summary>
		internal static void centerView( ref Q2q _ctx )
		{
			_ctx.zoff = _ctx.eo.zScaleFactor * _ctx.eo.zLevel / _ctx.eo.zUnit ;

			_ctx.ptt = getViewCenterPoint( ref _ctx ) ;

			// Offsets are the negated hit X and Y, so the hit point moves to X = 0, Y = 0.
			_ctx.eo.dTurn = -_ctx.ptt.X ;
			_ctx.eo.dFly = -_ctx.ptt.Y ;

			// Distance from the stored near point to the hit point, plus 1. Example: xF5 = (3, 4,
			// 0) with hit (0, 0, 0) gives sqrt(9 + 16 + 0) + 1 = 6.
			_ctx.eo.dRadius = Math.Sqrt( LorlaRel.RTL.__Global.Sqr( _ctx.eo.xF5.X + _ctx.eo.dTurn ) +
					   LorlaRel.RTL.__Global.Sqr( _ctx.eo.xF5.Y + _ctx.eo.dFly ) +
					   LorlaRel.RTL.__Global.Sqr( _ctx.eo.xF5.Z - _ctx.ptt.Z ) ) + 1 ;

			_ctx.eo.referencePointMode = DRAROVEL_Viewer3DReferenceMode.Zero ;
			// (ptt.Z + zoff) * zUnit / zScaleFactor works out to ptt.Z * zUnit / zScaleFactor +
			// zLevel, the hit height in reference units.
			_ctx.eo.SetReferencePointOffset( ( _ctx.ptt.Z + _ctx.zoff ) * _ctx.eo.zUnit / _ctx.eo.zScaleFactor ) ;

			_ctx.eo.setReferencePoint( _ctx.eo.referencePointMode, _ctx.eo.referencePointOffset ) ;

			// The eye sits dRadius above the origin, nudged 0.01 along Y, and looks at the origin.
			_ctx.eo.basicEyeAt = __Global.ADU( 0.0f, 0.01f, ( float )( _ctx.eo.dRadius ) ) ;
			_ctx.eo.basicEyeTo = __Global.ADU( 0.0f, 0.0f, 0 ) ;

			_ctx.eo.Repaint() ;
		}
		/// <summary>
		/// Assigns the triangle at vTLBuf*.NumObjects to a mesh subset. A new subset starts only
		/// when the current texture TFb differs from the texture last seen for that set; otherwise
		/// the last subset number is reused. Both sets share curMeshSubset, so subset numbers never
		/// repeat across them.
		/// </summary>
		internal static void updateTextureSubset( ref B2n _ctx )
		{
			int size ;

			if ( _ctx._part )
			{
				if ( _ctx.ep.XFY != _ctx.ep.TFb )
				{
					_ctx.ep.curMeshSubset = _ctx.ep.curMeshSubset + 1 ;
					size = _ctx.ep.meshVectTilesCounterTR + 1 ;
					// The outer array grows to hold the current tile counter, and that tile's row
					// grows to curMeshSubset + 1, so the new entry is the last slot.
					Array.Resize( ref _ctx.ep.UFn, size ) ;
					size = _ctx.ep.curMeshSubset + 1 ;
					Array.Resize( ref _ctx.ep.UFn[_ctx.ep.meshVectTilesCounterTR], size ) ;

					_ctx.ep.UFn[_ctx.ep.meshVectTilesCounterTR][_ctx.ep.curMeshSubset].Subset = _ctx.ep.curMeshSubset ;
					_ctx.ep.UFn[_ctx.ep.meshVectTilesCounterTR][_ctx.ep.curMeshSubset].TexDX = _ctx.ep.TFb ;
					_ctx.ep.XFY = _ctx.ep.TFb ;
					_ctx.ep.vTLBufTR.Subset[_ctx.ep.vTLBufTR.NumObjects] = _ctx.ep.curMeshSubset ;
					_ctx.ep.lastMeshSubsetR = _ctx.ep.curMeshSubset ;
				}
				else
				{
					_ctx.ep.vTLBufTR.Subset[_ctx.ep.vTLBufTR.NumObjects] = _ctx.ep.lastMeshSubsetR ;
				}
			}
			else
			{
				if ( _ctx.ep.MFv != _ctx.ep.TFb )
				{
					_ctx.ep.curMeshSubset = _ctx.ep.curMeshSubset + 1 ;
					size = _ctx.ep.meshVectTilesCounterTW + 1 ;
					Array.Resize( ref _ctx.ep.vFX, size ) ;
					size = _ctx.ep.curMeshSubset + 1 ;
					Array.Resize( ref _ctx.ep.vFX[_ctx.ep.meshVectTilesCounterTW], size ) ;

					_ctx.ep.vFX[_ctx.ep.meshVectTilesCounterTW][_ctx.ep.curMeshSubset].Subset = _ctx.ep.curMeshSubset ;
					_ctx.ep.vFX[_ctx.ep.meshVectTilesCounterTW][_ctx.ep.curMeshSubset].TexDX = _ctx.ep.TFb ;
					_ctx.ep.MFv = _ctx.ep.TFb ;
					_ctx.ep.vTLBufTW.Subset[_ctx.ep.vTLBufTW.NumObjects] = _ctx.ep.curMeshSubset ;
					_ctx.ep.lastMeshSubsetW = _ctx.ep.curMeshSubset ;
				}
				else
				{
					_ctx.ep.vTLBufTW.Subset[_ctx.ep.vTLBufTW.NumObjects] = _ctx.ep.lastMeshSubsetW ;
				}
			}
		}
		/// <summary>
		/// Applies only when _mode is set. Alpha comes from SelectionTransparency as a percentage
		/// of 255, truncated; for example, 50 gives 127.5, which becomes 127.
		/// </summary>
		internal static void setSelectionColor( ref p2T _ctx )
		{
			if ( _ctx._mode )
			{
				_ctx.r = _ctx._color.R ;
				_ctx.g = _ctx._color.G ;
				_ctx.b = _ctx._color.B ;
				_ctx.mark_color = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( ( byte )( LorlaRel.RTL.__Global.TruncS( ( _ctx.eq.oGIS.SelectionTransparency ) / 100.0 * 255 ) ), _ctx.b, _ctx.g, _ctx.r ) ;
			}
		}
		/// <summary>
		/// Finds the vertex range [_start, _end) of shape _shpid, narrowed to one part unless _part
		/// is -1, and sets mark_color and the Selected flag from the first matching entry. It
		/// returns false with _start = -1 and _end untouched when nothing matches, including when
		/// ShpInfo is null.
		/// </summary>
		internal static bool findSelectionRange( ref p2T _ctx, ref int _start, ref int _end, DRAROVEL_Object[] _objects )
		{
			int idx ;
			DRAROVEL_Color clr ;
			bool res = false ;
			_start = -1 ;

			for ( idx = 0; idx <= ( _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo?.Length ?? 0 ) - 1; idx++ )
			{
				if ( _ctx._part != -1 )
				{
					if ( _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Uid == _ctx._shpid &&
						 _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Part == _ctx._part
					   )
					{
						_start = _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Offset ;
						clr = _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Color ;
						// Only buffer types 9 and 10 take alpha from the entry; others keep the
						// alpha already in _ctx.a.
						if ( ( _ctx.bt == 9 ) || ( _ctx.bt == 10 ) )
						{
							_ctx.a = clr.A ;
						}
						_ctx.r = clr.R ;
						_ctx.g = clr.G ;
						_ctx.b = clr.B ;
						_ctx.mark_color = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( _ctx.a, _ctx.b, _ctx.g, _ctx.r ) ;
						if ( _ctx._mode )
						{
							_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Selected = true ;
						}
						else
						{
							_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Selected = false ;
						}
						break ;
					}
				}
				else
				{
					if ( _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Uid == _ctx._shpid )
					{
						_start = _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Offset ;
						clr = _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Color ;
						if ( ( _ctx.bt == 9 ) || ( _ctx.bt == 10 ) )
						{
							_ctx.a = clr.A ;
						}
						_ctx.r = clr.R ;
						_ctx.g = clr.G ;
						_ctx.b = clr.B ;
						_ctx.mark_color = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( _ctx.a, _ctx.b, _ctx.g, _ctx.r ) ;
						if ( _ctx._mode )
						{
							_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Selected = true ;
						}
						else
						{
							_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Selected = false ;
						}
						break ;
					}
				}
			}

			if ( _start == -1 )
				return res ;

			// Walks forward from the first match while entries still match. It stops on the first
			// non-matching entry or on the last entry, and _end takes that entry's Offset.
			// Example: with offsets [0, 12, 30] and only entry 1 matching, the range is 12 to 29.
			for ( ; ; )
			{
				if ( _ctx._part != -1 )
				{
					if ( _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Uid != _ctx._shpid ||
						 _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Part != _ctx._part
					   )
					{
						break ;
					}
				}
				else
				{
					if ( _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Uid != _ctx._shpid )
					{
						break ;
					}
				}

				if ( idx < _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo.Length - 1 )
				{
					idx++;
				}
				else
				{
					break ;
				}
			}
			_end = _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[idx].Offset ;

			if ( _objects != null )
			{
				// When the match is the last entry, no later offset exists and _end would equal
				// _start, so the end is taken from Qm6() of object i0.
				if ( _start == _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo.Length - 1].Offset )
				{
					_end = ( int )( ( _objects[_ctx.i0] as Internal.m2j ).Qm6() ) ;
				}
			}

			// In select mode the selection colour replaces the entry's own colour; otherwise
			// mark_color stays the colour stored with the entry.
			if ( _ctx._mode )
			{
				setSelectionColor( ref _ctx ) ;
			}
			res = true ;
			return res ;
		}
		internal static void markColorVectorTile( ref p2T _ctx, ref DRAROVEL_Renderer3DVectorTileInfo[] _tiles )
		{
			int i ;
			int start = 0 ;
			int end = 0 ;
			if ( !findSelectionRange( ref _ctx, ref start, ref end, null ) )
				return ;
			// With no objects passed, the last-entry case is closed here by using the tile's
			// vertex Count as the end.
			if ( start == _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo.Length - 1].Offset )
			{
				end = _tiles[_ctx.i0].Count ;
			}

			for ( i = start; i <= end - 1; i++ )
			{
				_tiles[_ctx.i0].Buffer[i].Color = ( uint )( _ctx.mark_color ) ;
			}
		}
		internal static void markTextureVectorTile( ref p2T _ctx, ref DRAROVEL_Renderer3DVectorTileInfo[] _tiles )
		{
			int i ;
			int start = 0 ;
			int end = 0 ;
			if ( !findSelectionRange( ref _ctx, ref start, ref end, null ) )
				return ;
			if ( start == _ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo[_ctx.eq.arBufSelInfo[_ctx.bufposi].ShpInfo.Length - 1].Offset )
			{
				end = _tiles[_ctx.i0].Count ;
			}

			for ( i = start; i <= end - 1; i++ )
			{
				_tiles[_ctx.i0].Buffer[i].Color = ( uint )( _ctx.mark_color ) ;
			}
		}
		/// <summary>
		/// Colours the WmO vertices of object i0 across the found range; the end bound can come
		/// from Qm6.
		/// </summary>
		internal static void markColorTriangles( ref p2T _ctx, ref DRAROVEL_Object[] _objects, ref DRAROVEL_Renderer3DColorTriangleListBuffer _buffer )
		{
			int i ;
			int start = 0 ;
			int end = 0 ;
			if ( !findSelectionRange( ref _ctx, ref start, ref end, _objects ) )
				return ;
			for ( i = start; i <= end - 1; i++ )
			{
				( _objects[_ctx.i0] as Internal.m2j ).WmO[i].Color = ( uint )( _ctx.mark_color ) ;
			}
		}
		/// <summary>
		/// Like markColorTriangles, but writes the colour into the object's qmd vertices.
		/// </summary>
		internal static void markTextureTriangles( ref p2T _ctx, ref DRAROVEL_Object[] _objects, ref DRAROVEL_Renderer3DTextureTriangleListBuffer _buffer )
		{
			int i ;
			int start = 0 ;
			int end = 0 ;
			if ( !findSelectionRange( ref _ctx, ref start, ref end, _objects ) )
				return ;
			for ( i = start; i <= end - 1; i++ )
			{
				( _objects[_ctx.i0] as Internal.m2j ).qmd[i].Color = ( uint )( _ctx.mark_color ) ;
			}
		}
		/// <summary>
		/// Writes to the same qmd array as markTextureTriangles.
		/// </summary>
		internal static void markDemTriangles( ref p2T _ctx, ref DRAROVEL_Object[] _objects, ref DRAROVEL_Renderer3DDemTriangleListBuffer _buffer )
		{
			int i ;
			int start = 0 ;
			int end = 0 ;
			if ( !findSelectionRange( ref _ctx, ref start, ref end, _objects ) )
				return ;
			for ( i = start; i <= end - 1; i++ )
			{
				( _objects[_ctx.i0] as Internal.m2j ).qmd[i].Color = ( uint )( _ctx.mark_color ) ;
			}
		}
		/// <summary>
		/// Caches the current vector layer's shapes over its whole extent through addShapeToCache,
		/// then saves each vertex buffer. On success the shape count goes into curVLlist[j].
		/// </summary>
		internal static void cacheVectorLayer( ref F2Y _ctx )
		{
			__Global.dDL().Reset() ;

			( _ctx.er.oTextureHelper as Internal.U2D ).kmi() ;

			_ctx.er.cutVectExtentL = _ctx.er.currentVL.Extent ;

			_ctx.er.cutVectExtentV = _ctx.er.cutVectExtentL ;

			if ( _ctx.lv.ForEach( _ctx.er.cutVectExtentL, "", null, "", true, _ctx.er.oGIS.ScaleAsFloat, new DRAROVEL_ForEachShapeEvent( _ctx.er.addShapeToCache ) ) )
			{
				_ctx.er.curVLlist[_ctx.j] = _ctx.er.shpNo ;
			}
			else
			{
				// A failed pass that had already cached shapes ends the scene, restores zUnit from
				// old_zu and throws. A failed pass with no shapes falls through and still saves
				// the buffers.
				if ( _ctx.er.shpNo > 0 )
				{
					if ( _ctx.er.currentVL != null && _ctx.er.currentVL.Transparency != 100 )
					// blending off by twice if transparency=100 causes crash
					{
						_ctx.er.blendOff() ;
					}
					_ctx.er.NFd.EndScene() ;
					_ctx.er.zUnit = _ctx.old_zu ;
					throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL ), "partialRender", 1 ) ;
				}
			}

			_ctx.er.addNewPolyRoofRow() ;

			_ctx.er.saveVTLBufC( true, ref _ctx.er.vTLBufCR ) ;
			_ctx.er.saveVTLBufC( false, ref _ctx.er.vTLBufCW ) ;
			_ctx.er.saveVTLBufT( true, ref _ctx.er.vTLBufTR ) ;
			_ctx.er.saveVTLBufT( false, ref _ctx.er.vTLBufTW ) ;
			_ctx.er.saveWPLBuf() ;
			_ctx.er.saveWPBuf() ;
			_ctx.er.saveMPatchBufC() ;
			_ctx.er.saveMPatchBufT() ;
		}
	}
}
