/*
 * Exposes the weighted mean pixel filter as a pipeline operation. Initialize declares Band,
 * ColorSpace, BlockSize and a WeightMask text. Execute resolves the Source and Destination layers
 * from the parent's variables by name, reads the four values and sets them on a new filter. It
 * then connects the filter's busy event to DoBusyEvent, runs the filter and frees it before the
 * base Execute. A nested MetaClass singleton, returned by GetMetaClass, gives the concrete type
 * and creates instances from a pipeline, a name and a line.
 */
namespace Internal {
	using System;

	using LorlaRel.RTL ;
	using LorlaRel.NDK ;
	using __Global = LorlaRel.RTL.__Global ;
	/// <summary>
	///   Calculates the weighted mean of pixels in the specified neighborhood.
	/// </summary>
	internal class PipelineFilterWeightedMean : LorlaRel.NDK.DRAROVEL_PipelineOperationExtendedAbstract
	{
			///************************************************/
		///<inheritdoc/>
		public override void Initialize()
		{base.Initialize();
			defineParam("Band", LorlaRel.NDK.DRAROVEL_PipelineParameterType.Int, 1, double.NaN, false, new string('1', 1), "");
			defineParam("ColorSpace", LorlaRel.NDK.DRAROVEL_PipelineParameterType.String, double.NaN, double.NaN, false, "HSL", "!RGB|HSL");
			defineParam("BlockSize", LorlaRel.NDK.DRAROVEL_PipelineParameterType.Int, 3, double.NaN, false, new string('3', 1), "");
			// The default mask is a comma separated list of 9 weights, 3 rows of 3 to fit the
			// default block, 1 at the rim and 2 at the centre.
			defineParam("WeightMask", LorlaRel.NDK.DRAROVEL_PipelineParameterType.String, double.NaN, double.NaN, false, "1,1,1,1,2,1,1,1,1", "");
		}

		/************************************************/

		///<inheritdoc/>
		public override void Execute()
		{
			LorlaRel.NDK.DRAROVEL_PixelFilterWeightedMean filter;
			LorlaRel.NDK.DRAROVEL_LayerPixel source = null;
			LorlaRel.NDK.DRAROVEL_LayerPixel destination = null;
			int band;
			String colorSpace;
			LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace color_space;
			String weight_mask;
			int block_size;
			
			String name = ParamAsString("Source");
			// Parent holds the layers as named variables, and only a null result here is logged. A
			// non-layer value becomes null through the as cast.
			Object o = Parent.GetVar(name);
			if ( o != null )
				source = (o as LorlaRel.NDK.DRAROVEL_LayerPixel);
			else
				LogError( __Global.Format("Layer \"%s\" does not exists or is wrong type", new object[]{ name })  );
			
			name = ParamAsString("Destination");
			o = Parent.GetVar(name);
			if ( o != null )
				destination = (o as LorlaRel.NDK.DRAROVEL_LayerPixel);
			else
				LogError( __Global.Format("Layer \"%s\" does not exists or is wrong type", new object[]{ name })  );
			
			band        = ParamAsInt("Band" , 1  ) ;
			colorSpace  = ParamAsString("ColorSpace" ) ;
			// Example: "RGB" selects RGB, while "HSL" or any other text selects HSL.
			if (__Global.CompareText(colorSpace, "RGB") == 0)
				color_space = LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.RGB ;
			else
				color_space = LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.HSL ;
			block_size  = ParamAsInt("BlockSize" , 3 ) ;
			// The mask is read as plain text and handed to the filter unchanged. This operation
			// never splits it or checks it against BlockSize.
			weight_mask = ParamAsString("WeightMask" ) ;
			
			// The filter exists before the try, so the finally always has an object to free, even
			// if a setter or Execute throws.
			filter = new LorlaRel.NDK.DRAROVEL_PixelFilterWeightedMean(  ) ; try {
			filter.SourceLayer      = source;
			filter.DestinationLayer = destination;
			filter.Band             = band;
			filter.ColorSpace       = color_space;
			filter.BlockSize        = block_size;
			filter.WeightMask       = weight_mask;
			
			filter.BusyEvent  += new LorlaRel.NDK.DRAROVEL_BusyEvent( DoBusyEvent ) ;
			
			// The filter runs with all six values set. The finally then gives FreeObject a copy of
			// the reference, because it takes a ref object.
			filter.Execute(  ) ;
			} finally {object obj = filter ; __Global.FreeObject(ref obj) ;}
			
			// The base Execute follows only a successful run, after the filter has been freed.
			base.Execute();
		}

		/***************************************************************/
		#region internals
		/// <summary>
		///   Standard constructor that accepts all the essential arguments.
		/// </summary>
		/// <param name="_pipeline">
		///   owner pipeline
		/// </param>
		/// <param name="_name">
		///   name of the operation
		/// </param>
		/// <param name="_line">
		///   line in the definition
		/// </param>
		public PipelineFilterWeightedMean( LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, String _name, Int32 _line ) : base( _pipeline, _name, _line )
		{
		}

		/***************************************************************/

		///<inheritdoc/>
		public class MetaClass : DRAROVEL_PipelineOperationExtendedAbstract.MetaClass {
			
			protected internal MetaClass (  ) : base(  )
			{
			}

			///<inheritdoc/>
			public override System.Type ActualType (  )
			{return typeof(PipelineFilterWeightedMean) ;}

			///<inheritdoc/>
			public new object @new( LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, String _name, Int32 _line )
			{return new PipelineFilterWeightedMean(_pipeline, _name, _line);}

			/// <summary>
			///   Metaclass instance singleton
			/// </summary>
			public static readonly new PipelineFilterWeightedMean.MetaClass Instance;

			/***************************************************************/
			static MetaClass() {
				// The static constructor builds this once, before MetaClass is first used, and
				// GetMetaClass returns the same object each time.
				Instance = new PipelineFilterWeightedMean.MetaClass();
			}
		}
		#endregion internals
		/***************************************************************/

		///<inheritdoc/>
		public override LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

		/***************************************************************/
	}

}
