/*
 * Fills an area catalogue with fixed entries. Each of the two static methods appends a run of
 * entries to the `_cs` member of an AreaSliceContext passed by reference. Every entry is an
 * integer code, a name and four doubles. Judging by the values, the doubles are the west
 * longitude, south latitude, east longitude and north latitude of a bounding box in degrees. The
 * methods take no other input and hold no state, so the caller chooses the context and when each
 * method runs. No code is added by both methods, and insertion order follows name groups rather
 * than numeric code order.
 */
namespace LorlaRel.NDK;

public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
{

    /// <summary>
    /// Appends zoned, regional and city boxes for Colombia, China, Congo, Comoros, Cocos and
    /// Christmas Island, then whole-country boxes from Cook Islands to Egypt, then two halves of
    /// Cote d'Ivoire. Each line makes exactly one Add call on the caller's `_cs`. Calling the
    /// method twice on the same context therefore submits every code a second time, and how
    /// duplicates are handled is left to `_cs`.
    /// </summary>
    internal static void AddAreasChinaToEgypt( ref AreaSliceContext list )
    {
        // Arguments after the name run west, south, east, north. In this entry the eastern bound
        // -75.58 is the decimal form of 75 degrees 35 minutes West (35/60 = 0.583, rounded).
        // Longitudes west of Greenwich and latitudes south of the equator are negative throughout.
        list._cs.Add( 1598, "Colombia - west of 75�35'W", ( double )( -79.1 ), ( double )( 0.03 ), ( double )( -75.58 ), ( double )( 10.21 ) );
        list._cs.Add( 1599, "Colombia - 75�35'W to 72�35'W", ( double )( -75.59 ), ( double )( -2.51 ), ( double )( -72.58 ), ( double )( 11.82 ) );
        list._cs.Add( 1600, "Colombia - 72�35'W to 69�35'W", ( double )( -72.59 ), ( double )( -4.23 ), ( double )( -69.58 ), ( double )( 12.52 ) );
        list._cs.Add( 1601, "Colombia - east of 69�35'W", ( double )( -69.59 ), ( double )( -2.25 ), ( double )( -66.87 ), ( double )( 6.31 ) );
        // Registered with all four bounds at zero and then flagged through MarkDeprecated(true),
        // called on the value Add returns. That keeps the code present in the list, and the flag
        // is the only thing here that marks it apart from the live entries.
        list._cs.Add( 1602, "Colombia - offshore west of 78�W", ( double )( 0 ), ( double )( 0 ), ( double )( 0 ), ( double )( 0 ) ).MarkDeprecated( true );
        list._cs.Add( 1603, "Colombia - offshore Caribbean west of 72�W", ( double )( -77.37 ), ( double )( 7.9 ), ( double )( -72 ), ( double )( 13.68 ) );
        list._cs.Add( 2315, "Colombia - Cusiana", ( double )( -73 ), ( double )( 4.75 ), ( double )( -72.25 ), ( double )( 5.68 ) );
        list._cs.Add( 2574, "Congo - coastal area and offshore", ( double )( 8.84 ), ( double )( -6.91 ), ( double )( 12.34 ), ( double )( -3.55 ) );
        // The China strips are each 3 degrees of longitude wide on their shared edges, with 76.5,
        // 79.5, 82.5 and so on as the dividers. The westmost strip starts at 73.62 rather than
        // 73.5, because its outer edge is the country's western limit, which also appears as the
        // west bound of 3228.
        list._cs.Add( 2711, "China - west of 76.5�E", ( double )( 73.62 ), ( double )( 35.81 ), ( double )( 76.5 ), ( double )( 40.65 ) );
        list._cs.Add( 2712, "China - 76.5�E to 79.5�E", ( double )( 76.5 ), ( double )( 31.03 ), ( double )( 79.5 ), ( double )( 41.83 ) );
        list._cs.Add( 2713, "China - 79.5�E to 82.5�E", ( double )( 79.5 ), ( double )( 29.95 ), ( double )( 82.51 ), ( double )( 45.88 ) );
        list._cs.Add( 2714, "China - 82.5�E to 85.5�E", ( double )( 82.5 ), ( double )( 28.26 ), ( double )( 85.5 ), ( double )( 47.23 ) );
        list._cs.Add( 2715, "China - 85.5�E to 88.5�E", ( double )( 85.5 ), ( double )( 27.8 ), ( double )( 88.5 ), ( double )( 49.18 ) );
        // Some strips are widened by 0.01 beyond the divider: this one spans 88.49 to 91.51, while
        // 2715 ends at 88.5. A longitude such as 88.495 therefore lies inside both boxes, so a
        // lookup by point cannot assume strips are disjoint.
        list._cs.Add( 2716, "China - 88.5�E to 91.5�E", ( double )( 88.49 ), ( double )( 27.32 ), ( double )( 91.51 ), ( double )( 48.42 ) );
        list._cs.Add( 2717, "China - 91.5�E to 94.5�E", ( double )( 91.5 ), ( double )( 27.71 ), ( double )( 94.5 ), ( double )( 45.13 ) );
        list._cs.Add( 2718, "China - 94.5�E to 97.5�E", ( double )( 94.5 ), ( double )( 28.23 ), ( double )( 97.51 ), ( double )( 44.5 ) );
        list._cs.Add( 2719, "China - 97.5�E to 100.5�E", ( double )( 97.5 ), ( double )( 21.43 ), ( double )( 100.5 ), ( double )( 42.76 ) );
        // These strips carry north bounds that match the whole-country box. 2727 reaches 53.56,
        // the same northern edge as 3228, because its strip contains China's northernmost land.
        list._cs.Add( 2727, "China - 121.5�E to 124.5�E onshore", ( double )( 121.5 ), ( double )( 28.22 ), ( double )( 124.5 ), ( double )( 53.56 ) );
        list._cs.Add( 2728, "China - 124.5�E to 127.5�E onshore", ( double )( 124.5 ), ( double )( 40.19 ), ( double )( 127.5 ), ( double )( 53.2 ) );
        list._cs.Add( 2729, "China - 127.5�E to 130.5�E", ( double )( 127.5 ), ( double )( 41.37 ), ( double )( 130.5 ), ( double )( 50.25 ) );
        list._cs.Add( 2730, "China - 130.5�E to 133.5�E", ( double )( 130.5 ), ( double )( 42.42 ), ( double )( 133.5 ), ( double )( 48.88 ) );
        list._cs.Add( 2731, "China - east of 133.5�E", ( double )( 133.5 ), ( double )( 45.85 ), ( double )( 134.77 ), ( double )( 48.4 ) );
        list._cs.Add( 2807, "Comoros - Njazidja (Grande Comore)", ( double )( 43.16 ), ( double )( -11.99 ), ( double )( 43.55 ), ( double )( -11.31 ) );
        list._cs.Add( 2808, "Comoros - Nzwani", ( double )( 44.16 ), ( double )( -12.43 ), ( double )( 44.59 ), ( double )( -12.02 ) );
        list._cs.Add( 2809, "Comoros - Mwali", ( double )( 43.57 ), ( double )( -12.44 ), ( double )( 43.92 ), ( double )( -12.19 ) );
        // The eight Colombia regions tile the country with shared edges at -73, -74.39/-74.4,
        // 5/5.01 and 9.4. For example, 3085 starts at -74.4 while 3084 ends at -74.39, leaving a
        // 0.01-degree overlap where both regions contain a point.
        list._cs.Add( 3082, "Colombia region 1", ( double )( -73 ), ( double )( 9.8 ), ( double )( -71.06 ), ( double )( 12.52 ) );
        list._cs.Add( 3083, "Colombia region 2", ( double )( -76.08 ), ( double )( 9.39 ), ( double )( -73 ), ( double )( 11.59 ) );
        list._cs.Add( 3084, "Colombia region 3", ( double )( -77.48 ), ( double )( 8 ), ( double )( -74.39 ), ( double )( 9.4 ) );
        list._cs.Add( 3085, "Colombia region 4", ( double )( -74.4 ), ( double )( 5 ), ( double )( -71.99 ), ( double )( 9.4 ) );
        list._cs.Add( 3086, "Colombia region 5", ( double )( -77.92 ), ( double )( 5 ), ( double )( -74.39 ), ( double )( 8.01 ) );
        list._cs.Add( 3087, "Colombia region 6", ( double )( -77.68 ), ( double )( 3 ), ( double )( -74.39 ), ( double )( 5.01 ) );
        list._cs.Add( 3088, "Colombia region 7", ( double )( -79.1 ), ( double )( -1.13 ), ( double )( -74 ), ( double )( 3.01 ) );
        list._cs.Add( 3089, "Colombia region 8", ( double )( -74.4 ), ( double )( -4.23 ), ( double )( -66.87 ), ( double )( 7.1 ) );
        // This box matches 1598 in its south (0.03), east (-75.58) and north (10.21) bounds and
        // differs only in the west edge, -78.59 instead of -79.1. The strip west of -78.58 is
        // covered separately by 3091, overlapping this one by 0.01.
        list._cs.Add( 3090, "Colombia - 78�35'W to 75�35'W", ( double )( -78.59 ), ( double )( 0.03 ), ( double )( -75.58 ), ( double )( 10.21 ) );
        list._cs.Add( 3091, "Colombia - west of 78�35'W", ( double )( -79.1 ), ( double )( 1.23 ), ( double )( -78.58 ), ( double )( 2.48 ) );
        list._cs.Add( 3228, "China - onshore", ( double )( 73.62 ), ( double )( 18.11 ), ( double )( 134.77 ), ( double )( 53.56 ) );
        // The mainland box is the union of the four Colombia zone boxes. Its west bound -79.1
        // comes from 1598, its south -4.23 and north 12.52 from 1600, and its east -66.87 from
        // 1601.
        list._cs.Add( 3229, "Colombia - mainland", ( double )( -79.1 ), ( double )( -4.23 ), ( double )( -66.87 ), ( double )( 12.52 ) );
        list._cs.Add( 3230, "Congo - onshore", ( double )( 11.11 ), ( double )( -5.06 ), ( double )( 18.65 ), ( double )( 3.72 ) );
        list._cs.Add( 3334, "China - Hong Kong - onshore", ( double )( 113.82 ), ( double )( 22.19 ), ( double )( 114.39 ), ( double )( 22.56 ) );
        list._cs.Add( 3335, "China - Hong Kong - offshore", ( double )( 113.76 ), ( double )( 22.13 ), ( double )( 114.51 ), ( double )( 22.58 ) );
        list._cs.Add( 3466, "China - Ordos basin", ( double )( 107 ), ( double )( 35 ), ( double )( 110.01 ), ( double )( 39 ) );
        list._cs.Add( 3469, "China - offshore - Yellow Sea", ( double )( 119.23 ), ( double )( 31.23 ), ( double )( 125.06 ), ( double )( 37.4 ) );
        list._cs.Add( 3470, "China - offshore - Pearl River basin", ( double )( 110.13 ), ( double )( 18.31 ), ( double )( 116.76 ), ( double )( 22.89 ) );
        list._cs.Add( 3507, "China - Tarim - 77.5�E to 88�E and 37�N to 42�N", ( double )( 77.45 ), ( double )( 37 ), ( double )( 88 ), ( double )( 41.99 ) );
        list._cs.Add( 3561, "China - offshore - Bei Bu", ( double )( 107.15 ), ( double )( 17.81 ), ( double )( 110.17 ), ( double )( 21.69 ) );
        // This entry is the mainland box 3229 with only the northern edge raised, from 12.52 to
        // 13.68. That value is the north bound of the offshore Caribbean box 1603, so mainland
        // plus that offshore area gives exactly this extent.
        list._cs.Add( 3686, "Colombia - mainland and offshore Caribbean", ( double )( -79.1 ), ( double )( -4.23 ), ( double )( -66.87 ), ( double )( 13.68 ) );
        list._cs.Add( 3947, "China - 120�E to 126�E", ( double )( 120 ), ( double )( 24.64 ), ( double )( 126 ), ( double )( 53.56 ) );
        list._cs.Add( 3948, "China - 126�E to 132�E", ( double )( 126 ), ( double )( 29.7 ), ( double )( 132 ), ( double )( 52.79 ) );
        // The whole-territory box equals the union of the two halves added later. The west bound
        // 93.41 comes from 4189, and the south -15.56, east 100.34 and north -8.47 come from 4190.
        list._cs.Add( 3974, "Cocos (Keeling) Islands", ( double )( 93.41 ), ( double )( -15.56 ), ( double )( 100.34 ), ( double )( -8.47 ) );
        // City entries are small boxes around a single urban area. This one spans only 0.07
        // degrees of longitude (-70.78 to -70.71) and 0.05 of latitude. A point test against these
        // boxes needs full double precision rather than coarse rounding.
        list._cs.Add( 4122, "Colombia - Arauca city", ( double )( -70.78 ), ( double )( 7.05 ), ( double )( -70.71 ), ( double )( 7.1 ) );
        list._cs.Add( 4128, "Colombia - Santa Marta city", ( double )( -74.24 ), ( double )( 11.16 ), ( double )( -74.13 ), ( double )( 11.3 ) );
        list._cs.Add( 4130, "Colombia - Sucre city", ( double )( -74.74 ), ( double )( 8.79 ), ( double )( -74.69 ), ( double )( 8.83 ) );
        list._cs.Add( 4131, "Colombia - Tunja city", ( double )( -73.39 ), ( double )( 5.5 ), ( double )( -73.3 ), ( double )( 5.61 ) );
        list._cs.Add( 4132, "Colombia - Armenia city", ( double )( -75.73 ), ( double )( 4.5 ), ( double )( -75.65 ), ( double )( 4.55 ) );
        list._cs.Add( 4134, "Colombia - Barranquilla city", ( double )( -74.87 ), ( double )( 10.85 ), ( double )( -74.75 ), ( double )( 11.06 ) );
        list._cs.Add( 4135, "Colombia - Bogota city", ( double )( -74.27 ), ( double )( 4.45 ), ( double )( -73.98 ), ( double )( 4.85 ) );
        list._cs.Add( 4136, "Colombia - Bucaramanga city", ( double )( -73.19 ), ( double )( 7.03 ), ( double )( -73.06 ), ( double )( 7.17 ) );
        list._cs.Add( 4137, "Colombia - Cali city", ( double )( -76.61 ), ( double )( 3.32 ), ( double )( -76.42 ), ( double )( 3.56 ) );
        list._cs.Add( 4138, "Colombia - Cartagena city", ( double )( -75.57 ), ( double )( 10.27 ), ( double )( -75.42 ), ( double )( 10.47 ) );
        list._cs.Add( 4139, "Colombia - Cucuta city", ( double )( -72.56 ), ( double )( 7.81 ), ( double )( -72.46 ), ( double )( 7.97 ) );
        list._cs.Add( 4140, "Colombia - Florencia city", ( double )( -75.63 ), ( double )( 1.57 ), ( double )( -75.59 ), ( double )( 1.65 ) );
        list._cs.Add( 4141, "Colombia - Ibague city", ( double )( -75.27 ), ( double )( 4.39 ), ( double )( -75.11 ), ( double )( 4.47 ) );
        list._cs.Add( 4142, "Colombia - Inirida city", ( double )( -67.94 ), ( double )( 3.8 ), ( double )( -67.88 ), ( double )( 3.9 ) );
        list._cs.Add( 4143, "Colombia - Leticia city", ( double )( -69.98 ), ( double )( -4.23 ), ( double )( -69.92 ), ( double )( -4.17 ) );
        list._cs.Add( 4144, "Colombia - Manizales city", ( double )( -75.54 ), ( double )( 5.02 ), ( double )( -75.44 ), ( double )( 5.11 ) );
        list._cs.Add( 4145, "Colombia - Medellin city", ( double )( -75.66 ), ( double )( 6.12 ), ( double )( -75.5 ), ( double )( 6.37 ) );
        list._cs.Add( 4146, "Colombia - Mitu city", ( double )( -70.25 ), ( double )( 1.23 ), ( double )( -70.21 ), ( double )( 1.29 ) );
        list._cs.Add( 4147, "Colombia - Mocoa city", ( double )( -76.66 ), ( double )( 1.12 ), ( double )( -76.63 ), ( double )( 1.18 ) );
        list._cs.Add( 4148, "Colombia - Monteria city", ( double )( -75.94 ), ( double )( 8.7 ), ( double )( -75.82 ), ( double )( 8.81 ) );
        list._cs.Add( 4149, "Colombia - Neiva city", ( double )( -75.32 ), ( double )( 2.87 ), ( double )( -75.23 ), ( double )( 2.99 ) );
        list._cs.Add( 4150, "Colombia - Pasto city", ( double )( -77.32 ), ( double )( 1.16 ), ( double )( -77.23 ), ( double )( 1.26 ) );
        list._cs.Add( 4151, "Colombia - Pereira city", ( double )( -75.77 ), ( double )( 4.78 ), ( double )( -75.64 ), ( double )( 4.87 ) );
        list._cs.Add( 4152, "Colombia - Popayan city", ( double )( -76.65 ), ( double )( 2.41 ), ( double )( -76.55 ), ( double )( 2.49 ) );
        list._cs.Add( 4153, "Colombia - Puerto Carreno city", ( double )( -67.7 ), ( double )( 5.98 ), ( double )( -67.41 ), ( double )( 6.3 ) );
        list._cs.Add( 4154, "Colombia - Quibdo city", ( double )( -76.67 ), ( double )( 5.66 ), ( double )( -76.63 ), ( double )( 5.72 ) );
        list._cs.Add( 4155, "Colombia - Riohacha city", ( double )( -72.96 ), ( double )( 11.42 ), ( double )( -72.84 ), ( double )( 11.58 ) );
        list._cs.Add( 4156, "Colombia - San Andres city", ( double )( -81.82 ), ( double )( 12.43 ), ( double )( -81.6 ), ( double )( 12.65 ) );
        list._cs.Add( 4157, "Colombia - San Jose del Guaviare city", ( double )( -72.66 ), ( double )( 2.54 ), ( double )( -72.6 ), ( double )( 2.61 ) );
        list._cs.Add( 4158, "Colombia - Valledupar city", ( double )( -73.3 ), ( double )( 10.39 ), ( double )( -73.19 ), ( double )( 10.51 ) );
        list._cs.Add( 4159, "Colombia - Villavicencio city", ( double )( -73.69 ), ( double )( 4.07 ), ( double )( -73.56 ), ( double )( 4.21 ) );
        list._cs.Add( 4160, "Colombia - Yopal city", ( double )( -72.43 ), ( double )( 5.3 ), ( double )( -72.35 ), ( double )( 5.37 ) );
        list._cs.Add( 4169, "Christmas Island - onshore", ( double )( 105.48 ), ( double )( -10.63 ), ( double )( 105.77 ), ( double )( -10.36 ) );
        // The two halves meet at 96 with a 0.01 overlap, since this one ends at 96.01 and 4190
        // starts at 96. A point at 96.005 longitude falls in both.
        list._cs.Add( 4189, "Cocos (Keeling) Islands - west of 96�E", ( double )( 93.41 ), ( double )( -15.46 ), ( double )( 96.01 ), ( double )( -8.57 ) );
        list._cs.Add( 4190, "Cocos (Keeling) Islands - east of 96�E", ( double )( 96 ), ( double )( -15.56 ), ( double )( 100.34 ), ( double )( -8.47 ) );
        // Whole-country boxes include territorial waters where the country has them. Cote d'Ivoire
        // below reaches south to 1.02, the same south bound as its offshore box 2296, while its
        // onshore box 3233 stops at 4.29.
        list._cs.Add( 1073, "Cook Islands", ( double )( -168.53 ), ( double )( -25.28 ), ( double )( -154.8 ), ( double )( -5.85 ) );
        list._cs.Add( 1074, "Costa Rica", ( double )( -90.45 ), ( double )( 2.15 ), ( double )( -81.43 ), ( double )( 11.77 ) );
        list._cs.Add( 1075, "Cote d\'Ivoire (Ivory Coast)", ( double )( -8.61 ), ( double )( 1.02 ), ( double )( -2.48 ), ( double )( 10.74 ) );
        list._cs.Add( 1076, "Croatia", ( double )( 13 ), ( double )( 41.62 ), ( double )( 19.43 ), ( double )( 46.54 ) );
        list._cs.Add( 1077, "Cuba", ( double )( -87.01 ), ( double )( 18.83 ), ( double )( -73.57 ), ( double )( 25.51 ) );
        list._cs.Add( 1078, "Cyprus", ( double )( 29.95 ), ( double )( 32.88 ), ( double )( 35.2 ), ( double )( 36.21 ) );
        list._cs.Add( 1079, "Czechia", ( double )( 12.09 ), ( double )( 48.58 ), ( double )( 18.86 ), ( double )( 51.06 ) );
        list._cs.Add( 1080, "Denmark", ( double )( 3.24 ), ( double )( 54.36 ), ( double )( 16.51 ), ( double )( 58.27 ) );
        list._cs.Add( 1081, "Djibouti", ( double )( 41.75 ), ( double )( 10.94 ), ( double )( 44.15 ), ( double )( 12.72 ) );
        list._cs.Add( 1082, "Dominica", ( double )( -62.82 ), ( double )( 14.48 ), ( double )( -57.52 ), ( double )( 16.62 ) );
        list._cs.Add( 1083, "Dominican Republic", ( double )( -73.46 ), ( double )( 14.96 ), ( double )( -66.82 ), ( double )( 22.42 ) );
        list._cs.Add( 1084, "East Timor", ( double )( 123.92 ), ( double )( -10.47 ), ( double )( 127.97 ), ( double )( -7.97 ) );
        list._cs.Add( 1085, "Ecuador", ( double )( -95.35 ), ( double )( -5.01 ), ( double )( -75.21 ), ( double )( 5 ) );
        list._cs.Add( 1086, "Egypt", ( double )( 24.7 ), ( double )( 21.89 ), ( double )( 37.91 ), ( double )( 33.82 ) );
        // These two halves split exactly at -6 with no padding, unlike the China strips. Their
        // union (-8.61, 4.29, -2.48, 10.74) is identical to the onshore box 3233 added by the
        // other method.
        list._cs.Add( 1450, "Cote d\'Ivoire (Ivory Coast) - east of 6�W", ( double )( -6 ), ( double )( 4.92 ), ( double )( -2.48 ), ( double )( 10.46 ) );
        list._cs.Add( 1451, "Cote d\'Ivoire (Ivory Coast) - west of 6�W", ( double )( -8.61 ), ( double )( 4.29 ), ( double )( -6 ), ( double )( 10.74 ) );
    }
    /// <summary>
    /// Appends the second run into the same `_cs`. It holds Cuba, Egypt, Cote d'Ivoire, Ecuador,
    /// Denmark and Congo DR zones, then onshore boxes for Congo DR through Egypt, Costa Rica and
    /// Curacao subdivisions, then country boxes from El Salvador to Eswatini and large Europe
    /// boxes, ending with an Ethiopia zone. None of its codes repeat a code from
    /// AddAreasChinaToEgypt, so running both methods adds each code once.
    /// </summary>
    internal static void AddAreasCubaToEurope( ref AreaSliceContext list )
    {
        // The two Cuba halves overlap in latitude between 21.38 and 21.5. Their union (-85.01,
        // 19.77, -74.07, 23.25) equals the onshore box 3235 added further down.
        list._cs.Add( 1487, "Cuba - onshore north of 21�30'N", ( double )( -85.01 ), ( double )( 21.38 ), ( double )( -76.91 ), ( double )( 23.25 ) );
        list._cs.Add( 1488, "Cuba - onshore south of 21�30'N", ( double )( -78.69 ), ( double )( 19.77 ), ( double )( -74.07 ), ( double )( 21.5 ) );
        // The Egypt onshore box 3242 is built from these zones. The west 24.7 and north 31.68 come
        // from 1644, and the east 36.95 and south 21.97 come from this entry. Zone 1643 reaches
        // 33.82 north because it is not limited to land, which is why 3242 stops lower.
        list._cs.Add( 1642, "Egypt - east of 33�E onshore", ( double )( 33 ), ( double )( 21.97 ), ( double )( 36.95 ), ( double )( 31.36 ) );
        list._cs.Add( 1643, "Egypt - 29�E to 33�E", ( double )( 29 ), ( double )( 21.99 ), ( double )( 34.27 ), ( double )( 33.82 ) );
        list._cs.Add( 1644, "Egypt - west of 29�E; north of 28�11'N", ( double )( 24.7 ), ( double )( 28.18 ), ( double )( 29 ), ( double )( 31.68 ) );
        list._cs.Add( 1645, "Egypt - west of 29�E; south of 28�11'N", ( double )( 24.99 ), ( double )( 21.99 ), ( double )( 29.01 ), ( double )( 28.19 ) );
        list._cs.Add( 2282, "Cote d\'Ivoire (Ivory Coast) - Abidjan area", ( double )( -4.22 ), ( double )( 5.15 ), ( double )( -3.85 ), ( double )( 5.54 ) );
        list._cs.Add( 2296, "Cote d\'Ivoire (Ivory Coast) - offshore", ( double )( -7.55 ), ( double )( 1.02 ), ( double )( -3.11 ), ( double )( 5.19 ) );
        list._cs.Add( 2341, "Egypt - Gulf of Suez", ( double )( 32.34 ), ( double )( 27.19 ), ( double )( 34.27 ), ( double )( 30.01 ) );
        list._cs.Add( 2356, "Ecuador - Galapagos onshore", ( double )( -91.72 ), ( double )( -1.41 ), ( double )( -89.19 ), ( double )( 0.18 ) );
        list._cs.Add( 2531, "Denmark - onshore Jutland and Funen", ( double )( 8 ), ( double )( 54.67 ), ( double )( 11.29 ), ( double )( 57.8 ) );
        list._cs.Add( 2532, "Denmark - onshore Zealand and Lolland", ( double )( 10.79 ), ( double )( 54.51 ), ( double )( 12.69 ), ( double )( 56.79 ) );
        list._cs.Add( 2533, "Denmark - onshore Bornholm", ( double )( 14.59 ), ( double )( 54.94 ), ( double )( 15.25 ), ( double )( 55.38 ) );
        list._cs.Add( 2595, "Egypt - Western Desert", ( double )( 24.7 ), ( double )( 25.71 ), ( double )( 30 ), ( double )( 31.68 ) );
        // Congo DR boxes come in several overlapping families: 2-degree longitude strips, south
        // and 6th-parallel variants, and Katanga zones. Picking a box for a point can match more
        // than one family at once. The onshore box 3231 takes its east 31.31 and south -13.46 from
        // 3159 and its north 5.39 from 3157.
        list._cs.Add( 3147, "Congo DR (Zaire) - Katanga", ( double )( 21.74 ), ( double )( -13.46 ), ( double )( 30.78 ), ( double )( -4.99 ) );
        list._cs.Add( 3148, "Congo DR (Zaire) - Kasai - SE", ( double )( 21.5 ), ( double )( -7.31 ), ( double )( 26.26 ), ( double )( -5.01 ) );
        list._cs.Add( 3149, "Congo DR (Zaire) - 6th parallel south", ( double )( 12.17 ), ( double )( -7.36 ), ( double )( 29.64 ), ( double )( -3.29 ) );
        list._cs.Add( 3150, "Congo DR (Zaire) - 11�E to 13�E onshore", ( double )( 12.17 ), ( double )( -6.04 ), ( double )( 13.01 ), ( double )( -4.67 ) );
        list._cs.Add( 3151, "Congo DR (Zaire) - 13�E to 15�E", ( double )( 13 ), ( double )( -5.91 ), ( double )( 15.01 ), ( double )( -4.28 ) );
        list._cs.Add( 3152, "Congo DR (Zaire) - 15�E to 17�E", ( double )( 14.99 ), ( double )( -7.31 ), ( double )( 17.01 ), ( double )( -1.13 ) );
        list._cs.Add( 3153, "Congo DR (Zaire) - 17�E to 19�E", ( double )( 17 ), ( double )( -8.11 ), ( double )( 19.01 ), ( double )( 4.77 ) );
        list._cs.Add( 3154, "Congo DR (Zaire) - 19�E to 21�E", ( double )( 18.99 ), ( double )( -8 ), ( double )( 21.01 ), ( double )( 5.16 ) );
        list._cs.Add( 3155, "Congo DR (Zaire) - 21�E to 23�E", ( double )( 20.99 ), ( double )( -11.24 ), ( double )( 23.01 ), ( double )( 4.84 ) );
        list._cs.Add( 3156, "Congo DR (Zaire) - 23�E to 25�E", ( double )( 22.99 ), ( double )( -11.47 ), ( double )( 25.01 ), ( double )( 5.12 ) );
        list._cs.Add( 3157, "Congo DR (Zaire) - 25�E to 27�E", ( double )( 24.99 ), ( double )( -11.99 ), ( double )( 27 ), ( double )( 5.39 ) );
        list._cs.Add( 3158, "Congo DR (Zaire) - 27�E to 29�E", ( double )( 26.99 ), ( double )( -13.39 ), ( double )( 29.01 ), ( double )( 5.21 ) );
        list._cs.Add( 3159, "Congo DR (Zaire) - east of 29�E", ( double )( 29 ), ( double )( -13.46 ), ( double )( 31.31 ), ( double )( 4.69 ) );
        // The 6th-parallel-south strips use exact integer edges (15, 17, 19 and so on). The
        // 2-degree strips 3151 to 3159 above are padded by 0.01, for example 3152 spans 14.99 to
        // 17.01. The last strip, 3167, stops at 29.64, the east edge of 3149, rather than at 31.
        list._cs.Add( 3160, "Congo DR (Zaire) - 6th parallel south 15�E to 17�E", ( double )( 15 ), ( double )( -5.87 ), ( double )( 17 ), ( double )( -3.29 ) );
        list._cs.Add( 3161, "Congo DR (Zaire) - 6th parallel south 17�E to 19�E", ( double )( 17 ), ( double )( -5.38 ), ( double )( 19 ), ( double )( -3.4 ) );
        list._cs.Add( 3162, "Congo DR (Zaire) - 6th parallel south 19�E to 21�E", ( double )( 19 ), ( double )( -7.29 ), ( double )( 21 ), ( double )( -4.01 ) );
        list._cs.Add( 3163, "Congo DR (Zaire) - 6th parallel south 21�E to 23�E", ( double )( 21 ), ( double )( -7.31 ), ( double )( 23 ), ( double )( -5.31 ) );
        list._cs.Add( 3164, "Congo DR (Zaire) - 6th parallel south 23�E to 25�E", ( double )( 23 ), ( double )( -6.99 ), ( double )( 25 ), ( double )( -5.01 ) );
        list._cs.Add( 3165, "Congo DR (Zaire) - 6th parallel south 25�E to 27�E", ( double )( 25 ), ( double )( -7.26 ), ( double )( 27 ), ( double )( -4.23 ) );
        list._cs.Add( 3166, "Congo DR (Zaire) - 6th parallel south 27�E to 29�E", ( double )( 27 ), ( double )( -7.36 ), ( double )( 29 ), ( double )( -4.24 ) );
        list._cs.Add( 3167, "Congo DR (Zaire) - 6th parallel south 29�E to 31�E", ( double )( 29 ), ( double )( -6.04 ), ( double )( 29.64 ), ( double )( -4.34 ) );
        list._cs.Add( 3171, "Congo DR (Zaire) - Bas Congo", ( double )( 12.17 ), ( double )( -6.04 ), ( double )( 16.28 ), ( double )( -4.28 ) );
        // Onshore boxes start here and run alphabetically from Congo DR to Egypt. Each is no
        // larger than the matching country box added earlier. For example, Cyprus onshore (32.2 to
        // 34.65) lies inside country box 1078 (29.95 to 35.2).
        list._cs.Add( 3231, "Congo DR (Zaire) - onshore", ( double )( 12.17 ), ( double )( -13.46 ), ( double )( 31.31 ), ( double )( 5.39 ) );
        // The Costa Rica country box 1074 is the union of the two offshore boxes added later. Its
        // west -90.45 and south 2.15 come from the Pacific box 4532, and its east -81.43 and north
        // 11.77 from the Caribbean box 4531.
        list._cs.Add( 3232, "Costa Rica - onshore", ( double )( -85.97 ), ( double )( 7.98 ), ( double )( -82.53 ), ( double )( 11.22 ) );
        list._cs.Add( 3233, "Cote d\'Ivoire (Ivory Coast) - onshore", ( double )( -8.61 ), ( double )( 4.29 ), ( double )( -2.48 ), ( double )( 10.74 ) );
        list._cs.Add( 3234, "Croatia - onshore", ( double )( 13.43 ), ( double )( 42.34 ), ( double )( 19.43 ), ( double )( 46.54 ) );
        // This box is the union of the two Cuba halves 1487 and 1488 at the top of this method,
        // taking each bound from whichever half reaches further.
        list._cs.Add( 3235, "Cuba - onshore", ( double )( -85.01 ), ( double )( 19.77 ), ( double )( -74.07 ), ( double )( 23.25 ) );
        list._cs.Add( 3236, "Cyprus - onshore", ( double )( 32.2 ), ( double )( 34.59 ), ( double )( 34.65 ), ( double )( 35.74 ) );
        list._cs.Add( 3237, "Denmark - onshore", ( double )( 8 ), ( double )( 54.51 ), ( double )( 15.24 ), ( double )( 57.8 ) );
        list._cs.Add( 3238, "Djibouti - onshore", ( double )( 41.75 ), ( double )( 10.94 ), ( double )( 43.48 ), ( double )( 12.72 ) );
        list._cs.Add( 3239, "Dominica - onshore", ( double )( -61.55 ), ( double )( 15.14 ), ( double )( -61.2 ), ( double )( 15.69 ) );
        list._cs.Add( 3240, "Dominican Republic - onshore", ( double )( -72.01 ), ( double )( 17.55 ), ( double )( -68.27 ), ( double )( 19.99 ) );
        list._cs.Add( 3241, "Ecuador - mainland onshore", ( double )( -81.03 ), ( double )( -5.01 ), ( double )( -75.21 ), ( double )( 1.45 ) );
        list._cs.Add( 3242, "Egypt - onshore", ( double )( 24.7 ), ( double )( 21.97 ), ( double )( 36.95 ), ( double )( 31.68 ) );
        list._cs.Add( 3318, "East Timor - onshore", ( double )( 124.03 ), ( double )( -9.5 ), ( double )( 127.36 ), ( double )( -8.08 ) );
        list._cs.Add( 3471, "Denmark - onshore west of 12�E", ( double )( 8 ), ( double )( 54.51 ), ( double )( 12 ), ( double )( 57.8 ) );
        list._cs.Add( 3472, "Denmark - onshore east of 12�E", ( double )( 12 ), ( double )( 54.51 ), ( double )( 15.25 ), ( double )( 56.18 ) );
        // The Croatia halves split at 18. Their union gives west 13 and north 46.54 from 3539 and
        // south 41.62 and east 19.43 from 3538, which matches country box 1076. The 0.01
        // difference between 41.62 and 41.63 leaves 3539 fractionally shorter to the south.
        list._cs.Add( 3538, "Croatia - east of 18�E", ( double )( 18 ), ( double )( 41.62 ), ( double )( 19.43 ), ( double )( 45.92 ) );
        list._cs.Add( 3539, "Croatia - west of 18�E", ( double )( 13 ), ( double )( 41.63 ), ( double )( 18 ), ( double )( 46.54 ) );
        // The Katanga zones are 3 degrees wide but overlap by 1 degree: 3610 spans 24.5 to 27.5
        // and 3611 spans 26.5 to 29.5. A longitude of 27 therefore lies in both, and 3609 extends
        // to 25.51, past the 24.5 start of 3610.
        list._cs.Add( 3609, "Congo DR (Zaire) - Katanga west of 25.5�E", ( double )( 21.74 ), ( double )( -11.72 ), ( double )( 25.51 ), ( double )( -6.32 ) );
        list._cs.Add( 3610, "Congo DR (Zaire) - Katanga 24.5�E to 27.5�E", ( double )( 24.5 ), ( double )( -12.08 ), ( double )( 27.5 ), ( double )( -4.99 ) );
        list._cs.Add( 3611, "Congo DR (Zaire) - Katanga 26.5�E to 29.5�E", ( double )( 26.5 ), ( double )( -13.44 ), ( double )( 29.5 ), ( double )( -4.99 ) );
        list._cs.Add( 3612, "Congo DR (Zaire) - Katanga east of 28.5�E", ( double )( 28.5 ), ( double )( -13.46 ), ( double )( 30.78 ), ( double )( -4.99 ) );
        list._cs.Add( 3613, "Congo DR (Zaire) - south", ( double )( 11.79 ), ( double )( -13.46 ), ( double )( 29.81 ), ( double )( -3.41 ) );
        list._cs.Add( 3614, "Congo DR (Zaire) - Katanga - Lubumbashi area", ( double )( 26.38 ), ( double )( -12.01 ), ( double )( 27.75 ), ( double )( -11.13 ) );
        list._cs.Add( 3617, "Congo DR (Zaire) - south and 15�E to 17�E", ( double )( 15 ), ( double )( -7.31 ), ( double )( 17 ), ( double )( -3.41 ) );
        list._cs.Add( 3618, "Congo DR (Zaire) - south and 17�E and 19�E", ( double )( 17 ), ( double )( -8.11 ), ( double )( 19 ), ( double )( -3.43 ) );
        list._cs.Add( 3620, "Congo DR (Zaire) - south and 19�E to 21�E", ( double )( 19 ), ( double )( -8 ), ( double )( 21 ), ( double )( -3.77 ) );
        list._cs.Add( 3621, "Congo DR (Zaire) - south and 21�E to 23�E", ( double )( 21 ), ( double )( -11.24 ), ( double )( 23.01 ), ( double )( -4.18 ) );
        list._cs.Add( 3622, "Congo DR (Zaire) - south and 23�E to 25�E", ( double )( 23 ), ( double )( -11.47 ), ( double )( 25 ), ( double )( -4.58 ) );
        list._cs.Add( 3623, "Congo DR (Zaire) - south and 25�E to 27�E", ( double )( 25 ), ( double )( -11.99 ), ( double )( 27 ), ( double )( -4.99 ) );
        list._cs.Add( 3624, "Congo DR (Zaire) - south and 27�E to 29�E", ( double )( 27 ), ( double )( -13.39 ), ( double )( 29 ), ( double )( -6.43 ) );
        list._cs.Add( 3626, "Congo DR (Zaire) - south and 12�E to 18�E", ( double )( 12 ), ( double )( -8.11 ), ( double )( 18.01 ), ( double )( -3.41 ) );
        list._cs.Add( 3627, "Congo DR (Zaire) - south and 18�E to 24�E", ( double )( 18 ), ( double )( -11.24 ), ( double )( 24 ), ( double )( -3.57 ) );
        list._cs.Add( 3628, "Congo DR (Zaire) - south and 24�E to 30�E", ( double )( 24 ), ( double )( -13.46 ), ( double )( 29.81 ), ( double )( -4.79 ) );
        // The two Jutland boxes overlap between 9 and 10 degrees east. Their union (8, 54.67,
        // 11.29, 57.8) equals 2531, whose south bound is 54.67 while this box starts at 54.8.
        list._cs.Add( 3631, "Denmark - onshore Jutland west of 10�E", ( double )( 8 ), ( double )( 54.8 ), ( double )( 10 ), ( double )( 57.64 ) );
        list._cs.Add( 3632, "Denmark - onshore Jutland east of 9�E and Funen", ( double )( 9 ), ( double )( 54.67 ), ( double )( 11.29 ), ( double )( 57.8 ) );
        // The country box reaches north to 15.35, far beyond the onshore box's 12.44, because it
        // takes in sea area. This follows the same country-versus-onshore pattern as the other
        // entries.
        list._cs.Add( 3807, "Curacao", ( double )( -69.55 ), ( double )( 11.66 ), ( double )( -68.54 ), ( double )( 15.35 ) );
        list._cs.Add( 3823, "Curacao - onshore", ( double )( -69.22 ), ( double )( 11.99 ), ( double )( -68.69 ), ( double )( 12.44 ) );
        // The two onshore halves below overlap in latitude: one starts at 9.53 and the other ends
        // at 9.94. Every latitude from 9.53 to 9.94 lies in both boxes.
        list._cs.Add( 3849, "Costa Rica - onshore and offshore east of 86�30'W", ( double )( -86.5 ), ( double )( 2.21 ), ( double )( -81.43 ), ( double )( 11.77 ) );
        list._cs.Add( 3869, "Costa Rica - onshore north of 9�32'N", ( double )( -85.97 ), ( double )( 9.53 ), ( double )( -82.53 ), ( double )( 11.22 ) );
        list._cs.Add( 3870, "Costa Rica - onshore south of 9�56'N", ( double )( -85.74 ), ( double )( 7.98 ), ( double )( -82.53 ), ( double )( 9.94 ) );
        list._cs.Add( 3937, "Congo DR (Zaire) - 11�E to 13�E", ( double )( 11.79 ), ( double )( -6.04 ), ( double )( 13 ), ( double )( -4.67 ) );
        list._cs.Add( 4012, "Congo DR (Zaire) - Bas Congo east of 15�E", ( double )( 14.99 ), ( double )( -5.87 ), ( double )( 16.28 ), ( double )( -4.42 ) );
        list._cs.Add( 4018, "Congo DR (Zaire) - south and 29�E to 31�E", ( double )( 29 ), ( double )( -13.46 ), ( double )( 29.81 ), ( double )( -12.15 ) );
        list._cs.Add( 4447, "DR Congo (Zaire) - offshore", ( double )( 11.79 ), ( double )( -6.04 ), ( double )( 12.37 ), ( double )( -5.79 ) );
        list._cs.Add( 4531, "Costa Rica - offshore Caribbean", ( double )( -83.6 ), ( double )( 9.6 ), ( double )( -81.43 ), ( double )( 11.77 ) );
        list._cs.Add( 4532, "Costa Rica - offshore Pacific", ( double )( -90.45 ), ( double )( 2.15 ), ( double )( -82.92 ), ( double )( 11.11 ) );
        list._cs.Add( 4575, "Denmark - onshore Jutland, Funen, Zealand and Lolland", ( double )( 8 ), ( double )( 54.51 ), ( double )( 12.69 ), ( double )( 57.8 ) );
        list._cs.Add( 4587, "Congo DR (Zaire) - 6th parallel south 21.5�E to 23�E", ( double )( 21.5 ), ( double )( -7.31 ), ( double )( 23.01 ), ( double )( -5.31 ) );
        // The country boxes continue alphabetically here from where the first method's run ended
        // at Egypt. Eswatini (1224) follows Ethiopia rather than preceding it, so codes and names
        // are not sorted together.
        list._cs.Add( 1087, "El Salvador", ( double )( -91.43 ), ( double )( 9.97 ), ( double )( -87.65 ), ( double )( 14.44 ) );
        list._cs.Add( 1088, "Equatorial Guinea", ( double )( 2.26 ), ( double )( -4.8 ), ( double )( 11.36 ), ( double )( 4.13 ) );
        list._cs.Add( 1089, "Eritrea", ( double )( 36.44 ), ( double )( 12.36 ), ( double )( 43.31 ), ( double )( 18.1 ) );
        list._cs.Add( 1090, "Estonia", ( double )( 20.37 ), ( double )( 57.52 ), ( double )( 28.2 ), ( double )( 60 ) );
        list._cs.Add( 1091, "Ethiopia", ( double )( 32.99 ), ( double )( 3.4 ), ( double )( 47.99 ), ( double )( 14.89 ) );
        list._cs.Add( 1224, "Eswatini", ( double )( 30.79 ), ( double )( -27.32 ), ( double )( 32.14 ), ( double )( -25.72 ) );
        // These Europe boxes are multi-country extents with north bounds up to 84.73. They overlap
        // most of the national boxes in both methods, so a point in Europe can match a country box
        // and one or more of these at once.
        list._cs.Add( 1296, "Europe - ED50 by country", ( double )( -16.1 ), ( double )( 25.71 ), ( double )( 48.61 ), ( double )( 84.73 ) );
        list._cs.Add( 1298, "Europe - ETRF by country", ( double )( -16.1 ), ( double )( 32.88 ), ( double )( 40.18 ), ( double )( 84.73 ) );
        list._cs.Add( 1299, "Europe - EVRF2000", ( double )( -9.56 ), ( double )( 35.95 ), ( double )( 31.59 ), ( double )( 71.21 ) );
        list._cs.Add( 1306, "Europe - Czechoslovakia", ( double )( 12.09 ), ( double )( 47.73 ), ( double )( 22.56 ), ( double )( 51.06 ) );
        list._cs.Add( 1321, "Europe - Austria and former Yugoslavia onshore", ( double )( 9.53 ), ( double )( 40.85 ), ( double )( 23.04 ), ( double )( 49.02 ) );
        list._cs.Add( 1354, "Europe - British Isles - UK and Ireland onshore", ( double )( -10.56 ), ( double )( 49.81 ), ( double )( 1.84 ), ( double )( 60.9 ) );
        // Flagged deprecated through MarkDeprecated on Add's result. Its eastern bound -169.73 is
        // numerically below its western bound 9.87. Code comparing these boxes cannot assume west
        // is always the smaller longitude.
        list._cs.Add( 1357, "Europe - eastern and FSU", ( double )( 9.87 ), ( double )( 35.1 ), ( double )( -169.73 ), ( double )( 78 ) ).MarkDeprecated( true );
        list._cs.Add( 1513, "Europe - 10.5�E to 13.5�E onshore by country", ( double )( 10.5 ), ( double )( 48.97 ), ( double )( 13.5 ), ( double )( 54.74 ) );
        list._cs.Add( 1514, "Europe - 13.5�E to 16.5�E onshore and S-42(83) by country", ( double )( 13.5 ), ( double )( 46.54 ), ( double )( 16.5 ), ( double )( 54.72 ) );
        // The west edge is the 42-degree divider, and the east 47.99 matches the east bound of the
        // Ethiopia country box 1091. The zone therefore runs from the divider to the country's
        // eastern limit.
        list._cs.Add( 1553, "Ethiopia - east of 42�E", ( double )( 42 ), ( double )( 4.11 ), ( double )( 47.99 ), ( double )( 12.85 ) );
    }
}
