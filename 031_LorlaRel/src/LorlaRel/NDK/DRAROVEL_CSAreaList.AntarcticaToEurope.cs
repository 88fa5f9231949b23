/*
 * Registers a fixed table of named geographic areas into a DRAROVEL_CSAreaList, one Add call per
 * area, each with an integer code, a name and four bounds. Comparing the numbers with the names
 * shows the bound order is west longitude, south latitude, east longitude, north latitude, in
 * decimal degrees. The two static add methods read the list held in an AddContext passed by ref.
 * They append entries in the written order, which is not sorted by code. InitializeList wraps a
 * list in an InitContext and hands it by ref to JNDl.
 */
namespace LorlaRel.NDK 
{
	public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
	{
			/// <summary>
			/// Appends the first block: Antarctic grid cells, then irregular Antarctic and Arctic
			/// areas, Argentina, Asia and a few Caribbean and Chile entries. The context is taken
			/// by ref, but only its _cs field is read, and every line uses it, so one list receives
			/// all entries.
			/// </summary>
			internal static void AddAreasAntarcticaToCaribbean(ref AddContext a) {
				// Worked example of the bound order: the name spans 72 to 76 south and 72 to 54
				// west, and the arguments are west -72, south -76, east -54, north -72.
				a._cs.Add(3034, "Antarctica - 72�S to 76�S, 72�W to 54�W (SS19-21)", -72.000000, -76.000000, -54.000000, -72.000000);
				a._cs.Add(3035, "Antarctica - 72�S to 76�S, 36�W to 18�W (SS25-27)", -36.000000, -76.000000, -18.000000, -72.000000);
				a._cs.Add(3036, "Antarctica - 72�S to 76�S, 18�W to 0�W (SS28-30)", -18.000000, -76.000000, 0.000000, -72.000000);
				a._cs.Add(3037, "Antarctica - 72�S to 76�S, 0�E to 18�E (SS31-33)", 0.000000, -76.000000, 18.000000, -72.000000);
				a._cs.Add(3038, "Antarctica - 72�S to 76�S, 18�E to 36�E (SS34-36)", 18.000000, -76.000000, 36.000000, -72.000000);
				a._cs.Add(3039, "Antarctica - 72�S to 76�S, 36�E to 54�E (SS37-39)", 36.000000, -76.000000, 54.000000, -72.000000);
				a._cs.Add(3040, "Antarctica - 72�S to 76�S, 54�E to 72�E (SS40-42)", 54.000000, -76.000000, 72.000000, -72.000000);
				a._cs.Add(3041, "Antarctica - 72�S to 76�S, 72�E to 90�E (SS43-45)", 72.000000, -76.000000, 90.000000, -72.000000);
				a._cs.Add(3042, "Antarctica - 72�S to 76�S, 90�E to 108�E (SS46-48)", 90.000000, -76.000000, 108.000000, -72.000000);
				a._cs.Add(3043, "Antarctica - 72�S to 76�S, 108�E to 126�E (SS49-51)", 108.000000, -76.000000, 126.000000, -72.000000);
				a._cs.Add(3044, "Antarctica - 72�S to 76�S, 126�E to 144�E (SS52-54)", 126.000000, -76.000000, 144.000000, -72.000000);
				a._cs.Add(3045, "Antarctica - 72�S to 76�S, 144�E to 162�E (SS55-57)", 144.000000, -76.000000, 162.000000, -72.000000);
				a._cs.Add(3046, "Antarctica - 72�S to 76�S, 162�E to 180�E (SS58-60)", 162.000000, -76.000000, 180.000000, -72.000000);
				// The band moves to 76 to 80 south with 24-degree cells starting at -180. Each
				// cell's east bound equals the next cell's west bound; for example, 3047 ends at
				// -156, where 3048 begins.
				a._cs.Add(3047, "Antarctica - 76�S to 80�S, 180�W to 156�W (ST01-04)", -180.000000, -80.000000, -156.000000, -76.000000);
				a._cs.Add(3048, "Antarctica - 76�S to 80�S, 156�W to 132�W (ST05-08)", -156.000000, -80.000000, -132.000000, -76.000000);
				a._cs.Add(3049, "Antarctica - 76�S to 80�S, 132�W to 108�W (ST09-12)", -132.000000, -80.000000, -108.000000, -76.000000);
				a._cs.Add(3050, "Antarctica - 76�S to 80�S, 108�W to 84�W (ST13-16)", -108.000000, -80.000000, -84.000000, -76.000000);
				a._cs.Add(3051, "Antarctica - 76�S to 80�S, 84�W to 60�W (ST17-20)", -84.00000, -80.000000, -60.000000, -76.000000);
				a._cs.Add(3052, "Antarctica - 76�S to 80�S, 60�W to 36�W (ST21-24)", -60.000000, -80.000000, -36.000000, -76.000000);
				a._cs.Add(3053, "Antarctica - 76�S to 80�S, 36�W to 12�W (ST25-28)", -36.000000, -80.000000, -12.000000, -76.000000);
				a._cs.Add(3054, "Antarctica - 76�S to 80�S, 12�W to 12�E (ST29-32)", -12.000000, -80.000000, 12.000000, -76.000000);
				a._cs.Add(3055, "Antarctica - 76�S to 80�S, 12�E to 36�E (ST33-36)", 12.000000, -80.000000, 36.000000, -76.000000);
				a._cs.Add(3056, "Antarctica - 76�S to 80�S, 36�E to 60�E (ST37-40)", 36.000000, -80.000000, 60.000000, -76.000000);
				a._cs.Add(3057, "Antarctica - 76�S to 80�S, 60�E to 84�E (ST41-44)", 60.000000, -80.000000, 84.000000, -76.000000);
				a._cs.Add(3058, "Antarctica - 76�S to 80�S, 84�E to 108�E (ST45-48)", 84.000000, -80.000000, 108.000000, -76.000000);
				a._cs.Add(3059, "Antarctica - 76�S to 80�S, 108�E to 132�E (ST49-52)", 108.000000, -80.000000, 132.000000, -76.000000);
				a._cs.Add(3060, "Antarctica - 76�S to 80�S, 132�E to 156�E (ST53-56)", 132.000000, -80.000000, 156.000000, -76.000000);
				a._cs.Add(3061, "Antarctica - 76�S to 80�S, 156�E to 180�E (ST57-60)", 156.000000, -80.000000, 180.000000, -76.000000);
				// The 80 to 84 south band uses 30-degree cells from -180, and this block stops at
				// the cell ending at 30 east.
				a._cs.Add(3062, "Antarctica - 80�S to 84�S, 180�W to 150�W (SU01-05)", -180.000000, -84.000000, -150.000000, -80.000000);
				a._cs.Add(3063, "Antarctica - 80�S to 84�S, 150�W to 120�W (SU06-10)", -150.000000, -84.000000, -120.000000, -80.000000);
				a._cs.Add(3064, "Antarctica - 80�S to 84�S, 120�W to 90�W (SU11-15)", -120.000000, -84.000000, -90.000000, -80.000000);
				a._cs.Add(3065, "Antarctica - 80�S to 84�S, 90�W to 60�W (SU16-20)", -90.000000, -84.000000, -60.000000, -80.000000);
				a._cs.Add(3066, "Antarctica - 80�S to 84�S, 60�W to 30�W (SU21-25)", -60.000000, -84.000000, -30.000000, -80.000000);
				a._cs.Add(3067, "Antarctica - 80�S to 84�S, 30�W to 0�W (SU26-30)", -30.000000, -84.000000, 0.000000, -80.000000);
				a._cs.Add(3068, "Antarctica - 80�S to 84�S, 0�E to 30�E (SU31-35)", 0.000000, -84.000000, 30.000000, -80.000000);
				// Irregular areas follow, and their bounds no longer fall on the grid, as with 160
				// to 172 east and 73 to 69.5 south here.
				a._cs.Add(3855, "Antarctica - Pennell Coast region", 160.000000, -73.000000, 172.000000, -69.500000);
				// West 150 is larger than east -150, so a plain west ≤ east test fails for this
				// box. The box only makes sense as a span running east from 150 past the 180
				// meridian to -150. South -90 takes it to the pole.
				a._cs.Add(3856, "Antarctica - Ross Ice Shelf Region", 150.000000, -90.000000, -150.000000, -76.000000);
				// These bounds are rounded outward from the name's minutes: 67 degrees 50 minutes
				// is 67.8333, stored as north 67.84, and 62 degrees 50 minutes is stored as south
				// 62.83.
				a._cs.Add(4119, "Arctic - 67�50'N to 62�50'N, 59�W to 42�W", -59.000000, 62.830000, -42.000000, 67.840000);
				a._cs.Add(4120, "Arctic - 67�50'N to 62�50'N, 42�W to 25�W", -42.000000, 62.830000, -25.000000, 67.840000);
				a._cs.Add(4123, "Arctic - 64�30'N to 59�30'N, 59�W to 44�W", -59.000000, 59.500000, -44.000000, 64.510000);
				a._cs.Add(4124, "Arctic - 64�30'N to 59�30'N, 44�W to 29�W", -44.000000, 59.500000, -29.000000, 64.510000);
				a._cs.Add(4489, "Antarctica - Adelie Land coastal area west of 138�E", 136.000000, -66.730000, 138.010000, -65.610000);
				a._cs.Add(4492, "Antarctica - Adelie Land coastal area east of 138�E", 138.000000, -67.130000, 142.000000, -66.100000);
				// Whole-country box, and every Argentina entry added later in this method stays
				// within these four bounds, so a point in any of those sub-zones also lies in this
				// box.
				a._cs.Add(1033, "Argentina", -73.590000, -58.410000, -52.630000, -21.780000);
				a._cs.Add(1484, "Argentina - 42.5�S to 50.3�S and 70.5�W to 67.5�W", -70.500000, -50.340000, -67.490000, -42.490000);
				a._cs.Add(1610, "Argentina - 67.5�W to 64.5�W onshore", -67.500000, -55.110000, -64.490000, -21.780000);
				a._cs.Add(1611, "Argentina - 64.5�W to 61.5�W onshore", -64.500000, -54.910000, -61.500000, -21.990000);
				a._cs.Add(1612, "Argentina - 61.5�W to 58.5�W onshore", -61.510000, -39.060000, -58.500000, -23.370000);
				a._cs.Add(1613, "Argentina - 58.5�W to 55.5�W onshore", -58.500000, -38.590000, -55.490000, -24.840000);
				// North 87.01, and east bounds such as 6.01 in the next entries, sit 0.01 beyond
				// the named limits. These Arctic boxes also overlap one another; for example, 4019
				// and 4027 share longitudes -84 to -66.
				a._cs.Add(4019, "Arctic - 87�N to 75�N, 156�W to 66�W", -156.000000, 75.000000, -66.000000, 87.010000);
				a._cs.Add(4027, "Arctic - 87�N to 75�N, 84�W to 6�E", -84.000000, 75.000000, 6.010000, 87.010000);
				a._cs.Add(4028, "Arctic - 87�N to 75�N, 12�W to 78�E", -12.000000, 75.000000, 78.010000, 87.010000);
				a._cs.Add(4029, "Arctic - 87�N to 75�N, 60�E to 150�E", 60.000000, 75.000000, 150.010000, 87.010000);
				a._cs.Add(4030, "Arctic - 84�30'N to 79�30'N, 135�W to 95�W", -135.000000, 79.500000, -95.000000, 84.510000);
				// This is the same wrap case as the Ross Ice Shelf entry: west 132 exceeds east
				// -138, which matches a span from 132 east across the 180 meridian to 138 west.
				a._cs.Add(4031, "Arctic - 87�N to 75�N, 132�E to 138�W", 132.000000, 75.000000, -138.000000, 87.010000);
				a._cs.Add(4032, "Arctic - 79�N to 67�N, 156�W to 66�W", -156.000000, 67.000000, -66.000000, 79.010000);
				a._cs.Add(1364, "Asia - Japan and Korea", 122.830000, 20.370000, 154.050000, 45.540000);
				a._cs.Add(1483, "Argentina - Mendoza and Neuquen 70.5�W to 67.5�W", -70.510000, -43.410000, -67.490000, -31.910000);
				a._cs.Add(1485, "Argentina - Tierra del Fuego onshore west of 67.5�W", -68.640000, -54.900000, -67.500000, -52.590000);
				a._cs.Add(1486, "Argentina - Tierra del Fuego offshore", -68.620000, -54.930000, -61.490000, -51.360000);
				a._cs.Add(1542, "Asia - Cambodia and Vietnam - west of 108�E", 102.140000, 8.330000, 108.000000, 23.400000);
				// Neighbouring bands overlap slightly: this box ends at 144.01 and 1568 begins at
				// 144.0, so longitude 144.005 lies in both. Entries 1570 and 1571 likewise share
				// 47.99 to 48.01.
				a._cs.Add(1567, "Australasia - Australia and PNG - 138�E to 144�E", 138.000000, -46.630000, 144.010000, -2.530000);
				a._cs.Add(1568, "Australasia - Australia and PNG - 144�E to 150�E", 144.000000, -47.200000, 150.010000, -1.300000);
				a._cs.Add(1570, "Asia - Middle East - Kuwait and Saudi - 48�E to 54�E", 47.990000, 17.940000, 54.010000, 30.040000);
				a._cs.Add(1571, "Asia - Middle East - Kuwait and Saudi - 42�E to 48�E", 42.000000, 16.370000, 48.010000, 31.150000);
				a._cs.Add(1608, "Argentina - west of 70.5�W", -73.590000, -52.000000, -70.500000, -36.160000);
				a._cs.Add(1609, "Argentina - 70.5�W to 67.5�W onshore", -70.500000, -54.900000, -67.490000, -24.080000);
				a._cs.Add(1614, "Argentina - east of 55.5�W onshore", -55.500000, -28.110000, -53.650000, -25.490000);
				a._cs.Add(1623, "Asia - Middle East - Lebanon and Syria onshore", 35.040000, 32.310000, 42.380000, 37.300000);
				a._cs.Add(1665, "Asia - Myanmar and Thailand - 96�E to 102�E", 95.990000, 5.630000, 102.010000, 28.550000);
				a._cs.Add(1669, "Asia - India; Pakistan - 28�N to 35�35'N", 60.860000, 28.000000, 81.640000, 35.590000);
				a._cs.Add(1670, "Asia - India; Pakistan - onshore 21�N to 28�N and west of 82�E", 61.590000, 21.000000, 82.010000, 28.010000);
				a._cs.Add(1671, "Asia - Bangladesh; India; Myanmar; Pakistan - zone Ilb", 82.000000, 21.000000, 101.170000, 29.470000);
				a._cs.Add(1749, "Asia - Middle East - Qatar offshore and UAE west of 54�E", 50.550000, 22.760000, 54.010000, 27.050000);
				// These are six-degree bands. Each join meets exactly except at 84, where 1803
				// ends at 84.01 and 1804 starts at 84.0.
				a._cs.Add(1798, "Asia - FSU onshore 48�E to 54�E", 48.000000, 37.340000, 54.000000, 81.400000);
				a._cs.Add(1799, "Asia - FSU onshore 54�E to 60�E", 54.000000, 37.050000, 60.000000, 81.910000);
				a._cs.Add(1800, "Asia - FSU onshore 60�E to 66�E", 60.000000, 35.140000, 66.000000, 81.770000);
				a._cs.Add(1801, "Asia - FSU onshore 66�E to 72�E", 66.000000, 36.670000, 72.000000, 77.070000);
				a._cs.Add(1802, "Asia - FSU onshore 72�E to 78�E", 72.000000, 36.790000, 78.000000, 79.710000);
				a._cs.Add(1803, "Asia - FSU onshore 78�E to 84�E", 78.000000, 41.040000, 84.010000, 81.030000);
				a._cs.Add(1804, "Asia - FSU onshore 84�E to 90�E", 84.000000, 46.820000, 90.000000, 81.270000);
				a._cs.Add(1852, "Asia - Brunei and East Malaysia - 108�E to 114�E", 109.310000, 0.850000, 114.000000, 7.370000);
				a._cs.Add(1853, "Asia - Brunei and East Malaysia - 114�E to 120�E", 114.000000, 1.430000, 119.610000, 7.670000);
				a._cs.Add(2292, "Asia - Bangladesh; Myanmar - onshore 15�N to 21�N", 92.100000, 15.000000, 100.650000, 21.010000);
				a._cs.Add(2294, "Asia - Middle East - Iraq zone", 38.790000, 25.020000, 63.340000, 37.390000);
				// This entry is flagged through MarkDeprecated(true) on the value Add returns, yet
				// it is still passed to Add like any other entry.
				a._cs.Add(2314, "Asia - FSU - Caspian states", 26.000000, 35.150000, 90.000000, 81.850000).MarkDeprecated(true);
				a._cs.Add(2325, "Argentina - Neuquen province Auca Mahuida area", -69.500000, -38.750000, -68.250000, -37.500000);
				a._cs.Add(2345, "Asia - Middle East - Iraq; Israel; Jordan; Lebanon; Kuwait; Saudi Arabia; Syria", 34.170000, 16.370000, 55.670000, 37.390000);
				a._cs.Add(2357, "Argentina - Tierra del Fuego onshore", -68.640000, -55.110000, -63.730000, -52.590000);
				a._cs.Add(2409, "Asia - Japan and South Korea", 122.830000, 20.370000, 145.870000, 45.540000);
				a._cs.Add(2411, "Asia - India mainland and Nepal", 68.130000, 8.020000, 97.420000, 35.510000);
				a._cs.Add(2593, "Asia - FSU - Azerbaijan and Georgia", 39.990000, 37.890000, 51.730000, 43.590000);
				a._cs.Add(2596, "Argentina - Tierra del Fuego offshore west of 66�W", -68.620000, -54.610000, -66.000000, -51.650000);
				a._cs.Add(2597, "Argentina - Tierra del Fuego offshore east of 66�W", -66.000000, -54.930000, -61.490000, -51.360000);
				a._cs.Add(2603, "Asia - Middle East - Israel and Palestine Territory onshore", 34.170000, 29.450000, 35.690000, 33.280000);
				// This is the second entry marked deprecated in this method; the other method
				// marks none.
				a._cs.Add(3533, "Channel Islands - Guernsey", -2.750000, 49.400000, -2.130000, 49.750000).MarkDeprecated(true);
				a._cs.Add(3634, "Caribbean - Puerto Rico and US Virgin Islands - onshore", -67.970000, 17.620000, -64.510000, 18.570000);
				a._cs.Add(3810, "Caribbean - St Maarten, St Eustatius and Saba - onshore", -63.310000, 17.410000, -62.880000, 18.070000);
				a._cs.Add(3811, "Chile - 72�W to 66�W", -72.000000, -59.870000, -66.000000, -17.500000);
				a._cs.Add(3825, "Caribbean - French Antilles west of 60�W", -63.660000, 14.080000, -60.000000, 18.310000);
			}
		
		
			/// <summary>
			/// Appends the remaining entries: Chile, Central America, China, Canada and island
			/// areas, then Europe and a few others, with codes again in no numeric order. Like the
			/// first method it reads only a._cs, so both methods need the same list to build one
			/// table.
			/// </summary>
			internal static void AddAreasChileToEurope(ref AddContext a) {
				a._cs.Add(3829, "Chile - 78�W to 72�W", -78.000000, -59.360000, -71.990000, -18.350000);
				a._cs.Add(3876, "Central America - Guatemala to Costa Rica", -92.290000, 7.980000, -82.530000, 17.830000);
				// The China bands are six degrees wide and meet exactly at 108 and 114, with no
				// 0.01 overlap.
				a._cs.Add(3944, "China - 102�E to 108�E", 102.000000, 17.750000, 108.000000, 42.470000);
				a._cs.Add(3945, "China - 108�E to 114�E", 108.000000, 16.700000, 114.000000, 45.110000);
				a._cs.Add(3946, "China - 114�E to 120�E", 114.000000, 19.020000, 120.000000, 51.520000);
				a._cs.Add(4121, "Cayman Islands - Little Cayman", -80.140000, 19.630000, -79.930000, 19.740000);
				// The Chile onshore boxes nest: 4222 (26 to 36 south) contains 4224 (32 to 36
				// south), and 4232 (north of 32 south) contains 4231 in both longitude and
				// latitude.
				a._cs.Add(4221, "Chile - onshore 36�S to 43.5�S", -74.480000, -43.500000, -70.390000, -35.990000);
				a._cs.Add(4222, "Chile - onshore 26�S to 36�S", -72.870000, -36.000000, -68.280000, -26.000000);
				a._cs.Add(4224, "Chile - onshore 32�S to 36�S", -72.870000, -36.000000, -69.770000, -31.990000);
				a._cs.Add(4231, "Chile - onshore north of 26�S", -70.790000, -26.000000, -67.000000, -17.500000);
				a._cs.Add(4232, "Chile - onshore north of 32�S", -71.770000, -32.000000, -67.000000, -17.500000);
				a._cs.Add(4536, "Canada - Ontario - Toronto", -79.640000, 43.580000, -79.110000, 43.860000);
				a._cs.Add(4537, "Canada - Ontario ex. Toronto", -95.160000, 41.670000, -74.350000, 56.900000);
				a._cs.Add(4612, "Canada - Newfoundland", -59.480000, 46.560000, -52.540000, 51.680000);
				a._cs.Add(1068, "Christmas Island", 102.140000, -13.920000, 109.030000, -8.870000);
				a._cs.Add(3246, "Estonia - onshore", 21.740000, 57.520000, 28.200000, 59.750000);
				// The Europe S-42 entries often pair a (58) box with a narrower (83) box over the
				// same longitudes; for example, 3577 and 3578 both start at 18 east.
				a._cs.Add(3576, "Europe - 12�E to 18�E onshore and S-42(83) by country", 12.000000, 45.780000, 18.010000, 54.740000);
				a._cs.Add(3577, "Europe - 18�E to 24�E onshore and S-42(58) by country", 18.000000, 39.640000, 24.000000, 54.890000);
				a._cs.Add(3578, "Europe - 18�E to 24�E onshore and S-42(83) by country", 18.000000, 45.740000, 22.900000, 50.060000);
				a._cs.Add(3579, "Europe - 24�E to 30�E onshore and S-42(58) by country", 24.000000, 41.240000, 29.740000, 50.930000);
				a._cs.Add(3580, "Europe - 13.5�E to 16.5�E onshore and S-42(58) by country", 13.500000, 46.540000, 16.500000, 54.720000);
				a._cs.Add(3581, "Europe - 16.5�E to 19.5�E onshore and S-42(58) by country", 16.500000, 40.140000, 19.500000, 54.890000);
				a._cs.Add(3582, "Europe - 16.5�E to 19.5�E onshore and S-42(83) by country", 16.500000, 45.740000, 19.500000, 50.450000);
				a._cs.Add(3583, "Europe - 19.5�E to 22.5�E onshore and S-42(58) by country", 19.500000, 39.640000, 22.500000, 54.510000);
				a._cs.Add(3584, "Europe - 19.5�E to 22.5�E onshore and S-42(83) by country", 19.500000, 46.100000, 22.500000, 49.590000);
				a._cs.Add(3585, "Europe - 22.5�E to 25.5�E onshore and S-42(58) by country", 22.500000, 41.240000, 25.500000, 54.410000);
				// East bound 22.9 falls well short of the 25.5 in the name, so going by the
				// numbers this box covers only 22.5 to 22.9 east.
				a._cs.Add(3586, "Europe - 22.5�E to 25.5�E onshore and S-42(83) by country", 22.500000, 47.760000, 22.900000, 49.100000);
				a._cs.Add(3587, "Europe - 25.5�E to 28.5�E onshore and S-42(58) by country", 25.500000, 41.280000, 28.500000, 48.270000);
				a._cs.Add(3588, "Europe - 28.5�E to 31.5�E onshore and S-42(58) by country", 28.500000, 43.340000, 29.740000, 45.440000);
				a._cs.Add(3594, "Europe - EVRF2007", -9.560000, 35.950000, 31.590000, 71.210000);
				// The outer box (10.66 to 12.01, 54.33 to 54.83) fully contains the inner box 3890
				// (11.17 to 11.51, 54.42 to 54.76).
				a._cs.Add(3889, "Europe - Fehmarnbelt outer", 10.660000, 54.330000, 12.010000, 54.830000);
				a._cs.Add(3890, "Europe - Fehmarnbelt inner", 11.170000, 54.420000, 11.510000, 54.760000);
				a._cs.Add(4205, "enter here applicable extent", 179.990000, 89.990000, 180.000000, 90.000000);
				a._cs.Add(4220, "Equatorial Guinea - Bioko", 8.370000, 3.140000, 9.020000, 3.820000);
				a._cs.Add(4606, "Europe - British Isles - UK and Ireland onshore, UKCS", -9.000000, 49.750000, 2.010000, 61.010000);
			}
		
		
		/// <summary>
		/// Builds the context around the argument a rather than around this instance, so the list
		/// referred to by the context is whichever one the caller passes.
		/// </summary>
		internal void InitializeList(DRAROVEL_CSAreaList a) {
			InitContext b;
			// default leaves _cs null, so the assignment must come before the context is handed to
			// JNDl.
			b = default(InitContext);
			b._cs = a;
			JNDl(ref b);
		}
		
		/// <summary>
		/// Carries the target list into the initialization call. As a struct passed by ref, the
		/// callee works on this same value rather than a copy.
		/// </summary>
		internal struct InitContext {
			public DRAROVEL_CSAreaList _cs;
		}
		
		/// <summary>
		/// Has the same single field as InitContext but is a separate type, so one cannot be passed
		/// where the other is expected. The add methods take it by ref and read _cs on every line.
		/// </summary>
		internal struct AddContext {
			public DRAROVEL_CSAreaList _cs;
		}
	}
}
