using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a text.
	///	</summary>
	public class DRAROVEL_PrintLayoutText : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 internal string FText;
		 internal string FFont;
		 internal DRAROVEL_FontStyle FStyle;
		 internal int FSize;
		 internal DRAROVEL_Color FColor;
		 internal DRAROVEL_LabelAlignment FAlign;
		 internal DRAROVEL_Color FBackgroundColor;
		 internal DRAROVEL_PrintLayoutWidth FBackgroundWidth;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutText.MetaClass Instance;

			/// <summary>
			/// Protected internal so callers use the shared Instance.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// Builds the single meta object the class hands out.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutText.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutText );
			}
	
			/// <summary>
			 /// Create a new object.
			 /// </summary>
			 /// <param name="_location">object location</param>
			 /// <param name="_text">text</param>
			 /// <param name="_font">font name</param>
			 /// <param name="_style">font style <see cref="DRAROVEL_FontStyle">DRAROVEL_FontStyle</see></param>
			 /// <param name="_size">font size </param>
			 /// <param name="_color">font color </param>
			 /// <param name="_align">text alignment <see cref="DRAROVEL_LabelAlignment">DRAROVEL_LabelAlignment</see> </param>
			 /// <param name="_bgColor">background color</param>
			 /// <param name="_bgWidth">background width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
			 /// <param name="_index">elements index</param> 
			 public object @new( 
				 DRAROVEL_PrintLayoutLocation _location, 
				 string _text, 
				 string _font, 
				 DRAROVEL_FontStyle _style, 
				 int _size, 
				 DRAROVEL_Color _color, 
				 DRAROVEL_LabelAlignment _align, 
				 DRAROVEL_Color _bgColor, 
				 DRAROVEL_PrintLayoutWidth _bgWidth, 
				 int _index
			 ) 
			 {
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutText( 
			 		 _location, _text, _font, _style, _size, _color, _align, _bgColor, _bgWidth, _index
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // The static overload ignores the meta object passed to it.
	             return DRAROVEL_PrintLayoutText.CreateDefault(this);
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
			return LorlaRel.NDK.DRAROVEL_PrintLayoutText.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutText.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutText object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			return CreateDefault( DRAROVEL_PrintLayoutText.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutText.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutText object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// A default text reads "Text" in 8 point black Arial, left justified, with no
			// background color and a background width of 0 pixels; its index is -1, unlike the
			// other elements.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutText( 
			   DRAROVEL_PrintLayoutLocation.CreateDefault(), 
			   "Text", "Arial", default(LorlaRel.NDK.DRAROVEL_FontStyle), 8, DRAROVEL_Color.Black, 
			   DRAROVEL_LabelAlignment.LeftJustify, DRAROVEL_Color.None, 
			   new LorlaRel.NDK.DRAROVEL_PrintLayoutWidth(0, LorlaRel.NDK.DRAROVEL_PrintLayoutUnits.uPx), -1
			);
		}

		/// <summary>
		/// Text.
		/// </summary>
		public string Text { get{ return FText ; } set{ FText = value ; } }
	
		/// <summary>
		/// Font name.
		/// </summary>
		public string Font { get{ return FFont ; } set{ FFont = value ; } }
	
		/// <summary>
		/// Font style. <see cref="DRAROVEL_FontStyle">DRAROVEL_FontStyle</see>
		/// </summary>
		public DRAROVEL_FontStyle Style { get{ return FStyle ; } set{ FStyle = value ; } }
	
		/// <summary>
		/// Font size.
		/// </summary>
		public int Size { get{ return FSize ; } set{ FSize = value ; } }
	
		/// <summary>
		/// Font color.
		/// </summary>
		public DRAROVEL_Color Color { get{ return FColor ; } set{ FColor = value ; } }
	
		/// <summary>
		/// Text alignment. <see cref="DRAROVEL_LabelAlignment">DRAROVEL_LabelAlignment</see>
		/// </summary>
		public DRAROVEL_LabelAlignment Align { get{ return FAlign ; } set{ FAlign = value ; } }
	
		/// <summary>
		/// Background color.
		/// </summary>
		public DRAROVEL_Color BackgroundColor { get{ return FBackgroundColor ; } set{ FBackgroundColor = value ; } }
	
		/// <summary>
		/// Background width. <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see>
		/// </summary>
		public DRAROVEL_PrintLayoutWidth BackgroundWidth { get{ return FBackgroundWidth ; } set{ FBackgroundWidth = value ; } }
				
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutText.
		/// </summary>
		/// <param name="_location">object location</param>
		/// <param name="_text">text</param>
		/// <param name="_font">font name</param>
		/// <param name="_style">font style <see cref="DRAROVEL_FontStyle">DRAROVEL_FontStyle</see></param>
		/// <param name="_size">font size </param>
		/// <param name="_color">font color </param>
		/// <param name="_align">text alignment <see cref="DRAROVEL_LabelAlignment">DRAROVEL_LabelAlignment</see> </param>
		/// <param name="_bgColor">background color</param>
		/// <param name="_bgWidth">background width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
		/// <param name="_index">elements index</param>
		public DRAROVEL_PrintLayoutText( 
			DRAROVEL_PrintLayoutLocation _location, 
			string _text, 
			string _font, 
			DRAROVEL_FontStyle _style, 
			int _size, 
			DRAROVEL_Color _color, 
			DRAROVEL_LabelAlignment _align, 
			DRAROVEL_Color _bgColor, 
			DRAROVEL_PrintLayoutWidth _bgWidth, 
			int _index
		) : base (
			_location, DRAROVEL_PrintLayoutElementType.Text, _index
		 ) 
		{
			// All values are kept as given, with no checks, so a null text or font, or a size of
			// zero or less, is stored as it is.
			FText      = _text;
			FFont      = _font;
			FStyle     = _style;
			FSize = _size;
			FColor     = _color;
			FAlign     = _align;
			// FName is set after the base constructor, so it replaces any name the base gave.
			FName      = "text";
			FBackgroundColor = _bgColor;
			FBackgroundWidth = _bgWidth;
		}
	}
}
