/*
 * Specializes the compound layer for pixel sublayers. The base constructor creates the sublayer
 * list and blanks the path and name, then this constructor installs a pixel parameter section. A
 * nested MetaClass singleton reports the type and builds new instances.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using LorlaRel.RTL;
using LorlaRel.NDK;


namespace LorlaRel.NDK
{
	   /// <summary>
	   /// Internal use only. Compound layer built of pixel sublayers.
	   /// </summary>
	    
	   public class DRAROVEL_LayerCompoundPixel : DRAROVEL_LayerCompoundAbstract
	   {
        /// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_LayerCompoundPixel():base()
		{
			// Runs after the base constructor, so the sublayer list is already in place when the
			// pixel parameter section is set up.
			ParamsList.SetUp(new DRAROVEL_ParamsSectionPixel());
		} // DRAROVEL_LayerCompoundPixel

		/// <inheritdoc/>
		[SuppressMessage("ReSharper", "MemberCanBeMadeStatic.Global")]
		public bool Locate(DRAROVEL_Point _ptg, ref DRAROVEL_RGBTriple _rgbMapped, ref Double[] _nativesVals, ref bool _transparency)
		{
			bool Result = false ;
			return Result;
		}// Locate

        /// <inheritdoc/>
        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
        
        /// <summary>
        ///   Internal use only.
        /// </summary>
        new public class MetaClass : DRAROVEL_LayerCompoundAbstract.MetaClass
        {
            /// <summary>
            /// Shared instance returned by GetMetaClass; the constructor is protected internal, so
            /// callers reach the metaclass through this field.
            /// </summary>
            public static readonly DRAROVEL_LayerCompoundPixel.MetaClass Instance = new DRAROVEL_LayerCompoundPixel.MetaClass();
            protected internal MetaClass() {}
            public override Type ActualType() {return typeof(DRAROVEL_LayerCompoundPixel);}
            public override Object @new() {return new DRAROVEL_LayerCompoundPixel();}
        }

    } // DRAROVEL_LayerCompoundPixel
} // namespace LorlaRel.NDK
