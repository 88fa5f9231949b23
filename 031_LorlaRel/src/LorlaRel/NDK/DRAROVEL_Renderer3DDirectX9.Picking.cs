/*
 * Maps a screen point to a pick ray, searches triangle patches, triangle strips, line tiles, point
 * tiles and two large horizontal squares for the nearest match, and also releases vector tile
 * storage by tile type. The pick methods share one z2c state passed by ref. They read the ray
 * origin xF5, aFh, vPickRayEnd, the tolerance delta and the selection table arBufSelInfo, and
 * write the best match so far into d0, i0, j0 and _ptg, so several calls in a row narrow down one
 * result. Triangles are hit-tested by KDp, while vertices, line samples and points count when
 * IsPointNearRay finds them within delta of the ray. FindPickedShape then resolves bt, i0 and j0
 * through the selection table to a vector shape and part, and SaveLastPick and RestoreLastPick
 * keep an earlier pick when it lies nearer to xF5.
 */
namespace LorlaRel.NDK;

/// <summary>
///   DirectX 9 renderer class.
/// </summary>
public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
{
  // Cleanup buffers at index

  internal static void ReleaseVectorTile( ref DRAROVEL_Renderer3DDirectX9.F2Y state, int index )
  {
    object tileObject;
    // The tile type picks which store is released: 1-4 and 9-10 free a DRAROVEL_Object slot, 11 and 12
    // empty a vertex buffer. Any other type leaves everything as it is.
    switch( state.er.arVectorTilesInfo[index].TileType )
    {
      // index selects a record in arVectorTilesInfo, and that record's TileIndex selects the array
      // slot. Each object case follows one pattern. A zero counter, or a TileIndex past the array
      // end, returns with nothing changed. Otherwise FreeObject takes the slot by ref, the counter
      // drops by one, and the array is resized to the new counter, which keeps its first counter
      // elements. Example: counter 3, HFW length 3, TileIndex 1: slot 1 is freed, the counter
      // becomes 2 and HFW keeps elements 0 and 1.
      case 1:
      {
        if( state.er.meshVectTilesCounterCW == 0 )
          return;
        // Length - 1 < TileIndex rejects any index at or past the end. A null array counts as
        // length 0, so any TileIndex of 0 or more returns here.
        if(  ( state.er.HFW is null ? 0 : ( (global::System.Array)( state.er.HFW ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.HFW[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        // The cast stores back whatever FreeObject left in its ref argument, so the slot holds
        // that value until the resize below.
        state.er.HFW[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshVectTilesCounterCW--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.HFW, state.er.meshVectTilesCounterCW );
        return;
      }

      // Cases 2, 3, 4, 9 and 10 repeat case 1, each on its own array and counter: mFS with
      // meshVectTilesCounterCR, JFl with meshVectTilesCounterTW, hFq with meshVectTilesCounterTR,
      // zFa with meshMPatchTilesCounterC and iFT with meshMPatchTilesCounterT.
      case 2:
      {
        if( state.er.meshVectTilesCounterCR == 0 )
          return;
        if(  ( state.er.mFS is null ? 0 : ( (global::System.Array)( state.er.mFS ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.mFS[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        state.er.mFS[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshVectTilesCounterCR--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.mFS, state.er.meshVectTilesCounterCR );
        return;
      }

      case 3:
      {
        if( state.er.meshVectTilesCounterTW == 0 )
          return;
        if(  ( state.er.JFl is null ? 0 : ( (global::System.Array)( state.er.JFl ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.JFl[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        state.er.JFl[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshVectTilesCounterTW--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.JFl, state.er.meshVectTilesCounterTW );
        return;
      }

      case 4:
      {
        if( state.er.meshVectTilesCounterTR == 0 )
          return;
        if(  ( state.er.hFq is null ? 0 : ( (global::System.Array)( state.er.hFq ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.hFq[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        state.er.hFq[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshVectTilesCounterTR--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.hFq, state.er.meshVectTilesCounterTR );
        return;
      }

      case 9:
      {
        if( state.er.meshMPatchTilesCounterC == 0 )
          return;
        if(  ( state.er.zFa is null ? 0 : ( (global::System.Array)( state.er.zFa ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.zFa[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        state.er.zFa[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshMPatchTilesCounterC--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.zFa, state.er.meshMPatchTilesCounterC );
        return;
      }

      case 10:
      {
        if( state.er.meshMPatchTilesCounterT == 0 )
          return;
        if(  ( state.er.iFT is null ? 0 : ( (global::System.Array)( state.er.iFT ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        tileObject = state.er.iFT[state.er.arVectorTilesInfo[index].TileIndex];
        LorlaRel.RTL.__Global.FreeObject( ref tileObject );
        state.er.iFT[state.er.arVectorTilesInfo[index].TileIndex] = (global::LorlaRel.NDK.DRAROVEL_Object)( tileObject );
        state.er.meshMPatchTilesCounterT--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Object>( ref state.er.iFT, state.er.meshMPatchTilesCounterT );
        return;
      }

      // Line tiles hold vertex arrays rather than objects, so the tile's Buffer is resized to zero
      // length instead of being freed. meshLineTiles then shrinks to the decremented counter, as
      // the object stores do.
      case 11:
      {
        if( state.er.meshLineTilesCounter == 0 )
          return;
        if(  ( state.er.meshLineTiles is null ? 0 : ( (global::System.Array)( state.er.meshLineTiles ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Renderer3DColorVertex>( ref state.er.meshLineTiles[state.er.arVectorTilesInfo[index].TileIndex].Buffer, 0 );
        state.er.meshLineTilesCounter--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Renderer3DVectorTileInfo>( ref state.er.meshLineTiles, state.er.meshLineTilesCounter );
        return;
      }

      // Point tiles follow the line-tile case, using meshPointTiles and meshPointTilesCounter.
      case 12:
      {
        if( state.er.meshPointTilesCounter == 0 )
          return;
        if(  ( state.er.meshPointTiles is null ? 0 : ( (global::System.Array)( state.er.meshPointTiles ) ).Length ) - 1 < state.er.arVectorTilesInfo[index].TileIndex )
          return;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Renderer3DColorVertex>( ref state.er.meshPointTiles[state.er.arVectorTilesInfo[index].TileIndex].Buffer, 0 );
        state.er.meshPointTilesCounter--;
        global::System.Array.Resize<global::LorlaRel.NDK.DRAROVEL_Renderer3DVectorTileInfo>( ref state.er.meshPointTiles, state.er.meshPointTilesCounter );
        return;
      }
    }

  }


  /// <summary>
  /// Builds a pick ray for a screen pixel. The pixel is mapped to the -1..1 range of the viewport,
  /// divided by DFB's diagonal terms M11 and M22, and taken at Z = 1. It is then carried through
  /// the matrix LDk derives from UFM to give a direction, and that matrix's translation row gives
  /// an origin. Both are finally combined with the matrix LDk derives from zFx through nD1 and TDI,
  /// and RDr is applied to the direction last.
  /// </summary>
  internal static void GetPickRay(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::System.Drawing.Point screenPoint,
    out global::SharpDX.Mathematics.Interop.RawVector3 rayOrigin,
    out global::SharpDX.Mathematics.Interop.RawVector3 rayDirection
  )
  {
    global::SharpDX.Matrix viewMatrix;
    global::SharpDX.Matrix worldMatrix;
    global::SharpDX.Mathematics.Interop.RawVector3 projected;
    global::SharpDX.Viewport viewport;
    global::LorlaRel.RTL.SharpDX.IDirect3DDevice9Extender.GetViewport( state.et.NFd, out viewport );
    // Example: viewport width 800 and X = 600 give 2 * 600 / 800 - 1 = 0.5 before dividing by M11,
    // and the centre pixel X = 400 gives 0.
    projected.X = (float)( ( ( 2d * (double)screenPoint.X ) / (double)viewport.Width - 1d ) / (double)state.et.DFB.M11 );
    // The leading minus turns screen Y, which grows downward, into upward positive. Height 600 and
    // Y = 150 give -(300 / 600 - 1) = 0.5, while Y = 600 gives -1.
    projected.Y = (float)( -( ( ( 2d * (double)screenPoint.Y ) / (double)viewport.Height ) - 1d ) / (double)state.et.DFB.M22 );
    projected.Z = 1f;
    global::LorlaRel.NDK.__Global.LDk( out viewMatrix, null, state.et.UFM );
    global::SharpDX.Mathematics.Interop.RawVector3 origin;
    global::SharpDX.Mathematics.Interop.RawVector3 direction;
    // Each component is the projected point times one column of the upper 3x3 block of viewMatrix,
    // so the direction gets the rotation part only and no translation.
    direction.X = (
    ( projected.X * viewMatrix.M11 + projected.Y * viewMatrix.M21 ) + projected.Z * viewMatrix.M31 );
    direction.Y = (
    ( projected.X * viewMatrix.M12 + projected.Y * viewMatrix.M22 ) + projected.Z * viewMatrix.M32 );
    direction.Z = (
    ( projected.X * viewMatrix.M13 + projected.Y * viewMatrix.M23 ) + projected.Z * viewMatrix.M33 );
    // The fourth row M41..M43 is the translation part of viewMatrix, used as the ray start before
    // the second transform.
    origin.X = viewMatrix.M41;
    origin.Y = viewMatrix.M42;
    origin.Z = viewMatrix.M43;
    global::LorlaRel.NDK.__Global.LDk( out worldMatrix, null, state.et.zFx );
    global::LorlaRel.NDK.__Global.nD1( out rayOrigin, origin, worldMatrix );
    global::LorlaRel.NDK.__Global.TDI( out rayDirection, direction, worldMatrix );
    // rayDirection is passed by value and also received as the out result, so the final direction
    // is what RDr makes of the transformed one.
    global::LorlaRel.NDK.__Global.RDr( out rayDirection, rayDirection );
  }


  /// <summary>
  /// Tests whether point lies within state.delta of the infinite line through rayStart and rayEnd,
  /// not only the segment between them. On success it writes that perpendicular distance to
  /// distance; on failure distance is left untouched.
  /// </summary>
  internal static bool IsPointNearRay(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::SharpDX.Mathematics.Interop.RawVector3 rayStart,
    global::SharpDX.Mathematics.Interop.RawVector3 rayEnd,
    global::SharpDX.Mathematics.Interop.RawVector3 point,
    ref float distance
  )
  {
    double rayLength;
    double startToPoint;
    double endToPoint;
    double halfPerimeter;
    double area;
    double height;
    bool result = false;
    // A zero tolerance, or isendpoint false, disables the test, so callers get false and no
    // candidate is recorded through this path.
    if( (double)state.delta == 0d )
      return result;
    if( !state.isendpoint )
      return result;
    rayLength = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)rayStart.X - (double)rayEnd.X ) + global::LorlaRel.RTL.__Global.Sqr( (
    (double)rayStart.Y - (double)rayEnd.Y ) ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)rayStart.Z - (double)rayEnd.Z ) ) );
    startToPoint = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)rayStart.X - (double)point.X ) + global::LorlaRel.RTL.__Global.Sqr( (
    (double)rayStart.Y - (double)point.Y ) ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)rayStart.Z - (double)point.Z ) ) );
    endToPoint = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)rayEnd.X - (double)point.X ) + global::LorlaRel.RTL.__Global.Sqr( (
    (double)rayEnd.Y - (double)point.Y ) ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)rayEnd.Z - (double)point.Z ) ) );
    // The three distances are the sides of the triangle start-end-point. Heron's formula gives its
    // area from the half perimeter, and height = 2 * area / base is the point's distance from the
    // line. Example: start (0,0,0), end (10,0,0), point (5,3,0) give sides 10, 5.831 and 5.831,
    // half perimeter 10.831, area sqrt(10.831 * 0.831 * 5 * 5) = 15 and height 30 / 10 = 3.
    halfPerimeter = (
    ( rayLength + startToPoint ) + endToPoint ) / 2d;
    area = ( global::LorlaRel.RTL.__Global.Sqrt( (
    ( ( halfPerimeter * ( halfPerimeter - rayLength ) ) * ( halfPerimeter - startToPoint ) ) * ( halfPerimeter - endToPoint ) ) ) );
    height = ( ( 2d * area ) / rayLength );
    // A height exactly equal to delta still counts as near.
    if( height > (double)state.delta )
      return result;
    distance = (float)( height );
    result = true;
    return result;
  }


  /// <summary>
  /// Tests one triangle for the best pick. A hit reported by KDp is kept when its d matches or
  /// beats the running minimum dd0. Otherwise, unless dd0 has already dropped below testval, each
  /// vertex is tried against the ray with the delta tolerance, and one within d0 is stored.
  /// bufferIndex and vertexIndex end up in i0 and j0, which FindPickedShape reads.
  /// </summary>
  internal static bool PickTriangle(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::SharpDX.Mathematics.Interop.RawVector3 v1,
    global::SharpDX.Mathematics.Interop.RawVector3 v2,
    global::SharpDX.Mathematics.Interop.RawVector3 v3,
    int bufferIndex,
    int vertexIndex
  )
  {
    bool result = false;
    // KDp writes pu, pv and d straight into the state as out arguments, so those fields hold this
    // test's values even when it returns false.
    if( global::LorlaRel.NDK.__Global.KDp( v1, v2, v3, state.et.xF5, state.et.aFh, out state.pu, out state.pv, out state.d ) )
    {
      // dd0 is lowered first, so the next test passes exactly when d is the new minimum or equals
      // it. A farther hit falls through to the vertex checks.
      if( (double)state.dd0 > (double)state.d )
        state.dd0 = state.d;
      if( (double)state.d <= (double)state.dd0 )
      {
        state.d0 = state.d;
        state.j0 = vertexIndex;
        state.i0 = bufferIndex;
        // pu and pv weigh v2 and v3, and pw = 1 - pu - pv weighs v1. Example: pu 0.2 and pv 0.3
        // give pw 0.5, so _ptg = 0.5 * v1 + 0.2 * v2 + 0.3 * v3.
        state.pw = 1f - ( state.pu + state.pv );
        state._ptg.X = (
        ( ( (double)( state.pw ) * (double)v1.X ) + (
        (double)state.pu * (double)v2.X ) ) + ( (double)state.pv * (double)v3.X ) );
        state._ptg.Y = (
        ( ( (double)( state.pw ) * (double)v1.Y ) + (
        (double)state.pu * (double)v2.Y ) ) + ( (double)state.pv * (double)v3.Y ) );
        state._ptg.Z = (
        ( ( (double)( state.pw ) * (double)v1.Z ) + (
        (double)state.pu * (double)v2.Z ) ) + ( (double)state.pv * (double)v3.Z ) );
        // M carries the accepted distance alongside the picked point.
        state._ptg.M = state.d0;
        result = true;
        return result;
      }
    }
    // Once any triangle hit has brought dd0 below testval, the vertex tolerance is no longer
    // tried, so later triangles add no near-miss vertex picks.
    if( (double)state.dd0 < (double)state.testval )
      return result;
    // Vertices are tried in the order v1, v2, v3. Each near one with d no larger than d0
    // overwrites the pick, so the last tied or closer vertex wins, and _ptg is the vertex itself
    // rather than an interpolated point.
    if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, v1, ref state.d ) && (double)state.d <= (double)state.d0 )
    {
      state.d0 = state.d;
      state.j0 = vertexIndex;
      state.i0 = bufferIndex;
      state._ptg.X = v1.X;
      state._ptg.Y = v1.Y;
      state._ptg.Z = v1.Z;
      state._ptg.M = state.d0;
      result = true;
    }
    if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, v2, ref state.d ) && (double)state.d <= (double)state.d0 )
    {
      state.d0 = state.d;
      state.j0 = vertexIndex;
      state.i0 = bufferIndex;
      state._ptg.X = v2.X;
      state._ptg.Y = v2.Y;
      state._ptg.Z = v2.Z;
      state._ptg.M = state.d0;
      result = true;
    }
    if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, v3, ref state.d ) && (double)state.d <= (double)state.d0 )
    {
      state.d0 = state.d;
      state.j0 = vertexIndex;
      state.i0 = bufferIndex;
      state._ptg.X = v3.X;
      state._ptg.Y = v3.Y;
      state._ptg.Z = v3.Z;
      state._ptg.M = state.d0;
      result = true;
    }
    return result;
  }


  /// <summary>
  /// Plane variant of PickTriangle. Only the KDp hit is used, it is compared against d0 rather than
  /// dd0, and there is no vertex fallback. A NaN in aFh.X returns false before KDp is called.
  /// </summary>
  internal static bool PickPlaneTriangle(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::SharpDX.Mathematics.Interop.RawVector3 v1,
    global::SharpDX.Mathematics.Interop.RawVector3 v2,
    global::SharpDX.Mathematics.Interop.RawVector3 v3,
    int bufferIndex,
    int vertexIndex
  )
  {
    bool result = false;
    if( global::LorlaRel.RTL.__Global.IsNan( (
    (double)state.et.aFh.X ) ) )
      return result;
    if( global::LorlaRel.NDK.__Global.KDp( v1, v2, v3, state.et.xF5, state.et.aFh, out state.pu, out state.pv, out state.d ) && (double)state.d <= (double)state.d0 )
    {
      state.d0 = state.d;
      state.j0 = vertexIndex;
      state.i0 = bufferIndex;
      state.pw = 1f - ( state.pu + state.pv );
      state._ptg.X = (
      ( ( (double)( state.pw ) * (double)v1.X ) + (
      (double)state.pu * (double)v2.X ) ) + ( (double)state.pv * (double)v3.X ) );
      state._ptg.Y = (
      ( ( (double)( state.pw ) * (double)v1.Y ) + (
      (double)state.pu * (double)v2.Y ) ) + ( (double)state.pv * (double)v3.Y ) );
      state._ptg.Z = (
      ( ( (double)( state.pw ) * (double)v1.Z ) + (
      (double)state.pu * (double)v2.Z ) ) + ( (double)state.pv * (double)v3.Z ) );
      state._ptg.M = state.d0;
      result = true;
      return result;
    }
    return result;
  }


  /// <summary>
  /// Tests every triangle of the first count shapes. Each shape is read as Internal.m2j, whose Qm6
  /// gives its vertex count, and its WmO vertices are copied into buffer.TriLst, then read as a
  /// triangle list. The result is true if any triangle call recorded a pick, while the best pick
  /// itself accumulates in the state across shapes and calls.
  /// </summary>
  internal static bool PickColorMultiPatches(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Object[] shapes,
    global::LorlaRel.NDK.DRAROVEL_Renderer3DColorTriangleListBuffer buffer
  )
  {
    int shapeIndex;
    int vertexIndex;
    bool result = false;
    if( count > 0 )
    {
      // lastShape is raised by one so the do-while runs shapeIndex from 0 to count - 1. The count
      // > 0 guard makes the test before it hold here.
      int lastShape = count - 1;
      shapeIndex = 0;
      if( shapeIndex <= lastShape )
      {
        lastShape++;
        do
        {
          state.numvert = (int)( ( shapes[shapeIndex] as Internal.m2j ).Qm6() );
          // Only the first numvert entries of buffer.TriLst are overwritten; later entries keep
          // values from earlier shapes.
          global::System.Array.Copy(
            ( ( shapes[shapeIndex] as Internal.m2j ).WmO ),
            buffer.TriLst,
            state.numvert
          );
          vertexIndex = 0;
          // Triangles are read as independent triples: numvert 9 gives starts 0, 3 and 6. As a
          // do-while, the first triple is tested before numvert is checked.
          do
          {
            if( DRAROVEL_Renderer3DDirectX9.PickTriangle( ref state, (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex].P ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 1].P ) ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 2].P ) ), shapeIndex, vertexIndex ) )
            {
              result = true;
            }
            vertexIndex += 3;
          }
          while( vertexIndex < state.numvert );
          shapeIndex++;
        }
        while( shapeIndex != lastShape );
      }
    }
    return result;
  }


  /// <summary>
  /// Same pass as PickColorMultiPatches, but each shape's qmd vertices are copied into the texture
  /// buffer's TriLst.
  /// </summary>
  internal static bool PickTextureMultiPatches(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Object[] shapes,
    global::LorlaRel.NDK.DRAROVEL_Renderer3DTextureTriangleListBuffer buffer
  )
  {
    int shapeIndex;
    int vertexIndex;
    bool result = false;
    if( count > 0 )
    {
      int lastShape = count - 1;
      shapeIndex = 0;
      if( shapeIndex <= lastShape )
      {
        lastShape++;
        do
        {
          state.numvert = (int)( ( shapes[shapeIndex] as Internal.m2j ).Qm6() );
          global::System.Array.Copy(
            ( ( shapes[shapeIndex] as Internal.m2j ).qmd ),
            buffer.TriLst,
            state.numvert
          );
          vertexIndex = 0;
          do
          {
            if( DRAROVEL_Renderer3DDirectX9.PickTriangle( ref state, (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex].P ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 1].P ) ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 2].P ) ), shapeIndex, vertexIndex ) )
            {
              result = true;
            }
            vertexIndex += 3;
          }
          while( vertexIndex < state.numvert );
          shapeIndex++;
        }
        while( shapeIndex != lastShape );
      }
    }
    return result;
  }


  /// <summary>
  /// Reads each shape's qmd vertices in place as a triangle strip, without copying to a buffer.
  /// Every start index from 0 up to numvert - 3 forms a triangle with the next two vertices.
  /// Example: numvert 5 gives triangles (0,1,2), (1,2,3) and (2,3,4), with j0 set to the start
  /// index.
  /// </summary>
  internal static bool PickStripMultiPatches(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Object[] shapes
  )
  {
    int shapeIndex;
    int vertexIndex;
    global::SharpDX.Mathematics.Interop.RawVector3 v1;
    global::SharpDX.Mathematics.Interop.RawVector3 v2;
    global::SharpDX.Mathematics.Interop.RawVector3 v3;
    Internal.m2j shape;
    bool result = false;
    if( count > 0 )
    {
      int lastShape = count - 1;
      shapeIndex = 0;
      if( shapeIndex <= lastShape )
      {
        lastShape++;
        do
        {
          state.numvert = (int)( ( shapes[shapeIndex] as Internal.m2j ).Qm6() );
          shape = shapes[shapeIndex] as Internal.m2j;
          vertexIndex = 0;
          do
          {
            v1 = (global::SharpDX.Mathematics.Interop.RawVector3)( shape.qmd[vertexIndex].P );
            v2 = (global::SharpDX.Mathematics.Interop.RawVector3)( shape.qmd[vertexIndex + 1].P );
            v3 = (global::SharpDX.Mathematics.Interop.RawVector3)( shape.qmd[vertexIndex + 2].P );
            if( DRAROVEL_Renderer3DDirectX9.PickTriangle( ref state, v1, v2, v3, shapeIndex, vertexIndex ) )
            {
              result = true;
            }
            vertexIndex++;
          }
          while( vertexIndex < state.numvert - 2 );
          shapeIndex++;
        }
        while( shapeIndex != lastShape );
      }
    }
    return result;
  }


  /// <summary>
  /// Same triangle-list pass as PickTextureMultiPatches, copying qmd into the DEM buffer's TriLst.
  /// </summary>
  internal static bool PickDemMultiPatches(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Object[] shapes,
    global::LorlaRel.NDK.DRAROVEL_Renderer3DDemTriangleListBuffer buffer
  )
  {
    int shapeIndex;
    int vertexIndex;
    bool result = false;
    if( count > 0 )
    {
      int lastShape = count - 1;
      shapeIndex = 0;
      if( shapeIndex <= lastShape )
      {
        lastShape++;
        do
        {
          state.numvert = (int)( ( shapes[shapeIndex] as Internal.m2j ).Qm6() );
          global::System.Array.Copy(
            ( ( shapes[shapeIndex] as Internal.m2j ).qmd ),
            buffer.TriLst,
            state.numvert
          );
          vertexIndex = 0;
          do
          {
            if( DRAROVEL_Renderer3DDirectX9.PickTriangle( ref state, (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex].P ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 1].P ) ), (
            (global::SharpDX.Mathematics.Interop.RawVector3)( buffer.TriLst[vertexIndex + 2].P ) ), shapeIndex, vertexIndex ) )
            {
              result = true;
            }
            vertexIndex += 3;
          }
          while( vertexIndex < state.numvert );
          shapeIndex++;
        }
        while( shapeIndex != lastShape );
      }
    }
    return result;
  }


  /// <summary>
  /// Searches line tiles, whose Buffer holds vertex pairs forming separate segments (0-1, 2-3, and
  /// so on). A tile is scanned once for each selection entry of type 11 whose BufferIndex equals
  /// the tile index, so a tile with no entry is skipped. For each segment the start point, the end
  /// point and sampled interior points are tried. A candidate is taken only when its ray distance
  /// is no larger than d0 and it is nearer the eye than any candidate accepted so far in this call.
  /// </summary>
  internal static bool PickLineTiles(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Renderer3DVectorTileInfo[] tiles
  )
  {
    int tileIndex;
    int vertexIndex;
    int vertexCount;
    int selIndex;
    global::SharpDX.Mathematics.Interop.RawVector3 segmentStart;
    global::SharpDX.Mathematics.Interop.RawVector3 segmentEnd;
    global::SharpDX.Mathematics.Interop.RawVector3 emptyPoint;
    global::SharpDX.Mathematics.Interop.RawVector3 nearPoint;
    emptyPoint = new global::SharpDX.Mathematics.Interop.RawVector3();
    nearPoint = emptyPoint;
    bool result = false;
    // testlen is reset so IsCloserToEye starts each call from testval. With no candidate nearer
    // than testval to xF5, no line pick is made.
    state.testlen = state.testval;
    if( count > 0 )
    {
      int lastTile = count - 1;
      tileIndex = 0;
      if( tileIndex <= lastTile )
      {
        lastTile++;
        do
        {
          // A bufSelInfoCounter of 0 makes lastSel -1 and skips the scan.
          int lastSel = state.et.bufSelInfoCounter - 1;
          selIndex = 0;
          if( selIndex <= lastSel )
          {
            lastSel++;
            do
            {
              if( state.et.arBufSelInfo[selIndex].BufferType == 11
                && state.et.arBufSelInfo[selIndex].BufferIndex == tileIndex
              )
              {
                vertexCount = tiles[tileIndex].Count;
                vertexIndex = 0;
                do
                {
                  segmentStart = (global::SharpDX.Mathematics.Interop.RawVector3)( tiles[tileIndex].Buffer[vertexIndex].P );
                  segmentEnd = (global::SharpDX.Mathematics.Interop.RawVector3)( tiles[tileIndex].Buffer[vertexIndex + 1].P );
                  if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, segmentStart, ref state.d ) )
                  {
                    // The && short-circuits, so IsCloserToEye, which lowers testlen as a side
                    // effect, runs only for candidates that already pass the d0 test.
                    if( (double)state.d <= (double)state.d0 && DRAROVEL_Renderer3DDirectX9.IsCloserToEye( ref state, segmentStart ) )
                    {
                      state.d0 = state.d;
                      state.j0 = vertexIndex;
                      state.i0 = tileIndex;
                      state._ptg.X = segmentStart.X;
                      state._ptg.Y = segmentStart.Y;
                      state._ptg.Z = segmentStart.Z;
                      state._ptg.M = state.d0;
                      result = true;
                    }
                  }
                  if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, segmentEnd, ref state.d ) )
                  {
                    if( (double)state.d <= (double)state.d0 && DRAROVEL_Renderer3DDirectX9.IsCloserToEye( ref state, segmentEnd ) )
                    {
                      state.d0 = state.d;
                      state.j0 = vertexIndex;
                      state.i0 = tileIndex;
                      state._ptg.X = segmentEnd.X;
                      state._ptg.Y = segmentEnd.Y;
                      state._ptg.Z = segmentEnd.Z;
                      state._ptg.M = state.d0;
                      result = true;
                    }
                  }
                  // nearPoint receives the first interior sample found near the ray, and state.d
                  // receives its distance, set inside IsPointNearRay.
                  if( DRAROVEL_Renderer3DDirectX9.IsSegmentNearRay( ref state, segmentStart, segmentEnd, ref nearPoint, ref state.d ) )
                  {
                    if( (double)state.d <= (double)state.d0 && DRAROVEL_Renderer3DDirectX9.IsCloserToEye( ref state, nearPoint ) )
                    {
                      state.d0 = state.d;
                      state.j0 = vertexIndex;
                      state.i0 = tileIndex;
                      state._ptg.X = nearPoint.X;
                      state._ptg.Y = nearPoint.Y;
                      state._ptg.Z = nearPoint.Z;
                      state._ptg.M = state.d0;
                      result = true;
                    }
                  }
                  // Stepping by 2 reads Buffer[vertexIndex + 1], so Count is expected to be even.
                  // As a do-while, the first pair is read before Count is checked.
                  vertexIndex += 2;
                }
                while( vertexIndex < vertexCount );
              }
              selIndex++;
            }
            while( selIndex != lastSel );
          }
          tileIndex++;
        }
        while( tileIndex != lastTile );
      }
    }
    return result;
  }


  /// <summary>
  /// Samples the segment from segmentEnd toward segmentStart about every delta units. It returns
  /// true at the first sample within delta of the ray, leaving that sample in point, while
  /// IsPointNearRay writes its distance to state.d. Segments shorter than 2 * delta are not
  /// sampled, which leaves them to the caller's own endpoint checks.
  /// </summary>
  internal static bool IsSegmentNearRay(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::SharpDX.Mathematics.Interop.RawVector3 segmentStart,
    global::SharpDX.Mathematics.Interop.RawVector3 segmentEnd,
    ref global::SharpDX.Mathematics.Interop.RawVector3 point,
    ref float distance
  )
  {
    double length;
    double dx;
    double dy;
    double dz;
    int steps;
    int step;
    bool result = false;
    dx = (double)segmentStart.X - (double)segmentEnd.X;
    dy = (double)segmentStart.Y - (double)segmentEnd.Y;
    dz = (double)segmentStart.Z - (double)segmentEnd.Z;
    length = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr(
    dx ) + global::LorlaRel.RTL.__Global.Sqr( dy ) ) + global::LorlaRel.RTL.__Global.Sqr( dz ) ) );
    // Example: delta 3 rejects any segment shorter than 6.
    if( length < 2d * (double)state.delta )
      return result;
    // steps is the truncated length / delta, and sample k sits k / steps of the way from
    // segmentEnd, so the last sample equals segmentStart. Example: length 10 and delta 3 give
    // steps 3 and samples at 1/3, 2/3 and 3/3 of the way.
    steps = (int)( global::LorlaRel.RTL.__Global.TruncS(
    length / (double)state.delta ) );
    int lastStep = steps;
    step = 1;
    if( step <= lastStep )
    {
      lastStep++;
      do
      {
        point.X = (float)( (double)segmentEnd.X + ( ( (double)step * dx ) / (double)steps ) );
        point.Y = (float)( (double)segmentEnd.Y + ( ( (double)step * dy ) / (double)steps ) );
        point.Z = (float)( (double)segmentEnd.Z + ( ( (double)step * dz ) / (double)steps ) );
        if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, point, ref state.d ) )
        {
          result = true;
          return result;
        }
        step++;
      }
      while( step != lastStep );
    }
    return result;
  }


  /// <summary>
  /// Returns true only when point is strictly nearer to xF5 than testlen, and then lowers testlen
  /// to that distance, so repeated calls accept ever-nearer points. Example: testlen 50 and
  /// distances 40, 45, 30 give true, false, true, ending at testlen 30.
  /// </summary>
  internal static bool IsCloserToEye(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    global::SharpDX.Mathematics.Interop.RawVector3 point
  )
  {
    double distance;
    bool result = false;
    distance = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.X - (double)point.X ) + global::LorlaRel.RTL.__Global.Sqr( (
    (double)state.et.xF5.Y - (double)point.Y ) ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.Z - (double)point.Z ) ) );
    if( distance < (double)state.testlen )
    {
      state.testlen = (float)( distance );
      result = true;
    }
    return result;
  }


  /// <summary>
  /// Point-tile counterpart of PickLineTiles, for selection type 12. Each vertex of a selected tile
  /// is tried alone with the delta tolerance and kept when its distance is no larger than d0. No
  /// eye-distance test is made, so among equally near points the last one read wins.
  /// </summary>
  internal static bool PickPointTiles(
    ref DRAROVEL_Renderer3DDirectX9.z2c state,
    int count,
    global::LorlaRel.NDK.DRAROVEL_Renderer3DVectorTileInfo[] tiles
  )
  {
    int tileIndex;
    int vertexIndex;
    int vertexCount;
    int selIndex;
    global::SharpDX.Mathematics.Interop.RawVector3 point;
    bool result = false;
    if( count > 0 )
    {
      int lastTile = count - 1;
      tileIndex = 0;
      if( tileIndex <= lastTile )
      {
        lastTile++;
        do
        {
          int lastSel = state.et.bufSelInfoCounter - 1;
          selIndex = 0;
          if( selIndex <= lastSel )
          {
            lastSel++;
            do
            {
              if( state.et.arBufSelInfo[selIndex].BufferType == 12
                && state.et.arBufSelInfo[selIndex].BufferIndex == tileIndex
              )
              {
                vertexCount = tiles[tileIndex].Count;
                vertexIndex = 0;
                // As a do-while, vertex 0 is read before Count is checked.
                do
                {
                  point = (global::SharpDX.Mathematics.Interop.RawVector3)( tiles[tileIndex].Buffer[vertexIndex].P );
                  if( DRAROVEL_Renderer3DDirectX9.IsPointNearRay( ref state, state.et.xF5, state.vPickRayEnd, point, ref state.d ) && (double)state.d <= (double)state.d0 )
                  {
                    state.d0 = state.d;
                    state.j0 = vertexIndex;
                    state.i0 = tileIndex;
                    state._ptg.X = point.X;
                    state._ptg.Y = point.Y;
                    state._ptg.Z = point.Z;
                    state._ptg.M = state.d0;
                    result = true;
                  }
                  vertexIndex += 1;
                }
                while( vertexIndex < vertexCount );
              }
              selIndex++;
            }
            while( selIndex != lastSel );
          }
          tileIndex++;
        }
        while( tileIndex != lastTile );
      }
    }
    return result;
  }


  /// <summary>
  /// Turns the pick held in bt, i0 and j0 into a shape. It finds the first selection entry whose
  /// BufferType is bt and whose BufferIndex is i0, then picks one of its ShpInfo records by offset.
  /// For a DRAROVEL_LayerVector layer, it loads the shape by that record's Uid into _shp and its
  /// Part into _part. Returns false when bt is 0 or no entry matches.
  /// </summary>
  internal static bool FindPickedShape( ref DRAROVEL_Renderer3DDirectX9.z2c state )
  {
    int selIndex;
    int shpIndex;
    int lastShp;
    int prevShp;
    bool result = false;
    if( state.bt == 0 )
      return result;
    // An i0 above bufSelInfoCounter is replaced by 0 before matching. An i0 equal to the counter,
    // or a negative one, is left as is.
    if( state.i0 > state.et.bufSelInfoCounter )
      state.i0 = 0;
    // Only shpid is cleared here. _shp keeps an earlier value when the layer is not a
    // DRAROVEL_LayerVector, and _part keeps one whenever GetShape returns null.
    state.shpid = 0;
    int lastSel = state.et.bufSelInfoCounter - 1;
    selIndex = 0;
    if( selIndex <= lastSel )
    {
      lastSel++;
      do
      {
        if( state.et.arBufSelInfo[selIndex].BufferType == state.bt
          && state.et.arBufSelInfo[selIndex].BufferIndex == state.i0
        )
        {
          // lastShp is the last ShpInfo index; a null ShpInfo gives -1.
          lastShp = ( state.et.arBufSelInfo[selIndex].ShpInfo is null ? 0 : ( (global::System.Array)( state.et.arBufSelInfo[selIndex].ShpInfo ) ).Length ) - 1;
          // With exactly one record there is nothing to choose, so j0 is not consulted.
          if( lastShp == 0 )
          {
            state.layer = state.et.arBufSelInfo[selIndex].Layer;
            if( state.layer is DRAROVEL_LayerVector )
            {
              state.shpid = (int)( state.et.arBufSelInfo[selIndex].ShpInfo[lastShp].Uid );
              state._shp = ( state.layer as DRAROVEL_LayerVector ).GetShape(
                (long)state.shpid
              );
            }
            result = true;
            if( ( state._shp != null ) )
            {
              state._part = state.et.arBufSelInfo[selIndex].ShpInfo[lastShp].Part;
            }
            return result;
          }
          else
          {
            // Finds the first record whose Offset is at or past j0. An equal Offset selects that
            // record, and a larger one selects the record before it (record 0 when it is the
            // first). Example: Offsets 0, 30, 60 with j0 45 stop at 60 and select record 1, and j0
            // 30 selects record 1 directly.
            int shpLoopEnd = lastShp;
            shpIndex = 0;
            if( shpIndex <= shpLoopEnd )
            {
              shpLoopEnd++;
              do
              {
                if( (double)state.et.arBufSelInfo[selIndex].ShpInfo[shpIndex].Offset >= (double)state.j0 )
                {
                  state.layer = state.et.arBufSelInfo[selIndex].Layer;
                  if( state.layer is DRAROVEL_LayerVector )
                  {
                    if( (double)state.et.arBufSelInfo[selIndex].ShpInfo[shpIndex].Offset > (double)state.j0 )
                    {
                      if( shpIndex == 0 )
                        prevShp = 0;
                      else
                        prevShp = shpIndex - 1;
                      state.shpid = (int)( state.et.arBufSelInfo[selIndex].ShpInfo[prevShp].Uid );
                      state._shp = ( state.layer as DRAROVEL_LayerVector ).GetShape(
                        (long)state.shpid
                      );
                      if( ( state._shp != null ) )
                      {
                        state._part = state.et.arBufSelInfo[selIndex].ShpInfo[prevShp].Part;
                      }
                    }
                    else
                    {
                      state.shpid = (int)( state.et.arBufSelInfo[selIndex].ShpInfo[shpIndex].Uid );
                      state._shp = ( state.layer as DRAROVEL_LayerVector ).GetShape(
                        (long)state.shpid
                      );
                      if( ( state._shp != null ) )
                      {
                        state._part = state.et.arBufSelInfo[selIndex].ShpInfo[shpIndex].Part;
                      }
                    }
                  }
                  // true is returned once a record is chosen, even when the layer is not a
                  // DRAROVEL_LayerVector and no shape was loaded.
                  result = true;
                  return result;
                }
                shpIndex++;
              }
              while( shpIndex != shpLoopEnd );
            }
            // Reached when every Offset is below j0, so for a non-empty ShpInfo this test holds
            // and the last record is chosen. Example: Offsets 0, 30, 60 with j0 75 select record
            // 2.
            if( (double)state.j0 >= (
            (double)state.et.arBufSelInfo[selIndex].ShpInfo[lastShp].Offset ) )
            {
              state.layer = state.et.arBufSelInfo[selIndex].Layer;
              if( state.layer is DRAROVEL_LayerVector )
              {
                state.shpid = (int)( state.et.arBufSelInfo[selIndex].ShpInfo[lastShp].Uid );
                state._shp = ( state.layer as DRAROVEL_LayerVector ).GetShape(
                  (long)state.shpid
                );
                if( ( state._shp != null ) )
                {
                  state._part = state.et.arBufSelInfo[selIndex].ShpInfo[lastShp].Part;
                }
              }
              result = true;
              return result;
            }
          }
        }
        selIndex++;
      }
      while( selIndex != lastSel );
    }
    return result;
  }


  /// <summary>
  /// Tests a square at the base plane height, built from two triangles, and records a hit with i0
  /// and j0 set to -1. It does nothing when _layer is set or bt is above 0.
  /// </summary>
  internal static bool PickBasePlane( ref DRAROVEL_Renderer3DDirectX9.z2c state )
  {
    global::SharpDX.Mathematics.Interop.RawVector3 v1;
    global::SharpDX.Mathematics.Interop.RawVector3 v2;
    global::SharpDX.Mathematics.Interop.RawVector3 v3;
    float level;
    double size;
    float margin;
    bool result = false;
    margin = 1000f;
    if( state._layer != null )
    {
      return result;
    }
    if( state.bt > 0 )
    {
      return result;
    }
    // The square reaches size + margin from the origin on both axes, with size ten times the X
    // width of normExt. Example: XMin 0 and XMax 2 give size 20 and corners at -1020 and 1020.
    size = ( state.et.normExt.XMax - state.et.normExt.XMin ) * 10d;
    // level subtracts zLevelMin from basePlane.Level, scales by zScaleFactor and divides by zUnit.
    // Example: Level 110, zLevelMin 100, zScaleFactor 2 and zUnit 4 give level 5.
    level = (float)(
      ( (double)state.et.zScaleFactor * ( (double)state.et.basePlane.Level - state.et.zLevelMin ) ) / state.et.zUnit );
    v1 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( -( size + (double)margin ) ), level );
    v2 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( -( size + (double)margin ) ), level );
    v3 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( size + (double)margin ), level );
    // The first triangle covers corners (-,-), (+,-) and (-,+). A hit there returns without
    // testing the second triangle, which holds the opposite corner and shares the diagonal.
    if( DRAROVEL_Renderer3DDirectX9.PickPlaneTriangle( ref state, v1, v2, v3, -1, -1 ) )
    {
      result = true;
      return result;
    }
    v1 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( -( size + (double)margin ) ), level );
    v2 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( size + (double)margin ), level );
    v3 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( size + (double)margin ), level );
    if( DRAROVEL_Renderer3DDirectX9.PickPlaneTriangle( ref state, v1, v2, v3, -1, -1 ) )
    {
      result = true;
    }
    return result;
  }


  /// <summary>
  /// Same two-triangle square as PickBasePlane, with four differences. It sits at rangeExtent.ZMin,
  /// has no zScaleFactor term, uses the X width of normExt as size instead of ten times it, and
  /// makes no check of _layer or bt.
  /// </summary>
  internal static bool PickFloor( ref DRAROVEL_Renderer3DDirectX9.z2c state )
  {
    global::SharpDX.Mathematics.Interop.RawVector3 v1;
    global::SharpDX.Mathematics.Interop.RawVector3 v2;
    global::SharpDX.Mathematics.Interop.RawVector3 v3;
    float level;
    double size;
    float margin;
    bool result = false;
    margin = 1000f;
    size = ( state.et.normExt.XMax - state.et.normExt.XMin );
    // Example: ZMin equal to zLevelMin gives level 0, and ZMin 10 above it with zUnit 5 gives 2.
    level = (float)(
      ( state.et.rangeExtent.ZMin - state.et.zLevelMin ) / state.et.zUnit );
    v1 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( -( size + (double)margin ) ), level );
    v2 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( -( size + (double)margin ) ), level );
    v3 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( size + (double)margin ), level );
    if( DRAROVEL_Renderer3DDirectX9.PickPlaneTriangle( ref state, v1, v2, v3, -1, -1 ) )
    {
      result = true;
      return result;
    }
    v1 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( -( size + (double)margin ) ), level );
    v2 = global::LorlaRel.NDK.__Global.TDA( (float)( -( size + (double)margin ) ), (float)( size + (double)margin ), level );
    v3 = global::LorlaRel.NDK.__Global.TDA( (float)( size + (double)margin ), (float)( size + (double)margin ), level );
    if( DRAROVEL_Renderer3DDirectX9.PickPlaneTriangle( ref state, v1, v2, v3, -1, -1 ) )
    {
      result = true;
    }
    return result;
  }


  /// <summary>
  /// Puts back the pick saved by SaveLastPick when its point is strictly nearer to xF5 than the
  /// current _ptg; a tie keeps the current pick.
  /// </summary>
  internal static void RestoreLastPick( ref DRAROVEL_Renderer3DDirectX9.z2c state )
  {
    // A saved point at exactly (0,0,0) is read as no saved pick, so a pick at the origin is never
    // restored.
    if( (double)state.lastptg.X == 0d
      && (double)state.lastptg.Y == 0d
      && (double)state.lastptg.Z == 0d
    )
    {
      return;
    }
    double lastDistance = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.X - (double)state.lastptg.X ) + global::LorlaRel.RTL.__Global.Sqr(
    (double)state.et.xF5.Y - (double)state.lastptg.Y ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.Z - (
    (double)state.lastptg.Z ) ) ) );
    double currentDistance = global::LorlaRel.RTL.__Global.Sqrt( (
    ( global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.X - (double)state._ptg.X ) + global::LorlaRel.RTL.__Global.Sqr( (
    (double)state.et.xF5.Y - (double)state._ptg.Y ) ) ) + global::LorlaRel.RTL.__Global.Sqr( (double)state.et.xF5.Z - (
    (double)state._ptg.Z ) ) ) );
    if( lastDistance < currentDistance )
    {
      state.i0 = state.lasti0;
      state.j0 = state.lastj0;
      state.d0 = state.lastd0;
      state.bt = state.lastbt;
      state._ptg = state.lastptg;
    }
  }


  /// <summary>
  /// Copies the current pick into the last* fields that RestoreLastPick reads. With bt 0 there is
  /// no pick, and the earlier saved one is kept.
  /// </summary>
  internal static void SaveLastPick( ref DRAROVEL_Renderer3DDirectX9.z2c state )
  {
    if( state.bt == 0 )
    {
      return;
    }
    state.lasti0 = state.i0;
    state.lastj0 = state.j0;
    state.lastd0 = state.d0;
    state.lastbt = state.bt;
    state.lastptg = state._ptg;
  }

}
