/*
 * Converts a pixel layer into polygons written to a vector layer. Initialize declares the Field,
 * Tolerance, SplitShapes and IgnoreNoData parameters. Execute reads Source, Destination and those
 * parameters, configures a grid-to-polygon converter and runs it. The nested MetaClass exposes the
 * operation's type and a factory for new instances.
 */
using System;

namespace Internal
{
	internal class PipelineGridToPolygon: LorlaRel.NDK.DRAROVEL_PipelineOperationExtendedAbstract
	{
		public override void Initialize() {
			base.Initialize();
			defineParam("Field", LorlaRel.NDK.DRAROVEL_PipelineParameterType.String, double.NaN, double.NaN, false, "", "");
			// The default of 1 here matches the fallback used in Execute, so change both together.
			defineParam(cTolerance, LorlaRel.NDK.DRAROVEL_PipelineParameterType.Float, double.NaN, double.NaN, false, LorlaRel.RTL.__Global.FloatToStr(1), "");
            defineParam(cSplitShapes, LorlaRel.NDK.DRAROVEL_PipelineParameterType.Boolean, double.NaN, double.NaN, false, LorlaRel.RTL.__Global.BoolToStr(true,false), "");
			defineParam(cIgnoreNoData, LorlaRel.NDK.DRAROVEL_PipelineParameterType.Boolean, double.NaN, double.NaN, false, LorlaRel.RTL.__Global.BoolToStr(true, false), "");
        }
		
		public override void Execute() {
			LorlaRel.NDK.DRAROVEL_LayerPixel srcLayer = this.ParamAsLayerPixel("Source");
			LorlaRel.NDK.DRAROVEL_LayerVector dstLayer = this.ParamAsLayerVector("Destination");
			// The field name is resolved against the destination layer, falling back to an empty
			// name.
			string fld = ParamAsField(dstLayer, "Field", "");
			
			LorlaRel.NDK.DRAROVEL_GridToPolygon g2p = new LorlaRel.NDK.DRAROVEL_GridToPolygon();
            try 
            {
                g2p.Tolerance = (float)this.ParamAsFloat(cTolerance, 1);
				g2p.SplitShapes = ParamAsBool(cSplitShapes, true);
				g2p.IgnoreNoData = ParamAsBool(cIgnoreNoData, true);
                g2p.UseProgressThreshold = false;

                // Forwards the converter's busy events to DoBusyEvent while Generate runs.
                g2p.BusyEvent += new LorlaRel.NDK.DRAROVEL_BusyEvent(DoBusyEvent);
				g2p.Generate(srcLayer, dstLayer, fld);
			}
			finally
			{
				// Passed by reference through an object variable because FreeObject takes ref
				// object; the result is cast back afterwards.
				object tempObject;
				tempObject = g2p;
				LorlaRel.RTL.__Global.FreeObject(ref tempObject);
				g2p = (LorlaRel.NDK.DRAROVEL_GridToPolygon)((System.Object)tempObject);
			}
			
			// Reached only when Generate returns normally; an exception skips it after the
			// converter is freed.
			base.Execute();
		}
		
		public PipelineGridToPolygon(LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, string _name, int _line):base(_pipeline, _name, _line)
        {
		}
		
		public override LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract.MetaClass GetMetaClass(){
			return MetaClass.Instance;
		}
		
		public new class MetaClass: LorlaRel.NDK.DRAROVEL_PipelineOperationExtendedAbstract.MetaClass
		{
			public static readonly new MetaClass Instance = new MetaClass();

            protected internal MetaClass() : base() {}
			
			public override System.Type ActualType() {
				return typeof(PipelineGridToPolygon);
			}
			
			public object @new(LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, string _name, int _line) {
				return new PipelineGridToPolygon(_pipeline, _name, _line);
			}
		}

        /// <summary>
        /// These names are shared by defineParam and the ParamAs lookups, so both use the same
        /// keys.
        /// </summary>
        public const string cTolerance = "Tolerance";
        public const string cSplitShapes = "SplitShapes";
        public const string cIgnoreNoData = "IgnoreNoData";

    }
}
