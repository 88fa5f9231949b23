/*
 * Converts legend options between a combined flag value and a list of single integer flags.
 * SetLegendOptions ORs the list entries together, and GetLegendOptions splits a value back into
 * powers of two from 256 down to 1, using the thresholds InitOptionBits writes into a
 * LegendOptionBits struct.
 */
using System;
using System.Collections.Generic;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Conversion between merged legend options and lists of integer options.
    /// </summary>
    public class DRAROVEL_ControlLegendOptionsHelper
    {
        /// <summary>
        /// Merge list of integers as numeric values of individual options.
        /// </summary>
        /// <param name="_options">list of integer options</param>
        /// <returns>merged options as enumeration</returns>
        public static DRAROVEL_ControlLegendOption SetLegendOptions(System.Collections.Generic.List<int> _options)
        {
            DRAROVEL_ControlLegendOption opts = (DRAROVEL_ControlLegendOption)0;
            // A null or empty list gives 0; repeated entries change nothing because OR-ing the
            // same flag twice has no further effect.
            if (_options != null)
            foreach ( int item in _options )
            {
               opts |= (DRAROVEL_ControlLegendOption)item;
            }
           return (DRAROVEL_ControlLegendOption)opts;
        }

        /// <summary>
        /// Convert individual options as enumeration to list of integers.
        /// </summary>
        /// <param name="_options">merged options as enumeration</param>
        /// <returns>list of integer options</returns>
        public static System.Collections.Generic.List<int> GetLegendOptions(int _options)
        {
            // Each call builds and fills a fresh struct, so the thresholds are always the nine
            // powers of two from 1 to 256.
            LegendOptionBits bits = new LegendOptionBits();
            InitOptionBits(ref bits);

            var res_options = new System.Collections.Generic.List<int>();
            int tmp_options;

            // Checks run from the highest flag down, subtracting each one found: 13 yields 8
            // (leaving 5), then 4 (leaving 1), then 1, so the list is [8, 4, 1] in descending
            // order. This matches the set bits for inputs from 0 to 511, and a negative input
            // yields an empty list.
            tmp_options = _options;
            if (tmp_options >= bits.opAllowParamsVisible) { res_options.Add(256); tmp_options -= bits.opAllowParamsVisible; }
            if (tmp_options >= bits.opShowSubLayers) { res_options.Add(128); tmp_options -= bits.opShowSubLayers; }
            if (tmp_options >= bits.opShowLayerFullPath) { res_options.Add(64); tmp_options -= bits.opShowLayerFullPath; }
            if (tmp_options >= bits.opShowHiddenLayers) { res_options.Add(32); tmp_options -= bits.opShowHiddenLayers; }
            if (tmp_options >= bits.opAllowSelect) { res_options.Add(16); tmp_options -= bits.opAllowSelect; }
            if (tmp_options >= bits.opAllowParams) { res_options.Add(8); tmp_options -= bits.opAllowParams; }
            if (tmp_options >= bits.opAllowExpand) { res_options.Add(4); tmp_options -= bits.opAllowExpand; }
            if (tmp_options >= bits.opAllowActive) { res_options.Add(2); tmp_options -= bits.opAllowActive; }
            if (tmp_options >= bits.opAllowMove) { res_options.Add(1); tmp_options -= bits.opAllowMove; }

            return res_options;
        }

        /// <summary>
        /// The values written here must stay equal to the literals added to the list in
        /// GetLegendOptions, which repeat them.
        /// </summary>
        internal static void InitOptionBits(ref LegendOptionBits _bits)
        {
            _bits.opAllowMove = 1;
            _bits.opAllowActive = 2;
            _bits.opAllowExpand = 4;
            _bits.opAllowParams = 8;
            _bits.opAllowSelect = 16;
            _bits.opShowHiddenLayers = 32;
            _bits.opShowLayerFullPath = 64;
            _bits.opShowSubLayers = 128;
            _bits.opAllowParamsVisible = 256;
        }

        /// <summary>
        /// Holds one threshold per option flag and carries nothing beyond what InitOptionBits
        /// writes.
        /// </summary>
        internal struct LegendOptionBits
        {
            public int opAllowMove;
            public int opAllowActive;
            public int opAllowExpand;
            public int opAllowParams;
            public int opAllowSelect;
            public int opShowHiddenLayers;
            public int opShowLayerFullPath;
            public int opShowSubLayers;
            public int opAllowParamsVisible;
        }
    }
}
