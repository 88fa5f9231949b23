using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a frame.
	///	</summary>
	public class DRAROVEL_PrintLayoutFrame : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 internal DRAROVEL_Color FColor;
		 internal DRAROVEL_PrintLayoutWidth FWidth;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutFrame.MetaClass Instance;

			/// <summary>
			/// Protected internal so callers use the shared Instance.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// Builds the single meta object the class hands out.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutFrame.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutFrame );
			}
	
			/// <summary>
			 /// Create a new object.
			 /// </summary>
			 /// <param name="_location">object location</param>
			 /// <param name="_color">frame color</param>
			 /// <param name="_width">frame width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
			 /// <param name="_index">elements index</param> 
			 public object @new( 
				 DRAROVEL_PrintLayoutLocation _location, 
				 DRAROVEL_Color _color, 
				 DRAROVEL_PrintLayoutWidth _width, 
				 int _index
			 ) 
			 {
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutFrame( 
			 		 _location, _color, _width, _index
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // The static overload ignores the meta object passed to it.
	             return DRAROVEL_PrintLayoutFrame.CreateDefault(this);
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
			return LorlaRel.NDK.DRAROVEL_PrintLayoutFrame.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutFrame.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutFrame object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			return CreateDefault( DRAROVEL_PrintLayoutFrame.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutFrame.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutFrame object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// A default frame is black and 1 pixel wide, with index 0.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutFrame( 
				DRAROVEL_PrintLayoutLocation.CreateDefault(), DRAROVEL_Color.Black, 
				new DRAROVEL_PrintLayoutWidth(1, DRAROVEL_PrintLayoutUnits.uPx), 0
			);
		}

		/// <summary>
		/// Frame color.
		/// </summary>
		public DRAROVEL_Color Color { get{ return FColor ; } set{ FColor = value ; } }
	
		/// <summary>
		/// Frame width. <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see>
		/// </summary>
		public DRAROVEL_PrintLayoutWidth Width { get{ return FWidth ; } set{ FWidth = value ; } }
				
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutFrame.
		/// </summary>
		/// <param name="_location">object location</param>
		/// <param name="_color">frame color</param>
		/// <param name="_width">frame width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
		/// <param name="_index">elements index</param>
		public DRAROVEL_PrintLayoutFrame( 
			DRAROVEL_PrintLayoutLocation _location, 
			DRAROVEL_Color _color, 
			DRAROVEL_PrintLayoutWidth _width, 
			int _index
		) : base (
			_location, DRAROVEL_PrintLayoutElementType.Frame, _index
		 ) 
		{
			// Color and width are kept as given, with no check on the width value or its unit.
			FColor    = _color;
			FWidth    = _width;
			FName     = "frame";
		}
	}
}
