namespace LorlaRel.NDK
{
	/// <summary>
	///   List of parts description. 
	/// </summary>
	public class DRAROVEL_PartDescriptors {
		internal LorlaRel.NDK.DRAROVEL_PartDescriptor[] odescriptors;
		internal int oarr_size;

		/// <summary>
		///   Indexed access to descriptors.
		/// </summary>
		/// <param name="_index">descriptor's index (zero based)</param>
		/// <returns>
		///   descriptor or null if unavailable
		/// </returns>
		protected internal LorlaRel.NDK.DRAROVEL_PartDescriptor fget_PartDescriptor( int _index ) {
			LorlaRel.NDK.DRAROVEL_PartDescriptor result;
			if( ( _index >= 0 ) && (_index < oarr_size )) {
				result = (LorlaRel.NDK.DRAROVEL_PartDescriptor)odescriptors[ _index ];
			} else {
				// An index outside 0..NumPartDescriptors-1 gives an all-zero descriptor instead of
				// throwing, so callers cannot tell it from a stored zero descriptor.
				result = LorlaRel.NDK.__Global.GisPartDescriptor(0 ,0 ,0 ,0 );
			}
			return result;
		}

		/// <summary>
		///   Indexed access to descriptors.
		/// </summary>
		/// <param name="_index">descriptor's index (zero based)</param>
		/// <param name="_descriptor">descriptor</param>
		protected internal void fset_PartDescriptor( int _index ,
													 LorlaRel.NDK.DRAROVEL_PartDescriptor _descriptor ) {
			// Writes outside the current size are ignored silently. Call Resize first to make room
			// for a new descriptor.
			if( ( _index >= 0 ) && (_index < oarr_size )) {
				odescriptors[ _index ] = _descriptor ;
			}
		}

		/// <summary>
		///   Assigns another DRAROVEL_PartDescriptors to the current DRAROVEL_PartDescriptors.
		/// </summary>
		/// <param name="_descriptor">source</param>
		public void Assign( LorlaRel.NDK.DRAROVEL_PartDescriptors _descriptor ) {
			oarr_size = _descriptor.oarr_size ;
			// The source array is shared, not copied, so later writes through either object's
			// indexer show up in both until one of them calls Resize.
			odescriptors = (LorlaRel.NDK.DRAROVEL_PartDescriptor[])_descriptor.odescriptors ;
		}

		/// <summary>
		///   Set a new size of part descriptors array.
		/// </summary>
		/// <param name="_size">new size of array</param>
		public void Resize( int _size ) {
			// Array.Resize keeps existing entries up to the new length and fills added slots with
			// default values. A negative size throws before oarr_size changes, so the count and
			// the array stay in step.
			System.Array.Resize<LorlaRel.NDK.DRAROVEL_PartDescriptor>( ref odescriptors , _size );
			oarr_size = _size ;
		}

		/// <summary>
		///   Number of stored descriptors
		/// </summary>
		public int NumPartDescriptors {
			get {
				return oarr_size;
			}
		}

		/// <summary>
		///   Indexed access to descriptors.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("PartDescriptor")]
		public LorlaRel.NDK.DRAROVEL_PartDescriptor this[ int _index ] {
			get {
				return fget_PartDescriptor(  _index  );
			}
			set {
				fset_PartDescriptor(  _index, value  );
			}
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_PartDescriptors() {
			// Each constructor runs both initializers first, so module state is ready before any
			// field is touched.
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
		}// constructor()
	}

	/// <summary>
	///   Parameter of OnEditorAfterSnap and OnEditorBeforeSnap events.
	/// </summary>
	public class DRAROVEL_EditorSnapPointEventArgs : System.EventArgs {
		internal LorlaRel.NDK.DRAROVEL_Point3D operatedSnap;
		internal double osnapPrecision;
		internal LorlaRel.NDK.DRAROVEL_Point3D oprojectedSnap;
		internal double osnapDistance;

		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_ptg">see Ptg cproperty</param>
		/// <param name="_prec">see Prec propertys</param>
		/// <param name="_proj">see Proj property</param>
		/// <param name="_dist">see Dist property</param>
		public DRAROVEL_EditorSnapPointEventArgs( LorlaRel.NDK.DRAROVEL_Point3D _ptg ,
											  double _prec ,
											  LorlaRel.NDK.DRAROVEL_Point3D _proj ,
											  double _dist ) {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			operatedSnap = _ptg ;
			this.osnapPrecision = _prec ;
			this.oprojectedSnap = _proj ;
			this.osnapDistance = _dist ;
		}// constructor()

		/// <summary>
		///   Snap point coordinates.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Ptg {
			get {
				return operatedSnap;
			}
		}

		/// <summary>
		///   Snap precision.
		/// </summary>
		public  double Prec {
			get {
				return osnapPrecision;
			}
		}

		/// <summary>
		///   Point coordinates projected on active segment.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Proj {
			get {
				return oprojectedSnap;
			}
			// Proj and Dist can be set so that event handlers can change the projected snap point
			// and distance. Ptg and Prec stay read-only.
			set {
				oprojectedSnap = value;
			}
		}

		/// <summary>
		///   Distance between the searched point and the closest point on active segment.
		/// </summary>
		public  double Dist {
			get {
				return osnapDistance;
			}
			set {
				osnapDistance = value;
			}
		}
	}

	/// <summary>
	///   Parameter of OnEditorBeforePointInsert, OnEditorBeforePointUpdate,
	///   OnEditorAfterPointInsert and OnEditorAfterPointUpdate events.
	/// </summary>
	public class DRAROVEL_EditorPointChangeEventArgs : System.EventArgs {
		internal LorlaRel.NDK.DRAROVEL_Point3D ppoint;
		internal LorlaRel.NDK.DRAROVEL_EditorOperation operation;
		internal LorlaRel.NDK.DRAROVEL_Point3D oprojectedPoint;

		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_ptg">see Ptg property</param>
		/// <param name="_operation">see Operation property</param>
		/// <param name="_proj">see Proj property</param>
		public DRAROVEL_EditorPointChangeEventArgs( LorlaRel.NDK.DRAROVEL_Point3D _ptg ,
												LorlaRel.NDK.DRAROVEL_EditorOperation _operation ,
												LorlaRel.NDK.DRAROVEL_Point3D _proj ) {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			ppoint = _ptg ;
			this.operation = _operation ;
			this.oprojectedPoint = _proj ;
		}// constructor()

		/// <summary>
		///   Value of added or updated point.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Ptg {
			get {
				return ppoint;
			}
		}

		/// <summary>
		///   Editor operation.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorOperation Operation {
			get {
				return operation;
			}
		}

		/// <summary>
		///   Point coordinates projected on segment.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Proj {
			get {
				return oprojectedPoint;
			}
			set {
				oprojectedPoint = value;
			}
		}
	}

	/// <summary>
	///   Parameter of OnEditorBeforePointMove and OnEditorAfterPointMove events.
	/// </summary>
	public class DRAROVEL_EditorPointMoveEventArgs : System.EventArgs {
		internal LorlaRel.NDK.DRAROVEL_Point3D operatedPt;
		internal System.Drawing.Point operatedPoint;

		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_ptg">see Ptg property</param>
		/// <param name="_pt">see Point property</param>
		public DRAROVEL_EditorPointMoveEventArgs( LorlaRel.NDK.DRAROVEL_Point3D _ptg ,
											  System.Drawing.Point _pt ) {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			operatedPt = _ptg ;
			operatedPoint = _pt ;
		}// constructor()

		/// <summary>
		///   Point coordinates.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Ptg {
			get {
				return operatedPt;
			}
		}

		/// <summary>
		///   Point.
		/// </summary>
		public  System.Drawing.Point Point {
			get {
				return operatedPoint;
			}
			// Handlers may replace the screen point, while the map coordinate Ptg stays read-only.
			set {
				operatedPoint = value;
			}
		}
	}

	/// <summary>
	///   Editor position style.
	/// </summary>
	public class DRAROVEL_EditorStyle : LorlaRel.RTL.TPersistent {
		internal LorlaRel.NDK.DRAROVEL_BrushStyle obrush;
		internal LorlaRel.NDK.DRAROVEL_Color obrushColor;
		internal LorlaRel.NDK.DRAROVEL_PenStyle openStyle;
		internal LorlaRel.NDK.DRAROVEL_Color openColor;
		internal int ipenWidth;

		/// <summary>
		///   Brush style.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(typeof(DRAROVEL_BrushStyle), "Solid")]
		public LorlaRel.NDK.DRAROVEL_BrushStyle BrushStyle {
			get {
				return obrush;
			}
			set {
				obrush = value;
			}
		}

		/// <summary>
		///   Brush color.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Color BrushColor {
			get {
				return obrushColor;
			}
			set {
				obrushColor = value;
			}
		}

		/// <summary>
		///   Pen style.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(typeof(DRAROVEL_PenStyle), "Dot")]
		public LorlaRel.NDK.DRAROVEL_PenStyle PenStyle {
			get {
				return openStyle;
			}
			set {
				openStyle = value;
			}
		}

		/// <summary>
		///   Pen color.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Color PenColor {
			get {
				return openColor;
			}
			set {
				openColor = value;
			}
		}

		/// <summary>
		///   Pen width.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(1)]
		public int PenWidth {
			get {
				return ipenWidth;
			}
			set {
				ipenWidth = value;
			}
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_EditorStyle() {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
		}// constructor()
	}

	/// <summary>
	///   Editor points style.
	/// </summary>
	public class DRAROVEL_EditorEditingPointsStyle : LorlaRel.RTL.TPersistent {
		internal LorlaRel.NDK.DRAROVEL_Font opointsFont;
		internal LorlaRel.NDK.DRAROVEL_Color opointsBackground;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle oactivePoints;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle oinactivePoints;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle oselectedPoints;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle open3D;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle osnappingPoints;

		/// <summary>
		///   Assigns only part of points font.
		/// </summary>
		/// <param name="_value">font</param>
		protected internal void fset_PointsFont( LorlaRel.NDK.DRAROVEL_Font _value ) {
			// The existing font object is kept and the value's settings are copied into it, so
			// references already taken from PointsFont stay valid. A null value is passed on to
			// Assign unchecked.
			opointsFont.Assign( _value );
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_EditorEditingPointsStyle() {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			oactivePoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			oinactivePoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			oselectedPoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			open3D = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			osnappingPoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();

			opointsFont = new LorlaRel.NDK.DRAROVEL_Font();
			opointsFont.Name = "Arial";
			opointsFont.Size = 7;
			opointsFont.Color = LorlaRel.NDK.DRAROVEL_Color.White;
			// Zero means no style flags are set, giving regular text.
			LorlaRel.NDK.DRAROVEL_FontStyle temp1 = (LorlaRel.NDK.DRAROVEL_FontStyle)(0);
			opointsFont.Style = temp1;
		}// constructor()

		/// <summary>
		///   Font used for points description.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Font PointsFont {
			get {
				return opointsFont;
			}
			set {
				fset_PointsFont(  value  );
			}
		}

		/// <summary>
		///   Brush color for background.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Color PointsBackground {
			get {
				return opointsBackground;
			}
			set {
				opointsBackground = value;
			}
		}

		/// <summary>
		///   Active.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle ActivePoints {
			get {
				return oactivePoints;
			}
			set {
				// The reference is stored as given, with no copy, so the style object is shared
				// with the caller and a null value is stored too.
				oactivePoints = value;
			}
		}

		/// <summary>
		///   Inactive.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle InactivePoints {
			get {
				return oinactivePoints;
			}
			set {
				oinactivePoints = value;
			}
		}

		/// <summary>
		///   Selected.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle SelectedPoints {
			get {
				return oselectedPoints;
			}
			set {
				oselectedPoints = value;
			}
		}

		/// <summary>
		///   3D.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle Points3D {
			get {
				return open3D;
			}
			set {
				open3D = value;
			}
		}

		/// <summary>
		///   Snapping.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle SnappingPoints {
			get {
				return osnappingPoints;
			}
			set {
				osnappingPoints = value;
			}
		}
	}

	/// <summary>
	///   Editor edge lengths style.
	/// </summary>
	public class DRAROVEL_EditorEdgeLengthsStyle : LorlaRel.RTL.TPersistent {
		internal LorlaRel.NDK.DRAROVEL_Font ofont;
		internal LorlaRel.NDK.DRAROVEL_EditorStyle obackground;
		internal int ounitsEPSG;
		internal bool ofollowEdgeAngle;

		/// <summary>
		///   Assigns only part of edge lengths font.
		/// </summary>
		/// <param name="_value">font</param>
		protected internal void fset_Font( LorlaRel.NDK.DRAROVEL_Font _value ) {
			// The existing font object is kept and updated in place, so references held by
			// renderers remain current.
			ofont.Assign( _value );
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_EditorEdgeLengthsStyle() {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			ofont = new LorlaRel.NDK.DRAROVEL_Font();
			ofont.Name = "Arial";
			ofont.Size = 6;
			ofont.Color = LorlaRel.NDK.DRAROVEL_Color.Black;
			LorlaRel.NDK.DRAROVEL_FontStyle temp1 = (LorlaRel.NDK.DRAROVEL_FontStyle)(0);
			ofont.Style = temp1;

			obackground = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			ofollowEdgeAngle = false;
			// Zero is the initial units code until a caller sets one.
			ounitsEPSG = 0;
		}// constructor()

		/// <summary>
		///   Font used for lengths.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Font Font {
			get {
				return ofont;
			}
			set {
				fset_Font(  value  );
			}
		}

		/// <summary>
		///   Background style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle Background {
			get {
				return obackground;
			}
			set {
				obackground = value;
			}
		}

		/// <summary>
		///   EPSG Code for units.
		/// </summary>
		public  int UnitsEPSG {
			get {
				return ounitsEPSG;
			}
			set {
				ounitsEPSG = value;
			}
		}

		/// <summary>
		///   True if the text of an edge is following an edge  angle.
		/// </summary>
		public  bool FollowEdgeAngle {
			get {
				return ofollowEdgeAngle;
			}
			set {
				ofollowEdgeAngle = value;
			}
		}
	}

	/// <summary>
	///   Genetic information about operating system and dot.net/mono version.
	/// </summary>
	public class DRAROVEL_EnvironmentInfo {
		internal bool eis32;
		internal bool eis64;
		internal bool eisWindows;
		internal bool eMacOs;
		internal bool IsUnixOs;
		internal bool eisDrarovelDll;
		internal bool eisDll;
		internal bool eisMsDotNet;
		internal bool eisMono;
		internal bool eisJvm;
		internal char idirSep;

		/// <summary>
		/// The order does not matter, since each step sets only its own fields. All flags are
		/// computed once in the constructor and never refreshed.
		/// </summary>
		internal void fpArch() {
			fpBitness();
			fpOperatingSystem();
			fpRuntime();
		}//proc

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_EnvironmentInfo() {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			fpArch();
		}// constructor()

		/// <summary>
		///   True if deploy under 32 bit system.
		/// </summary>
		public  bool Is32 {
			get {
				return eis32;
			}
		}

		/// <summary>
		///   True if deploy under 64 bit system.
		/// </summary>
		public  bool Is64 {
			get {
				return eis64;
			}
		}

		/// <summary>
		///   True if deploy under Windows.
		/// </summary>
		public  bool IsWindows {
			get {
				return eisWindows;
			}
		}

		/// <summary>
		///   True if deploy under MacOs.
		/// </summary>
		public  bool IsMac {
			get {
				return eMacOs;
			}
		}

		/// <summary>
		///   True if deploy under Unix.
		/// </summary>
		public  bool IsUnix {
			get {
				return IsUnixOs;
			}
		}

		/// <summary>
		///   True if executable deploy as native code.
		/// </summary>
		public  bool IsNative {
			get {
				return eisDrarovelDll;
			}
		}

		/// <summary>
		///   True if executable deploy as .Net mode
		/// </summary>
		public  bool IsNET {
			get {
				return eisDll;
			}
		}

		/// <summary>
		///   True if executable deploy as Microsoft .Net code.
		/// </summary>
		public  bool IsMsNET {
			get {
				return eisMsDotNet;
			}
		}

		/// <summary>
		///   True if executable deploy as Mono code.
		/// </summary>
		public  bool IsMono {
			get {
				return eisMono;
			}
		}

		/// <summary>
		///   True if executable deploy as Jvm code.
		/// </summary>
		public  bool IsJava {
			get {
				return eisJvm;
			}
		}

		/// <summary>
		///   Directory separator for current operating system.
		/// </summary>
		public  char DirSep {
			get {
				return idirSep;
			}
		}

		internal void fpBitness() {
			// This checks the pointer size of the running process, not of the OS. A 32-bit process
			// on a 64-bit system reports Is32.
			if( System.IntPtr.Size == 4 ) {
				eis32 = true;
			} else {
				eis32 = false;
			}
			eis64 = !eis32;
		}//proc

		internal void fpOperatingSystem() {
			// The OS is inferred from the path separator, so every host that uses '\' counts as
			// Windows and every other host counts as Unix.
			if( System.IO.Path.DirectorySeparatorChar == '\\' ) {
				eisWindows = true;
				idirSep = '\\';
			} else {
				eisWindows = false;
				idirSep = '/';
			}
			IsUnixOs = !eisWindows;
			eMacOs = false;
			// Any non-Windows host that has a /Users directory is reported as macOS, and IsUnix
			// stays true there as well. A Linux machine with such a directory would also be
			// reported as macOS.
			if( IsUnixOs && System.IO.Directory.Exists( "/Users" ) ) {
				eMacOs = true;
			}
		}//proc

		internal void fpRuntime() {
			// These flags are fixed for this managed build: it always reports as .NET, never as
			// native code or JVM.
			eisDrarovelDll = false;
			eisJvm = false;
			eisDll = true;
			// Type.GetType returns null when the Mono runtime type is absent. Every non-Mono
			// runtime is then reported as Microsoft .NET.
			System.Type monoType = System.Type.GetType( "Mono.Runtime" );
			if( monoType != null ) {
				eisMono = true;
			} else {
				eisMono = false;
			}
			eisMsDotNet = !eisMono;
		}//proc
	}

	/// <summary>
	///   Object providing proxy settings.
	/// </summary>
	public class DRAROVEL_ProxySettings : DRAROVEL_Object {
		internal string eserver;
		internal int eport;
		internal string euser;
		internal string epass;
		internal string edomain;
		internal LorlaRel.RTL.TStringList enoProxyFilter;

		protected internal override void doDestroy() {
			// FreeObject takes a ref object, so the field goes through a local and is written
			// back. This leaves the field holding whatever FreeObject left in the local.
			object ttemp = enoProxyFilter;
			LorlaRel.RTL.__Global.FreeObject( ref ttemp );
			enoProxyFilter  = (LorlaRel.RTL.TStringList)(ttemp);

			// The filter list is released before the base teardown runs.
			base.doDestroy();
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_ProxySettings() {
			ModuleInitializer.Initialize();
			global::Internal.CoreInitializer.Initialize();
			enoProxyFilter = new LorlaRel.RTL.TStringList();
			// Clear needs the filter list, so the list must be created before this call.
			Clear();
		}// constructor()

		/// <summary>
		///   Clear settings.
		/// </summary>
		public void Clear() {
			// Empty strings and port 0 are the cleared state for every setting.
			eserver = "";
			eport = 0;
			euser = "";
			epass = "";
			edomain = "";
			enoProxyFilter.Clear();
		}

		/// <summary>
		///   Check if given url can pass proxy.
		/// </summary>
		/// <param name="_url">url to check</param>
		/// <returns>
		///   True if this url can pass proxy
		/// </returns>
		public bool CanUseProxy( string _url ){
			int i ;
			bool result = true;
			int stop_3 = enoProxyFilter.Count - 1 ;
			int step_3 = 1 ;
			i = 0;
			// The bounds follow a for-to loop: stop_3 is Count - 1 and is raised by one so the
			// do-while ends after index Count - 1. With an empty list stop_3 is -1, the test fails
			// and the body never runs.
			if ( i <= stop_3 ) {
				stop_3++;
				do{
					if( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase( enoProxyFilter[ i ] ), LorlaRel.RTL.__Global.UpperCase( _url ) ) >= 0 ) {
						result = false;
						return result;
					}
					i+=step_3;
				} while (i != stop_3 );
			}
			return result;
		}

		/// <summary>
		///   Address of proxy server.
		/// </summary>
		public  string Server {
			get {
				return eserver;
			}
			set {
				eserver = value;
			}
		}

		/// <summary>
		///   Port of proxy server. 
		/// </summary>
		public  int Port {
			get {
				return eport;
			}
			set {
				eport = value;
			}
		}

		/// <summary>
		///   Username
		/// </summary>
		public  string User {
			get {
				return euser;
			}
			set {
				euser = value;
			}
		}

		/// <summary>
		///   Password.
		/// </summary>
		public  string Pass {
			get {
				return epass;
			}
			set {
				epass = value;
			}
		}

		/// <summary>
		///   Domain.
		/// </summary>
		public  string Domain {
			get {
				return edomain;
			}
			set {
				edomain = value;
			}
		}

		/// <summary>
		///   List of NO proxy addresses.
		/// </summary>
		public  LorlaRel.RTL.TStringList NoProxyFilter {
			// The property is read-only, but the list itself can be changed. Callers add bypass
			// entries straight to this list.
			get {
				return enoProxyFilter;
			}
		}
	}
}//namespace
