//=========================================================================================
//
//  3D Renderer
//
//=========================================================================================

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using LorlaRel.RTL;
using LorlaRel.NDK;
using SharpDX;

namespace LorlaRel.NDK
{
    /// <summary>
    /// DRAROVEL_Renderer3DAbstract Class.
    /// </summary>
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
        #region internal

        /// <summary>
        /// Normalize M values for multipatches.
        /// </summary>
        /// <returns>
        /// DEM Z scale.
        /// </returns>
        internal double getMScale()
        {
            // Result stays 1, so M values are left unscaled, when zUnit is 0 or when the span
            // worked out below is still zero at the end.
            double Result;
            double tmp;

            Result = 1;
            // Mmi is set from the extent before the zUnit check, so the last layer entry gets its
            // M minimum even on the early return.
            curVL[curVLSize - 1].Mmi = curVL[curVLSize - 1].Lv.Extent3D.MMin;

            if ( zUnit == 0 )
                return Result;

            tmp = curVL[curVLSize - 1].Lv.Extent3D.MMax - curVL[curVLSize - 1].Lv.Extent3D.MMin;
            // The M span is widened by the layer's FalseM offset and divided by Zu; for example,
            // MMin 0, MMax 10, FalseM 0 and Zu 1 give tmp = 10.
            tmp = ( tmp + curVL[curVLSize - 1].Lv.Params.FalseM ) / curVL[curVLSize - 1].Zu;
            // A zero span means the extent gave no usable M range, so the range is worked out
            // again through getLayerZMRange.
            if ( tmp == 0 )
            {
                // Nz is saved here and written back after getLayerZMRange, so that call leaves Nz
                // as it was; Nm and Mmi are first set to -1E30 and 1E30 as extreme starting
                // values.
                tmp = curVL[curVLSize - 1].Nz;
                curVL[curVLSize - 1].Nm = -1E30;
                curVL[curVLSize - 1].Mmi = 1E30;
                getLayerZMRange( );
                curVL[curVLSize - 1].Nz = tmp;
                // With Max normalization the span is taken from Nm alone; otherwise it is the Mmx
                // - Mmi difference.
                if ( curVL[curVLSize - 1].Lv.Params.NormalizedM == DRAROVEL_3DNormalizationType.Max )
                    tmp = curVL[curVLSize - 1].Nm;
                else
                    tmp = curVL[curVLSize - 1].Mmx - curVL[curVLSize - 1].Mmi;
            }

            // The span is converted by the coordinate system's Z unit and mapped onto 20 units: a
            // span of 10 with getZUnit 1 gives 20 / 10 = 2.
            tmp = tmp / getZUnit( oGIS.CS );
            if ( tmp != 0 )
                Result = 20 / tmp;

            return Result;
        }

        /// <summary>
        /// Update flight height range.
        /// Modify K7t, y7P and F7c.
        /// </summary>
        /// <param name="_zfrom">
        /// First flight height.
        /// </param>
        /// <param name="_zto">
        /// Second flight height.
        /// </param>
        internal void updateFlightRange(
           double _zfrom,
           double _zto
           )
        {
            // Each bound only widens: _zfrom can lower y7P and _zto can raise F7c, but neither can
            // move a bound back in.
            if ( _zfrom < y7P )
                y7P = _zfrom;
            if ( _zto > F7c )
                F7c = _zto;

            // K7t keeps the largest span seen so far and never shrinks. For example, y7P 100 and
            // F7c 200 with a new range 50..150 give y7P 50 and a span of 150.
            double _tmph = RTL.__Global.Abs( F7c - y7P );

            if ( _tmph > K7t )
                K7t = _tmph;
        }

        /// <summary>
        /// Returns true unless the vertices at _indx - 1, _indx and _indx + 1 all have a Z equal to
        /// the chosen sentinel. _indx must lie between 1 and the last index minus 1.
        /// </summary>
        static internal Boolean hasNonIgnoredVertex(
            ref kG      a,
            int         _indx,
            int         _tst
        )
        {
            Boolean Result;
            Result = false;

            // _tst 1 tests against sglIgnoreAbove and 2 against sglIgnoreBelow; any other value
            // falls through and returns false.
            switch ( _tst )
            {
                case 1:
                {
                    if ( !(
                      ( a._pardata[_indx - 1].P.Z == a.ee.sglIgnoreAbove ) &&
                      ( a._pardata[_indx].P.Z == a.ee.sglIgnoreAbove ) && ( a._pardata[_indx + 1].P.Z == a.ee.sglIgnoreAbove )
                    ) )
                    {
                        Result = true;
                        return Result;
                    }
                }
                break;
                case 2:
                {
                    if ( !(
                      ( a._pardata[_indx - 1].P.Z == a.ee.sglIgnoreBelow ) &&
                      ( a._pardata[_indx].P.Z == a.ee.sglIgnoreBelow ) && ( a._pardata[_indx + 1].P.Z == a.ee.sglIgnoreBelow )
                    ) )
                    {
                        Result = true;
                        return Result;
                    }
                }
                break;
            }
            return Result;
        }

        /// <summary>
        /// Finds or creates the selection-info slot for the buffer type in a._buftype and that
        /// type's current tile counter, returning the slot index into arBufSelInfo.
        /// </summary>
        static internal int getSelectionInfoIndex(
            ref PE             a
        )
        {
            int Result;
            Int32 indx;
            Int32 tmp;
            Int32 i;

            // On the very first call a one-slot array is created and 0 is returned, without any
            // buffer-type lookup.
            if ( a.ef.bufSelInfoCounter == 0 )
            {
                Array.Resize<DRAROVEL_Renderer3DSelectionInfo>( ref a.ef.arBufSelInfo, 1 );
                a.ef.bufSelInfoCounter = 1;
                Result = a.ef.bufSelInfoCounter - 1;
                return Result;
            }

            indx = -1;
            tmp = 0;
            // Each buffer type 1 to 12 maps to the counter of its own mesh tile kind; an unknown
            // type leaves tmp at 0.
            switch ( a._buftype )
            {
                case 1:
                    tmp = a.ef.meshVectTilesCounterCW;
                    break;
                case 2:
                    tmp = a.ef.meshVectTilesCounterCR;
                    break;
                case 3:
                    tmp = a.ef.meshVectTilesCounterTW;
                    break;
                case 4:
                    tmp = a.ef.meshVectTilesCounterTR;
                    break;
                case 5:
                    tmp = a.ef.meshDemTilesCounter;
                    break;
                case 6:
                    tmp = a.ef.meshWallTilesCounter;
                    break;
                case 7:
                    tmp = a.ef.meshTinTilesCounterC;
                    break;
                case 8:
                    tmp = a.ef.meshTinTilesCounterT;
                    break;
                case 9:
                    tmp = a.ef.meshMPatchTilesCounterC;
                    break;
                case 10:
                    tmp = a.ef.meshMPatchTilesCounterT;
                    break;
                case 11:
                    tmp = a.ef.meshLineTilesCounter;
                    break;
                case 12:
                    tmp = a.ef.meshPointTilesCounter;
                    break;
            }

            // The scan has no break, so if two slots match, the later one wins.
            for ( i = 0; i <= a.ef.bufSelInfoCounter - 1; i++ )
            {
                if ( ( a.ef.arBufSelInfo[i].BufferType == a._buftype ) && ( a.ef.arBufSelInfo[i].BufferIndex == tmp ) )
                    indx = i;
            }

            // With no match the array grows by one and the new, still default-valued slot is
            // returned; setSelectionInfo is expected to fill it.
            if ( indx == -1 )
            {
                a.ef.bufSelInfoCounter = a.ef.bufSelInfoCounter + 1;
                Array.Resize<DRAROVEL_Renderer3DSelectionInfo>( ref a.ef.arBufSelInfo, a.ef.bufSelInfoCounter );
                Result = a.ef.bufSelInfoCounter - 1;
            }
            else
            {
                Result = indx;
            }

            return Result;
        }

        /// <summary>
        /// Fills slot _indx with the buffer type, index and layer, then appends one shape entry
        /// holding the current shape id, part, offset and colour.
        /// </summary>
        static internal void setSelectionInfo(
            ref PE         a,
            int         _indx,
            int         _mtype,
            int         _size
        )
        {
            DRAROVEL_Color _clr;
            DRAROVEL_Shape _shp;

            a.ef.arBufSelInfo[_indx].BufferType = a._buftype;
            // getSelectionInfoIndex matches BufferIndex against the buffer type's current tile
            // counter, so this slot is found again only if _mtype equals that counter.
            a.ef.arBufSelInfo[_indx].BufferIndex = _mtype;

            // The current vector layer is used when set; otherwise the first DEM layer is used if
            // any exists. With neither, Layer keeps its old value.
            if ( a.ef.currentVL == null )
            {
                if ( a.ef.curDemSize > 0 )
                    a.ef.arBufSelInfo[_indx].Layer = a.ef.curDem[0].Lx;
            }
            else
            {
                a.ef.arBufSelInfo[_indx].Layer = a.ef.currentVL;
            }

            // The shape array grows by one, and a null array becomes length 1. The index
            // expressions below then resolve to Length - 1, the newly added entry.
            Array.Resize<DRAROVEL_Renderer3DShapeSelectionInfo>( ref a.ef.arBufSelInfo[_indx].ShpInfo,
                                                             ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) + 1 );

            a.ef.arBufSelInfo[_indx].ShpInfo[
              ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1
            ].Uid = a._shpid;
            a.ef.arBufSelInfo[_indx].ShpInfo[
              ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1
            ].Part = a._part;
            a.ef.arBufSelInfo[_indx].ShpInfo[
              ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1
            ].Offset = _size;

            // Colour and selection state are only recorded for shape ids above zero.
            if ( a._shpid > 0 )
            {
                _clr = DRAROVEL_Color.FromARGB( 255, 255, 255, 255 );
                _shp = a.ef.currentSHP;
                // With no current shape, the entry keeps its Uid, Part and Offset but gets no
                // Selected flag or Color.
                if ( _shp == null )
                    return;
                a.ef.arBufSelInfo[_indx].ShpInfo[
                  ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1
                ].Selected = _shp.IsSelected;
                switch( a._buftype )
                {
                    // Buffer types 1 and 3 take the outline colour of the marker, line or area
                    // that matches the shape type; any other shape type keeps white.
                    case 1:
                    case 3:
                    {
                        switch ( _shp.ShapeType )
                        {
                            case DRAROVEL_ShapeType.Point:
                                _clr = _shp.Params.Marker.OutlineColor;
                                break;
                            case DRAROVEL_ShapeType.MultiPoint:
                                _clr = _shp.Params.Marker.OutlineColor;
                                break;
                            case DRAROVEL_ShapeType.Arc:
                                _clr = _shp.Params.Line.OutlineColor;
                                break;
                            case DRAROVEL_ShapeType.Polygon:
                                _clr = _shp.Params.Area.OutlineColor;
                                break;
                        }
                    }
                    break;

                    // These buffer types take the fill colour of the marker, line or area; any
                    // other shape type keeps white.
                    case 2:
                    case 4:
                    case 7:
                    case 8:
                    case 11:
                    {
                        switch ( _shp.ShapeType )
                        {
                            case DRAROVEL_ShapeType.Point:
                                _clr = _shp.Params.Marker.Color;
                                break;
                            case DRAROVEL_ShapeType.MultiPoint:
                                _clr = _shp.Params.Marker.Color;
                                break;
                            case DRAROVEL_ShapeType.Arc:
                                _clr = _shp.Params.Line.Color;
                                break;
                            case DRAROVEL_ShapeType.Polygon:
                                _clr = _shp.Params.Area.Color;
                                break;
                        }
                    }
                    break;

                    // Types 9 and 10 differ from the case above only in that any shape type other
                    // than point, multipoint or arc falls back to the area colour.
                    case 9:
                    case 10:
                    {
                        switch ( _shp.ShapeType )
                        {
                            case DRAROVEL_ShapeType.Point:
                            case DRAROVEL_ShapeType.MultiPoint:
                                _clr = _shp.Params.Marker.Color;
                                break;
                            case DRAROVEL_ShapeType.Arc:
                                _clr = _shp.Params.Line.Color;
                                break;
                            default:
                                _clr = _shp.Params.Area.Color;
                                break;
                        }
                    }
                    break;
                    // Type 12 always uses the marker colour, whatever the shape type; any buffer
                    // type not listed keeps white.
                    case 12:
                    {
                        _clr = _shp.Params.Marker.Color;
                    }
                    break;
                    default:
                    {
                        a.ef.arBufSelInfo[_indx].ShpInfo[
                            ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1
                        ].Color = _clr;
                    }
                    break;
                }
                a.ef.arBufSelInfo[_indx].ShpInfo[ ( a.ef.arBufSelInfo[_indx].ShpInfo == null ? 0 : a.ef.arBufSelInfo[_indx].ShpInfo.Length ) - 1 ].Color = _clr;

            }
        }

        /// <summary>
        /// Computes normals for the three staged TIN vertices, in the textured buffer when tinBmp
        /// is set and in the coloured buffer otherwise, then appends the triangle to the matching
        /// TIN buffer.
        /// </summary>
        static internal void addTinTriangle(
          ref Jf        a
        )
        {
            // Both branches need at least three staged vertices in the buffer they read.
            if ( a.eg.tinBmp )
            {
                a.v0 = a.tbuffer[0].P;
                a.v1 = a.tbuffer[1].P;
                a.v2 = a.tbuffer[2].P;
                // With renderer 1, each vertex gets a normal from the same triangle with its own
                // corner listed first, in rotated order; other renderers get one face normal from
                // the reversed winding, shared by all three vertices.
                if ( a.eg.renderer3D == 1 )
                {
                    a.tbuffer[0].N = a.eg.triangleNormal( a.v0, a.v1, a.v2 );
                    a.tbuffer[1].N = a.eg.triangleNormal( a.v1, a.v2, a.v0 );
                    a.tbuffer[2].N = a.eg.triangleNormal( a.v2, a.v0, a.v1 );
                }
                else
                {
                    a.tbuffer[0].N = a.eg.triangleNormal( a.v2, a.v1, a.v0 );
                    // Y is mirrored, as the vertex positions are for this renderer; the coloured
                    // path below does the same.
                    a.tbuffer[0].N.Y = -a.tbuffer[0].N.Y;
                    a.tbuffer[1].N = a.tbuffer[0].N;
                    a.tbuffer[2].N = a.tbuffer[0].N;
                }
            }
            else
            {
                a.v0 = a.cbuffer[0].P;
                a.v1 = a.cbuffer[1].P;
                a.v2 = a.cbuffer[2].P;
                if ( a.eg.renderer3D == 1 )
                {
                    a.cbuffer[0].N = a.eg.triangleNormal( a.v0, a.v1, a.v2 );
                    a.cbuffer[1].N = a.eg.triangleNormal( a.v1, a.v2, a.v0 );
                    a.cbuffer[2].N = a.eg.triangleNormal( a.v2, a.v0, a.v1 );
                }
                else
                {
                    a.cbuffer[0].N = a.eg.triangleNormal( a.v2, a.v1, a.v0 );
                    a.cbuffer[0].N.Y = -a.cbuffer[0].N.Y;
                    a.cbuffer[1].N = a.cbuffer[0].N;
                    a.cbuffer[2].N = a.cbuffer[0].N;
                }
            }

            // The tinBmp test must agree with the one above, so that the vertices whose normals
            // were just set are the ones appended.
            if ( a.eg.tinBmp )
                a.eg.addToTinBufT( a.tbuffer[0],
                                     a.tbuffer[1],
                                     a.tbuffer[2]
                                    );
            else
                a.eg.addToTinBufC( a.cbuffer[0],
                                     a.cbuffer[1],
                                     a.cbuffer[2]
                                    );
        }

        /// <summary>
        /// Compares only the XY distance between the points, ignoring Z, with the smart-size
        /// threshold in map units.
        /// </summary>
        internal Boolean isAboveSmartSize(
           DRAROVEL_Point3D _pt1,
           DRAROVEL_Point3D _pt2
           )
        {
            Double tmp;
            Boolean Result;

            tmp = RTL.__Global.Sqrt(
                                Convert.ToDouble( RTL.__Global.Sqr( _pt1.X - _pt2.X ) ) + Convert.ToDouble( RTL.__Global.Sqr( _pt1.Y - _pt2.Y ) )
                               );

            // The test is strict. With pixSize 0.5 and iVectorSmartSize 4 the threshold is 2, so
            // points 3 apart give true and points exactly 2 apart give false.
            if ( tmp > pixSize * iVectorSmartSize )
                Result = true;
            else
                Result = false;

            return Result;
        }

        /// <summary>
        /// Swaps vertex positions in pairs between the ends of pardata, keeping the first two and
        /// last two entries in place and keeping the order within each pair.
        /// </summary>
        static internal void swapParData(
           ref ul       a,
           int         _size
        )
        {
            int i;
            int ii;
            int iii;
            Vector3 vvv;

            // For _size 12, ii is 6 and the loop swaps 2↔8, 3↔9, 4↔6 and 5↔7, so the pair (2,3)
            // trades places with (8,9), and (4,5) with (6,7).
            ii = Convert.ToInt32( RTL.__Global.TruncS( _size / 2 ) );

            for ( i = 2; i <= ii - 1; i++ )
            {
                if ( i % 2 == 0 )
                    iii = _size - 2 - i;
                else
                    iii = _size - i;
                // Only P moves; normals and colours stay at their old indices.
                vvv = a.pardata[i].P;
                a.pardata[i].P = a.pardata[iii].P;
                a.pardata[iii].P = vvv;
            }
        }

        /// <summary>
        /// Returns the negated elevation angle of _pt seen from _pc, measured in the vertical plane
        /// whose horizontal direction is set by the angle _z in the XZ plane.
        /// </summary>
        static internal double getVertexAngle(
            ref o7      a,
            DRAROVEL_Renderer3DColorVertex _pt,
            DRAROVEL_Point3D _pc,
            double      _z
        )
        {
            double tmpcos = 0;
            double tmpsin = 0;
            double tmp;
            double tmptan;
            double Result;

            RTL.__Global.SinCos( _z, ref tmpsin, ref tmpcos );

            // tmp is the horizontal offset projected on (cos _z, sin _z) and tmptan is the
            // vertical offset. With _z 0 and an offset of (1, 1, 0), the result is -atan(1) =
            // -π/4.
            tmp = tmpcos * ( _pt.P.X - _pc.X ) + tmpsin * ( _pt.P.Z - _pc.Z );
            tmptan = _pt.P.Y - _pc.Y;
            // A zero horizontal offset would divide by zero, so -π/2 is returned directly instead.
            if ( tmp == 0 )
                Result = -Math.PI / 2;
            else
                Result = -RTL.__Global.ArcTan( tmptan / tmp );

            return Result;
        }

        /// <summary>
        /// Rotates a vertex about Z by -_angle2, then about Y by -_angle1, and finally translates
        /// it by _offset.
        /// </summary>
        static internal DRAROVEL_Renderer3DColorVertex rotateVertex(
           ref o7      a,
           DRAROVEL_Renderer3DColorVertex _p0,
           Double      _angle1,
           Double      _angle2,
           DRAROVEL_Point3D _offset
           )
        {
            iv st = default( iv );
            DRAROVEL_Renderer3DColorVertex p2;

            // st carries the precomputed sin/cos pairs: s2/c2 feed rotateVertexY and s3/c3 feed
            // rotateVertexZ, so both must be set before either call.
            RTL.__Global.SinCos( -_angle1, ref st.s2, ref st.c2 );
            RTL.__Global.SinCos( -_angle2, ref st.s3, ref st.c3 );

            st.X = _p0.P.X;
            st.Y = _p0.P.Y;
            st.Z = _p0.P.Z;
            // The Z rotation runs first and its output is fed back into st as the input of the Y
            // rotation; swapping the order gives a different result.
            p2 = rotateVertexZ( ref a, ref st );
            st.X = p2.P.X;
            st.Y = p2.P.Y;
            st.Z = p2.P.Z;
            p2 = rotateVertexY( ref a, ref st );

            p2.P.X = (float)( p2.P.X + _offset.X );
            p2.P.Y = (float)( p2.P.Y + _offset.Y );
            p2.P.Z = (float)( p2.P.Z + _offset.Z );
            // The rotate helpers return default N and Color, so the input's normal and colour are
            // copied back unchanged, without being rotated.
            p2.N = _p0.N;
            p2.Color = _p0.Color;

            return p2;
        }

        /// <summary>
        /// Rotates the point in p about the Y axis using c2/s2; Y is kept as it is. Only P is
        /// filled in the result.
        /// </summary>
        static internal DRAROVEL_Renderer3DColorVertex rotateVertexY(
            ref o7      a,
            ref iv      p
        )
        {
            DRAROVEL_Renderer3DColorVertex Result = default( DRAROVEL_Renderer3DColorVertex );

            Result.P.X = (Single)( p.c2 * p.X + 0 + p.s2 * p.Z );
            Result.P.Y = (Single)( 0 + p.Y + 0 );
            Result.P.Z = (Single)( -p.s2 * p.X + 0 + p.c2 * p.Z );

            return Result;
        }

        /// <summary>
        /// Rotates the point in p about the Z axis using c3/s3; Z is kept as it is. Only P is
        /// filled in the result.
        /// </summary>
        static internal DRAROVEL_Renderer3DColorVertex rotateVertexZ(
            ref o7      a,
            ref iv      p
        )
        {
            DRAROVEL_Renderer3DColorVertex Result = default( DRAROVEL_Renderer3DColorVertex );

            Result.P.X = (Single)( p.c3 * p.X - p.s3 * p.Y + 0 );
            Result.P.Y = (Single)( p.s3 * p.X + p.c3 * p.Y + 0 );
            Result.P.Z = (Single)( 0 + p.Z );

            return Result;
        }

        /// <summary>
        /// Tessellates half of a sphere's azimuth range into quads of _ddp by _ddtheta degrees,
        /// closes each band with two mirrored triangles, and rotates and offsets every vertex
        /// before it is appended to the coloured multipatch buffer.
        /// </summary>
        static internal void addRotatedSphere(
            ref o7      a,
            DRAROVEL_Point3D _center,
            double      _r,
            int         _ddp,
            int         _ddtheta,
            Boolean     _openbottom,
            DRAROVEL_Point3D _offset,
            double      _angle12,
            double      _angle3

        )
        {
            DRAROVEL_Renderer3DColorVertex p0 = default( DRAROVEL_Renderer3DColorVertex );
            DRAROVEL_Renderer3DColorVertex p1 = default( DRAROVEL_Renderer3DColorVertex );
            DRAROVEL_Renderer3DColorVertex p2 = default( DRAROVEL_Renderer3DColorVertex );
            DRAROVEL_Renderer3DColorVertex p3 = default( DRAROVEL_Renderer3DColorVertex );
            DRAROVEL_Renderer3DColorVertex pt1;

            Int32 pp;
            Int32 ptheta;
            Int32 ptt;
            Int32 ppt;
            Int32 min;
            Int32 max;

            double cpp;
            double cppt;
            double ctheta;
            double ctt;
            double spp;
            double sppt;
            double stheta;
            double stt;

            // Step sizes outside 1..180 for azimuth or 1..90 for polar angle add nothing.
            if ( ( _ddp < 1 ) || ( _ddp > 180 ) )
                return;
            if ( ( _ddtheta < 1 ) || ( _ddtheta > 90 ) )
                return;

            // Both choices sweep 180 degrees of azimuth: 90..270 covers negative cos(pp), and
            // 270..450 (that is, -90..90) covers positive cos(pp).
            if ( _openbottom )
            {
                min = 90;
                max = 270;
            }
            else
            {
                min = 270;
                max = 360 + 90;
            }

            // The polar angle runs from 0 at +Z in steps of _ddtheta until it reaches 180. Steps
            // that do not divide 180 make the last band overshoot past the pole.
            ptheta = 0;
            do
            {
                pp = min;
                ptt = ptheta + _ddtheta;
                do
                {
                    ppt = pp + _ddp;
                    cpp = Math.Cos( RTL.__Global.DegToRad( pp ) );
                    cppt = Math.Cos( RTL.__Global.DegToRad( ppt ) );
                    ctheta = Math.Cos( RTL.__Global.DegToRad( ptheta ) );
                    ctt = Math.Cos( RTL.__Global.DegToRad( ptt ) );
                    spp = Math.Sin( RTL.__Global.DegToRad( pp ) );
                    sppt = Math.Sin( RTL.__Global.DegToRad( ppt ) );
                    stheta = Math.Sin( RTL.__Global.DegToRad( ptheta ) );
                    stt = Math.Sin( RTL.__Global.DegToRad( ptt ) );


                    // The corners of each cell are p0 (pp, θ), p1 (pp, θ+d), p2 (pp+d, θ) and p3
                    // (pp+d, θ+d) in spherical coordinates about _center.
                    p0.P = __Global.tL( (float)( _center.X + _r * cpp * stheta ),
                                     (float)( _center.Y + _r * spp * stheta ),
                                     (float)( _center.Z + _r * ctheta ) );
                    p0.Color = a._color;

                    p1.P = __Global.tL( (float)( _center.X + _r * cpp * stt ),
                                     (float)( _center.Y + _r * spp * stt ),
                                     (float)( _center.Z + _r * ctt ) );
                    p1.Color = a._color;

                    p2.P = __Global.tL( (float)( _center.X + _r * cppt * stheta ),
                                     (float)( _center.Y + _r * sppt * stheta ),
                                     (float)( _center.Z + _r * ctheta ) );
                    p2.Color = a._color;

                    p3.P = __Global.tL( (float)( _center.X + _r * cppt * stt ),
                                     (float)( _center.Y + _r * sppt * stt ),
                                     (float)( _center.Z + _r * ctt ) );
                    p3.Color = a._color;

                    // Every corner gets a normal from the triangle with that corner listed second,
                    // and the normals are taken before rotation, so they are in the unrotated
                    // frame.
                    p0.N = a.eh.triangleNormal( p2.P, p0.P, p1.P );
                    p1.N = a.eh.triangleNormal( p0.P, p1.P, p2.P );
                    p2.N = a.eh.triangleNormal( p1.P, p2.P, p0.P );

                    // Each cell becomes the triangles (p0, p2, p1) and (p1, p2, p3). With both
                    // steps 30 and a closed bottom, this gives 6 columns × 6 bands × 2 = 72
                    // triangles, plus 12 closing ones.
                    a.eh.addToMPatchBufC( rotateVertex( ref a, p0, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p2, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p1, _angle12, _angle3, _offset ) );

                    p1.N = a.eh.triangleNormal( p2.P, p1.P, p3.P );
                    p2.N = a.eh.triangleNormal( p3.P, p2.P, p1.P );
                    p3.N = a.eh.triangleNormal( p1.P, p3.P, p2.P );

                    a.eh.addToMPatchBufC( rotateVertex( ref a, p1, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p2, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p3, _angle12, _angle3, _offset ) );

                    pp = pp + _ddp;
                }
                while (!( pp >= max ));

                // After the azimuth loop, p2 and p3 hold the last column's edge. Negating the
                // absolute X mirrors them across X = 0 in the unrotated frame, not across _center.
                pt1 = p3;
                pt1.P.X = -pt1.P.X;

                p3.N = a.eh.triangleNormal( p2.P, p3.P, pt1.P );
                p2.N = a.eh.triangleNormal( pt1.P, p2.P, p3.P );
                pt1.N = a.eh.triangleNormal( p3.P, pt1.P, p2.P );

                a.eh.addToMPatchBufC( rotateVertex( ref a, p3, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p2, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, pt1, _angle12, _angle3, _offset ) );

                // The second closing triangle reuses the mirrored p3 and mirrors p2 in the same
                // way.
                p3 = pt1;
                pt1 = p2;
                pt1.P.X = -p2.P.X;

                p3.N = a.eh.triangleNormal( p2.P, p3.P, pt1.P );
                p2.N = a.eh.triangleNormal( pt1.P, p2.P, p3.P );
                pt1.N = a.eh.triangleNormal( p3.P, pt1.P, p2.P );

                a.eh.addToMPatchBufC( rotateVertex( ref a, p3, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, p2, _angle12, _angle3, _offset ),
                                rotateVertex( ref a, pt1, _angle12, _angle3, _offset ) );

                ptheta = ptheta + _ddtheta;
            }
            while (!(  ptheta >= 180 ) );
        }

        /// <summary>
        /// Builds a full sphere about (a.x, a.y, a.z) with radius a.r on a fixed 30-degree grid: 12
        /// azimuth steps × 6 polar bands × 2 = 144 triangles, using a.p0..a.p3 as scratch vertices.
        /// </summary>
        static internal float addSphere(
            ref fN      a
        )
        {
            int i;
            int j;

            int ii;
            int de;
            int dd = 30;
            double ci;
            double cj;
            double cde;
            double cii;
            double si;
            double sj;
            double sde;
            double sii;
            float Result;

            de = 0;
            do
            {
                i = 0;
                ii = de + dd;
                do
                {
                    j = i + dd;
                    ci = RTL.__Global.Cos( RTL.__Global.DegToRad( i ) );
                    cj = RTL.__Global.Cos( RTL.__Global.DegToRad( j ) );
                    cde = RTL.__Global.Cos( RTL.__Global.DegToRad( de ) );
                    cii = RTL.__Global.Cos( RTL.__Global.DegToRad( ii ) );
                    si = RTL.__Global.Sin( RTL.__Global.DegToRad( i ) );
                    sj = RTL.__Global.Sin( RTL.__Global.DegToRad( j ) );
                    sde = RTL.__Global.Sin( RTL.__Global.DegToRad( de ) );
                    sii = RTL.__Global.Sin( RTL.__Global.DegToRad( ii ) );

                    a.p0.P = __Global.tL( (float)( a.x + a.r * ci * sde ),
                                     (float)( a.y + a.r * si * sde ),
                                     (float)( a.z + a.r * cde ) );
                    a.p1.P = __Global.tL( (float)( a.x + a.r * ci * sii ),
                                     (float)( a.y + a.r * si * sii ),
                                     (float)( a.z + a.r * cii ) );
                    a.p2.P = __Global.tL( (float)( a.x + a.r * cj * sde ),
                                     (float)( a.y + a.r * sj * sde ),
                                     (float)( a.z + a.r * cde ) );
                    a.p3.P = __Global.tL( (float)( a.x + a.r * cj * sii ),
                                     (float)( a.y + a.r * sj * sii ),
                                     (float)( a.z + a.r * cii ) );

                    a.p0.Color = a._color;
                    a.p1.Color = a._color;
                    a.p2.Color = a._color;
                    a.p3.Color = a._color;
                    // Each corner's normal comes from a triangle in which that corner is the
                    // middle vertex.
                    a.p0.N = a.ei.triangleNormal( a.p2.P, a.p0.P, a.p1.P );
                    a.p1.N = a.ei.triangleNormal( a.p0.P, a.p1.P, a.p3.P );
                    a.p2.N = a.ei.triangleNormal( a.p3.P, a.p2.P, a.p0.P );
                    a.p3.N = a.ei.triangleNormal( a.p1.P, a.p3.P, a.p2.P );

                    // The Y flip for renderers other than 1 matches the one addTinTriangle makes
                    // for its flat normals.
                    if ( a.ei.renderer3D != 1 )
                    {
                        a.p0.N.Y = -a.p0.N.Y;
                        a.p1.N.Y = -a.p1.N.Y;
                        a.p2.N.Y = -a.p2.N.Y;
                        a.p3.N.Y = -a.p3.N.Y;
                    }

                    a.ei.addToMPatchBufC( a.p0, a.p2, a.p1 );
                    a.ei.addToMPatchBufC( a.p1, a.p2, a.p3 );

                    i = i + dd;
                }
                while (!(  i >= 360 ) );
                de = de + dd;
            }
            while (!( de >= 180 ) );

            // Returns the sphere's top Z, since the polar angle 0 gives cos 1.
            Result = (float)( a.z + a.r );
            return Result;
        }

        /// <summary>
        /// Appends the side strip and both caps of a prism whose vertices sit interleaved in
        /// _pardata, with even and odd indices forming the two rings, and returns a.z + a.r.
        /// </summary>
        static internal float addCylinderFaces(
            ref fN      a,
            Boolean     _openbottom
        )
        {
            int i;
            float Result;
            i = 0;
            // i runs 0, 2, …, 22 and reads i + 3, so _pardata must hold at least 26 entries. Each
            // step adds the two triangles of one side quad.
            do
            {
                a.ei.addToMPatchBufC( a._pardata[i], a._pardata[i + 1], a._pardata[i + 2] );
                a.ei.addToMPatchBufC( a._pardata[i + 2], a._pardata[i + 1], a._pardata[i + 3] );

                i = i + 2;
            }
            while (!( i >= 24 ) );

            // The side triangles are appended before the cap normals overwrite N below, so they
            // keep the normals they already had.
            if ( _openbottom )
            {
                // Each cap gets one flat normal taken from three of its vertices and copied to
                // every vertex of that parity, then six triangles from a fixed index pattern. The
                // open and closed variants use different patterns and windings.
                a._pardata[1].N = a.ei.triangleNormal( a._pardata[3].P, a._pardata[1].P, a._pardata[5].P );

                i = 3;
                do
                {
                    a._pardata[i].N = a._pardata[1].N;
                    i = i + 2;
                }
                while (!(  i > 23 ) );
                a.ei.addToMPatchBufC( a._pardata[3], a._pardata[1], a._pardata[5] );
                a.ei.addToMPatchBufC( a._pardata[5], a._pardata[1], a._pardata[23] );
                a.ei.addToMPatchBufC( a._pardata[7], a._pardata[21], a._pardata[9] );
                a.ei.addToMPatchBufC( a._pardata[9], a._pardata[21], a._pardata[19] );
                a.ei.addToMPatchBufC( a._pardata[11], a._pardata[17], a._pardata[13] );
                a.ei.addToMPatchBufC( a._pardata[13], a._pardata[17], a._pardata[15] );

                a._pardata[0].N = a.ei.triangleNormal( a._pardata[4].P, a._pardata[0].P, a._pardata[2].P );
                i = 2;
                do
                {
                    a._pardata[i].N = a._pardata[0].N;
                    i = i + 2;
                }
                while (!(  i > 22 ) );
                a.ei.addToMPatchBufC( a._pardata[4], a._pardata[0], a._pardata[2] );
                a.ei.addToMPatchBufC( a._pardata[22], a._pardata[0], a._pardata[4] );
                a.ei.addToMPatchBufC( a._pardata[8], a._pardata[20], a._pardata[6] );
                a.ei.addToMPatchBufC( a._pardata[18], a._pardata[20], a._pardata[8] );
                a.ei.addToMPatchBufC( a._pardata[12], a._pardata[16], a._pardata[10] );
                a.ei.addToMPatchBufC( a._pardata[14], a._pardata[16], a._pardata[12] );
            }
            else
            {
                a._pardata[1].N = a.ei.triangleNormal( a._pardata[3].P, a._pardata[1].P, a._pardata[23].P );
                i = 3;
                do
                {
                    a._pardata[i].N = a._pardata[1].N;
                    i = i + 2;
                }
                while (!(  i > 23 ) );
                a.ei.addToMPatchBufC( a._pardata[3], a._pardata[1], a._pardata[23] );
                a.ei.addToMPatchBufC( a._pardata[3], a._pardata[23], a._pardata[21] );
                a.ei.addToMPatchBufC( a._pardata[5], a._pardata[19], a._pardata[7] );
                a.ei.addToMPatchBufC( a._pardata[7], a._pardata[19], a._pardata[17] );
                a.ei.addToMPatchBufC( a._pardata[11], a._pardata[9], a._pardata[15] );
                a.ei.addToMPatchBufC( a._pardata[11], a._pardata[15], a._pardata[13] );

                a._pardata[0].N = a.ei.triangleNormal( a._pardata[22].P, a._pardata[0].P, a._pardata[2].P );
                i = 2;
                do
                {
                    a._pardata[i].N = a._pardata[0].N;
                    i = i + 2;
                }
                while (!(  i > 22 ) );
                a.ei.addToMPatchBufC( a._pardata[22], a._pardata[0], a._pardata[2] );
                a.ei.addToMPatchBufC( a._pardata[20], a._pardata[22], a._pardata[2] );
                a.ei.addToMPatchBufC( a._pardata[6], a._pardata[18], a._pardata[4] );
                a.ei.addToMPatchBufC( a._pardata[16], a._pardata[18], a._pardata[6] );
                a.ei.addToMPatchBufC( a._pardata[14], a._pardata[8], a._pardata[10] );
                a.ei.addToMPatchBufC( a._pardata[12], a._pardata[14], a._pardata[10] );
            }
            // The return value is the same top height that addSphere gives for the same z and r.
            Result = (float)( a.z + a.r );
            return Result;
        }

        /// <summary>
        /// Rotates (a.X, a.Y, a.Z) about the X axis using a.c1/a.s1, which the caller must fill
        /// with the cosine and sine of the angle beforehand.
        /// </summary>
        static internal DRAROVEL_Point3D rotateX(
            ref Va      a
        )
        {
            DRAROVEL_Point3D Result = default( DRAROVEL_Point3D );

            Result.X = ( 1 * a.X ) + ( 0 ) + ( 0 );
            Result.Y = ( 0 ) + ( a.c1 * a.Y ) + ( (-1) * a.s1 * a.Z );
            Result.Z = ( 0 ) + ( a.s1 * a.Y ) + ( a.c1 * a.Z );

            return Result;
        }

        static internal DRAROVEL_Point3D rotateY(
            ref Va      a
        )
        {
            DRAROVEL_Point3D Result = default( DRAROVEL_Point3D );

            // Rotation about the Y axis with c2/s2: X and Z mix, and Y stays.
            Result.X = ( a.c2 * a.X ) + ( 0 ) + ( a.s2 * a.Z );
            Result.Y = ( 0 ) + ( a.Y ) + ( 0 );
            Result.Z = ( (-1) * a.s2 * a.X ) + ( 0 ) + ( a.c2 * a.Z );

            return Result;
        }

        static internal DRAROVEL_Point3D rotateZ(
            ref Va      a
        )
        {
            DRAROVEL_Point3D Result = default( DRAROVEL_Point3D );

            // Rotation about the Z axis with c3/s3: for 90 degrees (c3 0, s3 1), the point (1, 0,
            // 0) becomes (0, 1, 0).
            Result.X = ( a.c3 * a.X ) + ( (-1) * a.s3 * a.Y ) + ( 0 );
            Result.Y = ( a.s3 * a.X ) + ( a.c3 * a.Y ) + ( 0 );
            Result.Z = ( 0 ) + ( 0 ) + ( a.Z );

            return Result;
        }

        /// <summary>
        /// Moves dRadius by halving between a and b until GetScale3D reaches scale3d, leaving
        /// dRadius, a, b and wnz at the values of the final step.
        /// </summary>
        internal void findRadiusForScale(
          ref Double    a,
          ref Double    b,
          Double        scale3d,
          ref Double    wnz
        )
        {
            Double Bmin;
            do
            {
                Bmin = b;
                // Each pass tries the midpoint, and wnz receives the half-width b - dRadius. For
                // example, a 0 and b 100 try 50 first, and if that fails, 25 with wnz 25.
                dRadius = ( a + b ) / 2.0;

                wnz = ( Bmin - dRadius );

                // The first midpoint that reaches the target ends the loop; there is no limit on
                // the number of passes, so the loop ends only once GetScale3D() reaches scale3d.
                if ( GetScale3D(  ) >= scale3d )
                {
                    a = dRadius;
                    break;
                }
                b = dRadius;
            }
            while ( true );
        }

        /// <summary>
        /// Works the orbit radius and the two spin angles, in degrees, back out of the extended
        /// camera position, measured from the point (-dTurn, dFly, 0).
        /// </summary>
        static internal void updateCameraAngles(
           ref J3     a
        )
        {
            a.cp = a.ej.cameraPositionEx;
            // The radius is the distance from the camera to (-dTurn, dFly, 0); spinX is the polar
            // angle from +Z.
            a.ej.dRadius = RTL.__Global.Sqrt( ( RTL.__Global.Sqr( a.cp.X + a.ej.dTurn ) + RTL.__Global.Sqr( a.cp.Y - a.ej.dFly ) ) + RTL.__Global.Sqr( a.cp.Z ) );
            a.ej.spinX = RTL.__Global.RadToDeg( RTL.__Global.ArcCos( a.cp.Z / a.ej.dRadius ) );

            // When spinX is 0, its sine is 0 and the division would fail, so 0.01 degrees is used
            // in its place.
            if ( a.ej.spinX != 0 )
                a.ej.spinZ = RTL.__Global.ArcCos( ( a.ej.dFly - a.cp.Y ) /
                                 ( a.ej.dRadius * RTL.__Global.Sin( RTL.__Global.DegToRad( a.ej.spinX ) ) ) );
            else
                a.ej.spinZ = RTL.__Global.ArcCos( ( a.ej.dFly - a.cp.Y ) /
                                 ( a.ej.dRadius * RTL.__Global.Sin( RTL.__Global.DegToRad( 0.01 ) ) ) );

            a.ej.spinZ = RTL.__Global.RadToDeg( a.ej.spinZ );
            // ArcCos gives 0..180 degrees, so 360 minus that lies in 180..360 before
            // truncateTo360. A camera at (0, -10, 0) with dTurn and dFly 0 gives radius 10, spinX
            // 90 and the value 360 before truncation.
            a.ej.spinZ = a.ej.truncateTo360( 360 - a.ej.spinZ );
        }
        #endregion //internal
    }
}
