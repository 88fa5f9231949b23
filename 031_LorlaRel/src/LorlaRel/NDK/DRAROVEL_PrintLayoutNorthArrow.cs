using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a north-arrow.
	///	</summary>
	public class DRAROVEL_PrintLayoutNorthArrow : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 /// <summary>
		 /// Read-only through Control; set only here or through this internal field.
		 /// </summary>
		 internal IGIS_PrintableControl FControl;
		 internal double FScale;
		 /// <summary>
		 /// Not assigned in the constructor, so it holds the enum default.
		 /// </summary>
		 internal DRAROVEL_PrintLayoutControlType FCType;
		 internal DRAROVEL_Color FColor1;
		 internal DRAROVEL_Color FColor2;
		 internal DRAROVEL_ControlNorthArrowStyle FStyle;
		 internal string FPath;
		 internal string FStyleStr;
		 internal string FColor1Str;
		 internal string FColor2Str;
		 internal string FPathStr;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutNorthArrow.MetaClass Instance;

			/// <summary>
			/// Protected internal so callers use the shared Instance.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// Creates the one shared meta object on first use of the class.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutNorthArrow.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutNorthArrow );
			}
	
			/// <summary>
			 /// Create a new object.
			 /// </summary>
			 /// <param name="_location">object location</param>
			 /// <param name="_control">object control</param>
			 /// <param name="_scale">scale type</param>
			 /// <param name="_index">elements index</param> 
			 public object @new( 
				 DRAROVEL_PrintLayoutLocation _location, 
				 IGIS_PrintableControl _control, 
				 double _scale, 
				 int _index
			 ) 
			 {
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutNorthArrow( 
			 		 _location, _control, _scale, _index
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // The meta object is handed on but not used by the static overload.
	             return DRAROVEL_PrintLayoutNorthArrow.CreateDefault(this);
	         }
		}

		/// <summary>
		///   Meta-class for object.
		///   <para>
		///   Meta-class object can be used to call static methods or as a construcor get_of an object
		///   </para>
		///  </summary>
		///  <returns>
		///   Meta-class object
		///  </returns>
		public override DRAROVEL_PrintLayoutElement.MetaClass GetMetaClass() {
			return LorlaRel.NDK.DRAROVEL_PrintLayoutNorthArrow.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutNorthArrow.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutNorthArrow object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			return CreateDefault( DRAROVEL_PrintLayoutNorthArrow.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutNorthArrow.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutNorthArrow object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// The default north arrow has no control, so Control is null; scale and index start at
			// 1.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutNorthArrow( DRAROVEL_PrintLayoutLocation.CreateDefault(), null, 1, 1);
		}

		/// <summary>
		/// Printable control.
		/// </summary>
		public IGIS_PrintableControl Control { get{ return FControl ; } }
	
		/// <summary>
		/// Scale type.
		/// </summary>
		public double Scale { get{ return FScale ; } set{ FScale = value ; } }
	
		/// <summary>
		/// Template control type. <see cref="DRAROVEL_PrintLayoutControlType">DRAROVEL_PrintLayoutControlType</see>
		/// </summary>
		public DRAROVEL_PrintLayoutControlType CType{ get{ return FCType ; } }
	
		/// <summary>
		/// Indicates color 1.
		/// </summary>
		public DRAROVEL_Color Color1 { get{ return FColor1 ; } set{ FColor1 = value ; } }
	
		/// <summary>
		/// Indicates color 2.
		/// </summary>
		public DRAROVEL_Color Color2 { get{ return FColor2 ; } set{ FColor2 = value ; } }
	
		/// <summary>
		/// Indicates North Arrow style.
		/// </summary>
		public DRAROVEL_ControlNorthArrowStyle Style { get{ return FStyle ; } set{ FStyle = value ; } }
	
		/// <summary>
		/// Path for bitmap file.
		/// </summary>
		public string Path { get{ return FPath ; } set{ FPath = value ; } }
	
		/// <summary>
		/// Indicates color 1.
		/// </summary>
		public string Color1Str { get{ return FColor1Str ; } set{ FColor1Str = value ; } }
	
		/// <summary>
		/// Indicates color 2.
		/// </summary>
		public string Color2Str { get{ return FColor2Str ; } set{ FColor2Str = value ; } }
	
		/// <summary>
		/// Indicates North Arrow style.
		/// </summary>
		public string StyleStr { get{ return FStyleStr ; } set{ FStyleStr = value ; } }
	
		/// <summary>
		/// Path for bitmap file.
		/// </summary>
		public string PathStr { get{ return FPathStr ; } set{ FPathStr = value ; } }
				
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutNorthArrow.
		/// </summary>
		/// <param name="_location">object location</param>
		/// <param name="_control">object control</param>
		/// <param name="_scale">scale type</param>
		/// <param name="_index">elements index</param>
		public DRAROVEL_PrintLayoutNorthArrow(DRAROVEL_PrintLayoutLocation _location, IGIS_PrintableControl _control, double _scale, int _index ) : 
		 base( _location, DRAROVEL_PrintLayoutElementType.NorthArrow, _index ) 
		{
			FControl = _control;
			FScale = _scale;
			FName  = "northArrow";
			FColor1  = DRAROVEL_Color.Black;
			FColor2 = DRAROVEL_Color.Black;
			FStyle  = DRAROVEL_ControlNorthArrowStyle.Arrow1;
			// The bitmap path starts empty, unlike PathStr, which starts as "nil".
			FPath = "";
	
			// String twins start as the literal "nil" to mark them as unset, apart from an empty
			// value.
			FStyleStr  = "nil";
			FColor1Str = "nil";
			FColor2Str = "nil";
			FPathStr  = "nil";
		}
	}
}
