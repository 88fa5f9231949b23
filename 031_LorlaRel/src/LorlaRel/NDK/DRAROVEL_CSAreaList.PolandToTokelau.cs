/*
 * Loads a fixed table of named geographic areas into the list held by the context's _cs member,
 * through two static internal methods of a partial class that each take that context by ref. Each
 * Add call passes an integer code, a display name and four numbers; by their values the first and
 * third are longitudes and the second and fourth are latitudes, forming a west, south, east, north
 * box. Some calls chain MarkDeprecated(true) onto the value Add returns, so Add yields the entry
 * it just created. Neither method reads anything the other writes; they only append entries, not
 * in numeric code order.
 */
namespace LorlaRel.NDK
{
	using System.Windows.Forms ;
	
	using LorlaRel;

	/// <summary>
	/// Coordinate system area list.
	/// </summary>
	public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
	{
		/// <summary>
		/// Appends the first slice of areas: Poland zones, Russian longitude strips of 6 and 3
		/// degrees, Portuguese islands, several countries with whole-country boxes, then Thailand,
		/// Suriname, Syria, Spain, Sweden, St Helena and the small Caribbean states on the
		/// following lines. The Russian strip 2706 has a west bound of 178.50 and an east bound of
		/// -178.50, so the box crosses the antimeridian. Its width comes out as (-178.50 + 360) -
		/// 178.50 = 3.00 degrees only after wrapping. Any code that reads these boxes must not
		/// assume the third value exceeds the first.
		/// </summary>
		static internal void addAreasPolandToSuriname( ref DRAROVEL_CSAreaList.AreaSliceContext areas ) { areas._cs.Add (  1517 , "Poland - zone III"                   ,  14.14 ,  52.16 ,  20.00 ,  54.89 ) ;                                                                     areas._cs.Add (  1518 ,  "Poland - zone IV"  ,  14.14,  49.39,  19.09,  53.34);                                                                                                                                                                                                                                                                 areas._cs.Add (  1519 ,   "Poland - zone V"  ,  18.33,  49.39,  19.67,  51.34);                                                                                                                                                                                                                                                                 areas._cs.Add (  1520 , "Poland - west of 16.5�E"             ,  14.14 ,  50.26 ,  16.50 ,  55.35 ) ;                                                                     areas._cs.Add (  1764 , "Russia - 24�E to 30�E onshore"       ,  26.61 ,  55.69 ,  30.00 ,  69.47 ) ; areas._cs.Add (  1765 , "Russia - 30�E to 36�E onshore"       ,  30.00 ,  50.34 ,  36.00 ,  70.02 ) ; areas._cs.Add (  1777 , "Russia - 102�E to 108�E onshore"     , 102.00 ,  49.64 , 108.00 ,  79.48 ) ; areas._cs.Add (  1778 , "Russia - 108�E to 114�E onshore"     , 108.00 ,  49.14 , 114.00 ,  76.81 ) ; areas._cs.Add (  1779 , "Russia - 114�E to 120�E onshore"     , 114.00 ,  49.51 , 120.00 ,  75.96 ) ; areas._cs.Add (  1780 ,  "Russia - 120�E to 126�E onshore"    , 120.00 ,  51.51 , 126.00 ,  74.00 );                                                                     areas._cs.Add (  2690 , "Russia - 130.5�E to 133.5�E onshore" , 130.50 ,  42.25 , 133.50 ,  71.99 ) ; areas._cs.Add (  2691 , "Russia - 133.5�E to 136.5�E onshore" , 133.50 ,  42.74 , 136.50 ,  75.90 ) ; areas._cs.Add (  2692 , "Russia - 136.5�E to 139.5�E onshore" , 136.50 ,  44.76 , 139.50 ,  76.27 ) ; areas._cs.Add (  2693 , "Russia - 139.5�E to 142.5�E onshore" , 139.50 ,  45.84 , 142.50 ,  76.23 ) ; areas._cs.Add (  2694 , "Russia - 142.5�E to 145.5�E onshore" , 142.50 ,  43.61 , 145.50 ,  75.98 ) ; areas._cs.Add (  2695 , "Russia - 145.5�E to 148.5�E onshore" , 145.50 ,  43.60 , 148.50 ,  76.76 ) ; areas._cs.Add (  2696 , "Russia - 148.5�E to 151.5�E onshore" , 148.50 ,  45.21 , 151.50 ,  76.82 ) ; areas._cs.Add (  2697 , "Russia - 151.5�E to 154.5�E onshore" , 151.50 ,  46.72 , 154.50 ,  76.26 ) ; areas._cs.Add (  2698 , "Russia - 154.5�E to 157.5�E onshore" , 154.50 ,  49.02 , 157.50 ,  77.20 ) ; areas._cs.Add (  2699 , "Russia - 157.5�E to 160.5�E onshore" , 157.50 ,  51.36 , 160.50 ,  71.12 ) ; areas._cs.Add (  2700 , "Russia - 160.5�E to 163.5�E onshore" , 160.50 ,  54.34 , 163.50 ,  70.98 ) ; areas._cs.Add (  2701 , "Russia - 163.5�E to 166.5�E onshore" , 163.50 ,  54.69 , 166.50 ,  69.82 ) ; areas._cs.Add (  2702 , "Russia - 166.5�E to 169.5�E onshore" , 166.50 ,  54.45 , 169.50 ,  70.07 ) ; areas._cs.Add (  2703 , "Russia - 169.5�E to 172.5�E onshore" , 169.50 ,  59.86 , 172.50 ,  70.19 ) ; areas._cs.Add (  2704 , "Russia - 172.5�E to 175.5�E onshore" , 172.50 ,  60.99 , 175.50 ,  70.02 ) ; areas._cs.Add (  2705 , "Russia - 175.5�E to 178.5�E onshore" , 175.50 ,  62.09 , 178.50 ,  71.10 ) ; areas._cs.Add (  2706 , "Russia - 178.5�E to 178.5�W onshore" , 178.50 ,  62.24 , -178.50,  71.65 ) ; areas._cs.Add (  2707 , "Russia - 178.5�W to 175.5�W onshore" ,-178.50 ,  64.74 , -175.50,  71.61 ) ; areas._cs.Add (  2708 , "Russia - 175.5�W to 172.5�W onshore" ,-175.50 ,  64.20 , -172.50,  67.78 ) ; areas._cs.Add (  2709 , "Russia - 172.5�W to 169.5�W onshore" ,-172.50 ,  64.35 , -169.57,  67.06 ) ; areas._cs.Add (  2747 , "Russia - 19.5�E to 22.5�E onshore"    ,  19.57 ,  54.32 ,  22.50 ,  55.32 ) ; areas._cs.Add (  2748 , "Russia - 22.5�E to 25.5�E onshore"    ,  22.50 ,  54.34 ,  22.87 ,  55.07 ) ; areas._cs.Add (  2749 , "Russia - 25.5�E to 28.5�E onshore"    ,  26.61 ,  56.05 ,  28.51 ,  68.93 ) ; areas._cs.Add (  2750 , "Russia - 28.5�E to 31.5�E onshore"    ,  28.50 ,  52.85 ,  31.50 ,  69.85 ) ; areas._cs.Add (  2751 , "Russia - 31.5�E to 34.5�E onshore"    ,  31.50 ,  51.24 ,  34.50 ,  70.02 ) ; areas._cs.Add (  2779 , "Portugal - Selvagens onshore"    ,  -16.11 ,   29.98 ,  -15.79 ,   30.21 ) ; areas._cs.Add (  2870 , "Portugal - Madeira and Porto Santo islands onshore" ,  -17.31 ,   32.58 ,  -16.23 ,   33.15 ) ; areas._cs.Add (  2871 , "Portugal - Azores E - S Miguel onshore" ,  -25.92 ,   37.65 ,  -25.08 ,   37.96 ) ; areas._cs.Add (  2872 , "Portugal - Azores C - Terceira onshore" ,  -27.44 ,   38.57 ,  -26.97 ,   38.86 ) ; areas._cs.Add (  2873 , "Portugal - Azores C - Faial onshore" ,  -28.90 ,   38.46 ,  -28.54 ,   38.70 ) ; areas._cs.Add (  2874 , "Portugal - Azores C - Pico onshore" ,  -28.61 ,   38.32 ,  -27.98 ,   38.61 ) ; areas._cs.Add (  2875 , "Portugal - Azores C - S Jorge onshore" ,  -28.37 ,   38.48 ,  -27.71 ,   38.80 ) ; areas._cs.Add (  3168 , "Poland - west of 18�E"            ,  14.14 ,  49.98 ,  18.00 ,  54.85 ).MarkDeprecated ( true ) ; areas._cs.Add (  3170 , "Poland - east of 24�E"            ,  24.00 ,  50.40 ,  24.16 ,  50.90 ).MarkDeprecated ( true ) ; areas._cs.Add (  3293 , "Poland - onshore"                   ,  14.14 ,  49.00 ,  24.15 ,  54.89 ) ; areas._cs.Add (  3294 , "Puerto Rico - onshore"               , -67.97 ,   17.87 , -65.19 ,   18.57 ) ; areas._cs.Add (  3295 , "Romania - onshore"                   ,  20.26 ,   43.62 ,  29.74 ,   48.27 ) ; areas._cs.Add (  3337 , "Reunion - onshore"                   ,  55.16 ,  -21.42 ,  55.91 ,  -20.81 ) ; areas._cs.Add (  3537 , "Portugal - mainland - offshore"    , -13.87 ,   34.91 ,  -7.24 ,   41.88 ) ; areas._cs.Add (  3670 , "Portugal - Azores and Madeira"     , -35.58  ,  29.24   , -12.48 ,   43.07 ) ; areas._cs.Add (  3677 , "Portugal - Azores 30�W to 24�W" ,  -30.00  ,  33.52   , -24.00 ,   42.96 ) ; areas._cs.Add (  1228 , "Taiwan"                            ,   114.32 ,   17.36 ,  123.61 ,   26.96 ) ; areas._cs.Add (  1229 , "Tajikistan"                        ,    67.36 ,   36.67 ,   75.19 ,   41.05 ) ; areas._cs.Add (  1230 , "Tanzania"                          ,    29.34 ,  -11.75 ,   43.29 ,   -0.99 ) ; areas._cs.Add (  1231 , "Thailand"                          ,    95.52 ,    5.63 ,  105.64 ,   20.46 ) ; areas._cs.Add (  1232 , "Togo"                              ,    -0.15 ,    2.91 ,    2.42 ,   11.14 ) ; areas._cs.Add (  1233 , "Tokelau"                           ,  -175.86 ,  -11.04 , -167.98 ,   -6.46 ) ; areas._cs.Add (  1361 , "Sudan - south"                       ,     0.00 ,    0.00 ,    0.00 ,    0.00 ).MarkDeprecated          ( true ) ;
		// The east-of-102 box starts at exactly 102.00, while the next entry's east bound is
		// 102.01. The two Thailand boxes therefore share a 0.01 degree sliver, and a point there
		// falls in both.
		areas._cs.Add (  1666, "Thailand - east of 102�E" ,  102.00,    6.02,  105.64,   18.44);
		areas._cs.Add (  1667, "Thailand - onshore and GoT 96�E to102�E" ,   97.34,    5.63,  102.01,   20.46);
		// Suriname is split into this offshore box and an onshore box added at the end of this
		// method (3312). Their latitudes overlap between 5.34 and 6.06.
		areas._cs.Add (  1727, "Suriname - offshore"      ,  -57.25,    5.34,  -52.66,    9.35);
		// Both southern Sudan entries carry an all-zero box and are marked deprecated, like 1361
		// above. The three Syria areas that follow are small field boxes, each well under two
		// degrees on a side.
		areas._cs.Add (  1846, "Sudan - south - west of 30�E" ,    0.00,    0.00,    0.00,    0.00).MarkDeprecated(true);areas._cs.Add (  1847, "Sudan - south - east of 30�E" ,    0.00,    0.00,    0.00,    0.00).MarkDeprecated(true);areas._cs.Add (  2327, "Syria - Al Whaleed area" ,   39.15,   35.33,   40.41,   35.90);  areas._cs.Add (  2328, "Syria - Shaddadeh area" ,   40.50,   35.79,   41.39,   36.50);   areas._cs.Add (  2329, "Syria - Deir area"     ,   39.30,   34.49,   40.81,   35.90);    areas._cs.Add (  2336, "Spain - mainland except northwest", -7.54, 35.26, 3.39, 43.56);
  // The northwest box runs from -9.37 to -4.5 in longitude, while 2336 starts at -7.54. The two
  // Spain mainland boxes overlap between -7.54 and -4.5, so membership in one does not exclude the
  // other.
  areas._cs.Add (  2337, "Spain - mainland northwest", -9.37, 41.5, -4.5, 43.82);
  areas._cs.Add (  2358, "Thailand - Bongkot field", 102.16, 6.74, 103.05, 8.16);
  // 2366 to 2368 share the outer longitudes -9.37 and 3.39 of the mainland onshore box, except the
  // southwest box, which stops at 0.28. The three entries describe overlapping parts rather than a
  // partition.
  areas._cs.Add (  2366, "Spain - mainland onshore", -9.37, 35.95, 3.39, 43.82);
  areas._cs.Add (  2367, "Spain - mainland northeast", -9.37, 39.96, 3.39, 43.82);
  areas._cs.Add (  2368, "Spain - mainland southwest", -7.54, 35.95, 0.28, 41.98);
  // The first Sweden family names each strip by a degrees-and-minutes value. Neighbouring boxes
  // overlap: 2833 ends at 13.11 and 2834 starts at 12.12, a shared band 0.99 degrees wide.
  areas._cs.Add (  2833, "Sweden - 12 00", 10.93, 56.74, 13.11, 60.13);
  areas._cs.Add (  2834, "Sweden - 13 30", 12.12, 55.28, 14.79, 62.28);
  areas._cs.Add (  2835, "Sweden - 15 00", 13.54, 55.95, 16.15, 61.62);
  areas._cs.Add (  2836, "Sweden - 16 30", 15.41, 56.15, 17.63, 62.26);
  areas._cs.Add (  2837, "Sweden - 18 00", 17.08, 58.66, 19.61, 60.7);
  areas._cs.Add (  2838, "Sweden - 14 15", 11.93, 61.55, 15.55, 64.39);
  areas._cs.Add (  2839, "Sweden - 15 45", 13.66, 60.44, 17.01, 65.13);
  areas._cs.Add (  2840, "Sweden - 17 15", 14.31, 62.12, 19.04, 67.19);
  areas._cs.Add (  2841, "Sweden - 18 45", 17.18, 56.86, 20.22, 66.17);
  areas._cs.Add (  2842, "Sweden - 20 15", 16.08, 63.45, 23.28, 69.07);
  areas._cs.Add (  2843, "Sweden - 21 45", 19.63, 65.01, 22.91, 66.43);
  areas._cs.Add (  2844, "Sweden - 23 15", 21.85, 65.49, 24.17, 68.14);
  // A second Sweden family, named in gon, covers the same country with different boxes. A location
  // can match entries from both families at once.
  areas._cs.Add (  2845, "Sweden - 7.5 gon W", 10.93, 57.29, 12.91, 59.73);
  areas._cs.Add (  2846, "Sweden - 5 gon W", 11.81, 55.28, 15.44, 64.39);
  areas._cs.Add (  2847, "Sweden - 2.5 gon W", 13.66, 55.95, 17.73, 67.18);
  areas._cs.Add (  2848, "Sweden - 0 gon", 16.08, 56.86, 20.22, 68.54);
  areas._cs.Add (  2849, "Sweden - 2.5 gon E", 18.4, 63.37, 22.2, 69.07);
  areas._cs.Add (  2850, "Sweden - 5 gon E", 21.34, 65.24, 24.17, 68.58);
  // The three St Helena parts are listed as separate boxes with no combined entry in this slice.
  areas._cs.Add (  3182, "St Helena - Ascension Island", -14.46, -8.03, -14.24, -7.83);
  areas._cs.Add (  3183, "St Helena - St Helena Island", -5.85, -16.08, -5.58, -15.85);
  // The north bound -37 is an integer literal. It is converted to a double like the other bounds,
  // so it is stored as -37.0.
  areas._cs.Add (  3184, "St Helena - Tristan da Cunha", -12.76, -40.42, -9.8, -37);
  // The Canary Islands box stretches west to -21.93, well past the islands' onshore extent, so it
  // includes surrounding sea.
  areas._cs.Add (  3199, "Spain - Canary Islands", -21.93, 24.6, -11.75, 32.76);
  areas._cs.Add (  3297, "St Kitts and Nevis - onshore", -62.92, 17.06, -62.5, 17.46);
// From here to the end of the method, each entry is an onshore box for a small state or island,
// following the same argument order.
areas._cs.Add (  3298, "St Lucia - onshore", -61.13, 13.66, -60.82, 14.16);
areas._cs.Add (  3299, "St Pierre and Miquelon - onshore", -56.48, 46.69, -56.07, 47.19);
areas._cs.Add (  3300, "St Vincent and the Grenadines - onshore", -61.52, 12.54, -61.07, 13.44);
areas._cs.Add (  3310, "Sri Lanka - onshore", 79.64, 5.86, 81.95, 9.88);
// The method's closing brace shares this line. Nothing follows the last Add, so this entry is the
// final one the method appends.
areas._cs.Add (  3312, "Suriname - onshore", -58.08, 1.83, -53.95, 6.06);	}


		/// <summary>
		/// Appends the second slice: country onshore boxes, further Portuguese and Reunion parts,
		/// whole-country boxes for a run of states, Sierra Leone and Saudi Arabia subdivisions,
		/// Slovenian regions and the rest of the Russian 6 and 3 degree strips begun by the first
		/// method. Several entries here are marked deprecated through the chained call. The method
		/// touches nothing on the context except areas._cs.
		/// </summary>
		static internal void addAreasSwedenToRussia( ref DRAROVEL_CSAreaList.AreaSliceContext areas )
		{
// The Sweden onshore box equals the outer limits of the Sweden strips from the first method. West
// 10.93 comes from 2833 and 2845, south 55.28 from 2834 and 2846, east 24.17 from 2844 and 2850,
// and north 69.07 from 2842 and 2849.
areas._cs.Add (  3313, "Sweden - onshore", 10.93, 55.28, 24.17, 69.07);
areas._cs.Add (  3314, "Syria - onshore", 35.61, 32.31, 42.38, 37.30);
areas._cs.Add (  3315, "Taiwan - onshore - mainland and Penghu", 119.25, 21.87, 122.06, 25.34);
areas._cs.Add (  3316, "Tanzania - onshore", 29.34, -11.75, 40.48, -0.99);
areas._cs.Add (  3317, "Thailand - onshore", 97.34, 5.63, 105.64, 20.46);
// Together with 3670 and 3677 from the first method, these boxes split the Azores and Madeira
// range by longitude. 3682 covers -35.58 to -30.00, 3677 covers -30.00 to -24.00, and 3678 covers
// -18.00 to -12.48, each edge meeting the next at the same value.
areas._cs.Add (  3678, "Portugal - Madeira and EEZ E of 18�W", -18.00, 29.24, -12.48, 36.46);
areas._cs.Add (  3679, "Portugal - Madeira island onshore", -17.31, 32.58, -16.66, 32.93);
areas._cs.Add (  3680, "Portugal - Porto Santo island onshore", -16.44, 32.96, -16.23, 33.15);
areas._cs.Add (  3681, "Portugal - Azores C - Graciosa onshore", -28.13, 38.97, -27.88, 39.14);
areas._cs.Add (  3682, "Portugal - Azores - west of 30�W", -35.58, 35.25, -30.00, 43.07);
areas._cs.Add (  3683, "Portugal - Azores E - Santa Maria onshore", -25.26, 36.87, -24.96, 37.08);
areas._cs.Add (  3684, "Portugal - Azores W - Flores onshore", -31.34, 39.30, -31.07, 39.58);
areas._cs.Add (  3685, "Portugal - Azores W - Corvo onshore", -31.18, 39.63, -31.02, 39.77);
// The whole Reunion box, 51.83 to 58.24, is cut at 54.00 into 3911 (east) and 3915 (west). 3915 is
// narrower in latitude (-24.37 to -18.52), so its latitude limits do not match the parent's.
areas._cs.Add (  3902, "Reunion", 51.83, -24.72, 58.24, -18.28);
areas._cs.Add (  3911, "Reunion - east of 54�E", 54.00, -24.72, 58.24, -18.28);
areas._cs.Add (  3915, "Reunion - west of 54�E", 51.83, -24.37, 54.00, -18.52);
areas._cs.Add (  4125, "Portugal - Madeira and Desertas islands onshore", -17.31, 32.35, -16.40, 32.93);
areas._cs.Add (  4126, "Portugal - Azores E onshore - Santa Maria and Formigas", -25.26, 36.87, -24.72, 37.34);
// Whole-country boxes for a block of states, in ascending code order within this block. Their
// sub-areas appear further down.
areas._cs.Add (  1199, "Rwanda", 28.85, -2.83, 30.90, -1.05);
areas._cs.Add (  1203, "Samoa", -174.54, -15.84, -170.51, -10.94);
areas._cs.Add (  1204, "San Marino", 12.40, 43.89, 12.52, 43.99);
areas._cs.Add (  1205, "Sao Tome and Principe", 3.20, -1.49, 8.56, 2.72);
areas._cs.Add (  1206, "Saudi Arabia", 34.44, 16.29, 55.67, 32.16);
areas._cs.Add (  1207, "Senegal", -20.22, 10.64, -11.36, 16.70);
areas._cs.Add (  1208, "Seychelles", 43.19, -12.72, 59.66, -0.37);
areas._cs.Add (  1209, "Sierra Leone", -16.57, 4.22, -10.26, 10.00);
areas._cs.Add (  1210, "Singapore", 103.59, 1.13, 104.07, 1.47);
areas._cs.Add (  1211, "Slovakia", 16.84, 47.73, 22.56, 49.61);
areas._cs.Add (  1212, "Slovenia", 13.38, 45.42, 16.61, 46.88);
areas._cs.Add (  1342, "Sierra Leone - Freetown Peninsula", -13.34, 8.32, -13.13, 8.55);
// The two Sierra Leone halves meet at -12.00, and their outer limits (-13.35, 6.88, -10.26, 10.00)
// match the Sierra Leone onshore box 3306 added below.
areas._cs.Add (  1509, "Sierra Leone - west of 12�W", -13.35, 7.15, -12.00, 9.94);
areas._cs.Add (  1510, "Sierra Leone - east of 12�W", -12.00, 6.88, -10.26, 10.00);
areas._cs.Add (  1569, "Saudi Arabia - onshore 36�E to 42�E", 36.00, 16.59, 42.00, 32.16);
// The 6 degree Russia strips are split across both methods. 1763 and 1766 to 1776 are here, and
// 1764, 1765 and 1777 to 1780 are in the first method, so both methods must run for the family to
// be complete.
areas._cs.Add (  1763, "Russia - west of 24�E onshore", 19.57, 54.32, 22.87, 55.32);
areas._cs.Add (  1766, "Russia - 36�E to 42�E onshore", 36.00, 43.18, 42.01, 69.23);
areas._cs.Add (  1767, "Russia - 42�E to 48�E onshore", 42.00, 41.19, 48.00, 80.91);
areas._cs.Add (  1768, "Russia - 48�E to 54�E onshore", 48.00, 41.39, 54.00, 81.40);
areas._cs.Add (  1769, "Russia - 54�E to 60�E onshore", 54.00, 50.47, 60.00, 81.91);
areas._cs.Add (  1770, "Russia - 60�E to 66�E onshore", 60.00, 50.66, 66.00, 81.77);
areas._cs.Add (  1771, "Russia - 66�E to 72�E onshore", 66.00, 54.10, 72.00, 77.07);
areas._cs.Add (  1772, "Russia - 72�E to 78�E onshore", 72.00, 53.17, 78.00, 79.71);
areas._cs.Add (  1773, "Russia - 78�E to 84�E onshore", 78.00, 50.69, 84.00, 81.03);
areas._cs.Add (  1774, "Russia - 84�E to 90�E onshore", 84.00, 49.07, 90.00, 81.27);
areas._cs.Add (  1775, "Russia - 90�E to 96�E onshore", 90.00, 49.89, 96.00, 81.35);
areas._cs.Add (  1776, "Russia - 96�E to 102�E onshore", 96.00, 49.73, 102.00, 81.32);
areas._cs.Add (  1791, "Russia - east of 174�W onshore", -174.00, 64.20, -168.97, 67.18);
areas._cs.Add (  2369, "Seychelles - Mahe Island", 55.30, -4.86, 55.59, -4.50);
areas._cs.Add (  2422, "Slovenia - Gorenjska - central", 14.01, 46.14, 14.61, 46.45);
// Deprecated entries are still added to the list. Only the chained flag distinguishes them.
areas._cs.Add (  2547, "Serbia and Montenegro - Montenegro", 18.44, 41.82, 20.37, 43.53).MarkDeprecated(true);
areas._cs.Add (  2579, "Slovenia - Gorica", 13.47, 45.77, 14.11, 46.18);
areas._cs.Add (  2582, "Slovenia - Karst", 13.57, 45.64, 14.12, 45.90);
areas._cs.Add (  2583, "Slovenia - Littoral onshore", 13.50, 45.44, 14.24, 45.73);
areas._cs.Add (  2584, "Slovenia - Bela Krajina", 15.06, 45.42, 15.36, 45.74);
areas._cs.Add (  2585, "Slovenia - Pohorje", 15.15, 46.28, 15.54, 46.58);
areas._cs.Add (  2586, "Slovenia - lower Posavje", 15.20, 45.81, 15.73, 46.17);
areas._cs.Add (  2587, "Slovenia - Maribor and Ptuj", 15.44, 46.33, 16.00, 46.74);
// The 3 degree Russia strips are also split: 2676 to 2679 and 2752 to 2769 are here, while 2690 to
// 2709 and 2747 to 2751 come from the first method.
areas._cs.Add (  2676, "Russia - 88.5�E to 91.5�E onshore", 88.50, 49.44, 91.50, 81.28);
areas._cs.Add (  2677, "Russia - 91.5�E to 94.5�E onshore", 91.50, 50.16, 94.50, 81.26);
areas._cs.Add (  2678, "Russia - 94.5�E to 97.5�E onshore", 94.50, 49.73, 97.50, 81.35);
areas._cs.Add (  2679, "Russia - 97.5�E to 100.5�E onshore", 97.50, 49.79, 100.50, 80.90);
// A very narrow box, 0.25 degrees wide and 0.16 degrees tall, at the eastern end of the 3 degree
// strips.
areas._cs.Add (  2710, "Russia - east of 169.5�W onshore", -169.22, 65.70, -168.97, 65.86);
areas._cs.Add (  2752, "Russia - 34.5�E to 37.5�E onshore", 34.50, 44.61, 37.51, 69.39);
areas._cs.Add (  2753, "Russia - 37.5�E to 40.5�E onshore", 37.50, 43.33, 40.50, 68.80);
areas._cs.Add (  2754, "Russia - 40.5�E to 43.5�E onshore", 40.50, 42.87, 43.50, 68.74);
areas._cs.Add (  2755, "Russia - 43.5�E to 46.5�E onshore", 43.50, 41.89, 46.50, 80.80);
areas._cs.Add (  2756, "Russia - 46.5�E to 49.5�E onshore", 46.50, 41.19, 49.50, 80.91);
areas._cs.Add (  2757, "Russia - 49.5�E to 52.5�E onshore", 49.50, 42.36, 52.50, 81.22);
areas._cs.Add (  2758, "Russia - 52.5�E to 55.5�E onshore", 52.50, 50.52, 55.50, 81.41);
areas._cs.Add (  2759, "Russia - 55.5�E to 58.5�E onshore", 55.50, 50.53, 58.50, 81.89);
areas._cs.Add (  2760, "Russia - 58.5�E to 61.5�E onshore", 58.50, 50.47, 61.50, 81.91);
areas._cs.Add (  2761, "Russia - 61.5�E to 64.5�E onshore", 61.50, 51.03, 64.50, 81.77);
areas._cs.Add (  2762, "Russia - 64.5�E to 67.5�E onshore", 64.50, 54.31, 67.50, 81.25);
areas._cs.Add (  2763, "Russia - 67.5�E to 70.5�E onshore", 67.50, 54.85, 70.50, 77.07);
areas._cs.Add (  2764, "Russia - 70.5�E to 73.5�E onshore", 70.50, 53.43, 73.50, 73.57);
areas._cs.Add (  2765, "Russia - 73.5�E to 76.5�E onshore", 73.50, 53.47, 76.50, 79.71);
areas._cs.Add (  2766, "Russia - 76.5�E to 79.5�E onshore", 76.50, 51.49, 79.50, 81.03);
areas._cs.Add (  2767, "Russia - 79.5�E to 82.5�E onshore", 79.50, 50.70, 82.50, 81.03);
areas._cs.Add (  2768, "Russia - 82.5�E to 85.5�E onshore", 82.50, 49.58, 85.50, 77.56);
areas._cs.Add (  2769, "Russia - 85.5�E to 88.5�E onshore", 85.50, 49.07, 88.50, 77.16);
areas._cs.Add (  2877, "Slovenia - Slovenska Bistrica", 15.31, 46.14, 16.00, 46.46);
areas._cs.Add (  3106, "Saudi Arabia - east of 54�E", 54.00, 19.66, 55.67, 22.77);
areas._cs.Add (  3107, "Saudi Arabia - onshore west of 36�E", 34.51, 26.82, 36.00, 29.38);
// The Serbia and Montenegro entries 3210 and 3305 carry the same box and are both deprecated.
areas._cs.Add (  3210, "Serbia and Montenegro", 18.44, 41.82, 23.05, 46.23).MarkDeprecated(true);
// The Russia onshore box runs from 19.58 east across the antimeridian to -168.97. Its wrapped
// width is (-168.97 + 360) - 19.58 = 171.45 degrees, so a plain west-less-than-east check would
// treat it as empty or inverted.
areas._cs.Add (  3296, "Russia - onshore", 19.58, 41.19, -168.97, 81.91);
areas._cs.Add (  3301, "Samoa - onshore", -172.84, -14.11, -171.37, -13.41);
areas._cs.Add (  3302, "Sao Tome and Principe - onshore", 6.41, -0.04, 7.52, 1.76);
areas._cs.Add (  3303, "Saudi Arabia - onshore", 34.51, 16.37, 55.67, 32.16);
areas._cs.Add (  3304, "Senegal - onshore", -17.59, 12.29, -11.36, 16.70);
areas._cs.Add (  3305, "Serbia and Montenegro - onshore", 18.44, 41.82, 23.05, 46.23).MarkDeprecated(true);
areas._cs.Add (  3306, "Sierra Leone - onshore", -13.35, 6.88, -10.26, 10.00);
areas._cs.Add (  3307, "Slovenia - onshore", 13.38, 45.42, 16.61, 46.88);
// The Slovenian regional boxes overlap each other and lie inside the Slovenia onshore box 3307
// (13.38, 45.42, 16.61, 46.88).
areas._cs.Add (  3345, "Slovenia - Ljubljana east", 14.45, 45.85, 15.01, 46.32);
areas._cs.Add (  3346, "Slovenia - Prekmurje", 15.98, 46.47, 16.61, 46.88);
areas._cs.Add (  3347, "Slovenia - Novo Mesto", 15.06, 45.66, 15.47, 45.87);
areas._cs.Add (  3348, "Slovenia - Gorenjska - upper", 13.70, 46.09, 14.18, 46.53);
areas._cs.Add (  3349, "Slovenia - Ljubliana west", 13.95, 45.86, 14.52, 46.21);
areas._cs.Add (  3350, "Slovenia - Notranjska", 14.08, 45.47, 14.59, 45.88);
areas._cs.Add (  3351, "Slovenia - Kocevje", 14.60, 45.46, 15.12, 45.76);
areas._cs.Add (  3352, "Slovenia - Koroska", 14.83, 46.46, 15.51, 46.66);
// This deprecated box spans 19.20 to 19.50, just west of the 19.57 start of 1763 and 2747, so it
// does not overlap either strip.
areas._cs.Add (  3403, "Russia - west of 19.5�E", 19.20, 54.32, 19.50, 55.30).MarkDeprecated(true);
		}

	}
}
