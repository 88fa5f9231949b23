/*
 * Holds one class break for the classifiers, either a single unique value or a numeric range, and
 * a comparer that forwards each comparison to a supplied Comparison delegate.
 */
using System;
using System.Collections.Generic;

using LorlaRel.RTL;
using LorlaRel.NDK;
namespace Internal
{
    /// <summary>
    /// Only one constructor runs, so an instance carries either Unique or Range; the classifiers
    /// read Range.X as the lower and Range.Y as the upper bound.
    /// </summary>
    internal class ClassValue
    {
        private object unique;
        private LorlaRel.NDK.DRAROVEL_Point3D range;

        public ClassValue(object o)
        {
            unique = o;
        }
        public ClassValue(double _vX, double _sr, double _vY, double _max)
        {
            range = LorlaRel.NDK.__Global.GisPoint3D(_vX, _sr, _vY, _max);
        }
        public Object Unique
        {
            get { return unique; }
            set { unique = value; }
        }

        public LorlaRel.NDK.DRAROVEL_Point3D Range
        {
            get { return range; }
            set { range = value; }
        }
    }

    internal class ClassComparer<T> : System.Collections.Generic.IComparer<T>
    {
        private static double[] average;
        private static double[][] data;
        private static System.Comparison<T> comparison;

        public static double[] Average { get { return average; } }
        public static double[][] Data { get { return data; } }

        /// <summary>
        /// The arguments go into static fields, so each new instance replaces the comparison, data
        /// and averages seen by every ClassComparer of the same T.
        /// </summary>
        public ClassComparer(System.Comparison<T> _comparison, double[][] _data, double[] _avg)
        {
            average = _avg;
            data = _data;
            comparison = _comparison;
        }

        public int Compare(T x, T y)
        {
            return comparison(x, y);
        }
    }
}
