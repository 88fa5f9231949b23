using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a page.
	///	</summary>
	public class DRAROVEL_PrintLayoutPage : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 internal DRAROVEL_PrintLayoutWidth FWidth;
		 internal DRAROVEL_PrintLayoutWidth FHeight;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutPage.MetaClass Instance;

			/// <summary>
			/// Protected internal so callers use the shared Instance.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// Builds the single meta object the class hands out.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutPage.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutPage );
			}
	
			/// <summary>
			 /// Create a new object.
			 /// </summary>
			 /// <param name="_location">page location</param>
			 /// <param name="_width">page width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
			 /// <param name="_height">page height <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param> 
			 public object @new( 
				 DRAROVEL_PrintLayoutLocation _location, 
				 DRAROVEL_PrintLayoutWidth _width, 
				 DRAROVEL_PrintLayoutWidth _height
			 ) 
			 {
			 	// Unlike the other factories this takes no index, because the page always passes
			 	// index 1 to the base.
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutPage( 
			 		 _location, _width, _height
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // The static overload ignores the meta object passed to it.
	             return DRAROVEL_PrintLayoutPage.CreateDefault(this);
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
			return LorlaRel.NDK.DRAROVEL_PrintLayoutPage.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutPage.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutPage object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			return CreateDefault( DRAROVEL_PrintLayoutPage.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutPage.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutPage object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// A default page measures 1 by 1 pixel, so callers are expected to set a real size.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutPage( 
				DRAROVEL_PrintLayoutLocation.CreateDefault(), 
				new DRAROVEL_PrintLayoutWidth(1, DRAROVEL_PrintLayoutUnits.uPx), 
				new DRAROVEL_PrintLayoutWidth(1, DRAROVEL_PrintLayoutUnits.uPx)
			);
		}

		/// <summary>
		/// Page width. <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see>
		/// </summary>
		public DRAROVEL_PrintLayoutWidth Width { get{ return FWidth ; } set{ FWidth = value ; } }
	
		/// <summary>
		/// Page height. <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see>
		/// </summary>
		public DRAROVEL_PrintLayoutWidth Height { get{ return FHeight ; } set{ FHeight = value ; } }
				
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutPage.
		/// </summary>
		/// <param name="_location">page location</param>
		/// <param name="_width">page width <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
		/// <param name="_height">page height <see cref="DRAROVEL_PrintLayoutWidth">DRAROVEL_PrintLayoutWidth</see></param>
		public DRAROVEL_PrintLayoutPage( 
			DRAROVEL_PrintLayoutLocation _location, 
			DRAROVEL_PrintLayoutWidth _width, 
			DRAROVEL_PrintLayoutWidth _height
		) : base (
			_location, DRAROVEL_PrintLayoutElementType.Page, 1
		 ) 
		{
			// Width and height are kept as given, with no check that they are positive or share a
			// unit.
			FWidth = _width;
			FHeight = _height;
			// FName is set after the base constructor, so it replaces any name the base gave.
			FName  = "page";
		}
	}
}
