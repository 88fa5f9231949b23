/*
 * Maps each numbered entry point, __base2 to __base37, onto one method that adds a group of area
 * entries to a list, and declares the small context structs that carry that list into those
 * methods. Each context struct declared here holds only a reference to a DRAROVEL_CSAreaList,
 * which is a class. So when an entry point repacks the list into a different struct type, the
 * slice still adds to the same list object the caller passed in. __initEPSG and JNDl are two more
 * entry points: the first starts from a bare list, the second from an InitContext.
 */
namespace LorlaRel.NDK {
	public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
	{
		/// <summary>
		/// Entry points whose slice takes an AreaSliceContext pass the caller's struct straight
		/// through by ref, with no copy. A slice that reassigned its _cs field would therefore
		/// change the caller's context as well.
		/// </summary>
		internal static void __base2( ref AreaSliceContext _cs ) { AddAreasAntarcticaArctic( ref _cs ) ; }
		internal static void __base3( ref AreaSliceContext _cs ) { AddAreasArcticArgentinaAsia( ref _cs ) ; }
		internal static void __base4( ref AreaSliceContext _cs ) { AddAreasArgentinaToAustralia( ref _cs ) ; }
		internal static void __base5( ref AreaSliceContext _cs ) { AddAreasAustraliaToBrazil( ref _cs ) ; }
		internal static void __base6( ref AreaSliceContext _cs ) { fNDK( ref _cs ) ; }
		internal static void __base7( ref AreaSliceContext _cs ) { UNDg( ref _cs ) ; }
		/// <summary>
		/// This slice takes an AddContext, so only the list reference is moved into a new local
		/// struct. Its adds reach the caller's list, but any change the slice makes to c itself
		/// stays local and is lost when this method returns.
		/// </summary>
		internal static void __base8( ref AreaSliceContext _cs ) { AddContext c = new AddContext { _cs = _cs._cs } ; AddAreasAntarcticaToCaribbean( ref c ) ; }
		internal static void __base9( ref AreaSliceContext _cs ) { AddContext c = new AddContext { _cs = _cs._cs } ; AddAreasChileToEurope( ref c ) ; }
		internal static void __base10( ref AreaSliceContext _cs ) { AddAreasChinaToEgypt( ref _cs ) ; }
		internal static void __base11( ref AreaSliceContext _cs ) { AddAreasCubaToEurope( ref _cs ) ; }
		/// <summary>
		/// Adds the European strips and the Falkland Islands through France entries. Codes 1094,
		/// 1284 and 2423 have a west edge greater than the east edge, so they wrap across 180°.
		/// </summary>
		internal static void __base12( ref AreaSliceContext _cs ) { AddAreasEuropeToFrance( ref _cs ) ; }
		/// <summary>
		/// Fiji's main islands come both as one wrapped box (3398) and as two halves split at 180°
		/// (3399 and 3400). The halves together cover the same extent without wrapping.
		/// </summary>
		internal static void __base13( ref AreaSliceContext _cs ) { AddAreasFinlandToFrenchPolynesia( ref _cs ) ; }
		/// <summary>
		/// Repacks the list the same way as __base8, here into TInitData, whose only field is the
		/// list reference.
		/// </summary>
		internal static void __base14( ref AreaSliceContext _cs ) { TInitData c = new TInitData { _cs = _cs._cs } ; AddAreasFrenchPolynesiaToGrenada( ref c ) ; }
		internal static void __base15( ref AreaSliceContext _cs ) { TInitData c = new TInitData { _cs = _cs._cs } ; AddAreasGreenlandToIndonesia( ref c ) ; }
		internal static void __base16( ref AreaSliceContext _cs ) { TAreaBuilder c = new TAreaBuilder { _cs = _cs._cs } ; AddAreasGuadeloupeToIran( ref c ) ; }
		internal static void __base17( ref AreaSliceContext _cs ) { TAreaBuilder c = new TAreaBuilder { _cs = _cs._cs } ; AddAreasJanMayenToJapan( ref c ) ; }
		internal static void __base18( ref AreaSliceContext _cs ) { AddAreasJapanToMorocco( ref _cs ) ; }
		/// <summary>
		/// Codes 1175, 3508 and 3593 in this slice wrap across 180°. For 1175 the width is 360 -
		/// 160.6 + (-171.2) = 28.2 degrees.
		/// </summary>
		internal static void __base19( ref AreaSliceContext _cs ) { AddAreasMozambiqueToNewZealand( ref _cs ) ; }
		internal static void __base20( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; AddJapanToMalaysiaAreas( ref c ) ; }
		internal static void __base21( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; AddPerakToKoreaAreas( ref c ) ; }
		internal static void __base22( ref AreaSliceContext _cs ) { AddAreasNewZealandToNorway( ref _cs ) ; }
		internal static void __base23( ref AreaSliceContext _cs ) { AddAreasNewZealandToPoland( ref _cs ) ; }
		internal static void __base24( ref AreaSliceContext _cs ) { addAreasPolandToSuriname( ref _cs ) ; }
		internal static void __base25( ref AreaSliceContext _cs ) { addAreasSwedenToRussia( ref _cs ) ; }
		internal static void __base26( ref AreaSliceContext _cs ) { AddAreasSerbiaToSlovenia( ref _cs ) ; }
		internal static void __base27( ref AreaSliceContext _cs ) { AddAreasSouthAmericaToTunisia( ref _cs ) ; }
		/// <summary>
		/// Repacks into TAreaListInit the same way. Both __base28 and __base29 build their own
		/// struct, so nothing carries over between the two slices except the shared list.
		/// </summary>
		internal static void __base28( ref AreaSliceContext _cs ) { TAreaListInit c = new TAreaListInit { _cs = _cs._cs } ; AddAreasPart14A( ref c ) ; }
		internal static void __base29( ref AreaSliceContext _cs ) { TAreaListInit c = new TAreaListInit { _cs = _cs._cs } ; AddAreasPart14B( ref c ) ; }
		internal static void __base30( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; AddStatePlaneAreasA( ref c ) ; }
		internal static void __base31( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; AddStatePlaneAreasB( ref c ) ; }
		internal static void __base32( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; RegisterUsStateCoordinateSystems( ref c ) ; }
		internal static void __base33( ref AreaSliceContext _cs ) { AreaListBuilder c = new AreaListBuilder { _cs = _cs._cs } ; RegisterWorldCoordinateSystems( ref c ) ; }
		internal static void __base34( ref AreaSliceContext _cs ) { TAreaListContext c = new TAreaListContext { _cs = _cs._cs } ; AddWorldZoneAreas( ref c ) ; }
		internal static void __base35( ref AreaSliceContext _cs ) { TAreaListContext c = new TAreaListContext { _cs = _cs._cs } ; AddWorldAndYemenAreas( ref c ) ; }
		internal static void __base36( ref AreaSliceContext _cs ) { AreaContext c = new AreaContext { _cs = _cs._cs } ; AddWorldAndVietnamAreas( ref c ) ; }
		internal static void __base37( ref AreaSliceContext _cs ) { AreaContext c = new AreaContext { _cs = _cs._cs } ; AddWorldHemisphereAreas( ref c ) ; }

		/// <summary>
		///   Adds the entries named by the resource strings (their extent is the default one).
		/// </summary>
		internal static void __initEPSG( DRAROVEL_CSAreaList _cs )
		{
			// __initEPSG receives the list itself rather than a context, so it wraps the list here
			// before calling the slice.
			EpsgNamesContext c = new EpsgNamesContext { _cs = _cs } ;
			__epsg907024( ref c ) ;
		}

		/// <summary>
		///   Fills the context's list with the built-in area table.
		/// </summary>
		internal static void JNDl( ref InitContext _cs )
		{
			// The same list object is both the receiver of __init and its argument.
			_cs._cs.__init( _cs._cs ) ;
		}

		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct AreaSliceContext { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct EpsgNamesContext { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct AreaListBuilder { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct TAreaListInit { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct TAreaListContext { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct TInitData { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct TAreaBuilder { public DRAROVEL_CSAreaList _cs ; }
		/// <summary>Carries the target list through a slice of the area table.</summary>
		internal struct AreaContext { public DRAROVEL_CSAreaList _cs ; }
	}
}
