using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a scale.
	///	</summary>
	public class DRAROVEL_PrintLayoutScale : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 /// <summary>
		 /// Stored only at construction; the Control property has no setter, so this field is the
		 /// only way to change it afterwards.
		 /// </summary>
		 internal IGIS_PrintableControl CNSK;
		 internal double FScale;
		 /// <summary>
		 /// Never assigned in the shown constructor, so it keeps the enum's default value unless
		 /// set through this internal field.
		 /// </summary>
		 internal DRAROVEL_PrintLayoutControlType HNSV;
		 internal int SNSQ;
		 internal DRAROVEL_Color ONSG;
		 internal DRAROVEL_Color CNSE;
		 internal string JNSz;
		 internal int FFontSize;
		 internal DRAROVEL_Color FFontColor;
		 internal string FDividersStr;
		 internal string FDividerColor1Str;
		 internal string FDividerColor2Str;
		 internal string FFontStr;
		 internal string FFontSizeStr;
		 internal string FFontColorStr;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutScale.MetaClass Instance;

			/// <summary>
			/// Protected internal so that outside code reaches the meta object through Instance
			/// instead of making its own.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// The static constructor builds the single shared meta object before Instance is first
			/// read.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutScale.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutScale );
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
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutScale( 
			 		 _location, _control, _scale, _index
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // Passes this meta object on, but the static overload ignores it and always
	             // builds a plain scale element.
	             return DRAROVEL_PrintLayoutScale.CreateDefault(this);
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
			return LorlaRel.NDK.DRAROVEL_PrintLayoutScale.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutScale.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutScale object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			// Both parameterless paths end in the overload below, so defaults are set in one
			// place.
			return CreateDefault( DRAROVEL_PrintLayoutScale.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutScale.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutScale object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// A default scale has no printable control, so callers must check Control for null;
			// scale and index both start at 1.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutScale( DRAROVEL_PrintLayoutLocation.CreateDefault(), null, 1, 1);
		}

		/// <summary>
		/// Printable control.
		/// </summary>
		public IGIS_PrintableControl Control { get{ return CNSK ; } }

		/// <summary>
		/// Scale type.
		/// </summary>
		public double Scale { get{ return FScale ; } set{ FScale = value ; } }

		/// <summary>
		/// Template control type. <see cref="DRAROVEL_PrintLayoutControlType">DRAROVEL_PrintLayoutControlType</see>
		/// </summary>
		public DRAROVEL_PrintLayoutControlType CType{ get{ return HNSV ; } }

		/// <summary>
		/// Indicates how many dividers will be printed.
		/// </summary>
		public int Dividers { get{ return SNSQ ; } set{ SNSQ = value ; } }

		/// <summary>
		/// Indicates a color of odd divider.
		/// </summary>
		public DRAROVEL_Color DividerColor1 { get{ return ONSG ; } set{ ONSG = value ; } }

		/// <summary>
		/// Indicates a color of even divider.
		/// </summary>
		public DRAROVEL_Color DividerColor2 { get{ return CNSE ; } set{ CNSE = value ; } }

		/// <summary>
		/// Indicates font name.
		/// </summary>
		public string Font { get{ return JNSz ; } set{ JNSz = value ; } }

		/// <summary>
		/// Indicates font size.
		/// </summary>
		public int FontSize { get{ return FFontSize ; } set{ FFontSize = value ; } }

		/// <summary>
		/// Indicates font color.
		/// </summary>
		public DRAROVEL_Color FontColor { get{ return FFontColor ; } set{ FFontColor = value ; } }

		/// <summary>
		/// Indicates a number of dividers will be printed.
		/// </summary>
		public string DividersStr { get{ return FDividersStr ; } set{ FDividersStr = value ; } }

		/// <summary>
		/// Indicates a color of odd divider.
		/// </summary>
		public string DividerColor1Str { get{ return FDividerColor1Str ; } set{ FDividerColor1Str = value ; } }

		/// <summary>
		/// Indicates a color of even divider.
		/// </summary>
		public string DividerColor2Str { get{ return FDividerColor2Str ; } set{ FDividerColor2Str = value ; } }

		/// <summary>
		/// Indicates font name.
		/// </summary>
		public string FontStr{ get{ return FFontStr ; } set{ FFontStr = value ; } }

		/// <summary>
		/// Indicates font size
		/// </summary>
		public string FontSizeStr{ get{ return FFontSizeStr ; } set{ FFontSizeStr = value ; } }

		/// <summary>
		/// Indicates font color.
		/// </summary>
		public string FontColorStr { get{ return FFontColorStr ; } set{ FFontColorStr = value ; } }
			
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutScale.
		/// </summary>
		/// <param name="_location">object location</param>
		/// <param name="_control">object control</param>
		/// <param name="_scale">scale type</param>
		/// <param name="_index">elements index</param>
		public DRAROVEL_PrintLayoutScale( DRAROVEL_PrintLayoutLocation _location, IGIS_PrintableControl _control, double _scale, int _index) : 
		  base( _location, DRAROVEL_PrintLayoutElementType.Scale, _index ) 
		{
			// The control may be null, as the default factory passes null here.
			CNSK = _control;
			FScale = _scale;
			FName = "scale";
	
			// Five dividers alternate between the two divider colors below, black for odd and
			// white for even.
			SNSQ   = 5;
			ONSG = DRAROVEL_Color.Black;
			CNSE  = DRAROVEL_Color.White;
			JNSz   = "Arial";
			FFontSize   = 8;
			FFontColor = DRAROVEL_Color.Black;
	
			// The string twins of the typed settings start as the literal "nil", which stands
			// apart from an empty string; code reading templates can test for it to tell an unset
			// value.
			FDividersStr   = "nil";
			FDividerColor1Str = "nil";
			FDividerColor2Str  = "nil";
			FFontStr   = "nil";
			FFontSizeStr   = "nil";
			FFontColorStr = "nil";
		}
	}
}
