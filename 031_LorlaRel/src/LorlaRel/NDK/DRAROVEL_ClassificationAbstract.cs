/*
 * Splits the values of a layer into classes and prepares their colours and legend texts. Classify
 * is the entry point: for k-means it clears the shared state and leaves the work to the derived
 * doExecute; for every other method it reads the values with doReadValues and splits them with
 * doFindClasses, which records each class through doUpdateMinMax. The classes (dataPrm) and their
 * overall range (minZ, maxZ) are shared by these steps and reset at the start of every
 * classification, and the derived doEvaluate then turns dataPrm into params sections. doCreate
 * must have set the layer first, or Classify returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of the classifiers: gathers the values of a layer (a vector layer's field, a
    ///   pixel layer's band), splits them into classes by Method and turns the classes into
    ///   params sections (Classify); the colours run from StartColor to EndColor, or along
    ///   ColorRamp when one is given.
    /// </summary>
    public abstract class DRAROVEL_ClassificationAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Set only by doCreate; while it is null, Classify returns false.
        /// </summary>
        internal DRAROVEL_Layer layer;
        /// <summary>
        /// Field name for a vector layer; for a pixel layer it is parsed as the band number.
        /// </summary>
        internal string field = "";
        internal DRAROVEL_ClassificationMethod method = DRAROVEL_ClassificationMethod.NaturalBreaks;
        /// <summary>
        /// The k of most methods; Quartile always uses 4, and Unique ignores it.
        /// </summary>
        internal int numClasses = 5;
        /// <summary>
        /// Class width for DefinedInterval; for the standard deviation methods a multiplier of the
        /// deviation, where a value of 0 or less counts as 1.
        /// </summary>
        internal double interval = 1;
        internal bool showLegend = true;
        internal DRAROVEL_Color startColor = DRAROVEL_Color.FromRGB( 0xFFFF80 );
        internal DRAROVEL_Color endColor = DRAROVEL_Color.FromRGB( 0x800000 );
        /// <summary>
        /// Null or empty makes evalColor blend StartColor into EndColor.
        /// </summary>
        internal DRAROVEL_ColorMap[] colorRamp;

        /// <summary>The classes found: Internal.ClassValue, lowest first.</summary>
        internal readonly List<object> dataPrm = new List<object>();

        /// <summary>Lowest and highest value classified.</summary>
        internal double minZ = double.NaN;
        /// <summary>
        /// NaN means nothing has been classified yet; a NaN bound passed to doUpdateMinMax brings
        /// both back to NaN.
        /// </summary>
        internal double maxZ = double.NaN;

        /// <summary>
        /// Only stores the layer; nothing is read until Classify.
        /// </summary>
        internal void doCreate( DRAROVEL_Layer _layer )
        {
            layer = _layer;
        }

        /// <summary>Turns the classes (dataPrm) into sections of _params.</summary>
        internal abstract bool doEvaluate( DRAROVEL_ParamsList _params, bool _discreteRamp );

        /// <summary>Finds the classes of a method that works on the layer itself (k-means).</summary>
        internal abstract void doExecute();

        /// <summary>Number of iterations of the k-means method.</summary>
        internal abstract int doDefaultStage();

        #region values

        /// <summary>The values to classify (null for a missing one).</summary>
        internal virtual List<object> doReadValues()
        {
            var res = new List<object>();
            // One entry per shape in Loop order; DBNull becomes null, so missing values are all
            // treated alike.
            if ( layer is DRAROVEL_LayerVector lv )
            {
                // An unknown field gives no values, so Classify ends with false.
                if ( lv.FindField( field ) < 0 ) return res;
                foreach ( DRAROVEL_Shape shp in lv.Loop() )
                {
                    object v = shp.GetField( field );
                    res.Add( v is DBNull ? null : v );
                }
            }
            else if ( layer is DRAROVEL_LayerPixel lp )
            {
                int band;
                // A field that is not a number reads band 0.
                if ( !int.TryParse( field, out band ) ) band = 0;
                float nodata = lp.NoDataValue;
                foreach ( DRAROVEL_LayerPixelLock lck in lp.Loop( lp.Extent, 0, band, false ) )
                {
                    if ( lck.Grid == null ) continue;
                    // Lock bounds are inclusive and are also cut to the lengths of the grid
                    // arrays.
                    for ( int y = lck.Bounds.Top; y <= lck.Bounds.Bottom && y < lck.Grid.Length; y++ )
                        for ( int x = lck.Bounds.Left; x <= lck.Bounds.Right && x < lck.Grid[ y ].Length; x++ )
                        {
                            float v = lck.Grid[ y ][ x ];
                            // No-data and NaN pixels are dropped rather than kept as null, so a
                            // pixel layer never yields a null class; kept values are boxed as
                            // double.
                            if ( v != nodata && !float.IsNaN( v ) ) res.Add( (double)v );
                        }
                }
            }
            return res;
        }

        private static bool isNull( object _v )
        {
            return _v == null || _v is DBNull;
        }

        #endregion

        #region classes

        /// <summary>
        ///   Adds the class [_min, _max) (_a, _b: its extra values) and widens the classified
        ///   range; a NaN bound clears the classes and the range.
        /// </summary>
        internal void doUpdateMinMax( double _min, double _max, double _a, double _b )
        {
            // A NaN bound resets the classes and the range instead of adding a class.
            if ( double.IsNaN( _min ) || double.IsNaN( _max ) )
            {
                dataPrm.Clear();
                minZ = double.NaN;
                maxZ = double.NaN;
                return;
            }
            // doFindClasses passes rising bounds with the class index as _a and 0 as _b, which
            // keeps dataPrm lowest first.
            dataPrm.Add( new Internal.ClassValue( _min, _max, _a, _b ) );
            minZ = double.IsNaN( minZ ) ? _min : Math.Min( minZ, _min );
            maxZ = double.IsNaN( maxZ ) ? _max : Math.Max( maxZ, _max );
        }

        /// <summary>Splits the values into classes by Method (not k-means).</summary>
        internal void doFindClasses( List<object> _values )
        {
            dataPrm.Clear();
            minZ = double.NaN;
            maxZ = double.NaN;

            // Unique: one class for each distinct non-null value; a linear scan with object.Equals
            // finds the duplicates.
            if ( method == DRAROVEL_ClassificationMethod.Unique )
            {
                var uniq = new List<object>();
                bool hasNull = false;
                foreach ( object v in _values )
                {
                    if ( isNull( v ) ) { hasNull = true; continue; }
                    if ( !uniq.Any( u => Equals( u, v ) ) ) uniq.Add( v );
                }
                // If either value is text, both are compared as ordinal text, so "10" sorts before
                // "9"; otherwise they are compared as numbers.
                uniq.Sort( ( a, b ) => ( a is string || b is string )
                                           ? string.CompareOrdinal( Convert.ToString( a ), Convert.ToString( b ) )
                                           : Convert.ToDouble( a ).CompareTo( Convert.ToDouble( b ) ) );
                // The class of missing values comes before all the others.
                if ( hasNull ) dataPrm.Add( new Internal.ClassValue( null ) );
                foreach ( object u in uniq )
                {
                    dataPrm.Add( new Internal.ClassValue( u ) );
                    // Text values add classes but do not widen the range, so an all-text field
                    // leaves minZ and maxZ NaN.
                    if ( !( u is string ) )
                    {
                        double d = Convert.ToDouble( u );
                        minZ = double.IsNaN( minZ ) ? d : Math.Min( minZ, d );
                        maxZ = double.IsNaN( maxZ ) ? d : Math.Max( maxZ, d );
                    }
                }
                return;
            }

            double[] v2 = _values.Where( v => !isNull( v ) ).Select( v => Convert.ToDouble( v ) )
                                 .Where( d => !double.IsNaN( d ) ).OrderBy( d => d ).ToArray();
            // No numeric values means no classes, and Classify returns false.
            if ( v2.Length == 0 ) return;
            double min = v2[ 0 ], max = v2[ v2.Length - 1 ];
            var breaks = new List<double>();
            int k = Math.Max( 1, numClasses );

            switch ( method )
            {
                case DRAROVEL_ClassificationMethod.EqualInterval:
                    // Example: min 0, max 10, k 5 gives bounds 0, 2, 4, 6, 8, 10.
                    for ( int i = 0; i <= k; i++ ) breaks.Add( min + ( max - min ) * i / k );
                    break;
                case DRAROVEL_ClassificationMethod.DefinedInterval:
                    // An interval of 0 or less gives no classes.
                    if ( interval <= 0 ) return;
                    // Bounds step from min until one reaches max; the last may pass it, e.g. min
                    // 0, max 10, interval 4 gives 0, 4, 8, 12.
                    for ( double b = min; ; b += interval )
                    {
                        breaks.Add( b );
                        if ( b >= max ) break;
                    }
                    // Reached only when all values are equal: this adds a second bound so that one
                    // class remains.
                    if ( breaks.Count == 1 ) breaks.Add( min + interval );
                    break;
                case DRAROVEL_ClassificationMethod.Quantile:
                case DRAROVEL_ClassificationMethod.Quartile:
                    if ( method == DRAROVEL_ClassificationMethod.Quartile ) k = 4;
                    breaks.Add( min );
                    for ( int i = 1; i < k; i++ )
                    {
                        // The bound is the value at index count*i/k; 10 values with k 4 take
                        // indexes 2, 5 and 7.
                        double b = v2[ Math.Min( v2.Length - 1, (int)( (long)v2.Length * i / k ) ) ];
                        // Repeated values would give equal bounds, so only rising ones are kept,
                        // which can leave fewer classes than k.
                        if ( b > breaks[ breaks.Count - 1 ] ) breaks.Add( b );
                    }
                    breaks.Add( max );
                    break;
                case DRAROVEL_ClassificationMethod.GeometricalInterval:
                {
                    // values are shifted to start at 1 so that the ratio is defined
                    double shift = 1 - min;
                    // Example: min 0, max 15, k 4 shifts by 1, giving ratio 2 and bounds 1, 2, 4,
                    // 8, 16, and after the shift 0, 1, 3, 7, 15.
                    double r = Math.Pow( ( max + shift ) / ( min + shift ), 1.0 / k );
                    for ( int i = 0; i <= k; i++ ) breaks.Add( ( min + shift ) * Math.Pow( r, i ) - shift );
                    // Sets the top bound to max exactly, so rounding in Pow cannot leave it below
                    // or above the data.
                    breaks[ k ] = max;
                    break;
                }
                case DRAROVEL_ClassificationMethod.NaturalBreaks:
                    // jenks gives k+1 bounds, or fewer when there are fewer values than classes.
                    breaks.AddRange( jenks( v2, k ) );
                    break;
                case DRAROVEL_ClassificationMethod.StandardDeviation:
                case DRAROVEL_ClassificationMethod.StandardDeviationWithCentral:
                {
                    double mean = v2.Average();
                    // Population standard deviation (divided by the count, not count-1).
                    double sd = Math.Sqrt( v2.Sum( d => ( d - mean ) * ( d - mean ) ) / v2.Length );
                    double step = sd * ( interval > 0 ? interval : 1 );
                    // All values equal: one class from min to max.
                    if ( step <= 0 ) { breaks.Add( min ); breaks.Add( max ); break; }
                    // With a central class the bounds sit half a step either side of the mean,
                    // otherwise the mean is itself a bound.
                    double start = method == DRAROVEL_ClassificationMethod.StandardDeviationWithCentral ? mean - step / 2 : mean;
                    while ( start > min ) start -= step;
                    breaks.Add( min );
                    for ( double b = start + step; b < max; b += step ) breaks.Add( b );
                    breaks.Add( max );
                    break;
                }
                default:
                    // Unique is handled above, and KMeans never reaches here through Classify; any
                    // other method gives no classes.
                    return;
            }

            // Zero-width pairs are skipped unless they are the only pair; a class index still
            // counts the skipped pairs.
            for ( int i = 0; i + 1 < breaks.Count; i++ )
                if ( breaks[ i + 1 ] > breaks[ i ] || breaks.Count == 2 )
                    doUpdateMinMax( breaks[ i ], breaks[ i + 1 ], i, 0 );
        }

        /// <summary>Jenks natural breaks of sorted _v into _k classes: the k+1 bounds.</summary>
        private static List<double> jenks( double[] _v, int _k )
        {
            // large sets are classified on an even sample of their sorted values
            double[] v = _v;
            // Samples 2000 of the sorted values evenly, always keeping the first and the last.
            if ( v.Length > 2000 )
            {
                v = new double[ 2000 ];
                for ( int i = 0; i < 2000; i++ ) v[ i ] = _v[ (int)( (long)i * ( _v.Length - 1 ) / 1999 ) ];
            }
            int n = v.Length;
            // There cannot be more classes than values.
            int k = Math.Min( _k, n );
            // For the first l values split into j classes, lower holds the 1-based start of the
            // last class and cost the total squared deviation within the classes.
            var lower = new int[ n + 1, k + 1 ];
            var cost = new double[ n + 1, k + 1 ];
            for ( int i = 1; i <= k; i++ )
            {
                lower[ 1, i ] = 1;
                // MaxValue lets the first real split replace the entry.
                for ( int j = 2; j <= n; j++ ) cost[ j, i ] = double.MaxValue;
            }
            for ( int l = 2; l <= n; l++ )
            {
                double s1 = 0, s2 = 0, w = 0, var = 0;
                // Grows the last class backwards from value l; var is the squared deviation of
                // values i3..l (1-based).
                for ( int m = 1; m <= l; m++ )
                {
                    int i3 = l - m + 1;
                    double val = v[ i3 - 1 ];
                    s2 += val * val;
                    s1 += val;
                    w++;
                    var = s2 - s1 * s1 / w;
                    int i4 = i3 - 1;
                    if ( i4 != 0 )
                        for ( int j = 2; j <= k; j++ )
                            if ( cost[ l, j ] >= var + cost[ i4, j - 1 ] )
                            {
                                lower[ l, j ] = i3;
                                cost[ l, j ] = var + cost[ i4, j - 1 ];
                            }
                }
                // A single class holds all of the first l values.
                lower[ l, 1 ] = 1;
                cost[ l, 1 ] = var;
            }
            var res = new double[ k + 1 ];
            res[ k ] = v[ n - 1 ];
            res[ 0 ] = v[ 0 ];
            int kk = n;
            for ( int j = k; j >= 2; j-- )
            {
                // id is the 0-based index of the value just before class j, the top of class j-1,
                // which becomes its upper bound; kk then continues with the values before.
                int id = lower[ kk, j ] - 2;
                res[ j - 1 ] = v[ Math.Max( 0, id ) ];
                kk = lower[ kk, j ] - 1;
            }
            return res.ToList();
        }

        /// <summary>
        ///   K-means clustering of the rows of _data into NumClasses clusters; _indexes receives
        ///   the cluster of each row. False when there are fewer rows than clusters.
        /// </summary>
        internal bool doKMeansCluster( double[][] _data, ref int[] _indexes )
        {
            int k = numClasses;
            // Needs at least as many rows as clusters; the dimension is taken from the first row.
            if ( _data == null || k < 1 || _data.Length < k ) return false;
            int n = _data.Length, dim = _data[ 0 ].Length;
            var centers = new double[ k ][];
            // The first centres are rows spread evenly by index; e.g. 10 rows with k 4 give rows
            // 0, 3, 6 and 9. They are cloned so that moving them leaves _data unchanged.
            for ( int c = 0; c < k; c++ ) centers[ c ] = (double[])_data[ (int)( (long)c * ( n - 1 ) / Math.Max( 1, k - 1 ) ) ].Clone();
            _indexes = new int[ n ];
            // doDefaultStage is queried on each pass and caps the number of passes.
            for ( int it = 0; it < doDefaultStage(); it++ )
            {
                bool changed = false;
                for ( int i = 0; i < n; i++ )
                {
                    int best = 0;
                    double bd = double.MaxValue;
                    for ( int c = 0; c < k; c++ )
                    {
                        double d = 0;
                        for ( int j = 0; j < dim; j++ ) d += ( _data[ i ][ j ] - centers[ c ][ j ] ) * ( _data[ i ][ j ] - centers[ c ][ j ] );
                        if ( d < bd ) { bd = d; best = c; }
                    }
                    // The first pass assigns every row; later passes record whether any row moved.
                    if ( _indexes[ i ] != best || it == 0 ) { changed |= _indexes[ i ] != best; _indexes[ i ] = best; }
                }
                for ( int c = 0; c < k; c++ )
                {
                    var sum = new double[ dim ];
                    int cnt = 0;
                    for ( int i = 0; i < n; i++ )
                        if ( _indexes[ i ] == c ) { cnt++; for ( int j = 0; j < dim; j++ ) sum[ j ] += _data[ i ][ j ]; }
                    // An empty cluster keeps its old centre.
                    if ( cnt > 0 ) for ( int j = 0; j < dim; j++ ) centers[ c ][ j ] = sum[ j ] / cnt;
                }
                // Stops once a pass after the first moves no row.
                if ( !changed && it > 0 ) break;
            }
            return true;
        }

        #endregion

        #region colours and legend

        /// <summary>Position of class _valPos of _valCount on the ramp: 0 for the first, 1 for the last.</summary>
        internal double calcRatio( int _valPos, int _valCount )
        {
            // Example: 5 classes give 0, 0.25, 0.5, 0.75 and 1; a single class gives 0.
            return _valCount <= 1 ? 0 : (double)_valPos / ( _valCount - 1 );
        }

        /// <summary>
        ///   Colour of class _valPos of _valCount: along ColorRamp (its stops only when
        ///   _discreteRamp), else between StartColor and EndColor.
        /// </summary>
        internal DRAROVEL_Color evalColor( int _valPos, int _valCount, bool _discreteRamp )
        {
            double r = calcRatio( _valPos, _valCount );
            if ( colorRamp != null && colorRamp.Length > 0 )
            {
                if ( _discreteRamp || colorRamp.Length == 1 )
                    return colorRamp[ Math.Min( colorRamp.Length - 1, (int)Math.Round( r * ( colorRamp.Length - 1 ) ) ) ].RGB;
                // Stop indexes are read as positions 0 to 100; the first segment whose upper stop
                // reaches pos is used, or the last one, with t clamped so a position outside the
                // stops takes the end colour.
                double pos = r * 100;
                for ( int i = 0; i + 1 < colorRamp.Length; i++ )
                    if ( pos <= colorRamp[ i + 1 ].Index || i + 2 == colorRamp.Length )
                    {
                        double span = colorRamp[ i + 1 ].Index - colorRamp[ i ].Index;
                        double t = span > 0 ? Math.Max( 0, Math.Min( 1, ( pos - colorRamp[ i ].Index ) / span ) ) : 0;
                        return mix( colorRamp[ i ].RGB, colorRamp[ i + 1 ].RGB, t );
                    }
            }
            return mix( startColor, endColor, r );
        }

        private static DRAROVEL_Color mix( DRAROVEL_Color _a, DRAROVEL_Color _b, double _t )
        {
            // Blends each channel, alpha included; 0 to 255 at t 0.5 gives 127.5, which rounds to
            // 128.
            Func<byte, byte, byte> m = ( x, y ) => (byte)Math.Round( x + ( y - x ) * _t );
            return DRAROVEL_Color.FromARGB( m( _a.A, _b.A ), m( _a.R, _b.R ), m( _a.G, _b.G ), m( _a.B, _b.B ) );
        }

        /// <summary>Legend text of class _val: the value, or the range "from - to".</summary>
        internal string doDefineLegend( object _val, bool _first, bool _last )
        {
            var cv = _val as Internal.ClassValue;
            if ( cv == null ) return "";
            if ( method == DRAROVEL_ClassificationMethod.Unique )
                return isNull( cv.Unique ) ? "" : Convert.ToString( cv.Unique, System.Globalization.CultureInfo.InvariantCulture );
            return LorlaRel.RTL.__Global.DotFloatToStr( cv.Range.X ) + " - " + LorlaRel.RTL.__Global.DotFloatToStr( cv.Range.Y );
        }

        /// <summary>True for a class of a missing value.</summary>
        internal bool doIsNullValue( object _val )
        {
            var cv = _val as Internal.ClassValue;
            // Anything that is not a ClassValue also counts as missing.
            return cv == null || ( method == DRAROVEL_ClassificationMethod.Unique && isNull( cv.Unique ) );
        }

        #endregion

        #region public

        /// <summary>
        ///   Classifies the layer into _params: finds the classes and replaces the sections by
        ///   them. False when there was nothing to classify.
        /// </summary>
        public bool Classify( DRAROVEL_ParamsList _params )
        {
            if ( layer == null || _params == null ) return false;
            // The derived doExecute has to fill dataPrm itself.
            if ( method == DRAROVEL_ClassificationMethod.KMeans )
            {
                dataPrm.Clear();
                minZ = double.NaN;
                maxZ = double.NaN;
                doExecute();
            }
            else
                doFindClasses( doReadValues() );
            if ( dataPrm.Count == 0 ) return false;
            // For Unique the ramp is used by its stops only, one colour per value.
            return doEvaluate( _params, method == DRAROVEL_ClassificationMethod.Unique );
        }

        /// <summary>
        ///   Sets NumClasses from the data: the count of values for Unique, else by Sturges' rule
        ///   (1 + log2 of the count of values).
        /// </summary>
        public void EstimateNumClasses()
        {
            List<object> vals = doReadValues();
            if ( method == DRAROVEL_ClassificationMethod.Unique )
            {
                var uniq = new HashSet<object>();
                foreach ( object v in vals ) if ( !isNull( v ) ) uniq.Add( v );
                // Counts distinct non-null values with default equality, at least 1.
                numClasses = Math.Max( 1, uniq.Count );
            }
            else
                numClasses = Math.Max( 1, (int)Math.Ceiling( 1 + Math.Log( Math.Max( 1, vals.Count ), 2 ) ) );
        }

        /// <summary>
        ///   False: the classifier reads the values it needs itself, no statistics have to be
        ///   gathered beforehand.
        /// </summary>
        public bool MustCalculateStatistics()
        {
            return false;
        }

        public DRAROVEL_Layer Layer { get { return layer; } }

        public DRAROVEL_ClassificationMethod Method { get { return method; } set { method = value; } }

        public int NumClasses { get { return numClasses; } set { numClasses = value; } }

        /// <summary>Width of a class (DefinedInterval) or of a standard deviation step.</summary>
        public double Interval { get { return interval; } set { interval = value; } }

        public DRAROVEL_Color StartColor { get { return startColor; } set { startColor = value; } }

        public DRAROVEL_Color EndColor { get { return endColor; } set { endColor = value; } }

        /// <summary>Colours of the classes; null to run from StartColor to EndColor.</summary>
        public DRAROVEL_ColorMap[] ColorRamp { get { return colorRamp; } set { colorRamp = value; } }

        public bool ShowLegend { get { return showLegend; } set { showLegend = value; } }

        #endregion
    }
}
