/*
 * Keeps a thread-locked list of named areas of use, each keyed by an integer EPSG code and
 * carrying a lon/lat extent, with WKT set to the name. Every public method takes LockThread before
 * its try and releases it in finally, then hands off to the base list and casts the result back to
 * DRAROVEL_CSArea. Init clears the list, then calls __init, which passes one context struct by
 * reference through 37 chunk methods in fixed order, and then __initEPSG. __epsg907024 adds a run
 * of codes whose names come from resource lookups and whose extent is the default one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using LorlaRel.RTL;
using LorlaRel.RTL.XML;

namespace LorlaRel.NDK {
	/// <summary>
	///   List of CS definitions.
	/// </summary>
	public partial class DRAROVEL_CSAreaList : DRAROVEL_CSAbstractList
	{

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			// Only the base teardown runs here; this override adds no steps of its own.
			base.doDestroy();
		}

		/// <summary>
		///   Add new item.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <param name="_name">name</param>
		/// <returns>
		///   Added CS.
		/// </returns>
		/// <remarks>
		///   Coordinates are set to -180/-90/190/90
		/// </remarks>
		public virtual DRAROVEL_CSArea Add(
			int              _epsg,
			String           _name
		)
		{
			// Declared outside the try so it can be returned after the finally has released the
			// lock.
			DRAROVEL_CSArea    result ;
			// The lock is taken before the try, so if LockThread itself throws, UnlockThread is
			// not called for a lock that was never taken.
			LockThread();
			try{
				result = new DRAROVEL_CSArea( _epsg,_name ) ;
				// The extent does not depend on _epsg or _name, so every entry made through this
				// overload gets the same box.
				result.Extent = __Global.GisExtent( -180, -90, 190, 90) ;
				// WKT gets the same text as the name, so the entry carries its name in both
				// fields.
				result.WKT = _name;
				// The entry reaches the list only after its extent and WKT are set. Nothing here
				// checks whether _epsg is already present, so any duplicate handling belongs to
				// the base Add.
				base.Add( result ) ;
			}
			finally
			{
				// This runs even if the constructor, GisExtent or base Add throws. In that case
				// the exception propagates and result is never returned.
				UnlockThread();
			}

			return result;
		}

		/// <summary>
		///   Add new item.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <param name="_name">name</param>
		/// <param name="_xmin">xmin coordinate of area extent</param>
		/// <param name="_ymin">ymin coordinate of area extent</param>
		/// <param name="_xmax">xmax coordinate of area extent</param>
		/// <param name="_ymax">ymax coordinate of area extent</param>
		/// <returns>
		///   Added CS.
		/// </returns>
		public virtual DRAROVEL_CSArea Add(
			int              _epsg,
			String           _name,
			double           _xmin,
			double           _ymin,
			double           _xmax,
			double           _ymax
		)
		{
			DRAROVEL_CSArea    result ;
			LockThread();
			try{
				result = new DRAROVEL_CSArea( _epsg,_name ) ;
				// Arguments go in min-x, min-y, max-x, max-y order and are not checked. For
				// example, Afghanistan's 60.5, 29.4, 74.92, 38.48 gives longitude 60.5 to 74.92
				// and latitude 29.4 to 38.48.
				result.Extent = __Global.GisExtent( _xmin, _ymin, _xmax, _ymax ) ;
				result.WKT = _name ;
				base.Add( result ) ;
			}
			finally
			{
				UnlockThread();
			}

			return result;
		}

		/// <summary>
		///   Repair CS standring at _epsg id. If CS was not fond - find
		///   CS for specific id and add it to List.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <param name="_name">name</param>
		/// <returns>
		///   Fixed CS.
		/// </returns>
		public virtual DRAROVEL_CSArea Fix(
			int              _epsg,
			String           _name
		)
		{
			LockThread();
			try{
				// temp is only a probe: it is built with an empty name and then given _name as
				// WKT, so base.Fix receives the code and the text together. What is returned is
				// whatever base.Fix returns, not temp.
				DRAROVEL_CSArea temp = new DRAROVEL_CSArea( _epsg, "" ) ;
				try
				{
					temp.WKT = _name;
					// The "as" cast yields null when the base returns nothing or returns an entry
					// that is not a DRAROVEL_CSArea, so callers must check for null.
					return base.Fix( temp ) as DRAROVEL_CSArea;
				}
				finally
				{
					// FreeObject takes a ref object, so temp goes through an object local and is
					// read back afterwards. This inner finally runs before the outer one, so the
					// probe is freed while the lock is still held, whether base.Fix returns or
					// throws.
					object obj = temp ;
					LorlaRel.RTL.__Global.FreeObject( ref obj );
					temp = obj as DRAROVEL_CSArea ;
				}
			}
			finally
			{
				// The outer finally releases the lock after the probe has been freed, including
				// when base.Fix or FreeObject throws.
				UnlockThread();
			}

		}

		/// <summary>
		///   Get the DRAROVEL_CSArea object which contains the specific EPSG.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <returns>
		///   DRAROVEL_CSArea object.
		/// </returns>
		public virtual DRAROVEL_CSArea ByEPSG(
			int              _epsg
		)
		{
			// The lookup runs under the same lock as Add and Init, so a search does not see the
			// list partly filled by another thread's Init.
			LockThread();
			try{
				// The "as" cast yields null when no entry has this ID or the stored entry is not a
				// DRAROVEL_CSArea.
				return base.ByEPSG( _epsg ) as DRAROVEL_CSArea ;
			}
			finally
			{
				UnlockThread();
			}
		}

		/// <summary>
		///   Get the DRAROVEL_CSArea object which contains the specific WKT.
		/// </summary>
		/// <param name="_wkt">WKT text</param>
		/// <returns>
		///   DRAROVEL_CSArea object.
		/// </returns>
		public virtual DRAROVEL_CSArea ByWKT(
			String           _wkt
		)
		{
			LockThread();
			try{
				// The "as" cast yields null when the base finds nothing for this text or finds an
				// entry that is not a DRAROVEL_CSArea.
				return base.ByWKT( _wkt ) as DRAROVEL_CSArea ;
			}
			finally
			{
				UnlockThread();
			}
		}

		/// <inheritdoc/>
		public override void Init(
		)
		{
			// Clear runs first, so after Init the list holds only the entries added below and a
			// second Init does not keep the earlier ones. The Add calls made inside take
			// LockThread again while this thread already holds it, so this sequence depends on the
			// lock allowing reentry by the same thread.
			LockThread();
			try{
				Clear();
				__init( this );
				// This runs after __init, so the area chunks are added before these entries.
				__initEPSG( this );
			}
			finally{
				UnlockThread();
			}
		}

		internal void __init( DRAROVEL_CSAreaList _cs )
		{
			AreaSliceContext _cs1 ;

			// One AreaSliceContext value is set up once and passed by reference to every chunk, so all chunks
			// write into the same target list.
			_cs1 = default(AreaSliceContext) ;

			// The chunk methods are static, so the only way they reach the target list is through
			// this field. Init passes this, so the chunks fill the same list that was just
			// cleared.
			_cs1._cs = _cs ;

		    // The chunks run in this fixed order, and their entries are added in that same order.
		    __base1( ref _cs1 );
		    __base2( ref _cs1 );
		    __base3( ref _cs1 );
		    __base4( ref _cs1 );
		    __base5( ref _cs1 );
		    __base6( ref _cs1 );
		    __base7( ref _cs1 );
		    __base8( ref _cs1 );
		    __base9( ref _cs1 );
		    __base10( ref _cs1 );
		    __base11( ref _cs1 );
		    __base12( ref _cs1 );
		    __base13( ref _cs1 );
		    __base14( ref _cs1 );
		    __base15( ref _cs1 );
		    __base16( ref _cs1 );
		    __base17( ref _cs1 );
		    __base18( ref _cs1 );
		    __base19( ref _cs1 );
		    __base20( ref _cs1 );
		    __base21( ref _cs1 );
		    __base22( ref _cs1 );
		    __base23( ref _cs1 );
		    __base24( ref _cs1 );
		    __base25( ref _cs1 );
		    __base26( ref _cs1 );
		    __base27( ref _cs1 );
		    __base28( ref _cs1 );
		    __base29( ref _cs1 );
		    __base30( ref _cs1 );
		    __base31( ref _cs1 );
		    __base32( ref _cs1 );
		    __base33( ref _cs1 );
		    __base34( ref _cs1 );
		    __base35( ref _cs1 );
		    __base36( ref _cs1 );
		    __base37( ref _cs1 );
		}

		/// <summary>
		/// Adds one block of areas whose names start with A, with IDs in ascending order within the
		/// block. Each call uses the six-argument Add, so every entry gets its own extent instead
		/// of the default one.
		/// </summary>
		internal static void __base1( ref AreaSliceContext _cs )
		{
			_cs._cs.Add( 1024, "Afghanistan", 60.5, 29.4, 74.92, 38.48 ) ;
			_cs._cs.Add( 1025, "Albania", 18.46, 39.63, 21.06, 42.67 ) ;
			_cs._cs.Add( 1026, "Algeria", -8.67, 18.97, 11.99, 38.8 ) ;
			_cs._cs.Add( 1027, "American Samoa", -173.75, -17.56, -165.2, -10.02 ) ;
			_cs._cs.Add( 1028, "Andorra", 1.42, 42.43, 1.79, 42.66 ) ;
			_cs._cs.Add( 1029, "Angola", 8.2, -18.02, 24.09, -4.38 ) ;
			_cs._cs.Add( 1030, "Anguilla", -63.9, 17.94, -60.68, 21.93 ) ;
			// The longitude spans the full -180 to 180 and the latitude runs from -90 up to -60.
			_cs._cs.Add( 1031, "Antarctica", -180, -90, 180, -60 ) ;
			_cs._cs.Add( 1271, "Africa - Eritrea, Ethiopia, South Sudan and Sudan", 21.82, 3.4, 47.99, 22.24 ) ;
			_cs._cs.Add( 1276, "Africa - Botswana, Malawi, Zambia, Zimbabwe", 19.99, -26.88, 35.93, -8.19 ) ;
			_cs._cs.Add( 1277, "Africa - Burundi, Kenya, Rwanda, Tanzania and Uganda", 28.85, -11.75, 41.91, 4.63 ) ;
			_cs._cs.Add( 1288, "Angola - Angola proper", 8.2, -18.02, 24.09, -5.82 ) ;
			_cs._cs.Add( 1290, "Africa - Botswana, Eswatini, Lesotho and South Africa", 16.45, -34.88, 32.95, -17.78 ) ;
			_cs._cs.Add( 1317, "Angola - Cabinda offshore", 10.53, -6.04, 12.18, -5.05 ) ;
			_cs._cs.Add( 1318, "Angola - Cabinda", 10.53, -6.04, 13.1, -4.38 ) ;
			_cs._cs.Add( 1365, "Algeria - north of 32�N", -2.95, 31.99, 9.09, 37.14 ) ;
			// Add returns the new entry, so MarkDeprecated(true) can be chained onto it. The entry
			// stays in the list and is only flagged.
			_cs._cs.Add( 1366, "Africa - Algeria, Morocco and Tunisia", -13.17, 18.98, 11.99, 37.34 ).MarkDeprecated( true ) ;
			_cs._cs.Add( 1552, "Africa - Eritrea, Ethiopia and Sudan - 36�E to 42�E", 36, 3.4, 42, 22.01 ) ;
			_cs._cs.Add( 1575, "Africa - Botswana and Zambia - west of 24�E", 19.99, -26.88, 24, -10.86 ) ;
			_cs._cs.Add( 1576, "Africa - Botswana, Zambia and Zimbabwe - 24�E to 30�E", 24, -25.84, 30, -8.31 ) ;
			_cs._cs.Add( 1577, "Africa - Malawi, Zambia and Zimbabwe - east of 30�E", 30, -22.42, 35.93, -8.19 ) ;
			_cs._cs.Add( 1579, "Africa - Tanzania and Uganda - south of equator and west of 30�E", 29.34, -6.81, 30, 0 ) ;
			_cs._cs.Add( 1580, "Africa - Kenya and Uganda - north of equator and 30�E to 36�E", 29.99, 0, 36, 4.63 ) ;
			_cs._cs.Add( 1581, "Africa - Kenya, Tanzania and Uganda - south of equator and 30�E to 36�E", 29.99, -11.61, 36, 0.01 ) ;
			_cs._cs.Add( 1583, "Africa - Kenya and Tanzania - south of equator and east of 36�E", 36, -11.75, 41.6, 0 ) ;
			_cs._cs.Add( 1604, "Angola - Angola proper - offshore", 8.2, -17.26, 13.86, -6.01 ) ;
			_cs._cs.Add( 1605, "Angola - offshore block 15", 10.83, -6.59, 11.67, -6.03 ) ;
			_cs._cs.Add( 1606, "Angola - Angola proper - offshore - west of 12�E", 8.2, -17.26, 12, -6.03 ) ;
			_cs._cs.Add( 1607, "Angola - Angola proper - 12�E to 18�E", 12, -17.44, 18, -5.82 ) ;
			_cs._cs.Add( 1728, "Algeria - north of 34�39'N", -2.22, 34.64, 8.64, 37.14 ) ;
			_cs._cs.Add( 1729, "Algeria - 31�30'N to 34�39'N", -3.85, 31.49, 9.22, 34.66 ) ;
			_cs._cs.Add( 1735, "Algeria - west of 6�W", -8.67, 25.73, -6, 29.85 ) ;
			_cs._cs.Add( 1736, "Algeria - 6�W to 0�W onshore", -6, 21.82, 0, 35.96 ) ;
			_cs._cs.Add( 1737, "Algeria - 0�E to 6�E onshore", 0, 18.97, 6.01, 36.97 ) ;
			_cs._cs.Add( 1738, "Algeria - east of 6�E onshore", 6, 19.6, 11.99, 37.14 ) ;
			_cs._cs.Add( 2288, "American Samoa - Tutuila island", -170.88, -14.43, -170.51, -14.2 ) ;
			_cs._cs.Add( 2289, "American Samoa - Ofu, Olesega and Ta'u islands", -169.73, -14.31, -169.38, -14.11 ) ;
			_cs._cs.Add( 2311, "Africa - Kenya and Tanzania", 29.34, -11.75, 41.91, 4.63 ) ;
			_cs._cs.Add( 2312, "Africa - Botswana, Eswatini, Lesotho, Malawi, Zambia, Zimbabwe", 19.99, -30.66, 35.93, -8.19 ) ;
			_cs._cs.Add( 2316, "Angola - offshore block 5", 12.58, -8.59, 13.4, -7.75 ) ;
			_cs._cs.Add( 2317, "Angola - offshore block 2", 12.08, -7.01, 12.84, -6.01 ) ;
			_cs._cs.Add( 2318, "Angola - offshore block 3", 11.74, -7.34, 12.5, -6.66 ) ;
			_cs._cs.Add( 2319, "Angola - offshore block 7", 12.66, -10.09, 13.39, -9.41 ) ;
			_cs._cs.Add( 2320, "Angola - offshore blocks 7 8 24 + WGC spec", 8.2, -17.26, 13.86, -6.01 ) ;
			_cs._cs.Add( 2321, "Angola - offshore blocks 1 and 16", 11.08, -7.26, 12.09, -6.03 ) ;
			_cs._cs.Add( 2322, "Angola - offshore blocks 3 7 15 and 17", 10.83, -10.09, 13.39, -6.03 ) ;
			_cs._cs.Add( 2323, "Angola - offshore blocks 1 16 and 18", 11.08, -8.34, 12.75, -6.03 ) ;
			_cs._cs.Add( 2324, "Angola - offshore blocks 2 3 17-18 and 31-33", 10.41, -8.59, 12.84, -6.01 ) ;
			_cs._cs.Add( 2347, "Algeria - north of 31.5�N", -3.85, 31.5, 9.22, 37.14 ) ;
			_cs._cs.Add( 2393, "Algeria - Hassi Messaoud", 5.59, 31.48, 6.5, 32.09 ) ;
			_cs._cs.Add( 2548, "Africa - AOF west of 10�W", -17.59, 8.29, -10, 26.01 ) ;
			_cs._cs.Add( 2549, "Africa - AOF 10�W to 3.5�W", -10, 4.29, -3.49, 27.3 ) ;
			_cs._cs.Add( 2550, "Africa - AOF 3.5�W to 4�E", -3.5, 5.03, 4, 24.18 ) ;
			_cs._cs.Add( 2551, "Africa - AOF 4�E to 9�E", 4, 12.82, 9, 21.79 ) ;
			_cs._cs.Add( 2552, "Africa - AEF 9�E to 14�E", 8.45, -5.06, 14, 23.53 ) ;
			_cs._cs.Add( 2553, "Africa - AEF 14�E to 21�E", 14, -4.91, 21, 23.46 ) ;
			_cs._cs.Add( 2554, "Africa - AEF east of 21�E", 21, 4.12, 27.46, 21.06 ) ;
			_cs._cs.Add( 2598, "Algeria - District 3", 1, 25, 3.3, 32 ) ;
			_cs._cs.Add( 2599, "Algeria - In Amenas", 8.83, 27.5, 9.92, 28.3 ) ;
			_cs._cs.Add( 2600, "Algeria - Hassi Bir Reikaz", 7.16, 31.75, 8, 32.42 ) ;
			_cs._cs.Add( 2790, "Africa - 12th parallel N", -17.19, 10.26, 30.42, 15.7 ) ;
			_cs._cs.Add( 2791, "Africa - Burkina Faso and SW Niger", -4.64, 11.83, 4, 14.23 ) ;
			_cs._cs.Add( 2825, "Africa - Ethiopia and Sudan - 30�E to 36�E", 29.99, 3.49, 36, 22.24 ) ;
			_cs._cs.Add( 2826, "Africa - South Sudan and Sudan - west of 24�E", 21.82, 8.7, 24.01, 15.76 ) ;
			_cs._cs.Add( 2827, "Africa - South Sudan and Sudan - 24�E to 30�E", 23.99, 4.21, 30.01, 22.01 ) ;
			// These Antarctic tiles are 12 degrees of longitude by 4 of latitude. For example,
			// 2991 spans -72 to -60 (12) and -64 to -60 (4), and 2994 spans -180 to -168 and -68
			// to -64.
			_cs._cs.Add( 2991, "Antarctica - 60�S to 64�S, 72�W to 60�W (SP19-20)", -72, -64, -60, -60 ) ;
			_cs._cs.Add( 2992, "Antarctica - 60�S to 64�S, 60�W to 48�W (SP21-22)", -60, -64, -48, -60 ) ;
			_cs._cs.Add( 2993, "Antarctica - 60�S to 64�S, 48�W to 36�W (SP23-24)", -48, -64, -36, -60 ) ;
			_cs._cs.Add( 2994, "Antarctica - 64�S to 68�S, 180�W to 168�W (SQ01-02)", -180, -68, -168, -64 ) ;
			_cs._cs.Add( 2997, "Antarctica - 64�S to 68�S, 36�E to 48�E (SQ37-38)", 36, -68, 48, -64 ) ;
			_cs._cs.Add( 2998, "Antarctica - 64�S to 68�S, 48�E to 60�E (SQ39-40)", 48, -68, 60, -64 ) ;
			_cs._cs.Add( 3003, "Antarctica - 64�S to 68�S, 108�E to 120�E (SQ49-50)", 108, -68, 120, -64 ) ;
			_cs._cs.Add( 3004, "Antarctica - 64�S to 68�S, 120�E to 132�E (SQ51-52)", 120, -68, 132, -64 ) ;
			_cs._cs.Add( 3005, "Antarctica - 64�S to 68�S, 132�E to 144�E (SQ53-54)", 132, -68, 144, -64 ) ;
			_cs._cs.Add( 3006, "Antarctica - 64�S to 68�S, 144�E to 156�E (SQ55-56)", 144, -68, 156, -64 ) ;
			_cs._cs.Add( 3007, "Antarctica - 64�S to 68�S, 156�E to 168�E (SQ57-58)", 156, -68, 168, -64 ) ;
			_cs._cs.Add( 3109, "American Samoa - 2 main island groups", -170.88, -14.43, -169.38, -14.11 ) ;
			_cs._cs.Add( 3110, "American Samoa - 2 main island groups and Rose Island", -170.88, -14.59, -168.09, -14.11 ) ;
			_cs._cs.Add( 3179, "Africa - Angola (Cabinda) and DR Congo (Zaire) - coastal", 10.53, -6.04, 13.1, -4.38 ) ;
			_cs._cs.Add( 3180, "Africa - Angola (Cabinda) and DR Congo (Zaire) - offshore", 10.53, -6.04, 12.37, -5.05 ) ;
			_cs._cs.Add( 3211, "Aaland Islands", 19.24, 59.84, 21.19, 60.48 ) ;
			_cs._cs.Add( 3212, "Albania - onshore", 19.22, 39.64, 21.06, 42.67 ) ;
			_cs._cs.Add( 3213, "Algeria - onshore", -8.67, 18.97, 11.99, 37.14 ) ;
			_cs._cs.Add( 3214, "Anguilla - onshore", -63.22, 18.11, -62.92, 18.33 ) ;
			_cs._cs.Add( 3311, "Africa - South Sudan and Sudan onshore", 21.82, 3.49, 38.66, 22.24 ) ;
			_cs._cs.Add( 3402, "Algeria - Hassi Mouina licence area", 0, 29.25, 1.25, 31 ) ;
			_cs._cs.Add( 3917, "Algeria - Ahnet licence area", 1.26, 26.06, 2.92, 27.51 ) ;
			_cs._cs.Add( 3952, "Algeria - 6�W to 0�W", -6, 21.82, 0, 37.01 ) ;
			_cs._cs.Add( 3953, "Algeria - 0�E to 6�E", 0, 18.97, 6.01, 38.77 ) ;
			_cs._cs.Add( 3954, "Algeria - east of 6�E", 6, 19.6, 11.99, 38.8 ) ;
			_cs._cs.Add( 4025, "Angola - offshore north of 8�S", 10.41, -8.01, 12.84, -5.05 ) ;
			_cs._cs.Add( 4382, "Algeria - Ain Tsila", 7.66, 27.4, 8.27, 28.1 ) ;
			_cs._cs.Add( 4446, "Albania - north of 41�18'N and east of 19�09'E", 19.14, 41.3, 20.63, 42.67 ) ;
			_cs._cs.Add( 4469, "Angola - onshore", 11.67, -18.02, 24.09, -4.38 ) ;
			_cs._cs.Add( 4519, "Algeria - 32�N to 34�39'N", -2.95, 31.99, 9.09, 34.66 ) ;
			_cs._cs.Add( 4539, "Angola - east of 18�E", 17.99, -18.02, 24.09, -6.91 ) ;
			_cs._cs.Add( 4540, "Africa - South Africa, Lesotho and Eswatini.", 13.33, -50.32, 42.85, -22.13 ) ;
			_cs._cs.Add( 4551, "Angola - west of 12�E", 8.2, -17.28, 12.01, -5.03 ) ;
			_cs._cs.Add( 4555, "Angola - 12�E to 18�E", 12, -17.44, 18, -4.38 ) ;
			// This is the last entry of the block. All entries above are added with six arguments,
			// so none of them receives the default extent.
			_cs._cs.Add( 4581, "Africa - Morocco and Western Sahara - onshore", -17.16, 20.71, -1.01, 35.97 ) ;
		}

		/// <summary>
		/// Takes an EpsgNamesContext rather than an AreaSliceContext but reaches the list the same
		/// way, through its _cs field. Each call uses the two-argument Add, so these entries get
		/// the default extent, and each name, which also becomes the WKT, comes from _rsrc with a
		/// resource constant matching the ID.
		/// </summary>
		internal static void __epsg907024( ref EpsgNamesContext _cs )
		{
			// Each code is paired with the resource constant of the same number, so the name
			// lookup and the list key stay in step entry by entry.
			_cs._cs.Add( 907024, __Global._rsrc( __Global.GIS_RS_EPSG_907024 ) ) ;
			_cs._cs.Add( 907025, __Global._rsrc( __Global.GIS_RS_EPSG_907025 ) ) ;
			_cs._cs.Add( 907026, __Global._rsrc( __Global.GIS_RS_EPSG_907026 ) ) ;
			_cs._cs.Add( 907027, __Global._rsrc( __Global.GIS_RS_EPSG_907027 ) ) ;
			_cs._cs.Add( 907028, __Global._rsrc( __Global.GIS_RS_EPSG_907028 ) ) ;
			_cs._cs.Add( 907029, __Global._rsrc( __Global.GIS_RS_EPSG_907029 ) ) ;
			_cs._cs.Add( 907030, __Global._rsrc( __Global.GIS_RS_EPSG_907030 ) ) ;
			_cs._cs.Add( 907031, __Global._rsrc( __Global.GIS_RS_EPSG_907031 ) ) ;
			_cs._cs.Add( 907032, __Global._rsrc( __Global.GIS_RS_EPSG_907032 ) ) ;
			_cs._cs.Add( 907033, __Global._rsrc( __Global.GIS_RS_EPSG_907033 ) ) ;
			_cs._cs.Add( 907034, __Global._rsrc( __Global.GIS_RS_EPSG_907034 ) ) ;
			_cs._cs.Add( 907035, __Global._rsrc( __Global.GIS_RS_EPSG_907035 ) ) ;
			_cs._cs.Add( 907036, __Global._rsrc( __Global.GIS_RS_EPSG_907036 ) ) ;
			_cs._cs.Add( 907037, __Global._rsrc( __Global.GIS_RS_EPSG_907037 ) ) ;
			_cs._cs.Add( 907038, __Global._rsrc( __Global.GIS_RS_EPSG_907038 ) ) ;
			_cs._cs.Add( 907039, __Global._rsrc( __Global.GIS_RS_EPSG_907039 ) ) ;
			_cs._cs.Add( 907040, __Global._rsrc( __Global.GIS_RS_EPSG_907040 ) ) ;
			_cs._cs.Add( 907041, __Global._rsrc( __Global.GIS_RS_EPSG_907041 ) ) ;
			_cs._cs.Add( 907042, __Global._rsrc( __Global.GIS_RS_EPSG_907042 ) ) ;
			_cs._cs.Add( 907043, __Global._rsrc( __Global.GIS_RS_EPSG_907043 ) ) ;
			_cs._cs.Add( 901044, __Global._rsrc( __Global.GIS_RS_EPSG_901044 ) ) ;
			_cs._cs.Add( 907045, __Global._rsrc( __Global.GIS_RS_EPSG_907045 ) ) ;
			_cs._cs.Add( 907046, __Global._rsrc( __Global.GIS_RS_EPSG_907046 ) ) ;
			_cs._cs.Add( 907047, __Global._rsrc( __Global.GIS_RS_EPSG_907047 ) ) ;
			// This is the last entry of the run. Entries are added in the order written, each
			// through its own call to the locked Add.
			_cs._cs.Add( 907048, __Global._rsrc( __Global.GIS_RS_EPSG_907048 ) ) ;
		}
	}

}
