/*
 * Draws a 3D terrain-and-vector scene through Direct3D 9. It sets up the device and its buffers,
 * builds textured triangle meshes from a staging buffer, draws billboard labels and runs the
 * per-frame sequence of vector drawing and DEM rendering. Triangles collect in mpatchBufT through
 * addToMPatchBufT, and saveMPatchBufT turns the pending triangles into a new mesh via
 * addVectMeshTileT, recording per-tile subset counts and textures in vFA. Label vertices go
 * through the lock/unlock pair on BFO, while NF3 has its own pair for colour vertices. reInit3D
 * builds the device and shared resources after releaseAllInterfaces has freed the old ones, and
 * doDestroy and releaseGeometry free them again.
 */
namespace LorlaRel.NDK {
  using System;
  using System.IO;
  using System.Drawing;
  using System.Windows.Forms;

  using global::SharpDX;
  using global::SharpDX.Direct3D9;
  using global::SharpDX.Mathematics.Interop;
  using LorlaRel.RTL.SharpDX;
  using LorlaRel.RTL;
  using Internal;

  /// <summary>
  ///   Direct3D 9 rendering layer.
  /// </summary>
  public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract {
    #region Private

      /// <summary>
      /// Appends one mesh to _mesh from the first _tri triangles of _buf and returns the creation
      /// result, 0 on success. _count is incremented and the array grown first, so the new mesh
      /// sits at index _count-1 even when creation fails. On failure freeMeshStore runs and the
      /// nonzero code is returned before any vertex or index is filled. The counts _tri and _tri *
      /// 3 are passed to mesh creation, so _tri = 4 gives 4 and 12.
      /// </summary>
      protected internal int addVectMeshTileT(
        ref int _count, ref DRAROVEL_Object[] _mesh, ref DRAROVEL_Renderer3DTextureTriangleListBuffer _buf, int _tri
      ) {
        _count++;
        System.Array.Resize( ref _mesh, _count );

        int cnt, i;
        int j = _count -1 ;

        int hr;
        uint vOff, ind;
        DRAROVEL_Renderer3DDirectX9Mesh m;

        hr = __Global.DD_VectorMesh_Create(
          (uint)_tri,
          (uint)( _tri * 3 ),
          MeshFlags.SystemMemory,
          (
            VertexFormat.Position |
            VertexFormat.Normal |
            VertexFormat.Diffuse |
            VertexFormat.Texture1
          ),
          NFd,
          out m,
          BFO,
          NF3,
          lF7
        );

        // The mesh is stored before hr is checked, so the slot holds whatever DD_VectorMesh_Create
        // returned even when it failed.
        _mesh[j] = m;
        if ( hr  !=  0 ) {
          freeMeshStore();
          return hr;
        }

        // The vertex count is read back from the created mesh, and that many entries of
        // _buf.TriLst are copied in order into the mesh vertices.
        cnt = (int)( (DRAROVEL_Renderer3DDirectX9Mesh)_mesh[j] ).GetNumVertices();
        System.Array.Copy( _buf.TriLst, m.PT, cnt );

        // index buffer initialization
        vOff = 0;
        // Writes three indices per triangle with the second and third swapped, reversing each
        // triangle's winding: triangle 0 gives 0, 2, 1 and triangle 1 gives 3, 5, 4. The body runs
        // only when _tri is at least 1, and each index is cast to ushort.
        int _tmp1 = (int)(_tri)-1;
        i = 0;
        if ( i <= _tmp1 ) {
          _tmp1 = _tmp1 + 1;
          do {
            m.P[vOff]   = (ushort)( vOff );
            m.P[vOff+1] = (ushort)( vOff + 2 );
            m.P[vOff+2] = (ushort)( vOff + 1 );
            vOff = vOff + 3;
            i++;
          } while ( i != _tmp1 );
        }

        // subsets' indices initialization
        ind = 0;
        // Copies each triangle's subset id into the mesh and keeps the largest in ind. The
        // attribute table is then sized to ind + 1, so subsets 0, 2 and 1 give a table of 3
        // entries. A negative id never raises ind, which starts at 0.
        int _tmp2 = (int)(_tri)-1;
        i = 0;
        if ( i <= _tmp2 ) {
          _tmp2 = _tmp2 + 1;
          do {
            m.Subset[i] = _buf.Subset[i];
            if ( _buf.Subset[i] > ind ) {
              ind = (uint)(_buf.Subset[i]);
            }
            i++;
          } while ( i != _tmp2 );
        }

        ((DRAROVEL_Renderer3DDirectX9Mesh)_mesh[j] ).SetAttributeTable((int)(ind + 1));

        return hr;
      }

      /// <summary>
      /// Draws the label of feature _k as a two-triangle textured quad at the feature centroid,
      /// rotated by -spinX about X and -spinZ about Z. It leaves TFb set to the label texture and
      /// restores the World transform it found.
      /// </summary>
      protected internal void drawLabel(
        int _k
      ) {
          // Features without a label texture are skipped; otherwise TFb takes that texture, which
          // is later bound to stage 0.
          if(aFi[_k].LabelTextureDX == null)
            return;
          TFb = aFi[_k].LabelTextureDX;

          double wX, wY, wZ;
          double sc = aFi[_k].LabelZ;
          DRAROVEL_Point3D pp = new DRAROVEL_Point3D();
          Matrix mRotationX; Matrix mWorld;
          Matrix mScale; Matrix mRotationY;
          Matrix mRotationXY; Matrix mTranslationXY;
          Matrix mResult;
          Viewport viewport;
          RawVector3 coordinatesCentr, screenCoordinatesCentr;
          int po;
          int wMargin = oGIS.OverlappedExtentMargin;
          // The centroid is converted to D3D space and its Y negated. LabelZ serves both for the
          // screen test and as the base height in the label translation.
          DRAROVEL_Point ptg = aFi[_k].Centroid;
          pp.X = ptg.X;  pp.Y = ptg.Y;  pp.Z = 0; pp.M = 0;
          pp = mapToD3D( pp );
          pp.Y = -pp.Y;

          // calculating for determining that the point is in the view
          System.Drawing.Point scrPt = mapToScreen2( ptg, sc  );
          if (( scrPt.X < -wMargin || scrPt.Y < -wMargin
              || scrPt.X >= windowWidth + wMargin || scrPt.Y >= windowHeight + wMargin )
              && !captureScreen
          ) return;

          DRAROVEL_Renderer3DTextureVertex[] vt = null;
          DataStream strm = null;
          // BFO must lock before anything is written. Every path after this reaches
          // pdataVB_Unlock, which writes the four vertices and unlocks.
          if ( pdataVB_Lock( ref strm ) != 0 )
            return;

          System.Array.Resize( ref vt, 4 );

          // calculating coordinates of corners
          wZ = 0;
          wX = 0; wY = 0;
          // wX and wY are half the label extent in scene units, since the quad later spans 2*wX by
          // 2*wY. The corner value set next is always overwritten by the switch, because po always
          // ends in 1..9.
          wX = aFi[_k].LabelSize.X  * sF4;   wY = aFi[_k].LabelSize.Y  * sF4;
          coordinatesCentr.X = (float)(-wX - sF4);  coordinatesCentr.Y = (float)(-wY - sF4);  coordinatesCentr.Z = 0;
          // Maps the position flags to a code from 1 to 9. Flags are tested in a fixed order
          // starting with MiddleCenter, so when several bits are set the first match wins. No
          // match falls back to 2, the UpCenter code.
          DRAROVEL_LabelPosition vPosition = aFi[_k].LabelPos;
          DRAROVEL_LabelPosition _atmp9 = DRAROVEL_LabelPosition.MiddleCenter & vPosition;
          if ( ( _atmp9 ) != 0 ) {
            po = 5;
          }
          else {
            DRAROVEL_LabelPosition _atmp8 = DRAROVEL_LabelPosition.MiddleRight & vPosition;
            if ( ( _atmp8 ) != 0 ) {
              po = 6;
            }
            else {
              DRAROVEL_LabelPosition _atmp7 = DRAROVEL_LabelPosition.MiddleLeft & vPosition;
              if ( ( _atmp7 ) != 0 ) {
                po = 4;
              }
              else {
                DRAROVEL_LabelPosition _atmp6 = DRAROVEL_LabelPosition.UpCenter & vPosition;
                if ( ( _atmp6 ) != 0 ) {
                  po = 2;
                }
                else {
                  DRAROVEL_LabelPosition _atmp5 = DRAROVEL_LabelPosition.DownCenter & vPosition;
                  if ( ( _atmp5 ) != 0 ) {
                    po = 8;
                  }
                  else {
                    DRAROVEL_LabelPosition _atmp4 = DRAROVEL_LabelPosition.UpRight & vPosition;
                    if ( ( _atmp4 ) != 0 ) {
                      po = 3;
                    }
                    else {
                      DRAROVEL_LabelPosition _atmp3 = DRAROVEL_LabelPosition.UpLeft & vPosition;
                      if ( ( _atmp3 ) != 0 ) {
                        po = 1;
                      }
                      else {
                        DRAROVEL_LabelPosition _atmp2 = DRAROVEL_LabelPosition.DownRight & vPosition;
                        if ( ( _atmp2 ) != 0 ) {
                          po = 9;
                        }
                        else {
                          DRAROVEL_LabelPosition _atmp1 = DRAROVEL_LabelPosition.DownLeft & vPosition;
                          if ( ( _atmp1 ) != 0 ) {
                            po = 7;
                          }
                          else {
                            po = 2;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }

          // Sets the quad's lower-left corner relative to the anchor. Codes 1, 4 and 7 use X =
          // -2wX; 2, 5 and 8 use -wX; 3, 6 and 9 use 0. Codes 1–3 use Y = -2wY, 4–6 use -wY, and
          // 7–9 use 0. For MiddleCenter (5) the corner is (-wX, -wY), so the quad is centred on
          // the anchor.
          switch ( po ) {
            case 1:
              coordinatesCentr.X = (float)( - 2 * wX    );  coordinatesCentr.Y = (float)( - 2 * wY    );  break;
            case 2:
              coordinatesCentr.X = (float)( - 1 * wX    );  coordinatesCentr.Y = (float)( - 2 * wY    );  break;
            case 3:
              coordinatesCentr.X = (float)( - 0 * wX    );  coordinatesCentr.Y = (float)( - 2 * wY    );  break;
            case 4:
              coordinatesCentr.X = (float)( - 2 * wX    );  coordinatesCentr.Y = (float)( - 1 * wY    );  break;
            case 5:
              coordinatesCentr.X = (float)( - 1 * wX    );  coordinatesCentr.Y = (float)( - 1 * wY    );  break;
            case 6:
              coordinatesCentr.X = (float)( - 0 * wX    );  coordinatesCentr.Y = (float)( - 1 * wY    );  break;
            case 7:
              coordinatesCentr.X = (float)( - 2 * wX    );  coordinatesCentr.Y = (float)( - 0 * wY    );  break;
            case 8:
              coordinatesCentr.X = (float)( - 1 * wX    );  coordinatesCentr.Y = (float)( - 0 * wY    );  break;
            case 9:
              coordinatesCentr.X = (float)( - 0 * wX    );  coordinatesCentr.Y = (float)( - 0 * wY    );  break;
          }

          // The current World transform is saved in _mTmp1 so it can be combined with the label
          // transform now and restored after drawing.
          IDirect3DDevice9Extender.GetViewport( NFd, out viewport );
          Matrix _mTmp1;
          IDirect3DDevice9Extender.GetTransform( NFd, TransformState.World,
                                                  out _mTmp1 );
          // Builds the label world matrix as identity scale × rotation X by -spinX × rotation Z by
          // -spinZ × translation to the centroid at height sc + wY. That matrix is then multiplied
          // by the saved World transform.
          __Global.CreateRotationX( out mRotationX,
                                    (float)( LorlaRel.RTL.__Global.DegToRad( -spinX )   )  );
          __Global.CreateRotationZ( out mRotationY,
                                    (float)( LorlaRel.RTL.__Global.DegToRad( -spinZ )   )  );
          __Global.CreateTranslation( out mTranslationXY,
                                      (float)(  pp.X  ),
                                      (float)(  pp.Y  ),
                                      (float)(  sc + wY )  );
          __Global.CreateScale( out mScale, 1, 1, 1  );
          __Global.Multiply( out mRotationXY, mRotationX, mRotationY );
          __Global.Multiply( out mWorld, mRotationXY, mTranslationXY );
          __Global.Multiply( out mWorld, mScale, mWorld );

          Matrix _mTmp2;
          __Global.Multiply( out _mTmp2, mWorld, _mTmp1 );
          mResult = _mTmp2;
          // Projects the corner to the screen, rounds X and Y to whole pixels and unprojects it
          // back, so the quad's corner lands on an integer pixel position before the vertices are
          // built from it.
          __Global.Project( out screenCoordinatesCentr,
                            coordinatesCentr, viewport,
                            DFB, UFM, mResult );
          screenCoordinatesCentr.X = LorlaRel.RTL.__Global.RoundS(
                                                       screenCoordinatesCentr.X );
          screenCoordinatesCentr.Y = LorlaRel.RTL.__Global.RoundS(
                                                       screenCoordinatesCentr.Y );
          __Global.Unproject( out coordinatesCentr,
                              screenCoordinatesCentr,
                              viewport, DFB, UFM, mResult );

          // left bottom corner
          vt[0].P.X    = (float)(coordinatesCentr.X - sF4);
          // Both coordinates of vertex 0 are shifted by -sF4. The order bottom-left, top-left,
          // bottom-right, top-right lets a strip of two triangles cover the rectangle.
          vt[0].P.Y    = (float)(coordinatesCentr.Y - sF4);
          vt[0].P.Z    = (float)(wZ);
          vt[0].N      = __Global.RawVector3_Create( 0, 1, 0 );
          vt[0].Tu     = 0;
          vt[0].Tv     = 0;
          // Every vertex gets opaque white as its diffuse colour.
          vt[0].Color = (uint)(LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 ));
          //left upper corner
          vt[1].P.X    = vt[0].P.X;
          vt[1].P.Y    = (float)(vt[0].P.Y + 2 * wY);
          vt[1].P.Z    = (float)(wZ);
          vt[1].N      = __Global.RawVector3_Create( 0, 1, 0 );
          vt[1].Tu     = 0;
          // Texture coordinates reach only LabelSize / BitmapSize, so only the part of the bitmap
          // the label occupies is mapped. A label 100 pixels wide on a 128-pixel bitmap gives Tu =
          // 0.78125.
          vt[1].Tv     = (float)(
                                  (double)aFi[_k].LabelSize.Y / (double)aFi[_k].BitmapSize.Y
                                );
          vt[1].Color = (uint)(LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 ));
          // right bottom corner
          vt[2].P.X    = (float)(vt[0].P.X + 2 * wX);
          vt[2].P.Y    = vt[0].P.Y;
          vt[2].P.Z    = (float)(wZ);
          vt[2].N      = __Global.RawVector3_Create( 0, 1, 0 );
          vt[2].Tu     = (float)(
                                  (double)aFi[_k].LabelSize.X / (double)aFi[_k].BitmapSize.X
                                );
          vt[2].Tv     = 0;
          vt[2].Color = (uint)(LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 ));
          // right upper corner
          vt[3].P.X    = (float)(vt[0].P.X + 2 * wX);
          vt[3].P.Y    = (float)(vt[0].P.Y + 2 * wY);
          vt[3].P.Z    = (float)(wZ);
          vt[3].N      = __Global.RawVector3_Create( 0, 1, 0 );
          vt[3].Tu     = (float)(
                                  (double)aFi[_k].LabelSize.X / (double)aFi[_k].BitmapSize.X
                                );
          vt[3].Tv     = (float)(
                                  (double)aFi[_k].LabelSize.Y / (double)aFi[_k].BitmapSize.Y
                                );
          vt[3].Color = (uint)(LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 ));
          // Writes the four vertices into the locked BFO from offset 0 and unlocks it; the return
          // code is not checked.
          pdataVB_Unlock( ref strm, ref vt );

          // Draws two triangles as a strip from vertex 0 with the label transform. The saved World
          // transform is then put back, so later drawing is not moved by the label matrix.
          NFd.SetTexture( 0, TFb ); // the normal TEXTURE
          NFd.SetTransform(
                                    TransformState.World,
                                    (RawMatrix)mResult
                                  );
          IDirect3DDevice9Extender.DrawPrimitive( NFd, PrimitiveType.TriangleStrip, 0,
                                                   2 );
          NFd.SetTransform(
                                    TransformState.World,
                                    (RawMatrix)_mTmp1
                                  );
      }

      /// <summary>
      /// Appends one triangle and its subset id to mpatchBufT and counts it in vFA for the tile
      /// being filled. When three more vertices would not fit under 58248 points, saveMPatchBufT
      /// first flushes the buffer to a mesh. The triangle then goes into the fresh buffer under
      /// subset mpatchSubsetCounter, which that flush resets to 0, instead of _subs, and
      /// subsetTexMP records that subset.
      /// </summary>
      protected internal void addToMPatchBufT(
        DRAROVEL_Renderer3DTextureVertex _ptg1,
        DRAROVEL_Renderer3DTextureVertex _ptg2,
        DRAROVEL_Renderer3DTextureVertex _ptg3,
        int _subs
      ) {
          DRAROVEL_Renderer3DTextureVertex pt1 = _ptg1;
          DRAROVEL_Renderer3DTextureVertex pt2 = _ptg2;
          DRAROVEL_Renderer3DTextureVertex pt3 = _ptg3;

          // The limit keeps NumPoints below 58248, so the indices addVectMeshTileT writes stay
          // below 65536 and fit its ushort cast. NumObjects counts triangles and indexes Subset,
          // while NumPoints counts vertices.
          if ( mpatchBufT.NumPoints + 3 < 58248 ) {
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt1;
            mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt2;
            mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt3;
            mpatchBufT.Subset[mpatchBufT.NumObjects] = _subs;
            // Row meshMPatchTilesCounterT of vFA is the tile still being filled, and its entry for
            // _subs must already exist for this indexing to succeed.
            vFA[(int)(meshMPatchTilesCounterT)][(int)(_subs)].Count = vFA[(int)(meshMPatchTilesCounterT)][(int)(_subs)].Count + 1;
            mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
            mpatchBufT.NumObjects = mpatchBufT.NumObjects + 1;
          } else {
              saveMPatchBufT();
              mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt1;
              mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
              mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt2;
              mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
              mpatchBufT.TriLst[mpatchBufT.NumPoints] = pt3;
              mpatchBufT.Subset[mpatchBufT.NumObjects] = mpatchSubsetCounter;
              vFA[(int)(meshMPatchTilesCounterT)][(int)(mpatchSubsetCounter)].Count = vFA[(int)(meshMPatchTilesCounterT)][(int)(mpatchSubsetCounter)].Count + 1;
              mpatchBufT.NumPoints = mpatchBufT.NumPoints + 1;
              mpatchBufT.NumObjects = mpatchBufT.NumObjects + 1;
              subsetTexMP = mpatchSubsetCounter;
            }
      }

      /// <summary>
      /// Turns the pending triangles in mpatchBufT into a new mesh in iFT and prepares bookkeeping
      /// for the next tile. An empty buffer returns 0 with nothing changed. A creation failure is
      /// raised as EGIS_Exception: code -2147024882 gets the "Out of memory" text, and any other
      /// code gets the method name.
      /// </summary>
      protected internal int saveMPatchBufT() {
          int Result;

          if ( mpatchBufT.NumObjects == 0 ) {
            Result = 0;
            return Result;
          }

          // meshMPatchTilesCounterT is passed by ref and incremented inside addVectMeshTileT, so
          // after success it equals the number of saved tiles and the new mesh is at index counter
          // - 1.
          Result = addVectMeshTileT( ref meshMPatchTilesCounterT, ref iFT, ref
                                     mpatchBufT, mpatchBufT.NumObjects );
          if ( Result != 0 ) {
            if ( Result == -2147024882 ) {
              throw new EGIS_Exception(
                __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL ),
                "Out of memory",
                2
              );
            } else {
              throw new EGIS_Exception(
                __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL),
                "saveMPatchBufT",
                2
              );
            }
          }

          // Resets the buffer, grows transpInfo.MPT to one entry per saved tile and stores the
          // layer transparency on a 0..255 scale for the tile just made. Transparency 50 gives 50
          // / 100 * 255 = 127.5, truncated to 127.
          mpatchBufT.NumPoints = 0;
          mpatchBufT.NumObjects = 0;
          System.Array.Resize( ref transpInfo.MPT,
                               (int)(meshMPatchTilesCounterT) );
          transpInfo.MPT[(int)(meshMPatchTilesCounterT - 1)] = (uint)(LorlaRel.RTL.__Global.TruncS(
            currentVL.Transparency / 100.0 * 255.0 ));

          // vars increment
          mpatchSubsetCounter = -1;
          // The subset counter goes to -1 then 0, so the next tile starts at subset 0. vFA gets a
          // row for the new tile index, holding one entry for subset 0 bound to the current TFb
          // texture.
          mpatchSubsetCounter++;
          int _tmp1 = (int)(meshMPatchTilesCounterT + 1);
          System.Array.Resize( ref vFA, _tmp1 );
          int _tmp2 = (int)(mpatchSubsetCounter + 1);
          System.Array.Resize( ref vFA[(int)(meshMPatchTilesCounterT)],
                               _tmp2 );
          vFA[(int)(meshMPatchTilesCounterT)][(int)(mpatchSubsetCounter)].Subset = (int)(mpatchSubsetCounter);
          vFA[(int)(meshMPatchTilesCounterT)][(int)(mpatchSubsetCounter)].TexDX = TFb;
          // Registers the tile just saved, at index meshMPatchTilesCounterT - 1, with
          // addVectorTilesInfo.
          addVectorTilesInfo( 10, (int)(meshMPatchTilesCounterT - 1) );
          Result = 0;
          return Result;
      }

      // Destroying interfaces Direct3D
      protected internal void releaseAllInterfaces(
      ) {
          // Each reference passes through the object variable _tmp because ReleaseInterface takes
          // a ref object, and whatever it leaves there is cast back into the field. Textures and
          // buffers go first, then the device NFd, then rFy, which created that device in
          // reInit3D, then the shared bitmap. Null fields are skipped.
          object _tmp;
          if ( DFk != null ) {
            _tmp = DFk;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            DFk = (Texture)_tmp;
          }

          if ( MFF != null ) {
            _tmp = MFF;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            MFF = (Texture)_tmp;
          }

          if ( vFm != null ) {
            _tmp = vFm;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            vFm = (Texture)_tmp;
          }

          if ( TFb != null ) {
            _tmp = TFb;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            TFb = (Texture)_tmp;
          }

          if ( mF1 != null ) {
            _tmp = mF1;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            mF1 = (Texture)_tmp;
          }

          if ( vFI != null ) {
            _tmp = vFI;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            vFI = (Texture)_tmp;
          }

          if ( iFj != null ) {
            _tmp = iFj;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            iFj = (Texture)_tmp;
          }

          if ( OF2 != null ) {
            _tmp = OF2;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            OF2 = (Texture)_tmp;
          }

          if ( BFO != null ) {
            _tmp = BFO;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            BFO = (VertexBuffer)_tmp;
          }

          if ( NF3 != null ) {
            _tmp = NF3;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            NF3 = (VertexBuffer)_tmp;
          }

          if ( lF7 != null ) {
            _tmp = lF7;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            lF7 = (IndexBuffer)_tmp;
          }

          if ( NFd != null ) {
            _tmp = NFd;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            NFd = (Device)_tmp;
          }

          if ( rFy != null ) {
            _tmp = rFy;
            LorlaRel.RTL.__Global.ReleaseInterface( ref _tmp );
            rFy = (IDirect3D9)_tmp;
          }

          // arBitmap_w is a managed object, so it is freed with FreeObject rather than released
          // like the Direct3D interfaces.
          if ( arBitmap_w != null ) {
            _tmp = arBitmap_w;
            LorlaRel.RTL.__Global.FreeObject( ref _tmp );
            arBitmap_w = (DRAROVEL_Bitmap)_tmp;
          }
      }

      /// <summary>
      /// Writes _data into the stream from its start when it has elements, then unlocks BFO. It
      /// returns 0, or -1 if Unlock throws. _strm must come from a successful pdataVB_Lock, and a
      /// null or empty _data only unlocks.
      /// </summary>
      protected internal override int pdataVB_Unlock(
        ref DataStream              _strm,
        ref DRAROVEL_Renderer3DTextureVertex[] _data
      ) {
          DRAROVEL_Renderer3DTextureVertex[] _tmp = _data;
          int _tmp2;
          if ( _tmp != null ) {
            _tmp2 = _tmp.Length;
          }
          else {
            _tmp2 = 0;
          }

          if ( _tmp2 > 0 ) {
            _strm.Seek( 0, SeekOrigin.Begin );
            _strm.WriteRange(_data);
          }
          try {
            BFO.Unlock();
            return 0;
          }
          catch ( Exception ) {
            return -1;
          }
      }

      /// <summary>
      /// Follows the same steps as pdataVB_Unlock, for colour vertices and NF3.
      /// </summary>
      protected internal override int cdataVB_Unlock(
        ref DataStream              _strm,
        ref DRAROVEL_Renderer3DColorVertex[] _data
      ) {
          DRAROVEL_Renderer3DColorVertex[] _tmp = _data;
          int _tmp2;
          if ( _tmp != null ) {
            _tmp2 = _tmp.Length;
          }
          else {
            _tmp2 = 0;
          }

          if ( _tmp2 > 0 ) {
            _strm.Seek( 0, SeekOrigin.Begin );
            _strm.WriteRange(_data);
          }
          try {
            NF3.Unlock();
            return 0;
          }
          catch ( Exception ) {
            return -1;
          }
      }

      /// <summary>
      /// Locks the whole of BFO, with offset 0 and size 0, and hands the mapped stream back in
      /// _strm. It returns 0, or -1 if the lock throws.
      /// </summary>
      protected internal override int pdataVB_Lock(
        ref DataStream _strm
      ) {
          try {
            IDirect3DVertexBuffer9Extender.Lock( BFO, 0, 0, out _strm, LockFlags.None );
            return 0;
          }
          catch ( Exception ) {
            return -1;
          }
      }

      /// <summary>
      /// Colour-vertex counterpart of pdataVB_Lock, locking NF3.
      /// </summary>
      protected internal override int cdataVB_Lock(
        ref DataStream _strm
      ) {
          try {
            IDirect3DVertexBuffer9Extender.Lock( NF3, 0, 0, out _strm, LockFlags.None );
            return 0;
          }
          catch ( Exception ) {
            return -1;
          }
      }

      /// <summary>
      /// Direct3D objects are released before the base class tears down its own state.
      /// </summary>
      protected internal override void doDestroy(
      ) {
        DRAROVEL_Renderer3DDirectX9 _this = this;
        _this.releaseAllInterfaces();

        base.doDestroy();
      }

      /// <summary>
      /// Builds one frame. It updates camera and level settings, draws vector layers before or
      /// after the DEM by transparency priority, renders the DEM in a rough pass and, when enabled,
      /// a detail pass, and computes iFps. Nothing is done without a device or while generalLock is
      /// above zero.
      /// </summary>
      protected internal override void prepareVertexBuffersToDraw() {

        bool _rule_false;
        bool result;
        bool paintSet = false;
        DRAROVEL_Renderer3DDirectX9 __inst = this;

        if ( NFd == null )
          return;

        errorMsg = "";
        if( generalLock > 0 )
          return;

        try {
          // setting elevation for D3D camera
          __inst.setDefaultZ();
          iFps = 0;
          // Guards against a nested call during painting. The finally block below clears the
          // flag only in the call that set it, so a nested return leaves the outer call's flags.
          if ( inPaint1 ) {
            return;        //Re-entrant procedure
          }
          inPaint1 = true;
          paintSet = true;
          reRenderCall = true;
          lockReadingData = 0;
          // With a window-sized DEM cache, DemCachedSize is reassigned unless both noImg and noDem
          // are true, the only case where the ternary yields false.
          if ( enDemCachedSize == DRAROVEL_Viewer3DDemCacheSize.Window ) {
            _rule_false = true;
            result = ( noImg == _rule_false ? !( noDem == _rule_false ) : true );
            if ( result ) {
              __inst.DemCachedSize = enDemCachedSize;
            }
          }
          // wndXSize = windowWidth * dRadius * tan(cameraHalfViewAngle) / windowHeight. With
          // 800×600, dRadius 10 and 45°, it gives 800 * 10 * 1 / 600 ≈ 13.33.
          wndXSize = windowWidth * dRadius * LorlaRel.RTL.__Global.Tan(
                   (LorlaRel.RTL.__Global.DegToRad( cameraHalfViewAngle)))/(
                   windowHeight );

          // The eye is reset to the basic positions, with its Z set to dRadius, and DEM
          // transparency starts fully opaque at 255.
          basicEyeAt.Z = (float)(dRadius);
          eyeAt = basicEyeAt;
          eyeTo = basicEyeTo;
          demTransparency = 255;
          curDemTransp = 255;
          __inst.updateLayerExistance();
          __inst.setIgnoreCutValues();
          // Loading layers for rendering (fog textures and
          // sky box textures too)

          __inst.updateCameraParams();
          // needed for reading data values (we need to know
          // dots' real Z levels)
          __inst.traceReferenceLevel( bTrace );
          // Converts the ignore and cut levels to scene Z as zScaleFactor * (level - zLevel) /
          // zUnit. With factor 1, level 1100, zLevel 100 and zUnit 10, the result is 100.
          sglIgnoreAbove =
            (float)( zScaleFactor * ( dIgnoreAbove -
                                      zLevel ) / zUnit );
          sglIgnoreBelow =
            (float)( zScaleFactor * ( dIgnoreBelow -
                                      zLevel ) / zUnit );
          sglCutBelow =
            (float)( zScaleFactor * ( dCutBelow - zLevel ) /
                     zUnit );
          timeStart = (long)(LorlaRel.RTL.__Global.GetTickCount());

          // local variables
          int detailDemTilesCounter, selePt;
          // tt1 keeps the frame start for the FPS figure, while timeStart is reset before each
          // later drawing phase.
          long tt1 = timeStart;

          setD3D_Data();
          setInitialLevel();
          __inst.updateLayerExistance();
          __inst.setLod();
          // detailDemTilesCounter becomes the largest n with n * lodStep < demFrameSize. 256 / 32
          // = 8 meets the frame size exactly and drops to 7, while 250 / 32 truncates to 7 and
          // stays there.
          detailDemTilesCounter = (int)(   LorlaRel.RTL.__Global.TruncS( 1.0 * demFrameSize / lodStep )   );
          if (  detailDemTilesCounter * lodStep >= demFrameSize  ) {
            detailDemTilesCounter--;
          }

          // -----------------------------------------------
          // Drawing in the 'odd' layer drawn
          // BEFORE dem-layer
          // -----------------------------------------------

          _rule_false = true;
          // Vectors are drawn before the DEM when priority is Dem, or Auto with demTransparency
          // below 255 at this point. The check after the DEM uses Vector, or Auto with 255. A
          // nonzero draw3DVector result ends the frame at once; the finally block still clears the
          // paint flags, but firstScene keeps its value.
          result = ( ( transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Auto
                        && !( demTransparency == 255 ) ) ? true : transpPrior ==
                     DRAROVEL_Viewer3DTransparencyPriority.Dem )
                   ==
                   _rule_false;
          if ( result ) {
            timeStart = (long)(LorlaRel.RTL.__Global.GetTickCount());
            if ( draw3DVector() != 0 ) {
              return;
            }
          }

          // revert back for dem rendering
          if ( demTransparency != 255 ) {
            __inst.setTextureOperations();
          }
          // lockReadingData is 0 during the first vector pass and 1 from the DEM passes on.
          lockReadingData = 1;
          timeStart = (long)(LorlaRel.RTL.__Global.GetTickCount());
          // When preciseSwitch is set and checkExtent returns true, the window is emptied and a
          // rough pass runs. meshDemDetailIndex then records where detail meshes begin, and a
          // detail pass follows. Otherwise the detail extent xMin1..yMax1 is zeroed and only the
          // rough pass runs. Later scenes follow the same rule while reRenderCall is set.
          if ( firstScene ) {
            if ( preciseSwitch ) {
              if ( __inst.checkExtent() ) {

                __inst.setEmptyWindow();
                selePt = doRender( (uint)( detailDemTilesCounter), false );
                meshDemDetailIndex = meshDemTilesCounter;
                selePt = doRender( (uint)( detailDemTilesCounter), true );
                demMeshExists = true;
              } else {

                xMin1 = 0;   xMax1 = 0;  yMin1 = 0;  yMax1 = 0;
                selePt = doRender( (uint)( detailDemTilesCounter), false );
                meshDemDetailIndex = meshDemTilesCounter;
                demMeshExists = true;
              }
            } else {

              xMin1 = 0;  xMax1 = 0;  yMin1 = 0;  yMax1 = 0;
              selePt = doRender( (uint)( detailDemTilesCounter), false );
              meshDemDetailIndex = meshDemTilesCounter;
              demMeshExists = true;
            }
          } else {
            if ( preciseSwitch ) {
              if ( reRenderCall ) {
                if ( __inst.checkExtent() ) {

                  __inst.setEmptyWindow();
                  selePt = doRender( (uint)( detailDemTilesCounter),
                                     false );
                  meshDemDetailIndex = meshDemTilesCounter;
                  selePt = doRender( (uint)( detailDemTilesCounter),
                                     true );
                  demMeshExists = true;
                } else {
                  xMin1 = 0;   xMax1 = 0;  yMin1 = 0;  yMax1 = 0;
                  selePt = doRender( (uint)( detailDemTilesCounter),
                                     false );
                  meshDemDetailIndex = meshDemTilesCounter;
                  demMeshExists = true;
                }
              } else {
                  // Runs a detail-only pass. roughCoeff is swapped for detailCoeff, and detWnd and
                  // the extent come from demFrameSize, lodStep and detailExtent; with 256 and 32,
                  // detWnd gets Rect(0, -1, 224, 7). roughCoeff is restored after doRender.
                  double scl = roughCoeff;

                  roughCoeff = detailCoeff;
                  detWnd = LorlaRel.RTL.__Global.Rect( 0, -1, demFrameSize - lodStep,
                                          detailDemTilesCounter );
                  xMin = detailExtent.XMin;
                  yMin = detailExtent.YMin;
                  xMax = detailExtent.XMax;
                  yMax = detailExtent.YMax;
                  selePt = doRender( (uint)( detailDemTilesCounter), true );
                  demMeshExists = true;
                  roughCoeff = scl;
                }
            } else {
              xMin1 = 0;  xMax1 = 0;  yMin1 = 0;  yMax1 = 0;
              selePt = doRender( (uint)( detailDemTilesCounter),
                                 false );
              meshDemDetailIndex = meshDemTilesCounter;
              demMeshExists = true;
            }
          }

          // saveWTLBufT runs after all DEM passes and before the later vector pass.
          saveWTLBufT();
          // -----------------------------------------------
          // Drawing in the 'odd' layer drawn
          // AFTER dem-layer
          // -----------------------------------------------
          _rule_false = true;
          result = ( ( transpPrior == DRAROVEL_Viewer3DTransparencyPriority.Auto
                        && demTransparency == 255 ) ? true : transpPrior ==
                     DRAROVEL_Viewer3DTransparencyPriority.Vector )
                   ==
                   _rule_false;
          if ( result ) {
            timeStart = (long)(LorlaRel.RTL.__Global.GetTickCount());
            if ( draw3DVector() != 0 ) {
              return;
            }
          }
          // the end of drawing in the 'odd' layer
          timeStart = (long)(LorlaRel.RTL.__Global.GetTickCount());
          // FPS comes from the milliseconds elapsed since tt1, so 40 ms gives 1000 / 40 = 25. Zero
          // elapsed time is reported as 1000, which avoids dividing by zero.
          timeEnd   = (long)(LorlaRel.RTL.__Global.GetTickCount());
          if ( timeEnd - tt1 == 0 )
            iFps = 1000;
          else
            iFps = (int)(LorlaRel.RTL.__Global.TruncS( 1000.0 / ( timeEnd - tt1 ) ));
        }
        finally {
          if ( paintSet ) {
            inPaint1 = false;
            reRenderCall = false;
          }
        }

        // firstScene is cleared only when the try block completes; every return above skips this
        // line.
        firstScene = false;

      }

      /// <summary>
      /// Recreates the Direct3D object, the device for window VFr and the shared resources, after
      /// releasing any old ones. A null Direct3D object returns silently. Failures to read the
      /// display mode, create the device or set up buffers throw EGIS_Exception with codes 0, 1 and
      /// 2 respectively.
      /// </summary>
      protected internal override void reInit3D (
      ) {
          DRAROVEL_Renderer3DDirectX9 __inst = this;
          DisplayMode mode;
          PresentParameters d3dpp;
          Capabilities caps;
          IntPtr _tmpHWND = VFr;
          __inst.releaseAllInterfaces();

          // create the Direct3D interface object
          rFy = LorlaRel.RTL.SharpDX.__Global.Direct3DCreate9( 9 );
          if ( rFy == null ) {
            return;
          }
          // get the device's capabilities
          if ( rFy.GetAdapterDisplayMode(
                 LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(), out mode ) != 0 ) {
            // hope this works for all devices
            throw new EGIS_Exception(
              __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL ),
              "ReInitD3D",
              0
            );
          }

          // prepare the PresentParameters for DIRECT3DDEVICE9
          d3dpp = LorlaRel.RTL.SharpDX.__Global.TD3DPresentParameters_Create();

          // Presentation is windowed, with the adapter's current display format. Zero back-buffer
          // width and height let Direct3D 9 take the size from the window's client area, and a
          // depth buffer with 24-bit depth and 8-bit stencil is created automatically.
          d3dpp.Windowed               = true;
          d3dpp.SwapEffect             =  SwapEffect.Discard;
          d3dpp.BackBufferFormat       =  mode.Format;
          d3dpp.BackBufferCount        =  1;
          d3dpp.BackBufferWidth        =  0;
          d3dpp.BackBufferHeight       =  0;
          d3dpp.EnableAutoDepthStencil =  true;
          d3dpp.AutoDepthStencilFormat =  Format.D24S8;
          d3dpp.PresentationInterval   =  PresentInterval.Default;
          // Picks the highest of 4 samples, 2 samples or none that the default hardware adapter
          // supports for windowed X8R8G8B8 targets.
          if ( rFy.CheckDeviceMultiSampleType(
                   LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(),
                   DeviceType.Hardware,
                   Format.X8R8G8B8, d3dpp.Windowed,
                   MultisampleType.FourSamples,
                   null
               ) == 0
          ) {
            TD3DPresentParametersExtender.SetMultiSampleType(
              ref d3dpp,
              MultisampleType.FourSamples
            );
          } else if ( rFy.CheckDeviceMultiSampleType(
                        LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(),
                        DeviceType.Hardware,
                        Format.X8R8G8B8,
                        d3dpp.Windowed,
                        MultisampleType.TwoSamples,
                        null
                      ) == 0
                    ) {
            TD3DPresentParametersExtender.SetMultiSampleType(
              ref d3dpp,
              MultisampleType.TwoSamples
            );
          } else {
            TD3DPresentParametersExtender.SetMultiSampleType(
              ref d3dpp,
              MultisampleType.None
            );
          }
          // Tries hardware vertex processing first and falls back to software. FpuPreserve keeps
          // Direct3D from lowering the FPU precision of the calling thread.
          if ( rFy.CreateDevice(
                 LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(),
                 DeviceType.Hardware,
                 _tmpHWND,
                 (CreateFlags.FpuPreserve | CreateFlags.HardwareVertexProcessing),
                 d3dpp,
                 out NFd
               ) != 0
          ) {
            if ( rFy.CreateDevice(
                   LorlaRel.RTL.SharpDX.__Global.D3DADAPTER_DEFAULT(),
                   DeviceType.Hardware,
                   _tmpHWND,
                   (CreateFlags.FpuPreserve | CreateFlags.SoftwareVertexProcessing),
                   d3dpp, out NFd
                 ) != 0
            ) {
              throw new EGIS_Exception(
                __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL ),
                "ReInitD3D",
                1
              );
            }
          }

          IDirect3DDevice9Extender.GetDeviceCaps( NFd, out caps );
          // Retrieve degree of anisotropic filtering (help to avoid 'moire'-effect)
          tF0 = (uint)(  caps.MaxAnisotropy  );
          // Anisotropy is capped at 4, so a device reporting 16 gets 4 while one reporting 2 keeps
          // 2.
          if ( tF0 >= 4 ) {
            tF0 = 4;
          }

          // Init buffers
          if ( __inst.setBuffers() != 0 ) {
            throw new EGIS_Exception(
              __Global._rsrc( __Global.GIS_RS_ERR_3D_FAIL ),
              "ReInitD3D",
              2
            );
          }

          // common D3D bitmap for all textures
          arBitmap_w = new DRAROVEL_Bitmap( 16, 256 );

          // precalculate color and transparent arrays - both for
          // horizon basement and sky box textures
          makeSkyBoxTex() ;

          // make textures for horizon basement and sky box
          makeBasementTex() ;

          // set basic Direct3D settings
          if ( lightSwitch ) {
            lightOn();  // include light

          } else {
            lightOff();  // exclude light
          }
      }

      /// <summary>
      /// Presents the back buffer to the window, except while captureScreen is set, when the frame
      /// is left unpresented.
      /// </summary>
      protected internal override void blitToWindow() {
        if ( !captureScreen )
          IDirect3DDevice9Extender.Present( NFd, null, null, 0, null );
      }

      /// <summary>
      /// Releases the Direct3D objects and label info, empties vFA, UFn and vFX, then lets the base
      /// class release its geometry.
      /// </summary>
      protected internal override void releaseGeometry(
      ) {
          DRAROVEL_Renderer3DDirectX9 __inst = this;

          __inst.releaseAllInterfaces();
          __inst.releaseLabelInfo();

          int i, cnt;
          int _tmp2 = unchecked((int)(0) - 1);
          i            = 0;
          cnt          = 0;
          cnt = 0;
          if ( vFA != null ) {
            cnt = vFA.Length;
          }
          if ( cnt <= 0
               ? false
               :
               !( ( vFA[(int)(0)] != null ) || ( vFA[(int)(0)].Length ==
                                                      0 ) ) ) {
            cnt = 0;
          }
          // vFA is resized to zero length, dropping every per-tile subset row that addToMPatchBufT
          // and saveMPatchBufT filled.
          System.Array.Resize( ref vFA, 0 );
          if ( i <= _tmp2 ) {
            _tmp2 = _tmp2 + 1;
            while ( true ) {
              System.Array.Resize( ref vFA[(int)(i)], 0 );
              i++;
              if ( i == _tmp2 ) {
                break;
              }
            }
          }

          i            = 0;
          cnt          = 0;
          cnt = 0;
          if ( UFn != null ) {
            cnt = UFn.Length;
          }
          if ( cnt <= 0
               ? false
               :
               !( ( UFn[(int)(0)] != null ) || ( UFn[(int)(0)].Length ==
                                                         0 ) ) ) {
            cnt = 0;
          }
          System.Array.Resize( ref UFn, 0 );
          _tmp2 = unchecked((int)(0) - 1);
          if ( i <= _tmp2 ) {
            _tmp2 = _tmp2 + 1;
            while ( true ) {
              System.Array.Resize( ref UFn[(int)(i)], 0 );
              i++;
              if ( i == _tmp2 ) {
                break;
              }
            }
          }

          i            = 0;
          cnt          = 0;
          cnt = 0;
          if ( vFX != null ) {
            cnt = vFX.Length;
          }
          if ( cnt <= 0
               ? false
               :
               !( ( vFX[(int)(0)] != null ) || ( vFX[(int)(0)].Length ==
                                                          0 ) ) ) {
            cnt = 0;
          }
          System.Array.Resize( ref vFX, 0 );
          _tmp2 = unchecked((int)(0) - 1);
          if ( i <= _tmp2 ) {
            _tmp2 = _tmp2 + 1;
            while ( true ) {
              System.Array.Resize( ref vFX[(int)(i)], 0 );
              i++;
              if ( i == _tmp2 ) {
                break;
              }
            }
          }

          base.releaseGeometry();
      }

      protected internal override void setAmbientLightColor(
        int _val
      ) {
          // Builds an opaque grey from one channel value, so 128 gives equal red, green and blue
          // of 128.
          EFp = LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB( 255, _val, _val, _val );
      }

      /// <summary>
      /// Does nothing here; BFO, NF3 and lF7 are released in releaseAllInterfaces.
      /// </summary>
      protected internal override void releaseDataVB(
      ) {
      }
    #endregion
  }
}
