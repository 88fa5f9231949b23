namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;
    /// <summary>
    /// Class that hold the information about a map that can be used to translate
    /// a range of values to a set of colors.
    /// </summary>
    public class DRAROVEL_GradientMap
    {
        #region internals

        internal string FName;       // map name
        internal DRAROVEL_ColorMap[] FMap;      // map definition
        internal DRAROVEL_ColorMapEx[] FSubMap;   // extended map definition
        internal DRAROVEL_ColorSchema FMapType; // mape type

        /// <summary>
        /// Returns true when every gap between neighbouring stop indexes matches the first gap,
        /// within a tolerance of 1. Null, empty, one- or two-stop maps always count as equidistant,
        /// since there is at most one gap to compare.
        /// </summary>
        internal bool isEquidistant(
           DRAROVEL_ColorMap[] _map
        )
        {
            int i;
            double step, diff;
            bool res;
            res = true;
            if ((_map == null) || (_map.Length <= 2))
                return res;

            step = _map[1].Index - _map[0].Index;
            for (i = 1; i < (_map.Length - 1); i++)
            {
                diff = _map[i + 1].Index - _map[i].Index;
                if (!LorlaRel.RTL.__Global.GisIsSameValue(step, diff, 1))
                {
                    res = false;
                    return res;
                }
            }
            return res;
        }

        /// <summary>
        /// Chooses the stops for a requested class count. Zero, or a count equal to the main map's
        /// length, keeps the main map. Otherwise the first sub map with exactly that many colors
        /// wins. Failing that, the largest one seen wins, stopping early at the first one larger
        /// than requested. The result is a new array, so callers may change it without touching
        /// Map.
        /// </summary>
        internal virtual DRAROVEL_ColorMap[] prepareColorMap(
           int _subClass
        )
        {
            int i, k, cnt, maxCnt, found, mapLen, subMapLen;
            DRAROVEL_ColorMap[] res;

            res = null;

            found = -1;
            maxCnt = -1;
            mapLen = (Map == null) ? 0 : Map.Length;
            if ((_subClass != 0) && (mapLen != _subClass))
            {
                subMapLen = (SubMap == null) ? 0 : SubMap.Length;
                for (i = 0; i < subMapLen; i++)
                {
                    cnt = (SubMap[i].Colors == null) ? 0 : SubMap[i].Colors.Length;
                    // Negative class counts never select a sub map, so they fall through to a copy
                    // of the main map.
                    if (_subClass > 0)
                    {
                        if (cnt == _subClass)
                        {
                            found = i;
                            break;
                        }

                        // Using >= lets a later sub map of equal size replace an earlier one.
                        if (cnt >= maxCnt)
                        {
                            maxCnt = cnt;
                            found = i;
                            if (maxCnt > _subClass)
                                break;
                        }
                    }
                }
                if (found >= 0)
                {
                    cnt = (SubMap[found].Colors == null) ? 0 : SubMap[found].Colors.Length;
                    System.Array.Resize(ref res, cnt);
                    for (k = 0; k < cnt; k++)
                    {
                        // Spreads the colors evenly over 0..100; with 4 colors the indexes are 0,
                        // 33.3, 66.7 and 100. A one-color sub map divides by zero here and gets an
                        // index of NaN.
                        res[k].Index = k / (double)(cnt - 1) * 100;
                        res[k].RGB = SubMap[found].Colors[k];
                    }
                }
            }

            // When no sub map was picked, copies the main map. A null Map is skipped, since
            // Array.Copy rejects a null source even for a length of 0.
            if (res == null)
            {
                res = new DRAROVEL_ColorMap[mapLen];
                if (Map != null)
                    Array.Copy(Map, 0, res, 0, mapLen);
            }
            return res;
        }
        #endregion // internals

        #region open

        /// <summary>
        /// Gradient map constructor that creates a DRAROVEL_GradientMap object
        /// with all values initialized to the equivalent of ‘empty’ or ‘null’.
        /// </summary>
        public DRAROVEL_GradientMap()
        {
            FName = "";
            FMap = null;
            FSubMap = null;
            FMapType = DRAROVEL_ColorSchema.Sequential;
        }

        /// <summary>
        /// Gradient map constructor.
        /// </summary>
        /// <param name="_name">
        /// name of the new map
        /// </param>
        /// <param name="_map">
        /// map definition (can be DRAROVEL_Utils.GIS_COLORMAP_NO_MAP)
        /// </param>
        /// <param name="_submap">
        /// extended map definition (can be 
        /// DRAROVEL_Utils.GIS_COLORMAP_NO_SUBMAP)
        /// </param>
        /// <param name="_mapType">
        /// type of map both as far as colors and the semantic meaning are 
        /// concerned
        /// </param>
        public DRAROVEL_GradientMap(
            string _name,
            DRAROVEL_ColorMap[] _map,
            DRAROVEL_ColorMapEx[] _submap,
            DRAROVEL_ColorSchema _mapType
        )
        {
            FName = _name;
            FMap = _map;
            FSubMap = _submap;
            FMapType = _mapType;
        }
        #endregion // open

        #region public

        /// <summary>
        /// Realize a color table based on clColorMap/clSubClColorMap with
        /// subnsatted elements.
        /// Can modify clColorMap/clSubClColorMap like: Discrete.
        /// </summary>
        /// <param name="_mode">
        /// color map mode
        /// </param>
        /// <param name="_subClass">
        /// subclass required
        /// </param>
        /// <param name="_reverse">
        /// true if order or the map should be reversed
        /// </param>
        public DRAROVEL_ColorMap[] RealizeColorMap(
            DRAROVEL_ColorMapMode _mode = DRAROVEL_ColorMapMode.Continuous,
            int _subClass = 0,
            bool _reverse = false
        )
        {
            int i;
            DRAROVEL_Color tmp;
            int cnt;
            double cur, prev, next, from, to, scale;
            DRAROVEL_ColorMap[] discrete;
            DRAROVEL_ColorMap[] cl;

            discrete = null;

            // Works on the copy from prepareColorMap, so the in-place reversal and resize never
            // change Map or SubMap.
            cl = prepareColorMap(_subClass);

            if (_reverse)
            {
                // The loop runs through the middle element. For an odd length it swaps that
                // element with itself, which changes nothing.
                for (i = 0; cl.Length > 0 && i <= (cl.Length - 1) / 2; i++)
                {
                    tmp = cl[i].RGB;
                    cl[i].RGB = cl[cl.Length - 1 - i].RGB;
                    cl[cl.Length - 1 - i].RGB = tmp;
                }
            }

            // Discrete mode turns each stop into two stops with the same color, giving flat bands
            // instead of a blend. The output has 2 × cnt entries.
            if (_mode == DRAROVEL_ColorMapMode.Discrete)
            {
                cnt = (cl == null) ? 0 : cl.Length;
                System.Array.Resize(ref discrete, cnt * 2);

                // For equal spacing, scaling by (cnt-1)/cnt makes bands of equal width. With stops
                // 0, 50 and 100 and a scale of 2/3, the bands are 0–33.3, 33.3–66.7 and 66.7–100.
                // The last band's end stays at its own index.
                scale = ((double)(cnt - 1)) / (double)cnt;
                for (i = 0; i <= cnt - 1; i++)
                {
                    if (isEquidistant(cl))
                    {
                        from = scale * cl[i].Index;
                        if (i == cnt - 1)
                            to = cl[i].Index;
                        else
                            to = scale * cl[i + 1].Index;
                    }
                    else
                    {
                        // For uneven spacing, each band spans from the midpoint with the previous
                        // stop to the midpoint with the next one. The first and last bands start
                        // or end at their own index.
                        cur = cl[i].Index;
                        if (i == cnt - 1)
                            next = cur;
                        else
                            next = cl[i + 1].Index;

                        if (i == 0)
                            prev = cur;
                        else
                            prev = cl[i - 1].Index;

                        from = (prev + cur) / 2;
                        to = (cur + next) / 2;
                    }

                    discrete[i * 2].Index = from;
                    discrete[i * 2].RGB = cl[i].RGB;
                    discrete[i * 2 + 1].Index = to;
                    discrete[i * 2 + 1].RGB = cl[i].RGB;
                }
                // Only grows the array after all band bounds are read from cl, so the original
                // indexes are used before being overwritten.
                System.Array.Resize(ref cl, cnt * 2);

                if (discrete != null)
                    for (i = 0; i < discrete.Length; i++)
                    {
                        cl[i].Index = discrete[i].Index;
                        cl[i].RGB = discrete[i].RGB;
                    }
            }
            return cl;
        }
        #endregion // public

        #region properties

        /// <summary>
        /// Get name of the map.
        /// </summary>
        public String Name
        {
            get
            {
                return FName;
            }
        }

        /// <summary>
        /// Get map definition.
        /// </summary>
        public DRAROVEL_ColorMap[] Map
        {
            get
            {
                return FMap;
            }
        }

        /// <summary>
        /// Get extended map definition.
        /// </summary>
        public DRAROVEL_ColorMapEx[] SubMap
        {
            get
            {
                return FSubMap;
            }
        }

        /// <summary>
        /// Get map type.
        /// </summary>
        public DRAROVEL_ColorSchema MapType
        {
            get
            {
                return FMapType;
            }
        }
        #endregion // properties
    }
}
