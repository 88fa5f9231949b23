/*
 * Serializes the shape's parts and points into flat byte arrays and reports their byte sizes and Z
 * and M ranges, walking FParts in order with the points of each part in turn. Every value is
 * written with BitConverter, so in the machine's byte order. The size properties are computed from
 * counts without building the arrays.
 */
using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The shape's geometry as the raw blocks the exporters copy: part starts (Int32 point
    ///   indexes), XY points (two doubles each), Z values and M values (a double each per point).
    /// </summary>
    public partial class DRAROVEL_Shape
    {
        public bool IsEmpty { get { return checkIsEmpty(); } }

        /// <summary>
        /// Virtual so a subclass can judge emptiness in its own way; the base counts points.
        /// </summary>
        protected internal virtual bool checkIsEmpty() { return GetNumPoints() == 0; }

        public byte[] Parts
        {
            get
            {
                var buf = new byte[ PartsSize ];
                int start = 0;
                // Entry i is the index of part i's first point, a running sum of the earlier part
                // sizes: parts of 3 and 5 points give 0 and 3. For a Point shape PartsSize is 0,
                // so the array is empty.
                for ( int i = 0; i < PartsSize / 4; i++ )
                {
                    Buffer.BlockCopy( BitConverter.GetBytes( start ), 0, buf, i * 4, 4 );
                    start += FParts[ i ].Count;
                }
                return buf;
            }
        }

        /// <summary>Bytes of the part starts; a point has no part block.</summary>
        public int PartsSize { get { return ShapeType == DRAROVEL_ShapeType.Point ? 0 : FParts.Count * 4; } }

        /// <summary>
        /// 16 bytes per point: X, then Y, as doubles.
        /// </summary>
        public byte[] Points { get { return pointBytes( p => new[] { p.X, p.Y } ); } }

        public int PointsSize { get { return GetNumPoints() * 16; } }

        public byte[] PointsZ { get { return pointBytes( p => new[] { p.Z } ); } }

        public int PointsZSize { get { return GetNumPoints() * 8; } }

        public byte[] PointsM { get { return pointBytes( p => new[] { p.M } ); } }

        public int PointsMSize { get { return GetNumPoints() * 8; } }

        /// <summary>Bytes of the XY geometry: part starts and points.</summary>
        public int GeometrySize { get { return PartsSize + PointsSize; } }

        public double PointsZMin { get { return range( p => p.Z, Math.Min ); } }

        public double PointsZMax { get { return range( p => p.Z, Math.Max ); } }

        public double PointsMMin { get { return range( p => p.M, Math.Min ); } }

        public double PointsMMax { get { return range( p => p.M, Math.Max ); } }

        private byte[] pointBytes( Func<DRAROVEL_Point3D, double[]> _values )
        {
            var list = new List<byte>();
            foreach ( var part in FParts )
                foreach ( var p in part )
                    foreach ( var v in _values( p ) )
                        list.AddRange( BitConverter.GetBytes( v ) );
            return list.ToArray();
        }

        private double range( Func<DRAROVEL_Point3D, double> _value, Func<double, double, double> _pick )
        {
            // With no points the result is 0; otherwise the first point seeds it and _pick folds
            // in the rest, so Z values 5, 2, 9 give a minimum of 2 and a maximum of 9.
            double res = 0;
            bool first = true;
            foreach ( var part in FParts )
                foreach ( var p in part )
                {
                    res = first ? _value( p ) : _pick( res, _value( p ) );
                    first = false;
                }
            return res;
        }
    }
}
