/*
 * Generates the geometry for a DEM terrain grid and for shape outlines: averaged vertex normals,
 * texture coordinates, and the side walls where the terrain meets vertices at defaultZ or the
 * edges of the normExt extent. setDemTexture handles one grid strip at a time. It chooses which of
 * makeLeftWall, makeRightWall, makeUpperWall and makeBottomWall to run, then passes runs of
 * vertices that have heights to addDemMeshTile through drawDemWalls. Wall pieces pass through
 * setDemWallNormals and, for solid walls, changeWallTexture into the wTLBufT triangle list via
 * addToWTLBufT, which calls saveWTLBufT when the list nears its capacity. The UseFlatShading field
 * is shared: setDemTexture sets it, the upper and bottom wall builders clear and raise it, and
 * setDemTexture then reads it to decide whether the surface is drawn.
 */
using System;

using SharpDX;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Represents the abstract base class for the 3D map renderer used in LorlaRel Viewer 3D engine.
    /// </summary>
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Calculates normals.
        /// </summary>
        protected internal Vector3 setGrdN(
           int _col,
           int _row
        )
        {
            // Builds a vertex normal for grid point (_col,_row) by averaging the normals of the
            // triangles it forms with its four neighbours one lodStep away: v6 to the left, v7 at
            // row - lodStep, v8 to the right and v9 at row + lodStep, with v5 the point itself.
            // Each triangle pairs v5 with two neighbours in turn around the point. The mean is not
            // renormalized here, so its length depends on what triangleNormal returns.
            Vector3 v0;
            Vector3 v1;
            Vector3 v2;
            Vector3 v3;
            Vector3 v4;
            Vector3 v5 = new Vector3( );
            Vector3 v6 = new Vector3( );
            Vector3 v7 = new Vector3( );
            Vector3 v8 = new Vector3( );
            Vector3 v9 = new Vector3( );

            // v0 must be definitely assigned because it is later passed by ref to vectorAdd, which
            // overwrites it with the sum.
            v0.X = 0;
            v0.Y = 0;
            v0.Z = 0;

            v5.Z = 0;
            v6.Z = 0;
            v7.Z = 0;
            v8.Z = 0;
            v9.Z = 0;

            // Heights are multiplied by zScaleFactor before the normals are taken, so the normals
            // follow the exaggerated surface rather than the raw heights.
            v5 = getGrdP( _col, _row );
            v5.Z = (float)( v5.Z * zScaleFactor );

            // A neighbour is read only when its index lies within 0..demFrameSize; otherwise it
            // keeps the zero vector from its initializer.
            if ( _col >= lodStep ) {
                v6 = getGrdP( _col - lodStep, _row );
                v6.Z = (float)( v6.Z * zScaleFactor );
            }

            if ( _row >= lodStep ) {
                v7 = getGrdP( _col, _row - lodStep );
                v7.Z = (float)( v7.Z * zScaleFactor );
            }

            if ( _col + lodStep <= demFrameSize ) {
                v8 = getGrdP( _col + lodStep, _row );
                v8.Z = (float)( v8.Z * zScaleFactor );
            }

            if ( _row + lodStep <= demFrameSize ) {
                v9 = getGrdP( _col, _row + lodStep );
                v9.Z = (float)( v9.Z * zScaleFactor );
            }

            // Points on the border have fewer neighbouring triangles: a corner uses one triangle
            // and an edge point the mean of two. The left edge is _col 0 and the right edge is
            // tested as demFrameSize - 1, while the top and bottom rows are _row 0 and
            // demFrameSize.
            if ( _col == 0 ) {
                if ( _row == 0 ) {
                    v0 = triangleNormal( v5, v8, v9 );
                    return v0;
                }
                else if ( _row == demFrameSize ) {
                    v0 = triangleNormal( v5, v7, v8 ) ;
                    return v0;
                }

                // Mean of two triangle normals: the sum from vectorAdd is halved component by
                // component.
                v2 = triangleNormal( v5, v7, v8 ) ;
                v3 = triangleNormal( v5, v8, v9 ) ;
                vectorAdd( ref v0, v2, v3 );
                v0.X = (float)(v0.X / 2.0);
                v0.Y = (float)(v0.Y / 2.0);
                v0.Z = (float)(v0.Z / 2.0);
                return v0;
            }
            else if ( _col == demFrameSize - 1 ) {
                if ( _row == 0) {
                    v0 = triangleNormal( v5, v9, v6 );
                    return v0;
                }
                else if ( _row == demFrameSize ) {
                    v0 = triangleNormal( v5, v6, v7 );
                    return v0;
                }

                v1 = triangleNormal( v5, v6, v7 );
                v4 = triangleNormal( v5, v9, v6 );
                vectorAdd( ref v0, v1, v4 );
                v0.X = (float)(v0.X / 2.0);
                v0.Y = (float)(v0.Y / 2.0);
                v0.Z = (float)(v0.Z / 2.0);
                return v0; 
            }
            else if ( _row == demFrameSize ) {
                // Bottom row away from the left and right edges: only the two triangles toward v7
                // (the row above) are used.
                v1 = triangleNormal( v5, v6, v7 );
                v2 = triangleNormal( v5, v7, v8 );
                vectorAdd( ref v0, v1, v2 );
                v0.X = (float)(v0.X / 2.0);
                v0.Y = (float)(v0.Y / 2.0);
                v0.Z = (float)(v0.Z / 2.0);
                return v0;
            }
            else if ( _row == 0 ) {
                // Top row: only the two triangles toward v9 (the row below) are used.
                v3 = triangleNormal( v5, v8, v9 );
                v4 = triangleNormal( v5, v9, v6 );
                vectorAdd( ref v0, v3, v4 );
                v0.X = (float)(v0.X / 2.0);
                v0.Y = (float)(v0.Y / 2.0);
                v0.Z = (float)(v0.Z / 2.0);
                return v0;
            }
            else {
                // Interior point: all four triangles around v5 are used. v1 and v2 are reused to
                // hold the partial sums, and the total is divided by 4. For example, four normals
                // of (0,0,1) sum to (0,0,4) and average back to (0,0,1).
                v1 = triangleNormal( v5, v6, v7 );
                v2 = triangleNormal( v5, v7, v8 );
                v3 = triangleNormal( v5, v8, v9 );
                v4 = triangleNormal( v5, v9, v6 );
                vectorAdd( ref v1, v1, v2 );
                vectorAdd( ref v2, v3, v4 );
                vectorAdd( ref v0, v1, v2 );
                v0.X =(float)(v0.X/4.0);
                v0.Y =(float)(v0.Y/4.0);
                v0.Z =(float)(v0.Z/4.0);
                return v0;
            }
        }

        /// <summary>
        /// Gets shape point.
        /// </summary>
        protected internal Vector3 getShpP(
           int _i,
           DRAROVEL_Renderer3DColorVertex[] _pardata
        )
        {

            // Reads only the P field of vertex _i; no other field of the vertex is used.
            Vector3 v1;
            v1.X = _pardata[_i].P.X;
            v1.Y = _pardata[_i].P.Y;
            v1.Z = _pardata[_i].P.Z;
            return v1;
        }

        /// <summary>
        /// Sets normal for shape vertices.
        /// </summary>
        protected internal void setShpN(
           int _k,
           ref DRAROVEL_Renderer3DColorVertex[] _pardata
        )
        {
            // Fills normals for a closed strip stored as vertex pairs (i, i+1), with _k vertices
            // in use. Each pair gets one shared normal, taken from the two triangles it forms with
            // the previous pair's first vertex and the next pair's first vertex.
            Vector3 v0;
            Vector3 v1;
            Vector3 v2;
            Vector3 v3;
            Vector3 v4;
            Vector3 v5;
            Vector3 v6;
            int i;
            int j;
            int k;
            int prev;


            v0 = new Vector3( );
            v0.X = 0;
            v0.Y = 0;
            v0.Z = 0;
            i = 0;
            k = _k;
            // j = _k - 3 stops the loop before the closing pair, which is filled from pair 0 after
            // the loop. With _k = 10, pairs starting at 0, 2, 4 and 6 are computed and i ends at
            // 8.
            j = k - 3;

            while ( i < j )
            {
                v3 = getShpP( i, _pardata );
                // The first pair has no earlier pair in the array, so it wraps to index _k - 4,
                // the pair just before the closing one (6 when _k is 10).
                if ( i == 0 )
                    prev = ( k - 4 );
                else
                    prev = ( i - 2 );
                v4 = getShpP( prev, _pardata );
                v5 = getShpP( i + 1, _pardata );
                v6 = getShpP( i + 2, _pardata );

                // Polygons use the opposite vertex order to other shape types, so their triangle
                // normals point the other way.
                if ( srcShpType == DRAROVEL_ShapeType.Polygon ) {
                    v1 = triangleNormal( v3, v5, v4 );
                    v2 = triangleNormal( v3, v6, v5 );
                    // A renderer3D value of 4 negates the X component of both normals and a value
                    // of 2 negates Y; any other value leaves them as computed.
                    if ( renderer3D == 4 ) {
                        v1.X = -v1.X;
                        v2.X = -v2.X;
                    }
                    else if ( renderer3D == 2 ) {
                        v1.Y = -v1.Y;
                        v2.Y = -v2.Y;
                    }
                }
                else {
                    v1 = triangleNormal( v3, v4, v5 );
                    v2 = triangleNormal( v3, v5, v6 );
                    if ( renderer3D == 4 ) {
                        v1.X = -v1.X;
                        v2.X = -v2.X;
                    }
                    else if ( renderer3D == 2 ) {
                        v1.Y = -v1.Y;
                        v2.Y = -v2.Y;
                    }
                }
                // vectorAdd overwrites v0 rather than adding to it, so each pair gets the mean of
                // its own two normals and not a running total.
                vectorAdd( ref v0, v1, v2 );
                v0.X = (float)(v0.X / 2.0);
                v0.Y = (float)(v0.Y / 2.0);
                v0.Z = (float)(v0.Z / 2.0);
                _pardata[ i ].N = v0;
                _pardata[ i + 1 ].N = v0;
                i += 2;
            }
            // The closing pair copies the normals of pair 0, so both ends of the strip carry the
            // same normals. With _k = 10, vertices 8 and 9 take the normals of 0 and 1.
            _pardata[ i ].N = _pardata[ 0 ].N;
            _pardata[ i + 1 ].N = _pardata[ 1 ].N;
        }

        /// <summary>
        /// Calculates vector coordinates.
        /// </summary>
        protected internal Vector3 vectorAdd(
           ref Vector3 _out,
           Vector3 _in1,
           Vector3 _in2
        )
        {

            // Writes the component-wise sum into _out and returns the same value, so callers may
            // use either the ref result or the return value.
            _out.X = _in1.X + _in2.X;
            _out.Y = _in1.Y + _in2.Y;
            _out.Z = _in1.Z + _in2.Z;
            return _out;
        }

        /// <summary>
        /// Prepares texture values.
        /// </summary>
        protected internal void textureValue(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _k,
           int _col,
           int _row,
           double _z
        )
        {
            // Sets the texture coordinates of vertex _k of a grid strip at (_col,_row) with height
            // _z, then sets its colour. With an image texture, each vertex normally maps to its
            // own cell through tuValue and tvValue. Without one, Tv is a position on a height ramp
            // and Tu is fixed at 0.5.
            if ( imageTexture == true ) {
                if ( noImg == true ) {
                    // When no-image handling is on and this vertex sits at defaultZ, it borrows
                    // the texture coordinates of a nearby vertex that has a height. The first
                    // qualifying neighbour in the order below wins; if none qualifies, the vertex
                    // keeps its own coordinates.
                    if ( _z == defaultZ ) {
                        Vector3 v1;
                        bool tu = false;

                        // Even strip indices look first at the row lodStep above, then to the
                        // right, then to the left and up-left. The two left-side lookups require
                        // _col >= lodStep.
                        if ( _k % 2 == 0 ) {
                            v1 = getGrdP( _col, _row - lodStep );
                            if ( v1.Z != defaultZ ) {
                                _pardata[ _k ].Tu = tuValue( _col );
                                _pardata[ _k ].Tv = tvValue( _row - lodStep );
                                tu = true;
                            }

                            if ( tu == false ) {
                                v1 = getGrdP( _col + lodStep, _row );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col + lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row );
                                    tu = true;
                                }
                            }

                            if ( ( tu == false ) && ( _col >= lodStep ) ) {
                                v1 = getGrdP( _col - lodStep, _row );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col - lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row );
                                    tu = true;
                                }
                            }

                            if ( ( tu == false ) && ( _col >= lodStep ) && ( _row >= lodStep ) ) {
                                v1 = getGrdP( _col - lodStep, _row - lodStep );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col - lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row - lodStep );
                                    tu = true;
                                }
                            }

                            if ( tu == false ) {
                                _pardata[ _k ].Tu = tuValue( _col );
                                _pardata[ _k ].Tv = tvValue( _row );
                            }
                        }
                        else {
                            // Odd strip indices look first at the row lodStep below, then to the
                            // right, then down-right, and finally to the left.
                            v1 = getGrdP( _col, _row + lodStep );
                            if ( v1.Z != defaultZ ) {
                                _pardata[ _k ].Tu = tuValue( _col );
                                _pardata[ _k ].Tv = tvValue( _row + lodStep );
                                tu = true;
                            }

                            if ( tu == false ) {
                                v1 = getGrdP( _col + lodStep, _row );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col + lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row );
                                    tu = true;
                                }
                            }

                            if ( tu == false ) {
                                v1 = getGrdP( _col + lodStep, _row + lodStep );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col + lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row + lodStep );
                                    tu = true;
                                }
                            }

                            if ( ( tu == false ) && ( _col >= lodStep ) ) {
                                v1 = getGrdP( _col - lodStep, _row );
                                if ( v1.Z != defaultZ ) {
                                    _pardata[ _k ].Tu = tuValue( _col - lodStep );
                                    _pardata[ _k ].Tv = tvValue( _row );
                                    tu = true;
                                }
                            }

                            if ( tu == false ) {
                                _pardata[ _k ].Tu = tuValue( _col );
                                _pardata[ _k ].Tv = tvValue( _row );
                            }
                        }

                        // With invisible walls the borrowed coordinates are discarded and the
                        // vertex maps to its own cell again.
                        if ( demWall == DRAROVEL_Viewer3DDemWall.Invisible ) {
                            _pardata[ _k ].Tu = tuValue(  _col  );
                            _pardata[ _k ].Tv = tvValue(  _row  ) ;
                        }
                    }
                    else {
                        // A vertex with its own height maps to its own cell.
                        _pardata[ _k ].Tu = tuValue( _col );
                        _pardata[ _k ].Tv = tvValue( _row );
                    }
                }
                else {
                    // Without no-image handling, every vertex maps to its own cell.
                    _pardata[ _k ].Tu = tuValue( _col );
                    _pardata[ _k ].Tv = tvValue( _row );
                }
            }
            else {
                // Height-ramp mode: Tv is the height above zLevelMin as a fraction of MaxHeight.
                // For example, with _z 50, zUnit 1, zLevel 0, zLevelMin 0 and MaxHeight 200, Tv is
                // 0.25, and it becomes 0.125 after dividing by a zScaleFactor of 2.
                _pardata[ _k ].Tu = 0.5F;
                _pardata[ _k ].Tv = (float)( ( _z * zUnit + zLevel - zLevelMin ) / MaxHeight );

                // A zScaleFactor of 0 would divide by zero, so that case divides by 0.001 instead
                // and skips the clamping.
                if ( zScaleFactor != 0 ) {
                    _pardata[ _k ].Tv = (float)(_pardata[ _k ].Tv / zScaleFactor);

                    // Results outside the ramp are pulled just inside it: values above 1 become
                    // 0.99 and values below 0 become 0.01.
                    if ( _pardata[ _k ].Tv > 1 )
                        _pardata[ _k ].Tv = (float)0.99;

                    if ( _pardata[ _k ].Tv < 0 )
                        _pardata[ _k ].Tv = (float)0.01;
                }
                else
                    _pardata[ _k ].Tv = (float)(_pardata[ _k ].Tv / 0.001);
            }

            // Every vertex gets the same colour, built by color2ARGB from demTransparency with 255
            // for the other three arguments, whichever branch set its texture coordinates.
            _pardata[ _k ].Color = color2ARGB( demTransparency, 255, 255, 255 );
        }


        /// <summary>
        /// Sets DEM texture.
        /// </summary>
        protected internal void setDemTexture(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _len,
           bool _check
        )
        {
            // Handles one strip of the DEM grid: _len vertices in pairs, with even indices on the
            // row at _pardata[0].P.Y and odd indices on the row at _pardata[1].P.Y, and
            // consecutive pairs one column apart in X. It adds edge walls where the strip touches
            // the normExt border, hands the surface to drawDemWalls, and flushes the wall buffer
            // when needed.
            Int32 elen;
            double xx;
            double yy;
            bool mustbe;

            // Without a DEM, the whole strip goes out as a single mesh tile starting at index 0
            // with _len - 2 as its length argument, and no walls are built.
            if ( noDem == true ) {
                addDemMeshTile( ref _pardata, 0, _len - 2 );
                return;
            }

            // elen is the index of the last pair's first vertex, so elen + 1 is the final vertex
            // of the strip.
            elen = _len - 2;
            DRAROVEL_Extent ee = normExt;

            // A strip whose odd row lies above YMax, or whose even row lies below YMin, is outside
            // the extent and produces nothing.
            if ( _pardata[ 1 ].P.Y > ee.YMax )
                return;
            if ( _pardata[ 0 ].P.Y < ee.YMin )
                return;

            // With invisible walls, only the surface is drawn.
            if ( demWall == DRAROVEL_Viewer3DDemWall.Invisible ) {
                drawDemWalls( ref _pardata, elen );
            }
            else {
                mustbe = false;
                // UseFlatShading starts true, so the surface is drawn unless makeUpperWall or
                // makeBottomWall clears it. Each of those resets the flag to false and sets it
                // again only when part of its edge row has heights; when both run, the bottom
                // wall's result is the one kept.
                UseFlatShading = true;

                if ( _check == true ) {
                    // xx is the column spacing. A side wall is built when the strip's first or
                    // last X is within one column of normExt's XMin or XMax.
                    xx = LorlaRel.RTL.__Global.Abs(_pardata[ 2 ].P.X - _pardata[ 0 ].P.X);
                    yy = LorlaRel.RTL.__Global.Abs(_pardata[ 0 ].P.X - ee.XMin);
                    if ( yy <= xx )
                        makeLeftWall( ref _pardata );

                    elen = _len - 2;
                    yy = LorlaRel.RTL.__Global.Abs(_pardata[ elen ].P.X - ee.XMax);
                    if ( yy <= xx )
                        makeRightWall( ref _pardata, elen );

                    // For the top and bottom edges, xx becomes the row spacing and yy the odd
                    // row's distance to YMin. Distances under 0.01 count as lying exactly on the
                    // border.
                    xx = LorlaRel.RTL.__Global.Abs( _pardata[ 1 ].P.Y - _pardata[ 0 ].P.Y );
                    yy = LorlaRel.RTL.__Global.Abs( _pardata[ 1 ].P.Y - ee.YMin) ;

                    if ( yy < 0.01 ) 
                        yy = 0;

                    elen = _len - 2;
                    // An upper wall is made when the odd row is past YMin by less than one row, or
                    // lies on YMin. For example, with rows 1 apart and YMin at 10, an odd row at
                    // 9.5 qualifies and one at 8.5 does not.
                    if ( ( ( _pardata[ 1 ].P.Y < (ee.YMin) ) && ( yy < xx ) ) ||
                         ( yy == 0.0 )
                       )
                    {
                        mustbe = true;
                        makeUpperWall( ref _pardata, elen );
                    }

                    // The bottom test mirrors the upper one, using the even row against YMax, but
                    // without the 0.01 snapping.
                    yy = LorlaRel.RTL.__Global.Abs( ( _pardata[ 0 ].P.Y - ee.YMax ) );
                    elen = _len - 2;
                    if ( ( ( _pardata[ 0 ].P.Y > ee.YMax ) && ( yy < xx ) ) ||
                         ( yy == 0.0 )
                       )
                    {
                        mustbe = true;
                        makeBottomWall( ref _pardata, elen );
                    }
                }
                if ( UseFlatShading == true )
                    drawDemWalls( ref _pardata, elen );

                // The wall buffer is flushed when an edge wall was built, or when it holds more
                // than half of demFrameSize triangles; with demFrameSize 64 that means 33 or more.
                if ( ( mustbe == true ) || ( wTLBufT.NumObjects > ( demFrameSize / 2.0 ) ) )
                    saveWTLBufT( );
            }
        }

        /// <summary>
        /// Makes Left wall.
        /// </summary>
        protected internal void makeLeftWall(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata
        )
        {
            // Builds the wall piece at the strip's first pair, vertices 0 and 1. If both have
            // heights, a full vertical wall is made for side 0. If only one has a height, a single
            // triangle joins that vertex, a copy of it at defaultZ, and the other vertex. If
            // neither has a height, nothing is built.
            DRAROVEL_Renderer3DTextureVertex p1;
            DRAROVEL_Renderer3DTextureVertex p2;
            DRAROVEL_Renderer3DTextureVertex p3;
            double xx = LorlaRel.RTL.__Global.Abs( ( _pardata[ 2 ].P.X - _pardata[ 0 ].P.X ) );
            double yy = LorlaRel.RTL.__Global.Abs( ( _pardata[ 0 ].P.X - normExt.XMin ) );

            // Texture coordinates are zeroed before makeVerticalWall, which receives side number 0
            // for the left edge.
            if ( _pardata[ 0 ].P.Z != defaultZ && _pardata[ 1 ].P.Z != defaultZ ) {
                p1 = ( _pardata[ 0 ] );
                p1.Tu = 0;
                p1.Tv = 0;
                p2 = ( _pardata[ 1 ] );
                p2.Tu = 0;
                p2.Tv = 0;
                makeVerticalWall( ref p1, ref p2, 0 );
            }
            else if ( _pardata[ 0 ].P.Z != defaultZ && _pardata[ 1 ].P.Z == defaultZ ) {
                // Only vertex 0 has a height: the triangle joins vertex 0 (Tv from getTvValue),
                // its copy at defaultZ and vertex 1, all at Tu 0.5. It is added only when vertex 1
                // lies above YMin.
                p1 = ( _pardata[ 0 ] );
                p1.Tu = 0.5F;
                p1.Tv = 0;

                p2 = ( _pardata[ 1 ] );
                p2.Tu = 0.5F;
                p2.Tv = 0;
                p3 = ( p1 );
                p3.P.Z = defaultZ;
                p3.Tu = 0.5F;
                p3.Tv = 0;

                p1.Tv = getTvValue( p1.P.Z );
                if ( _pardata[ 1 ].P.Y > normExt.YMin )
                {
                    // Solid walls have their texture changed by changeWallTexture before normals
                    // are set and the triangle is queued.
                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );

                    setDemWallNormals( ref p3, ref p2, ref p1 );
                    addToWTLBufT( p3, p2, p1 );
                }
            }
            else if ( _pardata[ 0 ].P.Z == defaultZ && _pardata[ 1 ].P.Z != defaultZ ) {
                // Only vertex 1 has a height: the mirrored triangle is added only when vertex 0
                // lies below YMax and the strip starts within one column of XMin.
                p1 = ( _pardata[ 0 ] );
                p1.Tu = 0.5F;
                p1.Tv = 0;

                p2 = ( _pardata[ 1 ] );
                p2.Tu = 0.5F;
                p2.Tv = 0;
                p3 = p2;
                p3.P.Z = defaultZ;
                p3.Tu = 0.5F;
                p3.Tv = 0;
                p2.Tv = getTvValue( p2.P.Z );

                if ( _pardata[0].P.Y < normExt.YMax && yy < xx )
                {
                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );

                    setDemWallNormals( ref p3, ref p2, ref p1 );
                    addToWTLBufT( p3, p2, p1 );
                }
            }
        }

        /// <summary>
        /// Makes Right wall.
        /// </summary>
        protected internal void makeRightWall(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _len
        )
        {
            // Right-edge counterpart of makeLeftWall, using the last pair (_len and _len + 1) and
            // side number 1. Its triangles go to setDemWallNormals and addToWTLBufT in p1, p2, p3
            // order, while changeWallTexture still receives p3, p2, p1.
            DRAROVEL_Renderer3DTextureVertex p1;
            DRAROVEL_Renderer3DTextureVertex p2;
            DRAROVEL_Renderer3DTextureVertex p3;
            int k = _len;
            double xx = LorlaRel.RTL.__Global.Abs( ( _pardata[ 2 ].P.X - _pardata[ 0 ].P.X ) );
            double yy = LorlaRel.RTL.__Global.Abs( ( _pardata[ k ].P.X - normExt.XMax ) );

            if ( _pardata[ k ].P.Z != defaultZ && _pardata[ k + 1 ].P.Z != defaultZ ) {
                p1 = ( _pardata[ k ] );
                p1.Tu = 0;
                p1.Tv = 0;
                p2 = ( _pardata[ k + 1 ] );
                p2.Tu = 0;
                p2.Tv = 0;
                makeVerticalWall( ref p1, ref p2, 1 );
            }
            else if ( _pardata[ k ].P.Z != defaultZ && _pardata[ k + 1 ].P.Z == defaultZ ) {
                // Only the even vertex has a height: p1 is its copy at defaultZ, p2 is the vertex
                // itself with Tv from its height, and p3 is the odd vertex. The triangle is added
                // when the odd vertex lies above YMin and the last column is within one spacing of
                // XMax.
                p1 = ( _pardata[ k ] );
                p1.P.Z = defaultZ;
                p1.Tu = 0.5F;
                p1.Tv = 0;

                p2 = ( _pardata[ k ] );
                p2.Tu = 0.5F;
                p2.Tv = getTvValue( p2.P.Z );

                p3 = ( _pardata[ k + 1 ] );
                p3.Tu = 0.5F;
                p3.Tv = 0;

                if ( _pardata[ k + 1].P.Y > normExt.YMin && yy < xx )
                {
                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );

                    setDemWallNormals( ref p1, ref p2, ref p3 );
                    addToWTLBufT( p1, p2, p3 );
                }
            }
            else if ( _pardata[ k ].P.Z == defaultZ && _pardata[ k + 1 ].P.Z != defaultZ ) {
                // Only the odd vertex has a height: p3 is its copy at defaultZ. The triangle is
                // added when the even vertex lies below YMax and the column test passes.
                p1 = ( _pardata[ k ] );
                p1.Tu = 0.5F;
                p1.Tv = 0;

                p2 = ( _pardata[ k + 1 ] );
                p2.Tu = 0.5F;
                p2.Tv = 0;

                p2.Tv = getTvValue( p2.P.Z );
                p3 = ( p2 );
                p3.P.Z = defaultZ;
                p3.Tu = 0.5F;
                p3.Tv = 0;

                if ( _pardata[ k ].P.Y < normExt.YMax && yy < xx )
                {
                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );


                    setDemWallNormals( ref p1, ref p2, ref p3 );
                    addToWTLBufT( p1, p2, p3 );
                }
            }
        }


        /// <summary>
        /// Makes Upper wall.
        /// </summary>
        protected internal void makeUpperWall(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _len
        )
        {
            // Walks the odd row, which lies on or past YMin, and builds wall pieces between the
            // odd vertices i - 1 and i + 1 for each even i. UseFlatShading is cleared here and set
            // again by every piece built from odd-row heights.
            UseFlatShading = false;

            DRAROVEL_Renderer3DTextureVertex p1;
            DRAROVEL_Renderer3DTextureVertex p2;
            DRAROVEL_Renderer3DTextureVertex p3;
            int i;
            int k;

            k = _len;
            // Only even i are used, so k = _len covers pairs up to the last vertex _len + 1. With
            // _len 6, i takes 2, 4 and 6, covering odd vertices 1 to 7.
            for ( i = 2; i <= k; i++ ) {
                if ( ( i % 2 ) != 0 )
                    continue;

                // When both odd vertices are at defaultZ, the wall is taken from the even vertices
                // i - 2 and i instead, and these pieces leave UseFlatShading unchanged.
                if ( _pardata[ i - 1 ].P.Z == defaultZ && _pardata[ i + 1 ].P.Z == defaultZ ) {
                    // Only even vertex i has a height: the triangle joins it (p3, Tv from its
                    // height), its copy at defaultZ, and even vertex i - 2.
                    if ( _pardata[ i - 2 ].P.Z == defaultZ && _pardata[ i ].P.Z != defaultZ ) {
                        p1 = ( _pardata[ i - 2 ] );
                        p1.Tu = 0.5F;
                        p1.Tv = 0;

                        p3 = ( _pardata[ i ] );
                        p2 = ( p3 );
                        p2.P.Z = defaultZ;
                        p2.Tu = 0.5F;
                        p2.Tv = 0;

                        p3.Tu = 0.5F;
                        p3.Tv = getTvValue( p3.P.Z );

                        if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                            changeWallTexture( ref p3, ref p2, ref p1 );

                        setDemWallNormals( ref p3, ref p2, ref p1 );
                        addToWTLBufT( p3, p2, p1 );
                    }
                    else if ( _pardata[ i - 2 ].P.Z != defaultZ && _pardata[ i ].P.Z != defaultZ ) {
                        // Both even vertices have heights: a full vertical wall is made for side
                        // 2.
                        p1 = ( _pardata[ i - 2 ] );
                        p1.Tu = 0;
                        p1.Tv = 0;
                        p2 = ( _pardata[ i ] );
                        p2.Tu = 0;
                        p2.Tv = 0;
                        makeVerticalWall( ref p1, ref p2, 2 );
                    }
                    else if ( _pardata[ i - 2 ].P.Z != defaultZ && _pardata[ i ].P.Z == defaultZ ) {
                        // Only even vertex i - 2 has a height: the mirrored triangle ends at
                        // vertex i.
                        p1 = ( _pardata[ i ] );
                        p1.Tu = 0.5F;
                        p1.Tv = 0;

                        p3 = ( _pardata[ i - 2 ] );
                        p2 = ( p3 );
                        p2.P.Z = defaultZ;
                        p2.Tu = 0.5F;
                        p2.Tv = 0;

                        p3.Tu = 0.5F;
                        p3.Tv = getTvValue( p3.P.Z );

                        if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                            changeWallTexture( ref p3, ref p2, ref p1 );
                            
                        setDemWallNormals( ref p3, ref p2, ref p1 );
                        addToWTLBufT( p3, p2, p1 );
                    }
                }
                else if ( _pardata[ i - 1 ].P.Z != defaultZ && _pardata[ i + 1 ].P.Z != defaultZ ) {
                    // Both odd vertices have heights: a vertical wall for side 2 is made between
                    // them, with texture coordinates zeroed.
                    p1 = ( _pardata[ i - 1 ] );
                    p1.Tu = 0;
                    p1.Tv = 0;
                    p2 = ( _pardata[ i + 1 ] );
                    p2.Tu = 0;
                    p2.Tv = 0;

                    makeVerticalWall( ref p1, ref p2, 2 );
                    UseFlatShading = true;
                }
                else if ( _pardata[ i - 1 ].P.Z == defaultZ && _pardata[ i + 1 ].P.Z != defaultZ ) {
                    // Only vertex i + 1 has a height: the triangle joins it, its defaultZ copy,
                    // and vertex i - 1.
                    p1 = ( _pardata[ i - 1 ] );
                    p1.Tu = 0.5F;
                    p1.Tv = 0;

                    p3 = ( _pardata[ i + 1 ] );
                    p2 = ( p3 );
                    p2.P.Z = defaultZ;
                    p2.Tu = 0.5F;
                    p2.Tv = 0;

                    p3.Tu = 0.5F;
                    p3.Tv = getTvValue( p3.P.Z );

                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );

                    setDemWallNormals( ref p3, ref p2, ref p1 );
                    addToWTLBufT( p3, p2, p1 );
                    UseFlatShading = true;
                }
                else if ( _pardata[ i - 1 ].P.Z != defaultZ && _pardata[ i + 1 ].P.Z == defaultZ ) {
                    // Only vertex i - 1 has a height: the mirrored triangle is queued in p1, p2,
                    // p3 order rather than p3, p2, p1.
                    p1 = ( _pardata[ i + 1 ] );
                    p1.Tu = 0.5F;
                    p1.Tv = 0;

                    p3 = ( _pardata[ i - 1 ] );
                    p2 = ( p3 );
                    p2.P.Z = defaultZ;
                    p2.Tu = 0.5F;
                    p2.Tv = 0;

                    p3.Tu = 0.5F;
                    p3.Tv = getTvValue( p3.P.Z );

                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );


                    setDemWallNormals( ref p1, ref p2, ref p3 );
                    addToWTLBufT( p1, p2, p3 );
                    UseFlatShading = true;
                }
            }
        }

        /// <summary>
        /// Makes Bottom wall.
        /// </summary>
        protected internal void makeBottomWall(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _len
        )
        {
            // Counterpart of makeUpperWall for the even row, which lies on or past YMax. The even
            // vertices i - 2 and i give the wall, and the odd vertices i - 1 and i + 1 are the
            // fallback when both even ones are at defaultZ. Side number 3 is passed to
            // makeVerticalWall, and its vertical walls keep the vertices' existing texture
            // coordinates.
            UseFlatShading = false;

            DRAROVEL_Renderer3DTextureVertex p1;
            DRAROVEL_Renderer3DTextureVertex p2;
            DRAROVEL_Renderer3DTextureVertex p3;
            int i;
            int k;

            k = _len;
            for ( i = 2; i <= k; i++ ) {
                if ( ( i % 2 ) != 0 )
                    continue;

                // Both even vertices are at defaultZ: the wall is built from the odd row without
                // touching UseFlatShading.
                if ( ( _pardata[ i - 2 ].P.Z == defaultZ ) && ( _pardata[ i ].P.Z == defaultZ ) ) {
                    if ( ( _pardata[ i - 1 ].P.Z == defaultZ ) && ( _pardata[ i + 1 ].P.Z != defaultZ ) ) {
                        p1 = ( _pardata[ i - 1 ] );
                        p1.Tu = 0.5F;
                        p1.Tv = 0;

                        p2 = ( _pardata[ i + 1 ] );
                        p2.Tu = 0.5F;
                        p2.Tv = getTvValue( p2.P.Z );

                        p3 = ( p2 );
                        p3.P.Z = defaultZ;
                        p3.Tu = 0.5F;
                        p3.Tv = 0;

                        if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                            changeWallTexture( ref p3, ref p2, ref p1 );
                            
                        setDemWallNormals( ref p3, ref p2, ref p1 );
                        addToWTLBufT( p3, p2, p1 );
                    }
                    else if ( ( _pardata[ i - 1 ].P.Z != defaultZ ) && ( _pardata[ i + 1 ].P.Z == defaultZ ) ) {
                        p1 = ( _pardata[ i + 1 ] );
                        p1.Tu = 0.5F;
                        p1.Tv = 0;

                        p2 = ( _pardata[ i - 1 ] );
                        p2.Tu = 0.5F;
                        p2.Tv = getTvValue( p2.P.Z );

                        p3 = ( p2 );
                        p3.P.Z = defaultZ;
                        p3.Tu = 0.5F;
                        p3.Tv = 0;

                        if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                            changeWallTexture( ref p3, ref p2, ref p1 );
                            
                        setDemWallNormals( ref p3, ref p2, ref p1 );
                        addToWTLBufT( p3, p2, p1 );
                    }
                    else if ( ( _pardata[ i - 1 ].P.Z != defaultZ ) && ( _pardata[ i + 1 ].P.Z != defaultZ ) ) {
                        p1 = ( _pardata[ i - 1 ] );
                        p2 = ( _pardata[ i + 1 ] );
                        makeVerticalWall( ref p1, ref p2, 3 );
                    }
                }
                else if ( _pardata[ i - 2 ].P.Z != defaultZ && _pardata[ i ].P.Z != defaultZ ) {
                    // Both even vertices have heights: a vertical wall is made between them, and
                    // the surface will be drawn.
                    p1 = ( _pardata[ i - 2 ] );
                    p2 = ( _pardata[ i ] );
                    makeVerticalWall( ref p1, ref p2, 3 );
                    UseFlatShading = true;
                }
                else if ( _pardata[ i - 2 ].P.Z == defaultZ && _pardata[ i ].P.Z != defaultZ ) {
                    // Only even vertex i has a height: the triangle joins it (p2, Tv from its
                    // height), its defaultZ copy p3, and vertex i - 2 as p1.
                    p1 = ( _pardata[ i - 2 ] );
                    p1.Tu = 0.5F;
                    p1.Tv = 0;

                    p2 = ( _pardata[ i ] );
                    p2.Tu = 0.5F;
                    p2.Tv = getTvValue( p2.P.Z );

                    p3 = ( p2 );
                    p3.P.Z = defaultZ;
                    p3.Tu = 0.5F;
                    p3.Tv = 0;

                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );


                    setDemWallNormals( ref p3, ref p2, ref p1 );
                    addToWTLBufT( p3, p2, p1 );
                    UseFlatShading = true;
                }
                else if ( _pardata[ i - 2 ].P.Z != defaultZ && _pardata[ i ].P.Z == defaultZ ) {
                    // Only even vertex i - 2 has a height: the mirrored triangle ends at vertex i.
                    p1 = ( _pardata[ i ] );
                    p1.Tu = 0.5F;
                    p1.Tv = 0;

                    p2 = ( _pardata[ i - 2 ] );
                    p2.Tu = 0.5F;
                    p2.Tv = getTvValue( p2.P.Z );

                    p3 = ( p2 );
                    p3.P.Z = defaultZ;
                    p3.Tu = 0.5F;
                    p3.Tv = 0;

                    if ( demWall == DRAROVEL_Viewer3DDemWall.Solid )
                        changeWallTexture( ref p3, ref p2, ref p1 );


                    setDemWallNormals( ref p3, ref p2, ref p1 );
                    addToWTLBufT( p3, p2, p1 );
                    UseFlatShading = true;
                }
            }
        }

        /// <summary>
        /// Draws walls of DEM.
        /// </summary>
        protected internal void drawDemWalls(
           ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
           int _len
        )
        {
            // Splits the strip into runs of vertices whose own height and both neighbours' heights
            // differ from defaultZ. Each run goes to addDemMeshTile as a start index and a count,
            // so no tile touches a gap. The array must hold _len + 2 vertices, because i + 1
            // reaches _len + 1.
            int last;
            int first;
            int i;
            int e;
            bool inTile;
            last = _len;
            inTile = false;
            first = 0;
            e = 0;
            // Example with _len 6 and only vertex 4 at defaultZ: i 1 and 2 qualify; i 3 fails and
            // emits (0, 2); i 4 and 5 fail and move first to 5; i 6 qualifies; and the final check
            // emits (5, 1).
            for ( i = 1; i <= last; i++ ) {
                if ( ( i > -1 ) && ( i < (_len + 1) ) && ( i > -1 ) && ( i < (_len + 1) ) &&
                     ( _pardata[ i ].P.Z != defaultZ ) &&
                     ( _pardata[ i - 1 ].P.Z != defaultZ) &&
                     ( _pardata[ i + 1 ].P.Z!= defaultZ)
                ) {
                    inTile = true;
                    e += 1;
                }
                else {
                    if ( inTile == true )
                        addDemMeshTile( ref _pardata, first, e );
                    inTile = false;
                    e = 0;
                    // first is set to the failing index, so the next run is reported from the
                    // vertex just before the first one that qualifies again.
                    first = i;
                }
            }
            // A run still open when the loop ends is emitted here.
            if ( e > 0 )
                addDemMeshTile( ref _pardata, first, e );
        }

        /// <summary>
        /// Adds vertices to WTLBufT header.
        /// </summary>
        protected internal virtual void addToWTLBufT(
           DRAROVEL_Renderer3DTextureVertex _ptg1,
           DRAROVEL_Renderer3DTextureVertex _ptg2,
           DRAROVEL_Renderer3DTextureVertex _ptg3
        )
        {
            DRAROVEL_Renderer3DTextureVertex p1 = _ptg1;
            DRAROVEL_Renderer3DTextureVertex p2 = _ptg2;
            DRAROVEL_Renderer3DTextureVertex p3 = _ptg3;

            // Unless renderer3D is 1, Y is negated on the vertices before they are stored.
            if ( renderer3D != 1 ) {
                p1.P.Y = -p1.P.Y;
                p2.P.Y = -p2.P.Y;
                p3.P.Y = -p3.P.Y;
            }

            // Each triangle adds three points and one object, keeping a margin of 6 below 58248
            // points. At NumPoints 58241 the triangle still fits; at 58242, saveWTLBufT runs
            // before it is stored.
            if ( wTLBufT.NumPoints + 6 < 58248 ) {
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p1;
                wTLBufT.NumPoints ++;
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p2;
                wTLBufT.NumPoints ++;
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p3;
                wTLBufT.NumPoints ++;
                wTLBufT.NumObjects ++;
            }
            else {
                saveWTLBufT( );
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p1;
                wTLBufT.NumPoints ++;
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p2;
                wTLBufT.NumPoints ++;
                wTLBufT.TriLst[ wTLBufT.NumPoints ] = p3;
                wTLBufT.NumPoints ++;
                wTLBufT.NumObjects ++;
            }
        }

        /// <summary>
        /// Adds vertices to TinBuf header.
        /// </summary>
        protected internal void addToTinBufT(
           DRAROVEL_Renderer3DTextureVertex _ptg1,
           DRAROVEL_Renderer3DTextureVertex _ptg2,
           DRAROVEL_Renderer3DTextureVertex _ptg3
        )
        {
            // Same append as addToWTLBufT but for tinBufT, without the Y flip and with a margin of
            // 3. At 58244 points the triangle is stored; at 58245, saveTinBufT runs first.
            if ( tinBufT.NumPoints + 3 < 58248 ) {
                tinBufT.TriLst[ tinBufT.NumPoints ] = _ptg1;
                tinBufT.NumPoints ++;
                tinBufT.TriLst[ tinBufT.NumPoints ] = _ptg2;
                tinBufT.NumPoints ++;
                tinBufT.TriLst[ tinBufT.NumPoints ] = _ptg3;
                tinBufT.NumPoints ++;
                tinBufT.NumObjects ++;
            }
            else {
                DRAROVEL_Renderer3DTextureVertex p1 = _ptg1;
                DRAROVEL_Renderer3DTextureVertex p2 = _ptg2;
                DRAROVEL_Renderer3DTextureVertex p3 = _ptg3;
                saveTinBufT( );
                tinBufT.TriLst[ tinBufT.NumPoints ] = p1;
                tinBufT.NumPoints ++;
                tinBufT.TriLst[ tinBufT.NumPoints ] = p2;
                tinBufT.NumPoints ++;
                tinBufT.TriLst[ tinBufT.NumPoints ] = p3;
                tinBufT.NumPoints ++;
                tinBufT.NumObjects ++;
            }
        }
    }
}
