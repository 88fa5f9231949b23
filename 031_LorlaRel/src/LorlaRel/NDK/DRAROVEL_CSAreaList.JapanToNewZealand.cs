/*
 * Registers area-of-use records into the shared `areas._cs` collection, one `Add` call per record,
 * giving an integer code, a display name and four bounds. The bounds are in the order west
 * longitude, south latitude, east longitude, north latitude, in decimal degrees. The two static
 * methods each fill one slice of the list and write through the same context passed by reference.
 * Codes are not in ascending order and names are not unique, so the code is the key that tells
 * records apart. Three records are flagged by calling `MarkDeprecated(true)` on the value that
 * `Add` returns.
 */
using System.Collections.Generic;

namespace LorlaRel.NDK {
	/** 
	* T%List of Area Of Use
	*/
	public partial class DRAROVEL_CSAreaList : LorlaRel.NDK.DRAROVEL_CSAbstractList {
		/// <summary>
		/// Adds this slice's records to `areas._cs` in source order. Despite the method name, the
		/// slice also includes Kazakhstan, Kiribati, Johnston Island, Latin America and Mozambique
		/// entries. The method reads nothing from the context and returns nothing; its whole effect
		/// is the `Add` calls.
		/// </summary>
		internal static void AddAreasJapanToMorocco(ref DRAROVEL_CSAreaList.AreaSliceContext areas ) {
			// Zone boxes are small and can overlap their neighbours. Zone IV spans 131.95 to
			// 134.81 east, a width of 2.86°, and 32.69 to 34.45 north. Zone V starts at 133.13
			// east, so the two overlap in longitude by 1.68°.
			areas._cs.Add( 1857, "Japan - zone IV", 131.95, 32.69, 134.81, 34.45);
			areas._cs.Add( 1858, "Japan - zone V", 133.13, 34.13, 135.47, 35.71);
			areas._cs.Add( 1859, "Japan - zone VI", 134.86, 33.4, 136.99, 36.33);
			areas._cs.Add( 1860, "Japan - zone VII", 136.22, 34.51, 137.84, 37.58);
			areas._cs.Add( 1861, "Japan - zone VIII", 137.32, 34.54, 139.91, 38.58);
			areas._cs.Add( 1862, "Japan - zone IX", 138.4, 29.31, 141.11, 37.98);
			areas._cs.Add( 1863, "Japan - zone X", 139.49, 37.73, 142.14, 41.58);
			areas._cs.Add( 1864, "Japan - zone XI", 139.34, 41.34, 141.46, 43.42);
			areas._cs.Add( 1865, "Japan - zone XII", 140.89, 42.15, 143.61, 45.54);
			areas._cs.Add( 1866, "Japan - zone XIII", 142.61, 41.87, 145.87, 44.4);
			areas._cs.Add( 1867, "Japan - zone XIV", 141.2, 24.67, 142.33, 27.8);
			areas._cs.Add( 1868, "Japan - zone XV", 126.63, 26.02, 128.4, 26.91);
			areas._cs.Add( 1869, "Japan - zone XVI", 122.83, 23.98, 125.51, 24.94);
			areas._cs.Add( 1870, "Japan - zone XVII", 131.12, 24.4, 131.38, 26.01);
			areas._cs.Add( 1871, "Japan - zone XVIII", 136.02, 20.37, 136.16, 20.48);
			// A Kazakhstan record sits among the Japan zones because the rows follow code blocks
			// rather than country names.
			areas._cs.Add( 2405, "Kazakhstan - Caspian Sea", 48.9, 41.15, 53.15, 46.97);
			// Okinawa's box is exactly the union of zones XV, XVI and XVII. West is the minimum
			// west, 122.83 from XVI; south is the minimum south, 23.98 from XVI; east is the
			// maximum east, 131.38 from XVII; north is the maximum north, 26.91 from XV. A change
			// to any of those zones would leave this row no longer matching.
			areas._cs.Add( 2408, "Japan - Okinawa", 122.83, 23.98, 131.38, 26.91);
			areas._cs.Add( 2437, "Japan - north of 43?20'N; 145?E to 146?E", 145.0, 43.33, 145.87, 44.4);
			areas._cs.Add( 2448, "Japan - south of 42?40'N; 143?E to 144?E", 143.0, 41.87, 143.76, 42.67);
			areas._cs.Add( 2526, "Japan - onshore mainland south of 31?20'N", 130.14, 30.94, 131.19, 31.34);
			areas._cs.Add( 2786, "Libya - Mabruk", 17.13, 29.61, 17.51, 30.07);
			areas._cs.Add( 2956, "Kuwait - north of 29.25?N", 46.54, 29.1, 48.42, 30.09);
			areas._cs.Add( 2957, "Kuwait - south of 29.25?N", 46.54, 28.53, 48.48, 29.45);
			areas._cs.Add( 2987, "Libya - Amal", 20.8, 29.1, 21.4, 29.8);
			// Negative longitudes are west of Greenwich. Here both west (-174.6) and east
			// (-170.66) are negative, with west less than east, so this box does not cross the
			// 180° meridian.
			areas._cs.Add( 3196, "Kiribati - Phoenix Islands", -174.6, -4.76, -170.66, -2.68);
			areas._cs.Add( 3201, "Johnston Island", -169.59, 16.67, -169.47, 16.79);
			// Code 3263 has the same four bounds as 4165 further down. A search by position alone
			// cannot tell them apart; only the code does.
			areas._cs.Add( 3263, "Japan - onshore mainland", 129.3, 30.94, 145.87, 45.54);
			areas._cs.Add( 3264, "Kenya - onshore", 33.9, -4.72, 41.91, 4.63);
			areas._cs.Add( 3265, "Korea, Democratic People's Republic of (North Korea) - onshore", 124.27, 37.62, 130.75, 43.01);
			areas._cs.Add( 3266, "Korea, Republic of (South Korea) - onshore", 124.53, 33.14, 131.01, 38.64);
			areas._cs.Add( 3267, "Kuwait - onshore", 46.54, 28.53, 48.48, 30.09);
			areas._cs.Add( 3268, "Latvia - onshore", 20.87, 55.67, 28.24, 58.09);
			areas._cs.Add( 3269, "Lebanon - onshore", 35.04, 33.06, 36.63, 34.65);
			areas._cs.Add( 3270, "Liberia - onshore", -11.52, 4.29, -7.36, 8.52);
			// Codes 3418 and 4530 share identical bounds, from -122.19 to -25.28 and -59.87 to
			// 32.72.
			areas._cs.Add( 3418, "Latin America - SIRGAS 2000 by country", -122.19, -59.87, -25.28, 32.72);
			// A south bound of exactly 0.0 limits this and the next three Latin America strips to
			// the northern hemisphere, as their names say.
			areas._cs.Add( 3421, "Latin America - 84?W to 78?West; N hemisphere and SIRGAS by country", -84.0, 0.0, -78.0, 19.54);
			areas._cs.Add( 3422, "Latin America - 78?W to 72?West; N hemisphere and SIRGAS by country", -78.0, 0.0, -72.0, 15.04);
			areas._cs.Add( 3427, "Latin America - 96?W to 90?W; N hemisphere and SIRGAS 2000 by country", -96.0, 0.0, -90.0, 26.0);
			areas._cs.Add( 3428, "Latin America - 90?W to 84?W; N hemisphere and SIRGAS 2000 by country", -90.0, 0.0, -83.99, 25.77);
			areas._cs.Add( 3477, "Libya - Cyrenaica", 22.49, 32.0, 23.0, 32.8);
			areas._cs.Add( 3720, "Korea, Republic of (South Korea) - 130?E to 132?E onshore", 130.71, 37.39, 131.01, 37.62);
			areas._cs.Add( 3721, "Korea, Republic of (South Korea) - 126?E to 128?E Jeju", 126.09, 33.14, 127.01, 33.61);
			areas._cs.Add( 3730, "Korea, Republic of (South Korea) - 126?E to 128?E mainland", 126.0, 33.96, 128.0, 38.33);
			areas._cs.Add( 3739, "Korea, Republic of (South Korea) - mainland", 125.75, 33.96, 129.65, 38.64);
			areas._cs.Add( 3748, "Latin America - 120?W to 114?W", -120.0, 15.01, -114.0, 32.72);
			areas._cs.Add( 3756, "Latin America - 114?W to 108?W", -114.0, 15.09, -108.0, 32.27);
			areas._cs.Add( 3759, "Latin America - 108?W to 102?W", -108.0, 14.05, -102.0, 31.79);
			areas._cs.Add( 3763, "Latin America - 102?W to 96?W", -102.01, 12.3, -96.0, 29.81);
			areas._cs.Add( 3941, "Libya - east of 24?E", 24.0, 19.99, 26.21, 33.6);
			areas._cs.Add( 3950, "Libya - 12?E to 18?E", 12.0, 22.51, 18.0, 35.23);
			areas._cs.Add( 3951, "Libya - 18?E to 24?E", 17.99, 19.5, 24.01, 35.03);
			// Codes 3957 and 4194 share identical bounds, reaching 154.05 east and down to 20.37
			// north.
			areas._cs.Add( 3957, "Japan - onshore", 122.83, 20.37, 154.05, 45.54);
			areas._cs.Add( 3995, "Japan - onshore mainland and adjacent islands", 128.31, 30.18, 145.87, 45.54);
			// This box, 122.38 to 157.65 and 17.09 to 46.05, is wider on every side than the
			// onshore Japan box 3957 just above.
			areas._cs.Add( 4163, "Japan excluding northern main province", 122.38, 17.09, 157.65, 46.05);
			areas._cs.Add( 4165, "Japan - onshore mainland excluding eastern main province", 129.3, 30.94, 145.87, 45.54);
			areas._cs.Add( 4166, "Japan - onshore - Honshu, Shikoku, Kyushu", 129.3, 30.94, 142.14, 41.58);
			areas._cs.Add( 4168, "Japan - onshore - Hokkaido", 139.7, 41.34, 145.87, 45.54);
			areas._cs.Add( 4170, "Japan - northern Honshu", 135.42, 34.84, 142.14, 41.58);
			areas._cs.Add( 4194, "Japan onshore excluding northern main province", 122.83, 20.37, 154.05, 45.54);
			areas._cs.Add( 4385, "Kyrgyzstan - west of 70?01'E", 69.24, 39.51, 70.02, 40.22);
			areas._cs.Add( 4386, "Kyrgyzstan - 70?01'E to 73?01'E", 70.01, 39.19, 73.02, 42.83);
			areas._cs.Add( 4387, "Kyrgyzstan - 73?01'E to 76?01'E", 73.01, 39.35, 76.02, 43.22);
			areas._cs.Add( 4388, "Kyrgyzstan - 76?01'E to 79?01'E", 76.01, 40.35, 79.02, 43.0);
			areas._cs.Add( 4389, "Kyrgyzstan - east of 79?01'E", 79.01, 41.66, 80.29, 42.8);
			areas._cs.Add( 4530, "Latin America - Central America and South America", -122.19, -59.87, -25.28, 32.72);
			areas._cs.Add( 4542, "Kosovo", 19.97, 41.85, 21.8, 43.25);
			// Codes restart at 1144 here, so any consumer that needs code order must sort rather
			// than rely on insertion order.
			areas._cs.Add( 1144, "Liechtenstein", 9.47, 47.05, 9.64, 47.28);
			areas._cs.Add( 1145, "Lithuania", 19.02, 53.89, 26.82, 56.45);
			areas._cs.Add( 1146, "Luxembourg", 5.73, 49.44, 6.53, 50.19);
			areas._cs.Add( 1149, "Madagascar - onshore and nearshore", 42.53, -26.59, 51.03, -11.69);
			areas._cs.Add( 1150, "Malawi", 32.68, -17.14, 35.93, -9.37);
			areas._cs.Add( 1151, "Malaysia", 98.02, 0.85, 119.61, 7.81);
			areas._cs.Add( 1152, "Maldives", 69.29, -3.47, 77.08, 8.1);
			areas._cs.Add( 1153, "Mali", -12.25, 10.14, 4.26, 25.01);
			areas._cs.Add( 1154, "Malta", 13.41, 34.49, 18.06, 36.56);
			areas._cs.Add( 1155, "Marshall Islands", 157.47, 1.77, 175.52, 17.88);
			areas._cs.Add( 1156, "Martinique", -62.82, 14.08, -57.52, 16.36);
			areas._cs.Add( 1157, "Mauritania", -20.04, 14.72, -4.8, 27.3);
			areas._cs.Add( 1158, "Mauritius", 53.8, -23.81, 67.05, -8.43);
			areas._cs.Add( 1159, "Mayotte", 43.68, -14.49, 46.7, -11.33);
			// Mexico's overall box, -122.19 to -84.64, contains the onshore box 3278 added in the
			// second method, -118.47 to -86.68.
			areas._cs.Add( 1160, "Mexico", -122.19, 12.1, -84.64, 32.72);
			areas._cs.Add( 1161, "Micronesia", 135.27, -1.19, 165.68, 13.43);
			areas._cs.Add( 1162, "Moldova", 26.63, 45.44, 30.13, 48.47);
			areas._cs.Add( 1163, "Monaco", 7.39, 42.94, 7.76, 43.77);
			areas._cs.Add( 1164, "Mongolia", 87.76, 41.58, 119.94, 52.15);
			areas._cs.Add( 1165, "Montserrat", -63.05, 15.84, -61.82, 17.04);
			areas._cs.Add( 1166, "Morocco", -13.86, 27.66, -1.01, 36.0);
			areas._cs.Add( 1167, "Mozambique", 30.21, -27.71, 43.03, -10.09);
			// The southern Mozambique subset stays inside the country box 1167: its longitudes
			// 31.29 to 35.65 lie within 30.21 to 43.03.
			areas._cs.Add( 1329, "Mozambique - south", 31.29, -26.87, 35.65, -19.84);
			areas._cs.Add( 1470, "Libya - west of 10?E", 9.31, 25.37, 10.01, 30.49);
			areas._cs.Add( 1479, "Libya - west of 12?E onshore", 9.31, 23.51, 12.0, 33.23);
			areas._cs.Add( 1482, "Libya - west of 15?E onshore", 9.31, 22.61, 15.0, 33.23);
			areas._cs.Add( 1540, "Mozambique - onshore west of 36?E", 30.21, -26.87, 36.0, -11.41);
			areas._cs.Add( 1541, "Mozambique - onshore east of 36?E", 35.99, -18.98, 40.9, -10.42);
			areas._cs.Add( 1690, "Malaysia - West Malaysia - onshore", 99.59, 1.21, 104.6, 6.72);
			areas._cs.Add( 1691, "Malaysia - West Malaysia - onshore west of 102?E", 99.59, 2.29, 102.01, 6.72);
			areas._cs.Add( 1692, "Malaysia - West Malaysia - east of 102?E", 102.0, 1.21, 105.82, 7.81);
			// The northern Morocco box starts at 31.49 north, just below the 31.5 in its name. It
			// therefore shares a 0.02° band with record 2787 in the second method, whose north
			// bound is 31.51.
			areas._cs.Add( 1703, "Morocco - north of 31.5?N", -9.85, 31.49, -1.01, 35.97);
			// `MarkDeprecated(true)` is chained on the value `Add` returns, so the flag applies to
			// the record just added. In this method only 1704 and 1705 are flagged; 1703 above
			// stays unflagged.
			areas._cs.Add( 1704, "Morocco - 27.9?N to 31.5?N", -13.0, 27.9, -3.5, 31.5).MarkDeprecated(true);
			// Last row of the first slice. Its north bound of 27.9 meets the south bound of 1704
			// exactly.
			areas._cs.Add( 1705, "Morocco - south of 27.9?N", -17.0, 21.06, -8.67, 27.9).MarkDeprecated(true);
		}
		
		/// <summary>
		/// Adds the second slice through the same `areas._cs`, covering Mozambique through New
		/// Zealand, with Libya, Lithuania, Malta and other rows mixed in. Like the first method, it
		/// only calls `Add` and sometimes `MarkDeprecated`.
		/// </summary>
		internal static void AddAreasMozambiqueToNewZealand(ref DRAROVEL_CSAreaList.AreaSliceContext areas ) {
			// The offshore box shares its south (-27.71), east (43.03) and north (-10.09) bounds
			// with the Mozambique country box 1167; only its west bound, 32.64, differs.
			areas._cs.Add( 1726, "Mozambique - offshore", 32.64, -27.71, 43.03, -10.09);
			areas._cs.Add( 1848, "Madagascar - nearshore - west of 48?E", 42.53, -26.59, 48.0, -13.0);
			areas._cs.Add( 1849, "Madagascar - nearshore - east of 48?E", 48.0, -24.21, 51.03, -11.69);
			areas._cs.Add( 1851, "Malaysia - East Malaysia onshore", 109.54, 0.85, 119.33, 7.41);
			// Zones A to D overlap in latitude. A reaches north to -23.91 while B starts at
			// -24.91, a 1° overlap, so a point can fall in more than one zone.
			areas._cs.Add( 2350, "Mozambique - A", 31.91, -26.87, 34.5, -23.91);
			areas._cs.Add( 2351, "Mozambique - B", 31.29, -24.91, 35.65, -19.74);
			areas._cs.Add( 2352, "Mozambique - C", 30.21, -19.91, 39.18, -14.01);
			areas._cs.Add( 2353, "Mozambique - D", 34.36, -16.94, 40.9, -10.42);
			areas._cs.Add( 2780, "Malaysia - East Malaysia - offshore SCS", 109.31, 1.56, 117.31, 7.67);
			areas._cs.Add( 2785, "Libya - Murzuq and En Naga", 18.37, 27.32, 18.72, 27.67);
			areas._cs.Add( 2787, "Morocco - south of 31.5?N", -13.24, 27.66, -3.59, 31.51);
			areas._cs.Add( 2967, "Mauritania - north coast", -17.08, 19.37, -15.88, 21.34);
			areas._cs.Add( 2968, "Mauritania - central coast", -16.57, 16.81, -15.59, 19.41);
			areas._cs.Add( 2969, "Mauritania - east of 6?W", -6.0, 15.49, -4.8, 25.74);
			areas._cs.Add( 2970, "Mauritania - 12?W to 6?W", -12.0, 14.75, -6.0, 27.3);
			areas._cs.Add( 2971, "Mauritania - west of 12?W onshore", -17.08, 14.72, -12.0, 23.46);
			areas._cs.Add( 2972, "Mauritania - Nouakchutt", -16.11, 17.89, -15.83, 18.25);
			areas._cs.Add( 3108, "Micronesia - Yap Islands", 137.99, 9.39, 138.27, 9.69);
			areas._cs.Add( 3142, "Libya - Sirte NC192", 21.25, 27.5, 21.59, 28.07);
			areas._cs.Add( 3192, "Micronesia - Kosrae (Kusaie)", 162.85, 5.21, 163.1, 5.43);
			areas._cs.Add( 3202, "Midway Islands - Sand and Eastern Islands", -177.45, 28.13, -177.31, 28.28);
			areas._cs.Add( 3209, "Mauritius - mainland", 57.25, -20.57, 57.85, -19.94);
			areas._cs.Add( 3271, "Libya - onshore", 9.31, 19.5, 25.21, 33.23);
			areas._cs.Add( 3272, "Lithuania - onshore", 20.86, 53.89, 26.82, 56.45);
			areas._cs.Add( 3273, "Madagascar - onshore", 43.18, -25.64, 50.56, -11.89);
			areas._cs.Add( 3274, "Maldives - onshore", 72.81, -0.69, 73.69, 7.08);
			areas._cs.Add( 3275, "Malta - onshore", 14.27, 35.74, 14.63, 36.05);
			areas._cs.Add( 3276, "Martinique - onshore", -61.29, 14.35, -60.76, 14.93);
			areas._cs.Add( 3277, "Mauritania - onshore", -17.08, 14.72, -4.8, 27.3);
			areas._cs.Add( 3278, "Mexico - onshore", -118.47, 14.51, -86.68, 32.72);
			areas._cs.Add( 3279, "Montserrat - onshore", -62.29, 16.62, -62.08, 16.87);
			areas._cs.Add( 1174, "New Caledonia", 156.25, -26.45, 174.28, -14.83);
			// West 160.6 is greater than east -171.2, which means this box crosses the 180°
			// meridian. Its width is (180 - 160.6) + (180 - 171.2) = 28.2°. Any test of the form
			// west <= lon <= east has to treat this case separately.
			areas._cs.Add( 1175, "New Zealand", 160.6, -55.95, -171.2, -25.88);
			// This active record shares the name "Netherlands - onshore" with the deprecated 3284
			// below, which has slightly different bounds (3.33 to 7.3 and 50.78 to 53.6).
			areas._cs.Add( 1275, "Netherlands - onshore", 3.2, 50.75, 7.22, 53.7);
			areas._cs.Add( 1315, "Mozambique - west - Tete province", 30.21, -17.76, 35.37, -14.01);
			areas._cs.Add( 1454, "Namibia - Walvis Bay", 14.35, -23.15, 14.6, -22.68);
			areas._cs.Add( 1500, "New Zealand - North Island", 171.99, -41.67, 178.63, -34.1);
			areas._cs.Add( 1501, "New Zealand - South Island", 166.37, -46.86, 174.46, -40.44);
			areas._cs.Add( 1502, "New Zealand - offshore 162?E to168?E", 162.0, -55.89, 168.0, -39.68);
			areas._cs.Add( 1503, "New Zealand - offshore 168?E to 174?E", 168.0, -55.95, 174.0, -30.78);
			// An east bound of exactly 180.0 ends this strip at the meridian, so unlike 1175 it
			// needs no wrap-around handling.
			areas._cs.Add( 1504, "New Zealand - offshore 174?E to 180?E", 174.0, -54.32, 180.0, -26.42);
			areas._cs.Add( 1630, "Netherlands - offshore", 2.53, 51.45, 6.41, 55.77);
			areas._cs.Add( 1664, "Myanmar (Burma) - onshore west of 96?E", 92.2, 15.66, 96.01, 27.14);
			areas._cs.Add( 1822, "Namibia - offshore", 8.24, -30.64, 16.46, -17.24);
			areas._cs.Add( 1838, "Namibia - west of 12?E", 11.66, -18.53, 12.0, -17.15);
			areas._cs.Add( 1839, "Namibia - 12?E to 14?E", 12.0, -21.9, 14.01, -16.95);
			areas._cs.Add( 1840, "Namibia - 14?E to 16?E", 14.0, -28.3, 16.0, -17.38);
			areas._cs.Add( 1841, "Namibia - 16?E to 18?E", 15.99, -28.83, 18.01, -17.38);
			areas._cs.Add( 1842, "Namibia - 18?E to 20?E", 18.0, -28.97, 20.0, -17.38);
			areas._cs.Add( 1843, "Namibia - 20?E to 22?E", 19.99, -22.01, 22.0, -17.85);
			areas._cs.Add( 1844, "Namibia - 22?E to 24?E", 21.99, -18.49, 24.0, -17.52);
			areas._cs.Add( 1845, "Namibia - east of 24?E", 24.0, -18.18, 25.27, -17.47);
			areas._cs.Add( 2293, "Myanmar (Burma) - onshore south of 15?N", 97.74, 9.78, 99.66, 15.0);
			areas._cs.Add( 2361, "Myanmar (Burma) - Moattama area", 93.94, 9.48, 99.66, 17.87);
			areas._cs.Add( 2813, "New Caledonia - Ouvea", 166.44, -20.77, 166.71, -20.34);
			areas._cs.Add( 2814, "New Caledonia - Lifou", 166.98, -21.24, 167.52, -20.62);
			areas._cs.Add( 2819, "New Caledonia - Mare", 167.75, -21.71, 168.19, -21.32);
			areas._cs.Add( 2820, "New Caledonia - Ile des Pins", 167.36, -22.73, 167.61, -22.49);
			areas._cs.Add( 2821, "New Caledonia - Belep", 163.54, -19.85, 163.75, -19.5);
			areas._cs.Add( 2822, "New Caledonia - Grande Terre", 163.92, -22.45, 167.09, -20.03);
			areas._cs.Add( 2823, "New Caledonia - Grande Terre - Noumea", 166.35, -22.37, 166.54, -22.19);
			// The Chatham box uses negative longitudes with west below east (-177.25 to -175.54),
			// so it does not wrap even though it lies east of 180°.
			areas._cs.Add( 2889, "New Zealand - Chatham Islands group", -177.25, -44.64, -175.54, -43.3);
			areas._cs.Add( 3282, "Myanmar (Burma) - onshore", 92.2, 9.78, 101.17, 28.55);
			areas._cs.Add( 3283, "Namibia - onshore", 11.66, -28.97, 25.27, -16.95);
			// The only record flagged deprecated in this method.
			areas._cs.Add( 3284, "Netherlands - onshore", 3.33, 50.78, 7.3, 53.6).MarkDeprecated(true);
			// West 165.87 is less than east 179.27, so this box does not cross 180° and leaves out
			// Chatham 2889 and Raoul 3557, which have negative longitudes.
			areas._cs.Add( 3285, "New Zealand - onshore and nearshore", 165.87, -47.65, 179.27, -33.89);
			areas._cs.Add( 3344, "New Zealand - South and Stewart Islands", 166.37, -47.33, 174.46, -40.44);
			areas._cs.Add( 3430, "New Caledonia - Belep, Grande Terre, Ile des Pins, Loyalty Islands", 163.54, -22.73, 168.19, -19.5);
			areas._cs.Add( 3431, "New Caledonia - west of 162?E", 156.25, -26.03, 162.01, -15.34);
			areas._cs.Add( 3432, "New Caledonia - 162?E to 168?E", 162.0, -26.45, 168.0, -14.83);
			areas._cs.Add( 3433, "New Caledonia - east of 168?E", 168.0, -25.95, 174.28, -19.75);
			areas._cs.Add( 3434, "New Caledonia - Mare - west of 168?E", 167.75, -21.71, 168.0, -21.32);
			areas._cs.Add( 3435, "New Caledonia - Mare - east of 168?E", 168.0, -21.71, 168.19, -21.35);
			// A rounded box that also wraps: west 155.0 is greater than east -170.0, giving (180 -
			// 155) + (180 - 170) = 35° of longitude.
			areas._cs.Add( 3508, "New Zealand - offshore Pacific Ocean, Southern Ocean", 155.0, -60.0, -170.0, -25.0);
			areas._cs.Add( 3554, "New Zealand - Snares and Auckland Islands", 165.55, -51.13, 166.93, -47.8);
			areas._cs.Add( 3555, "New Zealand - Campbell Island", 168.65, -52.83, 169.6, -52.26);
			areas._cs.Add( 3556, "New Zealand - Antipodes and Bounty Islands", 178.4, -49.92, 179.37, -47.54);
			areas._cs.Add( 3557, "New Zealand - Raoul and Kermadec Islands", -179.07, -31.56, -177.62, -29.03);
			// Same bounds as 1175, the country box, so these two can only be told apart by their
			// codes.
			areas._cs.Add( 3593, "New Zealand - offshore", 160.6, -55.95, -171.2, -25.88);
			// The vcrs boxes are nested inside the North Island box 1500 (171.99 to 178.63, -41.67
			// to -34.1). For example, this one spans 172.61 to 174.83.
			areas._cs.Add( 3762, "New Zealand - North Island - One Tree vcrs", 172.61, -36.41, 174.83, -34.36);
			areas._cs.Add( 3764, "New Zealand - North Island - Auckland vcrs", 174.0, -37.67, 176.17, -36.12);
			areas._cs.Add( 3768, "New Zealand - North Island - Moturiki vcrs", 174.57, -40.59, 177.26, -37.52);
			areas._cs.Add( 3769, "New Zealand - North Island - Taranaki vcrs", 173.68, -39.92, 174.95, -38.41);
			areas._cs.Add( 3771, "New Zealand - North Island - Gisborne vcrs", 176.41, -39.04, 178.63, -37.49);
			areas._cs.Add( 3772, "New Zealand - North Island - Hawkes Bay mc Napier vcrs", 175.8, -40.57, 178.07, -38.87);
			areas._cs.Add( 3773, "New Zealand - North Island - Wellington vcrs", 174.52, -41.67, 176.56, -40.12);
			// The Wellington mc box, 174.52 to 175.36, sits inside the Wellington vcrs box 3773,
			// 174.52 to 176.56. Both share the west bound.
			areas._cs.Add( 3774, "New Zealand - North Island - Wellington mc", 174.52, -41.5, 175.36, -40.91);
			areas._cs.Add( 3775, "New Zealand - North Island - Wairarapa mc", 175.01, -41.67, 176.55, -40.29);
			areas._cs.Add( 3776, "New Zealand - North Island - Wanganui mc", 174.4, -40.97, 176.27, -39.46);
			areas._cs.Add( 3777, "New Zealand - North Island - Taranaki mc", 173.68, -39.78, 175.44, -38.4);
			areas._cs.Add( 3778, "New Zealand - North Island - Tuhirangi mc", 174.88, -39.55, 176.33, -38.87);
			areas._cs.Add( 3779, "New Zealand - North Island - Bay of Plenty mc", 175.75, -39.13, 177.23, -37.22);
			areas._cs.Add( 3780, "New Zealand - North Island - Poverty Bay mc", 176.73, -39.04, 178.63, -37.49);
			// Mount Eden's west bound (171.99) and north bound (-34.1) equal those of North Island
			// 1500, so it touches that box's edges.
			areas._cs.Add( 3781, "New Zealand - North Island - Mount Eden mc", 171.99, -39.01, 176.12, -34.1);
			areas._cs.Add( 3782, "New Zealand - South Island - Collingwood mc", 172.16, -41.22, 173.13, -40.44);
			areas._cs.Add( 3783, "New Zealand - South Island - Karamea mc", 171.96, -41.49, 172.7, -40.75);
			areas._cs.Add( 3784, "New Zealand - South Island - Nelson mc", 172.4, -42.18, 174.08, -40.66);
			areas._cs.Add( 3785, "New Zealand - South Island - Marlborough mc", 172.95, -42.65, 174.46, -40.85);
			areas._cs.Add( 3786, "New Zealand - South Island - Buller mc", 171.27, -42.19, 172.41, -41.42);
			// Final row. The method ends without a return value once the last `Add` has run.
			areas._cs.Add( 3787, "New Zealand - South Island - Grey mc", 171.15, -42.74, 172.75, -41.5);
		}
	}
}
