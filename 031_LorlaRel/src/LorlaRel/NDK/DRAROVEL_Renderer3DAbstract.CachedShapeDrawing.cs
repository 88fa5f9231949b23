/*
 * Converts one cached 3D shape (polygon, polyline or point) into coloured vertex arrays and issues
 * the draw calls for walls, roofs, edges, lines and markers in the 3D view. Each of the three
 * drawXFromCache methods follows the same path. It copies the shape's settings into instance
 * fields (o7r, q7y, srcShpType, noRoof, noWall, arBmp, ouBmp) and resets the running minima A7d
 * and T7O. It then maps every source point from vectExtent into roughExtent, takes a ground Z from
 * the DEM grid, and builds a base vertex plus a top vertex raised by the point's M value. Each
 * part is then passed through winding, basement, wall and roof helpers. Every draw call is
 * preceded by fillBufferInfoEntry with a kind code, the shape Uid and the part index. The computed
 * label heights are written back to the shape as LabelZ and LabelB.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;


namespace LorlaRel.NDK
{
 using LorlaRel.NDK;
 
  /// <summary>
  ///   Abstract class for 3D viewer window renderer.
  /// </summary>
  public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable {

    /// <summary>
    ///   Draw a shape from cache.
    /// </summary>
    /// <param name="_shp">
    ///   shape to draw
    /// </param>
    /// <returns>
    ///   True if success.
    /// </returns>
    protected internal Boolean drawPolyFromCache(Object _shp)
    {
      UInt32 color, outlinecolor;
      Double d_s1, d_s2;
      Double l_maxz;
      Double area;
      int i,j,k;
      Boolean clockwise;
      Boolean flat;
      DRAROVEL_Point3D pt, l_prevpt;
      DRAROVEL_ShapeType shptype;
      int l_size ;
      Double l_len;
      DRAROVEL_Renderer3DColorVertex[] sdata1 = null;

      // A null shape has nothing to draw and is reported as success.
      if (_shp == null)
        return true;
      d_s1 = 0;
      d_s2 = 0;
      l_len = 0;
      flat = true;
      l_prevpt = default(DRAROVEL_Point3D);
      k      = 0;
      clockwise = true;
      DRAROVEL_Renderer3DShape shpTmp = _shp as DRAROVEL_Renderer3DShape;
      // Ground and basement modes go into fields rather than locals; the branches below, and the
      // adjustBasement calls, test them for the current shape.
      o7r             = shpTmp.Ground;
      q7y             = shpTmp.Basement;
      // Layer transparency is a percentage turned into an alpha byte: 100 gives 255 and 0 gives 0.
      UInt32 transpa = (UInt32)(TruncS(currentVL.Transparency / 100.0 * 255.0));
      // Both minima start near the float maximum so the first vertex always lowers them. They are
      // reset only once per call, so while part i is drawn they hold the minima over parts 0..i.
      A7d             = 3.4e+38;
      T7O             = 3.4e+38;

      shptype         = shpTmp.ShapeType;
      srcShpType      = shptype;

      // pardata is filled in pairs: even index is the base vertex on the ground, the following odd
      // index is the top vertex at the same X,Y.
      ulData sdata = default(ulData);
      // -1 is handed to drawPolygonRoof as the area argument; nothing in this method computes an
      // area.
      area = -1;
      DRAROVEL_Color outlineColor = shpTmp.OutlineColor;
      byte outlineR = outlineColor.R;
      byte outlineG = outlineColor.G;
      byte outlineB = outlineColor.B;


      // For renderer3D 2, red and blue are passed in swapped order to color2ARGB; every colour
      // built in this file follows the same rule.
      if (renderer3D == 2)
      {
        outlinecolor  = color2ARGB(transpa, outlineB,  outlineG,  outlineR);
      }
      else
      {
        outlinecolor  = color2ARGB(transpa, outlineR,  outlineG,  outlineB);
      }
      
      DRAROVEL_Color color1 = shpTmp.Color;
      byte colorR = color1.R;   
      byte colorG = color1.G;
      byte colorB = color1.B;
      if (renderer3D == 2)
      {
        color = color2ARGB(transpa, colorB,  colorG,  colorR);
      }
      else
      {
        color = color2ARGB(transpa, colorR,  colorG,  colorB);
      }
      
      // These four flags decide below whether roofs, walls, wall textures (ouBmp) and roof
      // textures (arBmp) are drawn.
      if (!shpTmp.ShowCeiling)
      {
        noRoof = true;
      }
      else
      {
        noRoof = false;
      }
      if (!shpTmp.ShowWalls)
      {
        noWall = true;
      }
      else
      {
        noWall = false;
      }
      if (IsStringEmpty(shpTmp.Texture))
      {
        arBmp = false;
      }
      else
      {
        arBmp = true;
      }
      if (IsStringEmpty(shpTmp.OutlineTexture))
      {
        ouBmp = false;
      }
      else
      {
        ouBmp = true;
      }
      // A selected shape is drawn with the selection colour and selection transparency for both
      // fill and outline, replacing the shape's own colours.
      if (shpTmp.IsSelected)
      {
        outlineR = oGIS.SelectionGisColor.R;
        outlineG = oGIS.SelectionGisColor.G;
        outlineB = oGIS.SelectionGisColor.B;
        if (renderer3D == 2)
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), outlineB, outlineG, outlineR);
        }
        else
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), outlineR, outlineG, outlineB);
        }
        outlinecolor = color;
      }

      // calculate clockwise direction only once time
      (oPolyRoof as DRAROVEL_Tessellation).Reset();

      // recalculate Z value and outline

      l_maxz = 0;
      // Each part is processed and drawn on its own, but the winding found for part 0 and the
      // running minima carry over to later parts.
      for (i=0; i< shpTmp.GetNumParts(); i++)
      {
        // Two vertices per source point; Array.Resize creates the array on the first part and
        // resizes it for later parts.
        Array.Resize(ref sdata.pardata, 2 * (shpTmp.GetPartSize(i)));
        k = 0;
        l_size = shpTmp.GetPartSize(i)-1;
        for (j=0; j<=l_size; j++)
        {
          pt = shpTmp.GetPoint3D(i,j);

          // Undefined values are zeroed before scaling, so they contribute no height.
          if (pt.M < -1e+30 || pt.M > 1e+30) // is not defined
            pt.M = 0;
          if (pt.Z < -1e+30 || pt.Z > 1e+30) // is not defined
            pt.Z = 0;

       
          // For part 0 only, the shoelace terms x_prev*y - x*y_prev are summed on raw source
          // coordinates. Example: (0,0),(0,1),(1,0) gives 0 + (0*0 - 1*1) = -1, a negative sum,
          // which is treated as clockwise below.
          if (i==0)
          {
            if (j > 0 ) 
            {
              l_maxz = l_maxz + ( l_prevpt.X * (pt.Y) - (pt.X) * l_prevpt.Y);
            }
            l_prevpt = pt;
          }

          pt.Z = pt.Z * shpTmp.ScaleZ;
          pt.M = pt.M * shpTmp.ScaleM;

          // flat is never set back to true, so once any vertex has a non-zero M, walls are allowed
          // for that part and every later part.
          if ( pt.M != 0 )
            flat = false ;


          double vx, vy;
          // vx and vy are fractions measured from the max edge. Example: vectExtent X 0..100,
          // roughExtent X -1..1, pt.X 25 gives vx 0.75 and X = 1 - 0.75*2 = -0.5. Y is flipped, so
          // pt.Y at YMax lands on roughExtent.YMin.
          vx = (vectExtent.XMax - pt.X) / (vectExtent.XMax - vectExtent.XMin);
          vy = (vectExtent.YMax - pt.Y) / (vectExtent.YMax - vectExtent.YMin);

          sdata.pardata[k].P.X = (float) (roughExtent.XMax - vx * (roughExtent.XMax - roughExtent.XMin));
          sdata.pardata[k].P.Y = (float) (roughExtent.YMin + vy * (roughExtent.YMax - roughExtent.YMin));
          // Every renderer except 1 has its Y axis negated here.
          if ( renderer3D != 1 )
          {
            sdata.pardata[k].P.Y = - sdata.pardata[k].P.Y ;
          }


          // calculate z value
          int tmpx = demFrameSize - (int)TruncS(vx * demFrameSize);
          // DEM cell indexes come from the same fractions. Example: demFrameSize 100, vx 0.75, vy
          // 0.2 gives tmpx 25 and tmpy 20.
          int tmpy = (int)(TruncS(vy * demFrameSize));


          // Only cells 0..demFrameSize-2 are sampled; anything else, including a point exactly on
          // XMax (tmpx equals demFrameSize), gets defaultZ.
          if ((tmpy >= 0) && (tmpy < demFrameSize-1) && (tmpx >= 0) && (tmpx < demFrameSize-1))
            sdata.pardata[k].P.Z = zValue(tmpx, tmpy );
          else
            sdata.pardata[k].P.Z = defaultZ;

          // map extent to ground level
          if (o7r == DRAROVEL_3DGroundType.AboveDem)
          {
            // if z-factor set, map into user-defined altitude range
            sdata.pardata[k].P.Z = (float) ( sdata.pardata[k].P.Z + projFactor * pt.Z * zFactor / zUnit);
          }
          else if (o7r == DRAROVEL_3DGroundType.AboveZero)
          {
            // AboveZero ignores the DEM height and uses the point's own Z relative to zLevel; any
            // other ground mode keeps the DEM height unchanged.
            sdata.pardata[k].P.Z = (float) (projFactor * (pt.Z - zLevel) * zFactor / zUnit);
          }

          // min z value is used for basement
          if (sdata.pardata[k].P.Z < A7d)
          {
            // A7d ends as the lowest base Z seen and is passed to adjustBasement.
            A7d = sdata.pardata[k].P.Z ;
          }

          // set color
          sdata.pardata[k].Color = outlinecolor;

          // l_len sums 2D distances between consecutive base vertices, which sit two slots apart.
          // It is not reset per part, and it feeds drawVectorTexture.
          if (j >= 1)
          {
            l_len = l_len + Sqrt(Sqr(sdata.pardata[k].P.X - sdata.pardata[k - 2].P.X) +
                                 Sqr(sdata.pardata[k].P.Y - sdata.pardata[k - 2].P.Y));
          }

          k++;
          // The top vertex is raised by projFactor*M*mFactor/zUnit. Example: base 10, M 5, mFactor
          // 1, projFactor 2, zUnit 1 gives top Z 20.
          sdata.pardata[k].P.Z = (float) ( sdata.pardata[k - 1].P.Z + projFactor * (pt.M * mFactor) / zUnit );

          // max z value is used for top of basement
          if (sdata.pardata[k].P.Z < T7O)
          {
            // T7O keeps the lowest top-vertex Z and is passed to adjustBasement together with A7d.
            T7O = sdata.pardata[k].P.Z;
          }
          // set color
          sdata.pardata[k].Color = outlinecolor;
          // The top vertex shares the base vertex's X and Y, so each pair forms a vertical edge of
          // the wall strip.
          sdata.pardata[k].P.X = sdata.pardata[k - 1].P.X;
          sdata.pardata[k].P.Y = sdata.pardata[k - 1].P.Y;
          k++;
        }
        // Winding is decided from part 0 alone and reused unchanged for every later part.
        if ( i == 0 )
        {
          if ( l_maxz < 0 )
            clockwise = true;
          else
            clockwise = false;
        }
        // Renderer 1 reverses counter-clockwise parts and the other renderers reverse clockwise
        // ones, so each renderer receives one fixed winding.
        if (renderer3D == 1 ) 
        {
          if ( !clockwise )
          {
            invertPartOrder( ref sdata, k ) ;
          }
        }
        else
        {
          if ( clockwise )
          {
            invertPartOrder( ref sdata, k ) ;
          }
        }

        // setShpN runs after any reversal and before basement adjustment, on the k vertices just
        // built.
        setShpN(k, ref sdata.pardata);

        // create shape base on minBaseZ
        if (q7y == DRAROVEL_3DBasementType.Lowest)
        {
          // The basement is adjusted only for Lowest basements on DEM-based ground modes, using
          // the minima gathered so far.
          if ( ( o7r == DRAROVEL_3DGroundType.OnDem ) || ( o7r == DRAROVEL_3DGroundType.AboveDem ) )
          {
            adjustBasement(0, ref sdata.pardata, ref sdata1, 0, k, A7d, T7O);
          }
        }

        // save points for label shift
        d_s1 = sdata.pardata[1].P.Z;
        // Overwritten for every part, so the labels take the first vertex's top and base Z of the
        // last part.
        d_s2 = sdata.pardata[0].P.Z;

        // Roof outlines are collected per part with loadMesh and drawn once after the loop.
        if (srcShpType == DRAROVEL_ShapeType.Polygon
            && !noRoof )
        {
          loadMesh(i, sdata.pardata, k, true);
        }

        // draw vector wall
        if (!flat && k > 1 && !noWall)
        {
          // A wall needs some non-zero M, at least one vertex pair and walls enabled; it is drawn
          // plainly or with the outline texture.
          if ( !ouBmp  )
          {
            fillBufferInfoEntry(1, shpTmp.Uid, i);
            // The pairs are sent as a triangle strip; k-2 is passed as the count, with k the
            // number of vertices built for this part.
            triStripToListC(false, sdata.pardata, k-2);
          }
          else
          {
            fillBufferInfoEntry(3, shpTmp.Uid, i);
            drawVectorTexture(shpTmp, false, sdata.pardata, 1, k, l_len);
          }
        }

        // Edges are drawn whenever vectorEdges is set, whether or not the wall was drawn.
        if (vectorEdges)
          drawVectorEdges(k, ref sdata.pardata);
      }


      // The roof is drawn once for the whole shape, tagged with part 0.
      if (!noRoof)
      {
        if (!arBmp)
        {
          fillBufferInfoEntry(2, shpTmp.Uid, 0);
        }
        else
        {
          fillBufferInfoEntry(4, shpTmp.Uid, 0);
        }

        // If the roof fails, the method returns before LabelZ and LabelB are updated.
        if ( !drawPolygonRoof(color, area, shpTmp, true) )
          return false;
      }

      shpTmp.LabelZ = d_s1;
      shpTmp.LabelB = d_s2;

      return true;
    }

    /// <summary>
    ///   Draw a shape from cache.
    /// </summary>
    /// <param name="_shp">
    ///   shape to draw
    /// </param>
    /// <returns>
    ///   True if success.
    /// </returns>
    protected internal Boolean drawArcFromCache(Object _shp)
    {
      UInt32 color, outlinecolor;
      Boolean clockwise;
      int allocsize, l_partupoints;
      Boolean polyLineWall ;
      Boolean is_shifted ;
      Double d_s1, d_s2;
      int i,j,k;
      DRAROVEL_Point3D pt;
      DRAROVEL_ShapeType shptype;
      int tmpx, tmpy ;
      int l_size ;
      Double l_len;
      ulData sdata1 = default(ulData);
      DRAROVEL_Renderer3DColorVertex[] sdata = null;
      
      // A null shape draws nothing and counts as success.
      if (_shp == null)
        return true;
      d_s2 = 0;
      d_s1 = 0;

      k      = 0;
      l_partupoints = 0;
      l_len = 0 ;

      DRAROVEL_Renderer3DShape shpTmp = _shp as DRAROVEL_Renderer3DShape;
      o7r             = shpTmp.Ground;
      q7y             = shpTmp.Basement;
      UInt32 transpa  = (UInt32)(TruncS(currentVL.Transparency / 100.0 * 255.0));
      A7d             = 3.4e+38;
      T7O             = 3.4e+38;

      shptype         = shpTmp.ShapeType;
      srcShpType      = shptype;


      is_shifted = false;
      polyLineWall = true ;

      DRAROVEL_Color outlineColor = shpTmp.OutlineColor;
      byte outlineR = outlineColor.R;
      byte outlineG = outlineColor.G;
      byte outlineB = outlineColor.B;



      if (renderer3D == 2)
      {
        outlinecolor  = color2ARGB(transpa, outlineB, 
                        outlineG, outlineR);
      }
      else
      {
        outlinecolor  = color2ARGB(transpa, outlineR, 
                        outlineG, outlineB);
      }
      
      DRAROVEL_Color color1 = shpTmp.Color;
      byte colorR = color1.R;
      byte colorG = color1.G;
      byte colorB = color1.B;

      if (renderer3D == 2)
      {
        color = color2ARGB(transpa, colorB, 
                  colorG, colorR);
      }
      else
      {
        color = color2ARGB(transpa, colorR, 
                  colorG, colorB);
      }
      
      Double lineFactor;
      // lineFactor converts the line width to scene units; on screens with scrRatio above 1 it is
      // enlarged by that ratio.
      lineFactor = getPrinterPixelSize(dRadius) ;
      if ( scrRatio > 1 )
        lineFactor = lineFactor * scrRatio;
      if (!shpTmp.ShowCeiling)
      {
        noRoof = true;
      }
      else
      {
        noRoof = false;
      }
      if (!shpTmp.ShowWalls)
      {
        noWall = true;
      }
      else
      {
        noWall = false;
      }
      if (IsStringEmpty(shpTmp.Texture))
      {
        arBmp = false;
      }
      else
      {
        arBmp = true;
      }
      if (IsStringEmpty(shpTmp.OutlineTexture))
      {
        ouBmp = false;
      }
      else
      {
        ouBmp = true;
      }
      if (shpTmp.IsSelected)
      {
        outlineR = oGIS.SelectionGisColor.R;
        outlineG = oGIS.SelectionGisColor.G;
        outlineB = oGIS.SelectionGisColor.B;
        if (renderer3D == 2)
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), outlineB, outlineG, outlineR);
        }
        else
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), outlineR, outlineG, outlineB);
        }
        outlinecolor = color;
      }

      // The line width decides the path: widths above 1 build a 3D ribbon or tube, widths of 0 or
      // 1 draw a wall or a flat line strip.
      allocsize = shpTmp.Size;


      for (i=0; i< shpTmp.GetNumParts(); i++)
      {
        // Wide lines need room for make3dLine output of 2k+2 vertices, where k = 2n. Example: 5
        // points give 4*5+2 = 22 slots, matching 2*10+2.
        if (allocsize > 1)
        {
          Array.Resize(ref sdata1.pardata, 4* shpTmp.GetPartSize(i) + 2);
        }
        else
        {
          Array.Resize(ref sdata1.pardata, 2* shpTmp.GetPartSize(i));
        }
        k = 0;
        // clockwise is used here only as a switch for drawing a roof and is set true only when a
        // ribbon is built.
        clockwise = false;
        // Index of the middle vertex, used for the label height. Example: 4 points give 2.
        l_partupoints = (int) (TruncS(shpTmp.GetPartSize(i) / 2.0));
        l_size = shpTmp.GetPartSize(i) - 1;
        for (j = 0; j <= l_size; j++)
        {
          pt = shpTmp.GetPoint3D(i, j);

          if (pt.M < -1e+30 || pt.M > 1e+30) // is not defined
            pt.M = 0;
          if (pt.Z < -1e+30 || pt.Z > 1e+30) // is not defined
            pt.Z = 0;

          pt.Z = pt.Z * shpTmp.ScaleZ;
          pt.M = pt.M * shpTmp.ScaleM;

          // polyLineWall is not reset between parts, so one non-zero M anywhere in the shape makes
          // walls possible for that part and every later part.
          if (pt.M != 0)
            polyLineWall = false;

          double vx, vy;
          vx = (vectExtent.XMax - pt.X) / (vectExtent.XMax - vectExtent.XMin);
          vy = (vectExtent.YMax - pt.Y) / (vectExtent.YMax - vectExtent.YMin);

          sdata1.pardata[k].P.X = (float) (roughExtent.XMax - vx * (roughExtent.XMax - roughExtent.XMin));
          sdata1.pardata[k].P.Y = (float) (roughExtent.YMin + vy * (roughExtent.YMax - roughExtent.YMin));
          if (renderer3D != 1 )
          {
            sdata1.pardata[k].P.Y = - sdata1.pardata[k].P.Y ;
          }
          

          // calculate z value
          tmpx = demFrameSize - (int)TruncS(vx * demFrameSize);
          tmpy = (int)(TruncS(vy * demFrameSize));

          if ((tmpy >= 0) && (tmpy < demFrameSize - 1) && (tmpx >= 0) && (tmpx < demFrameSize - 1))
            sdata1.pardata[k].P.Z = zValue(tmpx, tmpy);
          else
            sdata1.pardata[k].P.Z = defaultZ;

          // map extent to ground level
          if (o7r == DRAROVEL_3DGroundType.AboveDem)
          {
            sdata1.pardata[k].P.Z = (float) (sdata1.pardata[k].P.Z + projFactor * pt.Z * zFactor / zUnit);
          }
          else if (o7r == DRAROVEL_3DGroundType.AboveZero)
          {
            sdata1.pardata[k].P.Z = (float) (projFactor * (pt.Z - zLevel) * zFactor / zUnit);
          }

          // min z value is used for basement
          if (sdata1.pardata[k].P.Z < A7d)
          {
            A7d = sdata1.pardata[k].P.Z;
          }

          // set color
          sdata1.pardata[k].Color = outlinecolor;

          if (j >= 1)
          {
            l_len = l_len + Sqrt( Sqr( sdata1.pardata[k].P.X - 
                                   sdata1.pardata[k - 2].P.X) +
                                 Sqr(sdata1.pardata[k].P.Y - 
                                     sdata1.pardata[k - 2].P.Y));
          }

          k++;

          sdata1.pardata[k].P.Z = (float)(sdata1.pardata[k - 1].P.Z + projFactor * (pt.M * mFactor) / zUnit);

          // max z value is used for top of basement
          if (sdata1.pardata[k].P.Z < T7O)
          {
            T7O = sdata1.pardata[k].P.Z;
          }
          // set color
          sdata1.pardata[k].Color = outlinecolor;
          sdata1.pardata[k].P.X = sdata1.pardata[k - 1].P.X;
          sdata1.pardata[k].P.Y = sdata1.pardata[k - 1].P.Y;

          // is_shifted records that at least one vertex has a top different from its base; it also
          // carries over across parts.
          if (sdata1.pardata[k - 1].P.Z != sdata1.pardata[k].P.Z)
            is_shifted = true;

          // The label height is the top Z at the middle vertex of the part.
          if (j == l_partupoints)
            d_s1 = sdata1.pardata[k].P.Z;

          // d_s2 ends as the base Z of the last vertex.
          d_s2 = sdata1.pardata[k-1].P.Z;
          k++;
        }

        // construct circle around vertex
        if (allocsize > 1 &&
            polyLineWall &&
            noWall )
        {
          // A wide line with no M heights and walls turned off is drawn as a volumetric tube
          // instead of a ribbon.
          fillBufferInfoEntry(9, shpTmp.Uid, i);
          drawVolumetricLine(i, k, sdata1.pardata, color, shpTmp.Size);

          // The label is lifted by the tube's width so it sits above the tube.
          d_s1 = d_s1 + lineFactor * shpTmp.Size;
        }
        else
        {
          if (allocsize > 1)
          {
            // make3dLine fills a new array of 2k+2 vertices from the k pair vertices. These are
            // copied back into pardata, which has exactly that many slots, and recoloured with the
            // outline colour.
            sdata = new DRAROVEL_Renderer3DColorVertex[2 * k + 2];
            make3dLine(shpTmp.Size, k, ref sdata, ref sdata1.pardata, lineFactor);
            for ( j = 0; j <= 2 * k + 1; j++)
            {
              sdata1.pardata[j].P.X = sdata[j].P.X;
              sdata1.pardata[j].P.Y = sdata[j].P.Y;
              sdata1.pardata[j].P.Z = sdata[j].P.Z;               
              sdata1.pardata[j].Color = outlinecolor;
            }
            // k becomes the ribbon vertex count. l_partupoints is reused as that count for
            // drawPolyLineRoof, and clockwise is set so the ribbon's roof is drawn below.
            k = k * 2 + 2;
            l_partupoints = k;
            clockwise = true;
          }

          if ( allocsize <= 1 )
          {
            if ( is_shifted )
            {
              // With heights present, a thin line is drawn as a vertical wall, the same way a
              // polygon wall is drawn.
              setShpN(k, ref sdata1.pardata);
              // create shape base on minBaseZ
              if (q7y == DRAROVEL_3DBasementType.Lowest)
              {
                if ((o7r == DRAROVEL_3DGroundType.OnDem) || (o7r == DRAROVEL_3DGroundType.AboveDem))
                {
                  adjustBasement(0, ref sdata1.pardata, ref sdata, 0, k, A7d, T7O);
                }
              }

              // draw vector wall
              if (k > 1 && !noWall)
              {

                if (!ouBmp)
                {
                  fillBufferInfoEntry(1, shpTmp.Uid, i);
                  triStripToListC(false, sdata1.pardata, k - 2);
                }
                else
                {
                  fillBufferInfoEntry(3, shpTmp.Uid, i);
                  drawVectorTexture(shpTmp, false, sdata1.pardata, 1, k, l_len);
                }
              }
              if (vectorEdges)
                drawVectorEdges(k, ref sdata1.pardata);
            }
            else
            {
              // With no heights, a thin line is drawn as a flat strip in the fill colour; lighting
              // is switched off around it when lightSwitch is set.
              if ( lightSwitch )
                lightOff();
              // create shape base on minBaseZ
              if (q7y == DRAROVEL_3DBasementType.Lowest)
              {
                if ((o7r == DRAROVEL_3DGroundType.OnDem) || (o7r == DRAROVEL_3DGroundType.AboveDem))
                {
                  adjustBasement(0, ref sdata1.pardata, ref sdata, 0, k, A7d, T7O);
                }
              }

              // draw flat poly line
              if (k > 1 && !noRoof )
              {
                for (j = 0; j <= k - 1; j++)
                  sdata1.pardata[j].Color = color;
                fillBufferInfoEntry(11, shpTmp.Uid, i);
                // The strip is tagged with kind 11 and sent with k-1, covering all k vertices
                // built for this part.
                linStripToList1(sdata1.pardata, k - 1);
              }
               if ( lightSwitch )
                 lightOn();
            }
          }
          else
          {
            // Ribbon path: walls are added only when some M is non-zero, and edges when
            // vectorEdges is set.
            setShpN(k, ref sdata1.pardata);
            // create shape base on minBaseZ
            if (q7y == DRAROVEL_3DBasementType.Lowest)
            {
              if ((o7r == DRAROVEL_3DGroundType.OnDem) || (o7r == DRAROVEL_3DGroundType.AboveDem))
              {
                adjustBasement(0, ref sdata1.pardata, ref sdata, 0, k, A7d, T7O);
              }
            }

            // draw side of poly line
            if (k > 1 && !polyLineWall && !noWall)
            {

              if (!ouBmp)
              {
                fillBufferInfoEntry(1, shpTmp.Uid, i);
                triStripToListC(false, sdata1.pardata, k - 2);
              }
              else
              {
                fillBufferInfoEntry(3, shpTmp.Uid, i);
                drawVectorTexture(shpTmp, false, sdata1.pardata, 1, k, l_len);
              }
            }
            if (vectorEdges)
              drawVectorEdges(k, ref sdata1.pardata);
          }

          // draw roof
          if (clockwise && !noRoof )
          {
            if (!arBmp)
            {
              fillBufferInfoEntry(2, shpTmp.Uid, i);
            }
            else
            {
              fillBufferInfoEntry(4, shpTmp.Uid, i);
            }
            // The roof uses the ribbon vertices, with the ribbon vertex count set above.
            drawPolyLineRoof(l_partupoints, ref sdata1.pardata, ref sdata, color, ref clockwise, ref shptype, shpTmp);
          }
        }
      }


      // The labels keep the values from the last part processed.
      shpTmp.LabelZ = d_s1;
      shpTmp.LabelB = d_s2;


      return true;
    }

    /// <summary>
    ///   Draw a shape from cache.
    /// </summary>
    /// <param name="_shp">
    ///   shape to draw
    /// </param>
    /// <returns>
    ///   True if success.
    /// </returns>
    protected internal Boolean drawPointFromCache(Object _shp)
    {
      UInt32 color, outlinecolor;
      Double d_s1, d_s2;
      Double szcz;
      int i,j,k;
      DRAROVEL_Point3D pt;
      DRAROVEL_ShapeType shptype;
      DRAROVEL_Renderer3DColorVertex[] sdata = null;
      DRAROVEL_Renderer3DColorVertex[] sdata1 = null;

      // A null shape draws nothing and counts as success.
      if (_shp == null)
        return true;

      szcz = 0;
      d_s1 = 0;
      d_s2 = 0;
      DRAROVEL_Renderer3DShape shpTmp = _shp as DRAROVEL_Renderer3DShape;
      o7r             = shpTmp.Ground;
      q7y             = shpTmp.Basement;
      UInt32 transpa  = (UInt32)(TruncS(currentVL.Transparency / 100.0 * 255.0));
      A7d             = 3.4e+38;
      T7O             = 3.4e+38;

      shptype         = shpTmp.ShapeType;
      srcShpType      = shptype;
      // A fixed area of 1 is passed to drawPolygonRoof for markers.
      Double area = 1;

      // Unlike the other two methods, the outline colour comes from OutlineColor into colorR..B,
      // and these locals are also used for the selection colour.
      DRAROVEL_Color color1 = shpTmp.OutlineColor;
      byte colorR = color1.R;
      byte colorG = color1.G;
      byte colorB = color1.B;

      if (renderer3D == 2)
      {
        outlinecolor = color2ARGB(transpa, colorB, 
                          colorG, colorR);
      }
      else
      {
        outlinecolor  = color2ARGB(transpa, colorR, 
                          colorG, colorB);
      }
      DRAROVEL_Color color2 = shpTmp.Color;
      byte color2R = color2.R;
      byte color2G = color2.G;
      byte color2B = color2.B;
      if (renderer3D == 2)
      {
        color = color2ARGB(transpa, color2B, 
                    color2G, color2R);
      }
      else
      {
        color = color2ARGB(transpa, color2R, 
                  color2G, color2B);
      }

      int sub_size;
      // Optional per-vertex colours, read by position in point order across all parts.
      int[] vertex_colors = shpTmp.VertexColors;
      int vcol_size;
      if (vertex_colors != null)
        vcol_size = vertex_colors.Length;
      else
        vcol_size = 0;
      Boolean vcol = vcol_size > 0;
      sub_size = 0;

      Double lineFactor;
      // lineFactor scales marker sizes from pixels to scene units, enlarged when scrRatio exceeds
      // 1.
      lineFactor = getPrinterPixelSize(dRadius) ;
      if ( scrRatio > 1 )
        lineFactor = lineFactor * scrRatio;
      if (!shpTmp.ShowCeiling)
      {
        noRoof = true;
      }
      else
      {
        noRoof = false;
      }
      if (!shpTmp.ShowWalls)
      {
        noWall = true;
      }
      else
      {
        noWall = false;
      }
      if (IsStringEmpty(shpTmp.Texture))
      {
        arBmp = false;
      }
      else
      {
        arBmp = true;
      }
      if (IsStringEmpty(shpTmp.OutlineTexture))
      {
        ouBmp = false;
      }
      else
      {
        ouBmp = true;
      }
      
      if (shpTmp.IsSelected)
      {
        colorR = oGIS.SelectionGisColor.R;
        colorG = oGIS.SelectionGisColor.G;
        colorB = oGIS.SelectionGisColor.B;
        if (renderer3D == 2)
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), colorB, colorG, colorR);
        }
        else
        {
          color = color2ARGB((Byte)TruncS(oGIS.SelectionTransparency / 100.0 * 255.0), colorR, colorG, colorB);
        }
        outlinecolor = color;
      }

      k = 0;
      // One 26-slot buffer is reused for every point; make3dMarker writes its marker vertices into
      // it.
      Array.Resize(ref sdata, 26 ) ;
      for (i=0; i< shpTmp.GetNumParts(); i++ )
      {
        for (j=0; j<shpTmp.GetPartSize(i); j++)
        {
          // Each point starts a fresh buffer: slot 0 is its base and slot 1 its top.
          k = 0;

          pt = shpTmp.GetPoint3D(i,j);

          if (pt.M < -1e+30 || pt.M > 1e+30) // is not defined
            pt.M = 0;
          if (pt.Z < -1e+30 || pt.Z > 1e+30) // is not defined
            pt.Z = 0;

          pt.Z = pt.Z * shpTmp.ScaleZ;
          pt.M = pt.M * shpTmp.ScaleM;

          double vx, vy;
          vx = (vectExtent.XMax - pt.X) / (vectExtent.XMax - vectExtent.XMin);
          vy = (vectExtent.YMax - pt.Y) / (vectExtent.YMax - vectExtent.YMin);

          sdata[k].P.X = (float) (roughExtent.XMax - vx * (roughExtent.XMax - roughExtent.XMin));
          sdata[k].P.Y = (float) (roughExtent.YMin + vy * (roughExtent.YMax - roughExtent.YMin));

          if ( renderer3D != 1 )
          {
            sdata[k].P.Y = - sdata[k].P.Y ;
          }

          // calculate z value
          int tmpx = demFrameSize - (int)TruncS(vx * demFrameSize);
          int tmpy = (int)(TruncS(vy * demFrameSize));

          if ((tmpy >= 0) && (tmpy < demFrameSize - 1) && (tmpx >= 0) && (tmpx < demFrameSize - 1))
            sdata[k].P.Z = zValue(tmpx, tmpy);
          else
            sdata[k].P.Z = defaultZ;

          // map extent to ground level
          if (o7r == DRAROVEL_3DGroundType.AboveDem)
          {
            sdata[k].P.Z = (float) (sdata[k].P.Z + projFactor * pt.Z * zFactor / zUnit);
          }
          else if (o7r == DRAROVEL_3DGroundType.AboveZero)
          {
            sdata[k].P.Z = (float) (projFactor * (pt.Z - zLevel) * zFactor / zUnit);
          }

          // min z value is used for basement
          if (sdata[k].P.Z < A7d)
          {
            A7d = sdata[k].P.Z;
          }

          // set color
          sdata[k].Color = outlinecolor;

          k++;
          // sub_size counts points across all parts, so after this line it is the 1-based position
          // of the current point.
          sub_size++;
          // The whole position is copied before Z is raised, so the top vertex has the same X and
          // Y as the base.
          sdata[k].P = sdata[k - 1].P;
          sdata[k].P.Z = (float)( sdata[k - 1].P.Z + projFactor * (pt.M * mFactor) / zUnit );

          // max z value is used for top of basement
          if (sdata[k].P.Z < T7O)
          {
            T7O = sdata[k].P.Z;
          }
          // set color
          sdata[k].Color = outlinecolor;
          // szcz holds the top Z and d_s1 the base Z; they become LabelZ and LabelB.
          szcz = sdata[k].P.Z ;
          d_s1 = sdata[k-1].P.Z;
          // d_s2 is the marker height, top minus base, and is used as the extra value for
          // tessellation vertices.
          if (sdata[k].P.Z == sdata[k - 1].P.Z)
            d_s2 = 0;
          else
            d_s2 = (sdata[k].P.Z - sdata[k - 1].P.Z);

          // Markers smaller than 2 are drawn as a single point, or as a vertical line when M lifts
          // the top.
          if ( shpTmp.Size < 2 )
          {
            // Vertex colours overlap by one: for the third point (sub_size 3), the base takes
            // entry 2 and the top takes entry 3, so colours are used only while sub_size is below
            // the array length.
            if ( vcol && (sub_size < vcol_size) )
            {
              DRAROVEL_Color vcolor = DRAROVEL_Color.FromRGB((uint) shpTmp.VertexColors[sub_size - 1]);
              if ( renderer3D == 2 )
                sdata[k - 1].Color = color2ARGB(vcolor.A, vcolor.B, vcolor.G, vcolor.R);
              else
                sdata[k - 1].Color = vcolor.ARGB ;

              vcolor =  DRAROVEL_Color.FromRGB((uint) shpTmp.VertexColors[sub_size]);
              if ( renderer3D == 2 )
                sdata[k].Color = color2ARGB(vcolor.A, vcolor.B, vcolor.G, vcolor.R);
              else
                sdata[k].Color = vcolor.ARGB ;
            }
            else
            {
              sdata[k - 1].Color = color;
              sdata[k].Color = color;
            }

            if ( pt.M == 0 )
            {
              // A point with no M height becomes a single buffered point.
              addToWPBuf(sdata[k - 1]);
            }
            else
            {
              // A point with an M height becomes a line from base to top, tagged with kind 11.
              fillBufferInfoEntry(11, shpTmp.Uid, i);
              addToWPLBuf(sdata[k - 1], sdata[k]);
            } 
            // The labels are set for each point, so the last point drawn wins.
            shpTmp.LabelZ = szcz;
            shpTmp.LabelB = d_s1;
          }
          else
          {
            (oPolyRoof as DRAROVEL_Tessellation).Reset();
            // A flat marker with walls turned off is drawn as a volumetric solid.
            if (( shpTmp.Size >= 2 )&& 
              pt.M == 0 &&
              noWall )
            {
              // Cross markers are stretched down and up by half the marker size around the point
              // before their geometry is built.
              if ( ( shpTmp.MarkerStyle == DRAROVEL_MarkerStyle.Cross ) ||
               ( shpTmp.MarkerStyle == DRAROVEL_MarkerStyle.DiagCross ) )
              {
                sdata[0].P.Z = (float) (sdata[0].P.Z - lineFactor * shpTmp.Size / 2.0);
                sdata[1].P.Z = (float) (sdata[1].P.Z + lineFactor * shpTmp.Size / 2.0);
                k = make3dMarker(shpTmp.Size, shpTmp.MarkerStyle, ref sdata, lineFactor, color);
                setShpN(k, ref sdata);
              }
              fillBufferInfoEntry(9, shpTmp.Uid, i);
              // The volumetric draw returns the Z used for the label.
              szcz = drawVolumetricPoint(shpTmp.Size, shpTmp.MarkerStyle, ref sdata, lineFactor, color);
            } else {
              // Otherwise the marker is extruded like a polygon: make3dMarker returns its vertex
              // count, and shptype is switched so the roof branch below runs.
              k = make3dMarker(shpTmp.Size, shpTmp.MarkerStyle, ref sdata, lineFactor, outlinecolor);
              shptype = DRAROVEL_ShapeType.Polygon;

              // The top vertices at odd slots 1, 3, ... up to k-3 go to the tessellator. Example:
              // k 10 adds slots 1, 3, 5 and 7, then stops.
              for (int vert = 1; ; vert += 2)
              {
                (oPolyRoof as DRAROVEL_Tessellation).AddVertex(0, sdata[vert].P.X, sdata[vert].P.Y, sdata[vert].P.Z, d_s2);
                if (vert >= k - 3)
                  break;
              }

              // setShpN runs on the finished marker before basement adjustment, as in the polygon
              // path.
              setShpN(k, ref sdata);
              // create shape base on minBaseZ
              if (q7y == DRAROVEL_3DBasementType.Lowest)
              {
                if ((o7r == DRAROVEL_3DGroundType.OnDem) || (o7r == DRAROVEL_3DGroundType.AboveDem))
                {
                  adjustBasement(0, ref sdata, ref sdata1, 0, k, A7d, T7O);
                }
              }

              // draw vector wall
              if (k > 1)
              {
                // Marker walls appear only when walls are enabled and M gives the marker height.
                if ( !noWall && !(pt.M == 0) )
                {
                  if ( !ouBmp  )
                  {
                    fillBufferInfoEntry(1, shpTmp.Uid, i);
                    triStripToListC(false, sdata, k-2);
                  }
                  else
                  {
                    fillBufferInfoEntry(3, shpTmp.Uid, i);
                    drawVectorTexture(shpTmp, false, sdata, 1, k, 0);
                  }
                }
              }
              if (vectorEdges)
                drawVectorEdges(k, ref sdata);

              if (shptype == DRAROVEL_ShapeType.Polygon && !noRoof )
              {
                if (!arBmp)
                {
                  fillBufferInfoEntry(2, shpTmp.Uid, i);
                }
                else
                {
                  fillBufferInfoEntry(4, shpTmp.Uid, i);
                }
                // A roof failure stops the whole shape, leaving later points undrawn and the
                // labels unchanged.
                if ( !drawPolygonRoof(color, area, shpTmp, true)  )
                  return false;
              }                            
            }
          }
        }
      }

      // The final labels come from the last point processed.
      shpTmp.LabelZ = szcz;
      shpTmp.LabelB = d_s1;

      return true;
    }

    /// <summary>
    /// Draws a polyline as a chain of tube segments, one for each pair of consecutive base vertices
    /// (even indexes) in _pardata. Each segment is rendered as two halves around its midpoint,
    /// rotated to follow the segment's direction.
    /// </summary>
    protected internal void drawVolumetricLine(
                                        int _part,
                                        int _num,
                                        DRAROVEL_Renderer3DColorVertex[] _pardata,
                                        UInt32 _color,
                                        int _size
                                     )
    {
      int i;
      DRAROVEL_Renderer3DColorVertex p1, p2;
      Double length;
      Double rotationz, rotationx;
      Double vX, vY;
      Double sizeX;
      int arc;
      DRAROVEL_Point3D pt;
      volumetricLineFrame frame = default(volumetricLineFrame);

      frame._color = _color;
      frame.owner = this;

      // The pixel width is turned into scene width by the window ratio, or by the print bitmap
      // width when printing. Example: size 4, wndXSize 2 and windowWidth 800 give 0.01.
      sizeX = _size * wndXSize / windowWidth;
      if (printBmpImgSize == 0)
        sizeX = _size * wndXSize / windowWidth;
      else
        sizeX = _size * wndXSize / printBmpOutSize.X;

      // arc is passed twice to RenderGLForSegment for each half.
      arc = 30;
      i = 0;
      while (true)
      {
        p1= _pardata[i];
        // Base vertices sit at even indexes, so i and i+2 are consecutive points of the line.
        p2= _pardata[i+2 ];

        // length is half the 3D distance, the extent of each half-segment from the midpoint.
        length= Sqrt(
                    Sqr(p1.P.X - p2.P.X)+
                    Sqr(p1.P.Y - p2.P.Y)+
                    Sqr(p1.P.Z - p2.P.Z)
                 ) / 2;

        // Both halves are placed at the segment midpoint.
        pt = __Global.GisPoint3D((p1.P.X + p2.P.X) / 2,
                                 (p1.P.Y + p2.P.Y) / 2,
                                 (p1.P.Z + p2.P.Z) / 2);

        // calculate z-axis rotationZ
        vX = p2.P.X - p1.P.X;
        // The z rotation is taken from the X and Z differences (Y is not used); a vertical segment
        // with no X change gets -pi/2, which avoids a division by zero.
        vY = p2.P.Z - p1.P.Z;
        if (vX == 0)
          rotationz = -Math.PI / 2;
        else
          rotationz = ArcTan( vY / vX );

        // calculate X axis rotation
        rotationx = calculate_Xrotation( ref frame, p1, pt, rotationz );

        // The first half reaches -length along the local axis, the second half +length, so
        // together they span the whole segment.
        RenderGLForSegment(
           ref frame, __Global.GisPoint3D(-length, 0, 0), sizeX,
           arc, arc, true, pt, rotationz, rotationx
        );
        RenderGLForSegment(
           ref frame, __Global.GisPoint3D(length, 0, 0), sizeX,
           arc, arc, false, pt, rotationz, rotationx
        );

        i += 2;
        // The loop stops when no vertex pair follows. Example: _num 10 (five points) draws
        // segments at i = 0, 2, 4 and 6.
        if (i + 2 >= _num)
          break;
      }
    }
  
}
}
