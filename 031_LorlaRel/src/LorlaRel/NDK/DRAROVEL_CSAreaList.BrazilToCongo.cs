/*
 * Fills the area list with 200 fixed entries through two internal static methods, each making 100
 * Add calls on the _cs member of a context the caller passes by reference. Every call gives a
 * whole-number code, a readable name and four decimal bounds. In every entry the first bound is
 * below the third and the second is below the fourth, and all values stay within longitude and
 * latitude ranges. Fifteen entries are flagged by chaining MarkDeprecated(true) onto the value Add
 * returns. The two methods share nothing but that context, and neither reads back what the other
 * adds.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   List of Areas defined in LorlaRel Neutron Coordinate System.
    /// </summary>
    public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
    {
        /// <summary>
        /// Makes the first 100 of the calls. The context is only used to reach its _cs member, and
        /// every call here goes to that member, so the method returns nothing and leaves its work
        /// on the caller's context.
        /// </summary>
        internal static void fNDK(
           ref DRAROVEL_CSAreaList.AreaSliceContext areas
       )
        {
            // The bounds run west, south, east, north. Here 118.25 to 118.97 bracket the place in
            // east longitude, and -20.79 to -20.1 are negative because they lie south of the
            // equator.
            areas._cs.Add(4466, "Australia - Western Australia - Port Hedland", 118.25, -20.79, 118.97, -20.1);
            // One box covers both island groups, from 96.76 to 153.69 and from -43.7 to -9.86. The
            // separate Cocos entry in the second method (96.76 to 96.99, -12.27 to -11.76) lies
            // wholly inside it, so boxes in this list can nest and overlap.
            areas._cs.Add(4493, "Australia Christmas and Cocos - onshore", 96.76, -43.7, 153.69, -9.86);
            // The d suffix writes whole-degree values such as -54d as double literals, so they sit
            // alongside the decimal bounds in the same call.
            areas._cs.Add(4576, "Brazil - 54�W to 48�W and 15�S to 27�30'S", -54d, -27.5, -47.99, -14.99);
            areas._cs.Add(4585, "Austria - Vienna", 16.18, 48.12, 16.59, 48.34);
            areas._cs.Add(1054, "British Indian Ocean Territory", 67.88, -10.8, 75.86, -2.28);
            areas._cs.Add(1055, "Brunei", 112.37, 4.01, 115.37, 6.31);
            areas._cs.Add(1056, "Bulgaria", 22.36, 41.24, 31.35, 44.23);
            areas._cs.Add(1057, "Burkina Faso", -5.53, 9.39, 2.4, 15.09);
            areas._cs.Add(1058, "Burundi", 28.98, -4.45, 30.86, -2.3);
            areas._cs.Add(1059, "Cambodia", 101.33, 8.78, 107.64, 14.73);
            areas._cs.Add(1060, "Cameroon", 8.32, 1.65, 16.21, 13.09);
            // Canada's national box runs from -141.01 to -40.73 and from 38.21 to 86.46. Several
            // Canada strip entries reuse -141.01 as their west bound rather than a round value,
            // which keeps them at this box's western edge.
            areas._cs.Add(1061, "Canada", -141.01, 38.21, -40.73, 86.46);
            // Codes are not added in order. 1274 follows 1061, and the next call returns to Canada
            // with 1283, so codes and names are interleaved rather than sorted.
            areas._cs.Add(1274, "Brazil - Aratu", -53.38, -35.71, -26d, 4.26);
            areas._cs.Add(1283, "Canada - Maritime Provinces", -69.05, 43.41, -59.73, 48.07);
            areas._cs.Add(1289, "Canada - CGVD28", -141.01, 41.67, -59.73, 69.8);
            areas._cs.Add(1293, "Brazil - Corrego Alegre 1970-1972", -58.16, -33.78, -34.74, -2.68);
            // MarkDeprecated(true) is chained on the value Add returns, so a flagged entry is
            // still added with its code, name and bounds. Eleven of the 100 calls in this method
            // carry the flag.
            areas._cs.Add(1336, "Canada - CSRS98", -120d, 44.61, -57.1, 62.56).MarkDeprecated(true);
            areas._cs.Add(1447, "Canada - New Brunswick", -69.05, 44.56, -63.7, 48.07);
            // This deprecated strip spans -72 to -66 and stops at 61.5. Entry 3524 further down
            // covers the same -72 to -66 up to 84 without the flag, so both stay in the list side
            // by side. 1506 and 3526 form the same kind of pair.
            areas._cs.Add(1448, "Canada - 72�W to 66�W, south of 62�N", -72d, 44.6, -66d, 61.5).MarkDeprecated(true);
            areas._cs.Add(1449, "Canada - 66�W to 60�W, south of 60�N", -66d, 43.2, -60d, 60d).MarkDeprecated(true);
            areas._cs.Add(1506, "Canada - 108�W to 102�W, south of 60�N", -108d, 49d, -102d, 60d).MarkDeprecated(true);
            areas._cs.Add(1507, "Canada - 114�W to 108�W, south of 60�N", -114d, 49d, -108d, 60d).MarkDeprecated(true);
            areas._cs.Add(1508, "Canada - 120�W to 114�W, south of 60�N", -120d, 49d, -114d, 60d).MarkDeprecated(true);
            areas._cs.Add(1531, "Canada - Maritime Provinces - west of 66�W", -69d, 43.64, -66d, 48.07);
            areas._cs.Add(1532, "Canada - Maritime Provinces - east of 66�W", -66d, 43.41, -59.73, 47.98);
            // Two small deprecated boxes meet at -42. This one ends at -42d and the next starts
            // there, so neighbouring entries can share an edge value exactly.
            areas._cs.Add(1621, "Brazil - Corrego Alegre - west of 42�W", -45d, -3.9, -42d, -1.5).MarkDeprecated(true);
            areas._cs.Add(1622, "Brazil - Corrego Alegre - east of 42�W", -42d, -4d, -40d, -2.7).MarkDeprecated(true);
            areas._cs.Add(2151, "Canada - 60�W to 54�W", -60d, 38.56, -54d, 84d);
            areas._cs.Add(2152, "Canada - 54�W to 48�W", -54d, 39.5, -48d, 57.65);
            areas._cs.Add(2153, "Canada - 48�W to 42�W", -48d, 39.85, -42d, 54.47);
            // This box is exactly the smallest box around three separate entries. Its west bound
            // -48.8 and south bound -28.41 come from Santos, and its east bound -35.18 and north
            // bound -17.59 come from Espirito Santo and Mucuri.
            areas._cs.Add(2307, "Brazil - Campos; Espirito Santo and Santos basins", -48.8, -28.41, -35.18, -17.59);
            areas._cs.Add(2308, "Brazil - Tucano basin north", -39.04, -9.8, -37.09, -8.39);
            areas._cs.Add(2309, "Brazil - Tucano basin central", -39.14, -10.61, -37.99, -9.79);
            areas._cs.Add(2310, "Brazil - Tucano basin south", -39.07, -12.27, -37.98, -10.6);
            areas._cs.Add(2348, "Brunei - offshore", 112.5, 4.58, 115.24, 6.37).MarkDeprecated(true);
            areas._cs.Add(2349, "Brunei - onshore", 114.09, 4.01, 115.37, 5.11);
            areas._cs.Add(2376, "Canada - Alberta", -120d, 48.99, -109.98, 60d);
            areas._cs.Add(2384, "Canada - Alberta and British Columbia", -139.04, 48.25, -109.98, 60.01);
            areas._cs.Add(2415, "Canada - Manitoba and Ontario", -102d, 41.67, -74.35, 60.01);
            areas._cs.Add(2416, "Canada - eastern provinces", -79.85, 43.41, -52.54, 62.62);
            areas._cs.Add(2555, "Cameroon - coastal area", 8.45, 2.16, 10.4, 4.99);
            areas._cs.Add(2590, "Cameroon - Garoua area", 12.9, 8.92, 14.19, 9.87);
            areas._cs.Add(2591, "Cameroon - N'Djamena area", 14.17, 11.7, 15.09, 12.77);
            areas._cs.Add(2831, "Canada - Atlantic offshore", -67.75, 40d, -44d, 64.21);
            areas._cs.Add(2832, "Canada - British Columbia", -139.04, 48.25, -114.08, 60.01);
            areas._cs.Add(2962, "Brazil - Santos", -48.8, -28.41, -40.2, -22.66);
            areas._cs.Add(2963, "Brazil - Campos", -42.04, -25.91, -37.11, -20.45);
            areas._cs.Add(2964, "Brazil - Espirito Santo and Mucuri", -40.37, -22.04, -35.18, -17.59);
            areas._cs.Add(2965, "Brazil - Pelotas", -53.38, -35.71, -44.71, -28.11);
            areas._cs.Add(2966, "Brazil - offshore 18�S to 34�S", -53.38, -34d, -35.19, -18d);
            areas._cs.Add(3178, "Brazil - east of 36�W onshore", -36d, -10.1, -34.74, -4.99);
            areas._cs.Add(3189, "British Indian Ocean Territory - Diego Garcia", 72.3, -7.49, 72.55, -7.18);
            // Brazil's onshore box starts at -74.01 in the west. The west-of-72 entry near the end
            // of this method (-74.01 to -71.99, -10.01 to -4.59) sits inside it and shares that
            // west bound.
            areas._cs.Add(3223, "Brazil - onshore", -74.01, -33.78, -34.74, 5.28);
            areas._cs.Add(3224, "Bulgaria - onshore", 22.36, 41.24, 28.68, 44.23);
            areas._cs.Add(3225, "Cambodia - onshore", 102.34, 10.39, 107.64, 14.73);
            areas._cs.Add(3226, "Cameroon - onshore", 8.45, 1.65, 16.21, 13.09);
            areas._cs.Add(3355, "Brazil - west of 54�W and south of 18�S", -58.16, -31.91, -54d, -17.99);
            // The strip's name starts its span at 144, but the west bound is -141.01, the same as
            // Canada's national box.
            areas._cs.Add(3409, "Canada - 144�W to 138�W", -141.01, 52.05, -138d, 72.53);
            areas._cs.Add(3410, "Canada - 138�W to 132�W", -138d, 48.06, -132d, 79.42);
            areas._cs.Add(3411, "Canada - 132�W to 126�W", -132d, 46.52, -126d, 80.93);
            areas._cs.Add(3412, "Canada - 126�W to 120�W", -126d, 48.13, -120d, 81.8);
            areas._cs.Add(3413, "Canada - 102�W to 96�W", -102d, 48.99, -96d, 84d);
            areas._cs.Add(3414, "Canada - 96�W to 90�W", -96d, 48.03, -90d, 84d);
            areas._cs.Add(3415, "Canada - 90�W to 84�W", -90d, 46.11, -84d, 84d);
            areas._cs.Add(3416, "Canada - 84�W to 78�W", -84d, 41.67, -78d, 84d);
            areas._cs.Add(3417, "Canada - 78�W to 72�W", -78d, 43.63, -72d, 84d);
            areas._cs.Add(3524, "Canada - 72�W to 66�W", -72d, 40.8, -66d, 84d);
            areas._cs.Add(3525, "Canada - 66�W to 60�W", -66d, 40.04, -60d, 84d);
            areas._cs.Add(3526, "Canada - 108�W to 102�W", -108d, 48.99, -102d, 84d);
            areas._cs.Add(3527, "Canada - 114�W to 108�W", -114d, 48.99, -108d, 84d);
            areas._cs.Add(3528, "Canada - 120�W to 114�W", -120d, 48.99, -114d, 83.5);
            // The four Alberta strips meet at -118.5, -115.5 and -112.5. Together they cover the
            // Alberta box's full span from -120 to -109.98.
            areas._cs.Add(3540, "Canada - Alberta - west of 118.5�W", -120d, 52.88, -118.5, 60d);
            areas._cs.Add(3541, "Canada - Alberta - 118.5�W to 115.5�W", -118.5, 50.77, -115.5, 60d);
            areas._cs.Add(3542, "Canada - Alberta - 115.5�W to 112.5�W", -115.5, 48.99, -112.5, 60d);
            areas._cs.Add(3543, "Canada - Alberta - east of 112.5�W", -112.5, 48.99, -109.98, 60d);
            areas._cs.Add(3619, "Brazil - Distrito Federal", -48.1, -15.94, -47.1, -15.37);
            areas._cs.Add(3692, "Brazil - Reconcavo and Jacuipe", -39.09, -13.57, -35.31, -11.18);
            // This entry matches the smallest box around the three Tucano entries above. It takes
            // -39.14 from central, -12.27 from south, and -37.09 and -8.39 from north.
            areas._cs.Add(3693, "Brazil - Tucano and Jatoba", -39.14, -12.27, -37.09, -8.39);
            areas._cs.Add(3696, "Brazil - Sergipe and Alagoas", -37.34, -13.58, -32.01, -8.73);
            areas._cs.Add(3697, "Brazil - Paraiba-Pernambuco", -35.1, -10.17, -29.13, -4.6);
            // The box runs from -6.5 to 4.26, so it crosses the equator: its south bound is
            // negative and its north bound positive.
            areas._cs.Add(3698, "Brazil - Potiguar, Ceara and Barreirinhas", -44.79, -6.5, -26d, 4.26);
            areas._cs.Add(3699, "Brazil - Cumuruxatiba, Jequitinhonha and Camamu-Almada", -39.22, -17.7, -34.6, -13.01);
            // This is the smallest box around the Santos and Pelotas entries. It takes -53.38 and
            // -35.71 from Pelotas, and -40.2 and -22.66 from Santos.
            areas._cs.Add(3700, "Brazil - Santos and Pelotas", -53.38, -35.71, -40.2, -22.66);
            areas._cs.Add(3842, "Brazil - east of 30�W", -30d, -23.86, -25.28, 4.26);
            areas._cs.Add(3845, "Brazil - SAD69", -60.57, -35.71, -29.03, 7.04).MarkDeprecated(true);
            areas._cs.Add(3865, "Canada - Labrador - 66�W to 63�W", -66d, 51.58, -63d, 60.52);
            areas._cs.Add(3874, "Brazil - Corrego Alegre 1961", -58.16, -27.5, -38.82, -14.99);
            areas._cs.Add(3875, "Canada - Labrador - 63�W to 60�W", -63d, 52d, -60d, 58.92);
            areas._cs.Add(3880, "Canada - Labrador - west of 66�W", -67.81, 52.05, -66d, 55.34);
            areas._cs.Add(3884, "Brazil - SAD69 onshore south of 4�30'S", -60.57, -33.78, -34.74, -4.5).MarkDeprecated(true);
            areas._cs.Add(3887, "Brazil - onshore south of 14�S and east of 53�W", -60.58, -33.78, -34.74, 4.43);
            areas._cs.Add(3891, "Canada - 60�W to 54�W and NAD27", -60d, 40.57, -54d, 68.93);
            areas._cs.Add(3896, "Brazil - equatorial margin", -51.64, -5.74, -32.43, 7.04);
            areas._cs.Add(4023, "Brazil - west of 72�W", -74.01, -10.01, -71.99, -4.59);
            // The Bulgaria strips are split at 24 and 30. The middle strip's east bound of 30.01
            // overlaps this strip's west bound of 30 by 0.01.
            areas._cs.Add(4426, "Bulgaria - east of 30�E", 30d, 42.56, 31.35, 43.67);
            areas._cs.Add(4427, "Bulgaria - 24�E to 30�E", 24d, 41.24, 30.01, 44.15);
            areas._cs.Add(4428, "Bulgaria - west of 24�E", 22.36, 41.32, 24d, 44.23);
            areas._cs.Add(4517, "Canada - NAD27", -141.01, 40d, -44d, 83.17);
            areas._cs.Add(4533, "Canada - British Columbia - CRD", -124.52, 48.25, -123d, 49.06);
            // This is the last call of the first batch. The second method continues with further
            // British Columbia, Brazil and Canada entries before moving on to other countries.
            areas._cs.Add(4534, "Canada - British Columbia - north Vancouver Is", -128.5, 48.48, -123.49, 50.93);
        }
        /// <summary>
        /// Makes the other 100 calls on the same _cs in the same shape. Four of them carry the
        /// deprecated flag. This batch finishes the Canada and Brazil entries, then adds Caribbean,
        /// Central America, Chile, China, Channel Islands, Cocos, Colombia, Comoros and Congo
        /// entries.
        /// </summary>
        internal static void UNDg(
            ref DRAROVEL_CSAreaList.AreaSliceContext areas
        )
        {
            // This box shares its west bound of -139.04 and east bound of -114.08 with the British
            // Columbia entry 2832, but its south bound is 48.99 instead of 48.25.
            areas._cs.Add(4535, "Canada - British Columbia - mainland", -139.04, 48.99, -114.08, 60.01);
            areas._cs.Add(4574, "Brazil - west of 54�W and between 18�S and 27�30'S", -58.16, -27.5, -54d, -17.99);
            areas._cs.Add(4617, "Canada - east of 42�W", -42d, 45.53, -40.73, 49.53);
            areas._cs.Add(4618, "Canada - 41�N to 85�N, west of 50�W", -141.01, 41d, -50d, 85d);
            areas._cs.Add(1062, "Cape Verde", -28.85, 11.47, -19.53, 20.54);
            areas._cs.Add(1063, "Cayman Islands", -83.6, 17.58, -78.72, 20.68);
            areas._cs.Add(1064, "Central African Republic", 14.41, 2.22, 27.46, 11.01);
            areas._cs.Add(1065, "Chad", 13.46, 7.45, 24.01, 23.46);
            // Chile's box reaches west to -113.21. That takes in the Easter Island entry further
            // down, which spans -109.51 to -109.16 and -27.25 to -27.01.
            areas._cs.Add(1066, "Chile", -113.21, -59.87, -65.72, -17.5);
            areas._cs.Add(1067, "China", 73.62, 16.7, 134.77, 53.56);
            areas._cs.Add(1335, "Caribbean - Puerto Rico and Virgin Islands - onshore", -67.97, 17.62, -64.25, 18.78);
            areas._cs.Add(1367, "Canada - Ontario", -95.16, 41.67, -74.35, 56.9);
            areas._cs.Add(1368, "Canada - Quebec", -79.85, 44.99, -57.1, 62.62);
            // The Quebec strips step by three degrees from -57 westward to -78, with the last
            // strip ending at -79.85. The two easternmost strips are flagged deprecated.
            areas._cs.Add(1420, "Canada - Quebec - east of 57�W", -57d, 46.6, -54d, 53.76).MarkDeprecated(true);
            areas._cs.Add(1421, "Canada - Quebec - 60�W to 57�W", -60d, 50.1, -57.1, 52d).MarkDeprecated(true);
            areas._cs.Add(1422, "Canada - Quebec - 63�W to 60�W", -63d, 47.16, -60d, 52.01);
            areas._cs.Add(1423, "Canada - Quebec - 66�W to 63�W", -66d, 47.95, -63d, 60.42);
            areas._cs.Add(1424, "Canada - Quebec - 69�W to 66�W", -69d, 47.31, -66d, 59d);
            areas._cs.Add(1425, "Canada - Quebec - 72�W to 69�W", -72d, 45.01, -69d, 61.8);
            areas._cs.Add(1426, "Canada - Quebec - 75�W to 72�W", -75d, 44.99, -72d, 62.53);
            areas._cs.Add(1427, "Canada - Quebec - 78�W to 75�W", -78d, 45.37, -75d, 62.62);
            areas._cs.Add(1428, "Canada - Quebec - west of 78�W", -79.85, 46.23, -78d, 62.45);
            areas._cs.Add(1429, "Canada - Ontario - east of 75�W", -75d, 44.98, -74.35, 45.65);
            areas._cs.Add(1430, "Canada - Ontario - 78�W to 75�W", -78d, 43.63, -75d, 46.25);
            // This MTM zone 10 box runs from -81 to -77.99. The Quebec and Ontario MTM zone 10
            // entry further down uses -81 to -78, so related zones need not share an exact edge.
            areas._cs.Add(1431, "Canada - Ontario - MTM zone 10", -81d, 42.26, -77.99, 47.33);
            areas._cs.Add(1432, "Canada - Ontario - MTM zone 11", -83.6, 41.67, -81d, 46d);
            areas._cs.Add(1433, "Canada - Ontario - MTM zone 12", -82.5, 46d, -79.5, 55.21);
            areas._cs.Add(1434, "Canada - Ontario - MTM zone 13", -85.5, 46d, -82.5, 55.59);
            areas._cs.Add(1435, "Canada - Ontario - 88.5�W to 85.5�W", -88.5, 47.17, -85.5, 56.7);
            areas._cs.Add(1436, "Canada - Ontario - 91.5�W to 88.5�W", -91.5, 47.97, -88.5, 56.9);
            areas._cs.Add(1437, "Canada - Ontario - 94.5�W to 91.5�W", -94.5, 48.06, -91.5, 55.2);
            areas._cs.Add(1438, "Canada - Ontario - west of 94.5�W", -95.16, 48.69, -94.5, 53.24);
            areas._cs.Add(1439, "Canada - Ontario - west of 90�W", -95.16, 48.03, -90d, 56.2);
            areas._cs.Add(1440, "Canada - Ontario - 90�W to 84�W", -90d, 46.11, -84d, 56.9);
            areas._cs.Add(1441, "Canada - Ontario - 84�W to 78�W", -84d, 41.67, -78d, 55.37);
            areas._cs.Add(1442, "Canada - Ontario - east of 78�W", -78d, 43.63, -74.35, 46.25);
            areas._cs.Add(1443, "Canada - Quebec - 78�W to 72�W", -78d, 44.99, -72d, 62.62);
            areas._cs.Add(1444, "Canada - Quebec - 72�W to 66�W", -72d, 45.01, -66d, 61.8);
            areas._cs.Add(1445, "Canada - Quebec - 66�W to 60�W", -66d, 47.16, -60d, 60.42);
            areas._cs.Add(1446, "Canada - Quebec - east of 60�W", -60d, 50.2, -57.1, 52.01);
            areas._cs.Add(1533, "Canada - Prince Edward Island", -64.49, 45.9, -61.9, 47.09);
            areas._cs.Add(1534, "Canada - Nova Scotia - east of 63�W", -63d, 44.64, -59.73, 47.08);
            areas._cs.Add(1535, "Canada - Nova Scotia - west of 63�W", -66.28, 43.41, -63d, 46.02);
            // The name gives the span as 102 to 108, and the first and third numbers are exactly
            // 102d and 108d. This is why the first and third bounds are read as longitudes.
            areas._cs.Add(1592, "China - 102�E to 108�E onshore", 102d, 21.53, 108d, 42.47);
            areas._cs.Add(1593, "China - 108�E to 114�E onshore", 108d, 18.11, 114d, 45.11);
            areas._cs.Add(1594, "China - 114�E to 120�E onshore", 114d, 22.14, 120d, 51.52);
            areas._cs.Add(2226, "Canada - Newfoundland - east of 54.5�W", -54.5, 46.56, -52.54, 49.89);
            areas._cs.Add(2227, "Canada - Newfoundland and Labrador - 57.5�W to 54.5�W", -57.5, 46.81, -54.5, 54.71);
            areas._cs.Add(2251, "Caribbean - Puerto Rico and US Virgin Islands", -68.49, 14.92, -63.88, 21.86);
            areas._cs.Add(2275, "Canada - Newfoundland and Labrador - 60�W to 57.5�W", -59.48, 47.5, -57.5, 50.54);
            areas._cs.Add(2276, "Canada - Quebec and Labrador - 63�W to 60�W", -63d, 47.16, -60d, 58.92);
            areas._cs.Add(2277, "Canada - Quebec and Labrador - 66�W to 63�W", -66d, 47.95, -63d, 60.52);
            areas._cs.Add(2278, "Canada - Quebec and Labrador - 69�W to 66�W", -69d, 47.31, -66d, 59d);
            areas._cs.Add(2279, "Canada - Quebec and Ontario - 75�W to 72�W", -75d, 44.98, -72d, 62.53);
            areas._cs.Add(2280, "Canada - Quebec and Ontario - 78�W to 75�W", -78d, 43.63, -75d, 62.65);
            areas._cs.Add(2281, "Canada - Quebec and Ontario - MTM zone 10", -81d, 42.26, -78d, 62.45);
            areas._cs.Add(2290, "Canada - Quebec, Newfoundland and Labrador - MTM zone 3", -60d, 47.5, -57.1, 55.38);
            areas._cs.Add(2295, "Caribbean - Windward and Leeward Islands", -63.22, 11.94, -59.37, 18.33);
            areas._cs.Add(2313, "Canada - Nova Scotia", -66.28, 43.41, -59.73, 47.08);
            areas._cs.Add(2375, "Canada - Saskatchewan", -110d, 49d, -101.34, 60.01);
            areas._cs.Add(2402, "Chile - onshore north of 21�30'S", -70.49, -21.51, -68.18, -17.5);
            areas._cs.Add(2403, "Chile - onshore 39�S to 43�30'S", -74.48, -43.5, -71.38, -38.99);
            areas._cs.Add(2410, "Canada - NWT; Nunavut; Saskatchewan", -136.46, 49d, -60.72, 83.17);
            areas._cs.Add(2417, "Canada - Yukon", -141.01, 59.99, -123.91, 69.7);
            areas._cs.Add(2418, "Caribbean - central (DMA tfm)", -85.01, 13d, -59.37, 23.25);
            areas._cs.Add(2419, "Central America - Belize to Costa Rica", -92.29, 7.98, -82.53, 18.49);
            // These China strips step by three degrees from 100.5 to 121.5. Some east bounds, such
            // as 106.51 and 109.51, run 0.01 past the next strip's west bound.
            areas._cs.Add(2720, "China - 100.5�E to 103.5�E", 100.5, 21.13, 103.5, 42.69);
            areas._cs.Add(2721, "China - 103.5�E to 106.5�E", 103.5, 22.5, 106.51, 42.21);
            areas._cs.Add(2722, "China - 106.5�E to 109.5�E onshore", 106.5, 18.19, 109.51, 42.47);
            areas._cs.Add(2723, "China - 109.5�E to 112.5�E onshore", 109.5, 18.11, 112.5, 45.11);
            areas._cs.Add(2724, "China - 112.5�E to 115.5�E onshore", 112.5, 21.52, 115.5, 45.45);
            areas._cs.Add(2725, "China - 115.5�E to 118.5�E onshore", 115.5, 22.6, 118.5, 49.88);
            areas._cs.Add(2726, "China - 118.5�E to 121.5�E onshore", 118.5, 24.43, 121.5, 53.33);
            areas._cs.Add(2784, "Canada - south of 60�N", -139.05, 41.68, -52.62, 60d).MarkDeprecated(true);
            areas._cs.Add(2805, "Chile - Tierra del Fuego", -74.83, -55.96, -66.33, -51.99);
            areas._cs.Add(2824, "Caribbean - French Antilles", -63.66, 14.08, -57.52, 18.53);
            areas._cs.Add(2988, "Channel Islands - Jersey, Les Ecrehos and Les Minquiers", -2.72, 48.77, -1.81, 49.44);
            areas._cs.Add(2989, "Channel Islands - Guernsey, Alderney, Sark", -3.73, 49.11, -2.02, 50.16);
            areas._cs.Add(3185, "Cayman Islands - Grand Cayman", -81.46, 19.21, -81.04, 19.41);
            areas._cs.Add(3186, "Cayman Islands - Little Cayman and Cayman Brac", -80.14, 19.63, -79.69, 19.78);
            // Easter Island's small box lies inside Chile's national box added earlier in this
            // method.
            areas._cs.Add(3188, "Chile - Easter Island onshore", -109.51, -27.25, -109.16, -27.01);
            // This Cayman Brac box (-79.92 to -79.69, 19.66 to 19.78) lies inside the Little
            // Cayman and Cayman Brac box. The two share their east and north edges.
            areas._cs.Add(3207, "Cayman Islands - Cayman Brac", -79.92, 19.66, -79.69, 19.78);
            areas._cs.Add(3227, "Chile - onshore north of 45�S", -75.22, -45d, -67d, -17.5);
            areas._cs.Add(3481, "Canada - NWT", -136.46, 59.98, -102d, 78.81);
            // This deprecated Jersey box (-2.3 to -1.98, 48.93 to 49.34) lies inside the Jersey,
            // Les Ecrehos and Les Minquiers box above.
            areas._cs.Add(3532, "Channel Islands - Jersey", -2.3, 48.93, -1.98, 49.34).MarkDeprecated(true);
            // The codes restart low here: 1069 follows 3532, as the names move on to Cocos,
            // Colombia, Comoros and Congo.
            areas._cs.Add(1069, "Cocos (Keeling) Islands - onshore", 96.76, -12.27, 96.99, -11.76);
            areas._cs.Add(1070, "Colombia", -84.77, -4.23, -66.87, 15.51);
            areas._cs.Add(1071, "Comoros", 41.93, -14.43, 45.79, -8.01);
            areas._cs.Add(1072, "Congo", 8.84, -6.91, 18.65, 3.72);
            areas._cs.Add(1118, "China - Hong Kong", 113.76, 22.13, 114.51, 22.58);
            areas._cs.Add(1147, "China - Macao", 113.52, 22.06, 113.68, 22.23);
            // Congo DR spans -13.46 to 5.39 in latitude, so like the Brazil equatorial entries it
            // has a negative south bound and a positive north bound.
            areas._cs.Add(1259, "Congo DR (Zaire)", 11.79, -13.46, 31.31, 5.39);
            // The China six-degree strips begin at 73.62, the west bound of China's national box.
            // The earlier calls for 1592 to 1594 supply the middle strips.
            areas._cs.Add(1587, "China - west of 78�E", 73.62, 35.42, 78.01, 41.07);
            areas._cs.Add(1588, "China - 78�E to 84�E", 77.98, 29.16, 84d, 47.23);
            areas._cs.Add(1589, "China - 84�E to 90�E", 84d, 27.32, 90d, 49.18);
            areas._cs.Add(1590, "China - 90�E to 96�E", 90d, 27.71, 96.01, 47.9);
            areas._cs.Add(1591, "China - 96�E to 102�E", 96d, 21.13, 102.01, 43.18);
            areas._cs.Add(1595, "China - 120�E to 126�E onshore", 120d, 26.34, 126d, 53.56);
            areas._cs.Add(1596, "China - 126�E to 132�E onshore", 126d, 40.89, 132d, 52.79);
            // This is the last call. Its east bound of 134.77 equals the east bound of China's
            // national box, so the strips end at that box's eastern edge.
            areas._cs.Add(1597, "China - east of 132�E", 132d, 45.02, 134.77, 48.4);
        }
    }
}
