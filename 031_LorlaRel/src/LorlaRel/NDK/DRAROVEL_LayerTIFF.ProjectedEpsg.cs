/*
 * Turns the integer code in a GeoKeys value's keyProjected field into an EPSG number using a fixed
 * switch table. It then looks that number up in the global projected coordinate system list and
 * writes the found system's projection code and parameters into a ProjectionDefinition. All the
 * work is one static method on the TIFF pixel layer: keys is only read, and proj is filled in
 * place through ref. A code missing from the table, or a number the list does not resolve to a
 * projected system, sets proj.prj to -1 and leaves proj.prm as the caller had it.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    /// Class implementing PIXEL layer from TIFF file.
    /// </summary>
    public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
    {
        /// <summary>
        /// Works in two stages. First it maps keyProjected to an EPSG number by exact match. Then
        /// it fetches the matching projected system from the global list and copies the projection
        /// code and parameter set from that one object. The caller sees the result only through
        /// proj, because the method returns void. So a caller tells success from failure by
        /// proj.prj: it is -1 when nothing was found, otherwise the found system's projection code.
        /// </summary>
        internal static void mapProjectedToEpsg(ref GeoKeys keys, ref ProjectionDefinition proj)
        {
            // Holds the lookup result. It is null when the list returns nothing for epsg, or when
            // it returns an object that is not a DRAROVEL_CSProjectedCoordinateSystem, because the
            // cast below uses as.
            DRAROVEL_CSProjectedCoordinateSystem csys;
            // Every branch of the switch assigns this, the default branch included, so it is
            // definitely assigned when it reaches the lookup.
            int epsg;
            // Matching is by exact value only, with no ranges or arithmetic. A key between two
            // listed cases, such as 16100 or 15301, gets no neighbouring result and falls to
            // default.
            switch (keys.keyProjected)
            {
                // Worked trace: keyProjected 10101 sets epsg to 26729, which is then passed to
                // ByEPSG. If the list holds a projected system for 26729, its projection code and
                // parameters end up in proj.
                case 10101: epsg = 26729; break;
                case 10102: epsg = 26730; break;
                // In many groups, keys ending 01, 02, 03 pair with keys ending 31, 32, 33, and the
                // paired result is 200 higher. For example 10101 gives 26729 and 10131 gives
                // 26929. This holds only where the listed cases show it, so each entry must still
                // be read on its own.
                case 10131: epsg = 26929; break;
                case 10132: epsg = 26930; break;
                case 10201: epsg = 26748; break;
                case 10202: epsg = 26749; break;
                case 10203: epsg = 26750; break;
                case 10231: epsg = 26948; break;
                case 10232: epsg = 26949; break;
                case 10233: epsg = 26950; break;
                case 10301: epsg = 26751; break;
                case 10302: epsg = 26752; break;
                case 10331: epsg = 26951; break;
                case 10332: epsg = 26952; break;
                case 10401: epsg = 26741; break;
                case 10402: epsg = 26742; break;
                case 10403: epsg = 26743; break;
                case 10404: epsg = 26744; break;
                case 10405: epsg = 26745; break;
                case 10406: epsg = 26746; break;
                case 10407: epsg = 26747; break;
                // The 104xx group has seven low keys (10401 to 10407) but only six high ones
                // (10431 to 10436). 10437 is not listed and so ends in default.
                case 10431: epsg = 26941; break;
                case 10432: epsg = 26942; break;
                case 10433: epsg = 26943; break;
                case 10434: epsg = 26944; break;
                case 10435: epsg = 26945; break;
                case 10436: epsg = 26946; break;
                case 10501: epsg = 26753; break;
                case 10502: epsg = 26754; break;
                case 10503: epsg = 26755; break;
                case 10531: epsg = 26953; break;
                case 10532: epsg = 26954; break;
                case 10533: epsg = 26955; break;
                // Groups with one low and one high key use the endings 00 and 30, for example
                // 10600 giving 26756 and 10630 giving 26956.
                case 10600: epsg = 26756; break;
                case 10630: epsg = 26956; break;
                case 10700: epsg = 26757; break;
                case 10730: epsg = 26957; break;
                case 10901: epsg = 26758; break;
                case 10902: epsg = 26759; break;
                case 10903: epsg = 26760; break;
                case 10931: epsg = 26958; break;
                case 10932: epsg = 26959; break;
                case 10933: epsg = 26960; break;
                case 11001: epsg = 26766; break;
                case 11002: epsg = 26767; break;
                case 11031: epsg = 26966; break;
                case 11032: epsg = 26967; break;
                case 11101: epsg = 26768; break;
                case 11102: epsg = 26769; break;
                case 11103: epsg = 26770; break;
                case 11131: epsg = 26968; break;
                case 11132: epsg = 26969; break;
                case 11133: epsg = 26970; break;
                case 11201: epsg = 26771; break;
                case 11202: epsg = 26772; break;
                case 11231: epsg = 26971; break;
                case 11232: epsg = 26972; break;
                case 11301: epsg = 26773; break;
                case 11302: epsg = 26774; break;
                case 11331: epsg = 26973; break;
                case 11332: epsg = 26974; break;
                case 11401: epsg = 26775; break;
                case 11402: epsg = 26776; break;
                case 11431: epsg = 26975; break;
                case 11432: epsg = 26976; break;
                case 11501: epsg = 26777; break;
                case 11502: epsg = 26778; break;
                case 11531: epsg = 26977; break;
                case 11532: epsg = 26978; break;
                case 11601: epsg = 26779; break;
                case 11602: epsg = 26780; break;
                case 11631: epsg = 26979; break;
                case 11632: epsg = 26980; break;
                case 11701: epsg = 26781; break;
                case 11702: epsg = 26782; break;
                // 11703 gives 32099 and 11733 gives 32199, outside the 267xx and 269xx values of
                // their neighbours. No single offset reproduces the table, so a new key needs its
                // own case.
                case 11703: epsg = 32099; break;
                case 11731: epsg = 26981; break;
                case 11732: epsg = 26982; break;
                case 11733: epsg = 32199; break;
                case 11801: epsg = 26783; break;
                case 11802: epsg = 26784; break;
                case 11831: epsg = 26983; break;
                case 11832: epsg = 26984; break;
                case 11900: epsg = 26785; break;
                case 11930: epsg = 26985; break;
                case 12001: epsg = 26786; break;
                case 12002: epsg = 26787; break;
                case 12031: epsg = 26986; break;
                case 12032: epsg = 26987; break;
                // The 121xx codes form three subgroups: 12101 to 12103, 12111 to 12113, and 12141
                // to 12143. The last gives 26988 to 26990, not values near 26811.
                case 12101: epsg = 26801; break;
                case 12102: epsg = 26802; break;
                case 12103: epsg = 26803; break;
                case 12111: epsg = 26811; break;
                case 12112: epsg = 26812; break;
                case 12113: epsg = 26813; break;
                case 12141: epsg = 26988; break;
                case 12142: epsg = 26989; break;
                case 12143: epsg = 26990; break;
                case 12201: epsg = 26791; break;
                case 12202: epsg = 26792; break;
                case 12203: epsg = 26793; break;
                case 12231: epsg = 26991; break;
                case 12232: epsg = 26992; break;
                case 12233: epsg = 26993; break;
                case 12301: epsg = 26794; break;
                case 12302: epsg = 26795; break;
                case 12331: epsg = 26994; break;
                case 12332: epsg = 26995; break;
                case 12401: epsg = 26796; break;
                case 12402: epsg = 26797; break;
                case 12403: epsg = 26798; break;
                case 12431: epsg = 26996; break;
                case 12432: epsg = 26997; break;
                case 12433: epsg = 26998; break;
                // From 12501 on, low keys give values in the 320xx range and high keys give 321xx.
                // For example 12501 gives 32001 and 12530 gives 32100.
                case 12501: epsg = 32001; break;
                case 12502: epsg = 32002; break;
                case 12503: epsg = 32003; break;
                case 12530: epsg = 32100; break;
                case 12601: epsg = 32005; break;
                case 12602: epsg = 32006; break;
                case 12630: epsg = 32104; break;
                case 12701: epsg = 32007; break;
                case 12702: epsg = 32008; break;
                case 12703: epsg = 32009; break;
                case 12731: epsg = 32107; break;
                case 12732: epsg = 32108; break;
                case 12733: epsg = 32109; break;
                case 12800: epsg = 32010; break;
                case 12830: epsg = 32110; break;
                case 12900: epsg = 32011; break;
                case 12930: epsg = 32111; break;
                case 13001: epsg = 32012; break;
                case 13002: epsg = 32013; break;
                case 13003: epsg = 32014; break;
                case 13031: epsg = 32112; break;
                case 13032: epsg = 32113; break;
                case 13033: epsg = 32114; break;
                case 13101: epsg = 32015; break;
                case 13102: epsg = 32016; break;
                case 13103: epsg = 32017; break;
                case 13104: epsg = 32018; break;
                case 13131: epsg = 32115; break;
                case 13132: epsg = 32116; break;
                case 13133: epsg = 32117; break;
                case 13134: epsg = 32118; break;
                case 13200: epsg = 32019; break;
                case 13230: epsg = 32119; break;
                case 13301: epsg = 32020; break;
                case 13302: epsg = 32021; break;
                case 13331: epsg = 32120; break;
                case 13332: epsg = 32121; break;
                case 13401: epsg = 32022; break;
                case 13402: epsg = 32023; break;
                case 13431: epsg = 32122; break;
                case 13432: epsg = 32123; break;
                case 13501: epsg = 32024; break;
                case 13502: epsg = 32025; break;
                case 13531: epsg = 32124; break;
                case 13532: epsg = 32125; break;
                case 13601: epsg = 32026; break;
                case 13602: epsg = 32027; break;
                case 13631: epsg = 32126; break;
                case 13632: epsg = 32127; break;
                case 13701: epsg = 32028; break;
                case 13702: epsg = 32029; break;
                case 13731: epsg = 32128; break;
                case 13732: epsg = 32129; break;
                case 13800: epsg = 32030; break;
                case 13830: epsg = 32130; break;
                case 13901: epsg = 32031; break;
                // 13901 gives 32031 but 13902 gives 32033, so consecutive keys do not always give
                // consecutive results.
                case 13902: epsg = 32033; break;
                case 13930: epsg = 32133; break;
                case 14001: epsg = 32034; break;
                case 14002: epsg = 32035; break;
                case 14031: epsg = 32134; break;
                case 14032: epsg = 32135; break;
                case 14100: epsg = 32036; break;
                case 14130: epsg = 32136; break;
                case 14201: epsg = 32037; break;
                case 14202: epsg = 32038; break;
                case 14203: epsg = 32039; break;
                case 14204: epsg = 32040; break;
                case 14205: epsg = 32041; break;
                case 14231: epsg = 32137; break;
                case 14232: epsg = 32138; break;
                case 14233: epsg = 32139; break;
                case 14234: epsg = 32140; break;
                case 14235: epsg = 32141; break;
                case 14301: epsg = 32042; break;
                case 14302: epsg = 32043; break;
                case 14303: epsg = 32044; break;
                case 14331: epsg = 32142; break;
                case 14332: epsg = 32143; break;
                case 14333: epsg = 32144; break;
                case 14400: epsg = 32045; break;
                case 14430: epsg = 32145; break;
                case 14501: epsg = 32046; break;
                case 14502: epsg = 32047; break;
                case 14531: epsg = 32146; break;
                case 14532: epsg = 32147; break;
                case 14601: epsg = 32048; break;
                case 14602: epsg = 32049; break;
                case 14631: epsg = 32148; break;
                case 14632: epsg = 32149; break;
                case 14701: epsg = 32050; break;
                case 14702: epsg = 32051; break;
                case 14731: epsg = 32150; break;
                case 14732: epsg = 32151; break;
                case 14801: epsg = 32052; break;
                case 14802: epsg = 32053; break;
                case 14803: epsg = 32054; break;
                case 14831: epsg = 32152; break;
                case 14832: epsg = 32153; break;
                case 14833: epsg = 32154; break;
                case 14901: epsg = 32055; break;
                case 14902: epsg = 32056; break;
                case 14903: epsg = 32057; break;
                case 14904: epsg = 32058; break;
                case 14931: epsg = 32155; break;
                case 14932: epsg = 32156; break;
                case 14933: epsg = 32157; break;
                case 14934: epsg = 32158; break;
                // 15001 to 15010 give 26731 to 26740, each key plus 11730. 15031 to 15040 give
                // 26931 to 26940.
                case 15001: epsg = 26731; break;
                case 15002: epsg = 26732; break;
                case 15003: epsg = 26733; break;
                case 15004: epsg = 26734; break;
                case 15005: epsg = 26735; break;
                case 15006: epsg = 26736; break;
                case 15007: epsg = 26737; break;
                case 15008: epsg = 26738; break;
                case 15009: epsg = 26739; break;
                case 15010: epsg = 26740; break;
                case 15031: epsg = 26931; break;
                case 15032: epsg = 26932; break;
                case 15033: epsg = 26933; break;
                case 15034: epsg = 26934; break;
                case 15035: epsg = 26935; break;
                case 15036: epsg = 26936; break;
                case 15037: epsg = 26937; break;
                case 15038: epsg = 26938; break;
                case 15039: epsg = 26939; break;
                case 15040: epsg = 26940; break;
                // Only high-ending keys 15131 to 15135 appear in this group, giving 26961 to
                // 26965. There are no matching 151xx low keys.
                case 15131: epsg = 26961; break;
                case 15132: epsg = 26962; break;
                case 15133: epsg = 26963; break;
                case 15134: epsg = 26964; break;
                case 15135: epsg = 26965; break;
                // These few keys give numbers far from the neighbouring ranges: 15201 gives 3991
                // and 15302 gives 2204. 15301 is absent.
                case 15201: epsg = 3991; break;
                case 15202: epsg = 3992; break;
                case 15230: epsg = 32161; break;
                case 15302: epsg = 2204; break;
                case 15303: epsg = 2205; break;
                // 15914 to 15917 give 32074 to 32077. Other 159xx keys are not listed and reach
                // default.
                case 15914: epsg = 32074; break;
                case 15915: epsg = 32075; break;
                case 15916: epsg = 32076; break;
                case 15917: epsg = 32077; break;
                // For every key from 16001 to 16060 the result is the key plus 16600. For example
                // 16033 gives 32633.
                case 16001: epsg = 32601; break;
                case 16002: epsg = 32602; break;
                case 16003: epsg = 32603; break;
                case 16004: epsg = 32604; break;
                case 16005: epsg = 32605; break;
                case 16006: epsg = 32606; break;
                case 16007: epsg = 32607; break;
                case 16008: epsg = 32608; break;
                case 16009: epsg = 32609; break;
                case 16010: epsg = 32610; break;
                case 16011: epsg = 32611; break;
                case 16012: epsg = 32612; break;
                case 16013: epsg = 32613; break;
                case 16014: epsg = 32614; break;
                case 16015: epsg = 32615; break;
                case 16016: epsg = 32616; break;
                case 16017: epsg = 32617; break;
                case 16018: epsg = 32618; break;
                case 16019: epsg = 32619; break;
                case 16020: epsg = 32620; break;
                case 16021: epsg = 32621; break;
                case 16022: epsg = 32622; break;
                case 16023: epsg = 32623; break;
                case 16024: epsg = 32624; break;
                case 16025: epsg = 32625; break;
                case 16026: epsg = 32626; break;
                case 16027: epsg = 32627; break;
                case 16028: epsg = 32628; break;
                case 16029: epsg = 32629; break;
                case 16030: epsg = 32630; break;
                case 16031: epsg = 32631; break;
                case 16032: epsg = 32632; break;
                case 16033: epsg = 32633; break;
                case 16034: epsg = 32634; break;
                case 16035: epsg = 32635; break;
                case 16036: epsg = 32636; break;
                case 16037: epsg = 32637; break;
                case 16038: epsg = 32638; break;
                case 16039: epsg = 32639; break;
                case 16040: epsg = 32640; break;
                case 16041: epsg = 32641; break;
                case 16042: epsg = 32642; break;
                case 16043: epsg = 32643; break;
                case 16044: epsg = 32644; break;
                case 16045: epsg = 32645; break;
                case 16046: epsg = 32646; break;
                case 16047: epsg = 32647; break;
                case 16048: epsg = 32648; break;
                case 16049: epsg = 32649; break;
                case 16050: epsg = 32650; break;
                case 16051: epsg = 32651; break;
                case 16052: epsg = 32652; break;
                case 16053: epsg = 32653; break;
                case 16054: epsg = 32654; break;
                case 16055: epsg = 32655; break;
                case 16056: epsg = 32656; break;
                case 16057: epsg = 32657; break;
                case 16058: epsg = 32658; break;
                case 16059: epsg = 32659; break;
                case 16060: epsg = 32660; break;
                // 16101 to 16160 also follow key plus 16600, so 16101 gives 32701 and 16160 gives
                // 32760. 16061 and 16161 are not listed.
                case 16101: epsg = 32701; break;
                case 16102: epsg = 32702; break;
                case 16103: epsg = 32703; break;
                case 16104: epsg = 32704; break;
                case 16105: epsg = 32705; break;
                case 16106: epsg = 32706; break;
                case 16107: epsg = 32707; break;
                case 16108: epsg = 32708; break;
                case 16109: epsg = 32709; break;
                case 16110: epsg = 32710; break;
                case 16111: epsg = 32711; break;
                case 16112: epsg = 32712; break;
                case 16113: epsg = 32713; break;
                case 16114: epsg = 32714; break;
                case 16115: epsg = 32715; break;
                case 16116: epsg = 32716; break;
                case 16117: epsg = 32717; break;
                case 16118: epsg = 32718; break;
                case 16119: epsg = 32719; break;
                case 16120: epsg = 32720; break;
                case 16121: epsg = 32721; break;
                case 16122: epsg = 32722; break;
                case 16123: epsg = 32723; break;
                case 16124: epsg = 32724; break;
                case 16125: epsg = 32725; break;
                case 16126: epsg = 32726; break;
                case 16127: epsg = 32727; break;
                case 16128: epsg = 32728; break;
                case 16129: epsg = 32729; break;
                case 16130: epsg = 32730; break;
                case 16131: epsg = 32731; break;
                case 16132: epsg = 32732; break;
                case 16133: epsg = 32733; break;
                case 16134: epsg = 32734; break;
                case 16135: epsg = 32735; break;
                case 16136: epsg = 32736; break;
                case 16137: epsg = 32737; break;
                case 16138: epsg = 32738; break;
                case 16139: epsg = 32739; break;
                case 16140: epsg = 32740; break;
                case 16141: epsg = 32741; break;
                case 16142: epsg = 32742; break;
                case 16143: epsg = 32743; break;
                case 16144: epsg = 32744; break;
                case 16145: epsg = 32745; break;
                case 16146: epsg = 32746; break;
                case 16147: epsg = 32747; break;
                case 16148: epsg = 32748; break;
                case 16149: epsg = 32749; break;
                case 16150: epsg = 32750; break;
                case 16151: epsg = 32751; break;
                case 16152: epsg = 32752; break;
                case 16153: epsg = 32753; break;
                case 16154: epsg = 32754; break;
                case 16155: epsg = 32755; break;
                case 16156: epsg = 32756; break;
                case 16157: epsg = 32757; break;
                case 16158: epsg = 32758; break;
                case 16159: epsg = 32759; break;
                case 16160: epsg = 32760; break;
                // The 162xx keys split between two result ranges: 16202 and 16203 give 28402 and
                // 28403, while 16204 and 16205 give 20004 and 20005. 16201 is absent.
                case 16202: epsg = 28402; break;
                case 16203: epsg = 28403; break;
                case 16204: epsg = 20004; break;
                case 16205: epsg = 20005; break;
                // 17348 to 17358 give the key plus 11000, for example 17350 giving 28350.
                case 17348: epsg = 28348; break;
                case 17349: epsg = 28349; break;
                case 17350: epsg = 28350; break;
                case 17351: epsg = 28351; break;
                case 17352: epsg = 28352; break;
                case 17353: epsg = 28353; break;
                case 17354: epsg = 28354; break;
                case 17355: epsg = 28355; break;
                case 17356: epsg = 28356; break;
                case 17357: epsg = 28357; break;
                case 17358: epsg = 28358; break;
                // 17448 to 17458 give the key plus 2800, for example 17448 giving 20248.
                case 17448: epsg = 20248; break;
                case 17449: epsg = 20249; break;
                case 17450: epsg = 20250; break;
                case 17451: epsg = 20251; break;
                case 17452: epsg = 20252; break;
                case 17453: epsg = 20253; break;
                case 17454: epsg = 20254; break;
                case 17455: epsg = 20255; break;
                case 17456: epsg = 20256; break;
                case 17457: epsg = 20257; break;
                case 17458: epsg = 20258; break;
                // 18031 to 18036 give 22171 to 22176, but 18037 gives 22197, out of step with the
                // run before it.
                case 18031: epsg = 22171; break;
                case 18032: epsg = 22172; break;
                case 18033: epsg = 22173; break;
                case 18034: epsg = 22174; break;
                case 18035: epsg = 22175; break;
                case 18036: epsg = 22176; break;
                case 18037: epsg = 22197; break;
                // 18051 to 18054 give 21891 to 21894.
                case 18051: epsg = 21891; break;
                case 18052: epsg = 21892; break;
                case 18053: epsg = 21893; break;
                case 18054: epsg = 21894; break;
                // 18072 to 18074 give 22992 to 22994. 18071 is not listed.
                case 18072: epsg = 22992; break;
                case 18073: epsg = 22993; break;
                case 18074: epsg = 22994; break;
                // Only two 181xx keys are listed, giving 27291 and 27292.
                case 18141: epsg = 27291; break;
                case 18142: epsg = 27292; break;
                // The last three entries stand alone, with no run of neighbouring keys.
                case 19900: epsg = 20499; break;
                case 19905: epsg = 21100; break;
                case 19926: epsg = 31700; break;
                // Any other key, including 0 or a negative value, sets epsg to 0 without throwing.
                // The lookup below still runs with 0, and its result passes through the same null
                // check as a listed key.
                default:
                    epsg = 0;
                    break;
            }

            // The list accessor is called on every invocation, and ByEPSG is queried with the
            // number chosen above. The as cast turns a null result, or an object of another type,
            // into null instead of throwing InvalidCastException.
            csys = __Global.CSProjectedCoordinateSystemList().ByEPSG(epsg) as DRAROVEL_CSProjectedCoordinateSystem;
            // On success both proj fields come from the same csys, so they describe one system. On
            // failure, only prj is overwritten with -1, and prm keeps the caller's value.
            if (csys != null)
            {
                // This stores the EPSG code of the system's Projection, not the epsg number used
                // for the lookup. The two values can differ, because one identifies the whole
                // coordinate system and the other its projection.
                proj.prj = csys.Projection.EPSG;
                // The parameter set is read from the same csys as the projection code on the line
                // above, which keeps proj.prj and proj.prm consistent with each other.
                proj.prm = csys.ProjectionParams.All;
            }
            else
                proj.prj = -1;
        }
    }
}
