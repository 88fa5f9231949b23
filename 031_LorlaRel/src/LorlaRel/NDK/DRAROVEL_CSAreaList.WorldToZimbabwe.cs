/*
 * Fills the area list with fixed entries through calls to Add on the _cs member of the context
 * passed in. Each entry is a numeric code, a name and four bounds. The first method adds northern
 * 3-wide strips, three northern caps and 6-wide bands. The second adds more bands, country boxes,
 * whole-world boxes, southern caps and one Antarctic box. Neither method branches or returns a
 * value. Three entries are flagged through MarkDeprecated, which is called on the value Add
 * returns.
 */
namespace LorlaRel.NDK;

/// <summary>
///   List of areas.
/// </summary>
public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
{
	/// <summary>
	/// Adds entries to a._cs in a fixed sequence with no branching. The context comes by ref, but
	/// only its _cs member is used and nothing is assigned back to a. Insertion order does not
	/// follow code order: 2611 to 2652 come first, then 3475, then 1874 onward.
	/// </summary>
	internal static void AddWorldZoneAreas(ref TAreaListContext a)
	{
		// In every call the four numbers line up with the name as west, south, east and north
		// edges, so code 2611 runs from 67.5 to 70.5 east and from 0 to 84 north. Each 3-wide
		// strip sits 1.5 either side of the meridian in its name: 69 - 1.5 = 67.5 and 69 + 1.5 =
		// 70.5. Consecutive codes step the strip 3 further east.
		a._cs.Add(2611, "World - N hemisphere - 3-degree CM 069\uE805E", 67.5, 0.0, 70.5, 84.0);
		a._cs.Add(2612, "World - N hemisphere - 3-degree CM 072\uE805E", 70.5, 0.0, 73.5, 84.0);
		a._cs.Add(2613, "World - N hemisphere - 3-degree CM 075\uE805E", 73.5, 0.0, 76.5, 84.0);
		a._cs.Add(2614, "World - N hemisphere - 3-degree CM 078\uE805E", 76.5, 0.0, 79.5, 84.0);
		a._cs.Add(2615, "World - N hemisphere - 3-degree CM 081\uE805E", 79.5, 0.0, 82.5, 84.0);
		a._cs.Add(2616, "World - N hemisphere - 3-degree CM 084\uE805E", 82.5, 0.0, 85.5, 84.0);
		a._cs.Add(2617, "World - N hemisphere - 3-degree CM 087\uE805E", 85.5, 0.0, 88.5, 84.0);
		a._cs.Add(2618, "World - N hemisphere - 3-degree CM 090\uE805E", 88.5, 0.0, 91.5, 84.0);
		a._cs.Add(2619, "World - N hemisphere - 3-degree CM 093\uE805E", 91.5, 0.0, 94.5, 84.0);
		a._cs.Add(2620, "World - N hemisphere - 3-degree CM 096\uE805E", 94.5, 0.0, 97.5, 84.0);
		a._cs.Add(2621, "World - N hemisphere - 3-degree CM 099\uE805E", 97.5, 0.0, 100.5, 84.0);
		a._cs.Add(2622, "World - N hemisphere - 3-degree CM 102\uE805E", 100.5, 0.0, 103.5, 84.0);
		a._cs.Add(2623, "World - N hemisphere - 3-degree CM 105\uE805E", 103.5, 0.0, 106.5, 84.0);
		a._cs.Add(2624, "World - N hemisphere - 3-degree CM 108\uE805E", 106.5, 0.0, 109.5, 84.0);
		a._cs.Add(2625, "World - N hemisphere - 3-degree CM 111\uE805E", 109.5, 0.0, 112.5, 84.0);
		a._cs.Add(2626, "World - N hemisphere - 3-degree CM 114\uE805E", 112.5, 0.0, 115.5, 84.0);
		a._cs.Add(2627, "World - N hemisphere - 3-degree CM 117\uE805E", 115.5, 0.0, 118.5, 84.0);
		a._cs.Add(2628, "World - N hemisphere - 3-degree CM 120\uE805E", 118.5, 0.0, 121.5, 84.0);
		a._cs.Add(2629, "World - N hemisphere - 3-degree CM 123\uE805E", 121.5, 0.0, 124.5, 84.0);
		a._cs.Add(2630, "World - N hemisphere - 3-degree CM 126\uE805E", 124.5, 0.0, 127.5, 84.0);
		a._cs.Add(2631, "World - N hemisphere - 3-degree CM 129\uE805E", 127.5, 0.0, 130.5, 84.0);
		a._cs.Add(2632, "World - N hemisphere - 3-degree CM 132\uE805E", 130.5, 0.0, 133.5, 84.0);
		a._cs.Add(2633, "World - N hemisphere - 3-degree CM 135\uE805E", 133.5, 0.0, 136.5, 84.0);
		a._cs.Add(2634, "World - N hemisphere - 3-degree CM 138\uE805E", 136.5, 0.0, 139.5, 84.0);
		a._cs.Add(2635, "World - N hemisphere - 3-degree CM 141\uE805E", 139.5, 0.0, 142.5, 84.0);
		a._cs.Add(2636, "World - N hemisphere - 3-degree CM 144\uE805E", 142.5, 0.0, 145.5, 84.0);
		a._cs.Add(2637, "World - N hemisphere - 3-degree CM 147\uE805E", 145.5, 0.0, 148.5, 84.0);
		a._cs.Add(2638, "World - N hemisphere - 3-degree CM 150\uE805E", 148.5, 0.0, 151.5, 84.0);
		a._cs.Add(2639, "World - N hemisphere - 3-degree CM 153\uE805E", 151.5, 0.0, 154.5, 84.0);
		a._cs.Add(2640, "World - N hemisphere - 3-degree CM 156\uE805E", 154.5, 0.0, 157.5, 84.0);
		a._cs.Add(2641, "World - N hemisphere - 3-degree CM 159\uE805E", 157.5, 0.0, 160.5, 84.0);
		a._cs.Add(2642, "World - N hemisphere - 3-degree CM 162\uE805E", 160.5, 0.0, 163.5, 84.0);
		a._cs.Add(2643, "World - N hemisphere - 3-degree CM 165\uE805E", 163.5, 0.0, 166.5, 84.0);
		a._cs.Add(2644, "World - N hemisphere - 3-degree CM 168\uE805E", 166.5, 0.0, 169.5, 84.0);
		a._cs.Add(2645, "World - N hemisphere - 3-degree CM 171\uE805E", 169.5, 0.0, 172.5, 84.0);
		a._cs.Add(2646, "World - N hemisphere - 3-degree CM 174\uE805E", 172.5, 0.0, 175.5, 84.0);
		a._cs.Add(2647, "World - N hemisphere - 3-degree CM 177\uE805E", 175.5, 0.0, 178.5, 84.0);
		// Unlike its neighbours, this entry has a west value (178.5) larger than its east value
		// (-178.5). Read eastward, it covers 178.5 to 180 and then -180 to -178.5, which is 3 wide
		// like the rest. Swapping the two values into -178.5 to 178.5 would turn it into a box
		// spanning almost the whole globe.
		a._cs.Add(2648, "World - N hemisphere - 3-degree CM 180\uE805E", 178.5, 0.0, -178.5, 84.0);
		// The strips continue in the western hemisphere with negative longitudes. CM 177 west is
		// -177, so this strip runs from -178.5 to -175.5, starting exactly where the 180 strip
		// ends.
		a._cs.Add(2649, "World - N hemisphere - 3-degree CM 177\uE805W", -178.5, 0.0, -175.5, 84.0);
		a._cs.Add(2650, "World - N hemisphere - 3-degree CM 174\uE805W", -175.5, 0.0, -172.5, 84.0);
		a._cs.Add(2651, "World - N hemisphere - 3-degree CM 171\uE805W", -172.5, 0.0, -169.5, 84.0);
		a._cs.Add(2652, "World - N hemisphere - 3-degree CM 168\uE805W", -169.5, 0.0, -166.5, 84.0);
		// These three caps span the full longitude range and differ only in their southern edge
		// (0, 30 and 45). Each runs to 90, while the 3-wide strips above stop at 84.
		a._cs.Add(3475, "World - north of 0\uE805N", -180.0, 0.0, 180.0, 90.0);
		// Only this cap of the three is flagged. MarkDeprecated runs after Add has executed, so
		// the entry is still added and then marked, not skipped.
		a._cs.Add(3476, "World - north of 30\uE805N", -180.0, 30.0, 180.0, 90.0).MarkDeprecated(true);
		a._cs.Add(3480, "World - north of 45\uE805N", -180.0, 45.0, 180.0, 90.0);
		// Southern 6-wide bands run from -80 up to 0 latitude, and each name matches its two
		// longitude edges. Codes rise by 2 per band: 1874 covers -180 to -174 and 1876 covers the
		// next band east, -174 to -168.
		a._cs.Add(1874, "World - S hemisphere - 180\uE805W to 174\uE805W", -180.0, -80.0, -174.0, 0.0);
		a._cs.Add(1876, "World - S hemisphere - 174\uE805W to 168\uE805W", -174.0, -80.0, -168.0, 0.0);
		a._cs.Add(1878, "World - S hemisphere - 168\uE805W to 162\uE805W", -168.0, -80.0, -162.0, 0.0);
		a._cs.Add(1880, "World - S hemisphere - 162\uE805W to 156\uE805W", -162.0, -80.0, -156.0, 0.0);
		a._cs.Add(1882, "World - S hemisphere - 156\uE805W to 150\uE805W", -156.0, -80.0, -150.0, 0.0);
		a._cs.Add(1884, "World - S hemisphere - 150\uE805W to 144\uE805W", -150.0, -80.0, -144.0, 0.0);
		a._cs.Add(1886, "World - S hemisphere - 144\uE805W to 138\uE805W", -144.0, -80.0, -138.0, 0.0);
		a._cs.Add(1888, "World - S hemisphere - 138\uE805W to 132\uE805W", -138.0, -80.0, -132.0, 0.0);
		a._cs.Add(1890, "World - S hemisphere - 132\uE805W to 126\uE805W", -132.0, -80.0, -126.0, 0.0);
		a._cs.Add(1892, "World - S hemisphere - 126\uE805W to 120\uE805W", -126.0, -80.0, -120.0, 0.0);
		a._cs.Add(1894, "World - S hemisphere - 120\uE805W to 114\uE805W", -120.0, -80.0, -114.0, 0.0);
		a._cs.Add(1896, "World - S hemisphere - 114\uE805W to 108\uE805W", -114.0, -80.0, -108.0, 0.0);
		a._cs.Add(1898, "World - S hemisphere - 108\uE805W to 102\uE805W", -108.0, -80.0, -102.0, 0.0);
		// The codes jump here from 1898 to 1910, and the longitudes jump from the band ending at
		// -102 to the one starting at -72. The second method adds 1902 to 1908, which cover -96 to
		// -72.
		a._cs.Add(1910, "World - S hemisphere - 72\uE805W to 66\uE805W", -72.0, -80.0, -66.0, 0.0);
		a._cs.Add(1912, "World - S hemisphere - 66\uE805W to 60\uE805W", -66.0, -80.0, -60.0, 0.0);
		a._cs.Add(1914, "World - S hemisphere - 60\uE805W to 54\uE805W", -60.0, -80.0, -54.0, 0.0);
		a._cs.Add(1916, "World - S hemisphere - 54\uE805W to 48\uE805W", -54.0, -80.0, -48.0, 0.0);
		a._cs.Add(1918, "World - S hemisphere - 48\uE805W to 42\uE805W", -48.0, -80.0, -42.0, 0.0);
		a._cs.Add(1920, "World - S hemisphere - 42\uE805W to 36\uE805W", -42.0, -80.0, -36.0, 0.0);
		a._cs.Add(1922, "World - S hemisphere - 36\uE805W to 30\uE805W", -36.0, -80.0, -30.0, 0.0);
		a._cs.Add(1924, "World - S hemisphere - 30\uE805W to 24\uE805W", -30.0, -80.0, -24.0, 0.0);
		a._cs.Add(1926, "World - S hemisphere - 24\uE805W to 18\uE805W", -24.0, -80.0, -18.0, 0.0);
		a._cs.Add(1928, "World - S hemisphere - 18\uE805W to 12\uE805W", -18.0, -80.0, -12.0, 0.0);
		a._cs.Add(1930, "World - S hemisphere - 12\uE805W to 6\uE805W", -12.0, -80.0, -6.0, 0.0);
		a._cs.Add(1932, "World - S hemisphere - 6\uE805W to 0\uE805W", -6.0, -80.0, 0.0, 0.0);
		a._cs.Add(1936, "World - S hemisphere - 6\uE805E to 12\uE805E", 6.0, -80.0, 12.0, 0.0);
		a._cs.Add(1938, "World - S hemisphere - 12\uE805E to 18\uE805E", 12.0, -80.0, 18.0, 0.0);
		a._cs.Add(1940, "World - S hemisphere - 18\uE805E to 24\uE805E", 18.0, -80.0, 24.0, 0.0);
		a._cs.Add(1942, "World - S hemisphere - 24\uE805E to 30\uE805E", 24.0, -80.0, 30.0, 0.0);
		a._cs.Add(1944, "World - S hemisphere - 30\uE805E to 36\uE805E", 30.0, -80.0, 36.0, 0.0);
		a._cs.Add(1946, "World - S hemisphere - 36\uE805E to 42\uE805E", 36.0, -80.0, 42.0, 0.0);
		a._cs.Add(1948, "World - S hemisphere - 42\uE805E to 48\uE805E", 42.0, -80.0, 48.0, 0.0);
		a._cs.Add(1950, "World - S hemisphere - 48\uE805E to 54\uE805E", 48.0, -80.0, 54.0, 0.0);
		a._cs.Add(1952, "World - S hemisphere - 54\uE805E to 60\uE805E", 54.0, -80.0, 60.0, 0.0);
		a._cs.Add(1954, "World - S hemisphere - 60\uE805E to 66\uE805E", 60.0, -80.0, 66.0, 0.0);
		a._cs.Add(1956, "World - S hemisphere - 66\uE805E to 72\uE805E", 66.0, -80.0, 72.0, 0.0);
		a._cs.Add(1958, "World - S hemisphere - 72\uE805E to 78\uE805E", 72.0, -80.0, 78.0, 0.0);
		a._cs.Add(1960, "World - S hemisphere - 78\uE805E to 84\uE805E", 78.0, -80.0, 84.0, 0.0);
		// 1970 covers 108 to 114 east and -80 to 0. The second method adds 1995 and 2097 with
		// exactly the same four bounds under other codes and names, so bounds alone cannot tell
		// these three entries apart.
		a._cs.Add(1970, "World - S hemisphere - 108\uE805E to 114\uE805E", 108.0, -80.0, 114.0, 0.0);
		// The by-country bands use the northern strips' latitude limits, 0 to 84, with 6-wide
		// longitude edges and codes rising by 2. For example, 2068 covers 24 to 30 east and 2070
		// covers 30 to 36 east. The last one, 2118, ends at exactly 180.
		a._cs.Add(2068, "World - N hemisphere - 24\uE805E to 30\uE805E - by country", 24.0, 0.0, 30.0, 84.0);
		a._cs.Add(2070, "World - N hemisphere - 30\uE805E to 36\uE805E - by country", 30.0, 0.0, 36.0, 84.0);
		a._cs.Add(2072, "World - N hemisphere - 36\uE805E to 42\uE805E - by country", 36.0, 0.0, 42.0, 84.0);
		a._cs.Add(2094, "World - N hemisphere - 102\uE805E to 108\uE805E - by country", 102.0, 0.0, 108.0, 84.0);
		a._cs.Add(2096, "World - N hemisphere - 108\uE805E to 114\uE805E - by country", 108.0, 0.0, 114.0, 84.0);
		a._cs.Add(2098, "World - N hemisphere - 114\uE805E to 120\uE805E - by country", 114.0, 0.0, 120.0, 84.0);
		a._cs.Add(2100, "World - N hemisphere - 120\uE805E to 126\uE805E - by country", 120.0, 0.0, 126.0, 84.0);
		a._cs.Add(2102, "World - N hemisphere - 126\uE805E to 132\uE805E - by country", 126.0, 0.0, 132.0, 84.0);
		a._cs.Add(2104, "World - N hemisphere - 132\uE805E to 138\uE805E - by country", 132.0, 0.0, 138.0, 84.0);
		a._cs.Add(2106, "World - N hemisphere - 138\uE805E to 144\uE805E - by country", 138.0, 0.0, 144.0, 84.0);
		a._cs.Add(2108, "World - N hemisphere - 144\uE805E to 150\uE805E - by country", 144.0, 0.0, 150.0, 84.0);
		a._cs.Add(2110, "World - N hemisphere - 150\uE805E to 156\uE805E - by country", 150.0, 0.0, 156.0, 84.0);
		a._cs.Add(2112, "World - N hemisphere - 156\uE805E to 162\uE805E - by country", 156.0, 0.0, 162.0, 84.0);
		a._cs.Add(2114, "World - N hemisphere - 162\uE805E to 168\uE805E - by country", 162.0, 0.0, 168.0, 84.0);
		a._cs.Add(2116, "World - N hemisphere - 168\uE805E to 174\uE805E - by country", 168.0, 0.0, 174.0, 84.0);
		a._cs.Add(2118, "World - N hemisphere - 174\uE805E to 180\uE805E - by country", 174.0, 0.0, 180.0, 84.0);
	}

	/// <summary>
	/// Follows the same pattern of unbranched Add calls on a._cs. None of its codes repeats a code
	/// added by AddWorldZoneAreas. Besides World and Yemen entries, it also adds boxes for Zambia,
	/// Zimbabwe, a deprecated Yugoslavia entry and an Antarctic block.
	/// </summary>
	internal static void AddWorldAndYemenAreas(ref TAreaListContext a)
	{
		// These three strips follow the same plus-or-minus 1.5 rule as the 2611 series, so CM 003
		// east gives 1.5 to 4.5.
		a._cs.Add(2299, "World - N hemisphere - 3-degree CM 003\uE805E", 1.5, 0.0, 4.5, 84.0);
		a._cs.Add(2300, "World - N hemisphere - 3-degree CM 006\uE805E", 4.5, 0.0, 7.5, 84.0);
		a._cs.Add(2301, "World - N hemisphere - 3-degree CM 009\uE805E", 7.5, 0.0, 10.5, 84.0);
		// These southern bands continue the first method's 6-wide series eastward. 1972 starts at
		// 114, where 1970 ends, and 1992 ends at 180.
		a._cs.Add(1972, "World - S hemisphere - 114\uE805E to 120\uE805E", 114.0, -80.0, 120.0, 0.0);
		a._cs.Add(1974, "World - S hemisphere - 120\uE805E to 126\uE805E", 120.0, -80.0, 126.0, 0.0);
		a._cs.Add(1976, "World - S hemisphere - 126\uE805E to 132\uE805E", 126.0, -80.0, 132.0, 0.0);
		a._cs.Add(1978, "World - S hemisphere - 132\uE805E to 138\uE805E", 132.0, -80.0, 138.0, 0.0);
		a._cs.Add(1980, "World - S hemisphere - 138\uE805E to 144\uE805E", 138.0, -80.0, 144.0, 0.0);
		a._cs.Add(1982, "World - S hemisphere - 144\uE805E to 150\uE805E", 144.0, -80.0, 150.0, 0.0);
		a._cs.Add(1984, "World - S hemisphere - 150\uE805E to 156\uE805E", 150.0, -80.0, 156.0, 0.0);
		a._cs.Add(1986, "World - S hemisphere - 156\uE805E to 162\uE805E", 156.0, -80.0, 162.0, 0.0);
		a._cs.Add(1988, "World - S hemisphere - 162\uE805E to 168\uE805E", 162.0, -80.0, 168.0, 0.0);
		a._cs.Add(1990, "World - S hemisphere - 168\uE805E to 174\uE805E", 168.0, -80.0, 174.0, 0.0);
		a._cs.Add(1992, "World - S hemisphere - 174\uE805E to 180\uE805E", 174.0, -80.0, 180.0, 0.0);
		a._cs.Add(1995, "World - S hemisphere - 108\uE805E to 114\uE805E - by country and WGS 72BE", 108.0, -80.0, 114.0, 0.0);
		// The southern by-country bands use odd codes stepping by 2. Each has the same box as a
		// plain band from the first method: 2001 matches 1874 at -180 to -174 and -80 to 0.
		a._cs.Add(2001, "World - S hemisphere - 180\uE805W to 174\uE805W - by country", -180.0, -80.0, -174.0, 0.0);
		a._cs.Add(2003, "World - S hemisphere - 174\uE805W to 168\uE805W - by country", -174.0, -80.0, -168.0, 0.0);
		a._cs.Add(2005, "World - S hemisphere - 168\uE805W to 162\uE805W - by country", -168.0, -80.0, -162.0, 0.0);
		a._cs.Add(2007, "World - S hemisphere - 162\uE805W to 156\uE805W - by country", -162.0, -80.0, -156.0, 0.0);
		a._cs.Add(2009, "World - S hemisphere - 156\uE805W to 150\uE805W - by country", -156.0, -80.0, -150.0, 0.0);
		a._cs.Add(2011, "World - S hemisphere - 150\uE805W to 144\uE805W - by country", -150.0, -80.0, -144.0, 0.0);
		a._cs.Add(2013, "World - S hemisphere - 144\uE805W to 138\uE805W - by country", -144.0, -80.0, -138.0, 0.0);
		a._cs.Add(2015, "World - S hemisphere - 138\uE805W to 132\uE805W - by country", -138.0, -80.0, -132.0, 0.0);
		a._cs.Add(2017, "World - S hemisphere - 132\uE805W to 126\uE805W - by country", -132.0, -80.0, -126.0, 0.0);
		a._cs.Add(2019, "World - S hemisphere - 126\uE805W to 120\uE805W - by country", -126.0, -80.0, -120.0, 0.0);
		a._cs.Add(2021, "World - S hemisphere - 120\uE805W to 114\uE805W - by country", -120.0, -80.0, -114.0, 0.0);
		a._cs.Add(2023, "World - S hemisphere - 114\uE805W to 108\uE805W - by country", -114.0, -80.0, -108.0, 0.0);
		a._cs.Add(2025, "World - S hemisphere - 108\uE805W to 102\uE805W - by country", -108.0, -80.0, -102.0, 0.0);
		a._cs.Add(2037, "World - S hemisphere - 72\uE805W to 66\uE805W - by country", -72.0, -80.0, -66.0, 0.0);
		a._cs.Add(2039, "World - S hemisphere - 66\uE805W to 60\uE805W - by country", -66.0, -80.0, -60.0, 0.0);
		a._cs.Add(2041, "World - S hemisphere - 60\uE805W to 54\uE805W - by country", -60.0, -80.0, -54.0, 0.0);
		a._cs.Add(2043, "World - S hemisphere - 54\uE805W to 48\uE805W - by country", -54.0, -80.0, -48.0, 0.0);
		a._cs.Add(2045, "World - S hemisphere - 48\uE805W to 42\uE805W - by country", -48.0, -80.0, -42.0, 0.0);
		a._cs.Add(2047, "World - S hemisphere - 42\uE805W to 36\uE805W - by country", -42.0, -80.0, -36.0, 0.0);
		a._cs.Add(2049, "World - S hemisphere - 36\uE805W to 30\uE805W - by country", -36.0, -80.0, -30.0, 0.0);
		a._cs.Add(2051, "World - S hemisphere - 30\uE805W to 24\uE805W - by country", -30.0, -80.0, -24.0, 0.0);
		a._cs.Add(2053, "World - S hemisphere - 24\uE805W to 18\uE805W - by country", -24.0, -80.0, -18.0, 0.0);
		a._cs.Add(2055, "World - S hemisphere - 18\uE805W to 12\uE805W - by country", -18.0, -80.0, -12.0, 0.0);
		a._cs.Add(2057, "World - S hemisphere - 12\uE805W to 6\uE805W - by country", -12.0, -80.0, -6.0, 0.0);
		a._cs.Add(2059, "World - S hemisphere - 6\uE805W to 0\uE805W - by country", -6.0, -80.0, 0.0, 0.0);
		a._cs.Add(2063, "World - S hemisphere - 6\uE805E to 12\uE805E - by country", 6.0, -80.0, 12.0, 0.0);
		// Codes 2113 to 2119 are odd and southern, while 2112 to 2118 in the first method are even
		// and northern. For the same longitudes, 156 to 180 east, the two sets differ only in
		// latitude: -80 to 0 against 0 to 84.
		a._cs.Add(2113, "World - S hemisphere - 156\uE805E to 162\uE805E - by country", 156.0, -80.0, 162.0, 0.0);
		a._cs.Add(2115, "World - S hemisphere - 162\uE805E to 168\uE805E - by country", 162.0, -80.0, 168.0, 0.0);
		a._cs.Add(2117, "World - S hemisphere - 168\uE805E to 174\uE805E - by country", 168.0, -80.0, 174.0, 0.0);
		a._cs.Add(2119, "World - S hemisphere - 174\uE805E to 180\uE805E - by country", 174.0, -80.0, 180.0, 0.0);
		// Country boxes use two-decimal bounds rather than whole or half values. Yemen spans 41.08
		// to 57.96 east and 8.95 to 19.0 north. Every Yemen sub-area added in this method lies
		// within that box.
		a._cs.Add(1257, "Yemen", 41.08, 8.95, 57.96, 19.0);
		// This entry is flagged deprecated right after being added, in the same way as 3476 and
		// 3473.
		a._cs.Add(1258, "Yugoslavia - Serbia and Montenegro", 18.44, 41.82, 23.05, 46.23).MarkDeprecated(true);
		// Zambia and Zimbabwe lie wholly south of 0, so both latitude values are negative. The
		// smaller value (-18.08 here) comes first as the southern edge.
		a._cs.Add(1260, "Zambia", 21.99, -18.08, 33.71, -8.19);
		a._cs.Add(1261, "Zimbabwe", 25.23, -22.42, 33.08, -15.61);
		a._cs.Add(1340, "Yemen - South Yemen - mainland", 43.37, 12.54, 53.14, 19.0);
		// The two halves of Yemen split at 48 east but overlap slightly. 1490 ends at 48.01 and
		// 1491 starts at 48.0, so a point at 48.005 lies in both. 1492 and 1493 share the same
		// 0.01 strip.
		a._cs.Add(1490, "Yemen - 42\uE805E to 48\uE805E", 42.0, 11.57, 48.01, 17.95);
		a._cs.Add(1491, "Yemen - 48\uE805E to 54\uE805E", 48.0, 9.45, 54.01, 19.0);
		a._cs.Add(1492, "Yemen - South Yemen - mainland west of 48\uE805E", 43.37, 12.54, 48.01, 17.95);
		a._cs.Add(1493, "Yemen - South Yemen - mainland east of 48\uE805E", 48.0, 13.94, 53.14, 19.0);
		// These add more southern bands, in both the plain and by-country series, covering 96 to
		// 72 west and 84 to 102 east. They abut bands from the first method: 1908 ends at -72,
		// where 1910 begins.
		a._cs.Add(1902, "World - S hemisphere - 96\uE805W to 90\uE805W", -96.0, -80.0, -90.0, 0.0);
		a._cs.Add(1904, "World - S hemisphere - 90\uE805W to 84\uE805W", -90.0, -80.0, -84.0, 0.0);
		a._cs.Add(1906, "World - S hemisphere - 84\uE805W to 78\uE805W", -84.0, -80.0, -78.0, 0.0);
		a._cs.Add(1908, "World - S hemisphere - 78\uE805W to 72\uE805W", -78.0, -80.0, -72.0, 0.0);
		a._cs.Add(1962, "World - S hemisphere - 84\uE805E to 90\uE805E", 84.0, -80.0, 90.0, 0.0);
		a._cs.Add(1964, "World - S hemisphere - 90\uE805E to 96\uE805E", 90.0, -80.0, 96.0, 0.0);
		a._cs.Add(1966, "World - S hemisphere - 96\uE805E to 102\uE805E", 96.0, -80.0, 102.0, 0.0);
		// This full-longitude cap has its southern edge at -90 and its northern edge at -60.
		// Unlike the 6-wide bands, which stop at -80, it reaches -90.
		a._cs.Add(1997, "World - S hemisphere - south of 60\uE805S", -180.0, -90.0, 180.0, -60.0);
		a._cs.Add(2029, "World - S hemisphere - 96\uE805W to 90\uE805W - by country", -96.0, -80.0, -90.0, 0.0);
		a._cs.Add(2031, "World - S hemisphere - 90\uE805W to 84\uE805W - by country", -90.0, -80.0, -84.0, 0.0);
		a._cs.Add(2033, "World - S hemisphere - 84\uE805W to 78\uE805W - by country", -84.0, -80.0, -78.0, 0.0);
		a._cs.Add(2035, "World - S hemisphere - 78\uE805W to 72\uE805W - by country", -78.0, -80.0, -72.0, 0.0);
		a._cs.Add(2087, "World - S hemisphere - 78\uE805E to 84\uE805E - by country", 78.0, -80.0, 84.0, 0.0);
		a._cs.Add(2089, "World - S hemisphere - 84\uE805E to 90\uE805E - by country", 84.0, -80.0, 90.0, 0.0);
		a._cs.Add(2091, "World - S hemisphere - 90\uE805E to 96\uE805E - by country", 90.0, -80.0, 96.0, 0.0);
		a._cs.Add(2093, "World - S hemisphere - 96\uE805E to 102\uE805E - by country", 96.0, -80.0, 102.0, 0.0);
		// This entry and 2830 both span -180 to 180 and -90 to 90, so every longitude and latitude
		// falls inside them.
		a._cs.Add(2346, "World - WGS72 BE to WGS 84 - by country", -180.0, -90.0, 180.0, 90.0);
		a._cs.Add(2830, "World (by country)", -180.0, -90.0, 180.0, 90.0);
		a._cs.Add(3332, "Yemen - onshore", 41.8, 12.09, 54.53, 19.0);
		// This south cap is deprecated. 3474 below covers everything south of 0, and 4586 covers
		// the part south of -50.
		a._cs.Add(3473, "World - south of 40\uE805S", -180.0, -90.0, 180.0, -40.0).MarkDeprecated(true);
		a._cs.Add(3474, "World - south of 0\uE805N", -180.0, -90.0, 180.0, 0.0);
		// These are the two edge pieces of Yemen: 4002 starts at 54 east and 4006 ends at 42 east.
		// 1490 and 1491 cover the span between, 42 to 54.01.
		a._cs.Add(4002, "Yemen - east of 54\uE805E", 54.0, 8.95, 57.96, 14.95);
		a._cs.Add(4006, "Yemen - west of 42\uE805E", 41.08, 14.73, 42.0, 16.36);
		// Here the west value, 90.01, exceeds the east value, 89.99. Read eastward, the box wraps
		// past 180 and covers every longitude except the 0.02-wide strip between 89.99 and 90.01,
		// across the full -90 to 90 latitude.
		a._cs.Add(4520, "World centred on 90\uE805W", 90.01, -90.0, 89.99, 90.0);
		// This entry wraps the same way as 4520. It runs eastward from -29.99 around to -30.01,
		// leaving out only the 0.02-wide strip from -30.01 to -29.99.
		a._cs.Add(4523, "World centred on 150\uE805E", -29.99, -90.0, -30.01, 90.0);
		a._cs.Add(4586, "World - south of 50\uE805S", -180.0, -90.0, 180.0, -50.0);
		// These finish the southern by-country series from 12 to 156 east, with odd codes stepping
		// by 2. 2097 repeats the box of 1970 and 1995.
		a._cs.Add(2065, "World - S hemisphere - 12\uE805E to 18\uE805E - by country", 12.0, -80.0, 18.0, 0.0);
		a._cs.Add(2067, "World - S hemisphere - 18\uE805E to 24\uE805E - by country", 18.0, -80.0, 24.0, 0.0);
		a._cs.Add(2069, "World - S hemisphere - 24\uE805E to 30\uE805E - by country", 24.0, -80.0, 30.0, 0.0);
		a._cs.Add(2071, "World - S hemisphere - 30\uE805E to 36\uE805E - by country", 30.0, -80.0, 36.0, 0.0);
		a._cs.Add(2073, "World - S hemisphere - 36\uE805E to 42\uE805E - by country", 36.0, -80.0, 42.0, 0.0);
		a._cs.Add(2075, "World - S hemisphere - 42\uE805E to 48\uE805E - by country", 42.0, -80.0, 48.0, 0.0);
		a._cs.Add(2077, "World - S hemisphere - 48\uE805E to 54\uE805E - by country", 48.0, -80.0, 54.0, 0.0);
		a._cs.Add(2079, "World - S hemisphere - 54\uE805E to 60\uE805E - by country", 54.0, -80.0, 60.0, 0.0);
		a._cs.Add(2081, "World - S hemisphere - 60\uE805E to 66\uE805E - by country", 60.0, -80.0, 66.0, 0.0);
		a._cs.Add(2083, "World - S hemisphere - 66\uE805E to 72\uE805E - by country", 66.0, -80.0, 72.0, 0.0);
		a._cs.Add(2085, "World - S hemisphere - 72\uE805E to 78\uE805E - by country", 72.0, -80.0, 78.0, 0.0);
		a._cs.Add(2097, "World - S hemisphere - 108\uE805E to 114\uE805E - by country", 108.0, -80.0, 114.0, 0.0);
		a._cs.Add(2099, "World - S hemisphere - 114\uE805E to 120\uE805E - by country", 114.0, -80.0, 120.0, 0.0);
		a._cs.Add(2101, "World - S hemisphere - 120\uE805E to 126\uE805E - by country", 120.0, -80.0, 126.0, 0.0);
		a._cs.Add(2103, "World - S hemisphere - 126\uE805E to 132\uE805E - by country", 126.0, -80.0, 132.0, 0.0);
		a._cs.Add(2105, "World - S hemisphere - 132\uE805E to 138\uE805E - by country", 132.0, -80.0, 138.0, 0.0);
		a._cs.Add(2107, "World - S hemisphere - 138\uE805E to 144\uE805E - by country", 138.0, -80.0, 144.0, 0.0);
		a._cs.Add(2109, "World - S hemisphere - 144\uE805E to 150\uE805E - by country", 144.0, -80.0, 150.0, 0.0);
		a._cs.Add(2111, "World - S hemisphere - 150\uE805E to 156\uE805E - by country", 150.0, -80.0, 156.0, 0.0);
		// This entry is a small block rather than a band: -90 to -72 in longitude and -76 to -72
		// in latitude. Both the third and fourth values are -72, but the first is the east edge
		// and the second is the north edge.
		a._cs.Add(3033, "Antarctica - 72\uE805S to 76\uE805S, 90\uE805W to 72\uE805W (SS16-18)", -90.0, -76.0, -72.0, -72.0);
	}
}
