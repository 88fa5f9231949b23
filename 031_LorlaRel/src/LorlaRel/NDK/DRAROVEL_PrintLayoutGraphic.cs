using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///	 Contains information about a graphic.
	///	</summary>
	public class DRAROVEL_PrintLayoutGraphic : DRAROVEL_PrintLayoutElement
	{
		#region Private
		 internal DRAROVEL_TemplateGraphic FGraphic;
		 internal string FPath;
		#endregion

		/// <summary>
		///	 Meta object for internal use.
		///	</summary>
		public class MetaClass : DRAROVEL_PrintLayoutElement.MetaClass
		{
			/// <summary>
			 /// Get class instance.
			 /// </summary>
			 public static readonly DRAROVEL_PrintLayoutGraphic.MetaClass Instance;

			/// <summary>
			/// Protected internal so callers use the shared Instance.
			/// </summary>
			protected internal MetaClass(){
			}
	
			/// <summary>
			/// Builds the single meta object the class hands out.
			/// </summary>
			static MetaClass(){
				Instance = new DRAROVEL_PrintLayoutGraphic.MetaClass();
			}
	
			/// <summary>
			/// Get actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType( ){
				return typeof( LorlaRel.NDK.DRAROVEL_PrintLayoutGraphic );
			}
	
			/// <summary>
			 /// Create a new object.
			 /// </summary>
			 /// <param name="_location">object location</param>
			 /// <param name="_graphic">graphic object</param>
			 /// <param name="_path">path to an image on disk</param>
			 /// <param name="_index">elements index</param> 
			 public object @new( 
				 DRAROVEL_PrintLayoutLocation _location, 
				 DRAROVEL_TemplateGraphic _graphic, 
				 string _path, 
				 int _index
			 ) 
			 {
			 	return new LorlaRel.NDK.DRAROVEL_PrintLayoutGraphic( 
			 		 _location, _graphic, _path, _index
			 	);
			 }
	
	         /// <inheritdoc/>
	         public override DRAROVEL_PrintLayoutElement CreateDefault()
	         {
	             // The static overload ignores the meta object passed to it.
	             return DRAROVEL_PrintLayoutGraphic.CreateDefault(this);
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
			return LorlaRel.NDK.DRAROVEL_PrintLayoutGraphic.MetaClass.Instance;
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutGraphic.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutGraphic object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(){
			return CreateDefault( DRAROVEL_PrintLayoutGraphic.MetaClass.Instance );
		}

		/// <summary>
		///   Create default DRAROVEL_PrintLayoutGraphic.
		/// </summary>
		/// <returns>
		///   DRAROVEL_PrintLayoutGraphic object
		/// </returns>
		public static LorlaRel.NDK.DRAROVEL_PrintLayoutElement CreateDefault(DRAROVEL_PrintLayoutElement.MetaClass _meta){
			// A default graphic has no graphic object and an empty path, so callers must allow for
			// a null Graphic; its index is 0, not 1 as for scale and north arrow.
			return new LorlaRel.NDK.DRAROVEL_PrintLayoutGraphic( DRAROVEL_PrintLayoutLocation.CreateDefault(), null, "", 0);
		}

		/// <summary>
		/// BMP graphic.
		/// </summary>
		public DRAROVEL_TemplateGraphic Graphic { get{ return FGraphic ; } set{ FGraphic = value ; } }
	
		/// <summary>
		/// Path to an image on disk.
		/// </summary>
		public string Path { get{ return FPath ; } set{ FPath = value ; } }
				
		/// <summary>
		/// Initialize an instance of DRAROVEL_PrintLayoutGraphic.
		/// </summary>
		/// <param name="_location">object location</param>
		/// <param name="_graphic">graphic object</param>
		/// <param name="_path">path to an image on disk</param>
		/// <param name="_index">elements index</param>
		public DRAROVEL_PrintLayoutGraphic( 
			DRAROVEL_PrintLayoutLocation _location, 
			DRAROVEL_TemplateGraphic _graphic, 
			string _path, 
			int _index
		) : base (
			_location, DRAROVEL_PrintLayoutElementType.Graphic, _index
		 ) 
		{
			// Path and graphic are kept as given, with no check that either is set or that the
			// file exists.
			FPath = _path;
			FGraphic = _graphic;
			FName = "graphic";
		}
	}
}
