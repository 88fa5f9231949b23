namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        public DRAROVEL_LayerVector()
        {
            FParamsList.SetUp( new DRAROVEL_ParamsSectionVector() );
        }

        /// <summary>The layer's default look of lines, areas, markers, labels and charts.</summary>
        public new DRAROVEL_ParamsSectionVector Params { get { return base.Params as DRAROVEL_ParamsSectionVector; } }

        /// <summary>Shapes draw with the layer's parameters, not their own.</summary>
        public bool IgnoreShapeParams { get; set; }
    }
}
