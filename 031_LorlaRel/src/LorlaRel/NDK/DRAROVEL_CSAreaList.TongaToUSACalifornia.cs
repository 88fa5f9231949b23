/*
 * Registers a fixed batch of named geographic areas into the collection reached through the init
 * value's _cs member. Each area is given as a numeric ID, a name and four bounding coordinates.
 * The two methods only append entries: they read nothing back and keep no state of their own, so
 * everything they build lives in the caller's init value, which is passed by reference. The batch
 * is one continuous block split across the two methods, with the Alaska entries 3483 to 3487
 * falling on both sides of the split, so both methods must run for the block to be complete. Some
 * entries are flagged through MarkDeprecated right after they are added.
 */
using LorlaRel.NDK ;

namespace LorlaRel.NDK
{
  /// <summary>
  /// List of all areas defined in library.
  /// </summary>
  public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
  {

    #region Private

      /// <summary>
      /// Adds the first half of the batch: United Kingdom, Trinidad and Tobago, Tonga, Turkey,
      /// Turks and Caicos, UAE, Ukraine and Tuvalu entries, then USA, Uruguay and Alaska entries.
      /// Because the parameter is ref, the additions land in the caller's own init value; if
      /// TAreaListInit is a struct, passing it by value would fill a copy the caller never sees.
      /// </summary>
      internal static void AddAreasPart14A( ref TAreaListInit _init )
      {
      // Each call passes the ID, the name and four numbers. By the values used here they read as
      // west longitude, south latitude, east longitude and north latitude in decimal degrees. For
      // example, Northern Ireland spans longitude -8.18 to -5.34 and latitude 53.96 to 55.36. The
      // trailing comment repeats the first argument so an entry can be found by searching for its
      // ID.
      _init._cs.Add( 2530, @"UK - Northern Ireland - onshore",
                                -8.18, 53.96, -5.34, 55.36 ) ; // ID 2530.
      _init._cs.Add( 2792, @"UK - Great Britain mainland onshore",
                                -7.06, 49.93, +1.80, 58.71 ) ; // ID 2792.
      _init._cs.Add( 2793, @"UK - Orkney Islands onshore",
                                -3.48, 58.72, -2.34, 59.41 ) ; // ID 2793.
      _init._cs.Add( 2794, @"UK - Fair Isle onshore",
                                -1.76, 59.45, -1.50, 59.60 ) ; // ID 2794.
      _init._cs.Add( 2795, @"UK - Shetland Islands onshore",
                                -1.78, 59.83, -0.67, 60.87 ) ; // ID 2795.
      _init._cs.Add( 2796, @"UK - Foula onshore",
                                -2.21, 60.06, -1.95, 60.20 ) ; // ID 2796.
      _init._cs.Add( 2797, @"UK - Sule Skerry onshore",
                                -4.50, 59.05, -4.30, 59.13 ) ; // ID 2797.
      _init._cs.Add( 2798, @"UK - North Rona onshore",
                                -5.92, 59.07, -5.73, 59.19 ) ; // ID 2798.
      _init._cs.Add( 2799, @"UK - Outer Hebrides onshore",
                                -7.72, 56.76, -6.10, 58.54 ) ; // ID 2799.
      _init._cs.Add( 2800, @"UK - St. Kilda onshore",
                                -8.74, 57.74, -8.41, 57.93 ) ; // ID 2800.
      _init._cs.Add( 2801, @"UK - Flannan Isles onshore",
                                -7.75, 58.21, -7.46, 58.35 ) ; // ID 2801.
      _init._cs.Add( 2802, @"UK - Scilly Isles onshore",
                                -6.41, 49.86, -6.23, 49.99 ) ; // ID 2802.
      // 9.990 is the same double as 9.99; the extra digit changes nothing.
      _init._cs.Add( 3143, @"Trinidad and Tobago - Trinidad - onshore",
                               -61.98, 9.990, -60.85, 10.90 ) ; // ID 3143.
      // Southern-hemisphere boxes still give the smaller latitude first: -21.32 is south of
      // -18.51.
      _init._cs.Add( 3321, @"Tonga - onshore",
                               -175.42, -21.32, -173.85, -18.51 ) ; // ID 3321.
      _init._cs.Add( 3322, @"Turkey - onshore",
                                 25.62, 35.81, 44.83, 42.15 ) ; // ID 3322.
      _init._cs.Add( 3323, @"Turks and Caicos Islands - onshore",
                                 -72.09, 21.38, -71.07, 22.01 ) ; // ID 3323.
      _init._cs.Add( 3325, @"UAE - onshore",
                                  51.56, 22.63, 56.44, 26.10 ) ; // ID 3325.
      _init._cs.Add( 3509, @"UAE - Abu Dhabi - offshore",
                                  51.50, 24.00, 54.85, 25.64 ) ; // ID 3509.
      _init._cs.Add( 3530, @"UAE - Dubai - offshore",
                                  54.06, 24.94, 55.30, 25.80 ) ; // ID 3530.
      _init._cs.Add( 3531, @"UAE - Dubai municipality",
                                  54.84, 24.85, 55.55, 25.34 ) ; // ID 3531.
      // Entries are not in ascending ID order: 3531 is followed by 3893, and later 4655 is
      // followed by 1245. Nothing here keeps the list sorted by ID.
      _init._cs.Add( 3893, @"UK - Wytch Farm",
                                  -2.20, 50.53, -1.68, 50.80 ) ; // ID 3893.
      // These three bands meet edge to edge with no overlap: 3898 ends at 30.00, where 3903
      // starts, and 3903 ends at 36.00, where 3905 starts.
      _init._cs.Add( 3898, @"Ukraine - 24�E to 30�E",
                                  24.00, 45.10, 30.00, 51.96 ) ; // ID 3898.
      _init._cs.Add( 3903, @"Ukraine - 30�E to 36�E",
                                  30.00, 43.18, 36.00, 52.38 ) ; // ID 3903.
      _init._cs.Add( 3905, @"Ukraine - east of 36�E",
                                  36.00, 43.43, 40.18, 50.44 ) ; // ID 3905.
      // A second set of bands, offset by 1.5 degrees from the ones above, again shares exact
      // edges: 22.50, 25.50, 28.50, 31.50, 34.50 and 37.50. Each band keeps its own south and
      // north limits rather than a common one.
      _init._cs.Add( 3907, @"Ukraine - 22.5�E to 25.5�E",
                                22.50, 47.71, 25.50, 51.96 ) ; // ID 3907.
      _init._cs.Add( 3908, @"Ukraine - 25.5�E to 28.5�E",
                                25.50, 45.26, 28.50, 51.94 ) ; // ID 3908.
      _init._cs.Add( 3909, @"Ukraine - 28.5�E to 31.5�E",
                                28.50, 43.42, 31.50, 52.12 ) ; // ID 3909.
      _init._cs.Add( 3910, @"Ukraine - 31.5�E to 34.5�E",
                                31.50, 43.18, 34.50, 52.38 ) ; // ID 3910.
      _init._cs.Add( 3912, @"Ukraine - 34.5�E to 37.5�E",
                                34.50, 43.24, 37.50, 51.25 ) ; // ID 3912.
      _init._cs.Add( 3913, @"Ukraine - east of 37.5�E",
                                37.50, 46.77, 40.18, 50.39 ) ; // ID 3913.
      // Tuvalu lies in the eastern hemisphere, so both longitudes are positive and west (176.24)
      // is still less than east (179.29).
      _init._cs.Add( 4011, @"Tuvalu - onshore",
                               176.24, -8.62, 179.29, -6.03 ) ; // ID 4011.
      _init._cs.Add( 4022, @"UAE - Abu Dhabi and Dubai - onshore east of 54�E",
                                  53.99, 22.63, 56.03, 25.34 ) ; // ID 4022.
      _init._cs.Add( 4225, @"UAE - Abu Dhabi - onshore",
                                  51.56, 22.63, 56.03, 24.95 ) ; // ID 4225.
      // 4226's box encloses the other Abu Dhabi entries. Its west edge 51.50 comes from offshore
      // 3509 (onshore 4225 starts at 51.56), its north edge 25.64 also comes from 3509, and its
      // south 22.63 and east 56.03 come from 4225.
      _init._cs.Add( 4226, @"UAE - Abu Dhabi",
                                  51.50, 22.63, 56.03, 25.64 ) ; // ID 4226.
      _init._cs.Add( 4227, @"UAE - Abu Dhabi - onshore east of 54�E",
                                  53.99, 22.63, 56.03, 24.95 ) ; // ID 4227.
      _init._cs.Add( 4229, @"UAE - Abu Dhabi island",
                                  54.20, 24.24, 54.71, 24.64 ) ; // ID 4229.
      // 4390 and 4391 carry identical coordinates, so the box alone cannot tell them apart; only
      // the ID and the name do. The edges 2.01 and 61.01 sit 0.01 beyond the round values.
      _init._cs.Add( 4390, @"UK - Britain and UKCS 49�45'N to 61�N, 9�W to 2�E",
                                  -9.00, 49.75,  2.01, 61.01 ) ; // ID 4390.
      _init._cs.Add( 4391, @"UK - offshore 49�45'N to 61�N, 9�W to 2�E",
                                  -9.00, 49.75,  2.01, 61.01 ) ; // ID 4391.
      // The 3-degree bands overlap by 0.01 degree: 4429 runs to 28.01 while 4430 starts at 28.00.
      // A point exactly on 28.00 therefore falls inside both boxes, and the same holds at 31, 34,
      // 37 and 40.
      _init._cs.Add( 4429, @"Ukraine - 25�E to 28�E",
                                  25.00, 47.72, 28.01, 51.96 ) ; // ID 4429.
      _init._cs.Add( 4430, @"Ukraine - 28�E to 31�E onshore",
                                  28.00, 45.18, 31.01, 52.09 ) ; // ID 4430.
      _init._cs.Add( 4431, @"Ukraine - 31�E to 34�E onshore",
                                  31.00, 44.32, 34.01, 52.38 ) ; // ID 4431.
      _init._cs.Add( 4432, @"Ukraine - 34�E to 37�E onshore",
                                  34.00, 44.33, 37.01, 52.25 ) ; // ID 4432.
      _init._cs.Add( 4433, @"Ukraine - 37�E to 40�E onshore",
                                  37.00, 46.80, 40.01, 50.44 ) ; // ID 4433.
      // This box is only 0.18 degree wide (40.00 to 40.18); its east edge is the same as the east
      // edge of Ukraine onshore 3324.
      _init._cs.Add( 4434, @"Ukraine - east of 40�E",
                                  40.00, 48.80, 40.18, 49.62 ) ; // ID 4434.
      // The two offshore halves overlap by 0.01 degree: 4467 ends at -59.99 and 4468 starts at
      // -60.00.
      _init._cs.Add( 4467, @"Trinidad and Tobago - offshore west of 60�W",
                                 -62.09,  9.83, -59.99, 12.34 ) ; // ID 4467.
      _init._cs.Add( 4468, @"Trinidad and Tobago - offshore east of 60�W",
                                 -60.00,  9.95, -57.28, 12.19 ) ; // ID 4468.
      // These corridor entries are small boxes that lie inside the much larger Great Britain boxes
      // above, so a point can match several entries at once.
      _init._cs.Add( 4582, @"UK - London to Birmingham and Crewe",
                                  -2.75, 51.45,  0.00, 53.30 ) ; // ID 4582.
      _init._cs.Add( 4583, @"UK - Liverpool to Leeds",
                                  -3.14, 53.32, -1.35, 53.90 ) ; // ID 4583.
      _init._cs.Add( 4588, @"UK - London to Sheffield",
                                  -1.89, 51.46,  0.15, 53.41 ) ; // ID 4588.
      _init._cs.Add( 4589, @"UK - Aberdeen to Inverness",
                                  -4.30, 57.10, -2.10, 57.70 ) ; // ID 4589.
      _init._cs.Add( 4607, @"UK - Glasgow to Kilmarnock",
                                  -4.65, 55.55, -4.05, 55.95 ) ; // ID 4607.
      // This box is wider than mainland 2792 in every direction: for example, its west edge is
      // -8.69 against -7.06, and its north edge is 60.93 against 58.71.
      _init._cs.Add( 4616, @"UK - Great Britain onshore; Isle of Man",
                                  -8.69, 49.81, 1.90, 60.93 ) ; // ID 4616.
      _init._cs.Add( 4620, @"UK - Tweedmouth to Aberdeen",
                                  -3.55, 55.55, -1.95, 57.20 ) ; // ID 4620.
      _init._cs.Add( 4621, @"UK - Newcastle to Ashington",
                                  -1.90, 54.85, -1.30, 55.30 ) ; // ID 4621.
      _init._cs.Add( 4622, @"UK - Oxford to Bedford",
                                  -1.43, 51.70, -0.36, 52.24 ) ; // ID 4622.
      // Oblast boxes are rectangles, so neighbouring oblasts overlap. For example, Cherkasy 4624
      // reaches east to 32.89 while Dnipropetrovsk 4627 starts at 32.95, and Chernihiv 4625 starts
      // at 30.48, inside Cherkasy's 29.60 to 32.89.
      _init._cs.Add( 4624, @"Ukraine - Cherkasy oblast",
                                  29.60, 48.45, 32.89, 50.23 ) ; // ID 4624.
      _init._cs.Add( 4625, @"Ukraine - Chernihiv oblast",
                                  30.48, 50.34, 33.51, 52.38 ) ; // ID 4625.
      _init._cs.Add( 4626, @"Ukraine - Chernivtsi oblast",
                                  24.90, 47.72, 27.53, 48.68 ) ; // ID 4626.
      _init._cs.Add( 4627, @"Ukraine - Dnipropetrovsk oblast",
                                  32.95, 47.45, 36.94, 49.19 ) ; // ID 4627.
      _init._cs.Add( 4628, @"Ukraine - Donetsk oblast",
                                  36.54, 46.86, 39.09, 49.23 ) ; // ID 4628.
      _init._cs.Add( 4629, @"Ukraine - Ivano-Frankivsk oblast",
                                  23.53, 47.72, 25.65, 49.56 ) ; // ID 4629.
      _init._cs.Add( 4648, @"Ukraine - Crimea",
                                  32.47, 44.38, 36.65, 46.24 ) ; // ID 4648.
      _init._cs.Add( 4652, @"UK - Cardiff to Lincoln",
                                  -3.27, 51.35, -0.36, 53.26 ) ; // ID 4652.
      _init._cs.Add( 4655, @"UK - Manchester to Dore",
                                  -2.40, 53.25, -1.39, 53.55 ) ; // ID 4655.
      // Here the first longitude, 167.65, is greater than the third, -65.69, so the box cannot be
      // read as a plain min-to-max range. Its extent runs east from 167.65 across ±180 to -65.69,
      // which is 12.35 plus 114.31, or 126.66 degrees. IDs 1246, 1330, 2157, 2373, 1337 and 1511
      // use the same form.
      _init._cs.Add( 1245, @"USA",
                                167.65,  15.56, -65.69, 74.71 ) ; // ID 1245.
      _init._cs.Add( 1246, @"United States Minor Outlying Islands",
                                163.07,  -3.74, -157.41, 31.8 ) ; // ID 1246.
      _init._cs.Add( 1247, @"Uruguay",
                                -58.49, -37.77, -50.01, -30.09 ) ; // ID 1247.
      // Alaska wraps the same way: from 172.42 to 180 is 7.58 degrees, and from -180 to -129.99 is
      // 50.01 degrees, so the box is 57.59 degrees wide.
      _init._cs.Add( 1330, @"USA - Alaska",
                                172.42,  51.30, -129.99, 71.40 ) ; // ID 1330.
      _init._cs.Add( 1331, @"USA - Alaska - St. George Island",
                               -169.88,  56.49, -169.38,  56.67 ) ; // ID 1331.
      _init._cs.Add( 1332, @"USA - Alaska - St. Lawrence Island",
                               -171.97,  62.89, -168.59,  63.84 ) ; // ID 1332.
      _init._cs.Add( 1333, @"USA - Alaska - St. Paul Island",
                               -170.51,  57.06, -170.04,  57.28 ) ; // ID 1333.
      _init._cs.Add( 1372, @"USA - Alabama",
                                -88.48, 30.14, -84.89, 35.02 ) ; // ID 1372.
      _init._cs.Add( 1373, @"USA - Arizona",
                               -114.81,  31.33, -109.04,  37.01 ) ; // ID 1373.
      // These 6-degree bands overlap their neighbour by 0.01 degree: 2133 ends at -161.99 and 2134
      // starts at -162.00.
      _init._cs.Add( 2133, @"USA - 168�W to 162�W - AK, OCS",
                               -168.00, 49.52, -161.99, 74.29 ) ; // ID 2133.
      _init._cs.Add( 2134, @"USA - 162�W to 156�W - AK, OCS",
                               -162.00, 50.98, -155.99, 74.71 ) ; // ID 2134.
      _init._cs.Add( 2135, @"USA - 156�W to 150�W - AK, OCS",
                               -156.00, 52.15, -149.99, 74.71 ) ; // ID 2135.
      _init._cs.Add( 2136, @"USA - 150�W to 144�W - AK, OCS",
                               -150.00, 54.05, -143.99, 74.13 ) ; // ID 2136.
      _init._cs.Add( 2154, @"USA - Alabama - SPCS - E",
                                -86.79, 30.99, -84.89, 35.00 ) ; // ID 2154.
      _init._cs.Add( 2155, @"USA - Alabama - SPCS - W",
                                -88.48, 30.14, -86.30, 35.02 ) ; // ID 2155.
      _init._cs.Add( 2156, @"USA - Alaska - Panhandle",
                               -141.00,  54.61, -129.99,  60.35 ) ; // ID 2156.
      // 2157 covers both Aleutian halves given below. Its west 172.42 and south 51.30 come from
      // 2388, and its east -164.84 and north 54.34 come from 2387.
      _init._cs.Add( 2157, @"USA - Alaska - Aleutian Islands",
                                172.42, 51.30, -164.84, 54.34 ) ; // ID 2157.
      // The 4-degree Alaska bands below mostly end or start 0.01 past the round meridian, for
      // example -144.01 here and -152.01 in 2160.
      _init._cs.Add( 2158, @"USA - Alaska - 144�W to 141�W",
                               -144.01,  59.72, -140.98, 70.16 ) ; // ID 2158.
      _init._cs.Add( 2159, @"USA - Alaska - 148�W to 144�W",
                               -148.00,  59.72, -144.00, 70.38 ) ; // ID 2159.
      _init._cs.Add( 2160, @"USA - Alaska - 152�W to 148�W",
                               -152.01,  59.11, -147.99, 70.63 ) ; // ID 2160.
      _init._cs.Add( 2161, @"USA - Alaska - 156�W to 152�W",
                               -156.00,  55.72, -151.86, 71.28 ) ; // ID 2161.
      _init._cs.Add( 2162, @"USA - Alaska - 160�W to 156�W",
                               -160.00,  54.89, -155.99, 71.40 ) ; // ID 2162.
      _init._cs.Add( 2163, @"USA - Alaska - 164�W to 160�W",
                               -164.01,  54.32, -160.00, 70.74 ) ; // ID 2163.
      _init._cs.Add( 2164, @"USA - Alaska - north of 54.5�N; 168�W to 164�W",
                               -168.26,  54.34, -164.00, 69.05 ) ; // ID 2164.
      _init._cs.Add( 2165, @"USA - Alaska - north of 54.5�N; west of 168�W",
                               -173.16,  56.49, -168.00, 65.82 ) ; // ID 2165.
      _init._cs.Add( 2373, @"USA - Alaska including EEZ",
                                167.65,  47.88, -129.99, 74.71 ) ; // ID 2373.
      _init._cs.Add( 2387, @"USA - Alaska - Aleutian Islands east of 180�E",
                               -178.30,  51.54, -164.84, 54.34 ) ; // ID 2387.
      _init._cs.Add( 2388, @"USA - Alaska - Aleutian Islands west of 180�W",
                                172.42,  51.30, 179.86,  53.07 ) ; // ID 2388.
      _init._cs.Add( 2412, @"USA - Alaska mainland",
                               -168.26,  54.34, -129.99,  71.40 ) ; // ID 2412.
      _init._cs.Add( 3324, @"Ukraine - onshore",
                                 22.15, 44.32, 40.18, 52.38 ) ; // ID 3324.
      _init._cs.Add( 3326, @"Uruguay - onshore",
                                -58.49, -35.00, -53.09, -30.09 ) ; // ID 3326.
      // 3373's east edge 180.00 and 3374's west edge -180.00 are the same meridian written two
      // ways. Neither entry wraps, because in each one west is less than east.
      _init._cs.Add( 3373, @"USA - 174�E to 180�E - AK, OCS",
                                 174.00, 47.92, 180.00,  56.67 ) ; // ID 3373.
      _init._cs.Add( 3374, @"USA - 180�W to 174�W - AK, OCS",
                                -180.00, 47.88, -173.99, 63.21 ) ; // ID 3374.
      _init._cs.Add( 3375, @"USA - 174�W to 168�W - AK, OCS",
                               -174.00, 48.66, -167.99, 73.05 ) ; // ID 3375.
      // MarkDeprecated is called on the value returned by Add, so the entry is still added under
      // its ID and is only flagged afterwards. This entry's coordinates are close to 3373's but
      // use rounder numbers.
      _init._cs.Add( 3483, @"USA - 174�E to 180�E - AK",
                                 174.00, 48.00, 180.00,  59.80 )
                                                 .MarkDeprecated( true ) ; // ID 3483.
      // Last entry of this method; ID 3485 continues the same run at the start of AddAreasPart14B.
      _init._cs.Add( 3484, @"USA - 180�W to 174�W - AK",
                                -180.00, 48.00, -174.00, 63.30 )
                                                 .MarkDeprecated( true ) ; // ID 3484.
                       }

      /// <summary>
      /// Adds the second half of the batch: the remaining flagged Alaska bands, Hawaii entries,
      /// 6-degree USA bands and their GoM OCS and onshore variants, Uruguay halves, more Ukraine
      /// areas, state boxes, and Arizona, Arkansas and California zones. It takes the same ref init
      /// value as AddAreasPart14A and appends to the same collection.
      /// </summary>
      internal static void AddAreasPart14B( ref TAreaListInit _init )
      {
      _init._cs.Add( 3485, @"USA - 174�W to 168�W - AK",
                                -174.00, 48.70, -168.00, 73.00 )
                                                 .MarkDeprecated( true ) ; // ID 3485.
      _init._cs.Add( 3486, @"USA - 168�W to 162�W - AK",
                                -168.00, 49.60, -162.00, 74.30 )
                                                 .MarkDeprecated( true ) ; // ID 3486.
      _init._cs.Add( 3487, @"USA - 162�W to 156�W - AK",
                                -162.00, 51.10, -156.00, 74.70 )
                                                 .MarkDeprecated( true ) ; // ID 3487.
      // The onshore Hawaii part of this band is a small box. Combined entry 3489 stretches from
      // 15.57 in the south to Alaska's 74.71 in the north.
      _init._cs.Add( 3488, @"USA - 162�W to 156�W onshore - HI",
                               -160.30,  19.51, -156.00, 22.29 ) ; // ID 3488.
      _init._cs.Add( 3489, @"USA - 162�W to 156�W - AK, HI",
                               -162.00, 15.57, -155.99,  74.71 ) ; // ID 3489.
      _init._cs.Add( 3490, @"USA - 156�W to 150�W - AK",
                               -156.00, 52.10, -150.00, 74.70 )
                                                 .MarkDeprecated( true ) ; // ID 3490.
      _init._cs.Add( 3491, @"USA - 156�W to 150�W onshore - HI",
                               -156.00,  18.87, -154.74, 20.86 ) ; // ID 3491.
      _init._cs.Add( 3492, @"USA - 156�W to 150�W - AK, HI",
                               -156.00, 15.56, -149.99,  74.71 ) ; // ID 3492.
      _init._cs.Add( 3493, @"USA - 150�W to 144�W - AK",
                               -150.00, 54.00, -144.00, 74.20 )
                                                 .MarkDeprecated( true ) ; // ID 3493.
      // Adjacent bands usually overlap by 0.01 degree (3494 ends at -137.99 and 3495 starts at
      // -138.00). Some pairs share an exact edge instead: 3495 and 3496 at -132.00, and 3498 and
      // 3499 at -114.00.
      _init._cs.Add( 3494, @"USA - 144�W to 138�W",
                               -144.00, 53.47, -137.99, 73.59 ) ; // ID 3494.
      _init._cs.Add( 3495, @"USA - 138�W to 132�W",
                               -138.00, 53.60, -131.99, 73.04 ) ; // ID 3495.
      _init._cs.Add( 3496, @"USA - 132�W to 126�W",
                               -132.00, 35.38, -126.00, 56.84 ) ; // ID 3496.
      _init._cs.Add( 3497, @"USA - 126�W to 120�W",
                               -126.00, 30.54, -119.99, 49.09 ) ; // ID 3497.
      _init._cs.Add( 3498, @"USA - 120�W to 114�W",
                               -120.00, 30.88, -114.00, 49.01 ) ; // ID 3498.
      _init._cs.Add( 3499, @"USA - 114�W to 108�W",
                               -114.00, 31.33, -108.00, 49.01 ) ; // ID 3499.
      _init._cs.Add( 3500, @"USA - 108�W to 102�W",
                               -108.00, 28.98, -102.00, 49.01 ) ; // ID 3500.
      _init._cs.Add( 3501, @"USA - 102�W to 96�W",
                               -102.00, 25.83,  -96.00, 49.01 ) ; // ID 3501.
      _init._cs.Add( 3502, @"USA - 96�W to 90�W",
                                -96.01, 25.61,  -90.00, 49.38 ) ; // ID 3502.
      _init._cs.Add( 3503, @"USA - 90�W to 84�W",
                                -90.00, 23.97,  -84.00, 48.32 ) ; // ID 3503.
      _init._cs.Add( 3504, @"USA - 84�W to 78�W",
                                -84.00, 23.81,  -78.00, 46.13 ) ; // ID 3504.
      _init._cs.Add( 3505, @"USA - 78�W to 72�W",
                                -78.00, 28.28,  -72.00, 45.03 ) ; // ID 3505.
      _init._cs.Add( 3506, @"USA - 72�W to 66�W",
                                -72.00, 33.61,  -65.99, 47.47 ) ; // ID 3506.
      // 3637 is the union of band 3501 and GoM OCS entry 2171. It takes west -102.00, south 25.83
      // and north 49.01 from 3501, and east -95.87 from 2171. 3640, 3641 and 3642 widen their
      // bands the same way with 2172, 2173 and 2174.
      _init._cs.Add( 3637, @"USA - 102�W to 96�W and GoM OCS",
                               -102.00, 25.83, -95.87, 49.01 ) ; // ID 3637.
      _init._cs.Add( 3640, @"USA - 96�W to 90�W and GoM OCS",
                                -96.01, 25.61, -89.86, 49.38 ) ; // ID 3640.
      _init._cs.Add( 3641, @"USA - 90�W to 84�W and GoM OCS",
                                -90.01, 23.95, -83.91, 48.32 ) ; // ID 3641.
      _init._cs.Add( 3642, @"USA - 84�W to 78�W and GoM OCS",
                                -84.09, 23.81, -77.99, 46.13 ) ; // ID 3642.
      // The two halves meet exactly at -54.00. Together they rebuild 1247: west -58.49 and north
      // -30.09 come from 3826, and south -37.77 and east -50.01 come from 3828.
      _init._cs.Add( 3826, @"Uruguay - west of 54�W",
                                -58.49, -36.63, -54.00, -30.09 ) ; // ID 3826.
      _init._cs.Add( 3828, @"Uruguay - east of 54�W",
                                -54.00, -37.77, -50.01, -31.90 ) ; // ID 3828.
      // Onshore variants trim their band to land. For example, 3857 starts at -124.79 instead of
      // -126.00.
      _init._cs.Add( 3852, @"USA - 120�W to 114�W onshore",
                               -120.00, 32.26, -114.00, 49.01 ) ; // ID 3852.
      _init._cs.Add( 3857, @"USA - 126�W to 120�W onshore",
                               -124.79, 33.85, -119.99, 49.05 ) ; // ID 3857.
      _init._cs.Add( 3860, @"USA - 102�W to 96�W onshore",
                               -102.00, 25.83, -95.99, 49.01 ) ; // ID 3860.
      _init._cs.Add( 3861, @"USA - 96�W to 90�W onshore",
                                -96.00, 28.42, -89.99, 49.38 ) ; // ID 3861.
      _init._cs.Add( 3862, @"USA - 90�W to 84�W onshore",
                                -90.00, 28.85, -83.99, 48.32 ) ; // ID 3862.
      _init._cs.Add( 3863, @"USA - 84�W to 78�W onshore",
                                -84.01, 24.41, -78.00, 46.13 ) ; // ID 3863.
      _init._cs.Add( 3868, @"USA - 78�W to 72�W onshore",
                                -78.00, 33.84, -72.00, 45.03 ) ; // ID 3868.
      _init._cs.Add( 3871, @"USA - 72�W to 66�W onshore",
                                -72.00, 40.96, -66.91, 47.47 ) ; // ID 3871.
      _init._cs.Add( 3895, @"Ukraine - west of 24�E",
                                 22.15, 47.95, 24.00, 51.66 ) ; // ID 3895.
      _init._cs.Add( 3906, @"Ukraine - west of 22.5�E",
                                 22.15, 48.24, 22.50, 48.98 ) ; // ID 3906.
      _init._cs.Add( 4435, @"Ukraine - west of 25�E",
                                 22.15, 47.71, 25.01, 51.92 ) ; // ID 4435.
      // Central and east Pima boxes overlap by 0.01 degree (-111.56 against -111.57). Mt. Lemmon,
      // -110.87 to -110.61 and 32.33 to 32.49, lies wholly inside the east box.
      _init._cs.Add( 4460, @"USA - Arizona - Pima county central",
                               -112.52, 31.50, -111.56, 32.51 ) ; // ID 4460.
      _init._cs.Add( 4472, @"USA - Arizona - Pima county east",
                               -111.57, 31.43, -110.44, 32.52 ) ; // ID 4472.
      _init._cs.Add( 4473, @"USA - Arizona - Pima county Mt. Lemmon",
                               -110.87, 32.33, -110.61, 32.49 ) ; // ID 4473.
      _init._cs.Add( 4623, @"Ukraine - Kyiv city",
                                 30.23, 50.21, 30.83, 50.59 ) ; // ID 4623.
      _init._cs.Add( 4630, @"Ukraine - Kharkiv oblast",
                                 34.84, 48.52, 38.10, 50.46 ) ; // ID 4630.
      _init._cs.Add( 4631, @"Ukraine - Kherson oblast",
                                 31.51, 45.75, 35.10, 47.60 ) ; // ID 4631.
      _init._cs.Add( 4632, @"Ukraine - Khmelnytskyi oblast",
                                 26.13, 48.45, 27.90, 50.59 ) ; // ID 4632.
      _init._cs.Add( 4633, @"Ukraine - Kyiv oblast",
                                 29.26, 49.17, 32.16, 51.55 ) ; // ID 4633.
      _init._cs.Add( 4634, @"Ukraine - Kirovohrad oblast",
                                 29.74, 47.74, 33.90, 49.25 ) ; // ID 4634.
      _init._cs.Add( 4635, @"Ukraine - Luhansk oblast",
                                 37.83, 47.82, 40.23, 50.09 ) ; // ID 4635.
      _init._cs.Add( 4636, @"Ukraine - Lviv oblast",
                                 22.64, 48.71, 25.42, 50.65 ) ; // ID 4636.
      _init._cs.Add( 4637, @"Ukraine - Mykolaiv oblast",
                                 30.20, 46.36, 33.18, 48.23 ) ; // ID 4637.
      _init._cs.Add( 4638, @"Ukraine - Odessa oblast",
                                 28.21, 45.20, 31.29, 48.23 ) ; // ID 4638.
      _init._cs.Add( 4639, @"Ukraine - Poltava oblast",
                                 32.08, 48.74, 35.48, 50.55 ) ; // ID 4639.
      _init._cs.Add( 4640, @"Ukraine - Rivne oblast",
                                 25.08, 50.00, 27.73, 51.95 ) ; // ID 4640.
      _init._cs.Add( 4641, @"Ukraine - Sumy oblast",
                                 32.93, 50.10, 35.67, 52.37 ) ; // ID 4641.
      _init._cs.Add( 4642, @"Ukraine - Ternopil oblast",
                                 24.71, 48.50, 26.44, 50.27 ) ; // ID 4642.
      _init._cs.Add( 4643, @"Ukraine - Vinnytsia oblast",
                                 27.37, 48.06, 30.02, 49.89 ) ; // ID 4643.
      _init._cs.Add( 4644, @"Ukraine - Volyn oblast",
                                 23.60, 50.28, 26.10, 51.97 ) ; // ID 4644.
      _init._cs.Add( 4645, @"Ukraine - Zakarpattia oblast",
                                 22.13, 47.89, 24.62, 49.10 ) ; // ID 4645.
      _init._cs.Add( 4646, @"Ukraine - Zaporizhzhia oblast",
                                 34.17, 46.07, 37.24, 48.14 ) ; // ID 4646.
      _init._cs.Add( 4647, @"Ukraine - Zhytomyr oblast",
                                 27.19, 49.58, 29.73, 51.68 ) ; // ID 4647.
      _init._cs.Add( 4649, @"Ukraine - Sevastopol",
                                 33.37, 44.38, 33.92, 44.84 ) ; // ID 4649.
      // 4650 has exactly the same box as oblast 4633, because the Kyiv city box 4623 (30.23 to
      // 30.83, 50.21 to 50.59) already lies inside it.
      _init._cs.Add( 4650, @"Ukraine - Kyiv city and oblast",
                                 29.26, 49.17, 32.16, 51.55 ) ; // ID 4650.
      // This box is the union of 4640 and 4632: west 25.08 and north 51.95 come from Rivne, and
      // south 48.45 and east 27.90 come from Khmelnytskyi.
      _init._cs.Add( 4651, @"Ukraine - Rivne and Khmelnytskyi oblasts",
                                 25.08, 48.45, 27.90, 51.95 ) ; // ID 4651.
      // Each edge matches an onshore band: west -124.79 from 3857, south 24.41 from 3863, east
      // -66.91 from 3871 and north 49.38 from 3861.
      _init._cs.Add( 1323, @"USA - CONUS - onshore",
                               -124.79, 24.41, -66.91, 49.38 ) ; // ID 1323.
      // The union of the island boxes 1546 to 1550: west -160.30 from Niihau, south 18.87 and east
      // -154.74 from the island of Hawaii, and north 22.29 from Kauai.
      _init._cs.Add( 1334, @"USA - Hawaii - onshore",
                               -160.30, 18.87, -154.74, 22.29 ) ; // ID 1334.
      // This box also runs across ±180 (144.58 to -64.51), and its south edge, -14.59, lies below
      // the equator.
      _init._cs.Add( 1337, @"USA - HARN",
                                144.58, -14.59, -64.51,  71.40 ) ; // ID 1337.
      _init._cs.Add( 1374, @"USA - Arkansas",
                                -94.62, 33.01, -89.64, 36.50 ) ; // ID 1374.
      // The zone boxes supply these edges: west -124.45 and north 42.01 from 2175, south 32.53
      // from 2180, and east -114.12 from 2179 and 2182.
      _init._cs.Add( 1375, @"USA - California",
                               -124.45, 32.53, -114.12,  42.01 ) ; // ID 1375.
      _init._cs.Add( 1376, @"USA - Colorado",
                               -109.06, 36.98, -102.04, 41.01 ) ; // ID 1376.
      _init._cs.Add( 1377, @"USA - Connecticut",
                                -73.73, 40.98, -71.78, 42.05 ) ; // ID 1377.
      _init._cs.Add( 1378, @"USA - Delaware",
                                -75.80, 38.44, -74.97, 39.85 ) ; // ID 1378.
      _init._cs.Add( 1379, @"USA - Florida",
                                -87.63, 24.41, -79.97, 31.01 ) ; // ID 1379.
      _init._cs.Add( 1380, @"USA - Georgia",
                                -85.61, 30.36, -80.77, 35.01 ) ; // ID 1380.
      _init._cs.Add( 1381, @"USA - Idaho",
                               -117.24, 41.99, -111.04,  49.01 ) ; // ID 1381.
      _init._cs.Add( 1382, @"USA - Illinois",
                                -91.52, 36.98, -87.02, 42.51 ) ; // ID 1382.
      _init._cs.Add( 1383, @"USA - Indiana",
                                -88.06, 37.77, -84.78,  41.77 ) ; // ID 1383.
      _init._cs.Add( 1511, @"USA - CONUS and Alaska; PRVI",
                                167.65, 14.92, -63.88,  74.71 ) ; // ID 1511.
      _init._cs.Add( 1546, @"USA - Hawaii - island of Hawaii - onshore",
                               -156.10, 18.87, -154.74, 20.33 ) ; // ID 1546.
      _init._cs.Add( 1547, @"USA - Hawaii - Maui; Kahoolawe; Lanai; Molokai - onshore",
                               -157.36, 20.45, -155.93, 21.26 ) ; // ID 1547.
      _init._cs.Add( 1548, @"USA - Hawaii - Oahu - onshore",
                               -158.33, 21.20, -157.61, 21.75 ) ; // ID 1548.
      _init._cs.Add( 1549, @"USA - Hawaii - Kauai - onshore",
                               -159.85, 21.81, -159.23, 22.29 ) ; // ID 1549.
      _init._cs.Add( 1550, @"USA - Hawaii - Niihau - onshore",
                               -160.30, 21.73, -159.99, 22.07 ) ; // ID 1550.
      // The Arizona zones overlap: C runs to -110.44 while E starts at -111.71, and W ends at
      // -112.52 while C starts at -113.35.
      _init._cs.Add( 2166, @"USA - Arizona - SPCS - C",
                               -113.35, 31.33, -110.44,  37.01 ) ; // ID 2166.
      _init._cs.Add( 2167, @"USA - Arizona - SPCS - E",
                               -111.71, 31.33, -109.04,  37.01 ) ; // ID 2167.
      _init._cs.Add( 2168, @"USA - Arizona - SPCS - W",
                               -114.81, 32.05, -112.52,  37.00 ) ; // ID 2168.
      _init._cs.Add( 2169, @"USA - Arkansas - SPCS - N",
                                -94.62, 34.67, -89.64, 36.50 ) ; // ID 2169.
      _init._cs.Add( 2170, @"USA - Arkansas - SPCS - S",
                                -94.48, 33.01, -90.40, 35.10 ) ; // ID 2170.
      _init._cs.Add( 2171, @"USA - GoM OCS - west of 96�W",
                               -97.22, 25.97, -95.87, 28.43 ) ; // ID 2171.
      // This band starts at -96.00, while 2171 ends at -95.87, so the two overlap by 0.13 degree.
      _init._cs.Add( 2172, @"USA - GoM OCS - 96�W to 90�W",
                                -96.00, 25.61,  -89.86, 29.73 ) ; // ID 2172.
      _init._cs.Add( 2173, @"USA - GoM OCS - 90�W to 84�W",
                                -90.01, 23.95, -83.91, 30.25 ) ; // ID 2173.
      _init._cs.Add( 2174, @"USA - GoM OCS - east of 84�W",
                                -84.09, 23.82,  -81.17, 29.94 ) ; // ID 2174.
      _init._cs.Add( 2175, @"USA - California - SPCS - 1",
                               -124.45, 39.59, -119.99, 42.01 ) ; // ID 2175.
      _init._cs.Add( 2176, @"USA - California - SPCS - 2",
                               -124.06, 38.02, -119.54, 40.16 ) ; // ID 2176.
      _init._cs.Add( 2177, @"USA - California - SPCS - 3",
                               -123.02, 36.73, -117.83, 38.71 ) ; // ID 2177.
      _init._cs.Add( 2178, @"USA - California - SPCS - 4",
                               -122.01, 35.78, -115.62, 37.58 ) ; // ID 2178.
      // 2179 and 2182 carry the same zone number under different labels, and their boxes differ
      // only in the west edge (-121.43 against -121.42). Zone 7 in 2181 lies wholly inside 2179's
      // box.
      _init._cs.Add( 2179, @"USA - California - SPCS27 - 5",
                               -121.43, 32.76, -114.12, 35.81 ) ; // ID 2179.
      _init._cs.Add( 2180, @"USA - California - SPCS - 6",
                               -118.15, 32.53, -114.42, 34.08 ) ; // ID 2180.
      _init._cs.Add( 2181, @"USA - California - SPCS27 - 7",
                               -118.96, 33.66, -117.63, 34.83 ) ; // ID 2181.
      // Last entry of the batch; the method ends after it.
      _init._cs.Add( 2182, @"USA - California - SPCS83 - 5",
                               -121.42, 32.76, -114.12, 35.81 ) ; // ID 2182.
                       }
    #endregion

  } // 	DRAROVEL_CSAreaList
} // 	namespace
