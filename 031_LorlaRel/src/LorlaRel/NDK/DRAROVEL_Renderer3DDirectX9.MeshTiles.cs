/*
 * Holds the mesh-tile part of the Direct3D 9 renderer: it creates textured TIN tile meshes, draws
 * the colored and textured TIN tiles, rescales the Z values stored in the vertex buffers of every
 * tile store, and draws one shape with a texture. Each tile family keeps a counter and parallel
 * arrays indexed by tile number; for textured TIN tiles, WFe, transpInfo.TTT and jFV are all
 * resized to meshTinTilesCounterT. The draw methods read those arrays and turn blending on or off
 * per tile from its stored alpha, where 255 means opaque. The two scaling methods edit vertex Z
 * values in place. The Z pass moves bases and keeps extruded heights, while the M pass keeps bases
 * and stretches heights, keeping the roof offset arrays in step for later Z passes.
 */
namespace LorlaRel.NDK
{
  using System.Windows.Forms;
  using System.Drawing;
  using System;
  using LorlaRel.RTL ;
  using LorlaRel.RTL.SharpDX;
  using Internal;
  using SD = global::System.Drawing;
  using SC = global::System.ComponentModel;
  using SDX = global::SharpDX;
  using SDX9 = global::SharpDX.Direct3D9;
  using SWF = global::System.Windows.Forms;
  public partial class DRAROVEL_Renderer3DDirectX9 : DRAROVEL_Renderer3DDirectXAbstract
  {
    #region Mesh part

      /// <summary>
      /// Add new modified tile to mesh store.
      /// </summary>
      /// <param name="_tri">
      /// number of triangles
      /// </param>
      /// <returns>
      /// 0 if OK, otherwise error code
      /// </returns>
      protected internal override int addTinMeshTileT(
        int _tri
      )
      {
        int hr ;
        Internal.DRAROVEL_Renderer3DMesh buffer ;

        // The counter is raised first, so the new tile's slot is counter-1 and WFe is grown to
        // hold it.
        meshTinTilesCounterT ++ ;
        Array.Resize( ref WFe, meshTinTilesCounterT );
        int ii = meshTinTilesCounterT-1 ;

        // The mesh has _tri faces and _tri*3 vertices, so no vertex is shared between triangles.
        // The vertex format (position, normal, diffuse, one texture coordinate set) matches the
        // DRAROVEL_Renderer3DTextureVertex stride that drawMeshTinTiles binds.
        hr = __Global.D3DXCreateMeshFVF( (uint)_tri,
                                         (uint)(_tri*3),
                                         SDX9.MeshFlags.SystemMemory,
                                         SDX9.VertexFormat.Position |SDX9.VertexFormat.Normal | SDX9.VertexFormat.Diffuse | SDX9.VertexFormat.Texture1,
                                         NFd,
                                         out buffer,
                                         BFO,
                                         NF3,
                                         lF7
                                       );
        // The mesh is stored in its slot before hr is checked.
        WFe[ii] = buffer ;

        // When creation fails, the store is released through freeMeshStore and the error code is
        // returned as is. transpInfo.TTT and jFV are not grown in that case.
        if ( hr != 0 )
        {
          freeMeshStore() ;
          return hr ;
        }

        // Transparency is kept as an alpha byte computed from a percentage. For example, a
        // Transparency of 40 gives 40/100*255 = 102 after TruncS. The setting comes from currentML
        // when it is set and from currentVL otherwise.
        Array.Resize( ref transpInfo.TTT, meshTinTilesCounterT );
        if ( currentML != null )
        {
          transpInfo.TTT[ii] = (uint)LorlaRel.RTL.__Global.TruncS( currentML.Transparency/100.0*255 );
        } else {
          transpInfo.TTT[ii] = (uint)LorlaRel.RTL.__Global.TruncS( currentVL.Transparency/100.0*255 );
        }

        // jFV is the per-tile texture array, parallel to WFe; the tile takes whatever mF1 holds at
        // this call.
        Array.Resize( ref jFV, meshTinTilesCounterT );
        jFV[ii] = mF1;

        // Fills the mesh vertices from the first tinBufT.NumPoints entries of tinBufT.TriLst.
        Array.Copy( tinBufT.TriLst, buffer.TextureBuffer, tinBufT.NumPoints );

        // Each triangle uses its own three consecutive vertices, with the last two swapped
        // (0,2,1), which reverses the winding. For example, triangle 1 gets indices 3,5,4. The
        // indices are 16-bit, so they cover vertex numbers up to 65535.
        var iinds = 0 ;
        for ( uint jj = 0; jj < _tri; jj++)
        {
          buffer.Indices[iinds+0] = (ushort)(iinds + 0) ;
          buffer.Indices[iinds+1] = (ushort)(iinds + 2) ;
          buffer.Indices[iinds+2] = (ushort)(iinds + 1) ;
          iinds += 3 ;
        }

        // Draws the new tile once right away, and the result of DrawSubset becomes the method's
        // return code.
        hr = (WFe[ii] as Internal.DRAROVEL_Renderer3DMesh).DrawSubset(0) ;
        return hr ;
      }

      /// <summary>
      /// Draw TIN tiles from mesh store.
      /// </summary>
      protected internal unsafe void drawMeshTinTiles(

      )
      {
        // Colored TIN tiles go first with no texture bound, since their vertices carry only color.
        if ( meshTinTilesCounterC > 0 )
        {
          NFd.SetTexture( 0, null) ;
          for ( int i = 0; i < meshTinTilesCounterC; i++ )
          {
            // A stored alpha of 255 means opaque, so blending is turned off. Any other value sets
            // up the blending operations again for that tile.
            if ( transpInfo.TCT[i] != 255 )
            {
              setTextureOperations() ;
            }
            else
            {
              blendOff() ;
            }

            (lF8[i] as Internal.DRAROVEL_Renderer3DMesh).DrawSubset(0) ;
          }

          // After the loop, alpha argument 1 of stage 0 is set back to the texture.
          NFd.SetTextureStageState( 0, SDX9.TextureStage.AlphaArg1, SDX9.TextureArgument.Texture) ;
        }

        // Textured tiles bind BFO with the textured vertex stride and the same vertex format used
        // when addTinMeshTileT created them.
        if ( meshTinTilesCounterT > 0 )
        {
          NFd.SetStreamSource( 0, BFO, 0, sizeof(DRAROVEL_Renderer3DTextureVertex) );
          NFd.SetFVF( SDX9.VertexFormat.Position |SDX9.VertexFormat.Normal | SDX9.VertexFormat.Diffuse | SDX9.VertexFormat.Texture1 ) ;

          for ( int i = 0; i < meshTinTilesCounterT; i++ )
          {
            if ( transpInfo.TTT[i] != 255 )
            {
              setTextureOperations() ;
            }
            else
            {
              blendOff() ;
            }

            // Each textured tile binds its own texture from jFV before drawing.
            NFd.SetTexture( 0, jFV[i] ) ;
            (WFe[i] as Internal.DRAROVEL_Renderer3DMesh).DrawSubset(0) ;

          }

          NFd.SetTextureStageState( 0, SDX9.TextureStage.AlphaArg1, SDX9.TextureArgument.Texture) ;
        }
      }

      /// <summary>
      /// Scale (changes height) mesh Z coordinates.
      /// </summary>
      /// <param name="_value">
      /// scalling value
      /// </param>
      protected internal override void scaleMeshTilesZ(
       double _value
      )
      {
       int    ii       ;
       int    jj       ;
       int    ntt      ;
       int    k        ;
       int    c        ;
       int    c0       ;
       bool   texturef ;
       float  Z1       ;
       float  Z2       ;
       float  Z1R      ;
       float  Z2R      ;
       float  delta    ;

       // DEM, wall, TIN and patch tiles scale every vertex Z directly. For example, Z 10 with
       // _value 2 becomes 20. Calling again with 0.5 brings it back, apart from float rounding.
       if (( meshDemTilesCounter > 0 ))
       {
         for ( ii = 0; ii < meshDemTilesCounter; ii++ )
         {
           ntt = (int)(RFw[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = RFw[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = (float) (buffer.TextureBuffer[jj].P.Z*_value);
           }
         }
       }

       if ( meshWallTilesCounter > 0 )
       {
         for ( ii = 0; ii < meshWallTilesCounter; ii++ )
         {
           ntt = (int)(kFs[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = kFs[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = (float) (buffer.TextureBuffer[jj].P.Z*_value);
           }
         }
       }

       if ( meshTinTilesCounterC > 0 )
       {
         for ( ii = 0; ii < meshTinTilesCounterC; ii++ )
         {
           ntt = (int)(lF8[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = lF8[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.ColorBuffer[jj].P.Z = (float) (buffer.ColorBuffer[jj].P.Z*_value);
           }
         }
       }

       if ( meshTinTilesCounterT > 0 )
       {
         for ( ii = 0; ii < meshTinTilesCounterT; ii++ )
         {
           ntt = (int)(WFe[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = WFe[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = (float) (buffer.TextureBuffer[jj].P.Z*_value);
           }
         }
       }

       if ( meshMPatchTilesCounterC > 0 )
       {
         for ( ii = 0; ii < meshMPatchTilesCounterC; ii++ )
         {
           ntt = (int)(zFa[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = zFa[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.ColorBuffer[jj].P.Z = (float) (buffer.ColorBuffer[jj].P.Z*_value);
           }
         }
       }

        if ( meshMPatchTilesCounterT > 0 )
       {
         for ( ii = 0; ii < meshMPatchTilesCounterT; ii++ )
         {
           ntt = (int)(iFT[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = iFT[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = (float) (buffer.TextureBuffer[jj].P.Z*_value);
           }
         }
       }

       // Vector wall tiles are edited in the scratch list vTLBufCW.TriLst. Only the Z values are
       // copied back afterwards.
       if ( meshVectTilesCounterCW > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterCW; ii++ )
         {
           ntt = (int)(HFW[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           Array.Copy( (HFW[ii] as Internal.DRAROVEL_Renderer3DMesh).ColorBuffer, vTLBufCW.TriLst, ntt);
           var buffer = HFW[ii] as DRAROVEL_Renderer3DMesh ;

           c = 0 ;
           // Walls are read in groups of six vertices. The pairs c/c+1 and c+4/c+5 are base/top
           // edges, and c+3 and c+2 repeat the tops of c+1 and c+4. The loop body runs at least
           // once, so each wall mesh needs at least six vertices.
           while (true)
           {
             Z1 = vTLBufCW.TriLst[c].P.Z;
             Z2 = vTLBufCW.TriLst[c+1].P.Z;
             Z1R = vTLBufCW.TriLst[c+4].P.Z;
             Z2R = vTLBufCW.TriLst[c+5].P.Z;

             // The base is scaled and the top is placed at the scaled base plus the original
             // height. For example, base 10 and top 15 with _value 2 become 20 and 25.
             delta = Z2 - Z1 ;

             vTLBufCW.TriLst[c].P.Z = (float) (Z1*_value);
             vTLBufCW.TriLst[c+1].P.Z = vTLBufCW.TriLst[c].P.Z + delta ;

             vTLBufCW.TriLst[c+3].P.Z = vTLBufCW.TriLst[c+1].P.Z ;

             delta = Z2R - Z1R ;

             vTLBufCW.TriLst[c+4].P.Z = (float) (Z1R*_value);
             vTLBufCW.TriLst[c+5].P.Z = vTLBufCW.TriLst[c+4].P.Z + delta ;

             vTLBufCW.TriLst[c+2].P.Z = vTLBufCW.TriLst[c+4].P.Z ;

             c += 6 ;

             if ( c >= ntt)
             {
               break ;
             }
           }

           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.ColorBuffer[jj].P.Z = vTLBufCW.TriLst[jj].P.Z;
           }
         }
       }

       if ( meshVectTilesCounterCR > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterCR; ii++ )
         {
           ntt = (int)(mFS[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = mFS[ii] as DRAROVEL_Renderer3DMesh ;
           for ( jj = 0; jj < ntt; jj++ )
           {
             // arVectPolyRoofC holds each roof vertex's height above its base, so only the base
             // part is scaled. For example, Z 25 with offset 5 and _value 2 gives (25-5)*2+5 = 45.
             buffer.ColorBuffer[jj].P.Z = (float) ((buffer.ColorBuffer[jj].P.Z-arVectPolyRoofC[ii][jj])*_value+arVectPolyRoofC[ii][jj]);
           }
         }
       }

       // Same six-vertex wall pass as above, for textured walls through the scratch list
       // vTLBufTW.TriLst.
       if ( meshVectTilesCounterTW > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterTW; ii++ )
         {
           ntt = (int)(JFl[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           Array.Copy( (JFl[ii] as Internal.DRAROVEL_Renderer3DMesh).TextureBuffer, vTLBufTW.TriLst, ntt);
           var buffer = JFl[ii] as DRAROVEL_Renderer3DMesh ;

           c = 0 ;
           while (true)
           {
             Z1 = vTLBufTW.TriLst[c].P.Z;
             Z2 = vTLBufTW.TriLst[c+1].P.Z;
             Z1R = vTLBufTW.TriLst[c+4].P.Z;
             Z2R = vTLBufTW.TriLst[c+5].P.Z;

             delta = Z2 - Z1 ;

             vTLBufTW.TriLst[c].P.Z = (float) (Z1*_value);
             vTLBufTW.TriLst[c+1].P.Z = vTLBufTW.TriLst[c].P.Z + delta ;

             vTLBufTW.TriLst[c+3].P.Z = vTLBufTW.TriLst[c+1].P.Z ;

             delta = Z2R - Z1R ;

             vTLBufTW.TriLst[c+4].P.Z = (float) (Z1R*_value);
             vTLBufTW.TriLst[c+5].P.Z = vTLBufTW.TriLst[c+4].P.Z + delta ;

             vTLBufTW.TriLst[c+2].P.Z = vTLBufTW.TriLst[c+4].P.Z ;

             c += 6 ;

             if ( c >= ntt)
             {
               break ;
             }
           }

           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = vTLBufTW.TriLst[jj].P.Z;
           }
         }
       }

       if ( meshVectTilesCounterTR > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterTR; ii++ )
         {
           ntt = (int)(hFq[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = hFq[ii] as DRAROVEL_Renderer3DMesh ;

           for ( jj = 0; jj < ntt; jj++ )
           {
             // Same base-only scaling as the colored roofs, using the offsets in arVectPolyRoofT.
             buffer.TextureBuffer[jj].P.Z = (float) ((buffer.TextureBuffer[jj].P.Z-arVectPolyRoofT[ii][jj])*_value+arVectPolyRoofT[ii][jj]);
           }

         }
       }

       if ( meshLineTilesCounter > 0 )
       {
         for ( ii = 0; ii < meshLineTilesCounter; ii++ )
         {
           // A line tile is read as runs. Each run starts with vertex pairs that share X and Y,
           // which are vertical segments.
           ntt = meshLineTiles[ii].Count ;

           c = 0;
           c0 = 0 ;

           while(true)
           {
             k = 0;
             // k counts the vertices in the leading run of vertical pairs found from c. The scan
             // stops at the first pair whose X or Y differ, or at the end of the buffer.
             while(true)
             {
               if ((meshLineTiles[ii].Buffer[c].P.X == meshLineTiles[ii].Buffer[c+1].P.X)&&
                   (meshLineTiles[ii].Buffer[c].P.Y == meshLineTiles[ii].Buffer[c+1].P.Y))
               {
                 k += 2 ;
               }
               else
               {
                 break ;
               }

               c += 2 ;
               if ( c >= ntt)
               {
                 break ;
               }
             }

             // When no vertical pair starts the run, every vertex of the tile has its Z scaled,
             // and the tile is finished.
             if ( k == 0 )
             {
               for ( jj = 0; jj < ntt; jj++ )
               {
                 meshLineTiles[ii].Buffer[jj].P.Z = (float) (meshLineTiles[ii].Buffer[jj].P.Z*_value);
               }

               c0 = ntt ;
             }
             else
             if ( k == ntt )
             {
               // When the whole tile is vertical pairs, each pair keeps its height above a scaled
               // base. For example, bottom 10 and top 13 with _value 2 become 20 and 23.
               jj = 0 ;
               while(true)
               {
                 delta = meshLineTiles[ii].Buffer[jj+1].P.Z - meshLineTiles[ii].Buffer[jj].P.Z;
                 meshLineTiles[ii].Buffer[jj+1].P.Z = (float) ((meshLineTiles[ii].Buffer[jj+1].P.Z-delta)*_value+delta);
                 meshLineTiles[ii].Buffer[jj].P.Z = (float) (meshLineTiles[ii].Buffer[jj].P.Z*_value);

                 jj += 2 ;
                 if ( jj >= k)
                 {
                   break ;
                 }
               }

               c0 = jj ;
             }
             else
             {
               // For a mixed tile, k vertices of vertical pairs are followed by k vertices that
               // take the new top Z values. For example, with k=4 at c0=0, vertices 4 and 7 take
               // the top of vertex 1, and vertices 5 and 6 take the top of vertex 3; then c0
               // becomes 8.
               jj = c0 ;
               texturef = true ;
               while(true)
               {
                 delta = meshLineTiles[ii].Buffer[jj+1].P.Z - meshLineTiles[ii].Buffer[jj].P.Z;
                 meshLineTiles[ii].Buffer[jj+1].P.Z = (float) ((meshLineTiles[ii].Buffer[jj+1].P.Z-delta)*_value+delta);
                 meshLineTiles[ii].Buffer[jj].P.Z = (float) (meshLineTiles[ii].Buffer[jj].P.Z*_value);

                 // texturef marks the first pair of the run, whose top Z goes to the first and
                 // last slots of the following block; later pairs fill the slots between.
                 if (texturef)
                 {
                   meshLineTiles[ii].Buffer[jj+k].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   meshLineTiles[ii].Buffer[jj+k+k-1].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   texturef = false ;
                 }
                 else
                 {
                   meshLineTiles[ii].Buffer[jj-1+k].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   meshLineTiles[ii].Buffer[jj+k].P.Z   = meshLineTiles[ii].Buffer[jj+1].P.Z;
                 }

                 jj += 2 ;
                 if (jj >= c0+k)
                 {
                   break ;
                 }
               }

               // The run covered its k pair vertices and the k following vertices, so the next
               // scan starts 2k further on.
               c0 = c0+2*k ;
             }

             if ( c0 >= ntt)
             {
               break ;
             }
             c = c0 ;
           }
         }
       }

       // Labels keep their height above the base: LabelB is scaled, and LabelZ becomes the scaled
       // LabelB plus the old difference.
       if ( aFi != null )
       {
         for ( ii = 0; ii < aFi.Length; ii++ )
         {
           delta = (float)(aFi[ii].LabelZ-aFi[ii].LabelB  );
           aFi[ii].LabelZ = (aFi[ii].LabelZ-delta)*_value+delta;
           aFi[ii].LabelB = aFi[ii].LabelB*_value;
         }
       }
      }

      /// <summary>
      /// Scale (changes height) mesh M coordinates.
      /// </summary>
      /// <param name="_value">
      /// scalling value
      /// </param>
      protected internal override void scaleMeshTilesM(
        double _value
      )
      {
       int     ii       ;
       int     jj       ;
       int     ntt      ;
       int     k        ;
       int     c        ;
       int     c0       ;
       bool    texturef ;
       float   Z1       ;
       float   Z2       ;
       float   Z1R      ;
       float   Z2R      ;
       float   delta    ;

       // This pass keeps each wall base in place and multiplies the wall height by _value. For
       // example, base 10 and top 15 with _value 2 give a top of 20. The six-vertex layout and the
       // copy back of Z values are the same as in scaleMeshTilesZ.
       if ( meshVectTilesCounterCW > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterCW; ii++ )
         {
           ntt = (int)(HFW[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           Array.Copy( (HFW[ii] as Internal.DRAROVEL_Renderer3DMesh).ColorBuffer, vTLBufCW.TriLst, ntt);
           var buffer = HFW[ii] as DRAROVEL_Renderer3DMesh ;

           c = 0 ;
           while (true)
           {
             Z1 = vTLBufCW.TriLst[c].P.Z;
             Z2 = vTLBufCW.TriLst[c+1].P.Z;
             Z1R = vTLBufCW.TriLst[c+4].P.Z;
             Z2R = vTLBufCW.TriLst[c+5].P.Z;

             delta = (float) ((Z2 - Z1)*_value) ;

             vTLBufCW.TriLst[c].P.Z = Z1;
             vTLBufCW.TriLst[c+1].P.Z = vTLBufCW.TriLst[c].P.Z + delta ;

             vTLBufCW.TriLst[c+3].P.Z = vTLBufCW.TriLst[c+1].P.Z ;

             delta = (float) ((Z2R - Z1R)*_value) ;

             vTLBufCW.TriLst[c+4].P.Z = Z1R;
             vTLBufCW.TriLst[c+5].P.Z = vTLBufCW.TriLst[c+4].P.Z + delta ;

             vTLBufCW.TriLst[c+2].P.Z = vTLBufCW.TriLst[c+4].P.Z ;

             c += 6 ;
             if ( c >= ntt)
             {
               break ;
             }
           }

           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.ColorBuffer[jj].P.Z = vTLBufCW.TriLst[jj].P.Z;
           }
         }
       }

       if ( meshVectTilesCounterCR > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterCR; ii++ )
         {
           ntt = (int)(mFS[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = mFS[ii] as DRAROVEL_Renderer3DMesh ;

           for ( jj = 0; jj < ntt; jj++ )
           {
             // The roof height above its base is scaled, and the stored offset is scaled along
             // with it. For example, Z 25 with offset 5 and _value 2 gives 30, and the offset
             // becomes 10. This keeps the next scaleMeshTilesZ call in step with the new heights.
             buffer.ColorBuffer[jj].P.Z = (float) (buffer.ColorBuffer[jj].P.Z-arVectPolyRoofC[ii][jj]+arVectPolyRoofC[ii][jj]*_value);
             arVectPolyRoofC[ii][jj] = (float) (arVectPolyRoofC[ii][jj]*_value);
           }
         }
       }

       if ( meshVectTilesCounterTW > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterTW; ii++ )
         {
           ntt = (int)(JFl[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           Array.Copy( (JFl[ii] as Internal.DRAROVEL_Renderer3DMesh).TextureBuffer, vTLBufTW.TriLst, ntt);
           var buffer = JFl[ii] as DRAROVEL_Renderer3DMesh ;

           c = 0 ;
           while (true)
           {
             Z1 = vTLBufTW.TriLst[c].P.Z;
             Z2 = vTLBufTW.TriLst[c+1].P.Z;
             Z1R = vTLBufTW.TriLst[c+4].P.Z;
             Z2R = vTLBufTW.TriLst[c+5].P.Z;

             delta = (float) ((Z2 - Z1)*_value) ;

             vTLBufTW.TriLst[c].P.Z = Z1;
             vTLBufTW.TriLst[c+1].P.Z = vTLBufTW.TriLst[c].P.Z + delta ;

             vTLBufTW.TriLst[c+3].P.Z = vTLBufTW.TriLst[c+1].P.Z ;

             delta = (float) ((Z2R - Z1R)*_value) ;

             vTLBufTW.TriLst[c+4].P.Z = Z1R;
             vTLBufTW.TriLst[c+5].P.Z = vTLBufTW.TriLst[c+4].P.Z + delta ;

             vTLBufTW.TriLst[c+2].P.Z = vTLBufTW.TriLst[c+4].P.Z ;

             c += 6 ;

             if ( c >= ntt)
             {
               break ;
             }
           }

           for ( jj = 0; jj < ntt; jj++ )
           {
             buffer.TextureBuffer[jj].P.Z = vTLBufTW.TriLst[jj].P.Z;
           }
         }
       }

       if ( meshVectTilesCounterTR > 0 )
       {
         for ( ii = 0; ii < meshVectTilesCounterTR; ii++ )
         {
           ntt = (int)(hFq[ii] as Internal.DRAROVEL_Renderer3DMesh).GetNumberOfVertices();
           var buffer = hFq[ii] as DRAROVEL_Renderer3DMesh ;

           for ( jj = 0; jj < ntt; jj++ )
           {
             // Same height scaling and offset update as the colored roofs, using arVectPolyRoofT.
             buffer.TextureBuffer[jj].P.Z = (float) (buffer.TextureBuffer[jj].P.Z-arVectPolyRoofT[ii][jj]+arVectPolyRoofT[ii][jj]*_value);
             arVectPolyRoofT[ii][jj] = (float) (arVectPolyRoofT[ii][jj]*_value);
           }

         }
       }

       if ( meshLineTilesCounter > 0 )
       {
         for ( ii = 0; ii < meshLineTilesCounter; ii++ )
         {
           ntt = meshLineTiles[ii].Count ;

           c = 0;
           c0 = 0 ;

           while(true)
           {
             k = 0;
             while(true)
             {
               if ((meshLineTiles[ii].Buffer[c].P.X == meshLineTiles[ii].Buffer[c+1].P.X)&&
                   (meshLineTiles[ii].Buffer[c].P.Y == meshLineTiles[ii].Buffer[c+1].P.Y))
               {
                 k += 2 ;
               }
               else
               {
                 break ;
               }

               c += 2 ;

               if ( c >= ntt)
               {
                 break ;
               }
             }

             // A tile with no leading vertical pair has no height to scale and is left unchanged.
             if ( k == 0 )
             {
               c0 = ntt ;
             }
             else
             if ( k == ntt )
             {
               // Each vertical pair keeps its bottom and sets its top to bottom plus the old
               // height times _value.
               jj = 0 ;
               while(true)
               {
                 delta = (float)((meshLineTiles[ii].Buffer[jj+1].P.Z - meshLineTiles[ii].Buffer[jj].P.Z)*_value);
                 meshLineTiles[ii].Buffer[jj+1].P.Z = (float) (meshLineTiles[ii].Buffer[jj].P.Z+delta);

                 jj += 2 ;
                 if ( jj >= k)
                 {
                   break ;
                 }
               }

               c0 = jj ;
             }
             else
             {
               // Mixed runs scale the pair heights and then copy the tops into the following k
               // vertices, in the same slot pattern as scaleMeshTilesZ.
               jj = c0 ;
               texturef = true ;
               while(true)
               {
                 delta = (float)((meshLineTiles[ii].Buffer[jj+1].P.Z - meshLineTiles[ii].Buffer[jj].P.Z)*_value);
                 meshLineTiles[ii].Buffer[jj+1].P.Z = (float) (meshLineTiles[ii].Buffer[jj].P.Z+delta);

                 if (texturef)
                 {
                   meshLineTiles[ii].Buffer[jj+k].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   meshLineTiles[ii].Buffer[jj+k+k-1].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   texturef = false ;
                 }
                 else
                 {
                   meshLineTiles[ii].Buffer[jj-1+k].P.Z = meshLineTiles[ii].Buffer[jj+1].P.Z;
                   meshLineTiles[ii].Buffer[jj+k].P.Z   = meshLineTiles[ii].Buffer[jj+1].P.Z;
                 }

                 jj += 2 ;
                 if (jj >= c0+k)
                 {
                   break ;
                 }
               }

               c0 = c0+2*k ;
             }

             if ( c0 >= ntt)
             {
               break ;
             }
             c = c0 ;
           }
         }
       }

       if ( aFi != null )
       {
         for ( ii = 0; ii < aFi.Length; ii++ )
         {
           // The label base stays in place and LabelZ moves to base plus the scaled height.
           delta = (float)((aFi[ii].LabelZ-aFi[ii].LabelB)*_value);
           aFi[ii].LabelZ = aFi[ii].LabelB+delta;
         }
       }
      }

      /// <summary>
      /// Vector texture drawing.
      /// </summary>
      /// <param name="_shp">
      /// Shape
      /// </param>
      /// <param name="_part">
      /// if true then part draw, if false outline draw
      /// </param>
      /// <param name="_data">
      /// buffer with vertex data
      /// </param>
      /// <param name="_prim">
      /// primitives type: 0-list, 1-strip
      /// </param>
      /// <param name="_num">
      /// number of points
      /// </param>
      /// <param name="_len">
      /// maximum length for texture
      /// </param>
      /// <returns>
      /// 0 if OK
      /// </returns>
      protected internal override unsafe int drawVectorTexture( object   _shp,
                                                                bool     _part,
                                                                DRAROVEL_Renderer3DColorVertex[] _data,
                                                                int      _prim,
                                                                int      _num,
                                                                double   _len
                                                              )
      {
        DRAROVEL_Renderer3DTextureVertex[] texBuf = null ;
        double                         len    ;
        double                         deltal ;
        double                         delta  ;
        DRAROVEL_Extent                    vExt   ;
        DRAROVEL_Point                     vExtZ   = default(DRAROVEL_Point) ;
        DRAROVEL_Point                     vMeshUV = default(DRAROVEL_Point) ;
        bool                           texdir  ;

        uint  transp ;
        int nP ;

        DRAROVEL_Renderer3DShape shp = _shp as DRAROVEL_Renderer3DShape ;

        // A local copy is used because the outline pass flips the direction as it goes, and the
        // texDir field must not change.
        texdir = texDir;
        // The part fill uses the shape's Texture and the outline uses its OutlineTexture, both
        // looked up through the texture cache into TFb.
        if (_part)
          TFb = (oTextureHelper as DRAROVEL_Renderer3DTextureCache).GetTexture(shp.Texture);
        else
          TFb = (oTextureHelper as DRAROVEL_Renderer3DTextureCache).GetTexture(shp.OutlineTexture);

        // texBuf holds _num vertices for a strip (1) and _num*3 for a list (0). For any other
        // _prim it stays null.
        switch ( _prim )
        {
          case 1  : System.Array.Resize <DRAROVEL_Renderer3DTextureVertex>( ref texBuf, _num);
                    break ;
          case 0  : System.Array.Resize <DRAROVEL_Renderer3DTextureVertex>( ref texBuf, _num*3);
                    break ;
        }

        // A selected shape takes its alpha from the selection transparency; otherwise it uses the
        // current vector layer's transparency.
        if (shp.IsSelected)
          transp = (uint)LorlaRel.RTL.__Global.TruncS( oGIS.SelectionTransparency/100.0*255 );
        else
          transp = (uint)LorlaRel.RTL.__Global.TruncS( currentVL.Transparency/100.0*255 );

        nP = _num ;
        if (_part)
        {
          switch ( _prim )
          {
            case 1  : nP = _num; break ;
            case 0  : nP = _num*3 ; break ;
          }

          // The shape's extent is passed to vectTexVal, which turns each vertex's X and Y into
          // texture coordinates; when texdir is false, U is mirrored as 1-U.
          vExt = shpExt3D(_data, nP );
          for (int i=0; i<nP;i++)
          {
            texBuf[i].P = _data[i].P ;
            texBuf[i].N = _data[i].N ;

            if (shp.IsSelected)
              texBuf[i].Color = (uint)LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB((int)transp,oGIS.SelectionGisColor.R, oGIS.SelectionGisColor.G, oGIS.SelectionGisColor.B);
            else
              texBuf[i].Color = (uint)LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB((int)transp,shp.Color.R, shp.Color.G, shp.Color.B);

            vMeshUV.X = texBuf[i].P.X ;
            vMeshUV.Y = texBuf[i].P.Y ;
            vMeshUV = vectTexVal( vExt, vMeshUV );
            if (texdir)
            {
              texBuf[i].Tu = (float)vMeshUV.X ;
              texBuf[i].Tv = (float)vMeshUV.Y ;
            }
            else
            {
              texBuf[i].Tu = (float)(1- vMeshUV.X) ;
              texBuf[i].Tv = (float)vMeshUV.Y ;
            }
          }

          // nP is changed from a vertex count into a triangle count: _num-2 for a strip, and _num
          // for a list, which holds _num*3 vertices.
          switch ( _prim )
          {
            case 1  : nP = _num-2; break ;
            case 0  : nP = _num ; break ;
          }
        }
        else
        {
          // Unless texMode is set, zRange gives the lowest Z (X) and the highest Z (Y), which are
          // used to map V.
          if (!texMode)
            vExtZ = zRange(_data,_num) ;
          // The outline is handled as a strip of vertex pairs, so it has _num-2 triangles.
          nP = _num-2 ;
          // A _len of 0 falls back to markerLgth as the length of one texture repeat.
          len = _len ;
          if (len==0)
            len = markerLgth ;
          deltal = 0 ;
          for (int i=0; i<_num;i++)
          {
            texBuf[i].P = _data[i].P ;
            texBuf[i].N = _data[i].N ;

            if (shp.IsSelected)
              texBuf[i].Color = (uint)LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB((int)transp,oGIS.SelectionGisColor.R, oGIS.SelectionGisColor.G, oGIS.SelectionGisColor.B);
            else
              texBuf[i].Color = (uint)LorlaRel.RTL.SharpDX.__Global.D3DCOLOR_ARGB((int)transp,shp.OutlineColor.R, shp.OutlineColor.G, shp.OutlineColor.B);

            // Even vertices add the flat XY distance from the previous even vertex to deltal. When
            // deltal passes len, it goes back to 0 and the direction flips, so the texture runs
            // back and forth. For example, with len 10 and steps of 4, U goes 0.4, 0.8, then
            // restarts reversed.
            if ((i%2)==0)
            {
              if (i>=2)
              {
                delta = Math.Sqrt(
                                   (texBuf[i].P.X-texBuf[i-2].P.X)*(texBuf[i].P.X-texBuf[i-2].P.X)+
                                   ((texBuf[i].P.Y-texBuf[i-2].P.Y)*(texBuf[i].P.Y-texBuf[i-2].P.Y))
                                 );
                deltal += delta ;
              }

              if ( deltal > len )
              {
               deltal = 0 ;
               texdir = !texdir ;
              }

              if ( texdir )
                texBuf[i].Tu = (float) (deltal/len);
              else
                texBuf[i].Tu = (float) (1- (deltal/len));
              // With texMode set, V is 1 on even vertices and 0 on odd ones. Otherwise V is 1 at
              // the lowest Z and 0 at the highest Z.
              if ( texMode )
                texBuf[i].Tv = 1 ;
              else
                texBuf[i].Tv = (float)(1 - (texBuf[i].P.Z-vExtZ.X)/(vExtZ.Y-vExtZ.X));
            }
            else
            {
              // Odd vertices reuse U from the even vertex before them, so both ends of a pair
              // share the same texture column.
              texBuf[i].Tu = texBuf[i-1].Tu ;
              if ( texMode )
                texBuf[i].Tv = 0 ;
              else
                texBuf[i].Tv = (float)(1 - (texBuf[i].P.Z-vExtZ.X)/(vExtZ.Y-vExtZ.X));
            }
          }
        }

        // Binds BFO and the textured vertex format, and binds TFb. Blending is set up only when
        // the alpha is below 255; when opaque, the blend state is left as it was.
        NFd.SetStreamSource( 0, BFO, 0, sizeof(DRAROVEL_Renderer3DTextureVertex) );
        NFd.SetFVF( SDX9.VertexFormat.Position |SDX9.VertexFormat.Normal | SDX9.VertexFormat.Diffuse | SDX9.VertexFormat.Texture1 ) ;

        NFd.SetTexture( 0, TFb ) ;
        if (transp != 255)
          setTextureOperations() ;

        // Both helpers receive nP as the triangle count worked out above, along with the part or
        // outline flag.
        switch ( _prim )
        {
          case 1  : triStripToListT( _part, texBuf, nP );
                    break ;
          case 0  : triListToListT( _part, texBuf, nP  );
                    break ;
        }

        // Rebinds NF3 with the color vertex format, unbinds the texture and resets alpha argument
        // 1, leaving the device set for color-only vertices.
        NFd.SetStreamSource( 0, NF3, 0, sizeof(DRAROVEL_Renderer3DColorVertex) );
        NFd.SetFVF( SDX9.VertexFormat.Position | SDX9.VertexFormat.Normal | SDX9.VertexFormat.Diffuse ) ;
        NFd.SetTexture( 0, null) ;
        NFd.SetTextureStageState( 0, SDX9.TextureStage.AlphaArg1, SDX9.TextureArgument.Texture) ;

        // Always returns 0, whatever the draw helpers did.
        return 0 ;
      }
    #endregion Mesh part
  }

}
