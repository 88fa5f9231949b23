using System;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class that hold the information about a random map that can be used to 
    /// translate a range of values to a set of colors.
    /// </summary>
    public class DRAROVEL_GradientMapUnique : DRAROVEL_GradientMap
    {
        #region internals

        internal const int DEFAULT_RANDOM_COLORS = 13; // default random colors
        internal double FHMin; // hue min
        internal double FHMax; // hue max
        internal double FSMin; // saturation min
        internal double FSMax; // saturation max
        internal double FLMin;  // lightness min
        internal double FLMax;  // lightness max
        /// <summary>
        /// Builds n randomly spread colors at even indexes over 0..100. The class count 0 or -1
        /// gives 13 colors, and anything below -1 returns null. Each call draws new random values,
        /// so results differ between calls.
        /// </summary>
        internal override DRAROVEL_ColorMap[] prepareColorMap(
            int _subClass
        )
        {
            int n, i;
            double incr, dd, cc, bb, start, HH, SS, LL;
            DRAROVEL_Color RGB;
            DRAROVEL_ColorMap[] cl;

            cl = null;

            if ((_subClass == 0) || (_subClass == -1))
                n = DEFAULT_RANDOM_COLORS;
            else
            {
                if (_subClass < -1)
                {
                    return cl;
                }
                n = _subClass;
            }

            // determine the monotonic increment
            System.Array.Resize(ref cl, n);
            // A single color gets index 0; this also avoids dividing by zero. For example, n = 5
            // gives indexes 0, 25, 50, 75 and 100.
            if (n == 1)
                incr = 0;
            else
                incr = 100.0 / (n - 1);

            // determine the random starting hue
            start = LorlaRel.RTL.__Global.GetRandom() * 360;

            bb = HMin * 360;
            dd = HMax * 360;
            // 180·(3−√5) ≈ 137.5 degrees is the golden angle. Stepping the hue by it keeps
            // successive hues far apart for any n.
            cc = 180 * (3 - LorlaRel.RTL.__Global.Sqrt(5.0));

            for (i = 0; i < n; i++)
            {
                HH = start + i * cc;
                // Wraps the hue into [0, 360) before mapping it into the HMin..HMax range. The
                // range is scaled to degrees here and back to 0..1 for FromHSL.
                HH = HH - 360 * LorlaRel.RTL.__Global.FloorS(HH / 360);

                // Squeezes the full circle into the allowed range proportionally. With HMin 0.5
                // and HMax 1, a wrapped hue of 90 becomes 180 + 180·90/360 = 225.
                HH = bb + (dd - bb) * HH / 360;

                // Saturation and lightness are drawn independently for each color, uniformly
                // between their bounds. Equal bounds fix the value.
                SS = LorlaRel.RTL.__Global.GetRandom() * (SMax - SMin) + SMin;
                LL = LorlaRel.RTL.__Global.GetRandom() * (LMax - LMin) + LMin;

                RGB = DRAROVEL_Color.FromHSL((float)(HH / 360), (float)SS, (float)LL);
                cl[i].Index = i * incr;
                cl[i].RGB = RGB;
            }

            return cl;
        }

        #endregion // internals

        #region open

        /// <summary>
        /// Gradient map constructor that creates a DRAROVEL_GradientMapUnique object
        /// with all values initialized to the equivalent of ‘empty’ or ‘null’.
        /// </summary>
        public DRAROVEL_GradientMapUnique()
        {
            FHMin = 0;
            FHMax = 1;
            FSMin = 0;
            FSMax = 1;
            FLMin = 0;
            FLMax = 1;
        }

        /// <summary>
        /// Gradient map constructor.
        /// </summary>
        /// <param name="_name">
        /// name of the new map
        /// </param>
        /// <param name="_mapType">
        /// type of map both as far as colors and the semantic meaning are 
        /// concerned
        /// </param>
        /// <param name="_hMin">
        /// lower bound for the Hu component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        /// <param name="_hMax">
        /// upper bound for the Hu component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        /// <param name="_sMin">
        /// lower bound for the Sa component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        /// <param name="_sMax">
        /// upper bound for the Sa component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        /// <param name="_lMin">
        /// lower bound for the L component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        /// <param name="_lMax">
        /// upper bound for the L component of the HSL color definition 
        /// used for generating the colors (range [0..1])
        /// </param>
        public DRAROVEL_GradientMapUnique(
            String _name,
            DRAROVEL_ColorSchema _mapType,
            double _hMin = 0,
            double _hMax = 1,
            double _sMin = 0,
            double _sMax = 1,
            double _lMin = 0,
            double _lMax = 1
        ) :
        base(
            _name,
            null,
            null,
            _mapType
        )
        {
            FHMin = _hMin;
            FHMax = _hMax;
            FSMin = _sMin;
            FSMax = _sMax;
            FLMin = _lMin;
            FLMax = _lMax;

            // Fills Map with a single random color so that Map is not null. Actual tables are
            // generated on each RealizeColorMap call through the override.
            FMap = prepareColorMap(1);
        }
        #endregion // open

        #region properties

        /// <summary>
        /// Lower bound for the Hue component of the HSL color definition used 
        /// for generating the colors.
        /// </summary>
        public double HMin
        {
            get
            {
                return FHMin;
            }
        }

        /// <summary>
        /// Upper bound for the Hue component of the HSL color definition used 
        /// for generating the colors.
        /// </summary>
        public double HMax
        {
            get
            {
                return FHMax;
            }
        }

        /// <summary>
        /// Lower bound for the Saturation component of the HSL color definition
        ///  used for generating the colors.
        /// </summary>
        public double SMin
        {
            get
            {
                return FSMin;
            }
        }

        /// <summary>
        /// Upper bound for the Saturation component of the HSL color definition 
        /// used for generating the colors.
        /// </summary>
        public double SMax
        {
            get
            {
                return FSMax;
            }
        }

        /// <summary>
        /// Lower bound for the Lightness component of the HSL color definition 
        /// used for generating the colors.
        /// </summary>
        public double LMin
        {
            get
            {
                return FLMin;
            }
        }

        /// <summary>
        /// Upper bound for the Lightness component of the HSL color definition 
        /// used for generating the colors.
        /// </summary>
        public double LMax
        {
            get
            {
                return FLMax;
            }
        }
        #endregion // properties
    }
}
