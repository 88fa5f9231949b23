/*
 * Fills a coordinate-system area list with fixed records. Each row passes a numeric code, a
 * descriptive name and four bounding numbers to list._cs.Add. Two rows also call
 * MarkDeprecated(true) on the value Add returns. Both internal static methods take the same
 * builder by ref and do nothing but these Add calls, so the list holds whatever rows the callers
 * have run so far. The rows cover Guadeloupe, Iceland, India, Indonesia, Iran, Iraq, Ireland,
 * Israel, Isle of Man, Italy, Jamaica, Jan Mayen and Japan, mixed across both methods rather than
 * split alphabetically.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    /// Coordinate system Areas. 
    /// </summary>
    public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
    {
        /// <summary>
        /// Adds one batch of area rows through list._cs, taking the builder by ref. The method
        /// never assigns list itself; it only calls Add on its _cs member, one call per row, in the
        /// order written. Despite the method name, the batch also holds Iceland, India, Iraq,
        /// Ireland, Israel, Italy, Jamaica, Japan and Isle of Man rows.
        /// </summary>
        internal static void AddAreasGuadeloupeToIran(ref DRAROVEL_CSAreaList.TAreaBuilder list)
        {
            // Argument order for every row is code, name, then four doubles. Across the shown rows
            // the first and third values stay within -180..180 and the second and fourth within
            // -90..90. In each row the first never exceeds the third and the second never exceeds
            // the fourth, so they read as west, south, east and north edges; here -61.39 to -61.13
            // by 15.8 to 16.05.
            list._cs.Add(2894, "Guadeloupe - Marie-Galante - onshore", -61.39d, 15.8d, -61.13d, 16.05d);
            list._cs.Add(2895, "Guadeloupe - Les Saintes - onshore", -61.68d, 15.8d, -61.52d, 15.94d);
            list._cs.Add(3262, "Iceland - onshore", -24.66d, 63.34d, -13.38d, 66.59d);
            list._cs.Add(3341, "India - mainland", 68.13d, 8.02d, 97.42d, 35.51d);
            // Start of a run of 3-wide bands whose west and east edges step by exactly 3.0 (96 to
            // 99, 99 to 102, and on up to 138). Only the south and north edges vary from band to
            // band. 3516 is the one band whose east edge is 117.01 rather than 117.0.
            list._cs.Add(3510, "Indonesia - 96\uFFFDE to 99\uFFFDE onshore", 96.0d, -1.81d, 99.0d, 5.42d);
            list._cs.Add(3511, "Indonesia - 99\uFFFDE to 102\uFFFDE onshore", 99.0d, -3.57d, 102.0d, 3.71d);
            list._cs.Add(3512, "Indonesia - 102\uFFFDE to 105\uFFFDE onshore", 102.0d, -5.99d, 105.0d, 1.68d);
            list._cs.Add(3513, "Indonesia - 105\uFFFDE to 108\uFFFDE onshore", 105.0d, -7.79d, 108.0d, 4.11d);
            list._cs.Add(3514, "Indonesia - 108\uFFFDE to 111\uFFFDE onshore", 108.0d, -8.31d, 111.0d, 4.25d);
            list._cs.Add(3515, "Indonesia - 111\uFFFDE to 114\uFFFDE onshore", 111.0d, -8.67d, 114.0d, 1.59d);
            list._cs.Add(3516, "Indonesia - 114\uFFFDE to 117\uFFFDE onshore", 114.0d, -9.15d, 117.01d, 4.37d);
            list._cs.Add(3517, "Indonesia - 117\uFFFDE to 120\uFFFDE onshore", 117.0d, -10.15d, 120.0d, 4.36d);
            list._cs.Add(3518, "Indonesia - 120\uFFFDE to 123\uFFFDE onshore", 120.0d, -10.98d, 123.0d, 1.4d);
            list._cs.Add(3519, "Indonesia - 123\uFFFDE to 126\uFFFDE onshore", 123.0d, -10.92d, 126.0d, 3.84d);
            list._cs.Add(3520, "Indonesia - 126\uFFFDE to 129\uFFFDE onshore", 126.0d, -8.32d, 129.0d, 4.59d);
            list._cs.Add(3521, "Indonesia - 129\uFFFDE to 132\uFFFDE onshore", 129.0d, -8.41d, 132.0d, 0.1d);
            list._cs.Add(3522, "Indonesia - 132\uFFFDE to 135\uFFFDE onshore", 132.0d, -7.3d, 135.0d, -0.29d);
            list._cs.Add(3523, "Indonesia - 135\uFFFDE to 138\uFFFDE onshore", 135.0d, -8.49d, 138.0d, -0.58d);
            // Closes the 3-wide run with the band from 138.0 to 141.01; 141.01 is also the east
            // edge of the whole-onshore row 4020 added by the other method.
            list._cs.Add(3975, "Indonesia - east of 138\uFFFDE onshore", 138.0d, -9.19d, 141.01d, -1.49d);
            // Start of 6-wide bands split at the equator: the N rows use 0.0 as their south edge
            // and the S rows use 0.0 (or -0.29 for 3991) as their north edge. Their outer edges
            // come from the 3-wide bands above. For example, 3978's north edge 5.42 is the larger
            // of 3510's 5.42 and 3511's 3.71.
            list._cs.Add(3978, "Indonesia - 96\uFFFDE to 102\uFFFDE, N hemisphere onshore", 96.0d, 0.0d, 102.0d, 5.42d);
            list._cs.Add(3979, "Indonesia - 102\uFFFDE to 108\uFFFDE, N hemisphere onshore", 102.0d, 0.0d, 108.0d, 4.11d);
            list._cs.Add(3980, "Indonesia - 108\uFFFDE to 114\uFFFDE, N hemisphere onshore", 108.0d, 0.0d, 114.0d, 4.25d);
            list._cs.Add(3981, "Indonesia - 114\uFFFDE to 120\uFFFDE, N hemisphere onshore", 114.0d, 0.0d, 120.0d, 4.37d);
            // 3983 and 3984 do not use the nominal 6-wide limits on both sides: 3983 ends at
            // 125.71 and 3984 starts at 126.55.
            list._cs.Add(3983, "Indonesia - 120\uFFFDE to 126\uFFFDE, N hemisphere onshore", 120.0d, 0.0d, 125.71d, 3.84d);
            list._cs.Add(3984, "Indonesia - 126\uFFFDE to 132\uFFFDE, N hemisphere onshore", 126.55d, 0.0d, 131.0d, 4.59d);
            // The south edge -3.57 is the smaller of 3510's -1.81 and 3511's -3.57, taken from the
            // 3-wide bands. The west edge is 98.24 rather than 96.0.
            list._cs.Add(3985, "Indonesia - 96\uFFFDE to 102\uFFFDE, S hemisphere onshore", 98.24d, -3.57d, 102.0d, 0.0d);
            list._cs.Add(3986, "Indonesia - 102\uFFFDE to 108\uFFFDE, S hemisphere onshore", 102.0d, -7.79d, 108.0d, 0.0d);
            list._cs.Add(3987, "Indonesia - 108\uFFFDE to 114\uFFFDE, S hemisphere onshore", 108.0d, -8.67d, 114.0d, 0.0d);
            list._cs.Add(3988, "Indonesia - 114\uFFFDE to 120\uFFFDE, S hemisphere onshore", 114.0d, -10.15d, 120.0d, 0.0d);
            list._cs.Add(3989, "Indonesia - 120\uFFFDE to 126\uFFFDE, S hemisphere onshore", 120.0d, -10.98d, 126.0d, 0.0d);
            list._cs.Add(3990, "Indonesia - 126\uFFFDE to 132\uFFFDE, S hemisphere onshore", 126.0d, -8.41d, 132.0d, 0.0d);
            list._cs.Add(3991, "Indonesia - 132\uFFFDE to 138\uFFFDE, S hemisphere onshore", 132.0d, -8.49d, 138.0d, -0.29d);
            // Start of the India sub-area rows. 4392 and 4395 share the north-east corner 97.42,
            // 29.47, which also matches 3341's east edge of 97.42.
            list._cs.Add(4392, "India - northeast", 89.69d, 21.94d, 97.42d, 29.47d);
            list._cs.Add(4394, "India - Andhra Pradesh and Telangana", 76.75d, 12.61d, 84.81d, 19.92d);
            list._cs.Add(4395, "India - Arunachal Pradesh", 91.55d, 26.65d, 97.42d, 29.47d);
            list._cs.Add(4396, "India - Assam", 89.69d, 24.13d, 96.03d, 27.98d);
            list._cs.Add(4397, "India - Bihar", 83.31d, 24.28d, 88.3d, 27.86d);
            list._cs.Add(4398, "India - Chhattisgarh", 80.23d, 17.78d, 84.39d, 24.11d);
            list._cs.Add(4399, "India - Goa", 73.61d, 14.86d, 74.35d, 15.8d);
            list._cs.Add(4400, "India - Gujarat", 68.13d, 20.05d, 74.48d, 24.71d);
            list._cs.Add(4401, "India - Haryana", 74.46d, 27.65d, 77.6d, 30.94d);
            list._cs.Add(4402, "India - Himachal Pradesh", 75.57d, 30.38d, 79.0d, 33.26d);
            list._cs.Add(4403, "India - Jammu and Kashmir", 73.76d, 32.27d, 79.57d, 35.51d);
            list._cs.Add(4404, "India - Jharkhand", 83.32d, 21.96d, 87.98d, 25.35d);
            list._cs.Add(4405, "India - Karnataka", 74.0d, 11.57d, 78.58d, 18.46d);
            list._cs.Add(4406, "India - Kerala", 74.81d, 8.25d, 77.4d, 12.8d);
            list._cs.Add(4407, "India - Madhya Pradesh", 74.03d, 21.07d, 82.81d, 26.88d);
            list._cs.Add(4408, "India - Maharashtra", 72.6d, 15.6d, 80.9d, 22.04d);
            list._cs.Add(4409, "India - Manipur", 92.97d, 23.84d, 94.76d, 25.7d);
            list._cs.Add(4410, "India - Meghalaya", 89.82d, 25.03d, 92.81d, 26.12d);
            list._cs.Add(4411, "India - Mizoram", 92.25d, 21.94d, 93.45d, 24.53d);
            list._cs.Add(4412, "India - Nagaland", 93.33d, 25.2d, 95.25d, 27.05d);
            list._cs.Add(4413, "India - Odisha", 81.38d, 17.8d, 87.5d, 22.57d);
            list._cs.Add(4414, "India - Punjab", 73.87d, 29.54d, 76.94d, 32.58d);
            list._cs.Add(4415, "India - Rajasthan", 69.48d, 23.06d, 78.27d, 30.2d);
            list._cs.Add(4416, "India - Sikkim", 88.01d, 27.08d, 88.92d, 28.14d);
            // Tamil Nadu's south edge 8.02 equals the south edge of 3341 (India mainland), and
            // Gujarat above supplies its west edge 68.13.
            list._cs.Add(4417, "India - Tamil Nadu", 76.22d, 8.02d, 80.4d, 13.59d);
            list._cs.Add(4418, "India - Tripura", 91.15d, 22.94d, 92.34d, 24.54d);
            list._cs.Add(4419, "India - Uttar Pradesh", 77.08d, 23.87d, 84.64d, 30.42d);
            list._cs.Add(4420, "India - Uttarakhand", 77.56d, 28.71d, 81.02d, 31.48d);
            list._cs.Add(4421, "India - West Bengal", 85.82d, 21.49d, 89.88d, 27.23d);
            list._cs.Add(4422, "India - Delhi", 76.83d, 28.4d, 77.34d, 28.89d);
            list._cs.Add(4423, "India - Andaman and Nicobar Islands", 92.15d, 6.7d, 94.33d, 13.73d);
            list._cs.Add(4424, "India - Lakshadweep", 72.04d, 8.21d, 73.76d, 11.76d);
            // Country-wide rows begin here with codes 1123 to 1129, right after 4424. Codes in
            // these methods are not in ascending order, and no code repeats across the two
            // methods.
            list._cs.Add(1123, "Iran", 44.03d, 23.34d, 63.34d, 39.78d);
            list._cs.Add(1124, "Iraq", 38.79d, 29.06d, 48.75d, 37.39d);
            list._cs.Add(1125, "Ireland", -16.1d, 48.18d, -5.24d, 56.57d);
            list._cs.Add(1126, "Israel", 32.99d, 29.45d, 35.69d, 33.53d);
            list._cs.Add(1127, "Italy", 5.93d, 34.76d, 18.99d, 47.1d);
            list._cs.Add(1128, "Jamaica", -80.6d, 14.08d, -74.51d, 19.36d);
            // Japan's whole extent, 122.38 to 157.65 by 17.09 to 46.05. Every Japan zone and tile
            // row in the other method lies inside this box.
            list._cs.Add(1129, "Japan", 122.38d, 17.09d, 157.65d, 46.05d);
            // From here the rows are sub-areas of the countries above, mixed across countries and
            // roughly in ascending code order up to 2806.
            list._cs.Add(1300, "Iran - FD58", 47.13d, 26.21d, 53.61d, 33.22d);
            list._cs.Add(1316, "Indonesia - Sulawesi SW", 118.71d, -6.54d, 120.78d, -1.88d);
            list._cs.Add(1328, "Indonesia - Kalimantan - Mahakam delta", 116.72d, -1.24d, 117.99d, 0.0d);
            list._cs.Add(1338, "Iran - Taheri refinery", 52.5d, 27.39d, 52.71d, 27.61d);
            list._cs.Add(1355, "Indonesia - Sumatra", 95.16d, -5.99d, 106.13d, 5.97d);
            list._cs.Add(1359, "Indonesia - Kalimantan SE", 114.55d, -4.24d, 117.99d, 0.0d);
            list._cs.Add(1360, "Indonesia - Kalimantan E", 114.55d, -4.24d, 119.06d, 4.29d);
            // Four Iran bands split at 48, 54 and 60. Each band's shared edge is the same number
            // on both sides (48.0, 54.0, 60.0), so neighbouring boxes touch without a gap or
            // overlap.
            list._cs.Add(1464, "Iran - west of 48\uFFFDE", 44.03d, 30.99d, 48.0d, 39.78d);
            list._cs.Add(1465, "Iran - 48\uFFFDE to 54\uFFFDE", 48.0d, 25.47d, 54.0d, 39.71d);
            list._cs.Add(1466, "Iran - 54\uFFFDE to 60\uFFFDE", 54.0d, 25.32d, 60.0d, 38.29d);
            list._cs.Add(1467, "Iran - east of 60\uFFFDE onshore", 60.0d, 25.02d, 63.34d, 37.06d);
            list._cs.Add(1647, "Indonesia - west of 96\uFFFDE, N hemisphere", 92.01d, 0.0d, 96.0d, 7.79d);
            // The returned record gets MarkDeprecated(true) chained straight onto Add. All four
            // bounding values of this row are 0.0, unlike every other row.
            list._cs.Add(1648, "Indonesia - west of 96\uFFFDE, S hemisphere", 0.0d, 0.0d, 0.0d, 0.0d).MarkDeprecated(true);
            // 1718 ends at 12.0 and 1719 starts at 12.0. Their outer edges 5.94 and 18.99 come
            // close to or match Italy's 1127 box of 5.93 to 18.99.
            list._cs.Add(1718, "Italy - west of 12\uFFFDE", 5.94d, 36.53d, 12.0d, 47.04d);
            list._cs.Add(1719, "Italy - east of 12\uFFFDE", 12.0d, 34.76d, 18.99d, 47.1d);
            list._cs.Add(2339, "Italy - Sardinia onshore", 8.08d, 38.82d, 9.89d, 41.31d);
            list._cs.Add(2340, "Italy - Sicily onshore", 12.36d, 36.59d, 15.71d, 38.35d);
            list._cs.Add(2354, "Indonesia - Kalimantan", 108.79d, -4.24d, 119.06d, 4.37d);
            list._cs.Add(2362, "Iran - Kangan district", 51.8d, 27.3d, 53.01d, 28.2d);
            list._cs.Add(2372, "Italy - mainland", 6.62d, 37.86d, 18.58d, 47.1d);
            // A pair of small tiles that meet at 131.0, with 1-wide column boundaries and 31.33 to
            // 32.0 row limits shared by both.
            list._cs.Add(2524, "Japan - 31\uFFFD20'N to 32\uFFFDN; 130\uFFFDE to 131\uFFFDE", 130.1d, 31.33d, 131.0d, 32.0d);
            list._cs.Add(2525, "Japan - 31\uFFFD20'N to 32\uFFFDN; 131\uFFFDE to 132\uFFFDE", 131.0d, 31.33d, 131.55d, 32.0d);
            list._cs.Add(2589, "Indonesia - West Papua - Tangguh", 131.89d, -2.94d, 133.82d, -1.97d);
            list._cs.Add(2770, "Indonesia - northeast Kalimantan", 116.96d, -0.07d, 119.06d, 4.29d);
            list._cs.Add(2781, "Iran - Kharg Island", 50.22d, 29.16d, 50.42d, 29.39d);
            list._cs.Add(2782, "Iran - Lavan Island and Balal field", 52.49d, 26.21d, 53.43d, 26.87d);
            list._cs.Add(2783, "Iran - South Pars blocks 2 and 3", 52.07d, 26.58d, 52.28d, 26.71d);
            list._cs.Add(2803, "Isle of Man - onshore", -4.87d, 54.02d, -4.27d, 54.44d);
            // Second and last deprecated row in this method, again flagged by chaining
            // MarkDeprecated(true) on Add's result. Unlike 1648, it keeps real non-zero bounds.
            list._cs.Add(2806, "Iran - northern Gulf coast", 47.75d, 29.0d, 50.83d, 31.67d).MarkDeprecated(true);
        }

        /// <summary>
        /// Adds the second batch of area rows through the same ref builder, again only by calling
        /// list._cs.Add. Besides Jan Mayen and Japan, it holds Italy offshore and regional rows,
        /// Iran, Iraq, Ireland, Jamaica and Indonesia rows.
        /// </summary>
        internal static void AddAreasJanMayenToJapan(ref DRAROVEL_CSAreaList.TAreaBuilder list)
        {
            list._cs.Add(2869, "Jan Mayen - onshore", -9.17d, 70.75d, -7.87d, 71.24d);
            // Start of Italy offshore rows. These boxes overlap one another: 2882 reaches south to
            // 43.62 while 2883 reaches north to 44.04.
            list._cs.Add(2882, "Italy - Adriatic - North Ancona", 12.22d, 43.62d, 13.96d, 45.73d);
            list._cs.Add(2883, "Italy - Adriatic - South Ancona / North Gargano", 13.61d, 41.95d, 16.14d, 44.04d);
            list._cs.Add(2884, "Italy - Adriatic - South Gargano", 15.95d, 40.72d, 18.63d, 42.28d);
            list._cs.Add(2885, "Italy - Otranto channel", 17.95d, 39.77d, 18.99d, 41.03d);
            list._cs.Add(2886, "Italy - north Ionian Sea", 16.55d, 37.67d, 18.93d, 40.47d);
            // 2887 starts at 13.0 while 2888 ends at 13.01, so the two boxes share a strip 0.01
            // wide.
            list._cs.Add(2887, "Italy - Sicily Strait east of 13\uFFFDE", 13.0d, 35.22d, 15.16d, 37.48d);
            list._cs.Add(2888, "Italy - Sicily Strait west of 13\uFFFDE", 10.68d, 35.28d, 13.01d, 38.45d);
            // Start of five onshore Japan bands. Each lies inside the matching full band added
            // further down (3959 to 3963); for example, 2952's 24.4 to 34.9 fits inside 3960's
            // 21.12 to 38.63.
            list._cs.Add(2951, "Japan - 120\uFFFDE to 126\uFFFDE onshore", 123.62d, 23.98d, 125.51d, 24.94d);
            list._cs.Add(2952, "Japan - 126\uFFFDE to 132\uFFFDE onshore", 126.63d, 24.4d, 132.0d, 34.9d);
            list._cs.Add(2953, "Japan - 132\uFFFDE to 138\uFFFDE onshore", 132.0d, 20.37d, 138.0d, 37.58d);
            list._cs.Add(2954, "Japan - 138\uFFFDE to 144\uFFFDE onshore", 138.0d, 24.67d, 144.0d, 45.54d);
            list._cs.Add(2955, "Japan - 144\uFFFDE to 150\uFFFDE onshore", 144.0d, 42.84d, 145.87d, 44.4d);
            list._cs.Add(2961, "Ireland - Corrib and Errigal", -12.5d, 53.75d, -9.49d, 55.76d);
            list._cs.Add(3140, "Iran - South Pars block 11", 52.22d, 26.46d, 52.41d, 26.64d);
            list._cs.Add(3141, "Iran - Tombak LNG plant", 52.09d, 27.63d, 52.26d, 27.81d);
            // This whole-country onshore box is the union of the four Iran bands in the first
            // method. Its west edge 44.03 and north edge 39.78 come from 1464, and its south edge
            // 25.02 and east edge 63.34 come from 1467.
            list._cs.Add(3336, "Iran - onshore", 44.03d, 25.02d, 63.34d, 39.78d);
            list._cs.Add(3342, "Jamaica - onshore", -78.43d, 17.64d, -76.17d, 18.58d);
            list._cs.Add(3343, "Italy - including San Marino and Vatican", 5.93d, 34.76d, 18.99d, 47.1d);
            // Three Iraq bands split at 42 and 48. 3389's box (48.0 to 48.61) is narrower than
            // 3956's (48.0 to 48.75), which covers the same band without the onshore limit.
            list._cs.Add(3387, "Iraq - west of 42\uFFFDE", 38.79d, 31.14d, 42.0d, 36.75d);
            list._cs.Add(3388, "Iraq - 42\uFFFDE to 48\uFFFDE", 42.0d, 29.06d, 48.0d, 37.39d);
            list._cs.Add(3389, "Iraq - east of 48\uFFFDE onshore", 48.0d, 29.87d, 48.61d, 31.0d);
            list._cs.Add(3397, "Iraq - Basra area", 46.46d, 29.87d, 48.61d, 31.09d);
            // The two Jamaica bands overlap by 0.01: 3478 ends at -77.99 and 3479 starts at -78.0,
            // so a point in that strip falls inside both boxes.
            list._cs.Add(3478, "Jamaica - west of 78\uFFFDW", -80.6d, 14.16d, -77.99d, 19.36d);
            list._cs.Add(3479, "Jamaica - east of 78\uFFFDW", -78.0d, 14.08d, -74.51d, 19.2d);
            // 3625's east edge 48.61 matches 3389's, while the country-wide row 1124 reaches
            // 48.75. The onshore box is therefore 0.14 narrower on that side.
            list._cs.Add(3625, "Iraq - onshore", 38.79d, 29.06d, 48.61d, 37.39d);
            list._cs.Add(3666, "Indonesia - Java, Java Sea and western Sumatra", 95.16d, -8.91d, 117.01d, 5.97d);
            // Start of Iraq map tiles. Each covers a band of roughly 1.6 to 1.9 by about 2, and
            // their edges are not shared exactly; for example, 3708 ends at 46.06 while 3710
            // starts at 46.03.
            list._cs.Add(3695, "Iraq - 31.4\uFFFDN to 33\uFFFDN, 43.9\uFFFDE to 46.1\uFFFDE (map 16)", 43.92d, 31.36d, 46.08d, 32.99d);
            list._cs.Add(3701, "Iraq - 34.6\uFFFDN to 36.2\uFFFDN, west of 42.8\uFFFDE (map 5)", 41.09d, 34.55d, 42.82d, 36.22d);
            list._cs.Add(3702, "Iraq - SE", 43.98d, 29.06d, 48.61d, 32.51d);
            list._cs.Add(3704, "Iraq - 31.4\uFFFDN to 33\uFFFDN, east of 46.1\uFFFDE (map 17)", 46.05d, 31.33d, 47.87d, 32.99d);
            list._cs.Add(3706, "Iraq - 29.7 to 31.4\uFFFDN, 42\uFFFDE to 43.9\uFFFDE (map 19)", 42.0d, 29.75d, 43.97d, 31.37d);
            list._cs.Add(3708, "Iraq - 29.7\uFFFDN to 31.4\uFFFDN, 43.9\uFFFDE to 46.1\uFFFDE (map 20)", 43.94d, 29.73d, 46.06d, 31.37d);
            list._cs.Add(3709, "Iraq - 31.4\uFFFDN to 33\uFFFDN, 42\uFFFDE to 43.9\uFFFDE (map 15)", 42.0d, 31.32d, 43.95d, 32.99d);
            list._cs.Add(3710, "Iraq - 29.7\uFFFDN to 31.4\uFFFDN, 46.1\uFFFDE to 48\uFFFDE (map 21)", 46.03d, 29.72d, 48.0d, 31.37d);
            list._cs.Add(3711, "Iraq - south of 29.7\uFFFDN, west of 46.1\uFFFDE (map 24)", 43.99d, 29.09d, 46.04d, 29.75d);
            list._cs.Add(3712, "Iraq - south of 29.7\uFFFDN, east of 46.1\uFFFDE (map 25)", 46.02d, 29.06d, 47.02d, 29.74d);
            list._cs.Add(3714, "Iraq - north of 36.2\uFFFDN, west of 42\uFFFDE (map 1)", 41.27d, 36.19d, 42.0d, 36.75d);
            list._cs.Add(3715, "Iraq - 34.6\uFFFDN to 36.2\uFFFDN, 42.8\uFFFDE to 45\uFFFDE (map 6)", 42.77d, 34.59d, 45.0d, 36.24d);
            list._cs.Add(3717, "Iraq - north of 36.2\uFFFDN, 42\uFFFDE to 43.9\uFFFDE (map 2)", 42.0d, 36.19d, 43.89d, 37.39d);
            list._cs.Add(3718, "Iraq - 34.6\uFFFDN to 36.2\uFFFDN, east of 45\uFFFDE (map 7)", 45.0d, 34.6d, 46.35d, 36.24d);
            list._cs.Add(3719, "Iraq - north of 36.2\uFFFDN, east of 43.9\uFFFDE (map 3)", 43.87d, 36.22d, 45.33d, 37.33d);
            list._cs.Add(3722, "Iraq - 33\uFFFDN to 34.6\uFFFDN, west of 40.1\uFFFDE (map 8)", 38.79d, 32.98d, 40.09d, 33.99d);
            list._cs.Add(3723, "Iraq - 33\uFFFDN to 34.6\uFFFDN, 40.1\uFFFDE to 42\uFFFDE (map 9)", 40.07d, 32.95d, 42.0d, 34.6d);
            list._cs.Add(3724, "Iraq - 33\uFFFDN to 34.6\uFFFDN, 42\uFFFDE to 43.9\uFFFDE (map 10)", 42.0d, 32.95d, 43.93d, 34.61d);
            list._cs.Add(3725, "Iraq - 33\uFFFDN to 34.6\uFFFDN, 43.9\uFFFDE to 46.1\uFFFDE (map 11)", 43.9d, 32.98d, 46.2d, 34.62d);
            list._cs.Add(3728, "Iraq - 31.4\uFFFDN to 33\uFFFDN, 40.1\uFFFDE to 42\uFFFDE (map 14)", 40.05d, 31.32d, 42.0d, 32.99d);
            list._cs.Add(3729, "Iraq - 31.4\uFFFDN to 33\uFFFDN, west of 40.1\uFFFDE (map 13)", 38.92d, 32.0d, 40.08d, 32.99d);
            // 3736 joins 2372's mainland box with Sicily by taking the south edge 36.59 from 2340
            // and keeping 2372's other three edges.
            list._cs.Add(3736, "Italy - mainland and Sicily", 6.62d, 36.59d, 18.58d, 47.1d);
            list._cs.Add(3767, "Ireland - onshore", -10.56d, 51.39d, -5.93d, 55.43d);
            list._cs.Add(3956, "Iraq - east of 48\uFFFDE", 48.0d, 29.6d, 48.75d, 31.0d);
            // Full Japan bands from 122.38 to 147.86, split at 126, 132, 138 and 144, each sharing
            // those edges exactly with its neighbour. Their outer edges match 1129's box except
            // the east, which stops at 147.86.
            list._cs.Add(3959, "Japan - 120\uFFFDE to 126\uFFFDE", 122.38d, 21.1d, 126.0d, 29.71d);
            list._cs.Add(3960, "Japan - 126\uFFFDE to 132\uFFFDE", 126.0d, 21.12d, 132.0d, 38.63d);
            list._cs.Add(3961, "Japan - 132\uFFFDE to 138\uFFFDE", 132.0d, 17.09d, 138.0d, 43.55d);
            list._cs.Add(3962, "Japan - 138\uFFFDE to 144\uFFFDE", 138.0d, 17.63d, 144.0d, 46.05d);
            list._cs.Add(3963, "Japan - 144\uFFFDE to 150\uFFFDE", 144.0d, 23.03d, 147.86d, 45.65d);
            list._cs.Add(3976, "Indonesia - west of 96\uFFFDE onshore", 95.16d, 2.55d, 96.0d, 5.97d);
            list._cs.Add(4005, "Indonesia - Kalimantan W - coastal", 108.79d, 0.06d, 109.78d, 2.13d);
            // Indonesia onshore is the union of the 3-wide bands and 3976. The south edge -10.98
            // comes from 3518, the east edge 141.01 from 3975, and the west edge 95.16 and north
            // edge 5.97 from 3976.
            list._cs.Add(4020, "Indonesia - onshore", 95.16d, -10.98d, 141.01d, 5.97d);
            list._cs.Add(4035, "Italy - Emilia-Romagna", 9.19d, 43.73d, 12.76d, 45.14d);
            // 4186 ends at 18.0 and 4187 starts at 17.99, so the two boxes share a strip 0.01
            // wide.
            list._cs.Add(4186, "Italy - 12\uFFFDE to 18\uFFFDE", 12.0d, 34.79d, 18.0d, 47.1d);
            list._cs.Add(4187, "Italy - east of 18\uFFFDE", 17.99d, 34.76d, 18.99d, 41.64d);
            // Bounds 6.36, 35.26, 18.67, 47.1 sit inside 3343's box of 5.93, 34.76, 18.99, 47.1.
            list._cs.Add(4619, "Italy - 6\uFFFD22'E to 18\uFFFD40'E and north of 35\uFFFD16'N; San Marino, Vatican City State", 6.36d, 35.26d, 18.67d, 47.1d);
            list._cs.Add(4659, "Italy - mainland west of 16\uFFFDE", 6.62d, 39.65d, 16.52d, 47.09d);
            // A single small island box about 0.14 by 0.13, far east of the other Japan tiles but
            // still inside 1129's extent.
            list._cs.Add(1872, "Japan - Minamitori-shima (Marcus Island) - onshore", 153.91d, 24.22d, 154.05d, 24.35d);
            // Start of small Japan tiles, each about 1 wide in the east-west direction and under
            // 0.75 tall. Tiles are clipped to the area they cover, so some edges stop short of the
            // 1-step grid; here the west edge is 141.56, not 141.0.
            list._cs.Add(2425, "Japan - 45\uFFFD20'N to 46\uFFFDN; 141\uFFFDE to 142\uFFFDE", 141.56d, 45.33d, 142.0d, 45.54d);
            list._cs.Add(2426, "Japan - 45\uFFFD20'N to 46\uFFFDN; 142\uFFFDE to 143\uFFFDE", 142.0d, 45.33d, 142.27d, 45.54d);
            list._cs.Add(2427, "Japan - 44\uFFFD40'N to 45\uFFFD20'N; 141\uFFFDE to 142\uFFFDE", 141.5d, 44.66d, 142.0d, 45.34d);
            list._cs.Add(2428, "Japan - 44\uFFFD40'N to 45\uFFFD20'N; 142\uFFFDE to 143\uFFFDE", 142.0d, 44.66d, 142.97d, 45.34d);
            list._cs.Add(2429, "Japan - 44\uFFFDN to 44\uFFFD40'N; 141\uFFFDE to 142\uFFFDE", 141.58d, 43.99d, 142.0d, 44.67d);
            list._cs.Add(2430, "Japan - 44\uFFFDN to 44\uFFFD40'N; 142\uFFFDE to 143\uFFFDE", 142.0d, 43.99d, 143.0d, 44.67d);
            list._cs.Add(2431, "Japan - 44\uFFFDN to 44\uFFFD40'N; 143\uFFFDE to 144\uFFFDE", 143.0d, 43.99d, 144.0d, 44.65d);
            list._cs.Add(2432, "Japan - 44\uFFFDN to 44\uFFFD40'N; 144\uFFFDE to 145\uFFFDE", 144.0d, 43.99d, 145.0d, 44.19d);
            list._cs.Add(2433, "Japan - 43\uFFFD20'N to 44\uFFFDN; 141\uFFFDE to 142\uFFFDE", 141.26d, 43.33d, 142.0d, 44.0d);
            list._cs.Add(2434, "Japan - 43\uFFFD20'N to 44\uFFFDN; 142\uFFFDE to 143\uFFFDE", 142.0d, 43.33d, 143.0d, 44.0d);
            list._cs.Add(2435, "Japan - 43\uFFFD20'N to 44\uFFFDN; 143\uFFFDE to 144\uFFFDE", 143.0d, 43.33d, 144.0d, 44.0d);
            list._cs.Add(2436, "Japan - 43\uFFFD20'N to 44\uFFFDN; 144\uFFFDE to 145\uFFFDE", 144.0d, 43.33d, 145.0d, 44.0d);
            list._cs.Add(2438, "Japan - 42\uFFFD40'N to 43\uFFFD25'N; 140\uFFFDE to 141\uFFFDE", 140.0d, 42.66d, 141.0d, 43.42d);
            list._cs.Add(2439, "Japan - 42\uFFFD40'N to 43\uFFFD20'N; 141\uFFFDE to 142\uFFFDE", 141.0d, 42.66d, 142.0d, 43.34d);
            list._cs.Add(2440, "Japan - 42\uFFFD40'N to 43\uFFFD20'N; 142\uFFFDE to 143\uFFFDE", 142.0d, 42.66d, 143.0d, 43.34d);
            list._cs.Add(2441, "Japan - 42\uFFFD40'N to 43\uFFFD20'N; 143\uFFFDE to 144\uFFFDE", 143.0d, 42.66d, 144.0d, 43.34d);
            // 2442's south edge is 42.84 while its row neighbours use 42.66. 2443 is further
            // clipped on two sides, to 42.93 and 145.87.
            list._cs.Add(2442, "Japan - 42\uFFFD40'N to 43\uFFFD20'N; 144\uFFFDE to 145\uFFFDE", 144.0d, 42.84d, 145.0d, 43.34d);
            list._cs.Add(2443, "Japan - 42\uFFFD40'N to 43\uFFFD20'N; 145\uFFFDE to 146\uFFFDE", 145.0d, 42.93d, 145.87d, 43.34d);
            list._cs.Add(2444, "Japan - north of 42\uFFFDN; west of 140\uFFFDE", 139.7d, 42.05d, 140.0d, 42.73d);
            list._cs.Add(2445, "Japan - 42\uFFFDN to 42\uFFFD40'N; 140\uFFFDE to 141\uFFFDE", 140.0d, 41.99d, 141.0d, 42.67d);
            list._cs.Add(2446, "Japan - 42\uFFFDN to 42\uFFFD40'N; 141\uFFFDE to 142\uFFFDE", 141.0d, 42.24d, 142.0d, 42.67d);
            list._cs.Add(2447, "Japan - 42\uFFFDN to 42\uFFFD40'N; 142\uFFFDE to 143\uFFFDE", 142.0d, 42.02d, 143.0d, 42.67d);
            list._cs.Add(2449, "Japan - 41\uFFFD20'N to 42\uFFFDN; west of 141\uFFFDE", 139.91d, 41.33d, 141.0d, 42.0d);
            list._cs.Add(2450, "Japan - 41\uFFFD20'N to 42\uFFFDN; 141\uFFFDE to 142\uFFFDE", 141.0d, 41.33d, 141.53d, 41.96d);
            list._cs.Add(2451, "Japan - 40\uFFFD40'N to 41\uFFFD20'N; 140\uFFFDE to 141\uFFFDE", 140.0d, 40.66d, 141.0d, 41.34d);
            list._cs.Add(2452, "Japan - 40\uFFFD40'N to 41\uFFFD20'N; 141\uFFFDE to 142\uFFFDE", 141.0d, 40.66d, 141.53d, 41.34d);
            // 2453's north edge 40.8 is higher than the 40.67 used by 2454 and 2455 in the same
            // row.
            list._cs.Add(2453, "Japan - 40\uFFFDN to 40\uFFFD48'N; 139\uFFFDE to 140\uFFFDE", 139.63d, 39.99d, 140.0d, 40.8d);
            list._cs.Add(2454, "Japan - 40\uFFFDN to 40\uFFFD40'N; 140\uFFFDE to 141\uFFFDE", 140.0d, 39.99d, 141.0d, 40.67d);
            list._cs.Add(2455, "Japan - 40\uFFFDN to 40\uFFFD40'N; 141\uFFFDE to 142\uFFFDE", 141.0d, 39.99d, 142.0d, 40.67d);
            list._cs.Add(2456, "Japan - 39\uFFFD20'N to 40\uFFFDN; 139\uFFFDE to 140\uFFFDE", 139.63d, 39.33d, 140.0d, 40.0d);
            list._cs.Add(2457, "Japan - 39\uFFFD20'N to 40\uFFFDN; 140\uFFFDE to 141\uFFFDE", 140.0d, 39.33d, 141.0d, 40.0d);
            list._cs.Add(2458, "Japan - 39\uFFFD20'N to 40\uFFFDN; east of 141\uFFFDE", 141.0d, 39.33d, 142.14d, 40.0d);
            list._cs.Add(2459, "Japan - 38\uFFFD40'N to 39\uFFFD20'N; 139\uFFFDE to 140\uFFFDE", 139.55d, 38.66d, 140.0d, 39.34d);
            list._cs.Add(2460, "Japan - 38\uFFFD40'N to 39\uFFFD20'N; 140\uFFFDE to 141\uFFFDE", 140.0d, 38.66d, 141.0d, 39.34d);
            // Last row added. The ref builder has no further use in this method, so rows added
            // after this come only from other callers.
            list._cs.Add(2461, "Japan - 38\uFFFD40'N to 39\uFFFD20'N; 141\uFFFDE to 142\uFFFDE", 141.0d, 38.66d, 141.99d, 39.34d);
        }
    }
}
