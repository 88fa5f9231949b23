/*
 * Registers validity areas, one call per row: each row gives an integer code, a label, and four
 * degree values that, going by the labels, are west longitude, south latitude, east longitude and
 * north latitude. The two static methods compute nothing. Each pushes a fixed block of rows
 * through Add on the _cs member of a shared AreaContext, so data flows one way, from these
 * literals into that context. Both take the context by ref, so they act on the caller's own
 * variable rather than a copy of it, and can run one after the other against it; neither reads
 * what the other adds. Rows are grouped by region and grid, not sorted by code.
 */
using System.Windows.Forms;


namespace LorlaRel.NDK {
    /// <summary>
    /// Collection to maintain area of validity for all supported systems.
    /// </summary>
    public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList {

        /// <summary>
        /// Adds boxes for Vietnam, Venezuela, Western Sahara, Wallis and Futuna, Wake, Vanuatu and
        /// the Virgin Islands, plus some USA entries, then global 6-degree strips and the first run
        /// of northern-hemisphere strips. In every row the west value is below the east value and
        /// the south value is below the north value, so no box here wraps across the 180° meridian;
        /// new rows in the same shape stay consistent with their neighbours.
        /// </summary>
        internal static void AddWorldAndVietnamAreas(ref DRAROVEL_CSAreaList.AreaContext context) {
            // Bounds are given to two decimals and can reach just past round figures, here 18.01
            // for a label ending at 18°N, so a box can be slightly larger than its named range.
            context._cs.Add(2359, "Vietnam - 14°N to 18°N onshore", 105.61, 14, 109.36, 18.01);
            context._cs.Add(2360, "Vietnam - Con Son Island", 106.48, 8.57, 106.8, 8.83);
            // Longitudes west of Greenwich are negative: -67.49 to -59.8 means 67.49°W to 59.8°W.
            context._cs.Add(2363, "Venezuela - east", -67.49, 3.56, -59.8, 10.8);
            // Global strips 6 degrees wide, named by central meridian: for CM 081°W the centre is
            // -81, and subtracting and adding 3 gives the stored -84 and -78. Each runs from 80°S
            // to 84°N. The strips abut, so a longitude exactly on a seam such as -78 lies on the
            // edge of two boxes.
            context._cs.Add(2732, "World - 6-degree CM 081°W", -84.0, -80.0, -78.0, 84.0);
            context._cs.Add(2733, "World - 6-degree CM 075°W", -78.0, -80.0, -72.0, 84.0);
            context._cs.Add(2734, "World - 6-degree CM 069°W", -72.0, -80.0, -66.0, 84.0);
            context._cs.Add(2735, "World - 6-degree CM 063°W", -66.0, -80.0, -60.0, 84.0);
            context._cs.Add(2736, "World - 6-degree CM 057°W", -60.0, -80.0, -54.0, 84.0);
            context._cs.Add(2737, "World - 6-degree CM 051°W", -54.0, -80.0, -48.0, 84.0);
            context._cs.Add(2738, "World - 6-degree CM 045°W", -48.0, -80.0, -42.0, 84.0);
            context._cs.Add(2739, "World - 6-degree CM 039°W", -42.0, -80.0, -36.0, 84.0);
            context._cs.Add(2740, "World - 6-degree CM 033°W", -36.0, -80.0, -30.0, 84.0);
            // The run jumps from CM 033°W straight to CM 009°E. East of Greenwich longitudes are
            // positive: CM 009°E gives 9 - 3 = 6 and 9 + 3 = 12.
            context._cs.Add(2741, "World - 6-degree CM 009°E", 6.0, -80.0, 12.0, 84.0);
            context._cs.Add(2742, "World - 6-degree CM 015°E", 12.0, -80.0, 18.0, 84.0);
            context._cs.Add(2743, "World - 6-degree CM 021°E", 18.0, -80.0, 24.0, 84.0);
            context._cs.Add(2744, "World - 6-degree CM 027°E", 24.0, -80.0, 30.0, 84.0);
            context._cs.Add(2745, "World - 6-degree CM 033°E", 30.0, -80.0, 36.0, 84.0);
            context._cs.Add(2746, "World - 6-degree CM 039°E", 36.0, -80.0, 42.0, 84.0);
            // Western Sahara is split at 24.3°N into two boxes whose latitudes overlap slightly
            // (24.29 to 24.31), so a point on the split falls in both; 3331 below is exactly the
            // smallest box holding both.
            context._cs.Add(2788, "Western Sahara - north of 24.3°N", -15.42, 24.29, -8.66, 27.67);
            context._cs.Add(2789, "Western Sahara - south of 24.3°N", -17.16, 20.71, -12.0, 24.31);
            // Wallis lies near the 180° meridian on the western side, so its longitudes stay
            // negative at about -176; the box is only 0.18° wide and keeps west below east.
            context._cs.Add(2815, "Wallis and Futuna - Wallis", -176.25, -13.41, -176.07, -13.16);
            context._cs.Add(3190, "Wake - onshore", 166.55, 19.22, 166.72, 19.38);
            context._cs.Add(3193, "Vanuatu - southern islands", 168.09, -20.31, 169.95, -17.37);
            context._cs.Add(3194, "Vanuatu - northern islands", 166.47, -17.32, 168.71, -14.57);
            // The east-Venezuela box 2363 above lies wholly inside this one, and the two share the
            // east edge -59.8.
            context._cs.Add(3327, "Venezuela - onshore", -73.38, 0.64, -59.8, 12.25);
            context._cs.Add(3328, "Vietnam - onshore", 102.14, 8.33, 109.53, 23.4);
            context._cs.Add(3329, "Virgin Islands, British - onshore", -64.88, 18.28, -64.25, 18.78);
            context._cs.Add(3330, "Virgin Islands, US - onshore", -65.09, 17.62, -64.51, 18.44);
            context._cs.Add(3331, "Western Sahara - onshore", -17.16, 20.71, -8.66, 27.67);
            // Whole-world boxes span the full -180 to 180 longitude and differ only in latitude
            // limits: 80°S to 84°N here, ±86 for 3463 and ±85.06 for 3544.
            context._cs.Add(3391, "World - between 80°S and 84°N", -180.0, -80.0, 180.0, 84.0);
            context._cs.Add(3463, "World - 86°S to 86°N", -180.0, -86.0, 180.0, 86.0);
            context._cs.Add(3544, "World - 85°S to 85°N", -180.0, -85.06, 180.0, 85.06);
            context._cs.Add(3770, "Vietnam - DBSCL 02 and 03", 104.24, 9.35, 107.11, 11.04);
            // These two boxes meet at -66: 3859 ends there and 3858 starts there, so points on
            // that meridian lie in both. Their north limits (16.75, 15.64) reach well beyond the
            // 12.25 of the onshore box 3327.
            context._cs.Add(3858, "Venezuela - east of 66°W", -66.0, 0.64, -58.95, 16.75);
            context._cs.Add(3859, "Venezuela - 72°W and 66°W", -72.0, 0.73, -66.0, 15.64);
            // Same four bounds as 3328 under another code and label; only the code tells the two
            // entries apart.
            context._cs.Add(4015, "Vietnam - mainland", 102.14, 8.33, 109.53, 23.4);
            // The bands 4193, 4215 and 4217 overlap at their seams by a hundredth of a degree:
            // 103.5 to 103.51 and 106.5 to 106.51.
            context._cs.Add(4193, "Vietnam - west of 103°30'E onshore", 102.14, 9.2, 103.51, 22.82);
            context._cs.Add(4215, "Vietnam - 103.5°E to 106.5°E onshore", 103.5, 8.33, 106.51, 23.4);
            context._cs.Add(4217, "Vietnam - east of 106.5°E onshore", 106.5, 8.57, 109.53, 22.95);
            context._cs.Add(4218, "Vietnam - Quang Ninh; Da Nang, Quang Nam; Ba Ria-Vung Tau, Dong Nai, Lam Dong", 106.43, 8.57, 108.76, 21.67);
            // Eight USA entries sit among the V and W regions here, labelled by Wyoming and
            // Wisconsin names.
            context._cs.Add(4319, "USA - Wyoming - Wind River reservation", -109.5, 42.69, -107.94, 43.86);
            context._cs.Add(4335, "USA - Wisconsin - Washburn", -92.06, 45.63, -91.54, 46.16);
            context._cs.Add(4358, "USA - Wisconsin - Waupaca", -89.23, 44.24, -88.6, 44.69);
            context._cs.Add(4359, "USA - Wisconsin - Wood", -90.32, 44.24, -89.72, 44.69);
            context._cs.Add(4378, "USA - Wisconsin - Walworth", -88.78, 42.49, -88.3, 42.85);
            context._cs.Add(4379, "USA - Wisconsin - Washington", -88.42, 43.19, -88.03, 43.55);
            context._cs.Add(4380, "USA - Wisconsin - Waukesha", -88.55, 42.84, -88.06, 43.2);
            context._cs.Add(4381, "USA - Wisconsin - Waushara", -89.6, 43.98, -88.88, 44.25);
            // Province-level Vietnam boxes follow. Several overlap one another, and each lies
            // inside the mainland box shared by 3328 and 4015 (102.14 to 109.53, 8.33 to 23.4).
            context._cs.Add(4538, "Vietnam - Son La", 103.21, 20.57, 105.03, 22.04);
            context._cs.Add(4541, "Vietnam - Dien Bien and Lai Chau", 102.14, 20.89, 103.99, 22.82);
            context._cs.Add(4545, "Vietnam - Ca Mau and Kien Giang", 103.4, 8.33, 105.54, 10.55);
            context._cs.Add(4546, "Vietnam - An Giang, Lao Cai, Nghe An, Phu Tho, Yen Bai", 103.53, 10.18, 105.86, 22.85);
            context._cs.Add(4547, "Vietnam - 104°20'E to 106°10'E by province - Hanoi", 104.37, 8.97, 106.19, 21.58);
            context._cs.Add(4548, "Vietnam - 104°20'E to 106°40'E by province", 104.33, 9.19, 106.69, 23.4);
            context._cs.Add(4549, "Vietnam - 105°15'E to 107°50'E by province - HCMC", 105.26, 9.75, 107.8, 23.12);
            context._cs.Add(4550, "Vietnam - Hoa Binh, Quang Binh and Tuyen Quang", 104.83, 16.92, 107.03, 22.7);
            context._cs.Add(4552, "Vietnam - Binh Phuoc and Quang Tri", 106.41, 11.3, 107.43, 17.22);
            context._cs.Add(4553, "Vietnam - Bac Kan and Thai Nguyen", 105.43, 21.32, 106.25, 22.75);
            context._cs.Add(4554, "Vietnam - Bac Giang and Thua Thien-Hue", 105.88, 15.99, 108.24, 21.63);
            context._cs.Add(4556, "Vietnam - Lang Son", 106.09, 21.32, 107.37, 22.47);
            context._cs.Add(4557, "Vietnam - Kon Tum", 107.33, 13.92, 108.55, 15.42);
            context._cs.Add(4558, "Vietnam - Quang Ngai", 108.23, 14.53, 109.2, 15.49);
            context._cs.Add(4559, "Vietnam - Binh Dinh, Khanh Hoa, Ninh Thuan", 108.55, 11.25, 109.53, 14.71);
            context._cs.Add(4560, "Vietnam - Binh Thuan, Dak Lak, Dak Nong, Gia Lai, Phu Yen", 107.2, 10.43, 109.52, 14.61);
            // Northern-hemisphere 6-degree strips begin here: the same longitudes as the global
            // strips, but a south limit of 0 instead of -80; 180°W to 174°W gives -180, 0, -174,
            // 84. Codes step by 2 and drop below the preceding rows, so order follows the grid,
            // not the code.
            context._cs.Add(1873, "World - N hemisphere - 180°W to 174°W", -180.0, 0.0, -174.0, 84.0);
            // 0.00 is the same double as 0.0; the extra digit changes nothing.
            context._cs.Add(1875, "World - N hemisphere - 174°W to 168°W", -174.0, 0.00, -168.0, 84.0);
            context._cs.Add(1877, "World - N hemisphere - 168°W to 162°W", -168.0, 0.0, -162.0, 84.0);
            context._cs.Add(1879, "World - N hemisphere - 162°W to 156°W", -162.0, 0.0, -156.0, 84.0);
            context._cs.Add(1881, "World - N hemisphere - 156°W to 150°W", -156.0, 0.0, -150.0, 84.0);
            context._cs.Add(1883, "World - N hemisphere - 150°W to 144°W", -150.0, 0.0, -144.0, 84.0);
            context._cs.Add(1885, "World - N hemisphere - 144°W to 138°W", -144.0, 0.0, -138.0, 84.0);
            context._cs.Add(1887, "World - N hemisphere - 138°W to 132°W", -138.0, 0.0, -132.0, 84.0);
            context._cs.Add(1889, "World - N hemisphere - 132°W to 126°W", -132.0, 0.0, -126.0, 84.0);
            context._cs.Add(1891, "World - N hemisphere - 126°W to 120°W", -126.0, 0.0, -120.0, 84.0);
            context._cs.Add(1893, "World - N hemisphere - 120°W to 114°W", -120.0, 0.0, -114.0, 84.0);
            context._cs.Add(1895, "World - N hemisphere - 114°W to 108°W", -114.0, 0.0, -108.0, 84.0);
            context._cs.Add(1897, "World - N hemisphere - 108°W to 102°W", -108.0, 0.0, -102.0, 84.0);
            context._cs.Add(1899, "World - N hemisphere - 102°W to 96°W", -102.0, 0.0, -96.0, 84.0);
            // The run skips from 96°W to 36°W; the strips between them, codes 1901 to 1919, are
            // added by AddWorldHemisphereAreas.
            context._cs.Add(1921, "World - N hemisphere - 36°W to 30°W", -36.0, 0.0, -30.0, 84.0);
            context._cs.Add(1923, "World - N hemisphere - 30°W to 24°W", -30.0, 0.0, -24.0, 84.0);
            context._cs.Add(1925, "World - N hemisphere - 24°W to 18°W", -24.0, 0.0, -18.0, 84.0);
            context._cs.Add(1927, "World - N hemisphere - 18°W to 12°W", -18.0, 0.0, -12.0, 84.0);
            context._cs.Add(1929, "World - N hemisphere - 12°W to 6°W", -12.0, 0.0, -6.0, 84.0);
            // Skips from 6°W to 12°E; 1931 (6°W to 0°) and 1935 (6°E to 12°E) are added by
            // AddWorldHemisphereAreas.
            context._cs.Add(1937, "World - N hemisphere - 12°E to 18°E", 12.0, 0.0, 18.0, 84.0);
            context._cs.Add(1939, "World - N hemisphere - 18°E to 24°E", 18.0, 0.0, 24.0, 84.0);
            context._cs.Add(1941, "World - N hemisphere - 24°E to 30°E", 24.0, 0.0, 30.0, 84.0);
            context._cs.Add(1943, "World - N hemisphere - 30°E to 36°E", 30.0, 0.0, 36.0, 84.0);
            context._cs.Add(1945, "World - N hemisphere - 36°E to 42°E", 36.0, 0.0, 42.0, 84.0);
            // Skips 42°E to 102°E; those strips, codes 1947 to 1965, are added by
            // AddWorldHemisphereAreas.
            context._cs.Add(1967, "World - N hemisphere - 102°E to 108°E", 102.0, 0.0, 108.0, 84.0);
            context._cs.Add(1969, "World - N hemisphere - 108°E to 114°E", 108.0, 0.0, 114.0, 84.0);
            context._cs.Add(1971, "World - N hemisphere - 114°E to 120°E", 114.0, 0.0, 120.0, 84.0);
            context._cs.Add(1973, "World - N hemisphere - 120°E to 126°E", 120.0, 0.0, 126.0, 84.0);
            context._cs.Add(1975, "World - N hemisphere - 126°E to 132°E", 126.0, 0.0, 132.0, 84.0);
            context._cs.Add(1977, "World - N hemisphere - 132°E to 138°E", 132.0, 0.0, 138.0, 84.0);
            context._cs.Add(1979, "World - N hemisphere - 138°E to 144°E", 138.0, 0.0, 144.0, 84.0);
            context._cs.Add(1981, "World - N hemisphere - 144°E to 150°E", 144.0, 0.0, 150.0, 84.0);
            context._cs.Add(1983, "World - N hemisphere - 150°E to 156°E", 150.0, 0.0, 156.0, 84.0);
            context._cs.Add(1985, "World - N hemisphere - 156°E to 162°E", 156.0, 0.0, 162.0, 84.0);
            context._cs.Add(1987, "World - N hemisphere - 162°E to 168°E", 162.0, 0.0, 168.0, 84.0);
            // The last northern strip here ends at 174°E; the 174°E to 180°E strip opens
            // AddWorldHemisphereAreas.
            context._cs.Add(1989, "World - N hemisphere - 168°E to 174°E", 168.0, 0.0, 174.0, 84.0);
        }

        /// <summary>
        /// Continues the northern strips, then adds per-country rows that repeat a plain strip's
        /// box under another code, 3-degree northern strips, whole-hemisphere bands, and a few
        /// southern strips set among the northern ones. As in AddWorldAndVietnamAreas, every row
        /// keeps west below east and south below north.
        /// </summary>
        internal static void AddWorldHemisphereAreas(ref DRAROVEL_CSAreaList.AreaContext context) {
            context._cs.Add(1991, "World - N hemisphere - 174°E to 180°E", 174.0, 0.0, 180.0, 84.0);
            // The WGS 72BE rows 1993 and 1994 reuse the exact boxes of 1967 and 1969; only code
            // and label differ.
            context._cs.Add(1993, "World - N hemisphere - 102°E to 108°E - by country and WGS 72BE", 102.0, 0.0, 108.0, 84.0);
            context._cs.Add(1994, "World - N hemisphere - 108°E to 114°E - by country and WGS 72BE", 108.0, 0.0, 114.0, 84.0);
            // The full northern band from the equator to 84°N across all longitudes, the
            // hemisphere counterpart of world box 3391.
            context._cs.Add(1998, "World - N hemisphere - 0°N to 84°N", -180.0, 0.0, 180.0, 84.0);
            // The by-country strips repeat the plain strips' bounds exactly, so 2000 has the same
            // box as 1873. Their codes step by 2 from 2000.
            context._cs.Add(2000, "World - N hemisphere - 180°W to 174°W - by country", -180.0, 0.0, -174.0, 84.0);
            context._cs.Add(2002, "World - N hemisphere - 174°W to 168°W - by country", -174.0, 0.0, -168.0, 84.0);
            context._cs.Add(2004, "World - N hemisphere - 168°W to 162°W - by country", -168.0, 0.0, -162.0, 84.0);
            context._cs.Add(2006, "World - N hemisphere - 162°W to 156°W - by country", -162.0, 0.0, -156.0, 84.0);
            context._cs.Add(2008, "World - N hemisphere - 156°W to 150°W - by country", -156.0, 0.0, -150.0, 84.0);
            context._cs.Add(2010, "World - N hemisphere - 150°W to 144°W - by country", -150.0, 0.0, -144.0, 84.0);
            context._cs.Add(2012, "World - N hemisphere - 144°W to 138°W - by country", -144.0, 0.0, -138.0, 84.0);
            context._cs.Add(2014, "World - N hemisphere - 138°W to 132°W - by country", -138.0, 0.0, -132.0, 84.0);
            context._cs.Add(2016, "World - N hemisphere - 132°W to 126°W - by country", -132.0, 0.0, -126.0, 84.0);
            context._cs.Add(2018, "World - N hemisphere - 126°W to 120°W - by country", -126.0, 0.0, -120.0, 84.0);
            context._cs.Add(2020, "World - N hemisphere - 120°W to 114°W - by country", -120.0, 0.0, -114.0, 84.0);
            context._cs.Add(2022, "World - N hemisphere - 114°W to 108°W - by country", -114.0, 0.0, -108.0, 84.0);
            context._cs.Add(2024, "World - N hemisphere - 108°W to 102°W - by country", -108.0, 0.0, -102.0, 84.0);
            context._cs.Add(2026, "World - N hemisphere - 102°W to 96°W - by country", -102.0, 0.0, -96.0, 84.0);
            context._cs.Add(2048, "World - N hemisphere - 36°W to 30°W - by country", -36.0, 0.0, -30.0, 84.0);
            context._cs.Add(2050, "World - N hemisphere - 30°W to 24°W - by country", -30.0, 0.0, -24.0, 84.0);
            context._cs.Add(2052, "World - N hemisphere - 24°W to 18°W - by country", -24.0, 0.0, -18.0, 84.0);
            context._cs.Add(2054, "World - N hemisphere - 18°W to 12°W - by country", -18.0, 0.0, -12.0, 84.0);
            context._cs.Add(2056, "World - N hemisphere - 12°W to 6°W - by country", -12.0, 0.0, -6.0, 84.0);
            // For 0°E to 6°E in the north, both methods register only this by-country row.
            context._cs.Add(2060, "World - N hemisphere - 0°E to 6°E - by country", 0.0, 0.0, 6.0, 84.0);
            context._cs.Add(2064, "World - N hemisphere - 12°E to 18°E - by country", 12.0, 0.0, 18.0, 84.0);
            context._cs.Add(2066, "World - N hemisphere - 18°E to 24°E - by country", 18.0, 0.0, 24.0, 84.0);
            // 3-degree strips named by central meridian: CM 012°E gives 12 - 1.5 = 10.5 and 12 +
            // 1.5 = 13.5, from the equator to 84°N. Codes jump from 2306 to 2534 and from 2540 to
            // 2604, while longitudes continue without a gap.
            context._cs.Add(2302, "World - N hemisphere - 3-degree CM 012°E", 10.5, 0.0, 13.5, 84.0);
            context._cs.Add(2303, "World - N hemisphere - 3-degree CM 015°E", 13.5, 0.0, 16.5, 84.0);
            context._cs.Add(2304, "World - N hemisphere - 3-degree CM 018°E", 16.5, 0.0, 19.5, 84.0);
            context._cs.Add(2305, "World - N hemisphere - 3-degree CM 021°E", 19.5, 0.0, 22.5, 84.0);
            context._cs.Add(2306, "World - N hemisphere - 3-degree CM 024°E", 22.5, 0.0, 25.5, 84.0);
            context._cs.Add(2534, "World - N hemisphere - 3-degree CM 027°E", 25.5, 0.0, 28.5, 84.0);
            context._cs.Add(2535, "World - N hemisphere - 3-degree CM 030°E", 28.5, 0.0, 31.5, 84.0);
            context._cs.Add(2536, "World - N hemisphere - 3-degree CM 033°E", 31.5, 0.0, 34.5, 84.0);
            context._cs.Add(2537, "World - N hemisphere - 3-degree CM 036°E", 34.5, 0.0, 37.5, 84.0);
            context._cs.Add(2538, "World - N hemisphere - 3-degree CM 039°E", 37.5, 0.0, 40.5, 84.0);
            context._cs.Add(2539, "World - N hemisphere - 3-degree CM 042°E", 40.5, 0.0, 43.5, 84.0);
            context._cs.Add(2540, "World - N hemisphere - 3-degree CM 045°E", 43.5, 0.0, 46.5, 84.0);
            context._cs.Add(2604, "World - N hemisphere - 3-degree CM 048°E", 46.5, 0.0, 49.5, 84.0);
            context._cs.Add(2605, "World - N hemisphere - 3-degree CM 051°E", 49.5, 0.0, 52.5, 84.0);
            context._cs.Add(2606, "World - N hemisphere - 3-degree CM 054°E", 52.5, 0.0, 55.5, 84.0);
            context._cs.Add(2607, "World - N hemisphere - 3-degree CM 057°E", 55.5, 0.0, 58.5, 84.0);
            // 3464 and 3465 repeat the boxes of 1937/2064 and 1939/2066 under WGS 72BE labels.
            context._cs.Add(3464, "World - N hemisphere - 12°E to 18°E - by country and WGS 72BE", 12.0, 0.0, 18.0, 84.0);
            context._cs.Add(3465, "World - N hemisphere - 18°E to 24°E - by country and WGS 72BE", 18.0, 0.0, 24.0, 84.0);
            // Despite its 3°E to 9°E label this box is irregular: 2.66 to 10.38 in longitude and
            // 1.92 to 43.74 in latitude, wider than 6 degrees and well short of 84°N, so it does
            // not match any grid strip.
            context._cs.Add(3914, "World - N hemisphere - 3°E to 9°E - by country", 2.66, 1.92, 10.38, 43.74);
            // A southern strip placed among the northern ones: south limit -80, north limit 0,
            // mirroring the northern boxes so that the two share the equator as an edge.
            context._cs.Add(1900, "World - S hemisphere - 102°W to 96°W", -102.0, -80.0, -96.0, 0.0);
            context._cs.Add(1901, "World - N hemisphere - 96°W to 90°W", -96.0, 0.0, -90.0, 84.0);
            context._cs.Add(1903, "World - N hemisphere - 90°W to 84°W", -90.0, 0.0, -84.0, 84.0);
            context._cs.Add(1905, "World - N hemisphere - 84°W to 78°W", -84.0, 0.0, -78.0, 84.0);
            context._cs.Add(1907, "World - N hemisphere - 78°W to 72°W", -78.0, 0.0, -72.0, 84.0);
            context._cs.Add(1909, "World - N hemisphere - 72°W to 66°W", -72.0, 0.0, -66.0, 84.0);
            context._cs.Add(1911, "World - N hemisphere - 66°W to 60°W", -66.0, 0.0, -60.0, 84.0);
            context._cs.Add(1913, "World - N hemisphere - 60°W to 54°W", -60.0, 0.0, -54.0, 84.0);
            context._cs.Add(1915, "World - N hemisphere - 54°W to 48°W", -54.0, 0.0, -48.0, 84.0);
            context._cs.Add(1917, "World - N hemisphere - 48°W to 42°W", -48.0, 0.0, -42.0, 84.0);
            context._cs.Add(1919, "World - N hemisphere - 42°W to 36°W", -42.0, 0.0, -36.0, 84.0);
            // Ends at longitude 0.0, where the southern box 1934 begins.
            context._cs.Add(1931, "World - N hemisphere - 6°W to 0°W", -6.0, 0.0, 0.0, 84.0);
            context._cs.Add(1934, "World - S hemisphere - 0°E to 6°E", 0.0, -80.0, 6.0, 0.0);
            context._cs.Add(1935, "World - N hemisphere - 6°E to 12°E", 6.0, 0.0, 12.0, 84.0);
            context._cs.Add(1947, "World - N hemisphere - 42°E to 48°E", 42.0, 0.0, 48.0, 84.0);
            context._cs.Add(1949, "World - N hemisphere - 48°E to 54°E", 48.0, 0.0, 54.0, 84.0);
            context._cs.Add(1951, "World - N hemisphere - 54°E to 60°E", 54.0, 0.0, 60.0, 84.0);
            context._cs.Add(1953, "World - N hemisphere - 60°E to 66°E", 60.0, 0.0, 66.0, 84.0);
            context._cs.Add(1955, "World - N hemisphere - 66°E to 72°E", 66.0, 0.0, 72.0, 84.0);
            context._cs.Add(1957, "World - N hemisphere - 72°E to 78°E", 72.0, 0.0, 78.0, 84.0);
            context._cs.Add(1959, "World - N hemisphere - 78°E to 84°E", 78.0, 0.0, 84.0, 84.0);
            context._cs.Add(1961, "World - N hemisphere - 84°E to 90°E", 84.0, 0.0, 90.0, 84.0);
            context._cs.Add(1963, "World - N hemisphere - 90°E to 96°E", 90.0, 0.0, 96.0, 84.0);
            context._cs.Add(1965, "World - N hemisphere - 96°E to 102°E", 96.0, 0.0, 102.0, 84.0);
            context._cs.Add(1968, "World - S hemisphere - 102°E to 108°E", 102.0, -80.0, 108.0, 0.0);
            // The only row in either method whose north limit is 90; a point above 86°N falls in
            // this box but in no other row.
            context._cs.Add(1996, "World - N hemisphere - north of 60°N", -180.0, 60.0, 180.0, 90.0);
            // The southern band from 80°S to the equator, pairing with the northern band 1998.
            context._cs.Add(1999, "World - S hemisphere - 0°N to 80°S", -180.0, -80.0, 180.0, 0.0);
            // The southern by-country rows 2027, 2061 and 2095 copy 1900, 1934 and 1968 exactly,
            // as the northern by-country rows copy their plain strips.
            context._cs.Add(2027, "World - S hemisphere - 102°W to 96°W - by country", -102.0, -80.0, -96.0, 0.0);
            context._cs.Add(2028, "World - N hemisphere - 96°W to 90°W - by country", -96.0, 0.0, -90.0, 84.0);
            context._cs.Add(2030, "World - N hemisphere - 90°W to 84°W - by country", -90.0, 0.0, -84.0, 84.0);
            context._cs.Add(2032, "World - N hemisphere - 84°W to 78°W - by country", -84.0, 0.0, -78.0, 84.0);
            context._cs.Add(2034, "World - N hemisphere - 78°W to 72°W - by country", -78.0, 0.0, -72.0, 84.0);
            context._cs.Add(2036, "World - N hemisphere - 72°W to 66°W - by country", -72.0, 0.0, -66.0, 84.0);
            context._cs.Add(2038, "World - N hemisphere - 66°W to 60°W - by country", -66.0, 0.0, -60.0, 84.0);
            context._cs.Add(2040, "World - N hemisphere - 60°W to 54°W - by country", -60.0, 0.0, -54.0, 84.0);
            context._cs.Add(2042, "World - N hemisphere - 54°W to 48°W - by country", -54.0, 0.0, -48.0, 84.0);
            context._cs.Add(2044, "World - N hemisphere - 48°W to 42°W - by country", -48.0, 0.0, -42.0, 84.0);
            context._cs.Add(2046, "World - N hemisphere - 42°W to 36°W - by country", -42.0, 0.0, -36.0, 84.0);
            context._cs.Add(2058, "World - N hemisphere - 6°W to 0°W - by country", -6.0, 0.0, 0.0, 84.0);
            context._cs.Add(2061, "World - S hemisphere - 0°E to 6°E - by country", 0.0, -80.0, 6.0, 0.0);
            context._cs.Add(2062, "World - N hemisphere - 6°E to 12°E - by country", 6.0, 0.0, 12.0, 84.0);
            context._cs.Add(2074, "World - N hemisphere - 42°E to 48°E - by country", 42.0, 0.0, 48.0, 84.0);
            context._cs.Add(2076, "World - N hemisphere - 48°E to 54°E - by country", 48.0, 0.0, 54.0, 84.0);
            context._cs.Add(2078, "World - N hemisphere - 54°E to 60°E - by country", 54.0, 0.0, 60.0, 84.0);
            context._cs.Add(2080, "World - N hemisphere - 60°E to 66°E - by country", 60.0, 0.0, 66.0, 84.0);
            context._cs.Add(2082, "World - N hemisphere - 66°E to 72°E - by country", 66.0, 0.0, 72.0, 84.0);
            context._cs.Add(2084, "World - N hemisphere - 72°E to 78°E - by country", 72.0, 0.0, 78.0, 84.0);
            context._cs.Add(2086, "World - N hemisphere - 78°E to 84°E - by country", 78.0, 0.0, 84.0, 84.0);
            context._cs.Add(2088, "World - N hemisphere - 84°E to 90°E - by country", 84.0, 0.0, 90.0, 84.0);
            context._cs.Add(2090, "World - N hemisphere - 90°E to 96°E - by country", 90.0, 0.0, 96.0, 84.0);
            context._cs.Add(2092, "World - N hemisphere - 96°E to 102°E - by country", 96.0, 0.0, 102.0, 84.0);
            context._cs.Add(2095, "World - S hemisphere - 102°E to 108°E - by country", 102.0, -80.0, 108.0, 0.0);
            // The 3-degree run resumes after the by-country rows: CM 060°E gives 58.5 to 61.5,
            // starting at the 58.5 edge where 2607 ends.
            context._cs.Add(2608, "World - N hemisphere - 3-degree CM 060°E", 58.5, 0.00, 61.5, 84.0);
            context._cs.Add(2609, "World - N hemisphere - 3-degree CM 063°E", 61.5, 0.0, 64.5, 84.0);
            // The last 3-degree strip here, CM 066°E, spans 64.5 to 67.5; a following strip would
            // start at 67.5 with the same width of 3.
            context._cs.Add(2610, "World - N hemisphere - 3-degree CM 066°E", 64.5, 0.0, 67.5, 84.0);
        }
    }
}
