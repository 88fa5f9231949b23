using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   MapInfo TAB file: its kind, the data file it names and, for a raster table, the
    ///   control points tying image pixels "(x,y) (column,row)" to map coordinates.
    /// </summary>
    public class DRAROVEL_FileTAB
    {
        readonly string FPath;
        string FFilePath = "";
        string FType = "";
        readonly List<double[]> FPoints = new List<double[]>();

        /// <param name="_path">path of the .tab file</param>
        /// <param name="_write">opened for writing (a new table); reading otherwise</param>
        public DRAROVEL_FileTAB( string _path, bool _write )
        {
            FPath = _path ?? "";
            if ( !_write && System.IO.File.Exists( FPath ) )
                parse( System.IO.File.ReadAllText( FPath ) );
        }

        /// <summary>Name of the data file the table describes (as written in the table).</summary>
        public string FilePath { get { return FFilePath; } }

        void parse( string _text )
        {
            Match m = Regex.Match( _text, "^\\s*File\\s+\"([^\"]*)\"", RegexOptions.Multiline | RegexOptions.IgnoreCase );
            if ( m.Success ) FFilePath = System.IO.Path.GetFileName( m.Groups[ 1 ].Value.Replace( '\\', '/' ) );
            m = Regex.Match( _text, "^\\s*Type\\s+\"?([A-Za-z]+)\"?", RegexOptions.Multiline | RegexOptions.IgnoreCase );
            if ( m.Success ) FType = m.Groups[ 1 ].Value.ToUpperInvariant();
            string num = "\\s*(-?[0-9.]+(?:[eE][-+]?[0-9]+)?)\\s*";
            foreach ( Match p in Regex.Matches( _text, "\\(" + num + "," + num + "\\)\\s*\\(" + num + "," + num + "\\)" ) )
            {
                var v = new double[ 4 ];
                for ( int i = 0; i < 4; i++ )
                    v[ i ] = double.Parse( p.Groups[ i + 1 ].Value, CultureInfo.InvariantCulture );
                FPoints.Add( v );
            }
        }

        /// <summary>
        ///   Kind of the table: 0 not a table, 1 a native table, 2 another (linked, view...)
        ///   table, 3 a raster table with at least three control points.
        /// </summary>
        public int Prerecognize()
        {
            if ( FType == "" ) return 0;
            if ( FType == "RASTER" ) return FPoints.Count >= 3 ? 3 : 2;
            return FType == "NATIVE" ? 1 : 2;
        }

        /// <summary>
        ///   Gives _layer the world transform (pixel to map) of the control points: the first
        ///   three not on one line determine it.
        /// </summary>
        public void ReadRaster( DRAROVEL_LayerPixel _layer )
        {
            for ( int i = 0; i < FPoints.Count; i++ )
                for ( int j = i + 1; j < FPoints.Count; j++ )
                    for ( int k = j + 1; k < FPoints.Count; k++ )
                    {
                        double[] p = FPoints[ i ], q = FPoints[ j ], r = FPoints[ k ];
                        // Solves X = a*col + b*row + c and Y = d*col + e*row + f.
                        double det = p[ 2 ] * ( q[ 3 ] - r[ 3 ] ) - p[ 3 ] * ( q[ 2 ] - r[ 2 ] ) + ( q[ 2 ] * r[ 3 ] - r[ 2 ] * q[ 3 ] );
                        if ( Math.Abs( det ) < 1e-12 ) continue;
                        double[] x = solve( p, q, r, 0, det ), y = solve( p, q, r, 1, det );
                        _layer.SetWorld( x[ 0 ], y[ 0 ], x[ 1 ], y[ 1 ], x[ 2 ], y[ 2 ] );
                        return;
                    }
        }

        static double[] solve( double[] _p, double[] _q, double[] _r, int _i, double _det )
        {
            double vp = _p[ _i ], vq = _q[ _i ], vr = _r[ _i ];
            double a = ( vp * ( _q[ 3 ] - _r[ 3 ] ) - _p[ 3 ] * ( vq - vr ) + ( vq * _r[ 3 ] - vr * _q[ 3 ] ) ) / _det;
            double b = ( _p[ 2 ] * ( vq - vr ) - vp * ( _q[ 2 ] - _r[ 2 ] ) + ( _q[ 2 ] * vr - _r[ 2 ] * vq ) ) / _det;
            double c = vp - a * _p[ 2 ] - b * _p[ 3 ];
            return new[] { a, b, c };
        }
    }
}
