/*
 * Registers numbered, named geographic areas into an area list builder. Every entry is one call to
 * Add on the builder's _cs collection with an integer code, a description and four numbers. Add
 * returns an object, and on a few entries MarkDeprecated(true) is chained onto it. Two internal
 * static methods do the work and feed the same collection of the builder passed in. Judging by the
 * values, the four numbers form a bounding box: west longitude, south latitude, east longitude and
 * north latitude, in decimal degrees. Entries are added in a hand-chosen order that follows
 * neither the codes nor the alphabet.
 */
namespace LorlaRel.NDK
{
    public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList {
#region static

#region internal ( only for classes wrapped via p/invoke )

#region internal AddJapanToMalaysiaAreas
        /// <summary>
        /// Adds the first batch of entries. It covers Japan grid cells, whole-country boxes from
        /// Jordan to Libya and Libyan longitude strips, then more Japan cells and single entries
        /// for Morocco, Mozambique, Mayotte, a Mexican offshore area and several West Malaysian
        /// states. The range in the method name covers only the first and last entries. The builder
        /// is taken by ref, so any change to the builder variable itself would reach the caller's
        /// variable. This method only calls Add on _cs and returns nothing.
        /// </summary>
        internal static void AddJapanToMalaysiaAreas(
                       ref DRAROVEL_CSAreaList.AreaListBuilder _a
                   ) {
            // The Japan cells form a grid of one-degree longitude columns. Inner edges sit on
            // whole degrees so that neighbours meet exactly: this cell ends at 140.0 east, where
            // 2463 begins. Cells at the coast are trimmed, as in 2464, whose east edge stops at
            // 141.62 instead of 142.0.
            _a._cs.Add( 2462, "Japan - 38�N to 38�40'N; 139�E to 140�E",
                         139.110000, 37.990000, 140.000000, 38.670000 );
            _a._cs.Add( 2463, "Japan - 38�N to 38�40'N; 140�E to 141�E",
                         140.000000, 37.990000, 141.000000, 38.670000 );
            _a._cs.Add( 2464, "Japan - 38�N to 38�40'N; 141�E to 142�E",
                         141.000000, 38.080000, 141.620000, 38.670000 );
            _a._cs.Add( 2465, "Japan - 37�20'N to 38�N; 136�E to 137�E",
                         136.670000, 37.330000, 137.000000, 37.470000 );
            _a._cs.Add( 2466, "Japan - 37�20'N to 38�N; 137�E to 138�E",
                         137.000000, 37.330000, 137.430000, 37.580000 );
            _a._cs.Add( 2467, "Japan - 37�20'N to 38�N; 138�E to 139�E",
                         138.390000, 37.330000, 139.000000, 37.970000 );
            // Grid rows overlap slightly. This cell's north edge is 38.00, while 2462's south edge
            // is 37.99. A point at latitude 37.995, longitude 139.5 therefore lies inside both
            // boxes, so a containment lookup over this list can match more than one code.
            _a._cs.Add( 2468, "Japan - 37�20'N to 38�N; 139�E to 140�E",
                         139.000000, 37.330000, 140.000000, 38.000000 );
            _a._cs.Add( 2469, "Japan - 37�20'N to 38�N; 140�E to 141�E",
                         140.000000, 37.330000, 141.000000, 38.000000 );
            _a._cs.Add( 2470, "Japan - 37�20'N to 38�N; 141�E to 142�E",
                         141.000000, 37.330000, 141.110000, 37.870000 );
            // The order of Add calls does not follow the codes. Codes 2515 to 2523 are added here,
            // while 2471 to 2514 come only after the Libya entries further down.
            _a._cs.Add( 2515, "Japan - 33�20'N to 34�N; 136�E to 137�E",
                         136.000000, 33.540000, 136.340000, 34.000000 );
            _a._cs.Add( 2516, "Japan - 32�40'N to 33�20'N; 129�E to 130�E",
                         129.300000, 32.510000, 130.000000, 33.340000 );
            _a._cs.Add( 2517, "Japan - 32�40'N to 33�20'N; 130�E to 131�E",
                         130.000000, 32.660000, 131.000000, 33.340000 );
            _a._cs.Add( 2518, "Japan - 32�40'N to 33�20'N; 131�E to 132�E",
                         131.000000, 32.660000, 132.000000, 33.340000 );
            _a._cs.Add( 2519, "Japan - 32�40'N to 33�20'N; 132�E to 133�E",
                         132.000000, 32.690000, 133.000000, 33.340000 );
            _a._cs.Add( 2520, "Japan - 32�40'N to 33�20'N; 133�E to 134�E",
                         133.000000, 32.700000, 134.000000, 33.340000 );
            _a._cs.Add( 2521, "Japan - 32�40'N to 33�20'N; 134�E to 135�E",
                         134.000000, 33.190000, 134.270000, 33.340000 );
            // The south edge of 31.99 sits a hundredth below the row's whole-number edge. Other
            // south edges in the grid, such as 37.99 and 33.99, show the same margin.
            _a._cs.Add( 2522, "Japan - 32�N to 32�40'N; 129�54'E to 131�E",
                         129.890000, 31.990000, 131.000000, 32.670000 );
            _a._cs.Add( 2523, "Japan - 32�N to 32�40'N; 131�E to 132�E",
                         131.000000, 31.990000, 131.910000, 32.670000 );
            // Small islands get tight boxes. This one measures 141.20 to 141.42 by 24.67 to 24.89,
            // or 0.22 degrees each way.
            _a._cs.Add( 3200, "Japan - Iwo Jima",
                         141.200000, 24.670000, 141.420000, 24.890000 );
            // The entry is still added under its code, and MarkDeprecated(true) is then applied to
            // the object that Add returned. The flag is the only thing that sets this entry apart
            // from its neighbours here.
            _a._cs.Add( 3203, "Japan - Minamitori-shima (Marcus Island)",
                         153.950000, 24.260000, 154.010000, 24.320000 ).MarkDeprecated( true );
            // Codes 1130 to 1143 are whole-country boxes. A single rectangle has to enclose every
            // part of a country, so these boxes can be far larger than the land itself.
            // Kazakhstan's, for example, spans 46.49 to 87.35, about 40.9 degrees of longitude.
            _a._cs.Add( 1130, "Jordan",
                         34.880000, 29.180000, 39.310000, 33.380000 );
            _a._cs.Add( 1131, "Kazakhstan",
                         46.490000, 40.590000, 87.350000, 55.450000 );
            _a._cs.Add( 1132, "Kenya",
                         33.900000, -4.900000, 44.280000, 4.630000 );
            // The west value 167.81 is larger than the east value -146.82 because this box crosses
            // the 180 meridian. A plain test of west <= lon <= east matches no longitude at all
            // for it. The box must be read as running east from 167.81, through 180, to -146.82.
            // That gives a width of 360 - 167.81 - 146.82 = 45.37 degrees.
            _a._cs.Add( 1133, "Kiribati",
                        167.810000, -13.840000, -146.820000, 7.920000 );
            _a._cs.Add( 1134, "Korea, Democratic People's Republic of (North Korea)",
                        123.540000, 37.100000, 132.820000, 43.010000 );
            // This box overlaps the 1134 box above. The band from latitude 37.10 to 40.27 and
            // longitude 123.54 to 132.82 lies inside both.
            _a._cs.Add( 1135, "Korea, Republic of (South Korea)",
                        122.710000, 28.600000, 134.280000, 40.270000 );
            _a._cs.Add( 1136, "Kuwait",
                         46.540000, 28.530000, 49.530000, 30.090000 );
            _a._cs.Add( 1137, "Kyrgyzstan",
                         69.240000, 39.190000, 80.290000, 43.220000 );
            _a._cs.Add( 1138, "Laos",
                        100.090000, 13.920000, 107.640000, 22.500000 );
            _a._cs.Add( 1139, "Latvia",
                         19.060000, 55.670000, 28.240000, 58.090000 );
            _a._cs.Add( 1140, "Lebanon",
                         33.750000, 33.060000, 36.630000, 34.840000 );
            _a._cs.Add( 1141, "Lesotho",
                         27.010000, -30.660000, 29.460000, -28.570000 );
            // Negative longitudes lie west of the prime meridian. Here both edges are negative and
            // -13.59 is below -7.36, so the ordinary west <= east order still holds.
            _a._cs.Add( 1142, "Liberia",
                        -13.590000, 1.020000, -7.360000, 8.520000 );
            _a._cs.Add( 1143, "Libya",
                          9.310000, 19.500000, 26.210000, 35.230000 );
            // This city box nests inside the 1136 country box. Its longitudes 47.78 to 48.16 fall
            // within 46.54 to 49.53, and its latitudes 29.17 to 29.45 fall within 28.53 to 30.09.
            _a._cs.Add( 1310, "Kuwait - Kuwait City",
                         47.780000, 29.170000, 48.160000, 29.450000 );
            // The Libya strips from 1471 to 1478 are two degrees wide on even-degree edges, and
            // neighbours share edges: this one ends at 12.0, where 1472 starts. One exception is
            // 1474, which ends at 18.01 and so overlaps 1475, starting at 18.00, by a hundredth.
            _a._cs.Add( 1471, "Libya - 10�E to 12�E onshore",
                         10.000000, 23.510000, 12.000000, 33.230000 );
            _a._cs.Add( 1472, "Libya - 12�E to 14�E onshore",
                         12.000000, 22.800000, 14.000000, 33.060000 );
            _a._cs.Add( 1473, "Libya - 14�E to 16�E onshore",
                         14.000000, 22.610000, 16.000000, 32.790000 );
            _a._cs.Add( 1474, "Libya - 16�E to 18�E onshore",
                         16.000000, 22.510000, 18.010000, 31.340000 );
            _a._cs.Add( 1475, "Libya - 18�E to 20�E onshore",
                         18.000000, 21.540000, 20.000000, 32.170000 );
            _a._cs.Add( 1476, "Libya - 20�E to 22�E onshore",
                         20.000000, 20.540000, 22.000000, 33.000000 );
            _a._cs.Add( 1477, "Libya - 22�E to 24�E onshore",
                         22.000000, 19.500000, 24.000000, 32.970000 );
            _a._cs.Add( 1478, "Libya - east of 24�E onshore",
                         24.000000, 19.990000, 25.210000, 32.150000 );
            // The six-degree strips overlap the two-degree ones. This box runs from 12.0 to 18.01
            // and so covers all of 1472, 1473 and 1474. A single point can resolve to both a
            // two-degree code and a six-degree code.
            _a._cs.Add( 1480, "Libya - 12�E to 18�E onshore",
                         12.000000, 22.510000, 18.010000, 33.060000 );
            // This box starts at 17.99, which overlaps 1480's east edge of 18.01 by 0.02 degrees.
            _a._cs.Add( 1481, "Libya - 18�E to 24�E onshore",
                         17.990000, 19.500000, 24.000000, 33.000000 );
            // The Japan grid continues here with codes 2471 to 2514, one row after another, moving
            // south.
            _a._cs.Add( 2471, "Japan - 36�40'N to 37�20'N; 136�E to 137�E",
                         136.580000, 36.660000, 137.000000, 37.340000 );
            _a._cs.Add( 2472, "Japan - 36�40'N to 37�20'N; 137�E to 138�E",
                         137.000000, 36.660000, 138.000000, 37.340000 );
            _a._cs.Add( 2473, "Japan - 36�40'N to 37�20'N; 138�E to 139�E",
                         138.000000, 36.660000, 139.000000, 37.340000 );
            _a._cs.Add( 2474, "Japan - 36�40'N to 37�20'N; 139�E to 140�E",
                         139.000000, 36.660000, 140.000000, 37.340000 );
            _a._cs.Add( 2475, "Japan - 36�40'N to 37�20'N; east of 140�E",
                         140.000000, 36.660000, 141.100000, 37.340000 );
            // Unlike its neighbours, this cell's west edge is 135.90 rather than a whole degree.
            _a._cs.Add( 2476, "Japan - 36�N to 36�40'N; west of137�E",
                         135.900000, 35.990000, 137.000000, 36.670000 );
            _a._cs.Add( 2477, "Japan - 36�N to 36�40'N; 137�E to 138�E",
                         137.000000, 35.990000, 138.000000, 36.670000 );
            _a._cs.Add( 2478, "Japan - 36�N to 36�40'N; 138�E to 139�E",
                         138.000000, 35.990000, 139.000000, 36.670000 );
            _a._cs.Add( 2479, "Japan - 36�N to 36�40'N; 139�E to 140�E",
                         139.000000, 35.990000, 140.000000, 36.670000 );
            _a._cs.Add( 2480, "Japan - 36�N to 36�40'N; 140�E to 141�E",
                         140.000000, 35.990000, 140.770000, 36.670000 );
            _a._cs.Add( 2481, "Japan - 35�20'N to 36�N; 132�E to 133�E",
                         132.560000, 35.330000, 133.000000, 35.580000 );
            _a._cs.Add( 2482, "Japan - 35�20'N to 36�N; 133�E to 134�E",
                         133.000000, 35.330000, 134.000000, 35.640000 );
            _a._cs.Add( 2483, "Japan - 35�20'N to 36�N; 134�E to 135�E",
                         134.000000, 35.330000, 135.000000, 35.730000 );
            _a._cs.Add( 2484, "Japan - 35�20'N to 36�N; 135�E to 136�E",
                         135.000000, 35.330000, 136.000000, 36.000000 );
            _a._cs.Add( 2485, "Japan - 35�20'N to 36�N; 136�E to 137�E",
                         136.000000, 35.330000, 137.000000, 36.000000 );
            _a._cs.Add( 2486, "Japan - 35�20'N to 36�N; 137�E to 138�E",
                         137.000000, 35.330000, 138.000000, 36.000000 );
            _a._cs.Add( 2487, "Japan - 35�20'N to 36�N; 138�E to 139�E",
                         138.000000, 35.330000, 139.000000, 36.000000 );
            _a._cs.Add( 2488, "Japan - 35�20'N to 36�N; 139�E to 140�E",
                         139.000000, 35.330000, 140.000000, 36.000000 );
            _a._cs.Add( 2489, "Japan - 35�20'N to 36�N; 140�E to 141�E",
                         140.000000, 35.330000, 140.900000, 36.000000 );
            _a._cs.Add( 2490, "Japan - 34�40'N to 35�20'N; 132�E to 133�E",
                         132.000000, 34.660000, 133.000000, 35.340000 );
            _a._cs.Add( 2491, "Japan - 34�40'N to 35�20'N; 133�E to 134�E",
                         133.000000, 34.660000, 134.000000, 35.340000 );
            _a._cs.Add( 2492, "Japan - 34�40'N to 35�20'N; 134�E to 135�E",
                         134.000000, 34.660000, 135.000000, 35.340000 );
            _a._cs.Add( 2493, "Japan - 34�40N' to 35�20'N; 135�E to 136�E",
                         135.000000, 34.660000, 136.000000, 35.340000 );
            _a._cs.Add( 2494, "Japan - 34�40'N to 35�20'N; 136�E to 137�E",
                         136.000000, 34.660000, 137.000000, 35.340000 );
            _a._cs.Add( 2495, "Japan - 34�40'N to 35�20'N; 137�E to 138�E",
                         137.000000, 34.660000, 138.000000, 35.340000 );
            _a._cs.Add( 2496, "Japan - 34�40'N to 35�20'N; 138�E to 139�E",
                         138.000000, 34.660000, 139.000000, 35.340000 );
            _a._cs.Add( 2497, "Japan - 34�40'N to 35�20'N; 139�E to 140�E",
                         139.000000, 34.660000, 140.000000, 35.340000 );
            // This cell is trimmed on two sides. Its south edge is 34.87 instead of the row's
            // 34.66, and its east edge is 140.48 instead of 141.0.
            _a._cs.Add( 2498, "Japan - 34�40'N to 35�20'N; 140�E to 141�E",
                         140.000000, 34.870000, 140.480000, 35.340000 );
            _a._cs.Add( 2499, "Japan - 34�N to 34�40'N; 130�E to 131�E",
                         130.810000, 33.990000, 131.000000, 34.480000 );
            // This cell's north edge is 34.90, which breaks its row's pattern of 34.67. The box
            // reaches 0.23 degrees further north and overlaps the row above it.
            _a._cs.Add( 2500, "Japan - north of 34�N; 131�E to 132�E",
                         131.000000, 33.990000, 132.000000, 34.900000 );
            _a._cs.Add( 2501, "Japan - 34�N to 34�40'N; 132�E to 133�E",
                         132.000000, 33.990000, 133.000000, 34.670000 );
            _a._cs.Add( 2502, "Japan - 34�N to 34�40'N; 133�E to 134�E",
                         133.000000, 33.990000, 134.000000, 34.670000 );
            _a._cs.Add( 2503, "Japan - 34�N to 34�40'N; 134�E to 135�E",
                         134.000000, 33.990000, 135.000000, 34.670000 );
            _a._cs.Add( 2504, "Japan - 34�N to 34�40'N; 135�E to 136�E",
                         135.000000, 33.990000, 136.000000, 34.670000 );
            _a._cs.Add( 2505, "Japan - 34�N to 34�40'N; 136�E to 137�E",
                         136.000000, 33.990000, 137.000000, 34.670000 );
            // The south edge starts at 34.51 instead of the row's 33.99, so this box is only 0.16
            // degrees tall. 2507 is thinner still, at 34.54 to 34.67.
            _a._cs.Add( 2506, "Japan - 34�N to 34�40'N; 137�E to 138�E",
                         137.000000, 34.510000, 138.000000, 34.670000 );
            _a._cs.Add( 2507, "Japan - 34�N to 34�40'N; 138�E to 139�E",
                         138.000000, 34.540000, 139.000000, 34.670000 );
            _a._cs.Add( 2508, "Japan - 33�20'N to 34�N; 129�E to 130�E",
                         129.380000, 33.330000, 130.000000, 33.590000 );
            _a._cs.Add( 2509, "Japan - 33�20'N to 34�N; 130�E to 131�E",
                         130.000000, 33.330000, 131.000000, 34.000000 );
            _a._cs.Add( 2510, "Japan - 33�20'N to 34�N; 131�E to 132�E",
                         131.000000, 33.330000, 132.000000, 34.000000 );
            _a._cs.Add( 2511, "Japan - 33�20'N to 34�N; 132�E to 133�E",
                         132.000000, 33.330000, 133.000000, 34.000000 );
            _a._cs.Add( 2512, "Japan - 33�20'N to 34�N; 133�E to 134�E",
                         133.000000, 33.330000, 134.000000, 34.000000 );
            _a._cs.Add( 2513, "Japan - 33�20'N to 34�N; 134�E to 135�E",
                         134.000000, 33.330000, 134.810000, 34.000000 );
            _a._cs.Add( 2514, "Japan - 33�20'N to 34�N; 135�E to 136�E",
                         135.000000, 33.400000, 136.000000, 34.000000 );
            // Entries for several countries follow, added in code order 3280, 3281, 3340 and 3361
            // rather than grouped by region.
            _a._cs.Add( 3280, "Morocco - onshore",
                        -13.240000, 27.660000, -1.010000, 35.970000 );
            _a._cs.Add( 3281, "Mozambique - onshore",
                         30.210000, -26.870000, 40.900000, -10.420000 );
            _a._cs.Add( 3340, "Mayotte - onshore",
                         44.980000, -13.050000, 45.350000, -12.610000 );
            _a._cs.Add( 3361, "Mexico - offshore GoM - Tampico area",
                        -98.100000, 21.510000, -96.890000, 22.750000 );
            // The West Malaysian state boxes overlap each other. For example, Pahang (3378) and
            // Selangor (3379) share latitudes 2.54 to 3.87 and longitudes 101.33 to 101.97. All of
            // the state boxes added here also nest inside the 3955 box in the next method.
            _a._cs.Add( 3376, "Malaysia - West Malaysia - Johor",
                        102.440000, 1.210000, 104.600000, 2.950000 );
            _a._cs.Add( 3377, "Malaysia - West Malaysia - Sembilan and Melaka",
                        101.700000, 2.030000, 102.710000, 3.280000 );
            _a._cs.Add( 3378, "Malaysia - West Malaysia - Pahang",
                        101.330000, 2.450000, 103.670000, 4.780000 );
            _a._cs.Add( 3379, "Malaysia - West Malaysia - Selangor",
                        100.760000, 2.540000, 101.970000, 3.870000 );
            _a._cs.Add( 3380, "Malaysia - West Malaysia - Terengganu",
                        102.380000, 3.890000, 103.720000, 5.900000 );
            _a._cs.Add( 3381, "Malaysia - West Malaysia - Pulau Pinang",
                        100.120000, 5.120000, 100.560000, 5.590000 );
            // Kedah and Perlis start at 99.59. The extra leading space only keeps the digits
            // aligned with entries whose longitudes reach 100 or more.
            _a._cs.Add( 3382, "Malaysia - West Malaysia - Kedah and Perlis",
                         99.590000, 5.080000, 101.120000, 6.720000 );
        }
#endregion AddJapanToMalaysiaAreas

#region internal AddPerakToKoreaAreas
        /// <summary>
        /// Adds the second batch of entries into the same _cs collection. It covers the remaining
        /// West Malaysian states, Mexico strips, Montenegro, Moldova, Mozambique, Mauritania and
        /// Madagascar, then Myanmar through Reunion, Norway, Paraguay, Peru, Papua New Guinea, the
        /// Philippines, Oman, Pacific areas, Russia strips, South Korea, Kenya, Kuwait and three
        /// Japan zones. The method name does not describe this full range. As in the first method,
        /// the builder is taken by ref and nothing is returned.
        /// </summary>
        internal static void AddPerakToKoreaAreas(
                       ref DRAROVEL_CSAreaList.AreaListBuilder _a
                   ) {
            _a._cs.Add( 3383, "Malaysia - West Malaysia - Perak",
                        100.070000, 3.660000, 102.000000, 5.920000 );
            _a._cs.Add( 3384, "Malaysia - West Malaysia - Kelantan",
                        101.330000, 4.540000, 102.670000, 6.290000 );
            // The Mexico six-degree strips share edges. This one ends at -114.0, where 3424
            // begins, and 3424 runs to -108.0, where 3425 begins. Further west means more
            // negative.
            _a._cs.Add( 3423, "Mexico - west of 114�W",
                       -122.190000, 15.010000, -114.000000, 32.720000 );
            _a._cs.Add( 3424, "Mexico - 114�W to 108�W",
                       -114.000000, 15.090000, -108.000000, 32.270000 );
            _a._cs.Add( 3425, "Mexico - 108�W to 102�W",
                       -108.000000, 14.050000, -102.000000, 31.790000 );
            _a._cs.Add( 3426, "Mexico - 102�W to 96�W",
                       -102.000000, 12.300000, -96.000000, 29.810000 );
            _a._cs.Add( 3461, "Mexico - offshore GoM - Campeche area N",
                        -94.330000, 20.870000, -88.670000, 23.010000 );
            _a._cs.Add( 3462, "Mexico - offshore GoM - Campeche area S",
                        -94.790000, 17.850000, -89.750000, 20.890000 );
            // The onshore box nests inside the whole-country box below it. It keeps the same east
            // and north edges but moves west from 18.02 to 18.45 and south from 41.27 to 41.79.
            _a._cs.Add( 3535, "Montenegro",
                         18.020000, 41.270000, 20.380000, 43.560000 );
            _a._cs.Add( 3536, "Montenegro - onshore",
                         18.450000, 41.790000, 20.380000, 43.560000 );
            _a._cs.Add( 3615, "Moldova - west of 30�E",
                         26.630000, 45.440000, 30.000000, 48.470000 );
            // The area is tiny, 0.13 degrees of longitude by 0.10 of latitude.
            _a._cs.Add( 3616, "Moldova - east of 30�E",
                         30.000000, 46.370000, 30.130000, 46.470000 );
            // Codes 3633 and 3635 continue the strips of 3423 to 3426. This one picks up at -96.0,
            // where 3426 ends, and 3635 runs from -90.0 to -84.64.
            _a._cs.Add( 3633, "Mexico - 96�W to 90�W",
                        -96.000000, 12.100000, -90.000000, 26.000000 );
            _a._cs.Add( 3635, "Mexico - east of 90�W",
                        -90.000000, 17.810000, -84.640000, 25.770000 );
            _a._cs.Add( 3931, "Mozambique - 36�E to 42�E",
                         36.000000, -27.710000, 42.000000, -10.090000 );
            _a._cs.Add( 3935, "Mozambique - east of 42�E",
                         42.000000, -15.830000, 43.030000, -10.090000 );
            _a._cs.Add( 3938, "Mauritania - 18�W to 12�W",
                        -18.000000, 14.720000, -12.000000, 23.460000 );
            // Two deprecated strips sit next to each other and share the -6.0 edge. The east edge
            // of 0.0 in 3940 is a real coordinate: that strip runs from -6.0 up to the prime
            // meridian.
            _a._cs.Add( 3939, "Mauritania - 12�W to 6�W",
                        -12.000000, 14.730000, -6.000000, 27.310000 ).MarkDeprecated( true );
            _a._cs.Add( 3940, "Mauritania - east of 6�W",
                         -6.000000, 14.730000, 0.000000, 27.310000 ).MarkDeprecated( true );
            _a._cs.Add( 3949, "Libya - west of 12�E",
                          9.310000, 23.510000, 12.000000, 33.920000 );
            // This box encloses the state boxes above. Johor (3376), for example, at 102.44 to
            // 104.60 by 1.21 to 2.95, lies within 98.02 to 105.82 by 1.13 to 7.81.
            _a._cs.Add( 3955, "Malaysia - West Malaysia",
                         98.020000, 1.130000, 105.820000, 7.810000 );
            _a._cs.Add( 3977, "Malaysia - East Malaysia",
                        109.310000, 0.850000, 119.610000, 7.670000 );
            _a._cs.Add( 3994, "Madagascar",
                         40.310000, -28.920000, 53.390000, -10.280000 );
            // This box nests inside the 3977 box. Its west edge of 109.54 is at or above 109.31,
            // the south edges are both 0.85, its east edge of 115.69 is at or below 119.61, and
            // its north edge of 5.03 is at or below 7.67.
            _a._cs.Add( 4611, "Malaysia - East Malaysia - Sarawak onshore",
                        109.540000, 0.850000, 115.690000, 5.030000 );
            _a._cs.Add( 1168, "Myanmar (Burma)",
                         89.610000, 9.480000, 101.170000, 28.550000 );
            _a._cs.Add( 1169, "Namibia",
                          8.240000, -30.640000, 25.270000, -16.950000 );
            _a._cs.Add( 1170, "Nauru",
                        163.580000, -3.910000, 168.600000, 2.690000 );
            _a._cs.Add( 1171, "Nepal",
                         80.060000, 26.340000, 88.210000, 30.430000 );
            _a._cs.Add( 1172, "Netherlands",
                          2.530000, 50.750000, 7.220000, 55.770000 );
            _a._cs.Add( 1173, "Netherlands Antilles",
                        -69.590000, 11.670000, -62.820000, 18.070000 ).MarkDeprecated( true );
            // These three entries follow code order rather than country. Paraguay's 3675 sits
            // between the two Norway strips, and 3676 continues east of this strip's 30.0 edge,
            // reaching 31.22.
            _a._cs.Add( 3674, "Norway - onshore - 29�E to 30�E",
                         29.000000, 69.020000, 30.000000, 70.930000 );
            // In the southern hemisphere both latitudes are negative. South is -22.0 and north is
            // -19.29, so south < north still holds.
            _a._cs.Add( 3675, "Paraguay - north of 22�S",
                        -62.570000, -22.000000, -57.810000, -19.290000 );
            _a._cs.Add( 3676, "Norway - onshore - east of 30�E",
                         30.000000, 69.460000, 31.220000, 70.770000 );
            // The Peru strips share edges at -78.0 and -72.0 but are added east strip first. The
            // 3838 box reaches -0.03, just south of the equator.
            _a._cs.Add( 3836, "Peru - east of 72�W",
                        -72.000000, -20.440000, -68.670000, -2.140000 );
            _a._cs.Add( 3837, "Peru - 84�W to 78�W",
                        -84.000000, -17.330000, -78.000000, -3.110000 );
            _a._cs.Add( 3838, "Peru - 78�W to 72�W",
                        -78.000000, -21.050000, -72.000000, -0.030000 );
            _a._cs.Add( 3882, "Papua New Guinea - west of 144�E",
                        139.200000, -11.150000, 144.000000, 2.310000 );
            _a._cs.Add( 3885, "Papua New Guinea - 144�E to 150�E",
                        144.000000, -13.880000, 150.010000, 2.580000 );
            _a._cs.Add( 3888, "Papua New Guinea - 150�E to 156�E",
                        150.000000, -14.750000, 156.000000, 1.980000 );
            _a._cs.Add( 3958, "Philippines - zone I onshore",
                        116.890000, 7.750000, 118.000000, 9.320000 );
            _a._cs.Add( 3964, "Philippines - zone II onshore",
                        118.000000, 8.820000, 120.070000, 11.580000 );
            _a._cs.Add( 3965, "Philippines - zone III onshore",
                        119.700000, 4.990000, 122.210000, 19.450000 );
            _a._cs.Add( 3966, "Philippines - zone IV onshore",
                        121.740000, 6.350000, 124.290000, 18.580000 );
            _a._cs.Add( 3967, "Philippines - zone V onshore",
                        123.730000, 5.500000, 126.650000, 14.150000 );
            // This box is exactly the combined extent of the five zones above. It takes its west
            // edge of 116.89 from zone I, its south edge of 4.99 and north edge of 19.45 from zone
            // III, and its east edge of 126.65 from zone V.
            _a._cs.Add( 3969, "Philippines - onshore",
                        116.890000, 4.990000, 126.650000, 19.450000 );
            _a._cs.Add( 4008, "Oman - mainland east of 54�E",
                         54.000000, 16.890000, 59.910000, 26.420000 );
            _a._cs.Add( 4009, "Oman - mainland",
                         51.990000, 16.590000, 59.910000, 26.420000 );
            _a._cs.Add( 4013, "Papua New Guinea - PFTB",
                        142.240000, -8.280000, 144.750000, -5.590000 );
            _a._cs.Add( 4066, "Norway - onshore - 6�E to 12�E",
                          6.000000, 57.930000, 12.000000, 65.760000 );
            // This is another box that crosses the 180 meridian, with west 157.47 greater than
            // east -151.27. Its width is 360 - 157.47 - 151.27 = 51.26 degrees.
            _a._cs.Add( 4162, "Pacific - US interests Pacific plate",
                        157.470000, -17.560000, -151.270000, 31.800000 );
            _a._cs.Add( 4167, "Pacific - US interests Mariana plate",
                        129.480000, 1.640000, 149.550000, 23.900000 );
            _a._cs.Add( 4214, "Papua New Guinea - mainland onshore",
                        140.850000, -10.760000, 150.960000, -2.530000 );
            _a._cs.Add( 4216, "Papua New Guinea - North Fly",
                        140.890000, -6.600000, 141.540000, -5.050000 );
            _a._cs.Add( 4322, "Oman - west of 54�E",
                         51.990000, 14.940000, 54.010000, 19.670000 );
            _a._cs.Add( 4323, "Oman - 54�E to 60�E",
                         54.000000, 14.330000, 60.010000, 26.740000 );
            _a._cs.Add( 4324, "Oman - east of 60�E",
                         60.000000, 16.370000, 63.380000, 24.090000 );
            _a._cs.Add( 4383, "Papua New Guinea - onshore south of 5�S and west of 144�E",
                        140.850000, -9.350000, 144.010000, -5.000000 );
            _a._cs.Add( 4384, "Papua New Guinea - 0�N to 12�S and 140�E to 158�E",
                        140.000000, -12.000000, 158.010000, 0.010000 );
            _a._cs.Add( 4425, "Papua New Guinea - onshore - Central province and Gulf province east of 144�E",
                        144.400000, -10.420000, 149.670000, -6.670000 );
            _a._cs.Add( 4514, "Pacific - Guam and NMI west of 144�E",
                        141.190000, 10.950000, 144.010000, 23.900000 );
            _a._cs.Add( 4518, "Pacific - Guam and NMI east of 144�E",
                        144.000000, 11.050000, 149.550000, 23.900000 );
            _a._cs.Add( 4525, "Pacific - Guam and NMI - onshore",
                        144.580000, 13.180000, 146.120000, 20.610000 );
            // This box straddles the prime meridian, not the 180 meridian. West -13.63 is still
            // below east 38.0, so no wraparound is needed, and the span is 51.63 degrees.
            _a._cs.Add( 4615, "Norway, Svalbard and Jan Mayen - offshore",
                        -13.630000, 56.080000, 38.000000, 84.730000 );
            _a._cs.Add( 4653, "Papua New Guinea - 156�E to 162�E",
                        156.000000, -14.260000, 162.000000, -1.110000 );
            _a._cs.Add( 4654, "Papua New Guinea - east of 162�E",
                        162.000000, -4.350000, 162.800000, -2.340000 );
            _a._cs.Add( 1193, "Portugal",
                        -35.580000, 29.240000, -6.190000, 43.070000 );
            _a._cs.Add( 1194, "Puerto Rico",
                        -68.490000, 14.920000, -65.040000, 21.860000 );
            _a._cs.Add( 1195, "Qatar",
                         50.550000, 24.550000, 53.040000, 27.050000 );
            _a._cs.Add( 1196, "Reunion",
                         37.580000, -25.920000, 58.270000, -10.600000 ).MarkDeprecated( true );
            // Russia strips 1781 to 1790 are six degrees wide with shared edges, running from
            // 126.0 eastward.
            _a._cs.Add( 1781, "Russia - 126�E to 132�E onshore",
                        126.000000, 42.250000, 132.000000, 73.610000 );
            _a._cs.Add( 1782, "Russia - 132�E to 138�E onshore",
                        132.000000, 42.630000, 138.000000, 76.150000 );
            _a._cs.Add( 1783, "Russia - 138�E to 144�E onshore",
                        138.000000, 45.840000, 144.000000, 76.270000 );
            _a._cs.Add( 1784, "Russia - 144�E to 150�E onshore",
                        144.000000, 43.600000, 150.000000, 76.820000 );
            _a._cs.Add( 1785, "Russia - 150�E to 156�E onshore",
                        150.000000, 45.770000, 156.000000, 76.260000 );
            _a._cs.Add( 1786, "Russia - 156�E to 162�E onshore",
                        156.000000, 50.270000, 162.000000, 77.200000 );
            _a._cs.Add( 1787, "Russia - 162�E to 168�E onshore",
                        162.000000, 54.470000, 168.000000, 70.030000 );
            _a._cs.Add( 1788, "Russia - 168�E to 174�E onshore",
                        168.000000, 54.450000, 174.000000, 70.190000 );
            // The strip that crosses the 180 meridian is split in two. This box ends at 180.0, and
            // 1790 starts at -180.0, the same meridian, then runs to -174.0. Neither box uses a
            // west edge greater than its east edge.
            _a._cs.Add( 1789, "Russia - 174�E to 180�E onshore",
                        174.000000, 61.650000, 180.000000, 71.590000 );
            _a._cs.Add( 1790, "Russia - 180� to 174�W onshore",
                       -180.000000, 64.350000, -174.000000, 71.650000 );
            _a._cs.Add( 2406, "Qatar - offshore",
                         50.550000, 24.640000, 53.040000, 27.050000 );
            _a._cs.Add( 2546, "Romania - offshore",
                         28.640000, 43.440000, 31.410000, 45.200000 );
            // The three-degree Russia strips have edges on half degrees. They overlap the
            // six-degree strips above: 2689's span of 127.5 to 130.5 lies entirely within 1781's
            // span of 126.0 to 132.0.
            _a._cs.Add( 2680, "Russia - 100.5�E to 103.5�E onshore",
                        100.500000, 50.170000, 103.500000, 79.710000 );
            _a._cs.Add( 2681, "Russia - 103.5�E to 106.5�E onshore",
                        103.500000, 50.130000, 106.500000, 79.210000 );
            _a._cs.Add( 2682, "Russia - 106.5�E to 109.5�E onshore",
                        106.500000, 49.250000, 109.500000, 78.400000 );
            _a._cs.Add( 2683, "Russia - 109.5�E to 112.5�E onshore",
                        109.500000, 49.140000, 112.500000, 76.810000 );
            _a._cs.Add( 2684, "Russia - 112.5�E to 115.5�E onshore",
                        112.500000, 49.490000, 115.500000, 76.700000 );
            _a._cs.Add( 2685, "Russia - 115.5�E to 118.5�E onshore",
                        115.500000, 49.510000, 118.500000, 74.430000 );
            _a._cs.Add( 2686, "Russia - 118.5�E to 121.5�E onshore",
                        118.500000, 49.870000, 121.500000, 73.630000 );
            _a._cs.Add( 2687, "Russia - 121.5�E to 124.5�E onshore",
                        121.500000, 53.180000, 124.500000, 74.000000 );
            _a._cs.Add( 2688, "Russia - 124.5�E to 127.5�E onshore",
                        124.500000, 49.880000, 127.500000, 74.000000 );
            _a._cs.Add( 2689, "Russia - 127.5�E to 130.5�E onshore",
                        127.500000, 42.670000, 130.500000, 73.590000 );
            // The South Korea onshore strips are added from east to west. This one starts at
            // 128.0, 1497 covers 126.0 to 128.0, and 1498 covers 124.53 to 126.0.
            _a._cs.Add( 1496, "Korea, Republic of (South Korea) - east of 128�E onshore",
                        128.000000, 34.490000, 129.650000, 38.640000 );
            _a._cs.Add( 1497, "Korea, Republic of (South Korea) - 126�E to 128�E onshore",
                        126.000000, 33.140000, 128.000000, 38.330000 );
            _a._cs.Add( 1498, "Korea, Republic of (South Korea) - 124�E to 126�E onshore",
                        124.530000, 33.990000, 126.000000, 38.040000 );
            // The south edge of 0.0 is the equator and is a real boundary here, not an empty
            // value.
            _a._cs.Add( 1582, "Kenya - north of equator and east of 36�E",
                         36.000000, 0.000000, 41.910000, 4.490000 );
            // Kuwait is split at 48.0. This box keeps 1136's west, south and north edges, and 1740
            // starts at 48.0.
            _a._cs.Add( 1739, "Kuwait - west of 48�E onshore",
                         46.540000, 28.530000, 48.000000, 30.090000 );
            _a._cs.Add( 1740, "Kuwait - east of 48�E onshore",
                         48.000000, 28.540000, 48.480000, 30.040000 );
            _a._cs.Add( 1854, "Japan - zone I",
                        128.170000, 26.960000, 130.460000, 34.740000 );
            _a._cs.Add( 1855, "Japan - zone II",
                        129.760000, 30.180000, 132.050000, 33.990000 );
            _a._cs.Add( 1856, "Japan - zone III",
                        130.810000, 33.720000, 133.490000, 36.380000 );
        }
#endregion AddPerakToKoreaAreas
#endregion internal
#endregion static
    }
}
