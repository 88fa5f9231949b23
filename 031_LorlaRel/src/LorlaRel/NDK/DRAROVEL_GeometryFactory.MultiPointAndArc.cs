/*
 * Serializes a DRAROVEL_Shape holding points or line parts into several output encodings: a raw
 * byte block of the shape's internal arrays, a GeoJSON MultiPoint string, EWKT/WKT LINESTRING or
 * MULTILINESTRING text, GML line strings, EWKB/WKB bytes, and a binary layout built from fixed
 * UInt32 header words. Each text or binary exporter walks the shape part by part with GetNumParts
 * and GetPartSize, reads points with GetPoint or GetPoint3D, and picks the coordinate layout from
 * the shape's Dimension. The EWKT, GML and EWKB exporters lock the shape with
 * DRAROVEL_Lock.Projection and release it in a finally block. Binary exporters first compute the
 * exact byte count, allocate with VarArrayCreate, then write sequentially while advancing a write
 * index, so the size arithmetic and the write sequence must stay in step. Short overloads forward
 * to the full methods with default SRID, version or multi flags.
 */
using System;
using System.Text;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_GeometryFactory
    {
        /// <summary>
        /// Copies the shape's raw internal arrays into a newly allocated byte array returned
        /// through _var: parts, points, then an optional Z block and an optional M block, each
        /// block being a min double, a max double and the value bytes.
        /// </summary>
        public static void GisExportMultiPointToVAR(DRAROVEL_Shape _shp, ref Object _var)
        {
            Byte[] _b;
            Int32 _i;
            Double _d;

            // An empty shape leaves _var exactly as the caller passed it; no array is allocated.
            if (_shp.IsEmpty)
                return;

            // Base size is the XY geometry. Z and M each add a 16-byte range (min and max doubles)
            // plus their value array. XYZ also reserves an M block of Z size, because a zeroed M
            // block of that size is written for it below.
            Int32 _size = _shp.GeometrySize;
            switch (_shp.Dimension)
            {
                case DRAROVEL_DimensionType.XYZ:
                    // Worked example: with PointsZSize of 80, an XYZ shape grows by 16 + 80 + 16 +
                    // 80 = 192 bytes over GeometrySize.
                    _size += 16 + _shp.PointsZSize + 16 + _shp.PointsZSize;
                    break;
                case DRAROVEL_DimensionType.XYZM:
                    _size += 16 + _shp.PointsZSize + 16 + _shp.PointsMSize;
                    break;
                case DRAROVEL_DimensionType.XYM:
                    _size += 16 + _shp.PointsMSize;
                    break;
                default: //XY
                    break;
            }

            // The allocated value is used as a byte array; _i is the write offset, and every
            // WriteBytes call advances it by the count written.
            _var = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, _size }, 5);
            _b = _var as Byte[];
            _i = 0;
            try
            {
                // Order of the blocks is fixed: parts bytes, point bytes, then the Z block, then
                // the M block; the sizing switch above assumes this same sequence.
                __Global.WriteBytes(ref _b, ref _i, _shp.Parts, (uint)_shp.PartsSize);
                __Global.WriteBytes(ref _b, ref _i, _shp.Points, (uint)_shp.PointsSize);

                switch (_shp.Dimension)
                {
                    case DRAROVEL_DimensionType.XYZ:
                    case DRAROVEL_DimensionType.XYZM:
                        // Z block for XYZ and XYZM only: Z minimum, Z maximum, each as an 8-byte
                        // double, followed by PointsZSize bytes of Z values.
                        _d = _shp.PointsZMin;
                        __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                        _d = _shp.PointsZMax;
                        __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                        __Global.WriteBytes(ref _b, ref _i, _shp.PointsZ, (uint)_shp.PointsZSize);
                        break;
                    default:
                        break;
                }
                switch (_shp.Dimension)
                {
                    case DRAROVEL_DimensionType.XYM:
                    case DRAROVEL_DimensionType.XYZM:
                        // M block for XYM and XYZM: M minimum, M maximum, then PointsMSize bytes
                        // of M values.
                        _d = _shp.PointsMMin;
                        __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                        _d = _shp.PointsMMax;
                        __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                        __Global.WriteBytes(ref _b, ref _i, _shp.PointsM, (uint)_shp.PointsMSize);
                        break;
                    default:
                        // Shapes without M reach here; for XYZ a zero min, zero max and
                        // PointsZSize zero bytes are written so the M block reserved in the size
                        // calculation is filled, while XY writes nothing more.
                        switch (_shp.Dimension)
                        {
                            case DRAROVEL_DimensionType.XYZ:
                            case DRAROVEL_DimensionType.XYZM:
                                _d = 0;
                                __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                                _d = 0;
                                __Global.WriteBytes(ref _b, ref _i, System.BitConverter.GetBytes(_d), 8);
                                __Global.WriteZeros(ref _b, ref _i, (uint)_shp.PointsZSize);
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds a GeoJSON MultiPoint string from the points of the shape's first part, returning
        /// an empty string for a null shape.
        /// </summary>
        public static string GisExportMultiPointToJSON(DRAROVEL_Shape _shp)
        {
            string _str = "";
            if (_shp == null)
                return _str;

            DRAROVEL_Point3D _ptg;
            int _lprt;
            string _sout = "";

            // Only part 0 is read; _lprt is the index of its last point, so points of any further
            // parts are not written.
            _lprt = _shp.GetPartSize(0) - 1;
            for (int _i = 0; _i <= _lprt; _i++)
            {
                _ptg = _shp.GetPoint3D(0, _i);
                // Each point becomes a bracketed array whose length follows the dimension; Unknown
                // is treated as XY, and for XYM the M value is written as the third number.
                switch (_shp.Dimension)
                {
                    case DRAROVEL_DimensionType.Unknown:
                    case DRAROVEL_DimensionType.XY:
                        _sout += LorlaRel.RTL.__Global.Format(
                                   "[%s,%s]", new object[] {
                                 LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y) });
                        break;
                    case DRAROVEL_DimensionType.XYM:
                        _sout += LorlaRel.RTL.__Global.Format(
                                  "[%s,%s,%s]", new object[] {
                                 LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.M)});
                        break;
                    case DRAROVEL_DimensionType.XYZ:
                        _sout += LorlaRel.RTL.__Global.Format(
                                  "[%s,%s,%s]", new object[] {
                                 LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Z)});
                        break;
                    case DRAROVEL_DimensionType.XYZM:
                        _sout += LorlaRel.RTL.__Global.Format(
                                  "[%s,%s,%s,%s]", new object[] {
                                 LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Z), LorlaRel.RTL.__Global.DotFloatToStr(_ptg.M)});
                        break;
                    default:
                        break;
                }

                // A comma goes between points but not after the last one, since _i equals _lprt
                // only on the final pass.
                if (_i < _lprt)
                    _sout += ",";
            }
            // Example: two XY points (1,2) and (3,4) give
            // {"type":"MultiPoint","coordinates":[[1,2],[3,4]]}, assuming DotFloatToStr prints
            // them as 1, 2, 3 and 4.
            _str = LorlaRel.RTL.__Global.Format("{\"type\":\"MultiPoint\",\"coordinates\":[%s]}", new object[] { _sout });

            return _str;
        }

        /// <summary>
        /// Writes the shape as EWKT text: an optional "SRID=n;" prefix, LINESTRING or
        /// MULTILINESTRING with a dimension suffix, and the coordinate lists. _srid of zero or less
        /// omits the prefix; _ver of zero joins the suffix directly to the type name, any other
        /// value puts one space between them.
        /// </summary>
        public static string GisExportArcToEWKT(DRAROVEL_Shape _shp, int _srid, int _ver)
        {
            string _pwkt;
            string _str = "";
            if (_shp == null)
                return _str;

            DRAROVEL_Point _ptg;
            DRAROVEL_Point3D _ptg3d;
            int _prt;
            StringBuilder _ewkt;
            int _prtc;

            _ewkt = new StringBuilder();
            // The lock is held for the whole build and released in the finally block, which also
            // runs on the EMPTY early return.
            _shp.Lock(DRAROVEL_Lock.Projection);
            try
            {
                // When the layer's EPSG is chosen it must equal _srid, so the number written is
                // always _srid; a positive _srid is the only condition for the prefix.
                if (_srid > 0)
                {
                    if ((_shp.Layer != null) &&
                        (_shp.Layer.CS != null) &&
                        (_shp.Layer.CS.EPSG > 0) &&
                        (_shp.Layer.CS.EPSG == _srid)
                       )
                        _str = LorlaRel.RTL.__Global.Format("SRID=%d;", new object[] { _shp.Layer.CS.EPSG });
                    else
                        _str = LorlaRel.RTL.__Global.Format("SRID=%d;", new object[] { _srid });
                }
                else
                {
                    _str = "";
                }

                // _prtc is the index of the last part, so it is above zero only when there are two
                // or more parts, which selects the MULTI form.
                _prtc = _shp.GetNumParts() - 1;
                if (_prtc > 0)
                    _str += "MULTILINESTRING%s%s";
                else
                    _str += "LINESTRING%s%s";

                // _pwkt is the separator placed between the type name and the Z, M or ZM suffix:
                // empty for _ver 0, a single space otherwise.
                if (_ver == 0)
                    _pwkt = "";
                else
                    _pwkt = new String(' ', 1);

                // The two %s slots are filled with the separator and suffix. Example: XYZ with
                // _ver 1 and _srid 4326 yields "SRID=4326;LINESTRING Z"; XY fills both slots with
                // empty strings, giving "LINESTRING" with no trailing space.
                switch (_shp.Dimension)
                {
                    case DRAROVEL_DimensionType.Unknown:
                    case DRAROVEL_DimensionType.XY:
                        _str = LorlaRel.RTL.__Global.Format(_str, new object[] { "", "" });
                        break;
                    case DRAROVEL_DimensionType.XYM:
                        _str = LorlaRel.RTL.__Global.Format(_str, new object[] { _pwkt, 'M' });
                        break;
                    case DRAROVEL_DimensionType.XYZ:
                        _str = LorlaRel.RTL.__Global.Format(_str, new object[] { _pwkt, 'Z' });
                        break;
                    case DRAROVEL_DimensionType.XYZM:
                        _str = LorlaRel.RTL.__Global.Format(_str, new object[] { _pwkt, "ZM" });
                        break;
                    default:
                        break;
                }
                // An empty shape returns the header plus " EMPTY", e.g. "LINESTRING Z EMPTY", and
                // no coordinate list.
                if (_shp.IsEmpty)
                {
                    _str += " EMPTY";
                    return _str;
                }

                // The opening parenthesis follows the header with no space, so output looks like
                // "LINESTRING Z(1 2 3,4 5 6)".
                _ewkt.Append(_str);
                _ewkt.Append('(');
                for (_prt = 0; _prt <= _prtc; _prt++)
                {

                    // Inner parentheses wrap each part only in the multi form, giving
                    // MULTILINESTRING((...),(...)).
                    if (_prtc > 0)
                        _ewkt.Append('(');

                    // _size holds the index of the part's last point, not a count.
                    var _size = _shp.GetPartSize(_prt) - 1;
                    for (int _i = 0; _i <= _size; _i++)
                    {
                        switch (_shp.Dimension)
                        {
                            case DRAROVEL_DimensionType.Unknown:
                            case DRAROVEL_DimensionType.XY:
                                // XY and Unknown read two-coordinate points; every other dimension
                                // reads GetPoint3D and writes X, Y plus Z, M or both in that
                                // order, separated by spaces.
                                _ptg = _shp.GetPoint(_prt, _i);
                                _ewkt.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y) }));
                                break;
                            case DRAROVEL_DimensionType.XYM:
                                _ptg3d = _shp.GetPoint3D(_prt, _i);
                                _ewkt.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.Y),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.M) }));
                                break;
                            case DRAROVEL_DimensionType.XYZ:
                                _ptg3d = _shp.GetPoint3D(_prt, _i);
                                _ewkt.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.Y),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.Z) }));
                                break;
                            case DRAROVEL_DimensionType.XYZM:
                                _ptg3d = _shp.GetPoint3D(_prt, _i);
                                _ewkt.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s %s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.Y),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.Z),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg3d.M) }));
                                break;
                            default:
                                break;
                        }
                        // Points within a part are separated by commas, with none after the last
                        // point.
                        if (_i != _size)
                            _ewkt.Append(',');
                    }
                    if (_prtc > 0)
                        _ewkt.Append(')');

                    // Parts are separated by commas, with none after the last part.
                    if (_prt != _prtc)
                        _ewkt.Append(',');
                }
                _ewkt.Append(')');
                _str = _ewkt.ToString();
            }
            finally
            {
                // The builder is released through FreeObject before the shape is unlocked; both
                // happen whether the method returns normally, early, or through an exception.
                Object _obj = _ewkt; LorlaRel.RTL.__Global.FreeObject(ref _obj); _ewkt = (StringBuilder)_obj;
                _shp.Unlock();
            }
            return _str;
        }

        /// <summary>
        /// Same as the full EWKT overload with _ver 1, so a space separates the type name from the
        /// dimension suffix.
        /// </summary>
        public static string GisExportArcToEWKT(DRAROVEL_Shape _shp, int _srid)
        {
            string _wkt = GisExportArcToEWKT(_shp, _srid, 1);
            return _wkt;
        }

        /// <summary>
        /// With _srid 0 no "SRID=" prefix is written.
        /// </summary>
        public static string GisExportArcToEWKT(DRAROVEL_Shape _shp)
        {
            string _wkt = GisExportArcToEWKT(_shp, 0, 1);
            return _wkt;
        }

        /// <summary>
        /// WKT output is produced by the EWKT routine with no SRID, so it differs from EWKT only by
        /// the missing prefix.
        /// </summary>
        public static string GisExportArcToWKT(DRAROVEL_Shape _shp)
        {
            string _wkt = GisExportArcToEWKT(_shp, 0, 1);
            return _wkt;
        }

        /// <summary>
        /// Writes the shape as a GML LineString, or as a MultiLineString of lineStringMember
        /// elements when it has more than one part, with each part's coordinates in one posList.
        /// </summary>
        public static string GisExportArcToGML(DRAROVEL_Shape _shp)
        {
            string _str = "";
            if (_shp == null)
                return _str;

            // Null and empty shapes both yield an empty string, so no lock is taken for them.
            if (_shp.IsEmpty)
                return _str;

            DRAROVEL_Point3D _ptg;
            int _prt;
            int _lprt;
            int _dummy;
            string _gml;
            StringBuilder _buf;

            _buf = new StringBuilder();
            _shp.Lock(DRAROVEL_Lock.Projection);
            try
            {
                // _lprt is the last part index; above zero selects the MultiLineString wrapper.
                _lprt = _shp.GetNumParts() - 1;
                if (_lprt > 0)
                    _gml = "<gml:MultiLineString>";
                else
                    _gml = "<gml:LineString>";

                // In the multi form each part is wrapped in lineStringMember and LineString
                // elements; for a single part the outer element already is the LineString.
                for (int _prt1 = 0; _prt1 <= _lprt; _prt1++)
                {
                    if (_lprt > 0)
                        _buf.Append("<gml:lineStringMember><gml:LineString>");
                    _dummy = _shp.GetPartSize(_prt1) - 1;
                    // The srsDimension attribute is written only for XYZ (3) and XYZM (4); all
                    // other dimensions get a bare posList.
                    switch (_shp.Dimension)
                    {
                        case DRAROVEL_DimensionType.XYZ:
                            _buf.Append("<gml:posList srsDimension=\"3\">");
                            break;
                        case DRAROVEL_DimensionType.XYZM:
                            _buf.Append("<gml:posList srsDimension=\"4\">");
                            break;
                        default:
                            _buf.Append("<gml:posList>");
                            break;
                    }
                    // Here _prt is the point index within part _prt1 and _dummy is that part's
                    // last point index.
                    for (_prt = 0; _prt <= _dummy; _prt++)
                    {
                        _ptg = _shp.GetPoint3D(_prt1, _prt);
                        switch (_shp.Dimension)
                        {
                            case DRAROVEL_DimensionType.XYZ:
                                _buf.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Z) }));
                                break;
                            case DRAROVEL_DimensionType.XYZM:
                                _buf.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s %s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Z),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.M) }));
                                break;
                            // XY, Unknown and XYM all fall here, so for XYM only X and Y are
                            // written and the M value is left out.
                            default:
                                _buf.Append(LorlaRel.RTL.__Global.Format(
                                        "%s %s", new object[] {
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.X),
                                        LorlaRel.RTL.__Global.DotFloatToStr(_ptg.Y) }));
                                break;
                        }
                        // Points are separated by a single space, the same separator used between
                        // coordinates, so the posList is one flat run of numbers.
                        if (_prt < _dummy)
                            _buf.Append(' ');
                    }
                    _buf.Append("</gml:posList>");
                    if (_lprt > 0)
                        _buf.Append("</gml:LineString></gml:lineStringMember>");
                }

                // The outer opening tag was chosen before the loop and is joined with the matching
                // closing tag here.
                if (_lprt > 0)
                    _str = _gml + _buf.ToString() + "</gml:MultiLineString>";
                else
                    _str = _gml + _buf.ToString() + "</gml:LineString>";
            }
            finally
            {
                // Unlocks the shape before releasing the builder; both run even if building fails.
                _shp.Unlock();
                Object _obj = _buf; LorlaRel.RTL.__Global.FreeObject(ref _obj); _buf = (StringBuilder)_obj;
            }

            return _str;
        }

        /// <summary>
        /// Encodes the shape as WKB or EWKB into a new byte array returned through _ewkb. A
        /// positive SRID, taken from _srid, adds the SRID flag and a 4-byte SRID field; _multi
        /// forces the MultiLineString encoding even for a single part.
        /// </summary>
        public static void GisExportArcToEWKB(DRAROVEL_Shape _shp, int _srid, bool _multi, ref Object _ewkb)
        {
            UInt32 _size;
            Byte[] _tmp;
            // One-byte buffer reused for the byte-order marker value 1 that starts each geometry.
            _tmp = new Byte[1];

            // For a null shape _ewkb is left as passed in and nothing is locked.
            if (_shp == null)
                return;

            _shp.Lock(DRAROVEL_Lock.Projection);
            try
            {
                UInt32 _bt;
                byte[] _bw;
                int _wi;
                DRAROVEL_Point _ptg;
                DRAROVEL_Point3D _ptg3d;
                UInt32 _prtn, _prtc, _idx;
                int _iprtn, _iprtc;
                int _credp;
                // Because the layer EPSG is only taken when it equals _srid, _credp always ends up
                // equal to _srid; a value of zero or less means no SRID is written.
                if ((_shp.Layer != null) &&
                            (_shp.Layer.CS != null) &&
                            (_shp.Layer.CS.EPSG > 0) &&
                            (_shp.Layer.CS.EPSG == _srid)
                           )
                    _credp = _shp.Layer.CS.EPSG;
                else
                    _credp = _srid;

                // _iprtn keeps the part count as an int for the signed loop bounds used in the
                // multi branch.
                _prtn = (uint)_shp.GetNumParts();
                _iprtn = (int)_prtn;
                // A single LineString is written only for exactly one part with _multi false; a
                // shape with zero parts or more than one takes the multi branch.
                if ((_prtn == 1) && (!_multi))
                {
                    _prtc = (uint)_shp.GetPartSize(0);
                    // With an SRID the type uses the high flag bits for Z and M; without one it
                    // uses the 1000/2000/3000 offsets. Worked example: XYZ, SRID 4326, three
                    // points gives 13 + 3 * 24 = 85 bytes.
                    switch (_shp.Dimension)
                    {
                        case DRAROVEL_DimensionType.XYZ:
                            if (_credp > 0)
                            {
                                _bt = 2u | 0x80000000u;// WKBLineStringZ WithSRID
                                                       //size = 1(endian) + 4(type) + 4(srid) + 4(prtc) + 24(x,y,z)*prtc
                                _size = 13 + _prtc * 24;
                            }
                            else
                            {
                                _bt = 1002;// WKBLineStringZ
                                           //size = 1(endian) + 4(type) + 4(prtc) + 24(x,y,z)*prtc
                                _size = 9 + _prtc * 24;
                            }
                            break;
                        case DRAROVEL_DimensionType.XYM:
                            if (_credp > 0)
                            {
                                _bt = 2u | 0x40000000u;// WKBLineStringM WithSRID
                                                       //size = 1(endian) + 4(type) + 4(srid) + 4(prtc) + 24 (x,y,m) * prtc
                                _size = 13 + _prtc * 24;
                            }
                            else
                            {
                                _bt = 2002;// WKBLineStringM
                                           //size = 1(endian) + 4(type) + 4(prtc) + 24 (x,y,m) * prtc
                                _size = 9 + _prtc * 24;
                            }
                            break;
                        case DRAROVEL_DimensionType.XYZM:
                            if (_credp > 0)
                            {
                                _bt = 2u | 0xC0000000u;// WKBLineStringZM WithSRID
                                                       //size = 1(endian) + 4(type) + 4(srid) + 4(prtc) + 32 (x,y,z,m) * prtc
                                _size = 13 + _prtc * 32;
                            }
                            else
                            {
                                _bt = 3002;// WKBLineStringZM
                                           //size = 1(endian) + 4(type) + 4(prtc) + 32 (x,y,z,m) * prtc
                                _size = 9 + _prtc * 32;
                            }
                            break;
                        default:
                            _bt = 2;// WKBLineString
                            if (_credp > 0)
                                _size = 13 + _prtc * 16;// type(4) + srid(4) + prtc(4) + 16 (x,y) * prtc
                            else
                                _size = 9 + _prtc * 16;// type(4) + prtc(4) + 16 (x,y) * prtc
                            break;
                    }

                    // The upper bound is _size - 1, so the array holds exactly _size bytes.
                    _ewkb = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)_size - 1 }, 5);
                    _bw = _ewkb as Byte[];
                    _wi = 0;
                    _tmp[0] = 0x1;
                    __Global.WriteBytes(ref _bw, ref _wi, _tmp, 1);

                    // The SRID flag is added only here, after sizing, so the header reads byte
                    // order, flagged type, SRID, then point count.
                    if (_credp > 0)
                    {
                        _bt |= 0x20000000;//WKBSRID
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_bt), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_credp), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_prtc), 4);
                    }
                    else
                    {
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_bt), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_prtc), 4);
                    }

                    // An empty shape still returns a full header with its point count but no
                    // coordinates.
                    if (_shp.IsEmpty)
                        return;

                    // Each point is written as 8-byte doubles in the order X, Y and then Z, M or
                    // both, matching the per-point sizes used above.
                    _idx = _prtc - 1;
                    for (_prtn = 0; _prtn <= _idx; _prtn++)
                    {
                        switch (_shp.Dimension)
                        {
                            case DRAROVEL_DimensionType.XYZ:
                                _ptg3d = _shp.GetPoint3D(0, (int)_prtn);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Z), 8);
                                break;
                            case DRAROVEL_DimensionType.XYM:
                                _ptg3d = _shp.GetPoint3D(0, (int)_prtn);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.M), 8);
                                break;
                            case DRAROVEL_DimensionType.XYZM:
                                _ptg3d = _shp.GetPoint3D(0, (int)_prtn);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Z), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.M), 8);
                                break;
                            default:
                                _ptg = _shp.GetPoint(0, (int)_prtn);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg.X), 8);
                                __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg.Y), 8);
                                break;
                        }
                    }
                }
                else
                {
                    // Base size for the multi header; each member line string adds its own 9-byte
                    // header plus its coordinates in the switch below.
                    if (_credp > 0)
                        _size = 13;// 1(endian) + 4(type) + 4(srid) + 4(prtn)
                    else
                        _size = 9;// 1(endian) + 4(type) + 4(prtn)

                    // Each case picks the collection type code and sums member sizes. Worked
                    // example without SRID, XY, parts of 2 and 3 points: 9 + (9 + 32) + (9 + 48) =
                    // 107 bytes.
                    switch (_shp.Dimension)
                    {
                        case DRAROVEL_DimensionType.XYZ:
                            if (_credp > 0)
                                _bt = 5u | 0x80000000u;// WKBMultiLineStringZ WithSRID
                            else
                                _bt = 1005;// WKBMultiLineStringZ

                            _iprtc = _iprtn - 1;
                            for (_prtn = 0; _prtn <= _iprtc; _prtn++)
                            {
                                _prtc = (uint)_shp.GetPartSize((int)_prtn);
                                _size += 9 + (uint)(_prtc * 24);//1(endian) + 4(type) + 4(prtc) + 24 (x,y,z) * prtc
                            }
                            break;
                        case DRAROVEL_DimensionType.XYM:
                            if (_credp > 0)
                                _bt = 5u | 0x40000000u;// WKBMultiLineStringM WithSRID
                            else
                                _bt = 2005;// WKBMultiLineStringM

                            _iprtc = _iprtn - 1;
                            for (_prtn = 0; _prtn <= _iprtc; _prtn++)
                            {
                                _prtc = (uint)_shp.GetPartSize((int)_prtn);
                                _size += 9 + (uint)(_prtc * 24);//1(endian) + 4(type) + 4(prtc) + 24 (x,y,m) * prtc
                            }
                            break;
                        case DRAROVEL_DimensionType.XYZM:
                            if (_credp > 0)
                                _bt = 5u | 0xC0000000u;// WKBMultiLineStringZM WithSRID
                            else
                                _bt = 3005;// WKBMultiLineStringZM

                            _iprtc = _iprtn - 1;
                            for (_prtn = 0; _prtn <= _iprtc; _prtn++)
                            {
                                _prtc = (uint)_shp.GetPartSize((int)_prtn);
                                _size += 9 + (uint)(_prtc * 32);//1(endian) + 4(type) + 4(prtc) + 32 (x,y,z,m) * prtc
                            }
                            break;
                        default:
                            _bt = 5;// WKBMultiLineString

                            _iprtc = _iprtn - 1;
                            for (_prtn = 0; _prtn <= _iprtc; _prtn++)
                            {
                                _prtc = (uint)_shp.GetPartSize((int)_prtn);
                                _size += 9 + (uint)(_prtc * 16);//1(endian) + 4(type) + 4(prtc) + 16 (x,y) * prtc
                            }
                            break;
                    }

                    // Same allocation rule as the single case: bounds 0 to _size - 1 give exactly
                    // _size bytes.
                    _ewkb = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)_size - 1 }, 5);
                    _bw = _ewkb as Byte[];
                    _wi = 0;
                    _tmp[0] = 0x1;
                    __Global.WriteBytes(ref _bw, ref _wi, _tmp, 1);

                    // _prtn is the loop counter left over from the sizing loop, which stops once
                    // it reaches the part count, so the value written as the member count is the
                    // number of parts (0 when there are none).
                    if (_credp > 0)
                    {
                        //WKBSRID
                        _bt |= 0x20000000;
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_bt), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_credp), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_prtn), 4);
                    }
                    else
                    {
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_bt), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_prtn), 4);
                    }

                    // An empty shape returns after the collection header, leaving the member area
                    // unwritten.
                    if (_shp.IsEmpty)
                        return;

                    // The counter _iprtn is reused here as the part index; _iprtc holds the last
                    // part index computed from the original count.
                    _iprtc = _iprtn - 1;
                    for (_iprtn = 0; _iprtn <= _iprtc; _iprtn++)
                    {
                        _prtc = (uint)_shp.GetPartSize(_iprtn);

                        // Every member line string repeats its own byte-order byte, type and point
                        // count.
                        _tmp[0] = 0x1;// type = Byte order
                        // Member types carry the Z and M flag bits when an SRID is in use, but
                        // never the SRID flag or an SRID field; the SRID appears once, in the
                        // collection header.
                        if (_credp > 0)
                        {
                            switch (_shp.Dimension)
                            {
                                case DRAROVEL_DimensionType.XYZ:
                                    _bt = 2u | 0x80000000u;// WKBLineStringZ WithSRID
                                    break;
                                case DRAROVEL_DimensionType.XYM:
                                    _bt = 2u | 0x40000000u;// WKBLineStringM WithSRID
                                    break;
                                case DRAROVEL_DimensionType.XYZM:
                                    _bt = 2u | 0xC0000000u;// WKBLineStringZM WithSRID
                                    break;
                                default:
                                    _bt = 2;// WKBLineString
                                    break;
                            }
                        }
                        else
                        {
                            switch (_shp.Dimension)
                            {
                                case DRAROVEL_DimensionType.XYZ:
                                    _bt = 1002;// WKBLineStringZ
                                    break;
                                case DRAROVEL_DimensionType.XYM:
                                    _bt = 2002;// WKBLineStringM
                                    break;
                                case DRAROVEL_DimensionType.XYZM:
                                    _bt = 3002;// WKBLineStringZM
                                    break;
                                default:
                                    _bt = 2;// WKBLineString
                                    break;
                            }
                        }

                        __Global.WriteBytes(ref _bw, ref _wi, _tmp, 1);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_bt), 4);
                        __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_prtc), 4);

                        // Points of the current member are written exactly as in the single-part
                        // branch, reading from part _iprtn.
                        _idx = _prtc - 1;
                        for (_prtn = 0; _prtn <= _idx; _prtn++)
                        {
                            switch (_shp.Dimension)
                            {
                                case DRAROVEL_DimensionType.XYZ:
                                    _ptg3d = _shp.GetPoint3D((int)_iprtn, (int)_prtn);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Z), 8);
                                    break;
                                case DRAROVEL_DimensionType.XYM:
                                    _ptg3d = _shp.GetPoint3D((int)_iprtn, (int)_prtn);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.M), 8);
                                    break;
                                case DRAROVEL_DimensionType.XYZM:
                                    _ptg3d = _shp.GetPoint3D((int)_iprtn, (int)_prtn);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.X), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Y), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.Z), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg3d.M), 8);
                                    break;
                                default:
                                    _ptg = _shp.GetPoint((int)_iprtn, (int)_prtn);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg.X), 8);
                                    __Global.WriteBytes(ref _bw, ref _wi, BitConverter.GetBytes(_ptg.Y), 8);
                                    break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The unlock runs on every path, including the early returns for empty shapes.
                _shp.Unlock();
            }
        }

        /// <summary>
        /// Always uses the single-LineString encoding when the shape has exactly one part.
        /// </summary>
        public static void GisExportArcToEWKB(DRAROVEL_Shape _shp, int _srid, ref Object _ewkb)
        {
            GisExportArcToEWKB(_shp, _srid, false, ref _ewkb);
        }

        /// <summary>
        /// When the shape has a layer, its EPSG becomes _srid, so the SRID header is written
        /// whenever that EPSG is positive; otherwise no SRID is used.
        /// </summary>
        public static void GisExportArcToEWKB(DRAROVEL_Shape _shp, ref Object _ewkb)
        {
            if ((_shp != null) && (_shp.Layer != null))
                GisExportArcToEWKB(_shp, _shp.Layer.CS.EPSG, false, ref _ewkb);
            else
                GisExportArcToEWKB(_shp, 0, false, ref _ewkb);
        }

        /// <summary>
        /// Plain WKB: SRID 0, so no SRID flag or field and the 1000/2000/3000 type codes.
        /// </summary>
        public static void GisExportArcToWKB(DRAROVEL_Shape _shp, ref Object _wkb)
        {
            GisExportArcToEWKB(_shp, 0, false, ref _wkb);
        }

        /// <summary>
        /// Writes the shape into a binary layout made of UInt32 header words and three doubles per
        /// point, returned through _gdo; a single part and multiple parts use different layouts.
        /// </summary>
        public static void GisExportArcToGDO(DRAROVEL_Shape _shp, ref Object _gdo)
        {
            UInt32 _size;
            Byte[] _bw;
            int _wi;
            DRAROVEL_Point _ptg;
            DRAROVEL_Point3D _ptg3d;
            UInt32 _tmp, _prtn, _prtc, _idx;

            if (_shp == null)
                return;

            // Null or empty shapes leave _gdo as passed in.
            if (_shp.IsEmpty)
                return;

            UInt32 _prt;
            // _prt starts as the part count; in the multi branch it is later reused for part sizes
            // and point indexes.
            _prt = (uint)_shp.GetNumParts();
            if (_prt == 1)
            {
                _prtc = (uint)_shp.GetPartSize(0);
                // 20 bytes of header (five UInt32 values) plus 24 bytes per point, three doubles
                // each. Example: 4 points give 20 + 96 = 116 bytes.
                _size = 20 + (uint)(_shp.GetNumPoints() * 24);

                _gdo = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)_size - 1 }, 5);
                _bw = _gdo as Byte[];
                _wi = 0;
                // Header: four fixed UInt32 words followed by the point count of the part.
                _tmp = 265486274;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 298814652;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 581291;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 1773601078;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = _prtc;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _idx = _prtc - 1;
                for (_prtn = 0; _prtn <= _idx; _prtn++)
                {
                    // Every point takes three doubles: XYM writes X, Y, M; XYZ and XYZM write X,
                    // Y, Z, so XYZM's M is not stored.
                    switch (_shp.Dimension)
                    {
                        case DRAROVEL_DimensionType.XYZ:
                        case DRAROVEL_DimensionType.XYM:
                        case DRAROVEL_DimensionType.XYZM:
                            _ptg3d = _shp.GetPoint3D(0, (int)_prtn);
                            if ((_shp.Dimension == DRAROVEL_DimensionType.XYM))
                            {
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.X);
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Y);
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.M);
                            }
                            else
                            {
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.X);
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Y);
                                __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Z);
                            }
                            break;
                        // XY and Unknown points are written through WritePoint and padded with a
                        // zero third double to keep the 24-byte stride.
                        default:
                            _ptg = _shp.GetPoint(0, (int)_prtn);
                            __Global.WritePoint(ref _bw, ref _wi, _ptg);
                            __Global.WriteDouble(ref _bw, ref _wi, 0d);
                            break;
                    }
                }
            }
            else
            {
                // 20 bytes for the outer header, then per part 24 bytes (a 4-byte length plus a
                // 20-byte part header) and 24 bytes per point. Example: parts of 2 and 3 points
                // give 20 + (24 + 48) + (24 + 72) = 188 bytes.
                _size = 20;
                _idx = _prt - 1;
                for (_prtc = 0; _prtc <= _idx; _prtc++)
                    _size += 24 + (uint)(_shp.GetPartSize((int)_prtc) * 24);

                _gdo = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)_size - 1 }, 5);
                _bw = _gdo as Byte[];
                _wi = 0;
                // Outer header: the first word differs from the single-part header, the next three
                // are the same, and the fifth is the number of parts.
                _tmp = 265486283;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 298814652;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 581291;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = 1773601078;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                _tmp = _prt;
                __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                // _idx fixes the last part index before the loop, because _prt is overwritten
                // inside it.
                _idx = _prt - 1;
                for (_prtc = 0; _prtc <= _idx; _prtc++)
                {
                    // _prt now holds the current part's point count.
                    _prt = (uint)_shp.GetPartSize((int)_prtc);
                    // Each part starts with its own byte length, 20 + 24 per point, followed by a
                    // header identical to the single-part one.
                    _tmp = 20 + _prt * 24;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                    _tmp = 265486274;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                    _tmp = 298814652;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                    _tmp = 581291;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                    _tmp = 1773601078;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);
                    _tmp = _prt;
                    __Global.WriteUInt32(ref _bw, ref _wi, _tmp);

                    // _prt1 keeps the last point index because _prt is reused as the point counter
                    // in the loop below.
                    UInt32 _prt1 = _prt - 1;
                    for (_prt = 0; _prt <= _prt1; _prt++)
                    {
                        switch (_shp.Dimension)
                        {
                            case DRAROVEL_DimensionType.XYZ:
                            case DRAROVEL_DimensionType.XYM:
                            case DRAROVEL_DimensionType.XYZM:
                                _ptg3d = _shp.GetPoint3D((int)_prtc, (int)_prt);
                                if ((_shp.Dimension == DRAROVEL_DimensionType.XYM))
                                {
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.X);
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Y);
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.M);
                                }
                                else
                                {
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.X);
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Y);
                                    __Global.WriteDouble(ref _bw, ref _wi, _ptg3d.Z);
                                }
                                break;
                            default:
                                _ptg = _shp.GetPoint((int)_prtc, (int)_prt);
                                __Global.WritePoint(ref _bw, ref _wi, _ptg);
                                __Global.WriteDouble(ref _bw, ref _wi, 0d);
                                break;
                        }
                    }
                }
            }
        }
    }
}
